/*
 * Picks the flow regime, plug flow or mixed batch; the zero member tdNietingevuld means not filled
 * in.
 */
namespace TorvoVo.DataModel
{
    public enum TDoorstroming
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        tdNietingevuld,

        [System.ComponentModel.Description("PropStroom")]
        PropStroom,

        [System.ComponentModel.Description("GemengdeBatch")]
        GemengdeBatch
    }
}
