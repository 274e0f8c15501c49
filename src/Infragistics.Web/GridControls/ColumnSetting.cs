/*
 * Provides the base for per-column settings and their collection. A setting stores its column key
 * and follows renames by subscribing to the matching column's KeyChanged event. Joining or leaving
 * a collection attaches or detaches that handler, and joining a tracking collection starts
 * tracking and marks every stored value dirty. The collection finds settings by key with a linear
 * scan and prefers its own grid field over the control it belongs to, while a setting prefers its
 * owner collection's control over its own field.
 */
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Drawing.Design;

namespace Infragistics.Web.UI.GridControls
{
	#region ColumnSetting

	//  ===========================================================================
	//  The ColumnSetting object holds the column key and its persistable settings.
	public class ColumnSetting : ObjectBase, ICollectionObject
	{

		#region Constructor

		public ColumnSetting(WebDataGrid grid)
			: base()
		{
			this._grid = grid;
		}

		public ColumnSetting()
			: base()
		{
		}

		#endregion //Constructor

		#region Private variables

		private WebDataGrid _grid;
		private ColumnSettingCollection ownerCollection = null;

		private const string ColumnKeyID = "CS_CK";
		private KeyChangedEventHandler _keyChangedEvent = null;

		#endregion //Private variables

		#region Public properties

		protected internal override string FullAddress
		{
			get
			{
				return this.ColumnKey;
			}
		}

		protected WebDataGrid Grid
		{
			get
			{

                    // The owning collection's control wins over the grid passed to the
                    // constructor; the field is used only when the setting is in no collection.
                    if (this.OwnerCollection != null)
                    {
                        return OwnerCollection.ControlMain as WebDataGrid;
                    }
					return _grid;
			}
		}

		protected internal ColumnSettingCollection OwnerCollection
		{
			get
			{
				return ownerCollection;
			}
		}

		[DefaultValue("")]
		[Editor("Infragistics.Web.UI.Design.ColumnSettingKeyEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_P_ColumnKey")]
		public string ColumnKey
		{
			get
			{
				return GetValue<string>(ColumnKeyID, "");
			}
			set
			{
				// Detaches from the old key's column before storing the new key, then attaches to
				// the new key's column; an empty key stays unsubscribed.
				if (!string.IsNullOrEmpty(this.ColumnKey))
					this.DetachEventHandlers();

				SetValue(ColumnKeyID, value);

				if (!string.IsNullOrEmpty(value))
					this.AttachEventHandlers();
			}
		}


		#endregion //Public properties

		#region Event Handlers

		protected internal void AttachEventHandlers()
		{
			// Without a grid no column can be found, so nothing is subscribed.
			if (this.Grid == null)
				return;

			ControlDataField column = null;

			// Searches the grid's fields first, then its columns.
			if(this.Grid.Fields != null)
				column = this.Grid.Fields.FromKey(this.ColumnKey);

			if (column == null && this.Grid.Columns != null)
				column = this.Grid.FindColumn(this.ColumnKey);

			// The stored handler guards against subscribing twice. The added delegate is a
			// separate instance, but delegates to the same method on the same object compare
			// equal, so Detach can remove it with the stored one.
			if (column != null && this._keyChangedEvent == null)
			{
				this._keyChangedEvent = new KeyChangedEventHandler(ColumnKeyChanged);
				column.KeyChanged += new KeyChangedEventHandler(ColumnKeyChanged);
			}

		}

		protected internal void DetachEventHandlers()
		{
			if (this.Grid == null)
				return;

			ControlDataField column = null;

			if(this.Grid.Fields != null)
				column = this.Grid.Fields.FromKey(this.ColumnKey);

			if (column == null && this.Grid.Columns != null)
				column = this.Grid.Columns.FromKey(this.ColumnKey);

			// Removes the handler only when a subscription was recorded, then clears the record so
			// Attach can subscribe again.
			if (column != null && this._keyChangedEvent != null)
			{
				column.KeyChanged -= this._keyChangedEvent;
				this._keyChangedEvent = null;
			}
		}

		private void ColumnKeyChanged(object sender, KeyChangedEventArgs e)
		{
			// Writes through SetValue rather than the ColumnKey setter, so the existing
			// subscription on the renamed column stays in place.
			SetValue(ColumnKeyID, e.Field.Key);
		}

		#endregion //Event Handlers

		#region Implementation of ICollectionObject

		//  ===========================================================================
		//  Returns the type of this object.
		string ICollectionObject.GetObjectType()
		{
			// Example: ColumnResizeSetting gives
			// Infragistics~Web~UI~GridControls~ColumnResizeSetting.
			return this.GetType().FullName.Replace('.', '~');
		}

		//  ===========================================================================
		//  Invoked when object is removed from the collection.
		void ICollectionObject.OnRemovedFromCollection(ObjectCollection owner)
		{
			// Clears the owner only when it is this collection, but always detaches.
			if (this.ownerCollection == owner)
				this.ownerCollection = null;

			this.DetachEventHandlers();
		}

		//  ===========================================================================
		//  Invoked when object is added to the collection.
		void ICollectionObject.OnAddedToCollection(ObjectCollection owner)
		{
			// The first owner is kept. Attaching comes after it is set so that Grid resolves
			// through the owner's control.
			if (this.ownerCollection == null)
				this.ownerCollection = owner as ColumnSettingCollection;

			// An item added to a tracking collection starts tracking and marks all its current
			// values dirty, so its whole state is saved.
			if (((System.Web.UI.IStateManager)owner).IsTrackingViewState)
			{
				this.TrackViewState();
				((ICollectionObject)this).SetDirty();
			}


			this.AttachEventHandlers();

		}

		//  ===========================================================================
		//  Invoked when object is added to the collection to register it as a dirty item
		void ICollectionObject.SetDirty()
		{
			foreach (string key in this.ViewState.Keys)
			{
				this.ViewState.SetItemDirty(key, true);
			}
		}

		//  ===========================================================================
		//  Returns the item index in the owner collection.
		int ICollectionObject.Index
		{
			get
			{
				// -1 when the setting is in no collection.
				return (this.ownerCollection != null) ? this.ownerCollection.IndexOf(this) : -1;
			}
		}

		#endregion //Implementation of ICollectionObject

		#region Base class overrides

		/// <summary>
		/// No positional properties; the key is stored under its string ID.
		/// </summary>
		protected override int PropCount
		{
			get { return 0; }
		}

		protected override void SaveClientProperties()
		{
			// Sends the key to the client before the base properties.
			this.WriteClientOnlyProperty("ck", this.ColumnKey);
			base.SaveClientProperties();
		}

		#endregion //Base class overrides
	}

	#endregion //ColumnSetting

	#region Collections

	//  ===========================================================================
	//  The ColumnSettingCollection object is the container of ColumnSetting objects.
	public abstract class ColumnSettingCollection : ObjectCollection 
	{
		#region Constructor

		public ColumnSettingCollection(WebDataGrid grid)
			: base()
		{
			this._grid = grid;
		}

		public ColumnSettingCollection()
			: base()
		{
		}

		#endregion //Constructor

		#region Private variables

		private WebDataGrid _grid;
		private IBand _band;

		#endregion //Private variables

		#region Public methods

		//  ===========================================================================
		//  Add a new ColumnSetting object.
		public void Add(ColumnSetting columnSetting)
		{
			// The collection is marked dirty only once tracking has started.
			InternalAdd(columnSetting);

			if (((System.Web.UI.IStateManager)this).IsTrackingViewState)
			{
				this.SetDirty();
			}
		}

		//  ===========================================================================
		//  Get the index of ColumnSetting object from the collection.
		public int IndexOf(ColumnSetting item)
		{
			return base.IndexOf(item);
		}

		//  ===========================================================================
		//  Insert a ColumnSetting object in the collection.
		public void Insert(int index, ColumnSetting item)
		{
			base.InternalInsert(index, item);
		}

		//  ===========================================================================
		//  Check if the collection has specific ColumnSetting item in it.
		public bool Contains(ColumnSetting item)
		{
			return base.Contains(item);
		}

		//  ===========================================================================
		//  Check if the collection has a ColumnSetting item with the given column key.
		public bool Contains(string key)
		{
			// Linear scan; an empty collection returns false.
			foreach (object cs in this.List)
			{
				if (((ColumnSetting)cs).ColumnKey == key)
					return true;
			}

			return false;
		}

		//  ===========================================================================
		//  Remove a ColumnSetting object from the collection.
		public void Remove(ColumnSetting item)
		{
			base.InternalRemove(item);
		}

		#endregion //Public methods

		#region Public properties

		//  ===========================================================================
		//  Get or set a ColumnSetting object item at a specific index.
		public new ColumnSetting this[int index]
		{
			get { return (ColumnSetting)this.List[index]; }
			set { this.List[index] = value; }
		}

		//  ===========================================================================
		//  Get a ColumnSetting object item by its column key.
		public ColumnSetting this[string columnKey]
		{
			get
			{
				// Returns the first setting with a matching key, or null; when keys repeat, later
				// settings are never reached.
				foreach (ColumnSetting cs in this.List)
				{
					if (cs.ColumnKey == columnKey)
						return cs;
				}

				return null;
			}
		}

		#endregion //Public properties

		#region EventHandlers

		protected internal void AttachEventHandlers()
		{
			// Subscribes every setting in turn; each setting's own guard skips those already
			// subscribed.
			foreach (ColumnSetting cs in this)
			{
				cs.AttachEventHandlers();
			}
		}

		protected internal void DetachEventHandlers()
		{
			foreach (ColumnSetting cs in this)
			{
				cs.DetachEventHandlers();
			}
		}

		#endregion //EventHandlers

		#region Internal properties

		protected internal WebDataGrid Grid
		{
			get
			{
				// The explicit grid wins; otherwise the control owning the collection, or null
				// when that control is not a WebDataGrid.
				return this._grid != null ? this._grid : this.ControlMain as WebDataGrid;
			}
			set
			{
				this._grid = value;
			}
		}

		protected internal IBand Band
		{
			get { return this._band; }
			set { this._band = value; }
		}

		#endregion //Internal properties
	}

	#endregion //Collections
}
