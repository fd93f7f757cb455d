/*
 * Data base of the production-installation units (filling unit, reactors): the extinguishing
 * agent and the supervision, both to be chosen by the user.
 */
using System;
using TorvoVo.subgraphing;

namespace TorvoVo.DataModel
{
    [Serializable]
    public abstract class ProdInstUnitData : RisicoUnitData
    {
        public PropertyDataStruct BlusStof { get; set; }
        public PropertyDataStruct Toezicht { get; set; }

        public ProdInstUnitData()
            : base()
        {
            BlusStof = new PropertyDataStruct("BlusStof", TBlusStof.bsNietIngevuld.ToString(), null, APUData.BlusstofSelectionItems, null, typeof(TBlusStof));
            Toezicht = new PropertyDataStruct("Toezicht", TToezicht.tzNietINgevuld.ToString(), null, APUData.ToezichtSelectionItems, null, typeof(TToezicht));
        }
    }
}
