#region Using Directives

using System;
using TorvoVo.subgraphing;
using TorvoVo.Resources;

#endregion

namespace TorvoVo.DataModel
{
    /// <summary>
    /// This contains the data for a splitter
    /// </summary>
    [Serializable]
    public class QSplitterData : ProteusUnitData
    {
        #region Public Properties(shown in GUI)
        /// <summary>
        /// Gets or sets VolumeFractieTop.
        /// </summary>
        public PropertyDataStruct volumeFractieTop { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="QSplitterData"/> class.
        /// Sets the default properties
        /// </summary>
        public QSplitterData()
        {
            this.naam = new PropertyDataStruct("Naam", "qSplitter 1", null, null, null);

            this.volumeFractieTop = new PropertyDataStruct("Volumefractie top", strings.NoData,
                            "--",  //unit: empty due to values occuring between 0 and 1 are ratios
                            null, APUData.chanceUnit); 
        }

        #endregion
    }
}
