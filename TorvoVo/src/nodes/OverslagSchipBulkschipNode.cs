/*
 * Models a bulk-cargo ship transfer point as a diagram node. It turns its substance table into
 * release scenarios and forwards each one to the units attached to its three ports. RekenMR drives
 * a run: GetAllStofs rebuilds the substance register, and BerekenBasisscenarios adds collision and
 * connection-failure scenarios for each substance, plus overfill when loading. Each scenario is
 * then weighted by the fractions po, pb and pd and passed on by BerekenOntwikkelingen.
 * AantalOverslagen and Overslagduur are set per substance before the scenario methods read them,
 * and po, pb and pd must be set before BerekenOntwikkelingen runs, so the order of calls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TorvoVo.DataModel;
using TorvoVo.Database;
using TorvoVo.Resources;
using Northwoods.Go;
using TorvoVo.Utility;

namespace TorvoVo.nodes
{
    [Serializable()]
    public class OverslagSchipBulkschipNode : OverslagNode
    {
        /// <summary>
        /// Share of a scenario's frequency sent through port 0, the overstromen route, to the unit
        /// from GetNextAttachedUnit(0); RekenMR sets it per scenario.
        /// </summary>
        double po;
        /// <summary>
        /// Share sent through port 1, the bufferen route.
        /// </summary>
        double pb;
        /// <summary>
        /// Share sent through port 2, the doorstromen route; for every scenario ID handled in
        /// RekenMR, po + pb + pd equals 1.
        /// </summary>
        double pd;

        public OverslagSchipBulkschipNode()
            : base()
        {
            // Ports must hold at least three entries when the port setup below runs, because it
            // reads indices 0 to 2.
            Initialize(null, "MR_OVERSLAGSCHIP", "", GeneralForm.Node_TransferShipBulkcargo, 0, 3);
            data = new OverslagSchipBulkschipData();
            data.naam.propertyValue = GeneralForm.Node_TransferShipBulkcargo;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_TransferShipBulkcargo;

            #region Portjes
            // Port order is fixed: 0 overstromen, 1 bufferen, 2 doorstromen. BerekenOntwikkelingen
            // relies on the same indices when it calls GetNextAttachedUnit and AppendPathSuccess.
            var NP = this.Ports.ElementAt(0) as GoGeneralNodePort;
            PortsUtl.setOverstromenPort(NP, true);

            NP = (this.Ports.ElementAt(1) as GoGeneralNodePort);
            PortsUtl.setBufferenPort(NP, true);

            NP = (this.Ports.ElementAt(2) as GoGeneralNodePort);
            PortsUtl.setDoorstromenPort(NP, true);

            SetPortSN(true, true, true);
            #endregion
        }

        /// <summary>
        /// Checks each required input and records every missing one through
        /// Calculation.AddPropertyError as "name:property". It keeps going after a failure, so one
        /// pass reports all errors, not just the first.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            var result = true;
            var fieldName = "";

            if (!base.isAllFieldsFilledByUser())
                result = false;

            var data1 = (data as OverslagSchipBulkschipData);

            #region stoffen
            // Row 0 of the substance table holds the unit names (see GetAllStofs), so a table with
            // fewer than two rows has no substance entered; a null table fails as well.
            if (data1.StoffenSubData == null || data1.StoffenSubData.Rows.Count < 2)
            {
                result = false;
                fieldName = string.Format("{0}:{1}", data.naam.propertyValue, data1.Stoffen.propertyName);
                Calculation.AddPropertyError(fieldName);
            }
            #endregion

            #region SpecifiekeEigenschappen
            //Specifieke eigenschappen
            if (data1.Typeoverslagverbinding.propertyValue == TTypeVerbinding.tvNietingevuld.ToString())
            {
                // RekenMR and FalenOverslagverbinding only act on tvlaadarm and tvlaadslang, so an
                // unfilled connection type is rejected here.
                result = false;
                fieldName = string.Format("{0}:{1}", data.naam.propertyValue, data1.Typeoverslagverbinding.propertyName);
                Calculation.AddPropertyError(fieldName);
            }
            #endregion

            return result;
        }

        public override void GetAllStofs()
        {
            // A new register is created on each call, so repeated calculations do not pile up
            // substances from earlier runs.
            StofRegister = new Tstofregister();

            var tempData = (data as OverslagSchipBulkschipData);

            DataModel.TStofstroomosschipbulk stof = null;
            List<Components> Components = DataProvider.Components.ToList();

            Database.Components tempComponent = null;

            string[] subCols = null;
            if (tempData.StoffenSubData.Rows.Count > 0)
            {
                // Row 0's extraInfo holds ';'-separated unit names for columns 3, 4 and 5, in that
                // order; they convert each entered value to its standard unit.
                subCols = tempData.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(';');
            }
            // Substance rows start at index 1. With zero or one row the loop body never runs, so
            // subCols is never read while null.
            for (int i = 1; i < tempData.StoffenSubData.Rows.Count; i++)
            {
                DataRow dr = tempData.StoffenSubData.Rows[i];

                stof = new TStofstroomosschipbulk();
                stof.stof = new DataModel.TStof();
                // "Laden" becomes Ja, "Lossen" becomes Nee and any other text becomes ni; only Ja
                // later adds the overfill scenario.
                stof.Laden = (dr["col02"].ToString() == "Laden" ? DataModel.TJaNee.Ja.ToString() : (dr["col02"].ToString() == "Lossen" ? DataModel.TJaNee.Nee.ToString() : DataModel.TJaNee.ni.ToString()));
                stof.Doorzet = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col03"].ToString()), subCols[0]);
                stof.MperO = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col04"].ToString()), subCols[1]);
                stof.tijdfractie = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col05"].ToString()), subCols[2]);

                // col01 names the component, and its database record is bound onto stof.stof.
                tempComponent = FindComponent(Components, dr["col01"].ToString());
                BindStofFromDB(stof.stof, tempComponent);

                StofRegister.Add(stof);
            }
        }

        public override int RekenMR()
        {
            #region Calculation Progress
            // Progress goes out as 1 here and 100 at the end under this node's name, with no steps
            // in between.
            CalculationLog.LogMethodName(data.naam.propertyValue);
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 1));
            #endregion

            // Must run before BerekenBasisscenarios, which iterates StofRegister.
            GetAllStofs();

            int res = 0;

            QMFT baseQMFT, resultQMFT;
            List<QMFT> unitOwnDeviations = new List<QMFT>();

            // The base QMFT carries only riskUnitID; each scenario method copies it and fills in
            // scenarioID, F, M, V and T.
            baseQMFT = new QMFT();
            baseQMFT.riskUnitID = data.id;
            CalculationLog.LogMethodName("Now about to start BerekenBasisScenarios...");
            res = BerekenBasisscenarios(ref unitOwnDeviations, baseQMFT);

            // The type is parsed case-insensitively from the standard value, and an unknown name
            // makes Enum.Parse throw. Only the arm and hose branches exist below, so any other
            // parsed type forwards no scenario at all.
            TTypeVerbinding TypeOverslagverbinding = (TTypeVerbinding)Enum.Parse(typeof(TTypeVerbinding), (data as OverslagSchipBulkschipData).Typeoverslagverbinding.propertyStandardValue, true);
            int nstof = 0;

            switch (TypeOverslagverbinding)
            {
                case TTypeVerbinding.tvlaadarm:
                    CalculationLog.LogMethodName("TypeVerbinding: LaadARM");
                    // Walks backwards so that RemoveAt(i) never shifts an entry still to be
                    // handled.
                    for (int i = unitOwnDeviations.Count - 1; i >= 0; i--)
                    {
                        resultQMFT = unitOwnDeviations[i];
                        nstof = 0;
                        // An empty scenarioID leaves nstof at 0, which matches no case.
                        if (!string.IsNullOrEmpty(resultQMFT.scenarioID))
                        { nstof = Convert.ToInt32(resultQMFT.scenarioID); }
                        // Scenarios 7 (breakage) and 9 (leak) keep 1 − frac in po and split frac
                        // evenly over pb and pd; for example, frac 0.2 gives po 0.8, pb 0.1 and pd
                        // 0.1. Scenarios 30 and 8 (collision, small and large hole) send
                        // everything to pd, and 10 (overfill) sends everything to pb. Any other ID
                        // leaves po, pb and pd as they were set for the previous scenario.
                        switch (nstof)
                        {
                            case 7:
                                po = 1 - Constant.TSBC.fracLozingOpSchipBreukArm;
                                pb = 0.5 * Constant.TSBC.fracLozingOpSchipBreukArm;
                                pd = 0.5 * Constant.TSBC.fracLozingOpSchipBreukArm;
                                CalculationLog.LogMethodName("Overslag schip Falen verbinding: po = " + po.ToString() + "; pb = " + pb.ToString() + "; pd = " + pd.ToString());
                                break;
                            case 9:
                                po = 1 - Constant.TSBC.fracLozingOpSchipLekArm;
                                pb = 0.5 * Constant.TSBC.fracLozingOpSchipLekArm;
                                pd = 0.5 * Constant.TSBC.fracLozingOpSchipLekArm;
                                CalculationLog.LogMethodName("Overslag schip Lekkage verbinding: po = " + po.ToString() + "; pb = " + pb.ToString() + "; pd = " + pd.ToString());
                                break;
                            case 30:
                            
                            case 8:
                            
                                po = 0.0;
                                pb = 0.0;
                                pd = 1.0;
                                CalculationLog.LogMethodName("Overslag schip Aanvaring gemeerd schip: po = " + po.ToString() + "; pb = " + pb.ToString() + "; pd = " + pd.ToString());
                                break;
                            case 10:
                                po = 0.0;
                                pb = 1.0;
                                pd = 0.0;
                                CalculationLog.LogMethodName("Overslag schip Overvullen scheepstank: po = " + po.ToString() + "; pb = " + pb.ToString() + "; pd = " + pd.ToString());
                                break;
                        }
                        // Must follow the switch, because BerekenOntwikkelingen reads the po, pb
                        // and pd just set.
                        BerekenOntwikkelingen(resultQMFT);
                        unitOwnDeviations.RemoveAt(i);
                    }
                    break;

                case TTypeVerbinding.tvlaadslang:
                    CalculationLog.LogMethodName("TypeVerbinding: LaadSLANG");
                    // Same procedure as the arm branch, but with the hose fractions for breakage
                    // and leak.
                    for (int i = unitOwnDeviations.Count - 1; i >= 0; i--)
                    {
                        resultQMFT = unitOwnDeviations[i];
                        nstof = 0;
                        if (!string.IsNullOrEmpty(resultQMFT.scenarioID))
                        { nstof = Convert.ToInt32(resultQMFT.scenarioID); }
                        switch (nstof)
                        {
                            case 7:
                                po = 1 - Constant.TSBC.fracLozingOpSchipBreukSlang;
                                pb = 0.5 * Constant.TSBC.fracLozingOpSchipBreukSlang;
                                pd = 0.5 * Constant.TSBC.fracLozingOpSchipBreukSlang;
                                CalculationLog.LogMethodName("Overslag schip Falen verbinding: po = " + po.ToString() + "; pb = " + pb.ToString() + "; pd = " + pd.ToString());
                                break;
                            case 9:
                                po = 1 - Constant.TSBC.fracLozingOpSchipLekSlang;
                                pb = 0.5 * Constant.TSBC.fracLozingOpSchipLekSlang;
                                pd = 0.5 * Constant.TSBC.fracLozingOpSchipLekSlang;
                                CalculationLog.LogMethodName("Overslag schip Lekkage verbinding: po = " + po.ToString() + "; pb = " + pb.ToString() + "; pd = " + pd.ToString());
                                break;
                            case 30:
                            
                            case 8:
                            
                                po = 0.0;
                                pb = 0.0;
                                pd = 1.0;
                                CalculationLog.LogMethodName("Overslag schip Aanvaring gemeerd schip: po = " + po.ToString() + "; pb = " + pb.ToString() + "; pd = " + pd.ToString());
                                break;
                            case 10:
                                po = 0.0;
                                pb = 1.0;
                                pd = 0.0;
                                CalculationLog.LogMethodName("Overslag schip Overvullen scheepstank: po = " + po.ToString() + "; pb = " + pb.ToString() + "; pd = " + pd.ToString());
                                break;
                        }
                        BerekenOntwikkelingen(resultQMFT);
                        unitOwnDeviations.RemoveAt(i);
                    }
                    break;
            }

            unitOwnDeviations = null;
            baseQMFT = null;

            #region Calculation Progress
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 100));
            #endregion

            return res;
        }

        public override int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            #region Local Declares
            int result = 0;
            QMFT LocalQMFT;
            int i;
            double q;
            TStofstRoomData Osstofstroom;
            #endregion
            // Pump flow depends only on the connection diameter, so one value serves every
            // substance.
            q = Pompflow(Convert.ToSingle((data as OverslagSchipBulkschipData).Diameteroverslagverbinding.propertyStandardValue));
            
            CalculationLog.LogMethodName("   pompflow q = " + q.ToString());
            
            // reset QMFT uit de knoop
            LocalQMFT = BasisQMFT.Copy();
            // LocalQMFT is copied once and reused. Each scenario method takes its own Copy before
            // filling values, so across substances only ss changes on it.
            for (i = 0; i <= this.StofRegister.Count - 1; i++)
            {
                Osstofstroom = (TStofstRoomData)this.StofRegister[i];
                CalculationLog.LogMethodName("   Doorzet = " + Osstofstroom.Doorzet.ToString());
                CalculationLog.LogMethodName("   Massa per overslag = " + Osstofstroom.MperO.ToString());

                // Number of transfers, e.g. a throughput of 1000 at 250 per transfer gives 4; a
                // zero MperO gives infinity or NaN under double division.
                AantalOverslagen = Osstofstroom.Doorzet / Osstofstroom.MperO;
                CalculationLog.LogMethodName("   AantalOverslagen = " + AantalOverslagen.ToString());

                // Total transfer time is throughput over the mass flow q × density, e.g. 1,000,000
                // / (0.1 × 1000) = 10,000.
                Overslagduur = Osstofstroom.Doorzet / (q * Osstofstroom.stof.Dichtheid);
                CalculationLog.LogMethodName("   Stof dichtheid = " + Osstofstroom.stof.Dichtheid.ToString());
                CalculationLog.LogMethodName("   Overslagduur = Doorzet/ (q * Dichtheid)" + Overslagduur.ToString());

                // ss, AantalOverslagen and Overslagduur are all read by the scenario methods
                // below, so they are set before those calls.
                LocalQMFT.ss = Osstofstroom;
                // Each scenario call shown returns 0, and result keeps only the value of the last
                // call.
                result = AanvaringGemeerdSchip(ref RescQMFT, LocalQMFT);
                // basisscenario: falen verbinding
                result = FalenOverslagverbinding(ref RescQMFT, LocalQMFT);
                // Overfill is only modelled for substances being loaded.
                if ((Osstofstroom as TStofstroomoverslag).Laden == TJaNee.Ja.ToString())
                {
                    result = Overvullen(ref RescQMFT, LocalQMFT);
                }
            }
            LocalQMFT = null;
            return result;
        }

        public int AanvaringGemeerdSchip(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);

            #region Local Declares
            int result;
            double agsf;
            QMFT LocalQMFT;
            #endregion

            result = 0;

            //Gebruik Kleine gatgrootte
            LocalQMFT = BasisQMFT.Copy();
            // The small hole gets ID 30 and the large hole ID 8; RekenMR sends both entirely to
            // pd.
            LocalQMFT.scenarioID = 30.ToString();

            // Base collision frequency scales with shipping intensity, number of transfers and the
            // substance's time fraction, divided by secondsperhour. agsfklein and agsfgroot then
            // split it over the two hole sizes.
            agsf = Constant.TSBC.agsfinit * Convert.ToDouble((data as OverslagSchipBulkschipData).Scheepvaartintensiteit.propertyStandardValue) * AantalOverslagen * LocalQMFT.ss.tijdfractie / Constant.secondsperhour;

            LocalQMFT.F = agsf * Constant.TSBC.agsfklein;
            // Released volume is a fixed constant for each hole size, and mass is that volume
            // times density; neither depends on pump flow.
            LocalQMFT.M = Constant.TSBC.agsvklein * LocalQMFT.Stof.Dichtheid;
            LocalQMFT.V = Constant.TSBC.agsvklein;
            LocalQMFT.T = Constant.TSBC.agstklein;
            RescQMFT.Add(LocalQMFT);
            CalculationLog.LogMethodName("   Aanvaring gemeerd schip KLEIN gat Resulting QMFT: ", LocalQMFT);

            //Gebruik Grote gatgrootte
            LocalQMFT = BasisQMFT.Copy();
            LocalQMFT.F = agsf * Constant.TSBC.agsfgroot;
            LocalQMFT.scenarioID = 8.ToString();
            LocalQMFT.M = Constant.TSBC.agsvgroot * LocalQMFT.Stof.Dichtheid;
            LocalQMFT.V = Constant.TSBC.agsvgroot;
            LocalQMFT.T = Constant.TSBC.agstgroot;
            RescQMFT.Add(LocalQMFT);
            CalculationLog.LogMethodName("   Aanvaring gemeerd schip GROOT gat Resulting QMFT: ", LocalQMFT);

            return result;
        }

        public int FalenOverslagverbinding(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);

            #region Local Declares
            int result;
            QMFT LocalQMFT;
            double q;
            #endregion

            result = 0;

            // Recomputes the same pump flow as BerekenBasisscenarios, since q is not kept between
            // the two methods.
            q = Pompflow(Convert.ToSingle((data as OverslagSchipBulkschipData).Diameteroverslagverbinding.propertyStandardValue));
            CalculationLog.LogMethodName("   Falen overslagverbinding pompflow q= " + q.ToString());
            //Breukvoeg

            LocalQMFT = BasisQMFT.Copy();
            // Breakage is scenario 7 here, and the leak entry below is scenario 9.
            LocalQMFT.scenarioID = 7.ToString();
            
            TTypeVerbinding TypeOverslagverbinding = (TTypeVerbinding)Enum.Parse(typeof(TTypeVerbinding), (data as OverslagSchipBulkschipData).Typeoverslagverbinding.propertyStandardValue, true);
            // A type that is neither arm nor hose leaves F and T as copied from the base QMFT.
            switch (TypeOverslagverbinding)
            {
                case TTypeVerbinding.tvlaadarm:

                    CalculationLog.LogMethodName("LaadARM");
                    // With the questionnaire active, Questionnaire.GetFrequency derives the
                    // frequency from the table; otherwise element [1,1] of the table is used
                    // directly.
                    if (Calculation.CalculationWithQuestionnaire)
                    { LocalQMFT.F = Questionnaire.GetFrequency(Constant.TSBC.freqBreukArm); }
                    else
                    { LocalQMFT.F = Constant.TSBC.freqBreukArm[1, 1]; }
                    LocalQMFT.T = Constant.TSBC.tUitBreukArm;
                    break;
                case TTypeVerbinding.tvlaadslang:

                    CalculationLog.LogMethodName("LaadSLANG");
                    if (Calculation.CalculationWithQuestionnaire)
                    { LocalQMFT.F = Questionnaire.GetFrequency(Constant.TSBC.freqBreukSlang); }
                    else
                    { LocalQMFT.F = Constant.TSBC.freqBreukSlang[1, 1]; }
                    LocalQMFT.T = Constant.TSBC.tUitBreukSlang;
                    break;
            }

            // Scales the frequency by the transfer time in hours; for example, with Overslagduur
            // 7200 and secondsperhour 3600, F doubles.
            LocalQMFT.F = LocalQMFT.F * Overslagduur / Constant.secondsperhour;
            // Outflow runs at full pump flow for the outflow time, and mass is that volume times
            // density.
            LocalQMFT.V = q * LocalQMFT.T;
            LocalQMFT.M = LocalQMFT.V * LocalQMFT.Stof.Dichtheid;

            CalculationLog.LogMethodName("   Falen overslagverbinding Resulting QMFT: ", LocalQMFT);

            RescQMFT.Add(LocalQMFT);

            LocalQMFT = BasisQMFT.Copy();
            LocalQMFT.scenarioID = 9.ToString();
            switch (TypeOverslagverbinding)
            {
                case TTypeVerbinding.tvlaadarm:

                    CalculationLog.LogMethodName("LaadARM");
                    if (Calculation.CalculationWithQuestionnaire)
                    { LocalQMFT.F = Questionnaire.GetFrequency(Constant.TSBC.freqLekArm); }
                    else
                    { LocalQMFT.F = Constant.TSBC.freqLekArm[1, 1]; }
                    LocalQMFT.T = Constant.TSBC.tUitLekArm;
                    break;
                case TTypeVerbinding.tvlaadslang:

                    CalculationLog.LogMethodName("LaadSLANG");
                    if (Calculation.CalculationWithQuestionnaire)
                    { LocalQMFT.F = Questionnaire.GetFrequency(Constant.TSBC.freqLekSlang); }
                    else
                    { LocalQMFT.F = Constant.TSBC.freqLekSlang[1, 1]; }
                    LocalQMFT.T = Constant.TSBC.tUitLekSlang;
                    break;
                    
            }
            LocalQMFT.F = LocalQMFT.F * Overslagduur / Constant.secondsperhour;

            // Leak flow scales with the square of the diameter ratio, so the default ratio of 0.1
            // gives q × 0.01. q is changed only after the breakage entry was added, so breakage
            // still uses the full flow.
            q = q * Math.Pow((float)Constant.GetConstant("Lek2DiameterVerhouding", 0.1f), 2);
            CalculationLog.LogMethodName("   Falen overslagverbinding q = " + q.ToString());

            LocalQMFT.V = LocalQMFT.T * q;
            LocalQMFT.M = LocalQMFT.V * LocalQMFT.Stof.Dichtheid;

            RescQMFT.Add(LocalQMFT);

            CalculationLog.LogMethodName("   Lekkage overslagverbinding Resulting QMFT ", LocalQMFT);

            return result;
        }

        public override int Overvullen(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);

            #region Local Declares
            int result;
            double q;
            QMFT LocalQMFT;
            #endregion

            result = 0;

            q = Pompflow(Convert.ToSingle((data as OverslagSchipBulkschipData).Diameteroverslagverbinding.propertyStandardValue));

            LocalQMFT = BasisQMFT.Copy();
            LocalQMFT.scenarioID = 10.ToString();
            
            // The flow term is q × fr_laden × tijdfractie, capped at the cargo-tank volume
            // OSchip_V_Ladingtank.
            double Qv = Math.Min(q * Constant.OSchip_fr_laden * LocalQMFT.ss.tijdfractie, Constant.OSchip_V_Ladingtank);
            CalculationLog.LogMethodName("   Overvullen Qv = " + Qv.ToString());

            // Couplings per moored ship is mass per transfer over Qv × density × fr_laden ×
            // tijdfractie, raised to at least 1; for example, 100 / (2 × 1000 × 0.5 × 0.5) = 0.2
            // becomes 1.
            double aantalKoppelingenPerAangemeerdSchip = LocalQMFT.ss.MperO / (Qv * LocalQMFT.Stof.Dichtheid * Constant.OSchip_fr_laden * LocalQMFT.ss.tijdfractie);
            aantalKoppelingenPerAangemeerdSchip = Math.Max(1, aantalKoppelingenPerAangemeerdSchip);
            CalculationLog.LogMethodName("   Overvullen aantal koppelingen per aangemeerd schip = " + aantalKoppelingenPerAangemeerdSchip.ToString());
            //aantal frequenties 

            if (Calculation.CalculationWithQuestionnaire)
            { LocalQMFT.F = AantalOverslagen * aantalKoppelingenPerAangemeerdSchip * Questionnaire.GetFrequency(Constant.TSBC.freqOvervullen); }
            else
            { LocalQMFT.F = AantalOverslagen * aantalKoppelingenPerAangemeerdSchip * Constant.TSBC.freqOvervullen[1, 1]; }

            // Outflow time is a fixed constant, while the frequency set above scales with
            // AantalOverslagen and the coupling count.
            LocalQMFT.T = Constant.TSBC.tUitOvervullen;

            // Volume uses the full pump flow q, not the capped Qv.
            LocalQMFT.V = LocalQMFT.T * q;
            LocalQMFT.M = LocalQMFT.V * LocalQMFT.Stof.Dichtheid;

            RescQMFT.Add(LocalQMFT);

            CalculationLog.LogMethodName("   Overvullen Resulting QMFT: ", LocalQMFT);

            return result;
        }

        public override int BerekenOntwikkelingen(QMFT QMFTIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            #region Local Declares
            int res;
            object PlatformNode;
            object kadeNode;
            object vaarwegNode;
            QMFT TempQMFT;
            #endregion

            res = 0;

            // Each port index maps to a neighbour: 2 is the kade unit that receives pd, 1 the
            // platform that receives pb, and 0 the vaarweg that receives po.
            kadeNode = GetNextAttachedUnit(2);
            PlatformNode = GetNextAttachedUnit(1);
            vaarwegNode = GetNextAttachedUnit(0);

            #region =============== Doorstromen
            // A branch runs only if its fraction exceeds 1e-20 and a unit is attached. It scales a
            // fresh copy's F by that fraction, so when all three branches run the forwarded
            // frequencies add up to the incoming F. A copy whose F, V, M or T is not positive is
            // dropped.
            if (pd > 0.00000000000000000001 && kadeNode != null)
            {
                TempQMFT = QMFTIn.Copy();
                TempQMFT.F = (TempQMFT.F * pd);
                //Controle ROC
                if (TempQMFT.F > 0 & TempQMFT.V > 0 & TempQMFT.M > 0 & TempQMFT.T > 0)
                {
                    //Controle foutie in het pad
                    if (!TempQMFT.AppendPathSuccess(2, (kadeNode as APUNode).data.id))
                    {
                        // A failed path append returns 7 at once, so any later branches are not
                        // forwarded for this scenario.
                        return 7;
                    }
                    CalculationLog.LogMethodName("   Doorstromen QMFT: ", TempQMFT);
                    // Proteus units carry the scenario further with their own
                    // BerekenOntwikkelingen, and water system units end it with BerekenEffecten;
                    // any other type gets nothing.
                    if (InheritsFrom(kadeNode.GetType(), typeof(ProteusUnitNode)))
                    { (kadeNode as ProteusUnitNode).BerekenOntwikkelingen(TempQMFT); }
                    else
                        if (InheritsFrom(kadeNode.GetType(), typeof(WaterSystemUnitNode)))
                    { (kadeNode as WaterSystemUnitNode).BerekenEffecten(TempQMFT); }
                }
                else
                { TempQMFT = null; }
            }
            #endregion

            // res stays 0 unless a path check returns 7 early.
            res = 0;

            #region =============== Bufferen
            // Same steps as the doorstromen branch, using pb and port 1.
            if (pb > 0.00000000000000000001 && PlatformNode != null)
            {
                TempQMFT = QMFTIn.Copy();
                TempQMFT.F = TempQMFT.F * pb;
                //Controle ROC
                if (TempQMFT.F > 0 & TempQMFT.V > 0 & TempQMFT.M > 0 & TempQMFT.T > 0)
                {
                    //Controle foutie in het pad
                    if (!TempQMFT.AppendPathSuccess(1, (PlatformNode as APUNode).data.id))
                    {
                        return 7;
                    }
                    CalculationLog.LogMethodName("   Bufferen QMFT: ", TempQMFT);
                    if (InheritsFrom(PlatformNode.GetType(), typeof(ProteusUnitNode)))
                    { (PlatformNode as ProteusUnitNode).BerekenOntwikkelingen(TempQMFT); }
                    else
                        if (InheritsFrom(PlatformNode.GetType(), typeof(WaterSystemUnitNode)))
                    { (PlatformNode as WaterSystemUnitNode).BerekenEffecten(TempQMFT); }
                }
                else
                { TempQMFT = null; }
            }
            #endregion

            res = 0;

            #region Overstromen =============== Overstromen
            // Same steps again, using po and port 0.
            if (po > 0.00000000000000000001 && vaarwegNode != null)
            {
                TempQMFT = QMFTIn.Copy();
                TempQMFT.F = TempQMFT.F * po;
                //Controle ROC
                if (TempQMFT.F > 0 & TempQMFT.V > 0 & TempQMFT.M > 0 & TempQMFT.T > 0)
                {
                    //Controle foutie in het pad
                    if (!TempQMFT.AppendPathSuccess(0, (vaarwegNode as APUNode).data.id))
                    {
                        return 7;
                    }
                    CalculationLog.LogMethodName("   Overstromen QMFT: ", TempQMFT);
                    if (InheritsFrom(vaarwegNode.GetType(), typeof(ProteusUnitNode)))
                    { (vaarwegNode as ProteusUnitNode).BerekenOntwikkelingen(TempQMFT); }
                    else
                        if (InheritsFrom(vaarwegNode.GetType(), typeof(WaterSystemUnitNode)))
                    { (vaarwegNode as WaterSystemUnitNode).BerekenEffecten(TempQMFT); }
                }
                else
                { TempQMFT = null; }
            }
            #endregion

            QMFTIn = null;
            return res;
        }

        /// <summary>
        /// Copies an older project's values by their old property names, passing "Length" for the
        /// diameter and "Frequency" for the shipping intensity.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            OverslagSchipBulkschipData d = (data as OverslagSchipBulkschipData);
            SetPropertyValue(d.Typeoverslagverbinding, old, "TypeVerbinding");
            SetPropertyValue(d.Diameteroverslagverbinding, old, "DiameterOverslagVerbinding", "Length");
            SetPropertyValue(d.Scheepvaartintensiteit, old, "ScheepvaartIntensiteit", "Frequency");
        }

        /// <summary>
        /// Only refreshes the displayed count; isAllFieldsFilledByUser checks the table's row
        /// count, not this property.
        /// </summary>
        public override void UpdateStofCount()
        {
            (data as OverslagSchipBulkschipData).Stoffen.propertyValue = GetStofCount();
        }
    }
}
