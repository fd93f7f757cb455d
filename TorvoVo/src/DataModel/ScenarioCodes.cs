/*
 * Scenario numbers, return codes and valve settings under the names the units use. Scenario
 * numbers are those of Constant.SCE_* (they are written into QMFT.scenarioID as numbers); valve
 * settings are in TAfsluiterSet's numbering, as stored in the valve properties.
 */
namespace TorvoVo.DataModel
{
    public static class CpvcScenarioId
    {
        public const int Continu = Constant.SCE_CONTINUFALEN;
        public const int Instantaan = Constant.SCE_INSTANTAANFALEN;
        public const int Userdefined = Constant.SCE_USERDEF;
    }

    public static class Scenario
    {
        public const int ST_BF_Verpakking = Constant.SCE_OVERSLAGSCHIPFALENVERPAKKING;
    }

    public static class MR_PARAM
    {
        public const int SCE_WARMTEWISSELAARINTERNLEK = Constant.SCE_WARMTEWISSELAARINTERNLEK;
        public const int SCE_WARMTEWISSELAARINTERNBREUK = Constant.SCE_WARMTEWISSELAARINTERNBREUK;
    }

    /// <summary>
    /// 0 = succes, 7 = cyclisch (the route repeats).
    /// </summary>
    public enum ReturnValue
    {
        RET_STOP_LOOKUP_PATH = Constant.rrError,
    }

    public enum TRetourmelding
    {
        qmftRetourHerhaling = Constant.rrError,
    }

    /// <summary>
    /// The combustion products of a storage section are no numbered scenario.
    /// </summary>
    public enum RisicoScenario
    {
        OpslagsectieVerbrandingsProduct = 0,
    }

    /// <summary>
    /// A port whose valve lets nothing out needs no link.
    /// </summary>
    public enum TAfsluiter
    {
        openstand = TAfsluiterSet.GeenAfvoer,
    }

    public enum TAfsluiterIsDicht
    {
        adOpen = TAfsluiter.openstand,
    }

    public enum TMassUnit { ton }
    public enum TLengthUnit { m }
    public enum TTimeUnit { uur }
}
