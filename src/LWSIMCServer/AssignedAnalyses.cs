/*
 * Keeps the ordered list of analyses assigned to a location or to a sample, and expands codes that
 * start with "#" (study groups) or "@" (containers) as they are added. Entries arrive through
 * Add(string), through Load, which reads the LOCTESTS, ANALYSIS and SGTESTS tables of the shared
 * SIMCDataRepository, or through LoadFromXML, and they leave through WriteToXML or Save. Save
 * flattens study groups with database queries, numbers and saves each analysis inside the caller's
 * transaction, and then deletes the analyses that Remove recorded. The study group and container
 * collections are kept beside the list, deduplicated by code, written out with it and rebuilt from
 * the same XML. LocCode should be set before Add or Load, because an empty locationCode switches
 * Add to the sample path and skips the LOCTESTS overrides.
 */
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LWUtilityBase;

namespace LWSIMCServer
{
    /// <summary>
    /// Encapsulates the list of analysis in a sample
    /// </summary>
    public class AssignedAnalyses : LWList<AssignedAnalysis>, ILWListOperations
    {
        /// <summary>
        /// Passed to each AssignedAnalysis built in the Sample branch of both Load overloads; the
        /// other paths never read it. Defaults to false.
        /// </summary>
        private bool isLoadResultsOnly = false;
        /// <summary>
        /// Handed to every child object and collection, and read for the database type when command
        /// strings are built and for the user number when ownership filters are built.
        /// </summary>
        private readonly UserInfo uInfo;
        /// <summary>
        /// Gets a "#" code from Add only when no entry with the same code, compared
        /// case-insensitively, is already present. LoadFromXML replaces the whole instance.
        /// </summary>
        private AssignedStudyGroups theAssignedStudyGroups;
        /// <summary>
        /// Collects "@" codes from Add under the same case-insensitive duplicate rule as the study
        /// groups. LoadFromXML also replaces it as a whole.
        /// </summary>
        private Containers theAssignedContainers;

        /// <summary>
        /// Location Code corresponding to the assigned analyses collection
        /// </summary>
        public string LocCode
        {
            // The getter passes the stored value through
            // CommonFunctions.RemoveSingleQuotesReplace4SQL. The setter upper-cases it after
            // CommonFunctions.FixSingleQuotes4SQL. Because of this, locationCode (used by Add and
            // in the Location filters) and LocCode (used in the Sample branch of Load) can hold
            // different text.
            get { return CommonFunctions.RemoveSingleQuotesReplace4SQL(locationCode); }
            set { locationCode = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Reference to the assigned study groups, the analysis belongs to
        /// </summary>
        public AssignedStudyGroups TheAssignedStudyGroups
        {
            // Returns the live collection, so a caller that changes it changes what WriteToXML
            // writes.
            get { return theAssignedStudyGroups; }
            set { theAssignedStudyGroups = value; }
        }

        /// <summary>
        /// Reference to the assigned containers, the analysis belongs to
        /// </summary>
        public Containers TheAssignedContainers
        {
            // Returns the live collection, not a copy.
            get { return theAssignedContainers; }
            set { theAssignedContainers = value; }
        }

        /// <summary>
        /// Reference to the database instance
        /// </summary>
        public Database TheConnection
        {
            // Set only by the public constructor, so it stays null for an instance made through
            // the private constructor.
            get { return theConnection; }
        }

        /// <summary>
        /// Load results or load results and Qualifiers ( I mean RItems )
        /// </summary>
        public bool LoadResultsOnly
        {
            // Read when Load builds each sample analysis from an ANALYSIS row, and passed on to
            // its constructor.
            get { return isLoadResultsOnly; }
            set { isLoadResultsOnly = value; }
        }

        /// <summary>
        /// Leaves uInfo, theConnection and all the lists null. Only code inside this class can call
        /// it.
        /// </summary>
        private AssignedAnalyses()
        {
        }

        /// <summary>
        /// Constructor to instantiate an instance of assigned analyses class
        /// </summary>
        /// <param name="db">Reference to the database instance</param>
        public AssignedAnalyses(UserInfo uInfo, Database theConnection)
        {
            // Every child collection gets the same user and connection. groupAnalyses and
            // removeAnalysisCollection are created here so that Remove and Save can use them
            // without null checks.
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            theAssignedStudyGroups = new AssignedStudyGroups(uInfo, theConnection);
            theAssignedContainers = new Containers(uInfo, theConnection);
            groupAnalyses = new List<AssignedAnalysis>();
            removeAnalysisCollection = new List<AssignedAnalysis>();
        }

        #region ILWListOperations Members
#pragma warning disable 108,114
        /// <summary>
        /// No Implementation
        /// </summary>
        void ILWListOperations.LoadDefault()
#pragma warning restore 108,114 //Incorrect warning
        {
        }
        #endregion

        #region Xml Serialization Routines
        /// <summary>
        /// Returns the assigned analyses collection in Xml format
        /// </summary>
        /// <returns>XElement instance</returns>
        public XElement WriteToXML()
        {
            // Result element; assigned inside the try so that any failure while building it is
            // rethrown unchanged.
            XElement xEle;
            try
            {
                // Builds one ASSIGNEDANALYSIS element per list entry, then appends the study group
                // and container elements after all of them. Numbers and dates use the invariant
                // culture, which matches the invariant-culture parsing in LoadFromXML. A null
                // PrepDate is written as DateTime.MinValue. A null TempContainer is written as an
                // empty CONTAINERHEADERACODE, which LoadContainer turns back into null. Comments,
                // SI forms, analytes and document objects are nested through their own WriteToXML
                // methods.
                xEle = new XElement("ASSIGNEDANALYSES",
                        from analysis in list
                        select new XElement("ASSIGNEDANALYSIS",
                                            new XAttribute("ANALYSISCODE", analysis.AnalysisCode),
                                            new XAttribute("ANALYSISNAME", analysis.AnalysisName),
                                            new XAttribute("ASSIGNEDANALYST", analysis.AssignedAnalyst),
                                            new XAttribute("ASSIGNEDINSTR", analysis.AssignedInstr),
                                            new XAttribute("SIFORM", analysis.SIForm),
                                            new XAttribute("PRICE", analysis.Price.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("DEPT", analysis.Dept),
                                            new XAttribute("DUEDATE", analysis.DueDate.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("HOLDDAYS", analysis.HoldDays.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("RHOLDDAYS", analysis.RHoldDays.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("PAMLIMITS", analysis.PAMLimits.ToString()),
                                            new XAttribute("STATUS", analysis.Status),
                                            new XAttribute("QABATCHED", analysis.QABatched.ToString()),
                                            new XAttribute("VALIDATOR", analysis.Validator),
                                            new XAttribute("ANALYST", analysis.Analyst),
                                            new XAttribute("VALDATE", analysis.ValDate.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("ANLNUMBER", analysis.AnlNumber.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("PRICEISSET", analysis.PriceIsSet.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("QUAL_TYPE", analysis.Qual_Type),
                                            new XAttribute("RDUEDATE", analysis.RDueDate.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("RLT_TYPE", analysis.Rlt_Type),
                                            new XAttribute("RLT2_TYPE", analysis.Rlt2_Type),
                                            new XAttribute("STUDYGROUPCODE", analysis.StudyGroupCode),
                                            new XAttribute("CONTAINERCODE", analysis.ContainerCode),
                                            new XAttribute("AMDL", analysis.AMDL),
                                            new XAttribute("NONREP", analysis.IsNonReportable),
                                            new XAttribute("NONINV", analysis.IsNonInvoiceable),
                                            new XAttribute("ISCALCTRIGGER", analysis.IsCalcTrigger.ToString()),
                                            new XAttribute("ISCALCTARGET", analysis.IsCalcTarget.ToString()),
                                            new XAttribute("ISXLCALCTRIGGER", analysis.IsXLCalcTrigger.ToString()),
                                            new XAttribute("ISXLCALCTARGET", analysis.IsXLCalcTarget.ToString()),
                                            new XAttribute("XLCALCULATIONCODE", analysis.XLCalculationCode),
                                            new XAttribute("CALCULATIONFUNCTION", analysis.CalculationFunction),
                                            new XAttribute("AMODDATE", analysis.ModDate.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("AMODUSER", analysis.ModUser),
                                            new XAttribute("ADDCOMPS", analysis.AddComponentAnalyte_AddHoc),
                                            new XAttribute("REPALL", analysis.ReportAllComponents),
                                            new XAttribute("ASDATE", analysis.ASDate.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("AEDATE", analysis.AEDate.ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("APRD", (analysis.PrepDate ?? DateTime.MinValue).ToString(CultureInfo.InvariantCulture)),
                                            new XAttribute("AOWNER", analysis.AnlOwner),
                                            new XAttribute("AREADOWNER", analysis.AnlReadOwner),
                                            new XAttribute("NOOFREPLICATES", analysis.NumberOfReplicates),
                                            new XAttribute("REPLICATEMETHOD", analysis.ReplicateMethod),
                                            new XAttribute("AREF", analysis.ARef),
                                            new XAttribute("SELECTREPLICATEFROM", analysis.SelectReplicateFrom),
                                            new XAttribute("CONTAINERHEADERACODE", analysis.TempContainer == null ? String.Empty : analysis.TempContainer.AnalysisCode.ToString()),
                                            new XAttribute("CONTAINERSIZE", analysis.ContainerSize),
                                            new XAttribute("CONTAINERTYPE", analysis.ContainerType),
                                            new XAttribute("PRESERVATIVE", analysis.Preservative),
                                            analysis.TheComments.WriteToXML(),
                                            analysis.AnlSIForms.WriteToXML(),
                                            analysis.Analytes.WriteToXML(),
                                            analysis.DocObjects.WriteToXML()
                                             ),
                                    theAssignedStudyGroups.WriteToXML(),
                                    theAssignedContainers.WriteToXML()
                                );
            }
            catch
            {
                // A bare throw keeps the original stack trace. Nothing is logged or wrapped here.
                throw;
            }
            // Returns the ASSIGNEDANALYSES element itself. LoadFromXML instead expects a parent
            // that contains this element.
            return xEle;
        }

        /// <summary>
        /// Load the assigned analyses collection from the xml
        /// </summary>
        /// <param name="ele">XElement instance</param>
        /// <returns>True if loaded successfully otherwise false</returns>
        public bool LoadFromXML(XElement ele)
        {
            // Becomes true only when the whole load finishes without an exception.
            bool loaded = false;
            IEnumerable<AssignedAnalysis> query;

            // A null element returns false and leaves the list, study groups and containers
            // untouched.
            if (ele == null)
            {
                return false;
            }

            try
            {
                // The query is deferred LINQ. It runs once for Count() and again in the foreach,
                // so each AssignedAnalysis and its nested collections are built twice, and only
                // the second set is kept. A missing ASSIGNEDANALYSES element throws
                // NullReferenceException.
                query = from eleAnalysis in ele.Element("ASSIGNEDANALYSES").Elements("ASSIGNEDANALYSIS")
                        select new AssignedAnalysis(uInfo, theConnection)
                        {
                            // Several attributes are required. A missing PRICE, HOLDDAYS, STATUS
                            // or ANLNUMBER throws on .Value. A missing boolean attribute throws on
                            // the explicit cast. DUEDATE, VALDATE, RDUEDATE and AMODDATE must hold
                            // parseable dates. RHOLDDAYS, NOOFREPLICATES and the text attributes
                            // after ADDCOMPS may be absent and fall back to 0 or an empty string.
                            // A missing ASDATE, AEDATE or APRD falls back to SIMC.minDate. An
                            // empty PRICE, HOLDDAYS, STATUS or ANLNUMBER becomes 0.
                            AnalysisCode = (string)eleAnalysis.Attribute("ANALYSISCODE"),
                            AnalysisName = (string)eleAnalysis.Attribute("ANALYSISNAME"),
                            AssignedAnalyst = (string)eleAnalysis.Attribute("ASSIGNEDANALYST"),
                            AssignedInstr = (string)eleAnalysis.Attribute("ASSIGNEDINSTR"),
                            SIForm = (string)eleAnalysis.Attribute("SIFORM"),
                            Price = !string.IsNullOrEmpty(eleAnalysis.Attribute("PRICE").Value) ? double.Parse((string)eleAnalysis.Attribute("PRICE"), CultureInfo.InvariantCulture) : 0,
                            Dept = (string)eleAnalysis.Attribute("DEPT"),
                            DueDate = DateTime.Parse((string)eleAnalysis.Attribute("DUEDATE"), CultureInfo.InvariantCulture),
                            HoldDays = !string.IsNullOrEmpty(eleAnalysis.Attribute("HOLDDAYS").Value) ? Int32.Parse((string)eleAnalysis.Attribute("HOLDDAYS"), CultureInfo.InvariantCulture) : 0,
                            RHoldDays = (eleAnalysis.Attribute("RHOLDDAYS") != null && !string.IsNullOrEmpty(eleAnalysis.Attribute("RHOLDDAYS").Value)) ? Int32.Parse((string)eleAnalysis.Attribute("RHOLDDAYS"), CultureInfo.InvariantCulture) : 0,
                            PAMLimits = (bool)eleAnalysis.Attribute("PAMLIMITS"),
                            Status = (!string.IsNullOrEmpty(eleAnalysis.Attribute("STATUS").Value) ? (int)eleAnalysis.Attribute("STATUS") : 0),
                            QABatched = (bool)eleAnalysis.Attribute("QABATCHED"),
                            Validator = (string)eleAnalysis.Attribute("VALIDATOR"),
                            Analyst = (string)eleAnalysis.Attribute("ANALYST"),
                            ValDate = DateTime.Parse((string)eleAnalysis.Attribute("VALDATE"), CultureInfo.InvariantCulture),
                            AnlNumber = (!string.IsNullOrEmpty(eleAnalysis.Attribute("ANLNUMBER").Value) ? (int)eleAnalysis.Attribute("ANLNUMBER") : 0),
                            PriceIsSet = (bool)eleAnalysis.Attribute("PRICEISSET"),
                            Qual_Type = (string)eleAnalysis.Attribute("QUAL_TYPE"),
                            RDueDate = DateTime.Parse((string)eleAnalysis.Attribute("RDUEDATE"), CultureInfo.InvariantCulture),
                            Rlt_Type = (string)eleAnalysis.Attribute("RLT_TYPE"),
                            Rlt2_Type = (string)eleAnalysis.Attribute("RLT2_TYPE"),
                            StudyGroupCode = (string)eleAnalysis.Attribute("STUDYGROUPCODE"),
                            ContainerCode = (string)eleAnalysis.Attribute("CONTAINERCODE"),
                            AMDL = (string)eleAnalysis.Attribute("AMDL"),
                            IsNonReportable = (bool)eleAnalysis.Attribute("NONREP"),
                            IsNonInvoiceable = (bool)eleAnalysis.Attribute("NONINV"),
                            IsCalcTrigger = (bool)eleAnalysis.Attribute("ISCALCTRIGGER"),
                            IsCalcTarget = (bool)eleAnalysis.Attribute("ISCALCTARGET"),
                            IsXLCalcTrigger = (bool)eleAnalysis.Attribute("ISXLCALCTRIGGER"),
                            IsXLCalcTarget = (bool)eleAnalysis.Attribute("ISXLCALCTARGET"),
                            XLCalculationCode = (string)eleAnalysis.Attribute("XLCALCULATIONCODE"),
                            CalculationFunction = (string)eleAnalysis.Attribute("CALCULATIONFUNCTION"),
                            ModDate = DateTime.Parse((string)eleAnalysis.Attribute("AMODDATE"), CultureInfo.InvariantCulture),
                            ModUser = (string)eleAnalysis.Attribute("AMODUSER"),
                            AddComponentAnalyte_AddHoc = (bool)eleAnalysis.Attribute("ADDCOMPS"),
                            ReportAllComponents = (bool)eleAnalysis.Attribute("REPALL"),
                            ASDate = eleAnalysis.Attribute("ASDATE") == null ? SIMC.minDate : DateTime.Parse((string)eleAnalysis.Attribute("ASDATE"), CultureInfo.InvariantCulture),
                            AEDate = eleAnalysis.Attribute("AEDATE") == null ? SIMC.minDate : DateTime.Parse((string)eleAnalysis.Attribute("AEDATE"), CultureInfo.InvariantCulture),
                            PrepDate = eleAnalysis.Attribute("APRD") == null ? SIMC.minDate : DateTime.Parse((string)eleAnalysis.Attribute("APRD"), CultureInfo.InvariantCulture),
                            AnlOwner = eleAnalysis.Attribute("AOWNER") != null ? (string)eleAnalysis.Attribute("AOWNER") : string.Empty,
                            AnlReadOwner = eleAnalysis.Attribute("AREADOWNER") != null ? (string)eleAnalysis.Attribute("AREADOWNER") : string.Empty,
                            NumberOfReplicates = (eleAnalysis.Attribute("NOOFREPLICATES") != null && !string.IsNullOrEmpty(eleAnalysis.Attribute("NOOFREPLICATES").Value)) ? Int32.Parse((string)eleAnalysis.Attribute("NOOFREPLICATES"), CultureInfo.InvariantCulture) : 0,
                            ReplicateMethod = (eleAnalysis.Attribute("REPLICATEMETHOD") != null) ? (string)eleAnalysis.Attribute("REPLICATEMETHOD") : string.Empty,
                            ARef = eleAnalysis.Attribute("AREF") != null ? (string)eleAnalysis.Attribute("AREF") : string.Empty,
                            SelectReplicateFrom = (eleAnalysis.Attribute("SELECTREPLICATEFROM") != null) ? (string)eleAnalysis.Attribute("SELECTREPLICATEFROM") : string.Empty,
                            TempContainer = LoadContainer((string)eleAnalysis.Attribute("CONTAINERHEADERACODE")),
                            ContainerSize = (eleAnalysis.Attribute("CONTAINERSIZE") != null) ? (string)eleAnalysis.Attribute("CONTAINERSIZE") : string.Empty,
                            ContainerType = (eleAnalysis.Attribute("CONTAINERTYPE") != null) ? (string)eleAnalysis.Attribute("CONTAINERTYPE") : string.Empty,
                            Preservative = (eleAnalysis.Attribute("PRESERVATIVE") != null) ? (string)eleAnalysis.Attribute("PRESERVATIVE") : string.Empty,
                            TheComments = LoadCommentsFromXML(eleAnalysis),
                            AnlSIForms = LoadSIFormsFromXML(eleAnalysis),
                            Analytes = LoadAnalytesFromXML(eleAnalysis),
                            DocObjects = LoadDocObjectsFromXML(eleAnalysis)
                        };

                // Both collections are rebuilt from the outer element and replace the current
                // ones, even when the XML holds no analyses.
                theAssignedStudyGroups = LoadAssignedStudyGroupsFromXML(ele);
                theAssignedContainers = LoadAssignedContainersFromXML(ele);

                // Existing entries are replaced only when the XML has at least one analysis. An
                // ASSIGNEDANALYSES element with no children leaves the old list in place, although
                // the groups and containers were already replaced.
                if (query.Count() > 0)
                {
                    // Entries go through the AssignedAnalysis overload of Add, not Add(string). No
                    // repository lookup, group expansion or LOCTESTS override happens, and
                    // removeAnalysisCollection is left unchanged.
                    Clear();
                    foreach (AssignedAnalysis theAnalysis in query)
                    {
                        Add(theAnalysis);
                    }
                }

                loaded = true;
            }
            catch
            {
                // Rethrows parse and cast failures from the second enumeration of the query.
                throw;
            }

            return loaded;
        }

        /// <summary>
        /// Function to load comments from xml element
        /// </summary>
        /// <param name="eleAnalysis">XElement Instance</param>
        /// <returns>Comments instance if comments exists else null</returns>
        private Comments LoadCommentsFromXML(XElement eleAnalysis)
        {
            // Always returns a new Comments object built with this collection's user and
            // connection. Comments.LoadFromXML reads from the per-analysis element, and any
            // exception it raises propagates.
            Comments aComments = new Comments(uInfo, theConnection);
            try
            {
                aComments.LoadFromXML(eleAnalysis);
            }
            catch
            {
                throw;
            }
            return aComments;
        }

        /// <summary>
        /// Function to load si forms from xml element
        /// </summary>
        /// <param name="xEle">XElement Instance</param>
        /// <returns>SIForms instance if si forms exists else null</returns>
        private SIForms LoadSIFormsFromXML(XElement xEle)
        {
            // Always returns a new SIForms object filled from the per-analysis element. Failures
            // propagate unchanged.
            SIForms theSIForms = new SIForms(uInfo, theConnection);
            try
            {
                theSIForms.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }
            return theSIForms;
        }

        /// <summary>
        /// Function to load container instance from xml element
        /// </summary>
        /// <param name="eleAnalysis">XElement instance</param>
        /// <returns>AssignedAnalysis instance if container header analysis exists else null</returns>
        private AssignedAnalysis LoadContainer(string aCode)
        {
            // A missing or empty CONTAINERHEADERACODE gives null, which mirrors how WriteToXML
            // writes a null TempContainer. Any other code builds a new AssignedAnalysis from that
            // code.
            if (string.IsNullOrEmpty(aCode))
                return null;
            return new AssignedAnalysis(aCode, uInfo, theConnection);
        }

        /// <summary>
        /// Function to load analytes from xml element
        /// </summary>
        /// <param name="xEle">XElement Instance</param>
        /// <returns>Analyte instance if analytes exists else empty collection</returns>
        private ComponentAnalytes LoadAnalytesFromXML(XElement xEle)
        {
            // Always returns a new ComponentAnalytes object filled from the per-analysis element.
            // An exception from its LoadFromXML propagates.
            ComponentAnalytes theAnalytesCollection = new ComponentAnalytes(uInfo, theConnection);
            try
            {
                theAnalytesCollection.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }
            return theAnalytesCollection;
        }

        /// <summary>
        /// Function to load study group from xml element
        /// </summary>
        /// <param name="aCode">XElement instance</param>
        /// <returns>Assigned Study Groups object</returns>
        private AssignedStudyGroups LoadAssignedStudyGroupsFromXML(XElement xEle)
        {
            // Reads from the outer element that was passed to LoadFromXML, not from a single
            // analysis, and returns a new collection that replaces theAssignedStudyGroups.
            AssignedStudyGroups theStudyGroups = new AssignedStudyGroups(uInfo, theConnection);
            theStudyGroups.LoadFromXML(xEle);
            return theStudyGroups;
        }

        /// <summary>
        /// Function to load container from xml element
        /// </summary>
        /// <param name="aCode">XElement instance</param>
        /// <returns>Assigned Study Groups object</returns>
        private Containers LoadAssignedContainersFromXML(XElement xEle)
        {
            // Like the study group loader, reads from the outer element and returns a new
            // Containers object. Exceptions are not caught here.
            Containers theContainers = new Containers(uInfo, theConnection);
            theContainers.LoadFromXML(xEle);
            return theContainers;
        }

        /// <summary>
        /// Function to load Doc Objects from xml element
        /// </summary>
        /// <param name="xEle">XElement Instance</param>
        /// <returns>DocumentObjects instance if Doc Objects exists else empty collection</returns>
        private DocumentObjects LoadDocObjectsFromXML(XElement xEle)
        {
            // Always returns a new DocumentObjects object filled from the per-analysis element.
            // Failures propagate.
            DocumentObjects theDocObjects = new DocumentObjects(uInfo, theConnection);
            try
            {
                theDocObjects.LoadFromXML(xEle);
            }
            catch
            {
                throw;
            }
            return theDocObjects;
        }
        #endregion
        /// <summary>
        /// Linear search of the list by AnalysisCode, compared case-insensitively with
        /// ToUpperInvariant. A null search object returns false. A null AnalysisCode on either side
        /// throws NullReferenceException.
        /// </summary>
        public override bool IsObjectExist(AssignedAnalysis searchObject)
        {
            bool found = false;
            if (searchObject == null)
                return false;
            try
            {
                int SampleIndex = 0;
                // The index moves forward only on a mismatch. A match ends the loop with found
                // set, so the method stops at the first hit.
                while (SampleIndex < list.Count)
                {
                    if (list[SampleIndex].AnalysisCode.ToUpperInvariant() != searchObject.AnalysisCode.ToUpperInvariant())
                    {
                        SampleIndex++;
                        continue;
                    }
                    found = true;
                    break;
                }
            }
            catch
            {
                throw;
            }
            return found;
        }

        /// <summary>
        /// Adds an analysis to the assigned analyses collection
        /// </summary>
        /// <param name="aCode">Analysis Code</param>
        public void Add(string aCode)
        {
            //First load the repositories wil be useful to retrieve calculation details...
            if (string.IsNullOrEmpty(locationCode)) //its a sample
            {
                // Runs only in sample mode, when locationCode is empty. ANL_LIST data for the code
                // is loaded when the store is missing, when it holds one table or fewer, or when
                // ANL_LIST has no row for aCode. The filter uses aCode exactly as passed, not
                // upper-cased. This step runs before the null/empty check below, so an empty code
                // still reaches the repository in sample mode.
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null &&
                    SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Count > 1)
                {
                    // check if analysis is in the repository. If not then load it form the database
                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select("ACODE = '" + aCode + "'").Length == 0)
                    {
                        // Fetches the repository data for just this analysis code.
                        SIMCDataRepository.Instance().LoadAnalysisRepositoryData(theConnection, uInfo, aCode);
                    }
                }
                else
                {
                    // The store is absent or not yet populated, so the load runs without a cache
                    // check.
                    SIMCDataRepository.Instance().LoadAnalysisRepositoryData(theConnection, uInfo, aCode);
                }
            }

            // Everything after this point is skipped for a null or empty code. The repository step
            // above has already run by then.
            if (aCode != null && !string.IsNullOrEmpty(aCode))
            {
                // Note : We cannot ensure the uniqueness of an item in a study group or container
                // since an analysis can be part of multiple study groups and container

                if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("#", StringComparison.Ordinal))  //Study Group
                {
                    // LoadStudyGroupInfo runs before the duplicate check, so it runs even when the
                    // group is already in theAssignedStudyGroups.
                    AssignedStudyGroup theAssignedStudyGroup = new AssignedStudyGroup(aCode.ToUpper(CultureInfo.InvariantCulture), uInfo, theConnection);
                    theAssignedStudyGroup.LoadStudyGroupInfo();
                    if (theAssignedStudyGroups.Count > 0)
                    {
                        // Compared case-insensitively. A group that is already present is kept as
                        // the original instance, and the freshly loaded one is dropped.
                        AssignedStudyGroup existingAssignedStudyGroup = theAssignedStudyGroups.FirstOrDefault<AssignedStudyGroup>(studyGroup => studyGroup.StudyGroupCode.ToUpper(CultureInfo.InvariantCulture) == theAssignedStudyGroup.StudyGroupCode.ToUpper(CultureInfo.InvariantCulture));
                        if (existingAssignedStudyGroup == null)
                        {
                            theAssignedStudyGroups.Add(theAssignedStudyGroup);
                        }
                    }
                    else
                    {
                        theAssignedStudyGroups.Add(theAssignedStudyGroup);
                    }
                    // The "#" code itself is not added to the list. Its member analyses are
                    // appended directly to list through the ref parameter, each tagged with its
                    // group code, and PropModifiedFlag is not set on them.
                    GetStudyGroupAnalyses(aCode.ToUpper(CultureInfo.InvariantCulture), ref list);
                }
                else if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("@", StringComparison.Ordinal))  //Container
                {
                    // For an "@" code the container is recorded, and the code itself is then added
                    // as one analysis. Its member analyses are not expanded on this path.
                    Container theAssignedContainer = new Container(aCode.ToUpper(CultureInfo.InvariantCulture), uInfo, theConnection);
                    theAssignedContainer.LoadContainerInfo();
                    if (theAssignedContainers.Count > 0)
                    {
                        Container existingAssignedContainer = theAssignedContainers.FirstOrDefault<Container>(container => container.ContainerCode.ToUpper(CultureInfo.InvariantCulture) == theAssignedContainer.ContainerCode.ToUpper(CultureInfo.InvariantCulture));
                        if (existingAssignedContainer == null)
                        {
                            theAssignedContainers.Add(theAssignedContainer);
                        }
                    }
                    else
                    {
                        theAssignedContainers.Add(theAssignedContainer);
                    }
                    // Built as a Location object with an empty sample number. IsObjectExist then
                    // skips a code that is already listed, ignoring case.
                    AssignedAnalysis theAnalysis = new AssignedAnalysis(ObjectType.Location, "", locationCode, aCode, uInfo, theConnection);
                    if (!IsObjectExist(theAnalysis))
                    {
                        // The new entry is marked as modified. base.Add is used so that this
                        // string overload is not called again.
                        theAnalysis.PropModifiedFlag = true;
                        base.Add(theAnalysis);
                    }
                }
                else  //Its an Anaytical method
                {
                    // A plain analytical code follows the same duplicate check and modified flag
                    // as the container code above.
                    AssignedAnalysis theAnalysis = new AssignedAnalysis(ObjectType.Location, "", locationCode, aCode, uInfo, theConnection);
                    if (!IsObjectExist(theAnalysis))
                    {
                        theAnalysis.PropModifiedFlag = true;
                        base.Add(theAnalysis);
                    }
                }

                // For sample no need to load default. if sample was being modified then user might have done some changes.
                // this will refresh the Hold Time
                if (!string.IsNullOrEmpty(locationCode))
                {
                    //PCR-278140948366
                    //We have to load the Hold Days and RHolds from the LOCTESTS table before even applying the ANL_LIST data
                    //From our studies, it appears that if both the values are not entered in the SIMC.EXE (Which will be 
                    //placed as 0 in the table), the SP dbo.sp_Get_AnlLoc_Attributes which is called as a part of ANL_LIST data, 
                    //it is placing them as NULL and so they are not being set/loaded to the LIMS anymore.
                    DataRow[] loctRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCTESTS"].Select("LOCCODE = '" + locationCode.ToUpper(CultureInfo.InvariantCulture) + "' AND ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    // The match uses Equals against the upper-cased code, which is case-sensitive,
                    // so it finds entries whose AnalysisCode is stored in upper case. For a "#"
                    // code the list holds the member analyses, not the group code, so analysis is
                    // usually null and no LOCTESTS values are applied.
                    AssignedAnalysis analysis = this.FirstOrDefault(p => p.AnalysisCode.Equals(aCode.ToUpper(CultureInfo.InvariantCulture)));
                    // Only the first matching LOCTESTS row is used.
                    if (loctRows.Length > 0 && analysis != null)
                    {
                        // A DBNull or empty value becomes 0. A non-numeric value makes
                        // Convert.ToInt32 throw FormatException.
                        int chold = !string.IsNullOrEmpty(loctRows[0]["CHOLDMINS"].ToString()) ? Convert.ToInt32(loctRows[0]["CHOLDMINS"].ToString()) : 0;
                        int rhold = !string.IsNullOrEmpty(loctRows[0]["RHOLDMINS"].ToString()) ? Convert.ToInt32(loctRows[0]["RHOLDMINS"].ToString()) : 0;
                        // Only a positive value overrides. For example, CHOLDMINS 0 keeps the
                        // HoldDays already on the analysis, while CHOLDMINS 48 sets HoldDays to
                        // 48. The same rule applies to RHOLDMINS and RHoldDays.
                        analysis.HoldDays = chold > 0 ? chold : analysis.HoldDays;
                        analysis.RHoldDays = rhold > 0 ? rhold : analysis.RHoldDays;

                        // Each optional column is applied only if the LOCTESTS table has it. A
                        // DBNull in NOOFREPLICATES gives an empty string, which Convert.ToInt32
                        // rejects with FormatException. Unlike the hold values, this uses the
                        // current culture.
                        if (loctRows[0].Table.Columns.Contains("NOOFREPLICATES"))
                            analysis.NumberOfReplicates = Convert.ToInt32(loctRows[0]["NOOFREPLICATES"].ToString(), CultureInfo.CurrentCulture);
                        // Copied as text. A DBNull becomes an empty string and overwrites whatever
                        // the analysis already held.
                        if (loctRows[0].Table.Columns.Contains("REPLICATEMETHOD"))
                            analysis.ReplicateMethod = loctRows[0]["REPLICATEMETHOD"].ToString();
                        if (loctRows[0].Table.Columns.Contains("REPSELECTION"))
                            analysis.SelectReplicateFrom = loctRows[0]["REPSELECTION"].ToString();
                        // Convert.ToString also turns a DBNull into an empty string.
                        if (loctRows[0].Table.Columns.Contains("AREF"))
                            analysis.ARef = Convert.ToString(loctRows[0]["AREF"]);//PCR-290135370704
                        // This schema check runs once per call to Add. When CONTAINER_HEADER has
                        // an OBJID column, TempContainer is built from CONT_CODE; otherwise it is
                        // built from CONT_TYPE.
                        if (CommonFunctions.IsColumnExistsInTable("CONTAINER_HEADER", "OBJID", uInfo.DatabaseType, theConnection))
                        {
                            if (loctRows[0].Table.Columns.Contains("CONT_CODE")) //Container Header Analysis is set as an old tube/dish number
                                analysis.TempContainer = new AssignedAnalysis(loctRows[0]["CONT_CODE"].ToString(), uInfo, theConnection);
                        }
                        else
                        {
                            if (loctRows[0].Table.Columns.Contains("CONT_TYPE")) //Container Header Analysis is set as an old tube/dish number
                                analysis.TempContainer = new AssignedAnalysis(loctRows[0]["CONT_TYPE"].ToString(), uInfo, theConnection);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds an analysis to the assigned analyses collection
        /// </summary>
        /// <param name="aCode">Analysis Code</param>
        /// <param name="theAnalysisLoadOptions"></param>
        public void Add(string aCode, AnalysisLoadOptions theAnalysisLoadOptions)
        {
            //First load the repositories wil be useful to retrieve calculation details...
            if (string.IsNullOrEmpty(locationCode)) //its a sample
            {
                // Same flow as Add(string), with three differences. The load options are passed to
                // the AssignedAnalysis built for "@" and plain codes. Study group members are
                // still built without options by GetStudyGroupAnalyses. The LOCTESTS step copies
                // only the hold and replicate values, not AREF or TempContainer.
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null &&
                    SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Count > 1)
                {
                    // check if analysis is in the repository. If not then load it form the database
                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select("ACODE = '" + aCode + "'").Length == 0)
                    {
                        // Same cache-miss load as in Add(string), using the raw code in the
                        // filter.
                        SIMCDataRepository.Instance().LoadAnalysisRepositoryData(theConnection, uInfo, aCode);
                    }
                }
                else
                {
                    SIMCDataRepository.Instance().LoadAnalysisRepositoryData(theConnection, uInfo, aCode);
                }
            }

            // Null or empty codes stop here, after the repository step.
            if (aCode != null && !string.IsNullOrEmpty(aCode))
            {
                // Note : We cannot ensure the uniqueness of an item in a study group or container
                // since an analysis can be part of multiple study groups and container

                if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("#", StringComparison.Ordinal))  //Study Group
                {
                    AssignedStudyGroup theAssignedStudyGroup = new AssignedStudyGroup(aCode.ToUpper(CultureInfo.InvariantCulture), uInfo, theConnection);
                    // Study group info is loaded before the duplicate check, as in Add(string).
                    theAssignedStudyGroup.LoadStudyGroupInfo();
                    if (theAssignedStudyGroups.Count > 0)
                    {
                        AssignedStudyGroup existingAssignedStudyGroup = theAssignedStudyGroups.FirstOrDefault<AssignedStudyGroup>(studyGroup => studyGroup.StudyGroupCode.ToUpper(CultureInfo.InvariantCulture) == theAssignedStudyGroup.StudyGroupCode.ToUpper(CultureInfo.InvariantCulture));
                        if (existingAssignedStudyGroup == null)
                        {
                            theAssignedStudyGroups.Add(theAssignedStudyGroup);
                        }
                    }
                    else
                    {
                        theAssignedStudyGroups.Add(theAssignedStudyGroup);
                    }
                    // Members are expanded from the repository's SGTESTS table into list. The load
                    // options are not passed to them.
                    GetStudyGroupAnalyses(aCode.ToUpper(CultureInfo.InvariantCulture), ref list);
                }
                else if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("@", StringComparison.Ordinal))  //Container
                {
                    Container theAssignedContainer = new Container(aCode.ToUpper(CultureInfo.InvariantCulture), uInfo, theConnection);
                    theAssignedContainer.LoadContainerInfo();
                    if (theAssignedContainers.Count > 0)
                    {
                        Container existingAssignedContainer = theAssignedContainers.FirstOrDefault<Container>(container => container.ContainerCode.ToUpper(CultureInfo.InvariantCulture) == theAssignedContainer.ContainerCode.ToUpper(CultureInfo.InvariantCulture));
                        if (existingAssignedContainer == null)
                        {
                            theAssignedContainers.Add(theAssignedContainer);
                        }
                    }
                    else
                    {
                        theAssignedContainers.Add(theAssignedContainer);
                    }
                    // The options are passed to the constructor, which is the only change from
                    // Add(string) for container codes.
                    AssignedAnalysis theAnalysis = new AssignedAnalysis(ObjectType.Location, "", locationCode, aCode, uInfo, theConnection, theAnalysisLoadOptions);
                    if (!IsObjectExist(theAnalysis))
                    {
                        theAnalysis.PropModifiedFlag = true;
                        base.Add(theAnalysis);
                    }
                }
                else  //Its an Anaytical method
                {
                    // The options are passed for plain analytical codes as well. The duplicate
                    // check ignores case.
                    AssignedAnalysis theAnalysis = new AssignedAnalysis(ObjectType.Location, "", locationCode, aCode, uInfo, theConnection, theAnalysisLoadOptions);
                    if (!IsObjectExist(theAnalysis))
                    {
                        theAnalysis.PropModifiedFlag = true;
                        base.Add(theAnalysis);
                    }
                }

                // For sample no need to load default. if sample was being modified then user might have done some changes.
                // this will refresh the Hold Time
                if (!string.IsNullOrEmpty(locationCode))
                {
                    //PCR-278140948366
                    //We have to load the Hold Days and RHolds from the LOCTESTS table before even applying the ANL_LIST data
                    //From our studies, it appears that if both the values are not entered in the SIMC.EXE (Which will be 
                    //placed as 0 in the table), the SP dbo.sp_Get_AnlLoc_Attributes which is called as a part of ANL_LIST data, 
                    //it is placing them as NULL and so they are not being set/loaded to the LIMS anymore.
                    DataRow[] loctRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCTESTS"].Select("LOCCODE = '" + locationCode.ToUpper(CultureInfo.InvariantCulture) + "' AND ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    // The same case-sensitive match on the upper-cased code, so entries whose code
                    // is stored in lower or mixed case get no overrides.
                    AssignedAnalysis analysis = this.FirstOrDefault(p => p.AnalysisCode.Equals(aCode.ToUpper(CultureInfo.InvariantCulture)));
                    if (loctRows.Length > 0 && analysis != null)
                    {
                        // An empty or DBNull value becomes 0. Non-numeric text throws
                        // FormatException.
                        int chold = !string.IsNullOrEmpty(loctRows[0]["CHOLDMINS"].ToString()) ? Convert.ToInt32(loctRows[0]["CHOLDMINS"].ToString()) : 0;
                        int rhold = !string.IsNullOrEmpty(loctRows[0]["RHOLDMINS"].ToString()) ? Convert.ToInt32(loctRows[0]["RHOLDMINS"].ToString()) : 0;
                        // The positive-only rule applies: zero or negative values keep the current
                        // hold values.
                        analysis.HoldDays = chold > 0 ? chold : analysis.HoldDays;
                        analysis.RHoldDays = rhold > 0 ? rhold : analysis.RHoldDays;

                        // A DBNull in NOOFREPLICATES makes Convert.ToInt32 throw FormatException.
                        // REPLICATEMETHOD and REPSELECTION are copied as text.
                        if (loctRows[0].Table.Columns.Contains("NOOFREPLICATES"))
                            analysis.NumberOfReplicates = Convert.ToInt32(loctRows[0]["NOOFREPLICATES"].ToString(), CultureInfo.CurrentCulture);
                        if (loctRows[0].Table.Columns.Contains("REPLICATEMETHOD"))
                            analysis.ReplicateMethod = loctRows[0]["REPLICATEMETHOD"].ToString();
                        if (loctRows[0].Table.Columns.Contains("REPSELECTION"))
                            analysis.SelectReplicateFrom = loctRows[0]["REPSELECTION"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the study group analyses and populates an analyses list
        /// </summary>
        /// <param name="aCode">Study Group Code</param>
        /// <param name="theAssignedAnalyisisList">Analyses List</param>
        private void GetStudyGroupAnalyses(string aCode, ref List<AssignedAnalysis> theAssignedAnalyisisList)
        {
            // Reads group membership only from the repository's SGTESTS table, with no database
            // query. Members come back in SGANUM order.
            try
            {
                // The group code is upper-cased in the filter, so the SGTESTS ACODE values must be
                // stored in upper case to match.
                DataRow[] dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SGTESTS"].Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'", "SGANUM ASC");
                foreach (DataRow dr in dataRows)
                {
                    // A nested group is expanded in place, at its own SGANUM position, so its
                    // members land between the outer group's neighbouring entries.
                    if (dr["SGACODE"].ToString().StartsWith("#", StringComparison.Ordinal))  //check if study group
                    {
                        GetStudyGroupAnalyses(dr["SGACODE"].ToString().ToUpper(CultureInfo.InvariantCulture), ref theAssignedAnalyisisList);
                    }
                    else
                    {
                        // StudyGroupCode is the innermost group. For example, if #A contains #B
                        // and #B contains X, expanding #A tags X with #B.
                        AssignedAnalysis theAnalysis = new AssignedAnalysis(ObjectType.Location, "", locationCode, dr["SGACODE"].ToString().ToUpper(CultureInfo.InvariantCulture), uInfo, theConnection) { StudyGroupCode = aCode.ToUpper(CultureInfo.InvariantCulture) };
                        // The duplicate check covers the whole target list, including directly
                        // added analyses. The first occurrence wins, so an analysis that belongs
                        // to two groups keeps the first group's code.
                        if (theAssignedAnalyisisList.Find(theTempAnalysis => theAnalysis.AnalysisCode.ToUpper(CultureInfo.InvariantCulture) == theTempAnalysis.AnalysisCode.ToUpper(CultureInfo.InvariantCulture)) == null)
                            theAssignedAnalyisisList.Add(theAnalysis);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the container analyses
        /// </summary>
        /// <param name="sampleNo">Sample No</param>
        /// <param name="theAssignedAnalyisisList"></param>
        private void GetContainerAnalyses(string aCode, ref List<AssignedAnalysis> theAssignedAnalyisisList)
        {
            // Builds a query for the ACODE values that BOTTLELIST lists under the container code
            // and that also exist in ANL_LIST. The ownership and active-state filter from
            // GetAnalysisOwnership is appended after the WHERE conditions.
            string aSQL = "SELECT BOTTLELIST.ACODE FROM ANL_LIST, BOTTLELIST WHERE ANL_LIST.ACODE = BOTTLELIST.ACODE AND BOTTLELIST.BOTTLECODE='" + CommonFunctions.FixSingleQuotes4SQL(aCode.ToUpper(CultureInfo.InvariantCulture)) + "' " + GetAnalysisOwnership() + " ";

            try
            {
                // With a null connection nothing is queried and the list is left unchanged.
                if (theConnection != null)
                {
                    using (DataSet theDataSet = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(aSQL, uInfo.DatabaseType)))
                    {
                        // Only the first result table is read. An empty result adds nothing.
                        if (theDataSet != null && theDataSet.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < theDataSet.Tables[0].Rows.Count; i++)
                            {
                                // Nested "#" codes are expanded from the repository through
                                // GetStudyGroupAnalyses. Nested "@" codes are skipped. Other codes
                                // are added once each, tagged with this container's code and
                                // marked as modified.
                                if (theDataSet.Tables[0].Rows[i]["ACODE"].ToString().StartsWith("#", StringComparison.Ordinal))  //check if study group
                                {
                                    GetStudyGroupAnalyses(theDataSet.Tables[0].Rows[i]["ACODE"].ToString().ToUpper(CultureInfo.InvariantCulture), ref theAssignedAnalyisisList);
                                }
                                else if (theDataSet.Tables[0].Rows[i]["ACODE"].ToString().StartsWith("@", StringComparison.Ordinal))  //Container
                                {
                                    // do nothing.
                                }
                                else  //Its an Anaytical method
                                {
                                    AssignedAnalysis theAnalysis = new AssignedAnalysis(ObjectType.Location, "", locationCode, theDataSet.Tables[0].Rows[i]["ACODE"].ToString().ToUpper(CultureInfo.InvariantCulture), uInfo, theConnection) { ContainerCode = aCode.ToUpper(CultureInfo.InvariantCulture) };
                                    if (theAssignedAnalyisisList.Find(theTempAnalysis => theAnalysis.AnalysisCode.ToUpper(CultureInfo.InvariantCulture) == theTempAnalysis.AnalysisCode.ToUpper(CultureInfo.InvariantCulture)) == null)
                                    {
                                        theAnalysis.PropModifiedFlag = true;
                                        theAssignedAnalyisisList.Add(theAnalysis);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Attaches the command text to the exception before rethrowing it, so the caller
                // can see which SQL failed.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, CommonFunctions.GetCommandString(aSQL, uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// Removes the analysis from the assigned analyses collection
        /// </summary>
        /// <param name="aCode">Analysis Code</param>
        /// <returns>True if item is removed, false otherwise</returns>
        public bool Remove(string aCode)
        {
            // Removes only the first entry whose code matches, ignoring case. The study group and
            // container collections are not changed. A null or empty code returns false.
            bool found = false;
            if (string.IsNullOrEmpty(aCode))
                return false;

            try
            {
                int itemIndex = 0;
                while (itemIndex < list.Count)
                {
                    if (aCode.ToUpper(CultureInfo.InvariantCulture) != list[itemIndex].AnalysisCode.ToUpper(CultureInfo.InvariantCulture))
                    {
                        itemIndex++;
                        continue;
                    }
                    // The entry is recorded before it leaves the list, so Save can delete it
                    // later. Removing the same code again after re-adding it records a second
                    // entry.
                    removeAnalysisCollection.Add(list[itemIndex]);
                    list.RemoveAt(itemIndex);
                    found = true;
                    break;
                }
            }
            catch
            {
                throw;
            }

            return found;
        }

        /// <summary>
        /// Gets the SQL string to be passed based on the analysis owner property and login info
        /// </summary>
        /// <returns>SQL string</returns>
        private string GetAnalysisOwnership()
        {
            // Combines three filter fragments: owner, read-owner and active state. For example,
            // owner X, read-owner Y and state Z give " AND ( X OR Y ) AND (Z) ". With no owner
            // fragment, the read-owner fragment is ignored and only " AND Z " can result. With
            // neither owner nor state fragment, the result is empty.
            string analysisOwnership = string.Empty;

            CommonFunctions theCommFunctions = new CommonFunctions(theConnection);
            // Each call builds both ownership fragments and the state fragment again; none of them
            // is cached.
            string ownershipString = theCommFunctions.BuildOwnerQuery4User(uInfo.UserNumber, CommonFunctions.QueryType.AnalysisOwn);
            string readOnlyString = theCommFunctions.BuildOwnerQuery4User(uInfo.UserNumber, CommonFunctions.QueryType.AnalysisReadOwn);
            string stateManagementString = BusinessStateMgmt.GetActiveStateQuery("ANALYSIS", theConnection);

            if (!string.IsNullOrEmpty(ownershipString))
            {
                if (!string.IsNullOrEmpty(stateManagementString))
                {
                    analysisOwnership = string.Format(" AND ( {0} OR {1} ) AND ({2}) ", ownershipString, readOnlyString, stateManagementString);
                }
                else
                {
                    analysisOwnership = string.Format(" AND ( {0} OR {1} ) ", ownershipString, readOnlyString);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(stateManagementString))
                {
                    analysisOwnership = string.Format(" AND {0} ", stateManagementString);
                }
            }
            // The leading " AND " means the result must be appended after an existing WHERE
            // clause.
            return analysisOwnership;
        }

        /// <summary>
        /// Load analyses for the object which is passed
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="objCode"></param>
        public void Load(ObjectType objType, string objCode)
        {
            // Holds the text that is attached to a failure at the end of this method.
            StringBuilder sqlString = new StringBuilder();

            // An empty object code returns before Clear, so the current list is kept.
            if (string.IsNullOrEmpty(objCode))
                return;
            try
            {
                // A null connection skips the whole load, even though the rows come from the
                // repository and not from the connection.
                if (theConnection != null)
                {
                    if (objType == ObjectType.Location)
                    {
                        // Location: each LOCTESTS code for objCode is added in LTESTNUM order
                        // through Add(string), so group expansion and the LOCTESTS overrides
                        // apply. Those overrides filter on locationCode, not on objCode, so the
                        // two should refer to the same location.
                        this.Clear();
                        DataRow[] dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCTESTS"].Select("LOCCODE = '" + objCode.ToUpper(CultureInfo.InvariantCulture) + "'", "LTESTNUM ASC");
                        foreach (DataRow dr in dataRows)
                        {
                            string aCode = dr["ACODE"].ToString();
                            this.Add(aCode.ToUpper(CultureInfo.InvariantCulture));
                        }
                    }
                    else if (objType == ObjectType.Sample)
                    {
                        // Sample: each ANALYSIS row for the sample becomes one analysis built from
                        // the row itself, in ANUM order. Entries are added without expansion or
                        // duplicate checks.
                        this.Clear();
                        DataRow[] dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].Select("SAMPNO = '" + objCode.ToUpper(CultureInfo.InvariantCulture) + "'", "ANUM ASC");
                        foreach (DataRow dr in dataRows)
                        {
                            string aCode = dr["ACODE"].ToString();
                            AssignedAnalysis anAnalysis = new AssignedAnalysis(ObjectType.Sample, objCode.ToUpper(CultureInfo.InvariantCulture), locationCode, aCode, uInfo, theConnection, isLoadResultsOnly, dr);
                            this.Add(anAnalysis);

                            //PCR-278140948366
                            //We have to load the Hold Days and RHolds from the LOCTESTS table before even applying the ANL_LIST data
                            //From our studies, it appears that if both the values are not entered in the SIMC.EXE (Which will be 
                            //placed as 0 in the table), the SP dbo.sp_Get_AnlLoc_Attributes which is called as a part of ANL_LIST data, 
                            //it is placing them as NULL and so they are not being set/loaded to the LIMS anymore.
                            DataRow[] loctRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCTESTS"].Select("LOCCODE = '" + LocCode.ToUpper(CultureInfo.InvariantCulture) + "' AND ACODE = '" + aCode + "'");
                            // Filters on LocCode, the getter form, and on the raw ACODE from the
                            // row. Only the hold values are overridden here; replicate and
                            // container fields are left as loaded.
                            if (loctRows.Length > 0)
                            {
                                int chold = !string.IsNullOrEmpty(loctRows[0]["CHOLDMINS"].ToString()) ? Convert.ToInt32(loctRows[0]["CHOLDMINS"].ToString()) : 0;
                                int rhold = !string.IsNullOrEmpty(loctRows[0]["RHOLDMINS"].ToString()) ? Convert.ToInt32(loctRows[0]["RHOLDMINS"].ToString()) : 0;
                                // The positive-only rule applies, as in Add.
                                anAnalysis.HoldDays = chold > 0 ? chold : anAnalysis.HoldDays;
                                anAnalysis.RHoldDays = rhold > 0 ? rhold : anAnalysis.RHoldDays;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Attaches sqlString's text to the exception and rethrows it.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sqlString.ToString());
                throw;
            }
        }

        /// <summary>
        /// Load analyses for the object which is passed
        /// </summary>
        /// <param name="objType"></param>
        /// <param name="objCode"></param>
        /// <param name="acodeArray"></param>
        public void Load(ObjectType objType, string objCode, string[] acodeArray)
        {
            // Holds the text attached to a failure, as in the other Load overload.
            StringBuilder sqlString = new StringBuilder();

            // An empty object code returns without clearing.
            if (string.IsNullOrEmpty(objCode))
                return;

            try
            {
                if (theConnection != null)
                {
                    // For locations this branch matches the other Load overload, and acodeArray is
                    // not used.
                    if (objType == ObjectType.Location)
                    {
                        this.Clear();
                        DataRow[] dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCTESTS"].Select("LOCCODE = '" + objCode.ToUpper(CultureInfo.InvariantCulture) + "'", "LTESTNUM ASC");
                        foreach (DataRow dr in dataRows)
                        {
                            string aCode = dr["ACODE"].ToString();
                            this.Add(aCode.ToUpper(CultureInfo.InvariantCulture));
                        }
                    }
                    else if (objType == ObjectType.Sample)
                    {
                        // acodeArray must not be null, because its Length is read. An empty array
                        // loads every analysis of the sample.
                        this.Clear();
                        string conditionStr = "";
                        DataRow[] dataRows;
                        if (acodeArray.Length > 0)
                        {
                            conditionStr = "( ";
                            foreach (string curACode in acodeArray)
                            {
                                conditionStr = conditionStr + "  ACODE = '" + curACode + "' OR";
                            }
                            // Drops the trailing "OR" and closes the group. For example, ["A","B"]
                            // gives "(   ACODE = 'A' OR  ACODE = 'B'  )". The codes are used as
                            // given, without upper-casing.
                            conditionStr = conditionStr.Remove(conditionStr.Length - 2, 2) + " )";
                        }
                        if (string.IsNullOrEmpty(conditionStr))
                            dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].Select("SAMPNO = '" + objCode.ToUpper(CultureInfo.InvariantCulture) + "'", "ANUM ASC");
                        else
                            dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].Select("SAMPNO = '" + objCode.ToUpper(CultureInfo.InvariantCulture) + "'  AND " + conditionStr, "ANUM ASC");

                        // Each selected row is built, added and given LOCTESTS hold overrides
                        // exactly as in the two-argument Load.
                        foreach (DataRow dr in dataRows)
                        {
                            string aCode = dr["ACODE"].ToString();
                            AssignedAnalysis anAnalysis = new AssignedAnalysis(ObjectType.Sample, objCode.ToUpper(CultureInfo.InvariantCulture), locationCode, aCode, uInfo, theConnection, isLoadResultsOnly, dr);
                            this.Add(anAnalysis);

                            //PCR-278140948366
                            //We have to load the Hold Days and RHolds from the LOCTESTS table before even applying the ANL_LIST data
                            //From our studies, it appears that if both the values are not entered in the SIMC.EXE (Which will be 
                            //placed as 0 in the table), the SP dbo.sp_Get_AnlLoc_Attributes which is called as a part of ANL_LIST data, 
                            //it is placing them as NULL and so they are not being set/loaded to the LIMS anymore.
                            DataRow[] loctRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCTESTS"].Select("LOCCODE = '" + LocCode.ToUpper(CultureInfo.InvariantCulture) + "' AND ACODE = '" + aCode + "'");
                            // Only the first LOCTESTS row for the location and code is used.
                            if (loctRows.Length > 0)
                            {
                                int chold = !string.IsNullOrEmpty(loctRows[0]["CHOLDMINS"].ToString()) ? Convert.ToInt32(loctRows[0]["CHOLDMINS"].ToString()) : 0;
                                int rhold = !string.IsNullOrEmpty(loctRows[0]["RHOLDMINS"].ToString()) ? Convert.ToInt32(loctRows[0]["RHOLDMINS"].ToString()) : 0;
                                // Zero or missing values keep the analysis's own hold values.
                                anAnalysis.HoldDays = chold > 0 ? chold : anAnalysis.HoldDays;
                                anAnalysis.RHoldDays = rhold > 0 ? rhold : anAnalysis.RHoldDays;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Attaches sqlString's text to the exception before rethrowing.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sqlString.ToString());
                throw;
            }
        }

        /// <summary>
        /// Gets the study group analyses and populates an analyses list
        /// </summary>
        /// <param name="aCode">Study Group Code</param>
        /// <param name="theAssignedAnalyisisList">Analyses List</param>
        private void GetGroupAnalyses(string aCode, ref List<AssignedAnalysis> groupAnalysesCollection)
        {
            // Expands a study group with a database query, not the repository. The query returns
            // the distinct SGACODE values of the group that exist in ANL_LIST and pass the
            // ownership filter, in SGANUM order. Members are built by code only, so their
            // StudyGroupCode is left unset.
            DataSet theDataSet;
            StringBuilder sqlCommand = new StringBuilder();

            sqlCommand.Append("SELECT DISTINCT SGTESTS.SGACODE, SGANUM FROM ANL_LIST, SGTESTS  WHERE ANL_LIST.ACODE = SGTESTS.SGACODE  AND SGTESTS.ACODE='" + CommonFunctions.FixSingleQuotes4SQL(aCode.ToUpper(CultureInfo.InvariantCulture)) + "' " + GetAnalysisOwnership() + " ORDER BY SGANUM");

            try
            {
                if (theConnection != null)
                {
                    using (theDataSet = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(sqlCommand.ToString(), uInfo.DatabaseType)))
                    {
                        if (theDataSet != null)
                        {
                            if (theDataSet.Tables[0].Rows.Count > 0)
                            {
                                for (int i = 0; i < theDataSet.Tables[0].Rows.Count; i++)
                                {
                                    if (theDataSet.Tables[0].Rows[i]["SGACODE"].ToString().StartsWith("#", StringComparison.Ordinal))  //check if study group
                                    {
                                        // The nested code is passed as read. It is upper-cased
                                        // inside the SQL of the recursive call.
                                        GetGroupAnalyses(theDataSet.Tables[0].Rows[i]["SGACODE"].ToString(), ref groupAnalysesCollection);
                                    }
                                    else
                                    {
                                        AssignedAnalysis newAnalysis = new AssignedAnalysis(theDataSet.Tables[0].Rows[i]["SGACODE"].ToString(), uInfo, theConnection);
                                        // A code that is already in the collection, ignoring case,
                                        // is skipped. The modified flag is set after Add, but it
                                        // still applies because the list holds the same object.
                                        if (groupAnalysesCollection.Find(tempAnalysis => tempAnalysis.AnalysisCode.ToUpper(CultureInfo.InvariantCulture) == newAnalysis.AnalysisCode.ToUpper(CultureInfo.InvariantCulture)) == null)
                                        {
                                            groupAnalysesCollection.Add(newAnalysis);
                                            newAnalysis.PropModifiedFlag = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sqlCommand.ToString());
                throw;
            }
        }

        /// <summary>
        /// Saves all analyses in the assigned analyses collection to the database
        /// </summary>
        public void Save(string sampleNo, DbTransaction theTrans)
        {
            // Numbering starts at 1 and increases by one per saved analysis, so the numbers follow
            // the order of GetAnalysesToSave.
            int anlNumber = 1;

            try
            {
                // "#" entries are replaced by their members from the database. Other entries are
                // added unless groupAnalyses already holds one with the same code that
                // IsInSameContainer accepts. With containers off, that is a code-only check. With
                // containers on, an entry with a null TempContainer is always added.
                foreach (AssignedAnalysis analysis in list)
                {
                    if (analysis.AnalysisCode.StartsWith("#", StringComparison.Ordinal))  //check if study group
                    {
                        GetGroupAnalyses(analysis.AnalysisCode, ref groupAnalyses);
                    }
                    else
                    {
                        if (groupAnalyses.Find(tempAnalysis => tempAnalysis.AnalysisCode.ToUpper(CultureInfo.InvariantCulture) == analysis.AnalysisCode.ToUpper(CultureInfo.InvariantCulture) && IsInSameContainer(tempAnalysis, analysis)) == null)
                        {
                            groupAnalyses.Add(analysis);
                        }
                    }
                }
                // With containers on, this step reduces the collected entries to one per code.
                List<AssignedAnalysis> analysesToSave = GetAnalysesToSave(groupAnalyses);
                foreach (AssignedAnalysis thisAnalysis in analysesToSave)
                {
                    // Each analysis saves itself under the sample, its position number and the
                    // caller's transaction.
                    thisAnalysis.Save(sampleNo, anlNumber, theTrans);
                    anlNumber++;
                }

                // Deletes run after all saves within the same transaction. An analysis removed and
                // then added again is still in the list, so it is not deleted.
                foreach (AssignedAnalysis analysis in GetAnalysesToRemove())
                {
                    analysis.Delete(sampleNo, theTrans);
                }

                // Container links are saved last, through AnalysisContainerDataAccess, on the same
                // transaction, once the analyses are saved and the removed ones deleted.
                if (SIMC.UseContainers)
                {
                    AnalysisContainerDataAccess theOwner = new AnalysisContainerDataAccess(theConnection, uInfo, theTrans);
                    theOwner.SaveContainerBySample(sampleNo, this);
                }
            }
            catch
            {
                
                // Rethrows so the caller can roll back the transaction it owns.
                throw;
            }
        }

        /// <summary>
        /// With containers off, the collected list is returned as is. With containers on, entries
        /// are sorted by AnlNumber and grouped by exact code, and the lowest-numbered entry of each
        /// group is kept. OrderBy is stable and GroupBy keeps first-seen order, so [X#3, Y#1, X#2]
        /// becomes [Y#1, X#2].
        /// </summary>
        private List<AssignedAnalysis> GetAnalysesToSave(List<AssignedAnalysis> groupAnalyses)
        {
            if (!SIMC.UseContainers)
                return groupAnalyses;

            return groupAnalyses.OrderBy(a => a.AnlNumber).GroupBy(a => a.AnalysisCode).Select(g => g.FirstOrDefault<AssignedAnalysis>()).Where(a => a != null).ToList();
        }

        /// <summary>
        /// Returns the removed entries whose code is no longer in the list. With containers off,
        /// codes are compared ignoring case. With containers on, the comparison is exact, so
        /// removing "abc" and re-adding "ABC" still deletes the removed entry.
        /// </summary>
        private List<AssignedAnalysis> GetAnalysesToRemove()
        {
            if (!SIMC.UseContainers)
                return removeAnalysisCollection.Where(a1 => !list.Any(a2 => string.Equals(a1.AnalysisCode, a2.AnalysisCode, StringComparison.OrdinalIgnoreCase))).ToList();

            return removeAnalysisCollection.Where(a1 => !list.Any(a2 => a1.AnalysisCode == a2.AnalysisCode)).ToList();

        }

        /// <summary>
        /// With containers off, every pair counts as the same container. With containers on, both
        /// analyses need a TempContainer, and the two container codes must be equal,
        /// case-sensitively.
        /// </summary>
        private bool IsInSameContainer(AssignedAnalysis a1, AssignedAnalysis a2)
        {
            if (!SIMC.UseContainers)
                return true;

            return a1.TempContainer != null && a2.TempContainer != null && a1.TempContainer.AnalysisCode == a2.TempContainer.AnalysisCode;
        }

        /// <summary>
        /// Not supported
        /// </summary>
        public override void Save()
        {
            // Always throws. Callers must use Save(sampleNo, theTrans).
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not supported
        /// </summary>
        public override void Load()
        {
            // Always throws. Callers must use one of the Load overloads that take an object type
            // and code.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Property to retrieve the analysis item based on the key passed
        /// </summary>
        /// <param name="aCode">Analysis Code</param>
        /// <returns>Instance of analysis if exists in the collection else null</returns>
        public AssignedAnalysis this[string aCode]
        {
            get
            {
                // Returns the first entry whose code matches, ignoring case, or null when none
                // does. A null aCode matches nothing.
                return list.FirstOrDefault<AssignedAnalysis>(p => p.AnalysisCode.Equals(aCode, StringComparison.OrdinalIgnoreCase));
            }
        }
        #region Private fields
        /// <summary>
        /// Filled by Save with the entries to number and save, after study groups are flattened.
        /// </summary>
        private List<AssignedAnalysis> groupAnalyses;
        /// <summary>
        /// Set only by the public constructor and shared with every child object this collection
        /// creates.
        /// </summary>
        private readonly Database theConnection;
        /// <summary>
        /// Filled by Remove and read by GetAnalysesToRemove during Save.
        /// </summary>
        private List<AssignedAnalysis> removeAnalysisCollection;
        #endregion
        static object locker = new Object();
    }
}
