/*
 * Runs the sample archive service through a duplex WCF channel to the configured
 * SampleArchiveService endpoint. Each run sets a source and a destination Oracle database, sends
 * sample numbers as a zipped XML table and collects the progress reports the service calls back
 * with. The tests then count the sample's rows in each database directly over OLE DB to see what
 * moved or was copied. The listing and catalogue operations return their results as SampleData
 * batches through the same callback, which the last test reads in arrival order.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.ServiceModel;
using LWDataArchive;
using LWDataArchive.DataContract;
using LWDataArchive.Interface;
using Xunit;

/// <summary>
/// The sample archive service (080 over 071/081) through a duplex client of the started host
/// (hosts/DataArchive/start), between the seeded databases LIMS and LIMSARCH.
/// </summary>
public class DataArchiveTests
{
    /// <summary>
    /// With UseSynchronizationContext false, callbacks are not marshalled to a captured
    /// synchronization context; the locks below keep the test thread's reads apart from the appends
    /// made on the service's callback threads.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Single)]
    private class Callback : ISampleArchiveCallBack
    {
        /// <summary>
        /// Every progress report in arrival order; Archive hands back a copy of it.
        /// </summary>
        public readonly List<ArchiveProgress> Progress = new List<ArchiveProgress>();

        /// <summary>
        /// The sample listing and the catalogue both deliver their rows here, as one SampleData per
        /// batch.
        /// </summary>
        public readonly List<SampleData> Batches = new List<SampleData>();

        public void NotifyProgress(ArchiveProgress progress)
        {
            lock (Progress)
            {
                Progress.Add(progress);
            }
        }

        public void NotifySamplesReceived(SampleData sampleData)
        {
            lock (Batches)
            {
                Batches.Add(sampleData);
            }
        }

        /// <summary>
        /// Catalogue batches share the Batches list, so a test clears it between a listing and a
        /// catalogue read.
        /// </summary>
        public void NotifySampleCataLogReceived(SampleData sampleData) => NotifySamplesReceived(sampleData);
    }

    private static ConnectionManager Database(string name, string user, string password) =>
        new ConnectionManager { DatabaseName = name, UserName = user, Password = password, DatabaseType = ArchiveDatabaseType.ORACLE };

    /// <summary>
    /// Both databases must be accepted, asserted true, before ArchiveData is called with a
    /// one-column SAMPLES table holding the single sample number. The factory is aborted in every
    /// case, even when an assertion fails.
    /// </summary>
    private static List<ArchiveProgress> Archive(string sampNo, ConnectionManager source, ConnectionManager destination, ArchiveOption option)
    {
        Callback callback = new Callback();
        DuplexChannelFactory<ISampleArchiveService> factory = new DuplexChannelFactory<ISampleArchiveService>(new InstanceContext(callback), "SampleArchiveService");
        ISampleArchiveService archive = factory.CreateChannel();
        try
        {
            Assert.True(archive.SetSourceDatabase(source));
            Assert.True(archive.SetDestinationDatabase(destination));
            DataTable samples = new DataTable("SAMPLES");
            samples.Columns.Add("SampNo");
            samples.Rows.Add(sampNo);
            archive.ArchiveData(new ZipArchiveData { ZipData = ArchiveSupport.DataTableToZipXML(samples) }, option);
        }
        finally
        {
            // Mono's net.tcp duplex session does not answer a graceful close.
            factory.Abort();
        }
        // A copy is returned under the lock, so the caller's list is separate from the one the
        // callback appends to.
        lock (callback.Progress)
        {
            return callback.Progress.ToList();
        }
    }

    /// <summary>
    /// Counts one table's rows for the sample, always as user LIMS. The sample number goes in as
    /// the positional ? parameter; the table name is concatenated into the text.
    /// </summary>
    private static int Rows(string database, string table, string sampNo)
    {
        using (OleDbConnection connection = new OleDbConnection("Provider=MSDAORA;Data Source=" + database + ";User ID=LIMS;Password=LIMS"))
        using (OleDbCommand command = new OleDbCommand("SELECT COUNT(*) FROM " + table + " WHERE SAMPNO = ?", connection))
        {
            command.Parameters.AddWithValue("SAMPNO", sampNo);
            connection.Open();
            return System.Convert.ToInt32(command.ExecuteScalar());
        }
    }

    /// <summary>
    /// Counts in the order SAMPLE, ANALYSIS, RESULT, COMMENTS; for example {1, 1, 1, 1} means one
    /// row in each.
    /// </summary>
    private static int[] RowsOfSample(string database, string sampNo) =>
        new[] { "SAMPLE", "ANALYSIS", "RESULT", "COMMENTS" }.Select(table => Rows(database, table, sampNo)).ToArray();

    [Fact]
    public void MoveTakesTheSampleOutOfTheSourceAndCopyBringsItBack()
    {
        ConnectionManager lims = Database("LIMS", "LIMS", "LIMS");
        ConnectionManager archive = Database("LIMSARCH", "LIMS", "LIMS");

        // After a Move, the archive holds one row per table and LIMS none. The reports include one
        // for RESULT and a SAMPLE report at 100 percent.
        List<ArchiveProgress> moved = Archive("AR00001", lims, archive, ArchiveOption.Move);

        Assert.Equal(new[] { 1, 1, 1, 1 }, RowsOfSample("LIMSARCH", "AR00001"));
        Assert.Equal(new[] { 0, 0, 0, 0 }, RowsOfSample("LIMS", "AR00001"));
        Assert.Contains(moved, progress => progress.SampNo == "AR00001" && progress.TableName == "RESULT");
        Assert.Contains(moved, progress => progress.SampNo == "AR00001" && progress.TableName == "SAMPLE" && progress.Percentage == 100);

        // Restoring copies the rows back and leaves the archive as it is.
        Archive("AR00001", archive, lims, ArchiveOption.Copy);

        Assert.Equal(new[] { 1, 1, 1, 1 }, RowsOfSample("LIMS", "AR00001"));
        Assert.Equal(new[] { 1, 1, 1, 1 }, RowsOfSample("LIMSARCH", "AR00001"));

        // Archiving it again finds its archived rows by their tables' keys and writes over them.
        List<ArchiveProgress> again = Archive("AR00001", lims, archive, ArchiveOption.Copy);

        // A second Copy over rows already archived still reports completion and leaves one row per
        // table, not two.
        Assert.Contains(again, progress => progress.SampNo == "AR00001" && progress.TableName == "SAMPLE" && progress.Percentage == 100);
        Assert.Equal(new[] { 1, 1, 1, 1 }, RowsOfSample("LIMSARCH", "AR00001"));
    }

    [Fact]
    public void SampleTextAndCommentsOfTwoAnalysesWithTheSameNumberAreArchivedAsWritten()
    {
        // The customer and comment text carry doubled quotes. The two comments share COMMENTNUMB 1
        // and differ only in their analysis part of OBJID.
        Lims.Connect().ExecuteNonQuery(CommandType.Text, "INSERT INTO SAMPLE (SAMPNO, SSTATUS, CUSTOMER, HSEC) VALUES ('AR00002', 'C', 'O''Neill', 0)");
        Lims.Connect().ExecuteNonQuery(CommandType.Text, "INSERT INTO LABOBJCOMMENTS (OBJID, OBJTYPE, COMMENTNUMB, COMMENTTEXT) VALUES "
            + "('AR00002_|_PH', 'SAMP_ANALYSIS', 1, 'Analyst''s meter'), ('AR00002_|_COND', 'SAMP_ANALYSIS', 1, 'Probe rinsed')");

        Archive("AR00002", Database("LIMS", "LIMS", "LIMS"), Database("LIMSARCH", "LIMS", "LIMS"), ArchiveOption.Move);

        DataTable archived = new DataTable();
        // UNION ALL puts the sample's customer and both comment texts into one two-column table.
        // Ordering by the first column puts "AR00002" before the "AR00002_|_" ids, and COND before
        // PH.
        using (OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT OBJID, COMMENTTEXT FROM LABOBJCOMMENTS WHERE OBJID LIKE 'AR00002%' "
            + "UNION ALL SELECT SAMPNO, CUSTOMER FROM SAMPLE WHERE SAMPNO = 'AR00002' ORDER BY 1",
            "Provider=MSDAORA;Data Source=LIMSARCH;User ID=LIMS;Password=LIMS"))
        {
            adapter.Fill(archived);
        }
        // Quotes arrive single, and neither comment overwrote the other.
        Assert.Equal(new[] { "AR00002 O'Neill", "AR00002_|_COND Probe rinsed", "AR00002_|_PH Analyst's meter" },
            archived.Rows.Cast<DataRow>().Select(row => row[0] + " " + row[1]));
    }

    [Fact]
    public void DestinationWithoutTheSampleTablesIsReportedAndNothingMoves()
    {
        // SYSCFG lacks the sample tables. Exactly one report must start with the schema failure
        // text and name SAMPLE as missing, while the sample's row stays in LIMS.
        List<ArchiveProgress> progress = Archive("AA00001", Database("LIMS", "LIMS", "LIMS"), Database("SYSCFG", "Admin", ""), ArchiveOption.Move);

        ArchiveProgress refusal = Assert.Single(progress, report => report.StatusMessage != null && report.StatusMessage.StartsWith("Schema comparison failed"));
        Assert.Contains("Table missing: SAMPLE,", refusal.StatusMessage);
        Assert.Equal(1, Rows("LIMS", "SAMPLE", "AA00001"));
    }

    [Fact]
    public void SelectedSamplesComeInBatchesOfTenAndACatalogueIsKeptOfArchivedSamples()
    {
        // Uses its own channel instead of Archive, because it calls the listing and catalogue
        // operations and reads Batches.
        Callback callback = new Callback();
        DuplexChannelFactory<ISampleArchiveService> factory = new DuplexChannelFactory<ISampleArchiveService>(new InstanceContext(callback), "SampleArchiveService");
        ISampleArchiveService archive = factory.CreateChannel();
        string archiveConnection = "Provider=MSDAORA;Data Source=LIMSARCH;User ID=LIMS;Password=LIMS";
        try
        {
            // Three samples times four: twelve rows.
            archive.GetSamples("SELECT A.SAMPNO FROM SAMPLE A, SAMPLE B WHERE A.SAMPNO IN ('AA00001', 'AA00002', 'AC00001') "
                + "AND B.SAMPNO IN ('AA00001', 'AA00002', 'AC00001', 'AR00001')", Database("LIMS", "LIMS", "LIMS"));
            // The twelve rows come back as a batch of ten, then a batch of two. A last batch with
            // no rows, null DtSample counted as 0, has IsProcessing false and marks the end.
            Assert.Equal(new[] { 10, 2, 0 }, callback.Batches.Select(batch => batch.DtSample?.Rows.Count ?? 0));
            Assert.Equal(new[] { true, true, false }, callback.Batches.Select(batch => batch.IsProcessing));
            // Cleared so that the catalogue's first batch is at index 0.
            callback.Batches.Clear();

            // Records AR00001 under configuration NIGHTLY in LIMSARCH. The query then joins the
            // catalogue master and sample state on CATALOG_ID.
            archive.SaveSampleArchiveCataLog(new[] { new SampleArchiveCatalog { SampNo = "AR00001", SourceDataBase = "LIMS", DestDatabase = "LIMSARCH", User = "admin" } },
                "NIGHTLY", archiveConnection, ArchiveDatabaseType.ORACLE);
            archive.GetSampleCatalog("SELECT M.CONFIG_NAME, M.ARCHIVE_USER, S.SAMPNO FROM CATALOG_MASTER M, ARCHIVED_SAMPLE_STATE S WHERE M.CATALOG_ID = S.CATALOG_ID", archiveConnection);
        }
        finally
        {
            factory.Abort();
        }

        DataRow entry = Assert.Single(callback.Batches[0].DtSample.Rows.Cast<DataRow>());
        // Saved as "admin", the user is read back as "ADMIN".
        Assert.Equal(new object[] { "NIGHTLY", "ADMIN", "AR00001" }, entry.ItemArray);
        Assert.False(callback.Batches.Last().IsProcessing);
    }
}
