using System;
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
        LogonInfo.ConnectionString = null;
        LogonInfo.TheSessionProxy = null;
        string marker = "no database " + Guid.NewGuid().ToString("N");

        LWErrorHandler.LogErrorToDB(Thrown(marker + "\nsecond line"), Error.SECURITY_LEVEL.HIGH.ToString(), Error.LOG_TYPE.DATABASE.ToString());

        string line = ErrorFileLines().Last(l => l.Contains(marker));
        string[] fields = line.Split('\t');
        Assert.Equal(15, fields.Length);
        Assert.Equal(marker + " second line", fields[5]);
        Assert.Equal("HIGH", fields[8]);
        Assert.Equal("DATABASE", fields[9]);
        Assert.Equal(typeof(LWErrorHandlerTests).FullName, Error.ClassName);
        Assert.Equal(nameof(Thrown), Error.MethodName);
        Assert.Equal("HIGH", Error.SecurityLevel);
    }

    private static string[] ErrorFileLines()
    {
        string folder = Directory.Exists(LWErrorHandler.ErrorFolder) ? LWErrorHandler.ErrorFolder : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Errors");
        return Directory.GetFiles(folder, "*.log").SelectMany(File.ReadAllLines).ToArray();
    }

    private static Exception Thrown(string message)
    {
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
