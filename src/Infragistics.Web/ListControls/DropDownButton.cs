using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.ListControls
{
    /// <summary>
    /// Represents a <see cref="DropDownButton"/> object.
    /// </summary>
    public class DropDownButton : DisabledImageButton
    {
        /// <summary>
        /// Keys for values stored by this class. They must differ from any key the
        /// DisabledImageButton base stores under, or the values overwrite each other.
        /// </summary>
        private const string CssClassID = "A1";
        private const string FocusImageUrlID = "B1";

        /// <summary>
        /// Internal, so only this assembly creates buttons. trackViewState goes to the base
        /// unchanged.
        /// </summary>
        internal DropDownButton(bool trackViewState) : base(trackViewState)
        {
        }

        /// <summary>
        /// Gets or sets the value of the CSS class property that contains the name of the style sheet class as defined on the client.
        /// </summary>
        /// <value>
        /// The value of the CSS class property that contains the name of the style sheet class as defined on the client.
        /// </value>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public virtual string CssClass
        {
            // Reads the empty string when never set, matching DefaultValue("").
            get { return this.GetValue(CssClassID, string.Empty); }
            set { this.SetValue(CssClassID, value); }
        }

        /// <summary>
        /// Gets or sets the URL of the image to display for the control when it is not hovered.
        /// </summary>
        /// <value>The URL of the image to display for the control when it is not hovered.</value>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public override string ImageUrl
        {
            // Overridden only to add DefaultValue and NotifyParentProperty; the value is still
            // stored by the base.
            get { return base.ImageUrl; }
            set { base.ImageUrl = value; }
        }

        /// <summary>
        /// Gets or sets the URL of the image to display when the mouse pointer is hovering over this control.
        /// </summary>
        /// <value>The URL of the image to display when the mouse pointer is hovering over this control.</value>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public override string HoverImageUrl
        {
            get { return base.HoverImageUrl; }
            set { base.HoverImageUrl = value; }
        }

        /// <summary>
        /// Gets or sets the URL of the image to display when this control has focus.
        /// </summary>
        /// <value>The URL of the image to display when this control has focus.</value>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public virtual string FocusImageUrl
        {
            // Stored by this class, unlike the normal, hover and pressed URLs, which live in the
            // base.
            get { return this.GetValue(FocusImageUrlID, string.Empty); }
            set { this.SetValue(FocusImageUrlID, value); }
        }

        /// <summary>
        /// Gets or sets the URL of the image to display when the control is pressed.
        /// </summary>
        /// <value>The URL of the image to display when the control is pressed.</value>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public override string PressedImageUrl
        {
            get { return base.PressedImageUrl; }
            set { base.PressedImageUrl = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the control is initially visible.
        /// </summary>
        /// <value>
        /// <c>true</c> if the control is displayed; otherwise, <c>false</c>. The default is <c>true</c>.
        /// </value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Visible
        {
            // Hidden from the property grid and editors; get and set are unchanged from the base.
            get { return base.Visible; }
            set { base.Visible = value; }
        }
    }
}
