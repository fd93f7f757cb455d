/*
 * Sets the defaults for a well: the name, the storage and buffer volumes, which start as NoData in
 * m3 with the shared volume units, and makes both valve properties visible.
 */
using System;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class PutData : ProteusUnitData
    {
        public PutData()
        {
            naam = new subgraphing.PropertyDataStruct("Naam", "put 1", null, null, null);

            bergendVolume = new subgraphing.PropertyDataStruct(BergendVolumeName, TorvoVo.Resources.strings.NoData, "m3", null, APUData.volumeUnit);
            bufferendVolume = new subgraphing.PropertyDataStruct(BufferendVolumeName, TorvoVo.Resources.strings.NoData, "m3", null, APUData.volumeUnit);
            afsluiterDoorstromen.propertyVisible = true;
            afsluiterBufferen.propertyVisible = true;
        }
    }
}
