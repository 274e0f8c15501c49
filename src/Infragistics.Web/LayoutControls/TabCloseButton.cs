using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;

using System.Web.UI;

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// This class is used to represent the close button on WebTab tabs.
    /// </summary>
    public class TabCloseButton 
    {
        //CONSTANTS
        internal const int MaxAnimationDuration = 1500;
        /// <summary>
        /// Each ID is a key into the owner's sub-value store. Reset and IsEmpty rebuild the "TCB"
        /// keys from a loop index, so an ID's digit is the index that the loop uses.
        /// </summary>
        internal const string EnabledID = "TCB0";
        internal const string CssClassID = "TCB1";
        internal const string SizeCssClassID = "TCB2";
        internal const string ImageUrlID = "TCB3";
        internal const string HoverImageUrlID = "TCB4";
        internal const string AnimationDurationID = "TCB5";
        internal const string ImageAltTextID = "TBS6";
        internal const string ToolTipID = "TBS7";

        /// <summary>
        /// This is the upper bound of the index loops in Reset and IsEmpty, which run indexes 0
        /// through 7.
        /// </summary>
        internal const int NumberOfProps = 8;
        
        // VARIABLES
        private WebTab _owner = null;
        
        // CTORS / DTOR 
        internal TabCloseButton(WebTab owner)
        {
            // A null owner is allowed. Every read then returns its default, every write is
            // dropped, and IsEmpty reports true.
            this._owner = owner;
        }

        #region Methods

        /// <summary>
        /// Returns a string representation of the current instance of the class
        /// </summary>
        public override string ToString()
        {
            // The designer shows this text in the property grid. An empty object shows nothing,
            // and one with any set value shows a localized marker.
            if (this.IsEmpty)
            {
                return "";
            }
            string s = SR.GetString("LD_HasData");
            // If the resource string is missing or empty, the text falls back to a fixed English
            // marker.
            if (string.IsNullOrEmpty(s))
            {
                s = "(Has Data)";
            }
            return s;
        }
        #endregion // Methods

        #region Properties

        /// <summary>
        /// Gets or sets whether WebTab displays a close button in each tab.
        /// </summary>
        [LocalizedDescription("LD_TabCloseButton_P_Enabled")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool Enabled
        {
            get
            {
                // The flag is stored as a string. Any non-empty value reads as true, so an empty
                // store reads as false.
                return this.GetValue(TabCloseButton.EnabledID).Length > 0;
            }
            set
            {
                // False is stored as an empty string rather than "0". An unset value then counts
                // as empty for IsEmpty and Reset.
                this.SetValue(TabCloseButton.EnabledID, (value ? "1" : ""));
            }
        }

        /// <summary>
        /// Gets or sets the name of the CSS class that holds the styles for the close button.
        /// </summary>
        [LocalizedDescription("LD_TabCloseButton_P_CssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CssClass
        {
            get
            {
                return this.GetValue(TabCloseButton.CssClassID);
            }
            set
            {
                this.SetValue(TabCloseButton.CssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the CSS class that holds the size styles for the close button. 
        /// </summary>
        [LocalizedDescription("LD_TabCloseButton_P_SizeCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string SizeCssClass
        {
            get
            {
                return this.GetValue(TabCloseButton.SizeCssClassID);
            }
            set
            {
                this.SetValue(TabCloseButton.SizeCssClassID, value);
            }
        }

        /// <summary>
        /// Gets or sets the url of the image to use as the close button.
        /// </summary>
        [LocalizedDescription("LD_TabCloseButton_P_ImageUrl")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [UrlProperty()]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
        public string ImageUrl
        {
            get
            {
                return this.GetValue(TabCloseButton.ImageUrlID);
            }
            set
            {
                this.SetValue(TabCloseButton.ImageUrlID, value);
            }
        }

        /// <summary>
        /// Gets or sets the url of the image to use when the mouse is over the close button.
        /// </summary>
        [LocalizedDescription("LD_TabCloseButton_P_HoverImageUrl")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [UrlProperty()]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(UITypeEditor))]
        public string HoverImageUrl
        {
            get
            {
                return this.GetValue(TabCloseButton.HoverImageUrlID);
            }
            set
            {
                this.SetValue(TabCloseButton.HoverImageUrlID, value);
            }
        }

        /// <summary>
        /// Gets or sets the amount of time, in milliseconds, the transition animation should take to fade out the tab.
        /// </summary>
        [LocalizedDescription("LD_TabCloseButton_P_AnimationDuration")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        public int AnimationDuration
        {
            get
            {
                string value = this.GetValue(TabCloseButton.AnimationDurationID);
                if (value.Length > 0)
                {
                    // The value is always written with the invariant culture, so it is parsed the
                    // same way. A non-numeric stored string would throw here.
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
                // The value is clamped into 0..MaxAnimationDuration before it is stored. For
                // example, -5 becomes 0 and 2000 becomes 1500.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > TabCloseButton.MaxAnimationDuration)
                {
                    value = TabCloseButton.MaxAnimationDuration;
                }
                // Zero is stored as an empty string so that the default adds nothing to the saved
                // state. The getter maps an empty value back to 0.
                if (value != 0)
                {
                    s = value.ToString(CultureInfo.InvariantCulture);
                }
                this.SetValue(TabCloseButton.AnimationDurationID, s);
            }
        }

        /// <summary>
        /// Gets or sets the alt text to render for the images in the close button.
        /// </summary>
        [LocalizedDescription("LD_TabCloseButton_P_ImageAltText")]
        [DefaultValue("[Default]")]
        [NotifyParentProperty(true)]
        public string ImageAltText
        {
            get
            {
                // An unset value reads as the "[Default]" marker instead of an empty string.
                // Callers compare against that marker to tell "not set" from an explicit empty alt
                // text.
                return this.GetValue(TabCloseButton.ImageAltTextID, "[Default]");
            }
            set
            {
                this.SetValue(TabCloseButton.ImageAltTextID, value);
            }
        }

        /// <summary>
        /// Gets or sets the tool tip to display for the close buttons. 
        /// If no requested tool tip is set, the default tool tip is displayed. Set to empty string ("") to hide the tool tips.
        /// </summary>
        [LocalizedDescription("LD_TabCloseButton_P_ToolTip")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string ToolTip
        {
            get
            {
                return this.GetValue(TabCloseButton.ToolTipID);
            }
            set
            {
                this.SetValue(TabCloseButton.ToolTipID, value);
            }
        }

        // HELPER METHODS
        internal string GetValue(string id)
        {
            if (this._owner == null)
            {
                return "";
            }
            return this._owner.GetSubValue(id, "");
        }
        /// <summary>
        /// This overload returns the supplied default when there is no owner, matching the
        /// one-argument form, which uses "".
        /// </summary>
        internal string GetValue(string id, string def)
        {
            if (this._owner == null)
            {
                return def;
            }
            return this._owner.GetSubValue(id, def);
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
        /// This resolves the marker into real text. An explicit value, including an empty string,
        /// is returned as is. Only "[Default]" is swapped for the localized text, or for "Close" if
        /// that resource is missing.
        /// </summary>
        internal string GetAltText()
        {
            string s = this.ImageAltText;

            if (!s.Equals("[Default]"))
            {
                return s;
            }

            s = SR.GetString("LD_TabCloseButton_AltText");
            if (string.IsNullOrEmpty(s))
            {
                s = "Close";
            }
            return s;
        }

        /// <summary>
        /// Resets all TabCloseButton's properties to their default (empty) values
        /// </summary>
        public void Reset()
        {
            if (this._owner == null)
            {
                return;
            }
            // Each index maps to the key "TCB" + i, except index 7, which maps to ToolTipID.
            // Index 6 is skipped in favour of the
            // ImageAltText property, because its value defaults to "[Default]" rather than an
            // empty string.
            for (int i = 0; i < TabCloseButton.NumberOfProps; i++)
            {
                if (6 == i)
                {
                    // A write is made only when the value differs, so a reset of an already
                    // default value leaves the store untouched.
                    if (!this.ImageAltText.Equals("[Default]"))
                    {
                        this.ImageAltText = "[Default]";
                    }
                }
                else
                {
                    // Only non-empty keys are written, which avoids needless SetSubValue calls on
                    // values that are already empty.
                    if (this.GetValue(7 == i ? TabCloseButton.ToolTipID : "TCB" + i.ToString()).Length > 0)
                    {
                        this.SetValue(7 == i ? TabCloseButton.ToolTipID : "TCB" + i.ToString(), "");
                    }
                }
            }
        } 
        #endregion //Properties

        #region Overrides

        /// <summary>
        /// Determines whether the TabCloseButton instance should be serialized.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                // With no owner there is nothing to persist, so the object reports itself as
                // empty.
                if (this._owner == null)
                {
                    return true;
                }
                for (int i = 0; i < TabCloseButton.NumberOfProps; i++)
                {
                    // Alt text counts as set only when it differs from "[Default]". An explicit
                    // empty string therefore makes the object non-empty.
                    if (6 == i)
                    {
                        if (!this.ImageAltText.Equals("[Default]"))
                        {
                            return false;
                        }
                    }
                    else if (this.GetValue(7 == i ? TabCloseButton.ToolTipID : "TCB" + i.ToString()).Length > 0)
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
