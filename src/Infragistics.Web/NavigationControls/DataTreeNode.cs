using System;
using System.Web.UI;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Web.UI.EditorControls;
using Infragistics.Web.UI.Framework.Resources;

namespace Infragistics.Web.UI.NavigationControls 
{
	public class CallbackParentNode : DataTreeNode
	{
		WebDataTree _dataTree;

		public CallbackParentNode(WebDataTree dataTree)
			: base()
		{			
			_dataTree = dataTree;
		}

		protected internal override string FullAddress
		{
			get { return ""; }
		}

		public override int Level{
			get { return 0; }
		}

		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)	
		]
		public virtual NavControl NavControl
		{
			get
			{				
				return _dataTree;
			}
			// The setter also assigns ControlMain, so items created under this parent resolve to
			// the same tree. A value that is not a WebDataTree throws InvalidCastException.
			set
			{				
				_dataTree = (WebDataTree)value;
				this.ControlMain = value;
			}
		}
		
	}
	/// <summary>
	/// A node inside a WebDataTree control.
	/// </summary>
	public class DataTreeNode : NavItem, INamingContainer
	{
		private ImageCheckBox _checkBox;
		private bool _isUserDefinedTemplate;
		private Unit _nodeContentsHeight = Unit.Empty;

		/// <summary>
		/// Ctor.
		/// </summary>
		public DataTreeNode() 
			: base()
		{
			
		}

		/// <summary>
		/// CSS class to be applied on the node.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DTN_P_CssClass")	
		]
		public string CssClass
		{
			get	{return GetValue(13, string.Empty);}
			set	{SetValue(13, value);}
		}

		/// <summary>
		/// CSS class to be applied on the node when it is selected.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DTN_P_SelectedCssClass")	
		]
		public string SelectedCssClass
		{
			get	{return GetValue(14, string.Empty);}
			set	{SetValue(14, value);}
		}

		/// <summary>
		/// CSS class to be applied on the node when it is activated - by pressing the Up or Down arrow keys on the keyboard.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DTN_P_ActiveCssClass")	
		]
		public string ActiveCssClass
		{
			get	{return GetValue(15, string.Empty);}
			set	{SetValue(15, value);}
		}		
		/// <summary>
		/// CSS class to be applied on the node when the mouse is hovering over it.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DTN_P_HoverCssClass")	
		]
		public string HoverCssClass
		{
			get	{return GetValue(16, string.Empty);}
			set	{SetValue(16, value);}
		}

		/// <summary>
		/// CSS class to be applied on the node when it is disabled.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DTN_P_DisabledCssClass")	
		]
		public string DisabledCssClass
		{
			get	{return GetValue(17, string.Empty);}
			set	{SetValue(17, value);}
		}

		/// <summary>
		/// Determining whether the node is expanded or not.
		/// </summary>
		[DefaultValue(false),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_DTN_P_Expanded")	
		]
		public bool Expanded
		{
			get	{return GetValue(9, false);}
			set
			{
				SetValue(9, value);
				// A node not yet attached to a tree only stores the value. Sibling collapse is
				// skipped.
				if(this.DataTree == null)
				{
					return;
				}
				// With single-branch expand on, expanding a node collapses its expanded siblings.
				// This applies at every level when SingleBranchExpandLevel is -1, otherwise only
				// up to that level. Top-level nodes use the tree's root collection as their
				// siblings.
				if (this.DataTree.EnableSingleBranchExpand & value)
				{
					if ( this.DataTree.SingleBranchExpandLevel == -1 || this.Level <= this.DataTree.SingleBranchExpandLevel)
					{
						DataTreeNodeCollection nodes = (this.ParentNode == null ? this.DataTree.Nodes : this.ParentNode.Nodes);
						foreach (DataTreeNode node in nodes)
						{
							// Collapsing a sibling runs this setter again with false. That only
							// triggers EnsureActiveVisible and does not recurse further.
							if (node != this)
								node.Expanded = false;
						} 
					}
				}
				// After a collapse, the tree is asked to keep the active node visible, since it
				// may have been inside the hidden branch.
				if (!value)
					this.DataTree.EnsureActiveVisible(this);
			}
		}

		/// <summary>
		/// Determining whether the node is selected or not.
		/// </summary>
		[DefaultValue(false),
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_DTN_P_Selected")	
		]
		public bool Selected
		{
			get	{return GetValue(ClientUIFlags.Selected, false, ClientUIFlagType.Boolean);}
			set
			{
				// Setting the same value returns early, so no unchanged state is written.
				if(this.Selected == value){
					return;
				}

				SetValue(ClientUIFlags.Selected, value);
			}
		}

		/// <summary>
		/// Gets or sets the checked state of the node's checkbox.
		/// </summary>
		[DefaultValue(CheckBoxState.Unchecked),
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_DTN_P_CheckState")	
		]
		public CheckBoxState CheckState
		{
			get	{return (CheckBoxState)GetValue(18, CheckBoxState.Unchecked);}
			set
			{
				SetValue(18, value);
				// Keeps an already created checkbox in step with the stored state. A checkbox
				// created later reads CheckState in the CheckBox getter.
				if(_checkBox != null){
					_checkBox.State = value;
				}				
			}
		}		

		/// <summary>
		/// Defining whether the node can be edited or not.
		/// </summary>
		[DefaultValue(DataTreeNodeEditableProps.Auto),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_DTN_P_Editable")	
		]
		public DataTreeNodeEditableProps Editable
		{
			get	{return (DataTreeNodeEditableProps)GetValue(12, DataTreeNodeEditableProps.Auto);}
			set	{SetValue(12, value);}
		}

		/// <summary>
		/// Determining whether the node can be dragged or not.
		/// </summary>
		[DefaultValue(true),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_DTN_P_Draggable")	
		]
		public bool Draggable
		{
			get	{return GetValue( ClientUIFlags.Draggable, true, ClientUIFlagType.DefaultableBoolean);}
			set
			{
				// Stored as a DefaultableBoolean, and skipped when unchanged.
				if(this.Draggable == value){
					return;
				}

				SetValue(ClientUIFlags.Draggable, value?DefaultableBoolean.True:DefaultableBoolean.False);
			}
		}

		/// <summary>
		/// Determining whether the node can be dropped onto another node.
		/// </summary>
		[DefaultValue(true),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_DTN_P_Droppable")	
		]
		public bool Droppable
		{
			get	{return GetValue(ClientUIFlags.Droppable, true, ClientUIFlagType.DefaultableBoolean);}
			set
			{
				if(this.Droppable == value){
					return;
				}

				SetValue(ClientUIFlags.Droppable, value?DefaultableBoolean.True:DefaultableBoolean.False);
			}
		}

		/// <summary>
		/// Gets an instance of the ImageCheckBox class for this node.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)	
		]
		protected internal ImageCheckBox CheckBox
		{	
			get
			{
				// Created lazily and needs DataTree to be set. On a detached node, DataTree.RunBot
				// throws.
				if(_checkBox == null){
					_checkBox = new ImageCheckBox(this, DataTree.RunBot, "check", "");
					_checkBox.State = this.CheckState;
				}

				return _checkBox;
			}
		}

		/// <summary>
		/// Gets the data tree which contains this node.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)	
		]
		public WebDataTree DataTree
		{
			get{return this.NavControl as WebDataTree;}
		}		

		/// <summary>
		/// Gets the previous sibling node.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)	
		]
		public DataTreeNode PreviousNode
		{
			get
			{
				int nodeIndex = this.Index;
				DataTreeNodeCollection nodes;
				if (ParentNode != null) 
				{
					nodes = ParentNode.Nodes;
				}else
				{
					nodes = this.NavControl.Items as DataTreeNodeCollection;
				}

				// Index 0 has no previous sibling. For a top-level node, the siblings are the
				// tree's Items collection.
				if (nodeIndex > 0)
				{	
					return nodes[nodeIndex - 1];
				}else
				{
					return null;
				}
			}
		}

		internal DataTreeNode PreviousVisibleNode
		{
			get { 
				DataTreeNode node = this.PreviousNode;
				// Invisible siblings are skipped. The result is null if none is visible.
				while (node != null && !node.Visible) { 
					node = node.PreviousNode;
				}
				return node; 
			}
		}

		/// <summary>
		/// Gets the next sibling node.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)	
		]
		public DataTreeNode NextNode
		{
			get
			{
				int nodeIndex = this.Index;
				DataTreeNodeCollection nodes;

				if (ParentNode != null) 
				{
					nodes = ParentNode.Nodes;
				}else
				{
					nodes = this.NavControl.Items as DataTreeNodeCollection;
				}

				// For example, with 3 siblings, index 2 is the last one and returns null.
				if (nodeIndex < nodes.Count - 1)
				{
					return nodes[nodeIndex+1];
				}else
				{
					return null;
				}
			}
		}

		internal DataTreeNode NextVisibleNode
		{
			get 
			{
				DataTreeNode node = this.NextNode;
				while (node != null && !node.Visible) {
					node = node.NextNode;
				}
				return node;
			}
		}
		
		/// <summary>
		/// Gets the parent node of this node.
		/// </summary>
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)	
		]
		public DataTreeNode ParentNode
		{
			get{return this.ParentItem as DataTreeNode;}
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Browsable(false)
		]
		public DataTreeNodeCollection Nodes
		{
			get
			{
				// A node not attached to a tree creates its child collection on first access, so
				// children can be added before the node joins a tree.
				if (this.NavControl == null && !this.InnerItemsInitialized)
				{					
					DataTreeNodeCollection _innerItems  = new DataTreeNodeCollection();					
					InitializeReferences(_innerItems, this.NavControl, this);
					InnerItems = _innerItems;
				}

				return (DataTreeNodeCollection)InnerItems;				
			}
		}

		[
		DefaultValue(typeof(Unit),"0"),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedCategory("LC_Appearance")
		]
		internal Unit NodeContentsHeight
		{
			get { return _nodeContentsHeight; }
			set { _nodeContentsHeight = value; }
		}
		/// <summary>
		/// Expands either the selected node or all the nodes within the WebDataTree, including child nodes.
		/// </summary>
		public void ExpandChildren()
		{
			// Recursive. With single-branch expand on, expanding each child collapses its
			// siblings, so only the last branch may stay open.
			this.Expanded = true;
			foreach (DataTreeNode node in this.Nodes)
			{
				node.ExpandChildren();
			}
		}

		/// <summary>
		/// Expands all ancestor nodes of the selected node.
		/// </summary>
		public void ExpandAnscestors() 
		{
			if (this.ParentNode != null) 
			{
				this.ParentNode.Expanded = true;
				this.ParentNode.ExpandAnscestors();
			}
		}

		/// <summary>
		/// Collapses either the selected node or all the nodes within the WebDataTree, including child nodes.
		/// </summary>
		public void CollapseChildren()
		{
			this.Expanded = false;
			foreach (DataTreeNode node in this.Nodes)
			{
				node.CollapseChildren();
			}			
		}

		/// <summary>
		/// Collapses all ancestor nodes of the selected node.
		/// </summary>
		public void CollapseAncestors() 
		{
			if (this.ParentNode != null) 
			{
				this.ParentNode.Expanded = false;
				this.ParentNode.CollapseAncestors();
			}
		}
	
		/// <summary>
		/// Removes a particular node from a collection.
		/// </summary>
		public void Remove()
		{
			// Removing a child may leave all remaining siblings checked. In that case the parent
			// is marked Checked. A parent left with no children keeps its state.
			if (ParentNode != null)
			{
				DataTreeNode node = ParentNode;
				bool allChecked = true;

				ParentNode.Nodes.Remove(this);

				for (int  i = 0; i < node.Nodes.Count; i++)
				{
					if(node.Nodes[i].CheckState == CheckBoxState.Unchecked)
					{
						allChecked = false;
						break;
					}
				}

				if (allChecked == true && node.Nodes.Count != 0)
				{
					node.CheckState = CheckBoxState.Checked;
				}
			}
			else
			{
				// A top-level node is removed from the tree's root collection.
				WebDataTree control = (WebDataTree)this.ControlMain;
				control.Nodes.Remove(this);
			}

		}

		internal void CallLoadClientProperties(object[] values)
		{
			LoadClientProperties(values);
		}

		internal void CallLoadClientBindingProperties(object[] item)
		{
			// The 20-element array is discarded at once. The incoming item is wrapped as the
			// single element passed on.
			object[] array = new object[20];

			array = item;
			
			CallLoadClientProperties(new object[] {array});			
		}

		protected internal override string FullAddress
		{
			get 
			{
				// Addresses are rebuilt relative to the callback node only inside a callback
				// without view state. In every other case the base address is used. For example,
				// with callback address "2.1" and index 3, the result is "2.1.3".
				if (System.Web.HttpContext.Current == null)
					return base.FullAddress;

				if (!((WebDataTree)this.Owner.ControlMain).IsInsideCallback)
					return base.FullAddress;

				if (((WebDataTree)this.Owner.ControlMain).EnableViewStateInternal)
					return base.FullAddress;

				if (this.Level == 0)
					return this.Index.ToString();

				return ((WebDataTree)this.Owner.ControlMain).CallbackNodeAddress + "." + Index.ToString();
				
			}
		}

		/// <summary>
		/// Creates a copy of the specified DataTreeNode object.
		/// </summary>
		public override object Clone()
		{
			// Requires NavControl to be set, because the copy is created by the control.
			DataTreeNode newNode = NavControl.CreateItem() as DataTreeNode;

			newNode.Value	= this.Value;
			newNode.Text	= this.Text;
			newNode.ToolTip	= this.ToolTip;
			newNode.Enabled = this.Enabled;
			newNode.NavigateUrl = this.NavigateUrl;
			newNode.Target	= this.Target;

			newNode.CssClass= this.CssClass;
			newNode.DataItem= this.DataItem;
			newNode.DataPath= this.DataPath;
			newNode.Expanded= this.Expanded;
			newNode.HoverCssClass = this.HoverCssClass;
			newNode.SelectedCssClass = this.SelectedCssClass;
			newNode.DisabledCssClass = this.DisabledCssClass;
			newNode.ActiveCssClass = this.ActiveCssClass;
			newNode.ImageUrl	= this.ImageUrl;
			newNode.ImageToolTip	= this.ImageToolTip;
			newNode.Key			= this.Key;
			newNode.NavigateUrl = this.NavigateUrl;
			newNode.Selected	= this.Selected;
			newNode.CheckState	= this.CheckState;
			newNode.Editable	= this.Editable;
			newNode.Visible		= this.Visible;
			newNode.TemplateId	= this.TemplateId;

			((IStateManager)newNode).TrackViewState();
			newNode.NavControl = this.NavControl;
			newNode.Draggable = this.Draggable;
			newNode.Droppable = this.Droppable;
			newNode.ImageAltText		= this.ImageAltText;

			return newNode;
		}

		/// <summary>
		/// Creates a copy of the specified DataTreeNode object. Creates a deep copy if the deepClone parameter is set to true.
		/// </summary>
		public virtual DataTreeNode Clone(bool deepClone)
		{
			DataTreeNode newNode = (DataTreeNode)this.Clone();
			
			// Each child is cloned recursively and re-owned by the new collection, which is
			// pointed at the copy's ControlMain.
			if (deepClone && this.HasChildren)
			{
				foreach (DataTreeNode node in this.Nodes)
				{
					DataTreeNode cNode = node.Clone(deepClone);					
					newNode.Nodes.Add(cNode);
					cNode.Owner = newNode.Nodes;
					newNode.Nodes.ControlMain = newNode.ControlMain;
				}
			}
		
			return newNode;
		}

		protected override void EnsureFlags()
		{
			base.EnsureFlags();

			// Selected, Draggable and Droppable are always pushed to the client flags, including
			// their false values.
			if (this.Selected)
			{
				this.EnsureFlag(ClientUIFlags.Selected, true);
			}
			else
			{
				this.EnsureFlag(ClientUIFlags.Selected, false);
			}
			
			#region Draggable/Droppable									

			if (this.Draggable)
			{
				this.EnsureFlag(ClientUIFlags.Draggable, DefaultableBoolean.True);
			}
			else
			{
				this.EnsureFlag(ClientUIFlags.Draggable, DefaultableBoolean.False);
			}
			
			if (this.Droppable)
			{
				this.EnsureFlag(ClientUIFlags.Droppable, DefaultableBoolean.True);		
			}
			else
			{
				this.EnsureFlag(ClientUIFlags.Droppable, DefaultableBoolean.False);
			}
			
			#endregion
		}

		protected override	int					PropCount 
		{ 
			// This is the number of property slots. Indexes used by this class, up to 18, must
			// stay below it.
			get { return 20; } 
		}						

		#region User defined node template

		protected internal bool IsUserDefinedTemplate
		{
			get { return _isUserDefinedTemplate; }
			set { _isUserDefinedTemplate = value; }
		}

		#endregion
	}
}
