using System.Web;
using System.Runtime.CompilerServices;

namespace Infragistics.Web.UI.LayoutControls
{
    using Infragistics.Web.UI.Framework;
    
    using System.Web.UI;
    using System;
    using System.Drawing.Design;
    using System.Security.Permissions;

    /// <summary>
    /// This class represents the collection of ContentTabItems displayed in the WebTab.
    /// </summary>
    public class TabItemCollection : LayoutPaneCollection
    {

        /// <summary>
        /// Gets the current instance of the webtab control this collection is attached to
        /// </summary>
        internal WebTab WebTab { get { return base.ControlMain as WebTab; } }

        /// <summary>
        /// Instantiates a new instance of ContentTabItem and adds it to the WebTab.Tabs collection.
        /// </summary>
        /// <returns></returns>
        public ContentTabItem Add() 
        {
            // The pane from CreateLayoutPane is cast straight to ContentTabItem; it goes through
            // the same Add path as an item passed in, so its templates are built too.
            var tab = (ContentTabItem)base.CreateLayoutPane();
            this.Add(tab);
            return tab;
        }
        
        /// <summary>
        /// Adds the specified tab to the collection.
        /// </summary>
        /// <param name="tabItem">The tab item being created.</param>
        public void Add(ContentTabItem tabItem) 
        { 
            // The tab must be in the collection before its templates are built, so the order of
            // these two calls matters.
            this.InternalAdd(tabItem);
            this.FixTemplate(tabItem);
        }

        /// <summary>
        /// Inserts the specified tab at the given index of the collection.
        /// </summary>
        /// <param name="index">The position to insert the tab at.</param>
        /// <param name="tabItem">The tab item being inserted.</param>
        public void Insert(int index, ContentTabItem tabItem)
        {
            // Same ordering as Add: insert first, then build templates for the new tab.
            base.InternalInsert(index, tabItem);
            this.FixTemplate(tabItem);
        }

        /// <summary>
        /// Removes the specified tab from the collection.
        /// </summary>
        /// <param name="tabItem">The tab item being removed.</param>
        public void Remove(ContentTabItem tabItem)
        {
            // Unlike Add and Insert, removing a tab does not build templates again.
            base.Remove(tabItem);
        }

        /// <summary>
        /// Allows the TabStrip to first rebuild the templates for the tabs supported in case
        ///     how the WebTab is being created at runtime; always keep the WebTab current
        /// </summary>
        /// <param name="tab"></param>
        private void FixTemplate(ContentTabItem tab)
        {
            // With no owning WebTab yet, for example while the control is being set up, template
            // building is skipped; it can happen later when view state is loaded.
            var wt = this.WebTab;
            if (wt == null) { return; }
            // Limits the build to this one tab and then clears the field so other builds are not
            // limited to it.
            wt._itemToInstantiate = tab;
            wt.InstantiateTemplates();
            wt._itemToInstantiate = null;
        }

        /// <summary>
        /// Gets the index of the ContentTabItem.
        /// </summary>
        /// <param name="tabItem">The tab item instance.</param>
        /// <returns></returns>
        public Int32 IndexOf(ContentTabItem tabItem) { return base.IndexOf(tabItem); }
        
        public Boolean Contains(ContentTabItem tabItem) { return base.Contains(tabItem); }
        
        /// <summary>
        /// Gets the ContentTabItem at the specified index of the TabItemCollection. This property is the indexer for the TabItemCollection class.
        /// </summary>
        public new ContentTabItem this[Int32 index] 
        {
            get { return (ContentTabItem)base[index]; }
            set { base[index] = value; }
        }

        /// <summary>
        /// Iterates the collection of tabs until it finds a ContentTabItem.Key that matches the 'key' parameter.
        /// </summary>
        /// <param name="key">The key value to search the collection for</param>
        /// <returns>The first matching ContentTabItem</returns>
        public ContentTabItem FindTabFromKey(String key)
        {
            // A null or empty key never matches, even when tabs have empty keys.
            if(!string.IsNullOrEmpty(key))
            {
                foreach(ContentTabItem oTab in this)
                {
                    // An ordinal, case-sensitive match; with duplicate keys the first tab in
                    // collection order is returned, and null is returned when nothing matches.
                    if(oTab.Key.Equals(key))
                    {
                        return oTab;
                    }
                }
            }

            return null;
        }
    }
}
