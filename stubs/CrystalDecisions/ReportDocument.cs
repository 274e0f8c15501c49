// Stand-in for the outside Crystal Reports engine (a report renderer no registry serves), written from the
// pages that use it (033, 044). It reads no report file: Load only checks that the file is there. Every
// report it loads takes its data from an ADO.NET data set (its one table says so through its database DLL,
// crdb_adoplus.dll), given with SetDataSource, and it renders each table of that data set as a plain HTML
// table. Database logons are accepted and not used: nothing connects to a database.
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        private string fileName;
        private DataSet dataSource;
        private ReportDatabase database = new ReportDatabase();

        public ReportDocument()
        {
            RecordSelectionFormula = string.Empty;
        }

        public ReportDatabase Database
        {
            get { return database; }
        }

        public List<ConnectionInfo> DataSourceConnections
        {
            get { return database.Tables.ConvertAll(table => table.LogOnInfo.ConnectionInfo); }
        }

        public string RecordSelectionFormula { get; set; }

        public void Load(string filename)
        {
            // The engine runs on Windows, where a file is found by its name in any case (the report
            // menu's links are upper-cased): a name not found as written is looked up ignoring case.
            string folder = Path.GetDirectoryName(filename);
            if (!File.Exists(filename) && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    if (string.Equals(Path.GetFileName(file), Path.GetFileName(filename), System.StringComparison.OrdinalIgnoreCase))
                    {
                        filename = file;
                    }
                }
            }
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Load report failed.", filename);
            }
            fileName = filename;
            ConnectionInfo connection = new ConnectionInfo();
            connection.Attributes.Collection.Add(new NameValuePair2("Database DLL", "crdb_adoplus.dll"));
            database = new ReportDatabase();
            database.Tables.Add(new Table(connection));
        }

        public void SetDataSource(DataSet dataSet)
        {
            dataSource = dataSet;
        }

        public void SetDatabaseLogon(string user, string password, string server, string databaseName)
        {
        }

        public void Close()
        {
            dataSource = null;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>The report's name: its file name without folder and extension.</summary>
        internal string Name
        {
            get
            {
                string name = fileName ?? string.Empty;
                name = name.Substring(name.LastIndexOfAny(new[] { '/', '\\' }) + 1);
                return Path.GetFileNameWithoutExtension(name);
            }
        }

        /// <summary>The report as HTML: its name, then one table per table of the data source.</summary>
        internal string ToHtml()
        {
            StringWriter html = new StringWriter();
            html.Write("<h3>" + HttpUtility.HtmlEncode(Name) + "</h3>");
            if (dataSource != null)
            {
                foreach (DataTable table in dataSource.Tables)
                {
                    html.Write("<table border=\"1\" cellspacing=\"0\" cellpadding=\"2\"><caption>" + HttpUtility.HtmlEncode(table.TableName) + "</caption><tr>");
                    foreach (DataColumn column in table.Columns)
                    {
                        html.Write("<th>" + HttpUtility.HtmlEncode(column.ColumnName) + "</th>");
                    }
                    html.Write("</tr>");
                    foreach (DataRow row in table.Rows)
                    {
                        html.Write("<tr>");
                        foreach (object value in row.ItemArray)
                        {
                            html.Write("<td>" + HttpUtility.HtmlEncode(System.Convert.ToString(value)) + "</td>");
                        }
                        html.Write("</tr>");
                    }
                    html.Write("</table>");
                }
            }
            return html.ToString();
        }
    }

    public class ReportDatabase
    {
        private List<Table> tables = new List<Table>();

        public List<Table> Tables
        {
            get { return tables; }
        }
    }

    public class Table
    {
        private TableLogOnInfo logOnInfo = new TableLogOnInfo();

        internal Table(ConnectionInfo connectionInfo)
        {
            logOnInfo.ConnectionInfo = connectionInfo;
        }

        public TableLogOnInfo LogOnInfo
        {
            get { return logOnInfo; }
        }

        public string Location { get; set; }
    }
}
