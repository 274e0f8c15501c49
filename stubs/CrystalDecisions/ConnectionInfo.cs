// Stand-in for the outside Crystal Reports engine (a report renderer no registry serves), written from the
// pages that use it (033, 044): the logon and connection descriptions of a report's tables. The stand-in
// connects to no database, so SetConnection and SetLogon are accepted and not used.
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public class ConnectionInfo
    {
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
