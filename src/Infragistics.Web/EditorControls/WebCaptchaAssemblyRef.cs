/*
 * Groups string constants naming the captcha client script file and two dotted folder paths for
 * it.
 */
#region Using directives

using Infragistics.Web.UI.Framework;
using System.Security;
using System.Web.UI;
using System.Drawing.Design;

#endregion


namespace Infragistics.Web.UI.EditorControls
{
    internal class WebCaptchaAssemblyRef
    {
        internal const string WebCaptcha = "igCaptcha.js";
        internal const string WebCaptchaFolder = "Infragistics.Web.UI.EditorControls.WebCaptcha.js";
        /// <summary>
        /// Same path as WebCaptchaFolder except for an added trailing suffix.
        /// </summary>
        internal const string WebCaptchaFolder_release = "Infragistics.Web.UI.EditorControls.WebCaptcha.js_obf";
    }
}
