/*
 * Holds the tool's reference data in static fields so every form reads the same copies, loaded
 * through one lazily created entity context and, for the mixture tables, through direct queries on
 * the database at FilePath. ReloadData fills the entity arrays first, then the DataTables, then
 * copies IC50Bacterie values from the loaded substances into the substance table, so the name
 * lookups must exist before that merge runs. Questions, substances and companies are always
 * replaced, while limit ranges and units are kept unless the database returns more of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TorvoVo.Database;
using TorvoVo.DataModel;


namespace TorvoVo
{
    public static class DataProvider
    {
        private static string filePath;
        public static string FilePath
        {
            get { return DataProvider.filePath; }
            set { DataProvider.filePath = value; }
        }


        private static ProteusEntities proteusEntities;


        private static Networks[] networks;
        public static Networks[] Networks
        {
            get { return DataProvider.networks; }
            set { DataProvider.networks = value; }
        }

        private static Questions[] questions;
        public static Questions[] Questions
        {
            get { return DataProvider.questions; }
            set { DataProvider.questions = value; }
        }

        private static Components[] components;
        /// <summary>
        /// Both lookups are rebuilt only by the Components setter, so they stay in step with the
        /// array; before the first assignment they are null and GetComponent throws.
        /// </summary>
        private static Dictionary<string, Components> dictNameComponents;
        private static Dictionary<int, Components> dictIdComponents;
        public static Components[] Components
        {
            get { return components; }
            set
            {
                components = value;
                // ToDictionary throws on a duplicate Name or ComponentID, leaving components
                // already replaced while the lookups still hold the previous set.
                dictNameComponents = value.ToDictionary(k => k.Name, v => v);
                dictIdComponents = value.ToDictionary(k => k.ComponentID, v => v);
            }
        }
        /// <summary>
        /// Returns null when no substance has this exact name, compared with the default
        /// case-sensitive string comparison.
        /// </summary>
        public static Components GetComponent(string name)
        {
            Components comp;
            dictNameComponents.TryGetValue(name, out comp);
            return comp;
        }

        public static Components GetComponent(int id)
        {
            Components comp;
            dictIdComponents.TryGetValue(id, out comp);
            return comp;
        }

        private static Bedrijf[] companies;
        public static Bedrijf[] Companies
        {
            get { return DataProvider.companies; }
            set { DataProvider.companies = value; }
        }

        private static MeasurementUnit[] measurementUnits;
        public static MeasurementUnit[] MeasurementUnits
        {
            get { return DataProvider.measurementUnits; }
            set { DataProvider.measurementUnits = value; }
        }

        private static LimitRange[] limitRanges;
        public static LimitRange[] LimitRanges
        {
            get { return DataProvider.limitRanges; }
            set { DataProvider.limitRanges = value; }
        }


        /// <summary>
        /// Created on first read and then reused for every later query, so all reloads share one
        /// context until a caller assigns another.
        /// </summary>
        public static ProteusEntities ProteusEntities
        {
            get
            {
                if (proteusEntities == null)
                {
                    proteusEntities = new ProteusEntities();
                }
                return proteusEntities;
            }
            set
            {
                proteusEntities = value;
            }
        }

        #region DataTable

        private static DataTable componentsDt;
        public static DataTable ComponentsDt
        {
            get { return DataProvider.componentsDt; }
            set { DataProvider.componentsDt = value; }
        }

        private static DataTable mixtureDt;
        public static DataTable MixtureDt
        {
            get { return DataProvider.mixtureDt; }
            set { DataProvider.mixtureDt = value; }
        }

        private static DataTable calculateResultDt;
        public static DataTable CalculateResultDt
        {
            get { return DataProvider.calculateResultDt; }
            set { DataProvider.calculateResultDt = value; }
        }

        private static DataTable reportRiskUnitDt;
        public static DataTable ReportRiskUnitDt
        {
            get { return DataProvider.reportRiskUnitDt; }
            set { DataProvider.reportRiskUnitDt = value; }
        }

        /// <summary>
        /// A null connStr falls back to the data source built from FilePath; ReloadData passes its
        /// own string so both tables come from the same database.
        /// </summary>
        public static DataTable FindAllComponenst(string connStr = null)
        {
            string cs = connStr == null ? SqlCeHelper.GetDataSource(FilePath) : connStr;
            return SqlCeHelper.ExecuteDateTable(cs, "SELECT * FROM Components");
        }

        public static DataTable FindAllMixtureComponents(string connStr = null)
        {
            string cs = connStr == null ? SqlCeHelper.GetDataSource(FilePath) : connStr;
            return SqlCeHelper.ExecuteDateTable(cs, "SELECT * FROM MixtureComponents");
        }

        #endregion


        public static bool ReloadData()
        {
            try
            {
                Questions = ProteusEntities.Questions.ToArray();
                Components = ProteusEntities.Components.ToArray();
                Companies = ProteusEntities.Bedrijf.ToArray();

                // Only the counts are compared: with 10 ranges held, a reload returning 8 keeps
                // the 10, one returning 12 replaces them, and one returning 10 with changed
                // contents is also ignored.
                var newLimitRanges = ProteusEntities.LimitRange.ToArray();
                //assure current limitrange-data wont be deleted wehn data lost. Only update when added.
                if (LimitRanges == null || LimitRanges.Length < newLimitRanges.Length)
                    LimitRanges = newLimitRanges;

                var newMeasurementUnits = ProteusEntities.MeasurementUnit.ToArray();
                if(MeasurementUnits == null || MeasurementUnits.Length < newMeasurementUnits.Length)
                    MeasurementUnits = newMeasurementUnits;

                var connetionString = SqlCeHelper.GetDataSource(FilePath);
                ComponentsDt = FindAllComponenst(connetionString);
                MixtureDt = FindAllMixtureComponents(connetionString);
                // The condition 1=2 is never true, so these two tables come back empty but carry
                // the column layout of their database tables, ready to be filled.
                CalculateResultDt = SqlCeHelper.ExecuteDateTable(connetionString, "SELECT * FROM CalculationResult where 1=2");
                ReportRiskUnitDt = SqlCeHelper.ExecuteDateTable(connetionString, "SELECT * FROM ReportRiskUnit where 1=2");

                // Must run after both Components and ComponentsDt are set, because it matches
                // table rows to entities by name.
                MergeIC50ToTable();

                return true;
            }
            catch
            {
                // Any exception, including one from the merge, ends the reload here; properties
                // assigned before the failure keep their new values.
                return false;
            }
        }

        /// <summary>
        /// Rows whose name has no matching substance, or whose substance has no IC50Bacterie value,
        /// keep the value read from the table.
        /// </summary>
        private static void MergeIC50ToTable()
        {
            foreach (DataRow row in ComponentsDt.Rows)
            {
                Components comp = GetComponent((string)row["Name"]);
                if (comp != null)
                {
                    if (comp.IC50Bacterie.HasValue)
                    {
                        row["IC50Bacterie"] = comp.IC50Bacterie;
                    }
                }
            }
        }
    }
}
