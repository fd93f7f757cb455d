/*
 * Models a bulk storage area for tanks on the diagram and works out what happens when the stored
 * product leaks, overflows or catches fire. The constructor sets up three coloured ports. RekenMR
 * runs the calculation in a fixed order. It first fills tankList by reloading the embedded graph
 * through GetTankList. Then, for each tank, it takes the tank's base scenarios and adds topping
 * and spigot overflow terms. BerekenBrandScenarios then adds fire terms, and each resulting term
 * is passed on. tankList is shared state: NettoOppervlak, Topping, Spigot and
 * BerekenBrandScenarios read it without a null check, so GetTankList must run first.
 */
using System;
using System.IO;
using System.Linq;
using Northwoods.Go;
using TorvoVo.Resources;
using TorvoVo.Utility;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoVo.DataModel;
using TorvoVo.nodes;

namespace TorvoVo.nodes
{
    [Serializable]
    public class BulkOpslagNode : ProteusUnitNode
    {
        /// <summary>
        /// Tank nodes found in the embedded graph. It is null until GetTankList runs, and each call
        /// to GetTankList replaces it with a new list.
        /// </summary>
        public List<BulkOpslagTankNode> tankList;

        public BulkOpslagNode()
        {
            // The lines below read ports at index 0, 1 and 2, so this base initialization must
            // create at least three ports.
            base.Initialize(null, "MR_BO", "", GeneralForm.Node_BulkStorage, 0, 3);
            data = new BulkOpslagData();
            data.naam.propertyValue = GeneralForm.Node_BulkStorage;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_BulkStorage;

            // Port order is fixed: 0 is overflow (red), 1 is buffer (green) and 2 is flow-through
            // (blue). Code that reaches ports by index, such as linkFromTopping_Click, depends on
            // this order.
            GoGeneralNodePort portTopping = (GoGeneralNodePort)this.Ports.ElementAt(0);
            PortsUtl.setOverstromenPort(portTopping, true);
            GoGeneralNodePort portbufferen = (GoGeneralNodePort)this.Ports.ElementAt(1);
            PortsUtl.setBufferenPort(portbufferen, true);
            GoGeneralNodePort portdoorstromen = (GoGeneralNodePort)this.Ports.ElementAt(2);
            PortsUtl.setDoorstromenPort(portdoorstromen, true);

            SetPortSN(true, true, true);
        }

        /// <summary>
        /// Builds an orthogonal Bezier link that starts at the overflow port (index 0) and has no
        /// target port. It returns early when the menu item has no owning view.
        /// </summary>
        private void linkFromTopping_Click(object sender, EventArgs e)
        {
            GoView view = GoContextMenu.FindView(sender as MenuItem);
            if (view == null) return;

            GraphLink link = new GraphLink();
            link.Orthogonal = true;
            link.Style = GoStrokeStyle.Bezier;
            link.Brush = null;
            link.FromPort = this.Ports.ElementAt(0);
            link.ToPort = null;
        }

        #region data check
        /// <summary>
        /// Returns whether or not all fields are filled in
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            // result only ever changes to false, so every missing field is reported through
            // AddPropertyError, not just the first one.
            bool result = true;
            string message = "";

            // If the base checks fail, the method returns at once and this node's own fields are
            // not checked or reported.
            if (!base.isAllFieldsFilledByUser())
            {
                return false;
            }

            BulkOpslagData bodata = data as BulkOpslagData;

            // The stored value is compared with the enum member's name, so an extinguishing agent
            // still left at bsNietIngevuld counts as not filled in.
            if (bodata.Blusstof.propertyValue == TBlusStof.bsNietIngevuld.ToString())
            {
                result = false;
                message = String.Format("{0}:{1}", data.naam.propertyValue, bodata.Blusstof.propertyName);
                Calculation.AddPropertyError(message);
            }

            // A valve value of "0" counts as not set. The flow-through valve below follows the
            // same rule.
            if (bodata.afsluiterBufferen.propertyValue == "0")
            {
                result = false;
                message = String.Format("{0}:{1}", data.naam.propertyValue, bodata.afsluiterBufferen.propertyName);
                Calculation.AddPropertyError(message);
            }

            if (bodata.afsluiterDoorstromen.propertyValue == "0")
            {
                result = false;
                message = String.Format("{0}:{1}", data.naam.propertyValue, bodata.afsluiterDoorstromen.propertyName);
                Calculation.AddPropertyError(message);
            }

            // A null list counts as missing too, so this check only sees tanks once GetTankList
            // has been called.
            if (tankList == null || tankList.Count == 0)
            {
                result = false;
                message = String.Format("{0}:{1}", data.naam.propertyValue, "sub units");
                Calculation.AddPropertyError(message);
            }

            return result;
        }
        #endregion
        /// <summary>
        /// Rebuilds tankList from graphDocBuffer. With no buffer the list is left empty. Otherwise
        /// the bytes are written to Common.TempFilePath, overwriting that file, and opened as a
        /// GraphDoc. Each BulkOpslagTankNode in that document is added to the list in enumeration
        /// order.
        /// </summary>
        public void GetTankList()
        {
            tankList = new List<BulkOpslagTankNode>();

            if (graphDocBuffer == null) return;
            GraphDoc graphdoc = null;

            string tempPath = Common.TempFilePath;
            File.WriteAllBytes(tempPath, graphDocBuffer);
            FileStream stream = new FileStream(tempPath, FileMode.Open);
            graphdoc = Open(stream, tempPath);

            BulkOpslagTankNode node = null;
            foreach (GoObject o in graphdoc)
            {
                node = o as BulkOpslagTankNode;
                if (node != null)
                {
                    tankList.Add(node);
                }
            }
            stream.Close();
        }

        #region Berekening
        /// <summary>
        /// Returns 0 on success, or the first nonzero code from a tank's BerekenBasisscenarios or
        /// from BerekenBrandScenarios. Progress runs from 0 to 50 over the tanks and from 50 to 100
        /// over the resulting terms.
        /// </summary>
        public override int RekenMR()
        {
            CalculationLog.LogMethodName(data.naam.propertyValue);
            int result = 0;
            QMFT qmft = null;
            QMFT InQMFT = new QMFT();

            // Must run before anything that reads tankList. NettoOppervlak throws when the tanks'
            // footprints use up the whole area.
            GetTankList();

            // Voor alle Randapparatuur
            InQMFT.riskUnitID = data.id;
            InQMFT.SRUnitID = data.id;

            List<QMFT> rescQMFT = new List<QMFT>();
            List<QMFT> tmpQMFT = new List<QMFT>();
            BulkOpslagTankNode opslagTank = null;
            for (int i = 0; i < tankList.Count; i++)
            {
                // tmpQMFT is reused for each tank, so it is cleared before that tank's base
                // scenarios are collected.
                tmpQMFT.Clear();

                opslagTank = tankList[i];

                // A nonzero code aborts the whole calculation, and terms already collected for
                // earlier tanks are discarded.
                result = opslagTank.BerekenBasisscenarios(ref tmpQMFT, InQMFT);
                if (result != 0)
                {
                    return result;
                }

                for (int j = 0; j < tmpQMFT.Count; j++)
                {
                    qmft = tmpQMFT[j];
                    QMFT NieuweQMFT = null;
                    // scenarioID holds the enum value as a decimal string, so the comparison is
                    // against the integer's ToString.
                    if (qmft.scenarioID == ((int)TScenarios.Topping).ToString())
                    {
                        CalculationLog.LogMethodName("   calculating Topping using QMFT: ", qmft);
                        // Topping and Spigot lower M, V (and, for Spigot, T) on qmft itself. The
                        // base term added below therefore carries only what remains after
                        // overflow.
                        Topping(qmft, ref NieuweQMFT, opslagTank);
                        if (NieuweQMFT != null)
                        {
                            rescQMFT.Add(NieuweQMFT);
                        }
                        else
                        {
                            CalculationLog.LogMethodName("No topping results", qmft);
                        }
                    }
                    else if (qmft.scenarioID == ((int)TScenarios.Spigot).ToString())
                    {
                        Spigot(qmft, ref NieuweQMFT, opslagTank);
                        if (NieuweQMFT != null)
                        {
                            rescQMFT.Add(NieuweQMFT);
                        }
                        else
                        {
                            CalculationLog.LogMethodName("No spigot results", qmft);
                        }
                    }
                }
                // Base terms are added after their derived overflow terms, and later steps see
                // both.
                foreach (QMFT q in tmpQMFT)
                {
                    rescQMFT.Add(q);
                }
                tmpQMFT.Clear();
                // First half of the progress bar. For example, with 4 tanks, after the second tank
                // (i = 1) the value is (2 / 4) * 50 = 25.
                Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, (int)((i + 1) / (double)tankList.Count * 50)));
            }

            // Fire and domino terms are appended to rescQMFT, so the loop below also processes
            // them.
            result = BerekenBrandScenarios(ref rescQMFT, InQMFT);
            if (result != 0)
            {
                return result;
            }

            // i counts down, so progress uses (Count - i). With 10 terms, i = 9 gives 50 + 5 = 55
            // and i = 0 gives 100.
            for (int i = rescQMFT.Count - 1; i >= 0; i--)
            {
                qmft = rescQMFT[i];
                // Overflow-type terms go to the unit attached to this node. Every other scenario
                // is handled by BerekenOntwikkelingen on this node.
                switch ((TScenarios)Convert.ToInt16(qmft.scenarioID))
                {
                    default:
                        BerekenOntwikkelingen(qmft);
                        break;
                    case TScenarios.Spigot_Brand:
                    case TScenarios.Topping_Brand:
                    case TScenarios.Overstroom:
                        BerekenOverstroomOntwikkeling(ref qmft);
                        break;
                }
                Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 50 + (int)((rescQMFT.Count - i) / (double)rescQMFT.Count * 50)));
            }
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 100));
            result = 0;
            return result;
        }

        /// <summary>
        /// Berekenen van de basisscenarios
        /// </summary>
        /// <param name="inQMFT"> QMFT die binnenkomt</param>
        /// <param name="QMFTOverstroom"> QMFT met bronterm voor overstroomscenario</param>
        /// <returns>GEEN
        ///          MASSA STROOMT NAAR BEDRIJFSPUT
        ///   </returns>
        public int Topping(QMFT inQMFT, ref QMFT QMFTOverstroom, BulkOpslagTankNode OpslagTank)
        {
            // gamma is the tank-pit height divided by the liquid height. The cubic
            // A(g³−1)+B(g²−1)+C(g−1), using the BC constants, gives the fraction of the tank's
            // content that tops over. For example, with a 10 m tank, fill 0.8 and a 0.5 m base,
            // Hoogte = 8.5. With a retaining volume of 1000 and a net area of 400, the pit height
            // is 2.5, so gamma ≈ 0.294. Returns 0 on every path.
            CalculationLog.LogMethodName(data.naam.propertyValue, inQMFT);
            int result = 0;
            double nAOppTank;
            double hBergingStroom;
            double Hoogte;
            double gamma;

            nAOppTank = NettoOppervlak();
            Hoogte = Convert.ToDouble((OpslagTank.data as OpslagTankData).HoogteVanDeTank.propertyStandardValue) * inQMFT.ss.vullingsGraad +
                                Convert.ToDouble((OpslagTank.data as OpslagTankData).HoogteGrondvlak.propertyStandardValue);
            hBergingStroom = Convert.ToDouble((data as BulkOpslagData).bergendVolume.propertyStandardValue) / nAOppTank;

            gamma = hBergingStroom / Hoogte;
            double massaover = (Constant.BC.A * ((gamma * gamma * gamma) - 1) + Constant.BC.B * ((gamma * gamma) - 1) + Constant.BC.C * (gamma - 1));
            // Only a positive fraction produces a term. Otherwise QMFTOverstroom is left as passed
            // in, which is null from RekenMR.
            if (massaover > 0)
            {
                QMFTOverstroom = inQMFT.Copy();
                QMFTOverstroom.scenarioID = ((int)TScenarios.Topping_Brand).ToString();
                QMFTOverstroom.M = massaover * inQMFT.M;
                QMFTOverstroom.V = massaover * inQMFT.V;

                // The moved mass and volume are subtracted from the base term, so mass and volume
                // are conserved across the two terms.
                inQMFT.M = inQMFT.M - QMFTOverstroom.M;
                inQMFT.V = inQMFT.V - QMFTOverstroom.V;
            }
            CalculationLog.LogMethodName("   Topping result QMFT: ", QMFTOverstroom);
            CalculationLog.LogMethodName("      Corrected inQMFT, mass remaining after topping: ", inQMFT);
            return result;
        }

        public int Spigot(QMFT inQMFT, ref QMFT QMFTOverstroom, BulkOpslagTankNode Opslagtank)
        {
            // Works out the spigot overflow, but only when the liquid height is above the tank-pit
            // height. Returns 0 on every path.
            CalculationLog.LogMethodName(data.naam.propertyValue, inQMFT);
            int result = 0;
            double nAOppTank;
            double aFDob;
            double aTank;
            double c1, c2;
            double hBergingStroom;
            double gTank;
            double delta, vOver;
            double Hoogte;

            Hoogte = Convert.ToDouble((Opslagtank.data as OpslagTankData).HoogteVanDeTank.propertyStandardValue) * inQMFT.ss.vullingsGraad +
                                       Convert.ToDouble((Opslagtank.data as OpslagTankData).HoogteGrondvlak.propertyStandardValue);
            nAOppTank = NettoOppervlak();
            hBergingStroom = Convert.ToDouble((data as BulkOpslagData).bergendVolume.propertyStandardValue) / nAOppTank;
            // The pit height is appended to the term's Remark, with at most two decimals.
            inQMFT.Remark = inQMFT.Remark + "Hoogte tankput: " + String.Format("{0:0.##}", hBergingStroom) + ";";
            CalculationLog.LogMethodName(inQMFT.Remark, inQMFT);

            if (Hoogte > hBergingStroom)
            {
                double delh = Hoogte - hBergingStroom;
                double RB = Opslagtank.GetStraal();
                // gTank is the radius of a circle with the net pit area, minus the tank radius.
                gTank = (Math.Sqrt(nAOppTank / Math.PI)) - RB;
                // c2 and delta are the two roots of x² − delh·x + 4g²/9 = 0, and c1 is that
                // quadratic's discriminant. For example, delh = 2 and g = 0.75 give c1 = 4 − 1 =
                // 3, c3 ≈ 1.732, c2 ≈ 1.866 and delta ≈ 0.134 + 0.001. With no real roots there is
                // no overflow term.
                c1 = (delh * delh) - 16 * gTank * gTank / 9;
                if (c1 > 0)
                {
                    double c3 = Math.Sqrt(c1);
                    QMFTOverstroom = inQMFT.Copy();
                    c2 = 0.5 * (delh + c3);
                    // The 1e-3 keeps delta above zero. When gTank is 0, c3 equals delh, and
                    // without this offset Log(c2 / delta) and the division would not be finite.
                    delta = 0.5 * (delh - c3) + 1e-3;
                    aTank = Math.PI * RB * RB;
                    vOver = aTank * (0.5 * delh - 4 * gTank * gTank * Math.Log(c2 / delta) / (9 * (c2 - delta)));
                    // aFDob is the cross-section of a circle with the diameter of the largest
                    // connection.
                    aFDob = 0.25 * Math.PI * Convert.ToDouble((Opslagtank.data as OpslagTankData).DiameterGrootsteAansluiting.propertyStandardValue) * Convert.ToDouble((Opslagtank.data as OpslagTankData).DiameterGrootsteAansluiting.propertyStandardValue);
                    QMFTOverstroom.scenarioID = ((int)TScenarios.Spigot_Brand).ToString();
                    QMFTOverstroom.V = vOver;
                    QMFTOverstroom.M = vOver * inQMFT.ss.stof.Dichtheid;
                    // The duration is the overflow volume divided by the outflow rate. That rate
                    // is the connection area times sqrt(g · delh / 2), with g taken from the
                    // Gravity constant.
                    QMFTOverstroom.T = vOver / (aFDob * Math.Sqrt((float)Constant.GetConstant("Gravity") * (0.5 * delh)));
                    // Frequency is scaled by the height of the band between the two roots relative
                    // to the tank height.
                    QMFTOverstroom.F = inQMFT.F * ((c2 - delta) / Convert.ToDouble((Opslagtank.data as OpslagTankData).HoogteVanDeTank.propertyStandardValue));

                    // Volume, duration and mass are taken off the base term, so it keeps only what
                    // did not overflow.
                    inQMFT.V = inQMFT.V - QMFTOverstroom.V;
                    inQMFT.T = inQMFT.T - QMFTOverstroom.T;
                    inQMFT.M = inQMFT.M - QMFTOverstroom.M;

                    CalculationLog.LogMethodName("   Spigot result QMFT: ", QMFTOverstroom);
                    CalculationLog.LogMethodName("      Corrected inQMFT, mass remaining after spigot: ", inQMFT);
                }
            }
            return result;
        }

        

        #region brandscenario's
        /// <summary>
        /// Berekent de brandscenario's
        /// </summary>
        /// <param name="RescQMFT"> Resulterende QMFT</param>
        /// <param name="BasisQMFT"> QMFT van basiscenario's</param>
        /// <returns></returns>
        public int BerekenBrandScenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int result = 0;
            double rF;
            double qWater;
            double totaalOppervlakte;
            double Qspuit;
            double Pontsteking;
            double brandtijd;
            double rowater;
            TStof stof;
            BulkOpslagTankNode opslagtank;
            int itel;
            double Faccumulate;
            QMFT QMFTBrand = null;
            QMFT QMFTOverstroom = null;
            Faccumulate = 0;
            List<QMFT> rescQMFTtmp = new List<QMFT>();
            rF = 0;
            qWater = 0;
            // Net pit area after subtracting the tank footprints. It throws when that area is not
            // positive.
            totaalOppervlakte = NettoOppervlak();
            for (itel = 0; itel < tankList.Count; itel++)
            {
                opslagtank = tankList[itel];
                // Cooling-water rate summed over all tanks: the constant times tank height times
                // circumference (2πr).
                qWater += (float)Constant.GetConstant("WaterStroomKoelenTank") * Convert.ToDouble((opslagtank.data as OpslagTankData).HoogteVanDeTank.propertyStandardValue) * opslagtank.GetStraal() * 2 * Math.PI;
            }

            // Extinguishing rate scales with the net area. When the agent is foam, it is divided
            // by the water-to-foam ratio.
            Qspuit = totaalOppervlakte * (float)Constant.GetConstant("QperA");
            if ((data as BulkOpslagData).Blusstof.propertyStandardValue == TBlusStof.bsSchuim.ToString())
            {
                Qspuit = Qspuit / (float)Constant.GetConstant("RatioWaterSchuim");
            }

            for (int i = 0; i < RescQMFT.Count; i++)
            {
                QMFT qmft = RescQMFT[i];
                CalculationLog.LogMethodName("Fire calculation with source scenario " + ((TScenarios)(int.Parse((qmft.scenarioID)))).ToString(), qmft);
                // Overflow-type terms are skipped here, so only leak base terms can start a fire.
                if (qmft.scenarioID == ((int)TScenarios.Spigot_Brand).ToString() ||
                    qmft.scenarioID == ((int)TScenarios.Topping_Brand).ToString() ||
                    qmft.scenarioID == ((int)TScenarios.Overstroom).ToString())
                {
                    CalculationLog.LogMethodName("No fire calculation with source scenario " + ((TScenarios)(int.Parse((qmft.scenarioID)))).ToString() + ". Will get next QMFT.", qmft);
                    continue;
                }

                CalculationLog.LogMethodName("Scenario is not Spigot, Topping or ToppingBrand", qmft);
                stof = qmft.ss.stof;
                // Ignition probability depends on the flash-point class. Substances in any other
                // class produce no fire term.
                if (stof.Vlampunt == TVlamPunt.K1.ToString())
                {
                    Pontsteking = (float)Constant.GetConstant("K1Ontsteking");
                    CalculationLog.LogMethodName("Vlampunt = K1", qmft);
                }
                else if (stof.Vlampunt == TVlamPunt.K2.ToString())
                {
                    Pontsteking = (float)Constant.GetConstant("K2Ontsteking");
                    CalculationLog.LogMethodName("Vlampunt = K2", qmft);
                }
                else
                {
                    Pontsteking = 0;
                    CalculationLog.LogMethodName("Vlampunt > K2, get next QMFT. No fire scenario results for this QMFT: ", qmft);
                    continue;
                }
                // Burn rate of the pool, proportional to the net area. It is used both for the
                // fire duration and for the mass burnt.
                rowater = totaalOppervlakte * (float)Constant.GetConstant("BrandBrondSterkte");
                brandtijd = BepaalBrandDuur(stof, rowater,
                                      Convert.ToDouble(qmft.M),
                                      totaalOppervlakte,
                                      Constant.BC.OBrandKlein,
                                      Constant.BC.OBrandMedium,
                                      Constant.BC.OBrandGroot,
                                      Constant.BC.TBrandNihil,
                                      Constant.BC.TBrandKlein,
                                      Constant.BC.TBrandMedium,
                                      Constant.BC.TBrandGroot);

                // Fires shorter than TBrandNihil produce no term.
                if (brandtijd < Constant.BC.TBrandNihil)
                {
                    CalculationLog.LogMethodName("BrandDuur < TBrandNihil, get next QMFT. No fire scenario results for this QMFT: ", qmft);
                    continue;
                }
                CalculationLog.LogMethodName("BrandDuur = " + brandtijd + " >= TBrandNihil = " + Constant.BC.TBrandNihil, qmft);
                double Qspuit1 = 0;
                Qspuit1 = Qspuit;
                // Cooling water for the tanks is only added for fires that last at least MinTKoel.
                if (brandtijd >= Constant.BC.MinTKoel)
                {
                   Qspuit1 += qWater;
                }
                QMFTBrand = qmft.Copy();
                QMFTBrand.Remark = QMFTBrand.Remark + "Bronscenario = " + ((TScenarios)(int.Parse((QMFTBrand.scenarioID)))).ToString() + ";";
                QMFTBrand.brand = true;
                QMFTBrand.scenarioID = ((int)TScenarios.FireLocal).ToString();
                // Fires longer than TBrandMedium are classed as FireDominoLocal instead of
                // FireLocal.
                if (brandtijd > Constant.BC.TBrandMedium)
                {
                    QMFTBrand.scenarioID = ((int)TScenarios.FireDominoLocal).ToString();
                }
                // Mass left after burning, with a floor of 1 so it stays positive. V adds the
                // extinguishing water to the volume of that remaining product.
                QMFTBrand.M = Math.Max(qmft.M - rowater * brandtijd, 1);
                QMFTBrand.V =  Qspuit1 * brandtijd + QMFTBrand.M / stof.Dichtheid;
                QMFTBrand.Bluswatervolume = Qspuit1 * brandtijd;
                QMFTBrand.T = brandtijd;
                CalculationLog.LogMethodName("   QmftBras",QMFTBrand);
                CalculationLog.LogMethodName("   CurQMFT", qmft);
                // The frequency is split between the two terms. For example, F = 1e-4 and
                // Pontsteking = 0.1 give a fire term of 1e-5, and the source keeps 9e-5, so the
                // total is unchanged.
                QMFTBrand.F = qmft.F * Pontsteking;
                CalculationLog.LogMethodName("   QmftBras after correction CurQMFT.F * POntsteking, POnsteking = " + Pontsteking, QMFTBrand);
                qmft.F = qmft.F - QMFTBrand.F;
                CalculationLog.LogMethodName("   CurQMFT after correction QmftBras.F", qmft);
                rescQMFTtmp.Add(QMFTBrand);
                // Only fires of at least TBrandGroot add to the domino frequency and to the
                // largest water rate, rF.
                if (brandtijd >= Constant.BC.TBrandGroot)
                {
                    Faccumulate += QMFTBrand.F * Constant.BC.PDomino;
                    rF = Math.Max(rF, Qspuit1);
                }
            }

            // The domino frequency is averaged over the number of tanks.
            Faccumulate = Faccumulate / tankList.Count;
            if (Faccumulate > 0)
            {
                // Each Topping base term gets a FireDominoSpigot copy. It carries the averaged
                // frequency, and its volume is increased by rF.
                for (int i = 0; i < RescQMFT.Count; i++)
                {
                    QMFT qmft = RescQMFT[i];
                    if (qmft.scenarioID == ((int)TScenarios.Topping).ToString())
                    {
                        QMFTOverstroom = qmft.Copy();
                        QMFTOverstroom.Remark = QMFTOverstroom.Remark + "Bronscenario = " + ((TScenarios)(int.Parse((QMFTBrand.scenarioID)))).ToString() + ";";
                        QMFTOverstroom.scenarioID = ((int)TScenarios.FireDominoSpigot).ToString();
                        QMFTOverstroom.F = Faccumulate;
                        QMFTOverstroom.V = QMFTOverstroom.V + rF;
                        QMFTOverstroom.Bluswatervolume = rF;
                        rescQMFTtmp.Add(QMFTOverstroom);
                    }
                }
            }

            // New terms are collected separately and appended only after both loops, so the loops
            // over RescQMFT never see them.
            foreach (QMFT q in rescQMFTtmp)
            {
                RescQMFT.Add(q);
                CalculationLog.LogMethodName("   Resulting QMFT: ",q);
            }
            rescQMFTtmp.Clear();
            result = 0;
            return result;
        }

        

        
        #endregion

        /// <summary>
        /// Deze methode berekent de ontwikkelingen in de omgeving na een overstroomscenario
        /// </summary>
        /// <param name="QMFTIn">Bronterm</param>
        /// <returns>0 Indien alles foutloos verloopt</returns>
        public int BerekenOverstroomOntwikkeling(ref QMFT QMFTIn)
        {
            // Passes an overflow term to the unit attached to this node at index 0. It returns 7
            // when no unit is attached, when F or M is not positive, or when AppendPathSuccess
            // rejects the step. Otherwise it returns 0.
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            int result = 0;
            result = 0;
            object node = (Object)GetNextAttachedUnit(0);
            if (node == null || QMFTIn.F <= 0 || QMFTIn.M <= 0)
            {
                return 7;
            }

            if (!QMFTIn.AppendPathSuccess(0, (node as APUNode).data.id))
            {
                return 7;
            }

            // A ProteusUnitNode continues the development and a WaterSystemUnitNode works out
            // effects. For any other node type, the caller's variable is set to null through ref.
            if (node is ProteusUnitNode)
                (node as ProteusUnitNode).BerekenOntwikkelingen(QMFTIn);
            else if (node is WaterSystemUnitNode)
                (node as WaterSystemUnitNode).BerekenEffecten(QMFTIn);
            else
                QMFTIn = null;

            return result;
        }

        /// <summary>
        /// Gross area minus πr² for each tank. For example, 500 with two tanks of radius 5 gives
        /// 500 − 2 · 78.54 ≈ 342.9. If the result is not positive, it logs TankSurfaceError and
        /// throws. Each call also writes the result to the calculation log.
        /// </summary>
        public double NettoOppervlak()
        {
            CalculationLog.LogMethodName(data.naam.propertyValue);
            double result = 0;
            int i = 0;
            BulkOpslagTankNode tank = null;
            result = Convert.ToDouble((data as BulkOpslagData).Oppervlak.propertyStandardValue);
            for (i = 0; i < tankList.Count; i++)
            { 
                tank = tankList[i];
                result -= Math.PI * Math.Pow(tank.GetStraal(), 2);
            }
            if (result <= 0)
            {
                string Message = CalculationMSG.TankSurfaceError;
                CalculationLog.Add(Message);
                throw new Exception(Message);
            }
            CalculationLog.Add("   NettoOppervlak tank: " + tank.data.naam.propertyValue + ": " + result);
            return result;
        }
        #endregion

        /// <summary>
        /// Copies the basic properties, then maps this node's properties from an old-format project
        /// node by their old names. Valve values are converted through GetAfsluiterProperty.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            
            BulkOpslagData bdata = data as BulkOpslagData;
            bdata.afsluiterDoorstromen.propertyValue = GetAfsluiterProperty(GetPropertyValueByName(old, "doorstroomafsluiter"));
            bdata.afsluiterBufferen.propertyValue = GetAfsluiterProperty(GetPropertyValueByName(old, "bufferstroomafsluiter"));
            SetPropertyValue(bdata.bergendVolume, old, "bergendvolume", "Volume");
            SetPropertyValue(bdata.bufferendVolume, old, "bufferendvolume", "Volume");
            SetPropertyValue(bdata.Oppervlak, old, "oppervlak", "SurfaceArea");
            SetPropertyValue(bdata.Blusstof, old, "BlusStof");
        }
    }
}
