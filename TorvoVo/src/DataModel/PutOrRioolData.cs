/*
 * Sets up a serializable unit data type. Its name property holds the given name, and its two
 * volume properties start with the no-data text and unit "m3". The constructor also makes
 * afsluiterDoorstromen and afsluiterBufferen visible.
 */
using TorvoVo.Database;
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using System;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class PutOrRioolData : ProteusUnitData
    {
        /// <summary>
        /// The constructor is protected, so only derived types create instances.
        /// </summary>
        protected PutOrRioolData(string Name)
        {
            this.naam = new PropertyDataStruct("Naam", Name, null, null, null);
            this.bergendVolume = new PropertyDataStruct(BergendVolumeName, strings.NoData, "m3", null, APUData.volumeUnit);
            this.bufferendVolume = new PropertyDataStruct(BufferendVolumeName, strings.NoData, "m3", null, APUData.volumeUnit);
            afsluiterDoorstromen.propertyVisible = true;
            afsluiterBufferen.propertyVisible = true;
        }
    }
}
