/*
 * Backs a replicate management window for one analysis: it holds the replicate rows, the chart
 * settings for trend lines, error bars and boundary lines, and a single output row that carries
 * the value to post. Grid rows live in TheReplicateInformation.TheReplicates.TheReplicates
 * alongside three summary rows with the IDs Minimum, Maximum and Average. Checked rows whose ID
 * and result are both numeric are copied into TheSelectedGraphReplicates, which feeds DrawGraph
 * and, by default, PerformCalculation. Checkbox, option and method setters call into each other
 * and end in AddReplicateToGraphCollection, which redraws and recalculates; HeaderCheckBoxClicked
 * and RowCheckBoxClicked stop the header and row paths from pushing changes back onto each other.
 * GenerateXmlFromObject writes the window state back into TheReplicateInformation before it is
 * serialized.
 */
#region Using Directives
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Media;
using PRILETOR.LWCommonLibrary;
using Infragistics.Controls.Charts;
using LWSIMCServer;
using LWPlatform;
using ElroVel;
using LWBusinessLayer;
using System.Xml.Linq;
using LWRoundOff;
#endregion
namespace LWReplicateMgmtLibrary
{
    using System.Linq;

    /// <summary>
    /// Implementation of the View model for the ReplicateMgmt class
    /// </summary>
    public class ReplicateMgmtViewModel : LWViewModelBase
    {
        #region "Events"
        /// <summary>
        /// Raised by ExecuteOkCommand and ExecuteCancelCommand with a null sender and a
        /// ReplicateMgmtFormEventArgs whose IsOkButtonClicked tells which button closed the form,
        /// so handlers must cope with a null sender.
        /// </summary>
        public delegate void ReplicateMgmtCloseDialog(object sender, RoutedEventArgs e);
        public event ReplicateMgmtCloseDialog CloseReplicatMgmtForm;

        /// <summary>
        /// Raised only by ExecuteAddReplicateCommand, when the first row goes into an empty list
        /// and the summary rows have just been created, so the grid can be rebuilt around them.
        /// </summary>
        public delegate void ReplicateMgmtRefreshReplicateGrid();
        public event ReplicateMgmtRefreshReplicateGrid RefreshReplicateGrid;

        /// <summary>
        /// Raised with the ID of each row that ExecuteAddReplicateCommand inserts, after the insert
        /// and before the graph lists and output are rebuilt.
        /// </summary>
        public delegate void AddNewRecordInGrid(string replicateID);
        public event AddNewRecordInGrid OnNewRecordAdded;



        #endregion

        #region "Properties"

        /// <summary>
        /// Stores the ReplicateInformation instance
        /// </summary>
        public ReplicateInformation TheReplicateInformation
        {
            // The constructor creates an empty instance. Nearly every method reads
            // TheReplicates.TheReplicates and TheProcessingInformation.TheOutput from it with few
            // null checks, so any replacement instance must have those members filled in before
            // later calls.
            get;
            set;
        }

        /// <summary>
        /// Caption of the selected analysis label
        /// </summary>
        public string SelectedAnalysisLabelCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption of the selected analyte label
        /// </summary>
        public string SelectedAnalyteLabelCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Selected location code data
        /// </summary>
        public string SelectedLocCodeLabelCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption of the Add Replicate button
        /// </summary>
        public string AddReplicateButtonCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption of the Delete Seleceted button
        /// </summary>
        public string DeleteSelectedButtonCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Graph title
        /// </summary>
        public string GraphTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Graph configuration panel text
        /// </summary>
        public string GraphConfigPanelText
        {
            get;
            set;
        }

        /// <summary>
        /// Caption for the window
        /// </summary>
        public string FormTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Caption for the second trendline check box i.e, show second trendline
        /// </summary>
        public string DrawSecondTrendLineCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption for the draw boundary line check box
        /// </summary>
        public string DrawBoundaryLineCheckBoxCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption fro the Errorbar show check box
        /// </summary>
        public string ShowErrorBarCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption of the error bar method group box
        /// </summary>
        public string ErrorBarMethodCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption of the trend line type group box
        /// </summary>
        public string TrendLineTypeCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption of the second trendline group box
        /// </summary>
        public string SecondTrendLineGroupBoxCaption
        {
            get;
            set;
        }

        /// <summary>
        /// List of analyst
        /// </summary>
        private List<string> theAnalysts;
        public List<string> TheAnalysts 
        { 
            get 
            { 
                return this.theAnalysts; 
            }
            set
            {
                SetPropertyValue(ref this.theAnalysts, value);
            }
        }

        /// <summary>
        /// List of Trendline types
        /// </summary>
        public List<string> TheTrendLineTypeList
        {
            // The constructor fills this with the same ten names that key dicTrendLineMappings.
            // Any entry offered for selection must be such a key, because both trend type setters
            // index the dictionary with the chosen name.
            get;
            set;
        }


        private string selectedFirstTrendLineType;
        /// <summary>
        /// Selected First Trend Line Type
        /// </summary>
        public string SelectedFirstTrendLineType 
        { 
            get 
            { 
                return this.selectedFirstTrendLineType; 
            }
            set
            {
                // The value must be non-null and, unless it is "Polynomial", a key of
                // dicTrendLineMappings. The branches below call Equals on it and index the
                // dictionary, which throws KeyNotFoundException for an unknown name.
                SetPropertyValue(ref this.selectedFirstTrendLineType, value);

                //Based on selection of dropdown set Average period/Poly order texbox and its caption and dpown visibilty
                if (selectedFirstTrendLineType.Equals("Polynomial"))
                {
                    // Polynomial shows the order list under the caption "Order" and resets the
                    // order to 2. The order setter already maps 2 to a chart type, and the
                    // assignment after it repeats that mapping, so the chart type ends as
                    // QuadraticFit.
                    this.FirstAvgPeriodAndPolyOrderCaption = "Order";
                    this.FirstAvgPeriodAndPolyOrderCaptionVisibility = true;
                    this.FirstPolynomialOrderListVisibility = true;
                    this.FirstAveragePeriodVisibility = false;
                    this.FirstSelectedPolynomialOrder = 2;
                    this.SelectedActualFirstTrendLineType = SetTrendLinePolynomialMethod(this.firstSelectedPolynomialOrder);

                }
                else if (selectedFirstTrendLineType.EndsWith("Average"))
                {
                    // Names ending in "Average" (Simple, Exponential, Modified, Cumulative and
                    // Weighted Average) show the period box under the caption "Period" and reset
                    // the period to 1. The FirstAveragePeriod setter already copies 1 into
                    // SelectedFirstTrendLinePeriod, and the copy after the lookup repeats it.
                    this.FirstAvgPeriodAndPolyOrderCaption = "Period";
                    this.FirstAvgPeriodAndPolyOrderCaptionVisibility = true;
                    this.FirstAveragePeriodVisibility = true;
                    this.FirstPolynomialOrderListVisibility = false;
                    this.FirstAveragePeriod = 1;
                    this.SelectedActualFirstTrendLineType = this.dicTrendLineMappings[this.selectedFirstTrendLineType];
                    this.SelectedFirstTrendLinePeriod = this.FirstAveragePeriod;
                }
                else
                {
                    // Fits such as Linear, Exponential, Logarithmic and Power take no parameter,
                    // so the caption, order list and period box are all hidden. The stored order
                    // and period keep their last values and GenerateXmlData still saves the
                    // period.
                    this.FirstAvgPeriodAndPolyOrderCaptionVisibility = false;
                    this.FirstPolynomialOrderListVisibility = false;
                    this.FirstAveragePeriodVisibility = false;
                    this.SelectedActualFirstTrendLineType = this.dicTrendLineMappings[this.selectedFirstTrendLineType];
                }
                // Every change marks the form dirty, including the assignment the constructor
                // makes.
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Kept in step by this setter and by FirstSelectedPolynomialOrder. GenerateXmlData saves
        /// the selected name and period or order, not this enum value.
        /// </summary>
        private Infragistics.Controls.Charts.TrendLineType selectedActualFirstTrendLineType;
        /// <summary>
        /// Actual First Trend line type
        /// </summary>
        public Infragistics.Controls.Charts.TrendLineType SelectedActualFirstTrendLineType 
        { 
            get 
            { 
                return this.selectedActualFirstTrendLineType; 
            }
            set
            {
                SetPropertyValue(ref this.selectedActualFirstTrendLineType, value);
            }
        }

        private string selectedSecondTrendLineType;
        /// <summary>
        /// Selected Second Trend Line Type
        /// </summary>
        public string SelectedSecondTrendLineType 
        { 
            get 
            { 
                return this.selectedSecondTrendLineType; 
            }
            set
            {
                // Mirrors the first trend line for the second series: the same key requirement,
                // the same resets of order to 2 and period to 1, and the same dictionary lookups.
                SetPropertyValue(ref this.selectedSecondTrendLineType, value);
                if (selectedSecondTrendLineType.Equals("Polynomial"))
                {
                    this.SecondAvgPeriodAndPolyOrderCaption = "Order";
                    this.SecondAvgPeriodAndPolyOrderCaptionVisibility = true;
                    this.SecondPolynomialOrderListVisibility = true;
                    this.SecondAveragePeriodVisibility = false;
                    // Resetting the order through its property also sets
                    // SelectedActualSecondTrendLineType, so the type is already QuadraticFit
                    // before the explicit assignment that follows.
                    this.SecondSelectedPolynomialOrder = 2;
                    this.SelectedActualSecondTrendLineType = SetTrendLinePolynomialMethod(this.secondSelectedPolynomialOrder);

                }
                else if (selectedSecondTrendLineType.EndsWith("Average"))
                {
                    this.SecondAvgPeriodAndPolyOrderCaption = "Period";
                    this.SecondAvgPeriodAndPolyOrderCaptionVisibility = true;
                    this.SecondAveragePeriodVisibility = true;
                    this.SecondPolynomialOrderListVisibility = false;
                    // Going through SecondAveragePeriod also copies 1 into
                    // SelectedSecondTrendLinePeriod, so the explicit copy after the lookup only
                    // repeats it.
                    this.SecondAveragePeriod = 1;
                    this.SelectedActualSecondTrendLineType = this.dicTrendLineMappings[this.selectedSecondTrendLineType];
                    this.SelectedSecondTrendLinePeriod = this.SecondAveragePeriod;
                }
                else
                {
                    this.SecondAvgPeriodAndPolyOrderCaptionVisibility = false;
                    this.SecondPolynomialOrderListVisibility = false;
                    this.SecondAveragePeriodVisibility = false;
                    this.SelectedActualSecondTrendLineType = this.dicTrendLineMappings[this.selectedSecondTrendLineType];
                }
                this.IsDirty = true;
            }
        }

        private Infragistics.Controls.Charts.TrendLineType selectedActualSecondTrendLineType;
        /// <summary>
        /// Actual Second Trend line type
        /// </summary>
        public Infragistics.Controls.Charts.TrendLineType SelectedActualSecondTrendLineType 
        { 
            get 
            { 
                return this.selectedActualSecondTrendLineType; 
            }
            set
            {
                SetPropertyValue(ref this.selectedActualSecondTrendLineType, value);
            }
        }

        private bool isDrawSecondTrendLine;
        /// <summary>
        /// Whether to draw second trendline
        /// </summary>
        public bool IsDrawSecondTrendLine
        {
            get
            {
                return this.isDrawSecondTrendLine;
            }
            set
            {
                // GenerateXmlData writes series 2 only while this is true. The second type, order
                // and period are kept while it is false, so turning it back on restores them.
                SetPropertyValue(ref this.isDrawSecondTrendLine, value);
                this.IsDirty = true;
            }
        }

        private bool isDrawBoudaryLines;
        /// <summary>
        /// Wherether to draw boundary lines
        /// </summary>
        public bool IsDrawBoudaryLines
        {
            get
            {
                return this.isDrawBoudaryLines;
            }
            set
            {
                // Only saved as ShowBoundaryLines. DrawGraph computes the boundary values whatever
                // this flag says.
                SetPropertyValue(ref this.isDrawBoudaryLines, value);
                this.IsDirty = true;
            }
        }

        private bool isShowErrorBars;
        /// <summary>
        /// Whether to show errorbars
        /// </summary>
        public bool IsShowErrorBars
        {
            get
            {
                return this.isShowErrorBars;
            }
            set
            {
                // When false, GenerateXmlData saves ShowErrorBar = false and leaves the stored
                // error bar method and value as they were.
                SetPropertyValue(ref this.isShowErrorBars, value);
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// List of Error bar methods
        /// </summary>
        public List<string> TheErrorBarMethodList
        {
            get;
            set;
        }

        private string selectedErrorBarMethod;
        /// <summary>
        /// Selected error bar method
        /// </summary>
        public string SelectedErrorBarMethod 
        { 
            get 
            { 
                return this.selectedErrorBarMethod; 
            }
            set
            {
                // The value must be non-null; it is compared with the four names the constructor
                // puts into TheErrorBarMethodList.
                SetPropertyValue(ref this.selectedErrorBarMethod, value);

                //Sets visibility of the textboxes 
                if (selectedErrorBarMethod.Equals("Fixed"))
                {
                    // Fixed shows the single value box under a localized "Value" caption and
                    // resets the fixed value to 1, replacing what had been typed.
                    this.FixedAndPercentLabelCaption = I18N.GetLocalText(0, "Value");
                    this.FixedAndPercentLabelCaptionVisibility = true;
                    this.FixedValue = 1;
                    this.FixedValueTextBoxVisibility = true;
                    this.PercentValueVisibility = false;
                }
                else if (selectedErrorBarMethod.Equals("Percentage"))
                {
                    // Percentage reuses the label with a localized "Percentage" caption and shows
                    // the percent box with a default of 5. It also resets the hidden fixed value
                    // to 1.
                    this.FixedAndPercentLabelCaption = I18N.GetLocalText(0, "Percentage");
                    this.FixedAndPercentLabelCaptionVisibility = true;
                    this.FixedValue = 1;
                    this.FixedValueTextBoxVisibility = false;
                    this.PercentValue = 5;
                    this.PercentValueVisibility = true;
                }
                else
                {
                    // Standard Deviation and Standard Error need no entry, so the label and both
                    // boxes are hidden and the stored numbers stay as they were.
                    this.FixedAndPercentLabelCaptionVisibility = false;
                    this.FixedValueTextBoxVisibility = false;
                    this.PercentValueVisibility = false;
                }
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// List of Replicate methods
        /// </summary>
        public List<string> TheReplicateMethodList
        {
            get;
            set;
        }

        /// <summary>
        /// List of Replicate calculation methods
        /// </summary>
        public List<string> TheReplicateCalculationOnList
        {
            get;
            set;
        }

        private string selectedReplicateMethod;
        /// <summary>
        /// Selected Replicate method
        /// </summary>
        public string SelectedReplicateMethod 
        { 
            get 
            { 
                return this.selectedReplicateMethod; 
            }
            set
            {
                // Stored first so that PerformCalculation and the CustomValue setter reached below
                // already see the new method.
                SetPropertyValue(ref this.selectedReplicateMethod, value);

                //Sets visibility of the custom Value box and the combo box
                if (selectedReplicateMethod.Equals("Custom Result"))
                {
                    // For Custom Result the calculation-on combo is swapped for the custom value
                    // box. Clearing CustomValue goes through its setter, which turns the empty
                    // text into "0" and recalculates over all non-summary rows, so the output
                    // starts at 0.
                    this.ReplicateMethodOnLabelCaption = "And Use";
                    this.CustomValueTextBoxVisibility = true;
                    this.SelectedReplicateCalculationOnComboVisibility = false;
                    this.CustomValue = string.Empty;
                }
                else
                {
                    // The three capture methods take their value from replicates, so the combo
                    // comes back. The custom text is left as it was.
                    this.ReplicateMethodOnLabelCaption = "From";
                    this.CustomValueTextBoxVisibility = false;
                    this.SelectedReplicateCalculationOnComboVisibility = true;
                }

                // Recalculates from the graph copies. With Custom Result this is the second
                // calculation, after the one the CustomValue setter ran over the grid rows.
                PerformCalculation();
              
                //Decide the option based on replicates checked
                if (TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(true) && (!p.ID.ToUpperInvariant().Equals("MINIMUM")
                    && !p.ID.ToUpperInvariant().Equals("AVERAGE")
                    && !p.ID.ToUpperInvariant().Equals("MAXIMUM"))) != null)
                {
                    // At least one real row is checked here. MDL Range mode takes precedence over
                    // the header state, a checked header gives the All text, and anything else
                    // counts as a selection.
                    if (selectMDLRangeReplicateChecked)
                    {
                        SelectedReplicateCalculationOn = "Replicates Inside MDL Range";
                    }
                    else if (AllMembersAreChecked)
                    {
                        SelectedReplicateCalculationOn = "All Available Replicates";
                    }
                    else
                    {
                        SelectedReplicateCalculationOn = "Selected Replicates";
                    }
                }
                else
                {
                    // No real row is checked (summary rows do not count), so the scope text is
                    // cleared.
                    SelectedReplicateCalculationOn = string.Empty;
                }

                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Rebuilds the output row and the date and analyst lists from scratch. By default it works
        /// over TheSelectedGraphReplicates. With useGraphReplicates false it uses every grid row
        /// except Minimum, Maximum and Average. Passing replicateID together with newAnalyst or
        /// newReplicateDateTime also applies that edit to the matching grid row and graph copy
        /// before the lists are built.
        /// </summary>
        internal void PerformCalculation(string replicateID = "", string newAnalyst = "", DateTime? newReplicateDateTime = null, bool useGraphReplicates = true)
        {
            // While the window is loading, nothing runs, so the output row, dates and analysts
            // keep what the loaded data held.
            if (!IsWindowLoading)
            {
                // The tooltip is reset first. DisplayMessage or the no-result branch may set it
                // again further down.
                ToolTipVisibility = false;
                ToolTipMessage = string.Empty;

                // Captured once, so the custom result, its date entry and the empty-output row all
                // carry the same timestamp.
                DateTime currentDateTime = DateTime.Now;
                // The output list is cleared here and every path below adds exactly one row. Code
                // after this point, and GetToolTipMessage, read that row as index 0.
                TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Clear();
                TheReplicateDates.Clear();
                TheOutputAnalysts.Clear();

                //Calculation of the result based on the checked replicates
                List<Replicate> numericReplicates = new List<Replicate>();
                List<Replicate> theReplicates = new List<Replicate>();
                if (useGraphReplicates)
                {
                    // Graph copies are separate Replicate objects made by
                    // AddReplicateToGraphCollection. They hold only checked rows whose ID and
                    // result both parse as numbers.
                    theReplicates = new List<Replicate>(this.theSelectedGraphReplicates.ToList());
                }
                else
                {
                    // Summary rows are filtered out by comparing the upper-cased ID, so "Minimum",
                    // "MINIMUM" and "minimum" are all excluded.
                    theReplicates = new List<Replicate>(TheReplicateInformation.TheReplicates.TheReplicates.Where(p => !p.ID.ToUpperInvariant().Equals("MINIMUM") && !p.ID.ToUpperInvariant().Equals("MAXIMUM") && !p.ID.ToUpperInvariant().Equals("AVERAGE")).ToList());
                }

                if (theReplicates != null)
                {
                    double tempResult = 0;
                    foreach (Replicate replicate in theReplicates)
                    {
                        // This is the row being edited in the grid. Its new analyst or date goes
                        // into the lists, and both the grid row and its graph copy are updated
                        // because they are distinct objects.
                        if (!string.IsNullOrEmpty(replicateID) && replicate.ID.Equals(replicateID))
                        {
                            // A non-empty newAnalyst means an analyst edit. The row's existing
                            // date still goes into the date list.
                            if (!string.IsNullOrEmpty(newAnalyst))
                            {
                                if (!TheOutputAnalysts.Contains(newAnalyst))
                                {
                                    TheOutputAnalysts.Add(newAnalyst);
                                }

                                if (!TheReplicateDates.Contains(replicate.ReplicateDate))
                                {
                                    TheReplicateDates.Add(replicate.ReplicateDate);
                                }

                                // The row is looked up by ID in both collections. Either may lack
                                // it; for example, an unchecked row has no graph copy. That is why
                                // both results are checked for null.
                                Replicate updateRecord = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(replicateID));
                                if (updateRecord != null)
                                {
                                    updateRecord.Analyst = newAnalyst;
                                }

                                updateRecord = theSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(replicateID));
                                if (updateRecord != null)
                                {
                                    updateRecord.Analyst = newAnalyst;
                                }
                            }
                            else
                            {
                                // Without an analyst the call is a date edit, so
                                // newReplicateDateTime must have a value. A null nullable prints
                                // as an empty string, which DateTime.Parse rejects with
                                // FormatException. The ToString and Parse round trip also drops
                                // fractions of a second.
                                if (!TheReplicateDates.Contains(DateTime.Parse(newReplicateDateTime.ToString())))
                                {
                                    TheReplicateDates.Add(DateTime.Parse(newReplicateDateTime.ToString()));
                                }

                                if (!TheOutputAnalysts.Contains(replicate.Analyst))
                                {
                                    TheOutputAnalysts.Add(replicate.Analyst);
                                }

                                Replicate updateRecord = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(replicateID));
                                if (updateRecord != null)
                                {
                                    updateRecord.ReplicateDate = DateTime.Parse(newReplicateDateTime.ToString());
                                }

                                updateRecord = this.theSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(replicateID));
                                if (updateRecord != null)
                                {
                                    updateRecord.ReplicateDate = DateTime.Parse(newReplicateDateTime.ToString());
                                }
                            }
                        }
                        else
                        {
                            // Rows other than the edited one add their own date and analyst.
                            // Contains keeps each value once, in order of first appearance.
                            if (!TheReplicateDates.Contains(replicate.ReplicateDate))
                            {
                                TheReplicateDates.Add(replicate.ReplicateDate);
                            }

                            if (!TheOutputAnalysts.Contains(replicate.Analyst))
                            {
                                TheOutputAnalysts.Add(replicate.Analyst);
                            }
                        }

                        // Only results that parse as double take part in the calculation. Empty or
                        // text results have still added their dates and analysts above.
                        if (double.TryParse(replicate.Result, out tempResult))
                        {
                            numericReplicates.Add(replicate);
                        }
                    }
                }

                string outputResult = string.Empty;
                // Runs when there is at least one numeric result, or always for Custom Result,
                // whose value does not come from replicates.
                if (numericReplicates.Count > 0 || this.SelectedReplicateMethod.Equals("Custom Result"))
                {
                    // Min, Average and Max are taken over decimal values. For results "1.5", "2"
                    // and "3" they give 1.5, 2.1666666666666666666666666667 and 3, printed with
                    // Convert.ToString.
                    if (SelectedReplicateMethod.Equals("Minimum Replicate Captured"))
                    {
                        outputResult = Convert.ToString(numericReplicates.Min(p => Convert.ToDecimal(p.Result)));
                    }
                    else if (SelectedReplicateMethod.Equals("Average Replicate Captured"))
                    {
                        outputResult = Convert.ToString(numericReplicates.Average(p => Convert.ToDecimal(p.Result)));
                    }
                    else if (SelectedReplicateMethod.Equals("Maximum Replicate Captured"))
                    {
                        outputResult = Convert.ToString(numericReplicates.Max(p => Convert.ToDecimal(p.Result)));
                    }
                    else
                    {
                        // Custom Result posts the typed text as is. It is stamped with the current
                        // user's initials and the current time, which also become the selected
                        // output analyst and date.
                        outputResult = customValue;

                        if (!TheReplicateDates.Contains(currentDateTime))
                        {
                            TheReplicateDates.Add(currentDateTime);
                        }

                        if (!TheOutputAnalysts.Contains(LogonInfo.UserInitials))
                        {
                            TheOutputAnalysts.Add(LogonInfo.UserInitials);
                        }
                        this.OutputReplicateSelectedAnalyst = LogonInfo.UserInitials;
                        this.OutputReplicateSelectedDate = currentDateTime.ToString();
                    }

                    // Looks for a numeric row whose Result text equals the output exactly. A
                    // decimal keeps the scale of its text, so a minimum taken from "2.50" prints
                    // "2.50" and finds its row. An average such as 2.1666666666666666666666666667
                    // matches only if some row holds that exact text.
                    Replicate replicate1 = numericReplicates.FirstOrDefault(p => p.Result.Equals(Convert.ToString(outputResult)) && (!p.ID.ToUpperInvariant().Equals("AVERAGE")
                                                                                    && !p.ID.ToUpperInvariant().Equals("MINIMUM")
                                                                                    && !p.ID.ToUpperInvariant().Equals("MAXIMUM")));

                    if (replicate1 != null)
                    {
                        // The matched row is copied, not shared. ViolationColor comes before
                        // ViolType in the initializer, and CheckSpecViolations writes a fresh
                        // violation code onto replicate1, so the copy receives the newly computed
                        // code.
                        TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Add(new Replicate()
                        {
                            ID = replicate1.ID,
                            Result = replicate1.Result,
                            MDL = replicate1.MDL,
                            DilutionFactor = replicate1.DilutionFactor,
                            Analyst = replicate1.Analyst,
                            ReplicateDate = replicate1.ReplicateDate,
                            ViolationColor = CheckSpecViolations(this, replicate1),
                            ViolType = replicate1.ViolType
                        });

                        // The matched row's analyst is removed and added again, or simply added,
                        // so it becomes the last entry of TheOutputAnalysts.
                        if (TheOutputAnalysts.Contains(replicate1.Analyst))
                        {

                            TheOutputAnalysts.Remove(replicate1.Analyst);
                            TheOutputAnalysts.Add(replicate1.Analyst);
                        }
                        else
                        {
                            TheOutputAnalysts.Add(replicate1.Analyst);
                        }
                    }
                    else
                    {
                        // While calculating the average of the replicates and setting it to the Analysis, 
                        // we are using MDL from the Analysis 
                        // Analyst and Date from one of the Replicate.
                        // In case of AVERAGE replicate captured - used InitialReplicate which has the smallest ID.

                        replicate1 = new Replicate();

                        double tempResult = 0;
                        // No row carries the output text, so a synthetic row is built. A result
                        // that parses is printed again from its double value, which shortens a
                        // long decimal average to double precision before rounding. A result that
                        // does not parse, such as custom text, is kept as typed.
                        if (double.TryParse(outputResult, out tempResult))
                        {
                            replicate1.Result = outputResult.Equals(0) ? string.Empty : Convert.ToString(tempResult);
                        }
                        else
                        {
                            replicate1.Result = outputResult;
                        }

                        // The synthetic row is marked "N/A". It takes the analysis-level BaseMDL
                        // and a dilution of "1" instead of any replicate's values.
                        replicate1.ID = "N/A";
                        replicate1.MDL = TheReplicateInformation.BaseMDL ;
                        replicate1.DilutionFactor = "1";

                        // The spec check runs before the row is added, so it also stores the
                        // violation code on this row.
                        replicate1.ViolationColor = CheckSpecViolations(this, replicate1);

                        // For an average, the date and analyst come from the replicate with the
                        // smallest numeric ID, and the current user's initials join the analyst
                        // list as well.
                        if (SelectedReplicateMethod.Equals("Average Replicate Captured"))
                        {
                            if (!TheOutputAnalysts.Contains(LogonInfo.UserInitials))
                            {
                                TheOutputAnalysts.Add(LogonInfo.UserInitials);
                            }

                            double firstReplicateID = numericReplicates.Min(p => Convert.ToDouble(p.ID));
                            Replicate tempRepl = numericReplicates.FirstOrDefault(p => p.ID.Equals(firstReplicateID.ToString()));

                            if (tempRepl != null)
                            {
                                if (!TheReplicateDates.Contains(tempRepl.ReplicateDate))
                                {
                                    TheReplicateDates.Add(tempRepl.ReplicateDate);
                                }

                                this.OutputReplicateSelectedDate = tempRepl.ReplicateDate.ToString();
                                OutputReplicateSelectedAnalyst = tempRepl.Analyst;

                                replicate1.ReplicateDate = tempRepl.ReplicateDate;
                                replicate1.Analyst = tempRepl.Analyst;

                            }
                        }
                        else
                        {

                            // Minimum, Maximum and Custom Result arrive here only when no row text
                            // matched the output, so the row is stamped with the current user and
                            // time.
                            replicate1.ReplicateDate = currentDateTime;
                            replicate1.Analyst = LogonInfo.UserInitials;
                        }

                        TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Add(replicate1);
                    }

                    // Continues only when an output row exists, which the branches above ensure.
                    if (!(TheReplicateInformation.TheProcessingInformation == null || TheReplicateInformation.TheProcessingInformation.TheOutput == null || TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count <= 0))
                    {
                        // The rounding engine receives the output row's MDL under "RMDL" and an
                        // empty "RPQL".
                        Dictionary<string, string> inputMap = new Dictionary<string, string> { { "RMDL", TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].MDL }, { "RPQL", string.Empty } };

                        decimal tempresult;

                        // Rounding happens only when the engine's ROUND_CALCULATED_RESULTS default
                        // is on and the output parses as a decimal. Custom text that is not a
                        // number is posted unrounded.
                        if (theRoundingEngine.TheRoundOffDefaults.ROUND_CALCULATED_RESULTS && decimal.TryParse(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Result, out tempresult))
                        {
                            
                            TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Result =
                                theRoundingEngine.GetFormattedResult(
                                            TheReplicateInformation.SampNo, 
                                            TheReplicateInformation.Acode, 
                                            TheReplicateInformation.Analyte, 
                                            TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Result, 
                                            inputMap);
                        }

                        // Warnings are evaluated after rounding, so they see the final output row
                        // and its violation code.
                        DisplayMessage();
                    }
                }
                else
                { // calculate output when no replicate is checked and no custom result is specified
                    // With nothing numeric to use, the output is an empty-result "N/A" row from
                    // the current user at the current time.
                    TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Add(new Replicate() { ID = "N/A", Analyst = LogonInfo.UserInitials, ReplicateDate = currentDateTime });
                    if (!SelectedReplicateMethod.Equals("Custom Result"))
                    {
                        // Grid rows are read again, without the summary rows, because the
                        // MDL-range note depends on whether any replicate exists, not on which are
                        // checked. The note shows only in MDL Range mode with an empty output and
                        // no violation code.
                        theReplicates = new List<Replicate>(TheReplicateInformation.TheReplicates.TheReplicates.Where(p => !p.ID.ToUpperInvariant().Equals("MINIMUM") && !p.ID.ToUpperInvariant().Equals("MAXIMUM") && !p.ID.ToUpperInvariant().Equals("AVERAGE")).ToList());
                        //Displaying Info Message, if the replicate is below MDL and MDL range option is selected
                        if (selectMDLRangeReplicateChecked && string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Result) && theReplicates != null && theReplicates.Count > 0)
                        {
                            if ((!string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) ? Convert.ToInt32(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) : 0) == 0)
                            {

                                ToolTipMessage = this.mdlRangeMessage;
                                ToolTipVisibility = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the warning shown beside the output from the user's privileges and the current
        /// rows. It only ever sets ToolTipVisibility to true and relies on PerformCalculation
        /// having hidden it first. It reads output row 0, so it must follow PerformCalculation.
        /// Custom Result never produces a message.
        /// </summary>
        public void DisplayMessage()
        {
            ToolTipMessage = string.Empty;
            if (!SelectedReplicateMethod.Equals("Custom Result"))
            {
                if (!selectMDLRangeReplicateChecked)
                {
                    // Without the NULL_REPL_VALUE privilege, the null warning appears when the
                    // checked rows include both a row with a result and one without. All-empty or
                    // all-filled checked rows raise no warning.
                    if (!has_Post_Result_With_Null_Priv)
                    {
                        Replicate replicateWithResult = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(true) && !string.IsNullOrEmpty(p.Result));
                        Replicate replicateWithoutResult = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(true) && string.IsNullOrEmpty(p.Result));

                        if (replicateWithResult != null && replicateWithoutResult != null)
                        {
                            ToolTipMessage = messageHeading + Environment.NewLine + nullReplicateValueMessage;
                            ToolTipVisibility = true;
                        }
                    }

                    // Without the POST_REPL_VIOL privilege, an output violation code above 0 adds
                    // the violation line. It goes under the null warning if there is one, or under
                    // the heading otherwise, and the method returns at that point.
                    if (!has_Post_Violated_Result_Priv)
                    {
                        if (!string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType))
                        {
                            if ((!string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) ? Convert.ToInt32(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) : 0) > 0)
                            {
                                if (!string.IsNullOrEmpty(ToolTipMessage))
                                {
                                    ToolTipMessage = ToolTipMessage + Environment.NewLine + violatedReplicateValueMessage;
                                }
                                else
                                {
                                    ToolTipMessage = messageHeading + Environment.NewLine + violatedReplicateValueMessage;
                                }
                                ToolTipVisibility = true;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // In MDL Range mode, only rows that have a result count, checked or not. The
                    // note needs an empty output result and no violation code.
                    List<Replicate> theReplicates = new List<Replicate>(TheReplicateInformation.TheReplicates.TheReplicates.Where(p => !p.ID.ToUpperInvariant().Equals("MINIMUM") && !p.ID.ToUpperInvariant().Equals("MAXIMUM") && !p.ID.ToUpperInvariant().Equals("AVERAGE")).ToList());

                    if (theReplicates.Where(p => !string.IsNullOrEmpty(p.Result)) != null)
                    {
                        theReplicates = theReplicates.Where(p => !string.IsNullOrEmpty(p.Result)).ToList();
                    }
                    else
                    {
                        theReplicates = new List<Replicate>();
                    }

                    //Displaying Info Message, if the replicate is below MDL and MDL range option is selected
                    if (selectMDLRangeReplicateChecked && string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Result) && theReplicates != null && theReplicates.Count > 0)
                    {
                        if ((!string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) ? Convert.ToInt32(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) : 0) == 0)
                        {

                            ToolTipMessage = this.mdlRangeMessage;
                            ToolTipVisibility = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the spec check for the replicate's result with the window's location, sample,
        /// analysis and analyte, stores the code on the replicate as text, and maps it to a brush.
        /// Codes 1, 3 and 5 give Red, 2 and 4 give Yellow, and 0, 6 or any other code gives White.
        /// With DoSpecification off the code is 0, so the brush is White.
        /// </summary>
        public Brush CheckSpecViolations(ReplicateMgmtViewModel theReplicateMgmtViewModel, Replicate replicate)
        {
            Brush brush = Brushes.White;

            int violType = ValidateSpecs(theReplicateMgmtViewModel.TheReplicateInformation.LocCode, theReplicateMgmtViewModel.TheReplicateInformation.SampNo, theReplicateMgmtViewModel.TheReplicateInformation.Acode,  theReplicateMgmtViewModel.TheReplicateInformation.Analyte, replicate.Result);
            // Writing ViolType here is a side effect the callers depend on: PerformCalculation
            // copies or reads the code right after calling this.
            replicate.ViolType = Convert.ToString(violType);
            
            switch (violType)
            {
                case 5:
                    brush = Brushes.Red;
                    break;
                case 4:
                    brush = Brushes.Yellow;
                    break;
                case 3:
                    brush = Brushes.Red;
                    break;
                case 2:
                    brush = Brushes.Yellow;
                    break;
                case 1:
                    brush = Brushes.Red;
                    break;
                default:
                    brush = Brushes.White;
                    break;
            }
            return brush;
        }

        /// <summary>
        /// Rebuilds TheReplicateDates and TheOutputAnalysts and applies an analyst or date edit the
        /// same way PerformCalculation does, but leaves the output row's result alone. It only
        /// copies an analyst and date onto output row 0. It does nothing while IsWindowLoading is
        /// true.
        /// </summary>
        internal void SetAnalystAndDate(string replicateID = "", string newAnalyst = "", DateTime? newReplicateDateTime = null, bool useGraphReplicates = true)
        {
            if (!IsWindowLoading)
            {
                // while editing the Analyst and date in the grid and selecting the chackbox 
                // with some pecification value for the given authentication, the UniqueList only updates the Replicate
                // and not the Graph values. SelectedGraphReplicate values are set correctly, but
                // in the Function for PerformCalculation, TheReplicateInforation.TheProcessingInformation.TheOutput
                // is shown but the actual Analyste and Dates are not updated. Hence, there is a function for SetAnalystAndDate 
                // is newly added to set them accordingly.

                DateTime currentDateTime = DateTime.Now;

                // The output list is not cleared here, so the existing output row and its result
                // survive.
                TheReplicateDates.Clear();
                TheOutputAnalysts.Clear();

                List<Replicate> numericReplicates = new List<Replicate>();
                List<Replicate> theReplicates = new List<Replicate>();

                if (useGraphReplicates)
                {
                    theReplicates = new List<Replicate>(this.theSelectedGraphReplicates.ToList());
                }
                else
                {
                    // The grid path takes every row; the loop drops the summary rows by ID.
                    theReplicates = new List<Replicate>(TheReplicateInformation.TheReplicates.TheReplicates.ToList());
                }

                if (theReplicates != null)
                {
                    double tempResult = 0;
                    foreach (Replicate replicate in theReplicates)
                    {
                        if (!replicate.ID.ToUpperInvariant().Equals("MINIMUM")
                                && !replicate.ID.ToUpperInvariant().Equals("MAXIMUM")
                                && !replicate.ID.ToUpperInvariant().Equals("AVERAGE"))
                        {
                            if (!string.IsNullOrEmpty(replicateID) && replicate.ID.Equals(replicateID))
                            {
                                if (!string.IsNullOrEmpty(newAnalyst))
                                {
                                    if (!TheOutputAnalysts.Contains(newAnalyst))
                                    {
                                        TheOutputAnalysts.Add(newAnalyst);
                                    }

                                    if (!TheReplicateDates.Contains(replicate.ReplicateDate))
                                    {
                                        TheReplicateDates.Add(replicate.ReplicateDate);
                                    }

                                    Replicate updateRecord = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(replicateID));
                                    if (updateRecord != null)
                                    {
                                        updateRecord.Analyst = newAnalyst;
                                    }

                                    updateRecord = theSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(replicateID));
                                    if (updateRecord != null)
                                    {
                                        updateRecord.Analyst = newAnalyst;
                                    }
                                }
                                else if (newReplicateDateTime.HasValue)
                                {
                                    if (!TheReplicateDates.Contains(DateTime.Parse(newReplicateDateTime.ToString())))
                                    {
                                        TheReplicateDates.Add(DateTime.Parse(newReplicateDateTime.ToString()));
                                    }

                                    if (!TheOutputAnalysts.Contains(replicate.Analyst))
                                    {
                                        TheOutputAnalysts.Add(replicate.Analyst);
                                    }

                                    var updateRecord = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(replicateID));
                                    if (updateRecord != null)
                                    {
                                        updateRecord.ReplicateDate = DateTime.Parse(newReplicateDateTime.ToString());
                                    }

                                    updateRecord = this.theSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(replicateID));
                                    if (updateRecord != null)
                                    {
                                        updateRecord.ReplicateDate = DateTime.Parse(newReplicateDateTime.ToString());
                                    }
                                }
                            }
                            else
                            {
                                if (!TheReplicateDates.Contains(replicate.ReplicateDate))
                                {
                                    TheReplicateDates.Add(replicate.ReplicateDate);
                                }

                                if (!TheOutputAnalysts.Contains(replicate.Analyst))
                                {
                                    TheOutputAnalysts.Add(replicate.Analyst);
                                }
                            }

                            if (double.TryParse(replicate.Result, out tempResult))
                            {
                                numericReplicates.Add(replicate);
                            }
                        }
                    }
                }

                // For Custom Result with at least one numeric replicate, the current user and time
                // join the lists and become the selected output analyst and date.
                if (numericReplicates.Count > 0 && this.SelectedReplicateMethod.Equals("Custom Result"))
                {
                    if (!TheReplicateDates.Contains(currentDateTime))
                    {
                        TheReplicateDates.Add(currentDateTime);
                    }

                    if (!TheOutputAnalysts.Contains(LogonInfo.UserInitials))
                    {
                        TheOutputAnalysts.Add(LogonInfo.UserInitials);
                    }

                    OutputReplicateSelectedAnalyst = LogonInfo.UserInitials;
                    this.OutputReplicateSelectedDate = currentDateTime.ToString();
                }

                // Update the TheProcessingInformation -> TheOutput Collection irrespective of whether someone is setting the Calculation Method for the first time.

                if (TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
                {
                    // When the output is a copy of a grid row, its ID finds that row and takes its
                    // current analyst and date. A synthetic "N/A" output finds no row unless one
                    // has that ID, and takes the first grid row's analyst and date instead, so the
                    // grid list must not be empty.
                    Replicate tempForUpdation1 = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ID));
                    if (tempForUpdation1 != null)
                    {
                        TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Analyst = tempForUpdation1.Analyst;
                        TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ReplicateDate = tempForUpdation1.ReplicateDate;
                    }
                    else
                    {
                        TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Analyst = TheReplicateInformation.TheReplicates.TheReplicates[0].Analyst;
                        TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ReplicateDate = TheReplicateInformation.TheReplicates.TheReplicates[0].ReplicateDate;
                    }
                }
            }
        }

        private string selectedReplicateCalculationOn;
        /// <summary>
        /// Selected Replicate Calculation on
        /// </summary>
        public string SelectedReplicateCalculationOn 
        { 
            get 
            { 
                return this.selectedReplicateCalculationOn; 
            }
            set
            {
                // Holds "All Available Replicates", "Selected Replicates", "Replicates Inside MDL
                // Range" or an empty string; only the first two appear in
                // TheReplicateCalculationOnList. Many setters and commands write it as a side
                // effect, so the last writer decides its value.
                SetPropertyValue(ref this.selectedReplicateCalculationOn, value);
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Caption of the Replicate method To Label
        /// </summary>
        public string ReplicateMethodLabelCaption
        {
            get;
            set;
        }

        private string replicateMethodOnLabelCaption;
        /// <summary>
        /// Caption of the Replicate method On Label
        /// </summary>
        public string ReplicateMethodOnLabelCaption 
        { 
            get 
            { 
                return this.replicateMethodOnLabelCaption; 
            }
            set
            {
                // SelectedReplicateMethod switches this between "And Use" and "From" as plain
                // text. The constructor's starting "From" goes through I18N.
                SetPropertyValue(ref this.replicateMethodOnLabelCaption, value);
            }
        }

        private string selectedReplicateGridLabelCaption;
        /// <summary>
        /// Caption of the replicate grid label caption
        /// </summary>
        public string SelectedReplicateGridLabelCaption 
        {   get 
            {
                return selectedReplicateGridLabelCaption; 
            } 
            set
            {
                // SelectedReplicateSelectionOption sets this to one of two localized texts,
                // depending on whether MDL Range mode is on.
                SetPropertyValue(ref selectedReplicateGridLabelCaption, value);
            } 
        }

        /// <summary>
        /// Caption of the OK button
        /// </summary>
        public string OkButtonCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption of the Cancel button
        /// </summary>
        public string CancelButtonCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption of the Print button 
        /// </summary>
        public string PrintButtonCaption 
        { 
            get;
            set;
        }

        /// <summary>
        /// List to hold the selecte replicate rows
        /// </summary>
        public List<Replicate> SelectedReplicateList
        {
            // Holds the grid's own Replicate objects for every checked row, not copies, including
            // checked rows whose result is not numeric. AddReplicateToGraphCollection maintains
            // it, and the delete command removes exactly these rows.
            get;
            set;
        }

        private IEnumerable selectedReplicates;
        /// <summary>
        /// Selected Replicates
        /// </summary>
        public IEnumerable SelectedReplicates
        {
            get
            {
                return this.selectedReplicates;
            }
            set
            {
                base.SetPropertyValue(ref this.selectedReplicates, value, () => this.SelectedReplicates);
            }
        }

        /// <summary>
        /// DrawGraph writes the axis limits as whole numbers even though they are typed double.
        /// </summary>
        private double yAxisMinValue;
        /// <summary>
        /// Minimum value of the Y axis
        /// </summary>
        public double YAxisMinValue
        {
            get
            {
                return this.yAxisMinValue;
            }
            set
            {
                SetPropertyValue(ref this.yAxisMinValue, value);
            }
        }

        private double yAxisMaxValue;
        /// <summary>
        /// Max value of the Y axis
        /// </summary>
        public double YAxisMaxValue
        {
            get
            {
                return this.yAxisMaxValue;
            }
            set
            {
                SetPropertyValue(ref this.yAxisMaxValue, value);
            }
        }

        /// <summary>
        /// Keeps its previous value when DrawGraph sees an empty graph or a padded maximum below
        /// zero.
        /// </summary>
        private int yAxisInterval;
        /// <summary>
        /// Interval value of the Y axis
        /// </summary>
        public int YAxisInterval
        {
            get
            {
                return this.yAxisInterval;
            }
            set
            {
                SetPropertyValue(ref this.yAxisInterval, value);
            }
        }

        /// <summary>
        /// Y axis title
        /// </summary>
        public string YAxisTitle
        {
            get;
            set;
        }

        /// <summary>
        /// X axis title
        /// </summary>
        public string XAxisTitle
        {
            get;
            set;
        }

        /// <summary>
        /// DrawGraph sets the three boundary values to the plain minimum, average and maximum of
        /// the graph results, or to -10 each when the graph is empty.
        /// </summary>
        private Double boundaryMinValue;
        /// <summary>
        /// Minimum boundary line value
        /// </summary>
        public Double BoundaryMinValue
        {
            get
            {
                return this.boundaryMinValue;
            }
            set
            {
                SetPropertyValue(ref this.boundaryMinValue, value);
            }
        }

        private Double boundaryAvgValue;
        /// <summary>
        /// Average boundary line value
        /// </summary>
        public Double BoundaryAvgValue
        {
            get
            {
                return this.boundaryAvgValue;
            }
            set
            {
                SetPropertyValue(ref this.boundaryAvgValue, value);
            }
        }

        private Double boundaryMaxValue;
        /// <summary>
        /// Max boundary line value
        /// </summary>
        public Double BoundaryMaxValue
        {
            get
            {
                return this.boundaryMaxValue;
            }
            set
            {
                SetPropertyValue(ref this.boundaryMaxValue, value);
            }
        }

        private bool isReadonlyView = false;
        public bool IsReadonlyView
        {
            get
            {
                return this.isReadonlyView;
            }
            set
            {
                SetPropertyValue(ref this.isReadonlyView, value);
            }
        }
        
        private LWRelayCommand cancelButtonClick;
        /// <summary>
        /// Command for the cancel button
        /// </summary>
        public LWRelayCommand CancelButtonClick
        {
            get
            {
                return this.cancelButtonClick;
            }
            set
            {
                SetPropertyValue(ref this.cancelButtonClick, value);
            }
        }

        private LWRelayCommand okButtonClick;
        /// <summary>
        /// Command for the ok button
        /// </summary>
        public LWRelayCommand OkButtonClick
        {
            get
            {
                return this.okButtonClick;
            }
            set
            {
                SetPropertyValue(ref this.okButtonClick, value);
            }
        }

        private LWRelayCommand helpCommand;
        /// <summary>
        /// Command for the help button
        /// </summary>
        public LWRelayCommand HelpCommand
        {
            get
            {
                return this.helpCommand;
            }
            set
            {
                SetPropertyValue(ref this.helpCommand, value);
            }
        }

        #region "First Trendline Related"

        private string firstAvgPeriodAndPolyOrderCaption;
        /// <summary>
        /// Caption for the first trend line average period and poly order 
        /// </summary>
        public string FirstAvgPeriodAndPolyOrderCaption 
        {   
            get 
            {   
                return this.firstAvgPeriodAndPolyOrderCaption; 
            }
            set
            {
                SetPropertyValue(ref this.firstAvgPeriodAndPolyOrderCaption, value);
            }
        }

        private int firstSelectedPolynomialOrder;
        /// <summary>
        /// First Selected polynomial order
        /// </summary>
        public int FirstSelectedPolynomialOrder
        {
            get
            {
                return this.firstSelectedPolynomialOrder;
            }
            set
            {
                // The remap runs whatever name is selected. In the constructor the order is set
                // before the trend name, whose setter then restores the dictionary type for a
                // non-polynomial name.
                SetPropertyValue(ref this.firstSelectedPolynomialOrder, value);
                this.SelectedActualFirstTrendLineType = SetTrendLinePolynomialMethod(this.firstSelectedPolynomialOrder);
                this.IsDirty = true;
            }
        }

        private bool firstAvgPeriodAndPolyOrderCaptionVisibility;
        /// <summary>
        /// Visibility of the first trendline average period and poly order caption
        /// </summary>
        public bool FirstAvgPeriodAndPolyOrderCaptionVisibility 
        {   
            get 
            {   
                return this.firstAvgPeriodAndPolyOrderCaptionVisibility; 
            }
            set
            {
                SetPropertyValue(ref this.firstAvgPeriodAndPolyOrderCaptionVisibility, value);
            }
        }

        private bool firstPolynomialOrderListVisibility;
        /// <summary>
        /// Visibility of thw first trendline polynomial order listbox
        /// </summary>
        public bool FirstPolynomialOrderListVisibility 
        {   
            get 
            {   
                return this.firstPolynomialOrderListVisibility; 
            }
            set
            {
                SetPropertyValue(ref this.firstPolynomialOrderListVisibility, value);
            }
        }

        private bool firstAveragePeriodVisibility;
        /// <summary>
        /// Visibility of the first trendline average period txtbox
        /// </summary>
        public bool FirstAveragePeriodVisibility 
        {   
            get 
            {    
                return this.firstAveragePeriodVisibility; 
            }
            set
            {
                SetPropertyValue(ref this.firstAveragePeriodVisibility, value);
            }
        }

        /// <summary>
        /// First trendline polynomial order list
        /// </summary>
        public List<int> ThePolynomialOrderList
        {
            // Orders 2 to 5 are exactly the values SetTrendLinePolynomialMethod maps to distinct
            // fits. Both trend lines share this list.
            get;
            set;
        }

        private int firstAveragePeriod;
        /// <summary>
        /// First trendline average period
        /// </summary>
        public int FirstAveragePeriod 
        {   
            get 
            {   
                return this.firstAveragePeriod; 
            }
            set
            {
                // Every period change is copied into SelectedFirstTrendLinePeriod, the value
                // GenerateXmlData saves for non-polynomial types.
                SetPropertyValue(ref this.firstAveragePeriod, value);
                this.SelectedFirstTrendLinePeriod = this.firstAveragePeriod;
                this.IsDirty = true;
            }
        }

        private int selectedFirstTrendLinePeriod;
        /// <summary>
        /// First Trendline selected period
        /// </summary>
        public int SelectedFirstTrendLinePeriod 
        {   
            get 
            {
                return this.selectedFirstTrendLinePeriod; 
            } 
            set
            {
                SetPropertyValue(ref this.selectedFirstTrendLinePeriod, value);
                this.IsDirty = true;
            }
        }

        #endregion

        #region "Second Trendline Related"

        private string secondAvgPeriodAndPolyOrderCaption;
        /// <summary>
        /// Second trendline average period and poly order 
        /// </summary>
        public string SecondAvgPeriodAndPolyOrderCaption 
        
        {   
            get 
            {   
                return this.secondAvgPeriodAndPolyOrderCaption; 
            }
            set
            {
                SetPropertyValue(ref this.secondAvgPeriodAndPolyOrderCaption, value);
            }
        }

        private int secondSelectedPolynomialOrder;
        /// <summary>
        /// Second Selected polynomial order
        /// </summary>
        public int SecondSelectedPolynomialOrder
        {
            get
            {
                return this.secondSelectedPolynomialOrder;
            }
            set
            {
                // The same unconditional remap as the first order, applied to the second series.
                SetPropertyValue(ref this.secondSelectedPolynomialOrder, value);
                this.SelectedActualSecondTrendLineType = SetTrendLinePolynomialMethod(this.secondSelectedPolynomialOrder);
                this.IsDirty = true;
            }
        }

        private bool secondAvgPeriodAndPolyOrderCaptionVisibility;
        /// <summary>
        /// Visibility of the second trendline average period and poly order caption
        /// </summary>
        public bool SecondAvgPeriodAndPolyOrderCaptionVisibility 
        {   
            get 
            {   
                return this.secondAvgPeriodAndPolyOrderCaptionVisibility; 
            }
            set
            {
                SetPropertyValue(ref this.secondAvgPeriodAndPolyOrderCaptionVisibility, value);
            }
        }

        private bool secondPolynomialOrderListVisibility;
        /// <summary>
        /// Visibility of thw second trendline polynomial order listbox
        /// </summary>
        public bool SecondPolynomialOrderListVisibility 
        {  
            get 
            {    
                return this.secondPolynomialOrderListVisibility; 
            }
            set
            {
                SetPropertyValue(ref this.secondPolynomialOrderListVisibility, value);
            }
        }

        private bool secondAveragePeriodVisibility;
        /// <summary>
        /// Visibility of the second trendline average period txtbox
        /// </summary>
        public bool SecondAveragePeriodVisibility 
        {   
            get 
            {   
                return this.secondAveragePeriodVisibility; 
            }
            set
            {
                SetPropertyValue(ref this.secondAveragePeriodVisibility, value);
            }
        }

        private int secondAveragePeriod;
        /// <summary>
        /// Second trendline average period
        /// </summary>
        public int SecondAveragePeriod 
        { 
            get 
            { 
                return this.secondAveragePeriod; 
            }
            set
            {
                // The same period copy as the first trend line, for the second series.
                SetPropertyValue(ref this.secondAveragePeriod, value);
                this.SelectedSecondTrendLinePeriod = this.secondAveragePeriod;
                this.IsDirty = true;
            }
        }

        private int selectedSecondTrendLinePeriod;
        /// <summary>
        /// Second Trendline selected period
        /// </summary>
        public int SelectedSecondTrendLinePeriod 
        { 
            get 
            { 
                return this.selectedSecondTrendLinePeriod;  
            }
            set
            {
                SetPropertyValue(ref this.selectedSecondTrendLinePeriod, value);
                this.IsDirty = true;
            }
        }

        #endregion

        #region "Error bar related"

        private string fixedAndPercentLabelCaption;
        /// <summary>
        /// Caption for the fixed value and percentage value
        /// </summary>
        public string FixedAndPercentLabelCaption 
        {   get 
            {
                return fixedAndPercentLabelCaption; 
            } 
            set
            {
                SetPropertyValue(ref fixedAndPercentLabelCaption, value);
            } 
        }

        private bool fixedAndPercentLabelCaptionVisibility;
        /// <summary>
        /// Visibility of fixed value caption and percentage value caption
        /// </summary>
        public bool FixedAndPercentLabelCaptionVisibility 
        {
            get
            {
                return this.fixedAndPercentLabelCaptionVisibility; 
            }
            set
            {
                SetPropertyValue(ref this.fixedAndPercentLabelCaptionVisibility, value);
            }
        }

        /// <summary>
        /// Saved only when error bars are on and the method is Fixed. It is reset to 1 whenever
        /// Fixed or Percentage is selected.
        /// </summary>
        private Double fixedValue;
        /// <summary>
        /// fixed value 
        /// </summary>
        public Double FixedValue
        {
            get
            {
                return this.fixedValue;
            }
            set
            {
                SetPropertyValue(ref this.fixedValue, value);
                this.IsDirty = true;
            }
        }

        private bool fixedValueTextBoxVisibility;
        /// <summary>
        /// Visibility of the fixed value textbox
        /// </summary>
        public bool FixedValueTextBoxVisibility
        {
            get
            {
                return this.fixedValueTextBoxVisibility;
            }
            set
            {
                SetPropertyValue(ref this.fixedValueTextBoxVisibility, value);
            }
        }

        /// <summary>
        /// Saved only with the Percentage method. It is reset to 5 each time that method is
        /// selected.
        /// </summary>
        private double percentValue;
        /// <summary>
        /// Percentage Value
        /// </summary>
        public double PercentValue
        {
            get
            {
                return this.percentValue;
            }
            set
            {
                SetPropertyValue(ref this.percentValue, value);
                this.IsDirty = true;
            }
        }

        private bool percentValueVisibility;
        /// <summary>
        /// Visibility of the Percentage value textbox
        /// </summary>
        public bool PercentValueVisibility
        {
            get
            {
                return this.percentValueVisibility;
            }
            set
            {
                SetPropertyValue(ref this.percentValueVisibility, value);
            }
        }

        #endregion

        private LWRelayCommand deleteReplicateCommand;
        /// <summary>
        /// Command for the delete replicate
        /// </summary>
        public LWRelayCommand DeleteReplicateCommand 
        { 
            get 
            { 
                return this.deleteReplicateCommand; 
            }
            set
            {
                SetPropertyValue(ref this.deleteReplicateCommand, value);
            }
        }

        private LWRelayCommand addReplicateCommand;
        /// <summary>
        /// Command for the add replicate
        /// </summary>
        public LWRelayCommand AddReplicateCommand
        { 
            get 
            { 
                return this.addReplicateCommand; 
            }
            set
            {
                SetPropertyValue(ref this.addReplicateCommand, value);
            }
        }

        private bool customValueTextBoxVisibility;
        /// <summary>
        /// Visibility of the custom value textbox 
        /// </summary>
        public bool CustomValueTextBoxVisibility 
        { 
            get 
            { 
                return this.customValueTextBoxVisibility; 
            }
            set
            {
                SetPropertyValue(ref this.customValueTextBoxVisibility, value);
            }
        }

        private bool selectedReplicateCalculationOnComboVisibility;
        /// <summary>
        /// Visibility of the calculation on combo box
        /// </summary>
        public bool SelectedReplicateCalculationOnComboVisibility 
        { 
            get 
            { 
                return this.selectedReplicateCalculationOnComboVisibility; 
            }
            set
            {
                SetPropertyValue(ref this.selectedReplicateCalculationOnComboVisibility, value);
            }
        }

        private string customValue;
        /// <summary>
        /// Custom value
        /// </summary>
        public string CustomValue 
        { 
            get 
            { 
                return this.customValue; 
            }
            set
            {
                // The base setter stores the incoming text first. The field is then overwritten
                // directly, so an empty or null entry becomes "0" in the value PerformCalculation
                // posts.
                SetPropertyValue(ref this.customValue, value);

                // An empty custom result is taken as zero
                this.customValue = string.IsNullOrEmpty(this.customValue) ? "0" : this.customValue;
                // Recalculates over all non-summary grid rows instead of the graph copies, so
                // dates and analysts of unchecked rows also enter the lists.
                PerformCalculation(string.Empty, string.Empty, null, useGraphReplicates: false);
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Rebuilt by PerformCalculation and SetAnalystAndDate on every call. Entries are unique
        /// and kept in order of first appearance.
        /// </summary>
        private ObservableCollection<DateTime> theReplicateDates;
        /// <summary>
        /// Collection to hold the replicate dates
        /// </summary>
        public ObservableCollection<DateTime> TheReplicateDates 
        {
            get
            {
                return this.theReplicateDates;
            }
            set
            {
                SetPropertyValue(ref this.theReplicateDates, value);
            }
        }

        /// <summary>
        /// Rebuilt like the date list. PerformCalculation may move the matched replicate's analyst
        /// to the end.
        /// </summary>
        private ObservableCollection<string> theOutputAnalysts;
        /// <summary>
        /// Collection to hold the analyst
        /// </summary>
        public ObservableCollection<string> TheOutputAnalysts 
        {
            get
            {
                return this.theOutputAnalysts;
            }
            set
            {
                SetPropertyValue(ref this.theOutputAnalysts, value);
            }
        }

        /// <summary>
        /// Set only for Custom Result and for averages, where the code picks a stamp. With Minimum
        /// or Maximum it keeps its last value.
        /// </summary>
        private string outputReplicateSelectedAnalyst;
        /// <summary>
        /// Output Selected replicate analyst
        /// </summary>
        public string OutputReplicateSelectedAnalyst 
        { 
            get 
            { 
                return this.outputReplicateSelectedAnalyst; 
            }
            set
            {
                SetPropertyValue(ref this.outputReplicateSelectedAnalyst, value);
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Stored as text from DateTime.ToString, in the current culture's default format.
        /// </summary>
        private string outputReplicateSelectedDate;
        /// <summary>
        /// Output Selecte replicate date
        /// </summary>
        public string OutputReplicateSelectedDate 
        { 
            get 
            { 
                return this.outputReplicateSelectedDate; 
            }
            set
            {
                SetPropertyValue(ref this.outputReplicateSelectedDate, value);
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// AddReplicateToGraphCollection replaces this with a new sorted collection whenever it
        /// adds a numeric row. A reference to an earlier instance does not see later changes.
        /// </summary>
        private ObservableCollection<Replicate> theSelectedGraphReplicates;
        /// <summary>
        /// Collection of the selected replicates to display in the grid
        /// </summary>
        public ObservableCollection<Replicate> TheSelectedGraphReplicates 
        {
            get
            {
                return this.theSelectedGraphReplicates;
            }
            set
            {
                SetPropertyValue(ref this.theSelectedGraphReplicates, value);
            }
        }

        private string errorbarGroupBoxCaption;
        /// <summary>
        /// Caption of the error bar group box
        /// </summary>
        public string ErrorbarGroupBoxCaption 
        {   
            get 
            { 
                return this.errorbarGroupBoxCaption; 
            }
            set
            {
                SetPropertyValue(ref this.errorbarGroupBoxCaption, value);
            }
        }

        /// <summary>
        /// Replicate Tab Header Caption
        /// </summary>
        public string ReplicateTabHeaderCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Replicate Audit Tab Header Caption
        /// </summary>
        public string ReplicateAuditTabHeaderCaption
        {
            get;
            set;
        }

        /// <summary>
        /// While true, PerformCalculation and SetAnalystAndDate return at once. The default is
        /// false, so the constructor's own setters already trigger calculations.
        /// </summary>
        public bool IsWindowLoading
        {
            get;
            set;
        }

        private bool allMembersAreChecked;
        /// <summary>
        /// Typically the Header Checkbox, marks that the entire list is being checked.
        /// </summary>
        public bool AllMembersAreChecked
        {
            get
            {
                return this.allMembersAreChecked;
            }
            set
            {
                // Entire list's each member should be the overall of AllMembersAreChecked.
                SetPropertyValue(ref this.allMembersAreChecked, value);
                // Set for the duration of the propagation. ExecuteCheckBoxCommand, if it runs
                // meanwhile, skips its option logic and only rebuilds.
                this.HeaderCheckBoxClicked = true;

                // While ExecuteCheckBoxCommand is running, RowCheckBoxClicked is true and the rows
                // are left alone, so a header change caused by a row click does not overwrite the
                // other rows.
                if (!RowCheckBoxClicked)
                {
                    foreach (Replicate replicate in this.TheReplicateInformation.TheReplicates.TheReplicates)
                    {
                        double numericId = 0;
                        // Same can be the case with Minimum, Maximum, Average
                        // However, even if they are selected, we should exclude.
                        if (double.TryParse(replicate.ID, out numericId))
                        {
                            // Only rows whose ID parses as a number follow the header. Minimum,
                            // Maximum and Average fail the parse and keep their state.
                            replicate.IsChecked = this.allMembersAreChecked;
                        }
                    }
                }

                this.HeaderCheckBoxClicked = false;

                // Decide the option based on replicates checked
                if (TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(true) && (!p.ID.ToUpperInvariant().Equals("MINIMUM")
                   && !p.ID.ToUpperInvariant().Equals("AVERAGE")
                   && !p.ID.ToUpperInvariant().Equals("MAXIMUM"))) != null)
                {
                   // In MDL Range mode the text "Replicates Inside MDL Range" is kept. The
                   // empty-text case below still applies when no real row is checked.
                   if(!SelectMDLRangeReplicateChecked)
                   {
                       if (AllMembersAreChecked)
                       {
                           SelectedReplicateCalculationOn = "All Available Replicates";
                       }
                       else
                       {
                           SelectedReplicateCalculationOn = "Selected Replicates";
                       }
                   }
                }
                else
                {
                    SelectedReplicateCalculationOn = string.Empty;
                }

                // Update the grid data
                this.AddReplicateToGraphCollection();

                this.IsDirty = true;
            }
        }

        // Indicates whether someone clicked the Header.
        public bool HeaderCheckBoxClicked
        {
            get;set;
        }

        // Indicates whether someone clicked the Row.
        public bool RowCheckBoxClicked { get; set; }

        private LWRelayCommand checkBoxCommand;
        /// <summary>
        /// Command for the checkbox control
        /// </summary>
        public LWRelayCommand CheckBoxCommand
        {
            get
            {
                return this.checkBoxCommand;
            }
            set
            {
                SetPropertyValue(ref this.checkBoxCommand, value);
            }
        }

        private LWRelayCommand printButtonCommand;
        /// <summary>
        /// Command for the Print button 
        /// </summary>
        public LWRelayCommand PrintButtonCommand
        {
            get
            {
                return this.printButtonCommand;
            }
            set
            {
                SetPropertyValue(ref this.printButtonCommand, value);
            }
        }

        #region Boundary Line related captions
        
        /// <summary>
        /// Caption for the Boundary Group Box
        /// </summary>
        public string BoundaryGroupBoxCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption for the Minimum Boundary Line 
        /// </summary>
        public string MinimumBoundayLineCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption for the Average Boundary Line 
        /// </summary>
        public string AverageBoundayLineCaption
        {
            get;
            set;
        }

        /// <summary>
        /// Caption for the Maximum Boundary Line 
        /// </summary>
        public string MaximumBoundayLineCaption
        {
            get;
            set;
        }

        #endregion
       
        /// <summary>
        /// To check whether anything is changed.
        /// </summary>
        public bool IsDirty
        {
            // Set true by most settings setters and by every command that changes rows. The
            // constructor clears it first, but its later setters set it again, so a new instance
            // starts dirty. CanExecuteOkReplicateCommand enables OK from it alone.
            get;
            set;
        }

        /// <summary>
        /// Indicates whether the logged in user has Modify Replicate Privilege
        /// </summary>
        public bool Has_MODIFY_REPLICATE_Priv
        {
            // Looked up once in the constructor. It is the only privilege exposed publicly; the
            // others are private fields.
            get;
            set;
        }

        public int NextID
        {
            get;
            internal set;
        }

        public ObservableCollection<AuditInformation> TheAuditInformation
        {
            get;
            set;
        }
        #region Select "AnalyteAnalysis within Spec" related properties

        /// <summary>
        /// Label caption for MDL Range
        /// </summary>
        public string MDLRangeReplicate
        {
            get;
            set;
        }

        private LWRelayCommand chkMDLRangeReplicateCommand;
        /// <summary>
        /// Command for the checkbox of select analyte within MDL range
        /// </summary>
        public LWRelayCommand ChkMDLRangeReplicateCommand 
        { 
            get 
            { 
                return this.chkMDLRangeReplicateCommand; 
            }
            set
            {
                SetPropertyValue(ref this.chkMDLRangeReplicateCommand, value);
            }
        }

        /// <summary>
        /// SelectedReplicateSelectionOption's setter writes this field directly, bypassing the
        /// property. The calculation, message and checkbox code also read the field.
        /// </summary>
        private bool selectMDLRangeReplicateChecked;
        /// <summary>
        /// Flag to indicate whether select replicate within MDL range is selected 
        /// </summary>
        public bool SelectMDLRangeReplicateChecked
        {
            set
            {
                SetPropertyValue(ref this.selectMDLRangeReplicateChecked, value);
            }
            get
            {
                return this.selectMDLRangeReplicateChecked;
            }
        }


        /// <summary>
        /// False only while MDL Range mode is on, as set by ExecuteChkMDLRangeReplicateCommand.
        /// </summary>
        private bool headerCheckBoxEnabled;
        /// <summary>
        /// To enable and disable header checkbox
        /// </summary>
        public bool HeaderCheckBoxEnabled 
        { 
            get 
            { 
                return this.headerCheckBoxEnabled; 
            }
            set
            {
                SetPropertyValue(ref this.headerCheckBoxEnabled, value);
            }
        }

        /// <summary>
        /// A one-shot flag. While it is true, ExecuteCancelCommand skips raising the close event
        /// once and then clears it.
        /// </summary>
        private bool isEscapeMessageAlreadyDisplayed;
        /// <summary>
        /// Tells whether the Esc Message is already Displayed.
        /// </summary>
        public bool IsEscapeMessageAlreadyDisplayed
        {
            set
            {
                this.isEscapeMessageAlreadyDisplayed = value;
            }
            get
            {
                return this.isEscapeMessageAlreadyDisplayed;
            }
        }

        #endregion

        #region Enter Key action

        /// <summary>
        /// List to hold the list of replicate selection options
        /// </summary>
        public List<ReplicateOption> ReplicateSelectionOptions
        {
            // The constructor fills this with "All", "Selected" and "MDL Range". Code looks
            // options up by these exact names, and a name that is missing yields null, which the
            // option setter cannot take.
            get;
            set;
        }

        private ReplicateOption selectedReplicateSelectionOption;
        /// <summary>
        /// Property to hold the selected replicate selection option
        /// </summary>
        public ReplicateOption SelectedReplicateSelectionOption
        {
            get
            {
                return this.selectedReplicateSelectionOption;
            }
            set
            {
                SetPropertyValue(ref this.selectedReplicateSelectionOption, value);

                this.selectMDLRangeReplicateChecked = this.selectedReplicateSelectionOption.Name.Equals("MDL Range");
                // The value must be non-null with a Name. Only "MDL Range" turns MDL mode on; any
                // other name turns it off. The caption changes to match, and
                // ExecuteChkMDLRangeReplicateCommand then re-derives every row's checked and
                // enabled state and rebuilds the graph lists and output.
                if (this.selectMDLRangeReplicateChecked)
                {
                    this.SelectedReplicateGridLabelCaption = I18N.GetLocalText(0, "Analysis will be set from MDL range <range> [Result will be rounded if applicable]");
                }
                else
                {
                    this.SelectedReplicateGridLabelCaption = I18N.GetLocalText(0, "Analysis will be set to [Result will be rounded if applicable]");
                }
                //MVVM Change
                this.ExecuteChkMDLRangeReplicateCommand();
            }
        }

        private string enterKeyAction;
        /// <summary>
        /// Property to hold the action on pressing the Enter Key
        /// </summary>
        public string EnterKeyAction
        {
            get
            {
                return this.enterKeyAction;
            }
            set
            {
                SetPropertyValue(ref this.enterKeyAction, value);

                // A null or empty value leaves both radio flags as they were.
                if (!String.IsNullOrEmpty(this.enterKeyAction))
                {
                 
                    // Enum.Parse is case-sensitive here and throws ArgumentException for a name
                    // that is not an EnterKeyActions member. A valid member other than Right or
                    // Down clears both flags.
                    this.RightOptionSelected = EnterKeyActions.Right == (EnterKeyActions)Enum.Parse(typeof(EnterKeyActions), this.enterKeyAction);
                    this.DownOptionSelected = EnterKeyActions.Down == (EnterKeyActions)Enum.Parse(typeof(EnterKeyActions), this.enterKeyAction);
                }
            }
        }

        /// <summary>
        /// Label Caption for the Enter Key action option
        /// </summary>
        public string EnterKeyActionLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Caption for the Right Radio Option
        /// </summary>
        public string RightRadioOptionLabel
        {
            get;
            set;
        }

        /// <summary>
        /// Caption for the Down Radio Option
        /// </summary>
        public string DownRadioOptionLabel
        {
            get;
            set;
        }

        private bool rightOptionSelected;
        /// <summary>
        /// Property to hold whether the right option is selected 
        /// </summary>
        public bool RightOptionSelected
        {
            get
            {
                return this.rightOptionSelected;
            }
            set
            {
                SetPropertyValue(ref this.rightOptionSelected, value);
                this.IsDirty = true;
            }
        }

        private bool downOptionSelected;
        /// <summary>
        /// Property to hold whether the down option is selected
        /// </summary>
        public bool DownOptionSelected
        {
            get
            {
                return this.downOptionSelected;
            }
            set
            {
                SetPropertyValue(ref this.downOptionSelected, value);
                this.IsDirty = true;
            }
        }

        #endregion

        #region Permisssions

        /// <summary>
        /// Set only in the constructor from privilege lookups. The add and delete privileges gate
        /// their commands; the two posting privileges only decide which warnings appear.
        /// </summary>
        bool hasAddReplicatePriv;
        bool hasDeleteReplicatePriv;
        bool has_Post_Violated_Result_Priv;
        bool has_Post_Result_With_Null_Priv;
            
        #endregion

        #region Notification Message Text

        /// <summary>
        /// Label Caption for the Base MDL
        /// </summary>
        public string BaseMDLLabelCaption
        {
            get;
            set;
        }

        #endregion

        #region "Message Control Visibility"

        /// <summary>
        /// Reset to false at the start of each PerformCalculation. DisplayMessage and
        /// PerformCalculation's empty-output branch set it to true.
        /// </summary>
        private bool toolTipVisibility;
        public bool ToolTipVisibility
        {
            set
            {
                SetPropertyValue(ref this.toolTipVisibility, value);
            }
            get
            {
                return this.toolTipVisibility;
            }
        }

        private string toolTipMessage;
        public string ToolTipMessage
        {
            set
            {
                SetPropertyValue(ref this.toolTipMessage, value);
            }
            get
            {
                return this.toolTipMessage;
            }
        }
        /// <summary>
        /// Tells whether Spec Validation is Done on when this viewModel was first Initialized.
        /// </summary>
        public bool DoSpecification
        {
            // Read by ValidateSpecs on every call. When false, no specs are loaded and every
            // violation code is 0.
            set;
            get;
        }

        #endregion

        #region "Private Memebers"

        /// <summary>
        /// List to hold the trend line type
        /// </summary>
        private Dictionary<string, Infragistics.Controls.Charts.TrendLineType> dicTrendLineMappings = new Dictionary<string, Infragistics.Controls.Charts.TrendLineType>()
                                                        {
                                                            {"Linear", Infragistics.Controls.Charts.TrendLineType.LinearFit }, 
                                                            {"Exponential", Infragistics.Controls.Charts.TrendLineType.ExponentialFit },
                                                            {"Logarithmic", Infragistics.Controls.Charts.TrendLineType.LogarithmicFit }, 
                                                            {"Polynomial", Infragistics.Controls.Charts.TrendLineType.QuadraticFit },
                                                            {"Power", Infragistics.Controls.Charts.TrendLineType.PowerLawFit }, 
                                                            {"Simple Average",  Infragistics.Controls.Charts.TrendLineType.SimpleAverage },
                                                            {"Exponential Average", Infragistics.Controls.Charts.TrendLineType.ExponentialAverage },
                                                            {"Modified Average", Infragistics.Controls.Charts.TrendLineType.ModifiedAverage },
                                                            {"Cumulative Average",  Infragistics.Controls.Charts.TrendLineType.CumulativeAverage },
                                                            {"Weighted Average", Infragistics.Controls.Charts.TrendLineType.WeightedAverage }
                                                        };

        /// <summary>
        /// The Spec Eng's Object
        /// </summary>
        private SIMC theSIMC;

        #endregion

        #region Replicate Grid Message Text

        /// <summary>
        /// Built once in the constructor from localized texts. DisplayMessage stacks the null and
        /// violation lines under messageHeading, while GetToolTipMessage returns the bare lines.
        /// </summary>
        private string nullReplicateValueMessage;
        private string violatedReplicateValueMessage;
        private string mdlRangeMessage;
        private string messageHeading;

        #endregion

        /// <summary>
        /// Provides Rounding Engine's implementation
        /// </summary>
        private LWRoundOffCalculation theRoundingEngine;

        #endregion

        #region "Methods"

        /// <summary>
        /// Returns the current tooltip text, or computes one when it is empty without storing it.
        /// Each later check overwrites an earlier one, so the MDL-range note beats the violation
        /// line, which beats the null line. It needs output row 0, and it reads the saved
        /// MethodAppliedOn that GenerateXmlData writes instead of the live MDL mode.
        /// </summary>
        public string GetToolTipMessage()
        {
             string tempToolTipMessage = this.toolTipMessage;
            
                if (string.IsNullOrEmpty(this.toolTipMessage))
                {
                    if (!has_Post_Result_With_Null_Priv)
                    {
                        // Here one checked row without a result is enough. DisplayMessage also
                        // requires a checked row that has a result.
                        Replicate replicateWithoutResult = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(true) && string.IsNullOrEmpty(p.Result));

                        if (replicateWithoutResult != null)
                        {
                            tempToolTipMessage = this.nullReplicateValueMessage;
                        }
                    }

                    if (!has_Post_Violated_Result_Priv)
                    {
                        if (!string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) && string.IsNullOrEmpty(this.toolTipMessage))
                        {

                            if ((!string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) ? Convert.ToInt32(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) : 0) > 0)
                            {
                                tempToolTipMessage = this.violatedReplicateValueMessage;
                            }
                        }
                    }

                    // MethodAppliedOn must be non-null for this comparison.
                    if (TheReplicateInformation.TheProcessingInformation.TheOutput.MethodAppliedOn.Equals(ReplicateSelectionOption.MDL_RANGE.ToString()))
                    {
                        if (string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Result))
                        {
                            if ((!string.IsNullOrEmpty(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) ? Convert.ToInt32(TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolType) : 0) == 0)
                            {
                                tempToolTipMessage = this.mdlRangeMessage;
                            }
                        }
                    }
                }

                return tempToolTipMessage;
        }

        /// <summary>
        /// Scales the Y axis and the boundary values from the graph copies, treating an empty
        /// result as 0. For results 3.4 and 7.9: the padded minimum 1.4 becomes 1, the padded
        /// maximum is 9.9, the interval is Ceiling(8.9 / 25) = 1, the axis runs 1 to 10, and the
        /// boundaries are 3.4, 5.65 and 7.9.
        /// </summary>
        internal void DrawGraph()
        {
            if (this.TheSelectedGraphReplicates.Count > 0)
            {
                // Convert.ToInt32 rounds to the nearest whole number, with halves going to the
                // even one, so the padded minimum is whole. The padded maximum keeps its fraction
                // for the interval.
                double minNumericResult = Convert.ToInt32(this.TheSelectedGraphReplicates.Min(p => Convert.ToDouble(string.IsNullOrEmpty(p.Result) ? "0" : p.Result)) - 2);
                double maxNumericResult = this.TheSelectedGraphReplicates.Max(p => Convert.ToDouble(string.IsNullOrEmpty(p.Result) ? "0" : p.Result)) + 2;
                
                // When the padded maximum is negative, the interval keeps its previous value.
                if (maxNumericResult >= 0)
                {
                    YAxisInterval = Convert.ToInt32(Math.Ceiling((maxNumericResult - minNumericResult) / 25.0f));
                }

                this.YAxisMinValue = Convert.ToInt32(this.TheSelectedGraphReplicates.Min(p => Convert.ToDouble(string.IsNullOrEmpty(p.Result) ? "0" : p.Result)) -2);
                this.YAxisMaxValue = Convert.ToInt32(this.TheSelectedGraphReplicates.Max(p => Convert.ToDouble(string.IsNullOrEmpty(p.Result) ? "0" : p.Result)) + 2);

                // Large ranges get one more interval of headroom. For results 100 and 300 the axis
                // runs 98 to 302 with interval Ceiling(204 / 25) = 9. Since 302 / 25 = 12.08
                // exceeds 9, the maximum becomes 311.
                if (this.YAxisMaxValue / 25 > (this.YAxisInterval))
                {
                    this.YAxisMaxValue = this.YAxisMaxValue + this.YAxisInterval;
                }
                
                this.BoundaryMinValue = this.TheSelectedGraphReplicates.Min(p => Convert.ToDouble(string.IsNullOrEmpty(p.Result) ? "0" : p.Result));
                this.BoundaryAvgValue = this.TheSelectedGraphReplicates.Average(p => Convert.ToDouble(string.IsNullOrEmpty(p.Result) ? "0" : p.Result));
                this.BoundaryMaxValue = this.TheSelectedGraphReplicates.Max(p => Convert.ToDouble(string.IsNullOrEmpty(p.Result) ? "0" : p.Result));
            }
            else
            {
                // An empty graph gets a fixed axis from 0 to 10, and the boundaries move to -10,
                // below the visible range.
                this.YAxisMinValue = 0;
                this.YAxisMaxValue = 10;

                this.BoundaryMinValue = -10;
                this.BoundaryAvgValue = -10;
                this.BoundaryMaxValue = -10;
            }
        }

        /// <summary>
        /// Keeps the Minimum, Maximum and Average summary rows in step with the numeric results of
        /// all real rows, checked or not. Values are compared as decimals, optionally rounded, and
        /// written back as text. Each summary row then copies date, comment, analyst, MDL and
        /// dilution from the first real row whose result text equals the unrounded value. It does
        /// nothing when the list is missing or empty.
        /// </summary>
        public void RefreshMinMaxAverageRows()
        {
            if (this.TheReplicateInformation != null
                && this.TheReplicateInformation.TheReplicates != null
                && this.TheReplicateInformation.TheReplicates.TheReplicates != null
                && this.TheReplicateInformation.TheReplicates.TheReplicates.Count > 0)
            {
                List<decimal> tempResults = new List<decimal>();

                decimal result = 0;

                string minresult = string.Empty;
                string maxResult = string.Empty;
                string averageResult = string.Empty;

                string min_unformatted = string.Empty;
                string max_unformatted = string.Empty;
                string average_unformatted = string.Empty;

                // Get the Min, Max, Average only for the valid numeric values.

                foreach (Replicate replicate in this.TheReplicateInformation.TheReplicates.TheReplicates)
                {
                    // Summary rows are skipped so they never feed their own statistics. Results
                    // that do not parse as decimal are ignored.
                    if (!string.IsNullOrEmpty(replicate.Result) && !replicate.ID.ToUpperInvariant().Equals("MINIMUM") && !replicate.ID.ToUpperInvariant().Equals("MAXIMUM") && !replicate.ID.ToUpperInvariant().Equals("AVERAGE"))
                    {
                        if (decimal.TryParse(replicate.Result, out result))
                        {
                            tempResults.Add(result);
                        }
                    }
                }

                // With no numeric result the three strings stay empty: the rows are still created
                // or blanked, and the metadata step below is skipped.
                if (tempResults.Count > 0)
                {
                    min_unformatted = Convert.ToString(tempResults.Min());
                    max_unformatted = Convert.ToString(tempResults.Max());
                    average_unformatted = Convert.ToString(tempResults.Average());

                    // The unrounded strings are kept apart because the metadata match below
                    // compares row text with the unrounded value.
                    minresult = min_unformatted;
                    maxResult = max_unformatted;
                    averageResult = average_unformatted;

                    // Round off Min, Max and Average
                    Dictionary<string, string> inputMap = new Dictionary<string, string> { { "RMDL", this.TheReplicateInformation.BaseMDL }, { "RPQL", string.Empty } };

                    // Rounding uses the analysis BaseMDL as "RMDL" for all three values and runs
                    // only when ROUND_CALCULATED_RESULTS is on.
                    if (theRoundingEngine.TheRoundOffDefaults.ROUND_CALCULATED_RESULTS)
                    {
                        decimal calculatedResult;

                        if (decimal.TryParse(min_unformatted, out calculatedResult))
                        {
                          
                            minresult =
                                theRoundingEngine.GetFormattedResult(
                                        this.TheReplicateInformation.SampNo,
                                        this.TheReplicateInformation.Acode,
                                        this.TheReplicateInformation.Analyte, 
                                        min_unformatted, 
                                        inputMap);
                        }

                        if (decimal.TryParse(max_unformatted, out calculatedResult))
                        {
                            maxResult =
                                theRoundingEngine.GetFormattedResult(
                                        this.TheReplicateInformation.SampNo, 
                                        this.TheReplicateInformation.Acode, 
                                        this.TheReplicateInformation.Analyte,
                                        max_unformatted, 
                                        inputMap);
                        }

                        if (decimal.TryParse(average_unformatted, out calculatedResult))
                        {
                            averageResult =
                                theRoundingEngine.GetFormattedResult(
                                        this.TheReplicateInformation.SampNo, 
                                        this.TheReplicateInformation.Acode,
                                        this.TheReplicateInformation.Analyte, 
                                        average_unformatted,
                                        inputMap);
                        }
                    }
                }

                // New summary rows are appended to the end of the list in the order Minimum,
                // Maximum, Average. ExecuteAddReplicateCommand depends on this order when it
                // inserts new rows at Minimum's index.
                Replicate minimumRecord = this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.ToUpperInvariant().Equals("MINIMUM"));
                if (minimumRecord == null)
                {
                    minimumRecord = new Replicate()
                    {
                        ID = "Minimum",
                        Comment = "N/A",
                        Analyst = LogonInfo.UserInitials,
                        ReplicateDate = DateTime.Now,
                        Result = minresult
                    };

                    this.TheReplicateInformation.TheReplicates.TheReplicates.Add(minimumRecord);
                }
                else
                {
                    minimumRecord.Result = minresult;
                }

                Replicate maximumRecord = this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.ToUpperInvariant().Equals("MAXIMUM"));
                if (maximumRecord == null)
                {
                    maximumRecord = new Replicate()
                    {
                        ID = "Maximum",
                        Comment = "N/A",
                        Analyst = LogonInfo.UserInitials,
                        ReplicateDate = DateTime.Now,
                        Result = maxResult
                    };
                    this.TheReplicateInformation.TheReplicates.TheReplicates.Add(maximumRecord);
                }
                else
                {
                    maximumRecord.Result = maxResult;
                }

                Replicate averageRecord = this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.ToUpperInvariant().Equals("AVERAGE"));
                if (averageRecord == null)
                {
                    averageRecord = new Replicate()
                    {
                        ID = "Average",
                        Comment = "N/A",
                        Analyst = LogonInfo.UserInitials,
                        ReplicateDate = DateTime.Now,
                        Result = averageResult
                    };

                    this.TheReplicateInformation.TheReplicates.TheReplicates.Add(averageRecord);
                }
                else
                {
                    averageRecord.Result = averageResult;
                }

                // For example, results "2", "4" and "5" give a minimum of 2 and a maximum of 5;
                // each matches a row, so that row's metadata is copied. The average
                // 3.6666666666666666666666666667 matches no row and takes the fallback values.
                if (!string.IsNullOrEmpty(minresult))
                {
                    Replicate updateRecord = this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.Result.Equals(min_unformatted) && (!p.ID.ToUpperInvariant().Equals("MINIMUM") && !p.ID.ToUpperInvariant().Equals("AVERAGE") && !p.ID.ToUpperInvariant().Equals("MAXIMUM")));
                    if (updateRecord != null)
                    {
                        minimumRecord.ReplicateDate = updateRecord.ReplicateDate;
                        minimumRecord.Comment = updateRecord.Comment;
                        minimumRecord.Analyst = updateRecord.Analyst;
                        minimumRecord.MDL = updateRecord.MDL;
                        minimumRecord.DilutionFactor = updateRecord.DilutionFactor;
                    }
                    else
                    {
                        // An unmatched minimum gets the current user and time and an empty MDL and
                        // dilution. An unmatched average falls back to BaseMDL and "1" instead.
                        minimumRecord.ReplicateDate = DateTime.Now;
                        minimumRecord.Comment = "N/A";
                        minimumRecord.Analyst = LogonInfo.UserInitials;
                        minimumRecord.MDL = string.Empty;
                        minimumRecord.DilutionFactor = string.Empty;
                    }
                }

                if (!string.IsNullOrEmpty(averageResult))
                {
                    Replicate updateRecord = this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.Result.Equals(average_unformatted) && (!p.ID.ToUpperInvariant().Equals("MINIMUM") && !p.ID.ToUpperInvariant().Equals("AVERAGE") && !p.ID.ToUpperInvariant().Equals("MAXIMUM")));
                    if (updateRecord != null)
                    {
                        averageRecord.ReplicateDate = updateRecord.ReplicateDate;
                        averageRecord.Comment = updateRecord.Comment;
                        averageRecord.Analyst = updateRecord.Analyst;
                        averageRecord.MDL = updateRecord.MDL;
                        averageRecord.DilutionFactor = updateRecord.DilutionFactor;
                    }
                    else
                    {
                        averageRecord.ReplicateDate = DateTime.Now;
                        averageRecord.Comment = "N/A";
                        averageRecord.Analyst = LogonInfo.UserInitials;
                        averageRecord.MDL = this.TheReplicateInformation.BaseMDL;
                        averageRecord.DilutionFactor = "1";
                    }
                }

                if (!string.IsNullOrEmpty(maxResult))
                {
                    Replicate updateRecord = this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.Result.Equals(max_unformatted) && (!p.ID.ToUpperInvariant().Equals("MINIMUM") && !p.ID.ToUpperInvariant().Equals("AVERAGE") && !p.ID.ToUpperInvariant().Equals("MAXIMUM")));
                    if (updateRecord != null)
                    {
                        maximumRecord.ReplicateDate = updateRecord.ReplicateDate;
                        maximumRecord.Comment = updateRecord.Comment;
                        maximumRecord.Analyst = updateRecord.Analyst;
                        maximumRecord.MDL = updateRecord.MDL;
                        maximumRecord.DilutionFactor = updateRecord.DilutionFactor;
                    }
                    else
                    {
                        maximumRecord.ReplicateDate = DateTime.Now;
                        maximumRecord.Comment = "N/A";
                        maximumRecord.Analyst = LogonInfo.UserInitials;
                        maximumRecord.MDL = string.Empty;
                        maximumRecord.DilutionFactor = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Checks one result against the specs for the given location, sample, analysis and analyte
        /// and returns the violation code. It returns 0 when DoSpecification is off, when
        /// validation does not succeed, or when no violation value comes back.
        /// </summary>
        internal int ValidateSpecs(string locCode, string sampNo, string acode, string analyte, string result)
        {
            int violType = 0;
            if (DoSpecification)
            {
                string violValue = string.Empty;
                // A result list with a single entry is validated, so TheResultList[0] below is
                // that entry.
                ElroVel.Result tempResult = new ElroVel.Result();
                SampleSpecs sampleSpecs = new SampleSpecs(this.theSIMC.TheConnection);
                // The flag is copied from the static SIMC setting of the same name.
                sampleSpecs.Use_62_Platform = SIMC.use_62_platform;
                tempResult.ACODE = acode;
                tempResult.ANALYTE = analyte;
                tempResult.SAMPNO = sampNo;
                tempResult.RESULT = result;
                sampleSpecs.TheResultList.Add(tempResult);
                violType = 0;
                // The spec table is rebuilt from the database on every call, so each checked
                // replicate loads its specs again.
                System.Data.DataTable theSpecTable = GenerateSampleSpecDataTable(locCode, sampNo, acode, analyte);

                if (sampleSpecs.Validate(theSpecTable))
                {
                    if (sampleSpecs.TheResultList[0].VIOLVALUE != null)
                    {
                        //Type:  0=OK, 1=MIN, 2=MIN_WARN, 3=MAX, 4=MAX_WARN, 5=MINMAX? 6=TARGET 
                        violType = sampleSpecs.TheResultList[0].VIOLTYPE;
                    }
                }
            }
            return violType;
        }

        /// <summary>
        /// Dynamically generates the Sample Spec Data Table since its being referred by Spec Engine
        /// </summary>
        /// <param name="locCode"></param>
        /// <param name="sampNo"></param>
        /// <param name="acode"></param>
        /// <param name="analyte"></param>
        /// <returns></returns>
        private DataTable GenerateSampleSpecDataTable(string locCode, string sampNo, string acode, string analyte)
        {
            //Type:  0=OK, 1=MIN, 2=MIN_WARN, 3=MAX, 4=MAX_WARN, 5=MINMAX? 6=TARGET  
            List<string> specNames = new List<string>() { "LSPEC", "USPEC", "TARGET", "UWARN", "LWARN" };

            // The columns are added without a type, so they default to string and the numeric spec
            // values are stored as text.
            DataTable returnTable = new DataTable("SAMPLESPECS");
            try
            {
                returnTable.Columns.Add("SPECNAME");
                returnTable.Columns.Add("ANALYSISCODE");
                returnTable.Columns.Add("ANALYTENAME");
                returnTable.Columns.Add("NUMVALUE1");
                returnTable.Columns.Add("NUMVALUE2");
                returnTable.Columns.Add("TEXTVALUE");

                // Specs are loaded for the sample, location, analysis and analyte with the user
                // and connection of theSIMC.
                LWSIMCServer.ResultSpecs theResultSpecs = new LWSIMCServer.ResultSpecs(sampNo, locCode, acode, analyte, this.theSIMC.TheUserInfo, this.theSIMC.TheConnection);
                theResultSpecs.Load();

                foreach (LWSIMCServer.ResultSpec tempResultSpec in theResultSpecs)
                {
                    // Only the five listed spec names are copied; other specs for the analyte are
                    // ignored.
                    if (specNames.Contains(tempResultSpec.SpecName))
                    {
                        DataRow tempRow = returnTable.NewRow();
                        tempRow["SPECNAME"] = tempResultSpec.SpecName;
                        tempRow["ANALYSISCODE"] = acode;
                        tempRow["ANALYTENAME"] = analyte;
                        tempRow["NUMVALUE1"] = tempResultSpec.NumValue1;
                        tempRow["NUMVALUE2"] = tempResultSpec.NumValue2;
                        tempRow["TEXTVALUE"] = tempResultSpec.TextValue;

                        returnTable.Rows.Add(tempRow);
                    }
                }
            }
            catch (Exception exception)
            {

                // A failure is logged and the table built so far is returned, so validation runs
                // against whatever rows were added before the failure.
                LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.TRACE.ToString());
            }
            return returnTable;
        }

        /// <summary>
        /// Syncs SelectedReplicateList and TheSelectedGraphReplicates with the grid's checked
        /// flags, then redraws and recalculates. Every checked row, summary rows included, enters
        /// SelectedReplicateList. Only checked rows whose ID and result both parse as numbers get a
        /// graph copy. Unchecked rows leave both lists.
        /// </summary>
        public void AddReplicateToGraphCollection()
        {
            foreach (Replicate theReplicate in TheReplicateInformation.TheReplicates.TheReplicates)
            {
                if (theReplicate.IsChecked)
                {
                    // The grid row itself is stored, matched by ID, so later edits to the row show
                    // through this list.
                    if (SelectedReplicateList.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)) == null)
                    {
                        SelectedReplicateList.Add(theReplicate);
                    }

                    double tempResult = 0;
                    if (double.TryParse(theReplicate.ID, out tempResult) && double.TryParse(theReplicate.Result, out tempResult))
                    {
                        // An existing copy is kept, so its fields change only through the analyst
                        // and date edit paths or RecalculateReplicateMDL.
                        if (this.TheSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)) == null)
                        {
                            this.TheSelectedGraphReplicates.Add(new Replicate()
                            {
                                ID = theReplicate.ID,
                                Result = theReplicate.Result,
                                Comment = theReplicate.Comment,
                                Analyst = theReplicate.Analyst,
                                ReplicateDate = theReplicate.ReplicateDate,
                                ViolType = theReplicate.ViolType,
                                ViolValue = theReplicate.ViolValue,
                                MDL = theReplicate.MDL,
                                DilutionFactor = theReplicate.DilutionFactor
                            });
                        }

                        // The collection is rebuilt sorted by integer ID each time a numeric row
                        // is seen, so the chart plots replicates in ID order. IDs must be valid
                        // for Convert.ToInt32.
                        TheSelectedGraphReplicates = new ObservableCollection<Replicate>(this.TheSelectedGraphReplicates.OrderBy(p => Convert.ToInt32(p.ID)));
                    }
                    else if (this.TheSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)) != null)
                    {
                        // A checked row whose result became empty or non-numeric is taken off the
                        // graph but stays in SelectedReplicateList.
                        this.TheSelectedGraphReplicates.Remove(this.TheSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)));
                    }
                }
                else
                {
                    if (this.TheSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)) != null)
                    {
                        this.TheSelectedGraphReplicates.Remove(this.TheSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)));
                    }

                    if (SelectedReplicateList.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)) != null)
                    {
                        SelectedReplicateList.Remove(SelectedReplicateList.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)));
                    }
                }
            }

            // Always redraws and recalculates, so every caller of this method triggers a full
            // PerformCalculation over the graph copies.
            DrawGraph();
            PerformCalculation();
        }

        /// <summary>
        /// Maps a polynomial order to a chart fit: 2 quadratic, 3 cubic, 4 quartic, 5 quintic. Any
        /// other number, such as 1 or 7, falls back to QuadraticFit.
        /// </summary>
        private Infragistics.Controls.Charts.TrendLineType SetTrendLinePolynomialMethod(int selectedPolynomialOrder)
        {
            Infragistics.Controls.Charts.TrendLineType selectedTrendType = Infragistics.Controls.Charts.TrendLineType.QuadraticFit;
            if (selectedPolynomialOrder.Equals(2))
            {
                selectedTrendType = Infragistics.Controls.Charts.TrendLineType.QuadraticFit;
            }
            else if (selectedPolynomialOrder.Equals(3))
            {
                selectedTrendType = Infragistics.Controls.Charts.TrendLineType.CubicFit;
            }
            else if (selectedPolynomialOrder.Equals(4))
            {
                selectedTrendType = Infragistics.Controls.Charts.TrendLineType.QuarticFit;
            }
            else if (selectedPolynomialOrder.Equals(5))
            {
                selectedTrendType = Infragistics.Controls.Charts.TrendLineType.QuinticFit;
            }

            return selectedTrendType;
        }
        /// <summary>
        /// Sets each real row's MDL to the base MDL times its dilution, separately for grid rows
        /// and graph copies because they are different objects. A base of "0.5" with dilution "10"
        /// gives "5". If either value fails to parse as a positive number, as with "&lt;0.5" or a
        /// dilution of "0", the base text is copied unchanged. Summary rows keep their MDL.
        /// </summary>
        public void RecalculateReplicateMDL(string currentBaseMDL)
        {
            foreach (Replicate theReplicate in TheReplicateInformation.TheReplicates.TheReplicates)
            {
                if (!theReplicate.ID.ToUpperInvariant().Equals("MINIMUM") && !theReplicate.ID.ToUpperInvariant().Equals("AVERAGE") && !theReplicate.ID.ToUpperInvariant().Equals("MAXIMUM"))
                {
                    double doubleBaseMDL = 0;
                    double doubleDilFactor = 0;
                    string compositeMDL = string.Empty;
                    double.TryParse(currentBaseMDL, out doubleBaseMDL);
                    double.TryParse(theReplicate.DilutionFactor, out doubleDilFactor);
                    if (doubleBaseMDL > 0 && doubleDilFactor > 0)
                    {
                        compositeMDL = Convert.ToString(doubleBaseMDL * doubleDilFactor);
                    }
                    else
                    {
                        compositeMDL = currentBaseMDL;
                    }
                    theReplicate.MDL = compositeMDL;
                }
            }

            foreach (Replicate theSelectedGraphReplicate in TheSelectedGraphReplicates)
            {
                if (!theSelectedGraphReplicate.ID.ToUpperInvariant().Equals("MINIMUM") && !theSelectedGraphReplicate.ID.ToUpperInvariant().Equals("AVERAGE") && !theSelectedGraphReplicate.ID.ToUpperInvariant().Equals("MAXIMUM"))
                {
                    double doubleBaseMDL = 0;
                    double doubleDilFactor = 0;
                    string compositeMDL = string.Empty;
                    double.TryParse(currentBaseMDL, out doubleBaseMDL);
                    double.TryParse(theSelectedGraphReplicate.DilutionFactor, out doubleDilFactor);
                    if (doubleBaseMDL > 0 && doubleDilFactor > 0)
                    {
                        compositeMDL = Convert.ToString(doubleBaseMDL * doubleDilFactor);
                    }
                    else
                    {
                        compositeMDL = currentBaseMDL;
                    }
                    theSelectedGraphReplicate.MDL = compositeMDL;

                }
            }
        }

        /// <summary>
        /// Raises the close event with IsOkButtonClicked false unless the escape flag is set.
        /// Exceptions from handlers are logged instead of thrown.
        /// </summary>
        public void ExecuteCancelCommand()
        {
            try
            {
                if (!this.isEscapeMessageAlreadyDisplayed)
                {
                    object sender = null;
                    ReplicateMgmtFormEventArgs eArgs = new ReplicateMgmtFormEventArgs();
                    eArgs.IsOkButtonClicked = false;

                    if (this.CloseReplicatMgmtForm != null)
                    {
                        this.CloseReplicatMgmtForm(sender, eArgs);
                    }
                }

                // Cleared in both cases, so the flag suppresses exactly one cancel.
                this.isEscapeMessageAlreadyDisplayed = false;
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.TRACE.ToString());
            }
        }

        /// <summary>
        /// Needs a non-empty SelectedReplicateList and the DELETE_REPLICATE privilege. Checked rows
        /// without numeric results are in that list too, so they can be deleted.
        /// </summary>
        public bool CanExecuteDeleteReplicateCommand(object parameter)
        {
            if (this.SelectedReplicateList.Count > 0 && hasDeleteReplicatePriv)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Depends only on the ADD_REPLICATE privilege read in the constructor.
        /// </summary>
        public bool CanExecuteAddReplicateCommand(object parameter)
        {
            if (hasAddReplicatePriv)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// OK is enabled by IsDirty alone.
        /// </summary>
        public bool CanExecuteOkReplicateCommand(object parameter)
        {
            if (this.IsDirty)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Raises the close event with IsOkButtonClicked true and does nothing else. Exceptions
        /// from handlers are logged.
        /// </summary>
        public void ExecuteOkCommand()
        {
            try
            {
                object sender = null;
                ReplicateMgmtFormEventArgs eArgs = new ReplicateMgmtFormEventArgs();
                eArgs.IsOkButtonClicked = true;

                if (this.CloseReplicatMgmtForm != null)
                {
                    this.CloseReplicatMgmtForm(sender, eArgs);
                }
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.TRACE.ToString());
            }
        }

        /// <summary>
        /// Copies the window state into TheReplicateInformation through GenerateXmlData and returns
        /// its XML.
        /// </summary>
        public string GenerateXmlFromObject()
        {
            string xmlValue = string.Empty;
            this.GenerateXmlData();
            return this.TheReplicateInformation.SaveAsXml();
        }
        /// <summary>
        /// The same as the parameterless version, with the audit reason passed on to SaveAsXml.
        /// </summary>
        public string GenerateXmlFromObject(string auditReason)
        {
            string xmlValue = string.Empty;
            this.GenerateXmlData();
            return this.TheReplicateInformation.SaveAsXml(auditReason);
        }

        /// <summary>
        /// Writes the window state back into TheReplicateInformation.TheProcessingInformation:
        /// chart series, boundary and error bar settings, the graph replicates, the output method
        /// and scope, and copies of the summary rows. Each list it fills is cleared first, so
        /// repeated calls do not pile up entries.
        /// </summary>
        private void GenerateXmlData()
        {
            TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses.Clear();
            // Series 1 is always saved. Its period field holds the polynomial order for Polynomial
            // and the selected period otherwise, so Polynomial with order 3 saves 3 and Simple
            // Average with period 4 saves 4.
            TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses.Add(new Series() { ID = 1, TheTrendLineType = selectedFirstTrendLineType, TrendLinePeriod = selectedFirstTrendLineType.Equals("Polynomial") ? firstSelectedPolynomialOrder : selectedFirstTrendLinePeriod }); ;
            // Series 2 exists in the saved data only while the second trend line is drawn.
            if (this.isDrawSecondTrendLine)
            {
                TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses.Add(new Series() { ID = 2, TheTrendLineType = selectedSecondTrendLineType, TrendLinePeriod = selectedSecondTrendLineType.Equals("Polynomial") ? secondSelectedPolynomialOrder : selectedSecondTrendLinePeriod });
            }
            TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.ShowBoundaryLines = isDrawBoudaryLines;
            TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.ShowErrorBar = isShowErrorBars;
            // Fixed and Percentage save their number. Standard Deviation and Standard Error save
            // only the method name and leave any earlier Value in place.
            if (isShowErrorBars)
            {
                if (selectedErrorBarMethod.Equals("Fixed"))
                {
                    TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.CalculationMethod = selectedErrorBarMethod;
                    TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.Value = fixedValue;
                }
                else if (selectedErrorBarMethod.Equals("Percentage"))
                {
                    TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.CalculationMethod = selectedErrorBarMethod;
                    TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.Value = percentValue;
                }
                else
                {
                    TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.CalculationMethod = selectedErrorBarMethod;
                }
            }

            // Selected replicates are saved from the graph copies, so checked rows with empty or
            // text results are not saved here. A missing violation code is saved as "0".
            TheReplicateInformation.TheProcessingInformation.TheSelectedReplicates.TheReplicates.Clear();
            foreach (Replicate replicate in theSelectedGraphReplicates)
            {
                TheReplicateInformation.TheProcessingInformation.TheSelectedReplicates.TheReplicates.Add(new Replicate() { ID = replicate.ID, Result = replicate.Result, Analyst = replicate.Analyst, Comment = replicate.Comment, ReplicateDate = replicate.ReplicateDate,
                    ViolType = string.IsNullOrEmpty(replicate.ViolType) ? "0" : replicate.ViolType, ViolValue = replicate.ViolValue
                });
            }

            //Outputs - Method - Based on selecte radio button decide the method and set the custom value and replicates on
            if (selectedReplicateMethod.Equals("Minimum Replicate Captured"))
            {
                // The three capture names are stored as MIN, AVERAGE and MAX; anything else is
                // stored as Custom Result.
                TheReplicateInformation.TheProcessingInformation.TheOutput.Method = "MIN";
            }
            else if (selectedReplicateMethod.Equals("Average Replicate Captured"))
            {
                TheReplicateInformation.TheProcessingInformation.TheOutput.Method = "AVERAGE";
            }
            else if (selectedReplicateMethod.Equals("Maximum Replicate Captured"))
            {
                TheReplicateInformation.TheProcessingInformation.TheOutput.Method = "MAX";
            }
            else
            {
                TheReplicateInformation.TheProcessingInformation.TheOutput.Method = "Custom Result";
            }

            // The scope comes from the option name. Any name other than "All" or "MDL Range" is
            // saved as SELECTED.
            if (SelectedReplicateSelectionOption.Name.Equals("All"))
            {
                this.TheReplicateInformation.TheProcessingInformation.TheOutput.MethodAppliedOn = ReplicateSelectionOption.ALL_REPLICATES.ToString();
            }
            else if (SelectedReplicateSelectionOption.Name.Equals("MDL Range"))
            {
                this.TheReplicateInformation.TheProcessingInformation.TheOutput.MethodAppliedOn = ReplicateSelectionOption.MDL_RANGE.ToString();
            }
            else
            {
                this.TheReplicateInformation.TheProcessingInformation.TheOutput.MethodAppliedOn = ReplicateSelectionOption.SELECTED.ToString();
            }

            //Replicates
            TheReplicateInformation.TheProcessingInformation.TheStandardCalculations.TheReplicates.Clear();

            // Summary rows are copied in the order Minimum, Maximum, Average, each only if it is
            // in the grid list.
            Replicate tempReplicate = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.ToUpperInvariant().Equals("MINIMUM"));
            if (tempReplicate != null)
            {
                TheReplicateInformation.TheProcessingInformation.TheStandardCalculations.TheReplicates.Add(
                    new Replicate() { ID = tempReplicate.ID, Result = tempReplicate.Result, MDL = tempReplicate.MDL, DilutionFactor = tempReplicate.DilutionFactor, 
                        Analyst = tempReplicate.Analyst, Comment = tempReplicate.Comment, ReplicateDate = tempReplicate.ReplicateDate,
                        ViolType = string.IsNullOrEmpty(tempReplicate.ViolType) ? "0" : tempReplicate.ViolType, ViolValue = tempReplicate.ViolValue
                    }
                    );
            }

            tempReplicate = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.ToUpperInvariant().Equals("MAXIMUM"));
            if (tempReplicate != null)
            {
                TheReplicateInformation.TheProcessingInformation.TheStandardCalculations.TheReplicates.Add(
                    new Replicate()
                    {
                        ID = tempReplicate.ID,
                        Result = tempReplicate.Result,
                        MDL = tempReplicate.MDL,
                        DilutionFactor = tempReplicate.DilutionFactor,
                        Analyst = tempReplicate.Analyst,
                        Comment = tempReplicate.Comment,
                        ReplicateDate = tempReplicate.ReplicateDate,
                        ViolType = string.IsNullOrEmpty(tempReplicate.ViolType) ? "0" : tempReplicate.ViolType,
                        ViolValue = tempReplicate.ViolValue
                    }
                    );
            }

            tempReplicate = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.ToUpperInvariant().Equals("AVERAGE"));
            if (tempReplicate != null)
            {
                // The average's placeholder comment "N/A" is saved as empty. Its Comment must be
                // non-null for this test.
                TheReplicateInformation.TheProcessingInformation.TheStandardCalculations.TheReplicates.Add(
                    new Replicate()
                    {
                        ID = tempReplicate.ID,
                        Result = tempReplicate.Result,
                        MDL = tempReplicate.MDL,
                        DilutionFactor = tempReplicate.DilutionFactor,
                        Analyst = tempReplicate.Analyst,
                        Comment = tempReplicate.Comment.Equals("N/A") ? string.Empty : tempReplicate.Comment,
                        ReplicateDate = tempReplicate.ReplicateDate,
                        ViolType = string.IsNullOrEmpty(tempReplicate.ViolType) ? "0" : tempReplicate.ViolType,
                        ViolValue = tempReplicate.ViolValue
                    }
                    );
            }


            // EC Change added for SWAMI-9216
            // When the default replicates are deleted and no other value is there for Replicates, then we have to make a flag true.

            if (TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => !p.ID.ToUpperInvariant().Equals("AVERAGE") && !p.ID.ToUpperInvariant().Equals("MINIMUM") & !p.ID.ToUpperInvariant().Equals("MAXIMUM")) == null)
            {
                // The flag is raised once no real row remains; this method never lowers it.
                if (!TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted)
                {
                    TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted = true;
                }
            }

        }

        /// <summary>
        /// Adds a checked, empty replicate stamped with the current user, time, BaseMDL and
        /// dilution "1", ahead of the summary rows, then rebuilds the graph lists and output.
        /// Exceptions are logged and swallowed.
        /// </summary>
        private void ExecuteAddReplicateCommand()
        {
            try
            {
                // When no scope is set, an empty list or a list of exactly three rows (the count
                // of Minimum, Maximum and Average alone) is treated as a fresh start and switched
                // to All. Otherwise the scope becomes Selected.
                if (string.IsNullOrEmpty(SelectedReplicateCalculationOn))
                {
                    if (TheReplicateInformation.TheReplicates.TheReplicates.Count == 0 || TheReplicateInformation.TheReplicates.TheReplicates.Count == 3)
                    {
                        SelectedReplicateCalculationOn = "All Available Replicates";
                        this.SelectedReplicateSelectionOption = this.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("All"));
                        this.AllMembersAreChecked = true;
                        // Assigned again because the option setter and the header setter above
                        // both rewrite the scope text while they run.
                        SelectedReplicateCalculationOn = "All Available Replicates";

                    }
                    else
                    {
                        SelectedReplicateCalculationOn = "Selected Replicates";
                    }
                }

                // The default position is the end of the list. With a Minimum row present, the new
                // row goes in at Minimum's index, ahead of all three summary rows.
                int index = TheReplicateInformation.TheReplicates.TheReplicates.Count;
                Replicate minimumReplicateIfPresent = TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.ToUpperInvariant().Equals("MINIMUM"));
                if (minimumReplicateIfPresent != null)
                {
                    index = TheReplicateInformation.TheReplicates.TheReplicates.IndexOf(minimumReplicateIfPresent);
                }

                // The post-increment gives the row the current NextReplicateID and then advances
                // the counter, so with a counter of 4 the row is "4" and the next one will be "5".
                Replicate newReplicate = new Replicate() { ID = TheReplicateInformation.TheReplicates.NextReplicateID++.ToString(), Analyst = LogonInfo.UserInitials, ReplicateDate = DateTime.Now, MDL = TheReplicateInformation.BaseMDL, DilutionFactor = "1", IsChecked = true };
                
                if (TheReplicateInformation.TheReplicates.TheReplicates.Count == 0)
                {
                    TheReplicateInformation.TheReplicates.TheReplicates.Insert(index, newReplicate);

                    // Adding to an empty list creates the summary rows at once, appended after the
                    // new row.
                    RefreshMinMaxAverageRows();

                    // Refresh the grid manually since after this event the HeaderCheckbox is not Rendered
                    if(this.RefreshReplicateGrid!=null)
                    {
                        this.RefreshReplicateGrid();
                    }
                }
                else
                {
                    TheReplicateInformation.TheReplicates.TheReplicates.Insert(index, newReplicate);
                }
                
                
                if(OnNewRecordAdded!=null)
                {
                    OnNewRecordAdded(newReplicate.ID);
                }

                this.IsDirty = true;
                // The new row is checked, so it joins SelectedReplicateList. With no result yet,
                // it gets no graph copy.
                this.AddReplicateToGraphCollection();

                
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.TRACE.ToString());
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes every row in SelectedReplicateList from the grid,
        /// the graph copies and the list itself, and rebuilds the summary rows, graph and output.
        /// Exceptions are logged and swallowed.
        /// </summary>
        private void ExecuteDeleteReplicateCommand()
        {
            try
            {
                if (MessageBox.Show("Delete selected replicate(s)?", "PRILETOR - Replicate Management", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {

                    // The loop runs over a snapshot because the same list shrinks inside it.
                    List<Replicate> selectedReplicateList = new List<Replicate>(this.SelectedReplicateList.ToList());

                    foreach (Replicate theReplicate in selectedReplicateList)
                    {
                        // Rows are removed by ID from each collection. An ID that a collection
                        // lacks makes FirstOrDefault return null, and removing null removes
                        // nothing.
                        this.TheReplicateInformation.TheReplicates.TheReplicates.Remove(this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)));
                        this.TheSelectedGraphReplicates.Remove(this.TheSelectedGraphReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)));
                        this.SelectedReplicateList.Remove(this.SelectedReplicateList.FirstOrDefault(p => p.ID.Equals(theReplicate.ID)));
                    }

                    // Summary rows are recomputed from what is left, and any summary row removed
                    // in the loop is created again.
                    RefreshMinMaxAverageRows();
                    DrawGraph();

                    // Recalculates from the remaining graph copies. With none left and no custom
                    // method, the output becomes an empty "N/A" row.
                    PerformCalculation();
                    
                    this.IsDirty = true;


                    // With no real row left, the header is unchecked; that setter rebuilds the
                    // graph and calculation once more.
                    if (this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => !p.ID.ToUpperInvariant().Equals("MINIMUM") && !p.ID.ToUpperInvariant().Equals("MAXIMUM") && !p.ID.ToUpperInvariant().Equals("AVERAGE")) == null)
                    {
                        this.AllMembersAreChecked = false;
                    }

                    // The scope text follows the usual rule: empty when nothing real is checked,
                    // All when the header is checked, Selected otherwise.
                    if (this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(true) && (!p.ID.ToUpperInvariant().Equals("MINIMUM")
                    && !p.ID.ToUpperInvariant().Equals("AVERAGE")
                    && !p.ID.ToUpperInvariant().Equals("MAXIMUM"))) != null)
                    {
                        if (AllMembersAreChecked)
                        {
                            SelectedReplicateCalculationOn = "All Available Replicates";
                        }
                        else
                        {
                            SelectedReplicateCalculationOn = "Selected Replicates";
                        }
                    }
                    else
                    {
                        SelectedReplicateCalculationOn = string.Empty;
                    }

                }
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.TRACE.ToString());
            }
        }

        /// <summary>
        /// Handles a row checkbox click. It picks the All or Selected option depending on whether
        /// every real row is checked, sets the scope text, and rebuilds the graph lists and output.
        /// Picking an option always leaves MDL Range mode, and the option setter rebuilds too, so
        /// one click rebuilds more than once.
        /// </summary>
        public void ExecuteCheckBoxCommand()
        {
            try
            {
                // Marks the change as coming from a row, so the AllMembersAreChecked setter,
                // reached through the option change, does not push the header state back onto the
                // rows.
                this.RowCheckBoxClicked = true;

                // While the header setter is propagating, the option logic is skipped and only the
                // rebuild below runs.
                if (!this.HeaderCheckBoxClicked)
                {
                    // If any one of the checkbox in the Row is unchecked, then eventually the Header Checkbox should also gets un-checked. Otherwise, neither it stays checked or it changes to 'Selected Replicates'.

                    if (TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(false) && (!p.ID.ToUpperInvariant().Equals("MINIMUM")
                        && !p.ID.ToUpperInvariant().Equals("AVERAGE")
                        && !p.ID.ToUpperInvariant().Equals("MAXIMUM"))) != null)
                    {
                        // One unchecked real row is enough for Selected. An empty list counts as
                        // all checked and yields All.
                        this.SelectedReplicateSelectionOption = this.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("Selected"));
                    }
                    else
                    {
                        this.SelectedReplicateSelectionOption = this.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("All"));
                    }

                    if (TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(true) && (!p.ID.ToUpperInvariant().Equals("MINIMUM")
                    && !p.ID.ToUpperInvariant().Equals("AVERAGE")
                    && !p.ID.ToUpperInvariant().Equals("MAXIMUM"))) != null)
                    {
                        if (SelectedReplicateSelectionOption.Name.Equals("All"))
                        {
                            SelectedReplicateCalculationOn = "All Available Replicates";
                        }
                        else
                        {
                            SelectedReplicateCalculationOn = "Selected Replicates";
                        }
                    }
                    else
                    {
                        SelectedReplicateCalculationOn = string.Empty;
                    }
                }

                // Cleared before the rebuild so that later header changes propagate to the rows
                // again.
                this.RowCheckBoxClicked = false;

                
                this.AddReplicateToGraphCollection();

            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.TRACE.ToString());
            }
        }

        private void ExecutePrintCommand()
        {
        }

        /// <summary>
        /// Printing is allowed once an output row exists.
        /// </summary>
        public bool CanExecutePrintCommand(object parameter)
        {
            if (TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies the selection mode to the rows. In MDL Range mode only real rows whose result is
        /// at least their MDL stay checked and clickable. Leaving the mode makes every real row
        /// clickable again and checks them all when the option is All. It ends by rebuilding the
        /// graph lists and output, and logs exceptions.
        /// </summary>
        public void ExecuteChkMDLRangeReplicateCommand()
        {
            try
            {
                if (selectMDLRangeReplicateChecked)
                {
                    // The header is disabled and unchecked first. Unless a row click is in
                    // progress, unchecking it also unchecks every numeric-ID row and triggers an
                    // intermediate rebuild before the loop decides which rows come back.
                    HeaderCheckBoxEnabled = false;
                    AllMembersAreChecked = false;

                    SelectedReplicateCalculationOn = "Replicates Inside MDL Range";                    
                    
                    double result=0;
                    double mdl=0;
                    foreach (Replicate replicate in TheReplicateInformation.TheReplicates.TheReplicates)
                    {
                        if (!replicate.ID.ToUpperInvariant().Equals("MINIMUM") && !replicate.ID.ToUpperInvariant().Equals("AVERAGE") && !replicate.ID.ToUpperInvariant().Equals("MAXIMUM"))
                        {
                            replicate.IsChecked = false;
                            replicate.IsCheckBoxEnabled = false;

                            // Rows with an empty result or an empty MDL stay unchecked and
                            // disabled.
                            if (!string.IsNullOrEmpty(replicate.Result) && !string.IsNullOrEmpty(replicate.MDL))
                            {
                                // The characters '<' and '>' are stripped, so an MDL written
                                // "<0.5" compares as 0.5. A result of "0.7" is then checked and
                                // enabled, while "0.3" stays unchecked and disabled.
                                string strippedMDL = replicate.MDL.Replace("<", string.Empty).Replace(">", string.Empty);

                                if (double.TryParse(replicate.Result, out result) && double.TryParse(strippedMDL, out mdl))
                                {
                                    if (result >= mdl)
                                    {

                                        replicate.IsChecked = true;
                                        replicate.IsCheckBoxEnabled = true;
                                    }
                                }
                            }
                        }
                    }

                    // If every real row is inside the range, or there are none, the header is
                    // checked again. Its setter then checks every numeric-ID row, which agrees
                    // with what the loop did.
                    if (this.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(false) && (!p.ID.ToUpperInvariant().Equals("MINIMUM") &&
                        !p.ID.ToUpperInvariant().Equals("AVERAGE") && !p.ID.ToUpperInvariant().Equals("MAXIMUM"))) == null)
                    {
                        this.AllMembersAreChecked = true;
                    }
                }
                else
                {
                    // Leaving MDL mode makes every real row clickable again but keeps the checks
                    // the MDL pass left, unless the option is All.
                    foreach (Replicate replicate in TheReplicateInformation.TheReplicates.TheReplicates)
                    {
                        if (!replicate.ID.ToUpperInvariant().Equals("MINIMUM") && !replicate.ID.ToUpperInvariant().Equals("AVERAGE") && !replicate.ID.ToUpperInvariant().Equals("MAXIMUM"))
                        {
                            replicate.IsCheckBoxEnabled = true;
                        }
                    }
                    this.HeaderCheckBoxEnabled = true;
                    // Option "All" checks every row through the header setter. "Selected" only
                    // resets the scope text.
                    if (SelectedReplicateSelectionOption.Name.Equals("All"))
                    {
                        AllMembersAreChecked = true;
                        SelectedReplicateCalculationOn = "All Available Replicates";
                    }
                    else
                    {
                        SelectedReplicateCalculationOn = "Selected Replicates";
                    }
                }

                this.AddReplicateToGraphCollection();
            }
            catch (Exception exception)
            {
                LWErrorHandler.LogErrorToFile(exception, Error.SECURITY_LEVEL.MEDIUM.ToString(), Error.LOG_TYPE.TRACE.ToString());
            }
        }
        #region Help Related

        /// <summary>
        /// Method call to execute the help file
        /// </summary>
        private void ExecuteHelpCommand()
        {
            LWHelpIntegrator.ShowHelp(LWHelpMapEnumerator.LW_REPLICATEMGMT_FORM);
        }

        #endregion

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public ReplicateMgmtViewModel(string sampno, string analysisCode, bool isReadonlyView = false)
        {
            // Cleared first, but the property setters that follow set IsDirty to true again, so
            // the window starts dirty unless the caller clears it after construction.
            this.IsDirty = false;
            this.IsReadonlyView = isReadonlyView;
            
            this.HeaderCheckBoxEnabled = true;
            // The collections and TheReplicateInformation are created before any setter runs,
            // because the option setter near the end reaches PerformCalculation and the graph
            // code, which use them.
            this.TheReplicateInformation = new ReplicateInformation();
            this.TheReplicateDates = new ObservableCollection<DateTime>();
            this.TheOutputAnalysts = new ObservableCollection<string>();
            this.SelectedReplicateList = new List<Replicate>();
            this.TheSelectedGraphReplicates = new ObservableCollection<Replicate>();
            this.TheAuditInformation = new ObservableCollection<AuditInformation>();
            // Assigned to the field, so the method setter with its calculation and scope logic
            // does not run during construction.
            this.selectedReplicateMethod = "Minimum Replicate Captured";

            this.SelectedAnalysisLabelCaption = I18N.GetLocalText(0, "Selected Analysis") + ":";

            // A leading "$" in the analysis code selects the analyte caption. analysisCode must
            // not be null.
            if (analysisCode.StartsWith("$"))
            {
                this.SelectedAnalyteLabelCaption = I18N.GetLocalText(0, "Selected Analyte") + ":";
            }
            else
            {
                this.SelectedAnalyteLabelCaption = I18N.GetLocalText(0, "Analysis name") + ":";
            }

            this.SelectedLocCodeLabelCaption = I18N.GetLocalText(0, "Sample Point") + ":";
            this.AddReplicateButtonCaption = I18N.GetLocalText(0, "Add Replicate");
            this.DeleteSelectedButtonCaption = I18N.GetLocalText(0, "Delete Replicates");
            // The analysis code is followed by the localized text for "Analysis"; with no
            // translation, the code "AB1" gives "AB1 Analysis".
            this.GraphTitle = string.Format("{0} {1}", analysisCode, I18N.GetLocalText(0, "Analysis"));
            this.GraphConfigPanelText = I18N.GetLocalText(0, "Graph Configuration");
            this.FormTitle = I18N.GetLocalText(0, "PRILETOR - Replicate Management");
            this.ReplicateTabHeaderCaption = I18N.GetLocalText(0, "Replicate Management");
            this.ReplicateAuditTabHeaderCaption = I18N.GetLocalText(0, "Audit Information");
          
            this.DrawSecondTrendLineCaption = I18N.GetLocalText(0, "Draw TrendLine");
            this.DrawBoundaryLineCheckBoxCaption = I18N.GetLocalText(0, "Show Boundary Lines");
            // The same names, in the same order, as the keys of dicTrendLineMappings.
            this.TheTrendLineTypeList = new List<string>() { "Linear", "Exponential", "Logarithmic", "Polynomial", "Power",  "Simple Average",  "Exponential Average",  "Modified Average",  "Cumulative Average",  "Weighted Average" };
            // Going through the property also sets IsDirty to true.
            this.IsDrawBoudaryLines = false;
            this.IsDrawBoudaryLines = false;
            
            //Error Bar Tab related initializations
            this.ErrorbarGroupBoxCaption = I18N.GetLocalText(0, "Error Bar Configurations");
            this.ShowErrorBarCaption = I18N.GetLocalText(0, "Show Error Bars");
            this.IsShowErrorBars = false;
            this.ErrorBarMethodCaption = I18N.GetLocalText(0, "Calculation Method");
            // These four names are the ones that SelectedErrorBarMethod and GenerateXmlData test
            // for.
            this.TheErrorBarMethodList = new List<string>() { "Fixed", "Percentage", "Standard Deviation", "Standard Error" };

            this.TrendLineTypeCaption = I18N.GetLocalText(0, "TrendLine Type");

            //Second trend line selections
            this.SecondTrendLineGroupBoxCaption = I18N.GetLocalText(0, "Second TrendLine");

            //Replicate Config Tab related initializations
            this.TheReplicateMethodList = new List<string>() { "Minimum Replicate Captured", "Average Replicate Captured", "Maximum Replicate Captured", "Custom Result" };
            // The scope list holds only All and Selected. The MDL Range text is set by code, not
            // picked from this list.
            this.TheReplicateCalculationOnList = new List<string>() { "All Available Replicates", "Selected Replicates" };
            this.ReplicateMethodLabelCaption = I18N.GetLocalText(0, "Set Analysis To");
            this.ReplicateMethodOnLabelCaption = I18N.GetLocalText(0, "From");
            this.SelectedReplicateGridLabelCaption = I18N.GetLocalText(0, "Analysis will be set to [Result will be rounded if applicable]");

            this.OkButtonCaption = I18N.GetLocalText(0, "Ok");
            this.CancelButtonCaption = I18N.GetLocalText(0, "Cancel");
            this.PrintButtonCaption = I18N.GetLocalText(0, "Print");

            this.YAxisTitle = I18N.GetLocalText(0, "Results");
            this.XAxisTitle = I18N.GetLocalText(0, "Replicates");

            //Select Analyte within Spec Related captions
            this.MDLRangeReplicate = I18N.GetLocalText(0, "Replicates Inside MDL Range");

            // Orders 2 to 5 match the mapping in SetTrendLinePolynomialMethod.
            this.ThePolynomialOrderList = new List<int>() { 2, 3, 4, 5 };

               
            //Bind the empty char string before change event for avgperiod and PolyOrder fires. COmbo box doesnt allow null vlaues to be set as initial value
            this.FirstSelectedPolynomialOrder =2;
            // Periods are set after the orders and before the trend names. Each trend name setter
            // then resets the order or period for the type it selects.
            this.FirstAveragePeriod =1;        
            this.SecondSelectedPolynomialOrder = 2;
            this.SecondAveragePeriod = 1;
            // The first dictionary key ("Linear" is listed first in the initializer) goes through
            // the full setter, which hides the order and period controls. The explicit type
            // assignment after it repeats the same lookup.
            this.SelectedFirstTrendLineType = this.dicTrendLineMappings.Keys.First();
            this.SelectedActualFirstTrendLineType = this.dicTrendLineMappings[this.dicTrendLineMappings.Keys.First()];
            this.SelectedSecondTrendLineType = this.dicTrendLineMappings.Keys.First();
            this.SelectedActualSecondTrendLineType = this.dicTrendLineMappings[this.dicTrendLineMappings.Keys.First()];  
            
            // Selecting Fixed sets the error bar caption, the box visibility and a fixed value of
            // 1.
            this.SelectedErrorBarMethod = "Fixed";

            // Add, delete, OK and print get their enable rules from the CanExecute methods; the
            // other commands get no predicate.
            this.cancelButtonClick = new LWRelayCommand(p => ExecuteCancelCommand());
            this.okButtonClick = new LWRelayCommand(p => ExecuteOkCommand(), p => this.CanExecuteOkReplicateCommand(p));
            this.deleteReplicateCommand = new LWRelayCommand(p => ExecuteDeleteReplicateCommand(), p => this.CanExecuteDeleteReplicateCommand(p));
            this.addReplicateCommand = new LWRelayCommand(p => ExecuteAddReplicateCommand(), p => this.CanExecuteAddReplicateCommand(p));
            this.checkBoxCommand = new LWRelayCommand(p => ExecuteCheckBoxCommand());
            this.printButtonCommand = new LWRelayCommand(p => ExecutePrintCommand(), p => this.CanExecutePrintCommand(p));
            this.chkMDLRangeReplicateCommand = new LWRelayCommand(p => ExecuteChkMDLRangeReplicateCommand());
            this.helpCommand = new LWRelayCommand(p => ExecuteHelpCommand());

            //initialize the Captions for Boundary stuff
            this.BoundaryGroupBoxCaption = I18N.GetLocalText(0, "Boundary Lines");
            this.MinimumBoundayLineCaption = I18N.GetLocalText(0, "Minimum");
            this.AverageBoundayLineCaption = I18N.GetLocalText(0, "Average");
            this.MaximumBoundayLineCaption = I18N.GetLocalText(0, "Maximum");
            
            #region Spec Engine Instance getting created so that Spec messages can be fetched through it.

            // Built from the LogonInfo credentials and database. ValidateSpecs and
            // GenerateSampleSpecDataTable use its connection and user.
            this.theSIMC = new SIMC(LogonInfo.UserInitials, LogonInfo.Password, LogonInfo.DatabaseName, LogonInfo.DatabaseType, LogonInfo.UserID, LogonInfo.CreateDatabase());

            // The sample number is quoted as a SQL literal with inner single quotes doubled, so
            // AB'12 becomes 'AB''12' and null becomes ''.
            string quotedSampNo = "'" + (sampno ?? string.Empty).Replace("'", "''") + "'";

            // Both repositories are loaded here with the spec connection; the second also receives
            // the quoted sample number.
            SpecificationEngineDataRepository.Instance().LoadSpecificationDataRepository(theSIMC.TheConnection);
            LWSIMCServer.SIMCDataRepository.Instance().LoadSpecificationDataRepository(theSIMC.TheConnection, theSIMC.TheUserInfo, quotedSampNo);

            #endregion
            CommonFunctions commonFunctions = new CommonFunctions(theSIMC.TheConnection);
            // Privileges are looked up once here, so a change to them takes effect only in a
            // window created afterwards.
            Has_MODIFY_REPLICATE_Priv = commonFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "MODIFY_REPLICATE");

            hasAddReplicatePriv = commonFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "ADD_REPLICATE");
            hasDeleteReplicatePriv = commonFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "DELETE_REPLICATE");

            has_Post_Violated_Result_Priv = commonFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "POST_REPL_VIOL");
            has_Post_Result_With_Null_Priv = commonFunctions.IsPrivilegeAvailable(LogonInfo.UserID, "NULL_REPL_VALUE");


            // "All", "Selected" and "MDL Range" are the literals the rest of the class compares
            // option names against.
            this.ReplicateSelectionOptions = new List<ReplicateOption>();
            this.ReplicateSelectionOptions.Add(new ReplicateOption() { Name = "All", ToolTipText = "All replicates" });
            this.ReplicateSelectionOptions.Add(new ReplicateOption() { Name = "Selected", ToolTipText = "Selected replicates" });
            this.ReplicateSelectionOptions.Add(new ReplicateOption() { Name = "MDL Range", ToolTipText = "Replicate inside MDL range" });

            // Selecting "All" runs the option setter chain: MDL mode off, header checked, graph
            // lists rebuilt and PerformCalculation run, because IsWindowLoading is still false.
            this.SelectedReplicateSelectionOption = this.ReplicateSelectionOptions[0];
            // Repeats the text the option chain has already set, so the starting scope is All
            // however that chain ends.
            this.SelectedReplicateCalculationOn = "All Available Replicates";

            this.EnterKeyActionLabel = I18N.GetLocalText(0, "Enter key action") + ":";
            this.RightRadioOptionLabel = I18N.GetLocalText(0, "Right");
            this.DownRadioOptionLabel = I18N.GetLocalText(0, "Down");

            this.BaseMDLLabelCaption = I18N.GetLocalText(0, "Overall MDL") + ":";

            // The null and violation lines begin with "- " so they can be stacked under
            // messageHeading.
            this.nullReplicateValueMessage = "- " + I18N.GetLocalText(0, "As it contains a replicate with NULL value and the logged-in user does not have 'NULL_REPL_VALUE' privilege.");
            this.violatedReplicateValueMessage = "- " + I18N.GetLocalText(0, "As it contains a violation and the logged-in user does not have 'POST_REPL_VIOL' privilege.");

            // The MDL note carries its own heading line and is always shown alone.
            this.mdlRangeMessage = I18N.GetLocalText(0, "The result will not be calculated:") + Environment.NewLine + "- " + I18N.GetLocalText(0, "As the replicate configuration is set to ‘Replicates Inside MDL Range’ and results are below MDL range.");
            this.messageHeading = I18N.GetLocalText(0, "The calculated result will not be posted:");

            // Implemented rounding engine
            this.theRoundingEngine = new LWRoundOffCalculation();
            // theRoundingEngine is created here, after the option chain; PerformCalculation and
            // RefreshMinMaxAverageRows read it whenever they round a result.
            theRoundingEngine.TheConnection = LogonInfo.CreateDatabase();
            theRoundingEngine.LoadDefaultSettings(LogonInfo.CreateDatabase());

            RoundOffDataRepository.Instance().LoadRoundOffDataRepository(LogonInfo.CreateDatabase(), LogonInfo.DatabaseType);
        }
        #endregion
    }
}
