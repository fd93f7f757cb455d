/*
 * Dissolution behaviour of a substance; the members have no Description attributes, and okOnbekend
 * is the zero default.
 */
namespace TorvoVo.DataModel
{
    public enum TOplosKenmerk
    {
        okOnbekend,
        okGas,
        okOplosser,
        okZinker,
        okDrijver
    }
}
