// Stand-in for SQL Server Compact (System.Data.SqlServerCe) over SQLite: data adapter and command
// builder. The builder attaches itself to the adapter when constructed and generates insert,
// update and delete commands from the schema of the adapter's select.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }
        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }

        public new SqlCeCommand SelectCommand { get { return (SqlCeCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
        public new SqlCeCommand InsertCommand { get { return (SqlCeCommand)base.InsertCommand; } set { base.InsertCommand = value; } }
        public new SqlCeCommand UpdateCommand { get { return (SqlCeCommand)base.UpdateCommand; } set { base.UpdateCommand = value; } }
        public new SqlCeCommand DeleteCommand { get { return (SqlCeCommand)base.DeleteCommand; } set { base.DeleteCommand = value; } }

        internal event EventHandler<RowUpdatingEventArgs> RowUpdating;

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            RowUpdating?.Invoke(this, value);
            base.OnRowUpdating(value);
        }
    }

    public sealed class SqlCeCommandBuilder : DbCommandBuilder
    {
        public SqlCeCommandBuilder(SqlCeDataAdapter adapter)
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
            DataAdapter = adapter;
        }

        public new SqlCeCommand GetInsertCommand() => (SqlCeCommand)base.GetInsertCommand();
        public new SqlCeCommand GetUpdateCommand() => (SqlCeCommand)base.GetUpdateCommand();
        public new SqlCeCommand GetDeleteCommand() => (SqlCeCommand)base.GetDeleteCommand();

        /// <summary>
        /// The column's .NET type picks the DbType by its TypeCode name, so Int32 gives
        /// DbType.Int32 and byte[] gives Binary. Other types, such as Guid, get DbType.Object in
        /// this stub, whereas SQL Server Compact sets the provider type from the schema.
        /// </summary>
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            var t = row[SchemaTableColumn.DataType] as Type;
            if (t == null) return;
            var code = Type.GetTypeCode(t);
            DbType dbType;
            parameter.DbType = t == typeof(byte[]) ? DbType.Binary
                : code != TypeCode.Object && Enum.TryParse(code.ToString(), out dbType) ? dbType : DbType.Object;
        }

        protected override string GetParameterName(int parameterOrdinal) => "@p" + parameterOrdinal;
        protected override string GetParameterName(string parameterName) => "@" + parameterName;
        protected override string GetParameterPlaceholder(int parameterOrdinal) => "@p" + parameterOrdinal;

        private void Handler(object sender, RowUpdatingEventArgs e) => RowUpdatingHandler(e);

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            var a = (SqlCeDataAdapter)adapter;
            if (a == DataAdapter) a.RowUpdating -= Handler; else a.RowUpdating += Handler;
        }
    }
}
