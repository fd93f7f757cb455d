/*
 * Supervision levels from supervision with backup through guaranteed and limited to none; each has
 * a Dutch Description, and tzNietINgevuld, value 0, means unset.
 */
namespace TorvoVo.DataModel
{
    public enum TToezicht
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        tzNietINgevuld,

        [System.ComponentModel.Description("Toezicht & backup")]
        toezicht_backup,

        [System.ComponentModel.Description("Gegarandeerd")]
        Gegarandeerd,

        [System.ComponentModel.Description("Beperkt")]
        Beperkt,

        [System.ComponentModel.Description("Geen")]
        GeenToezicht
    }
}
