using System;
using System.Collections.Generic;
using Infragistics.Web.UI.Framework;
using System.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
	/// <summary>
	/// Represents a collection column filters that belongs to a grid.
	/// </summary>
	public class ColumnFilters : ObjectCollection
	{
		#region Private Data Members

		private IBand							_band;
        private WebDataGrid                     _grid;
        /// <summary>
        /// Defaults to true. When on, Add and Insert first remove any filter with the same column
        /// key, so each key appears at most once.
        /// </summary>
        private bool                            _ensureUniqueKey = true;

		#endregion // Private Data Members

        #region Constructors
        /// <summary>
        /// Default constructor for ColumnFilters collection.
        /// </summary>
        public ColumnFilters(WebDataGrid grid)
		{
            this._grid = grid;
		}

        /// <summary>
        /// Default constructor for ColumnFilters collection.
        /// </summary>
        public ColumnFilters(WebDataGrid grid, bool ensureUniqueKey)
        {
            this._grid = grid;
            this._ensureUniqueKey = ensureUniqueKey;
        }

        #endregion // Constructors

        #region Base class overrides

        #region CreateCollectionObject
		/// <summary>
		/// Used for serialization.
		/// </summary>
		/// <param name="objectType"></param>
		/// <returns></returns>
		protected internal override ICollectionObject CreateCollectionObject(string objectType)
		{
			// The object type string is ignored; every deserialized item is a ColumnFilter tied to
			// this grid.
			return new ColumnFilter(this._grid);
		}
        #endregion CreateCollectionObject

        #endregion Base class overrides

		#region Properties
        #region Public Properties
        #region Grid
        /// <summary>
        /// Returns the owner grid instance for the column filter collection.
        /// </summary>
        protected internal WebDataGrid Grid
        {
            get
            {
                return this._grid;
            }
            set
            {
                this._grid = value;
            }
        }
        #endregion Grid

        #region Band
        ///<exclude/>
        protected internal IBand Band
        {
            get
            {
                return this._band;
            }
            set
            {
                this._band = value;
            }
        }
        #endregion Band

		#endregion

		#endregion

        #region Methods

        #region Add
        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item">The item to be added.</param>
        public void Add(ColumnFilter item)
        {
            //Check if the collection contains the filter with the same key and overwrite
            //it with new value. Per design this is the desired behaviour.
            if (this._ensureUniqueKey)
                    this.DeleteColumnFilterIfExists(item);

            // Removal happens before adding, so a replaced filter's position is lost and the new
            // one goes to the end.
            this.InternalAdd(item);

            // Marks the collection dirty so the addition is saved to view state.
            if (((IStateManager)this).IsTrackingViewState)
            {
                this.SetDirty();
            }
        }

        /// <summary>
        /// Returns the index of the specified column filer in the collection.
        /// </summary>
        /// <param name="item">ColumnFilter object to lookup.</param>
        /// <returns></returns>
        public int IndexOf(ColumnFilter item)
        {
            return base.IndexOf(item);
        }

        /// <summary>
        /// Returns a column filter for a given key or null if that column filter isn't found.
        /// </summary>
        /// <param name="key">The key of the column filter to retrieve.</param>
        /// <returns>The column filter retrieved from the collection.</returns>
        public ColumnFilter GetFilter(string key)
        {
            foreach (ColumnFilter item in this.List)
            {
                // Ordinal, case-sensitive match on ColumnKey; the first match wins.
                // ColumnFilteringSettings matches keys ignoring case.
                if (string.Equals(item.ColumnKey, key))
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Inserts a item in the collection.
        /// </summary>
        /// <param name="index">Position where to insert the item.</param>
        /// <param name="item">Item to be inserted.</param>
        public void Insert(int index, ColumnFilter item)
        {
            //Check if the collection contains the filter with the same key and overwrite
            //it with new value. Per design this is the desired behaviour.
            if (this._ensureUniqueKey)
                this.DeleteColumnFilterIfExists(item);

            // The index applies after any same-key filter has been removed, so it can point one
            // place earlier than the caller expected.
            base.InternalInsert(index, item);
        }

        /// <summary>
        /// Returns true if the specified column filter is in the collection.
        /// </summary>
        /// <param name="item">Column filter to lookup.</param>
        /// <returns>True if the column filter is contained within the collection.</returns>
        public bool Contains(ColumnFilter item)
        {
            return base.Contains(item);
        }

        /// <summary>
        /// Returns true if the specified key is in the collection.
        /// </summary>
        /// <param name="key">Key to lookup.</param>
        /// <returns>True if a filter specified by the column key exists within the collection.</returns>
        public bool Contains(string key)
        {
            foreach (ColumnFilter item in this.List)
            {
                // Uses the same case-sensitive match as GetFilter.
                if (string.Equals(item.ColumnKey, key))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Removes a specified column filter from the collection.
        /// </summary>
        /// <param name="item">The filter to remove.</param>
        public void Remove(ColumnFilter item)
        {
            this.InternalRemove(item);
        }
        #endregion Remove


        #endregion

        #region Indexer
        /// <summary>
        /// The ColumnFilter object in the collection.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ColumnFilter this[int index]
        {
            get
            {
                return (ColumnFilter)this.List[index];
            }
            set
            {
                // Assigning by index skips the unique-key check, so this setter can leave two
                // filters with one key.
                this.List[index] = value;
            }
        }

        /// <summary>
        /// Returns the column filter specified by the key or null.
        /// </summary>
        public ColumnFilter this[string columnKey]
        {
            get
            {
                return this.GetFilter(columnKey);
            }
        }
        #endregion

		#region Private Methods

        private void DeleteColumnFilterIfExists(ColumnFilter item)
        {
            // Looks up by the incoming item's key; with duplicates, only the first match is
            // removed.
            ColumnFilter cloned = this.GetFilter(item.ColumnKey);
            if (cloned != null)
            {
                this.Remove(cloned);
            }
        }
		#endregion

	}
}
