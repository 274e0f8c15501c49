/*
 * Renders the tree's client-side node template rather than its nodes. Node rendering is overridden
 * to write nothing. The template is a list holding one item, and that item holds an anchor with a
 * Text placeholder.
 */
using System.Web.UI;
using Infragistics.Web.UI;
using System.Web.UI.WebControls;		
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.Resources;

namespace Infragistics.Web.UI.NavigationControls
{
	public class DataTreeClientRenderer : DataTreeRenderer
	{			
		protected internal override void RenderContents(HtmlTextWriter writer)
		{
			base.RenderContents(writer);			
		}

		/// <summary>
		/// Left empty, so calls to render a node collection produce no markup from this renderer.
		/// </summary>
		public override void RenderNodes(DataTreeNodeCollection nodes, HtmlTextWriter writer, bool addNoWalkAttribute)
		{
			
		}

		protected override void RenderClientSideTemplate(HtmlTextWriter writer) 
		{ 
			// The style index depends on whether drag-and-drop CSS is applied: 20 instead of 5
			// here, and 21 instead of 6 for the item.
			string cssClass = StyleBot.GetCssClassAttribute(_dataTree.NodeSettings.GroupCssClass, this.IsAppliedDragDropCss ? 20 : 5);
			
			writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);

			RunBot.AddXAttribute(writer, ClientAttributeNoWalk, "1");

			writer.RenderBeginTag(HtmlTextWriterTag.Ul);

			cssClass = StyleBot.GetCssClassAttribute(_dataTree.NodeSettings.HolderCssClass, this.IsAppliedDragDropCss ? 21 : 6);
			
			writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
			writer.RenderBeginTag(HtmlTextWriterTag.Li);	

			// A tabindex of -1 keeps the anchor out of the keyboard tab order.
			writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, "-1");
			writer.RenderBeginTag(HtmlTextWriterTag.A);	
			
			writer.Write("${Text}");
		
			// The end tags close the anchor, item and list in the reverse of the order they were
			// opened.
			writer.RenderEndTag();// a
			writer.RenderEndTag();// li
			writer.RenderEndTag();// ul
		}
	}
}
