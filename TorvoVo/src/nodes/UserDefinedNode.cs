/*
 * A user-defined node whose substance grid directly gives each substance's mass and duration, with
 * one frequency property for all of them. RekenMR reports progress and builds a base QMFT carrying
 * the node id and the user-defined scenario id. BerekenBasisscenarios reloads StofRegister through
 * GetAllStofs, then builds one QMFT per substance and hands it to BerekenOntwikkelingen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoVo.DataModel;
using TorvoVo.Database;
using Microsoft.SqlServer.Server;
using System.Data;
using Northwoods.Go;

namespace TorvoVo.nodes
{
    [Serializable()]
    public class UserDefinedNode : ProteusUnitNode
    {
        public UserDefinedNode() : base()
        {
            // data is replaced by UserDefinedData, which the casts in the later methods rely on.
            Initialize(null, "MR_Userdefined", "", Resources.GeneralForm.Node_UserDefined, 0, 1);
            data = new UserDefinedData();
            data.naam.propertyValue = Resources.GeneralForm.Node_UserDefined;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            ToolTipText = Resources.GeneralForm.Node_TooltipFor + Resources.GeneralForm.Node_UserDefined;
            //Bufferstroom in haven
            GoGeneralNodePort port1 = (GoGeneralNodePort)Ports.ElementAt<IGoPort>(0);
            PortsUtl.setBufferenPort(port1, true);
            SetPortSN(false, true, false);



        }
        public override bool isAllFieldsFilledByUser()
        {
            bool b = true;
            string err = "";

            if (!base.isAllFieldsFilledByUser())
            {
                b = false;
            }
            UserDefinedData d = data as UserDefinedData;
            // Row 0 only holds unit names, so fewer than two rows means no substance was entered.
            if (d.StoffenSubData == null || d.StoffenSubData.Rows.Count < 2)
            {
                b = false;
                err = string.Format("{0}:{1}", data.naam.propertyValue, d.Stoffen.propertyName);
                Calculation.AddPropertyError(err);
            }
            
            
            return b;
        }
		/// <summary>
		/// Replaces StofRegister on each call. Row 0 extraInfo holds the units: the first converts
		/// col02 into Doorzet, the second converts col03 into resprop1. Each later row's col01
		/// names the component bound from the database.
		/// </summary>
		public override void GetAllStofs()
        {
            StofRegister = new Tstofregister();
            UserDefinedData d = data as UserDefinedData;
            TStofstRoomData q = null;
            List<Components> components = DataProvider.Components.ToList<Components>();
            Components comp = null;
            string[] unitsNames = null;
            if (d.StoffenSubData.Rows.Count > 0)
                unitsNames = d.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(';');

            for (int i = 1; i < d.StoffenSubData.Rows.Count; i++)
            {
                DataRow dr = d.StoffenSubData.Rows[i];
                q = new TStofstRoomData();
                q.stof = new TStof();
                comp = FindComponent(components, dr["col01"].ToString());
                BindStofFromDB(q.stof, comp); 
                q.Doorzet = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col02"].ToString()), unitsNames[0]);
                q.resprop1 = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col03"].ToString()), unitsNames[1]);
                StofRegister.Add(q);
            }
        }
      
   

        public override int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            // Returned unchanged when there are no substances; otherwise the last
            // BerekenOntwikkelingen result is returned.
            int CurCatC = 7;

            UserDefinedData d = (this.data as UserDefinedData);
            double F = Convert.ToDouble(d.Frequentie.propertyStandardValue);

            // Reloads the register so the loop uses the current grid contents.
            GetAllStofs();

            QMFT LocQMFT;
            double M;
            double V;
            TStofstRoomData ss;
            for (int i = 0; i < StofRegister.Count; i++)
            {
                ss = StofRegister[i];
                LocQMFT = BasisQMFT.Copy();
                LocQMFT.ss = ss;

                //M uit de resultaat tabel vul maar terug in in een doorzet

                M = ss.Doorzet;

                LocQMFT.M = M;
                LocQMFT.F = F;
                LocQMFT.T = ss.resprop1;
                // Volume follows from mass and density: a Doorzet of 500 kg at 1000 kg/m3 gives
                // 0.5 m3. T comes from the grid's second value column.
                LocQMFT.V = LocQMFT.M / LocQMFT.ss.stof.Dichtheid;
                CurCatC = BerekenOntwikkelingen(LocQMFT);
            }
            return CurCatC;
        }

        public override int RekenMR()
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            // Progress goes from 1 to 100 around the calculation; the result list is local and not
            // returned.
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 1));
            int CurCatC;
            QMFT BasisQMFT;
            List<QMFT> RescQMFT = new List<QMFT>();

            BasisQMFT = new QMFT();
            BasisQMFT.riskUnitID = data.id;
            BasisQMFT.scenarioID = CpvcScenarioId.Userdefined.ToString();

            CurCatC = BerekenBasisscenarios(ref RescQMFT, BasisQMFT);
            BasisQMFT = null;
            Calculation.Worker.ReportProgress(-1, new CustomProgress(data.naam.propertyValue, 100));
            return CurCatC;
        }

        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            UserDefinedData data = this.data as UserDefinedData;
            // The frequency comes from old property "F"; the valve setting is converted from
            // "bufferstroomafsluiter".
            SetPropertyValue(data.Frequentie, old, "F", "Frequency");

            //afsluiterBufferen
            data.afsluiterBufferen.propertyValue = GetAfsluiterProperty(GetPropertyValueByName(old, "bufferstroomafsluiter"));
        }

        public override void UpdateStofCount()
        {
            UserDefinedData d = data as UserDefinedData;
            d.Stoffen.propertyValue = GetStofCount();
        }

        
        

        

    }
}
