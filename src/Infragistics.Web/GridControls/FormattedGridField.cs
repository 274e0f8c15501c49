/*
 * Grid field base that adds a display format string, a multiline switch and an HTML-encoding
 * switch, each kept in the field's property bag under its own key. Each setter also pushes the new
 * value to the grid's counterpart field with the same key, so a column and its paired entry stay
 * in step. CopyPropertiesTo carries the three settings on after the base copy. FormattedString
 * turns a cell value into display text, trying FormatValue first and falling back to a short date
 * or ToString.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using Infragistics.Shared;
using System.Web.UI.Design;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Hidden from the property browser and from editor completion; BoundDataField derives from it.
	/// </summary>
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class FormattedGridField : GridField
	{
		#region Members

		/// <summary>
		/// Property-bag key for DataFormatString; the three keys must stay distinct or the settings
		/// would overwrite each other.
		/// </summary>
		const string FormatProp = "FGF0";

		const string EnableMultilineProp = "FGF1";

		const string HtmlEncodeProp = "FGF2";

		#endregion // Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="FormattedGridField"/> class.
		/// </summary>
		public FormattedGridField() : base() 
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FormattedGridField"/> class.
		/// </summary>
		/// <param name="trackViewState">If true the field will be tracking viewstate.</param>
		public FormattedGridField(bool trackViewState) : base( trackViewState ) 
		{
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns/sets the data format.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("WDG_GF_Format")]
		public virtual string DataFormatString
		{
            get {
                // The empty-string default means no format; BoundDataField.FormatValue then skips
                // string.Format.
                return this.GetValue(FormatProp, string.Empty);
            }
			set
			{
                this.SetValue(FormatProp, value, string.Empty);
                // With no grid there is no counterpart, so only this field changes.
                if (Grid != null)
                {
                    FormattedGridField otherField = null;

                    // If the grid keeps internal columns and this field is in its columns, the
                    // counterpart is the internal column with the same key. Otherwise a field in
                    // Columns maps to the Fields entry with the same key, but only when Fields is
                    // non-empty.
                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                        otherField = Grid.FindInternalColumn(this.Key) as FormattedGridField;
                    else
                        if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                            otherField = Grid.Fields.FromKey(this.Key) as FormattedGridField;

                    // Assigning through the property runs the counterpart's own setter, so its
                    // grid lookup runs as well.
                    if (otherField != null)
                        otherField.DataFormatString = value;
                }
			}
		}

		/// <summary>
		/// Defines whether to allow multiline text.
		/// </summary>
		[DefaultValue(false)]
        [LocalizedDescription("WDG_GF_EnableMultiline")]
		public virtual bool EnableMultiline
		{
			get
			{
                return this.GetValue(EnableMultilineProp, false);
			}
			set
			{
                this.SetValue(EnableMultilineProp, value, false);
                if (Grid != null)
                {
                    FormattedGridField otherField = null;

                    if ( Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                        otherField = Grid.FindInternalColumn(this.Key) as FormattedGridField;
                    else
                        if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0 )
                            otherField = Grid.Fields.FromKey(this.Key) as FormattedGridField;

                    if (otherField != null)
                        otherField.EnableMultiline = value;
                }
			}
		}

		/// <summary>
		/// Defines whether to HTMLEncode the rendered text.
		/// </summary>
		[DefaultValue(true)]
        [LocalizedDescription("WDG_GF_HtmlEncode")]
		public virtual bool HtmlEncode
		{
			get
			{
                // Defaults to true, so rendered text is encoded unless this is switched off.
                return this.GetValue(HtmlEncodeProp, true);
			}
			set
			{
                this.SetValue(HtmlEncodeProp, value, true);
                if (Grid != null)
                {
                    FormattedGridField otherField = null;

                    if (Grid.HasColumnsInternal && Grid.ColumnsContains(this))
                        otherField = Grid.FindInternalColumn(this.Key) as FormattedGridField;
                    else
                        if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
                            otherField = Grid.Fields.FromKey(this.Key) as FormattedGridField;

                    if (otherField != null)
                        otherField.HtmlEncode = value;
                }
			}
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

        /// <summary>
        /// track reaches only the base copy; the three settings go through their setters, which
        /// also update the target's grid counterpart.
        /// </summary>
        internal override void CopyPropertiesTo(ControlDataField field, bool track)
        {
            base.CopyPropertiesTo(field, track);

			FormattedGridField cdfField = field as FormattedGridField;
            if (cdfField != null)
            {
                cdfField.DataFormatString = DataFormatString;
                cdfField.EnableMultiline = EnableMultiline;
                cdfField.HtmlEncode = HtmlEncode;
            }
        }

		#endregion // ControlDataField Methods

		#region GridField Methods

        protected internal override string FormattedString(object value)
        {
            // In BoundDataField a null result means there was no value or the formatted text
            // equals value.ToString().
            string s = FormatValue(value);
            // For DateTime and nullable DateTime columns a null result becomes a short date. For
            // other types a null result falls through to value.ToString(), so a string-typed
            // column holding a DateTime shows the full ToString text rather than the "d" form.
            if (null != s || Type.FullName == "System.DateTime" || Type.FullName == typeof(System.Nullable<System.DateTime>).FullName)
            {
                if (value != null)
                {
                    if (null == s)
                    {
                        if (value is DateTime)
                        {
                            s = ((DateTime)value).ToString("d"); // WICPP-273
                        }
                        else
                        {
                            s = value.ToString(); 
                        }
                    }
                } else if (null == value && s == null)
                {
                    // No branch leaves s null, so callers always get a string, empty when there is
                    // no value.
                    s = string.Empty;
                }
            } else if (null != value)
            {
                s = value.ToString();
            } else
            {
                s = string.Empty;
            }
            return s;
        }

        protected override void SaveClientProperties()
        {
            base.SaveClientProperties();
            // Written after the base client properties, so the client also receives the format
            // string under "cf".
            this.WriteClientOnlyProperty( "cf", this.DataFormatString );
        }

		#endregion // GridField Methods

		#endregion // Methods
	}
}
