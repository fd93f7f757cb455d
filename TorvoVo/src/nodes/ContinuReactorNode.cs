/*
 * Checks a continuous reactor's inputs, reads its recipes and per-recipe substance tables from
 * data grids, and turns them into release scenarios. GetAllStofs rebuilds Recepten from the recipe
 * grid. Row 0 of the grid holds the unit names, and each later row becomes a TReceptcontinu whose
 * substance register is filled from the matching table in StofRegisters. BerekenBasisscenarios
 * reads Recepten and picks a response time from the supervision level. For each recipe it derives
 * a volume and mass and hands a shared copy to ContinuFalen, InstantaanFalen and, when heat
 * exchangers are used, WarmteWisselaar, which each add scenarios to the caller's result list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoVo.DataModel;
using TorvoVo.Database;
using System.Data;

namespace TorvoVo.nodes
{
    [Serializable()]
    public class ContinuReactorNode : ProdInstUnitNode
    {
        /// <summary>
        /// Set to the maximum cooling-water leak time in BerekenBasisscenarios and passed on to
        /// WarmteWisselaar.
        /// </summary>
        private double reageertijdKW { get; set; }
        public ContinuReactorNode()
            : base()
        {
            Initialize(null, "MR_CONTINU", "", Resources.GeneralForm.Node_Continuousreactor, 0, 0);
            // Later methods cast data with "as ContinuReactorData", so they rely on this being the
            // data type.
            data = new ContinuReactorData();
            data.naam.propertyValue = Resources.GeneralForm.Node_Continuousreactor;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            ToolTipText = Resources.GeneralForm.Node_TooltipFor + Resources.GeneralForm.Node_Continuousreactor;
        }

        /// <summary>
        /// Runs every check instead of stopping at the first failure, so each missing field gets
        /// its own "name:property" error through AddPropertyError. Returns false if any check
        /// fails, including the base check.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            bool b = true;
            string err = "";

            if (!base.isAllFieldsFilledByUser())
            {
                b = false;
            }
            ContinuReactorData d = data as ContinuReactorData;
            if (d.BlusStof.propertyValue ==  TBlusStof.bsNietIngevuld.ToString())
            {
                b = false;
                err = string.Format("{0}:{1}", data.naam.propertyValue, d.BlusStof.propertyName);
                Calculation.AddPropertyError(err);
            }
            if (d.Brandbeveiligingssysteem.propertyValue == TBrandBeveiligingsSysteem.bbsNietinGevuld.ToString())
            {
                b = false;
                err = string.Format("{0}:{1}", data.naam.propertyValue, d.Brandbeveiligingssysteem.propertyName);
                Calculation.AddPropertyError(err);
            }
            if (d.Toezicht.propertyValue == TToezicht.tzNietINgevuld.ToString())
            {
                b = false;
                err = string.Format("{0}:{1}", data.naam.propertyValue, d.Toezicht.propertyName);
                Calculation.AddPropertyError(err);
            }
            // Row 0 only carries unit names, so fewer than two rows means no recipe was entered.
            if (d.ReceptenSubData == null || d.ReceptenSubData.Rows.Count < 2)
            {
                b = false;
                err = string.Format("{0}:{1}", data.naam.propertyValue, d.Recepten.propertyName);
                Calculation.AddPropertyError(err);
            }
            return b;

        }
        /// <summary>
        /// Replaces Recepten on every call, so recipes from an earlier call are dropped.
        /// </summary>
        public override void GetAllStofs()
        {
            Recepten = new TRecept();
            ContinuReactorData d = data as ContinuReactorData;
            TReceptcontinu recept = null;
            Tstofregister register = null;

            string[] unitsNames = null;
            // The units for col02..col05 are read positionally: with extraInfo "a;b;c;d", col02 is
            // converted from "a" and col05 from "d".
            if (d.ReceptenSubData.Rows.Count > 0)
                unitsNames = d.ReceptenSubData.Rows[0]["extraInfo"].ToString().Split(';');

            // Starts at 1 to skip the unit row.
            for (int i = 1; i < d.ReceptenSubData.Rows.Count; i++)
            {
                recept = new TReceptcontinu();
                register = new Tstofregister();
                DataRow dr = d.ReceptenSubData.Rows[i];
                recept.sr = register;
                recept.Naam = dr["col01"].ToString();
                recept.TijdFractie = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col02"].ToString()), unitsNames[0]);
                recept.Verblijftijd = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col03"].ToString()), unitsNames[1]);
                recept.VullingsGraad = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col04"].ToString()), unitsNames[2]);
                recept.Druk = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col05"].ToString()), unitsNames[3]);
                // Only the exact text of TJaNee.Ja counts as true; any other value means no heat
                // exchangers.
                recept.WarmteWisselaarsGebruikt = dr["col06"].ToString() == TJaNee.Ja.ToString() ? true : false;

                //Get the component specific properties in this stofRegister
                DataTable stofData = GetStofTableByNo(d, dr["StofNo"].ToString());
                // The recipe's StofNo picks which substance table fills its register.
                GetStofFromTable(recept.sr, stofData);

                Recepten.Add(recept);
            }
        }

      


        /// <summary>
        /// Returns the table of the first entry whose key equals stofSn, or null when no key
        /// matches.
        /// </summary>
        public DataTable GetStofTableByNo(ContinuReactorData data, string stofSn)
        {
            var stofTable = data.StofRegisters.Where(m => m.Key == stofSn);
            if (stofTable.Any())
                return stofTable.First().Value;
            return null;
        }
        /// <summary>
        /// Uses the same layout as the recipe grid: units in row 0 extraInfo, one substance per
        /// later row. MperO and Opslag are both filled from the col02 amount, converted with the
        /// first unit. The substance named in col01 is looked up and bound from the database.
        /// </summary>
        public void GetStofFromTable(Tstofregister reg, DataTable dt)
        {
            TStofstRoomData data = null;

            // Materialised once so every row's lookup reuses the same list.
            List<Components> components = DataProvider.Components.ToList<Components>();
            Components comp = null;
            string[] unitsNames = null;
            if (dt.Rows.Count > 0)
                unitsNames = dt.Rows[0]["extraInfo"].ToString().Split(';');
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                data = new TStofstRoomData();
                data.stof = new TStof();
                data.MperO = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col02"].ToString()), unitsNames[0]);
                data.Opslag = Utility.UnitHelper.GetToStandardValue (Convert.ToDouble(dr["col02"].ToString()), unitsNames[0]);
                comp = FindComponent(components, dr["col01"].ToString());
                BindStofFromDB(data.stof, comp);

                reg.Add(data);
            }
        }
        public override int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            Utility.CalculationLog.LogMethodName(this.data.naam.propertyValue, BasisQMFT);

            int CurCatC = 0;
            TReceptcontinu recept;
            QMFT LocalQMFT;
            double trtemp = 0;

            // For a reactor named R1 this builds " (C.Reactor: R1)", which is appended to every
            // scenario substance name.
            string coWork = " (";

            //This is needed in calculations in subroutines...
            coWork += "C.Reactor: " + this.data.naam.propertyValue + ')';
            // Works on a copy so BasisQMFT stays unchanged for the caller.
            LocalQMFT = BasisQMFT.Copy();
            LocalQMFT.installationID = this.data.id;


            //Rechtstreekse toerekening verblijftijd:
            TToezicht tz = (TToezicht)Enum.Parse(typeof(TToezicht), (this.data as ContinuReactorData).Toezicht.propertyStandardValue, true);
            // The supervision value is parsed case-insensitively from its standard value. Any
            // level not listed, such as not filled in, leaves trtemp at 0.
            switch (tz)
            {
                case TToezicht.toezicht_backup:
                    trtemp = DataModel.Constant.CPVC.trmin;
                    break;
                case TToezicht.Gegarandeerd:
                    trtemp = DataModel.Constant.CPVC.trmed;
                    break;
                case TToezicht.Beperkt:
                    trtemp = DataModel.Constant.CPVC.trgroot;
                    break;
                case TToezicht.GeenToezicht:
                    trtemp = DataModel.Constant.CPVC.trmax;
                    break;
            }
            reageertijdKW = Constant.CPVC.MaximaleKoelwaterLektijd;


            // T serves as the response time in the volume formulas below and in the scenario
            // methods.
            LocalQMFT.T = trtemp;

            // Created lazily and only appended to, so substances accumulate over repeated calls.
            if (fUsedStoffen == null)
                fUsedStoffen = new List<TStof>();
            ContinuReactorData data = this.data as ContinuReactorData;
            double w = Convert.ToDouble(data.Volume.propertyStandardValue);//m3
            double h = Convert.ToDouble(data.Hoogte.propertyStandardValue);//M
            double d = Convert.ToDouble(data.Diameter.propertyStandardValue);//M

            for (int i = 0; i <= Recepten.Count - 1; i++)
            {
                recept = Recepten[i] as TReceptcontinu;
                //Het water
                recept.sr.addedwater = 0.0;

                LocalQMFT.Stof = recept.sr.Voorbeeldstof;
                // Recipe 1 named A in reactor R1 becomes "Receptnr 1: A (C.Reactor: R1)".
                LocalQMFT.Stof.Naam = "Receptnr " + (i + 1).ToString() + ": " + recept.Naam + coWork;
                LocalQMFT.ss.stof.Naam = LocalQMFT.Stof.Naam;
                LocalQMFT.ss.stof.ComponentName = LocalQMFT.Stof.Naam;
                fUsedStoffen.Add(LocalQMFT.Stof);

                LocalQMFT.F = recept.TijdFractie;
                // Filled volume plus inflow during the response time. With w=10, VullingsGraad
                // 0.8, T=60 and Verblijftijd 600 this gives 8 + 1 = 9 m3, and M is then 9 times
                // the density.
                LocalQMFT.V = w * recept.VullingsGraad + LocalQMFT.T * w / recept.Verblijftijd; // m3
                LocalQMFT.M = LocalQMFT.V * LocalQMFT.Stof.Dichtheid; // kg

                // Each scenario method copies LocalQMFT, so they all start from the same values.
                // CurCatC is overwritten, so only the last call's value is returned.
                CurCatC = ContinuFalen(recept, ref RescQMFT, LocalQMFT);
                CurCatC = InstantaanFalen(recept, ref RescQMFT, LocalQMFT);
                if (recept.WarmteWisselaarsGebruikt)
                {
                    CurCatC = WarmteWisselaar(ref RescQMFT, LocalQMFT, d, reageertijdKW);
                }

            }
            LocalQMFT = null;
            return CurCatC;
        }

        /// <summary>
        /// Berekent voor ieder recept het scenario ContinuFalen.
        /// </summary>
        public int ContinuFalen(TReceptcontinu recept, ref List<QMFT> rescQMFT, QMFT basisQMFT)
        {
            // Logs, then copies the base so this scenario's changes do not reach InstantaanFalen.
            Utility.CalculationLog.LogMethodName(this.data.naam.propertyValue, basisQMFT);

            int CurCatC = 0;
            QMFT LocalQMFT = basisQMFT.Copy(); ;
            LocalQMFT.scenarioID = CpvcScenarioId.Continu.ToString();

            // The frequency from the recipe's time fraction is scaled either by a questionnaire
            // answer or by the [1,1] entry of the default table.
            if (Calculation.CalculationWithQuestionnaire)
                LocalQMFT.F *= Questionnaire.GetFrequency(DataModel.Constant.CPVC.freqContinuFalen);
            else
                LocalQMFT.F *= DataModel.Constant.CPVC.freqContinuFalen[1, 1];

            // T0 is passed by ref to the outflow calculation, which may change it; the result
            // becomes this scenario's duration.
            double T0 = LocalQMFT.T;

            ContinuReactorData data = this.data as ContinuReactorData;
            double w = Convert.ToDouble(data.Volume.propertyStandardValue);
            double h = Convert.ToDouble(data.Hoogte.propertyStandardValue);
            double d = Convert.ToDouble(data.Diameter.propertyStandardValue);
            //Min(Vinh, 0.5 * (w * VulingsGraad) + (T0 * w / VHD - T0))
            LocalQMFT.V = Math.Min(0.5 * (w * recept.VullingsGraad) + LocalQMFT.T * w / recept.Verblijftijd,
                                    APUNode.GeleBoekUitgestroomdeMassa(w / h, h * recept.VullingsGraad / 2, d, recept.Druk, LocalQMFT.Stof.Dichtheid, ref T0) / LocalQMFT.Stof.Dichtheid);
            LocalQMFT.T = T0;
            LocalQMFT.M = LocalQMFT.V * LocalQMFT.Stof.Dichtheid;
            rescQMFT.Add(LocalQMFT);
            Utility.CalculationLog.LogMethodName("   ContinuFalen Resulting QMFT: ", LocalQMFT);
            // Always returns 0.
            return CurCatC;
        }
        /// <summary>
        /// Berekent voor ieder recept het scenario Instantaan falen.
        /// </summary>
        public int InstantaanFalen(TReceptcontinu recept, ref List<QMFT> rescQMFT, QMFT basisQMFT)
        {
            Utility.CalculationLog.LogMethodName(this.data.naam.propertyValue, basisQMFT);

            int CurCatC = 0;
            // Same pattern as ContinuFalen, but the whole filled volume plus inflow during T is
            // released, matching the volume set in BerekenBasisscenarios. Always returns 0.
            QMFT LocalQMFT = basisQMFT.Copy();
            LocalQMFT.scenarioID = CpvcScenarioId.Instantaan.ToString();

            if (Calculation.CalculationWithQuestionnaire)
                LocalQMFT.F *= Questionnaire.GetFrequency(DataModel.Constant.CPVC.freqInstantaanFalen);
            else
                LocalQMFT.F *= DataModel.Constant.CPVC.freqInstantaanFalen[1, 1];

            ContinuReactorData data = this.data as ContinuReactorData;
            double w = Convert.ToDouble(data.Volume.propertyStandardValue);
            //Instantaan falen per stofmengsel
            LocalQMFT.V = w * recept.VullingsGraad + LocalQMFT.T * w / recept.Verblijftijd;
            LocalQMFT.M = LocalQMFT.V * LocalQMFT.Stof.Dichtheid;
            rescQMFT.Add(LocalQMFT);
            Utility.CalculationLog.LogMethodName("   InstantaanFalen Resulting QMFT: ", LocalQMFT);
            return CurCatC;
        }

        /// <summary>
        /// Copies values from an older project node by their old property names; Volume and the two
        /// lengths also name a unit category.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            ContinuReactorData data = this.data as ContinuReactorData;
            SetPropertyValue(data.Volume, old, "volume", "Volume");
            SetPropertyValue(data.Hoogte, old, "Hoogte", "Length");
            SetPropertyValue(data.Diameter, old, "DiameterPijp", "Length");
            SetPropertyValue(data.Brandbeveiligingssysteem, old, "BrandBeveiligingsSysteem");
            SetPropertyValue(data.BlusStof, old, "BlusStof");
            SetPropertyValue(data.Toezicht, old, "toezicht");
        }


        public override void UpdateReceptenCount()
        {
            ContinuReactorData d = data as ContinuReactorData;
            // Subtracts the unit row: a grid of 4 rows shows "Recepten: 3".
            d.Recepten.propertyValue = "Recepten: " + (d.ReceptenSubData.Rows.Count - 1).ToString();
        }

    }
}
