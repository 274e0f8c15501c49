/*
 * Checks each entry of a result list against limit rows from RLTSPECS and writes a violation value
 * and a numeric violation type back into that entry. Callers set the Database and the list, then
 * call ValidateAnalysis or ValidateLocation; each walks the list, loads stored RESULT rows into
 * the shared ds_Result field for entries with no in-memory RESULT, and hands the index to
 * ValidateResult. ValidateResult loads the matching spec rows through GetResultSpec, and
 * ValidateSpecType compares the decimal result with those limits in a fixed order. Both entry
 * points clear the connection in finally, so it must be set again before each run. GetSpecValuesBy
 * returns the five limit columns separately for callers.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using System.Data.Sql;
using System.Data.SqlClient;
using Microsoft.Practices.EnterpriseLibrary.Data;



namespace ElroVel
{
    // Validation of results against specifications.
    public class ValidateSpecs60
    {
        /// <summary>
        /// Rows fetched for the entry being processed; the loops assign it just before calling
        /// ValidateResult, which reads it only when that entry's RESULT is null.
        /// </summary>
        DataSet ds_Result;
        //Database
        Database theConnection;
        /// <summary>
        /// Entries are read and updated in place, so VIOLVALUE and VIOLTYPE changes are visible
        /// through TheResultList after validation.
        /// </summary>
        private List<Result> theResultList;

        public Database TheConnection
        {
            set
            {
                this.theConnection = value;
            }
            get
            {
                return theConnection;
            }
        }

        public List<Result> TheResultList
        {
            set
            {
                this.theResultList = value;
            }
            get
            {
                return theResultList;
            }
        }

        public ValidateSpecs60(Database connection)
        {
            theResultList = new List<Result>();
            TheConnection = connection;
        }

        /// <summary>
        /// Without a connection both validations return false until TheConnection is assigned.
        /// </summary>
        public ValidateSpecs60()
        {
            theResultList = new List<Result>();
        }


        #region ValidateAnalysis

        /// <summary>
        /// Returns false if no connection is set, true once every entry has been processed, and
        /// passes any failure on as an exception carrying the last SQL under "LASTSQL".
        /// </summary>
        public bool ValidateAnalysis()
        {

            string strSQL = string.Empty;
            try
            {
                if (theConnection != null)
                {
                    for (int i = 0; i < TheResultList.Count; i++)
                    {
                        // Entries with no in-memory RESULT take their values from the stored
                        // RESULT rows; the query must run first because ValidateResult reads
                        // ds_Result in that case.
                        if (TheResultList[i].RESULT == null)
                        {
                            strSQL = "SELECT SAMPNO,ACODE,ANALYTE,RESULT,RESULT2,QUALIFY FROM RESULT WHERE SAMPNO ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].SAMPNO) + "' AND ACODE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ACODE) + "' AND ANALYTE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ANALYTE) + "'";
                            ds_Result = theConnection.ExecuteDataSet(CommandType.Text, strSQL);
                            ValidateResult(i, "ANALYSIS");
                        }
                        else
                        {
                            ValidateResult(i, "ANALYSIS");
                        }

                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Keeps an existing non-null "LASTSQL", so a failure inside GetResultSpec reports
                // its own spec query rather than this loop's query.
                if (!ex.Data.Contains("LASTSQL"))
                    ex.Data.Add("LASTSQL", strSQL);
                else if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = strSQL;

                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, so a second call on the same instance returns
                // false unless a connection is assigned again.
                if (theConnection != null)
                    theConnection = null;
            }
        }

        #endregion


        #region ValidateLocation

        /// <summary>
        /// Same flow as ValidateAnalysis, but the "LOCATION" type makes GetResultSpec match specs
        /// on each entry's SAMPNO as the location code.
        /// </summary>
        public bool ValidateLocation()
        {
            string strSQL = string.Empty;
            try
            {
                if (theConnection != null)
                {

                    for (int i = 0; i < TheResultList.Count; i++)
                    {
                        if (TheResultList[i].RESULT == null)
                        {
                            strSQL = "SELECT SAMPNO,ACODE,ANALYTE,RESULT,RESULT2,QUALIFY FROM RESULT WHERE SAMPNO ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].SAMPNO) + "' AND ACODE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ACODE) + "' AND ANALYTE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ANALYTE) + "'";
                            ds_Result = theConnection.ExecuteDataSet(CommandType.Text, strSQL);
                            ValidateResult(i, "LOCATION");
                        }
                        else
                        {
                            ValidateResult(i, "LOCATION");
                        }

                    }


                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                    ex.Data.Add("LASTSQL", strSQL);
                else if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = strSQL;

                throw ex;
            }
            finally
            {
                if (theConnection != null)
                    theConnection = null;
            }
        }

        #endregion

        #region Validation Logic based on SampNo, ACode and Analytes

        /// <summary>
        /// Always returns true; problems surface only as exceptions. The spec lookup is repeated
        /// for every result value handled.
        /// </summary>
        private bool ValidateResult(int iListIndex, string ResultSpec_ObjectType)
        {
            DataTable dt_SpecToValidate = new DataTable();
            string result = string.Empty;

            try
            {
                // An in-memory RESULT is used as text; a blank value clears the violation (empty
                // value, type 0) without querying specs.
                if (TheResultList[iListIndex].RESULT != null)
                {
                    result = TheResultList[iListIndex].RESULT.ToString();
                    if ((result != null) && (result.Trim() != ""))
                    {
                        dt_SpecToValidate = GetResultSpec(TheResultList[iListIndex].SAMPNO, TheResultList[iListIndex].ACODE, TheResultList[iListIndex].ANALYTE, ResultSpec_ObjectType);
                        if (dt_SpecToValidate.Rows.Count > 0)
                        {

                            // These two columns are added to the fetched spec table; the outcome
                            // itself is written to the list entry by ValidateSpecType.
                            dt_SpecToValidate.Columns.Add("VIOLVALUE");
                            dt_SpecToValidate.Columns.Add("VIOLTYPE");
                            // Each spec row can overwrite the entry's violation, so when several
                            // rows match, the last row that sets a violation decides the outcome.
                            foreach (DataRow dr_Spec in dt_SpecToValidate.Rows)
                            {
                                ValidateSpecType(result, dr_Spec, iListIndex);
                            }
                        }
                    }
                    else
                    {
                        //if Result is empty, set VIOLValue to empty and VIOLType 0
                        TheResultList[iListIndex].VIOLVALUE = "";
                        TheResultList[iListIndex].VIOLTYPE = 0;
                    }
                }
                else
                {
                    // Every stored row for the key is validated in turn against the same entry, so
                    // the outcome left by the last row processed is what remains.
                    foreach (DataRow row in ds_Result.Tables[0].Rows)
                    {
                        result = row["RESULT"].ToString();
                        if ((result != null) && (result.Trim() != ""))
                        {
                            dt_SpecToValidate = GetResultSpec(TheResultList[iListIndex].SAMPNO, TheResultList[iListIndex].ACODE, TheResultList[iListIndex].ANALYTE, ResultSpec_ObjectType);
                            if (dt_SpecToValidate.Rows.Count > 0)
                            {

                                dt_SpecToValidate.Columns.Add("VIOLVALUE");
                                dt_SpecToValidate.Columns.Add("VIOLTYPE");
                                foreach (DataRow dr_Spec in dt_SpecToValidate.Rows)
                                {
                                    ValidateSpecType(result, dr_Spec, iListIndex);
                                }
                            }
                        }
                        else
                        {
                            //if Result is empty, set VIOLValue to empty and VIOLType 0
                            TheResultList[iListIndex].VIOLVALUE = "";
                            TheResultList[iListIndex].VIOLTYPE = 0;
                        }
                    }

                }
            }
            catch
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// ANALYSIS uses the fixed '&amp;GENERAL' location and ignores locCode; any other type
        /// filters on the trimmed locCode. The test is case-sensitive, so only the exact uppercase
        /// "ANALYSIS" selects the general specs. No connection check is made here, because the
        /// callers have already checked for one.
        /// </summary>
        private DataTable GetResultSpec(string locCode, string Acode, string Analyte, string ResultSpec_ObjectType)
        {
            locCode = DataFunctions.FixSingleQuotes4SQL(locCode);
			Acode = DataFunctions.FixSingleQuotes4SQL(Acode);
			Analyte = DataFunctions.FixSingleQuotes4SQL(Analyte);
            DataTable dt_Spec = new DataTable();
            string strSQL = string.Empty;
            try
            {
                if (ResultSpec_ObjectType.Equals("ANALYSIS"))
                {
                    strSQL = "SELECT * FROM RLTSPECS WHERE LOCCODE = '&GENERAL' AND ACODE = '" + Acode.Trim() + "' AND ANLNAME = '" + Analyte.Trim() + "'";
                }
                else
                {
                    strSQL = "SELECT * FROM RLTSPECS WHERE LOCCODE = '" + locCode.Trim() + "' AND ACODE = '" + Acode.Trim() + "' AND ANLNAME = '" + Analyte.Trim() + "'";
                }
               
                dt_Spec = (theConnection.ExecuteDataSet(CommandType.Text, strSQL)).Tables[0];
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains("LASTSQL"))
                    ex.Data.Add("LASTSQL", strSQL);
                else if (ex.Data["LASTSQL"] == null)
                    ex.Data["LASTSQL"] = strSQL;

                throw ex;
            }
            return dt_Spec;
        }

        /// <summary>
        /// Zero stands for an unset limit, so a limit of exactly 0 is never tested. Checks run in a
        /// fixed order (lower spec, upper spec, lower warn, upper warn, target) and the first match
        /// returns. If nothing matches and target is 0, the entry keeps whatever violation it
        /// already had.
        /// </summary>
        private void ValidateSpecType(string strResult, DataRow dr_Spec, int iListIndex)
        {

            decimal lspec = 0;
            decimal lwarn = 0;
            decimal target = 0;
            decimal uspec = 0;
            decimal uwarn = 0;
            bool isNum = true;
            decimal dResult = 0;

            // Nothing should happen if result is not a valid number

            try
            {
               
                    // Check to see if string is numeric.
                    dResult = Convert.ToDecimal(strResult, CultureInfo.InvariantCulture);
                    isNum = true;
            }
            catch
            {
                    // A result that is not numeric under the invariant culture skips all checks
                    // and clears the violation at the bottom of the method.
                    isNum = false;
            }

            if (isNum == true)
            {
                // Empty or DBNull limits stay 0 (Convert.ToString gives "" for DBNull);
                // non-numeric limit text throws, because only the result parse is caught.
                if (!string.IsNullOrEmpty(Convert.ToString(dr_Spec["LSPEC"])))
                {
                    lspec = Convert.ToDecimal(dr_Spec["LSPEC"], CultureInfo.InvariantCulture);
                }

                if (!string.IsNullOrEmpty(Convert.ToString(dr_Spec["LWARN"])))
                {
                    lwarn = Convert.ToDecimal(dr_Spec["LWARN"], CultureInfo.InvariantCulture);
                }

                if (!string.IsNullOrEmpty(Convert.ToString(dr_Spec["TARGET"])))
                {
                    target = Convert.ToDecimal(dr_Spec["TARGET"], CultureInfo.InvariantCulture);
                } 
               
                if (!string.IsNullOrEmpty(Convert.ToString(dr_Spec["USPEC"])))
                {
                    uspec = Convert.ToDecimal(dr_Spec["USPEC"], CultureInfo.InvariantCulture);
                }

                if (!string.IsNullOrEmpty(Convert.ToString(dr_Spec["UWARN"])))
                {
                    uwarn = Convert.ToDecimal(dr_Spec["UWARN"], CultureInfo.InvariantCulture);
                } 
                
                // If Lower Spec Line is not 0 and result is Less Than or equal to Low Spec
                // violation Meaning: 1 = L Violation.
                if ((lspec != 0) && (dResult <= lspec))
                {
                    TheResultList[iListIndex].VIOLVALUE = lspec.ToString();
                    TheResultList[iListIndex].VIOLTYPE = 1;
				    return;
                }

                // If Upper Spec Line is not 0 and result is Greater Than High Spec
                // Violation Meaning: 5 = U Violation.
                if ((uspec != 0) && (dResult > uspec))
                {
                    TheResultList[iListIndex].VIOLVALUE = uspec.ToString();
                    TheResultList[iListIndex].VIOLTYPE = 5;
				    return;
                 }

                // If Lower Warn Line is not 0 and result is Less Than or equal to Low Warn
                if ((lwarn != 0) && (dResult <= lwarn))
                {
                    // If Lower Spec Line is not 0 and result is greater than LSPEC
                    // violation Meaning: 2 = W Violation.
                       if (lspec != 0)
                        {
                            if (dResult > lspec)
                            {
                                TheResultList[iListIndex].VIOLVALUE = lwarn.ToString();
                                TheResultList[iListIndex].VIOLTYPE = 2;
                                return;
                            }
                        }
                        else
                        {
                            TheResultList[iListIndex].VIOLVALUE = lwarn.ToString();
                            TheResultList[iListIndex].VIOLTYPE = 2;
                            return;
                        }
                }

                // If Upper Warn Line is not 0 and result is Greater Than High Warn
                if ((uwarn != 0) && (dResult > uwarn))
                {
                    // If Upper Spec Line is not 0 and result is less than or equal to Upper Spec
                    // violation Meaning: 4 = I Violation.
                    if (uspec != 0)
                    {
                        if (dResult <= uspec)
                        {
                            TheResultList[iListIndex].VIOLVALUE = uwarn.ToString();
                            TheResultList[iListIndex].VIOLTYPE = 4;
                            return;
                        }
                    }
                    else
                    {
                        TheResultList[iListIndex].VIOLVALUE = uwarn.ToString();
                        TheResultList[iListIndex].VIOLTYPE = 4;
                        return;
                    }
                }

                // If Target Line is not 0 and result does not equal Target
                // violation Meaning: 3 = T Violation.
                if (target != 0)
                {
                    if (target == dResult)
                    {
                        TheResultList[iListIndex].VIOLVALUE = "";
                        TheResultList[iListIndex].VIOLTYPE = 0;
                        return;
                    }
                    else if (target!= dResult)
                    {
                        bool TESTGreaterLWARN = false;
                        bool TESTLessEquaUWARN = false;
                        
                        
                        // The window's lower edge is lwarn when set, otherwise lspec; the upper
                        // edge is uwarn when set, otherwise uspec. A side with neither limit
                        // leaves its flag false.
                        if (lwarn != 0)
                        {
                            if (dResult > lwarn)
                                TESTGreaterLWARN = true;                          
                        }
                        else if (lspec!=0 && dResult > lspec)
                        {
                            TESTGreaterLWARN = true;
                        }

                        if (uwarn != 0)
                        {
                            if (dResult <= uwarn)
                                TESTLessEquaUWARN = true;
                        }
                        else if (uspec != 0 && dResult <= uspec)
                        {
                            TESTLessEquaUWARN = true;
                        }

                        if (TESTGreaterLWARN & TESTLessEquaUWARN)
                        {
                            TheResultList[iListIndex].VIOLVALUE = target.ToString();
                            TheResultList[iListIndex].VIOLTYPE = 3;
                            return;
                        }
                    }
                    // Reached when the window test fails; it writes the same type 3 as the branch
                    // above, so any nonzero target that differs from the result ends as type 3.
                    TheResultList[iListIndex].VIOLVALUE = target.ToString();
                    TheResultList[iListIndex].VIOLTYPE = 3;
                    return;
                }
            }
            else
            {
                TheResultList[iListIndex].VIOLVALUE = "";
                TheResultList[iListIndex].VIOLTYPE = 0;
            }
        }

        #endregion
        #region Public Get Spec Values
        /// <summary>
        /// Returns an empty DataTable when there is no connection, no table or no rows. Unlike the
        /// validations, it leaves the connection in place.
        /// </summary>
        public DataTable GetSpecValuesBy(string ResultSpec_ObjectType, string locCode, string aCode, string analyte)
        {
            locCode = DataFunctions.FixSingleQuotes4SQL(locCode);
			aCode = DataFunctions.FixSingleQuotes4SQL(aCode);
			analyte = DataFunctions.FixSingleQuotes4SQL(analyte);
            DataTable dt_specValues = new DataTable();

            string strSQL = string.Empty;
            try
            {
                // The type is matched case-insensitively here, and ANALYSIS replaces locCode with
                // '&GENERAL'. Location and ACODE are upper-cased, but the analyte is used exactly
                // as given.
                if (ResultSpec_ObjectType.ToUpperInvariant().Equals("ANALYSIS"))
                {
                    locCode = "&GENERAL";

                    strSQL = "SELECT LSPEC, LWARN, TARGET, UWARN, USPEC FROM RLTSPECS WHERE LOCCODE='" + locCode + "' AND ACODE='" + aCode.ToUpperInvariant() + "' AND ANLNAME='" + analyte + "'";
                }
                else
                {

                    strSQL = "SELECT LSPEC, LWARN, TARGET, UWARN, USPEC FROM RLTSPECS WHERE LOCCODE='" + locCode.ToUpperInvariant() + "' AND ACODE='" + aCode.ToUpperInvariant() + "' AND ANLNAME='" + analyte + "'";
                }

                if (theConnection != null)
                {
                    DataSet ds_specValues;
                    ds_specValues = theConnection.ExecuteDataSet(CommandType.Text, strSQL);
                    if ((ds_specValues != null) && (ds_specValues.Tables.Count > 0))
                    {

                        if (ds_specValues.Tables[0].Rows.Count > 0)
                        {
                            dt_specValues = ds_specValues.Tables[0];
                        }

                    }
                }
            }

            catch
            {
                throw;
            }

            return dt_specValues;
        }

        #endregion
    }
}
