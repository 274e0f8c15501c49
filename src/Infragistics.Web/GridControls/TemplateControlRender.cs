/*
 * Renders an ASP.NET control and its children to an HTML string instead of to the page response.
 */
#region Using directives

using System.Web.UI;
using System.Text;
using System.IO;
#endregion

namespace Infragistics.Web.UI.GridControls
{
    internal class TemplateControlRender
    {
        internal string RenderControlToString(Control ctrl)
        {
            StringBuilder sb = new StringBuilder(65536);
            HtmlTextWriter str = new HtmlTextWriter(new StringWriter(sb));
            sb.Remove(0, sb.Length);
            // Output lands in sb through the StringWriter that wraps it.
            ctrl.RenderControl(str);
            return sb.ToString();
        }
    }
}
