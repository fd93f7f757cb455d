/*
 * Flash-point classes K1 to K4, with Knietingevuld explicitly 0 as the unset default.
 */
namespace TorvoVo.DataModel
{
    public enum TVlamPunt
    {
        Knietingevuld = 0,
        K1,
        K2,
        K3,
        K4,
    }
}
