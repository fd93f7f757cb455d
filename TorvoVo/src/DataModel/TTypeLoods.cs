/*
 * Shed, outdoor storage and PGS 15 storage classes split at 10 tonnes; CPR15_1 and CPR15_2 carry
 * PGS 15 labels, CPR15_3 an old CPR15 one, and 0 means unset.
 */
namespace TorvoVo.DataModel
{
    public enum TTypeLoods
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        tlNietIngevuld,

        [System.ComponentModel.Description("Loods")]
        loods,

        [System.ComponentModel.Description("Buitenopslag")]
        buitenopslag,

        [System.ComponentModel.Description("PGS 15, < 10 ton")]
        CPR15_1,

        [System.ComponentModel.Description("PGS 15, > 10 ton")]
        CPR15_2,

        [System.ComponentModel.Description("CPR15-3 (oud)")]
        CPR15_3
    }
}
