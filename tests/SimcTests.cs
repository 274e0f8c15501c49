/*
 * Tests run the SIMC object model and its data-access classes against the seeded laboratory
 * database, then check the stored rows with direct SQL. The Lims helpers open a connection, load a
 * SIMC for the given sample numbers and pick an analysis of the first loaded sample by its code.
 * Most tests change seeded rows and put them back, either in a finally block or inside
 * WebSiteTests.RestoringSample, because other tests assert on the seeded values.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Linq;
using LWSIMCServer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Xunit;

/// <summary>
/// The seeded laboratory database (db/start) as the programs reach it.
/// </summary>
static class Lims
{
    /// <summary>
    /// Each call builds a new Database over the OLE DB provider, so a test holds one for its own
    /// SQL while Load opens another for the SIMC.
    /// </summary>
    public static Database Connect()
    {
        return new GenericDatabase("Provider=MSDAORA;Data Source=LIMS;User ID=LIMS;Password=LIMS", OleDbFactory.Instance);
    }

    public static SIMC Load(params string[] sampleNumbers)
    {
        SIMC simc = new SIMC("ADMIN", "LIMS", "ORACLE", Connect());
        simc.LoadFromDatabase(sampleNumbers);
        return simc;
    }

    public static AssignedAnalysis Analysis(SIMC simc, string analysisCode)
    {
        // Only Samps[0] is searched, so with several sample numbers only the first loaded sample
        // counts; First throws when no analysis has the code, which fails the test at this point.
        return simc.SampGroup.Samps[0].Analyses.First(a => a.AnalysisCode == analysisCode);
    }
}

/// <summary>
/// xUnit runs the classes of one collection one after another, so tests that edit and restore
/// shared rows do not overlap with other tests in "LIMS".
/// </summary>
[Collection("LIMS")]
public class SimcTests
{
    [Fact]
    public void ChangedResultIsSavedAndReadBack()
    {
        Database db = Lims.Connect();
        try
        {
            SIMC simc = Lims.Load("AA00002");
            Assert.Equal("AA00002", simc.SampGroup.Samps[0].SampNo);
            ComponentResult result = Lims.Analysis(simc, "PH").Analytes[0].Results[0];
            Assert.Equal("7.2", result.Result);
            // Checking COND as well as PH shows that the load read more than one analysis of the
            // sample.
            Assert.Equal("450", Lims.Analysis(simc, "COND").Analytes[0].Results[0].Result);

            result.Result = "7.4";
            simc.SaveChangesToDatabase();

            // Reading the row directly proves the change was stored and not only held in memory;
            // the next line loads a fresh SIMC to show it reads back.
            Assert.Equal("7.4", db.ExecuteScalar(CommandType.Text, "SELECT RESULT FROM RESULT WHERE SAMPNO = 'AA00002' AND ACODE = 'PH'"));
            Assert.Equal("7.4", Lims.Analysis(Lims.Load("AA00002"), "PH").Analytes[0].Results[0].Result);
        }
        finally
        {
            // Restores the seeded 7.2 even when an assertion fails.
            db.ExecuteNonQuery(CommandType.Text, "UPDATE RESULT SET RESULT = '7.2' WHERE SAMPNO = 'AA00002' AND ACODE = 'PH'");
        }
    }

    [Fact]
    public void AnalysisFieldSavedEmptyTakesANewValue()
    {
        Database db = Lims.Connect();
        SIForms forms = Lims.Analysis(Lims.Load("AA00001"), "PH").AnlSIForms;
        try
        {
            // Saves twice, first with an empty value and then "PHM02", each in its own committed
            // transaction, so the second save has to overwrite a field stored empty.
            foreach (string value in new[] { "", "PHM02" })
            {
                forms[0].TheSIFields.First(f => f.Name == "METER").CurrentValue = value;
                using (DbConnection connection = db.CreateConnection())
                {
                    connection.Open();
                    DbTransaction transaction = connection.BeginTransaction();
                    forms.Save("AA00001", "PH", transaction);
                    transaction.Commit();
                }
            }

            // OBJID joins the sample number and analysis code with "_|_".
            Assert.Equal("PHM02", db.ExecuteScalar(CommandType.Text, "SELECT FLDVALUE FROM LABOBJSPECINFO WHERE OBJID = 'AA00001_|_PH'"));
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "UPDATE LABOBJSPECINFO SET FLDVALUE = 'PHM01' WHERE OBJID = 'AA00001_|_PH'");
        }
    }

    [Fact]
    public void PendingSampleThatTheExplorerShowsItsInternalUsersLoads()
    {
        Assert.Equal("I", Lims.Load("AE00002").SampGroup.Samps[0].SStatus);
    }

    [Fact]
    public void WorkflowMovesTheSampleOnlyAlongItsTransitions()
    {
        Database db = Lims.Connect();
        SIMC simc = Lims.Load("AA00001");
        try
        {
            // "NULL" is not a state the sample can reach, so the call returns false; RETIRED is
            // reachable from the seeded ACTIVE state that the finally block restores.
            Assert.False(WfaState.PerformManualTransition("AA00001", "NULL", simc.TheUserInfo, db));
            Assert.True(WfaState.PerformManualTransition("AA00001", "RETIRED", simc.TheUserInfo, db));
            Assert.Equal("RETIRED", db.ExecuteScalar(CommandType.Text, "SELECT CURRENT_STATE FROM SAMPLE WHERE SAMPNO = 'AA00001'"));
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "UPDATE SAMPLE SET CURRENT_STATE = 'ACTIVE' WHERE SAMPNO = 'AA00001'");
        }
    }

    [Fact]
    public void AnalysisRemovedAndAddedAgainIsKept()
    {
        WebSiteTests.RestoringSample("AA00002", () =>
        {
            SIMC simc = Lims.Load("AA00002");
            // Removing and re-adding the same analysis before a single save must leave exactly one
            // ANALYSIS row: neither zero from a delete alone nor two from a duplicate insert.
            simc.SampGroup.Samps[0].Analyses.Remove("COND");
            simc.SampGroup.Samps[0].Analyses.Add("COND");
            simc.SaveChangesToDatabase();
            Assert.Equal(1, Convert.ToInt32(Lims.Connect().ExecuteScalar(CommandType.Text, "SELECT COUNT(*) FROM ANALYSIS WHERE SAMPNO = 'AA00002' AND ACODE = 'COND'")));
        });
    }

    [Fact]
    public void ContainerAfterTheLetterZIsNumbered()
    {
        Database db = Lims.Connect();
        try
        {
            // Seeds a container whose id ends in the letter Z; Z is the 26th letter, so the next
            // id saved for the sample is expected to take the number 27.
            db.ExecuteNonQuery(CommandType.Text, "INSERT INTO CONTAINER_HEADER (CONT_NO, SAMPNO, PSSAMPLEID, CONT_TYPE, CONT_DESC, CONT_ID) VALUES (90, 'AA00002', 0, 'OLD', 'Old bottle', 'AA00002-Z')");
            SIMC simc = Lims.Load("AA00002");
            new AnalysisContainerDataAccess(db, simc.TheUserInfo).SaveContainerBySample("AA00002", simc.SampGroup.Samps[0].Analyses);
            Assert.Equal("AA00002-27", db.ExecuteScalar(CommandType.Text, "SELECT CONT_ID FROM CONTAINER_HEADER WHERE SAMPNO = 'AA00002'"));
        }
        finally
        {
            // The CONTAINER_ANALYSIS rows go first because they are found through CONTAINER_HEADER
            // by CONT_NO; deleting the headers first would leave those rows unmatched.
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM CONTAINER_ANALYSIS WHERE CONT_NO IN (SELECT CONT_NO FROM CONTAINER_HEADER WHERE SAMPNO = 'AA00002')");
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM CONTAINER_HEADER WHERE SAMPNO = 'AA00002'");
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM CONTAINER_HISTORY WHERE SAMPNO = 'AA00002'");
            // Puts the CONTAINERID counter back to 1 for later runs.
            db.ExecuteNonQuery(CommandType.Text, "UPDATE SYSMGR SET SYSMGRLVAL = 1 WHERE SYSMGROPT = 'CONTAINERID'");
        }
    }

    [Fact]
    public void NewCommentIsNumberedAfterTheLastAndStoredAsTyped()
    {
        WebSiteTests.RestoringSample("AA00002", () =>
        {
            Database db = Lims.Connect();
            // With comment 2 already stored, the new comment must be numbered 3, one past the
            // highest, while the seeded text stays untouched.
            db.ExecuteNonQuery(CommandType.Text, "INSERT INTO LABOBJCOMMENTS (OBJID, OBJTYPE, COMMENTNUMB, COMMENTTEXT, MODDATE, MODUSER, HSEC) VALUES ('AA00002', 'SAMPLE', 2, 'Cap replaced', SYSDATE, 'ADMIN', 0)");
            SIMC simc = Lims.Load("AA00002");
            // The apostrophe in the text must reach the database as typed.
            simc.SampGroup.Samps[0].TheComments.Add(new Comment(simc.TheUserInfo, db, "Bottle wasn't cooled", 0));
            simc.SaveChangesToDatabase();
            Assert.Equal("Cap replaced", db.ExecuteScalar(CommandType.Text, "SELECT COMMENTTEXT FROM LABOBJCOMMENTS WHERE OBJID = 'AA00002' AND COMMENTNUMB = 2"));
            Assert.Equal("Bottle wasn't cooled", db.ExecuteScalar(CommandType.Text, "SELECT COMMENTTEXT FROM LABOBJCOMMENTS WHERE OBJID = 'AA00002' AND COMMENTNUMB = 3"));
        });
    }

    [Fact]
    public void DocumentsOfASampleKeepTheirStoredNumbers()
    {
        Database db = Lims.Connect();
        try
        {
            db.ExecuteNonQuery(CommandType.Text, "INSERT INTO LABOBJOBJECTS (OBJID, OBJTYPE, OBJNUMB, OBJDESCR, OBJSPEC, MODDATE, MODUSER, OBJDATA, HSEC) VALUES "
                + "('AA00002', 'SAMPLE', 2, 'Chain of custody', 'COC.TXT', SYSDATE, 'ADMIN', 'Signed', 0), ('AA00002', 'SAMPLE', 5, 'Field sheet', 'FIELD.TXT', SYSDATE, 'ADMIN', 'Clear', 0)");
            // The seeded numbers 2 and 5 leave gaps; loading must report them as stored and not
            // renumber them 1 and 2.
            Assert.Equal(new[] { 2, 5 }, Lims.Load("AA00002").SampGroup.Samps[0].DocObjects.Select(d => d.DocumentNumber));
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM LABOBJOBJECTS WHERE OBJID = 'AA00002'");
        }
    }

    [Fact]
    public void DocumentOfAnAnalysisKeepsItsDataThroughXml()
    {
        SIMC simc = new SIMC("ADMIN", "LIMS", "ORACLE", Lims.Connect());
        // Round-trips AA00001 through XML into a fresh SIMC; the document's bytes must decode, as
        // ASCII, to the seeded text.
        simc.LoadFromXML(Lims.Load("AA00001").SaveAsXML());
        Assert.Equal("pH 4.0 / 7.0 / 10.0 buffers", System.Text.Encoding.ASCII.GetString(Lims.Analysis(simc, "PH").DocObjects.Single().Data));
    }

    [Fact]
    public void DocumentOfAGroupReadFromXmlGetsItsStoredData()
    {
        Database db = Lims.Connect();
        try
        {
            db.ExecuteNonQuery(CommandType.Text, "INSERT INTO LABOBJOBJECTS (OBJID, OBJTYPE, OBJNUMB, OBJDESCR, OBJSPEC, MODDATE, MODUSER, OBJDATA, HSEC) VALUES "
                + "('G1', 'GROUP', 1, 'Route', 'ROUTE.TXT', SYSDATE, 'ADMIN', 'North', 0)");
            // The user info comes from a loaded sample only so that DocumentObjects can be
            // constructed.
            var documents = new DocumentObjects(ObjectType.Group, "G1", "", Lims.Load("AA00002").TheUserInfo, db);
            // The XML carries the document's description and key fields but no data, so the data
            // must come from the LABOBJOBJECTS row inserted above, keyed by G1, GROUP and number
            // 1.
            documents.LoadFromXML(System.Xml.Linq.XElement.Parse("<GROUP><DOCUMENTOBJECTS><DOCUMENTOBJECT DOCUMENTDESCRIPTION='Route' ORIGINALFILESPECIFICATION='ROUTE.TXT' "
                + "DOCUMENTNUMBER='1' DOCOBJECTASSOCIATIONTYPE='IMPORTED' SAMPLENO='' ACODE='' GROUPID='G1' OBJTYPE='GROUP' /></DOCUMENTOBJECTS></GROUP>"));
            Assert.Equal("North", System.Text.Encoding.ASCII.GetString(documents.Single().Data));
        }
        finally
        {
            db.ExecuteNonQuery(CommandType.Text, "DELETE FROM LABOBJOBJECTS WHERE OBJID = 'G1'");
        }
    }
}
