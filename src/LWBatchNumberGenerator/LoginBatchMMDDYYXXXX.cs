/*
 * Generator that appends a four-digit daily counter to the current date written as MMddyy. The
 * counter continues while the stored ID starts with today's date and restarts at 0001 otherwise.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchMMDDYYXXXX : LoginBatch
    {
        private Database theConnection;
        public LoginBatchMMDDYYXXXX(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "MMDDYYXXXX";
            string tmpFormat=string.Empty;
            tmpFormat = this.StrNumFormat;
            // Turning "MMDDYYXXXX" into a .NET pattern gives "MMddyy", which is compared with the
            // first six characters of the stored ID.
            tmpFormat = tmpFormat.Replace("X", "");
            tmpFormat = tmpFormat.Replace("Y", "y");
            tmpFormat = tmpFormat.Replace("D", "d");
            if (StrOldBatchNum.Length < 6 || System.DateTime.Now.ToString(tmpFormat) != StrOldBatchNum.Substring(0, 6))
            {
                StrOldNum = "000";
            }

            XINT = int.Parse(StrOldNum);
            // Only a positive four-digit value below 9999 continues, so "0007" becomes "0008",
            // while "9999", "0" or a reset gives "0001".
            if (XINT > 0 && StrOldNum.Length == 4 && StrOldNum != "9999")
            {
                XINT = XINT + 1;
                StrSeq = Convert.ToString(XINT).PadLeft(4, '0');
            }
            else
            {
                StrSeq = "0001";
            }
            this.StrNum = System.DateTime.Now.ToString("MMddyy", System.Globalization.CultureInfo.CurrentCulture)+StrSeq;  
            return this.StrNum;
        }
    }
}
