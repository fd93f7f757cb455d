/*
 * Property sets for lake-like and estuary water bodies, each held as PropertyDataStruct entries
 * that carry a text value, a unit, a unit list and a visibility flag. GrootMeerData adds an area
 * entry to WaterSystemUnitData, StagnantWaterData adds length, and MeerData builds on both, while
 * EstuariumData derives from WaterSystemUnitData directly. Base constructors run first, so each
 * constructor replaces or adjusts what its bases created, and the most derived class sets every
 * final value and visibility.
 */
using System;
using TorvoVo.subgraphing;
using TorvoVo.Resources;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// 结构物的属性对应类
    /// </summary>
    [Serializable]
    public class GrootMeerData : WaterSystemUnitData
    {
        public PropertyDataStruct oppervlakte { get; set; }

        /// <summary>
        /// 为继承属性对象赋值
        /// </summary>
        public GrootMeerData()
        {
            // Starts as "0" with no unit and no unit list, so propertyStandardValue passes the
            // text through unchanged; visible is false, so the editor does not show it.
            oppervlakte = new PropertyDataStruct("Oppervlakte", "0", null, null, null, false);
        }
    }

    /// <summary>
    /// 结构物的属性对应类
    /// </summary>
    [Serializable]
    public class StagnantWaterData : GrootMeerData
    {
        public PropertyDataStruct lengte { get; set; }

        /// <summary>
        /// 为继承属性对象赋值
        /// </summary>
        public StagnantWaterData()
        {
            // Runs after the GrootMeerData constructor, so the area entry is already the hidden
            // "0" one. Width, depth and length are rebuilt here as visible metre values with the
            // length unit list.
            naam = new PropertyDataStruct("Naam", "stagnantWater 1", null, null, null);
            breedte = new PropertyDataStruct("Breedte", strings.NoData, "m", null, APUData.lengthUnit, true);
            diepte = new PropertyDataStruct("Diepte", strings.NoData, "m", null, APUData.lengthUnit, true);
            lengte = new PropertyDataStruct("Lengte", strings.NoData, "m", null, APUData.lengthUnit, true);
            //giv beginwaarden aan de variabelen
            breedte.propertyValue = "3";
            // The NoData text given above is only a construction value. These assignments replace
            // it, so a new stagnant water starts at width 3, depth 2 and length 100 metres.
            diepte.propertyValue = "2";
            lengte.propertyValue = "100";
        }
    }

    /// <summary>
    /// 结构物的属性对应类
    /// </summary>
    [Serializable]
    public class MeerData : StagnantWaterData
    {
        public MeerData()
        {
            naam = new PropertyDataStruct("Naam", "meer 1", null, null, null);
            // Replaces the hidden unitless area from GrootMeerData with a visible square-metre
            // entry that has the area unit list, so propertyStandardValue can convert it.
            oppervlakte = new PropertyDataStruct("Oppervlakte", strings.NoData, "m2", null, APUData.areaUnit, true);
            diepte = new PropertyDataStruct("Diepte", strings.NoData, "m", null, APUData.lengthUnit, true);
            dispersieX = new PropertyDataStruct("Dispersie x", strings.NoData, null, null, null, true);
            haven.propertyVisible = true;
            LHaven.propertyVisible = true;
            BHaven.propertyVisible = true;
            dispersieInHaven = new PropertyDataStruct("Dispersie in haven", strings.NoData, null, null, null, true);
            afstandTotHoofdstroom = new PropertyDataStruct("Afstand tot hoofdstroom", strings.NoData, "m", null, APUData.lengthUnit, true);
            // With area now a visible input, the inherited width and length stay in the object but
            // are hidden from the editor.
            breedte.propertyVisible = false;
            lengte.propertyVisible = false;
            //giv beginwaarden aan de variabelen
            stroomsnelheid.propertyValue = "0";
            diepte.propertyValue = "3";
            dispersieX.propertyValue = 0.1.ToString();
            oppervlakte.propertyValue = "250000";
        }
    }

    /// <summary>
    /// 结构物的属性对应类
    /// </summary>
    [Serializable]
    public class EstuariumData : WaterSystemUnitData
    {
        /// <summary>
        /// Derives from WaterSystemUnitData directly, so it has no area or length entries. Both
        /// dispersion entries are rebuilt with new labels and set to 0.5 below.
        /// </summary>
        public EstuariumData()
        {
            naam = new PropertyDataStruct("Naam", "estuarium 1", null, null, null);
            breedte.propertyVisible = true;
            diepte.propertyVisible = true;
            dispersieX = new PropertyDataStruct("Getijgemiddelde Dispersie x", strings.NoData, null, null, null);
            dispersieY = new PropertyDataStruct("Getijgemiddelde Dispersie y", strings.NoData, null, null, null);
            stroomsnelheid.propertyVisible = true;
            haven.propertyVisible = true;
            LHaven.propertyVisible = true;
            BHaven.propertyVisible = true;
            dispersieInHaven.propertyVisible = true;
            afstandTotHoofdstroom.propertyVisible = true;
            //giv beginwaarden aan de variabelen
            breedte.propertyValue = "150";
            diepte.propertyValue = "10";
            dispersieX.propertyValue = 0.5.ToString();
            dispersieY.propertyValue = 0.5.ToString();
            stroomsnelheid.propertyValue = 0.5.ToString();
        }
    }    
}
