/*
 * Adapts a designer data source view for design-time binding. InitSchema pulls a small batch of
 * design-time rows, builds the field schema from the first row's properties, counts the rows and
 * keeps the enumerator. InitRecords then creates the sortable record collection and hands it that
 * stored enumerator, so InitSchema must run first for the records to receive data. GetRecordCount
 * reports the count that InitSchema found, or -1 before then.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using Infragistics.Web.UI.DesignerFx;
using Infragistics.Web.UI.Framework.Data;
namespace Infragistics.Web.UI.DesignerFx
{
	/// <exclude/>
	public class DesignerDataSourceViewAdapter : DataSourceAdapter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DesignerDataSourceViewAdapter"/>
		/// </summary>
		public DesignerDataSourceViewAdapter(DataSourceObjectView owner, Object source, bool enableDataSum)
			: base(owner, source, enableDataSum)
        {
        }

		public virtual new DesignerDataSourceView Source
		{
			get
			{
				// Yields null when the base source is not a DesignerDataSourceView, which makes
				// InitSchema and InitRecords return early.
				return base.Source as DesignerDataSourceView;
			}
			set
			{
				base.Source = value;
			}
		}

		public bool IsSampleData
		{
			get { return this._isSampleData; }
		}

		#region SampleData
		private bool _isSampleData;
		private IEnumerator data;
		private int _recordCount = -1;
		#endregion // SampleData

		protected override void CreateRecords( DataSourceSelectArguments arguments )
		{
			// An existing sortable collection is kept, so repeated calls don't rebuild the
			// records.
			if ( this.Records != null && this.Records is SortableRecordsCollection )
			{
				return;
			}

			this.SetRecords( new SortableRecordsCollection( this, arguments.SortExpression ) );
		}

        protected internal override void InitSchema(DataSourceSelectArguments arguments)
        {
			if (this.Source == null)
			{
				return;
			}

			bool isValid;

			// Only a non-null result flagged valid changes the schema; otherwise the schema and
			// the -1 record count stay as they were.
			IEnumerable en = this.Source.GetDesignTimeData( 5, out isValid );

			if ( en != null && isValid )
			{
				this.data = en.GetEnumerator();
				this.data.Reset();
				int count = 0;
				while ( this.data.MoveNext() )
				{
					// Only the first row defines the schema; later rows are just counted, so five
					// rows give a count of 5 and a schema taken from row one.
					if ( count++ == 0 )
					{
						PropertyDescriptorCollection props = TypeDescriptor.GetProperties( this.data.Current );

						this.Schema.Clear();
						this.Schema.Init( props );

						// Ends true only for exactly three properties named "Databound Col0",
						// "Databound Col1" and "Databound Col2" in that order, as the loop below
						// checks.
						_isSampleData = props.Count == 3;

						for ( int i = 0; i < props.Count; i++ )
						{
							PropertyDescriptor prop = props[ i ];
							this.Schema.Add( new DataField(
								prop.Name,
								prop.PropertyType,
								prop,
								( this as IStateManager ).IsTrackingViewState
							) );
							_isSampleData &= prop.Name == "Databound Col" + i.ToString();
						}
					}
				}

				this._recordCount = count;

				if ( arguments.RetrieveTotalRowCount )
				{
					arguments.TotalRowCount = count;
				}
			}
		}

		protected override void InitRecords( DataSourceSelectArguments arguments )
		{
			if ( this.Source == null )
			{
				return;
			}

			this.CreateRecords( arguments );
			this.Records.SetOriginalEnumerator( this.data );
		}

		/// <summary>
		/// Returns the count of the bound records
		/// </summary>
		public override int GetRecordCount()
		{
			return this._recordCount;
		}
	}
}
