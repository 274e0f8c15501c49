namespace Infragistics.Web.UI.ListControls
{
    using System;
    using System.Web.UI;
    using System.Collections;
    using System.ComponentModel;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Infragistics.Web.UI.Framework;
    using Infragistics.Web.UI.Framework.Data;
    using System.Collections.Generic;
    using DataBinding = Infragistics.Web.UI.Framework.Data.DataBinding;
    using System.Drawing.Design;
    
    #region ListItem
    /// <summary>
    /// Represents an item within the <see cref="ListControl"/>.
    /// </summary>
    [ToolboxItem(false)]
    [PersistChildren(false)]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    public class ListItem : CollectionUIObject,
        ICloneable, IStateManager
    {
        #region BaseClass Overrides

        #region Interface Methods
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Clones the item.
        /// </summary>
        /// <returns>A new item with the same tooltip, enabled state, URL and target.</returns>
        public ListItem Clone()
        {
            // The copy is created through the owning list control so it has the concrete item type
            // that control produces; it carries only tooltip, enabled state, URL and target, so
            // key, visibility and template id keep their defaults.
            ListItem item = this.ListControl.CreateItem() as ListItem;
            item.ToolTip = this.ToolTip;
            item.Enabled = this.Enabled;
            item.NavigateUrl = this.NavigateUrl;
            item.Target = this.Target;
            return item;
        }
        #endregion

        #endregion //BaseClass Overrides

        #region Properties - public

        #region ToolTip
        /// <summary>
        /// Used to specify the popup text for the item as well as the associated element.
        /// </summary>
        /// <value>The popup text for the item as well as the associated element.</value>
        /// <remarks>The <b>ToolTip</b> property gets and sets the string value displayed by some browsers as a popup when the mouse hovers over the item and empty string by default.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [Bindable(true)]
        [LocalizedCategory("LC_Accessibility")]
        [LocalizedDescription("LD_P_ToolTip")]
        public string ToolTip
        {
            // Slot 4 is the last of the five stored property slots declared by PropCount; it
            // defaults to an empty string so callers never see null.
            get { return (string)this.GetValue(4, string.Empty); }
            set { this.SetValue(4, value); }
        }
        #endregion //ToolTip

        #region Enabled

        /// <summary>
        /// Used to specify whether an item is enabled or disabled.
        /// </summary>
        /// <value>True if item is enabled, false otherwise.</value>
        /// <remarks>If <b>Enabled</b> is set to true then the item is enabled for user interactions, otherwise it is disabled.</remarks>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [Bindable(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_Enabled")]
        public bool Enabled
        {
            // Enabled is kept as a three-state client flag, so an item that was never set reads as
            // true; the setter always writes an explicit True or False.
            get { return this.GetValue(ClientUIFlags.Enabled, true, ClientUIFlagType.DefaultableBoolean); }
            set { if (value) this.SetValue(ClientUIFlags.Enabled, DefaultableBoolean.True); else this.SetValue(ClientUIFlags.Enabled, DefaultableBoolean.False); }
        }
        #endregion //Enabled

        #region Visible

        /// <summary>
        /// Used to specify whether an item is shown or is hidden.
        /// </summary>
        /// <value>True if item is visible, false otherwise.</value>
        /// <remarks>If <b>Visible</b> is set to true then the item is shown, otherwise it is hidden.</remarks>
        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        [Bindable(true)]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_Visible")]
        public bool Visible
        {
            // Visibility uses the same three-state flag scheme as Enabled, so an unset item reads
            // as visible.
            get { return this.GetValue(ClientUIFlags.Visible, true, ClientUIFlagType.DefaultableBoolean); }
            set { if (value) this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.True); else this.SetValue(ClientUIFlags.Visible, DefaultableBoolean.False); }
        }
        #endregion //Visible

        #region Key

        /// <summary>
        /// Used as a unique identifier for the item.
        /// </summary>
        /// <value>A unique string identifying the item.</value>
        /// <remarks>Use the <b>Key</b> property to wire up events with client side manipulation of the item.</remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_Key")]
        public string Key
        {
            // Key, NavigateUrl, Target and ToolTip occupy slots 1 to 4; changing a slot number or
            // PropCount moves where existing state is stored.
            get { return (string)this.GetValue(1, string.Empty); }
            set { this.SetValue(1, value); }
        }
        #endregion //Key

        #region NavigateUrl
        /// <summary>
        /// Used to specify the URL to navigate to when the node is clicked.
        /// </summary>
        /// <value>The URL to navigate to when an item is clicked.</value>
        /// <remarks>
        /// The <b>NavigateUrl</b> property gets and sets the URL of the page to navigate to when clicked, and empty string by default.
        /// </remarks>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_NavigateUrl")]
        [System.ComponentModel.Editor("Infragistics.Web.UI.Design.CollectionObjectUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string NavigateUrl
        {
            get { return (string)this.GetValue(2, string.Empty); }
            set { this.SetValue(2, value); }
        }
        #endregion // NavigateUrl

        #region Target

        /// <summary>
        /// Used to specify the link target where the URL will be opened when user clicks the item.
        /// </summary>
        /// <value>A window or frame name specifying the name of link target or one of the following predefined values: _blank, _self, _top.</value>
        /// <remarks>
        /// The predefined values for the <b>Target</b> property:
        /// _blank - links to a new browser window
        /// _self - the link goes to the same frame as the link, replacing the current framed page
        /// _top - the link goes to the full window, replacing any current frame set
        /// </remarks>
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [LocalizedDescription("LD_P_Target")]
        public string Target
        {
            get { return (string)this.GetValue(3, string.Empty); }
            set { this.SetValue(3, value); }
        }
        #endregion //Target

        #region ListControl

        /// <summary>
        /// Returns a reference to the containing list control.
        /// </summary>
        /// <value>A reference to the containing list control.</value>
        /// <remarks>
        /// The <b>ListControl</b> property returns the list control which contains the item.
        /// </remarks>        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual ListControl ListControl
        {
            // The containing list control is derived from the main control, so this is null when
            // the item is not attached to a ListControl; the empty setter ignores assignments.
            get { return this.ControlMain as ListControl; }
            set { }
        }
        #endregion //ListControl

        #endregion //Properties

        #region Methods - public

        #region Template

        /// <summary>
        /// Template id is stored under a named key rather than a numbered slot, so it does not
        /// count toward PropCount.
        /// </summary>
        internal const string TEMPLATEID = "N2";

        /// <summary>
        /// Gets or sets the id of a registered template which contains the content of the list item.
        /// </summary>
        /// <value>A string containing the registered template id.</value>
        [DefaultValue("")]
        public string TemplateId
        {
            get { return (string)this.GetValue(TEMPLATEID, string.Empty); }
            set { this.SetValue(TEMPLATEID, value); }
        }

        /// <summary>
        /// Ensures that the template will be instantiated and rendered correctly in the next postback.
        /// </summary>
        public void EnsureTemplate()
        {
            // Requires the item to belong to a list control; a detached item makes this call fail
            // on a null reference.
            ListControl.InstantiateTemplate(this);
        }
        #endregion //Template

        #endregion //Methods - public

        #region Constants

        internal const string ACCESSKEY = "N7";

        #endregion //Constants

        #region Properties - Overriden

        #region PropCount
        protected override int PropCount
        {
            // Must stay in step with the highest numbered slot used by the properties above.
            get { return 5; }
        }
        #endregion // PropCount

        #region EnsureFlags
        /// <summary>
        /// Items default to hoverable, selectable, draggable and droppable on the client unless the
        /// base or a caller sets those flags otherwise.
        /// </summary>
        protected override void EnsureFlags()
        {
            base.EnsureFlags();
            this.EnsureFlag(ClientUIFlags.Hoverable, DefaultableBoolean.True);
            this.EnsureFlag(ClientUIFlags.Selectable, DefaultableBoolean.True);
            this.EnsureFlag(ClientUIFlags.Draggable, DefaultableBoolean.True);
            this.EnsureFlag(ClientUIFlags.Droppable, DefaultableBoolean.True);
        }
        #endregion // EnsureFlags

        #endregion // Properties - Overriden

    }
    #endregion //ListItem

    #region ListItemBinding

    /// <summary>
    /// Allows the element to be bound to a data source.
    /// </summary>
    public class ListItemBinding : DataBinding
    {
        #region Constants


        /// <summary>
        /// These keys share one value store with the inherited binding state, so each must stay
        /// distinct; lower and upper case keys are different keys.
        /// </summary>
        private const string NAVIGATEURLFORMATSTRING = "n1";
        private const string NAVIGATEURL = "n2";
        private const string TARGET = "n3";
        private const string KEYTAG = "n4";
        private const string FORMATSTRING = "n5";

        private const string TOOLTIP = "N12";
        private const string ENABLED = "N13";
        private const string VISIBLE = "N14";
        private const string ACCESSKEY = "N15";

        #endregion //Constants

        #region Data Members

        #region Private

        private PropertyDescriptor _targetDescriptor;
        private PropertyDescriptor _toolTipDescriptor;
        private PropertyDescriptor _keyDescriptor;
        private ArrayList _navigateUrlDescriptors;
        #endregion //Private

        #endregion //Data Members

        #region Properties

        #region Public

        #region DataMember

        /// <summary>
        /// This property is not applicable to the given element.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string DataMember
        {
            // Always empty and ignores assignment, since a flat list item has no nested data
            // member to select.
            get { return string.Empty; }
            set { }
        }
        #endregion //DataMember

        #region Depth

        /// <summary>
        /// This property is not applicable to the given element.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int Depth
        {
            // Always -1 and ignores assignment, since list items have no hierarchy level to match.
            get { return -1; }
            set { }
        }
        #endregion //Depth

        #region NavigateUrlFormatString

        /// <summary>
        /// Gets or sets the format string to apply to the bound element's NavigateUrl property.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_NavigateUrlFormatString")]
        public string NavigateUrlFormatString
        {
            get { return (string)this.GetValue(NAVIGATEURLFORMATSTRING, string.Empty); }
            set { this.SetValue(NAVIGATEURLFORMATSTRING, value); }
        }
        #endregion //NavigateUrlFormatString

        #region NavigateUrlFields

        /// <summary>
        /// Gets or sets the set of fields specifying the values to bind to the NavigateUrl property of the element.
        /// </summary>
        [DefaultValue("")]
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_P_NavigateUrlField")]
        public string NavigateUrlFields
        {
            get { return (string)this.GetValue(NAVIGATEURL, string.Empty); }
            set { this.SetValue(NAVIGATEURL, value); }
        }
        #endregion //NavigateUrlFields

        #region TargetField

        /// <summary>
        /// Gets or sets the API property on the bound element.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("LD_P_TargetField")]
        public string TargetField
        {
            get { return (string)this.GetValue(TARGET, string.Empty); }
            set { this.SetValue(TARGET, value); }
        }
        #endregion //TargetField

        #region ToolTipField

        /// <summary>
        /// Gets or sets the API property on the bound element.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("LD_P_ToolTipField")]
        public string ToolTipField
        {
            get { return (string)this.GetValue(TOOLTIP, string.Empty); }
            set { this.SetValue(TOOLTIP, value); }
        }
        #endregion //ToolTipField

        #region KeyField

        /// <summary>
        /// Gets or sets the API property on the bound element.
        /// </summary>
        [DefaultValue("")]
        [NotifyParentProperty(true)]
        [TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [LocalizedDescription("LD_P_KeyField")]
        public string KeyField
        {
            get { return (string)this.GetValue(KEYTAG, string.Empty); }
            set { this.SetValue(KEYTAG, value); }
        }
        #endregion //KeyField
        #endregion //Public
    
        #endregion //Properties

        #region Methods

        #region Protected

        #region PreBind

        /// <summary>
        /// Retrieve property sets from the data source. 
        /// The PropertyDescriptors exposed by the data source describe a specific instance of a data object.
        /// This method is called only one time even if there are multiple data objects within the data source.
        /// </summary>
        /// <param name="descriptors">The PropertyDescriptors exposed by the data source for a specific data item.</param>
        protected override void PreBind(PropertyDescriptorCollection descriptors)
        {
            // Each field is looked up once here and the descriptor reused for every data item; an
            // empty field name leaves its descriptor null so that property is not bound.
            if (!string.IsNullOrEmpty(this.TargetField))
                this._targetDescriptor = descriptors.Find(this.TargetField, true);

            if (!string.IsNullOrEmpty(this.ToolTipField))
                this._toolTipDescriptor = descriptors.Find(this.ToolTipField, true);

            if (!string.IsNullOrEmpty(this.KeyField))
                this._keyDescriptor = descriptors.Find(this.KeyField, true);

            // Split always yields at least one entry, so an empty field list becomes a single
            // empty name that matches no descriptor and leaves an empty descriptor list; field
            // names are used exactly as written, including spaces after commas.
            string[] navigateUrlFields = this.NavigateUrlFields.Split(',');
            if (navigateUrlFields.Length > 0)
            {
                this._navigateUrlDescriptors = new ArrayList(2);
                foreach (string field in navigateUrlFields)
                {
                    PropertyDescriptor foundDescriptor = descriptors.Find(field, true);
                    // Unknown field names are skipped silently, so the format string receives
                    // fewer arguments than fields listed.
                    if(foundDescriptor != null)
                        this._navigateUrlDescriptors.Add(foundDescriptor);
                }
            }
        }
        #endregion //PreBind

        #region BindValue

        /// <summary>
        /// Bind the values in the data source to the specified the bound element.
        /// </summary>
        /// <param name="webObject">The web object to which data binding will be applied.</param>
        /// <param name="value">The individual data item.</param>
        protected override void BindValue(IDataObject webObject, object value)
        {
            // Each value is converted to string, so null and database null values become empty
            // strings.
            ListItem item = (ListItem)webObject;

            if (this._targetDescriptor != null)
                item.Target = Convert.ToString(this._targetDescriptor.GetValue(value));

            if (this._toolTipDescriptor != null)
                item.ToolTip = Convert.ToString(this._toolTipDescriptor.GetValue(value));

            if (this._keyDescriptor != null)
                item.Key = Convert.ToString(this._keyDescriptor.GetValue(value));

            if (this._navigateUrlDescriptors != null)
            {
                // Values are collected in the order the fields were listed, which is the order of
                // the {0}, {1} placeholders in the format string.
                ArrayList values = new ArrayList(2);
                foreach (PropertyDescriptor descriptor in this._navigateUrlDescriptors)
                {
                    values.Add(descriptor.GetValue(value));
                }

                // With a format string, values are formatted with the current culture, e.g.
                // "page.aspx?id={0}" and value 7 gives "page.aspx?id=7"; without one, only a
                // single string value is copied, and anything else leaves NavigateUrl unchanged.
                if (!string.IsNullOrEmpty(this.NavigateUrlFormatString))
                    item.NavigateUrl = string.Format(System.Globalization.CultureInfo.CurrentCulture, this.NavigateUrlFormatString, values.ToArray());
                else if (values.Count == 1 && values[0] is string)
                    item.NavigateUrl = (string)values[0];
            }
        }
        #endregion //BindValue

        #endregion //Protected

        #endregion //Methods

        #region ToString
        /// <summary>
        /// Returns a string representation of the object
        /// </summary>
        /// <returns>A string representation of the object.</returns>
        public override string ToString()
        {
            // Returns an empty string so designers and property grids show no text for the binding
            // object.
            return string.Empty;
        }
        #endregion //ToString
    }
    #endregion //ListItemBinding

    #region ListItemCollection

    /// <summary>
    /// A class representing a collection of <see cref="ListItem"/> objects.
    /// </summary>
    public class ListItemCollection : ObjectCollection,
        IStateManager
    {
        #region ListControl

        /// <summary>
        /// Returns a reference to the containing list control.
        /// </summary>
        /// <value>A reference to the containing list control.</value>
        /// <remarks>
        /// The <b>ListControl</b> property returns the list control which contains the item.
        /// </remarks>
        protected internal virtual ListControl ListControl
        {
            // Null when the collection is not owned by a ListControl, in which case item creation
            // fails.
            get { return this.ControlMain as ListControl; }
        }
        #endregion //ListControl

        #region Methods

        #region Public 

        #region CreateCollectionObject
        /// <summary>
        /// Creates a new instance of an item
        /// </summary>
        /// <param name="objectType">The type of item to create. This is now obsolete and is ignored</param>
        /// <returns>The newly created item.</returns>
        protected internal override ICollectionObject CreateCollectionObject(string objectType)
        {
            // The requested type name is ignored; every item is created by the owning list
            // control.
            return this.CreateItem();
        }

        #region CreateItem
        /// <summary>
        /// Creates a new instance of an item
        /// </summary>
        /// <returns>The newly created item.</returns>
        protected internal ListItem CreateItem()
        {

            // Creation is delegated so the list control decides the concrete item type.
            return this.ListControl.CreateItem() as ListItem;
        }
        #endregion //CreateItem

        #endregion //CreateCollectionObject

        #region Add

        /// <summary>
        /// Creates a new item
        /// </summary>
        /// <returns>The newly created and added item.</returns>
        protected internal ListItem Add()
        {
            ListItem item = CreateItem();
            InternalAdd(item);
            return item;
        }
        #endregion //Add

        #region Move

        /// <summary>
        /// Moves the specified item to the specified index
        /// </summary>
        /// <param name="item">The item to move.</param>
        /// <param name="index">The new index of the item.</param>
        /// <returns>The moved item.</returns>
        protected internal ListItem Move(ListItem item, int index)
        {
            InternalMove(item, index);
            return item;
        }
        #endregion //Move

        #region Insert

        /// <summary>
        /// Creates and inserts a new item at the specified index
        /// </summary>
        /// <param name="index">The index of hte item in the collection</param>
        /// <returns>Returns the newly created <see cref="ListItem"/></returns>
        protected internal ListItem Insert(int index)
        {
            ListItem item = CreateItem();
            InternalInsert(index, item);
            return item;
        }
        #endregion //Insert

        #region Remove

        /// <summary>
        /// Removes the specified item
        /// </summary>
        /// <param name="item">Item to remove</param>
        public void Remove(ListItem item)
        {
            // An item not in the collection gives index -1, which is passed straight to RemoveAt.
            this.RemoveAt(this.IndexOf(item));
        }
        #endregion //Remove

        #region OnInsertComplete

        /// <summary>
        /// Sets this collection as the owner of the inserted item
        /// </summary>
        /// <param name="index">The index of the inserted item.</param>
        /// <param name="insertedItem">The inserted item.</param>
        protected override void OnInsertComplete(int index, object insertedItem)
        {
            base.OnInsertComplete(index, insertedItem);

            ListItem item = insertedItem as ListItem;
            if (item != null)
            {
                // Ownership is assigned after the base insert completes, so every item added by
                // any path points back to this collection.
                item.Owner = this;
            }
        }
        #endregion //OnInsertComplete

        #region RemoveAt
        /// <summary>
        /// Removes an item from the collection at the specified index
        /// </summary>
        /// <param name="index">The index of the item to be removed</param>
        public void RemoveAt(int index)
        {
            base.RemoveAt(index);
        }
        #endregion //RemoveAt

        #endregion //Public

        #endregion //Methods

        #region Properties

        #region Public Properties

        #region Indexer

        /// <summary>
        /// Indexer, gets/sets items
        /// </summary>
        public new ListItem this[int index]
        {
            get
            {
                // An index at or past the end returns null instead of throwing; a negative index
                // is passed to the list unchanged.
                if (index < List.Count)
                    return (ListItem)List[index];
                return null;
            }
            set
            {
                List[index] = value;
            }
        }
        #endregion //Indexer
        #endregion //Public Properties

        #endregion //Properties
    }
    #endregion // ListItemCollection
}
