/*
 * Treatment kinds (oxidation bed, high-loaded, low-loaded) with Dutch Description texts;
 * trNietingevuld, value 0, means not filled in.
 */
namespace TorvoVo.DataModel
{
    public enum TTypeRWZI
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        trNietingevuld,

        [System.ComponentModel.Description("Oxidatiebed")]
        OxidatieBed,

        [System.ComponentModel.Description("Hoogbelast")]
        HoogBelast,

        [System.ComponentModel.Description("Laagbelast")]
        LaagBelast
    }
}
