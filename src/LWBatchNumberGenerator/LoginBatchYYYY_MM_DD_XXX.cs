/*
 * Generator for IDs made of a yyyy-MM-dd date, a hyphen and a three-digit counter that restarts
 * each day.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    //create YYYY-MM-DD-XXX format
    public class LoginBatchYYYY_MM_DD_XXX : LoginBatch
    {
        private Database theConnection;
        public LoginBatchYYYY_MM_DD_XXX(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "YYYY-MM-DD-XXX";
            string tmpFormat = string.Empty;
            tmpFormat = this.StrNumFormat;
            // The replacements turn "YYYY-MM-DD-XXX" into "yyyy-MM-dd-", eleven characters
            // including the trailing hyphen, matching the Substring(0, 11) taken from the stored
            // ID. A stored ID shorter than 11 restarts the count.
            tmpFormat = tmpFormat.Replace("X", "");
            tmpFormat = tmpFormat.Replace("Y", "y");
            tmpFormat = tmpFormat.Replace("D", "d");
            if (StrOldBatchNum.Length < 11 || System.DateTime.Now.ToString(tmpFormat) != StrOldBatchNum.Substring(0, 11))
            {
                StrOldNum = "000";
            }

            XINT = int.Parse(StrOldNum);
            // A positive three-digit counter below 999 becomes the next value padded to three
            // digits; anything else, including the reset "000", gives "001".
            if (XINT > 0 && StrOldNum.Length == 3 && StrOldNum != "999")
            {
                XINT = XINT + 1;
                StrSeq = Convert.ToString(XINT).PadLeft(3, '0');
            }
            else
            {
                StrSeq = "001";
            }
            this.StrNum = System.DateTime.Now.ToString("yyyy-MM-dd-", System.Globalization.CultureInfo.CurrentCulture)+ StrSeq;  
            return this.StrNum;
        }
    }
}
