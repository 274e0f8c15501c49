/*
 * Process-wide cache of the SPECMASTER table and the USE_62_PLATFORM row of SYSMGR, held in one
 * DataSet behind a lazily created singleton. LoadSpecificationDataRepository fills or refreshes it
 * from a connection, and SpecEngine.IsUse62Platform reads its SYSMGR table before falling back to
 * the database.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data;
using System.Text;
using System.Threading;
namespace ElroVel
{
    public class SpecificationEngineDataRepository
    {
        /// <summary>
        /// Created empty in the constructor, so it is never null; its tables exist only after a
        /// load.
        /// </summary>
        public DataSet TheSpecificationDataRepository { get; private set; }
        private static SpecificationEngineDataRepository theSpecificationEngineDataRepository = null;
        private static object theObject = new object();

        private SpecificationEngineDataRepository()
        {
            TheSpecificationDataRepository = new DataSet();
        }

        /// <summary>
        /// Double-checked locking: the outer null test skips the lock once the instance exists, and
        /// the inner test stops two threads that both passed the outer test from each creating an
        /// instance.
        /// </summary>
        public static SpecificationEngineDataRepository Instance()
        {
            if (theSpecificationEngineDataRepository == null)
            { lock (theObject)
                {
                    if (theSpecificationEngineDataRepository == null)
                    {
                        theSpecificationEngineDataRepository = new SpecificationEngineDataRepository();
                    }
                }
            }
            return theSpecificationEngineDataRepository;
        }

        /// <summary>
        /// Loading again replaces the rows of the existing tables with the rows now in the
        /// database.
        /// </summary>
        public void LoadSpecificationDataRepository(Database theConnection)
        {
            
            try
            {
                StringBuilder sbSQL = new StringBuilder();
                sbSQL.Length = 0;
                sbSQL.Append("SELECT * FROM SPECMASTER");
                using (DataSet dsTemp = theConnection.ExecuteDataSet(CommandType.Text, sbSQL.ToString()))
                {
                    AddTableToDataSet("SPECMASTER", dsTemp);
                }

                sbSQL.Length = 0;
                // Only the USE_62_PLATFORM option row is cached from SYSMGR.
                sbSQL.Append("SELECT * FROM SYSMGR WHERE SYSMGROPT IN ('USE_62_PLATFORM')");
                using (DataSet dsTemp = theConnection.ExecuteDataSet(CommandType.Text, sbSQL.ToString()))
                {
                    AddTableToDataSet("SYSMGR", dsTemp);
                }
                
            }
            catch
            {
                throw;
            }
        }
       
        /// <summary>
        /// Separate from theObject; it serialises table updates across all loads, not instance
        /// creation.
        /// </summary>
        private static object locker = new object();
       
        private  void AddTableToDataSet(string tableName, DataSet dsTemp)
        {
            try
            {
                Monitor.Enter(locker);
                // Renamed so the incoming table matches the name that later lookups and Contains
                // use.
                dsTemp.Tables[0].TableName = tableName;
                if (TheSpecificationDataRepository.Tables.Contains(tableName))
                {
                    // Existing rows are cleared first: without a primary key on the table, merged
                    // rows are appended, not matched.
                    TheSpecificationDataRepository.Tables[tableName].Clear();
                    TheSpecificationDataRepository.Tables[tableName].Merge(dsTemp.Tables[0], true);
                }
                else
                {
                    // A copy is added because the fetched table still belongs to dsTemp, and a
                    // DataTable can be in only one DataSet at a time; dsTemp is disposed once this
                    // returns.
                    TheSpecificationDataRepository.Tables.Add(dsTemp.Tables[0].Copy());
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
    }
}
