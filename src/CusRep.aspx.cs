/*
 * Filters contacts by industry or by location and exports the resulting grid as a PDF. Picking a
 * filter in optFilter fills drpPopulate from Contacts. btnsubmit_Click then puts the chosen value
 * into the matching Contacts property, and LoadFilter binds gridResult. btnExport_Click hands that
 * grid to ExportToPDF, which rebuilds its headings and cell text as an iTextSharp table and writes
 * the PDF straight into the response, ending the request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Peduncle.BusinessLayer;



public class Product_CusRep : System.Web.UI.Page
{
    private Contacts cont;
    protected Label lbl1;
    protected RadioButtonList optFilter;
    protected DropDownList drpPopulate;
    protected Button btnsubmit;
    protected TextBox txtres;
    protected GridView gridResult;
    protected Panel pnlResult;
    protected Panel pnlOption;
    protected UpdateProgress pnlPrgs;
    protected UpdatePanel pnlUpdate;
    protected Button btnExport;

    protected void Page_Load(object sender, EventArgs e)
    {
      
    }

    /// <summary>
    /// The value "indust" fills drpPopulate with industries and "location" fills it with locations,
    /// each after a two-second wait. Any other value leaves the list as it was.
    /// </summary>
    protected void optFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
        cont = new Contacts();
        if (optFilter.SelectedItem.Value.Equals("indust"))
        {
            System.Threading.Thread.Sleep(2000);
            cont.getIndus(drpPopulate);
        }
        else if (optFilter.SelectedItem.Value.Equals("location"))
        {
            System.Threading.Thread.Sleep(2000);
            cont.getLocation(drpPopulate);
        }

    }

    protected void btnExport_Click(object sender, EventArgs e)
    {
        // Passing false gives a portrait A4 page.
        ExportToPDF(gridResult, false);
        ExportToPDF(gridResult, false);
    }

    /// <summary>
    /// Reads text from the grid's rendered rows and cells rather than from any data source. For
    /// example, a grid of 5 columns and 3 rows gives a PDF table of 5 columns and 7 rows: 4 heading
    /// rows and 3 data rows.
    /// </summary>
    protected void ExportToPDF(System.Web.UI.WebControls.GridView gvReport, bool LandScape)
    {
        int numcolumns = 0;
        int numrows = 0;

        // The data source is not kept across postbacks, so generated columns are counted and named
        // from the grid's header row.
        if (gvReport.AutoGenerateColumns)
        {
            numcolumns = gvReport.HeaderRow.Cells.Count;
            numrows = gvReport.Rows.Count;
        }
        else
        {
            numcolumns = gvReport.Columns.Count;
            numrows = gvReport.Rows.Count;
        }

        float headerTextSize = 8;
        float titleTextSize = 10;
        float cellTextSize = 8;
        float subTextSize = 7;


        // Both layouts use zero left and right margins, 15 points at the top and 5 at the bottom.
        iTextSharp.text.Document document = null;
        if (LandScape)
            document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4.Rotate(), 0, 0, 15f, 5f);
        else
            document = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 0, 0, 15f, 5f);



        iTextSharp.text.pdf.PdfPTable pdfTable = new iTextSharp.text.pdf.PdfPTable(numcolumns);
        // The company and date strip, the title, the blank spacer and the column headings make
        // four rows, and HeaderRows = 4 repeats all of them at the top of every PDF page.
        pdfTable.HeaderRows = 4;

        //Top - Date & Company Name

        iTextSharp.text.pdf.PdfPTable headerTable = new iTextSharp.text.pdf.PdfPTable(2);
        iTextSharp.text.Phrase phraseHeader = new iTextSharp.text.Phrase("Zalvonor Engineering - Report", iTextSharp.text.FontFactory.GetFont("Arial", subTextSize, iTextSharp.text.Font.NORMAL));
        iTextSharp.text.pdf.PdfPCell cellHeader = new iTextSharp.text.pdf.PdfPCell(phraseHeader);
        cellHeader.Border = iTextSharp.text.Rectangle.NO_BORDER;
        cellHeader.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_LEFT;

        iTextSharp.text.Phrase phrase = new iTextSharp.text.Phrase(DateTime.Now.Date.ToString("dd/MM/yyyy"), iTextSharp.text.FontFactory.GetFont("Arial", subTextSize, iTextSharp.text.Font.NORMAL));
        iTextSharp.text.pdf.PdfPCell cellText = new iTextSharp.text.pdf.PdfPCell(phrase);
        cellText.HorizontalAlignment = iTextSharp.text.Rectangle.ALIGN_RIGHT;
        cellText.Border = iTextSharp.text.Rectangle.NO_BORDER;

        headerTable.AddCell(cellHeader);
        headerTable.AddCell(cellText);
        headerTable.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
        // The two-cell header table is nested in one cell spanning all columns, so it sits as a
        // single full-width row.
        iTextSharp.text.pdf.PdfPCell cellgv = new iTextSharp.text.pdf.PdfPCell(headerTable);
        cellgv.Border = iTextSharp.text.Rectangle.NO_BORDER;
        cellgv.Colspan = numcolumns;
        pdfTable.AddCell(cellgv);



        //Header
        iTextSharp.text.Phrase phraseTitle = new iTextSharp.text.Phrase("Customer List Report", iTextSharp.text.FontFactory.GetFont("Arial", titleTextSize, iTextSharp.text.Font.BOLD));
        iTextSharp.text.pdf.PdfPCell cellTitle = new iTextSharp.text.pdf.PdfPCell(phraseTitle);
        cellTitle.Colspan = numcolumns;
        cellTitle.Border = iTextSharp.text.Rectangle.NO_BORDER;
        cellTitle.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
        pdfTable.AddCell(cellTitle);
        // A cell holding only a newline gives an empty spacer row before the column headings.
        iTextSharp.text.Phrase phrasespace = new iTextSharp.text.Phrase("\n");
        iTextSharp.text.pdf.PdfPCell cellspace = new iTextSharp.text.pdf.PdfPCell(phrasespace);
        cellspace.Border = iTextSharp.text.Rectangle.NO_BORDER;
        cellspace.Colspan = numcolumns;
        pdfTable.AddCell(cellspace);
        // Header text comes from the header row's cells or from the GridView column HeaderText,
        // matching how numcolumns was counted.
        for (int k = 0; k < numcolumns; k++)
        {

            iTextSharp.text.Phrase phrase2 = null;
            if (gvReport.AutoGenerateColumns)
                phrase2 = new iTextSharp.text.Phrase(gvReport.HeaderRow.Cells[k].Text, iTextSharp.text.FontFactory.GetFont("Arial", headerTextSize, iTextSharp.text.Font.BOLD));
            else
                phrase2 = new iTextSharp.text.Phrase(gvReport.Columns[k].HeaderText, iTextSharp.text.FontFactory.GetFont("Arial", headerTextSize, iTextSharp.text.Font.BOLD));
            pdfTable.AddCell(phrase2);

        }
        for (int j = 0; j < numrows; j++)
        {
            for (int k = 0; k < numcolumns; k++)
            {
                if (gvReport.AutoGenerateColumns)
                {
                    string value = gvReport.Rows[j].Cells[k].Text.Trim();
                    iTextSharp.text.Phrase phrase1 = new iTextSharp.text.Phrase(value, iTextSharp.text.FontFactory.GetFont("Arial", cellTextSize, iTextSharp.text.Font.NORMAL));
                    pdfTable.AddCell(phrase1);
                }
                else
                {
                   
                   // Template columns keep their content in child controls, so the text is read
                   // from the cell's first control as a DataBoundLiteralControl rather than from
                   // the cell's Text.
                   if (gvReport.Columns[k] is TemplateField)
                   {
                       System.Web.UI.DataBoundLiteralControl literalControl = gvReport.Rows[j].Cells[k].Controls[0] as System.Web.UI.DataBoundLiteralControl;
                       string value = literalControl.Text.Trim();
                      iTextSharp.text.Phrase phrase1 = new iTextSharp.text.Phrase(value, iTextSharp.text.FontFactory.GetFont("Arial", cellTextSize, iTextSharp.text.Font.NORMAL));
                       pdfTable.AddCell(phrase1);
                   }
                   else
                   {
                       string value = gvReport.Rows[j].Cells[k].Text.Trim();
                       iTextSharp.text.Phrase phrase1 = new iTextSharp.text.Phrase(value, iTextSharp.text.FontFactory.GetFont("Arial", cellTextSize, iTextSharp.text.Font.NORMAL));
                       pdfTable.AddCell(phrase1);
                   }
                }

            }

            // Pads the row with default cells if fewer than numcolumns were added; after a full
            // row there is nothing to add.
            pdfTable.CompleteRow();
        }

        // The writer bound here sends the document's content to Response.OutputStream, and Close
        // completes the PDF.
        iTextSharp.text.pdf.PdfWriter.GetInstance(document, Response.OutputStream);
        document.Open();
        document.Add(pdfTable);
        document.Close();
        // The content type and the attachment header make the browser download the file as
        // SampleExport.pdf. Response.End then stops the page, so no HTML follows the PDF bytes.
        Response.ContentType = "application/pdf";
        Response.AddHeader("content-disposition",
        "attachment; filename= SampleExport.pdf");
        Response.End();
    }


    /// <summary>
    /// Any selection other than "indust" is treated as a location filter. Only one of Industry or
    /// Location is set on the fresh Contacts before LoadFilter binds gridResult.
    /// </summary>
    protected void btnsubmit_Click(object sender, EventArgs e)
    {
        cont = new Contacts();
        if (optFilter.SelectedItem.Value.Equals("indust"))
            cont.Industry = drpPopulate.SelectedValue;
        else
            cont.Location = drpPopulate.SelectedValue;
        cont.LoadFilter(gridResult);

    }
   
}
