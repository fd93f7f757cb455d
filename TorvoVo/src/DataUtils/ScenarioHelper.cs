/*
 * Maps numeric accident scenario IDs to fixed display names, with a fallback name for IDs that
 * have no entry.
 */
using System.Collections.Generic;

namespace TorvoVo.Utility
{
    public static class ScenarioHelper
    {
        /// <summary>
        /// Filled once by the static constructor and only read afterwards. Add throws on a repeated
        /// key, so each ID has exactly one name.
        /// </summary>
        static readonly Dictionary<int, string> scenarios;

        /// <summary>
        /// The order of the entries does not matter, since lookups go by key.
        /// </summary>
        static ScenarioHelper()
        {
            scenarios = new Dictionary<int, string>();
            scenarios.Add(27, "Brand met domino");
            scenarios.Add(25, "Kleine brand");
            scenarios.Add(26, "Grote brand");
            scenarios.Add(28, "Volledige loodsbrand");
            scenarios.Add(1, "Overvullen");
            scenarios.Add(2, "Continu falen");
            scenarios.Add(3, "Instantaan falen");
            scenarios.Add(4, "Spigot");
            scenarios.Add(5, "Topping");
            scenarios.Add(6, "Overslag");
            scenarios.Add(7, "Breuk overslag schip");
            scenarios.Add(9, "Lekkage overslag schip");
            scenarios.Add(30, "Aanvaring, klein");
            scenarios.Add(8, "Aanvaring, groot");
            scenarios.Add(10, "Overvullen schip");
            scenarios.Add(11, "Falen verpakking");
            scenarios.Add(12, "Breuk tankauto");
            scenarios.Add(13, "Breuk overslag tankauto");
            scenarios.Add(14, "Lekkage overslag tankauto");
            scenarios.Add(15, "Overvullen tankauto");
            scenarios.Add(16, "Breuk SKW");
            scenarios.Add(17, "Overvullen SKW");
            scenarios.Add(18, "Breuk overslag SKW");
            scenarios.Add(19, "Lekkage overslag SKW");
            scenarios.Add(20, "WW Interne lekkage");
            scenarios.Add(21, "WW Interne breuk");
            scenarios.Add(22, "WW Lekkage mantel");
            scenarios.Add(23, "WW Mantelbreuk");
            scenarios.Add(24, "Incorrect aansluiten");
            scenarios.Add(31, "Brand na topping");
            scenarios.Add(32, "Leidingbreuk");
            scenarios.Add(33, "Leidinglekkage");

        }
        /// <summary>
        ///  get a human understandable scenario name by number.
        ///  return "Niet nader opgegeven scenario" if not found.
        /// </summary>
        public static string GetScenarioByNumber(int scenarioID)
        {
            string scenarioName;

            // The keys run from 1 to 28 and from 30 to 33, so an ID such as 0 or 29 gets the
            // fallback name.
            if (!scenarios.TryGetValue(scenarioID, out scenarioName))
            {
                scenarioName = "Niet nader opgegeven scenario";
            }

            return scenarioName;
        }
    }
}
