/*
 * Holds the data for bulk storage, building on the general unit data. The constructor gives empty
 * defaults to the name, description, storage and buffer volumes and area, each with a unit the
 * user can change. The extinguishing agent becomes a choice list, and both inherited valve
 * properties are made visible.
 */
using System;
using TorvoVo.subgraphing;
using TorvoVo.forms;
using TorvoVo.Resources;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// Aanvullende gegevens voor bulkopslag.
    /// </summary>
    [Serializable]
    public class BulkOpslagData : ProteusUnitData
    {
        public PropertyDataStruct Oppervlak { get; set; }
        public PropertyDataStruct Blusstof { get; set; }

        public BulkOpslagData() : base()
        {
            naam = new PropertyDataStruct("Naam", "bulkopslag 1");
            omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData);
            // Both volumes take their labels from names defined in the base class and are measured
            // in m3.
            bergendVolume = new PropertyDataStruct(BergendVolumeName, strings.NoData, "m3", null, APUData.volumeUnit);
            bufferendVolume = new PropertyDataStruct(BufferendVolumeName, strings.NoData, "m3", null, APUData.volumeUnit);
            this.Oppervlak = new PropertyDataStruct("Oppervlak", strings.NoData, "m2", null, APUData.areaUnit);
            // Stored as the enum member's name. The list of choices and the enum type let the
            // editor offer a selection, which starts as "not filled in".
            this.Blusstof = new PropertyDataStruct("Blusstof", TBlusStof.bsNietIngevuld.ToString(), null, APUData.BlusstofSelectionItems, null, typeof(TBlusStof));
            afsluiterDoorstromen.propertyVisible = true;
            afsluiterBufferen.propertyVisible = true;
        }
    }
}
