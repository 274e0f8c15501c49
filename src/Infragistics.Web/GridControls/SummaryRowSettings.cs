using System;
using System.Collections.Generic;
using Infragistics.Web.UI.Framework;
using System.Web.UI;
using System.Web;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Infragistics.Web.UI.GridControls;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Collection of <see cref="SummaryRowSetting"/> for the <see cref="Grid"/>.
    /// </summary>
    public class SummaryRowSettings : ColumnSettingCollection
    {
        /// <summary>
        /// Creates a new instance of <see cref="SummaryRowSettings"/>.
        /// </summary>
        public SummaryRowSettings()
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SummaryRowSettings"/> with the specified owner.
        /// </summary>
        /// <param name="grid">The <see cref="WebDataGrid"/> that created this collection.</param>
        public SummaryRowSettings( WebDataGrid grid ) : base( grid )
        {
        }

        /// <summary>
        /// Returns the <see cref="SummaryRowSetting"/> with the specified column key.
        /// This operation is case insensitive.
        /// </summary>
        /// <seealso cref="ColumnSetting.ColumnKey"/>
        /// <param name="columnKey">The column key used to search for the <see cref="SummaryRowSetting"/>.</param>
        /// <returns>Null if the setting is not found.</returns>
        public SummaryRowSetting this[string columnKey]
        {
            get
            {
                // Falls back to the base keyed lookup and yields null both when no key matches and
                // when the match is not a SummaryRowSetting.
                return base[ columnKey ] as SummaryRowSetting;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="SummaryRowSetting"/> at the specified index.
        /// </summary>
        public SummaryRowSetting this[int index]
        {
            get
            {
                // A direct cast, so an item of another type in the list throws
                // InvalidCastException rather than returning null.
                return (SummaryRowSetting)(this.List[index]);
            }
            set
            {
                this.List[index] = value;
            }
        }

        /// <summary>
        /// Adds the specified  <see cref="SummaryRowSetting"/> to the collection.
        /// </summary>
        public void Add( SummaryRowSetting item )
        {
            // Adding happens first so the new item is in the list before the collection is marked
            // dirty for view state.
            base.InternalAdd(item);

            //set the viewstate to dirty if it is already tracking viewstate
            if (((IStateManager)this).IsTrackingViewState)
                SetDirty();
        }

        /// <summary>
        /// Returns the index of the specified <see cref="SummaryRowSetting"/>.
        /// </summary>
        public int IndexOf( SummaryRowSetting item )
        {
            return base.IndexOf( item );
        }

        /// <summary>
        /// Returns the <see cref="SummaryRowSetting"/> with the specified column key.
        /// </summary>
        /// <param name="key">The column key used to search for the <see cref="SummaryRowSetting"/>.</param>
        /// <returns>Null if no <see cref="SummaryRowSetting"/> is found.</returns>
        public SummaryRowSetting GetSummaryRowSetting(string key)
        {
            foreach (SummaryRowSetting summSetting in this.List)
            {
                // Matches with current-culture case-insensitive rules, so "Price" and "PRICE" find
                // the same setting; the first match wins when keys repeat.
                if (string.Equals(summSetting.ColumnKey, key, StringComparison.CurrentCultureIgnoreCase))
                    return summSetting;
            }

            return null;
        }

        /// <summary>
        /// Inserts the specified <see cref="SummaryRowSetting"/> at the specified index.
        /// </summary>
        /// <param name="index">Index where the <see cref="SummaryRowSetting"/> should be inserted.</param>
        /// <param name="item"><see cref="SummaryRowSetting"/> that wil be inserted.</param>
        public void Insert( int index, SummaryRowSetting item )
        {
            // Unlike Add, Insert does not mark the collection dirty here, even while view state is
            // being tracked.
            base.InternalInsert( index, item );
        }

        /// <summary>
        /// Returns whether the specified item exists in the collection.
        /// </summary>
        public bool Contains( SummaryRowSetting item )
        {
            return base.Contains( item );
        }

        /// <summary>
        /// Removes the specified item from the collection.
        /// </summary>
        public void Remove( SummaryRowSetting item )
        {
            base.InternalRemove( item );
        }

        /// <summary>
        /// Creates a new <see cref="SummaryRowSetting"/> object.
        /// </summary>
        /// <param name="objectType">A string containing the case sensitive type name of the object to be instantiated.</param>
        /// <returns>A new ICollectionObject that implements a member described by type.</returns>
        protected internal override ICollectionObject CreateCollectionObject( string objectType )
        {
            // The type name is ignored; every object rebuilt from state is a SummaryRowSetting
            // bound to this collection's grid.
            return new SummaryRowSetting( Grid );
        }
    }
}
