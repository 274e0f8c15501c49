/*
 * Collects the names shared between server and client code: the embedded script and image resource
 * names the extender registers, the resource base name SR loads strings from, and the behavior
 * name given to the client descriptor.
 */
using System.Web.UI;

namespace Infragistics.WebUI
{
    #region AssemblyRef class

    internal class AssemblyRef
    {
        internal const string BaseTypeName = "Infragistics.UI.ExtenderBase";
        internal const string ResizingTypeName = "Infragistics.UI.WebResizingExtender";
        internal const string ResizingBehaviorID = "Resizing_";

        internal const string BaseJS = "Infragistics.WebUI.ExtenderBase.BaseScript.js";
        internal const string ResizingJS = "Infragistics.WebUI.ResizingExtender.ResizingScript.js";

        internal const string ResizingHandleImage = "Infragistics.WebUI.ResizingExtender.ResizingHandle.gif";

        internal const string BaseResourceName = "Infragistics.WebUI.Strings";
    }

    #endregion // AssemblyRef class
}
