/*
 * Picks loading or unloading, each with a Dutch Description label; the zero member llNietIngevuld
 * means not filled in.
 */
namespace TorvoVo.DataModel
{
    public enum TLadenOfLossen
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        llNietIngevuld,

        [System.ComponentModel.Description("Laden")]
        Laden,

        [System.ComponentModel.Description("Lossen")]
        Lossen
    }
}
