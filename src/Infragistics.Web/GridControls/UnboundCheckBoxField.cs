/*
 * Defines a grid field for a column of unbound nullable-Boolean values shown as check boxes, with
 * a header check box whose state is derived from counts of checked and partial rows. Rows report
 * value changes through AdjustCheckedCountsFromRow, which moves CheckedCount and PartialCount, and
 * those setters recompute HeaderCheckedInternal and HeaderCheckBoxState against TotalRows. Most
 * setters store their value and then push it to a same-Key twin field, found in the grid's
 * internal columns or in its Fields collection; some also push it to an UnboundCheckboxDataField
 * in UnboundFields. The _beingCopied and _loadingViewState flags suppress header recomputation
 * while CopyPropertiesTo or LoadViewState restore counts, and view state carries the check box and
 * both counts.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using System.Collections;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Data;
using System.Web;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Represents a field defining a column in an <see cref="Infragistics.Web.UI.GridControls.WebHierarchicalDataGrid" />.
    /// that is used to represent a Boolean value using Checkboxes.
    /// </summary>
    public class UnboundCheckBoxField : UnboundField, ICheckBoxField
    {
        #region Member Variables

        /// <summary>
        /// String keys passed to GetValue/SetValue for the tooltips, cell text, header mode, row
        /// total and was-set-true flag; OnPropertyChange also compares against TOTAL_ROWS_PROP to
        /// keep row-count changes out of state tracking.
        /// </summary>
        private const string CHECKED_CELLTOOLTIP_PROP = "UC0";
        private const string UNCHECKED_CELLTOOLTIP_PROP = "UC1";
        private const string PARTCHECKED_CELLTOOLTIP_PROP = "UC2";
        private const string TEXT_PROP = "UC3";
        private const string CHECK_BOX_MODE_PROP = "UC4";
        private const string TOTAL_ROWS_PROP = "UC5";
        private const string WAS_TRUE_PROP = "UC6";

        /// <summary>
        /// Integer ids for header state, the header checked flag and the two counts, used with the
        /// same GetValue/SetValue calls as the string keys.
        /// </summary>
        private const int CHECKBOXSTATE_PROP = 6;
        private const int HEADER_CHECKED_PROP = 7;
        private const int CHECKED_COUNT_PROP = 8;
        private const int PARTIAL_COUNT_PROP = 9;
        private const int PROP_COUNT = 10;

        /// <summary>
        /// Created lazily by the CheckBox getter and replaced by InitializeCheckbox;
        /// CopyPropertiesTo hands this same instance to the target field, so both fields then share
        /// it.
        /// </summary>
        private GridCheckBox _checkbox;
        /// <summary>
        /// Cache for the DataType getter; once filled it is not recomputed on this instance.
        /// </summary>
        private string _datatype;

        /// <summary>
        /// While true, the CheckedCount and PartialCount setters skip their partial and unchecked
        /// header recomputation; CopyPropertiesTo raises it on the target and clears it after
        /// copying.
        /// </summary>
        internal bool _beingCopied;
        /// <summary>
        /// Raised for the span of LoadViewState with the same suppressing effect as _beingCopied.
        /// </summary>
        internal bool _loadingViewState;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnboundCheckBoxField"/> class.
        /// </summary>
        public UnboundCheckBoxField()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnboundCheckBoxField"/> class with a boolean indcating whether view state of the field should be maintained..
        /// </summary>
        public UnboundCheckBoxField(bool trackViewState)
            : base(trackViewState)
        {
        }

        #endregion

        #region Checkbox

        ///<summary>
        /// Returns a reference to the <see cref="Infragistics.Web.UI.Framework.GridCheckBox" /> object that represents the check boxes in a Boolean field. 
        /// </summary>
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_CBF_CheckBox")]
        public GridCheckBox CheckBox
        {
            get
            {
                // Built on first access, so SaveViewState and CalculateImageUrl always get an
                // instance through this getter.
                if (_checkbox == null)
                {
                    InitializeCheckbox();
                }
                return _checkbox;
            }
        }

        /// <summary>
        /// Replaces any existing check box with a new GridCheckBox and carries over only the
        /// checked, unchecked and partial image URLs; no other setting of the previous instance is
        /// copied.
        /// </summary>
        private void InitializeCheckbox()
        {

            // With no grid the RunBot is built from the Grid reference cast to IControlMain; with
            // a grid, the grid's own RunBot is reused.
            if (Grid == null)
            {
                GridCheckBox checkBox = new GridCheckBox(new Framework.RunBot((IControlMain)Grid));
                if (_checkbox != null)
                {
                    checkBox.CheckedImageUrl = _checkbox.CheckedImageUrl;
                    checkBox.UncheckedImageUrl = _checkbox.UncheckedImageUrl;
                    checkBox.PartialImageUrl = _checkbox.PartialImageUrl;
                }
                _checkbox = checkBox;
            }
            else
            {
                GridCheckBox checkBox = new GridCheckBox(Grid.RunBot);
                if (_checkbox != null)
                {
                    checkBox.CheckedImageUrl = _checkbox.CheckedImageUrl;
                    checkBox.UncheckedImageUrl = _checkbox.UncheckedImageUrl;
                    checkBox.PartialImageUrl = _checkbox.PartialImageUrl;
                }
                _checkbox = checkBox;
            }

        }

        #endregion

        #region HeaderCheckBoxMode

        /// <summary>
        /// Gets or sets a <see cref="CheckBoxMode" /> value indicating whether the check box in the header turns off, stays bistate, or switches to being tristate. 
        /// </summary>
        [DefaultValue(CheckBoxMode.BiState)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WDG_CBF_HeaderCheckBoxMode")]
        public CheckBoxMode HeaderCheckBoxMode
        {
            get
            {
                // BiState when never set.
                return (CheckBoxMode)GetValue(CHECK_BOX_MODE_PROP, CheckBoxMode.BiState);
            }
            set
            {
                // The value is stored here first, then mirrored onto a twin field that shares this
                // Key.
                SetValue(CHECK_BOX_MODE_PROP, value);
                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    // The twin is looked up among the grid's internal columns when this field is
                    // one of them, otherwise in Fields when this field is in Columns and Fields is
                    // not empty; if neither matches, nothing is mirrored.
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                    }
                    if (@field != null)
                        @field.HeaderCheckBoxMode = value;
                }

                // The mode also reaches the UnboundCheckboxDataField in UnboundFields that has
                // this Key, if there is one.
                UnboundCheckboxDataField boundField = Grid != null ? Grid.UnboundFields.Find(Key, false) as UnboundCheckboxDataField : null;
                if (boundField != null)
                    boundField.HeaderCheckBoxMode = value;
            }
        }

        #endregion

        #region ToolTipChecked

        ///<summary>
        ///Gets or sets the tooltip for the Checked State
        ///</summary>
        [LocalizedDefaultValue("LDV_WDG_CBF_ToolTipChecked")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WDG_CBF_ToolTipChecked")]
        public string ToolTipChecked
        {
            get
            {
                // Falls back to the string looked up with the same key as the
                // LocalizedDefaultValue attribute when no tooltip has been set.
                return GetValue(CHECKED_CELLTOOLTIP_PROP, SR.GetString("LDV_WDG_CBF_ToolTipChecked"));
            }
            set
            {
                // Mirrored to the same-Key twin with the lookup used by HeaderCheckBoxMode; unlike
                // that property, no UnboundCheckboxDataField is updated.
                SetValue(CHECKED_CELLTOOLTIP_PROP, value);
                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                    }
                    if (@field != null)
                        @field.ToolTipChecked = value;
                }
            }
        }

        #endregion

        #region ToolTipPartial

        ///<summary>
        ///Gets or sets the tooltip for the Partial State
        ///</summary>
        [LocalizedDefaultValue("LDV_WDG_CBF_ToolTipPartial")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WDG_CBF_ToolTipPartial")]
        public string ToolTipPartial
        {
            get
            {
                // Falls back to the string for the partial default key when unset.
                return GetValue(PARTCHECKED_CELLTOOLTIP_PROP, SR.GetString("LDV_WDG_CBF_ToolTipPartial"));
            }
            set
            {
                // Mirrored to the twin exactly like ToolTipChecked.
                SetValue(PARTCHECKED_CELLTOOLTIP_PROP, value);
                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                    }
                    if (@field != null)
                        @field.ToolTipPartial = value;
                }
            }
        }

        #endregion

        #region ToolTipUnchecked

        ///<summary>
        ///Gets or sets the tooltip for the Unchecked State
        ///</summary>
        [LocalizedDefaultValue("LDV_WDG_CBF_ToolTipUnchecked")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WDG_CBF_ToolTipUnchecked")]
        public string ToolTipUnchecked
        {
            get
            {
                // Falls back to the string for the unchecked default key when unset.
                return GetValue(UNCHECKED_CELLTOOLTIP_PROP, SR.GetString("LDV_WDG_CBF_ToolTipUnchecked"));
            }
            set
            {
                // Mirrored to the twin exactly like ToolTipChecked.
                SetValue(UNCHECKED_CELLTOOLTIP_PROP, value);
                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                    }
                    if (@field != null)
                        @field.ToolTipUnchecked = value;
                }
            }
        }

        #endregion

        #region CellText

        /// <summary>
        /// Gets or sets the text that is associated displayed in the check box boolean column.
        /// </summary>
        [DefaultValue("")]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_WDG_CBF_Text")]
        public string CellText
        {
            get
            {
                // Empty when unset; SaveClientProperties sends this text to the client.
                return GetValue(TEXT_PROP, string.Empty);
            }
            set
            {
                // Mirrored to the twin like the tooltips.
                SetValue(TEXT_PROP, value, string.Empty);
                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                    }
                    if (@field != null)
                        @field.CellText = value;
                }
            }
        }

        #endregion

        #region HeaderCheckedInternal

        /// <summary>
        /// Returns the <see cref="CheckBoxState" /> of the check box in the header of the Boolean column. 
        /// </summary>
        [Browsable(false)]
        public CheckBoxState HeaderCheckBoxState
        {
            get
            {
                // Unchecked until the header is checked or the counts cause a recomputation.
                return (CheckBoxState)GetValue(CHECKBOXSTATE_PROP, CheckBoxState.Unchecked);
            }
            internal set
            {
                // Unlike most setters here, when this field is an internal column both the
                // internal twin and the Fields entry are updated, and the grid's
                // RequireFieldsClear is then set to False.
                SetValue(CHECKBOXSTATE_PROP, value);
                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                        if (@field != null)
                            @field.HeaderCheckBoxState = value;
                        // Fields is checked independently of the internal lookup, so both same-Key
                        // instances receive the state.
                        if (Grid.Fields.Count > 0)
                        {
                            @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                            if (@field != null)
                                @field.HeaderCheckBoxState = value;
                        }
                        Grid.RequireFieldsClear = DefaultableBoolean.False;
                    }
                    else if (Grid.Columns.Contains(this))
                    {
                        if (Grid.Fields.Count > 0)
                        {
                            @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                            if (@field != null)
                                @field.HeaderCheckBoxState = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the check box in the header is checked.  Setting it will also adjust the counts and the header check box state.
        /// </summary>
        [Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore]
        public bool HeaderChecked
        {
            get
            {
                // True only when HeaderCheckedInternal is True; NotSet, as set for a mixed column,
                // reads as false.
                return this.HeaderCheckedInternal == DefaultableBoolean.True;
            }
            set
            {
                // Order matters: the CheckedCount setter recomputes header state from the counts,
                // and PartialCount is set last so its setter can settle it. Example: value false
                // with TotalRows 4 and PartialCount 1 gives CheckedCount 0, whose setter sees 0 +
                // 1 and marks NotSet; PartialCount 0 then resets the header to False and
                // Unchecked.
                this.HeaderCheckedInternal = value ? DefaultableBoolean.True : DefaultableBoolean.False;
                this.HeaderCheckBoxState = value ? CheckBoxState.Checked : CheckBoxState.Unchecked;
                // When checking, CheckedCount copies TotalRows, which is -1 if the total was never
                // set; the count setter then derives nothing because TotalRows is not positive, so
                // the header stays True and Checked.
                this.CheckedCount = value ? this.TotalRows : 0;
                this.PartialCount = 0;
                // Recorded so that a row with no stored value can fall back to the last header
                // choice in BiState and TriState modes.
                this.WasSetTrue = value;
            }
        }

        internal DefaultableBoolean HeaderCheckedInternal
        {
            get
            {
                // NotSet is the default and also the value the count setters use for a mixed
                // column.
                return GetValue(HEADER_CHECKED_PROP, DefaultableBoolean.NotSet);
            }
            set
            {
                // Propagates like HeaderCheckBoxState, including setting RequireFieldsClear, and
                // then also to the same-Key UnboundCheckboxDataField.
                SetValue(HEADER_CHECKED_PROP, value);
                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                        if (@field != null)
                            @field.HeaderCheckedInternal = value;
                        if (Grid.Fields.Count > 0)
                        {
                            @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                            if (@field != null)
                                @field.HeaderCheckedInternal = value;
                        }
                        Grid.RequireFieldsClear = DefaultableBoolean.False;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                        if (@field != null)
                            @field.HeaderCheckedInternal = value;
                    }
                }

                UnboundCheckboxDataField boundField = Grid != null ? Grid.UnboundFields.Find(Key, false) as UnboundCheckboxDataField : null;
                if (boundField != null)
                {
                    // if we're loading the fields from the client, just leave it alone.
                    if (Grid != null && !Grid.IsLoadingFieldsFromClient)
                        boundField.HeaderChecked = value;
                }
            }
        }

        #endregion

        #region CheckedCount

        internal int CheckedCount
        {
            get
            {
                // Number of rows currently true; AdjustCheckedCountsFromRow keeps it in step with
                // row edits.
                return GetValue(CHECKED_COUNT_PROP, 0);
            }
            set
            {
                // After storing, header state is derived only when TotalRows is positive. Example
                // with TotalRows 5: a count of 5 marks the header True and Checked even while
                // copying or loading; 2 with PartialCount 0 marks NotSet, then Partial in TriState
                // or Unchecked otherwise; 0 with PartialCount 0 marks False and Unchecked; a count
                // above 5 changes nothing.
                SetValue(CHECKED_COUNT_PROP, value);

                // TotalRows starts at -1, so before rows are counted no header state is derived
                // here.
                if (this.TotalRows > 0)
                {
                    // if we are all standardized, set the checked and tristate
                    if (this.CheckedCount == this.TotalRows)
                    {
                        this.HeaderCheckedInternal = DefaultableBoolean.True;
                        this.HeaderCheckBoxState = CheckBoxState.Checked;
                    }
                    else if (this.CheckedCount <= this.TotalRows)
                    {
                        // don't adjust any states during the copy process or the view state load process.
                        if (!this._beingCopied && !this._loadingViewState)
                        {
                            // Partial rows count toward this sum, so a column with no checked rows
                            // but some null rows is treated as mixed rather than unchecked.
                            if (this.CheckedCount + this.PartialCount == 0)
                            {
                                this.HeaderCheckedInternal = DefaultableBoolean.False;
                                this.HeaderCheckBoxState = CheckBoxState.Unchecked;
                            }
                            else
                            {
                                this.HeaderCheckedInternal = DefaultableBoolean.NotSet;
                                if (this.HeaderCheckBoxMode == CheckBoxMode.TriState)
                                    this.HeaderCheckBoxState = CheckBoxState.Partial;
                                else
                                    this.HeaderCheckBoxState = CheckBoxState.Unchecked;
                            }
                        }
                    }
                }

                // The count is then mirrored to the same-Key twin.
                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                    }
                    if (@field != null)
                    {
                        bool setLoadingViewState = false;
                        // The twin's suppression flags are raised only when this field has them
                        // and the twin does not, so the twin skips recomputation exactly when this
                        // field did; each flag is lowered afterwards only if it was raised here,
                        // so a flag the twin already had stays set.
                        if (this._loadingViewState && !@field._loadingViewState)
                        {
                            @field._loadingViewState = true;
                            setLoadingViewState = true;
                        }

                        bool setBeingCopied = false;
                        if (this._beingCopied && !@field._beingCopied)
                        {
                            @field._beingCopied = true;
                            setBeingCopied = true;
                        }

                        // This set runs the twin's own recomputation and mirroring steps as well.
                        @field.CheckedCount = value;

                        if (setLoadingViewState)
                            @field._loadingViewState = false;

                        if (setBeingCopied)
                            @field._beingCopied = false;
                    }
                }
            }
        }

        #endregion

        #region PartialCount

        internal int PartialCount
        {
            get
            {
                // Number of rows whose value is null.
                return GetValue(PARTIAL_COUNT_PROP, 0);
            }
            set
            {
                SetValue(PARTIAL_COUNT_PROP, value);

                // if we're looking at the state computations that happen when the records are being unbound, don't bother refiguring anything since we're just counting things up
                if (this._beingCopied == false && this._loadingViewState == false)
                {
                    // Any null row clears the header checked flag to NotSet; the header state
                    // becomes Partial only in TriState mode and is otherwise left as it was.
                    if (this.PartialCount != 0)
                    {
                        if (this.HeaderCheckBoxMode == CheckBoxMode.TriState)
                            this.HeaderCheckBoxState = CheckBoxState.Partial;
                        this.HeaderCheckedInternal = DefaultableBoolean.NotSet;
                    }
                    else
                    {
                        // With no null rows the header is reset only when no rows are checked
                        // either and TotalRows is positive; a zero PartialCount alongside checked
                        // rows leaves header state to the CheckedCount setter.
                        if (this.PartialCount == 0 && this.CheckedCount == 0 && this.TotalRows > 0)
                        {
                            this.HeaderCheckBoxState = CheckBoxState.Unchecked;
                            this.HeaderCheckedInternal = DefaultableBoolean.False;
                        }
                    }
                }

                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                    }
                    if (@field != null)
                    {
                        // Same flag hand-off as in CheckedCount, so the twin's recomputation is
                        // suppressed exactly when this field's was.
                        bool setLoadingViewState = false;
                        if (this._loadingViewState && !@field._loadingViewState)
                        {
                            @field._loadingViewState = true;
                            setLoadingViewState = true;
                        }

                        bool setBeingCopied = false;
                        if (this._beingCopied && !@field._beingCopied)
                        {
                            @field._beingCopied = true;
                            setBeingCopied = true;
                        }

                        @field.PartialCount = value;

                        if (setLoadingViewState)
                            @field._loadingViewState = false;

                        if (setBeingCopied)
                            @field._beingCopied = false;
                    }
                }
            }
        }

        #endregion

        #region TotalRows

        internal int TotalRows
        {
            get
            {
                // -1 marks a row total that has not been set.
                return GetValue(TOTAL_ROWS_PROP, -1);
            }
            set
            {
                // Changes under this key are kept out of state tracking by OnPropertyChange.
                SetValue(TOTAL_ROWS_PROP, value);

                // refigure this for the new calculations
                if (this.HeaderChecked && this.HeaderCheckBoxMode != CheckBoxMode.Off)
                {
                    // While the header is checked and the mode is not Off, every row counts as
                    // checked, so the counts are rewritten through SetValue directly, bypassing
                    // the count setters' header recomputation and mirroring. Example: header
                    // checked and TotalRows set to 7 gives CheckedCount 7 and PartialCount 0.
                    SetValue(CHECKED_COUNT_PROP, value);
                    SetValue(PARTIAL_COUNT_PROP, 0);
                }

                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        // As with HeaderCheckBoxState, both the internal twin and the Fields entry
                        // receive the new total.
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                        if (@field != null)
                            @field.TotalRows = value;
                        if (Grid.Fields.Count > 0)
                        {
                            @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                            if (@field != null)
                                @field.TotalRows = value;
                        }                            
                    }
                    else if (Grid.Columns.Contains(this))
                    {
                        if (Grid.Fields.Count > 0)
                        {
                            @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                            if (@field != null)
                                @field.TotalRows = value;
                        }                            
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts the stored total through SetValue rather than the TotalRows setter, so the
        /// counts are not rewritten even when the header is checked, and only the Fields entry, not
        /// an internal column, is updated in turn.
        /// </summary>
        internal void DecrementTotalRows()
        {
            SetValue(TOTAL_ROWS_PROP, TotalRows - 1);
            if (Grid != null && Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
            {
                UnboundCheckBoxField field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                if (field != null)
                    field.DecrementTotalRows();
            }
        }

        /// <summary>
        /// Counterpart of DecrementTotalRows adding one, with the same bypass of the TotalRows
        /// setter and the same Fields-only mirroring.
        /// </summary>
        internal void IncrementTotalRows()
        {
            SetValue(TOTAL_ROWS_PROP, TotalRows + 1);
            if (Grid != null && Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
            {
                UnboundCheckBoxField field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                if (field != null)
                    field.IncrementTotalRows();
            }
        }

        #endregion

        /// <summary>
        /// Turns one row's change among true, false and null into count moves: null to true lowers
        /// PartialCount and raises CheckedCount, false to true only raises CheckedCount, true to
        /// null lowers CheckedCount and raises PartialCount, true to false only lowers
        /// CheckedCount, false to null raises PartialCount, null to false lowers it, and an
        /// unchanged value does nothing.
        /// </summary>
        internal void AdjustCheckedCountsFromRow(bool? oldValue, bool? newValue)
        {
            if (newValue != null && newValue == true &&
                (oldValue == null || oldValue == false))
            {
                // PartialCount is lowered before CheckedCount rises so the CheckedCount setter
                // sees the settled partial total. Example with TotalRows 3, CheckedCount 2,
                // PartialCount 1: PartialCount becomes 0 with rows still checked, leaving the
                // header alone, then CheckedCount 3 equals TotalRows and marks the header True and
                // Checked.
                if (oldValue == null)
                    this.PartialCount--;

                this.CheckedCount++;
            }
            else if (oldValue != null && oldValue == true &&
                (newValue == null || newValue == false))
            {
                // CheckedCount drops first, so for true to null its setter sees the old partial
                // count, and the following PartialCount increment then confirms the mixed state.
                this.CheckedCount--;

                if (newValue == null)
                    this.PartialCount++;
            }
            else if (oldValue != null && oldValue == false && newValue == null)
                this.PartialCount++;
            else if (oldValue == null && newValue != null && newValue == false)
                this.PartialCount--;
        }

        #region WasSetTrue

        internal bool WasSetTrue
        {
            get
            {
                // False unless the header was last checked through HeaderChecked.
                return GetValue(WAS_TRUE_PROP, false);
            }
            set
            {
                // Mirrored to the twin and to the same-Key UnboundCheckboxDataField, like
                // HeaderCheckBoxMode.
                SetValue(WAS_TRUE_PROP, value);
                if (Grid != null)
                {
                    UnboundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as UnboundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as UnboundCheckBoxField;
                    }
                    if (@field != null)
                        @field.WasSetTrue = value;
                }

                UnboundCheckboxDataField boundField = Grid != null ? Grid.UnboundFields.Find(Key, false) as UnboundCheckboxDataField : null;
                if (boundField != null)
                    boundField.WasSetTrue = value;
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Not Implemented.  Gets a value indicating the format for the fields in the column generated from this field.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override String DataFormatString
        {
            get
            {
                // With an empty format string, UnboundField.FormatValue falls back to the value's
                // ToString when the base formatter returns null.
                return "";
            }
        }

        /// <summary>
        /// Gets the default data type for the boolean column as "System.Nullable(Of Boolean)"
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Infragistics.Web.UI.Framework.Persistence.PersistenceIgnore] // don't ever persist datatype
        public override string DataType
        {
            get
            {
                // Computed on first read and then reused from _datatype.
                if (_datatype == null)
                {
                    // In design mode the type name is empty, which makes Type return nullable
                    // Boolean directly.
                    if (Grid != null && Grid.IsDesignMode)
                    {
                        _datatype = string.Empty;
                    }
                    else if (this.OwnerCollection is GridFieldCollection && (this.OwnerCollection as GridFieldCollection).Band != null)
                    {
                        // The owning grid is the band itself when the band is a
                        // WebHierarchicalDataGrid, otherwise the Owner of the band cast to Band.
                        WebHierarchicalDataGrid grid = (((OwnerCollection as GridFieldCollection).Band) is WebHierarchicalDataGrid) ? (((OwnerCollection as GridFieldCollection).Band) as WebHierarchicalDataGrid) : ((((OwnerCollection as GridFieldCollection).Band) as Band).Owner);
                        _datatype = grid.IsDesignMode ? string.Empty : typeof(Nullable<Boolean>).FullName;
                    }
                    else
                    {
                        _datatype = typeof(Nullable<Boolean>).FullName;
                    }
                }
                return _datatype;
            }
        }

        /// <summary>
        /// Gets the type of the field, which is a nullable Boolean when no data type is set.
        /// </summary>
        public override Type Type
        {
            get
            {
                // An empty DataType, as in design mode, yields nullable Boolean; otherwise
                // UnboundField.Type resolves the type name with Type.GetType.
                if (String.IsNullOrEmpty(this.DataType))
                    return typeof(Nullable<Boolean>);

                return base.Type;
            }
        }

        /// <summary>
        /// Not Applicable.  Gets or sets a value defining whether multiline text is enabled.  Not applicable for boolean fields.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableMultiline
        {
            get
            {
                return base.EnableMultiline;
            }
            set
            {
                base.EnableMultiline = value;
            }
        }

        /// <summary>
        /// Not Applicable.  Gets a value defining whether the value will be HtmlEncoded.  Not applicable for boolean fields.  Always returns true.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool HtmlEncode
        {
            get
            {
                // Fixed at true, so the public UnboundField.FormatValue always HTML-encodes text
                // it builds itself.
                return true;
            }
        }

        /// <summary>
        /// Used to get the number of properties that are used in this class
        /// </summary>
        protected override int PropCount
        {
            get
            {
                return PROP_COUNT;
            }
        }

        #endregion

        #region NEW INTERFACE METHODS AND PROPERTIES

        /// <summary>
        /// Translates a particular value into the relative CheckBoxState
        /// </summary>
        public CheckBoxState CalculateState(object value)
        {
            // A null value is the partial state.
            if (value == null)
                return CheckBoxState.Partial;

            // A boxed bool? arrives as a plain bool, so the Boolean check is the one that admits
            // values; any other type, such as a string or int, throws ArgumentException naming
            // that type.
            if (value.GetType() != typeof(Nullable<Boolean>) && value.GetType() != typeof(Boolean))
                throw new ArgumentException(string.Format(SR.GetString("WDG_UnboundCheckboxBoolException"), value.GetType()));

            // Example: true gives Checked and false gives Unchecked.
            if ((bool)value == false)
                return CheckBoxState.Unchecked;
            else
                return CheckBoxState.Checked;
        }

        /// <summary>
        /// Not Documented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string CalculateImageUrl(CheckBoxState state)
        {
            // The image comes from the check box, which the CheckBox getter creates on demand.
            return this.CheckBox.GetRenderImageUrl(state);
        }

        /// <summary>
        /// Not Documented.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string CalculateImageAlt(CheckBoxState state)
        {
            // Each state maps to its tooltip, which serves as the image alt text; any other state
            // value gives an empty string.
            switch (state)
            {
                case (CheckBoxState.Checked):
                    return this.ToolTipChecked;
                case (CheckBoxState.Unchecked):
                    return this.ToolTipUnchecked;
                case (CheckBoxState.Partial):
                    return this.ToolTipPartial;
                default:
                    return "";
            }
        }

        #endregion

        #region GridField Methods

        /// <summary>
        /// Copies the properties of the object that are used to automatically generate columns to the specified user field.
        /// </summary>
        /// <param name="field">The field that should be copied with the data from the current field.</param>
        public override void CopyPropertiesTo(ControlDataField field)
        {
            // The public overload always copies with tracking enabled.
            CopyPropertiesTo(field, true);
        }

        internal override void CopyPropertiesTo(ControlDataField field, bool track)
        {
            // Base properties, including DataType from UnboundField, are copied first.
            base.CopyPropertiesTo(field, track);
            UnboundCheckBoxField unboundField = field as UnboundCheckBoxField;
            if (unboundField != null)
            {
                // The target's count setters are suppressed during the copy unless the grid is
                // loading fields from the client, in which case they recompute header state as the
                // counts arrive.
                if (Grid == null || Grid.IsLoadingFieldsFromClient == false)
                    unboundField._beingCopied = true;

                unboundField.ToolTipChecked = this.ToolTipChecked;
                unboundField.ToolTipUnchecked = this.ToolTipUnchecked;
                unboundField.ToolTipPartial = this.ToolTipPartial;
                unboundField.CellText = this.CellText;

                // The check box is rebuilt against this field's current grid before being handed
                // over, and the target then shares that instance.
                this.InitializeCheckbox();

                unboundField._checkbox = this._checkbox;
                // Counts and the flag are read into locals before any target setter runs, since
                // those setters mirror values into other fields found by Key.
                int checkedCount = this.CheckedCount;
                int partialCount = this.PartialCount;
                bool wasSetTrue = this.WasSetTrue;
                // The header flag is assigned before the counts and HeaderCheckBoxState after
                // them, so the explicit state copied from this field is what remains; the mode
                // arrives after the counts, so any recomputation during the copy uses the target's
                // previous mode.
                unboundField.HeaderCheckedInternal = this.HeaderCheckedInternal;
                unboundField.CheckedCount = checkedCount;
                unboundField.PartialCount = partialCount;
                unboundField.HeaderCheckBoxMode = this.HeaderCheckBoxMode;
                unboundField.HeaderCheckBoxState = this.HeaderCheckBoxState;
                // TotalRows is copied after the counts; if the target's header is checked and its
                // mode is not Off, this setter overwrites the counts with the total.
                unboundField.TotalRows = this.TotalRows;
                // WasSetTrue comes last, from the value captured before the copy began.
                unboundField.WasSetTrue = wasSetTrue;

                // Cleared unconditionally, including when it was not raised above.
                unboundField._beingCopied = false;
            }
        }

        /// <summary>
        /// Writes client-only properties.
        /// </summary>
        protected override void SaveClientProperties()
        {
            base.SaveClientProperties();

            WriteClientOnlyProperty("chk", "1");
            // Image URLs and alt texts for the three states are sent only when the field has a
            // grid.
            if (Grid != null)
            {
                WriteClientOnlyProperty("chkcu", CalculateImageUrl(CheckBoxState.Checked));
                WriteClientOnlyProperty("chkuu", CalculateImageUrl(CheckBoxState.Unchecked));
                WriteClientOnlyProperty("chkpu", CalculateImageUrl(CheckBoxState.Partial));
                WriteClientOnlyProperty("chkca", CalculateImageAlt(CheckBoxState.Checked));
                WriteClientOnlyProperty("chkua", CalculateImageAlt(CheckBoxState.Unchecked));
                WriteClientOnlyProperty("chkpa", CalculateImageAlt(CheckBoxState.Partial));
            }
            // the client works with these values in true/false form, so send them as json.
            WriteClientOnlyProperty("chkdt", BaseGrid.JavaScriptSerializer.Serialize(true));
            WriteClientOnlyProperty("chkdf", BaseGrid.JavaScriptSerializer.Serialize(false));
            
            // The row total is sent even though changes to it are not state-tracked; with no rows
            // counted the client receives -1.
            WriteClientOnlyProperty("tr", this.TotalRows);
            // The client receives only whether the mode is TriState, not the full mode.
            WriteClientOnlyProperty("tri", this.HeaderCheckBoxMode == CheckBoxMode.TriState);
            WriteClientOnlyProperty("cct", this.CellText);
        }

        /// <summary>
        /// Saves view state.
        /// </summary>
        protected override object SaveViewState()
        {
            // Four entries in a fixed order that LoadViewState reads by index: base state, check
            // box state, CheckedCount and PartialCount; reading CheckBox here creates the check
            // box if none exists yet.
            return new ArrayList { base.SaveViewState(), ((IStateManager)CheckBox).SaveViewState(), this.CheckedCount, this.PartialCount };
        }

        /// <summary>
        /// Loads view state.
        /// </summary>
        protected override void LoadViewState(object savedState)
        {
            // Raised before any count is restored so the count setters skip their partial and
            // unchecked recomputation and pass that suppression to the twin.
            this._loadingViewState = true;
            ArrayList list = (ArrayList)savedState;
            base.LoadViewState(list[0]);
            if (list[1] != null)
                ((IStateManager)CheckBox).LoadViewState(list[1]);
            // Counts restored through their setters still mirror to the twin; CheckedCount is
            // restored before PartialCount, matching the save order.
            if (list[2] != null)
            {
                this.CheckedCount = (int)list[2];
            }
            if (list[3] != null)
            {
                this.PartialCount = (int)list[3];
            }
            this._loadingViewState = false;
        }

        /// <summary>
        /// Starts view state tracking for the field and its check box.
        /// </summary>
        protected override void TrackViewState()
        {
            base.TrackViewState();
            // Only an existing check box starts tracking here; one created later by the CheckBox
            // getter is not tracked by this call.
            if (this._checkbox != null)
                ((IStateManager)this._checkbox).TrackViewState();
        }

        /// <summary>
        /// Used for key data state tracking, we don't track total rows as it will cause a reset on that count each update.
        /// </summary>
        /// <param name="id">The parameter ID for the data.</param>
        /// <param name="value">The value associated with the parameter ID.</param>
        protected override void OnPropertyChange(string id, object value)
        {
            // we want to ignore the row count as a tracked change, so don't do any state tracking there
            if (id != TOTAL_ROWS_PROP)
                base.OnPropertyChange(id, value);
        }

        #endregion

    }
}
