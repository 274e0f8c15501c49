using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Web.UI.Design;
using System.Web.UI;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework.Resources;
using Infragistics.Web.UI.Framework;

namespace Infragistics.Web.UI.NavigationControls
{
	/// <summary>
	/// Settings of nodes in the tree.
	/// </summary>	
	public class DataTreeNodeSettings : ObjectBase
	{
		/// <summary>
		/// CSS class to be applied on all the nodes of the WebDataTree control.
		/// </summary>
		[
		DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_CssClass"),
		NotifyParentProperty(true)
		]
		public string CssClass
		{
			get {return GetValue(0, string.Empty);}
			set {SetValue(0, value);}
		}		
		/// <summary>
		/// CSS class to be applied on the nodes of the WebDataTree control when they are disabled.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_DisabledCssClass"),
		NotifyParentProperty(true)
		]
		public string DisabledCssClass
		{
			get{return GetValue(1, string.Empty);}
			set{SetValue(1, value);}
		}	
		/// <summary>
		/// CSS class to be applied on the node when it is activated - by pressing the Up or Down arrow keys on the keyboard.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_ActiveCssClass"),
		NotifyParentProperty(true)
		]
		public string ActiveCssClass
		{
			get{return GetValue(2, string.Empty);}
			set{SetValue(2, value);}
		}		
		/// <summary>
		/// CSS class to be applied on all the nodes when they are hovered with the mouse.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_HoverCssClass"),
		NotifyParentProperty(true)
		]
		public string HoverCssClass
		{
			get{return GetValue(3, string.Empty);}
			set{SetValue(3, value);}
		}		
		/// <summary>
		/// Common image URL to be applied on all the nodes of the WebDataTree control. 
		/// This property is applied for all the nodes as these settings are identical for all the nodes in the collection.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_ImageUrl"),
		NotifyParentProperty(true),
		Editor(typeof(UrlEditor),typeof(UITypeEditor))
		]
		public string ImageUrl
		{
			get{return GetValue(4, string.Empty);}
			set{SetValue(4, value);}
		}

		/// <summary>
		/// Common image ToolTip to be applied on all the nodes of the WebDataTree control. 
		/// This property is applied for all the nodes as these settings are identical for all the nodes in the collection.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_ImageToolTip"),
		NotifyParentProperty(true)
		]
		public string ImageToolTip
		{
			// The tooltip properties use slots 17 to 19, after the CSS class slots.
			get { return GetValue(17, string.Empty ); }
			set { SetValue(17, value ); }
		}

		/// <summary>
		/// Common image URL to be applied on all the leaf nodes of the WebDataTree control. 
		/// This property is applied for all the leaf nodes as these settings are identical 
		/// for all the leaf nodes in the collection.
		/// </summary>			
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_LeafNodeImageUrl"),
		NotifyParentProperty(true),
		Editor(typeof(UrlEditor),typeof(UITypeEditor))
		]
		public string LeafNodeImageUrl
		{
			get{return GetValue(5, string.Empty);}
			set{SetValue(5, value);}
		}		

		/// <summary>
		/// Common image ToolTip to be applied on all the leaf nodes of the WebDataTree control. 
		/// This property is applied for all the leaf nodes as these settings are identical 
		/// for all the leaf nodes in the collection.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_LeafNodeImageToolTip"),
		NotifyParentProperty(true)
		]
		public string LeafNodeImageToolTip
		{
			get { return GetValue(18, string.Empty ); }
			set { SetValue(18, value ); }
		}

		/// <summary>
		/// Common target URL frame to be applied on all the nodes of the WebDataTree control. This property is 
		/// applied for all the nodes as these settings are identical for all the nodes in the collection.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_Target"),
		NotifyParentProperty(true)
		]
		public string Target
		{
			get{return GetValue(6, string.Empty);}
			set{SetValue(6, value);}
		}		
		/// <summary>
		/// Common navigate URL to be applied on all the nodes of the WebDataTree control. 
		/// This property is applied for all the nodes as these settings are identical for all the nodes in the collection.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_NavigateUrl"),
		NotifyParentProperty(true)
		]
		public string NavigateUrl
		{
			get{return GetValue(7, string.Empty);}
			set{SetValue(7, value);}
		}

		/// <summary>
		/// Gets the "fixed at runtime" version of the NavigateUrl
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal string ResolvedNavigateUrl
		{
			get
			{
				// Only URLs starting with "~/" after trimming are resolved. For example,
				// "~/a.aspx" becomes "/app/a.aspx" under the application root "/app". Other URLs
				// are returned unchanged.
				if (this.NavigateUrl != null && this.NavigateUrl.Trim().IndexOf("~/") == 0)
					return System.Web.VirtualPathUtility.ToAbsolute(this.NavigateUrl);

				return this.NavigateUrl;
			}
		}
		/// <summary>
		/// Common image URL to be applied to all the parent nodes except leaf nodes (parent nodes will 
		/// be those nodes which have atleast 1 child node).	 
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_ParentNodeImageUrl"),
		NotifyParentProperty(true),
		Editor(typeof(UrlEditor),typeof(UITypeEditor))
		]
		public string ParentNodeImageUrl
		{
			get{return GetValue(8, string.Empty);}
			set{SetValue(8, value);}
		}

		/// <summary>
		/// Common image ToolTip to be applied to all the parent nodes except leaf nodes 
		/// (parent nodes will be those nodes which have atleast 1 child node).	 
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_ParentNodeImageToolTip"),
		NotifyParentProperty(true)
		]
		public string ParentNodeImageToolTip
		{
			get { return GetValue(19, string.Empty ); }
			set { SetValue(19, value ); }
		}

		/// <summary>
		/// CSS class to be applied on a node when it is selected.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_SelectedCssClass"),
		NotifyParentProperty(true)
		]
		public string SelectedCssClass
		{
			get{return GetValue(9, string.Empty);}
			set{SetValue(9, value);}
		}				
		/// <summary>
		/// Gets or sets the value of the ImageCssClass.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_ImageCssClass"),
		NotifyParentProperty(true)
		]
		public string ImageCssClass
		{
			get{return GetValue(13, string.Empty);}
			set{SetValue(13, value);}
		}
				
		/// <summary>
		/// CSS class to be applied on the &lt;UL&gt; element holding the &lt;LI&gt; for a node.	
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_HolderCssClass"),
		NotifyParentProperty(true)
		]
		public string HolderCssClass
		{
			get{return GetValue(15, string.Empty);}
			set{SetValue(15, value);}
		}
		
		/// <summary>
		/// CSS class to be applied on the &lt;UL&gt; element holding the &lt;LI&gt; for a node in a group 
		/// (a node in a group is a node with a child node - a parent node).	
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_GroupCssClass"),
		NotifyParentProperty(true)
		]
		public string GroupCssClass
		{
			get{return GetValue(16, string.Empty);}
			set{SetValue(16, value);}
		}

		/// <summary>
		/// CSS class to be applied on the &lt;LI&gt; element holding the &lt;UL&gt; of a group node.
		/// </summary>
		[DefaultValue(""),
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_DT_NS_P_NodeParentCssClass"),
		NotifyParentProperty(true)
		]
		public string NodeParentCssClass
		{
			get{return GetValue(20, string.Empty);}
			set{SetValue(20, value);}
		}

/// <summary>
/// Helper count
/// </summary>
		protected override	int					PropCount 
		{ 
			// The highest slot used is 20 (NodeParentCssClass), so the count is 21. Slots 10 to 12
			// and 14 are not used here.
			get { return 21; } 
		}
	}
}
