using System;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// A holder class for the ExplorerBarItemBase type
	/// </summary>
	public class ExplorerBarItemBaseEventArgs : EventArgs
	{
		/// <summary>
		/// The type of the item.
		/// This value is determined by the derived types.
		/// </summary>
		protected ExplorerBarItemType _itemType = ExplorerBarItemType.Unknown;

		/// <summary>
		/// Initializes a new instance holding the item and its type.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="itemType"></param>
		public ExplorerBarItemBaseEventArgs( ExplorerBarItemBase item, ExplorerBarItemType itemType )
		{
			// The type is given by the caller and is not checked against the item, so ItemType and
			// the IsExplorerBar methods trust the caller.
			_itemType = itemType;
			_itemBase = item;
		}

		private ExplorerBarItemBase _itemBase;
		/// <summary>
		/// Gets the ExplorerBarItemBase instance.
		/// </summary>
		protected ExplorerBarItemBase ExplorerBarItemBase
		{
			get { return _itemBase; }
		}

		/// <summary>
		/// Gets the <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarItemType">ExplorerBarItemType</see> enumeration indicating what type the <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarItemBase">ExplorerBarItemBase</see> is.
		/// </summary>
		public ExplorerBarItemType ItemType { get { return _itemType; } }

		/// <summary>
		/// Indicates whether the instance contains a <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarGroup">ExplorerBarGroup</see>
		/// </summary>
		public bool IsExplorerBarGroup()
		{ return (_itemType == ExplorerBarItemType.ExplorerBarGroup); }
		/// <summary>
		/// Indicates whether the instance contains a <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarItem">ExplorerBarItem</see>
		/// </summary>
		public bool IsExplorerBarItem()
		{ return (_itemType == ExplorerBarItemType.ExplorerBarItem); }
	}

	/// <summary>
	/// A holder class for the <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarGroup">ExplorerBarGroup</see> type
	/// </summary>
	public class ExplorerBarGroupEventArgs : ExplorerBarItemBaseEventArgs
	{ 
		/// <summary>
		/// Initializes a new instance for the specified group.
		/// </summary>
		/// <param name="group"></param>
		public ExplorerBarGroupEventArgs( ExplorerBarGroup group )
			: base(group, ExplorerBarItemType.ExplorerBarGroup)
		{
		}

		/// <summary>
		/// The <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarGroup">ExplorerBarGroup</see> instance the event was for.
		/// </summary>
		public ExplorerBarGroup ExplorerBarGroup
		{
			// The cast uses "as", so this returns null when the stored item is not a group.
			get { return this.ExplorerBarItemBase as ExplorerBarGroup; }
		}
	}

	/// <summary>
	/// A holder class for the <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarItem">ExplorerBarItem</see> type
	/// </summary>
	public class ExplorerBarItemEventArgs : ExplorerBarItemBaseEventArgs
	{
		/// <summary>
		/// Initializes a new instance for the specified item.
		/// </summary>
		/// <param name="item"></param>
		public ExplorerBarItemEventArgs( ExplorerBarItem item )
			: base(item, ExplorerBarItemType.ExplorerBarItem)
		{}

		/// <summary>
		/// The <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarItem">ExplorerBarItem</see> instance the event was for.
		/// </summary>
		public ExplorerBarItem ExplorerBarItem
		{
			// The cast uses "as", so this returns null when the stored item is not an
			// ExplorerBarItem.
			get { return this.ExplorerBarItemBase as ExplorerBarItem; }
		}
	}


	/// <summary>
	/// A holder class for the <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarItemBase">ExplorerBarItemBase</see> type
	/// </summary>
	public class ExplorerBarItemClickEventArgs : ExplorerBarItemBaseEventArgs
	{
		/// <summary>
		/// Initializes a new instance for the clicked item.
		/// </summary>
		/// <param name="item">The ExplorerBarItemBase object.</param>
		/// <param name="itemType">The type</param>
		public ExplorerBarItemClickEventArgs( ExplorerBarItemBase item, ExplorerBarItemType itemType )
			: base(item, itemType)
		{}

		/// <summary>
		/// The <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarItemBase">ExplorerBarItemBase</see> instance the event was for.
		/// </summary>
		public ExplorerBarItemBase Item
		{ get { return this.ExplorerBarItemBase; } }
	}
	
	/// <summary>
	/// A holder class for the ExplorerBarItemBase type
	/// </summary>
	public class ExplorerBarItemSelectedEventArgs : ExplorerBarItemBaseEventArgs
	{ 
		/// <summary>
		/// Initializes a new instance for a selection change.
		/// </summary>
		/// <param name="oldValue">The old (previously) selected item.</param>
		/// <param name="newValue">The new selected item.</param>
		/// <param name="itemType">The type.</param>
		public ExplorerBarItemSelectedEventArgs( ExplorerBarItemBase oldValue, ExplorerBarItemBase newValue, ExplorerBarItemType itemType )
			: base(oldValue, itemType)
		{
			// The old item is kept in the base class field, so the inherited accessors and
			// ItemType refer to the previously selected item, not the new one.
			_newValue = newValue;
		}

		/// <summary>
		/// The <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarItemBase">ExplorerBarItemBase</see> instance that was the previously selected object.
		/// </summary>
		public ExplorerBarItemBase OldSelectedItem
		{ get { return this.ExplorerBarItemBase; } }

		/// <summary>
		/// The <see cref="Infragistics.Web.UI.NavigationControls.ExplorerBarItemBase">ExplorerBarItemBase</see> instance the is currently the selected object.
		/// </summary>
		public ExplorerBarItemBase NewSelectedItem
		{ get { return this._newValue; } }

		private ExplorerBarItemBase _newValue;
	}
}
