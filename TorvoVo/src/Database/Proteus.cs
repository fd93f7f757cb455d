/*
 * The typed DataSet of the project database and its table adapters. Each adapter reads a whole
 * table (or the rows of one FillBy query) into a table of the DataSet and writes the table's
 * added, changed and deleted rows back with commands generated from the table's schema; its
 * connection defaults to the ProteusDBConnectionString setting, and callers point it at the file
 * they work on.
 */
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;

namespace TorvoVo
{
    /// <summary>
    /// Only Questions has a typed row class, and only CurrentUnits declares its columns in advance;
    /// Bedrijf and Network get their columns from the first Fill. The adapters below read and write
    /// these tables by table name through a shared base, whose connection is created on first use
    /// unless a caller sets one first.
    /// </summary>
    public class Proteus : DataSet
    {
        public class BedrijfDataTable : DataTable
        {
            public BedrijfDataTable() : base("Bedrijf") { }
        }

        public class NetworkDataTable : DataTable
        {
            public NetworkDataTable() : base("Network") { }
        }

        public class QuestionsDataTable : DataTable
        {
            public QuestionsDataTable() : base("Questions") { }
            /// <summary>
            /// These two overrides make NewRow and Fill build QuestionsRow objects, so rows of this
            /// table can be cast to QuestionsRow.
            /// </summary>
            protected override System.Type GetRowType() { return typeof(QuestionsRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return new QuestionsRow(builder); }
        }

        public class QuestionsRow : DataRow
        {
            internal QuestionsRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// The getter casts the stored value to int, so a DBNull value throws
            /// InvalidCastException; the SetNull methods below write DBNull.
            /// </summary>
            public int ActualAnswer { get { return (int)this["ActualAnswer"]; } set { this["ActualAnswer"] = value; } }
            public int Enabled { get { return (int)this["Enabled"]; } set { this["Enabled"] = value; } }
            public void SetActualAnswerNull() { this["ActualAnswer"] = System.DBNull.Value; }
            public void SetEnabledNull() { this["Enabled"] = System.DBNull.Value; }
        }

        /// <summary>Holds the columns before any Fill, so new rows can be built and inserted.</summary>
        public class CurrentUnitsDataTable : DataTable
        {
            public CurrentUnitsDataTable() : base("CurrentUnits")
            {
                // The column names and types must match the database table, because Update builds
                // its commands from the table's schema.
                Columns.Add("UnitNo", typeof(int));
                Columns.Add("UniqueID", typeof(string));
                Columns.Add("UnitNaam", typeof(string));
                Columns.Add("BottomLabelNaam", typeof(string));
                Columns.Add("ParentUniqueID", typeof(string));
            }

            /// <summary>
            /// NewRow returns a detached row; only AddCurrentUnitsRow attaches it, in the Added
            /// state, so that the next Update inserts it.
            /// </summary>
            public DataRow NewCurrentUnitsRow() { return NewRow(); }
            public void AddCurrentUnitsRow(DataRow row) { Rows.Add(row); }
        }
    }
}

namespace TorvoVo.ProteusTableAdapters
{
    public abstract class ProteusTableAdapter : Component
    {
        private readonly string tableName;
        private SqlCeConnection connection;

        protected ProteusTableAdapter(string tableName)
        {
            this.tableName = tableName;
        }

        public SqlCeConnection Connection
        {
            get
            {
                // The default connection string is read only when no connection has been set or
                // built before; assigning null makes the next read build a new default one.
                if (connection == null)
                {
                    connection = new SqlCeConnection(Properties.Settings.Default.ProteusDBConnectionString);
                }
                return connection;
            }
            set { connection = value; }
        }

        public int Fill(DataTable table)
        {
            // Returns the number of rows added or refreshed in the table.
            return new SqlCeDataAdapter(new SqlCeCommand("SELECT * FROM " + tableName, Connection)).Fill(table);
        }

        protected int FillWhere(DataTable table, string condition, object value)
        {
            // The condition is appended unchanged, and value is bound to the @value parameter it
            // refers to.
            var command = new SqlCeCommand("SELECT * FROM " + tableName + " WHERE " + condition, Connection);
            command.Parameters.AddWithValue("@value", value);
            return new SqlCeDataAdapter(command).Fill(table);
        }

        public int Update(DataTable table)
        {
            var adapter = new SqlCeDataAdapter(new SqlCeCommand("SELECT * FROM " + tableName, Connection));
            // The command builder attaches itself to the adapter and generates the INSERT, UPDATE
            // and DELETE commands from the SELECT, so its reference need not be kept.
            new SqlCeCommandBuilder(adapter);
            // Returns the number of rows written; rows the table already holds as unchanged send
            // nothing.
            return adapter.Update(table);
        }
    }

    public class BedrijfTableAdapter : ProteusTableAdapter
    {
        public BedrijfTableAdapter() : base("Bedrijf") { }
    }

    public class NetworkTableAdapter : ProteusTableAdapter
    {
        public NetworkTableAdapter() : base("Network") { }
    }

    public class QuestionsTableAdapter : ProteusTableAdapter
    {
        public QuestionsTableAdapter() : base("Questions") { }
    }

    public class CurrentUnitsTableAdapter : ProteusTableAdapter
    {
        public CurrentUnitsTableAdapter() : base("CurrentUnits") { }

        public int FillByUniqueID(DataTable table, string uniqueID)
        {
            return FillWhere(table, "UniqueID = @value", uniqueID);
        }

        public int FillByUnitNaam(DataTable table, string unitNaam)
        {
            return FillWhere(table, "UnitNaam = @value", unitNaam);
        }

        public int FillByUnitNaamOrBottomLabelNaam(DataTable table, string naam)
        {
            // The one name is compared with both columns, so a row matching either column is read.
            return FillWhere(table, "UnitNaam = @value OR BottomLabelNaam = @value", naam);
        }
    }
}
