using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI;
using Infragistics.Web;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.LayoutControls;
using Infragistics.Web.Shared.State;
using Infragistics.Web.Shared;

namespace Infragistics.Web.UI.ListControls
{
    [ParseChildren(true)]
    [ValidationProperty("CurrentValue")]
    [DefaultEvent("SelectionChanged")]
    [PersistChildren(false)]
    [Designer("Infragistics.Web.UI.Design.DropDownDesigner," + AssemblyRef.DesignAssemblyRef)]
    [ToolboxData("<{0}:WebDropDown runat=\"server\" Width=\"200px\"></{0}:WebDropDown>")]
    [ToolboxBitmap(typeof(WebDropDown), "WebDropDown.png")]
    [UltraLicense("WebDropDown")]
    [System.ComponentModel.LicenseProviderAttribute(typeof(UltraLicenseProvider))]
    public class WebDropDown : ListControl, ISupportClientRendering
    {
        #region Member Variables

        internal const string MultiSelectDelimiter = ",";

        internal const string QueryType = "startsWith";
        /// <summary>
        /// Zero stands for "return all records" for AutoFilterResultSize; negative settings are
        /// replaced by it.
        /// </summary>
        internal const int ResultSize = 0;
        internal const int DropDownContainerMaxHeightDEF = 0;
        internal const string DefaultValue = null;
        internal const string DefaultNullText = "";
        internal const int DefaultOffsetX = 0;
        internal const int DefaultOffsetY = 0;
        internal const int DefaultPageSize = 20;
        internal const int ContainerWidth = 0;
        /// <summary>
        /// Also the default for AutoFilterTimeoutMs, so changing this height changes the 200 ms
        /// default filter timeout too.
        /// </summary>
        internal const int ContainerHeight = 200;
        internal const int DefaultSelectedItemIndex = -1;
        internal const string DefaultSelectedValue = "";
        internal const string OLDEXPRESSION = "DD_OLDEXPR";
        internal const string DropDownButtonImageUrl = "igdd_DropDownButton.png";
        internal const string DropDownButtonHoverImageUrl = "igdd_DropDownButtonHover.png";
        internal const string DropDownButtonPressedImageUrl = "igdd_DropDownButtonPressed.png";
        internal const string DropDownButtonDisabledImageUrl = "igdd_DropDownButtonDisabled.png";

        internal const string ServerEvent_ValueChanged = "ValueChanged";
        internal const string ServerEvent_SelectionChanged = "SelectionChanged";
        internal const string ServerEvent_ItemsRequested = "ItemsRequested";
        internal const string ServerEvent_ItemBound = "ItemBound";
        internal const string ServerEvent_ItemAdded = "ItemAdded";
        internal const string ServerEvent_ItemRemoved = "ItemRemoved";
        internal const string ServerEvent_ItemInserted = "ItemInserted";

        private DropDownItem _selectedItem;

        private DropDownItemCollection _items;
        
        private DropDownCaptionArea _headerTemplate;
        private DropDownCaptionArea _footerTemplate;
        private DropDownCaptionArea _loadingMessageTemplate;

        private PagerSettings _pagerSettings;

        private string cachedSelectedValue;
        
        private DropDownAutoPostBackFlags _autoPostBackFlags;
        private DisabledImageButton _dropDownButton;

        private DropDownValueDisplay _dropDownValueDisplay;
        private DropDownDisplayMode _displayMode;
        private bool _isUserSet;
        private bool _isSelectedValueUserSet;
        private bool _isLoadOnDemand;
        private bool _isPagingRequest;
        private bool _isAutoFilterOnServer;
        private List<int> _selectedBeforeLoD;
        private bool _isGridEditor;

        #endregion // Member Variables

        private string _displayTextFieldKey = "dd_displayTextField";
        private string _displayValueFieldKey = "dd_displayValueField";
        private string _rightToLeftSupport = "dd_rightToLeft";
        private string _showDropDownButton = "dd_showDropDownButton";
        private string _lastPageIndex = "dd_lastPageIndex";


        private ITemplate _clientRenderingTemplate;

        private TemplateContainer _clientRenderingTemplateContainer;

        internal string _dataSourceID = string.Empty;

        private bool _keepCustomValue;

        private bool _callbackCreatedProcessed;

        //Client Rendering - Control State
        private object[] _controlState;

        #region Constructor

        #region WebDropDown

        /// <summary>
        /// Initializes a new instance of the <see cref="WebDropDown"/> class.
        /// </summary>
        public WebDropDown()
        {
            // The caption areas are created up front so the template getters and setters can use
            // them without null checks.
            this._headerTemplate = new DropDownCaptionArea();
            this._footerTemplate = new DropDownCaptionArea();
            this._loadingMessageTemplate = new DropDownCaptionArea();
        }

        #endregion //WebDropDown

        #endregion //Constructor

        #region Base Class Overrides

		#region CreateRunBot
		/// <summary>
		/// Creates a new instance of the DropDownBot.
		/// </summary>
        protected override RunBot CreateRunBot()
        {
            return new DropDownBot(this);
        }
		#endregion //CreateRunBot

		#region IsGridEditor
		/// <summary>
        /// Determines whether this WebDropDown is an editor for a WebDataGrid cell.
        /// </summary>
        protected internal bool IsGridEditor
        {
            get
            {
                return _isGridEditor;
            }
            set
            {
                _isGridEditor = value;
            }
        }
		#endregion //IsGridEditor

		#region DataSourceID
		/// <summary>
        /// Overridden.
        /// 
        /// This perperty saves the datasource id in the Design Mode, because it will use the parent(WebDataGrid) id set to WebDropDown (design-time)
        /// while it isn't in the grid in design time.
        /// 
        /// It works like this so that WebDropDown can have its own DataSource in design-time.
        /// 
        /// </summary>
        public override string DataSourceID
        {
            get
            {
                // In design mode the locally remembered id takes precedence, so the designer can
                // bind a grid editor to its own source.
                if (RunBot != null && RunBot.DesignMode && !string.IsNullOrEmpty(_dataSourceID))
                {
                    return _dataSourceID;
                }

                return base.DataSourceID;
            }
            set
            {
                // A grid editor keeps the id only locally. Its base id is driven by
                // SetDataSourceId and re-applied in OnPreRender.
                if (!IsGridEditor)
                {
                    base.DataSourceID = value;
                }

                _dataSourceID = value;
            }
        } //DataSourceID
		#endregion //DataSourceID

		#region SetDataSourceId
        /// <summary>
        /// Sets the DataSourceID to the element whose id is given (usually a grid).
        /// </summary>
        /// <param name="id">The id of the element that should be the datasource for this editor (WebDropDown).</param>
        internal void SetDataSourceId(string id)
        {
            // Assigns only on change, and only for grid editors.
            if (IsGridEditor && base.DataSourceID != id)
            {
                base.DataSourceID = id;
            }
        }
		#endregion //SetDataSourceId

		#region ValueDisplay
		/// <summary>
        /// Allows the replacement of the display behavior of the WebDropDown associated with <see cref="DisplayMode"/> properties
        /// like Simple, Template and such.  Allows for injecting of behavior outside the WebDropDown that allows for replacing
        /// the display as necessary.  This is the value display to be used by the WebDataGrid when editing a cell as well.
        /// </summary>
        protected DropDownValueDisplay ValueDisplay
        {
            get
            {
                return _dropDownValueDisplay;
            }
        }
        #endregion //ValueDisplay

		#region ShouldSerializeAutoPostBackFlags
        /// <summary>
        /// Used in the designer
        /// </summary>
        [System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAutoPostBackFlags()
        {
            return this._autoPostBackFlags != null && !this._autoPostBackFlags.IsEmpty;
        }
		#endregion //ShouldSerializeAutoPostBackFlags

		#region AutoPostBackFlags
        /// <summary>
        /// Gets/Sets the auto post back flags.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_DD_P_AutoPostBackFlags")]
        public DropDownAutoPostBackFlags AutoPostBackFlags
        {
            get
            {
                if (this._autoPostBackFlags == null)
                {
                    // The flags object is told whether view state tracking has already started at
                    // the moment it is first created.
                    this._autoPostBackFlags = new DropDownAutoPostBackFlags(this.IsTrackingViewState);
                }
                return this._autoPostBackFlags;
            }
        }
        #endregion //AutoPostBackFlags

        #region EnableRightToLeftSupport
        /// <summary>
        /// Enables/Disables right to left support
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("LD_DD_P_EnableRightToLeftSupport")]
        public bool EnableRightToLeftSupport
        {
            get
            {
                return RunBot.GetValue(_rightToLeftSupport, false);
            }
            set
            {
                RunBot.SetValue(_rightToLeftSupport, value);
            }
        }
        #endregion //EnableRightToLeftSupport

        #region Button
        /// <summary>
        /// Gets/Sets the drop down button image properties. 
        /// <p class="body">
        /// This property exposes the image properties used in the editor control which control the various images to use for the different states
        /// of button interaction.
        /// Note that a push button is used if the display mode is set to DropDown.
        /// Note that the visibility is controlled by the <see cref="ShowDropDownButton"/> and is also controlled by the
        /// <see cref="DropDownButtonProperties.Visible"/> property of the <see cref="DownArrowButton"/> property.
        /// </p>
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_DD_P_DropDownButton")]
        public DisabledImageButton Button
        {
            get
            {
                if (_dropDownButton == null)
                {
                    _dropDownButton = new DisabledImageButton(this.RunBot, "ButtonImage", SR.GetString("LS_DD_DropDownButton_Alt"));
                    _dropDownButton.SetupDefaultImages(DropDownButtonImageUrl, DropDownButtonHoverImageUrl, DropDownButtonPressedImageUrl);
                }
                return _dropDownButton;
            }
        }
        #endregion //Button

        #region AutoPostBack
        /// <summary>
        /// Gets or sets whether a postback is performed to the server when the current value is changed.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("LD_DD_P_AutoPostBack")]
        [Obsolete("The AutoPostBack property has been deprecated. Please use AutoPostBackFlags for ValueChanged or SelectionChanged instead.")]
        public bool AutoPostBack
        {
            get
            {
                return RunBot.GetValue("DA1", false);
            }
            set 
            {
                RunBot.SetValue("DA1", value);
            }
        }
        #endregion //AutoPostBack

        #region EditorID
        /// <summary>
        /// The EditorID string is handled internally.
        /// </summary>
        [DefaultValue(null)]
        [LocalizedDescription("LD_DD_P_EditorID")]
        public string EditorID
        {
            get
            {
                return (string)RunBot.GetValue((int)EditorStateKeys.EditorID, DefaultValue);
            }
            set
            {
                RunBot.SetValue((int)EditorStateKeys.EditorID, value);
            }
        }
        #endregion //EditorID

        #region DisplayMode

        /// <summary>
        /// Gets/Sets the display mode.
        /// </summary>
        [DefaultValue(DropDownDisplayMode.DropDown)]
        [LocalizedDescription("LD_DD_P_DisplayMode")]
        public DropDownDisplayMode DisplayMode
        {
            get { return (DropDownDisplayMode)RunBot.GetValue((int)DropDownStateKeys.DisplayMode, DropDownDisplayMode.DropDown); }
            set { RunBot.SetValue((int)DropDownStateKeys.DisplayMode, value); }
        }
        #endregion //DisplayMode

        #region CurrentValue

        /// <summary>
        /// Gets/Sets the current value. 
        /// <p class="body">
        /// This property reflects the current text value displayed in the input area.
        /// In the case of <see cref="EditStyle"/> is set to DropDownList, this property reflects the <see cref="SelectedValue"/> since 
        /// there is no editable part.
        /// </p>
        /// </summary>
        [DefaultValue(DefaultValue)]
        [LocalizedDescription("LD_DD_P_CurrentValue")]
        public string CurrentValue
        {
            get
            {
                return (string)RunBot.GetValue((int)EditorStateKeys.CurrentValue, DefaultValue);
            }
            set
            {
                // While _keepCustomValue is set, a non-empty CurrentValue is kept and only an
                // empty one may be replaced.
                if (!_keepCustomValue || String.IsNullOrEmpty(this.CurrentValue)) // we don't want to allow setting the current value when the client is allowing custom user values
                {
                    RunBot.SetValue((int)EditorStateKeys.CurrentValue, value);
                }
            }
        }
        #endregion //CurrentValue

        #region NullText

        /// <summary>
        /// Gets/Sets the null text value to be displayed when the current value and contents are empty. 
        /// <p class="body">
        /// This property can be used to display prompt text to the user when the control is empty. The text specified is displayed in an
        /// disabled mode until a non-empty value is set at which point the text is removed prior to setting the value.
        /// </p>
        /// </summary>
        [DefaultValue(DefaultNullText)]
        [LocalizedDescription("LD_DD_P_NullText")]

        public string NullText
        {
            get
            {
                return (string)RunBot.GetValue((int)DropDownStateKeys.NullText, DefaultNullText);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.NullText, value);
            }
        }
        #endregion //NullText

        #region SelectedValue

        /// <summary>
        /// Gets/Sets the selected value of the <see cref="WebDropDown"/>. 
        /// <p class="body">
        /// This property provides the value of the underlying radio button list control's selected value indicator.
        /// </p>
        /// </summary>
        [DefaultValue(DefaultSelectedValue)]
        [LocalizedDescription("LD_DD_P_SelectedValue")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Bindable(true, BindingDirection.TwoWay)]
        public string SelectedValue
        {
            get
            {
                // The index takes precedence; the cached value is used only when no single item is
                // selected.
                int index = this.SelectedItemIndex;
                if (index >= 0)
                    return Items[index].Value;

                return RunBot.GetValue("cachedSelectedValue", DefaultSelectedValue);
            }
            set
            {
                _isSelectedValueUserSet = true;
                // The raw value is cached before any lookup, so the getter can return it even when
                // no item matches.
                RunBot.SetValue("cachedSelectedValue", (object)value);
                ClearSelectionInternal();
                if (value != null)
                {
                    DropDownItem item = Items.FindItemByValue(value);

                    // A disabled item is not selected, but its text still becomes CurrentValue
                    // below.
                    if (item != null && !item.Disabled)
                    {
                        item.Selected = true;
                        RunBot.SetValue((int)EditorStateKeys.SelectedItemIndex, item.Index);
                    }

                    // Use the CurrentValue property so whenever this is set viewstate will be saved. (like the other properties)
                    if (value != String.Empty && item != null)
                        this.CurrentValue = item.Text;
                }
                cachedSelectedValue = value;
            }
        }
        #endregion //SelectedValue

        #region SelectedItemIndex

        /// <summary>
        /// Gets/Sets the index of the selected item.  
        /// <p class="body">
        /// This is indicative
        /// of the selected item in a single selection WebDropDown. Note the various events such as <see cref="ValueChanged" />
        /// or <see cref="SelectionChanged" /> can be handled to determine when the item changes and  this property can be interrogated
        /// to get the currrently selected item via the editor control such as in the event handlers or postback. 
        /// </p>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(DefaultSelectedItemIndex)]
        [LocalizedDescription("LD_DD_P_SelectedItemIndex")]
        public int SelectedItemIndex
        {
            get
            {
                // With multiple selection there is no single index, so this is always -1 and the
                // stored index is ignored.
                if(EnableMultipleSelection)
                    return -1;

                //check if we have a value and if already selected
                int index = RunBot.GetValue((int)EditorStateKeys.SelectedItemIndex, DefaultSelectedItemIndex);
                // Nothing stored: the first item flagged Selected supplies the index.
                if (index == DefaultSelectedItemIndex)
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        if (Items[i].Selected)
                        {
                            index = i;
                            break;
                        }
                    }
                }
                // Reading this property normalizes the items. All flags are cleared, then only the
                // resolved item is marked Selected and Showing. Every read therefore mutates item
                // state.
                ClearSelectionInternal();
                if (index != DefaultSelectedItemIndex && Items.Count > index)
                {
                    Items[index].Selected = true;
                    Items[index].SetValue((int)DropDownItemStateKeys.Showing, true);
                }
                return index;
            }
            set
            {
                // This flag tells DataBind to re-apply the stored index after the items are
                // rebuilt.
                _isUserSet = true;
                // The index is stored even when it is out of range for the current items. Item
                // flags and CurrentValue change only when it is in range or -1.
                RunBot.SetValue((int)EditorStateKeys.SelectedItemIndex, value);
                if ((Items.Count > 0 && value < Items.Count) || value == -1)
                {
                    ClearSelectionInternal();
                    // -1 clears the item selection but leaves CurrentValue as it was.
                    if (value >= 0)
                    {
                        Items[value].Selected = true;
                        Items[value].SetValue((int)DropDownItemStateKeys.Showing, true);
                        this.CurrentValue = Items[value].Text;
                    }
                }
            }
        }
        #endregion //SelectedItemIndex

        #region ActiveItemIndex

        /// <summary>
        /// Gets/Sets the index of the active item on the server. This property is ignored when <see cref="EnableClientRendering"/> is set to true.
        /// <p class="body">
        /// This property indicates which item is the currently active highlighted item on postbacks. During client-side interaction,
        /// the client-side API should be interrogated to determine the active item in client rendering scenarios as opposed to server-side dropdowns.
        /// </p>
        /// </summary>
        [DefaultValue(DefaultSelectedItemIndex)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_DD_P_ActiveItemIndex")]
        public int ActiveItemIndex
        {
            get
            {
                return RunBot.GetValue((int)EditorStateKeys.ActiveItemIndex, DefaultSelectedItemIndex);
            }
            set
            {
                RunBot.SetValue((int)EditorStateKeys.ActiveItemIndex, value);
                // Only an in-range index marks the item as Showing; the raw value is stored
                // regardless.
                if (Items.Count > value && value > DefaultSelectedItemIndex)
                {
                    Items[value].SetValue((int)DropDownItemStateKeys.Showing, true);
                }
            }
        }
        #endregion //ActiveItemIndex

        #region ShowDropDownButton


        /// <summary>
        /// Gets or sets whether the drop down button should be displayed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [DefaultValue(true)]
        [LocalizedDescription("LD_DD_P_ShowDropDownButton")]
        internal bool ShowDropDownButton
        {
            get
            {
                return RunBot.GetValue((int)DropDownStateKeys.ShowDropDownButton, true);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.ShowDropDownButton, value);
            }
        }
        #endregion // ShowDropDownButton

        #region DisplayValueSection

        #region DropDownContainerMaxHeight
        /// <summary>
        /// Gets/Sets the drop down max height.
        /// </summary>
        [DefaultValue(typeof(Unit), "0")]
        [LocalizedDescription("LD_DD_P_DropDownContainerMaxHeight")]
        public Unit DropDownContainerMaxHeight
        {
            get { return (Unit)RunBot.GetValue((int)DropDownStateKeys.DropDownContainerMaxHeight, DropDownContainerMaxHeightDEF); }
            // Only the numeric part is stored, truncated to int, and it reads back as pixels.
            // Example: 50% reads back as 50px, 12.7px as 12px.
            set { RunBot.SetValue((int)DropDownStateKeys.DropDownContainerMaxHeight, (int)value.Value); }
        }
        #endregion //DropDownContainerMaxHeight

        #region DropDownOffsetX

        /// <summary>
        /// Gets/Sets the drop down offset x.
        /// </summary>
        [DefaultValue(DefaultOffsetX)]
        [LocalizedDescription("LD_DD_P_DropDownOffsetX")]
        public int DropDownOffsetX
        {
            get { return RunBot.GetValue((int)DropDownStateKeys.DropDownOffsetX, DefaultOffsetX); }
            set { RunBot.SetValue((int)DropDownStateKeys.DropDownOffsetX, value); }
        }

        #endregion //DropDownOffsetX

        #region DropDownOffsetY

        /// <summary>
        /// Gets/Sets the drop down offset y.
        /// </summary>
        [DefaultValue(DefaultOffsetY)]
        [LocalizedDescription("LD_DD_P_DropDownOffsetY")]
        public int DropDownOffsetY
        {
            get { return RunBot.GetValue((int)DropDownStateKeys.DropDownOffsetY, DefaultOffsetY); }
            set { RunBot.SetValue((int)DropDownStateKeys.DropDownOffsetY, value); }
        }

        #endregion //DropDownOffsetY

        #region EnablePaging

        /// <summary>
        /// Gets/Sets whether pager is enabled or not. Paging should be enabled in order for the tooltip to appear for the options.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("LD_DD_P_EnablePaging")]
        public bool EnablePaging
        {
            get
            {
                return RunBot.GetValue((int)DropDownStateKeys.EnablePaging, false);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnablePaging, value);
            }
        }
        #endregion //EnablePaging

		#region PagerSettings
		/// <summary>
		/// Gets a reference to the object that exposes properties related to paging.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_DD_P_PagerSettings")]
		[LocalizedCategory("LC_Behavior")]
		public PagerSettings PagerSettings
		{
			get
			{
				if (this._pagerSettings == null)
				{
					this._pagerSettings = new PagerSettings(this);
				}
				return this._pagerSettings;
			}
		}
		#endregion //PagerSettings

		#region BackColor

		/// <summary>
        /// Gets or sets the background color of the WebDropDown.
        /// </summary>
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,"
            + AssemblyRef.DesignAssemblyRef,
            typeof(UITypeEditor))]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }
        #endregion //BackColor

        #region ForeColor

        /// <summary>
        /// Gets or sets the text color of the WebDropDown.
        /// </summary>
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ColorUITypeEditor," + AssemblyRef.DesignAssemblyRef, typeof(UITypeEditor))]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }
        #endregion // ForeColor

        #region BorderColor

        /// <summary>
        /// Gets or sets the color of the WebDropDown border.
        /// </summary>
        [NotifyParentProperty(true)]
        [Editor("Infragistics.Web.UI.Design.ColorUITypeEditor," + AssemblyRef.DesignAssemblyRef, typeof(UITypeEditor))]
        public override Color BorderColor
        {
            get
            {
                return base.BorderColor;
            }
            set
            {
                base.BorderColor = value;
            }
        }
        #endregion //BorderColor

        #region BorderWidth

        /// <summary>
        /// Gets/Sets the border width.
        /// </summary>
        [NotifyParentProperty(true)]
        public override Unit BorderWidth
        {
            get
            {
                return base.BorderWidth;
            }
            set
            {
                base.BorderWidth = value;
            }
        }
        #endregion //BorderWidth

        #region BorderStyle

        /// <summary>
        /// Gets/Sets the border style.
        /// </summary>
        [NotifyParentProperty(true)]
        public override BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }
        #endregion //BorderStyle

        #region PageSize

        /// <summary>
        /// Gets/Sets the page size.  
        /// <p class="body">
        /// This is the maximum number of rows in the dropdown list that are displayed and used
        /// for paging. Note, if the container height is set such that all the items will not be displayed
        /// or a <see cref="DropDownContainerMaxHeight"/> is set then that max height and sizing might cause less items to be shown 
        /// but this value will be the value used when determining pages. 
        /// </p>
        /// </summary>
        [DefaultValue(DefaultPageSize)]
        [LocalizedDescription("LD_DD_P_PageSize")]
        public int PageSize
        {
            get
            {
                return (int)RunBot.GetValue((int)DropDownStateKeys.PageSize, DefaultPageSize);
            }
            set
            {
                // A negative page size reverts to the default of 20. Zero is accepted, and
                // CalculatePageCount then reports 0 pages.
                if (value < 0)
                {
                    RunBot.SetValue((int)DropDownStateKeys.PageSize, DefaultPageSize);
                    return;
                }

                RunBot.SetValue((int)DropDownStateKeys.PageSize, value);
            }
        }
        #endregion //PageSize

		#region EnableClientRendering
		/// <summary>
		/// Gets or sets whether client rendering should be used.
		/// </summary>
        /// <remarks>
        /// <p class="note">
        /// <b>Note:</b> When <b>EnableClientRendering</b> is <b>true</b>, properties of the
        /// items collection of the widget will not have any effect.
        /// </p>
        /// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DD_P_EnableClientRendering")]
		[DefaultValue(false)]
		public bool EnableClientRendering
		{
			get
			{
				return (bool)RunBot.GetValue((int)DropDownStateKeys.EnableClientRendering, false);
			}
			set
			{
				RunBot.SetValue((int)DropDownStateKeys.EnableClientRendering, value);
			}
		}
		#endregion //EnableClientRendering

		#region ClientRenderingTemplate
		/// <summary>
		/// Gets or sets the template to use for rendering items on the client side.
		/// <p class="note">
		/// the item properties specified in the client rendering template must be set as viewable via the <see cref="DropDownItem"/>
		/// </p>
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_DD_P_ClientRenderingTemplate")]
		[DefaultValue(null)]
		[TemplateContainer(typeof(TemplateContainer))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ITemplate ClientRenderingTemplate
		{
			get
			{
				return this._clientRenderingTemplate;
			}
			set
			{
				this._clientRenderingTemplate = value;
			}
		} 
		#endregion ClientRenderingTemplate

        #region ClientRenderingTemplateContainer
        /// <summary>
        /// Gets client rendering template container.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_DD_P_ClientRenderingTemplateContainer")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TemplateContainer ClientRenderingTemplateContainer
        {
            get
            {
                if (this._clientRenderingTemplateContainer == null)
                {
                    this._clientRenderingTemplateContainer = new TemplateContainer(this);
                }

                return this._clientRenderingTemplateContainer;
            }
        } 
        #endregion ClientRenderingTemplateContainer

        #region EnableMultipleSelection
        /// <summary>
        /// Gets/Sets whether multiple selection is enabled.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("LD_DD_P_EnableMultipleSelection")]
        public bool EnableMultipleSelection
        {
            get
            {
                return RunBot.GetValue((int)DropDownStateKeys.EnableMultipleSelection, false);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnableMultipleSelection, value);
            }
        }
        #endregion //EnableMultipleSelection

        #region MultipleSelectionType
        /// <summary>
        /// Gets/Sets the multiple selection type to use.
        /// </summary>
        [DefaultValue(DropDownMultipleSelectionType.Checkbox)]
        [LocalizedDescription("LD_DD_P_MultipleSelectionType")]
        public DropDownMultipleSelectionType MultipleSelectionType
        {
            get
            {
                return (DropDownMultipleSelectionType)RunBot.GetValue((int)DropDownStateKeys.MultipleSelectionType, DropDownMultipleSelectionType.Checkbox);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.MultipleSelectionType, value);
            }
        }
        #endregion //MultipleSelectionType

        #region EnableClosingDropDownOnSelect
        /// <summary>
        /// Gets/Sets whether a selection closes the drop down.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_DD_P_EnableClosingDropDownOnSelect")]
        public bool EnableClosingDropDownOnSelect
        {
            get
            {
                return RunBot.GetValue((int)DropDownStateKeys.EnableClosingDropDownOnSelect, true);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnableClosingDropDownOnSelect, value);
            }
        }
        #endregion //EnableClosingDropDownOnSelect

        #region SelectedItem
        /// <summary>
        /// Gets the selected item.  
        /// <p class="body">
        /// This is indicative
        /// of the selected item in a single selection combo box. Note the various events such as <see cref="ValueChanged" />
        /// or <see cref="SelectionChanged" /> can be handled to determine when the item changes and  this property can be interrogated
        /// to get the currrently selected item via the editor control such as in the event handlers or postback. 
        /// </p>
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_DD_P_SelectedItem")]
        public DropDownItem SelectedItem
        {
            get
            {
                // Every read of SelectedItemIndex here also re-normalizes item selection. With
                // multiple selection the result is always null.
                _selectedItem = SelectedItemIndex >= 0 && SelectedItemIndex < Items.Count ? Items[SelectedItemIndex] : null;
                if (this.EnableMultipleSelection)
                    return null;
                return _selectedItem;
            }
        }
        #endregion //SelectedItem

        #region SelectedItems
        /// <summary>
        /// Gets the selected items when multiple selection is enabled.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_DD_P_SelectedItems")]
        public List<DropDownItem> SelectedItems
        {
            get
            {
                List<DropDownItem> selectedItems = new List<DropDownItem>();
                // Collected in Items order; this also works in single-selection mode.
                foreach (DropDownItem item in Items)
                {
                    if (item.Selected)
                        selectedItems.Add(item);
                }
                return selectedItems;
            }
        }
        #endregion //SelectedItems

        #region Items

        /// <summary>
        /// Gets the Items collection object.
        /// </summary>
        /// <value>A collection of the <see cref="DropDownItem">DropDownItem</see> objects.</value>
        [LocalizedDescription("LD_DD_P_Items")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DropDownItemCollection Items
        {
            get { return base.Items as DropDownItemCollection; }
        }

        #endregion //Items

        #region MultiSelectValueDelimiter
        /// <summary>
        /// Specifies the delimiter used for multiple selections to denote a breakdown of selected values. ("," by default)
        /// </summary>
        [DefaultValue(MultiSelectDelimiter)]
        [LocalizedDescription("LD_DD_P_MultiSelectValueDelimiter")]
        public string MultiSelectValueDelimiter
        {
            get
            {
                return (string)RunBot.GetValue((int)DropDownStateKeys.MultiSelectValueDelimiter, MultiSelectDelimiter);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.MultiSelectValueDelimiter, value);
            }
        }
        #endregion //MultiSelectValueDelimiter

        #region EnablePersistingCustomValues
        /// <summary>
        /// Gets/Sets whether custom values, when provided, are persisted on the server to subsequent postbacks.
        /// <p class="body">
        /// Typically when a dropdown control such as the <see cref="WebDropDown"/> is displayed to the user and they type a custom 
        /// value, that value is only maintained until a postback occurs at which point the client side state would be lost and a
        /// refresh would occur. However, by enabling this property, the custom entered value will be resubmitted on all subsequent
        /// postbacks until removed or cleared.
        /// </p>
        /// <p class="body">
        /// <p class="note"><b>Note</b>: Custom entered values are also not validated on the server against the exposed list of items.</p>
        /// </p>
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("LD_DD_P_PersistCustomValues")]
        public bool EnablePersistingCustomValues
        {
            get
            {
                return RunBot.GetValue((int)DropDownStateKeys.EnablePersistCustomvalues, false);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnablePersistCustomvalues, value);
            }
        }
        #endregion //EnablePersistingCustomValues

        #region ValueDisplayType
        /// <summary>
        /// Gets/Sets the display mode of the drop down box.  
        /// <p class="body">
        /// This will have an
        /// affect on how the value is presented to the user.
        /// <p class="note"><b>Note</b>: Simple byitself shows a simple list in which standard UI behavior is used to show the selected value in the combobox/
        /// similar to a simple <b>DropDownList</b> control.</p>
        /// </p>
        /// </summary>
        [DefaultValue(DropDownValueDisplayType.Simple)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_DD_P_ValueDisplayType")]
        public DropDownValueDisplayType ValueDisplayType
        {
            get
            {
                return (DropDownValueDisplayType)RunBot.GetValue((int)DropDownStateKeys.ValueDisplayType, DropDownValueDisplayType.Simple);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.ValueDisplayType, value);
            }
        }
        #endregion //ValueDisplayType

        #region EnableCustomValueSelection
        /// <summary>
        /// Gets/Sets whether pressing Enter/Esc closes the drop down and approves of the value..
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_DD_P_EnableCustomValueSelection")]
        public bool EnableCustomValueSelection
        {
            get { return (bool)RunBot.GetValue((int)DropDownStateKeys.EnableCustomValueSelection, true); }
            set { RunBot.SetValue((int)DropDownStateKeys.EnableCustomValueSelection, value); }
        }
        #endregion //EnableCustomValueSelection

        #region EnableAutoFiltering
        /// <summary>
        /// Gets/Sets whether auto filtering is enabled or not. 
        /// <p class="body">
        /// When set to on or client, auto filtering functionality is enabled which will automatically
        /// perform a postback or communicate with the server to update the list of available options based on what text
        /// prefix the user has supplied. 
        /// </p>
        /// </summary>
        [DefaultValue(AutoFiltering.Off)]
        [LocalizedDescription("LD_DD_P_EnableAutoFiltering")]
        public AutoFiltering EnableAutoFiltering
        {
            get
            {
                return (AutoFiltering)RunBot.GetValue((int)DropDownStateKeys.EnableAutoFiltering, AutoFiltering.Off);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnableAutoFiltering, value);
            }
        }
        #endregion //EnableAutoFiltering

        #region AutoSelectOnMatch
        /// <summary>
        /// Indicates that when the current value is found to match an item, that item is automatically selected.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_DD_P_AutoSelectOnMatch")]
        public bool AutoSelectOnMatch
        {
            get
            {
                return (bool)RunBot.GetValue((int)DropDownStateKeys.AutoSelectFirst, true);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.AutoSelectFirst, value);
            }
        } 
        #endregion AutoSelectOnMatch

        #region KeepFocusOnSelection
        /// <summary>
        /// Indicates that focus should be retained on the editor when an item is selected
        /// rather than provided back to the underlying container/grid for navigation control.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_DD_P_KeepFocusOnSelection")]
        public bool KeepFocusOnSelection
        {
            get
            {
                return (bool)RunBot.GetValue((int)DropDownStateKeys.KeepFocusOnSelection, true);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.KeepFocusOnSelection, value);
            }
        } 
        #endregion 

        #region AutoFilterQueryType
        /// <summary>
        /// Gets/Sets the auto filter condition type to use in auto filter filtering operations. 
        /// <p class="body">
        /// This property determines the logic used
        /// by the auto filtering functionality when loading new data as the input text is changed by the user. It provides
        /// options to specify other logic other than starts with 
        /// </p>
        /// </summary>
        [DefaultValue(AutoFilterQueryTypes.StartsWith)]
        [LocalizedDescription("LD_DD_P_AutoFilterQueryType")]
        public AutoFilterQueryTypes AutoFilterQueryType
        {
            get
            {
                return (AutoFilterQueryTypes)RunBot.GetValue((int)DropDownStateKeys.AutoFilterQueryType, AutoFilterQueryTypes.StartsWith);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.AutoFilterQueryType, value);
            }
        }
        #endregion //AutoFilterQueryType

        #region AutoFilterResultSize

        /// <summary>
        /// Gets/Sets the max records to return when filtering is in effect. 
        /// <p class="body">
        /// A value of zero indicates all records should be returned.
        /// </p>
        /// </summary>
        [DefaultValue(ResultSize)]
        [LocalizedDescription("LD_DD_P_AutoFilterResultSize")]
        public int AutoFilterResultSize
        {
            get
            {
                return (int)RunBot.GetValue((int)DropDownStateKeys.AutoFilterResultSize, ResultSize);
            }
            set
            {
                // A negative size reverts to 0, which requests all records.
                if (value < 0)
                {
                    RunBot.SetValue((int)DropDownStateKeys.AutoFilterResultSize, ResultSize);
                    return;
                }

                RunBot.SetValue((int)DropDownStateKeys.AutoFilterResultSize, value);
            }
        } 
        #endregion //AutoFilterResultSize

        #region EmptyFilterBehavior

        /// <summary>
        /// Gets/Sets whether an empty or null value prefix for a filter returns all or none of the items.
        /// </summary>

        [DefaultValue(EmptyFilterBehavior.CompleteItemsList)]
        [LocalizedDescription("LD_DD_P_EmptyFilterBehavior")]
        public EmptyFilterBehavior EmptyFilterBehavior
        {
            get
            {
                return (EmptyFilterBehavior)RunBot.GetValue("dd_efb", EmptyFilterBehavior.CompleteItemsList);
            }
            set
            {
                RunBot.SetValue("dd_efb", value);
            }
        }
        #endregion //EmptyFilterBehavior

        #region EnableCustomValues
        /// <summary>
        /// Gets/Sets whether custom values are allowed to be specified in the dropdown.
        /// <p class="body">
        /// When set to true, users are allowed to specify values which might not be present in the dropdown list. 
        /// </p>
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_DD_P_EnableCustomValues")]
        public bool EnableCustomValues
        {
            get
            {
                return (bool)RunBot.GetValue((int)DropDownStateKeys.EnableCustomValues, true);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnableCustomValues, value);
            }
        }
        #endregion //EnableCustomValues

        #region EnableMarkingMatchedText
        /// <summary>
        /// Gets/Sets whether items matching auto filter criteria should be marked bold.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("LD_DD_P_EnableMarkingMatchedText")]
        public bool EnableMarkingMatchedText
        {
            get
            {
                return (bool)RunBot.GetValue((int)DropDownStateKeys.MarkMatchedText, false);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.MarkMatchedText, value);
            }
        }
        #endregion //EnableMarkingMatchedText

        #region EnableCachingOnClient
        /// <summary>
        /// Gets/Sets whether the results of queries performed on the client to load additional items or server callbacks to filter content
        /// are cached in the browser. 
        /// <p class="body">
        /// The cache is destroyed when the page is refreshed completely.
        /// </p>
        /// <p class="note"><b>Note</b>: The use of caching on the client is only valid when using a query based data source such as DynamicDataSourceAdapter
        /// or clientside/ajax based approach where the DataSource is a single unique collection and is being filtered on the server.</p>
        /// </summary>

        [DefaultValue(false)]
        [LocalizedDescription("LD_DD_P_EnableCachingOnClient")]
        public bool EnableCachingOnClient
        {
            get
            {
                return (bool)RunBot.GetValue((int)DropDownStateKeys.EnableCachingOnClient, false);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnableCachingOnClient, value);
            }
        }
        #endregion //EnableCachingOnClient

        #region AutoFilterTimeoutMs
        /// <summary>
        /// Gets/Sets the timeout (in milliseconds) used on the client before processing a change to the text in the input area
        /// to perform a server callback or search. 
        /// <p class="body">
        /// A value of 0 will immediately trigger the request generally speaking and is not preferred since you won't generally know when a user is done typing.
        /// </p>
        /// </summary>
        [DefaultValue(ContainerHeight)]
        [LocalizedDescription("LD_DD_P_AutoFilterTimeoutMs")]
        public int AutoFilterTimeoutMs
        {
            get { return RunBot.GetValue((int)DropDownStateKeys.AutoFilterTimeoutMs, ContainerHeight); }
            set { RunBot.SetValue((int)DropDownStateKeys.AutoFilterTimeoutMs, value); }
        }
        #endregion //AutoFilterTimeoutMs

        #region AutoFilterSortOrder
        /// <summary>
        /// Gets/Sets the sort order for the auto filtered results.  
        /// <p class="body">
        /// The column value used for sorting is the column
        /// specified via the <see cref="TextField"/> property.
        /// </p>
        /// </summary>
        [DefaultValue(DropDownAutoFilterSortOrder.None)]
        [LocalizedDescription("LD_DD_P_AutoFilterSortOrder")]
        public DropDownAutoFilterSortOrder AutoFilterSortOrder
        {
            get
            {
                return (DropDownAutoFilterSortOrder)RunBot.GetValue((int)DropDownStateKeys.AutoFilterSortOrder, DropDownAutoFilterSortOrder.None);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.AutoFilterSortOrder, value);
            }
        }
        #endregion //AutoFilterSortOrder

        #region EnableAutoCompleteFirstMatch
        /// <summary>
        /// Specifies whether the first item auto applies if it fits the expression you are providing
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_DD_P_EnableAutoCompleteFirstMatch")]
        public bool EnableAutoCompleteFirstMatch
        {
            get
            {
                return (bool)RunBot.GetValue((int)DropDownStateKeys.EnableAutoCompleteFirstMatch, true);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnableAutoCompleteFirstMatch, value);
            }
        }
        #endregion //EnableAutoCompleteFirstMatch

        #region EnableLoadOnDemand
        /// <summary>
        /// Gets/Sets whether load on demand is enabled.
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("LD_DD_P_EnableLoadOnDemand")]
        public bool EnableLoadOnDemand
        {
            get
            {
                return (bool)RunBot.GetValue((int)DropDownStateKeys.EnableLoadOnDemand, false);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnableLoadOnDemand, value);
            }
        }

        #endregion //EnableLoadOnDemand

        #region LoadingItemsMessageText
        /// <summary>
        /// Gets/Sets the text to be displayed while the drop down is loading items. This is useful only for client side rendering.
        /// </summary>
        [DefaultValue(null)]
        [LocalizedDescription("LD_DD_P_LoadingItemsMessageText")]
        public string LoadingItemsMessageText
        {
            get { return (string)RunBot.GetValue((int)DropDownStateKeys.LoadingItemsMessageText, null); }
            set { RunBot.SetValue((int)DropDownStateKeys.LoadingItemsMessageText, value); }
        }
        #endregion //LoadingItemsMessageText

        #region EnableClosingDropDownOnBlur
        /// <summary>
        /// Gets/Sets whether the leaving the control should close the drop down..
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_DD_P_EnableClosingDropDownOnBlur")]
        public bool EnableClosingDropDownOnBlur
        {
            get { return (bool)RunBot.GetValue((int)DropDownStateKeys.EnableClosingDropDownOnBlur, true); }
            set { RunBot.SetValue((int)DropDownStateKeys.EnableClosingDropDownOnBlur, value); }
        } 
        #endregion //EnableClosingDropDownOnBlur

        #region TextField
        /// <summary>
        /// Data field name in the source to fetch the item displayed as content.
        /// </summary>
        [DefaultValue("")]
        [LocalizedDescription("LD_DD_P_TextField")]
        public string TextField
        {
            get
            {
                // An empty own key defers to DropDownItemBinding.TextField. The setter writes
                // both, so they agree once TextField has been set here.
                if (RunBot.GetValue(this._displayTextFieldKey, string.Empty) == string.Empty && this.DropDownItemBinding.TextField != string.Empty)
                    return this.DropDownItemBinding.TextField;

                return RunBot.GetValue(this._displayTextFieldKey, string.Empty);
            }
            set 
            { 
                RunBot.SetValue(this._displayTextFieldKey, value);
                this.DropDownItemBinding.TextField = value;
            }
        }
        #endregion //TextField

        #region ValueField
        /// <summary>
        /// Data field name in the source to fetch the item value.
        /// </summary>
        [DefaultValue("")]
        [LocalizedDescription("LD_DD_P_ValueField")]
        public string ValueField
        {
            get
            {
                // Same fallback as TextField: an empty own key defers to
                // DropDownItemBinding.ValueField.
                if (RunBot.GetValue(this._displayValueFieldKey, string.Empty) == string.Empty && this.DropDownItemBinding.ValueField != string.Empty)
                    return this.DropDownItemBinding.ValueField;
                return RunBot.GetValue(this._displayValueFieldKey, string.Empty);
            }
            set 
            { 
                RunBot.SetValue(this._displayValueFieldKey, value);
                this.DropDownItemBinding.ValueField = value;
            }
        }
        #endregion //ValueField

        #region CurrentPage
        /// <summary>
        /// Specifies the current page on the client or when on the server to use.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_DD_P_CurrentPage")]
        [DefaultValue(0)]
        public int CurrentPage
        {
            get
            {
                return RunBot.GetValue("DD0", 0);
            }
            set
            {
                RunBot.SetValue("DD0", value);
            }
        }
        #endregion //CurrentPage

        #region DropDownAnimationDuration
        /// <summary>
        /// Gets/Sets the duration for dropdown animations.
        /// </summary>
        [DefaultValue(500)]
		[LocalizedDescription("LD_DD_P_DropDownAnimationsDuration")]
        public int DropDownAnimationDuration
        {
            get
            {
                return RunBot.GetValue((int)EditorStateKeys.DropDownAnimationDuration, 500);
            }
            set
            {
                RunBot.SetValue((int)EditorStateKeys.DropDownAnimationDuration, value);
            }
        } 
        #endregion

        #region EnableAnimations
        /// <summary>
        /// Gets/Sets a value indicating whether dropdown animations are enabled.
        /// </summary>
        [DefaultValue(true)]
        [LocalizedDescription("LD_DD_P_EnableAnimations")]
        public bool EnableAnimations
        {
            get
            {
                return RunBot.GetValue((int)DropDownStateKeys.EnableAnimations, true);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnableAnimations, value);
            }
        } 
        #endregion

        #region DropDownAnimationType
        /// <summary>
        /// Gets/Sets the animation type for dropdown animations.
        /// </summary>
        [LocalizedDescription("LD_DD_P_DropDownAnimationType")]
        [DefaultValue(DropDownAnimationTypes.Linear)]
        public DropDownAnimationTypes DropDownAnimationType
        {
            get
            {
                return (DropDownAnimationTypes)RunBot.GetValue((int)EditorStateKeys.DropDownAnimationType, DropDownAnimationTypes.Linear);
            }
            set
            {
                RunBot.SetValue((int)EditorStateKeys.DropDownAnimationType, value);
            }
        } 
        #endregion

        #region DropDownOrientation
        /// <summary>
        /// Gets/Sets the dropdown orientation.
        /// </summary>
        [DefaultValue(DropDownOrientation.BottomLeft)]
        [LocalizedDescription("LD_DD_P_DropDownOrientation")]
        public DropDownOrientation DropDownOrientation
        {
            get
            {
                return (DropDownOrientation)RunBot.GetValue((int)EditorStateKeys.DropDownOrientation, DropDownOrientation.BottomLeft);
            }
            set
            {
                RunBot.SetValue((int)EditorStateKeys.DropDownOrientation, value);
            }
        }
        #endregion //DropDownOrientation

        #region EnableDropDownAsChild
        /// <summary>
        /// Gets/Sets whether the dropdown element should be a child under the container.
        /// </summary>
        [LocalizedDescription("LD_DD_P_EnableDropDownAsChild")]
        [DefaultValue(true)]
        public bool EnableDropDownAsChild
        {
            get
            {
                return RunBot.GetValue((int)DropDownStateKeys.EnableDropdownAsChild, true);
            }
            set
            {
                RunBot.SetValue((int)DropDownStateKeys.EnableDropdownAsChild, value);
            }
        }

        #endregion // EnableDropDownAsChild
        #region EnableRenderingAnchors
        /// <summary>
        /// Gets/Sets whether the items rendered within the dropdown should have anchor tags to define the click target.
        /// </summary>
        [LocalizedDescription("LD_DD_P_EnableRenderingAnchors")]
        [DefaultValue(true)]
        public bool EnableRenderingAnchors
        {
            get
            {
                return RunBot.GetValue("dd_renderAnchors", true);
            } 
            set
            {
                RunBot.SetValue("dd_renderAnchors", value);
            }
        }

        #endregion EnableRenderingAnchors

        #region DropDownContainerWidth
        /// <summary>
        /// Gets/Sets the drop down container width.
        /// </summary>
        [DefaultValue(typeof(Unit), "0")]
        [LocalizedDescription("LD_DD_P_DropDownContainerWidth")]
        public Unit DropDownContainerWidth
        {
            get { return (Unit)RunBot.GetValue((int)DropDownStateKeys.DropDownContainerWidth, ContainerWidth); }
            // Same storage rule as the max height: the unit type is dropped and the value is
            // truncated to int.
            set { RunBot.SetValue((int)DropDownStateKeys.DropDownContainerWidth, (int)value.Value); }
        }        
        #endregion //DropDownContainerWidth

        #region DropDownContainerHeight
        /// <summary>
        /// Gets/Sets the drop down height.
        /// </summary>
        [DefaultValue(typeof(Unit), "200")]
        [LocalizedDescription("LD_DD_P_DropDownContainerHeight")]
        public Unit DropDownContainerHeight
        {
            get { return (Unit)RunBot.GetValue((int)DropDownStateKeys.DropDownContainerHeight, ContainerHeight); }
            // Same storage rule: the value comes back in pixels, truncated.
            set { RunBot.SetValue((int)DropDownStateKeys.DropDownContainerHeight, (int)value.Value); }
        }
        #endregion //DropDownContainerHeight

        #region EnableCaseSensitivity
        /// <summary>
        /// Gets/Sets value indicating whether the case of the text should be taken into consideration.
        /// </summary>

        [DefaultValue(false)]
        [LocalizedDescription("LD_DD_P_EnableCaseSensitivity")]
        public bool EnableCaseSensitivity
        {
            get { return (bool)RunBot.GetValue((int)DropDownStateKeys.EnableCaseSensitivity, false); }
            set { RunBot.SetValue((int)DropDownStateKeys.EnableCaseSensitivity, value); }
        }
        #endregion //EnableCaseSensitivity

        #region Enabled
        /// <summary>
        /// Overridden. Gets/Sets whether the control is enabled.
        /// <p class="body">
        /// Note, the enabled property can be modified client-side and will only be properly reflected server-side
        /// if <see cref="EnableClientState"/> is set to true.
        /// </p>
        /// </summary>
        [DefaultValue(true)]
        [System.Web.UI.Themeable(false)]
        [Bindable(true)]
        [LocalizedDescription("LD_DD_P_Enabled")]

        public override bool Enabled
        {
            get
            {
                // The RunBot copy is synchronized on every read, so the state it carries never
                // lags behind base.Enabled.
                if ((bool)RunBot.GetValue((int)DropDownStateKeys.Enabled, true) != base.Enabled)
                    RunBot.SetValue((int)DropDownStateKeys.Enabled, base.Enabled);
                return base.Enabled;
            }
            set
            {

                base.Enabled = value;
                RunBot.SetValue((int)DropDownStateKeys.Enabled, value);
            }
        }
        #endregion //Enabled

		#region AjaxIndicator
		/// <summary>
		/// Gets a reference to the <see cref="AjaxIndicator"/> that contains information
		/// about the images used in ajax-related operations.
		/// </summary>
		/// <value>AjaxIndicator object reference.</value>
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_DD_P_AjaxIndicator")]
		public AjaxIndicator AjaxIndicator
		{
			get
			{
                return RunBot.AjaxIndicator;
			}
		}

        /// <summary>
        /// Used in the designer
        /// </summary>
        protected bool ShouldSerializeAjaxIndicator()
        {
            return !this.AjaxIndicator.IsEmpty;
        }

        /// <summary>
        /// Used in the designer
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAjaxIndicator()
        {
            this.AjaxIndicator.Reset();
        }
		#endregion //AjaxIndicator






        #region HeaderTemplate

        /// <summary>
        /// Gets/Sets the header template.
        /// <p class="body">
        /// This template is used to render the header portion of the dropdown.</p>
        /// <p class="note"><b>Note:</b> The <b>HeaderTemplate</b> and the
        /// associated <b>DropDownCaptionMessage</b> are not intended for any more
        /// than displaying text. The <b>HeaderTemplate</b>, when used with client-rendering,
        /// cannot have complex HTML and while client-side events can be set on the the
        /// <b>HeaderTemplate</b> contents (after the database is loaded),
        /// the populated data and the template can only have a single DOM element.</p> 
        /// </summary>
        [TemplateContainer(typeof(TemplateContainer))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [Bindable(false)]
        [LocalizedDescription("LD_DD_P_HeaderTemplate")]
        public virtual ITemplate HeaderTemplate
        {
            get { return _headerTemplate.Template; }
            set
            {
                _headerTemplate.Template = value;
                // The template is instantiated into its caption area as soon as it is assigned.
                RunBot.InstantiateTemplate(_headerTemplate, _headerTemplate.Template);
            }
        }
        #endregion //HeaderTemplate

        #region FooterTemplate

        /// <summary>
        /// Gets/Sets the footer template.
        /// </summary>
        [TemplateContainer(typeof(TemplateContainer))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [Bindable(false)]
        [LocalizedDescription("LD_DD_P_FooterTemplate")]
        public virtual ITemplate FooterTemplate
        {
            get { return _footerTemplate.Template; }
            set
            {
                _footerTemplate.Template = value;
                RunBot.InstantiateTemplate(_footerTemplate, _footerTemplate.Template);
            }
        }
        #endregion //FooterTemplate

        #region LoadingItemsMessageTemplate

        /// <summary>
        /// Gets/Sets the loading message template.
        /// </summary>
        [TemplateContainer(typeof(TemplateContainer))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        [Bindable(false)]
        [LocalizedDescription("LD_DD_P_LoadingItemsMessageTemplate")]
        public virtual ITemplate LoadingItemsMessageTemplate
        {
            get { return _loadingMessageTemplate.Template; }
            set
            {
                _loadingMessageTemplate.Template = value;
                RunBot.InstantiateTemplate(_loadingMessageTemplate, _loadingMessageTemplate.Template);
            }
        }
        #endregion //LoadingItemsMessageTemplate

        #region HeaderTemplateObject
        /// <summary>
        /// Gets/Sets the header template that contains the loaded template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual DropDownCaptionArea HeaderTemplateObject
        {
            get { return _headerTemplate; }
            set { _headerTemplate = value; }
        }
        #endregion //HeaderTemplateObject

        #region FooterTemplateObject
        /// <summary>
        /// Gets/Sets the footer template that contains the loaded template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual DropDownCaptionArea FooterTemplateObject
        {
            get { return _footerTemplate; }
            set { _footerTemplate = value; }
        }
        #endregion //FooterTemplateObject

        #region LoadingMessageTemplateObject

        /// <summary>
        /// Gets/Sets the loading message template that contains the loaded template.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual DropDownCaptionArea LoadingItemsMessageTemplateObject
        {
            get { return _loadingMessageTemplate; }
            set { _loadingMessageTemplate = value; }
        } 
        #endregion

        #region DropDownItemBinding
        /// <summary>
        /// Gets the item data binding object to configure data-specific settings.
        /// </summary>
        /// <value>A <see cref="DropDownItemBinding"/> object.</value>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_DD_P_DropDownItemBinding")]
        public DropDownItemBinding DropDownItemBinding
        {
            get { return ItemBinding as DropDownItemBinding; }
        }


        internal void CallOnItemBound(DropDownItemBoundEventArgs args)
        {
            OnItemBound(args);
        }


		#endregion //DropDownItemBinding

		#region ClientEvents
		/// <summary>
		/// Gets a reference to an object that allows you to configure various client-side events.
		/// </summary>
		/// <value>A <see cref="DropDownClientEvents"/> object.</value>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_DD_P_ClientEvents")]
		public new DropDownClientEvents ClientEvents { get { return (DropDownClientEvents)GetClientEventsObject(); } }
        #endregion

		#region CreateClientEvents

		/// <summary>
		/// Overridden. Creates new ClientEvent instance.
		/// </summary>
		protected override Infragistics.Web.UI.Framework.ClientEventsBase CreateClientEvents()
		{
			return new DropDownClientEvents(this, this.IsTrackingViewState);
		}
		#endregion // OnCreateClientEvents

		#region CreateRenderer

        /// <summary>
        /// Overridden. Creates a <see cref="RendererBase"/>.
        /// </summary>
        /// <returns>A <see cref="DropDownRenderer"/> instance.</returns>
        protected override RendererBase CreateRenderer()
        {
            // Client rendering is never used in design mode.
            if (EnableClientRendering && !this.DesignMode) 
            {
                return new DropDownClientRenderer(); 
            }
            // the "Xrh" designtime rendering is done by the DropDownDesigner, not this control's renderer.
            else
            {
                return new DropDownRenderer();
            }   
        }
        #endregion //CreateRenderer

        #region DropDownEvents
        /// <summary>
        /// Gets the collection of EventHandler delegates assigned to this list control.
        /// </summary>
        /// <value>An <see cref="EventHandlerList"/>.</value>
        protected internal virtual EventHandlerList DropDownEvents
        {
            get { return Events; }
        }
        #endregion //DropDownEvents

        #region OnInit Override
        /// <summary>
        /// Raised during initialization.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Control state is registered so SaveControlState and LoadControlState run even when
            // view state is disabled.
            Page.RegisterRequiresControlState(this);
        }
        #endregion //OnInit Override

        #region OnUnload Override
        /// <summary>
        /// Overriden. Raises the 'Unload' event.
        /// </summary>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);

            // The grid-supplied id is dropped at unload and rebinding is switched off.
            // _dataSourceID is kept so OnPreRender can apply it again.
            if (IsGridEditor && string.IsNullOrEmpty(base.DataSourceID) == false)
            {
                base.DataSourceID = string.Empty;
                this.RequiresDataBinding = false;
            }
        }
        #endregion //OnUnload Override

        #region OnPreRender Override
        /// <summary>
        /// Raised when the control is to be rendered.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> containing the event data.</param>
        protected override void OnPreRender(EventArgs e)
        {
            // A grid editor gets the grid's id through SetDataSourceId. Its own data source id is
            // re-applied here and rebound before rendering.
            if (IsGridEditor && string.IsNullOrEmpty(this._dataSourceID) == false && base.DataSourceID != this._dataSourceID)
            {
                base.DataSourceID = this._dataSourceID;
                this.DataBind();
            }

            // The SelectedItemIndex getter may resolve an index from the items' Selected flags
            // when the stored value is -1. The resolved index is written back so saved state
            // matches what renders.
            int selectedIndex = RunBot.GetValue((int)EditorStateKeys.SelectedItemIndex, DefaultSelectedItemIndex);
            if (SelectedItemIndex != selectedIndex)
                RunBot.SetValue((int)EditorStateKeys.SelectedItemIndex, SelectedItemIndex);

			// Multi-selection text is composed here only when there is no data-bound source;
			// DataBind composes it otherwise.
			if ( string.IsNullOrEmpty( this.DataSourceID ) || this.DataSource == null )
			{
				if ( this.EnableMultipleSelection && this.SelectedItems.Count > 0 )
					this.ConstructCurrentValue();
			}

            base.OnPreRender(e);
            // Display modes other than DropDown and ReadOnlyList cannot show an empty selection,
            // so the first item is selected when nothing is.
            if (DisplayMode != DropDownDisplayMode.DropDown && DisplayMode != DropDownDisplayMode.ReadOnlyList)
            {
                if ((SelectedItemIndex == DefaultSelectedItemIndex && Items.Count > 0 && !EnableMultipleSelection) || 
                    (EnableMultipleSelection && SelectedItems.Count == 0 && Items.Count > 0))
                {
                    // While this flag is set, the CurrentValue setter writes only when
                    // CurrentValue is empty. Forcing the first item therefore does not overwrite
                    // text the user typed. The flag must be cleared again right after.
                    _keepCustomValue = true;
                    SelectedItemIndex = 0;
                    this.SelectedValue = Items[0].Value;
                    _keepCustomValue = false;
                }
            }
        }
        #endregion //OnPreRender Override

        #region DataBind
        /// <summary>
        /// Binds a data source to the invoked server control and all its child controls.
        /// </summary>
        public override void DataBind()
        {
            // only saving the values of selected items when load on demand is enabled
            if (this.EnableLoadOnDemand && this.EnableMultipleSelection)
            {
                // The item indexes are captured before Items.Clear below, because clearing the
                // collection loses the Selected flags. They are re-applied by position after
                // binding.
                this._selectedBeforeLoD = new List<int>();
                foreach (DropDownItem item in this.SelectedItems)
                {
                    if (item != null)
                    {
                        this._selectedBeforeLoD.Add(item.Index);
                    }
                }
            }

            // DataBinding is raised even when there is no data source, before the early return.
            OnDataBinding(EventArgs.Empty);
            if ((DataSource == null && DataSourceID.Length == 0))
            {
                return;
            }
            string filter = string.Empty;
            // With auto filtering off, the data source's own RowFilter is saved here. It is
            // replaced by a temporary rule below and put back at the end of the method.
            if (this.EnableAutoFiltering == AutoFiltering.Off)
            {
                filter = this.GetDataView().OwnerDataSource.RowFilter;
            }

            Items.Clear();
            DataSourceObjectView view = GetDataView();
            if (view == null)
            {
                return;
            }
            view.OwnerDataSource.StartRowIndex = 0;
            bool callServer = false;
            // A pending items-requested callback is queued by CallbackCreated as a Pair whose
            // First is the string "itemsRequested". When one is found, the built-in row filter
            // below is not applied.
            for (int i = 0; i < this.RunBot.EventList.Count; i++)
            {
                if (this.RunBot.EventList[i].First is string && (string)this.RunBot.EventList[i].First == "itemsRequested")
                {
                    callServer = true;
                    break;
                }
            }
            // The built-in filter is applied only when no items-requested callback is pending,
            // auto filtering is off and no ItemsRequested handler is attached.
            if (!callServer && this.EnableAutoFiltering == AutoFiltering.Off && DropDownEvents[ServerEvent_ItemsRequested] == null)
            {
                string filterRule;
                // CustomFilterValue takes precedence over the previous filter value. It is a plain
                // auto-property, so it lasts for the current request only.
                if (this.CustomFilterValue == null)
                {
                    // PreviousFilterValue defaults to an empty string rather than null, so an
                    // unset value produces an empty rule, meaning no filtering.
                    filterRule = GetFilterRuleString( this.TextField, this.PreviousFilterValue);
                }
                else
                {
                    filterRule = GetFilterRuleString(this.TextField, this.CustomFilterValue);
                }
                this.GetDataView().OwnerDataSource.RowFilter = filterRule;
            }

            // With NoItemsList and nothing typed, the bind is finished with the collection left
            // empty. It is still marked data bound and DataBound is raised, so no further rebind
            // is requested.
            if (this.EmptyFilterBehavior == EmptyFilterBehavior.NoItemsList && this.EnableAutoFiltering == AutoFiltering.Off && string.IsNullOrEmpty(this.CurrentValue))
            {
                this.RequiresDataBinding = false;
                this.MarkAsDataBound();
                this.OnDataBound(EventArgs.Empty);
                return;
            }

            if (EnablePaging || EnableLoadOnDemand)
            {
                // MaximumRows is reset to 0 so the DataBinding helper picks its paging or
                // load-on-demand window instead of trimming a value left from an earlier bind.
                view.OwnerDataSource.MaximumRows = 0;
                // This calls the private paging helper directly; it is not the DataBinding event.
                this.DataBinding(this, new EventArgs());
            }
            if (AutoFilterSortOrder != DropDownAutoFilterSortOrder.None)
            {
                this.GetDataView().OwnerDataSource.Sort = Sort;
            }
            // Supplying both DataSource and DataSourceID is rejected with an exception. The check
            // runs only after the view's rows and filter have already been set up.
            if (DataSource != null && DataSourceID.Length > 0)
            {
                throw new InvalidOperationException(
                        SR.GetString("DataBot_MultipleDataSources", ID));
            }
            if ((DataSource == null && DataSourceID.Length == 0))
            {
                return;
            }
            DataBindingManager.DataBind(GetDataSourceObject());

			// If autoCompleteFirstMatch is on, we will want to make sure the proper value is selected based on the auto-completion.
			if (this.EnableAutoCompleteFirstMatch && this.Page != null && (this.Page.IsPostBack || this.Page.IsCallback) && this._isPagingRequest == false)
			{
				this.AutoCompleteFirstMatch();
				this._isPagingRequest = false;
			}

			// A load-on-demand "more results" request skips the selection reset below, so the
			// typed value and current selection survive appending another page.
			if ( !this._isLoadOnDemand )
			{
				this._isLoadOnDemand = false;

                ActiveItemIndex = DefaultSelectedItemIndex;
                int selectedIndex = RunBot.GetValue((int)EditorStateKeys.SelectedItemIndex, DefaultSelectedItemIndex);
                // The index is re-applied only if user code set it (_isUserSet). Otherwise the
                // stored index is dropped, because the rebound items may no longer match it.
                if (selectedIndex != DefaultSelectedItemIndex && _isUserSet)
                {
                    SelectedItemIndex = selectedIndex;
                }
                else
                {
                    RunBot.SetValue((int)EditorStateKeys.SelectedItemIndex, DefaultSelectedItemIndex);
                    // On a postback the typed value and item selection are cleared unless this
                    // request is a server-side auto-filter request. In that case the user's text
                    // must remain as the filter.
                    if (_isAutoFilterOnServer == false && this.Page != null && this.Page.IsPostBack)
                    {
                        this.CurrentValue = null;
                        this.ClearSelectionInternal();
                        this._isAutoFilterOnServer = false;
                    }
                }
                string selectedValue = RunBot.GetValue("cachedSelectedValue", DefaultSelectedValue);
                // The same rule applies to SelectedValue: it is restored only when user code set
                // it, otherwise the cached value is reset.
                if (selectedValue != DefaultSelectedValue && _isSelectedValueUserSet)
                {
                    SelectedValue = selectedValue;
                }
                else
                {
                    RunBot.SetValue("cachedSelectedValue", DefaultSelectedValue);
                    if (_isAutoFilterOnServer == false && this.Page != null && this.Page.IsPostBack)
                    {
                        this.CurrentValue = null;
                        this.ClearSelectionInternal();
                        this._isAutoFilterOnServer = false;
                    }
                }
			}

			// Multi-selection made before a load-on-demand rebind is restored by index. This
			// assumes the rebound items keep their order; indexes beyond the new item count are
			// ignored.
			if ( this.EnableLoadOnDemand && this.EnableMultipleSelection && this._selectedBeforeLoD != null && this._selectedBeforeLoD.Count > 0 )
			{
				foreach ( int index in this._selectedBeforeLoD )
				{
					if ( index < this.Items.Count && index >= 0 )
					{
						this.Items[index].Selected = true;
					}
				}
			}
			
			this.RequiresDataBinding = false;
			this.MarkAsDataBound();
			this.OnDataBound(EventArgs.Empty);

			// CurrentValue is rebuilt after DataBound is raised, so selection changes made by
			// DataBound handlers appear in the joined text.
			if (this.EnableMultipleSelection && this.SelectedItems != null && this.SelectedItems.Count > 0)
			{
			    ConstructCurrentValue();
			}

            if (this.EnableAutoFiltering == AutoFiltering.Off)
            {
                // Puts back the RowFilter saved at the start of the method, so the temporary
                // auto-complete rule does not stay on the data source.
                this.GetDataView().OwnerDataSource.RowFilter = filter;
            }
        }
        #endregion //DataBind Override

        #region PageCount

        /// <summary>
        /// Gets the number of pages based on the total records and the page size. This property is read only.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_DD_P_PageCount")]
        public int PageCount
        {
            get
            {
                return CalculatePageCount();
            }

        }
        #endregion //PageCount
        #region LastPageIndex
        /// <summary>
        /// Gets the last page index which is either the first or an existing page that contains data still as it retrieves items.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_DD_P_LastPageIndex")]
        public int LastPageIndex
        {
            get 
            {
                return (int)RunBot.GetValue((int)EditorStateKeys.LastPageIndex, -1);
            }
            set
            {
                RunBot.SetValue((int)EditorStateKeys.LastPageIndex, value);
            }
        }
        #endregion //LastPageIndex

        #region PreviousFilterValue
        /// <summary>
        /// Indicates to the control in the case of auto filtering on the client, what
        /// the previously searched filter value was.
        /// </summary>
        /// <remarks>
        /// <p class="body">This is used on the server because in the case of caching on the client as the user types data
        /// additional requests that fit a too small of a filter expression can continually be received and we need a consistent value
        /// to filter the data on the server with.
        /// </p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal string PreviousFilterValue
        {
            get
            {
                return this.RunBot.GetValue("dd_pfv", "");
            }
            set
            {
                this.RunBot.SetValue("dd_pfv", value);
            }
        }
        #endregion //PreviousFilterValue

		/// <summary>
		/// Indicates the custom filter value.
		/// </summary>
		/// <remarks> 
		/// <p class="body">When set e.g. from the filter UI, contains the custom filter
		/// value used in filtering the items' collection. Default is NULL in which case
		/// filtering is performed based on user input.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string CustomFilterValue
		{
			get;
			set;
		}

        #region OldFilterExpression
        /// <summary>
        /// Used to store the filter expression that was created prior to the current value to compare and verify necessity to make another server request.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        internal string OldFilterExpression
        {
            get
            {
                return RunBot.GetValue(OLDEXPRESSION, "");
            }
            set
            {
                RunBot.SetValue(OLDEXPRESSION, value);
            }
        }
        #endregion //OldFilterExpression

        #region ShouldFireMultipleSelect
        /// <summary>
        /// Gets/Sets whether a multiple select event should be fired, used when paging and multiple selection is used.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [LocalizedDescription("LD_DD_P_ShouldFireMultipleSelect")]
        internal bool ShouldFireMultipleSelect
        {
            get { return (bool)RunBot.GetValue((int)DropDownStateKeys.ShouldFireMultipleSelect, false); }
            set { RunBot.SetValue((int)DropDownStateKeys.ShouldFireMultipleSelect, value); }
        }
        
        #endregion //ShouldFireMultipleSelect
        #endregion //DisplayValueSection
        #endregion //Base Class Overrides

        #region Paging Helper Properties

        #region CalculatePageCount

        private int CalculatePageCount()
        {
            //design mode - bad! this causes partial exception issues at least in the dev enviroment. 
            if (RunBot.DesignMode)
                return 5;
            else
            {
                // no page size, bail out
                if (PageSize == 0)
                    return 0;

                var dsov = GetDataView();

                if (dsov == null || dsov.DataAdapter == null)
                    return 0;

                int totalRecords = dsov.DataAdapter.GetRecordCount();

                // when for whatever reason data adapter is null or count exposed was -1
                if ( totalRecords < 0 )
                    return 0;

                // Whole pages plus one for any remainder, and an empty source still counts as one
                // page. Example: 45 records at PageSize 20 give 2 full pages plus a remainder of
                // 5, so 3 pages and LastPageIndex 2. 40 records give exactly 2 pages. 0 records
                // give 1 page and LastPageIndex 0.
                int totalPages = totalRecords / PageSize;
                if (totalPages <= 0 || totalRecords % PageSize > 0)
                    totalPages++;

                // Reading PageCount has this side effect: it rewrites LastPageIndex, which the
                // nextPage and lastPage callbacks rely on.
                this.LastPageIndex = totalPages - 1;
                return totalPages;
            }
        }

        #endregion //CalculatePageCount

        #region CreateDataSourceSelectArguments
        /// <summary>
        /// Creates the DataSourceSelectArguments instance that is used to manage data retrieval for data-bound Web server controls.
        /// </summary>
        /// <returns>
        /// A <b>DataSourceSelectArguments</b> object that is used to execute a Select operation on a data source to manage data retrieval
        /// for data-bound Web server controls (<seealso cref="DataSourceSelectArguments"/>).
        /// </returns>
        protected override DataSourceSelectArguments CreateDataSourceSelectArguments()
        {
            DataSourceSelectArguments arguments = new DataSourceSelectArguments();

            // Design mode only asks for the total row count; otherwise the data view fills in the
            // paging and filter arguments.
            if (this.DesignMode == true)
            {
                arguments.RetrieveTotalRowCount = true;
            }
            else
            {
                DataSourceObjectView dataView = GetDataView();
                if (dataView != null)
                {
                    dataView.FillSelectArguments(arguments);
                }
            }

            return arguments;
        }
        #endregion //CreateDataSourceSelectArguments

        #region CreateChildControls
        /// <summary>
        /// Creates child controls in the <b>WebDropDown</b>.
        /// </summary>
        protected override void CreateChildControls() 
        {
            EnsureDataBound();
            base.CreateChildControls();
        }
        #endregion //CreateChildControls

        #region EnsureChildControls
        /// <summary>
        /// Overridden. Ensures that child controls have been created.
        /// </summary>
        protected override void EnsureChildControls()
        {
            // Children are created only with a data source, or on a postback with data view state
            // enabled. Otherwise the data binding in CreateChildControls is not triggered.
            if (this.HasDataSource || 
                (this.Page != null && this.Page.IsPostBack && this.EnableDataViewStateInternal)) 
            {
                base.EnsureChildControls();
            }
        }
        #endregion //EnsureChildControls

		#region HasDataSource
		/// <summary>
		/// Indicates whether there is a datasource on the <see cref="WebDropDown"/>.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDataSource
		{
			get
			{
				return string.IsNullOrEmpty(DataSourceID) == false || DataSource != null;
			}
        }
        #endregion //HasDataSource

        #region DataBound
        /// <summary>
        /// Handler for the notification raised after databinding has occurred.
        /// </summary>
        /// <param name="sender">An object that contains the event data.</param>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        private void DataBound(object sender, EventArgs e)
        {
        }
        #endregion //DataBound

        #region DataBinding
        private void DataBinding(object sender, EventArgs e)
        {
            DataSourceObject data = GetDataView().OwnerDataSource;
            if (EnablePaging)
            {
                // Adds to StartRowIndex rather than assigning it, so the caller must reset it
                // first. DataBind sets it to 0 before calling here, which makes the start
                // CurrentPage * PageSize. Example: page 2 with size 20 starts at row 40.
                data.StartRowIndex += CurrentPage * PageSize;
            }
            else
            {
                data.StartRowIndex = 0;
            }
            int origStartRowIndex = data.StartRowIndex;
            if (data.MaximumRows > 0)
            {
                // Trims an existing window so it ends at the end of the current page. Example:
                // start 40, MaximumRows 50, page 2, size 20 gives 40 < 90, so MaximumRows becomes
                // 60 - 40 = 20.
                if (CurrentPage * PageSize < origStartRowIndex + data.MaximumRows)
                {
                    data.MaximumRows = (CurrentPage + 1) * PageSize - data.StartRowIndex;
                }
            }
            else if (EnableLoadOnDemand)
            {
                // Load on demand fetches every page up to and including the current one. Example:
                // page 2 with size 20 asks for 60 rows.
                data.MaximumRows = (CurrentPage + 1) * PageSize;
            }
            else
            {
                // Plain paging fetches exactly one page of rows.
                data.MaximumRows = PageSize;
            }
			// PageCount recalculates from the adapter and also writes LastPageIndex; this
			// assignment then sets it to the same value.
			this.LastPageIndex = this.PageCount - 1;
        }
        #endregion //DataBinding

        #endregion //Paging Helper Properties

        #region Events

        /// <summary>
        /// Occurs when the current value changes such as when a user selects an item.
        /// </summary>
        [LocalizedDescription("LD_DD_E_ValueChanged")]
        public event DropDownValueChangedEventHandler ValueChanged
        {
            add { Events.AddHandler(ServerEvent_ValueChanged, value); }
            remove { Events.RemoveHandler(ServerEvent_ValueChanged, value); }
        }

        /// <summary>
        /// Raised when the selection of the control changes.
        /// </summary>
        [LocalizedDescription("LD_DD_E_SelectionChanged")]
        public event DropDownSelectionChangedEventHandler SelectionChanged
        {
            add { Events.AddHandler(ServerEvent_SelectionChanged, value); }
            remove { Events.RemoveHandler(ServerEvent_SelectionChanged, value); }
        }

        /// <summary>
        /// Raised when items are requested. This is useful for communicating with the server to dynamically load items.
        /// </summary>
        [LocalizedDescription("LD_DD_E_ItemsRequested")]
        public event DropDownItemsRequestedEventHandler ItemsRequested
        {
            add { Events.AddHandler(ServerEvent_ItemsRequested, value); }
            remove { Events.RemoveHandler(ServerEvent_ItemsRequested, value); }
        }
        
        /// <summary>
        /// Raised when items are added so that the control can process server side changes.
        /// </summary>
        [LocalizedDescription("LD_DD_E_ItemAdded")]
        public event DropDownItemAddedEventHandler ItemAdded
        {
            add { Events.AddHandler(ServerEvent_ItemAdded, value); }
            remove { Events.RemoveHandler(ServerEvent_ItemAdded, value); }
        }

        /// <summary>
        /// Raised when items are removed so that the control can process server side changes.
        /// </summary>
        [LocalizedDescription("LD_DD_E_ItemRemoved")]
        public event DropDownItemRemovedEventHandler ItemRemoved
        {
            add { Events.AddHandler(ServerEvent_ItemRemoved, value); }
            remove { Events.RemoveHandler(ServerEvent_ItemRemoved, value); }
        }

        /// <summary>
        /// Raised when items are inserted so that the control can process server side changes.
        /// </summary>
        [LocalizedDescription("LD_DD_E_ItemInserted")]
        public event DropDownItemInsertedEventHandler ItemInserted
        {
            add { Events.AddHandler(ServerEvent_ItemInserted, value); }
            remove { Events.RemoveHandler(ServerEvent_ItemInserted, value); }
        }
        
        /// <summary>
        /// Raised when an item is bound in a databinding operation so that the control can process server side customizations needed.
        /// </summary>
        [LocalizedDescription("LD_DD_E_ItemBound")]
        public event DropDownItemBoundEventHandler ItemBound
        {
            add { Events.AddHandler(ServerEvent_ItemBound, value); }
            remove { Events.RemoveHandler(ServerEvent_ItemBound, value); }
        }
        #endregion // Events

        #region Event Method Members
        #region OnValueChanged

        /// <summary>
        /// Raises the <see cref="ValueChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DropDownValueChangedEventArgs"/> that contains event data.</param>
        protected internal virtual void OnValueChanged(DropDownValueChangedEventArgs e)
        {
            DropDownValueChangedEventHandler handler = Events[ServerEvent_ValueChanged] as DropDownValueChangedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnValueChanged

        #region OnSelectionChanged
        /// <summary>
        /// Raises the <see cref="SelectionChanged"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DropDownSelectionChangedEventArgs"/> that contains event data.</param>
        protected internal virtual void OnSelectionChanged(DropDownSelectionChangedEventArgs e)
        {
            DropDownSelectionChangedEventHandler handler = Events[ServerEvent_SelectionChanged] as DropDownSelectionChangedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnSelectionChanged

        #region OnItemsRequested
        /// <summary>
        /// Raises the <see cref="ItemsRequested"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DropDownItemsRequestedEventArgs"/> that contains event data.</param>
        protected internal virtual void OnItemsRequested(DropDownItemsRequestedEventArgs e)
        {
            DropDownItemsRequestedEventHandler handler = Events[ServerEvent_ItemsRequested] as DropDownItemsRequestedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnItemsRequested

        #region OnItemAdded
        /// <summary>
        /// Raises the <see cref="ItemAdded"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DropDownItemAddedEventArgs"/> that contains event data.</param>
        protected internal virtual void OnItemAdded(DropDownItemAddedEventArgs e)
        {
            DropDownItemAddedEventHandler handler = Events[ServerEvent_ItemAdded] as DropDownItemAddedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnItemAdded

        #region OnItemRemoved
        /// <summary>
        /// Raises the <see cref="ItemRemoved"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DropDownItemRemovedEventArgs"/> that contains event data.</param>
        protected internal virtual void OnItemRemoved(DropDownItemRemovedEventArgs e)
        {
            DropDownItemRemovedEventHandler handler = Events[ServerEvent_ItemRemoved] as DropDownItemRemovedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnItemRemoved

        #region OnItemInserted

        /// <summary>
        /// Raises the <see cref="ItemInserted"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DropDownItemInsertedEventArgs"/> that contains event data.</param>
        protected internal virtual void OnItemInserted(DropDownItemInsertedEventArgs e)
        {
            DropDownItemInsertedEventHandler handler = Events[ServerEvent_ItemInserted] as DropDownItemInsertedEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnItemInserted

        #region OnItemBound

        /// <summary>
        /// Raises the <see cref="ItemBound"/> event.
        /// </summary>
        /// <param name="e">A <see cref="DropDownItemBoundEventArgs"/> that contains event data.</param>
        protected internal virtual void OnItemBound(DropDownItemBoundEventArgs e)
        {
            DropDownItemBoundEventHandler handler = Events[ServerEvent_ItemBound] as DropDownItemBoundEventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }
        #endregion // OnItemBound
        #endregion // Event Method Members

        #region Helper Method Members

        #region CreateItemsCollection

        /// <summary>
        /// Creates the items collection of dropdown items.
        /// </summary>
        /// <param name="item">The collection ui object to create it for.</param>
        protected internal override ObjectCollection CreateItemsCollection(CollectionUIObject item)
        {
            return new DropDownItemCollection();
        } 
        #endregion

        #region CreateItem

        /// <summary>
        /// Creates an item.
        /// </summary>
        /// <returns>A new instance of the dropdown item class.</returns>
        protected internal override CollectionUIObject CreateItem()
        {
            return new DropDownItem();
        }

        internal CollectionUIObject CallCreateItem()
        {
            return this.CreateItem();
        }

        #endregion

        #region CreateDataBindingManager
        /// <summary>
        /// Called by the base control to create a dropdown specific DataBindingManager object.
        /// </summary>
        protected override DataBindingManager CreateDataBindingManager(WebControl control)
        {
            return new DropDownDataBindingManager(control);
        }
        #endregion CreateDataBindingManager

        #region CreateDataBinding

        /// <summary>
        /// Called by the base Control object to obtain a new instance of the DropDownItemBinding object to store in the ItemBinding property.
        /// </summary>
        /// <returns>A new instance of the DropDownItemBinding class.</returns>
        protected override Infragistics.Web.UI.Framework.Data.DataBinding CreateDataBinding()
        {
            return new DropDownItemBinding(this);
        }
        #endregion //CreateDataBinding

        #region CallbackCreated
        /// <summary>
        /// Processes a callback request sent from the client.
        /// </summary>
        /// <param name="callbackObject">The callback being processed.</param>
        protected override void CallbackCreated(CallbackObject callbackObject)
        {
            // A grid editor handles only the first callback raised on this instance; later ones
            // are ignored.
            if (this.IsGridEditor && this._callbackCreatedProcessed)
                return;

            this._callbackCreatedProcessed = true;

            if (!callbackObject.Context.ContainsKey("type"))
            {
                // A missing type defaults to "autopostback". No branch below matches it, but
                // CallbackRender still renders the items for it.
                callbackObject.Context["type"] = "autopostback";
            }
            string type = (string)callbackObject.Context["type"];
            List<DropDownItem> newItems = new List<DropDownItem>();
            if (type == "add")
            {
                DropDownItem item = new DropDownItem();
                string props = (string)callbackObject.Context["props"];
                Dictionary<string, object> jsonObj = new JavaScriptSerializer().DeserializeObject(props) as Dictionary<string, object>;
                // Props that are empty or not a JSON object add nothing and raise no added event.
                if (jsonObj != null && jsonObj.Count > 0)
                {
                    item.LoadCallbackProps(jsonObj);
                    this.Items.Add(item);
                    newItems.Add(item);
                    DropDownItemAddedEventArgs eventArgs = new DropDownItemAddedEventArgs(item);
                    RunBot.EventList.Add(new Pair("added", eventArgs));
                }
            }
            else if (type == "remove")
            {
                // The index comes from the client and is used as given to remove the item.
                int index = (int)callbackObject.Context["index"];
                DropDownItem item = this.Items[index];
                this.Items.RemoveAt(index);
                DropDownItemRemovedEventArgs eventArgs = new DropDownItemRemovedEventArgs(item);
                RunBot.EventList.Add(new Pair("removed", eventArgs));
            }
            else if (type == "insert")
            {
                DropDownItem item = new DropDownItem();
                int index = (int)callbackObject.Context["index"];
                string props = (string)callbackObject.Context["props"];
                Dictionary<string, object> jsonObj = new JavaScriptSerializer().DeserializeObject(props) as Dictionary<string, object>;
                if (jsonObj != null && jsonObj.Count > 0)
                {
                    item.LoadCallbackProps(jsonObj);
                    this.Items.Insert(index, item);
                    newItems.Add(item);
                    DropDownItemInsertedEventArgs eventArgs = new DropDownItemInsertedEventArgs(item, index);
                    RunBot.EventList.Add(new Pair("inserted", eventArgs));
                }
            }
            else if (type == "itemsRequested")
            {
                // Marks this request as server-side filtering so DataBind keeps the typed text
                // instead of clearing it.
                _isAutoFilterOnServer = true;
                string props = (string)callbackObject.Context["props"];
                Dictionary<string, object> jsonObj = new JavaScriptSerializer().DeserializeObject(props) as Dictionary<string, object>;
                string filterValue = null;
                if (jsonObj != null && jsonObj.Count > 0)
                {
                    foreach (KeyValuePair<string, object> obj in jsonObj)
                    {
                        object[] arr = obj.Value as object[];
                        // Only an entry whose value array starts with the XState5 key counts; its
                        // second element is taken as the filter text.
                        if (arr.Length > 0 && arr[0] is int && ((int)arr[0]) == ((int)XmlHttpCallbackStateInfo.XState5))
                        {
                            filterValue = arr[1] as string;
                        }
                    }
                }
                else
                {
                    filterValue = this.RunBot.GetValue((int)XmlHttpCallbackStateInfo.XState5, (string)null);
                }

                // Without a sent or stored filter, the current typed text is used, unescaped from
                // its URI form.
                if (filterValue == null && this.CurrentValue != null)
                {
                    filterValue = System.Uri.UnescapeDataString(this.CurrentValue);
                }
                DropDownItemsRequestedEventArgs eventArgs = new DropDownItemsRequestedEventArgs(filterValue);
                // The queued pair is what DataBind looks for to skip its built-in row filter.
                this.RunBot.EventList.Add(new Pair("itemsRequested", eventArgs));
                // The stored filter value is cleared so a later request does not reuse it.
                this.RunBot.SetValue((int)XmlHttpCallbackStateInfo.XState5, null);
            }
            else if (type == "pagerMoreResults")
            {
                // Set before DataBind so selection reset is skipped and SaveControlState does not
                // fill in CurrentValue.
                this._isLoadOnDemand = true;
                this.CurrentPage = this.CurrentPage + 1;
                this.DataBind();
            }
            else if (type == "gotoPage")
            {
                this._isPagingRequest = true;
                string value = (string)callbackObject.Context["value"];
                // The first and last pager captions are matched before a page number. Numbers are
                // 1-based on the client, so "3" selects CurrentPage 2. Text that is not a number
                // leaves the page unchanged but still rebinds.
                if (value == this.PagerSettings.FirstPageText)
                {
                    this.CurrentPage = 0;
                }
                else if (value == this.PagerSettings.LastPageText)
                {
                    this.CurrentPage = this.LastPageIndex;
                }
                else
                {
                    int page;
                    if (int.TryParse(callbackObject.Context["value"] as string, out page))
                    {
                        this.CurrentPage = page - 1;
                    }
                }

                this.DataBind();
            }
            else if (type == "prevPage")
            {
                this._isPagingRequest = true;
                // At the first page the page stays at 0, but the data is still rebound.
                if (this.CurrentPage - 1 >= 0)
                {
                    this.CurrentPage = this.CurrentPage - 1;
                }

                this.DataBind();
            }
            else if (type == "nextPage")
            {
                this._isPagingRequest = true;
                // The page advances and rebinds only while it is within LastPageIndex. At the last
                // page nothing is rebound.
                if (this.CurrentPage + 1 <= this.LastPageIndex)
                {
                    this.CurrentPage = this.CurrentPage + 1;
                    this.DataBind();
                }
            }
            else if (type == "firstPage")
            {
                this._isPagingRequest = true;
                this.CurrentPage = 0;
                this.DataBind();
            }
            else if (type == "lastPage")
            {
                this._isPagingRequest = true;
                this.CurrentPage = this.LastPageIndex;
                this.DataBind();
            }
            if (newItems.Count > 0)
            {
                // The added or inserted items are handed to CallbackRender through the callback
                // context so it can return their addresses.
                callbackObject.Context.Add("newItems", newItems);
            }
        }
        #endregion // CallbackCreated

        #region CallbackRender
        /// <summary>
        /// Renders the response of a callback request.
        /// </summary>
        /// <param name="callbackObject">The callback being rendered.</param>
        protected override void CallbackRender(CallbackObject callbackObject)
        {
            if (!callbackObject.Context.ContainsKey("type"))
            {
                callbackObject.Context["type"] = "autopostback";
            }
            string type = (string)callbackObject.Context["type"];
            List<DropDownItem> newItems = null;
            if (callbackObject.Context.ContainsKey("newItems"))
            {
                newItems = callbackObject.Context["newItems"] as List<DropDownItem>;
            }
            // The return list is built in a fixed order: client state, then the items HTML, then
            // the pager HTML only when paging is enabled, then the new item addresses only for add
            // and insert. The entry count therefore varies.
            StringBuilder sb = new StringBuilder();
            ((IClientState)this.RunBot).WriteClientState(sb);
            callbackObject.ReturnList.Add(sb.ToString());
            StringWriter contentWriter = new StringWriter();
            HtmlTextWriter htmlWriter = new HtmlTextWriter(contentWriter);
            if (type.Equals("itemsRequested") || type.Equals("add") || type.Equals("remove") || type.Equals("insert") || type.Equals("autopostback"))
            {
                this.RunBot.InitializeXAttributes();
                ((DropDownRenderer)this.Renderer).RenderItems(htmlWriter, false);
            }
            else if (type.Equals("pagerMoreResults") || type.Equals("prevPage") || type.Equals("nextPage") || type.Equals("gotoPage") || type.Equals("firstPage") || type.Equals("lastPage"))
            {
                this.RunBot.InitializeXAttributes();
                // A load-on-demand request renders only the newly loaded items; the other pager
                // requests re-render the whole list.
                if (type.Equals("pagerMoreResults"))
                {
                    ((DropDownRenderer)this.Renderer).RenderLoadOnDemandItems(htmlWriter);
                }
                else
                {
                    ((DropDownRenderer)this.Renderer).RenderItems(htmlWriter, false);
                }
            }
            // This HTML entry is added even for types that rendered nothing, so the client state
            // is always followed by an HTML entry.
            callbackObject.ReturnList.Add(contentWriter.ToString());
            if (this.EnablePaging)
            {
                StringWriter pagerContentWriter = new StringWriter();
                HtmlTextWriter htmlPagerWriter = new HtmlTextWriter(pagerContentWriter);
                ((DropDownRenderer)this.Renderer).RenderPager(htmlPagerWriter);
                callbackObject.ReturnList.Add(pagerContentWriter.ToString());
            }
            if (newItems != null)
            {
                string[] addresses = new string[newItems.Count];
                for (int i = 0; i < newItems.Count; i++)
                {
                    addresses[i] = newItems[i].FullAddress;
                }
                callbackObject.ReturnList.Add(addresses);
            }
        } 
        #endregion // CallbackRender

        #region ClearSelection
        /// <summary>
        /// Clears all selection of items in the control.
        /// </summary>
        public void ClearSelection()
        {
            this.ClearSelectionInternal();
            RunBot.SetValue((int)EditorStateKeys.SelectedItemIndex, DefaultSelectedItemIndex);
            this.CurrentValue = null;

            // ClearSelectionInternal does not touch the active item, so its Showing flag and
            // stored index are reset separately.
            if (ActiveItemIndex != DefaultSelectedItemIndex)
            {
                Items[ActiveItemIndex].SetValue((int)DropDownItemStateKeys.Showing, false);
                this.RunBot.SetValue((int)EditorStateKeys.ActiveItemIndex, DefaultSelectedItemIndex);
            }    
        }
        #endregion //ClearSelection

        #region ClearSelectionInternal
        private void ClearSelectionInternal()
        {
            // Null entries are skipped. Only the Selected and Showing flags are reset; the stored
            // index and CurrentValue are left alone.
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i] != null)
                {
                    Items[i].Selected = false;
                    Items[i].SetValue((int)DropDownItemStateKeys.Showing, false);
                }
            }    
        }
        #endregion //ClearSelectionInternal

		#region AutoCompleteFirstMatch
		internal void AutoCompleteFirstMatch()
		{
            if (this.CurrentValue == null || this.CurrentValue == string.Empty)
                return;

			if ( this.EnableCaseSensitivity )
			{
                for (int i = 0; i < this.Items.Count; i++)
				{
					// The first item whose text starts with the typed text wins. CurrentValue is
					// completed to that full text, and the item is selected only when
					// AutoSelectOnMatch is set. Other selections are not cleared.
					if ( this.Items[i].Text.StartsWith( this.CurrentValue ) )
					{
						this.CurrentValue = this.Items[i].Text;
						if ( this.AutoSelectOnMatch )
						{
							this.Items[i].Selected = true;
							return;
						}
						else
						{
							break;
						}
					}
				}
			}
			else
			{
                for (int i = 0; i < this.Items.Count; i++)
				{
                    // Both sides are lower-cased invariantly for the case-insensitive match.
                    // Example: "ap" completes to "Apple".
                    if (this.Items[i].Text.ToLowerInvariant().StartsWith(this.CurrentValue.ToLowerInvariant()))
					{
						this.CurrentValue = this.Items[i].Text;
						if ( this.AutoSelectOnMatch )
						{
							this.Items[i].Selected = true;
							return;
						}
						else
						{
							break;
						}
					}
				}
			}
		}
		#endregion //AutoCompleteFirstMatch

        #region GetFilterRuleString
        internal string GetFilterRuleString(string columnKey, string prev)
        {
            // A null prev falls back to CurrentValue; an empty prev does not.
            string searchString = prev != null ? prev : this.CurrentValue;
            if (!string.IsNullOrEmpty(searchString))
            {
                // UrlDecode also turns '+' into a space. Example: "a+b%27" becomes "a b'".
                searchString = System.Web.HttpUtility.UrlDecode(searchString);
            }

            if (string.IsNullOrEmpty(searchString))
            {
                return "";
            }

            var dsov = GetDataView();
            // Queryable adapters are checked first, so an adapter that is both queryable and
            // dynamic gets the LINQ-style syntax.
            if (dsov != null && dsov.DataAdapter != null && dsov.DataAdapter is IQueryableDataSourceAdapter)
            {
                return GetFilterRuleStringLQ(columnKey, searchString);
            }

            if (dsov != null && dsov.DataAdapter != null && dsov.DataAdapter is DynamicDataSourceAdapter)
            {
                return GetFilterRuleStringEntity(columnKey, searchString);
            }

            return GetFilterRuleStringGeneral(columnKey, searchString);
        }

        /// <summary>
        /// Constructs a filter expression S-SQL language for general providers ( filter data within the adapter instead of the underlying data source ).
        /// </summary>
        /// <param name="columnKey">The key of the column to filter on.</param>
        /// <param name="filterValue">The value to filter by.</param>
        protected string GetFilterRuleStringGeneral(string columnKey, string filterValue)
        {
            return this.GetFilterRuleStringInternal(columnKey, filterValue, false, false);
        }

        /// <summary>
        /// Constructs a filter expression Entity-SQL language for Entity framework providers ( filter data within the adapter instead of the underlying data source ).
        /// </summary>
        /// <param name="columnKey">The key of the column to filter on.</param>
        /// <param name="filterValue">The value to filter by.</param>
        protected string GetFilterRuleStringEntity(string columnKey, string filterValue)
        {
            return this.GetFilterRuleStringInternal(columnKey, filterValue, true, false);
        }

        /// <summary>
        /// Constructs a filter expression based on the specified query language used in the data source.
        /// </summary>
        /// <param name="columnKey">The key of the column to filter on.</param>
        /// <param name="filterValue">The value to filter by.</param>
        /// <param name="isEntity">Whether the Entity-SQL language is used.</param>
        /// <param name="allowEmptyVals">Whether an empty filter value still produces an expression.</param>
        protected string GetFilterRuleStringInternal(string columnKey, string filterValue, bool isEntity, bool allowEmptyVals)
        {
            // All callers pass allowEmptyVals false, so an empty value always yields no rule, and
            // SQLEncode only ever sees non-empty text.
            if (string.IsNullOrEmpty(filterValue) && !allowEmptyVals)
            {
                return "";
            }

            if (isEntity)
            {
                columnKey = this.EntityEncodeColumnName(columnKey);
            }
            else
            {
                columnKey = this.SQLEncodeColumnName(columnKey);
            }

            int numericValue;
            float floatValue;

            switch (AutoFilterQueryType)
            {
                case AutoFilterQueryTypes.StartsWith:
                    
                    // Example: column "Name", value "Ab" gives "[Name] LIKE 'Ab%'", or "it.[Name]
                    // LIKE 'Ab%'" for entity sources.
                    return columnKey + " LIKE '" + SQLEncode( filterValue ) + "%'";
                case AutoFilterQueryTypes.Contains:
                    return columnKey + " LIKE '%" + SQLEncode(filterValue) + "%'";
                case AutoFilterQueryTypes.DoesNotContain:
                    return columnKey + " NOT LIKE '%" + SQLEncode(filterValue) + "%'";
                case AutoFilterQueryTypes.DoesNotEqual:
                    // Values that parse as numbers are compared unquoted. Example: "42" gives
                    // "[Col]<>42". Only text that parses as neither int nor float is quoted below.
                    if (int.TryParse(filterValue, out numericValue))
                    {
                        return columnKey + "<>" + numericValue;
                    }
                    else if (float.TryParse(filterValue, out floatValue))
                    {
                        return columnKey + "<>" + floatValue;
                    }
                    else
                    {
                        // Not a LIKE, so wildcards are left as they are; only quotes are doubled.
                        // Example: "O'Brien" gives "[Col]<>'O''Brien'".
                        return columnKey + "<>'" + System.Web.HttpUtility.HtmlDecode(filterValue).Replace("'", "''") + "'";
                    }
                case AutoFilterQueryTypes.EndsWith:
                    return columnKey + " LIKE '%" + SQLEncode(filterValue) + "'";
                case AutoFilterQueryTypes.Equals:
                    if (int.TryParse(filterValue, out numericValue))
                    {
                        return columnKey + "=" + numericValue;
                    }
                    else if (float.TryParse(filterValue, out floatValue))
                    {
                        return columnKey + "=" + floatValue;
                    }
                    else
                    {
                        return columnKey + "='" + System.Web.HttpUtility.HtmlDecode(filterValue).Replace("'", "''") + "'";
                    }
                default: return "";
            }
        }

        /// <summary>
        /// Constructs a filter expression for queryable data sources.
        /// </summary>
        /// <param name="columnKey">The key of the column to filter on.</param>
        /// <param name="filterValue">The value to filter by.</param>
        protected string GetFilterRuleStringLQ(string columnKey, string filterValue)
        {
            if (string.IsNullOrEmpty(filterValue))
            {
                return "";
            }

            // Double quotes are doubled for the string literal. Example: a"b with StartsWith gives
            // Name.StartsWith("a""b"). The column key is inserted unencoded.
            filterValue = filterValue.Replace("\"", "\"\"");

            switch (AutoFilterQueryType)
            {
                case AutoFilterQueryTypes.StartsWith:
                    return columnKey + ".StartsWith(\"" + filterValue + "\")";
                case AutoFilterQueryTypes.Contains:
                    return columnKey + ".Contains(\"" + filterValue + "\")";
                case AutoFilterQueryTypes.DoesNotContain:
                    return "!(" + columnKey + ".Contains(\"" + filterValue + "\"))";
                case AutoFilterQueryTypes.DoesNotEqual:
                    return "!(" + columnKey + ".Equals(\"" + filterValue + "\"))";
                case AutoFilterQueryTypes.EndsWith:
                    return columnKey + ".EndsWith(\"" + filterValue + "\")";
                case AutoFilterQueryTypes.Equals:
                    return columnKey + ".Equals(\"" + filterValue + "\")";
                default: return "";
            }
        }

        /// <summary>
        /// Encodes a particular db attribute with the default encoding used for SQL statements
        /// </summary>
        /// <param name="column">Column to encode</param>
        /// <returns>Encoded column name</returns>
        internal string SQLEncodeColumnName(string column)
        {
            // A closing bracket inside a bracketed name is escaped with a backslash. Example:
            // "Na]me" becomes "[Na\]me]".
            column = column.Replace("]", "\\]");
            return "[" + column + "]";
        }

        internal string EntityEncodeColumnName(string column)
        {
            column = column.Replace("]", "\\]");
            return "it.[" + column + "]";
        }

        /// <summary>
        /// Encodes text to be used for SQL sever datasources
        /// </summary>
        /// <param name="text">The text that should be encoded.</param>
        private string SQLEncode(string text)
        {
            // If there is no text, there is nothing to encode.
            if (string.IsNullOrEmpty(text) == false)
            {
                // The client may send quote and backslash URL-encoded; they are turned back before
                // HTML decoding.
                text = text.Replace("%22", "\"").Replace("%5C", "\\");
            }
            text = System.Web.HttpUtility.HtmlDecode(text);

            // Brackets are escaped first, as the LIKE character classes "[[]" and "[]]". If this
            // ran after the wildcard step, the brackets added there would be escaped again.
            // Example: "a[b]" becomes "a[[]b[]]".
            if (text.Contains("[") || text.Contains("]"))
            {
                string decodedText = string.Empty;

                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == '[')
                    {
                        decodedText += "[[]";
                    }
                    else if (text[i] == ']')
                    {
                        decodedText += "[]]";
                    }
                    else
                    {
                        decodedText += text[i].ToString();
                    }
                }

                text = decodedText;
            }
            // Encoding ' should be enough for SQL.
            text = text.Replace("'", "''");

            // If the string contains unencoded wildcards then we need to encode them.
            text = text.Replace("%", "[%]");
            // '%' and '*' are both wildcards in LIKE patterns, so each is wrapped as a literal.
            // Example: "50%" becomes "50[%]", then the appended '%' makes "50[%]%".
            text = text.Replace("*", "[*]");
            return text;
        }
        #endregion //GetFilterRuleString

        #region ConstructCurrentValue
        private void ConstructCurrentValue()
        {
            List<DropDownItem> items = this.SelectedItems;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            string delimiter = MultiSelectValueDelimiter;
            // An empty or null delimiter falls back to ",".
            if (string.IsNullOrEmpty(delimiter))
            {
                delimiter = MultiSelectDelimiter;
            }
            int i = 0;
            // Selected item texts are joined as they are, in collection order. Example: Red and
            // Blue with "; " give "Red; Blue".
            foreach (DropDownItem item in items)
            {
                if (i > 0)
                {
                    sb.Append(delimiter);
                    sb.Append(item.Text);
                }
                else
                {
                    sb.Append(item.Text);
                }
                i++;
            }

            // With no selected items CurrentValue is left unchanged, not cleared.
            if (sb.ToString() != string.Empty)
            {
                this.CurrentValue = sb.ToString();
            }
        }
        #endregion //ConstructCurrentValue

        #region Sort
        /// <summary>
        /// Gets/Sets the sort value used when retrieving items from the data source such as when performing auto filtering.
        /// </summary>
        [DefaultValue("")]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Sort
        {
            get
            {
                StringBuilder sb = new StringBuilder(128);
                // Example: TextField "Name" with Descending gives "Name DESC". With None it is
                // just the field name, but DataBind applies the sort only when an order is set.
                sb.Append(this.TextField);
                if (this.AutoFilterSortOrder == DropDownAutoFilterSortOrder.Descending)
                {
                    sb.Append(" DESC");
                }
                else if (this.AutoFilterSortOrder == DropDownAutoFilterSortOrder.Ascending)
                {
                    sb.Append(" ASC");
                }
                return sb.ToString();
            }
            // Assigned values are ignored; the sort is always derived from TextField and
            // AutoFilterSortOrder.
            set
            {
            }
        } 
        #endregion //Sort

        #endregion //Helper Method Members

        # region ControlState Code Members

        #region ControlState Property
        /// <summary>
        /// Gets the control state last saved or loaded.
        /// </summary>
        protected internal object ControlState
        {
            get
            {
                return _controlState;
            }
        }
        #endregion //ControlState Property

        #region LoadControlState Method
        /// <summary>
        /// Restores the current value, page and selected index from the saved control state.
        /// </summary>
        /// <param name="savedState">The saved control state.</param>
        protected override void LoadControlState(object savedState)
        {
            if (savedState != null)
            {
                // The saved layout is [CurrentValue, CurrentPage, LastPageIndex,
                // SelectedItemIndex], as written by SaveControlState. Only entries 1 and 3 are
                // read back here.
                _controlState = (object[])savedState;
                this.CurrentPage = (int)_controlState[1];

                int selectedIndex = (int)_controlState[3];
                // The saved index is applied only when no selection has been resolved by this
                // point. This comparison reads SelectedItemIndex, which also normalizes the item
                // flags.
                if (selectedIndex != this.SelectedItemIndex && this.SelectedItemIndex == -1)
                {
                    this.SelectedItemIndex = selectedIndex;
                }

                if (CurrentValue != null)
                {
                    // CurrentValue comes back URI-escaped from the client and is unescaped on
                    // every load. Example: "a%20b" becomes "a b".
                    CurrentValue = System.Uri.UnescapeDataString(CurrentValue);
                }
            }
        }
        #endregion //LoadControlState Method

        #region SaveControlState Method
        /// <summary>
        /// Saves the current value, page, last page index and selected index into the control state.
        /// </summary>
        /// <returns>The control state.</returns>
        protected override object SaveControlState()
        {
            // When nothing is typed, items exist and no NullText is configured, CurrentValue falls
            // back to the selected item's text, or the first item's text. This is skipped for
            // load-on-demand requests. It runs before the state array is built, so the saved state
            // includes it.
            if (!_isLoadOnDemand && CurrentValue == null && Items.Count > 0 && this.NullText == String.Empty)
            {
                CurrentValue = Items[(SelectedItemIndex == DefaultSelectedItemIndex ? 0 : SelectedItemIndex)].Text;
            }
            // Positions in this array are read by index in LoadControlState; keep both in step.
            _controlState = new object[] { CurrentValue, CurrentPage, LastPageIndex, SelectedItemIndex };
            return _controlState;
        }
        #endregion //SaveControlState Method

        #endregion //ControlState Code Members

        #region Internal Properties
        
        // The viewstate of the parent of this control may
        // be enabled but the parent of those parent (ie. the page) may
        // have viewstate disabled. Checking just the parent doesn't take
        // those things into account so we need to check the entire chain
        // until reaching the top.
        //
        internal bool EnableViewStateInternal
        {
            get
            {
                for (Control ctrl = this; ctrl != null; ctrl = ctrl.Parent)
                {
                    if (!ctrl.EnableViewState)
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Overriden.
        /// checks if the editor supports OptimizeCollections state.
        /// </summary>
        protected internal override bool IsOptimizeCollectionsStateSupported
        {
            get { return true; }
        }

        #endregion
    }
}
