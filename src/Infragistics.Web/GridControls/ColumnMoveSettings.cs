using System;
using System.Collections.Generic;

using System.Web.UI.WebControls;

using Infragistics.Web.UI.Framework;

using Infragistics.Web.UI;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Collection of ColumnMoveSetting objects
    /// </summary>
    public class ColumnMoveSettings  : ColumnSettingCollection
    {
        #region Public Accessible Members

        #region Constructors

        /// <summary>
		/// Instantiate an instance of the ColumnMoveSettings type
		/// </summary>
		public ColumnMoveSettings(WebDataGrid grid)
			: base(grid)
		{
		}

        public ColumnMoveSettings()
            : base()
        {
        }
        #endregion  //Constructors

        #region CollectionManager

        /// <summary>
        /// Called from ICollectionManager to create a new object
        /// </summary>
        /// <param name="objectType">The tag name of the object to create</param>
        /// <returns>Returns the created object</returns>
     
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            // The objectType tag is ignored, so every created item is a ColumnMoveSetting for this
            // grid.
            return new ColumnMoveSetting(this.Grid);
        }

        #endregion  //CollectionManager

        #region Add

        /// <summary>
        /// Adds a ColumnMoveSetting to the collection.
        /// </summary>
        /// <param name="ColumnMoveSetting">The ColumnMoveSetting instance to add to the collection.</param>
        public void Add(ColumnMoveSetting ColumnMoveSetting)
        {
            this.InternalAdd(ColumnMoveSetting);
            // Marks the collection dirty only while view state is tracked.
            if (((System.Web.UI.IStateManager)this).IsTrackingViewState)
                this.SetDirty();
         }

        #endregion  //Add

        #region IndexOf
        /// <summary>
        /// Searches for the specified ColumnMoveSetting and returns the zero-based index of the first occurrence within the entire collection.
        /// </summary>
        /// <param name="item">The item to locate in the collection.</param>
        /// <returns>The zero-based index of the first occurrence of item within the entire collection, if ColumnMoveSetting is found; otherwise, -1.</returns>
        public int IndexOf(ColumnMoveSetting item)
        {
            return base.IndexOf(item);
        }
        #endregion  //IndexOf

        #region Insert
        /// <summary>
        /// Inserts a ColumnMoveSetting instance at the specified position in the collection.
        /// </summary>
        /// <param name="index">The zero-based index at which ColumnMoveSetting should be inserted.</param>
        /// <param name="item">The ColumnMoveSetting instance to add to the collection.</param>
        public void Insert(int index, ColumnMoveSetting item)
        {
            this.InternalInsert(index, item);
         }
        #endregion  //Insert

        #region Contains
        /// <summary>
        /// Determines if a ColumnMoveSetting instance is located in the collection.
        /// </summary>
        /// <param name="item">The item that should be located in the collection.</param>
        /// <returns>True if found, otherwise false.</returns>
        public bool Contains(ColumnMoveSetting item)
        {
            return base.Contains(item);
        }
        #endregion //Contains

        #region Remove
        /// <summary>
        /// Removes the specified ColumnMoveSetting from the collection.
        /// </summary>
        /// <param name="item">The item that should be removed.</param>
        public void Remove(ColumnMoveSetting item)
        {
            this.InternalRemove(item);
         }
        #endregion //Remove

        #region Indexer (index)

        public new ColumnMoveSetting this[int index]
        {
            get { return (ColumnMoveSetting)this.List[index]; }
            set { this.List[index] = value; }
        }

        #endregion //Indexer

        #region Indexer (String)

        /// <summary>
        /// The key lookup is done by the base. A missing key or an item of another type gives null.
        /// </summary>
        public new ColumnMoveSetting this[String columnKey]
        {
            get { return base[columnKey] as ColumnMoveSetting; }
        }

        #endregion //Indexer

        #endregion  //Public Accessible Members


    }
}
