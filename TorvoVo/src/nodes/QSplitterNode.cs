/*
 * Splits an incoming spill between two downstream units by a fixed volume fraction, with no
 * probability weighting. The flowthrough side gets the share 1 − fraction of the volume and mass,
 * and the overflow side keeps the remaining fraction. Frequency and duration pass through
 * unchanged on both sides, and each branch goes straight to its attached unit, which then
 * calculates recursively.
 */
using System;
using System.Linq;
using System.Drawing;

namespace TorvoVo.nodes
{
    [Serializable]
    public class QSplitterNode : ProteusUnitNode
    {

        #region constructor
        public QSplitterNode()
        {
            //constructor: name,description
            Initialize(null, "MR_QSplitter", "", TorvoVo.Resources.GeneralForm.Node_QSplitter, 1, 2);
            this.data = new TorvoVo.DataModel.QSplitterData();
            data.naam.propertyValue = TorvoVo.Resources.GeneralForm.Node_QSplitter;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = TorvoVo.Resources.GeneralForm.Node_TooltipFor + TorvoVo.Resources.GeneralForm.Node_QSplitter;

            Northwoods.Go.GoGeneralNodePort gp = (Northwoods.Go.GoGeneralNodePort)(this.Ports.First() as Northwoods.Go.GoGeneralNodePort);
            gp.Label = null;
            gp.BrushColor = Color.Black;
            gp.Height = 14;
            gp.Width = 10;
            Northwoods.Go.GoGeneralNodePort gp1 = (Northwoods.Go.GoGeneralNodePort)this.Ports.ElementAt(1);
            gp1.IsValidSingleLink = true;
            PortsUtl.setOverstromenPort(gp1, true);
            Northwoods.Go.GoGeneralNodePort gp2 = (Northwoods.Go.GoGeneralNodePort)this.Ports.ElementAt(2);
            gp2.IsValidSingleLink = true;
            PortsUtl.setDoorstromenPort(gp2, true);
            SetPortSN(true, false, true);
        }
        #endregion

        #region calculations
        /// <summary>
        /// Returns 0 after forwarding, or 7 when a path append fails. The method scales QMFTIn in
        /// place and sends that same object to the overflow side, so the caller sees the reduced
        /// volume and mass and the extended path afterwards.
        /// </summary>
        public override int BerekenOntwikkelingen(TorvoVo.DataModel.QMFT QMFTIn)
        {
            TorvoVo.Utility.CalculationLog.LogMethodName(data.naam.propertyValue,QMFTIn);
            const int rc = 0;
            // Fixed at 1, so the first test comes down to the input frequency exceeding 1E-20.
            double pFailingPump = 1;
            object nextUnitDoorStromen = GetNextAttachedUnit(2);
            object nextUnitOverstroming = GetNextAttachedUnit(0);

            // Fraction for the overflow side; for example, 0.3 applied to 10 m3 and 500 kg sends 7
            // m3 and 350 kg through and leaves 3 m3 and 150 kg for overflow.
            double V = Convert.ToDouble(((TorvoVo.DataModel.QSplitterData)(this.data)).volumeFractieTop.propertyStandardValue);

            //1
            if (pFailingPump * QMFTIn.F > 1E-20 && nextUnitDoorStromen != null)
            {
                TorvoVo.DataModel.QMFT QMFTAppendPath = QMFTIn.Copy();
                QMFTAppendPath.V = QMFTAppendPath.V * (1 - V);
                QMFTAppendPath.M = QMFTAppendPath.M * (1 - V);

                // This scaling happens only when a flowthrough unit is attached; without one, the
                // overflow side receives the full spill.
                QMFTIn.V = QMFTIn.V * V;
                QMFTIn.M = QMFTIn.M * V;

                TorvoVo.Utility.CalculationLog.LogMethodName("   Doorstromen Correction QMFTIn: ", QMFTIn);
                TorvoVo.Utility.CalculationLog.LogMethodName("   Doorstromen  QMFTnw: ", QMFTAppendPath);

                if (QMFTAppendPath.F > 0 && QMFTAppendPath.V > 0 && QMFTAppendPath.M > 0 && QMFTAppendPath.T > 0)
                {
                    if (!QMFTAppendPath.AppendPathSuccess(2, ((APUNode)nextUnitDoorStromen).data.id)) { return 7; }

                    if (InheritsFrom(nextUnitDoorStromen.GetType(), typeof(ProteusUnitNode)))
                    {
                        ProteusUnitNode pun = (ProteusUnitNode)nextUnitDoorStromen;
                        pun.BerekenOntwikkelingen(QMFTAppendPath);

                    }
                    else if (InheritsFrom(nextUnitDoorStromen.GetType(), typeof(WaterSystemUnitNode)))
                    {
                        WaterSystemUnitNode usNODE = ((WaterSystemUnitNode)nextUnitDoorStromen);
                        usNODE.BerekenEffecten(QMFTAppendPath);
                    }
                }
                else
                {
                    QMFTAppendPath = null;
                }
            }

            //2
            if (QMFTIn.F > 0 && nextUnitOverstroming != null && QMFTIn.V > 0 && QMFTIn.M > 0 && QMFTIn.T > 0)
            {
                if (!QMFTIn.AppendPathSuccess(0, ((APUNode)nextUnitOverstroming).data.id)) { return 7; }

                if (InheritsFrom(nextUnitOverstroming.GetType(), typeof(ProteusUnitNode)))
                {
                    ProteusUnitNode pun = (ProteusUnitNode)nextUnitOverstroming;
                    pun.BerekenOntwikkelingen(QMFTIn);
                }
                else if (InheritsFrom(nextUnitOverstroming.GetType(), typeof(WaterSystemUnitNode)))
                {
                    WaterSystemUnitNode usNODE = ((WaterSystemUnitNode)nextUnitOverstroming);
                    usNODE.BerekenEffecten(QMFTIn);
                }
            }
            else
            {
                QMFTIn = null;
            }

            return rc;
        }
        #endregion

        #region property
        public override void BindPorpertyValue(OldProjectNode old)
        {
            base.BindBasicPorpertyValue(old);

            TorvoVo.DataModel.QSplitterData newdata = (TorvoVo.DataModel.QSplitterData)this.data;

            // The old property fractieOver maps to volumeFractieTop with the Chance unit category.
            SetPropertyValue(newdata.volumeFractieTop, old, "fractieOver", "Chance");

        }
        #endregion
    }
}
