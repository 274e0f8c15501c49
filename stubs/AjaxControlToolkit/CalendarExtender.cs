// Stand-in for the outside AjaxControlToolkit (no registry serves it), written from the pages that use it.
// CalendarExtender: no calendar is drawn. The popup button asks for the date in a plain prompt that shows
// the expected format, writes the answer into the target text box (also when the box is disabled or read
// only: a disabled box is made read only instead, as a disabled field is not posted and the date must
// reach the server) and then calls the page's OnClientDateSelectionChanged function.
using System.Globalization;
using System.Web.UI;

namespace AjaxControlToolkit
{
    public enum CalendarPosition
    {
        BottomRight
    }

    public class CalendarExtender : CalendarExtenderBase
    {
        public CalendarPosition PopupPosition { get; set; }

        public string CssClass { get; set; }
    }

    /// <summary>What this calendar and the date-and-time calendar share.</summary>
    public abstract class CalendarExtenderBase : ExtenderControlBase
    {
        public string PopupButtonID { get; set; }

        public string Format { get; set; }

        public string OnClientDateSelectionChanged { get; set; }

        /// <summary>The format shown in the prompt.</summary>
        protected virtual string PromptFormat
        {
            get { return string.IsNullOrEmpty(Format) ? CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern : Format; }
        }

        /// <summary>Script that completes the entered value v, if needed.</summary>
        protected virtual string CompleteValueScript
        {
            get { return string.Empty; }
        }

        protected override void PrepareTarget(Control targetControl)
        {
            Control popupButton = string.IsNullOrEmpty(PopupButtonID) ? null : FindControl(PopupButtonID);
            if (popupButton == null)
            {
                return;
            }
            string changed = string.IsNullOrEmpty(OnClientDateSelectionChanged) ? string.Empty : OnClientDateSelectionChanged + "();";
            AddClientHandler(popupButton, "onclick", "var t=document.getElementById(" + JavaScriptString(targetControl.ClientID) + ");" +
                "var v=prompt(" + JavaScriptString(PromptFormat) + ",t.value);" +
                "if(v!==null){" + CompleteValueScript + "if(t.disabled){t.disabled=false;t.readOnly=true;}t.value=v;" + changed + "}return false;");
        }
    }
}
