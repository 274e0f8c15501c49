/*
 * Keeps one process-wide DataSet of the rounding tables. Instance creates it on first call,
 * LoadRoundOffDataRepository fills it and ResetRoundOffDataRepository empties it. All three hold
 * the same static lock, so a load and a reset never run at the same time. A table already in the
 * set is not read again, so a copy a caller added first stays in use until a reset.
 */
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWRoundOff
{
    /// <summary>
    /// The tables rounding reads (ANL_LIST, ANALYTES, SFRANGES, SYSMGR), shared by the process.
    /// Callers may put copies of the SIMC's tables in first; the load reads only those missing.
    /// </summary>
    public class RoundOffDataRepository
    {
        private static readonly object locker = new object();
        private static RoundOffDataRepository instance;

        public DataSet TheRoundOffDataRepository { get; private set; }

        private RoundOffDataRepository()
        {
            TheRoundOffDataRepository = new DataSet("ROUNDOFF");
        }

        public static RoundOffDataRepository Instance()
        {
            lock (locker)
            {
                if (instance == null)
                    instance = new RoundOffDataRepository();
                return instance;
            }
        }

        public void LoadRoundOffDataRepository(Database theConnection, string databaseType)
        {
            lock (locker)
            {
                foreach (string table in new[] { "ANL_LIST", "ANALYTES", "SFRANGES", "SYSMGR" })
                {
                    // Skipping present tables is what keeps caller-supplied copies, and a reset is
                    // the only way to force a reread.
                    if (TheRoundOffDataRepository.Tables.Contains(table))
                        continue;
                    using (DataSet ds = theConnection.ExecuteDataSet(CommandType.Text, "SELECT * FROM " + table))
                    {
                        // The copy takes the rows out of ds, which is disposed next. A table owned
                        // by one DataSet cannot be added to another.
                        DataTable loaded = ds.Tables[0].Copy();
                        loaded.TableName = table;
                        TheRoundOffDataRepository.Tables.Add(loaded);
                    }
                }
            }
        }

        public void ResetRoundOffDataRepository()
        {
            lock (locker)
            {
                TheRoundOffDataRepository.Tables.Clear();
            }
        }
    }
}
