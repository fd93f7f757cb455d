/*
 * Abstract serializable base for water-system units that declares ten PropertyDataStruct
 * properties and fills each one in its constructor. Lengths get "m" with lengthUnit,
 * stroomsnelheid gets "m/s" with flowRateUnit, and most start at strings.NoData. Subclasses such
 * as RivierData run this constructor first and then change values and visibility on the objects it
 * created.
 */
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using System;

namespace TorvoVo.DataModel
{
    [Serializable()]
    public abstract class WaterSystemUnitData : APUData
    {
        public PropertyDataStruct breedte { get; set; }

        public PropertyDataStruct diepte { get; set; }

        public PropertyDataStruct dispersieX { get; set; }

        public PropertyDataStruct dispersieY { get; set; }

        public PropertyDataStruct stroomsnelheid { get; set; }

        public PropertyDataStruct haven { get; set; }

        public PropertyDataStruct LHaven { get; set; }

        public PropertyDataStruct BHaven { get; set; }

        public PropertyDataStruct dispersieInHaven { get; set; }

        public PropertyDataStruct afstandTotHoofdstroom { get; set; }

        public WaterSystemUnitData()
            : base()
        {
            breedte = new PropertyDataStruct("Breedte", strings.NoData, "m", null, lengthUnit, false);
            diepte = new PropertyDataStruct("Diepte", strings.NoData, "m", null, lengthUnit, false);
            // haven is the only property built with selection items and typeof(TTrueFalse), and it
            // starts as the text "False". It is hidden right away, so a subclass must set
            // propertyVisible to show it.
            haven = new PropertyDataStruct("Haven aanwezig", "False", null, HaveEnmuSelectionItems, null, typeof(TTrueFalse));
            haven.propertyVisible = false;
            // The dispersion pair starts at "1" instead of strings.NoData and has no unit.
            dispersieX = new PropertyDataStruct("Dispersie X", "1", null, null, null, false);
            dispersieY = new PropertyDataStruct("Dispersie Y", "1", null, null, null, false);
            stroomsnelheid = new PropertyDataStruct("Stroomsnelheid", strings.NoData, "m/s", null, flowRateUnit, false);
            LHaven = new PropertyDataStruct("Lengte haven", strings.NoData, "m", null, lengthUnit, false);
            BHaven = new PropertyDataStruct("Breedte haven", strings.NoData, "m", null, lengthUnit, false);
            dispersieInHaven = new PropertyDataStruct("Dispersie in haven", strings.NoData, null, null, null, false);
            afstandTotHoofdstroom = new PropertyDataStruct("Afstand tot hoofdstroom", strings.NoData, "m", null, lengthUnit, false);
        }

    }
}
