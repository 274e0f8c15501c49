/*
 * Generator for a plain eight-digit counter with no date part; it continues from the stored
 * counter whatever the date.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchXXXXXXXX : LoginBatch
    {
        private Database theConnection;
        public LoginBatchXXXXXXXX(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            XINT = int.Parse(StrOldNum);
            this.StrNumFormat = "XXXXXXXX";
            // Only a positive eight-digit value below 99999999 continues: "00000041" gives
            // "00000042", while "99999999" or the base class's "0" gives "00000001".
            if (XINT > 0 && StrOldNum.Length == 8 && StrOldNum != "99999999")
            {
                XINT = XINT + 1;
                StrNum = Convert.ToString(XINT);
                StrNum = StrNum.PadLeft(8, '0');
            }
            else
            {
                StrNum = "00000001";
            }
            return StrNum; 
        }
    }
}
