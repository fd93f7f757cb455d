/*
 * Holds the editable properties of a storage-tank risk unit. Each property is a PropertyDataStruct
 * with a label, default text and, where given, a unit, a unit list or a selection list tied to an
 * enum type. The substances list lives in the StoffenSubData table and appears in the grid only as
 * a count. showButton attaches a "..." button that opens that table in StoffenEditorTankopslag and
 * then raises PropertyChangedEvent.
 */
namespace TorvoVo.DataModel
{
    using TorvoVo.subgraphing;
    using System;
    using System.Windows.Forms;
    using TorvoVo.forms;
    using TorvoVo.Resources;

    [Serializable()]
    public class OpslagTankData : RisicoUnitData
    {
        public PropertyDataStruct TypeOpslagtank { get; set; }
        public PropertyDataStruct Frequency { get; set; }
        public PropertyDataStruct Volume { get; set; }
        public PropertyDataStruct HoogteVanDeTank { get; set; }
        public PropertyDataStruct HoogteGrondvlak { get; set; }
        public PropertyDataStruct Stoffen { get; set; }
        public PropertyDataStruct DiameterGrootsteAansluiting { get; set; }
        public PropertyDataStruct BrandbeveiligingsSysteem { get; set; }
        public PropertyDataStruct Toezicht { get; set; }
        public PropertyDataStruct Overvulbeveiliging { get; set; }

        /// <summary>
        /// Enum-backed properties start at their not-filled member, measured values start at
        /// strings.NoData except Volume, which starts at 20 m3.
        /// </summary>
        public OpslagTankData()
        {
            naam = new PropertyDataStruct("Identificatie", "Opslagtank 1");
            this.omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData);

            this.TypeOpslagtank = new PropertyDataStruct("TypeOpslagtank", TOpslagType.otNietIngevuld.ToString(), null, APUData.TypeOpslagtankSelectionItems, null, typeof(TOpslagType));
            this.Volume = new PropertyDataStruct("Volume", "20", "m3", null, APUData.volumeUnit);
            this.HoogteVanDeTank = new PropertyDataStruct("Hoogte van de tank", strings.NoData, "m", null, APUData.lengthUnit);
            this.HoogteGrondvlak = new PropertyDataStruct("Hoogte grondvlak", strings.NoData, "m", null, APUData.lengthUnit);
            this.DiameterGrootsteAansluiting = new PropertyDataStruct("Diameter van de grootste aansluiting", strings.NoData, "m", null, APUData.lengthUnit);
            this.BrandbeveiligingsSysteem = new PropertyDataStruct("BrandbeveiligingsSysteem", TBrandBeveiligingsSysteem.bbsNietinGevuld.ToString(), null, APUData.BrandbeveiligingsSysteemSelectionItems, null, typeof(TBrandBeveiligingsSysteem));
            this.Toezicht = new PropertyDataStruct("Toezicht", TToezicht.tzNietINgevuld.ToString(), null, APUData.ToezichtSelectionItems, null, typeof(TToezicht));
            this.Overvulbeveiliging = new PropertyDataStruct("Overvulbeveiliging", TOvervulBeveiliging.obNietIngevuld.ToString(), null, APUData.OvervulbeveiligingSelectionItems, null, typeof(TOvervulBeveiliging));
            this.Frequency = new PropertyDataStruct("Frequentie", TorvoVo.Resources.strings.NoData, "1/jaar", null, APUData.frequencyUnit, false);
            this.Stoffen = new PropertyDataStruct("Stoffen");
            // A new substances table is built only when none is present, so an existing table is
            // left as it is.
            if (StoffenSubData == null)
            {
                this.StoffenSubData = new StoffenEditorTankopslag().CreateDataSource();
            }
            // The shown count is one less than the table's row count, for example 3 rows give
            // "Aantal: 2"; an empty table would give "Aantal: -1".
            this.Stoffen.propertyValue = "Aantal: " + (this.StoffenSubData.Rows.Count - 1).ToString();
            StofUnitsType = new string[] { "", "Chance", "Chance" };
        }

        /// <summary>
        /// Stoffen gets its button only after this call; setting it read-only means the count text
        /// cannot be typed over in the grid.
        /// </summary>
        public void showButton()
        {
            Button bt = new Button();
            bt.Text = "...";
            bt.Click += new EventHandler(bt_Click);
            Stoffen.propertyButton = bt;
            Stoffen.propertyReadOnly = true;
        }

        private void bt_Click(object sender, EventArgs e)
        {
            StoffenEditorTankopslag stfform = new StoffenEditorTankopslag();
            // Default values are applied to StoffenSubData before the editor is bound to it.
            BasicStoffenEdit.setDefaultValue(StoffenSubData);
            stfform.DataSource = this.StoffenSubData;
            stfform.TopMost = true;
            if (stfform.ShowDialog() == DialogResult.OK)
            {
                // The count is read again from StoffenSubData, so it reflects the table after the
                // dialog closes.
                this.Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1).ToString();
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            stfform.Dispose();
            // Raised whether the dialog returned OK or was cancelled.
            if (this.PropertyChangedEvent != null)
                this.PropertyChangedEvent("Stoffen", this);
        }

       
    }
}
