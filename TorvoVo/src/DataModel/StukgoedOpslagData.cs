/*
 * Builds the default properties of this storage unit. These are four choice properties tied to
 * enum types and an area with a unit group. The constructor also makes the inherited
 * storage-volume and valve properties visible, with volume shown in m3.
 */
using System;
using System.Data.Entity;
using TorvoVo.subgraphing;
using TorvoVo.DataModel;
using TorvoVo.Utility;
using TorvoVo.Resources;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class StukgoedOpslagData : ProteusUnitData
    {
        public PropertyDataStruct Typeloods { get; set; }
        public PropertyDataStruct Oppervlak { get; set; }
        public PropertyDataStruct Blusinstallatie { get; set; }
        public PropertyDataStruct Deuren { get; set; }
        public PropertyDataStruct Rookluiken { get; set; }

        public StukgoedOpslagData()
        {
            naam = new PropertyDataStruct("Naam", "Stukgoedopslag", null);
            omschrijving = new PropertyDataStruct("Omschrijving", strings.NoData, null);
            // Typeloods and Blusinstallatie start as the text "0". Deuren and Rookluiken start as
            // an enum member name.
            Typeloods = new PropertyDataStruct("Type loods", 0.ToString(), null, APUData.TypeloodsSelectionItems, null, typeof(TTypeLoods));
            Oppervlak = new PropertyDataStruct("Oppervlak", strings.NoData, "m2", null, APUData.areaUnit);
            // The inherited property is switched on here and given its unit.
            bergendVolume.propertyVisible = true;
            bergendVolume.propertyUnit = "m3";
            Blusinstallatie = new PropertyDataStruct("Blusinstallatie", 0.ToString(), null, APUData.BlusinstallatieSelectionItems, null, typeof(TBlusInstallatie));
            Deuren = new PropertyDataStruct("Deuren", TAutomatisme.taNietIngevuld.ToString(), null, APUData.DeurenOrRookluikenSelectionItems, null, typeof(TAutomatisme));
            Rookluiken = new PropertyDataStruct("Rookluiken", TAutomatisme.taNietIngevuld.ToString(), null, APUData.DeurenOrRookluikenSelectionItems, null, typeof(TAutomatisme));
            afsluiterDoorstromen.propertyVisible = true;
        }
    }
}
