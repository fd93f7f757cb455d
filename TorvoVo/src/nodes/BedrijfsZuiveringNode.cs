/*
 * Models one treatment-plant node that takes a spill description, decides whether the plant fails,
 * builds the effluent and hands it downstream. BerekenOntwikkelingen runs first a
 * bacterial-inhibition test and then, only if that passes, an oxygen-demand load test, appending
 * each verdict to the spill's Remark and the calculation log. Either way it calls
 * calculateResultingQMFT, which copies the input and reshapes volume, mass and substance according
 * to whether the substance dissolves, floats or sinks. Dissolved spills are blended with plant
 * influent through calculateResultingMixture. The result is passed to the unit attached through
 * GetNextAttachedUnit(1).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Northwoods.Go;
using System.Resources;
using TorvoVo.Resources;
using TorvoVo.Utility;

using TorvoVo.DataModel;
using TorvoVo.Database;



namespace TorvoVo.nodes
{
  /// <summary>
  /// A node whose state lives in a BedrijfsZuiveringData instance held in the inherited data field.
  /// Every calculation reads its settings from there via propertyStandardValue.
  /// </summary>
  [Serializable]
  public class BedrijfsZuiveringNode : PutNode
  {
    /// <summary>
    /// Clear runs before Initialize so the node starts from an empty state. The two port setups
    /// below must follow Initialize, because ElementAt(0) and ElementAt(1) assume both ports
    /// already exist.
    /// </summary>
    public BedrijfsZuiveringNode()
    {
      Clear();
      Initialize(null, "MR_BWZI", "", "Bedrijfs Zuivering", 1, 1);
      // The later casts to BedrijfsZuiveringData only succeed because this assignment replaces the
      // generic data object with the plant-specific one.
      data = new BedrijfsZuiveringData();              //Specific Node based proxy
      data.naam.propertyValue = "Bedrijfs Zuivering";
      this.Resizable = false;
      Label.Editable = true;
      ((Icon)).Size = Icon_Default_Size;
      ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_BWZI_ToolTip;
      GoGeneralNodePort p0 = (GoGeneralNodePort)Ports.ElementAt(0);
      p0.BrushColor = Color.Black;
      PortsUtl.setDefaultPort(p0);

      // The second port is marked as a buffer port, and PortsIndex[1] is then set to 0.
      GoGeneralNodePort p1 = (GoGeneralNodePort)Ports.ElementAt(1);
      PortsUtl.setBufferenPort(p1, true);
      PortsIndex[1] = 0;

      SetPortSN(false, true, false);
     }




    /// <summary>
    /// Spill concentration diluted over the flow during the spill time. For example, m = 100,
    /// debiet = 0.5 and tloz = 3600 give 100 / (1800 + 0.001) ≈ 0.0556. The added 1E-3 keeps the
    /// divisor positive when flow or time is zero.
    /// </summary>
    public double conc_a(double m, double tloz)
    {
      CalculationLog.LogMethodName(data.naam.propertyValue);
      var d = data as BedrijfsZuiveringData;

      var fdebiet = Convert.ToDouble(d.debiet.propertyStandardValue);

      CalculationLog.LogMethodName("BWZI: conc_a: concentration of the spilled chemical is m / (fdebiet * tloz + (1E-3)) = " + (m / (fdebiet * tloz + (1E-3))).ToString());

      return m / (fdebiet * tloz + (1E-3));
    }

    /// <summary>
    /// Spill mass spread over the plant volume, for example 500 / 1000 = 0.5. This is double
    /// division, so a zero volume yields Infinity instead of throwing.
    /// </summary>
    public double conc_c(double m)
    {
      CalculationLog.LogMethodName(data.naam.propertyValue);
      var d = data as BedrijfsZuiveringData;

      var Volume = Convert.ToDouble(d.volume.propertyStandardValue);
      CalculationLog.LogMethodName("BWZI: conc_c: concentration of the spilled chemical is m / volume = " + (m / Volume).ToString());

      return m / Volume;
    }

         
    /// <summary>
    /// Returns 0 for invalid input or for a completed passing run. It returns 7 when no downstream
    /// unit is attached, when AppendPathSuccess refuses the path, or after a failed run has been
    /// forwarded. Downstream nodes receive the modified copy, never QMFTIn itself, although
    /// QMFTIn.Remark is appended to.
    /// </summary>
    public override int BerekenOntwikkelingen(QMFT QMFTIn)
      {

          CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);

          //**********************************************************
              double f1 = 0.0;
              double conc_act = 0.0;
              double bzv_lim = 0.0;

              int NodeResult = 0;

              QMFT QMFTwrk;
              TStof Stofmengsel;
              TStof Stof1;

               var BWZI = data as BedrijfsZuiveringData;

              string typeZuivering = BWZI.typeZuivering.propertyStandardValue;

              double fdebiet = Convert.ToDouble(BWZI.debiet.propertyStandardValue);
              double fvolume = Convert.ToDouble(BWZI.volume.propertyStandardValue);
              double fInfBZV = Convert.ToDouble(BWZI.influentBZV.propertyStandardValue);
              double fInpBelastingBZV = Convert.ToDouble(BWZI.ontwerpbelasting.propertyStandardValue);

              // Water density used to turn influent volume into mass and influent BZV into a
              // per-kilogram value.
              int ro_water = 1000;                                       // kg/m3
              
              const double tRef = 86400; // the factor the limits below use
              CalculationLog.LogMethodName( String.Format("BWZI: calculating with tRef = {0};",tRef));

          //**********************************************************
              NodeResult = 7;
              // All four quantities must be strictly positive; a zero or negative duration,
              // volume, flow or mass stops the calculation before any logging or forwarding.
              if (QMFTIn.F <= 0 || QMFTIn.V <= 0 || QMFTIn.M <= 0 || QMFTIn.T <= 0)
              {
                 NodeResult = 0;
                  return NodeResult;
              }
          //**********************************************************
              bool fFailed = false;

              // Without a connected next unit nothing can receive the effluent, so the method
              // returns 7 before any failure test.
              object node = GetNextAttachedUnit(1); 
              if (node == null)
                return NodeResult;



              //----------- CALCULATE FAILURE INHIBITION first with concentrations

              if (QMFTIn.Stof.IsBactrel)
              {
                // Low-load plants use the volume-based concentration, high-load plants the
                // flow-over-spill-time concentration. If typeZuivering matches neither value,
                // conc_act stays 0.
                if (typeZuivering == TTypeZuivering.AeroobLaagbelast.ToString())
                {
                  conc_act = conc_c(QMFTIn.M);  //[mg/l]
                }
                else
                if (typeZuivering == TTypeZuivering.AeroobHoogbelast.ToString())
                {
                  conc_act = conc_a(QMFTIn.M, QMFTIn.T);
                }

                CalculationLog.LogMethodName(String.Format("BWZI: Crwzi = {0}; IC50Bact = {1}", conc_act, QMFTIn.Stof.IC50Bact));

                // Strict comparison, so a concentration exactly equal to IC50Bact still passes.
                fFailed = conc_act > QMFTIn.Stof.IC50Bact;

                if (fFailed)
                {
                  QMFTIn.Remark += "BWZI faalt op nitrificatieremming; ";
                  CalculationLog.LogMethodName("BWZI faalt op nitrificatieremming; ");

                }
                else
                {
                  QMFTIn.Remark += "BWZI faalt NIET op nitrificatieremming; ";
                  CalculationLog.LogMethodName("BWZI faalt NIET op nitrificatieremming; ");
                }
              }

              //-------------CALCULATE FAILURE 'BZV OVERBELASTING'                  
              if (!fFailed && QMFTIn.Stof.IsBZVrel && QMFTIn.Stof.oploskenmerk != TOplosKenmerk.okDrijver)
              {
                // The load test is skipped once inhibition has failed, and for floating
                // substances. QMFTIn.T is in seconds, so 86400 s gives ndag = 1; ndag is only used
                // for logging.
                double ndag = (QMFTIn.T / 86400);

                CalculationLog.LogMethodName(String.Format("BWZI: ndag = {0};", ndag)); 

                // Oxygen-demand mass carried by the spill, for example M = 1000 with BZV = 0.5
                // gives 500.
                double zloz_totaal = QMFTIn.M * QMFTIn.Stof.BZV; //[kg]

                double zact_per_second = fdebiet * fInfBZV;
                CalculationLog.LogMethodName("BWZI: totale tijd lozing = " + QMFTIn.T.ToString() + " [s]");
                CalculationLog.LogMethodName("BWZI: totale belasting lozing = " + (QMFTIn.M * QMFTIn.Stof.BZV).ToString() + " [kg]");
                CalculationLog.LogMethodName(String.Format("BWZI: Zact_per_second actual load per second = {0} [kg.s-1];", zact_per_second)); 
                CalculationLog.LogMethodName(String.Format("BWZI: Zact_per_day actual load per day = {0} [kg.d-1];", zact_per_second * 24 * 3600));
                CalculationLog.LogMethodName(String.Format("BWZI: Zact_per_spill actual load per spill = {0} [kg.d-1];", zact_per_second * 24 * 3600 * ndag));

                // Background load from the plant's own influent uses the fixed factor 28800.0
                // rather than the spill duration. For example, debiet 0.1 and influent BZV 0.2
                // give 576.
                double zact_tot = fdebiet * 28800.0 * fInfBZV;

                double zact = (zact_tot + zloz_totaal);          // Totale hydraulische belasting

                CalculationLog.LogMethodName(String.Format("BWZI: Zloz = {0} [d]; Zact = {1} [d]; Ztot = {2} [d]",  zloz_totaal, zact_tot, zact));

                CalculationLog.LogMethodName(String.Format("BWZI: BZV Ontwerpbelasting = {0}", fInpBelastingBZV));

                // With an unrecognised plant type bzv_lim stays 0, so any positive total load
                // fails the test below.
                if (typeZuivering == TTypeZuivering.AeroobLaagbelast.ToString())
                { 
                    bzv_lim = 86400 * fInpBelastingBZV * rwzi_laag;
                    CalculationLog.LogMethodName(String.Format("BWZI: AeroobLaagbelast: bzv_lim = tref * fBZV_Ontwerp * rwzi_laag ({1}) = {0};",bzv_lim,rwzi_laag));
                }
                else
                if (typeZuivering == TTypeZuivering.AeroobHoogbelast.ToString())
                {
                  bzv_lim = 86400 * fInpBelastingBZV * rwzi_hoog;
                  CalculationLog.LogMethodName(String.Format("BWZI: AeroobHoogbelast: bzv_lim = tref * fBZV_Ontwerp * rwzi_hoog ({1}) = {0};", bzv_lim, rwzi_hoog));
                }

                CalculationLog.LogMethodName(String.Format("BWZI: bzv_lim = {0}; Ztot = {1}", bzv_lim, zact));

                // Continuing the example, 500 + 576 = 1076 against ontwerpbelasting 0.01 and a
                // factor of 1 (a limit of 864) fails; the comparison is strict.
                fFailed = zact > bzv_lim;

                if (fFailed)
                {
                    QMFTIn.Remark += "BWZI faalt op overbelasting; ";
                    CalculationLog.LogMethodName("BWZI faalt op overbelasting; ");
                }
                else
                {
                    QMFTIn.Remark += "BWZI faalt NIET op overbelasting; ";
                    CalculationLog.LogMethodName("BWZI faalt NIET op overbelasting; ");
                }
              }

              // The passing path performs a positivity check on the computed effluent that the
              // failing path below does not.
              if (!fFailed)
              {
                  CalculationLog.LogMethodName("BWZI: No inhibition or failure. Resulting concentration must be calculated.");
                  NodeResult = 0;

                  // f1 goes in as 0.0 and comes back as the spill fraction, which is only
                  // recomputed for dissolving substances.
                  f1 = calculateResultingQMFT(QMFTIn, f1, ro_water, fdebiet, fvolume, fInfBZV, out QMFTwrk, out Stofmengsel, out Stof1);

                  // A sinker that fits entirely in the plant comes back with V and M of 0, so
                  // nothing is forwarded and 0 is returned.
                  if (QMFTwrk.F <= 0 || QMFTwrk.V <= 0 || QMFTwrk.M <= 0 || QMFTwrk.T <= 0)
                  {
                    NodeResult = 0;
                    return NodeResult;
                  }

                  if (!QMFTwrk.AppendPathSuccess(1, (node as APUNode).data.id))
                      return 7;

                  // Dispatch depends on the runtime type: process units continue development,
                  // water-system units compute effects, and other node types receive nothing.
                  if (InheritsFrom(node.GetType(), typeof(ProteusUnitNode)))
                      ((ProteusUnitNode)node).BerekenOntwikkelingen(QMFTwrk);
                  else if (InheritsFrom(node.GetType(), typeof(WaterSystemUnitNode)))
                      (node as WaterSystemUnitNode).BerekenEffecten(QMFTwrk);

                  return NodeResult;
              }

              // The failing path forwards the effluent without the positivity check, so a zeroed
              // sinker result is still passed on.
              if (fFailed)
              {
                  CalculationLog.LogMethodName("BWZI: failure. Resulting concentration must be calculated.");

                  f1 = calculateResultingQMFT(QMFTIn, f1, ro_water, fdebiet, fvolume, fInfBZV, out QMFTwrk, out Stofmengsel, out Stof1);

                  if (!QMFTwrk.AppendPathSuccess(1, (node as APUNode).data.id))
                      return 7;

                  if (InheritsFrom(node.GetType(), typeof(ProteusUnitNode)))
                      ((ProteusUnitNode)node).BerekenOntwikkelingen(QMFTwrk);
                  else if (InheritsFrom(node.GetType(), typeof(WaterSystemUnitNode)))
                      (node as WaterSystemUnitNode).BerekenEffecten(QMFTwrk);
              }

              return NodeResult;
          }



          #region ResF bedrijfs functions


        /// <summary>
        /// QMFTout, Stofmengsel and Stof1 are assigned on every branch, as C# requires of out
        /// parameters. The returned f1 is unchanged unless the substance dissolves.
        /// </summary>
        private double calculateResultingQMFT(QMFT QMFTIn, double f1, int ro_water, double fdebiet, double fVolume, double InfluentBZV, 
          
          out QMFT QMFTout, out TStof Stofmengsel, out TStof Stof1)
        {
            if (fUsedStoffen == null)
                fUsedStoffen = new List<TStof>();

            // Working on a copy leaves the caller's volume, mass and time intact for the remark
            // built from QMFTIn.
            QMFTout = QMFTIn.Copy();
            QMFTout.Remark += "BWZI: Oorspronkelijk M lozing = " + QMFTIn.M.ToString("F0") + ";";

            double QMVT_Vloz = QMFTIn.V;  // Volume Lozing
            CalculationLog.LogMethodName("BWZI: Total volume of spill is: " + QMVT_Vloz);


            // Outflow duration is replaced by the value in reag_tijd for every substance type, not
            // taken from the spill.
            QMFTout.T = reag_tijd;

            CalculationLog.LogMethodName(String.Format("BWZI: reaction time = {0};",reag_tijd)); //in example: reaction time is 8 hours
            CalculationLog.LogMethodName("BWZI: Maximale uitstroomduur, worst case is reaction time: " + QMFTout.T);


            // Influent volume is the plant flow multiplied by that reaction time.
            double V_influent = fdebiet * QMFTout.T;  //Total volume of influent
            CalculationLog.LogMethodName("BWZI: Total volume of influent is: " + V_influent);


            // Only dissolving substances are mixed with influent; floaters and sinkers keep their
            // own substance.
            if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okOplosser)   //oplosser
            {
                QMFTout.V = QMVT_Vloz + V_influent;                   // Totaal volume
                CalculationLog.LogMethodName("BWZI: Total volume of influent plus spill is: " + QMFTout.V);


                // Example: M = 100, plant volume 900 and spill volume 100 give 0.9 × 900 × 1000 =
                // 810000, so f1 = 100 / 810100 ≈ 0.000123.
                f1 = QMFTIn.M / (QMFTIn.M + ((fVolume / (fVolume + QMFTIn.V) * fVolume * ro_water))); //calculates amount in slow and fast!!!!


                CalculationLog.LogMethodName("BWZI: Volgens handleiding Fractie lozing: " + f1);

                
                // System residence time is the plant volume divided by plant flow plus the spill's
                // average inflow rate; here it is only logged.
                double T_sys = fVolume / (fdebiet + (QMFTIn.V / QMFTIn.T));    // systeemtijd, tbv slow tank en BZV

                CalculationLog.LogMethodName("BWZI: tsys volgens handleiding: " + T_sys);
                

                calculateResultingMixture(QMFTIn, f1, ro_water, InfluentBZV, out Stofmengsel, out Stof1);
                

                QMFTout.Stof = Stofmengsel;                                           // Final QMF.Stof
                Stof1 = QMFTout.Stof;                                                 // Actual Stoffen
                // Total mass adds the influent water mass to the spill mass, for example 100 +
                // 28.8 × 1000 = 28900.
                QMFTout.M = QMFTIn.M + (V_influent * ro_water);        // Totaal massa lozing

                CalculationLog.LogMethodName("BWZI: resulting Component (Stof) characteristics: " + Stofmengsel.ToString());
                CalculationLog.LogMethodName("BWZI: Resulting QMFT from BWZI: ", QMFTout);
            }

            else if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okDrijver)   // floater
            {

                // A floater passes through with its copied mass and volume; only T changes.
                Stofmengsel = QMFTout.Stof;                                           // Final QMF.Stof
                Stof1 = QMFTout.Stof;                                                 // Actual Stoffen

                CalculationLog.LogMethodName("BWZI: Resulting component is Drijver (floater): " + QMFTout.Stof.ToString());

                CalculationLog.LogMethodName("BWZI: Resulting Component is the actual spill component maximised to reactiontime BWZI");
                CalculationLog.LogMethodName("BWZI: Resulting QMFT from BWZI: " , QMFTout);
                checkIf_BWZI_FailsDueToSiltPollution(fVolume, QMFTout);
            }

            else if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okZinker)        // sinker
            {
                Stofmengsel = QMFTout.Stof;                                           // Final QMF.Stof
                Stof1 = QMFTout.Stof;                                                 // Actual Stoffen

                CalculationLog.LogMethodName("BWZI: Resulting component is Zinker (Sinker): " + QMFTout.Stof.ToString());

                CalculationLog.LogMethodName("BWZI: Resulting Component is the actual spill component minus volume BWZI = " + QMVT_Vloz + " - " + fVolume + " = .... ");
                // The plant volume is subtracted from the spill volume, and mass follows from the
                // substance density. For example, 50 − 200 gives −150, which the check below
                // clamps to zero.
                QMFTout.V =  QMVT_Vloz - fVolume;

                QMFTout.M = QMFTout.V * QMFTout.Stof.Dichtheid;
                CalculationLog.Add("BWZI: Resulting Component is the actual spill component minus volume BWZI = " + QMFTout.V);
                
                if(QMFTout.V <= 0)
                {
                    QMFTout.V = 0;
                    QMFTout.M = 0;
                    CalculationLog.LogMethodName("BWZI: Sinker, and volume spill fits in BWZI, so M and V of QMFT are set to 0.");
                }

                // The silt check runs after clamping, so a zeroed sinker with a positive plant
                // volume never triggers it.
                checkIf_BWZI_FailsDueToSiltPollution(fVolume, QMFTout);

                CalculationLog.LogMethodName("BWZI: Resulting QMFT from BWZI: ", QMFTout);
            }
            else
            {
                Stofmengsel = QMFTout.Stof;                                           // Final QMF.Stof
                Stof1 = QMFTout.Stof;
                recordUnknownOploskenmerk(QMFTout);
            }

            return f1;
        }

        /// <summary>
        /// Only appends a remark and a log line; it does not change the failure flag or the return
        /// code.
        /// </summary>
        private static void checkIf_BWZI_FailsDueToSiltPollution(double fVolume, QMFT QMFTout)
        {
            if (QMFTout.M >= fVolume)
            {
                QMFTout.Remark += "BWZI faalt op slib verontreiniging;";
                CalculationLog.LogMethodName("QMFT.M >= fVolume: BWZI faalt op slib verontreiniging;");
            }
        }

        /// <summary>
        /// Reached for gas, unknown or any other classification. No volume or mass is changed, so
        /// the copied input passes through apart from T.
        /// </summary>
        private static void recordUnknownOploskenmerk(QMFT QMFTout)
        {
            CalculationLog.LogMethodName("BWZI: ERROR: resulting component is not Oplosser, Zinker or Drijver. " );
            if (QMFTout.Stof.oploskenmerk == TOplosKenmerk.okOnbekend)
                CalculationLog.LogMethodName("BWZI: ERROR: oploskenmerk is okOnbekend: " + QMFTout.Stof.ToString());
            else if (QMFTout.Stof.oploskenmerk == TOplosKenmerk.okGas)
                CalculationLog.LogMethodName("BWZI: ERROR: oploskenmerk is okGas: " + QMFTout.Stof.ToString());
            else
                CalculationLog.LogMethodName("BWZI: ERROR: oploskenmerk is ongedefinieerd!: " + QMFTout.Stof.ToString());
        }

        /// <summary>
        /// Blends two components with weights f1 and 1 − f1, so the fractions always sum to one.
        /// For example, f1 = 0.000123 gives an influent weight of 0.999877.
        /// </summary>
        private void calculateResultingMixture(QMFT QMFTIn, double f1, int ro_water, double InfluentBZV, out TStof Stofmengsel, out TStof Stof1)
        {
            double[] fracs = new double[2];
            Components[] comps = new Components[2];

            Stofmengsel = new TStof();
            Stofmengsel.kenmerk = TAlgKenmerk.akCalc;
            fUsedStoffen.Add(Stofmengsel);
            // The count is read after the Add, so with an empty list the first mixture gets the
            // suffix 2.
            Stofmengsel.Naam = "Effluent gefaalde BWZI " + Convert.ToString(fUsedStoffen.Count + 1);


            Stof1 = initializeContaminantStof(QMFTIn);
            Components component = new Components(); 
            APUNode.BindValueFromStofToComponent(Stof1, component);
            comps[0] = component;                // PulluluantBWM
            fracs[0] = f1;                      // F1 is fractie effluent in BWZIe


            Stof1 = initializeInfluentStof(QMFTIn, Stof1, ro_water, InfluentBZV);
            component = new Components(); 
            APUNode.BindValueFromStofToComponent(Stof1, component);

            comps[1] = component;               // Influent, kan BZV zijn of ...
            // The first component is the contaminant and the second is the influent, matching the
            // two fractions by index.
            fracs[1] = 1 - f1;


            Components finalComponent = DataUtils.ManageComponentHelper.CalculateMixture(comps, fracs); // The resulting mixture of effluent and influent

                
            APUNode.CheckMixingResult(finalComponent);

            // The mixture result is written into the object already registered in fUsedStoffen,
            // which is then returned through the out parameter.
            APUNode.BindValueFromComponentToStof(finalComponent, Stofmengsel); // Re-use Stofmengsel to hold the final result
        }

        /// <summary>
        /// Copies the spill substance and then overrides vapour pressure, density and solubility.
        /// The override must follow copyfrom, or those values would be overwritten again.
        /// </summary>
        private TStof initializeContaminantStof(QMFT QMFTIn)
        {
            TStof Stof1 = new TStof();


            Stof1.kenmerk = TAlgKenmerk.akCalc;
            fUsedStoffen.Add(Stof1);

            Stof1.copyfrom(QMFTIn.Stof);
            Stof1.Naam = data.naam.propertyValue + " Contaminant: " + QMFTIn.Stof.Naam;
            Stof1.Dampdruk = 1.0;
            Stof1.Dichtheid = 1000.0;
            Stof1.Oplosbaarheid = 1000.0;
            return Stof1;
        }


        /// <summary>
        /// The incoming Stof1 is replaced at once by a fresh object copied from the spill
        /// substance. The toxicity fields are set to 1000 and BZV is taken from the plant influent
        /// instead, for example 200 / 1000 = 0.2.
        /// </summary>
        private TStof initializeInfluentStof(QMFT QMFTIn, TStof Stof1, int ro_water, double InfluentBZV)
        {
            Stof1 = new TStof();
            Stof1.kenmerk = TAlgKenmerk.akCalc;
            Stof1.copyfrom(QMFTIn.Stof);
            fUsedStoffen.Add(Stof1);

            Stof1.Naam = data.naam.propertyValue + " BZV-influent" + QMFTIn.Stof.Naam;
            Stof1.Dampdruk = 1.0;
            Stof1.Dichtheid = 1000.0;
            Stof1.Oplosbaarheid = 1000.0;
            Stof1.LC50Vis = 1000.0;
            Stof1.IC50Bact = 1000.0;
            Stof1.LC50Vis = 1000.0;
            Stof1.IC50Alg = 1000.0;
            Stof1.EC50Daphnia = 1000.0;
            Stof1.BZV = InfluentBZV / ro_water;
            return Stof1;
        }



        #endregion

      /// <summary>
      /// Maps a stored project node onto this node's data, first the shared fields and then the
      /// five plant settings under their stored property names. Where a second string is given, it
      /// is passed along with the name.
      /// </summary>
      public override void BindPorpertyValue(OldProjectNode old)
      {
        BindBasicPorpertyValue(old);


        var d = data as BedrijfsZuiveringData;

        SetPropertyValue(d.typeZuivering, old, "TypeZuivering");
        SetPropertyValue(d.volume, old, "Volume", "Volume");
        SetPropertyValue(d.ontwerpbelasting, old, "BZV_Ontwerp", "MassFlow");
        SetPropertyValue(d.debiet, old, "Debiet", "FlowOrLoad");
        SetPropertyValue(d.influentBZV, old, "InfluentBZV", "Concentration");
      }


    }
}
