using System;
using System.Web.UI;
using Infragistics.Web.UI;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.NavigationControls 
{
	/// <summary>
	/// A collection of DataTreeNode objects.
	/// </summary>
	public class DataTreeNodeCollection : NavItemCollection
	{	
		internal WebDataTree DataTree
		{
			get{return this.NavControl as WebDataTree;}
		}

		/// <summary>
		/// Adds a new node to the node collection.
		/// </summary>
		/// <param name="text"></param>
		public DataTreeNode Add(string text)
		{
			DataTreeNode item = (DataTreeNode)this.CreateItem();
			Add(item);
			
			item.Text = text;

			return item;
		}

		/// <summary>
		/// Adds a new node to the node collection.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="key"></param>
		public DataTreeNode Add(string text, string key)
		{
			DataTreeNode item = (DataTreeNode)this.CreateItem();
			Add(item);
			
			item.Text = text;
			item.Key = key;

			return item;
		}

		/// <summary>
		/// Adds a new node to the node collection.
		/// </summary>
		/// <param name="item"></param>
		public void Add(DataTreeNode item)
		{
			InternalAdd(item);			

			// References are set up only once view-state tracking has started. Before that they
			// are left as they are.
			if (((IStateManager)this).IsTrackingViewState)
			{
				InitializeReferences(item);				
			}
		}

		/// <summary>
		/// Creates a new node.
		/// </summary>
		protected internal override HierarchicalUIObject CreateItem()
		{
			
			// A collection not attached to a control creates plain DataTreeNode instances.
			if (this.ControlMain == null)
			{
				return new DataTreeNode();
			}
			else
			{
				return base.CreateItem();
			}
		}

		/// <summary>
		/// Points the node and its whole subtree at this collection's control, recursively. When
		/// journaling is on, it records a clear followed by each child, so the client state can be
		/// replayed.
		/// </summary>
		internal void InitializeReferences(DataTreeNode node)
		{
			node.ControlMain = this.ControlMain;
			node.Owner = this;

			if (node.HasChildren)
			{
				node.Nodes.ControlMain = this.ControlMain;
				if (node.Nodes._trackingJournal)
					node.Nodes.ViewStateJournal.AddRecord(-1, "c", null);

				foreach (DataTreeNode child in node.Nodes)
				{
					node.Nodes.InitializeReferences(child);
					
					if (node.Nodes._trackingJournal)
						node.Nodes.ViewStateJournal.AddRecord(child.Index, "t", child);
				}
			}
		}

		/// <summary>
		/// Adds a list of nodes to the collection.
		/// </summary>
		/// <param name="items"></param>
		public void AddRange(DataTreeNode[] items)
		{
			if(items != null)
			{
				foreach (DataTreeNode item in items){
					this.Add(item);
				}
			}
		}

		/// <summary>
		/// Adds the specified item to the NodeCollection at the specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="item"></param>
		public void Insert(int index, DataTreeNode item)
		{			
			this.InternalInsert(index, item);
		}

		/// <summary>
		/// Moves an item to the specified location.
		/// </summary>
		/// <param name="item"></param>
		/// <param name="index"></param>
		public void Move(DataTreeNode item, int index ) 
		{
			this.InternalMove(item, index);
		}

		/// <summary>
		/// Returns the index of the specified item in the NodeCollection.
		/// </summary>
		/// <param name="item"></param>
		public int IndexOf(DataTreeNode item)
		{
			return base.IndexOf(item);
		}

		/// <summary>
		/// Determines whether a specified DataTreeNode object is in this NodeCollection.
		/// </summary>
		/// <param name="item"></param>
		public bool Contains(DataTreeNode item)
		{
			// Null is never contained, so the base lookup is skipped.
			if (null == item)
				return false;

			return base.Contains(item);
		}

		/// <summary>
		/// Removes the specified node from the NodeCollection.
		/// </summary>
		/// <param name="item"></param>
		public void Remove(DataTreeNode item)
		{
			// Null is ignored and does not throw.
			if(item!=null)
			{
				this.InternalRemove(item);
			}
		}

		/// <summary>
		/// Retrieves the item from the specified index.
		/// </summary>
		/// <param name="index"></param>
		public new DataTreeNode this[int index]
		{
			get{return (DataTreeNode)base[index];}
			set{base[index] = value;}
		}	

		/// <summary>
		/// Searches for a DataTreeNode with the specified text.
		/// </summary>
		/// <param name="text"></param>
		public DataTreeNode FindNodeByText(string text)
		{
			return (DataTreeNode) this.FindNavItemByText(text);
		}

		/// <summary>
		/// Searches for a DataTreeNode with the specified value.
		/// </summary>
		/// <param name="value"></param>
		public DataTreeNode FindNodeByValue(string value)
		{			
			return (DataTreeNode) this.FindNavItemByValue(value);
		}
		
		/// <summary>
		/// Searches for a DataTreeNode with the specified key.
		/// </summary>
		/// <param name="key"></param>
		public DataTreeNode FindNodeByKey(string key)
		{
			return (DataTreeNode) this.FindNavItemByKey(key);
		}
	}
}
