using System;
using System.Data;
using System.ComponentModel;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;

using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    /// <summary>
    /// Summary description for ComponentResult.
    /// </summary>
    public class ComponentResult: INotifyPropertyChanged
    {
        #region Private members

        /// <summary>
        /// Private member for UserInfo. 
        /// </summary>
        private readonly UserInfo uInfo;

        /// <summary>
        /// Private member for Database object. 
        /// </summary>
        private readonly Database theConnection;

        /// <summary>
        /// Private member for Results object used within the this class property. 
        /// </summary>
        private string result;

        /// <summary>
        /// Private member for Results object used within the this class property. 
        /// </summary>
        private string result2;

        /// <summary>
        /// Private member for Qualify object used within the this class property. 
        /// </summary>
        private string qualify;

        /// <summary>
        /// Private member for MDL object used within the this class property. 
        /// </summary>
        private string mdl;

        /// <summary>
        /// Private member for Int variable VIOLType object used within the this class property. 
        /// </summary>
        private int violType;

        /// <summary>
        /// Private member for STRING variable VIOLValue object used within the this class property. 
        /// </summary>
        private string violValue;

        /// <summary>
        /// Private member for Date variable VIOLDate object used within the this class property. 
        /// </summary>
        private DateTime violDate;

        /// <summary>
        /// Private member for STRING variable VIOLUser object used within the this class property. 
        /// </summary>
        private string violUser;

        /// <summary>
        /// Private member for Int RLTNumber object used within the this class property. 
        /// </summary>
        private int rltNumber;

        /// <summary>
        /// Private member for DateTime object used within the this class property. 
        /// </summary>
        private DateTime rmodDate;

        /// <summary>
        /// Private member for STRING RModUser object used within the this class property. 
        /// </summary>
        private string rmodUser;

        /// <summary>
        /// Private member for double DILFactor object used within the this class property. 
        /// </summary>
        private double dilFactor;

        /// <summary>
        /// Private member for STRING RawResult object used within the this class property. 
        /// </summary>
        private string rawResult;

        /// <summary>
        /// Private member for STRING StartDate object used within the this class property. 
        /// </summary>
        private DateTime startDate;

        /// <summary>
        /// Private member for STRING EndDate object used within the this class property. 
        /// </summary>
        private DateTime endDate;

        /// <summary>
        /// Private member for STRING Analyst object used within the this class property. 
        /// </summary>
        private string analyst;

        /// <summary>
        /// Private member for STRING PQL object used within the this class property. 
        /// </summary>
        private string pql;

        /// <summary>
        /// Private member for STRING RawMDL object used within the this class property. 
        /// </summary>
        private string rawMDL;

        /// <summary>
        /// Private member for STRING RawPQL object used within the this class property. 
        /// </summary>
        private string rawPQL;

        /// <summary>
        /// Private member for STRING RLTUnit object used within the this class property. 
        /// </summary>
        private string rltUnit;

        /// <summary>
        /// Private member for STRING RLTSource object used within the this class property. 
        /// </summary>
        private string rltSource;

        /// <summary>
        /// Private member for STRING ResultPart object used within the this class property. 
        /// </summary>
        private string resultPart;

        /// <summary>
        /// Private member for int representing Replicate Number. 
        /// </summary>
        private int replNum;

        /// <summary>
        /// Private member for ResultSpec passed in from the ResultSpecs class property.
        /// </summary>
        private ResultSpec resultSpec;

        /// <summary>
        /// Private member for ResultSpecs passed in from the outer class property. 
        /// </summary>
        private ResultSpecs theResultSpecs;

        /// <summary>
        /// Private member for STRING SampNo passed in from the outer class property. 
        /// </summary>
        private string sampleNo;

        /// <summary>
        /// Private member for STRING LocCode passed in from the outer class property. 
        /// </summary>
        private string locCode;

        /// <summary>
        /// Private member for STRING ACode passed in from the outer class property. 
        /// </summary>
        private string aCode;

        /// <summary>
        /// Private member for STRING AnlName passed in from the outer class property. 
        /// </summary>
        private string anlName;


        /// <summary>
        /// Private member for Replicate Results object used within the this class property. 
        /// </summary>
        private ReplicateResults theReplicateResults;

        /// <summary>
        /// Result Checksum.
        /// </summary>
        private string resultChecksum;

        /// <summary>
        /// Load() copies this count into the replicate collection. The NoOfReplicates setter turns
        /// negative values into 0.
        /// </summary>
        [SuppressMessageAttribute("Microsoft.Performance", "CS0169")]
        private int noOFReplicates = 0;

        private int checksumVersion = 0;

        #region Events and propagation

        /// <summary>
        /// True if the property changed.
        /// </summary>
        private bool propModifiedFlag;

        /// <summary>
        /// Represents a change in a property's value on an object.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate(object sender, PropertyChangedEventArgs e)
        {
            // This handler is attached when the object is created and runs for every
            // PropertyChanged raised by the class. It sets PropModifiedFlag, which Save checks.
            // The cast assumes the sender is a ComponentResult; RaisePropertyChanged always passes
            // this.
            ComponentResult componentResult = (sender as ComponentResult);
            //set the propModifiedFlag flag to indicate one property has changed
            componentResult.PropModifiedFlag = true;
        }; 
        #endregion Events and Propagation


        /// <summary>
        /// Comments object
        /// </summary>
        private Comments theComments;      
        #endregion

        #region Public properties

        /// <summary>
        ///  Checkum 
        /// </summary>
        public string ResultChecksum
        {
            get
            { 
                    return CommonFunctions.RemoveSingleQuotesReplace4SQL(resultChecksum);
            }
            set
            {
                // No PropertyChanged is raised, so setting the checksum never marks the result as
                // modified.
                resultChecksum = CommonFunctions.FixSingleQuotes4SQL(value);
            }
        }

        /// <summary>
        /// Calls the RemoveSingleQuotesReplace4SQL function for get, and calls the 
        /// FixSingleQuotes4SQL function with the containing partner value restricted to 14 characters
        /// for set. 
        /// </summary>
        public string Result
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(result);
            }

            set
            {
                // The comparison is against the stored form produced by FixSingleQuotes4SQL, not
                // against what the getter returns.
                if (result != value)
                {
                    value = CommonFunctions.FixSingleQuotes4SQL(value);
                    IsDirty = true;

                    // A value that parses to the same number as the current one leaves IsDirty
                    // false, for example "1.50" replacing "1.5". Any other change, including text
                    // that does not parse, leaves IsDirty true. PropertyChanged is raised in both
                    // cases.
                    double oldValue, newValue;
                    if (double.TryParse(result, out oldValue) && double.TryParse(value, out newValue))
                    {
                        if (oldValue == newValue)
                        {
                            IsDirty = false;
                        }
                    }

                    result = value;
                    // The 14-character limit counts the escaped text. It applies only once ACode
                    // holds a code that does not start with '!'. '!' codes, and results set while
                    // ACode is still empty, keep their full length. For example, a 16-character
                    // value becomes its first 14 characters.
                    if (result.Length > 14 && aCode.Trim() != string.Empty &&
                        !aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("!", StringComparison.Ordinal))
                    {
                        result = result.Substring(0, 14);
                    }

                    RaisePropertyChanged("Result");
                }
            }
        }

        /// <summary>
        /// Calls the RemoveSingleQuotesReplace4SQL function for get, and calls the 
        /// FixSingleQuotes4SQL function with the containing partner value restricted to 14 characters
        /// for set. 
        /// </summary>
        public string Result2
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(result2);
            }

            set
            {
                if (result2 != value)
                {
                    // The dirty rule is the same as for Result: a numerically equal value leaves
                    // IsDirty false.
                    value = CommonFunctions.FixSingleQuotes4SQL(value);
                    IsDirty = true;

                    double oldValue, newValue;
                    if (double.TryParse(result2, out oldValue) && double.TryParse(value, out newValue))
                    {
                        if (oldValue == newValue)
                        {
                            IsDirty = false;
                        }
                    }

                    result2 = value;
                    // Unlike Result, Result2 is always cut to 14 characters, whatever ACode holds.
                    if (result2.Length > 14)
                    {
                        result2 = result2.Substring(0, 14);
                    }

                    RaisePropertyChanged("Result2");
                }
            }
        }

        /// <summary>
        /// Calls the RemoveSingleQuotesReplace4SQL function for get, and calls the 
        /// FixSingleQuotes4SQL function for set. 
        /// </summary>
        public string Qualify
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(qualify);
            }

            set
            {
                if (qualify != value)
                {
                    qualify = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("Qualify");
                }
            }
        }

        /// <summary>
        /// Calls the RemoveSingleQuotesReplace4SQL function for get, and stores the value 
        /// as it is for set. 
        /// </summary>
        public string MDL
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(mdl);
            }

            set
            {
                if (mdl != value)
                {
                    mdl = value;
                    RaisePropertyChanged("MDL");
                }
            }

        }

        /// <summary>
        /// Returns the VIOLType
        /// </summary>
        public int VIOLType
        {
            get
            {
                return violType;
            }

            set
            {
                if (violType != value)
                {
                    violType = value;
                    RaisePropertyChanged("VIOLType");
                }
            }

        }

        /// <summary>
        /// Returns the VIOLValue
        /// </summary>
        public string VIOLValue
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(violValue);
            }

            set
            {
                if (violValue != value)
                {
                    violValue = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("VIOLValue");

                }
            }

        }

        /// <summary>
        /// Returns the VIOLDate
        /// </summary>
        public DateTime VIOLDate
        {
            get
            {
                return violDate;
            }

            set
            {
                if (violDate != value)
                {
                    violDate = value;
                    RaisePropertyChanged("VIOLDate");
                }
            }

        }

        /// <summary>
        /// Returns the VIOLUser
        /// </summary>
        public string VIOLUser
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(violUser);
            }

            set
            {
                if (violUser != value)
                {
                    violUser = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("VIOLUser");
                }
            }

        }

        /// <summary>
        /// Returns the RLTNumber
        /// </summary>
        public int RLTNumber
        {
            get
            {
                return rltNumber;
            }

            set
            {
                if (rltNumber != value)
                {
                    rltNumber = value;
                    RaisePropertyChanged("RLTNumber");
                }

            }

        }

        /// <summary>
        /// Returns the RModDate
        /// </summary>
        public DateTime RModDate
        {
            get
            {
                return rmodDate;
            }

            set
            {
                if (rmodDate != value)
                {
                    rmodDate = value;
                    RaisePropertyChanged("RModDate");
                }
            }

        }

        /// <summary>
        /// Returns the RModUser
        /// </summary>
        public string RModUser
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(rmodUser);
            }

            set
            {
                if (rmodUser != value)
                {
                    rmodUser = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RModUser");
                }
            }

        }

        /// <summary>
        /// Returns the DILFactor
        /// </summary>
        public double DILFactor
        {
            get
            {
                return dilFactor;
            }

            set
            {
                if (dilFactor != value)
                {
                    // Zero is stored as 1, so a DILFACTOR of 0 read from the database loads as 1.
                    // The comparison uses the incoming value, so setting 0 while 1 is stored still
                    // raises PropertyChanged.
                    dilFactor = value == 0 ? 1 : value;
                    RaisePropertyChanged("DILFactor");
                }
            }

        }

        /// <summary>
        /// Returns the RawResult
        /// </summary>
        public string RawResult
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(rawResult);
            }

            set
            {
                if (rawResult != value)
                {
                    rawResult = CommonFunctions.FixSingleQuotes4SQL(value);
                    // RawResult is always cut to 14 characters after escaping.
                    if (rawResult.Length > 14)
                    {
                        rawResult = rawResult.Substring(0, 14);
                    }

                    RaisePropertyChanged("RawResult");
                }
            }

        }

        /// <summary>
        /// Returns the StartDate
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return startDate;
            }

            set
            {
                if (startDate != value)
                {
                    startDate = value;
                    RaisePropertyChanged("StartDate");
                }
            }

        }

        /// <summary>
        /// Returns the EndDate
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                return endDate;
            }

            set
            {
                if (endDate != value)
                {
                    endDate = value;
                    RaisePropertyChanged("EndDate");
                }
            }

        }

        /// <summary>
        /// Returns the Analyst
        /// </summary>
        public string Analyst
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(analyst);
            }

            set
            {
                if (analyst != value)
                {
                    analyst = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("Analyst");

                }
            }

        }

        /// <summary>
        /// Returns the PQL
        /// </summary>
        public string PQL
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(pql);
            }

            set
            {
                if (pql != value)
                {
                    pql = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("PQL");
                }
            }

        }

        /// <summary>
        /// Returns the RawMDL
        /// </summary>
        public string RawMDL
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(rawMDL);
            }

            set
            {
                if (rawMDL != value)
                {
                    rawMDL = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RawMDL");
                }
            }

        }

        /// <summary>
        /// Returns the RawPQL
        /// </summary>
        public string RawPQL
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(rawPQL);
            }

            set
            {
                if (rawPQL != value)
                {
                    rawPQL = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RawPQL");
                }
            }

        }

        /// <summary>
        /// Returns the RLTUnit
        /// </summary>
        public string RLTUnit
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(rltUnit);
            }

            set
            {
                if (rltUnit != value)
                {
                    rltUnit = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RLTUnit");
                }
            }

        }

        /// <summary>
        /// Returns the RLTSource
        /// </summary>
        public string RLTSource
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(rltSource);
            }

            set
            {
                if (rltSource != value)
                {
                    rltSource = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("RLTSource");
                }
            }

        }

        /// <summary>
        /// Get the ResultSpec Object
        /// </summary>
        public ResultSpec ResultSpecifications
        {
            get
            {
                return resultSpec;
            }
            set
            {
                if (resultSpec != value)
                {
                    resultSpec = value;
                    RaisePropertyChanged("ResultSpecifications");
                }
            }
        }

        /// <summary>
        /// Gets and sets the result part.
        /// </summary>
        public string ResultPart
        {
            get
            {
                return resultPart;
            }
            set
            {
                if (resultPart != value)
                {
                    resultPart = value;
                    RaisePropertyChanged("ResultPart");
                }
            }
        }

        /// <summary>
        /// Gets and sets the replicate number.
        /// </summary>
        public int ReplNum
        {
            get
            {
                return replNum;
            }
            set
            {
                if (replNum != value)
                {
                    replNum = value;
                    RaisePropertyChanged("ReplNum");
                }
            }
        }
        /// <summary>
        /// Get and set of the ResultSpecs object
        /// </summary>
        public ResultSpecs TheResultSpecs
        {
            get
            {
                return theResultSpecs;
            }
            set
            {
                if (theResultSpecs != value)
                {
                    theResultSpecs = value;
                    RaisePropertyChanged("TheResultSpecs");
                }
            }
        }

        /// <summary>
        /// Gets and sets the SampleNo. 
        /// </summary>
        public string SampleNo
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(sampleNo);
            }

            set
            {
                if (sampleNo != value)
                {
                    // The value is stored upper-cased. An incoming value with lower-case letters
                    // therefore never equals the stored one and always raises PropertyChanged.
                    sampleNo = CommonFunctions.FixSingleQuotes4SQL(value).
                        ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("SampleNo");
                }
            }
        }

        /// <summary>
        /// Gets and sets the LocCode. 
        /// </summary>
        public string LocCode
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(locCode);
            }

            set
            {
                if (locCode != value)
                {
                    locCode = CommonFunctions.FixSingleQuotes4SQL(value).
                        ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("LocCode");
                }
            }

        }

        /// <summary>
        /// Gets and sets the ACode. 
        /// </summary>
        public string ACode
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(aCode);
            }

            set
            {
                if (aCode != value)
                {
                    // The value is stored upper-cased. The Result setter's length rule and Load()
                    // read this field.
                    aCode = CommonFunctions.FixSingleQuotes4SQL(value).
                        ToUpper(CultureInfo.InvariantCulture);
                    RaisePropertyChanged("ACode");

                }
            }

        }

        /// <summary>
        /// Gets and sets the AnlName. 
        /// </summary>
        public string AnlName
        {
            get
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(anlName);
            }

            set
            {
                if (anlName != value)
                {
                    anlName = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("AnlName");
                }
            }

        }

        /// <summary>
        /// Gets the TheConnection. 
        /// </summary>
        public Database TheConnection
        {
            get
            {
                return theConnection;
            }

        }

        /// <summary>
        ///  Gets the NoOfReplicates. 
        /// </summary>
        public int NoOfReplicates
        {
            get
            {
                return noOFReplicates;
            }

            set
            {
                if (noOFReplicates != value)
                {
                    // Negative counts are stored as 0. Load() copies this count into the replicate
                    // collection.
                    noOFReplicates = value > 0 ? value : 0;
                    RaisePropertyChanged("NoOfReplicates");
                }
            }
        }

        /// <summary>
        /// Gets the TheReplicateResults. 
        /// </summary>
        public ReplicateResults TheReplicateResults
        {
            get
            {
                return theReplicateResults;
            }

            set
            {
                if (theReplicateResults != value)
                {
                    theReplicateResults = value;
                    RaisePropertyChanged("TheReplicateResults");
                }
            }
        }

        /// <summary>
        /// Gets and sets the checksum version. 
        /// </summary>
        public int ChecksumVersion
        {
            get
            {
                return checksumVersion;
            }

            set
            {
                // No PropertyChanged is raised, so setting the version leaves PropModifiedFlag
                // alone. Save replaces this value with the current version number.
                checksumVersion = value;
            }
        }

        /// <summary>
        /// Get and set of a flag to mark the current set of results has changed or not
        /// </summary>
        internal bool PropModifiedFlag
        {

            get { return propModifiedFlag; }
            set { propModifiedFlag = value; }
        }
        
        /// <summary>
        /// Comments for the result.
        /// </summary>
        public Comments TheComments
        {

            get { return theComments; }
            set
            {
                if (theComments != value)
                {
                    theComments = value;
                    RaisePropertyChanged("TheComments");

                }

            }
        }

        /// <summary>
        /// Gets and sets a flag to mark the current set of results has changed or not
        /// </summary>
        public bool IsDirty { get; set; }

        /// <summary>
        /// Calls theLWBusinessLayer.CommonFunctions.RemoveSingleQuotesReplace4SQL function for get, and calls the 
        /// theLWBusinessLayer.CommonFunctions.FixSingleQuotes4SQL function for set.
        /// </summary>
        public string ARef
        {
            get
            {

                return CommonFunctions.RemoveSingleQuotesReplace4SQL(aRef);

            }
            set
            {

                if (value != aRef)
                {
                    aRef = CommonFunctions.FixSingleQuotes4SQL(value);
                    RaisePropertyChanged("ARef");
                }


            }
        }
        private string aRef;
        #endregion

        #region Public constructor

        /// <summary>
        /// Private constructor disables creation of reference to ComponentResult.
        /// </summary>
        private ComponentResult()
        {
        }

        /// <summary>
        /// Public constructor with the class ojbects passed in. Detail specs is loaded when 
        /// data row function is called. 
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <param name="locCode"></param>
        /// <param name="aCode"></param>
        /// <param name="anlName"></param>
        /// <param name="mdl"></param>
        /// <param name="rltNumber"></param>
        /// <param name="pql"></param>
        /// <param name="rltUnit"></param>
        /// <param name="resultPart"></param>
        /// <param name="replNum"></param>
        /// <param name="uInfo"></param>
        /// <param name="theConnection"></param>
        public ComponentResult(string sampleNo, string locCode, string aCode, string anlName,
            string mdl, int rltNumber, string pql, string rltUnit, string resultPart, int replNum,
            UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            // aCode and locCode must not be null. They are upper-cased here and again by their
            // setters.
            ACode = aCode.ToUpperInvariant();
            LocCode = locCode.ToUpperInvariant();
            AnlName = anlName;

            MDL = mdl;
            RLTNumber = rltNumber;
            PQL = pql;
            RLTUnit = rltUnit;

            // The field is set directly, so no change is raised.
            dilFactor = 1;

            // sampleNo goes only to theResultSpecs. This constructor leaves the object's own
            // SampleNo unset.
            theResultSpecs.LocCode = locCode;
            theResultSpecs.ACode = aCode;
            theResultSpecs.AnlName = anlName;
            theResultSpecs.SampleNo = sampleNo;

            //Retrieving AREF
            DataRow[] theDataRows = null;
            // AREF lookup: '$' codes search ANALYTES by code and analyte name and fall back to
            // ANALYSIS when the first match has a blank AREF. Other codes search ANALYSIS and fall
            // back to ANL_LIST.
            if (aCode.StartsWith("$"))
            {
                if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES"))
                {
                    theDataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].
                        Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' AND ANLNAME='"
                       + CommonFunctions.FixSingleQuotes4SQL(anlName) + "'");

                    //Code added to display AREF when analyte analyses are disabled
                    if ((theDataRows.Length != 0) && (string.IsNullOrWhiteSpace(Convert.ToString(theDataRows[0]["AREF"]))))
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYSIS"))
                            theDataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].
                                Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    }
                }
            }
            else
            {
                if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYSIS"))
                {
                    theDataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].
                        Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    //Code added to display AREF when analyte analyses are disabled
                    if ((theDataRows.Length != 0) && (string.IsNullOrWhiteSpace(Convert.ToString(theDataRows[0]["AREF"]))))
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST"))
                            theDataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                              Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' ");
                    }
                }
            }

            if (theDataRows != null && theDataRows.Length != 0)
            {
                // Only the first matching row's AREF is used. With no match, ARef keeps its empty
                // default.
                ARef = theDataRows[0]["AREF"].ToString();
            }

            // The specs load after their four keys are set above.
            theResultSpecs.Load();

            // ResultPart and ReplNum go through their setters and so set PropModifiedFlag. The
            // reset that follows leaves a result built here unmodified.
            ResultPart = resultPart;
            ReplNum = replNum;
            //Initial propModifiedFlag 
            PropModifiedFlag = false;
        }

       /// <summary>
       /// Public constructor with the class ojbects passed in. Detail specs is loaded when 
       /// data row function is called. 
       /// </summary>
       /// <param name="sampleNo"></param>
       /// <param name="locCode"></param>
       /// <param name="aCode"></param>
       /// <param name="anlName"></param>
       /// <param name="uInfo"></param>
       /// <param name="theConnection"></param>
        public ComponentResult(string sampleNo, string locCode, string aCode, string anlName,
            UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {

            // This constructor does not clear PropModifiedFlag at the end, so the setter calls
            // here leave it set. ResultPart stays MEAN_AVG and ReplNum stays 0.
            LocCode = locCode.ToUpperInvariant();
            ACode = aCode.ToUpperInvariant();
            AnlName = anlName;

            dilFactor = 1;

            //Retrieving AREF
            DataRow[] theDataRows = null;
            // This is the same AREF lookup as in the constructor above.
            if (aCode.StartsWith("$"))
            {
                if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES"))
                {
                    theDataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].
                        Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'" + " AND ANLNAME='"
                       + CommonFunctions.FixSingleQuotes4SQL(anlName) + "'");

                    //Code added to display AREF when analyte analyses are disabled
                    if ((theDataRows.Length != 0) && (string.IsNullOrWhiteSpace(Convert.ToString(theDataRows[0]["AREF"]))))
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYSIS"))
                            theDataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].
                                Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    }
                }
            }
            else
            {

                if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYSIS"))
                {
                    theDataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].
                        Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                    //Code added to display AREF when analyte analyses are disabled
                    if ((theDataRows.Length != 0) && (string.IsNullOrWhiteSpace(Convert.ToString(theDataRows[0]["AREF"]))))
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST"))
                            theDataRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                              Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' ");
                    }
                }
            }

            if (theDataRows != null && theDataRows.Length != 0)
            {
                ARef = theDataRows[0]["AREF"].ToString();
            }


            // Here the specs keys are set after the AREF lookup, just before Load. sampleNo again
            // goes only to the specs.
            theResultSpecs.SampleNo = sampleNo;
            theResultSpecs.LocCode = locCode;
            theResultSpecs.ACode = aCode;
            theResultSpecs.AnlName = anlName;
            theResultSpecs.Load();
        }

        /// <summary>
        /// Public constructor with minimum set of class ojbects passed in. 
        /// </summary>
        /// <param name="uInfo"></param>
        /// <param name="theConnection"></param>
        public ComponentResult(UserInfo uInfo, Database theConnection)
        {
            // Every other constructor chains here. Strings start empty rather than null, so the
            // Length, Trim and TryParse calls in the setters and in Save work on a fresh object.
            // uInfo must not be null, because its UserName is read here.
            locCode = string.Empty;
            aCode = string.Empty;
            anlName = string.Empty;

            result = string.Empty;
            result2 = string.Empty;
            qualify = string.Empty;
            mdl = string.Empty;
            violValue = string.Empty;
            // Dates not yet known start at SIMC.minDate. RModDate starts at the current local
            // time.
            violDate = SIMC.minDate;
            violUser = string.Empty;
            rmodDate = DateTime.Now;
            rmodUser = uInfo.UserName;
            rawResult = string.Empty;
            startDate = SIMC.minDate;
            endDate = SIMC.minDate;
            analyst = string.Empty;
            pql = string.Empty;
            rawMDL = string.Empty;
            rawPQL = string.Empty;
            rltUnit = string.Empty;
            rltSource = string.Empty;
            // 1 is the neutral dilution factor. The DILFactor setter also turns 0 into 1.
            dilFactor = 1;

            this.uInfo = uInfo;
            this.theConnection = theConnection;

            // The specs and replicate collections are created here so that the chained
            // constructors can set their keys and load them.
            theResultSpecs = new ResultSpecs(uInfo, theConnection);
            // This goes through the property, which sets PropModifiedFlag. The reset that follows
            // clears it again.
            ResultPart = "MEAN_AVG";

            theReplicateResults = new ReplicateResults(uInfo, theConnection);

            aRef = string.Empty;

            //Initial propModifiedFlag 
            PropModifiedFlag = false;

            // The comments are assigned to the field after the reset, so no change is raised.
            theComments = new Comments(uInfo, theConnection);
        }
        #endregion 

        #region Construtor sets

        /// <summary>
        /// Public constructor with properites passed in. 
        /// </summary>
        /// <param name="result"></param>
        /// <param name="result2"></param>
        /// <param name="qualify"></param>
        /// <param name="mdl"></param>
        /// <param name="violType"></param>
        /// <param name="violValue"></param>
        /// <param name="violDate"></param>
        /// <param name="violUser"></param>
        /// <param name="rltNumber"></param>
        /// <param name="rmodDate"></param>
        /// <param name="rmodUser"></param>
        /// <param name="dilFactor"></param>
        /// <param name="rawResult"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="analyst"></param>
        /// <param name="pql"></param>
        /// <param name="rawMDL"></param>
        /// <param name="rawPQL"></param>
        /// <param name="rltUnit"></param>
        /// <param name="rltSource"></param>
        /// <param name="resultPart"></param>
        /// <param name="resultSpecs"></param>
        /// <param name="uInfo"></param>
        /// <param name="theConnection"></param>
        public ComponentResult(string result, string result2, string qualify, string mdl, 
            int violType, string violValue, DateTime violDate, string violUser, int rltNumber, 
            DateTime rmodDate, string rmodUser, double dilFactor, string rawResult, DateTime startDate, 
            DateTime endDate, string analyst, string pql, string rawMDL, string rawPQL, string rltUnit, 
            string rltSource, string resultPart, ResultSpecs resultSpecs, 
            UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            // Every value goes through its setter, so PropModifiedFlag ends set and the escaping,
            // 14-character cuts and the 0-to-1 rule apply. ACode is still empty here, so Result is
            // not cut while Result2 and RawResult are. A non-empty result sets IsDirty, because
            // the empty starting value never parses as a number.
            Result = result;
            Result2 = result2;
            Qualify = qualify;
            MDL = mdl;
            VIOLType = violType;
            VIOLValue = violValue;
            VIOLDate = violDate;
            VIOLUser = violUser;
            RLTNumber = rltNumber;
            RModDate = rmodDate;
            RModUser = rmodUser;
            DILFactor = dilFactor;
            RawResult = rawResult;
            StartDate = startDate;
            EndDate = endDate;
            Analyst = analyst;
            PQL = pql;
            RawMDL = rawMDL;
            RawPQL = rawPQL;
            RLTUnit = rltUnit;
            RLTSource = rltSource;
            // This replaces the specs created by the base constructor with the caller's instance.
            TheResultSpecs = resultSpecs;
            ResultPart = resultPart;
        }

        /// <summary>
        /// Public constructor with properites passed in. 
        /// </summary>
        /// <param name="result"></param>
        /// <param name="result2"></param>
        /// <param name="qualify"></param>
        /// <param name="mdl"></param>
        /// <param name="violType"></param>
        /// <param name="violValue"></param>
        /// <param name="violDate"></param>
        /// <param name="violUser"></param>
        /// <param name="rltNumber"></param>
        /// <param name="rmodDate"></param>
        /// <param name="rmodUser"></param>
        /// <param name="dilFactor"></param>
        /// <param name="rawResult"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="analyst"></param>
        /// <param name="pql"></param>
        /// <param name="rawMDL"></param>
        /// <param name="rawPQL"></param>
        /// <param name="rltUnit"></param>
        /// <param name="rltSource"></param>
        /// <param name="resultPart"></param>
        /// <param name="replNum"></param>
        /// <param name="resultSpecs"></param>
        /// <param name="uInfo"></param>
        /// <param name="theConnection"></param>
        public ComponentResult(string result, string result2, string qualify, string mdl,
            int violType, string violValue, DateTime violDate, string violUser, int rltNumber,
            DateTime rmodDate, string rmodUser, double dilFactor, string rawResult, DateTime startDate,
            DateTime endDate, string analyst, string pql, string rawMDL, string rawPQL, string rltUnit,
            string rltSource, string resultPart, int replNum, ResultSpecs resultSpecs,
            UserInfo uInfo, Database theConnection)
            : this(uInfo, theConnection)
        {
            // Same as the constructor above, with ReplNum also set through its setter.
            Result = result;
            Result2 = result2;
            Qualify = qualify;
            MDL = mdl;
            VIOLType = violType;
            VIOLValue = violValue;
            VIOLDate = violDate;
            VIOLUser = violUser;
            RLTNumber = rltNumber;
            RModDate = rmodDate;
            RModUser = rmodUser;
            DILFactor = dilFactor;
            RawResult = rawResult;
            StartDate = startDate;
            EndDate = endDate;
            Analyst = analyst;
            PQL = pql;
            RawMDL = rawMDL;
            RawPQL = rawPQL;
            RLTUnit = rltUnit;
            RLTSource = rltSource;
            TheResultSpecs = resultSpecs;
            ResultPart = resultPart;
            ReplNum = replNum;
        } 
        #endregion
        
        #region IInDataRow Members

        /// <summary>
        /// Loads the replicate results for the analysis code and analyte of this component result.
        /// </summary>
        internal void Load()
        {
            try
            {
                // '!' codes have no replicate results. For other codes, the replicate count and
                // RLT number are pushed into the collection before its Load call.
                if (!aCode.ToUpperInvariant().StartsWith("!", StringComparison.OrdinalIgnoreCase))
                {
                    theReplicateResults.NoOfReplicates = noOFReplicates;
                    theReplicateResults.RltNum = rltNumber;
                    theReplicateResults.Load(aCode, anlName);
                }
            }
            catch
            {

                throw;
            }
        }

        /// <summary>
        /// Gets the data rows from the data store for the component result with the parent object values 
        /// passed-in sampleNo, aCode, anlName, resultPart, and replNum. 
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <param name="aCode"></param>
        /// <param name="anlName"></param>
        /// <param name="resultPart"></param>
        /// <param name="replNum"></param>
        internal void Load(string sampleNo, string aCode, string anlName, string resultPart, int replNum)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {

                // '!' codes are read from NTRLTS, which holds only SAMPNO, ACODE, NTRESULT and the
                // checksum. All other codes read a RESULT row.
                if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("!", StringComparison.Ordinal))
                {
                    // When SIMC.UseSIMCForCalculation is set, '!' codes are not read from NTRLTS
                    // here. Result and the checksum keep their current values.
                    if (!SIMC.UseSIMCForCalculation)
                    {
                        DataRow[] theDataRows = SIMCDataRepository.Instance().
                            TheSIMCDataStore.Tables["NTRLTS"].Select("SAMPNO='"
                            + sampleNo.ToUpper(CultureInfo.InvariantCulture) +
                            "' AND ACODE='" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");

                        if (theDataRows.Length != 0)
                        {
                            // Result goes through its setter, which raises PropertyChanged and
                            // sets IsDirty. Clearing IsDirty straight after keeps the loaded value
                            // from being saved back unless it changes again.
                            Result = theDataRows[0]["NTRESULT"].ToString();
                            IsDirty = false;

                            // A DBNull checksum becomes an empty string and a DBNull version
                            // becomes 0. Neither setter raises PropertyChanged.
                            ResultChecksum = theDataRows[0]["RESULTCHECKSUM"] != null && theDataRows[0]["RESULTCHECKSUM"] != DBNull.Value ? theDataRows[0]["RESULTCHECKSUM"].ToString() : string.Empty;
                            ChecksumVersion = theDataRows[0]["CHECKSUMVERSION"] != null && theDataRows[0]["CHECKSUMVERSION"] != DBNull.Value ? Convert.ToInt32(theDataRows[0]["CHECKSUMVERSION"]) : 0;
                        }
                    }
                }

                else
                {
                    //Retrieving AREF
                    DataRow[] theRows = null;
                    // This is the same AREF lookup as in the constructors. '$' codes search
                    // ANALYTES by code and analyte name, and fall back to ANALYSIS when the first
                    // match has a blank AREF. Other codes search ANALYSIS and fall back to
                    // ANL_LIST. A missing first table leaves ARef unchanged. A missing fallback
                    // table keeps the blank first match, so ARef becomes blank.
                    if (aCode.StartsWith("$"))
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYTES"))
                        {
                            theRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYTES"].
                                Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' AND ANLNAME='"
                               + CommonFunctions.FixSingleQuotes4SQL(anlName) + "'");

                            //Code added to display AREF when analyte analyses are disabled
                            if ((theRows.Length != 0) && (string.IsNullOrWhiteSpace(Convert.ToString(theRows[0]["AREF"]))))
                            {
                                if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYSIS"))
                                    theRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].
                                        Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                            }
                        }
                    }
                    else
                    {
                        if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANALYSIS"))
                        {
                            theRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANALYSIS"].
                                Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                            //Code added to display AREF when analyte analyses are disabled
                            if ((theRows.Length != 0) && (string.IsNullOrWhiteSpace(Convert.ToString(theRows[0]["AREF"]))))
                            {
                                if (SIMCDataRepository.Instance().TheSIMCDataStore.Tables.Contains("ANL_LIST"))
                                    theRows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].
                                      Select("ACODE = '" + aCode.ToUpper(CultureInfo.InvariantCulture) + "' ");
                            }
                        }
                    }
                    if (theRows != null && theRows.Length != 0)
                    {
                        ARef = theRows[0]["AREF"].ToString();
                    }

                    // REPLNUM is compared as text, for example '2'. ANALYTE and RESULTPART are
                    // compared as given, while SAMPNO and ACODE are upper-cased.
                    DataRow[] theDataRows = SIMCDataRepository.Instance().TheSIMCDataStore.
                        Tables["RESULT"].Select("SAMPNO='" +
                        sampleNo.ToUpper(CultureInfo.InvariantCulture) +
                        "' AND ACODE='" + aCode.ToUpper(CultureInfo.InvariantCulture) +
                        "' AND ANALYTE='" + anlName + "' AND RESULTPART = '" + resultPart + "' AND REPLNUM = '" + replNum.ToString() + "'");

                    // With no matching row, only ARef changes.
                    if (theDataRows.Length != 0)
                    {
                        Result = theDataRows[0]["RESULT"].ToString();
                        // Only this assignment is followed by a reset. Result2, set next, sets
                        // IsDirty again whenever the loaded RESULT2 differs from the current text,
                        // for example "ND" replacing an empty string. Text that parses to the same
                        // number, such as "5" over "5.0", leaves IsDirty false.
                        IsDirty = false;
                        Result2 = theDataRows[0]["RESULT2"].ToString();
                        Qualify = theDataRows[0]["QUALIFY"].ToString();
                        MDL = theDataRows[0]["MDL"].ToString();

                        // An empty or DBNull VIOLTYPE keeps the current value. Any other text must
                        // parse as an integer, or int.Parse throws.
                        if (!string.IsNullOrEmpty(Convert.ToString(theDataRows[0]["VIOLTYPE"])))
                        {
                            VIOLType = int.Parse(Convert.ToString(theDataRows[0]["VIOLTYPE"]));
                        }
                        VIOLValue = theDataRows[0]["VIOLVALUE"].ToString();

                        DateTime d;
                        // A date that does not parse keeps its current value, and DBNull counts as
                        // not parsing because it converts to an empty string. After construction
                        // that value is SIMC.minDate for the violation, start and end dates, and
                        // the construction time for RModDate.
                        if (DateTime.TryParse(theDataRows[0]["VIOLDATE"].ToString(), out d))
                        {
                            VIOLDate = DateTime.Parse(theDataRows[0]["VIOLDATE"].ToString(), CultureInfo.CurrentCulture);
                        }

                        // User names are upper-cased with the current culture here but with the
                        // invariant culture when saved.
                        VIOLUser = theDataRows[0]["VIOLUSER"].ToString().ToUpper(CultureInfo.CurrentCulture);
                        // RLTNUM has no empty check, and neither does DILFACTOR below. A DBNull or
                        // non-numeric value throws and aborts the load, leaving the fields above
                        // already changed.
                        RLTNumber = int.Parse(theDataRows[0]["RLTNUM"].ToString());
                        if (DateTime.TryParse(theDataRows[0]["RMODDATE"].ToString(), out d))
                        {
                            RModDate = DateTime.Parse(theDataRows[0]["RMODDATE"].ToString(), CultureInfo.CurrentCulture);
                        }
                        RModUser = theDataRows[0]["RMODUSER"].ToString().ToUpper(CultureInfo.CurrentCulture);
                        // DILFACTOR is parsed with the current culture, and a stored 0 becomes 1
                        // through the setter.
                        DILFactor = double.Parse(theDataRows[0]["DILFACTOR"].ToString(), CultureInfo.CurrentCulture);
                        PQL = theDataRows[0]["PQL"].ToString();
                        Analyst = theDataRows[0]["ANALYST"].ToString();
                        RawMDL = theDataRows[0]["RAWMDL"].ToString();
                        ResultPart = theDataRows[0]["RESULTPART"].ToString();
                        // ReplNum now holds the row's value, and the comment loads below use it.
                        ReplNum = Convert.ToInt32(theDataRows[0]["REPLNUM"].ToString());
                        RawPQL = theDataRows[0]["RAWPQL"].ToString();
                        RLTUnit = theDataRows[0]["RLTUNIT"].ToString();
                        RLTSource = theDataRows[0]["RLTSOURCE"].ToString();
                        RawResult = theDataRows[0]["RAWRESULT"].ToString();

                        if (DateTime.TryParse(theDataRows[0]["STARTDATE"].ToString(), out d))
                        {
                            StartDate = DateTime.Parse(theDataRows[0]["STARTDATE"].ToString(), CultureInfo.CurrentCulture);
                        }
                        if (DateTime.TryParse(theDataRows[0]["ENDDATE"].ToString(), out d))
                        {
                            EndDate = DateTime.Parse(theDataRows[0]["ENDDATE"].ToString(), CultureInfo.CurrentCulture);
                        }

                        //v2.1
                        ResultChecksum = theDataRows[0]["RESULTCHECKSUM"] != null && theDataRows[0]["RESULTCHECKSUM"] != DBNull.Value ? theDataRows[0]["RESULTCHECKSUM"].ToString() : string.Empty;
                        ChecksumVersion = theDataRows[0]["CHECKSUMVERSION"] != null && theDataRows[0]["CHECKSUMVERSION"] != DBNull.Value ? Convert.ToInt32(theDataRows[0]["CHECKSUMVERSION"]) : 0;

                        // A non-empty AREF on the result row overrides the one found in the lookup
                        // tables.
                        if (theDataRows[0].Table.Columns.Contains("AREF") && !string.IsNullOrEmpty(Convert.ToString(theDataRows[0]["AREF"]))) ARef = theDataRows[0]["AREF"].ToString();

                        // A '$' code with replicate 0 loads analyte comments. Every other case
                        // loads replicate comments.
                        if (aCode.StartsWith("$") && replNum == 0)
                        {
                            //Get Comments 
                            GetAnalyteComments(sampleNo, aCode, anlName);
                        }
                        else if (aCode.StartsWith("$") && replNum > 0)
                        {
                            GetReplicateComments(sampleNo, aCode, anlName, ReplNum);
                        }
                        else
                        {
                            GetReplicateComments(sampleNo, aCode, anlName, ReplNum);

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, LWBusinessLayer.CommonFunctions.GetCommandString(strSQL.ToString(),uInfo.DatabaseType));
                throw;
            }
        }
        #endregion

        #region IDBModify Members

        /// <summary>
        /// Calls the DB. to add a component result with the parent object values passed in 
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <param name="aCode"></param>
        /// <param name="analyte"></param>
        /// <param name="theTrans"></param>
        internal void Save(string sampleNo, string aCode, string analyte, DbTransaction theTrans)
        {
            string checksum = string.Empty;
            StringBuilder sql = new StringBuilder();
            // The version is taken from SIMC.curretChecksumVersionNumber on every call. A version
            // read by Load is therefore replaced before any checksum is built. The same number is
            // passed to GenerateChecksum and written to CHECKSUMVERSION.
            checksumVersion = SIMC.curretChecksumVersionNumber;

            try
            {
                // With no connection nothing is written, neither the row, comments nor specs, and
                // no error is raised.
                if (theConnection != null)
                {
                    if (aCode.ToUpper(CultureInfo.InvariantCulture).StartsWith("!", StringComparison.Ordinal))
                    {
                        // A row is rewritten only when both flags are set. PropModifiedFlag is
                        // raised by any setter that calls RaisePropertyChanged, through the
                        // handler that PropertyChanged starts with. Within this class IsDirty is
                        // raised only by the Result and Result2 setters. A change to Analyst alone
                        // therefore writes nothing unless a caller also sets IsDirty.
                        if (PropModifiedFlag && IsDirty)
                        {
                            Object[,] checkSumHashTable = new object[,]
                            {
                                {"SAMPNO", "STRING", sampleNo.ToUpper(CultureInfo.InvariantCulture)},
							    {"ACODE", "STRING", aCode.ToUpper(CultureInfo.InvariantCulture)},
							    {"NTRESULT", "STRING", result}
                            };

                             // The checksum for '!' codes covers SAMPNO, ACODE and NTRESULT only.
                             // The keys are upper-cased exactly as they are bound below.
                             checksum = CommonFunctions.GenerateChecksum(checkSumHashTable, "NTRLTS", checksumVersion);

                            sql.Length = 0;
                            sql.Append("DELETE FROM NTRLTS WHERE ");
                            sql.Append("SAMPNO=? ");
                            sql.Append("AND ACODE=?");
                            //v2.1
                            DbCommand deleteCommand = theConnection.GetSqlStringCommand(
                                LWBusinessLayer.CommonFunctions.GetCommandString(sql.ToString(), uInfo.DatabaseType));
                            AddParameter(deleteCommand, sampleNo.ToUpper(CultureInfo.InvariantCulture));
                            AddParameter(deleteCommand, aCode.ToUpper(CultureInfo.InvariantCulture));
                            // The delete and the insert replace the row for this sample and code,
                            // and both run on theTrans. A failure between them leaves no row
                            // unless the caller rolls the transaction back.
                            theConnection.ExecuteNonQuery(deleteCommand, theTrans);

                            sql.Length = 0;
                            // hSec and CHECKSUMVERSION are inlined as quoted literals, and
                            // RMODDATE takes the server's current UTC time rather than rmodDate.
                            // That leaves five placeholders, bound in this order: SAMPNO, ACODE,
                            // RESULTCHECKSUM, NTRESULT and AREF.
                            sql.Append("INSERT INTO NTRLTS (SAMPNO,ACODE,RESULTCHECKSUM,NTRESULT,hSec,CHECKSUMVERSION, AREF, RMODDATE) VALUES ");
                            sql.Append("(?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("'" + uInfo.HSec.ToString() + "',");
                            sql.Append("'" + checksumVersion.ToString() + "',");
                            sql.Append("?,");
                            sql.Append(LWBusinessLayer.CommonFunctions.QueryDateTimeServerUtcNow(uInfo.DatabaseType));
                            sql.Append(")");

                            DbCommand dbCommand = theConnection.GetSqlStringCommand(
								LWBusinessLayer.CommonFunctions.GetCommandString(sql.ToString(), uInfo.DatabaseType));
                            AddParameter(dbCommand, sampleNo.ToUpper(CultureInfo.InvariantCulture));
                            AddParameter(dbCommand, aCode.ToUpper(CultureInfo.InvariantCulture));
                            AddParameter(dbCommand, checksum);
                            var parm = new System.Data.OleDb.OleDbParameter()
                            {
                                Value = result
                            };
                            dbCommand.Parameters.Add(parm);
                            AddParameter(dbCommand, ARef);
                            //v2.1
                            theConnection.ExecuteNonQuery(dbCommand, theTrans);

                            //Rest the flag to false after congifuration data has been saved to avoid duplicates
                            PropModifiedFlag = false;

                            //Analyte comments are not applicable for !-Codes.
                        }
                    }
                    else
                    {
                        // The same two-flag rule applies here. Only PropModifiedFlag is cleared
                        // after the write; IsDirty keeps its value, so any later setter call makes
                        // the next Save write the row again.
                        if (PropModifiedFlag && IsDirty)
                        {
                            // Only these twelve columns enter the checksum. VIOLDATE, VIOLUSER,
                            // RLTNUM, DILFACTOR, RAWRESULT, the start and end dates, ANALYST,
                            // RESULTPART, REPLNUM and AREF can differ without changing it.
                            // RMODDATE is hashed as whole seconds, so a time of 14:07:09.812 is
                            // hashed as 14:07:09.
                            Object[,] checkSumHashTable = new object[,]
							{
							    {"SAMPNO", "STRING", sampleNo.ToUpper(CultureInfo.InvariantCulture)},
							    {"ACODE", "STRING", aCode.ToUpper(CultureInfo.InvariantCulture)},
							    {"ANALYTE", "STRING", analyte},
                                {"RESULT", "STRING", result},
							    {"RESULT2", "STRING", result2},
							    {"QUALIFY", "STRING", qualify},
							    {"MDL", "STRING", mdl},
							    {"VIOLTYPE", "NUMBER", violType},
							    {"VIOLVALUE", "STRING", violValue},
							    {"RMODDATE", "DATETIME", rmodDate.ToString("MMM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture)},
							    {"RMODUSER", "STRING", rmodUser.ToUpper(CultureInfo.InvariantCulture)},
							    {"PQL", "STRING", pql}
							};

                            checksum = CommonFunctions.GenerateChecksum(checkSumHashTable, "RESULT", checksumVersion);

                            sql.Length = 0;

                            // For '$' codes the delete also matches the analyte, with both sides
                            // upper-cased. For other codes it removes every row for the sample,
                            // code, result part and replicate, whatever its analyte. REPLNUM is
                            // inlined as quoted text in both forms.
                            if (aCode.StartsWith("$"))
                            {
                                sql.Append("DELETE FROM RESULT WHERE ");
                                sql.Append("SAMPNO=? AND ");
                                sql.Append("ACODE=? AND ");
                                sql.Append("UPPER(ANALYTE)=? AND RESULTPART = ? AND REPLNUM = '" + replNum.ToString() + "'");
                            }
                            else
                            {
                                sql.Append("DELETE FROM RESULT WHERE ");
                                sql.Append("SAMPNO=? AND ");
                                sql.Append("ACODE=? AND ");
                                sql.Append("RESULTPART = ? AND REPLNUM = '" + replNum.ToString() + "' ");
                            }

                            //v2.1
                            DbCommand deleteCommand = theConnection.GetSqlStringCommand(
                                LWBusinessLayer.CommonFunctions.GetCommandString(sql.ToString(), uInfo.DatabaseType));
                            AddParameter(deleteCommand, sampleNo.ToUpperInvariant());
                            AddParameter(deleteCommand, aCode.ToUpperInvariant());
                            // Only the '$' form of the delete has the analyte placeholder, so that
                            // parameter is added only here. The call order must match the text
                            // built above.
                            if (aCode.StartsWith("$"))
                            {
                                AddParameter(deleteCommand, analyte.ToUpperInvariant());
                            }
                            AddParameter(deleteCommand, resultPart);
                            theConnection.ExecuteNonQuery(deleteCommand, theTrans);

                            sql.Length = 0;
                            sql.Append("INSERT INTO RESULT(SAMPNO,ACODE,ANALYTE,RESULT,");
                            sql.Append("RESULT2,QUALIFY,MDL,VIOLTYPE,VIOLVALUE,VIOLDATE,VIOLUSER,");
                            sql.Append("RLTNUM,RMODDATE,RMODUSER,DILFACTOR,RAWRESULT,STARTDATE,ENDDATE,");
                            sql.Append("ANALYST,hSec,PQL,RAWMDL,RAWPQL,RLTUNIT,RLTSOURCE,RESULTPART,REPLNUM,RESULTCHECKSUM,CHECKSUMVERSION, AREF) ");
                            sql.Append(" VALUES(?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            
                            //Trim mdl to ensure length is not > 14
                            if (mdl.Length > 14)
                                mdl = mdl.Substring(0,14);

                            // MDL placeholder. The 14-character cut above is stored in the field
                            // itself, so MDL returns the shortened text after such a save.
                            sql.Append("?,");

                            // The values written straight into the SQL text take no parameter.
                            // These are VIOLTYPE, VIOLDATE, RLTNUM, RMODDATE, DILFACTOR,
                            // STARTDATE, ENDDATE, hSec, REPLNUM and CHECKSUMVERSION. Only the '?'
                            // placeholders are bound below.
                            sql.Append("'" + violType.ToString() + "',");
                            sql.Append("?,");
                            sql.Append(LWBusinessLayer.CommonFunctions.QueryDateTime(violDate, uInfo.DatabaseType) + ",");
                            sql.Append("?,");
                            sql.Append("'" + rltNumber.ToString() + "',");
                            // RMODDATE goes through the same whole-second text that was hashed,
                            // then is parsed back, so the stored date matches the checksum input.
                            // For example, 14:07:09.812 is written as 14:07:09.
                            sql.Append("" + LWBusinessLayer.CommonFunctions
                                .QueryDateTime(DateTime.Parse(rmodDate.ToString("MMM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture),
								uInfo.DatabaseType) + ",");
                            sql.Append("?,");
                            // The invariant culture keeps '.' as the decimal separator whatever
                            // the locale, so 2.5 is written as '2.5' rather than '2,5'.
                            sql.Append("'" + DILFactor.ToString(CultureInfo.InvariantCulture) + "',");
                            sql.Append("?,");
                            sql.Append("" + LWBusinessLayer.CommonFunctions.QueryDateTime(startDate, 
                                uInfo.DatabaseType) + ",");
                            sql.Append("" + LWBusinessLayer.CommonFunctions.QueryDateTime(endDate, 
                                uInfo.DatabaseType) + ",");
                            sql.Append("?,");
                            sql.Append("'" + uInfo.HSec.ToString() + "',");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("?,");
                            sql.Append("'" + replNum.ToString() + "',");
                            //v2.1
                            sql.Append("?,");
                            sql.Append("'" + checksumVersion.ToString() + "',");
                            sql.Append("?)");

                            DbCommand insertCommand = theConnection.GetSqlStringCommand(
                                LWBusinessLayer.CommonFunctions.GetCommandString(sql.ToString(), uInfo.DatabaseType));
                            // OLE DB binds '?' by position. These twenty calls follow the
                            // placeholder order: SAMPNO, ACODE, ANALYTE, RESULT, RESULT2, QUALIFY,
                            // MDL, VIOLVALUE, VIOLUSER, RMODUSER, RAWRESULT, ANALYST, PQL, RAWMDL,
                            // RAWPQL, RLTUNIT, RLTSOURCE, RESULTPART, RESULTCHECKSUM, AREF. Adding
                            // or moving one call shifts every later value into the wrong column.
                            AddParameter(insertCommand, sampleNo.ToUpper(CultureInfo.InvariantCulture));
                            AddParameter(insertCommand, aCode.ToUpper(CultureInfo.InvariantCulture));
                            AddParameter(insertCommand, analyte);
                            AddParameter(insertCommand, Result);
                            AddParameter(insertCommand, Result2);
                            AddParameter(insertCommand, Qualify);
                            AddParameter(insertCommand, mdl);
                            AddParameter(insertCommand, VIOLValue);
                            AddParameter(insertCommand, VIOLUser.ToUpper(CultureInfo.InvariantCulture));
                            AddParameter(insertCommand, RModUser.ToUpper(CultureInfo.InvariantCulture));
                            AddParameter(insertCommand, RawResult);
                            AddParameter(insertCommand, Analyst.ToUpperInvariant());
                            AddParameter(insertCommand, PQL);
                            AddParameter(insertCommand, RawMDL);
                            AddParameter(insertCommand, RawPQL);
                            AddParameter(insertCommand, RLTUnit);
                            AddParameter(insertCommand, RLTSource);
                            AddParameter(insertCommand, resultPart.ToUpperInvariant());
                            AddParameter(insertCommand, checksum);
                            AddParameter(insertCommand, ARef);
                            theConnection.ExecuteNonQuery(insertCommand, theTrans);

                            // Comments follow the same split as in Load. A '$' code with replicate
                            // 0 saves analyte comments; every other case saves replicate comments
                            // for replNum.
                            if (aCode.StartsWith("$") && replNum == 0)
                            {
                                //Save Comments 
                                SaveAnalyteComments(sampleNo, aCode, analyte, theTrans);
                            }
                            else if (aCode.StartsWith("$") && replNum > 0)
                            {
                                SaveReplicateComments(sampleNo, aCode, analyte, replNum, theTrans);
                            }
                            else
                            {
                                SaveReplicateComments(sampleNo, aCode, analyte, replNum, theTrans);

                            }

                            //Rest the flag to false after congifuration data has been saved to avoid duplicates
                            PropModifiedFlag = false;
                        }

                        // Specs are saved on every call for codes not starting with '!' whenever
                        // SIMC.SaveSampSpecs is set, even when the result row was not rewritten.
                        // '!' codes never save specs here.
                        if (SIMC.SaveSampSpecs)
                            theResultSpecs.Save(sampleNo, aCode, analyte, theTrans);
                    }
                }

            }
            catch (Exception ex)
            {
                // Attaches the most recently built SQL text to the exception. The bare throw keeps
                // the original stack trace.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, LWBusinessLayer.CommonFunctions.GetCommandString(sql.ToString(), uInfo.DatabaseType));
                throw;
            }
        }
        #endregion

        #region Comment related
        /// <summary>
        /// Gets the replicatecomments.
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <param name="aCode"></param>
        /// <param name="analyteName"></param>
        /// <param name="replicateNumber"></param>
        internal void GetReplicateComments(string sampleNo, string aCode, string analyteName, int replicateNumber)
        {
            try
            {
                theComments.Load(ObjectType.Replicate, sampleNo, aCode, analyteName, replicateNumber);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Save the Replicate comment.
        ///  </summary>
        /// <param name="sampleNo"></param>
        /// <param name="aCode"></param>
        /// <param name="analyteName"></param>
        /// <param name="replicateNumber"></param>
        /// <param name="theTrans"></param>
        internal void SaveReplicateComments(string sampleNo, string aCode, 
            string analyteName, int replicateNumber, DbTransaction theTrans)
        {
            try
            {
                theComments.Save(ObjectType.Replicate, sampleNo, aCode, analyteName, replicateNumber, theTrans);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the AnalyteComments.
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <param name="aCode"></param>
        /// <param name="analyteName"></param>
        internal void GetAnalyteComments(string sampleNo, string aCode, string analyteName)
        {
            try
            {
                // Analyte comments are keyed with replicate number 0.
                theComments.Load(ObjectType.Analyte, sampleNo, aCode, analyteName, 0);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Save the analyte comment.
        /// </summary>
        /// <param name="sampleNo"></param>
        /// <param name="aCode"></param>
        /// <param name="analyteName"></param>
        /// <param name="theTrans"></param>
        internal void SaveAnalyteComments(string sampleNo, string aCode, 
            string analyteName, DbTransaction theTrans)
        {
            try
            {
                // Analyte comments are saved with replicate number 0, matching how they are
                // loaded.
                theComments.Save(ObjectType.Analyte, sampleNo, aCode, analyteName, 0, theTrans);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Adds a positional parameter with the given value to the command.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="value"></param>
        private static void AddParameter(DbCommand command, object value)
        {
            // A null value is sent as DBNull.Value so the column receives NULL. The parameter has
            // no name because OLE DB binds '?' by position.
            command.Parameters.Add(new System.Data.OleDb.OleDbParameter()
            {
                Value = value ?? (object)DBNull.Value
            });
        }

        /// <summary>
        /// Raises Property changed for a particular property.
        /// </summary>
        /// <param name="p"></param>
        private void RaisePropertyChanged(string p)
        {
            // The event starts with a handler attached, so this check passes and every call marks
            // the result as modified.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(p));
            }
        }
    }
} 
