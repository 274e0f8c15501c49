using System;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// This class represents a collection of <see cref="GroupedColumn" /> objects
	/// </summary>
	public class GroupedColumns : Framework.ObjectCollection
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner"></param>
		public GroupedColumns(GroupingSettings owner) : base()
		{
			Owner = owner;
		}

		/// <summary>
		/// Creates an instance of the GroupedColumn object.
		/// </summary>
		/// <param name="objectType"></param>
		/// <returns></returns>
		
		protected internal override ICollectionObject CreateCollectionObject(string objectType)
		{
			return new GroupedColumn();
		}

		#region Add Methods

		/// <summary>
		/// Creates an instance of <see cref="GroupedColumn" /> and adds it to the <see cref="GroupedColumns" /> collection
		/// </summary>
		/// <param name="columnKey"></param>
		public void Add(string columnKey)
		{
			// Adding a key that is already grouped is silently ignored, so each column is grouped
			// at most once.
			if (!this.Contains(columnKey))
				InternalAdd(new GroupedColumn(columnKey));
		}

		/// <summary>
		/// Creates an instance of <see cref="GroupedColumn" /> and adds it to the <see cref="GroupedColumns" /> collection
		/// </summary>
		/// <param name="columnKey"></param>
		/// <param name="sortDir"></param>
		public void Add(string columnKey, GroupingSortDirection sortDir)
		{
			if (!this.Contains(columnKey))
				InternalAdd(new GroupedColumn(columnKey, sortDir));
		}

		/// <summary>
		/// Adds the <paramref name="column" /> to the <see cref="GroupedColumns" /> collection
		/// </summary>
		/// <param name="column"></param>
		public void Add(GroupedColumn column)
		{
			if (!this.Contains(column.ColumnKey))
				InternalAdd(column);
		}

		#endregion

		#region Insert Methods

		/// <summary>
		/// Inserts the <see cref="GroupedColumn" /> at the index in the <see cref="GroupedColumns" /> collection
		/// </summary>
		/// <param name="index"></param>
		/// <param name="column"></param>
		public void Insert(int index, GroupedColumn column)
		{
			if (!this.Contains(column.ColumnKey))
				InternalInsert(index, column);
		}

		#endregion

		#region Remove Methods

		/// <summary>
		/// Removes the <see cref="GroupedColumn" /> from the <see cref="GroupedColumns" /> collection
		/// </summary>
		/// <param name="item"></param>
		public void Remove(GroupedColumn item)
        {
			InternalRemove(item);
			// The change is signalled after the removal, so handlers see the updated collection.
			CollectionChanging();
        }

		#endregion

		#region Search Methods

		/// <summary>
		/// Determines if the <paramref name="column"/> exists in the <see cref="GroupedColumns" /> collection
		/// </summary>
		/// <param name="column"></param>
		/// <returns>true or false</returns>
		public bool Contains(GroupedColumn column)
		{
			return InnerList.Contains(column);
		}
		/// <summary>
		/// Determines if the <paramref name="columnKey"/> exists in the <see cref="GroupedColumns" /> collection
		/// </summary>
		/// <param name="columnKey"></param>
		/// <returns>true or false</returns>
		public bool Contains(string columnKey)
		{
			for (int i=0; i<InnerList.Count; i++)
			{
				if(((GroupedColumn)InnerList[i]).ColumnKey == columnKey)
					return true;
			}

			return false;
		}

		#endregion

		#region Indexers

		/// <summary>
		/// Returns the <see cref="GroupedColumn" /> that exists at the specified
		/// <paramref name="index"/> in the <see cref="GroupedColumns" /> collection
		/// </summary>
		public GroupedColumn this[int index]
		{
			get { return (GroupedColumn)InnerList[index]; }
			// The setter writes straight to the list, with no duplicate check and no change
			// notification.
			set { InnerList[index] = value; }
		}

		/// <summary>
		/// Returns the <see cref="GroupedColumn" /> which has a ColumnKey matching <paramref name="key"/>
		/// that exists in the <see cref="GroupedColumns" /> collection
		/// </summary>
		public GroupedColumn this[string key]
		{
			get 
			{
				for (int i = 0; i < InnerList.Count; i++)
				{
					if (((GroupedColumn)InnerList[i]).ColumnKey == key)
						return (GroupedColumn) InnerList[i];
				}
				return null;
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Overridden. Internal method called by other overloads of Insert.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="collectionObject"></param>
		/// <returns></returns>
		protected internal override int InternalInsert(int index, ICollectionObject collectionObject)
		{

			GroupedColumn groupCol = collectionObject as GroupedColumn;
			if (groupCol != null && Owner != null)
			{
				IBand b = ((GroupingSettings)Owner).Band ;
				if (b != null)
				{
					GridField gridCol = b.Columns[groupCol.ColumnKey];
					// Template columns cannot be grouped. They are rejected with -1, without an
					// exception or a change notification.
					if ( gridCol != null && gridCol is TemplateDataField)
					{
						return -1;
					}
				}
			}

			int index2 = base.InternalInsert(index, collectionObject);
			// Every successful insert, including all Add overloads, notifies the owning
			// hierarchical grid.
			CollectionChanging();
			return index2;
		}
		#endregion

		private void CollectionChanging()
		{
			if ( Owner != null)
			{
				IBand band = ((GroupingSettings) Owner).Band ;
				WebHierarchicalDataGrid wdg = null;
				if ( band is WebHierarchicalDataGrid)
				{
					wdg = band as WebHierarchicalDataGrid;
				}
				else if (band != null)
				{
					// A band that is not the main grid is assumed to be a Band; any other IBand
					// would throw an invalid cast here.
					wdg = ((Band) band).Owner;
				}
				if ( wdg != null)
				{
					wdg.BehaviorEvents.OnGroupedColumnsChanging(band);
				}
			}
		}
	}
}
