/*
 * Reads every USERHEAD row through the Database given at construction and maps each row to a
 * CollectionGroupOwner. Results are sorted by first name, then last name. FullName builds a
 * display name and falls back to "Public" when all three name parts are empty.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    public class CollectionGroupOwnerDataAccess
    {
        private readonly Database db;

        public CollectionGroupOwnerDataAccess(Database db)
        {
            this.db = db;
        }

        public List<CollectionGroupOwner> GetCollectionGroupOwners()
        {
            // The command comes from the provider factory, and the using block disposes it after
            // the reader is closed.
            using (DbCommand cmd = db.DbProviderFactory.CreateCommand())
            {
                cmd.CommandText = "SELECT UNUMBER, LASTNAME, FIRSTNAME, INITIALS FROM USERHEAD ORDER BY FIRSTNAME, LASTNAME";
                using (IDataReader reader = db.ExecuteReader(cmd))
                {
                    // The rows are mapped while the reader is still open, before the explicit
                    // Close.
                    List<CollectionGroupOwner> values = GetCollectionGroupOwnersFromDataReader(reader);
                    reader.Close();
                    return values;
                }
            }
        }

        private List<CollectionGroupOwner> GetCollectionGroupOwnersFromDataReader(IDataReader reader)
        {
            var values = new List<CollectionGroupOwner>();
            // UNUMBER is converted through its string form, so a DBNull gives "" and
            // Convert.ToInt32 throws FormatException. DBNull name columns become empty strings.
            while (reader.Read())
            {
                var groupOwner = new CollectionGroupOwner
                {
                    Id = System.Convert.ToInt32(reader["UNUMBER"].ToString()),
                    FirstName = reader["FIRSTNAME"].ToString(),
                    LastName = reader["LASTNAME"].ToString(),
                    Initials = reader["INITIALS"].ToString()
                };
                values.Add(groupOwner);
            }

            return values;
        }
    }

    public class CollectionGroupOwner
    {
        public int Id { set; get; }
        public string FirstName { set; get; }
        public string LastName { set; get; }
        public string Initials { set; get; }
        /// <summary>
        /// For example, "Ann", "Lee", "AL" gives "Ann Lee (AL)". If any one part is non-empty the
        /// format still applies, so only LastName "Lee" gives " Lee ()".
        /// </summary>
        public string FullName { get { return string.IsNullOrEmpty(FirstName) & string.IsNullOrEmpty(LastName) & string.IsNullOrEmpty(Initials) ? "Public" : string.Format("{0} {1} ({2})", FirstName, LastName, Initials); } }
    }
}
