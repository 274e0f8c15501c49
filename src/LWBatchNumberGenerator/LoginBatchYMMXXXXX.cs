/*
 * Generator that builds the last digit of the two-digit year, the two-digit month and a five-digit
 * counter. The counter restarts when that three-character prefix changes.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchYMMXXXXX : LoginBatch
    {
        private Database theConnection;
        public LoginBatchYMMXXXXX(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "YMMXXXXX";

            // The stored ID must be the current prefix followed by the counter text; otherwise
            // the counter restarts.
            if (System.DateTime.Now.ToString("yy").Substring(1, 1) + System.DateTime.Now.ToString("MM") + StrOldNum != StrOldBatchNum)
            {
                StrOldNum = "00000";
            }

            XINT = Int32.Parse(StrOldNum);
            // A positive five-digit counter below 99999 is incremented; anything else starts again
            // at 00001.
            if (XINT > 0 && StrOldNum.Length == 5 && StrOldNum != "99999")
            {
                XINT = XINT + 1;
                StrSeq = Convert.ToString(XINT).PadLeft(5, '0');
            }
            else
            {
                StrSeq = "00001";
            }
            this.StrNum = System.DateTime.Now.ToString("yy").Substring(1, 1) + System.DateTime.Now.ToString("MM") + StrSeq;
            return this.StrNum;
        }
    }
}
