using System;
using System.Text;
using System.ComponentModel;

namespace Infragistics.Web.UI.EditorControls
{
    /// <summary>
    /// Contains properties that specify the CSS classes used for the Slider Track Appearance.
    /// </summary>
    public class SliderTrackCssClasses
    {
        #region Constants
        /// <summary>
        /// Keys are "CS" followed by 0 to 9; Reset and IsEmpty rebuild them from that pattern, so
        /// new keys must keep it and NumberOfProps must grow with them.
        /// </summary>
        private const string CssClassID = "CS0";
        private const string ValueFillCssClassID = "CS1";
        private const string SecondaryValueFillCssClassID = "CS2";
        private const string MarginCssClassID = "CS3";
        private const string HoverCssClassID = "CS4";
        private const string FocusCssClassID = "CS5";
        private const string DisabledCssClassID = "CS6";
        private const string LeftOrTopEdgeCssClassID = "CS7";
        private const string RightOrBottomEdgeCssClassID = "CS8";
        private const string ValueEdgeCssClassID = "CS9";
        /// <summary>
        /// Must equal the number of CS keys above.
        /// </summary>
        private const int NumberOfProps = 10;
        #endregion //Constants

        #region Owner
        private SliderTrack _owner;
        #endregion //Owner

        #region Constructor
        internal SliderTrackCssClasses(SliderTrack owner)
        {
            this._owner = owner;
        }
        #endregion //Constructor

        #region Properties

        #region CssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_CssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CssClass
        {
            get
            {
                return this.GetValue(CssClassID);
            }
            set
            {
                this.SetValue(CssClassID, value);
            }
        }

        #endregion //CssClass

        #region ValueFillCssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track Fill element associated
        /// with slider track Value.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_ValueFillCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string ValueFillCssClass
        {
            get
            {
                return this.GetValue(ValueFillCssClassID);
            }
            set
            {
                this.SetValue(ValueFillCssClassID, value);
            }
        }

        #endregion //ValueFillCssClass

        #region SecondaryValueFillCssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track Fill element associated
        /// with Secondary Value of the slider.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_SecondaryValueFillCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string SecondaryValueFillCssClass
        {
            get
            {
                return this.GetValue(SecondaryValueFillCssClassID);
            }
            set
            {
                this.SetValue(SecondaryValueFillCssClassID, value);
            }
        }

        #endregion //SecondaryValueFillCssClass

        #region MarginCssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track Margin(Outer Element) element.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_MarginCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string MarginCssClass
        {
            get
            {
                return this.GetValue(MarginCssClassID);
            }
            set
            {
                this.SetValue(MarginCssClassID, value);
            }
        }

        #endregion //MarginCssClass

        #region HoverCssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track <see cref="EditorControls.Slider.HoverElement">Hover Element</see>.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_HoverCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string HoverCssClass
        {
            get
            {
                return this.GetValue(HoverCssClassID);
            }
            set
            {
                this.SetValue(HoverCssClassID, value);
            }
        }

        #endregion //HoverCssClass

        #region FocusCssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track Fill element associated with 
        /// <see cref="EditorControls.Slider.FocusElement">Focus Element</see>.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_FocusCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string FocusCssClass
        {
            get
            {
                return this.GetValue(FocusCssClassID);
            }
            set
            {
                this.SetValue(FocusCssClassID, value);
            }
        }

        #endregion //FocusCssClass

        #region DisabledCssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track when slider is Disabled.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_DisabledCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string DisabledCssClass
        {
            get
            {
                return this.GetValue(DisabledCssClassID);
            }
            set
            {
                this.SetValue(DisabledCssClassID, value);
            }
        }

        #endregion //DisabledCssClass

        #region LeftOrTopEdgeCssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track Fill element associated
        /// with slider track Left Or Top Edge.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_LeftOrTopEdgeCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string LeftOrTopEdgeCssClass
        {
            get
            {
                return this.GetValue(LeftOrTopEdgeCssClassID);
            }
            set
            {
                this.SetValue(LeftOrTopEdgeCssClassID, value);
            }
        }

        #endregion //LeftOrTopEdgeCssClass

        #region ValueEdgeCssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track Fill element associated
        /// with slider track Value Edge.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_ValueEdgeCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string ValueEdgeCssClass
        {
            get
            {
                return this.GetValue(ValueEdgeCssClassID);
            }
            set
            {
                this.SetValue(ValueEdgeCssClassID, value);
            }
        }

        #endregion //ValueEdgeCssClass

        #region RightOrBottomEdgeCssClass

        /// <summary>
        /// Gets or sets the name of the CSS class rendered for Slider Track Fill element associated
        /// with slider track Right Or Bottom Edge.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The CSS class is automatically set within the Style collection so any values that would 
        /// be overridden by values in the CssClass property will not be rendered.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_SliderTrackCssClasses_P_RightOrBottomEdgeCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string RightOrBottomEdgeCssClass
        {
            get
            {
                return this.GetValue(RightOrBottomEdgeCssClassID);
            }
            set
            {
                this.SetValue(RightOrBottomEdgeCssClassID, value);
            }
        }

        #endregion //RightOrBottomEdgeCssClass

        #endregion //Properties

        #region Methods
        /// <summary>
        /// Gets the value for a particular item.
        /// </summary>
        /// <param name="id">Name of the item.</param>
        /// <returns></returns>
        internal string GetValue(string id)
        {
            // With no owner, every property reads as an empty string and writes are dropped.
            if (null != this._owner)
            {
                return this._owner.GetSubValue(id);
            }
            return String.Empty;
        }

        /// <summary>
        /// Sets the value for a particular item.
        /// </summary>
        /// <param name="id">Name of the item.</param>
        /// <param name="val">The value to be set.</param>
        internal void SetValue(string id, string val)
        {
            if (null != this._owner)
            {
                this._owner.SetSubValue(id, val);
            }
        }

        /// <summary>
        /// Resets the property values to default values.
        /// </summary>
        public void Reset()
        {
            // Does nothing when there is no owner or the owner cannot hold data.
            if (null == this._owner || !this._owner.IsDataPossible)
            {
                return;
            }

            for (int i = 0; i < NumberOfProps; i++)
            {
                // Writes only keys that are set, so untouched entries are not created.
                if (GetValue("CS" + i).Length > 0)
                {
                    SetValue("CS" + i, String.Empty);
                }
            }
        } 
        #endregion

        #region IsEmpty
        /// <summary>
        /// Returns true if no property has been set or data is not possible
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool IsEmpty
        {
            get
            {
                // Treated as empty when no data can be stored, whatever values exist.
                if (null == this._owner || !this._owner.IsDataPossible)
                    return true;

                for (int i = 0; i < NumberOfProps; i++)
                {
                    if (this.GetValue("CS" + i).Length > 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        #endregion //IsEmpty

        #region ToString
        /// <summary>
        /// Overrides the System.Object ToString method to return a printable representation of
        /// this object.
        /// </summary>
        /// <returns>String value represting this object.</returns>
        public override string ToString()
        {
            if (this.IsEmpty) return String.Empty;
            else
            {
                // Falls back to a fixed English text when the resource string is missing or empty.
                string s = SR.GetString("LD_HasData");
                return String.IsNullOrEmpty(s) ? "(Has Data)" : s;
            }
        }
        #endregion //ToString
    }
}
