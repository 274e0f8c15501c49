namespace LWSIMCServer.LWDueDateEngine
{
    using System.Data;
    using Microsoft.Practices.EnterpriseLibrary.Data;

    /// <summary>
    /// The tables the due date engine looks up, shared by the process: HOLIDAYS (HOLIDAY_DATE),
    /// WORKINGDAYTIME (DAY, STARTTIME, ENDTIME) and SYSMGR. Each engine reloads them, so a changed
    /// calendar counts from the next engine on.
    /// </summary>
    public class DueDateDataRepository
    {
        private static readonly object locker = new object();
        private static DueDateDataRepository instance;

        public DataSet TheDueDateDataStore { get; private set; }

        private DueDateDataRepository()
        {
            TheDueDateDataStore = new DataSet("DUEDATE");
        }

        public static DueDateDataRepository Instance()
        {
            lock (locker)
            {
                if (instance == null)
                    instance = new DueDateDataRepository();
                return instance;
            }
        }

        public void LoadDueDateRepositoryData(Database theConnection, UserInfo uInfo)
        {
            lock (locker)
            {
                foreach (string table in new[] { "HOLIDAYS", "WORKINGDAYTIME", "SYSMGR" })
                {
                    using (DataSet ds = theConnection.ExecuteDataSet(CommandType.Text, "SELECT * FROM " + table))
                    {
                        DataTable loaded = ds.Tables[0].Copy();
                        loaded.TableName = table;
                        if (TheDueDateDataStore.Tables.Contains(table))
                            TheDueDateDataStore.Tables.Remove(table);
                        TheDueDateDataStore.Tables.Add(loaded);
                    }
                }
            }
        }
    }
}
