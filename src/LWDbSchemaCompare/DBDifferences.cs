using System;

namespace LWDbSchemaCompare
{
    /// <summary>
    /// Represents a schema difference in a table
    /// </summary>
    public class DBDifferences : IComparable
    {
        private EntityType type;
        private string name;
        private string status;
        private DatabaseCategory databaseCategory;

        /// <summary>
        /// Creates a new instance of table differences
        /// </summary>
        /// <param name="type">Type of database object</param>
        /// <param name="name">Name of database object</param>
        /// <param name="status">Status of comparison</param>
        /// <param name="databaseCategory">
        /// Indicates whether the difference applies to SOURCE or DESTINATION
        /// </param>
        public DBDifferences(EntityType type, string name, string status, DatabaseCategory databaseCategory)
        {
            this.type = type;
            this.name = name;
            this.status = status;
            this.databaseCategory = databaseCategory;
        }

        /// <summary>
        /// Gets or sets the type of database object
        /// </summary>
        public EntityType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the name of database object
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the status of database comparison for dababase object
        /// </summary>
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// Gets or sets the database category the difference applies to
        /// </summary>
        public DatabaseCategory DatabaseCategory
        {
            get { return databaseCategory; }
            set { databaseCategory = value; }
        }

        /// <summary>
        /// Compares one object with another
        /// </summary>
        /// <param name="obj">The object to compare to</param>
        /// <returns>To indicate whether they are equal. 0=equal, 1=greater, -1=less</returns>
        public int CompareTo(object obj)
        {
            // Diffs are ordered by the ordinal text of Type and then by Name. Status and
            // DatabaseCategory are ignored.
            DBDifferences otherDiff = obj as DBDifferences;

            if (otherDiff != null)
            {
                if (otherDiff.Type != Type)
                {
                    return String.Compare(Type.ToString(), otherDiff.Type.ToString(), StringComparison.Ordinal);
                }
                else
                {
                    return String.Compare(Name, otherDiff.Name, StringComparison.Ordinal);
                }

            }
            // Any object that is not a DBDifferences compares as equal.
            return 0;
        }

        private static int Compare(DBDifferences left, DBDifferences right)
        {
            // This uses the overloaded ==, so two nulls or two equal diffs give 0.
            if (left == right)
            {
                return 0;
            }
            if (left == null)
            {
                return -1;
            }
            return left.CompareTo(right);
        }

        /// <summary>
        /// Determines whether two objects have the same value.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <returns>true if the specified object is equal to the current object; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            DBDifferences diff = obj as DBDifferences;
            if (diff == null)
            {
                return false;
            }

            // Two diffs with the same Type and Name are equal even when their Status or category
            // differ.
            return CompareTo(diff) == 0;
        }

        public static bool operator ==(DBDifferences left, DBDifferences right)
        {         
            // object.Equals is used instead of == so that this operator does not call itself
            // recursively.
            if (object.Equals(left, null))
            {
                return object.Equals(right, null);
            }
            return left.Equals(right);
        }

        public static bool operator !=(DBDifferences left, DBDifferences right)
        {
            return !(left == right);
        }

        public static bool operator <(DBDifferences left, DBDifferences right)
        {
            return Compare(left, right) < 0;
        }

        public static bool operator >(DBDifferences left, DBDifferences right)
        {
            return Compare(left, right) > 0;
        }

        /// <summary>
        /// Gets the hashcode of this object
        /// </summary>
        /// <returns>The hashcode</returns>
        public override int GetHashCode()
        {
            // Hashing by Name alone agrees with Equals, because equal diffs always share the same
            // Name.
            return Name.GetHashCode();
        }
    }
}
