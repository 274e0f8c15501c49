using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Web.UI.Design;
using Infragistics.Web.UI.GridControls.Design;
using Infragistics.Web.UI;
using System.Collections.Generic;
using Infragistics.Web.UI.Framework;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Web.UI.GridControls
{
	#region BandCollection

	/// <summary>
	/// A collection of <see cref="Band"/> objects that define a Band (Level) Object Model .
	/// </summary>
    [ElementType(typeof(Band))]
	public class BandCollection : ObjectCollection
	{
        protected internal override WebControl ControlMain
        {
            get
            {
                return base.ControlMain;
            }
            set
            {
                // Returning early when the value is unchanged keeps behavior buttons from being
                // reinitialized without need.
                if (base.ControlMain == value)
                    return;

                base.ControlMain = value;

                //pass the main control to bands
                foreach (Band band in this)
                {
                    band.ReInitializeBehaviorButtons();

                    //copy to subbands, required when bands from another grid are added
                    if (band.HasBands && band.Bands.ControlMain != value)
                        band.Bands.ControlMain = value;
                }                
            }
        }
        #region Methods

		/// <summary>
		/// Add band to collection.
		/// </summary>
		/// <param name="band">The band to add.</param>
		/// <remarks>
		/// Adds an instance of <see cref="Band"/> class to a bands collection for a given row.
		/// </remarks>
		public void Add(Band band)
		{			
            this.InternalAdd(band);
			//Mark this collection as dirty, since we have to re-render the whole hierarchy
			//if we add bands in code 
			if (((IStateManager) this).IsTrackingViewState)
			{
				this.SetDirty();
			}
		}

		/// <summary>
		/// Returns the index of the <see cref="Band"/> object in the collection, or 
		/// -1 if the instance could not be found in the collection.
		/// </summary>
		/// <param name="band">The <see cref="Band"/> to find.</param>
		/// <returns>Index of the found object or -1.</returns>
		public int IndexOf(Band band)
		{
			return base.IndexOf(band);
		}

        /// <summary>
        /// Inserts a band at a given index in the collection.
        /// </summary>
        /// <param name="index">The index at which to insert the band.</param>
        /// <param name="band">The band to insert.</param>
        public void Insert(int index, Band band)
		{
			// Like Add, Insert marks the collection dirty when tracking view state.
			base.InternalInsert(index, band);
			if (((IStateManager) this).IsTrackingViewState)
			{
				this.SetDirty();
			}
		}

		/// <summary>
		/// Determines if the <see cref="BandCollection"/> contains the given <see cref="Band"/>
		/// </summary>
		/// <param name="band">The Band object to check for.</param>
		/// <returns>True if found, otherwise false.</returns>
		public bool Contains(Band band)
		{
			return base.Contains(band);
		}

		/// <summary>
		/// Determines if the <see cref="BandCollection"/> contains the given <see cref="Band"/> with the given key
		/// </summary>
		/// <param name="key">String name of the band whose presence to check for.</param>
		/// <returns>True if found, otherwise false.</returns>
		public bool Contains(String key)
		{
            // Key comparison is ordinal and case-sensitive, and the first match wins when keys
            // repeat.
            foreach (object o in this.List)
            {
                if (((Band)o).Key == key)
                    return true;
            }
            return false;
		}

		/// <summary>
		/// Finds the band bound to the given data member.
		/// </summary>
		/// <param name="dataMember">The data member to look for.</param>
		/// <returns>The band if found, otherwise null.</returns>
		public IBand FindByDataMember(string dataMember)
		{
			foreach (Band b in this.List)
			{
				if (b.DataMember == dataMember)
					return b;
			}
			return null;
		}

		/// <summary>
		/// Removes band from collection.
		/// </summary>
		/// <param name="band">The band to remove.</param>
		/// <remarks>
		/// Removes an instance of <see cref="Band"/> class from a bands collection in a given row.
		/// </remarks>
		public void Remove(Band band)
		{
            base.InternalRemove(band);
		}

		/// <summary>
		/// Clears the collection without changing the owner back to null so we maintain the original parent.
		/// </summary>
		public override void Clear()
		{
			// The owner is detached during the base Clear and put back afterwards, so the
			// collection keeps its parent.
			object owner = this.Owner;
			this.Owner = null;
			base.Clear();
			this.Owner = owner;
		}

		#endregion //Methods

		#region Properties

		/// <summary>		
		/// Returns or sets the band at the given index.
		/// </summary>
		/// <param name="index">The index of the object to access.</param>
		/// <returns>Band object.</returns>
		public Band this[int index]
		{
			get
			{                
				return (Band) List[index];
			}
			set
			{
                this.List[index] = value;
			}
		}

		/// <summary>
		/// Provides access to bands by key.
		/// </summary>
		/// <param name="key">The key for the band</param>
		/// <returns>The band if found, otherwise null.</returns>
		public Band this[string key]
		{
			get
			{
                foreach (Band band in this.List)
                {
                    if (band.Key == key)
                        return band;
                }
                return null;                
			}
		}

		#endregion //Properties
        #region ICollectionProvider<Band> Members

        /// <summary>Creates a <see cref="Band"/> instance.</summary>
        /// <param name="objectType">The string name of the object type.</param>
        /// <returns>The object that is created.</returns>
        protected internal override Framework.ICollectionObject CreateCollectionObject(string objectType)
        {
            // The object type name is ignored; a Band is always created.
            return new Band();
        }

        #endregion
    }

	#endregion // BandCollection

    
}
