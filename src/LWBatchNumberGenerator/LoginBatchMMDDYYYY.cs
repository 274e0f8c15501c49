/*
 * Generator returning the current month, day and four-digit year as eight digits. It has no
 * counter, so it yields one ID per day whatever the stored one is.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchMMDDYYYY : LoginBatch
    {
        private Database theConnection;
        public LoginBatchMMDDYYYY(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "MMDDYYYY";
            this.StrNum = System.DateTime.Now.ToString("MMddyyyy", System.Globalization.CultureInfo.CurrentCulture);  
            return this.StrNum;
        }
    }
}
