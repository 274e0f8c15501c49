// Stand-in for the outside Crystal Reports engine (a report renderer no registry serves), written from the
// pages that use it (033, 044). A report file here is plain text, in lines "Name=Value": "Command" is the
// report's own query and "Microsoft Data Link File" its data link file (.udl, named from the report's folder);
// an empty file is a report that takes its data from an ADO.NET data set (its one table says so through its
// database DLL, crdb_adoplus.dll). The data set given with SetDataSource is shown; without one, the report's
// query runs each time it is shown, through the OLE DB stand-in, on the connection of its data link file with
// the logon given to SetLogon. Each table is rendered as a plain HTML table. SetDatabaseLogon is not used.
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument
    {
        private string fileName;
        private DataSet dataSource;
        private string command;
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
            if (!File.Exists(filename))
            {
                throw new FileNotFoundException("Load report failed.", filename);
            }
            fileName = filename;
            command = null;
            ConnectionInfo connection = new ConnectionInfo();
            foreach (string line in File.ReadAllLines(filename))
            {
                if (line.StartsWith("Command="))
                {
                    command = line.Substring("Command=".Length);
                }
                else if (line.StartsWith(ConnectionInfo.DataLinkFile + "="))
                {
                    string dataLinkFile = Path.Combine(Path.GetDirectoryName(filename), line.Substring(ConnectionInfo.DataLinkFile.Length + 1));
                    connection.LogonProperties.Add(new NameValuePair2(ConnectionInfo.DataLinkFile, dataLinkFile));
                }
            }
            connection.Attributes.Collection.Add(new NameValuePair2("Database DLL", command == null ? "crdb_adoplus.dll" : "crdb_ado.dll"));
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
            DataSet data = dataSource;
            if (data == null && command != null)
            {
                data = new DataSet();
                using (OleDbConnection connection = new OleDbConnection(database.Tables[0].LogOnInfo.ConnectionInfo.DataLinkConnectionString()))
                {
                    new OleDbDataAdapter(command, connection).Fill(data, "Command");
                }
            }
            if (data != null)
            {
                foreach (DataTable table in data.Tables)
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
