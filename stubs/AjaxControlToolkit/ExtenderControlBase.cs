// Stand-in for the outside AjaxControlToolkit (no registry serves it), written from the pages that use it.
// ExtenderControlBase: the base of the extenders below. It registers with the page's ScriptManager as an
// ASP.NET extender does, sends no client behaviours, and leaves the plain markup to each extender.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : ExtenderControl
    {
        public string BehaviorID { get; set; }

        public bool Enabled { get; set; } = true;

        protected override IEnumerable<ScriptDescriptor> GetScriptDescriptors(Control targetControl)
        {
            return new ScriptDescriptor[0];
        }

        protected override IEnumerable<ScriptReference> GetScriptReferences()
        {
            return new ScriptReference[0];
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            if (Enabled)
            {
                base.OnPreRender(e);
                PrepareTarget(FindControl(TargetControlID));
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Enabled)
            {
                base.Render(writer);
                RenderMarkup(writer);
            }
        }

        /// <summary>Sets the attributes or styles through which the target control works without client behaviours.</summary>
        protected virtual void PrepareTarget(Control targetControl)
        {
        }

        /// <summary>Writes the extender's own markup, if it needs any.</summary>
        protected virtual void RenderMarkup(HtmlTextWriter writer)
        {
        }

        protected static void AddClientHandler(Control control, string eventName, string script)
        {
            IAttributeAccessor attributes = control as IAttributeAccessor;
            string existing = attributes == null ? null : attributes.GetAttribute(eventName);
            // Attributes stay in view state: the handler is added once.
            if (attributes != null && (existing == null || !existing.Contains(script)))
            {
                attributes.SetAttribute(eventName, string.IsNullOrEmpty(existing) ? script : existing.TrimEnd(';') + ";" + script);
            }
        }

        protected static void SetStyle(Control control, string name, string value)
        {
            CssStyleCollection style = control is WebControl ? ((WebControl)control).Style : control is HtmlControl ? ((HtmlControl)control).Style : null;
            if (style != null)
            {
                // Removed first: Mono's style collection loses a separator when a value is set again unchanged.
                style.Remove(name);
                style[name] = value;
            }
        }

        protected static string JavaScriptString(string value)
        {
            return "'" + HttpUtility.JavaScriptStringEncode(value ?? string.Empty) + "'";
        }
    }
}
