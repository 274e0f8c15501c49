/*
 * Moves location specs between memory and the RESULTSPECS table under the object type 'LOCATION',
 * and passes a result list to a location validator. ResultSpecs fills the inherited
 * TheSpecs.TheSpecList with RLTSPECS rows whose LOCCODE does not start with "&" and then calls
 * AddSpecs, which writes one INSERT per spec. LoadSpecs reads every 'LOCATION' row, adds the
 * SPECMASTER details for the row's spec name and appends the spec to that same list. Validate
 * picks a validator by Use_62_Platform and returns the answer from ValidateLocation. Each of these
 * three methods leaves the connection null, so a fresh TheConnection is needed before the next
 * database call.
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
    /// Works like AnalysisSpecs with 'LOCATION' in every statement and ValidateLocation in place of
    /// ValidateAnalysis. Its AddSpecs outer catch passes exceptions on without adding LASTSQL, and
    /// its row-conversion catch in LoadSpecs does add LASTSQL.
    /// </summary>
    public class LocationSpecs : SpecEngine
    {
        /// <summary>
        /// Result list given to the chosen validator; the caller can replace it through
        /// TheResultList.
        /// </summary>
        private List<Result> theResultList;
        /// <summary>
        /// The only connection the methods below use. It starts null with the parameterless
        /// constructor and is set to null at the end of AddSpecs, LoadSpecs and Validate.
        /// </summary>
        private Database theConnection;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the LocationSpecs class;
        /// </summary>
        /// <param name="theConnection"></param>
        public LocationSpecs(Database theConnection)
            : base(theConnection)
        {
            // Stored in this class's field because AddSpecs, LoadSpecs and Validate read the field
            // rather than anything passed to the base constructor.
            this.TheConnection = theConnection;
            this.theResultList = new List<Result>();
        }

        /// <summary>
        /// Initializes a new instance of the LocationSpecs class;
        /// </summary>
        public LocationSpecs()
        {
            // The connection stays null here, so AddSpecs returns false and LoadSpecs returns at
            // once until TheConnection is set.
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
            set { this.theResultList = value; }
        }

        /// <summary>
        /// Gets or sets the database connection
        /// </summary>
        public Database TheConnection
        {
            get { return this.theConnection; }
            // Setting this again restores database access after a previous call cleared it.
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
            // Kept outside the try blocks so the inner catch can tag a failure with the last
            // statement built.
            string sql = string.Empty;

            try
            {
                // Returns false without writing when Use_62_Platform is false.
                if (Use_62_Platform)
                {
                    // A null connection skips the loop and leads to the return false further down.
                    if (theConnection != null)
                    {
                        try
                        {
                            // Statements run one at a time as they are built; a failure leaves
                            // earlier inserts executed, and no rollback is done here. Zero specs
                            // still yields true.
                            for (int i = 0; i < this.TheSpecs.TheSpecList.Count; i++)
                            {
                                // Cleared per spec so that an exception raised while building a
                                // statement does not report the previous spec's statement.
                                sql = string.Empty;

                                // Null TextValue omits the TEXTVALUE column; an empty string still
                                // counts as a value and uses the other branch.
                                if (this.TheSpecs.TheSpecList[i].TextValue == null)
                                {
                                    // Upper-casing both sides makes the provider match ignore
                                    // case.
                                    if (this.theConnection.ConnectionStringWithoutCredentials.ToUpper().Contains("Provider=Msdaora".ToUpper()))
                                    {
                                        if (this.TheSpecs.TheSpecList[i].ResultPart == null)
                                        {
                                            // With that provider, a null ResultPart is written as
                                            // ' ' rather than the empty string that
                                            // FixSingleQuotes4SQL gives for null. The assignment
                                            // changes the spec in the list permanently.
                                            this.TheSpecs.TheSpecList[i].ResultPart = " ";
                                        }
                                    }
                                    // Decimals are rendered with InvariantCulture; for example,
                                    // 0.75 stays 0.75 even under a culture that uses a comma.
                                    // Quotes in text fields are doubled, so A'B is sent as A''B.
                                    sql = "INSERT INTO RESULTSPECS (OBJECTTYPE, OBJECTID, SPECNAME, ANALYSISCODE, ANALYTENAME, RESULTPART, NUMVALUE1, NUMVALUE2,HSEC) VALUES ('LOCATION','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].ObjectID) + "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].SpecName) +
                                          "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].Acode) +
                                            "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].AnlName) +
                                          "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].ResultPart) +
                                          "','" + this.TheSpecs.TheSpecList[i].NumValue1.ToString(CultureInfo.InvariantCulture) + "','" +
                                          this.TheSpecs.TheSpecList[i].NumValue2.ToString(CultureInfo.InvariantCulture) + "','" +
                                          this.TheSpecs.TheSpecList[i].HSec +
                                          "')";
                                }
                                else
                                {
                                    // Applies the same single-space substitution before the
                                    // TEXTVALUE form of the statement is built.
                                    if (this.theConnection.ConnectionStringWithoutCredentials.ToUpper().Contains("Provider=Msdaora".ToUpper()))
                                    {
                                        if (this.TheSpecs.TheSpecList[i].ResultPart == null)
                                        {
                                            this.TheSpecs.TheSpecList[i].ResultPart = " ";
                                        }
                                    }
                                    // Adds the TEXTVALUE column between NUMVALUE2 and HSEC, with
                                    // the text quoted like the other strings.
                                    sql = "INSERT INTO RESULTSPECS (OBJECTTYPE, OBJECTID, SPECNAME, ANALYSISCODE, ANALYTENAME, RESULTPART, NUMVALUE1, NUMVALUE2, TEXTVALUE, HSEC) VALUES ('LOCATION','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].ObjectID) + "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].SpecName) +
                                         "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].Acode) +
                                         "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].AnlName) +
                                         "','" + DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].ResultPart) +
                                         "','" + this.TheSpecs.TheSpecList[i].NumValue1.ToString(CultureInfo.InvariantCulture) + "','" +
                                         this.TheSpecs.TheSpecList[i].NumValue2.ToString(CultureInfo.InvariantCulture) + "','" +
                                             DataFunctions.FixSingleQuotes4SQL(this.TheSpecs.TheSpecList[i].TextValue) +
                                                 "','" + this.TheSpecs.TheSpecList[i].HSec + "')";
                                }

                                // Executes immediately, so the next spec is processed only after
                                // this insert returns.
                                theConnection.ExecuteNonQuery(CommandType.Text, sql);
                            }
                        }
                        catch (Exception exception)
                        {
                            // LASTSQL is filled only if missing or null, preserving a statement
                            // recorded by a deeper call.
                            if (!exception.Data.Contains("LASTSQL"))
                            {
                                exception.Data.Add("LASTSQL", sql);
                            }
                            else if (exception.Data["LASTSQL"] == null)
                            {
                                exception.Data["LASTSQL"] = sql;
                            }
                            throw exception;
                        }
                        // Only reached once all specs were inserted.
                        return true;
                    }
                }
                else
                {
                    return false;
                }
                // Reached with Use_62_Platform true and no connection.
                return false;
            }
            catch (Exception exception)
            {
                // Passes exceptions on without adding LASTSQL; only failures inside the loop's try
                // carry the statement.
                throw exception;
            }
            finally
            {
                // Clears the connection whatever the outcome, including the false returns.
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
            // RESULTSPECS query, used to tag failures of the query and of row conversion.
            string sql = string.Empty;
            // SPECMASTER lookup for the current row, used to tag failures of that lookup.
            string sqlLocal = string.Empty;

            // Nothing is loaded, and nothing is reported, when Use_62_Platform is false or there
            // is no connection.
            if (Use_62_Platform)
            {
                if (theConnection != null)
                {

                    // Selects every location-type row, with no other filter.
                    sql = "SELECT * FROM RESULTSPECS WHERE OBJECTTYPE = 'LOCATION'";
                    try
                    {
                        // The first table of the returned data set holds the RESULTSPECS rows.
                        DataTable dt = theConnection.ExecuteDataSet(CommandType.Text, sql).Tables[0];
                        foreach (DataRow dr in dt.Rows)
                        {
                            Spec spec = new Spec();

                            // A bad field in any row ends the load; specs appended for earlier
                            // rows remain in the list.
                            try
                            {
                                spec.ResultPart = dr["RESULTPART"].ToString();
                                // An empty or DBNull NUMVALUE1 makes Convert.ToDecimal throw
                                // FormatException, which reaches the catch below and stops the
                                // load.
                                spec.NumValue1 = Convert.ToDecimal(dr["NUMVALUE1"].ToString(), CultureInfo.CurrentCulture);
                                try
                                {
                                    // A value that fails to parse is replaced by 0; for example,
                                    // DBNull turns into an empty string, the parse throws
                                    // FormatException and the spec gets 0.
                                    spec.NumValue2 = Convert.ToDecimal(dr["NUMVALUE2"].ToString(), CultureInfo.CurrentCulture);
                                }
                                catch (FormatException)
                                {
                                    spec.NumValue2 = Convert.ToDecimal(0);
                                }
                                // DBNull yields an empty string here, so TextValue is never null
                                // after loading.
                                spec.TextValue = dr["TEXTVALUE"].ToString();
                                // No fallback: a missing or non-numeric HSEC throws.
                                spec.HSec = Convert.ToInt32(dr["HSEC"].ToString(), CultureInfo.CurrentCulture);
                                spec.SpecDataType = null;

                                spec.ObjectID = dr["OBJECTID"].ToString();
                                spec.SpecName = dr["SPECNAME"].ToString();
                                spec.Acode = dr["ANALYSISCODE"].ToString();
                                spec.AnlName = dr["ANALYTENAME"].ToString();
                            }
                            catch (Exception exception)
                            {
                                // A conversion failure is tagged with the RESULTSPECS query unless
                                // LASTSQL is already set.
                                if (!exception.Data.Contains("LASTSQL"))
                                {
                                    exception.Data.Add("LASTSQL", sql);
                                }
                                else if (exception.Data["LASTSQL"] == null)
                                {
                                    exception.Data["LASTSQL"] = sql;
                                }
                                throw exception;
                            }

                            // Looks up master data by the row's spec name, with quotes doubled as
                            // in AddSpecs.
                            sqlLocal = "SELECT * FROM SPECMASTER WHERE SPECNAME = '" + DataFunctions.FixSingleQuotes4SQL(dr["SpecName"].ToString()) + "'";

                            DataTable dtMaster = null;
                            try
                            {
                                using (dtMaster = theConnection.ExecuteDataSet(CommandType.Text, sqlLocal).Tables[0])
                                {
                                    // Only the first SPECMASTER row is read; with no match,
                                    // SpecType, UIDesc, Priority and Severity keep their defaults
                                    // from new Spec().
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
                                // Stores the lookup query; the outer catch then finds LASTSQL set
                                // and does not replace it with the RESULTSPECS query.
                                if (!exception.Data.Contains("LASTSQL"))
                                {
                                    exception.Data.Add("LASTSQL", sqlLocal);
                                }
                                else if (exception.Data["LASTSQL"] == null)
                                {
                                    exception.Data["LASTSQL"] = sqlLocal;
                                }
                                throw exception;
                            }

                            // Appends to TheSpecs.TheSpecList without clearing it first.
                            TheSpecs.TheSpecList.Add(spec);
                        }

                    }
                    catch (Exception exception)
                    {
                        // Handles failures of the RESULTSPECS query and exceptions passed on by
                        // the inner catches, keeping any LASTSQL they set.
                        if (!exception.Data.Contains("LASTSQL"))
                        {
                            exception.Data.Add("LASTSQL", sql);
                        }
                        else if (exception.Data["LASTSQL"] == null)
                        {
                            exception.Data["LASTSQL"] = sql;
                        }
                        throw exception;
                    }
                    finally
                    {
                        // The field is nulled on success and failure alike.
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
                // Use_62_Platform chooses ValidateSampleSpecs; otherwise ValidateSpecs60 is used.
                // Both receive the connection and the result list, and their ValidateLocation
                // result is returned.
                if (Use_62_Platform)
                {
                    ValidateSampleSpecs vss = new ValidateSampleSpecs(theConnection);
                    // The validator works on the same list object, not a copy.
                    vss.TheResultList = TheResultList;
                    return
                      vss.ValidateLocation();
                }
                else
                {
                    ValidateSpecs60 vss = new ValidateSpecs60(theConnection);
                    vss.TheResultList = TheResultList;
                    return
                      vss.ValidateLocation();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                // Cleared after validation, so a later call here needs TheConnection set again.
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
            // Always true; dtSpecs is not read.
            return true;
        }

        #endregion

    }
}
