/*
 * Checks an imported sample data table and gathers the database facts needed to post its results.
 * It compares the table's columns with the allowed column sets for the input format and pulls
 * well-formed sample numbers that exist in SAMPLE into sampleArray. Columns and samples that fail
 * these checks go into the shared lists failureColumnList and FailureSampleList. AssignSampSpecs
 * builds each analyte's result specs in layers: analysis-level rows first, then location-level
 * rows for the sample's location, then spec-mode values taken from the sample's user fields. Other
 * methods append to a log file and an interim file, check analysis ownership and read replicate
 * graph XML, all through theConnection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWBusinessLayer;
using LWPlatform;
using static LWPlatform.Error;
using LWSIMCServer;
using ElroVel;
using LWCSVParser;


namespace PRILETOR.PostResults6Lib
{
    // ***********************************************************

    internal abstract partial class PostResults
    {
        /// <summary>
        /// Writes the information with regards to the currently processed sample, analysis and analyte along with the results and its specifications to log file.
        /// </summary>
        /// <returns>The path of the log file.</returns>
        [FileIOPermission(SecurityAction.LinkDemand)]
        private string AddToLogFile()
        {
            // The folder comes from the logon temp settings, and each call writes one line to a
            // file named by the current time.
            var set = LWBusinessLayer.CommonFunctions.SetpathByID(LogonInfo.UniqueTempPathByID, LogonInfo.TempPath);
            // The time format uses the 12-hour "hh" with no AM/PM marker, so calls in the same
            // second reach the same file name. Because the writer below opens in append mode, such
            // calls add to that one file.
            string filePath = set + "\\PostResults6_" + DateTime.Now.ToString("MM-dd-yyyy hh-mm-ss") + ".log";
            try
            {
                // The second argument true opens the file for appending and creates it if it is
                // absent.
                StreamWriter sw = new System.IO.StreamWriter(filePath, true);
                //to write in log file
                string line = GenerateLogString();
                sw.WriteLine(line);
                sw.Close();
                sw.Dispose();
            }
            catch
            {
                // I/O errors go unchanged to the caller, and in that case no path is returned.
                throw;
            }
            return filePath;
        }

        /// <summary>
        /// Checks the sample file columns against the the available column list based the different import formats. 
        /// </summary>
        public void CheckInvalidColumn()
        {
            // Only the POSTSCRO and POSTMCRO formats are checked, and the format match ignores
            // case. Any other format leaves failureColumnList unchanged.
            if (Parameters.INFORMAT.ToUpper().Equals("POSTSCRO"))
            {
                // POSTSCRO accepts two layouts, told apart only by the column count. A table with
                // any count other than 8 or 11 has none of its columns checked.
                if (dt.Columns.Count == 8)
                {
                    foreach (DataColumn column in dt.Columns)
                    {
                        // A column is recorded when its upper-cased name is not in the allowed
                        // set. The second test checks for the trimmed, upper-cased name already in
                        // the list, so each bad name is added once.
                        if (!(CSVReader.EightFieldsForPOSTSCRO.Contains(column.ColumnName.ToUpperInvariant()) ||
                              failureColumnList.Contains(column.ColumnName.Trim().ToUpperInvariant())))
                        {
                            // failureColumnList is never cleared here, so across calls it keeps
                            // adding onto earlier results.
                            failureColumnList.Add(column.ColumnName.Trim().ToUpperInvariant());
                        }
                    }
                }
                if (dt.Columns.Count == 11)
                {
                    foreach (DataColumn column in dt.Columns)
                    {
                        if (!(CSVReader.ElevenFieldsForPOSTSCRO.Contains(column.ColumnName.ToUpperInvariant()) ||
                              failureColumnList.Contains(column.ColumnName.Trim().ToUpperInvariant())))
                        {
                            failureColumnList.Add(column.ColumnName.Trim().ToUpperInvariant());
                        }
                    }
                }
            }
            else if (Parameters.INFORMAT.ToUpper().Equals("POSTMCRO"))
            {
                // POSTMCRO has a single allowed set and no column-count check.
                foreach (DataColumn column in dt.Columns)
                {
                    if (!(CSVReader.FifteenFieldsForPOSTMCRO.Contains(column.ColumnName.ToUpperInvariant()) ||
                          failureColumnList.Contains(column.ColumnName.Trim().ToUpperInvariant())))
                    {
                        failureColumnList.Add(column.ColumnName.Trim().ToUpperInvariant());
                    }
                }
            }
        }

        /// <summary>
        /// Gets the distinct samples from the sample file.
        /// </summary>
        /// <param name="dt">The source sample file loaded into datatable.</param>
        /// <param name="columnName">The name of the column to look for the distinct values (example = SAMPLE_ID_COLUMN).</param>
        public void SetDistinctSampleValues(DataTable dt, string columnName)
        {
            // Values are added in the order the distinct rows are enumerated, and a value that
            // fails is dropped without a trace here.
            List<string> sampleNumbers = new List<string>();
            try
            {
                //Distinct method on data table rows using MyCopmarer class
                foreach (DataRow dr in dt.AsEnumerable().Distinct(new MyComparer(columnName)))
                {
                   
                    // A value longer than 6 characters is first tried by its first 7 characters,
                    // for example "AB12345-01" is tried as "AB12345". Two distinct values with the
                    // same 7-character prefix both add that prefix, so sampleArray can hold one
                    // number more than once.
                    if ((dr[columnName].ToString()).Length > 6 && IsSampleNo(Convert.ToString(dr[columnName]).Substring(0, 7)))
                    {
                        sampleNumbers.Add(Convert.ToString(dr[columnName]).Substring(0, 7));
                    }
                    else if (IsSampleNo(dr[columnName].ToString()))
                    {
                        sampleNumbers.Add(dr[columnName].ToString());
                    }
                   
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop early, and the numbers gathered so far are still
                // published below.
                ErrorLogger.Instance().LogError(ex);
            }

            // sampleArray is replaced on every call, not merged with earlier results.
            sampleArray = sampleNumbers.ToArray();
        }

        /// <summary>
        /// Checks if the given string value is a sample number.
        /// </summary>
        /// <param name="strSampleNo">String containing the sample number to verify.</param>
        /// <returns>True if the string is sample number, else false.</returns>
        private bool IsSampleNo(string strSampleNo)
        {
            bool isSampleNumber = false;
            try
            {
                // A sample number has exactly 7 characters: two letters, then five digits. For
                // "AB12345" the parts are "AB" and "12345". Any other length returns false and is
                // not recorded as a failure.
                if (strSampleNo.Length == 7)
                {
                    string first2 = strSampleNo.Substring(0, 2);
                    // This holds characters at positions 2 to 6, the five-digit part, even though
                    // the name says first5.
                    string first5 = strSampleNo.Substring(2, 5);
                    if (this.AllChar(first2) && this.AllNumeric(first5))
                    {

                        // Only a value in the right format but missing from the database goes into
                        // FailureSampleList. Badly formed values are rejected silently.
                        if (this.IsSampleNoExists(strSampleNo))
                            isSampleNumber = true;
                        else
                        {
                            isSampleNumber = false;
                            // The Contains test keeps FailureSampleList free of duplicates, even
                            // though SetDistinctSampleValues may check the same value twice.
                            if (!FailureSampleList.Contains(strSampleNo))
                                FailureSampleList.Add(strSampleNo);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null input or a database error from IsSampleNoExists,
                // is logged and the method returns false.
                ErrorLogger.Instance().LogError(ex);
            }

            return isSampleNumber;
        }
       
        private bool IsSampleNoExists(string sampleNo)
        {
            try
            {
                // The match ignores case, because both the column and the input are upper-cased.
                // Single quotes are doubled so the value stays inside the SQL string literal.
                String SQLstatement = " SELECT COUNT(SAMPNO) FROM SAMPLE WHERE UPPER(SAMPNO) = '" + sampleNo.ToUpperInvariant().Replace("'", "''") + "'";
                Object objReturn = theConnection.ExecuteScalar(CommandType.Text, SQLstatement);
                // A null or DBNull result, or a count of zero, means the sample does not exist.
                if (objReturn != null && objReturn != System.DBNull.Value && (Convert.ToInt32(objReturn, System.Globalization.CultureInfo.InvariantCulture) > 0))
                    return true;
                else
                    return false;
            }
            catch {
                // Errors go up to IsSampleNo, which logs them and reports the value as not a
                // sample number.
                throw;
            }
        }

        /// <summary>
        /// Checks whether the given string contains all numeric values
        /// </summary>
        /// <param name="inputString">Input string to check</param>
        /// <returns>true if all numeric, else false</returns>
        private bool AllNumeric(string inputString)
        {
            try
            {
                // The pattern matches any character that is not a digit, so one such match means
                // the string is not all numeric. An empty string has no match and counts as
                // numeric.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[^0-9]");
                if (regex.IsMatch(inputString))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // On an exception the method logs it and still returns true.
                ErrorLogger.Instance().LogError(ex);
            }
            return true;
        }

        /// <summary>
        /// Checks whether the given string contains all character values
        /// </summary>
        /// <param name="inputString">Input string to check</param>
        /// <returns>true if all character, else false</returns>
        private bool AllChar(string inputString)
        {
            try
            {
                // Any character outside the bracketed class makes the result false. An empty
                // string has no match and counts as all characters.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^a-z|^A-Z]");
                if (regex.IsMatch(inputString))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // As with AllNumeric, an error is logged and the method returns true.
                ErrorLogger.Instance().LogError(ex);
            }
            return true;
        }

        /// <summary>
        /// Writes the sample, analysis, analyte and result information along with the specification calculated to a interim file.
        /// </summary>
        [FileIOPermission(SecurityAction.LinkDemand)]
        public void AddToInterimFile()
        {
            // One line is appended per call, so the file grows across calls until something else
            // clears it.
            string tempInterimPath = LogonInfo.DataPath + "\\Results\\INTRMRLT.DAT";
            StringBuilder interimLine = new StringBuilder();
            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(tempInterimPath, true);
                // The record is built from the entries at sampleIndex, analysisIndex and
                // analyteIndex, which must point at the current sample, analysis and analyte
                // before this is called. Each field is wrapped in double quotes and separated by
                // commas. Each append ends with "," and the opening quote of the next field.
                interimLine.Append("\"" + theSIMC.SampGroup.Samps[sampleIndex].SampNo.Trim() + "\",\"" + theSIMC.SampGroup.Samps[sampleIndex].LocCode.Trim() + "\",\"");
                // The first user field is written only when the sample has more than one user
                // field. With zero or exactly one, an empty field is written.
                if (theSIMC.SampGroup.Samps[sampleIndex].SampleUserFields.Count > 1)
                {
                    interimLine.Append(((CustomField)(theSIMC.SampGroup.Samps[sampleIndex].SampleUserFields[0])).CurrentValue.Trim() + "\",\"");
                }
                else
                {
                    interimLine.Append("\",\"");
                }

                // Dates use MM/dd/yyyy and times use 24-hour HH:mm:ss, both in the invariant
                // culture, so the output does not depend on the machine's locale. The order is
                // collection, submission and then analysis date and time.
                interimLine.Append(theSIMC.SampGroup.Samps[sampleIndex].ColDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).Trim() + "\",\"" + theSIMC.SampGroup.Samps[sampleIndex].ColDate.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "\",\"" + theSIMC.SampGroup.Samps[sampleIndex].SubDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).Trim() + "\",\"" + theSIMC.SampGroup.Samps[sampleIndex].SubDate.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).Trim() + "\",\"");
                interimLine.Append(theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).Trim() + "\",\"" + theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].ASDate.ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).Trim() + "\",\"");
                interimLine.Append(theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].AnalysisCode.Trim() + "\",\"" + theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].AnalyteName.Trim() + "\",\"");
                // Only the first result of the analyte, Results[0], is written.
                interimLine.Append(theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].Result.Trim() + "\",\"" + theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].MDL.Trim() + "\",\"" + theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].Analyst.Trim() + "\",\"");

                // A positive VIOLType is turned into a spec name through ValidateSampleSpecs, and
                // zero or less is written as NONE. In both cases the closing quote and a trailing
                // space end the line.
                if (theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLType > 0)
                {
                    ValidateSampleSpecs vs = new ValidateSampleSpecs(theConnection);
                    Spec sp = vs.GetSpecNameAndSeverity(theSIMC.SampGroup.Samps[sampleIndex].Analyses[analysisIndex].Analytes[analyteIndex].Results[0].VIOLType);
                    interimLine.Append(sp.SpecName + "\" ");
                }
                else
                {
                    interimLine.Append("NONE\" ");
                }
                sw.WriteLine(interimLine);
                sw.Close();
            }
            catch
            {
                throw;
            }
            finally
            {
                // Dispose runs even when writing fails. After the Close above, it has nothing
                // further to release.
                if (sw != null)
                    sw.Dispose();
            }
        }

        /// <summary>
        /// Checks whether the analysis code is owned by the user or not.
        /// </summary>
        /// <param name="acode">Analysis Code</param>
        /// <returns>true if the analysis code is owned by the user, else false</returns>
        public bool AddAnalysisCheck(string acode)
        {
            // Quotes are escaped before upper-casing, so the ACODE comparison ignores case.
            acode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(acode);
            CommonFunctions objCommon = new CommonFunctions(theConnection);
            string canCreateOwnerFilter = objCommon.BuildOwnerQuery4User(LWPlatform.LogonInfo.UserID,CommonFunctions.QueryType.CanCreate);
            string shouldCreateOwnerFilter = objCommon.BuildOwnerQuery4User(LWPlatform.LogonInfo.UserID,CommonFunctions.QueryType.ShouldCreate);

            string activeStateFilter = LWBusinessLayer.BusinessStateMgmt.GetActiveStateQuery("ANALYSIS",theConnection);
            StringBuilder saccode= new StringBuilder();
            saccode.Append("SELECT COUNT(*) FROM ANL_LIST WHERE ACODE='" + acode.ToUpperInvariant() + "'");

            // The owner filter is added only when the should-create filter is not empty. It then
            // allows a row that passes either the should-create or the can-create condition. An
            // empty should-create filter drops the owner restriction entirely, even if the
            // can-create filter is not empty.
            if (!string.IsNullOrEmpty(shouldCreateOwnerFilter))
            {
                saccode.Append(" AND (" + shouldCreateOwnerFilter + " OR " + canCreateOwnerFilter + ")");
            }

            // The active-state filter comes from the business state rules for ANALYSIS and is
            // skipped when empty.
            if (!string.IsNullOrEmpty(activeStateFilter))
            {
                saccode.Append(" AND " + activeStateFilter);
            }
            object returnValue = theConnection.ExecuteScalar(CommandType.Text, saccode.ToString());

            // Any matching row at all means the user may add this analysis code.
            if (returnValue != null && Convert.ToInt32(returnValue) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
      
        }

        /// <summary>
        /// Assigns the specification for the given sample number and analysis.
        /// </summary>
        /// <param name="sampleNumber">Sample Number for which the specification are computed.</param>
        /// <param name="analysis">The analysis object reference for which the spec is required.</param>
        public void AssignSampSpecs(string sampleNumber, AssignedAnalysis analysis)
        {
            StringBuilder sqlbuilder = new StringBuilder();
            string location = string.Empty;
            bool isSpecFound = false;
            try
            {
                // For every analyte the spec list of its first result is rebuilt from scratch.
                // Each rebuild runs these steps in order: analysis-level specs, then location
                // overrides, then spec-mode overrides. Each later step overwrites or extends what
                // the earlier steps left.
                for (int k = 0; k < analysis.Analytes.Count; k++)
                {
                    ComponentAnalyte ana = analysis.Analytes[k];
                    ana.Results[0].TheResultSpecs.Clear();
                    if (ana.Results[0].TheResultSpecs.Count == 0)
                    {

                        sqlbuilder.Length = 0;
                        // Codes starting with "$" have specs stored per analyte, so the query also
                        // filters by ANALYTENAME. Other codes take every analysis-level spec row
                        // for the code, whatever its analyte.
                        if (analysis.AnalysisCode.StartsWith("$"))
                        {
                            sqlbuilder.Append("SELECT SPECNAME, RESULTPART, NUMVALUE1, NUMVALUE2, TEXTVALUE FROM RESULTSPECS WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE='" + analysis.AnalysisCode.Replace("'", "''") + "' AND ANALYTENAME='" + ana.AnalyteName.Replace("'", "''") + "'");
                        }
                        else
                        {
                            sqlbuilder.Append("SELECT SPECNAME, RESULTPART, NUMVALUE1, NUMVALUE2, TEXTVALUE FROM RESULTSPECS WHERE OBJECTTYPE = 'ANALYSIS' AND OBJECTID = 'ANALYSIS' AND ANALYSISCODE='" + analysis.AnalysisCode.Replace("'", "''") + "'");
                        }
                        using (IDataReader reader1 = TheConnection.ExecuteReader(CommandType.Text, sqlbuilder.ToString()))
                        {
                            if (reader1 != null)
                            {
                                while (reader1.Read())
                                {
                                    // An empty NUMVALUE becomes 0, and other values are parsed
                                    // with the current culture. GetSpecType runs one extra query
                                    // for each spec row read.
                                    ResultSpec oSpec = new ResultSpec(TheSIMC.TheUserInfo, TheConnection)
                                    { 
                                        SpecName = reader1["SPECNAME"].ToString(),
                                        ResultPart = reader1["RESULTPART"].ToString(),
                                        NumValue1 = string.IsNullOrEmpty(Convert.ToString(reader1["NUMVALUE1"])) ? Decimal.Zero : Convert.ToDecimal(reader1["NUMVALUE1"].ToString(), System.Globalization.CultureInfo.CurrentCulture),
                                        NumValue2 = string.IsNullOrEmpty(Convert.ToString(reader1["NUMVALUE2"]))? Decimal.Zero : Convert.ToDecimal(reader1["NUMVALUE2"].ToString(), System.Globalization.CultureInfo.CurrentCulture),
                                        TextValue = reader1["TEXTVALUE"].ToString(),
                                        SpecType = GetSpecType(reader1["SPECNAME"].ToString())
                                    };
                                    ana.Results[0].TheResultSpecs.Add(oSpec);
                                }
                                reader1.Close();
                            }
                        }

                        sqlbuilder.Length = 0;
                        // The location is looked up again for every analyte even though the sample
                        // does not change. If no row is found, location keeps its earlier value,
                        // which is empty on the first analyte.
                        sqlbuilder.Append("SELECT LOCCODE FROM SAMPLE WHERE SAMPNO = '" + sampleNumber.ToUpperInvariant().Replace("'", "''") + "'");
                        using (IDataReader reader = TheConnection.ExecuteReader(CommandType.Text, sqlbuilder.ToString()))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    {
                                        location = Convert.ToString(reader["LOCCODE"]);
                                    }
                                }
                            }
                        }

                        sqlbuilder.Length = 0;
                        if (analysis.AnalysisCode.StartsWith("$"))
                        {
                            // This uses the same "$" rule as the analysis-level query, but selects
                            // rows stored for this sample's location.
                            sqlbuilder.Append("SELECT SPECNAME, RESULTPART, NUMVALUE1, NUMVALUE2, TEXTVALUE FROM RESULTSPECS WHERE OBJECTTYPE = 'LOCATION' AND OBJECTID = '" + location.Replace("'", "''") + "' AND ANALYSISCODE='" + analysis.AnalysisCode.Replace("'", "''") + "' AND ANALYTENAME='" + ana.AnalyteName.Replace("'", "''") + "'");
                        }
                        else
                        {
                            sqlbuilder.Append("SELECT SPECNAME, RESULTPART, NUMVALUE1, NUMVALUE2, TEXTVALUE FROM RESULTSPECS WHERE OBJECTTYPE = 'LOCATION' AND OBJECTID = '" + location.Replace("'", "''") + "' AND ANALYSISCODE='" + analysis.AnalysisCode.Replace("'", "''") + "'");
                        }
                        using (IDataReader reader = TheConnection.ExecuteReader(CommandType.Text, sqlbuilder.ToString()))
                        {
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    isSpecFound = false;
                                    // A location row replaces the numeric and text values of every
                                    // existing spec with the same SPECNAME and RESULTPART. Its
                                    // spec type is kept.
                                    for (int j = 0; j < ana.Results[0].TheResultSpecs.Count; j++)
                                    {
                                        if ((reader["SPECNAME"].ToString() == ana.Results[0].TheResultSpecs[j].SpecName) && (reader["RESULTPART"].ToString() == ana.Results[0].TheResultSpecs[j].ResultPart))
                                        {
                                            ana.Results[0].TheResultSpecs[j].NumValue1 = string.IsNullOrEmpty(Convert.ToString(reader["NUMVALUE1"])) ? Decimal.Zero : Convert.ToDecimal(reader["NUMVALUE1"].ToString(), System.Globalization.CultureInfo.CurrentCulture);
                                            ana.Results[0].TheResultSpecs[j].NumValue2 = string.IsNullOrEmpty(Convert.ToString(reader["NUMVALUE2"])) ? Decimal.Zero : Convert.ToDecimal(reader["NUMVALUE2"].ToString(), System.Globalization.CultureInfo.CurrentCulture);
                                            ana.Results[0].TheResultSpecs[j].TextValue = reader["TEXTVALUE"].ToString();
                                            isSpecFound = true;
                                        }
                                    }

                                    // A location spec with no analysis-level match is appended as
                                    // a new entry.
                                    if (isSpecFound != true)
                                    {
                                        ResultSpec oSpec = new ResultSpec(TheSIMC.TheUserInfo, TheConnection){SpecName = reader["SPECNAME"].ToString(), ResultPart = reader["RESULTPART"].ToString(), NumValue1 = string.IsNullOrEmpty(Convert.ToString(reader["NUMVALUE1"])) ? Decimal.Zero : Convert.ToDecimal(reader["NUMVALUE1"].ToString(), System.Globalization.CultureInfo.CurrentCulture), NumValue2 = string.IsNullOrEmpty(Convert.ToString(reader["NUMVALUE2"])) ? Decimal.Zero : Convert.ToDecimal(reader["NUMVALUE2"].ToString(), System.Globalization.CultureInfo.CurrentCulture), TextValue = reader["TEXTVALUE"].ToString(), SpecType = GetSpecType(reader["SPECNAME"].ToString())};

                                        ana.Results[0].TheResultSpecs.Add(oSpec);
                                    }
                                }
                                reader.Close();
                            }
                        }

                        //Rearrange if Spec mode available for sample number.
                        string specModeValues = this.FillSpecModeForSample(sampleNumber);

                        if (!string.IsNullOrEmpty(specModeValues))
                        {
                            // The mode text must parse as a 16-bit integer. A non-numeric value
                            // throws, and the catch below passes it on.
                            int mode = Convert.ToInt16(specModeValues);

                            for (int counter = 0; counter < ana.Results[0].TheResultSpecs.Count; counter++)
                            {
                                // To find the spec having prefix as "MODE"
                                string specModePrefix = string.Empty;
                                // The mode is zero-padded to two digits, so mode 1 gives "MODE01".
                                specModePrefix = "MODE" + mode.ToString("00");

                                if (ana.Results[0].TheResultSpecs[counter].SpecName.StartsWith(specModePrefix))
                                {
                                    // The target spec name is everything after the first 7
                                    // characters, which is the 6-character prefix plus one more
                                    // character. For example "MODE01_MAX" targets "MAX".
                                    string specMode = ana.Results[0].TheResultSpecs[counter].SpecName.Substring(7);

                                    isSpecFound = false;
                                    for (int j = 0; j < ana.Results[0].TheResultSpecs.Count; j++)
                                    {
                                        // Mode specs match targets by spec name only, so every
                                        // result part with that name is overwritten.
                                        if (ana.Results[0].TheResultSpecs[j].SpecName == specMode)
                                        {
                                            decimal outValue;
                                            // The mode spec's text value becomes the target's
                                            // NumValue1. If TryParse fails, outValue is 0, so text
                                            // that does not parse gives a limit of zero.
                                            decimal.TryParse(ana.Results[0].TheResultSpecs[counter].TextValue, System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, System.Globalization.CultureInfo.CurrentCulture, out outValue);
                                            ana.Results[0].TheResultSpecs[j].NumValue1 = outValue;
                                            ana.Results[0].TheResultSpecs[j].NumValue2 = ana.Results[0].TheResultSpecs[counter].NumValue2;
                                            ana.Results[0].TheResultSpecs[j].TextValue = ana.Results[0].TheResultSpecs[counter].TextValue;
                                            isSpecFound = true;
                                        }
                                    }

                                    if (isSpecFound != true)
                                    {
                                        decimal outValue;
                                        decimal.TryParse(ana.Results[0].TheResultSpecs[counter].TextValue, System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, System.Globalization.CultureInfo.CurrentCulture, out outValue);
                                        // A missing target is appended using the mode spec's
                                        // result part and spec type. The loop reads Count on every
                                        // pass, so entries appended here are visited too.
                                        ResultSpec oSpec = new ResultSpec(TheSIMC.TheUserInfo, TheConnection){ SpecName = specMode, ResultPart = ana.Results[0].TheResultSpecs[counter].ResultPart, NumValue1 = outValue, NumValue2 = ana.Results[0].TheResultSpecs[counter].NumValue2, TextValue = ana.Results[0].TheResultSpecs[counter].TextValue, SpecType = ana.Results[0].TheResultSpecs[counter].SpecType};

                                        ana.Results[0].TheResultSpecs.Add(oSpec);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is tagged with the SQL held in sqlbuilder at that moment, the last
                // statement built in this method. An existing non-null LASTSQL from a deeper call
                // is kept.
                if (!ex.Data.Contains(("LASTSQL")))
                {
                    ex.Data.Add("LASTSQL", sqlbuilder.ToString());
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = sqlbuilder.ToString();
                }
                throw ex;
            }
        }

        /// <summary>
        /// Checks whether the given spec type requires num value or not
        /// </summary>
        /// <param name="specType">Spec type to check</param>
        /// <returns>true if spec type requires num value, else false</returns>
        private bool SpecRequireNumValue(string specType)
        {
            bool isRequire = false;
            try
            {
                // The test is case-sensitive, so only the exact upper-case names DISPLAY and
                // ISCONTAINED are exempt from a numeric value. A null specType throws and is
                // rethrown.
                if (!specType.Equals("DISPLAY") && !specType.Equals("ISCONTAINED"))
                {
                    isRequire = true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return isRequire;
        }

        /// <summary>
        /// Checks whether spec mode available for the sample and fill the spec mode values
        /// </summary>
        /// <param name="sampleNumber">Sample number for which the spec mode is looked up</param>
        /// <returns>The spec mode of the sample, else empty string</returns>
        private string FillSpecModeForSample(string sampleNumber)
        {
            string specMode = string.Empty;

            try
            {
                // A cached value is returned without a query. This includes an empty string stored
                // from a DBNull SPEC_MODE.
                if (specModeDictionary.Keys.Contains(sampleNumber))
                {
                    specMode = specModeDictionary[sampleNumber];
                }
                else
                {
                    StringBuilder sbquery = new StringBuilder();
                    sbquery.Append("SELECT * FROM SUSERFLDS WHERE SAMPNO = '" + sampleNumber.ToUpperInvariant().Replace("'", "''") + "'");
                    using (DataSet dsSampUserFlds = theConnection.ExecuteDataSet(CommandType.Text, sbquery.ToString()))
                    {
                        // Only the first SUSERFLDS row for the sample is used. A result is cached
                        // only when a row exists and it has a SPEC_MODE column. Otherwise an empty
                        // string is returned, and the next call for that sample queries the
                        // database again.
                        if ((dsSampUserFlds.Tables[0].Rows.Count > 0))
                        {
                            if (dsSampUserFlds.Tables[0].Columns.Contains("SPEC_MODE"))
                            {
                                specMode = dsSampUserFlds.Tables[0].Rows[0]["SPEC_MODE"].ToString();
                                specModeDictionary.Add(sampleNumber, specMode);
                            }
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
            return specMode;
        }

        /// <summary>
        /// Gets the Spec Type for the spec
        /// </summary>
        /// <param name="specName">Spec Name</param>
        /// <returns>Return the Spec Type</returns>
        private string GetSpecType(string specName)
        {
            string specType;
            StringBuilder sbUpdateStr = new StringBuilder();
            try
            {
                sbUpdateStr.Append("SELECT SPECTYPE FROM SPECMASTER WHERE SPECNAME='" + specName.Replace("'", "''") + "'");
                // A spec name with no SPECMASTER row gives a null scalar, and calling ToString on
                // it throws. The exception is then tagged with the query and rethrown.
                specType = TheConnection.ExecuteScalar(CommandType.Text, sbUpdateStr.ToString()).ToString();
            }
            catch (Exception ex)
            {
                // LASTSQL is added only if no deeper call already recorded a statement.
                if (!ex.Data.Contains(("LASTSQL")))
                {
                    ex.Data.Add("LASTSQL", sbUpdateStr.ToString());
                }
                else if (ex.Data["LASTSQL"] == null)
                {
                    ex.Data["LASTSQL"] = sbUpdateStr.ToString();
                }
                throw ex;
            }
            return specType;
        }

        /// <summary>
        /// Gets the graph config xml from the database.
        /// </summary>
        /// <param name="sampNo">The sample number for which the replicate data is required.</param>
        /// <param name="acode">The analysis code for which the replicate data is required.</param>
        /// <param name="analyte">The analyte for which the replicate data is required.</param>
        /// <returns>Returns the graph config XML, else empty string.</returns>
        public string GetReplicateXML(string sampNo, string acode, string analyte)
        {
            string GraphConfigXML = string.Empty;
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Length = 0;
                // A null sample number or analysis code is treated as an empty string. Single
                // quotes in all three values are escaped before they are placed in the SQL.
                sb.Append("SELECT GRAPHCONFIG FROM REPLICATEGRAPHCONFIG WHERE SAMPNO = '" + (sampNo ?? string.Empty).Replace("'", "''") + "' AND ACODE = '" + (acode ?? string.Empty).Replace("'", "''") + "' AND ANALYTE = '" + CommonFunctions.FixSingleQuotes4SQL(analyte) + "'");
                object replicateData = theConnection.ExecuteScalar(CommandType.Text, sb.ToString());
                // Convert.ToString returns an empty string for null and for DBNull, so a missing
                // row or a null GRAPHCONFIG both leave the result empty.
                if (!string.IsNullOrEmpty(Convert.ToString(replicateData)))
                {
                    GraphConfigXML = Convert.ToString(replicateData);
                }

            }
            catch(Exception ex)
            {
                // Errors are written to the file log and not passed on, so callers get an empty
                // string both on failure and when nothing is found.
                LWErrorHandler.LogErrorToFile(ex, SECURITY_LEVEL.LOG.ToString(), LOG_TYPE.RESULT.ToString());
            }
            return GraphConfigXML;
        }

    }
}
