/*
 * Describes a table-type platform object whose overridden getters return its public fields
 * directly, so setting those fields changes what callers of the LWObjects members see.
 */
using System;
using System.Collections;

namespace LWSIMCServer
{
    public class SampleLwObject : LWPlatform.LWObjects
    {

        public Hashtable UniqueKeyValuePair = new Hashtable();

        /// <summary>
        /// Type and Table both start as the uppercased name of TYPE.TABLE.
        /// </summary>
        public string Type = TYPE.TABLE.ToString().ToUpper(); // Always has to the Table
        public string Table = TYPE.TABLE.ToString().ToUpper();
        public string Description = string.Empty;
        public bool IsFileObject = false;

        public SampleLwObject()
        {
        }

        public override string getTableName { get { return Table; } }
        public override string getType { get { return Type; } }
        public override bool getIsFileObject { get { return IsFileObject; } }
        public override Hashtable getUniqueKeyValuePair { get { return UniqueKeyValuePair; } }
        
    }
}
