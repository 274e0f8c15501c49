/*
 * Builds OLE DB connection strings for two fixed Jet databases and for each row of the LWREGISTRY
 * table, which it reads from the system configuration database at AppSpec.SYSCFGFilePath.
 * GetConnectionStrings returns them in a three-column name/connectionString/providerName table,
 * and ConfigFile.SetValue writes that table into the application config. GetRegistryInfo rewrites
 * the strings in the same way but returns the wider typed schema from GetRegistryTableSchema, with
 * the other registry fields copied in. Both methods attach the two decrypt handlers to a UserInfo
 * before they set its DBUserName and DBPassword from each row and read them back. Both log a
 * failure to file and return null when it happens before the table is complete.
 */
#region Namespace
using System;
using System.Data;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data.OleDb;
using LWPlatform;

#endregion

namespace LWPlatformServiceHelper
{
    /// <summary>
    /// Retrieve the connection string and build it up for Enterprise Library Database
    /// </summary>
    /// <returns>Datatable with Database Name and its Connection String</returns>
    public class BuildConnecionStrings
    {
        /// <summary>
        /// Retrieve the connection string and build it up for Enterprise Library Database
        /// </summary>
        /// <returns>Datatable with Database Name and its Connection String</returns>
        public DataTable GetConnectionStrings()
        {
            // Working values shared by all loop iterations; each registry row overwrites every one
            // of them before use, so nothing carries over from the previous row.
            string strDbType = "";
            string strConString = "";
            string strDataPath = "";
            Microsoft.Practices.EnterpriseLibrary.Data.Database oDBRegistry = null;
            // Stays null until the finished table is assigned, so the catch block returns null for
            // any failure before that point.
            DataTable oReturnTable = null;
            try
            {
                using (UserInfo usrInfo = new UserInfo())
                {
                    // The handlers route UserInfo's decrypt events to
                    // LWAuthenticateUtility.Decryption, and they are attached before DBUserName
                    // and DBPassword are assigned in the loop below.
                    usrInfo.DecryptUserName += new EventHandler<DecryptEventArgs>(usrInfo_DecryptUserName);
                    usrInfo.DecryptPassword += new EventHandler<DecryptEventArgs>(usrInfo_DecryptPassword);

                    //Create a datatable for connection string to be returned
                    using (DataTable dtReturn = new DataTable())
                    {
                        // An invariant locale keeps the table's string comparisons independent of
                        // the machine culture.
                        dtReturn.Locale = CultureInfo.InvariantCulture;
                        // ConfigFile.SetValue reads these three column names when it writes each
                        // add element, so renaming one breaks that writer.
                        dtReturn.Columns.Add("name");          //Database Name
                        dtReturn.Columns.Add("connectionString");  //Connection String for Database
                        dtReturn.Columns.Add("providerName");  //Provider Name

                        string strSyscfgPath = AppSpec.SYSCFGFilePath;
                        // Jet 4.0 OLE DB string for the system configuration database; the same
                        // text runs the registry query and is stored as the SYSCONFIGCS row.
                        string strSyscfgCS = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strSyscfgPath;

                        //Get the SYSCONFIG.mdb connection string
                        oDBRegistry = new GenericDatabase(
                        strSyscfgCS,
                        OleDbFactory.Instance);

                        // Each registry row becomes one output row after the two fixed rows, so an
                        // empty registry yields just those two.
                        string sQuery = "SELECT * FROM LWREGISTRY";
                        using (DataSet oRegis = oDBRegistry.ExecuteDataSet(CommandType.Text, sQuery))
                        {

                            //insert the SYSCONFIGCS into connection string datatable
                            DataRow newRow = dtReturn.NewRow();
                            // The fixed rows come first, so the output starts with SYSCONFIGCS and
                            // then LWI18NRES, followed by registry rows in the order the query
                            // returns them.
                            newRow["name"] = "SYSCONFIGCS";
                            newRow["connectionString"] = strSyscfgCS;
                            newRow["providerName"] = "System.Data.OleDb";
                            dtReturn.Rows.Add(newRow);

                            //insert the LWI18NRES database path into connection string
                            strSyscfgPath = String.Empty;
                            // The I18N database uses the same Jet provider prefix with its own
                            // file path.
                            strSyscfgPath = AppSpec.I18NFilePath;
                            string strI18NRES = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strSyscfgPath;
                            newRow = dtReturn.NewRow();
                            newRow["name"] = "LWI18NRES";
                            newRow["connectionString"] = strI18NRES;
                            newRow["providerName"] = "System.Data.OleDb";

                            dtReturn.Rows.Add(newRow);
                            newRow = null;

                            foreach (DataRow dr in oRegis.Tables[0].Rows)
                            {
                                strDbType = dr["DBType"].ToString();
                                usrInfo.DBUserName = dr["DBUserName"].ToString();
                                usrInfo.DBPassword = dr["DBUserPwd"].ToString();
                                strDataPath = dr["DataPath"].ToString();

                                // DBIdentification is the base string: a full connection string
                                // for server databases, or only the file name for Access rows,
                                // which the next block prefixes.
                                strConString = dr["DBIdentification"].ToString();

                                // This is an exact, case-sensitive match, unlike the Oracle check
                                // below, which upper-cases first. Example: DataPath D:\db and
                                // DBIdentification app.mdb give Data Source=D:\\db\\app.mdb,
                                // because every backslash in the path is doubled and two
                                // backslashes are inserted before the file name.
                                if (strDbType == "Access")
                                {
                                    string strTmp = strDataPath.Replace("\\", "\\\\");
                                    strConString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strTmp + "\\\\" + strConString;
                                }

                                // Placeholders are filled before the Oracle key renames; in the
                                // other order %UID% would become %User Id% and never be filled.
                                // This Replace and all those below are ordinal and case-sensitive,
                                // so %uid% or driver stays unchanged.
                                strConString = strConString.Replace("%UID%", usrInfo.DBUserName);
                                strConString = strConString.Replace("%PWD%", usrInfo.DBPassword);
                                // Turns a DRIVER key into a Provider key and a SQL Server driver
                                // name into SQLOLEDB, so DRIVER={SQL Server} becomes
                                // Provider={SQLOLEDB} with the braces kept.
                                strConString = strConString.Replace("DRIVER", "Provider");
                                strConString = strConString.Replace("SQL Server", "SQLOLEDB");

                                //check for oracle

                                if (strDbType.ToUpper(CultureInfo.InvariantCulture) == "ORACLE")
                                {
                                    // Worked case: DRIVER={Microsoft ODBC for
                                    // Oracle};SERVER=orcl;UID=%UID%;PWD=%PWD%, with user u1 and
                                    // password p1, arrives here as Provider={Microsoft ODBC for
                                    // Oracle};SERVER=orcl;UID=u1;PWD=p1. It leaves these three
                                    // lines as Provider={Microsoft ODBC for Oracle};Data
                                    // Source=orcl;User Id=u1;Password=p1.
                                    strConString = strConString.Replace("UID", "User Id");
                                    strConString = strConString.Replace("PWD", "Password");
                                    strConString = strConString.Replace("SERVER", "Data Source");

                                    // Unlike the Replace calls, this search ignores case, so
                                    // provider= is found too; a string with no Provider key skips
                                    // the provider swap.
                                    int iStartProvider = strConString.IndexOf("Provider=", StringComparison.OrdinalIgnoreCase);
                                    if (iStartProvider >= 0)
                                    {
                                        string sProvider = "";
                                        string sProvider1 = "";
                                        // Everything after the first Provider=, up to the end of
                                        // the string.
                                        sProvider = strConString.Substring(iStartProvider + "Provider=".Length, strConString.Length - (iStartProvider + "Provider=".Length));

                                        // If no semicolon follows the provider value,
                                        // iCheckSplitter is -1 and the provider value runs to
                                        // the end of the string.
                                        int iCheckSplitter = sProvider.IndexOf(";", System.StringComparison.OrdinalIgnoreCase);

                                        // The provider value up to the next semicolon, trimmed; in
                                        // the worked case this is {Microsoft ODBC for Oracle}.
                                        sProvider1 = sProvider.Substring(0, iCheckSplitter >= 0 ? iCheckSplitter : sProvider.Length).Trim();

                                        // A Microsoft provider becomes MSDAORA and any other
                                        // becomes OraOLEDB.Oracle, so the worked case ends as
                                        // Provider=MSDAORA;Data Source=orcl;User
                                        // Id=u1;Password=p1. Replace changes every occurrence of
                                        // that text in the string, not only the one after
                                        // Provider=.
                                        if (sProvider1.ToUpper().Contains("MICROSOFT"))
                                        {
                                            strConString = strConString.Replace(sProvider1.ToString(), "MSDAORA");
                                        }
                                        else
                                        {
                                            strConString = strConString.Replace(sProvider1.ToString(), "OraOLEDB.Oracle");
                                        }

                                    }
                                }

                                // Every registry row, whatever its type, is tagged
                                // System.Data.OleDb; this table has no key, so duplicate
                                // DatabaseName values produce duplicate rows.
                                newRow = dtReturn.NewRow();
                                newRow["name"] = dr["DatabaseName"].ToString();
                                newRow["connectionString"] = strConString;
                                newRow["providerName"] = "System.Data.OleDb";
                                dtReturn.Rows.Add(newRow);
                            }
                        }

                        oReturnTable = dtReturn;
                    }
                }

                return oReturnTable;
            }
            catch (Exception Ex)
            {
                // The failure is logged to file instead of thrown, so callers must handle a null
                // result.
                LWPlatform.LWErrorHandler.LogErrorToFile(Ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
                return oReturnTable;
            }
            finally
            {
                oDBRegistry = null;
            }
        }

        /// <summary>
        /// Retrieve the database registry table
        /// </summary>
        /// <returns>Datatable</returns>
        public DataTable GetRegistryInfo()
        {
            string strDbType = "";
            string strConString = "";
            string strDataPath = "";
            Microsoft.Practices.EnterpriseLibrary.Data.Database oDBRegistry = null;
            DataTable oReturnTable = null;

            try
            {
                // The handler wiring and row rewriting are the same as in GetConnectionStrings;
                // only the output schema and the extra copied fields differ.
                using (UserInfo usrInfo = new UserInfo())
                {
                    usrInfo.DecryptUserName += new EventHandler<DecryptEventArgs>(usrInfo_DecryptUserName);
                    usrInfo.DecryptPassword += new EventHandler<DecryptEventArgs>(usrInfo_DecryptPassword);

                    //Create a datatable being schema from LWREGISTRY
                    using (DataTable dtReturn = GetRegistryTableSchema())
                    {
                        // The typed schema keys on DatabaseName and uses DatabaseName,
                        // ConnectionString and ProviderName instead of the lowercase names of
                        // GetConnectionStrings.
                        string strSyscfgPath = AppSpec.SYSCFGFilePath;
                        string strSyscfgCS = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strSyscfgPath;

                        //Get the SYSCONFIG.mdb connection string
                        oDBRegistry = new GenericDatabase(
                        strSyscfgCS,
                        OleDbFactory.Instance);

                        string sQuery = "SELECT * FROM LWREGISTRY";
                        using (DataSet oRegis = oDBRegistry.ExecuteDataSet(CommandType.Text, sQuery))
                        {

                            //insert the SYSCONFIGCS into connection string datatable
                            DataRow newRow = dtReturn.NewRow();
                            newRow["DatabaseName"] = "SYSCONFIGCS";
                            newRow["ConnectionString"] = strSyscfgCS;
                            newRow["ProviderName"] = "System.Data.OleDb";
                            // Because DatabaseName is the key, a registry row named SYSCONFIGCS or
                            // LWI18NRES, or two rows sharing a name, makes Rows.Add throw a
                            // ConstraintException; the catch logs it and the method returns null.
                            dtReturn.Rows.Add(newRow);

                            //insert the LWI18NRES database path into connection string
                            strSyscfgPath = String.Empty;
                            strSyscfgPath = AppSpec.I18NFilePath;
                            string strI18NRES = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strSyscfgPath;
                            newRow = dtReturn.NewRow();
                            newRow["DatabaseName"] = "LWI18NRES";
                            newRow["ConnectionString"] = strI18NRES;
                            newRow["ProviderName"] = "System.Data.OleDb";
                            dtReturn.Rows.Add(newRow);
                            newRow = null;

                            foreach (DataRow dr in oRegis.Tables[0].Rows)
                            {
                                strDbType = dr["DBType"].ToString();
                                usrInfo.DBUserName = dr["DBUserName"].ToString();
                                usrInfo.DBPassword = dr["DBUserPwd"].ToString();
                                strDataPath = dr["DataPath"].ToString();

                                strConString = dr["DBIdentification"].ToString();

                                // This rewriting matches GetConnectionStrings step for step, so a
                                // change to one method's string handling must be repeated in the
                                // other to keep both outputs equal.
                                if (strDbType == "Access")
                                {
                                    string strTmp = strDataPath.Replace("\\", "\\\\");
                                    strConString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strTmp + "\\\\" + strConString;
                                }

                                strConString = strConString.Replace("%UID%", usrInfo.DBUserName);
                                strConString = strConString.Replace("%PWD%", usrInfo.DBPassword);
                                strConString = strConString.Replace("DRIVER", "Provider");
                                strConString = strConString.Replace("SQL Server", "SQLOLEDB");

                                //check for oracle
                                if (strDbType.ToUpper(CultureInfo.InvariantCulture) == "ORACLE")
                                {
                                    strConString = strConString.Replace("UID", "User Id");
                                    strConString = strConString.Replace("PWD", "Password");
                                    strConString = strConString.Replace("SERVER", "Data Source");

                                    int iStartProvider = strConString.IndexOf("Provider=", StringComparison.OrdinalIgnoreCase);
                                    if (iStartProvider >= 0)
                                    {
                                        string sProvider = "";
                                        string sProvider1 = "";
                                        sProvider = strConString.Substring(iStartProvider + "Provider=".Length, strConString.Length - (iStartProvider + "Provider=".Length));

                                        int iCheckSplitter = sProvider.IndexOf(";", System.StringComparison.OrdinalIgnoreCase);

                                        sProvider1 = sProvider.Substring(0, iCheckSplitter >= 0 ? iCheckSplitter : sProvider.Length).Trim();

                                        if (sProvider1.ToUpper().Contains("MICROSOFT"))
                                        {
                                            strConString = strConString.Replace(sProvider1.ToString(), "MSDAORA");
                                        }
                                        else
                                        {
                                            strConString = strConString.Replace(sProvider1.ToString(), "OraOLEDB.Oracle");
                                        }

                                    }
                                }

                                newRow = dtReturn.NewRow();
                                newRow["DatabaseName"] = Convert.ToString(dr["DatabaseName"], CultureInfo.InvariantCulture);
                                // DatabaseType keeps the raw DBType text, not the upper-cased form
                                // used for the Oracle check.
                                newRow["DatabaseType"] = strDbType;
                                newRow["ConnectionString"] = strConString;
                                newRow["ProviderName"] = "System.Data.OleDb";

                                // Convert.ToString maps DBNull to an empty string, but the
                                // Convert.ToInt32 and Convert.ToBoolean calls below throw on
                                // DBNull, so an empty numeric or flag field fails the whole
                                // method.
                                newRow["DataPath"] = Convert.ToString(dr["DataPath"], CultureInfo.InvariantCulture);
                                newRow["ExePath"] = Convert.ToString(dr["ExePath"], CultureInfo.InvariantCulture);
                                newRow["UserPath"] = Convert.ToString(dr["UserPath"], CultureInfo.InvariantCulture);
                                newRow["TempPath"] = Convert.ToString(dr["TempPath"], CultureInfo.InvariantCulture);
                                newRow["SQCPath"] = Convert.ToString(dr["SQCPath"], CultureInfo.InvariantCulture);
                                newRow["DefaultLanguage"] = Convert.ToInt32(dr["DefaultLanguage"], CultureInfo.InvariantCulture);
                                // Jet stores a true Yes/No field as -1; any other number,
                                // including 1, maps to false.
                                newRow["HideLanguage"] = Convert.ToInt32(dr["HideLanguage"], CultureInfo.InvariantCulture) == -1 ? true : false;
                                newRow["UniqueUserPathByID"] = Convert.ToInt32(dr["UniqueUserPathByID"], CultureInfo.InvariantCulture);
                                newRow["UniqueTempPathByID"] = Convert.ToInt32(dr["UniqueTempPathByID"], CultureInfo.InvariantCulture);
                                // These values are copied straight from the registry row, not from
                                // usrInfo, so they are the stored values rather than what usrInfo
                                // returns.
                                newRow["SysmgrPassword"] = Convert.ToString(dr["SysMgrPwd"], CultureInfo.InvariantCulture);
                                newRow["DbUserName"] = Convert.ToString(dr["DBUserName"], CultureInfo.InvariantCulture);
                                newRow["DbUserPassword"] = Convert.ToString(dr["DBUserPwd"], CultureInfo.InvariantCulture);
                                newRow["AuthenticationType"] = Convert.ToString(dr["AuthenticationType"], CultureInfo.InvariantCulture);
                                newRow["AuthenticationGroup"] = Convert.ToString(dr["AuthenticationGroup"], CultureInfo.InvariantCulture);
                                newRow["AuthenticationSingleSignOn"] = Convert.ToBoolean(dr["AuthenticationSingleSignOn"], CultureInfo.InvariantCulture);
                                // The unmodified DBIdentification is kept next to the rewritten
                                // ConnectionString.
                                newRow["DBIdentification"] = Convert.ToString(dr["DBIdentification"], CultureInfo.InvariantCulture);
                                dtReturn.Rows.Add(newRow);
                            }
                        }

                        oReturnTable = dtReturn;
                    }
                }
            }
            catch (Exception Ex)
            {
                // Unlike GetConnectionStrings, this method returns after the finally block; the
                // result is null if anything failed before the table was assigned.
                LWPlatform.LWErrorHandler.LogErrorToFile(Ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.APPLICATION.ToString());
            }
            finally
            {
                oDBRegistry = null;
            }

            return oReturnTable;

        }

        /// <summary>
        /// Retrieve the database registry table schema
        /// </summary>
        /// <returns>Datatable</returns>
        private static DataTable GetRegistryTableSchema()
        {
            DataTable results = null;
            // Holds only DatabaseName, which is set when that column is created.
            DataColumn[] PrimaryKeyColumns = new DataColumn[1];
            try
            {
                using (DataTable table = new DataTable())
                {
                    table.Locale = CultureInfo.InvariantCulture;
                    // The names created here must match those GetRegistryInfo assigns, because
                    // setting an unknown column name on a row throws ArgumentException.
                    DataColumn column = new DataColumn("DatabaseName", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    PrimaryKeyColumns[0] = column;
                    column = new DataColumn("DatabaseType", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("ConnectionString", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("ProviderName", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("DataPath", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("ExePath", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("UserPath", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("TempPath", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("SQCPath", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    // Int32 and Boolean columns reject values that cannot convert to their type
                    // when a row field is set.
                    column = new DataColumn("DefaultLanguage", Type.GetType("System.Int32"));
                    table.Columns.Add(column);
                    column = new DataColumn("HideLanguage", Type.GetType("System.Boolean"));
                    table.Columns.Add(column);
                    column = new DataColumn("UniqueUserPathByID", Type.GetType("System.Int32"));
                    table.Columns.Add(column);
                    column = new DataColumn("UniqueTempPathByID", Type.GetType("System.Int32"));
                    table.Columns.Add(column);
                    column = new DataColumn("SysmgrPassword", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("DbUserName", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("DbUserPassword", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("AuthenticationType", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("AuthenticationGroup", Type.GetType("System.String"));
                    table.Columns.Add(column);
                    column = new DataColumn("AuthenticationSingleSignOn", Type.GetType("System.Boolean"));
                    table.Columns.Add(column);
                    column = new DataColumn("DBIdentification", Type.GetType("System.String"));
                    table.Columns.Add(column);

                    // The key makes DatabaseName unique and non-null across all rows.
                    table.PrimaryKey = PrimaryKeyColumns;
                    results = table;
                }
            }
            catch
            {
                // Errors pass unchanged to GetRegistryInfo, whose catch logs them.
                throw;
            }
            return results;
        }

        /// <summary>
        /// Handle the event of username decryption
        /// </summary>
        /// <param name="sender">The Source Object</param>
        /// <param name="e">Event</param>
        private void usrInfo_DecryptUserName(object sender, DecryptEventArgs e)
        {
            // Both handlers forward to the same LWAuthenticateUtility.Decryption, passing the
            // sender and arguments unchanged.
            LWPlatform.LWAuthenticateUtility.Decryption(sender, e);
        }

        /// <summary>
        /// Handle the event of password decryption
        /// </summary>
        /// <param name="sender">The Source Object</param>
        /// <param name="e">Event</param>
        private void usrInfo_DecryptPassword(object sender, DecryptEventArgs e)
        {
            // Same forwarding as the user-name handler, for the password event.
            LWPlatform.LWAuthenticateUtility.Decryption(sender, e);
        }


    }
}
