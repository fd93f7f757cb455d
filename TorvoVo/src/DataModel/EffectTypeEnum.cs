/*
 * Lists the effect measures a scenario can be scored on, with fixed uint values 0 to 12, so each
 * stored number always maps to the same member.
 */
using TorvoVo;
using TorvoVo.Resources;
using TorvoVo.Utility;

namespace TorvoVo.DataModel
{
    public enum EffectTypeEnum : uint
    {
        #region Effect types for alle voorkomende scenario's
        /// <summary>
        /// Zero is the value an unset field of this type holds.
        /// </summary>
        eiNietIngevuld = 0,
        eiUitgestroomdeMassa = 1,
        eiOevercontaminatie = 2,
        eiVolumeContaminatie = 3,
        eiFalenRWZI = 4,
        eiLC50gewogen = 5,
        eiBluswatervolume = 6,
        eiInhibitieRWZI = 7,
        eiSlibDeactiveringRWZI = 8,
        eiFalenBWZI = 9,
        eiInhibitieBWZI = 10,
        eiSlibDeactiveringBWZI = 11,
        eiNOInhibitieRWZI = 12,
        #endregion
    }
}
