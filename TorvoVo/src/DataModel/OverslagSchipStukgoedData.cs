/*
 * Holds the data for transferring piece goods by ship, built on the general transfer data. The
 * constructor makes sure a substance table exists and writes its row count into the read-only
 * "Stofregister" property. Call showButton after construction to attach a "..." button. That
 * button opens the substance editor on the same table, refreshes the count after OK and always
 * raises the change event.
 */
using System;
using TorvoVo.subgraphing;
using TorvoVo.forms;
using TorvoVo.Resources;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// Aanvullende gegevens voor overslag op schepen stukgood.
    /// </summary>
    [Serializable]
    public class OverslagSchipStukgoedData : OverslagData
    {
        public OverslagSchipStukgoedData() : base()
        {
            naam = new PropertyDataStruct("Naam", "Overslag stukgoedschip");
            omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData);
            
            Stoffen = new PropertyDataStruct("Stofregister",null, null);

            // Builds a fresh table only when none is present yet, so an existing table is kept.
            if (StoffenSubData == null)
            {
                StoffenSubData = (new StoffenEditorOverslagSchipStukgoed()).CreateDataSource();
            }

            // The count shown is one less than the table's rows, so a table with 4 rows displays
            // "Aantal: 3".
            Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1).ToString();

            // Clears inherited transfer properties that are not set for this kind of transfer.
            this.Oppervlak = null;
            this.BlusStof = null;
            this.Diameteroverslagverbinding = null;
            this.afsluiterDoorstromen = null;
            // Unit kinds for the substance data, with "Weight" only in the second position.
            StofUnitsType = new string[]{"", "Weight", "", "" };

        }

        /// <summary>
        /// Until this runs the property has no button. Making it read-only means the count text can
        /// only change through the dialog.
        /// </summary>
        public void showButton()
        {
            System.Windows.Forms.Button bt = new System.Windows.Forms.Button();
            bt.Text = "...";
            bt.Click += new EventHandler(bt_Click);
            Stoffen.propertyButton = bt;

            Stoffen.propertyReadOnly = true;
        }

        private void bt_Click(object sender, EventArgs e)
        {
            StoffenEditorOverslagSchipStukgoed stof = new StoffenEditorOverslagSchipStukgoed();
            // Fills in default values on the shared table before the dialog is bound to it. The
            // dialog edits this object's table directly, not a copy.
            StoffenEditorOverslagSchipStukgoed.setDefaultValue(this.StoffenSubData);
            stof.DataSource = this.StoffenSubData;


            stof.TopMost = true;
            if (stof.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1).ToString();              
            }
            stof.Dispose();
            // Runs whatever the dialog result was, so listeners are also told when the user
            // cancels.
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent.Invoke("Stoffen", this);
            }
        }
    }
}
