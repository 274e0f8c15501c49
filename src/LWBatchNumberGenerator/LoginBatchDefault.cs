/*
 * Fallback generator for a stored format that matches none of the known layouts; it ignores the
 * old ID and returns the current time as yyMMddhhmmss.
 */
using System;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace LWBatchNumberGenerator
{
    //create default value
    internal class LoginBatchDefault : LoginBatch
    {
        private Database theConnection;
        public LoginBatchDefault(Database theConnection) : base(theConnection)
        {
            this.theConnection = theConnection;
        }

        public override string GetLoginBatchID()
        {
            this.StrNumFormat = "yyMMddhhmmss";
            // The result is 12 digits: two each for year, month, day, hour, minute and second.
            this.StrNum = DateTime.Now.ToString("yyMMddhhmmss",System.Globalization.CultureInfo.CurrentCulture);
            return this.StrNum;
        }
    }
}
