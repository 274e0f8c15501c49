using System;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Provides data for events that concern a single <see cref="NavItem"/>.
	/// </summary>
	public class NavItemEventArgs : EventArgs
	{
		#region Private members

		/// <summary>
		/// Set once in the constructor and exposed read-only through Item.
		/// </summary>
		private NavItem _item;

		#endregion //Private members

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="NavItemEventArgs"/> for the provided item.
		/// </summary>
		/// <param name="item">The item the event concerns.</param>
		public NavItemEventArgs( NavItem item )
		{
			this._item = item;
		}

		#endregion //Constructor

		#region Item

		/// <summary>
		/// Gets the item the event concerns.
		/// </summary>
		public NavItem Item
		{
			get
			{
				return this._item;
			}
		}

		#endregion //Item
	}
}
