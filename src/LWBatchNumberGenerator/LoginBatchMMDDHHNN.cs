/*
 * Generator for an eight-digit ID of month, day, hour and minute taken from the current time. It
 * keeps no counter, so two calls in the same minute return the same ID.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    //Create MMddhhmm format
    public class LoginBatchMMDDHHNN : LoginBatch
    {
        private Database theConnection;
        public LoginBatchMMDDHHNN(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "MMDDHHNN";
            this.StrNum = System.DateTime.Now.ToString("MMddhhmm",System.Globalization.CultureInfo.CurrentCulture);  
            return this.StrNum;
        }
    }
}
