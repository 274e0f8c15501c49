using System;

using System.Web.UI;
using System.Security.Permissions;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.LayoutControls
{
    /// <summary>
    /// Represents a collection of <see cref="LayoutPane"/> objects.
    /// </summary>
    /// <remarks>
    /// <p class="body">The LayoutPaneCollection class is a member of the <b>Infragistics.Web.UI.LayoutControls namespace</b>. Use the members of LayoutPaneCollection to set initial properties of the <see cref="LayoutPane"/>s in the <see cref="LayoutControl"/>. </p>
    /// </remarks>
	public class LayoutPaneCollection : ObjectCollection
	{
		/// <summary>
		/// Returns the <b>LayoutControl</b> instance that owns this collection.
		/// </summary>
		protected internal virtual LayoutControl LayoutControl 
		{
			// Returns null when the owning control is absent or is not a LayoutControl, so members
			// that go through this property need a LayoutControl owner.
			get { return base.ControlMain as LayoutControl;}
		}

		/// <summary>
		/// Returns a LayoutPane instance.
		/// </summary>
		/// <param name="objectType">The type of object to create, (ex: LayoutPane).</param>
		protected internal override ICollectionObject CreateCollectionObject(string objectType)
		{		
			// The objectType argument is ignored; every object this collection creates is a
			// LayoutPane built by the owning control.
			return CreateLayoutPane();
		}

		/// <summary>
		/// Returns a new <see cref="LayoutPane"/> instance.
		/// </summary>
		protected internal LayoutPane CreateLayoutPane() 
		{
			// Creation is left to the owning control, so a control type that overrides
			// CreateLayoutPane decides which pane type is added.
			return this.LayoutControl.CreateLayoutPane();
		}

		/// <summary>
		/// Removes the specified <see cref="LayoutPane"/> from the collection.
		/// </summary>
		/// <param name="item">The LayoutPane to be removed.</param>
		public void Remove(LayoutPane item)
		{
			// The item is looked up by IndexOf first; an item that is not in the collection gives
			// an index of -1, which is passed straight to RemoveAt.
			this.RemoveAt(this.IndexOf(item));
		}

		/// <summary>
		/// Returns the <see cref="LayoutPane"/> located at the specified index within the collection.
		/// </summary>
		/// <param name="index">The index within the collection of the desired LayoutPane.</param>
		public LayoutPane this[int index]
		{
			// The cast assumes the underlying list holds only LayoutPane objects.
			get { return (LayoutPane)this.List[index]; }
			set 
			{
				this.List[index] = value;
			}
		}
	}
}
