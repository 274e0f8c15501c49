using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.Framework
{
    /// <summary>
    /// Non-control counterpart of CollectionControlObject, with the same owner, dirty and tracking
    /// rules for items kept in an ObjectCollection.
    /// </summary>
    public class CollectionUIObject : UIObject, ICollectionObject, IDataObject
    {
        private object _dataItem;
        private object _owner;

        
        #region Constructors
        #region Protected Constructors
        protected CollectionUIObject()
        {
        }

        protected CollectionUIObject(object owner)
            : this(owner, false)
        {
        }

        protected CollectionUIObject(object owner, bool trackViewState)
            : base(trackViewState)
        {
            _owner = owner;
        }
        #endregion
        #endregion

        protected internal object Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }

        protected internal override string FullAddress
        {
            get { return Index.ToString(); }
        }

        /// <summary>
        /// Holds the bound data item only in memory; it is a plain field, not stored in ViewState.
        /// </summary>
        [Browsable(false)]
        public virtual object DataItem
        {
            get 
            { 
                return _dataItem; 
            }
            set
            {
                _dataItem = value;
            }
        }
        
        #region ICollectionObject implementation
        void ICollectionObject.SetDirty()
        {
            foreach (string viewStateName in ViewState.Keys)
            {
                ViewState.SetItemDirty(viewStateName, true);
            }
        }

        /// <summary>
        /// Only the collection that currently owns the item can clear its owner.
        /// </summary>
        protected internal virtual void OnRemovedFromCollection(ObjectCollection owner)
        {
            if (Owner == owner)
            {
                Owner = null;
            }
        }

        protected internal virtual void OnAddedToCollection(ObjectCollection owner)
        {
            if (Owner == null)
            {
                Owner = owner;
            }

            // We're basically assuming the ControlMain and the owner are in sync.
            // Returns the ControlMain of this Collection , the objects in the Collection
            // are not our concern.

            ControlMain = owner.ControlMain;

            // Tracking starts here when the item joins a collection that is already tracking, and
            // every existing key is marked dirty so earlier values are saved as well.
            if (((IStateManager)owner).IsTrackingViewState)
            {
                TrackViewState();
                // I am safely assuming that this bit gets called when the tracking of the
                // owner starts - I can't think of the situation where a collection object is Tracking,
                // but the collection is NOT.
                ((ICollectionObject) this).SetDirty();
            }
        }

        void ICollectionObject.OnAddedToCollection(ObjectCollection owner)
        {
            OnAddedToCollection(owner);
        }

        void ICollectionObject.OnRemovedFromCollection(ObjectCollection owner)
        {
            OnRemovedFromCollection(owner);
        }

        string ICollectionObject.GetObjectType()
        {
            return "$";
        }
        #endregion

        /// <summary>
        /// Always -1 here, so FullAddress is "-1" unless a subclass overrides or hides Index.
        /// </summary>
        public virtual int Index
        {
            get
            {
                return -1;
            }
        }
    }
}
