/*
 * Models one parcel-cargo ship transfer unit in the diagram and computes its packaging-failure
 * releases. RekenMR drives the calculation: GetAllStofs turns the substance table into
 * StofRegister, and BerekenBasisscenarios with FalenVerpakking turns each substance into one or
 * two QMFT records taken from the TSSC tables. BerekenOntwikkelingen then splits each record over
 * the three output ports and hands the shares to the downstream units. The split fractions pO, pb
 * and pd are instance fields that RekenMR sets and BerekenOntwikkelingen reads, so they must be
 * assigned before each forwarding call. AantalOverslagen, inherited from OverslagNode, likewise
 * carries each substance's transfer count from BerekenBasisscenarios into FalenVerpakking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Data;
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.Database;
using TorvoVo.Resources;
using TorvoVo.Utility;
using TorvoVo.nodes;
using TorvoVo.subgraphing;
using TorvoVo.forms;



namespace TorvoVo.nodes
{
    [Serializable]
    public class OverslagSchipStukgoedNode : OverslagNode {

        /// <summary>
        /// Share of each release sent to the overflow port (0); pb and pd below are the shares for
        /// the buffering port (1) and the flow-through port (2). All three stay 0 until RekenMR
        /// sets them, and at 0 BerekenOntwikkelingen forwards nothing on that port.
        /// </summary>
        private double pO;
        private double pb;
        private double pd;

        public OverslagSchipStukgoedNode() {
            Initialize(null, "MR_OSchipStuk", "", GeneralForm.Node_TransferShipParcelcargo, 0, 3);
            // The generic data set up by Initialize is replaced with the type-specific data
            // object, and its name is set to the same localized label the node shows.
            data = new OverslagSchipStukgoedData();
            data.naam.propertyValue = GeneralForm.Node_TransferShipParcelcargo;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_TransferShipParcelcargo;
            // The port order here fixes the meaning of the indexes used later: 0 is overflow, 1
            // buffering and 2 flow-through, matching GetNextAttachedUnit and AppendPathSuccess in
            // BerekenOntwikkelingen, so reordering these lines changes where releases go.
            GoGeneralNodePort port;
            port = (GoGeneralNodePort)this.Ports.ElementAt(0);
            PortsUtl.setOverstromenPort(port, true);
            port = (GoGeneralNodePort)this.Ports.ElementAt(1);
            PortsUtl.setBufferenPort(port, true);
            port = (GoGeneralNodePort)this.Ports.ElementAt(2);
            PortsUtl.setDoorstromenPort(port, true);

            SetPortSN(true, true, true); 

        }

        /// <summary>
        /// Calls the base check first but keeps going when it fails, so missing substances are also
        /// reported through Calculation.AddPropertyError in the same pass.
        /// </summary>
        public override bool isAllFieldsFilledByUser() {
            bool bIsAllFieldsFilledByUser = true;
            string existMessage = "";

            if (!base.isAllFieldsFilledByUser()) {
                bIsAllFieldsFilledByUser = false;
            }
            OverslagSchipStukgoedData temp = this.data as OverslagSchipStukgoedData;
            // Row 0 of StoffenSubData holds unit information rather than a substance, so fewer
            // than two rows means none was entered; the error text is the node name and the
            // property name joined by a colon.
            if (temp.StoffenSubData == null || temp.StoffenSubData.Rows.Count < 2)
            {
                bIsAllFieldsFilledByUser = false;
                existMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, temp.Stoffen.propertyName);
                Calculation.AddPropertyError(existMessage);
            }
            return bIsAllFieldsFilledByUser;

        }

        /// <summary>
        /// Rebuilds StofRegister from scratch on every call, so entries from an earlier calculation
        /// never pile up.
        /// </summary>
        public override void GetAllStofs() {
            StofRegister = new Tstofregister();
            OverslagSchipStukgoedData tempData = this.data as OverslagSchipStukgoedData;
            TStofstroomoverslag tempStoffen = null;

            List<Components> Comps = DataProvider.Components.ToList();
            Components Comp = null;

            string[] fieldNames = null;
            // Row 0's extraInfo cell holds semicolon-separated unit names; fieldNames[0] is the
            // unit chosen for the throughput column col02.
            if(tempData.StoffenSubData.Rows.Count>0)
                fieldNames = tempData.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(';');

            // The loop starts at 1 to skip that unit row; with zero or one row no substance is
            // added and fieldNames is never read.
            for (int i = 1; i < tempData.StoffenSubData.Rows.Count; i++)
            {
                DataRow row = tempData.StoffenSubData.Rows[i];
                tempStoffen = new TStofstroomoverslag();
                tempStoffen.stof = new TStof();
                tempStoffen.Doorzet = UnitHelper.GetToStandardValue(Convert.ToDouble(row["col02"].ToString()), fieldNames[0]);
                tempStoffen.Emballage = row["col03"].ToString();
                tempStoffen.Clustering = row["col04"].ToString();

                // col01 names the component; it is looked up in the list copied from
                // DataProvider.Components, and its database properties are copied onto the new
                // TStof.
                Comp = FindComponent(Comps, row["col01"].ToString());
                BindStofFromDB(tempStoffen.stof, Comp);

                StofRegister.Add(tempStoffen);
                
            }

        }

        /// <summary>
        /// Progress is reported at 1 on entry and 100 on exit, and the value returned is the
        /// message count from BerekenBasisscenarios, or the last non-zero result of
        /// BerekenOntwikkelingen.
        /// </summary>
        public override int RekenMR() {
            CalculationLog.LogMethodName(data.naam.propertyValue);
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue,1));
            this.GetAllStofs();
            int nrMessages = 0;
            QMFT BasisQMFT = new QMFT();
            List<QMFT> LResultsQMFT = new List<QMFT>();
            QMFT OntwikkelingQMFT;

            BasisQMFT.riskUnitID = data.id;

            nrMessages = BerekenBasisscenarios(ref LResultsQMFT, BasisQMFT);

            //-- Calculating ontwikkelingen
            for (int i = LResultsQMFT.Count - 1; i >= 0; i--) {

                // The list is walked from the end so RemoveAt(i) never shifts an entry that has
                // not been handled yet.
                OntwikkelingQMFT = LResultsQMFT[i];                             

                // Every record from FalenVerpakking carries this scenario, so each gets the split
                // pO = 1 - f and pb = pd = f/2, which always sums to 1; for f = 0.2 that gives
                // 0.8, 0.1 and 0.1. A record with another scenario would keep the values set
                // before.
                if (OntwikkelingQMFT.scenarioID == Scenario.ST_BF_Verpakking.ToString()) {
                    pO = 1 - Constant.TSSC.SgPfractieLozingOpSchip;
                    pb = 0.5 * Constant.TSSC.SgPfractieLozingOpSchip;
                    pd = 0.5 * Constant.TSSC.SgPfractieLozingOpSchip;
                }


                //-- do the ontwikkeling for each QMFT that was found in the first set of 
                //-- calculations
                int ontwikkelingResult = this.BerekenOntwikkelingen( OntwikkelingQMFT);
                if (ontwikkelingResult != 0) {
                    nrMessages = ontwikkelingResult;
                }

                //-- delete all of the QMFT that have been handled
                LResultsQMFT.RemoveAt(i);
            } //-- end for i

            LResultsQMFT = null;
            BasisQMFT = null;

            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 100));

            return nrMessages;
        }

        public override int BerekenBasisscenarios( ref List<QMFT> RescQMFT, QMFT BasisQMFT) {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);

            int nrMessages = 0;
            // One copy is reused for every substance; this works because FalenVerpakking copies it
            // before changing anything.
            QMFT TempQMFT = BasisQMFT.Copy() ;

            for( int i = 0 ; i <= this.StofRegister.Count - 1; i++ ) {
                TStofstRoomData TempStof = (TStofstRoomData)StofRegister[i] ;
                // StukgoedVerlading is first derived from the packaging and clustering, and the
                // transfer count is throughput divided by it: a throughput of 1000 with
                // StukgoedVerlading 25 gives AantalOverslagen 40.
                TempStof.UpdateStukgoedverlading(TempStof.Emballage, TempStof.Clustering);
                this.AantalOverslagen = TempStof.Doorzet / TempStof.StukgoedVerlading;

                // The substance is placed on the shared copy, and FalenVerpakking appends its
                // records to RescQMFT, which collects the records of all substances.
                TempQMFT.ss = TempStof ;

                nrMessages = FalenVerpakking( ref RescQMFT, TempQMFT ) ;
            } //-- end i

            TempQMFT = null ;
            return nrMessages ;
        }


        /// <summary>
        /// Adds one record to RescQMFT, or two for tanktainers, all tagged with the
        /// ST_BF_Verpakking scenario.
        /// </summary>
        public int FalenVerpakking(ref List<QMFT> RescQMFT, QMFT BasisQMFT ) {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int nrMessages = 0;
            QMFT IntermediateQMFT, secondQMFT ;
            int i = 0 ;

            IntermediateQMFT = BasisQMFT.Copy() ;
            IntermediateQMFT.scenarioID = Scenario.ST_BF_Verpakking.ToString();


            // Enum.Parse ignores case but throws ArgumentException when Clustering or Emballage is
            // not an enum name.
            TClustering ClusterType = (TClustering)Enum.Parse(typeof(TClustering), IntermediateQMFT.ss.Clustering, true);
            TEmballage EmballageType = (TEmballage)Enum.Parse(typeof(TEmballage), IntermediateQMFT.ss.Emballage, true);
            // Maps each clustering and packaging pair to a row index in the TSSC tables:
            // unclustered packaging uses 1 to 5, pallets 7 or 8, and box containers 9 or 10, with
            // big bags sharing row 9 with sacks and IBCs sharing row 10 with drums. Any pair not
            // listed leaves i at 0.
            switch (ClusterType) {
                case TClustering.GeenClustering:
                    switch (EmballageType)
                    {
                        case TEmballage.twZakken:
                            i = 1;
                            break;
                        case TEmballage.twVaten:
                            i = 2;
                            break;
                        case TEmballage.twBigbags:
                            i = 3;
                            break;
                        case TEmballage.twIBC:
                            i = 4;
                            break;
                        case TEmballage.twTanktainers:
                            i = 5; //-- for intermediate 1
                            break;
                    }
                    break;
                case TClustering.Pallets:
                    switch (EmballageType)
                    {
                        case TEmballage.twZakken:
                            i = 7 ;
                            break;
                        case TEmballage.twVaten:
                            i = 8 ;
                            break;
                    }
                    break;
                case TClustering.Boxcontainers:
                    switch (EmballageType)
                    {
                        case TEmballage.twZakken:
                            i = 9 ;
                            break;
                        case TEmballage.twVaten:
                            i = 10 ;
                            break;
                        case TEmballage.twBigbags:
                            i = 9;
                            break;
                        case TEmballage.twIBC:
                            i = 10 ;
                            break;
                    }
                    break;
            }//-- end switch
            
            // F is the per-transfer failure frequency times the number of transfers. With the
            // questionnaire the frequency comes from Questionnaire.GetFrequency on the table
            // entry; otherwise element [1,1] of that entry is used directly. A frequency of 1e-5
            // and 40 transfers give F = 4e-4.
            if (Calculation.CalculationWithQuestionnaire)
            {
                IntermediateQMFT.F = Questionnaire.GetFrequency(Constant.TSSC.freqFalenVerpakking[i]) * this.AantalOverslagen;
            }
            else 
            {
                IntermediateQMFT.F = Constant.TSSC.freqFalenVerpakking[i][1,1] * this.AantalOverslagen ;                
            }
            IntermediateQMFT.T = Constant.TSSC.uitstroomtijd[i] ;
            // Released mass is the table fraction of one transfer's load, and volume is mass over
            // density: fraction 0.5 and StukgoedVerlading 20 give M = 10, and with Dichtheid 1000
            // V = 0.01.
            IntermediateQMFT.M = Constant.TSSC.fractieVerlading[i] * IntermediateQMFT.ss.StukgoedVerlading;
            IntermediateQMFT.V = IntermediateQMFT.M / IntermediateQMFT.Stof.Dichtheid;

            RescQMFT.Add(IntermediateQMFT);
            CalculationLog.LogMethodName("   Falen verpakking intermediate 1 QMFT: ",IntermediateQMFT);

            //if tankwaggons then you have to do again for the second emission sourec
            if (EmballageType == TEmballage.twTanktainers) {

                // Tanktainers get a second source from row 6. It starts as a copy of the first
                // record, so it keeps the scenario and substance, and only F, M, T and V are
                // recomputed in the same way.
                i = 6;
                secondQMFT = IntermediateQMFT.Copy();

                if (Calculation.CalculationWithQuestionnaire) {
                    secondQMFT.F = Questionnaire.GetFrequency(Constant.TSSC.freqFalenVerpakking[i]) * this.AantalOverslagen;
                }
                else {
                    secondQMFT.F = Constant.TSSC.freqFalenVerpakking[i][1, 1] * this.AantalOverslagen;
                }
                secondQMFT.M = Constant.TSSC.fractieVerlading[i] * secondQMFT.ss.StukgoedVerlading;
                secondQMFT.T = Constant.TSSC.uitstroomtijd[i]; //-- cheze eennes but is unkow
                secondQMFT.V = secondQMFT.M / secondQMFT.Stof.Dichtheid;

                RescQMFT.Add(secondQMFT);
                CalculationLog.LogMethodName("   Falen verpakking intermediate 2 QMFT: ",secondQMFT);
            } //-- end als emballage = tankwaggon


            return nrMessages;
        }//-- end function verpakking falen

         
        /// <summary>
        /// Sends a share of QMFTIn down each connected output port, in the order flow-through,
        /// buffering, overflow. A branch is taken only when its fraction exceeds 1e-20 and a unit
        /// is attached, and its copy is forwarded only when F, V, M and T are all positive after
        /// scaling. A failed AppendPathSuccess returns 7 at once, so branches later in that order
        /// are skipped.
        /// </summary>
        public override int BerekenOntwikkelingen(QMFT QMFTIn) {
            CalculationLog.LogMethodName(data.naam.propertyValue,QMFTIn);
            int nrMessages = 0;
            QMFT attachedQMFT;

            // These port indexes must match the ones set in the constructor: 2 flow-through, 1
            // buffering, 0 overflow.
            object Node_Doorstroming = this.GetNextAttachedUnit(2);
            object Node_Buffering = this.GetNextAttachedUnit(1);
            object Node_Overstroming = this.GetNextAttachedUnit(0);

            if ((pd > 1e-20) && (Node_Doorstroming != null)) {
                attachedQMFT = QMFTIn.Copy();
                // Each branch works on its own copy of QMFTIn, so scaling one share never changes
                // the others: F = 0.004 with pd = 0.1 forwards 0.0004.
                attachedQMFT.F = attachedQMFT.F * pd;
                if (attachedQMFT.F > 0 && attachedQMFT.V > 0 && attachedQMFT.M > 0 && attachedQMFT.T > 0) {

                    // The path step records the port and the next unit's id, which the next unit
                    // must be an APUNode to provide. A ProteusUnitNode then continues the chain
                    // through its own BerekenOntwikkelingen, a WaterSystemUnitNode ends it in
                    // BerekenEffecten, and any other type receives nothing.
                    if (!attachedQMFT.AppendPathSuccess(2, (Node_Doorstroming as APUNode).data.id)) {
                        return 7 ;
                    }
                    //-- Knowing that only doorstromen will arrive in the proteus units


                    if( InheritsFrom(Node_Doorstroming.GetType(), typeof(ProteusUnitNode)))
                        (Node_Doorstroming as ProteusUnitNode).BerekenOntwikkelingen(attachedQMFT);
                    else if( InheritsFrom(Node_Doorstroming.GetType(), typeof(WaterSystemUnitNode)))
                        (Node_Doorstroming as WaterSystemUnitNode).BerekenEffecten(attachedQMFT);
                }
                else {
                    attachedQMFT = null;
                }
            }

            //-- Heading on to the buffering
            if ((pb > 1e-20) && (Node_Buffering != null)) {
                // Same handling as the flow-through branch, scaled by pb and recorded on port 1.
                attachedQMFT = QMFTIn.Copy();
                attachedQMFT.F = attachedQMFT.F * pb;
                if (attachedQMFT.F > 0 && attachedQMFT.V > 0 && attachedQMFT.M > 0 && attachedQMFT.T > 0) {

                    if (!attachedQMFT.AppendPathSuccess(1, (Node_Buffering as APUNode).data.id)) {
                        return 7 ;
                    }
                    if( InheritsFrom(Node_Buffering.GetType(), typeof(ProteusUnitNode)))
                        (Node_Buffering as ProteusUnitNode).BerekenOntwikkelingen(attachedQMFT);
                    else if( InheritsFrom(Node_Buffering.GetType(), typeof(WaterSystemUnitNode)))
                        (Node_Buffering as WaterSystemUnitNode).BerekenEffecten(attachedQMFT);
                }
                else {
                    attachedQMFT = null;
                }
            }

            //-- Heading on to the overstroming
            if ((pO > 1e-20) && (Node_Overstroming != null)) {
                // Same handling again, scaled by pO and recorded on port 0; overflow comes last,
                // so a path failure in either earlier branch skips it.
                attachedQMFT = QMFTIn.Copy();

                attachedQMFT.F = attachedQMFT.F * pO;
                if (attachedQMFT.F > 0 && attachedQMFT.V > 0 && attachedQMFT.M > 0 && attachedQMFT.T > 0) {

                    if (!attachedQMFT.AppendPathSuccess(0, (Node_Overstroming as APUNode).data.id)) {
                        return 7 ;
                    }

                    if( InheritsFrom(Node_Overstroming.GetType(), typeof(ProteusUnitNode)))
                        (Node_Overstroming as ProteusUnitNode).BerekenOntwikkelingen(attachedQMFT);
                    else if( InheritsFrom(Node_Overstroming.GetType(), typeof(WaterSystemUnitNode)))
                        (Node_Overstroming as WaterSystemUnitNode).BerekenEffecten(attachedQMFT);
                }
                else {
                    attachedQMFT = null;
                }
            }

            //-- clean out everything
            QMFTIn = null;

            return nrMessages;
        }//-- end Calculate for next attached unit


        /// <summary>
        /// Delegates entirely to BindBasicPorpertyValue, with no fields specific to this node type.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old) {
            BindBasicPorpertyValue(old);
        }//-- end show him the data


        /// <summary>
        /// Refreshes the substance count shown in the Stoffen property from GetStofCount.
        /// </summary>
        public override void UpdateStofCount() {
            OverslagSchipStukgoedData dt = this.data as OverslagSchipStukgoedData;
            dt.Stoffen.propertyValue = GetStofCount();
        }

    }
}//-- en namespace
