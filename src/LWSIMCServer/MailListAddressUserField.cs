using LWBusinessLayer;
using LWUtilityBase;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    /// <summary>
    /// Adds no members of its own; every constructor forwards to CustomField, so all behaviour
    /// comes from the base class. The parameterless constructor is private, so callers must supply
    /// a Database connection, either alone or with the field's name, abbreviation, data type, width
    /// and value.
    /// </summary>
    public class MailListAddressUserField : CustomField
    {
        /// <summary>
        /// Default Constructor made private to prevent instantiation without a parameter
        /// </summary>
        private MailListAddressUserField()
        {
        }
        /// <summary>
        /// Constructor called either when loading from SQL Server, XML or CLR (client)
        /// </summary>
        /// <param name="theConnection">The server database connection</param>
        public MailListAddressUserField(Database theConnection) : base(theConnection)
        {
        }
        /// <summary>
        /// Constructor that takes in all input parameters for this field. Usually called when
        /// SQL database is queried and input arguments are supplied.....
        /// </summary>
        /// <param name="name">Name of field</param>
        /// <param name="abbreviation">Abbreviation for field</param>
        /// <param name="dataType">Data type of field</param>
        /// <param name="width">Length of characters of this field wrt db</param>
        /// <param name="currentValue">The value of this field</param>
        /// <param name="theConnection">The server database connection</param>
        public MailListAddressUserField(string name, string abbreviation, string dataType, int width, string currentValue, Database theConnection) : base(name, abbreviation, dataType, width, currentValue, theConnection)
        {
        }
    }
}
