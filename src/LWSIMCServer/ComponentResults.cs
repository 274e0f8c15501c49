/*
 * Keeps the component results for one sample, analysis code and analyte, and moves them between
 * the shared SIMC data store, the database and XML. Load(sampleNo, aCode, analyte) rebuilds the
 * list from matching RESULT rows in the repository and adds empty REPL entries when no stored
 * replicate exists. The four-argument Load instead appends a MEAN_AVG entry plus one REPL entry
 * per replicate. Save hands every item to its own Save inside the caller's transaction. WriteToXML
 * and LoadFromXML carry each item's attributes and its nested specs, replicate results and
 * comments. NumberOfReplicates must be set before either Load for any REPL entries to appear.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Common = LWBusinessLayer.CommonFunctions;
using LWUtilityBase;

namespace LWSIMCServer
{
    /// <summary>
    /// Each ComponentResult created here receives this collection's uInfo and theConnection, so all
    /// items share one user and one database handle.
    /// </summary>
    public class ComponentResults : LWList<ComponentResult>, ILWListOperations
    {
        private readonly UserInfo uInfo;
        private readonly Database theConnection;
        /// <summary>
        /// Stored in the form FixSingleQuotes4SQL returns, upper-cased; callers read it through
        /// ACode, which passes it through RemoveSingleQuotesReplace4SQL.
        /// </summary>
        private string aCode;
        private string anlName;
        /// <summary>
        /// Supplies the sample number for entries built without stored rows, in the placeholder
        /// REPL loop and in the MEAN_AVG Load.
        /// </summary>
        private string SIMCSAMPNO;
        /// <summary>
        /// Sets how many REPL entries the Load methods create, numbered 1 to this value; zero or a
        /// negative value creates none.
        /// </summary>
        private int numberOfReplicates;

        /// <summary>
        /// The setter quotes and then upper-cases, and the getter returns the unquoted form, so the
        /// field always holds the SQL-ready value.
        /// </summary>
        public string LocCode
        {
            get
            {
                return Common.RemoveSingleQuotesReplace4SQL(locationCode);
            }
            set
            {
                locationCode = Common.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
            }
        }

        public string SimcSampNo
        {
            get
            {
                return Common.RemoveSingleQuotesReplace4SQL(SIMCSAMPNO);
            }
            set
            {
                SIMCSAMPNO = Common.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
            }
        }

        public string ACode
        {
            get
            {
                return Common.RemoveSingleQuotesReplace4SQL(aCode);
            }
            set
            {
                aCode = Common.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Unlike the other keys, the analyte name is not upper-cased, so its case is kept as
        /// given.
        /// </summary>
        public string AnlName
        {
            get
            {
                return Common.RemoveSingleQuotesReplace4SQL(anlName);
            }
            set
            {
                anlName = Common.FixSingleQuotes4SQL(value);
            }
        }

        public Database TheConnection
        {
            get { return theConnection; }
        }

        public int NumberOfReplicates
        {
            get { return numberOfReplicates; }
            set
            {

                if (value != numberOfReplicates)
                {
                    numberOfReplicates = value;
                }
            }
        }
        /// <summary>
        /// Blocks construction without a user and a connection, which every created item needs.
        /// </summary>
        private ComponentResults()
        {
        }
        public ComponentResults(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }
        /// <summary>
        /// A null aCode throws before the setter runs; the code is upper-cased here and again by
        /// the ACode setter, which has the same effect.
        /// </summary>
        public ComponentResults(string aCode, string anlName, UserInfo uInfo, Database theConnection) : this(uInfo, theConnection)
        {
            ACode = aCode.ToUpper(CultureInfo.InvariantCulture);
            AnlName = anlName;
        }

        /// <summary>
        /// Replaces the list contents. Clear runs first, so a repeated call never duplicates items,
        /// and with no connection the list stays empty.
        /// </summary>
        public void Load(string sampleNo, string aCode, string analyte)
        {
            // The arguments are quoted for the filter strings built below, and the quoted sample
            // number is also passed to each ComponentResult.
            sampleNo = Common.FixSingleQuotes4SQL(sampleNo);
            aCode = Common.FixSingleQuotes4SQL(aCode);
            analyte = Common.FixSingleQuotes4SQL(analyte);

            try
            {
                Clear();

                if (theConnection != null)
                {
                    // Filters the repository's in-memory RESULT table on upper-cased sample number
                    // and code plus the analyte name; each matching row becomes one item.
                    DataRow[] breDR = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["RESULT"].Select("SAMPNO='" + sampleNo.ToUpper(CultureInfo.InvariantCulture) + "' AND ACODE='" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' AND ANALYTE='" + anlName + "'");
                    if (breDR != null && breDR.Length > 0)
                    {
                        foreach (DataRow drs in breDR)
                        {
                            ComponentResult cResult = new ComponentResult(sampleNo, locationCode, aCode, analyte, uInfo, theConnection);
                            // Each item loads its own data for the row's RESULTPART and REPLNUM,
                            // so a row for replicate 2 yields an item holding replicate 2.
                            cResult.Load(sampleNo, aCode, analyte, Convert.ToString(drs["RESULTPART"]), Convert.ToInt32(drs["REPLNUM"]));
                            // Cleared after loading so the item starts out unmodified.
                            cResult.PropModifiedFlag = false;
                            Add(cResult);
                        }
                    }
                    // A second query looks only for stored REPL rows. If there are none,
                    // placeholder replicates are appended after the loaded items. With
                    // NumberOfReplicates 3, for example, REPL entries 1, 2 and 3 are added with
                    // empty MDL, PQL and unit and result number 0, taking their sample number and
                    // analyte from the SimcSampNo and AnlName state.
                    breDR = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["RESULT"].Select("SAMPNO='" + sampleNo.ToUpper(CultureInfo.InvariantCulture) + "' AND ACODE='" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' AND ANALYTE='" + anlName + "' AND RESULTPART ='REPL' ");
                    if (breDR == null || breDR.Length == 0)
                    {
                        for (int i = 1; i <= numberOfReplicates; i++)
                        {
                            ComponentResult newCResult = new ComponentResult(SIMCSAMPNO, locationCode, aCode, anlName, "", 0, "", "", "REPL", i, uInfo, theConnection);
                            Add(newCResult);
                        }
                    }
                }
            }
            catch
            {
                // Rethrows the original exception with its stack intact; the list may already be
                // partly filled.
                throw;
            }
        }

        /// <summary>
        /// Saves each item in list order within theTrans. Committing or rolling back belongs to the
        /// caller, and an exception stops the loop, leaving earlier saves inside the open
        /// transaction. With no connection or an empty list nothing is written.
        /// </summary>
        public void Save(string sampleNo, string aCode, string analyte, DbTransaction theTrans)
        {
            try
            {
                if (theConnection != null)
                {
                    if (Count > 0)
                    {
                        foreach (ComponentResult cResult in list)
                        {
                            cResult.Save(sampleNo, aCode, analyte, theTrans);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Builds an item from explicit values and appends it, binding it to this collection's
        /// connection but to the uInfo given as argument.
        /// </summary>
        public void Add(string result, string result2, string qualify, string mdl, int violType, string violValue,
                            DateTime violDate, string violUser, int rltNumber, DateTime rmodDate, string rmodUser,
                            double dilFactor, string rawResult, DateTime startDate, DateTime endDate,
                                string analyst, string pql, string rawMDL, string rawPQL, string rltUnit, string rltSource, string resultPart,
                                ResultSpecs resultSpecs, UserInfo uInfo)
        {
            ComponentResult itemToAdd = new ComponentResult(result, result2, qualify, mdl, violType, violValue,
                                                            violDate, violUser, rltNumber, rmodDate, rmodUser,
                                                            dilFactor, rawResult, startDate, endDate,
                                                            analyst, pql, rawMDL, rawPQL, rltUnit, rltSource, resultPart, resultSpecs, uInfo, theConnection);
            Add(itemToAdd);
        }
        /// <summary>
        /// Same as the overload above, but the replicate number is given by the caller.
        /// </summary>
        public void Add(string result, string result2, string qualify, string mdl, int violType, string violValue,
                            DateTime violDate, string violUser, int rltNumber, DateTime rmodDate, string rmodUser,
                            double dilFactor, string rawResult, DateTime startDate, DateTime endDate,
                                string analyst, string pql, string rawMDL, string rawPQL, string rltUnit, string rltSource, string resultPart,
                                int replNum, ResultSpecs resultSpecs, UserInfo uInfo)
        {
            ComponentResult itemToAdd = new ComponentResult(result, result2, qualify, mdl, violType, violValue,
                                                            violDate, violUser, rltNumber, rmodDate, rmodUser,
                                                            dilFactor, rawResult, startDate, endDate,
                                                            analyst, pql, rawMDL, rawPQL, rltUnit, rltSource, resultPart, replNum, resultSpecs, uInfo, theConnection);
            Add(itemToAdd);
        }

        /// <summary>
        /// Appends a new set without clearing. With NumberOfReplicates 2 the list grows by three:
        /// MEAN_AVG with replicate 0, then REPL 1 and REPL 2, all sharing mdl, rltNumber, pql and
        /// rltUnit.
        /// </summary>
        public void Load(string mdl, int rltNumber, string pql, string rltUnit)
        {
            ComponentResult cResult = new ComponentResult(SIMCSAMPNO, locationCode, aCode, anlName, mdl,
                rltNumber, pql, rltUnit, "MEAN_AVG", 0, uInfo, theConnection);
            // Only when the upper-cased code starts with "!" and a sample number is set is the
            // MEAN_AVG entry filled from stored data, using empty analyte and result part and
            // replicate 0. A null aCode field throws here.
            if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("!", StringComparison.Ordinal) && !string.IsNullOrEmpty(SIMCSAMPNO))
                cResult.Load(SIMCSAMPNO, aCode, string.Empty, string.Empty, 0);
            Add(cResult);
            for (int i = 1; i <= numberOfReplicates; i++)
            {
                cResult = new ComponentResult(SIMCSAMPNO, locationCode, aCode, anlName, mdl, rltNumber,
                                                pql, rltUnit, "REPL", i, uInfo, theConnection);
                Add(cResult);
            }
        }

        /// <summary>
        /// Writes one COMPONENTRESULT per item in list order. Numbers and dates use the invariant
        /// culture so LoadFromXML can parse them back. XAttribute rejects null values, so every
        /// string property must be non-null. VIOLUSER and RMODUSER are upper-cased, so their case
        /// does not survive a round trip.
        /// </summary>
        public XElement WriteToXML()
        {
            XElement element;

            try
            {
                element = new XElement("COMPONENTRESULTS",
                            from result in list
                            select
                                new XElement("COMPONENTRESULT",
                                    new XAttribute("RESULT", result.Result),
                                    new XAttribute("RESULT2", result.Result2),
                                    new XAttribute("QUALIFY", result.Qualify),
                                    new XAttribute("MDL", result.MDL),
                                    new XAttribute("VIOLTYPE", result.VIOLType.ToString(CultureInfo.InvariantCulture)),
                                    new XAttribute("VIOLVALUE", result.VIOLValue),
                                    new XAttribute("VIOLDATE", result.VIOLDate.ToString(CultureInfo.InvariantCulture)),
                                    new XAttribute("VIOLUSER", result.VIOLUser.ToUpper(CultureInfo.InvariantCulture)),
                                    new XAttribute("RLTNUM", result.RLTNumber.ToString(CultureInfo.InvariantCulture)),
                                    new XAttribute("RMODDATE", result.RModDate.ToString(CultureInfo.InvariantCulture)),
                                    new XAttribute("RMODUSER", result.RModUser.ToUpper(CultureInfo.InvariantCulture)),
                                    new XAttribute("DILFACTOR", result.DILFactor.ToString(CultureInfo.InvariantCulture)),
                                    new XAttribute("RAWRESULT", result.RawResult),
                                    new XAttribute("STARTDATE", result.StartDate.ToString(CultureInfo.InvariantCulture)),
                                    new XAttribute("ENDDATE", result.EndDate.ToString(CultureInfo.InvariantCulture)),
                                    new XAttribute("ANALYST", result.Analyst),
                                    new XAttribute("PQL", result.PQL),
                                    new XAttribute("RAWMDL", result.RawMDL),
                                    new XAttribute("RAWPQL", result.RawPQL),
                                    new XAttribute("RLTUNIT", result.RLTUnit),
                                    new XAttribute("RLTSOURCE", result.RLTSource),
                                    new XAttribute("RESULTPART", result.ResultPart),
                                    new XAttribute("REPLNUM", result.ReplNum.ToString(CultureInfo.InvariantCulture)),
                                    new XAttribute("RESULTCHECKSUM", result.ResultChecksum),
                                    new XAttribute("CHECKSUMVERSION", result.ChecksumVersion),
                                    new XAttribute("AREF", result.ARef),
                                    result.TheResultSpecs.WriteToXML(),
                                    result.TheReplicateResults.WriteToXML(),
                                    result.TheComments.WriteToXML()
                                )
                            );
            }
            catch
            {
                throw;
            }
            return element;
        }

        /// <summary>
        /// Reads every COMPONENTRESULT descendant, at any depth. The query is lazy: Count() runs it
        /// once and the foreach runs it again, creating fresh objects, so parse errors appear at
        /// Count(). The list is replaced only when at least one element exists; otherwise the
        /// current items stay. The method returns true or throws.
        /// </summary>
        public bool LoadFromXML(XElement ele)
        {
            bool bSuccess;
            IEnumerable<ComponentResult> results;

            try
            {
                results = from sResult in ele.Descendants("COMPONENTRESULT")
                          select new ComponentResult(uInfo, theConnection)
                          {
                              // Numeric attributes that are present but empty become 0. VIOLTYPE,
                              // RLTNUM, DILFACTOR and CHECKSUMVERSION are read through .Value, so
                              // a missing one throws, while a missing REPLNUM gives 0. The dates
                              // go through DateTime.Parse, which throws on a missing or malformed
                              // value.
                              Result = (string)sResult.Attribute("RESULT"),
                              Result2 = (string)sResult.Attribute("RESULT2"),
                              Qualify = (string)sResult.Attribute("QUALIFY"),
                              MDL = (string)sResult.Attribute("MDL"),
                              VIOLType = !string.IsNullOrEmpty(sResult.Attribute("VIOLTYPE").Value) ? int.Parse((string)sResult.Attribute("VIOLTYPE"), CultureInfo.InvariantCulture) : 0,
                              VIOLValue = (string)sResult.Attribute("VIOLVALUE"),
                              VIOLDate = DateTime.Parse((string)sResult.Attribute("VIOLDATE"), CultureInfo.InvariantCulture),
                              VIOLUser = (string)sResult.Attribute("VIOLUSER"),
                              RLTNumber = !string.IsNullOrEmpty(sResult.Attribute("RLTNUM").Value) ? int.Parse((string)sResult.Attribute("RLTNUM"), CultureInfo.InvariantCulture) : 0,
                              RModDate = DateTime.Parse((string)sResult.Attribute("RMODDATE"), CultureInfo.InvariantCulture),
                              RModUser = (string)sResult.Attribute("RMODUSER"),
                              DILFactor = !string.IsNullOrEmpty(sResult.Attribute("DILFACTOR").Value) ? double.Parse((string)sResult.Attribute("DILFACTOR"), CultureInfo.InvariantCulture) : 0,
                              RawResult = (string)sResult.Attribute("RAWRESULT"),
                              StartDate = DateTime.Parse((string)sResult.Attribute("STARTDATE"), CultureInfo.InvariantCulture),
                              EndDate = DateTime.Parse((string)sResult.Attribute("ENDDATE"), CultureInfo.InvariantCulture),
                              Analyst = (string)sResult.Attribute("ANALYST"),
                              PQL = (string)sResult.Attribute("PQL"),
                              RawMDL = (string)sResult.Attribute("RAWMDL"),
                              RawPQL = (string)sResult.Attribute("RAWPQL"),
                              RLTUnit = (string)sResult.Attribute("RLTUNIT"),
                              RLTSource = (string)sResult.Attribute("RLTSOURCE"),
                              ResultPart = (string)sResult.Attribute("RESULTPART"),
                              ReplNum = (sResult.Attribute("REPLNUM") != null && !string.IsNullOrEmpty(sResult.Attribute("REPLNUM").Value)) ? int.Parse((string)sResult.Attribute("REPLNUM"), CultureInfo.InvariantCulture) : 0,
                              ResultChecksum = (string)sResult.Attribute("RESULTCHECKSUM"),
                              ChecksumVersion = !string.IsNullOrEmpty(sResult.Attribute("CHECKSUMVERSION").Value) ? int.Parse((string)sResult.Attribute("CHECKSUMVERSION"), CultureInfo.InvariantCulture) : 0,
                              ARef = (string)sResult.Attribute("AREF"),
                              TheResultSpecs = LoadResultsFromXML(sResult.Element("RESULTSPECS")),
                              TheReplicateResults = LoadReplicateResultsFromXML(sResult),
                              TheComments = LoadCommentsFromXML(sResult)
                          };

                if (results.Count() > 0)
                {
                    Clear();
                    foreach (ComponentResult result in results)
                    {
                        Add(result);
                    }
                }
                bSuccess = true;
            }
            catch
            {
                throw;
            }
            return bSuccess;
        }

        /// <summary>
        /// Builds replicate results bound to this collection's user and connection, passing in the
        /// whole COMPONENTRESULT element, not a child.
        /// </summary>
        ReplicateResults LoadReplicateResultsFromXML(XElement xEle)
        {
            ReplicateResults repResults;
            try
            {
                repResults = new ReplicateResults(uInfo, theConnection);
                repResults.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }
            return repResults;
        }

        /// <summary>
        /// Receives only the RESULTSPECS child element, which is null when the component has none.
        /// </summary>
        ResultSpecs LoadResultsFromXML(XElement xEle)
        {
            ResultSpecs results;
            try
            {
                results = new ResultSpecs(uInfo, theConnection);
                results.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }
            return results;
        }
        /// <summary>
        /// Like the replicate loader, this passes the whole component element to the comment list.
        /// </summary>
        Comments LoadCommentsFromXML(XElement element)
        {
            Comments theComments = new Comments(uInfo, theConnection);
            try
            {
                theComments.LoadFromXML(element);
            }
            catch
            {
                throw;
            }
            return theComments;
        }
    }
}
