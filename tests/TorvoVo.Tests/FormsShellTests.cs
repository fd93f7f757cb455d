/*
 * Tests the property browser and the message dialog. SetUp adds a limit range of 0 to 10000 m3 for
 * the RWZI volume to a project copy, reloads the data and shows an RWZIData in a myPropertyBrowser
 * on a plain host form. Type enters text into a property's value cell and ends the edit while a
 * timer closes any other form, so a message box shown by the validating handler cannot block
 * EndEdit. The tests check which properties are shown, that a value above the range is refused
 * with one message, and that an accepted value reaches the data.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.subgraphing;

namespace TorvoVo.Tests
{
    [TestFixture, Apartment(ApartmentState.STA)]
    public class FormsShellTests
    {
        private string project;
        private RWZIData data;
        private Form host;
        private myPropertyBrowser browser;

        /// <summary>
        /// A project copy whose limit range allows an RWZI volume of 0 to 10000 m3, and a browser
        /// showing an RWZI's data with the data's own validating handler, as MainForm binds it.
        /// </summary>
        [SetUp]
        public void ShowUnitData()
        {
            project = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");
            File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, "App_Data", "Proteus.sdf"), project);
            // The range row is inserted before ReloadData so that the reload reads it.
            SqlCeHelper.ExecuteNonQuery("INSERT INTO LimitRange (Unitname, Property, Minvalue, Maxvalue) VALUES ('rwzi', 'Volume', 0, 10000)", SqlCeHelper.GetDataSource(project));
            DataProvider.ProteusEntities = new ProteusEntities(SqlCeHelper.GetDataSource(project));
            DataProvider.FilePath = project;
            DataProvider.LimitRanges = null;
            Assert.IsTrue(DataProvider.ReloadData());

            data = new RWZIData();
            host = new Form();
            browser = new myPropertyBrowser { Dock = DockStyle.Fill };
            host.Controls.Add(browser);
            host.Show();
            browser.SelectedObject = data;
            // The handler is attached after SelectedObject is set.
            browser.validating += data.PropertyValueValidating;
        }

        [TearDown]
        public void Close()
        {
            host.Dispose();
            File.Delete(project);
        }

        /// <summary>
        /// Types text into the value cell of the named property and ends the edit; message boxes
        /// are closed and counted.
        /// </summary>
        private bool Type(string property, string text, out int messages)
        {
            // Each property has its own grid, with the name in cell 0 of row 0 and the value in
            // cell 2; Single throws if no grid or several grids show the name.
            DataGridView grid = browser.myGrids.Single(g => property.Equals(g.Rows[0].Cells[0].Value));
            grid.Focus();
            grid.CurrentCell = grid.Rows[0].Cells[2];
            // BeginEdit(true) selects the cell's text, and setting the editing control's text
            // stands in for typing.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            int count = 0;
            // The timer must already be running when EndEdit is called, because a message box
            // raised during validation runs its own loop, and the ticks close the box inside that
            // loop.
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                closer.Tick += (s, e) =>
                {
                    // The open forms are copied to an array first, since closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != host).ToArray())
                    {
                        count++;
                        f.Close();
                    }
                };
                closer.Start();
                // EndEdit returns false when the validating handler refused the value.
                bool committed = grid.EndEdit();
                messages = count;
                return committed;
            }
        }

        [Test]
        public void PropertyBrowserShowsTheVisiblePropertiesAndRefusesAnOutOfRangeValue()
        {
            // Reflection collects every PropertyDataStruct property of RWZIData whose
            // propertyVisible is true, which the browser's grids must match exactly.
            string[] visible = typeof(RWZIData).GetProperties()
                .Where(p => p.PropertyType == typeof(PropertyDataStruct))
                .Select(p => (PropertyDataStruct)p.GetValue(data))
                .Where(p => p.propertyVisible).Select(p => p.propertyName).ToArray();
            CollectionAssert.AreEquivalent(visible, browser.myGrids.Select(g => g.Rows[0].Cells[0].Value));

            int messages;
            // 20000 is above the maximum of 10000, so the edit is refused with one message and the
            // volume keeps its 5000.
            Assert.IsFalse(Type("Volume", "20000", out messages));
            Assert.AreEqual(1, messages);
            Assert.AreEqual("5000", data.volume.propertyValue);
        }

        [Test]
        public void PropertyBrowserWritesAnAcceptedValueIntoTheUnitData()
        {
            int messages;
            Assert.IsTrue(Type("Volume", "7000", out messages));
            Assert.AreEqual(0, messages);
            Assert.AreEqual("7000", data.volume.propertyValue);
        }

        [Test]
        public void MessagesFormYesNoCancelReturnsTheButtonClicked()
        {
            using (var form = new MessagesForm("Wijzigingen bewaren?", "Bewaren", MessageBoxButtons.YesNoCancel))
            {
                // When the dialog is shown, the "Nee" button in Flp_Buttons is clicked, so
                // ShowDialog returns that button's result, No.
                form.Shown += (s, e) => form.Controls.Find("Flp_Buttons", true)[0].Controls
                    .OfType<Button>().Single(b => b.Text == "Nee").PerformClick();
                Assert.AreEqual(DialogResult.No, form.ShowDialog());
            }
        }
    }
}
