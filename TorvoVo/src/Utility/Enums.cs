namespace TorvoVo.Utility
{
    public struct AfsluiterDoorstromenEnum
    {
        public const string Geenafvoer = "Geen afvoer";
        public const string gesloten = "Handbediend (gesloten)";
        public const string open = "Handbediend (open)";
        public const string Automatisch = "Automatisch";
        public const string Afvoerzonderafsluiter = "Afvoer zonder afsluiter";
    }

    /// <summary>
    /// Different units for area
    /// </summary>
    public struct AreaUnitEnum
    {
        public const string cm2 = "cm2";
        public const string m2 = "m2";
        public const string are = "are";
        public const string ha = "ha";
    }

    /// <summary>
    /// Different units for chance
    /// </summary>
    public struct ChanceUnitEnum
    {
        public const string o__ = "--";
        public const string o_o = "o/o";
        public const string o_oo = "o/oo";
    }

    /// <summary>
    /// different units for density
    /// </summary>
    public struct DensityUnitEnum
    {
        public const string mg_l = "mg/l";
        public const string g_l = "g/l";
        public const string kg_m3 = "kg/m3";
    }

    /// <summary>
    /// different units for flow rate
    /// </summary>
    public struct FlowRateUnitEnum
    {
        public const string m_s = "m/s";
        public const string km_uur = "km/uur";
    }

    /// <summary>
    /// different units of frequency
    /// </summary>
    public struct FrequencyEnum
    {
        public const string s = "1/s";
        public const string min = "1/min";
        public const string uur = "1/uur";
        public const string dag = "1/dag";
        public const string week = "1/week";
        public const string maand = "1/maand";
        public const string jaar = "1/jaar";
    }

    /// <summary>
    /// different units for length on a unit
    /// </summary>
    public struct LengthUnitEnum
    {
        public const string mm = "mm";
        public const string cm = "cm";
        public const string inch = "inch";
        public const string m = "m";
        public const string hm = "hm";
        public const string km = "km";
        public const string mile = "mile";
        public const string naut_mile = "naut. mile";
    }

    /// <summary>
    /// Different units of mass lost over the action
    /// </summary>
    public struct MassUnitEnum
    {
        public const string mg = "mg";
        public const string g = "g";
        public const string kg = "kg";
        public const string ton = "ton";
    }

    /// <summary>
    /// different pressure units
    /// </summary>
    public struct PressureEnum
    {
        public const string Nm2 = "N/m2";
        public const string kPa = "kPa";
        public const string Pa = "Pa";
        public const string atm = "atm";
    }

    /// <summary>
    /// Helper class to save Stoffen types to database
    /// </summary>
    public struct StoffenHelper
    {
        public const string LimitUserDefined = "stofstroomuserdefined";
        public const string LimitAfvul = "stofstroomafvulunit";
        public const string LimitLeiding = "stofstroomleiding";
        public const string LimitOverslagSchipBulk = "stofstroomosschipbulk";
        public const string LimitOverslagSchipStukgoed = "stofstroomosschipstuk";
        public const string LimitOverslagTrain = "stofstroomosstrain";
        public const string LimitStukopslag = "stofstroomstukopslag";
        public const string LimitTankopslag = "stofstroomtankopslag";
        public const string LimitContinureactor = "stofstroomcontinureactor";
        public const string LimitReceptbatch = "receptbatch";
    }

    /// <summary>
    /// different units for time on a unit
    /// </summary>
    public struct TimeEnum
    {
        public const string seconde = "seconde";
        public const string minuut = "minuut";
        public const string uur = "uur";
        public const string dag = "dag";
        public const string jaar = "jaar";
    }

    /// <summary>
    /// different units of volume per time done by the action
    /// </summary>
    public struct VolumeRateUnitEnum
    {
        public const string m3_s = "m3/s";
        public const string l_s = "l/s";
        public const string ml_s = "ml/s";
        public const string m3_u = "m3/u";
        public const string l_u = "l/u";
        public const string ml_u = "ml/u";
        public const string m3_d = "m3/d";
        public const string l_d = "l/d";
        public const string ml_d = "ml/d";
    }

    /// <summary>
    /// different units for volume
    /// </summary>
    public struct VolumeUnitEnum
    {
        public const string ml = "ml";
        public const string l = "l";
        public const string m3 = "m3";
    }

    /// <summary>
    /// different units for weight per time
    /// </summary>
    public struct WeightUnitEnum
    {
        // weight per sec
        public const string kg_s = "kg/s";
        public const string g_s = "g/s";
        public const string mg_s = "mg/s";

        // weight per u
        public const string kg_u = "kg/u";
        public const string g_u = "g/u";
        public const string mg_u = "mg/u";

        public const string kg_d = "kg/d";
        public const string g_d = "g/d";
        public const string mg_d = "mg/d";

        // weight per j
        public const string ton_jaar = "ton/jaar";
    }
}
