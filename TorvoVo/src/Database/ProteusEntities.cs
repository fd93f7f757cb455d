/*
 * The context of the ProteusModel store and its reference entities. ProteusEntities reads the
 * entity sets of one project file (a SQL Server Compact database) through SqlCeHelper: each set is
 * read once per context, on first use, and then served from memory, so a context shows the file as
 * it was when the set was first read. Writes go through SqlCeHelper and the typed DataSet Proteus.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TorvoVo.Database;
using TorvoVo.DataModel;

namespace TorvoVo
{
    public class ProteusEntities : IDisposable
    {
        private readonly string connectionString;
        private readonly Dictionary<string, object> sets = new Dictionary<string, object>();

        /// <summary>
        /// Reads the database named by the ProteusEntities connection string of the configuration.
        /// </summary>
        public ProteusEntities() : this(ConfigurationManager.ConnectionStrings["ProteusEntities"].ConnectionString)
        {
        }

        /// <param name="connectionString">For example "Data Source=C:\p\a.sdf".</param>
        public ProteusEntities(string connectionString)
        {
            this.connectionString = connectionString;
            Connection = new SqlCeConnection(connectionString);
        }

        public SqlCeConnection Connection { get; private set; }

        public void Dispose()
        {
            Connection.Dispose();
        }

        public IQueryable<Questions> Questions { get { return Set<Questions>("Questions"); } }
        public IQueryable<Questiongroups> Questiongroups { get { return Set<Questiongroups>("Questiongroups"); } }
        public IQueryable<Networks> Networks { get { return Set<Networks>("Network"); } }
        public IQueryable<Components> Components { get { return Set<Components>("Components"); } }
        public IQueryable<Bedrijf> Bedrijf { get { return Set<Bedrijf>("Bedrijf"); } }
        public IQueryable<MeasurementUnit> MeasurementUnit { get { return Set<MeasurementUnit>("MeasurementUnit"); } }
        public IQueryable<LimitRange> LimitRange { get { return Set<LimitRange>("LimitRange"); } }
        public IQueryable<ProjectProperty> ProjectProperties { get { return Set<ProjectProperty>("ProjectProperty"); } }
        public IQueryable<Frequency> Frequency { get { return Set<Frequency>("Frequency"); } }
        public IQueryable<MatrixConstants> MatrixConstants { get { return Set<MatrixConstants>("MatrixConstants"); } }
        public IQueryable<Constants> Constants { get { return Set<Constants>("Constants"); } }
        public IQueryable<OpenAfsluiter> OpenAfsluiter { get { return Set<OpenAfsluiter>("OpenAfsluiter"); } }

        /// <summary>
        /// Each column fills the property of the same name (any case); NULL leaves the property
        /// at its default.
        /// </summary>
        private IQueryable<T> Set<T>(string table) where T : new()
        {
            object set;
            if (!sets.TryGetValue(table, out set))
            {
                var list = new List<T>();
                foreach (DataRow row in SqlCeHelper.ExecuteDateTable(connectionString, "SELECT * FROM " + table).Rows)
                {
                    T item = new T();
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        PropertyInfo property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (property != null && row[column] != DBNull.Value)
                        {
                            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                            property.SetValue(item, Convert.ChangeType(row[column], type, CultureInfo.InvariantCulture), null);
                        }
                    }
                    list.Add(item);
                }
                set = list.AsQueryable();
                sets[table] = set;
            }
            return (IQueryable<T>)set;
        }
    }

    /// <summary>The project's diagram: UnitsNetString is the Base64 text of the saved GraphDoc.</summary>
    public class Networks
    {
        public int ID { get; set; }
        public string UnitsNetString { get; set; }
    }

    public class MeasurementUnit
    {
        public string Unit { get; set; }
        public string UnitType { get; set; }
        public int? Index { get; set; }
        /// <summary>A value in this unit times ToSIUnit gives the value in the SI unit of its type.</summary>
        public double? ToSIUnit { get; set; }
        public double? FromSIUnit { get; set; }
    }

    /// <summary>Valid range of a unit's property, in SI; Unitname is the unit class name in lower case.</summary>
    public class LimitRange
    {
        public string Unitname { get; set; }
        public string Property { get; set; }
        public double? Minvalue { get; set; }
        public double? Maxvalue { get; set; }
    }

    public class ProjectProperty
    {
        public string PropertyName { get; set; }
        public string PropertyValue { get; set; }
    }

    /// <summary>Minimum, standard and maximum frequency of a failure Type for one group.</summary>
    public class Frequency
    {
        public string Type { get; set; }
        public int Groups { get; set; }
        public double Minimum { get; set; }
        public double Standard { get; set; }
        public double Maximum_ { get; set; }
    }

    public class MatrixConstants
    {
        public string Name { get; set; }
        public int SN { get; set; }
        public double? Value1 { get; set; }
        public double? Value2 { get; set; }
        public double? Value3 { get; set; }
        public double? Value4 { get; set; }
        public double? Value5 { get; set; }
        public double? Value6 { get; set; }
        public double? Value7 { get; set; }
        public double? Value8 { get; set; }
        public double? Value9 { get; set; }
        public double? Value10 { get; set; }
    }

    /// <summary>ConstantType is "string", "int", "float" or "double"; ConstantValue uses '.' as decimal separator.</summary>
    public class Constants
    {
        public string ConstantName { get; set; }
        public string ConstantType { get; set; }
        public string ConstantValue { get; set; }
    }

    /// <summary>Failure chance of a valve setting (Value1..Value6) for row SN.</summary>
    public class OpenAfsluiter
    {
        public int SN { get; set; }
        public double? Value1 { get; set; }
        public double? Value2 { get; set; }
        public double? Value3 { get; set; }
        public double? Value4 { get; set; }
        public double? Value5 { get; set; }
        public double? Value6 { get; set; }
    }

    /// <summary>Weights of a question group for the three function groups.</summary>
    public class Questiongroups
    {
        public int GroupID { get; set; }
        public double? Frequency1 { get; set; }
        public double? Frequency2 { get; set; }
        public double? Frequency3 { get; set; }
    }
}

namespace TorvoVo.DataModel
{
    /// <summary>A question of the questionnaire; only questions with Enabled 1 count.</summary>
    public class Questions
    {
        public int QuestionID { get; set; }
        public int? ActualAnswer { get; set; }
        public int? DefaultAnswer { get; set; }
        public int? Enabled { get; set; }
        public int? GroupID { get; set; }
        public double? Score1 { get; set; }
        public double? Score2 { get; set; }
        public double? Score3 { get; set; }
        public double? Score4 { get; set; }
        public string Answer4 { get; set; }
    }
}
