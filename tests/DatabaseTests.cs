using System;
using System.Data;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

// The tests share the seeded database and the started services: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DatabaseTests
{
    [Fact]
    public void ConnectionStringOfUnknownProviderIsRefusedByName()
    {
        // An ODBC string that was not rewritten to SQLOLEDB / MSDAORA has no MariaDB mapping.
        var database = new GenericDatabase("Provider=MSDASQL;DSN=LIMS;UID=LIMS;PWD=LIMS", OleDbFactory.Instance);

        var refused = Assert.Throws<ArgumentException>(() => database.ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM SYSMGR"));
        Assert.Contains("'MSDASQL'", refused.Message);
    }
}
