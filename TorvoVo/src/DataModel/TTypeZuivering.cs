namespace TorvoVo.DataModel
{
    /// <summary>
    /// Enumeration that defines the different types for a waste water treatment plant
    /// </summary>
    public enum TTypeZuivering
    {
        /// <summary>
        /// The type of treatment hasn't been specified
        /// </summary>
        [System.ComponentModel.Description("Niet ingevuld")]
        tzuNietIngevuld,

        /// <summary>
        /// The waste water treatment plant is an aerobic, high-loaded type
        /// </summary>
        [System.ComponentModel.Description("Aeroob hoogbelast")]
        AeroobHoogbelast,

        /// <summary>
        /// The waste water treatment plant is an aerobic, low-loaded type
        /// </summary>
        [System.ComponentModel.Description("Aeroob laagbelast")]
        AeroobLaagbelast
    }
}
