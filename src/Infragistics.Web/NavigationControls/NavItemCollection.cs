using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Infragistics;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.UITypeConverters;
using Infragistics.Shared;

namespace Infragistics.Web.UI.NavigationControls
{
    #region NavItemCollection
    /// <summary>
    /// NavItem Collection.
    /// </summary>
    public class NavItemCollection : HierarchicalObjectCollection, IStateManager
    {
        #region Properties

        #region Public

        #region NavControl
        /// <summary>
        /// Gets the <see cref="NavControl"/> reference for the <see cref="NavItemCollection"/>.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property should be checked for null before accessing any properties or methods on the
        /// NavControl.
        /// </para>
        /// </remarks>
        protected internal virtual NavControl NavControl
        {
            get
            {
                // Yields null when the owning control is not a NavControl, so every caller has to
                // check the result before using it.
                return this.ControlMain as NavControl;
            }
        } 
        #endregion //NavControl

        #region ViewStateJournal
        /// <summary>
        /// Gets the object that tracks changes made to the <see cref="NavItemCollection"/> after the ASP.NET control framework restores the previously persisted view state.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This is a shortcut accessor to the view state journal of the base collection.
        /// </para>
        /// </remarks>
        protected internal new ViewStateJournal ViewStateJournal
        {
            // Exposes the base journal so that NavItem can record changes on the collection it
            // belongs to.
            get { return base.ViewStateJournal; } // accessor added so quick access to tracker is possible in NavItem class
        }
        #endregion ViewStateJournal

        #endregion //Public

        #endregion //Properties
          
        
        #region Methods

        #region Public Methods

        #region FindNavItemByText

        /// <summary>
        /// Returns first NavItem that matches the specified text, or null if no matching NavItem is found.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public NavItem FindNavItemByText( string text )
        {
            return this.FindNavItemByText(text, false);
        }


        /// <summary>
        /// Returns first NavItem that matches the specified text, or null if no matching NavItem is found.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public NavItem FindNavItemByText(string text, bool searchRecursive)
        {
            // The search is depth-first and pre-order: each root is tested before its children,
            // and the first hit wins.
            foreach (NavItem rootItem in this)
            {
                // Uses ordinal string equality, so "File" does not match "file", and a null text
                // matches only an item whose Text is null.
                if (rootItem.Text == text)
                    return rootItem;

                if ( searchRecursive && rootItem.HasChildren )
                {
                    // The cast assumes child collections are NavItemCollections; any other kind of
                    // InnerItems throws InvalidCastException.
                    NavItem subItem = ((NavItemCollection)rootItem.InnerItems).FindNavItemByText(text, true);

                    if (subItem != null)
                        return subItem;
                }
            }

            return null;
        }

        #endregion FindNavItemByText

        #region FindNavItemByValue

        /// <summary>
        /// Returns first NavItem that matches the specified Value, or null if no matching NavItem is found.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public NavItem FindNavItemByValue(string value)
        {
            return this.FindNavItemByValue(value, false);
        }


        /// <summary>
        /// Returns first NavItem that matches the specified Value, or null if no matching NavItem is found.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public NavItem FindNavItemByValue(string value, bool searchRecursive)
        {
            foreach (NavItem rootItem in this)
            {
                // Same pre-order, first-match rule as the text search; a null value matches only
                // an item whose Value is null.
                if (rootItem.Value == value)
                    return rootItem;

                if (searchRecursive && rootItem.HasChildren)
                {
                    NavItem subItem = ((NavItemCollection)rootItem.InnerItems).FindNavItemByValue(value, true);

                    if (subItem != null)
                        return subItem;
                }
            }

            return null;
        }

        #endregion FindNavItemByValue

        #region FindNavItemByKey

        /// <summary>
        /// Returns first NavItem that matches the specified Key, or null if no matching NavItem is found.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public NavItem FindNavItemByKey(string key)
        {
            return this.FindNavItemByKey(key, false);
        }


        /// <summary>
        /// Returns first NavItem that matches the specified Key, or null if no matching NavItem is found.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public NavItem FindNavItemByKey(string key, bool searchRecursive)
        {
            foreach (NavItem rootItem in this)
            {
                // Calls Equals on the item's Key, so an item with a null Key throws
                // NullReferenceException before a match can be found.
                if (rootItem.Key.Equals( key ))
                    return rootItem;

                if (searchRecursive && rootItem.HasChildren)
                {
                    NavItem subItem = ((NavItemCollection)rootItem.InnerItems).FindNavItemByKey(key, true);

                    if (subItem != null)
                        return subItem;
                }
            }

            return null;
        }

        #endregion FindNavItemByKey

        #endregion //Public Methods

        #endregion //Methods
    } 
    #endregion
}
