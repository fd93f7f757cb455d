/*
 * Models a pump well that takes an incoming spill and derives up to three outgoing scenarios: the
 * pump fails and the well overflows, the pump runs but the inflow exceeds its capacity so the well
 * still overflows, and the pump runs and carries the pumped volume onward. BerekenOntwikkelingen
 * first derives the inflow rate and the time to fill the well. For each scenario it scales the
 * frequency, volume, mass and duration of a fresh copy of the input. It hands each surviving copy
 * to the unit on the overflow or flowthrough side through CalculateNextUnit, and downstream units
 * recurse in turn.
 */
using System;
using System.Linq;
using System.Drawing;

namespace TorvoVo.nodes
{
    /// <summary>
    /// Replaces the PutNode data with PompPutData in its constructor, so every cast of data to
    /// PompPutData in this class relies on that constructor having run.
    /// </summary>
    [Serializable]
    public class PompPutNode : PutNode
    {
        
        #region constructor
        public PompPutNode()
        {
            //constructor: name,description
            Clear();
            Initialize(null, "MR_PompPut", "", TorvoVo.Resources.GeneralForm.Node_PumpWell, 1, 2);
            // Overwrites the data object, so the casts to PompPutData and ProteusUnitData in the
            // calculation depend on this assignment.
            this.data = new TorvoVo.DataModel.PompPutData();
            data.naam.propertyValue = TorvoVo.Resources.GeneralForm.Node_PumpWell;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = TorvoVo.Resources.GeneralForm.Node_TooltipFor + TorvoVo.Resources.GeneralForm.Node_PumpWell;
            PortsUtl.setAllPort(this.Ports);
            //ports
            //poort 1 = IN
            //poort 2 = overstroming
            //poort 3 = doorstromen
            Northwoods.Go.GoGeneralNodePort gp = (Northwoods.Go.GoGeneralNodePort) this.Ports.ElementAt(1);
            // ElementAt counts from zero, so the second port becomes the overflow port and the
            // third the flowthrough port, matching the Dutch port numbering above.
            PortsUtl.setOverstromenPort(gp, true);
            Northwoods.Go.GoGeneralNodePort gp1 = (Northwoods.Go.GoGeneralNodePort)this.Ports.ElementAt(2);
            PortsUtl.setDoorstromenPort(gp1, true);

            SetPortSN(true, false, true);
        }
        #endregion

        #region calculations
        /// <summary>
        /// Returns -1 once all three scenarios have run, or 7 as soon as appending a step to a
        /// scenario's path fails; a return of 7 skips the later scenarios. This method never writes
        /// to QMFTIn itself, and each scenario works on its own copy.
        /// </summary>
        public override int BerekenOntwikkelingen(TorvoVo.DataModel.QMFT QMFTIn)
        {
            TorvoVo.Utility.CalculationLog.LogMethodName(data.naam.propertyValue,QMFTIn);
            const int rc = -1;
            double tMax = 0;
            double tijdVullingMetIn = 0;
            double Vin = 0;
            double factorMassaAfname = 0;
            double pFailingPump = 0;  //s
            double pOperationalPump = 0; //d
            TorvoVo.DataModel.QMFT QMFTnw = QMFTIn.Copy();
            // The flowthrough neighbour is looked up with index 2 and the overflow neighbour with
            // index 0, and the same indices go into the scenario paths.
            object nextUnitDoorStromen = GetNextAttachedUnit(2);
            GetNextAttachedUnit(1);
            object nextUnit = GetNextAttachedUnit(0);
            //
            pOperationalPump = TorvoVo.DataModel.Constant.KansPompAan[1, int.Parse(((TorvoVo.DataModel.ProteusUnitData)this.data).afsluiterDoorstromen.propertyStandardValue)];
            TorvoVo.Utility.CalculationLog.LogMethodName("Prepare PompPut: Flowthrough pD, Operational frequency Pump: " + pOperationalPump,QMFTIn);
            // Complement of the operational probability, so the weights of the failing and
            // operational branches add up to one.
            pFailingPump = 1 - pOperationalPump;
            TorvoVo.Utility.CalculationLog.LogMethodName("Prepare PompPut: Overflow pO, Failing frequency Pump: " + pFailingPump, QMFTIn);
            // Inflow rate in m3/s; with a duration of zero or less, Vin stays 0.
            if (QMFTIn.T > 0)
            {
                Vin = QMFTIn.V / QMFTIn.T;  // m3/s
            }
            TorvoVo.subgraphing.PropertyDataStruct capaciteitPomp = ((TorvoVo.DataModel.PompPutData)this.data).capaciteitPomp;
            // double.Parse uses the current culture's number format for the stored standard value.
            double qPompFull = double.Parse(capaciteitPomp.propertyStandardValue); // m3/s
            TorvoVo.Utility.CalculationLog.LogMethodName("Prepare PompPut: Spill Qin: " + Vin + "; Pompcapaciteit: " + qPompFull);
            // This test only writes a log entry; scenario 2 checks the capacity again on its own.
            if (Vin <= qPompFull)
            {
                TorvoVo.Utility.CalculationLog.LogMethodName("Prepare PompPut: Pump capacity is smaller or equal to Spill flow. No overflow scenarios are possible");
            }
            // Seconds needed for the spill to fill the storage volume at the inflow rate, e.g. 2
            // m3 at 0.1 m3/s gives 20 s; both overflow scenarios subtract this time from the
            // duration.
            tijdVullingMetIn = Convert.ToDouble(((TorvoVo.DataModel.ProteusUnitData)this.data).bergendVolume.propertyStandardValue) / Vin; // s
            TorvoVo.Utility.CalculationLog.LogMethodName("Prepare PompPut:Time to fill the pumpwell from the spill: " + tijdVullingMetIn);
            tMax = (Convert.ToDouble(((TorvoVo.DataModel.ProteusUnitData)this.data).bergendVolume.propertyStandardValue) - Convert.ToDouble(((TorvoVo.DataModel.ProteusUnitData)this.data).bufferendVolume.propertyStandardValue)) / (Vin - qPompFull); //s
            TorvoVo.Utility.CalculationLog.Add("PompPut tMax: " + tMax);
            //1
            TorvoVo.Utility.CalculationLog.LogMethodName("<<<<<<<<<<<<<<<<<<<<<<<< PompPut Scenario 1. >>>>>>>>>>>>>>>>>>>>>>>");
            // Scenario 1, the pump fails; a branch whose weighted frequency is at or below 1E-20
            // makes no downstream call.
            if (pFailingPump * QMFTIn.F > 1E-20) // kans
            {
                TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 1.: Pump fails, overflow. Volume well is subtracted from flow spill. Influence on F,T,V,M");
                TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 1.: Pump fails, overflow. Initial QMFT: ", QMFTIn);
                QMFTnw.F = QMFTnw.F * pFailingPump;
                // Example: with V = 10 m3, T = 100 s and a storage volume of 2 m3, 8 m3 overflows,
                // mass is scaled by 8 / 10 = 0.8, and the duration becomes 100 − 20 = 80 s.
                QMFTnw.V = QMFTnw.V - Convert.ToDouble(((TorvoVo.DataModel.ProteusUnitData)this.data).bergendVolume.propertyStandardValue);
                factorMassaAfname = QMFTnw.V / QMFTIn.V;
                QMFTnw.M = QMFTnw.M * factorMassaAfname;
                QMFTnw.T = QMFTnw.T - tijdVullingMetIn;
                // A non-positive component, for instance when the well holds the whole spill, ends
                // this branch here.
                if (QMFTnw.F > 0 && QMFTnw.V > 0 && QMFTnw.M > 0 && QMFTnw.T > 0)
                {
                    TorvoVo.Utility.CalculationLog.LogMethodName("Result PompUnit Scenario 1.: Pump not functioning, Overflow; calculating next unit with: ", QMFTnw);
                    //overstroming
                    if (!QMFTnw.AppendPathSuccess(0, ((APUNode)nextUnit).data.id)) { return 7; }
                    // The same object is passed as both arguments, so the path extended above
                    // belongs to the QMFT the next unit calculates with.
                    CalculateNextUnit(nextUnit, 0, QMFTnw, QMFTnw);
                }
                else
                {
                    QMFTnw = null;
                }
            }
            else
            {
                TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 1.: Pump fails, overflow. NO RESULTS.  pFailingPump * QMFTIn.F <= 1E-20");
            }
            //2
            QMFTnw = null;
            // A fresh copy, so scenario 2 starts from the input and not from the values that
            // scenario 1 changed.
            QMFTnw = QMFTIn.Copy();
            TorvoVo.Utility.CalculationLog.LogMethodName("<<<<<<<<<<<<<<<<<<<<<<<< PompPut Scenario 2. >>>>>>>>>>>>>>>>>>>>>>>");
            // Scenario 2 requires the inflow rate to exceed the pump capacity; otherwise only the
            // log line runs.
            if (Vin > qPompFull)
            {
                if (pOperationalPump * QMFTIn.F > 1E-20)
                {
                    TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 2.: Pump operational, overflow. Qin > PumpCapacity");
                    TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 2.: Pump operational, overflow. Initial QMFT: ", QMFTIn);
                    QMFTnw.F = QMFTnw.F * pOperationalPump;
                    double hoeveelheidWegtePompen = QMFTIn.T * qPompFull;
                    TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 2.: Pump operational, overflow. Volume pumped away: " + hoeveelheidWegtePompen);
                    // Continuing the example with a capacity of 0.05 m3/s: 100 s × 0.05 = 5 m3 is
                    // pumped away, so 10 − 2 − 5 = 3 m3 overflows, mass is scaled by 0.3, and the
                    // duration is again 80 s.
                    QMFTnw.V = QMFTnw.V - Convert.ToDouble(((TorvoVo.DataModel.ProteusUnitData)this.data).bergendVolume.propertyStandardValue) - hoeveelheidWegtePompen;
                    factorMassaAfname = QMFTnw.V / QMFTIn.V;
                    QMFTnw.M = QMFTnw.M * factorMassaAfname;
                    QMFTnw.T = QMFTnw.T - tijdVullingMetIn;
                    if (QMFTnw.F > 0 && QMFTnw.V > 0 && QMFTnw.M > 0 && QMFTnw.T > 0)
                    {
                        TorvoVo.Utility.CalculationLog.LogMethodName("Result PompUnit Scenario 2.: Pump operational, overflow; calculating next unit with: ", QMFTnw);
                        //overstroming
                        if (!QMFTnw.AppendPathSuccess(0, ((APUNode)nextUnit).data.id)) { return 7; }
                        CalculateNextUnit(nextUnit, 0, QMFTnw, QMFTnw);
                    }
                    else
                    {
                        QMFTnw = null; 
                    }
                }
                else
                {
                    TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 2.: Pump operational, overflow. NO RESULTS. pOperationalPump * QMFTIn.F <= 1E-20");
                }
            }
            else
            {
                TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 2.: Pump operational, overflow. NO RESULTS. Qin <= PumpCapacity.");
            }
            //3
            
            QMFTnw = null;
            QMFTnw = QMFTIn.Copy();
            TorvoVo.Utility.CalculationLog.LogMethodName("<<<<<<<<<<<<<<<<<<<<<<<< PompPut Scenario 3. >>>>>>>>>>>>>>>>>>>>>>>");
            // Scenario 3 runs whenever the pump works, whatever its capacity, and sends the pumped
            // stream to the flowthrough side.
            if (pOperationalPump * QMFTIn.F > 1E-20)
            {
                TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 3.: Pump operational, pump flow.");
                TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 3.: Pump operational, pump flow. Initial QMFT: ", QMFTIn);
                QMFTnw.F = QMFTnw.F * pOperationalPump;
                double hoeveelheidWegtePompen = QMFTIn.T * qPompFull;
                //volume in buffer
                TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 3.: Pump operational, pump flow. Volume pumped away = Vpumped + VbergendVolume: " + (hoeveelheidWegtePompen + Convert.ToDouble(((TorvoVo.DataModel.ProteusUnitData)this.data).bergendVolume.propertyStandardValue)));
                // The forwarded volume is the stored volume plus what the pump removes over the
                // spill duration, at most the incoming volume; in the example that is 2 + 5 = 7 m3,
                // a mass factor of 0.7, and a new duration of 7 / 0.05 = 140 s at the pump rate.
                QMFTnw.V = Math.Min(QMFTIn.V, Convert.ToDouble(((TorvoVo.DataModel.ProteusUnitData)this.data).bergendVolume.propertyStandardValue) + hoeveelheidWegtePompen);
                factorMassaAfname = QMFTnw.V / QMFTIn.V;
                QMFTnw.M = QMFTnw.M * factorMassaAfname;
                QMFTnw.T = QMFTnw.V / qPompFull;
                if (QMFTnw.F > 0 && QMFTnw.V > 0 && QMFTnw.M > 0 && QMFTnw.T > 0)
                {
                    TorvoVo.Utility.CalculationLog.LogMethodName("Result PompUnit Scenario 3.: Pump operational, pump flow; calculating next unit with: ", QMFTnw);
                    //doorstroming
                    if (!QMFTnw.AppendPathSuccess(2, ((APUNode)nextUnitDoorStromen).data.id)) { return 7; }
                    CalculateNextUnit(nextUnitDoorStromen, 2, QMFTnw, QMFTnw);
                }
                else
                {
                    QMFTnw = null; 
                }
            }
            else
            {
                TorvoVo.Utility.CalculationLog.LogMethodName("PompPut Scenario 3.: Pump operational, pump flow. NO RESULTS. pOperationalPump * QMFTIn.F <= 1E-20");
            }

            return rc;
        }
        /// <summary>
        /// Expects the caller to have extended the path of appendPathQMFT with the index and the
        /// next unit's id already. It dispatches refQMFT by runtime type: process
        /// units recalculate developments, water-system units compute effects, and a unit of any
        /// other type receives nothing. The results of the downstream calls are not passed back.
        /// </summary>
        private void CalculateNextUnit(object nextUnit, int index, TorvoVo.DataModel.QMFT appendPathQMFT, TorvoVo.DataModel.QMFT refQMFT)
        {
            TorvoVo.Utility.CalculationLog.LogMethodName(data.naam.propertyValue, appendPathQMFT);
            if (InheritsFrom(nextUnit.GetType(), typeof(ProteusUnitNode)))
            {
                ProteusUnitNode pun = (ProteusUnitNode)nextUnit;
                pun.BerekenOntwikkelingen(refQMFT);
            }
            else if (InheritsFrom(nextUnit.GetType(), typeof(WaterSystemUnitNode)))
            {
                WaterSystemUnitNode usNODE = ((WaterSystemUnitNode)nextUnit);
                usNODE.BerekenEffecten(refQMFT);
            }
        }
        #endregion

        #region Property
        /// <summary>
        /// Copies values from a node of an old project into the PompPutData fields, matching each
        /// one by its old property name and, where given, a unit category.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old)
        {
            base.BindBasicPorpertyValue(old);
            TorvoVo.DataModel.PompPutData newdata = (TorvoVo.DataModel.PompPutData)this.data;

            SetPropertyValue(newdata.bergendVolume, old, "bergendvolume", "Volume");
            SetPropertyValue(newdata.bufferendVolume, old, "bufferendvolume", "Volume");
            SetPropertyValue(newdata.capaciteitPomp, old, "Pompcapaciteit", "FlowOrLoad");

            SetPropertyValue(newdata.pomptype, old, "doorstroomafsluiter");

        }
        #endregion
    }
}
