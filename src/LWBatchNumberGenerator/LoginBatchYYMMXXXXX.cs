/*
 * Generator that appends a five-digit counter to the current yyMM. The counter carries on within
 * the month and restarts at 00001 when the stored ID's first four characters differ.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchYYMMXXXXX : LoginBatch
    {
        private Database theConnection;
        public LoginBatchYYMMXXXXX(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "YYMMXXXXX";
            string tmpFormat = string.Empty;

            tmpFormat = this.StrNumFormat;
            // Removing the X's and lowering Y and D turns "YYMMXXXXX" into "yyMM", so only the
            // year and month decide whether the sequence continues.
            tmpFormat = tmpFormat.Replace("X", "");
            tmpFormat = tmpFormat.Replace("Y", "y");
            tmpFormat = tmpFormat.Replace("D", "d");
            if (StrOldBatchNum.Length < 4 || System.DateTime.Now.ToString(tmpFormat) != StrOldBatchNum.Substring(0, 4))
            {
                StrOldNum = "00000";
            }
            XINT = Int32.Parse(StrOldNum);
            // Only a positive five-digit counter below 99999 continues, so "00041" becomes
            // "00042"; otherwise the result starts at "00001".
            if (XINT > 0 && StrOldNum.Length == 5 && StrOldNum != "99999")
            {
                XINT = XINT + 1;
                StrSeq = Convert.ToString(XINT).PadLeft(5, '0');
            }
            else
            {
                StrSeq = "00001";
            }
            this.StrNum = System.DateTime.Now.ToString("yyMM", System.Globalization.CultureInfo.CurrentCulture)+ StrSeq;  
            return this.StrNum;
        }
    }
}
