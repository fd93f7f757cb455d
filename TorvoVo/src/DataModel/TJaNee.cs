/*
 * Yes/no choices: TJaNee keeps ni as its zero default, while TJaNeeWithoutNi drops it so Ja is 0.
 */
namespace TorvoVo.DataModel
{
    public enum TJaNee
    {
        ni,
        Ja,
        Nee
    }

    public enum TJaNeeWithoutNi
    {
        Ja=0,
        Nee=1,
    }

}
