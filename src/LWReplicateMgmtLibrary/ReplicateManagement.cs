/*
 * Builds and runs a replicate-management dialog for one sample, analysis code and analyte, or
 * produces that dialog's state as an XML string without showing it. Each public entry point
 * creates a fresh view model and fills it from one of three sources: a replicate XML string passed
 * by the caller, the graph processing configuration saved through the BAL, or the analysis
 * replicate configuration as a default. It then merges in any replicates the caller placed in
 * TheReplicates, numbering the new ones after the existing IDs. The XML result is either read back
 * from the closed dialog or generated directly from the view model. GetReplicatesCalcultedResult
 * computes a minimum, maximum or average on its own, and SynchronizeReplicateXmlDataWithDatabase
 * refreshes saved XML against the database through the shared replicateInformation field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LWReplicateMgmtLibrary
{
    /// <summary>
    /// Coordinates the BAL, the view model and the modal view. TheReplicates must be filled before
    /// ShowReplicates or GetReplicates is called for those replicates to be merged, and the view
    /// model is rebuilt on every call.
    /// </summary>
    public class ReplicateManagement
    {
        /// <summary>
        /// Created once in the constructor and handed to the BAL. All loading and saving in this
        /// class goes through the BAL, never through this field directly.
        /// </summary>
        private IReplicateManagementDAL theReplicateManagementDAL;
        private IReplicateManagementBAL theReplicateManagemenBAL;
        /// <summary>
        /// Backing list for TheReplicates; starts empty, and holds the caller-supplied replicates
        /// that are merged into the loaded rows.
        /// </summary>
        private List<Replicate> replicates;
        /// <summary>
        /// Filled only by SynchronizeReplicateXmlDataWithDatabase; it is the same object on every
        /// call, so state from an earlier synchronisation can remain in it.
        /// </summary>
        private ReplicateInformation replicateInformation;
        /// <summary>
        /// Decides the read-only flag passed to every view model this class creates.
        /// </summary>
        private ReplicateDisplayMode replicateDisplayMode;
        /// <summary>
        /// Replaced by a new view on each ShowReplicates call.
        /// </summary>
        private ReplicateMgmtView theReplicateMgmtView;
        /// <summary>
        /// Replaced on each ShowReplicates or GetReplicates call; earlier instances are dropped.
        /// </summary>
        private ReplicateMgmtViewModel theReplicateMgmtViewModel;
        /// <summary>
        /// A blank context from the constructor; the string-returning ShowReplicates replaces it
        /// with the stored one and writes it back after the dialog.
        /// </summary>
        private ApplicationContext theApplicationContext;

        /// <summary>
        /// Exposes the object that SynchronizeReplicateXmlDataWithDatabase loads and updates.
        /// </summary>
        public ReplicateInformation TheReplicateInformation
        {
            get { return replicateInformation; }
        }

        /// <summary>
        /// Null until ShowReplicates or GetReplicates has run; afterwards it is the view model from
        /// the most recent call.
        /// </summary>
        public ReplicateMgmtViewModel TheReplicateMgmtViewModel
        {
            get { return theReplicateMgmtViewModel; }
        }

        /// <summary>
        /// The Replicates to be added to the given sample/ Analysis test
        /// </summary>
        public List<Replicate> TheReplicates
        {
            get { return replicates; }
            // Stores the given list reference itself, so later changes the caller makes to that
            // list are seen by the next merge.
            set { replicates = value; }
        }

        /// <summary>
        /// Shared result buffer for the XML-returning methods.
        /// SynchronizeReplicateXmlDataWithDatabase only assigns it when a saved configuration
        /// exists, so in the other case it returns whatever an earlier call left here (empty on a
        /// new instance).
        /// </summary>
        private string xmlString = string.Empty;

        /// <summary>
        /// Wires the DAL into a new BAL and starts with an empty replicate list, a blank
        /// ReplicateInformation and a blank ApplicationContext; nothing is loaded until a public
        /// method runs.
        /// </summary>
        public ReplicateManagement(ReplicateDisplayMode replicateDisplayMode)
        {
            this.replicateDisplayMode = replicateDisplayMode;
            theReplicateManagementDAL = new ReplicateManagementDAL();
            theReplicateManagemenBAL = new ReplicateManagementBAL(theReplicateManagementDAL);
            TheReplicates = new List<Replicate>();

            replicateInformation = new ReplicateInformation();
            theApplicationContext = new ApplicationContext();
        }

        /// <summary>
        /// Restores dialog settings from XML in a fixed order: parse into the view model's
        /// TheReplicateInformation, then the method, the selection option, the MDL-range command, a
        /// custom result, both trend lines, boundary lines, error bars, the graph collection, and
        /// finally the date and analyst lists. The MDL-range command runs after the selection flag
        /// is set, and the graph collection is built before the date/analyst loop that reads it.
        /// </summary>
        private void LoadObjectFromXml(string replicatesXml, ReplicateMgmtViewModel theReplicateMgmtViewModel)
        {
            // Set before any property is assigned and left true on return; each caller clears it
            // only after its own loading is finished.
            theReplicateMgmtViewModel.IsWindowLoading = true;

            // Every value read below comes from this parsed object, so it must run first.
            theReplicateMgmtViewModel.TheReplicateInformation.LoadFromXml(replicatesXml);

            //Replicate Method
            theReplicateMgmtViewModel.SelectedReplicateMethod = GetMatchingReplicateMethod(theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.Method);

            //Replicate Calculation On
            if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.MethodAppliedOn.Equals
                        (ReplicateSelectionOption.ALL_REPLICATES.ToString()))
            {
                // MethodAppliedOn is compared with the enum member names as text. The option whose
                // Name is "All" is selected; FirstOrDefault leaves the selection null if no option
                // has that name.
                theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("All"));
                theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "All Available Replicates";
                theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = false;
                // Only this branch forces every member to be checked; the other branches leave
                // AllMembersAreChecked as it was.
                theReplicateMgmtViewModel.AllMembersAreChecked = true;
            }
            else if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.MethodAppliedOn.Equals
                                (ReplicateSelectionOption.MDL_RANGE.ToString()))
            {
                // MDL_RANGE is the only branch that turns the MDL-range check on.
                theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("MDL Range"));
                theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "Replicates Inside MDL Range";
                theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = true;
            }
            else
            {
                // Any other stored text, including an empty one, falls through to the "Selected"
                // option.
                theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("Selected"));
                theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "Selected Replicates";
                theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = false;
            }
            // Runs after SelectMDLRangeReplicateChecked has its restored value, so the command
            // acts on the saved choice rather than the constructor default.
            theReplicateMgmtViewModel.ExecuteChkMDLRangeReplicateCommand();

            //Custom Result
            if (theReplicateMgmtViewModel.SelectedReplicateMethod.Equals("Custom Result") && theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
            {
                // Applies only when the restored method text is "Custom Result" and the output
                // holds at least one replicate; the first output replicate's Result becomes the
                // custom value.
                theReplicateMgmtViewModel.CustomValue = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Result;
                // The date is added only when it is not already listed, keeping TheReplicateDates
                // free of duplicates.
                if (!theReplicateMgmtViewModel.TheReplicateDates.Contains(theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ReplicateDate))
                {
                    theReplicateMgmtViewModel.TheReplicateDates.Add(theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ReplicateDate);
                }
            }

            //Graph Configuration
            if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses.Count > 0)
            {
                // The first series drives the first trend line. Its TrendLinePeriod is read as a
                // polynomial order when the type is "Polynomial" and as a period otherwise.
                theReplicateMgmtViewModel.SelectedFirstTrendLineType = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses[0].TheTrendLineType;
                if (theReplicateMgmtViewModel.SelectedFirstTrendLineType.Equals("Polynomial"))
                {
                    // For a polynomial trend line the same TrendLinePeriod field carries the
                    // order.
                    theReplicateMgmtViewModel.FirstSelectedPolynomialOrder = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses[0].TrendLinePeriod;
                }
                else
                {
                    theReplicateMgmtViewModel.SelectedFirstTrendLinePeriod = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses[0].TrendLinePeriod;
                    // The averaging period mirrors the restored trend-line period.
                    theReplicateMgmtViewModel.FirstAveragePeriod = theReplicateMgmtViewModel.SelectedFirstTrendLinePeriod;
                }
            }
            // A second trend line exists only when at least two series were saved;
            // IsDrawSecondTrendLine is set true here and never cleared by this method.
            if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses.Count > 1)
            {
                theReplicateMgmtViewModel.IsDrawSecondTrendLine = true;
                theReplicateMgmtViewModel.SelectedSecondTrendLineType = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses[1].TheTrendLineType;
                if (theReplicateMgmtViewModel.SelectedSecondTrendLineType.Equals("Polynomial"))
                {
                    // Same rule as the first series: for "Polynomial" the period field carries the
                    // order.
                    theReplicateMgmtViewModel.SecondSelectedPolynomialOrder = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses[1].TrendLinePeriod;
                }
                else
                {
                    theReplicateMgmtViewModel.SelectedSecondTrendLinePeriod = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheSerieses[1].TrendLinePeriod;
                    theReplicateMgmtViewModel.SecondAveragePeriod = theReplicateMgmtViewModel.SelectedSecondTrendLinePeriod;
                }
            }
            // Copied whether or not any series exists.
            theReplicateMgmtViewModel.IsDrawBoudaryLines = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.ShowBoundaryLines;

            //ErroBar Settings
            theReplicateMgmtViewModel.SelectedErrorBarMethod = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.CalculationMethod;
            // The single saved Value is routed by method: "Fixed" fills FixedValue, "Percentage"
            // fills PercentValue, and any other method leaves both untouched.
            if (theReplicateMgmtViewModel.SelectedErrorBarMethod.Equals("Fixed"))
            {
                theReplicateMgmtViewModel.FixedValue = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.Value;
            }
            else if ( theReplicateMgmtViewModel.SelectedErrorBarMethod.Equals("Percentage"))
            {
                theReplicateMgmtViewModel.PercentValue = theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.Value;
            }
            // Error-bar visibility is restored independently of the method chosen above.
            theReplicateMgmtViewModel.IsShowErrorBars =  theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheGraphConfigurations.TheErrorBarSettings.ShowErrorBar;

            // Builds TheSelectedGraphReplicates, which the loop below reads, so it must come
            // before that loop.
            theReplicateMgmtViewModel.AddReplicateToGraphCollection();
            //Load Dates and Analysts

            foreach(Replicate replicate in theReplicateMgmtViewModel.TheSelectedGraphReplicates)
            {
                // Each graph replicate adds its date and analyst only if not already present; for
                // example two replicates with the same date and analyst add one entry to each
                // list.
                if (!theReplicateMgmtViewModel.TheReplicateDates.Contains(replicate.ReplicateDate))
                {
                    theReplicateMgmtViewModel.TheReplicateDates.Add(replicate.ReplicateDate);
                }

                if(!theReplicateMgmtViewModel.TheOutputAnalysts.Contains(replicate.Analyst))
                {
                    theReplicateMgmtViewModel.TheOutputAnalysts.Add(replicate.Analyst);
                }
            }
            // The first output replicate's date and analyst are added as well, again only when
            // missing.
            if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
            {
                int iCount = theReplicateMgmtViewModel.TheSelectedGraphReplicates.Count;
                if (!theReplicateMgmtViewModel.TheReplicateDates.Contains(theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ReplicateDate))
                {
                    theReplicateMgmtViewModel.TheReplicateDates.Add(theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ReplicateDate);
                }
                if (!theReplicateMgmtViewModel.TheOutputAnalysts.Contains(theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Analyst))
                {
                    theReplicateMgmtViewModel.TheOutputAnalysts.Add(theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].Analyst);
                }
            }
            else
            {
                int iCount = theReplicateMgmtViewModel.TheSelectedGraphReplicates.Count;
            }
        }

        /// <summary>
        /// Maps a stored method code to its display text. MIN, AVERAGE and MAX match in any case;
        /// for example "average" gives "Average Replicate Captured". "Custom Result" must match
        /// exactly, so "custom result" gives the default. The input must not be null.
        /// </summary>
        private string GetMatchingReplicateMethod(string replicateMethod)
        {
            // Default for any unrecognised code, e.g. "MEDIAN" maps to "Minimum Replicate
            // Captured".
            string returnMethod = "Minimum Replicate Captured";

            if (replicateMethod.ToUpperInvariant().Equals("MIN"))
            {
                returnMethod = "Minimum Replicate Captured";
            }
            else if (replicateMethod.ToUpperInvariant().Equals("AVERAGE"))
            {
                returnMethod = "Average Replicate Captured";
            }
            else if (replicateMethod.ToUpperInvariant().Equals("MAX"))
            {
                returnMethod = "Maximum Replicate Captured";
            }
            else if (replicateMethod.Equals("Custom Result"))
            {
                // Compared case-sensitively, unlike the three codes above.
                returnMethod = "Custom Result";
            }

            return returnMethod;
        }

        /// <summary>
        /// Shows the dialog modally from the analysis configuration and database replicates,
        /// without merging TheReplicates and without returning any XML or reading the dialog
        /// result.
        /// </summary>
        public void ShowReplicates(string LocCode, string SampNo, string Acode, string AnlName)
        {
            // Read-only mode is the only display mode that changes the view model's behaviour
            // here.
            bool isReadOnlyMode = (replicateDisplayMode == ReplicateDisplayMode.Readonly) ? true : false;
            theReplicateMgmtViewModel = new ReplicateMgmtViewModel(SampNo, Acode, isReadOnlyMode);

            // The identifying values are stored on the view model's replicate information before
            // anything is loaded.
            theReplicateMgmtViewModel.TheReplicateInformation.SampNo = SampNo;
            theReplicateMgmtViewModel.TheReplicateInformation.LocCode = LocCode;
            theReplicateMgmtViewModel.TheReplicateInformation.Acode = Acode;
            theReplicateMgmtViewModel.TheReplicateInformation.Analyte = AnlName;

            // The analyst collection is loaded from the BAL so the dialog can offer it.
            theReplicateMgmtViewModel.TheAnalysts = theReplicateManagemenBAL.LoadAnalysts();

            // Records whether the sample needs specification validation.
            theReplicateMgmtViewModel.DoSpecification = theReplicateManagemenBAL.IsSpecValidationRequire(SampNo);

            //Get Analysis Replicate Configuration
            ReplicateConfiguration replicateConfiguration = theReplicateManagemenBAL.GetAnalysisReplicateConfiguration(SampNo, Acode);
            // The configured method code is turned into display text by
            // GetMatchingReplicateMethod.
            theReplicateMgmtViewModel.SelectedReplicateMethod = GetMatchingReplicateMethod(replicateConfiguration.ReplicateMethod);
            // Replicates are always loaded with a starting ID of 1 and the defaults-deleted flag
            // false in this overload.
            theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates = theReplicateManagemenBAL.LoadReplicates(SampNo, Acode, AnlName, 1, false);

            // Set before the branches below, so every path here starts with all members checked.
            theReplicateMgmtViewModel.AllMembersAreChecked = true;

            // Here the configuration value is matched against "MDL_RANGE" and the text "All
            // Available Replicates"; anything else selects "Selected Replicates".
            if (replicateConfiguration.Replicate_Selection_On.Equals("MDL_RANGE"))
            {
                theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "Replicates Inside MDL Range";
                theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = true;
            }
            else if (replicateConfiguration.Replicate_Selection_On.Equals("All Available Replicates"))
            {
                theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "All Available Replicates";
                theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = false;
            }
            else
            {
                theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "Selected Replicates";
                theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = false;
            }

            // Recomputes the summary rows after the replicates and the calculation mode are in
            // place.
            theReplicateMgmtViewModel.RefreshMinMaxAverageRows();

            //Get Saved Graph Processing Configuration
            string replicatesXml = theReplicateManagemenBAL.LoadGraphProcessingConfiguration(SampNo, Acode, AnlName);
            // A saved configuration, when present, is only parsed into TheReplicateInformation;
            // unlike the other overload it is not copied into the view model's selection,
            // trend-line or error-bar properties.
            if (!string.IsNullOrEmpty(replicatesXml))
            {
                theReplicateMgmtViewModel.TheReplicateInformation.LoadFromXml(replicatesXml);
            }

            theReplicateMgmtView = new ReplicateMgmtView();
            theReplicateMgmtView.DataContext = theReplicateMgmtViewModel;
            // Blocks until the dialog closes.
            theReplicateMgmtView.ShowDialog();
        }

        /// <summary>
        /// Shows the dialog and returns its replicate XML when the user confirms, otherwise an
        /// empty string. The view model is loaded from the caller's XML, else the saved graph
        /// configuration, else the analysis configuration; TheReplicates is then merged in by ID,
        /// the result is recalculated, and after a confirmed save the Enter-key preference is
        /// stored.
        /// </summary>
        public string ShowReplicates(string LocCode, string SampNo, string Acode, string AnlName, string replicatesXml)
        {
            try
            {
                bool isReadOnlyMode = (replicateDisplayMode == ReplicateDisplayMode.Readonly) ? true : false;
                theReplicateMgmtViewModel = new ReplicateMgmtViewModel(SampNo, Acode, isReadOnlyMode);
                // Replaces the constructor's blank context with the stored one; its EnterKeyAction
                // seeds the view model and is written back after a confirmed save.
                theApplicationContext = theReplicateManagemenBAL.LoadApplicationContext(); ;

                theReplicateMgmtViewModel.EnterKeyAction = theApplicationContext.EnterKeyAction;

                //Load Analyst collection
                theReplicateMgmtViewModel.TheAnalysts = theReplicateManagemenBAL.LoadAnalysts();

                //Check SpecificationValidation Required
                theReplicateMgmtViewModel.DoSpecification = theReplicateManagemenBAL.IsSpecValidationRequire(SampNo);

                //Audit
                List<AuditInformation> theAuditInformaion = theReplicateManagemenBAL.GetAuditInformation(SampNo, Acode, AnlName);
                // Wrapped in an ObservableCollection so the view model holds its own collection of
                // the audit entries.
                theReplicateMgmtViewModel.TheAuditInformation = new System.Collections.ObjectModel.ObservableCollection<AuditInformation>(theAuditInformaion);

                #region Get Selected Replicates
                // No caller XML: fall back to the saved configuration, or to defaults when nothing
                // was saved.
                if (string.IsNullOrEmpty(replicatesXml))
                {
                    //Check if any Graph configuration been saved and Load Saved Graph Configuration
                    string savedGraphXml = theReplicateManagemenBAL.LoadGraphProcessingConfiguration(SampNo, Acode, AnlName);
                    if (!string.IsNullOrEmpty(savedGraphXml))
                    {
                        // Settings come from the saved XML, but its replicate rows are discarded
                        // and reloaded from the database so the grid reflects current data.
                        LoadObjectFromXml(savedGraphXml, theReplicateMgmtViewModel);
                        //Load Sample Analysis Replicates
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Clear();

                        // Unless the default replicates were deleted, NextReplicateID is reset to
                        // 1 before it is passed to LoadReplicates; otherwise the saved counter and
                        // flag are passed as they are.
                        if (!theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted)
                        {
                            theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID = 1;
                        }
                        // Replaces the whole replicate collection with the one returned by the
                        // BAL.
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates = theReplicateManagemenBAL.LoadReplicates(SampNo, Acode, AnlName,
                                                                                theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID, theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted);

                        //To Set Selection option
                        if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.MethodAppliedOn.Equals
                        (ReplicateSelectionOption.ALL_REPLICATES.ToString()))
                        {
                            // Repeats the selection-option mapping from LoadObjectFromXml, because
                            // the replicate rows were replaced after that method ran.
                            theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("All"));
                            theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "All Available Replicates";
                            theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = false;
                            theReplicateMgmtViewModel.AllMembersAreChecked = true;
                        }
                        else if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.MethodAppliedOn.Equals
                                            (ReplicateSelectionOption.MDL_RANGE.ToString()))
                        {
                            theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("MDL Range"));
                            theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "Replicates Inside MDL Range";
                            theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = true;
                        }
                        else
                        {
                            theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("Selected"));
                            theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "Selected Replicates";
                            theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = false;
                        }

                        //To set Check on the grid
                        theReplicateMgmtViewModel.ExecuteChkMDLRangeReplicateCommand();

                        // Rows whose ID appears in the saved selection are checked; saved IDs with
                        // no matching row are ignored, and no row is unchecked here.
                        foreach (Replicate theReplicate in theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheSelectedReplicates.TheReplicates)
                        {
                            Replicate replicate = theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID));
                            if (replicate != null)
                            {
                                replicate.IsChecked = true;
                            }
                        }
                        // No unchecked row means all are checked. An empty list also gives null
                        // here, so with zero rows the calculation text becomes empty instead of
                        // "All Available Replicates".
                        if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(false)) ==null)
                        {
                            theReplicateMgmtViewModel.AllMembersAreChecked = true;
                            if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Count > 0)
                            {
                                theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "All Available Replicates";
                            }
                            else
                            {
                                theReplicateMgmtViewModel.SelectedReplicateCalculationOn = string.Empty;

                            }
                        }
                        else if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(true)) != null)
                        {
                            // Reached only when at least one row is unchecked and at least one is
                            // checked; when none is checked the text set above stays.
                            theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "Selected Replicates";
                        }

                        if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
                        {
                            // The first output replicate gets its colour from CheckSpecViolations,
                            // evaluated against the current view model.
                            theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolationColor =
                            theReplicateMgmtViewModel.CheckSpecViolations(theReplicateMgmtViewModel, theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0]);
                        }
                    }
                    else
                    {
                        // No saved configuration: the identifying fields are stored and the
                        // defaults are taken from the analysis replicate configuration.
                        theReplicateMgmtViewModel.TheReplicateInformation.SampNo = SampNo;
                        theReplicateMgmtViewModel.TheReplicateInformation.LocCode = LocCode;
                        theReplicateMgmtViewModel.TheReplicateInformation.Acode = Acode;
                        theReplicateMgmtViewModel.TheReplicateInformation.Analyte = AnlName;

                        //Get Analysis Replicate Configuration
                        ReplicateConfiguration replicateConfiguration = theReplicateManagemenBAL.GetAnalysisReplicateConfiguration(SampNo, Acode);
                        theReplicateMgmtViewModel.SelectedReplicateMethod = GetMatchingReplicateMethod(replicateConfiguration.ReplicateMethod);
                        // Passes the counter and defaults-deleted flag of the freshly created view
                        // model's replicate collection.
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates = theReplicateManagemenBAL.LoadReplicates(SampNo, Acode, AnlName,
                                                                                theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID, theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted);
                        // BaseMDL is set only in this defaults path; the XML paths leave whatever
                        // was parsed.
                        theReplicateMgmtViewModel.TheReplicateInformation.BaseMDL = theReplicateManagemenBAL.GetDefaultMDL(Acode, AnlName);

                        theReplicateMgmtViewModel.AllMembersAreChecked = true;

                        // In this path only MDL_RANGE is distinguished; every other setting
                        // becomes "All Available Replicates".
                        if (replicateConfiguration.Replicate_Selection_On.Equals("MDL_RANGE"))
                        {
                            theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "Replicates Inside MDL Range";
                            theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = true;
                            theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("MDL Range"));
                        }
                        else
                        {
                            theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "All Available Replicates";
                            theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = false;
                            theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("All"));
                            theReplicateMgmtViewModel.AllMembersAreChecked = true;
                        }
                    }
                }
                else 
                { 
                    // Caller XML wins over any saved configuration and is restored as given.
                    LoadObjectFromXml(replicatesXml,theReplicateMgmtViewModel);
                    // The database is queried only when the XML holds no rows and the defaults
                    // were not deleted; if the user deleted all default rows the list stays empty.
                    if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Count == 0 && !theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted)
                    {
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates = theReplicateManagemenBAL.LoadReplicates(SampNo, Acode, AnlName,
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID, theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted);
                    }

                    // Marks all members checked when no row is unchecked, which also holds for an
                    // empty list.
                    if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(false)) ==null)
                    {
                        theReplicateMgmtViewModel.AllMembersAreChecked = true;
                    }

                    if(theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
                    {
                        // The violation colour is recomputed for the first output replicate
                        // whenever one exists.
                        theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolationColor =
                        theReplicateMgmtViewModel.CheckSpecViolations(theReplicateMgmtViewModel, theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0]);
                    }
                }
                #endregion

                //Add external generated replicates e.g. from Chromatogram
                int generatedReplicateID = 1;
                // New IDs start after both the highest numeric row ID and the saved counter.
                // Example: rows 1, 2, 5 with NextReplicateID 4 start at 6; with NextReplicateID 7
                // they start at 7; with no rows they start at NextReplicateID. Every row ID must
                // convert to an int here or Convert.ToInt32 throws.
                if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Count > 0)
                {
                    generatedReplicateID = (from p in theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates select Convert.ToInt32(p.ID)).Max();
                    if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID >= generatedReplicateID)
                    {
                        generatedReplicateID = theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID;
                    }
                    else
                    {
                        generatedReplicateID++;
                    }
                }
                else
                {
                    generatedReplicateID = theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID;
                }

                // A supplied replicate whose ID matches a loaded row overwrites that row's values
                // but keeps its IsChecked; any other is appended under a newly generated ID.
                foreach (Replicate replicate in TheReplicates)
                {
                    //Update the passed Replicates only if they don't exist already
                    Replicate receivedReplicate = theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(replicate.ID));
                    if (receivedReplicate != null)
                    {
                        receivedReplicate.Result = replicate.Result;
                        receivedReplicate.MDL = replicate.MDL;
                        // Blank dilution factors default to "1" and blank violation types to "0",
                        // both for updated and for added rows.
                        receivedReplicate.DilutionFactor = !string.IsNullOrEmpty(replicate.DilutionFactor) ? replicate.DilutionFactor : "1";
                        receivedReplicate.Analyst = replicate.Analyst;
                        receivedReplicate.ReplicateDate = replicate.ReplicateDate;
                        receivedReplicate.ViolType = !string.IsNullOrEmpty(replicate.ViolType) ? replicate.ViolType : "0";
                        receivedReplicate.ViolValue = replicate.ViolValue;
                    }
                    else
                    {
                        // The post-increment gives each added row its own ID; with a start of 6,
                        // two added replicates become "6" and "7".
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Add(
                                    new Replicate()
                                    {
                                        ID = Convert.ToString(generatedReplicateID++),
                                        Result = replicate.Result,
                                        MDL = replicate.MDL,
                                        DilutionFactor = !string.IsNullOrEmpty(replicate.DilutionFactor) ? replicate.DilutionFactor : "1",
                                        Analyst = replicate.Analyst,
                                        ReplicateDate = replicate.ReplicateDate,
                                        IsChecked = replicate.IsChecked,
                                        ViolType = !string.IsNullOrEmpty(replicate.ViolType) ? replicate.ViolType : "0",
                                        ViolValue = replicate.ViolValue
                                    });
                    }
                }

                // Recalculation, renumbering and graph rebuilding run only when the caller
                // supplied replicates.
                if (TheReplicates.Count > 0)
                {
                    // Reapplies the MDL-range selection so merged rows are covered.
                    theReplicateMgmtViewModel.ExecuteChkMDLRangeReplicateCommand();

                    //Assign NextReplicateID updated value 
                    IEnumerable<Replicate> theRegularReplicates = from p in theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates
                                                                  where !p.ID.ToUpperInvariant().Equals("MINIMUM")
                                                                            && !p.ID.ToUpperInvariant().Equals("MAXIMUM")
                                                                            && !p.ID.ToUpperInvariant().Equals("AVERAGE")
                                                                  select p;

                    // The counter becomes one past the highest numeric ID among rows other than
                    // MINIMUM, MAXIMUM and AVERAGE; rows 1, 2, 6, 7 give 8.
                    theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID = (from p in theRegularReplicates select Convert.ToInt32(p.ID)).Max() + 1;
                   
                    // Rebuilds the graph collection from the merged rows before the calculation
                    // below reads it.
                    theReplicateMgmtViewModel.AddReplicateToGraphCollection();

                    // The loading flag is lowered only for the calculation and raised again right
                    // after it, so the calculation runs as a normal update while the rest of
                    // loading does not.
                    theReplicateMgmtViewModel.IsWindowLoading = false;

                    // Counts as loaded from the database when graph replicates already exist or
                    // when the MDL-range check is on.
                    bool isLoadedFromDB = theReplicateMgmtViewModel.TheSelectedGraphReplicates.Count > 0;

                    if (theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked && !isLoadedFromDB)
                    {
                        isLoadedFromDB = true;
                    }
                    
                    // The empty strings and null are passed unchanged to PerformCalculation along
                    // with the flag above.
                    theReplicateMgmtViewModel.PerformCalculation(string.Empty, string.Empty, null, isLoadedFromDB);

                    theReplicateMgmtViewModel.IsWindowLoading = true;

                    // Fills an empty calculation text with "All Available Replicates" only if
                    // there is at least one row and every row is checked.
                    if (string.IsNullOrEmpty(theReplicateMgmtViewModel.SelectedReplicateCalculationOn))
                    {
                        if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(false)) == null)
                        {
                            if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Count > 0)
                            {
                                theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "All Available Replicates";
                            }

                        }
                    }
                }

                // The summary rows are recomputed after all merging, then loading ends so later
                // edits in the dialog are handled normally.
                theReplicateMgmtViewModel.RefreshMinMaxAverageRows();
                theReplicateMgmtViewModel.IsWindowLoading = false;

                theReplicateMgmtView = new ReplicateMgmtView();
                theReplicateMgmtView.DataContext = theReplicateMgmtViewModel;

                xmlString = string.Empty;
                // XML is read from the view only when the dialog returns true; any other outcome
                // returns the empty string set just above.
                if (theReplicateMgmtView.ShowDialog().Value)
                {
                    xmlString = theReplicateMgmtView.ReplicateXMLString;

                    if (!string.IsNullOrEmpty(xmlString))
                    {
                        // The Enter-key preference is persisted only when the dialog produced XML:
                        // "Right" if the right option was chosen, else "Down".
                        theApplicationContext.EnterKeyAction = theReplicateMgmtViewModel.RightOptionSelected ? "Right" : "Down";
                        theReplicateManagemenBAL.SaveApplicationContext(theApplicationContext);
                    }
                }
            }
            catch 
            {
                throw;
            }
            // Empty unless the user confirmed and the view produced XML.
            return xmlString;
        }
        /// <summary>
        /// Calculates the result out of the passed replicates, based on the passed Replicate Calculation method.
        /// </summary>
        /// <param name="replicates">The Replicates</param>
        /// <param name="replicateMethod">Calculation method</param>
        /// <returns>Calculated Result</returns>
        public string GetReplicatesCalcultedResult(Replicates replicates, string replicateMethod, string replicateMethodAppliedOn)
        {
            // The result stays empty when replicates is null, the method is empty or "Custom
            // Result", no value qualifies, or the method is not MIN, MAX or AVERAGE.
            string replicatesCalculatedResult = string.Empty;
            List<decimal> selectedReplicateResults = new List<decimal>();
            decimal replicateResult = 0;
            decimal replicateMDL = 0;
            try
            {
                // replicateMethodAppliedOn is not checked for null; it is read for each row below,
                // so it must be set whenever there are rows.
                if (replicates != null && !string.IsNullOrEmpty(replicateMethod))
                {
                    // Custom results are entered by hand, so nothing is computed for them.
                    if (replicateMethod.Equals("Custom Result"))
                    {
                        return replicatesCalculatedResult;
                    }

                    foreach (Replicate replicate in replicates.TheReplicates)
                    {
                        // In MDL_RANGE mode both Result and MDL must parse as decimals; other
                        // modes need only a numeric Result.
                        if (replicateMethodAppliedOn.Equals("MDL_RANGE"))
                        {
                            //Calculation only for the replicates whose value is greater than MDL.
                            if (Decimal.TryParse(replicate.Result, out replicateResult) && Decimal.TryParse(replicate.MDL, out replicateMDL) && replicateResult >= replicateMDL)
                            {
                                // A result equal to its MDL is kept; for example Result "0.5" with
                                // MDL "0.5" is included, while MDL "n/a" excludes the row.
                                selectedReplicateResults.Add(replicateResult);
                            }
                        }
                        else
                        {
                            // Blank or non-numeric results are skipped rather than counted as
                            // zero.
                            if (!string.IsNullOrEmpty(replicate.Result) && Decimal.TryParse(replicate.Result, out replicateResult))
                            {
                                selectedReplicateResults.Add(replicateResult);
                            }
                        }
                    }

                    if (selectedReplicateResults.Count > 0)
                    {
                        // Case-insensitive. For values 2, 4 and 9, MIN gives "2", MAX gives "9"
                        // and AVERAGE gives "5"; Convert.ToString uses the current culture, so the
                        // decimal separator follows it.
                        switch (replicateMethod.ToUpperInvariant())
                        {
                            case "MIN":
                                replicatesCalculatedResult = Convert.ToString(selectedReplicateResults.Min());
                                break;

                            case "MAX":
                                replicatesCalculatedResult = Convert.ToString(selectedReplicateResults.Max());
                                break;

                            case "AVERAGE":
                                replicatesCalculatedResult = Convert.ToString(selectedReplicateResults.Average());
                                break;
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return replicatesCalculatedResult;
        }

        /// <summary>
        /// Synchronizes the present Replicate xml data with the the one present in the database.
        /// </summary>
        /// <param name="SampNo">Sample No</param>
        /// <param name="Acode">Analysis Code</param>
        /// <param name="AnlName">Analyte Name</param>
        /// <returns>Synchronized Xml String</returns>
        public string SynchronizeReplicateXmlDataWithDatabase(string SampNo, string Acode, string AnlName)
        {
            // Reloads the saved configuration, marks its selected rows, merges current database
            // replicates by ID, and reserialises the result; without a saved configuration nothing
            // is loaded or assigned.
            try
            {
                // Remembers whether every saved row was checked, so rows newly found in the
                // database can take the same checked state.
                bool blnIsCheckAll = false;
                //Check if any Graph configuration been saved and Load Saved Graph Configuration
                string savedGraphXml = theReplicateManagemenBAL.LoadGraphProcessingConfiguration(SampNo, Acode, AnlName);
                if (!string.IsNullOrEmpty(savedGraphXml))
                {
                    // Loads into the shared replicateInformation field rather than into a view
                    // model.
                    replicateInformation.LoadFromXml(savedGraphXml);

                    // Checks rows named in the saved selection before blnIsCheckAll is derived
                    // from them.
                    foreach (Replicate theReplicate in replicateInformation.TheProcessingInformation.TheSelectedReplicates.TheReplicates)
                    {
                        Replicate replicate = replicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID));
                        if (replicate != null)
                        {
                            replicate.IsChecked = true;
                        }
                    }

                    // No unchecked row means all were checked; an empty list also counts as all
                    // checked.
                    if (replicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(false))== null)
                    {
                        blnIsCheckAll = true;
                    }
                    
                    // When the defaults were not deleted the rows are cleared and numbering
                    // restarts at 1, so the list is rebuilt from the database; otherwise the saved
                    // rows stay and are refreshed by ID.
                    if (!replicateInformation.TheReplicates.DefaultReplicatesDeleted)
                    {
                        replicateInformation.TheReplicates.NextReplicateID = 1;
                        replicateInformation.TheReplicates.TheReplicates.Clear();
                    }

                    //Get Updated Replicates from the Database
                    Replicates replicates = theReplicateManagemenBAL.LoadReplicates(SampNo, Acode, AnlName,
                                                                                replicateInformation.TheReplicates.NextReplicateID, replicateInformation.TheReplicates.DefaultReplicatesDeleted);

                    //Add Replicates if any new Replicate added into DB
                    foreach (Replicate theReplicate in replicates.TheReplicates)
                    {
                        // Rows are matched by ID; a database replicate with no match is added, and
                        // a matched one is refreshed.
                        Replicate replicate = replicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID));
                        if (replicate == null)
                        {
                            // Added rows take their checked state from blnIsCheckAll; ViolType and
                            // ViolValue are not copied.
                            replicateInformation.TheReplicates.TheReplicates.Add(
                                    new Replicate()
                                    {
                                        ID = theReplicate.ID,
                                        Result = theReplicate.Result,
                                        MDL = theReplicate.MDL,
                                        DilutionFactor = theReplicate.DilutionFactor,
                                        Analyst = theReplicate.Analyst,
                                        Comment = theReplicate.Comment,
                                        IsChecked = blnIsCheckAll,
                                        ReplicateDate = theReplicate.ReplicateDate
                                    });
                        }
                        else
                        {
                            // Refreshing keeps the row's IsChecked state and overwrites only its
                            // data fields.
                            replicate.Result = theReplicate.Result;
                            replicate.MDL = theReplicate.MDL;
                            replicate.DilutionFactor = theReplicate.DilutionFactor;
                            replicate.Analyst = theReplicate.Analyst;
                            replicate.Comment = theReplicate.Comment;
                            replicate.ReplicateDate = theReplicate.ReplicateDate;
                        }
                    }

                    // The counter only moves forward: a saved 5 and a database 8 give 8, while a
                    // saved 9 and a database 8 keep 9.
                    if (replicateInformation.TheReplicates.NextReplicateID < replicates.NextReplicateID)
                    {
                        replicateInformation.TheReplicates.NextReplicateID = replicates.NextReplicateID;
                    }

                    // With a saved selection, every row is unchecked and the selection is
                    // reapplied below, so the saved selection decides checked state over
                    // blnIsCheckAll.
                    if (replicateInformation.TheProcessingInformation.TheSelectedReplicates.TheReplicates.Count > 0)
                    {
                        foreach (Replicate replicate in replicateInformation.TheReplicates.TheReplicates)
                        {
                            replicate.IsChecked = false;
                        }
                    }

                    // Rows whose IDs are in the saved selection are checked again; unmatched IDs
                    // are ignored.
                    foreach (Replicate theReplicate in replicateInformation.TheProcessingInformation.TheSelectedReplicates.TheReplicates)
                    {
                        Replicate replicate = replicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID));
                        if (replicate != null)
                        {
                            replicate.IsChecked = true;
                        }
                    }
                    // xmlString is assigned only here, when a saved configuration was found.
                    xmlString = replicateInformation.SaveAsXml();
                }
            }
            catch { throw; }

            return xmlString;
        }

        /// <summary>
        /// Produces the same replicate XML as the dialog would start with, without showing it. It
        /// loads from caller XML, saved configuration or defaults, appends every supplied replicate
        /// under a new ID, guarantees one output row, clears the saved selection and serialises the
        /// view model.
        /// </summary>
        public string GetReplicates(string LocCode, string SampNo, string Acode, string AnlName, string replicatesXml)
        {
            try
            {
                // Read-only mode is passed through even though no dialog is shown.
                bool isReadOnlyMode = (replicateDisplayMode == ReplicateDisplayMode.Readonly) ? true : false;
                theReplicateMgmtViewModel = new ReplicateMgmtViewModel(SampNo, Acode, isReadOnlyMode);
                // Only the analyst list is loaded; the application context, audit information and
                // specification flag are not.
                theReplicateMgmtViewModel.TheAnalysts = theReplicateManagemenBAL.LoadAnalysts();

                #region Get Selected Replicates

                if (string.IsNullOrEmpty(replicatesXml))
                {
                    //Check if any Graph configuration been saved and Load Saved Graph Configuration
                    string savedGraphXml = theReplicateManagemenBAL.LoadGraphProcessingConfiguration(SampNo, Acode, AnlName);
                    if (!string.IsNullOrEmpty(savedGraphXml))
                    {
                        // Unlike ShowReplicates, the saved NextReplicateID is passed to the reload
                        // unchanged, with no reset to 1.
                        LoadObjectFromXml(savedGraphXml, theReplicateMgmtViewModel);
                        //Load Sample Analysis Replicates
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Clear();
                        // Rows restored from the saved XML are cleared and replaced by the
                        // database replicates.
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates = theReplicateManagemenBAL.LoadReplicates(SampNo, Acode, AnlName,
                                                                            theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID,
                                                                                theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted);

                        // Rows named in the saved selection are checked; unmatched IDs are
                        // ignored.
                        foreach (Replicate theReplicate in theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheSelectedReplicates.TheReplicates)
                        {
                            Replicate replicate = theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.ID.Equals(theReplicate.ID));
                            if (replicate != null)
                            {
                                replicate.IsChecked = true;
                            }
                        }
                        // Only the checked flag is set here; the calculation text is left as
                        // LoadObjectFromXml restored it.
                        if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(false)) == null)
                        {
                            theReplicateMgmtViewModel.AllMembersAreChecked = true;
                        }
                        if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
                        {
                            // The first output replicate's violation colour is recomputed whenever
                            // one exists.
                            theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolationColor =
                            theReplicateMgmtViewModel.CheckSpecViolations(theReplicateMgmtViewModel, theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0]);
                        }
                    }
                    else
                    {
                        // No saved configuration: defaults come from the analysis replicate
                        // configuration, as in ShowReplicates.
                        theReplicateMgmtViewModel.TheReplicateInformation.SampNo = SampNo;
                        theReplicateMgmtViewModel.TheReplicateInformation.LocCode = LocCode;
                        theReplicateMgmtViewModel.TheReplicateInformation.Acode = Acode;
                        theReplicateMgmtViewModel.TheReplicateInformation.Analyte = AnlName;

                        ReplicateConfiguration replicateConfiguration = theReplicateManagemenBAL.GetAnalysisReplicateConfiguration(SampNo, Acode);
                        theReplicateMgmtViewModel.SelectedReplicateMethod = GetMatchingReplicateMethod(replicateConfiguration.ReplicateMethod);

                        //Load Sample Analysis Replicates
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates = theReplicateManagemenBAL.LoadReplicates(SampNo, Acode, AnlName,
                                                                                            theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID,
                                                                                            theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted);
                        // BaseMDL is set only in this defaults path.
                        theReplicateMgmtViewModel.TheReplicateInformation.BaseMDL = theReplicateManagemenBAL.GetDefaultMDL(Acode, AnlName);
                        theReplicateMgmtViewModel.AllMembersAreChecked = true;

                        // Only MDL_RANGE is distinguished; every other setting selects all
                        // replicates.
                        if (replicateConfiguration.Replicate_Selection_On.Equals("MDL_RANGE"))
                        {
                            theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "Replicates Inside MDL Range";
                            theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = true;
                            theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("MDL Range"));
                        }
                        else
                        {
                            theReplicateMgmtViewModel.SelectedReplicateCalculationOn = "All Available Replicates";
                            theReplicateMgmtViewModel.SelectMDLRangeReplicateChecked = false;
                            theReplicateMgmtViewModel.SelectedReplicateSelectionOption = theReplicateMgmtViewModel.ReplicateSelectionOptions.FirstOrDefault(p => p.Name.Equals("All"));
                            theReplicateMgmtViewModel.AllMembersAreChecked = true;


                        }
                    }
                }
                else
                {

                    // Caller XML wins over any saved configuration.
                    LoadObjectFromXml(replicatesXml, theReplicateMgmtViewModel);
                    // Here the database is queried whenever the XML holds no rows, regardless of
                    // DefaultReplicatesDeleted.
                    if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Count == 0)
                    {
                        theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates = theReplicateManagemenBAL.LoadReplicates(SampNo, Acode, AnlName,
                           theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID, theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted);
                    }

                    // Marks all members checked when no row is unchecked, including an empty list.
                    if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.FirstOrDefault(p => p.IsChecked.Equals(false)) == null)
                    {
                        theReplicateMgmtViewModel.AllMembersAreChecked = true;
                    }
                    
                    if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count > 0)
                    {
                        theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0].ViolationColor =
                        theReplicateMgmtViewModel.CheckSpecViolations(theReplicateMgmtViewModel, theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates[0]);
                    }
                }

                #endregion

                //Add external generated replicates e.g. from Chromatogram
                int generatedReplicateID = 1;
                // Same starting-ID rule as ShowReplicates, except that with no rows the ID stays 1
                // instead of taking NextReplicateID. Every row ID must convert to an int here.
                if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Count > 0)
                {
                    generatedReplicateID = (from p in theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates select Convert.ToInt32(p.ID)).Max();
                    if (theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID >= generatedReplicateID)
                    {
                        generatedReplicateID = theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID;
                    }
                    else
                    {
                        generatedReplicateID++;
                    }
                }
                // Every supplied replicate is appended under a new ID, even when its ID matches an
                // existing row; dilution factor and checked state are copied unchanged.
                foreach (Replicate replicate in TheReplicates)
                {
                    theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates.Add(
                                new Replicate()
                                {
                                    ID = Convert.ToString(generatedReplicateID++),
                                    Result = replicate.Result,
                                    MDL = replicate.MDL,
                                    DilutionFactor = replicate.DilutionFactor,
                                    Analyst = replicate.Analyst,
                                    ReplicateDate = replicate.ReplicateDate,
                                    IsChecked = replicate.IsChecked
                                });
                }
                // Only when replicates were appended: renumber and rebuild the graph, with no
                // recalculation.
                if (TheReplicates.Count > 0)
                {
                    //Assign NextReplicateID updated value 
                    IEnumerable<Replicate> theRegularReplicates = from p in theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.TheReplicates
                                                                  where !p.ID.ToUpperInvariant().Equals("MINIMUM")
                                                                            && !p.ID.ToUpperInvariant().Equals("MAXIMUM")
                                                                            && !p.ID.ToUpperInvariant().Equals("AVERAGE")
                                                                  select p;

                    // One past the highest numeric ID, ignoring the MINIMUM, MAXIMUM and AVERAGE
                    // rows; rows 1, 2, 3, 4 give 5.
                    theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.NextReplicateID = (from p in theRegularReplicates select Convert.ToInt32(p.ID)).Max() + 1;
                    theReplicateMgmtViewModel.AddReplicateToGraphCollection();
                }
                // Summary rows are recomputed whether or not anything was appended.
                theReplicateMgmtViewModel.RefreshMinMaxAverageRows();

                // Loading is finished, so the flag set by LoadObjectFromXml, if it ran, is cleared
                // before serialising.
                theReplicateMgmtViewModel.IsWindowLoading = false;

                // Guarantees at least one output row: an "N/A" placeholder with an empty result,
                // the current time and the logged-on user's initials.
                if (theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Count == 0)
                {
                    theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheOutput.TheReplicates.Add(new Replicate() { ID = "N/A", Result = string.Empty, ReplicateDate = DateTime.Now, Analyst = LWPlatform.LogonInfo.UserInitials});
                }

                // The defaults-deleted flag is reset and the saved selection emptied, so the
                // returned XML carries neither.
                theReplicateMgmtViewModel.TheReplicateInformation.TheReplicates.DefaultReplicatesDeleted = false;
                theReplicateMgmtViewModel.TheReplicateInformation.TheProcessingInformation.TheSelectedReplicates.TheReplicates.Clear();
                // The whole view model is serialised; this string is the method's result.
                xmlString = theReplicateMgmtViewModel.GenerateXmlFromObject();
            }
            catch
            {
                throw;
            }
            return xmlString;
        }
    }
}
