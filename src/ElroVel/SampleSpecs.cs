/*
 * Stores and reads sample-level specifications in the RESULTSPECS table, then hands validation to
 * ValidateSampleSpecs; Spec is the row object that both this class and SpecMaster fill.
 * SampleSpecs keeps its own connection field, set by the connection constructor, and each database
 * method checks that field and the inherited Use_62_Platform flag. AddSpecs writes each entry of
 * TheSpecs.TheSpecList, and LoadSpecs appends entries built from RESULTSPECS rows joined by name
 * to SPECMASTER. Each of them, like both Validate overloads, sets the connection field to null
 * when it finishes, so later AddSpecs or LoadSpecs calls on the same instance find no connection
 * and do nothing. Failures are rethrown with the SQL text stored under the "LASTSQL" key of the
 * exception's Data.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Globalization;


namespace ElroVel
{
    public class SampleSpecs : SpecEngine
    {
        /// <summary>
        /// Results list handed to ValidateSampleSpecs by both Validate overloads; both constructors
        /// create it empty, so it is not null unless TheResultList is set to null.
        /// </summary>
        private List<Result> theResultList;
        /// <summary>
        /// Kept apart from the private connection held by SpecEngine; this is the copy that
        /// AddSpecs, LoadSpecs and Validate use, and each of them clears it on exit.
        /// </summary>
        private Database theConnection;

        public List<Result> TheResultList
        {
            get { return theResultList; }
            set { theResultList = value; }
        }
        public Database TheConnection
        {
            get { return theConnection; }
            set { theConnection = value; }
        }

        /// <summary>
        /// Passes the connection to SpecEngine, which reads the USE_62_PLATFORM option at once,
        /// then keeps the reference for this class's own queries.
        /// </summary>
        public SampleSpecs(Database theConnection)
            : base(theConnection)
        {
            this.TheConnection = theConnection;
            theResultList = new List<Result>();
        }

        /// <summary>
        /// Without a connection the base platform check never runs, so Use_62_Platform stays true
        /// and theConnection stays null: AddSpecs returns false and LoadSpecs does nothing.
        /// </summary>
        public SampleSpecs()
        {
            theResultList = new List<Result>();
        }

        /// <summary>
        /// Inserts one RESULTSPECS row per entry in TheSpecs.TheSpecList, with OBJECTTYPE fixed to
        /// 'SAMPLE', and opens no transaction of its own. Returns true after the loop, even for an
        /// empty list, and false when the platform flag is off or no connection is held.
        /// </summary>
        public override bool AddSpecs()
        {
            // Declared outside the try so both catch blocks can record the statement that was
            // being built or run when the failure happened.
            string strSql = "";

            try
            {
                if (Use_62_Platform)
                {
                    if (theConnection != null)
                    {
                        try
                        {
                            for (int specIdx = 0; specIdx < TheSpecs.TheSpecList.Count; specIdx++)
                            {

                                // Reset for each entry; if the third entry fails, LASTSQL holds
                                // the statement built for the third entry.
                                strSql = "";
                                // A null TextValue selects the nine-column statement, which leaves
                                // TEXTVALUE out of the insert; any non-null value, including an
                                // empty string, uses the ten-column form.
                                if (TheSpecs.TheSpecList[specIdx].TextValue == null)
                                {
                                    // Placeholders are built with BuildParameterName from the same
                                    // bare names that AddInParameter binds below.
                                    strSql = "INSERT INTO RESULTSPECS " +
                                            "(OBJECTTYPE, OBJECTID, SPECNAME, ANALYSISCODE, ANALYTENAME, " +
                                            "RESULTPART, NUMVALUE1, NUMVALUE2,HSEC) VALUES " +
                                            "('" + "SAMPLE" + "'," + theConnection.BuildParameterName("OBJECTID") + "," + theConnection.BuildParameterName("SPECNAME") + "," +
                                            theConnection.BuildParameterName("ANALYSISCODE") + "," + theConnection.BuildParameterName("ANALYTENAME") + "," +
                                            theConnection.BuildParameterName("RESULTPART") + "," + theConnection.BuildParameterName("NUMVALUE1") + "," +
                                            theConnection.BuildParameterName("NUMVALUE2") +
                                            "," + theConnection.BuildParameterName("HSEC") + ")";
                                }
                                else
                                {
                                    strSql = "INSERT INTO RESULTSPECS " +
                                            "(OBJECTTYPE, OBJECTID, SPECNAME, ANALYSISCODE, ANALYTENAME, " +
                                            "RESULTPART, NUMVALUE1, NUMVALUE2, TEXTVALUE, HSEC) VALUES " +
                                            "('" + "SAMPLE" + "'," + theConnection.BuildParameterName("OBJECTID") + "," + theConnection.BuildParameterName("SPECNAME") + "," +
                                            theConnection.BuildParameterName("ANALYSISCODE") + "," + theConnection.BuildParameterName("ANALYTENAME") + "," +
                                            theConnection.BuildParameterName("RESULTPART") + "," + theConnection.BuildParameterName("NUMVALUE1") + "," +
                                            theConnection.BuildParameterName("NUMVALUE2") + "," + theConnection.BuildParameterName("TEXTVALUE") + "," +
                                            theConnection.BuildParameterName("HSEC") + ")";
                                }
                                using (DbCommand cmd = theConnection.GetSqlStringCommand(strSql))
                                {
                                    // Null strings are bound as empty strings, so the string
                                    // columns of an inserted row never receive NULL from this
                                    // method.
                                    theConnection.AddInParameter(cmd, "OBJECTID", DbType.String, TheSpecs.TheSpecList[specIdx].ObjectID ?? string.Empty);
                                    theConnection.AddInParameter(cmd, "SPECNAME", DbType.String, TheSpecs.TheSpecList[specIdx].SpecName ?? string.Empty);
                                    theConnection.AddInParameter(cmd, "ANALYSISCODE", DbType.String, TheSpecs.TheSpecList[specIdx].Acode ?? string.Empty);
                                    theConnection.AddInParameter(cmd, "ANALYTENAME", DbType.String, TheSpecs.TheSpecList[specIdx].AnlName ?? string.Empty);
                                    theConnection.AddInParameter(cmd, "RESULTPART", DbType.String, TheSpecs.TheSpecList[specIdx].ResultPart ?? string.Empty);
                                    theConnection.AddInParameter(cmd, "NUMVALUE1", DbType.Decimal, TheSpecs.TheSpecList[specIdx].NumValue1);
                                    theConnection.AddInParameter(cmd, "NUMVALUE2", DbType.Decimal, TheSpecs.TheSpecList[specIdx].NumValue2);
                                    // Must mirror the choice made at the top of the loop:
                                    // TEXTVALUE is bound only when the statement contains its
                                    // placeholder.
                                    if (TheSpecs.TheSpecList[specIdx].TextValue != null)
                                    {
                                        theConnection.AddInParameter(cmd, "TEXTVALUE", DbType.String, TheSpecs.TheSpecList[specIdx].TextValue);
                                    }
                                    theConnection.AddInParameter(cmd, "HSEC", DbType.Int32, TheSpecs.TheSpecList[specIdx].HSec);
                                    theConnection.ExecuteNonQuery(cmd);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // LASTSQL is added when absent and filled only when present but null,
                            // so a value already set deeper in the call chain is kept.
                            if (!ex.Data.Contains("LASTSQL"))
                            {
                                ex.Data.Add("LASTSQL", strSql);
                            }
                            else
                                if (ex.Data["LASTSQL"] == null)
                                {
                                    ex.Data["LASTSQL"] = strSql;
                                }
                            throw ex;
                        }
                        finally
                        {
                            // After this, a second AddSpecs on the same instance returns false.
                            if (theConnection != null)
                            {
                                theConnection = null;
                            }
                        }
                        return true;
                    }
                }
                return false;
            }
            catch (Exception lwEx)
            {
                // When the inner catch has already set LASTSQL, this block leaves it unchanged and
                // rethrows.
                if (!lwEx.Data.Contains("LASTSQL"))
                {
                    lwEx.Data.Add("LASTSQL", strSql);
                }
                else
                    if (lwEx.Data["LASTSQL"] == null)
                    {
                        lwEx.Data["LASTSQL"] = strSql;
                    }
                throw lwEx;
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
        /// Appends to TheSpecs.TheSpecList one Spec per RESULTSPECS row whose OBJECTTYPE is
        /// 'SAMPLE', filled in from SPECMASTER; existing list entries are kept. Does nothing when
        /// the platform flag is off or no connection is held.
        /// </summary>
        public override void LoadSpecs()
        {
            if (Use_62_Platform)
            {
                if (theConnection != null)
                {
                    // Reads every sample spec, not only those for one object; the ObjectID, ACode
                    // and other SpecEngine fields are not used as filters.
                    string strSql = "SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'SAMPLE'";
                    try
                    {
                        // Rows are loaded into a DataSet before the loop, and one extra SPECMASTER
                        // query runs per row, so 50 sample specs mean 51 queries.
                        foreach (DataRow dr in theConnection.ExecuteDataSet(CommandType.Text, strSql).Tables[0].Rows)
                        {
                            Spec tempSpec = new Spec();
                            try
                            {
                                tempSpec.ResultPart = dr["RESULTPART"].ToString();
                                // Parsed from the column's string form with the current culture; a
                                // NULL column gives an empty string, which makes Convert.ToDecimal
                                // throw FormatException, tagged below and rethrown.
                                tempSpec.NumValue1 = Convert.ToDecimal(dr["NUMVALUE1"].ToString(), CultureInfo.CurrentCulture);

                                // Unlike NumValue1, a NUMVALUE2 that is NULL or not parseable
                                // becomes zero instead of stopping the load.
                                try
                                {
                                    tempSpec.NumValue2 = Convert.ToDecimal(dr["NUMVALUE2"].ToString(), CultureInfo.CurrentCulture);
                                }
                                catch (FormatException)
                                {
                                    tempSpec.NumValue2 = decimal.Zero;
                                }

                                // A NULL TEXTVALUE is read back as an empty string, not null, so
                                // passing a loaded spec to AddSpecs takes the TEXTVALUE branch.
                                tempSpec.TextValue = dr["TEXTVALUE"].ToString();
                                // HSEC must hold an integer; NULL fails the same way as NUMVALUE1.
                                tempSpec.HSec = Convert.ToInt32(dr["HSEC"].ToString(), CultureInfo.CurrentCulture);
                                tempSpec.SpecDataType = null;

                                tempSpec.ObjectID = dr["OBJECTID"].ToString();
                                tempSpec.SpecName = dr["SPECNAME"].ToString();
                                tempSpec.Acode = dr["ANALYSISCODE"].ToString();
                                // The AnlName setter passes the value through
                                // DataFunctions.FixSingleQuotes4SQL before storing it.
                                tempSpec.AnlName = dr["ANALYTENAME"].ToString(); 

                            }
                            catch (Exception ex)
                            {
                                // Errors while mapping a row are tagged with the RESULTSPECS
                                // query.
                                if (!ex.Data.Contains("LASTSQL"))
                                {
                                    ex.Data.Add("LASTSQL", strSql);
                                }
                                else
                                    if (ex.Data["LASTSQL"] == null)
                                    {
                                        ex.Data["LASTSQL"] = strSql;
                                    }
                                throw ex;

                            }

                            // Looks up the row's SPECNAME through a bound parameter, one query per
                            // RESULTSPECS row.
                            string strSql2 = "SELECT * FROM SPECMASTER WHERE SPECNAME = " + theConnection.BuildParameterName("SPECNAME");
                            try
                            {
                                using (DbCommand cmd = theConnection.GetSqlStringCommand(strSql2))
                                {
                                    // Binds the raw column text rather than tempSpec.SpecName,
                                    // though both are read from the same column.
                                    theConnection.AddInParameter(cmd, "SPECNAME", DbType.String, dr["SPECNAME"].ToString());
                                    using (DataTable dt = theConnection.ExecuteDataSet(cmd).Tables[0])
                                    {
                                        // Only the first matching SPECMASTER row is used; with no
                                        // match the four master fields keep their defaults, null
                                        // strings and a Priority of 0.
                                        if (dt.Rows.Count > 0)
                                        {
                                            tempSpec.SpecType = dt.Rows[0]["SPECTYPE"].ToString();
                                            tempSpec.UIDesc = dt.Rows[0]["UIDESCRIPTION"].ToString();
                                            // Converts the column object directly, unlike the
                                            // string-based parsing above; a NULL PRIORITY makes
                                            // Convert.ToInt32 throw InvalidCastException.
                                            tempSpec.Priority = Convert.ToInt32(dt.Rows[0]["PRIORITY"], CultureInfo.CurrentCulture);
                                            tempSpec.Severity = dt.Rows[0]["SEVERITY"].ToString();
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Tagged with the SPECMASTER query; the outer catch then finds
                                // LASTSQL already set and keeps it, so a failure here reports
                                // strSql2, not the RESULTSPECS query.
                                if (!ex.Data.Contains("LASTSQL"))
                                {
                                    ex.Data.Add("LASTSQL", strSql2);
                                }
                                else
                                    if (ex.Data["LASTSQL"] == null)
                                    {
                                        ex.Data["LASTSQL"] = strSql2;
                                    }
                                throw ex;

                            }
                            // Added only after both steps succeed, so a failure leaves the earlier
                            // rows in the list but never a half-built entry.
                            TheSpecs.TheSpecList.Add(tempSpec);
                        }
                        return;
                    }
                    catch (Exception ex)
                    {
                        if (!ex.Data.Contains("LASTSQL"))
                        {
                            ex.Data.Add("LASTSQL", strSql);
                        }
                        else
                            if (ex.Data["LASTSQL"] == null)
                            {
                                ex.Data["LASTSQL"] = strSql;
                            }
                        throw ex;
                    }
                    finally
                    {
                        // Cleared on every exit, so a second LoadSpecs call on this instance does
                        // nothing.
                        if (theConnection != null)
                        {
                            theConnection = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs sample validation on the supplied table through ValidateSampleSpecs, passing it
        /// this object's connection and TheResultList. When the platform flag is off nothing is
        /// checked and true is returned.
        /// </summary>
        public override bool Validate(DataTable dtSpecs)
        {
            try
            {
                if (Use_62_Platform)
                {
                    // Receives whatever the connection field holds now; after AddSpecs or
                    // LoadSpecs has run it is already null.
                    ValidateSampleSpecs vs = new ValidateSampleSpecs(theConnection);
                    vs.TheResultList = this.TheResultList;
                    return vs.ValidateSample(dtSpecs);
                }
            }
            catch (Exception lwEx)
            {
                throw lwEx;
            }
            finally
            {
                // Clears the connection even on success, so a further Validate call passes null to
                // ValidateSampleSpecs.
                if (theConnection != null)
                {
                    theConnection = null;
                }
            }
            return true;
        }
        /// <summary>
        /// Follows the same flow as the overload above, but calls ValidateSample with no table.
        /// </summary>
        public override bool Validate()
        {
            try
            {
                if (Use_62_Platform)
                {
                    ValidateSampleSpecs vs = new ValidateSampleSpecs(theConnection);
                    vs.TheResultList = this.TheResultList;
                    return vs.ValidateSample();
                }
            }
            catch (Exception lwEx)
            {
                throw lwEx;
            }
            finally
            {
                if (theConnection != null)
                {
                    theConnection = null;
                }
            }
            return true;
        }        
    }

    /// <summary>
    /// Row object for one specification, carrying both the RESULTSPECS columns (ObjectID,
    /// ResultPart, NumValue1, NumValue2, TextValue, HSec) and the SPECMASTER columns (SpecType,
    /// UIDesc, Priority, Severity, SpecMasterVIOLTYPE); SampleSpecs.LoadSpecs joins the two by
    /// SpecName.
    /// </summary>
    public class Spec
    {
        private Database theConnection;
        private string specName;
        private string specType;
        private string uIDesc;
        private int priority;
        private string severity;
        private int hSec;
        private string acCode;
        private string anlName;
        private string objectID;
        private string resultPart;
        /// <summary>
        /// Decimals start at 0 when not set, and AddSpecs binds them as they are.
        /// </summary>
        private decimal numValue1;
        private decimal numValue2;
        private string textValue;
        private string sampleno;
        /// <summary>
        /// SampleSpecs.LoadSpecs sets this to null explicitly.
        /// </summary>
        private Type specDataType;
        private int specMasterVIOLTYPE;
        public Database TheConnection
        {
            get { return theConnection; }
            set { theConnection = value; }
        }
        public string SpecName
        {
            get { return specName; }
            set { specName = value; }
        }
        public string SpecType
        {
            get { return specType; }
            set { specType = value; }
        }
        public string UIDesc
        {
            get { return uIDesc; }
            set { uIDesc = value; }
        }
        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }
        public string Severity
        {
            get { return severity; }
            set { severity = value; }
        }
        public int HSec
        {
            get { return hSec; }
            set { hSec = value; }
        }
        public string Acode
        {
            get { return acCode; }
            set { acCode = value; }
        }
        /// <summary>
        /// Both accessors pass the value through DataFunctions helpers, so the stored field holds
        /// the setter's output rather than the raw assigned value.
        /// </summary>
        public string AnlName
       {
            get {return  DataFunctions.RemoveSingleQuotesReplace4SQL(anlName); }
            set { anlName = DataFunctions.FixSingleQuotes4SQL(value); }
        }
        public string ObjectID
        {
            get { return objectID; }
            set { objectID = value; }
        }
        public string ResultPart
        {
            get { return resultPart; }
            set { resultPart = value; }
        }
        public decimal NumValue1
        {
            get { return numValue1; }
            set { numValue1 = value; }
        }
        public decimal NumValue2
        {
            get { return numValue2; }
            set { numValue2 = value; }
        }
        public string TextValue
        {
            get { return textValue; }
            set { textValue = value; }
        }
        public string Sampleno
        {
            get { return sampleno; }
            set { sampleno = value; }
        }
        public Type SpecDataType
        {
            get { return specDataType; }
            set { specDataType = value; }
        }
        /// <summary>
        /// Separate from SpecMasterVIOLTYPE, which is the property SpecMaster reads and writes for
        /// the VIOLTYPE column.
        /// </summary>
        public int VIOLTYPE
        {
            get; set;
        }
        public int SpecMasterVIOLTYPE
        {
            get { return specMasterVIOLTYPE; }
            set { specMasterVIOLTYPE = value; }
        }
    }
    
}
