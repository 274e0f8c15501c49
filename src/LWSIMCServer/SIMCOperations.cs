/*
 * Sets out the contract for a data set that saves to and loads from an XML string and reads from
 * or writes changes to the database.
 */
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWSIMCServer
{
    public abstract class SIMCOperations
    {
        public abstract string SaveAsXML();

        public abstract bool LoadFromXML(string xmlString);

        public abstract void LoadFromDatabase();

        public abstract string[] SaveChangesToDatabase();
    }
}
