/*
 * Represents one sample record: a header of location, report, invoice, date, pricing and
 * geographic fields, plus child collections for analyses, comments, special-info forms, user
 * fields, mail-list addresses and document objects. The constructors fill it in one of three ways:
 * from a LOCLIST row in the in-memory SIMCDataRepository store (a new sample defaulted from its
 * location), from a SAMPLE row found there by sample number, or from a SAMPLE DataRow the caller
 * supplies. Most setters raise PropertyChanged, and the event's built-in handler sets
 * PropModifiedFlag; the constructors that load an existing sample clear the flag at the end. Save
 * takes the next sample number and inserts the header and children in one transaction, then runs
 * the automatic workflow transition. Update re-prices the sample, writes the header only when the
 * flag is set, saves the children, and then drives the workflow state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.ComponentModel;
using LWBusinessLayer;
using LWBusinessLayer.Converters;
using LWPlatform;
using static LWPlatform.Error;
using LWStateManagement;
using LWSIMCServer.LWPricingEngine;
using LWSIMCServer;
using PRILETOR.LWServiceDataContracts;

namespace LWSIMCServer
{
    /// <summary>
    /// Sample class
    /// </summary>
    public class Sample : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Transaction shared by SaveInternal, UpdateInternal and SaveAnalysisResult. Each of them
        /// opens a new one on dbCon, passes it to every child save, and commits or rolls it back
        /// before returning.
        /// </summary>
        private DbTransaction theTransaction;
        /// <summary>
        /// Connection that each save method creates from theConnection and closes in its finally
        /// block. It stays open only for the length of one save call.
        /// </summary>
        private DbConnection dbCon;
        /// <summary>
        /// Supplies the user name, HSec and DatabaseType that are written into every generated SQL
        /// statement. It is also passed to each child collection and to every SIMCException this
        /// class records.
        /// </summary>
        private readonly UserInfo uInfo;
        /// <summary>
        /// Holds the FixSingleQuotes4SQL form of the sample number, upper-cased.
        /// UpdateSampleHeader, UpdateCollectionDueDate and Exists() put this field straight into
        /// their WHERE clauses.
        /// </summary>
        private string sampNo;
        private string sStatus;
        private string tempSampNo;
        /// <summary>
        /// Holds the quote-fixed, upper-cased location code. The SAMPLE-loading constructors read
        /// this field, just after setting LocCode, to look up the LOCLIST row and to set
        /// analyses.LocCode.
        /// </summary>
        private string locCode;
        private string locationDescr;
        private string project;
        private string repName;
        private string invName;
        private string logBatch;
        private string logUser;
        /// <summary>
        /// The main constructor starts this at SIMC.minDate. Because the field is not nullable,
        /// that value is what gets written to SUBDATE when no real date was ever set.
        /// </summary>
        private DateTime subDate;
        private string repAdd1;
        private string repAdd2;
        private string repAdd3;
        private string repAdd4;
        private string repAdd5;
        private string invAdd1;
        private string invAdd2;
        private string invAdd3;
        private string invAdd4;
        private string invAdd5;
        /// <summary>
        /// Like the other non-nullable dates below, this starts at SIMC.minDate. The loading
        /// constructors replace it only when the column's text parses as a date.
        /// </summary>
        private DateTime colDate;
        private DateTime rDueDate;
        private DateTime dueDate;
        private DateTime inVDate;
        private DateTime expDate;
        private DateTime repDate;
        private string sampCol;
        private string priceList;
        private string poNumber;
        /// <summary>
        /// Never negative, because the BillRate setter turns any negative value into 0.
        /// </summary>
        private double billRate;
        private string siForm;
        private int invNo;
        private string owner;
        /// <summary>
        /// Loaded from either the location or the sample, depending on the constructor.
        /// SaveComments always writes it with ObjectType.Sample.
        /// </summary>
        private Comments theComments;
        private bool doVal;
        private bool doSpec;
        private bool doInv;
        private int repCopies;
        private bool dCopy;
        /// <summary>
        /// The setter normalises this to "A", "C" or "S". It is empty only until a constructor or
        /// caller assigns it.
        /// </summary>
        private string dueOpt;
        /// <summary>
        /// Filled from the CHOLDMINS column and kept at 0 or above by the HoldDays setter.
        /// </summary>
        private int holdDays;
        /// <summary>
        /// Filled from the RHOLDMINS column and kept at 0 or above by the RHoldDays setter.
        /// </summary>
        private int rholdDays;
        private int routeSheetCopies;
        private string readOwner;
        /// <summary>
        /// Exposed through PriceBySample. Neither the INSERT nor the UPDATE built in this class
        /// writes this value.
        /// </summary>
        private bool priceBySample;
        /// <summary>
        /// Excluded from every audit-log comparison this class writes, through the
        /// ExceptPropertyNames list.
        /// </summary>
        private double samplePrice;
        private bool samplePriceIsSet;
        private string valUser;
        private DateTime valDate;
        /// <summary>
        /// Created empty by the main constructor with the same user and database. It is saved
        /// inside the same transaction as the header, under the sample number.
        /// </summary>
        private AssignedAnalyses analyses;
        private SIForms siForms;
        private UserFields userFields;
        private MailListAddresses mailListAddresses;
        private SIMCExceptions exceptions;
        /// <summary>
        /// The main constructor creates this empty. The SAMPLE-loading constructors replace it with
        /// one bound to the sample number, and the save methods stamp the final number on it.
        /// </summary>
        private DocumentObjects docObjects;
        /// <summary>
        /// Enterprise Library Database used for every command this class issues and for creating
        /// dbCon.
        /// </summary>
        private Database theConnection;
        /// <summary>
        /// When a non-empty value is set, it is also copied into department. The INSERT and UPDATE
        /// then write it to the DEPARTMENT column.
        /// </summary>
        private string processSchedulerLoginDept;
        /// <summary>
        /// Set by the PropertyChanged default handler whenever a setter raises a change.
        /// UpdateInternal writes the header only while this is true.
        /// </summary>
        private bool propModifiedFlag;
        private int numberOfLabels;
        private string sampleCollectionStatus;
        private string sampleNotCollectedReason;
        /// <summary>
        /// Written only by SaveSampleHeader, into the INITIALSTATE column. It is null in SQL when
        /// empty.
        /// </summary>
        private string psInitialStatus;
        /// <summary>
        /// Read by UpdateSampleCurrentState to choose a manual workflow transition. When this is
        /// empty, only the automatic transition runs.
        /// </summary>
        private string sampleNextStatus;
        /// <summary>
        /// Raw CURRENT_STATE value. The CurrentState getter reports null as an empty string.
        /// </summary>
        private string currentState;
        /// <summary>
        /// Null means the value is unknown. GetDistanceMiles returns null when any of the four
        /// coordinates is null.
        /// </summary>
        private double? latitudeReal;
        private double? longitudeReal;
        private double? latitudeExpected;
        private double? longitudeExpected;
        /// <summary>
        /// Nullable collection due date, written through DbQueryValueConverter so that null reaches
        /// SQL as null.
        /// </summary>
        private DateTime? colDueDate;
        private DateTime? reqTime;
        private string address;
        private string report;
        private string addressReal;
        private int sPriority;
        private string customer;
        private string department;
        private DateTime? colokTime;
        private DateTime? labReleaseTime;
        private DateTime? productOkTime;
        private string parentId;
        /// <summary>
        /// Integer flag read from PAUSED, where DBNull becomes 0. It is written back unchanged by
        /// the INSERT and the UPDATE.
        /// </summary>
        private int paused;
        private DateTime? shipTime;
        /// <summary>
        /// Integer flag read from DISABLED, where DBNull becomes 0. It is written back by the
        /// INSERT and the UPDATE.
        /// </summary>
        private int disabled;

        /// <summary>
        /// OkToCollect value.
        /// </summary>
        public int okToCollect;

        /// <summary>
        /// Time the sample was first created.
        /// </summary>
        public DateTime? originalTime;

        /// <summary>
        /// Audit log writer.
        /// </summary>
        public SIMC.WriteToAuditLogDelegate WriteToAuditLog;

        #endregion

        #region Public Properties

        /// <summary>
        /// LatitudeReal clomn name from database
        /// </summary>
        public const string LatRealColumnName = "LATITUDEREAL";

        /// <summary>
        /// LatitudeExpected column name from database.
        /// </summary>
        public const string LatExpectedColumnName = "LATITUDEEXPECTED";

        /// <summary>
        /// LongitudeReal column name from database.
        /// </summary>
        public const string LongRealColumnName = "LONGITUDEREAL";

        /// <summary>
        /// LongitudeExpected column name from database.
        /// </summary>
        public const string LongExpectedColumnName = "LONGITUDEEXPECTED";

        /// <summary>
        /// ColDueDate column name from database.
        /// </summary>
        public const string ColDueDateColumnName = "COLDUEDATE";

        /// <summary>
        /// Address column name from database.
        /// </summary>
        public const string AddressColumnName = "ADDRESS";

        /// <summary>
        /// AddressReal column name from database.
        /// </summary>
        public const string AddressRealColumnName = "ADDRESSREAL";

        /// <summary>
        /// Report column name from database.
        /// </summary>
        public const string ReportColumnName = "REPORT";

        /// <summary>
        /// Collection status column name from database.
        /// </summary>
        public const string CollectionStatusColumnName = "COLLECTIONSTATUS";

        /// <summary>
        /// Current state column name from database.
        /// </summary>
        public const string CurrentStateColumnName = "CURRENT_STATE";

        /// <summary>
        /// NOT_READY sample state.
        /// </summary>
        public const string CurrentStateNotReady = "SAMP_NOT_READY";

        /// <summary>
        /// READY_TO_COLLECT sample state.
        /// </summary>
        public const string CurrentStateReadyToCollect = "SAMP_READY_TO_COLLECT";

        /// <summary>
        /// COLLECTED sample state.
        /// </summary>
        public const string CurrentStateCollected = "SAMP_COLLECTED";

        /// <summary>
        /// NOT_COLLECTED sample state.
        /// </summary>
        public const string CurrentStateNotCollected = "SAMP_NOT_COLLECTED";

        /// <summary>
        /// IN_TRANSIT sample state.
        /// </summary>
        public const string CurrentStateInTransit = "SAMP_IN_TRANSIT";

        /// <summary>
        /// WAITING_ANALYSES sample state.
        /// </summary>
        public const string CurrentStateWaitingAnalyses = "SAMP_ANALYSIS_PENDING";

        /// <summary>
        /// Sample property modification event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate(object sender, PropertyChangedEventArgs e)
        {
            // The handler is attached in the field initializer, so it runs for every raised
            // change, ahead of any subscriber added later.
            var entity = sender as Sample;
            // This line ties change notification to persistence. Any setter that calls
            // RaisePropertyChanged makes the next Update rewrite the whole SAMPLE row.
            entity.PropModifiedFlag = true;
        };

        /// <summary>
        /// Three-state flag that stays null until a caller sets it. No SQL built in this class
        /// reads it.
        /// </summary>
        private bool? isAddToPS = null;

        /// <summary>
        /// Indicates sample is automatically added to problem sample list.
        /// </summary>
        public bool? IsAddToPS
        {
            // Plain accessor with no change event, so setting it never marks the sample as
            // modified.
            get { return isAddToPS; }
            set { isAddToPS = value; }
        }

        /// <summary>
        /// Generic sample number (No state).
        /// </summary>
        public string SampNo
        {
            get
            {
                // Returns the stored value passed through RemoveSingleQuotesReplace4SQL, so
                // callers see a different form from the one the SQL builders read from the field.
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(sampNo);
            }
            set
            {
                // The check compares the incoming raw value with the stored, transformed field.
                // Assigning "ab00012" when "AB00012" is stored therefore still counts as a change
                // and marks the sample modified.
                if (!(sampNo == value))
                {
                    // Upper-casing with the invariant culture keeps the letters stable whatever
                    // the thread culture; for example, "i" becomes "I" even under a Turkish
                    // culture.
                    sampNo = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("SampNo");
                }
            }
        }

        /// <summary>
        /// Sample status I-Init, V-Verified, R-Released, A-Archived.
        /// </summary>
        public string SStatus
        {
            get
            {
                // Getter mirror of the setter's FixSingleQuotes4SQL step. The constructors set
                // this to "I" for a new location-based sample.
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(sStatus);
            }
            set
            {
                if (!(sStatus == value))
                {
                    // Stored upper-case, so "v" is kept as "V". SaveSampleHeader and
                    // UpdateSampleHeader write the field into SSTATUS without further changes.
                    sStatus = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("SStatus");
                }
            }
        }

        /// <summary>
        /// Date and time (standerd due date) by which analysis must be performed.
        /// </summary>
        public DateTime RDueDate
        {
            get { return rDueDate; }
            set
            {
                // Plain value comparison, so re-assigning the same DateTime raises nothing and
                // leaves PropModifiedFlag as it was.
                if (rDueDate != value)
                {
                    rDueDate = value;
                    RaisePropertyChanged("RDueDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets date and time (due date) by which ANY analysis must be performed.
        /// </summary>
        public DateTime DueDate
        {
            get { return dueDate; }
            set
            {
                if (dueDate != value)
                {
                    dueDate = value;
                    RaisePropertyChanged("DueDate");
                }
            }
        }

        /// <summary>
        /// Number of days sample/container can be held before it must be processed.
        /// </summary>
        public int HoldDays
        {
            get
            {
                return holdDays;
            }
            set
            {
                // The check uses the raw value while the field holds the clamped one. If holdDays
                // is 0, setting -5 passes the check, stores 0 and still raises a change.
                if (holdDays != value)
                {
                    // Negative inputs become 0. For example, a CHOLDMINS value of "-10" loads as
                    // 0.
                    holdDays = value < 0 ? 0 : value;
                    RaisePropertyChanged("HoldDays");
                }
            }
        }

        /// <summary>
        /// Number of days sample/container can be held before it must be processed.
        /// </summary>
        public int RHoldDays
        {
            get
            {
                return rholdDays;
            }
            set
            {
                if (rholdDays != value)
                {
                    // Same clamping as HoldDays: a negative value is stored as 0 but still raises
                    // RHoldDays.
                    rholdDays = value < 0 ? 0 : value;
                    RaisePropertyChanged("RHoldDays");
                }
            }
        }

        /// <summary>
        /// If 'A', REP due time = SAMP->SUBD + etl->tat;
        /// if 'S', REP due time = REF DUE TIME.
        /// </summary>
        public string DueOpt
        {
            get
            {
                return dueOpt;
            }
            set
            {
                // The comparison is against the normalised field, so setting "c" while "C" is
                // stored still runs the normalisation and raises DueOpt.
                if (!(dueOpt == value))
                {
                    // First pass: an input that trims and upper-cases to "C" gives "C", and every
                    // other input gives "S". For example, " c " becomes "C" and "X" becomes "S".
                    dueOpt = value.ToUpper(CultureInfo.InvariantCulture).Trim() == "C" ? "C" : "S";
                    // Second pass overrides the first only for "A". For example, " a " becomes "S"
                    // on the line above and then "A" here, so the only possible results are "A",
                    // "C" and "S".
                    dueOpt = value.ToUpper(CultureInfo.InvariantCulture).Trim() == "A" ? "A" : dueOpt;
                    // Raised even when normalisation produces the value already stored.
                    RaisePropertyChanged("DueOpt");
                }
            }
        }

        /// <summary>
        /// Indicate to duplicate report. 0(not-duplicated),1(duplicated)
        /// </summary>
        public bool DCopy
        {
            get { return dCopy; }
            set
            {
                if (dCopy != value)
                {
                    // Stored as a bool here and converted with ConvertBoolToInt when the header is
                    // written to DCOPY.
                    dCopy = value;
                    RaisePropertyChanged("DCopy");
                }
            }
        }

        /// <summary>
        /// Number of print copy result per location.
        /// </summary>
        public int RepCopies
        {
            get { return repCopies; }
            set
            {
                if (repCopies != value)
                {
                    // Unlike the hold-day setters, this accepts any integer, including negatives,
                    // and writes it to REPCOPIES unchanged.
                    repCopies = value;
                    RaisePropertyChanged("RepCopies");
                }
            }
        }

        /// <summary>
        /// Gets or sets number of route sheet copies.
        /// </summary>
        public int RouteSheetCopies
        {
            get { return routeSheetCopies; }
            set
            {
                if (routeSheetCopies != value)
                {
                    // No SQL built in this class writes this value. Its changes still mark the
                    // sample modified through PropertyChanged.
                    routeSheetCopies = value;
                    RaisePropertyChanged("RouteSheetCopies");
                }
            }
        }

        /// <summary>
        /// Indicate to print invoice.
        /// </summary>
        public bool DoInv
        {
            get { return doInv; }
            set
            {
                if (doInv != value)
                {
                    // Loaded from the DOINV column through ConvertIntToBool and written back
                    // through ConvertBoolToInt.
                    doInv = value;
                    RaisePropertyChanged("DoInv");
                }
            }
        }

        /// <summary>
        /// if FALSE, disable printing of specification conformance.
        /// </summary>
        public bool DoSpec
        {
            get { return doSpec; }
            set
            {
                if (doSpec != value)
                {
                    // Loaded from the DOSPEC column and written back as an integer in both the
                    // INSERT and the UPDATE.
                    doSpec = value;
                    RaisePropertyChanged("DoSpec");
                }
            }
        }

        /// <summary>
        /// if TRUE, record MUST be verified before released.
        /// </summary>
        public bool DoVal
        {
            get { return doVal; }
            set
            {
                if (doVal != value)
                {
                    // Loaded from the DOVAL column. The header SQL writes it next to VALUSER and
                    // VALDATE.
                    doVal = value;
                    RaisePropertyChanged("DoVal");
                }
            }
        }

        /// <summary>
        /// Comments property
        /// </summary>
        public Comments TheComments
        {
            get { return theComments; }
            set
            {
                // Replacing the Comments object raises no change, so it does not make Update
                // rewrite the header. Update still saves whatever collection is current through
                // SaveComments.
                theComments = value;
            }
        }

        /// <summary>
        /// Owner can be from LA_ORG or ETL.OWNER.
        /// </summary>
        public string Owner
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(owner);
            }
            set
            {
                if (!(owner == value))
                {
                    // Stored upper-cased. UpdateSampleHeader upper-cases it again when writing
                    // OWNER, while the INSERT uses the field as stored.
                    owner = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("Owner");
                }
            }
        }

        /// <summary>
        /// Linking to InvNo in the INVOICE table
        /// </summary>
        public int InvNo
        {
            get { return invNo; }
            set
            {
                if (invNo != value)
                {
                    // Loaded from INVNO, with DBNull mapped to 0. Neither SQL statement in this
                    // class writes it back.
                    invNo = value;
                    RaisePropertyChanged("InvNo");
                }
            }
        }

        /// <summary>
        /// If not NULL, sample has special information to be printed.
        /// </summary>
        public string SIForm
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(siForm);
            }
            set
            {
                if (!(siForm == value))
                {
                    // Upper-cased and written to the COMTMASK column by both the INSERT and the
                    // UPDATE.
                    siForm = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("SIForm");
                }
            }
        }

        /// <summary>
        /// Billing rate for this project/client.
        /// </summary>
        public double BillRate
        {
            get { return billRate; }
            set
            {
                // Compares the raw value, so setting -3 when billRate is 0 still raises BillRate
                // after clamping.
                if (billRate != value)
                {
                    // Force value to be positive, should be default to zero
                    billRate = value < 0 ? 0 : value;
                    // The stored value is always 0 or above, and both SQL builders format it with
                    // the invariant culture.
                    RaisePropertyChanged("BillRate");
                }
            }
        }

        /// <summary>
        /// Purchase order number, soft minimum(3), max (25).
        /// </summary>
        public string PONumber
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(poNumber);
            }
            set
            {
                if (!(poNumber == value))
                {
                    // Unlike PriceList and Project, the purchase order number is kept in its
                    // original case.
                    poNumber = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("PONumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets pricelist column.
        /// </summary>
        public string PriceList
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(priceList);
            }
            set
            {
                if (!(priceList == value))
                {
                    // Upper-cased, so price list codes compare consistently with the values loaded
                    // from LOCLIST or SAMPLE.
                    priceList = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("PriceList");
                }
            }
        }

        /// <summary>
        /// Who collected this sample.
        /// </summary>
        public string SampCol
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(sampCol);
            }
            set
            {
                if (!(sampCol == value))
                {
                    // Case is kept as given. The location-based constructors set this to empty for
                    // a new sample.
                    sampCol = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("SampCol");
                }
            }
        }

        /// <summary>
        /// Date and time when report was generated/accessed.
        /// </summary>
        public DateTime RepDate
        {
            get
            {
                return repDate;
            }
            set
            {
                if (repDate != value)
                {
                    // Written to REPDATE, even when it is still SIMC.minDate.
                    repDate = value;
                    RaisePropertyChanged("RepDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets expiration date and time.
        /// </summary>
        public DateTime ExpDate
        {
            get
            {
                return expDate;
            }
            set
            {
                if (expDate != value)
                {
                    // The location-based constructors reset this to SIMC.minDate. The SAMPLE-based
                    // ones copy EXPDATE only when the column text parses as a date.
                    expDate = value;
                    RaisePropertyChanged("ExpDate");
                }
            }
        }

        /// <summary>
        /// Invoice date and time.
        /// </summary>
        public DateTime InvDate
        {
            get
            {
                return inVDate;
            }
            set
            {
                if (inVDate != value)
                {
                    // The field is spelled inVDate, but the property and SQL column are InvDate
                    // and INVDATE.
                    inVDate = value;
                    RaisePropertyChanged("InvDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets date and time when sample was collected.
        /// </summary>
        public DateTime ColDate
        {
            get
            {
                return colDate;
            }
            set
            {
                if (colDate != value)
                {
                    // The location-based constructors set this to today's date at midnight. The
                    // SAMPLE-based ones take COLDATE when it parses.
                    colDate = value;
                    RaisePropertyChanged("ColDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets invoice address 5 (City State Zip).
        /// </summary>
        public string InvAdd5
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(invAdd5);
            }
            set
            {
                if (!(invAdd5 == value))
                {
                    // The five invoice address lines share one pattern: quote-fixed on set, case
                    // kept, and written to INVADD1 to INVADD5 in order.
                    invAdd5 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("InvAdd5");
                }
            }
        }

        /// <summary>
        /// Gets or sets invoice address 4 (Country).
        /// </summary>
        public string InvAdd4
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(invAdd4);
            }
            set
            {
                if (!(invAdd4 == value))
                {
                    // Same pattern as InvAdd5. The value comes from INVADD4 of either the LOCLIST
                    // row or the SAMPLE row.
                    invAdd4 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("InvAdd4");
                }
            }
        }

        /// <summary>
        /// Gets or sets address 3 invoicing.
        /// </summary>
        public string InvAdd3
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(invAdd3);
            }
            set
            {
                if (!(invAdd3 == value))
                {
                    // Quote-fixed on set and written to INVADD3 as stored.
                    invAdd3 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("InvAdd3");
                }
            }
        }

        /// <summary>
        /// Gets or sets invoice address 2.
        /// </summary>
        public string InvAdd2
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(invAdd2);
            }
            set
            {
                if (!(invAdd2 == value))
                {
                    // Quote-fixed on set and written to INVADD2 as stored.
                    invAdd2 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("InvAdd2");
                }
            }
        }

        /// <summary>
        /// Gets or sets Address-1 for invoice.
        /// </summary>
        public string InvAdd1
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(invAdd1);
            }
            set
            {
                if (!(invAdd1 == value))
                {
                    // Quote-fixed on set and written to INVADD1 as stored.
                    invAdd1 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("InvAdd1");
                }
            }
        }

        /// <summary>
        /// Gets or sets address 5 (City State Zip).
        /// </summary>
        public string RepAdd5
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(repAdd5);
            }
            set
            {
                if (!(repAdd5 == value))
                {
                    // The five report address lines follow the same pattern as the invoice ones
                    // and are written to REPADD1 to REPADD5.
                    repAdd5 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RepAdd5");
                }
            }
        }

        /// <summary>
        /// Gets or sets address 4 (country).
        /// </summary>
        public string RepAdd4
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(repAdd4);
            }
            set
            {
                if (!(repAdd4 == value))
                {
                    // Quote-fixed on set and written to REPADD4 as stored.
                    repAdd4 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RepAdd4");
                }
            }
        }

        /// <summary>
        /// Gets or sets repaddress-3 (Click if more than 2 address lines are used).
        /// </summary>
        public string RepAdd3
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(repAdd3);
            }
            set
            {
                if (!(repAdd3 == value))
                {
                    // Quote-fixed on set and written to REPADD3 as stored.
                    repAdd3 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RepAdd3");
                }
            }
        }

        /// <summary>
        /// Gets or sets repaddress-2 (Optional Report address).
        /// </summary>
        public string RepAdd2
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(repAdd2);
            }
            set
            {
                if (!(repAdd2 == value))
                {
                    // Quote-fixed on set and written to REPADD2 as stored.
                    repAdd2 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RepAdd2");
                }
            }
        }

        /// <summary>
        /// Gets or sets repaddress-1 Mandatory first address to be printed on the report.
        /// </summary>
        public string RepAdd1
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(repAdd1);
            }
            set
            {
                if (!(repAdd1 == value))
                {
                    // Quote-fixed on set and written to REPADD1 as stored.
                    repAdd1 = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RepAdd1");
                }
            }
        }

        /// <summary>
        /// Gets or sets date and time in which sample was submitted.
        /// </summary>
        public DateTime SubDate
        {
            get
            {
                return subDate;
            }
            set
            {
                if (subDate != value)
                {
                    // The location-based constructors set this to today's date at midnight.
                    subDate = value;
                    RaisePropertyChanged("SubDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets carries info about login user.
        /// </summary>
        public string LogUser
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(logUser);
            }
            set
            {
                if (!(logUser == value))
                {
                    // Also trimmed, so " jdoe " is stored as "JDOE". The location-based
                    // constructors fill it from the current user's name.
                    logUser = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture).Trim();
                    RaisePropertyChanged("LogUser");
                }
            }
        }

        /// <summary>
        /// Gets or sets date+login file id of the login file used when uploaded from log file.
        /// This column carries info about login file used to update sample table.
        /// </summary>
        public string LogBatch
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(logBatch);
            }
            set
            {
                if (!(logBatch == value))
                {
                    // The location-based constructors set this to an empty string. The
                    // SAMPLE-based ones copy LOGBATCH.
                    logBatch = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("LogBatch");
                }
            }
        }

        /// <summary>
        /// Gets or sets invoice name.
        /// </summary>
        public string InvName
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(invName);
            }
            set
            {
                if (!(invName == value))
                {
                    // Case-preserving, and written to INVNAME.
                    invName = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("InvName");
                }
            }
        }

        /// <summary>
        /// Gets or sets name on report address block.
        /// </summary>
        public string RepName
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(repName);
            }
            set
            {
                if (!(repName == value))
                {
                    // Case-preserving, and written to REPNAME.
                    repName = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RepName");
                }
            }
        }

        /// <summary>
        /// Gets or sets project code.
        /// </summary>
        public string Project
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(project);
            }
            set
            {
                if (!(project == value))
                {
                    // Upper-cased, and written to PROJECT by both the INSERT and the UPDATE.
                    project = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("Project");
                }
            }
        }

        /// <summary>
        /// Gets or sets sampling location or point description code from LOCLIST-LocationDescr.
        /// </summary>
        public string LocDescr
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(locationDescr);
            }
            set
            {
                if (!(locationDescr == value))
                {
                    // Filled from LOCLIST.DESCR for a new sample, or from SAMPLE.LOCDESCR for an
                    // existing one.
                    locationDescr = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("LocDescr");
                }
            }
        }

        /// <summary>
        /// Gets or sets sampling location or point code unique in LOCLIST table - LocCode.
        /// </summary>
        public string LocCode
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(locCode);
            }
            set
            {
                // Uses != instead of the !(==) form of the other setters; for strings the two
                // behave the same.
                if (locCode != value)
                {
                    // Upper-cased here. The SQL builders upper-case the field again when writing
                    // LOCCODE.
                    locCode = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("LocCode");
                }
            }
        }

        /// <summary>
        /// Gets or sets who is responsible for owning the sample record.
        /// </summary>
        public string ReadOwner
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(readOwner);
            }
            set
            {
                if (!(readOwner == value))
                {
                    // Filled from LOCLIST.LREADOWNER for a new sample and from SAMPLE.SREADOWNER
                    // for an existing one. It is written to SREADOWNER.
                    readOwner = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("ReadOwner");
                }
            }
        }

        /// <summary>
        /// Gets or sets indicates that this sample should be priced by sample.
        /// </summary>
        public bool PriceBySample
        {
            get
            {
                return priceBySample;
            }
            set
            {
                if (priceBySample != value)
                {
                    // Raising this marks the sample modified, even though the header SQL does not
                    // include the value.
                    priceBySample = value;
                    RaisePropertyChanged("PriceBySample");
                }
            }
        }

        /// <summary>
        /// Gets or sets sample price, or 0 if priced by sample.
        /// </summary>
        public double SamplePrice
        {
            get
            {
                return samplePrice;
            }
            set
            {
                if (samplePrice != value)
                {
                    // Raises a change, but audit-log entries skip SamplePrice by name.
                    samplePrice = value;
                    RaisePropertyChanged("SamplePrice");
                }
            }
        }

        /// <summary>
        /// Gets or sets indicates that SamplePrice has been set manually instead of a pricing.
        /// </summary>
        public bool SamplePriceIsSet
        {
            get
            {
                return samplePriceIsSet;
            }

            set
            {
                if (samplePriceIsSet != value)
                {
                    // Raises a change like the other pricing properties. No SQL in this class
                    // reads it.
                    samplePriceIsSet = value;
                    RaisePropertyChanged("SamplePriceIsSet");
                }
            }
        }

        /// <summary>
        /// Gets or sets who validated the sample.
        /// </summary>
        public string ValUser
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(valUser);
            }
            set
            {
                if (!(valUser == value))
                {
                    // Upper-cased on set. The SQL builders also upper-case the field when writing
                    // VALUSER.
                    valUser = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("ValUser");
                }
            }
        }

        /// <summary>
        /// Gets or sets when was the sample validated.
        /// </summary>
        public DateTime ValDate
        {
            get
            {
                return valDate;
            }
            set
            {
                if (valDate != value)
                {
                    // Written to VALDATE, and reset to SIMC.minDate for location-based samples.
                    valDate = value;
                    RaisePropertyChanged("ValDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets Userfields property.
        /// </summary>
        public UserFields SampleUserFields
        {
            get { return userFields; }
            set
            {
                // Reference comparison: changing the contents of the existing UserFields object
                // raises nothing; only assigning a different instance does.
                if (userFields != value)
                {
                    userFields = value;
                    RaisePropertyChanged("SampleUserFields");
                }
            }
        }

        /// <summary>
        /// Email mail list addresses property
        /// </summary>
        public MailListAddresses AddressList
        {
            get { return mailListAddresses; }
            set
            {
                if (mailListAddresses != value)
                {
                    // As with the other collections, only a new instance raises a change. Update
                    // saves the current one regardless.
                    mailListAddresses = value;
                    RaisePropertyChanged("AddressList");
                }
            }
        }

        /// <summary>
        /// Gets or sets SIForms property.
        /// </summary>
        public SIForms SampleSIForms
        {
            get { return siForms; }
            set
            {
                if (siForms != value)
                {
                    // Only a new instance raises a change. Update saves the current one
                    // regardless.
                    siForms = value;
                    RaisePropertyChanged("SampleSIForms");
                }
            }
        }

        /// <summary>
        /// Gets or sets Analyses property.
        /// </summary>
        public AssignedAnalyses Analyses
        {
            get { return analyses; }
            set
            {
                if (analyses != value)
                {
                    // Only a new instance raises a change. Both Save and Update save the current
                    // one.
                    analyses = value;
                    RaisePropertyChanged("Analyses");
                }
            }
        }

        /// <summary>
        /// Exceptions
        /// </summary>
        public SIMCExceptions Exceptions
        {
            get { return exceptions; }
            // Plain accessor. Catch blocks add entries to the current collection before
            // rethrowing.
            set { exceptions = value; }
        }

        /// <summary>
        /// Gets or sets document object property.
        /// </summary>
        public DocumentObjects DocObjects
        {
            get
            {
                return docObjects;
            }

            set
            {
                if (docObjects != value)
                {
                    // SaveInternal and UpdateInternal overwrite SampleNo on this collection and on
                    // each item before saving.
                    docObjects = value;
                    RaisePropertyChanged("DocObjects");
                }
            }
        }

        /// <summary>
        /// Gets or sets connection.
        /// </summary>
        public Database TheConnection
        {
            get
            {
                return theConnection;
            }

            set
            {
                // Only this object's own commands use a new value. The child collections were
                // created with the Database passed to the constructor.
                theConnection = value;
            }
        }

        /// <summary>
        /// Scratch output for DateTime.TryParse in the loaders. Its value is thrown away, because
        /// the actual date is taken by casting the column.
        /// </summary>
        private DateTime checkDate;

        /// <summary>
        /// Gets or sets processSchedulerLoginDept property.
        /// </summary>
        public string ProcessSchedulerLoginDept
        {
            get { return processSchedulerLoginDept; }
            set
            {
                // Stored without a change event and without marking the sample modified.
                processSchedulerLoginDept = value;
                // A non-empty login department also becomes the Department written to SQL. Null or
                // empty leaves department as it is.
                if (!string.IsNullOrEmpty(value))
                    department = value;
            }
        }

        /// <summary>
        /// Gets or sets PropModifiedFlag.
        /// </summary>
        internal bool PropModifiedFlag
        {
            // Internal, so only code in this assembly, such as analysis saving, reads or clears
            // it.
            get { return propModifiedFlag; }
            set { propModifiedFlag = value; }
        }

        /// <summary>
        /// Gets or sets NumberOfLabels property.
        /// </summary>
        public int NumberOfLabels
        {
            get
            {
                return numberOfLabels;
            }
            set
            {
                if (numberOfLabels != value)
                {
                    // Loaded from NUMBEROFLABELS, with DBNull read as 0, and written back as an
                    // integer.
                    numberOfLabels = value;
                    RaisePropertyChanged("NumberOfLabels");
                }
            }
        }

        /// <summary>
        /// Gets or sets sample priority.
        /// </summary>
        public int SPriority
        {
            get
            {
                return sPriority;
            }
            set
            {
                if (sPriority != value)
                {
                    // Loaded from SPRIORITY, with DBNull read as 0, and written to SPRIORITY in
                    // both statements.
                    sPriority = value;
                    RaisePropertyChanged("SPriority");
                }
            }
        }

        /// <summary>
        /// Gets or sets customer property.
        /// </summary>
        public string Customer
        {
            get
            {
                return customer;
            }
            set
            {
                if (customer != value)
                {
                    // Stored raw. FixSingleQuotes4SQL runs only when the SQL is built, and null or
                    // empty becomes SQL null.
                    customer = value;
                    RaisePropertyChanged("Customer");
                }
            }
        }

        /// <summary>
        /// Gets or sets Department property.
        /// </summary>
        public string Department
        {
            get
            {
                return department;
            }
            set
            {
                if (department != value)
                {
                    // Stored raw. It is escaped at SQL-build time and written as null when empty.
                    department = value;
                    RaisePropertyChanged("Department");
                }
            }
        }

        /// <summary>
        /// Gets or sets colok time.
        /// </summary>
        public DateTime? ColokTime
        {
            get
            {
                return colokTime;
            }
            set
            {
                if (colokTime != value)
                {
                    // Nullable. SQL builders write null when it has no value, otherwise the date
                    // formatted through QueryDateTime.
                    colokTime = value;
                    RaisePropertyChanged("ColokTime");
                }
            }
        }

        /// <summary>
        /// Gets or sets LabReleaseTime time.
        /// </summary>
        public DateTime? LabReleaseTime
        {
            get
            {
                return labReleaseTime;
            }
            set
            {
                if (labReleaseTime != value)
                {
                    // Nullable, and written last in both the INSERT value list and the UPDATE SET
                    // list.
                    labReleaseTime = value;
                    RaisePropertyChanged("LabReleaseTime");
                }
            }
        }

        /// <summary>
        /// Gets or sets ProductOkTime time.
        /// </summary>
        public DateTime? ProductOkTime
        {
            get
            {
                return productOkTime;
            }
            set
            {
                if (productOkTime != value)
                {
                    // Nullable. It is loaded through ValueConverter.ConvertToNullableDateTime from
                    // PRODUCTOKTIME.
                    productOkTime = value;
                    RaisePropertyChanged("ProductOkTime");
                }
            }
        }

        /// <summary>
        /// Gets or sets parent ID.
        /// </summary>
        public string ParentId
        {
            get
            {
                return parentId;
            }
            set
            {
                if (parentId != value)
                {
                    // Stored raw, escaped when SQL is built, and written as null when empty.
                    parentId = value;
                    RaisePropertyChanged("ParentId");
                }
            }
        }

        /// <summary>
        /// Gets or sets paused.
        /// </summary>
        public int Paused
        {
            get
            {
                return paused;
            }
            set
            {
                if (paused != value)
                {
                    // Written as a plain integer to PAUSED.
                    paused = value;
                    RaisePropertyChanged("Paused");
                }
            }
        }

        /// <summary>
        /// Gets or sets ShipTime.
        /// </summary>
        public DateTime? ShipTime
        {
            get
            {
                return shipTime;
            }
            set
            {
                if (shipTime != value)
                {
                    // Nullable. It is written as null or as a QueryDateTime literal.
                    shipTime = value;
                    RaisePropertyChanged("ShipTime");
                }
            }
        }

        /// <summary>
        /// Gets or sets disabled.
        /// </summary>
        public int Disabled
        {
            get
            {
                return disabled;
            }
            set
            {
                if (disabled != value)
                {
                    // Written as a plain integer to DISABLED.
                    disabled = value;
                    RaisePropertyChanged("Disabled");
                }
            }
        }

        /// <summary>
        /// Gets or sets OkToCollect.
        /// </summary>
        public int OkToCollect
        {
            get
            {
                return okToCollect;
            }
            set
            {
                if (okToCollect != value)
                {
                    // Backed by the public okToCollect field. Writing the field directly bypasses
                    // this event and the modified flag.
                    okToCollect = value;
                    RaisePropertyChanged("OkToCollect");
                }
            }
        }

        /// <summary>
        /// Gets or sets OriginalTime, which holds the first "original" time a sample was created.
        /// </summary>
        public DateTime? OriginalTime
        {
            get
            {
                return originalTime;
            }
            set
            {
                if (originalTime != value)
                {
                    // Backed by the public originalTime field. Writes to that field skip the
                    // change notification.
                    originalTime = value;
                    RaisePropertyChanged("OriginalTime");
                }
            }
        }

        /// <summary>
        /// Gets or sets SampleCollectionStatus (read-only database - SAMPLE.COLLECTIONSTATUS)
        /// </summary>
        public string SampleCollectionStatus
        {
            // Set by ReadAdditionalSampleFields from WfaState. No event is raised and it is never
            // written to SQL.
            get { return sampleCollectionStatus; }
            set { sampleCollectionStatus = value; }
        }

        /// <summary>
        /// Gets or sets SampleNotCollectedReason (RO - SAMPLE.MRSN).
        /// </summary>
        public string SampleNotCollectedReason
        {
            // No event is raised and it is never written to SQL. It is also excluded from audit
            // comparisons.
            get { return sampleNotCollectedReason; }
            set { sampleNotCollectedReason = value; }
        }

        /// <summary>
        /// Gets or sets PSInitialStatus
        /// </summary>
        public string PSInitialStatus
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(psInitialStatus);
            }
            set
            {
                // Stored quote-fixed and upper-cased. SaveSampleHeader therefore puts the field
                // into INITIALSTATE without escaping it again.
                if (psInitialStatus != value)
                {
                    // No change event here, so setting the initial status alone does not mark the
                    // sample modified.
                    psInitialStatus = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Gets or sets SampleNextStatus
        /// </summary>
        public string SampleNextStatus
        {
            get { return sampleNextStatus; }
            set
            {
                // Plain store. It is consumed once per Update by UpdateSampleCurrentState.
                sampleNextStatus = value;
            }
        }

        /// <summary>
        /// Sample state.
        /// </summary>
        public string CurrentState
        {
            // Never returns null, so callers can compare against the CurrentState constants
            // without null checks.
            get { return currentState == null ? string.Empty : currentState; }
            // Plain setter with no event. Workflow state changes do not, by themselves, trigger a
            // header rewrite.
            set { currentState = value; }
        }

        /// <summary>
        /// Real latitude
        /// </summary>
        [Description("Real latitude")]
        public double? LatitudeReal
        {
            get { return latitudeReal; }
            set
            {
                // Nullable comparison: null to null counts as equal, and null to a value counts as
                // a change.
                if (latitudeReal != value)
                {
                    latitudeReal = value;
                    RaisePropertyChanged("LatitudeReal");
                }
            }
        }

        /// <summary>
        /// Real longitude
        /// </summary>
        [Description("Real longitude")]
        public double? LongitudeReal
        {
            get { return longitudeReal; }
            set
            {
                if (longitudeReal != value)
                {
                    // Loaded through ValueConverter.ConvertToNullableDouble and written through
                    // DbQueryValueConverter.
                    longitudeReal = value;
                    RaisePropertyChanged("LongitudeReal");
                }
            }
        }

        /// <summary>
        /// Expected latitude
        /// </summary>
        [Description("Expected latitude")]
        public double? LatitudeExpected
        {
            get { return latitudeExpected; }
            set
            {
                if (latitudeExpected != value)
                {
                    // The location-based constructor fills this from LOCLIST.LATITUDE, bypassing
                    // this setter.
                    latitudeExpected = value;
                    RaisePropertyChanged("LatitudeExpected");
                }
            }
        }

        /// <summary>
        /// Expected longitude
        /// </summary>
        [Description("Expected longitude")]
        public double? LongitudeExpected
        {
            get { return longitudeExpected; }
            set
            {
                if (longitudeExpected != value)
                {
                    // The location-based constructor fills this from LOCLIST.LONGITUDE, bypassing
                    // this setter.
                    longitudeExpected = value;
                    RaisePropertyChanged("LongitudeExpected");
                }
            }
        }

        /// <summary>
        /// Gets or sets collection due date.
        /// </summary>
        public DateTime? ColDueDate
        {
            get { return colDueDate; }
            set
            {
                if (colDueDate != value)
                {
                    // Also changed by UpdateCollectionDueDate, which then writes only this column.
                    colDueDate = value;
                    RaisePropertyChanged("ColDueDate");
                }
            }
        }

        /// <summary>
        /// Gets or sets request time.
        /// </summary>
        public DateTime? ReqTime
        {
            get { return reqTime; }
            set
            {
                if (reqTime != value)
                {
                    // Nullable. It is written as null or as a QueryDateTime literal.
                    reqTime = value;
                    RaisePropertyChanged("ReqTime");
                }
            }
        }

        /// <summary>
        /// Gets or sets expected address.
        /// </summary>
        public string Address
        {
            get { return address; }
            set
            {
                if (address != value)
                {
                    // Stored raw. The SQL builders apply FixSingleQuotes4SQL and turn null into an
                    // empty string.
                    address = value;
                    RaisePropertyChanged("Address");
                }
            }
        }

        /// <summary>
        /// Gets or sets report (expected).
        /// </summary>
        public string Report
        {
            get { return report; }
            set
            {
                if (report != value)
                {
                    // Loaded from the CTReport column, with DBNull mapped to null. No SQL in this
                    // class writes it.
                    report = value;
                    RaisePropertyChanged("Report");
                }
            }
        }

        /// <summary>
        /// Gets or sets real address.
        /// </summary>
        public string AddressReal
        {
            get { return addressReal; }
            set
            {
                if (addressReal != value)
                {
                    // Stored raw and escaped when the header SQL is built.
                    addressReal = value;
                    RaisePropertyChanged("AddressReal");
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        private Sample()
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="uInfo">User info.</param>
        /// <param name="theConnection">Connection.</param>
        public Sample(UserInfo uInfo, Database theConnection)
        {
            // Kept in a readonly field, so the user identity is fixed for the object's lifetime.
            this.uInfo = uInfo;

            // All string fields start empty rather than null. The SQL builders call ToUpper on
            // locCode, logUser, valUser and owner and would fail on null.
            this.tempSampNo = string.Empty;
            this.locCode = string.Empty;
            this.sStatus = string.Empty;
            this.sampNo = string.Empty;
            this.locationDescr = string.Empty;
            this.project = string.Empty;
            this.repName = string.Empty;
            this.invName = string.Empty;
            this.logBatch = string.Empty;
            this.logUser = string.Empty;
            // Every non-nullable date starts at SIMC.minDate, so a sample that never gets a date
            // still produces a date literal in SQL.
            this.subDate = SIMC.minDate;
            this.repAdd1 = string.Empty;
            this.repAdd2 = string.Empty;
            this.repAdd3 = string.Empty;
            this.repAdd4 = string.Empty;
            this.repAdd5 = string.Empty;
            this.invAdd1 = string.Empty;
            this.invAdd2 = string.Empty;
            this.invAdd3 = string.Empty;
            this.invAdd4 = string.Empty;
            this.invAdd5 = string.Empty;
            this.colDate = SIMC.minDate;
            this.rDueDate = SIMC.minDate;
            this.dueDate = SIMC.minDate;
            this.inVDate = SIMC.minDate;
            this.expDate = SIMC.minDate;
            this.repDate = SIMC.minDate;
            this.sampCol = string.Empty;
            this.priceList = string.Empty;
            this.poNumber = string.Empty;
            this.siForm = string.Empty;
            this.owner = string.Empty;
            this.dueOpt = string.Empty;
            this.readOwner = string.Empty;
            this.valUser = string.Empty;
            this.valDate = SIMC.minDate;
            // Direct field writes bypass the setters, so none of these defaults raises
            // PropertyChanged.
            this.holdDays = 0;
            this.rholdDays = 0;

            // Stored before the child collections are built, so they and this object share the
            // same Database.
            this.theConnection = theConnection;

            // Each child collection gets the same user and database and starts empty until a
            // loader calls Load.
            theComments = new Comments(uInfo, theConnection);
            analyses = new AssignedAnalyses(uInfo, theConnection);
            siForms = new SIForms(uInfo, theConnection);
            userFields = new UserFields(uInfo, theConnection);
            mailListAddresses = new MailListAddresses(uInfo, theConnection);
            // Catch blocks throughout the class add to this collection before rethrowing.
            exceptions = new SIMCExceptions();
            // Replaced by the SAMPLE-loading constructors with one bound to the sample number.
            docObjects = new DocumentObjects(uInfo, theConnection);
            // Set on the field directly, so department is not touched here.
            processSchedulerLoginDept = string.Empty;

            //initialize propModifiedFlag to false
            PropModifiedFlag = false;
            // The remaining defaults are also direct field writes, so no change events fire.
            this.numberOfLabels = 0;
            this.sampleCollectionStatus = string.Empty;
            this.sampleNotCollectedReason = string.Empty;
        }

        /// <summary>
        /// Constructor used by sample collect to create a Sample object from Location data.
        /// </summary>
        /// <param name="locCode">New sample number and location code.</param>
        /// <param name="tempSampleNo">The new sample no.</param>
        /// <param name="uInfo">User info.</param>
        /// <param name="theConnection">Database.</param>
        public Sample(string locCode, string tempSampleNo, UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            StringBuilder sqlString = new StringBuilder();

            try
            {
                // Looks up the location in the in-memory LOCLIST table with a DataTable.Select
                // filter, upper-casing the code so "lab1" matches "LAB1".
                DataRow[] dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select("LOCCODE = '" + locCode.ToUpper(CultureInfo.InvariantCulture) + "'");

                // With no matching row, the object keeps the constructor defaults and nothing is
                // thrown.
                if (dataRows.Length > 0)
                {
                    // Every assignment below goes through a setter, so PropertyChanged fires and
                    // the object ends up marked modified; this constructor never clears the flag.
                    SampNo = tempSampleNo;
                    LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
                    // New samples built from a location start with status "I".
                    SStatus = "I";
                    LocDescr = dataRows[0]["DESCR"].ToString();
                    Project = dataRows[0]["PROJECT"].ToString();
                    RepName = dataRows[0]["REPNAME"].ToString();
                    InvName = dataRows[0]["INVNAME"].ToString();
                    LogBatch = "";
                    // The login user is the current user, not a LOCLIST column.
                    LogUser = uInfo.UserName.ToUpper();
                    // Formatting DateTime.Now as a short date and parsing it back with the same
                    // culture gives today at midnight.
                    SubDate = Convert.ToDateTime(DateTime.Now.ToShortDateString(), System.Globalization.CultureInfo.CurrentCulture);
                    RepAdd1 = dataRows[0]["REPADD1"].ToString();
                    RepAdd2 = dataRows[0]["REPADD2"].ToString();
                    RepAdd3 = dataRows[0]["REPADD3"].ToString();
                    RepAdd4 = dataRows[0]["REPADD4"].ToString();
                    RepAdd5 = dataRows[0]["REPADD5"].ToString();
                    InvAdd1 = dataRows[0]["INVADD1"].ToString();
                    InvAdd2 = dataRows[0]["INVADD2"].ToString();
                    InvAdd3 = dataRows[0]["INVADD3"].ToString();
                    InvAdd4 = dataRows[0]["INVADD4"].ToString();
                    InvAdd5 = dataRows[0]["INVADD5"].ToString();
                    // ColDate gets the same midnight-today value as SubDate.
                    ColDate = Convert.ToDateTime(DateTime.Now.ToShortDateString(), System.Globalization.CultureInfo.CurrentCulture);
                    RDueDate = SIMC.minDate;
                    DueDate = SIMC.minDate;
                    InvDate = SIMC.minDate;
                    ExpDate = SIMC.minDate;
                    RepDate = SIMC.minDate;
                    SampCol = string.Empty;
                    PriceList = dataRows[0]["PRICELIST"].ToString();
                    PONumber = string.Empty;
                    // An empty or non-numeric BILLRATE throws FormatException, which the catch
                    // records and rethrows.
                    BillRate = double.Parse(dataRows[0]["BILLRATE"].ToString(), System.Globalization.CultureInfo.CurrentCulture);
                    SIForm = dataRows[0]["COMTMASK"].ToString();
                    Owner = dataRows[0]["LSAMPOWNER"].ToString();
                    // DOVAL, DOSPEC, DOINV and DCOPY must hold integer text. int.Parse throws on
                    // empty, and ConvertIntToBool turns the number into the flag.
                    DoVal = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOVAL"].ToString()));
                    DoSpec = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOSPEC"].ToString()));
                    DoInv = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOINV"].ToString()));
                    RepCopies = int.Parse(dataRows[0]["REPCOPIES"].ToString(), CultureInfo.CurrentCulture);
                    DCopy = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DCOPY"].ToString()));
                    // Passes through the DueOpt setter, so an empty DUEOPT on the location becomes
                    // "S".
                    DueOpt = dataRows[0]["DUEOPT"].ToString();
                    ReadOwner = dataRows[0]["LREADOWNER"].ToString();
                    // CHOLDMINS and RHOLDMINS may be empty, which gives 0. Otherwise they must
                    // hold integer text.
                    HoldDays = !string.IsNullOrEmpty(dataRows[0]["CHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows[0]["CHOLDMINS"].ToString()) : 0;
                    RHoldDays = !string.IsNullOrEmpty(dataRows[0]["RHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows[0]["RHOLDMINS"].ToString()) : 0;
                    ValUser = string.Empty;
                    ValDate = SIMC.minDate;

                    // Analyses are defaulted from the location's definitions, keyed by the code as
                    // passed in.
                    analyses.LocCode = locCode;
                    analyses.Load(ObjectType.Location, locCode);
                    // SIMC.LoadComment, LoadSpecialInfo and LoadMailList decide whether those
                    // optional collections are loaded; userFields are always loaded.
                    if (SIMC.LoadComment)
                        theComments.Load(ObjectType.Location, locCode);
                    if (SIMC.LoadSpecialInfo)
                        siForms.Load(ObjectType.Location, locCode);
                    userFields.Load(ObjectType.Location, locCode);
                    if (SIMC.LoadMailList)
                        mailListAddresses.Load(ObjectType.Location, locCode);
                    // Written to the field directly, so this and the expected coordinates raise no
                    // change events.
                    this.address = dataRows[0][AddressColumnName].ToString();
                    var latitude = dataRows[0]["LATITUDE"].ToString();
                    // Parsed with the current culture. An empty value leaves the expected latitude
                    // null.
                    if (!string.IsNullOrEmpty(latitude))
                        latitudeExpected = double.Parse(latitude, CultureInfo.CurrentCulture);
                    var longitude = dataRows[0]["LONGITUDE"].ToString();
                    if (!string.IsNullOrEmpty(longitude))
                        longitudeExpected = double.Parse(longitude, CultureInfo.CurrentCulture);
                }
            }
            catch (Exception exp)
            {
                // Attaches the SQL text to the exception before it is wrapped and logged.
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, sqlString.ToString());

                // Wraps the failure as an ERROR-level DATABASE exception tied to this user.
                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);

                exceptions.Add(theException);
                // The exception is rethrown after being recorded, so a partly built object never
                // reaches the caller.
                throw exp;
            }
        }


        /// <summary>
        /// Sample constructor.
        /// </summary>
        /// <param name="sampleNo">Sample number.</param>
        /// <param name="uInfo">User info.</param>
        /// <param name="theConnection">Database.</param>
        public Sample(string sampleNo, UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            StringBuilder sqlString = new StringBuilder();

            try
            {
                // Finds an existing sample in the in-memory SAMPLE table by upper-cased number.
                // With no match, the object keeps its defaults.
                DataRow[] dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SAMPLE"].Select("SAMPNO = '" + sampleNo.ToUpper(CultureInfo.InvariantCulture) + "'");
                if (dataRows.Length > 0)
                {
                    // The sample number is set from the argument, not from the row.
                    SampNo = sampleNo.ToUpper(CultureInfo.InvariantCulture);
                    LocCode = dataRows[0]["LOCCODE"].ToString();
                    SStatus = dataRows[0]["SSTATUS"].ToString();
                    // Also set again inside ReadAdditionalSampleFields from the same column.
                    CurrentState = dataRows[0][CurrentStateColumnName].ToString();
                    LocDescr = dataRows[0]["LOCDESCR"].ToString();
                    Project = dataRows[0]["PROJECT"].ToString();
                    RepName = dataRows[0]["REPNAME"].ToString();
                    InvName = dataRows[0]["INVNAME"].ToString();
                    LogBatch = dataRows[0]["LOGBATCH"].ToString();
                    if (dataRows[0]["LOGUSER"] != null)
                        LogUser = dataRows[0]["LOGUSER"].ToString();
                    // TryParse on the text guards against DBNull, whose text is empty. Only when
                    // that succeeds is the column cast to DateTime; otherwise SubDate stays at
                    // SIMC.minDate.
                    if (DateTime.TryParse(dataRows[0]["SUBDATE"].ToString(), out checkDate))
                    {
                        SubDate = (DateTime)dataRows[0]["SUBDATE"];
                    }
                    RepAdd1 = dataRows[0]["REPADD1"].ToString();
                    RepAdd2 = dataRows[0]["REPADD2"].ToString();
                    RepAdd3 = dataRows[0]["REPADD3"].ToString();
                    RepAdd4 = dataRows[0]["REPADD4"].ToString();
                    RepAdd5 = dataRows[0]["REPADD5"].ToString();
                    InvAdd1 = dataRows[0]["INVADD1"].ToString();
                    InvAdd2 = dataRows[0]["INVADD2"].ToString();
                    InvAdd3 = dataRows[0]["INVADD3"].ToString();
                    InvAdd4 = dataRows[0]["INVADD4"].ToString();
                    InvAdd5 = dataRows[0]["INVADD5"].ToString();
                    if (DateTime.TryParse(dataRows[0]["COLDATE"].ToString(), out checkDate))
                    {
                        ColDate = (DateTime)dataRows[0]["COLDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["DUEDATE"].ToString(), out checkDate))
                    {
                        DueDate = (DateTime)dataRows[0]["DUEDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["RDUEDATE"].ToString(), out checkDate))
                    {
                        RDueDate = (DateTime)dataRows[0]["RDUEDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["INVDATE"].ToString(), out checkDate))
                    {
                        InvDate = (DateTime)dataRows[0]["INVDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["EXPDATE"].ToString(), out checkDate))
                    {
                        ExpDate = (DateTime)dataRows[0]["EXPDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["REPDATE"].ToString(), out checkDate))
                    {
                        RepDate = (DateTime)dataRows[0]["REPDATE"];
                    }
                    SampCol = dataRows[0]["SAMPCOL"].ToString();
                    PriceList = dataRows[0]["PRICELIST"].ToString();
                    PONumber = dataRows[0]["PONUMBER"].ToString();
                    BillRate = double.Parse(dataRows[0]["BILLRATE"].ToString(), CultureInfo.CurrentCulture);
                    SIForm = dataRows[0]["COMTMASK"].ToString();
                    // DBNull gives 0. Otherwise Convert.ToInt32 converts the stored value.
                    InvNo = dataRows[0]["INVNO"] == DBNull.Value ? 0 : Convert.ToInt32(dataRows[0]["INVNO"], System.Globalization.CultureInfo.CurrentCulture);
                    Owner = dataRows[0]["OWNER"].ToString();
                    DoVal = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOVAL"].ToString()));
                    DoSpec = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOSPEC"].ToString()));
                    DoInv = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOINV"].ToString()));
                    RepCopies = int.Parse(dataRows[0]["REPCOPIES"].ToString(), CultureInfo.CurrentCulture);
                    DCopy = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DCOPY"].ToString()));

                    // Reads the locCode field that the LocCode setter above just filled, so DueOpt
                    // and the hold days come from the location, not from the sample row.
                    DataRow[] dataRows2 = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select("LOCCODE = '" + locCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    if (dataRows2.Length > 0)
                    {
                        // An empty LOCLIST.DUEOPT becomes "C". Any other value goes through the
                        // DueOpt setter; for example, "a" becomes "A".
                        DueOpt = string.IsNullOrEmpty(Convert.ToString(dataRows2[0]["DUEOPT"])) ? "C" : Convert.ToString(dataRows2[0]["DUEOPT"]);
                        HoldDays = !string.IsNullOrEmpty(dataRows2[0]["CHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows2[0]["CHOLDMINS"].ToString()) : 0;
                        RHoldDays = !string.IsNullOrEmpty(dataRows2[0]["RHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows2[0]["RHOLDMINS"].ToString()) : 0;
                    }

                    // The read owner comes from the sample's SREADOWNER, not from the location.
                    ReadOwner = dataRows[0]["SREADOWNER"].ToString();
                    if (dataRows[0]["VALUSER"] != null)
                        ValUser = dataRows[0]["VALUSER"].ToString();
                    if (DateTime.TryParse(dataRows[0]["VALDATE"].ToString(), out checkDate))
                    {
                        ValDate = (DateTime)dataRows[0]["VALDATE"];
                    }

                    // Loads the geographic, workflow and timing columns shared by every SAMPLE-row
                    // constructor.
                    ReadAdditionalSampleFields(dataRows[0]);

                    // Uses the field value, so analyses get the upper-cased location code.
                    analyses.LocCode = locCode;
                    // Loads every analysis assigned to this sample number.
                    analyses.Load(ObjectType.Sample, sampleNo);
                    if (SIMC.LoadComment)
                        theComments.Load(ObjectType.Sample, sampleNo);
                    if (SIMC.LoadSpecialInfo)
                        siForms.Load(ObjectType.Sample, sampleNo);
                    // User fields are loaded regardless of the SIMC flags.
                    userFields.Load(ObjectType.Sample, sampleNo);
                    if (SIMC.LoadMailList)
                        mailListAddresses.Load(ObjectType.Sample, sampleNo);
                    // Replaces the empty collection from the main constructor with one keyed to
                    // this sample number.
                    docObjects = new DocumentObjects(uInfo, sampleNo, theConnection);
                    // Document contents are fetched only when SIMC.LoadDocumentObjects is set;
                    // otherwise the collection stays bound but empty.
                    if (SIMC.LoadDocumentObjects)
                        docObjects.Load();

                    //initialize propModifiedFlag to false
                    PropModifiedFlag = false;
                }
            }
            catch (Exception exp)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, sqlString.ToString());

                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);

                exceptions.Add(theException);
                throw exp;
            }
        }

        /// <summary>
        /// Sample constructor.
        /// </summary>
        /// <param name="sampleNo">Sample number.</param>
        /// <param name="acodeArray">Array of acodes.</param>
        /// <param name="uInfo">User Info.</param>
        /// <param name="theConnection">Database.</param>
        public Sample(string sampleNo, string[] acodeArray, UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            StringBuilder sqlString = new StringBuilder();

            try
            {
                // Same loading as the sample-number constructor, except that analyses are limited
                // to the given analysis codes.
                DataRow[] dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SAMPLE"].Select("SAMPNO = '" + sampleNo.ToUpper(CultureInfo.InvariantCulture) + "'");
                if (dataRows.Length > 0)
                {
                    // Unlike the previous constructor, CurrentState is not set here.
                    // ReadAdditionalSampleFields sets it later.
                    SampNo = sampleNo.ToUpper(CultureInfo.InvariantCulture);
                    LocCode = dataRows[0]["LOCCODE"].ToString();
                    SStatus = dataRows[0]["SSTATUS"].ToString();
                    LocDescr = dataRows[0]["LOCDESCR"].ToString();
                    Project = dataRows[0]["PROJECT"].ToString();
                    RepName = dataRows[0]["REPNAME"].ToString();
                    InvName = dataRows[0]["INVNAME"].ToString();
                    LogBatch = dataRows[0]["LOGBATCH"].ToString();
                    if (dataRows[0]["LOGUSER"] != null)
                        LogUser = dataRows[0]["LOGUSER"].ToString();
                    if (DateTime.TryParse(dataRows[0]["SUBDATE"].ToString(), out checkDate))
                    {
                        SubDate = (DateTime)dataRows[0]["SUBDATE"];
                    }
                    RepAdd1 = dataRows[0]["REPADD1"].ToString();
                    RepAdd2 = dataRows[0]["REPADD2"].ToString();
                    RepAdd3 = dataRows[0]["REPADD3"].ToString();
                    RepAdd4 = dataRows[0]["REPADD4"].ToString();
                    RepAdd5 = dataRows[0]["REPADD5"].ToString();
                    InvAdd1 = dataRows[0]["INVADD1"].ToString();
                    InvAdd2 = dataRows[0]["INVADD2"].ToString();
                    InvAdd3 = dataRows[0]["INVADD3"].ToString();
                    InvAdd4 = dataRows[0]["INVADD4"].ToString();
                    InvAdd5 = dataRows[0]["INVADD5"].ToString();
                    if (DateTime.TryParse(dataRows[0]["COLDATE"].ToString(), out checkDate))
                    {
                        ColDate = (DateTime)dataRows[0]["COLDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["DUEDATE"].ToString(), out checkDate))
                    {
                        DueDate = (DateTime)dataRows[0]["DUEDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["RDUEDATE"].ToString(), out checkDate))
                    {
                        RDueDate = (DateTime)dataRows[0]["RDUEDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["INVDATE"].ToString(), out checkDate))
                    {
                        InvDate = (DateTime)dataRows[0]["INVDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["EXPDATE"].ToString(), out checkDate))
                    {
                        ExpDate = (DateTime)dataRows[0]["EXPDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["REPDATE"].ToString(), out checkDate))
                    {
                        RepDate = (DateTime)dataRows[0]["REPDATE"];
                    }
                    SampCol = dataRows[0]["SAMPCOL"].ToString();
                    PriceList = dataRows[0]["PRICELIST"].ToString();
                    PONumber = dataRows[0]["PONUMBER"].ToString();
                    BillRate = double.Parse(dataRows[0]["BILLRATE"].ToString(), CultureInfo.CurrentCulture);
                    SIForm = dataRows[0]["COMTMASK"].ToString();
                    InvNo = dataRows[0]["INVNO"] == DBNull.Value ? 0 : Convert.ToInt32(dataRows[0]["INVNO"], System.Globalization.CultureInfo.CurrentCulture);
                    Owner = dataRows[0]["OWNER"].ToString();
                    DoVal = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOVAL"].ToString()));
                    DoSpec = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOSPEC"].ToString()));
                    DoInv = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOINV"].ToString()));
                    RepCopies = int.Parse(dataRows[0]["REPCOPIES"].ToString(), CultureInfo.CurrentCulture);
                    DCopy = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DCOPY"].ToString()));

                    // As in the other SAMPLE loaders, the location lookup uses the locCode field
                    // set a few lines earlier.
                    DataRow[] dataRows2 = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select("LOCCODE = '" + locCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    if (dataRows2.Length > 0)
                    {
                        DueOpt = string.IsNullOrEmpty(Convert.ToString(dataRows2[0]["DUEOPT"])) ? "C" : Convert.ToString(dataRows2[0]["DUEOPT"]);
                        HoldDays = !string.IsNullOrEmpty(dataRows2[0]["CHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows2[0]["CHOLDMINS"].ToString()) : 0;
                        RHoldDays = !string.IsNullOrEmpty(dataRows2[0]["RHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows2[0]["RHOLDMINS"].ToString()) : 0;
                    }

                    ReadOwner = dataRows[0]["SREADOWNER"].ToString();
                    if (dataRows[0]["VALUSER"] != null)
                        ValUser = dataRows[0]["VALUSER"].ToString();
                    if (DateTime.TryParse(dataRows[0]["VALDATE"].ToString(), out checkDate))
                    {
                        ValDate = (DateTime)dataRows[0]["VALDATE"];
                    }

                    // Shared loader for the extra columns. Its setters raise changes that the flag
                    // reset at the end clears.
                    ReadAdditionalSampleFields(dataRows[0]);

                    analyses.LocCode = locCode;
                    // Passes acodeArray, so only those analysis codes are loaded.
                    analyses.Load(ObjectType.Sample, sampleNo, acodeArray);
                    if (SIMC.LoadComment)
                        theComments.Load(ObjectType.Sample, sampleNo);
                    if (SIMC.LoadSpecialInfo)
                        siForms.Load(ObjectType.Sample, sampleNo);
                    userFields.Load(ObjectType.Sample, sampleNo);
                    if (SIMC.LoadMailList)
                        mailListAddresses.Load(ObjectType.Sample, sampleNo);
                    docObjects = new DocumentObjects(uInfo, sampleNo, theConnection);
                    if (SIMC.LoadDocumentObjects)
                        docObjects.Load();

                    //initialize propModifiedFlag to false
                    PropModifiedFlag = false;
                }
            }
            catch (Exception exp)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, sqlString.ToString());

                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);

                exceptions.Add(theException);
                throw exp;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sampleNo">Sample number.</param>
        /// <param name="uInfo">User info.</param>
        /// <param name="theConnection">Database.</param>
        /// <param name="loadAnalysisResult">Loads analysis results.</param>
        public Sample(string sampleNo, UserInfo uInfo, Database theConnection, bool loadAnalysisResult)
            : this(uInfo, theConnection)
        {
            StringBuilder sqlString = new StringBuilder();

            try
            {
                // Variant that can load only analysis results, skipping comments, mail list and
                // documents.
                DataRow[] dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SAMPLE"].Select("SAMPNO = '" + sampleNo.ToUpper(CultureInfo.InvariantCulture) + "'");
                if (dataRows.Length > 0)
                {
                    SampNo = sampleNo.ToUpper(CultureInfo.InvariantCulture);
                    LocCode = dataRows[0]["LOCCODE"].ToString();
                    SStatus = dataRows[0]["SSTATUS"].ToString();
                    LocDescr = dataRows[0]["LOCDESCR"].ToString();
                    Project = dataRows[0]["PROJECT"].ToString();
                    RepName = dataRows[0]["REPNAME"].ToString();
                    InvName = dataRows[0]["INVNAME"].ToString();
                    LogBatch = dataRows[0]["LOGBATCH"].ToString();
                    if (dataRows[0]["LOGUSER"] != null)
                        LogUser = dataRows[0]["LOGUSER"].ToString();
                    if (DateTime.TryParse(dataRows[0]["SUBDATE"].ToString(), out checkDate))
                    {
                        SubDate = (DateTime)dataRows[0]["SUBDATE"];
                    }
                    RepAdd1 = dataRows[0]["REPADD1"].ToString();
                    RepAdd2 = dataRows[0]["REPADD2"].ToString();
                    RepAdd3 = dataRows[0]["REPADD3"].ToString();
                    RepAdd4 = dataRows[0]["REPADD4"].ToString();
                    RepAdd5 = dataRows[0]["REPADD5"].ToString();
                    InvAdd1 = dataRows[0]["INVADD1"].ToString();
                    InvAdd2 = dataRows[0]["INVADD2"].ToString();
                    InvAdd3 = dataRows[0]["INVADD3"].ToString();
                    InvAdd4 = dataRows[0]["INVADD4"].ToString();
                    InvAdd5 = dataRows[0]["INVADD5"].ToString();
                    if (DateTime.TryParse(dataRows[0]["COLDATE"].ToString(), out checkDate))
                    {
                        ColDate = (DateTime)dataRows[0]["COLDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["DUEDATE"].ToString(), out checkDate))
                    {
                        DueDate = (DateTime)dataRows[0]["DUEDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["RDUEDATE"].ToString(), out checkDate))
                    {
                        RDueDate = (DateTime)dataRows[0]["RDUEDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["INVDATE"].ToString(), out checkDate))
                    {
                        InvDate = (DateTime)dataRows[0]["INVDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["EXPDATE"].ToString(), out checkDate))
                    {
                        ExpDate = (DateTime)dataRows[0]["EXPDATE"];
                    }
                    if (DateTime.TryParse(dataRows[0]["REPDATE"].ToString(), out checkDate))
                    {
                        RepDate = (DateTime)dataRows[0]["REPDATE"];
                    }
                    SampCol = dataRows[0]["SAMPCOL"].ToString();
                    PriceList = dataRows[0]["PRICELIST"].ToString();
                    PONumber = dataRows[0]["PONUMBER"].ToString();
                    // Parsing here uses the overloads without a culture argument, which use the
                    // current culture, as the other loaders do explicitly.
                    BillRate = double.Parse(dataRows[0]["BILLRATE"].ToString());
                    SIForm = dataRows[0]["COMTMASK"].ToString();
                    InvNo = dataRows[0]["INVNO"] == DBNull.Value ? 0 : Convert.ToInt32(dataRows[0]["INVNO"]);
                    Owner = dataRows[0]["OWNER"].ToString();
                    DoVal = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOVAL"].ToString()));
                    DoSpec = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOSPEC"].ToString()));
                    DoInv = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOINV"].ToString()));
                    RepCopies = int.Parse(dataRows[0]["REPCOPIES"].ToString());
                    DCopy = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DCOPY"].ToString()));
                    // Location lookup through the locCode field set above, as in the other SAMPLE
                    // loaders.
                    DataRow[] dataRows2 = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select("LOCCODE = '" + locCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    if (dataRows2.Length > 0)
                    {
                        DueOpt = string.IsNullOrEmpty(Convert.ToString(dataRows2[0]["DUEOPT"])) ? "C" : Convert.ToString(dataRows2[0]["DUEOPT"]);
                        HoldDays = !string.IsNullOrEmpty(dataRows2[0]["CHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows2[0]["CHOLDMINS"].ToString()) : 0;
                        RHoldDays = !string.IsNullOrEmpty(dataRows2[0]["RHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows2[0]["RHOLDMINS"].ToString()) : 0;
                    }

                    ReadOwner = dataRows[0]["SREADOWNER"].ToString();
                    if (dataRows[0]["VALUSER"] != null)
                        ValUser = dataRows[0]["VALUSER"].ToString();
                    if (DateTime.TryParse(dataRows[0]["VALDATE"].ToString(), out checkDate))
                    {
                        ValDate = (DateTime)dataRows[0]["VALDATE"];
                    }

                    ReadAdditionalSampleFields(dataRows[0]);
                }
                // These loads sit outside the row-found check, so they run even when no SAMPLE row
                // matched; locCode is then still empty.
                analyses.LocCode = locCode;
                // Passed to AssignedAnalyses before Load, so the analyses collection knows whether
                // to restrict itself to results.
                analyses.LoadResultsOnly = loadAnalysisResult;
                analyses.Load(ObjectType.Sample, sampleNo);
                // Only the special-info forms honour a SIMC flag in this constructor.
                if (SIMC.LoadSpecialInfo)
                    siForms.Load(ObjectType.Sample, sampleNo);
                userFields.Load(ObjectType.Sample, sampleNo);
                // Comments, mail list and documents are loaded only for a full load, and here the
                // SIMC load flags are ignored.
                if (!loadAnalysisResult)
                {
                    theComments.Load(ObjectType.Sample, sampleNo);
                    mailListAddresses.Load(ObjectType.Sample, sampleNo);
                    docObjects = new DocumentObjects(uInfo, sampleNo, theConnection);
                    docObjects.Load();
                }

                //initialize propModifiedFlag to false
                PropModifiedFlag = false;
            }
            catch (Exception exp)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, sqlString.ToString());

                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);

                exceptions.Add(theException);
                throw exp;
            }
        }

        /// <summary>
        /// Constructor used by sample collect to default the Sample Header and Assigned Analyses
        /// based on LocCode.
        /// </summary>
        /// <param name="tempSampleNo">Sample number. This should be a new sample number.</param>
        /// <param name="locCode">Location Code.</param>
        /// <param name="uInfo">User Info.</param>
        /// <param name="theConnection">Database connection.</param>
        /// <param name="theLocCodeLoadOptions">Flags that indicate what parts of the loccode should be loaded.</param>
        public Sample(string locCode, string tempSampleNo, UserInfo uInfo, Database theConnection, LocCodeLoadOptions theLocCodeLoadOptions)
            : this(uInfo, theConnection)
        {
            StringBuilder sqlString = new StringBuilder();

            try
            {
                // Location-based constructor in which the LocCodeLoadOptions flags choose which
                // parts are defaulted.
                DataRow[] dataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["LOCLIST"].Select("LOCCODE = '" + locCode.ToUpper(CultureInfo.InvariantCulture) + "'");

                if (dataRows.Length > 0)
                {
                    // Number, location and "I" status are set whatever the options are.
                    SampNo = tempSampleNo;
                    LocCode = locCode.ToUpper(CultureInfo.InvariantCulture);
                    SStatus = "I";
                    // DefaultLocAll implies every part. Otherwise each part needs its own flag;
                    // for example, DefaultLocHeader | DefaultLocTests fills the header and
                    // analyses but not comments.
                    if (theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocAll) || theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocHeader))
                    {
                        LocDescr = dataRows[0]["DESCR"].ToString();
                        Project = dataRows[0]["PROJECT"].ToString();
                        RepName = dataRows[0]["REPNAME"].ToString();
                        InvName = dataRows[0]["INVNAME"].ToString();
                        LogBatch = "";
                        LogUser = uInfo.UserName.ToUpper();
                        // Today at midnight, by the same short-date round trip as the simpler
                        // location constructor.
                        SubDate = Convert.ToDateTime(DateTime.Now.ToShortDateString(), System.Globalization.CultureInfo.CurrentCulture);
                        RepAdd1 = dataRows[0]["REPADD1"].ToString();
                        RepAdd2 = dataRows[0]["REPADD2"].ToString();
                        RepAdd3 = dataRows[0]["REPADD3"].ToString();
                        RepAdd4 = dataRows[0]["REPADD4"].ToString();
                        RepAdd5 = dataRows[0]["REPADD5"].ToString();
                        InvAdd1 = dataRows[0]["INVADD1"].ToString();
                        InvAdd2 = dataRows[0]["INVADD2"].ToString();
                        InvAdd3 = dataRows[0]["INVADD3"].ToString();
                        InvAdd4 = dataRows[0]["INVADD4"].ToString();
                        InvAdd5 = dataRows[0]["INVADD5"].ToString();
                        ColDate = Convert.ToDateTime(DateTime.Now.ToShortDateString(), System.Globalization.CultureInfo.CurrentCulture);
                        RDueDate = SIMC.minDate;
                        DueDate = SIMC.minDate;
                        InvDate = SIMC.minDate;
                        ExpDate = SIMC.minDate;
                        RepDate = SIMC.minDate;
                        SampCol = string.Empty;
                        PriceList = dataRows[0]["PRICELIST"].ToString();
                        PONumber = string.Empty;
                        BillRate = double.Parse(dataRows[0]["BILLRATE"].ToString(), CultureInfo.CurrentCulture);
                        SIForm = dataRows[0]["COMTMASK"].ToString();
                        Owner = dataRows[0]["LSAMPOWNER"].ToString();
                        DoVal = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOVAL"].ToString()));
                        DoSpec = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOSPEC"].ToString()));
                        DoInv = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DOINV"].ToString()));
                        RepCopies = int.Parse(dataRows[0]["REPCOPIES"].ToString(), CultureInfo.CurrentCulture);
                        DCopy = CommonFunctions.ConvertIntToBool(int.Parse(dataRows[0]["DCOPY"].ToString()));
                        DueOpt = dataRows[0]["DUEOPT"].ToString();
                        ReadOwner = dataRows[0]["LREADOWNER"].ToString();
                        HoldDays = !string.IsNullOrEmpty(dataRows[0]["CHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows[0]["CHOLDMINS"].ToString()) : 0;
                        RHoldDays = !string.IsNullOrEmpty(dataRows[0]["RHOLDMINS"].ToString()) ? Convert.ToInt32(dataRows[0]["RHOLDMINS"].ToString()) : 0;
                        ValUser = string.Empty;
                        ValDate = SIMC.minDate;

                        // Reads the SAMPLE-style columns from the LOCLIST row. A column missing
                        // from that row makes the DataRow indexer throw, and the catch rethrows.
                        ReadAdditionalSampleFields(dataRows[0]);
                    }
                    // Analyses are loaded from the location only for All or Tests. Without them
                    // the collection stays empty.
                    if (theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocAll) || theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocTests))
                    {
                        analyses.LocCode = locCode;
                        analyses.Load(ObjectType.Location, locCode);
                    }
                    // Comments are loaded here regardless of SIMC.LoadComment.
                    if (theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocAll) || theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocComments))
                    {
                        theComments.Load(ObjectType.Location, locCode);
                    }
                    // Special-info forms are loaded regardless of SIMC.LoadSpecialInfo.
                    if (theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocAll) || theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocSpecialInfo))
                    {
                        siForms.Load(ObjectType.Location, locCode);
                    }
                    // User fields are loaded only for All or UserFields.
                    if (theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocAll) || theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocUserFields))
                    {
                        userFields.Load(ObjectType.Location, locCode);
                    }
                    // Mail list addresses are loaded regardless of SIMC.LoadMailList.
                    if (theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocAll) || theLocCodeLoadOptions.HasFlag(LocCodeLoadOptions.DefaultLocMailList))
                    {
                        mailListAddresses.Load(ObjectType.Location, locCode);
                    }
                }
            }
            catch (Exception exp)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, sqlString.ToString());

                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);

                exceptions.Add(theException);
                throw exp;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="uInfo">User info.</param>
        /// <param name="theConnection">Database.</param>
        /// <param name="sampleDataRow">SampleHeader data row.</param>
        public Sample(UserInfo uInfo, Database theConnection, System.Data.DataRow sampleDataRow)
            : this(uInfo, theConnection)
        {
            // Builds the header from a row the caller already has: no repository lookup, no
            // location lookup and no child collections are loaded.
            try
            {
                // A missing SAMPNO column throws and is handled by the catch below.
                string sampleNo = sampleDataRow["SAMPNO"].ToString();
                SampNo = sampleNo.ToUpper(CultureInfo.InvariantCulture);
                LocCode = sampleDataRow["LOCCODE"].ToString();
                SStatus = sampleDataRow["SSTATUS"].ToString();
                LocDescr = sampleDataRow["LOCDESCR"].ToString();
                Project = sampleDataRow["PROJECT"].ToString();
                RepName = sampleDataRow["REPNAME"].ToString();
                InvName = sampleDataRow["INVNAME"].ToString();
                LogBatch = sampleDataRow["LOGBATCH"].ToString();
                if (sampleDataRow["LOGUSER"] != null)
                    LogUser = sampleDataRow["LOGUSER"].ToString();
                if (DateTime.TryParse(sampleDataRow["SUBDATE"].ToString(), out checkDate))
                {
                    SubDate = (DateTime)sampleDataRow["SUBDATE"];
                }
                RepAdd1 = sampleDataRow["REPADD1"].ToString();
                RepAdd2 = sampleDataRow["REPADD2"].ToString();
                RepAdd3 = sampleDataRow["REPADD3"].ToString();
                RepAdd4 = sampleDataRow["REPADD4"].ToString();
                RepAdd5 = sampleDataRow["REPADD5"].ToString();
                InvAdd1 = sampleDataRow["INVADD1"].ToString();
                InvAdd2 = sampleDataRow["INVADD2"].ToString();
                InvAdd3 = sampleDataRow["INVADD3"].ToString();
                InvAdd4 = sampleDataRow["INVADD4"].ToString();
                InvAdd5 = sampleDataRow["INVADD5"].ToString();
                if (DateTime.TryParse(sampleDataRow["COLDATE"].ToString(), out checkDate))
                {
                    ColDate = (DateTime)sampleDataRow["COLDATE"];
                }
                if (DateTime.TryParse(sampleDataRow["DUEDATE"].ToString(), out checkDate))
                {
                    DueDate = (DateTime)sampleDataRow["DUEDATE"];
                }
                if (DateTime.TryParse(sampleDataRow["RDUEDATE"].ToString(), out checkDate))
                {
                    RDueDate = (DateTime)sampleDataRow["RDUEDATE"];
                }
                if (DateTime.TryParse(sampleDataRow["INVDATE"].ToString(), out checkDate))
                {
                    InvDate = (DateTime)sampleDataRow["INVDATE"];
                }
                if (DateTime.TryParse(sampleDataRow["EXPDATE"].ToString(), out checkDate))
                {
                    ExpDate = (DateTime)sampleDataRow["EXPDATE"];
                }
                if (DateTime.TryParse(sampleDataRow["REPDATE"].ToString(), out checkDate))
                {
                    RepDate = (DateTime)sampleDataRow["REPDATE"];
                }
                SampCol = sampleDataRow["SAMPCOL"].ToString();
                PriceList = sampleDataRow["PRICELIST"].ToString();
                PONumber = sampleDataRow["PONUMBER"].ToString();
                BillRate = double.Parse(sampleDataRow["BILLRATE"].ToString(), CultureInfo.CurrentCulture);
                SIForm = sampleDataRow["COMTMASK"].ToString();
                InvNo = sampleDataRow["INVNO"] == DBNull.Value ? 0 : Convert.ToInt32(sampleDataRow["INVNO"], System.Globalization.CultureInfo.CurrentCulture);
                Owner = sampleDataRow["OWNER"].ToString();
                DoVal = CommonFunctions.ConvertIntToBool(int.Parse(sampleDataRow["DOVAL"].ToString()));
                DoSpec = CommonFunctions.ConvertIntToBool(int.Parse(sampleDataRow["DOSPEC"].ToString()));
                DoInv = CommonFunctions.ConvertIntToBool(int.Parse(sampleDataRow["DOINV"].ToString()));
                RepCopies = int.Parse(sampleDataRow["REPCOPIES"].ToString(), CultureInfo.CurrentCulture);
                DCopy = CommonFunctions.ConvertIntToBool(int.Parse(sampleDataRow["DCOPY"].ToString()));
                // DueOpt and the hold days are not filled here, so they keep the constructor
                // defaults of empty and 0.
                ReadOwner = sampleDataRow["SREADOWNER"].ToString();
                if (sampleDataRow["VALUSER"] != null)
                    ValUser = sampleDataRow["VALUSER"].ToString();
                if (DateTime.TryParse(sampleDataRow["VALDATE"].ToString(), out checkDate))
                {
                    ValDate = (DateTime)sampleDataRow["VALDATE"];
                }
                // Extra columns are read through setters. The flag reset below clears the
                // resulting modified mark.
                ReadAdditionalSampleFields(sampleDataRow);

                // The object starts unmodified, so a later Update writes the header only after a
                // real property change.
                PropModifiedFlag = false;
            }
            catch (Exception exp)
            {
                // Unlike the other constructors, this catch does not attach SQL text. It only
                // wraps, records and rethrows.
                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);

                exceptions.Add(theException);
                throw exp;
            }
        }

        /// <summary>
        /// Reads additional sample fields from the SAMPLE DataRow. (They ar edefined in a seperate function because they are included in a lot of different constructors.)
        /// </summary>
        /// <param name="sampleDataRow"></param>
        private void ReadAdditionalSampleFields(System.Data.DataRow sampleDataRow)
        {
            // Each assignment goes through a setter, so loading raises changes; every caller
            // except the location-options path clears the flag afterwards.
            LatitudeReal = ValueConverter.ConvertToNullableDouble(sampleDataRow[LatRealColumnName]);
            LatitudeExpected = ValueConverter.ConvertToNullableDouble(sampleDataRow[LatExpectedColumnName]);
            LongitudeReal = ValueConverter.ConvertToNullableDouble(sampleDataRow[LongRealColumnName]);
            LongitudeExpected = ValueConverter.ConvertToNullableDouble(sampleDataRow[LongExpectedColumnName]);
            ColDueDate = ValueConverter.ConvertToNullableDateTime(sampleDataRow[ColDueDateColumnName]);
            Address = sampleDataRow[AddressColumnName].ToString();
            AddressReal = sampleDataRow[AddressRealColumnName].ToString();
            // The collection status is computed by WfaState from the raw CURRENT_STATE value,
            // using the same user and database.
            SampleCollectionStatus = WfaState.CollectionStatusStringValue(sampleDataRow[CurrentStateColumnName], uInfo, theConnection);
            // The raw state is kept as well, so both the code and its status text are available.
            CurrentState = sampleDataRow[CurrentStateColumnName].ToString();
            // DBNull becomes null, not an empty string.
            Report = sampleDataRow["CTReport"] == DBNull.Value ? null : sampleDataRow["CTReport"].ToString();
            ReqTime = ValueConverter.ConvertToNullableDateTime(sampleDataRow["REQTIME"]);
            // DBNull becomes 0 for the integer columns SPRIORITY, NUMBEROFLABELS, PAUSED, DISABLED
            // and OKTOCOLLECT.
            SPriority = sampleDataRow["SPRIORITY"] == DBNull.Value ? 0 : Convert.ToInt32(sampleDataRow["SPRIORITY"]);
            // DBNull becomes null for Customer, Department and ParentId. The SQL builders write
            // empty or null as SQL null.
            Customer = sampleDataRow["CUSTOMER"] == DBNull.Value ? null : sampleDataRow["CUSTOMER"].ToString();
            NumberOfLabels = sampleDataRow["NUMBEROFLABELS"] == DBNull.Value ? 0 : Convert.ToInt32(sampleDataRow["NUMBEROFLABELS"]);
            Department = sampleDataRow["DEPARTMENT"] == DBNull.Value ? null : sampleDataRow["DEPARTMENT"].ToString();
            ColokTime = ValueConverter.ConvertToNullableDateTime(sampleDataRow["COLOKTIME"]);
            LabReleaseTime = ValueConverter.ConvertToNullableDateTime(sampleDataRow["LABRELEASETIME"]);
            ProductOkTime = ValueConverter.ConvertToNullableDateTime(sampleDataRow["PRODUCTOKTIME"]);
            ParentId = sampleDataRow["PARENTID"] == DBNull.Value ? null : sampleDataRow["PARENTID"].ToString();
            Paused = sampleDataRow["PAUSED"] == DBNull.Value ? 0 : Convert.ToInt32(sampleDataRow["PAUSED"]);
            ShipTime = ValueConverter.ConvertToNullableDateTime(sampleDataRow["SHIPTIME"]);
            Disabled = sampleDataRow["DISABLED"] == DBNull.Value ? 0 : Convert.ToInt32(sampleDataRow["DISABLED"]);
            OkToCollect = sampleDataRow["OKTOCOLLECT"] == DBNull.Value ? 0 : Convert.ToInt32(sampleDataRow["OKTOCOLLECT"]);
            OriginalTime = ValueConverter.ConvertToNullableDateTime(sampleDataRow["ORIGINALTIME"]);
        }

        #endregion

        #region Save

        /// <summary>
        /// Builds and runs the INSERT for a new sample. The 50 common columns come first, followed
        /// by 15 more; each value list must stay in exactly the same order as its column list.
        /// </summary>
        protected virtual void SaveSampleHeader(string nextSampleNumber, DbTransaction dbTransaction)
        {
            StringBuilder theCommand = new StringBuilder();

            theCommand.Append("INSERT INTO SAMPLE (");
            // The common column names come from GetCommonColumnNamesString, and their values from
            // GetCommonValuesString in the same order.
            theCommand.Append(GetCommonColumnNamesString().ToString());
            theCommand.Append(", SPRIORITY, DEPARTMENT, NUMBEROFLABELS, INITIALSTATE, REQTIME, COLOKTIME, PARENTID, PAUSED, CUSTOMER, SHIPTIME, DISABLED, OKTOCOLLECT, ORIGINALTIME, PRODUCTOKTIME, LABRELEASETIME)");
            theCommand.Append(" VALUES( ");
            theCommand.Append(GetCommonValuesString(nextSampleNumber).ToString());
            // The first of the 15 extra values. Each non-final value ends with ", ", so the list
            // closes cleanly at labReleaseTime.
            theCommand.Append(", " + sPriority.ToString() + ", ");
            // Department is escaped here, because it is stored raw. Empty becomes SQL null.
            theCommand.Append(!string.IsNullOrEmpty(department) ? "'" + CommonFunctions.FixSingleQuotes4SQL(department) + "', " : "null, ");
            theCommand.Append(numberOfLabels.ToString() + ", ");
            // psInitialStatus is already quote-fixed by its setter, so it is quoted without
            // escaping again.
            theCommand.Append(!string.IsNullOrEmpty(psInitialStatus) ? "'" + psInitialStatus + "', " : "null, ");
            // Nullable times become either a QueryDateTime literal for this database type or null.
            theCommand.Append(reqTime.HasValue ? CommonFunctions.QueryDateTime(reqTime.Value, uInfo.DatabaseType) + ", " : "null, ");
            theCommand.Append(colokTime.HasValue ? CommonFunctions.QueryDateTime(colokTime.Value, uInfo.DatabaseType) + ", " : "null, ");
            theCommand.Append(!string.IsNullOrEmpty(parentId) ? "'" + CommonFunctions.FixSingleQuotes4SQL(parentId) + "', " : "null, ");
            theCommand.Append(paused.ToString() + ", ");
            theCommand.Append(!string.IsNullOrEmpty(customer) ? "'" + CommonFunctions.FixSingleQuotes4SQL(customer) + "', " : "null, ");
            theCommand.Append(shipTime.HasValue ? CommonFunctions.QueryDateTime(shipTime.Value, uInfo.DatabaseType) + ", " : "null, ");
            theCommand.Append(disabled.ToString() + ", ");
            theCommand.Append(okToCollect.ToString() + ", ");
            theCommand.Append(originalTime.HasValue ? CommonFunctions.QueryDateTime(originalTime.Value, uInfo.DatabaseType) + ", " : "null, ");
            theCommand.Append(productOkTime.HasValue ? CommonFunctions.QueryDateTime(productOkTime.Value, uInfo.DatabaseType) + ", " : "null, ");
            // The last value has no trailing comma; adding a column after it needs a separator
            // here.
            theCommand.Append(labReleaseTime.HasValue ? CommonFunctions.QueryDateTime(labReleaseTime.Value, uInfo.DatabaseType) : "null");
            
            theCommand.Append(")");

            // Debug.WriteLine runs only in builds with DEBUG defined, so release builds do not log
            // the statement.
            Debug.WriteLine($"{GetType().Name} : {theCommand.ToString()}");
            // Runs inside the caller's transaction after GetCommandString adapts the text for the
            // database type.
            theConnection.ExecuteNonQuery(dbTransaction, CommandType.Text
                , CommonFunctions.GetCommandString(theCommand.ToString(), uInfo.DatabaseType));
        }

        /// <summary>
        /// Save (New) - Save the new sample.
        /// </summary>
        /// <returns>New generated sample number.</returns>
        public string Save()
        {
            // Does all database writes in one transaction and returns the generated sample number.
            string nextSampleNumber = SaveInternal();

            // Runs after the commit and outside the transaction, so a workflow failure leaves the
            // saved sample in place.
            WfaState.PerformAutomaticTransition(nextSampleNumber, uInfo, theConnection);

            return nextSampleNumber;
        }

        /// <summary>
        /// SaveInternal - New sample only.
        /// </summary>
        /// <returns>New generated sample number.</returns>
        protected string SaveInternal()
        {
            // Stays empty until GetNextSampleNumber succeeds.
            string nextSampleNumber = string.Empty;
            StringBuilder sqlString = new StringBuilder();

            try
            {
                // Prices are computed before the connection opens, so any values the engine sets
                // on this object are included in the INSERT.
                var thePricingengine = new PricingEngine(uInfo, theConnection);
                thePricingengine.ComputePricesForSample(this);

                // A fresh connection and transaction for this save, shared by every child save
                // below.
                dbCon = theConnection.CreateConnection();
                dbCon.Open();
                theTransaction = dbCon.BeginTransaction();

                // Taken inside the same transaction, so a rollback also undoes the counter
                // increment.
                nextSampleNumber = GetNextSampleNumber(theTransaction);

                // The header goes in before the children that refer to the sample number.
                SaveSampleHeader(nextSampleNumber, theTransaction);
                // The header has just been written, so the object is treated as unmodified from
                // here on.
                PropModifiedFlag = false;

                SaveComments(nextSampleNumber, theTransaction);
                userFields.Save(nextSampleNumber, theTransaction);

                // The special-info save takes "_SAMPLE_" unless SIMC.use_62_platform is set, in
                // which case it takes an empty string.
                if (!SIMC.use_62_platform)
                    siForms.Save(nextSampleNumber, "_SAMPLE_", theTransaction);
                else
                    siForms.Save(nextSampleNumber, string.Empty, theTransaction);

                mailListAddresses.Save(ObjectType.Sample, nextSampleNumber, theTransaction);
                // Analyses are saved under the new sample number within the same transaction.
                analyses.Save(nextSampleNumber, theTransaction);

                // The new number is stamped on the collection and on each document before saving.
                docObjects.SampleNo = nextSampleNumber;
                foreach (DocumentObject dObj in docObjects)
                {
                    dObj.SampleNo = nextSampleNumber;
                    // Refreshes each document's Data from GetData so the save writes its current
                    // content.
                    dObj.Data = dObj.GetData();
                }
                docObjects.Save(theTransaction);

                // Everything is committed at once. The audit entry is written only after this.
                theTransaction.Commit();
                if (WriteToAuditLog != null)
                {
                    // Audit entry for a creation: no old value, the whole object as the new value,
                    // keyed by SAMPNO, with the three listed properties left out.
                    WriteToAuditLog(new ObjectAuditLogData
                    {
                        OldValue = null,
                        NewValue = this,
                        KeyPropertyName = "SAMPNO",
                        ExceptPropertyNames = new List<string>(){"SampleNotCollectedReason", "SampleCollectionStatus", "SamplePrice"}
                    });
                }
            }
            catch (Exception exp)
            {
                // Undoes the header, children and sample-number increment written so far.
                theTransaction.Rollback();

                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, sqlString.ToString());

                throw exp;
            }
            finally
            {
                // The connection is closed on both success and failure.
                dbCon.Close();
            }

            return nextSampleNumber;
        }

        /// <summary>
        /// Get the common value strings
        /// </summary>
        /// <param name="nextSampleNumber">Next available sample number.</param>
        /// <returns>String.</returns>
        protected StringBuilder GetCommonValuesString(string nextSampleNumber)
        {
            // Builds the 50 values in the same order as the 50 names from
            // GetCommonColumnNamesString. Adding a column needs a matching entry in both at the
            // same position.
            StringBuilder theCommand = new StringBuilder();

            // Uses the generated number rather than the sampNo field, so the insert never depends
            // on a number set earlier.
            theCommand.Append("'" + nextSampleNumber + "',");
            theCommand.Append("'" + owner + "',");
            theCommand.Append("'" + sStatus + "',");
            // String fields set through quote-fixing setters are wrapped in quotes as stored.
            theCommand.Append("'" + locCode.ToUpper(CultureInfo.InvariantCulture) + "',");
            theCommand.Append("'" + locationDescr + "',");
            theCommand.Append("'" + logBatch + "',");
            theCommand.Append("'" + logUser.ToUpper(CultureInfo.InvariantCulture) + "',");
            // Dates use QueryDateTime with the user's database type, so the literal format follows
            // that database.
            theCommand.Append(CommonFunctions.QueryDateTime(subDate, uInfo.DatabaseType) + ",");
            theCommand.Append("'" + sampCol + "',");
            theCommand.Append(CommonFunctions.QueryDateTime(colDate, uInfo.DatabaseType) + ",");
            theCommand.Append(CommonFunctions.QueryDateTime(rDueDate, uInfo.DatabaseType) + ",");
            theCommand.Append(CommonFunctions.QueryDateTime(dueDate, uInfo.DatabaseType) + ",");
            // Booleans become integers through ConvertBoolToInt.
            theCommand.Append(CommonFunctions.ConvertBoolToInt(doVal).ToString() + ",");
            theCommand.Append("'" + valUser.ToUpper(CultureInfo.InvariantCulture) + "',");
            theCommand.Append(CommonFunctions.QueryDateTime(valDate, uInfo.DatabaseType) + ",");
            theCommand.Append("'" + repName + "',");
            // The invariant culture keeps the number free of culture-specific grouping characters.
            theCommand.Append("'" + repCopies.ToString(CultureInfo.InvariantCulture) + "',");
            theCommand.Append(CommonFunctions.ConvertBoolToInt(dCopy).ToString() + ",");
            theCommand.Append("'" + repAdd1 + "',");
            theCommand.Append("'" + repAdd2 + "',");
            theCommand.Append("'" + repAdd3 + "',");
            theCommand.Append("'" + repAdd4 + "',");
            theCommand.Append("'" + repAdd5 + "',");
            theCommand.Append(CommonFunctions.ConvertBoolToInt(doInv).ToString() + ",");
            theCommand.Append("'" + invName + "',");
            theCommand.Append(CommonFunctions.QueryDateTime(inVDate, uInfo.DatabaseType) + ",");
            theCommand.Append(CommonFunctions.QueryDateTime(expDate, uInfo.DatabaseType) + ",");
            theCommand.Append(CommonFunctions.QueryDateTime(repDate, uInfo.DatabaseType) + ",");
            // Formatted with the invariant culture so the decimal separator is always '.'; for
            // example, 12.5 is written as '12.5' even under a culture that uses ','.
            theCommand.Append("'" + billRate.ToString(CultureInfo.InvariantCulture) + "',");
            theCommand.Append("'" + priceList + "',");
            theCommand.Append("'" + invAdd1 + "',");
            theCommand.Append("'" + invAdd2 + "',");
            theCommand.Append("'" + invAdd3 + "',");
            theCommand.Append("'" + invAdd4 + "',");
            theCommand.Append("'" + invAdd5 + "',");
            theCommand.Append("'" + poNumber + "',");
            theCommand.Append("'" + project + "',");
            theCommand.Append(CommonFunctions.ConvertBoolToInt(doSpec).ToString() + ",");
            theCommand.Append("'" + siForm + "',");
            // MODDATE is the database server's UTC time, not the client clock.
            theCommand.Append(CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
            // MODUSER is always the current user, upper-cased, not the stored LogUser.
            theCommand.Append("'" + uInfo.UserName.ToUpper(CultureInfo.InvariantCulture) + "',");
            theCommand.Append("'" + uInfo.HSec.ToString() + "',");
            theCommand.Append("'" + readOwner + "', ");
            // Nullable coordinates go through DbQueryValueConverter, so null reaches SQL as null.
            theCommand.Append(DbQueryValueConverter.Convert(LatitudeReal) + ", ");
            theCommand.Append(DbQueryValueConverter.Convert(LongitudeReal) + ", ");
            theCommand.Append(DbQueryValueConverter.Convert(LatitudeExpected) + ", ");
            theCommand.Append(DbQueryValueConverter.Convert(LongitudeExpected) + ", ");
            theCommand.Append(DbQueryValueConverter.Convert(ColDueDate, uInfo.DatabaseType) + ",");
            // Address is stored raw, so it is escaped here, with null written as an empty string.
            theCommand.Append("'" + CommonFunctions.FixSingleQuotes4SQL(Address ?? string.Empty) + "', ");
            theCommand.Append("'" + CommonFunctions.FixSingleQuotes4SQL(AddressReal ?? string.Empty) + "'");
            return theCommand;
        }

        /// <summary>
        /// Gets the common column names string.
        /// </summary>
        /// <returns></returns>
        protected StringBuilder GetCommonColumnNamesString()
        {
            StringBuilder theCommand = new StringBuilder();

            // The column order here defines the value order expected from GetCommonValuesString.
            theCommand.Append("SAMPNO, OWNER, SSTATUS, LOCCODE, LOCDESCR, LOGBATCH, LOGUSER, SUBDATE, SAMPCOL, COLDATE, RDUEDATE, DUEDATE, DOVAL,");
            theCommand.Append(" VALUSER, VALDATE, REPNAME, REPCOPIES, DCOPY, REPADD1, REPADD2, REPADD3, REPADD4, REPADD5, DOINV, INVNAME, INVDATE, EXPDATE, REPDATE, BILLRATE,");
            theCommand.Append(" PRICELIST, INVADD1, INVADD2, INVADD3, INVADD4, INVADD5, PONUMBER, PROJECT, DOSPEC, COMTMASK, MODDATE,");
            theCommand.Append(" MODUSER, hSec, SREADOWNER, LATITUDEREAL, LONGITUDEREAL, LATITUDEEXPECTED, LONGITUDEEXPECTED, COLDUEDATE, ADDRESS, ADDRESSREAL");

            return theCommand;
        }

        /// <summary>
        /// Reads and advances the SAMPNUMBER counter in SYSMGR inside the caller's transaction,
        /// then turns the counter into a two-letter, five-digit sample number.
        /// </summary>
        private string GetNextSampleNumber(DbTransaction theTrans)
        {
            long N, X, YYYYYYYY;
            string nsampno;
            StringBuilder sqlCmd = new StringBuilder();

            try
            {
                // Writes to the counter row before reading it, so the read below follows this
                // transaction's own write to that row.
                sqlCmd.Append("UPDATE SYSMGR SET HSEC=" + uInfo.HSec.ToString() + " WHERE SYSMGROPT ='SAMPNUMBER'");
                theConnection.ExecuteNonQuery(theTrans, CommandType.Text, sqlCmd.ToString());

                sqlCmd.Length = 0;
                sqlCmd.Append("SELECT SYSMGRLVAL FROM SYSMGR WHERE SYSMGROPT ='SAMPNUMBER'");

                // The counter is converted with Convert.ToInt32, so a stored value above the int
                // range throws OverflowException before any number is built.
                long lastNumber = Convert.ToInt32(theConnection.ExecuteScalar(theTrans, CommandType.Text, sqlCmd.ToString()));

                // A counter below 1 gives "AA00001" and is treated as 1, so the stored counter
                // becomes 2.
                if (lastNumber < 1)
                {
                    lastNumber = 1;
                    nsampno = "AA00001";
                }
                else
                {
                    N = lastNumber;
                    // Each first letter covers 2,600,000 counter values, which is 26 second
                    // letters times 100,000 numbers. For example, 2,734,567 gives X = 1 and leaves
                    // 134,567.
                    X = N / 2600000;
                    N -= X * 2600000;
                    // Continuing the example, 134,567 gives a second-letter index of 1 and leaves
                    // 34,567.
                    YYYYYYYY = N / 100000;
                    N -= YYYYYYYY * 100000;

                    // Adding 65 turns 0 to 25 into 'A' to 'Z', so the example becomes 'B', 'B' and
                    // "34567", which is "BB34567". A counter of 5 gives "AA00005".
                    nsampno = Convert.ToChar(X + 65).ToString(CultureInfo.InvariantCulture) + Convert.ToChar(YYYYYYYY + 65).ToString(CultureInfo.InvariantCulture) +
                                N.ToString().PadLeft(5, '0');
                }

                sqlCmd.Length = 0;

                // Stores the counter plus one. In the example, 2,734,568 is what the next call
                // reads.
                sqlCmd.Append("UPDATE SYSMGR SET SYSMGRLVAL=" + (lastNumber + 1).ToString() + ",HSEC=" + uInfo.HSec.ToString() + " WHERE SYSMGROPT ='SAMPNUMBER'");

                theConnection.ExecuteNonQuery(theTrans, CommandType.Text, sqlCmd.ToString());
            }
            catch (Exception exp)
            {
                // Attaches the failing SQL text. The bare throw keeps the original stack trace.
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, sqlCmd.ToString());
                throw;
            }

            return nsampno;
        }

        /// <summary>
        /// Gets sample with previous value.
        /// </summary>
        /// <param name="sampNo">Sample No.</param>
        /// <returns></returns>
        private Sample GetPreviousValue(string sampNo)
        {
            // Loads this sample into the in-memory repository when the SAMPLE table is not present
            // yet.
            if (!SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("SAMPLE") ||
                SIMCDataRepository.Instance().TheSIMCDataStore.Tables["SAMPLE"].Select("SAMPNO = '" + sampNo.ToUpper(CultureInfo.InvariantCulture) + "'") == null)
            {
                SIMCDataRepository.Instance().LoadSampleRepositoryData(theConnection, uInfo, new string[] { sampNo });
            }
            // The previous state is rebuilt from the repository's SAMPLE row through the
            // sample-number constructor, not read from the database.
            return new Sample(sampNo, uInfo, theConnection);
        }

        /// <summary>
        /// Saves sample data to the database
        /// </summary>
        public void Update(LwWorkflowWrapper wfa = null)
        {
            // Writes the sample and its children in one transaction first, then moves the workflow
            // state.
            UpdateInternal();
            // Workflow errors here are logged and swallowed, so Update returns normally once the
            // data is committed.
            UpdateSampleCurrentState(wfa);
        }

        /// <summary>
        /// Saves sample data to the database
        /// </summary>
        protected void UpdateInternal()
        {
            StringBuilder sqlString = new StringBuilder();

            try
            {
                // Prices are recomputed before the transaction opens, and any change they cause is
                // included in the header write.
                var thePricingengine = new PricingEngine(uInfo, theConnection);
                thePricingengine.ReComputePricesForSample(this);

                dbCon = theConnection.CreateConnection();
                dbCon.Open();
                theTransaction = dbCon.BeginTransaction();

                // The whole header UPDATE runs only when some setter raised a change since the
                // last load or save.
                if (PropModifiedFlag)
                {
                    UpdateSampleHeader(theConnection, theTransaction);
                    PropModifiedFlag = false;
                }

                // Children are saved on every Update, whatever the header flag says.
                SaveComments(sampNo, theTransaction);

                userFields.Save(sampNo, theTransaction);

                // Gives the special-info forms the same audit writer before they save.
                siForms.WriteToAuditLog += WriteToAuditLog;

                // Unlike SaveInternal, this always passes an empty string, whatever
                // SIMC.use_62_platform is.
                siForms.Save(sampNo, string.Empty, theTransaction);

                mailListAddresses.Save(ObjectType.Sample, this.sampNo, theTransaction);

                analyses.Save(sampNo, theTransaction);

                // The current sample number is re-stamped on the collection and on every document
                // before saving.
                docObjects.SampleNo = sampNo;
                foreach (DocumentObject dObj in docObjects)
                {
                    dObj.SampleNo = sampNo;
                    dObj.Data = dObj.GetData();
                }
                docObjects.Save(theTransaction);

                // Commits the header and every child save together.
                theTransaction.Commit();
            }
            catch (Exception exp)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, sqlString.ToString());

                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);

                // The failure is recorded before the rollback, so Exceptions keeps it even if the
                // rollback also throws.
                exceptions.Add(theException);

                theTransaction.Rollback();

                throw exp;
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// Save - Sample Header info.
        /// </summary>
        /// <param name="theConn">Database.</param>
        /// <param name="theTransaction">Transaction.</param>
        private void UpdateSampleHeader(Database theConn, DbTransaction theTransaction)
        {
            // The previous state is captured before the UPDATE runs, and only when an audit writer
            // is attached, because building it constructs a whole second Sample.
            Sample old = WriteToAuditLog == null ? null : GetPreviousValue(sampNo);
            StringBuilder theCommand = new StringBuilder();

            try
            {
                // Owner is upper-cased again here, on top of the setter's upper-casing.
                theCommand.Append("UPDATE SAMPLE SET OWNER='" + owner.ToUpper(CultureInfo.InvariantCulture) + "',");
                theCommand.Append("SSTATUS='" + sStatus + "',");
                theCommand.Append("LOCCODE='" + locCode.ToUpper(CultureInfo.InvariantCulture) + "',");
                theCommand.Append("LOCDESCR='" + locationDescr + "',");
                theCommand.Append("LOGBATCH='" + logBatch + "',");
                theCommand.Append("LOGUSER='" + logUser.ToUpper(CultureInfo.InvariantCulture) + "',");
                // Every column is rewritten on each header update, including dates still at
                // SIMC.minDate.
                theCommand.Append("SUBDATE=" + CommonFunctions.QueryDateTime(subDate, uInfo.DatabaseType) + ",");

                theCommand.Append("SAMPCOL='" + sampCol + "',");
                theCommand.Append("COLDATE=" + CommonFunctions.QueryDateTime(colDate, uInfo.DatabaseType) + ",");
                theCommand.Append("RDUEDATE=" + CommonFunctions.QueryDateTime(rDueDate, uInfo.DatabaseType) + ",");
                theCommand.Append("DUEDATE=" + CommonFunctions.QueryDateTime(dueDate, uInfo.DatabaseType) + ",");
                theCommand.Append("DOVAL=" + CommonFunctions.ConvertBoolToInt(doVal).ToString() + ",");
                theCommand.Append("VALUSER='" + valUser.ToUpper(CultureInfo.InvariantCulture) + "',");
                theCommand.Append("VALDATE=" + CommonFunctions.QueryDateTime(valDate, uInfo.DatabaseType) + ",");
                theCommand.Append("REPNAME='" + repName + "',");
                theCommand.Append("REPCOPIES=" + repCopies.ToString() + ",");
                theCommand.Append("DCOPY=" + CommonFunctions.ConvertBoolToInt(dCopy).ToString() + ",");
                theCommand.Append("REPADD1='" + repAdd1 + "',");
                theCommand.Append("REPADD2='" + repAdd2 + "',");
                theCommand.Append("REPADD3='" + repAdd3 + "',");
                theCommand.Append("REPADD4='" + repAdd4 + "',");
                theCommand.Append("REPADD5='" + repAdd5 + "',");
                theCommand.Append("DOINV=" + CommonFunctions.ConvertBoolToInt(doInv).ToString() + ",");
                theCommand.Append("INVNAME='" + invName + "',");
                theCommand.Append("INVDATE=" + CommonFunctions.QueryDateTime(inVDate, uInfo.DatabaseType) + ",");
                theCommand.Append("EXPDATE=" + CommonFunctions.QueryDateTime(expDate, uInfo.DatabaseType) + ",");
                theCommand.Append("REPDATE=" + CommonFunctions.QueryDateTime(repDate, uInfo.DatabaseType) + ",");

                // Invariant culture keeps '.' as the decimal separator, the same as in the INSERT.
                theCommand.Append("BILLRATE=" + billRate.ToString(CultureInfo.InvariantCulture) + ",");

                theCommand.Append("PRICELIST='" + priceList + "',");
                theCommand.Append("INVADD1='" + invAdd1 + "',");
                theCommand.Append("INVADD2='" + invAdd2 + "',");
                theCommand.Append("INVADD3='" + invAdd3 + "',");
                theCommand.Append("INVADD4='" + invAdd4 + "',");
                theCommand.Append("INVADD5='" + invAdd5 + "',");
                theCommand.Append("PONUMBER='" + poNumber + "',");
                theCommand.Append("PROJECT='" + project + "',");
                theCommand.Append("DOSPEC=" + CommonFunctions.ConvertBoolToInt(doSpec).ToString() + ",");
                theCommand.Append("COMTMASK='" + siForm + "',");
                theCommand.Append("MODDATE=" + CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType) + ",");
                theCommand.Append("MODUSER='" + uInfo.UserName.ToUpper(CultureInfo.InvariantCulture) + "',");
                // HSEC records the current user's HSec on every header update.
                theCommand.Append("HSEC=" + uInfo.HSec.ToString() + ",");
                theCommand.Append("SREADOWNER='" + readOwner + "', ");
                theCommand.Append("LATITUDEREAL=" + DbQueryValueConverter.Convert(LatitudeReal) + ", ");
                theCommand.Append("LONGITUDEREAL=" + DbQueryValueConverter.Convert(LongitudeReal) + ", ");
                theCommand.Append("LATITUDEEXPECTED=" + DbQueryValueConverter.Convert(LatitudeExpected) + ", ");
                theCommand.Append("LONGITUDEEXPECTED=" + DbQueryValueConverter.Convert(LongitudeExpected) + ", ");
                theCommand.Append("COLDUEDATE=" + DbQueryValueConverter.Convert(ColDueDate, uInfo.DatabaseType) + ",");
                theCommand.Append("ADDRESS='" + CommonFunctions.FixSingleQuotes4SQL(Address ?? string.Empty) + "', ");
                theCommand.Append("ADDRESSREAL='" + CommonFunctions.FixSingleQuotes4SQL(AddressReal ?? string.Empty) + "', ");
                theCommand.Append("SPRIORITY=" + sPriority.ToString() + ", ");
                // The same 15 trailing columns as the INSERT, written as SET pairs with null for
                // empty or missing values.
                theCommand.Append("DEPARTMENT=" + (!string.IsNullOrEmpty(department) ? "'" + CommonFunctions.FixSingleQuotes4SQL(department) + "', " : "null, "));
                theCommand.Append("NUMBEROFLABELS=" + numberOfLabels.ToString() + ", ");
                theCommand.Append("REQTIME=" + (reqTime.HasValue ? CommonFunctions.QueryDateTime(reqTime.Value, uInfo.DatabaseType) + ", " : "null, "));
                theCommand.Append("COLOKTIME=" + (colokTime.HasValue ? CommonFunctions.QueryDateTime(colokTime.Value, uInfo.DatabaseType) + ", " : "null, "));
                theCommand.Append("PARENTID=" + (!string.IsNullOrEmpty(parentId) ? "'" + CommonFunctions.FixSingleQuotes4SQL(parentId) + "', " : "null, "));
                theCommand.Append("PAUSED=" + paused.ToString() + ", ");
                theCommand.Append("CUSTOMER=" + (!string.IsNullOrEmpty(customer) ? "'" + CommonFunctions.FixSingleQuotes4SQL(customer) + "', " : "null, "));
                theCommand.Append("SHIPTIME=" + (shipTime.HasValue ? CommonFunctions.QueryDateTime(shipTime.Value, uInfo.DatabaseType) + ", " : "null, "));
                theCommand.Append("DISABLED=" + disabled.ToString() + ", ");
                theCommand.Append("OKTOCOLLECT=" + okToCollect.ToString() + ", ");
                theCommand.Append("ORIGINALTIME=" + (originalTime.HasValue ? CommonFunctions.QueryDateTime(originalTime.Value, uInfo.DatabaseType) + ", " : "null, "));
                theCommand.Append("PRODUCTOKTIME=" + (productOkTime.HasValue ? CommonFunctions.QueryDateTime(productOkTime.Value, uInfo.DatabaseType) + ", " : "null, "));
                // The last SET pair has no trailing comma before the WHERE clause.
                theCommand.Append("LABRELEASETIME=" + (labReleaseTime.HasValue ? CommonFunctions.QueryDateTime(labReleaseTime.Value, uInfo.DatabaseType) : "null"));
                
                // Targets the row by the stored sampNo field, which holds the quote-fixed,
                // upper-cased number.
                theCommand.Append(" WHERE SAMPNO='" + sampNo + "'");

                Debug.WriteLine($"{GetType().Name} : {theCommand.ToString()}");
                theConn.ExecuteNonQuery(theTransaction, CommandType.Text
                     , CommonFunctions.GetCommandString(theCommand.ToString(), uInfo.DatabaseType));
                // The audit entry pairs the snapshot taken before the UPDATE with this object,
                // skipping the three listed properties.
                if (WriteToAuditLog != null)
                {
                    WriteToAuditLog(new ObjectAuditLogData
                    {
                        OldValue = old,
                        NewValue = this,
                        KeyPropertyName = "SAMPNO",
                        ExceptPropertyNames = new List<string>() { "SampleNotCollectedReason", "SampleCollectionStatus", "SamplePrice" }
                    });
                }
            }
            catch (Exception exp)
            {
                // Attaches the UPDATE text to the exception before rethrowing to the caller, which
                // rolls back.
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, theCommand.ToString());

                throw exp;
            }
        }

        /// <summary>
        /// Update sample's current state.
        /// </summary>
        /// <param name="wfa">Workflow parameter.</param>
        private void UpdateSampleCurrentState(LwWorkflowWrapper wfa)
        {
            try
            {
                // The workflow identifies the sample only by SAMPNO.
                var properties = new Dictionary<string, object> { { "SAMPNO", this.SampNo } };

                // When the caller supplies no workflow wrapper, a default one for sample workflow
                // arguments is created.
                if (wfa == null)
                    wfa = new LwWorkflowWrapper(new SampleWorkflowArgs());

                // With no SampleNextStatus only the automatic transition runs. Otherwise the
                // manual transition is tried, and if it returns false the automatic one runs
                // instead.
                if (string.IsNullOrEmpty(this.SampleNextStatus))
                    wfa.PerformAutomaticTransition(properties);
                else if (!wfa.PerformManualTransition(properties, this.SampleNextStatus))
                    wfa.PerformAutomaticTransition(properties);
            }
            catch (Exception exp)
            {
                // Workflow failures are logged as WARNING entries and not rethrown.
                LWPlatform.LWErrorHandler.LogErrorToDB(exp, SECURITY_LEVEL.WARNING.ToString(), LOG_TYPE.DATABASE.ToString());
            }
        }

        /// <summary>
        /// Updates colduedate on database.
        /// </summary>
        /// <param name="theConn"></param>
        /// <param name="theTransaction"></param>
        /// <param name="colDueDate">Collection due date.</param>
        public void UpdateCollectionDueDate(Database theConn, DbTransaction theTransaction, DateTime colDueDate)
        {
            // Keeps the old value for the audit entry before the property setter raises a change
            // and marks the sample modified.
            var old = ColDueDate;
            ColDueDate = colDueDate;

            StringBuilder theCommand = new StringBuilder();

            // Runs on the caller's connection and transaction; this method neither opens, commits
            // nor rolls back.
            try
            {
                theCommand.Append("UPDATE SAMPLE SET ");
                // Only COLDUEDATE is written; no other column changes.
                theCommand.Append("COLDUEDATE=" + DbQueryValueConverter.Convert(ColDueDate, uInfo.DatabaseType));
                theCommand.Append("WHERE SAMPNO='" + sampNo + "'");

                Debug.WriteLine($"{GetType().Name} : {theCommand.ToString()}");
                theConn.ExecuteNonQuery(theTransaction, CommandType.Text, CommonFunctions.GetCommandString(theCommand.ToString(), uInfo.DatabaseType));
                if (WriteToAuditLog != null)
                {
                    // Writes a property-level audit entry, keyed by sample number, with the old
                    // and new due dates.
                    WriteToAuditLog(new PropertyAuditLogData
                    {
                        NewValue = ColDueDate,
                        OldValue = old,
                        KeyPropertyValue = sampNo,
                        ObjectType = LWAuditObjectType.Sample,
                        PropertyName = ColDueDateColumnName
                    });
                }
            }
            catch (Exception exp)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, theCommand.ToString());
                // Rethrows so the caller can roll back its own transaction.
                throw exp;
            }
        }

        /// <summary>
        /// Save - Sample Comments.
        /// </summary>
        /// <param name="sampleNo">Sample No.</param>
        /// <param name="theTrans">Transaction.</param>
        private void SaveComments(string sampleNo, DbTransaction theTrans)
        {
            // Comments are always saved as sample comments under the given number, even if they
            // were loaded from a location.
            theComments.Save(ObjectType.Sample, sampleNo, null, theTrans);
        }

        /// <summary>
        /// Exists - Check if sample exists.
        /// </summary>
        /// <param name="sampleNo">Sample number.</param>
        /// <returns>true-sample exists.</returns>
        public bool Exists(string sampleNo)
        {
            string theCommand = string.Empty;
            bool sampleFound = false;

            try
            {
                // Escapes and upper-cases the argument, so this check works for any number and not
                // only for this object's.
                theCommand = "SELECT SAMPNO FROM SAMPLE WHERE SAMPNO='" + CommonFunctions.FixSingleQuotes4SQL(sampleNo.ToUpper(CultureInfo.InvariantCulture)) + "'";

                // Runs outside any transaction on a pooled connection from the Database.
                object res = theConnection.ExecuteScalar(CommandType.Text
                    , CommonFunctions.GetCommandString(theCommand, uInfo.DatabaseType));

                // ExecuteScalar returns null when no row matches, so any non-null result means the
                // sample exists.
                sampleFound = res != null;
            }
            catch (Exception exp)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, theCommand);
                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);
                exceptions.Add(theException);
                throw exp;
            }

            return sampleFound;
        }

        /// <summary>
        /// Checks if sample exists.
        /// </summary>
        /// <returns></returns>
        public bool Exists()
        {
            string theCommand = string.Empty;
            bool sampleFound = false;

            try
            {
                // An empty sample number returns false without querying.
                if (string.IsNullOrEmpty(SampNo))
                {
                    return false;
                }

                // Uses the stored field, which is already quote-fixed and upper-case.
                theCommand = "SELECT SAMPNO FROM SAMPLE WHERE SAMPNO='" + sampNo.ToUpper(CultureInfo.InvariantCulture) + "'";

                object res = theConnection.ExecuteScalar(CommandType.Text
                    , CommonFunctions.GetCommandString(theCommand, uInfo.DatabaseType));

                // True when the query returned a row.
                sampleFound = res != null;
            }
            catch (Exception exp)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref exp, theCommand);
                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);
                exceptions.Add(theException);
                throw exp;
            }

            return sampleFound;
        }

        /// <summary>
        /// Gets distance in miles between lat/long points of collection and expected collection.
        /// </summary>
        /// <returns></returns>
        public double? GetDistanceMiles()
        {
            // Returns null unless all four coordinates are present.
            if (LatitudeExpected == null || LongitudeReal == null || LatitudeReal == null || LongitudeExpected == null)
                return null;
            // Identical points return 0 directly, without any trigonometry.
            if (LatitudeExpected == LatitudeReal && LongitudeExpected == LongitudeReal)
                return 0;

            // Spherical law of cosines: theta is the longitude difference, and the next line
            // computes the cosine of the central angle.
            double theta = LongitudeExpected.Value - LongitudeReal.Value;
            double dist = Math.Sin(Deg2rad(LatitudeExpected.Value)) * Math.Sin(Deg2rad(LatitudeReal.Value)) + Math.Cos(Deg2rad(LatitudeExpected.Value)) * Math.Cos(Deg2rad(LatitudeReal.Value)) * Math.Cos(Deg2rad(theta));
            // Acos gives the central angle in radians. For expected (0, 0) and real (0, 1), the
            // cosine is cos 1°, so the angle is about 0.017453 radians.
            dist = Math.Acos(dist);
            dist = Rad2deg(dist);
            // The angle in degrees is multiplied by 60 and by 1.1515 to give miles. In the
            // example, 1 degree gives 69.09 miles.
            dist = dist * 60 * 1.1515;

            return dist;
        }

        /// <summary>
        /// Gets distance in kilometers between lat/long points of collection and expected collection.
        /// </summary>
        /// <returns></returns>
        public double? GetDistanceKilometers()
        {
            // Builds on GetDistanceMiles, so it also returns null when a coordinate is missing.
            var dist = GetDistanceMiles();
            var factor = 1.609344;
            // 1.609344 kilometres per mile; the 69.09-mile example gives about 111.19 km.
            return dist == null ? null : (double?)(dist * factor);
        }

        private double Deg2rad(double deg)
        {
            // For example, 180 degrees gives π radians.
            return (deg * Math.PI / 180.0);
        }

        private double Rad2deg(double rad)
        {
            // Inverse of Deg2rad; π radians gives 180 degrees.
            return (rad / Math.PI * 180.0);
        }

        /// <summary>
        /// Saves only the analyses whose codes are listed and whose analytes or results changed,
        /// then rewrites the sample header if any were saved, all in one transaction.
        /// </summary>
        public void SaveAnalysisResult(string[] newAnalysisCodeArray)
        {
            bool NeedToUpdateSample = false;

            try
            {
                // Uses its own connection and transaction, shared with UpdateSampleCurrentState's
                // predecessor fields theTransaction and dbCon.
                dbCon = theConnection.CreateConnection();
                dbCon.Open();
                theTransaction = dbCon.BeginTransaction();

                foreach (var acode in newAnalysisCodeArray)
                {
                    // Matches with a case-sensitive Equals and takes the first match. Codes with
                    // no matching analysis are skipped.
                    var asa = this.analyses.FirstOrDefault(p => p.AnalysisCode.Equals(acode));

                    if (asa != null)
                    {
                        // An analysis counts as modified when any of its analytes is flagged.
                        var prop = asa.Analytes.FirstOrDefault(p => p.PropModifiedFlag.Equals(true));

                        if (prop != null)
                            asa.PropModifiedFlag = true;
                        else
                        {
                            // Otherwise each analyte's results are checked, and the first flagged
                            // result marks the analysis and stops the loop.
                            foreach (ComponentAnalyte theAnalyte in asa.Analytes)
                            {
                                var cprop = theAnalyte.Results.FirstOrDefault(p => p.PropModifiedFlag.Equals(true));

                                if (cprop != null)
                                {
                                    asa.PropModifiedFlag = true;
                                    break;
                                }
                            }
                        }

                        // Both the modified flag and IsDirty must be true before an analysis is
                        // written.
                        if (asa.PropModifiedFlag && asa.IsDirty)
                        {
                            asa.Save(sampNo, asa.AnlNumber, theTransaction);
                            // Records that at least one analysis was saved, so the header is
                            // rewritten as well.
                            NeedToUpdateSample = true;
                        }
                    }
                }

                if (NeedToUpdateSample)
                {
                    // Rewrites the header whatever PropModifiedFlag says, and does not clear the
                    // flag afterwards.
                    UpdateSampleHeader(theConnection, theTransaction);
                }

                // With an empty code list, or nothing to save, this commits an empty transaction.
                theTransaction.Commit();
            }
            catch (Exception exp)
            {
                SIMCException theException = new SIMCException(exp, SECURITY_LEVEL.ERROR.ToString()
                    , LOG_TYPE.DATABASE.ToString(), uInfo);

                exceptions.Add(theException);
                // The failure is recorded before the rollback, then rethrown.
                theTransaction.Rollback();
                throw exp;
            }
            finally
            {
                // The connection is closed on both success and failure.
                dbCon.Close();
            }
        }

        /// <summary>
        /// Raises property changed event.
        /// </summary>
        /// <param name="p"></param>
        private void RaisePropertyChanged(string p)
        {
            // The event starts with the built-in handler, so this check fails only if every
            // handler has been removed.
            if (PropertyChanged != null)
            {
                // Passes this object as sender, which the built-in handler casts back to Sample in
                // order to set the modified flag.
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }
        #endregion
    }
}
