/*
 * Turns a numeric incident-scenario code into its Dutch display text by matching it against the
 * integer values of ScenarioType members. A code without a matching case gets a generic text, so
 * an unknown code never throws.
 */
namespace TorvoVo.Utility
{
    public class ScenarioHelper
    {
        public static string GetScenarioByNumber(int scenarioID)
        {
            // Each case label is an enum member cast to int, so the mapping follows the enum's
            // numeric values. Two members sharing a value would fail to compile here, and a member
            // added without a case shows the default text.
            switch (scenarioID)
            {
                    #region GGS

                // The GGS region holds the four fire scenarios.
                case (int)ScenarioType.Brand_met_domino: return "Brand met domino";

                case (int)ScenarioType.Kleine_brand: return "Kleine brand";

                case (int)ScenarioType.Grote_brand: return "Grote brand";

                case (int)ScenarioType.Volledige_loodsbrand: return "Volledige loodsbrand";

                    #endregion


                case (int)ScenarioType.Overvullen: return "Overvullen";

                case (int)ScenarioType.Continu_falen: return "Continu falen";

                case (int)ScenarioType.Instantaan_falen: return "Instantaan falen";

                case (int)ScenarioType.Spigot: return "Spigot";

                case (int)ScenarioType.Topping: return "Topping";

                case (int)ScenarioType.Overslag: return "Overslag";

                case (int)ScenarioType.Breuk_overslag_schip: return "Breuk overslag schip";


                case (int)ScenarioType.Lekkage_overslag_schip: return "Lekkage overslag schip";


                case (int)ScenarioType.Aanvaring_klein: return "Aanvaring, klein";

                case (int)ScenarioType.Aanvaring_groot: return "Aanvaring, groot";


                case (int)ScenarioType.Overvullen_schip: return "Overvullen schip";

                case (int)ScenarioType.Falen_verpakking: return "Falen verpakking";

                case (int)ScenarioType.Breuk_tankauto: return "Breuk tankauto";

                case (int)ScenarioType.Breuk_overslag_tankauto: return "Breuk overslag tankauto";

                case (int)ScenarioType.Lekkage_overslag_tankauto: return "Lekkage overslag tankauto";

                case (int)ScenarioType.Overvullen_tankauto: return "Overvullen tankauto";

                case (int)ScenarioType.Breuk_skw: return "Breuk SKW";


                case (int)ScenarioType.Overvullen_skw: return "Overvullen SKW";

                case (int)ScenarioType.Breuk_overslag_skw: return "Breuk overslag SKW";

                case (int)ScenarioType.Lekkage_overslag_skw: return "Lekkage overslag SKW";

                case (int)ScenarioType.WW_interne_lekker: return "WW Interne lekkage";

                case (int)ScenarioType.WW_interne_breuk: return "WW Interne breuk";

                case (int)ScenarioType.WW_lekkage_mantel: return "WW Lekkage mantel";

                case (int)ScenarioType.WW_mantelbreuk: return "WW Mantelbreuk";

                case (int)ScenarioType.Incorrect_aansluiten: return "Incorrect aansluiten";

                // The text is "Brand na topping" while the member is Brand_na_overslag; every text
                // is written out per case and never derived from member names.
                case (int)ScenarioType.Brand_na_overslag: return "Brand na topping";

                case (int)ScenarioType.Leidingbreuk: return "Leidingbreuk";

                case (int)ScenarioType.Leidinglekkage: return "Leidinglekkage";

                // Any code without a case, including codes outside the enum, returns the generic
                // unspecified-scenario text.
                default:
                    return "Niet nader opgegeven scenario";

            }
        }
    }
}
