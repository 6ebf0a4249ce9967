/*
 * Product and quotation entry page. Each button handler builds a fresh business object from the
 * form and calls Add or Update on it. On any exception it writes the message into lbl, with a
 * short prefix naming the action. Nothing is kept between postbacks, because the PrdCreate and
 * PrdQuot fields are replaced on every click.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Peduncle.BusinessLayer;


public class Product_Default : System.Web.UI.Page
{
    private PrdCreate Product;
    private PrdQuot Quotation;
    protected Button btnCreatePrd;
    protected AjaxControlToolkit.ModalPopupExtender CreateProductPopUp;
    protected TextBox txtProductName;
    protected TextBox txtProductDesc;
    protected Button btnSubmit;
    protected Button btnCancel;
    protected Table tblCreatePrd;
    protected Panel pnlCreatePrd;
    protected Button btnUpdatePrd;
    protected AjaxControlToolkit.ModalPopupExtender UpdateProductPopUp;
    protected TextBox txtUPrdName;
    protected TextBox txtUPrdDescription;
    protected Button btnUpdate;
    protected Button btnCancelUpdate;
    protected Table Table1;
    protected Panel pnlUpdatePrd;
    protected Label lbl;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void btnUpdate_Click(object sender, EventArgs e)
    {
        // Any failure during the update is shown to the user in lbl.
        try
        {
            // Update receives just the name and description typed in the update panel.
            Product = new PrdCreate();
            Product.PrdName = txtUPrdName.Text;
            Product.PrdDesc = txtUPrdDescription.Text;

            Product.Update();
        }
        catch (Exception ex)
        {
            lbl.Text = "The product was not updated: " + ex.Message;
        }
    }
    /// <summary>
    /// Creates a product from the create panel's name and description. On failure the typed values
    /// stay in the text boxes and the reason is shown in lbl.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        
        try
        {
            Product = new PrdCreate();

            Product.PrdDesc = txtProductDesc.Text;
            Product.PrdName = txtProductName.Text;
            Product.Add();
            
        }
        catch (Exception ex)
        {
            lbl.Text = "The product was not created: " + ex.Message;
        }
    }
    /// <summary>
    /// Adds a quotation dated today with status INPROGRESS, formatted as e.g. "05-Mar-2024". Errors
    /// are shown in lbl.
    /// </summary>
    protected void btnNext_Click(object sender, EventArgs e)
    {


        try
        {
            // Each click builds a new PrdQuot, so each successful click calls Add once on a new
            // object.
            Quotation = new PrdQuot();
            Quotation.Quot_dt = DateTime.Now.Date.ToString("dd-MMM-yyyy");
            //Default status for button [IN PROGRESS]
            Quotation.Quot_status = QuotStatus.INPROGRESS.ToString();
            //Insert
            Quotation.Add();
        }
        catch (Exception ex)
        {
            lbl.Text = "The quotation was not added: " + ex.Message;
        }

    }

}
