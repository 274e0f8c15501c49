/*
 * Generator for a plain six-digit counter with no date part; it runs on from the stored counter
 * regardless of the date.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchXXXXXX : LoginBatch
    {
        private Database theConnection;
        public LoginBatchXXXXXX(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            XINT = int.Parse(StrOldNum);
            this.StrNumFormat = "XXXXXX";
            // Only a positive six-digit value below 999999 continues, so "000041" gives "000042",
            // and "999999" or the base class's "0" gives "000001".
            if (XINT > 0 && StrOldNum.Length == 6 && StrOldNum != "999999")
            {
                XINT = XINT + 1;
                StrNum = Convert.ToString(XINT);
                StrNum = StrNum.PadLeft(6, '0');
            }
            else
            {
                StrNum = "000001";
            }
            return StrNum; 
        }
    }
}
