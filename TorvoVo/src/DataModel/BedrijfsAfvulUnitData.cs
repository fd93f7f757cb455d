/*
 * Holds the properties of a company filling unit: identification, description, control type and a
 * substance table in StoffenSubData. It has the same fields as the filling unit except the
 * fill-opening diameter.
 */
using System;
using System.Windows.Forms;
using TorvoVo.Utility;
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using TorvoVo.forms;

namespace TorvoVo.DataModel {
    [Serializable]
    public class BedrijfsAfvulUnitData : ProdInstUnitData {
        public PropertyDataStruct Controle { get; set; }
        public PropertyDataStruct Stoffen { get; set; }   //subdata

        public BedrijfsAfvulUnitData() {


            naam = new PropertyDataStruct("Identificatie", "BedrijfsAfvulUnit", null, null, null);
            omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData, null, null, null);
            Controle = new PropertyDataStruct("Controle", TControle.tcNietINgevuld + "", null, APUData.ControleSelectionItems, null, typeof(TControle));
            Stoffen = new PropertyDataStruct("Stoffen", null, null, null, null);

            
            // An existing table is kept; a new one uses the same editor layout as the filling
            // unit.
            if (StoffenSubData == null) {
                StoffenSubData = new StoffenEditorAfvul().CreateDataSource();


            }
            
            // The first row is left out of the count, as it is for the filling unit.
            Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1);
            // Two entries here, with the second naming weight.
            StofUnitsType = new string[] { "", "Weight" };
        }

        #region Button Event

        /// <summary>
        /// Makes Stoffen read-only with a "..." button, so the table is changed only through the
        /// editor dialog.
        /// </summary>
        public void showButton() {
            Button bt1 = new Button();
            bt1.Text = "...";
            bt1.Click += bt_Click;
            Stoffen.propertyButton = bt1;
            Stoffen.propertyReadOnly = true;
        }

        /// <summary>
        /// Defaults are applied before the dialog opens. The count text changes only when the
        /// dialog returns OK, but listeners are notified either way.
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
