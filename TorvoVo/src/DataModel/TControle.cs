/*
 * Lists control modes from fully automatic to fully manual, each with a Dutch Description text;
 * the first member, value 0 and so the default, means not filled in.
 */
namespace TorvoVo.DataModel
{
    public enum TControle
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        tcNietINgevuld,

        [System.ComponentModel.Description("Volledig automatisch")]
        tcVolledigAuto,

        [System.ComponentModel.Description("Automatische niveaucontrole")]
        tcNiveauAuto,

        [System.ComponentModel.Description("Volledig handbediend")]
        tcVolledigHand

    }
}
