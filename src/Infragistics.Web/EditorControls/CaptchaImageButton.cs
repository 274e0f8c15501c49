using System;
using System.Web.UI;
using System.ComponentModel;
using System.Security;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// A nested class for presentation of buttons used for getting a new challenge for the CAPTCHA.
    /// </summary>
    public class CaptchaImageButton : DisabledImageButton
    {
       
        #region Constructor
        /// <summary>
        /// A constructor used for creation of a CaptchaImageButton element.
        /// </summary>
        /// <param name="runbot">The parent class to which this class will be nested.</param>
        /// <param name="markerName">Defines the name of the marker attribute when converted to html.</param>
        /// <param name="defaultAltText">Defines the alt text of the web control if not set by the developer.</param>
        public CaptchaImageButton(RunBot runbot, string markerName, string defaultAltText)
            : base(runbot, markerName, defaultAltText)
        {

        }

        #endregion

        // remove hover, disabled and pressed states
        #region Disabled properties

        /// <summary>
        /// Gets or Sets HoverImageUrl(unsupported).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string HoverImageUrl
        {
            // Reading this property always throws, so callers must not touch it on this button;
            // only the normal image is supported.
            get
            {
                // Throwing rather than returning null keeps base rendering from silently emitting
                // a hover image.
                throw new NotSupportedException();
            }
            // Setting this property always throws, so markup or code that assigns a hover image
            // fails immediately.
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets or Sets DisabledImageUrl(unsupported).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string DisabledImageUrl
        {
            // Reading this property always throws; this button has no disabled image.
            get
            {
                throw new NotSupportedException();
            }
            // Any assignment of a disabled image fails with NotSupportedException.
            set
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets or Sets PressedImageUrl(unsupported).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string PressedImageUrl
        {
            // Reading this property always throws; this button has no pressed image.
            get
            {
                throw new NotSupportedException();
            }
            // Any assignment of a pressed image fails with NotSupportedException.
            set
            {
                throw new NotSupportedException();
            }
        }


        #endregion
    }
}
