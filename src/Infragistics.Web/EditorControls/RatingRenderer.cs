/*
 * Renders a WebRating control as an outer div whose length is the item count times the image size
 * along the chosen orientation, with overflow hidden. Inside it goes either a stack of up to three
 * layers of span items (empty, selected, hovered) or a single canvas element when HTML5 rendering
 * is resolved on and the page is not in design mode. RenderContents caches orientation, fill
 * direction, custom-image mode and per-item lengths in fields that RenderImages reads, so
 * RenderImages is valid only after RenderContents has set them. Each layer's length and offset
 * follow ValueForLength, adjusted through underForVal and oppositeVal for reverse fill and
 * non-continuous selection. Custom image lists are recalculated, and an exception is thrown unless
 * they report IsMonoIncreasing.
 */
using System;
using System.Text;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Web.UI.WebControls;

namespace Infragistics.Web.UI.EditorControls
{
	/// <summary>
	/// Helper class for rendering <see cref="Infragistics.Web.UI.EditorControls.WebRating" /> control
	/// </summary>
	public partial class RatingRenderer : RendererBase
	{
		#region Private Members

		/// <summary>
		/// Set at the start of every RenderContents call and read by RenderImages.
		/// </summary>
		private WebRating _webRating;
		private bool _isHor, _isReverse, _isCustom;
		/// <summary>
		/// _critLength is one item's size along the orientation axis and _minorLength is its size
		/// across it; for a horizontal rating with 20x16 images they are 20 and 16.
		/// </summary>
		private int _critLength, _minorLength;
		#endregion //Private Members

		#region Rendering

		/// <summary>
		/// Renders the control UI
		/// </summary>
		/// <param name="writer">An HtmlTextWriter that represents the output stream to render HTML content on the client</param>
		protected internal override void RenderContents(HtmlTextWriter writer)
		{
			// The renderer expects its control to be a WebRating; with any other control the cast
			// yields null and the ClientID access below throws.
			this._webRating = this.Control as WebRating;

			base.RenderContents(writer);

			AddStyleAttributeToRender(writer);

			writer.AddAttribute(HtmlTextWriterAttribute.Id, this._webRating.ClientID);
			HtmlTextWriterStyle lengthStyle, minorStyle;
			int lengthValue = 0, minorValue = 0;
			this._isHor = (this._webRating.Orientation == Orientation.Horizontal);
			this._isReverse = (this._webRating.FillDirection == RatingFillDirection.FromRightOrBottom);
			this._isCustom = this._webRating.IsCustom;

			this._critLength = (this._isHor) ? this._webRating.ImageWidth : this._webRating.ImageHeight;
			this._minorLength = (this._isHor) ? this._webRating.ImageHeight : this._webRating.ImageWidth;

			if (this._isHor)
			{
				lengthStyle = HtmlTextWriterStyle.Width;
				minorStyle = HtmlTextWriterStyle.Height;
				// For 5 items of 20 px width this gives a 100 px wide box that is one image high.
				lengthValue = this._webRating.ItemCountResolved * this._webRating.ImageWidth;
				minorValue = this._webRating.ImageHeight;
			}
			else
			{
				lengthStyle = HtmlTextWriterStyle.Height;
				minorStyle = HtmlTextWriterStyle.Width;
				lengthValue = this._webRating.ItemCountResolved * this._webRating.ImageHeight;
				minorValue = this._webRating.ImageWidth;
			}
            
			writer.AddStyleAttribute(lengthStyle, lengthValue + "px");
			writer.AddStyleAttribute(minorStyle, minorValue + "px");
			// Hidden overflow clips layers that are pulled up or shifted sideways beyond the box.
			writer.AddStyleAttribute(HtmlTextWriterStyle.Overflow, "hidden");

			AddStandardAttributesToRender(writer);

			// class name consists of:
			//   main
			//   [DisabledClassName]	if !IsEnabled
			//   [custom-class]		CssClass

			string mainClass = "";
			// The class string is the main style, then the disabled style when the control is
			// disabled, then any CssClass the user set.
			mainClass = StyleBot.GetStyleClassString(Style.Main);
			if (!this._webRating.Enabled)
				mainClass = mainClass + " " + StyleBot.GetStyleClassString(Style.DisabledClass);
			if (this._webRating.CssClass != null && this._webRating.CssClass.Length > 0)
				mainClass = mainClass + " " + this._webRating.CssClass;
			writer.AddAttribute(HtmlTextWriterAttribute.Class, mainClass);

			// ToolTip
			if (this._webRating.ToolTip != null && this._webRating.ToolTip.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, this._webRating.ToolTip);

			if (!this._webRating.Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");

			if (this._webRating.AccessKey != String.Empty)
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, this._webRating.AccessKey);

			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// 3 layers: empty, selected, hovered
			if (!this._webRating.EnableHtml5RenderingResolved || this._runBot.DesignMode)
			{
			// The layers render in this order because the selected and hovered layers use negative
			// top offsets of one and two image heights to lie over the layers rendered before
			// them.
			RenderImages( writer, (int) Layer.Empty );
			RenderImages( writer, (int) Layer.Selected );
			RenderImages( writer, (int) Layer.Hovered );
			}
			else
			{
				// The canvas gets the same pixel totals as the outer div's style, with width and
				// height swapped for vertical orientation.
				RunBot.AddXAttribute(writer, ClientAttributeMarker, "canvas");
				if (this._isHor)
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Width, lengthValue + "px");
					writer.AddAttribute(HtmlTextWriterAttribute.Height, minorValue + "px");
				}
				else
				{
					writer.AddAttribute(HtmlTextWriterAttribute.Height, lengthValue + "px");
					writer.AddAttribute(HtmlTextWriterAttribute.Width, minorValue + "px");
				}
				if (this._isCustom)
				{
					// Custom images are validated on the canvas path too, even though no item
					// spans are written here.
					this._webRating.CustomImages.RecalculateValues();
					if (!this._webRating.CustomImages.IsMonoIncreasing)
						throw new Exception(SR.GetString("WR_E_MonoIncreasing"));
				}
				writer.RenderBeginTag("canvas");
				writer.RenderEndTag();
			}

			writer.RenderEndTag();
		}

		protected virtual void RenderImages(HtmlTextWriter writer, int state)
		{
			// No hovered layer is written in design mode or when the control is disabled.
			if (state == (int) Layer.Hovered)
				if (this._runBot.DesignMode || !this._webRating.Enabled)
					return;


			string divClass = "";
			string baseClass = (this._isHor) ? StyleBot.GetStyleClassString(Style.ItemHor) : StyleBot.GetStyleClassString(Style.ItemVer);

			string cssClass = baseClass;

			string divId = "";
			string bgColor = "White";
			
			if (base.DesignMode)
			{
				if (!this._webRating.BackColor.IsEmpty)
				{
					// In design mode a non-empty BackColor becomes a #RRGGBB hex string used as
					// each item's background; otherwise items get White.
					bgColor = "#" + this._webRating.BackColor.R.ToString("X2") + this._webRating.BackColor.G.ToString("X2") + this._webRating.BackColor.B.ToString("X2");
				}
			}

			HtmlTextWriterStyle td_length, td_minor, td_margin;
			int width = 0,
				height = 0,
				marginLength = 0,
				marginTop = 0,
				left = 0;
			if (this._isHor)
			{
				td_length = HtmlTextWriterStyle.Width;
				td_minor = HtmlTextWriterStyle.Height;
				td_margin = HtmlTextWriterStyle.MarginLeft;
			}
			else
			{
				td_length = HtmlTextWriterStyle.Height;
				td_minor = HtmlTextWriterStyle.Width;
				td_margin = HtmlTextWriterStyle.MarginTop;
			}
			// The cross-axis size is the same for every layer; only the length along the axis
			// depends on the state.
			height = this._minorLength;
			switch (state)
			{
				case 0:		// Empty

					// Outside custom mode a CSS class from RatingImage is used when non-empty;
					// otherwise the matching default style class applies, and always does in
					// custom mode.
					if (this._webRating.Enabled)
					{
						if (!this._isCustom && this._webRating.RatingImage != null && this._webRating.RatingImage.ImageCssClass != string.Empty)
							cssClass = cssClass + " " + this._webRating.RatingImage.ImageCssClass;
						else
							cssClass = cssClass + " " + StyleBot.GetStyleClassString(Style.EmptyCustomClass);
					}
					else
					{
						if (!this._isCustom && this._webRating.RatingImage != null && this._webRating.RatingImage.DisabledImageCssClass != string.Empty)
							cssClass = cssClass + " " + this._webRating.RatingImage.DisabledImageCssClass;
						else
							cssClass = cssClass + " " + StyleBot.GetStyleClassString(Style.DisabledEmptyCustomClass);
					}

					divClass = StyleBot.GetStyleClassString(Style.Empty);
					divId = "emptyDiv";
					// The empty layer always spans all items, e.g. 5 × 20 = 100 px.
					width = this._webRating.ItemCountResolved * this._critLength;
					break;
				case 1:		// Selected

					if (this._webRating.Enabled)
					{
						if (!this._isCustom && this._webRating.RatingImage != null && this._webRating.RatingImage.SelectedImageCssClass != string.Empty)
							cssClass = cssClass + " " + this._webRating.RatingImage.SelectedImageCssClass;
						else
							cssClass = cssClass + " " + StyleBot.GetStyleClassString(Style.SelectedCustomClass);
					}
					else
					{
						if (!this._isCustom && this._webRating.RatingImage != null && this._webRating.RatingImage.DisabledSelectedImageCssClass != string.Empty)
							cssClass = cssClass + " " + this._webRating.RatingImage.DisabledSelectedImageCssClass;
						else
							cssClass = cssClass + " " + StyleBot.GetStyleClassString(Style.DisabledSelectedCustomClass);
					}

					divClass = StyleBot.GetStyleClassString(Style.Selected);
					divId = "selectedDiv";
					// With ValueForLength 3 and _critLength 20 the width is 60; without continuous
					// selection underForVal(3) = 2 removes 40, leaving 20.
					width = (int) Math.Round(this._webRating.ValueForLength * this._critLength);
					if (!this._webRating.EnableContinuousSelection)
						width -= underForVal(this._webRating.ValueForLength) * this._critLength;

					marginTop = -1 * this._webRating.ImageHeight;
					if (this._isHor)
					{
						// Reverse fill starts the layer after the unselected part, e.g. 5 items,
						// value 3, width 20: left = (5 - 3) × 20 = 40.
						if (this._isReverse)
							left = (int) Math.Round(oppositeVal(this._webRating.ValueForLength) * this._webRating.ImageWidth);
						else if (!this._webRating.EnableContinuousSelection)
							left = (int)Math.Round((double)(underForVal(this._webRating.ValueForLength) * this._webRating.ImageWidth));
					}
					else
					{
						// In vertical orientation the layer is placed by its top offset alone,
						// pulled up over the full empty layer or, in discrete mode, over the items
						// from underForVal(value) onward.
						if (this._isReverse)
							marginTop = (int) Math.Round((-1) * this._webRating.ValueForLength * this._webRating.ImageHeight);
						else if (this._webRating.EnableContinuousSelection)
							marginTop = marginTop * this._webRating.ItemCountResolved;
						else
							marginTop = (int) Math.Round((double)(marginTop * (this._webRating.ItemCountResolved - underForVal(this._webRating.ValueForLength))));
					}
					// A zero-length selected layer is skipped entirely in design mode; in vertical
					// orientation at runtime it is hidden with display none.
					if (width == 0)
					{
						if (this._runBot.DesignMode)
							return;

						if (!this._isHor)
							writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
					}
					break;
				case 2:		// Hovered

					if (!this._isCustom && this._webRating.RatingImage != null && this._webRating.RatingImage.HoveredImageCssClass != string.Empty)
						cssClass = cssClass + " " + this._webRating.RatingImage.HoveredImageCssClass;
					else
						cssClass = cssClass + " " + StyleBot.GetStyleClassString(Style.HoveredCustomClass);

					divClass = StyleBot.GetStyleClassString(Style.Hovered);
					divId = "hoveredDiv";
					marginTop = (-2) * this._webRating.ImageHeight;

					// Unlike the selected layer, the hovered width is truncated by the int cast,
					// not rounded.
					width = (int) (this._critLength * this._webRating.ValueForLength);
					if (!this._webRating.EnableContinuousSelection)
						width -= underForVal(this._webRating.ValueForLength) * this._critLength;
					
					if (this._isHor)
					{
						if (this._isReverse)
							left = (int) (oppositeVal(this._webRating.ValueForLength) * this._webRating.ImageWidth);
						else if (!this._webRating.EnableContinuousSelection)
							left = underForVal(this._webRating.ValueForLength) * this._webRating.ImageWidth;
					}
					else
					{
						// In discrete mode the vertical hovered offset also subtracts the layer
						// width.
						if (this._isReverse)
						{
							if (this._webRating.EnableContinuousSelection)
								marginTop = (int) ((-2) * this._webRating.ValueForLength * this._webRating.ImageHeight);
							else
								marginTop = (int) ((-1) * this._webRating.ImageHeight * this._webRating.ValueForLength - width);
						}
						else 
							if (this._webRating.EnableContinuousSelection)
							marginTop = (int) ((-1) * this._webRating.ImageHeight * (this._webRating.ValueForLength + this._webRating.ItemCountResolved));
						else
							marginTop = (-1) * this._webRating.ImageHeight * (this._webRating.ItemCountResolved - underForVal(this._webRating.ValueForLength)) - width;
					}

					// The hovered layer always starts hidden.
					writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
					break;
			}
			// Marks the layer div with its name (emptyDiv, selectedDiv or hoveredDiv) under the
			// client marker attribute.
			RunBot.AddXAttribute(writer, ClientAttributeMarker, divId);

			writer.AddAttribute(HtmlTextWriterAttribute.Class, divClass);

			writer.AddStyleAttribute(td_length, width + "px");
			writer.AddStyleAttribute(td_minor, height + "px");

			// Zero offsets are not written as styles.
			if (left != 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Left, left + "px");
			if (marginTop != 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Top, marginTop + "px");

			writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// For reverse fill the partial item at the layer's edge becomes a negative margin,
			// e.g. width 70 and _critLength 20 give 10, then -10.
			if (this._isReverse)
			{
				marginLength = width % this._critLength;
				if (marginLength > 0)
					marginLength -= this._critLength;
			}
			if (!this._isCustom)
			{
				// The address index counts down from the last item for reverse fill, so addresses
				// follow the fill direction rather than the DOM order.
				int inx = (this._isReverse) ? this._webRating.ItemCount - 1 : 0;
				int addValue = (this._isReverse) ? -1 : 1;
				for (int i = 0; i < this._webRating.ItemCountResolved; ++i)
				{
					RunBot.AddXAttribute(writer, ClientAttributeAddress, inx.ToString());

					writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);

					// Only image sizes other than 20 px are written inline on each item.
					if (this._webRating.ImageHeight != 20)
					{
						writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this._webRating.ImageHeight + "px");
					}
					if (this._webRating.ImageWidth != 20)
					{
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this._webRating.ImageWidth + "px");
					}
					// The reverse margin goes only on the first item and never on the empty layer.
					if (i == 0 && state != 0 && marginLength != 0)
						writer.AddStyleAttribute(td_margin, marginLength + "px");

					if (DesignMode)
						writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, bgColor);
					writer.RenderBeginTag(HtmlTextWriterTag.Span);
					writer.Write("&nbsp;");
					writer.RenderEndTag();

					inx = inx + addValue;
				}
			}

				// custom
			else
			{
				// Validation runs before any custom item is written, so an invalid list throws
				// before the spans are rendered.
				this._webRating.CustomImages.RecalculateValues();
				if (!this._webRating.CustomImages.IsMonoIncreasing)
					throw new Exception(SR.GetString("WR_E_MonoIncreasing"));

				int inx = (this._isReverse) ? this._webRating.CustomImages.Count - 1 : 0;
				int addValue = (this._isReverse) ? -1 : 1;

				// For custom images the shift is spread across items: reverse with 5 items, value
				// 3.5 and _critLength 20 gives round(-1.5 × 20) = -30; non-continuous with value
				// 3.5 gives -20 × 3 = -60.
				if (this._isReverse)
					marginLength = (int) Math.Round((-1) * oppositeVal(this._webRating.ValueForLength) * this._critLength);
				else if (!this._webRating.EnableContinuousSelection)
					marginLength = (int) Math.Round((double) (-1) * this._critLength * underForVal(this._webRating.ValueForLength));

				for (int i = 0; i < this._webRating.CustomImages.Count; ++i)
				{
					divClass = cssClass;

					// Items are taken by address index, so reverse fill walks the custom list from
					// its end.
					RatingImageItem rimg = this._webRating.CustomImages[inx];

					RunBot.AddXAttribute(writer, ClientAttributeAddress, inx.ToString());

					switch (state)
					{
						case 0:		// Empty

							// Class precedence is the item's own class, then the RatingImage
							// class, then the default style class.
							if (this._webRating.Enabled)
							{
								if (rimg.ImageCssClass != String.Empty)
									divClass = divClass + " " + rimg.ImageCssClass;
								else if (this._webRating.RatingImage != null && this._webRating.RatingImage.ImageCssClass != String.Empty)
									divClass = divClass + " " + this._webRating.RatingImage.ImageCssClass;
								else
									divClass = divClass + " " + StyleBot.GetStyleClassString(Style.EmptyCustomClass);
							}
							else
							{
								if (rimg.DisabledImageCssClass != String.Empty)
									divClass = divClass + " " + rimg.DisabledImageCssClass;
								else if (this._webRating.RatingImage != null && this._webRating.RatingImage.DisabledImageCssClass != String.Empty)
									divClass = divClass + " " + this._webRating.RatingImage.DisabledImageCssClass;
								else
									divClass = divClass + " " + StyleBot.GetStyleClassString(Style.DisabledEmptyCustomClass);
							}
							break;
						case 1:		// Selected

							if (this._webRating.Enabled)
							{
								if (rimg.SelectedImageCssClass != String.Empty)
									divClass = divClass + " " + rimg.SelectedImageCssClass;
								else if (this._webRating.RatingImage != null && this._webRating.RatingImage.SelectedImageCssClass != String.Empty)
									divClass = divClass + " " + this._webRating.RatingImage.SelectedImageCssClass;
								else
									divClass = divClass + " " + StyleBot.GetStyleClassString(Style.SelectedCustomClass);
							}
							else
							{
								if (rimg.DisabledSelectedImageCssClass != String.Empty)
									divClass = divClass + " " + rimg.DisabledSelectedImageCssClass;
								else if (this._webRating.RatingImage != null && this._webRating.RatingImage.DisabledSelectedImageCssClass != String.Empty)
									divClass = divClass + " " + this._webRating.RatingImage.DisabledSelectedImageCssClass;
								else
									divClass = divClass + " " + StyleBot.GetStyleClassString(Style.DisabledSelectedCustomClass);
							}
							break;
						case 2:		// Hovered
							if (rimg.HoveredImageCssClass != String.Empty)
								divClass = divClass + " " + rimg.HoveredImageCssClass;
							else if (this._webRating.RatingImage != null && this._webRating.RatingImage.HoveredImageCssClass != String.Empty)
								divClass = divClass + " " + this._webRating.RatingImage.HoveredImageCssClass;
							else
								divClass = divClass + " " + StyleBot.GetStyleClassString(Style.HoveredCustomClass);

							break;

					}
					writer.AddAttribute(HtmlTextWriterAttribute.Class, divClass);

					if (this._webRating.ImageHeight != 20)
					{
						writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this._webRating.ImageHeight + "px");
					}
					if (this._webRating.ImageWidth != 20)
					{
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this._webRating.ImageWidth + "px");
					}
					// The negative margin is used up one item at a time, at most one _critLength
					// per item: -30 gives -20 on the first item and -10 on the second, and after
					// that marginLength is no longer negative, so later items get no margin.
					if (state != 0 && marginLength < 0)
					{
						if (marginLength <= (-1) * this._critLength) {
							writer.AddStyleAttribute(td_margin, (-1) * this._critLength + "px");
						} else {
							writer.AddStyleAttribute(td_margin, marginLength + "px");
						}
						marginLength += this._critLength;
					}

					if (DesignMode)
						writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, bgColor);
					writer.RenderBeginTag(HtmlTextWriterTag.Span);
					writer.Write("&nbsp;");
					writer.RenderEndTag();

					inx = inx + addValue;
				}
			}
			// Closes the layer div opened before the items.
			writer.RenderEndTag(); // div
		}

		/// <summary>
		/// Returns the integer part, except that whole non-zero values return one less: 3.5 gives
		/// 3, 3.0 gives 2 and 0 gives 0.
		/// </summary>
		private int underForVal(double ValLength)
		{
			if ((decimal)(ValLength - (int)ValLength) == 0 &&
                ValLength != 0)
				return (int) ValLength-1;
			else
				return (int) ValLength;
		}

        /// <summary>
        /// The 'opposite' value from a given value (it is calculated as total Items - passed value)
        /// (for Hor and Right or Ver and Up cases)
        /// </summary>
        /// <param name="Val"></param>
        /// <returns></returns>
        private double oppositeVal(double Val)
		{
			// With 5 items and value 3.5 this returns 1.5, the unselected length in items.
			return this._webRating.ItemCountResolved - Val;
		}
		#endregion Rendering
	}

}
