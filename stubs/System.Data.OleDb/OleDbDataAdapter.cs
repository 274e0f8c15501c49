// Stand-in for System.Data.OleDb.OleDbDataAdapter and OleDbCommandBuilder (Mono has no OLE DB):
// fills and updates through the stand-in OleDbCommand.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
            : this(new OleDbCommand(selectCommandText, selectConnection))
        {
        }

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OleDbConnection(selectConnectionString))
        {
        }

        public new OleDbCommand SelectCommand
        {
            get { return (OleDbCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }

    /// <summary>Writes INSERT, UPDATE and DELETE commands with positional ? markers from the
    /// adapter's SELECT.</summary>
    public sealed class OleDbCommandBuilder : DbCommandBuilder
    {
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
        }

        protected override string GetParameterName(int parameterOrdinal) => "p" + parameterOrdinal;

        protected override string GetParameterName(string parameterName) => parameterName;

        protected override string GetParameterPlaceholder(int parameterOrdinal) => "?";

        /// <summary>
        /// An empty body, unlike .NET, which hooks the builder to the adapter's RowUpdating event
        /// so that Update gets the generated commands.
        /// </summary>
        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
        }
    }
}
