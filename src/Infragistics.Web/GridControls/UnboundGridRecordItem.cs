using System;
using System.Collections.Generic;
using System.Text;
using System.Collections.Generic;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI;
using System.Collections;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using System.Security.Permissions;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// A GridRecordItem used by non data bound fields called unbound.
	/// An unbound field simply reports and records values both initially and for all subsequent postbacks.
	/// We need a storage location in the GridRecordItem to locally hold the fields value which can be 
	/// done through an override of the Value property. This class is here simply to avoid using 
	/// the ViewState of the GridRecordItem for storing such values.
	/// </summary>
	public class UnboundGridRecordItem : GridRecordItem
	{

		/// <summary>
		/// This key constant is not read anywhere in this class; the value is kept in _localValue
		/// and the data view's unbound value table instead.
		/// </summary>
		private const string VALUE_PROP = "ur0";
		private object _localValue = null;

		/// <summary>
		/// Flag that indicates whether or not a search in the grid values hash table dictionary was already done.
		/// </summary>
		private bool _searched;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="ownerCollection"></param>
		public UnboundGridRecordItem( GridRecordItemCollection ownerCollection )
			: base( ownerCollection )
		{

		}

		/// <summary>
		/// The field which defines the UnboundGridRecordItem.
		/// As it is unbound, it does not refer to a database table and by definition has no DataField set.
		/// Use this property to reference the UnboundField that brought about this GridRecordItem.
		/// </summary>		
		public UnboundField Column
		{
			get
			{
				return this.Grid.Fields[this.Index] as UnboundField;
			}
		}


		/// <summary>
		/// UnboundGridRecordItem specific override property for storing the the field values of an unbound field.
		/// Under ViewState first page load design mode or any mode in which a row exists in DataSource not annotated in ViewState 
		/// return the value as in the DataSource objects model.
		/// </summary>
		/// <remarks>Calls to Value getter including and not limited to GridRecordItem.SaveValue and ToString, trigger a call to this getter.</remarks>		
		public override object Value
		{
			get
			{
				// A null _localValue alone cannot mean "not looked up yet", because null may be a
				// stored value; _searched stops the lookup from repeating after a miss.
				if ( null == _localValue && !_searched )
				{
					string rowKey = this.Row.IDPairString;
					string key = this.Column.Key;
					// The data view keeps one dictionary per row, keyed by the row's ID pair
					// string, mapping column key to value.
					Dictionary<string, object> dict = this.Grid.GetDataView() != null ? this.Grid.GetDataView().UnboundValues[ rowKey ] as Dictionary<string, object> : null;
					
					if ( dict != null && dict.ContainsKey( key ) )
					{
						_localValue = dict[ key ];
					}
					else
					{
						if ( Grid != null )
						{
							// In design mode, or when the data view state supplies the value, the
							// method returns early without setting _searched, so the lookup runs
							// again on the next read.
							if ( Grid.RunBot != null && Grid.RunBot.DesignMode )
							{
								return this.DesignTimeValue;
							}
							else if ( Grid.EnableDataViewState )
							{
								return base.Value;
							}
						}
					}

					// Reached after a hit, or after a miss with no fallback; later reads return
					// _localValue without repeating the lookup.
					_searched = true;
				}

				return _localValue;
			}
			set
			{
				object converted = null;

				try
				{
					// Values are converted to the column's declared type before storing, so every
					// reader sees the same type whatever the caller passed in.
					converted = DataBot.ChangeType( value, this.Column.Type );
				}
				catch ( System.InvalidCastException )
				{
					throw new ArgumentException( string.Format(
						SR.GetString( "WDG_UnboundValueTypeMismatch", this.Column.Type.FullName, value, value.GetType().FullName ) ) );
				}

				// Need to store this individually because this is key to us being able to distinguish if the value has been set or has only returned
				// the null value that hasn't been set
				_localValue = converted;

				string rowKey = this.Row.IDPairString;
				string key = this.Column.Key;

				Hashtable unboundVals = this.Grid.GetDataView() != null ? this.Grid.GetDataView().UnboundValues : null;

				if ( unboundVals != null )
				{
					// The per-row dictionary is created on first write, so a row with no unbound
					// values has no entry in the table.
					if ( !unboundVals.ContainsKey( rowKey ) )
					{ 
						unboundVals.Add( this.Row.IDPairString, new Dictionary<string, object>() );           
					}

                    if ( ( ( Dictionary<string, object> )unboundVals[ rowKey ] ).ContainsKey( key ) )
					{
						( ( Dictionary<string, object> )unboundVals[rowKey] )[ key ] = converted;
					}
					else
					{
						( ( Dictionary<string, object> )unboundVals[ rowKey ] ).Add( key, converted );
					}
				}
                // The unconverted value is written to the data source record, not the converted
                // one.
                if ( this.Grid.EnableDataViewState )
                {
                    Record.DataSourceRecord.SetValue( key, value );
                }
			}
		}

		/// <summary>
		/// Clears the value stored in the field of this row. This effectively identifies the changed value as being unchanged.
		/// </summary>
		internal void ClearLocalValue()
		{
			// Resetting _searched as well makes the next read look up the stored value again
			// instead of returning null.
			this._localValue = null;
            this._searched = false;
		}

		/// <summary>
		/// Returns the value to be rendered for designer only monikers
		/// </summary>
		protected virtual object DesignTimeValue
		{
			get
			{
				return SR.GetString( "WDG_LS_Unbound" );
			}
		}
	}

	

}
