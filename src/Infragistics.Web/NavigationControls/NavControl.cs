using System;
using System.Collections;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Represents a data-bound web control in ASP.NET to display navigation.
	/// </summary>
	[AspNetHostingPermission( SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal ),
	AspNetHostingPermission( SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal )]
	public abstract class NavControl : HierarchicalDataBoundControlMain
	{
		#region Members

		/// <summary>
		/// Declared but not read anywhere in this class.
		/// </summary>
		private const string ITEMBOUND = "Item";

		/// <summary>
		/// Set at the end of OnInit so Render can tell whether a design-time pass skipped
		/// initialization.
		/// </summary>
		internal bool _initCalled;

		private NavItemCollection _items;
		private ItemTemplateCollection _templates;
		private ITemplate _itemTemplate;

		#endregion //Members

		#region Overridden methods

		/// <summary>
		/// Wires up the controller with our itemvStatus items.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnInit(EventArgs e)
		{
			// Every item, nested ones included, is given this control as owner before the base
			// init runs, so items built from markup can reach the control during later phases.
			foreach( NavItem item in this.AllItems )
			{
				item.NavControl = this;
				if ( item.HasChildren )
					item.InnerItems.InitializeReferences( this, item );
			}

			base.OnInit(e);
			// Control state is requested so the page includes this control in control-state saving
			// on every request.
			this.Page.RegisterRequiresControlState(this);

			_initCalled = true;
		}


		/// <summary>
		/// Makes sure the controller is initialized before we render.
		/// </summary>
		/// <param name="writer"></param>
		protected override void Render(HtmlTextWriter writer)
		{
			// The designer may render without running OnInit; it is called here with null
			// arguments so the items are still wired up.
			if ( this.DesignMode && !this._initCalled )
				this.OnInit( null );
			base.Render (writer);
		}


		#endregion //Overridden Methods	
	
		#region Properties

		/// <summary>
		/// Gets the collection of <see cref="NavItem"/> objects within the control.
		/// </summary>
		/// <value>The value that is stored in the ViewState for this collection if it's empty,
		/// otherwise is retrieves the top level NavItems from the control.</value>
		[Browsable(false)]
		protected internal NavItemCollection Items 
		{
			get 
			{ 
				// Lazily taken from the root item's inner collection, so Items and RootItem share
				// one collection; the cast assumes that collection is a NavItemCollection.
				if ( this._items == null)
				{
                    HierarchicalUIObject containerItem = this.RootItem;
                    this._items = this.RootItem.InnerItems as NavItemCollection;
                    this._items.InitializeReferences( this, containerItem );
				}

				return this._items;
			}
		}

		/// <summary>
		/// Returns an <see cref="ArrayList"/> of all the items in the items takes care of walking through the children of the items.
		/// </summary>
		protected internal ArrayList AllItems
		{
			get
			{
				// A new flat depth-first list is built on every access, parent before its
				// children, so repeated use in loops costs a full tree walk each time.
				ArrayList allItemsList		 = new ArrayList();
				this.AllItemsHelper( allItemsList, this.Items );
				return allItemsList;
			}
		}

		private void AllItemsHelper( ArrayList itemList, HierarchicalObjectCollection items )
		{
			foreach( NavItem item in items )
			{
				itemList.Add( item );
				if ( item.HasChildren )
					this.AllItemsHelper( itemList, item.InnerItems );
			}
		}
		#endregion //Properties

		#region Methods

		#region ClearDataItems
		/// <summary>
		/// Clears the data items from the internal collection prior to rebinding from the data source.
		/// </summary>
		protected override void ClearDataItems()
		{
			// Removes the top-level items, and their subtrees with them, before a rebind fills the
			// collection again.
			this.Items.Clear();
		}
		#endregion //ClearDataItems
		#endregion //Methods

		#region Templates

		#region ItemTemplates
		/// <summary>
		/// Gets the collection of templates with this control.
		/// </summary>
		/// <value>The value stored in the ViewState.</value>
		[Browsable(false)]
		[LocalizedDescription("LD_P_Templates")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public ItemTemplateCollection Templates
		{
			get 
			{ 
				if ( _templates == null )
				{
					this._templates = new ItemTemplateCollection( this ); 
				}

				return this._templates;
			}
		}

		/// <summary>
		/// Finds an <see cref="ItemTemplate"/> by matching its <see cref="ItemTemplate.TemplateID"/> to the provided
		/// templateId.
		/// </summary>
		/// <param name="templateId"></param>
		/// <returns></returns>
		public ItemTemplate FindTemplateById( string templateId )
		{
			// Returns the first template with a matching id; ids are compared case-sensitively and
			// duplicates after the first are never reached.
			foreach( ItemTemplate tag in this.Templates )
				if ( tag.TemplateID == templateId )
					return tag;

			return null;
		}
		#endregion //ItemTemplates

		#region EnsureTemplates
		/// <summary>
		/// Instantiates and databinds the templates in the Items collection.
		/// </summary>
		public override void EnsureTemplates()
		{
			this.InstantiateTemplates( this.Items );
		}
		#endregion //EnsureTemplates	
	
		#region InstantiateTemplates
		/// <summary>
		/// Recurisvely programatically loads the templates into child items.
		/// </summary>
		/// <param name="items"></param>
		protected internal void InstantiateTemplates( HierarchicalObjectCollection items )
		{
			// Parents are instantiated before their children, walking depth first.
			foreach( NavItem item in items )
			{
				this.InstantiateTemplate( item );
				if ( item.HasChildren )
					this.InstantiateTemplates( item.InnerItems );
			}
		}
		#endregion //InstantiateTemplates

		#region ClearTemplates
		/// <summary>
		/// Clears all templates for this control.
		/// </summary>
		public override void ClearTemplates()
		{
			this.ClearTemplates( this.Items );
		}
		#endregion //ClearTemplates

		#region ClearTemplates - Helper function
		/// <summary>
		/// Clears templates for this item and all descendants.
		/// </summary>
		protected internal void ClearTemplates( HierarchicalObjectCollection items )
		{
			foreach( NavItem item in items )
			{
				item.ClearTemplate();
				if ( item.HasChildren )
					this.ClearTemplates( item.InnerItems );
			}
		}
		#endregion //ClearTemplates - Helper function

		#region ItemTemplates
		/// <summary>
		/// <p class="body">Gets/sets the <see cref="ITemplate"/> that will be instantiated within the 
		/// <see cref="TemplateContainer"/> of each item that does not define a template of its own. 
		/// The container is data bound once the template has been instantiated.</p>
		/// </summary>
		[TemplateContainer( typeof( TemplateContainer ) )]
		[PersistenceMode( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		Browsable( false ),
		Bindable(false)]
		public virtual ITemplate ItemTemplate
		{
			get
			{
				return this._itemTemplate;
			}
			set
			{
				this._itemTemplate = value;
			}
		}
		#endregion //ItemTemplates

		#region InstantiateTemplate
		/// <summary>
		/// Creates an instance of an <see cref="ITemplate"/> that is defined for the <see cref="TemplateContainer"/> of the provided item. If this item
		/// doesn't define a template, then its parent collection will be checked until a template is found.
		/// </summary>
		/// <param name="item"></param>
		protected internal virtual void InstantiateTemplate( NavItem item )
		{
			ITemplate template = null;

			// An item that already has an instantiated template is left as it is, so calling this
			// twice does not add a second copy.
			if ( item.HasTemplate )
				return;

			// Lookup order: the item's own template, then a named template from Templates, then
			// the control-wide ItemTemplate.
			if ( item.Template != null )
				template = item.Template;
			else if ( item.TemplateId != string.Empty )
			{
				ItemTemplate tag = this.FindTemplateById( item.TemplateId );

				if ( tag == null )
				{
					// A missing named template is only an error when a request is running; at
					// design time, where there is no HttpContext, the item simply gets no
					// template.
					if ( HttpContext.Current == null )
						return;

					// This is a configuration problem, so throw an exception
					throw new Exception(
						string.Format( SR.GetString("LE_NC_TemplateNotFoundExcaption"), item.TemplateId ));
				}

				template = tag.Template;
			}
			else if ( this.ItemTemplate != null )
				template = this.ItemTemplate;

			if ( template != null )
			{
				RunBot.InstantiateTemplate( item, template );

				// The container is data bound right after instantiation, so binding expressions in
				// the template see the item's data.
				if ( item.TemplateContainer != null )
					item.TemplateContainer.DataBind();
			}
		}
		#endregion //InstantiateTemplate

		#endregion //Templates

		#region ViewState

		#region SaveViewState
		/// <summary>
		/// Saves the changes to the view-state of the <see cref="Items"/> collection.
		/// </summary>
		/// <returns></returns>
		protected override object SaveViewState()
		{
			// Slot order is fixed: 0 base, 1 items, 2 data binding manager; LoadViewState reads
			// the same indexes.
			return new ArrayList() 
			{ 
				base.SaveViewState(),
				((IStateManager)this.Items).SaveViewState(),
				((IStateManager)this.DataBindingManager).SaveViewState()
			};
		}
		#endregion //SaveViewState

		#region LoadViewState
		/// <summary>
		/// Loads the changes to the view-state of the <see cref="Items"/> collection.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{
			ArrayList list = savedState as ArrayList;
			// Any state that is not a three-element list is ignored entirely, including the base
			// state.
			if ( list != null && list.Count == 3 )
			{
				((IStateManager)this.Items).LoadViewState( list[ 1] );
				((IStateManager)this.DataBindingManager).LoadViewState( list[ 2] );
				// Items and binding state are restored before the base state.
				base.LoadViewState(list[ 0 ]);
			}
		}
		#endregion //LoadViewState
	
		#region TrackViewState
		/// <summary>
		/// Causes the <see cref="Items"/> collection to begin tracking changes to its ViewState.
		/// </summary>
		protected override void TrackViewState()
		{   
			// Base tracking starts first, then the items and binding manager, so changes made
			// after this call are recorded.
			base.TrackViewState();						
			((IStateManager)this.Items).TrackViewState();
			((IStateManager)this.DataBindingManager).TrackViewState();
		}
		#endregion //TrackViewState	

		#endregion //Methods

		#region Helper Methods and Properties
		/// <summary>
		/// Resolves and locates an <see cref="HierarchicalUIObject"/> that represents a node in a hierarchical control.  This is done by parsing
		/// a string that contains delimited indexes of a node from the NavItems collection.  The format is:
		/// <code>"0.0.1.0.1"</code> for nested items; or <code>"0"</code>.
		/// </summary>
		/// <param name="fullAddress"></param>
		/// <returns></returns>
		protected internal virtual NavItem ResolveItem( string fullAddress )
		{
			string [] parts;
			// Empty segments are dropped, so "0..1" resolves the same as "0.1".
			parts = fullAddress.Split( new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries );
			// A single segment may use '_' instead of '.', so "0_2" is handled like "0.2".
			if ( parts.Length == 1 && parts[ 0 ].Contains( "_" ) )
				parts = parts[ 0 ].Split( new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries );

			if ( parts.Length == 1 )
			{
				int i;
				// Non-numeric parts throw FormatException; negative ordinals are not checked here
				// and throw from the indexer.
				i = int.Parse( parts[ 0 ] );
				if ( i >= this.Items.Count)
					return null;
				
				return this.Items[ i ] as NavItem;

			}
			else if (parts.Length > 1 )
			{
                // Walks every segment but the last to reach the parent, for example "2.0.1" goes
                // to Items[2], then its child 0, then that item's child 1.
                HierarchicalObjectCollection current = this.Items;
                NavItem parent = null;
				for ( int i = 0; i < parts.Length - 1; i++ )
				{
					int ordinal = int.Parse( parts[ i ] );
					if ( ordinal >= current.Count)
						return null;
					parent = current[ ordinal ] as NavItem;
					current = parent.InnerItems;
				}

				// we have the parent
				if ( parent != null )
				{
					int ordinal = int.Parse( parts[ parts.Length - 1 ] );
					if ( ordinal >= parent.InnerItems.Count )
						return null;
					return parent.InnerItems[ ordinal ] as NavItem;
				}

			}
			// An empty or all-delimiter address leaves no parts and returns null.
			return null;
		}
		#endregion //Helper Methods and Properties
	}
}
