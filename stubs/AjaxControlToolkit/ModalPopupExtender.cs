// Stand-in for the outside AjaxControlToolkit (no registry serves it), written from the pages that use it.
// ModalPopupExtender: Show and Hide set the popup panel's display style; while shown, the panel is fixed in
// the middle of the window over a background layer that covers the page. Whether it is shown is kept in a
// hidden field across postbacks, until Show or Hide is called again or the target, OK or cancel control is
// clicked in the browser.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public enum ModalPopupRepositionMode
    {
        RepositionOnWindowScroll,
        RepositionOnWindowResizeAndScroll
    }

    public class ModalPopupExtender : ExtenderControlBase
    {
        private bool? shown;

        public string PopupControlID { get; set; }

        public string BackgroundCssClass { get; set; }

        public bool DropShadow { get; set; }

        public string PopupDragHandleControlID { get; set; }

        public ModalPopupRepositionMode RepositionMode { get; set; }

        public string OkControlID { get; set; }

        public string CancelControlID { get; set; }

        public string OnCancelScript { get; set; }

        public void Show()
        {
            shown = true;
        }

        public void Hide()
        {
            shown = false;
        }

        private bool Shown
        {
            get { return shown ?? (Page != null && Page.IsPostBack && Page.Request.Form[UniqueID] == "1"); }
        }

        private string BackgroundClientID
        {
            get { return ClientID + "_background"; }
        }

        protected override void PrepareTarget(Control targetControl)
        {
            Control popup = FindControl(PopupControlID);
            if (popup == null)
            {
                return;
            }
            // Fixed in the middle of the window, it stays in view when the window scrolls or is resized.
            SetStyle(popup, "display", Shown ? "block" : "none");
            SetStyle(popup, "position", "fixed");
            SetStyle(popup, "left", "50%");
            SetStyle(popup, "top", "50%");
            SetStyle(popup, "transform", "translate(-50%, -50%)");
            SetStyle(popup, "z-index", "10001");
            if (DropShadow)
            {
                SetStyle(popup, "box-shadow", "5px 5px 5px #808080");
            }
            AddClientHandler(targetControl, "onclick", DisplayScript(popup, true) + "return false;");
            Control okControl = string.IsNullOrEmpty(OkControlID) ? null : FindControl(OkControlID);
            if (okControl != null)
            {
                AddClientHandler(okControl, "onclick", DisplayScript(popup, false));
            }
            Control cancelControl = string.IsNullOrEmpty(CancelControlID) ? null : FindControl(CancelControlID);
            if (cancelControl != null)
            {
                AddClientHandler(cancelControl, "onclick", DisplayScript(popup, false) + OnCancelScript + ";return false;");
            }
        }

        private string DisplayScript(Control popup, bool show)
        {
            string display = show ? "'block'" : "'none'";
            return "document.getElementById(" + JavaScriptString(popup.ClientID) + ").style.display=" + display + ";" +
                "document.getElementById(" + JavaScriptString(BackgroundClientID) + ").style.display=" + display + ";" +
                "document.getElementById(" + JavaScriptString(ClientID) + ").value=" + (show ? "'1'" : "''") + ";";
        }

        protected override void RenderMarkup(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Shown ? "1" : "");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
            writer.AddAttribute(HtmlTextWriterAttribute.Id, BackgroundClientID);
            if (!string.IsNullOrEmpty(BackgroundCssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, BackgroundCssClass);
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "display:" + (Shown ? "block" : "none") + ";position:fixed;left:0;top:0;width:100%;height:100%;z-index:10000");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
        }
    }
}
