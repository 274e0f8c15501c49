using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Web.UI.Design;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// A grid field used to unbind data with the webdatagrid object model
    /// </summary>
    public class UnboundField : FormattedGridField
    {
        private const string DATA_TYPE_ID = "UF0";

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnboundField"/> class.
        /// </summary>
        public UnboundField()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnboundField"/> class with a boolean indcating whether view state of the field should be maintained.
        /// </summary>
        public UnboundField(bool trackViewState)
            : base(trackViewState)
        {
        }

        #endregion

        #region Properties

        #region DataType

        /// <summary>
        /// Gets or sets a object that is supported by the CLR data types that you can use within the .NET Framework that represents the data type of the field in the underlying unbound data source. 
        /// </summary>
        [DefaultValue("")]
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_BDF_P_DataType")]
        [Editor("Infragistics.Web.UI.Design.DataTypeEditor, Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public virtual string DataType
        {
            get
            {
                return GetValue(DATA_TYPE_ID, string.Empty);
            }
            set
            {
                // After storing, pushes the same DataType to the matching copy of the column and
                // refreshes the Type of the unbound field with the same Key.
                SetValue(DATA_TYPE_ID, value);

				if (Grid != null)
				{
					UnboundField @field = null;
					if( Grid.HasColumnsInternal && Grid.ColumnsContains(this) )
					{
						@field = Grid.FindInternalColumn(Key) as UnboundField;
					}
					else if (Grid.Columns.Contains(this) && Grid.Fields.Count > 0)
					{
						@field = Grid.Fields.FromKey(Key) as UnboundField;
					}

					if (@field != null)
						@field.DataType = value;

					if (Grid.UnboundFields[Key] != null)
						Grid.UnboundFields[Key].Type = Type;
				}
            }
        }

        /// <summary>
        /// Overrides the type getter to evaluate the name from the "type" string if possible
        /// </summary>
        public override Type Type
        {
            get
            {
                Type runtimeType = null;

                // If the name cannot be resolved, Type.GetType returns null and the base type is
                // used.
                if (!String.IsNullOrEmpty(this.DataType))
                {
                    runtimeType = Type.GetType(this.DataType);

                    if (runtimeType != null)
                    {
                        return runtimeType;
                    }
                }

                return base.Type;
            }
            set
            {
                // Stores the full name first so the getter resolves it later; value must not be
                // null.
                this.DataType = value.FullName;
                base.Type = value;
            }
        }

        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// This function will use this field to performar a copy actions
        /// </summary>
        public override void CopyPropertiesTo(ControlDataField field)
        {
            CopyPropertiesTo(field, true);
        }

        internal override void CopyPropertiesTo(ControlDataField field, bool track)
        {
            base.CopyPropertiesTo(field, track);
            UnboundField unboundField = field as UnboundField;
            if (unboundField != null)
            {
                unboundField.DataType = this.DataType;
            }
        }

        protected override void SaveClientProperties()
        {
            base.SaveClientProperties();
        }

        /// <summary>
        /// Formats a value according to the UnboundField's settings
        /// </summary>
        public override String FormatValue(Object value)
        {
            // A non-null text from the base is returned unchanged; only a null result falls back
            // to this formatting.
            String text = base.FormatValue(value);
            if (text == null)
            {
                // format using the DataFormatString
                if (value != null)
                {
                    if (this.DataFormatString.Length > 0)
                    {
                        text = String.Format(this.DataFormatString, value);
                    }
                    else if (value is DateTime)
                    {
                        // handle default formatting of DateTime values
                        text = ((DateTime)value).ToString("d");
                    }
                    else
                    {
                        // if no specified format, or a DateTime, then use the
                        // basic ToString to format
                        text = value.ToString();
                    }
                }

                // Html encode
                if (this.HtmlEncode && text != null)
                {
                    text = HttpUtility.HtmlEncode(text);
                }

                // Handle multi-line text
                if (this.EnableMultiline && text != null)
                {
                    text = text.Replace("\n", "<br />");
                }

                // Set to null explicitly the client formatted text
                // so as not to do duplicate server work on the client, when the formatted by default value
                // would the same as server value.
                if (text != null
                        && value != null
                        && this.Type != typeof(DateTime)
                        && this.Type != typeof(Nullable<DateTime>)
                        && text.Equals(value.ToString()))
                {
                    text = null;
                }
            }

            return text;
        }

        /// <summary>
        /// Same as FormatValue, except that HTML encoding happens only when both the argument and
        /// HtmlEncode are true.
        /// </summary>
        internal override string FormatValue(object value, bool htmlEncode)
        {
            string text = base.FormatValue(value, htmlEncode);
            if (text == null)
            {
                // format using the DataFormatString
                if (value != null)
                {
                    if (this.DataFormatString.Length > 0)
                    {
                        text = String.Format(this.DataFormatString, value);
                    }
                    else if (value is DateTime)
                    {
                        // handle default formatting of DateTime values
                        text = ((DateTime)value).ToString("d");
                    }
                    else
                    {
                        // if no specified format, or a DateTime, then use the
                        // basic ToString to format
                        text = value.ToString();
                    }
                }

                // Html encode
                if (htmlEncode && this.HtmlEncode && text != null)
                {
                    text = HttpUtility.HtmlEncode(text);
                }

                // Handle multi-line text
                if (this.EnableMultiline && text != null)
                {
                    text = text.Replace("\n", "<br />");
                }

                // Set to null explicitly the client formatted text
                // so as not to do duplicate server work on the client, when the formatted by default value
                // would the same as server value.
                if (text != null
                        && value != null
                        && this.Type != typeof(DateTime)
                        && this.Type != typeof(Nullable<DateTime>)
                        && text.Equals(value.ToString()))
                {
                    text = null;
                }
            }

            return text;
        }

        #endregion
    }
}
