/*
 * Defines the default data for a production unit and the recipe types that go with it. The
 * constructor for the production unit fills in its name, description, storage and buffer volume,
 * then turns on the visibility of its two valve properties. TRecept holds the settings every
 * recipe shares and creates its own Tstofregister. TReceptbatch adds batch count, reaction time
 * and the runaway flag, and TReceptcontinu adds residence time and time fraction.
 */
using System;
using TorvoVo.subgraphing;
using TorvoVo.Utility;


namespace TorvoVo.DataModel
{
    /// <summary>
    /// Class ProductieUnitData implements the data for a production unit.
    /// </summary>
    [Serializable]
    public class ProductieUnitData : ProteusUnitData
    {
        /// <summary>
        /// Constructor of the ProductieUnitData class.
        /// </summary>
        public ProductieUnitData()
        {
            // Every property is replaced with a fresh PropertyDataStruct here, so each new unit
            // starts from these production defaults.
            naam = new PropertyDataStruct("Naam", "Productie", null, null, null);
            omschrijving = new PropertyDataStruct("Omschrijving", TorvoVo.Resources.strings.NoData, null, null, null);
            // The storage volume defaults to 400 m3 and the buffer volume below it to 200 m3, both
            // given with the same volume unit.
            bergendVolume = new PropertyDataStruct("Bergend Volume", "400", "m3", null, APUData.volumeUnit);
            bufferendVolume = new PropertyDataStruct(BufferendVolumeName, "200", "m3", null, APUData.volumeUnit);
            // The two valve properties are set visible for this unit type, so a production unit
            // always shows both valves.
            afsluiterDoorstromen.propertyVisible = true;
            afsluiterBufferen.propertyVisible = true;
        }
    } // end ProductieUnitData

    /// <summary>
    /// Class TRecept implements a recipe.
    /// </summary>
    [Serializable]
    public class TRecept : TOIBaseList<TRecept>
    {
        /// <summary>
        /// Hergebruik warmtewisselaars?
        /// </summary>
        public bool WarmteWisselaarsGebruikt { get; set; }

        /// <summary>
        /// Vullingsgraad.
        /// </summary>
        public double VullingsGraad { get; set; }

        /// <summary>
        /// Druk.
        /// </summary>
        public double Druk { get; set; }

        /// <summary>
        /// StofRegister.
        /// </summary>
        public Tstofregister sr { get; set; }

        /// <summary>
        /// Both recipe subclasses run this constructor through their implicit base call.
        /// </summary>
        public TRecept()
            : base() {
            // Each recipe gets its own new register, so sr is not null after construction and no
            // two recipes share one.
            sr = new Tstofregister();
        }
    }

    /// <summary>
    /// Class TReceptbatch implements a batch recipe.
    /// </summary>
    [Serializable]
    public class TReceptbatch : TRecept
    {

        /// <summary>
        /// Aantal batches voor deze reactie gedurende één jaar.
        /// </summary>
        public double aantalbatches { get; set; }

        /// <summary>
        /// Reactietijd.
        /// </summary>
        public double reactietijd { get; set; }

        /// <summary>
        /// Is sprake van runaway?
        /// </summary>
        public bool RunAwayReactie { get; set; }

    }

    /// <summary>
    /// Class TReceptcontinu implements a continuous recipe.
    /// </summary>
    [Serializable]
    public class TReceptcontinu : TRecept
    {
        /// <summary>
        /// Verblijftijd.
        /// </summary>
        public double Verblijftijd { get; set; }

        /// <summary>
        /// Tijdfractie.
        /// </summary>
        public double TijdFractie { get; set; }

    }

} // end namespace TorvoVo.DataModel
