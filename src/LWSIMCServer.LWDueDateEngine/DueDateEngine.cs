/*
 * Computes a regulatory due date (RDueDate) and a contractual due date (DueDate) for samples and
 * their assigned analyses, and writes them back into the SampleGroup, Sample and AssignedAnalysis
 * objects it is given. Each date is a base date, chosen from the sample's due option, plus a hold
 * time in minutes. Only the contractual date is then moved past the holidays and non-working days
 * held in DueDateDataRepository's HOLIDAYS and WORKINGDAYTIME tables. Compute variants skip a
 * sample, or a non-sequential analysis, whose DueDate already differs from the defaultDate
 * sentinel; Recompute variants overwrite. A SYSMGR option switches analyses to a sequential walk
 * in which dependent analyses start from their prerequisite's AEDate. Hold times and intermediate
 * dates live in instance fields shared by all methods, so calls on one instance must not overlap.
 */
namespace LWSIMCServer.LWDueDateEngine { using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

    public class DueDateEngine
    {
        private Microsoft.Practices.EnterpriseLibrary.Data.Database db;
        /// <summary>
        /// Replacing the connection here does not reload the repository, which each constructor
        /// loads once with the connection it had at that time.
        /// </summary>
        public Microsoft.Practices.EnterpriseLibrary.Data.Database TheConnection
        {
            get { return db; }
            set { db = value; }
        }

        static Object locker = new Object();

        private string strQuery;

        //Analysis Regulatory and Contractual Hold time
        private Int32 RHoldTimeForAnalysis;
        private Int32 CHoldTimeForAnalysis;

        //Analysis regulatory and contractual hold time from LOCTESTST section
        private Int32 RHoldTimeForAnalysisFromLOCTESTST;
        private Int32 CHoldTimeForAnalysisFromLOCTESTST;

        /// <summary>
        /// Working values shared by the public methods and their helpers; every computation
        /// overwrites them, so they only hold the result of the last step that ran.
        /// </summary>
        private DateTime analysisBaseDateTime;
        private DateTime analysisRegulatoryDueDateTime;
        private DateTime analysisContractualDueDateTime;

        //Sample Regulatory and Contractual Hold time
        private Int32 RHoldTimeForSample;
        private Int32 CHoldTimeForSample;

        private DateTime sampleBaseDateTime;
        private DateTime sampleRegulatoryDueDateTime;
        private DateTime sampleContractualDueDateTime;

        private string DatabaseName = string.Empty;
        private string DatabaseType = string.Empty;
        /// <summary>
        /// Treated as "no date set": the has-due-date checks and the base-date fallbacks compare
        /// against this exact value, so a date holding DateTime.MinValue counts as set everywhere
        /// except GetAnalysisBaseDateTime.
        /// </summary>
        private DateTime defaultDate = DateTime.Parse("12/30/1899 12:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
        /// <summary>
        /// Set only by the string-based constructor; the XML overloads at the end of the class read
        /// and write the group through it.
        /// </summary>
        private SIMC theSIMC;

        /// <summary>
        /// Uses the caller's connection and user info; theSIMC stays null, so an instance built
        /// this way supports only the object-based methods.
        /// </summary>
        public DueDateEngine(UserInfo theUserInfo, Microsoft.Practices.EnterpriseLibrary.Data.Database theConnection)
        {
            try
            {
                this.db = theConnection;
                this.DatabaseName = theUserInfo.DatabaseName;
                this.DatabaseType = theUserInfo.DatabaseType;


                // The holiday, weekend and sequential-option lookups read
                // DueDateDataRepository.Instance() rather than this instance, so the repository is
                // loaded before any of them can run.
                DueDateDataRepository.Instance().LoadDueDateRepositoryData(this.db, theUserInfo);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Opens its own connection from connString and builds a SIMC, which the XML overloads need
        /// to load and save sample groups.
        /// </summary>
        public DueDateEngine(string userName, string password, string dbName, string dbType, Int32 userNumber, string connString)
        {
            try
            {
                this.db = LWConnection.GetConnection(connString, true);

                this.theSIMC = new SIMC(userName, dbName, dbType, connString);
                this.DatabaseName = dbName;
                this.DatabaseType = dbType;

                DueDateDataRepository.Instance().LoadDueDateRepositoryData(this.db, this.theSIMC.TheUserInfo);

            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Replaces each sample, in list order, with the result of ComputeDueDatesForSample, which
        /// updates and returns the same Sample object; the group passed in is returned. If one
        /// sample throws, the loop stops and earlier samples keep their new dates.
        /// </summary>
        public SampleGroup ComputeDueDatesForSampleGroup(SampleGroup theSampleGroup)
        {
            try
            {
                for(int sampleCount=0;sampleCount < theSampleGroup.Samps.Count;sampleCount++)
                {
                    theSampleGroup.Samps[sampleCount] = ComputeDueDatesForSample(theSampleGroup.Samps[sampleCount]);
                }

            }
            catch
            {
                throw;
            }
            return theSampleGroup;

        }

        /// <summary>
        /// Same loop as ComputeDueDatesForSampleGroup, but through RecomputeDueDatesForSample, so
        /// existing sample and analysis dates are overwritten.
        /// </summary>
        public SampleGroup RecomputeDueDatesForSampleGroup(SampleGroup theSampleGroup)
        {
            try
            {
                for (int sampleCount = 0; sampleCount < theSampleGroup.Samps.Count; sampleCount++)
                {
                    theSampleGroup.Samps[sampleCount] = RecomputeDueDatesForSample(theSampleGroup.Samps[sampleCount]);
                }
            }
            catch
            {
                throw;
            }
            return theSampleGroup;

        }

        /// <summary>
        /// Finds the sample by ID, runs the single-sample computation on it and stores it back at
        /// its own index; other samples are left untouched.
        /// </summary>
        public SampleGroup ComputeDueDatesForSample(SampleGroup theSampleGroup, string sampleID)
        {
            string theSampleNumber = string.Empty;
            SortedList theSampleDateTime = new SortedList();
            string strBaseDateOption = string.Empty;
            string analysisCode = string.Empty;
            try
            {
                Sample theSample = theSampleGroup.Samps.GetItem(sampleID);
                theSampleGroup.Samps[theSampleGroup.Samps.IndexOf(theSample)] = ComputeDueDatesForSample(theSample);
            }
            catch
            {
                throw;
            }
            return theSampleGroup;
        }

        /// <summary>
        /// Same lookup and write-back as the Compute variant, but recomputing the sample's dates
        /// unconditionally.
        /// </summary>
        public SampleGroup RecomputeDueDatesForSample(SampleGroup theSampleGroup, string sampleID)
        {
            string theSampleNumber = string.Empty;
            SortedList theSampleDateTime = new SortedList();
            string strBaseDateOption = string.Empty;
            string analysisCode = string.Empty;
            try
            {
                Sample theSample = theSampleGroup.Samps.GetItem(sampleID);
                theSampleGroup.Samps[theSampleGroup.Samps.IndexOf(theSample)] = RecomputeDueDatesForSample(theSample);
            }
            catch
            {
                throw;
            }
            return theSampleGroup;
        }

        /// <summary>
        /// Works only when the sample's DueDate still equals defaultDate. If the sample already has
        /// a date, nothing changes, including analyses that lack dates. The base is resolved
        /// without a primary analysis code, so a sample whose due option maps to AEDATE gets
        /// DateTime.MinValue as its base unless some analysis has an empty code.
        /// </summary>
        public Sample ComputeDueDatesForSample(Sample theSample)
        {
            string theSampleNumber = string.Empty;
            SortedList theSampleDateTime = new SortedList();
            string strBaseDateOption = string.Empty;
            string analysisCode = string.Empty;
            string locationCode = string.Empty;
            string sampleId = string.Empty;
            try
            {
                theSampleNumber = theSample.SampNo;
                // Check if the Sample Due date has Assigned or not
                if (CheckSampleHasDueDate(theSample) == false)
                {
                    // Get the base date option from the Sample
                    strBaseDateOption = GetBaseDateOption(theSample);
                    // Get the Sample base Date Time
                    sampleBaseDateTime = GetSampleBaseDateTime(theSample, strBaseDateOption);
                    // GetDueDatesForSample has already stored both dates in the sample fields;
                    // reading them back from the list returns the same values. Convert.ToDateTime
                    // only unboxes a stored DateTime, so the culture argument has no effect.
                    theSampleDateTime = GetDueDatesForSample(theSample, sampleBaseDateTime);
                    sampleContractualDueDateTime = Convert.ToDateTime(theSampleDateTime["ContractualDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                    sampleRegulatoryDueDateTime = Convert.ToDateTime(theSampleDateTime["RegulatoryDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                    // Only the contractual date is shifted for holidays and weekends; the
                    // regulatory date stays base plus hold time.
                    sampleContractualDueDateTime = CheckHolidayAndWeekend(sampleBaseDateTime, sampleContractualDueDateTime);

                    theSample.RDueDate = sampleRegulatoryDueDateTime;
                    theSample.DueDate = sampleContractualDueDateTime;
                    
                    // The option is read from the repository for every sample. In sequential mode
                    // each enabled analysis without a prerequisite gets new dates even if it
                    // already has a DueDate, and its base comes from its own submission date
                    // rather than the sample base.
                    if (IsSequentialAnalysisDueDateRecalc())
                    {
                        theSample.Analyses = ComputeDueDatesForSequentialAnalysis(theSample);
                    }
                    else
                    {
                        SortedList theAnalysisDateTime = new SortedList();
                        // Enumerate through the Analysis
                        foreach (AssignedAnalysis theAnalysis in theSample.Analyses)
                        {
                            // A fresh list per analysis. The check below fills only analyses whose
                            // DueDate equals defaultDate, so an analysis with a contractual date
                            // keeps its regulatory date as well.
                            theAnalysisDateTime = new SortedList();
                            locationCode = theSample.LocCode;
                            analysisCode = theAnalysis.AnalysisCode;
                            // Check the analysis has Due date or not
                            if (CheckAnalysisHasDueDate(theAnalysis) == false)
                            {
                                // Get the Sample base date and time
                                analysisBaseDateTime = sampleBaseDateTime;
                                // Get the due date from the repository
                                theAnalysisDateTime = GetDueDatesForAnalysis(theSample, analysisCode, locationCode, sampleBaseDateTime);
                                analysisContractualDueDateTime = Convert.ToDateTime(theAnalysisDateTime["ContractualDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                                analysisRegulatoryDueDateTime = Convert.ToDateTime(theAnalysisDateTime["RegulatoryDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                                analysisContractualDueDateTime = CheckHolidayAndWeekend(analysisBaseDateTime, analysisContractualDueDateTime);

                                // Assign the Due date in the Analysis level
                                theAnalysis.RDueDate = analysisRegulatoryDueDateTime;
                                theAnalysis.DueDate = analysisContractualDueDateTime;
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return theSample;
        }

        /// <summary>
        /// Same steps as ComputeDueDatesForSample without the has-due-date checks. The sample and,
        /// outside sequential mode, every analysis get new dates from the current base date and
        /// hold times.
        /// </summary>
        public Sample RecomputeDueDatesForSample(Sample theSample)
        {
            string theSampleNumber = string.Empty;
            SortedList theSampleDateTime = new SortedList();
            string strBaseDateOption = string.Empty;
            string analysisCode = string.Empty;
            string locationCode = string.Empty;
            string sampleId = string.Empty;
            try
            {
                // Get the base date option from the Sample
                strBaseDateOption = GetBaseDateOption(theSample);
                // Get the Sample base Date Time
                sampleBaseDateTime = GetSampleBaseDateTime(theSample, strBaseDateOption);

                theSampleDateTime = GetDueDatesForSample(theSample, sampleBaseDateTime);
                sampleContractualDueDateTime = Convert.ToDateTime(theSampleDateTime["ContractualDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                sampleRegulatoryDueDateTime = Convert.ToDateTime(theSampleDateTime["RegulatoryDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                sampleContractualDueDateTime = CheckHolidayAndWeekend(sampleBaseDateTime, sampleContractualDueDateTime);

                theSample.RDueDate = sampleRegulatoryDueDateTime;
                theSample.DueDate = sampleContractualDueDateTime;

                if (IsSequentialAnalysisDueDateRecalc())
                {
                    theSample.Analyses = ComputeDueDatesForSequentialAnalysis(theSample);
                }
                else
                {
                    SortedList theAnalysisDateTime = new SortedList();
                    // Enumerate through the Analysis
                    foreach (AssignedAnalysis theAnalysis in theSample.Analyses)
                    {
                        theAnalysisDateTime = new SortedList();
                        analysisCode = theAnalysis.AnalysisCode;
                        locationCode = theSample.LocCode;
                            // Each analysis starts from the sample's base date rather than from
                            // its own submission date.
                            analysisBaseDateTime = sampleBaseDateTime;
                        theAnalysisDateTime = GetDueDatesForAnalysis(theSample, analysisCode, locationCode, sampleBaseDateTime);
                        analysisContractualDueDateTime = Convert.ToDateTime(theAnalysisDateTime["ContractualDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                        analysisRegulatoryDueDateTime = Convert.ToDateTime(theAnalysisDateTime["RegulatoryDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                        analysisContractualDueDateTime = CheckHolidayAndWeekend(analysisBaseDateTime, analysisContractualDueDateTime);

                        // Assign the Due date in the Analysis level
                        theAnalysis.RDueDate = analysisRegulatoryDueDateTime;
                        theAnalysis.DueDate = analysisContractualDueDateTime;
                    }
                }
            }
            catch
            {
                throw;
            }
            return theSample;
        }

        /// <summary>
        /// Fills one analysis, found by its first matching code, only when its DueDate equals
        /// defaultDate; the sample's own dates are not touched. A code with no match leaves the
        /// group unchanged.
        /// </summary>
        public SampleGroup ComputeDueDatesForAnalysis(SampleGroup theSampleGroup, string sampleID, string ACODE)
        {
            string theSampleNumber = string.Empty;
            SortedList theSampleDateTime = new SortedList();
            string strBaseDateOption = string.Empty;
            string analysisCode = string.Empty;
            SortedList theAnalysisDateTime = new SortedList();
            string locationCode = string.Empty;
            try
            {
                Sample theSample = theSampleGroup.Samps.GetItem(sampleID);

                AssignedAnalysis theAnlysis = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(ACODE));
                if (theAnlysis != null)
                {
                    if (!CheckAnalysisHasDueDate(theAnlysis))
                    {
                        locationCode = theSample.LocCode;

                        strBaseDateOption = GetBaseDateOption(theSample);
                        // No primary code is passed, so under the AEDATE option the base is
                        // DateTime.MinValue unless some analysis code is empty.
                        analysisBaseDateTime = GetSampleBaseDateTime(theSample, strBaseDateOption);
                        // Get the due date from the repository
                        theAnalysisDateTime = GetDueDatesForAnalysis(theSample, ACODE, locationCode, analysisBaseDateTime);
                        analysisContractualDueDateTime = Convert.ToDateTime(theAnalysisDateTime["ContractualDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                        analysisRegulatoryDueDateTime = Convert.ToDateTime(theAnalysisDateTime["RegulatoryDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                        analysisContractualDueDateTime = CheckHolidayAndWeekend(analysisBaseDateTime, analysisContractualDueDateTime);
                        // Assign the Due date in the Analysis level
                        theAnlysis.RDueDate = analysisRegulatoryDueDateTime;
                        theAnlysis.DueDate = analysisContractualDueDateTime;
                    }
                }
            }
            catch
            {
                throw;
            }
            return theSampleGroup;
        }

        /// <summary>
        /// Overwrites one analysis's dates whatever they hold. primaryACODE matters only when the
        /// sample's due option maps to AEDATE. The base is then that analysis's AEDate, or, for a
        /// code starting with '#', the AEDate taken from the last member of that study group.
        /// </summary>
        public SampleGroup ReComputeDueDatesForAnalysis(SampleGroup theSampleGroup, string sampleID, string ACODE, string primaryACODE = "")
        {
            string theSampleNumber = string.Empty;
            SortedList theSampleDateTime = new SortedList();
            string strBaseDateOption = string.Empty;
            string analysisCode = string.Empty;
            SortedList theAnalysisDateTime = new SortedList();
            string locationCode = string.Empty;
            try
            {
                Sample theSample = theSampleGroup.Samps.GetItem(sampleID);
                locationCode = theSample.LocCode;

                strBaseDateOption = GetBaseDateOption(theSample);
                analysisBaseDateTime = GetSampleBaseDateTime(theSample, strBaseDateOption,primaryACODE);
                // Get the due date from the repository
                theAnalysisDateTime = GetDueDatesForAnalysis(theSample, ACODE, locationCode, analysisBaseDateTime);
                analysisContractualDueDateTime = Convert.ToDateTime(theAnalysisDateTime["ContractualDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                analysisRegulatoryDueDateTime = Convert.ToDateTime(theAnalysisDateTime["RegulatoryDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                analysisContractualDueDateTime = CheckHolidayAndWeekend(analysisBaseDateTime, analysisContractualDueDateTime);

                // The analysis is looked up only after the dates are computed. When ACODE has no
                // match, the computed values reach only the instance fields and the group is
                // returned unchanged.
                AssignedAnalysis theAnlysis = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(ACODE));
                if (theAnlysis != null)
                {
                    // Assign the Due date in the Analysis level
                    theAnlysis.RDueDate = analysisRegulatoryDueDateTime;
                    theAnlysis.DueDate = analysisContractualDueDateTime;
                }
            }
            catch
            {
                throw;
            }
            return theSampleGroup;
        }

        /// <summary>
        /// Changes only RDueDate: the base plus RHoldDays minutes, with no holiday or weekend
        /// shift. DueDate and the sample's dates stay as they are. Example: a base of 08:00 with
        /// RHoldDays 1440 gives 08:00 the next day.
        /// </summary>
        public SampleGroup RecomputeRegulatoryDueDatesForAnalysis(SampleGroup theSampleGroup, string sampleID, string ACODE)
        {
            string theSampleNumber = string.Empty;
            Sample theSample;
            string strBaseDateOption = string.Empty;
            string locationCode = string.Empty;
            SortedList theAnalysisDateTime = new SortedList();
            try
            {
                theSample = theSampleGroup.Samps.GetItem(sampleID);
                locationCode = theSampleGroup.Samps.GetItem(sampleID).LocCode;
                strBaseDateOption = GetBaseDateOption(theSample);
                analysisBaseDateTime = GetSampleBaseDateTime(theSample, strBaseDateOption);
                AssignedAnalysis theAnalysis = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(ACODE));
                if (theAnalysis != null)
                {
                    // Calculate only regulatory due date
                    this.RHoldTimeForAnalysis = theAnalysis.RHoldDays;
                    analysisRegulatoryDueDateTime = GetAnalysisRegulatoryDueDateTime(analysisBaseDateTime, RHoldTimeForAnalysis);
                    theAnalysis.RDueDate = analysisRegulatoryDueDateTime;
                }
            }
            catch
            {
                throw;
            }
            return theSampleGroup;

        }

        /// <summary>
        /// Same as ReComputeDueDatesForAnalysis without a primary analysis code, so under the
        /// AEDATE option the base is DateTime.MinValue unless an analysis code is empty. The XML
        /// overload for analyses calls this method.
        /// </summary>
        public SampleGroup RecomputeDueDatesForAnalysis(SampleGroup theSampleGroup, string sampleID, string ACODE)
        {
            string theSampleNumber = string.Empty;
            SortedList theSampleDateTime = new SortedList();
            string strBaseDateOption = string.Empty;
            string analysisCode = string.Empty;
            SortedList theAnalysisDateTime = new SortedList();
            string locationCode = string.Empty;
            try
            {
                Sample theSample = theSampleGroup.Samps.GetItem(sampleID);
                locationCode = theSample.LocCode;

                strBaseDateOption = GetBaseDateOption(theSample);
                analysisBaseDateTime = GetSampleBaseDateTime(theSample, strBaseDateOption);
                // Get the due date from the repository
                theAnalysisDateTime = GetDueDatesForAnalysis(theSample, ACODE, locationCode, analysisBaseDateTime);
                analysisContractualDueDateTime = Convert.ToDateTime(theAnalysisDateTime["ContractualDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                analysisRegulatoryDueDateTime = Convert.ToDateTime(theAnalysisDateTime["RegulatoryDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                analysisContractualDueDateTime = CheckHolidayAndWeekend(analysisBaseDateTime, analysisContractualDueDateTime);

                AssignedAnalysis theAnlysis = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(ACODE));
                if (theAnlysis != null)
                {
                    // Assign the Due date in the Analysis level
                    theAnlysis.RDueDate = analysisRegulatoryDueDateTime;
                    theAnlysis.DueDate = analysisContractualDueDateTime;
                }
            }
            catch
            {
                throw;
            }
            return theSampleGroup;
        }

        /// <summary>
        /// Walks the sample's analyses in list order and skips disabled ones. An analysis without a
        /// prerequisite starts from GetAnalysisBaseDateTime and gets both dates. A dependent
        /// analysis starts from the AEDate of the enabled analysis processed just before it, plus
        /// HoldTimeFromPrerequisite minutes. It gets no new DueDate here; its RDueDate is handed on
        /// by the step before it. Prerequisites link only neighbouring entries in the list.
        /// </summary>
        private AssignedAnalyses ComputeDueDatesForSequentialAnalysis(Sample theSample)
        {
            string theSampleNumber = string.Empty;
            SortedList theSampleDateTime = new SortedList();
            string strBaseDateOption = string.Empty;
            string analysisCode = string.Empty;
            SortedList theAnalysisDateTime = new SortedList();
            // Holds the AEDate of the analysis just processed. The lookup by code returns the
            // first analysis with that code, which is the current one unless codes repeat.
            DateTime previousAnalysisAEDate = new DateTime();
            int iAnalysis = 0;
            AssignedAnalyses theAnalyses = theSample.Analyses;
            AssignedAnalysis theCurrentAnalysis = null;
            string locationCode = string.Empty;
            string sampleId = string.Empty;
            try
            {
                theSampleNumber = theSample.SampNo;
                // Get the location code
                locationCode = theSample.LocCode;
                while (iAnalysis < theAnalyses.Count)
                {
                    theAnalysisDateTime = new SortedList();
                    analysisCode = theAnalyses[iAnalysis].AnalysisCode;
                    theCurrentAnalysis = theAnalyses[iAnalysis];

                    if (!theCurrentAnalysis.Disabled)
                    {
                        // Only an analysis without a prerequisite resets the base. A dependent one
                        // keeps analysisBaseDateTime from the previous enabled iteration, which
                        // that iteration set to its own AEDate.
                        if (string.IsNullOrEmpty(theCurrentAnalysis.PrerequisiteAnalysisCode))
                        {
                            // Get the base date option from the Sample
                            strBaseDateOption = GetBaseDateOption(theSample);
                            analysisBaseDateTime = GetAnalysisBaseDateTime(theSample, analysisCode, strBaseDateOption);
                        }

                        // Added for every enabled analysis, not only dependent ones. Example: a
                        // prerequisite AEDate of 10:00 and HoldTimeFromPrerequisite 90 give a base
                        // of 11:30, and RHoldDays 60 then gives a regulatory date of 12:30.
                        int holdTimeFromPrerequisite = theCurrentAnalysis.HoldTimeFromPrerequisite;
                        analysisBaseDateTime = analysisBaseDateTime.AddMinutes(holdTimeFromPrerequisite);

                        theAnalysisDateTime = GetDueDatesForAnalysis(theSample, analysisCode, locationCode, analysisBaseDateTime);
                        // An analysis without a prerequisite gets both dates here; a dependent one
                        // keeps the regulatory date that its prerequisite's pass (below) handed on.
                        analysisRegulatoryDueDateTime = Convert.ToDateTime(theAnalysisDateTime["RegulatoryDueDateTime"], 
                            System.Globalization.CultureInfo.CurrentCulture);
                        if (string.IsNullOrEmpty(theCurrentAnalysis.PrerequisiteAnalysisCode))
                        {
                            analysisContractualDueDateTime = Convert.ToDateTime(theAnalysisDateTime["ContractualDueDateTime"], System.Globalization.CultureInfo.CurrentCulture);
                            analysisContractualDueDateTime = CheckHolidayAndWeekend(analysisBaseDateTime, analysisContractualDueDateTime);
                            theCurrentAnalysis.RDueDate = analysisRegulatoryDueDateTime;
                            theCurrentAnalysis.DueDate = analysisContractualDueDateTime;
                        }

                        //Assing the AEDate to the temporary variable so that the same can be used for next analysis base date time to start with
                        var analysis = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(analysisCode));
                        if (analysis != null)
                        {
                            previousAnalysisAEDate = analysis.AEDate;
                        }

                        //If the analysis is not last in the list then
                        //if the next analysis in the list is a dependent analysis on the current analysis then enable the analysis,
                        //   assign the currently computed regulatory due date as a base date to the dependent analysis
                        if (iAnalysis != theAnalyses.Count - 1)
                        {
                            // Only the next list entry is checked. A dependent analysis placed
                            // further down is not enabled here; if it is disabled, the walk skips
                            // it.
                            if (!string.IsNullOrEmpty(theAnalyses[iAnalysis + 1].PrerequisiteAnalysisCode) && theAnalyses[iAnalysis + 1].PrerequisiteAnalysisCode.Equals( theAnalyses[iAnalysis].AnalysisCode ))
                            {
                                theAnalyses[iAnalysis + 1].RDueDate = analysisRegulatoryDueDateTime;
                                theAnalyses[iAnalysis + 1].Disabled = false;
                            }
                        }

                        // Becomes the base for the next enabled analysis if that one has a
                        // prerequisite; an analysis without one replaces it anyway. A disabled
                        // analysis in between leaves the value unchanged.
                        analysisBaseDateTime = previousAnalysisAEDate;
                    }

                    iAnalysis = iAnalysis + 1;
                }

            }
            catch
            {
                throw;
            }
            return theAnalyses;
        }

        /// <summary>
        /// Adds the sample's RHoldDays and HoldDays to the base as minutes, so HoldDays 2880 lands
        /// two days later. The results go under the keys ContractualDueDateTime and
        /// RegulatoryDueDateTime, which every caller reads back. It also overwrites the shared
        /// sample hold-time and due-date fields.
        /// </summary>
        private SortedList GetDueDatesForSample(Sample theSample, DateTime sampleBaseDateTime)
        {
            SortedList SampleTimings = new SortedList();
            try
            {
                // Get Sample RHoldDays and CHoldDays
                RHoldTimeForSample = theSample.RHoldDays;
                CHoldTimeForSample = theSample.HoldDays;

                // Compute the Regulatory and Contractual Due Dates for the Sample
                sampleRegulatoryDueDateTime = GetSampleRegulatoryDueDateTime(sampleBaseDateTime, RHoldTimeForSample);
                sampleContractualDueDateTime = GetSampleContractualDueDateTime(sampleBaseDateTime, CHoldTimeForSample);

                SampleTimings.Add("ContractualDueDateTime", sampleContractualDueDateTime);
                SampleTimings.Add("RegulatoryDueDateTime", sampleRegulatoryDueDateTime);
            }
            catch
            {
                throw;
            }
            return SampleTimings;
        }

        /// <summary>
        /// Takes the hold times from the first analysis with ACODE and adds them to the given base
        /// as minutes. When no analysis matches, the hold-time fields keep the values from the
        /// previous call on this instance, or zero on a new instance.
        /// </summary>
        private SortedList GetDueDatesForAnalysis(Sample theSample, string ACODE, string LocCode, DateTime analysisBaseDateTime)
        {
            SortedList AnalysisTimings = new SortedList();
            try
            {
                var theAnalysis = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(ACODE));
                if (theAnalysis != null)
                {
                    RHoldTimeForAnalysis = theAnalysis.RHoldDays;
                    CHoldTimeForAnalysis = theAnalysis.HoldDays;
                }

                analysisRegulatoryDueDateTime = GetAnalysisRegulatoryDueDateTime(analysisBaseDateTime, RHoldTimeForAnalysis);
                analysisContractualDueDateTime = GetAnalysisContractualDueDateTime(analysisBaseDateTime, CHoldTimeForAnalysis);

                AnalysisTimings.Add("ContractualDueDateTime", analysisContractualDueDateTime);
                AnalysisTimings.Add("RegulatoryDueDateTime", analysisRegulatoryDueDateTime);
            }
            catch
            {
                throw;
            }
            return AnalysisTimings;
        }

     

        /// <summary>
        /// Maps the option from GetBaseDateOption to a base date. COLDATE falls back to SubDate and
        /// then to the current time when those equal defaultDate. SUBDATE falls back to the current
        /// time. DateTime.MinValue is not treated as missing here, and an empty option returns
        /// DateTime.MinValue.
        /// </summary>
        private DateTime GetSampleBaseDateTime(Sample theSample, string strBaseDateOption, string primaryACODE = "")
        {
            DateTime theSampleBaseDateTime = new DateTime();
            if (!String.IsNullOrEmpty(strBaseDateOption))
            {
                switch (strBaseDateOption)
                {
                    case "COLDATE":
                        theSampleBaseDateTime = GetSampleCollectionDateTime(theSample);
                        if (theSampleBaseDateTime.Equals(defaultDate))
                        {
                            theSampleBaseDateTime = GetSampleSubmissionDateTime(theSample);
                            if (theSampleBaseDateTime.Equals(defaultDate))
                                theSampleBaseDateTime = System.DateTime.Now;                            
                        }
                        break;
                    case "SUBDATE":
                        theSampleBaseDateTime = GetSampleSubmissionDateTime(theSample);
                        if (theSampleBaseDateTime.Equals(defaultDate))
                            theSampleBaseDateTime = System.DateTime.Now;
                        break;
                    case "CURDATE":
                        theSampleBaseDateTime = System.DateTime.Now;
                        break;
                    case "AEDATE":
                        // The base is an analysis's AEDate. With no match the result stays
                        // DateTime.MinValue; the empty default code matches only an analysis whose
                        // code is empty.
                        if(primaryACODE.StartsWith("#"))
                        {
                            // A code starting with '#' names a study group. Each member overwrites
                            // the result, so the last member in list order wins, using the AEDate
                            // of the first analysis that shares that member's code.
                            List<AssignedAnalysis> groupAnalyses = theSample.Analyses.Where(a => a.StudyGroupCode.Equals(primaryACODE)).ToList();
                            foreach (AssignedAnalysis analysis in groupAnalyses)
                            {
                                AssignedAnalysis analysisObj = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(analysis.AnalysisCode));
                                if (analysisObj != null)
                                {
                                    theSampleBaseDateTime = analysisObj.AEDate;
                                }
                            }
                        }
                        else
                        {
                            AssignedAnalysis analysisObj = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(primaryACODE));
                            if (analysisObj != null)
                            {
                                theSampleBaseDateTime = analysisObj.AEDate;
                            }
                        }
                        break;
                    default:
                        theSampleBaseDateTime = System.DateTime.Now;
                        break;
                }
            }
            return theSampleBaseDateTime;
        }

        private DateTime GetSampleCollectionDateTime(Sample theSample)
        {
            return theSample.ColDate;
        }

        private DateTime GetSampleSubmissionDateTime(Sample theSample)
        {
            return theSample.SubDate;
        }

        /// <summary>
        /// Maps the sample's DueOpt, trimmed and upper-cased, to an option name: " c " gives
        /// COLDATE, "a" gives AEDATE, and S or anything else gives SUBDATE. A null DueOpt throws at
        /// Trim.
        /// </summary>
        private string GetBaseDateOption(Sample theSample)
        {
            string theBaseDateOption = string.Empty;
            try
            {
                theBaseDateOption = theSample.DueOpt;
                switch (theBaseDateOption.Trim().ToUpper())
                {
                    case "S":
                        theBaseDateOption = "SUBDATE";
                        break;
                    case "C":
                        theBaseDateOption = "COLDATE";
                        break;
                    case "A":
                        theBaseDateOption = "AEDATE";
                        break;
                    default:
                        theBaseDateOption = "SUBDATE";
                        break;
                }
            }
            catch
            {
                throw;
            }
            return theBaseDateOption;
        }

        /// <summary>
        /// Hold times are in minutes here and in the other three add-hold helpers; for example,
        /// 09:00 plus 1440 gives 09:00 the next day.
        /// </summary>
        private DateTime GetSampleRegulatoryDueDateTime(DateTime sampleBaseDateTime, Int32 sampleRegulatoryHoldTime)
        {
            return sampleBaseDateTime.AddMinutes(sampleRegulatoryHoldTime);
        }

        private DateTime GetSampleContractualDueDateTime(DateTime sampleBaseDateTime, Int32 sampleContractualHoldTime)
        {
            return sampleBaseDateTime.AddMinutes(sampleContractualHoldTime);
        }

        /// <summary>
        /// Called only by the sequential walk, for analyses without a prerequisite. COLDATE and
        /// SUBDATE both use the analysis's ASDate and fall back to the current time when it is
        /// MinValue or defaultDate. AEDATE takes neither branch and returns DateTime.MinValue.
        /// </summary>
        private DateTime GetAnalysisBaseDateTime(Sample theSample, string analysisCode, string strBaseDateOption)
        {
            DateTime theAnalysisBaseDateTime = new DateTime();
            if (!String.IsNullOrEmpty(strBaseDateOption))
            {
                if (strBaseDateOption == "COLDATE" || strBaseDateOption == "SUBDATE")
                {
                    theAnalysisBaseDateTime = GetAnalysisSubmissionDateTime(theSample, analysisCode);
                    // When the analysis submission date is not set then consider current time as the base date time
                    if (theAnalysisBaseDateTime == new DateTime() || theAnalysisBaseDateTime == defaultDate)
                        theAnalysisBaseDateTime = System.DateTime.Now;
                }
                else if (strBaseDateOption == "CURDATE")
                {
                    theAnalysisBaseDateTime = System.DateTime.Now;
                }
            }
            return theAnalysisBaseDateTime;
        }


        

        /// <summary>
        /// Returns the ASDate of the first analysis with the code, or DateTime.MinValue when none
        /// matches; GetAnalysisBaseDateTime then replaces that with the current time.
        /// </summary>
        private DateTime GetAnalysisSubmissionDateTime(Sample theSample, string analysisCode)
        {
            DateTime theAnalysisSubmissionDateTime = new DateTime();
            try
            {
                var theAnalysis = theSample.Analyses.FirstOrDefault(p => p.AnalysisCode.Equals(analysisCode));
                if (theAnalysis != null)
                {
                    theAnalysisSubmissionDateTime = theAnalysis.ASDate;
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return theAnalysisSubmissionDateTime;
        }

        /// <summary>
        /// Only the contractual DueDate is tested, so an analysis with only RDueDate set still
        /// counts as having no due date.
        /// </summary>
        private bool CheckAnalysisHasDueDate(AssignedAnalysis theAnalysis)
        {
            bool analysisHasDueDate;
            try
            {
                if (!theAnalysis.DueDate.Equals(defaultDate))
                {
                    analysisHasDueDate = true;
                }
                else
                {
                    analysisHasDueDate = false;
                }
            }
            catch
            {
                throw;
            }
            return analysisHasDueDate;
        }

        /// <summary>
        /// As for analyses, only DueDate is compared with defaultDate; RDueDate is ignored.
        /// </summary>
        private bool CheckSampleHasDueDate(Sample theSample)
        {
            bool sampleHasDueDate;
            try
            {
                if (!theSample.DueDate.Equals(defaultDate))
                {
                    sampleHasDueDate = true;
                }
                else
                {
                    sampleHasDueDate = false;
                }
            }
            catch
            {
                throw;
            }
            return sampleHasDueDate;
        }

        private DateTime GetAnalysisRegulatoryDueDateTime(DateTime analysisBaseDateTime, Int32 analysisRegulatoryHoldTime)
        {
            return analysisBaseDateTime.AddMinutes(analysisRegulatoryHoldTime);
        }

        private DateTime GetAnalysisContractualDueDateTime(DateTime analysisBaseDateTime, Int32 analysisContractualHoldTime)
        {
            return analysisBaseDateTime.AddMinutes(analysisContractualHoldTime);
        }
      

        #region Holiday and Weekend divisions

        /// <summary>
        /// Drops the time of day by formatting the short date and parsing it back in the same
        /// culture. It then selects the HOLIDAYS rows whose HOLIDAY_DATE equals that day at
        /// 00:00:00, written in yyyy-MM-dd HH:mm:ss form.
        /// </summary>
        private bool CheckHoliday(DateTime date)
        {
            bool resultHoliday = false;
            try
            {
                DateTime dtHoliday = Convert.ToDateTime(date.ToShortDateString(), System.Globalization.CultureInfo.CurrentCulture);
                DataRow[] drHoliday = DueDateDataRepository.Instance().TheDueDateDataStore.Tables["HOLIDAYS"].Select("HOLIDAY_DATE = '" + dtHoliday.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                if (drHoliday.Length > 0)
                {
                    resultHoliday = true;
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return resultHoliday;
        }

        /// <summary>
        /// Matches the WORKINGDAYTIME row whose DAY equals the English day name from DayOfWeek,
        /// such as Saturday. A day is non-working only when the first such row has STARTTIME and
        /// ENDTIME both "00:00"; a missing row means a working day.
        /// </summary>
        private bool CheckWeekend(DateTime date)
        {
            bool resultWeekend = false;
            try
            {
                DataRow[] drWeekend = DueDateDataRepository.Instance().TheDueDateDataStore.Tables["WORKINGDAYTIME"].Select("DAY = '" + date.DayOfWeek + "'");
                if (drWeekend.Length > 0)
                {
                    if (drWeekend[0]["STARTTIME"].ToString() == "00:00" && drWeekend[0]["ENDTIME"].ToString() == "00:00")
                    {
                        resultWeekend = true;
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return resultWeekend;
        }

        /// <summary>
        /// Steps from baseDate in 24-hour steps, keeping the base's time of day, while not past the
        /// original contractualDueDate. Each holiday or non-working day it meets adds 24 hours to
        /// the due date. Example: base Friday 10:00, due Monday 10:00, with Saturday and Sunday
        /// non-working: Friday through Monday are checked, two days are added, and the result is
        /// Wednesday 10:00.
        /// </summary>
        private DateTime CheckHolidayAndWeekend(DateTime baseDate, DateTime contractualDueDate)
        {
            DateTime newContractualdueDate = contractualDueDate;
            try
            {
                DateTime newBaseDate = baseDate;
                // The do-while always checks the base day itself, even when the due date is not
                // after it.
                do
                {
                    if (CheckHoliday(newBaseDate))
                    {
                        newContractualdueDate = newContractualdueDate.AddHours(24);
                        // Both follow-up loops call CheckHoliday, so one more day is added for
                        // each consecutive holiday the shifted due date lands on.
                        for (DateTime checkHoliday = newContractualdueDate; CheckHoliday(checkHoliday) == true; checkHoliday = newContractualdueDate)
                        {
                            newContractualdueDate = newContractualdueDate.AddHours(24);
                        }
                    }
                    else if (CheckWeekend(newBaseDate))
                    {
                        newContractualdueDate = newContractualdueDate.AddHours(24);
                        for (DateTime checkWeekend = newContractualdueDate; CheckHoliday(checkWeekend) == true; checkWeekend = newContractualdueDate)
                        {
                            newContractualdueDate = newContractualdueDate.AddHours(24);
                        }
                    }
                    // The loop bound is the unshifted contractualDueDate, so the days added by
                    // shifting are not scanned from the base side.
                    newBaseDate = newBaseDate.AddHours(24);
                } while (newBaseDate <= contractualDueDate);
            }
            catch
            {
                throw;
            }
            return newContractualdueDate;
        }


        #endregion


        

        

        /// <summary>
        /// Wraps the invariant-culture text of the date in the syntax for the database type,
        /// compared without regard to case: #…# for MSACCESS, quotes for SQLSERVER and a to_date
        /// call for ORACLE. Any other type yields an empty string.
        /// </summary>
        private string QueryDateTime(DateTime dateTime, string databaseType)
        {
            String dateFormat = "";

            if (databaseType.ToUpperInvariant() == "MSACCESS")
            {
                dateFormat = "#" + dateTime.ToString(System.Globalization.CultureInfo.InvariantCulture) + "#";
            }
            if (databaseType.ToUpperInvariant() == "SQLSERVER")
            {
                dateFormat = "'" + dateTime.ToString(System.Globalization.CultureInfo.InvariantCulture) + "'";
            }
            if (databaseType.ToUpperInvariant() == "ORACLE")
            {
                dateFormat = "to_date('" + dateTime.ToString(System.Globalization.CultureInfo.InvariantCulture) + "','mm/dd/yyyy:hh24:mi:ss')";
            }
            return dateFormat;
        }

        /// <summary>
        /// True when the SYSMGR row for SEQUENTIAL_ANALYSIS_DUEDATE_RECALC exists and its
        /// SYSMGRBVAL text is anything but "0". A DBNull value converts to an empty string and so
        /// counts as on, while a missing row counts as off. Only the first matching row is read.
        /// </summary>
        public bool IsSequentialAnalysisDueDateRecalc()
        {
            bool analysisDueDateRecal = false;
            try
            {
                
                DataRow[] drSysMgr = DueDateDataRepository.Instance().TheDueDateDataStore.Tables["SYSMGR"].Select("SYSMGROPT = 'SEQUENTIAL_ANALYSIS_DUEDATE_RECALC'");
                if (drSysMgr.Length > 0)
                {
                    if(!Convert.ToString(drSysMgr[0]["SYSMGRBVAL"]).Equals("0"))
                    {
                        analysisDueDateRecal = true;
                    }
                }
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return analysisDueDateRecal;
        }

        /// <summary>
        /// Loads the group XML into theSIMC, runs the object-based overload on its SampGroup and
        /// serializes the result. It needs the string-based constructor, because theSIMC is set
        /// nowhere else.
        /// </summary>
        public string ComputeDueDatesForSampleGroup(string xmlSIMCSampleGroup)
        {
            string xmlSIMCSampleGroupResult = string.Empty;
            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);
                theSIMC.SampGroup = ComputeDueDatesForSampleGroup(theSIMC.SampGroup);
                xmlSIMCSampleGroupResult = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }
            return xmlSIMCSampleGroupResult;

        }

        /// <summary>
        /// Same XML round trip as above, recomputing every sample's dates.
        /// </summary>
        public string RecomputeDueDatesForSampleGroup(string xmlSIMCSampleGroup)
        {
            string xmlSIMCSampleGroupResult = string.Empty;
            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);
                theSIMC.SampGroup = RecomputeDueDatesForSampleGroup(theSIMC.SampGroup);
                xmlSIMCSampleGroupResult = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }
            return xmlSIMCSampleGroupResult;

        }

        /// <summary>
        /// XML round trip for one sample, found by sampleID, filling only missing dates.
        /// </summary>
        public string ComputeDueDatesForSample(string xmlSIMCSampleGroup, string sampleID)
        {
            string xmlSIMCSampleGroupResult = string.Empty;
            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);
                theSIMC.SampGroup = ComputeDueDatesForSample(theSIMC.SampGroup, sampleID);
                xmlSIMCSampleGroupResult = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }
            return xmlSIMCSampleGroupResult;

        }

        /// <summary>
        /// XML round trip for one sample, overwriting its dates.
        /// </summary>
        public string RecomputeDueDatesForSample(string xmlSIMCSampleGroup, string sampleID)
        {
            string xmlSIMCSampleGroupResult = string.Empty;
            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);
                theSIMC.SampGroup = RecomputeDueDatesForSample(theSIMC.SampGroup, sampleID);
                xmlSIMCSampleGroupResult = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }
            return xmlSIMCSampleGroupResult;

        }

        /// <summary>
        /// XML round trip for one analysis, filled only when its DueDate is still defaultDate.
        /// </summary>
        public string ComputeDueDatesForAnalysis(string xmlSIMCSampleGroup, string sampleID, string ACODE)
        {
            string xmlSIMCSampleGroupResult = string.Empty;
            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);
                theSIMC.SampGroup = ComputeDueDatesForAnalysis(theSIMC.SampGroup, sampleID, ACODE);
                xmlSIMCSampleGroupResult = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }
            return xmlSIMCSampleGroupResult;

        }

        /// <summary>
        /// Calls RecomputeDueDatesForAnalysis rather than ReComputeDueDatesForAnalysis, so no
        /// primary analysis code reaches the AEDATE base.
        /// </summary>
        public string RecomputeDueDatesForAnalysis(string xmlSIMCSampleGroup, string sampleID, string ACODE)
        {
           string xmlSIMCSampleGroupResult = string.Empty;
            try
            {
                theSIMC.LoadFromXML(xmlSIMCSampleGroup);
                theSIMC.SampGroup = RecomputeDueDatesForAnalysis(theSIMC.SampGroup, sampleID, ACODE);
                xmlSIMCSampleGroupResult = theSIMC.SaveAsXML();
            }
            catch
            {
                throw;
            }
            return xmlSIMCSampleGroupResult;

        }
    
    }
}
