/*
 * Generator that appends a three-digit counter to today's date as yyMMdd. The counter carries on
 * while the stored ID begins with today's date and restarts at 001 otherwise.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchYYMMDDXXX : LoginBatch
    {
        private Database theConnection;
        public LoginBatchYYMMDDXXX(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "YYMMDDXXX";
            string tmpFormat = string.Empty;
            tmpFormat = this.StrNumFormat;
            // The three replacements turn "YYMMDDXXX" into the .NET pattern "yyMMdd", six
            // characters long to match the Substring(0, 6) comparison.
            tmpFormat = tmpFormat.Replace("X", "");
            tmpFormat = tmpFormat.Replace("Y", "y");
            tmpFormat = tmpFormat.Replace("D", "d");
            if (StrOldBatchNum.Length < 6 || System.DateTime.Now.ToString(tmpFormat) != StrOldBatchNum.Substring(0, 6))
            {
                StrOldNum = "000";
            }

            XINT = int.Parse(StrOldNum);
            // A positive three-digit counter below 999 is incremented, so "041" becomes "042";
            // "999" or a reset gives "001".
            if(XINT>0 && StrOldNum.Length==3 && StrOldNum!="999")
            {
                XINT = XINT + 1;
                StrSeq = Convert.ToString(XINT).PadLeft(3,'0');
            }
            else
            {
                StrSeq = "001";
            }
            this.StrNum = System.DateTime.Now.ToString("yyMMdd",System.Globalization.CultureInfo.CurrentCulture)+ StrSeq;  
            return this.StrNum;
        }
    }
}
