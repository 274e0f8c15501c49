/*
 * Concrete explorer bar item type: each constructor only forwards to ExplorerBarItemBase, which
 * keeps every property on a DataTreeNode, and the class adds its own implicit conversion to that
 * node.
 */
#region Using directives

using System.Web.UI;
using System.Web.UI.Design;

using Infragistics.Shared;
using Infragistics.Web;
using Infragistics.Web.UI;
using Infragistics.Web.UI.GridControls;
using Infragistics.Web.UI.Design;

#endregion

namespace Infragistics.Web.UI.NavigationControls
{
    public class ExplorerBarItem : ExplorerBarItemBase
    {
        #region CTor

		public ExplorerBarItem() : base() {  }

		public ExplorerBarItem(string text) : base(text) {  }
		public ExplorerBarItem(string text, string value) : base(text, value) {  }
		public ExplorerBarItem(string text, string value, string navigateUrl, string imageUrl) : base(text, value, navigateUrl, imageUrl) {  }
		
		/// <summary>
		/// Wraps an existing node instead of creating a new one.
		/// </summary>
		public ExplorerBarItem(DataTreeNode node) : base(node) {  }

        #endregion

        #region Casting implicitly to DataTreeNode
        /// <summary>
        /// Reads TreeNode, so a null item throws NullReferenceException.
        /// </summary>
        public static implicit operator DataTreeNode(ExplorerBarItem item)
		{
			return item.TreeNode;
		}
        #endregion
    }
}
