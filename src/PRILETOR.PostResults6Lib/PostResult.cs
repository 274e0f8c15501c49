/*
 * Turns a before-and-after pair of SIMC sample groups into audit records. One path compares old
 * and new samples, analyses and analytes by position and saves changed or newly added values as
 * rows of a DataTable, which is written to an XML file. A second path queues the same kind of
 * changes with a BusinessAuditMgmt instance and performs that audit, then clears the queue and
 * audits replicates missing from the old data under a separate reason. Both paths read static
 * settings from Parameters, LogonInfo and SIMC.SampleAuditFromNull, and both log failures instead
 * of rethrowing them. The other methods check sample numbers and input parameters and append lines
 * to an interim results file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;
using LWBusinessLayer;
using LWPlatform;
using LWReplicateMgmtLibrary;
using LWSIMCServer;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PRILETOR.PostResults6Lib
{
    /// <summary>
    /// It contains the common methods for posting results.
    /// </summary>
    public class PostResult
    {
        /// <summary>
        /// Enterprise Library database handle; within this class it is read only when
        /// AddToInterimFile builds the specification lookup for a result with a positive violation
        /// type.
        /// </summary>
        private Database theConn;

        ///<summary>
        ///Constructor
        ///</summary>
        public PostResult()
        { }

        ///<summary>
        ///This method validates the sample number coming in with the instrument file.
        ///If the sample nunber is valid it returns true or else false
        ///</summary>
        public bool IsSampleNo(string strSampleNo)
        {
            // The checks run in order: null or empty, then length, then character classes. The
            // first one that fails falls through to the final return false.
            try
            {
                // A null or empty sample number falls through to return false instead of throwing.
                if (!(string.IsNullOrEmpty(strSampleNo)))
                {
                    // Any other length fails without further checks: both the six-character
                    // "AB1234" and the eight-character "AB123456" return false. This test also
                    // keeps both Substring calls below in range.
                    if (strSampleNo.Length == 7)
                    {
                        // A valid sample number is exactly 7 characters: two leading characters
                        // checked by AllChar, then five checked by AllNumeric, e.g. "AB12345"
                        // splits into "AB" and "12345".
                        string alpha = strSampleNo.Substring(0, 2);
                        // Substring(2, 5) takes the characters at positions 2 through 6, which is
                        // the whole rest of a seven-character string.
                        string digit = strSampleNo.Substring(2, 5);
                        // Both halves must pass. "A112345" fails because its leading pair "A1"
                        // holds a digit, and "AB1234X" fails because its trailing five hold a
                        // letter.
                        if (AllChar(alpha) && AllNumeric(digit))
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
                // A bare throw keeps the original exception and stack trace, so callers see the
                // failure as if there were no try block.
                throw;
            }
            // Reached for null, empty, wrong-length or wrongly composed input.
            return false;
        }

        ///<summary>
        ///This method tests the numeric value in the input string
        ///if it passes we return true
        ///</summary>
        private bool AllNumeric(string inputString)
        {
            try
            {
                // Matches any single character that is not an ASCII digit, so one stray character
                // such as "1234A" makes the check fail; an empty string has no such character and
                // passes.
                Regex regex = new Regex(@"[^0-9]");
                // A single match anywhere is enough to reject the string; "12a45", for example, is
                // rejected because of the "a".
                if (regex.IsMatch(inputString))
                {
                    // Returns as soon as an offending character is found; which character it was
                    // is not reported.
                    return false;
                }
            }
            catch
            {
                throw;
            }

            // Reached when no non-digit was found, which includes the empty string. IsSampleNo
            // always passes exactly five characters, so it never hands over an empty one.
            return true;
        }

        ///<summary>
        ///This method tests the alphabetic value in the input string
        ///if it passes we return true
        ///</summary>
        private bool AllChar(string inputString)
        {
            try
            {
                // The class rejects characters outside the listed set, so upper and lower case
                // ASCII letters pass while digits and spaces fail. Accented letters fall outside
                // a-z and A-Z and fail as well.
                Regex regex = new Regex("[^a-z|^A-Z]");
                // One rejected character fails the whole string; "A1", for example, fails on the
                // digit.
                if (regex.IsMatch(inputString))
                {
                    return false;
                }

            }
            catch
            {
                throw;
            }

            // As in AllNumeric, an empty string has nothing to reject and returns true.
            return true;
        }

        /// <summary>
        /// Compares two SIMC snapshots and writes each difference as a row of an AUDITTRAIL table,
        /// saved as XML named after the input file. The Result is compared for every analyte.
        /// Secondary result, dates, MDL, PQL, qualifier and dilution factor are compared only for
        /// the first analyte. In every case only Results[0] is read.
        /// </summary>
        public void AddAuditTrailInToFile(SIMC oldObj1, SIMC newObj2)
        {
            // The column names created here must match the names AddToAuditTable writes, or NewRow
            // assignments will throw.
            DataTable dtAuditTrail = CreateTableSchema();
            // The loop is bounded by the old object's sample count and reads the new object at the
            // same index, so both SIMC objects must list their samples in the same order and the
            // new one must have at least as many.
            int icountSamples = oldObj1.SampGroup.Samps.Count;
            // A failure anywhere in the loops jumps to the catch at the end, for example a new
            // sample list shorter than the old one. The rows gathered so far are then discarded
            // and no file is written.
            try
            {
                // Holds the input file name, later reduced to a bare name without directory or
                // extension for the output file name.
                string sSampleAnalyte;

                for (int sampleCounter = 0; sampleCounter < icountSamples; sampleCounter++)
                {
                    // Analyses are matched by position: index i in the new sample is compared with
                    // index i in the old one. Reordering analyses between snapshots therefore
                    // produces change rows even when no value changed.
                    int oldpanelCnt = oldObj1.SampGroup.Samps[sampleCounter].Analyses.Count;
                    // The new analysis count may exceed the old one; indexes at or beyond
                    // oldpanelCnt mark analyses that the old sample lacked.
                    int newpanelCnt = newObj2.SampGroup.Samps[sampleCounter].Analyses.Count;
                    // The loop runs over the new analyses, so an analysis present only in the old
                    // sample produces no row.
                    for (int intAnalCounter = 0; intAnalCounter < newpanelCnt; intAnalCounter++)
                    {
                        // An analysis with no analytes is skipped entirely, including the checks
                        // further down that read Analytes[0].
                        if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count > 0)
                        {
                            // Each analyte of the new analysis is compared with the analyte at the
                            // same index in the old analysis.
                            for (int intACounter = 0; intACounter < newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count; intACounter++)
                            {
                                // An analyte with no result in the new snapshot produces no Result
                                // row.
                                if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[intACounter].Results.Count > 0)
                                {
                                    // An analysis whose index is at or beyond the old analysis
                                    // count did not exist before, so it is audited with "NULL" as
                                    // the old value.
                                    if (intAnalCounter < oldpanelCnt)
                                    {
                                        // True when the old analysis had fewer analytes than this
                                        // index. For example, if the old analysis had 2 analytes
                                        // and this is index 2, the analyte counts as added.
                                        if (oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count <= intACounter)
                                        {
                                            //Previous value was empty so adding
                                            if (SIMC.SampleAuditFromNull)
                                            {
                                                // The object id joins sample number and analysis
                                                // code with a pipe, e.g. "AB12345|PH". The analyte
                                                // name is not part of it, so all analytes of one
                                                // analysis share the same id in the file.
                                                AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                                newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                                "Result",
                                                                Parameters.User,
                                                                System.DateTime.Now, "STRING", "NULL",
                                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[intACounter].Results[0].Result,
                                                                "NULL",
                                                                "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                            }
                                        }
                                        else if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[intACounter].Results.Count > 0 &&
                                                        oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[intACounter].Results.Count > 0 &&
                                                        !(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[intACounter].Results[0].Result.Equals(
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[intACounter].Results[0].Result
                                                        )))
                                        {//Updating result

                                            // Reached only when both snapshots have a first result
                                            // and the texts differ. Old "5.2" and new "5.3" give
                                            // OLDVALUETEXT "5.2" and NEWVALUETEXT "5.3". The
                                            // number columns get the text "NULL" and both
                                            // value-date columns get the current time, so the
                                            // audited values live only in the text columns.
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                            "Result",
                                            Parameters.User,
                                            System.DateTime.Now, "STRING",
                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[intACounter].Results[0].Result,
                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[intACounter].Results[0].Result,
                                              "NULL",
                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }
                                    }
                                    else
                                    {
                                        // An analyte in an analysis that the old sample did not
                                        // have is audited only when additions are audited at all.
                                        if (SIMC.SampleAuditFromNull)
                                        {
                                            // Same row layout as the added-analyte case above: old
                                            // text "NULL", new text the first result's value.
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                             newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                             newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                             "Result",
                                                             Parameters.User,
                                                             System.DateTime.Now, "STRING", "NULL",
                                                             newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[intACounter].Results[0].Result,
                                                             "NULL",
                                                             "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }
                                    }
                                }
                            }

                            // For analyses new to the sample, the secondary result, dates, MDL,
                            // PQL, qualifier and dilution factor are all recorded with "NULL" as
                            // the old value.
                            if (intAnalCounter >= oldpanelCnt)
                            {
                                // Only the first analyte's first result is checked. If it has no
                                // results, none of the analysis-level rows below are written, even
                                // when other analytes have results.
                                if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results.Count > 0)
                                {
                                    // With SampleAuditFromNull off, a new analysis produces no
                                    // rows for any of these properties.
                                    if (SIMC.SampleAuditFromNull)
                                    {
                                        // Rows follow a fixed order: secondary result, start date,
                                        // end date, MDL, PQL, qualifier, dilution factor. In the
                                        // XML the PROPERTYNAME text is the only thing that tells
                                        // them apart.
                                        AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                        newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                        "SecondaryResult",
                                                        Parameters.User,
                                                        System.DateTime.Now, "STRING", "NULL",
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Result2,
                                                        "NULL",
                                                        "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                        // Dates are written as short date plus short time in the
                                        // current culture, so the text depends on the machine's
                                        // regional settings.
                                        AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                        newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                        "AnalysisStartDate",
                                                        Parameters.User,
                                                        System.DateTime.Now, "DATE", "NULL",
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate.ToShortDateString() + " " + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate.ToShortTimeString(),
                                                        "NULL",
                                                        "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                        // The end date uses the same short date and short time
                                        // patterns as the start date, so the two read alike in the
                                        // file.
                                        AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                        newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                        "AnalysisEndDate",
                                                        Parameters.User,
                                                        System.DateTime.Now, "DATE", "NULL",
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate.ToShortDateString() + " " + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate.ToShortTimeString(),
                                                        "NULL",
                                                        "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                        // MDL is passed without conversion, so it is stored as
                                        // text on the result.
                                        AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                        newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                        "MDL",
                                                        Parameters.User,
                                                        System.DateTime.Now, "STRING", "NULL",
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].MDL,
                                                        "NULL",
                                                        "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                        // PQL, like MDL, is copied from the first result of the
                                        // first analyte without conversion.
                                        AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                        newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                        "PQL",
                                                        Parameters.User,
                                                        System.DateTime.Now, "STRING", "NULL",
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].PQL,
                                                        "NULL",
                                                        "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                        // The property name "RQUAL" is written for the value read
                                        // from Qualify, so readers of the XML must look for that
                                        // key.
                                        AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                        newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                        "RQUAL",
                                                        Parameters.User,
                                                        System.DateTime.Now, "STRING", "NULL",
                                                        newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Qualify,
                                                        "NULL",
                                                        "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                        // DILFactor is not text, so it is converted with ToString
                                        // before going into the text column.
                                        AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                         newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                         newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                         "DilutionFactor",
                                                         Parameters.User,
                                                         System.DateTime.Now, "STRING", "NULL",
                                                         newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].DILFactor.ToString(),
                                                         "NULL",
                                                         "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                    }
                                }
                            }
                            else
                            {
                                // For an existing analysis, comparison needs both snapshots to
                                // have a first analyte and the new one to have a first result.
                                // Otherwise no analysis-level row is written.
                                if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count > 0 &&
                                    newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results.Count > 0 &&
                                    oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count > 0)
                                {
                                    // If the old first analyte had no results, the else branch
                                    // below treats every property as newly set.
                                    if (oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results.Count > 0)
                                    {
                                        // Equals is called on the old value, so the old secondary
                                        // result must not be null. A null would raise an exception
                                        // that the catch at the end logs, and no file would be
                                        // written.
                                        if (!(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Result2.Equals
                                                         (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Result2)))
                                        {
                                            // Updating secondary result
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "SecondaryResult",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING",
                                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Result2,
                                                           newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Result2,
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }

                                        // Start and end dates are compared on the analysis, not on
                                        // the individual result.
                                        if (!(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate.Equals(newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate)))
                                        {
                                            //Updating result
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "AnalysisStartDate",
                                                            Parameters.User,
                                                            System.DateTime.Now, "DATE",
                                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate.ToShortDateString() + " " + oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate.ToShortTimeString(),
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate.ToShortDateString() + " " + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate.ToShortTimeString(),
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }

                                        // DateTime.Equals compares ticks, so a change of less than
                                        // a minute still produces a row, even though the
                                        // short-time text on both sides may read the same.
                                        if (!(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate.Equals(newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate)))
                                        {
                                            //Updating result
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "AnalysisEndDate",
                                                            Parameters.User,
                                                            System.DateTime.Now, "DATE",
                                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate.ToShortDateString() + " " + oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate.ToShortTimeString(),
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate.ToShortDateString() + " " + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate.ToShortTimeString(),
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }

                                        // MDL and PQL are compared as text, so "0.5" and "0.50"
                                        // count as different values.
                                        if (!(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].MDL.Equals
                                                        (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].MDL)))
                                        {
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "MDL",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING",
                                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].MDL,
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].MDL,
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }

                                        if (!(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].PQL.Equals
                                                                (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].PQL)))
                                        {
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "PQL",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING",
                                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].PQL,
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].PQL,
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }
                                        // The qualifier comparison is ordinal and case-sensitive,
                                        // so "u" against "U" produces a row.
                                        if (!(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Qualify.Equals
                                                                (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Qualify)))
                                        {
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "RQUAL",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING",
                                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Qualify,
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Qualify,
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }
                                        // DILFactor is compared with its own Equals before
                                        // conversion, so a row is written for a change in value,
                                        // not for a difference in how it prints.
                                        if (!(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].DILFactor.Equals
                                                                (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].DILFactor)))
                                        {
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "DilutionFactor",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING",
                                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].DILFactor.ToString(),
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].DILFactor.ToString(),
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }
                                    }
                                    else
                                    {
                                        // The old analyte existed but had no results, so all seven
                                        // properties are audited as added, again only when
                                        // SampleAuditFromNull is set.
                                        if (SIMC.SampleAuditFromNull)
                                        {
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "SecondaryResult",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING", "NULL",
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Result2,
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                            // The start date text is the short date and short time
                                            // of the analysis, not of an individual result.
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "AnalysisStartDate",
                                                            Parameters.User,
                                                            System.DateTime.Now, "DATE", "NULL",
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate.ToShortDateString() + " " + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ASDate.ToShortTimeString(),
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "AnalysisEndDate",
                                                            Parameters.User,
                                                            System.DateTime.Now, "DATE", "NULL",
                                                           newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate.ToShortDateString() + " " + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AEDate.ToShortTimeString(),
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                            // MDL, PQL and qualifier are read from the first
                                            // result of the first analyte only, as in the other
                                            // branches.
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "MDL",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING", "NULL",
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].MDL,
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "PQL",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING", "NULL",
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].PQL,
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "RQUAL",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING", "NULL",
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].Qualify,
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");

                                            // Dilution factor is the last of the seven rows,
                                            // matching the order used for a brand-new analysis.
                                            AddToAuditTable(ref dtAuditTrail, "SAMPLE|ANALYSIS",
                                                            newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" +
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode,
                                                            "DilutionFactor",
                                                            Parameters.User,
                                                            System.DateTime.Now, "STRING", "NULL",
                                                            newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[0].Results[0].DILFactor.ToString(),
                                                            "NULL",
                                                            "NULL", System.DateTime.Now, System.DateTime.Now, Parameters.AuditReason, "NULL", Convert.ToString(LogonInfo.HSec), "Silent");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The table is wrapped in a DataSet so it can be serialised with WriteXml.
                DataSet dsAuditTrail = new DataSet();
                // Adding the table to a DataSet gives WriteXml a root element, with one AUDITTRAIL
                // element per row beneath it.
                dsAuditTrail.Tables.Add(dtAuditTrail);
                // Parameters.INFILE must be set, since the file name is derived from it.
                // GetFileName drops any directory part before the extension is removed.
                sSampleAnalyte = Path.GetFileName(Parameters.INFILE);
                // Strips the extension from the input file name, e.g. "RUN01.txt" becomes "RUN01",
                // giving "<UserPath>\RUN01_AuditTrail.xml".
                sSampleAnalyte = Path.GetFileNameWithoutExtension(sSampleAnalyte);
                // WriteXml replaces any existing file of the same name, so posting the same input
                // file twice keeps only the later audit. A run with no differences still writes a
                // file, holding no AUDITTRAIL rows.
                dsAuditTrail.WriteXml(LogonInfo.UserPath + "\\" + sSampleAnalyte + "_AuditTrail.xml");

            }
            catch (Exception excp)
            {

                // Any failure is logged and swallowed, so the caller continues and no XML file is
                // written for this run.
                ErrorLogger.Instance().LogError(excp);
            }

        }

        /// <summary>
        /// Using this method will automatically add a row to the audit table
        /// </summary>
        /// <param name="dtAuditTrail"></param>
        /// <param name="ObjectType"></param>
        /// <param name="objectID"></param>
        /// <param name="propertyName"></param>
        /// <param name="userID"></param>
        /// <param name="dtChangeDateTime"></param>
        /// <param name="propertyDataType"></param>
        /// <param name="oldValueText"></param>
        /// <param name="newValueText"></param>
        /// <param name="oldValueNumber"></param>
        /// <param name="newValueNumber"></param>
        /// <param name="oldValueDate"></param>
        /// <param name="newValueDate"></param>
        /// <param name="reason"></param>
        /// <param name="additionalInfo"></param>
        /// <param name="hSec"></param>
        /// <param name="auditType"></param>
        private void AddToAuditTable(ref DataTable dtAuditTrail, string ObjectType, string objectID, string propertyName, string userID, DateTime dtChangeDateTime,
            string propertyDataType, string oldValueText, string newValueText, string oldValueNumber,
            string newValueNumber, DateTime oldValueDate, DateTime newValueDate, string reason, string additionalInfo,
            string hSec, string auditType)
        {
            // Each call adds one row; the table is passed by ref but only its rows change.
            try
            {
                // NewRow gives a detached row with the AUDITTRAIL columns. It joins the table only
                // at Rows.Add below, so an exception during any assignment leaves the table
                // unchanged.
                DataRow dr = dtAuditTrail.NewRow();
                dr["OBJECTTYPE"] = ObjectType;
                // OBJECTID is the sample and analysis pair the caller built, which is how readers
                // find the audited record.
                dr["OBJECTID"] = objectID;
                dr["PROPERTYNAME"] = propertyName;
                dr["USERID"] = userID;
                // A DateTime goes into a DateTime column; every caller in this class passes
                // DateTime.Now.
                dr["CHANGEDATETIME"] = dtChangeDateTime;
                // PROPERTYDATATYPE receives the text "STRING" or "DATE" from the callers,
                // describing how to read the text value columns.
                dr["PROPERTYDATATYPE"] = propertyDataType;
                dr["OLDVALUETEXT"] = oldValueText;
                dr["NEWVALUETEXT"] = newValueText;
                // The number columns are strings; every caller here passes the text "NULL", not a
                // database null.
                dr["OLDVALUENUMBER"] = oldValueNumber;
                dr["NEWVALUENUMBER"] = newValueNumber;
                // Both value-date columns receive DateTime.Now from every caller in this class.
                // The audited dates themselves travel as text in the value text columns.
                dr["OLDVALUEDATE"] = oldValueDate;
                dr["NEWVALUEDATE"] = newValueDate;
                // REASON comes from Parameters.AuditReason at every call site, so all rows of one
                // run share one reason.
                dr["REASON"] = reason;
                // AdditionalInformation and hSec are mixed-case names matching the columns
                // CreateTableSchema adds.
                dr["AdditionalInformation"] = additionalInfo;
                dr["hSec"] = hSec;
                // AUDITTYPE is "Silent" from every caller in this class.
                dr["AUDITTYPE"] = auditType;
                // Rows.Add checks the row against the table's columns and appends it. Rows
                // accumulate in call order, which is the order they appear in the XML.
                dtAuditTrail.Rows.Add(dr);
            }
            catch
            {
                // Rethrowing passes the original exception up to the catch in
                // AddAuditTrailInToFile, which logs it.
                throw;
            }
        }

        ///<Summary>
        /// It creates data table with table schema = Audit Trail  
        ///</Summary>
        private DataTable CreateTableSchema()
        {
            // Every value column is a string except the change, old and new dates, which are
            // DateTime.
            DataTable dtAuditTrail = new DataTable("AUDITTRAIL");

            // Columns are added from OBJECTTYPE to AUDITTYPE, and WriteXml uses this same order
            // for the elements inside each row.
            try
            {

                // Type.GetType("System.String") resolves to the same type as typeof(string).
                dtAuditTrail.Columns.Add("OBJECTTYPE", System.Type.GetType("System.String"));
                dtAuditTrail.Columns.Add("OBJECTID", System.Type.GetType("System.String"));
                // PROPERTYNAME holds keys such as "Result", "MDL" or "RQUAL" written by
                // AddAuditTrailInToFile.
                dtAuditTrail.Columns.Add("PROPERTYNAME", System.Type.GetType("System.String"));
                dtAuditTrail.Columns.Add("USERID", System.Type.GetType("System.String"));
                // CHANGEDATETIME is one of three DateTime columns; assigning a value that is not a
                // date to it throws when the row is filled.
                dtAuditTrail.Columns.Add("CHANGEDATETIME", System.Type.GetType("System.DateTime"));
                dtAuditTrail.Columns.Add("PROPERTYDATATYPE", System.Type.GetType("System.String"));
                // OLDVALUETEXT and NEWVALUETEXT carry the audited values, dates included, as
                // formatted text.
                dtAuditTrail.Columns.Add("OLDVALUETEXT", System.Type.GetType("System.String"));
                dtAuditTrail.Columns.Add("NEWVALUETEXT", System.Type.GetType("System.String"));
                // OLDVALUENUMBER and NEWVALUENUMBER are typed as strings, so the "NULL" text the
                // callers pass fits without conversion.
                dtAuditTrail.Columns.Add("OLDVALUENUMBER", System.Type.GetType("System.String"));
                dtAuditTrail.Columns.Add("NEWVALUENUMBER", System.Type.GetType("System.String"));
                // OLDVALUEDATE and NEWVALUEDATE are DateTime columns; the callers in this class
                // fill them with the time of the change.
                dtAuditTrail.Columns.Add("OLDVALUEDATE", System.Type.GetType("System.DateTime"));
                dtAuditTrail.Columns.Add("NEWVALUEDATE", System.Type.GetType("System.DateTime"));
                dtAuditTrail.Columns.Add("REASON", System.Type.GetType("System.String"));
                dtAuditTrail.Columns.Add("AdditionalInformation", System.Type.GetType("System.String"));
                // hSec receives LogonInfo.HSec converted to a string with Convert.ToString.
                dtAuditTrail.Columns.Add("hSec", System.Type.GetType("System.String"));
                dtAuditTrail.Columns.Add("AUDITTYPE", System.Type.GetType("System.String"));

            }
            catch
            {
                throw;
            }

            // The returned table has no rows and no primary key, so several rows for the same
            // object and property are allowed.
            return dtAuditTrail;

        }

        /// <summary>
        /// Compares two SIMC snapshots and hands changes to the business audit layer instead of a
        /// file. Sample status is queued for every sample, analyte properties for dirty analyses,
        /// and replicate changes in a second loop. The queued properties are audited together
        /// first, and added replicates follow in a separate audit.
        /// </summary>
        public void ApplyAuditTrial(SIMC oldObj1, SIMC newObj2)
        {
            // Both PerformAuditForWeb calls run inside this try. A failure before the first call
            // leaves nothing audited, and a failure between the two leaves added replicates
            // unaudited.
            try
            {
                //Added As this business audit trail.

                LWBusinessLayer.BusinessAuditMgmt objAudit = new LWBusinessLayer.BusinessAuditMgmt();
                // As in AddAuditTrailInToFile, samples are matched by position between the old and
                // new SIMC objects.
                int icountSamples = oldObj1.SampGroup.Samps.Count;
                // Reassigned for each analyte with results before it is used, so no value carries
                // over from one analyte to the next.
                string strOBJECTID = string.Empty;
                // The flag keeps its value from the previous analyte when neither branch below
                // assigns it, so its initial true only governs the first pass.
                bool blNewAnalyte = true;
                // Collects added replicates across all samples so they can be audited in one
                // separate call after the main queue has been performed.
                List<AuditProperty> lstOfReplicates = new List<AuditProperty>();

                // The loop is bounded by the old sample count, and each index reads the new sample
                // at the same position.
                for (int sampleCounter = 0; sampleCounter < icountSamples; sampleCounter++)
                {
                    int oldpanelCnt = oldObj1.SampGroup.Samps[sampleCounter].Analyses.Count;
                    // Only the new analysis count bounds the analysis loop; oldpanelCnt decides
                    // whether the analysis at a given index is new.
                    int newpanelCnt = newObj2.SampGroup.Samps[sampleCounter].Analyses.Count;

                    //Add if existing sample is updated with status.
                    objAudit.AddToAuditPropertyListNoFromNull("SampleStatus", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].SStatus.ToString(),
                        newObj2.SampGroup.Samps[sampleCounter].SStatus.ToString(), "SAMPLE|ANALYSIS", newObj2.SampGroup.Samps[sampleCounter].SampNo, true, SIMC.SampleAuditFromNull);

                    // Analyses present only in the old sample are never visited, so removals are
                    // not audited here.
                    for (int intAnalCounter = 0; intAnalCounter < newpanelCnt; intAnalCounter++)
                    {
                        // Only analyses marked dirty are audited.
                        if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].IsDirty)
                        {
                            //Analte Result that stored in a sample.
                            if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count > 0)
                            {
                                // Walks the analytes of the new analysis; the old analyte at the
                                // same index is treated as its earlier version.
                                for (int iAnalyteIndex = 0; iAnalyteIndex < newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count; iAnalyteIndex++)
                                {
                                    //multi results
                                    if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results.Count > 0)
                                    {
                                        // With 3 old analyses, for example, indexes 0 to 2 are
                                        // checked against the old analyte lists and index 3 onward
                                        // counts as new.
                                        if (intAnalCounter < oldpanelCnt)
                                        {
                                            // An analyte index past the old analyte list means the
                                            // analyte was added, so it is audited as new.
                                            if (oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count < 0 || iAnalyteIndex >= oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count)
                                            {
                                                blNewAnalyte = true;
                                            }
                                            else if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results.Count > 0)
                                            {
                                                // The result count was already checked above, so
                                                // this branch is taken for any analyte whose index
                                                // falls inside the old analyte list.
                                                blNewAnalyte = false;
                                            }
                                        }
                                        else
                                        {
                                            // The whole analysis is new, so each of its analytes
                                            // is audited as new.
                                            blNewAnalyte = true;
                                        }

                                        // Multi-component analyses, whose codes start with "$",
                                        // include the analyte name in the object id, e.g.
                                        // "AB12345|$MET|Lead"; other analyses use "AB12345|PH".
                                        if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode.StartsWith("$"))
                                        {
                                            strOBJECTID = newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode + "|" + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].AnalyteName;
                                        }
                                        else
                                        {
                                            strOBJECTID = newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode;
                                        }

                                        if (blNewAnalyte)
                                        {
                                            // New analytes are audited with an empty original
                                            // value so the whole first result is recorded.
                                            objAudit.AddToAuditPropertyListNoFromNull("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, null,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Result, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // Each string property of a new analyte starts from a
                                            // null original value, and each new value comes from
                                            // this analyte's Results[0].
                                            objAudit.AddToAuditPropertyListNoFromNull("SecondaryResult", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, null,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Result2, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // Date properties of new analytes use
                                            // AppConstants.AppMinDate as their original value.
                                            objAudit.AddToAuditPropertyListNoFromNull("AnalysisStartDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_DATETIME, AppConstants.AppMinDate,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].StartDate.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // Dates go through ToString in the current culture, so
                                            // the text handed to the audit layer depends on
                                            // regional settings.
                                            objAudit.AddToAuditPropertyListNoFromNull("AnalysisEndDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_DATETIME, AppConstants.AppMinDate,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].EndDate.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("MDL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, null,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].MDL, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("PQL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, null,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].PQL, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("RQUAL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, null,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Qualify, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // The dilution factor is a real value, so a new
                                            // analyte starts from "0".
                                            objAudit.AddToAuditPropertyListNoFromNull("DilutionFactor", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_REAL, "0",
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].DILFactor.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // RawResult, Validator and Analyst are converted with
                                            // ToString, so each must be non-null when the analyte
                                            // is audited.
                                            objAudit.AddToAuditPropertyListNoFromNull("RawResult", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, null,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].RawResult.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // Validator and ValDate belong to the analysis, so the
                                            // same values are queued again for each analyte of
                                            // that analysis.
                                            objAudit.AddToAuditPropertyListNoFromNull("AValUser", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, null,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Validator.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("AValDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_DATETIME, AppConstants.AppMinDate,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ValDate.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("Analyst", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, null,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Analyst.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                        }
                                        else
                                        {
                                            // Existing analytes pass old and new values of the
                                            // first result; the audit manager receives both and
                                            // the from-null setting.
                                            objAudit.AddToAuditPropertyListNoFromNull("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Result,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Result, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // Old values are read from the analyte at the same
                                            // index in the old analysis, so analytes must keep
                                            // their order between snapshots.
                                            objAudit.AddToAuditPropertyListNoFromNull("SecondaryResult", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Result2,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Result2, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // Unlike the file audit, which uses the analysis
                                            // dates, these date properties come from the first
                                            // result's StartDate and EndDate.
                                            objAudit.AddToAuditPropertyListNoFromNull("AnalysisStartDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_DATETIME, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].StartDate.ToString(),
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].StartDate.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("AnalysisEndDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_DATETIME, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].EndDate.ToString(),
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].EndDate.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("MDL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].MDL,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].MDL, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("PQL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].PQL,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].PQL, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("RQUAL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Qualify,
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Qualify, "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // DilutionFactor is queued with a real data type but
                                            // passed as ToString text on both sides.
                                            objAudit.AddToAuditPropertyListNoFromNull("DilutionFactor", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_REAL, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].DILFactor.ToString(),
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].DILFactor.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("RawResult", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].RawResult.ToString(),
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].RawResult.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // All twelve properties in this branch are queued
                                            // whether or not they changed; any comparison is left
                                            // to the audit manager.
                                            objAudit.AddToAuditPropertyListNoFromNull("AValUser", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Validator.ToString(),
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Validator.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            // AValDate is queued with both snapshots' ValDate as
                                            // text, taken from the analysis, not the result.
                                            objAudit.AddToAuditPropertyListNoFromNull("AValDate", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_DATETIME, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ValDate.ToString(),
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].ValDate.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                            objAudit.AddToAuditPropertyListNoFromNull("Analyst", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Analyst.ToString(),
                                                newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[0].Analyst.ToString(), "SAMPLE|ANALYSIS", strOBJECTID, true, SIMC.SampleAuditFromNull);
                                        }
                                    }
                                }
                            }

                            // All replicates of analytes should be audited
                            for (int iAnalyteIndex = 0; iAnalyteIndex < newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Count; iAnalyteIndex++)
                            {
                                // Covers every result of every analyte, including the first; only
                                // results whose ReplNum is above zero go further.
                                for (var iResultIndex = 0; iResultIndex < newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results.Count; iResultIndex++)
                                {
                                    // Reset for each result and rebuilt below from sample number,
                                    // analysis code and replicate number, with the analyte name
                                    // added when the analysis name starts with "$".
                                    string sObjId = string.Empty;

                                    if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisName.StartsWith("$"))
                                    {
                                        // The analysis code is put before the analyte name to prevent mis-matching with the same analyte in different methods
                                        sObjId = newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode + "|" + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].AnalyteName + "|" + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ReplNum;
                                    }
                                    else
                                    {
                                        // Replicate object ids end with the replicate number, e.g.
                                        // "AB12345|PH|2".
                                        sObjId = newObj2.SampGroup.Samps[sampleCounter].SampNo + "|" + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].AnalysisCode + "|" + newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ReplNum;
                                    }

                                    // Stays null unless the replicate is new; only then is it
                                    // filled and added to lstOfReplicates.
                                    AuditProperty lWAuditProperty = null;
                                    // Only results with a replicate number above zero are handled
                                    // here.
                                    if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ReplNum > 0)
                                    {
                                        // The replicate is treated as existing only when the old
                                        // analysis has an analyte with the same name and a result
                                        // with the same replicate number.
                                        if (oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Where(x => x.AnalyteName == newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].AnalyteName) != null &&
                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes.Where(x => x.AnalyteName == newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].AnalyteName).Count() > 0 &&
                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results.Where(x => x.ReplNum == newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ReplNum) != null &&
                                            oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results.Where(x => x.ReplNum == newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ReplNum).Count() > 0)
                                        {
                                            // For an existing replicate, each property is queued
                                            // only if it changed.
                                            if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].Result != oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].Result)
                                            {
                                                // String != compares values, so only a changed
                                                // replicate result is queued, with the old result at
                                                // the same result index as its original value.
                                                objAudit.AddToAuditPropertyListNoFromNull("Result", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].Result, newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].Result, "SAMPLE|ANALYSIS|REPLICATE", sObjId, true, SIMC.SampleAuditFromNull);
                                            }
                                            // MDL is compared as text, so the queued strings
                                            // differ exactly when a row is queued.
                                            if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].MDL != oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].MDL)
                                            {
                                                objAudit.AddToAuditPropertyListNoFromNull("MDL", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].MDL, newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].MDL, "SAMPLE|ANALYSIS|REPLICATE", sObjId, true, SIMC.SampleAuditFromNull);
                                            }
                                            // Both sides are converted with Convert.ToString only
                                            // after the comparison shows a change.
                                            if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].DILFactor != oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].DILFactor)
                                            {
                                                objAudit.AddToAuditPropertyListNoFromNull("DilutionFactor", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_REAL, Convert.ToString(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].DILFactor), Convert.ToString(newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].DILFactor), "SAMPLE|ANALYSIS|REPLICATE", sObjId, true, SIMC.SampleAuditFromNull);
                                            }
                                            if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].Analyst != oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].Analyst)
                                            {
                                                objAudit.AddToAuditPropertyListNoFromNull("Analyst", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].Analyst, newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].Analyst, "SAMPLE|ANALYSIS|REPLICATE", sObjId, true, SIMC.SampleAuditFromNull);
                                            }
                                            // A changed StartDate is queued under the property
                                            // name "Date" with a string type, unlike the
                                            // per-analyte start date, which uses a date type.
                                            if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].StartDate != oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].StartDate)
                                            {
                                                objAudit.AddToAuditPropertyListNoFromNull("Date", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, Convert.ToString(oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].StartDate), Convert.ToString(newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].StartDate), "SAMPLE|ANALYSIS|REPLICATE", sObjId, true, SIMC.SampleAuditFromNull);
                                            }
                                            // Reference method applicable at result level.
                                            if (newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ARef != oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ARef)
                                            {
                                                // ARef is the one replicate property that the
                                                // analyte-level pass above does not queue.
                                                objAudit.AddToAuditPropertyListNoFromNull("Reference Method", LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING, oldObj1.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ARef, newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ARef, "SAMPLE|ANALYSIS|REPLICATE", sObjId, true, SIMC.SampleAuditFromNull);

                                            }

                                        }
                                        else
                                        {
                                            // Replicates absent from the old data are collected
                                            // and audited separately after the main audit, with
                                            // their own reason.
                                            lWAuditProperty = new AuditProperty();

                                            // The property name is "Replicate" and the new value
                                            // is the replicate number: a third replicate gives
                                            // NewValue "3" and an object id ending in "|3".
                                            lWAuditProperty.PropertyName = "Replicate";
                                            lWAuditProperty.DataType = LWPlatform.LWAuditFactory.PropertyDataTypeEnum.ADT_STRING;
                                            lWAuditProperty.OriginalValue = null;
                                            lWAuditProperty.NewValue = Convert.ToString(newObj2.SampGroup.Samps[sampleCounter].Analyses[intAnalCounter].Analytes[iAnalyteIndex].Results[iResultIndex].ReplNum);
                                            lWAuditProperty.ObjectType = "SAMPLE|ANALYSIS|REPLICATE";
                                            lWAuditProperty.ObjectId = sObjId;

                                            // These entries are not queued with objAudit yet, so
                                            // they stay out of the first PerformAuditForWeb call.
                                            lstOfReplicates.Add(lWAuditProperty);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The audit is only performed when something was queued; the LWOBJECTS table from
                // the shared data store is passed when it is loaded.
                if (objAudit.GetAuditPropertyList.Count > 0)
                {
                    // LWOBJECTS is looked up on the shared SIMCDataRepository instance. If the
                    // store is missing or lacks that table, the audit runs with null instead.
                    if (SIMCDataRepository.Instance().TheSIMCDataStore != null && SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("LWOBJECTS"))
                    {
                        // The reason from Parameters.AuditReason and the "Silent" type apply to
                        // every property queued in the main pass.
                        objAudit.PerformAuditForWeb(Parameters.AuditReason, "Silent", SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LWOBJECTS"]);
                    }
                    else
                    {
                        objAudit.PerformAuditForWeb(Parameters.AuditReason, "Silent", null);
                    }
                }

                // Skipped when every replicate already existed in the old data.
                if (lstOfReplicates.Count > 0)
                {
                    // The list is cleared first so entries already audited above are not written
                    // again under the replicate reason.
                    objAudit.ClearAuditPropertyList();

                    // Each stored entry is queued again with the same SampleAuditFromNull flag as
                    // in the main pass.
                    foreach (var item in lstOfReplicates)
                    {
                        // OriginalValue is null for every stored entry, so each replicate is
                        // audited as going from nothing to its number.
                        objAudit.AddToAuditPropertyListNoFromNull(item.PropertyName, item.DataType, item.OriginalValue, item.NewValue, item.ObjectType, item.ObjectId, true, SIMC.SampleAuditFromNull);
                    }

                    // Added replicates use the localized reason "Replicate added" instead of
                    // Parameters.AuditReason.
                    objAudit.PerformAuditForWeb(I18N.GetLocalText(0, "Replicate added"), "Silent", null);
                }
            }
            catch (Exception excp)
            {
                // Errors are logged through the ErrorLogger singleton and not rethrown, so callers
                // cannot tell a failed audit from a completed one.
                ErrorLogger.Instance().LogError(excp);
            }
        }

        /// <summary>
        /// This method appends a line with sample no, analysis code, result,
        /// MDL and analyst to the interim results file
        /// </summary>
        public void AddToInterimFile(Sample theSample, AssignedAnalysis theAssignedAnl1, int iAnalyteIndex)
        {
            // All runs append to the same file "<DataPath>\Results\INTRMRLT.DAT".
            string strFileToSave = LogonInfo.DataPath + "\\Results\\" + @"INTRMRLT.DAT";
            // The line is built in memory and written by a single WriteLine, so a failure while
            // building it writes nothing from this call.
            StringBuilder strLineToAdd = new StringBuilder();
            try
            {
                // Opens in append mode, creating the file when it does not yet exist.
                StreamWriter streamWriter = new StreamWriter(strFileToSave, true);
                // Each field is double-quoted and separated by commas.
                strLineToAdd.Append("\"" + theSample.SampNo.Trim() + "\",\"" + theSample.LocCode.Trim() + "\",\"");
                // The first user field is written only when the sample has more than one user
                // field; otherwise the column is left empty.
                if (theSample.SampleUserFields.Count > 1)
                {
                    // The cast to CustomField throws if the first user field has another type, and
                    // CurrentValue is trimmed, so it must not be null.
                    strLineToAdd.Append(((CustomField)theSample.SampleUserFields[0]).CurrentValue.Trim() + "\",\"");
                }
                else
                {
                    // Writes an empty field so the column count stays the same whichever branch
                    // runs.
                    strLineToAdd.Append("\",\"");
                }
                // Dates and times use the invariant culture, e.g. "03/15/2024" and "14:05:00", so
                // the line layout does not depend on regional settings.
                strLineToAdd.Append(theSample.ColDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture).Trim() + "\",\"" + theSample.ColDate.ToString("HH:mm:ss", CultureInfo.InvariantCulture) +
                                    "\",\"" + theSample.SubDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture).Trim() + "\",\"" + theSample.SubDate.ToString("HH:mm:ss", CultureInfo.InvariantCulture).Trim() + "\",\"");
                // The analysis start date and time use the same fixed invariant formats as the
                // collection and submission dates.
                strLineToAdd.Append(theAssignedAnl1.ASDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture).Trim() + "\",\"" + theAssignedAnl1.ASDate.ToString("HH:mm:ss", CultureInfo.InvariantCulture).Trim() + "\",\"");
                // Analysis code and analyte name are read at iAnalyteIndex, which must lie within
                // the analysis's analyte list.
                strLineToAdd.Append(theAssignedAnl1.AnalysisCode.Trim() + "\",\"" + theAssignedAnl1.Analytes[iAnalyteIndex].AnalyteName.Trim() + "\",\"");
                // Only the first result of the analyte is written; Result, MDL and Analyst are
                // trimmed, so none of them may be null.
                strLineToAdd.Append(theAssignedAnl1.Analytes[iAnalyteIndex].Results[0].Result.Trim() + "\",\"" + theAssignedAnl1.Analytes[iAnalyteIndex].Results[0].MDL.Trim() + "\",\"" + theAssignedAnl1.Analytes[iAnalyteIndex].Results[0].Analyst.Trim() + "\",\"");
                // A positive violation type is replaced by its specification name; zero or less
                // writes "NONE".
                if (theAssignedAnl1.Analytes[iAnalyteIndex].Results[0].VIOLType > 0)
                {
                    // A new ValidateSampleSpecs is created for each result that has a violation,
                    // and it returns the spec name for that violation type.
                    var objSpec = new ElroVel.ValidateSampleSpecs(theConn).GetSpecNameAndSeverity(theAssignedAnl1.Analytes[iAnalyteIndex].Results[0].VIOLType);
                    // The spec name is written untrimmed, followed by the closing quote and a
                    // trailing space; no comma follows the last field.
                    strLineToAdd.Append(objSpec.SpecName + "\" ");
                }
                else
                {
                    // A line without a violation ends like ,"5.2","0.1","ANL","NONE" with a space
                    // after the final quote.
                    strLineToAdd.Append("NONE\" ");
                }

                // WriteLine adds the platform newline, so each call appends exactly one line.
                streamWriter.WriteLine(strLineToAdd);
                // Close flushes the buffered text and releases the file so the next call can open
                // it for appending.
                streamWriter.Close();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method checks if the analysis code is of multi component
        /// </summary>
        /// <param name="strAnalysisCode"></param>
        /// <returns></returns>
        public Boolean IsMultiComponent(string strAnalysisCode)
        {
            // A leading "$" marks a multi-component analysis code.
            if (strAnalysisCode.StartsWith("$"))
            {
                // Only the first character is tested: "$MET" is multi-component and "MET$" is not.
                // A null code throws.
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method checks whether the input file name and file format are valid.
        /// </summary>
        /// <returns></returns>
        public bool IsInFileFormatValid()
        {
            try
            {

                //Validate file name.
                if (string.IsNullOrEmpty(Parameters.INFILE))
                {
                    // Each failure is logged to a file with a localized message, ELEVATED level
                    // and the POSTRESULTS6 name before the method returns false.
                    LWErrorHandler.LogErrorToFile(LWPlatform.Localize.GetLocalText(0, "Invalid file name"), Error.SECURITY_LEVEL.ELEVATED.ToString(), Error.LOG_TYPE.FILE.ToString(), "POSTRESULTS6", "", "", "PostResult", "IsInFileFormatValid");
                    // The format is not checked once the file name fails.
                    return false;
                }

                //Validate informat form command line.
                if ((Parameters.INFORMAT.ToUpper() != "POSTMCRO") && (Parameters.INFORMAT.ToUpper() != "POSTSCRO") && (Parameters.INFORMAT.ToUpper() != "EXCEL"))
                {
                    // The comparison goes through ToUpper, so "postmcro", "PostScro" and "excel"
                    // are accepted; any other value, including an empty one, is rejected.
                    LWErrorHandler.LogErrorToFile(LWPlatform.Localize.GetLocalText(0, "Invalid file format!"), Error.SECURITY_LEVEL.ELEVATED.ToString(), Error.LOG_TYPE.FILE.ToString(), "POSTRESULTS6", "", "", "PostResult", "IsInFileFormatValid");
                    return false;
                }

            }
            catch
            {
                // Any exception during validation, including a null format parameter, is treated
                // as an invalid format.
                return false;
            }
            // Reached only when the file name is non-empty and the format is one of the three
            // accepted values. The file itself is not opened, so its existence and contents are
            // not checked here.
            return true;
        }
    }
}
