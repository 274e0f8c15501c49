using System;
using System.Linq;
using System.Text;
using System.Data;
using LWBusinessLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Threading;

namespace LWSIMCServer.LWPricingEngine
{
    /// <summary>
    /// One DataSet per process, shared by every PricingEngine, which collects SPECIALPRICELIST rows
    /// across calls for every location loaded so far.
    /// </summary>
    public class PricingDataRepository
    {
        /// <summary>
        /// Stores the Instance of PricingDataRepository
        /// </summary>
        private static PricingDataRepository thePricingDataRepository = null;

        /// <summary>
        /// Used in locking the PricingDataRepository Class
        /// </summary>
        private static object theObject = new Object();

        /// <summary>
        /// Used in locking the Adding of Tables into ThePricingDataRepository
        /// </summary>
        private static object locker = new Object();

        /// <summary>
        /// Stores the Repository with All PricingData
        /// </summary>
        public DataSet ThePricingDataRepository { get; private set; }

        /// <summary>
        /// Creates a PricingDataRepository
        /// </summary>
        private PricingDataRepository()
        {
            ThePricingDataRepository = new DataSet();
        }

        /// <summary>
        /// Creates or Returns the Only Instance of PricingDataRepository
        /// </summary>
        /// <returns></returns>
        public static PricingDataRepository Instance()
        {
            // The instance is created on first use. The second null check inside the lock stops
            // two threads that both saw null from each creating an instance.
            if (thePricingDataRepository == null)
            {
                lock (theObject)
                {
                    if (thePricingDataRepository == null)
                    {
                        thePricingDataRepository = new PricingDataRepository();
                    }
                }
            }

            return thePricingDataRepository;
        }

        #region "Load Methods"

        /// <summary>
        /// Loads the Repository with Pricing data for a particular Pricelist
        /// </summary>
        /// <param name="theConnection"></param>
        public void LoadPricingDataRepository(Database theConnection, string databaseType, string LocCode)
        {
            StringBuilder strSelect = new StringBuilder();

            try
            {
                strSelect.Length = 0;

                // Single quotes in LocCode are doubled so the value stays inside the SQL literal,
                // and a null LocCode becomes an empty code. For example O'Hara becomes O''Hara.
                strSelect.Append("SELECT * FROM SPECIALPRICELIST WHERE PRICELIST_NAME IN (SELECT DISTINCT PRICELIST FROM LOCLIST WHERE LOCCODE = '" + (LocCode ?? string.Empty).Replace("'", "''") + "')");

                using (DataSet ds = theConnection.ExecuteDataSet(CommandType.Text, CommonFunctions.GetCommandString(strSelect.ToString(), databaseType)))
                {
                    AddTableToDataSet("SPECIALPRICELIST", ds);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds the Specified Dataset to the Main Dataset
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="dsTemp"></param>
        private void AddTableToDataSet(string tableName, DataSet dsTemp)
        {
            try
            {
                // Loads from several engines write into the one shared DataSet, so adds and merges
                // are serialised. Exit sits in finally so the lock is released even when Merge
                // throws.
                Monitor.Enter(locker);

                // Renaming the first result table lets later loads find the shared table by name
                // and merge into it instead of adding a second one.
                dsTemp.Tables[0].TableName = tableName;

                if (ThePricingDataRepository.Tables.Contains(tableName))
                {
                    ThePricingDataRepository.Tables[tableName].Merge(dsTemp.Tables[0], true);
                }
                else
                {
                    // A DataTable can belong to only one DataSet, and the source set is disposed
                    // by the caller, so a copy is added.
                    ThePricingDataRepository.Tables.Add(dsTemp.Tables[0].Copy());
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                Monitor.Exit(locker);
            }
        }
        #endregion "Load Methods"
    }

}
