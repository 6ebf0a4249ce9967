using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Peduncle.BusinessLayer;
using Encryption;

/// <summary>
/// Customer grid. The contacts are bound on the first load; a postback keeps the clicked rows from
/// view state, so the item command acts on the row that was shown.
/// </summary>
public class Product_CustomerDsp : System.Web.UI.Page
{
    protected DataGrid DgCust;
    protected Panel pnlGrid;

    private Contacts contact;
    private PrdQuot Quotation;
    protected void Page_Load(object sender, EventArgs e)
    {
        contact = new Contacts();
        if (!IsPostBack)
            contact.LoadContact(DgCust);
    }



 
    protected void DgCust_ItemCommand(object source, DataGridCommandEventArgs e)
    {

        QueryString queryString = new QueryString();

        // DELETE removes the contact whose id is in column 0 and binds the list again.
        if (e.CommandName == "DELETE")
        {
            string clientId = e.Item.Cells[0].Text;
            contact.Client_id = int.Parse(clientId);
            contact.Delete();
            contact.LoadContact(DgCust);
        }

        // EDIT scrambles column 1's text as the whole query value, with no "name=" key.
        if (e.CommandName == "EDIT")
        {
            string company = e.Item.Cells[1].Text;
            string query = queryString.Scramble(company);

            Response.Redirect("CusCUD.aspx?query=" + query);
        }

        // QUOTE sends "&name=<column 1>" scrambled, which Process.aspx reads back as
        // MyBillParam["name"].
        if (e.CommandName == "QUOTE")
        {
            string company = e.Item.Cells[1].Text;
            string pairs = "&name=" +company;

            string query = queryString.Scramble(pairs);
            Response.Redirect("Process.aspx?query=" + query);
        }
    }
   
}
