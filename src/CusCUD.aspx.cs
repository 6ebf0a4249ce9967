/*
 * Collects a new contact's details and saves them through Contacts. The first request fills
 * drpIndustry from Contacts.getIndus and hides pnlAdd. Choosing a category in rbIndustry then
 * reveals pnlAdd, and the industry list is shown only for the manufacturer choice. Label texts are
 * set on every request by loadLabels. btnSubmit_Click copies the form into a fresh Contacts, takes
 * the next id from getId and calls Add.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Peduncle.BusinessLayer;

public class Product_CusCUD : System.Web.UI.Page
{
    /// <summary>
    /// Holds the text of the industry picked in drpIndustry; drpIndustry_SelectedChanged writes it
    /// and submit copies it into Industry.
    /// </summary>
    private string Con_indust;
    private Contacts cont;
    protected RadioButtonList rbIndustry;
    protected Panel pnlIndustryType;
    protected UpdateProgress pr;
    protected UpdatePanel pnlUpdate;
    protected Label lblDate;
    protected TextBox txtDate;
    protected AjaxControlToolkit.CalendarExtender txtDateEntender;
    protected TextBox txtCategory;
    protected Label lblName;
    protected TextBox txtNameMs;
    protected Label lblIndustry;
    protected DropDownList drpIndustry;
    protected Label lblStreet;
    protected TextBox txtStreet;
    protected Label lblLocation;
    protected TextBox txtLocation;
    protected Label lblCity;
    protected TextBox txtCity;
    protected Label lblZip;
    protected TextBox txtZip;
    protected RegularExpressionValidator RegularExpressionValidator2;
    protected Label lblState;
    protected TextBox txtState;
    protected TextBox txtemail;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected AjaxControlToolkit.FilteredTextBoxExtender FilteredTextBoxExtender1;
    protected Table Tb1;
    protected TextBox txtFirstname;
    protected TextBox txtLastname;
    protected TextBox txtMiddlename;
    protected TextBox txtMobileC;
    protected AjaxControlToolkit.FilteredTextBoxExtender mobileFilter;
    protected RegularExpressionValidator MobileValidation;
    protected Table tblname;
    protected Button btnSubmit;
    protected Button btnCancel;
    protected Table tblcrd;
    protected Panel pnlAdd;
    protected UpdatePanel pnlCRD;

    protected void Page_Load(object sender, EventArgs e)
    {
        // On a postback only the label texts are reset, because the list items and panel
        // visibility come back from view state.
        if (IsPostBack)
        {
            loadLabels();
            return;
        }
      
        // A missing or unreadable query value is caught here, so the first load still fills the
        // labels and the industry list.
        try
        {
            Encryption.QueryString queryString = new Encryption.QueryString();
            System.Collections.Specialized.NameValueCollection MyBillParam = queryString.DescrambleQueryString(Request.QueryString["query"]);
        }
        catch (Exception ex)
        {

           
        }   

        loadLabels();
        cont = new Contacts();
        cont.getIndus(drpIndustry);
        // The entry panel stays hidden until a category is chosen in rbIndustry.
        pnlAdd.Visible = false;
    }
    protected void drpIndustry_SelectedChanged(object sender, EventArgs e)
    {
        Con_indust = drpIndustry.SelectedItem.Text;
    }
    /// <summary>
    /// long.Parse and int.Parse throw on an empty or non-numeric mobile or zip value, and nothing
    /// here catches it.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        //Calling BAL
       cont = new Contacts();
        // Category takes the radio item's display text, whereas rbIndustry_SelectedIndexChanged
        // compares its Value.
        cont.Category = rbIndustry.SelectedItem.Text;
        cont.Date = txtDate.Text;
        cont.Comp = txtNameMs.Text;
        cont.City = txtCity.Text;
        
        
       
        // Client_id comes from getId on this fresh object, before Add stores the record.
        cont.Client_id = cont.getId();

        cont.Clientcontact = long.Parse(txtMobileC.Text);
        cont.Firstname = txtFirstname.Text;
        cont.Industry = Con_indust;
        cont.Lastname = txtLastname.Text;
        cont.Location = txtLocation.Text;
        cont.Middlename = txtMiddlename.Text;
        cont.State = txtState.Text;
        cont.Street = txtStreet.Text;
        cont.Zip =int.Parse(txtZip.Text);
        cont.Add();
    }
    protected void rbIndustry_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Trader and supplier both hide the industry list, and only manufac shows it. Each branch
        // first waits three seconds, and any other value leaves the controls unchanged.
        if (rbIndustry.SelectedItem.Value.Equals("trader"))
        {
            System.Threading.Thread.Sleep(3000);
            drpIndustry.Visible = false;
            lblIndustry.Visible = false;
            pnlAdd.Visible = true;

        }
        else if (rbIndustry.SelectedItem.Value.Equals("supplier"))
        {
            System.Threading.Thread.Sleep(3000);
            drpIndustry.Visible = false;
            lblIndustry.Visible = false;
            pnlAdd.Visible = true;
        }
        else if (rbIndustry.SelectedItem.Value.Equals("manufac"))
        {
            System.Threading.Thread.Sleep(3000);
            drpIndustry.Visible = true;
            lblIndustry.Visible = true;
            pnlAdd.Visible = true;
        }
    }

    /// <summary>
    /// Sets fixed caption texts. Both branches of Page_Load call it, so the captions are set on
    /// every request.
    /// </summary>
    internal void loadLabels()
    {
       
        lblName.Text = "M/s";
        lblIndustry.Text = "Industry";
        lblStreet.Text = "Street";
        lblLocation.Text = "Location";
        lblCity.Text = "City";
        lblZip.Text = "Zipcode";
        lblState.Text = "State";
        btnSubmit.Text = "Save";
        btnCancel.Text = "Cancel";
        lblDate.Text = "Date";
        

    }
}
