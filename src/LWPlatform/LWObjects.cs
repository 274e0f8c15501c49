using System.Collections;

namespace LWPlatform
{
    /// <summary>
    /// An object the state engine, the rules and the audit trail work on: its LWOBJECTS type, its
    /// table and the key columns with their values.
    /// </summary>
    public abstract class LWObjects
    {
        /// <summary>
        /// Kinds of object.
        /// </summary>
        public enum TYPE
        {
            TABLE
        }

        public abstract string getType { get; }

        public abstract string getTableName { get; }

        public abstract bool getIsFileObject { get; }

        /// <summary>
        /// Key column names with their values.
        /// </summary>
        public abstract Hashtable getUniqueKeyValuePair { get; }
    }
}
