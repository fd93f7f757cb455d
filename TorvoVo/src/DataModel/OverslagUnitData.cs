/*
 * Transfer data that carries the minutes one transfer takes.
 */
using System;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class OverslagUnitData : OverslagData
    {
        public int MinuteOverslaan { get; set; }
    }
}
