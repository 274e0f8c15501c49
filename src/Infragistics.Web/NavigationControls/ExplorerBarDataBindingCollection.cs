using System.Collections.Generic;
using System.Security.Permissions;
using Infragistics.Web.UI.Framework.Data;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// A collection of ExplorerBarItemBinding
	/// </summary>
	public class ExplorerBarDataBindingCollection : DataBindingCollection
	{
		#region Member Variables

		private WebExplorerBar _weBar;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="weBar">The WebExplorerBar accessor.</param>
		public ExplorerBarDataBindingCollection(WebExplorerBar weBar )
			: base()
		{
			// The owner is required: Add and Remove reach its InternalTree, so a null owner makes
			// them throw.
			_weBar = weBar;
		}

		#endregion Constructors

		#region Base Class Overrides

		/// <summary>
		/// Adds the binding to this collection.
		/// </summary>
		/// <param name="binding"></param>
		public override void Add( DataBinding binding )
		{
			// Each binding is added here first and then to the inner tree so the two collections
			// keep the same contents.
			base.Add(binding);			
			// The cast means only ExplorerBarItemBinding instances may be added; any other
			// DataBinding throws after it has already been added to this collection.
			_weBar.InternalTree.DataBindings.Add((ExplorerBarItemBinding)binding);
		}

		/// <summary>
		/// Removes the binding from this collection.
		/// </summary>
		/// <param name="binding"></param>
		public override void Remove( DataBinding binding )
		{
			base.Remove(binding);
			// As with Add, the local remove runs before the cast, so a binding of the wrong type
			// is removed here and then throws when removed from the tree.
			_weBar.InternalTree.DataBindings.Remove((ExplorerBarItemBinding)binding);
		}

		#endregion Base Class Overrides
	}
}
