/*
 * Holds the properties of a rail transfer point and its substance table. The constructor gives
 * every property a default, creates the table from the rail substance editor when none exists, and
 * shows the number of rows after the first. showButton attaches a "..." button whose handler opens
 * the same editor on that table.
 */
using System;
using System.Windows.Forms;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// Overslag Spoor Data
    /// </summary>
    [Serializable]
    public class OverslagSpoorData : OverslagData
    {
        /// <summary>
        /// A choice from TTypeVerbinding that starts as tvNietingevuld.
        /// </summary>
        public subgraphing.PropertyDataStruct Typeoverslagverbinding { set; get; }

        #region Logic

        public OverslagSpoorData()
        {
            naam = new subgraphing.PropertyDataStruct("Naam", "Overslag spoor", null, null, null);

            omschrijving = new subgraphing.PropertyDataStruct("Omschrijving", TorvoVo.Resources.strings.NoData, null, null, null);

            bergendVolume = new subgraphing.PropertyDataStruct("Bergend Volume", TorvoVo.Resources.strings.NoData, "m3", null, APUData.volumeUnit);
            Oppervlak = new subgraphing.PropertyDataStruct("Oppervlak", TorvoVo.Resources.strings.NoData, "m2", null, APUData.areaUnit);
            BlusStof = new subgraphing.PropertyDataStruct("Blusstof", TBlusStof.bsNietIngevuld.ToString(), null, APUData.BlusstofSelectionItems, null, typeof(TorvoVo.DataModel.TBlusStof));
            //sub
            Typeoverslagverbinding = new subgraphing.PropertyDataStruct("Type overslagverbinding", TTypeVerbinding.tvNietingevuld.ToString(), null, APUData.TypeoverslagverbindingSelectionItems, null, typeof(TorvoVo.DataModel.TTypeVerbinding));
            Diameteroverslagverbinding = new subgraphing.PropertyDataStruct("Diameter overslagverbinding", TorvoVo.Resources.strings.NoData, "m", null, APUData.lengthUnit);
            afsluiterDoorstromen.propertyVisible = true;

            Stoffen = new subgraphing.PropertyDataStruct("Stofregister", null, null, null, null);
            //stoffen for sub
            if (StoffenSubData == null)
            {
                forms.StoffenEditorOverslagTrain form = new forms.StoffenEditorOverslagTrain();
                StoffenSubData = form.CreateDataSource();
            }
            // The first row is left out of the count shown.
            Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1);
            // One unit category per table column; the empty entries are columns without a unit.
            StofUnitsType = new string[] { "", "", "Weight", "Weight", "Time" };
        }
        /// <summary>
        /// Makes the Stoffen property read-only, so the table can be changed only through the
        /// editor the button opens.
        /// </summary>
        public void showButton()
        {
            Button downBt = new Button() { Text = "..." };
            downBt.Click += new EventHandler(bt_Click);
            Stoffen.propertyButton = downBt;
            Stoffen.propertyReadOnly = true;

        }

        /// <summary>
        /// Resets the table's default values and edits the table in a modal dialog that stays on
        /// top. The count is refreshed only when the dialog returns OK, while PropertyChangedEvent
        /// fires, if a handler is attached, whether or not the dialog was confirmed.
        /// </summary>
        private void bt_Click(object sender, EventArgs e)
        {
            forms.StoffenEditorOverslagTrain form = new forms.StoffenEditorOverslagTrain();
            form.Text = "Stoffen overslag trein";
            forms.BasicStoffenEdit.setDefaultValue(StoffenSubData);
            form.DataSource = StoffenSubData;
            form.TopMost = true;
            if (form.ShowDialog() == DialogResult.OK)
            {
                Stoffen.propertyValue = "Aantal: " + (StoffenSubData.Rows.Count - 1);
            }
            form.Dispose();
            if (PropertyChangedEvent != null)
            {
                PropertyChangedEvent("Stoffen", this);
            }

        }

        #endregion
    }
}
