/*
 * Boolean choice with Dutch labels: False, value 0, is described as Nee and True, value 1, as Ja.
 */
namespace TorvoVo.DataModel
{
    public enum TTrueFalse
    {
        [System.ComponentModel.Description("Nee")]
        False,

        [System.ComponentModel.Description("Ja")]
        True
    }
}
