// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: command and parameters.
// Each execution hands the text and parameters to a SQLite command on the same connection and
// reports SQLite errors as SqlCeException.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        public SqlCeParameter() { }
        public SqlCeParameter(string parameterName, object value) { ParameterName = parameterName; Value = value; }

        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override string SourceColumn { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override bool SourceColumnNullMapping { get; set; }
        public override object Value { get; set; }
        public override int Size { get; set; }
        public override void ResetDbType() { DbType = DbType.String; }
    }

    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> list = new List<SqlCeParameter>();

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            var p = new SqlCeParameter(parameterName, value);
            list.Add(p);
            return p;
        }

        public override int Add(object value) { list.Add((SqlCeParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() => list.Clear();
        public override bool Contains(object value) => list.Contains((SqlCeParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
        public override int Count => list.Count;
        public override IEnumerator GetEnumerator() => list.GetEnumerator();
        protected override DbParameter GetParameter(int index) => list[index];
        protected override DbParameter GetParameter(string parameterName) => list[IndexOf(parameterName)];
        public override int IndexOf(object value) => list.IndexOf((SqlCeParameter)value);
        public override int IndexOf(string parameterName) => list.FindIndex(p => p.ParameterName == parameterName);
        public override void Insert(int index, object value) => list.Insert(index, (SqlCeParameter)value);
        public override bool IsFixedSize => false;
        public override bool IsReadOnly => false;
        public override bool IsSynchronized => false;
        public override void Remove(object value) => list.Remove((SqlCeParameter)value);
        public override void RemoveAt(int index) => list.RemoveAt(index);
        public override void RemoveAt(string parameterName) => list.RemoveAt(IndexOf(parameterName));
        protected override void SetParameter(int index, DbParameter value) => list[index] = (SqlCeParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => list[IndexOf(parameterName)] = (SqlCeParameter)value;
        public override object SyncRoot => this;
    }

    public sealed class SqlCeCommand : DbCommand
    {
        private readonly SqlCeParameterCollection parameters = new SqlCeParameterCollection();

        public SqlCeCommand() { }
        public SqlCeCommand(string commandText, SqlCeConnection connection) { CommandText = commandText; Connection = connection; }
        public SqlCeCommand(string commandText, SqlCeConnection connection, SqlCeTransaction transaction) : this(commandText, connection) { Transaction = transaction; }

        public override string CommandText { get; set; }
        /// <summary>
        /// This stub keeps any timeout and applies none; SQL Server Compact accepts only 0 here and
        /// throws ArgumentException for other values.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public new SqlCeConnection Connection { get; set; }
        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (SqlCeConnection)value; } }
        public new SqlCeTransaction Transaction { get; set; }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (SqlCeTransaction)value; } }
        public new SqlCeParameterCollection Parameters => parameters;
        protected override DbParameterCollection DbParameterCollection => parameters;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqlCeParameter();

        /// <summary>
        /// CommandType is never consulted, so the text always runs as SQL; a TableDirect command,
        /// which SQL Server Compact opens as a table by name, fails here instead.
        /// </summary>
        private SqliteCommand Build()
        {
            var c = new SqliteCommand(CommandText, Connection.Inner);
            if (Transaction != null) c.Transaction = Transaction.Inner;
            foreach (SqlCeParameter p in parameters)
                c.Parameters.Add(new SqliteParameter(p.ParameterName, p.DbType) { Value = p.Value ?? DBNull.Value, Direction = p.Direction });
            return c;
        }

        public override int ExecuteNonQuery()
        {
            try { using (var c = Build()) return c.ExecuteNonQuery(); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }

        public override object ExecuteScalar()
        {
            try { using (var c = Build()) return c.ExecuteScalar(); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            try { return Build().ExecuteReader(behavior); }
            catch (SqliteException e) { throw new SqlCeException(e.Message, e); }
        }
    }
}
