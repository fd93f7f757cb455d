/*
 * Holds a skimmer's editable properties. Each PropertyDataStruct pairs a display name with a
 * value; the numeric fields start as NoData with a unit and a unit list, and the selection field
 * starts at sasNietIngevuld with its items and enum type.
 */
using System;
using TorvoVo.subgraphing;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// Deze class bevat alle properties die het transporteerd.
    /// </summary>
    [Serializable]
    public class SkimmerData : ProteusUnitData
    {
        /// <summary>
        /// Capaciteit in m3
        /// </summary>
        public PropertyDataStruct capaciteit { get; set; }

        /// <summary>
        /// Afvoerwijze drijflaag
        /// </summary>
        public PropertyDataStruct afvoerwijzeDrijflaag { get; set; }

        /// <summary>
        /// Afvoerdebiet drijflaag
        /// </summary>
        public PropertyDataStruct afvoerdebietDrijflaag { get; set; }

        public SkimmerData() : base()
        {
            // Replaces whatever naam the base constructor set with the default name "skimmer 1".
            naam =  new PropertyDataStruct("Naam", "skimmer 1");
            capaciteit = new PropertyDataStruct("Capaciteit", TorvoVo.Resources.strings.NoData, "m3", null, APUData.volumeUnit);
            afvoerwijzeDrijflaag = new PropertyDataStruct("Afvoerwijze drijflaag", TSkimmerAfvoerset.sasNietIngevuld.ToString(), null, APUData.DrainageToplayerSelectionItems, null, typeof(TSkimmerAfvoerset));
            afvoerdebietDrijflaag = new PropertyDataStruct("Afvoerdebiet drijflaag", TorvoVo.Resources.strings.NoData, "m3/s", null, APUData.volumeRateUnit);

            // bergendVolume is not declared in this class; this sets its value to "0" after the
            // base constructor has run.
            bergendVolume.propertyValue = "0";
        }
        
    }
}
