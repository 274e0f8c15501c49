#region Using

using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text;

using Microsoft.Practices.EnterpriseLibrary.Data;
using LWPlatform;

#endregion

namespace LWBusinessLayer
{
    /// <summary>
    /// SQL helpers shared by the pages and libraries: statements rewritten for the database type,
    /// quoted values, date literals, flags stored as numbers, ownership filters and privileges of
    /// a user. The static members need no database; the instance members read the one given.
    /// </summary>
    public class CommonFunctions
    {
        #region --- fields, enums ---

        /// <summary>
        /// Rows a user may see. Each kind filters on the owner column of the table its callers
        /// query; callers pair a full-owner kind with a read-owner kind and join them with OR.
        /// </summary>
        public enum QueryType
        {
            // ANL_LIST, owner column ANLOWNER
            ANALYSIS, Analysis, AnalysisOwn, ANALYSIS_CATEGORY, ROLE, CanCreate,
            // ANL_LIST, read-owner column ANLREADOWNER
            SAMPLE, Project, AnalysisReadOwn, CUSTOM, USER, ShouldCreate, CreatorInfo,
            // SAMPLE: OWNER, SREADOWNER, or either of them for SampleRead
            SampleFullOwnership, SampleReadOwnership, SampleRead,
            // ANALYSIS: AOWNER, AREADOWNER
            ReportableResultFullOwnership, ReportableResultReadOwnership,
            // LOCLIST: LSAMPOWNER, LREADOWNER
            SamplingLocation, FacilityGroup,
            // FILEOBJMGMT and DATASTORE rows carry no owner column: no filter
            FULLACCESSS, READWITHOUTFULLACCESS, Query_ControlList
        }

        /// <summary>
        /// Owner group whose members see every row.
        /// </summary>
        private const string SuperOwnerGroup = "SUPER_OWNER";

        /// <summary>
        /// Dates the database holds for "no date".
        /// </summary>
        private static readonly DateTime minDateTime = new DateTime(1899, 12, 30);

        private readonly Database theConnection;

        #endregion

        #region --- constructor ---

        public CommonFunctions(Database theConnection)
        {
            this.theConnection = theConnection;
        }

        /// <summary>
        /// For SIMCDeepCopyExtension, which recreates each object of a SIMC (it holds one of these)
        /// through its parameterless constructor.
        /// </summary>
        private CommonFunctions()
        {
        }

        #endregion

        #region --- statements ---

        /// <summary>
        /// Rewrites a statement for the selected database type (LogonInfo.DatabaseType).
        /// </summary>
        public static string GetCommandString(string commandString)
        {
            return GetCommandString(commandString, LogonInfo.DatabaseType);
        }

        /// <summary>
        /// Statements are written in SQL Server form. For ORACLE (any case) the brackets become
        /// double quotes, + becomes ||, and ISNULL, STR( and SUBSTRING become NVL, TO_CHAR( and
        /// SUBSTR. Text inside quotes and names that only contain these words are left alone, so
        /// a statement already in Oracle form passes unchanged. Other types get the statement as
        /// it is.
        /// </summary>
        public static string GetCommandString(string commandString, string databaseType)
        {
            if (string.IsNullOrEmpty(commandString) || !string.Equals(databaseType, "ORACLE", StringComparison.OrdinalIgnoreCase))
            {
                return commandString;
            }

            StringBuilder result = new StringBuilder(commandString.Length + 16);
            int index = 0;
            while (index < commandString.Length)
            {
                char current = commandString[index];
                if (current == '\'' || current == '"')
                {
                    // Copy the quoted text up to its closing quote; a doubled quote stays inside.
                    int end = commandString.IndexOf(current, index + 1);
                    while (end >= 0 && end + 1 < commandString.Length && commandString[end + 1] == current)
                    {
                        end = commandString.IndexOf(current, end + 2);
                    }
                    end = end < 0 ? commandString.Length - 1 : end;
                    result.Append(commandString, index, end - index + 1);
                    index = end + 1;
                }
                else if (current == '[' || current == ']')
                {
                    result.Append('"');
                    index++;
                }
                else if (current == '+')
                {
                    result.Append("||");
                    index++;
                }
                else if (IsNameCharacter(current))
                {
                    int end = index;
                    while (end < commandString.Length && IsNameCharacter(commandString[end]))
                    {
                        end++;
                    }
                    string word = commandString.Substring(index, end - index);
                    bool isCall = end < commandString.Length && commandString[end] == '(';
                    if (word.Equals("ISNULL", StringComparison.OrdinalIgnoreCase))
                    {
                        word = "NVL";
                    }
                    else if (word.Equals("SUBSTRING", StringComparison.OrdinalIgnoreCase))
                    {
                        word = "SUBSTR";
                    }
                    else if (isCall && word.Equals("STR", StringComparison.OrdinalIgnoreCase))
                    {
                        word = "TO_CHAR";
                    }
                    result.Append(word);
                    index = end;
                }
                else
                {
                    result.Append(current);
                    index++;
                }
            }
            return result.ToString();
        }

        private static bool IsNameCharacter(char character)
        {
            return char.IsLetterOrDigit(character) || character == '_' || character == '.' || character == '$' || character == '#' || character == '@';
        }

        /// <summary>
        /// Doubles single quotes so the value can stand inside a SQL literal; null gives "".
        /// </summary>
        public static string FixSingleQuotes4SQL(string string2Fix)
        {
            return ElroVel.DataFunctions.FixSingleQuotes4SQL(string2Fix);
        }

        /// <summary>
        /// Reverses FixSingleQuotes4SQL; null gives "".
        /// </summary>
        public static string RemoveSingleQuotesReplace4SQL(string string2RemoveQuotes)
        {
            return ElroVel.DataFunctions.RemoveSingleQuotesReplace4SQL(string2RemoveQuotes);
        }

        /// <summary>
        /// The date literal of the database type, as LWAuthenticateUtility.QueryDateTime.
        /// </summary>
        public static string QueryDateTime(DateTime dateTime, string databaseType)
        {
            return LWAuthenticateUtility.QueryDateTime(dateTime, databaseType);
        }

        /// <summary>
        /// The database server's current time in UTC, as an expression of the database type.
        /// </summary>
        public static string QueryDateTimeServerUtcNow(string databaseType)
        {
            switch ((databaseType ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "SQLSERVER":
                    return "GETUTCDATE()";
                case "ORACLE":
                    return "SYS_EXTRACT_UTC(CURRENT_TIMESTAMP)";
                default:
                    return QueryDateTime(DateTime.UtcNow, databaseType);
            }
        }

        /// <summary>
        /// True when the table has the column. The query reads no row, only the table's columns.
        /// </summary>
        public static bool IsColumnExistsInTable(string tableName, string columnName, string databaseType, Database theConnection)
        {
            string commandString = GetCommandString("SELECT * FROM " + tableName + " WHERE 1 = 0", databaseType);
            try
            {
                using (DataSet columns = theConnection.ExecuteDataSet(CommandType.Text, commandString))
                {
                    return columns.Tables.Count > 0 && columns.Tables[0].Columns.Contains(columnName);
                }
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(Error.LASTSQL))
                {
                    ex.Data.Add(Error.LASTSQL, commandString);
                }
                throw;
            }
        }

        /// <summary>
        /// The project analytes (RLSMPANL rows) of the samples, a list of quoted sample numbers.
        /// </summary>
        public static DataTable GetSampProjAnalytes(string samples, Database theConnection, string databaseType)
        {
            DataTable sampProjAnalytes = new DataTable();
            if (theConnection == null || string.IsNullOrEmpty(samples))
            {
                return sampProjAnalytes;
            }

            string commandString = GetCommandString("SELECT * FROM RLSMPANL WHERE SAMPNO IN (" + samples + ")", databaseType);
            try
            {
                return theConnection.ExecuteDataSet(CommandType.Text, commandString).Tables[0];
            }
            catch (Exception ex)
            {
                if (!ex.Data.Contains(Error.LASTSQL))
                {
                    ex.Data.Add(Error.LASTSQL, commandString);
                }
                throw;
            }
        }

        #endregion

        #region --- conversions ---

        /// <summary>
        /// Flags are stored as numbers: 0 is false, any other number true.
        /// </summary>
        public static bool ConvertIntToBool(int value)
        {
            return value != 0;
        }

        /// <summary>
        /// True is stored as -1, false as 0.
        /// </summary>
        public static int ConvertBoolToInt(bool value)
        {
            return value ? -1 : 0;
        }

        /// <summary>
        /// A setting text is on when it holds a value other than 0 or False, so a path or an
        /// address that is set counts as on.
        /// </summary>
        public static bool ConvertStringToBool(string value)
        {
            string text = (value ?? string.Empty).Trim();
            return text.Length > 0 && text != "0" && !text.Equals(bool.FalseString, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Parses with the current culture, then with the invariant culture.
        /// </summary>
        public static DateTime ConvertStringToDateTime(string dateTime)
        {
            return LWNextGenerationIISO.CustomDateTime.ConvertStringToDateTime(dateTime);
        }

        /// <summary>
        /// The date that stands for "no date": 12/30/1899.
        /// </summary>
        public static DateTime GetMinDateTime()
        {
            return minDateTime;
        }

        /// <summary>
        /// Adds the user's own folder to a path: 1 the Windows user name, 2 the user's initials,
        /// 3 the machine name; 0 leaves the path as it is.
        /// </summary>
        public static string SetpathByID(int uniquePathByID, string path)
        {
            switch (uniquePathByID)
            {
                case 1:
                    return path + @"\" + Environment.UserName;
                case 2:
                    return path + @"\" + LogonInfo.UserInitials;
                case 3:
                    return path + @"\" + Environment.MachineName;
                default:
                    return path;
            }
        }

        #endregion

        #region --- checksums ---

        public static int GetCurrentChecksumVersion()
        {
            return LWChecksumGenerator.GetCurrentChecksumVersion();
        }

        /// <summary>
        /// Columns that make up the checksum of a RESULT, NTRLTS or AUDITTRAIL row.
        /// </summary>
        public static string[] GetColumnsToComputeChecksum(string tableName, int checksumVersion)
        {
            return LWChecksumGenerator.GetColumnsRequiredToComputeChecksum(tableName, checksumVersion);
        }

        /// <summary>
        /// MD5 checksum of a row given as rows of column name, type and value.
        /// </summary>
        public static string GenerateChecksum(object[,] inValues, string tableName, int checksumVersion)
        {
            return LWChecksumGenerator.GenerateChecksum(inValues, tableName, checksumVersion);
        }

        #endregion

        #region --- errors ---

        public static void LogErrorToDB(Exception ex)
        {
            LWErrorHandler.LogErrorToDB(ex, Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.BUSINESS_LAYER.ToString());
        }

        #endregion

        #region --- user rights ---

        /// <summary>
        /// Filter on the owner column of the kind: the owner must be one of the user's owner groups
        /// (URESOURCE rows of type OGRPMEMB). Empty when the kind has no owner column or the user
        /// is in the SUPER_OWNER group, which sees every row.
        /// </summary>
        public string BuildOwnerQuery4User(int userID, QueryType queryType)
        {
            string[] ownerColumns = GetOwnerColumns(queryType);
            if (ownerColumns.Length == 0 || IsUserInOwnerGroup(userID, SuperOwnerGroup))
            {
                return string.Empty;
            }

            string ownerGroups = "(SELECT URVALUE FROM URESOURCE WHERE UNUMBER = " + userID.ToString(CultureInfo.InvariantCulture) + " AND URTYPE = 'OGRPMEMB')";
            string[] filters = Array.ConvertAll(ownerColumns, column => column + " IN " + ownerGroups);
            return filters.Length == 1 ? filters[0] : "(" + string.Join(" OR ", filters) + ")";
        }

        private static string[] GetOwnerColumns(QueryType queryType)
        {
            switch (queryType)
            {
                case QueryType.ANALYSIS:
                case QueryType.Analysis:
                case QueryType.AnalysisOwn:
                case QueryType.ANALYSIS_CATEGORY:
                case QueryType.ROLE:
                case QueryType.CanCreate:
                    return new[] { "ANLOWNER" };
                case QueryType.SAMPLE:
                case QueryType.Project:
                case QueryType.AnalysisReadOwn:
                case QueryType.CUSTOM:
                case QueryType.USER:
                case QueryType.ShouldCreate:
                case QueryType.CreatorInfo:
                    return new[] { "ANLREADOWNER" };
                case QueryType.SampleFullOwnership:
                    return new[] { "OWNER" };
                case QueryType.SampleReadOwnership:
                    return new[] { "SREADOWNER" };
                case QueryType.SampleRead:
                    return new[] { "OWNER", "SREADOWNER" };
                case QueryType.ReportableResultFullOwnership:
                    return new[] { "AOWNER" };
                case QueryType.ReportableResultReadOwnership:
                    return new[] { "AREADOWNER" };
                case QueryType.SamplingLocation:
                    return new[] { "LSAMPOWNER" };
                case QueryType.FacilityGroup:
                    return new[] { "LREADOWNER" };
                default:
                    return new string[0];
            }
        }

        private bool IsUserInOwnerGroup(int userID, string ownerGroup)
        {
            return CountUserResources(userID, "OGRPMEMB", ownerGroup) > 0;
        }

        /// <summary>
        /// True when the user holds the privilege (a URESOURCE row of type PRIV).
        /// </summary>
        public bool IsPrivilegeAvailable(int userID, string privilege)
        {
            return CountUserResources(userID, "PRIV", privilege) > 0;
        }

        private int CountUserResources(int userID, string resourceType, string resourceValue)
        {
            if (theConnection == null)
            {
                return 0;
            }

            using (DbCommand command = theConnection.GetSqlStringCommand("SELECT COUNT(*) FROM URESOURCE WHERE UNUMBER = ? AND URTYPE = ? AND UPPER(URVALUE) = ?"))
            {
                theConnection.AddInParameter(command, "UNUMBER", DbType.Int32, userID);
                theConnection.AddInParameter(command, "URTYPE", DbType.String, resourceType);
                theConnection.AddInParameter(command, "URVALUE", DbType.String, (resourceValue ?? string.Empty).ToUpperInvariant());
                return Convert.ToInt32(theConnection.ExecuteScalar(command), CultureInfo.InvariantCulture);
            }
        }

        #endregion
    }
}
