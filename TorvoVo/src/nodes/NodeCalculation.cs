/*
 * Static calculations for a spill as it passes through pipes and a treatment plant. LekInLeiding
 * and Breuk turn an incoming QMFT into a leak or rupture scenario with frequency F, volume V and
 * mass M, and each adds the volume held in the enclosed pipe length. For the plant, the
 * CreateQmftFor methods test bacterial inhibition, oxygen-demand overload and sludge pollution;
 * each returns a modified copy when its effect applies and null otherwise.
 * UpdateQmftForNextUnitWhenRWZIFails and calculateResultingQMFTDueToInhibition instead overwrite a
 * QMFT in place with the plant's untreated load over a 7- or 21-day recovery period. Every
 * calculated substance is created with Kenmerk akCalc and appended to the caller's fUsedStoffen
 * list, and each step writes its numbers to CalculationLog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoVo.DataModel;
using TorvoVo;
using TorvoVo.Database;
using TorvoVo.Utils;
using TorvoVo.DataUtils;
using TorvoVo.Utility;

namespace TorvoVo.nodes
{

    static public class NodeCalculation
    {
        public static QMFT LekInLeiding(double lengteLeiding, double lengteInsluitSysteem, QMFT QmftIn)
        {
            // F, V, M and scenarioID are set on the copy, so QmftIn's own values for these fields
            // are left as they were.
            QMFT QmftWrk = null;
            QmftWrk = QmftIn.Copy();

            double F0 = 0.0;  //Baseline failure frequency per meter

            // The capped hole size from GatGrootte sets the baseline frequency per meter, F0 =
            // 10^-(sngCFactor1 * hole * 1000 + sngCFactor2); an exponent that comes to 6 gives F0
            // = 1e-6.
            F0 = Math.Pow(10, -(Constant.ITC.sngCFactor1 * NodeCalculation.GatGrootte(QmftIn) * 1000 + Constant.ITC.sngCFactor2));

            CalculationLog.LogMethodName("F0 = " + F0.ToString());

            // The continuous-failure factor comes from the questionnaire when that mode is on, and
            // otherwise from element [1,1] of the freqContinueFalen table. In both cases F grows
            // linearly with pipe length and Frtransdag.
            if (Calculation.CalculationWithQuestionnaire)
                QmftWrk.F = lengteLeiding * F0 * QmftIn.ss.Frtransdag * Questionnaire.GetFrequency(Constant.ITC.freqContinueFalen);
            else
                QmftWrk.F = lengteLeiding * F0 * QmftIn.ss.Frtransdag * Constant.ITC.freqContinueFalen[1, 1];

            CalculationLog.LogMethodName("GatGrootte = " + GatGrootte(QmftIn).ToString());
            // The outflow is the duration T times the pump flow through the hole, so the capped
            // hole size, not the pipe diameter, limits the leaked volume.
            QmftWrk.V = QmftIn.T * Pompflow(GatGrootte(QmftIn));

            //Nett volume resulting from Lek
            CalculationLog.LogMethodName("Nett volume resulting from Lek = " + QmftWrk.V.ToString());

            // add enclosed volume spill
            QmftWrk.V = QmftWrk.V + EnclosedVolumeSpill(lengteInsluitSysteem, QmftIn);

            //Resulting spill volume due to failure
            QmftWrk.M = QmftWrk.V * QmftIn.Stof.Dichtheid;

            // Scenario id 33 marks a leak, against 32 for a rupture in Breuk. M above is the total
            // of outflow and enclosed volume times the substance density.
            QmftWrk.scenarioID = 33.ToString();
            CalculationLog.LogMethodName("   Lek Resulting QMFT: ", QmftWrk);

            return QmftWrk;
        }
        /// <summary>
        /// The hole size is rdlb times the fill ratio vullingsGraad, capped at mgg. For example, a
        /// product of 0.08 against a cap of 0.05 returns 0.05.
        /// </summary>
        public static double GatGrootte(QMFT QmftIn)
        {
            // gatgrootte=beperkt tot max MGG
            return Convert.ToDouble(Math.Min(Constant.ITC.rdlb * QmftIn.ss.vullingsGraad, Constant.ITC.mgg));
        }



        /// <summary>
        /// The flow is 4.8 times the circular area of the given diameter, 4.8 * d² * π/4. For d =
        /// 0.1 this gives 4.8 * 0.00785 ≈ 0.0377.
        /// </summary>
        public static double Pompflow(double diameter)
        {
            //[m^3/h]
            CalculationLog.LogMethodName("Pompflow = " + (4.8f * diameter * diameter * Math.PI / 4.0).ToString());
            return 4.8f * diameter * diameter * Math.PI / 4;  //[m^3/h]
        }
        /// <summary>
        /// Computes the volume in the enclosed length, with vullingsGraad treated as the diameter
        /// of a full circular section: length * d² * π/4. Example: 100 with d = 0.5 gives 100 *
        /// 0.25 * 0.785 ≈ 19.6.
        /// </summary>
        public static double EnclosedVolumeSpill(double lengteInsluitSysteem, QMFT QmftIn)
        {
            double EnclosedVolumeSpill = 0;
            double rLengteInsluitSysteem = 0;

            rLengteInsluitSysteem = lengteInsluitSysteem;
            // The ratio passes through float before use, so it carries only single precision.
            double ratio = (float)QmftIn.ss.vullingsGraad;

            EnclosedVolumeSpill = rLengteInsluitSysteem * ratio * ratio * Math.PI / 4;

            CalculationLog.LogMethodName("Enclosed volume spill (will be added to Nett volume)) = " + EnclosedVolumeSpill.ToString());
            return EnclosedVolumeSpill;
        }
        /// <summary>
        /// Uses the same formula as the public overload, but reads the enclosed length from the
        /// LeidingData property's standard value; Breuk calls this overload.
        /// </summary>
        private static double EnclosedVolumeSpill(QMFT QmftIn, LeidingData LeidingData)
        {
            double EnclosedVolumeSpill = 0;
            double rLengteInsluitSysteem = Convert.ToDouble(LeidingData.Lengte_Insluitsysteem.propertyStandardValue);
            double ratio = (float)QmftIn.ss.vullingsGraad;

            EnclosedVolumeSpill = rLengteInsluitSysteem * ratio * ratio * Math.PI / 4;

            CalculationLog.LogMethodName("Enclosed volume spill (will be added to Nett volume)) = " + EnclosedVolumeSpill.ToString());
            return EnclosedVolumeSpill;
        }
        
        /// <summary>
        /// Works like LekInLeiding, with three differences. The frequency exponent uses
        /// sngIFactor1/2 with the fill ratio itself instead of the capped hole size. The length
        /// comes from LeidingData.Lengte. The outflow uses vullingsGraad directly as the diameter,
        /// so the mgg cap does not apply.
        /// </summary>
        public static QMFT Breuk(QMFT QmftIn, LeidingData LeidingData)
        {
            CalculationLog.LogMethodName(LeidingData.naam.propertyValue, QmftIn);
            QMFT QmftWrk = null;

            QmftWrk = QmftIn.Copy();

            double I0 = 0.0;  //Baseline failure frequency per meter

            I0 = Math.Pow(10, -(Constant.ITC.sngIFactor1 * QmftIn.ss.vullingsGraad * 1000 + Constant.ITC.sngIFactor2));

            CalculationLog.LogMethodName("F0 = " + I0.ToString());

            // The instantaneous-failure factor is chosen the same way as in LekInLeiding: from the
            // questionnaire, or else from element [1,1] of freqInstantaanFalen.
            if (Calculation.CalculationWithQuestionnaire)
                QmftWrk.F = Convert.ToDouble(LeidingData.Lengte.propertyStandardValue) * I0 * QmftIn.ss.Frtransdag * Questionnaire.GetFrequency(Constant.ITC.freqInstantaanFalen);
            else
                QmftWrk.F = Convert.ToDouble(LeidingData.Lengte.propertyStandardValue) * I0 * QmftIn.ss.Frtransdag * Constant.ITC.freqInstantaanFalen[1, 1];

            QmftWrk.V = QmftWrk.T * Pompflow((float)QmftIn.ss.vullingsGraad);

            //Nett volume resulting from Breuk
            CalculationLog.LogMethodName("Nett volume resulting from Breuk = " + QmftWrk.V.ToString());
            // add enclosed volume spill
            QmftWrk.V = QmftWrk.V + EnclosedVolumeSpill(QmftIn, LeidingData);

            //Resulting spill volume due to failure
            QmftWrk.M = QmftWrk.V * QmftIn.Stof.Dichtheid;

            // Scenario id 32 marks a rupture, against 33 for a leak.
            QmftWrk.scenarioID = 32.ToString();
            CalculationLog.LogMethodName("   Breuk Resulting QMFT: ", QmftWrk);
            return QmftWrk;
        }

        /// <summary>
        /// inhibition of bacteria when concentration > max_concentration.
        /// </summary>
        public static QMFT CreateQmftForInhibitionByBacteria(string doorstroming, double fVolume, double fTZVOntwerp, double influentTZV, double fDwa, double tref_4_Hours, List<TStof> fUsedStoffen, QMFT QMFTIn)
        {
            // Returns null when the substance is not bacteria relevant. Otherwise it always
            // returns a copy with T set to 86400 s, and only effectType and Remark tell an
            // inhibited plant from one that is not.
            CalculationLog.Add("Evaluate bacteria inhibition.");

            // when spill is bacteria active assume Calculations for RWZI undermining
            if (QMFTIn.Stof.IsBactrel)
            {
                CalculationLog.Add("Component isBacteriaRelevant. Check if RWZI is inhibited");
                QMFT QmftWrk;
                // The plant counts as inhibited when the peak concentration from
                // calculateCmax_rwzi is strictly above IC50Bact. fVolume serves as the tank volume
                // and tref_4_Hours as the reference time in seconds. A doorstroming value matching
                // neither reactor type yields a concentration of 0.
                if (IsRwziInhibited(calculateCmax_rwzi(QMFTIn, fTZVOntwerp, tref_4_Hours, fVolume, doorstroming), QMFTIn.Stof.IC50Bact))
                {
                    // These notes go onto QMFTIn.Remark itself, before the copy below, so they
                    // appear on both the caller's QMFT and the returned copy. ZbFlag 1 adds the
                    // acid note and 2 the base note; other positive values add only the shared
                    // note.
                    if (QMFTIn.Stof.ZbFlag > 0 && QMFTIn.Stof.IsZuurOrBaseEffect)
                    {
                        QMFTIn.Remark += ";Berekeningen zijn uitgevoerd met een afgeleide EC50-/ IC50–waarde;";
                        switch (QMFTIn.Stof.ZbFlag)
                        {
                            case 1:
                                QMFTIn.Remark += "|Stof is een Zuur";
                                break;
                            case 2:
                                QMFTIn.Remark += "|Stof is een Base";
                                break;
                        }

                        if (QMFTIn.Stof.IsZbDefaultChanged)
                        {
                            string msg = ComponentUtil.GetZbChangedMessage(QMFTIn.Stof);                            
                            QMFTIn.Remark += ";" + msg + ";";
                            CalculationLog.Add(msg);
                        }
                    }

                    CalculationLog.LogMethodName("Also send original QMFT unmixed, but with T=24hours to next unit.");
                    // The copy carries the remarks appended to QMFTIn above.
                    QmftWrk = QMFTIn.Copy();
                    QmftWrk.Remark += "|RWZI Inhibition by bacteria";
                    QmftWrk.effectType = EffectTypeEnum.eiInhibitieRWZI;                    
                }
                else
                {
                    CalculationLog.Add("Component isBacteriaRelevant. RWZI is NOT inhibited.");
                    QmftWrk = QMFTIn.Copy();
                    QmftWrk.Remark += "|NO RWZI Inhibition by bacteria";
                    QmftWrk.effectType = EffectTypeEnum.eiNOInhibitieRWZI;
                }
                // Both branches end here, so the 24-hour duration is set whether or not inhibition
                // occurred.
                QmftWrk.T = 86400;

                CalculationLog.LogMethodName("Resulting QMFT not mixed in RWZI, T set to 24 hours: ", QmftWrk);
                return QmftWrk;
            }

            CalculationLog.Add("No relevant effects, component is not bacteria inhibition relevant.");

            return null;
        }

        public static QMFT CreateQmftForTZVOverlading(string fTypeZuivering, double fVolume, double fTZVOntwerp, double influentTZV, double fDwa, List<TStof> fUsedStoffen, QMFT QMFTIn)
        {
            // Returns a copy only when the substance is BZV relevant, a dissolver, and the total
            // load exceeds the plant limit. In that case M becomes the oxygen demand left over
            // after the plant's share, converted back to mass through BZV. Every other outcome
            // returns null.
            CalculationLog.LogMethodName("<<<<<<<<<<<<<<<<<<<<<<<< RWZI; Total Oxygen Demand (Dutch: TZV) overloading >>>>>>>>>>>>>>>>>>>>>>>");

            double Zloz = 0;
            double tzv_lim = 0;
            double Ztot = 0;
            double Zreg = 0;

            QMFT QmftWrk = QMFTIn.Copy();


            if (QmftWrk.Stof.IsBZVrel && QmftWrk.Stof.oploskenmerk == TOplosKenmerk.okOplosser)
            {
                CalculationLog.Add("Component isTZV relevant. Check if RWZI is overloaded");
                // tzv_lim enters as 0. If fTypeZuivering matches neither plant type, the limit
                // stays 0, any positive Ztot enters the branch below, and that branch returns null
                // for the unknown type.
                tzv_lim = DetermineTZVLimit(QmftWrk, tzv_lim, out Zloz, out Ztot, out Zreg, fTypeZuivering, fTZVOntwerp);

                // compare calculated TZV with maximum given 
                if (Ztot > tzv_lim)
                {
                    CalculationLog.Add("Ztot > tzv_lim: RWZI fails due to Total Oxygen Demand (TZV) overload.");
                    CalculationLog.Add("Depending on sludge load resulting TZV is calculated from influent TZV combined with spill TZV minus the amount the RWZI can purify.");

                    QmftWrk.Remark += "|TZV overbelasting RWZI";
                    QmftWrk.effectType = EffectTypeEnum.eiFalenRWZI;

                    // The test above compared Ztot = Zloz + Zreg with 2 * Zreg (low load) or 1.5 *
                    // Zreg (high load). Passing it means the spill load exceeds Zreg or 0.5 *
                    // Zreg, and these are exactly the amounts subtracted below.
                    double Zloss = QMFTIn.Stof.BZV * QMFTIn.M;
                    double Zreg_local = fTZVOntwerp * ((double)(24 * 3600)); //kg/day  

                    double znew = 0;

                    if (fTypeZuivering == TTypeRWZI.LaagBelast.ToString())
                    {
                        znew = Zloss - Zreg_local;
                        CalculationLog.Add("laagbelast: Ztot = Zloz - Zreg = {0}", znew);
                    }
                    else if (fTypeZuivering == TTypeRWZI.HoogBelast.ToString())
                    {
                        znew = Zloss - 0.5 * Zreg_local;
                        CalculationLog.Add("Hoogbelast: Ztot = Zloz - 0.5 * Zreg = {0}", znew);
                    }
                    else
                    {
                        CalculationLog.LogMethodName("Type Zuivering is not recognized and unknown. Unexpected result, stop this method");
                        return null;
                    }


                    // Example: fTZVOntwerp 0.1 gives Zreg 8640, and a low-load plant has a limit
                    // of 17280. A spill with M 20000 and BZV 1 gives Zloz 20000 and Ztot 28640, so
                    // the plant fails, and znew = 20000 - 8640 = 11360 becomes the new M.
                    double newMmineff = znew / ((TStof)QmftWrk.Stof).BZV;
                    QmftWrk.M = newMmineff;

                    QmftWrk.Remark += "| RWZI Overbelast. ";
                    CalculationLog.LogMethodName("Resulting QMFT TZV corrected in RWZI: ", QmftWrk);
                    return QmftWrk;
                }

                // A total exactly equal to the limit counts as no failure.
                CalculationLog.Add("Ztot <= tzv_lim: RWZI does NOT fail due to Total Oxygen Demand (TZV) overload. ");
                return null;
            }

            // Floaters, sinkers and substances without oxygen-demand relevance never reach the
            // overload test.
            CalculationLog.Add("Component not dissolvable or no oxygen demand relevancy. ");
            return null;
        }

        /// <summary>
        /// Create QMFT for When spill component is a sinker or floter and RWZI should fail
        /// </summary>
        public static QMFT CreateQmftForSiltPollution(double fVolume, double TZVOntwerp, QMFT QMFTIn)
        {
            // when spill is drifter or sinker assume fail, also see isRWZI_FailsDueToSiltPollution
            if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okDrijver || QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okZinker)
            {
                CalculationLog.Add("Spill is either floater or sinker. Check for sludge pollution");
                // The check runs on QMFTIn itself, so on failure QMFTIn also gains the generic
                // sludge remark and effectType before it is copied. The copy then adds a remark
                // naming floater or sinker.
                if (isRWZI_FailsDueToSiltPollution(fVolume, TZVOntwerp, QMFTIn, QMFTIn.Stof.oploskenmerk))
                {
                    CalculationLog.Add("RWZI fails due to sludge pollution.");

                    String Drifter_zinker = null;
                    if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okDrijver)
                        Drifter_zinker = "drijver";
                    else
                        Drifter_zinker = "zinker";

                    QMFT QmftWrk = QMFTIn.Copy();
                    QmftWrk.Remark = QmftWrk.Remark + "|Slib verontreiniging RWZI door " + Drifter_zinker+"|";
                    QmftWrk.effectType = EffectTypeEnum.eiSlibDeactiveringRWZI;
                    return QmftWrk;
                }
            }
            else
            {
                CalculationLog.Add("No sinker or floater, therefore no relevant effects due to sludge pollution.");
            }
            // Null covers dissolved substances as well as floaters or sinkers below the sludge
            // threshold.
            return null;
        }


        /// <summary>
        /// Overwrites QMFTwrk in place with the plant's untreated load for the recovery period and
        /// returns that period in days. Unlike calculateResultingQMFTDueToInhibition, the mass here
        /// comes from the design oxygen demand and a fixed BZV of 0.5, not from the dry-weather
        /// flow.
        /// </summary>
        public static int UpdateQmftForNextUnitWhenRWZIFails(double fTZVOntwerp, double influentTZV, double fDwa, List<TStof> fUsedStoffen, QMFT QMFTwrk)
        {
            //    if R fails:
            //    mass flow in = 0;
            //    flow out = 0;
            //    concentration = 1E-10;

            int nDaysRecovery;
            // 7500 / 86400 ≈ 0.0868, so a design load of up to 7500 per day recovers in 7 days and
            // a larger one in 21. The 3600.0 literal keeps this a floating-point division.
            if (fTZVOntwerp <= 7500 / (24 * 3600.0))
                nDaysRecovery = 7;  //recovery time 7
            else
                nDaysRecovery = 21; //recovery time 21

            CalculationLog.Add(String.Format("RWZI fails: recovery period is {0} days.", nDaysRecovery));
            double Zloz = nDaysRecovery * ((double)(24 * 3600)) * fTZVOntwerp;	//kg/24h
            CalculationLog.Add("   Zloz =  nDaysRecovery * 24 * 3600 * fTZV_Ontwerp = {0} * 24 * 3600 * {1} = {2}", nDaysRecovery, fTZVOntwerp, Zloz);

            // from RA-3215: PDF page 179
            TStof Stof1 = initializeInfluentStof(QMFTwrk, QMFTwrk.Stof, 1000, influentTZV, fUsedStoffen, "RWZI ");
            // initializeInfluentStof builds a new calculated substance and appends it to
            // fUsedStoffen. CopyFrom is then called on the existing Stof object, which the QMFT
            // keeps.
            QMFTwrk.Stof.copyfrom(Stof1);

            QMFTwrk.Stof.Naam = QMFTwrk.Stof.Naam + " Ongezuiverde lozing RWZI";

            // This overrides the BZV that initializeInfluentStof derived from influentTZV, so M
            // below depends only on Zloz.
            QMFTwrk.Stof.BZV = 0.5;
            CalculationLog.Add("   TZV of spill component when RWZI fails is set to 0.5");

            QMFTwrk.Remark = QMFTwrk.Remark + "|oorspronkelijke lozing vervangen door TZV lozing van RWZI Influent|";

            // Example: fTZVOntwerp 0.05 gives 4320 per day, which is at most 7500, so recovery is
            // 7 days. Then Zloz = 7 * 86400 * 0.05 = 30240, M = 30240 / 0.5 = 60480, V = 60.48 and
            // T = 604800 s.
            QMFTwrk.M = Zloz / QMFTwrk.Stof.BZV;
            CalculationLog.Add("   Mass of resulting spill failing RWZI is set to: Zloz / TZV = {0}", QMFTwrk.M);
            CalculationLog.Add("   NOTE: this mass i snot based on influent calculations, meaning influent of RWZI is not involved in this calculation.");

            // The volume assumes a density of 1000, matching the Dichtheid set on the influent
            // substance.
            QMFTwrk.V = QMFTwrk.M / 1000.0;

            QMFTwrk.T = nDaysRecovery * (double)86400;

            CalculationLog.LogMethodName("Resulting QMFT in RWZI due to Inhibition by bacteria: ", QMFTwrk);
            return nDaysRecovery;
        }

        /// <summary>
        /// Fills Zloz (spill mass times BZV), Zreg (design load per second times 86400) and Ztot =
        /// Zloz + Zreg. It returns 2 * Zreg for a low-load plant or 1.5 * Zreg for a high-load
        /// plant; for any other fTypeZuivering the tzv_lim argument comes back unchanged.
        /// </summary>
        public static double DetermineTZVLimit(QMFT QMFTwrk, double tzv_lim, out double Zloz, out double Ztot, out double Zreg, string fTypeZuivering, double fTZV_Ontwerp)
        {
            CalculationLog.LogMethodName("Determine TZV limit.");

            // find if limit is passed
            //    'hier wordt berekend of rwzi faalt door tzv overbelasting.
            //    'hierbij geldt dat
            //    'Ztot = Zloz + Zreg
            //    'waarbij: if laagbelast then tzv_lim = 2.0 * Zreg
            //    'or if hoogbelast then  tzv_lim = 1.5 * Zreg


            Zloz = QMFTwrk.M * QMFTwrk.Stof.BZV;
            CalculationLog.Add("Spill Zloz = Mspill * TZVspill = {0}", Zloz);

            Zreg = fTZV_Ontwerp * ((double)(24 * 3600));//kg/24h
            CalculationLog.Add("Actuele belasting Zreg = TZVOntwerp per day [kg TZV per day] = {0}", Zreg);

            Ztot = Zloz + Zreg;
            CalculationLog.Add("Zloz = {0}; Zreg = {1}; Ztot = {2}", Zloz, Zreg, Ztot);

            CalculationLog.Add("TZV Ontwerpbelasting = {0}", fTZV_Ontwerp);

            if (fTypeZuivering == TTypeRWZI.LaagBelast.ToString())
            {
                // CHECK FOR LAAG BELAST
                // bij laagbelast is de minimaal te verwerken hoeveelheid 2 x TZVOntwerp per dag
                tzv_lim = 2.0 * Zreg;	//kg/24h
                CalculationLog.Add("laagbelast: tzv_lim = 2.0 * Zreg = {0}", tzv_lim);

            }
            else if (fTypeZuivering == TTypeRWZI.HoogBelast.ToString())
            {
                // CHECK FOR HOOG BELAST
                // bij hoogbelast is de minimaal te verwerken hoeveelheid 1.5 x TZVOntwerp per dag
                tzv_lim = 1.5 * Zreg;		//kg/24h
                CalculationLog.Add("Hoogbelast: tzv_lim = 1.5 * Zreg = {0}", tzv_lim);
            }

            CalculationLog.Add("tzv_lim = {0}; Ztot = {1}", tzv_lim, Ztot);

            return tzv_lim;
        }

        /// <summary>
        /// The comparison is strict, so a concentration equal to IC50 is not inhibition.
        /// </summary>
        public static bool IsRwziInhibited(double crwzi, double IC50bacteria)
        {
            CalculationLog.Add("Check if inhibited: compare Crwzi = {0} with IC50 bacteria = {1}; inhibited = {2}", crwzi, IC50bacteria, crwzi > IC50bacteria);
            return crwzi > IC50bacteria;
        }


        /// <summary>
        /// Appends the new substance to fUsedStoffen before filling it. The list holds the same
        /// object, so the later property changes show in the list as well.
        /// </summary>
        public static TStof initializeContaminantStof(QMFT QMFTIn, List<TStof> fUsedStoffen, string rwziNaam)
        {
            TStof ADO_stof = new TStof();
            ADO_stof.kenmerk = TAlgKenmerk.akCalc;

            fUsedStoffen.Add(ADO_stof);
            ADO_stof.copyfrom(QMFTIn.Stof);
            ADO_stof.Naam = rwziNaam + " Contaminant: " + QMFTIn.Stof.Naam;
            ADO_stof.Dampdruk = 1;  // //In deze methoden wordt ook nog verdamping en verdelingsfactor geadministreerd, dus dit moet op 1 gezet worden
            ADO_stof.Dichtheid = 1000; // na mixing udv de 2 stoffen in RWZI => net als qh model => bruto principe => lozing effluent is water
            ADO_stof.Oplosbaarheid = 1000;   //hierdoor ontstaat een mengsel van effluent en lozing- die vanaf die conc helemaal oplosbaar is
            return ADO_stof;
        }
        /// <summary>
        /// The Stof1 argument is replaced by a new object at once, so callers get the result only
        /// through the return value. All toxicity values are set to 1000, and BZV becomes the
        /// influent oxygen demand divided by the water density.
        /// </summary>
        public static TStof initializeInfluentStof(QMFT QMFTIn, TStof Stof1, double ro_water, double InfluentBZV, List<TStof> fUsedStoffen, string rwziNaam)
        {
            // from RA-3215: PDF page 179
            //    //rhowater = correctie om RWA in kg in  te kunnen stoppen
            Stof1 = new TStof();
            Stof1.kenmerk = TAlgKenmerk.akCalc;
            Stof1.copyfrom(QMFTIn.Stof);
            fUsedStoffen.Add(Stof1);
            Stof1.Naam = rwziNaam + "TZV-influent " + QMFTIn.Stof.Naam;
            Stof1.Dampdruk = 1;  // //In deze methoden wordt ook nog verdamping en verdelingsfactor geadministreerd, dus dit moet op 1 gezet worden
            Stof1.Dichtheid = 1000;
            Stof1.Oplosbaarheid = 1000;
            Stof1.LC50Vis = 1000;
            Stof1.IC50Bact = 1000;
            Stof1.LC50Vis = 1000;
            Stof1.IC50Alg = 1000;
            Stof1.EC50Daphnia = 1000;
            Stof1.BZV = (InfluentBZV / ro_water);	// 'bv 310 mg TZV/l = 310 * 1E-3 / 1 = 0.310 g/g = 0.310 [-]
            return Stof1;
        }
        /// <summary>
        /// For plug flow, the flow is taken as Vbel / 24 and Tref is converted from seconds to
        /// hours. Vbel 2400, Tref 14400 s and M 680 give Qdwa 100, Tref 4, and 680 / (1.7 * 100 *
        /// 4) = 1. For a mixed batch the mass spreads over the whole volume, M / Vbel. Any other
        /// doorstroming returns 0.
        /// </summary>
        public static double calculateCmax_rwzi(QMFT QMFTIn, double TZVOntwerp, double Tref, double Vbel, string doorstroming)
        {
            double Cmax_rwzi = 0;

            //    'gemengde batch volgens formule quickscan intro p 29
            //    'propstroom = PFR (volgens intro p32) -> dit is het soort reactor ingetypt in qh model
            if (doorstroming == TDoorstroming.PropStroom.ToString())
            {
                double Qdwa = Vbel / (24.0);
                Cmax_rwzi = maxConcentration_PFR(QMFTIn.M, Qdwa, (double)(Tref / 3600));
                CalculationLog.LogMethodName("Type RWZI is PFR;PropStroom; maximum concentration spill = " + Cmax_rwzi.ToString());
            }
            else if (doorstroming == TDoorstroming.GemengdeBatch.ToString())
            {
                double Vbelevingstank = Vbel;// 'in m3
                Cmax_rwzi = maxConcentration_CSTR(QMFTIn.M, Vbelevingstank);
                CalculationLog.LogMethodName("Type RWZI is CSTR;Gemengde batch; maximum concentration spill = " + Cmax_rwzi.ToString());
            }
            return Cmax_rwzi;
        }

        public static double maxConcentration_PFR(double mLozing, double Qdwa, double Tref)
        {
            CalculationLog.LogMethodName("RWZI: maximum concentration plug flow reactor (Propstroom reactor): mLozing / (1.7 * Qdwa * Tref) = " + (mLozing / (1.7 * Qdwa * Tref)).ToString());
            return mLozing / (1.7 * Qdwa * Tref);
        }
        public static double maxConcentration_CSTR(double mLozing, double Vbel)
        {
            CalculationLog.LogMethodName("RWZI: maximum concentration continuous flow stirred-tank reactor (Gemengde batch): mLozing / Vbel) = " + (mLozing / (Vbel)).ToString());
            return mLozing / (Vbel);
        }
        /// <summary>
        /// Mixes two calculated substances by fraction, the spill contaminant with weight f1 and
        /// the plant influent with 1 - f1, and writes the result into Stofmengsel. fUsedStoffen
        /// gains three entries: the mixture, the contaminant and the influent. On return, Stof1
        /// holds the influent substance, not the contaminant.
        /// </summary>
        public static void calculateResultingMixture(QMFT QMFTIn, double f1, int ro_water, double InfluentBZV, out TStof Stofmengsel, out TStof Stof1, List<TStof> fUsedStoffen)
        {
            double[] fractions = new double[2];
            Components[] components = new Components[2];

            Stofmengsel = new TStof();
            Stofmengsel.kenmerk = TAlgKenmerk.akCalc;
            fUsedStoffen.Add(Stofmengsel);
            // The count is taken after the mixture was added, so a list that held 3 entries
            // beforehand gives a count of 4 and a name ending in 5.
            Stofmengsel.Naam = "Effluent gefaalde RWZI " + Convert.ToString(fUsedStoffen.Count + 1);

            Stof1 = initializeContaminantStof(QMFTIn, fUsedStoffen, "RWZI ");
            Components component1 = new Components();
            APUNode.BindValueFromStofToComponent(Stof1, component1);
            components[0] = component1;
            fractions[0] = f1;

            // Stof1 is reassigned only after the contaminant was bound into component1, so the
            // first component still holds the contaminant values.
            Stof1 = initializeInfluentStof(QMFTIn, Stof1, ro_water, InfluentBZV, fUsedStoffen, "RWZI ");
            Components component2 = new Components();
            APUNode.BindValueFromStofToComponent(Stof1, component2);
            components[1] = component2;
            fractions[1] = (1 - f1);

            Components Comps = ManageComponentHelper.CalculateMixture(components, fractions);

            // The mixture is checked before its values are written into Stofmengsel.
            APUNode.CheckMixingResult(Comps);

            APUNode.BindValueFromComponentToStof(Comps, Stofmengsel);
        }

        /// <summary>
        /// The result lies between 0 and 1 for positive inputs. Example: M 1000, V 1, volumeRWZI
        /// 999 and rho 1000 give 999 / 1000 = 0.999 times 999000 = 998001, so the fraction is 1000
        /// / 999001 ≈ 0.001.
        /// </summary>
        public static double fractionSpillInRWZI(QMFT QMFTIn, double volumeRWZI, double rhoWaterRWZI)
        {
            // [-] fraction of initial chemical concentration (QMFTIn.M/QMFTIn.V) in the mixture =
            // [kg/m3] actual concentration / initial concentration
            // [m3] mass / density
            // volume ratio = [-] amount of volume spill relative to volume RWZI

            return (QMFTIn.M) /
                (
                   (QMFTIn.M) + (volumeRWZI / (volumeRWZI + QMFTIn.V)) * (volumeRWZI * rhoWaterRWZI)
                );
        }

        /// <summary>
        /// Uses the same 7- or 21-day choice as UpdateQmftForNextUnitWhenRWZIFails, but the
        /// replacement load here is the dry-weather flow over the recovery period. For example, 7
        /// days with fDwa 0.2 gives V = 7 * 86400 * 0.2 = 120960 and M = V * 1000. BZV keeps the
        /// influent value derived from InfluentTZV, and Zloz only reaches the out parameter and the
        /// log.
        /// </summary>
        public static void calculateResultingQMFTDueToInhibition(QMFT QMFTwrk, out double Zloz, out int nDaysRecovery, double fDwa, double InfluentTZV, double fTZV_Ontwerp, List<TStof> fUsedStoffen)
        {
            QMFTwrk.Remark = QMFTwrk.Remark + "|RWZI Inhibition by bacteria|";
            QMFTwrk.effectType = EffectTypeEnum.eiInhibitieRWZI;
            if (fTZV_Ontwerp <= 7500 / (24 * 3600.0))
                nDaysRecovery = 7;  //recovery time 7
            else
                nDaysRecovery = 21; //recovery time 21


            CalculationLog.Add("RWZI fails due to bacteria inhibition: recovery period is " + nDaysRecovery.ToString() + " days.");

            Zloz = nDaysRecovery * ((double)(24 * 3600)) * fTZV_Ontwerp;	//kg/24h
            CalculationLog.Add("   Zloz =  nDaysRecovery * 24 * 3600 * fTZV_Ontwerp = {0} * 24 * 3600 * {1} = {2}", nDaysRecovery, fTZV_Ontwerp, Zloz);

            TStof ADO_stof = initializeInfluentStof(QMFTwrk, QMFTwrk.Stof, 1000, InfluentTZV, fUsedStoffen, "RWZI ");
            QMFTwrk.Stof.copyfrom(ADO_stof);
            QMFTwrk.Remark = QMFTwrk.Remark + "|Oorspronkelijke lozing vervangen door TZV lozing van RWZI Influent|";

            QMFTwrk.V = nDaysRecovery * 86400 * fDwa;
            QMFTwrk.M = QMFTwrk.V * 1000;

            QMFTwrk.T = nDaysRecovery * 86400;
        }


        /// <summary>
        /// The plant fails when a floater's or sinker's mass reaches 4 * 0.1 * fVolume; fVolume
        /// 5000 gives a threshold of 2000, and M exactly 2000 already fails. Irwzi appears only in
        /// the log line. On failure, Remark and effectType are written into the QMFTwrk passed in;
        /// any other oplosKenmerk returns false.
        /// </summary>
        public static bool isRWZI_FailsDueToSiltPollution(double fVolume, double TZVOntwerp, QMFT QMFTwrk, TOplosKenmerk oplosKenmerk)
        {
            bool isRWZIFails = false;
            double Irwzi = TZVOntwerp * 24 * 3600.0 / 0.15;
            double VRwzi = fVolume;
            double f_slib_actief_opp_kg_per_m3 = 4;
            double fractiefInVRWZI = 0.1;                   //let op deze staat in ontwerpfuncties default op 10%

            CalculationLog.Add("Aerationtank volume for calculation = 0.1 * DesignCapcity [v.e.] = {0}, or the Own value entered by the user = {1}", Irwzi * fractiefInVRWZI, VRwzi);

            //    'sludge contamination: total drifters or sinkers
            if (oplosKenmerk == TOplosKenmerk.okDrijver &&
                QMFTwrk.M >= f_slib_actief_opp_kg_per_m3 * fractiefInVRWZI * VRwzi)
            {
                QMFTwrk.Remark = QMFTwrk.Remark + "|Slib verontreiniging RWZI|";
                CalculationLog.Add("Sludge pollution: Drijver and QMFT.M >= 4 kg slib per m3 * 10%  * Volume aeratietank: RWZI faalt door slib verontreiniging.");
                QMFTwrk.effectType = EffectTypeEnum.eiSlibDeactiveringRWZI;
                isRWZIFails = true;
            }
            else if (oplosKenmerk == TOplosKenmerk.okZinker &&
                QMFTwrk.M >= f_slib_actief_opp_kg_per_m3 * fractiefInVRWZI * VRwzi)
            {
                QMFTwrk.Remark = QMFTwrk.Remark + "|Slib verontreiniging RWZI|";
                CalculationLog.Add("Sludge pollution: Zinker and QMFT.M >= 4 kg slib per m3 * 10%  * Volume aeratietank: RWZI faalt door slib verontreiniging.");
                QMFTwrk.effectType = EffectTypeEnum.eiSlibDeactiveringRWZI;
                isRWZIFails = true;
            }
            else
            {
                CalculationLog.Add("Sludge pollution: RWZI faalt NIET ten gevolge van slib verontreiniging.");
            }

            return isRWZIFails;
        }
    }
}
