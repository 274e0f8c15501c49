/*
 * Pins down LWPlatform's static helpers using fixed inputs. It covers the SQL date literal chosen
 * for each database type, the password hash, the two reversible ciphers, the decryption events
 * UserInfo raises for its credentials, and the licence check on a folder with no usable control
 * file. The helpers are called directly, with no database or form. Only the licence test touches
 * the file system, and it uses a fresh temporary folder that it deletes afterwards.
 */
using System;
using System.IO;
using LWPlatform;
using Xunit;

/// <summary>
/// The date literals, hashes and ciphers the platform's SQL, sign-on and stored credentials rest on.
/// </summary>
public class PlatformCipherTests
{
    /// <summary>
    /// The type names are spelled in both upper and lower case. A type with no case of its own, DB2
    /// here, is expected to give an empty string rather than an exception.
    /// </summary>
    [Theory]
    [InlineData("ORACLE", "TO_DATE('03/04/2024 13:05:09','mm/dd/yyyy hh24:mi:ss')")]
    [InlineData("sqlserver", "'03/04/2024 13:05:09'")]
    [InlineData("MSACCESS", "#03/04/2024 13:05:09#")]
    [InlineData("DB2", "")]
    public void QueryDateTimeWritesTheLiteralOfTheDatabaseType(string databaseType, string literal)
    {
        Assert.Equal(literal, LWAuthenticateUtility.QueryDateTime(new DateTime(2024, 3, 4, 13, 5, 9), databaseType));
    }

    [Fact]
    public void PasswordHashIsLowercaseHexMd5OfUtf8()
    {
        // The expected value is the MD5 digest written as 32 lowercase hex digits, with no
        // separators.
        Assert.Equal("21232f297a57a5a743894a0e4a801fc3", EncryptPW.GetMd5Hash("admin"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void StoredPasswordDecryptsWithTheFlagItWasEncryptedWith(bool useHashing)
    {
        // The text holds a non-ASCII letter and an apostrophe, and both must survive the round
        // trip unchanged.
        string stored = EncryptPW.EncryptPassword("smtp p\u00e4ss'word", useHashing);

        Assert.NotEqual("smtp p\u00e4ss'word", stored);
        Assert.Equal("smtp p\u00e4ss'word", EncryptPW.DecryptPassword(stored, useHashing));
        // Decrypting with the opposite flag must not give back the plain text. Decrypts turns a
        // failed decryption into null, which also passes this check.
        Assert.NotEqual("smtp p\u00e4ss'word", Decrypts(stored, !useHashing));
    }

    [Fact]
    public void ControlFieldCipherIsOnePairThatEnciphersPrefixesToPrefixes()
    {
        string cipher = LWAuthenticateUtility.EncryptNew("IAI_HPLC 20240131", "K3y~");

        // The cipher keeps the text's length, one character out for each character in, which is
        // what lets a prefix encipher to a prefix.
        Assert.Equal("IAI_HPLC 20240131".Length, cipher.Length);
        Assert.NotEqual("IAI_HPLC 20240131", cipher);
        Assert.Equal("IAI_HPLC 20240131", LWAuthenticateUtility.DecryptNew(cipher, "K3y~"));
        // LWLicense finds option codes of a type by comparing the enciphered type with the field's start.
        Assert.StartsWith(LWAuthenticateUtility.EncryptNew("IAI_", "K3y~"), cipher);
    }

    [Fact]
    public void RegistryCredentialsAreDecryptedThroughTheUserInfoEvents()
    {
        // Reading DBUserName and DBPassword back is expected to go through the DecryptUserName and
        // DecryptPassword events wired below. The enciphered name comes back plain, and an empty
        // password stays empty.
        using (var user = new LWPlatformServiceHelper.UserInfo())
        {
            user.DecryptUserName += LWAuthenticateUtility.Decryption;
            user.DecryptPassword += LWAuthenticateUtility.Decryption;
            user.DBUserName = LWAuthenticateUtility.EncryptNew("LIMS", "PRILETOR");
            user.DBPassword = string.Empty;

            Assert.Equal("LIMS", user.DBUserName);
            Assert.Equal(string.Empty, user.DBPassword);
        }
    }

    [Fact]
    public void LicenceCheckRefusesWithoutAControlFile()
    {
        // A folder unique to each run, holding only one .CTL file whose text is not a control
        // file. The check must refuse it and leave TimeBomb at DateTime.MinValue.
        string folder = Path.Combine(Path.GetTempPath(), "lwctl-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "README.CTL"), "not a control file");
        try
        {
            Assert.False(LWLicense.LWSerialInfoEx(folder, false));
            Assert.Equal(DateTime.MinValue, LWLicense.TimeBomb);
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }

    /// <summary>
    /// Returns null when the wrong flag makes DecryptPassword throw CryptographicException, so
    /// either outcome can be compared.
    /// </summary>
    private static string Decrypts(string stored, bool useHashing)
    {
        try
        {
            return EncryptPW.DecryptPassword(stored, useHashing);
        }
        catch (System.Security.Cryptography.CryptographicException)
        {
            return null;
        }
    }
}
