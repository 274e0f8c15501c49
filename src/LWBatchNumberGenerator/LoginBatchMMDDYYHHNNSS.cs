/*
 * Generator returning the current month, day, two-digit year, hour, minute and second as twelve
 * digits. It has no counter, so calls within one second give the same ID.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchMMDDYYHHNNSS : LoginBatch
    {
        private Database theConnection;
        public LoginBatchMMDDYYHHNNSS(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "MMDDYYHHNNSS";
            this.StrNum = System.DateTime.Now.ToString("MMddyyhhmmss",System.Globalization.CultureInfo.CurrentCulture);  
            return this.StrNum;
        }
    }
}
