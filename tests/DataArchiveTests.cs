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
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    private class Callback : ISampleArchiveCallBack
    {
        public readonly List<ArchiveProgress> Progress = new List<ArchiveProgress>();

        public void NotifyProgress(ArchiveProgress progress)
        {
            lock (Progress)
            {
                Progress.Add(progress);
            }
        }

        public void NotifySamplesReceived(SampleData sampleData)
        {
        }

        public void NotifySampleCataLogReceived(SampleData sampleData)
        {
        }
    }

    private static ConnectionManager Database(string name, string user, string password) =>
        new ConnectionManager { DatabaseName = name, UserName = user, Password = password, DatabaseType = ArchiveDatabaseType.ORACLE };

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
        lock (callback.Progress)
        {
            return callback.Progress.ToList();
        }
    }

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

    private static int[] RowsOfSample(string database, string sampNo) =>
        new[] { "SAMPLE", "ANALYSIS", "RESULT", "COMMENTS" }.Select(table => Rows(database, table, sampNo)).ToArray();

    [Fact]
    public void MoveTakesTheSampleOutOfTheSourceAndCopyBringsItBack()
    {
        ConnectionManager lims = Database("LIMS", "LIMS", "LIMS");
        ConnectionManager archive = Database("LIMSARCH", "LIMS", "LIMS");

        List<ArchiveProgress> moved = Archive("AR00001", lims, archive, ArchiveOption.Move);

        Assert.Equal(new[] { 1, 1, 1, 1 }, RowsOfSample("LIMSARCH", "AR00001"));
        Assert.Equal(new[] { 0, 0, 0, 0 }, RowsOfSample("LIMS", "AR00001"));
        Assert.Contains(moved, progress => progress.SampNo == "AR00001" && progress.TableName == "RESULT");
        Assert.Contains(moved, progress => progress.SampNo == "AR00001" && progress.TableName == "SAMPLE" && progress.Percentage == 100);

        // Restoring copies the rows back and leaves the archive as it is.
        Archive("AR00001", archive, lims, ArchiveOption.Copy);

        Assert.Equal(new[] { 1, 1, 1, 1 }, RowsOfSample("LIMS", "AR00001"));
        Assert.Equal(new[] { 1, 1, 1, 1 }, RowsOfSample("LIMSARCH", "AR00001"));
    }

    [Fact]
    public void DestinationWithoutTheSampleTablesIsReportedAndNothingMoves()
    {
        List<ArchiveProgress> progress = Archive("AA00001", Database("LIMS", "LIMS", "LIMS"), Database("SYSCFG", "Admin", ""), ArchiveOption.Move);

        ArchiveProgress refusal = Assert.Single(progress, report => report.StatusMessage != null && report.StatusMessage.StartsWith("Schema comparison failed"));
        Assert.Contains("Table missing: SAMPLE,", refusal.StatusMessage);
        Assert.Equal(1, Rows("LIMS", "SAMPLE", "AA00001"));
    }
}
