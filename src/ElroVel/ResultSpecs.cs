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
    /// This object loads result specifications and uploads them to the new result specification tables.
    /// It is a top level object.
    /// </summary>
    public class ResultSpecs : SpecEngine
    {

        /// <summary>
        /// Protected local variable for working specs.
        /// </summary>
        LocationSpecs theLocationSpecs;
        /// <summary>
        /// Sub-engines that receive the specs split out of RLTSPECS, one for locations and one for
        /// analyses.
        /// </summary>
        AnalysisSpecs theAnalysisSpecs;
        List<Result> theResultList;
        Database theConnection;

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the ResultSpecs class.
        /// </summary>
        /// <param name="theConnection">Database connection object</param>
        public ResultSpecs(Database theConnection)
            : base(theConnection)
        {
            this.TheConnection = theConnection;
            /// Initialize our results list.
            this.theResultList = new List<Result>();
            // Both sub-engines get the same connection, and each clears only its own copy after
            // use. The parameterless constructor leaves them null.
            theLocationSpecs = new LocationSpecs(theConnection);
            theAnalysisSpecs = new AnalysisSpecs(theConnection);
        }

        /// <summary>
        /// Initializes a new instance of the ResultSpecs class.
        /// </summary>
        public ResultSpecs()
        {
            /// Initialize our results list.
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
            try
            {
                if (theConnection != null)
                {
                    try
                    {
                        /// read needed specs into the locations's specs and the analysis's specs
                        /// This will add old (S_) style specs to the top level spec list.
                        if (ReadRLTSPECS())
                        {
                            // Locations are written first. Because && short-circuits, analyses are
                            // not written if the location write returns false, and location rows
                            // already written remain.
                            if (theLocationSpecs.AddSpecs() && theAnalysisSpecs.AddSpecs())
                            {
                                return true;
                            }
                            return false;
                        }
                        // ReadRLTSPECS only returns false without a connection, which was ruled
                        // out above.
                        return true;
                    }
                    catch (Exception exception)
                    {
                        throw exception;
                    }
                    finally
                    {
                        if (theConnection != null)
                        {
                            theConnection = null;
                        }
                    }
                }
               
                // No connection: nothing is read or written.
                return false;
            }
            catch (Exception exception)
            {
                throw exception;
            }
            finally
            {
                if(theConnection != null)
                {
                    theConnection = null;
                }
            }
        }

        /// <summary>
        /// Currently not available in this object.
        /// </summary>
        public override void LoadSpecs()
        {

        }

        /// <summary>
        /// Currently not avaialble in this object.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Always false in this object.
            return false;
        }

        /// <summary>
        /// Currently not available in this object.
        /// </summary>
        /// <param name="dtSpecs"></param>
        /// <returns></returns>
        public override bool Validate(DataTable dtSpecs)
        {
            return true;
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// This method gets the RLTSpecs from the database as a table and writes these SPECS
        /// to the local spec objects.
        /// </summary>
        private bool ReadRLTSPECS()
        {
            string strSql = string.Empty;
            try
            {
                if (theConnection != null)
                {
                    // Every RLTSPECS row is read. Each non-empty limit column becomes its own
                    // spec.
                    strSql = "SELECT * FROM RLTSPECS";
                    DataSet ds = theConnection.ExecuteDataSet(CommandType.Text, strSql);

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // A LOCCODE starting with "&" is treated as an analysis spec; any other
                        // code is a location spec.
                        if (row["LOCCODE"].ToString().StartsWith("&"))
                        {
                            /// itereate on the columns that might have an S_
                            /// We're assuming an order.  This could change if the tables for RLTSPECS ever
                            /// change.
                            for (int i = 3; i < 8; i++)
                            {
                                // A DBNull value gives an empty string and is skipped. The indexer
                                // never returns null, so the empty check does the filtering.
                                if (row[i] != null && row[i].ToString().CompareTo(string.Empty) != 0)
                                {
                                    //derive the specname
                                    Spec spec = new Spec();
                                    spec.ObjectID = row["LOCCODE"].ToString();
                                    spec.Acode = row["ACODE"].ToString();
                                    spec.AnlName = row["ANLNAME"].ToString();
                                    try
                                    {
                                        // The upper-cased column name becomes the spec name.
                                        spec.SpecName = ds.Tables[0].Columns[i].ColumnName.ToUpper();
                                        // Parsed with the current culture. A numeric cell such as
                                        // 12.5 goes to NumValue1; any other cell throws and is
                                        // kept as TextValue, with NumValue1 left at its default.
                                        spec.NumValue1 = decimal.Parse(row[i].ToString(), CultureInfo.CurrentCulture);
                                        //derive a NUMVALUE1 or TEXTVALUE
                                    }
                                    catch (FormatException)
                                    {
                                        spec.SpecName = ds.Tables[0].Columns[i].ColumnName.ToUpper();
                                        spec.TextValue = row[i].ToString();
                                    }
                                    // hSec must hold an integer. An empty or non-numeric value
                                    // throws and aborts the whole read.
                                    spec.HSec = int.Parse(row["hSec"].ToString());

                                    // Added to the analysis engine's list, which AddSpecs then
                                    // writes with OBJECTTYPE 'ANALYSIS'.
                                    theAnalysisSpecs.TheSpecs.TheSpecList.Add(spec);
                                }
                            }
                        }
                        else
                        {
                            /// itereate on the columns that might have an S_
                            /// We're assuming an order.  This could change if the tables for RLTSPECS ever
                            /// change.
                            for (int i = 3; i < 8; i++)
                            {
                                if (row[i] != null && row[i].ToString().CompareTo(string.Empty) != 0)
                                {
                                    //derive the specname
                                    Spec spec = new Spec();
                                    spec.ObjectID = row["LOCCODE"].ToString();
                                    spec.Acode = row["ACODE"].ToString();
                                    spec.AnlName = row["ANLNAME"].ToString();

                                        try
                                        {
                                            spec.SpecName = ds.Tables[0].Columns[i].ColumnName.ToUpper();
                                            // A numeric cell is stored as NumValue1. Text such as
                                            // PASS throws FormatException and is kept as TextValue
                                            // instead.
                                            spec.NumValue1 = decimal.Parse(row[i].ToString(), CultureInfo.CurrentCulture);
                                            //derive a NUMVALUE1 or TEXTVALUE
                                        }
                                        catch (FormatException)
                                        {
                                            spec.SpecName = ds.Tables[0].Columns[i].ColumnName.ToUpper();
                                            spec.TextValue = row[i].ToString();
                                        }

                                    // A non-integer hSec throws and stops the whole read, leaving
                                    // specs already collected in the lists.
                                    spec.HSec = int.Parse(row["hSec"].ToString());

                                    // Added to the location engine's list, which is written with
                                    // OBJECTTYPE 'LOCATION'.
                                    theLocationSpecs.TheSpecs.TheSpecList.Add(spec);
                                }
                            }
                        }
                    }
                    // True once all rows are read, even if RLTSPECS is empty.
                    return true;

                }
                return false;
            }
            catch (Exception exception)
            {
                if (!exception.Data.Contains("LASTSQL"))
                {
                    exception.Data.Add("LASTSQL", strSql);
                }
                else if(exception.Data["LASTSQL"] == null)
                {
                    exception.Data["LASTSQL"] = strSql;
                }
                throw exception;
            }
        }

        #endregion
    }
}
