/*
 * Keeps a list of top-level explorer bar groups in step with the owning control's internal tree:
 * Add, Remove, Clear and the indexer setter make the same change to InternalTree.Nodes that they
 * make to the list, while AddOnNodeBound changes only the list. A private flag records whether an
 * expanded group is known to be in the list. In Exclusive expand mode, both add paths collapse
 * each new group once that flag is set. ExplorerBarGroupCollection.ExpandFirstEnabledGroup and
 * EnsureSingleExpanded later adjust expansion across the whole list, and Clear resets the flag.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;

using Infragistics.Shared;
using Infragistics.Web;
using Infragistics.Web.UI;
using Infragistics.Web.UI.GridControls;


#endregion

namespace Infragistics.Web.UI.NavigationControls
{
    public class ExplorerBarGroupCollection : ExplorerBarItemBaseCollection
    {
        /// <summary>
        /// Set by CheckIsExpandedGroupAdded, ExpandFirstEnabledGroup and EnsureSingleExpanded, and
        /// set back to false only by Clear, so Remove leaves it as it was.
        /// </summary>
        private bool _isExpandedGroupAdded;

        /// <summary>
        /// The same control is stored as the base owner, which the Owner property casts back to
        /// WebExplorerBar, and as Control.
        /// </summary>
        public ExplorerBarGroupCollection(WebExplorerBar owner)
        {
            this._owner = owner;
            this.Control = owner;
        }

        [Browsable(false)]
        public WebExplorerBar Owner { get { return this._owner as WebExplorerBar; } }

        public ExplorerBarGroup this[int index]
        {
            get { return (ExplorerBarGroup)base[index]; }
            set
            {
                // Rebuild the tree tail so the new group's node takes the old one's position.
                this.Owner.InternalTree.Nodes.Remove(this._list[index].TreeNode);
                // Example: with five groups and index 1, node 1 is removed above, nodes 4, 3 and 2
                // are removed here, the new node is appended, then nodes 2, 3 and 4 are appended
                // again; this relies on the tree's node order matching the list order.
                for (int i = this._list.Count - 1; i > index; i--)
                {
                    this.Owner.InternalTree.Nodes.Remove(this._list[i].TreeNode);
                }
                this.Owner.InternalTree.Nodes.Add(value.TreeNode);
                for (int i = index + 1; i < this._list.Count; i++)
                {
                    this.Owner.InternalTree.Nodes.Add(this._list[i].TreeNode);
                }
                // The list slot is replaced only after the tree has been rebuilt, so the old
                // group's node is no longer in the tree.
                base[index] = value;
            }
        }

        public void Add(ExplorerBarGroup item)
        {
            // In Exclusive mode, a group added after an expanded one is forced collapsed;
            // otherwise the group keeps its own Expanded value.
            if (this.Owner.GroupExpandBehavior == ExpandableBarExpandBehaviorType.Exclusive)
            {
                this.CheckIsExpandedGroupAdded();
                if (this.IsExpandedGroupAdded)
                {
                    item.Expanded = false;
                }
            }

            
            // The node is appended to the tree before the item is added to the list, so both end
            // with the new group in last place.
            this.Owner.InternalTree.Nodes.Add(item.TreeNode);
            base.Add(item);
        }
        public ExplorerBarGroup Add(string text)
        {
            ExplorerBarGroup item = new ExplorerBarGroup(text);
            this.Add(item);
            return item;
        }
        public ExplorerBarGroup Add(string text, string value)
        {
            ExplorerBarGroup item = new ExplorerBarGroup(text, value);
            this.Add(item);
            return item;
        }
        public ExplorerBarGroup Add(string text, string value, string navigateUrl, string imageUrl)
        {
            ExplorerBarGroup item = new ExplorerBarGroup(text, value, navigateUrl, imageUrl);
            this.Add(item);
            return item;
        }

        public override bool Remove(ExplorerBarItemBase item)
        {
            this.Owner.InternalTree.Nodes.Remove(item.TreeNode);
            return base.Remove(item);
        }
        public override void Clear()
        {
            this.Owner.InternalTree.Nodes.Clear();
            base.Clear();
            this._isExpandedGroupAdded = false;
        }
        
        private void CheckIsExpandedGroupAdded()
        {
            if (!this.IsExpandedGroupAdded)
            {
                // Only the last group is checked, and only while the flag is false: adding
                // expanded A and then B sets the flag during B's add and collapses B, after which
                // the flag stays true without rechecking.
                this._isExpandedGroupAdded = this._list.Count > 0 ? this._list[this._list.Count - 1].Expanded : false;
            }
        }
        /// <summary>
        /// Same exclusive rule as Add, but InternalTree.Nodes is left untouched, so the node's
        /// place in the tree is up to the caller.
        /// </summary>
        internal void AddOnNodeBound(ExplorerBarGroup item)
        {
            if (this.Owner.GroupExpandBehavior == ExpandableBarExpandBehaviorType.Exclusive)
            {
                this.CheckIsExpandedGroupAdded();
                if (this.IsExpandedGroupAdded)
                {
                    item.Expanded = false;
                }
            }
            base.Add(item);
        }

        internal bool IsExpandedGroupAdded { get { return this._isExpandedGroupAdded; } }

        internal void ExpandFirstEnabledGroup()
        {
            // In Exclusive mode, an expanded group already recorded means nothing to do; in other
            // modes the first enabled group is expanded on every call, and if no group is enabled
            // nothing changes.
            if (this.Owner.GroupExpandBehavior == ExpandableBarExpandBehaviorType.Exclusive && this.IsExpandedGroupAdded)
            {
                return;
            }
            foreach (ExplorerBarGroup group in this._list)
            {
                if (group.Enabled)
                {
                    group.Expanded = true;
                    this._isExpandedGroupAdded = true;
                    break;
                }
            }
        }
        internal void EnsureSingleExpanded()
        {
            bool hasExpanded = false;
            // Keeps the first expanded group and collapses every later one; e.g. [collapsed,
            // expanded, expanded] records index 1 in SingleExpandExpanded and collapses index 2.
            foreach (ExplorerBarItemBase item in this._list)
            {
                if (!hasExpanded)
                {
                    hasExpanded = item.Expanded;
                    if(hasExpanded)
                    {
                        this.Owner.SingleExpandExpanded = item.Index;
                    }
                    
                }
                else if (hasExpanded)
                {
                    item.Expanded = false;
                }
            }

            // With no expanded group, the first group is expanded even if it is disabled, and
            // SingleExpandExpanded is not updated on this path.
            if (!hasExpanded && this._list.Count > 0)
            {
                this._list[0].Expanded = true;
                this._isExpandedGroupAdded = true;
            }
        }
        
    }
}
