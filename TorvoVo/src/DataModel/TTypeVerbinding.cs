/*
 * Connection type, loading arm or loading hose, with lowercase Dutch Description texts; the zero
 * member means not filled in.
 */
namespace TorvoVo.DataModel
{
    public enum TTypeVerbinding
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        tvNietingevuld,

        [System.ComponentModel.Description("laadarm")]
        tvlaadarm,

        [System.ComponentModel.Description("laadslang")]
        tvlaadslang
    }
}
