namespace LWSIMCServer
{
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System;
    using System.Data.Common;

    #region " class PSSchedule"

    /// <summary>
    /// A class to represent a priority schedule.
    /// </summary>
    [Serializable()]
    internal class PSSchedule
    {
        #region "class level variables"

        /// <summary>
        /// A connection object of class "Database"
        /// </summary>
        private readonly Database theConnection;

        /// <summary>
        /// An instance of "UserInfo" class containing current user related information
        /// </summary>
        private readonly UserInfo uInfo;

        /// <summary>
        /// Set once in the constructor from the system manager settings, so the property below has
        /// no setter.
        /// </summary>
        private readonly int loginPriority;
        /// <summary>
        /// The public constructor sets it to the default initial status read from the settings,
        /// which defaultInitialStatus keeps.
        /// </summary>
        private string loginInitialStatus;
        private readonly string defaultInitialStatus;
        private string loginDept;
        private string locCode;
        private string locDescr;
        private string locOwner;
        private string sampNo;
        private int noOfLabels;
        private DateTime reqTime;
        private DateTime colOKTime;
        private DateTime colTime;
        private DateTime subTime;
        private string psAnalyses;
        private string psAnalyses2;
        private string comments;
        private string parentID;
        /// <summary>
        /// The three flags are stored as 0/1 integers and exposed as bool; any value other than 1
        /// reads as false.
        /// </summary>
        private int isPaused;
        private int isDisabled;
        private int isOKToCollect;
        /// <summary>
        /// Only a stored value, copied through the HSec property without checks.
        /// </summary>
        private int hSec;
        #endregion

        #region "public properties"
        /// <summary>
        /// A readonly property to get the value of login priority
        /// </summary>
        public int LoginPriority
        {
            get { return this.loginPriority; }
        }

        /// <summary>
        /// A read write property to manipulate the value of initial status
        /// </summary>
        public string LoginInitialStatus
        {
            get { return loginInitialStatus; }
            set { loginInitialStatus = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of login dept
        /// </summary>
        public string LoginDept
        {
            get { return loginDept; }
            set { loginDept = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of location code
        /// </summary>
        public string LocCode
        {
            get { return locCode; }
            set { locCode = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of location description
        /// </summary>
        public string LocDescr
        {
            get { return locDescr; }
            set { locDescr = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of location owner
        /// </summary>
        public string LocOwner
        {
            get { return locOwner; }
            set { locOwner = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of sample number
        /// </summary>
        public string SampNo
        {
            get { return sampNo; }
            set { sampNo = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of no of labels
        /// </summary>
        public int NoOfLabels
        {
            get { return noOfLabels; }
            set { noOfLabels = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of request time
        /// </summary>
        public DateTime ReqTime
        {
            get { return reqTime; }
            set { reqTime = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of OK to Collect time
        /// </summary>
        public DateTime ColOKTime
        {
            get { return colOKTime; }
            set { colOKTime = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of collection time
        /// </summary>
        public DateTime ColTime
        {
            get { return colTime; }
            set { colTime = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of submission time
        /// </summary>
        public DateTime SubTime
        {
            get { return subTime; }
            set { subTime = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of PS analyses
        /// </summary>
        public string PsAnalyses
        {
            get { return psAnalyses; }
            set { psAnalyses = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of PS analyses
        /// </summary>
        public string PsAnalyses2
        {
            get { return psAnalyses2; }
            set { psAnalyses2 = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of comment
        /// </summary>
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of ParentID
        /// </summary>
        public string ParentID
        {
            get { return parentID; }
            set { parentID = value; }
        }

        /// <summary>
        /// A read write property to manipulate the value of IsPaused flag
        /// </summary>
        public bool IsPaused
        {
            get
            {
                if (isPaused == 1)
                {
                    return true;
                }

                return false;
            }

            set
            {
                if (value == true)
                {
                    isPaused = 1;
                }
                else
                {
                    isPaused = 0;
                }
            }
        }

        /// <summary>
        /// A read write property to manipulate the value of IsDisabled flag
        /// </summary>
        public bool IsDisabled
        {
            get
            {
                if (isDisabled == 1)
                {
                    return true;
                }

                return false;
            }

            set
            {
                if (value == true)
                {
                    isDisabled = 1;
                }
                else
                {
                    isDisabled = 0;
                }
            }
        }

        /// <summary>
        /// A read write property to manipulate the value of IsOKToCollect flag
        /// </summary>
        public bool IsOKToCollect
        {
            get
            {
                if (isOKToCollect == 1)
                {
                    return true;
                }

                return false;
            }

            set
            {
                if (value == true)
                {
                    isOKToCollect = 1;
                }
                else
                {
                    isOKToCollect = 0;
                }
            }
        }

        /// <summary>
        /// A read/write property to manipulate the value of underlying backing variable hSec
        /// </summary>
        public int HSec
        {
            get
            {
                return hSec;
            }

            set
            {
                hSec = value;
            }
        }

        #endregion

        #region "public constructor"
        /// <summary>
        /// Default constructor to set the private variables if there are any from the database
        /// </summary>
        /// <param name="uInfo"> An instance of "UserInfo" class containing userInfo details</param>
        /// <param name="theConnection">Instance of "Database" class used to make data base connection</param>
        public PSSchedule(UserInfo uInfo, Database theConnection)
        {
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            // Text fields start as empty strings rather than null, so callers can use them without
            // null checks.
            this.loginInitialStatus = string.Empty;
            this.loginDept = string.Empty;
            this.locCode = string.Empty;
            this.locDescr = string.Empty;
            this.locOwner = string.Empty;
            this.sampNo = string.Empty;
            this.psAnalyses = string.Empty;
            this.psAnalyses2 = string.Empty;
            this.comments = string.Empty;
            this.parentID = string.Empty;
            // A new schedule starts as OK to collect; paused and disabled keep their default of 0,
            // that is false.
            this.isOKToCollect = 1;

            // Runs after connection and uInfo are assigned because these reads use both; a null
            // uInfo throws here. The initial status and login department reads overwrite the empty
            // strings set above.
            this.defaultInitialStatus = LWBusinessLayer.SysMgrSettings.GetInitialLoginStatus(this.theConnection, this.uInfo.DatabaseType);
            this.loginInitialStatus = this.defaultInitialStatus;
            this.loginDept = LWBusinessLayer.SysMgrSettings.GetLoginDept(this.theConnection, this.uInfo.DatabaseType);
            this.loginPriority = LWBusinessLayer.SysMgrSettings.GetloginPriority(this.theConnection, this.uInfo.DatabaseType);
        }

        /// <summary>
        /// Empty constructor for xml serialization support
        /// </summary>
        private PSSchedule() : base()
        {
            //This is to help xml serialization to function properly
        }
        #endregion

    }
    #endregion
}
