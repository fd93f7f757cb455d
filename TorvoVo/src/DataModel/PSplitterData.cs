/*
 * Sets up the property sets shown for four unit types: a splitter, a pump pit, a road transfer
 * unit and a pipe. Each constructor fills its PropertyDataStruct fields with a label, NoData or a
 * default value, and a unit. Choice fields also get their selection items and enum type. The road
 * transfer unit and the pipe each own a substance table and show its size as "Aantal: n". They
 * also offer a "..." button that opens an editor on that table and then raises
 * PropertyChangedEvent.
 */
using System;
using TorvoVo.subgraphing;
using TorvoVo.Resources;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class PSplitterData : ProteusUnitData
    {
        public PropertyDataStruct kansTop { get; set; }


        public PSplitterData()
        {
            this.naam = new PropertyDataStruct("Naam", "pSplitter 1");
            this.kansTop = new PropertyDataStruct("Kans top", strings.NoData, "--", null, APUData.chanceUnit);
        }
    }

    [Serializable]
    public class PompPutData : ProteusUnitData
    {
        public PropertyDataStruct capaciteitPomp { get; set; }
        public PropertyDataStruct pomptype { get; set; }

        /// <summary>
        /// The inherited buffer volume is reused for the pump activation setting. It is renamed to
        /// ActiverenPompName and shown in m3 next to the storage volume.
        /// </summary>
        public PompPutData()
        {
            this.naam = new PropertyDataStruct("Naam", "pompPut 1");
            this.bergendVolume.propertyUnit = "m3";
            this.bergendVolume.propertyVisible = true;
            this.bufferendVolume.propertyUnit = "m3";
            this.bufferendVolume.propertyVisible = true;
            this.bufferendVolume.propertyName = ActiverenPompName;
            this.capaciteitPomp = new PropertyDataStruct("Capaciteit pomp", strings.NoData, "l/s", null, APUData.volumeRateUnit);
            this.pomptype =  new PropertyDataStruct("Pomptype", TPompType.NietIngevuld.ToString(), null, APUData.PompTypeSelectionItems, null, typeof(TPompType));
        }
    }

    [Serializable]
    public class OverslagWegData : OverslagData
    {
        public PropertyDataStruct Typeoverslagverbinding { get; set; }

        public OverslagWegData()
        {
            this.naam = new PropertyDataStruct("Naam", "Overslag weg");
            this.omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData);
            this.bergendVolume = new PropertyDataStruct("Bergend Volume", strings.NoData, "m3", null, APUData.volumeUnit);
            this.Oppervlak = new PropertyDataStruct("Oppervlak", strings.NoData, "m2", null, APUData.areaUnit);
            this.BlusStof = new PropertyDataStruct("Blusstof", TBlusStof.bsNietIngevuld.ToString(), null, APUData.BlusstofSelectionItems, null, typeof(TBlusStof));

            this.Typeoverslagverbinding = new PropertyDataStruct("Type overslagverbinding", TTypeVerbinding.tvNietingevuld.ToString(), null, APUData.TypeoverslagverbindingSelectionItems, null, typeof(TTypeVerbinding));
            this.Diameteroverslagverbinding = new PropertyDataStruct("Diameter overslagverbinding", strings.NoData, "m", null, APUData.lengthUnit);

            this.afsluiterDoorstromen.propertyVisible = true;
            this.Stoffen = new PropertyDataStruct("Stofregister");
            // The table is created from the editor only when none exists yet. In both cases the
            // label below counts all rows but the first, so a one-row table shows "Aantal: 0".
            if (this.StoffenSubData == null)
            {
                this.StoffenSubData = new TorvoVo.forms.StoffenEditorOverslagTrain().CreateDataSource();
            }

            this.Stoffen.propertyValue = "Aantal: " + (this.StoffenSubData.Rows.Count - 1).ToString();
            this.StofUnitsType = new string[] { "", "", "Weight", "Weight", "Time" };
        }

        /// <summary>
        /// Must be called before the editor can be reached. It attaches a new "..." button to the
        /// Stoffen property and makes that property read-only, so the value is changed only through
        /// the editor.
        /// </summary>
        public void showButton()
        {
            System.Windows.Forms.Button bt = new System.Windows.Forms.Button();
            bt.Text = "...";
            bt.Click += new EventHandler(bt_Click);
            this.Stoffen.propertyButton = bt;
            this.Stoffen.propertyReadOnly = true;
        }

        /// <summary>
        /// The editor is given StoffenSubData itself, not a copy. Only OK refreshes the count
        /// label, while PropertyChangedEvent is raised whether or not the dialog was confirmed.
        /// </summary>
        private void bt_Click(object sender, EventArgs e)
        {
            TorvoVo.forms.StoffenEditorOverslagTrain sfEdit = new TorvoVo.forms.StoffenEditorOverslagTrain();
            sfEdit.Text = "Stoffen overslag weg";
            TorvoVo.forms.BasicStoffenEdit.setDefaultValue(this.StoffenSubData);
            sfEdit.DataSource = this.StoffenSubData;
            sfEdit.TopMost = true;
            if (sfEdit.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Stoffen.propertyValue = "Aantal: " + (this.StoffenSubData.Rows.Count - 1).ToString();
            }
            sfEdit.Dispose();

            if (this.PropertyChangedEvent != null)//Stoffen property edited
            {

                this.PropertyChangedEvent("Stoffen", this);
            }
        }

    }

    [Serializable]
    public class LeidingData : ProteusUnitData// LeidingData
    {
        public PropertyDataStruct Lengte { get; set; }
        public PropertyDataStruct Toezicht { get; set; }
        public PropertyDataStruct Stoffen { get; set; }
        public PropertyDataStruct Lengte_Insluitsysteem { get; set; }
        
        public LeidingData()
        {
            this.naam = new PropertyDataStruct("Naam", "Leiding");
            this.omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData);
            this.Lengte = new PropertyDataStruct("Lengte", "100", "m", null, APUData.lengthUnit);
            this.Lengte_Insluitsysteem = new PropertyDataStruct("Lengte insluitsysteem", strings.NoData, "m", null, APUData.lengthUnit);
            this.Toezicht = new PropertyDataStruct("Toezicht", TToezicht.tzNietINgevuld.ToString(), null, APUData.ToezichtSelectionItems, null, typeof(TToezicht));

            this.Stoffen = new PropertyDataStruct("Stoffen");

            if (this.StoffenSubData == null)
            {
                this.StoffenSubData = new TorvoVo.forms.StoffenEditorLeiding().CreateDataSource();
            }
            this.Stoffen.propertyValue = "Aantal: " + (this.StoffenSubData.Rows.Count - 1).ToString();

            // Stores the numeric value of adOpen as text.
            this.afsluiterBufferen.propertyValue = ((int)TAfsluiterIsDicht.adOpen).ToString();

            this.StofUnitsType = new string[] { "", "Chance", "Length" };
        }

        /// <summary>
        /// Same flow as the road transfer editor, but without a window title or TopMost.
        /// </summary>
        private void bt_Click(object sender, EventArgs e)
        {
            TorvoVo.forms.StoffenEditorLeiding sfEdit = new TorvoVo.forms.StoffenEditorLeiding();
            TorvoVo.forms.BasicStoffenEdit.setDefaultValue(this.StoffenSubData);
            sfEdit.DataSource = this.StoffenSubData;
            if (sfEdit.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.Stoffen.propertyValue = "Aantal: " + (this.StoffenSubData.Rows.Count - 1).ToString();
            }
            sfEdit.Dispose();
            if (this.PropertyChangedEvent != null)//Stoffen property edited
            {

                this.PropertyChangedEvent("Stoffen", this);
            }
        }

        /// <summary>
        /// Attaches the "..." button that runs bt_Click and makes Stoffen read-only.
        /// </summary>
        public void showButton()
        {
            System.Windows.Forms.Button bt = new System.Windows.Forms.Button();
            bt.Text = "...";
            bt.Click += new EventHandler(bt_Click);
            this.Stoffen.propertyButton = bt;
            this.Stoffen.propertyReadOnly = true;
        }
    }
}
