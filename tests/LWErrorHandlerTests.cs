/*
 * Tests of where LWErrorHandler writes an error. With no connection string and no session proxy,
 * an error goes to a .log file as one tab-separated line, and the static Error fields record the
 * throwing class and method. With the sign-on settings filled in, the error goes to ERRORLOG.
 * Lines written to the file are moved into the table by WriteErrorFromFileToDB. Each message
 * starts with a GUID marker, so lines and rows from earlier runs are never matched.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using LWPlatform;
using Xunit;

/// <summary>
/// Where LWErrorHandler writes an error. These tests set the process-wide LogonInfo, so they run in
/// one collection.
/// </summary>
[Collection("LogonInfo")]
public class LWErrorHandlerTests
{
    [Fact]
    public void ErrorWithoutADatabaseGoesToTheErrorFileAndBecomesTheLastError()
    {
        // Both are cleared so that no database route is open to the handler.
        LogonInfo.ConnectionString = null;
        LogonInfo.TheSessionProxy = null;
        string marker = "no database " + Guid.NewGuid().ToString("N");

        // The exception comes from Thrown, so its stack trace names this class and that method,
        // which Error is then checked for.
        LWErrorHandler.LogErrorToDB(Thrown(marker + "\nsecond line"), Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString());

        // Last is used because the log files keep lines from earlier runs; the marker narrows the
        // search to this run's line.
        string line = ErrorFileLines().Last(l => l.Contains(marker));
        string[] fields = line.Split('\t');
        Assert.Equal(15, fields.Length);
        // The newline comes back as a space, keeping the entry on one line. For example, "no
        // database X\nsecond line" is read back as "no database X second line".
        Assert.Equal(marker + " second line", fields[5]);
        Assert.Equal("HIGH", fields[8]);
        Assert.Equal("DATABASE", fields[9]);
        Assert.Equal(typeof(LWErrorHandlerTests).FullName, Error.ClassName);
        Assert.Equal(nameof(Thrown), Error.MethodName);
        Assert.Equal("HIGH", Error.SecurityLevel);
    }

    [Fact]
    public void ErrorIsStoredInTheErrorTableOfTheSignedInDatabase()
    {
        SignOn();
        string marker = "stored " + Guid.NewGuid().ToString("N");

        LWErrorHandler.LogErrorToDB(marker, Error.SECURITY_LEVEL.LOW.ToString(), Error.LOG_TYPE.WARNING.ToString(), "LWWebTop", "Web", "6.8", "Login", "LoginButton_Click");
        // Unlike the file line, this variant keeps the newline in ERRORDESCRIPTION, as the last
        // assertion shows.
        LWErrorHandler.LogErrorToDBWithLineSeperation(marker + "\nline 2", "LOW", "WARNING", "POSTRESULT6", "POSTRESULT6", "6.8", "PostResults", "LogPr6");

        DataTable rows = ErrorRows(marker);
        Assert.Equal(2, rows.Rows.Count);
        // Both rows share the marker prefix, so they are told apart by METHODNAME.
        DataRow first = rows.Select("METHODNAME = 'LoginButton_Click'").Single();
        Assert.Equal("LOW", first["SECURITYLEVEL"]);
        // USERINITIALS is filled from LogonInfo.UserInitials as SignOn sets it.
        Assert.Equal("ADMIN", first["USERINITIALS"]);
        Assert.Equal(marker + "\nline 2", rows.Select("METHODNAME = 'LogPr6'").Single()["ERRORDESCRIPTION"]);
    }

    [Fact]
    public void ErrorsLoggedToFileMoveIntoTheTableAtSignOn()
    {
        SignOn();
        string marker = "from file " + Guid.NewGuid().ToString("N");
        LWErrorHandler.LogErrorToFile(marker, "L2", "PATH", "LWPlatform", "Platform", "6.8", "LWLicense.cs", "LWSeralInfoEx");
        Assert.Contains(ErrorFileLines(), line => line.Contains(marker));

        // The base directory passed here is the second folder that ErrorFileLines reads.
        LWErrorHandler.WriteErrorFromFileToDB(AppDomain.CurrentDomain.BaseDirectory);

        Assert.Equal("LWSeralInfoEx", ErrorRows(marker).Rows.Cast<DataRow>().Single()["METHODNAME"]);
        Assert.DoesNotContain(ErrorFileLines(), line => line.Contains(marker));
    }

    /// <summary>
    /// Only LogonInfo fields are set; no sign-in call is made.
    /// </summary>
    private static void SignOn()
    {
        LogonInfo.ConnectionString = "Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS";
        LogonInfo.DatabaseType = "ORACLE";
        LogonInfo.UserID = 1;
        LogonInfo.UserInitials = "ADMIN";
    }

    private static DataTable ErrorRows(string marker)
    {
        // The trailing % matches the marker on its own and the marker followed by any further
        // text.
        return LogonInfo.CreateDatabase().ExecuteDataSet(CommandType.Text, "SELECT * FROM ERRORLOG WHERE ERRORDESCRIPTION LIKE '" + marker + "%'").Tables[0];
    }

    private static string[] ErrorFileLines()
    {
        // Folders that do not exist are skipped, so Directory.GetFiles is never called on a
        // missing path.
        return new[] { LWErrorHandler.ErrorFolder, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errors") }
            .Where(Directory.Exists).SelectMany(folder => Directory.GetFiles(folder, "*.log")).SelectMany(File.ReadAllLines).ToArray();
    }

    private static Exception Thrown(string message)
    {
        // The exception is thrown and caught so that it carries a stack trace; an exception that
        // is only constructed has none.
        try
        {
            throw new InvalidOperationException(message);
        }
        catch (InvalidOperationException ex)
        {
            return ex;
        }
    }
}
