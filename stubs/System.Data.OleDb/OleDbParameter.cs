// Stand-in for System.Data.OleDb.OleDbParameter, OleDbParameterCollection and OleDbType (Mono has
// no OLE DB). Parameters are positional: the n-th one fills the n-th ? of the command text. The
// collection takes any DbParameter, as each assembly compiles its own copy of these classes.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Integer = 3,
        LongVarWChar = 203,
    }

    /// <summary>
    /// Has no OleDbType property, unlike .NET's OleDbParameter, whose DbType and OleDbType change
    /// together.
    /// </summary>
    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter()
        {
        }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        /// <summary>MariaDB takes the type from the value that is set later; an Excel file, from the DbType (Integer: Int32).</summary>
        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            DbType = dataType == OleDbType.Integer ? DbType.Int32 : DbType.String;
        }

        public OleDbParameter(string name, OleDbType dataType, int size)
            : this(name, dataType)
        {
            Size = size;
        }

        public override DbType DbType { get; set; } = DbType.String;

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        /// <summary>
        /// Always goes back to String, unlike .NET, which resets DbType and OleDbType to be
        /// inferred from Value again.
        /// </summary>
        public override void ResetDbType() => DbType = DbType.String;
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> items = new List<DbParameter>();

        public override int Count => items.Count;

        public override object SyncRoot => items;

        public new OleDbParameter this[int index] => (OleDbParameter)items[index];

        public OleDbParameter Add(OleDbParameter value)
        {
            items.Add(value);
            return value;
        }

        public OleDbParameter AddWithValue(string parameterName, object value) => Add(new OleDbParameter(parameterName, value));

        /// <summary>
        /// Takes null, and the same parameter twice, without a check, where .NET throws
        /// ArgumentNullException or ArgumentException.
        /// </summary>
        public override int Add(object value)
        {
            items.Add((DbParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear() => items.Clear();

        public override bool Contains(object value) => items.Contains((DbParameter)value);

        public override bool Contains(string value) => IndexOf(value) >= 0;

        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);

        public override IEnumerator GetEnumerator() => items.GetEnumerator();

        public override int IndexOf(object value) => items.IndexOf((DbParameter)value);

        /// <summary>
        /// Matches names case-sensitively only, where .NET's OleDbParameterCollection falls back to
        /// a case-insensitive match.
        /// </summary>
        public override int IndexOf(string parameterName) => items.FindIndex(item => item.ParameterName == parameterName);

        public override void Insert(int index, object value) => items.Insert(index, (DbParameter)value);

        public override void Remove(object value) => items.Remove((DbParameter)value);

        public override void RemoveAt(int index) => items.RemoveAt(index);

        public override void RemoveAt(string parameterName) => items.RemoveAt(IndexOf(parameterName));

        protected override DbParameter GetParameter(int index) => items[index];

        protected override DbParameter GetParameter(string parameterName) => items[IndexOf(parameterName)];

        protected override void SetParameter(int index, DbParameter value) => items[index] = value;

        protected override void SetParameter(string parameterName, DbParameter value) => items[IndexOf(parameterName)] = value;
    }
}
