/*
 * Holds the shared state and helpers for the login batch ID generators. The constructor reads the
 * stored ID format and the last stored batch ID through SysMgrSettings. It then cuts out the
 * counter text that follows the first X of that format, so StrOldBatchNum and StrOldNum are filled
 * before any subclass runs its GetLoginBatchID override. Each override builds the new ID from the
 * current time and, for counter formats, from those two values, leaving the result in StrNum.
 * JDate and DecodeDate supply the day-of-year number that the YYJJJXXX generator uses.
 */
using System;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public abstract class LoginBatch
    {
        /// <summary>
        /// Numeric value of the counter; overrides parse StrOldNum into it and increment it when
        /// the sequence continues.
        /// </summary>
        private Int32 xINT;
        private string strNum;
        private string strDay;
        private string strNumFormat;
        private string strOldNumFormat;
        private string strYear;
        /// <summary>
        /// New counter text, zero-padded to the format's width, that the date-plus-counter formats
        /// append to their date prefix.
        /// </summary>
        private string strSeq;
        /// <summary>
        /// Counter text taken from the last stored ID, or "0" when there is none; overrides may
        /// overwrite it with zeros to force a restart.
        /// </summary>
        private string strOldNum;
        private string strOldDay;
        private string strOldMonth;
        private string strOldYear;
        private string strOldSeq;
        private string strOldBatchNum;
        private Database theConnection;
        private Double seqValue;
        string strMonth;

        /// <summary>
        /// Overrides run after the constructor, so they can read StrOldNum and StrOldBatchNum; each
        /// one here sets StrNumFormat and StrNum and returns StrNum.
        /// </summary>
        public abstract string GetLoginBatchID(); //template design pattern for all batch generator

        #region properties
        public Int32 XINT
        {
            set
            {
                xINT = value;
            }
            get
            {
                return xINT;
            }
        }
        public string StrDay
        {
            set
            {
                strDay = value;
            }
            get
            {
                return strDay;
            }
        }
        public string StrMonth
        {
            set
            {
                strMonth = value;
            }
            get
            {
                return strMonth;
            }
        }
        public string StrYear
        {
            set
            {
                strYear = value;
            }
            get
            {
                return strYear;
            }
        }
        public string StrSeq
        {
            set
            {
                strSeq = value;
            }
            get
            {
                return strSeq;
            }
        }
        public string StrOldNum
        {
            set
            {
                strOldNum = value;
            }
            get
            {
                return strOldNum;
            }
        }
        public string StrOldBatchNum
        {
            set
            {
                strOldBatchNum = value;
            }
            get
            {
                return strOldBatchNum;
            }
        }
        public string StrOldDay
        {
            set
            {
                strOldDay = value;
            }
            get
            {
                return strOldDay;
            }
        }
        public string StrOldMonth
        {
            set
            {
                strOldMonth = value;
            }
            get
            {
                return strOldMonth;
            }
        }
        public string StrOldYear
        {
            set
            {
                strOldYear = value;
            }
            get
            {
                return strOldYear;
            }
        }
        public string StrOldSeq
        {
            set
            {
                strOldSeq = value;
            }
            get
            {
                return strOldSeq;
            }
        }
        public Double SeqValue
        {
            set
            {
                seqValue = value;
            }
            get
            {
                return seqValue;
            }
        }
        public Database TheConnection
        {
            set
            {
                theConnection = value;
            }
            get
            {
                return theConnection;
            }
        }
        public string StrNum
        {
            set
            {
                strNum = value;
            }
            get
            {
                return strNum;
            }
        }
        /// <summary>
        /// Gets or sets the new login batch ID format.
        /// </summary>
        public string StrNumFormat
        {
            set
            {
                strNumFormat = value;
            }
            get
            {
                return strNumFormat;
            }
        }
        /// <summary>
        /// Gets or sets the old login batch ID format.
        /// </summary>
        public string StrOldNumFormat
        {
            set
            {
                strOldNumFormat = value;
            }
            get
            {
                return strOldNumFormat;
            }
        }
        #endregion
        //constructor
        protected LoginBatch(Database theConnection)
        {
            this.theConnection = theConnection;
            // Runs in the base constructor, before any subclass constructor body, so every
            // generator starts with the stored ID and its counter text already loaded.
            this.strOldNum= GetOldLoginBatchID(theConnection);
        }

        //function that retreive the last ID from the system manager
        private string GetOldLoginBatchID(Database theConnection)
        {
            // Any exception from the settings reads or the string work is rethrown, so the
            // generator is not constructed.
            try
            {
                int intPosition = 0;
                this.strOldNumFormat = LWBusinessLayer.SysMgrSettings.GetLoginBatchIDFormat(theConnection);
                this.strOldBatchNum = LWBusinessLayer.SysMgrSettings.GetLoginBatchID(theConnection);
                // A blank stored format falls back to the 12-digit timestamp layout, which has no
                // X, so the counter becomes "0" below.
                if (this.strOldNumFormat.Trim().Length == 0)
                {
                    this.strOldNumFormat = "yyMMddhhmmss";
                }

                // The counter is everything from the first upper-case X to the end of the stored
                // ID. For format "YYMMDDXXX" and stored ID "123456007", the X is at index 6 and
                // the counter is "007".
                intPosition = this.strOldNumFormat.IndexOf('X');
                if (intPosition >= 0)
                {
                    // With no stored ID, or one too short to reach the first X, the counter is "0",
                    // which every generator treats as a restart.
                    if (this.strOldBatchNum.Length <= intPosition)
                    {
                        this.strOldNum = "0";
                    }
                    else
                    {
                        this.strOldNum = this.strOldBatchNum.Substring(intPosition);
                    }
                }
                else
                {
                    // Formats with no X, such as the pure date and time layouts, carry no counter,
                    // so "0" is stored.
                    this.strOldNum = "0";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strOldNum;
        }

        //returns the day number of today within the current year
        public int JDate()
        {
            DateTime tmpStartDate;
            DateTime tmpNow= System.DateTime.Now.Date;
            // DecodeDate builds the text "yyyy/01/01", and Convert.ToDateTime parses it with the
            // current culture's date rules.
            tmpStartDate = Convert.ToDateTime(DecodeDate("YS"));
            TimeSpan ts = new TimeSpan(tmpNow.Ticks - tmpStartDate.Ticks);
            return (Convert.ToInt16(Math.Round(Convert.ToDouble(ts.TotalDays)))) + 1;
        }

        //returns a date as text for the given code, "YS" gives the first day of the current year
        private string DecodeDate(string DSTR)
        {
            int tmpYear = 0, tmpMonth = 0, tmpDay = 0;
            string tmpRt=string.Empty;
            DSTR = DSTR.Trim().ToUpper();
            if (DSTR == "YS")
            {
                tmpYear = System.DateTime.Now.Year;
                tmpMonth = 1;
                tmpDay = 1;
                // PadLeft(2) leaves a four-digit year unchanged; month and day become "01".
                tmpRt = tmpYear.ToString().PadLeft(2, '0') + "/" + tmpMonth.ToString().PadLeft(2, '0') + "/" + tmpDay.ToString().PadLeft(2, '0');
  
            }
            return tmpRt;
        }
    }
}
