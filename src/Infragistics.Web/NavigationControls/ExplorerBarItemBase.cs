/*
 * Wraps one DataTreeNode of the explorer bar's internal tree and exposes it as an item. Nearly
 * every public property reads and writes the node directly, so the item holds no copy of text,
 * URLs, state or CSS classes. Position, level and neighbours come from the node's Index together
 * with the owning collection. The node is either given at construction or, when none is held,
 * found again by scanning the control's tree for the full address that view state saved.
 * IStateManager stores that address and the child Items' state in a private StateBag and restores
 * both in LoadViewState.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Web.UI;

using Infragistics.Web;
using Infragistics.Web.UI;
using Infragistics.Web.UI.GridControls;

#endregion

namespace Infragistics.Web.UI.NavigationControls
{
    /// <summary>
    /// Nested markup such as Items is parsed into properties rather than into child controls.
    /// </summary>
    [ParseChildren(true)]
	[PersistChildren(false)]
	public class ExplorerBarItemBase : IStateManager
	{
		#region Members

		/// <summary>
		/// Backing node for every delegated property; protected so derived types can set it, and
		/// resolved lazily by TreeNode when null.
		/// </summary>
		protected DataTreeNode _node;
		/// <summary>
		/// Full address loaded from view state, used only to look up the node while _node is null.
		/// </summary>
		private string _adr;

		/// <summary>
		/// Collection holding this item; assigned from outside through Owner and used by Remove,
		/// ParentItem, PreviousItem and NextItem.
		/// </summary>
		private ExplorerBarItemBaseCollection _owner;
        /// <summary>
        /// Child items, created on the first read of Items.
        /// </summary>
        private ExplorerBarItemCollection _items;

		/// <summary>
		/// Control that owns the tree; FindNodeByAddress needs it, and it is passed down to the
		/// child collection.
		/// </summary>
		private WebExplorerBar    _control;

		private StateBag _viewState;
		/// <summary>
		/// Remembered so that a StateBag created after tracking starts can begin tracking at once.
		/// </summary>
		private bool _isTrackingViewState;

		#endregion

		#region CTor

		/// <summary>
		/// Each public constructor creates a fresh DataTreeNode and chains to the next, so the
		/// four-argument form sets Text, then Value, then NavigateUrl and ImageUrl on that node.
		/// </summary>
		public ExplorerBarItemBase() : this(new DataTreeNode()) { }

		public ExplorerBarItemBase(string text) : this(new DataTreeNode())
		{
			this.Text = text;
		}

		public ExplorerBarItemBase(string text, string value) : this(text)
		{
			this.Value = value;
		}

		public ExplorerBarItemBase(string text, string value, string navigateUrl, string imageUrl) : this(text, value)
		{
			this.NavigateUrl = navigateUrl;
			this.ImageUrl = imageUrl;
		}

		/// <summary>
		/// Uses the given node as is; a null node leaves TreeNode to find one by saved address.
		/// </summary>
		internal ExplorerBarItemBase(DataTreeNode node)
		{
			this._node = node;
		}

		#endregion

        #region Public Properties

        #region Items

        [PersistenceMode(PersistenceMode.InnerProperty), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverter(typeof(ExpandableObjectConverter))]
        public ExplorerBarItemCollection Items
        {
            // The collection is created with this item as its owner, and Control is copied
            // whenever the collection has none, so a collection made before the item was attached
            // picks up the control later.
            get
            {
                if (this._items == null)
                {
                    this._items = new ExplorerBarItemCollection(this);
                    this._items.Control = this.Control;
                }
                if (this._items.Control == null)
                {
                    this._items.Control = this.Control;
                }
                return this._items;
            }
        }
        #endregion

        #region NavigateUrl

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_NavigateUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[Editor("Infragistics.Web.UI.Design.ExplorerBarUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
        typeof(System.Drawing.Design.UITypeEditor))]
		public string NavigateUrl
		{
			// Reads and writes go straight to the node; because of DefaultValue(""), the designer
			// does not persist an empty value.
			get { return this.TreeNode.NavigateUrl; }
			set { this.TreeNode.NavigateUrl = value; }
		}
        #endregion

        #region ImageUrl

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_ImageUrl")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[Editor("Infragistics.Web.UI.Design.ExplorerBarImageUrlEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
        typeof(System.Drawing.Design.UITypeEditor))]
        public string ImageUrl
        {
            get { return this.TreeNode.ImageUrl; }
            set { this.TreeNode.ImageUrl = value; }
        }
        #endregion

        #region ToolTip

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_ToolTip")]
        [DefaultValue("")]
        [NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
        public string ToolTip
        {
            get { return this.TreeNode.ToolTip; }
            set { this.TreeNode.ToolTip = value; }
        }
        #endregion

        #region ImageToolTip

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_ImageToolTip")]
        [DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
        public string ImageToolTip
        {
            get { return this.TreeNode.ImageToolTip; }
            set { this.TreeNode.ImageToolTip = value; }
        }
        #endregion

        #region ImageAltText

        /// <exclude/>
		[LocalizedDescription("LD_WEB_P_ImageAltText")]
        [DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
        public string ImageAltText
        {
            get { return this.TreeNode.ImageAltText; }
            set { this.TreeNode.ImageAltText = value; }
        }
        #endregion

        #region Target

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_Target")]
        [DefaultValue("")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
        public string Target
        {
            get { return this.TreeNode.Target; }
            set { this.TreeNode.Target = value; }
        }
        #endregion

        #region Text

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_Text")]
		[DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public string Text
        {
            get { return this.TreeNode.Text; }
            set { this.TreeNode.Text = value; }
        }
        #endregion

        #region Value

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_Value")]
		[DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public string Value
        {
            get { return this.TreeNode.Value; }
            set { this.TreeNode.Value = value; }
        }
        #endregion

        #region Selected

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_Selected")]
		[DefaultValue(false)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public bool Selected
        {
            get { return this.TreeNode.Selected; }
            set { this.TreeNode.Selected = value; }
        }
        #endregion

        #region Expanded

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_Expanded")]
		[DefaultValue(false)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public bool Expanded
        {
            // The node holds the only copy of this state; the item adds no checks of its own.
            get { return this.TreeNode.Expanded; }
            set { this.TreeNode.Expanded = value; }
        }
        #endregion

        #region Enabled

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_Enabled")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
        public bool Enabled
        {
            get { return this.TreeNode.Enabled; }
            set { this.TreeNode.Enabled = value; }
        }
        #endregion

        #region Visible

        /// <exclude/>
        [LocalizedDescription("LD_WEBI_P_Visible")]
		[DefaultValue(true)]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public bool Visible
        {
            get { return this.TreeNode.Visible; }
            set { this.TreeNode.Visible = value; }
        }
        #endregion

        #region CssClass

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_CssClass")]
		[DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public string CssClass
        {
            get { return this.TreeNode.CssClass; }
            set { this.TreeNode.CssClass = value; }
        }
        #endregion

        #region SelectedCssClass

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_SelectedCssClass")]
		[DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public string SelectedCssClass
        {
            get { return this.TreeNode.SelectedCssClass; }
            set { this.TreeNode.SelectedCssClass = value; }
        }
        #endregion

        #region ActiveCssClass

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_ActiveCssClass")]
		[DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public string ActiveCssClass
        {
            get { return this.TreeNode.ActiveCssClass; }
            set { this.TreeNode.ActiveCssClass = value; }
        }
        #endregion

        #region HoverCssClass

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_HoverCssClass")]
		[DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public string HoverCssClass
        {
            get { return this.TreeNode.HoverCssClass; }
            set { this.TreeNode.HoverCssClass = value; }
        }
        #endregion

        #region DisabledCssClass

        /// <exclude/>
		[LocalizedDescription("LD_WEBI_P_DisabledCssClass")]
		[DefaultValue("")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Behavior")]
        public string DisabledCssClass
        {
            get { return this.TreeNode.DisabledCssClass; }
            set { this.TreeNode.DisabledCssClass = value; }
        }
        #endregion

		#region Owner

		/// <exclude/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ExplorerBarItemBaseCollection Owner
		{
			get
			{
				return this._owner;
			}
			set
			{
				this._owner = value;
			}
		}
		#endregion

		#region HasChildren
		/// <exclude/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasChildren
		{
			get
			{
				return this.TreeNode.HasChildren;
			}
		}
		#endregion

		#region ParentItem
		/// <exclude/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ExplorerBarItemBase ParentItem
		{
			get 
			{
                // The parent is whatever the owning collection reports as its owner; with no Owner
                // set this throws NullReferenceException.
                return this.Owner.Owner;
			}
		}
		#endregion

		#region PreviousItem
		/// <exclude/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ExplorerBarItemBase PreviousItem
		{
			get
			{
				// Index comes from the node, so this assumes the node's index matches the item's
				// position in Owner; for Index 0 the test on -1 fails and null is returned.
				if ( this.Index-1 >= 0 && this.Index-1 < this.Owner.Count )
				{
					return this.Owner[ this.Index-1 ];
				}

				return null;
			}
		}
		#endregion

		#region NextItem
		/// <exclude/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ExplorerBarItemBase NextItem
		{
			get
			{
				// For the last item, e.g. Index 4 of 5, Index + 1 is 5, which is not below Count,
				// so null is returned.
				if ( this.Index+1 >= 0 && this.Index+1 < this.Owner.Count )
				{
					return this.Owner[ this.Index+1 ];
				}

				return null;
			}
		}
		#endregion

		#region Index

		/// <exclude/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get
			{
				// get the index of the current item
				return this.TreeNode.Index;
			}
		}
		#endregion

		#region Level
		/// <exclude/>
		[Browsable(false)]
		public int Level
		{
			get
			{
				return this.TreeNode.Level;
			}
		}
		#endregion

        /// <exclude/>
        [DefaultValue(""), LocalizedCategory("LC_Data"), LocalizedDescription("LD_WEB_P_TemplateId")]
        public string TemplateId
        {
            get { return this.TreeNode.TemplateId; }
            set { this.TreeNode.TemplateId = value; }
        }

		#endregion

        #region Protected internal Methods
        /// <exclude/>
        protected internal void ClearTemplate()
        {
            this.TreeNode.ClearTemplate();
        }
        #endregion

        #region Public Methods

        #region EnsureTemplate
        /// <exclude/>
        public void EnsureTemplate()
        {
            this.TreeNode.EnsureTemplate();
        }
        #endregion

        #region Template
        /// <exclude/>
		[Browsable(false)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ITemplate Template
        {
            get { return this.TreeNode.Template; }
            // Assigning a template, even null, also marks the node's template as user-defined.
            set { this.TreeNode.Template = value; this.TreeNode.IsUserDefinedTemplate = true; }
        }
        #endregion

        #region DataItem
        /// <exclude/>
        [Browsable(false)]
        public virtual object DataItem
        {
            get { return this.TreeNode.DataItem; }
            set { this.TreeNode.DataItem = value; }
        }
        #endregion

        #region Remove
        /// <summary>
		/// Removes a WebExplorerBar item from the parent collection.
		/// </summary>
		public void Remove()
		{
			// An item that is in no collection is left alone; otherwise removal goes through the
			// collection's virtual Remove, so ExplorerBarGroupCollection also drops the group's
			// node from the tree.
			if ( this.Owner != null )
			{
				this.Owner.Remove(this);
			}
		}
		#endregion

		#region Toggle
		/// <summary>
		/// Toggles the group Expanded state.
		/// </summary>
		public void Toggle()
		{
            // Writes the node directly, so the exclusive-expansion rules that
            // ExplorerBarGroupCollection applies on add and in EnsureSingleExpanded are not
            // applied here.
            this.Expanded = !this.Expanded;
		}
		#endregion

		#region FullPath
		/// <summary>
		/// Constructs the path string from the text of the parent items (for the current node).
		/// </summary>
		public string GetFullPath(string delimiter)
		{
			return this.TreeNode.GetFullPath( delimiter );
		}
		#endregion

		#region FindControl
		/// <exclude />
		/// <summary>
		/// Searches the current <see cref="ExplorerBarItemBase" /> for a server control with the specified id parameter.
		/// </summary>
		/// <param name="id">The identifier for the control to be resolved.</param>
		public System.Web.UI.Control FindControl(string id)
		{
            return this.TreeNode.FindControl(id);
		}
		#endregion

		#region Casting implicitly to DataTreeNode
		/// <exclude />
		public static implicit operator DataTreeNode(ExplorerBarItemBase item)
		{
			// Returns TreeNode, so a null item throws NullReferenceException, and an item whose
			// saved address matches no node converts to null.
			return item.TreeNode;
		}
		#endregion

		#endregion

		#region Internal Properties

		internal WebExplorerBar Control 
		{
			get { return this._control; }
			set 
			{ 
				// Reading Items here creates the child collection if it does not exist yet; with
				// no children, Count is 0 and nothing is pushed down.
				this._control = value;
                if (this.Items.Count > 0)
                {
                    this.Items.Control = value;
                }
			}
		}
		internal DataTreeNode TreeNode
		{
			get
			{
				// When no node is held, the saved address is searched for; a failed search returns
				// null and is retried on the next read, and delegated properties then throw
				// NullReferenceException.
				if (this._node == null)
				{
					this._node = this.FindNodeByAddress(this._adr);
				}
				return this._node;
			}
		}
        /// <summary>
        /// Virtual so derived types can report a different address; the base value is the node's
        /// own.
        /// </summary>
        protected internal virtual string FullAddress
        {
            get
            {
                return this.TreeNode.FullAddress;
            }
        }
		#endregion

		#region Private Methods
		/// <summary>
		/// Linear scan over every node in the control's tree, comparing full addresses exactly; an
		/// empty or null address skips the scan, which is the only case where Control may be null.
		/// </summary>
		private DataTreeNode FindNodeByAddress(string adr)
		{
			if (!string.IsNullOrEmpty(adr))
			{
				foreach (DataTreeNode node in this.Control.InternalTree.AllNodes)
				{
					if (node.FullAddress.Equals(adr))
						return node;
				}
			}
			return null;
		} 
		#endregion

		#region Protected/Internal Properties

		protected StateBag ViewState
		{
			get
			{
				// StateBag(false) makes key lookups case-sensitive.
				if (this._viewState == null)
				{
					this._viewState = new StateBag(false);
					// If tracking began before the bag existed, it starts tracking now so that
					// later writes are recorded as changes.
					if (this._isTrackingViewState)
					{
						((IStateManager)this._viewState).TrackViewState();
					}
				}
				return this._viewState;
			}
		}
        /// <summary>
        /// Marks every stored key dirty so that the next SaveViewState writes the whole bag, not
        /// only the values changed since tracking began; does nothing if the bag was never created.
        /// </summary>
        internal void SetDirty()
        {
            if (this._viewState != null)
            {
                foreach (string state in this._viewState.Keys)
                {
                    this._viewState.SetItemDirty(state, true);
                }
            }
        }
		#endregion

		#region IStateManager

		bool IStateManager.IsTrackingViewState { get { return this._isTrackingViewState; } }

		void IStateManager.LoadViewState(object state)
		{
			// Null state means nothing was saved, and the item keeps its current values.
			if (state != null)
			{
                ((IStateManager)this.ViewState).LoadViewState(state);

                // A missing or empty address keeps any earlier _adr, which matters only while
                // _node is null.
                string adr = (string)this.ViewState["adr"];
                if (!string.IsNullOrEmpty(adr))
                {
                    this._adr = adr;
                }

                 // Child state is handed to Items, which creates the collection if needed.
                 object viewStateItems = this.ViewState["items"];
                if (viewStateItems != null)
                {
                    ((IStateManager)this.Items).LoadViewState(viewStateItems);
                }
			}
		}

		object IStateManager.SaveViewState()
		{
            // Reading ViewState creates the bag. The address is assigned only when it differs,
            // because assigning a StateBag key while tracking marks it dirty even for an equal
            // value, and it would then be saved every time.
            string adr = (string)this.ViewState["adr"];
            string currAdr = this.TreeNode.FullAddress;

            if (!currAdr.Equals(adr))
            {
                this.ViewState["adr"] = currAdr;
            }

            // Child state is stored under "items" only when the children return some; with no
            // children the key is removed, so stale child state is not loaded later.
            if(this.Items.Count > 0)
            {
                object childState = ((IStateManager) this.Items).SaveViewState();

                if(childState != null)
                {
                    this.ViewState["items"] = childState;
                }
            }
            else
            {
                this.ViewState.Remove("items");
            }

            if (this._viewState != null)
            {
                return ((IStateManager)this._viewState).SaveViewState();
            }
            else
            {
                return null;
            }
		}

		void IStateManager.TrackViewState()
		{
            // The child collection is told to track only if it is not tracking yet, and the bag
            // only if it already exists; a bag created later starts tracking in the ViewState
            // getter.
            this._isTrackingViewState = true;

            if (!((IStateManager)this.Items).IsTrackingViewState)
            {
                ((IStateManager)this.Items).TrackViewState();
            }
            if (this._viewState != null)
            {
                ((IStateManager)this._viewState).TrackViewState();
            }
		}

		#endregion
	}
}
