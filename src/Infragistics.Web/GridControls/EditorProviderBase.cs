using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Infragistics.Web.UI.Framework;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.GridControls
{
    /// <summary>
    /// Base class for embedded editor support.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    [ParseChildren(true)]
    [MergableProperty(true)]
    public abstract class EditorProviderBase : ObjectBase, ICollectionObject,
        ISupportEmbeddableEditors
    {
        /// <summary>
        /// Set by OnAddedToCollection and cleared by OnRemovedFromCollection.
        /// </summary>
        private EditorProviderCollection _ownerCollection;

        /// <summary>
        /// Returns the control to host as an editor.
        /// </summary>
        /// <returns></returns>
        public abstract WebControl GetEditor();

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public EditorProviderBase()
        {
        }

        /// <summary>
        /// Returns the collection that contains this item.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditorProviderCollection OwnerCollection
        {
            get
            {
                return this._ownerCollection;
            }
        }
        /// <summary>
        /// Returns the number of properties stored by this object.
        /// </summary>
        protected override int PropCount
        {
            get
            {
                // One stored property: slot 0 holds ID.
                return 1;
            }
        }
        /// <summary>
        /// Returns the unique id that will be associated with these settings for the editor.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        public string ID
        {
            get
            {
                // Slot 0 must match PropCount. Adding a property here means raising PropCount as
                // well.
                return this.GetValue<string>(0, "");
            }
            set
            {
                this.SetValue(0, value);
            }
        }

        /// <summary>
        /// When grid is rendered on client, this will be called so that the field can save its ClientOnly properties into
        /// the rendered markup.
        /// </summary>
        protected override void SaveClientProperties()
        {   
            // The client reads "coc" to choose which provider class to instantiate.
            this.WriteClientOnlyProperty("coc", this.ClientObjectClassName);
            base.SaveClientProperties();
        }

        /// <summary>
        /// returns the id of the editor provider.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns an empty string while no ID has been set.
            return this.ID;
        }

        /// <summary>
        /// When overridden in a derived class, returns <b>true</b> if this editor is able 
        /// to edit the specified type.
        /// </summary>
        /// <param name="t">The type to examine.</param>
        /// <returns></returns>
        protected virtual bool CanEditType(Type t)
        {
            return false;
        }

        /// <summary>
        /// When overridden in a derived class, returns <b>true</b> if the editor is able to
        /// render the specified type into text when not in edit mode.
        /// </summary>
        /// <param name="t">The type to examine.</param>
        /// <returns></returns>
        protected virtual bool CanRenderType(Type t)
        {
            return false;
        }

        /// <summary>
        /// When overriden in a derived class, returns the formatted text to
        /// display when not in edit mode.
        /// </summary>
        /// <param name="obj">The value of the cell.</param>
        /// <returns></returns>
        protected virtual string RenderValue(object obj)
        {
            // Throws unless overridden. A derived type that returns true from CanRenderType needs
            // to override this.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the name of the client side class to instantiate for this editor
        /// </summary>
        protected virtual string ClientObjectClassName
        { get { return "Infragistics.Web.UI.EditorProvider"; } }

        #region editor access

        /// <summary>
        /// Sets a property by name through TypeDescriptor. A missing editor or an unknown property
        /// name is silently ignored. Calling GetEditor creates the editor if it does not exist yet.
        /// </summary>
        internal void SetEditorProp(object value, string name)
        {
            object editor = this.GetEditor();
            if (editor == null)
                return;

            PropertyDescriptor p = TypeDescriptor.GetProperties(editor)[name];
            if (p == null)
                return;

            p.SetValue(editor, value);
        }

        /// <summary>
        /// Walks a property path. Every name but the last is read as a nested object, and the last
        /// is assigned. For example, {"A", "B"} sets editor.A.B. At least one name is required:
        /// with none, last is -1 and names[last] throws.
        /// </summary>
        internal void SetEditorProp(object value, params string[] names)
        {
            object editor = this.GetEditor();
            if (editor == null)
                return;

            int last = names.Length - 1;
            for (int i = 0; i < last; i++)
            {
                if (editor == null)
                    return;
                PropertyDescriptor prop = TypeDescriptor.GetProperties(editor)[names[i]];
                if (prop == null)
                    return;
                editor = prop.GetValue(editor);
            }

            // A null intermediate value or unknown name anywhere on the path ends the call without
            // assigning anything.
            if (editor == null)
                return;
            {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(editor)[names[last]];
                if (prop == null)
                    return;
                prop.SetValue(editor, value);
            }
        }

        /// <summary>
        /// Returns null when there is no editor or no property of that name.
        /// </summary>
        internal object GetEditorProp(string name)
        {
            object editor = this.GetEditor();
            if (editor == null)
                return null;

            PropertyDescriptor p = TypeDescriptor.GetProperties(editor)[name];
            if (p == null)
                return null;

            return p.GetValue(editor);
        }

        /// <summary>
        /// Reads a property path the same way the setter walks it. Null is returned for a missing
        /// link. An empty names array throws at names[last].
        /// </summary>
        internal object GetEditorProp(params string[] names)
        {
            object editor = this.GetEditor();

            int last = names.Length - 1;
            for (int i = 0; i < last; i++)
            {
                if (editor == null)
                    return null;
                PropertyDescriptor prop = TypeDescriptor.GetProperties(editor)[names[i]];
                if (prop == null)
                    return null;
                editor = prop.GetValue(editor);
            }

            if (editor == null)
                return null;
            {
                PropertyDescriptor prop = TypeDescriptor.GetProperties(editor)[names[last]];
                if (prop == null)
                    return null;

                return prop.GetValue(editor);
            }
        }
        #endregion editor access

        /// <summary>
        /// When overridden allows the derived type to customize properties on the contained editor control.
        /// </summary>
        protected virtual void InitializeEditor()
        {
        }

        #region ISupportEmbeddableEditors

        /// <summary>
        /// Explicit interface members forward to the protected virtuals, so derived providers
        /// customize behaviour by overriding those.
        /// </summary>
        bool ISupportEmbeddableEditors.CanEditType(Type t)
        {
            return this.CanEditType(t);
        }

        bool ISupportEmbeddableEditors.CanRenderType(Type t)
        {
            return this.CanRenderType(t);
        }

        string ISupportEmbeddableEditors.RenderValue(object obj)
        {
            return this.RenderValue(obj);
        }
        #endregion ISupportEmbeddableEditors

        #region ICollectionObject

        string ICollectionObject.GetObjectType()
        {
            // Dots are replaced with '~' for the stored type name, and CreateCollectionObject
            // reverses this. For example, "Infragistics.Web.UI.GridControls.SliderProvider"
            // becomes "Infragistics~Web~UI~GridControls~SliderProvider".
            return this.GetType().FullName.Replace('.', '~');
        }

        void ICollectionObject.OnRemovedFromCollection(ObjectCollection owner)
        {
            // Relies on _ownerCollection still being set. The editor control is detached only once
            // the grid is initialized.
            if (this._ownerCollection.Grid != null && this._ownerCollection.Grid.IsInitialized)
            {
                WebControl ctl = this.GetEditor() as WebControl;
                if (ctl != null)
                    this._ownerCollection.Grid.Controls.Remove(ctl);
            }
            this._ownerCollection = null;
        }

        void ICollectionObject.OnAddedToCollection(ObjectCollection owner)
        {
            // The owner is expected to be an EditorProviderCollection. Any other owner leaves this
            // null, and the next line dereferences it.
            this._ownerCollection = owner as EditorProviderCollection;
            if (this._ownerCollection.Grid != null && this._ownerCollection.Grid.IsInitialized)
            {
                // Hosts the editor control when there is no page, on a first request, or on a
                // postback after the grid's view state has loaded. On a postback before that point
                // the control is not added here.
                if (this._ownerCollection.Grid.Page == null ||
                    (this._ownerCollection.Grid.Page.IsPostBack &&
                    this._ownerCollection.Grid.IsViewStateLoaded == true) ||
                    !this._ownerCollection.Grid.Page.IsPostBack)
                {
                    WebControl ctl = this.GetEditor() as WebControl;
                    if (ctl != null)
                        this._ownerCollection.Grid.Controls.Add(ctl);
                }
            }
        }

        void ICollectionObject.SetDirty()
        {
            // Marks every stored key dirty so the whole state is written out again.
            foreach (string key in this.ViewState.Keys)
                this.ViewState.SetItemDirty(key, true);
        }

        int ICollectionObject.Index
        {
            // -1 means the provider is not in a collection.
            get { return this._ownerCollection == null ? -1 : this._ownerCollection.IndexOf(this); }
        }
        #endregion ICollectionObject
    }

    /// <summary>
    /// A descendent of the EditorProviderBase type the raises the <see cref="GetEditor()"/> method using
    /// the base <see cref="WebControl"/> type.
    /// </summary>
    /// <typeparam name="TEditorControl"></typeparam>
    public abstract class EditorProvider<TEditorControl> : EditorProviderBase where TEditorControl : WebControl, new()
    {
        private TEditorControl _editor;

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        public EditorProvider()
        {
        }
        /// <summary>
        /// Works together with <see cref="System.ComponentModel.DefaultValueAttribute"/> and <see cref="System.ComponentModel.DesignerSerializationVisibilityAttribute"/> attributes
        /// on derived classes to determine serialization logic of the properties of the 'Editor' sub-tree object.
        /// </summary>
        /// <returns></returns>
        /// <remarks>The method is called by default designer - VS.NET.</remarks>
        protected bool ShouldSerializeEditorControl()
        {
            // Generate EditorControl tag with sub sizing properties. 
            return true;
        }

        /// <summary>
        /// Returns the editor contained by this instance.
        /// </summary>
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
        public TEditorControl EditorControl
        {
            get
            {
                if (this._editor == null)
                {
                    // Created on first access. If CreateEditor returns null, creation is retried
                    // on the next access.
                    this._editor = this.CreateEditor();
                    if (this._editor != null)
                    {
                        // Predictable ClientIDMode makes the editor's client ID derive from its
                        // naming containers, so client script can find it. InitializeEditor runs
                        // once, right after creation.
                        _editor.ClientIDMode = ClientIDMode.Predictable;
                        this.InitializeEditor();
                    }
                }
                return this._editor;
            }
        }

        /// <summary>
        /// Returns the control to host as the editor.
        /// </summary>
        /// <returns></returns>
        public override WebControl GetEditor()
        {
            return this.EditorControl;
        }

        /// <summary>
        /// Creates a new editor instance.
        /// </summary>
        /// <returns></returns>
        protected virtual TEditorControl CreateEditor()
        {
            // The new() constraint on TEditorControl guarantees a parameterless constructor.
            return System.Activator.CreateInstance<TEditorControl>();
        }
    }
}
