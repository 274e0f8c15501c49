using System;
using Infragistics.Web.Resources;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using System.Windows;
using System.Web;
using Infragistics.Shared;

namespace Infragistics.Web.UI.LayoutControls
{
	/// <summary>
	/// Defines the content of the panes of a <see cref="WebSplitter"/> control.
	/// </summary>
	[ToolboxItem(false), PersistChildren(false), PersistenceMode(PersistenceMode.InnerProperty)]
	public class LayoutPane : CollectionControlObject
	{
		// AS 12/3/08 Dialogs Infrastructure
		private const string EnableRelativeLayoutID = "RL";

		#region Public Properties

		// AS 12/3/08 Dialogs Infrastructure
		#region ScrollLeft
		/// <summary>
		/// Returns/sets the scroll position of the content within a <see cref="LayoutPane"/>.
		/// </summary>
		[LocalizedDescription("LD_LayoutPane_P_ScrollLeft")]		
		[DefaultValue(0), NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		public int ScrollLeft
		{
			get
			{
				// ScrollLeft uses simple value slot 1. The slots 1 to 3 used by the scroll
				// properties must stay below PropCount, which returns 4.
				return (int)this.GetValue(1, 0);
			}
			set
			{
				this.SetValue(1, value);
			}
		}
		#endregion // ScrollLeft

		// AS 12/3/08 Dialogs Infrastructure
		#region ScrollTop
		/// <summary>
		/// Returns/sets the scroll position of the content within a <see cref="LayoutPane"/>.
		/// </summary>
		[LocalizedDescription("LD_LayoutPane_P_ScrollTop")]		
		[DefaultValue(0), NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		public int ScrollTop
		{
			get
			{
				// ScrollTop uses slot 2. Changing this index moves the stored value and breaks any
				// state that was saved under the old index.
				return (int)this.GetValue(2, 0);
			}
			set
			{
				this.SetValue(2, value);
			}
		}
		#endregion // ScrollTop

		// AS 12/3/08 Dialogs Infrastructure
		#region ScrollBars
		/// <summary>
		/// Returns/sets the overflow of the content within this <see cref="LayoutPane"/>.
		/// </summary>
		[LocalizedDescription("LD_LayoutPane_P_ScrollBars")]		
		[NotifyParentProperty(true)]
		[DefaultValue(ContentOverflow.Auto)]
		[LocalizedCategory("LC_Behavior")]
		public ContentOverflow ScrollBars
		{
			get
			{
				// ScrollBars uses slot 3. The fallback Auto must match the DefaultValue attribute;
				// otherwise the designer persists a value the user never set.
				return (ContentOverflow)this.GetValue(3, ContentOverflow.Auto);
			}
			set
			{
				this.SetValue(3, value);
			}
		}
		#endregion // ScrollBars

		// AS 12/3/08 Dialogs Infrastructure
		#region EnableRelativeLayout

		/// <summary>
		/// Returns/sets a value indicating whether the position of this control will be relative or absolute.
		/// </summary>
		[LocalizedDescription("LD_LayoutPane_P_EnableRelativeLayout")]		
		[DefaultValue(false), NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		public bool EnableRelativeLayout
		{
			get
			{
				// This one is keyed by the string EnableRelativeLayoutID rather than a numeric
				// slot. Its default of false matches the DefaultValue attribute.
				return (bool)this.GetValue(EnableRelativeLayoutID, false);
			}
			set
			{
				this.SetValue(EnableRelativeLayoutID, value);
			}
		}
		#endregion // EnableRelativeLayout

		#endregion //Public Properties

		#region Base class overrides

		// AS 9/2/08 Layout Control
		#region PropCount
		/// <summary>
		/// Returns the total number of simple value properties.
		/// </summary>
		protected override int PropCount { get { return 4; } }
		#endregion // PropCount

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Indicates whether the control should be rendered.
		/// </summary>
		/// <returns>A Boolean value indicating if the control should be rendered.</returns>
		[NotifyParentProperty(true)]
		public override bool Visible 
		{ 
			// These pass-through overrides only add NotifyParentProperty, so editing them in the
			// designer marks the owning control as changed.
			get { return base.Visible; }
			set { base.Visible = value; }
		}

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Gets or sets the text displayed when the mouse pauses over the control.
		/// </summary>
		/// <value>Text strint that will be displayed in a yellow popup box when the mouse cursor pauses over the control.</value>
		[NotifyParentProperty(true)]
		public override string ToolTip 
		{ 
			get { return base.ToolTip; }
			set { base.ToolTip = value; }
		}

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Gets or sets the style sheet class rendered for the control.
		/// </summary>
		[NotifyParentProperty(true)]
		public override string CssClass 
		{ 
			get { return base.CssClass; }
			set { base.CssClass = value; }
		}

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Returns/sets the background color.
		/// </summary>
		/// <value>
		/// The background color of the control. The default value is <see cref="Color.Empty"/>.
		/// </value>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public override Color BackColor 
		{ 
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Returns/sets the foreground color.
		/// </summary>
		/// <value>
		/// The foreground color of the control (i.e. the color of the text). The default value is <see cref="Color.Empty"/>.
		/// </value>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public override Color ForeColor 
		{ 
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Gets or sets the color of the border for the Web server control.
		/// </summary>
		/// <value>The border color of the Web server control. The default is <see cref="Color.Empty"/>.</value>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.Web.UI.Design.ColorUITypeEditor,Infragistics.Web.Design, Version=16.1.20161.1000, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public override Color BorderColor 
		{ 
			get { return base.BorderColor; }
			set { base.BorderColor = value; }
		}

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Gets or sets the border style for the Web server control.
		/// </summary>
		/// <value>One of the <see cref="BorderStyle"/> enumeration values. The default is <see cref="BorderStyle.NotSet"/>.</value>
		[NotifyParentProperty(true)]
		public override BorderStyle BorderStyle 
		{ 
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Gets or sets the border width of the Web server control.
		/// </summary>
		/// <value>The border width for the Web server control. The default is <see cref="Unit.Empty"/>.</value>
		[NotifyParentProperty(true)]
		public override Unit BorderWidth 
		{ 
			get { return base.BorderWidth; }
			set { base.BorderWidth = value; }
		}

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Gets or sets the width of the Web server control.
		/// </summary>
		/// <value>The width of the Web server control.</value>
		[NotifyParentProperty(true)]
		public override Unit Width 
		{ 
			get { return base.Width; }
			set { base.Width = value; }
		}

		// AS 12/9/08 Layout Control
		/// <summary>
		/// Gets or sets the height of the Web server control.
		/// </summary>
		/// <value>The height of the Web server control.</value>
		[NotifyParentProperty(true)]
		public override Unit Height 
		{ 
			get { return base.Height; }
			set { base.Height = value; }
		}

		#endregion //Base class overrides

		#region Overrides

		// AS 12/9/08 Layout Control
		#region TagKey
		/// <summary>
		/// Returns the tag that will be rendered for this element.
		/// </summary>
		protected override HtmlTextWriterTag TagKey
		{
			// The pane always renders as a div, which is what the scroll and position styles below
			// are written onto.
			get { return HtmlTextWriterTag.Div; }
		}
		#endregion // TagKey

		// AS 12/9/08 Layout Control
		#region AddAttributesToRender
		/// <summary>
		/// Used to render the properties for this element, e.g. color, width, etc.
		/// </summary>
		/// <param name="writer">The writer to which to render the properties.</param>
		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			// AS 1/9/09 NA 2009 Vol 1 - Header/SidePanel Location Support
			// hide this element directly instead of all the other elements (which may
			// be accomplished by the attribute)
			if (!this.Visible)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");

			// AS 12/3/08 Dialogs Infrastructure
			// In design mode we should hide all overflow to force an offsetHeight/offsetWidth
			// so the editor can display the size within it.
			ContentOverflow overflow = this.DesignMode ? ContentOverflow.Hidden : this.ScrollBars;

			// The enum member with value zero writes no overflow style at all. Any other member's
			// name is written as the CSS value, so renaming a member changes the rendered
			// overflow.
			if (overflow != 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, overflow.ToString());

			// AS 12/3/08 Dialogs Infrastructure
			if (this.EnableRelativeLayout)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "relative");

			// The base call comes after the display, overflow and position styles are queued, so
			// the inherited size, color and border styles are added to the same element.
			base.AddAttributesToRender(writer);
		}
		#endregion // AddAttributesToRender
		#endregion //Overrides		
	}
}
