namespace TorvoVo.nodes
{
    using TorvoVo.Utility;

    public class Mod2DCascade
    {
        public static double Bereken_BZV(DataModel.QMFT qmftin, double breadthWater, 
            double depthWater, double speedFlow, int minTimeStep, int cellX, int cellY, double dx, double dy)
        {
            // According to the green book documentation: at least 100 x 10 cells are created
            // In the parameter file used in the rekenhart these numbers are 100 (if correct) + 1 and 10
            // dx en dy zijn dispersiecoefficienten in de x- en y-richting respectievelijk

            double returnValue = 0.0;
            string remarkText = "";
            CalculationLog.Add("Bereken_BZV: Stofnaam " + qmftin.Stof.Naam + "; BZV = " + qmftin.Stof.BZV);
            if (breadthWater > 0.01)
            {
                T2DCascade t2DcCascade = new T2DCascade(qmftin.M, qmftin.T, qmftin.Stof.BZV, breadthWater, depthWater, speedFlow, dx, dy, qmftin.Stof.Oplosbaarheid, cellX, cellY, minTimeStep);
                
                t2DcCascade.setOplosbaarheid(qmftin.Stof.Oplosbaarheid);
                t2DcCascade.Reken(qmftin, qmftin.M, qmftin.T, qmftin.Stof.BZV, speedFlow, ref returnValue, breadthWater, ref remarkText);
                t2DcCascade.Free();
            }
            else
            {
                TCascade tCascade = new TCascade(qmftin, breadthWater, depthWater, speedFlow, dx);

                tCascade.Reken(qmftin, speedFlow, ref returnValue, depthWater);
                tCascade.free();
            }
            CalculationLog.Add("Bereken_BZV: VeffectMax = " + returnValue);
            qmftin.Remark += remarkText;
            return returnValue;
        }
    }
}
