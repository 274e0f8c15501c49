#region Using directives

using System;
using System.Text;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Shared;
using Infragistics.Web.UI.EditorControls;

#endregion // Using directives

namespace Infragistics.Web.UI.EditorControls
{
    public class SliderValueLabel : ObjectBase
    {
        /// <summary>
        /// Short keys under which each property is stored. Each property needs its own key, and
        /// changing a key changes where that value is stored.
        /// </summary>
        private const string CssClassID = "A";
        private const string FormatID = "B";
        private const string LocationID = "C";
        private const string FloatHoverCssClassID = "D";
        private const string FloatCssClassID = "E";
        /// <summary>
        /// Must match the DefaultValue attribute on Location and the Hidden check in IsEmpty, or
        /// the designer's idea of the default and what gets saved will disagree.
        /// </summary>
        private const SliderValueLabelLocation DefaultLocation = SliderValueLabelLocation.Hidden;

        #region Constructor

        /// <summary>
        /// The flag is passed to the base class unchanged.
        /// </summary>
        internal SliderValueLabel(bool trackViewState)
            : base(trackViewState)
        {

        }

        #endregion //Constructor

        #region Properties

        #region Public Properties

        #region CssClass





        /// <summary>
        /// Gets or sets a CSS class to apply to the value label.
        /// </summary>
        [LocalizedDescription("LD_SliderValueLabel_P_CssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CssClass
        {
            // An unset class reads as an empty string, never null, which lets IsEmpty test Length
            // directly.
            get { return this.GetValue<string>(CssClassID, String.Empty); }
            set { this.SetValue(CssClassID, value); }
        }

        #endregion // CssClass

        #region FloatCssClass





        /// <summary>
        /// Gets or sets a CSS class to apply to the value label.
        /// </summary>
        [LocalizedDescription("LD_SliderValueLabel_P_FloatCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string FloatCssClass
        {
            get { return this.GetValue<string>(FloatCssClassID, String.Empty); }
            set { this.SetValue(FloatCssClassID, value); }
        }

        #endregion // FloatCssClass

        #region FloatHoverCssClass





        /// <summary>
        /// Gets or sets a CSS class to apply to the value label, while the mouse is over the slider handle.</summary>
        /// <remarks>If set, this CSS class will apply when the SliderValueLabel.Location property is set to SliderValueLabelLocation.Float, and the user is hovering over the slider handle.</remarks>
        /// <value>String value representing a CSS class rule.</value>
        [LocalizedDescription("LD_SliderValueLabel_P_FloatHoverCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string FloatHoverCssClass
        {
            get { return this.GetValue<string>(FloatHoverCssClassID, String.Empty); }
            set { this.SetValue(FloatHoverCssClassID, value); }
        }
        #endregion // FloatHoverCssClass

        #region Format





        /// <summary>
        /// Gets or sets a format string to apply to the value label.
        /// </summary>
        [LocalizedDescription("LD_SliderValueLabel_P_Format")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Localizable(true)]
        public string Format
        {
            // Marked Localizable, so the format string can differ per culture.
            get { return this.GetValue<string>(FormatID, String.Empty); }
            set { this.SetValue(FormatID, value); }
        }

        #endregion // Format

        #region Location





        /// <summary>
        /// Gets or sets the location of the value label.
        /// </summary>
        [LocalizedDescription("LD_SliderValueLabel_P_Location")]
        [DefaultValue(SliderValueLabelLocation.Hidden)]
        [NotifyParentProperty(true)]
        public SliderValueLabelLocation Location
        {
            // Location is stored as an int, so the default is cast to int before the lookup and
            // the result is cast back. A stored value outside the enum still casts without error.
            get { return (SliderValueLabelLocation)this.GetValue(LocationID, (int)SliderValueLabel.DefaultLocation); }
            set { this.SetValue(LocationID, (int)value); }
        }

        #endregion // Location

        #endregion // Public Properties

        #endregion //Properties

        #region Base class overrides

        #region IsEmpty





        /// <summary>
        /// Returns a value indicating whether any attributes have been set via this object.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// IsEmpty is used by the web page designer to determine whether to serialize this object's state to the datasource. The result is that this object's 
        /// properties are set as attributes of the containing control's tag. If IsEmpty returns true, the object will not serialize to the ASPX source.
        /// </p>
        /// </remarks>
        public override bool IsEmpty
        {
            get
            {
                // Returns true whenever IsDataPossible is false, whatever the properties hold.
                if (!this.IsDataPossible)
                    return true;

                // Empty only when every property still holds its default: blank strings and
                // Location Hidden. A property added later that is left out here would not be saved
                // when it is the only one set.
                return this.CssClass.Length == 0 &&
                       this.Format.Length == 0 &&
                       this.FloatCssClass.Length == 0 &&
                       this.FloatHoverCssClass.Length == 0 &&
                       this.Location == SliderValueLabelLocation.Hidden;
            }
        }

        #endregion // IsEmpty

        #region ToString





        /// <summary>
        /// Returns a string representation of the contents of this object.
        /// </summary>
        public override string ToString()
        {
            // An empty label gives an empty string, so nothing is shown for it.
            if (this.IsEmpty)
                return String.Empty;

            // Uses the localized "has data" text when the resource gives one. The fixed English
            // text is used only when the lookup returns null or an empty string.
            string hasData = SR.GetString("LD_HasData");
            if (!String.IsNullOrEmpty(hasData))
                return hasData;

            return "(Has Data)";
        }

        #endregion // ToString

        #endregion // Base class overrides
    }
}
