// Stand-in for the outside Crystal Reports engine (a report renderer no registry serves), written from the
// pages that use it (033, 044): the logon and connection descriptions of a report's tables. A report that runs
// its own query connects as its data link file (.udl) says, with the user and password given to SetLogon;
// SetConnection is accepted and not used.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;

namespace CrystalDecisions.Shared
{
    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public class ConnectionInfo
    {
        internal const string DataLinkFile = "Microsoft Data Link File";

        private string user;
        private string password;
        private DbConnectionAttributes attributes = new DbConnectionAttributes();
        private NameValuePairs2 logonProperties = new NameValuePairs2();

        public DbConnectionAttributes Attributes
        {
            get { return attributes; }
        }

        public NameValuePairs2 LogonProperties
        {
            get { return logonProperties; }
        }

        public void SetConnection(string server, string database, string user, string password)
        {
        }

        public void SetLogon(string user, string password)
        {
            this.user = user;
            this.password = password;
        }

        /// <summary>The OLE DB connection string of the data link file (its last line), with the logon set.</summary>
        internal string DataLinkConnectionString()
        {
            string[] lines = File.ReadAllLines(Convert.ToString(logonProperties.LookupNameValuePair(DataLinkFile).Value));
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = Array.FindLast(lines, line => line.Trim().Length > 0) };
            if (user != null)
            {
                builder["User ID"] = user;
                builder["Password"] = password;
            }
            return builder.ConnectionString;
        }
    }

    public class DbConnectionAttributes
    {
        private NameValuePairs2 collection = new NameValuePairs2();

        public NameValuePairs2 Collection
        {
            get { return collection; }
        }
    }

    public class NameValuePairs2 : List<NameValuePair2>
    {
        public bool ContainsKey(string name)
        {
            return LookupNameValuePair(name) != null;
        }

        public NameValuePair2 LookupNameValuePair(string name)
        {
            return Find(pair => pair.Name == name);
        }
    }

    public class NameValuePair2
    {
        public NameValuePair2(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
