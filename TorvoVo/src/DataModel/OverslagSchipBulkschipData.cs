/*
 * Holds the editable properties of a bulk ship transshipment unit and manages its substance
 * register. The constructor fills in the name, description, connection type and shipping
 * intensity, and hides the inherited Oppervlak and BlusStof properties. It also makes sure a
 * substance table exists. showButton must be called to attach the "..." button that opens the
 * substance editor. Closing that editor refreshes the shown row count and notifies listeners.
 */
#region BaseField
using System.Windows.Forms;
using TorvoVo.subgraphing;
using TorvoVo.forms;
#endregion

namespace TorvoVo.DataModel
{
    [System.Serializable]
    public class OverslagSchipBulkschipData : OverslagData
    {
        /// <summary>
        /// Instantiates the basic properties.
        /// </summary>
        #region BaseField

        public PropertyDataStruct Typeoverslagverbinding { get; set; }
        public PropertyDataStruct Scheepvaartintensiteit { get; set; }

        public OverslagSchipBulkschipData()
        {
            naam = new PropertyDataStruct("Naam", "Overslag bulkschip");
            omschrijving = new PropertyDataStruct("Omschrijving", TorvoVo.Resources.strings.NoData);
            // The connection type starts as the text of tvNietingevuld and offers
            // APUData.TypeoverslagverbindingSelectionItems as choices, with TTypeVerbinding as its
            // type.
            Typeoverslagverbinding = new PropertyDataStruct("Type overslagverbinding", TTypeVerbinding.tvNietingevuld.ToString(), null, APUData.TypeoverslagverbindingSelectionItems, null, typeof(TTypeVerbinding));
            Scheepvaartintensiteit = new PropertyDataStruct("Scheepvaartintensiteit", TorvoVo.Resources.strings.NoData, "1/jaar", null, APUData.frequencyUnit);
            
            Stoffen = new PropertyDataStruct("Stofregister");
            Oppervlak.propertyVisible = false;
            BlusStof.propertyVisible = false;
            // initialize the data source
            if (StoffenSubData == null)
            {
                // A table that already exists is kept; only a missing one is built from the
                // editor's data source layout.
                StoffenSubData = (new StoffenEditorOverslagSchipBulk()).CreateDataSource();
            }

            // The shown count is the row count minus one, so a table of 4 rows reads "Aantal: 3".
            Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1).ToString();
            StofUnitsType = new string[] { "", "", "Weight", "Weight", "Time" };
        }
        public void showButton()
        {
            Button bt = new Button();
            bt.Text = "...";
            bt.Click += new System.EventHandler(bt_Click);

            Stoffen.propertyButton = bt;
            Stoffen.propertyReadOnly = true;
        }
        /// <summary>
        /// Required for buton use on propertygrid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_Click(object sender, System.EventArgs e)
        {
            StoffenEditorOverslagSchipBulk frm = new StoffenEditorOverslagSchipBulk();
            BasicStoffenEdit.setDefaultValue(StoffenSubData);
            frm.DataSource = StoffenSubData;
            frm.TopMost = true;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1).ToString();
            }
            frm.Dispose();
            // Dit is om te zorgen dat de propertygrid ververst wordt
            if (PropertyChangedEvent != null)
            {
                // Raised after every close of the dialog, OK or not, so the property grid is
                // refreshed either way.
                PropertyChangedEvent("Stoffen", this);
            }
        }

        #endregion

    }
}
