/*
 * Generator that appends a four-digit monthly counter to the current year and month as yyMM. The
 * counter runs on within a month and restarts at 0001 when the month changes.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchYYMMXXXX : LoginBatch
    {
        private Database theConnection;
        public LoginBatchYYMMXXXX(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "YYMMXXXX";
            string tmpFormat = string.Empty;

            tmpFormat = this.StrNumFormat;
            // "YYMMXXXX" becomes "yyMM", whose four characters are checked against the start of
            // the stored ID; a shorter stored ID also forces a restart.
            tmpFormat = tmpFormat.Replace("X", "");
            tmpFormat = tmpFormat.Replace("Y", "y");
            tmpFormat = tmpFormat.Replace("D", "d");
            if (StrOldBatchNum.Length < 4 || System.DateTime.Now.ToString(tmpFormat) != StrOldBatchNum.Substring(0, 4))
            {
                StrOldNum = "0000";
            }
            XINT = Int32.Parse(StrOldNum);
            // A positive four-digit counter below 9999 is incremented; "9999" or the restart value
            // gives "0001".
            if (XINT > 0 && StrOldNum.Length == 4 && StrOldNum != "9999")
            {
                XINT = XINT + 1;
                StrSeq = Convert.ToString(XINT).PadLeft(4, '0');
            }
            else
            {
                StrSeq = "0001";
            }
            this.StrNum = System.DateTime.Now.ToString("yyMM", System.Globalization.CultureInfo.CurrentCulture) + StrSeq;
            return this.StrNum;
        }
    }
}
