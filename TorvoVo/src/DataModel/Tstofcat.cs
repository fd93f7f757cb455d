/*
 * Substance categories without Description texts; scGeen is explicitly 0, the default.
 */
namespace TorvoVo.DataModel
{
    public enum Tstofcat
    {
        scGeen = 0,
        scGas,
        scLiq,
        scExpl,
        scTVP,
    }
}
