using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;
using System.Runtime.Versioning;

namespace Infragistics.Web.UI.GridControls
{
	public class BoundDataField : FormattedGridField
	{
		#region Members

        const string DataFieldNameProp = "BDF0";

		const string DataTypeProp = "BDF3";

        private Framework.Data.DataField _dataField;

		#endregion // Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="BoundDataField"/> class.
		/// </summary>
		public BoundDataField() : base() 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BoundDataField"/> class.
		/// </summary>
		/// <param name="trackViewState">If true the field will be tracking viewstate.</param>
		public BoundDataField(bool trackViewState) : base( trackViewState ) 
		{
        }
		#endregion // Constructor

		#region Base Class Property Overrides

		/// <summary>
		/// Returns/sets the data format.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("WDG_GF_Format")]
		public override string DataFormatString
		{
			get { return base.DataFormatString; }
			set { base.DataFormatString = value; }
		}

		#endregion // Base Class Property Overrides

		#region Properties

        /// <summary>
        /// Specifies the name of the underlying data field generated.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The DataFieldName and the Editor properties affect both Update and rendering of the field value.</para>
        /// </remarks>
        /// <seealso cref="BaseDataBoundControl.CustomInputControls"/>
        [DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_WDG_BDF_DataFieldName")]
        public string DataFieldName
        {
            get
            {
                // An empty stored name falls back to the column key, so an unset DataFieldName
                // binds to the data field with the same key.
                string name = GetValue(DataFieldNameProp, string.Empty);
                if (name.Length == 0)
                    name = this.Key;
                return name;
            }
            set
            {
                SetValue(DataFieldNameProp, value, string.Empty);
                if (Grid != null)
                {
                    BoundDataField otherField = null;
                    // The matching object in the other collection, columns or fields, gets the
                    // same value so both copies stay in sync; the nested set runs this check again
                    // for that object.
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                        otherField = Grid.FindInternalColumn(this.Key) as BoundDataField;
                    else
                        if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                            otherField = Grid.Fields.FromKey(this.Key) as BoundDataField;

                    if (otherField != null)
                        otherField.DataFieldName = value;
                }
            }
        }

        /// <summary>
        /// Indicates the underlying data source field/property.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public Infragistics.Web.UI.Framework.Data.DataField DataSourceField
        {
            get { return _dataField; }
            set
            {
                _dataField = value;
                // The stored field name follows the data source field, and is reset to empty when
                // the field is null.
                if (_dataField == null)
                    SetValue(DataFieldNameProp, string.Empty, string.Empty);
                else
                    SetValue(DataFieldNameProp, _dataField.Name, string.Empty);

                if (Grid != null )
                {
                    BoundDataField otherField = null;

                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                        otherField = Grid.FindInternalColumn(this.Key) as BoundDataField;
                    else
                        if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                            otherField = Grid.Fields.FromKey(this.Key) as BoundDataField;
                        else
                            if (Grid.Fields.Contains(this) && Grid.Columns.Count > 0)
                                otherField = Grid.Columns.FromKey(this.Key) as BoundDataField;

                    // A field held in the internal column list maps back to the public column,
                    // overriding the choice made above.
                    if (Grid.HasColumnsInternal && Grid.ColumnsInternalContains(this))
                        otherField = Grid.FindColumn(this.Key) as BoundDataField;

                    if (otherField != null)
                        otherField._dataField = value;
                }
            }
        }

        /// <summary>
		/// Generated data field type. Editor affects update. FormatString affects rendering.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_BDF_P_DataType")]
		[Editor("Infragistics.Web.UI.Design.DataTypeEditor, Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public virtual string DataType
		{
			get
			{
                return this.GetValue(DataTypeProp, string.Empty);
			}
			set
			{
                this.SetValue(DataTypeProp, value);
			}
		}

        /// <summary>
        /// Returns/sets the <see cref="Type"/> via schema resolution or BoundDataField.DataType.
        /// </summary>
        /// <value></value>
        public override Type Type
        {
            get
            {
                Type type = null;
                // A type other than string is treated as set explicitly; string counts as unset
                // and lets schema and DataType take over.
                if (base.Type != typeof(string))
                    return base.Type;

                if (DataSourceField != null) // Prefer the datafield from the DataChanged event to the DataType property.
                    return DataSourceField.Type;

                if (!String.IsNullOrEmpty(DataType))
                {
                    // Type.GetType needs a name it can resolve, such as "System.Int32"; an unknown
                    // name falls through to the base type.
                    type = Type.GetType(DataType);
                    if (type != null)
                        return type;
                }
                return base.Type;
            }
            set { base.Type = value; }
        }

        internal Type TypeResolved
        {
            get
            {
                if (base.Type != typeof(string))
                    return base.Type;

                if (DataSourceField != null) // Prefer the datafield from the DataChanged event to the DataType property.
                    return DataSourceField.Type;

                if (!String.IsNullOrEmpty(DataType))
                    return Type.GetType(DataType);

                if (Grid != null )
                {
                    Infragistics.Web.UI.Framework.Data.DataFieldCollection coll = Grid.GetDataView().DataAdapter.Schema;
                    // The schema is initialised when missing, and coll is read again afterwards
                    // so the lookup below uses the new schema.
                    if (coll == null)
                    {
                        Grid.GetDataView().DataAdapter.InitSchema(new DataSourceSelectArguments());
                        coll = Grid.GetDataView().DataAdapter.Schema;
                    }

                        if (coll != null)
                        {
                            Infragistics.Web.UI.Framework.Data.DataField @field = coll.Find(this.DataFieldName, true);
                            if (@field != null)
                                return @field.Type;
                        }
                }
                return base.Type;
            }
        }

		/// <summary>
		/// Returns true if null values are allowed. Based on schema.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool AllowDBNulls
		{
			get { return DataSourceField != null && DataSourceField.AllowDBNull; }
		}

		/// <summary>
		/// Read-only. Returns true if the field is nullable.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public override bool IsNullable
		{
			get { return base.IsNullable || AllowDBNulls; }
		}

		#endregion // Properties

		#region Methods

		#region ControlDataField Methods

        /// <summary>
        /// Copies the properties of the ControlDataField to the another ControlDataField object given.
        /// </summary>
        /// <param name="field">The field which got its property values assigned from the passed ControlDataField.</param>
        public override void CopyPropertiesTo(ControlDataField field)
        {
            CopyPropertiesTo(field, true);
        }

        internal override void CopyPropertiesTo(ControlDataField field, bool track)
        {
            base.CopyPropertiesTo(field, track);

            BoundDataField bdf = field as BoundDataField;
            if (bdf != null)
            {
                bdf.DataFormatString = DataFormatString;
                bdf.DataFieldName = DataFieldName;
                // DataType is only assigned when it differs, so an unchanged value is not written
                // into the target's state.
                if (bdf.DataType != DataType)
                    bdf.DataType = DataType;
            }
        }

        #endregion // ControlDataField

        #region GridField Methods

        protected override void SaveClientProperties()
        {
            base.SaveClientProperties();
            this.WriteClientOnlyProperty("dfn", DataFieldName);
        }

        /// <summary>
        /// Returns a String formatted value.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <returns>A formatted string for display.</returns>
        /// <remarks>
        /// <para class="body">
        /// The FormatString, HTMLEncode and Converters determine the actual formatted display value.
        /// </para>
        /// </remarks>
        /// <seealso cref="LabelControlStringConverter"/>
        /// <seealso cref="DateStringConverter"/>
        /// <seealso cref="BoooleanTextConverter"/>
        /// <seealso cref="BooleanTextValueConverter"/>
        /// <seealso cref="HtmlEncode"/>
        public override string FormatValue(object value)
        {
            return FormatValue(value, true);
        }

        internal override string FormatValue(object value, bool htmlEncode)
        {
            string s = base.FormatValue(value, htmlEncode);
            if (s == null)
            {
                if (value != null)
                {
                    if (DataFormatString.Length > 0)
                    {
                        // A format string wins over the DateTime and byte[] defaults.
                        s = string.Format(DataFormatString, value);
                    }
                    else if (value is DateTime)
                    {
                        // "d" is the short date pattern of the current culture, for example
                        // 3/5/2024 under en-US.
                        s = ((DateTime)value).ToString("d");
                    }
                    else if (value is byte[])
                    {
                        byte[] data = (byte[])value;
                        // Bytes become uppercase hex with no separators, for example { 0x0A, 0xFF
                        // } gives "0x0AFF".
                        s = "0x" + BitConverter.ToString(data).Replace("-", string.Empty);
                    }
                    else
                        s = value.ToString();
                }
                // Encoding comes before the line break replacement, so the inserted br tags are
                // not escaped.
                if (htmlEncode && HtmlEncode && s != null)
                    s = System.Web.HttpUtility.HtmlEncode(s);
                if (EnableMultiline && s != null)
                    s = s.Replace("\n", "<br />");
                // Null means the display text equals value.ToString(), so callers fall back to the
                // raw value; dates keep their text because their default display differs from
                // ToString.
                if (s != null && value != null && this.Type != typeof(System.DateTime) &&
                    this.Type != typeof(System.Nullable<System.DateTime>) && s.Equals(value.ToString()) )
                { // WICPP-293 : Return null because the formatted value is equal to the actual value.
                    s = null;
                }
            }
            return s;
        }

		#endregion // GridField Methods

		#region ViewState

		/// <summary>
		/// Saves the field properties state to the viewstate.
		/// </summary>
		protected override object SaveViewState()
		{
			ArrayList viewState = new ArrayList();

			viewState.Add( base.SaveViewState() );

			// Data field state is only kept when data view state is enabled; slot 1 is always
			// written so LoadViewState can read it by index.
			if ( Grid != null && Grid.EnableDataViewState )
				viewState.Add( (this._dataField == null) ? null : ((System.Web.UI.IStateManager)DataSourceField).SaveViewState() );
			else
				viewState.Add( null );

			return viewState;
		}

		/// <summary>
		/// Restoresthe field properties state from the viewstate.
		/// </summary>
		protected override void LoadViewState(object state)
		{
			ArrayList states = (ArrayList)state;

			base.LoadViewState( states[0] );

			// The restored field goes through the DataSourceField setter, which also resets the
			// stored name and updates the mirrored column.
			if (states[1] != null && Grid != null && Grid.EnableDataViewState )
			{
                Framework.Data.DataField dataField = new Framework.Data.DataField();

				((System.Web.UI.IStateManager)dataField).LoadViewState( states[1] );
                
                this.DataSourceField = dataField;
			}
		}

		#endregion // ViewState

		#endregion // Methods
    }

    public static class DictionarySerialization
    {
        public static T GetValue<T>(object dictionary, string name)
        {
            return DictionarySerialization.GetValue<T>(dictionary as IDictionary<string, object>, name);
        } // T GetValue<T>(object, string)

        /// <summary>
        /// A missing key, or a dictionary that is null or of another type, returns default(T); a
        /// value of the wrong type throws InvalidCastException on the cast.
        /// </summary>
        public static T GetValue<T>(IDictionary<string, object> dictionary, string name)
        {
            if (dictionary != null && dictionary.ContainsKey(name))
            {
                return (T)dictionary[name];
            }
            return default(T);
        } // T GetValue<T>(IDictionary<string, object>, string)
    }
}
