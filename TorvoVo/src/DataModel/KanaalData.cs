/*
 * Gives a channel the inherited river properties with preset defaults for name, dispersion, width,
 * depth and flow speed, each stored as text.
 */
using System;
using System.Windows.Forms;
using TorvoVo.subgraphing;
using TorvoVo.DataModel;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class KanaalData : RivierData
    {
        public KanaalData()
        {
            naam = new PropertyDataStruct("Naam", "kanaal 1", null);
            dispersieX.propertyValue = "20";
            // ToString uses the current culture, so the stored decimal text follows the local
            // separator.
            dispersieY.propertyValue = 0.3.ToString();
            breedte.propertyValue = "100";
            diepte.propertyValue = "3";
            stroomsnelheid.propertyValue = 0.02.ToString();
        }

    }
}
