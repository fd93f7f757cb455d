/*
 * Holds the component and mixture logic over the in-memory component tables. It picks the next
 * free key for new component and mixture rows and checks names for duplicates. It maps range texts
 * such as "<21" to the ordinals 1–4 and the codes K1–K4 and back, converts values to and from SI
 * with a unit's factor, and turns table rows into Components objects. CalculateMixture is the
 * core: it walks the selected components with their mass fractions, sums weighted terms per
 * property, and derives one mixture Components whose values carry fixed GUI units. Its acid/base
 * step runs first and may set the mixture's MolecuulMassa, which a later step overwrites only when
 * no acid/base result was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Data;
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.Utility;

namespace TorvoVo.DataUtils
{
    public static class ManageComponentHelper
    {
        #region private members
        /// <summary>
        /// Fixed units written into the GuiUnit fields of a calculated mixture; UNIT_KG is also the
        /// assumed MolMassaGuiUnit when a component has none.
        /// </summary>
        private const string UNIT_KG_M3 = "kg/m³";
        private const string UNIT_N_M2 = "N/m²";
        private const string UNIT_KG = "kg";
        #endregion

        #region public methods
        /// <summary>
        /// Returns the largest ComponentID plus one. With no deleted rows it uses Compute over the
        /// current rows; on an empty table Compute returns DBNull, Convert.ToInt32 throws, and the
        /// catch yields 1. When deleted rows exist, every row's Original version (Current for added
        /// rows) is read instead,
        /// so a deleted row's ID still counts and is not handed out again.
        /// </summary>
        public static int GetMaxComponentId(DataTable _Dt)
        {
            //Get Primary Key Value of Components table
            //Caller should assign this value to ComponentID
            if (_Dt.GetChanges(DataRowState.Deleted) != null)
            {
                //If there are records deleted, Dt.Compute will throw exception.
                //This is a work around
                int estimateMax = 0;
                int currentRowId = 0;
                foreach (DataRow dr in _Dt.Rows)
                {
                    // A row edited since the last AcceptChanges contributes its old ID here, not
                    // its current one.
                    currentRowId = Convert.ToInt32(dr["ComponentID", dr.RowState == DataRowState.Added ? DataRowVersion.Current : DataRowVersion.Original]);
                    if (estimateMax < currentRowId)
                        estimateMax = currentRowId;
                }
                return estimateMax + 1;
            }
            try
            {
                return Convert.ToInt32(_Dt.Compute("max(ComponentID)", "")) + 1;
            }
            catch
            {
                return 0 + 1;
            }
        }

        /// <summary>
        /// Same scheme as GetMaxComponentId over MixtureID: maximum plus one, 1 for an empty table,
        /// and Original versions of all rows (Current for added rows) when any row is deleted.
        /// </summary>
        public static int GetMaxMixtureId(DataTable _Dt)
        {
            //Get Primary Key Value of Mixtures table
            //Caller should assign this value to MixtureID
            if (_Dt.GetChanges(DataRowState.Deleted) != null)
            {
                //If there are records deleted, Dt.Compute will throw exception.
                //This is a work around
                int estimateMax = 0;
                int currentRowId = 0;
                foreach (DataRow dr in _Dt.Rows)
                {
                    currentRowId = Convert.ToInt32(dr["MixtureID", dr.RowState == DataRowState.Added ? DataRowVersion.Current : DataRowVersion.Original]);
                    if (estimateMax < currentRowId)
                        estimateMax = currentRowId;
                }
                return estimateMax + 1;
            }
            try
            {
                return Convert.ToInt32(_Dt.Compute("max(MixtureID)", "")) + 1;
            }
            catch
            {
                return 0 + 1;
            }
        }

        /// <summary>
        /// Maps the four range texts to 1–4 in ascending order; any other text, including null or a
        /// K-code, gives 0.
        /// </summary>
        public static int Ord(string S)
        {
            int Ordx = 0;

            switch (S)
            {
                case "<21":
                    Ordx = 1;
                    break;
                case "21-54":
                    Ordx = 2;
                    break;
                case "54-100":
                    Ordx = 3;
                    break;
                case ">100":
                    Ordx = 4;
                    break;
            }
            return Ordx;
        }
        /// <summary>
        /// Maps K1–K4 to 1–4 and anything else to 0; CalculateMixture relies on that 0 to tell a
        /// K-code from other Vlampunt text.
        /// </summary>
        public static int Ord2(string S)
        {
            int Ordx = 0;

            switch (S)
            {
                case "K1":
                    Ordx = 1;
                    break;
                case "K2":
                    Ordx = 2;
                    break;
                case "K3":
                    Ordx = 3;
                    break;
                case "K4":
                    Ordx = 4;
                    break;
            }
            return Ordx;
        }

        /// <summary>
        /// Inverse of Ord: 1–4 back to the range text and an empty string outside that range, so
        /// Chr(Ord(s)) returns s for the four known texts.
        /// </summary>
        public static string Chr(int I)
        {
            string Chrx = "";

            switch (I)
            {
                case 1:
                    Chrx = "<21";
                    break;
                case 2:
                    Chrx = "21-54";
                    break;
                case 3:
                    Chrx = "54-100";
                    break;
                case 4:
                    Chrx = ">100";
                    break;
            }
            return Chrx;
        }

        /// <summary>
        /// Inverse of Ord2; CalculateMixture clamps its argument to 1–4 before calling, so the
        /// empty result never reaches a mixture from there.
        /// </summary>
        public static string Chr2(int I)
        {
            string Chrx = "";

            switch (I)
            {
                case 1:
                    Chrx = "K1";
                    break;
                case 2:
                    Chrx = "K2";
                    break;
                case 3:
                    Chrx = "K3";
                    break;
                case 4:
                    Chrx = "K4";
                    break;
            }
            return Chrx;
        }
        /// <summary>
        /// convert from string unitName to MeasurementUnit object
        /// </summary>
        public static MeasurementUnit GetMeasurementUnit(string UnitName, IEnumerable<MeasurementUnit> MuList)
        {
            // Returns the first unit whose name matches by exact, case-sensitive comparison, or
            // null when none does; both SI conversions below turn that null into a null result.
            foreach (var Item in MuList)
            {
                if (Item.Unit == UnitName)
                    return Item;
            }
            return null;
        }
        /// <summary>
        /// convert from string unitName and component property to limit ranges object
        /// </summary>
        public static LimitRange GetLimitRange(string UnitName, string Property, IEnumerable<LimitRange> LrList)
        {
            return SqlCeHelper.GetLimitRange(UnitName, Property, LrList);
        }
        public static double? ConvertToSIUnit(MeasurementUnit Mu, object Value)
        {
            if (Mu == null || Value == null || Value == DBNull.Value)
                return null;

            Double? ToSiUnit = Mu.ToSIUnit;
            Double Val = Convert.ToDouble(Value);
            Double? CResult = ToSiUnit * Val;
            return Convert.ToDouble(CResult);
        }
        /// <summary>
        /// Uses the reciprocal of ToSIUnit rather than a separate factor, so it inverts
        /// ConvertToSIUnit exactly: with 0.001, 0.25 becomes 250 again. The null rules are the same
        /// as in ConvertToSIUnit.
        /// </summary>
        public static double? ConvertFromSIUnit(MeasurementUnit Mu, object Value)
        {
            if (Mu == null || Value == null || Value == DBNull.Value)
                return null;
            Double? FrSiUnit;
            Double Currvalue = 0;
            Double Val;
            Double? CResult;
            Currvalue = 1;
            FrSiUnit = Currvalue / Mu.ToSIUnit;
            Val = Convert.ToDouble(Value);
            CResult = FrSiUnit * Val;
            return Convert.ToDouble(CResult);
        }

        /// <summary>
        /// Lists the unit names of one UnitType from DataProvider.MeasurementUnits, largest
        /// FromSIUnit first and then by name, so units with equal factors appear alphabetically; an
        /// unknown type gives an empty list.
        /// </summary>
        public static List<string> GetUnits(string unitType)
        {
            return DataProvider.MeasurementUnits.Where(v => v.UnitType == unitType).OrderByDescending(v => v.FromSIUnit).ThenBy(v => v.Unit).ToList().ConvertAll(v => v.Unit);
        }
        /// <summary>
        /// Formats in scientific notation with three decimals, so 1234.0 becomes "1.234E+3"; null
        /// and DBNull give an empty string. The value must be a boxed double, because the unboxing
        /// cast throws InvalidCastException for any other numeric type.
        /// </summary>
        public static String ConvertToString(Object Value)
        {
            if (Value == null || Value == DBNull.Value)
                return "";
            else
                return ((double)Value).ToString("0.000E+0");
        }
        /// <summary>
        /// Linear blend with x as the percentage (0–100) of A: x = 25, BZVA = 4 and BZVB = 8 give
        /// (100 + 600) / 100 = 7.
        /// </summary>
        public static double CalculateBZVGewogen(double x, double BZVA, double BZVB)
        {
            return (x * BZVA + (100 - x) * BZVB) / 100;
        }
        /// <summary>
        /// Harmonic blend with x as the percentage of A: x = 50, LC50_A = 10 and LC50_B = 40 give
        /// 100 / (5 + 1.25) = 16. A zero value with a non-zero share makes its term infinite and
        /// the result 0.
        /// </summary>
        public static double CalculateLC50Gewogen(double x, double LC50_A, double LC50_B)
        {
            return 100 / (x / LC50_A + (100 - x) / LC50_B);
        }
        /// <summary>
        /// Equals the harmonic blend with B's term dropped, 100 · LC50_A / x: x = 25 and LC50_A = 4
        /// give 16; x = 0 gives infinity.
        /// </summary>
        public static double CalculateLC50GewogenComponentBIsWater(double x, double LC50_A)
        {
            return 100 / (x) * (LC50_A);
        }

        /// <summary>
        /// Percents holds mass fractions (0.25 for 25 %) aligned by index with Targets, and entries
        /// at or below zero are skipped. Returns null when the counted fractions add up to more
        /// than 1 (beyond 1e-6) or to nothing, or when the summed lm / Dichtheid is not positive.
        /// Otherwise any remainder up to 1 is added as an implicit extra ingredient before the
        /// properties are derived. Each component is logged through CalculationLog as it is
        /// processed.
        /// </summary>
        public static Components CalculateMixture(Components[] Targets, double[] Percents)
        {
            Double Mmtot, lm, vm, lmtot;
            Double LC50visin, EC50daphiniain, IC50algein, IC50bacteriain;
            Double LC50EstimateIn;
            Double Oplosin, Dampin;
            Double lmVlampin, Sumlmin;
            Double Msolvent;
            Double logpZB1In, logpZB2In;//for Zuuramine calc
            Double SolventPercents;
            Components toReturn = new Components();
            toReturn.isMixture = 1;

            Mmtot = 0 * 0.0;
            lm = 0 * 0.0;
            vm = 0 * 0.0;
            lmtot = 0 * 0.0;
            LC50visin = 0 * 0.0;
            EC50daphiniain = 0 * 0.0;
            IC50algein = 0 * 0.0;
            IC50bacteriain = 0 * 0.0;
            LC50EstimateIn = 0 * 0.0;
            Oplosin = 0 * 0.0;
            Dampin = 0 * 0.0;
            lmVlampin = 0 * 0.0;
            Sumlmin = 0 * 0.0;
            Msolvent = 0 * 0.0;

            SolventPercents = 0 * 0.0;

            logpZB1In = 0 * 0.0; logpZB2In = 0 * 0.0;

            CalculationLog.LogMethodName("Number of components = " + Targets.Length.ToString());

            // Stays true only while every component with a non-zero ZbFlag completes the acid path
            // below; any other such component clears it, and the mixture's ZbFlag then becomes -1
            // whatever the balance.
            bool nanFlag = true;
            for (int n = 0; n < Targets.Length; n++)
            {
                Components Target = Targets[n];
                CalculationLog.LogMethodName("Now calculating component: " + n.ToString() + ", " + Target.Name);

                if (Percents[n] <= 0)
                    continue;

                lm = Convert.ToDouble(Percents[n]);
                CalculationLog.LogMethodName("lm = " + lm.ToString() + "; Percentage lm = " + (lm * 100).ToString() + "%");
                // vm is the component's lm / Dichtheid; summed into Msolvent it is the divisor for
                // the mixture's Dichtheid, Oplosbaarheid and DampDruk.
                vm = lm / Convert.ToDouble(Target.Dichtheid);
                lmtot += lm;
                Msolvent += vm;
                if (Target.MolecuulMassa != null)
                {
                    // Mmtot sums lm / MolecuulMassa in the stored unit, with no conversion; the
                    // mixture's MolecuulMassa later becomes lmtot / Mmtot, a mass-weighted
                    // harmonic mean.
                    Mmtot += lm / Convert.ToDouble(Target.MolecuulMassa);
                }
                if (Target.LC50Vis != null)
                {
                    CalculationLog.LogMethodName("Before mix: LC50Vis = " + LC50visin.ToString());
                    CalculationLog.LogMethodName("Before mix: cpt LC50Vis = " + Target.LC50Vis.ToString());
                    // All four toxicity values are summed as lm / value, so lmtot / sum is a
                    // mass-weighted harmonic mean. For example, 0.5 at 10 and 0.5 at 40 give 0.05
                    // + 0.0125 = 0.0625 and a mixture value of 16. A component with a null value
                    // is left out of that sum entirely.
                    LC50visin += lm / Convert.ToDouble(Target.LC50Vis);
                    CalculationLog.LogMethodName("LC50Vis nieuw = " + LC50visin.ToString());
                }
                if (Target.EC50Daphnia != null)
                {
                    CalculationLog.LogMethodName("Before mix: EC50Daphnia = " + EC50daphiniain.ToString());
                    CalculationLog.LogMethodName("Before mix: cpt EC50Daphnia = " + Target.EC50Daphnia.ToString());
                    EC50daphiniain += lm / Convert.ToDouble(Target.EC50Daphnia);
                    CalculationLog.LogMethodName("EC50Daphnia = " + EC50daphiniain.ToString());
                }
                if (Target.IC50Algae != null)
                {
                    CalculationLog.LogMethodName("Before mix: IC50Algae = " + IC50algein.ToString());
                    CalculationLog.LogMethodName("Before mix: cpt IC50Algae = " + Target.IC50Algae.ToString());
                    IC50algein += lm / Convert.ToDouble(Target.IC50Algae);
                    CalculationLog.LogMethodName("IC50Algae = " + IC50algein.ToString());
                }
                if (Target.IC50Bacterie != null)
                {
                    CalculationLog.LogMethodName("Before mix: IC50Bacterie = " + IC50bacteriain.ToString());
                    CalculationLog.LogMethodName("Before mix: cpt IC50Bacterie = " + Target.IC50Bacterie.ToString());
                    IC50bacteriain += lm / Convert.ToDouble(Target.IC50Bacterie);
                    CalculationLog.LogMethodName("IC50Bacterie = " + IC50bacteriain.ToString());
                }
                if (Target.BZV != null)
                {
                    CalculationLog.LogMethodName("Before mix: TZV = " + LC50EstimateIn.ToString());
                    CalculationLog.LogMethodName("Before mix: cpt TZV = " + Target.BZV.ToString());
                    // BZV is a plain mass-weighted mean: 0.5 at 4 and 0.5 at 8 sum to 6, which is
                    // later divided by lmtot.
                    LC50EstimateIn += lm * Convert.ToDouble(Target.BZV);
                    CalculationLog.LogMethodName("TZV   = " + LC50EstimateIn.ToString());
                }
                if (Target.Oplosbaarheid != null)
                {
                    // Oplosbaarheid and DampDruk are weighted by vm instead of lm and later
                    // divided by Msolvent, which makes them volume-weighted means.
                    Oplosin += vm * Convert.ToDouble(Target.Oplosbaarheid);
                }
                if (Target.DampDruk != null)
                {
                    Dampin += vm * Convert.ToDouble(Target.DampDruk);
                }
                if (Target.Vlampunt != null)
                {//conversie = K-waarde--> text
                    // A K1–K4 code adds lm times its ordinal; any other non-null text adds a flat
                    // 5 whatever lm is. For example, 0.6 at K1 and 0.4 at K3 sum to 1.8, which
                    // later rounds to 2 and gives K2.
                    if (Ord2(Target.Vlampunt.ToString()) != 0)
                        lmVlampin += lm * Ord2(Target.Vlampunt.ToString());
                    else//Solvent
                        lmVlampin += 5;
                }
                // A component is counted only when ZbFlag is positive and ZbNumber,
                // ZbConcentration and MolecuulMassa are all set; the continue then skips the
                // nanFlag reset. A negative flag or any missing value falls through to that reset.
                if (Target.ZbFlag != 0)//Zuurbasereactie
                {
                    if (Target.ZbFlag > 0)//zuur
                    {
                        if (Target.ZbNumber != null)
                        {
                            if (Target.ZbConcentration != null)
                            {
                                if (Target.MolecuulMassa != null)
                                {
                                    // MolecuulMassa is converted to grams from its GUI unit, or
                                    // from kg when none is stored, so Sumlmin and mol are on a
                                    // gram basis; 0.1 of a 40 g substance adds 4 to Sumlmin.
                                    double mmg = UnitHelper.ConvertUnit(Target.MolecuulMassa.Value, Target.MolMassaGuiUnit == null ? UNIT_KG : Target.MolMassaGuiUnit, "g");
                                    Sumlmin += lm * mmg;
                                    // For lm = 0.1, ZbNumber = 1, a mass of 40 g and a
                                    // concentration of 50, mol is 0.1 · 1 / 40 · 50 / 100 =
                                    // 0.00125. Flag 1 and flag 2 accumulate on opposite sides of
                                    // the balance, and a positive flag other than these adds to
                                    // neither.
                                    double mol = lm * Target.ZbNumber.Value / mmg * Target.ZbConcentration.Value / 100;
                                    if (Target.ZbFlag == 1)
                                        logpZB1In += mol;
                                    else if (Target.ZbFlag == 2)
                                        logpZB2In += mol;

                                    continue;
                                }
                            }
                        }
                    }
                    nanFlag = false;
                }//end for zuurbasereactie 
            }//end for all components

            // The sign of the flag-1 total minus the flag-2 total chooses the mixture's ZbFlag: 1,
            // 2 or 0, or -1 when nanFlag was cleared. For a non-zero balance, ZbNumber is |balance
            // · Sumlmin| and MolecuulMassa is Sumlmin converted from grams by
            // UnitHelper.GetToStandardValue. A zero balance sets neither value.
            var result = logpZB1In - logpZB2In;


            if (result > 0)
            {
                toReturn.ZbFlag = nanFlag ? 1 : -1;
                toReturn.ZbNumber = Math.Abs(result * Sumlmin);
                toReturn.MolecuulMassa = UnitHelper.GetToStandardValue(Sumlmin, "g");
                toReturn.MolMassaGuiUnit = UNIT_KG;
                toReturn.ZbConcentration = 100;

                toReturn.ZbChgEC50 = PhConstant.ZuurPhEC50;
                toReturn.ZbChgIC50 = PhConstant.ZuurPhIC50;
            }
            else if (result < 0)
            {
                toReturn.ZbFlag = nanFlag ? 2 : -1;
                toReturn.ZbNumber = Math.Abs(result * Sumlmin);
                toReturn.MolecuulMassa = UnitHelper.GetToStandardValue(Sumlmin, "g");
                toReturn.MolMassaGuiUnit = UNIT_KG;
                toReturn.ZbConcentration = 100;
                toReturn.ZbChgEC50 = PhConstant.BasePhEC50;
                toReturn.ZbChgIC50 = PhConstant.BasePhIC50;
            }
            else
            {
                toReturn.ZbFlag = nanFlag ? 0 : -1;
            }

            // If the total percent is not 1, then an exception occurred
            if (lmtot - 1 > 0.000001 || lmtot <= 0 || Msolvent <= 0)
                return null;

            // The remainder below 1 is treated as one extra ingredient: fractions 0.3 and 0.5
            // leave 0.2. A remainder under 0.0001, including a small negative one within the
            // tolerance, counts as none.
            SolventPercents = 1 - lmtot;

            if (SolventPercents < 0.0001)
                SolventPercents = 0;

            // The remainder adds fixed amounts per unit: 1/1000 to Msolvent, 1/0.018 to Mmtot and
            // 1/10000 to each toxicity sum, and lmtot becomes 1. Mmtot and the toxicity sums only
            // receive their share when some component already contributed, so a property that no
            // component has stays unset.
            if (SolventPercents != 0)
            {
                lmtot += SolventPercents;
                Msolvent += SolventPercents / 1000;
                if (Mmtot > 0)
                    Mmtot = Convert.ToDouble(Mmtot + (SolventPercents / 0.018));
                if (LC50visin > 0)
                    LC50visin += (SolventPercents / 10000);
                if (EC50daphiniain > 0)
                    EC50daphiniain += (SolventPercents / 10000);
                if (IC50algein > 0)
                    IC50algein += (SolventPercents / 10000);
                if (IC50bacteriain > 0)
                    IC50bacteriain += (SolventPercents / 10000);
            }

            // Set the dichtheid
            toReturn.Dichtheid = Convert.ToDouble(lmtot / Msolvent);
            // Dichtheid above is lmtot / Msolvent: 0.5 at 1000 and 0.5 at 800 give Msolvent =
            // 0.001125 and a mixture value of about 888.9.
            toReturn.DichtheidGuiUnit = UNIT_KG_M3;

            // MolecuulMassa from Mmtot is used only without an acid/base result; with ZbFlag 1, 2
            // or -1, any Sumlmin-based value set earlier is kept.
            if (toReturn.ZbFlag == 0 && Mmtot > 0)
            {
                toReturn.MolecuulMassa = Convert.ToDouble(lmtot / Mmtot);
                toReturn.MolMassaGuiUnit = UNIT_KG;
            }
            if (LC50visin > 0)
            {
                toReturn.LC50Vis = Convert.ToDouble(lmtot / LC50visin);
                toReturn.LC50VisGuiUnit = UNIT_KG_M3;
            }

            if (EC50daphiniain > 0)
            {
                toReturn.EC50Daphnia = Convert.ToDouble(lmtot / EC50daphiniain);
                toReturn.EC50DaphniaGuiUnit = UNIT_KG_M3;
            }

            if (IC50algein > 0)
            {
                toReturn.IC50Algae = Convert.ToDouble(lmtot / IC50algein);
                toReturn.IC50AlgaeGuiUnit = UNIT_KG_M3;
            }
            if (IC50bacteriain > 0)
            {
                toReturn.IC50Bacterie = Convert.ToDouble(lmtot / IC50bacteriain);
                toReturn.IC50BacterieGuiUnit = UNIT_KG_M3;
            }
            // Every non-null result gets a BZV, 0 when no component had one, while the other
            // properties stay unset without data.
            toReturn.BZV = 0;
            if (LC50EstimateIn > 0)
                toReturn.BZV = Convert.ToDouble(LC50EstimateIn / lmtot);

            if (Oplosin > 0)
            {
                // The remainder enters the Oplosbaarheid numerator once and the DampDruk numerator
                // twice, both over the same Msolvent as Dichtheid.
                toReturn.Oplosbaarheid = Convert.ToDouble((Oplosin + SolventPercents) / Msolvent);
                toReturn.OplosbaarheidGuiUnit = UNIT_KG_M3;
            }

            if (Dampin > 0)
            {
                toReturn.DampDruk = Convert.ToDouble((Dampin + 2 * SolventPercents) / Msolvent);
                toReturn.DampDrukGuiUnit = UNIT_N_M2;
            }

            if (lmVlampin > 0)
            {
                // The average ordinal is rounded with Math.Round, which rounds halves to even (2.5
                // becomes 2), and is clamped to 1–4 before Chr2; the flat 5 for non-K texts can
                // therefore raise the class at most to K4.
                toReturn.Vlampunt = Chr2(Convert.ToInt32(Math.Max(Math.Min(Math.Round(lmVlampin / lmtot), 4), 1)));
            }
            return toReturn;
        }

        /// <summary>
        /// Searches the current rows for the same Name. Single quotes are doubled so that a name
        /// containing one still forms a valid filter, and null is searched as the empty name.
        /// Select skips deleted rows, and case handling follows the table's CaseSensitive setting.
        /// </summary>
        public static bool CheckDuplicateName(string p, DataTable Dt)
        {
            if (Dt.Select(string.Format("Name='{0}'", (p ?? "").Replace("'", "''")), "").Length > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Used for an existing row: the row's own ComponentID is excluded, so keeping a row's
        /// unchanged name does not count as a duplicate.
        /// </summary>
        public static bool CheckDuplicateName(string p, DataTable Dt, DataRow Dr)
        {
            if (Dt.Select(string.Format("Name='{0}' and ComponentID<>{1}", (p ?? "").Replace("'", "''"), Dr["ComponentID"]), "").Length > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns, sorted by name, the names of rows that have a Name, BZV, MolecuulMassa,
        /// Dichtheid, Oplosbaarheid, DampDruk and Vlampunt plus at least one of the four toxicity
        /// values; a missing table gives an empty list.
        /// </summary>
        public static List<string> GetAllValidComponentName()
        {
            List<string> ComponentNames = new List<string>();

            if (DataProvider.ComponentsDt == null)
                return new List<string>();

            DataRow[] currentRows = DataProvider.ComponentsDt.Select(@"Name is not null and 
                        (LC50Vis is not null or EC50Daphnia is not null or IC50Algae is not null or IC50Bacterie is not null) and
                        BZV is not null and MolecuulMassa is not null and Dichtheid is not null and 
                        Oplosbaarheid is not null and DampDruk is not null and Vlampunt is not null
                        ", "Name ASC");

            if (currentRows != null)
            {
                for (int j = 0; j < currentRows.Length; j++)
                {
                    ComponentNames.Add(currentRows[j]["Name"].ToString());
                }
            }
            return ComponentNames;
        }

        /// <summary>
        /// Builds one Components object per non-deleted row of DataProvider.ComponentsDt, in table
        /// order, skipping deleted rows because their current values cannot be read. Numeric
        /// columns keep DBNull as null, and text columns turn DBNull into an empty string.
        /// ComponentID, isMixture and ZbFlag are parsed from text, so those three columns must hold
        /// values.
        /// </summary>
        public static Components[] GetComponentListFromTable()
        {
            List<Components> compList = new List<Components>();
            Components _comp = null;
            foreach (DataRow dr in DataProvider.ComponentsDt.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    _comp = new Components();
                    _comp.Name = dr["Name"].ToString();
                    _comp.CASNummer = dr["CASNummer"].ToString();
                    _comp.VNNummer = dr["VNNummer"].ToString();
                    _comp.LC50Vis = ConvertColumnToDouble(dr, "LC50Vis");
                    _comp.BlootstellingsduurLC50Vis = ConvertColumnToDouble(dr, "BlootstellingsduurLC50Vis");
                    _comp.EC50Daphnia = ConvertColumnToDouble(dr, "EC50Daphnia");
                    _comp.BlootstellingsduurEC50Daphnia = ConvertColumnToDouble(dr, "BlootstellingsduurEC50Daphnia");
                    _comp.IC50Algae = ConvertColumnToDouble(dr, "IC50Algae");
                    _comp.BlootstellingsduurIC50Algae = ConvertColumnToDouble(dr, "BlootstellingsduurIC50Algae");
                    _comp.IC50Bacterie = ConvertColumnToDouble(dr, "IC50Bacterie");
                    _comp.BlootstellingsduurIC50Bacterie = ConvertColumnToDouble(dr, "BlootstellingsduurIC50Bacterie");
                    _comp.BZV = ConvertColumnToDouble(dr, "BZV");
                    _comp.MolecuulMassa = ConvertColumnToDouble(dr, "MolecuulMassa");
                    _comp.Dichtheid = ConvertColumnToDouble(dr, "Dichtheid");
                    _comp.Oplosbaarheid = ConvertColumnToDouble(dr, "Oplosbaarheid");
                    _comp.LogPOW = ConvertColumnToDouble(dr, "LogPOW");
                    _comp.DampDruk = ConvertColumnToDouble(dr, "DampDruk");
                    _comp.Vlampunt = dr["Vlampunt"].ToString();
                    _comp.LC50VisGuiUnit = dr["LC50VisGuiUnit"].ToString();
                    _comp.ExposureLC50FishGuiUnit = dr["ExposureLC50FishGuiUnit"].ToString();
                    _comp.EC50DaphniaGuiUnit = dr["EC50DaphniaGuiUnit"].ToString();
                    _comp.ExposureEC50DaphniaGuiUnit = dr["ExposureEC50DaphniaGuiUnit"].ToString();
                    _comp.IC50AlgaeGuiUnit = dr["IC50AlgaeGuiUnit"].ToString();
                    _comp.ExposureIC50AlgaeGuiUnit = dr["ExposureIC50AlgaeGuiUnit"].ToString();
                    _comp.IC50BacterieGuiUnit = dr["IC50BacterieGuiUnit"].ToString();
                    _comp.ExposureIC50BacteriaGuiUnit = dr["ExposureIC50BacteriaGuiUnit"].ToString();
                    _comp.MolMassaGuiUnit = dr["MolMassaGuiUnit"].ToString();
                    _comp.DichtheidGuiUnit = dr["DichtheidGuiUnit"].ToString();
                    _comp.OplosbaarheidGuiUnit = dr["OplosbaarheidGuiUnit"].ToString();
                    _comp.DampDrukGuiUnit = dr["DampDrukGuiUnit"].ToString();
                    _comp.ComponentID = Convert.ToInt32(dr["ComponentID"].ToString());
                    _comp.isMixture = Convert.ToByte(dr["isMixture"].ToString());
                    _comp.Bron = dr["Bron"].ToString();
                    _comp.ZbFlag = Convert.ToInt32(dr["ZbFlag"].ToString());
                    _comp.ZbNumber = ConvertColumnToDouble(dr, "ZbNumber");
                    _comp.ZbConcentration = ConvertColumnToDouble(dr, "ZbConcentration");
                    _comp.ZbChgIC50 = ConvertColumnToDouble(dr, "ZbChgIC50");
                    _comp.ZbChgEC50 = ConvertColumnToDouble(dr, "ZbChgEC50");

                    compList.Add(_comp);
                }
            }
            return compList.ToArray();
        }

        private static double? ConvertColumnToDouble(DataRow dr, string columnName)
        {
            double? _result = null;
            if (dr[columnName] != DBNull.Value)
            {
                _result = Convert.ToDouble(dr[columnName].ToString());
            }
            return _result;
        }

        /// <summary>
        /// Gives the same result as Chr2(Ord(S)): a range text becomes its K-code, and anything
        /// else becomes an empty string.
        /// </summary>
        public static string ConvertVlampuntToKValue(string S)
        {
            string Vlampuntx = "";
            switch (S)
            {
                case "<21":
                    Vlampuntx = "K1";
                    break;
                case "21-54":
                    Vlampuntx = "K2";
                    break;
                case "54-100":
                    Vlampuntx = "K3";
                    break;
                case ">100":
                    Vlampuntx = "K4";
                    break;
            }
            return Vlampuntx;
        }

        /// <summary>
        /// Gives the same result as Chr(Ord2(S)): a K-code becomes its range text, and anything
        /// else becomes an empty string.
        /// </summary>
        public static string ConvertVlampuntFromKValue(string S)
        {
            string Vlampuntx = "";
            switch (S)
            {
                case "K1":
                    Vlampuntx = "<21";
                    break;
                case "K2":
                    Vlampuntx = "21-54";
                    break;
                case "K3":
                    Vlampuntx = "54-100";
                    break;
                case "K4":
                    Vlampuntx = ">100";
                    break;
            }
            return Vlampuntx;
        }

        #endregion
    }
}
