using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWBusinessLayer
{
    /// <summary>
    /// Captions of the sample fields a site may rename. The site's names are SYSMGR options:
    /// DNAME1 (location description), LRFNAME1 (login batch), PJNAME1 (project) and PONAME1
    /// (purchase number); 098 maps the same four names back to their SAMPLE columns.
    /// </summary>
    public class DataFieldLookup
    {
        /// <summary>
        /// Renamable fields, each under every name its callers use.
        /// </summary>
        public enum LookUpFieldType
        {
            LocationCode, locationCode = LocationCode, Location = LocationCode, LOCATION = LocationCode, ByLOCCODE = LocationCode,
            LocationDescription, locationDescription = LocationDescription, Description = LocationDescription, LOCATION_DESCRIPTION = LocationDescription,
            LoginBatch, loginBatch = LoginBatch, LB_NUM = LoginBatch, LRF = LoginBatch, ByLOGBATCH = LoginBatch,
            ProjectAccountCode, Project = ProjectAccountCode, project = ProjectAccountCode, ProjectCode = ProjectAccountCode, ByPROJECT = ProjectAccountCode,
            PurchaseNumber, PurchaseOrder = PurchaseNumber, PONO = PurchaseNumber, ponumber = PurchaseNumber, ByPONO = PurchaseNumber,
            SampleCollector, SampleCollection = SampleCollector, Sample = SampleCollector, sampCollector = SampleCollector, BySAMPCOL = SampleCollector
        }

        /// <summary>
        /// The site's name of the field, else defaultText. Location code and sample collector
        /// have no site name.
        /// </summary>
        public static string GetLookUpString(string defaultText, LookUpFieldType fieldType, Database theConnection)
        {
            string sysMgrOption;
            switch (fieldType)
            {
                case LookUpFieldType.LocationDescription:
                    sysMgrOption = "DNAME1";
                    break;
                case LookUpFieldType.LoginBatch:
                    sysMgrOption = "LRFNAME1";
                    break;
                case LookUpFieldType.ProjectAccountCode:
                    sysMgrOption = "PJNAME1";
                    break;
                case LookUpFieldType.PurchaseNumber:
                    sysMgrOption = "PONAME1";
                    break;
                default:
                    return defaultText;
            }

            if (theConnection == null)
            {
                return defaultText;
            }

            using (DbCommand command = theConnection.GetSqlStringCommand("SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT = ?"))
            {
                theConnection.AddInParameter(command, "SYSMGROPT", DbType.String, sysMgrOption);
                string siteName = Convert.ToString(theConnection.ExecuteScalar(command), CultureInfo.InvariantCulture).Trim();
                return siteName.Length > 0 ? siteName : defaultText;
            }
        }
    }
}
