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

        QueryString obj1 = new QueryString();

        // DELETE removes the contact whose id is in column 0 and binds the list again.
        if (e.CommandName == "DELETE")
        {
            string temp1 = e.Item.Cells[0].Text;
            contact.Client_id = int.Parse(temp1);
            contact.Delete();
            contact.LoadContact(DgCust);
        }

        // EDIT scrambles column 1's text as the whole query value, with no "name=" key.
        if (e.CommandName == "EDIT")
        {
            string temp2 = e.Item.Cells[1].Text;
            string a = obj1.Scramble(temp2);

            Response.Redirect("CusCUD.aspx?query=" + a);
        }

        // QUOTE sends "&name=<column 1>" scrambled, which Process.aspx reads back as
        // MyBillParam["name"].
        if (e.CommandName == "QUOTE")
        {
            string temp3 = e.Item.Cells[1].Text;
            string temp4 = "&name=" +temp3;

            string name = obj1.Scramble(temp4);
            Response.Redirect("Process.aspx?query=" + name);
        }
    }
   
}
