/*
 * Pipe node: a risk unit through which the substances of its grid flow for a fraction of the time.
 * For every substance RekenMR builds a leak and a rupture scenario (NodeCalculation.LekInLeiding
 * and Breuk); both last the reaction time that the supervision sets and add the volume held in the
 * enclosed length. The scenarios are then passed along the overflow, buffer and through-flow ports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Northwoods.Go;
using TorvoVo.Database;
using TorvoVo.DataModel;
using TorvoVo.Resources;

namespace TorvoVo.nodes
{
    [Serializable]
    public class LeidingNode : ProteusUnitNode
    {
        public LeidingNode()
        {
            data = new LeidingData();
            // This creates three ports, which the next lines take by index 0 to 2 as overflow,
            // buffer and through-flow. The label starts as the name held in the new LeidingData.
            Initialize(null, "MR_INTRANS", "", data.naam.propertyValue, 0, 3);
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            ToolTipText = GeneralForm.Node_TooltipFor + data.naam.propertyValue;

            PortsUtl.setOverstromenPort((GoGeneralNodePort)Ports.ElementAt(0), true);
            PortsUtl.setBufferenPort((GoGeneralNodePort)Ports.ElementAt(1), true);
            PortsUtl.setDoorstromenPort((GoGeneralNodePort)Ports.ElementAt(2), true);
            SetPortSN(true, true, true);
        }

        public override bool isAllFieldsFilledByUser()
        {
            // Every check runs instead of stopping at the first failure, so each missing field
            // adds its own entry to the error list that Calculation collects.
            bool result = base.isAllFieldsFilledByUser();
            LeidingData ld = data as LeidingData;
            // Row 0 carries the column units read by GetAllStofs, not a substance. Fewer than two
            // rows therefore means no substance has been entered, and a null table counts the
            // same.
            if (ld.StoffenSubData == null || ld.StoffenSubData.Rows.Count < 2)
            {
                result = false;
                Calculation.AddPropertyError(string.Format("{0}:{1}", data.naam.propertyValue, ld.Stoffen.propertyName));
            }
            // The switch in RekenMR has no reaction time for the not-filled value, so that value
            // blocks the calculation here.
            if (ld.Toezicht.propertyValue == TToezicht.tzNietINgevuld.ToString())
            {
                result = false;
                Calculation.AddPropertyError(string.Format("{0}:{1}", data.naam.propertyValue, ld.Toezicht.propertyName));
            }
            return result;
        }

        /// <summary>
        /// Column 2 is the fraction of the time the substance is in the pipe, column 3 the pipe
        /// diameter, which the pipe calculations read from vullingsGraad.
        /// </summary>
        public override void GetAllStofs()
        {
            // The register is rebuilt on each call, so substances from an earlier run do not carry
            // over.
            StofRegister = new Tstofregister();
            LeidingData ld = data as LeidingData;
            List<Components> components = DataProvider.Components.ToList();
            // The extraInfo of row 0 holds the column units separated by ';'. The first unit
            // converts col02 and the second converts col03 to standard values.
            string[] units = ld.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(';');
            for (int i = 1; i < ld.StoffenSubData.Rows.Count; i++)
            {
                DataRow row = ld.StoffenSubData.Rows[i];
                TStofstRoomData ss = new TStofstRoomData();
                ss.stof = new TStof();
                ss.Frtransdag = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(row["col02"].ToString()), units[0]);
                ss.vullingsGraad = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(row["col03"].ToString()), units[1]);
                BindStofFromDB(ss.stof, FindComponent(components, row["col01"].ToString()));
                StofRegister.Add(ss);
            }
        }

        public override int RekenMR()
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            // A percentage of -1 with a CustomProgress payload reports this unit's own progress: 1
            // at the start and 100 at the end. The overall percentage is reported separately by
            // Calculation after each unit.
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 1));
            // This must run before the loop below, which reads StofRegister.
            GetAllStofs();
            LeidingData ld = data as LeidingData;
            double tijd = 0;
            // The parse ignores case. A name that is not in TToezicht throws, and
            // Calculation.RekenMR catches that as the run's error.
            switch ((TToezicht)Enum.Parse(typeof(TToezicht), ld.Toezicht.propertyStandardValue, true))
            {
                case TToezicht.toezicht_backup: tijd = Constant.ITC.trmin; break;
                case TToezicht.Gegarandeerd: tijd = Constant.ITC.trmed; break;
                case TToezicht.Beperkt: tijd = Constant.ITC.trgroot; break;
                case TToezicht.GeenToezicht: tijd = Constant.ITC.trmax; break;
            }

            List<QMFT> resQMFT = new List<QMFT>();
            for (int i = 0; i < StofRegister.Count; i++)
            {
                // Each substance gets one base scenario, and both the leak and the rupture
                // calculations start from it.
                QMFT basis = new QMFT();
                basis.riskUnitID = ld.id;
                basis.installationID = ld.id;
                basis.ss = StofRegister[i];
                basis.T = tijd;
                resQMFT.Add(NodeCalculation.LekInLeiding(Convert.ToDouble(ld.Lengte.propertyStandardValue), Convert.ToDouble(ld.Lengte_Insluitsysteem.propertyStandardValue), basis));
                resQMFT.Add(NodeCalculation.Breuk(basis, ld));
            }
            // All scenarios are built before any is passed on, and the return values of
            // BerekenOntwikkelingen are ignored.
            foreach (QMFT qmft in resQMFT)
            {
                BerekenOntwikkelingen(qmft);
            }
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 100));
            return 0;
        }

        public override void BindPorpertyValue(OldProjectNode old)
        {
            // Each field is matched by its old property name and, where a second name is given, by
            // a unit category. The doorstroomafsluiter value goes through GetAfsluiterProperty
            // instead.
            BindBasicPorpertyValue(old);
            LeidingData ld = data as LeidingData;
            SetPropertyValue(ld.Lengte, old, "lengte", "Length");
            SetPropertyValue(ld.Toezicht, old, "toezicht");
            ld.afsluiterDoorstromen.propertyValue = GetAfsluiterProperty(GetPropertyValueByName(old, "doorstroomafsluiter"));
            SetPropertyValue(ld.bergendVolume, old, "bergendvolume", "Volume");
        }

        /// <summary>
        /// This keeps the Stoffen property showing the substance count that GetStofCount computes.
        /// </summary>
        public override void UpdateStofCount()
        {
            (data as LeidingData).Stoffen.propertyValue = GetStofCount();
        }
    }
}
