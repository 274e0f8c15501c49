/*
 * Supplies the chart control's web-side pieces: designer serialization and reset hooks for the
 * script and client-side event properties, per-chart-type helpers that turn a highlighted
 * primitive's Value into named entries in chartCore.Environment, registration of the chart's
 * client script before rendering, and small helpers for active-image rendering, axis label sizing
 * and session storage. The tooltip helpers share one pattern. Each casts the primitive's Value to
 * an array and stores each non-null element under a token name. When an element is null, it cuts
 * the matching "<TOKEN...>" tag out of the format string it returns. OnPreRender works out a
 * script folder from scriptURLpath, may replace it from configuration, then registers the script
 * include before calling the base class.
 */
namespace Infragistics.WebUI.UltraWebChart {
    using System;
    using System.Drawing;
    using System.Collections;
    using System.Drawing.Text;
    using System.ComponentModel;
    using System.Drawing.Design;
    using System.Web;
    using System.Web.Util;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.ComponentModel.Design;
    using Infragistics.UltraChart.Core;
    using System.Configuration;
    using Infragistics.UltraChart.Core.Primitives;
    using Infragistics.UltraChart.Core.Layout;
    using Infragistics.UltraChart.Core.Presets;
    using Infragistics.UltraChart.Core.Renderer;
    using Infragistics.UltraChart.Resources;
    using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Shared.Styles;
    using Infragistics.UltraChart.Core.Util;
    using Infragistics.UltraChart.WebUtility;
    using Infragistics.UltraChart.Data;
    using Infragistics.WebUI.Shared;
    using Infragistics.WebUI.Shared.Util;
    using Infragistics.WebUI.Util.Serialization;
    using Infragistics.WebUI.Design;

    public partial class UltraChart : DataBoundControl, IChartComponent, IPostBackEventHandler, Infragistics.WebUI.Design.IGetClientSideEvents, Infragistics.WebUI.Design.IProvideDesignTimeHtml, ISupportPresetSerialization, IUltraLicensedComponent {

        /// <summary>
        /// Designer hook: the file name is persisted only when it differs from the empty default
        /// that ResetJavaScriptFileName restores.
        /// </summary>
        protected bool ShouldSerializeJavaScriptFileName() { return JavaScriptFileName != ""; }
        /// <summary>
        /// JavaScriptEnabled defaults to true, so only a false value is persisted.
        /// </summary>
        protected bool ShouldSerializeJavaScriptEnabled() { return !JavaScriptEnabled; }

        public void ResetJavaScriptFileName() { JavaScriptFileName = ""; }
        public void ResetJavaScriptEnabled() { JavaScriptEnabled = true; }

        /// <summary>
        /// Hidden from the property grid and from IntelliSense, so it is set only from code.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public string ImageUrl
		{
			get
			{
				return imgurl;
			}
			set
			{
				imgurl = value;
			}
		}

        /// <summary>
        /// A property that provides support for CSE appearance
        /// </summary>
		[LocalizedCategory("LC_Behavior"),
        PersistenceMode(PersistenceMode.InnerProperty),
        TypeConverter(typeof(ExpandableObjectConverter)),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("Web_SR_3")]
		public WebEventAppearance ClientSideEvents
		{
			get
			{
				return this.webEventAppearance;
			}
			// After this setter runs the field is never null, which
			// ShouldSerializeClientSideEvents relies on when it calls into it.
			set
			{
                // A null value creates a new appearance in place of storing the null.
                if (value == null)
                {
                    this.webEventAppearance = new WebEventAppearance();
                }
                else
                    webEventAppearance = value;
			}
		}

        /// <summary>
        /// Determine if the serialization should occur for the CSE appearance property
        /// </summary>
        protected bool ShouldSerializeClientSideEvents() 
        { 
            // Delegates the decision to the appearance object, so the property is written out only
            // when it holds something worth persisting.
            return this.webEventAppearance.ShouldSerialize();
        }
        
        /// <summary>
        /// Expects Value to be an object array of at least four elements: inner-right, outer-right,
        /// inner-left and outer-left, in that order.
        /// </summary>
        private string DrawHeatMap3DSpecificToolTips (string toolTipFormatString, Primitive highlightPrimitive)
        {
            object [] values = (object [])highlightPrimitive.Value;
            int index = 0, index2 = 0;

            string token = "";
            
            #region DATA_VALUE_INNER and DATA_VALUE_OUTER TOKENS
            // A null corner removes its whole tag from the format. For example, "In:
            // <DATA_VALUE_INNERRIGHT:0.0>" becomes "In: ", because the token spans from the '<'
            // found here to the first '>' after it. Replace removes every copy of that exact tag
            // text.
            if (values [0] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_INNERRIGHT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_INNERRIGHT"] = values[0];

            if (values [1] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_OUTERRIGHT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_OUTERRIGHT"] = values[1];

            if (values [2] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_INNERLEFT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_INNERLEFT"] = values[2];

            if (values [3] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_OUTERLEFT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_OUTERLEFT"] = values[3];

            // The generic DATA_VALUE token takes the inner-left element, values[2], even when that
            // element is null.
            chartCore.Environment["DATA_VALUE"] = values[2];
			#endregion DATA_VALUE_INNER and DATA_VALUE_OUTER TOKENS

            return toolTipFormatString;
        }

        /// <summary>
        /// Only stores X and Y from the first two array elements. The format string is returned
        /// unchanged, since no tag is removed for scatter points.
        /// </summary>
        private string DrawScatterSpecificToolTips (string toolTipFormatString, Primitive highlightPrimitive)
        {
            object [] values = (object [])highlightPrimitive.Value;

            chartCore.Environment["DATA_VALUE_X"] = values[0];
            chartCore.Environment["DATA_VALUE_Y"] = values[1];

            return toolTipFormatString;
        }

        /// <summary>
        /// Reads a three-element array laid out as X, Y, radius. The radius also becomes the
        /// generic DATA_VALUE.
        /// </summary>
        private string DrawBubbleSpecificToolTips (string toolTipFormatString, Primitive highlightPrimitive)
        {
            object [] values = (object [])highlightPrimitive.Value;

            chartCore.Environment["DATA_VALUE_X"] = values[0];
            chartCore.Environment["DATA_VALUE_RADIUS"] = values[2];
            chartCore.Environment["DATA_VALUE_Y"] = values[1];
            chartCore.Environment["DATA_VALUE"] = values[2];

            return toolTipFormatString;
        }

        /// <summary>
        /// Value must be a DateTime array holding start at index 0 and end at index 1. Any other
        /// type fails the cast.
        /// </summary>
        private string DrawGanttSpecificToolTips(string toolTipFormatString, Primitive primitiveUnderObservation)
        {
            DateTime [] dateVals = (DateTime [])primitiveUnderObservation.Value;
            // Short date strings follow the current culture. For example, a task running from
            // March 1 to March 5 yields something like "3/1/2024 ... 3/5/2024" under en-US
            // formatting.
            chartCore.Environment["DATA_VALUE"] = dateVals [0].ToShortDateString() + " ... " + dateVals [1].ToShortDateString();
            chartCore.Environment["START_TIME"] = dateVals [0];
            chartCore.Environment["END_TIME"] = dateVals [1];

			// The time entry index is copied only when the primitive carries that tag. Otherwise
			// the Environment entry is left as it was.
			if (primitiveUnderObservation.Tags != null && primitiveUnderObservation.Tags.ContainsKey("TIME_ENTRY_INDEX"))
				chartCore.Environment["TIME_ENTRY_INDEX"] = primitiveUnderObservation.Tags["TIME_ENTRY_INDEX"];

            return toolTipFormatString;
        }

        
        /// <summary>
        /// Value holds left, centre and right elements. The centre element, values[1], is the
        /// point's own value.
        /// </summary>
        private string DrawAreaSpecificToolTips (string toolTipFormatString, Primitive highlightPrimitive)
        {
            object [] values = (object [])highlightPrimitive.Value;
			// A primitive without values yields an empty format, so no tooltip text is produced
			// for it.
			if (values == null) return "";
            int index = 0, index2 = 0;

            string token = "";
            
            #region DATA_VALUE_LEFT and DATA_VALUE_RIGHT TOKENS
            if (values [0] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_LEFT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_LEFT"] = values[0];

            // The right neighbour sits at index 2 here, unlike the 3D variant below, where it is
            // at index 1.
            if (values [2] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_RIGHT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_RIGHT"] = values[2];

            chartCore.Environment["DATA_VALUE"] = values[1];
            #endregion DATA_VALUE_LEFT and DATA_VALUE_RIGHT TOKENS

            return toolTipFormatString;
        }


        /// <summary>
        /// The array here has two meaningful elements: left at index 0 and right at index 1.
        /// </summary>
        private string DrawArea3DSpecificToolTips (string toolTipFormatString, Primitive highlightPrimitive)
        {
            object [] values = (object [])highlightPrimitive.Value;
            int index = 0, index2 = 0;

            string token = "";
            
            #region DATA_VALUE_LEFT and DATA_VALUE_RIGHT TOKENS
            if (values [0] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_LEFT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_LEFT"] = values[0];

            if (values [1] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_RIGHT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_RIGHT"] = values[1];
            
            // DATA_VALUE mirrors the left element, values[0], and is set even when that element is
            // null.
            chartCore.Environment["DATA_VALUE"] = values[0];
            #endregion DATA_VALUE_LEFT and DATA_VALUE_RIGHT TOKENS
            
            return toolTipFormatString;
        }

        /// <summary>
        /// Value holds the four cell corners in the order top-left, top-right, bottom-left,
        /// bottom-right. Each null corner has its tag stripped from the format, the same way as in
        /// the other helpers.
        /// </summary>
        private string DrawHeatMapSpecificToolTips (string toolTipFormatString, Primitive highlightPrimitive)
        {
            object [] values = (object [])highlightPrimitive.Value;
            int index = 0, index2 = 0;

            string token = "";
            
            // heat map corners
            #region DATA_VALUE_CORNER TOKENS
            if (values [0] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_TOPLEFT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_TOPLEFT"] = values[0];

            if (values [1] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_TOPRIGHT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_TOPRIGHT"] = values[1];

            if (values [2] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_BOTTOMLEFT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_BOTTOMLEFT"] = values[2];

            if (values [3] == null)
            {
                index = toolTipFormatString.IndexOf("<DATA_VALUE_BOTTOMRIGHT");
                if (index > -1)
                {
                    index2 = toolTipFormatString.IndexOf(">", index);
                    token = toolTipFormatString.Substring(index, index2 - index + 1);
                    toolTipFormatString = toolTipFormatString.Replace(token, "");
                }
            }
            else
                chartCore.Environment["DATA_VALUE_BOTTOMRIGHT"] = values[3];

			// The generic DATA_VALUE token shows the top-left corner.
			chartCore.Environment["DATA_VALUE"] = values[0];
			#endregion DATA_VALUE_CORNER TOKENS

            return toolTipFormatString;
        }

       

        /// <summary>
        /// Resets the ClientSideEvents property 
        /// </summary>
        public void ResetClientSideEvents() { ClientSideEvents.Reset(); }

        /// <summary>
        /// Invoked before the control gets rendered.
        /// </summary>
        protected override void OnPreRender(EventArgs e) {
            Hashtable replacements = new Hashtable();

            string strJsNamingContext = "";
            int intScriptURLpathIndex = -1;

            // Keeps everything up to and including the last '/'. For example, "/js/ig_webchart.js"
            // gives "/js/". A path with no slash leaves the context empty.
            if (scriptURLpath != null)
            {
                if ((intScriptURLpathIndex = scriptURLpath.LastIndexOf("/")) > -1)
                {
                    strJsNamingContext = scriptURLpath.Substring(0, intScriptURLpathIndex + 1);
                }
            }

            // Only when the derived folder equals this fixed default path can the
            // "infragistics.web" configuration section redirect it.
            if (strJsNamingContext == "/ig_common/20161/scripts/")
            {
                System.Collections.Hashtable jsDirectorySetting =
                        System.Configuration.ConfigurationSettings.GetConfig("infragistics.web") as System.Collections.Hashtable;

                // if jsDirectorySetting == null, the configuration section was not found.  In such situations, do not do anything (mainly to avoid null reference exception).
                // If the section is found, get the javaScriptDirectory element.
                if (jsDirectorySetting != null)
                {
                    string javascriptDirectory = jsDirectorySetting["javaScriptDirectory"] as string;
                    // A trailing slash is added and double slashes are collapsed. Both "~/scripts"
                    // and "~/scripts/" therefore become "~/scripts/".
                    if (javascriptDirectory != null && javascriptDirectory.Length > 0)
                        strJsNamingContext = ((javascriptDirectory + @"/").Replace(@"//", @"/"));
                }
            }

            replacements["{$scriptPath}"] = Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl(strJsNamingContext, this);

           
            // No script is registered when JavaScript is switched off or the control is not on a
            // page.
            if (JavaScriptEnabled && this.Page != null)
            {
                string baseMscorlibName = "Infragistics.WebUI.UltraWebChart.js.";
                string jsName = "ig_webchart.js";

                string coreJsName;
                
                // When no folder was derived, an empty path is passed instead of the bare file
                // name.
                if (strJsNamingContext == "")
                    coreJsName = "";
                else
                    coreJsName = "ig_webchart.js";

                // Passes the namespace-qualified name, the folder-based path, the plain file name
                // and the key "IGWBC" to the shared registration helper.
                Infragistics.WebUI.Shared.Util.ClientScript.ResolveAndRegisterClientScriptInclude("",
                        baseMscorlibName + jsName, strJsNamingContext + coreJsName, jsName, this, "IGWBC", typeof(Infragistics.WebUI.UltraWebChart.UltraChart));
          
            }

            // Runs after the script registration above, so the include is in place before the base
            // pre-render logic.
            base.OnPreRender( e );
        }

        /// <summary>
        /// Gets a boolean identifying whether the chart must be rendered as an active image (tooltips, click events, client side events or Section 508 compliance).
        /// </summary>
        private bool RenderActiveImage
        {
            // True if any one of these holds: tooltips may show, at least one ChartDataClicked
            // handler is attached, client-side events have something to persist, or Section 508
            // output is requested.
            get { return this.tooltipAppearance.Display != TooltipDisplay.Never || 
                          ( ( ChartDataClicked != null && ChartDataClicked.GetInvocationList().Length > 0 ) ||
                            ( ShouldSerializeClientSideEvents() ) || Section508Compliant == true
                          );
            }
        }
        
        /// <summary>
        /// Returns the taller label line height of the two axes, measured with an "M" in each axis
        /// label font. An axis that is hidden, or whose labels are hidden, counts as 0. For
        /// example, heights of 13.6 and 16.2 truncate to 13 and 16, giving 16. Both hidden gives 0.
        /// </summary>
        private int GetScrollBarExpansion(AxisAppearance axis1, AxisAppearance axis2) {
            int labelHeight1 = 0, labelHeight2 = 0;

            if (axis1.Visible && axis1.Labels.Visible)
                labelHeight1 = (int)Platform.GetStringSizePixels("M", axis1.Labels.Font).Height;

            if (axis2.Visible && axis2.Labels.Visible)
                labelHeight2 = (int)Platform.GetStringSizePixels("M", axis2.Labels.Font).Height;

            return Math.Max(labelHeight1, labelHeight2);
        }

        /// <summary>
        /// Gets/sets the RenderCount value.
        /// </summary>
        private int RenderCount
        {
            get { return _RenderCount; }
            set { _RenderCount = value; }
        }

        /// <summary>
        /// Nothing is stored without an HTTP context and session. Keys are never de-duplicated, so
        /// adding the same key twice stores it twice.
        /// </summary>
        private void KeyIntoSession(string secuKey,  string sessionKey)
        {
            if (this.Context != null && 
                this.Context.Session != null)
            {
                // Storage grows in stages. The first key is kept as a plain string, a second key
                // turns it into ["a","b"], and each later key copies into an array one element
                // longer.
                string val = this.Context.Session[sessionKey] as string;
                if (val != null)
                {
                    // There is currently a single value in the session. We must convert this to a string[] and store in its place.
                    this.Context.Session[sessionKey] = new string[] { val, secuKey };
                }
                else
                {
                    // A session value that is neither a string nor a string array falls through to
                    // the last branch and is overwritten by the new key.
                    string[] val2 = this.Context.Session[sessionKey] as string[];
                    if (val2 != null)
                    {
                        // There is currently an array of strings keyed to this session. We must append the new value to this array.
                        string[] val3 = new string[val2.Length + 1];
                        val2.CopyTo(val3, 0);
                        val3[val3.Length - 1] = secuKey;
                        this.Context.Session[sessionKey] = val3;
                    }
                    else
                    {
                        // There are no values in the session at this time. Store the current value as a plain string.
                        this.Context.Session[sessionKey] = secuKey;
                    }
                }
            }
        }
    }


}
