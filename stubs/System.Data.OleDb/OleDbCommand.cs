// Stand-in for System.Data.OleDb.OleDbCommand (Mono has no OLE DB): runs its text with the
// positional ? parameters through MySqlConnector on the connection's MariaDB session, taking the
// SQL as Oracle and Jet do where MariaDB would refuse or misread it. On a connection to an Excel
// file, an insert goes into the file (OleDbExcel); nothing else is taken there.
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        /// <summary>
        /// Read left to right, so that quoted text is never searched: the quoted first argument of
        /// TO_DATE (kept, TO_DATE reads it in its own format), other quoted text, TO_CHAR of one
        /// argument, and a Jet #date# literal.
        /// </summary>
        private static readonly Regex Foreign = new Regex(@"\bTO_DATE\s*\(\s*'[^']*'|'(?<text>[^']*)'|\bTO_CHAR\s*\((?<number>(?:[^(),']|'[^']*'|\([^()]*\))*)\)|#(?<jet>[\d/:. -]+(?:[AP]M)?)#",
            RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);

        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; } = 30;

        public override CommandType CommandType { get; set; } = CommandType.Text;

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        public new OleDbConnection Connection { get; set; }

        public new OleDbParameterCollection Parameters => parameters;

        public new OleDbTransaction Transaction { get; set; }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OleDbConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection => parameters;

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (OleDbTransaction)value; }
        }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        public override int ExecuteNonQuery() => Connection?.Excel != null ? Connection.Excel.Execute(CommandText, parameters) : Run(command => command.ExecuteNonQuery());

        public override object ExecuteScalar() => Run(command => command.ExecuteScalar());

        public new OleDbDataReader ExecuteReader() => ExecuteReader(CommandBehavior.Default);

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior) => Run(command => new OleDbDataReader(command.ExecuteReader(behavior)));

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => ExecuteReader(behavior);

        private T Run<T>(Func<MySqlCommand, T> work)
        {
            if (Connection?.Excel != null)
            {
                throw new NotSupportedException("The OLE DB stand-in's Excel connection takes an INSERT only, not: " + CommandText);
            }
            MySqlCommand command = new MySqlCommand(Taken(CommandText, Connection?.Jet == true), Connection?.Inner, Transaction?.Inner) { CommandTimeout = CommandTimeout };
            foreach (DbParameter parameter in parameters)
            {
                command.Parameters.Add(new MySqlParameter { Value = parameter.Value is string text && IsSessionDate(text, out DateTime date) ? date : parameter.Value });
            }
            return OleDbException.Run(() => work(command));
        }

        /// <summary>
        /// The SQL as MariaDB takes it: TO_CHAR of one argument (a number, where MariaDB's TO_CHAR
        /// takes only dates) becomes CONCAT of it; quoted date text in the session's format, and on
        /// a Jet connection a #date# literal (month first, as Jet reads it), become timestamps.
        /// </summary>
        private static string Taken(string sql, bool jet) => sql == null ? null : Foreign.Replace(sql, match =>
        {
            DateTime date;
            if (match.Groups["number"].Success)
            {
                return "CONCAT(" + match.Groups["number"].Value + ")";
            }
            if (jet && match.Groups["jet"].Success && DateTime.TryParse(match.Groups["jet"].Value, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
                || match.Groups["text"].Success && IsSessionDate(match.Groups["text"].Value, out date))
            {
                return "TIMESTAMP'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            }
            return match.Value;
        });

        /// <summary>
        /// Text in the session's date format, which Oracle reads into a DATE column: here the
        /// general date and time format of the culture (what DateTime.ToString() writes).
        /// </summary>
        private static bool IsSessionDate(string text, out DateTime date) =>
            DateTime.TryParseExact(text, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
    }
}
