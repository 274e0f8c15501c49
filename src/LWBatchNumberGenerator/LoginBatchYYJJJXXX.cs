/*
 * Generator for a two-digit year, a three-digit day of year from JDate and a three-digit counter.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchYYJJJXXX : LoginBatch
    {
        private Database theConnection;
        public LoginBatchYYJJJXXX(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }

        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "YYJJJXXX";
            int intJDate = 0;
            string NewJDate = string.Empty;
            intJDate = this.JDate();
            // Day numbers are padded to three digits, so day 7 becomes "007" and day 45 becomes
            // "045".
            NewJDate = intJDate.ToString().PadLeft(3, '0');
            // Only the year is compared, so the counter keeps running across days. It restarts
            // only when the stored ID's first two characters differ from the current year.
            if (StrOldBatchNum.Length < 2 || System.DateTime.Now.ToString("yy") != StrOldBatchNum.Substring(0, 2))
            {
                StrOldNum = "000";
            }
            XINT = int.Parse(StrOldNum);
            if (XINT > 0 && StrOldNum.Length == 3 && StrOldNum != "999")
            {
                XINT = XINT + 1;
                StrSeq = Convert.ToString(XINT).PadLeft(3, '0');
            }
            else
            {
                StrSeq = "001";
            }
            this.StrNum = System.DateTime.Now.ToString("yy", System.Globalization.CultureInfo.CurrentCulture) + NewJDate + StrSeq;
            return this.StrNum;
        }

    }
}
