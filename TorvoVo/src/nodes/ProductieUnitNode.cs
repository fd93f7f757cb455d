/*
 * Models a production unit node in a Northwoods Go diagram and runs its calculation over the
 * sub-units stored inside it. RekenMR first calls GetSubUnit, which turns graphDocBuffer into a
 * GraphDoc and collects its ProdInstUnitNode items into subunits. It then runs each sub-unit's
 * base scenarios and sends every resulting QMFT either down the STAT_B path through
 * BerekenBufferStroomOntwikkeling or through brand scenarios and BerekenOntwikkelingen. The
 * validation method reads subunits as well, so it reports a "sub units" error until GetSubUnit has
 * filled the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System.IO;

namespace TorvoVo.nodes
{
    [Serializable()]
    public class ProductieUnitNode : ProteusUnitNode
    {
        #region Fields
        /// <summary>
        /// Null until GetSubUnit runs, and replaced by a new list on every call to it.
        /// </summary>
        public List<ProdInstUnitNode> subunits;
        #endregion

        #region Construction
        public ProductieUnitNode()
            : base()
        {
            base.Initialize(null, "MR_PRODUKT", "", Resources.GeneralForm.Node_ProductionUnit, 0, 3);
            this.data = new ProductieUnitData();
            this.data.naam.propertyValue = Resources.GeneralForm.Node_ProductionUnit;
            this.Resizable = false;
            this.Label.Editable = true;
            this.Icon.Size = Icon_Default_Size;
            this.ToolTipText = Resources.GeneralForm.Node_TooltipFor + Resources.GeneralForm.Node_ProductionUnit;

            // ElementAt throws if the node has fewer than three ports, so the construction above
            // must create at least three.
            GoGeneralNodePort port = (GoGeneralNodePort)this.Ports.ElementAt<IGoPort>(0);
            PortsUtl.setOverstromenPort(port, true);
            GoGeneralNodePort port1 = (GoGeneralNodePort)this.Ports.ElementAt<IGoPort>(1);
            PortsUtl.setBufferenPort(port1, true);
            GoGeneralNodePort port2 = (GoGeneralNodePort)this.Ports.ElementAt<IGoPort>(2);
            PortsUtl.setDoorstromenPort(port2, true);
            SetPortSN(true, true, true);
        }
        #endregion Construction


        #region Methods
        /// <summary>
        /// When the base check fails, this returns at once and records none of its own errors.
        /// Otherwise both checks below run, so one pass can report two property errors.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            bool isAllFieldsFilledByUser = true;
            string einv = "";
            if (!base.isAllFieldsFilledByUser())
            {
                return false;
            }
            ProductieUnitData data1 = this.data as ProductieUnitData;
            // A value of "0" counts as not filled in.
            if (data1.afsluiterDoorstromen.propertyValue == "0")
            {
                isAllFieldsFilledByUser = false;
                einv = string.Format("{0}:{1}", this.data.naam.propertyValue, data1.afsluiterDoorstromen.propertyName);
                Calculation.AddPropertyError(einv);
            }
            if (subunits == null || subunits.Count == 0)
            {
                isAllFieldsFilledByUser = false;
                einv = string.Format("{0}:{1}", this.data.naam.propertyValue, "sub units");
                Calculation.AddPropertyError(einv);
            }
            return isAllFieldsFilledByUser;
        }
        /// <summary>
        /// The list is reset before the buffer check, so with no buffer the result is an empty list
        /// rather than null. The bytes are written to the shared temp path, which overwrites
        /// whatever was there, and that file is then reopened as a GraphDoc.
        /// </summary>
        public void GetSubUnit()
        {
            subunits = new List<ProdInstUnitNode>();
            
            GraphDoc newDocument = null;
            string tempFile = Common.TempFilePath;
            if (graphDocBuffer == null)
                return;
                

            File.WriteAllBytes(tempFile, graphDocBuffer);
            FileStream FS = new FileStream(tempFile, FileMode.Open);
            newDocument = Open(FS, tempFile);
            ProdInstUnitNode subnode;
            foreach (GoObject item in newDocument)
            {
                if (item is ProdInstUnitNode)
                {
                    subnode = item as ProdInstUnitNode;
                    subunits.Add(subnode);
                }
            }

            FS.Close();
        }
        /// <summary>
        /// Returns RET_STOP_LOOKUP_PATH only when AppendPathSuccess fails. Every other path returns
        /// 0, including the one where nothing is attached or F or M is not positive.
        /// </summary>
        public int BerekenBufferStroomOntwikkeling(ref QMFT QMFTIn)
        {
            
            CalculationLog.Add("productieUnit: BerekenBufferStroomOntwikkeling");
            int functionReturnValue = 0;

            functionReturnValue = 0;
            object attached_object = GetNextAttachedUnit(Common.STAT_B);
            if (attached_object != null && QMFTIn.F > 0 && QMFTIn.M > 0)
            {
                // The attached object is cast to APUNode here, before the type checks below, so it
                // must be one to reach them.
                if (QMFTIn.AppendPathSuccess(Common.STAT_B, ((APUNode) attached_object).data.id) == false)
                {
                    return (int)ReturnValue.RET_STOP_LOOKUP_PATH;
                }
               

                if (attached_object is ProteusUnitNode)
                {
                    ((ProteusUnitNode)attached_object).BerekenOntwikkelingen(QMFTIn);
                }
                else if (attached_object is WaterSystemUnitNode)
                {
                    ((WaterSystemUnitNode)attached_object).BerekenEffecten(QMFTIn);
                }
                else
                {
                    // Because QMFTIn is passed by ref, this clears the caller's variable for any
                    // other attached type.
                    QMFTIn = null;
                }
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Returnwaarde keeps only the value of the last call made, not a combined result.
        /// </summary>
        public override int RekenMR()
        {

            CalculationLog.LogMethodName(data.naam.propertyValue);
            Calculation.Worker.ReportProgress(-1, new CustomProgress(this.data.naam.propertyValue, 1));
            int Returnwaarde = 0;
            List<QMFT> subQMFT, nextQMFT;
            
            QMFT tempQMFT, DefaultQMFT = new QMFT();
            DefaultQMFT.riskUnitID = this.data.id;

            nextQMFT = new List<QMFT>();
            subQMFT = new List<QMFT>();
            int scenario;
            ProdInstUnitNode IU;
            int i, j, k;

            // call basisscenario for all subunits.
            scenario = 0;

            // Must run before the loop, which reads subunits.
            GetSubUnit();
            for (i = 0; i < subunits.Count; i++)
            {
                nextQMFT = new List<QMFT>();
                IU = subunits[i];
                IU.GetAllStofs();
                Returnwaarde = IU.BerekenBasisscenarios(ref nextQMFT, DefaultQMFT);
             
                // The loop walks backwards because entries are removed while looping. With a count
                // of 3, index 2 is removed first, and indices 1 and 0 still point to the same
                // items.
                for (j = (nextQMFT.Count - 1); j >= 0; j--)
                {
                    tempQMFT = nextQMFT[j];
                    scenario = 0;
                    // An empty scenarioID leaves scenario at 0, which falls to the default branch.
                    // A value that is not numeric makes Convert.ToInt32 throw.
                    if (!String.IsNullOrEmpty(tempQMFT.scenarioID))
                    {
                        scenario = Convert.ToInt32(tempQMFT.scenarioID);
                    } 
                    switch (scenario)
                    {
                        
                        // Both scenarios skip brand scenarios and only carry the QMFT down the
                        // STAT_B buffer path.
                        case MR_PARAM.SCE_WARMTEWISSELAARINTERNLEK:
                        case MR_PARAM.SCE_WARMTEWISSELAARINTERNBREUK:
                            CalculationLog.Add("productieUnit: scenario SCE_WARMTEWISSELAARINTERNLEK or SCE_WARMTEWISSELAARINTERNBREUK");
                            Returnwaarde = BerekenBufferStroomOntwikkeling(ref tempQMFT);
                            nextQMFT.RemoveAt(j);
                            break;
                        default:
                            CalculationLog.Add("productieUnit: scenario default");
                            subQMFT = new List<QMFT>();
                            // Brand scenarios are derived from tempQMFT first. Then tempQMFT
                            // itself is developed, followed by each derived QMFT in order.
                            Returnwaarde = IU.BerekenBrandScenarios(ref subQMFT, tempQMFT);
                            Returnwaarde = BerekenOntwikkelingen(tempQMFT);
                            nextQMFT.RemoveAt(j);
                            for (k = 0; k < subQMFT.Count; k++)
                            {
                                tempQMFT = subQMFT[k];
                                Returnwaarde = BerekenOntwikkelingen(tempQMFT);
                            }
                            subQMFT.Clear();
                            break;
                    }
                }               
            }
            DefaultQMFT = null;
            subQMFT = null;
            nextQMFT = null;
            Calculation.Worker.ReportProgress(-1, new CustomProgress(this.data.naam.propertyValue, 100));
            return Returnwaarde;
        }//end of RekenMR()
        /// <summary>
        /// Copies the base fields from the old project node, then this unit's volume and valve
        /// settings, using the old node's property names.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            ProductieUnitData data1 = this.data as ProductieUnitData;
            this.SetPropertyValue(data1.bergendVolume, old, "bergendvolume", "Volume");
            data1.afsluiterDoorstromen.propertyValue = GetAfsluiterProperty(this.GetPropertyValueByName(old, "doorstroomafsluiter"));
        }
        #endregion
    }
}
