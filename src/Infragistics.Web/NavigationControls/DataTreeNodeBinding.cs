/*
 * Maps data-source records onto tree nodes during hierarchical binding, adds an image URL field to
 * the base binding, and decides how deep binding goes. PreBind resolves the image field's
 * descriptor once, and BindValue then reads it for each record, so PreBind must run first.
 * ShouldBindToNextLevel applies the tree's depth limits. With Ajax it binds children only up to
 * the initial depth or for nodes that saved state shows as expanded, and marks the rest as empty
 * parents.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework.Resources;
using Infragistics.Shared;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Data;

namespace Infragistics.Web.UI.NavigationControls
{
	public class DataTreeNodeBinding : NavItemBinding
	{
		private const string ImageUrlFieldID = "node1";
		/// <summary>
		/// Stays null until PreBind finds a matching property; while it is null, BindValue skips
		/// the image URL.
		/// </summary>
		private PropertyDescriptor _imageUrlDescriptor;

		/// <summary>
		/// Ctor
		/// </summary>
		public DataTreeNodeBinding(HierarchicalDataBoundControlMain control) : base(control)
		{
		}

		public DataTreeNodeBinding()
		{
		}

		/// <summary>
		/// Gets or sets the member in the data source that represents the Image Url.
		/// </summary>
		[DefaultValue(""),
		TypeConverter("System.Web.UI.Design.DataSourceViewSchemaConverter, System.Design, Version=2.0.3600.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public string ImageUrlField
		{
			get { return this.GetValue(ImageUrlFieldID, string.Empty); }
			set { this.SetValue(ImageUrlFieldID, value); }
		}

		protected override	void PreBind(PropertyDescriptorCollection descriptors)
		{
			base.PreBind(descriptors);
			
			if (!string.IsNullOrEmpty(ImageUrlField))
			{
				// The lookup ignores case, and Find returns null when no property matches.
				this._imageUrlDescriptor = descriptors.Find(this.ImageUrlField, true);
			}
		}

		protected override void BindValue(IDataObject webObject, object value)
		{
			DataTreeNode node = (DataTreeNode)webObject;
			if (this._imageUrlDescriptor != null)
			{
				object imageUrl = this._imageUrlDescriptor.GetValue(value);
				// A null field value gives a null ImageUrl rather than an exception.
				node.ImageUrl = ( imageUrl != null ? imageUrl.ToString() : null );
			}

			base.BindValue(webObject, value);
		}

		protected override bool ShouldBindToNextLevel(IHierarchicalDataObject webObject, IHierarchyData hierarchyData)
		{
			DataTreeNode node = (DataTreeNode) webObject;
			WebDataTree tree = (WebDataTree)node.NavControl;

			// Expanding deeper than the bind depth is rejected: InitialDataBindDepth 2 with
			// InitialExpandDepth 3 throws. A bind depth of -1 skips this check.
			if ( tree.InitialDataBindDepth != -1 && tree.InitialExpandDepth > tree.InitialDataBindDepth )
			{
				throw new Exception(SR.GetString("DT_DTNB_Exception"));
			}
				
			// With a maximum of 2, a level-2 node gets no children bound and is not flagged as an
			// empty parent.
			if (tree.MaxDataBindDepth >  -1 && node.Level >= tree.MaxDataBindDepth)
				
			{
				node.IsEmptyParent = false;
				return false;
			}

			if (tree.EnableAjax)
			{
				// A record without children stops here and leaves the node's flags unchanged.
				if (!hierarchyData.GetChildren().GetEnumerator().MoveNext()) 
				{
					return false;
				}

				node.IsEmptyParent = true;

				// During internal binding inside a callback, children are not bound now, and the
				// node stays flagged as an empty parent.
				if (tree.IsInsideCallback && tree.IsInternalDataBinding)
				{
					return false;
				}
					
				if (tree.InitialDataBindDepth == -1 || tree.InitialDataBindDepth > node.Level)
				{
					// With InitialExpandDepth 2, levels 0 and 1 are expanded, while level 2 is
					// bound collapsed and flagged as an empty parent.
					if (node.Level < tree.InitialExpandDepth)
					{
						node.Expanded = true;
						node.IsEmptyParent = false;
					}
					else
					{
						node.Expanded = false;
						node.IsEmptyParent = true;
					}

					return true;
				}

				// Past the initial depth, a node's children are bound only if saved state records
				// it as expanded.
				if (tree.ControlState != null)
				{
					// The first part of the control state holds pairs of node address and expanded state.
					foreach (Pair pair in (List<Pair>)((Pair)tree.ControlState).First)
					{
						if (node.FullAddress == (string)pair.First && (bool)pair.Second == true)
						{
							return true;
						}
					}

					DataTreeBot treeBot = ((IControlMain)tree).RunBot as DataTreeBot;

					if (treeBot.TransactionListsInternal != null)
					{
						Dictionary<string, object> transactionList = (Dictionary<string, object>)(((object[])treeBot.TransactionListsInternal[1]))[0];

						foreach (KeyValuePair<string, object> child in transactionList)
						{
							object[] savedValues = (object[])child.Value;
							string nodeAddress = (string)savedValues[0];						
						
							// Slot 1 is a property index, and 9 is where DataTreeNode stores
							// Expanded, so this matches a logged change of this node's expanded
							// flag to 1.
							if ((int)savedValues[1] == 9 && 
								node.FullAddress == nodeAddress &&
								(int)savedValues[2] == 1
								)
							{
								return true;
							}
						}
					}
				}

				return false;
			}
			else
			{
				// Without Ajax, every level below the maximum is bound, and only nodes above
				// InitialExpandDepth are opened.
				if (tree.InitialExpandDepth > 0)
				{
					if (node.Level < tree.InitialExpandDepth)
					{
						node.Expanded = true;
					}
				}
			}

			return true;
		}
	}
}
