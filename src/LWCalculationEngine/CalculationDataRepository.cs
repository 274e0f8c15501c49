using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWCalculationEngine
{
    /// <summary>
    /// The calculation definitions the engine reads (CALCDEFS, CALCPARAMS, the Excel calculation
    /// tables, ANALYTES, SYSMGR), shared by the process. Callers may put copies of the SIMC's tables
    /// in first; the load reads only those missing, CALCPARAMS_ALL being every CALCPARAMS row.
    /// </summary>
    public class CalculationDataRepository
    {
        private static readonly object locker = new object();
        private static CalculationDataRepository instance;

        public DataSet TheCalculationDataRepository { get; private set; }

        private CalculationDataRepository()
        {
            TheCalculationDataRepository = new DataSet("CALCULATION");
        }

        public static CalculationDataRepository Instance()
        {
            lock (locker)
            {
                if (instance == null)
                    instance = new CalculationDataRepository();
                return instance;
            }
        }

        /// <summary>
        /// The tables hold whole definitions, so what is read does not depend on the samples.
        /// </summary>
        public void LoadCalculationDataRepository(Database theConnection, string databaseType, string[] sampleNumbers)
        {
            lock (locker)
            {
                Load(theConnection, "XLCALCHEAD", "XLCALCHEAD");
                Load(theConnection, "XLPARAMS", "XLPARAMS");
                Load(theConnection, "CALCDEFS", "CALCDEFS");
                Load(theConnection, "CALCPARAMS", "CALCPARAMS");
                Load(theConnection, "CALCPARAMS_ALL", "CALCPARAMS");
                Load(theConnection, "ANALYTES", "ANALYTES");
                Load(theConnection, "SYSMGR", "SYSMGR");
            }
        }

        private void Load(Database theConnection, string tableName, string sourceTable)
        {
            if (TheCalculationDataRepository.Tables.Contains(tableName))
                return;
            using (DataSet ds = theConnection.ExecuteDataSet(CommandType.Text, "SELECT * FROM " + sourceTable))
            {
                DataTable loaded = ds.Tables[0].Copy();
                loaded.TableName = tableName;
                TheCalculationDataRepository.Tables.Add(loaded);
            }
        }

        public void ResetCalculationDataRepository()
        {
            lock (locker)
            {
                TheCalculationDataRepository.Tables.Clear();
            }
        }
    }
}
