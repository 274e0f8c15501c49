/*
 * Maps a table name to a new object that implements ITaskOperation and handles that table, so
 * callers can work with each table the same way. The class cannot be created from outside because
 * its only constructor is private, and its dispose methods release nothing.
 */
using System;
using LWArchiveTasks;

namespace LWArchiveTasks
{
    public class DatabaseTableFactory : IDisposable
    {
         /// <summary>
         /// Private so that the class is used only through the static GetDatabaseClass method.
         /// </summary>
         private DatabaseTableFactory()
        {
        }       

        /// <summary>
        /// Returns the database class to be processed
        /// </summary>
        /// <param name="tableName">Database table name</param>
        /// <returns>Database class</returns>
        public static ITaskOperation GetDatabaseClass(string tableName)
        {
            // A null or empty name returns null before the switch, so callers must check for null
            // instead of catching an exception.
            if (string.IsNullOrEmpty(tableName))
            {
                return null;
            }

            // Names are upper-cased with the invariant culture, so matching ignores case and does
            // not depend on the current culture. For example, "labObjObjects" becomes
            // "LABOBJOBJECTS" and returns a LabObjObjects. Each call creates a new instance, so
            // callers do not share state.
            switch (tableName.ToUpperInvariant())
            {
                case "SAMPLE":
                    return new Sample();

                case "RESULT":
                    return new Result();

                case "SUSERFLDS":
                    return new SUserFlds();

                case "ANALYSIS":
                    return new Analysis();

                case "SPECINFO":
                    return new SpecInfo();

                case "ANLOBJECT":
                    return new AnlObject();

                case "AUDITTRAIL":
                    return new AuditTrail();

                case "COMMENTS":
                    return new Comments();

                case "NTRLTS":
                    return new NTRlts();

                case "SAMPMAILLIST":
                    return new SampMailList();

                case "RESULTSPECS":
                    return new ResultSpecs();

                case "LABOBJSPECINFO":
                    return new LabObjSpecInfo();

                case "LABOBJCOMMENTS":
                    return new LabObjComments();

                case "LABOBJMAILLIST":
                    return new LabObjMailList();

                case "LABOBJOBJECTS":
                    return new LabObjObjects();

                // An unknown table name also returns null, the same result as an empty name.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Follows the standard dispose pattern, but Dispose(bool) below is empty, so disposing
        /// releases nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }
    }
}
