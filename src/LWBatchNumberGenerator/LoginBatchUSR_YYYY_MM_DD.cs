/*
 * Generator whose ID is the literal prefix "USR-" followed by the current date as yyyy-MM-dd. It
 * does not consult the stored ID, so the value changes once a day.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBatchNumberGenerator
{
    public class LoginBatchUSR_YYYY_MM_DD : LoginBatch
    {
        private Database theConnection;
        public LoginBatchUSR_YYYY_MM_DD(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }
        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "USR-YYYY-MM-DD";
            this.StrNum = "USR-" + System.DateTime.Now.ToString("yyyy-MM-dd",System.Globalization.CultureInfo.CurrentCulture);  
            return this.StrNum;
        }
    }
}
