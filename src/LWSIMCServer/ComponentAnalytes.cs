/*
 * Holds the analytes for one analyte code and builds each entry from tables in the in-memory
 * SIMCDataRepository data store, or from XML. Each ComponentAnalyte gets its own ComponentResults.
 * That object receives the location code and replicate count held here when it is created, so
 * LocCode and NumberOfReplicates must be set before calling a Load overload. In Load(aCode), codes
 * starting with "!" or "@" add one placeholder entry, and other codes load every ANALYTES row for
 * the code. Load(sampleNo, aCode) starts instead from the sample's MEAN_AVG rows in RESULT and
 * falls back to code-based entries when there are none. WriteToXML and LoadFromXML round-trip the
 * list together with each entry's results.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using LWUtilityBase;

namespace LWSIMCServer
{
    /// <summary>
    /// Items live in the inherited list; this class adds loading by code or sample, XML
    /// round-tripping, duplicate detection and lookup by name or abbreviation.
    /// </summary>
    public class ComponentAnalytes : LWList<ComponentAnalyte>, ILWListOperations
    {
        #region Variable Declarations
        /// <summary>
        /// Passed to every ComponentResults created here. Load(aCode) does nothing at all when it
        /// is null, while Load(sampleNo, aCode) does not check it.
        /// </summary>
        private readonly Database theConnection;
        /// <summary>
        /// Passed unchanged to every ComponentResults this list creates, including those rebuilt
        /// from XML.
        /// </summary>
        private readonly UserInfo uInfo;
        /// <summary>
        /// Copied into each ComponentResults at creation time, so changing it afterwards does not
        /// reach entries already loaded.
        /// </summary>
        private int numberOfReplicates = 0;
        #endregion

        #region Properties
        /// <summary>
        /// The setter escapes the value with FixSingleQuotes4SQL, upper-cases it with the invariant
        /// culture and stores it in locationCode. The getter passes the stored text through
        /// RemoveSingleQuotesReplace4SQL. Every Load path copies the stored locationCode, not this
        /// getter's result, into each entry's results.
        /// </summary>
        public string LocCode
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(locationCode);
            }
            set
            {
                locationCode = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
            }
        }
        public Database TheConnection
        {
            get
            {
                return theConnection;
            }
        }

        public int NumberOfReplicates
        {
            get
            {
                return numberOfReplicates;
            }
            // Writes only when the value differs and has no other side effect, so a new count
            // reaches only results created by later Load calls.
            set
            {
                if (value != numberOfReplicates)
                {
                    numberOfReplicates = value;
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Private so that a list cannot be made without the user info and connection that every
        /// ComponentResults needs.
        /// </summary>
        private ComponentAnalytes()
        {

        }
        #endregion

        public ComponentAnalytes(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
        }

        /// <summary>
        /// Upper-cases locCode before the LocCode setter, which escapes quotes and upper-cases
        /// again; a null locCode throws NullReferenceException here.
        /// </summary>
        public ComponentAnalytes(string locCode, UserInfo uInfo, Database theConnection) : this(uInfo, theConnection)
        {
            LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
        }

        #region Save & Load
        /// <summary>
        /// Builds a COMPONENTANALYTES element with one COMPONENTANALYTE child per entry, in list
        /// order, so LoadFromXML can rebuild both levels. Each child carries seven attributes plus
        /// the element from its own Results.WriteToXML. A null string property makes the XAttribute
        /// constructor throw ArgumentNullException. AnlNum is written with the invariant culture,
        /// which the (int) attribute cast on load can parse.
        /// </summary>
        public XElement WriteToXML()
        {
            try
            {
                return new XElement("COMPONENTANALYTES",
                    from analyte in list
                    select new XElement("COMPONENTANALYTE",
                                new XAttribute("ANALYTENAME", analyte.AnalyteName),
                                new XAttribute("ANLNUM", analyte.AnlNum.ToString(CultureInfo.InvariantCulture)),
                                new XAttribute("ANLABBR", analyte.AnlAbbr),
                                new XAttribute("ANLMDL", analyte.AnlMDL),
                                new XAttribute("CASNUMB", analyte.CasNumb),
                                new XAttribute("ANLPQL", analyte.AnlPQL),
                                new XAttribute("ANLUNIT", analyte.AnlUnit),
                                analyte.Results.WriteToXML()));
            }
            catch
            {
                // Rethrows the caught exception unchanged, keeping its original stack trace.
                throw;
            }
        }
        /// <summary>
        /// Expects ele to be the parent of a COMPONENTANALYTES element, like the one WriteToXML
        /// returns. If that child is missing, or a COMPONENTANALYTE has no ANLNUM attribute, a
        /// NullReferenceException is thrown. An ANLNUM that is present but empty becomes 0.
        /// </summary>
        public bool LoadFromXML(XElement ele)
        {
            try
            {
                var query = from eleAnalyte in ele.Element("COMPONENTANALYTES").Elements("COMPONENTANALYTE")
                            select new ComponentAnalyte
                            {
                                AnalyteName = (string)eleAnalyte.Attribute("ANALYTENAME"),
                                AnlNum = string.IsNullOrEmpty(eleAnalyte.Attribute("ANLNUM").Value) ? 0 : (int)eleAnalyte.Attribute("ANLNUM"),
                                AnlAbbr = (string)eleAnalyte.Attribute("ANLABBR"),
                                AnlMDL = (string)eleAnalyte.Attribute("ANLMDL"),
                                AnlPQL = (string)eleAnalyte.Attribute("ANLPQL"),
                                CasNumb = (string)eleAnalyte.Attribute("CASNUMB"),
                                AnlUnit = (string)eleAnalyte.Attribute("ANLUNIT"),
                                Results = LoadResultsFromXML(eleAnalyte)
                            };
                // The query is lazy, so Count() and the foreach each run it and build fresh
                // analytes and results; the entries added come from the second run. When no
                // COMPONENTANALYTE elements exist, the current contents are kept and true is still
                // returned.
                if (query.Count() > 0)
                {
                    Clear();
                    foreach(var analyte in query)
                    {
                        Add(analyte);
                    }
                }
                return true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gives the whole COMPONENTANALYTE element to a new ComponentResults that shares this
        /// list's user info and connection, and returns it once its LoadFromXML has run.
        /// </summary>
        private ComponentResults LoadResultsFromXML(XElement xEle)
        {
            ComponentResults componentResults;
            try
            {
                componentResults = new ComponentResults(uInfo, theConnection);
                componentResults.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }
            return componentResults;
        }
        #endregion

        #region Override
        /// <summary>
        /// Two analytes count as the same when their ACode matches ignoring case and either the
        /// name or the abbreviation also matches ignoring case. Example: an entry with ACode "X1",
        /// name "Lead" and abbreviation "Pb" matches a search object with "x1", "LEAD" and "Zn"
        /// through the name. A null search object gives false, and the loop stops at the first
        /// match.
        /// </summary>
        public override bool IsObjectExist(ComponentAnalyte searchObject)
        {
            bool retVal = false;
            if (searchObject == null) return false;
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].ACode.Equals(searchObject.ACode, StringComparison.OrdinalIgnoreCase) &&
                        (list[i].AnalyteName.Equals(searchObject.AnalyteName, StringComparison.OrdinalIgnoreCase) ||
                        list[i].AnlAbbr.Equals(searchObject.AnlAbbr, StringComparison.OrdinalIgnoreCase)))
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch
            {
                throw;
            }
            return retVal;
        }
        /// <summary>
        /// Loads entries for one analyte code from the data store. Only the plain-code branch
        /// clears the list first, so "!" and "@" codes append their single entry to whatever is
        /// already held.
        /// </summary>
        public void Load(string aCode)
        {
            StringBuilder query = new StringBuilder();
            try
            {
                if (theConnection != null)
                {
                    // A "!" code becomes one entry named after the upper-cased code itself, with
                    // number 0 and an empty abbreviation, MDL, CAS number, PQL and unit.
                    if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("!", StringComparison.Ordinal))
                    {
                        string code = aCode.ToUpper(CultureInfo.InvariantCulture);
                        int anlNum = 0;
                        string anlMDL = string.Empty;
                        string anlPQL = string.Empty;
                        string anlAbbr = string.Empty;
                        string anlUnit = string.Empty;

                        // The nested Results = { ... } initializer sets LocCode and
                        // NumberOfReplicates on the object the Results property returns, without
                        // assigning a new one. It runs after the constructor and before
                        // Results.Load, so the results see both values.
                        ComponentAnalyte compAnalyte = new ComponentAnalyte(aCode, code, anlNum,
                            anlAbbr, anlMDL, string.Empty, anlPQL, anlUnit, 
                            new ComponentResults(aCode, code, uInfo, theConnection))
                        {
                            Results =
                                {
                                    LocCode = locationCode,
                                    NumberOfReplicates = numberOfReplicates
                                }
                        };
                        // Results.Load receives the same empty MDL, PQL and unit and the zero
                        // number used for the entry.
                        compAnalyte.Results.Load(anlMDL, anlNum, anlPQL, anlUnit);
                        base.Add(compAnalyte);
                    }
                    else if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("@", StringComparison.Ordinal))
                    {
                        string analyteName = string.Empty;
                        DataRow[] dr = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select("ACODE='" + aCode.ToUpperInvariant() + "'");
                        if (dr.Length > 0)
                        {
                            analyteName = (dr[0]["ANAME"] != null) ? dr[0]["ANAME"].ToString() : aCode.ToUpper(CultureInfo.InvariantCulture);
                        }
                        int anlNum = 0;
                        string anlMDL = string.Empty;
                        string anlPQL = string.Empty;
                        string anlAbbr = string.Empty;
                        string anlUnit = string.Empty;

                        ComponentAnalyte compAnalyte = new ComponentAnalyte(aCode, analyteName, anlNum,
                            anlAbbr, anlMDL, string.Empty, anlPQL, anlUnit, 
                            new ComponentResults(aCode, analyteName, uInfo, theConnection))
                        { 
                            Results = 
                                { 
                                    LocCode = locationCode,
                                    NumberOfReplicates = numberOfReplicates 
                                } 
                        };
                        compAnalyte.Results.Load(anlMDL, anlNum, anlPQL, anlUnit);
                        base.Add(compAnalyte);
                    }
                    else
                    {
                        // Any other code replaces the list with one entry per ANALYTES row for the
                        // code, ordered by ANLNUM ascending; an unknown code leaves the list
                        // empty.
                        Clear();
                        DataRow[] drAnls = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Select("ACODE='" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'", "ANLNUM ASC");
                        foreach (DataRow dr in drAnls)
                        {
                            string analyteName = dr["ANLNAME"].ToString();
                            // ANLNUM is parsed with the current culture. An empty or non-numeric
                            // value throws FormatException, which reaches the catch below; entries
                            // added before that row stay in the list.
                            int anlNum = Convert.ToInt32(dr["ANLNUM"].ToString(), CultureInfo.CurrentCulture.NumberFormat);
                            string anlAbbr = dr["ANLABBR"].ToString();
                            string anlMDL = dr["ANLMDL"].ToString();
                            string casNumb = dr["CASNUMB"].ToString();
                            string anlPQL = dr["ANLPQL"].ToString();
                            string anlUnit = dr["ANLUNIT"].ToString();
                            ComponentAnalyte compAnalyte = new ComponentAnalyte(aCode, analyteName, anlNum,
                                    anlAbbr, anlMDL, casNumb, anlPQL, anlUnit,
                                    new ComponentResults(aCode, analyteName, uInfo, theConnection))
                            { 
                                Results = 
                                    { 
                                        LocCode = locationCode, 
                                        NumberOfReplicates = numberOfReplicates 
                                    }
                            };
                            compAnalyte.Results.Load(anlMDL, anlNum, anlPQL, anlUnit);
                            Add(compAnalyte);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Hands the exception and the query text to SetLastSQLCauseException before the
                // exception is rethrown.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, query.ToString());
                throw;
            }
        }
        /// <summary>
        /// Always clears the list, then reads the sample's RESULT rows for this code whose
        /// RESULTPART is MEAN_AVG, ordered by RLTNUM. Each such row yields one entry. When there
        /// are none, the entries come from the code alone.
        /// </summary>
        public void Load(string sampleNo, string aCode)
        {
            StringBuilder query = new StringBuilder();
            try
            {
                Clear();
                DataRow[] drResults = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["RESULT"].Select("SAMPNO='" + sampleNo.ToUpper(CultureInfo.InvariantCulture) + "' AND " +
                            "ACODE='" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' AND RESULTPART = 'MEAN_AVG'", "RLTNUM ASC");
                
                foreach (DataRow dr in drResults)
                {
                    string anlName = dr["ANALYTE"].ToString();
                    int anlNum = Convert.ToInt32(dr["RLTNUM"].ToString(), CultureInfo.CurrentCulture);
                    string anlAbbr = string.Empty;
                    string mdl = (dr["MDL"].ToString());
                    string casNumb = string.Empty;
                    string pql = dr["PQL"].ToString();
                    string anlUnit = dr["RLTUNIT"].ToString();
                    // This constructor overload also takes locationCode. The entry starts with
                    // MDL, PQL and unit from RESULT's MDL, PQL and RLTUNIT columns and an empty
                    // abbreviation and CAS number, and its initializer clears PropModifiedFlag
                    // last.
                    ComponentAnalyte compAnalyte = new ComponentAnalyte(locationCode, aCode, anlName,
                            anlNum, anlAbbr, mdl, casNumb, pql, anlUnit,
                            new ComponentResults(aCode, anlName, uInfo, theConnection))
                    { 
                        Results = 
                            {
                                LocCode = locationCode, 
                                NumberOfReplicates = numberOfReplicates
                            },
                            PropModifiedFlag = false
                    };
                    // Unlike the code-only paths, these results load the stored values for this
                    // sample, code and analyte name.
                    compAnalyte.Results.Load(sampleNo, aCode, compAnalyte.AnalyteName);

                    //Assign Analyte Abbr , CasNumb & AnlMDL if available
                    DataRow[] drAnls;
                    // For "$" codes the ANALYTES row is matched by name as well, so each analyte
                    // gets its own row; for other codes the first row for the code is used. The
                    // name goes inside a quoted filter value, so it is escaped with
                    // FixSingleQuotes4SQL.
                    if (aCode.StartsWith("$"))
                        drAnls = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' AND ANLNAME ='" + CommonFunctions.FixSingleQuotes4SQL(compAnalyte.AnalyteName) + "'");
                    else
                        drAnls = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");

                    // When a row is found, its abbreviation, CAS number, MDL, PQL and unit replace
                    // the values taken from RESULT, and PropModifiedFlag is cleared again after
                    // these assignments. Without a row, the RESULT values stay.
                    if (drAnls.Length > 0)
                    {
                        compAnalyte.AnlAbbr = drAnls[0]["ANLABBR"].ToString();
                        compAnalyte.CasNumb = drAnls[0]["CASNUMB"].ToString();
                        compAnalyte.AnlMDL = drAnls[0]["ANLMDL"].ToString();
                        compAnalyte.AnlPQL = drAnls[0]["ANLPQL"].ToString();
                        compAnalyte.AnlUnit = drAnls[0]["ANLUNIT"].ToString();
                        compAnalyte.PropModifiedFlag = false;
                    }

                    Add(compAnalyte);
                }
                if (drResults.Length > 0)
                {
                    // For "$" codes, each ANALYTES row without a result for this sample is
                    // appended after the result-based entries, in ANLNUM order, with results built
                    // from the ANALYTES values. Example: ANALYTES lists A, B and C and RESULT
                    // holds only B, so the list ends as B, A, C. This name match is
                    // case-sensitive, unlike the indexer.
                    if (aCode.StartsWith("$"))
                    {
                        DataRow[] drAnls = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' ", "ANLNUM ASC");
                        foreach (DataRow dr in drAnls)
                        {
                            string analyteName = dr["ANLNAME"].ToString();
                            ComponentAnalyte compAnalyte = this.list.FirstOrDefault(p => p.AnalyteName.Equals(analyteName));
                            if (compAnalyte == null)
                            {
                                int anlNum = Convert.ToInt32(dr["ANLNUM"].ToString(), CultureInfo.CurrentCulture.NumberFormat);
                                string anlAbbr = dr["ANLABBR"].ToString();
                                string anlMDL = dr["ANLMDL"].ToString();
                                string casNumb = dr["CASNUMB"].ToString();
                                string anlPQL = dr["ANLPQL"].ToString();
                                string anlUnit = dr["ANLUNIT"].ToString();
                                compAnalyte = new ComponentAnalyte(aCode, analyteName, anlNum,
                                        anlAbbr, anlMDL, casNumb, anlPQL, anlUnit,
                                        new ComponentResults(aCode, analyteName, uInfo, theConnection))
                                { 
                                    Results = 
                                        { 
                                            LocCode = locationCode, 
                                            NumberOfReplicates = numberOfReplicates
                                        }, 
                                        PropModifiedFlag = false
                                };
                                compAnalyte.Results.Load(anlMDL, anlNum, anlPQL, anlUnit);
                                Add(compAnalyte);
                            }
                        }
                    }
                }
                else
                {
                    // With no MEAN_AVG rows, a "!" code gives one entry named from ANL_LIST, with
                    // number 0 and empty values. Its results also get SimcSampNo. With no ANL_LIST
                    // row the list stays empty.
                    if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("!", StringComparison.Ordinal))
                    {
                        DataRow[] drAn = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' ");
                        if (drAn.Length > 0)
                        {
                            string anName = drAn[0]["ANAME"].ToString();
                            int anlNum = 0;
                            string anlAbbr = string.Empty;
                            string anlMDL = string.Empty;
                            string casNumb = string.Empty;
                            string pql = string.Empty;
                            string anlUnit = string.Empty;

                            ComponentAnalyte compAnalyte = new ComponentAnalyte(aCode, anName, anlNum,
                                anlAbbr, anlMDL, casNumb, pql, anlUnit,
                                new ComponentResults(aCode, anName, uInfo, theConnection))
                            { 
                                Results = { LocCode = locationCode, SimcSampNo = sampleNo , NumberOfReplicates = numberOfReplicates }, 
                                PropModifiedFlag = false 
                            };
                            compAnalyte.Results.Load(anlMDL, anlNum, pql, anlUnit);
                            Add(compAnalyte);
                        }
                    }
                    else if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("@", StringComparison.Ordinal))
                    {
                        DataRow[] drAn = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' ");
                        if (drAn.Length > 0)
                        {
                            string anName = drAn[0]["ANAME"].ToString();
                            int anlNum = 0;
                            string anlAbbr = string.Empty;
                            string anlMDL = string.Empty;
                            string casNumb = string.Empty;
                            string pql = string.Empty;
                            string anlUnit = string.Empty;
                            ComponentAnalyte compAnalyte = new ComponentAnalyte(aCode, Convert.ToString(anName), anlNum,
                                    anlAbbr, anlMDL, casNumb, pql, anlUnit,
                                    new ComponentResults(aCode, Convert.ToString(anName), uInfo, theConnection))
                            { 
                                Results = { LocCode = locationCode, NumberOfReplicates = numberOfReplicates }, 
                                PropModifiedFlag = false
                            };
                            compAnalyte.Results.Load(anlMDL, anlNum, pql, anlUnit);
                            Add(compAnalyte);
                        }
                    }
                    else if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("$", StringComparison.Ordinal))
                    {
                        Clear();
                        DataRow[] drAnls = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'", "ANLNUM ASC");
                        foreach (DataRow dr in drAnls)
                        {
                            string analyteName = dr["ANLNAME"].ToString();
                            int anlNum = Convert.ToInt32(dr["ANLNUM"].ToString(), CultureInfo.CurrentCulture.NumberFormat);
                            string anlAbbr = dr["ANLABBR"].ToString();
                            string anlMDL = dr["ANLMDL"].ToString();
                            string casNumb = dr["CASNUMB"].ToString();
                            string anlPQL = dr["ANLPQL"].ToString();
                            string anlUnit = dr["ANLUNIT"].ToString();
                            ComponentAnalyte compAnalyte = new ComponentAnalyte(aCode, analyteName, anlNum,
                                    anlAbbr, anlMDL, casNumb, anlPQL, anlUnit,
                                    new ComponentResults(aCode, analyteName, uInfo, theConnection))
                            { 
                                Results = { LocCode = locationCode, SimcSampNo = sampleNo, NumberOfReplicates = numberOfReplicates }, 
                                PropModifiedFlag = false
                            };
                            compAnalyte.Results.Load(anlMDL, anlNum, anlPQL, anlUnit);
                            Add(compAnalyte);
                        }
                    }
                    else
                    {
                        // Any other code gets one entry from its ANL_LIST row, whose unit comes
                        // from the AUNIT column; the other values stay empty and the number is 0.
                        Clear();
                        DataRow[] drAn = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' ");
                        if (drAn.Length > 0)
                        {
                            string anName = drAn[0]["ANAME"].ToString();
                            int anlNum = 0;
                            string anlAbbr = string.Empty;
                            string anlMDL = string.Empty;
                            string casNumb = string.Empty;
                            string pql = string.Empty;
                            string anlUnit = drAn[0]["AUNIT"].ToString();
                            ComponentAnalyte compAnalyte = new ComponentAnalyte(aCode, Convert.ToString(anName), anlNum,
                                    anlAbbr, anlMDL, casNumb, pql, anlUnit,
                                    new ComponentResults(aCode, Convert.ToString(anName), uInfo, theConnection))
                            { 
                                Results = { LocCode = locationCode, NumberOfReplicates = numberOfReplicates }, 
                                PropModifiedFlag = false 
                            };
                            compAnalyte.Results.Load(anlMDL, anlNum, pql, anlUnit);
                            Add(compAnalyte);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, query.ToString());
                throw;
            }
        }
        /// <summary>
        /// Loading needs a code, so callers use one of the Load overloads that take one, or
        /// LoadFromXML.
        /// </summary>
        public override void Load()
        {
            throw new NotSupportedException();
        }
        /// <summary>
        /// Saving is not supported by this list.
        /// </summary>
        public override void Save()
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the first entry whose name matches ignoring case, or whose abbreviation matches
        /// when searchByAbbreviation is true. The argument for the other field is ignored, and null
        /// is returned when nothing matches.
        /// </summary>
        public ComponentAnalyte this[string analyteName, string analyteAbbreviation, bool searchByAbbreviation]
        {
            get
            {
                ComponentAnalyte result = null;
                if (!searchByAbbreviation)
                {
                    result = list.FirstOrDefault(p => p.AnalyteName.Equals(analyteName, StringComparison.OrdinalIgnoreCase));
                }
                else
                {
                    result = list.FirstOrDefault(p => p.AnlAbbr.Equals(analyteAbbreviation, StringComparison.OrdinalIgnoreCase));
                }
                return result;
            }
        }
        /// <summary>
        /// Always throws NotSupportedException.
        /// </summary>
        public void LoadDefault()
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
