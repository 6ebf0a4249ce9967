/*
 * Shows a quotation as a Crystal report. Report.rpt is loaded and DummyBill.Loadbill fills its
 * data. The quotation reference is then read from the scrambled query that Process.btnPrdTOC_Click
 * builds. It is set as a report parameter along with today's date, a 30-day validity line and
 * fixed terms texts, and the report then goes to rptViewer.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Peduncle.BusinessLayer;

public class Product_HoPdf : System.Web.UI.Page
{
    protected CrystalDecisions.Web.CrystalReportViewer rptViewer;

    protected void Page_Load(object sender, EventArgs e)
    {
        
        DummyBill bill = new DummyBill();
        CrystalDecisions.CrystalReports.Engine.ReportDocument customerReport;
        customerReport = new CrystalDecisions.CrystalReports.Engine.ReportDocument();

        //Loading the report as whole
        customerReport.Load(Server.MapPath("Report.rpt"));
        bill.Loadbill(customerReport);


        Encryption.QueryString queryString = new Encryption.QueryString();
        System.Collections.Specialized.NameValueCollection MyBillParam = queryString.DescrambleQueryString(Request.QueryString["query"]);

        //Quotation ref - MyBillParam["rer"]
        //To - MyBillParam["rto"]
        //Loading the parameters
        string renc = MyBillParam["rer"];

        // Today's date at midnight. Both redate and the validity line use the dd-MMM-yyyy form: a
        // two-digit day, an abbreviated month name and a four-digit year.
        DateTime todt=DateTime.Now.Date;
        string redate = todt.ToString("dd-MMM-yyyy");

        customerReport.SetParameterValue("@renc", renc);
        customerReport.SetParameterValue("@redate", redate);
        // The expiry shown is always 30 days after the day the page is built.
        string valid = "Quotation expires after " + todt.AddDays(30).ToString("dd-MMM-yyyy") + ".";
        string tax = "12.5 % VAT.";
        string pay = "40% advance along with confirm order - balance against proforma invoice before date of dispatch.";
        string price = "The price Quoted by us are ex-our Factory, Eastvale.";

        customerReport.SetParameterValue("@valid", valid);
        customerReport.SetParameterValue("@tax", tax);
        customerReport.SetParameterValue("@pay", pay);
        customerReport.SetParameterValue("@price", price);


       
        rptViewer.ReportSource = customerReport;
        // The report is closed and released once the page has been rendered.
        Unload += delegate { customerReport.Close(); customerReport.Dispose(); };
    
    
    }
    /// <summary>
    /// Returns the posting page's view state by calling its public ReturnViewState method through
    /// reflection. It returns null when the request was not a cross-page post.
    /// </summary>
    private System.Web.UI.StateBag PreviousPageViewState
    {
        get
        {
            if (PreviousPage != null)
            {
                System.Reflection.MethodInfo mi = PreviousPage.GetType().GetMethod("ReturnViewState");
                return (System.Web.UI.StateBag)mi.Invoke(PreviousPage, null);
            }
            return null;
        }
    }
}
