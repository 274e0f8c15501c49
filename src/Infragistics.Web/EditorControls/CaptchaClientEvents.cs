#region Using directives

using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.Framework;

#endregion

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Class modeling client events on the web captcha.
    /// </summary>
    public class CaptchaClientEvents : ClientEventsBase
    {
        #region Constructor
        /// <summary>
        /// Constructor for the client events class.
        /// </summary>
        public CaptchaClientEvents()
            : base(null, false)
        {

        }

        /// <summary>
        /// Constructor for the client events class.
        /// </summary>
        /// <param name="owner">Web captcha</param>
        /// <param name="trackViewState">Determines whether viewstate should be tracked.</param>
        public CaptchaClientEvents(WebCaptcha owner, bool trackViewState)
            : base(owner, trackViewState)
        {

        }
        #endregion
    }
}
