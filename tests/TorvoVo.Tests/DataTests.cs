/*
 * Tests of the data layer: a project is a copy of the template database App_Data/Proteus.sdf that
 * the build puts next to the program (and next to these tests).
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using NUnit.Framework;
using TorvoVo.Database;
using TorvoVo.DataModel;

namespace TorvoVo.Tests
{
    /// <summary>
    /// Every test works on its own copy of the template, so tests never share a database file.
    /// </summary>
    [TestFixture]
    public class DataTests
    {
        private static string NewProject()
        {
            // A GUID file name keeps copies from colliding. File.Copy throws if the template is
            // not in the test directory's App_Data.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "App_Data", "Proteus.sdf"), path);
            return path;
        }

        private static string OpenProject()
        {
            string path = NewProject();
            // The static DataProvider is pointed at the copy through both its entity context and
            // FilePath, so later DataProvider calls read this file.
            DataProvider.ProteusEntities = new ProteusEntities(SqlCeHelper.GetDataSource(path));
            DataProvider.FilePath = path;
            return path;
        }

        [Test]
        public void ReloadDataReadsTheProjectFile()
        {
            string path = OpenProject();
            string cs = SqlCeHelper.GetDataSource(path);
            // These rows go straight into the file through a separate SQL connection, bypassing
            // the entities, so only ReloadData can bring them into DataProvider.
            SqlCeHelper.ExecuteNonQuery("INSERT INTO Components (ComponentID, Name, isMixture, ZbFlag) VALUES (7, 'water', 0, 0)", cs);
            SqlCeHelper.ExecuteNonQuery("INSERT INTO LimitRange (Unitname, Property, Minvalue, Maxvalue) VALUES ('put', 'Volume', 0, 10)", cs);
            // Clearing LimitRanges means the check below can pass only if ReloadData fills it
            // again.
            DataProvider.LimitRanges = null;

            Assert.IsTrue(DataProvider.ReloadData());
            Assert.AreEqual("water", DataProvider.GetComponent(7).Name);
            // A count of exactly one shows that the template itself holds no components.
            Assert.AreEqual(1, DataProvider.ComponentsDt.Rows.Count);
            Assert.AreEqual(1, DataProvider.LimitRanges.Length);
            // Nothing inserted measurement units, so this row must come from the template.
            Assert.IsTrue(DataProvider.MeasurementUnits.Any(u => u.Unit == "m3" && u.UnitType == "Volume"));
        }

        [Test]
        public void ConstantsComeFromTheDatabase()
        {
            OpenProject();
            Assert.AreEqual(0.61f, Constant.doorstroomcoeff);
            // The row is typed float; the fallback passed here is a double.
            Assert.AreEqual(0.00016666667f, (float)Constant.GetConstant("QPerA", 0d), 1e-12);
            // a heat exchanger's jacket rupture reads its own frequency rows
            DataTable rupture = SqlCeHelper.ExecuteDateTable(ConfigurationManager.ConnectionStrings["ProteusEntities"].ConnectionString,
                "SELECT Standard FROM Frequency WHERE Type = 'TPEC.MantelBreuk' AND Groups = 1");
            Assert.AreEqual(Convert.ToDouble(rupture.Rows[0][0]), new TPECConstant().WWMB[1, 1], 1e-12);
        }

        [Test]
        public void UnitHelperConvertsThroughTheSIUnit()
        {
            OpenProject();
            Assert.IsTrue(DataProvider.ReloadData());
            // The conversion goes through the SI unit: 1 m3 becomes 1000 l.
            Assert.AreEqual(1000d, Utility.UnitHelper.ConvertUnit(1d, "m3", "l"), 1e-9);
        }

        [Test]
        public void SavedComponentsAreReadBackFromTheNewFile()
        {
            OpenProject();
            Assert.IsTrue(DataProvider.ReloadData());
            // The row is added only to the in-memory table; nothing is written to a file yet.
            DataRow row = DataProvider.ComponentsDt.NewRow();
            row["ComponentID"] = 3;
            row["Name"] = "ethanol";
            row["isMixture"] = 0;
            row["ZbFlag"] = 0;
            row["Dichtheid"] = 789d;
            DataProvider.ComponentsDt.Rows.Add(row);

            string target = NewProject();
            // UpdateTablesProject writes the in-memory tables into a second, fresh copy.
            SqlCeHelper.UpdateTablesProject(SqlCeHelper.GetDataSource(target));

            // A new context reads that copy, and Single requires exactly one component in it.
            Components saved = new ProteusEntities(SqlCeHelper.GetDataSource(target)).Components.Single();
            Assert.AreEqual("ethanol", saved.Name);
            Assert.AreEqual(789d, saved.Dichtheid);
        }

        [Test]
        public void TheTemplateHoldsAnEmptyDiagram()
        {
            string path = NewProject();
            Networks network = new ProteusEntities(SqlCeHelper.GetDataSource(path)).Networks.OrderBy(item => item.ID).First();
            // UnitsNetString holds the stored diagram as base64 text, which is decoded and loaded
            // with the file path as its second argument.
            GraphDoc doc = GraphDoc.Load(new MemoryStream(Convert.FromBase64String(network.UnitsNetString)), path);
            Assert.AreEqual(0, doc.Count);
        }

        [Test]
        public void OpeningAMissingFileFails()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");
            // Opening a file that does not exist throws SqlCeException, and the check after it
            // shows the failed open does not create the file.
            Assert.Throws<SqlCeException>(() => SqlCeHelper.OpenConnection(SqlCeHelper.GetDataSource(path)));
            Assert.IsFalse(File.Exists(path));
        }
    }
}
