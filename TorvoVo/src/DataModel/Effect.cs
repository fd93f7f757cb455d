/*
 * One effect of a release (QMFT) on a water system: its type, its size (a mass, a length, a
 * volume, or 1E20/0 for applies/does not apply), the water system's id and factor, and the
 * release it came from with its frequency.
 */
using System;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class Effect
    {
        public EffectTypeEnum effectType { get; set; }
        public double effectGrootte { get; set; }
        public string waterSystem { get; set; }
        public double WaterSystemFactor { get; set; }
        public double frequency { get; set; }
        public QMFT QMFT { get; set; }

        /// <summary>
        /// Keeps the release itself, so a note added to QMFT.Remark shows on the caller's QMFT too.
        /// </summary>
        public void ImportQmft(QMFT q)
        {
            QMFT = q;
            frequency = q.F;
        }
    }
}
