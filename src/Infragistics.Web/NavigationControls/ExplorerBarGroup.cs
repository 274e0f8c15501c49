using System;
using Infragistics.Web.UI;
using System.ComponentModel;
using Infragistics.Web.UI.TreeNode;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// The base class for containing and displaying items for ExplorerBar
	/// </summary>
	public class ExplorerBarGroup : ExplorerBarItemBase
	{
		#region Constructor

		/// <summary>
		/// The default constructor
		/// </summary>
		public ExplorerBarGroup()
		{

		}
		/// <summary>
		/// Constructor for explorerBarGroup
		/// </summary>
		/// <param name="text">string group text.</param>
		public ExplorerBarGroup( string text )
            : base(text)
		{
			
		}
		/// <summary>
		/// Constructor for an explorerBarGroup
		/// </summary>
		/// <param name="text">string group text.</param>
		/// <param name="value">string group value.</param>
		public ExplorerBarGroup( string text, string value )
            :
            base(text, value)
		{
			
		}
		/// <summary>
		/// Constructor for an explorerBarGroup
		/// </summary>
		/// <param name="text">String that gets assigned to the group</param> 
		/// <param name="value">string value</param>
		/// <param name="navigateUrl">a url value</param>
		/// <param name="imageUrl">an imageUrl</param>
		public ExplorerBarGroup(string text, string value, string navigateUrl, string imageUrl ) 
			: 
            base(text, value, navigateUrl, imageUrl)
		{
		}	

		/// <summary>
		/// This wraps an existing node from the inner tree, so the group and the node share the
		/// same state.
		/// </summary>
		internal ExplorerBarGroup( DataTreeNode node) : base( node ) { }

		#endregion Constructor

		#region Public Properties

		/// <summary>
		/// Gets or sets the contents areas height.
		/// </summary>
		/// <remarks>
		/// This specifies a minimum height value for all the child ExplorerBarItems.  This 
		/// way all the ExplorerBarItems will have at least the height specified and this
		/// will make all the items the same height.
		/// </remarks>
		[
		DefaultValue(typeof(Unit), "0"),
		LocalizedDescription("LD_WEB_G_P_GroupContentsHeight"),
		LocalizedCategory("LC_Appearance"),
		PersistenceMode(PersistenceMode.Attribute)
		]
		public Unit GroupContentsHeight
		{
			get
			{
				// The value is kept on the underlying tree node rather than on the group, so the
				// two always agree.
				return TreeNode.NodeContentsHeight;
			}
			set
			{
				// A value of 0, the default, sets no minimum height for the child items.
				TreeNode.NodeContentsHeight = value;
			}
		}
		#endregion Public Properties
		/// <summary>
		/// Operator to convert type to base type
		/// </summary>
		/// <param name="grp"></param>
		/// <returns></returns>
		public static implicit operator DataTreeNode( ExplorerBarGroup grp )
		{ return grp.TreeNode;}
    }
}
