/*
 * Lists packaging kinds (bags, drums, big bags, IBC and tanktainers), each with a Dutch
 * Description text, plus the zero member twNietIngevuld for an unset value.
 */
using System;

namespace TorvoVo.DataModel
{
    [Serializable]
    public enum TEmballage
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        twNietIngevuld,

        [System.ComponentModel.Description("Zakken")]
        twZakken,

        [System.ComponentModel.Description("Vaten")]
        twVaten,

        [System.ComponentModel.Description("Bigbags")]
        twBigbags,

        [System.ComponentModel.Description("IBC")]
        twIBC,

        [System.ComponentModel.Description("Tanktainer")]
        twTanktainers
    }
}
