/*
 * Sets the defaults for a new RioolData: the name "riool 1", no data for both volumes in m3 with
 * volumeUnit as the unit choice, and both valve properties visible.
 */
using System;
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TorvoVo.Utility;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class RioolData : ProteusUnitData 
    {
        public RioolData()
        {
            naam = new PropertyDataStruct("Naam", "riool 1", null, null, null);
            bergendVolume = new PropertyDataStruct(BergendVolumeName, strings.NoData, "m3", null, volumeUnit);
            bufferendVolume = new PropertyDataStruct(BufferendVolumeName, strings.NoData, "m3", null, volumeUnit);

            // These two properties are inherited and are switched visible only for this unit type.
            afsluiterDoorstromen.propertyVisible = true;
            afsluiterBufferen.propertyVisible = true;
        }
    }
}
