using System;
using System.Collections.Generic;
using System.Linq;
using TorvoVo.DataModel;
using static TorvoVo.DataModel.Constant;
using TorvoVo.nodes;
using TorvoVo.Utility;

using TorvoVo.nodes.input;

namespace TorvoVo.NodeCalculations
{    public class NodeCalculation
    {
       

       /// <summary>
       /// Calculation to calculate Mass, Flow, Volume spill from a specific Leak point.
       /// </summary>
       /// <param name="lengteLeiding">pipe length [m]</param>
       /// <param name="lengteInsluitSysteem">The lenght of the pipe to the pump [m]</param>
       /// <param name="QmftIn"></param>
       /// <returns></returns>
        public static QMFT LekInLeiding(double lengteLeiding, double lengteInsluitSysteem,  QMFT QmftIn)
        {

            QMFT q2 = null;
            q2 = QmftIn.Copy();

            double F0 = Convert.ToDouble(Math.Pow(10, -(ITC.sngCFactor1 * GatGrootte(QmftIn) * 1000 + ITC.sngCFactor2)));
            CalculationLog.LogMethodName("F0 = " + F0);

            // Estimate average leakage flow along pipe length
            if (nodes.Calculation.CalculationWithQuestionnaire == true)
            {
                q2.F = lengteLeiding * F0 * QmftIn.ss.Frtransdag * nodes.Questionnaire.GetFrequency(ITC.freqContinueFalen);
            }
            else
            {
                q2.F = lengteLeiding * F0 * QmftIn.ss.Frtransdag * ITC.freqContinueFalen[1, 1];
            }


            // compute spill volume of the pump
            CalculationLog.LogMethodName("GatGrootte = " + GatGrootte(QmftIn));

            q2.V = QmftIn.T * Pompflow(GatGrootte(QmftIn));
            CalculationLog.LogMethodName("Nett volume resulting from Lek = " + q2.V);

            //add compensated pipe volume spill
            // Volume pipe spill = lengte leiding * (90% of diameter dichtgetrokken buis)^2 * pi / 4
            double enclosedVolumeSpill = EnclosedVolumeSpill(lengteInsluitSysteem, QmftIn);

            // adding Volume of pipe until pump to the spillage volume
            q2.V = q2.V + enclosedVolumeSpill;

            // calculate Mass
            q2.M = q2.V * QmftIn.Stof.Dichtheid;
            q2.scenarioID = ((int)ScenarioNumber.Lek).ToString();

            // The leak remark is added by the calling functions, which also validate if this remark is appropriate to be used.

            CalculationLog.LogMethodName("   Lek Resulting QMFT: ", q2);
            return q2;
        }

        /// <summary>
        /// The diameter of the gat will be determined on the basis of the diameter of the pipe.
        /// And diameter of the pump will be DN65 -> RDLB = 65mm
        /// </summary>
        public static double GatGrootte(QMFT QmftIn)
        {
            return Convert.ToDouble(Math.Min(ITC.rdlb * QmftIn.ss.vullingsGraad, ITC.mgg));
        }

        /// <summary>
        /// Return gemiddelde pomp debiet door gat op basis van diameter van het lek.
        /// Uit de Excel-sheet: pompflow = pomp ontwerpdebiet per day * 0.25 * PI() * (diameter*diameter) * (1/86400).
        /// </summary>
        public static double Pompflow(double diameter)
        {
            CalculationLog.LogMethodName("Pompflow = " + Constant.Pompdebiet * diameter * diameter * Math.PI / 4);
            return Constant.Pompdebiet * diameter * diameter * Math.PI / 4; 
        }

        /// <summary>
        /// Closed volume only relevant for spills due to pipe leak because possibly additional volume should be spilled compared to normal vent spills.
        /// </summary>
        /// <param name="lengteInsluitSysteem">The lenght of the pipe to the pump [m]</param>
        /// <param name="QmftIn">The supershape spill leak at pipe.</param>
        /// <returns></returns>
        public static double EnclosedVolumeSpill(double lengteInsluitSysteem,  QMFT QmftIn)
        {
            double enclosedVolumeSpill = 0;
            double diametergat= (float)QmftIn.ss.vullingsGraad;
            enclosedVolumeSpill = lengteInsluitSysteem * diametergat * diametergat * Math.PI / 4; 
            CalculationLog.LogMethodName("Enclosed volume spill (will be added to Nett volume)) = "+ enclosedVolumeSpill);
            return enclosedVolumeSpill;
        }

       public static QMFT CreateQmftForInhibitionByBacteria(string doorstroming, double fVolume, double fTZVOntwerp, double influentTZV, double fDwa, double tref_4_Hours, List<TStof> fUsedStoffen, QMFT QMFTIn)
       {
            CalculationLog.Add("Evaluate bacteria inhibition.");
            // Destil of receptuurstof heeft spill altijd een effect dan IC50
            if (QMFTIn.Stof.IsBactrel == true)
            {
                CalculationLog.Add("Component isBacteriaRelevant. Check if RWZI is inhibited");

                QMFT q2;
                double crwzi = calculateCmax_rwzi(QMFTIn, fTZVOntwerp, tref_4_Hours, fVolume, doorstroming);
                if (IsRwziInhibited(crwzi, QMFTIn.Stof.IC50Bact))
                {
                    // In case of an inhibition the full Qmft is passed to next unit but unmixed and with T = 24 hours.
                    CalculationLog.LogMethodName("Also send original QMFT unmixed, but with T=24hours to next unit.");

                    q2 = QMFTIn.Copy();
                    q2.Remark = q2.Remark + "|RWZI Inhibition by bacteria";
                    q2.effectType = EffectTypeEnum.eiInhibitieRWZI;
                }
                else
                {
                    CalculationLog.Add("Component isBacteriaRelevant. RWZI is NOT inhibited.");

                    q2 = QMFTIn.Copy();
                    q2.Remark = q2.Remark + "|NO RWZI Inhibition by bacteria";
                    q2.effectType = EffectTypeEnum.eiNOInhibitieRWZI;
                }
                q2.T = Constant.secondsperday;

                CalculationLog.LogMethodName("Resulting QMFT not mixed in RWZI, T set to 24 hours: ", q2);
                return q2;
            }
            CalculationLog.Add("No relevant effects, component is not bacteria inhibition relevant.");
            return null;
       }

       public static QMFT CreateQmftForTZVOverlading(string fTypeZuivering, double fVolume, double fTZVOntwerp, double influentTZV, double fDwa, List<TStof> fUsedStoffen, QMFT QMFTIn)
       {
           CalculationLog.LogMethodName("<<<<<<<<<<<<<<<<<<<<<<<< RWZI; Total Oxygen Demand (Dutch: TZV) overloading >>>>>>>>>>>>>>>>>>>>>>>");
           double Zloz = 0;
           double Ztot = 0;
           double Zreg = 0;
           double tzv_lim = 0;

           QMFT QMFTwrk = QMFTIn.Copy();

           // the component shoul be dissolvable or oxygen demand relevant (Bzv > 1)
           if (QMFTIn.Stof.IsBZVrel == true && QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okOplosser)
           {
               CalculationLog.Add("Component isTZV relevant. Check if RWZI is overloaded");

               tzv_lim = DetermineTZVLimit(QMFTwrk, tzv_lim, out Zloz, out Ztot, out Zreg, fTypeZuivering, fTZVOntwerp);
              
               // Determine if RWZI fails.
               if (Ztot > tzv_lim)
               {
                   CalculationLog.Add("Ztot > tzv_lim: RWZI fails due to Total Oxygen Demand (TZV) overload.");
                   CalculationLog.Add("Depending on sludge load resulting TZV is calculated from influent TZV combined with spill TZV minus the amount the RWZI can purify.");

                   QMFTwrk.Remark = QMFTwrk.Remark + "|TZV overbelasting RWZI";
                   QMFTwrk.effectType = EffectTypeEnum.eiFalenRWZI; 
                  
                   double Zloz_;
                   double Zreg_;
                   double Ztot_;
                   double C;

                   Zloz_ = QMFTIn.Stof.BZV * QMFTIn.M;             // Spill load (Load = BZV * mass) resulting from spill
                   Zreg_ = fTZVOntwerp * Constant.secondsperday;   // Influent load (Load = BZV * mass)
                   Ztot_ = 0;                                      // total load

                   if (fTypeZuivering == TTypeRWZI.LaagBelast.ToString() )
                   {
                       Ztot_ = Zloz_ - Zreg_;
                       CalculationLog.Add("laagbelast: Ztot = Zloz - Zreg = " + Ztot_);
                   }
                   else if( fTypeZuivering == TTypeRWZI.HoogBelast.ToString())
                   {
                       Ztot_ = Zloz_ - 0.5 * Zreg_;
                       CalculationLog.Add("Hoogbelast: Ztot = Zloz - 0.5 * Zreg = " + Ztot_);
                   }
                   else
                   {
                       CalculationLog.LogMethodName("Type Zuivering is not recognized and unknown. Unexpected result, stop this method");
                       return null;
                   }
                   C = Ztot_ / QMFTIn.Stof.BZV;

                    QMFTwrk.M = C;
                    QMFTwrk.Remark = QMFTwrk.Remark + "| RWZI Overbelast. ";

                    CalculationLog.LogMethodName("Resulting QMFT TZV corrected in RWZI: ", QMFTwrk);
                    return QMFTwrk;
               }
               CalculationLog.Add("Ztot <= tzv_lim: RWZI does NOT fail due to Total Oxygen Demand (TZV) overload. ");
               return null;
           }
           CalculationLog.Add("Component not dissolvable or no oxygen demand relevancy. ");
           return null;
       }

       public static QMFT CreateQmftForSiltPollution(double fVolume, double TZVOntwerp, QMFT QMFTIn)
       {
           // The component should be a floater or sinker
           if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okDrijver || QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okZinker)
           {
               CalculationLog.Add("Spill is either floater or sinker. Check for sludge pollution");
               if (isRWZI_FailsDueToSiltPollution(fVolume, TZVOntwerp, QMFTIn, QMFTIn.Stof.oploskenmerk))
               {
                   CalculationLog.Add("RWZI fails due to sludge pollution.");
                   string pollutionstr = null;
                   if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okDrijver) pollutionstr = "drijver";
                   else pollutionstr = "zinker";

                   QMFT QMFTOut = QMFTIn.Copy();
                   QMFTOut.Remark = QMFTOut.Remark + "|Slib verontreiniging RWZI door "+ pollutionstr +"|";
                   QMFTOut.effectType = EffectTypeEnum.eiSlibDeactiveringRWZI;
                   return QMFTOut;
               }
           }
           else CalculationLog.Add("No sinker or floater, therefore no relevant effects due to sludge pollution.");
           return null;
       }

       public static int UpdateQmftForNextUnitWhenRWZIFails(double fTZVOntwerp, double influentTZV, double fDwa, List<TStof> fUsedStoffen, QMFT QMFTwrk)
       {
           // Determine recovery period
           int nDaysRecovery = -1;
           if (fTZVOntwerp <= (7500 / Constant.secondsperday)) nDaysRecovery = 7;
           else nDaysRecovery = 21;
           CalculationLog.Add("RWZI fails: recovery period is " + nDaysRecovery + " days.");

           double Zloz = nDaysRecovery * Constant.secondsperday * fTZVOntwerp;
           CalculationLog.Add("   Zloz =  nDaysRecovery * 24 * 3600 * fTZV_Ontwerp = " + nDaysRecovery + " * 24 * 3600 * " + fTZVOntwerp + " = " + Zloz);

           // Create influentstof
           // init influent stof
           TStof StofI = initializeInfluentStof(QMFTwrk, QMFTwrk.Stof, 1000.0, influentTZV, fUsedStoffen, "RWZI ");

           // Change Original stof into Influent stof
           QMFTwrk.Stof.copyfrom(StofI);                                //maak de stof gelijk aan de influent stof (Rechthoek 5)
           QMFTwrk.Stof.Naam = "Influent RWZI spilled unpurified";
           QMFTwrk.Stof.BZV = 0.5;
           CalculationLog.Add("   TZV of spill component when RWZI fails is set to 0.5");

           // Remark that Stof is changed when spill mixes higher up in the module.
           QMFTwrk.Remark = QMFTwrk.Remark + "|Original spill replaced by TZV spill of RWZI Influent|";

           // calculate new M V and T stof
           QMFTwrk.M = Zloz / QMFTwrk.Stof.BZV;
           CalculationLog.Add("   Mass of resulting spill failing RWZI is set to: Zloz / TZV = " + QMFTwrk.M);
           CalculationLog.Add("   NOTE: this mass i snot based on influent calculations, meaning influent of RWZI is not involved in this calculation.");
           QMFTwrk.V = (QMFTwrk.M / 1000.00);
           QMFTwrk.T = nDaysRecovery * Constant.secondsperday;

           CalculationLog.LogMethodName("Resulting QMFT in RWZI due to Inhibition by bacteria: ", QMFTwrk);

           return nDaysRecovery;
       }

        public static double DetermineTZVLimit(QMFT QMFTwrk, double tzv_lim, out double Zloz, out double Ztot, out double Zreg, string fTypeZuivering, double fTZV_Ontwerp)
        {
            //TZV_Ontwerpbelasting
            CalculationLog.LogMethodName("Determine TZV limit.");

            Zloz = QMFTwrk.M * QMFTwrk.Stof.BZV;
            CalculationLog.Add("Spill Zloz = Mspill * TZVspill = " + Zloz);

            Zreg = fTZV_Ontwerp * Constant.secondsperday;
            CalculationLog.Add("Actuele belasting Zreg = TZVOntwerp per day [kg TZV per day] = " + Zreg);

            Ztot = Zloz + Zreg;
            CalculationLog.Add(string.Format("Zloz = {0}; Zreg = {1}; Ztot = {2}", Zloz, Zreg, Ztot));
            CalculationLog.Add(string.Format("TZV Ontwerpbelasting = {0}", fTZV_Ontwerp));

            if (fTypeZuivering == TTypeRWZI.LaagBelast.ToString() )
            {
                tzv_lim = 2.0 * Zreg;
                CalculationLog.Add("laagbelast: tzv_lim = 2.0 * Zreg = " + tzv_lim);
            }
            else if (fTypeZuivering == TTypeRWZI.HoogBelast.ToString())
            {
                tzv_lim = 1.5 * Zreg;
                CalculationLog.Add("Hoogbelast: tzv_lim = 1.5 * Zreg = " + tzv_lim);
            }
            CalculationLog.Add(string.Format("tzv_lim = {0}; Ztot = {1}", tzv_lim, Ztot));
            return tzv_lim;
        }

        public static bool IsRwziInhibited(double crwzi, double IC50bacteria)
        {
            CalculationLog.Add(string.Format("Check if inhibited: compare Crwzi = {0} with IC50 bacteria = {1}; inhibited = {2}", crwzi, IC50bacteria, crwzi > IC50bacteria));
            if (crwzi > IC50bacteria)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Initialize Contaminant stof
        /// </summary>
        /// <param name="QMFTIn">QMFT in passed on 2014-11-14 </param>
        /// <param name="fUsedStoffen"></param>
        /// <returns></returns>
        public static TStof initializeContaminantStof(QMFT QMFTIn, List<TStof> fUsedStoffen, string rwziNaam)
        {
            TStof stof1 = new TStof();         // this is the spill stof
            stof1.kenmerk = TAlgKenmerk.akCalc;             // Alg weet niet wat de Stof is
            fUsedStoffen.Add(stof1);

            stof1.copyfrom(QMFTIn.Stof);
            stof1.Naam = rwziNaam + " Contaminant: " + QMFTIn.Stof.Naam;

            stof1.Dampdruk = 1;
            stof1.Dichtheid = 1000;
            stof1.Oplosbaarheid = 1000;

            return stof1;
        }

        public static TStof initializeInfluentStof(QMFT QMFTIn, TStof Stof1, double ro_water, double InfluentBZV, List<TStof> fUsedStoffen, string rwziNaam )
        {
            Stof1 = new TStof();
            Stof1.kenmerk = TAlgKenmerk.akCalc;

            //copy stof eigenschappen
            Stof1.copyfrom(QMFTIn.Stof);
            fUsedStoffen.Add(Stof1);

            Stof1.Naam = rwziNaam + " TZV-influent" + QMFTIn.Stof.Naam;
            Stof1.Dampdruk = 1.0;
            Stof1.Dichtheid = 1000.0;
            Stof1.Oplosbaarheid = 1000.0;
            Stof1.LC50Vis = 1000.0;
            Stof1.IC50Bact = 1000.0;
            Stof1.LC50Vis = 1000.0;
            Stof1.IC50Alg = 1000.0;
            Stof1.EC50Daphnia = 1000.0;
            Stof1.BZV = (InfluentBZV / ro_water);                       //=TZVINF/1.0#	=B74/1

            return Stof1;
        }

        public static double calculateCmax_rwzi(QMFT QMFTIn, double TZVOntwerp, double Tref, double Vbel, string doorstroming)
        {
            double Qdwa = TZVOntwerp * 24.0 * 3600.0 / 0.15;
            double Crwzi = 0;
            if (doorstroming == TDoorstroming.PropStroom.ToString())
            {
                //de buffer in de rwzi op 2 uur vullingsgraad.
                double Qbel_ = 0.1 * Qdwa / 24.0 ;
                Crwzi = maxConcentration_PFR(QMFTIn.M, Qbel_, Tref / Constant.secondsperhour);
                CalculationLog.LogMethodName("Type RWZI is PFR;PropStroom; maximum concentration spill = " + Crwzi);
            }
            else if (doorstroming == TDoorstroming.GemengdeBatch.ToString())
            {
                double Vbel_ = 0.1 * Qdwa;
                Crwzi = maxConcentration_CSTR(QMFTIn.M, Vbel_);
                CalculationLog.LogMethodName("Type RWZI is CSTR;Gemengde batch; maximum concentration spill = " + Crwzi);
            }
            return Crwzi;
        }

        /// <summary>
        /// Maximum dayly conceptual influent value 
        /// = initial mass of spill minus losses
        /// devide by Average equalizaion basin volume multiplied by factor 1.7
        /// And multiplied by elution time
        /// </summary>
        public static double maxConcentration_PFR(double mLozing, double Qdwa, double Tref)
        {
            CalculationLog.LogMethodName("RWZI: maximum concentration plug flow reactor (Propstroom reactor): mLozing / (1.7 * Qdwa * Tref) = " + mLozing / (1.7 * Qdwa * Tref));
            return mLozing / (1.7 * Qdwa * Tref);            
        }

        /// <summary>
        /// Maximum dayly influent value 
        /// = initial mass of spill minus losses
        /// devide by Average equalizaion basin volume    
        /// </summary>
        public static double maxConcentration_CSTR(double mLozing, double Vbel)
        {
            CalculationLog.LogMethodName("RWZI: maximum concentration continuous flow stirred-tank reactor (Gemengde batch): mLozing / Vbel) = " + (mLozing / Vbel));
            return  (mLozing / Vbel);
        }

        /// <summary>
        /// calculate mixture of Influent RWZI and spilled TZV water.
        /// result is Stofmengsel, Stof1 and the list of fUsedStoffen
        /// 
        /// </summary>
        /// <param name="QMFTIn"></param>
        /// <param name="f1"></param>
        /// <param name="ro_water"></param>
        /// <param name="InfluentBZV"></param>
        /// <param name="Stofmengsel"></param>
        /// <param name="Stof1"></param>
        /// <param name="fUsedStoffen"></param>
        public static void calculateResultingMixture(QMFT QMFTIn, double f1, int ro_water, double InfluentBZV, out TStof Stofmengsel, out TStof Stof1, List<TStof> fUsedStoffen)
        {

            double[] fractions = new double[2];
            Components[] comps = new Components[2];


            Stofmengsel = new TStof();
            Stofmengsel.kenmerk = TAlgKenmerk.akCalc;
            fUsedStoffen.Add(Stofmengsel);

            Stofmengsel.Naam = "Effluent gefaalde RWZI " + Convert.ToString(fUsedStoffen.Count + 1);
             
            //init component for QMFTIn.Stof leakspill
            Stof1 = initializeContaminantStof(QMFTIn, fUsedStoffen, "RWZI ");
            Components c = new Components();
            APUNode.BindValueFromStofToComponent(Stof1, c);
            comps[0] = c;
            fractions[0] = f1;

            // component for influenStof rwzi
            Stof1 = initializeInfluentStof(QMFTIn, Stof1, ro_water, InfluentBZV, fUsedStoffen, "RWZI ");
            c = new Components();
            APUNode.BindValueFromStofToComponent(Stof1, c);
            comps[1] = c;
            fractions[1] = 1-f1;

            Components result = ManageComponentHelper.CalculateMixture(comps, fractions);
            APUNode.CheckMixingResult(result);
            
            // convert back to stofmengsel
            APUNode.BindValueFromComponentToStof(result, Stofmengsel);
        }

        /// <summary>
        /// Returns the fraction of resulting TZV influent put into RWZI.
        /// NOTE: when RWZI fails due to inhibition 100% of spill will be mixed with effluent and passed to next unit without purification.
        /// </summary>
        /// <param name="QMFTIn"></param>
        /// <param name="volumeRWZI"></param>
        /// <param name="rhoWaterRWZI"></param>
        /// <returns></returns>
        public static double fractionSpillInRWZI(QMFT QMFTIn, double volumeRWZI, double rhoWaterRWZI)
        {
            return QMFTIn.M / (QMFTIn.M + ((volumeRWZI / (volumeRWZI + QMFTIn.V)) * volumeRWZI * rhoWaterRWZI));
        }

        /// <summary>
        /// determine spill mass, downstream concentration and duration.
        /// De Qmft aanpassen wanneer RWZI Controle = 1 (fail = true)
        /// </summary>
        /// <param name="QMFTwrk"></param>
        /// <param name="Zloz"></param>
        /// <param name="nDaysRecovery"></param>
        /// <param name="fDwa"></param>
        /// <param name="InfluentTZV"></param>
        /// <param name="fTZV_Ontwerp"></param>
        /// <param name="fUsedStoffen"></param>
        public static void calculateResultingQMFTDueToInhibition(QMFT QMFTwrk, out double Zloz, out int nDaysRecovery, double fDwa, double InfluentTZV, double fTZV_Ontwerp, List<TStof> fUsedStoffen)
        {
            QMFTwrk.Remark = QMFTwrk.Remark + "|RWZI Inhibition by bacteria|";
            QMFTwrk.effectType = EffectTypeEnum.eiInhibitieRWZI;

            if (fTZV_Ontwerp <= ( 7500.0 / Constant.secondsperday)) nDaysRecovery = 7;
            else nDaysRecovery = 21;
            CalculationLog.Add("RWZI fails due to bacteria inhibition: recovery period is " + nDaysRecovery + " days.");
           
            Zloz = nDaysRecovery * Constant.secondsperday * fTZV_Ontwerp;
            CalculationLog.Add("   Zloz =  nDaysRecovery * 24 * 3600 * fTZV_Ontwerp = " + nDaysRecovery + " * 24 * 3600 * " + fTZV_Ontwerp + " = " + Zloz);


            // Create influentstof
            // init influent stof
            TStof StofI = initializeInfluentStof(QMFTwrk, QMFTwrk.Stof, 1000.0, InfluentTZV, fUsedStoffen, "RWZI ");

            // Change Original stof into Influent stof
            QMFTwrk.Stof.copyfrom(StofI);                                   //maak de stof gelijk aan de influent stof (Rechthoek 5)

            QMFTwrk.Remark = QMFTwrk.Remark + "|Original spill replaced by TZV spill of RWZI Influent|";
           
            QMFTwrk.V = nDaysRecovery * Constant.secondsperday * fDwa;
            
            QMFTwrk.M = QMFTwrk.V * 1000;
            QMFTwrk.T = nDaysRecovery * Constant.secondsperday;
             
        }

        /// <summary>
        /// Function to determine if RWZI(influent tank in RWZI) fails due to silt pollution.
        /// </summary>
        /// <param name="fVolume"></param>
        /// <param name="TZVOntwerp"></param>
        /// <param name="QMFTwrk"></param>
        /// <param name="oplosKenmerk"></param>
        /// <returns></returns>
        public static bool isRWZI_FailsDueToSiltPollution(double fVolume, double TZVOntwerp, QMFT QMFTwrk, TOplosKenmerk oplosKenmerk)
        {
            bool Fail = false;
            // Calculation of the volume of the activation tank on the basis of the Tz ontwerp.
            double storageTank = TZVOntwerp* 24.0 * 3600.0 / 0.15 * 0.1;        //vullingsgraad buffer op 10%

            double wrkTank = 4;                     // (4) kg slib per m3 capacity of activation tank.
            double vollingsgraadAT = 0.1;           // Vullingsgraad activation tank is 10%

            CalculationLog.Add("Aerationtank volume for calculation = 0.1 * DesignCapcity [v.e.] = " + storageTank);

            if (oplosKenmerk == TOplosKenmerk.okDrijver)   // Drijver
            {   
                if (QMFTwrk.M >= wrkTank * vollingsgraadAT * storageTank)          // 0.1 * 10000 * 4.0 = 4,000 kg/slib  
                {  
                    QMFTwrk.Remark = QMFTwrk.Remark + "|Slib verontreiniging RWZI|";
                    CalculationLog.Add("Sludge pollution: Drijver and QMFT.M >= 4 kg slib per m3 * 10%  * Volume aeratietank: RWZI faalt door slib verontreiniging.");
                    QMFTwrk.effectType = EffectTypeEnum.eiSlibDeactiveringRWZI;
                    Fail = true;
                }
             }
            else if (oplosKenmerk == TOplosKenmerk.okZinker)       // zinker
            { 
                if (QMFTwrk.M >= wrkTank * vollingsgraadAT * storageTank)          // 0.1 * 10000 * 4.0 = 4,000 kg slib  
                {
                    QMFTwrk.Remark = QMFTwrk.Remark + "|Slib verontreiniging RWZI|";
                    CalculationLog.Add("Sludge pollution: Zinker and QMFT.M >= 4 kg slib per m3 * 10%  * Volume aeratietank: RWZI faalt door slib verontreiniging.");
                    QMFTwrk.effectType = EffectTypeEnum.eiSlibDeactiveringRWZI;
                    Fail = true;
                }
             }
           
            if (Fail == false)
            {
                CalculationLog.Add("Sludge pollution: RWZI faalt NIET ten gevolge van slib verontreiniging.");
            }
            return Fail;
        }


    }
}
