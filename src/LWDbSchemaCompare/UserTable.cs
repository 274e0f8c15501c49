using System.Data.SqlClient;
using LWDataArchive;

namespace LWDbSchemaCompare
{
    /// <summary>
    /// Adds no members of its own; name and id go unchanged to DatabaseObject.
    /// </summary>
    public class UserTable : DatabaseObject
    {
        /// <summary>
        /// Constructor that calls the base constructor.
        /// </summary>
        public UserTable(string name, int id)
            : base(name, id)
        {
        }
    }
}
