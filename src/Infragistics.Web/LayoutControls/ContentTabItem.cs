using System.Web.UI;
using System.Web.UI.WebControls;
using System.Globalization;

namespace Infragistics.Web.UI.LayoutControls
{
    using Infragistics.Web.UI.Framework;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System;

    /// <summary>
    /// The object model for every tab item in the WebTab control. 
    /// </summary>
    public class ContentTabItem : AJAXContentPane
    {
        /// <summary>
        /// Short string ids key the named properties in the underlying value store; changing one
        /// moves the stored value under a new key, so state saved with the old id is no longer read
        /// back.
        /// </summary>
        private const String MarginLeadingID = "ML";
        private const String MarginTrailingID = "MT";
        private const String NextRowID = "NR";
        private const String ImageUrlID = "IU";
        private const String ImageAlignmentID = "IAL";
        private const String ImageAltTextID = "IAT";
        private const String EnableLoadOnDemandUrlID = "LDU";
        private const string HoverImageUrlID = "HIU";
        private const string SelectedImageUrlID = "SIU";
        private const string DisabledImageUrlID = "DIU";
        private const string ActiveImageUrlID = "AIU";
        private const String TabToolTipID = "TTT";

        private TabItemCssClasses _tabCssClasses = null; 
        internal Boolean _isLast;

        /// <summary>
        /// Reserves slots 0 to 12 for the numeric property indexes; the highest index used here is
        /// Key at 12, so a new numeric slot needs this count raised.
        /// </summary>
        protected override int PropCount { get { return 13; } }

        /// <summary>
        /// Gets or sets a value indicating whether the pane is visible.
        /// </summary>
        /// <returns>
        /// true if the control is visible; otherwise, false. The default is true.
        /// </returns>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Visible
        {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tab is enabled.
        /// </summary>
        /// <returns>
        /// true if interaction is enabled; otherwise, false. The default is true.
        /// </returns>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override Boolean Enabled
        {
            // Enabled is kept in this item's own slot 8 with a default of true, not in the base
            // control's storage.
            get { return GetValue<Boolean>(8, true); }
            set { SetValue(8, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display a border around the content pane
        /// </summary>
        /// <returns>
        /// enum indicating that the content pane will display a border
        /// </returns>
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultableBoolean.False)]
        [LocalizedDescription("LD_ContentPane_P_FrameBorder")]
        [LocalizedCategory("LC_Appearance")]
        public override DefaultableBoolean FrameBorder
        {
            // Overridden so a tab defaults to no frame border.
            get { return GetValue<DefaultableBoolean>(FrameBorderID, DefaultableBoolean.False); }
            set { this.SetValue(FrameBorderID, value); }
        }

        /// <summary>
        /// Gets or sets the tooltip for the tab item
        /// </summary>
        /// <returns>
        /// A string representing the tool tip associated with the tab item
        /// </returns>
        [NotifyParentProperty(true)]
        public override String ToolTip
        {
            // Stored under its own id, so the tab tooltip is kept apart from the base control's
            // tooltip storage.
            get { return this.GetValue(TabToolTipID, string.Empty); }
            set { this.SetValue(TabToolTipID, value); }
        }

        /// <summary>
        /// Gets or sets the Css class string applied to the to element rendered for the ContentTabItem;
        ///     also these classes can be used to style the inner content if necessary 
        /// </summary>
        /// <returns>
        /// A string representing the Css class that will be applied to the ContentTabItem element
        /// </returns>
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedDescription("LD_ContentTabItem_P_CssClass")]
        [LocalizedCategory("LC_Appearance")]
        public string CssClass
        { 
            // Redeclared only to attach the designer attributes; storage is still the base
            // CssClass.
            get { return base.CssClass; }
            set { base.CssClass = value; }
        }

        /// <summary>
        /// Gets or sets the caption of each tab.
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_Text")]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        public String Text
        {
            // The stored form has every '<' encoded as "%3C" and the getter decodes it back, so a
            // caption of "a<b" is stored as "a%3Cb" and read as "a<b". Text that already holds
            // "%3C" also comes back with a '<'.
            get { return GetValue<String>(6, String.Empty).Replace("%3C", "<"); }
            set 
            { 
                // this makes sure we don't have a null string
                if (value == null)
                {
                    // A null caption becomes empty so the Replace call below and later reads never
                    // meet null.
                    value = String.Empty;
                }
                value = value.Replace("<", "%3C");
                SetValue(6, value); 
            }
        }

        /// <summary>
        /// Controls whether the tab will display 'Hidden' stylings in the tab panel and / or tab header
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_Hidden")]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        [LocalizedCategory("LC_Behavior")]
        public Boolean Hidden
        {
            get { return GetValue<Boolean>(9, false);}
            set { SetValue(9, value); }
        }

        /// <summary>
        /// Attempting to close a tab will cause a cancellable client event
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_EnableCloseButton")]
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultableBoolean.NotSet)]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean EnableCloseButton
        {
            // NotSet leaves the decision to the owning control's setting rather than forcing the
            // close button on or off.
            get { return GetValue<DefaultableBoolean>(11, DefaultableBoolean.NotSet); }
            set { SetValue(11,value); }
        }

        /// <summary>
        /// Defines whether the tab expand / contract to fit the header text; default will allow tabs to have descreasing initial width when the
        ///     space runs out OR continuing decreasing width to zero as additional space is need to accomodate the maximum number of tabs
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_AutoSize")]
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultableBoolean.NotSet)]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AutoSize
        {
            get { return GetValue<DefaultableBoolean>(7, DefaultableBoolean.NotSet); }
            set { SetValue(7, value); }
        }

        /// <summary>
        /// The left to right index of the ContentPane - starts at Zero
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_VisibleIndex")]
        [NotifyParentProperty(true)]
        [DefaultValue(-1)]
        [LocalizedCategory("LC_Appearance")]
        public int VisibleIndex
        {
            // -1 is the default, meaning no position has been set for this tab.
            get { return GetValue<int>(10, -1); }
            set { SetValue(10, value); }
        }

        /// <summary>
        /// The size unit for each tab. This could be a pixel or a percentage unit; other unit types and values
        ///     that are not positive are stored as empty.
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_TabSize")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Unit), "")]
        [LocalizedCategory("LC_Appearance")]
        public Unit TabSize
        {
            get
            {
                // The size is held as an invariant-culture string such as "120px" or "50%"; an
                // empty string stands for no size.
                var str = GetValue<String>(5, String.Empty);
                if (str.Length == 0)
                {
                    return Unit.Empty;
                }
                return Unit.Parse(str, CultureInfo.InvariantCulture);
            }
            set
            {
                var str = String.Empty;
                if (!value.IsEmpty)
                {

                    // The value is cut to a whole number, so 12.7px is stored as "12px"; a zero or
                    // negative result leaves the size empty.
                    int i = (int)(value.Value);
                    if (i > 0)
                    {
                        // Only pixel and percent units are kept; any other unit type stores an
                        // empty string, which reads back as Unit.Empty.
                        if (value.Type.Equals(UnitType.Pixel))
                        {
                            str = String.Format(CultureInfo.InvariantCulture, "{0}px", i);
                        }
                        else if (value.Type.Equals(UnitType.Percentage))
                        {
                            str = String.Format(CultureInfo.InvariantCulture, "{0}%", i);
                        }
                    }
                }
                SetValue(5, str);
            }
        }

        /// <summary>
        /// The key value is used to identify which tab to select; if the WebTab contains more than one tab with the same key value, the first occurrence is used.
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_Key")]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedCategory("LC_Behavior")]
        public String Key
        {
            get { return GetValue<String>(12, String.Empty); }
            set
            {
                // this makes sure we don't have a null string
                if (value == null)
                {
                    // A null key is stored as empty; FindTabFromKey never matches an empty key.
                    value = String.Empty;
                }
                // Keys with markup, quote, ampersand or line-break characters are rejected with a
                // general Exception, and the old key stays unchanged.
                if (value.IndexOfAny(new Char[] { '<', '>', '\'', '"', '&', '\n', '\t', '\r' }) >= 0)
                {
                    String s = SR.GetString("LS_ContentTabItem_KeyException");
                    // Falls back to a fixed English message when the localized resource is missing
                    // or empty.
                    if (s == null || s.Length == 0)
                    {
                        s = "Amper sign, new line, tab, greater, less and quote characters are not supported by the Key property";
                    }
                    throw new Exception(s);
                }
                SetValue(12, value);
            }
        }

        /// <summary>
        /// Margin between content text and inner left edge of the tab; only pixel values are stored.
        /// </summary>
        /// <returns>
        /// The left-margin area around the inner content of the tab
        /// </returns>
        [LocalizedDescription("LD_ContentTabItem_P_MarginLeading")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Unit), "")]
        [LocalizedCategory("LC_Appearance")]
        public Unit MarginLeading
        {
            // Read back through ConvertToUnit with Unit.Empty as the fallback, so a missing or
            // empty stored string gives an empty margin.
            get { return ControlObject.ConvertToUnit(GetValue(MarginLeadingID, string.Empty), Unit.Empty, true); }
            // Any non-pixel unit, such as a percent, is stored as empty instead of raising an
            // error.
            set { this.SetValue(MarginLeadingID, !value.IsEmpty && value.Type.Equals(UnitType.Pixel) ? value.ToString(CultureInfo.InvariantCulture) : string.Empty); }
        }

        /// <summary>
        /// Margin between content text and inner right edge of the tab
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_MarginTrailing")]
        [NotifyParentProperty(true)]
        [DefaultValue(typeof(Unit), "")]
        [LocalizedCategory("LC_Appearance")]
        public Unit MarginTrailing
        {
            get { return ControlObject.ConvertToUnit(GetValue(MarginTrailingID, string.Empty), Unit.Empty, true); }
            set { this.SetValue(MarginTrailingID, !value.IsEmpty && value.Type.Equals(UnitType.Pixel) ? value.ToString(CultureInfo.InvariantCulture) : string.Empty); }
        }

        /// <summary>
        /// Indicates (true|false) whether the current tab should be rendered on its own row.
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_NextRow")]
        [NotifyParentProperty(true)]
        [DefaultValue(false)]
        [LocalizedCategory("LC_Appearance")]
        public bool NextRow
        {
            get { return this.GetValue(NextRowID, false); }
            set { this.SetValue(NextRowID, value); }
        }

        /// <summary>
        /// Aligns the tab image relative to the text
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_ImageAlignment")]
        [NotifyParentProperty(true)]
        [DefaultValue(TabImageAlignment.Leading)]
        [LocalizedCategory("LC_Appearance")]
        public TabImageAlignment ImageAlignment
        {
            get { return GetValue<TabImageAlignment>(ImageAlignmentID, TabImageAlignment.Leading); }
            set { this.SetValue(ImageAlignmentID, value); }
        }

        /// <summary>
        /// This is the ALT text of the the image 
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_ImageAltText")]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        public String ImageAltText
        {
            get { return GetValue<String>(ImageAltTextID, String.Empty); }
            set { SetValue(ImageAltTextID, value); }
        }

        /// <summary>
        /// The path to an image to use for the tab internal 'ImageLink' element instance; leave this property out to remove that element
        ///     completely.
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_ImageUrl")]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [UrlProperty]
        [Editor("Infragistics.Web.UI.Design.CollectionObjectUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public String ImageUrl
        {
            get { return GetValue<String>(ImageUrlID, String.Empty); }
            set { SetValue(ImageUrlID, value); }
        }

        /// <summary>
        /// The path to an image to use for the tab internal 'ImageLink' element instance on hover over
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_HoverImageUrl")]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [UrlProperty]
        [Editor("Infragistics.Web.UI.Design.CollectionObjectUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public String HoverImageUrl
        {
            get { return GetValue<String>(HoverImageUrlID, String.Empty); }
            set { SetValue(HoverImageUrlID, value); }
        }

        /// <summary>
        /// The path to an image to use for the tab internal 'ImageLink' element instance when the tab is selected
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_SelectedImageUrl")]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [UrlProperty]
        [Editor("Infragistics.Web.UI.Design.CollectionObjectUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public String SelectedImageUrl
        {
            get { return GetValue<String>(SelectedImageUrlID, String.Empty); }
            set { SetValue(SelectedImageUrlID, value); }
        }

        /// <summary>
        /// The path to an image to use for the tab internal 'ImageLink' element instance when the tab is disabled
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_DisabledImageUrl")]        
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [UrlProperty]
        [Editor("Infragistics.Web.UI.Design.CollectionObjectUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public String DisabledImageUrl
        {
            get { return GetValue<String>(DisabledImageUrlID, String.Empty); }
            set { SetValue(DisabledImageUrlID, value); }
        }

        /// <summary>
        /// The path to an image to use for the tab internal 'ImageLink' element instance; this is when the tab has an active close button
        ///     and the cursor is over the tab but not the close button area
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_ActiveImageUrl")]                
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [UrlProperty]
        [Editor("Infragistics.Web.UI.Design.CollectionObjectUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public String ActiveImageUrl
        {
            get { return GetValue<String>(ActiveImageUrlID, String.Empty); }
            set { SetValue(ActiveImageUrlID, value); }
        }

        /// <summary>
        /// Gets or sets whether the content of this tab is loaded on demand from its url when the tab is selected.
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_EnableLoadOnDemandUrl")]
        [NotifyParentProperty(true)]
        [DefaultValue(DefaultableBoolean.NotSet)]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean EnableLoadOnDemandUrl
        {
            get { return this.GetValue<DefaultableBoolean>(EnableLoadOnDemandUrlID, DefaultableBoolean.NotSet); }
            set { this.SetValue(EnableLoadOnDemandUrlID, value); }
        }



        /// <summary>
        /// Gets the Css classes applied to the elements of this tab.
        /// </summary>
        [LocalizedDescription("LD_ContentTabItem_P_TabCssClasses")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance")]
        public TabItemCssClasses TabCssClasses
        {
            get
            {
                // Created on first access, so a tab whose classes are never touched keeps this
                // null and is skipped by ShouldSerializeTabCssClasses.
                if (_tabCssClasses == null) { _tabCssClasses = new TabItemCssClasses(this, null); }
                return _tabCssClasses;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeTabCssClasses() { return _tabCssClasses != null && !_tabCssClasses.IsEmpty; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTabCssClasses()
        {
            // Only resets when something is set, which avoids creating the class object just to
            // clear it.
            if (this.ShouldSerializeTabCssClasses()) { this.TabCssClasses.Reset(); }
        }

        /// <summary>
        /// Raw string access by id for TabItemCssClasses, with an empty string as the default.
        /// </summary>
        internal String GetSubValue(String id) { return base.GetValue<String>(id, ""); }
        internal void SetSubValue(String id, String val) { base.SetValue(id, val); }

        /// <summary>
        /// Assigns any saved view-state to the control; if the user control url changed, the templates of this tab are instantiated again.
        /// </summary>        
        /// <param name="state">
        /// An <see cref="T:System.Object"></see> that represents the control state to be restored.
        /// </param>
        protected override void LoadViewState(Object state)
        {
            // The url is captured before the base restores view state, so it can be compared with
            // the restored value.
            var url = UserControlUrl;
            base.LoadViewState(state);

            // The comparison ignores case, so a change in letter case alone does not cause the
            // templates to be built again.
            var isSame = (_isContentModified || url.ToLowerInvariant().Equals(UserControlUrl.ToLowerInvariant()));

            // don't instantiate the user controls unless the url has been set since last load
            if (isSame) { return; }
            var tabStrip = (base.ControlMain as WebTab);

            // loaded this way under viewstate conditions
            if (tabStrip == null) { return; }
            
            // Points the tab control at this single tab while the templates are built, then clears
            // it so later builds are not limited to this tab.
            tabStrip._itemToInstantiate = this;
            tabStrip.InstantiateTemplates();
            tabStrip._itemToInstantiate = null;
        }
    }
}
