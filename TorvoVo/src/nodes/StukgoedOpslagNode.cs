/*
 * Models a parcel-storage building whose calculation spreads fire frequencies over its storage
 * sections. The sections are OpslagsectieNode objects read from the serialized graph document in
 * graphDocBuffer. GetSubNodes rebuilds subNodeList from it, and RekenMR, isAllFieldsFilledByUser
 * and SetOppervlak all read that list. RekenMR gathers base scenarios and then fire scenarios into
 * one QMFT list, and hands each QMFT to BerekenOntwikkelingen. Fire scenarios are weighted by the
 * oxygen-limitation chance from KansOpZuurstofBeperking and by the extinguishing system's rows in
 * the Constant.SGOC tables.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Linq;

using Northwoods.Go;

using TorvoVo.DataModel;
using TorvoVo.Utility;

using TorvoVo.Resources;

#endregion

namespace TorvoVo.nodes
{
    [Serializable]
    public class StukgoedOpslagNode : ProteusUnitNode
    {
        #region Public Fields
        /// <summary>
        /// Storage sections of this building, in the order the document yields them. Null until
        /// GetSubNodes or SetOppervlak first loads them; every GetSubNodes call replaces it with a
        /// fresh list.
        /// </summary>
        public List<OpslagsectieNode> subNodeList;
        #endregion
        #region Constructors
        public StukgoedOpslagNode()
            : base()
        {
            // The code below reads ports at index 0 and 1 as GoGeneralNodePort, so this call must
            // leave at least two ports of that type in that order.
            this.Initialize(null, "MR_StukgoedOpslag", "", TorvoVo.Resources.GeneralForm.Node_ParcelStorage, 0, 2);

            // Replaces data with a StukgoedOpslagData and gives it the localized parcel-storage
            // name, which the calculation log uses through data.naam.
            data = new StukgoedOpslagData();
            ((StukgoedOpslagData)data).naam.propertyValue = TorvoVo.Resources.GeneralForm.Node_ParcelStorage;       

            this.Resizable = false;

            this.Label.Editable = true;

            this.Icon.Size = Icon_Default_Size;
            
            this.ToolTipText = TorvoVo.Resources.GeneralForm.Node_TooltipFor + TorvoVo.Resources.GeneralForm.Node_ParcelStorage;
            // The indices fix which port gets which role, so a change in the port order from
            // Initialize swaps the roles.
            GoGeneralNodePort outPort = (GoGeneralNodePort)this.Ports.ElementAt(0);
            PortsUtl.setOverstromenPort(outPort, true);
            GoGeneralNodePort outPort2 = (GoGeneralNodePort)this.Ports.ElementAt(1);
            PortsUtl.setDoorstromenPort(outPort2, true);

            SetPortSN(true, false, true);
        }
        #endregion
        #region Intern Operations
        /// <summary>
        /// Adds one rule to the base check: the building needs at least one storage section, and a
        /// null list (sections not yet loaded) counts as empty. A failed base check returns false
        /// at once, without adding the "name:sub units" error.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            bool AlFilled = true;
            String PropertyErrorName = "";
            if (!base.isAllFieldsFilledByUser())
                return false;
            StukgoedOpslagData dt = (StukgoedOpslagData)data;

            if (subNodeList == null || subNodeList.Count == 0)
            {
                AlFilled = false;
                PropertyErrorName = string.Format("{0}:{1}", dt.naam.propertyValue, "sub units");
                Calculation.AddPropertyError(PropertyErrorName);
            }

            return AlFilled;
        }


        /// <summary>
        /// Rebuilds subNodeList from graphDocBuffer. The bytes are written to Common.TempFilePath,
        /// reopened through Open, and each OpslagsectieNode yielded by enumerating the document is
        /// kept. With no buffer the list ends up empty rather than null.
        /// </summary>
        public void GetSubNodes()
        {
            subNodeList = new List<OpslagsectieNode>();
            if (graphDocBuffer == null)
                return;
            GraphDoc doc1 = null;
            string path = Common.TempFilePath;
            // The temporary file is overwritten on each call, so it holds only the latest buffer.
            File.WriteAllBytes(path, graphDocBuffer);
            FileStream fstream = new FileStream(path, FileMode.Open);
            doc1 = Open(fstream, path);
            foreach (GoObject obj1 in doc1)
            {
                OpslagsectieNode node = obj1 as OpslagsectieNode;
                if (node != null)
                    this.subNodeList.Add(node);
            }
            
        }

        #endregion

        #region MR Fuctions

        #region VerboseMR

        /// <summary>
        /// Calculation entry point for the building. The sections are refreshed first, so
        /// BerekenBasisscenarios and BerekenBrandScenarios see a loaded subNodeList. The returned
        /// code is the one from BerekenBrandScenarios, because it overwrites the first result.
        /// </summary>
        public override int RekenMR()
        {
            CalculationLog.LogMethodName(this.data.naam.propertyValue);
            GetSubNodes();
            int errorType = 0;

            List<QMFT> RescQMFT = new List<QMFT>();

            // Template that carries only this building's id. Both scenario methods copy it before
            // changing any field.
            QMFT BasisQMFT = new QMFT();
            BasisQMFT.riskUnitID = this.data.id;

            errorType = BerekenBasisscenarios(ref RescQMFT, BasisQMFT);
            errorType = BerekenBrandScenarios(ref RescQMFT, BasisQMFT);

            BasisQMFT = null;


            int total = RescQMFT.Count;
            // Walks the list from the end and removes each item after it is processed, so indices
            // below q stay valid. Progress is (total - q) * 100 / total; with 4 items, q = 3
            // reports 25 and q = 0 reports 100.
            for (int q = RescQMFT.Count - 1; q >= 0; q--)
            {


                QMFT OntwQMFTs = RescQMFT[q];

                BerekenOntwikkelingen(OntwQMFTs);

                RescQMFT.RemoveAt(q);
                
                Calculation.Worker.ReportProgress(-1, new CustomProgress(this.data.naam.propertyValue, (int)(((total - q) * 100.0) / total)));                
            }

            // A final 100 is also reported when the list was empty and the loop never ran.
            Calculation.Worker.ReportProgress(-1, new CustomProgress(this.data.naam.propertyValue, 100));
            RescQMFT = null;

            return errorType;
        }

        /// <summary>
        /// Calculates the initialized scenarios for this node
        /// </summary>
        public override int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {

            CalculationLog.LogMethodName(this.data.naam.propertyValue, BasisQMFT);

            int errorType = 0;

            // Works on a copy, so the caller's template keeps its fields. Every section gets this
            // same copy with the building's id and appends its own results to RescQMFT.
            BasisQMFT = BasisQMFT.Copy();
            BasisQMFT.riskUnitID = this.data.id;

            // subNodeList must already be loaded; RekenMR calls GetSubNodes first.
            for (int i = 0; i < subNodeList.Count; i++)
            {
                OpslagsectieNode opslagSec = subNodeList[i];
                opslagSec.BerekenBasisscenarios(ref RescQMFT, BasisQMFT); 
            }
            BasisQMFT = null;

            return errorType;
        }

        /// <summary>
        /// Calculates the brand scenarios and stores the calculation results in the undeclared QMFT in the RescQMFT list
        /// </summary>
        /// <param name="RescQMFT">Calculation results are addded to this list</param>
        /// <param name="BasisQMFT">This is the DeclaredQMFT for this node</param>
        public int BerekenBrandScenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(this.data.naam.propertyValue,  BasisQMFT);

            int errorType = 0;

            double PrestLodeDo;
            double LastiLA, prest, PrestDo;
            double M;
            int lev, lev1, v, x;
            double spla, AFlos, FTable;

            TStof TotaalStof = null, QMFTStofDo;
            QMFT Qmftwrk;

            ArrayList VoorgenomenStoffen;

            x = 0;
            // The building's base fire frequency is looked up in IBF by the type index stored in
            // Typeloods; further down it is split evenly over the sections.
            LastiLA = Constant.SGOC.IBF[Convert.ToInt32(((StukgoedOpslagData)this.data).Typeloods.propertyStandardValue)];
            // Working copy flagged as a fire. Its F is overwritten per section and per area class,
            // and each scenario QMFT is cloned from it.
            Qmftwrk = BasisQMFT.Copy();
            Qmftwrk.brand = true;
            // Bepalen op welke plaatsen er voorgenomen stoffen voorkomen
            double A;
            double L;
            // OSoppervlakte bounds the spreading case further down; Blussysteem is the row index
            // into every BS_* table.
            double OSoppervlakte = System.Convert.ToDouble(((StukgoedOpslagData)this.data).Oppervlak.propertyStandardValue);
            int Blussysteem = System.Convert.ToInt32(((StukgoedOpslagData)this.data).Blusinstallatie.propertyStandardValue); 

            if (fUsedStoffen == null)
            {
                fUsedStoffen = new List<TStof>();
            }

            v = 0;
            // Finds two area classes in the system's BS_TB row. v is the last class with a
            // positive value, and x is the last such class whose BO area does not exceed BOZB (0
            // if none). Example: positive values at classes 0 to 3, with BO within BOZB up to
            // class 2, give v = 3 and x = 2.
            for (int i = Constant.SGOC.BO.GetLowerBound(0); i <= Constant.SGOC.BO.GetUpperBound(0); i++)
            {
                if (Constant.SGOC.BS_TB[Convert.ToInt32(((StukgoedOpslagData)this.data).Blusinstallatie.propertyStandardValue), i] > 0)
                {
                    v = i;
                    if (Constant.SGOC.BO[i] <= Constant.SGOC.BOZB)
                    {
                        x = i;
                    }
                }
            }
            PrestLodeDo = 0;
            VoorgenomenStoffen = new ArrayList();
            string EPK = ((StukgoedOpslagData)this.data).Blusinstallatie.propertyStandardValue;
            // Oxygen limitation counts only for installation codes 1 to 4, 6, 7 and 10. For any
            // other code PrestLodeDo stays 0, so prest is 0, no first-branch QMFT is built, and
            // all frequency goes to the second branch.
            if (EPK == "1" || EPK == "2" || EPK == "3" || EPK == "4"
                || EPK == "6" || EPK == "7" || EPK == "10")
            {
                PrestLodeDo = KansOpZuurstofBeperking();
            }
            L = 0.0;
            spla = 0;
            // Collects each section's substance so CreateVoorbeeldstof can build one combined
            // substance for fires that spread beyond a section. Its mass L is the upper limit of
            // burnt mass.
            for (int k = 0; k < subNodeList.Count; k++)
            {
                spla = spla + System.Convert.ToDouble(((OpslagsectieData)subNodeList[k].data).Oppervlak.propertyStandardValue);
                VoorgenomenStoffen.Add(subNodeList[k].StofSectie);
            }

            TotaalStof = CreateVoorbeeldstof(VoorgenomenStoffen);
            // Clearing the list after the combined substance exists leaves each section's own
            // StofSectie for the per-section case.
            VoorgenomenStoffen.Clear();
            TotaalStof.Naam = this.data.naam.propertyValue + " Verbr.prod opslag";
            CalculationLog.Add("     Brandscenario Stukgoedopslag: resulterende stof = " + TotaalStof.ToString());
            L = TotaalStof.Massa;
            for (int k = 0; k < subNodeList.Count; k++)
            {
                OpslagsectieNode Units = subNodeList[k];
                A = System.Convert.ToDouble(((OpslagsectieData)Units.data).Oppervlak.propertyStandardValue);
                // Each section gets an equal share of the building frequency, split into the share
                // with oxygen limitation (prest) and the rest (PrestDo). Example: LastiLA 0.01
                // over 2 sections gives F = 0.005; with PrestLodeDo 0.3, prest is 0.0015 and
                // PrestDo 0.0035.
                Qmftwrk.F = LastiLA / subNodeList.Count;
                Qmftwrk.installationID = Units.data.id;
                CalculationLog.LogMethodName("    qmftwrk initialized: ", Qmftwrk);
                QMFTStofDo = Units.StofSectie;
                M = QMFTStofDo.Massa;
                prest = Qmftwrk.F * PrestLodeDo;
                PrestDo = Qmftwrk.F * (1 - PrestLodeDo);
                CalculationLog.Add("   prest = " + prest + "; PrestDo = " + PrestDo);

                // j starts one below the lower bound and is incremented first, so the loop visits
                // classes up to the upper bound. It stops early once both remaining frequencies
                // are 1E-20 or less.
                int j = Constant.SGOC.BO.GetLowerBound(0) - 1;
                while (j < Constant.SGOC.BO.GetUpperBound(0) && (prest > 1E-20 || PrestDo > 1E-20))
                {
                    j++;

                    QMFT QmftStof1 = null;
                    QMFT QmftStof2 = null;

                    // The class frequency is the section share times the class probability BS_PO.
                    // Negligible classes are skipped unless they are v or x, because those classes
                    // take the remaining frequency.
                    Qmftwrk.F = LastiLA / subNodeList.Count * Constant.SGOC.BS_PO[Blussysteem, j];
                    if ((Qmftwrk.F < 1E-30) && j != v && j != x)
                    {
                        CalculationLog.Add("   No results as (qmftwrk.F < 1E-30) && (j != LastiA) && (j != LastiADo)");
                        continue;
                    }

                    FTable = Constant.SGOC.BS_TB[Blussysteem, j];

                    CalculationLog.Add("   tb = " + FTable);
                    AFlos = 0;
                    lev = 0;
                    //
                    //do not calculate if the system percentage is under 10%
                    if ((FTable > 0.1) && prest > 0)
                    {
                        QmftStof1 = Qmftwrk.Copy();
                        AFlos = Constant.SGOC.BO[j];
                        CalculationLog.Add("   (tb > 0.1) && (prest > 0): A = " + AFlos);
                        QmftStof1.F = Qmftwrk.F * PrestLodeDo;
                        if (j == v)
                        {
                            QmftStof1.F = prest;
                        }
                        QmftStof1.T = FTable;
                        lev = lev + 1;
                        CalculationLog.LogMethodName("   Initialized QMFT1: ", QmftStof1);
                    }
                    lev1 = 0;
                    if ((FTable > 0.1) && (PrestDo > 0))
                    {
                        QmftStof2 = Qmftwrk.Copy();
                        AFlos = Constant.SGOC.BO[j];
                        CalculationLog.Add("   (tb > 0.1) && (PrestDo > 0): A = " + AFlos);
                        QmftStof2.F = Qmftwrk.F * (1 - PrestLodeDo);
                        if (j == x)
                        {
                            QmftStof2.F = PrestDo;
                        }
                        QmftStof2.T = FTable;
                        lev1 = lev1 + 1;
                        CalculationLog.LogMethodName("   Initialized QMFT2: ", QmftStof2);
                    }
                    if (lev + lev1 > 0)
                    {
                        CalculationLog.Add("    (NoRel > 0)");
                        // Fire no larger than the section (scenario 25): the section's mass is
                        // scaled by the burnt area fraction and BS_FM. Example: M 1000, A 200,
                        // AFlos 50 and BS_FM 0.5 give 1000 × 50 / 200 × 0.5 = 125. V adds the
                        // BS_VB water volume to M divided by density.
                        if (AFlos <= A)
                        {
                            CalculationLog.Add("   A <= OSoppervlakte");
                            // Without a section substance, nothing is kept for this class and the
                            // remaining frequencies are not reduced.
                            if (QMFTStofDo != null)
                            {
                                if (lev > 0)
                                {
                                    QmftStof1.Stof = QMFTStofDo;
                                    QmftStof1.scenarioID = "25";
                                    QmftStof1.M = M * AFlos / A * Constant.SGOC.BS_FM[Blussysteem, j];

                                    QmftStof1.Bluswatervolume = Constant.SGOC.BS_VB[Blussysteem, j];
                                    QmftStof1.V = QmftStof1.Bluswatervolume + QmftStof1.M / QmftStof1.Stof.Dichtheid;

                                    CalculationLog.LogMethodName("   Calculated QMFT1", QmftStof1);
                                    prest = prest - QmftStof1.F;
                                    CalculationLog.Add("   prest = " + prest);
                                }
                                if (lev1 > 0)
                                {
                                    QmftStof2.Stof = QMFTStofDo;
                                    QmftStof2.scenarioID = "25";
                                    QmftStof2.M = M * AFlos / A * Constant.SGOC.BS_FM[Blussysteem, j];

                                    QmftStof2.Bluswatervolume = Constant.SGOC.BS_VB[Blussysteem, j];
                                    QmftStof2.V = QmftStof2.Bluswatervolume + QmftStof2.M / QmftStof2.Stof.Dichtheid;

                                    CalculationLog.LogMethodName("   Calculated QMFT2", QmftStof2);
                                    PrestDo = PrestDo - QmftStof2.F;
                                    CalculationLog.Add("   PrestDo = " + PrestDo);
                                }
                            }
                            else
                            {
                                QmftStof2 = null;
                                QmftStof1 = null;
                                continue;
                            }
                        }
                        else
                        {
                            // Fire larger than the section but smaller than the building (scenario
                            // 26): the combined substance burns. The mass is M plus a part of L
                            // that grows with the area beyond the section, capped at L. Example: M
                            // 1000, A 200, OSoppervlakte 1000, L 5000 and AFlos 600 give 1000 +
                            // 400 / 800.1 × 5000 ≈ 3499.7 before BS_FM.
                            if (AFlos < OSoppervlakte)
                            {
                                CalculationLog.Add("   A < OSoppervlakte");
                                if (lev > 0)
                                {
                                    QmftStof1.Stof = TotaalStof;
                                    QmftStof1.scenarioID = "26";
                                    QmftStof1.M = Math.Min(M + ((AFlos - A) / (OSoppervlakte + 0.1 - A) * L), L) * Constant.SGOC.BS_FM[Blussysteem, j];
                                    QmftStof1.Bluswatervolume = Constant.SGOC.BS_VB[Blussysteem, j];
                                    QmftStof1.V = QmftStof1.Bluswatervolume + QmftStof1.M / QmftStof1.Stof.Dichtheid;

                                    CalculationLog.LogMethodName("   Calculated Qmft1", QmftStof1);
                                    prest = prest - QmftStof1.F;
                                    CalculationLog.Add("   prest = " + prest);
                                }
                                if (lev1 > 0)
                                {
                                    QmftStof2.Stof = TotaalStof;
                                    QmftStof2.scenarioID = "26";
                                    QmftStof2.M = Math.Min(M + ((AFlos - A) / (OSoppervlakte + 0.1 - A) * L), L) * Constant.SGOC.BS_FM[Blussysteem, j];
                                    QmftStof2.Bluswatervolume = Constant.SGOC.BS_VB[Blussysteem, j];
                                    QmftStof2.V = QmftStof2.Bluswatervolume + QmftStof2.M / QmftStof2.Stof.Dichtheid;

                                    CalculationLog.LogMethodName("   Calculated QMFT2", QmftStof2);
                                    PrestDo = PrestDo - QmftStof2.F;
                                    CalculationLog.Add("   PrestDo = " + PrestDo);
                                }
                            }
                            else
                            {
                                // Fire area at least the building area (scenario 28): all of L
                                // burns, scaled by BS_FM.
                                CalculationLog.Add("   Volledige loodsbrand");
                                if (lev > 0)
                                {
                                    QmftStof1.Stof = TotaalStof;
                                    QmftStof1.scenarioID = "28";

                                    QmftStof1.M = L * Constant.SGOC.BS_FM[Blussysteem, j];
                                    QmftStof1.Bluswatervolume = Constant.SGOC.BS_VB[Blussysteem, j];
                                    QmftStof1.V = QmftStof1.Bluswatervolume + QmftStof1.M / QmftStof1.Stof.Dichtheid;

                                    CalculationLog.LogMethodName("   Calculated Qmft1", QmftStof1);
                                    prest = prest - QmftStof1.F;
                                    CalculationLog.Add("   prest = " + prest);
                                }
                                if (lev1 > 0)
                                {
                                    QmftStof2.Stof = TotaalStof;
                                    QmftStof2.scenarioID = "28";
                                    QmftStof2.M = L * Constant.SGOC.BS_FM[Blussysteem, j];
                                    QmftStof2.Bluswatervolume = Constant.SGOC.BS_VB[Blussysteem, j];
                                    QmftStof2.V = QmftStof2.Bluswatervolume + QmftStof2.M / QmftStof2.Stof.Dichtheid;

                                    CalculationLog.LogMethodName("   Calculated QMFT2", QmftStof2);
                                    PrestDo = PrestDo - QmftStof2.F;
                                    CalculationLog.Add("   PrestDo = " + PrestDo);
                                }
                            }

                        }
                        // One class can add up to two QMFTs, one per branch. Each reduced prest or
                        // PrestDo by its F above.
                        if (lev > 0)
                        {
                            RescQMFT.Add(QmftStof1);
                            CalculationLog.LogMethodName("   BrandScenarios result QMFT1: ", QmftStof1);
                        }
                        if (lev1 > 0)
                        {
                            RescQMFT.Add(QmftStof2);
                            CalculationLog.LogMethodName("   BrandScenarios result QMFT2: ", QmftStof2);
                        }
                    }
                }
            }

            Qmftwrk = null;
            return errorType;
        }



        /// <summary>
        /// Builds the chance as a product of factors starting at 1. Building type "2" with no doors
        /// uses KZB_BO alone. Otherwise a door factor (KZB_AD for automatic doors, else KZB_NAD) is
        /// multiplied by a hatch factor when smoke hatches are present. For installation codes 5, 8
        /// and 9 the hatch factor is 1 - KZB_AL or 1 - KZB_NAL. Property strings are compared with
        /// TAutomatisme member names.
        /// </summary>
        public double KansOpZuurstofBeperking()
        {
            CalculationLog.LogMethodName(this.data.naam.propertyValue);
            double kansOpZuurstofBeperking;

            kansOpZuurstofBeperking = 1;
            string EPK = ((StukgoedOpslagData)this.data).Typeloods.propertyStandardValue;
            string Deuren = ((StukgoedOpslagData)this.data).Deuren.propertyStandardValue;
            string RookLuiken = ((StukgoedOpslagData)this.data).Rookluiken.propertyStandardValue;
            string Blussysteem = ((StukgoedOpslagData)this.data).Blusinstallatie.propertyStandardValue;
            if ((EPK == "2")
                && (Deuren == TAutomatisme.NietAanwezig.ToString()))
            {
                kansOpZuurstofBeperking = kansOpZuurstofBeperking * Constant.SGOC.KZB_BO;
            }
            else
            {
                if (Deuren == TAutomatisme.ZijnAutomatisch.ToString())
                {
                    kansOpZuurstofBeperking = kansOpZuurstofBeperking * Constant.SGOC.KZB_AD;
                }
                else
                {
                    kansOpZuurstofBeperking = kansOpZuurstofBeperking * Constant.SGOC.KZB_NAD;
                }
                if (RookLuiken != TAutomatisme.NietAanwezig.ToString())
                {
                    if ((Blussysteem == "5")
                    || (Blussysteem == "8")
                    || (Blussysteem == "9"))
                        if (RookLuiken == TAutomatisme.ZijnAutomatisch.ToString())
                        {
                            kansOpZuurstofBeperking = kansOpZuurstofBeperking * (1 - Constant.SGOC.KZB_AL);
                        }
                        else
                        {
                            kansOpZuurstofBeperking = kansOpZuurstofBeperking * (1 - Constant.SGOC.KZB_NAL);
                        }
                    else
                        if (RookLuiken == TAutomatisme.ZijnAutomatisch.ToString())
                        {
                            kansOpZuurstofBeperking = kansOpZuurstofBeperking * Constant.SGOC.KZB_AL;
                        }
                        else
                        {
                            kansOpZuurstofBeperking = kansOpZuurstofBeperking * Constant.SGOC.KZB_NAL;
                        }
                }
            }
            CalculationLog.Add("    Kans op zuurstofbeperking = " + kansOpZuurstofBeperking);
            return kansOpZuurstofBeperking;
        }

        #endregion

        #endregion

        #region setters

        /// <summary>
        /// Rejects an area that does not exceed the summed section area; an equal area is rejected
        /// too. Sections load only when the list is still null, otherwise the loaded list is
        /// reused. Example: Value 500 with sections of 300 and 250 leaves −50, and the message
        /// reports Convert.ToInt64(550) + 1 = 551.
        /// </summary>
        public override void SetOppervlak(double Value)
        {
            double opzec = Value;

            //Checking if the surface area of the storage building is large enough for al the associated building cells
            if (this.subNodeList == null)
                GetSubNodes();
            for (int i = 0; i < this.subNodeList.Count; i++)
            {
                OpslagsectieNode units = this.subNodeList[i];

                opzec -= System.Convert.ToDouble(((OpslagsectieData)units.data).Oppervlak.propertyStandardValue);

            }

            if (opzec <= 0)
            {
                throw new Exception("Het oppervlak van de opslagloods is kleiner of gelijk aan het gesommeerde oppervlak van de secties!." + ('\r')  + 
                    "Het totale grondoppervlak van de secties bedraagt: " + ((Convert.ToInt64(Value - opzec) + 1).ToString()) + " m?");
            }


            base.SetOppervlak(Value);
        }

        #endregion

        #region Bind Data
        /// <summary>
        /// Copies settings from an old project node. Building type, installation and
        /// afsluiterDoorstromen go through converter methods; area, volume, doors and smoke hatches
        /// are copied by SetPropertyValue using the old property names.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            StukgoedOpslagData bind = (StukgoedOpslagData)this.data;

            bind.Typeloods.propertyValue = GetTypeLoodsProperty(GetPropertyValueByName(old, "typeLoods"));
            this.SetPropertyValue(bind.Oppervlak, old, "Oppervlak", "SurfaceArea");
            this.SetPropertyValue(bind.bergendVolume, old, "bergendvolume", "Volume");

            bind.afsluiterDoorstromen.propertyValue = GetAfsluiterProperty(GetPropertyValueByName(old, "doorstroomafsluiter"));
            bind.Blusinstallatie.propertyValue = GetBlusInstallatieProperty(GetPropertyValueByName(old, "blusinstallatie"));
            this.SetPropertyValue(bind.Deuren, old, "deuren");
            this.SetPropertyValue(bind.Rookluiken, old, "rookLuiken");
        }
        #endregion


    }
}
