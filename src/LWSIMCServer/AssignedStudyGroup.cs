/*
 * Holds one study group's code, description and price, and fills them from the in-memory ANL_LIST
 * table. Code and description are stored after CommonFunctions.FixSingleQuotes4SQL and returned
 * through RemoveSingleQuotesReplace4SQL, so the private fields and the public properties can
 * differ. The constructor needs a code, user info and a Database. LoadStudyGroupInfo then fills
 * the description and price from the first matching row.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.Common;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Linq;
using System.Globalization;
using PRILETOR.LWServiceDataContracts;
namespace LWSIMCServer
{
    /// <summary>
    /// Summary description for AssignedStudyGroup.
    /// </summary>
    public class AssignedStudyGroup
    {
        string studyGroupCode;
        double studyGroupPrice;
        string studyGroupDescription;
        bool studyGroupPriceIsSet;

        public string StudyGroupCode
        {
            get 
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(studyGroupCode);
            } 
            set 
            {
                // The stored field is the FixSingleQuotes4SQL form, upper-cased with the invariant
                // culture; LoadStudyGroupInfo filters on this stored form, not on the getter's
                // result.
                studyGroupCode = CommonFunctions.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
            }
        }
        public double StudyGroupPrice
        {
            get { return studyGroupPrice; }
            set { studyGroupPrice = value; }
        }
        public string StudyGroupDescription
        {
            get 
            {
                return CommonFunctions.RemoveSingleQuotesReplace4SQL(studyGroupDescription);
            }
            set
            {
                studyGroupDescription = CommonFunctions.FixSingleQuotes4SQL(value);
            }
        }
        public bool StudyGroupPriceIsSet
        {
            get { return studyGroupPriceIsSet; }
            set { studyGroupPriceIsSet = value; }
        }
        /// <summary>
        /// Reference to the Database object being used.
        /// </summary>
        public Database TheConnection
        {
            get { return theConnection; }
        }

        readonly UserInfo uInfo;
        readonly Database theConnection;


        private AssignedStudyGroup(){}

        public AssignedStudyGroup(string studyGroupCode, UserInfo uInfo, Database theConnection)
        {
            // A null code throws NullReferenceException here; the setter upper-cases the code
            // again after its own conversion.
            StudyGroupCode = studyGroupCode.ToUpper(CultureInfo.InvariantCulture);
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            // The description starts empty rather than null, so it stays empty if
            // LoadStudyGroupInfo finds no row.
            StudyGroupDescription = string.Empty;
        }

        public void LoadStudyGroupInfo()
        {
            string sqlcmd = "";

            try
            {
                DataRow[] rows;
                // DataTable.Select matches ACODE against the stored code, and only the first
                // matching row is used.
                rows = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select("ACODE = '" + studyGroupCode.ToUpperInvariant() + "'");
                // With no match, the price stays 0 and StudyGroupPriceIsSet stays false.
                if (rows.Length > 0)
                {
                    StudyGroupDescription = rows[0]["ANAME"].ToString();
                    // APRICE is parsed through its string form with the current culture, so under
                    // a comma-decimal culture "12,5" gives 12.5; text that does not parse throws
                    // and reaches the catch below.
                    StudyGroupPrice = Convert.ToDouble(rows[0]["APRICE"].ToString(), CultureInfo.CurrentCulture);
                    // A zero price counts as not set: 0 gives false and 12.5 gives true.
                    StudyGroupPriceIsSet = studyGroupPrice == 0 ? false : true;
                }
            }
            catch (Exception err)
            {
                // The exception is recorded with the command text, then rethrown with its stack
                // intact.
                CommonSIMCFunctions.SetLastSQLCauseException(ref err, sqlcmd);
                throw;
            }
        }
    }
}
