using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Infragistics.Web.UI;
using Infragistics.Web.UI.NavigationControls;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.UITypeConverters;
using Infragistics.Shared;
using Infragistics.Web.UI.Framework.Data;
using DataBindingCollection = Infragistics.Web.UI.Framework.Data.DataBindingCollection;
using System.Collections;

namespace Infragistics.Web.UI.NavigationControls
{
	#region DataMenuBindingManager

	/// <summary>
	/// Defines the data-binding control.
	/// </summary>
	public class DataMenuBindingManager : HierarchicalBindingManager
	{
        #region Members
        private WebDataMenu _dataMenu;
		#endregion

		#region Constructor

        /// <summary>
        /// Creates the instance of the DataMenuBindingManager class.
        /// </summary>
        /// <param name="control">Control <see cref="T:Infragistics.Web.UI.NavigationControls.WebDataMenu"/>.</param>
		public DataMenuBindingManager(WebControl control)
			: base(control)
		{
            // Stays null when the control is not a WebDataMenu, and every later member would then
            // throw.
            this._dataMenu = control as WebDataMenu;
        }

		#endregion

        #region Implement Protected Methods

        /// <summary>
        /// Creats the instance of <see cref="Infragistics.Web.UI.NavigationControls.DataMenuItemBinding"/> class.
        /// </summary>
        /// <returns></returns>
        protected override NavItemBinding CreateNavItemBinding()
        {
            return new DataMenuItemBinding(this._dataMenu);
        }

        /// <summary>
        /// Gets the databindings for <see cref="Infragistics.Web.UI.NavigationControls.NavItem"/>.
        /// </summary>
        public override DataBindingCollection DataBindings
        {
            get
            {
                return this._dataMenu.DataBindings;
            }
        }

        /// <summary>
        /// Performs the databind of the control.
        /// </summary>
        /// <param name="dataSource"></param>
        public override void DataBind(object dataSource)
        {
            if (this.RootWebObject == null)
            {
                // Binding needs a root to hang items from, so it falls back to the menu's RootItem
                // on first use.
                this.RootWebObject = this._dataMenu.RootItem;
            }
            base.DataBind(dataSource);
        }

        /// <summary>
        /// Gets the collection to bind the data to.
        /// </summary>
        /// <param name="parent"></param>
        /// <returns>IList</returns>
        protected internal override IList CreateCollection(IDataObject parent)
        {
            // Top-level records, whether their parent is null or the RootItem, go straight into
            // the menu's own Items.
            if (parent is RootItem || parent == null)
            {
                return this._dataMenu.Items;
            }
            else
            {
                return ((DataMenuItem)parent).Items;
            }
        }

        /// <summary>
        /// Creates the Binding object.
        /// </summary>
        /// <param name="collection">IList.</param>
        /// <returns>DataMenuItem.</returns>
        protected internal override IDataObject CreateWebObject(IList collection)
        {
            // If the list is not a DataMenuItemCollection, items is null and Add throws.
            DataMenuItemCollection items = collection as DataMenuItemCollection;

            // The item is created through the menu, so anything the menu does in its create hook
            // also applies to bound items.
            DataMenuItem userControl = (DataMenuItem)this._dataMenu.CallCreateItem();
            // The item is added before it is returned, so its parent and address already exist
            // when the caller binds fields to it.
            items.Add(userControl);

            return userControl;
        }

        /// <summary>
        /// On item data-bound, this method will be called.
        /// </summary>
        /// <param name="dataObject"></param>
        protected internal override void OnItemBound(IDataObject dataObject)
        {
            this._dataMenu.OnItemBound(new DataMenuItemEventArgs(dataObject as DataMenuItem));
        }
        #endregion
    } // end of DataMenuBindingManager class

	#endregion //DataMenuBindingManager
}
