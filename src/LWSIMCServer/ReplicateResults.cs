using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Collections.Generic;
using LWUtilityBase;

namespace LWSIMCServer
{
    /// <summary>
    /// Holds the replicate results of one analyte in a sample; the REPL result part marks them, and
    /// each keeps a 1-based replicate number.
    /// </summary>
    public class ReplicateResults : LWList<ReplicateResult>, ILWListOperations
    {
        private Database theConnection;
        private UserInfo uInfo;
        private string sampleNo;
        private string aCode;
        private string analyteName;
        private int noOfReplicates;
        private int rltNum;

        /// <summary>
        /// A read write property to manipulate the value of the sample number to which this record corresponds
        /// </summary>
        public string SampleNo
        {
            get
            {
                // The field keeps the quote-escaped, upper-cased form used in SQL, and the getter
                // undoes the escaping; going round through the setter never changes the value.
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(this.sampleNo);
            }

            set
            {
                // A null value passed to the setter is handed to FixSingleQuotes4SQL before
                // ToUpperInvariant, so the outcome depends on that call.
                this.sampleNo = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
            }
        }

        /// <summary>
        /// A read write property to manipulate the value of ACode to which this record corresponds
        /// </summary>
        public string ACode
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(this.aCode);
            }

            set
            {
                this.aCode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
            }
        }

        /// <summary>
        /// A read write property to manipulate the value of Analyte Name to which this record corresponds
        /// </summary>
        public string AnlName
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(this.analyteName);
            }

            set
            {
                // Unlike SampleNo and ACode, the analyte name keeps its case.
                this.analyteName = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
            }
        }

        /// <summary>
        /// A read write property to manipulate the value backing field noOfReplicates
        /// </summary>
        internal int NoOfReplicates
        {
            get
            {
                return this.noOfReplicates;
            }

            set
            {
                // Zero or a negative count is stored as 1, so Load(aCode, anlName) always creates
                // at least one replicate.
                this.noOfReplicates = value > 0 ? value : 1;
            }
        }

        /// <summary>
        /// A read write property to manipulate the value of rltNum
        /// </summary>
        public int RltNum
        {
            get
            {
                return this.rltNum;
            }

            set
            {
                // Negative values are stored as 0.
                this.rltNum = value < 0 ? 0 : value;
            }
        }

        private ReplicateResults() : base() { }

        /// <summary>
        /// Default constructor to set the private variables if there are any from the database
        /// </summary>
        /// <param name="uInfo"> An instance of "UserInfo" class containing userInfo details</param>
        /// <param name="theConnection">Instance of "Database" class used to make data base connection</param>
        public ReplicateResults(UserInfo uInfo, Database theConnection) : base()
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            // noOfReplicates is set to 1 here, but the other constructor leaves it at 0, which
            // gives no placeholder rows in Load(aCode, anlName).
            this.sampleNo = string.Empty;
            this.aCode = string.Empty;
            this.noOfReplicates = 1;
        }

        /// <summary>
        /// Overloaded constructor to set the various properties of this class
        /// </summary>
        /// <param name="sampleNo">A unique sample number corresponding to the replicate results</param>
        /// <param name="aCode">Analysis Id corresponding to the replicate results</param>
        /// <param name="anlName">Analyte corresponding to the replicate results</param>
        /// <param name="uInfo">An instance of "UserInfo" class containing userInfo details</param>
        /// <param name="theConnection">Instance of "Database" class used to make data base connection</param>
        public ReplicateResults(string sampleNo, string aCode, string anlName, UserInfo uInfo, Database theConnection)
        {
            // Upper-cases before the setter, which also upper-cases after escaping; a null
            // argument throws NullReferenceException here.
            this.SampleNo = sampleNo.ToUpperInvariant();
            this.ACode = aCode.ToUpperInvariant();
            this.AnlName = anlName;
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// A method to add a replicate result in the list_
        /// </summary>
        /// <param name="item"></param>
        public override void Add(ReplicateResult item)
        {
            // Renumbers each item from its place in the list: with 3 entries already present, the
            // next gets 4. Any number the item carried, including one read from XML, is replaced.
            item.ReplicateNumber = this.list.Count == 0 ?
                             1 :
                             (this.list.Count + 1);
            // Load(sampleNo, aCode, analyte) and Load(aCode, anlName) call base.Add directly, so
            // this renumbering does not apply there.
            base.Add(item);
        }

        /// <summary>
        /// A method to create and return an XML representation of the contents
        /// of this class
        /// </summary>
        /// <returns>An XML of this instance</returns>
        public XElement WriteToXML()
        {
            System.Xml.Linq.XElement element;
            try
            {
                element = new System.Xml.Linq.XElement("REPLICATERESULTS",
                                        from replResult in this.list
                                        select new System.Xml.Linq.XElement("REPLICATERESULT",
                                                new System.Xml.Linq.XAttribute("REPL_RESULT", replResult.Repl_Result),
                                                new System.Xml.Linq.XAttribute("REPL_RESULT2", replResult.Repl_Result2),
                                                new System.Xml.Linq.XAttribute("REPL_RESULTPART", replResult.Repl_ResultPart),
                                                new System.Xml.Linq.XAttribute("REPL_REPLNUMBER", replResult.ReplicateNumber.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                                                new System.Xml.Linq.XAttribute("RESULTCHECKSUM", replResult.ResultChecksum),
                                                new System.Xml.Linq.XAttribute("CHECKSUMVERSION", replResult.ChecksumVersionNumber)));
            }
            catch
            {
                throw;
            }
            return element;
        }

        /// <summary>
        /// A method to load the values from the xml element
        /// </summary>
        /// <param name="ele"> XElement containing details for the replicate results</param>
        /// <returns>true if values are loaded successfully else false</returns>
        public bool LoadFromXML(System.Xml.Linq.XElement ele)
        {
            bool returnValue = false;
            IEnumerable<ReplicateResult> replicateResults;
            try
            {
                // RLTNUM must be an attribute of ele itself; if it is missing, the int cast throws
                // ArgumentNullException.
                this.rltNum = (int)ele.Attribute("RLTNUM");

                replicateResults = from replResult in
                                     ele.Element("REPLICATERESULTS").Elements("REPLICATERESULT")
                                    select new ReplicateResult(this.uInfo, this.theConnection)
                                    {
                                        Repl_Result = (string)replResult.Attribute("REPL_RESULT"),
                                        Repl_Result2 = (string)replResult.Attribute("REPL_RESULT2"),
                                        Repl_ResultPart = (string)replResult.Attribute("REPL_RESULTPART"),
                                        ReplicateNumber = !string.IsNullOrEmpty(replResult.Attribute("REPL_REPLNUMBER").Value) ? System.Convert.ToInt32((string)replResult.Attribute("REPL_REPLNUMBER"), System.Globalization.CultureInfo.InvariantCulture) : 0,
                                        ResultChecksum = (string)replResult.Attribute("RESULTCHECKSUM"),
                                        ChecksumVersionNumber = !string.IsNullOrEmpty(replResult.Attribute("CHECKSUMVERSION").Value) ? System.Convert.ToInt32((string)replResult.Attribute("CHECKSUMVERSION"), System.Globalization.CultureInfo.InvariantCulture) : 0
                                    };

                // Unlike the mailing-list version, this returns false when no replicate elements
                // are present, leaving the list unchanged.
                if (replicateResults.Count() > 0)
                {
                    this.Clear();
                    foreach (ReplicateResult replResult in replicateResults)
                    {
                        // Goes through this.Add, so the entries are renumbered 1, 2, 3 in XML
                        // order.
                        this.Add(replResult);
                    }

                    returnValue = true;
                }
            }
            catch
            {
                throw;
            }
            return returnValue;
        }

        /// <summary>
        /// A method to Load the replicate results
        /// </summary>
        /// <param name="sampleNo">A unique sample number corresponding to the replicate results</param>
        /// <param name="aCode">Analysis Id corresponding to the replicate results</param>
        /// <param name="analyte">Analyte corresponding to the replicate results</param>
        internal void Load(string sampleNo, string aCode, string analyte)
        {
            StringBuilder cmdText = new StringBuilder();
            try
            {
                cmdText.Append("SELECT RESULT, RESULT2, RESULTPART, REPLNUM, RLTNUM, RESULTCHECKSUM, CHECKSUMVERSION FROM RESULT WHERE ");
                // Sample and analysis codes are upper-cased before escaping to match how they are
                // stored through the setters; the analyte keeps its case, and null is treated as
                // empty.
                cmdText.Append("SAMPNO='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpper(System.Globalization.CultureInfo.InvariantCulture)) + "' AND ");
                cmdText.Append("ACODE='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(aCode.ToUpper(System.Globalization.CultureInfo.InvariantCulture)) + "' AND ");
                cmdText.Append("ANALYTE='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(analyte ?? string.Empty) + "' AND RESULTPART = 'REPL'");

                using (IDataReader replResults = this.theConnection.ExecuteReader(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(cmdText.ToString(),
                                                                     this.uInfo.DatabaseType)))
                {
                    if (replResults != null)
                    {
                        while (replResults.Read())
                        {
                            ReplicateResult replicateResult = new ReplicateResult(this.uInfo, this.theConnection);
                            replicateResult.Repl_Result = replResults["RESULT"].ToString();
                            replicateResult.Repl_Result2 = replResults["RESULT2"].ToString();
                            replicateResult.Repl_ResultPart = replResults["RESULTPART"].ToString();
                            // RltNum is overwritten on every row, so the last row read decides it.
                            // These two parse with the current culture, while the XML path uses
                            // the invariant one.
                            this.RltNum = System.Convert.ToInt32(replResults["RLTNUM"].ToString(), System.Globalization.CultureInfo.CurrentCulture);
                            // The database replicate number is kept as is, because base.Add skips
                            // the renumbering in Add.
                            replicateResult.ReplicateNumber = System.Convert.ToInt32(replResults["REPLNUM"].ToString(), System.Globalization.CultureInfo.CurrentCulture);
                            // The checksum is nullable in the result rows, and a null reads as
                            // empty text or version 0.
                            replicateResult.ResultChecksum = (replResults["RESULTCHECKSUM"] == null || replResults["RESULTCHECKSUM"] == System.DBNull.Value) ? string.Empty : replResults["RESULTCHECKSUM"].ToString();
                            replicateResult.ChecksumVersionNumber = (replResults["CHECKSUMVERSION"] == null || replResults["CHECKSUMVERSION"] == System.DBNull.Value) ? 0 : System.Convert.ToInt32(replResults["CHECKSUMVERSION"]);

                            // Rows just read from the database are marked unmodified, so they are
                            // not treated as pending changes.
                            replicateResult.PropModifiedFlag = false;
                            base.Add(replicateResult);
                        }
                        replResults.Close();
                    }
                }
            }
            catch (System.Exception exc)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exc, LWBusinessLayer.CommonFunctions.GetCommandString(cmdText.ToString(),
                                                                     this.uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// A method to load the values from std types
        /// </summary>
        /// <param name="aCode">A value which represents analysis code</param>
        /// <param name="anlName">A value which represents analyte Name</param>
        internal void Load(string aCode, string anlName)
        {
            try
            {
                // Builds noOfReplicates empty REPL rows numbered 1..n; the aCode and anlName
                // arguments are not used.
                for (int ctr = 1; ctr <= this.noOfReplicates; ctr++)
                {
                    ReplicateResult replResult = new ReplicateResult(this.uInfo, this.theConnection);
                    replResult.Repl_ResultPart = "REPL";
                    replResult.ReplicateNumber = ctr;
                    base.Add(replResult);
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
