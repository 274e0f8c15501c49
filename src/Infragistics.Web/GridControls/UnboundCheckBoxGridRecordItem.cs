using System;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// An unbound grid record item for a checkbox field.
    /// </summary>
    public class UnboundCheckBoxGridRecordItem : UnboundGridRecordItem
    {
        private const string VALUE_PROP = "ur0";
        #region Constructors

        /// <summary>
		/// Creates an instance of the UnboundCheckBoxGridRecordItem class.
		/// </summary>
		/// <param name="ownerCollection">Specifies the GridRecordItemCollection to which the item belongs</param>
		public UnboundCheckBoxGridRecordItem(GridRecordItemCollection ownerCollection) : base(ownerCollection)
		{
		}

        #endregion //Constructors

        #region Methods

		#region Column

		/// <summary>
		/// Gets the column of the cell.
		/// </summary>
		public UnboundCheckBoxField Column
        {
			get
            {
				// Looks up the field by this item's Index, so the item's position must match the
				// field's position in Grid.Fields.
				return Grid.Fields[Index] as UnboundCheckBoxField;
			}
		}
		#endregion // Column

		#region Value
        /// <summary>
        /// Gets or sets the value for the RecordItem.  If adjusting the value, this also adjusts the CheckedCount and PartialCount on the associated UnboundCheckBoxField for performance.
        /// </summary>
        public override object Value
        {
            get
            {
                object result = null;

                // Row index -1 is the insert row, which never carries a value.
                if (Row.Index == -1) // This is the InsertRow
                    return null;

                string rowid = this.Row.IDPairString;
                string key = Column.Key;
                bool xor = Column.HeaderChecked;

                // While the header is definitely True or False and the mode is not Off, every row
                // reports the header value and stored row values are ignored.
                if (Column.HeaderCheckedInternal != DefaultableBoolean.NotSet &&
                    Column.HeaderCheckBoxMode != CheckBoxMode.Off)
                    result = xor;
                else
                {
                    System.Collections.Generic.Dictionary<string, object> record = Grid.GetDataView() != null ? (System.Collections.Generic.Dictionary<string, object>)Grid.GetDataView().UnboundValues[rowid] : null;

                    if (record != null && record.ContainsKey(key))
                        result = record[key];
                    else if (Grid != null && Grid.EnableDataViewState)
                        result = base.Value;
                    else if (record == null || record.ContainsKey(key) == false)
                    {
                        // With no stored value and no data view state, Off reads as false and the
                        // other modes read as WasSetTrue.
                        switch (Column.HeaderCheckBoxMode)
                        {
                            case Infragistics.Web.UI.CheckBoxMode.Off:
                                result = false;
                                break;
                            case Infragistics.Web.UI.CheckBoxMode.BiState:
                            case Infragistics.Web.UI.CheckBoxMode.TriState:
                                result = Column.WasSetTrue;
                                break;
                        }
                    }
                    // A missing or null result reads as false, so the getter never returns partial
                    // in this branch.
                    if (result == null)
                    {
                        result = false;
                    }
                }

                return result;
            }
            set
            {
                // update the checked and partial counts based on the state change.
                bool? oldValue = (bool?)this.Value;
                bool? newValue = (bool?)value;

                Column.AdjustCheckedCountsFromRow(oldValue, newValue);

                // Counts are changed before the value is stored; a value that is not a bool or
                // null fails the cast above and leaves both unchanged.
                base.Value = value;
            }
        }


        /// <summary>
        /// Gets the design-time value for the item based upon its datatype.
        /// </summary>
        protected override object DesignTimeValue
        {
            get
            {
                return false;
            }
        }

		#endregion // Value

        #endregion // Methods
    }
}
