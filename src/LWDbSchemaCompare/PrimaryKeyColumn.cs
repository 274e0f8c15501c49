using System;
using System.Data;
using System.Collections.Generic;

namespace LWDbSchemaCompare
{
    /// <summary>
    /// Represents a primary key column
    /// </summary>
    public class PrimaryKeyColumn
    {
        private string name;


        /// <summary>
        /// Gets the name of the column
        /// </summary>
        public string Name
        {
            get
            {
                return name;

            }
        }

        /// <summary>
        /// Creates a new primary key column
        /// </summary>
        /// <param name="name">The name of the column</param>
        public PrimaryKeyColumn(string name)
        {
            this.name = name;
        }
      
        /// <summary>
        /// Compares one primary key column to another
        /// </summary>
        /// <param name="pkTemp">The primary key column</param>
        /// <param name="diffs">A collection of differences which CompareTo method will populate</param>
        /// <returns>To indicate whether they are equal</returns>
        public bool CompareTo(PrimaryKeyColumn pkTemp, List<DBDifferences> diffs)
        {
            bool result = true;

            // A null list is replaced by a local one. The result is still returned, but the diff
            // never reaches the caller.
            if (diffs == null)
            {
                diffs = new List<DBDifferences>();
            }

            // object.Equals is used for the null test so that no overloaded operator runs on a
            // null argument.
            if (object.Equals(pkTemp, null))
            {
                result = false;
                diffs.Add(new DBDifferences(EntityType.Field, string.Empty, "Primary key '" + Name + "' is missing in ", DatabaseCategory.DESTINATION));
            }
            else if (!this.name.Equals(pkTemp.name))
            {
                result = false;
                diffs.Add(new DBDifferences(EntityType.Field, string.Empty, "Primary key '" + Name + "' is missing in ", DatabaseCategory.DESTINATION));
            }
 
            return result;
        }
    }
}
