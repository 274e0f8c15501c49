/*
 * Renders an image button's rounded border as a grid of table cells, each with an id made of the
 * owner's html id, "__" and a number, and a background color computed for that number.
 * WriteRoundedTableStart first derives and caches the border color and an edge color, then writes
 * the top rows; WriteRoundedTableEnd writes the right cells beside the input and the bottom rows.
 * GetColorFor maps cell numbers to colors: 11, 13, 15 and 17 are the outer sides, 12, 14, 16 and
 * 18 the inner sides shaded by state, 19 to 30 corner blends, and 32 to 38 inner border colors.
 * WriteScriptRoundedTable emits per-state colors that differ from state 0, and VisitObjects clears
 * the cached colors before each render pass.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Drawing;

using Infragistics.WebUI;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls.Buttons;

using Style = Infragistics.WebUI.Shared.Style;


namespace Infragistics.WebUI.WebDataInput
{
	/// <summary>
	/// Summary description for RenderUpLevelImageButton.
	/// </summary>
	public class RenderUpLevelImageButton : ButtonRenderUp
	{
		#region Private Members

		/// <summary>
		/// Stays Empty until WriteRoundedTableStart fills it; GetOuterColorFor falls back to this
		/// field, so colors computed before that call get an empty fallback.
		/// </summary>
		private Color roundedBorderColor = Color.Empty;
		private Color roundedBorderEdgeColor = Color.Empty;
		/// <summary>
		/// Holds the state-0 inner border list so that later states can skip an identical "ibc"
		/// entry.
		/// </summary>
		private string roundedInnerBorderColor = string.Empty;

		#endregion Private Members

		#region Event Handlers & Overrides

		public RenderUpLevelImageButton(WebButtonBase owner) : base(owner)
		{
		}


		public override void VisitObjects(HtmlTextWriter o)
		{
			//Clear all colors
			roundedBorderColor = roundedBorderEdgeColor = Color.Empty;
			base.VisitObjects(o);
		}

		#endregion Event Handlers & Overrides

		protected override void WriteScriptRoundedTable(StringBuilder str, ButtonAppearance app, Style style, int i)
		{
			// A null appearance is replaced by the owner's appearance only for state 0; for any
			// other state nothing is written.
			if (app == null)
			{
				if (i == 0)
					app = owner.Appearance;
				else
					return;
			}

			int k;
			// The outer sides 11, 13, 15 and 17 and the corners 19, 22, 25 and 28 are written only
			// when HasAttribute(4) or HasAttribute(2) holds; the inner sides 12 to 18 are written
			// in every case.
			if (HasAttribute(4) || HasAttribute(2))
			{
				for (k = 11; k < 18; k += 2)
					WriteScriptBgColor(str, app, i, k);
				for (k = 19; k < 29; k += 3)
					WriteScriptBgColor(str, app, i, k);
			}

			for (k = 12; k < 19; k += 2)
				WriteScriptBgColor(str, app, i, k);

			// Builds the inner border colors for ids 32, 34, 36 and 38 as a space-separated list,
			// in the same order WriteRoundedInnerBorder uses.
			StringBuilder eStr = new StringBuilder();
			for (k = 32; k < 39; k += 2)
			{
				eStr.Append(GetColorFor(k, i, app));
				if (k < 38)
					eStr.Append(' ');
			}
			string rIB = eStr.ToString();
			// "ibc;list;" is always written for state 0, and for later states only when their list
			// differs from the cached one, so state 0 must be written first.
			if (i == 0 || !rIB.Equals(roundedInnerBorderColor))
				str.Append("ibc").Append(';').Append(rIB).Append(';');
			if (i == 0)
				roundedInnerBorderColor = rIB;
		}

		private void WriteScriptBgColor(StringBuilder str, ButtonAppearance app, int i, int id)
		{
			// Writes "x<id>;<color>;", but for i above 0 the entry is dropped when it equals the
			// owner appearance's state-0 color for the same cell, even when a different app was
			// passed.
			string newColor = GetColorFor(id, i, app);
			if (i > 0 && newColor.Equals(GetColorFor(id, 0, owner.Appearance)))
				newColor = null;
			if (newColor != null)
				str.Append('x').Append(id).Append(';').Append(newColor).Append(';');
		}



		protected override void WriteRoundedInnerBorder(StringBuilder str)
		{
					// add border-style:solid;border-width:1px;border-color:from colors 32 to 38
			str.Append("border-style:solid;border-width:1px;border-color:");
			// Ids 32 to 38 become inner sides 12, 14, 16 and 18 (top, right, bottom, left),
			// matching the CSS border-color order.
			for (int i = 32; i < 39; i += 2)
			{
				str.Append(GetColorFor(i, state, appearance));
				if (i < 38)
					str.Append(' ');
			}
			str.Append(';');
		}

		protected override void WriteRoundedTableStart(StringBuilder str)
		{
					// get roundedBorderColor from BorderColor or BorderDetails, or default border color

			Color c = roundedBorderColor;
			// Fallback chain: the style's BorderColor, then BorderDetails.ColorTop, then the
			// owner's enabled or disabled default border color.
			if (c.IsEmpty)
			{
				c = controlStyle.BorderColor;
				if (c.IsEmpty)
				{
					c = controlStyle.BorderDetails.ColorTop;
					if (c.IsEmpty)
						c = owner.Enabled0 ? WebImageButton.XPBorderColor : WebImageButton.XPDisabledBorderColor;
				}

						// and get roundedBorderEdgeColor from BorderColor or BackColor, transparency is ignored too

				Color BackColor = controlStyle.BackColor;
				if (BackColor.IsEmpty)
				{
					// When no CSS class is set, the chosen back color is written into
					// controlStyle, so later GetColorFor calls see it as the control's back color.
					if (owner.IsDesignMode)
						BackColor = owner.Enabled0 ? WebImageButton.XPBackColor : WebImageButton.XPDisabledBackColor;
					else
						BackColor = SystemColors.Control;
					if (cssClass.Length == 0)
						controlStyle.BackColor = BackColor;
				}
				else if (BackColor.Equals(Color.Transparent))
				{
					// A transparent back color is blended as SystemColors.Control.
					BackColor = SystemColors.Control;
				}

				roundedBorderColor = c;
				// Adds a quarter of the back color to the border color, capped at 255; e.g. c.R
				// 100 and back 200 give (400 + 200) / 4 = 150.
				roundedBorderEdgeColor = Color.FromArgb(
					Math.Min((c.R*4 + BackColor.R)/4, 255), 
					Math.Min((c.G*4 + BackColor.G)/4, 255), 
					Math.Min((c.B*4 + BackColor.B)/4, 255));
			}


			// Row one: empty corner, 19, top 11, 22, empty corner. Row two: 20, 21, inner top 12,
			// 24, 23. Row three starts with left 17 and inner left 18. Cells 19 to 21 share color
			// 19, and 22 to 24 share color 22.
			str.Append(o.NewLine);
			str.Append("<td height=\"1px\" width=\"1px\">&nbsp;</td>");
			str.Append("<td width=\"1px\" bgcolor=\"");
			string col19 = GetColorFor(19, state, appearance);
			string col22 = GetColorFor(22, state, appearance);
			str.Append(col19);
			str.Append("\" id=\""+owner.htmlID+"__19");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(GetColorFor(11, state, appearance));
			str.Append("\" id=\""+owner.htmlID+"__11");
			str.Append("\">&nbsp;</td>");

			str.Append("<td width=\"1px\" bgcolor=\"");
			str.Append(col22);
			str.Append("\" id=\""+owner.htmlID+"__22");
			str.Append("\">&nbsp;</td>");

			str.Append("<td width=\"1px\">&nbsp;</td>");
			str.Append(o.NewLine);
			str.Append("</tr><tr>");

			str.Append("<td height=\"1px\" bgcolor=\"");
			str.Append(col19);
			str.Append("\" id=\""+owner.htmlID+"__20");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(col19);
			str.Append("\" id=\""+owner.htmlID+"__21");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(GetColorFor(12, state, appearance));
			str.Append("\" id=\""+owner.htmlID+"__12");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(col22);
			str.Append("\" id=\""+owner.htmlID+"__24");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(col22);
			str.Append("\" id=\""+owner.htmlID+"__23");
			str.Append("\">&nbsp;</td>");
			str.Append(o.NewLine);
			str.Append("</tr><tr>");

			str.Append("<td bgcolor=\"");
			str.Append(GetColorFor(17, state, appearance));
			str.Append("\" id=\""+owner.htmlID+"__17");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(GetColorFor(18, state, appearance));
			str.Append("\" id=\""+owner.htmlID+"__18");
			str.Append("\">&nbsp;</td>");

			str.Append(o.NewLine);

		}

		protected override void WriteRoundedTableEnd(StringBuilder str)
		{
			// Ends the middle row with inner right 14, which holds the input, and outer right 13.
			// Then come 29, 30, 16, 27, 25 and empty, 28, 15, 26, empty; cells 28 to 30 share
			// color 29, and 25 to 27 share color 25.
			str.Append(o.NewLine);

			str.Append("<td bgcolor=\"");
			str.Append(GetColorFor(14, state, appearance));
			str.Append("\" id=\""+owner.htmlID+"__14");
			str.Append("\">");
			DrawInput(str, false);
			str.Append("</td>");

			str.Append("<td bgcolor=\"");
			str.Append(GetColorFor(13, state, appearance));
			str.Append("\" id=\""+owner.htmlID+"__13");
			str.Append("\">&nbsp;</td>");

			str.Append("</tr><tr>");

			str.Append(o.NewLine);

			string col29 = GetColorFor(29, state, appearance);
			string col25 = GetColorFor(25, state, appearance);

			str.Append("<td height=\"1px\" bgcolor=\"");
			str.Append(col29);
			str.Append("\" id=\""+owner.htmlID+"__29");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(col29);
			str.Append("\" id=\""+owner.htmlID+"__30");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(GetColorFor(16, state, appearance));
			str.Append("\" id=\""+owner.htmlID+"__16");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(col25);
			str.Append("\" id=\""+owner.htmlID+"__27");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(col25);
			str.Append("\" id=\""+owner.htmlID+"__25");
			str.Append("\">&nbsp;</td>");

			str.Append(o.NewLine);
			str.Append("</tr><tr>");

			str.Append("<td height=\"1px\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(col29);
			str.Append("\" id=\""+owner.htmlID+"__28");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(GetColorFor(15, state, appearance));
			str.Append("\" id=\""+owner.htmlID+"__15");
			str.Append("\">&nbsp;</td>");

			str.Append("<td bgcolor=\"");
			str.Append(col25);
			str.Append("\" id=\""+owner.htmlID+"__26");
			str.Append("\">&nbsp;</td>");

			str.Append("<td>&nbsp;</td>");

			str.Append(o.NewLine);
		}

		private string GetColorFor(int id, int state, ButtonAppearance app)
		{
					// calculate color and return result

			Color c, BackColor = Color.Empty;

			// Callers may pass null, and the owner's appearance is then used.
			if (app == null)
				app = owner.Appearance;

			// Corners average their two adjoining outer sides: 19 to 21 top and left, 22 to 24 top
			// and right, 25 to 27 bottom and right, 28 to 30 bottom and left; an empty side uses
			// the style's BorderColor.
			if (id >= 19 && id <= 30)
			{
				if (id >= 19 && id <= 21)
				{
					BackColor = GetOuterColorFor(11, app.Style);
					c = GetOuterColorFor(17, app.Style);
				}
				else	if (id >= 22 && id <= 24)
				{
					BackColor = GetOuterColorFor(11, app.Style);
					c = GetOuterColorFor(13, app.Style);
				}
				else	if (id >= 25 && id <= 27)
				{
					BackColor = GetOuterColorFor(15, app.Style);
					c = GetOuterColorFor(13, app.Style);
				}
				else
				{
					BackColor = GetOuterColorFor(15, app.Style);
					c = GetOuterColorFor(17, app.Style);
				}
				if (BackColor.IsEmpty)
					BackColor = app.Style.BorderColor;
				if (c.IsEmpty)
					c = app.Style.BorderColor;

				// When both sides are empty or transparent, the corner takes the control's back
				// color unchanged.
				if ((BackColor.IsEmpty || BackColor.Equals(Color.Transparent))
					&& (c.IsEmpty || c.Equals(Color.Transparent)))
				{
					BackColor = controlStyle.BackColor;
				}
				else
				{
					BackColor = Color.FromArgb((BackColor.R + c.R)/2, (BackColor.G + c.G)/2, (BackColor.B + c.B)/2);
					c = app.Style.BackColor;
					if (c.IsEmpty)
						c = controlStyle.BackColor;
					if (c.IsEmpty || c.Equals(Color.Transparent))
						c = SystemColors.Control;
					// Moves the averaged border a third of the way toward the fill, but never
					// below it; e.g. border R 90 and fill R 240 give (180 + 240) / 3 = 140.
					int R = (BackColor.R*2 + c.R)/3, G = (BackColor.G*2 + c.G)/3, B = (BackColor.B*2 + c.B)/3;
					if (R < BackColor.R) 
						R = BackColor.R;
					if (G < BackColor.G) 
						G = BackColor.G;
					if (B < BackColor.B) 
						B = BackColor.B;
					// Dark results (channel sum below 270) are lifted: a channel from 61 to 169
					// becomes 60 plus two thirds of itself, e.g. 90 gives 120, and a channel at or
					// below 60 gains 20.
					if (R+G+B < 270)
					{
						if (R < 170)
						{
							if (R > 60) 
								R = 60 + R*2/3;
							else 
								R += 20;
						}
						if (G < 170)
						{
							if (G > 60) 
								G = 60 + G*2/3;
							else 
								G += 20;
						}
						if (B < 170)
						{
							if (B > 60) 
								B = 60 + B*2/3;
							else 
								B += 20;
						}
					}
					BackColor = Color.FromArgb(R, G, B);
				}
			}

			// Outer sides take the GetOuterColorFor color directly; neither they nor the corners
			// match the shading switch below.
			switch (id)
			{
				case 11:
				case 13:
				case 15:
				case 17:
					BackColor = GetOuterColorFor(id, app.Style);
					break;
			}

			// Ids above 31 map to the matching inner side (32 gives 12) with half the shading
			// step; an explicit inner border color lowers the step by one more.
			int change = 2;
			if (id > 31)
			{
				id -= 20;
				change = 1;
			}

			switch (id)
			{
				case 12:
				case 14:
				case 16:
				case 18:
					switch (id)
					{
						case 12:
							BackColor =  app.InnerBorder.ColorTop;
							break;
						case 18:
							BackColor =  app.InnerBorder.ColorLeft;
							break;
						case 14:
							BackColor =  app.InnerBorder.ColorRight;
							break;
						case 16:
							BackColor =  app.InnerBorder.ColorBottom;
							break;
					}

					// Without an explicit inner color, states above 0 try the appearance back
					// color, then the control back color, then SystemColors.Control.
					if (BackColor.IsEmpty || BackColor.Equals(Color.Transparent))
					{
						if (state > 0) 
							BackColor = app.Style.BackColor;
						if (BackColor.IsEmpty || BackColor.Equals(Color.Transparent))
						{
							BackColor = controlStyle.BackColor;
							if (BackColor.IsEmpty || BackColor.Equals(Color.Transparent))
								BackColor = SystemColors.Control;
						}
					}
					else
						change--;

					// State 4 is unshaded. Right and bottom invert the step, and state 3 inverts
					// it again. A positive step moves change/4 toward white (100 with 2 gives
					// 177); a negative step scales by (14 + change) / 14 (140 with -2 gives 120).
					if (state != 4)
					{
						if (id == 14 || id == 16) 
							change = -change;

						if (state == 3) 
							change = -change;

						if (change > 0)
							BackColor = Color.FromArgb(
								BackColor.R + (255-BackColor.R)*change/4, 
								BackColor.G + (255-BackColor.G)*change/4, 
								BackColor.B + (255-BackColor.B)*change/4);
						else if (change < 0)
							BackColor = Color.FromArgb(
								BackColor.R * (14+change)/14, 
								BackColor.G * (14+change)/14, 
								BackColor.B * (14+change)/14);
					}
					break;
			}

			// Returned as an HTML color string, the form that the cell attributes and script
			// entries use.
			return ColorTranslator.ToHtml(BackColor);
		}

		/// <summary>
		/// A set, non-transparent side color from BorderDetails is returned unchanged; otherwise
		/// BorderColor, then the cached roundedBorderColor, is adjusted for Outset or Inset.
		/// </summary>
		private Color GetOuterColorFor(int id, Style style)
		{
					// get color for border id from Style with given direction, modify color according to Style.BorderStyle
			
			Color c = Color.Empty;
			switch (id)
			{
				case 11:
					c = style.BorderDetails.ColorTop;
					break;
				case 13:
					c = style.BorderDetails.ColorRight;
					break;
				case 15:
					c = style.BorderDetails.ColorBottom;
					break;
				case 17:
					c = style.BorderDetails.ColorLeft;
					break;
			}
			if (!c.IsEmpty && !c.Equals(Color.Transparent))
				return c;


			c = style.BorderColor;
			if (c.IsEmpty || c.Equals(Color.Transparent))
				c = roundedBorderColor;

			int bStInfo = 0;
			if (style.BorderStyle == BorderStyle.Outset)
				bStInfo = 1;
			else if (style.BorderStyle == BorderStyle.Inset)
				bStInfo = -1;

			// Outset lightens top (11) and left (17) halfway to white and darkens right and bottom
			// to three quarters, and Inset swaps these; e.g. 200 becomes 227 or 150.
			if (bStInfo == 0)
				return c;

					// for Outset lighten top-left border or darken bottom-right border
					// for Inset darken top-left border or lighten bottom-right border
			if ((bStInfo > 0) == (id == 11 || id == 17))
				return Color.FromArgb(c.R + (255-c.R)/2, c.G + (255-c.G)/2, c.B + (255-c.B)/2);
			else
				return Color.FromArgb(c.R*3/4, c.G*3/4, c.B*3/4);
		}
	}
}
