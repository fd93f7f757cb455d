/*
 * Skimmer discharge setting, automatic or manual, with Dutch Description labels; the zero member
 * sasNietIngevuld means not filled in.
 */
namespace TorvoVo.DataModel
{
    public enum TSkimmerAfvoerset
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        sasNietIngevuld,

        [System.ComponentModel.Description("Automatisch")]
        Automatisch,

        [System.ComponentModel.Description("Handmatig")]
        Handmatig
    }
}
