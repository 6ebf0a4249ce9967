/*
 * Builds a quotation for one customer in steps. The first request fills the product list and shows
 * the customer name from the scrambled query and the next bill number in lblsno. btnCreate_Click
 * then stores a quotation and keeps its id in lblRef. txtsubmit_Click adds bill lines under that
 * id and rebinds grdBill, and btnPrdTOC_Click sends the reference and customer to HoPdf.aspx. The
 * labels carry these values between postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Peduncle.BusinessLayer;

public class Product_Process : System.Web.UI.Page
{
    private PrdQuot Quotation;
    private DummyBill TempBill;
    protected AjaxControlToolkit.ModalPopupExtender CreatePopup;
    protected Label lblProduct;
    protected DropDownList drpProduct;
    protected Button btnCreate;
    protected Button btnCancel;
    protected Table tblCreateQut;
    protected Panel pnlCreateQut;
    protected AjaxControlToolkit.ModalPopupExtender PrdPrice;
    protected Label lblsno;
    protected TextBox txtdesc;
    protected TextBox txtquantity;
    protected TextBox txtprice;
    protected Button txtsubmit;
    protected Button txtcanel;
    protected Table tblGridCD;
    protected GridView grdBill;
    protected Panel pnlGridCD;
    protected Panel pnlGrid;
    protected Button btnPrdSelect;
    protected Button btnPrdTOC;
    protected Button btnPrice;
    protected Image imgInfo;
    protected Label lbl;
    protected Label lblTo;
    protected Label lblRef;
    protected Label lblPrd;
    protected Table tblCust;
    protected Panel pnlCust;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (IsPostBack)
            return;
        try
        {
            Quotation = new PrdQuot();
            Quotation.getProductId(drpProduct);

            Encryption.QueryString queryString = new Encryption.QueryString();
            System.Collections.Specialized.NameValueCollection MyBillParam = queryString.DescrambleQueryString(Request.QueryString["query"]);
            // The name is HTML-encoded for display, and btnPrdTOC_Click decodes it again before
            // sending it on.
            lblTo.Text = HttpUtility.HtmlEncode(MyBillParam["name"]);
            TempBill = new DummyBill();
            lblsno.Text = TempBill.getId().ToString();
        }
        catch (Exception ex)
        {

            // Any failure on the first load, such as a missing or unreadable query, sends the user
            // back to the customer list.
            Response.Redirect("CustomerDsp.aspx");
        }


    }
    protected void btnCreate_Click(object sender, EventArgs e)
    {
        Quotation = new PrdQuot();
        //Insert
        int id = Quotation.getId();
        // The id from getId becomes the quotation id. It is saved with the quotation and shown in
        // lblRef for the later steps.
        Quotation.Quot_id = id;
        Quotation.Product_id = int.Parse(drpProduct.SelectedItem.Value);
        Quotation.Quot_dt = DateTime.Now.Date.ToString("dd-MMM-yyyy");
        //Default status for button [IN PROGRESS]
        Quotation.Quot_status = QuotStatus.INPROGRESS.ToString();
        Quotation.Quot_remark = QuotStatus.RaiseBill.ToString();
        Quotation.Add();

        lblPrd.Text = drpProduct.SelectedItem.Text;
        lblRef.Text = id.ToString();
       
        
    }
    /// <summary>
    /// Bill lines need lblRef from btnCreate first; otherwise int.Parse throws and the error is
    /// shown in lbl.
    /// </summary>
    protected void txtsubmit_Click(object sender, EventArgs e)
    {
        try
        {
            // Show is called before the work so the price popup stays open after this postback,
            // even when adding fails.
            PrdPrice.Show();
            TempBill = new DummyBill();
            TempBill.Desc = txtdesc.Text;
            TempBill.Sno = int.Parse(lblsno.Text);
            TempBill.Qty = txtquantity.Text;
            TempBill.Price = txtprice.Text;
            TempBill.Qid = int.Parse(lblRef.Text);
            TempBill.Add();
            // Loadbill rebinds grdBill after the insert so the new line shows.
            TempBill.Loadbill(grdBill);

        }
        catch (Exception ex)
        {
            lbl.Text = "The line was not added: " + ex.Message;
        }
        
    }

    protected void btnreset_Click(object sender, EventArgs e)
    {

    }
    //Generate Quotation Button Action
    protected void btnPrdTOC_Click(object sender, EventArgs e)
    {
        string quotref = lblRef.Text;
        string customer = HttpUtility.HtmlDecode(lblTo.Text);

        Encryption.QueryString queryString = new Encryption.QueryString();

        // With lblRef 17 and customer X the pairs are "&rer=17&rto=X", and HoPdf reads the
        // reference back as rer after descrambling.
        string pairs = "&rer=" + quotref + "&rto=" + customer;
        string query = queryString.Scramble(pairs);
        Response.Redirect("HoPdf.aspx?query="+query);

    }

    /// <summary>
    /// Public so that HoPdf's PreviousPageViewState can reach this page's view state through
    /// reflection.
    /// </summary>
    public System.Web.UI.StateBag ReturnViewState()
    {
        return this.ViewState;
    }
   
}
