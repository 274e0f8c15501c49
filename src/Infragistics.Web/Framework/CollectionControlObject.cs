using System;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.Framework
{
    // the only difference between this class and the CollectioUIObject is that CollectionObject is a control
    // while CollectionUIObject is generally a simple class. This an actually required because of the way
    // everything is serialized to the viewstate. Since there's no way to get the viewstate to get the viewstate
    // of a control without any parents, we fake it with the Controls collection by making it a control that has
    // a visual. We then also set the visible property to false so we don't really render. Which reinforces the
    // fact that there's no reason to make the WebControl at all.

    [ToolboxItem(false)]
    public abstract class CollectionControlObject : ControlObject, ICollectionObject
    {
        /// <summary>
        /// The owner is untyped so it can be any object, but Index only resolves a position when it
        /// is an ObjectCollection.
        /// </summary>
        private object _owner;
        protected CollectionControlObject()
        {
        }

        protected CollectionControlObject(object owner)
            : this(owner, false)
        {
        }

        protected CollectionControlObject(object owner, bool trackViewState)
            : base(trackViewState)
        {
            _owner = owner;
        }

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

        /// <summary>
        /// The address is just this item's position in its collection, so it is "-1" while the item
        /// belongs to no ObjectCollection.
        /// </summary>
        protected internal override string FullAddress
        {
            get { return Index.ToString(); }
        }

        #region ICollectionObject implementation
        /// <summary>
        /// Marks every stored key dirty so the whole state is saved again, not only values changed
        /// after tracking began.
        /// </summary>
        void ICollectionObject.SetDirty()
        {
            foreach (string viewStateName in ViewState.Keys)
            {
                ViewState.SetItemDirty(viewStateName, true);
            }
        }

        /// <summary>
        /// Clears the owner only if it is this collection, so removal from a collection that never
        /// owned the item leaves the real owner in place.
        /// </summary>
        protected internal virtual void OnRemovedFromCollection(ObjectCollection owner)
        {
            if (Owner == owner)
            {
                Owner = null;
            }
        }

        /// <summary>
        /// An owner that is already set is kept, but ControlMain is always taken from the
        /// collection being added to.
        /// </summary>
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

            // Once the collection is tracking, this item must track too and mark its existing
            // values dirty; otherwise values set before the add would be missing from the saved
            // state.
            if (((IStateManager)owner).IsTrackingViewState)
            {
                TrackViewState();
                // I am safely assuming that this bit gets called when the tracking of the
                // owner starts - I can't think of the situation where a collection object is Tracking,
                // but the collection is NOT.
                ((ICollectionObject)this).SetDirty();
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

        /// <summary>
        /// Both collection item base classes report the same type marker "$".
        /// </summary>
        string ICollectionObject.GetObjectType()
        {
            return "$";
        }
        #endregion
        /// <summary>
        /// Need not define new ID header which prints out the deprcated values.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ID
        {
            get
            {
                return base.ID;
            }
            // Setting the ID in design mode is silently ignored; at run time it always throws, so
            // code has to assign IDs through SetID.
            set
            {
                if (DesignMode)
                {
                    return;
                }
                throw new NotSupportedException(SR.GetString("LE_CO_SetId"));
            }
        }

        /// <summary>
        /// Internal route that writes the ID past the public setter's exception.
        /// </summary>
        internal void SetID(string ID)
        {
            base.ID = ID;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int Index
        {
            // Returns -1 when there is no owner or the owner is not an ObjectCollection.
            get
            {
                if (Owner != null && Owner is ObjectCollection)
                {
                    return ((ObjectCollection)Owner).IndexOf(this);
                }
                return -1;
            }
        }
    }
}
