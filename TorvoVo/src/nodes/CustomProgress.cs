/*
 * Pairs a unit name with a progress value; RekenMR passes it with progress reports, using values
 * from 0 to 100.
 */
using TorvoVo.DataModel;
using TorvoVo.Resources;

namespace TorvoVo.nodes
{
    public class CustomProgress
    {
        public string UnitName { get; set; }
        public int ProgressValue { get; set; }
        public CustomProgress(string unitName, int progressValue)
        {
            UnitName = unitName;
            ProgressValue = progressValue;
        }
    }
}
