/*
 * Lists the table names expected for a database. It reads the schema version from a SYSMGR row
 * over OLE DB, then collects the TABLE names under the matching DBVERSION entries in a
 * SchemaTables.xml file beside the executing assembly. One public overload takes an existing
 * DBStructure. The other builds one from connection details and disposes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Data.OleDb;
using System.Reflection;
using LWDataArchive.DataContract;

namespace LWDbSchemaCompare
{
    public static class SchemaTables
    {
        public static String[] GetSchemaTables(DBStructure theDBStructure)
        {
            return GetTablesArray(theDBStructure);
        }

        private static String[] GetTablesArray(DBStructure theDBStructure)
        {
            System.Collections.Generic.List<String> tables = new System.Collections.Generic.List<string>();
            String CommandString = string.Empty;

            try
            {
                // If the connection test fails, an empty array is returned without running any
                // query.
                if (theDBStructure.TestConnection())
                {
                    object dbVersionObject = null;
                    using (OleDbConnection objConnection = new OleDbConnection(theDBStructure.ConnString))
                    {
                        try
                        {
                            CommandString = "SELECT SYSMGRVAL FROM SYSMGR WHERE SYSMGROPT='DBVERSION'";
                            using (OleDbCommand objCommand = new OleDbCommand(CommandString, objConnection))
                            {
                                objConnection.Open();
                                // ExecuteScalar returns the first column of the first row, or null
                                // when no row matches; null skips the lookup and yields an empty
                                // array.
                                dbVersionObject = objCommand.ExecuteScalar();
                            }
                        }
                        catch { dbVersionObject = "6.0.0.0"; }
                    }
                    if (dbVersionObject != null)
                    {
                        String appPath = Assembly.GetExecutingAssembly().CodeBase.Replace(@"file:///", "");
                        int folderMarker = appPath.LastIndexOf('/');
                        XElement DBStructureDoc = XElement.Load(appPath.Remove(folderMarker + 1) + "SchemaTables.xml", LoadOptions.PreserveWhitespace);
                        // VERSION is matched by string equality against the scalar's ToString;
                        // every matching DBVERSION element adds its tables, and duplicate names
                        // are kept.
                        foreach (XElement el in DBStructureDoc.Descendants("DBVERSION").Where(p => p.Attribute("VERSION").Value == dbVersionObject.ToString()))
                        {
                            foreach (XElement tbl in el.Element("TABLES").Elements("TABLE"))
                            {
                                tables.Add(tbl.Attribute("NAME").Value);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Stores the last command text under "LASTSQL" in the exception's Data before
                // rethrowing.
                if ((!ex.Data.Contains("LASTSQL")) && (ex.Data["LASTSQL"] == null)) ex.Data.Add("LASTSQL", CommandString);
                throw ex;
            }
            return tables.ToArray();
        }

        public static String[] GetSchemaTables(String datasource, String databaseName, String userID, String pwd, ArchiveDatabaseType databaseType)
        {
            // The using block disposes the temporary DBStructure once the array has been built.
            using (DBStructure DBStructureObj = new DBStructure(datasource, databaseName, userID, pwd, databaseType))
            {
                return GetTablesArray(DBStructureObj);
            }
        }
    }
}
