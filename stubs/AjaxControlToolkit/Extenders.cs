// Stand-in for the AjaxControlToolkit extenders (no registry serves the toolkit): only the members
// the pages set. The modal popup hides its panel and toggles it in the browser with a small script;
// the calendar and filter extenders render nothing.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class CalendarExtender : Control
    {
        public string TargetControlID { get; set; }
    }

    public class FilteredTextBoxExtender : Control
    {
        public string TargetControlID { get; set; }
    }

    /// <summary>
    /// The popup panel is hidden unless Show() was called in this request; clicking the target
    /// shows it and clicking the cancel control hides it, both without a postback.
    /// </summary>
    public class ModalPopupExtender : Control
    {
        private bool shown;
        public string TargetControlID { get; set; }
        public string PopupControlID { get; set; }
        public string CancelControlID { get; set; }

        public void Show()
        {
            shown = true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ((WebControl)NamingContainer.FindControl(PopupControlID)).Style["display"] = shown ? "block" : "none";
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<script>");
            Toggle(writer, TargetControlID, "block");
            if (CancelControlID != null)
                Toggle(writer, CancelControlID, "none");
            writer.Write("</script>");
        }

        private void Toggle(HtmlTextWriter writer, string controlId, string display)
        {
            writer.Write("document.getElementById('{0}').onclick=function(){{document.getElementById('{1}').style.display='{2}';return false;}};",
                NamingContainer.FindControl(controlId).ClientID, NamingContainer.FindControl(PopupControlID).ClientID, display);
        }
    }
}
