/*
 * Holds the properties of a filling unit: identification, description, fill-opening diameter,
 * control type and a substance table kept in StoffenSubData. showButton puts a "..." button on the
 * Stoffen property, and its click handler opens the substance editor on that same table and
 * refreshes the count afterwards.
 */
using System;
using System.Windows.Forms;
using TorvoVo.Utility;
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using TorvoVo.forms;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class AfvulUnitData : ProdInstUnitData
    {
        public PropertyDataStruct Diametervuloperning { get; set; }
        public PropertyDataStruct Controle { get; set; }
        public PropertyDataStruct Stoffen { get; set; }   //subdata

        public AfvulUnitData() {
            naam = new PropertyDataStruct("Identificatie", "Afvulunit", null, null, null);
            omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData, null, null, null);
            // The default diameter is stored as text, with a comma as the decimal separator.
            Diametervuloperning = new PropertyDataStruct("Diameter vulopening", "0,075", "m", null, APUData.lengthUnit);
            Controle = new PropertyDataStruct("Controle", TControle.tcNietINgevuld + "", null, APUData.ControleSelectionItems, null, typeof(TControle));
            Stoffen = new PropertyDataStruct("Stoffen", null, null, null, null);

            
            // A table that is already present is kept; otherwise a new one is built from the
            // editor's layout.
            if (StoffenSubData == null) {
                StoffenSubData = new StoffenEditorAfvul().CreateDataSource();
            }
            // The first row is not counted, matching the row-0 unit row that is skipped when the
            // substances are read.
            Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1);
            // Three entries, of which only the second names a unit kind.
            StofUnitsType = new string[3] {"", "Weight","" };
        }

      

        #region Button Event

        /// <summary>
        /// Making Stoffen read-only means the table can only be changed through the editor dialog.
        /// </summary>
        public void showButton() {
            Button bt1 = new Button();
            bt1.Text = "...";
            bt1.Click += bt_Click;
            Stoffen.propertyButton = bt1;
            Stoffen.propertyReadOnly = true;
        }

        /// <summary>
        /// The editor works on StoffenSubData itself, so the count text is refreshed only on OK,
        /// while PropertyChangedEvent is raised after either result.
        /// </summary>
        private void bt_Click(object sender, EventArgs e) {
            StoffenEditorAfvul se = new StoffenEditorAfvul();

            BasicStoffenEdit.setDefaultValue(StoffenSubData);

            se.DataSource = StoffenSubData;
            se.TopMost = true;
            if (se.ShowDialog() == DialogResult.OK) {
                Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1);
            }
            se.Dispose();

            if (PropertyChangedEvent != null) {
                PropertyChangedEvent("Stoffen", this);
            }
        }

        #endregion
    }
}
