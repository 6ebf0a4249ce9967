// Stand-in for Crystal Reports (no registry serves it): the report document keeps its parameters
// and rows, and the viewer renders them as plain HTML tables instead of a designed report.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : IDisposable
    {
        public string FileName { get; private set; }
        public DataTable Data { get; private set; }
        public Dictionary<string, object> Parameters { get; } = new Dictionary<string, object>();

        /// <summary>
        /// This only records the path; the file is neither read nor checked. Crystal Reports' Load
        /// opens the report file and throws when it cannot.
        /// </summary>
        public void Load(string filename)
        {
            FileName = filename;
        }

        public void SetDataSource(DataTable table)
        {
            Data = table;
        }

        public void SetParameterValue(string name, object value)
        {
            Parameters[name] = value;
        }

        /// <summary>Releases the loaded report with its rows and parameters.</summary>
        public void Close()
        {
            FileName = null;
            Data = null;
            Parameters.Clear();
        }

        public void Dispose()
        {
            Close();
        }
    }
}

namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : Control
    {
        public object ReportSource { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            ReportDocument report = (ReportDocument)ReportSource;
            writer.Write("<table>");
            foreach (KeyValuePair<string, object> parameter in report.Parameters)
                writer.Write("<tr><th>{0}</th><td>{1}</td></tr>", HttpUtility.HtmlEncode(parameter.Key), HttpUtility.HtmlEncode(parameter.Value));
            writer.Write("</table><table border=\"1\"><tr>");
            foreach (DataColumn column in report.Data.Columns)
                writer.Write("<th>{0}</th>", HttpUtility.HtmlEncode(column.ColumnName));
            foreach (DataRow row in report.Data.Rows)
            {
                writer.Write("</tr><tr>");
                foreach (object item in row.ItemArray)
                    writer.Write("<td>{0}</td>", HttpUtility.HtmlEncode(item));
            }
            writer.Write("</tr></table>");
        }
    }
}
