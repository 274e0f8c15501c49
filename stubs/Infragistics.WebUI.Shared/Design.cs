// Stand-in for the design-time types of the absent Infragistics.WebUI.Design assembly that the
// controls name: attributes read by the designer, the interfaces it asks controls through, and the
// placeholder drawn for a non-visual control at design time.
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Design
{
    /// <summary>
    /// The XML namespace the markup editor offers for the control.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class IntellisenseTargetNamespaceAttribute : Attribute
    {
        public IntellisenseTargetNamespaceAttribute(string targetNamespace)
        {
            TargetNamespace = targetNamespace;
        }

        public string TargetNamespace { get; private set; }
    }

    /// <summary>
    /// The arguments a client-side event handler receives.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ClientSideEventArgumentsAttribute : Attribute
    {
        public ClientSideEventArgumentsAttribute(string arguments)
        {
            Arguments = arguments;
        }

        public string Arguments { get; private set; }
    }

    public interface IProvideDesignTimeHtml
    {
        string GetDesignTimeHtml();
    }

    /// <summary>
    /// A control whose client-side events the designer edits.
    /// </summary>
    public interface IGetClientSideEvents
    {
        object GetClientSideEvents();
        string GetClientSideControlName();
    }

    /// <summary>
    /// Draws a non-visual control at design time as its image.
    /// </summary>
    public class NonVisualDesignTimeRenderer : IProvideDesignTimeHtml
    {
        private string imageResource;
        private Control control;
        private Unit width;
        private Unit height;
        private CssStyleCollection style;

        public NonVisualDesignTimeRenderer(string imageResource, Control control, Unit width, Unit height, CssStyleCollection style)
        {
            this.imageResource = imageResource;
            this.control = control;
            this.width = width;
            this.height = height;
            this.style = style;
        }

        public string GetDesignTimeHtml()
        {
            string url = control.Page != null ? control.Page.ClientScript.GetWebResourceUrl(control.GetType(), imageResource) : imageResource;
            return "<img src=\"" + url + "\" width=\"" + width + "\" height=\"" + height + "\" style=\"" + style.Value + "\" />";
        }
    }
}
