/*
 * Label choices ShortName, Name and Description are numbered 1 to 3, so the default 0 has no
 * member.
 */
namespace TorvoVo.DataModel
{
    public enum UnitBottomLabelType
    {
        ShortName = 1,

        Name = 2,

        Description = 3
    }
}
