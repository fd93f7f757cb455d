/*
 * Sets the defaults for the river kind of water-system unit. The base constructor runs first and
 * builds every property, then this constructor replaces naam, makes all ten base properties
 * visible and overwrites five starting values.
 */
using System;
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using System.Windows.Forms;
using TorvoVo.Utility;

namespace TorvoVo.DataModel
{
    [Serializable()]
    public class RivierData : WaterSystemUnitData
    {
        public RivierData()
            : base()
        {
            // naam is replaced with a new object rather than edited, so whatever the base
            // constructor put there is discarded.
            naam = new PropertyDataStruct(
                        "Naam"
                        , "rivier 1"
                        , null
                        , null
                        , null);

            breedte.propertyVisible = true;
            diepte.propertyVisible = true;
            haven.propertyVisible = true;
            dispersieX.propertyVisible = true;
            dispersieY.propertyVisible = true;
            stroomsnelheid.propertyVisible = true;
            LHaven.propertyVisible = true;
            BHaven.propertyVisible = true;
            dispersieInHaven.propertyVisible = true;
            afstandTotHoofdstroom.propertyVisible = true;

            dispersieX.propertyValue = "20";
            // 0.3.ToString() formats with the current culture, so the stored text may be "0.3" or
            // "0,3" depending on machine settings, unlike the literal strings around it.
            dispersieY.propertyValue = 0.3.ToString();
            breedte.propertyValue = "150";
            diepte.propertyValue = "5";
            stroomsnelheid.propertyValue = 0.3.ToString();
            
        }
    }
}
