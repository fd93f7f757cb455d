using TorvoVo.DataModel;
using TorvoVo.nodes;

namespace TorvoVo.nodes
{
    /// <summary>
    /// ModCascade class.
    /// </summary>
    public class ModCascade
    {
        /// <summary>
        /// The bzv_conc_O2
        /// </summary>
        public static double Bzv_conc_O2 = (double)Constant.GetConstant("Bzv_conc_O2", 0.007);

        /// <summary>
        /// The bzv_conc_O2_verz
        /// </summary>
        public static double Bzv_conc_O2_verz = (double)Constant.GetConstant("Bzv_conc_O2_verz", 0.009);

        /// <summary>
        /// The bzv_conc_O2_lc50
        /// </summary>
        public static double Bzv_conc_O2_lc50 = (double)Constant.GetConstant("Bzv_conc_O2_lc50", 0.0035);

        /// <summary>
        /// The nrcel_bzv_1d
        /// </summary>
        //Integer constanten
        public static int nrcel_bzv_1d = (int)Constant.GetConstant("nrcel_bzv_1d", 100);

        /// <summary>
        /// The nrcel_bzv_1r
        /// </summary>
        public static int nrcel_bzv_1r = (int)Constant.GetConstant("nrcel_bzv_1r", 50);

        /// <summary>
        /// The icellen_BZV_calculation.
        /// </summary>
        public static int icellen_BZV_calculation = (int)Constant.GetConstant("icellen_BZV_calculation", 350);

        /// <summary>
        /// The mincelribbe
        /// </summary>
        public static int mincelribbe = (int)Constant.GetConstant("mincelribbe", 25);

        /// <summary>
        /// The max_reken_stap
        /// </summary>
        public static int max_reken_stap = (int)Constant.GetConstant("max_reken_stap", 7200);


        /// <summary>
        /// The bzv_d_o2_h2 o
        /// </summary>
        public static double Bzv_D_O2_H2O = (double)Constant.GetConstant("Bzv_D_O2_H2O", 2.0833333333333334E-09); //Moleculair diffusie m2/s;

        /// <summary>
        /// The bzv_afbraakcoef
        /// </summary>
        public static double BZV_afbraakcoef = (double)Constant.GetConstant("BZV_afbraakcoef", 0.25 / (24 * 60 * 60)); //Constante eerste orde afbraakreactie dag-1;

        /// <summary>
        /// The min_conc_o2
        /// </summary>
        public static double min_conc_o2 = (double)Constant.GetConstant("min_conc_o2", 0.0001);


        /// <summary>
        /// CascadeMethode for calculating BZV
        /// </summary>
        /// <param name="qmftin"></param>
        /// <param name="bwater"></param>
        /// <param name="dwater"></param>
        /// <param name="ustroom"></param>
        /// <param name="dx"></param>
        /// <returns></returns>
        public static double Bereken_BZV(QMFT qmftin, double bwater, double dwater, double ustroom, double dx)
        {
            double BZV_gevaarsafstand;

            Utility.CalculationLog.Add("Bereken_BZV: Stofnaam " + qmftin.Stof.Naam + "; BZV = " + qmftin.Stof.BZV);

            double Veffectmax = 0;
            TCascade T = new TCascade(qmftin, bwater, dwater, ustroom, dx);
            T.Reken(qmftin, ustroom, ref Veffectmax, bwater);
            BZV_gevaarsafstand = Veffectmax;
            Utility.CalculationLog.Add("Bereken_BZV: VeffectMax = " + Veffectmax);
            
            T.free();
            return BZV_gevaarsafstand;
        }
    }
}
