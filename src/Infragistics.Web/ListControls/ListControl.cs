using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;
using DataBinding = Infragistics.Web.UI.Framework.Data.DataBinding;

using System.Web.Script.Serialization;

namespace Infragistics.Web.UI.ListControls
{
	/// <summary>
	/// ListControl.
	/// </summary>
	public abstract class ListControl : FlatDataBoundControl
	{
		#region Members

		object _currentDataSource;
		DataBindingManager _dataBindingManager;
		ListItemCollection _items;
		DataBinding _itemBinding;
		ItemTemplateCollection _templates;
		ITemplate _itemTemplate;

		protected const string ITEMBOUND = "Item";

		#endregion

		#region Event Firing

		/// <summary>
		/// OnInit is called when the WebControl is initialized.
		/// </summary>       
		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);

		}
		#endregion

		#region Protected/Internal Members

		#region Items

		/// <summary>
		/// Collection of items that exist in a ListControl.
		/// </summary>
		[Browsable(false)]
		protected internal ListItemCollection Items
		{
			get
			{
				if (null == this._items)
				{
					// Items is created lazily by the derived control's factory. The cast requires
					// that factory to return a ListItemCollection.
					this._items = (ListItemCollection)this.CreateItemsCollection(null);

					// observable insert the collection into the control heirarchy.
					this._items.ControlMain = this;
				}

				return this._items;
			}
		}


		protected internal virtual void OnItemBound(EventArgs e)
		{
			EventHandler eh = this.Events[ITEMBOUND] as EventHandler;

			if (eh != null)
			{
				eh(this, e);
			}
		}		
		#endregion	//Items

		#region ItemBinding

		protected internal DataBindingManager DataBindingManager
		{
			get
			{
				if (this._dataBindingManager == null)
				{
					this._dataBindingManager = this.CreateDataBindingManager(this);
				}

				return this._dataBindingManager;
			}
		}

		/// <summary>
		/// Gets a reference to the object that defines how items in the control are bound to a the DataSource.
		/// </summary>
		protected internal DataBinding ItemBinding
		{
			get
			{
				if (null == this._itemBinding)
				{
					this._itemBinding = this.CreateDataBinding();
				}

				return this._itemBinding;
			}
		}

		/// <summary>
		/// Creates the object that defines how items are bound to the DataSource.
		/// </summary>
		protected virtual DataBinding CreateDataBinding()
		{
			return null;
		}
		#endregion

		#region Data Binding

		/// <summary>
		/// Clears all the bound data, no data will be displayed afterwards.
		/// </summary>
		protected override void ClearDataItems()
		{
			this.Items.Clear();
		}

		public override void DataBind()
		{
			// Setting both DataSource and DataSourceID is an error. Setting neither makes DataBind
			// a no-op, and OnDataBound does not fire.
			if (this.DataSource != null && this.DataSourceID.Length > 0)
			{
				throw new InvalidOperationException(SR.GetString("DataBot_MultipleDataSources", this.ID));
			}
			if (this.DataSource == null && this.DataSourceID.Length == 0)
			{
				return;
			}

			this._currentDataSource = this.GetDataSourceObject();

			this.DataBindingManager.DataBind(this._currentDataSource);

			// The flags are cleared only after the manager binds, so if binding throws, the
			// control still needs binding.
			this.RequiresDataBinding = false;
			this.MarkAsDataBound();

			this.OnDataBound(EventArgs.Empty);
		}


		#endregion Data Binding

		#region ListControl Templates

		/// <summary>
		/// Returns the collection of templates defined in the ListControl.
		/// </summary>
		[Browsable(false)]
		[LocalizedDescription("LD_P_Templates")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ItemTemplateCollection Templates
		{
			get
			{
				if (this._templates == null)
				{
					this._templates = new ItemTemplateCollection(this);
				}
				return this._templates;
			}
		}

		/// <summary>
		/// Returns a specific Template from the Templates collection by matching the id.
		/// </summary>
		/// <param name="templateId">Template id (not html)</param>
		/// <returns>ItemTemplate by the Id else null</returns>
		public ItemTemplate FindTemplateById(string templateId)
		{
			foreach (ItemTemplate t in Templates)
			{
				if (t.TemplateID == templateId)
				{
					return t;
				}
			}
			return null;
		}

		/// <summary>
		/// Instantiates templates in case this is a postback or callback.
		/// </summary>
		public override void EnsureTemplates()
		{
			InstantiateTemplates(this.Items);
		}

		protected internal void InstantiateTemplates(ObjectCollection items)
		{
			foreach (ListItem item in items)
			{
				this.InstantiateTemplate(item);
			}
		}

		/// <summary>
		/// Clears all templates and any data already bound.
		/// </summary>
		public override void ClearTemplates()
		{
			this.ClearTemplates(this.Items);
		}

		protected internal void ClearTemplates(ObjectCollection items)
		{
			foreach (ListItem item in items)
			{
				item.ClearTemplate();
			}
		}
		#endregion ListControl Tempates

		#region Templates

		/// <summary>
		/// Returns the Template used to display the Items in the ListControl.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TemplateContainer(typeof(TemplateContainer))]
		[Browsable(false)]
		[Bindable(false)]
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

		/// <summary>
		/// In charge of the actual template instantiation.
		/// </summary>
		/// <param name="item">Item in Observable Collection</param>
		protected internal virtual void InstantiateTemplate(ListItem item)
		{
			ITemplate templateToUse = null;
			// Returns early when the item already has a template, so repeated EnsureTemplates
			// calls do not duplicate controls.
			if (item.HasTemplate)//already instantitated.
				return;
			//Contract: the item will always use itemtemplate any item. (whether in mem, from collection, mru etc..)
			templateToUse = null;

			//1. look for template.
			if (item.Template != null)
			{
				templateToUse = item.Template;
			}
				//2. look for templateId.
			else if (item.TemplateId != String.Empty)
			{
				ItemTemplate itemtemplate = FindTemplateById(item.TemplateId);

				// A TemplateId that matches no entry in Templates throws instead of falling back
				// to ItemTemplate.
				if (itemtemplate == null)
					throw new Exception("Template not found: " + item.TemplateId);

				templateToUse = itemtemplate.Template;

			}
				//3. look for ItemTemplate
				//this represents the actual list itemTemplate.
			else if (this.ItemTemplate != null)
			{
				templateToUse = this.ItemTemplate;
			}


			// templateToUse can still be null when no template source is set. The container is
			// bound only if the RunBot actually created one.
			this.RunBot.InstantiateTemplate(item, templateToUse);
			//if actually instantianted ... do the databinding.
			if (item.TemplateContainer != null)
			{
				item.TemplateContainer.DataBind();
			}

		}
		#endregion	//Templates

		#region ViewState Management

		/// <summary>
		/// Override this method to also persist the state of the item.
		/// </summary>
		/// <returns></returns>
		protected override object SaveViewState()
		{
			// Saved as a two-element list, the base state then the item state. LoadViewState
			// restores it only when exactly two elements are present.
			return new ArrayList { base.SaveViewState(), ((IStateManager)this.Items).SaveViewState() }; // maintain state of other properties of the class
		}

		/// <summary>
		/// Override this method to load the state of the item.
		/// </summary>
		/// <param name="savedState"></param>
		protected override void LoadViewState(object savedState)
		{
			ArrayList baseState = savedState as ArrayList;
			if (baseState != null && baseState.Count == 2)
			{
				base.LoadViewState(baseState[0]);
				((IStateManager)this.Items).LoadViewState(baseState[1]);
			}

			// This runs even when the saved state has an unexpected shape.
			RunBot.HandleLoadViewState();
		}

		/// <summary>
		/// Override this method to begin tracking the state of the item.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)this.Items).TrackViewState();
		}
		#endregion	//ViewState Management
		#region Other

		protected internal ListItem ResolveItem(string fullAddress)
		{
			// Only a single-segment address, a plain top-level index, resolves. A dotted or
			// non-numeric address, or one out of range, returns null.
			string[] parts = fullAddress.Split( '.' );
			if ( parts.Length == 1 )
			{
				int index;
				if ( int.TryParse( parts[ 0 ], out index ) && index >= 0 && index < this.Items.Count )
					return this.Items[index];
			}
			return null;
		}
		#endregion //Methods

		#endregion

	}

	/// <summary>
	/// ListItemEventArgs
	/// </summary>
	public class ListItemEventArgs : EventArgs
	{
		private ListItem _item;

		public ListItemEventArgs(ListItem item)
			: base()
		{
			this._item = item;
		}

		public ListItem Item
		{
			get
			{
				return this._item;
			}
		}
	}
}
