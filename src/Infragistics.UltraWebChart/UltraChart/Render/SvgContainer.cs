/*
 * Writes a chart as an SVG document through an XmlTextWriter, either into a supplied stream or
 * into a file on disk, and emits an HTML embed tag that points at it unless the SVG is being
 * placed inline. CreateFile must run first: it stores the chart control and event settings,
 * creates the writer and opens the root svg element. For each primitive, SetPrimitiveValues
 * computes the tooltip text and click URL, and OpenSection then reads that URL to wrap the drawing
 * in an anchor, a transform group and a clip group, counting how many it opened. CloseSection ends
 * those elements, and ClosePrimitiveValues clears the per-primitive strings. CloseFile closes any
 * open sections, appends a hidden tooltip group and its script inside the root, and ends the
 * document.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Xml;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Style;
using Infragistics.WebUI.UltraWebChart;

namespace Infragistics.UltraChart.Render
{
    /// <summary>
    /// Writes a chart as SVG, together with the embed tag that refers to it
    /// and the script that shows its tooltips.
    /// </summary>
	internal class SvgContainer
	{
        #region Member Variables

        internal ArrayList programPrimitive = new ArrayList();

        /// <summary>
        /// Every element of the SVG goes through this writer. CreateFile creates it, and the
        /// TextWriter property exposes it, so replacing it after CreateFile redirects all later
        /// output, including the closing tags written by CloseFile.
        /// </summary>
        XmlTextWriter svgTextWriter;
        /// <summary>
        /// Counts the elements OpenSection has started and not yet ended. It ranges from 0 to 3
        /// (anchor, transform group, clip group), and CloseSection ends exactly that many before
        /// resetting it to 0.
        /// </summary>
        int sectionLevel;
        /// <summary>
        /// Incremented before each use, so the first clip path is ClipRegion1. It is never reset
        /// here, so ids stay unique across all sections of one document.
        /// </summary>
        private int regionID;
        private GradientStyle gradientStyle = GradientStyle.None;
        
        /// <summary>
        /// Data info for the current primitive. SetPrimitiveValues sets it to null when the
        /// primitive lacks the Data capability, and that null suppresses both the click URL and the
        /// tooltip text.
        /// </summary>
        ChartDataEventArgs _Args;
		Primitive _Primitive;
        /// <summary>
        /// Assigned in CreateFile and dereferenced by SetPrimitiveValues and CreateTooltipsScript,
        /// so neither can run before CreateFile.
        /// </summary>
        Infragistics.WebUI.UltraWebChart.UltraChart chartControl;
        /// <summary>
        /// Names of client-side script handlers. It may be null, and every use checks for null and
        /// for empty names first.
        /// </summary>
        private WebEventAppearance _Events;
        /// <summary>
        /// When true, the SVG goes straight into the stream without an XML declaration, an embed
        /// tag or a viewBox attribute.
        /// </summary>
        private bool _ForceInlineSvg;

        /// <summary>
        /// A javascript: URL for the current primitive's click handler; when it is non-empty,
        /// OpenSection wraps the section in an anchor. SetPrimitiveValues assigns it only when a
        /// click handler and data both exist, so ClosePrimitiveValues is what empties it between
        /// primitives.
        /// </summary>
        string urlString = string.Empty;

        string _ToolTipString = string.Empty; 

        #endregion //Member Variables

        #region Constants
        /// <summary>
        /// Default namespace written on the root svg element.
        /// </summary>
        private const string XMLNS_SVG = "http://www.w3.org/2000/svg";
        /// <summary>
        /// Declared on the root so the xlink:href attributes on anchors and on the tooltip tref
        /// resolve.
        /// </summary>
        private const string XMLNS_XLINK = "http://www.w3.org/1999/xlink";
        /// <summary>
        /// Declares the igchart prefix, whose DataArgs child elements the tooltip script looks up
        /// by tag name to recover row, column, labels and value.
        /// </summary>
        private const string XMLNS_IGCHART = "http://www.infragistics.com/2006/chartSvg";
        #endregion //Constants

        #region Properties

        /// <summary>
        /// Tooltip text for the current primitive after keyword replacement; it is empty when the
        /// primitive carries no data or after ClosePrimitiveValues.
        /// </summary>
        internal string TooltipString
        {
            get
            {
                return _ToolTipString;
            }
            set
            {
                _ToolTipString = value;
            }
        }

		internal ChartDataEventArgs Args
		{
			get
			{
				return _Args;
			}
			set
			{
				_Args = value;
			}
		}

		internal Primitive Primitive
		{
			get
			{
				return _Primitive;
			}
			set
			{
				_Primitive = value;
			}
		}

		internal XmlTextWriter TextWriter
        {
            get
            {
                return svgTextWriter;
            }
            set
            {
                svgTextWriter = value;
            }
        }

        internal GradientStyle GradientStyle
        {
            get
            {
                return gradientStyle;
            }
            set
            {
                gradientStyle = value;
            }
        }

		#endregion //Properties

		#region Methods
		#region Public Methods

		/// <summary>
		/// Prepares per-primitive state before OpenSection is called. Example with click handler
		/// onClick, Row 2, Column 3, DataValue 4.5, labels A and B, and layer L: the URL becomes
		/// javascript:if (typeof(top.onClick) != "undefined") top.onClick( null, 2, 3, 4.5, 'A',
		/// 'B', 'MOUSE_CLICKED' , 'L' ).
		/// </summary>
		internal void SetPrimitiveValues( Primitive primitive )
		{
			// Caps is a bit mask; only primitives that carry the Data flag get chart info looked
			// up.
			if ((primitive.Caps & PrimitiveCaps.Data)>0)
			{
				Args = chartControl.ChartCore.GetChartInfoFromPrimitive( primitive );
				Primitive=primitive;
			}
			else
			{
				Args=null;
				Primitive=null;
			}

            if (Events != null && Events.ClientOnMouseClick != null && Events.ClientOnMouseClick.Length > 0 && Args != null)
            {
                // The value is formatted with the invariant culture so the script always sees a
                // dot decimal, for example 4.5 and never 4,5. Labels are escaped because they sit
                // inside single-quoted script literals.
                urlString = "javascript:if (typeof(top." + Events.ClientOnMouseClick + ") != \"undefined\") top." + Events.ClientOnMouseClick + "( null, "
                                                                + primitive.Row + ", " + primitive.Column + ", " 
                                                                + Args.DataValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", '" 
                                                                + EncodeScriptString(Args.RowLabel) + "', '" + EncodeScriptString(Args.ColumnLabel) + "', 'MOUSE_CLICKED' , '" + EncodeScriptString(Args.LayerID) + "' )";
            }

			if (Args != null)
			{          
                // These environment keys are the values that replaceKeywords substitutes into the
                // tooltip format string on the following lines.
                chartControl.ChartCore.Environment["ITEM_LABEL"] = Args.ColumnLabel;
                chartControl.ChartCore.Environment["SERIES_LABEL"] = Args.RowLabel;
                chartControl.ChartCore.Environment["DATA_COLUMN"] = Args.DataColumn;
                chartControl.ChartCore.Environment["DATA_ROW"] = Args.DataRow;
                chartControl.ChartCore.Environment["DATA_VALUE"] = Args.DataValue;
                // TooltipLayer picks the format from the chart type, the primitive and
                // Tooltips.FormatString, and the keywords in that format are then filled from the
                // environment set above.
                TooltipString = Infragistics.UltraChart.Core.Util.LabelFormatter.replaceKeywords( chartControl.ChartCore.Environment, TooltipLayer.GetTooltipFormat( chartControl.ChartType, primitive, chartControl.ChartCore, chartControl.Tooltips.FormatString ) ) ;
			}
			else
			{
				TooltipString=string.Empty;
			}
		}
		
		/// <summary>
		/// Call after each primitive so that a later primitive without data or a click handler does
		/// not inherit the previous link or tooltip.
		/// </summary>
		internal void ClosePrimitiveValues()
		{
			TooltipString=string.Empty;
            urlString = string.Empty;
		}

        /// <summary>
        /// Path.ChangeExtension replaces the last extension or appends one, so chart.png becomes
        /// chart.svg and chart also becomes chart.svg.
        /// </summary>
        internal static string SetSvgExtension( string fileName )
        {
            return System.IO.Path.ChangeExtension( fileName, "svg" );
        } 

        #region Section Management Statements

        /// <summary>
        /// Opens up to three nested elements in a fixed order: the link anchor outermost, then the
        /// transform group, then the clip group, so the clip rectangle is read in the transformed
        /// coordinate space. Each element opened increments sectionLevel.
        /// </summary>
        internal void OpenSection( Graphics graphics )
        {
            if ( urlString != string.Empty )
            {
                svgTextWriter.WriteStartElement( "a" );
                svgTextWriter.WriteAttributeString( "xlink:href", urlString );
                sectionLevel++;
            }
            if (!graphics.Transform.IsIdentity)
            {
                // The six matrix elements m11, m12, m21, m22, dx and dy map in the same order onto
                // SVG matrix(a b c d e f); for example, a pure translation by (10, 20) becomes
                // matrix(1 0 0 1 10 20).
                float[] matrix = graphics.Transform.Elements;
                string transform = string.Format(System.Globalization.CultureInfo.InvariantCulture, "matrix({0} {1} {2} {3} {4} {5})", matrix[0],matrix[1],matrix[2],matrix[3],matrix[4],matrix[5] );
                svgTextWriter.WriteStartElement("g");
                svgTextWriter.WriteAttributeString("transform", transform );
                sectionLevel++;
            }
            RectangleF clipBounds = graphics.ClipBounds;
            // A clip path is written unless ClipBounds.X equals this constant; in that case no
            // clipPath and no clip group are emitted.
            if (clipBounds.X != -4194304f)
            {
                // The clipPath and its rect are ended right away, by the two WriteEndElement calls
                // below, so they form a finished definition that is not counted in sectionLevel.
                // Only the referencing group stays open.
                svgTextWriter.WriteStartElement("clipPath");
                ++this.regionID;
                svgTextWriter.WriteAttributeString("id", "ClipRegion" + this.regionID);
                svgTextWriter.WriteAttributeString("clipPathUnits", "userSpaceOnUse");
                svgTextWriter.WriteStartElement("rect");
                svgTextWriter.WriteAttributeString("x", clipBounds.X.ToString(System.Globalization.CultureInfo.InvariantCulture));
                svgTextWriter.WriteAttributeString("y", clipBounds.Y.ToString(System.Globalization.CultureInfo.InvariantCulture));
                svgTextWriter.WriteAttributeString("width", clipBounds.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));
                svgTextWriter.WriteAttributeString("height", clipBounds.Height.ToString(System.Globalization.CultureInfo.InvariantCulture));
                svgTextWriter.WriteEndElement();
                svgTextWriter.WriteEndElement();
                // References the clip path by its id; for example, the third clipped section gets
                // clip-path url(#ClipRegion3).
                svgTextWriter.WriteStartElement("g");
                svgTextWriter.WriteAttributeString("clip-path", "url(#ClipRegion" + this.regionID + ")");
                sectionLevel++;
            }
        }

        /// <summary>
        /// Ends every element OpenSection started, innermost first. It is safe to call with nothing
        /// open, since the loop then does not run.
        /// </summary>
        internal void CloseSection()
        {
            for ( int i = sectionLevel; i > 0; i-- )
                this.svgTextWriter.WriteEndElement();
            sectionLevel = 0;
        }
        #endregion //Section Management Statements
        #endregion //Public Methods

        #region Private Methods
        private static string EncodeScriptString(object value)
        {
            return HttpUtility.JavaScriptStringEncode(Convert.ToString(value)).Replace("%", "\\u0025");
        }

        private WebEventAppearance Events
        {
            get
            {
                return _Events;
            }
            set
            {
                _Events = value;
            }
        }

        internal bool ForceInlineSvg
        {
            get
            {
                return _ForceInlineSvg;
            }
            set
            {
                _ForceInlineSvg = value;
            }
        }

        /// <summary>
        /// Must run before any other writing method. It selects the destination, writes the embed
        /// tag when the SVG is not inline, and leaves the root svg element open for the drawing and
        /// for CloseFile.
        /// </summary>
        internal void CreateFile(Stream stream, string SECU_KEY, Infragistics.WebUI.UltraWebChart.UltraChart chartControl, HtmlTextWriter output, int width, int height, WebEventAppearance events, Page page )
        {
            this.chartControl = chartControl;
            Events = events;
            string imageURL = string.Empty;
            string imagePipeName = chartControl.ImagePipePageName;
            ForceInlineSvg = ShouldForceInlineSvg( page );

            // The stream is used for session deployment, when no file path was resolved, or when
            // inline SVG is forced; otherwise the SVG goes to a file, and the tag points at its
            // URL.
            if (chartControl.DeploymentScenario.Scenario == ImageDeploymentScenario.Session
                || chartControl.DeploymentScenario.FilePathResolved1 == null
                || chartControl.DeploymentScenario.FilePathResolved1.Length == 0
                || ForceInlineSvg)
            {
                // For example, UniqueID Chart1 and key K give <pipe
                // page>?ChartID=Chart1_BaseMS&KxRx=K, which the pipe page uses to serve the stream
                // content.
                imageURL = imagePipeName + "?ChartID=" + chartControl.UniqueID + "_BaseMS&KxRx=" + SECU_KEY;
                if (page != null && page.Request != null && page.Request.ServerVariables["HTTP_USER_AGENT"] != null && page.Request.ServerVariables["HTTP_USER_AGENT"].ToLower().IndexOf(".net clr 2") != -1)
                {
                    // if the browser is .NET 2.0 then the IPHandler request will not work with out 
                    // a file extension on the request, so we will tack that on here
                    imageURL += "&content=chart.svg";
                }
                svgTextWriter = new XmlTextWriter(stream, Encoding.UTF8);
            }
            else
            {
                imageURL = chartControl.DeploymentScenario.ImageURLResolved1;
                // This XmlTextWriter constructor creates the file, or overwrites it if it exists,
                // at the resolved path.
                svgTextWriter = new XmlTextWriter( chartControl.DeploymentScenario.FilePathResolved1, Encoding.UTF8 );
            }
            if (!ForceInlineSvg)
            {
                CreateTag(chartControl, output, imageURL, width, height);
            }
			svgTextWriter.Formatting = Formatting.Indented;
            if (!ForceInlineSvg)
            {
                // An XML declaration is written only for a standalone SVG; inline SVG sits inside
                // HTML, where it is not written.
                svgTextWriter.WriteStartDocument();
            }
            svgTextWriter.WriteStartElement("svg");
            svgTextWriter.WriteAttributeString("xmlns", XMLNS_SVG);
            svgTextWriter.WriteAttributeString("xmlns:xlink", XMLNS_XLINK);
            svgTextWriter.WriteAttributeString("xmlns:igchart", XMLNS_IGCHART);
            // Colons become underscores, for example ctl00:Chart1 becomes ctl00_Chart1. CreateTag
            // and the tooltip script apply the same change, so getElementById in the script finds
            // the embed element.
            svgTextWriter.WriteAttributeString("id", chartControl.UniqueID.Replace(":","_") );
            // A size of 100% fills the embed element, and with preserveAspectRatio set to none the
            // viewBox content is stretched to it on both axes independently.
            svgTextWriter.WriteAttributeString("width", "100%" );
            svgTextWriter.WriteAttributeString("height", "100%" );
            if (!ForceInlineSvg)
            {
                // The viewBox is left out when inline. The tooltip script reads the viewBox only
                // when it is present, and otherwise keeps its scale at 1.
                svgTextWriter.WriteAttributeString("viewBox", "0 0 " + width.ToString() + " " + height.ToString());
            }
            svgTextWriter.WriteAttributeString("preserveAspectRatio", "none" );
        }

        internal void CloseFile()
        {
            this.CloseFile( true );
        }

        /// <summary>
        /// The order matters: open sections are ended first, so the tooltip group and script become
        /// direct children of the root before the root is ended. Passing false flushes but leaves
        /// the writer, and therefore its stream, open for the caller.
        /// </summary>
        internal void CloseFile(bool closeStream)
        {
            CloseSection();
            CreateTooltipsScript();
            svgTextWriter.WriteEndElement();
            if (!ForceInlineSvg)
            {
                svgTextWriter.WriteEndDocument();
            }
            svgTextWriter.Flush();
            if (closeStream)
                svgTextWriter.Close();
        }

        /// <summary>
        /// Holds the three strings that CreateTag places into the embed tag.
        /// </summary>
        internal class HtmlTagAttributeValues 
        {
            private string _StyleString;

            internal string StyleString
            {
                get
                {
                    return _StyleString;
                }
                set
                {
                    _StyleString = value;
                }
            }

            private string _HeightString;

            internal string HeightString
            {
                get
                {
                    return _HeightString;
                }
                set
                {
                    _HeightString = value;
                }
            }

            private string _WidthString;

            internal string WidthString
            {
                get
                {
                    return _WidthString;
                }
                set
                {
                    _WidthString = value;
                }
            }


        }

        /// <summary>
        /// Each style entry is appended as key:value; followed by a space, so a border entry gives
        /// border:1px solid; and an empty style gives an empty string. The control's Width and
        /// Height units win, for example 400px; otherwise the plain pixel numbers passed in are
        /// used, for example 400.
        /// </summary>
        internal HtmlTagAttributeValues GetAttributeValues(Infragistics.WebUI.UltraWebChart.UltraChart chartControl, int width, int height)
        {
            HtmlTagAttributeValues returnMe = new HtmlTagAttributeValues();
            returnMe.StyleString = string.Empty;
            foreach (string key in chartControl.Style.Keys)
            {
                returnMe.StyleString += key + ":" + chartControl.Style[key] + "; ";
            }

            if (chartControl.Width != System.Web.UI.WebControls.Unit.Empty)
                returnMe.WidthString = chartControl.Width.ToString();
            else
                returnMe.WidthString = width.ToString();
            if (chartControl.Height != System.Web.UI.WebControls.Unit.Empty)
                returnMe.HeightString = chartControl.Height.ToString();
            else
                returnMe.HeightString = height.ToString();
            return returnMe;
        }

        /// <summary>
        /// For example, width 400, height 300, no style and id Chart1 give an embed tag with src
        /// set to the file name and type image/svg+xml. When output is null, nothing is written.
        /// </summary>
        private void CreateTag(Infragistics.WebUI.UltraWebChart.UltraChart chartControl, HtmlTextWriter output, string fileName, int width, int height)
        {

            HtmlTagAttributeValues values = GetAttributeValues( chartControl, width, height);
            string id = chartControl.UniqueID.Replace(":", "_");
            string embedTag = "<embed width=" + values.WidthString + " height=" + values.HeightString + " style=\"" + values.StyleString + "\" " + 
                "src=\"" + fileName + "\" type=image/svg+xml id=" + id + " />";

            if (output != null)
            {
                output.Write( embedTag );
            }
        }

        /// <summary>
        /// Always writes a hidden tooltip group: a background rect plus a text element whose tref
        /// points at the element to show. The script that drives it is added only when tooltips are
        /// not set to Never.
        /// </summary>
        private void CreateTooltipsScript()
        {
            this.svgTextWriter.WriteStartElement( "g" );
            svgTextWriter.WriteAttributeString( "id", "tooltips" );
            svgTextWriter.WriteAttributeString( "display", "none" );
            this.svgTextWriter.WriteStartElement( "rect" );
            this.svgTextWriter.WriteAttributeString( "id", "tooltipsBackground" );
            GraphicsSvg.SetAttribute("fill", chartControl.Tooltips.BackColor, svgTextWriter );
            GraphicsSvg.SetAttribute("stroke", chartControl.Tooltips.BorderColor, svgTextWriter );
            // The rect spans y from -17 to 0 above the group origin, and the text baseline sits at
            // -4, so the box appears just above the pointer. The width of 80 is only a start value
            // that SetTooltipWidth replaces.
            this.svgTextWriter.WriteAttributeString( "y", "-17" );
            this.svgTextWriter.WriteAttributeString( "height", "17" );
            this.svgTextWriter.WriteAttributeString("width", "80");
            this.svgTextWriter.WriteAttributeString( "shape-rendering", "crispEdges" );
            this.svgTextWriter.WriteEndElement();
            this.svgTextWriter.WriteStartElement( "text" );
            svgTextWriter.WriteAttributeString( "id", "tooltipsText" );
            GraphicsSvg.SetAttribute("fill", chartControl.Tooltips.FontColor, svgTextWriter );
            this.svgTextWriter.WriteAttributeString( "y", "-4" );
            this.svgTextWriter.WriteAttributeString( "x", "4" );
            this.svgTextWriter.WriteAttributeString( "font-size", "12" );
            this.svgTextWriter.WriteAttributeString( "text-rendering", "optimizeLegibility" );
            this.svgTextWriter.WriteStartElement( "tref" );
            svgTextWriter.WriteAttributeString( "id", "tooltipsHref" );
            // The starting reference is a placeholder; ShowTooltips points it at the hovered
            // element's id.
            svgTextWriter.WriteAttributeString( "xlink:href", "#active" );
            this.svgTextWriter.WriteEndElement();
            this.svgTextWriter.WriteEndElement();
            //	text
            this.svgTextWriter.WriteEndElement();
            //	g
            string tooltipEvent;
            // MouseClick maps to the DOM name click. Any other value uses its lowercased enum
            // name, which the script compares with event.type to decide whether to remember the
            // target and schedule showing.
            if (chartControl.Tooltips.Display == TooltipDisplay.MouseClick)
            {
                tooltipEvent = "click";
            }
            else
            {
                tooltipEvent = chartControl.Tooltips.Display.ToString().ToLower();
            }
            // OnAllEvent takes pointer coordinates from clientX and clientY when the SVG is its
            // own document, and from offsetX and offsetY when it is embedded, shifting them by +4
            // and -1. It ignores a repeat event on the same target at the same point, hides any
            // tooltip, and reads the target's igchart:DataArgs into a plain object.
            if (chartControl.Tooltips.Display != TooltipDisplay.Never)
            {

                //	<script>...

                string scriptText =
@"              var rootElement;
                if (document.rootElement && document.rootElement.tagName == 'svg')
                {
                    rootElement = document.rootElement;
                }
              else
                {
                    rootElement = document.getElementById('" +chartControl.UniqueID.Replace(":","_") + @"');
              }

				if(rootElement != null)
				{
					function OnAllEvent(event)
					{
						var xPosition = 0;
                        var yPosition = 0;
                        if (rootElement == document.rootElement)
                        {
                            xPosition = event.clientX;
                            yPosition = event.clientY;
                        }
                        else
                        {
                            xPosition = event.offsetX;
                            yPosition = event.offsetY;
                        }

                        xPosition += 4;
                        yPosition -= 1;

						if(target == event.target && xCoordinate == xPosition && yCoordinate == yPosition)
						{
							return;
						}
                        HideTooltips();
                        if (event.type == tooltipEvent)
                        {
                            target = event.target;
						}
						if(event.target.id)
						{
                            var dataArgs = event.target.getElementsByTagName('igchart:DataArgs');
                            if (dataArgs && (dataArgs = dataArgs.item(0)))
                            {
                                var tmpA = new Object();
                                tmpA.dataRow = dataArgs.getAttribute('datarow');
                                tmpA.dataColumn = dataArgs.getAttribute('datacolumn');
                                tmpA.rowLabel = dataArgs.getAttribute('rowlabel');
                                tmpA.columnLabel = dataArgs.getAttribute('columnlabel');
                                tmpA.layerId = dataArgs.getAttribute('layerid');
                                tmpA.dataValue = dataArgs.getAttribute('dataValue');
                                dataArgs = tmpA;
                            }
							xCoordinate = xPosition;
							yCoordinate = yPosition;
                            if (event.type == tooltipEvent)
                            {
							    timeout = setTimeout('ShowTooltips()', ";
                // Delay before ShowTooltips runs: 1 ms for click mode, so the tip appears at once,
                // and 500 ms for the hover modes, so it appears only after the pointer rests.
                if (chartControl.Tooltips.Display == TooltipDisplay.MouseClick)
                {
                    scriptText += "1";
                }
                else
                {
                    scriptText += "500";
                }
                // The switch forwards pointer events over data elements to page-level handlers
                // with row, column, value, labels and layer id. If no handlers are configured, it
                // has no cases.
                scriptText += @");
                            }
                            if (dataArgs)
                            {
                                switch (event.type)
                                {
";
                // The ClientOnMouseOver handler is bound to the mousemove case, so it fires on
                // every move over a data element, not just on entry.
                if ( Events != null)
                {
                    if (Events.ClientOnMouseOver != null && Events.ClientOnMouseOver.Length > 0)
                    {
                        scriptText += @"                                  case 'mousemove':    
                                        if (typeof(top." + Events.ClientOnMouseOver + @") != ""undefined"") top." + Events.ClientOnMouseOver + @"(event.target, dataArgs.dataRow, dataArgs.dataColumn, dataArgs.dataValue, dataArgs.rowLabel, dataArgs.columnLabel, event.type, dataArgs.layerId);
                                        break;
";
                    }
                    if (Events.ClientOnMouseOut != null && Events.ClientOnMouseOut.Length > 0)
                    {
                        scriptText += @"                                  case 'mouseout':    
                                        if (typeof(top." + Events.ClientOnMouseOut + @") != ""undefined"") top." + Events.ClientOnMouseOut + @"(event.target, dataArgs.dataRow, dataArgs.dataColumn, dataArgs.dataValue, dataArgs.rowLabel, dataArgs.columnLabel, event.type, dataArgs.layerId);
                                        break;
";
                    }
                }
                // Listeners go on the root for mousemove, click and mouseout. The shared variables
                // are declared after the functions in the same scope, which still works because
                // var declarations are hoisted. When no tref was found by id, the first tref
                // inside the text is used instead.
                scriptText += @"                              }
                            }
						}
					}
					rootElement.addEventListener('mousemove', OnAllEvent, false);
                    rootElement.addEventListener('click', OnAllEvent, false);
					rootElement.addEventListener('mouseout', OnAllEvent, false);
                    var tooltipEvent = '" + tooltipEvent + @"';
					var xCoordinate;
					var yCoordinate;
					var target;
					var tooltipsBackground = document.getElementById( 'tooltipsBackground' );
					var tooltips = document.getElementById( 'tooltips' );
					var tooltipsHref = document.getElementById( 'tooltipsHref' );
					var tooltipsText = document.getElementById( 'tooltipsText' );
					if (!tooltipsHref && tooltipsText.getElementsByTagName)
					{
						tooltipsHref = tooltipsText.getElementsByTagName('tref')[0];
					}
					var timeout;
                    
                    function GetDescText(el)
                    {
                        var descNode = el.getElementsByTagName('desc');
                        if (descNode && (descNode = descNode.item(0)) && descNode.childNodes && (textContent = descNode.childNodes.item(0)))
                        {
                            return textContent.data;     
                        }
                        return '';
                    }
					function HideTooltips()
					{
						clearTimeout(timeout);
						timeout = null;
";
                // The hide handler receives the desc text of the last target and the tooltip text
                // element.
                if (Events != null && Events.ClientOnHideTooltip != null && Events.ClientOnHideTooltip.Length > 0)
                    scriptText += @"						if (typeof(top." + Events.ClientOnHideTooltip + @") != ""undefined"") top." + Events.ClientOnHideTooltip + @"(GetDescText(target), tooltipsText);
";
                scriptText += @"						tooltips.setAttribute( 'display', 'none' );
";
                // In click mode, hiding also forgets the target, so the next click on the same
                // element counts as new.
                if (tooltipEvent == "click")
                {
                    scriptText += @"						target = null;
";
                }
                // ShowTooltips converts pointer pixels into viewBox units. With a viewBox 800 wide
                // shown 400 pixels wide, xScale is 2, so x 104 becomes 208, and the group is
                // scaled by 2 so it keeps its screen size. Zoom and pan from getCurrentScale and
                // getCurrentTranslate are also taken out. Browsers flagged in top.IGB get the
                // target's textContent and width fitting after 10 ms; other browsers get the desc
                // text.
                scriptText += @"					}
					function ShowTooltips()
					{
						timeout = null;
						tooltips.setAttribute( 'display', 'inline' );
						
						var xTranslate = xCoordinate;
						var yTranslate = yCoordinate;
                        var xScale = 1;
                        var yScale = 1;
						if (tooltips && tooltips.viewportElement)
						{
							var viewBox = tooltips.viewportElement.getAttribute('viewBox');
							var svgHtmlElement = this.parent && this.parent.document ? this.parent.document.getElementById(document.documentElement.id) : null;

							if (viewBox && svgHtmlElement)
							{
								var viewBoxTokens = viewBox.split(' ');
								var viewBoxWidth  = viewBoxTokens[2];
								var viewBoxHeight = viewBoxTokens[3];
								var pixelWidth    = svgHtmlElement.clientWidth;
								var pixelHeight   = svgHtmlElement.clientHeight;

								xScale = viewBoxWidth / pixelWidth;
								yScale = viewBoxHeight / pixelHeight;
                                if (document && document.documentElement && document.documentElement.getCurrentScale && document.documentElement.getCurrentTranslate)
                                {
                                    var scale = document.documentElement.getCurrentScale();
                                    var translate = document.documentElement.getCurrentTranslate();
                                    if (translate && translate.getX && translate.getY && scale)
                                    {
                                        xScale *= 1 / scale;
                                        yScale *= 1 / scale;
                                        xTranslate -= translate.getX();
                                        yTranslate -= translate.getY();
                                    }
                                }
                                xTranslate *= xScale;
								yTranslate *= yScale;
							}

						}
                        tooltips.setAttribute( 'transform', 'translate(' + xTranslate + ',' + yTranslate + ') scale(' + xScale + ',' + yScale + ')');
						tooltipsHref.setAttribute( 'xlink:href', '#' + target.id );
                        var textContent;
                      if (top.IGB.IsFirefoxOrSafari || top.IGB.IsIE9Plus || top.IGB.IsIE11Plus || top.IGB.IsOpera)
						{
						    textContent = tooltipsText.textContent = target.textContent;
                           setTimeout('SetTooltipWidth(' + xTranslate + ', ' + yTranslate + ', ' + viewBoxWidth + ', ' + viewBoxHeight + ', ' + xScale + ', ' + yScale + ')', 10);
						}
						else
						{
                            textContent = GetDescText(target);
							if (typeof(tooltipsText.getComputedTextLength) != ""unknown"")
							{
                                SetTooltipWidth(xTranslate, yTranslate, viewBoxWidth, viewBoxHeight, xScale, yScale);
							}
						}
";
                // The show handler receives the displayed text and the tooltip text element.
                if (Events != null && Events.ClientOnShowTooltip != null && Events.ClientOnShowTooltip.Length > 0)
                    scriptText += @"                      if (typeof(top." + Events.ClientOnShowTooltip + @") != ""undefined"") top." + Events.ClientOnShowTooltip + @"(textContent, tooltipsText);
";
                // In click mode, the tip hides itself 2000 ms after showing.
                if (tooltipEvent == "click")
                {
                    scriptText += @"						setTimeout(""HideTooltips()"", 2000);";
                }
                // The box width is the measured text length plus 8 of padding. If it passes the
                // right edge of the viewBox, the box is shifted left by the overflow plus 5; for
                // example, xTranslate 760 with text length 72 gives width 80 and overflow 40, so
                // xTranslate becomes 715.
                scriptText += @"					}
                    function SetTooltipWidth(xTranslate, yTranslate, viewBoxWidth, viewBoxHeight, xScale, yScale)
                    {
                        var textBoxWidth = tooltipsText.getComputedTextLength() + 8;
                        var xOverflow = xTranslate + textBoxWidth - viewBoxWidth;
                        if (xOverflow > 0)
                        {   
                            xTranslate -= xOverflow + 5;
                            tooltips.setAttribute('transform', 'translate(' + xTranslate + ',' + yTranslate + ') scale(' + xScale + ',' + yScale + ')');
                        }
                        var yOverflow = -yTranslate;
                        tooltipsBackground.setAttribute('width', textBoxWidth);
                    }
				}";
                // Written as CDATA, so characters such as < and & in the script are not treated as
                // markup.
                this.svgTextWriter.WriteStartElement( "script" );
                svgTextWriter.WriteCData( scriptText );
                this.svgTextWriter.WriteEndElement();
                //	script	
            }
        }
        #endregion //Private Methods

        /// <summary>
        /// Returns true only for Internet Explorer with a major version of 9 or higher; a null page
        /// or request yields false, which keeps the embed tag path.
        /// </summary>
        internal static bool ShouldForceInlineSvg( System.Web.UI.Page page )
        {
            return page != null && 
                   page.Request != null && 
                   page.Request.Browser.Browser == "IE" && 
                   page.Request.Browser.MajorVersion >= 9;
        }
		#endregion //Methods
    }
}
