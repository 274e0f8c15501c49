using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Infragistics.Web.UI.NavigationControls
{
	#region Public

	#region DataTreeNodeEventArgs
	/// <summary>
	/// Provides data for <see cref="Infragistics.Web.UI.NavigationControls.WebDataTree"/> events related 
	/// with node (e.g DataTreeNodeCollapsedEventArgs, DataTreeNodeDblClickEventArgs, DataTreeNodeExpandedEventArgs)
	/// </summary> 
	public class DataTreeNodeEventArgs : EventArgs
	{
		#region Members
		private DataTreeNode _node;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNodeEventArgs"/> class with 
		/// arguments used to initialize new instance of event.
		/// </summary> 
		/// <param name="node">The tree <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> clicked.</param>
		public DataTreeNodeEventArgs(DataTreeNode node) : base()
		{
			// The node is stored exactly as passed; this class does not check it for null.
			this._node = node;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Returns the <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> relaited with the event.
		/// </summary>
		public DataTreeNode Node
		{ get { return this._node; } }

		#endregion

	}
	#endregion

	#region DataTreeNodeClickEventArgs
	/// <summary>
	/// Provides data for the WebDataTree events of the class WebDataTree that occur when a NodeClick event occurs.
	/// </summary>
	public class DataTreeNodeClickEventArgs : DataTreeNodeEventArgs
	{
		#region Members
		private int _button = -1;
		#endregion
		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNodeClickEventArgs"/> class with 
		/// arguments used to initialize new instance of event.
		/// </summary> 
		/// <param name="node">The tree <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> clicked.</param>
		/// <param name="button">The CLR button value indentifies client button on which mouse was clicked.</param>
		/// <remarks>
		/// The NodeClick event of <see cref="Infragistics.Web.UI.NavigationControls.WebDataTree"/> 
		/// fires when the node is clicked. 
		/// The event always provides information about which DataTreeNode where clientside click event occured and which button was clicked.
		/// </remarks> 
		public DataTreeNodeClickEventArgs(DataTreeNode node, int button) : base(node)
		{
			// The button value is passed through unchanged from the client click, and its meaning
			// depends on the caller.
			this._button = button;
		}
		#endregion
		#region Properties

		/// <summary>
		/// Returns a value that indentifies which button was clicked.
		/// </summary>
		public int Button
		{ get { return this._button; } }

		#endregion
	}
	#endregion

	#region DataTreeSelectionEventArgs

	/// <summary>
	/// Provides data for the DataTreeSelectionChanged event of the Infragistics.Web.UI.NavigationControls.WebDataTree class.
	/// </summary>
	public class DataTreeSelectionEventArgs : EventArgs
	{
		#region Members
		/// <summary>
		/// These are internal so that the firing code fills them in place; handlers get these same
		/// list instances, not copies.
		/// </summary>
		internal List<DataTreeNode> _oldSelectedNodes;
		internal List<DataTreeNode> _newSelectedNodes;
		#endregion
		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Web.UI.NavigationControls.DataTreeSelectionEventArgs"/> class with 
		/// arguments used to initialize new instance of event.
		/// </summary> 
		public DataTreeSelectionEventArgs() : base()
		{
			// Both lists start empty and never null, so handlers can enumerate them even when
			// nothing was selected before or after the change.
			this._oldSelectedNodes = new List<DataTreeNode>();
			this._newSelectedNodes = new List<DataTreeNode>();
		}
		#endregion
		#region Properties
		/// <summary>
		/// Returns the list of <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> objects the representing
		/// the nodes selected previously.
		/// </summary>  
		public List<DataTreeNode> OldSelectedNodes
		{ get { return this._oldSelectedNodes; } }

		/// <summary>
		/// Returns the list of <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> objects the representing
		/// the current node selection.
		/// </summary>  
		public List<DataTreeNode> NewSelectedNodes
		{ get { return this._newSelectedNodes; } }
		#endregion
	}
	#endregion

	#region DataTreeCheckBoxSelectionEventArgs
	/// <summary>
	/// Provides data for the DataTreeCheckBoxSelectionChanged event of the Infragistics.Web.UI.NavigationControls.WebDataTree class.
	/// Event occurs when the nodes CheckValue become changed.
	/// </summary> 
	public class DataTreeCheckBoxSelectionEventArgs : EventArgs
	{
		#region Members
		/// <summary>
		/// These lists are filled in place by the raising code, and the properties hand out these
		/// same instances.
		/// </summary>
		internal List<DataTreeNode> _oldCheckedNodes;
		internal List<DataTreeNode> _newCheckedNodes;
		#endregion
		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Web.UI.NavigationControls.DataTreeCheckBoxSelectionEventArgs"/> class with 
		/// arguments used to initialize new instance of event.
		/// </summary> 
		public DataTreeCheckBoxSelectionEventArgs() : base()
		{
			// Both lists start empty and never null. When nothing was checked previously,
			// OldCheckedNodes is an empty list.
			this._oldCheckedNodes = new List<DataTreeNode>();
			this._newCheckedNodes = new List<DataTreeNode>();
		}
		#endregion
		#region Properties
		/// <summary>
		/// Returns the list of <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> objects the representing
		/// the nodes checked previously.
		/// </summary>  
		public List<DataTreeNode> OldCheckedNodes
		{ get { return this._oldCheckedNodes; } }
		/// <summary>
		/// Returns the list of <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> objects the representing
		/// the current node checked.
		/// </summary>  
		public List<DataTreeNode> NewCheckedNodes 
		{ get { return this._newCheckedNodes; } }
		#endregion
	}
	#endregion

	#region DataTreeNodeDroppedEventArgs

	/// <summary>
	/// Provides data for the DataTreeNodeDropped event of the individual nodes and entire Infragistics.Web.UI.NavigationControls.WebDataTree class.
	/// </summary>
	public class DataTreeNodeDroppedEventArgs : EventArgs
	{
		#region Members

		private WebDataTree _sourceTree;
		private List< DataTreeNode > _sourceNodes;
		private DataTreeNode _destNode;
		private DragDropEffect _dragDropEffect;
		private DragDropPoint _dropPoint;

		#endregion //Members

		#region Constructor

		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNodeDroppedEventArgs"/> class with 
		/// arguments used to initialize new instance of event.
		/// </summary> 
		/// <param name="sourceTree">The tree where nodes is dragged from.</param>
		/// <param name="sourceNodes">The collection of nodes that are dragged.</param>
		/// <param name="destNode">The node that is destination for the drop operation. if null, that mean that the nodes are dropped in some area of the tree and not on some single node.</param>
		/// <param name="dragDropEffect">Indicates what drag and drop action is performed.</param>
		/// <param name="dropPoint">Indicates the drop point of the drag and drop operation.</param>
		public DataTreeNodeDroppedEventArgs( WebDataTree sourceTree, List< DataTreeNode > sourceNodes, DataTreeNode destNode, DragDropEffect dragDropEffect, DragDropPoint dropPoint ): base()
		{
			// The source tree is recorded separately because dragged nodes may come from a tree
			// other than the one raising the event.
			this._sourceTree = sourceTree;
			// The caller's list is stored by reference, so later changes to that list show through
			// SourceNodes.
			this._sourceNodes = sourceNodes;
			// Null is allowed here and means the drop landed on an area of the tree rather than on
			// a single node.
			this._destNode = destNode;
			this._dragDropEffect = dragDropEffect;
			this._dropPoint = dropPoint;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Gets the tree where nodes is dragged from.
		/// </summary>
		public WebDataTree SourceTree
		{ get { return this._sourceTree; } }

		/// <summary>
		/// Gets the collection of nodes that are dragged.
		/// </summary>
		public List< DataTreeNode > SourceNodes
		{ get { return this._sourceNodes; } }

		/// <summary>
		/// Gets the node that is destination for the drop operation. if null, that mean that the nodes are dropped in some area of the tree and not on some single node.
		/// </summary>
		public DataTreeNode DestNode
		{ get { return this._destNode; } }

		/// <summary>
		/// Gets a value indicating what drag and drop action is performed.
		/// </summary>
		public DragDropEffect DragDropEffect
		{ get { return _dragDropEffect; } }

		/// <summary>
		/// Gets the drop point of the drag and drop operation.
		/// </summary>
		public DragDropPoint DragDropPoint
		{ get { return this._dropPoint; } }

		#endregion //Properties
	}

	#endregion //DataTreeNodeDroppedEventArgs

	#region DataTreeCommandEventArgs
	/// <summary>
	/// Provides data for the DataTreeNodeChildrenRequested event of the DataTreeNodeCollapsed 
	/// and DataTreeNodeExpanded events of the Infragistics.Web.UI.NavigationControls.WebDataTree class.
	/// </summary>
	public class DataTreeCommandEventArgs : CommandEventArgs
	{
		#region Members
		private DataTreeNode _node = null;
		private object _commandSource = null;
		#endregion 
		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Web.UI.NavigationControls.DataTreeCommandEventArgs"/> class with 
		/// arguments used to initialize new instance of event.
		/// </summary> 
		/// <param name="node">The tree <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> whose children are requeted to be populated.</param>
		/// <param name="commandSource">The instance of system <see cref="System.Object"/> that fires the event.</param>
		/// <param name="originalArgs">The <see cref="System.Web.UI.WebControls.CommandEventArgs"/> object that wrappes the server event args.</param>
		public DataTreeCommandEventArgs(DataTreeNode node, object commandSource, System.Web.UI.WebControls.CommandEventArgs originalArgs) : base(originalArgs)
		{
			// The base constructor copies CommandName and CommandArgument from originalArgs, so
			// originalArgs must not be null.
			this._node = node;
			// The sender object is kept alongside the node, so handlers can tell which object
			// triggered the request.
			this._commandSource = commandSource;
		}

		#endregion
		#region Properties
		/// <summary>
		/// Returns a system <see cref="System.Object"/> that indentifies which triggered the event.
		/// </summary>
		public object CommandSource
		{ get { return this._commandSource; } }
		/// <summary>
		/// Returns the tree <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> whos children should be loaded.
		/// </summary>
		public DataTreeNode Node
		{ get { return this._node; } }

		#endregion
	}
	#endregion
	#region DataTreeNodeRangeEventArgs
	/// <summary>
	/// Provides data for the WebDataTree events of the class WebDataTree which occur when expanding or collapsing nodes.
	/// </summary>
	public class DataTreeNodeRangeEventArgs : EventArgs
	{
		#region Members
		private DataTreeNodeCollection _nodes;
		#endregion
		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNodeRangeEventArgs"/> class with 
		/// arguments used to initialize new instance of event.
		/// </summary> 
		/// <param name="nodes">The <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNodeCollection"/> of nodes of wich children should be collapsed or expanded.</param>
		/// <remarks>
		/// The event is fired when all children of selected nodes need to be expanded/collapesed. For example if <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNode"/> is collapsed or expanded
		/// with ctrl, alt or shitf keys pressed the family of nodes shuld follow the look.
		/// </remarks> 
		public DataTreeNodeRangeEventArgs(DataTreeNodeCollection nodes) : base()
		{
			// The collection is stored by reference, not copied, so handlers work on the same
			// nodes the tree passed in.
			this._nodes = nodes;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the <see cref="Infragistics.Web.UI.NavigationControls.DataTreeNodeCollection"/> of nodes for which children
		/// should be operated on with the event.
		/// </summary>
		public DataTreeNodeCollection Nodes
		{ get { return this._nodes; } }

		#endregion
	}
	#endregion
	#endregion //Public
}
