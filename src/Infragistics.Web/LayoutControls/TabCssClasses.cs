using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// Css classes applied to the various elements of the <see cref="WebTab"/>
    /// </summary>
    public class TabCssClasses
    {
        //CONSTANTS
        internal const string CssClassID = "CSS0";
        /// <summary>
        /// Reset and IsEmpty rebuild these keys as "CSS" + index, so the digits must stay
        /// contiguous from 0 to NumberOfProps-1.
        /// </summary>
        internal const string HeaderHolderCssClassID = "CSS1";

        internal const string TabsHolderWithoutScrollCssClassID = "CSS2";
        internal const string TabsHolderWithScrollCssClassID = "CSS3";
        internal const string TabsHolderInnerWithScrollCssClassID = "CSS4";
        internal const string OverlappingTabsCssClassID = "CSS5";

        /// <summary>
        /// This is the loop bound for the "CSS" keys, covering indexes 0 through 5. Adding a key
        /// needs both the next digit and a higher count.
        /// </summary>
        internal const int NumberOfProps = 6;
        
        // VARIABLES
        private WebTab _owner = null;
        
        // CTORS / DTOR
        internal TabCssClasses(WebTab owner)
        {
            // A null owner is allowed. Reads then return "", writes are ignored, and IsEmpty
            // reports true.
            this._owner = owner;
        }

        #region Methods

        /// <summary>
        /// Returns a string representation of the current instance of the class
        /// </summary>
        public override string ToString()
        {
            // The designer shows an empty string for an unset object. Otherwise it shows a
            // localized "has data" marker, falling back to English.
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
        /// Gets or sets the css class to apply to the given <see cref="WebTab"/> element. The custom styles will be rendered on top of the control.
        /// </summary>
        [LocalizedDescription("LD_TabCssClasses_P_CssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CssClass
        {
            get
            {
                return this.GetValue(TabCssClasses.CssClassID);
            }
            set
            {
                this.SetValue(TabCssClasses.CssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets the css class to apply to the container of the <see cref="WebTab"/>'s tabs.
        /// </summary>
        [LocalizedDescription("LD_TabCssClasses_P_HeaderHolderCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string HeaderHolderCssClass
        {
            get
            {
                return this.GetValue(TabCssClasses.HeaderHolderCssClassID);
            }
            set
            {
                this.SetValue(TabCssClasses.HeaderHolderCssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets the css class for the element containing the tabs when no scrolling is enabled for the <see cref="WebTab"/>.
        /// </summary>
        [LocalizedDescription("LD_TabCssClasses_P_TabsHolderWithoutScrollCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string TabsHolderWithoutScrollCssClass
        {
            get
            {
                return this.GetValue(TabCssClasses.TabsHolderWithoutScrollCssClassID);
            }
            set
            {
                this.SetValue(TabCssClasses.TabsHolderWithoutScrollCssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets the css class for the element containing the tabs including outer scroll area borders and buttons when scrolling is enabled for the <see cref="WebTab"/>.
        /// </summary>
        [LocalizedDescription("LD_TabCssClasses_P_TabsHolderWithScrollCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string TabsHolderWithScrollCssClass
        {
            get
            {
                return this.GetValue(TabCssClasses.TabsHolderWithScrollCssClassID);
            }
            set
            {
                this.SetValue(TabCssClasses.TabsHolderWithScrollCssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets the css class for the element containing the tabs including outer scroll area borders and buttons when scrolling is enabled for the <see cref="WebTab"/>.
        /// </summary>
        [LocalizedDescription("LD_TabCssClasses_P_TabsHolderInnerWithScrollCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string TabsHolderInnerWithScrollCssClass
        {
            get
            {
                return this.GetValue(TabCssClasses.TabsHolderInnerWithScrollCssClassID);
            }
            set
            {
                this.SetValue(TabCssClasses.TabsHolderInnerWithScrollCssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets the css class for the WebTab Control's tabs row when the tabs overlap. 
        /// </summary>
        [LocalizedDescription("LD_TabCssClasses_P_OverlappingTabsCssClassID")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string OverlappingTabsCssClass
        {
            get
            {
                return this.GetValue(TabCssClasses.OverlappingTabsCssClassID);
            }
            set
            {
                this.SetValue(TabCssClasses.OverlappingTabsCssClassID, value);
            }
        }
        #endregion //Properties

        // HELPER METHODS
        internal string GetValue(string id)
        {
            if (this._owner == null)
            {
                return "";
            }
            // Every class name defaults to an empty string when the owner has no value stored
            // under the key.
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
        /// Resets all the TabCssClasses' settings to their default (empty) values
        /// </summary>
        public void Reset()
        {
            if (this._owner == null)
            {
                return;
            }
            // Only keys that hold a value are written back as empty, so a reset of an unset object
            // makes no store calls.
            for (int i = 0; i < TabCssClasses.NumberOfProps; i++)
            {
                if (this.GetValue("CSS" + i.ToString()).Length > 0)
                {
                    this.SetValue("CSS" + i.ToString(), "");
                }
            }
        }        

        #region Overrides

        /// <summary>
        /// Determines whether the TabCssClasses instance should be serialized.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                if (this._owner == null)
                {
                    return true;
                }
                // The object is empty only when every "CSS" key is empty. The first non-empty key
                // ends the scan.
                for (int i = 0; i < TabCssClasses.NumberOfProps; i++)
                {
                    if (this.GetValue("CSS" + i.ToString()).Length > 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        } 

        #endregion // Overrides
    }
}
