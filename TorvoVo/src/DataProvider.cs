/*
 * Holds application-wide data in static fields: the Entity Framework context, arrays of reference
 * records read from it, and DataTables read from the project's SQL Server Compact file. ReloadData
 * fills all of them, and other code reads the arrays directly, for example Components in the
 * substance lookups of the node calculations. Because everything is static, one load serves the
 * whole application until the next reload replaces it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TorvoVo;
using TorvoVo.Utility;


namespace TorvoVo {
    /// <summary>
    /// This is the static class data provider which is used to store static variables which are valid within the complete application.
    /// </summary>
    public static class DataProvider {

        //Store the projectFile name
        private static string filePath;
        private static ProteusEntities proteusEntities;

        private static Networks[] networks;
        private static Questions[] questions;
        private static Components[] components;
        private static Bedrijf[] companies;
        private static MeasurementUnit[] measurementUnits;
        private static LimitRange[] limitRanges;


        private static System.Data.DataTable componentsDt;
        private static System.Data.DataTable mixtureDt;
        private static System.Data.DataTable calculateResultDt;
        private static System.Data.DataTable reportRiskUnitDt;


        #region Property

        public static string FilePath {
            get { return filePath; }
            set { filePath = value; }
        }

        public static Networks[] Networks {
            get { return networks; }
            set { networks = value; }
        }

        public static Questions[] Questions {
            get { return questions; }
            set { questions = value; }
        }

        public static Components[] Components {
            get { return components; }
            set { components = value; }                
        }

        public static Bedrijf[] Companies {
            get { return companies; }
            set { companies = value; }
        }

        public static MeasurementUnit[] MeasurementUnits {
            get { return measurementUnits; }
            set { measurementUnits = value; }
        }

        public static LimitRange[] LimitRanges {
            get { return limitRanges; }
            set { limitRanges = value; }
        }
        #endregion Property



        public static ProteusEntities ProteusEntities {
            get {
                // The context is created on first read and reused afterwards; assigning null makes
                // the next read create a fresh one.
                if(proteusEntities == null) { proteusEntities = new ProteusEntities(); }
                return proteusEntities;
            }
            set {
                proteusEntities = value;
            }
        }





        public static System.Data.DataTable ComponentsDt {
            get { return componentsDt; }
            set { componentsDt = value; }
        }

        public static System.Data.DataTable MixtureDt {
            get { return mixtureDt; }
            set { mixtureDt = value; }
        }

        public static System.Data.DataTable CalculateResultDt {
            get { return calculateResultDt; }
            set { calculateResultDt = value; }
        }


        public static System.Data.DataTable ReportRiskUnitDt
        {
            get
            {
                return reportRiskUnitDt;
            }
            set
            {
                reportRiskUnitDt = value;
            }
        }
        


        

        /// <summary>
        /// Returns false on any exception instead of throwing. Properties assigned before the
        /// failure keep their new values, so a failed reload can leave the arrays and tables out of
        /// step.
        /// </summary>
        public static bool ReloadData() {
            try {
                SqlCeHelper sqlHelper = new SqlCeHelper();

                
                Questions = ProteusEntities.Questions.ToArray();
                Networks = ProteusEntities.Networks.ToArray();
                Components = ProteusEntities.Components.ToArray();
                Companies = ProteusEntities.Bedrijf.ToArray(); 
                MeasurementUnits = ProteusEntities.MeasurementUnit.ToArray();
                LimitRanges = ProteusEntities.LimitRange.ToArray();


                // FilePath must be set first: it replaces the [file_path] placeholder in the
                // connection template, so the tables come from the current project file.
                string ssNewConnectionString = SqlCeHelper.DSConnectionTemplate.Replace("[file_path]", FilePath);


                ComponentsDt = sqlHelper.ExecuteDateTable(ssNewConnectionString, @"SELECT * FROM Components");
                MixtureDt = sqlHelper.ExecuteDateTable(ssNewConnectionString, @"SELECT * FROM MixtureComponents");
                // The condition 1=2 matches no row, so these two tables carry only the column
                // layout and start empty.
                CalculateResultDt = sqlHelper.ExecuteDateTable(ssNewConnectionString, @"SELECT * FROM CalculationResult where 1=2");
                ReportRiskUnitDt = sqlHelper.ExecuteDateTable(ssNewConnectionString, @"SELECT * FROM ReportRiskUnit where 1=2");
                
                return true;
            } catch {
                return false;
            }
        } 
    }
}
