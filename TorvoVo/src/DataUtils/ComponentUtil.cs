/*
 * Works out whether a substance's stored toxicity values were changed from their defaults, formats
 * a message about the changed values and derives two ratio values from them. The Components and
 * TStof overloads unpack their fields and delegate to one shared implementation each, while
 * APUData performs the change test itself. Component lookups through DataProvider also replace a
 * mixture row with a blend of its constituents, weighted by the mass fractions in
 * DataProvider.MixtureDt.
 */
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.Resources;
using TorvoVo.Utility;
using System;
using System.Collections.Generic;

namespace TorvoVo.DataUtils
{
    public static class ComponentUtil
    {
        public static bool IsDefaultValueChanged(Components cpt)
        {
            return APUData.IsDefaultValueChanged(cpt.Name, cpt.ZbFlag, cpt.ZbChgIC50, cpt.ZbChgEC50);
        }

        public static bool IsDefaultValueChanged(TStof stof)
        {
            return APUData.IsDefaultValueChanged(stof.Naam, stof.ZbFlag, stof.ZbChgIC50, stof.ZbChgEC50);
        }

        public static string CheckDefaultValueChanged(Components cpt)
        {
            return CheckDefaultValueChanged(cpt.Name, cpt.ZbFlag, cpt.ZbChgIC50, cpt.ZbChgEC50);
        }

        public static string CheckDefaultValueChanged(TStof stof)
        {
            return CheckDefaultValueChanged(stof.Naam, stof.ZbFlag, stof.ZbChgIC50, stof.ZbChgEC50);
        }

        /// <summary>
        /// Returns null when APUData reports no change, and otherwise the message from
        /// GetZbChangedMessage.
        /// </summary>
        public static string CheckDefaultValueChanged(string name, int zbFlag, double? zbChgIC50, double? zbChgEC50)
        {
            if (APUData.IsDefaultValueChanged(name, zbFlag, zbChgIC50, zbChgEC50))
            {
                return GetZbChangedMessage(zbChgIC50, zbChgEC50);
            }
            return null;
        }

        public static string GetZbChangedMessage(TStof stof)
        {
            return GetZbChangedMessage(stof.ZbChgIC50, stof.ZbChgEC50);
        }

        /// <summary>
        /// The format receives the EC50 value as {0} and the IC50 value as {1}, each with three
        /// decimals. A missing value prints as NULL, so IC50 null with EC50 1.5 yields "1.500" then
        /// "NULL".
        /// </summary>
        public static string GetZbChangedMessage(double? zbChgIC50, double? zbChgEC50)
        {
            return string.Format(strings.Component_Changed, zbChgEC50.HasValue ? zbChgEC50.Value.ToString("F3") : "NULL",
                                                             zbChgIC50.HasValue ? zbChgIC50.Value.ToString("F3") : "NULL");

        }

        /// <summary>
        /// A null lookup result skips the mixture step and is returned as null. For a mixture row
        /// (isMixture 1), the blended component replaces the row unless CalculateMixture yields
        /// null.
        /// </summary>
        public static Components GetComponent(string stofName)
        {
            Components result = DataProvider.GetComponent(stofName);

            if (result?.isMixture == 1)
            {
                Components mixture = CalculateMixture(result);

                if (mixture != null)
                {
                    result = mixture;
                }
            }

            return result;
        }

        public static Components GetComponent(int id)
        {
            Components result = DataProvider.GetComponent(id);

            if (result?.isMixture == 1)
            {
                Components mixture = CalculateMixture(result);

                if (mixture != null)
                {
                    result = mixture;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the input unchanged when no mixture rows exist for its ComponentID or when the
        /// helper produces no blend. Rows with a null MixComponentID or an unknown constituent are
        /// skipped. The component list and the fraction list grow together, so their indexes stay
        /// paired.
        /// </summary>
        public static Components CalculateMixture(Components result)
        {
            var queryResult = DataProvider.MixtureDt.Select($"ComponentID={result.ComponentID}");

            if (queryResult.Length == 0)
            {
                return result;
            }

            List<Components> listComponents = new List<Components>();

            List<double> listMassafractie = new List<double>();
            foreach (var row in queryResult)
            {
                object mixComponentID = row["MixComponentID"];

                if (mixComponentID != DBNull.Value)
                {
                    Components subComponent = DataProvider.GetComponent((int)mixComponentID);

                    if (subComponent != null)
                    {
                        listComponents.Add(subComponent);

                        // Massafractie is divided by 100, so a stored 25 becomes 0.25.
                        listMassafractie.Add((double)row["Massafractie"] / 100.0d);
                    }
                }
            }

            var mixture = ManageComponentHelper.CalculateMixture(listComponents.ToArray(), listMassafractie.ToArray());
            if (mixture != null)
            {
                // The blend takes over the ID, Bron and Name of the mixture row, so callers see it
                // as the same component.
                mixture.ComponentID = result.ComponentID;
                mixture.Bron = result.Bron;
                mixture.Name = result.Name;
                result = mixture;
            }

            return result;
        }

        public static bool CalculatePH(Components cpt, out decimal phIc50, out decimal phEc50)
        {
            // If any input is missing, the method returns false with both outputs at zero instead
            // of calculating.
            if (cpt.ZbNumber == null ||
                cpt.ZbConcentration == null ||
                cpt.ZbChgIC50 == null ||
                cpt.ZbChgEC50 == null ||
                cpt.MolecuulMassa == null ||
                cpt.MolMassaGuiUnit == null)
            {
                phEc50 = 0;
                phIc50 = 0;
                return false;
            }

            return CalculatePH(cpt.ZbFlag, (decimal)cpt.ZbNumber, (decimal)cpt.ZbConcentration, (decimal)cpt.ZbChgIC50, (decimal)cpt.ZbChgEC50, (decimal)cpt.MolecuulMassa, cpt.MolMassaGuiUnit, out phIc50, out phEc50);
        }

        public static bool CalculatePH(TStof stof, out double phIc50, out double phEc50)
        {
            // TStof carries its molar mass in kg, so that unit is passed on for conversion.
            return CalculatePH(stof.ZbFlag, stof.ZbNumber, stof.ZbConcentration, stof.ZbChgIC50, stof.ZbChgEC50, stof.Molmassa, "kg", out phIc50, out phEc50);
        }

        public static bool CalculatePH(int zbFlag, double zbNumber, double zbConcentration, double zbChgIC50, double zbChgEC50, double mmv, string mmvUnit, out double phIc50, out double phEc50)
        {
            bool result = CalculatePH(zbFlag, (decimal)zbNumber, (decimal)zbConcentration, (decimal)zbChgIC50, (decimal)zbChgEC50, (decimal)mmv, mmvUnit, out decimal phIc50_, out decimal phEc50_);
            phIc50 = (double)phIc50_;
            phEc50 = (double)phEc50_;
            return result;
        }

        /// <summary>
        /// Calculates only when zbFlag is positive and c = zbNumber × zbConcentration is non-zero;
        /// otherwise it returns false with both outputs at zero. Each result is the changed value ×
        /// molar mass in g × 100 / c. For example, zbNumber 2 and zbConcentration 0.5 give c = 1,
        /// and with a mass of 50 g and IC50 0.2 the result is 0.2 × 50 × 100 / 1 = 1000. The
        /// arithmetic is decimal throughout, and the double overload converts in and out.
        /// </summary>
        public static bool CalculatePH(int zbFlag, decimal zbNumber, decimal zbConcentration, decimal zbChgIC50, decimal zbChgEC50, decimal mmv, string mmvUnit, out decimal phIc50, out decimal phEc50)
        {
            if (zbFlag > 0)
            {
                decimal c = zbNumber * zbConcentration;

                if (c != 0)
                {
                    mmv = UnitHelper.ConvertUnit(mmv, mmvUnit, "g");

                    phIc50 = zbChgIC50 * mmv * 100 / c;
                    phEc50 = zbChgEC50 * mmv * 100 / c;
                    return true;
                }
            }

            phIc50 = phEc50 = 0;
            return false;
        }
    }
}
