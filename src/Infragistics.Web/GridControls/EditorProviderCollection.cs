using System;
using System.Collections.Generic;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.Web.UI.Framework.Persistence;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Simple collection type that holds the editor providers of the grid.
    /// </summary>
    [ElementType(typeof(EditorProviderBase))]
    public class EditorProviderCollection : ObjectCollection,
        Infragistics.Web.UI.Framework.Persistence.ISupportPersistence
    {
        private WebDataGrid _grid;
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public EditorProviderCollection()
        {
        }
        /// <summary>
        /// Creates a new instance of this class with a grid owner.
        /// </summary>
        /// <param name="grid"></param>
        public EditorProviderCollection(WebDataGrid grid)
        {
            this._grid = grid;
        }

        internal WebDataGrid Grid
        {
            get
            {
                return this._grid;
            }
        }
        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public virtual int Add(EditorProviderBase item)
        {
            // View state tracking starts before OnAddedToCollection, which may host the editor
            // control in the grid. Settings applied after Add are therefore recorded.
            int retValue = this.InternalAdd(item);

            if (((IStateManager)this).IsTrackingViewState)
            {
                ((IStateManager)item).TrackViewState();
            }

            ((ICollectionObject)item).OnAddedToCollection(this);

            return retValue;
        }

        /// <summary>
        /// Returns the provider at the specified index position.
        /// </summary>
        /// <param name="index">An integer representing the index position of the item to retrieve.</param>
        /// <returns></returns>
        public virtual EditorProviderBase this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing.
                if (index >= this.Count || index < 0)
                    return null;
                return (EditorProviderBase)List[index];
            }
        }
        /// <summary>
        /// Returns the provider with the matching id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public virtual EditorProviderBase this[string id]
        {
            get
            {
                foreach (EditorProviderBase p in this)
                {
                    // The first provider with a matching ID wins when IDs repeat.
                    if (p.ID == id)
                        return p;
                }
                return null;
            }
        }

        /// <summary>
        /// Instantiates a new root level object based on the type.
        /// </summary>
        /// <param name="objectType">A string representation of the type name of the object to create.</param>
        /// <returns></returns>
        protected internal override ICollectionObject  CreateCollectionObject(string objectType)
        {
            // Reverses the '~' encoding from GetObjectType.
            objectType = objectType.Replace('~', '.');

            // The name is not assembly-qualified, so Type.GetType resolves it only from the
            // calling assembly or mscorlib. Otherwise it returns null and NotSupportedException is
            // thrown.
            Type t = Type.GetType(objectType);
            if (t == null)
                throw new NotSupportedException();

            return Activator.CreateInstance(t) as ICollectionObject;
        }

        /// <summary>
        /// This string will never be rendered to the client and is used only for display
        /// by the designer at design time.  So the display value need not be localized.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Empty;
        }

        #region ISupportPersistence Members

        /// <summary>
        /// Serializes the state of this instance for persistence.
        /// </summary>
        /// <returns></returns>
        public ControlData SaveSettings()
        {
            PersistenceManager manager = PersistenceManager.GetInstance();
            ControlData data = new ControlData();
            // Fixed id under which LoadSettings receives this data.
            data.ControlId = "EditorProviders";
            data.ControlTypeName = this.GetType().FullName;

            foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(this))
            {
                PropertyData propData = manager.SaveProperty(this, prop);
                if (propData != null)
                {
                    data.Properties.Add(propData);
                }
            }

            foreach (object obj in this)
            {
                if (obj != null)
                {
                    // Each provider is saved under its ID, which LoadSettings uses to match it
                    // with an existing provider.
                    string cid = (obj as EditorProviderBase).ID;
                    ControlData cdata = manager.SaveControl(obj, cid);
                    if (cdata != null)
                    {
                        data.ChildControls.Add(cdata);
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Deserializes the data provided to restore our persisted state.
        /// </summary>
        /// <param name="data"></param>
        public void LoadSettings(ControlData data)
        {
            PersistenceManager manager = PersistenceManager.GetInstance();
            // for updates...
            this.Grid._editorProvidersWerePersisted = true;

            foreach (ControlData child in data.ChildControls)
            {
                string cid = child.ControlId;
                string typeName = child.ControlTypeName;

                // An existing provider with the same ID is updated in place. Otherwise one is
                // created from the saved type name.
                EditorProviderBase ctrl = GetProviderById(cid);
                if (ctrl == null)
                {
                    // create it...
                    object newProvider = null;
                    try
                    {
                        // An unresolvable or non-constructible type is swallowed, and that child
                        // is skipped.
                        newProvider = Activator.CreateInstance(Type.GetType(typeName));
                    }
                    catch { newProvider = null; }
                    if (newProvider != null)
                    {
                        try
                        {
                            // Add runs last, so a failed cast or LoadControl leaves the collection
                            // unchanged.
                            ctrl = (EditorProviderBase)newProvider;
                            ctrl.ID = cid;
                            manager.LoadControl(ctrl, child);
                            this.Add(ctrl);
                        }
                        catch
                        {
                            ctrl = null;
                        }
                    }
                }
                else
                {
                    manager.LoadControl(ctrl, child);
                }
            }
        }

        /// <summary>
        /// Returns the EditorProviderBase object instance with the specified id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public EditorProviderBase GetProviderById(string id)
        {
            // Linear scan. The first match wins when IDs repeat.
            foreach (EditorProviderBase eb in this)
            {
                if (eb.ID == id)
                    return eb;
            }

            return null;
        }
        #endregion ISupportPersistence Members
    }
}
