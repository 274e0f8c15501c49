/*
 * Describes a sample container by its analysis code, reading its description and price from the
 * ANL_LIST table of the shared SIMC data store. Container keeps its code and description in the
 * form FixSingleQuotes4SQL returns and gives them out through RemoveSingleQuotesReplace4SQL.
 * LoadContainerInfo must be called after construction to fill the description, price and price
 * flag. ContainerHeader is a separate record of container fields with no logic.
 */
using System;
using System.Linq;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Common = LWBusinessLayer.CommonFunctions;
using System.Globalization;

namespace LWSIMCServer
{
    public class Container
    {
        private string containerCode;
        private double containerPrice;
        private string containerDescription;
        /// <summary>
        /// True only when the loaded price is nonzero; false before loading.
        /// </summary>
        private bool containerPriceIsSet;
        private readonly UserInfo uInfo;
        private readonly Database theConnection;
        
        public string ContainerCode
        {
            get
            {
                return Common.RemoveSingleQuotesReplace4SQL(containerCode);
            }
            set
            {
                containerCode = Common.FixSingleQuotes4SQL(value).ToUpper(CultureInfo.InvariantCulture);
            }
        }
        public double ContainerPrice
        {
            get
            {
                return containerPrice;
            }
            set
            {
                containerPrice = value;
            }
        }
        public string ContainerDescription
        {
            get
            {
                return Common.RemoveSingleQuotesReplace4SQL(containerDescription);
            }
            set
            {
                containerDescription = Common.FixSingleQuotes4SQL(value);
            }
        }
        public bool ContainerPriceIsSet
        {
            get
            {
                return containerPriceIsSet;
            }
            set
            {
                containerPriceIsSet = value;
            }
        }

        public Database TheConnection
        {
            get { return theConnection; }
        }

        private Container()
        { }
        /// <summary>
        /// The description starts empty so its getter works before LoadContainerInfo runs; a null
        /// code throws.
        /// </summary>
        public Container(string containerCode, UserInfo uInfo, Database theConnection)
        {
            ContainerCode = containerCode.ToUpper(CultureInfo.InvariantCulture);
            this.uInfo = uInfo;
            this.theConnection = theConnection;
            ContainerDescription = string.Empty;
        }

        public void LoadContainerInfo()
        {
            string sqlStmt = "";
            try
            {
                // Takes the first ANL_LIST row whose ACODE matches. With no match, the description
                // stays empty, the price stays 0 and the flag stays false.
                DataRow[] drs = SIMCDataRepository.Instance().TheSIMCDataStore.Tables["ANL_LIST"].Select("ACODE='" + containerCode.ToUpper(CultureInfo.InvariantCulture) + "'");
                if (drs.Length > 0)
                {
                    ContainerDescription = drs[0]["ANAME"].ToString();
                    // Parsed with the current culture, so a stored "1.5" reads differently under a
                    // culture that uses a comma as its decimal separator.
                    ContainerPrice = Convert.ToDouble(drs[0]["APRICE"].ToString(), CultureInfo.CurrentCulture);
                    // A stored price of 0 leaves the container marked as having no price.
                    ContainerPriceIsSet = containerPrice == 0 ? false : true;
                }
            }
            catch (Exception ex)
            {
                // Attaches the statement text to the exception before rethrowing.
                CommonSIMCFunctions.SetLastSQLCauseException(ref ex, sqlStmt);
                throw;
            }
            finally
            {
                if (theConnection != null)
                    theConnection.CreateConnection().Close();
            }
        }
    }
    public class ContainerHeader
    {
        public int ContNo { get; set; }
        public string ContCode { get; set; }
        public string ContDesc { get; set; }
        public string ContId { get; set; }
        public string ObjID { get; set; }
        public string ContPreserve { get; set; }
        public string ContSize { get; set; }
        public string ContType { get; set; }
    }
}
