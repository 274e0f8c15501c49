using System;
using System.Collections.Generic;
using System.Web.UI;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI.WebControls;
using System.Collections;
using System.Web;
using Infragistics.Shared;
using Infragistics.Web.UI.NavigationControls;

namespace Infragistics.Web.UI.Framework.Data
{
    /// <summary>
    /// Hierarchical data binding manager that handles the common data binding operations.
    /// </summary>
    public abstract class HierarchicalBindingManager : DataBindingManager
    {
        /// <summary>
        /// Creates a hierarchical data binding manager.
        /// </summary>
        /// <param name="control"><see cref="System.Web.UI.WebControls.WebControl"/></param>
        public HierarchicalBindingManager(WebControl control) : base(control) { }
        /// <summary>
        /// Factory method that allows for creation of the nav item binding.
        /// </summary>
        /// <returns></returns>
        protected virtual NavItemBinding CreateNavItemBinding()
        {
            return new NavItemBinding();
        }
        /// <summary>
        /// Creates a <see cref="DataBot"/> object.
        /// </summary>
        /// <param name="control"><see cref="System.Web.UI.WebControls.WebControl"/></param>
        /// <param name="dataSource"><see cref="System.Object"/></param>
        /// <param name="type"><see cref="DataSourceType"/></param>
        /// <returns>databot</returns>
        protected override DataBot CreateDataBindingBot(WebControl control, object dataSource, DataSourceType type)
        {
            // Each data source kind gets its own bot; any kind not listed here falls back to the
            // base manager's choice.
            switch (type)
            {
                case DataSourceType.IHierarchicalEnumerable:
                case DataSourceType.IHierarchicalDataSource:
                case DataSourceType.INavigateUIData:
                    {
                        return new HierarchicalDataBot(control, dataSource, this);
                    }
                case DataSourceType.DataSet: { return new DataSetDataBot(control, dataSource, this); }
                case DataSourceType.IEnumerable: { return new EnumHierarchicalDataBot(control, dataSource, this); }
            }
            return base.CreateDataBindingBot(control, dataSource, type);
        }
        /// <summary>
        /// Attemps to automatically populate bindings.
        /// </summary>
        protected override void PopulateDataBindings()
        {

            // With a navigation data source and no bindings declared, one binding is added that
            // maps Title, Description and Url to the item text, tooltip and link.
            if (DataSourceType == DataSourceType.INavigateUIData && DataBindings.Count == 0)
            {
                //default binding for Navigation Control
                NavItemBinding tb = CreateNavItemBinding(); 
                tb.TextField = "Title";
                tb.ToolTipField = "Description";
                tb.NavigateUrlFields = "Url";
                DataBindings.Add(tb);
            }
            else
            {
                // Any other source with no bindings gets one empty binding, so binding always has
                // at least one rule to apply.
                if (DataBindings.Count == 0)
                {
                    DataBindings.Add(CreateNavItemBinding());
                }
            }
        }


        /// <summary>
        /// Returns the default binding.
        /// </summary>
        /// <returns></returns>
        public override DataBinding GetDefaultBinding()
        {
            foreach (DataBinding db in DataBindings)
            {
                // Only a binding with no depth (-1) and no data member counts as the default; the
                // first match in collection order wins.
                if (db.Depth == -1 && db.DataMember.Length == 0)
                {
                    return db;
                }
            }

            // The fallback binding is built fresh on each call and is never added to DataBindings.
            NavItemBinding tb = CreateNavItemBinding();

            switch (DataSourceType)
            {
                case DataSourceType.INavigateUIData:
                    tb.TextField = "Title";
                    tb.ToolTipField = "Description";
                    tb.NavigateUrlFields = "Url";
                    break;
                default:
                    // For non-navigation sources the item text comes from the field given as
                    // "#Name".
                    tb.TextField = "#Name";
                    break;
            }

            return tb;
        }
    }
}
