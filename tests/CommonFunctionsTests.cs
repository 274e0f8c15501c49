/*
 * Checks two CommonFunctions helpers. One doubles single quotes for SQL literals and reverses it.
 * The other rewrites SQL Server statements for Oracle only.
 */
using LWBusinessLayer;
using Xunit;

public class CommonFunctionsTests
{
    [Fact]
    public void SingleQuotesAreDoubledForSqlLiteralsAndRestored()
    {
        Assert.Equal("O''Neil''s", CommonFunctions.FixSingleQuotes4SQL("O'Neil's"));
        // A null input gives an empty string rather than null.
        Assert.Equal(string.Empty, CommonFunctions.FixSingleQuotes4SQL(null));
        Assert.Equal("O'Neil's", CommonFunctions.RemoveSingleQuotesReplace4SQL(CommonFunctions.FixSingleQuotes4SQL("O'Neil's")));
    }

    [Fact]
    public void StatementsInSqlServerFormAreRewrittenForOracleOnly()
    {
        // Expected Oracle form: + becomes ||, STR becomes TO_CHAR, brackets become double quotes,
        // ISNULL becomes NVL and SUBSTRING becomes SUBSTR, while the quoted 'a+[b]' stays as
        // written.
        const string sqlServer = "SELECT ACODE + ':' + LTRIM(STR(OBJNUMB)) AS [Analyte], ISNULL(RESULT, 'a+[b]') FROM RESULT WHERE SUBSTRING(ACODE, 1, 1) = '$'";

        Assert.Equal("SELECT ACODE || ':' || LTRIM(TO_CHAR(OBJNUMB)) AS \"Analyte\", NVL(RESULT, 'a+[b]') FROM RESULT WHERE SUBSTR(ACODE, 1, 1) = '$'",
            CommonFunctions.GetCommandString(sqlServer, "Oracle"));
        Assert.Equal(sqlServer, CommonFunctions.GetCommandString(sqlServer, "SQLSERVER"));

        // A statement already written for Oracle keeps its SUBSTR, INSTR and quoted text.
        const string oracle = "SELECT SUBSTR(ACODE, 1, 1), INSTR(ACODE, 'X') FROM RESULT WHERE NVL(ANALYTE, 'O''Brien + 1') = ? AND SAMPNO LIKE ? || '%'";
        Assert.Equal(oracle, CommonFunctions.GetCommandString(oracle, "ORACLE"));
    }
}
