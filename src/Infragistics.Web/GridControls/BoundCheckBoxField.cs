using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Persistence;

namespace Infragistics.Web.UI.GridControls
{
	#region BoundCheckBoxField
    /// <summary>
    /// The BoundCheckBoxField is similar to the BoundDataField except it checks the state of the cell value 
    /// and draws a checkbox instead of text for the cell.
    /// </summary>
	public class BoundCheckBoxField : BoundDataField, ICheckBoxField
    {
        #region Private

        // checkbox
        private GridCheckBox _checkbox;
        /// <summary>
        /// Shared by every field whose ValueConverter is null. Keep it stateless, because all such
        /// columns use this one instance.
        /// </summary>
        private static DefaultBooleanConverter _boolConverter = new DefaultBooleanConverter();
        /// <summary>
        /// Null means the shared default converter is used. The property is excluded from the
        /// persistence framework, so across postbacks it survives only through SaveViewState, as
        /// its Type plus optional state.
        /// </summary>
        private IBooleanConverter _converter;
        #endregion Private

        #region Props

        /// <summary>
        /// These are the propertyNames used for the client-only properties of this field since 
        /// holding them in a ControlDataField type object will bloat the ViewState when there are many BCBFs in the grid.
        /// </summary>
        const string CHECKED_CELLTOOLTIP_PROP = "BCBF0";
        const string UNCHECKED_CELLTOOLTIP_PROP = "BCBF1";
        const string PARTCHECKED_CELLTOOLTIP_PROP = "BCBF2";
        const string TEXT_PROP = "BCBF3";

        #endregion Props

        #region Ctor
        public BoundCheckBoxField() { }
        
        /// <summary>
        /// Provides a constructor that the Grid can use to create BoundCheckBoxFields when ViewState tracking is needed.
        /// </summary>
        /// <param name="trackViewState"></param>
        public BoundCheckBoxField(bool trackViewState) : base(trackViewState) { }
        #endregion Ctor

        #region Public

        /// <summary>
        /// Gets the GridCheckBox instance that is used to display the checkbox for the cells in this column.
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_CBF_CheckBox")]
        public GridCheckBox CheckBox
        {
            get
            {
                // Created lazily, so reading CheckBox always yields an instance. SaveViewState
                // relies on this to fill slot 1.
                if (_checkbox == null)
                    InitializeCheckbox();
                return _checkbox;
            }
        }

        /// <summary>
        /// Every call replaces _checkbox with a new GridCheckBox and copies only the three image
        /// URLs. Any other setting on the old instance is not carried over. A checkbox previously
        /// handed to another field stops being shared with this one.
        /// </summary>
        private void InitializeCheckbox()
        {
            // Without a grid, the RunBot is built from the null Grid. Otherwise the grid's own
            // RunBot is passed in.
            if (Grid == null)
            {
                // if its static...grid could be null
                GridCheckBox checkbox = new GridCheckBox(new RunBot(Grid));
                if (_checkbox != null) // if exists already...preserve its setting.
                {
                    checkbox.CheckedImageUrl = _checkbox.CheckedImageUrl;
                    checkbox.UncheckedImageUrl = _checkbox.UncheckedImageUrl;
                    checkbox.PartialImageUrl = _checkbox.PartialImageUrl;
                }
                _checkbox = checkbox;
            }
            else
            {
                GridCheckBox checkbox = new GridCheckBox(Grid != null ? Grid.RunBot : null);
                if (_checkbox != null) // if exists already...preserve its setting.
                {
                    checkbox.CheckedImageUrl = _checkbox.CheckedImageUrl;
                    checkbox.UncheckedImageUrl = _checkbox.UncheckedImageUrl;
                    checkbox.PartialImageUrl = _checkbox.PartialImageUrl;
                }
                _checkbox = checkbox;
            }
        }

        /// <summary>
        /// Returns or sets the ToolTip text that will be rendered for the checkbox when it is checked.
        /// </summary>
        [LocalizedDefaultValue("LDV_WDG_CBF_ToolTipChecked")]
        [LocalizedDescription("LD_WDG_CBF_ToolTipChecked")]
        [LocalizedCategory("LC_Appearance")]
        public string ToolTipChecked
        {
            get
            {
                // Falls back to the localized resource text, so an unset tooltip still renders
                // text.
                return GetValue(CHECKED_CELLTOOLTIP_PROP, SR.GetString("LDV_WDG_CBF_ToolTipChecked"));
            }
            set
            {
                SetValue(CHECKED_CELLTOOLTIP_PROP, value);

                // Mirrors the value onto the grid's counterpart BoundCheckBoxField with the same
                // Key, so the copy used for rendering stays in step with this one. A counterpart
                // that is not a BoundCheckBoxField is ignored.
                if (Grid != null)
                {
                    BoundCheckBoxField @field = null;
                    // First case: this column belongs to grid columns that hold the internal
                    // column objects, so the internal column is looked up. Second case: this
                    // object is a user column and the Fields collection has entries, so the field
                    // is looked up.
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as BoundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as BoundCheckBoxField;
                    }
                    if (@field != null)
                    {
                        @field.ToolTipChecked = value;
                    }
                }
            }

        }

        /// <summary>
        /// Returns or sets the ToolTip text that will be rendered for the checkbox when it is in a partially checked state.
        /// </summary>
        [LocalizedDefaultValue("LDV_WDG_CBF_ToolTipPartial")]
        [LocalizedDescription("LD_WDG_CBF_ToolTipPartial")]
        [LocalizedCategory("LC_Appearance")]
        public string ToolTipPartial
        {
            get
            {
                // Falls back to the localized resource text when unset.
                return GetValue(PARTCHECKED_CELLTOOLTIP_PROP, SR.GetString("LDV_WDG_CBF_ToolTipPartial"));
            }
            set
            {
                SetValue(PARTCHECKED_CELLTOOLTIP_PROP, value);

                // Mirrors onto the counterpart column or field with the same Key, as
                // ToolTipChecked does.
                if (Grid != null)
                {
                    BoundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as BoundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0) 
                    {
                        @field = Grid.Fields.FromKey(Key) as BoundCheckBoxField;
                    }
                    if (@field != null)
                    {
                        @field.ToolTipPartial = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns or sets the ToolTip text that will be rendered for the checkbox when it is unchecked.
        /// </summary>
        [LocalizedDefaultValue("LDV_WDG_CBF_ToolTipUnchecked")]
        [LocalizedDescription("LD_WDG_CBF_ToolTipUnchecked")]
        [LocalizedCategory("LC_Appearance")]
        public string ToolTipUnchecked
        {
            get
            {
                // Falls back to the localized resource text when unset.
                return GetValue(UNCHECKED_CELLTOOLTIP_PROP, SR.GetString("LDV_WDG_CBF_ToolTipUnchecked"));
            }
            set
            {
                SetValue(UNCHECKED_CELLTOOLTIP_PROP, value);
                // Mirrors onto the counterpart column or field with the same Key, as
                // ToolTipChecked does.
                if (Grid != null)
                {
                    BoundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as BoundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as BoundCheckBoxField;
                    }
                    if (@field != null)
                    {
                        @field.ToolTipUnchecked = value;
                    }
                }
            }
        }

        /// <summary>
        /// Indicates a text value that will be rendered along with the cell.
        /// </summary>
        [DefaultValue("")]
        [LocalizedDescription("LD_WDG_CBF_Text")]
        [LocalizedCategory("LC_Appearance")]
        public string CellText
        {
            get
            {
                // Defaults to an empty string, so no extra text is rendered unless one is set.
                return GetValue(TEXT_PROP, string.Empty);
            }
            set
            {
                SetValue(TEXT_PROP, value, string.Empty);
                // Mirrors onto the counterpart column or field with the same Key, as
                // ToolTipChecked does.
                if (Grid != null)
                {
                    BoundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as BoundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as BoundCheckBoxField;
                    }
                    if (@field != null)
                    {
                        @field.CellText = value;
                    }
                }
            }
        }

        /// <summary>
        /// Returns or sets an object used to convert the value of the cell in the value store to a boolean value. Set to null to use the DefaultBooleanConverter.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        [Framework.Persistence.PersistenceIgnore]
        [LocalizedDescription("LD_WDG_CBF_Converter")]
        [LocalizedCategory("LC_Appearance")]
        public IBooleanConverter ValueConverter
        {
            get
            {
                return _converter;
            }
            set
            {
                // Held only in this field, not in the property bag.
                _converter = value;

                if (Grid != null)
                {
                    BoundCheckBoxField @field = null;
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                    {
                        @field = Grid.FindInternalColumn(Key) as BoundCheckBoxField;
                    }
                    else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                    {
                        @field = Grid.Fields.FromKey(Key) as BoundCheckBoxField;
                    }
                    if (@field != null)
                    {
                        // Assigns the counterpart's backing field directly, so the counterpart's
                        // setter and its own mirroring do not run.
                        @field._converter = value;
                    }
                }
            }
        }
        #endregion Public

        #region Overrides

        /// <summary>
        /// DataFormatString's are not supported in the BCBF.
        /// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string DataFormatString { get { return ""; } }
        
        /// <summary>
        /// The HtmlEncode property is not meaingful for the BCBF since no text is displayed for the cell.
        /// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool HtmlEncode { get { return true; } }

        /// <summary>
        /// The EnableMultiline property does not apply to the BCBF since it can only be rendered on a
        /// single line.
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
        #endregion Overrides

		#region ICheckboxField implementation

		#region CalculateState
		/// <summary>
		/// This is called by the grid during rendering and asks checkbox fields to determine the 
		/// appropriate virutal state for the cell based on its value.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public CheckBoxState CalculateState(object value)
		{
			// Partial is the fallback for values the converter reports as neither true nor false.
			// With the default converter, null, 1 or "yes" all end up Partial.
			CheckBoxState state = CheckBoxState.Partial;

            IBooleanConverter cboxconverter = _converter == null ? _boolConverter : _converter;

			// IsTrue is tested first, so a converter that answers true to both checks yields
			// Checked.
			if (cboxconverter.IsTrue(value))
			{
				state = CheckBoxState.Checked;
			}
			else if (cboxconverter.IsFalse(value))
			{
				state = CheckBoxState.Unchecked;
			}

			return state;
		}

		#endregion CalculateState

		#region CalculateImageUrl
        /// <summary>
        /// Returns the url to the image that should be rendered for the state.
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public string CalculateImageUrl(CheckBoxState state)
        {
            // Goes through CheckBox, which creates the checkbox if none exists yet.
            return this.CheckBox.GetRenderImageUrl(state);
        }
		#endregion CalculateImageUrl

		#region CalculateImageTooltip
        /// <summary>
        /// Returns the alternate text that should be rendered for the image of the state.
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public string CalculateImageAlt(CheckBoxState state)
        {
            switch (state)
            {
                case CheckBoxState.Checked:
                    return ToolTipChecked;
                case CheckBoxState.Unchecked:
                    return ToolTipUnchecked;
                case CheckBoxState.Partial:
                    return ToolTipPartial;
                default:
                    // Any state outside the three known ones gets empty alt text.
                    return "";
            }
        }
		#endregion CalculateImageTooltip

		#region CopyPropertiesTo
        /// <summary>
        /// Called by the Grid when the fields collection is defined by the user but no columns collection has been
        /// defined. In this case, the Grid creates "real" column objects for the fields in the fields collection so 
        /// that views can be generated based on these field types.
        /// </summary>
        public override void CopyPropertiesTo(ControlDataField field)
        {
            // The public overload always copies with view state tracking on.
            this.CopyPropertiesTo(field, true);
        }
		internal override void CopyPropertiesTo(ControlDataField field, bool track)
        {
            base.CopyPropertiesTo(field, track);

            BoundCheckBoxField target = field as BoundCheckBoxField;
            if (target != null)
            {
                // Uses the public setters, so each value is also mirrored onto the target's own
                // counterpart when the target has a grid.
                target.ToolTipChecked = this.ToolTipChecked;
                target.ToolTipUnchecked = this.ToolTipUnchecked;
                target.ToolTipPartial = this.ToolTipPartial;
                target.CellText = CellText;
                // Ensures this field has a checkbox before sharing it. The target receives the
                // same instance, not a copy, so image URL changes on either field show on both.
                this.InitializeCheckbox();
                target._checkbox = this._checkbox;
                // The converter instance is shared as well, not cloned.
                target.ValueConverter = ValueConverter;
            }
        }
		#endregion CopyPropertiesTo

		#endregion ICheckboxField implementation

		#region Client properties

        /// <summary>
        /// When the grid is rendered on the client, this method is called to allow the field to 
        /// save its view state as client properties in the markup.
        /// </summary>
        protected override void SaveClientProperties()
        {
            base.SaveClientProperties();

            // Marks the field as a checkbox column for the client script.
            WriteClientOnlyProperty("chk", "1");

            // Image URLs and alt texts are written only when a grid is attached. The converter
            // defaults and cell text below are written in every case.
            if (this.Grid != null)
            {
                // notify the client that the field is still using the checkboxes defined on the client
                WriteClientOnlyProperty("chkcu", this.CalculateImageUrl(CheckBoxState.Checked));
                WriteClientOnlyProperty("chkuu", this.CalculateImageUrl(CheckBoxState.Unchecked));
                WriteClientOnlyProperty("chkpu", this.CalculateImageUrl(CheckBoxState.Partial));

                WriteClientOnlyProperty("chkca", CalculateImageAlt(CheckBoxState.Checked));
                WriteClientOnlyProperty("chkua", CalculateImageAlt(CheckBoxState.Unchecked));
                WriteClientOnlyProperty("chkpa", CalculateImageAlt(CheckBoxState.Partial));
            }

            IBooleanConverter converter = this._converter == null ? _boolConverter : this._converter;

            // JSON-serialized so the client receives typed values. With the default converter
            // these are the literals true and false.
            WriteClientOnlyProperty("chkdt", BaseGrid.JavaScriptSerializer.Serialize(converter.DefaultTrueValue));
            WriteClientOnlyProperty("chkdf", BaseGrid.JavaScriptSerializer.Serialize(converter.DefaultFalseValue));

            WriteClientOnlyProperty("cct", this.CellText);
        }
		#endregion Client properties

		#region ViewState

		#region SaveViewState
        /// <summary>
        /// Saves the view state of the columns checkbox
        /// </summary>
        /// <returns></returns>
        protected override object SaveViewState()
        {
            // Slot layout: [0] base state, [1] checkbox state, [2] converter Type only when a
            // converter is set, [3] converter state only when it implements IStateManager.
            // LoadViewState reads by these positions, so the order must not change.
            System.Collections.ArrayList state = new System.Collections.ArrayList();

            state.Add(base.SaveViewState());

            // Reading CheckBox creates the checkbox if needed, so slot 1 is always present.
            state.Add(((IStateManager)this.CheckBox).SaveViewState());

            if (_converter != null)
            {
                // Only the Type is stored. On load the converter is rebuilt with
                // Activator.CreateInstance, so it needs a public parameterless constructor.
                state.Add(_converter.GetType());

                if (_converter is IStateManager)
                    state.Add(((IStateManager)_converter).SaveViewState());
            }

            return state;
        }

		#endregion SaveViewState

		#region LoadViewState
        /// <summary>
        /// Reloads the state of the columns checkbox.
        /// </summary>
        /// <param name="savedState"></param>
        protected override void LoadViewState(object savedState)
        {
            System.Collections.ArrayList state = (System.Collections.ArrayList)savedState;

            base.LoadViewState(state[0]);

            // Null when the checkbox had nothing to save.
            if (state[1] != null)
            {
                ((IStateManager)this.CheckBox).LoadViewState(state[1]);
            }

            // A count above 2 means a converter was set when the state was saved.
            if (state.Count > 2)
            {
                Type type = state[2] as Type;
                // Assigned through the setter, so the counterpart column or field receives the
                // re-created converter too.
                this.ValueConverter = Activator.CreateInstance(type) as IBooleanConverter;

                // Slot 3 exists only when the saved converter implemented IStateManager, so the
                // cast matches what was saved.
                if (state.Count > 3)
                    ((IStateManager)this.ValueConverter).LoadViewState(state[3]);
            }
        }
		#endregion LoadViewState

		#region TrackViewState
        /// <summary>
        /// Called when view state should be tracked.
        /// </summary>
        protected override void TrackViewState()
        {
            base.TrackViewState();

            // Only a checkbox that already exists starts tracking here.
            if (_checkbox != null)
                ((IStateManager)_checkbox).TrackViewState();

            if (_converter != null && _converter is IStateManager)
                ((IStateManager)_converter).TrackViewState();
        }
		#endregion TrackViewState

		#endregion ViewState
    }
	#endregion

	#region DataGridAutoPostBackFlags
	///<summary>
	/// The DataGridAutoPostBackFlags class flags are bit flags used to indicate when the TwoWayRenderer should cause auto postbacks.
	/// </summary>
	public class DataGridAutoPostBackFlags : ObjectBase
	{
		#region Member Variables
		/// <summary>
		/// Short key keeps the stored view state small.
		/// </summary>
		private const string HeaderCheckBoxCheckedID = "af0";
		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Initializes an instance of the the DataGridAutoPostBackFlags class.
		/// </summary>
		/// <param name="trackViewState">The track view state.</param>
		public DataGridAutoPostBackFlags(bool trackViewState)
			: base(trackViewState)
		{
		}
		#endregion Constructor

		#region Public Properties
		/// <summary>
		/// Indicates whether or not the header checkbox is checked.
		/// </summary>
		[LocalizedDescription("LD_UnboundCheckbox_HeaderChecked")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool HeaderCheckBoxChecked
		{
			get
			{
				return base.GetValue(HeaderCheckBoxCheckedID, false);
			}
			set
			{
				base.SetValue(HeaderCheckBoxCheckedID, value);
			}
		}
		#endregion
		
		#region ObjectBase Overrides
		/// <summary>
		/// Returns false if there is data defined in any of the flags.
		/// </summary>
		public override bool IsEmpty
		{
			get
			{
				// HeaderCheckBoxChecked is the only flag, so the object is empty exactly when it
				// is false.
				return !this.HeaderCheckBoxChecked;
			}
		}

		/// <summary>
		/// Returns a short text indicating whether any of the flags hold data.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (this.IsEmpty)
				return string.Empty;

			string text = SR.GetString("LD_HasData");
			// Uses the fixed English text when the resource is missing or empty.
			if (text != null && text.Length != 0)
				return text;

			return "(Has Data)";
		}
		#endregion ObjectBase Overrides
	}
	#endregion DataGridAutoPostBackFlags
	
	#region DefaultBooleanConverter
    /// <summary>
    /// The object converts about of the string representations "true" and "false"
    /// to their boolean counterparts.
    /// </summary>
	public class DefaultBooleanConverter : IBooleanConverter
    {
        #region IBooleanConverter Members

        /// <summary>
        /// Returns true if the value is a string and evaluates to true via Boolean.TryParse
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsTrue(object value)
        { 
            bool intValue;

            // Parses value.ToString(), so both a bool true and the string " True " count as true.
            // Numbers such as 1 and words such as "yes" fail to parse and return false.
            if (value != null && Boolean.TryParse(value.ToString(), out intValue))
                return intValue;

            return false;
        }

        /// <summary>
        /// Returns true if the value is a string and evaluates to false via Boolean.TryParse
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool IsFalse(object value)
        {
            bool intValue;

            // True only for a value that parses to false. Null and unparsable input are neither
            // true nor false, which CalculateState turns into Partial.
            return (value != null && Boolean.TryParse(value.ToString(), out intValue) == true && intValue == false);
        }

        /// <summary>
        /// Returns true
        /// </summary>
        public object DefaultTrueValue
        {
            // Boxed bool, serialized to the client as the JSON literal true.
            get { return true; } 
        }

        /// <summary>
        /// Returns false
        /// </summary>
        public object DefaultFalseValue
        {
            get { return false; }
        }

        #endregion
    }
	#endregion
}
