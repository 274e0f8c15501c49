/*
 * Generator returning the month, day and two-digit year, an underscore, then the hour and minute,
 * all from the current time. With no counter, calls in the same minute repeat.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchMMDDYY_HHNN : LoginBatch
    {
        private Database theConnection;
        public LoginBatchMMDDYY_HHNN(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "MMDDYY_HHNN";
            this.StrNum = System.DateTime.Now.ToString("MMddyy_hhmm",System.Globalization.CultureInfo.CurrentCulture);  
            return this.StrNum;
        }
    }
}
