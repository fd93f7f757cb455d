/*
 * Holds the data for a storage section that is not bulk storage, with a floor area and a substance
 * list. The constructor sets the area default to 100 m2 and creates a substance table only if none
 * exists. It writes that table's row count into the "Stoffen" property. Calling showButton
 * attaches a "..." button whose handler opens the piece-storage substance editor on the shared
 * table. The handler updates the count after OK and raises the change event in every case.
 */
using System;
using TorvoVo.subgraphing;
using TorvoVo.forms;
using TorvoVo.Resources;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// Aanvullende gegevens voor alle type opslagen dat niet bulk is.
    /// </summary>
    [Serializable]
    class OpslagsectieData : RisicoUnitData
    {
        public PropertyDataStruct Oppervlak { get; set; }
        public PropertyDataStruct Stoffen { get; set; }

        public OpslagsectieData() : base()
        {
            naam = new PropertyDataStruct("Identificatie", "Opslagsectie");
            omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData);


            // A new section starts at 100 m2, in an area unit the user can change.
            this.Oppervlak = new PropertyDataStruct("Oppervlakte sectie", "100", "m2", null, APUData.areaUnit);

            Stoffen = new PropertyDataStruct("Stoffen", null, null);

            if (StoffenSubData == null)
            {
                StoffenSubData = (new StoffenEditorStukopslag()).CreateDataSource();
            }

            // For example, 3 rows in the table are shown as "Aantal: 2".
            Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1).ToString();
            // Five unit entries, with "Weight" in the second and third positions.
            StofUnitsType = new string[] { "", "Weight", "Weight", "", "" };
        }

        /// <summary>
        /// Reachable only through the button that showButton attaches.
        /// </summary>
        private void bt_Click(object sender, EventArgs e)
        {
            StoffenEditorStukopslag stof = new StoffenEditorStukopslag();
            // Defaults are applied to the table itself before binding, so edits made in the dialog
            // stay in StoffenSubData.
            StoffenEditorStukopslag.setDefaultValue(this.StoffenSubData);
            stof.DataSource = this.StoffenSubData;


            stof.TopMost = true;
            if (stof.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1).ToString();
            }
            stof.Dispose();
            // This is outside the OK check, so a cancelled dialog also raises "Stoffen" with this
            // object as sender.
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent.Invoke("Stoffen", this);
            }
        }

        /// <summary>
        /// Call this once after construction. Each call adds a new button and handler.
        /// </summary>
        public void showButton()
        {
            System.Windows.Forms.Button bt = new System.Windows.Forms.Button();
            bt.Text = "...";
            bt.Click += new EventHandler(bt_Click);
            Stoffen.propertyButton = bt;

            Stoffen.propertyReadOnly = true;
        }
    }
}
