/*
 * Builds 15-field error records in ERRORLOG column order and stores each one in the database, or
 * as a tab-separated line in a daily file when file logging is asked for or the insert fails.
 * Every public entry point builds its record through Record, either directly or through
 * FromException. Record also copies the main fields into Error as the last error. Log then
 * flattens the description, tries InsertRecord and falls back to WriteFile. WriteErrorFromFileToDB
 * reads those files back and reverses their line-break escaping. A shared lock serialises file
 * access within the process, and a per-thread flag stops an insert from re-entering itself.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace LWPlatform
{
    /// <summary>
    /// Logs errors into the ERRORLOG table of the signed-in database, or into a file under
    /// ProgramData\PRILETOR\Errors when there is no database or the insert fails. The files are moved
    /// into the table by WriteErrorFromFileToDB at the next sign-in. The columns are those of the
    /// ERROR record SIMCException writes. Logging never throws.
    /// </summary>
    public static class LWErrorHandler
    {
        /// <summary>
        /// Parameters bind by position, so the array from Record must keep this column order; index
        /// 10 is ERRORDATETIME.
        /// </summary>
        private const string InsertErrorSql = "INSERT INTO ERRORLOG (APPLICATIONNAME, ASSEMBLYNAME, ASSEMBLYVERSION, CLASSNAME, METHODNAME, " +
            "ERRORDESCRIPTION, DETAIL1, DETAIL2, SECURITYLEVEL, LOGTYPE, ERRORDATETIME, USERID, USERINITIALS, WORKSTATIONID, LASTSQL) " +
            "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

        /// <summary>
        /// Shared by WriteFile and WriteErrorFromFileToDB, so a file is not appended to while it is
        /// read and deleted, though only within this process.
        /// </summary>
        private static readonly object fileLock = new object();

        /// <summary>
        /// Set while a record is inserted, so that an error raised on the way is not logged again.
        /// </summary>
        [ThreadStatic]
        private static bool inserting;

        /// <summary>
        /// Folder of the error files: ProgramData\PRILETOR\Errors.
        /// </summary>
        public static string ErrorFolder
        {
            // CommonApplicationData is machine-wide, so every user's errors on the machine collect
            // in one folder.
            get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "PRILETOR"), "Errors"); }
        }

        public static void LogErrorToDB(Exception ex, string securityLevel, string logType)
        {
            Log(FromException(ex, securityLevel, logType, null), null, true, false);
        }

        public static void LogErrorToDB(Exception ex, string securityLevel, string logType, Error.Message_Type messageType, string message)
        {
            // DETAIL2 holds the enum name, then ": ", then the message; DETAIL1 still gets the
            // stack trace from FromException.
            string[] record = FromException(ex, securityLevel, logType, messageType + ": " + message);
            Log(record, null, true, false);
        }

        public static void LogErrorToDB(string message, string securityLevel, string logType, string applicationName, string assemblyName, string assemblyVersion, string className, string methodName)
        {
            Log(Record(message, securityLevel, logType, applicationName, assemblyName, assemblyVersion, className, methodName, null, null, null), null, true, false);
        }

        /// <summary>
        /// Logs into the database the given connection string opens.
        /// </summary>
        public static void LogErrorToDB(string message, string securityLevel, string logType, string applicationName, string assemblyName, string assemblyVersion, string className, string methodName, string connectionString)
        {
            Log(Record(message, securityLevel, logType, applicationName, assemblyName, assemblyVersion, className, methodName, null, null, null), connectionString, true, false);
        }

        public static void LogErrorToDB(string message, string securityLevel, string logType, string applicationName, string assemblyName, string assemblyVersion, string className, string methodName, string detail1, string detail2)
        {
            Log(Record(message, securityLevel, logType, applicationName, assemblyName, assemblyVersion, className, methodName, detail1, detail2, null), null, true, false);
        }

        /// <summary>
        /// Logs for a user of the error handler service: into that user's database, under the user
        /// and the workstation the client names.
        /// </summary>
        public static void LogErrorToDB(string message, string securityLevel, string logType, string applicationName, string assemblyName, string assemblyVersion, string className, string methodName, string errorDetail, string lastSql, PRILETOR.LWServiceDataContracts.LWUser user, string workstationID)
        {
            // errorDetail goes to DETAIL1 and lastSql to LASTSQL.
            string[] record = Record(message, securityLevel, logType, applicationName, assemblyName, assemblyVersion, className, methodName, errorDetail, null, lastSql);
            // Indexes 11 to 13 are USERID, USERINITIALS and WORKSTATIONID; they replace the
            // LogonInfo values Record filled in with the client's identity.
            record[11] = Convert.ToString(user.UserID, CultureInfo.InvariantCulture);
            record[12] = user.UserInitials;
            record[13] = workstationID;
            Log(record, user.ConnectionString, true, false);
        }

        /// <summary>
        /// As LogErrorToDB, but the line breaks of a multi-line message are kept.
        /// </summary>
        public static void LogErrorToDBWithLineSeperation(string message, string securityLevel, string logType, string applicationName, string assemblyName, string assemblyVersion, string className, string methodName)
        {
            // The kept breaks reach only the database; on the file path WriteFile still escapes
            // them, and they are restored when the file is read back.
            Log(Record(message, securityLevel, logType, applicationName, assemblyName, assemblyVersion, className, methodName, null, null, null), null, true, true);
        }

        public static void LogErrorToFile(Exception ex, string securityLevel, string logType)
        {
            // With toDatabase false, Log skips InsertRecord and writes the file directly.
            Log(FromException(ex, securityLevel, logType, null), null, false, false);
        }

        public static void LogErrorToFile(string message, string securityLevel, string logType, string applicationName, string assemblyName, string assemblyVersion, string className, string methodName)
        {
            Log(Record(message, securityLevel, logType, applicationName, assemblyName, assemblyVersion, className, methodName, null, null, null), null, false, false);
        }

        /// <summary>
        /// Moves the errors logged to file (ProgramData\PRILETOR\Errors, and the Errors folder under
        /// applicationPath) into the ERRORLOG table. A file is deleted once all its lines are stored.
        /// </summary>
        public static void WriteErrorFromFileToDB(string applicationPath)
        {
            // A null applicationPath gives the bare "Errors", which resolves against the current
            // directory.
            foreach (string folder in new[] { ErrorFolder, Path.Combine(applicationPath ?? string.Empty, "Errors") })
            {
                // Each folder has its own try, so a failure in the first folder still lets the
                // second one be drained.
                try
                {
                    if (!Directory.Exists(folder))
                    {
                        continue;
                    }

                    foreach (string file in Directory.GetFiles(folder, "*.log"))
                    {
                        // A line that does not split into exactly 15 fields is skipped without
                        // clearing this flag, so it is lost when the file is deleted.
                        bool stored = true;
                        lock (fileLock)
                        {
                            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                            {
                                string[] record = line.Split('\t');
                                // The "\n" escape written by WriteFile is turned back into a line
                                // break before the insert; a null connection string targets the
                                // signed-in database.
                                if (record.Length == 15 && !InsertRecord(Array.ConvertAll(record, field => field.Replace("\\n", Environment.NewLine)), null))
                                {
                                    stored = false;
                                }
                            }

                            // A single failed line keeps the whole file, so lines that did store
                            // are inserted again on the next pass.
                            if (stored)
                            {
                                File.Delete(file);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The files stay for the next sign-in.
                }
            }
        }

        private static string[] FromException(Exception ex, string securityLevel, string logType, string detail2)
        {
            // TargetSite is null for an exception that was never thrown; the assembly, class and
            // method fields are then null.
            System.Reflection.MethodBase site = ex == null ? null : ex.TargetSite;
            string lastSql = ex != null && ex.Data.Contains(Error.LASTSQL) ? Convert.ToString(ex.Data[Error.LASTSQL], CultureInfo.InvariantCulture) : null;
            // Source fills APPLICATIONNAME and the stack trace fills DETAIL1; a null exception
            // leaves only the levels, log type, user and time.
            return Record(ex == null ? null : ex.Message, securityLevel, logType, ex == null ? null : ex.Source,
                site == null ? null : site.Module.Assembly.FullName, site == null ? null : site.Module.Assembly.GetName().Version.ToString(),
                site == null || site.DeclaringType == null ? null : site.DeclaringType.FullName, site == null ? null : site.Name,
                ex == null ? null : ex.StackTrace, detail2, lastSql);
        }

        /// <summary>
        /// Builds the record in ERRORLOG column order and keeps it as the last error in Error.
        /// </summary>
        private static string[] Record(string message, string securityLevel, string logType, string applicationName, string assemblyName, string assemblyVersion, string className, string methodName, string detail1, string detail2, string lastSql)
        {
            // The same string is parsed back in InsertRecord, so its format must match the
            // ParseExact pattern there.
            string dateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            Error.ClassName = className;
            Error.MethodName = methodName;
            Error.ErrorDescription = message;
            Error.Detail1 = detail1;
            Error.ErrorDateTime = dateTime;
            Error.SecurityLevel = securityLevel;
            return new[] { applicationName, assemblyName, assemblyVersion, className, methodName, message, detail1, detail2, securityLevel, logType,
                dateTime, Convert.ToString(LogonInfo.UserID, CultureInfo.InvariantCulture), LogonInfo.UserInitials, Environment.MachineName, lastSql };
        }

        private static void Log(string[] record, string connectionString, bool toDatabase, bool keepLineBreaks)
        {
            if (!keepLineBreaks && record[5] != null)
            {
                // Only ERRORDESCRIPTION is flattened; for example "a\r\nb" becomes "a b". The
                // detail fields keep their breaks.
                record[5] = record[5].Replace("\r\n", " ").Replace('\n', ' ').Replace('\r', ' ');
            }

            // Short-circuit: when toDatabase is false, InsertRecord is not called.
            if (!toDatabase || !InsertRecord(record, connectionString))
            {
                WriteFile(record);
            }
        }

        private static bool InsertRecord(string[] record, string connectionString)
        {
            // Set means this thread is already inside an insert, for example when creating the
            // database logs its own failure. Returning false sends that record to the file instead
            // of recursing.
            if (inserting)
            {
                return false;
            }

            inserting = true;
            try
            {
                // An empty connection string uses the signed-in database.
                Database db = string.IsNullOrEmpty(connectionString) ? LogonInfo.CreateDatabase() : LogonInfo.CreateDatabase(connectionString);
                // With no signed-in database there is nothing to insert into, so Log falls back to
                // the file.
                if (db == null)
                {
                    return false;
                }

                using (DbCommand command = db.GetSqlStringCommand(InsertErrorSql))
                {
                    for (int index = 0; index < record.Length; index++)
                    {
                        if (index == 10)
                        {
                            // A typed DateTime parameter keeps the value independent of each
                            // database's date literal format.
                            db.AddInParameter(command, "p" + index, DbType.DateTime, DateTime.ParseExact(record[index], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            // Null fields become DBNull so the columns store NULL.
                            db.AddInParameter(command, "p" + index, DbType.String, (object)record[index] ?? DBNull.Value);
                        }
                    }

                    db.ExecuteNonQuery(command);
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure, including a bad date, reports false, and Log writes the file
                // instead.
                return false;
            }
            finally
            {
                // Cleared in finally so a failed insert does not block later inserts on this
                // thread.
                inserting = false;
            }
        }

        /// <summary>
        /// Appends the record as one tab-separated line to the day's file; falls back to an Errors
        /// folder beside the program when ProgramData cannot be written.
        /// </summary>
        private static void WriteFile(string[] record)
        {
            // Tab is the field separator, so tabs inside fields become spaces; CRLF and LF become
            // a literal backslash-n and a lone CR becomes a space. For example "a\tb\r\nc" is
            // written as "a b\nc" with a backslash.
            string line = string.Join("\t", Array.ConvertAll(record, field => (field ?? string.Empty).Replace("\t", " ").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", " ")));
            // One file per local day, so the file name changes at local midnight.
            string fileName = "LWError_" + DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".log";
            // The second folder sits beside the running program; WriteErrorFromFileToDB drains it
            // only when its applicationPath names that same folder.
            foreach (string folder in new[] { ErrorFolder, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errors") })
            {
                try
                {
                    lock (fileLock)
                    {
                        Directory.CreateDirectory(folder);
                        File.AppendAllText(Path.Combine(folder, fileName), line + Environment.NewLine, Encoding.UTF8);
                    }

                    // Stops after the first folder that accepts the line; if both fail, the record
                    // is dropped.
                    return;
                }
                catch (Exception)
                {
                    // Try the next folder.
                }
            }
        }
    }
}
