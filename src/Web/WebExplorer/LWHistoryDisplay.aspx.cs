/*
 * Builds a result-history page for one analyte code. It shows a grid of sample results taken from
 * session, summary statistics, and a chart of the results, either by sample number (a line chart)
 * or by collect date (a scatter chart). Page_Load reads the session, fills the grid, applies the
 * base chart settings, loads spec limits into labels and fields, and draws the sample-number
 * graph; the X-axis dropdown then redraws with the graph the user picks. The spec labels are also
 * where the limit lines come from, so SetSpecs must run before either graph method. Each graph
 * method must find m_MinVal and m_MaxVal before SetCalcLabels displays them, and hides the chart
 * when the grid rows or the numeric results fall outside the allowed point count.
 */
#region :: NameSpaces ::

using System;
using System.Collections;
using System.Data;
using System.Web.UI;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.WebUI.UltraWebChart;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using LWPlatform;
using LWBusinessLayer;
using System.Globalization;
using Infragistics.Web.UI.GridControls;
using Infragistics.UltraChart.Shared.Events;
using System.Threading;
using Infragistics.UltraChart.Core.Layers;
using Microsoft.Practices.EnterpriseLibrary.Data;



#endregion


public partial class WebExplorer_LWHistoryDisplay : System.Web.UI.Page
{
    #region :: Variables ::

    /// <summary>
    /// Set false by the graph methods when the point count is out of bounds and true once those
    /// checks pass; the show-or-hide branch at the end of each graph method reads it.
    /// </summary>
    private bool blnPlotGraph = true;
    private string m_AnalyteTestName = string.Empty;
    /// <summary>
    /// Allowed number of points: both graph methods hide the chart and clear the labels when the
    /// grid rows, or the numeric results left after filtering, number fewer than 3 or more than
    /// 100.
    /// </summary>
    private int m_iMinPoints = 3;
    private int m_iMaxPoints = 100;
    /// <summary>
    /// Starting values only; every ReadSYSMGRValues call made by Page_Load and the graph methods
    /// overwrites them with the configured values.
    /// </summary>
    private int m_iDefaultPoints = 10;
    private int m_iHistoryPoints = 10;

    //To get SYSMGR	HISTSORT	SORTORD set defaults
    private string HISTSORT = "COL";
    private string SORTORD = "D";

    /// <summary>
    /// Database created from the session's authentication object in Page_Load; the database name
    /// and type are passed on to GraphFunctions at the same time.
    /// </summary>
    private Database theConn;
    private string strDBName;
    private string strDBType;
    private int HQUAL;  //SYSMGR CONFIG TABLE - HISTQUAL col
    private int HRLT2;  //SYSMGR CONFIG TABLE -  HRLT2 col
    private int canDisplayPQL;  //SYSMGR CONFIG TABLE -  HSPQL col
    private string strACode = string.Empty;
    private string strAnalyte = string.Empty;
    private string strLocCode = string.Empty;
    private string strUnit = string.Empty;
    /// <summary>
    /// Numeric hard limits that SetSpecs parses from the limit labels, or 0 when the label holds no
    /// number; the graph methods use them for the limit lines and to widen the Y range.
    /// </summary>
    private float m_UpperLimit;
    private float m_LowerLimit;
    /// <summary>
    /// Largest and smallest plotted result, set while the result series is filled; SetCalcLabels
    /// shows them, and afterwards they may be widened to take in the spec limits before the Y range
    /// is derived.
    /// </summary>
    private float m_MaxVal;
    private float m_MinVal;
    /// <summary>
    /// Sample table taken from session by whichever graph method runs; each method works on a Copy,
    /// so dropping non-numeric rows leaves the session table as it was.
    /// </summary>
    private System.Data.DataTable m_theSampleInfo;
    /// <summary>
    /// Spec flag and spec table, both read from session in Page_Load and handed to SetSpecs.
    /// </summary>
    private bool blnSpecs;
    private System.Data.DataTable dtSpecs;
    /// <summary>
    /// dtGraphInfo is the table bound to the chart; dtGraphLimitsInfo is filled only by the
    /// collect-date graph and read back by UltraChart1_FillSceneGraph to paint the limit lines.
    /// </summary>
    private System.Data.DataTable dtGraphInfo;
    private System.Data.DataTable dtGraphLimitsInfo;

    #endregion

 
    #region :: Local Variables ::

    /// <summary>
    /// Public access to the values Page_Load reads from Session["Properties"]; Page_Load, the graph
    /// methods and the dropdown handler all use the backing fields directly.
    /// </summary>
    public string ACode 
    {
        get { return strACode; }
        set { strACode = value; }
    }

    public string Analyte
    {
        get { return strAnalyte; }
        set { strAnalyte = value; }
    }

    public string LocCode
    {
        get { return strLocCode; }
        set { strLocCode = value; }
    }

    public string Unit 
    {
        get { return strUnit; }
        set { strUnit = value; }
    }

    /// <summary>
    /// Wrap the spec flag and spec table that Page_Load reads from session and passes to SetSpecs.
    /// </summary>
    public bool SpecsExist
    {
        get { return blnSpecs; }
        set { blnSpecs = value; }
    }

    public System.Data.DataTable SpecsDataTable
    {
        get { return dtSpecs; }
        set { dtSpecs = value; }
    }

    #endregion



    #region :: Local Methods ::



    /// <summary>
    /// Sets the statistic and limit captions through Localize, using the session's language id with
    /// the built-in English text as the fallback argument, then points the print and cancel buttons
    /// at language-specific images that swap between the Reg and Hov files on mouse over and mouse
    /// out.
    /// </summary>
    private void LoadI18NStrings()
    {
        // Convert.ToInt32 gives 0 when the session holds no language id.
        int SelLanguageId = Convert.ToInt32(Session["SelLanguageId"]);
     
        LWPlatform.Localize objlocal = new LWPlatform.Localize();

        labelP1.Text = objlocal.GetLocalText(SelLanguageId, 11863, "Maximum:"); //maximum
        labelP2.Text = objlocal.GetLocalText(SelLanguageId, 11864, "Minimum:"); //Minimum
        labelP3.Text = objlocal.GetLocalText(SelLanguageId, 11865, "Mean:"); //Mean
        labelP4.Text = objlocal.GetLocalText(SelLanguageId, 11866, "Count:"); //Count
        labelP5.Text = objlocal.GetLocalText(SelLanguageId, 11867, "Std Deviation:"); //Std Deviation
        labelP6.Text = objlocal.GetLocalText(SelLanguageId, 11868, "Rel Std Dev:"); //Rel Std Dev
        labelP7.Text = objlocal.GetLocalText(SelLanguageId, 11869, "Upper Limit:"); //Upper Limit
        labelP8.Text = objlocal.GetLocalText(SelLanguageId, 11870, "Upper Warning:"); //Upper Warning                
        labelP9.Text = objlocal.GetLocalText(SelLanguageId, 11485, "Target"); //Target
        labelP10.Text = objlocal.GetLocalText(SelLanguageId, 3354, "Lower Warning"); //Lower Warning
        labelP11.Text = objlocal.GetLocalText(SelLanguageId, 11873, "Lower Limit:"); //Lower Limit        
        // The image folder name is the upper-cased session language code, so each language needs
        // its own folder under images holding PrintReg, PrintHov, Cancel1_Reg and Cancel1_Hov.
        btnPrint.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/PrintReg.gif";
        btnPrint.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/PrintHov.gif';");
        btnPrint.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/PrintReg.gif';");
        btnCancel.ImageUrl = "../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif";
        btnCancel.Attributes.Add("onmouseover", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Hov.gif';");
        btnCancel.Attributes.Add("onmouseout", "this.src='../images/" + Convert.ToString(Session["SelLanguage"]).ToUpper() + "/Cancel1_Reg.gif';");       
    }
    /// <summary>
    /// Replaces each grid header caption with the localized text looked up by that column's field
    /// key; every header must be a FieldCaption or the cast throws.
    /// </summary>
    private void LoadI18NStringsForGrid()
    {
        foreach (GridField column in ultraGridResult.Columns)
        {
            ((FieldCaption)column.Header).Text = UICommonFunctions.
                GetI18NString(((FieldCaption)column.Header).FieldKey);
        }
    }



    #endregion

    #region :: Graph Methods ::

    /// <summary>
    /// Draws the sample-number line chart. In dtGraphInfo each series is a row and each sample is a
    /// column, so the Result row plots the results in sample order, and each limit row, which holds
    /// one value in every column, plots as a flat line. The chart type comes from GraphSettings,
    /// and the limit labels and fields come from SetSpecs, so both must run first.
    /// </summary>
    private void GenerateGraph(string lAcode, string lAnalyte, string lUnit, string lLocCode)
    {
        try
        {
            //graph info datatable
            //for extra lines on the graph
            dtGraphInfo = new System.Data.DataTable();
            System.Data.DataColumn graphDataColumn;
            System.Data.DataRow graphDataRow;

            Single result = 0;
            Single upperwarn = 0;
            Single lowerwarn = 0;
            Single target = 0;
            Single upper;
            Single lower;
            Single range = 0;
            Single min = 0;
            Single max = 0;

            int countAfterDecimal = 0;
            string TickValueString = string.Empty;

            Color[] colorPalette = new Color[6];
            int colorPaletteCount = 0;

            // When the analyte passed in is empty, the title uses the test name held by
            // GraphFunctions instead.
            string analyteTitle = lAnalyte;
            if (lAnalyte.Length == 0)
            {
                analyteTitle = GraphFunctions.AnalyteTestName;
            }

            lblTitle.Text = LWBusinessLayer.I18N.GetLocalText(11879, "Result History:")+ " " + lAcode + " (" + analyteTitle + ")";

            if (lLocCode.Length != 0)
                lblTitle.Text += " : " + lLocCode;

            UltraChart1.TitleTop.Text = analyteTitle;
            if (lUnit.Length != 0)
                UltraChart1.TitleTop.Text += " (" + lUnit + ")";

            //if less than three datapoints, no graph to show.
            if (ultraGridResult.Rows.Count < m_iMinPoints || ultraGridResult.Rows.Count > m_iMaxPoints)
            {
                // Hiding the chart here also clears the spec labels SetSpecs filled, so the limits
                // vanish from the page along with the graph.
                blnPlotGraph = false;
                UltraChart1.Visible = false;
                panelCalc.Visible = false;
                ClearLabels();
                return;

                
            }


            blnPlotGraph = true;

            bool mtxAvailable = false;

            //MTX Reading 
            GraphFunctions.ReadSYSMGRValues(out m_iDefaultPoints, out m_iHistoryPoints,
                                                      out HQUAL, out HRLT2, out canDisplayPQL, out HISTSORT, out SORTORD, out mtxAvailable);
            // mtxAvailable, read with the other SYSMGR values just above, decides later whether
            // the spec limits widen the Y range. If this session key is missing, the field stays
            // null on a new page, Copy then throws, and the catch block at the end logs the error.
            if (Session["dtSampleInfo"] != null)
            {
                m_theSampleInfo = (System.Data.DataTable)Session["dtSampleInfo"];
            }

            //Remove Those Results which are empty or non numeric                
            System.Data.DataTable dtSampleInfo = m_theSampleInfo.Copy();
            
            // Removes rows whose result in column 3 is not numeric; after each removal the index
            // steps back so that the row which slid into place is tested too. Example: results
            // "1.2", "", "3.4" – the empty row at index 1 is removed, the index returns to 1 and
            // "3.4" is checked next. totalCount ends as the number of numeric rows and is later
            // passed to SetCalcLabels.
            int totalCount = dtSampleInfo.Rows.Count;
            for (int GraphResult = 0; GraphResult < totalCount; GraphResult++)
            {
                //col 3 is result
                if (GraphFunctions.isNumeric(dtSampleInfo.Rows[GraphResult].ItemArray[3].ToString(),
                                             System.Globalization.NumberStyles.Number) == false)
                {
                    dtSampleInfo.Rows.RemoveAt(GraphResult);
                    GraphResult--;
                    totalCount = dtSampleInfo.Rows.Count;
                }
            }

            // Second count check, on numeric results only: five grid rows of which three are blank
            // leave two, so the graph is skipped even though the grid check passed.
            if (dtSampleInfo.Rows.Count < m_iMinPoints || dtSampleInfo.Rows.Count > m_iMaxPoints)
            {
                blnPlotGraph = false;
                UltraChart1.Visible = false;
                panelCalc.Visible = false;
                ClearLabels();
                return;
            }

            //define columns in datatable
            graphDataColumn = new System.Data.DataColumn();
            // The first column holds the series name; every later column is one sample.
            graphDataColumn.DataType = System.Type.GetType("System.String");
            graphDataColumn.ColumnName = "SeriesName";
            dtGraphInfo.Columns.Add(graphDataColumn);

            //columns based on the nos of sample requested.
            for (int i = 0; i < dtSampleInfo.Rows.Count; i++)
            {
                // Sample columns are named from column 0 of the sample table; a DataTable rejects
                // two columns with the same name, so these values must be distinct.
                graphDataColumn = new System.Data.DataColumn();
                graphDataColumn.DataType = System.Type.GetType("System.Single");
                //column name
                graphDataColumn.ColumnName = dtSampleInfo.Rows[i].ItemArray[0].ToString();
                dtGraphInfo.Columns.Add(graphDataColumn);
            }

            //add the result values
            graphDataRow = dtGraphInfo.NewRow();
            // The single Result row: column i + 1 holds sample i's value. The first sample seeds
            // m_MinVal and m_MaxVal and later ones extend them; 4.0, 2.5, 6.1 give min 2.5 and max
            // 6.1.
            graphDataRow["SeriesName"] = "Result";
            for (int i = 0; i < dtSampleInfo.Rows.Count; i++)
            {
                if (GraphFunctions.isNumeric(dtSampleInfo.Rows[i].ItemArray[3].ToString(),
                                             System.Globalization.NumberStyles.Number) == true)
                {
                    result = System.Convert.ToSingle(dtSampleInfo.Rows[i].ItemArray[3].ToString());

                    if (i == 0)
                    {
                        m_MinVal = result;
                        m_MaxVal = result;
                    }

                    if (result > m_MaxVal)
                    {
                        m_MaxVal = result;
                    }

                    if (result < m_MinVal)
                    {
                        m_MinVal = result;
                    }

                    graphDataRow[i + 1] = result;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(result, countAfterDecimal);
            }

            // countAfterDecimal is passed into each GetCountAfterDecimal call and takes its return
            // value, for every result and for every limit line added below; the final value picks
            // the Y label and tooltip format.
            dtGraphInfo.Rows.Add(graphDataRow);

            // Palette entries are added in the same order as the rows, so entry n colours row n:
            // blue for results, red for limits, yellow for warnings and black for target. Six rows
            // at most match the six-entry array.
            colorPalette[colorPaletteCount++] = Color.Blue;

            //adding the four remaining lines (upper and lower limits and 
            //warnings only for those wich are valid)
            if (GraphFunctions.isNumeric(lblUpperLimit.Text, NumberStyles.Number))
            {
                // A limit row is added only when its label parses as a number; the "---" that
                // SetSpecs writes for a missing value fails that test. The row copies m_UpperLimit
                // into every sample column.
                graphDataRow = dtGraphInfo.NewRow();
                graphDataRow["SeriesName"] = "UpperLimit";
                for (int i = 1; i < dtGraphInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = m_UpperLimit;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(m_UpperLimit, countAfterDecimal);


                dtGraphInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Red;
            }

            if (GraphFunctions.isNumeric(lblLowerLimit.Text, NumberStyles.Number))
            {
                graphDataRow = dtGraphInfo.NewRow();
                graphDataRow["SeriesName"] = "LowerLimit";
                for (int i = 1; i < dtGraphInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = m_LowerLimit;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(m_LowerLimit, countAfterDecimal);


                dtGraphInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Red;
            }

            if (GraphFunctions.isNumeric(lblUpperWarning.Text, NumberStyles.Number))
            {
                // Warnings and target are not kept in fields, so their values are parsed straight
                // from the labels here.
                upperwarn = System.Convert.ToSingle(lblUpperWarning.Text);

                graphDataRow = dtGraphInfo.NewRow();
                graphDataRow["SeriesName"] = "UpperWarning";
                for (int i = 1; i < dtGraphInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = upperwarn;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(upperwarn, countAfterDecimal);


                dtGraphInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Yellow;
            }

            if (GraphFunctions.isNumeric(lblLowerWarning.Text, NumberStyles.Number))
            {
                lowerwarn = System.Convert.ToSingle(lblLowerWarning.Text);

                graphDataRow = dtGraphInfo.NewRow();
                graphDataRow["SeriesName"] = "LowerWarning";
                for (int i = 1; i < dtGraphInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = lowerwarn;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(lowerwarn, countAfterDecimal);

                dtGraphInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Yellow;
            }

            if (GraphFunctions.isNumeric(lblTarget.Text, NumberStyles.Number))
            {
                target = System.Convert.ToSingle(lblTarget.Text);

                graphDataRow = dtGraphInfo.NewRow();
                // The target series name is localized text, while the other series names are fixed
                // English strings.
                graphDataRow["SeriesName"] = LWBusinessLayer.I18N.GetLocalText(11485, "Target");
                for (int i = 1; i < dtGraphInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = target;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(target, countAfterDecimal);


                dtGraphInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Black;
            }

            // Runs after the result loop, so m_MinVal and m_MaxVal are already set. It also runs
            // before the widening below, so the Max and Min labels show real results rather than
            // spec limits.
            SetCalcLabels(totalCount);

            // When SYSMGR reports mtxAvailable false, a numeric upper or lower limit lying outside
            // the results stretches the range so that its line stays on the chart. Example:
            // results from 2 to 6 with an upper limit of 8 make m_MaxVal 8.
            if (mtxAvailable == false)
            {
                //adjust graph texts to include specs if they are outside the 3 sigma limits (but within hard lims or MTX)
                if (GraphFunctions.isNumeric(lblUpperLimit.Text, NumberStyles.Number) && m_UpperLimit > m_MaxVal)
                {
                    m_MaxVal = m_UpperLimit;
                }
                if (GraphFunctions.isNumeric(lblLowerLimit.Text, NumberStyles.Number) && m_LowerLimit < m_MinVal)
                {
                    m_MinVal = m_LowerLimit;
                }
            }

            // Pads the range by 10% on each side: min 2 and max 6 give a range of 4, upper 6.4 and
            // lower 1.6. When all values are equal the range is 0, so the padding is 10% of the
            // value itself: 5 gives 5.5 and 4.5.
            range = m_MaxVal - m_MinVal;

            if (range > 0)
            {
                upper = (Single)(m_MaxVal + 0.1 * range);
                lower = (Single)(m_MinVal - 0.1 * range);
            }
            else
            {
                upper = (Single)(m_MaxVal + 0.1 * m_MaxVal);
                lower = (Single)(m_MinVal - 0.1 * m_MinVal);
            }

            // SIGFIGS is applied with 1 first; if that bound no longer covers m_MaxVal or
            // m_MinVal, both bounds are recomputed with 2.
            max = System.Convert.ToSingle(GraphFunctions.SIGFIGS(upper, 1));
            min = System.Convert.ToSingle(GraphFunctions.SIGFIGS(lower, 1));

            //warning limits and specs considery so that they are within these limits 
            if (max < m_MaxVal || min > m_MinVal)
            {
                max = System.Convert.ToSingle(GraphFunctions.SIGFIGS(upper, 2));
                min = System.Convert.ToSingle(GraphFunctions.SIGFIGS(lower, 2));
            }

            //Based on  No of Digits After Decimal Point
            if (countAfterDecimal <= 5)
            {
                // Up to five decimals, the format shows that many zeros after the point, so 2
                // gives <DATA_VALUE:0.00>. More than five switches to the 0.E00 exponent format.
                for (int i = 0; i < countAfterDecimal; i++)
                {
                    TickValueString += "0";
                }

                UltraChart1.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:0." + TickValueString + ">";
                UltraChart1.Tooltips.FormatString = "<DATA_VALUE:0." + TickValueString + ">";

            }
            else
            {
                UltraChart1.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:0.E00>";
                UltraChart1.Tooltips.FormatString = "<DATA_VALUE:0.E00>";

            }

            // These bounds take effect because GraphSettings set the Y axis RangeType to Custom.
            UltraChart1.Axis.Y.RangeMin = min;
            UltraChart1.Axis.Y.RangeMax = max;

            //Showing or Hiding the Chart
            if (blnPlotGraph == false)
            {
                UltraChart1.Visible = false;
                panelCalc.Visible = false;
            }
            else
            {
                // On a successful draw the chart is shown, bound to dtGraphInfo and given the
                // palette built above, whose order matches the rows.
                ddlXaxisValue.Visible = true;
                UltraChart1.Visible = true;
                panelCalc.Visible = true;
                UltraChart1.Data.DataSource = dtGraphInfo;
                UltraChart1.Data.DataBind();
                UltraChart1.ColorModel.CustomPalette = colorPalette;
            }

        }
        catch (Exception eX)
        {
            // Any exception while drawing is logged to the database at low level and the page
            // carries on, with the chart left in whatever state it had reached.
            LWPlatform.LWErrorHandler.LogErrorToDB(eX, LWPlatform.Error.SECURITY_LEVEL.Low.ToString(), LWPlatform.Error.LOG_TYPE.Automatic.ToString());
        }
    }

    /// <summary>
    /// Draws results against collect date as a scatter chart with the points joined by lines.
    /// Unlike GenerateGraph, dtGraphInfo here holds one row per sample, and the limits go into
    /// dtGraphLimitsInfo, which is never bound; the FillSceneGraph handler hooked up at the end
    /// paints them as horizontal lines. It overrides the LineChart type GraphSettings set and reads
    /// its samples from a separate collect-date session table.
    /// </summary>
    private void GenerateCollectDateGraph(string lAcode, string lAnalyte, string lUnit, string lLocCode)
    {
        try
        {
            dtGraphInfo = new System.Data.DataTable();
            dtGraphLimitsInfo = new System.Data.DataTable();

            UltraChart1.ChartType = ChartType.ScatterChart;
            UltraChart1.ScatterChart.ConnectWithLines = true;
            UltraChart1.ScatterChart.Icon = SymbolIcon.SolidDiamond;
            UltraChart1.ScatterChart.IconSize = SymbolIconSize.Smaller2;

            System.Data.DataColumn graphDataColumn;
            //Hashtable to store the X-axis label value
            Hashtable htLabelHash = new Hashtable();
            // X labels are produced through the label hash: the DateLabel key in the format string
            // refers to the RenderLabelImplementation registered here, and the ToolTip key is
            // added to the same table later on.
            htLabelHash.Add("DateLabel", new RenderLabelImplementation());
            UltraChart1.LabelHash = htLabelHash;
            //Breaks the X-axis label in three parts when they are two long
            UltraChart1.Axis.X.Labels.ItemFormat = AxisItemLabelFormat.ItemPlusSeriesPlusGroup;
            UltraChart1.Axis.X.Labels.ItemFormatString = "<DateLabel>";
            UltraChart1.TitleBottom.Text = LWBusinessLayer.I18N.GetLocalText(11876, "Collect Date");

            System.Data.DataRow graphDataRow;

            Single result = 0;
            Single upperwarn = 0;
            Single lowerwarn = 0;
            Single target = 0;
            Single upper;
            Single lower;
            Single range = 0;
            Single min = 0;
            Single max = 0;

            int countAfterDecimal = 0;
            string TickValueString = string.Empty;

            Color[] colorPalette = new Color[6];
            int colorPaletteCount = 0;

            string analyteTitle = lAnalyte;
            if (lAnalyte.Length == 0)
            {
                analyteTitle = GraphFunctions.AnalyteTestName;
            }
            lblTitle.Text = LWBusinessLayer.I18N.GetLocalText(11879, "Result History:") + " " + lAcode + " (" + analyteTitle + ")";

            if (lLocCode.Length != 0)
                lblTitle.Text += " : " + lLocCode;

            UltraChart1.TitleTop.Text = analyteTitle;
            if (lUnit.Length != 0)
                UltraChart1.TitleTop.Text += " (" + lUnit + ")";

            //if less than three datapoints, no graph to show.
            if (ultraGridResult.Rows.Count < m_iMinPoints || ultraGridResult.Rows.Count > m_iMaxPoints)
            {
                blnPlotGraph = false;
                UltraChart1.Visible = false;
                panelCalc.Visible = false;
                ClearLabels();
                return;

                
            }

            
            blnPlotGraph = true;



            bool mtxAvailable = false;

            //MTX Reading 
            GraphFunctions.ReadSYSMGRValues(out m_iDefaultPoints, out m_iHistoryPoints,
                                                      out HQUAL, out HRLT2, out canDisplayPQL, out HISTSORT, out SORTORD, out mtxAvailable);
            // Collect-date samples come from their own session key; a missing key has the same
            // effect on the Copy below as in GenerateGraph.
            if (Session["dtSampleInfo_CollectDate"] != null)
            {
                m_theSampleInfo = (System.Data.DataTable)Session["dtSampleInfo_CollectDate"];
            }


            //Remove Those Results which are empty or non numeric                
            System.Data.DataTable dtSampleInfo = m_theSampleInfo.Copy();

            // The same step-back removal of non-numeric results as in GenerateGraph; totalCount
            // ends as the numeric count.
            int totalCount = dtSampleInfo.Rows.Count;
            for (int GraphResult = 0; GraphResult < totalCount; GraphResult++)
            {
                if (GraphFunctions.isNumeric(dtSampleInfo.Rows[GraphResult].ItemArray[3].ToString(),
                                             System.Globalization.NumberStyles.Number) == false)
                {
                    dtSampleInfo.Rows.RemoveAt(GraphResult);
                    GraphResult--;
                    totalCount = dtSampleInfo.Rows.Count;
                }
            }

            // Out-of-range numeric counts hide the chart and clear the labels, as in
            // GenerateGraph.
            if (dtSampleInfo.Rows.Count < m_iMinPoints || dtSampleInfo.Rows.Count > m_iMaxPoints)
            {
                blnPlotGraph = false;
                UltraChart1.Visible = false;
                panelCalc.Visible = false;
                ClearLabels();
                return;
            }

            //define columns in datatable
            string[] strArrColumnNames = new string[] { "Collect Date", "Days", "Result", "Sample No" };

            //columns based on the nos of sample requested.
            for (int i = 0; i < strArrColumnNames.Length; i++)
            {
                // Collect Date and Sample No are text columns; Days and Result are the only Double
                // columns.
                graphDataColumn = new System.Data.DataColumn();
                //No graph for String Columns
                if (i == 0 || i == 3)
                    graphDataColumn.DataType = System.Type.GetType("System.String");
                else
                    graphDataColumn.DataType = System.Type.GetType("System.Double");
                //column name
                graphDataColumn.ColumnName = strArrColumnNames[i];
                dtGraphInfo.Columns.Add(graphDataColumn);
            }
            //add the result values																	
            for (int i = 0; i < dtSampleInfo.Rows.Count; i++)
            {
                // One row per numeric sample: column 0 keeps the collect date text, column 1 its
                // offset from now, column 2 the result and column 3 the sample number taken from
                // column 0 of the sample table.
                graphDataRow = dtGraphInfo.NewRow();
                if (GraphFunctions.isNumeric(dtSampleInfo.Rows[i].ItemArray[3].ToString(),
                                             System.Globalization.NumberStyles.Number) == true)
                {
                    result = System.Convert.ToSingle(dtSampleInfo.Rows[i].ItemArray[3].ToString());

                    if (i == 0)
                    {
                        m_MinVal = result;
                        m_MaxVal = result;
                    }

                    if (result > m_MaxVal)
                    {
                        m_MaxVal = result;
                    }

                    if (result < m_MinVal)
                    {
                        m_MinVal = result;
                    }
                    // DateTime.Parse uses the current culture, so the stored collect date text
                    // must be in a form that culture reads. The Days column holds the difference
                    // in seconds, negative for past dates: a sample collected one day ago gives
                    // about -86400.
                    graphDataRow[0] = dtSampleInfo.Rows[i].ItemArray[1].ToString();
                    graphDataRow[1] = DateTime.Parse(dtSampleInfo.Rows[i].ItemArray[1].ToString()).Subtract(DateTime.Now).TotalSeconds; ;
                    graphDataRow[2] = result;
                    graphDataRow[3] = dtSampleInfo.Rows[i].ItemArray[0].ToString();

                    dtGraphInfo.Rows.Add(graphDataRow);

                } // end of if

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(result, countAfterDecimal);
            } // end of for

            // The limit lines painted in UltraChart1_FillSceneGraph set their own colours,
            // matching the red, yellow and black entries added below for each limit.
            colorPalette[colorPaletteCount++] = Color.Blue;

            //define columns in datatable for Limits
            string[] strArrLimitsColumnNames = new string[] { "SeriesName", "Result" };

            // The limits table has a SeriesName text column and a Result number column; each valid
            // limit becomes one row holding its single value.
            for (int i = 0; i < strArrLimitsColumnNames.Length; i++)
            {
                graphDataColumn = new System.Data.DataColumn();
                //String Columns
                if (i == 0)
                    graphDataColumn.DataType = System.Type.GetType("System.String");
                else
                    graphDataColumn.DataType = System.Type.GetType("System.Double");

                //column name
                graphDataColumn.ColumnName = strArrLimitsColumnNames[i];
                dtGraphLimitsInfo.Columns.Add(graphDataColumn);
            }

            //adding the four remaining lines (upper and lower limits and 
            //warnings only for those wich are valid)
            if (GraphFunctions.isNumeric(lblUpperLimit.Text, NumberStyles.Number))
            {                
                // Series names here must match the strings UltraChart1_FillSceneGraph compares
                // against, or that line is not painted.
                graphDataRow = dtGraphLimitsInfo.NewRow();
                graphDataRow["SeriesName"] = "UpperLimit";
                for (int i = 1; i < dtGraphLimitsInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = m_UpperLimit;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(m_UpperLimit, countAfterDecimal);


                dtGraphLimitsInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Red;
            } // end of if

            if (GraphFunctions.isNumeric(lblLowerLimit.Text, NumberStyles.Number))
            {

                graphDataRow = dtGraphLimitsInfo.NewRow();
                graphDataRow["SeriesName"] = "LowerLimit";
                for (int i = 1; i < dtGraphLimitsInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = m_LowerLimit;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(m_LowerLimit, countAfterDecimal);

                dtGraphLimitsInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Red;
            } // end of if

            if (GraphFunctions.isNumeric(lblUpperWarning.Text, NumberStyles.Number))
            {
                upperwarn = System.Convert.ToSingle(lblUpperWarning.Text);

                graphDataRow = dtGraphLimitsInfo.NewRow();
                graphDataRow["SeriesName"] = "UpperWarning";
                for (int i = 1; i < dtGraphLimitsInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = upperwarn;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(upperwarn, countAfterDecimal);

                dtGraphLimitsInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Yellow;
            } // end of if

            if (GraphFunctions.isNumeric(lblLowerWarning.Text, NumberStyles.Number))
            {
                lowerwarn = System.Convert.ToSingle(lblLowerWarning.Text);

                graphDataRow = dtGraphLimitsInfo.NewRow();
                graphDataRow["SeriesName"] = "LowerWarning";
                for (int i = 1; i < dtGraphLimitsInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = lowerwarn;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(lowerwarn, countAfterDecimal);

                dtGraphLimitsInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Yellow;
            } // End of if

            if (GraphFunctions.isNumeric(lblTarget.Text, NumberStyles.Number))
            {
                target = System.Convert.ToSingle(lblTarget.Text);

                graphDataRow = dtGraphLimitsInfo.NewRow();
                graphDataRow["SeriesName"] = LWBusinessLayer.I18N.GetLocalText(11485, "Target");
                for (int i = 1; i < dtGraphLimitsInfo.Columns.Count; i++)
                {
                    graphDataRow[i] = target;
                }

                //find number of decimal point
                countAfterDecimal = GraphFunctions.GetCountAfterDecimal(target, countAfterDecimal);

                dtGraphLimitsInfo.Rows.Add(graphDataRow);

                colorPalette[colorPaletteCount++] = Color.Black;
            } // End of if

            // Same ordering reason as in GenerateGraph: statistics are set before the spec limits
            // can widen m_MinVal and m_MaxVal.
            SetCalcLabels(totalCount);

            if (mtxAvailable == false)
            {
                //adjust graph texts to include specs if they are outside the 3 sigma limits (but within hard lims or MTX)
                if (GraphFunctions.isNumeric(lblUpperLimit.Text, NumberStyles.Number) && m_UpperLimit > m_MaxVal)
                {
                    m_MaxVal = m_UpperLimit;
                }
                if (GraphFunctions.isNumeric(lblLowerLimit.Text, NumberStyles.Number) && m_LowerLimit < m_MinVal)
                {
                    m_MinVal = m_LowerLimit;
                }
            } // End of if

            // Range padding and SIGFIGS rounding work the same way as in GenerateGraph.
            range = m_MaxVal - m_MinVal;

            if (range > 0)
            {
                upper = (Single)(m_MaxVal + 0.1 * range);
                lower = (Single)(m_MinVal - 0.1 * range);
            }
            else
            {
                upper = (Single)(m_MaxVal + 0.1 * m_MaxVal);
                lower = (Single)(m_MinVal - 0.1 * m_MinVal);
            }

            max = System.Convert.ToSingle(GraphFunctions.SIGFIGS(upper, 1));
            min = System.Convert.ToSingle(GraphFunctions.SIGFIGS(lower, 1));

            //warning limits and specs considery so that they are within these limits 
            if (max < m_MaxVal || min > m_MinVal)
            {
                max = System.Convert.ToSingle(GraphFunctions.SIGFIGS(upper, 2));
                min = System.Convert.ToSingle(GraphFunctions.SIGFIGS(lower, 2));
            }

            //Based on  No of Digits After Decimal Point
            if (countAfterDecimal <= 5)
            {
                for (int i = 0; i < countAfterDecimal; i++)
                {
                    TickValueString += "0";
                }

                UltraChart1.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:0." + TickValueString + ">";
                UltraChart1.Tooltips.FormatString = "<DATA_VALUE:0." + TickValueString + ">";

            }
            else
            {
                UltraChart1.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:0.E00>";
                UltraChart1.Tooltips.FormatString = "<DATA_VALUE:0.E00>";

            }
            //Y2 Axis for Limits
            UltraChart1.Axis.Y.RangeMin = min;
            UltraChart1.Axis.Y.RangeMax = max;
            // Y2 gets the same custom range as Y; it is hidden when the chart is shown.
            UltraChart1.Axis.Y2.RangeMin = min;
            UltraChart1.Axis.Y2.RangeMax = max;
            //Y2 Axis will not be showed
            UltraChart1.Axis.Y2.Extent = 80;
            UltraChart1.Axis.Y2.RangeType = AxisRangeType.Custom;

            //Showing or Hiding the Chart
            if (blnPlotGraph == false)
            {
                UltraChart1.Visible = false;
                panelCalc.Visible = false;
            }
            else
            {
                UltraChart1.Visible = true;
                panelCalc.Visible = true;
                ddlXaxisValue.Visible = true;
                UltraChart1.Axis.X2.Visible = false;
                UltraChart1.Axis.Y2.Visible = false;
                UltraChart1.ColorModel.CustomPalette = colorPalette;

                // The tooltip format set from the decimal count above is replaced here by the
                // ToolTip label, which RenderLabelToolTipImplementation renders from dtGraphInfo.
                UltraChart1.Tooltips.Format = TooltipStyle.SeriesLabel;
                //Hashtable to store the Tooltip value
                htLabelHash.Add("ToolTip", new RenderLabelToolTipImplementation(dtGraphInfo));
                UltraChart1.Tooltips.FormatString = "<ToolTip>";

                UltraChart1.Data.DataSource = dtGraphInfo;
                UltraChart1.DataBind();
                // The handler is attached on each collect-date draw; it is what paints the limit
                // lines, since dtGraphLimitsInfo is never bound to the chart.
                UltraChart1.FillSceneGraph += new FillSceneGraphEventHandler(this.UltraChart1_FillSceneGraph);

            }

        }
        catch (Exception eX)
        {
            // As in GenerateGraph, any exception is logged and the page carries on.
            LWPlatform.LWErrorHandler.LogErrorToDB(eX, LWPlatform.Error.SECURITY_LEVEL.Low.ToString(), LWPlatform.Error.LOG_TYPE.Automatic.ToString());
        }
    }


    /// <summary>
    /// Fill the grid and display i18n on the title labels.
    /// </summary>
    /// <param name="lAcode"></param>
    /// <param name="lAnalyte"></param>
    /// <param name="lLocCode"></param>
    /// <returns></returns>
    private bool FillGrid(string lAcode, string lAnalyte, string lLocCode)
    {
        // Returns true only when a sample table is found in session and bound to the grid; a
        // history message or a missing table returns false, and Page_Load then draws nothing.
        DataTable dt = null;
        bool blnFilledGrid = false;

        int defaultPoints = 10;
        int EXTDEF = 0;
        int HBEXRP = 0;
        int HBEXTRPrln = 0;
        string histSort = "COL";
        string sortOrder = "D";
        bool specsFlag;

        // The same SYSMGR read as elsewhere, but the outputs that other calls keep in HQUAL,
        // HRLT2, canDisplayPQL and mtxAvailable arrive here as EXTDEF, HBEXRP, HBEXTRPrln and
        // specsFlag; the three integers then control grid column visibility.
        GraphFunctions.ReadSYSMGRValues(out defaultPoints, out m_iHistoryPoints,
                                                  out EXTDEF, out HBEXRP, out HBEXTRPrln, out histSort, out sortOrder, out specsFlag);


        System.Globalization.CultureInfo Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // dateSeparator holds the culture's full short date pattern and timeSepartor its long time
        // pattern; they format grid columns 1 and 2.
        string dateSeparator = Culture.DateTimeFormat.ShortDatePattern;
        string timeSepartor = Culture.DateTimeFormat.LongTimePattern;


        // A non-empty message from HistoryDataExist is shown as a browser alert and stops the
        // fill.
        string outPutMessage = GraphFunctions.HistoryDataExist(lAcode, lAnalyte, lLocCode);
        //Initial filling of the grid
        if(outPutMessage.Length != 0)
        {
        
          System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "Information", "alert('" + outPutMessage + "')", true);
          return blnFilledGrid; // exiting the method with return type false
        }


        if (Session["dtSampleInfo"] != null)
        {
            dt = (DataTable)Session["dtSampleInfo"];
        }
                
        string OrderBy = string.Empty;
        // Any sort order other than "A" is treated as descending and set to "D".
        switch (sortOrder)
        {

            case "A":
                OrderBy = "ASC";
                sortOrder = "A";
                break;

            default:
                OrderBy = "DESC";
                sortOrder = "D";
                break;
        }

        string SORTBY = LWBusinessLayer.I18N.GetLocalText(11874, "Sample Id");
        // The sort column is the localized "Sample Id" caption, so the table column names must use
        // the same language text.
        if (dt != null)
        {
            dt.DefaultView.Sort = SORTBY + " " + OrderBy;
            //sets column 2 and colum 3 to user date and time format specified         
            ultraGridResult.Columns[1].FormatValue(dateSeparator);           
            ultraGridResult.Columns[2].FormatValue(timeSepartor);

            // Each flag shows its column only when it equals 1, and any other value hides it; the
            // grid must have columns up to index 6.
            if (HBEXRP == 1)
            {
                ultraGridResult.Columns[4].Hidden = false;
            }
            else
            {
                ultraGridResult.Columns[4].Hidden = true;
            }

            if (EXTDEF == 1)
            {
                ultraGridResult.Columns[5].Hidden = false;
            }
            else
            {
                ultraGridResult.Columns[5].Hidden = true;
            }

            if (HBEXTRPrln == 1)
            {
                ultraGridResult.Columns[6].Hidden = false;
            }
            else
            {
                ultraGridResult.Columns[6].Hidden = true;
            }

            blnFilledGrid = true;
        }

        if (dt != null)
        {
            // The grid binds the sorted DefaultView, so rows appear in Sample Id order;
            // SetCalcLabels later reads these grid rows.
            ultraGridResult.DataSource = dt.DefaultView;
            ultraGridResult.DataBind();
        }
        return blnFilledGrid;
    }

    /// <summary>
    /// Graph Settings
    /// </summary>
    private void GraphSettings()
    {
        #region Settings for X-Axis and Y-Axis

        // Base chart setup run on each load before any drawing: the line chart type GenerateGraph
        // relies on, bold Tahoma titles, rotated axis labels, a custom Y range that the graph
        // methods fill in, and a custom linear colour model so their palettes apply.
        UltraChart1.ChartType = ChartType.LineChart;

        UltraChart1.TitleTop.Text = LWBusinessLayer.I18N.GetLocalText(12148, "Graph-1");

        UltraChart1.TitleTop.HorizontalAlign = StringAlignment.Center;
        UltraChart1.TitleTop.Font = new Font("Tahoma", 10, FontStyle.Bold);

        UltraChart1.TitleLeft.Text = LWBusinessLayer.I18N.GetLocalText(11733, "Result");
        UltraChart1.TitleLeft.Visible = true;
        UltraChart1.TitleLeft.HorizontalAlign = StringAlignment.Center;
        UltraChart1.TitleLeft.Font = new Font("Tahoma", 10, FontStyle.Bold);

        UltraChart1.TitleBottom.Text = LWBusinessLayer.I18N.GetLocalText(11724, "Sample No");
        UltraChart1.TitleBottom.Visible = true;
        UltraChart1.TitleBottom.HorizontalAlign = StringAlignment.Center;
        UltraChart1.TitleBottom.Font = new Font("Tahoma", 10, FontStyle.Bold);

        UltraChart1.Axis.X.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Rotate;
        UltraChart1.Axis.X.Labels.Font = new Font("Tahoma", 8, FontStyle.Regular);
        UltraChart1.Axis.X.Labels.FontColor = Color.Black;

        UltraChart1.Axis.Y.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Rotate;
        UltraChart1.Axis.Y.Labels.Font = new Font("Tahoma", 8, FontStyle.Regular);
        UltraChart1.Axis.Y.Labels.FontColor = Color.Black;

        UltraChart1.Axis.Y.RangeType = AxisRangeType.Custom;

        UltraChart1.Axis.X.MinorGridLines.Thickness = 2;
        UltraChart1.Axis.X.MajorGridLines.Thickness = 2;
        UltraChart1.Axis.Y.MinorGridLines.Thickness = 2;
        UltraChart1.Axis.Y.MajorGridLines.Thickness = 2;

        UltraChart1.Axis.X.MinorGridLines.DrawStyle = LineDrawStyle.Solid;
        UltraChart1.Axis.X.MinorGridLines.DrawStyle = LineDrawStyle.Solid;
        UltraChart1.Axis.Y.MajorGridLines.DrawStyle = LineDrawStyle.Solid;
        UltraChart1.Axis.Y.MinorGridLines.DrawStyle = LineDrawStyle.Solid;

        UltraChart1.Data.UseMinMax = true;
        UltraChart1.Data.ZeroAligned = false;

        UltraChart1.LineChart.Thickness = 3;
        UltraChart1.ColorModel.ModelStyle = ColorModels.CustomLinear;
        UltraChart1.LineChart.HighLightLines = true;

        // The chart stays hidden until a graph method passes its point checks and shows it.
        UltraChart1.Visible = false;

        #endregion

        // Sets the page title, not the chart title.
        Title = LWBusinessLayer.I18N.GetLocalText(12387, "History Display");
    }

    /// <summary>
    /// Clears All labels in Graph Easel
    /// </summary>
    private void ClearLabels()
    {
        // Blanks both the spec labels and the statistic labels. Empty text is not numeric, so
        // after this the graph methods add no limit lines until SetSpecs fills the labels again.
        lblUpperLimit.Text = "";
        lblLowerLimit.Text = "";
        lblTarget.Text = "";
        lblUpperWarning.Text = "";
        lblLowerWarning.Text = "";

        lblMax.Text = "";
        lblMin.Text = "";
        lblMean.Text = "";
        lblCount.Text = "";
        lblStdDev.Text = "";
        lblRelStdDev.Text = "";
    }
    /// <summary>
    /// Set specs, limits and targets from the DB and set local variables
    /// </summary>
    /// <param name="blSpecs"></param>
    /// <param name="dtSpecs"></param>
    private void SetSpecs(bool blSpecs, DataTable dtSpecs)
    {
        // Only the first row of the spec table is used.
        if (blSpecs == true)
        {
            // When specs are flagged but the table is null or empty, the labels keep their current
            // text and m_LowerLimit and m_UpperLimit keep their values.
            if (dtSpecs != null && dtSpecs.Rows.Count != 0)
            {
                // Each empty column shows "---", which the graph methods treat as no limit.
                if (dtSpecs.Rows[0]["LSPEC"].ToString().Length != 0)
                {
                    lblLowerLimit.Text = dtSpecs.Rows[0]["LSPEC"].ToString();
                }
                else
                {
                    lblLowerLimit.Text = "---";
                }

                if (dtSpecs.Rows[0]["USPEC"].ToString().Length != 0)
                {
                    lblUpperLimit.Text = dtSpecs.Rows[0]["USPEC"].ToString();
                }
                else
                {
                    lblUpperLimit.Text = "---";
                }

                if (dtSpecs.Rows[0]["TARGET"].ToString().Length != 0)
                {
                    lblTarget.Text = dtSpecs.Rows[0]["TARGET"].ToString();
                }
                else
                {
                    lblTarget.Text = "---";
                }

                if (dtSpecs.Rows[0]["UWARN"].ToString().Length != 0)
                {
                    lblUpperWarning.Text = dtSpecs.Rows[0]["UWARN"].ToString();
                }
                else
                {
                    lblUpperWarning.Text = "---";
                }

                if (dtSpecs.Rows[0]["LWARN"].ToString().Length != 0)
                {
                    lblLowerWarning.Text = dtSpecs.Rows[0]["LWARN"].ToString();
                }
                else
                {
                    lblLowerWarning.Text = "---";
                }                               
                // Only the two hard limits are stored as numbers; warnings and target stay as
                // label text for the graph methods to parse.
                if (GraphFunctions.isNumeric(lblLowerLimit.Text, NumberStyles.Number))
                {
                    m_LowerLimit = Convert.ToSingle(lblLowerLimit.Text);
                }
                else
                {
                    m_LowerLimit = 0;
                }

                if (GraphFunctions.isNumeric(lblUpperLimit.Text, NumberStyles.Number))
                {
                    m_UpperLimit = Convert.ToSingle(lblUpperLimit.Text);
                }
                else
                {
                    m_UpperLimit = 0;
                }

            }//end of not null if
        }
        else
        {
            // Without specs, every label reads "---" and both limits are set back to 0.
            lblLowerLimit.Text = "---";
            lblUpperLimit.Text = "---";
            lblTarget.Text = "---";
            lblLowerWarning.Text = "---";
            lblUpperWarning.Text = "---";
            //If nothing goes wrong, Re-initialize them again
            m_LowerLimit = 0;
            m_UpperLimit = 0;
        }
    }

    /// <summary>
    /// Set Calculate Statistics
    /// </summary>
    /// <param name="totalCount">total count of sample</param>
    private void SetCalcLabels(int totalCount)
    {

            // Computes population statistics over the numeric values in grid column 3: the sum and
            // the squared deviations skip non-numeric cells, and both divide by the totalCount the
            // caller passes in. Example: 2, 4 and 6 give mean 4, squared deviations summing to 8,
            // standard deviation sqrt(8/3) ≈ 1.632993 and relative standard deviation 40.82%.
            Single mean = 0;
            Single stdDev = 0;
            Single relStdDev = 0;      
            Single variance = 0;
            Single gridValue = 0;
            Single result = 0;
            int totalcount = totalCount;
                   
            //Initial done for calculation fields
            lblStdDev.Text = "---";
            lblRelStdDev.Text = "---";


            // With a count of 0 nothing is computed, and the two deviation labels keep "---".
            if (totalcount > 0)
            {

                for (int i = 0; i < ultraGridResult.Rows.Count; i++)
                {
                    if (GraphFunctions.isNumeric(ultraGridResult.Rows[i].Items[3].Value.ToString(), System.Globalization.NumberStyles.Number) == true)
                    {
                        gridValue += System.Convert.ToSingle(ultraGridResult.Rows[i].Items[3].Value.ToString());
                    }
                }

                mean = (Single)gridValue / totalcount;

                for (int i = 0; i < ultraGridResult.Rows.Count; i++)
                {

                    if (GraphFunctions.isNumeric(ultraGridResult.Rows[i].Items[3].Value.ToString(), System.Globalization.NumberStyles.Number) == true)
                    {
                        result = System.Convert.ToSingle(ultraGridResult.Rows[i].Items[3].Value.ToString());

                        // Squared deviations are summed over the same numeric cells as the sum
                        // above.
                        variance += System.Math.Abs((mean - result) * (mean - result));
                    }
                }

                stdDev = (Single)System.Math.Sqrt(variance / totalcount);

                #region Calculating Relative Standard Deviation

                //Calculate relative standard deviation (%, i.e., 100*sd/mean)

                if (mean != 0)
                {
                    relStdDev = 100 * stdDev / mean;
                }
                else
                {
                    // A zero mean would mean dividing by zero, so the relative deviation is shown
                    // as 0.
                    relStdDev = 0;
                }

                #endregion

                //Rounding off the value
                mean = (Single)System.Math.Round(mean, 6);
                // Mean and standard deviation are rounded to six places; the relative value is
                // formatted to two decimals and parsed back, so 40.8248 becomes 40.82.
                stdDev = (Single)System.Math.Round(stdDev, 6);
                relStdDev = Single.Parse(relStdDev.ToString("######0.00"));

                // Added to label
                lblMean.Text = mean.ToString();
                lblStdDev.Text = stdDev.ToString();
                lblRelStdDev.Text = relStdDev.ToString() + "%";
                lblCount.Text = totalcount.ToString();

                // Max and Min show the extremes the calling graph method found, before any
                // widening by spec limits.
                lblMax.Text = m_MaxVal.ToString();
                lblMin.Text = m_MinVal.ToString();

            }//end of if
    }

    #endregion  end of Methods Results

    #region :: Page Events ::

    /// <summary>
    /// Page loading event, initial loading of all locals and globals, SYSMGR reading.
    // Load values to the current page controls
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Any session entry at all counts as a live session; an empty session only raises the
        // expired alert.
        if (Session.Count > 0)
        {            
            LoadI18NStrings();

            // The authentication object must be in session; its database name and type are handed
            // to GraphFunctions before its SYSMGR and history reads.
            WebAuthentication authenticationObject = (WebAuthentication)Session["authenticateObject"];
            theConn = authenticationObject.CreateDatabase();
            strDBName = authenticationObject.DatabaseName.ToString();
            strDBType = authenticationObject.DatabaseType.ToString();
            GraphFunctions.DatabaseName = strDBName;
            GraphFunctions.DatabaseType = strDBType;

            // Labels are cleared here; SetSpecs and the graph fill them again further down.
            ClearLabels();
            //Reading SYSMGR

            bool MTXExist;
            GraphFunctions.ReadSYSMGRValues(out m_iDefaultPoints, out m_iHistoryPoints,
                                                      out HQUAL, out HRLT2, out canDisplayPQL, out HISTSORT, out SORTORD, out MTXExist);

            // Session["Properties"] supplies code, analyte, unit and location in positions 0 to 3,
            // so it needs at least four entries.
            string[] arryQueryString = (string[])Session["Properties"];
            strACode = arryQueryString[0];
            strAnalyte = arryQueryString[1];
            strUnit = arryQueryString[2];
            strLocCode = arryQueryString[3];
            blnSpecs = Convert.ToBoolean(Session["blnSpecsAvailable"]);
            dtSpecs = (DataTable)Session["dtSpec"];

            if (!IsPostBack)
            {

                // On the first request the dropdown gets Collect Date at index 0 and Sample No at
                // index 1; selecting index 1 matches the sample-number graph that is drawn below
                // on every load.
                ddlXaxisValue.Items.Clear();
                ddlXaxisValue.Items.Add(LWBusinessLayer.I18N.GetLocalText(11876, "Collect Date"));
                ddlXaxisValue.Items.Add(LWBusinessLayer.I18N.GetLocalText(11724, "Sample No"));
                //Removed the SelectedIndexChanged event
                ddlXaxisValue.SelectedIndexChanged -= new System.EventHandler(this.ddlXaxisValue_SelectedIndexChanged);
                ddlXaxisValue.SelectedIndex = 1;
                //Restored the SelectedIndexChanged event
                ddlXaxisValue.SelectedIndexChanged += new System.EventHandler(this.ddlXaxisValue_SelectedIndexChanged); 
            }
            // Order matters: the grid comes first because SetCalcLabels reads it, then the base
            // chart settings, then the spec labels, then the graph, which reads those labels and
            // limits. On a postback this runs before ddlXaxisValue_SelectedIndexChanged, which may
            // redraw.
            if (FillGrid(strACode, strAnalyte, strLocCode) == true)
            {
                   
                LoadI18NStringsForGrid();
                GraphSettings();
                SetSpecs(blnSpecs, dtSpecs);              
               
                GenerateGraph(strACode, strAnalyte, strUnit, strLocCode);
            }

            //No Chart Text, Later when data not availabe the following message will be displayed.
            UltraChart1.EmptyChartText = "Data not available";
            
        }
        else
        {
            // The expired-session alert text is localized through UICommonFunctions.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "aaaa", "alert('" + UICommonFunctions.GetI18NString(12543, "Session has been expired") + "');", true);
        }      
    }

    protected void btnPrint_Click(object sender, ImageClickEventArgs e)
    {        
    }
    /// <summary>
    /// Paints the collect-date limit lines onto the rendered chart. For each row in
    /// dtGraphLimitsInfo, the value is mapped to a Y pixel and a line runs from the X axis's
    /// minimum to its maximum map position, coloured like the palette entry added for that limit.
    /// Nothing is painted when dtGraphLimitsInfo is null.
    /// </summary>
    protected void UltraChart1_FillSceneGraph(Object sender, FillSceneGraphEventArgs e)
    {
        // An empty grid means there are no axes to map values against.
        if (e.Grid.Count ==0)
        {//incase when no data is available
           return;
        }
        object objMin = ((Layer)e.ChartCore.GetChartLayer()).GetData().GetDataMinColumn(1);
        object objMax = ((Layer)e.ChartCore.GetChartLayer()).GetData().GetDataMaxColumn(1);

        // The X and Y entries in the grid must be IAdvanceAxis for these casts to succeed.
        Infragistics.UltraChart.Core.IAdvanceAxis x_axis = (Infragistics.UltraChart.Core.IAdvanceAxis)e.Grid["X"];
        Infragistics.UltraChart.Core.IAdvanceAxis y_axis = (Infragistics.UltraChart.Core.IAdvanceAxis)e.Grid["Y"];

        if (dtGraphLimitsInfo != null)
        {
            foreach (DataRow dtRow in dtGraphLimitsInfo.Rows)
            {
                if (dtRow[0].ToString() == "UpperLimit")
                {
                    Line l = new Line();
                    l.p1 = new Point((int)x_axis.MapMinimum, (int)y_axis.Map(dtRow[1]));
                    l.p2 = new Point((int)x_axis.MapMaximum, (int)y_axis.Map(dtRow[1]));
                    l.PE.Stroke = Color.Red;
                    l.PE.StrokeWidth = 1;
                    e.SceneGraph.Add(l);
                }
                if (dtRow[0].ToString() == "LowerLimit")
                {
                    Line l = new Line();
                    l.p1 = new Point((int)x_axis.MapMinimum, (int)y_axis.Map(dtRow[1]));
                    l.p2 = new Point((int)x_axis.MapMaximum, (int)y_axis.Map(dtRow[1]));
                    l.PE.Stroke = Color.Red;
                    l.PE.StrokeWidth = 1;
                    e.SceneGraph.Add(l);
                }
                if (dtRow[0].ToString() == "UpperWarning")
                {
                    Line l = new Line();
                    l.p1 = new Point((int)x_axis.MapMinimum, (int)y_axis.Map(dtRow[1]));
                    l.p2 = new Point((int)x_axis.MapMaximum, (int)y_axis.Map(dtRow[1]));
                    l.PE.Stroke = Color.Yellow;
                    l.PE.StrokeWidth = 1;
                    e.SceneGraph.Add(l);
                }
                if (dtRow[0].ToString() == "LowerWarning")
                {
                    Line l = new Line();
                    l.p1 = new Point((int)x_axis.MapMinimum, (int)y_axis.Map(dtRow[1]));
                    l.p2 = new Point((int)x_axis.MapMaximum, (int)y_axis.Map(dtRow[1]));
                    l.PE.Stroke = Color.Yellow;
                    l.PE.StrokeWidth = 1;
                    e.SceneGraph.Add(l);
                }
                // The target row is matched by the same localized text used when it was written,
                // so both must come from the same lookup.
                if (dtRow[0].ToString() == LWBusinessLayer.I18N.GetLocalText(11485, "Target"))
                {
                    Line l = new Line();
                    l.p1 = new Point((int)x_axis.MapMinimum, (int)y_axis.Map(dtRow[1]));
                    l.p2 = new Point((int)x_axis.MapMaximum, (int)y_axis.Map(dtRow[1]));
                    l.PE.Stroke = Color.Black;
                    l.PE.StrokeWidth = 1;
                    e.SceneGraph.Add(l);
                }
            }
        }

    }
    #endregion

    #region :: OtherControl Events ::

    /// <summary>
    /// Collect Date / Seqno Chart
    /// </summary>
    protected void ddlXaxisValue_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Index 0 is Collect Date and index 1 is Sample No, as added on first load. Page_Load has
        // already drawn the sample-number graph in this request, so choosing Sample No draws it
        // again, while choosing Collect Date redraws the chart as a scatter chart.
        if (ddlXaxisValue.SelectedIndex == 0)
        {
            GenerateCollectDateGraph(strACode, strAnalyte, strUnit, strLocCode);
        }
        else
        {
            GenerateGraph(strACode, strAnalyte, strUnit, strLocCode);
        }

    }
    #endregion
}
