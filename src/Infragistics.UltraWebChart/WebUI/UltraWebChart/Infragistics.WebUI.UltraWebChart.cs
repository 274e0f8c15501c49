/*
 * Renders the chart control for one request. In design mode it writes design-time HTML and stops;
 * otherwise it sizes the chart core and fills a Hashtable of "{$name}" placeholders from
 * accessibility settings, event masks, image locations and layer geometry. SVG and Flash output
 * are written straight to the writer, and the method returns. Raster output takes a scrolling path
 * that draws a base image and a scroll image, or a single-image path. Each image is saved to disk
 * under a static lock or put into session beside a random key that also travels in the image URLs.
 * With JavaScript the placeholders fill resource templates and the init script is registered or
 * written inline; without it a plain img tag is written.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Render.ActiveImage;
using Infragistics.UltraChart.Shared.Styles;
using Styles = Infragistics.UltraChart.Shared.Styles;
using Exceptions = Infragistics.UltraChart.Shared.Exceptions;
namespace Infragistics.WebUI.UltraWebChart
{
	#region UltraChart
	public partial class UltraChart: DataBoundControl, Infragistics.UltraChart.Resources.IChartComponent, IPostBackEventHandler, Infragistics.WebUI.Design.IGetClientSideEvents, IProvideDesignTimeHtml, ISupportPresetSerialization, IUltraLicensedComponent
	{
		#region Methods
        // Set by Render from the chart type, before the crosshair script flag is written.
        private bool chartTypeSupportsCrosshair;

        /// <summary>
        /// Steps run in a fixed order: the scroll type and size are set before drawing, the map is
        /// cleared before listeners and masks are applied, and every placeholder is filled before
        /// any template substitution.
        /// </summary>
        protected override void Render(HtmlTextWriter output)
        {
            // Counts every call, including design-mode calls that return right after.
            RenderCount++;
		    // At design time only the design-time HTML is written, so no image is drawn, saved or
		    // put into session.
		    if ( Page != null && Page.Site != null && Page.Site.DesignMode )
            {
                output.Write( this.GetDesignTimeHtml( ) );
                return;
            }


            // These two flags pick the early-return SVG and Flash branches, and they also rule out
            // scrolling in requiresScroll.
            bool isSVG = deploymentScenario.RenderingType == Styles.RenderingType.Svg;
            bool isFlash = deploymentScenario.RenderingType == Styles.RenderingType.Flash;

            
            // The size is pushed into the chart core before any drawing, because DrawChart,
            // DrawChartWeb and the layer bounds read below all depend on it.
            this.chartCore.SetSize( WidthInPix, HeightInPix );

            Hashtable values = new Hashtable();
            // Colons are swapped for underscores so the id can serve as a script identifier; for
            // example "ctl00:Chart1" becomes "ctl00_Chart1", which is also the prefix used by
            // every AddListener line and by the image map.
            values[ "{$id}" ] = this.ClientID.Replace( ":", "_" );
            string objectID = values[ "{$id}" ] as string;

			// Falls back to an empty string so the concatenations below never see null.
			if (objectID == null)
				objectID = "";


            // The object id is spliced into this script text, and the literal ARG is left as it
            // stands.
            String TOOLTIP_CLICK_FUNCTION = "Bounce(event, \"" + objectID + "\", \"ontooltip\", ARG); //pRcS_TooltipListener_" + objectID;
            String WIDGET_EVENT_FUNCTION = "Bounce(event, \"" + objectID + "\", \"onserverevent\", ARG); // pRcS_ServerEventDelegater_" + objectID;

            String encryptionKey = "0x0";
            
            // Four random bytes become an unsigned int that is reduced into 100..9999; for example
            // 4000000000 % 9900 = 4000, plus 100 gives 4100, so kxRx is "0x0" + "4100" =
            // "0x04100".
            byte[] randomBytes = new byte[ 4 ];
            using ( System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create( ) )
            {
                rng.GetBytes( randomBytes );
            }
            int randInt = 100 + ( int )( BitConverter.ToUInt32( randomBytes, 0 ) % 9900 );
            // The same kxRx is handed to the SVG and Flash containers, stored beside each session
            // entry by KeyIntoSession, and appended to the image URLs as KxRx.
            String kxRx = encryptionKey + randInt;



			// Notes:  bah, this check code should be put in the webchart property so values
			//         are already assigned, or at least less likely to be overwritten.
            if ( this._Section508Compliant )
            {
                // With accessibility compliance on, the image and crosshair placeholders take
                // their text from the Section508 settings.
                values["{$AltAttribute}"]         = this._Section508.ChartImage.AltAttribute;
                values["{$DescriptionLinkTag}"]   = this._Section508.ChartImage.DescriptionLinkTag;
                values["{$LongDescAttribute}"]    = this._Section508.ChartImage.LongDescAttribute;
                values["{$TitleAttribute}"]       = this._Section508.ChartImage.TitleAttribute;
                values["{$crossAltV}"]            = this._Section508.ChartMisc.CrossHairVerticalAltAttribute;
                values["{$crossAltH}"]            = this._Section508.ChartMisc.CrossHairHorizontalAltAttribute;
                values["{$scrollImageAlt}"]       = this._Section508.ChartImage.ScrollImageAltAttribute;
            } else {
                // Without compliance each accessibility placeholder is set to an empty string, so
                // the templates lose the token instead of showing it as literal text.
                values["{$AltAttribute}"]         = "";
                values["{$DescriptionLinkTag}"]   = "";
                values["{$LongDescAttribute}"]    = "";
                values["{$TitleAttribute}"]       = "";
                values["{$crossAltV}"]            = "";
                values["{$crossAltH}"]            = "";
                values["{$scrollImageAlt}"]       = "";
            }



            // Only for File rendering is the scroll direction chosen by chart type; for other
            // rendering types the chart core keeps whatever ScrollType it already had.
            if ( this.DeploymentScenario.RenderingType == Styles.RenderingType.File )
            {
                switch ( this.ChartType )
                {
                    case ChartType.ColumnChart:
                    case ChartType.AreaChart:
                    case ChartType.LineChart:
                    case ChartType.CandleChart:
                    case ChartType.StackColumnChart:
                    case ChartType.SplineChart:
                    case ChartType.SplineAreaChart:
                    case ChartType.ColumnLineChart:
                    case ChartType.ScatterLineChart:
                    case ChartType.StepLineChart:
                    case ChartType.StepAreaChart:
                    case ChartType.ParetoChart:
                    case ChartType.StackAreaChart:
                    case ChartType.StackLineChart:
                    case ChartType.StackSplineChart:
                    case ChartType.StackSplineAreaChart:
                    case ChartType.BoxChart:
                        // Column-, area- and line-style charts scroll along the horizontal axis.
                        this.chartCore.ScrollType = Styles.ScrollType.Horizontal;
                        break;
                    case ChartType.BarChart:
                    case ChartType.StackBarChart:
                    case ChartType.GanttChart:
                        // Bar and Gantt charts scroll vertically.
                        this.chartCore.ScrollType = Styles.ScrollType.Vertical;
                        break;
					case ChartType.ProbabilityChart:
					default:
						// Any type not listed above, ProbabilityChart included, gets
						// DiagonalReverse, and that value fails the "ScrollType < DiagonalReverse"
						// tests below, so these charts render without a scroll bar.
						this.chartCore.ScrollType = Styles.ScrollType.DiagonalReverse;
						break;
                }
            }



			// CR 24000 Only certain chart types have cross hairs
			switch ( this.ChartType )
			{
				// The pie, radar, funnel, pyramid, tree map and 3D types listed here turn off
				// crosshairs; every other type allows them, and the result is combined with
				// EnableCrossHair to fill {$enableCrossHairJSbool}.
				case ChartType.PieChart:
				case ChartType.BarChart3D:
				case ChartType.ColumnChart3D:
				case ChartType.AreaChart3D:
				case ChartType.LineChart3D:
				case ChartType.HeatMapChart3D:
				case ChartType.PieChart3D:
				case ChartType.Stack3DColumnChart:
				case ChartType.Stack3DBarChart:
				case ChartType.RadarChart:
				case ChartType.DoughnutChart:
				case ChartType.DoughnutChart3D:
				case ChartType.CylinderStackColumnChart3D:
				case ChartType.CylinderStackBarChart3D:
				case ChartType.CylinderColumnChart3D:
				case ChartType.CylinderBarChart3D:
				case ChartType.BubbleChart3D:
				case ChartType.FunnelChart:
				case ChartType.FunnelChart3D:
				case ChartType.PyramidChart:
				case ChartType.PyramidChart3D:
				case ChartType.ConeChart3D:
				case ChartType.SplineChart3D:
				case ChartType.SplineAreaChart3D:
				case ChartType.TreeMapChart:
					chartTypeSupportsCrosshair = false;
					break;
				default:
					chartTypeSupportsCrosshair = true;
					break;
			}
				
            // Both raster branches replace this with a template resource; the SVG and Flash
            // branches return before it is read.
            String html = "<!--  missing control template  -->";



            // set up event delegators (both client and server)
            int pvcEventMask = 0;
            // svrEventMask gathers the tooltip events and clientEventMask gathers client-handler
            // and server-event subscriptions; the two are OR'd into the map's mask further down.
            int svrEventMask = 0;
            int clientEventMask = 0;

            // The map is an instance field, so its areas and listeners are cleared here to avoid
            // carrying entries over from an earlier Render of the same control.
            map.Clear();
            map.Listener.Clear();


			// CR 24000 Clean up the code a bit and provide support for different event types.
			string funcCodeOnMouseDispatch = "";
			// Collects one AddListener statement per non-empty client handler, and ends up as the
			// {$chartListenerJSCode} placeholder.
			string funcCodeOnMouseAttach = "";

			// CR 24000 Tooltipping is very similar to onserverevent, but it doesn't pass any parameters.
			if ( tooltipAppearance.Format != TooltipStyle.None )
			{
				// Click-mode tooltips need the click to show and mouse-out to hide, so both bits
				// are set.
				if ( tooltipAppearance.Display == TooltipDisplay.MouseClick )
				{
					svrEventMask |= CIMEventDelegate.MOUSE_CLICKED;
					svrEventMask |= CIMEventDelegate.MOUSE_OUT;

					funcCodeOnMouseDispatch += "   if ((event_name == \"MOUSE_CLICKED\")||(event_name ==\"MOUSE_OUT\")) "
						+ TOOLTIP_CLICK_FUNCTION +
						"(this_ref,row,column,event_name);\n";
				}
				else
				if ( tooltipAppearance.Display == TooltipDisplay.MouseMove )
				{
					// Hover-mode tooltips need mouse-over to show and mouse-out to hide.
					svrEventMask |= CIMEventDelegate.MOUSE_OVER;
					svrEventMask |= CIMEventDelegate.MOUSE_OUT;

					funcCodeOnMouseDispatch += "   if ((event_name == \"MOUSE_OVER\")||(event_name ==\"MOUSE_OUT\")) "
						+ TOOLTIP_CLICK_FUNCTION +
						"(this_ref,row,column,event_name);\n";
				}
			} // tooltip end


			// Client Side Events

			// CR 24000 You can still specify client script for each type, but we'll base the object
			//          attachment and when the event is delegated on whether or not client script
			//          exists that indicates that event should be delegated.
			if (this.webEventAppearance.ClientOnMouseClick.Length > 0)
			{
				// The handler text is inserted as a raw script expression; for example an id
				// "Chart1" and a handler "onChartClick" give 'Chart1.AddListener("click",
				// onChartClick);'.
				clientEventMask |= CIMEventDelegate.MOUSE_CLICKED;
				funcCodeOnMouseAttach += objectID + ".AddListener(\"click\", "+webEventAppearance.ClientOnMouseClick+");\n";
			}

			if (this.webEventAppearance.ClientOnMouseOver.Length > 0)
			{
				// Each of the mouse-over, mouse-out and drill-down handlers both adds its mask bit
				// and attaches a listener.
				clientEventMask |= CIMEventDelegate.MOUSE_OVER;
				funcCodeOnMouseAttach += objectID + ".AddListener(\"mouseover\", "+webEventAppearance.ClientOnMouseOver+");\n";
			}

			if (this.webEventAppearance.ClientOnMouseOut.Length > 0)
			{
				clientEventMask |= CIMEventDelegate.MOUSE_OUT;
				funcCodeOnMouseAttach += objectID + ".AddListener(\"mouseout\", "+webEventAppearance.ClientOnMouseOut+");\n";
			}

			if (this.webEventAppearance.ClientOnDrilledDown.Length > 0)
			{
				clientEventMask |= CIMEventDelegate.DRILLED_DOWN;
				funcCodeOnMouseAttach += objectID + ".AddListener(\"drilldown\", "+webEventAppearance.ClientOnDrilledDown+");\n";
			}

			// BR03583 Handle Scroll Client Event.
			if (this.webEventAppearance.ClientOnChartScroll.Length > 0)
			{
				// The scroll, crosshair and tooltip handlers below only attach a listener and set
				// no event-mask bit.
				funcCodeOnMouseAttach += objectID + ".AddListener(\"scroll\", "+webEventAppearance.ClientOnChartScroll+");\n";
			}

			if (this.webEventAppearance.ClientOnCrosshairMove.Length > 0)
			{
				funcCodeOnMouseAttach += objectID + ".AddListener(\"crosshairmove\", "+webEventAppearance.ClientOnCrosshairMove+");\n";
			}

			if (this.webEventAppearance.ClientOnHideCrosshair.Length > 0)
			{
				funcCodeOnMouseAttach += objectID + ".AddListener(\"hidecrosshair\", "+webEventAppearance.ClientOnHideCrosshair+");\n";
			}

			if (this.webEventAppearance.ClientOnHideTooltip.Length > 0)
			{
				funcCodeOnMouseAttach += objectID + ".AddListener(\"hidetooltip\", "+webEventAppearance.ClientOnHideTooltip+");\n";
			}

			if (this.webEventAppearance.ClientOnShowCrosshair.Length > 0)
			{
				funcCodeOnMouseAttach += objectID + ".AddListener(\"showcrosshair\", "+webEventAppearance.ClientOnShowCrosshair+");\n";
			}

			if (this.webEventAppearance.ClientOnShowTooltip.Length > 0)
			{
				funcCodeOnMouseAttach += objectID + ".AddListener(\"showtooltip\", "+webEventAppearance.ClientOnShowTooltip+");\n";
			}


			// Server Side Events
			// CR 24000 Only tag the Post back event handler with the page if there are
			//          any server side events to raise from this control. Likewise,
			//          only add web events if the control has a page.
			if (this.Page != null)
			{
				// Registering the control makes the page call RaisePostBackEvent on it during
				// postback; asking for a postback reference makes the page emit the postback
				// script that refers to this control.
				this.Page.RegisterRequiresRaiseEvent( (IPostBackEventHandler) this );
				
				// The following invokation was needed to fix a bug with the ChartDataClicked event failing to fire. It has
				// been moded here from the QuickStyleExportImport.js to reference the correct UltraWebChart's ID.
				this.Page.GetPostBackEventReference(this);
			}
			

			// A server-side click subscription needs click events from the client, so the click
			// bit is added even when no client click script exists.
			if ( this.ChartDataClicked != null )
				if ( this.ChartDataClicked.GetInvocationList().Length > 0 )
					clientEventMask |= CIMEventDelegate.MOUSE_CLICKED;

			
			// The same applies to double-click subscribers and the double-click bit.
			if ( this.ChartDataDoubleClicked != null )
				if ( this.ChartDataDoubleClicked.GetInvocationList().Length > 0 )
					clientEventMask |= CIMEventDelegate.MOUSE_DOUBLECLICKED;
			

			
			// The map emits its events under the object id prefix, with the combined mask, and as
			// client-side output only.
			map.setEnginePrefix( objectID );
			map.setPVCEventMask( pvcEventMask | svrEventMask | clientEventMask );
			map.ClientSide = true;
			map.ServerSide = false;

            
            // handle deployment scenario FILE system (appends '_HHMMSSSSSS')
            string imgFileBase = this.DeploymentScenario.FilePath;

            // For file deployment the file names are updated against the physical path under a
            // static lock, because every control instance shares the same lock object and file
            // set.
            if ( this.DeploymentScenario.Scenario == ImageDeploymentScenario.FileSystem )
            {
                // Page.MapPath is used when a page exists; the Context.Server path is the
                // fallback, and when neither is present no names are updated.
                if ( this.Page != null )
                {
                    lock ( _LockableStaticObject )
                    {
                        this.deploymentScenario.UpdateCircularFilenames( this.Page.MapPath( imgFileBase ) );
                    }
                }
                else
                {
                    // if the Page object is null then the below call to Context.Server will probably throw a NPE.
                    if ( this.Context != null && this.Context.Server != null )
                    {
                        lock ( _LockableStaticObject )
                        {
                            this.deploymentScenario.UpdateCircularFilenames( this.Context.Server.MapPath( imgFileBase ) );
                        }
                    }
                }
            }



            bool scrollEnabled = false; 
            // Scrolling is attempted only for raster output with a scrolling ScrollType, the
            // scroll bar enabled and JavaScript on.
            bool requiresScroll = !isSVG 
                               && !isFlash 
                               && ChartCore.ScrollType < ScrollType.DiagonalReverse
                               && EnableScrollBar
                               && this.JavaScriptEnabled;
            
            
            
            if ( requiresScroll )
            {
                // The core is marked dirty so DrawChartWeb redraws, and its return value tells
                // whether the scrolled layout was actually produced.
                ChartCore.Dirty = true;
                scrollEnabled = ChartCore.DrawChartWeb();
            }

            if ( isSVG )
            {
                // The SVG container writes to both the writer and this stream, and the chart is
                // drawn into the container between CreateFile and CloseFile.
                System.IO.MemoryStream imageStream = new System.IO.MemoryStream( );

                svgContainer.CreateFile(imageStream, kxRx, 
                    this, output, WidthInPix, HeightInPix, ClientSideEvents, this.Page);

                chartCore.DrawChart();

                renderCS.BackColor = Color.White;
                renderCS.SvgContainer = svgContainer;
                renderCS.RenderChart( chartCore.SceneGraph, WidthInPix, HeightInPix );
                svgContainer.CloseFile();

                // With inline SVG, the stream's bytes are decoded with the writer's encoding
                // (UTF-8 if it has none) and wrapped in a div sized by the container's attributes.
                if ( svgContainer.ForceInlineSvg )
                {
                    Infragistics.UltraChart.Render.SvgContainer.HtmlTagAttributeValues svgTagAttributes = svgContainer.GetAttributeValues(this, WidthInPix, HeightInPix);
                    output.Write("<div height=\""+svgTagAttributes.HeightString+"\" width=\""+svgTagAttributes.WidthString+"\" style=\""+svgTagAttributes.StyleString+"\" id=\""+this.UniqueID.Replace(":","_")+"\">");
                    
                    // write the byte content to the underlying text writer
                    byte[] bytes = imageStream.ToArray( );
                    Encoding encoding = output.Encoding != null 
                                      ? output.Encoding 
                                      : Encoding.UTF8;
                          
                    output.Write( encoding.GetString( bytes ) );
                    
                    output.Write("</div>");
                }


                // In session deployment the stream is kept under UniqueID + "_BaseMS" and its key
                // is stored beside it.
                if ( this.DeploymentScenario.Scenario == ImageDeploymentScenario.Session )
                {
                    this.Context.Session[ this.UniqueID + "_BaseMS" ] = imageStream;
                    KeyIntoSession( kxRx, this.UniqueID + "_BaseMS_SECU_KEY" );
                }
            
                // Returning here skips the raster branches and the script templates.
                return;
            }
            else if ( isFlash )
            {
                // flash
                System.IO.MemoryStream imageStream = new System.IO.MemoryStream();

                // Flash follows the SVG steps; CloseFile fills the stream, which session
                // deployment keeps under UniqueID + "_F_BaseMS".
                flashContainer.CreateFile( kxRx, this, 
                    output, WidthInPix, HeightInPix, webEventAppearance.ClientOnMouseClick );

                chartCore.DrawChart();

                renderCS.BackColor = Color.White;
                renderCS.FlashContainer = flashContainer;
                renderCS.RenderChart( chartCore.SceneGraph, WidthInPix, HeightInPix );
                flashContainer.CloseFile( imageStream, this );

                if ( this.DeploymentScenario.Scenario == ImageDeploymentScenario.Session )
                {
                    this.Context.Session[ this.UniqueID + "_F_BaseMS" ] = imageStream;
                    KeyIntoSession( kxRx, this.UniqueID + "_F_BaseMS_SECU_KEY" );
                }
            
                return;
            }
            

            // On top of the requiresScroll conditions, this requires DrawChartWeb to have reported
            // success; SVG and Flash have already returned by this point.
            bool renderWithScrollBar = ( this.chartCore.ScrollType < Styles.ScrollType.DiagonalReverse )
                                       && this.mEnableScrollBar 
                                       && JavaScriptEnabled
                                       && scrollEnabled;
            
            if ( renderWithScrollBar )
            {
                html = Infragistics.UltraChart.Resources.SR.GetString( "SR_CONTROL_WITH_SCROLL_V20062" );

                // The base image is drawn on the parent's back color, or on white when that color
                // is empty or transparent; the scroll image uses the control's own BackColor.
                Color backColor = this.GetParentBackColor( );

                if ( backColor == Color.Empty || backColor == Color.Transparent )
                {
                    backColor = Color.White;
                }

                renderCS.BackColor = backColor;
                // The base scene is drawn at control size, while the scroll scene uses the
                // enlarged newWidth and newHeight from DrawChartWeb.
                renderCS.RenderChart( this.chartCore.BaseScene, WidthInPix, HeightInPix );
                    Bitmap baseImg = renderCS.GetImage( );

                renderCS.BackColor = BackColor;
                renderCS.RenderChart( this.chartCore.ScrollScene, chartCore.newWidth, chartCore.newHeight );
                    Bitmap scrollImg = renderCS.GetImage( );

                if ( RenderActiveImage )
                {
                    // Hit areas come from the scroll scene, so they line up with the scrolled
                    // image rather than with the base image.
                    renderAI.RenderChart( this.chartCore.ScrollScene, map, this.chartCore.Is3D, Section508Compliant );
                }


                Rectangle gridLayerBounds = this.chartCore.GridLayerBounds;
                // These are the extra pixels the scroll bars need along each axis pair; they widen
                // the layer bounds below.
                int scrollBarWidth  = GetScrollBarExpansion( Axis.X, Axis.X2 );
                int scrollBarHeight = GetScrollBarExpansion( Axis.Y, Axis.Y2 );

                Rectangle scrollGridLayerBounds = this.chartCore.ScrollGridLayerBounds;

                // make sure we accomodate for the grid labels when calculating the base position
                // which is needed to position the scrollbars          
                scrollGridLayerBounds = InflateScrollGridLayerWithGridLabelsPositions( scrollGridLayerBounds );

                // With horizontal scrolling and a visible Y axis, the grid rectangle starts after
                // the axis line; for example X 50, width 400 and thickness 2 become X 52, width
                // 398.
                if ( ChartCore.ScrollType == ScrollType.Horizontal && Axis.Y.Visible )
                {
                    gridLayerBounds.X     += Axis.Y.LineThickness;
                    gridLayerBounds.Width -= Axis.Y.LineThickness;
                }

                Rectangle titleLayerBounds = this.chartCore.TitleLayerBounds;

                // Each rectangle is written as a script constructor call so the template can embed
                // it as an array element.
                String initValuesJSArray = "new IGRectangle(" + gridLayerBounds.X + ", " + gridLayerBounds.Y + ", " + gridLayerBounds.Width + ", " + gridLayerBounds.Height + " )"; 
                String titleValuesJSArray = "new IGRectangle(" + titleLayerBounds.X + ", " + titleLayerBounds.Y + ", " + titleLayerBounds.Width + ", " + titleLayerBounds.Height + " )"; 
                String sbAdjacentValuesJSArray = "";
                String sbConvergentValuesJSArray = "";

                // For horizontal scrolling the adjacent and convergent rectangles span the title's
                // rows and the grid's width, and for vertical scrolling the title's columns and
                // the grid's height; any other scroll type leaves both as empty strings.
                switch ( this.chartCore.ScrollType )
                {
                    case ScrollType.Horizontal:
                        sbAdjacentValuesJSArray    = "new IGRectangle(" + scrollGridLayerBounds.X + ", " + titleLayerBounds.Y + ", " + gridLayerBounds.Width + ", " + titleLayerBounds.Height + " )";
                        sbConvergentValuesJSArray  = "new IGRectangle(" + gridLayerBounds.X + ", " + titleLayerBounds.Y + ", " + gridLayerBounds.Width + ", " + titleLayerBounds.Height + " )";
                        break;
                    case ScrollType.Vertical:
                        sbAdjacentValuesJSArray    = "new IGRectangle(" + titleLayerBounds.X + "," + scrollGridLayerBounds.Y + "," + titleLayerBounds.Width + ", " + gridLayerBounds.Height + ")";
                        sbConvergentValuesJSArray  = "new IGRectangle(" + titleLayerBounds.X + "," + gridLayerBounds.Y + "," + titleLayerBounds.Width + ", " + gridLayerBounds.Height + ")";
                        break;
                }

                Rectangle layerBounds = gridLayerBounds;
                // Inflate adds half of each bar size on every side, and the width is then cut back
                // by half of the bar width; for example a 400x300 grid with 16-pixel bars gives
                // 416x316, then a width of 408.
                layerBounds.Inflate( scrollBarWidth / 2, scrollBarHeight / 2 );
                layerBounds.Width -= scrollBarWidth / 2;

                // Now using the GridLayerbounds
                String LBJSArray = "new IGPoint(" + gridLayerBounds.X + "," +
                                                     ( gridLayerBounds.Y + gridLayerBounds.Height )
                                                     + ")";
                // The top-left point sits left of the grid by the width of the Y scroll scale.
                String tLBJSArray = "new IGPoint(" + (gridLayerBounds.X - Axis.Y.ScrollScale.Width) + "," +
                                                     (gridLayerBounds.Y) + ")";

                // The element order is positional for the client script; the scroll X end is
                // scroll X + scroll width - grid width, for example 50 + 1200 - 400 = 850, and the
                // Y end is worked out the same way.
                values[ "{$initValuesJSArray}" ] = "[" + initValuesJSArray + ", " + LBJSArray + ", " + layerBounds.Width + ", " +
                    Axis.X.ScrollScale.Width + ", " + sbAdjacentValuesJSArray + ", " + sbConvergentValuesJSArray + "," +
                    scrollGridLayerBounds.X + "," +
                    (scrollGridLayerBounds.X + scrollGridLayerBounds.Width - gridLayerBounds.Width) + "," +
                    tLBJSArray + ", " + 
                    Axis.Y.ScrollScale.Width + ", " + layerBounds.Height + ", " +
                    scrollGridLayerBounds.Y + "," +
                    (scrollGridLayerBounds.Y + scrollGridLayerBounds.Height - gridLayerBounds.Height) + "]";

                // [BR49910 Scroll SB Refresh]
                String renderFlagJSArray = "[";

                // The first two flags follow the scroll direction (horizontal, vertical, or both
                // for diagonal), and the title rectangle is appended after the flags.
                switch ( this.chartCore.ScrollType )
                {
                    case ScrollType.Horizontal:
                        renderFlagJSArray += "true, false, true, true, true";
                        break;
                    case ScrollType.Vertical:
                        renderFlagJSArray += "false, true, true, true, true";
                        break;
                    case ScrollType.Diagonal:
                        renderFlagJSArray += "true, true, true, true, true";
                        break;
                }

                values[ "{$renderFlagJSArray}" ] = renderFlagJSArray + "," + titleValuesJSArray + "]";

                // BR29713 - For server side scrolling, adjust the image urls to set
                // the origin value for the next request.
                switch ( this.DeploymentScenario.Scenario )
                {
                    // Both images are saved under the shared lock and disposed right after saving;
                    // any failure is rethrown as an ImageStoreException that wraps the cause.
                    case ImageDeploymentScenario.FileSystem:
                        if ( this.Page != null || ( this.Context != null && this.Context.Server != null ) )
                        {
                            // write out base and scroll images to file
                            this.ImageUrl = this.deploymentScenario.ImageURLResolved1;

                            try
                            {
                                lock ( _LockableStaticObject )
                                {
                                    if ( baseImg != null )
                                    {
                                        baseImg.Save( this.deploymentScenario.FilePathResolved1, this.deploymentScenario.ImageType );
                                        baseImg.Dispose( );
                                    }

                                    if ( scrollImg != null )
                                    {
                                        scrollImg.Save( this.deploymentScenario.FilePathResolved2, this.deploymentScenario.ImageType );
                                        scrollImg.Dispose( );
                                    }
                                }
                            }
                            catch ( Exception ex )
                            {
                                throw new Exceptions.ImageStoreException( Infragistics.UltraChart.Resources.SR.GetString( "SR_ImageStore" ), ex );
                            }
                        }
                        break;
                    // Session deployment keeps the bitmaps themselves under "_Base" and "_Scrl",
                    // each with a key entry, and does not dispose them here, since the session
                    // holds the references.
                    case ImageDeploymentScenario.Session:
                        if ( this.Context != null )
                        {
                            // put base and scroll images to session
                            if ( baseImg != null )
                            {
                                this.Context.Session[ this.UniqueID + "_Base" ] = baseImg;
                                KeyIntoSession( kxRx, this.UniqueID + "_Base_SECU_KEY" );
                            }

                            if ( scrollImg != null )
                            {
                                this.Context.Session[ this.UniqueID + "_Scrl" ] = scrollImg;
                                KeyIntoSession( kxRx, this.UniqueID + "_Scrl_SECU_KEY" );
                            }
                        }

                        // ImageUrl points to the image pipe page, carrying the chart id and the
                        // same kxRx.
                        this.ImageUrl = Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl( this.ImagePipePageName, null ) + "?ChartID=" + this.UniqueID + "&KxRx=" + kxRx;
                        break;
                }
                
                
                
            } // end of scroll rendering
            else 
            {
                // Without scrolling, the full scene graph is drawn once into a single image.
                html = Infragistics.UltraChart.Resources.SR.GetString( "SR_CONTROL_WITHOUT_SCROLL_V20062" );

                this.chartCore.DrawChart( );

                Color backColor = BackColor;

                // The renderer's back color is set only for square corners; with rounded corners
                // it keeps whatever color it already has.
                if ( this.Border.CornerRadius == 0 )
                {
                    renderCS.BackColor = backColor;
                }

                renderCS.RenderChart( this.chartCore.SceneGraph, WidthInPix, HeightInPix );

                if ( this.RenderActiveImage )
                {
                    // Hit areas are built from the same scene graph, so they match the single
                    // image.
                    renderAI.RenderChart( this.chartCore.SceneGraph, this.map, this.chartCore.Is3D, Section508Compliant );
                }

                Bitmap img = renderCS.GetImage();

                // write out base and scroll images to file
                switch ( this.DeploymentScenario.Scenario )
                {
                    // The single image is saved under the same lock and wrapped-exception rule as
                    // in the scroll branch, but only when it is not null.
                    case ImageDeploymentScenario.FileSystem:
                        if ( this.Page != null || ( this.Context != null && this.Context.Server != null ) )
                        {
                            // write out image to file
                            this.ImageUrl = this.deploymentScenario.ImageURLResolved1;

                            if ( img != null )
                            {
                                try
                                {
                                    lock ( _LockableStaticObject )
                                    {
                                        img.Save( this.deploymentScenario.FilePathResolved1, this.deploymentScenario.ImageType );
                                        img.Dispose( );
                                    }
                                }
                                catch ( Exception ex )
                                {
                                    throw new Exceptions.ImageStoreException( Infragistics.UltraChart.Resources.SR.GetString( "SR_ImageStore" ), ex );
                                }
                            }
                        }
                        break;
                    // In session deployment the single image takes the "_Base" slot, the same slot
                    // the scroll branch uses for its base image.
                    case ImageDeploymentScenario.Session:
                        if ( this.Context != null )
                        {
                            // put image to session
                            if ( img != null )
                            {
                                this.Context.Session[ this.UniqueID + "_Base" ] = img;
                                KeyIntoSession( kxRx, this.UniqueID + "_Base_SECU_KEY" );
                            }
                        }
                        break;
                }

                if ( this.JavaScriptEnabled )
                {
                    // BR47953 For rounded rect charts we should draw to the entire element shape
                    // since drawing to the grid layer only results in the corners being excluded.
                    Rectangle gridLayerBounds;
                    Rectangle titleLayerBounds;

                    // Composite charts and rounded-corner charts use the whole control area for
                    // both rectangles. This makes client drawing cover the full element rather
                    // than just the grid layer.
                    if ( this.ChartType == Styles.ChartType.Composite || this.Border.CornerRadius != 0 )
                    {
                        // Both rectangles cover the whole control, starting at 0,0 and spanning
                        // WidthInPix by HeightInPix.
                        titleLayerBounds = new Rectangle( 0, 0, this.WidthInPix, this.HeightInPix );

                        gridLayerBounds = titleLayerBounds;
                    }
                    else
                    {
                        gridLayerBounds  = this.chartCore.GridLayerBounds;
                        titleLayerBounds = this.chartCore.TitleLayerBounds;
                    }

                    String initValuesJSArray = "new IGRectangle(" + gridLayerBounds.X + ", " + gridLayerBounds.Y + ", " + gridLayerBounds.Width + ", " + gridLayerBounds.Height + " )";
                    String titleValuesJSArray = "new IGRectangle(" + titleLayerBounds.X + ", " + titleLayerBounds.Y + ", " + titleLayerBounds.Width + ", " + titleLayerBounds.Height + " )";

                    // For a single image the init array holds only the grid rectangle, and the
                    // render flags are fixed with only the fourth one set to true.
                    values["{$initValuesJSArray}"] = "[" + initValuesJSArray + "]";
                    // [BR49910 Scroll SB Refresh]
                    values["{$renderFlagJSArray}"] = "[false, false, false, true, false, " + titleValuesJSArray + "]";
                }

            } // end of non-scroll rendering
            

            if ( this.JavaScriptEnabled )
            {
                CIMTooltip tooltip = new CIMTooltip( );
            }

            
            String style = "";

            // Each style entry is joined as "key:value; ", so a border entry gives "border:1px
            // solid; "; width and height written below are not part of this string unless they
            // were already in Style.
            foreach ( string key in this.Style.Keys )
            {
                style += key + ":" + Style[key] + "; ";
            }

            if ( this.JavaScriptEnabled )
            {
                switch ( this.DeploymentScenario.RenderingType )
                {
                    case RenderingType.File:
                        // Each assignment chain writes both the placeholder and the control's
                        // Style; File rendering uses pixel sizes such as "400px", and every other
                        // type uses the Width and Height unit strings.
                        values["{$width}"] = this.Style["width"] = WidthInPix + "px";
                        values["{$height}"] = this.Style["height"] = HeightInPix + "px";
                        break;
                    case RenderingType.StreamingServer:
                    default:
                        values["{$width}"] = this.Style["width"] = this.Width.ToString();
                        values["{$height}"] = this.Style["height"] = this.Height.ToString();
                        break;
                }

                values["{$style}"] = style;

                if ( RenderActiveImage )
                {
                    // The image map gets the id and name "RxActImg_" plus the object id, and
                    // carries the current data; its string form fills {$map}.
                    map.setAttribute( "id", "RxActImg_" + values[ "{$id}" ] );
                    map.setAttribute( "name", "RxActImg_" + values[ "{$id}" ] );

                    map.setData( this.chartCore.GetCurrentDataRef( ) );
                    values[ "{$map}" ] = map.ToString( );
                }
                else
                {
                    values[ "{$map}" ] = "";
                }

                values[ "{$crossUrl}" ] = this.mChartImagesPath + "/1x1.GIF";

                // A named color is written by its name; otherwise Name is the ARGB hex, and
                // dropping the first two characters removes the alpha, so "ff3366cc" becomes
                // "#3366cc".
                if ( CrossHairColor.IsNamedColor )
                    values[ "{$crossBgColor}" ] = CrossHairColor.Name;
                else
                    values[ "{$crossBgColor}" ] = "#" + CrossHairColor.Name.Remove( 0, 2 );
            }


            switch ( this.DeploymentScenario.Scenario )
            {
                case ImageDeploymentScenario.FileSystem:
                    // File URLs carry the random key as a query value; the two resolved URLs match
                    // the two saved file paths.
                    values[ "{$baseUrl}" ] = this.deploymentScenario.ImageURLResolved1 + "?KxRx=" + kxRx;
                    values[ "{$scrollUrl}" ] = this.deploymentScenario.ImageURLResolved2 + "?KxRx=" + kxRx;

                    break;
                case ImageDeploymentScenario.Session:
                    string ipPageURL = Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl( this.ImagePipePageName, null );
                    // Session URLs add "_Base" or "_Scrl" to the chart id, matching the session
                    // slots filled above.
                    values[ "{$baseUrl}" ] = ipPageURL + "?ChartID=" + this.UniqueID + "_Base&KxRx=" + kxRx;
                    values[ "{$scrollUrl}" ] = ipPageURL + "?ChartID=" + this.UniqueID + "_Scrl&KxRx=" + kxRx;
                    
                    break;
            }


            if ( this.JavaScriptEnabled )
            {
                values[ "{$imageUrl}" ] = this.ChartImagesPath;
                // The tooltip, event and row/column values give the client script the data it
                // needs to map hits back to chart cells.
                values[ "{$tooltipData}" ] = this.GetLayerTooltipData();
                values[ "{$eventData}" ] = this.GetLayerEventData();

                IChartData data = this.chartCore.GetCurrentDataRef();

                values[ "{$rowCount}" ] = data.GetRowCount();
                values[ "{$colCount}" ] = data.GetColumnCount();

                CIMTooltip tooltip = new CIMTooltip( this.tooltipAppearance );
                // The tooltip appearance is turned into a style string for the client tooltip
                // element.
                values[ "{$tooltipStyle}" ] = tooltip.getStyle();

                // Booleans are lowercased so they land as script literals "true" or "false"; the
                // tooltip display mode is passed as its integer value.
                values[ "{$enableFadeJSbool}" ] = this.tooltipAppearance.EnableFadingEffect.ToString().ToLower();
                values[ "{$tooltipDisplay}" ] = ( int )this.tooltipAppearance.Display;
				// This runs the same subscriber test used when building the event mask, so the
				// client sends server events only when a handler exists.
				values[ "{$enableServerEventJSbool}" ] 
					= ((this.ChartDataClicked != null &&
					    this.ChartDataClicked.GetInvocationList().Length > 0 ) ||
					   (this.ChartDataDoubleClicked != null &&
					    this.ChartDataDoubleClicked.GetInvocationList().Length > 0 )).ToString().ToLower();
                values[ "{$enableCrossHairJSbool}" ] = ( chartTypeSupportsCrosshair && this.EnableCrossHair ).ToString().ToLower();
                
                
                values["{$chartListenerJSCode}"] = funcCodeOnMouseAttach;
                values["{$UniqueID}"] = this.UniqueID;
                // This produces a script statement such as "Chart1.Section508Compliant = true;".
                values["{$Section508Compliant}"] = values["{$id}"] + ".Section508Compliant = " + this._Section508Compliant.ToString().ToLower() +";";

                values["{$DEBUG}"] = values["{$id}"] + ".DEBUG = false;";

                if ( this._ScrollBarImagesPrefix != null && this._ScrollBarImagesPrefix.Length > 0 )
                {
                    // A non-empty prefix makes both scroll bars take their images from elements
                    // with that id prefix; otherwise the placeholder is removed.
                    values["{$ScrollBarImagesPrefix}"] =
                        values["{$id}"] + ".SB1.UseImageFromId = \"" + this._ScrollBarImagesPrefix + "\"; " +
                        values["{$id}"] + ".SB2.UseImageFromId = \"" + this._ScrollBarImagesPrefix + "\"; ";
                }
                else
                {
                    values["{$ScrollBarImagesPrefix}"] = "";
                }

                values["{$tooltipOverflow}"] = tooltipAppearance.Overflow.ToString(); 

                String opening1 = "";


                if ( renderWithScrollBar )
                {
                    // The opening script is chosen to match the branch that actually rendered, so
                    // a scroll template is never paired with a non-scroll layout.
                    opening1 = Infragistics.UltraChart.Resources.SR.GetString( "SR_OPENING_SCRIPT_WITHSCROLL" );
                }
                else
                {
                    opening1 = Infragistics.UltraChart.Resources.SR.GetString( "SR_OPENING_SCRIPT" );
                }


                foreach ( DictionaryEntry entry in values )
                {
                    // BR21054 - The nature of the replace() function means that if you replace a substring X with
                    // subtring Y, all occurrences of X are replaced with Y. So having values["{$width} = 00000"] and
                    // values["000"] = 111" will result in opening1.Replace(X, Y) -> where X = "000", replace all
                    // instances of 000 with 111, and since it occurs first in values, "{$width}... gets converted
                    // to "{$w11 = 00000", I added a delimiter ("}") to both of these values so that similiar "patterns"
                    // don't exist.
                    opening1 = opening1.Replace(entry.Key.ToString(), entry.Value.ToString());
                }

                // The opening script and the init code are filled from the same values and joined,
                // so the init code runs after the opening declarations.
                String sb = opening1;

                String initcode = Infragistics.UltraChart.Resources.SR.GetString( "SR_INITCODE_V20062" );

                foreach ( DictionaryEntry entry in values )
                {
                    initcode = initcode.Replace(entry.Key.ToString(), entry.Value.ToString());
                }

                sb += initcode;

                // BR31334 Set z-index on container
                // BR34053. If Z-INDEX specified in css dictionary is empty, the "cannot convert string to int" is thrown
                int zsrc;
                // A missing or non-numeric Z-INDEX counts as 0; the five layers then take
                // consecutive values, so "10" gives Z0 through Z4 as 10 through 14.
                if (Style["Z-INDEX"] == null || !int.TryParse(Style["Z-INDEX"], out zsrc))
                    zsrc = 0;
                for (int z = 0; z < 5; z++)
                {
                    // The Z placeholders are added only after the script templates have been
                    // filled, so they reach the HTML template alone.
                    values["{$Z" + z + "}"] = zsrc + z;
                }

                foreach ( DictionaryEntry entry in values )
                {
                    // The HTML template gets every placeholder, the Z-index values included,
                    // before it is written.
                    html = html.Replace(entry.Key.ToString(), entry.Value.ToString());
                }

                // Write all non-scripts to the output
                output.WriteLine(html);

                // Setup the Initialize____();
                string initScriptKey = objectID + "_INIT";
				// CR 24000 Chart scripts dont get rendered on a callback so dont
				//          register the script for a callback. AJAX includes the
				//          script inline when performing a callback anyway.
				sb += "Initialize" + objectID + "();";

				// The script is wrapped in a CDATA-guarded block, and its last call runs the
				// generated Initialize function for this object id.
				sb = "<script type=\"text/javascript\">\r\n//<![CDATA[\r\n"+sb+"\r\n//]]>\r\n</script>\r\n";
				// CR 24000 Handle callback when script is included.
				bool isInsideOfCallBack = Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack( this );
				
				// Outside a callback the block is registered with the page under the "_INIT" key,
				// which keeps a single registration per control; inside a callback, or with no
				// page, it is written straight after the HTML.
				if ( Page != null && !isInsideOfCallBack )
				{
					// CR 24000 Clean up the necessity for the attr tags on the StartupScript.
					Infragistics.WebUI.Shared.Util.ClientScript.RegisterScriptBlock( this, typeof( UltraChart ), initScriptKey, new StringBuilder( sb ), false, 0 );
				}
                else {
                    output.Write(sb);
                }
            } else {
                // Without JavaScript a plain img tag is written with the collected style and the
                // base URL, and the alt attribute is added only when compliance is on.
                String builder = "<img style=\"" + style + "\" src=\"" 
                             + values["{$baseUrl}"] + "\"";

                    if ( Section508Compliant )
                        builder += " " + Section508.ChartImage.AltAttribute;
             
                    builder += " />";   

                    output.WriteLine( builder );
            }
        }
			#endregion //Methods
    }

	#endregion //UltraChart

    
}
