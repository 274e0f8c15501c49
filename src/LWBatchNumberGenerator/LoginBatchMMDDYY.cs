/*
 * Generator whose ID is the current month, day and two-digit year as six digits. It ignores the
 * old ID, so every call on the same day returns the same value.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchMMDDYY : LoginBatch
    {
        private Database theConnection;
        public LoginBatchMMDDYY(Database theConnection): base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "MMDDYY";
            this.StrNum = System.DateTime.Now.ToString("MMddyy",System.Globalization.CultureInfo.CurrentCulture);  
            return this.StrNum;
        }
    }
}
