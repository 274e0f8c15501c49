/*
 * Checks the Result entries of TheResultList against spec rows from RESULTSPECS and writes the
 * chosen violation value, violation type and severity back onto each entry. The parameterless
 * Validate methods walk the list, read RESULT rows for items whose RESULT is null, and pass each
 * index to ValidateResult. ValidateResult loads the spec rows, gets each spec name's type,
 * priority and severity from GetSpecMaster, and lets ValidateSpecType test the result against that
 * one spec. Per-row outcomes are stored in the spec table and narrowed to one by priority, by H
 * severity and then by GetVoilationType. These steps share instance fields instead of parameters,
 * so they must run in this order and calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Globalization;

namespace ElroVel
{
    /// <summary>
    /// This class includes all the methods to validate the sample, location, analysis against the spec settings in db and updates values for violation type, 
    /// violation value, spec name and severity in the collection of all results.
    /// </summary>
    public class ValidateSampleSpecs
    {
        #region FIELDS

        /// <summary>
        /// Each public Validate method sets this to null in its finally block, whether it returned
        /// or threw. The connection must therefore be assigned again before any further validation
        /// or query. GetSpecValueBy, GetSpecNameAndSeverity and GetSeverityFromSpec use it without
        /// checking for null.
        /// </summary>
        Database theConnection;
        /// <summary>
        /// Results are changed in place. ValidateResult overwrites VIOLVALUE, VIOLTYPE and
        /// EnumSeverity on the entry at the index it is given, so callers read the outcome from the
        /// same objects they put in.
        /// </summary>
        List<Result> theResultList;
        /// <summary>
        /// Set by GetSpecMaster from the SPECTYPE column of the matching SPECMASTER row and read by
        /// the switches in ValidateSpecType. Those switches compare it with exact, case-sensitive
        /// literals such as "RANGE" or "IMMLIST". It is not cleared between spec rows, but
        /// ValidateSpecType only runs after GetSpecMaster has found the row's spec name.
        /// </summary>
        string strSpecType;
        /// <summary>
        /// Spec name of the spec row being evaluated, copied from its SPECNAME column.
        /// ValidateSpecType uses it to choose the lower or upper branch and to look up the
        /// violation type for that name.
        /// </summary>
        string strSpecName;
        /// <summary>
        /// Text of the result under test: either RESULT.ToString() of the list item, or the RESULT
        /// column of the RESULT-table row being walked. After a loop over RESULT rows it holds the
        /// last row's text, and that text is what the final selection and GetVoilationType then
        /// see.
        /// </summary>
        string strResult;
        /// <summary>
        /// Number text left after the leading '&lt;' or '&gt;' is stripped from a prefixed result;
        /// for example, '&gt;12' leaves "12".
        /// </summary>
        string strResultGTLT;
        /// <summary>
        /// TEXTVALUE of the current spec row. MATCH, NOTMATCH and ISCONTAINED use it as the
        /// comparison text, and the IMMLIST cases use it as a space-separated list.
        /// </summary>
        string strTextvalue;
        /// <summary>
        /// NUMVALUE1 and NUMVALUE2 of the current spec row. Each is reset to 0 per row and stays 0
        /// when the column is DBNull or its text does not parse as a decimal. RANGE and WINDOW
        /// types use both values as bounds; the comparison types use only the first.
        /// </summary>
        decimal intNumvalue1;
        decimal intNumvalue2;
        /// <summary>
        /// Rows read from the RESULT table for a list item whose RESULT is null. ValidateResult
        /// walks these rows instead of the item's own value. The parameterless Validate methods
        /// fill it just before calling ValidateResult for that index.
        /// </summary>
        DataSet ds_Result;
        /// <summary>
        /// Spec table for the result being validated, with VIOLVALUE, VIOLTYPE, PRIORITY and
        /// SEVERITY columns added. ValidateResult, GetSpecMaster and GetVoilationType all read or
        /// write its first table, so it must be set before either helper runs.
        /// ValidateSample(DataTable) sets it once for the whole list; the other paths fetch it
        /// again for each result.
        /// </summary>
        DataSet ds_SpecName;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Assign a Database before every Validate call, since each of those calls leaves this null
        /// when it finishes.
        /// </summary>
        public Database TheConnection
        {
            get
            {
                return theConnection;
            }
            set
            {
                theConnection = value;
            }
        }

        /// <summary>
        /// The list may be replaced between runs. The Validate methods read it by index and change
        /// entries but never add or remove them.
        /// </summary>
        public List<Result> TheResultList
        {
            get { return theResultList; }
            set { theResultList = value; }
        }

        #endregion

        #region SPECNAME_ENUM/SPECTYPE_ENUM
        /// <summary>
        /// ValidateSpecType compares strSpecName with the ToString() of LSPEC, LWARN, USPEC and
        /// UWARN. Spec names read from the database must therefore be spelled exactly like these
        /// members, upper case included, to reach the lower or upper branches.
        /// </summary>
        public enum SpecName
        {
            CATALOG,
            LSPEC,
            LWARN,
            MCL,
            TARGET,
            TOLERENCE,
            USPEC,
            UWARN

        }

        /// <summary>
        /// The ValidateSpecType switches use string literals spelled like these members. A SPECTYPE
        /// text from SPECMASTER therefore takes effect only when it matches one of them exactly.
        /// Any other text leaves the item with the values reset by ValidateResult before the call.
        /// </summary>
        public enum SpecType
        {
            RANGE,
            RANGEI,
            WINDOW,
            WINDOWI,
            EQ,
            NEQ,
            LTE,
            GTE,
            LT,
            GT,
            ISCONTAINED,
            MATCH,
            NOTMATCH,
            PICKLIST,
            NOTPICKLIST,
            IMMLIST,
            NOTIMMLIST,
            DISPLAY,
        }
        #endregion

        /// <summary>
        /// Severity of violation types, i.e, high, marginal and low
        /// </summary>
        public enum Severity
        {
            /// <summary>
            /// H is set to 0, so M is 1 and L is 2. GetSeverityAsDatabase turns SEVERITY text into
            /// these values and returns L for text it does not recognise.
            /// </summary>
            H = 0,
            M,
            L
        }

        #region CONSTRUCTORS
        /// <summary>
        /// Constructor - Assigns a db connection and blank analysis collection
        /// </summary>
        /// <param name="connection">Database type connection</param>
        public ValidateSampleSpecs(Database connection)
        {
            // Starts with an empty list; callers fill TheResultList before validating.
            theResultList = new List<Result>();
            TheConnection = connection;
        }

        /// <summary>
        /// Leaves the connection null, so every Validate method returns false without touching any
        /// result until TheConnection is assigned.
        /// </summary>
        public ValidateSampleSpecs()
        {
            theResultList = new List<Result>();
        }
        #endregion

        #region NONSTATICPUBLICMETHODS
        /// <summary>
        /// Method which gives spec value required for validation
        /// </summary>
        public string GetSpecValueBy(string ObjectId, string Analysiscode, string Analytename, string Specname)
        {
            // The three names go through the DataFunctions helper before being placed in the query
            // text, and ObjectId goes through it inline. The Specname comparison below therefore
            // sees the processed value, not the caller's original text.
            Analysiscode = DataFunctions.FixSingleQuotes4SQL(Analysiscode);
            Analytename = DataFunctions.FixSingleQuotes4SQL(Analytename);
            Specname = DataFunctions.FixSingleQuotes4SQL(Specname);
            string Specvalue;
            string strSql = string.Empty;
            try
            {
                // Only the exact, upper-case name "TARGET" reads TEXTVALUE; every other spec name,
                // for example "USPEC", reads NUMVALUE1. Convert.ToString turns a missing row (null
                // from ExecuteScalar) or a DBNull column into "", so a lookup with no match
                // returns an empty string rather than throwing.
                if (Specname.CompareTo("TARGET") == 0)
                {
                    strSql = "SELECT TEXTVALUE FROM RESULTSPECS WHERE OBJECTID = '" + DataFunctions.FixSingleQuotes4SQL(ObjectId) + "'"
                                + " AND ANALYSISCODE = '" + Analysiscode + "'" + " AND ANALYTENAME = '" + Analytename + "'"
                                + " AND SPECNAME = '" + Specname + "'";
                    Specvalue = Convert.ToString(theConnection.ExecuteScalar(CommandType.Text, strSql));
                }
                else
                {
                    strSql = "SELECT NUMVALUE1 FROM RESULTSPECS WHERE OBJECTID = '" + DataFunctions.FixSingleQuotes4SQL(ObjectId) + "'"
                                + " AND ANALYSISCODE = '" + Analysiscode + "'" + " AND ANALYTENAME = '" + Analytename + "'"
                                + " AND SPECNAME = '" + Specname + "'";
                    Specvalue = Convert.ToString(theConnection.ExecuteScalar(CommandType.Text, strSql));
                }
            }
            catch (Exception Ex)
            {
                // Stores the SQL text on the exception under LASTSQL unless an earlier catch
                // already stored a non-null value. When a nested query fails, the innermost
                // statement therefore survives every rethrow on the way out. If the failure
                // happened before any query was built, the stored text is empty.
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
            return Specvalue;
        }

        /// <summary>
        /// Method which validates the results against the given SampleSpecs Datatable
        /// </summary>
        /// <param name="dtSampleSpecs">Specifications to validate the results against</param>
        /// <returns>False when no connection is set</returns>
        public bool ValidateSample(DataTable dtSampleSpecs)
        {
            string strSql = string.Empty;
            try
            {
                if (theConnection != null)
                {
                    // The caller's table is attached to a new DataSet so ValidateResult(int) can
                    // reach it through ds_SpecName.Tables[0]. ADO.NET refuses a table that already
                    // belongs to another DataSet. The caller's table also gains the four result
                    // columns and the values written into them.
                    ds_SpecName = new DataSet();
                    ds_SpecName.Tables.Add(dtSampleSpecs);

                    // Items whose RESULT is null are skipped here and left unchanged. Every other
                    // item is tested against the same shared spec table.
                    for (int i = 0; i < TheResultList.Count; i++)
                    {
                        if (TheResultList[i].RESULT != null)
                        {
                            /*** Validate ResultValue ***/
                            ValidateResult(i);
                        }
                    }
                    // true only means the loop ran; whether each result passed is read from the
                    // list items themselves.
                    return true;
                }

                return false;
            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
            finally
            {
                // Runs after the return value is decided and also after an exception, so the
                // instance is left without a connection either way.
                if (theConnection != null)
                {
                    theConnection = null;
                }
            }
        }

        /// <summary>
        /// Method which validates the list of results populated.
        /// </summary>
        public bool ValidateSample()
        {

            string strSql = string.Empty;
            try
            {
                if (theConnection != null)
                {
                    for (int i = 0; i < TheResultList.Count; i++)
                    {
                        // Items with no RESULT first have their stored rows fetched into
                        // ds_Result, matched by SAMPNO, ACODE and ANALYTE. Both branches then
                        // validate with object type SAMPLE, which ValidateResult passes on as the
                        // OBJECTTYPE filter for RESULTSPECS.
                        if (TheResultList[i].RESULT == null)
                        {
                            /*** Fetch Result, Result2, Qualify for NULL items***/
                            strSql = "SELECT SAMPNO,ACODE,ANALYTE,RESULT,RESULT2,QUALIFY FROM RESULT " +
                                     "WHERE SAMPNO ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].SAMPNO) + "' " +
                                     "AND ACODE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ACODE) + "' " +
                                     "AND ANALYTE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ANALYTE) + "'";
                            ds_Result = theConnection.ExecuteDataSet(CommandType.Text, strSql);

                            /*** Validate ResultValue ***/
                            ValidateResult(i, "SAMPLE");
                        }
                        else
                        {
                            /*** Validate ResultValue ***/
                            ValidateResult(i, "SAMPLE");
                        }

                    }
                    // As in the other overload, true reports that the connection was present and
                    // the loop completed, not that no violation was found.
                    return true;
                }

                return false;
            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
            finally
            {
                if (theConnection != null)
                {
                    theConnection = null;
                }
            }

        }

        /// <summary>
        /// Method which validates the list of results populated.
        /// </summary>
        public bool ValidateAnalysis()
        {
            string strSql = string.Empty;
            try
            {
                if (theConnection != null)
                {
                    for (int i = 0; i < TheResultList.Count; i++)
                    {
                        // Same flow as ValidateSample(), but spec rows are looked up with
                        // OBJECTTYPE ANALYSIS. The OBJECTID filter is still the item's SAMPNO.
                        if (TheResultList[i].RESULT == null)
                        {
                            /*** Fetch Result, Result2, Qualify for NULL items***/
                            strSql = "SELECT SAMPNO,ACODE,ANALYTE,RESULT,RESULT2,QUALIFY FROM RESULT " +
                                     "WHERE SAMPNO ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].SAMPNO) + "' " +
                                     "AND ACODE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ACODE) + "' " +
                                     "AND ANALYTE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ANALYTE) + "'";
                            ds_Result = theConnection.ExecuteDataSet(CommandType.Text, strSql);

                            /*** Validate ResultValue ***/
                            ValidateResult(i, "ANALYSIS");
                        }
                        else
                        {
                            /*** Validate ResultValue ***/
                            ValidateResult(i, "ANALYSIS");
                        }

                    }
                    return true;
                }

                return false;
            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
            finally
            {
                if (theConnection != null)
                {
                    theConnection = null;
                }
            }

        }

        /// <summary>
        /// Method which validates the list of results populated.
        /// </summary>
        public bool ValidateLocation()
        {
            string strSql = string.Empty;
            try
            {
                if (theConnection != null)
                {
                    for (int i = 0; i < TheResultList.Count; i++)
                    {
                        // Same flow again with OBJECTTYPE LOCATION, and again SAMPNO is the
                        // OBJECTID used for the spec lookup.
                        if (TheResultList[i].RESULT == null)
                        {
                            /*** Fetch Result, Result2, Qualify for NULL items***/
                            strSql = "SELECT SAMPNO,ACODE,ANALYTE,RESULT,RESULT2,QUALIFY FROM RESULT " +
                                     "WHERE SAMPNO ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].SAMPNO) + "' " +
                                     "AND ACODE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ACODE) + "' " +
                                     "AND ANALYTE ='" + DataFunctions.FixSingleQuotes4SQL(TheResultList[i].ANALYTE) + "'";
                            ds_Result = theConnection.ExecuteDataSet(CommandType.Text, strSql);

                            /*** Validate ResultValue ***/
                            ValidateResult(i, "LOCATION");
                        }
                        else
                        {
                            /*** Validate ResultValue ***/
                            ValidateResult(i, "LOCATION");
                        }

                    }
                    return true;
                }
                return false;
            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
            finally
            {
                if (theConnection != null)
                {
                    theConnection = null;
                }
            }

        }
        /// <summary>
        /// Method which checks whether any result spec exists for the location and analysis code.
        /// </summary>
        public bool IsSpecAvailable(string strLocCode, string strAnalysisCode)
        {
            bool recordExist = false;
            string strSql = string.Empty;
            try
            {
                // Without a connection no query runs and the method reports false.
                if (theConnection != null)
                {
                    strSql = "SELECT * FROM RESULTSPECS " +
                                "WHERE OBJECTID='" + DataFunctions.FixSingleQuotes4SQL(strLocCode) + "' " +
                                "AND ANALYSISCODE='" + DataFunctions.FixSingleQuotes4SQL(strAnalysisCode) + "'";
                    // ExecuteScalar returns the first column of the first row, or null when no row
                    // matches. Any matching RESULTSPECS row therefore counts as a spec, whatever
                    // that first column holds.
                    if (theConnection.ExecuteScalar(CommandType.Text, strSql) != null)
                    {
                        recordExist = true;
                    }
                    else
                    {
                        recordExist = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
            return recordExist;
        }

        /// <summary>
        /// Method which gets the result spec values
        /// </summary>
        public List<Specifications> GetSpecificationValues(string strLoccode, string strAnlCode, string strAnlName)
        {
            strLoccode = DataFunctions.FixSingleQuotes4SQL(strLoccode);
            strAnlCode = DataFunctions.FixSingleQuotes4SQL(strAnlCode);
            strAnlName = DataFunctions.FixSingleQuotes4SQL(strAnlName);

            List<Specifications> theSpecificationList = new List<Specifications>();
            string strSql = string.Empty;
            try
            {
                // With no connection the returned list is empty. Otherwise it holds exactly one
                // Specifications entry, even when no spec row matches, in which case every field
                // is "".
                if (theConnection != null)
                {
                    // The three arguments were already passed through the DataFunctions helper at
                    // the top of the method, so they go into the text as they are.
                    strSql = "SELECT * FROM RESULTSPECS WHERE OBJECTID ='" + strLoccode + "' " +
                                                        "AND ANALYSISCODE='" + strAnlCode + "' " +
                                                        "AND ANALYTENAME = '" + strAnlName + "'";
                    DataTable dttheSpecDetails = theConnection.ExecuteDataSet(CommandType.Text, strSql).Tables[0];
                    if (dttheSpecDetails != null)
                    {
                        Specifications objSpec = new Specifications();
                        /* SPECS = USpec, UWarn, Target, LWarn, LSpec */
                        try
                        {
                            // Each column is read in its own try, so a missing column or an empty
                            // table gives "" for that field without stopping the others. Only the
                            // first row is used, even when several rows match.
                            objSpec.UpperSpec = (dttheSpecDetails.Rows[0]["UpperSpec"]).ToString();
                        }
                        catch
                        {
                            objSpec.UpperSpec = "";
                        }
                        try
                        {
                            objSpec.UpperWarn = (dttheSpecDetails.Rows[0]["UpperWarn"]).ToString();
                        }
                        catch
                        {
                            objSpec.UpperWarn = "";
                        }
                        try
                        {
                            objSpec.Target = (dttheSpecDetails.Rows[0]["Target"]).ToString();
                        }
                        catch
                        {
                            objSpec.Target = "";
                        }
                        try
                        {
                            objSpec.LowerWarn = (dttheSpecDetails.Rows[0]["LowerWarn"]).ToString();
                        }
                        catch
                        {
                            objSpec.LowerWarn = "";
                        }
                        try
                        {
                            objSpec.LowerSpec = (dttheSpecDetails.Rows[0]["LowerSpec"]).ToString();
                        }
                        catch
                        {
                            objSpec.LowerSpec = "";
                        }
                        theSpecificationList.Add(objSpec);
                    }
                }

            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
            return theSpecificationList;
        }

        /// <summary>
        /// Method gets Spec name and severity type relative to Violation Type
        /// </summary>
        public Spec GetSpecNameAndSeverity(int IntViolType)
        {
            string strSql = string.Empty;
            try
            {
                Spec objSpec = new Spec();
                // A violation type of 0 is the value this class stores for "no violation", so it
                // returns empty strings without a query. If SPECMASTER has no row for a non-zero
                // type, both fields are also empty; with several rows, the first row read supplies
                // them.
                if (IntViolType != 0)
                {
                    strSql = "SELECT SPECNAME,SEVERITY FROM SPECMASTER WHERE VIOLTYPE = " + IntViolType + "";
                    DataTable dtSpecs = theConnection.ExecuteDataSet(CommandType.Text, strSql).Tables[0];
                    if (dtSpecs.Rows.Count > 0)
                    {
                        objSpec.SpecName = dtSpecs.Rows[0]["SPECNAME"].ToString();
                        objSpec.Severity = dtSpecs.Rows[0]["SEVERITY"].ToString();

                    }
                    else
                    {
                        objSpec.SpecName = "";
                        objSpec.Severity = "";
                    }
                }
                else
                {
                    objSpec.SpecName = "";
                    objSpec.Severity = "";
                }

                return objSpec;
            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }

        }

        /// <summary>
        /// This method returns string value for require severity
        /// </summary>
        public string GetSeverityFromSpec(string strSpecName)
        {
            //No spec for spec name
            string strSeverity = string.Empty;
            string strSql = String.Empty;
            try
            {
                // Returns "" when SPECMASTER has no row for the name. A DBNull SEVERITY also
                // becomes "" through Convert.ToString.
                strSql = "SELECT SEVERITY FROM SPECMASTER WHERE SPECNAME='" + DataFunctions.FixSingleQuotes4SQL(strSpecName) + "'";
                object objSeverity = theConnection.ExecuteScalar(CommandType.Text, strSql);
                if (objSeverity != null)
                {
                    strSeverity = Convert.ToString(objSeverity);
                }

            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
            return strSeverity;
        }
        #endregion
        
        #region NONSTATICPRIVATEMETHODS
        /// <summary>
        /// Validates the result at the given index against the result specs of the given object type.
        /// </summary>
        private bool ValidateResult(int iListIndex, string ResultSpec_ObjectType)
        {
            try
            {

                // The result text comes from one of two sources: the item's own RESULT, or, when
                // that is null, every row in ds_Result. Either way, each spec row is tested in
                // turn and its outcome is written into the spec table. One row is then chosen
                // below to give the item its final values.
                if (TheResultList[iListIndex].RESULT != null)
                {
                    /*** Validate ResultValue ***/
                    strResult = TheResultList[iListIndex].RESULT.ToString();

                    // A blank result is not checked. The item gets an empty VIOLVALUE and VIOLTYPE
                    // 0, and ds_SpecName is set to null, which also skips the final selection.
                    if ((strResult != null) && (strResult.Trim() != ""))
                    {
                        // The spec table is fetched again on every call. Each call therefore gets
                        // a table without the extra columns, so the Columns.Add calls below cannot
                        // collide with an earlier run.
                        ds_SpecName = GetResultSpec(TheResultList[iListIndex].SAMPNO,
                                                       TheResultList[iListIndex].ACODE,
                                                       TheResultList[iListIndex].ANALYTE, ResultSpec_ObjectType);                
                        if (ds_SpecName != null && ds_SpecName.Tables[0].Rows.Count != 0 )
                        {
                            // Columns added by name only are string columns, so VIOLTYPE holds
                            // text such as "0", which is why the later filter compares against
                            // '0'. GetSpecMaster fills PRIORITY and SEVERITY; VIOLVALUE and
                            // VIOLTYPE are copied in after ValidateSpecType.
                            ds_SpecName.Tables[0].Columns.Add("VIOLVALUE");
                            ds_SpecName.Tables[0].Columns.Add("VIOLTYPE");
                            ds_SpecName.Tables[0].Columns.Add("PRIORITY");
                            ds_SpecName.Tables[0].Columns.Add("SEVERITY");

                            foreach (DataRow dr in ds_SpecName.Tables[0].Rows)
                            {
                                // The item's VIOLVALUE and VIOLTYPE serve as scratch space for one
                                // spec row. They are cleared to null and 0 here, set by
                                // ValidateSpecType, then copied into the row. If no row is chosen
                                // at the end, the item keeps the values left by the last row
                                // tested.
                                TheResultList[iListIndex].VIOLVALUE = null;
                                TheResultList[iListIndex].VIOLTYPE = 0;

                                /*** Assigning empty values ***/
                                strSpecName = "";
                                strTextvalue = "";
                                intNumvalue1 = 0;
                                intNumvalue2 = 0;

                                /*** Fetch the related Specification data ***/
                                strTextvalue = dr["TEXTVALUE"].ToString();

                                // Both numbers must pass decimal.TryParse before Convert.ToDecimal
                                // runs. A column holding text such as "N/A" therefore leaves the
                                // number at 0 instead of throwing.
                                decimal tvalue;
                                tvalue = 0;
                                //To neglect the textvalues in db throwing error on conversion
                                if (dr["NUMVALUE1"] != DBNull.Value && dr["NUMVALUE1"] != null && decimal.TryParse(Convert.ToString(dr["NUMVALUE1"]), out tvalue))
                                    intNumvalue1 = Convert.ToDecimal(dr["NUMVALUE1"], CultureInfo.CurrentCulture);


                                if (dr["NUMVALUE2"] != DBNull.Value && dr["NUMVALUE2"] != null && decimal.TryParse(Convert.ToString(dr["NUMVALUE2"]), out tvalue))
                                    intNumvalue2 = Convert.ToDecimal(dr["NUMVALUE2"], CultureInfo.CurrentCulture);

                                // Rows with an empty SPECNAME are neither tested nor updated, so
                                // their VIOLVALUE and VIOLTYPE columns keep whatever they held
                                // before.
                                strSpecName = dr["SPECNAME"].ToString();
                                
                                /*** Check for Spec Name and if Yes fetch the corresponding severity value is found ***/
                                if ((strSpecName != null) && (strSpecName != ""))
                                {
                                    // GetSpecMaster must run first: it sets strSpecType and writes
                                    // PRIORITY and SEVERITY onto the first spec row with this
                                    // name. When the name is unknown in SPECMASTER,
                                    // ValidateSpecType is skipped and the row receives the cleared
                                    // values set at the top of the loop.
                                    if (GetSpecMaster(strSpecName))
                                    {
                                        ValidateSpecType(iListIndex);
                                    }
                                    /*** Update in DataTable the ViolType,ViolValue values ***/
                                    dr["VIOLVALUE"] = TheResultList[iListIndex].VIOLVALUE;
                                    dr["VIOLTYPE"] = TheResultList[iListIndex].VIOLTYPE;
                                }
                            }
                        }
                    }
                    else
                    {
                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                        TheResultList[iListIndex].VIOLTYPE = 0;
                        // Clearing the table here keeps the selection block below from reusing
                        // spec rows left by an earlier item.
                        ds_SpecName = null;
                    }
                }
                else
                {
                    /*** Spec Validation for each ResultValue ***/
                    ds_SpecName = null;
                    // Each RESULT row is checked against a freshly fetched spec table, and each
                    // pass overwrites the item's fields and ds_SpecName. The item therefore
                    // reflects the last non-blank row. With no rows, ds_SpecName stays null and
                    // the item is left as it was.
                    foreach (DataRow dr in ds_Result.Tables[0].Rows)
                    {
                        strResult = (dr["RESULT"]).ToString();

                        if ((strResult != null) && (strResult.Trim() != ""))
                        {
                            // The spec query depends only on the item's SAMPNO, ACODE and ANALYTE,
                            // so every pass gets the same rows. Repeating it gives each pass a
                            // table without the added columns.
                            ds_SpecName = GetResultSpec(TheResultList[iListIndex].SAMPNO,
                                                           TheResultList[iListIndex].ACODE,
                                                           TheResultList[iListIndex].ANALYTE, ResultSpec_ObjectType);
                            if (ds_SpecName != null && ds_SpecName.Tables[0].Rows.Count != 0)
                            {
                                ds_SpecName.Tables[0].Columns.Add("VIOLVALUE");
                                ds_SpecName.Tables[0].Columns.Add("VIOLTYPE");
                                ds_SpecName.Tables[0].Columns.Add("PRIORITY");
                                ds_SpecName.Tables[0].Columns.Add("SEVERITY");

                                foreach (DataRow specRow in ds_SpecName.Tables[0].Rows)
                                {
                                    TheResultList[iListIndex].VIOLVALUE = null;
                                    TheResultList[iListIndex].VIOLTYPE = 0;

                                    /*** Assigning empty values ***/
                                    strSpecName = "";
                                    strTextvalue = "";
                                    intNumvalue1 = 0;
                                    intNumvalue2 = 0;

                                    /*** Fetch the related Specification data ***/
                                    strTextvalue = specRow["TEXTVALUE"].ToString();

                                    decimal tvalue;
                                    tvalue = 0;
                                    //To neglect the textvalues in db throwing error on conversion
                                    if (specRow["NUMVALUE1"] != DBNull.Value && specRow["NUMVALUE1"] != null && decimal.TryParse(Convert.ToString(specRow["NUMVALUE1"]), out tvalue))
                                        intNumvalue1 = Convert.ToDecimal(specRow["NUMVALUE1"], CultureInfo.CurrentCulture);
                             
                                    if (specRow["NUMVALUE2"] != DBNull.Value && specRow["NUMVALUE2"] != null && decimal.TryParse(Convert.ToString(specRow["NUMVALUE2"]), out tvalue))
                                        intNumvalue2 = Convert.ToDecimal(specRow["NUMVALUE2"], CultureInfo.CurrentCulture);
                                    
                                    strSpecName = specRow["SPECNAME"].ToString();

                                    /*** Check for Spec Name and if Yes fetch the corresponding severity value is found ***/
                                    if ((strSpecName != null) && (strSpecName != ""))
                                    {
                                        if (GetSpecMaster(strSpecName))
                                        {
                                            ValidateSpecType(iListIndex);
                                        }
                                        /*** Update in DataTable the ViolType,ViolValue values ***/
                                        specRow["VIOLVALUE"] = TheResultList[iListIndex].VIOLVALUE;
                                        specRow["VIOLTYPE"] = TheResultList[iListIndex].VIOLTYPE;
                                    }
                                }
                            }
                        }
                        else
                        {
                            TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                            TheResultList[iListIndex].VIOLTYPE = 0;
                        }
                    }
                }


                /* SPECS = Lwarn, LSpec, USpec, Uwarn, Target, Blank */
                if (ds_SpecName != null && ds_SpecName.Tables[0].Rows.Count != 0)
                {
                    // Chooses one violating spec row for the item. Rows whose VIOLTYPE text is not
                    // '0' are taken in ascending PRIORITY order, and the winner's VIOLVALUE,
                    // VIOLTYPE and SEVERITY are copied onto the item. With no violating row
                    // nothing is copied, and EnumSeverity keeps whatever value it had before this
                    // call.
                    DataRow[] drSpecSeverity;
                    /*** Display only the highest severity of occurred events ***/
                    drSpecSeverity = ds_SpecName.Tables[0].Select("VIOLTYPE <> '0'", "PRIORITY ASC");
                    try
                    {
                        // With several violations, only those sharing the first row's priority are
                        // kept. If more than one remains, rows with severity H are preferred. If
                        // that still leaves a tie, GetVoilationType decides by where the value
                        // falls between the limits.
                        if (drSpecSeverity != null && drSpecSeverity.Length > 1)
                        {
                            string strFilter = "VIOLTYPE <> '0' AND PRIORITY = " + drSpecSeverity[0]["PRIORITY"].ToString() + "";
                            // This reselects only the violating rows of the whole table that share
                            // the top priority.
                            drSpecSeverity = ds_SpecName.Tables[0].Select(strFilter);
                            if (drSpecSeverity.Length > 1)
                            {
                                // When no row at the top priority has severity H, the rows of
                                // that priority are kept.
                                strFilter = strFilter + " AND SEVERITY = '" + "H" + "'";
                                DataRow[] drHighSeverity = ds_SpecName.Tables[0].Select(strFilter);
                                // Example: LWARN and UWARN both violate at priority 2 with
                                // severity M. No H row exists, so both stay and GetVoilationType
                                // picks between them.
                                if (drHighSeverity.Length > 0)
                                {
                                    drSpecSeverity = drHighSeverity;
                                }
                                if (drSpecSeverity.Length > 1)
                                {
                                    // GetVoilationType reads the numeric limits from the tied rows
                                    // only, but it looks the winning spec name up in the whole
                                    // spec table.
                                    GetVoilationType(iListIndex, drSpecSeverity, strResult);
                                }
                                else
                                {
                                    /*** Store the farthest value for Spec and take out the corresponding SpecSeverity ***/
                                    TheResultList[iListIndex].VIOLVALUE = drSpecSeverity[0]["VIOLVALUE"].ToString();
                                    // A single row left after narrowing supplies the item's values
                                    // directly. VIOLTYPE is converted back from the text stored in
                                    // the column.
                                    TheResultList[iListIndex].VIOLTYPE =
                                        Convert.ToInt32(drSpecSeverity[0]["VIOLTYPE"], CultureInfo.CurrentCulture);
                                    TheResultList[iListIndex].EnumSeverity =
                                        GetSeverityAsDatabase(drSpecSeverity[0]["SEVERITY"].ToString());
                                }
                            }
                            else
                            {
                                /*** Store the farthest value for Spec and take out the corresponding SpecSeverity ***/
                                TheResultList[iListIndex].VIOLVALUE = drSpecSeverity[0]["VIOLVALUE"].ToString();
                                TheResultList[iListIndex].VIOLTYPE = Convert.ToInt32(drSpecSeverity[0]["VIOLTYPE"], CultureInfo.CurrentCulture);
                                TheResultList[iListIndex].EnumSeverity =
                                    GetSeverityAsDatabase(drSpecSeverity[0]["SEVERITY"].ToString());
                            }
                        }
                        else if (drSpecSeverity.Length == 1)
                        {
                            /*** Store the farthest value for Spec and take out the corresponding SpecSeverity ***/
                            TheResultList[iListIndex].VIOLVALUE = drSpecSeverity[0]["VIOLVALUE"].ToString();
                            TheResultList[iListIndex].VIOLTYPE = Convert.ToInt32(drSpecSeverity[0]["VIOLTYPE"], CultureInfo.CurrentCulture);
                            TheResultList[iListIndex].EnumSeverity =
                                GetSeverityAsDatabase(drSpecSeverity[0]["SEVERITY"].ToString());
                        }
                    }
                    catch
                    {
                        throw;
                    }

                }

                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Method transforms string values to enumeration values
        /// </summary>
        private Severity GetSeverityAsDatabase(string strSeverity)
        {
            // The text is upper-cased before matching, so "h" and "H" both give H; empty or
            // unrecognised text gives L. Every caller passes a ToString() result, so the argument
            // is never null here.
            switch (strSeverity.ToUpper())
            {
                case "H":
                    return Severity.H;
                case "M":
                    return Severity.M;
                case "L":
                    return Severity.L;
                default:
                    return Severity.L;
            }
        }

        /// <summary>
        /// Method to determine violation types 
        /// </summary>
        private void GetVoilationType(int index, DataRow[] drPriority, string result)
        {
            try
            {
                // decimal.MaxValue marks a limit that is absent from the tied rows, and each test
                // below requires its limits to differ from it. A limit that is present but has a
                // non-numeric NUMVALUE1 becomes 0 and counts as present.
                decimal dLspec = decimal.MaxValue;
                decimal dLwarn = decimal.MaxValue;
                decimal dUwarn = decimal.MaxValue;
                decimal dUspec = decimal.MaxValue;
                string strSpecName;
                decimal tvalue;

                /*** Assigning values based on specname, zero where the value is not numeric ***/
                foreach (DataRow dr in drPriority)
                {

                    // Only LSPEC, LWARN, UWARN and USPEC supply numeric limits. If two tied rows
                    // share a name, the later row's value replaces the earlier one.
                    switch (dr["SPECNAME"].ToString())
                    {
                        case "LSPEC":
                            dLspec = decimal.TryParse(Convert.ToString(dr["NUMVALUE1"]), out tvalue)
                                ? Convert.ToDecimal(dr["NUMVALUE1"], CultureInfo.CurrentCulture)
                                : 0;
                            break;
                        case "LWARN":
                            dLwarn = decimal.TryParse(Convert.ToString(dr["NUMVALUE1"]), out tvalue)
                                ? Convert.ToDecimal(dr["NUMVALUE1"].ToString(), CultureInfo.CurrentCulture)
                                : 0;
                            break;
                        case "TARGET":
                            strSpecName = dr["TEXTVALUE"].ToString();
                            break;
                        case "UWARN":
                            dUwarn = decimal.TryParse(Convert.ToString(dr["NUMVALUE1"]), out tvalue)
                                ? Convert.ToDecimal(dr["NUMVALUE1"].ToString(), CultureInfo.CurrentCulture)
                                : 0;
                            break;
                        case "USPEC":
                            dUspec = decimal.TryParse(Convert.ToString(dr["NUMVALUE1"]), out tvalue)
                                ? Convert.ToDecimal(dr["NUMVALUE1"].ToString(), CultureInfo.CurrentCulture)
                                : 0;
                            break;
                    }
                }

                /*** Obtaining the specname relative to Specification boundaries ***/
                try
                {
                    // The strResult field is converted with the current culture. A prefixed text
                    // such as '<5', or any other non-numeric result, throws here, and the catch
                    // below records no violation with severity L.
                    decimal result_value = Convert.ToDecimal(strResult, CultureInfo.CurrentCulture);

                    // The tests run in this order and the first match wins. With LSPEC 2, LWARN 4,
                    // UWARN 8 and USPEC 10: 3 gives LWARN, 1 gives LSPEC, 9 gives UWARN, 11 gives
                    // USPEC, and 5 gives none. A warning band needs both of its limits present, so
                    // with only LSPEC 2, a value of 3 matches nothing and 1 gives LSPEC.
                    if (result_value < dLwarn && result_value >= dLspec && dLwarn != decimal.MaxValue && dLspec != decimal.MaxValue)
                    {
                        strSpecName = "LWARN";
                    }
                    else if (result_value < dLspec && dLspec != decimal.MaxValue)
                    {
                        strSpecName = "LSPEC";
                    }
                    else if (result_value > dUwarn && result_value <= dUspec && dUwarn != decimal.MaxValue && dUspec != decimal.MaxValue)
                    {
                        strSpecName = "UWARN";
                    }
                    else if (result_value > dUspec && dUspec != decimal.MaxValue)
                    {
                        strSpecName = "USPEC";
                    }
                    else
                    {
                        strSpecName = "";
                    }

                    /*** Filter the datarow values based on specname ***/
                    if (strSpecName != "")
                    {
                        // The winner is looked up by name in the whole spec table, not just among
                        // the tied rows, and the first row with that name is used. If no row has
                        // that name, indexing [0] throws and the catch gives the empty, zero, L
                        // outcome.
                        string strFilter = "SPECNAME = '" + strSpecName.ToUpper() + "'";
                        drPriority = ds_SpecName.Tables[0].Select(strFilter);
                        TheResultList[index].VIOLVALUE = drPriority[0]["VIOLVALUE"].ToString();
                        TheResultList[index].VIOLTYPE = Convert.ToInt32(drPriority[0]["VIOLTYPE"], CultureInfo.CurrentCulture);
                        TheResultList[index].EnumSeverity = GetSeverityAsDatabase(drPriority[0]["SEVERITY"].ToString());
                    }
                    else
                    {
                        TheResultList[index].VIOLVALUE = "";
                        TheResultList[index].VIOLTYPE = 0;
                        TheResultList[index].EnumSeverity = Severity.L;
                    }
                }
                catch
                {
                    // Any failure in the decision, such as a non-numeric result or a missing row,
                    // clears the item's violation instead of passing the exception on.
                    TheResultList[index].VIOLVALUE = "";
                    TheResultList[index].VIOLTYPE = 0;
                    TheResultList[index].EnumSeverity = Severity.L;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Method to initialize violation name and value based on spec type
        /// </summary>
        private void ValidateSpecType(int iListIndex)
        {

            try
            {
                // isTextResultValue ends true when the whole result parses as a decimal (invariant
                // culture, any number style). isResultTextValue ends true when the result starts
                // with '<' or '>' and the rest parses. For example, "7" gives true and false,
                // "<0.5" gives false and true, and "ABC" gives false and false. These select the
                // numeric, prefixed and text branches below.
                bool isTextResultValue = true;
                bool isTextSpecValue = true;
                bool isResultTextValue = true;

                decimal TextValue;
                TextValue = 0;

                try
                {
                    /*** Result Value is whether numeric ***/
                    isTextResultValue = true;
                    if (!decimal.TryParse(strResult, NumberStyles.Any, CultureInfo.InvariantCulture, out TextValue))
                    {
                        isTextResultValue = false;
                    }

                    /*** '<' or '>' 'value' ***/
                    if ((strResult.Substring(0, 1) == "<") || (strResult.Substring(0, 1) == ">"))
                    {
                        /*** Value is whether numeric ***/
                        string TextValue1 = strResult.Substring(1); // To remove the '<' or '>' symbol from the value.
                        // TextValue is the out target of both parses. For a numeric result it
                        // keeps the value from the first parse, which the RANGE and WINDOW cases
                        // compare against.
                        if (!decimal.TryParse(TextValue1, NumberStyles.Any, CultureInfo.InvariantCulture, out TextValue))
                        {
                            isResultTextValue = false;
                        }
                    }
                    else
                    {
                        isResultTextValue = false;
                    }

                }
                catch
                {
                    isTextResultValue = false;
                    isResultTextValue = false;
                }

                // Numeric results. Each case either records a violation (a VIOLVALUE and a
                // VIOLTYPE looked up by spec name) or clears the item to an empty VIOLVALUE and
                // type 0. Cases that check the spec name do nothing for names other than LSPEC,
                // LWARN, USPEC and UWARN, which leaves the values reset by the caller.
                if (isTextResultValue)
                {
                    // Result value is Numeric. SpecValues entered in NumValue
                    switch (strSpecType)
                    {
                        // A violation is raised when the value lies strictly between NUMVALUE1 and
                        // NUMVALUE2, and NUMVALUE2 is reported. With bounds 5 and 10, a result of
                        // 7 is a violation; 5 and 10 are not.
                        case "RANGE":
                            //Range - exclusive
                            if ((intNumvalue1 < TextValue) && (intNumvalue2 > TextValue))
                            {
                                TheResultList[iListIndex].VIOLVALUE = intNumvalue2.ToString();
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // Same as RANGE but with the bounds included: with 5 and 10, the values 5,
                        // 7 and 10 all raise a violation reporting 10.
                        case "RANGEI":
                            //RangeI - inclusive
                            if ((intNumvalue1 <= TextValue) && (intNumvalue2 >= TextValue))
                            {
                                TheResultList[iListIndex].VIOLVALUE = intNumvalue2.ToString();
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // Applies the same exclusive test as RANGE and also reports NUMVALUE2.
                        case "WINDOW":
                            //Window - exclusive
                            if ((intNumvalue1 < TextValue) && (intNumvalue2 > TextValue))
                            {
                                TheResultList[iListIndex].VIOLVALUE = intNumvalue2.ToString();
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // Applies the same inclusive test as RANGEI and also reports NUMVALUE2.
                        case "WINDOWI":
                            //WindowI - inclusive
                            if ((intNumvalue1 <= TextValue) && (intNumvalue2 >= TextValue))
                            {
                                TheResultList[iListIndex].VIOLVALUE = intNumvalue2.ToString();
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // Compares text, not numbers: the decimal string of NUMVALUE1 against the
                        // result text. A result of "05" therefore does not equal a limit of 5. A
                        // match raises the violation and reports NUMVALUE1.
                        case "EQ":
                            if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                            {
                                if (intNumvalue1.ToString() == strResult)
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                            {
                                if (intNumvalue1.ToString() == strResult)
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            break;
                        // The reverse of EQ: any difference between NUMVALUE1's text and the
                        // result text raises a violation, so "05" against a limit of 5 is flagged.
                        case "NEQ":
                            //If control limit and warning limit both raise viol when not equal
                            if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                            {
                                if (intNumvalue1.ToString() != strResult)
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                            {
                                if (intNumvalue1.ToString() != strResult)
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            break;
                        // The result is parsed again with decimal.Parse, and a violation is raised
                        // when NUMVALUE1 is at or below it, on either side's spec name. With limit
                        // 10, results of 10 or 12 are flagged and 9 is not.
                        case "LTE":
                            if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                            {
                                if (intNumvalue1 <= decimal.Parse(strResult, NumberStyles.Any))
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                            {
                                if (intNumvalue1 <= decimal.Parse(strResult, NumberStyles.Any))
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            break;
                        // Violation when NUMVALUE1 is at or above the result: with limit 10,
                        // results of 10 or 8 are flagged and 11 is not.
                        case "GTE":
                            if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                            {
                                if (intNumvalue1 >= decimal.Parse(strResult, NumberStyles.Any))
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                            {
                                if (intNumvalue1 >= decimal.Parse(strResult, NumberStyles.Any))
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            break;
                        // Violation when NUMVALUE1 is strictly below the result: with limit 10, a
                        // result of 12 is flagged and 10 is not.
                        case "LT":
                            if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                            {
                                if (intNumvalue1 < decimal.Parse(strResult, NumberStyles.Any))
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                            {
                                if (intNumvalue1 < decimal.Parse(strResult, NumberStyles.Any))
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            break;
                        // Violation when NUMVALUE1 is strictly above the result: with limit 10, a
                        // result of 8 is flagged and 10 is not.
                        case "GT":
                            if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                            {
                                if (intNumvalue1 > decimal.Parse(strResult, NumberStyles.Any))
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                            {
                                if (intNumvalue1 > decimal.Parse(strResult, NumberStyles.Any))
                                {
                                    TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                    if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    }

                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            break;
                        // A numeric result never violates ISCONTAINED; the containment test runs
                        // only in the text branch.
                        case "ISCONTAINED":
                            TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                            TheResultList[iListIndex].VIOLTYPE = 0;
                            break;
                        // Compares the trimmed, upper-cased result with TEXTVALUE, so " ok "
                        // matches "OK". A mismatch raises the violation and reports TEXTVALUE.
                        case "MATCH":
                            if (strResult.Trim().ToUpper().CompareTo(strTextvalue.Trim().ToUpper()) != 0)
                            {
                                TheResultList[iListIndex].VIOLVALUE = strTextvalue;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // The inverse of MATCH: text that is equal after trimming and upper-casing
                        // is the violation.
                        case "NOTMATCH":
                            if (strResult.Trim().ToUpper().CompareTo(strTextvalue.Trim().ToUpper()) == 0)
                            {
                                TheResultList[iListIndex].VIOLVALUE = strTextvalue;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // The violation follows CheckInPickList returning true, which also happens
                        // when ANL_LIST has no row for the item's ACODE. The reported value is the
                        // result itself.
                        case "PICKLIST":
                            if(CheckInPickList( iListIndex ))
                            {
                                TheResultList[iListIndex].VIOLVALUE = strResult;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // Raises the violation when CheckInPickList returns false, which includes
                        // the case where that check threw and was caught.
                        case "NOTPICKLIST":
                            if( !CheckInPickList( iListIndex ))
                            {
                                TheResultList[iListIndex].VIOLVALUE = strResult;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // TEXTVALUE is upper-cased and split on single spaces, and the trimmed,
                        // upper-cased result must equal one item exactly. With TEXTVALUE "pos
                        // neg", a result of "Neg" matches and passes, while "trace" raises a
                        // violation reporting the result.
                        case "IMMLIST":
                            string[] strSA = strTextvalue.ToUpper().Split(new Char[] { ' ' }); //String Array to store the IMMLIST values.
                            bool isMatch = false; //isMatch represents whether Result matches any of the IMMLIST values.

                            for (int i = 0; i < strSA.Length; i++)
                            {
                                if (strSA[i].CompareTo(strResult.Trim().ToUpper()) == 0)
                                {
                                    isMatch = true;
                                    break;
                                }
                            }

                            if (isMatch)
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = strResult;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            break;
                        // The inverse of IMMLIST: a result found among the space-separated items,
                        // such as "NEG" in "pos neg", is the violation.
                        case "NOTIMMLIST":
                            strSA = strTextvalue.ToUpper().Split(new Char[] { ' ' }); //String Array to store the NOTIMMLIST values.

                            isMatch = false; //isMatch represents whether Result matches any of the NOTIMMLIST values.

                            for (int i = 0; i < strSA.Length; i++)
                            {
                                if (strSA[i].CompareTo(strResult.Trim().ToUpper()) == 0)
                                {
                                    isMatch = true;
                                    break;
                                }
                            }

                            if (!isMatch)
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = strResult;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            break;
                        // DISPLAY stores the result as VIOLVALUE with type 0, so the VIOLTYPE
                        // filter in the selection never picks this row. The value stays on the
                        // item only when this is the last spec row tested and no violating row is
                        // chosen.
                        case "DISPLAY":
                            TheResultList[iListIndex].VIOLVALUE = strResult;
                            TheResultList[iListIndex].VIOLTYPE = 0;
                            break;
                    }
                }
                else if (isResultTextValue)
                {
                    // Results with a '<' or '>' prefix. Only the four comparison types are handled
                    // here; any other spec type leaves the item with the values reset by the
                    // caller.
                    switch (strSpecType)
                    {
                        // LTE acts only on a '>' result. For example, '>12' against limit 10
                        // leaves strResultGTLT as "12", and 10 <= 12 raises a violation reporting
                        // 10. A '<' result is not tested.
                        case "LTE":
                            /*** 'CONTROL LIMIT' && ('CONTROL LIMIT' || 'WARNING LIMIT') is true ***/
                            if (strResult.Substring(0, 1) == ">")
                            {
                                strResultGTLT = strResult.Substring(1);

                                if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                    strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                                {
                                    if (intNumvalue1 <= decimal.Parse(strResultGTLT, NumberStyles.Any))
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                        if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster
                                                (strSpecName.Trim());
                                        }
                                        else
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                        }

                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                        TheResultList[iListIndex].VIOLTYPE = 0;
                                    }
                                }
                                else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                         strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                                {
                                    if (intNumvalue1 <= decimal.Parse(strResultGTLT, NumberStyles.Any))
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                        if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster
                                                (strSpecName.Trim());
                                        }
                                        else
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                        }
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                        TheResultList[iListIndex].VIOLTYPE = 0;
                                    }
                                }
                            }
                            break;
                        // LT is handled like LTE: only '>' results are tested, with the same
                        // at-or-below check of NUMVALUE1 against the number behind the prefix.
                        case "LT":
                            /*** 'CONTROL LIMIT' && ('CONTROL LIMIT' || 'WARNING LIMIT') is true ***/
                            if (strResult.Substring(0, 1) == ">")
                            {
                                strResultGTLT = strResult.Substring(1);

                                if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                    strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                                {
                                    if (intNumvalue1 <= decimal.Parse(strResultGTLT, NumberStyles.Any))
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                        if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster
                                                (strSpecName.Trim());
                                        }
                                        else
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                        }

                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                        TheResultList[iListIndex].VIOLTYPE = 0;
                                    }
                                }
                                else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                         strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                                {
                                    if (intNumvalue1 <= decimal.Parse(strResultGTLT, NumberStyles.Any))
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                        if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster
                                                (strSpecName.Trim());
                                        }
                                        else
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                        }

                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                        TheResultList[iListIndex].VIOLTYPE = 0;
                                    }
                                }
                            }
                            break;
                        // GTE acts only on a '<' result. For example, '<8' against limit 10 gives
                        // 10 >= 8 and a violation reporting 10. A '>' result is not tested.
                        case "GTE":
                            /*** 'CONTROL LIMIT' && ('CONTROL LIMIT' || 'WARNING LIMIT') is true ***/
                            if (strResult.Substring(0, 1) == "<")
                            {
                                strResultGTLT = strResult.Substring(1);

                                if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                    strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                                {
                                    if (intNumvalue1 >= decimal.Parse(strResultGTLT, NumberStyles.Any))
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                        if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster
                                                (strSpecName.Trim());
                                        }
                                        else
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                        }

                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                        TheResultList[iListIndex].VIOLTYPE = 0;
                                    }
                                }
                                else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                         strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                                {
                                    if (intNumvalue1 >= decimal.Parse(strResultGTLT, NumberStyles.Any))
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                        if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster
                                                (strSpecName.Trim());
                                        }
                                        else
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                        }

                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                        TheResultList[iListIndex].VIOLTYPE = 0;
                                    }
                                }
                            }
                            break;
                        // GT is handled like GTE: only '<' results are tested, with the same
                        // at-or-above check of NUMVALUE1 against the number behind the prefix.
                        case "GT":
                            /*** 'CONTROL LIMIT' && ('CONTROL LIMIT' || 'WARNING LIMIT') is true ***/
                            if (strResult.Substring(0, 1) == "<")
                            {
                                strResultGTLT = strResult.Substring(1);

                                if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0 ||
                                    strSpecName.CompareTo(SpecName.LWARN.ToString()) == 0)
                                {
                                    if (intNumvalue1 >= decimal.Parse(strResultGTLT, NumberStyles.Any))
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                        if (strSpecName.CompareTo(SpecName.LSPEC.ToString()) == 0)
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster
                                                (strSpecName.Trim());
                                        }
                                        else
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                        }

                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                        TheResultList[iListIndex].VIOLTYPE = 0;
                                    }
                                }
                                else if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0 ||
                                         strSpecName.CompareTo(SpecName.UWARN.ToString()) == 0)
                                {
                                    if (intNumvalue1 >= decimal.Parse(strResultGTLT, NumberStyles.Any))
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = intNumvalue1.ToString();
                                        if (strSpecName.CompareTo(SpecName.USPEC.ToString()) == 0)
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster
                                                (strSpecName.Trim());
                                        }
                                        else
                                        {
                                            TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                        }
                                    }
                                    else
                                    {
                                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                        TheResultList[iListIndex].VIOLTYPE = 0;
                                    }
                                }
                            }
                            break;

                    }
                }
                else
                {
                    // Text results. isTextSpecValue records whether TEXTVALUE itself parses as a
                    // number, and only ISCONTAINED consults it.
                    isTextSpecValue = true;
                    //To check if specvalue is numeric
                    if (!decimal.TryParse(strTextvalue, NumberStyles.Any, CultureInfo.InvariantCulture, out TextValue))
                    {
                        isTextSpecValue = false;
                    }

                    // Result value is of Text. SpecValues entered in TextValue
                    switch (strSpecType)
                    {
                        // A substring test that ignores case and surrounding spaces. A result of
                        // "ok" is contained in "NOT OK" and passes; "fail" raises a violation
                        // reporting TEXTVALUE. A numeric TEXTVALUE turns the check off.
                        case "ISCONTAINED":
                            if (isTextSpecValue == false)
                            {
                                if (!(strTextvalue.Trim().ToUpper().Contains(strResult.Trim().ToUpper())))
                                {
                                    TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                                    TheResultList[iListIndex].VIOLVALUE = strTextvalue;
                                }
                                else
                                {
                                    TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                    TheResultList[iListIndex].VIOLTYPE = 0;
                                }
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        case "MATCH":
                            /*** Raises a violation if Match condition is not satisfied ***/
                            if (strResult.Trim().ToUpper().CompareTo(strTextvalue.Trim().ToUpper()) != 0)
                            {
                                TheResultList[iListIndex].VIOLVALUE = strTextvalue;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        case "NOTMATCH":
                            /*** Raises a violation if Not Match condition is not satisfied ***/
                            if (strResult.Trim().ToUpper().CompareTo(strTextvalue.Trim().ToUpper()) == 0)
                            {
                                TheResultList[iListIndex].VIOLVALUE = strTextvalue;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // Same pick-list rule as in the numeric branch. The comparison and range
                        // types have no case here, so a text result leaves the reset values for
                        // those spec types.
                        case "PICKLIST":
                            if (CheckInPickList(iListIndex))
                            {
                                TheResultList[iListIndex].VIOLVALUE = strResult;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        case "NOTPICKLIST":
                            if (!CheckInPickList( iListIndex ))
                            {
                                TheResultList[iListIndex].VIOLVALUE = strResult;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            break;
                        // Same list rule as the numeric IMMLIST case. For example, a text result
                        // "TRACE" against "POS NEG" is not found and is a violation.
                        case "IMMLIST":
                            string[] strSA = strTextvalue.ToUpper().Split(new Char[] { ' ' }); //String Array to store the IMMLIST values.
                            bool isMatch = false; //isMatch represents whether Result matches any of the IMMLIST values.

                            for (int i = 0; i < strSA.Length; i++)
                            {
                                if (strSA[i].CompareTo(strResult.Trim().ToUpper()) == 0)
                                {
                                    isMatch = true;
                                    break;
                                }
                            }

                            if (isMatch)
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = strResult;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            break;
                        case "NOTIMMLIST":
                            strSA = strTextvalue.ToUpper().Split(new Char[] { ' ' }); //String Array to store the NOTIMMLIST values.
                            isMatch = false; //isMatch represents whether Result matches any of the NOTIMMLIST values.

                            for (int i = 0; i < strSA.Length; i++)
                            {
                                if (strSA[i].CompareTo(strResult.Trim().ToUpper()) == 0)
                                {
                                    isMatch = true;
                                    break;
                                }
                            }

                            if (!isMatch)
                            {
                                TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                                TheResultList[iListIndex].VIOLTYPE = 0;
                            }
                            else
                            {
                                TheResultList[iListIndex].VIOLVALUE = strResult;
                                TheResultList[iListIndex].VIOLTYPE = GetVoilationTypeFromSpecMaster(strSpecName.Trim());
                            }
                            break;
                        // Unlike the numeric branch, a text result under DISPLAY stores an empty
                        // VIOLVALUE.
                        case "DISPLAY":
                            TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                            TheResultList[iListIndex].VIOLTYPE = 0;
                            break;
                    }
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }

        }

        /// <summary>
        /// Validate whether string is integer
        /// </summary>
        public static bool IsNumeric(string stringToTest)
        {
            // Uses int.TryParse with default settings, so only whole numbers pass: "42" gives
            // true, while "12.5" and "" give false.
            int result;
            return int.TryParse(stringToTest, out result);
        }

        /// <summary>
        /// Fetch the violation type from SPECMASTER
        /// </summary>
        private int GetVoilationTypeFromSpecMaster(string strSpecname)
        {
            // Looks in the cached SPECMASTER table of SpecificationEngineDataRepository first. It
            // queries the database only when the cache is missing, empty or has no row for the
            // name.
            string strSql = string.Empty;
            try
            {
                object objViolType = null;
                DataRow[] dtViolType = null;

                if (SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository != null &&
                    SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository.Tables["SPECMASTER"] !=
                    null
                    && SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository.Tables["SPECMASTER"].
                        Rows.Count > 0)
                {
                    dtViolType =
                        SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository.Tables["SPECMASTER"].
                            Select("SPECNAME = '" + strSpecname.ToUpper() + "'");
                }

                if (dtViolType != null && dtViolType.Length > 0)
                {
                    objViolType = dtViolType[0]["VIOLTYPE"];
                }
                else
                {
                    // The name is upper-cased for both lookups, so "uspec" is searched as USPEC.
                    strSql = "SELECT VIOLTYPE FROM SPECMASTER WHERE SPECNAME = '" + DataFunctions.FixSingleQuotes4SQL(strSpecname.ToUpper()) + "'";
                    objViolType = theConnection.ExecuteScalar(CommandType.Text, strSql);
                }
                // Convert.ToInt32 turns a null from ExecuteScalar into 0, so a name missing from
                // both the cache and the database yields type 0, the same value stored for no
                // violation.
                return Convert.ToInt32(objViolType, CultureInfo.CurrentCulture);
            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
        }

        /// <summary>
        /// This method fetches the result spec for corresponding result using Objectid, analysis code and analytename.
        /// </summary>
        private DataSet GetResultSpec(string ObjectId, string Acode, string Analyte, string ResultSpec_ObjectType)
        {
            // Acode and Analyte pass through the DataFunctions helper up front, and ObjectId
            // passes through it inline. ResultSpec_ObjectType is only trimmed, so it must not be
            // null.
            Acode = DataFunctions.FixSingleQuotes4SQL(Acode);
            Analyte = DataFunctions.FixSingleQuotes4SQL(Analyte);
            DataSet dsResultSpec = null;
            string strSql = string.Empty;
            try
            {
                // An empty analyte drops the ANALYTENAME filter, so every spec row for that
                // analysis code and object comes back, for all analytes.
                if (Analyte.CompareTo("") == 0)
                {
                    strSql = "SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = '" + ResultSpec_ObjectType.Trim() + "' AND OBJECTID = '" + DataFunctions.FixSingleQuotes4SQL(ObjectId) + "' " +
                                "AND ANALYSISCODE='" + Acode + "'";
                }
                else
                {
                    strSql = "SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = '" + ResultSpec_ObjectType.Trim() + "' AND OBJECTID = '" + DataFunctions.FixSingleQuotes4SQL(ObjectId) + "' " +
                                "AND ANALYSISCODE='" + Acode + "' AND ANALYTENAME = '" + Analyte + "'";
                }
                // Callers read only the first table of the returned DataSet and check its row
                // count before use.
                dsResultSpec = theConnection.ExecuteDataSet(CommandType.Text, strSql);

            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }

            return dsResultSpec;
        }

        /// <summary>
        /// Method which gets the spec from spec master based on spec name
        /// </summary>
        private bool GetSpecMaster(string Specname)
        {
            // Returns true when the spec name exists in SPECMASTER, checking the cache first and
            // the database second. As side effects it sets strSpecType and copies PRIORITY and
            // SEVERITY onto the first row of ds_SpecName with this name. A second spec row with
            // the same name therefore gets no priority or severity.
            bool recordExist = false;
            string strSql = string.Empty;
            try
            {
                DataSet dsSpecTypeSeverity = null;
                DataRow[] drSpecMaster = null;
                if (SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository != null &&
                    SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository.Tables["SPECMASTER"] !=
                    null
                    && SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository.Tables["SPECMASTER"].
                        Rows.Count > 0)
                {
                    drSpecMaster =
                        SpecificationEngineDataRepository.Instance().TheSpecificationDataRepository.Tables["SPECMASTER"]
                            .Select("SPECNAME = '" + Specname + "'");
                }

                if (drSpecMaster != null && drSpecMaster.Length > 0)
                {
                    // ds_SpecName must already be set, and the filter matches SPECNAME only within
                    // the current spec table.
                    DataRow[] specRows = ds_SpecName.Tables[0].Select("SPECNAME = '" + Specname + "'");
                    if (specRows.Length > 0)
                    {
                        specRows[0]["PRIORITY"] = drSpecMaster[0]["PRIORITY"].ToString();
                        specRows[0]["SEVERITY"] = drSpecMaster[0]["SEVERITY"].ToString();
                        strSpecType = drSpecMaster[0]["SPECTYPE"].ToString();
                    }
                    recordExist = true;
                }
                else
                {
                    // Reached when the cache is absent, empty or lacks the name. The first row
                    // returned supplies the type, priority and severity, and no row means false.
                    strSql = "SELECT * FROM SPECMASTER WHERE SPECNAME = '" + DataFunctions.FixSingleQuotes4SQL(Specname) + "'";
                    dsSpecTypeSeverity = theConnection.ExecuteDataSet(CommandType.Text, strSql);
                    if (dsSpecTypeSeverity != null && dsSpecTypeSeverity.Tables[0].Rows.Count != 0)
                    {
                        DataRow[] specRows = ds_SpecName.Tables[0].Select("SPECNAME = '" + Specname + "'");
                        if (specRows.Length > 0)
                        {
                            specRows[0]["PRIORITY"] = dsSpecTypeSeverity.Tables[0].Rows[0]["PRIORITY"].ToString();
                            specRows[0]["SEVERITY"] = dsSpecTypeSeverity.Tables[0].Rows[0]["SEVERITY"].ToString();
                            strSpecType = dsSpecTypeSeverity.Tables[0].Rows[0]["SPECTYPE"].ToString();

                        }
                        recordExist = true;
                    }
                }
            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
            return recordExist;
        }

        /// <summary>
        /// Method which checks if the result is from picklist for corresponding ANLNAME from ANLLIST table
        /// </summary>
        private bool CheckInPickList( int ResultListindex )
        {
           // Reads RLT_TYPE, RLT2_TYPE and QUAL_TYPE for the item's ACODE from ANL_LIST. It
           // returns false only when a row exists and none of the three names a pick list
           // containing strResult, or when anything throws. It returns true when any of them
           // contains the result, and also when ANL_LIST has no row for the code.
           DataSet ds = null;
           string strSql = "SELECT RLT_TYPE,RLT2_TYPE,QUAL_TYPE FROM ANL_LIST WHERE ACODE = '" + DataFunctions.FixSingleQuotes4SQL( TheResultList[ ResultListindex ].ACODE ) + "'";
         
               try
               {
                   ds = this.theConnection.ExecuteDataSet(CommandType.Text, strSql);
                   if (ds.Tables[0].Rows.Count > 0)
                   {
                       string strRlttype = ds.Tables[0].Rows[0]["RLT_TYPE"].ToString();
                       string strRlt2type = ds.Tables[0].Rows[0]["RLT2_TYPE"].ToString();
                       string strQualtype = ds.Tables[0].Rows[0]["QUAL_TYPE"].ToString();
                       // The checks stop at the first type whose pick list contains the result,
                       // because && short-circuits once one negation is false.
                       if (!this.IsResultFromPickList(strRlttype)&&
                           !this.IsResultFromPickList(strRlt2type)&&
                           !this.IsResultFromPickList(strQualtype))
                       {
                           return false;
                       }
                   }
               }
               catch 
               {
                   // Any exception ends here as false, including the IndexOutOfRangeException that
                   // IsResultFromPickList rethrows for a type without a colon.
                   return false;
               }

               return true;
        }

        /// <summary>
        /// This method checks if the current result exists in the named pick list.
        /// </summary>
        /// <param name="PickListName">Result type in the form prefix:PickListName</param>
        private bool IsResultFromPickList(string PickListName)
        {
            // The type text is expected as prefix:name, and the pick-list name is the trimmed part
            // after the first colon, up to any second colon. For example, "PL: COLORS" and
            // "PL:COLORS:X" both name COLORS.
            string strSql = string.Empty;
            try
            {
                // A blank result or an empty type returns false without a query. strResult must
                // not be null here, because Trim is called on it.
                if (!string.IsNullOrEmpty(strResult.Trim()) && !string.IsNullOrEmpty(PickListName))
                {
                    // A text with no colon has no second element, so indexing [1] throws. The
                    // outer catch attaches LASTSQL, still empty at that point, and rethrows to
                    // CheckInPickList.
                    PickListName = PickListName.Split( new char[]{':'} )[1].Trim();
                    if (theConnection != null)
                    {
                        try
                        {
                            strSql = "SELECT PLITEM,PLNAME FROM PICKLISTS WHERE PLNAME ='" + DataFunctions.FixSingleQuotes4SQL(PickListName) + "' AND PLITEM = '" + DataFunctions.FixSingleQuotes4SQL(strResult.Trim()) + "'";
                            // ExecuteScalar gives null when no PICKLISTS row has this name and
                            // item, so only an existing row returns true.
                            if (theConnection.ExecuteScalar(CommandType.Text, strSql) == null)
                            {
                                return false;
                            }
                            return true;
                        }
                            catch 
                        {
                            // A failing query is reported as not found rather than thrown.
                            return false;
                        }
                    }
                    }
                return false;
            }
            catch (Exception Ex)
            {
                if (!Ex.Data.Contains("LASTSQL")) { Ex.Data.Add("LASTSQL", strSql); }
                else if (Ex.Data["LASTSQL"] == null) { Ex.Data["LASTSQL"] = strSql; }
                throw Ex;
            }
        }

        /// <summary>
        /// Validates the result at the given index against the specifications already loaded.
        /// </summary>
        private bool ValidateResult(int iListIndex)
        {
            // Overload used by ValidateSample(DataTable). It tests against the ds_SpecName already
            // set by that method instead of querying RESULTSPECS, and the same table is reused for
            // every result in the list.
            try
            {
                if (TheResultList[iListIndex].RESULT != null)
                {
                    /*** Validate ResultValue ***/
                    strResult = TheResultList[iListIndex].RESULT.ToString();
                    if ((strResult != null) && (strResult.Trim() != ""))
                    {
                        if (ds_SpecName != null && ds_SpecName.Tables[0].Rows.Count != 0 )
                        {
                            // Because the table is shared across results, the four columns are
                            // added only the first time; adding them again would throw a
                            // DuplicateNameException. Values written for one result stay in the
                            // rows until a later result overwrites them.
                            if (!ds_SpecName.Tables[0].Columns.Contains("VIOLVALUE"))
                            {
                                ds_SpecName.Tables[0].Columns.Add("VIOLVALUE");
                                ds_SpecName.Tables[0].Columns.Add("VIOLTYPE");
                                ds_SpecName.Tables[0].Columns.Add("PRIORITY");
                                ds_SpecName.Tables[0].Columns.Add("SEVERITY");
                            }

                            // Otherwise this loop matches the one in ValidateResult(int, string):
                            // clear the item, load the row's values, call GetSpecMaster and then
                            // ValidateSpecType, and copy the outcome back into the row.
                            foreach (DataRow dr in ds_SpecName.Tables[0].Rows)
                            {
                                TheResultList[iListIndex].VIOLVALUE = null;
                                TheResultList[iListIndex].VIOLTYPE = 0;

                                /*** Assigning empty values ***/
                                strSpecName = "";
                                strTextvalue = "";
                                intNumvalue1 = 0;
                                intNumvalue2 = 0;

                                /*** Fetch the related Specification data ***/
                                strTextvalue = dr["TEXTVALUE"].ToString();

                                decimal tvalue;
                                tvalue = 0;
                                //To neglect the textvalues in db throwing error on conversion
                                if (dr["NUMVALUE1"] != DBNull.Value && dr["NUMVALUE1"] != null && decimal.TryParse(Convert.ToString(dr["NUMVALUE1"]), out tvalue))
                                    intNumvalue1 = Convert.ToDecimal(dr["NUMVALUE1"], CultureInfo.CurrentCulture);

                                if (dr["NUMVALUE2"] != DBNull.Value && dr["NUMVALUE2"] != null && decimal.TryParse(Convert.ToString(dr["NUMVALUE2"]), out tvalue))
                                    intNumvalue2 = Convert.ToDecimal(dr["NUMVALUE2"], CultureInfo.CurrentCulture);

                                strSpecName = dr["SPECNAME"].ToString();

                                /*** Check for Spec Name and if Yes fetch the corresponding severity value is found ***/
                                if ((strSpecName != null) && (strSpecName != ""))
                                {
                                    if (GetSpecMaster(strSpecName))
                                    {
                                        ValidateSpecType(iListIndex);
                                    }
                                    /*** Update in DataTable the ViolType,ViolValue values ***/
                                    dr["VIOLVALUE"] = TheResultList[iListIndex].VIOLVALUE;
                                    dr["VIOLTYPE"] = TheResultList[iListIndex].VIOLTYPE;
                                }
                            }
                        }
                    }
                    else
                    {
                        // For a blank result, every spec row's VIOLTYPE is set to 0. This stops
                        // the selection below from picking up violations recorded for an earlier
                        // result in the shared table.
                        TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                        TheResultList[iListIndex].VIOLTYPE = 0;
                        if (!ds_SpecName.Tables[0].Columns.Contains("VIOLVALUE"))
                        {
                            ds_SpecName.Tables[0].Columns.Add("VIOLVALUE");
                            ds_SpecName.Tables[0].Columns.Add("VIOLTYPE");
                            ds_SpecName.Tables[0].Columns.Add("PRIORITY");
                            ds_SpecName.Tables[0].Columns.Add("SEVERITY");
                        }
                        foreach (DataRow dr in ds_SpecName.Tables[0].Rows)
                        {
                            dr["VIOLTYPE"] = 0;
                        }
                    }
                }
                else
                {
                    /*** Spec Validation for each ResultValue ***/
                    foreach (DataRow dr in ds_Result.Tables[0].Rows)
                    {
                        // Each RESULT row is tested against the shared spec table, and the item
                        // ends with the outcome for the last non-blank row.
                        strResult = (dr["RESULT"]).ToString();

                        if ((strResult != null) && (strResult.Trim() != ""))
                        {
                            if (ds_SpecName != null && ds_SpecName.Tables[0].Rows.Count != 0 )
                            {
                                if (!ds_SpecName.Tables[0].Columns.Contains("VIOLVALUE"))
                                {
                                    ds_SpecName.Tables[0].Columns.Add("VIOLVALUE");
                                    ds_SpecName.Tables[0].Columns.Add("VIOLTYPE");
                                    ds_SpecName.Tables[0].Columns.Add("PRIORITY");
                                    ds_SpecName.Tables[0].Columns.Add("SEVERITY");
                                }

                                foreach (DataRow specRow in ds_SpecName.Tables[0].Rows)
                                {
                                    TheResultList[iListIndex].VIOLVALUE = null;
                                    TheResultList[iListIndex].VIOLTYPE = 0;

                                    /*** Assigning empty values ***/
                                    strSpecName = "";
                                    strTextvalue = "";
                                    intNumvalue1 = 0;
                                    intNumvalue2 = 0;

                                    /*** Fetch the related Specification data ***/
                                    strTextvalue = specRow["TEXTVALUE"].ToString();

                                    decimal tvalue;
                                    tvalue = 0;
                                    //To neglect the textvalues in db throwing error on conversion
                                    if (specRow["NUMVALUE1"] != DBNull.Value && specRow["NUMVALUE1"] != null && decimal.TryParse(Convert.ToString(specRow["NUMVALUE1"]), out tvalue))
                                        intNumvalue1 = Convert.ToDecimal(specRow["NUMVALUE1"], CultureInfo.CurrentCulture);

                                    if (specRow["NUMVALUE2"] != DBNull.Value && specRow["NUMVALUE2"] != null && decimal.TryParse(Convert.ToString(specRow["NUMVALUE2"]), out tvalue))
                                        intNumvalue2 = Convert.ToDecimal(specRow["NUMVALUE2"], CultureInfo.CurrentCulture);

                                    strSpecName = specRow["SPECNAME"].ToString();


                                    /*** Check for Spec Name and if Yes fetch the corresponding severity value is found ***/
                                    if ((strSpecName != null) && (strSpecName != ""))
                                    {
                                        if (GetSpecMaster(strSpecName))
                                        {
                                            ValidateSpecType(iListIndex);
                                        }
                                        /*** Update in DataTable the ViolType,ViolValue values ***/
                                        specRow["VIOLVALUE"] = TheResultList[iListIndex].VIOLVALUE;
                                        specRow["VIOLTYPE"] = TheResultList[iListIndex].VIOLTYPE;
                                    }
                                }
                            }

                        }
                        else
                        {
                            TheResultList[iListIndex].VIOLVALUE = ""; //Blank Value to be stored in the TheResultList
                            TheResultList[iListIndex].VIOLTYPE = 0;
                        }
                    }
                }

                /* SPECS = Lwarn, LSpec, USpec, Uwarn, Target, Blank */

                if(ds_SpecName != null && ds_SpecName.Tables[0].Rows.Count != 0 )
                {
                    // Same selection as in ValidateResult(int, string): violating rows are taken
                    // in ascending PRIORITY order, ties are narrowed to H severity, and any tie
                    // left goes to GetVoilationType.
                    DataRow[] drSpecSeverity;
                    /*** Display only the highest severity of occurred events ***/
                    drSpecSeverity = ds_SpecName.Tables[0].Select("VIOLTYPE <> '0'", "PRIORITY ASC");
                    try
                    {

                        if (drSpecSeverity != null && drSpecSeverity.Length > 1)
                        {
                            // Same top-priority narrowing as above, over the violating rows
                            // only.
                            string strFilter = "VIOLTYPE <> '0' AND PRIORITY = " + drSpecSeverity[0]["PRIORITY"].ToString() + "";
                            drSpecSeverity = ds_SpecName.Tables[0].Select(strFilter);
                            if (drSpecSeverity.Length > 1)
                            {
                                // Same H-severity tie-break; an empty match keeps the rows of
                                // that priority.
                                strFilter = strFilter + " AND SEVERITY = '" + "H" + "'";
                                DataRow[] drHighSeverity = ds_SpecName.Tables[0].Select(strFilter);
                                if (drHighSeverity.Length > 0)
                                {
                                    drSpecSeverity = drHighSeverity;
                                }
                                if (drSpecSeverity.Length > 1)
                                {
                                    GetVoilationType(iListIndex, drSpecSeverity, strResult);
                                }
                                else
                                {
                                    /*** Store the farthest value for Spec and take out the corresponding SpecSeverity ***/
                                    TheResultList[iListIndex].VIOLVALUE = drSpecSeverity[0]["VIOLVALUE"].ToString();
                                    TheResultList[iListIndex].VIOLTYPE =
                                        Convert.ToInt32(drSpecSeverity[0]["VIOLTYPE"], CultureInfo.CurrentCulture);
                                    TheResultList[iListIndex].EnumSeverity =
                                        GetSeverityAsDatabase(drSpecSeverity[0]["SEVERITY"].ToString());
                                }
                            }
                            else
                            {
                                /*** Store the farthest value for Spec and take out the corresponding SpecSeverity ***/
                                TheResultList[iListIndex].VIOLVALUE = drSpecSeverity[0]["VIOLVALUE"].ToString();
                                TheResultList[iListIndex].VIOLTYPE = Convert.ToInt32(drSpecSeverity[0]["VIOLTYPE"], CultureInfo.CurrentCulture);
                                TheResultList[iListIndex].EnumSeverity =
                                    GetSeverityAsDatabase(drSpecSeverity[0]["SEVERITY"].ToString());
                            }
                        }
                        else if (drSpecSeverity.Length == 1)
                        {
                            /*** Store the farthest value for Spec and take out the corresponding SpecSeverity ***/
                            TheResultList[iListIndex].VIOLVALUE = drSpecSeverity[0]["VIOLVALUE"].ToString();
                            TheResultList[iListIndex].VIOLTYPE = Convert.ToInt32(drSpecSeverity[0]["VIOLTYPE"], CultureInfo.CurrentCulture);
                            TheResultList[iListIndex].EnumSeverity =
                                GetSeverityAsDatabase(drSpecSeverity[0]["SEVERITY"].ToString());
                        }
                    }
                    catch
                    {
                        throw;
                    }

                }

                return true;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion
    }
}
