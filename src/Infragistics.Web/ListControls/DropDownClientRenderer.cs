/*
 * Renders the dropdown's item layout as a template instead of real items: RenderItems writes
 * nothing, and RenderClientSideTemplate either renders the page's ClientRenderingTemplate or falls
 * back to a default li holding a ${field} placeholder.
 */
using System;
using System.Collections.Generic;
using Infragistics.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Framework;
using System.Web.UI.HtmlControls;


namespace Infragistics.Web.UI.ListControls
{
	#region DropDownClientRenderer
	internal class DropDownClientRenderer : DropDownRenderer
	{
		#region Methods


		#region RenderContents

		protected internal override void RenderContents(HtmlTextWriter writer)
		{
			base.RenderContents(writer);
		}
		#endregion

		#region RenderItems
		/// <summary>
		/// Left empty, so this renderer writes no per-item markup.
		/// </summary>
		public override void RenderItems(HtmlTextWriter writer, System.Collections.Generic.List<DropDownItem> items)
		{
		}
		#endregion

		protected override void RenderClientSideTemplate(HtmlTextWriter writer)
		{
			WebDropDown dropDown = this.Control as WebDropDown;
			// A supplied template wins and returns early, skipping the default li.
			if (dropDown.ClientRenderingTemplate != null)
			{
				// Clearing first stops repeated renders from stacking duplicate instantiated
				// controls.
				dropDown.ClientRenderingTemplateContainer.Controls.Clear();
				dropDown.ClientRenderingTemplate.InstantiateIn(dropDown.ClientRenderingTemplateContainer);
				dropDown.Controls.Add(dropDown.ClientRenderingTemplateContainer);

				dropDown.ClientRenderingTemplateContainer.RenderControl(writer);

				return;
			}

			writer.RenderBeginTag(HtmlTextWriterTag.Li);
			String bindingValue = "${Text}";
			// With TextField "Name" the placeholder becomes "${Name}"; an empty or null TextField
			// keeps "${Text}".
			if (!string.IsNullOrEmpty(dropDown.DropDownItemBinding.TextField))
			{
				bindingValue = "${" + dropDown.DropDownItemBinding.TextField + "}";
			}

			if (dropDown.EnableRenderingAnchors)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.A);
				writer.Write(bindingValue);
				writer.RenderEndTag();
			}
			else
			{
				writer.Write(bindingValue);
			}

			writer.RenderEndTag();
		}

		#endregion
	}
	#endregion


	
}
