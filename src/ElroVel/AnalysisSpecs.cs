/*
 * Copies in-memory analysis specs to and from the RESULTSPECS table, tagging each row with the
 * object type 'ANALYSIS', and hands a result list to a validator. AddSpecs turns each entry of the
 * inherited TheSpecs.TheSpecList into one INSERT. ResultSpecs fills that list from RLTSPECS rows
 * whose LOCCODE starts with "&" and then calls AddSpecs. LoadSpecs reads every 'ANALYSIS' row
 * back, adds details from the matching SPECMASTER row and appends each spec to the same list.
 * AddSpecs, LoadSpecs and Validate each set the connection to null when they finish, so an
 * instance serves one database operation unless TheConnection is assigned again.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Microsoft.Practices.EnterpriseLibrary.Data;

#endregion

namespace ElroVel
{
    /// <summary>
    /// This object handles loading the Analysis portion of a specification facilitating current
    /// work for analytical results.
    /// </summary>
    public class AnalysisSpecs : SpecEngine
    {
        /// <summary>
        /// Results handed by reference to the validator in Validate; the list starts empty and is
        /// replaced as a whole through TheResultList.
        /// </summary>
        private List<Result> theResultList;
        /// <summary>
        /// Connection used by every query in this class. It is null after the parameterless
        /// constructor and after any AddSpecs, LoadSpecs or Validate call, and while it is null
        /// AddSpecs returns false and LoadSpecs does nothing.
        /// </summary>
        private Database theConnection;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the AnalysisSpecs class;
        /// </summary>
        /// <param name="theConnection"></param>
        public AnalysisSpecs(Database theConnection)
            : base(theConnection)
        {
            // The methods here read only this field, so the connection has to be stored here as
            // well as being handed to the base constructor.
            this.TheConnection = theConnection;
            this.theResultList = new List<Result>();
        }

        /// <summary>
        /// Initializes a new instance of the AnalysisSpecs class;
        /// </summary>
        public AnalysisSpecs()
        {
            // No connection is set, so TheConnection must be assigned before AddSpecs or LoadSpecs
            // can reach the database.
            this.theResultList = new List<Result>();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the List of results to work on
        /// </summary>
        public List<Result> TheResultList
        {
            get { return this.theResultList; }
            // The setter keeps the caller's list itself, so results the caller adds later are
            // still seen by Validate.
            set { this.theResultList = value; }
        }

        /// <summary>
        /// Gets or sets the database connection
        /// </summary>
        public Database TheConnection
        {
            get { return this.theConnection; }
            // Assigning a connection again is the way to reuse an instance after an earlier
            // operation cleared the field.
            set { this.theConnection = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method writes related specification loaded into memory to
        /// the database.
        /// </summary>
        /// <returns>True if the operation was successful.  False if not successful.
        /// An exception it is thrown if the connection to the data store has not
        /// been made.</returns>
        public override bool AddSpecs()
        {
            // Declared outside both try blocks so that either catch can attach the statement that
            // was being built or run when the failure happened.
            string sql = string.Empty;

            try
            {
                // When Use_62_Platform is false, nothing is written and the method returns false.
                if (Use_62_Platform)
                {
                    // With no connection, control falls through to the return false after this
                    // block, and the spec list is not touched.
                    if (theConnection != null)
                    {
                        try
                        {
                            // One INSERT is built and run per spec. If a statement fails, the loop
                            // stops at that spec, and statements already executed are not undone
                            // here. An empty list writes nothing and returns true.
                            for (int i = 0; i < this.TheSpecs.TheSpecList.Count; i++)
                            {
                                // Reset so that a failure before the next statement is built is
                                // not tagged with the previous spec's statement.
                                sql = string.Empty;

                                // A null TextValue selects the INSERT without a TEXTVALUE column;
                                // any non-null value, including an empty string, takes the other
                                // branch.
                                if (this.TheSpecs.TheSpecList[i].TextValue == null)
                                {
                                    // The match ignores case because both sides are upper-cased;
                                    // for example, a connection string containing provider=msdaora
                                    // matches.
                                    if(this.theConnection.ConnectionStringWithoutCredentials.ToUpper().Contains("Provider=Msdaora".ToUpper()))
                                    {
                                        if(this.TheSpecs.TheSpecList[i].ResultPart == null)
                                        {
                                            // Only for that provider, a null ResultPart becomes a
                                            // single space, so ' ' is inserted instead of the
                                            // empty string that FixSingleQuotes4SQL returns for
                                            // null. The spec itself is changed and keeps the space
                                            // after this call.
                                            this.TheSpecs.TheSpecList[i].ResultPart = " ";
                                        }
                                    }
                                    // Strings pass through FixSingleQuotes4SQL, which doubles each
                                    // single quote (O'Brien becomes O''Brien) and turns null into
                                    // an empty string. The decimals use the invariant culture, so
                                    // 12.5 is written with a dot whatever the current culture.
                                    // HSec is concatenated as it is.
                                    sql = "INSERT INTO RESULTSPECS (OBJECTTYPE, OBJECTID, SPECNAME, ANALYSISCODE, ANALYTENAME, RESULTPART, NUMVALUE1, NUMVALUE2,HSEC) VALUES ('ANALYSIS','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].ObjectID) + "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].SpecName) +
                                          "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].Acode) +
                                          "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].AnlName) +
                                          "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].ResultPart) +
                                          "','" + this.TheSpecs.TheSpecList[i].NumValue1.ToString(CultureInfo.InvariantCulture) + "','" +
                                          this.TheSpecs.TheSpecList[i].NumValue2.ToString(CultureInfo.InvariantCulture) + "','" + this.TheSpecs.TheSpecList[i].HSec + "')";
                                }
                                else
                                {
                                    // Same provider rule as in the branch above; each branch
                                    // applies it before building its own statement.
                                    if(this.theConnection.ConnectionStringWithoutCredentials.ToUpper().Contains("Provider=Msdaora".ToUpper()))
                                    {
                                        if(this.TheSpecs.TheSpecList[i].ResultPart == null)
                                        {
                                            this.TheSpecs.TheSpecList[i].ResultPart = " ";
                                        }
                                    }
                                    // Same statement as the other branch, with TEXTVALUE added
                                    // before HSEC and quoted like the other strings.
                                    sql = "INSERT INTO RESULTSPECS (OBJECTTYPE, OBJECTID, SPECNAME, ANALYSISCODE, ANALYTENAME, RESULTPART, NUMVALUE1, NUMVALUE2, TEXTVALUE, HSEC) VALUES ('ANALYSIS','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].ObjectID) + "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].SpecName) +
                                         "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].Acode) +
                                         "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].AnlName) +
                                         "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].ResultPart) +
                                         "','" + this.TheSpecs.TheSpecList[i].NumValue1.ToString(CultureInfo.InvariantCulture) + "','" +
                                         this.TheSpecs.TheSpecList[i].NumValue2.ToString(CultureInfo.InvariantCulture) + "','" +
                                                 DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].TextValue) +
                                                 "','" + this.TheSpecs.TheSpecList[i].HSec + "')";
                                }
                                    // Runs this spec's statement before the loop builds the next
                                    // one.
                                    theConnection.ExecuteNonQuery(CommandType.Text, sql);
                            }
                        }
                        catch (Exception exception)
                        {
                            // The statement is stored only when the exception has no LASTSQL entry
                            // or a null one, so a value set deeper in the call chain is kept.
                            if (!exception.Data.Contains("LASTSQL"))
                            {
                                exception.Data.Add("LASTSQL", sql);
                            }
                            else if(exception.Data["LASTSQL"] == null)
                            {
                                exception.Data["LASTSQL"] = sql;
                            }
                            // After tagging, the exception goes to the outer catch, which finds
                            // LASTSQL already set and leaves it alone.
                            throw exception;
                        }
                        // Reached only after every spec in the list has been inserted.
                        return true;
                    }
                }
                else
                {
                    return false;
                }
                // Reached when Use_62_Platform is true but the connection is null.
                return false;
            }
            catch (Exception exception)
            {
                // Catches failures outside the inner try, such as reading Use_62_Platform, as well
                // as exceptions passed on by the inner catch; those already carry LASTSQL and keep
                // it.
                if (!exception.Data.Contains("LASTSQL"))
                {
                    exception.Data.Add("LASTSQL", sql);
                }
                else if(exception.Data["LASTSQL"] == null)
                {
                    exception.Data["LASTSQL"] = sql;
                }
                throw exception;
            }
            finally
            {
                // Runs on success, on a false return and on failure alike, so the instance has no
                // connection after this call.
                if (theConnection != null)
                {
                    theConnection = null;
                }
            }
        }

        /// <summary>
        /// This method reads needed specification loaded into memory from
        /// the database.
        /// </summary>
        public override void LoadSpecs()
        {
            // Holds the RESULTSPECS query for the outer catch.
            string sql = string.Empty;
            // Holds the current SPECMASTER lookup so that its catch can report the statement for
            // the spec name that failed.
            string sqlLocal = string.Empty;

            // If Use_62_Platform is false or the connection is null, the method returns without
            // reading anything and without signalling it.
            if (Use_62_Platform)
            {
                if (theConnection != null)
                {

                    // Fetches every analysis-type row; no other filter is applied.
                    sql = "SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'ANALYSIS'";
                    try
                    {
                        using (DataTable dt = theConnection.ExecuteDataSet(CommandType.Text, sql).Tables[0])
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                Spec spec = new Spec();

                                // Each row is converted field by field. Any failure here ends the
                                // whole load, and specs from earlier rows stay in the list.
                                try
                                {
                                    spec.ResultPart = dr["RESULTPART"].ToString();
                                    // A NUMVALUE1 that is DBNull converts to an empty string,
                                    // which makes Convert.ToDecimal throw FormatException and
                                    // stops the load.
                                    spec.NumValue1 = Convert.ToDecimal(dr["NUMVALUE1"].ToString(), CultureInfo.CurrentCulture);
                                    try
                                    {
                                        // Unlike NUMVALUE1, an unparseable NUMVALUE2 falls back to
                                        // 0. For example, a DBNull column gives an empty string,
                                        // Convert.ToDecimal throws FormatException, and the catch
                                        // below sets the value to 0.
                                        spec.NumValue2 = Convert.ToDecimal(dr["NUMVALUE2"].ToString(), CultureInfo.CurrentCulture);
                                    }
                                    catch (FormatException)
                                    {
                                        spec.NumValue2 = Convert.ToDecimal(0);
                                    }
                                    // A DBNull TEXTVALUE becomes an empty string, not null, so a
                                    // reloaded spec passed back to AddSpecs would take the branch
                                    // that writes TEXTVALUE.
                                    spec.TextValue = dr["TEXTVALUE"].ToString();
                                    // HSec has no fallback: an empty or non-numeric value throws
                                    // and ends the load.
                                    spec.HSec = Convert.ToInt32(dr["HSEC"].ToString(), CultureInfo.CurrentCulture);
                                    spec.SpecDataType = null;

                                    spec.ObjectID = dr["OBJECTID"].ToString();
                                    spec.SpecName = dr["SPECNAME"].ToString();
                                    spec.Acode = dr["ANALYSISCODE"].ToString();
                                    spec.AnlName = dr["ANALYTENAME"].ToString();
                                }
                                catch (Exception exception)
                                {
                                    throw exception;
                                }
                                // Looks up the spec's master record by name, doubling quotes in
                                // the name the same way AddSpecs does.
                                sqlLocal = "SELECT * FROM SPECMASTER WHERE SPECNAME = '" + DataFunctions.FixSingleQuotes4SQL(dr["SpecName"].ToString()) + "'";

                                DataTable dtMaster = null;
                                try
                                {
                                    using (dtMaster = theConnection.ExecuteDataSet(CommandType.Text, sqlLocal).Tables[0])
                                    {
                                        // Only the first matching row is used. When there is none,
                                        // SpecType, UIDesc, Priority and Severity keep whatever a
                                        // new Spec holds.
                                        if (dtMaster.Rows.Count > 0)
                                        {
                                            spec.SpecType = dtMaster.Rows[0]["SPECTYPE"].ToString();
                                            spec.UIDesc = dtMaster.Rows[0]["UIDESCRIPTION"].ToString();
                                            spec.Priority = Convert.ToInt32(dtMaster.Rows[0]["PRIORITY"], CultureInfo.CurrentCulture);
                                            spec.Severity = dtMaster.Rows[0]["SEVERITY"].ToString();
                                        }
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // Records the SPECMASTER query. Because the key is then set,
                                    // the outer catch keeps this value instead of the RESULTSPECS
                                    // query.
                                    if (!exception.Data.Contains("LASTSQL"))
                                    {
                                        exception.Data.Add("LASTSQL", sqlLocal);
                                    }
                                    else if(exception.Data["LASTSQL"] == null)
                                    {
                                        exception.Data["LASTSQL"] = sqlLocal;
                                    }
                                    throw exception;
                                }

                                // Appended to the existing list without clearing it, so specs
                                // already in TheSpecs are kept.
                                TheSpecs.TheSpecList.Add(spec);
                            }

                        }
                    }
                    catch (Exception exception)
                    {
                        // Tags failures of the RESULTSPECS query, or of row conversion, with that
                        // query unless an inner catch already set LASTSQL.
                        if (!exception.Data.Contains("LASTSQL"))
                        {
                            exception.Data.Add("LASTSQL", sql);
                        }
                        else if(exception.Data["LASTSQL"] == null)
                        {
                            exception.Data["LASTSQL"] = sql;
                        }
                        throw exception;
                    }
                    finally
                    {
                        // Cleared whether or not the load succeeded.
                        if (theConnection != null)
                        {
                            theConnection = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This method validates the loaded spec against an already loaded
        /// result.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            try
            {
               // Use_62_Platform selects ValidateSampleSpecs, otherwise ValidateSpecs60. Both get
               // the same connection and result list, and the method returns whatever
               // ValidateAnalysis returns.
               if (Use_62_Platform)
                {
                 ValidateSampleSpecs vss = new ValidateSampleSpecs(theConnection);
                 // The list is handed over by reference, not copied.
                 vss.TheResultList = TheResultList;
                 return
                   vss.ValidateAnalysis();
                }
                else
                {
                    ValidateSpecs60 vss = new ValidateSpecs60(theConnection);
                    vss.TheResultList = TheResultList;
                    return
                      vss.ValidateAnalysis();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                // This instance's field is cleared after the validator has used the connection, so
                // running another query here needs a new TheConnection.
                if (theConnection != null)
                {
                    theConnection = null;
                }
            }

        }

        /// <summary>
        /// This method validates the loaded spec against and already loaded
        /// datatable.
        /// </summary>
        /// <param name="dtSpecs"></param>
        /// <returns></returns>
        public override bool Validate(DataTable dtSpecs)
        {
            // Returns true without looking at dtSpecs.
            return true;
        }

        #endregion

    }
}
