using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Threading;
using System.Web.UI.WebControls;

using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Peduncle.BusinessLayer;

/// <summary>
/// Page for adding an industry. The next serial number is shown in a label and fetched again on
/// submit.
/// </summary>
public class Product_CusIndus : System.Web.UI.Page
{
    protected Label txtSno;
    protected TextBox txtIndus;
    protected Button btnSubmit;
    protected Button btnCancel;
    protected Table tbl1;
    protected Panel pnlIndus;
    protected UpdateProgress pnlProg;
    protected UpdatePanel pnlUpdate;
    private Industry indus;
    protected void Page_Load(object sender, EventArgs e)
    {
         // The serial number is fetched only on the first request; after that the label keeps it
         // from view state.
         if (IsPostBack) 
             return;

        indus = new Industry();
        txtSno.Text = indus.getId().ToString();

    }
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        // The 2 second pause keeps the update progress indicator visible.
        Thread.Sleep(2000);
        indus = new Industry();
        indus.IndusName = txtIndus.Text;
        // The id is fetched again, as the label may be stale when two users opened the page together.
        indus.Id = indus.getId();
        indus.Add();
        // The redirect reloads the page with a fresh serial number and an empty text box.
        Response.Redirect("CusIndus.aspx");
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        
    }
}
