/*
 * Models one analysis, either as a catalogue definition or as an analysis assigned to a sample,
 * reading it from DataTables cached in SIMCDataRepository and writing it back as SQL text inside a
 * caller's transaction. Each public constructor other than the base one chains to the base
 * constructor, which seeds defaults and child collections. When its arguments are non-null, it
 * then sets AnalysisCode, calls one of the LoadAnalysis overloads, and loads special-info forms,
 * component analytes and document objects. Property setters raise PropertyChanged, and the event's
 * built-in handler sets PropModifiedFlag. Save reads that flag to decide whether to replace the
 * ANALYSIS row before it saves comments, forms, results and documents. String fields hold the
 * FixSingleQuotes4SQL form that Save splices into SQL, and most getters return it through
 * RemoveSingleQuotesReplace4SQL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace LWSIMCServer
{
    /// <summary>
    /// Almost every field pairs with a property whose setter compares the incoming value with the
    /// stored field and only then stores it and raises PropertyChanged. That makes any real change
    /// mark the instance as modified. ModDate, ModUser, AddComponentAnalyte_AddHoc,
    /// PropModifiedFlag, TempContainer and IsDirty are plain setters and never mark it.
    /// </summary>
    public class AssignedAnalysis : INotifyPropertyChanged
    {
        /// <summary>
        /// Status stages (ASTATUS) the result posting compares with: specifications are checked
        /// beyond SPECS, once a result is entered.
        /// </summary>
        public enum STATUS
        {
            /// <summary>
            /// The value comes from AnalysisStatus.AN_NONSTARTED, which is also the status
            /// LoadAnalysis() assigns to an analysis loaded from the catalogue.
            /// </summary>
            SPECS = AnalysisStatus.AN_NONSTARTED
        }

        #region properties

        /// <summary>
        /// Supplies UserName for ModUser, DatabaseType for formatting SQL text and HSec for the
        /// saved row. The base constructor dereferences it, so it must not be null.
        /// </summary>
        private readonly UserInfo uInfo;


        private ResultSpec theResultSpec = null;

        private string analysisCode;
        /// <summary>
        /// The setter stores the FixSingleQuotes4SQL form upper-cased invariantly, and every
        /// data-store filter in this class is built from that stored field. Because the comparison
        /// runs against the stored upper-case form, assigning "abc" when "ABC" is stored still
        /// counts as a change: it stores "ABC" again and raises PropertyChanged.
        /// </summary>
        public string AnalysisCode
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(analysisCode);
            }
            set
            {
                if (value != analysisCode)
                {
                    analysisCode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
                    this.RaisePropertyChanged("AnalysisCode");
                }
            }
        }
        /// <summary>
        /// The initializer subscribes a handler that sets PropModifiedFlag on the sender. The event
        /// therefore starts non-null, and every setter change marks the instance for rewriting in
        /// Save. RaisePropertyChanged passes this as the sender, so the cast to AssignedAnalysis
        /// succeeds.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (sender, e) => { (sender as AssignedAnalysis).PropModifiedFlag = true; };

        /// <summary>
        /// Save calls this to clear the modified flag, and only after every part of the save has
        /// completed without throwing.
        /// </summary>
        private void SetPropModifiedFlagValue(bool value)
        {
            this.PropModifiedFlag = value;
        }
        private string analysisName;
        public string AnalysisName
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(analysisName);
            }
            set
            {
                if (value != analysisName)
                {
                    analysisName = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("AnalysisName");
                }
            }
        }
        private string assignedAnalyst;
        public string AssignedAnalyst
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(assignedAnalyst);
            }
            set
            {
                if (value != assignedAnalyst)
                {
                    assignedAnalyst = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
                    this.RaisePropertyChanged("AssignedAnalyst");
                }
            }
        }
        private string assignedInstr;
        public string AssignedInstr
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(assignedInstr);
            }
            set
            {
                if (value != assignedInstr)
                {
                    assignedInstr = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
                    this.RaisePropertyChanged("AssignedInstr");
                }
            }
        }
        private Comments theComments;
        public Comments TheComments
        {
            get
            {
                return this.theComments;
            }
            set
            {
                if (value != this.theComments)
                {
                    this.theComments = value;
                    this.RaisePropertyChanged("TheComments");
                }
            }
        }
        private string sIForm;
        public string SIForm
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(sIForm);
            }
            set
            {
                if (value != sIForm)
                {
                    sIForm = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
                    this.RaisePropertyChanged("SIForm");
                }
            }
        }
        private double price;
        public double Price
        {
            get
            {
                return price;
            }
            set
            {
                if (value != price)
                {
                    price = value;
                    this.RaisePropertyChanged("Price");
                }
            }
        }
        private string dept;
        public string Dept
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(dept);
            }
            set
            {
                if (value != dept)
                {
                    dept = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("Dept");
                }
            }
        }
        private DateTime dueDate;
        public DateTime DueDate
        {
            get
            {
                return dueDate;
            }
            set
            {
                if (value != dueDate)
                {
                    dueDate = value;
                    this.RaisePropertyChanged("DueDate");
                }
            }
        }
        private int holdDays;
        public int HoldDays
        {
            get
            {
                return holdDays;
            }
            set
            {
                if (value != holdDays)
                {
                    holdDays = value;
                    this.RaisePropertyChanged("HoldDays");
                }
            }
        }
        private int rholdDays;
        public int RHoldDays
        {
            get
            {
                return rholdDays;
            }
            set
            {
                if (value != rholdDays)
                {
                    rholdDays = value;
                    this.RaisePropertyChanged("RHoldDays");
                }
            }
        }
        private bool pAMLimits;
        public bool PAMLimits
        {
            get
            {
                return pAMLimits;
            }
            set
            {
                if (value != pAMLimits)
                {
                    pAMLimits = value;
                    this.RaisePropertyChanged("PAMLimits");
                }
            }
        }
        private int status;
        /// <summary>
        /// The stored status is restricted by the switch below: 1, 2, 3, 4, 5 and 8 are kept, and
        /// anything else becomes 0.
        /// </summary>
        public int Status
        {
            get
            {
                return status;
            }
            set
            {
                if (value != status)
                {
                    // Example: with status 0 stored, setting 7 passes the inequality test, stores
                    // 0 and still raises PropertyChanged, so the instance is marked modified
                    // although the value did not change.
                    switch (value)
                    {
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 8:
                            status = value;
                            break;
                        default:
                            status = 0;
                            break;
                    }
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        private bool qABatched;
        public bool QABatched
        {
            get
            {
                return qABatched;
            }
            set
            {
                if (value != qABatched)
                {
                    qABatched = value;
                    this.RaisePropertyChanged("QABatched");
                }
            }
        }
        private string validator;
        public string Validator
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(validator);
            }
            set
            {
                if (value != validator)
                {
                    validator = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpperInvariant();
                    this.RaisePropertyChanged("Validator");
                }
            }
        }
        private DateTime valDate;
        public DateTime ValDate
        {
            get
            {
                return valDate;
            }
            set
            {
                if (value != valDate)
                {
                    valDate = value;
                    this.RaisePropertyChanged("ValDate");
                }
            }
        }
        private string anlOwner;
        public string AnlOwner
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(anlOwner);
            }
            set
            {
                if (value != anlOwner)
                {
                    anlOwner = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("AnlOwner");
                }
            }
        }
        private string anlReadOwner;
        public string AnlReadOwner
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(anlReadOwner);
            }
            set
            {
                if (value != anlReadOwner)
                {
                    anlReadOwner = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("AnlReadOwner");
                }
            }
        }
        private string rlt_Type;
        /// <summary>
        /// Unlike most string properties here, this getter returns the stored FixSingleQuotes4SQL
        /// form as it is, without passing it through RemoveSingleQuotesReplace4SQL.
        /// </summary>
        public string Rlt_Type
        {
            get
            {
                return rlt_Type;
            }
            set
            {
                if (value != rlt_Type)
                {
                    rlt_Type = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("Rlt_Type");
                }
            }
        }
        private string rlt2_Type;
        public string Rlt2_Type
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(rlt2_Type);
            }
            set
            {
                if (value != rlt2_Type)
                {
                    rlt2_Type = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("Rlt2_Type");
                }
            }
        }
        private string qual_Type;
        public string Qual_Type
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(qual_Type);
            }
            set
            {
                if (value != qual_Type)
                {
                    qual_Type = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("Qual_Type");
                }
            }
        }

        private int anlNumber;
        public int AnlNumber
        {
            get
            {
                return anlNumber;
            }
            set
            {
                if (value != anlNumber)
                {
                    anlNumber = value;
                    this.RaisePropertyChanged("AnlNumber");
                }
            }
        }
        private bool priceIsSet;
        public bool PriceIsSet
        {
            get
            {
                return priceIsSet;
            }
            set
            {
                if (value != priceIsSet)
                {
                    priceIsSet = value;
                    this.RaisePropertyChanged("PriceIsSet");
                }
            }
        }
        private string studyGroupCode;
        public string StudyGroupCode
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(studyGroupCode);
            }
            set
            {
                if (value != studyGroupCode)
                {
                    studyGroupCode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("StudyGroupCode");
                }
            }
        }
        private string containerCode;
        public string ContainerCode
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(containerCode);
            }
            set
            {
                if (value != containerCode)
                {
                    containerCode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("ContainerCode");
                }
            }
        }
        /// <summary>
        /// Holds no change notification. Both LoadAnalysis overloads may fill it with a container
        /// analysis built through the analysis-code-only constructor, which itself runs
        /// LoadAnalysis() for the container code.
        /// </summary>
        public AssignedAnalysis TempContainer { get; set; }
        private DateTime rDueDate;
        public DateTime RDueDate
        {
            get
            {
                return rDueDate;
            }
            set
            {
                if (value != rDueDate)
                {
                    rDueDate = value;
                    this.RaisePropertyChanged("RDueDate");
                }
            }
        }
        private string aMDL;
        private SIForms siForms;
        public SIForms AnlSIForms
        {
            get
            {
                return this.siForms;
            }
            set
            {
                if (value != this.siForms)
                {
                    this.siForms = value;
                    this.RaisePropertyChanged("AnlSIForms");
                }
            }
        }
        private ComponentAnalytes analytes;
        public ComponentAnalytes Analytes
        {
            get
            {
                return this.analytes;
            }
            set
            {
                if (value != analytes)
                {
                    analytes = value;
                    this.RaisePropertyChanged("Analytes");
                }
            }
        }
        private DocumentObjects docObjects;
        public DocumentObjects DocObjects
        {
            get
            {
                return this.docObjects;
            }
            set
            {
                if (value != this.docObjects)
                {
                    this.docObjects = value;
                    this.RaisePropertyChanged("DocObjects");
                }
            }
        }
        private bool isCalcTrigger;
        public bool IsCalcTrigger
        {
            get
            {
                return isCalcTrigger;
            }
            set
            {
                if (value != isCalcTrigger)
                {
                    isCalcTrigger = value;
                    this.RaisePropertyChanged("IsCalcTrigger");
                }
            }
        }
        private bool isCalcTarget;
        public bool IsCalcTarget
        {
            get
            {
                return isCalcTarget;
            }
            set
            {
                if (value != isCalcTarget)
                {
                    isCalcTarget = value;
                    this.RaisePropertyChanged("IsCalcTarget");
                }
            }
        }
        private bool isXLCalcTrigger;
        public bool IsXLCalcTrigger
        {
            get
            {
                return isXLCalcTrigger;
            }
            set
            {
                if (value != isXLCalcTrigger)
                {
                    isXLCalcTrigger = value;
                    this.RaisePropertyChanged("IsXLCalcTrigger");
                }
            }
        }
        private bool isXLCalcTarget;
        public bool IsXLCalcTarget
        {
            get
            {
                return isXLCalcTarget;
            }
            set
            {
                if (value != isXLCalcTarget)
                {
                    isXLCalcTarget = value;
                    this.RaisePropertyChanged("IsXLCalcTarget");
                }
            }
        }
        private string xLCalculationCode;
        public string XLCalculationCode
        {
            get
            {
                return xLCalculationCode;
            }
            set
            {
                if (value != xLCalculationCode)
                {
                    xLCalculationCode = value;
                    this.RaisePropertyChanged("XLCalculationCode");
                }
            }
        }
        private string calculationFunction;
        public string CalculationFunction
        {
            get
            {
                return calculationFunction;
            }
            set
            {
                if (value != calculationFunction)
                {
                    calculationFunction = value;
                    this.RaisePropertyChanged("CalculationFunction");
                }
            }
        }
        public string AMDL
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(aMDL);
            }

            set
            {
                if (value != aMDL)
                {
                    aMDL = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("AMDL");
                }
            }
        }
        /// <summary>
        /// Stays null until SetCalculationParameters runs, which recreates the list on every call.
        /// </summary>
        private List<string> analysisTriggerList;
        private DateTime aSDate;
        private DateTime aEDate;
        private DateTime? aPrepDate;
        private string prerequisiteAnalysisCode;
        public DateTime ASDate
        {
            get
            {
                return aSDate;
            }
            set
            {
                if (value != aSDate)
                {
                    aSDate = value;
                    this.RaisePropertyChanged("ASDate");
                }
            }
        }
        public DateTime AEDate
        {
            get
            {
                return aEDate;
            }
            set
            {
                if (value != aEDate)
                {
                    aEDate = value;
                    this.RaisePropertyChanged("AEDate");
                }
            }
        }
        /// <summary>
        /// Nullable so that an unset preparation date can be saved as SQL NULL. Save writes NULL
        /// for both null and DateTime.MinValue.
        /// </summary>
        public DateTime? PrepDate
        {
            get
            {
                return aPrepDate;
            }
            set
            {
                if (value != aPrepDate)
                {
                    aPrepDate = value;
                    this.RaisePropertyChanged("PrepDate");
                }
            }
        }
        public string PrerequisiteAnalysisCode
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(prerequisiteAnalysisCode);
            }
            set
            {
                if (value != prerequisiteAnalysisCode)
                {
                    prerequisiteAnalysisCode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("PrerequisiteAnalysisCode");
                }
            }
        }
        private int holdTimeFromPrerequisite;
        public int HoldTimeFromPrerequisite
        {
            get
            {
                return holdTimeFromPrerequisite;
            }
            set
            {
                if (value != holdTimeFromPrerequisite)
                {
                    holdTimeFromPrerequisite = value;
                    this.RaisePropertyChanged("HoldTimeFromPrerequisite");
                }
            }
        }
        private bool disabled;
        public bool Disabled
        {
            get
            {
                return disabled;
            }
            set
            {
                if (value != disabled)
                {
                    disabled = value;
                    this.RaisePropertyChanged("Disabled");
                }
            }
        }
        /// <summary>
        /// Returns the live list, not a copy, so callers that modify it change this instance's
        /// trigger set. It is null if SetCalculationParameters has not yet run.
        /// </summary>
        public List<string> AnalysisTriggerList
        {
            get
            {
                return this.analysisTriggerList;
            }
        }

        private string locCode;

        private string analyst;
        public string LocCode
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(locCode);
            }
            set
            {
                if (value != locCode)
                {
                    locCode = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    this.RaisePropertyChanged("LocCode");
                }
            }
        }



        public string Analyst
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(analyst);
            }
            set
            {
                if (value != analyst)
                {
                    analyst = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    this.RaisePropertyChanged("Analyst");
                }
            }
        }
        private bool isNonReportable;
        public bool IsNonReportable
        {
            get
            {
                return isNonReportable;
            }
            set
            {
                if (value != isNonReportable)
                {
                    isNonReportable = value;
                    this.RaisePropertyChanged("IsNonReportable");
                }
            }
        }
        private bool isNonInvoiceable;
        public bool IsNonInvoiceable
        {
            get
            {
                return isNonInvoiceable;
            }
            set
            {
                if (value != isNonInvoiceable)
                {
                    isNonInvoiceable = value;
                    this.RaisePropertyChanged("IsNonInvoiceable");
                }
            }
        }

        private int sigFigs;
        public int SigFigs
        {
            get
            {
                return sigFigs;
            }
            set
            {
                if (value != sigFigs)
                {
                    sigFigs = value;
                    this.RaisePropertyChanged("SigFigs");
                }
            }
        }

        private string aRef;
        public string ARef
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(aRef);
            }
            set
            {
                if (value != aRef)
                {
                    aRef = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("ARef");
                }
            }
        }

        private double workUnit;
        public double WorkUnit
        {
            get
            {
                return workUnit;
            }
            set
            {
                if (value != workUnit)
                {
                    workUnit = value;
                    this.RaisePropertyChanged("WorkUnit");
                }
            }
        }

        private string narrativeDefaultText;
        public string NarrativeDefaultText
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(narrativeDefaultText);
            }
            set
            {
                if (value != narrativeDefaultText)
                {
                    narrativeDefaultText = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("NarrativeDefaultText");
                }
            }
        }
        private readonly Database theConnection;
        /// <summary>
        /// Read-only after construction. Save and GetDefaultContainerAnalysis do nothing when it is
        /// null.
        /// </summary>
        public Database TheConnection
        {
            get
            {
                return this.theConnection;
            }
        }

        private DateTime modDate;
        /// <summary>
        /// Raises no event, so setting it does not mark the instance modified. The base constructor
        /// and LoadAnalysis() set DateTime.MaxValue, which Save treats as "stamp with the server's
        /// current UTC time".
        /// </summary>
        public DateTime ModDate
        {
            get
            {
                return this.modDate;
            }
            set
            {
                this.modDate = value;
            }
        }

        private string modUser = string.Empty;
        /// <summary>
        /// Written to AMODUSER by Save after FixSingleQuotes4SQL and upper-casing. It starts as the
        /// current user's name.
        /// </summary>
        public string ModUser
        {
            get
            {
                return this.modUser;
            }
            set
            {
                this.modUser = value;
            }
        }

        private bool addComponentAnalyte_AddHoc = false;
        /// <summary>
        /// Only code in this assembly can set it. The LoadAnalysis overloads fill it from the
        /// ADDCOMPS column.
        /// </summary>
        public bool AddComponentAnalyte_AddHoc
        {
            get
            {
                return this.addComponentAnalyte_AddHoc;
            }
            internal set
            {
                this.addComponentAnalyte_AddHoc = value;
            }
        }
        private bool reportAllComponents = true;
        /// <summary>
        /// Defaults to true. In Save, true saves every component's results unconditionally, and
        /// false saves only components that hold at least one result.
        /// </summary>
        public bool ReportAllComponents
        {
            get
            {
                return this.reportAllComponents;
            }
            set
            {
                if (value != this.reportAllComponents)
                {
                    this.reportAllComponents = value;
                    this.RaisePropertyChanged("ReportAllComponents");
                }
            }
        }

        private bool propModifiedFlag = false;
        /// <summary>
        /// Set by the PropertyChanged handler and cleared by some constructors and by a successful
        /// Save. When true, Save deletes and re-inserts the ANALYSIS row.
        /// </summary>
        public bool PropModifiedFlag
        {
            get { return this.propModifiedFlag; }
            set
            {
                this.propModifiedFlag = value;
            }
        }

        private int numberOfReplicates;
        /// <summary>
        /// The constructors copy this into ComponentAnalytes.NumberOfReplicates, so it must be
        /// loaded by LoadAnalysis before the analytes are created.
        /// </summary>
        public int NumberOfReplicates
        {
            get { return this.numberOfReplicates; }
            set
            {
                if (value != this.numberOfReplicates)
                {
                    this.numberOfReplicates = value;
                    this.RaisePropertyChanged("NumberOfReplicates");
                }
            }
        }
        private string replicateMethod;
        /// <summary>
        /// Unlike most strings here, the setter stores the value without FixSingleQuotes4SQL. Save
        /// applies it when building the INSERT.
        /// </summary>
        public string ReplicateMethod
        {
            get { return this.replicateMethod; }
            set
            {
                if (value != this.replicateMethod)
                {
                    this.replicateMethod = value;
                    this.RaisePropertyChanged("ReplicateMethod");
                }
            }
        }
        private string selectedReplicateFrom = string.Empty;
        /// <summary>
        /// Save also applies FixSingleQuotes4SQL to this value at insert time, because its setter
        /// stores it unchanged.
        /// </summary>
        public string SelectReplicateFrom
        {
            get { return this.selectedReplicateFrom; }
            set
            {
                if (value != this.selectedReplicateFrom)
                {
                    this.selectedReplicateFrom = value;
                    this.RaisePropertyChanged("SelectReplicateFrom");
                }
            }
        }
        public bool IsDirty { get; set; }
        public string RLTSource
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(rltSource);
            }
            set
            {
                if (value != rltSource)
                {
                    rltSource = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("RLTSource");
                }
            }
        }

        private string rltSource = string.Empty;

        private string defaultResult = string.Empty;

        /// <summary>
        /// LoadAnalysis() writes the backing field directly rather than this setter. That load
        /// neither raises PropertyChanged nor applies FixSingleQuotes4SQL.
        /// </summary>
        public string DefaultResult
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(defaultResult);
            }
            set
            {
                if (value != defaultResult)
                {
                    defaultResult = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("DefaultResult");
                }
            }
        }

        /// <summary>
        /// Tests the getter's output, so any code beginning with "@" counts as a container. Because
        /// the setter upper-cases, case does not matter for the rest of the code.
        /// </summary>
        public bool IsContainer
        {
            get
            {
                return this.AnalysisCode.StartsWith("@");
            }
        }

        private string containerSize = string.Empty;
        public string ContainerSize
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(containerSize);
            }
            set
            {
                if (value != containerSize)
                {
                    containerSize = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("ContainerSize");
                }
            }
        }
        private string containerType = string.Empty;
        public string ContainerType
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(containerType);
            }
            set
            {
                if (value != containerType)
                {
                    containerType = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("ContainerType");
                }
            }
        }
        private string preservative = string.Empty;
        public string Preservative
        {
            get
            {
                return LWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL(preservative);
            }
            set
            {
                if (value != preservative)
                {
                    preservative = LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(value);
                    this.RaisePropertyChanged("Preservative");
                }
            }
        }
        /// <summary>
        /// Leaves every field at its CLR default, including null strings, null collections and a
        /// null connection.
        /// </summary>
        private AssignedAnalysis()
        {
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Base constructor that every other public constructor chains to. It assigns backing
        /// fields directly, so no PropertyChanged fires and PropModifiedFlag stays false. Dates
        /// start at SIMC.minDate, and Comments and SIForms are created for the same user and
        /// connection. Analytes and document objects are left null for the loading constructors to
        /// create.
        /// </summary>
        public AssignedAnalysis(UserInfo uInfo, Database theConnection)
        {
            analysisCode = string.Empty;
            analysisName = string.Empty;
            assignedAnalyst = string.Empty;
            assignedInstr = string.Empty;
            theComments = new Comments(uInfo, theConnection);
            sIForm = string.Empty;
            dept = string.Empty;
            dueDate = SIMC.minDate;
            validator = string.Empty;
            valDate = SIMC.minDate;
            anlOwner = string.Empty;
            anlReadOwner = string.Empty;
            rlt_Type = string.Empty;
            rlt2_Type = string.Empty;
            qual_Type = string.Empty;
            studyGroupCode = string.Empty;
            containerCode = string.Empty;
            rDueDate = SIMC.minDate;
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            aMDL = string.Empty;
            xLCalculationCode = string.Empty;
            calculationFunction = string.Empty;
            aSDate =  SIMC.minDate;
            aEDate =  SIMC.minDate;
            // Left null so that a sample-less analysis carries no prerequisite; the LoadAnalysis
            // overloads reset it to null again.
            prerequisiteAnalysisCode = null;
            locCode = string.Empty;
            analyst = string.Empty;
            aRef = string.Empty;
            narrativeDefaultText = string.Empty;
            // DateTime.MaxValue works as a marker: in Save, a ModDate within one minute of
            // MaxValue is replaced by the database server's current UTC time.
            modDate = DateTime.MaxValue;
            modUser = uInfo.UserName;
            siForms = new SIForms(uInfo, theConnection);
            addComponentAnalyte_AddHoc = false;
            numberOfReplicates = 0;
            replicateMethod = string.Empty;
            defaultResult = string.Empty;
        }

        /// <summary>
        /// Loads an analysis either as a catalogue entry at a location (ObjectType.Location) or as
        /// assigned to a sample (ObjectType.Sample). For any other ObjectType, or when an argument
        /// is null, only the base defaults exist and analytes and docObjects stay null. Save
        /// iterates analytes and calls docObjects.Save, so such an instance cannot be saved.
        /// </summary>
        public AssignedAnalysis(ObjectType theObjectType, string sampleNo, string locCode
                                , string analysisCode, UserInfo userInfo, Database theConnection)
            : this(userInfo, theConnection)
        {
            if (sampleNo != null && locCode != null && analysisCode != null)
            {
                try
                {

                    switch (theObjectType)
                    {
                        case ObjectType.Location:
                            // AnalysisCode has to be set before LoadAnalysis, because LoadAnalysis
                            // reads the analysisCode field to build its filters. The explicit
                            // ToUpper duplicates what the setters already do.
                            this.LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
                            this.AnalysisCode = analysisCode.ToUpper(CultureInfo.InvariantCulture);
                            this.LoadAnalysis();
                            this.siForms.Load(ObjectType.Analysis, analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            this.analytes = new ComponentAnalytes(locCode, userInfo, theConnection);
                            // Copied after LoadAnalysis because that is where numberOfReplicates
                            // is read from ANL_LIST. Creating the analytes earlier would give them
                            // 0.
                            this.analytes.NumberOfReplicates = this.numberOfReplicates;
                            this.analytes.Load(analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            this.docObjects = new DocumentObjects(ObjectType.Analysis, "",
                                                                        analysisCode.ToUpper(CultureInfo.InvariantCulture), userInfo, theConnection);
                            this.docObjects.Load();
                            break;
                        // Sample path: LoadAnalysis(sampleNo) merges the catalogue row with the
                        // sample's ANALYSIS row, and forms, analytes and documents are then loaded
                        // for that sample and analysis.
                        case ObjectType.Sample:
                            this.LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
                            this.AnalysisCode = analysisCode.ToUpper(CultureInfo.InvariantCulture);
                            this.LoadAnalysis(sampleNo.ToUpper(CultureInfo.InvariantCulture));
                            // Clears the flag set by the loading setters, so that an untouched
                            // instance does not delete and re-insert its row on Save. The Location
                            // branch above does not clear it.
                            this.PropModifiedFlag = false;
                            this.siForms.Load(sampleNo.ToUpper(CultureInfo.InvariantCulture),
                                                   analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            analytes = new ComponentAnalytes(locCode, userInfo, theConnection);
                            analytes.NumberOfReplicates = this.numberOfReplicates;
                            this.analytes.Load(sampleNo.ToUpper(CultureInfo.InvariantCulture),
                                                analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            this.docObjects = new DocumentObjects(ObjectType.Sample, sampleNo.ToUpper(CultureInfo.InvariantCulture),
                                analysisCode.ToUpper(CultureInfo.InvariantCulture),
                                userInfo, theConnection);
                            this.docObjects.Load();
                            break;
                    }
                }
                catch
                {
                    // Rethrows the original exception unchanged, so the caller sees the failure
                    // from whichever load step threw.
                    throw;
                }
            }
        }

        /// <summary>
        /// Variant of the constructor above with switches for lighter loads. SIMC.LoadSpecialInfo
        /// and SIMC.LoadDocumentObjects gate form and document loading. drAnalysis lets the caller
        /// supply the sample's ANALYSIS row, and isLoadResultOnly skips forms and documents for
        /// samples.
        /// </summary>
        public AssignedAnalysis(ObjectType theObjectType, string sampleNo, string locCode
                                , string analysisCode, UserInfo userInfo, Database theConnection,
                                bool isLoadResultOnly, DataRow drAnalysis = null)
            : this(userInfo, theConnection)
        {
            if (sampleNo != null && locCode != null && analysisCode != null)
            {
                try
                {

                    switch (theObjectType)
                    {
                        case ObjectType.Location:
                            this.LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
                            this.AnalysisCode = analysisCode.ToUpper(CultureInfo.InvariantCulture);
                            this.LoadAnalysis();
                            // When the switch is off, siForms stays the empty collection made by
                            // the base constructor.
                            if (SIMC.LoadSpecialInfo) this.siForms.Load(ObjectType.Analysis, analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            this.analytes = new ComponentAnalytes(locCode, userInfo, theConnection);
                            this.analytes.NumberOfReplicates = this.numberOfReplicates;
                            this.analytes.Load(analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            this.docObjects = new DocumentObjects(ObjectType.Analysis, "",
                                                                        analysisCode.ToUpper(CultureInfo.InvariantCulture), userInfo, theConnection);
                            if (SIMC.LoadDocumentObjects) this.docObjects.Load();
                            break;
                        case ObjectType.Sample:
                            this.LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
                            this.AnalysisCode = analysisCode.ToUpper(CultureInfo.InvariantCulture);
                            // A supplied drAnalysis replaces the ANALYSIS-table lookup inside
                            // LoadAnalysis. It should be the row for this sample and analysis
                            // code, because its columns are copied without checking SAMPNO or
                            // ACODE.
                            this.LoadAnalysis(sampleNo.ToUpper(CultureInfo.InvariantCulture), drAnalysis);
                            this.PropModifiedFlag = false;
                            analytes = new ComponentAnalytes(locCode, userInfo, theConnection);
                            analytes.NumberOfReplicates = this.numberOfReplicates;
                            this.analytes.Load(sampleNo.ToUpper(CultureInfo.InvariantCulture),
                                                analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            this.docObjects = new DocumentObjects(ObjectType.Analysis, sampleNo.ToUpper(CultureInfo.InvariantCulture),
                                analysisCode.ToUpper(CultureInfo.InvariantCulture),
                                userInfo, theConnection);
                            // With isLoadResultOnly set, siForms stays empty and docObjects is
                            // constructed but never loaded, while the header and analytes are
                            // still fully loaded.
                            if (!isLoadResultOnly)
                            {
                                if (SIMC.LoadSpecialInfo) this.siForms.Load(sampleNo.ToUpper(CultureInfo.InvariantCulture),
                                                    analysisCode.ToUpper(CultureInfo.InvariantCulture));
                                if (SIMC.LoadDocumentObjects) this.docObjects.Load();
                            }
                            break;
                    }
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Call this constructor with analysisCode only to open the analysis in
        /// analysis edit form. 
        /// </summary>
        /// <param name="analysisCode"></param>
        /// <param name="userInfo"></param>
        /// <param name="theConnection"></param>
        public AssignedAnalysis(string analysisCode, UserInfo userInfo, Database theConnection) : this(userInfo, theConnection)
        {
            // A null code leaves the base defaults, with analytes and docObjects null. Otherwise
            // the analysis is loaded from the catalogue without a location.
            if (analysisCode != null)
            {
                try
                {
                    // CurrentCulture upper-casing here is followed by the setter's own
                    // ToUpperInvariant, so the stored code is upper-cased invariantly. siForms and
                    // analytes below receive analysisCode exactly as passed.
                    this.AnalysisCode = analysisCode.ToUpper(CultureInfo.CurrentCulture);
                    this.LoadAnalysis();
                    // Resets the flag raised by the loading setters, so a freshly opened catalogue
                    // analysis is not seen as modified.
                    this.PropModifiedFlag = false;
                    this.siForms.Load(ObjectType.Analysis, analysisCode);
                    this.analytes = new ComponentAnalytes(userInfo, theConnection);
                    this.analytes.NumberOfReplicates = this.numberOfReplicates;
                    this.analytes.Load(analysisCode);
                    // Constructed without a sample or analysis key and never loaded, so this
                    // instance carries no document objects.
                    this.docObjects = new DocumentObjects(userInfo, theConnection);
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Loads a sample's analysis without a location code. PropModifiedFlag is not cleared here.
        /// LoadAnalysis(sampleNo) always changes AnalysisName from empty to at least "&lt;code&gt;
        /// not listed", so the flag is set, and a Save straight after construction rewrites the
        /// ANALYSIS row.
        /// </summary>
        public AssignedAnalysis(string sampleNo, string analysisCode, UserInfo userInfo, Database theConnection)
            : this(userInfo, theConnection)
        {
            if (sampleNo != null && analysisCode != null)
            {
                try
                {
                    this.AnalysisCode = analysisCode.ToUpper(CultureInfo.CurrentCulture);
                    this.LoadAnalysis(sampleNo);
                    this.siForms.Load(sampleNo, analysisCode);
                    this.analytes = new ComponentAnalytes(userInfo, theConnection);
                    this.analytes.NumberOfReplicates = this.numberOfReplicates;
                    this.analytes.Load(sampleNo, analysisCode);
                    this.docObjects = new DocumentObjects(userInfo, sampleNo, analysisCode, theConnection);
                    this.docObjects.Load();
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Same as the first loading constructor, but theAnalysisLoadOptions decides, in the
        /// Location branch only, whether the header and the special-info forms are loaded. Analytes
        /// and document objects are always loaded.
        /// </summary>
        public AssignedAnalysis(ObjectType theObjectType, string sampleNo, string locCode
                                , string analysisCode, UserInfo userInfo, Database theConnection
                                , AnalysisLoadOptions theAnalysisLoadOptions)
            : this(userInfo, theConnection)
        {
            if (sampleNo != null && locCode != null && analysisCode != null)
            {
                try
                {

                    switch (theObjectType)
                    {
                        case ObjectType.Location:
                            this.LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
                            this.AnalysisCode = analysisCode.ToUpper(CultureInfo.InvariantCulture);
                            // The header loads when the options include DefaultAnlAll or
                            // DefaultAnlHeader. Without either, the analysis keeps the base
                            // defaults: an empty name, a zero price and zero replicates.
                            if (theAnalysisLoadOptions.HasFlag(AnalysisLoadOptions.DefaultAnlAll) ||
                                theAnalysisLoadOptions.HasFlag(AnalysisLoadOptions.DefaultAnlHeader))
                            {
                                this.LoadAnalysis();
                            }

                            if (theAnalysisLoadOptions.HasFlag(AnalysisLoadOptions.DefaultAnlAll) ||
                                theAnalysisLoadOptions.HasFlag(AnalysisLoadOptions.DefaultAnlSpecInfo))
                            {
                                this.siForms.Load(ObjectType.Analysis, analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            }
                            this.analytes = new ComponentAnalytes(locCode, userInfo, theConnection);
                            // If the header was skipped above, numberOfReplicates is still 0 here,
                            // so the analytes are created with 0 replicates.
                            this.analytes.NumberOfReplicates = this.numberOfReplicates;
                            this.analytes.Load(analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            this.docObjects = new DocumentObjects(ObjectType.Analysis, "",
                                                                        analysisCode.ToUpper(CultureInfo.InvariantCulture), userInfo, theConnection);
                            this.docObjects.Load();
                            break;
                        // The Sample branch ignores theAnalysisLoadOptions and loads everything,
                        // exactly like the first loading constructor.
                        case ObjectType.Sample:
                            this.LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
                            this.AnalysisCode = analysisCode.ToUpper(CultureInfo.InvariantCulture);
                            this.LoadAnalysis(sampleNo.ToUpper(CultureInfo.InvariantCulture));
                            this.PropModifiedFlag = false;
                            this.siForms.Load(sampleNo.ToUpper(CultureInfo.InvariantCulture),
                                                   analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            analytes = new ComponentAnalytes(locCode, userInfo, theConnection);
                            analytes.NumberOfReplicates = this.numberOfReplicates;
                            this.analytes.Load(sampleNo.ToUpper(CultureInfo.InvariantCulture),
                                                analysisCode.ToUpper(CultureInfo.InvariantCulture));
                            this.docObjects = new DocumentObjects(ObjectType.Sample, sampleNo.ToUpper(CultureInfo.InvariantCulture),
                                analysisCode.ToUpper(CultureInfo.InvariantCulture),
                                userInfo, theConnection);
                            this.docObjects.Load();
                            break;
                    }
                }
                catch
                {
                    throw;
                }
            }
        }
        #endregion ctor

        #region funcs
        /// <summary>
        /// RaisePropertyChanged
        /// </summary>
        /// <param name="p"></param>
        private void RaisePropertyChanged(string p)
        {
            // The event always holds the handler from its initializer, so this normally invokes at
            // least the flag-setting handler. The null check only matters if that handler were
            // removed.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }

        /// <summary>
        /// Loads catalogue values for analysisCode from the cached ANL_LIST table, filling
        /// sample-specific fields with template defaults: an empty validator and analyst, minimum
        /// dates and the non-started status. Returns true only when a matching ANL_LIST row exists.
        /// Otherwise every field keeps its prior value and the result is false.
        /// </summary>
        public bool LoadAnalysis()
        {
            bool loaded = false;
            StringBuilder theCommandString = new StringBuilder();
            // A fresh ResultSpec is created on every load.
            theResultSpec = new ResultSpec(this.uInfo, this.theConnection);

            try
            {
                // If the data store is missing, lacks ANL_LIST, or has no row for this code,
                // LoadAnalysisRepositoryData is asked to load data for this code before the lookup
                // below.
                if (SIMCDataRepository.Instance().TheSIMCDataStore != null &&
                      SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST"))
                {
                    // Check if analysis info exist and reload it again if not exist.
                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"]
                        .Select($"ACODE = '{analysisCode.ToUpperInvariant()}'").Length == 0)
                    {
                        SIMCDataRepository.Instance().LoadAnalysisRepositoryData(this.theConnection, uInfo,
                            analysisCode.ToUpperInvariant());
                    }
                    
                }
                else
                {
                    SIMCDataRepository.Instance().LoadAnalysisRepositoryData(this.theConnection, uInfo,
                        analysisCode.ToUpperInvariant());

                }

                // Each property below repeats the same ACODE Select and takes row [0]. If several
                // rows match, the first one found is used throughout.
                if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                    Select($"ACODE = '{analysisCode.ToUpperInvariant()}'").Length != 0)
                    {
                        this.AnalysisName = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["ANAME"].ToString();

                    this.Dept = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["ADEPT"].ToString();

                    // Parsed from the cell's string with CurrentCulture. A DBNull cell gives an
                    // empty string, so Parse throws, and the catch below rethrows it.
                    this.Price = double.Parse(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["APRICE"].ToString(), CultureInfo.CurrentCulture);

                    this.SIForm = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["SIFORM"].ToString();
                   
                    // Template values for fields that only a sample's ANALYSIS row can supply.
                    // LoadAnalysis(sampleNo) overwrites them.
                    this.Validator = "";
                    this.AssignedAnalyst = "";
                    this.AssignedInstr = "";

                    this.DueDate = SIMC.minDate;
                   
                    this.HoldDays = int.Parse(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["CHOLDMINS"].ToString(), CultureInfo.CurrentCulture);

                    this.RHoldDays = int.Parse(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["RHOLDMINS"].ToString(), CultureInfo.CurrentCulture);

                    this.PAMLimits = false;
                    // Runs through the Status setter, so the stored value follows its rule:
                    // anything other than 1, 2, 3, 4, 5 or 8 becomes 0.
                    this.Status = AnalysisStatus.AN_NONSTARTED;
                    this.QABatched = LWBusinessLayer.CommonFunctions.ConvertIntToBool(0);
                    this.ValDate = SIMC.minDate;
                    this.AnlOwner = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["ANLOWNER"].ToString();
                    this.AnlReadOwner = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["ANLREADOWNER"].ToString();
                    this.Rlt_Type = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["RLT_TYPE"].ToString();
                    this.Rlt2_Type = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["RLT2_TYPE"].ToString();
                    this.Qual_Type = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["QUAL_TYPE"].ToString();
                    this.PriceIsSet = false;
                    this.StudyGroupCode = "";
                    this.ContainerCode = "";
                    this.RDueDate = SIMC.minDate;
                    this.AMDL = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["AMDL"].ToString();

                    this.IsNonReportable = LWBusinessLayer.CommonFunctions.ConvertIntToBool(Convert.ToInt32(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["NONREP"].ToString(), CultureInfo.InvariantCulture));

                    this.IsNonInvoiceable = LWBusinessLayer.CommonFunctions.ConvertIntToBool(Convert.ToInt32(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["NONINV"].ToString(), CultureInfo.InvariantCulture));

                    this.ARef = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["AREF"].ToString();

                    // SIMC.IsObjIDColExists chooses which ANL_LIST column names the container
                    // analysis: CONT_CODE when it is set, CONT_TYPE otherwise. If the chosen
                    // column is absent, TempContainer is left as it is.
                    if (SIMC.IsObjIDColExists)
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Columns.Contains("CONT_CODE"))
                            this.TempContainer = new AssignedAnalysis(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["CONT_CODE"].ToString(), this.uInfo,
                                this.theConnection);
                    }
                    else
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Columns.Contains("CONT_TYPE"))
                            this.TempContainer = new AssignedAnalysis(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["CONT_TYPE"].ToString(), this.uInfo,
                                this.theConnection);
                    }

                    this.SigFigs = Convert.ToInt32(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["SIGFIGS"].ToString(), CultureInfo.CurrentCulture);
                    this.WorkUnit = Convert.ToDouble(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["WORKUNIT"].ToString(), CultureInfo.CurrentCulture);

                    this.AddComponentAnalyte_AddHoc = LWBusinessLayer.CommonFunctions.ConvertIntToBool(Convert.ToInt32(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["ADDCOMPS"].ToString(), CultureInfo.CurrentCulture));

                    // These columns are optional, and each property is only overwritten when
                    // ANL_LIST carries the column. Otherwise the base-constructor defaults remain:
                    // 0 replicates and empty strings.
                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0].Table.Columns.Contains("NOOFREPLICATES"))
                        this.NumberOfReplicates = Convert.ToInt32(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["NOOFREPLICATES"].ToString(), CultureInfo.CurrentCulture);

                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0].Table.Columns.Contains("REPLICATEMETHOD"))
                        this.ReplicateMethod = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["REPLICATEMETHOD"].ToString();

                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0].Table.Columns.Contains("REPSELECTION"))
                        this.SelectReplicateFrom = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["REPSELECTION"].ToString();

                    // Repeats the ARef assignment made a few lines above, this time guarded by the
                    // column check. It assigns the same cell's value.
                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0].Table.Columns.Contains("AREF"))
                        this.ARef = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["AREF"].ToString();

                    // Writes the field directly, bypassing the DefaultResult setter, its
                    // FixSingleQuotes4SQL step and its change notification.
                    if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0].Table.Columns.Contains("DEFAULTRESULT"))
                        this.defaultResult = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["DEFAULTRESULT"].ToString();

                    // Runs the same container lookup as the earlier block. The instance built here
                    // replaces the one assigned there, loading the container analysis a second
                    // time.
                    if (SIMC.IsObjIDColExists)
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Columns.Contains("CONT_CODE"))
                            this.TempContainer = new AssignedAnalysis(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["CONT_CODE"].ToString(), this.uInfo,
                                this.theConnection);
                    }
                    else
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Columns.Contains("CONT_TYPE"))
                            this.TempContainer = new AssignedAnalysis(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                        Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["CONT_TYPE"].ToString(), this.uInfo,
                                this.theConnection);
                    }

                    // Always runs on this path, unlike LoadAnalysis(sampleNo), which only runs it
                    // when SIMC.LoadAnalysisCalculation is set.
                    this.SetCalculationParameters(this.analysisCode);

                    this.PrerequisiteAnalysisCode = null;
                    this.HoldTimeFromPrerequisite = 0;
                    this.Disabled = false;
                    // Sets the marker that makes Save stamp the server's current UTC time, and
                    // records the current user as the modifier.
                    this.ModDate = DateTime.MaxValue;
                    this.ModUser = this.uInfo.UserName;
                    // Converts the REPALL cell object directly with Convert.ToInt32 and then to
                    // bool. That decides whether Save saves every component's results.
                    this.ReportAllComponents = LWBusinessLayer.CommonFunctions.ConvertIntToBool(System.Convert.ToInt32(SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                       Select($"ACODE = '{analysisCode.ToUpperInvariant()}'")[0]["REPALL"]));
                    loaded = true;
                }

                // Codes beginning with "!" also load their default narrative text. This check sits
                // outside the row-found block, so it runs even when ANL_LIST has no row for the
                // code.
                if (this.analysisCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("!",StringComparison.Ordinal)) this.LoadNarrativeDefaultText(this.analysisCode);
            }

            catch (Exception ex)
            {
                // Attaches theCommandString to the exception through SetLastSQLCauseException,
                // then rethrows the same exception to the caller.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, LWBusinessLayer.CommonFunctions.GetCommandString
                    (theCommandString.ToString(), this.uInfo.DatabaseType));
                throw;
            }
            return loaded;
        }

        /// <summary>
        /// Derives the calculation links of an analysis from the cached CALCPARAMS, CALCDEFS and
        /// XLPARAMS tables, all of which must exist in the data store. It sets the four calculation
        /// flags, CalculationFunction and XLCalculationCode, and rebuilds analysisTriggerList. In
        /// that list, CALCPARAMS inputs come first, followed by the analyses feeding the chosen XL
        /// calculations.
        /// </summary>
        private void SetCalculationParameters(string analysisCode)
        {
            try
            {
                // A new list replaces any earlier one, so repeated loads do not accumulate trigger
                // codes.
                this.analysisTriggerList = new List<string>();

                // IsCalcTrigger is true when this code appears as INVAR in any CALCPARAMS row,
                // i.e. when it is an input to some calculation.
                DataRow[] _dr = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS"].Select("INVAR = '" + analysisCode + "'");
                if (_dr.Length == 0)
                    this.IsCalcTrigger = false;
                else
                    this.IsCalcTrigger = true;

                // Only the first CALCDEFS row for the code is consulted. When it has no CFUNCT,
                // CalculationFunction keeps its previous value, which is empty from the
                // constructor.
                _dr = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCDEFS"].Select("ACODE ='" + analysisCode + "'");
                if (_dr.Length > 0 && _dr[0]["CFUNCT"] != null && !string.IsNullOrEmpty(Convert.ToString(_dr[0]["CFUNCT"])))
                {
                    this.CalculationFunction = Convert.ToString(_dr[0]["CFUNCT"]);
                }                

                // IsCalcTarget is true when CALCPARAMS rows for this code list inputs. Their INVAR
                // codes are appended in INVAR_INDEX order, so the list order follows that index.
                _dr = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["CALCPARAMS"].Select("ACODE = '" + analysisCode + "' AND INVAR IS NOT NULL", "INVAR_INDEX ASC");
                if (_dr.Length == 0)
                    this.IsCalcTarget = false;
                else
                {
                    this.IsCalcTarget = true;
                    foreach (DataRow row in _dr)
                    {
                        this.analysisTriggerList.Add(Convert.ToString(row["INVAR"]));
                    }
                }

                // IsXLCalcTrigger is set when XLPARAMS has a row for this code whose PARAMTYPE is
                // 0 or -1.
                _dr = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"]
                    .Select("(PARAMTYPE = 0 OR PARAMTYPE = -1) AND ACODE = '" + analysisCode + "'");
                if (_dr.Length == 0)
                    this.IsXLCalcTrigger = false;
                else
                    this.IsXLCalcTrigger = true;

                // IsXLCalcTarget is set from PARAMTYPE = 1 rows for this code, and those rows
                // drive the loop below. With none, XLCalculationCode keeps its previous value.
                _dr = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"]
                    .Select("PARAMTYPE = 1 AND ACODE ='" + analysisCode + "'");
                if (_dr.Length == 0)
                    this.IsXLCalcTarget = false;
                else
                    this.IsXLCalcTarget = true;

                // The loop keeps the XLCALCCODE that has the most XLPARAMS rows in total. For
                // example, target rows for codes A (3 rows) and B (5 rows) go: A gives 0<3, so
                // code A and counter 3; B gives 3<5, so code B and counter 5. The comparison is
                // strict, so on a tie the earlier code stays.
                int counter = 0;
                for (int j = 0; j < _dr.Length; j++)
                {
                    DataRow rowXLDef = _dr[j];
                    DataRow[] drLength = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"].Select("XLCALCCODE = '" + Convert.ToString(rowXLDef["XLCALCCODE"]) + "'");
                    if (counter < drLength.Length)
                    {
                        this.XLCalculationCode = Convert.ToString(rowXLDef["XLCALCCODE"]);
                        counter = drLength.Length;
                    }
                    if (_dr != null && _dr.Length > 0)
                    {
                        // For each of this analysis's XL calculations, the analyses whose
                        // PARAMTYPE is 0 or -1 are added as triggers, whether or not that
                        // calculation was chosen as XLCalculationCode.
                        DataRow[] _drTrigList = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["XLPARAMS"].Select("(PARAMTYPE = 0 OR PARAMTYPE = -1) AND XLCALCCODE = '" + Convert.ToString(rowXLDef["XLCALCCODE"]) + "'");
                        foreach (DataRow row in _drTrigList)
                        {
                            // Skips codes already in the list, so an analysis that feeds both a
                            // CALCPARAMS calculation and an XL calculation appears only once.
                            if (!this.analysisTriggerList.Contains(row["ACODE"] as string))
                            {
                                this.analysisTriggerList.Add(Convert.ToString(row["ACODE"]));
                            }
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
        /// Fills NarrativeDefaultText from the first NTTEXT row for the code, upper-cased
        /// invariantly. With no row, the text stays as it was.
        /// </summary>
        private void LoadNarrativeDefaultText(string aCode)
        {
            StringBuilder theCommandString = new StringBuilder();
            try
            {
                // The NTTEXT lookup only happens when SIMC.UseSIMCForCalculation is off. Otherwise
                // this method changes nothing.
                if (!SIMC.UseSIMCForCalculation)
                {
                    DataRow[] dr = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["NTTEXT"].Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    if (dr.Length != 0)
                    {
                        this.NarrativeDefaultText = dr[0]["NTRESULT"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, theCommandString.ToString());
                throw;
            }
        }

        /// <summary>
        /// LoadAnalysis
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <param name="sampleAnalysisDataRow1"></param>
        public bool LoadAnalysis(string sampleNo, DataRow sampleAnalysisDataRow1 = null)
        {
            // Merges two sources: catalogue values from ANL_LIST and sample-specific values from
            // the sample's ANALYSIS row. Unlike LoadAnalysis(), this returns true whenever no
            // exception occurs, even when neither row exists, so the result does not show that
            // data was found.
            bool loaded = false;
            StringBuilder theCommandString = new StringBuilder();
            theResultSpec = new ResultSpec(this.uInfo, theConnection);

            try
            {
                DataRow[] dr;

                // A caller-supplied row, passed in from the constructor's drAnalysis, avoids the
                // ANALYSIS-table Select. Otherwise the row is looked up by ACODE and by sampleNo
                // passed through FixSingleQuotes4SQL and upper-cased.
                if (sampleAnalysisDataRow1 != null)
                {
                    dr = new DataRow[] { sampleAnalysisDataRow1 };
                }
                else
                {
                    dr = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].Select
                            (
                                  "ACODE = '" + this.analysisCode.ToUpper(CultureInfo.InvariantCulture)
                                  + "' AND SAMPNO = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(sampleNo).ToUpper(CultureInfo.InvariantCulture) + "'"
                            );
                }

                // Fallbacks applied before the catalogue lookup. If ANL_LIST lacks the code, the
                // name reads "<CODE> not listed", HoldDays is 0 and AMDL is empty.
                this.AnalysisName = this.analysisCode.ToUpper(CultureInfo.InvariantCulture) + " not listed";
                this.HoldDays = 0;
                this.AMDL = "";

                // Only the catalogue fields below come from ANL_LIST. Dept, price, owners and
                // result types come from the ANALYSIS row instead.
                DataRow[] selectedAnalysis = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select("ACODE = '" + this.analysisCode.ToUpper(CultureInfo.InvariantCulture) + "' ");

                if (selectedAnalysis.Length != 0)
                {
                    this.AnalysisName = selectedAnalysis[0]["ANAME"].ToString();
                    this.HoldDays = int.Parse(selectedAnalysis[0]["CHOLDMINS"].ToString(), CultureInfo.CurrentCulture);
                    this.RHoldDays = int.Parse(selectedAnalysis[0]["RHOLDMINS"].ToString(), CultureInfo.CurrentCulture);
                    this.AMDL = selectedAnalysis[0]["AMDL"].ToString();

                    this.IsNonReportable = LWBusinessLayer.CommonFunctions.ConvertIntToBool(Convert.ToInt32(selectedAnalysis[0]["NONREP"].ToString(), CultureInfo.CurrentCulture));
                    this.IsNonInvoiceable = LWBusinessLayer.CommonFunctions.ConvertIntToBool(Convert.ToInt32(selectedAnalysis[0]["NONINV"].ToString(), CultureInfo.CurrentCulture));
                    this.ARef = selectedAnalysis[0]["AREF"].ToString();
                    this.SigFigs = Convert.ToInt32(selectedAnalysis[0]["SIGFIGS"].ToString(), CultureInfo.CurrentCulture);
                    this.WorkUnit = Convert.ToDouble(selectedAnalysis[0]["WORKUNIT"].ToString(), CultureInfo.CurrentCulture);
                    this.AddComponentAnalyte_AddHoc = LWBusinessLayer.CommonFunctions.ConvertIntToBool(Convert.ToInt32(selectedAnalysis[0]["ADDCOMPS"].ToString(), CultureInfo.CurrentCulture));
                    // Converts the REPALL cell object directly, as LoadAnalysis() does.
                    this.ReportAllComponents = LWBusinessLayer.CommonFunctions.ConvertIntToBool(System.Convert.ToInt32(selectedAnalysis[0]["REPALL"]));

                }

                // With no ANALYSIS row, only the catalogue fields above are filled, and status,
                // dates and assignments keep their existing values.
                if (dr.Length != 0)
                {
                    this.Dept = dr[0]["ADEPT"].ToString();

                    this.Price = double.Parse(dr[0]["APRICE"].ToString(), CultureInfo.CurrentCulture);

                    this.SIForm = dr[0]["SIFORM"].ToString();

                    this.Validator = dr[0]["AVALUSER"].ToString();

                    this.AssignedAnalyst = dr[0]["ASSIGN_ANL"].ToString();

                    this.AssignedInstr = dr[0]["ASSIGN_INST"].ToString();

                    // TryParse and Parse both use the current culture, so Parse only runs on a
                    // value TryParse accepted. A DBNull or unparseable cell leaves the date at its
                    // previous value, SIMC.minDate from the constructor.
                    if (DateTime.TryParse(dr[0]["ADUEDATE"].ToString(), out DateTime parsedDate))
                    {
                        this.DueDate = DateTime.Parse(dr[0]["ADUEDATE"].ToString(), CultureInfo.CurrentCulture);
                    }

                    // int.Parse without a culture argument uses the current culture. A DBNull cell
                    // makes it throw, and the catch below rethrows.
                    this.PAMLimits = LWBusinessLayer.CommonFunctions.ConvertIntToBool(int.Parse(dr[0]["ANLLIMIT"].ToString()));

                    // Routed through the Status setter, so a stored ASTATUS outside 1 to 5 and 8
                    // is read back as 0.
                    this.Status = int.Parse(dr[0]["ASTATUS"].ToString(), CultureInfo.CurrentCulture);

                    this.QABatched = LWBusinessLayer.CommonFunctions.ConvertIntToBool(int.Parse(dr[0]["QBATCHED"].ToString()));

                    if (DateTime.TryParse(dr[0]["AVALDATE"].ToString(), out parsedDate))
                    {
                        this.ValDate = DateTime.Parse(dr[0]["AVALDATE"].ToString(), CultureInfo.CurrentCulture);
                    }
                    // Comes from the ANALYSIS row's AOWNER column, whereas LoadAnalysis() reads
                    // ANLOWNER from the catalogue.
                    this.AnlOwner = dr[0]["AOWNER"].ToString();

                    this.AnlReadOwner = dr[0]["AREADOWNER"].ToString();

                    this.Rlt_Type = dr[0]["RLT_TYPE"].ToString();

                    this.Rlt2_Type = dr[0]["RLT2_TYPE"].ToString();

                    this.Qual_Type = dr[0]["QUAL_TYPE"].ToString();


                    this.PriceIsSet = LWBusinessLayer.CommonFunctions.ConvertIntToBool(int.Parse(dr[0]["APRICESET"].ToString()));



                    this.StudyGroupCode = dr[0]["SGACODE"].ToString();

                    this.ContainerCode = dr[0]["CACODE"].ToString();

                    if (DateTime.TryParse(dr[0]["RADUEDATE"].ToString(), out parsedDate))
                    {
                        this.RDueDate = DateTime.Parse(dr[0]["RADUEDATE"].ToString(), CultureInfo.CurrentCulture);
                    }

                    if (DateTime.TryParse(dr[0]["ASDATE"].ToString(), out parsedDate))
                    {
                        this.ASDate = DateTime.Parse(dr[0]["ASDATE"].ToString(), CultureInfo.CurrentCulture);
                    }

                    if (DateTime.TryParse(dr[0]["AEDATE"].ToString(), out parsedDate))
                    {
                        this.AEDate = DateTime.Parse(dr[0]["AEDATE"].ToString(), CultureInfo.CurrentCulture);
                    }

                    // PrepDate stays null when the cell cannot be parsed. Save then writes NULL
                    // for it, provided the PREPDATE column exists.
                    if (DateTime.TryParse(dr[0]["PREPDATE"].ToString(), out parsedDate))
                    {
                        this.PrepDate = DateTime.Parse(dr[0]["PREPDATE"].ToString(), CultureInfo.CurrentCulture);
                    }


                    this.Analyst = dr[0]["ANALYST"].ToString().ToUpper(CultureInfo.InvariantCulture);

                    this.RLTSource = dr[0]["RLTSOURCE"].ToString().ToUpper(CultureInfo.InvariantCulture);

                    // A missing or DBNull AMODDATE falls back to SIMC.minDate rather than the
                    // DateTime.MaxValue marker, so Save writes that date instead of the server
                    // time.
                    this.ModDate = (dr[0]["AMODDATE"] != null && dr[0]["AMODDATE"] != DBNull.Value)
                        ? DateTime.Parse(dr[0]["AMODDATE"].ToString(), CultureInfo.CurrentCulture) : SIMC.minDate;

                    this.ModUser = dr[0]["AMODUSER"] != null ? dr[0]["AMODUSER"].ToString() : string.Empty;
                    // ANUM is read into AnlNumber, but Save writes its analysisNumber argument to
                    // ANUM, not this property.
                    this.AnlNumber = Convert.ToInt32(dr[0]["ANUM"]);
                    if (dr[0].Table.Columns.Contains("NOOFREPLICATES"))
                        this.NumberOfReplicates = Convert.ToInt32(dr[0]["NOOFREPLICATES"].ToString(), CultureInfo.CurrentCulture);

                    if (dr[0].Table.Columns.Contains("REPLICATEMETHOD"))
                        this.ReplicateMethod = dr[0]["REPLICATEMETHOD"].ToString();

                    if (dr[0].Table.Columns.Contains("REPSELECTION"))
                        this.SelectReplicateFrom = dr[0]["REPSELECTION"].ToString();

                    // Overwrites the catalogue AREF only when the row carries a non-empty value,
                    // so an empty sample-level AREF keeps the catalogue reference.
                    if (dr[0].Table.Columns.Contains("AREF") && !string.IsNullOrEmpty(Convert.ToString(dr[0]["AREF"]))) this.ARef = dr[0]["AREF"].ToString();

                    // Queries the database on each call to check whether CONTAINER_HEADER has an
                    // OBJID column, then picks CONT_CODE or CONT_TYPE from the ANALYSIS row.
                    // LoadAnalysis() uses the cached SIMC.IsObjIDColExists flag instead.
                    if (LWBusinessLayer.CommonFunctions.IsColumnExistsInTable("CONTAINER_HEADER", "OBJID", this.uInfo.DatabaseType, this.TheConnection))
                    {
                        if (dr[0].Table.Columns.Contains("CONT_CODE"))
                            this.TempContainer = new AssignedAnalysis(dr[0]["CONT_CODE"].ToString(), this.uInfo, this.theConnection);
                    }
                    else
                    {
                        if (dr[0].Table.Columns.Contains("CONT_TYPE"))
                            this.TempContainer = new AssignedAnalysis(dr[0]["CONT_TYPE"].ToString(), this.uInfo, this.theConnection);
                    }                    

                    // Comments load only when SIMC.LoadComment is set. Otherwise theComments stays
                    // as the base constructor created it.
                    if (SIMC.LoadComment)
                        this.GetAnalysisComments(sampleNo, this.analysisCode);

                    // When SIMC.LoadAnalysisCalculation is off, the calculation flags stay false
                    // and analysisTriggerList stays null.
                    if (SIMC.LoadAnalysisCalculation) this.SetCalculationParameters(this.analysisCode);

                    this.PrerequisiteAnalysisCode = null;
                    this.HoldTimeFromPrerequisite = 0;
                    this.Disabled = false;
                }


                // Same narrative-text rule as LoadAnalysis(): codes beginning with "!" load
                // default narrative text, whether or not any row was found.
                if (this.analysisCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("!", StringComparison.Ordinal)) this.LoadNarrativeDefaultText(this.analysisCode);
                loaded = true;
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, LWBusinessLayer.CommonFunctions.GetCommandString(theCommandString.ToString(), this.uInfo.DatabaseType));
                throw;
            }
            return loaded;
        }

        /// <summary>
        /// Loads this analysis's comments for the sample into theComments, keyed as
        /// ObjectType.Analysis.
        /// </summary>
        private void GetAnalysisComments(string sampleNo, string aCode)
        {
            try
            {
                this.theComments.Load(ObjectType.Analysis, sampleNo, aCode);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes theComments for the sample and code inside the caller's transaction, so they
        /// commit or roll back together with the ANALYSIS row.
        /// </summary>
        private void SaveAnalysisComments(string sampleNo, string aCode, DbTransaction theTrans)
        {
            try
            {
                this.theComments.Save(ObjectType.Analysis, sampleNo, aCode, theTrans);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Save (with Transaction)
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <param name="analysisNumber"></param>
        /// <param name="theTrans"></param>
        public void Save(string sampleNo, int analysisNumber, DbTransaction theTrans)
        {
            // Writes this analysis for sampleNo within theTrans. The ANALYSIS row is replaced only
            // when PropModifiedFlag is set, while comments, forms, component results and documents
            // are saved on every call. Committing or rolling back is left to the caller that owns
            // theTrans. The instance needs analytes and docObjects, which the loading constructors
            // create.
            StringBuilder theCommandString = new StringBuilder();
            bool isPrepDateExists = false;
            try
            {
                // With no connection, nothing is written and the modified flag is left unchanged.
                if (this.theConnection != null)
                {
                    // Checked against the live schema on each save. The column list and the value
                    // list below both include PREPDATE only when it exists, and they must stay in
                    // step.
                    isPrepDateExists = LWBusinessLayer.CommonFunctions.IsColumnExistsInTable("ANALYSIS", "PREPDATE", this.uInfo.DatabaseType, this.theConnection);

                    if (this.PropModifiedFlag)
                    {
                        // Replaces the row instead of updating it: the DELETE removes any existing
                        // row for this sample and code, and the INSERT writes the full current
                        // state.
                        theCommandString.Append("DELETE FROM ANALYSIS WHERE ");
                        theCommandString.Append(" SAMPNO='" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(sampleNo).ToUpper(CultureInfo.InvariantCulture) + "'");
                        theCommandString.Append(" AND ACODE='" + this.analysisCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                        this.theConnection.ExecuteNonQuery(theTrans, CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theCommandString.ToString(), this.uInfo.DatabaseType));

                        // A new builder, so that if the INSERT fails, the catch reports the INSERT
                        // text rather than the DELETE.
                        theCommandString = new StringBuilder();
                        theCommandString.Append("INSERT INTO ANALYSIS (SAMPNO,ACODE,ADEPT,ASTATUS,QBATCHED,RADUEDATE,ADUEDATE,APRICE,");
                        theCommandString.Append("ANLLIMIT,ANUM,AMODDATE,AMODUSER, SIFORM, AOWNER,RLT_TYPE,");
                        theCommandString.Append("RLT2_TYPE,QUAL_TYPE,AREADOWNER,ASSIGN_ANL,ASSIGN_INST,ASDATE,AEDATE,");
                        // The column order here must match the order of the values appended below,
                        // position for position.
                        if (isPrepDateExists)
                            theCommandString.Append("PREPDATE,");
                        theCommandString.Append("APRICESET,AVALUSER,AVALDATE,hSec,SGACODE,CACODE,ANALYST,NOOFREPLICATES, REPLICATEMETHOD, AREF,REPSELECTION, ");
                        theCommandString.Append("RLTSOURCE )");
                        theCommandString.Append(" VALUES (");
                        theCommandString.Append("'" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(sampleNo).ToUpperInvariant() + "',");
                        theCommandString.Append("'" + this.analysisCode.ToUpper(CultureInfo.InvariantCulture) + "',");
                        theCommandString.Append("'" + this.dept + "',");
                        // Status is written as a quoted string of the stored, already-restricted
                        // value.
                        theCommandString.Append("'" + this.status.ToString() + "',");
                        theCommandString.Append(LWBusinessLayer.CommonFunctions.ConvertBoolToInt(this.qABatched).ToString() + ",");
                        theCommandString.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(this.rDueDate, this.uInfo.DatabaseType) + ",");
                        theCommandString.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(this.dueDate, this.uInfo.DatabaseType) + ",");
                        // Formatted with the invariant culture so the decimal separator is always
                        // a period in the SQL text, whatever the current culture.
                        theCommandString.Append("'" + this.price.ToString(CultureInfo.InvariantCulture) + "',");
                        theCommandString.Append(LWBusinessLayer.CommonFunctions.ConvertBoolToInt(this.pAMLimits).ToString() + ",");
                        // Writes the analysisNumber argument, not the AnlNumber property read at
                        // load time.
                        theCommandString.Append("'" + analysisNumber.ToString() + "',");
                        // Example: with ModDate still at DateTime.MaxValue, MaxValue minus modDate
                        // is 0 minutes, which is at most 1, so the server's UTC now is written. A
                        // loaded ModDate is far earlier, so it is written as it stands.
                        theCommandString.Append(((DateTime.MaxValue - this.modDate).TotalMinutes <= 1 ? LWBusinessLayer.CommonFunctions.QueryDateTimeServerUtcNow(this.uInfo.DatabaseType) : LWBusinessLayer.CommonFunctions.QueryDateTime(this.modDate, this.uInfo.DatabaseType)) + ",");
                        theCommandString.Append("'" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(this.modUser).ToUpperInvariant() + "',");
                        theCommandString.Append("'" + this.sIForm + "',");
                        theCommandString.Append("'" + this.anlOwner + "',");
                        theCommandString.Append("'" + this.rlt_Type + "',");
                        theCommandString.Append("'" + this.rlt2_Type + "',");
                        theCommandString.Append("'" + this.qual_Type + "',");
                        theCommandString.Append("'" + this.anlReadOwner + "',");
                        theCommandString.Append("'" + this.assignedAnalyst + "',");
                        theCommandString.Append("'" + this.assignedInstr + "',");
                        theCommandString.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(this.aSDate, this.uInfo.DatabaseType) + ",");
                        theCommandString.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(this.aEDate, this.uInfo.DatabaseType) + ",");
                        if (isPrepDateExists)
                        {
                            // Both null and DateTime.MinValue are saved as SQL NULL. Any other
                            // date is converted to text and parsed back before QueryDateTime
                            // formats it.
                            if (this.aPrepDate == null)
                                theCommandString.Append("NULL,");
                            else if (this.aPrepDate == DateTime.MinValue)
                                theCommandString.Append("NULL,");
                            else
                                theCommandString.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(DateTime.Parse(this.aPrepDate.ToString()), this.uInfo.DatabaseType) + ",");
                        }
                        theCommandString.Append(LWBusinessLayer.CommonFunctions.ConvertBoolToInt(this.priceIsSet).ToString() + ",");
                        theCommandString.Append("'" + this.validator.ToUpper(CultureInfo.InvariantCulture) + "',");
                        theCommandString.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(this.valDate, this.uInfo.DatabaseType) + ",");
                        // The user's HSec value is saved with the row, not a value kept on this
                        // analysis.
                        theCommandString.Append("'" + this.uInfo.HSec.ToString() + "',");
                        theCommandString.Append("'" + this.studyGroupCode + "',");
                        theCommandString.Append("'" + this.containerCode + "',");
                        theCommandString.Append("'" + this.analyst.ToUpper(CultureInfo.InvariantCulture) + "',");
                        theCommandString.Append("'" + this.numberOfReplicates.ToString() + "',");
                        // replicateMethod and selectedReplicateFrom get FixSingleQuotes4SQL here
                        // because their setters store them unchanged. The other strings were
                        // already converted by their setters.
                        theCommandString.Append("'" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(this.replicateMethod) + "',");
                        theCommandString.Append("'" + this.aRef + "', ");
                        theCommandString.Append("'" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(this.selectedReplicateFrom) + "',");
                        theCommandString.Append("'" + this.rltSource + "'");
                        theCommandString.Append(")");
                        this.theConnection.ExecuteNonQuery(theTrans
                                , CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(theCommandString.ToString(), this.uInfo.DatabaseType));


                    }
                    // Everything from here on runs even when the row was not rewritten, so edits
                    // to comments, forms, results or documents are saved without the header being
                    // modified.
                    this.SaveAnalysisComments(sampleNo, this.analysisCode, theTrans);
                    this.siForms.Save(sampleNo, this.analysisCode, theTrans);
                    foreach (ComponentAnalyte theCA in analytes)
                    {
                        // When ReportAllComponents is off, a component's results are saved only if
                        // Results is non-null and has at least one entry. The three branches below
                        // together cover every such case.
                        if (!this.reportAllComponents)
                        {
                            int result;
                            bool isResultSaved = false;
                            if (theCA.Results != null && theCA.Results.Count > 0)
                            {
                                if (int.TryParse(theCA.Results[0].Result, out result))
                                {
                                    theCA.Results.Save(sampleNo, analysisCode, theCA.AnalyteName, theTrans);
                                    isResultSaved = true;
                                }
                                else if (!string.IsNullOrEmpty(theCA.Results[0].Result))
                                {
                                    theCA.Results.Save(sampleNo, analysisCode, theCA.AnalyteName, theTrans);
                                    isResultSaved = true;
                                }
                                else if (theCA.Results.Count > 0)
                                {
                                    theCA.Results.Save(sampleNo, analysisCode, theCA.AnalyteName, theTrans);
                                    isResultSaved = true;
                                }
                            }
                            // Reached only when the results were not saved above. Each result's
                            // specifications are then saved on their own when SIMC.SaveSampSpecs
                            // is set.
                            if (!isResultSaved)
                            {
                                if (SIMC.SaveSampSpecs)
                                {
                                    foreach (ComponentResult theResult in theCA.Results)
                                    {
                                        theResult.TheResultSpecs.Save(sampleNo, analysisCode, theCA.AnalyteName, theTrans);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With ReportAllComponents on, every component's results are saved
                            // unconditionally.
                            theCA.Results.Save(sampleNo, analysisCode, theCA.AnalyteName, theTrans);
                        }
                    }
                    this.docObjects.Save(theTrans);

                    // Cleared last. If any earlier step throws, the flag stays set, so a retry in
                    // a new transaction rewrites the row again.
                    this.SetPropModifiedFlagValue(false);
                }              
            }
            catch (Exception ex)
            {
                // theCommandString holds the INSERT text once the row was rewritten, or the DELETE
                // text if the DELETE failed, and is attached to the exception before rethrowing.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, LWBusinessLayer.CommonFunctions.GetCommandString(theCommandString.ToString(), this.uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// Reads the SAVE_SAMP_SPECS option from SYSMGR outside any transaction. A non-zero value
        /// gives true; no row, i.e. a null scalar, gives false.
        /// </summary>
        private bool GetSaveSampSpecsValueFromSysMgr()
        {
            bool getSaveSampSpecsValue = false;
            string sqlCommand = "SELECT SYSMGRBVAL FROM SYSMGR WHERE SYSMGROPT='SAVE_SAMP_SPECS'";
            try
            {
                object saveSampSpecsValue = this.theConnection.ExecuteScalar(CommandType.Text, sqlCommand);
                if (saveSampSpecsValue != null)
                {
                    // Convert.ToInt32 on a DBNull scalar throws, which lands in the catch below.
                    getSaveSampSpecsValue = (Convert.ToInt32(saveSampSpecsValue) == 0 ? false : true);

                }
            }
            catch (Exception ex)
            {
                // Records the SQL under the LASTSQL key unless a non-null value is already there,
                // so an earlier recorded statement is preserved.
                if (!ex.Data.Contains("LASTSQL"))
                    ex.Data.Add("LASTSQL", sqlCommand);
                else
                {
                    if (ex.Data["LASTSQL"] == null)
                        ex.Data["LASTSQL"] = sqlCommand;
                }
                throw ex;
            }
            return getSaveSampSpecsValue;
        }

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <param name="theTrans"></param>
        public void Delete(string sampleNo, DbTransaction theTrans)
        {
            // Deletes only this analysis's ANALYSIS row for the sample, inside theTrans. Comments,
            // forms, component results and documents are not touched here.
            StringBuilder theCommandString = new StringBuilder();

            try
            {
                // Upper-cases with the current culture, whereas Save uses the invariant culture
                // for the same keys.
                theCommandString.Append("DELETE FROM ANALYSIS WHERE SAMPNO = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(sampleNo).ToUpper() + "' AND ACODE = '" + this.analysisCode.ToUpper() + "'");

                this.theConnection.ExecuteNonQuery(theTrans, CommandType.Text, theCommandString.ToString());
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, LWBusinessLayer.CommonFunctions.GetCommandString(theCommandString.ToString(), this.uInfo.DatabaseType));
                throw;
            }
        }

        /// <summary>
        /// Looks up the default bottle code for an analysis code in BOTTLELIST, using only this
        /// instance's connection and user settings. It returns an empty string when there is no
        /// connection, no matching row, or a DBNull value.
        /// </summary>
        public string GetDefaultContainerAnalysis(string aCode)
        {
            string defaultBottleCode = string.Empty;
            string sqlCommand = "SELECT BOTTLECODE FROM BOTTLELIST WHERE ACODE = '" + LWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL(aCode).ToUpper(CultureInfo.InvariantCulture) +
                                "' AND DEFAULTBOTTLECODE = '-1'";
            try
            {
                if (this.theConnection != null)
                {
                    object objBotCode = theConnection.ExecuteScalar(CommandType.Text, LWBusinessLayer.CommonFunctions.GetCommandString(sqlCommand, uInfo.DatabaseType));
                    // ExecuteScalar returns the first column of the first row. If several default
                    // rows match, which one is returned depends on the database's row order.
                    if (objBotCode != null && objBotCode != DBNull.Value)
                    {
                        defaultBottleCode = Convert.ToString(objBotCode);
                    }
                }

            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, LWBusinessLayer.CommonFunctions.GetCommandString(sqlCommand, this.uInfo.DatabaseType));
                throw;
            }
            return defaultBottleCode;
        }
        #endregion
    }
}
