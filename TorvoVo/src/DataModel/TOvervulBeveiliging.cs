/*
 * Overfill protection levels from double independent to none, each with a Dutch Description; the
 * zero member obNietIngevuld marks an unset value.
 */
namespace TorvoVo.DataModel
{
    public enum TOvervulBeveiliging
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        obNietIngevuld,

        [System.ComponentModel.Description("Dubbel onafhankelijk")]
        DubbelOnafhankelijk,

        [System.ComponentModel.Description("Enkelvoudig")]
        Enkelvoudig,

        [System.ComponentModel.Description("Geen")]
        GeenBeveiliging
    }
}
