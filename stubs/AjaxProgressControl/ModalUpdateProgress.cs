// Stand-in for the outside AjaxProgressControl library (no registry serves it), written from the pages that
// use it (032, 035). ModalUpdateProgress: an ASP.NET UpdateProgress whose progress template, while an
// asynchronous postback runs, lies on a layer that covers the whole window, so the page cannot be used
// until the postback ends.
using System.Web.UI;

namespace AjaxProgressControl
{
    public class ModalUpdateProgress : UpdateProgress
    {
        protected override void RenderChildren(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Style, "position:fixed;left:0;top:0;width:100%;height:100%;z-index:20000");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            base.RenderChildren(writer);
            writer.RenderEndTag();
        }
    }
}
