/*
 * Defines a ditch as a kind of river receiving water, reusing the river's properties. The
 * constructor first builds the ditch's dimension properties with no value and editable units, then
 * hides the inherited harbour, flow-speed and distance settings. It then fills in fixed default
 * dimensions, so a new ditch starts 3 m wide, 2 m deep and 500 m long.
 */
using System;
using TorvoVo.subgraphing;
using TorvoVo.Resources;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// Aanvullende gegevens voor een sloot.
    /// </summary>
    [Serializable]
    public class SlootData : RivierData
    {
        public PropertyDataStruct lengte { get; set; }

        public SlootData() :
            base()
        {
            naam = new PropertyDataStruct("Naam", "sloot 1");

            breedte = new PropertyDataStruct("Breedte", strings.NoData, "m", null, APUData.lengthUnit, true);
            diepte = new PropertyDataStruct("Diepte", strings.NoData, "m", null, APUData.lengthUnit, true);
            dispersieX = new PropertyDataStruct("Dispersie x", strings.NoData, null, null, null, true);
            dispersieY = new PropertyDataStruct("Dispersie y", strings.NoData, null, null, null, true);
            lengte = new PropertyDataStruct("Lengte", "500", "m", null, APUData.lengthUnit, true);

            // The inherited properties stay on the object but are marked not visible.
            haven.propertyVisible = false;
            stroomsnelheid.propertyVisible = false;
            LHaven.propertyVisible = false;
            BHaven.propertyVisible = false;
            dispersieInHaven.propertyVisible = false;
            afstandTotHoofdstroom.propertyVisible = false;

            breedte.propertyValue = "3";
            diepte.propertyValue = "2";
            dispersieX.propertyValue = "1";
            // The value is formatted with the current culture, so under Dutch settings it becomes
            // "0,1" rather than "0.1".
            dispersieY.propertyValue = (0.1).ToString();
        }
    }
}
