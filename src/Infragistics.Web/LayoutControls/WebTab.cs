using System.Web.UI;
using Infragistics.Web.UI.Layout;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System;
using System.Text;
using System.Drawing.Design;
namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// Represents the parameters for the rounded corners of the web tab
    /// </summary>
    /// <example>
    /// To setup rounded corners for the web tab:
    /// <code>
    /// WebTab.RoundedCorners.Enabled="true";
    /// WebTab.RoundedCorners.SizeOfCorners=16;
    /// WebTab.RoundedCorners.CornersCssClass="TabCornerHeight";
    /// WebTab.RoundedCorners.LeftRightCssClass="TabLeftRightBorder";
    /// WebTab.RoundedCorners.TopBottomCssClass="TabTopBottomBorder";
    /// WebTab.RoundedCorners.FillCssClass="TabFill";
    /// WebTab.RoundedCorners.HolderOfTabsCssClass="TabsHolder";
    /// WebTab.RoundedCorners.HolderInnerOfTabsCssClass="TabsHolderInner";
    /// </code>
    /// </example> 
    public class TabRoundedBackground
    {
        //IdData
        private const int SizeOfCornersDefault = 8;
        private const int ContentPaddingDefault = 6;
        private const int MinSizeOfCorners = 2; 
        private const int MaxSizeOfCorners = 30; 
        private const int MinContentPadding = 0; 
        private const int MaxContentPadding = 50; 

        /// <summary>
        /// Reset and IsEmpty build the keys as "TRC" + index from 0 to NumberOfProps - 1. The IDs
        /// must stay "TRC" followed by 0..14 with no gaps. A new property needs the next number and
        /// an increase in NumberOfProps, or it will never be cleared or detected.
        /// </summary>
        private const string EnabledID = "TRC0";
        private const string CornersCssClassID = "TRC1";
        private const string LeftRightCssClassID = "TRC2";
        private const string TopBottomCssClassID = "TRC3";
        private const string FillCssClassID = "TRC4";
        private const string SizeOfCornersID = "TRC5";
        private const string ContentPaddingLeftID = "TRC6";
        private const string ContentPaddingTopID = "TRC7";
        private const string ContentPaddingRightID = "TRC8";
        private const string ContentPaddingBottomID = "TRC9";

        private const string HolderOfScrollButtonsCssClassID = "TRC10";
        private const string HolderOfTabsCssClassID = "TRC11";
        private const string HolderOfScrollableTabsCssClassID = "TRC12";
        private const string HolderInnerOfTabsCssClassID = "TRC13";
        private const string HolderInnerOfScrollableTabsCssClassID = "TRC14";
        /// <summary>
        /// Must equal the count of "TRC" IDs above, which is 15 (TRC0 through TRC14).
        /// </summary>
        private const int NumberOfProps = 15;
        //Variables
        private WebTab _owner;

        /// <summary>
        /// The owner holds every value; this object keeps no state of its own. Without an owner,
        /// reads return empty strings or defaults and writes are dropped.
        /// </summary>
        internal TabRoundedBackground(WebTab owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Returns a string associated with this TabRoundedBackground object.
        /// </summary>
        public override string ToString() 
        {
            if (IsEmpty)
            {
                return string.Empty;
            }
            else
            {
                string t = SR.GetString("LD_HasData");
                if (t != null && t.Length > 0)
                {
                    return t;
                }
                return "(Has Data)";
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the rounded corners should be applied to a Web Tab.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_Enabled")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public bool Enabled
        {
            // Enabled is stored as "1" when true and as an empty string when false, so the default
            // of false takes no storage.
            get { return GetValue(EnabledID).Length > 0; }
            set { SetValue(EnabledID, value ? "1": ""); }
        }

        /// <summary>
        /// Gets or sets a value indicating the size of the corners for a Web Tab. This property is of type Int32 and has a default value is "8".
        /// </summary>
        /// <remarks>
        /// This value should be between 2 and 30.
        /// </remarks>
        [LocalizedDescription("LD_TabRoundedBackground_P_SizeOfCorners")]
        [DefaultValue(SizeOfCornersDefault)]
        [NotifyParentProperty(true)]
        public int SizeOfCorners
        {
            get
            {
                string t = GetValue(SizeOfCornersID);
                if (t.Length > 0)
                {
                    // Stored text is always written with the invariant culture by the setter, so
                    // parsing with the same culture round-trips on any server locale.
                    return int.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
                }
                return SizeOfCornersDefault;
            }
            set
            {
                string t = string.Empty;
                // Out-of-range values are clamped, not rejected. For example, 1 becomes 2, 40
                // becomes 30, and 16 is stored as "16".
                if (value < MinSizeOfCorners)
                {
                    value = MinSizeOfCorners;
                }
                if (value > MaxSizeOfCorners)
                {
                    value = MaxSizeOfCorners;
                }
                // The default is stored as an empty string, so setting 8 leaves nothing persisted
                // and IsEmpty stays true. A later change to SizeOfCornersDefault would also change
                // what existing empty entries read back as.
                if (value != SizeOfCornersDefault)
                {
                    t = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                SetValue(SizeOfCornersID, t);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the left content padding for a Web Tab. This property is of type Int32 and has a default value is "6".
        /// </summary>
        /// <remarks>
        /// This value should be between 0 and 50.
        /// </remarks>
        [LocalizedDescription("LD_TabRoundedBackground_P_ContentPaddingLeft")]
        [DefaultValue(ContentPaddingDefault)]
        [NotifyParentProperty(true)]
        public int ContentPaddingLeft
        {
            get
            {
                string t = GetValue(ContentPaddingLeftID);
                if (t.Length > 0)
                {
                    return int.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
                }
                return ContentPaddingDefault;
            }
            set
            {
                string t = string.Empty;
                // Clamped to 0..50. For example, -5 becomes 0 and 80 becomes 50. A value of 6, the
                // default, is stored as empty.
                if (value < MinContentPadding)
                {
                    value = MinContentPadding;
                }
                if (value > MaxContentPadding)
                {
                    value = MaxContentPadding;
                }
                if (value != ContentPaddingDefault)
                {
                    t = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                SetValue(ContentPaddingLeftID, t);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating the top content padding for a Web Tab. This property is of type Int32 and has a default value is "6".
        /// </summary>
        /// <remarks>
        /// This value should be between 0 and 50.
        /// </remarks>
        [LocalizedDescription("LD_TabRoundedBackground_P_ContentPaddingTop")]
        [DefaultValue(ContentPaddingDefault)]
        [NotifyParentProperty(true)]
        public int ContentPaddingTop
        {
            get
            {
                string t = GetValue(ContentPaddingTopID);
                if (t.Length > 0)
                {
                    return int.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
                }
                return ContentPaddingDefault;
            }
            set
            {
                string t = string.Empty;
                if (value < MinContentPadding)
                {
                    value = MinContentPadding;
                }
                if (value > MaxContentPadding)
                {
                    value = MaxContentPadding;
                }
                if (value != ContentPaddingDefault)
                {
                    t = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                SetValue(ContentPaddingTopID, t);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating the right content padding for a Web Tab. This property is of type Int32 and has a default value is "6".
        /// </summary>
        /// <remarks>
        /// This value should be between 0 and 50.
        /// </remarks>
        [LocalizedDescription("LD_TabRoundedBackground_P_ContentPaddingRight")]
        [DefaultValue(ContentPaddingDefault)]
        [NotifyParentProperty(true)]
        public int ContentPaddingRight
        {
            get
            {
                string t = GetValue(ContentPaddingRightID);
                if (t.Length > 0)
                {
                    return int.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
                }
                return ContentPaddingDefault;
            }
            set
            {
                string t = string.Empty;
                if (value < MinContentPadding)
                {
                    value = MinContentPadding;
                }
                if (value > MaxContentPadding)
                {
                    value = MaxContentPadding;
                }
                if (value != ContentPaddingDefault)
                {
                    t = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                SetValue(ContentPaddingRightID, t);
            }
        }
        /// <summary>
        /// Gets or sets a value indicating the bottom content padding for a Web Tab. This property is of type Int32 and has a default value is "6".
        /// </summary>
        /// <remarks>
        /// This value should be between 0 and 50.
        /// </remarks>
        [LocalizedDescription("LD_TabRoundedBackground_P_ContentPaddingBottom")]
        [DefaultValue(ContentPaddingDefault)]
        [NotifyParentProperty(true)]
        public int ContentPaddingBottom
        {
            get
            {
                string t = GetValue(ContentPaddingBottomID);
                if (t.Length > 0)
                {
                    return int.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
                }
                return ContentPaddingDefault;
            }
            set
            {
                string t = string.Empty;
                if (value < MinContentPadding)
                {
                    value = MinContentPadding;
                }
                if (value > MaxContentPadding)
                {
                    value = MaxContentPadding;
                }
                if (value != ContentPaddingDefault)
                {
                    t = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                SetValue(ContentPaddingBottomID, t);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to be applied to the corners of the Web Tab. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_CornersCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CornersCssClass
        {
            get { return GetValue(CornersCssClassID); }
            set { SetValue(CornersCssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to be applied for the left and right edges of the Web Tab. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_LeftRightCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string LeftRightCssClass
        {
            get { return GetValue(LeftRightCssClassID); }
            set { SetValue(LeftRightCssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to be applied for the top and bottom of the Web Tab. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_TopBottomCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string TopBottomCssClass
        {
            get { return GetValue(TopBottomCssClassID); }
            set { SetValue(TopBottomCssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to be applied for the tile to be to fill the body of the Web Tab. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_FillCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string FillCssClass
        {
            get { return GetValue(FillCssClassID); }
            set { SetValue(FillCssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to apply to the "holder div" of the Web Tab's tabs. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_HolderOfTabsCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string HolderOfTabsCssClass
        {
            get { return GetValue(HolderOfTabsCssClassID); }
            set { SetValue(HolderOfTabsCssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to apply to the "scroll buttons div" of the Web Tab's tabs. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_HolderOfScrollButtonsCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string HolderOfScrollButtonsCssClass
        {
            get { return GetValue(HolderOfScrollButtonsCssClassID); }
            set { SetValue(HolderOfScrollButtonsCssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to apply to the "holder div" of the Web Tab's scrollable tabs. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_HolderOfScrollableTabsCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string HolderOfScrollableTabsCssClass
        {
            get { return GetValue(HolderOfScrollableTabsCssClassID); }
            set { SetValue(HolderOfScrollableTabsCssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to apply to the "holder inner div" of the Web Tab's tabs. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_HolderInnerOfTabsCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string HolderInnerOfTabsCssClass
        {
            get { return GetValue(HolderInnerOfTabsCssClassID); }
            set { SetValue(HolderInnerOfTabsCssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to apply to the "holder inner div" of the Web Tab's scrollable tabs. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabRoundedBackground_P_HolderInnerOfScrollableTabsCssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string HolderInnerOfScrollableTabsCssClass
        {
            get { return GetValue(HolderInnerOfScrollableTabsCssClassID); }
            set { SetValue(HolderInnerOfScrollableTabsCssClassID, value); }
        }

        /// <summary>
        /// A missing key comes back as an empty string. The getters treat empty as "use the
        /// default".
        /// </summary>
        internal string GetValue(string id)
        {
            if (_owner == null)
            {
                return string.Empty;
            }
            return _owner.GetSubValue(id, string.Empty);
        }

        internal void SetValue(string id, string val)
        {
            if (_owner == null)
            {
                return;
            }
            _owner.SetSubValue(id, val);
            return;
        }

        /// <summary>
        /// Clears out the user-set custom properties.
        /// </summary>
        public void Reset()
        {
            if (_owner == null)
            {
                return;
            }
            // Writes only to keys that hold something, so clearing an already-clear object changes
            // nothing in the owner.
            int numArguments = NumberOfProps;
            for (int idx = 0; idx < numArguments; idx++)
            {
                if (GetValue("TRC" + idx).Length > 0)
                {
                    SetValue("TRC" + idx, string.Empty);
                }
            }
        }

        /// <summary>	
        /// Gets a Boolean value indicating whether this instance is has had data set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                if (_owner == null)
                {
                    return true;
                }
                // Empty means that no "TRC" key holds text. Because defaults are stored as empty,
                // explicitly setting a property to its default still counts as empty.
                int numArguments = NumberOfProps;
                for (int idx = 0; idx < numArguments; idx++)
                {
                    string str = GetValue("TRC" + idx);
                    if (str.Length > 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
    }
    /// <summary>
    /// Represents the parameters for a scroll button of the web tab
    /// </summary>
    /// <remarks>
    /// *Note to implementers: add to the TabScrollButtons class in JS to be able to use them clientside.
    /// </remarks>
    public class TabScrollButton
    {
        //IdData
        private const string CssClassID = "TSB0";
        private const string ImageUrlID = "TSB1";
        private const string HoverImageUrlID = "TSB2";
        private const string PressedImageUrlID = "TSB3";
        private const string DisabledImageUrlID = "TSB4";
        /// <summary>
        /// Index 5 is handled specially in Reset and IsEmpty. Its default is the marker
        /// "[Default]", not an empty string, because an empty string means no alt text at all.
        /// </summary>
        private const string ImageAltTextID = "TSB5";
        private const string ToolTipID = "TSB6";
        /// <summary>
        /// Must equal the count of "TSB" IDs in this class, which is 7. Reset and IsEmpty build
        /// "TSB" + index from 0 to 6.
        /// </summary>
        private const int NumberOfProps = 7;
        //Variables
        private TabScrollButtons _owner;
        private string _prefix = "A";

        /// <summary>
        /// The prefix must be unique among the buttons of one owner, or their values would
        /// overwrite each other.
        /// </summary>
        internal TabScrollButton(TabScrollButtons owner, string prefix)
        {
            _owner = owner;
            _prefix = prefix;
        }

        /// <summary>
        /// Returns a string associated with this TabScrollButton object.
        /// </summary>
        public override string ToString()
        {
            if (IsEmpty)
            {
                return string.Empty;
            }
            else
            {
                string t = SR.GetString("LD_HasData");
                if (t != null && t.Length > 0)
                {
                    return t;
                }
                return "(Has Data)";
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass to apply on the scroll button. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButton_P_CssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CssClass
        {
            get { return GetValue(CssClassID); }
            set { SetValue(CssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the URL to use for the Scroll Button (default state). This property is of type string.  You can use images from embedded resources.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButton_P_ImageUrl")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [UrlProperty]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageUrl
        {
            get { return GetValue(ImageUrlID); }
            set { SetValue(ImageUrlID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the URL to use for the Scroll Buttons (hover state). This property is of type string.  If not specified, the same image used for the default state will be used for this state. You can use images from embedded resources.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButton_P_HoverImageUrl")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [UrlProperty]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string HoverImageUrl
        {
            get { return GetValue(HoverImageUrlID); }
            set { SetValue(HoverImageUrlID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the URL to use for the Scroll Buttons (pressed state). This property is of type string.  If not specified, the same image used for the default state will be used for this state. You can use images from embedded resources.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButton_P_PressedImageUrl")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [UrlProperty]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string PressedImageUrl
        {
            get { return GetValue(PressedImageUrlID); }
            set { SetValue(PressedImageUrlID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the URL to use for the Scroll Buttons (disabled state). This property is of type string.  If not specified, the same image used for the default state will be used for this state. You can use images from embedded resources.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButton_P_DisabledImageUrl")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [UrlProperty]
        [Editor(typeof(System.Web.UI.Design.UrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string DisabledImageUrl
        {
            get { return GetValue(DisabledImageUrlID); }
            set { SetValue(DisabledImageUrlID, value); }
        }

        /// <summary>
        /// Gets or sets the alt-text for the Scroll Buttons. This property is of type string and has a default of '[Default]'.  Setting it to empty string will eliminate alt-text.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButton_P_ImageAltText")]
        [DefaultValue("[Default]")]
        [NotifyParentProperty(true)]
        public string ImageAltText
        {
            get 
            {
                // When nothing is stored, this returns the marker "[Default]". GetAltText replaces
                // the marker with a resource string or built-in text.
                return GetValue(ImageAltTextID, "[Default]"); 
            }
            set { SetValue(ImageAltTextID, value); }
        }

        /// <summary>
        /// Gets or sets the displayed text (tooltip) that appears when the mouse hovers over the scroll buttons. This property is of type string.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButton_P_ToolTip")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string ToolTip
        {
            get { return GetValue(ToolTipID); }
            set { SetValue(ToolTipID, value); }
        }

        internal string GetValue(string id)
        {
            if (_owner == null)
            {
                return string.Empty;
            }
            // This goes through TabScrollButtons, which forwards to the WebTab's sub-values. The
            // prefixed id is the actual storage key.
            return _owner.GetValue(_prefix + id);
        }

        internal string GetValue(string id, string def)
        {
            if (_owner == null)
            {
                return def;
            }
            return _owner.GetValue(_prefix + id, def);
        }

        internal void SetValue(string id, string val)
        {
            if (_owner == null)
            {
                return;
            }
            _owner.SetValue(_prefix + id, val);
            return;
        }

        /// <summary>
        /// A state of 1, 2 or 3 picks the hover, pressed or disabled image. Any other state uses
        /// ImageUrl. For example, state 2 with no PressedImageUrl set returns ImageUrl.
        /// </summary>
        internal string GetImgUrl(int state)
        {
            string t = string.Empty;
            switch (state)
            {
                case 1:
                    t = HoverImageUrl;
                    break;
                case 2:
                    t = PressedImageUrl;
                    break;
                case 3:
                    t = DisabledImageUrl;
                    break;
                default:
                    break;
            }
            // Only URLs longer than one character are used. A one-character value also falls back
            // to ImageUrl.
            if (t.Length > 1)
            {
                return t;
            }
            return ImageUrl;
        }

        /// <summary>
        /// Clears out the user-set custom properties.
        /// </summary>
        public void Reset()
        {
            if (_owner == null)
            {
                return;
            }
            int numArguments = NumberOfProps;
            for (int idx = 0; idx < numArguments; idx++)
            {
                // Alt text is reset by assigning the marker "[Default]" rather than clearing the
                // key, because clearing would not restore the marker.
                if (idx == 5)
                {
                    if (!ImageAltText.Equals("[Default]"))
                    {
                        ImageAltText = "[Default]";
                    }
                }
                else
                {
                    if (GetValue("TSB" + idx).Length > 0)
                    {
                        SetValue("TSB" + idx, string.Empty);
                    }
                }
            }
        }

        /// <summary>	
        /// Gets a Boolean value indicating whether this instance is has had data set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                if (_owner == null)
                {
                    return true;
                }
                int numArguments = NumberOfProps;
                for (int idx = 0; idx < numArguments; idx++)
                {
                    if (idx == 5)
                    {
                        // Alt text counts as set only when it differs from the marker "[Default]".
                        // An empty alt text therefore makes the button non-empty.
                        if (!ImageAltText.Equals("[Default]"))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        string str = GetValue("TSB" + idx);
                        if (str.Length > 0)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }
    }
    /// <summary>
    /// Represents the parameters for the scroll buttons of the web tab
    /// </summary>
    /// <remarks>
    /// *Note to implementers: add to the TabScrollButtons class in JS to be able to use them clientside.
    /// </remarks>
    public class TabScrollButtons
    {
        //IdData
        private const int StartSpeedDefault = 60; 
        private const int EndSpeedDefault = 300; 
        private const int MinSpeed = 30; 
        private const int MaxSpeed = 3000; 
        private const bool AutoHideDefault = true;
        /// <summary>
        /// These keys share the WebTab's sub-value store with the buttons' prefixed keys. They
        /// never collide with them, because button keys always start with "A" or "B".
        /// </summary>
        private const string CssClassID = "TSB0";
        private const string StartSpeedID = "TSB1";
        private const string EndSpeedID = "TSB2";
        private const string AutoHideID = "TSB3";
        /// <summary>
        /// Must equal the count of container IDs (TSB0..TSB3). The buttons and ScrollPosition are
        /// checked separately in Reset and IsEmpty.
        /// </summary>
        private const int NumberOfProps = 4;
        //Variables
        private WebTab _owner;
        private TabScrollButton _previousButton = null;
        private TabScrollButton _nextButton = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        internal TabScrollButtons(WebTab owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Returns a string associated with this TabScrollButtons object.
        /// </summary>
        public override string ToString()
        {
            if (IsEmpty)
            {
                return string.Empty;
            }
            else
            {
                string t = SR.GetString("LD_HasData");
                if (t != null && t.Length > 0)
                {
                    return t;
                }
                return "(Has Data)";
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the CssClass for the scroll buttons element. This property is of type string and has a default value is an empty string.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButtons_P_CssClass")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string CssClass
        {
            get { return GetValue(CssClassID); }
            set { SetValue(CssClassID, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the starting speed. This property is of type Int32 and has a default value is "60".
        /// </summary>
        /// <remarks>
        /// This value should be between 30 and 3000.
        /// </remarks>
        [LocalizedDescription("LD_TabScrollButtons_P_StartSpeed")]
        [DefaultValue(StartSpeedDefault)]
        [NotifyParentProperty(true)]
        public int StartSpeed
        {
            get
            {
                string t = GetValue(StartSpeedID);
                if (t.Length > 0)
                {
                    return int.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
                }
                return StartSpeedDefault;
            }
            set
            {
                string t = string.Empty;
                // For example, 10 becomes 30 and 5000 becomes 3000. Setting 60 stores nothing.
                if (value < MinSpeed)
                {
                    value = MinSpeed;
                }
                if (value > MaxSpeed)
                {
                    value = MaxSpeed;
                }
                if (value != StartSpeedDefault)
                {
                    t = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                SetValue(StartSpeedID, t);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the ending speed. This property is of type Int32 and has a default value is "300".
        /// </summary>
        /// <remarks>
        /// This value should be between 30 and 3000.
        /// </remarks>
        [LocalizedDescription("LD_TabScrollButtons_P_EndSpeed")]
        [DefaultValue(EndSpeedDefault)]
        [NotifyParentProperty(true)]
        public int EndSpeed
        {
            get
            {
                string t = GetValue(EndSpeedID);
                if (t.Length > 0)
                {
                    return int.Parse(t, System.Globalization.CultureInfo.InvariantCulture);
                }
                return EndSpeedDefault;
            }
            set
            {
                string t = string.Empty;
                // For example, 20 becomes 30 and 300 (the default) is stored as empty.
                if (value < MinSpeed)
                {
                    value = MinSpeed;
                }
                if (value > MaxSpeed)
                {
                    value = MaxSpeed;
                }
                if (value != EndSpeedDefault)
                {
                    t = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                SetValue(EndSpeedID, t);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether scroll buttons will automatically hide / show when need be. This property is of type bool and has a default value is true.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButtons_P_AutoHide")]
        [DefaultValue(AutoHideDefault)]
        [NotifyParentProperty(true)]
        public bool AutoHide
        {
            // The stored flag is inverted: "1" means AutoHide is false. This lets the default of
            // true take no storage.
            get { return GetValue(AutoHideID).Length <= 0; }
            set { SetValue(AutoHideID, value ? "" : "1"); }
        }

        /// <summary>
        /// Gets or sets a value indicating the number of pixels to hide when clipping (only valid if AutoHide is false). This property is of type Int32 and has a default value is 0.
        /// </summary>
        [LocalizedDescription("LD_TabScrollButtons_P_ScrollPosition")]
        [DefaultValue(0)]
        [NotifyParentProperty(true)]
        public int ScrollPosition
        {
            // ScrollPosition is kept directly on the WebTab, not in the sub-values. That is why
            // Reset and IsEmpty handle it on their own.
            get 
            {
                if (_owner == null) { return 0; }
                return _owner.ScrollPosition; 
            }
            set { if (_owner!=null) { _owner.ScrollPosition=value; } }
        }

        /// <summary>
        /// Gets the scroll button to be used for scrolling in the 'previous' direction.
        /// </summary>
        /// <remarks>
        /// Note that scroll buttons do not fire post-back events - the actual scroll handling is done through a client function.
        /// </remarks>
        [LocalizedDescription("LD_TabScrollButtons_P_PreviousButton")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        public TabScrollButton PreviousButton
        {
            get 
            {
                // The button is created on first access. Its values live in the owner, so creating
                // it late loses nothing.
                if (_previousButton == null)
                {
                    // The prefix "A" must differ from the next button's "B", since it forms the
                    // storage keys.
                    _previousButton = new TabScrollButton(this, "A");                
                }

                return _previousButton; 
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializePreviousButton()
        {
            // Checking the field for null avoids creating the button just to ask whether it holds
            // data. A button that was never accessed is treated as empty.
            return (_previousButton != null && _previousButton.IsEmpty == false) ? true : false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetPreviousButton()
        {
            // Resets only a button that exists and holds data, so a button that was never accessed
            // is not created here.
            if (ShouldSerializePreviousButton())
            {
                PreviousButton.Reset();
            }
        }

        /// <summary>
        /// Gets the scroll button to be used for scrolling in the 'next' direction.
        /// </summary>
        /// <remarks>
        /// Note that scroll buttons do not fire post-back events - the actual scroll handling is done through a client function.
        /// </remarks>
        [LocalizedDescription("LD_TabScrollButtons_P_NextButton")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        public TabScrollButton NextButton
        {
            get 
            {
                if (_nextButton == null)
                {
                    // The prefix "B" must differ from the previous button's "A".
                    _nextButton = new TabScrollButton(this, "B");                
                }

                return _nextButton; 
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeNextButton()
        {
            return (_nextButton != null && _nextButton.IsEmpty == false) ? true : false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetNextButton()
        {
            if (ShouldSerializeNextButton())
            {
                NextButton.Reset();
            }
        }

        internal string GetValue(string id)
        {
            if (_owner == null)
            {
                return string.Empty;
            }
            return _owner.GetSubValue(id, string.Empty);
        }

        internal string GetValue(string id, string def)
        {
            if (_owner == null)
            {
                return def;
            }
            return _owner.GetSubValue(id, def);
        }

        internal void SetValue(string id, string val)
        {
            if (_owner == null)
            {
                return;
            }
            _owner.SetSubValue(id, val);
            return;
        }

        /// <summary>
        /// Resolution order: an explicit alt text (anything other than the marker, including
        /// empty), then the localized resource, then fixed English text.
        /// </summary>
        internal string GetAltText(bool left, bool horiz)
        {
            string t = left ? PreviousButton.ImageAltText : NextButton.ImageAltText;
            // An empty string is returned as it is, so the button gets no alt text.
            if (!t.Equals("[Default]"))
            {
                return t;
            }
            t = SR.GetString(left ? "LD_TabScrollButton_PreviousImageAltText" : "LD_TabScrollButton_NextImageAltText");
            if (t != null && t.Length > 0)
            {
                return t;
            }
            if (!left)
            {
                return "Scroll forward";
            }
            return "Scroll backward";
        }

        /// <summary>
        /// Clears out the user-set custom properties.
        /// </summary>
        public void Reset()
        {
            if (_owner == null)
            {
                return;
            }
            int numArguments = NumberOfProps;
            for (int idx = 0; idx < numArguments; idx++)
            {
                // Clears only this object's own keys. The buttons' prefixed keys are handled by
                // the button resets below.
                if (GetValue("TSB" + idx).Length > 0)
                {
                    SetValue("TSB" + idx, string.Empty);
                }
            }
            // Button values and ScrollPosition are not in the "TSB" loop above, so each must be
            // cleared separately.
            ResetPreviousButton();
            ResetNextButton();
            ScrollPosition = 0;
        }

        /// <summary>	
        /// Gets a Boolean value indicating whether this instance is has had data set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsEmpty
        {
            get
            {
                if (_owner == null)
                {
                    return true;
                }
                int numArguments = NumberOfProps;
                for (int idx = 0; idx < numArguments; idx++)
                {
                    string str = GetValue("TSB" + idx);
                    if (str.Length > 0)
                    {
                        return false;
                    }
                }
                // A button that was never accessed does not count here, even if the owner already
                // holds keys with its prefix.
                if (ShouldSerializePreviousButton())
                {
                    return false;
                }
                if (ShouldSerializeNextButton())
                {
                    return false;
                }
                // ScrollPosition is stored on the WebTab, so a nonzero value must be checked here
                // to make this object count as non-empty.
                if (ScrollPosition != 0)
                {
                    return false;
                }
                return true;
            }
        }
    }
}
