/*
 * Renders the progress bar as nested divs and spans. A wrapper carries size, CSS class and
 * tooltip, and holds a background layer, a background label, a sliding fill and a sliding
 * foreground label. CalculateSnapping turns the clamped value into a snapped percentage.
 * RenderContents writes that percentage, sometimes negated, as offsets along the fill axis. The
 * same string positions every moving element, so the fill and the foreground label always move by
 * one shared amount.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;

using Infragistics.Web.UI.Framework;
using Infragistics.Web.UI.Framework.AppStyling;
using System.ComponentModel;
using System.Globalization;
using Infragistics.Web.UI.Shared;

namespace Infragistics.Web.UI.DisplayControls
{
    /// <summary>
    /// The layout is fixed by the order of the writer calls. Each AddAttribute or AddStyleAttribute
    /// applies only to the next RenderBeginTag, so moving a call changes which element gets it.
    /// </summary>
    public class ProgressBarRenderer : RendererBase
    {

        /// <summary>
        /// Set at the start of each RenderContents call. CalculateSnapping reads it, so it must not
        /// be called before rendering begins.
        /// </summary>
        private WebProgressBar _progressBar;
        /// <summary>
        /// Called by UPC or MarkupContainer Render method to render the associated main UIElement.
        /// </summary>
        /// <param name="writer"></param>
        protected internal override void RenderContents(HtmlTextWriter writer)
        {
            _progressBar = this.Control as WebProgressBar;
            base.RenderContents(writer);

            // The base style attributes and the id go onto the outermost wrapper div, which is the
            // first tag opened below.
            this.AddStyleAttributeToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, _progressBar.ClientID);

            string cssClass = String.Empty;
            string formattedLabel = _progressBar.FormattedLabel;

            // Chosen once from the orientation. The start style is the axis the fill moves along
            // and the top style is the cross axis pinned at 0%. Vertical bars swap Left and Top
            // and use the vertical fill and background roles.
            HtmlTextWriterStyle startStyle;
            HtmlTextWriterStyle topStyle;
            ProgressBarRoles backgroundStyle;
            ProgressBarRoles foregroundStyle;

            if (_progressBar.Orientation == System.Web.UI.WebControls.Orientation.Horizontal)
            {
                startStyle = HtmlTextWriterStyle.Left;
                topStyle = HtmlTextWriterStyle.Top;
                backgroundStyle = ProgressBarRoles.Background_Horiz;
                foregroundStyle = ProgressBarRoles.Fill_Horiz;
            }
            else
            {
                startStyle = HtmlTextWriterStyle.Top;
                topStyle = HtmlTextWriterStyle.Left;
                backgroundStyle = ProgressBarRoles.Background_Vert;
                foregroundStyle = ProgressBarRoles.Fill_Vert;
            }
            
            //Control - Wrapper
            cssClass = StyleBot.GetStyleClassString((int)ProgressBarRoles.Control, _progressBar.CssClass);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            // The wrapper's title is the formatted tooltip when it is non-empty, and otherwise the
            // formatted label.
            if (_progressBar.FormattedTooltip.Length > 0 && _progressBar.FormattedTooltip != null)
                writer.AddAttribute(HtmlTextWriterAttribute.Title, _progressBar.FormattedTooltip);
            else
                writer.AddAttribute(HtmlTextWriterAttribute.Title, _progressBar.FormattedLabel);
            // An unset Unit prints as an empty string, so the code falls back to a default size.
            // Horizontal bars get 30px high by 100px wide, and vertical bars get the transpose.
            if (_progressBar.Height.ToString().Length <= 0)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, (_progressBar.Orientation == System.Web.UI.WebControls.Orientation.Horizontal ? "30px" : "100px"));
            }
            else
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, _progressBar.Height.ToString());
            if (_progressBar.Width.ToString().Length <= 0)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, (_progressBar.Orientation == System.Web.UI.WebControls.Orientation.Horizontal ? "100px" : "30px"));
            }
            else
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, _progressBar.Width.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            //Container
            cssClass = StyleBot.GetStyleClassString((int)ProgressBarRoles.Container);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            //For IE8 had to split background and foreground into two elements.
            //If a background tag inside an innerdiv we lose every other tag that isn't also
            //an innerdiv. The div 'background' applies to is adjusted to 10000px overflow hidden
            //thus pushing backgrounds off material and limiting it's overall height to that of background
            //thus still allowing full use of background while also allowing for styling of the foreground
            //independently.

            cssClass = StyleBot.GetStyleClassString((int)ProgressBarRoles.InnerDiv) + " " + StyleBot.GetStyleClassString((int)backgroundStyle);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            // This static background layer is closed at once and is never offset. The marker
            // values back, b_label, fill and f_label tag the four parts the bar is built from.
            this.AddXAttribute(writer, ClientAttributeMarker, "back");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();

            // Computed once and reused for every offset below. For example, a value of 37 between
            // 0 and 100 with no snap gives "63%".
            string formattedValue = CalculateSnapping();
            cssClass = StyleBot.GetStyleClassString((int)ProgressBarRoles.InnerDiv);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

                // The background label sits in a plain inner div with no offset, so it never moves
                // with the value.
                cssClass = StyleBot.GetStyleClassString((int)ProgressBarRoles.BaseLabel) + " " + StyleBot.GetStyleClassString((int)ProgressBarRoles.BackgroundLabel);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
                this.AddXAttribute(writer, ClientAttributeMarker, "b_label");
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                    writer.Write(formattedLabel);
                writer.RenderEndTag();

            writer.RenderEndTag();

                //Container

                cssClass = StyleBot.GetStyleClassString((int)ProgressBarRoles.InnerDiv);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
                // The moving container is pinned at 0% on the cross axis.
                writer.AddStyleAttribute(topStyle, "0%");

                //if fill or expose...
                if (_progressBar.FillMode == ProgressBarFillMode.Fill)
                {
                    if (_progressBar.FillDirection == ProgressBarFillDirection.FromLeftOrTop)
                    {
                        writer.AddStyleAttribute(startStyle, "-" + formattedValue);
                    }
                    else
                    {
                        writer.AddStyleAttribute(startStyle, formattedValue);
                    }
                }
                else
                {
                    // In Expose mode the container stays put and only the fill div moves.
                    writer.AddStyleAttribute(startStyle, "0%");
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Div);

                //Fill

                cssClass = StyleBot.GetStyleClassString((int)foregroundStyle) + " " + StyleBot.GetStyleClassString((int)ProgressBarRoles.InnerDiv);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
                writer.AddStyleAttribute(topStyle, "0%");
                this.AddXAttribute(writer, ClientAttributeMarker, "fill");
                if (_progressBar.FillMode == ProgressBarFillMode.Fill)
                {
                    if (_progressBar.FillDirection == ProgressBarFillDirection.FromLeftOrTop)
                    {
                        writer.AddStyleAttribute(startStyle, formattedValue);
                    }
                    else
                    {
                        writer.AddStyleAttribute(startStyle, "-" + formattedValue);
                    }
                }
                else
                {
                    // Expose mode shifts the fill the same way Fill mode shifts its container.
                    // From the left, the fill therefore gets -63%.
                    if (_progressBar.FillDirection == ProgressBarFillDirection.FromLeftOrTop)
                    {
                        writer.AddStyleAttribute(startStyle, "-" + formattedValue);
                    }
                    else
                    {
                        writer.AddStyleAttribute(startStyle, formattedValue);
                    }
                }

                // In the designer the fill div also gets the control's own height and width.
                if (DesignMode)
                {
                    writer.AddStyleAttribute("height", _progressBar.Height.ToString());
                    writer.AddStyleAttribute("width", _progressBar.Width.ToString());
                }

                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.RenderEndTag();

                //end fill div

            writer.RenderEndTag();

            //end container div

            cssClass = StyleBot.GetStyleClassString((int)ProgressBarRoles.InnerDiv);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
            writer.AddStyleAttribute(topStyle, "0%");
            // The foreground label wrapper moves like the container in Fill mode: negative from
            // left or top, positive from right or bottom.
            if (_progressBar.FillDirection == ProgressBarFillDirection.FromLeftOrTop)
            {
                writer.AddStyleAttribute(startStyle, "-" + formattedValue);
            }
            else
            {
                writer.AddStyleAttribute(startStyle, formattedValue);
            }
            
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                cssClass = StyleBot.GetStyleClassString((int)ProgressBarRoles.BaseLabel) + " " + StyleBot.GetStyleClassString((int)ProgressBarRoles.ForegroundLabel);
                writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClass);
                writer.AddStyleAttribute(topStyle, "0%");
                this.AddXAttribute(writer, ClientAttributeMarker, "f_label");

                    //need style attribute to negate countermovement margins were applying
                if (_progressBar.FillDirection == ProgressBarFillDirection.FromLeftOrTop)
                {
                    writer.AddStyleAttribute(startStyle, formattedValue);
                }
                else
                {
                    writer.AddStyleAttribute(startStyle, "-" + formattedValue);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
                writer.Write(formattedLabel);
                writer.RenderEndTag();
            writer.RenderEndTag();

            // These close the container div and the outer wrapper div, in that order.
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// The return value is the unfilled share, 100 minus the exposed percentage, as a
        /// culture-invariant string. This keeps a dot as the decimal separator in CSS.
        /// </summary>
        protected string CalculateSnapping()
        {
            //Percentage apply to user property of WebProgressBar
            double percentage = 100.0 * (_progressBar.FixedValue - _progressBar.Minimum) / (_progressBar.Maximum - _progressBar.Minimum);
            System.Web.UI.WebControls.Unit snapValue = _progressBar.SnapInterval;
            double percentageOfFillExposed;
            // A zero or negative snap interval means no snapping, and the raw percentage is used.
            if (snapValue.Value > 0)
            {
                if (snapValue.Type == UnitType.Percentage)
                {
                    // The percentage is truncated down to a whole multiple of the interval. A
                    // value of 37% with a 5% interval gives (int)7.4 = 7, so 35%, and the method
                    // returns "65%".
                    percentageOfFillExposed = (int)(percentage / snapValue.Value) * snapValue.Value;
                }
                else
                {
                    //pixels need to be converted to percent
                    // Measured along the fill; an unset size renders as the 100px default.
                    System.Web.UI.WebControls.Unit length = _progressBar.Orientation == System.Web.UI.WebControls.Orientation.Horizontal ? _progressBar.Width : _progressBar.Height;
                    // A non-percentage interval is converted to a percent of the bar's length
                    // along the fill axis. A 10px snap on a 200px-wide horizontal bar gives 5%. An
                    // unset length counts as 100, so the same snap then gives 10%.
                    double snapPercent = (100d * snapValue.Value) / (length.IsEmpty ? 100d : length.Value);
                    percentageOfFillExposed = (int)(percentage / snapPercent) * snapPercent;
                }
            }
            else
            {
                percentageOfFillExposed = percentage;
            }
            return (100 - percentageOfFillExposed).ToString(CultureInfo.InvariantCulture) + "%";
        }
    }
}
