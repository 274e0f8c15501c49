using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Globalization;

using System.Web.UI;

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// Styling for the content panes 
    /// </summary>
    public class TabContentPane
    {
        //CONSTANTS
        internal const string CssClassID = "CP0";
        /// <summary>
        /// Reset and IsEmpty rebuild these keys as "CP" + index, so the digits must stay
        /// 0..NumberOfProps-1 with no gaps.
        /// </summary>
        internal const string HolderCssClassID = "CP1";
        internal const string MaxWidthID = "CP2";
        internal const string MinWidthID = "CP3";
        internal const string MaxHeightID = "CP4";
        internal const string MinHeightID = "CP5";
        internal const string AutoSizeID = "CP6";
        internal const string HolderInnerCssClassID = "CP7";

        /// <summary>
        /// This is the loop bound for the "CP" keys, covering indexes 0 through 7.
        /// </summary>
        internal const int NumberOfProps = 8;

        // VARIABLES
        private WebTab _owner = null;

        //rounded corners       
        TabRoundedBackground _roundedBackground = null;

        // CTORS / DTOR
        internal TabContentPane(WebTab owner)
        {
            // A null owner is allowed. Reads then return defaults and writes are dropped, both
            // here and in RoundedBackground, which receives the same owner.
            this._owner = owner;
        }

        #region Methods

        /// <summary>
        /// Returns a string representation of the current instance of the class
        /// </summary>
        public override string ToString()
        {
            // An empty object shows no text in the property grid. Otherwise a localized "has data"
            // marker is shown, with an English fallback.
            if (this.IsEmpty)
            {
                return "";
            }
            string s = SR.GetString("LD_HasData");
            if (string.IsNullOrEmpty(s))
            {
                s = "(Has Data)";
            }
            return s;
        }
        #endregion // Methods

        #region Properties

        /// <summary>
        /// Css class that will be applied to the content pane area.
        /// </summary>
        [LocalizedDescription("LD_TabContentPane_P_CssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CssClass
        {
            get
            {
                return this.GetValue(TabContentPane.CssClassID);
            }
            set
            {
                this.SetValue(TabContentPane.CssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets the css class applied to the content pane together with their headers
        /// </summary>
        [LocalizedDescription("LD_TabContentPane_P_HolderCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string HolderCssClass
        {
            get
            {
                return this.GetValue(TabContentPane.HolderCssClassID);
            }
            set
            {
                this.SetValue(TabContentPane.HolderCssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets a css class that will be applied to an additional container that wraps the given contentpane element. 
        /// Use it to style a div around the content selectively, by e.g. setting a background color.
        /// </summary>
        [LocalizedDescription("LD_TabContentPane_P_HolderInnerCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string HolderInnerCssClass
        {
            get
            {
                return this.GetValue(TabContentPane.HolderInnerCssClassID);
            }
            set
            {
                this.SetValue(TabContentPane.HolderInnerCssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum width of the content pane. 
        /// WebTab sets this to the width of the overall control (less padding), which is taken from the width of the widget when rendered on the page. 
        /// Set this to a specific pixel value to override the default. Set to zero to remove the max width altogether.
        /// </summary>
        [LocalizedDescription("LD_TabContentPane_P_MaxWidth")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        public int MaxWidth
        {
            get
            {
                string value = this.GetValue(TabContentPane.MaxWidthID);
                if (value.Length > 0)
                {
                    // Values are written in the invariant culture, so they are read back the same
                    // way. A non-numeric stored string would throw.
                    return int.Parse(value, CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                string s = "";
                // Negative widths are clamped to 0. There is no upper limit, so any non-negative
                // pixel count is kept.
                if (value < 0)
                {
                    value = 0;
                }
                // Zero means "no limit" and is stored as an empty string, so the default adds
                // nothing to the saved state.
                if (value != 0)
                {
                    s = value.ToString(CultureInfo.InvariantCulture);
                }
                this.SetValue(TabContentPane.MaxWidthID, s);
            }
        }

        /// <summary>
        /// Gets or sets the minimum width of the content pane. 
        /// WebTab sets this to the width of the overall control (less padding), which is taken from the width of the widget when rendered on the page. 
        /// Set this to a specific pixel value to override the default. Set to zero to remove the min width altogether.
        /// </summary>
        [LocalizedDescription("LD_TabContentPane_P_MinWidth")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        public int MinWidth
        {
            get
            {
                string value = this.GetValue(TabContentPane.MinWidthID);
                if (value.Length > 0)
                {
                    return int.Parse(value, CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                string s = "";
                // The same rules as MaxWidth apply: a negative value becomes 0, and 0 is stored as
                // empty.
                if (value < 0)
                {
                    value = 0;
                }
                if (value != 0)
                {
                    s = value.ToString(CultureInfo.InvariantCulture);
                }
                this.SetValue(TabContentPane.MinWidthID, s);
            }
        }

        /// <summary>
        /// Gets or sets the maximum height of the content pane. 
        /// WebTab sets this to the height of the overall control (less padding), which is taken from the height of the widget when rendered on the page. 
        /// Set this to a specific pixel value to override the default. Set to zero to remove the max height altogether.
        /// </summary>
        [LocalizedDescription("LD_TabContentPane_P_MaxHeight")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        public int MaxHeight
        {
            get
            {
                string value = this.GetValue(TabContentPane.MaxHeightID);
                if (value.Length > 0)
                {
                    return int.Parse(value, CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0;                    
                }
            }
            set
            {
                string s = "";
                // A negative height becomes 0, and 0 is stored as empty. For example, -10 reads
                // back as 0 and 300 is stored as "300".
                if (value < 0)
                {
                    value = 0;
                }
                if (value != 0)
                {
                    s = value.ToString(CultureInfo.InvariantCulture);
                }
                this.SetValue(TabContentPane.MaxHeightID, s);
            }
        }

        /// <summary>
        /// Gets or sets the minimum height of the content pane. 
        /// WebTab sets this to the height of the overall control (less padding), which is taken from the height of the widget when rendered on the page. 
        /// Set this to a specific pixel value to override the default. Set to zero to remove the min height altogether.
        /// </summary>
        [LocalizedDescription("LD_TabContentPane_P_MinHeight")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        public int MinHeight
        {
            get
            {
                string value = this.GetValue(TabContentPane.MinHeightID);
                if (value.Length > 0)
                {
                    return int.Parse(value, CultureInfo.InvariantCulture);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                string s = "";
                // The same clamping and empty-as-zero storage as the other size properties apply
                // here.
                if (value < 0)
                {
                    value = 0;
                }
                if (value != 0)
                {
                    s = value.ToString(CultureInfo.InvariantCulture);
                }
                this.SetValue(TabContentPane.MinHeightID, s);
            }
        }

        /// <summary>
        /// Gets or sets whether the content pane should resize itself based on the size of the overall control. 
        /// If set to true, the content pane will be forced to be the width of the overall control (less padding), and it will always expand to take up at least the height of the control. 
        /// If the specific tab has more content, the tab will grow taller and the content pane will resize itself accordingly. 
        /// Tab autosizing is mostly intended for thumbnail display of the control.
        /// </summary>
        [LocalizedDescription("LD_TabContentPane_P_AutoSize")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool AutoSize
        {
            get
            {
                // Any non-empty stored value reads as true, and false is stored as an empty
                // string, so the default is not counted by IsEmpty.
                return this.GetValue(TabContentPane.AutoSizeID).Length > 0;
            }
            set
            {
                this.SetValue(TabContentPane.AutoSizeID, (value ? "1" : ""));
            }
        }

        /// <summary>
        /// Allows to configure rounded corners for the whole content pane element.
        /// </summary>
        [LocalizedDescription("LD_TabContentPane_P_RoundedBackground")]
        [LocalizedCategory("LC_Behavior")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        public TabRoundedBackground RoundedBackground
        {
            get
            {
                // The rounded background is created lazily on first access. Until then it is null,
                // which lets ShouldSerializeRoundedBackground skip it without allocating one.
                if (this._roundedBackground == null)
                {
                    this._roundedBackground = new TabRoundedBackground(this._owner);
                }
                return this._roundedBackground;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeRoundedBackground()
        {
            // If the object was never created, nothing was set through it, so it is not
            // serialized.
            if (this._roundedBackground == null)
            {
                return false;
            }
            return !this._roundedBackground.IsEmpty;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetRoundedBackground()
        {
            // Reset runs only when there is data. This also avoids creating the object through the
            // RoundedBackground getter just to clear it.
            if (!this.ShouldSerializeRoundedBackground())
            {
                return;
            }
            this.RoundedBackground.Reset();
        } 
        #endregion //Properties

        // HELPER METHODS
        internal string GetValue(string id)
        {
            if (this._owner == null)
            {
                return "";
            }
            return this._owner.GetSubValue(id, "");
        }
        internal void SetValue(string id, string val)
        {
            if (this._owner == null)
            {
                return;
            }
            this._owner.SetSubValue(id, val);
        }

        /// <summary>
        /// Resets all the TabContentPane's pane to their default (empty) values
        /// </summary>
        public void Reset()
        {
            if (this._owner == null)
            {
                return;
            }
            // Each index maps to the key "CP" + i, and only non-empty keys are cleared.
            for (int i = 0; i < TabContentPane.NumberOfProps; i++)
            {
                if (this.GetValue("CP" + i.ToString()).Length > 0)
                {
                    this.SetValue("CP" + i.ToString(), "");
                }
            }
            // The rounded background keeps its own values, so the loop over "CP" keys alone would
            // leave them in place.
            this.ResetRoundedBackground();
        }        

        #region Overrides

        /// <summary>
        /// Determines whether the TabContentPane instance should be serialized.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                // With no owner there is nothing stored, so the pane always reports itself as
                // empty.
                if (this._owner == null)
                {
                    return true;
                }
                for (int i = 0; i < TabContentPane.NumberOfProps; i++)
                {
                    if (this.GetValue("CP" + i.ToString()).Length > 0)
                    {
                        return false;
                    }
                }
                // The rounded background counts toward emptiness, so a pane with only rounded
                // corners set is still serialized.
                if (this.ShouldSerializeRoundedBackground())
                {
                    return false;
                }

                return true;
            }
        } 

        #endregion // Overrides
    }

}
