/*
 * Renders a dialog window control as one outer div that holds its header and its content pane.
 * RenderContents reads the window's state into two fields, then writes the div's attributes and
 * inline styles for position, size and visibility. After that it calls RenderHeader and RenderBody
 * inside the div. Those two methods read _dialogWindow and _minimized, so they must run only after
 * RenderContents has set those fields. Every rounded-corner CSS class goes through
 * GetCssClassAttribute, which passes it to the StyleBot with an app styling index when a StyleBot
 * exists.
 */
using System;
using System.Web.UI;
using Infragistics.Web.UI.Framework;
using System.Globalization;
using System.Web.UI.WebControls;
using Infragistics.Web.UI.Defaults;
using Infragistics.Web.UI.Framework.AppStyling;

namespace Infragistics.Web.UI.LayoutControls
{
    public class DialogWindowRenderer : RendererBase
    {
        #region Members

        /// <summary>
        /// Set from Control at the start of every RenderContents call, and read afterwards by
        /// RenderHeader and RenderBody.
        /// </summary>
        private WebDialogWindow _dialogWindow;
        /// <summary>
        /// True when the window state is Minimized; RenderBody reads it to hide or skip the content
        /// pane.
        /// </summary>
        private Boolean _minimized;
        
        #endregion

        protected internal override void RenderContents(HtmlTextWriter writer)
        {
            
            this._dialogWindow = this.Control as WebDialogWindow;

            // At design time, a window that is minimized for design or hidden writes only its ID
            // as plain text, and no div is rendered at all.
            if (this.DesignMode)
            {
                if (this._dialogWindow.DesignTimeMinimize || this._dialogWindow.WindowState == DialogWindowState.Hidden )
                {
                    writer.Write(this._dialogWindow.ID);
                    return;
                }
            }

            if (!this._dialogWindow.IsAsyncMode)
            {
                base.RenderContents(writer);
            }
            
            DialogWindowHeader theHeader = this._dialogWindow.Header;

            _minimized = (this._dialogWindow.WindowState == DialogWindowState.Minimized);
            
            // renderSize and maximized stay false at design time, so design surfaces get no
            // absolute positioning.
            Boolean renderSize = false;
            Boolean maximized = false;

            Boolean hidden = (this._dialogWindow.WindowState == DialogWindowState.Hidden );

            Boolean designTime = DesignMode;

            if (!designTime)
            {
                renderSize = true;
                maximized = (this._dialogWindow.WindowState == DialogWindowState.Maximized);
            }
            
            this.AddStyleAttributeToRender(writer);
            this.AddStandardAttributesToRender(writer);

            String accessKey = String.Empty;
            if (!this.DesignMode)
            {
                Int32 tabIndex = this._dialogWindow.TabIndex;
                if (tabIndex != 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, tabIndex.ToString(CultureInfo.InvariantCulture));
                }

                accessKey = this._dialogWindow.AccessKey;
                // On Internet Explorer the access key is written as an HTML attribute, and the
                // local value is then cleared.
                if (accessKey.Length > 0 && RunBot.UserAgent.IsWinIE)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, accessKey);
                    accessKey = String.Empty;
                }

                String toolTip = this._dialogWindow.ToolTip;
                if (toolTip.Length > 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, toolTip);
                }
            }

            RunBot.AddMainCssClassAttribute(writer, this._dialogWindow.CssClass,
                0, 
                ClientAttributeMain, 
                ClientValueForLayoutAttributeMain);

            if ( !designTime )
            {
                // The client ID and the hidden visibility are written only at run time, so a
                // design surface shows the div without them.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, this._dialogWindow.ClientID);

                writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
            }

            writer.AddStyleAttribute( HtmlTextWriterStyle.Overflow, "hidden" );
            
            // Both flags can only be true at run time. A maximized window is pinned to 0px left
            // and top; otherwise an empty Left or Top is left out. For example, a Left of 50px
            // renders left:50px, and a Left with no value writes no left style.
            if (renderSize || maximized)
            {
                Unit tempUnit = this._dialogWindow.Left;
                if (maximized || !tempUnit.IsEmpty)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Left, 
                        maximized ? "0px" : tempUnit.ToString(CultureInfo.InvariantCulture));
                }
                tempUnit = this._dialogWindow.Top;
                if (maximized || !tempUnit.IsEmpty)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Top,
                        maximized ? "0px" : tempUnit.ToString(CultureInfo.InvariantCulture));
                }
                writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
            }

            String[] clientSize = this._dialogWindow.MinMaxClientSize;

            // A two-element MinMaxClientSize supplies the width and height strings directly and
            // wins over the minimized size. For a null value or any other length, a minimized
            // window instead uses the header's MinimizedWidth in pixels with auto height; for
            // example, 150 gives width:150px.
            if (clientSize != null && clientSize.Length == 2)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, clientSize[0]);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, clientSize[1]);
            }
            else if (_minimized)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, String.Format(CultureInfo.InvariantCulture, "{0}px", theHeader.MinimizedWidth));
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "auto");
            }

            if (hidden)
            {
                if (designTime)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "12px");
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "12px");
                    writer.AddStyleAttribute("font-size", "1px");
                    writer.AddStyleAttribute("border", "1px solid #506090");
                    writer.AddStyleAttribute("background", "#D0E0F0");
                    
                }
                else
                {
                    // A hidden window at run time gets display none on top of the visibility
                    // hidden set earlier.
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
                }
            }
            
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            {
                if (!designTime || !hidden)
                {
                    this.RenderHeader(writer);
                    this.RenderBody(writer);
                }
                
            }
            writer.RenderEndTag();
        }

        #region RenderHeader

        /// <summary>
        /// Renders this element's HEADER.
        /// </summary>
        /// <param name="writer">HtmlTextWriter</param>
        protected virtual void RenderHeader(HtmlTextWriter writer)
        {
            DialogWindowHeader theHeader = this._dialogWindow.Header;
            Boolean visible = theHeader.Visible;
            DialogWindowRoundedCorners theCorners = this._dialogWindow.RoundedCorners;
            // A visible header gets default CSS classes for its parts and uses the header corner
            // classes. When the header is not visible, it is given the body's top-left corner, top
            // edge and top-right corner classes instead, so the top of the frame still comes from
            // the header control.
            if (visible)
            {
                theHeader.SetDefaultCss(HeaderDefaultCssClass.Header, 1);
                theHeader.SetDefaultCss(HeaderDefaultCssClass.Button, 3);
                theHeader.SetDefaultCss(HeaderDefaultCssClass.Caption, 6);
                theHeader.SetDefaultCss(HeaderDefaultCssClass.Image, 5);
                theHeader.SetDefaultCss(HeaderDefaultCssClass.ButtonArea, 4);

                theHeader.RoundedCorners(
                    this.GetCssClassAttribute(theCorners.HeaderCornerLeftCssClass, 9), 
                    this.GetCssClassAttribute(theCorners.HeaderContentCssClass, 10), 
                    this.GetCssClassAttribute(theCorners.HeaderCornerRightCssClass, 11));
            }
            else
            {
                theHeader.RoundedCorners(
                    this.GetCssClassAttribute(theCorners.BodyCornerTopLeftCssClass, 18), 
                    this.GetCssClassAttribute(theCorners.BodyEdgeTopCssClass, 19), 
                    this.GetCssClassAttribute(theCorners.BodyCornerTopRightCssClass, 20));
            }
            // The header control is rendered in both branches.
            theHeader.RenderControl(writer);
        }

        #endregion

        #region RenderBody

        /// <summary>
        /// Renders this element's BODY.
        /// </summary>
        /// <param name="writer">HtmlTextWriter</param>
        protected virtual void RenderBody(HtmlTextWriter writer)
        {
            DialogWindowRoundedCorners theCorners = this._dialogWindow.RoundedCorners;
            DialogWindowContentPane theBody = this._dialogWindow.ContentPane;

            // The async flag is set on the content pane before its default CSS and corners are
            // applied.
            if ( this._dialogWindow.IsAsyncMode )
            {
                theBody.SetAsync();
            }
            
            theBody.SetDefaultCss(2);
            
            // At design time a minimized window renders no body. At run time the body is still
            // written, but the display and visibility styles added here apply to the next tag that
            // the content pane begins.
            if (_minimized)
            {
                if (this.DesignMode) { return; }
                writer.AddStyleAttribute(HtmlTextWriterStyle.Display, "none");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
            }

            // The six classes cover the left edge, content area, right edge, bottom-left corner,
            // bottom edge and bottom-right corner, with app styling indexes 12 to 17.
            theBody.RoundedCorners
            (
                this.GetCssClassAttribute(theCorners.BodyEdgeLeftCssClass, 12), 
                this.GetCssClassAttribute(theCorners.BodyContentAreaCssClass, 15), 
                this.GetCssClassAttribute(theCorners.BodyEdgeRightCssClass, 13), 
                this.GetCssClassAttribute(theCorners.BodyCornerBottomLeftCssClass, 14), 
                this.GetCssClassAttribute(theCorners.BodyEdgeBottomCssClass, 17), 
                this.GetCssClassAttribute(theCorners.BodyCornerBottomRightCssClass, 16)
            );
            theBody.RenderControl(writer);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// When there is no StyleBot, cssClass is returned unchanged, so the index has no effect.
        /// Otherwise the StyleBot builds the result from the class and the index, for example index
        /// 12 for the left body edge.
        /// </summary>
        private String GetCssClassAttribute(String cssClass, Int32 appStylingIndex)
        {
            StyleBot theStyleBot = this.StyleBot;
            if ( theStyleBot != null )
            {
                return theStyleBot.GetCssClassAttribute( cssClass, appStylingIndex );
            }
            return cssClass;
        }
        
        #endregion
    }
}
