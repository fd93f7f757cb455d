/*
 * Models hazardous-liquid transfer units as diagram nodes that create release scenarios and pass
 * them downstream as QMFT records carrying F, V, M and T. ProteusUnitNode.BerekenOntwikkelingen
 * splits each record over three outgoing channels: through-flow, buffering and overflow. It scales
 * F by valve failure probabilities and reduces V, M and T for the volume a unit holds back. It
 * then recurses into the next unit node or hands the record to a water-system node.
 * OverslagNode.RekenMR sets the order of work: load substances, build per-substance base
 * scenarios, add fire variants, then propagate every record. OverslagSpoorNode supplies the
 * rail-specific formulas, input checks and reading of the substance grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using Northwoods.Go;
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.Utility;
using i = TorvoVo.Resources.GeneralForm;
using int16 = System.Int16;

namespace TorvoVo.nodes
{
    /// <summary>
    /// This is the base class for all Proteus Tanknodes
    /// </summary>
    [Serializable]
    public abstract class ProteusUnitNode : APUNode
    {
        public ProteusUnitNode() { }

        /// <summary>
        /// The base implementation ignores the value.
        /// </summary>
        public virtual void SetOppervlak(double Value) { }

        #region QMFT berekeningen
        /// <summary>
        /// QMFT ontwikkelingsberekeningen.
        /// </summary>
        /// <param name="QMFTIn">De instromer die de Segmentmethode in trapjes aftekent.</param>
        /// <returns>int: 0 = succes, 7 = cyclisch.</returns>
        public virtual int BerekenOntwikkelingen(QMFT QMFTIn)
        {
            // Logs the incoming record before any of its fields are changed by the branches below.
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);

            // hulpvariabelen
            double PdT, PbT;
            double Factor_V;
            // The argument picks the outgoing channel: 2 for through-flow, 1 for buffering, 0 for
            // overflow, the same indices passed to AppendPathSuccess below; a null result means
            // nothing is attached and that branch is skipped.
            object nextnodeChannel1, nextnodeChannel2, nextnodeChannel3;
            nextnodeChannel1 = GetNextAttachedUnit(2);
            nextnodeChannel2 = GetNextAttachedUnit(1);
            nextnodeChannel3 = GetNextAttachedUnit(0);

            // Both probabilities start at zero, so an unconnected channel never takes a share of
            // F.
            PbT = 0.0; PdT = 0.0;
            if (nextnodeChannel1 != null)
            {
                // Row 2 of the table holds through-flow valve probabilities; the column is the
                // valve setting parsed from the stored standard value, and int.Parse throws if
                // that value is not an integer.
                PdT = Constant.AfsluiterFaalKans[2, int.Parse((data as ProteusUnitData).afsluiterDoorstromen.propertyStandardValue)];
                Utility.CalculationLog.LogMethodName("   Doorstromen pD: " + PdT, QMFTIn);
            }
            if (nextnodeChannel2 != null)
            {
                PbT = Constant.AfsluiterFaalKans[1, int.Parse((data as ProteusUnitData).afsluiterBufferen.propertyStandardValue)];
                Utility.CalculationLog.LogMethodName("   Bufferen pB: " + PbT, QMFTIn);
            }

            #region Doorstromen

            // The branch copy takes the PdT share of F and the incoming record keeps the rest, so
            // total frequency is conserved: F = 1e-4 with PdT = 0.1 gives 1e-5 to the branch and
            // leaves 9e-5.
            if (PdT > 1.0E-20) // gebufferde vloeistof die doorstroomd
            {
                QMFT QMFTnDs = QMFTIn.Copy();
                QMFTnDs.F *= PdT;
                QMFTIn.F = (1.0 - PdT) * QMFTIn.F;
                Utility.CalculationLog.LogMethodName("   Doorstromen QMFTIn corrected for pD: ", QMFTIn);
                Utility.CalculationLog.LogMethodName("   Doorstromen QMFTnw: ", QMFTnDs);
                // A branch record is forwarded only if F, V, M and T are all positive; otherwise
                // it is dropped.
                if (QMFTnDs.F > 0 && QMFTnDs.V > 0 && QMFTnDs.M > 0 && QMFTnDs.T > 0)
                {
                    // A failed path append returns 7 at once, so the buffering and overflow
                    // branches of this node are not processed; return values of the recursive
                    // calls below are not checked.
                    if (QMFTnDs.AppendPathSuccess(2, (nextnodeChannel1 as APUNode).data.id) == false)
                        return 7;
                    Utility.CalculationLog.LogMethodName("   Doorstromen calling next unit with QMFTnw: ", QMFTnDs);

                    // Unit nodes recurse with the branch record and water-system nodes compute
                    // effects; a target of any other kind receives nothing.
                    if (InheritsFrom(nextnodeChannel1.GetType(), typeof(ProteusUnitNode)))
                        (nextnodeChannel1 as ProteusUnitNode).BerekenOntwikkelingen(QMFTnDs);
                    else if (InheritsFrom(nextnodeChannel1.GetType(), typeof(WaterSystemUnitNode)))
                        (nextnodeChannel1 as WaterSystemUnitNode).BerekenEffecten(QMFTnDs);
                }
                else
                {
                    Utility.CalculationLog.LogMethodName("      No Ontwikkelingen or Effecten for QMFTnw : ", QMFTnDs);
                    QMFTnDs = null;
                }
            }

            #endregion

            #region Bufferen
            // Runs after through-flow, so PbT applies to the already reduced F: F = 1e-4, PdT =
            // 0.1, PbT = 0.2 gives 1.8e-5 to buffering and leaves 7.2e-5.
            if (PbT > 1.0E-20)
            {
                QMFT QMFTnBf = QMFTIn.Copy();
                QMFTnBf.F *= PbT;
                QMFTIn.F = (1.0 - PbT) * QMFTIn.F;
                Utility.CalculationLog.LogMethodName("   Doorstromen QMFTIn corrected for pB: ", QMFTIn);
                // If the buffering volume is at least V, the branch V becomes zero or negative and
                // the positivity check below drops the branch.
                QMFTnBf.V -= Convert.ToDouble((data as ProteusUnitData).bufferendVolume.propertyStandardValue);
                Utility.CalculationLog.LogMethodName("   Bufferen QMFTnw.V corrected for buffer volume: ", QMFTnBf);
                Factor_V = 1.0;
                // With a valve setting above zero, M and T shrink in proportion to the volume left
                // over, measured against QMFTIn.V, which still holds the undiminished volume: V =
                // 100 with buffer volume 30 gives V = 70 and a factor of 0.7. With setting zero
                // the factor stays 1 and M and T are unchanged.
                if (int.Parse((data as ProteusUnitData).afsluiterBufferen.propertyStandardValue) > 0)
                {
                    Factor_V = QMFTnBf.V / QMFTIn.V;
                    Utility.CalculationLog.Add("   (buffer calculation) fractie = " + Factor_V);
                    Utility.CalculationLog.LogMethodName("   (buffer calculation) QMFTnw =", QMFTnBf);
                    Utility.CalculationLog.LogMethodName("   (buffer calculation) QMFTIn = ", QMFTIn);
                }
                QMFTnBf.M = Factor_V * QMFTnBf.M;
                QMFTnBf.T = Factor_V * QMFTnBf.T;
                Utility.CalculationLog.LogMethodName("   Buffering QMFTnw: ", QMFTnBf);

                if (QMFTnBf.F > 0 && QMFTnBf.V > 0 && QMFTnBf.M > 0 && QMFTnBf.T > 0)
                {
                    if (QMFTnBf.AppendPathSuccess(1, (nextnodeChannel2 as APUNode).data.id) == false)
                        return 7;
                    Utility.CalculationLog.LogMethodName("   Buffering calling next unit with QMFTnw: ", QMFTnBf);
                    if (InheritsFrom(nextnodeChannel2.GetType(), typeof(ProteusUnitNode)))
                        (nextnodeChannel2 as ProteusUnitNode).BerekenOntwikkelingen(QMFTnBf);
                    else if (InheritsFrom(nextnodeChannel2.GetType(), typeof(WaterSystemUnitNode)))
                        (nextnodeChannel2 as WaterSystemUnitNode).BerekenEffecten(QMFTnBf);
                }
                else
                {
                    Utility.CalculationLog.LogMethodName("      No Ontwikkelingen or Effecten for QMFTnw : ", QMFTnBf);
                    QMFTnBf = null;
                }
            }
            #endregion

            #region Overstromen
            // Overflow works on QMFTIn itself, not a copy, using whatever F the first two branches
            // left; the caller's record is therefore modified in place.
            if (QMFTIn.F > 0 && nextnodeChannel3 != null)
            {
                // Subtracts the volume the unit can hold; only the excess overflows.
                QMFTIn.V -= Convert.ToDouble((data as ProteusUnitData).bergendVolume.propertyStandardValue);
                Factor_V = 1.0;
                if (Convert.ToDouble((data as ProteusUnitData).bergendVolume.propertyStandardValue) > 0)
                {
                    // The divisor adds the storage back, so the factor is remaining V over
                    // original V: V = 100 with storage 40 gives V = 60 and a factor of 60 / 100 =
                    // 0.6.
                    Factor_V = QMFTIn.V / (QMFTIn.V + Convert.ToDouble((data as ProteusUnitData).bergendVolume.propertyStandardValue));
                    Utility.CalculationLog.Add("   fractie = " + Factor_V);
                    Utility.CalculationLog.Add("   bergend V = " + Convert.ToDouble((data as ProteusUnitData).bergendVolume.propertyStandardValue));
                    Utility.CalculationLog.Add("   QMFTIn.V = " + (QMFTIn.V));
                }
                QMFTIn.M = Factor_V * QMFTIn.M;
                QMFTIn.T = Factor_V * QMFTIn.T;
                Utility.CalculationLog.LogMethodName("   Overstromen QMFTIn: ", QMFTIn);
                // When storage holds all of V, V is zero or less and nothing is forwarded; setting
                // QMFTIn to null affects only the local reference.
                if (QMFTIn.F > 0 && QMFTIn.V > 0 && QMFTIn.M > 0 && QMFTIn.T > 0)
                {
                    if (QMFTIn.AppendPathSuccess(0, (nextnodeChannel3 as APUNode).data.id) == false)
                        return 7;
                    Utility.CalculationLog.LogMethodName("   Overstromen calling next unit with QMFTIn: ", QMFTIn);
                    if (InheritsFrom(nextnodeChannel3.GetType(), typeof(ProteusUnitNode)))
                        (nextnodeChannel3 as ProteusUnitNode).BerekenOntwikkelingen(QMFTIn);
                    else if (InheritsFrom(nextnodeChannel3.GetType(), typeof(WaterSystemUnitNode)))
                        (nextnodeChannel3 as WaterSystemUnitNode).BerekenEffecten(QMFTIn);
                }
                else
                {
                    Utility.CalculationLog.LogMethodName("      No Ontwikkelingen or Effecten for QMFTIn : ", QMFTIn);
                    QMFTIn = null;
                }
            }
            #endregion

            // Also reached when a branch was skipped or dropped; only a failed path append returns
            // 7.
            return 0;
        }
        #endregion

        /// <summary>
        /// BepaalBrandDuur
        /// </summary>
        public double BepaalBrandDuur(
            DataModel.TStof AStof,
            double BBS,
            double M_in,
            double Oppervlak,
            double OKlein,
            double OMedium,
            double OGroot,
            double TNihil,
            double TKlein,
            double TMedium,
            double TGroot)
        {
            double returnvar = 0.0;
            // Only an exact string match against the K1, K2 or Knietingevuld names yields a burn
            // time; every other flash-point value gives zero.
            if (AStof.Vlampunt == TVlamPunt.Knietingevuld.ToString() ||                    //ac.2.8 1i1345.28
                AStof.Vlampunt == TVlamPunt.K1.ToString() || AStof.Vlampunt == TVlamPunt.K2.ToString())
            {
                // The time needed to burn all of M_in at rate BBS caps the result; a BBS of zero
                // makes this infinite, so the size class alone decides.
                double MaxVerbDuur = M_in / BBS;

                // The area picks a duration class with strict comparisons: up to OKlein gives
                // TNihil, above OKlein TKlein, above OMedium TMedium, above OGroot TGroot. If the
                // thresholds were 10, 100 and 1000, an area of 500 would give TMedium.
                double KleinDuur = TNihil;
                if (Oppervlak > OKlein)
                {
                    KleinDuur = TKlein;
                    if (Oppervlak > OMedium)
                    {
                        KleinDuur = TMedium;
                        if (Oppervlak > OGroot)
                            KleinDuur = TGroot;
                    }
                }
                // The result is the shorter of the class duration and the time to burn all the
                // mass, so a small mass can end the fire early.
                returnvar = Math.Min(MaxVerbDuur, KleinDuur);
            }
            else
            {
                returnvar = 0.0;
            }
            Utility.CalculationLog.Add("   Brandduur = " + returnvar);
            return returnvar;
        }

        /// <summary>
        /// The base version only logs and returns 0; OverslagNode overrides it with the full
        /// calculation sequence.
        /// </summary>
        public virtual int RekenMR()
        {
            CalculationLog.LogMethodName(data.naam.propertyValue);
            return 0;
        }

        #region Basisscenariob

        /// <summary>
        /// BerekenBasisscenarios
        /// </summary>
        public virtual int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            // Adds no scenarios; the list is left unchanged.
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            return 0;
        }
        #endregion
        #region OpenGraph

        /// <summary>
        /// Openstaande GraphDoc
        /// </summary>
        public GraphDoc Open(FileStream stream, string path)
        {
            // A null stream returns null without attempting a load.
            if (stream != null)
            {
                GraphDoc document = null;
                // The finally block closes the stream even if Load throws; the exception still
                // reaches the caller.
                try
                {
                    // restore graph from the loaded FileStream
                    document = GraphDoc.Load(stream, path);
                }
                finally
                {
                    // finally close the FileStream
                    stream.Close();
                }

                // update the collection.
                if (document != null)
                {
                    return document;
                }
            }

            return null;
        }

        #endregion
    }

    #region Overslag
    /// <summary>
    ///  OVERSLag
    /// </summary>
    [Serializable]
    public class OverslagNode : ProteusUnitNode
    {
        /// <summary>
        /// Set per substance in BerekenBasisscenarios and read by the scenario methods, so those
        /// values are valid only for the substance currently being processed in that loop.
        /// </summary>
        public double AantalOverslagen;
        public double Overslagduur;

        public OverslagNode() { }

        /// <summary>
        /// The defaults add no scenarios and return 0.
        /// </summary>
        public virtual int FalenTaskW(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        { return 0; }

        public virtual int FalenOverslagVerbinding(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        { return 0; }

        public virtual int Overvullen(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        { return 0; }

        public virtual int BerekenBrandScenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        { return 0; }

        /// <summary>
        /// The order matters: substances must be loaded before base scenarios are built, and fire
        /// scenarios read the list the base scenarios produce.
        /// </summary>
        public override int RekenMR()
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 1));
            GetAllStofs();

            int retval = 0;

            #region Initialisatie
            List<QMFT> ResQMFT = new List<QMFT>();
            QMFT AQMFT = new QMFT();
            // Every scenario method starts its records from BasisQMFT.Copy(), so this ID is set
            // once on the template here.
            AQMFT.riskUnitID = (data as OverslagData).id;
            retval = BerekenBasisscenarios(ref ResQMFT, AQMFT);

            #region BerekenBrandScenarios

            // Only the value returned by this call reaches the caller; the earlier retval is
            // overwritten.
            retval = BerekenBrandScenarios(ref ResQMFT, AQMFT);
            #endregion
            #endregion

            #region Ontwikkelingsberekening
            // Iterates backwards so that RemoveAt leaves the remaining indices valid; each record
            // is propagated and then discarded, and the return value of BerekenOntwikkelingen is
            // ignored.
            for (int i = ResQMFT.Count - 1; i >= 0; i--)
            {
                QMFT nQMFT = ResQMFT[i];
                BerekenOntwikkelingen(nQMFT);
                ResQMFT.RemoveAt(i);
            }
            #endregion
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 100));
            return retval;
        }

        #region Base_Scenarios
        /// <summary>
        /// BerekenBasisscenarios
        /// </summary>
        public override int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int retval, i;
            // Pump flow depends only on the connection diameter, so it is computed once for all
            // substances.
            double aOw = Pompflow(Convert.ToSingle((data as OverslagData).Diameteroverslagverbinding.propertyStandardValue));
            retval = 0;
            // One working record is reused for all substances with only ss replaced; the scenario
            // methods copy it again before adding, so added records do not share it.
            QMFT unitQMFT = BasisQMFT.Copy();
            for (i = 0; i < StofRegister.Count; i++)
            {
                TStofstRoomData ss = (TStofstRoomData)StofRegister[i];
                // Number of transfers is throughput over amount per transfer: Doorzet 1,000,000
                // and MperO 50,000 give 20. Overslagduur is throughput over mass flow: with aOw
                // 0.01 and density 800 it is 1,000,000 / 8 = 125,000.
                AantalOverslagen = ss.Doorzet / ss.MperO;
                Overslagduur = ss.Doorzet / (aOw * ss.stof.Dichtheid);
                unitQMFT.ss = ss;
                retval = FalenTaskW(ref RescQMFT, unitQMFT);
                retval = FalenOverslagVerbinding(ref RescQMFT, unitQMFT);
                // Overfill is only added for loading rows; the cast requires the register to hold
                // TStofstroomoverslag entries.
                if ((ss as TStofstroomoverslag).Laden == TJaNee.Ja.ToString()) // Laden
                {
                    retval = Overvullen(ref RescQMFT, unitQMFT);
                }
            }
            unitQMFT = null;
            // Returns only the value of the last scenario call.
            return retval;
        }

        #endregion
    }
    #endregion

    #region Overslag spoor
    /// <summary>
    /// Rail transfer variant: supplies the concrete scenario formulas and reads its substances from
    /// the grid in OverslagSpoorData.
    /// </summary>
    [Serializable]
    public class OverslagSpoorNode : OverslagNode
    {
        public OverslagSpoorNode()
        {
            Initialize(null, "MR_OverslagSpoor", "", i.Node_TransferTrain, 0, 2);//set icon name, tooltip and port count
            // Every method in this class casts data to OverslagSpoorData, so this assignment must
            // stay in the constructor.
            data = new OverslagSpoorData();
            data.naam.propertyValue = i.Node_TransferTrain;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            ToolTipText = i.Node_TooltipFor + i.Node_TransferTrain;

            // Add overstromen & doorstromenPort
            GoGeneralNodePort port = (GoGeneralNodePort)Ports.ElementAt(0);
            // Port 0 is configured for overflow and port 1 for through-flow; no buffering port is
            // configured here.
            PortsUtl.setOverstromenPort(port, true);
            GoGeneralNodePort port2 = (GoGeneralNodePort)Ports.ElementAt(1);
            PortsUtl.setDoorstromenPort(port2, true);

            SetPortSN(true, false, true);
        }

        public override bool isAllFieldsFilledByUser()
        {
            // Each check only records its error and moves on, so the user sees every missing field
            // at once instead of only the first.
            bool allFieldsFilled = true;
            string s = "";
            if (!base.isAllFieldsFilledByUser())
            {
                allFieldsFilled = false;
            }

            OverslagSpoorData od = data as OverslagSpoorData;

            #region Stoffen Grid
            if (od.StoffenSubData == null || od.StoffenSubData.Rows.Count < 2)  //must have more than one row (1st header row + index row = 2)
            {
                allFieldsFilled = false;
                s = string.Format("{0}:{1}", data.naam.propertyValue, od.Stoffen.propertyName); //add to error list
                Calculation.AddPropertyError(s);
            }
            #endregion

            #region AfsluiterSet
            // Checks the display value, while BerekenOntwikkelingen parses the standard value of
            // the same property.
            if (od.afsluiterDoorstromen.propertyValue == ((int)TAfsluiterSet.NietIngevuld).ToString())
            {
                allFieldsFilled = false;
                s = string.Format("{0}:{1}", data.naam.propertyValue, od.afsluiterDoorstromen.propertyName); //add to error list
                Calculation.AddPropertyError(s);
            }
            #endregion
            #region BlusStof
            if (od.BlusStof.propertyValue == TBlusStof.bsNietIngevuld.ToString())
            {
                allFieldsFilled = false;
                s = string.Format("{0}:{1}", data.naam.propertyValue, od.BlusStof.propertyName); //add to error list
                Calculation.AddPropertyError(s);
            }
            #endregion


            #region Typeoverslagverbinding
            if (od.Typeoverslagverbinding.propertyValue == TTypeVerbinding.tvNietingevuld.ToString())
            {
                allFieldsFilled = false;
                s = string.Format("{0}:{1}", data.naam.propertyValue, od.Typeoverslagverbinding.propertyName); //add to error list
                Calculation.AddPropertyError(s);
            }
            #endregion
            return allFieldsFilled;
        }

        public override void GetAllStofs()
        {
            // A new register is created on every call, so repeated calculations do not accumulate
            // substances.
            StofRegister = new Tstofregister();
            OverslagSpoorData od = data as OverslagSpoorData;
            TStofstroomoverslag ss = null;

            //Get component class for database (only once is required)
            List<Components> Components = DataProvider.Components.ToList();
            Database.Components component = null;

            //Get conversion information from first row (header has no information)
            string[] convertInfo = null; // Qw, Mw, Vw
            // Row 0 carries the semicolon-separated unit codes used to convert columns col03,
            // col04 and col05 to standard values; if it has fewer than three parts, the indexing
            // below throws.
            if (od.StoffenSubData.Rows.Count > 0)
            {
                convertInfo = od.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(';');
            }

            for (int i = 1; i < od.StoffenSubData.Rows.Count; i++)//skip {index} row(0)!!
            {
                DataRow row = od.StoffenSubData.Rows[i];
                ss = new TStofstroomoverslag();
                ss.stof = new TStof();
                // "Laden" maps to Ja and "Lossen" to Nee; any other text maps to ni, and only Ja
                // triggers the overfill scenario.
                ss.Laden = row["col02"].ToString() == "Laden" ? TJaNee.Ja.ToString() : row["col02"].ToString() == "Lossen" ? TJaNee.Nee.ToString() : TJaNee.ni.ToString();
                ss.Doorzet = UnitHelper.GetToStandardValue(Convert.ToDouble(row["col03"].ToString()), convertInfo[0]);
                ss.MperO = UnitHelper.GetToStandardValue(Convert.ToDouble(row["col04"].ToString()), convertInfo[1]);
                ss.tijdfractie = UnitHelper.GetToStandardValue(Convert.ToDouble(row["col05"].ToString()), convertInfo[2]);
                component = FindComponent(Components, row["col01"].ToString());
                BindStofFromDB(ss.stof, component);
                StofRegister.Add(ss);
            }

        }

        public override int FalenOverslagVerbinding(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int retval = 0;
            QMFT qmft;
            // Any connection type other than the loading arm, including an unset one, uses the
            // hose frequency tables.
            string tvo = (data as OverslagSpoorData).Typeoverslagverbinding.propertyStandardValue;
            float D = Convert.ToSingle((data as OverslagSpoorData).Diameteroverslagverbinding.propertyStandardValue);
            double Ow = Pompflow(D);

            qmft = BasisQMFT.Copy();
            qmft.scenarioID = 18.ToString();

            if (tvo == TTypeVerbinding.tvlaadarm.ToString())
            {
                // The questionnaire supplies the frequency when enabled; otherwise the fixed table
                // entry [1,1] is used.
                if (Calculation.CalculationWithQuestionnaire == true)
                    qmft.F = Questionnaire.GetFrequency(DataModel.Constant.TTC.freqBreukLaadArm);
                else
                    qmft.F = DataModel.Constant.TTC.freqBreukLaadArm[1, 1];
            }
            else
            {
                if (Calculation.CalculationWithQuestionnaire == true)
                    qmft.F = Questionnaire.GetFrequency(DataModel.Constant.TTC.freqBreukLaadSlang);
                else
                    qmft.F = DataModel.Constant.TTC.freqBreukLaadSlang[1, 1];
            }

            // Scales the table frequency by the transfer time converted to hours: 3e-6 with
            // Overslagduur 125,000 gives 3e-6 × 125,000 / 3600 ≈ 1.04e-4.
            qmft.F = qmft.F * Overslagduur / Constant.secondsperhour;
            qmft.T = Constant.TTC.TUitstroming;
            // The full-bore outflow runs at pump flow for the fixed outflow duration, and mass
            // follows from the substance density.
            qmft.V = Ow * qmft.T;
            qmft.M = qmft.V * qmft.Stof.Dichtheid;
            RescQMFT.Add(qmft);
            Utility.CalculationLog.LogMethodName("   Falen overslagverbinding QMFT: ", qmft);

            // Scenario 19 is the leak case, built from a fresh copy of the base record.
            qmft = BasisQMFT.Copy();
            qmft.scenarioID = 19.ToString();

            if (tvo == TTypeVerbinding.tvlaadarm.ToString())
            {
                if (Calculation.CalculationWithQuestionnaire == true)
                    qmft.F = Questionnaire.GetFrequency(DataModel.Constant.TTC.freqLekLaadArm);
                else
                    qmft.F = DataModel.Constant.TTC.freqLekLaadArm[1, 1];
            }
            else
            {
                if (Calculation.CalculationWithQuestionnaire == true)
                    qmft.F = Questionnaire.GetFrequency(DataModel.Constant.TTC.freqLekLaadSlang);
                else
                    qmft.F = DataModel.Constant.TTC.freqLekLaadSlang[1, 1];
            }

            qmft.F = qmft.F * Overslagduur / DataModel.Constant.secondsperhour;
            qmft.T = Constant.TTC.TUitstroming;
            // Ow is reduced in place after the rupture scenario has used it, so the two scenarios
            // must stay in this order. Flow scales with the square of the diameter ratio: a ratio
            // of 0.1 gives 1% of pump flow.
            Ow = Ow * Math.Pow(Constant.Lek2DiameterVerhouding, 2);
            qmft.V = qmft.T * Ow;
            qmft.M = qmft.V * qmft.Stof.Dichtheid;
            RescQMFT.Add(qmft);
            Utility.CalculationLog.LogMethodName("   Lek QMFT: ", qmft);

            return retval;
        }

        public override int FalenTaskW(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int retval = 0;
            QMFT qmft = BasisQMFT.Copy();
            // Frequency is per-transfer failure times time fraction times transfer count, divided
            // by seconds per year.
            if (Calculation.CalculationWithQuestionnaire == true)
                qmft.F = Questionnaire.GetFrequency(DataModel.Constant.TTC.freqFalen) * qmft.ss.tijdfractie * AantalOverslagen / Constant.secondsperyear;
            else
                qmft.F = DataModel.Constant.TTC.freqFalen[1, 1] * qmft.ss.tijdfractie * AantalOverslagen / Constant.secondsperyear;

            qmft.scenarioID = 16.ToString();
            // The release is one full transfer amount MperO, with volume derived through density.
            qmft.T = Constant.TIGroteVolumina;
            qmft.M = qmft.ss.MperO;
            qmft.V = qmft.M / qmft.Stof.Dichtheid;
            RescQMFT.Add(qmft);
            Utility.CalculationLog.LogMethodName("   Falen TaskW QMFT: ", qmft);
            return retval;
        }

        public override int Overvullen(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int retval = 0;
            string tvo = (data as OverslagSpoorData).Typeoverslagverbinding.propertyStandardValue;
            QMFT qmft;
            float D = Convert.ToSingle((data as OverslagSpoorData).Diameteroverslagverbinding.propertyStandardValue);
            double Ow = Pompflow(D);
            qmft = BasisQMFT.Copy();
            qmft.scenarioID = 17.ToString();
            // Frequency is the number of transfers times the per-transfer overfill frequency, with
            // no time scaling.
            if (Calculation.CalculationWithQuestionnaire == true)
                qmft.F = AantalOverslagen * Questionnaire.GetFrequency(DataModel.Constant.TTC.freqOvervullen);
            else
                qmft.F = AantalOverslagen * DataModel.Constant.TTC.freqOvervullen[1, 1];

            // Volume is pump flow over the fixed outflow duration, as in the rupture scenario.
            qmft.T = Constant.TTC.TUitstroming;
            qmft.V = qmft.T * Ow;
            qmft.M = qmft.V * qmft.Stof.Dichtheid;
            RescQMFT.Add(qmft);
            Utility.CalculationLog.LogMethodName("   Overvullen QMFT: ", qmft);
            return retval;
        }

        public override int BerekenBrandScenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int retval = 0;
            double Q, tBr, VA, Em;
            TStof stof;
            int i;
            double A;
            QMFT qmft, QmftBrand, QmftBrndo;
            List<QMFT> qmftbrands = new List<QMFT>();

            // Fire records are collected in a separate list, so this loop visits only the base
            // records, which cover all substances.
            for (i = 0; i < RescQMFT.Count; i++)
            {
                qmft = RescQMFT[i];
                stof = qmft.ss.stof;
                // The parse ignores case and throws if the flash-point text is no TVlamPunt name;
                // only K1 and K2 continue, so Knietingevuld records get no fire scenario here.
                TVlamPunt TheEnum = (TVlamPunt)Enum.Parse(typeof(TVlamPunt), stof.Vlampunt, true);
                switch (TheEnum)
                {
                    case TVlamPunt.K1: Em = DataModel.Constant.K1Ontsteking; break;
                    case TVlamPunt.K2: Em = DataModel.Constant.K2Ontsteking; break;
                    default: continue;
                }
                A = Convert.ToDouble((data as OverslagSpoorData).Oppervlak.propertyStandardValue);
                // Without a configured area, the pool area is estimated from M and the free-pool
                // thickness.
                if (A == 0)
                {
                    A = qmft.M / DataModel.Constant.TTC.VrijePlasDikte;
                }
                // VA serves as the burn rate: it sets the duration cap M / VA in BepaalBrandDuur
                // and the mass burned below.
                VA = A * DataModel.Constant.BrandBronSterkte;
                tBr = BepaalBrandDuur(stof, VA, qmft.M, A,
                  DataModel.Constant.TTC.BrandKleinA, DataModel.Constant.TTC.BrandMediumA, DataModel.Constant.TTC.BrandGrootA,
                  DataModel.Constant.TTC.BrandNihilT, DataModel.Constant.TTC.BrandKleinT, DataModel.Constant.TTC.BrandMediumT, DataModel.Constant.TTC.BrandGrootT);
                // Fires shorter than the nihil duration produce no record, which happens when M /
                // VA falls below BrandNihilT.
                if (tBr >= DataModel.Constant.TTC.BrandNihilT)
                {
                    // The extinguishing water rate scales with area; foam divides it by
                    // RatioWaterSchuim.
                    Q = A * DataModel.Constant.QPerA;
                    string tblusstof = (data as OverslagSpoorData).BlusStof.propertyStandardValue;
                    if (tblusstof == TBlusStof.bsSchuim.ToString()) //check voor bluswater of schuim
                    { //schuim, dus minder bluswater.
                        Q = Q / DataModel.Constant.RatioWaterSchuim;
                    }
                    QmftBrand = qmft.Copy();
                    QmftBrand.brand = true;
                    QmftBrand.scenarioID = 25.ToString();//ac.2.8 1i1345.24
                    // Fires lasting longer than the medium duration get scenario 26 instead of 25.
                    if (tBr > DataModel.Constant.TTC.BrandMediumT)
                    {
                        QmftBrand.scenarioID = 26.ToString();//ac.2.8 1i1345.24
                    }
                    // M is what remains after burning at rate VA for tBr; V is extinguishing water
                    // plus the remaining liquid.
                    QmftBrand.M = qmft.M - VA * tBr;
                    QmftBrand.V = Q * tBr + QmftBrand.M / stof.Dichtheid;
                    QmftBrand.Bluswatervolume = Q * tBr;
                    QmftBrand.T = tBr;
                    // F is split between fire and non-fire, conserving the total: F = 1e-4 with Em
                    // = 0.1 gives the fire 1e-5 and leaves 9e-5 on the base record in RescQMFT.
                    QmftBrand.F = qmft.F * Em;
                    qmft.F = qmft.F - QmftBrand.F;
                    qmftbrands.Add(QmftBrand);
                    // Large fires also get a domino record. QmftBrand is already in qmftbrands,
                    // and because the list holds the same object its reduced F is what gets
                    // propagated: fire F 1e-5 with PDomino 0.2 gives the domino 2e-6 and leaves
                    // the fire 8e-6.
                    if (tBr >= DataModel.Constant.TTC.BrandGrootT)
                    {
                        QmftBrndo = qmft.Copy();
                        QmftBrndo.scenarioID = 26.ToString();//ac.2.8 1i1345.24
                        QmftBrndo.brand = true;
                        QmftBrndo.M = Math.Max(BasisQMFT.M, QmftBrand.M + 0.5 * qmft.ss.MperO);
                        QmftBrndo.V = QmftBrndo.M / stof.Dichtheid + Q * tBr;
                        QmftBrndo.Bluswatervolume = Q * tBr;
                        QmftBrndo.T = QmftBrand.T;
                        QmftBrndo.F = QmftBrand.F * DataModel.Constant.TTC.PDomino;
                        QmftBrand.F = QmftBrand.F * (1 - DataModel.Constant.TTC.PDomino);
                        Utility.CalculationLog.LogMethodName("   Corrected QmftBars  QMFT: ", QmftBrand);
                        qmftbrands.Add(QmftBrndo);
                    }
                }
            }
            // Fire records are appended in reverse; RekenMR walks the list from the end, so they
            // are propagated in the order they were created.
            for (i = qmftbrands.Count - 1; i >= 0; i--)
            {
                RescQMFT.Add(qmftbrands[i]);
                Utility.CalculationLog.LogMethodName("   Resulting QMFT: ", qmftbrands[i]);
            }
            qmftbrands = null;
            return retval;
        }

        public override void BindPorpertyValue(OldProjectNode old)
        {
            this.BindBasicPorpertyValue(old);
            OverslagSpoorData od = (data as OverslagSpoorData);
            // Copies values from the old project node by property name, passing a unit category
            // for values that need conversion.
            SetPropertyValue(od.bergendVolume, old, "bergendvolume", "Volume");
            od.afsluiterDoorstromen.propertyValue = GetAfsluiterProperty(GetPropertyValueByName(old, "doorstroomafsluiter"));
            SetPropertyValue(od.BlusStof, old, "BlusStof");
            SetPropertyValue(od.Typeoverslagverbinding, old, "TypeVerbinding");
            SetPropertyValue(od.Diameteroverslagverbinding, old, "DiameterOverslagVerbinding", "Length");
            // The area is always set to 2000 m2, whatever the old node held.
            od.Oppervlak.propertyValue = "2000";
            od.Oppervlak.propertyUnit = (@"m2").ToString();

        }

        /// <summary>
        /// Stores the current substance count in the Stoffen property.
        /// </summary>
        public override void UpdateStofCount()
        {
            ((data as OverslagSpoorData).Stoffen.propertyValue) = GetStofCount();
        }
    }
    #endregion
}
