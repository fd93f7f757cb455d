/*
 * Holds the data of a continuous reactor unit: default volume, height, pipe diameter and fire
 * protection, plus a recipe property backed by a recipe DataTable and by substance tables kept in
 * StofRegisters. Calling showButton puts a "..." button on the recipe property. Its click opens
 * the recipe editor on those same tables, refreshes the count label and raises
 * PropertyChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoVo.subgraphing;
using TorvoVo.Resources;
using System.Data;
using TorvoVo.DataModel;
using TorvoVo;
using TorvoVo.forms;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class ContinuReactorData : ProdInstUnitData
    {
        public PropertyDataStruct Volume { get; set; }
        public PropertyDataStruct Hoogte { get; set; }
        public PropertyDataStruct Diameter { get; set; }
        public PropertyDataStruct Brandbeveiligingssysteem { get; set; }
        #region Editable part

        public PropertyDataStruct Recepten { get; set; }

        #endregion
        public ContinuReactorData():base()
        {
            naam = new PropertyDataStruct("Identificatie", "Continureactor", null, null, null);
            omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData);
            Volume = new PropertyDataStruct("Volume", "20", "m3", null, APUData.volumeUnit);
            // 2.5.ToString() follows the current culture, so it gives "2,5" under a comma-decimal
            // culture, while Diameter's "0,075" is fixed text.
            Hoogte = new PropertyDataStruct("Hoogte van de tank", 2.5.ToString(), "m", null, APUData.lengthUnit);
            Diameter = new PropertyDataStruct("Diameter pijp(warmtewisselaar)", "0,075", "m", null, APUData.lengthUnit);
            Brandbeveiligingssysteem = new PropertyDataStruct("BrandbeveiligingsSysteem", TBrandBeveiligingsSysteem.bbsNietinGevuld.ToString(), null, APUData.BrandbeveiligingsSysteemSelectionItems, null, typeof(TBrandBeveiligingsSysteem));
            #region Editable part

            Recepten = new PropertyDataStruct("Recepten", strings.NoData);

            // Default tables are created only when ReceptenSubData is still null, with the first
            // substance table registered under key "1".
            if (ReceptenSubData == null)
            {
                ReceptenSubData = (new ReceptenEditForContinualReactor()).CreateDataSource();
                StofRegisters.Add(new KeyValuePair<string, DataTable>("1", (new StoffenEditorContinualReactor()).CreateDataSource()));
            }

            // Shows the row count minus one, so a table of 3 rows reads "Recepten: 2".
            Recepten.propertyValue = "Recepten: " + (ReceptenSubData.Rows.Count - 1);

            // Unit types are set by column position, six recipe columns and two substance columns,
            // with an empty string where a column has none.
            ReceptenUnitsType = new string[] { "", "Chance", "Time", "Chance", "Pressure", "" };
            StofUnitsType = new string[] { "", "Weight" };
            #endregion
        }

        #region Editable part

        private void bt_Click(object sender, EventArgs e)
        {
            ReceptenEditForContinualReactor form = new ReceptenEditForContinualReactor();
            TorvoVo.forms.BasicStoffenEdit.setDefaultValue(ReceptenSubData);
            form.DataSource = ReceptenSubData;
            form.StofRegisters = StofRegisters;
            form.TopMost = true;
            if (form.ShowDialog() == DialogResult.OK)
            {
                Recepten.propertyValue = "Recepten: " + (ReceptenSubData.Rows.Count - 1);
            }
            form.Dispose();

            // Raised after the dialog closes, whether or not it returned OK.
            if (this.PropertyChangedEvent != null)
            {
                this.PropertyChangedEvent("Recepten", this);
            }
        }

        public void showButton()
        {
            Button bt = new Button();
            bt.Text = "...";
            bt.Click += new EventHandler(bt_Click);
            Recepten.propertyButton = bt;
            Recepten.propertyReadOnly = true;
        }

        #endregion
    }
}
