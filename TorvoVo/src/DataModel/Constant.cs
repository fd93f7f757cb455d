/*
 * Gathers the model's fixed numbers and the tunable values read from the ProteusEntities database
 * into one static class, Constant, and several subclasses, one per component type. On first use,
 * Constant's static field initializers run in text order. They load the Constants table, create
 * one instance of each subclass, and read scalar settings through GetConstant. Each of those falls
 * back to a coded default when its name is absent or cannot be parsed. The static constructor then
 * fills the valve, questionnaire and pump-on matrices. Each subclass constructor loads the
 * Frequency table and keeps only the rows whose Type carries its own prefix, storing them as 3x3
 * arrays indexed by group and by minimum, standard and maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoVo.Utility;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// Compile-time constants and database-backed static values are shared through this class.
    /// Every subclass also inherits the instance helpers GetIndexByName and GetMatrix.
    /// </summary>
    public class Constant
    {
        #region Waterbodem Debiet

        /// <summary>
        /// Diffusie coefficient van stof in waterbodem
        /// </summary>
        public const double wb_D_L_H2O = 1E-9;

        /// <summary>
        /// Karakteristieke tijd van de ???
        /// </summary>
        public const double wb_te = 1;

        /// <summary>
        /// Concentratie op oppervlakte waterbodem 
        /// </summary>
        public const double wb_st_pl_b = 10;

        /// <summary>
        /// Windsnelheid op  10 m hoogte
        /// </summary>
        public const double Uwind = 5.0;

        /// <summary>
        /// Umgevingstemperatuur
        /// </summary>
        public const double c_Tomgeving = 293.0;

        #endregion Waterbodem Debiet

        #region Plasdikte bij WVOS

        /// <summary>
        /// Dikte van plas onder water
        /// </summary>
        public const double ws_dplas_onderwater = 0.1;

        /// <summary>
        /// Dikte van plas in het oppervlaktewater verdeeld
        /// </summary>
        public const double ws_dplas_opwater = 0.004;

        /// <summary>
        /// Oplosbaarheid stof in water
        /// </summary>
        public const double ws_oplosb = 0.1;

        #endregion Plasdikte bij WVOS

        #region RWZI effluent concentration 
        /// <summary>
        /// maximum oxid bed (bevat 2 getallen maal 10000)
        /// </summary>
        public const double rwzi_oxidbed = 1.25;

        /// <summary>
        /// laagste ondergrens verkokingswaarde (bevat 2 getallen maal 10000)
        /// </summary>
        public const double rwzi_laag = 2;

        /// <summary>
        /// hooste ondergrens verkokingswaarde (bevat 2 getallen maal 10000)
        /// </summary>
        public const double rwzi_hoog = 1.5;
        #endregion

        #region Masstransfer

        public const double parameter_xmin = 0.1;

        #endregion Masstransfer

        #region atm2Pascal

        /// <summary>
        /// Atmosfeer naar Pascal conversie
        /// </summary>
        public const double atm2Pascal = 101325;
        /// <summary>
        /// Integer marker paired with the display text on the next line. Code compares against
        /// these two values rather than against null.
        /// </summary>
        public const int iNietINgevuld = -1;
        public const string sNietINgevuld = "Niet ingevuld";
        public const string NullableInt = "-2147483646";
        public const string NullableInt1 = "-2147483648";

        #region BWZI output
        /// <summary>
        /// BWZI invloeiden
        /// </summary>
        public const string BWZI_InhibitsText = "BWZI faalt op nitrificatieremming; ";
        /// <summary>
        /// Each BWZI text ends with "; " so several verdicts can be appended one after another into
        /// a single result string.
        /// </summary>
        public const string BWZI_DoesNotInhibitText = "BWZI faalt NIET op nitrificatieremming; ";
        public const string BWZI_FailsText = "BWZI faalt op overbelasting; ";
        public const string BWZI_DoesNotFailText = "BWZI faalt NIET op overbelasting; ";
        /// <summary>
        /// Unlike its neighbours, this text ends with a semicolon but no trailing space.
        /// </summary>
        public const string BWZI_SiltPollution = "BWZI faalt op slib verontreiniging;";

        #endregion

        #region RWZI output

        #region RWZI_mes_akkoord
        /// <summary>
        /// RWZI invloeiden
        /// </summary>
        public const string RWZI_InhibitionBacteria = ";RWZI Inhibition by bacteria";
        /// <summary>
        /// The RWZI texts put the ";" separator in front instead of behind, so they join onto text
        /// that is already present.
        /// </summary>
        public const string RWZI_NoInhibitionBacteria = ";NO RWZI Inhibition by bacteria";
        public const string RWZI_BZVOverload = ";BZV overbelasting RWZI";
        public const string RWZI_NoBZVOverload = ";NO BZV overbelasting RWZI";
        public const string RWZI_SiltPollution = ";Slib verontreiniging RWZI";
        #endregion
        #endregion


        #endregion

        #region Resultaat rekenroutine Probabilty Trajecten

        /// <summary>
        /// Result codes 0 to 25 returned by the probability and trajectory routine. They are plain
        /// ints, so comparisons use these names rather than an enum.
        /// </summary>
        public const int rrOk = 0;
        public const int rrGeenBev = 1;
        public const int rrGeenTraj = 2;
        public const int rrErrorGV = 3;
        public const int rrErrorRoute = 4;
        public const int rrErrorBev = 5;
        public const int rrCancel = 6;
        public const int rrError = 7;
        public const int rrGereed = 8;
        public const int rrGeenRoute = 9;
        public const int rrMaxBev = 10;
        public const int rrMaxtraject = 11;
        public const int rrMaxLRoute = 12;
        public const int rrMaxNoStoStr = 13;
        public const int rrMaxNoCoord = 14;
        public const int rrErrorUnits = 15;
        public const int rrErrorOpvangUnits = 16;
        public const int rrErrorStoffen = 17;
        public const int rrErrorWaterSys = 18;
        public const int rrEdataUnits = 19;
        public const int rrMissingRelaties = 20;
        public const int rrWrongRelatie = 21;
        public const int rrNoUnits = 22;
        public const int rrNoSubUnits = 23;
        public const int rrNoEffects = 24;
        public const int rrNoWatersysteem = 25;

        #endregion



        #region Isolation valves ###(WASP2I Component class Transport)
        /// <summary>
        /// Scenario codes, numbered 1 to 33 without gaps. New scenarios must take an unused number,
        /// because code switches on these values.
        /// </summary>
        public const int SCE_OVERVULLEN = 1;
        public const int SCE_CONTINUFALEN = 2;
        public const int SCE_INSTANTAANFALEN = 3;
        public const int SCE_SPIGOT = 4;
        public const int SCE_TOPPING = 5;
        public const int SCE_OVERSLAG = 6;

        public const int SCE_OVERSLAGSCHIPFALENVERBINDING = 7;
        public const int SCE_OVERSLAGSCHIPAANVARINGGEMEERDSCHIP = 8;
        public const int SCE_OVERSLAGSCHIPLEKKAGEVERBINDING = 9;
        public const int SCE_OVERSLAGSCHIPOVERVULLENSCHEEPSTANK = 10;
        public const int SCE_OVERSLAGSCHIPFALENVERPAKKING = 11;
        public const int SCE_OVERSLAGTASKWFALENTA = 12;
        public const int SCE_OVERSLAGTASKWFALENOVERSLAGVERBINDINGTA = 13;
        public const int SCE_OVERSLAGTASKWLEKOVERSLAGVERBINDINGTA = 14;
        public const int SCE_OVERSLAGTASKWOVERVULLENTA = 15;
        public const int SCE_OVERSLAGTASKWFALENSKW = 16;
        public const int SCE_OVERSLAGTASKWOVERVULLENSKW = 17;
        public const int SCE_OVERSLAGTASKWFALENOVERSLAGVERBINDINGSKW = 18;
        public const int SCE_OVERSLAGTASKWLEKOVERSLAGVERBINDINGSKW = 19;
        public const int SCE_WARMTEWISSELAARINTERNLEK = 20;
        public const int SCE_WARMTEWISSELAARINTERNBREUK = 21;
        public const int SCE_WARMTEWISSELAARMANTELLEK = 22;
        public const int SCE_WARMTEWISSELAARMANTELBREUK = 23;
        public const int SCE_INCORRECTAANSLUITEN = 24;
        public const int SCE_KLEINEBRAND = 25;
        public const int SCE_GROTEBRAND = 26;
        public const int SCE_DOMINOBRAND = 27;
        public const int SCE_MAXLOODSBRAND = 28;

        /// <summary>
        /// UserDef
        /// </summary>
        public const int SCE_USERDEF = 29;

        /// <summary>
        /// Klein lek
        /// </summary>
        public const int SCE_OVERSLAGSCHIPAANVARINGGEMEERDSCHIPkl = 30;

        /// <summary>
        /// Extends the scenario numbering after SCE_USERDEF (29) and the small-leak variant (30).
        /// </summary>
        public const int SCE_TOPPINGBrand = 31;
        public const int SCE_LEIDINGBREUK = 32;
        public const int SCE_LEIDINGLEK = 33;

        #endregion  

        #region Stromentype Const ###(WASP2I Component class Transport)

        /// <summary>
        /// Over stroom
        /// </summary>
        public const int asOverStromen = 0;

        /// <summary>
        /// Buffer stroom
        /// </summary>
        public const int asBufferStromen = 1;

        /// <summary>
        /// Doorstroom
        /// </summary>
        public const int asDoorStromen = 2;

        /// <summary>
        /// In stroom
        /// </summary>
        public const int asInStromen = 3;

        /// <summary>
        /// Genummerde poort
        /// </summary>
        public const int asStartPad = 3;

        /// <summary>
        /// The range of numbered ports starts at asStartPad (3) and ends at this value. Note that
        /// asStartPad has the same value as asInStromen.
        /// </summary>
        public const int asEindPad = 16;

        /// <summary>
        /// Sentinel port number that lies outside the numbered port range.
        /// </summary>
        public const int asNullPort = 999;

        #endregion Stromentype Const

        public const int NROFFUNCTIONGROUPS = 3;

        #region Static constants

        /// <summary>
        /// Snapshot of the Constants table, taken once when the type initializes; GetConstant
        /// searches only this list, so later database changes are not seen. It must stay above
        /// every field that calls GetConstant, because static initializers run in text order. If it
        /// were moved below them, it would still be null when they run. The foreach in GetConstant
        /// would then throw, the catch would swallow the error, and every such field would silently
        /// take its coded default.
        /// </summary>
        private static List<Constants> allConstant = DataProvider.ProteusEntities.Constants.ToList();

        /// <summary>
        /// These subclass instances are built during Constant's own static initialization. Their
        /// constructors and field initializers call GetConstant against allConstant, which is
        /// already loaded. Most of them also open a separate ProteusEntities to read the Frequency
        /// table.
        /// </summary>
        public static BulkStorageConstant BC = new BulkStorageConstant();
        public static FrequencyConstant OTC = new FrequencyConstant();
        public static ParcelStorageConstant SGOC = new ParcelStorageConstant();
        public static ITCConstant ITC = new ITCConstant();
        public static TTCConstant TTC = new TTCConstant();
        public static TVCConstant TVC = new TVCConstant();
        public static TSBCConstant TSBC = new TSBCConstant();
        public static TSSCConstant TSSC = new TSSCConstant();
        public static StorageSectionConstant TOSC = new StorageSectionConstant();
        public static TPECConstant TPEC = new TPECConstant();
        public static BPVCConstant BPVC = new BPVCConstant();
        public static CPVCConstant CPVC = new CPVCConstant();
        public static TACConstant TAC = new TACConstant();
        /// <summary>
        /// Valve failure values, with 3 rows by SN and 6 columns from Value1 to Value6. The array
        /// is allocated here and filled by the static constructor, which runs after all field
        /// initializers.
        /// </summary>
        public static double[,] AfsluiterFaalKans = new double[3, 6];

        /// <summary>
        /// This array is replaced by a fresh 6x3 array in the static constructor before being
        /// filled, so this initializer's array is discarded.
        /// </summary>
        public static double[,] QuestionnaireFrequency = new double[6, 3];

        /// <summary>
        /// Pump-on probabilities, 2 rows by 6 columns, built by the static constructor from
        /// MatrixConstants rows named "pompaan".
        /// </summary>
        public static double[,] KansPompAan = new double[2, 6];

        public static double secondsperhour = 3600;

        /// <summary>
        /// Derived from secondsperhour, which must be declared first because of text-order
        /// initialization: 24 * 3600 = 86400.
        /// </summary>
        public static double secondsperday = 24 * secondsperhour;

        /// <summary>
        /// Uses 365.25 days to average leap years: 365.25 * 86400 = 31,557,600 seconds.
        /// </summary>
        public static double secondsperyear = 365.25 * secondsperday;

        //Zwaartekracht = g in m/s^2
        public static double gravity = 9.81;

        /// <summary>
        /// atm2pascal and Pa are mutable static copies of the const atm2Pascal, both 101325.
        /// Changing one changes neither the const nor the other copy.
        /// </summary>
        public static double atm2pascal = Constant.atm2Pascal;
        public static double R = 8.31; //J/mol
        public static double Pa = Constant.atm2Pascal;
        public static double vlampuntk1 = 21;

        public static double vlampuntk2 = 55;

        public static double vlampuntk3 = 100;

        public static double vlampuntk4 = 5000;

        //Pompdebiet = Het pompdebiet van een tank of vat [m3/dag]
        public static float Pompdebiet = 4.8F;

        public static double OSchip_fr_laden = 0.75;

        public static double OSchip_V_Ladingtank = 380;

        /// <summary>
        /// The boxed result is unboxed with (float), so a row found in the table must have
        /// ConstantType "float". A missing row returns the float default given here, for example
        /// MperZak falls back to 60.
        /// </summary>
        public static float MperZak = (float)Constant.GetConstant("MperZak", 60f);
        public static float NzakPerPallet = (float)Constant.GetConstant("NzakPerPallet", 14f);
        public static float NPalletPerContainer = (float)Constant.GetConstant("NPalletPerContainer", 25f);

        public static float MperVat = (float)Constant.GetConstant("MperVat", 200f);
        public static float NVatPerPallet = (float)Constant.GetConstant("NVatPerPallet", 4f);

        public static float MperIBC = (float)Constant.GetConstant("MperIBC", 60f);
        public static float NIbcPerContainer = (float)Constant.GetConstant("NIbcPerContainer", 20f);

        public static float MperTankTainer = (float)Constant.GetConstant("MperTankTainer", 20000f);
        public static float RatioWaterSchuim = (float)Constant.GetConstant("RatioWaterSchuim", 4f);
        public static float QPerA = (float)Constant.GetConstant("QPerA", 0.00016666666666666666f);
        /// <summary>
        /// The lookup key passed here is "BrandBrondSterkte", so the database row must carry that
        /// exact name (any case) to override the default.
        /// </summary>
        public static float BrandBronSterkte = (float)Constant.GetConstant("BrandBrondSterkte", 0.1f);
        public static float K1Ontsteking = (float)Constant.GetConstant("K1Ontsteking", 1E-1f);
        public static float K2Ontsteking = (float)Constant.GetConstant("K2Ontsteking", 1E-2f);
        public static float TIGroteVolumina = (float)Constant.GetConstant("TIGroteVolumina", 60f);
        public static float Lek2DiameterVerhouding = (float)Constant.GetConstant("Lek2DiameterVerhouding", 0.1f);
        public static float doorstroomcoeff = (float)Constant.GetConstant("DoorstroomCoeff", 0.61f);//lektype
        public static float TIKleineVolumina = (float)Constant.GetConstant("TIKleineVolumina", 10f);
        /// <summary>
        /// The default is a boxed int (0) to match the (int) unboxing, so a stored row for this
        /// name must have ConstantType "int".
        /// </summary>
        public static int endOfTZVSimulationInSeconds = (int)Constant.GetConstant("endOfTZVSimulationInSeconds", 0);
        #endregion

        #region Constructor

        /// <summary>
        /// Runs once, after every static field initializer above it, so allConstant and the
        /// subclass instances already exist. An exception here, such as a null Value or an index
        /// outside the array, causes a TypeInitializationException. After that, Constant cannot be
        /// used.
        /// </summary>
        static Constant()
        {
            var afsluiters = DataProvider.ProteusEntities.OpenAfsluiter.ToList();
            foreach (var af in afsluiters)
            {
                // The SN is used directly as the row index, so it must be 0, 1 or 2 for the 3-row
                // array. Value1 to Value6 must be non-null for .Value to succeed.
                AfsluiterFaalKans[af.SN, 0] = af.Value1.Value;
                AfsluiterFaalKans[af.SN, 1] = af.Value2.Value;
                AfsluiterFaalKans[af.SN, 2] = af.Value3.Value;
                AfsluiterFaalKans[af.SN, 3] = af.Value4.Value;
                AfsluiterFaalKans[af.SN, 4] = af.Value5.Value;
                AfsluiterFaalKans[af.SN, 5] = af.Value6.Value;
            }

            // Reallocating clears the array, so groups missing from Questiongroups keep 0 in all
            // three columns.
            QuestionnaireFrequency = new double[6, 3];
            var questiongroups = DataProvider.ProteusEntities.Questiongroups.ToList();
            foreach (var q in questiongroups)
            {
                // Rows with a GroupID above 5 are skipped, which keeps the index within the
                // array's six rows (0 to 5).
                if (q.GroupID <= 5)
                {
                    QuestionnaireFrequency[q.GroupID, 0] = q.Frequency1.Value;
                    QuestionnaireFrequency[q.GroupID, 1] = q.Frequency2.Value;
                    QuestionnaireFrequency[q.GroupID, 2] = q.Frequency3.Value;
                }
            }

            KansPompAan = new double[2, 6];
            var constants = DataProvider.ProteusEntities.MatrixConstants.ToList();
            foreach (var matrixconst in constants)
            {
                // The name match is case-insensitive, so "PompAan" and "POMPAAN" are also
                // accepted. Rows with other names are ignored.
                if (matrixconst.Name.ToLower() == "pompaan")
                {
                    // SN is 1-based here, so SN 1 fills row 0 and SN 2 fills row 1. GetMatrix
                    // below uses SN without this offset.
                    var j = Convert.ToInt32(matrixconst.SN) - 1;
                    KansPompAan[j, 0] = matrixconst.Value1.Value;
                    KansPompAan[j, 1] = matrixconst.Value2.Value;
                    KansPompAan[j, 2] = matrixconst.Value3.Value;
                    KansPompAan[j, 3] = matrixconst.Value4.Value;
                    KansPompAan[j, 4] = matrixconst.Value5.Value;
                    KansPompAan[j, 5] = matrixconst.Value6.Value;
                }
            }
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// A missing or unparsable constant comes back as a boxed float 0, so callers must unbox it
        /// as float.
        /// </summary>
        public static object GetConstant(string constantName)
        {
            return GetConstant(constantName, 0f);
        }

        /// <summary>
        /// Finds the constant by case-insensitive linear search over allConstant and converts its
        /// text according to ConstantType. The result is boxed: a string, int, float or double, or
        /// null for an unrecognised type. For example, a row "MperZak" of type "float" holding "55"
        /// returns 55f. A missing name, or any exception during lookup or parsing, returns
        /// defaultValue unchanged.
        /// </summary>
        public static object GetConstant(string constantName, object defaultValue)
        {
            object obj;
            Constants constantObject = null;
            try
            {
                foreach (Constants constant in allConstant)
                {
                    // Lower-casing both sides makes the match case-insensitive. The first matching
                    // row wins, so later duplicates with the same name in any case are never used.
                    if (constant.ConstantName.ToLower() == constantName.ToLower())
                    {
                        constantObject = constant;
                        break;
                    }
                }

                if (constantObject == null)
                {
                    // A missing name returns the default without any parsing.
                    return defaultValue;
                }
                var ct = constantObject.ConstantType;
                // The stored text is parsed with the culture returned by
                // Common.GetP2ImportCulture, not the thread's current culture, so the number
                // format depends on that culture.
                var culture = Common.GetP2ImportCulture();
                // Trimming lets padded type names such as "float " match. The comparison stays
                // case-sensitive, so "Float" falls to the default branch.
                switch (ct.Trim())
                {
                    case "string":
                        obj = constantObject.ConstantValue;
                        break;
                    case "int":
                        obj = Convert.ToInt32(constantObject.ConstantValue, culture);
                        break;
                    case "float":
                        obj = Convert.ToSingle(constantObject.ConstantValue, culture);
                        break;
                    case "double":
                        obj = Convert.ToDouble(constantObject.ConstantValue, culture);
                        break;
                    // An unrecognised type yields null rather than defaultValue. Callers that
                    // unbox such a result with a value-type cast get an exception.
                    default:
                        obj = null;
                        break;
                }
            }
            catch
            {
                // Covers parse failures and null names alike. For example, type "int" with value
                // "1.5" makes Convert.ToInt32 throw a FormatException, and the caller receives
                // defaultValue.
                obj = defaultValue;
            }
            return obj;
        }

        /// <summary>
        /// Maps a storage failure name to an index from 1 to 10, ignoring case. The "tosc." and
        /// "tssc." prefixes give the same index for the same suffix, and any other name returns -1.
        /// </summary>
        public int GetIndexByName(string name)
        {
            int type = -1;
            switch (name.ToLower())
            {
                case "tosc.zakfalen":
                case "tssc.zakfalen":
                    type = 1;
                    break;

                case "tosc.drumsfalen":
                case "tssc.drumsfalen":
                    type = 2;
                    break;

                case "tosc.bigbagfalen":
                case "tssc.bigbagfalen":
                    type = 3;
                    break;

                case "tosc.ibcfalen":
                case "tssc.ibcfalen":
                    type = 4;
                    break;

                case "tosc.tanktainerlek":
                case "tssc.tanktainerlek":
                    type = 5;
                    break;

                case "tosc.tanktainerfalen":
                case "tssc.tanktainerfalen":
                    type = 6;
                    break;

                case "tosc.palletfalenvast":
                case "tssc.palletfalenvast":
                    type = 7;
                    break;

                case "tosc.palletfalenliq":
                case "tssc.palletfalenliq":
                    type = 8;
                    break;

                case "tosc.boxcontainerfalenvast":
                case "tssc.boxcontainerfalenvast":
                    type = 9;
                    break;

                case "tosc.boxcontainerfalenliq":
                case "tssc.boxcontainerfalenliq":
                    type = 10;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Copies every MatrixConstants row whose name matches matrixName (ignoring case) into
        /// para, using the row's SN directly as the row index. Columns 0 to 4 are always written.
        /// Any columnCount above 5 also writes columns 5 and 6, so para must then have at least
        /// seven columns. Rows not present in constants keep their existing values.
        /// </summary>
        public void GetMatrix(string matrixName, List<MatrixConstants> constants, ref float[,] para, int columnCount)
        {
            int j;
            foreach (MatrixConstants matrixconst in constants)
            {
                if (matrixconst.Name.ToLower() == matrixName.ToLower())
                {
                    // There is no -1 offset here, unlike the pump-on matrix in the static
                    // constructor, so SN must be a valid 0-based row of para.
                    j = Convert.ToInt32(matrixconst.SN);
                    para[j, 0] = (float)matrixconst.Value1.Value;
                    para[j, 1] = (float)matrixconst.Value2.Value;
                    para[j, 2] = (float)matrixconst.Value3.Value;
                    para[j, 3] = (float)matrixconst.Value4.Value;
                    para[j, 4] = (float)matrixconst.Value5.Value;
                    if (columnCount > 5)
                    {
                        para[j, 5] = (float)matrixconst.Value6.Value;
                        para[j, 6] = (float)matrixconst.Value7.Value;
                    }
                }
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Topping factors, fire area and duration pairs, and other scalar settings for bulk storage.
    /// The 13 values are read from the Constants table when the instance is constructed.
    /// </summary>
    public class BulkStorageConstant : Constant
    {
        #region Properties

        public float A { get; set; }
        public float B { get; set; }
        public float C { get; set; }
        public float OBrandKlein { get; set; }
        public float TBrandKlein { get; set; }
        public float OBrandMedium { get; set; }
        public float TBrandMedium { get; set; }
        public float OBrandGroot { get; set; }
        public float TBrandGroot { get; set; }
        public float TBrandNihil { get; set; }
        public float MinTKoel { get; set; }
        public float PDomino { get; set; }
        public float VrijePlasDikte { get; set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Every property gets a float default, so the class works even with an empty Constants
        /// table. Database rows for these names must be of type float for the unboxing casts to
        /// succeed.
        /// </summary>
        public BulkStorageConstant()
        {
            A = (float)Constant.GetConstant("Topping.Factor1", -0.17f);
            B = (float)Constant.GetConstant("Topping.Factor2", 0.7f);
            C = (float)Constant.GetConstant("Topping.Factor3", -1.3f);
            OBrandKlein = (float)Constant.GetConstant("Brand.KleinA", 300f);
            TBrandKlein = (float)Constant.GetConstant("Brand.KleinT", 3600f);
            OBrandMedium = (float)Constant.GetConstant("Brand.MediumA", 900f);
            TBrandMedium = (float)Constant.GetConstant("Brand.MediumT", 7200f);
            OBrandGroot = (float)Constant.GetConstant("Brand.GrootA", 2500f);
            TBrandGroot = (float)Constant.GetConstant("Brand.GrootT", 21600f);
            TBrandNihil = (float)Constant.GetConstant("Brand.NihilT", 900f);
            MinTKoel = (float)Constant.GetConstant("MinTKoel", 900f);
            PDomino = (float)Constant.GetConstant("PDomino", 0.1f);
            VrijePlasDikte = (float)Constant.GetConstant("VrijePlasDikte", 0.01f);
        }

        #endregion Constructor
    }

    /// <summary>
    /// Loads the frequency tables for continuous failure, overfilling and instantaneous failure,
    /// together with four response times. The frequency tables have rows by group and columns for
    /// minimum, standard and maximum.
    /// </summary>
    public class FrequencyConstant : Constant
    {
        #region Properties

        public double tbmin { get; set; }

        public double tbmed { get; set; }

        public double tbgroot { get; set; }

        public double tbmax { get; set; }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Indexed [group, 0=Minimum, 1=Standard, 2=Maximum]. Groups absent from the Frequency
        /// table keep 0 in every column.
        /// </summary>
        public double[,] freqContinueFalen = new double[3, 3];

        public double[,] freqOvervullen = new double[3, 3];

        public double[,] freqInstantaanFalen = new double[3, 3];

        #endregion Fields

        #region Constructor

        public FrequencyConstant()
        {
            // The context is disposed before the loop, and ToList has already materialized the
            // rows. The loop therefore works on an in-memory list and needs no open connection.
            var entities = new ProteusEntities();
            List<Frequency> frequencies = entities.Frequency.ToList();
            entities.Dispose();
            int sn = 0;

            foreach (Frequency frequency in frequencies)
            {
                // Only the three OTC.* types are used. Rows of any other type fall through to the
                // default branch and are ignored.
                switch (frequency.Type)
                {
                    case "OTC.Continu":
                        // Groups must convert to 0, 1 or 2; any other value is out of range for
                        // the 3x3 arrays and makes the constructor throw.
                        sn = Convert.ToInt32(frequency.Groups);
                        freqContinueFalen[sn, 0] = frequency.Minimum;
                        freqContinueFalen[sn, 1] = frequency.Standard;
                        freqContinueFalen[sn, 2] = frequency.Maximum_;
                        break;

                    case "OTC.Overvullen":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqOvervullen[sn, 0] = frequency.Minimum;
                        freqOvervullen[sn, 1] = frequency.Standard;
                        freqOvervullen[sn, 2] = frequency.Maximum_;
                        break;

                    case "OTC.Instantaan":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqInstantaanFalen[sn, 0] = frequency.Minimum;
                        freqInstantaanFalen[sn, 1] = frequency.Standard;
                        freqInstantaanFalen[sn, 2] = frequency.Maximum_;
                        break;
                    default:
                        break;
                }
            }

            // The response times are read as double, with double defaults. A stored row for these
            // names must therefore have ConstantType "double" to survive the (double) unboxing.
            tbmin = (double)Constant.GetConstant("ReactieTijd.Minimaal", 300d);
            tbmed = (double)Constant.GetConstant("ReactieTijd.Mediaan", 600d);
            tbgroot = (double)Constant.GetConstant("ReactieTijd.Groot", 1200d);
            tbmax = (double)Constant.GetConstant("ReactieTijd.Maximaal", 1800d);
        }

        #endregion Constructor
    }

    /// <summary>
    /// Pipeline failure frequencies and coefficients. The field initializers call GetConstant and
    /// finish before the constructor body fills the two frequency arrays.
    /// </summary>
    public class ITCConstant : Constant
    {
        #region Fields

        public double[,] freqContinueFalen = new double[3, 3];

        public double[,] freqInstantaanFalen = new double[3, 3];

        public float sngCFactor1 = (float)Constant.GetConstant("Leiding.ContinueFalen.Factor1", 0.026f);
        public float sngCFactor2 = (float)Constant.GetConstant("Leiding.ContinueFalen.Factor2", 5.32f);
        /// <summary>
        /// Like the other coded defaults in this class, this value applies whenever the Constants
        /// table has no row for this name.
        /// </summary>
        public float rdlb = (float)Constant.GetConstant("Leiding.ContinueFalen.RatioDiameterLekBreuk", 0.05f);
        public float mgg = (float)Constant.GetConstant("Leiding.ContinueFalen.MaximumGatDiameter", 0.1f);

        public float sngIFactor1 = (float)Constant.GetConstant("Leiding.InstantaanFalen.Factor1", 0.0064f);
        public float sngIFactor2 = (float)Constant.GetConstant("Leiding.InstantaanFalen.Factor2", 5.56f);

        public float trmin = (float)Constant.GetConstant("Leiding.ReactieTijd.Minimaal", 120f);
        public float trmed = (float)Constant.GetConstant("Leiding.ReactieTijd.Mediaan", 600f);
        public float trgroot = (float)Constant.GetConstant("Leiding.ReactieTijd.Groot", 900f);
        public float trmax = (float)Constant.GetConstant("Leiding.ReactieTijd.Maximaal", 1800f);
        #endregion Fields

        #region Constructor

        public ITCConstant()
        {
            var entities = new ProteusEntities();
            List<Frequency> frequencies = entities.Frequency.ToList();
            entities.Dispose();
            int sn = 0;

            foreach (Frequency frequency in frequencies)
            {
                switch (frequency.Type)
                {
                    // Only the "ITC.ContinueFalen" and "ITC.InstantaanFalen" types are used here.
                    // Rows of any other type, including the OTC and TTC ones, match no case and
                    // are skipped.
                    case "ITC.ContinueFalen":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqContinueFalen[sn, 0] = frequency.Minimum;
                        freqContinueFalen[sn, 1] = frequency.Standard;
                        freqContinueFalen[sn, 2] = frequency.Maximum_;
                        break;

                    case "ITC.InstantaanFalen":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqInstantaanFalen[sn, 0] = frequency.Minimum;
                        freqInstantaanFalen[sn, 1] = frequency.Standard;
                        freqInstantaanFalen[sn, 2] = frequency.Maximum_;
                        break;
                }
            }
        }

        #endregion Constructor
    }

    /// <summary>
    /// Frequency tables and fire and outflow settings, keyed by the "TTC." prefix. TVCConstant
    /// below has the same layout with its own "TVC." keys.
    /// </summary>
    public class TTCConstant : Constant
    {
        #region Fields

        public double[,] freqFalen = new double[3, 3];

        public double[,] freqBreukLaadArm = new double[3, 3];

        public double[,] freqBreukLaadSlang = new double[3, 3];

        public double[,] freqLekLaadArm = new double[3, 3];

        public double[,] freqLekLaadSlang = new double[3, 3];

        public double[,] freqOvervullen = new double[3, 3];

        public float BrandGrootA = (float)Constant.GetConstant("TTC.Brand.GrootA", 2500f);

        public float BrandGrootT = (float)Constant.GetConstant("TTC.Brand.GrootT", 21600f);

        public float BrandMediumA = (float)Constant.GetConstant("TTC.Brand.MediumA", 900f);

        public float BrandMediumT = (float)Constant.GetConstant("TTC.Brand.MediumT", 7200f);

        public float BrandKleinA = (float)Constant.GetConstant("TTC.Brand.KleinA", 300f);

        public float BrandKleinT = (float)Constant.GetConstant("TTC.Brand.KleinT", 3600f);

        public float BrandNihilT = (float)Constant.GetConstant("TTC.Brand.NihilT", 900f);

        /// <summary>
        /// This default of 0.01 differs from the 0.1 used by BulkStorageConstant.PDomino; the two
        /// read separate keys.
        /// </summary>
        public float PDomino = (float)Constant.GetConstant("TTC.PDomino", 0.01f);

        public float TUitstroming = (float)Constant.GetConstant("TTC.TUitstroming", 20f);

        /// <summary>
        /// The default here is 0.025, whereas the TVC and TPEC versions default to 0.01.
        /// </summary>
        public float VrijePlasDikte = (float)Constant.GetConstant("TTC.VrijePlasDikte", 0.025f);

        #endregion Fields

        #region Constructor

        public TTCConstant()
        {
            // The full Frequency table is loaded again here, independently of the other
            // subclasses, and the context is disposed before the rows are used.
            var entities = new ProteusEntities();
            List<Frequency> frequencies = entities.Frequency.ToList();
            entities.Dispose();
            int sn = 0;

            foreach (Frequency frequency in frequencies)
            {
                switch (frequency.Type)
                {
                    // Each case fills one row, selected by the Groups value (which must be 0 to
                    // 2), with Minimum, Standard and Maximum in columns 0 to 2.
                    case "TTC.Falen":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqFalen[sn, 0] = frequency.Minimum;
                        freqFalen[sn, 1] = frequency.Standard;
                        freqFalen[sn, 2] = frequency.Maximum_;
                        break;

                    case "TTC.BreukLaadArm":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqBreukLaadArm[sn, 0] = frequency.Minimum;
                        freqBreukLaadArm[sn, 1] = frequency.Standard;
                        freqBreukLaadArm[sn, 2] = frequency.Maximum_;
                        break;

                    case "TTC.BreukLaadSlang":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqBreukLaadSlang[sn, 0] = frequency.Minimum;
                        freqBreukLaadSlang[sn, 1] = frequency.Standard;
                        freqBreukLaadSlang[sn, 2] = frequency.Maximum_;
                        break;

                    case "TTC.LekLaadArm":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqLekLaadArm[sn, 0] = frequency.Minimum;
                        freqLekLaadArm[sn, 1] = frequency.Standard;
                        freqLekLaadArm[sn, 2] = frequency.Maximum_;
                        break;

                    case "TTC.LekLaadSlang":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqLekLaadSlang[sn, 0] = frequency.Minimum;
                        freqLekLaadSlang[sn, 1] = frequency.Standard;
                        freqLekLaadSlang[sn, 2] = frequency.Maximum_;
                        break;

                    case "TTC.Overvullen":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqOvervullen[sn, 0] = frequency.Minimum;
                        freqOvervullen[sn, 1] = frequency.Standard;
                        freqOvervullen[sn, 2] = frequency.Maximum_;
                        break;
                }
            }
        }

        #endregion Constructor
    }

    /// <summary>
    /// Same shape as TTCConstant: six 3x3 frequency arrays and ten scalar settings. The keys use
    /// the "TVC." prefix for both the Constants names and the Frequency types.
    /// </summary>
    public class TVCConstant : Constant
    {
        #region Fields

        public double[,] freqFalen = new double[3, 3];

        public double[,] freqBreukLaadArm = new double[3, 3];

        public double[,] freqBreukLaadSlang = new double[3, 3];

        public double[,] freqLekLaadArm = new double[3, 3];

        public double[,] freqLekLaadSlang = new double[3, 3];

        public double[,] freqOvervullen = new double[3, 3];

        public float BrandGrootA = (float)Constant.GetConstant("TVC.Brand.GrootA", 2500f);

        public float BrandGrootT = (float)Constant.GetConstant("TVC.Brand.GrootT", 21600f);

        public float BrandMediumA = (float)Constant.GetConstant("TVC.Brand.MediumA", 900f);

        public float BrandMediumT = (float)Constant.GetConstant("TVC.Brand.MediumT", 7200f);

        public float BrandKleinA = (float)Constant.GetConstant("TVC.Brand.KleinA", 300f);

        public float BrandKleinT = (float)Constant.GetConstant("TVC.Brand.KleinT", 3600f);

        public float BrandNihilT = (float)Constant.GetConstant("TVC.Brand.NihilT", 900f);

        public float PDomino = (float)Constant.GetConstant("TVC.PDomino", 0.01f);

        public float TUitstroming = (float)Constant.GetConstant("TVC.TUitstroming", 20f);

        public float VrijePlasDikte = (float)Constant.GetConstant("TVC.VrijePlasDikte", 0.01f);

        #endregion Fields

        #region Constructor

        /// <summary>
        /// The fields are already initialized from the Constants table when this body runs. This
        /// body only fills the frequency arrays.
        /// </summary>
        public TVCConstant()
        {
            var entities = new ProteusEntities();
            List<Frequency> frequencies = entities.Frequency.ToList();
            entities.Dispose();
            int sn = 0;

            foreach (Frequency frequency in frequencies)
            {
                switch (frequency.Type)
                {
                    // Only the "TVC.*" types match; a row whose Groups lies outside 0 to 2 throws
                    // an IndexOutOfRangeException.
                    case "TVC.Falen":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqFalen[sn, 0] = frequency.Minimum;
                        freqFalen[sn, 1] = frequency.Standard;
                        freqFalen[sn, 2] = frequency.Maximum_;
                        break;

                    case "TVC.BreukLaadArm":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqBreukLaadArm[sn, 0] = frequency.Minimum;
                        freqBreukLaadArm[sn, 1] = frequency.Standard;
                        freqBreukLaadArm[sn, 2] = frequency.Maximum_;
                        break;

                    case "TVC.BreukLaadSlang":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqBreukLaadSlang[sn, 0] = frequency.Minimum;
                        freqBreukLaadSlang[sn, 1] = frequency.Standard;
                        freqBreukLaadSlang[sn, 2] = frequency.Maximum_;
                        break;

                    case "TVC.LekLaadArm":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqLekLaadArm[sn, 0] = frequency.Minimum;
                        freqLekLaadArm[sn, 1] = frequency.Standard;
                        freqLekLaadArm[sn, 2] = frequency.Maximum_;
                        break;

                    case "TVC.LekLaadSlang":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqLekLaadSlang[sn, 0] = frequency.Minimum;
                        freqLekLaadSlang[sn, 1] = frequency.Standard;
                        freqLekLaadSlang[sn, 2] = frequency.Maximum_;
                        break;

                    case "TVC.Overvullen":
                        sn = Convert.ToInt32(frequency.Groups);
                        freqOvervullen[sn, 0] = frequency.Minimum;
                        freqOvervullen[sn, 1] = frequency.Standard;
                        freqOvervullen[sn, 2] = frequency.Maximum_;
                        break;
                }
            }
        }

        #endregion Constructor
    }
    /// <summary>
    /// Holds four 3x3 frequency arrays for internal leak, internal rupture, shell leak and shell
    /// rupture. It also holds fire area and duration values and a free pool thickness, all keyed by
    /// the "TPEC." prefix.
    /// </summary>
    public class TPECConstant : Constant
    {
        #region Fields

        public double[,] WWIL = new double[3, 3];

        public double[,] WWIB = new double[3, 3];

        public double[,] WWML = new double[3, 3];

        public double[,] WWMB = new double[3, 3];

        /// <summary>
        /// Fire settings come in area and duration pairs, with defaults matching those of
        /// BulkStorageConstant (300/3600, 900/7200, 2500/21600, with 900 for the nihil duration).
        /// </summary>
        public float bkleina = (float)Constant.GetConstant("TPEC.Brand.KleinA", 300f);
        public float bkleint = (float)Constant.GetConstant("TPEC.Brand.KleinT", 3600f);

        public float bmediuma = (float)Constant.GetConstant("TPEC.Brand.MediumA", 900f);
        public float bmediumt = (float)Constant.GetConstant("TPEC.Brand.MediumT", 7200f);

        public float bgroota = (float)Constant.GetConstant("TPEC.Brand.GrootA", 2500f);
        public float bgroott = (float)Constant.GetConstant("TPEC.Brand.GrootT", 21600f);

        public float bnihilt = (float)Constant.GetConstant("TPEC.Brand.NihilT", 900f);

        public float VrijePlasDikte = (float)Constant.GetConstant("TPEC.VrijePlasDikte", 0.01f);

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Reads the Frequency table with its own short-lived context, then keeps only the four
        /// "TPEC.*" types.
        /// </summary>
        public TPECConstant()
        {
            var entities = new ProteusEntities();
            List<Frequency> frequencies = entities.Frequency.ToList();
            entities.Dispose();
            int sn = 0;

            foreach (Frequency frequency in frequencies)
            {
                switch (frequency.Type)
                {
                    // The first row for a given group sets its values; a later duplicate row for
                    // the same type and group overwrites them.
                    case "TPEC.InternLek":
                        sn = Convert.ToInt32(frequency.Groups);
                        WWIL[sn, 0] = frequency.Minimum;
                        WWIL[sn, 1] = frequency.Standard;
                        WWIL[sn, 2] = frequency.Maximum_;
                        break;

                    case "TPEC.InternBreuk":
                        sn = Convert.ToInt32(frequency.Groups);
                        WWIB[sn, 0] = frequency.Minimum;
                        WWIB[sn, 1] = frequency.Standard;
                        WWIB[sn, 2] = frequency.Maximum_;
                        break;

                    case "TPEC.MantelLek":
                        sn = Convert.ToInt32(frequency.Groups);
                        WWML[sn, 0] = frequency.Minimum;
                        WWML[sn, 1] = frequency.Standard;
                        WWML[sn, 2] = frequency.Maximum_;
                        break;

                    case "TPEC.MantelBreuk":
                        sn = Convert.ToInt32(frequency.Groups);
                        WWMB[sn, 0] = frequency.Minimum;
                        WWMB[sn, 1] = frequency.Standard;
                        WWMB[sn, 2] = frequency.Maximum_;
                        break;
                }
            }
        }

        #endregion Constructor
    }
}
