/*
 * Holds the names of the columns that form a table's primary key, keyed by column name, and
 * compares them with another key, adding a DBDifferences entry for each mismatch and returning
 * whether all matched.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;

namespace LWDbSchemaCompare
{
    /// <summary>
    /// Represents a primary key for a database object
    /// </summary>
    public class PrimaryKey : IDisposable
    {
        private System.Collections.Hashtable primaryKeyColumns;

        /// <summary>
        /// Gets the list of primary key columns
        /// </summary>
        public System.Collections.Hashtable PrimaryKeyColumns
        {
            get { return primaryKeyColumns; }
        }

        /// <summary>
        /// Create a new primary key object
        /// </summary>
        public PrimaryKey()
        {
            primaryKeyColumns = new System.Collections.Hashtable();
        }

        /// <summary>
        /// Compares the current PrimaryKey with the base PrimaryKey and returns the difference colleciton
        /// </summary>
        public bool ComparePrimaryKeys(PrimaryKey obj, List<DBDifferences> diffs)
        {
            bool result;

            result = true;
            List<DBDifferences> newDiffs;
            newDiffs = new List<DBDifferences>();
            if (obj == null)
            {
                // A null other key returns false without adding any entry.
                return false;
            }

            // A count mismatch adds one entry with an empty name and stops; DatabaseObject later
            // fills in the table name and appends it to the status.
            if (PrimaryKeyColumns.Values.Count != obj.PrimaryKeyColumns.Values.Count)
            {
                diffs.Add(new DBDifferences(EntityType.Field, string.Empty , "Primary key count is mismatch in" , DatabaseCategory.DESTINATION));
                return false;
            }

            foreach (PrimaryKeyColumn pkTemp in PrimaryKeyColumns.Values)
            {
                // The Hashtable lookup yields null for an absent name; that case adds an entry
                // here, and PrimaryKeyColumn.CompareTo given null adds a second one.
                var _pkCol = obj.PrimaryKeyColumns[pkTemp.Name] as PrimaryKeyColumn;
                newDiffs.Clear();

                if (_pkCol == null)
                {
                    diffs.Add(new DBDifferences(EntityType.Field, string.Empty, "Primary key '" + pkTemp.Name + "' is missing in", DatabaseCategory.DESTINATION));
                    result = false;
                }
                               
                if (!pkTemp.CompareTo(_pkCol, newDiffs))
                {
                    diffs.AddRange(newDiffs);
                    result = false;
                }
            }
            
            // True only when the counts match and every column is found under the same name.
            return result;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Once the map is null, PrimaryKeyColumns returns null and any later comparison
            // throws.
            if (disposing)
            {
                // Dispose managed resources.
                primaryKeyColumns = null;
            }
        }     
    }
}
