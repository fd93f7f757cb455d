/*
 * Models a batch reactor node: it checks that the user has filled in the required fields, turns
 * the recipe table into recipe batches with their substance registers, and calculates release
 * scenarios for each recipe. GetAllStofs rebuilds Recepten from ReceptenSubData, and
 * BerekenBasisscenarios reads Recepten, so GetAllStofs has to run first. Each recipe row links
 * through its StofNo to a substance table in StofRegisters. BerekenBasisscenarios fills one base
 * QMFT per recipe and passes it to ContinuFalen, InstantaanFalen and, if the recipe uses heat
 * exchangers, WarmteWisselaar, and each of these appends its own scenario to the shared result
 * list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Northwoods.Go;
using TorvoVo;
using TorvoVo.DataModel;
using TorvoVo.Database;
using TorvoVo.Utility;
using System.Xml.Serialization;

namespace TorvoVo.nodes
{
    [Serializable]
    public class BatchReactorNode : ProdInstUnitNode
    {
        /// <summary>
        /// Set only in BerekenBasisscenarios, to the fixed constant BPVC.mkwlt, and passed on to
        /// WarmteWisselaar.
        /// </summary>
        private double reageertijdKW
        {
            get;
            set;
        }

        #region constructors

        /// <summary>
        /// This constructor should only be used by serialization
        /// when reading in the file.
        /// </summary>
        public BatchReactorNode()
            : base()
        {
            Initialize(null, "MR_BATCH", "", TorvoVo.Resources.GeneralForm.Node_BatchReactor, 0, 0);
            // The data object is created after Initialize and must exist before the next line
            // writes its name.
            data = new BatchReactorData();
            data.naam.propertyValue = TorvoVo.Resources.GeneralForm.Node_BatchReactor;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            ToolTipText = TorvoVo.Resources.GeneralForm.Node_TooltipFor + TorvoVo.Resources.GeneralForm.Node_BatchReactor;
        }

        #endregion constructors

        //when all fields are filled, draw the icon.
        public override bool isAllFieldsFilledByUser()
        {
            // Every check runs even after one has failed, so each missing field gets its own error
            // entry, named as node name, a colon, then the property name.
            bool allFieldsWithValue = true; //If true all fields are filled 
            string tempPropName = "";

            // A failed base check only clears the flag, so the checks below still run and still
            // record their errors.
            if (!base.isAllFieldsFilledByUser()) allFieldsWithValue = false;
            var data = this.data as DataModel.BatchReactorData;

            if (data.BlusStof.propertyValue == DataModel.TBlusStof.bsNietIngevuld.ToString())
            {
                allFieldsWithValue = false;
                tempPropName = this.data.naam.propertyValue + ":" + data.BlusStof.propertyName;
                Calculation.AddPropertyError(tempPropName);
            }
            if (data.Brandbeveiligingssysteem.propertyValue == DataModel.TBrandBeveiligingsSysteem.bbsNietinGevuld.ToString())
            {
                allFieldsWithValue = false;
                tempPropName = this.data.naam.propertyValue + ":" + data.Brandbeveiligingssysteem.propertyName;
                Calculation.AddPropertyError(tempPropName);
            }
            if (data.Toezicht.propertyValue == DataModel.TToezicht.tzNietINgevuld.ToString())
            {
                allFieldsWithValue = false;
                tempPropName = this.data.naam.propertyValue + ":" + data.Toezicht.propertyName;
                Calculation.AddPropertyError(tempPropName);
            }
            // Row 0 of the recipe table holds only the extraInfo header, so a table needs at least
            // two rows to contain one recipe; a null table also counts as unfilled.
            if (data.ReceptenSubData == null || data.ReceptenSubData.Rows.Count < 2)
            {
                allFieldsWithValue = false;
                tempPropName = this.data.naam.propertyValue + ":" + data.Recepten.propertyName;
                Calculation.AddPropertyError(tempPropName);
            }
            return allFieldsWithValue;
        }


        /// <summary>
        /// Set Gives the new stoffen
        /// </summary>
        public override void GetAllStofs()
        {
            //Clear the existing recipes.
            Recepten = new TRecept();
            // Recepten was replaced by a new TRecept just above, so calling this again rebuilds
            // the list instead of appending to it.
            var data = this.data as DataModel.BatchReactorData;
            TReceptbatch receptbatch = null;
            Tstofregister sr = null;
            string[] extrainfos = null;
            // The extraInfo text of row 0, split on semicolons, gives one argument to
            // UnitHelper.GetToStandardValue for each numeric column. If the table has no rows, the
            // array stays null and the loop below does not run.
            if (data.ReceptenSubData.Rows.Count > 0) extrainfos = data.ReceptenSubData.Rows[0]["extraInfo"].ToString().Split(';');
            // Starts at index 1 so that the header row is never read as a recipe.
            for (int i = 1; i < data.ReceptenSubData.Rows.Count; i++)
            {
                receptbatch = new TReceptbatch();
                sr = new Tstofregister();

                DataRow dr = data.ReceptenSubData.Rows[i];
                receptbatch.sr = sr;
                receptbatch.Naam = dr["col01"].ToString();
                receptbatch.aantalbatches = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col02"].ToString()), extrainfos[0]);
                receptbatch.reactietijd = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col03"].ToString()), extrainfos[1]);
                receptbatch.VullingsGraad = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col04"].ToString()), extrainfos[2]);
                receptbatch.Druk = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col05"].ToString()), extrainfos[3]);
                // Only the exact text of TJaNee.Ja counts as true; any other value, including an
                // empty cell, gives false.
                receptbatch.RunAwayReactie = (dr["col06"].ToString() == TJaNee.Ja.ToString()) ? true : false;
                receptbatch.WarmteWisselaarsGebruikt = (dr["col07"].ToString() == TJaNee.Ja.ToString()) ? true : false;

                // The recipe's StofNo picks its substance table, which then fills the new register
                // in place.
                DataTable dt = GetStofTableByNo(data, dr["StofNo"].ToString());
                GetStofFromTable(receptbatch.sr, dt);

                this.Recepten.Add(receptbatch);
            }
        }

        /// <summary>
        /// Gives back the stofTable info based on the stofNo in the data stofinteractiefRegister
        /// </summary>
        /// <param name="data"></param>
        /// <param name="stofSn"></param>
        /// <returns></returns>
        public DataTable GetStofTableByNo(DataModel.BatchReactorData data, string stofSn)
        {
            // Returns the value of the first entry whose key matches stofSn, or null when there is
            // no match.
            var results = from m in data.StofRegisters where m.Key == stofSn select m.Value;
            if (results.Any())
            {
                return results.First();
            }
            else
            {
                //Should not be
                return null;
            }
        }

        /// <summary>
        /// Gives back the stof info based on the DataTable, also the 
        /// change the parameter Tstofregister because it is a pointer we should not return something
        /// </summary>
        /// <param name="reg"></param>
        /// <param name="dt"></param>
        public void GetStofFromTable(DataModel.Tstofregister reg, DataTable dt)
        {
            DataModel.TStofstRoomData stofdata = null;
            // The component list is copied once before the loop, so every row searches the same
            // list.
            List<Components> components = DataProvider.Components.ToList();
            Components components1 = null;
            string[] extrainfos = null;
            // The same header-row layout as the recipe table: row 0 holds extraInfo, and col02 and
            // col03 are converted with entries 0 and 1.
            if (dt.Rows.Count > 0) extrainfos = dt.Rows[0]["extraInfo"].ToString().Split(';');
            for (int i = 1; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                stofdata = new DataModel.TStofstRoomData();
                stofdata.stof = new TStof();

                stofdata.Opslag = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col02"].ToString()), extrainfos[0]);
                stofdata.tijdfractie = Utility.UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col03"].ToString()), extrainfos[1]);

                // col01 holds the component name, which is looked up in the list and bound onto
                // the row's new TStof.
                components1 = FindComponent(components, dr["col01"].ToString());
                BindStofFromDB(stofdata.stof, components1);
                reg.Add(stofdata);
            }
        }

        #region Methods

        /// <summary>
        /// Berekent de massas en stoffen bij falen van een reactor volum. Er worden QMFT berekende en 
        /// mee gegeven aan de basis lijst. Ook de warmtewisselaars worden mee genomen.
        /// </summary>
        /// <param name="BasisQMFT">De berekende QMFT tot nu toe.</param>
        /// <param name="RescQMFT">De uiteindelijke berekende QMFT's</param>
        public override int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int calcResult = 0;

            double tempTR = 0.0;
            string graphname = " (";
            graphname += "B.Reactor: " + data.naam.propertyValue + ")";

            // This one copy is reused for every recipe, and each loop iteration overwrites its
            // Stof, M, V and F. The failure methods take their own copies before changing
            // anything.
            QMFT tempQMFT = BasisQMFT.Copy();
            tempQMFT.installationID = this.data.id;
            // The parse ignores case and throws if the text matches no TToezicht name. A parsed
            // value that none of the four cases handles leaves tempTR at 0.0, so the scenarios get
            // T = 0.
            TToezicht toezicht = (TToezicht)Enum.Parse(typeof(TToezicht), (this.data as DataModel.BatchReactorData).Toezicht.propertyStandardValue, true);
            switch (toezicht)
            {
                case TToezicht.toezicht_backup:
                    tempTR = DataModel.Constant.BPVC.trmin;
                    break;
                case TToezicht.Gegarandeerd:
                    tempTR = DataModel.Constant.BPVC.trmed;
                    break;
                case TToezicht.Beperkt:
                    tempTR = DataModel.Constant.BPVC.trgroot;
                    break;

                case TToezicht.GeenToezicht:
                    tempTR = DataModel.Constant.BPVC.trmax;
                    break;
            }
            reageertijdKW = DataModel.Constant.BPVC.mkwlt;

            tempQMFT.T = tempTR;

            if (fUsedStoffen == null) fUsedStoffen = new List<TStof>();
            for (int i = 0; i < Recepten.Count; i++)
            {
                TReceptbatch recept = this.Recepten[i] as TReceptbatch;
                /* OE002000083 -> stof_water albastof al is toegekend bij het stoffenregister.**/
                recept.sr.addedwater = 0; //If 0 there isn't any water added
                // The part of the filled reactor volume that the recipe's substances do not
                // occupy. For example, a fill degree of 0.8 × 10 m3 − 5 m3 = 3 m3, which gives
                // 3000 kg of added water.
                double restVullingsgraad = recept.VullingsGraad * Convert.ToDouble((this.data as DataModel.BatchReactorData).Volume.propertyStandardValue) - recept.sr.totaalvolume;
                // Only a positive remainder adds water. An overfull recipe keeps the 0 that was
                // set just above for this iteration.
                if (restVullingsgraad > 0)
                {
                    recept.sr.addedwater = restVullingsgraad * 1000; // kg  
                }
                /* OE002000083 -> stof_water albastof al is toegekend bij het stoffenregister.**/

                tempQMFT.Stof = recept.sr.Voorbeeldstof;
                // For example, "Receptnr 1: Mix (B.Reactor: R1)". The next lines copy the same
                // name onto the ss substance.
                tempQMFT.Stof.Naam = "Receptnr " + (i + 1).ToString() + ": " + recept.Naam + graphname;
                tempQMFT.ss.stof.Naam = tempQMFT.Stof.Naam;
                tempQMFT.ss.stof.ComponentName = tempQMFT.Stof.Naam;

                fUsedStoffen.Add(tempQMFT.Stof);
                tempQMFT.M = recept.sr.totaalmassa;
                tempQMFT.V = recept.sr.totaalvolume;
                // The frequency is the share of the year the reactor is running: for example, 100
                // batches of 3600 s give 360000 s, divided by the seconds-per-year constant.
                tempQMFT.F = recept.aantalbatches * recept.reactietijd / DataModel.Constant.secondsperyear;

                // calcResult is overwritten on each call, so the value returned is the one from
                // the last call made.
                calcResult = ContinuFalen(recept, ref RescQMFT, tempQMFT);
                calcResult = InstantaanFalen(recept, ref RescQMFT, tempQMFT);
                if (recept.WarmteWisselaarsGebruikt)
                {
                    // The reactor diameter and the fixed response time reageertijdKW are passed on
                    // to the heat-exchanger scenario.
                    calcResult = WarmteWisselaar(ref RescQMFT, tempQMFT, Convert.ToDouble((this.data as DataModel.BatchReactorData).Diameter.propertyStandardValue), reageertijdKW);
                }
            }

            return calcResult;
        }


        /// <summary>
        /// Berekend het continufalen van een batchreactor
        /// </summary>
        /// <param name="recept">het betreffende recept</param>
        /// <param name="rescQMFT">De lijst met resultaten</param>
        /// <param name="basisQMFT">De basis QMFT met de parameters</param>
        /// <returns></returns>
        public int ContinuFalen(TReceptbatch recept, ref List<QMFT> rescQMFT, QMFT basisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, basisQMFT);
            int ContinuFaalResult = 0;
            QMFT rQMFT = basisQMFT.Copy();
            // Continuous failure is stored as scenario "2".
            rQMFT.scenarioID = 2.ToString();
            // The base operating frequency is multiplied either by the questionnaire's frequency
            // for this scenario or by entry [1,1] of the fixed frequency table.
            if (Calculation.CalculationWithQuestionnaire)
            {
                rQMFT.F = rQMFT.F * Questionnaire.GetFrequency(DataModel.Constant.BPVC.freqContinuFalen);
            }
            else
            {
                rQMFT.F = rQMFT.F * DataModel.Constant.BPVC.freqContinuFalen[1, 1];
            }

            // _T is passed by ref to GeleBoekUitgestroomdeMassa, which can change it; the new
            // value is written back to rQMFT.T after the call.
            double _T = rQMFT.T;
            double reactorVolume = Convert.ToDouble((this.data as DataModel.BatchReactorData).Volume.propertyStandardValue);
            double reactorLength = Convert.ToDouble((this.data as DataModel.BatchReactorData).Hoogte.propertyStandardValue);
            double reactorDiameter = Convert.ToDouble((this.data as DataModel.BatchReactorData).Diameter.propertyStandardValue);
            // The released volume is the smaller of half the filled volume and the computed
            // outflow mass divided by density. The outflow call receives the cross-section (volume
            // / height), a liquid head of half the filled height, the diameter, the pressure and
            // the density. Example: 10 m3, height 5 m, fill 0.8 gives a cross-section of 2 m2, a
            // head of 2 m and a cap of 4 m3.
            rQMFT.V = Math.Min(
                              0.5 * reactorVolume * recept.VullingsGraad,
                              APUNode.GeleBoekUitgestroomdeMassa(reactorVolume / reactorLength, (reactorLength) * recept.VullingsGraad / 2, reactorDiameter, recept.Druk, rQMFT.Stof.Dichtheid, ref _T) / rQMFT.Stof.Dichtheid);
            rQMFT.T = _T;
            // The mass is derived from the volume chosen above, so the two always agree through
            // the density.
            rQMFT.M = rQMFT.V * rQMFT.Stof.Dichtheid;
            rescQMFT.Add(rQMFT);
            CalculationLog.LogMethodName("   ContinuFalen Resulting QMFT: ", rQMFT);

            return ContinuFaalResult;
        }

        /// <summary>
        /// Berekent het instantaan falen van een batchreactor
        /// </summary>
        /// <param name="recept">Het betreffende recept</param>
        /// <param name="rescQMFT">De resultaten</param>
        /// <param name="basisQMFT">De basis QMFT met de data</param>
        /// <returns></returns>
        public int InstantaanFalen(TReceptbatch recept, ref List<QMFT> rescQMFT, QMFT basisQMFT)
        {
            CalculationLog.LogMethodName(this.data.naam.propertyValue, basisQMFT);
            int ContinuFaalResult = 0;
            QMFT rQMFT = basisQMFT.Copy();
            // Instantaneous failure is stored as scenario "3", with the fixed duration constant
            // TIGroteVolumina.
            rQMFT.scenarioID = 3.ToString();

            if (Calculation.CalculationWithQuestionnaire)
            {
                rQMFT.F = rQMFT.F * Questionnaire.GetFrequency(DataModel.Constant.BPVC.freqInstantaanFalen);
            }
            else
            {
                rQMFT.F = rQMFT.F * DataModel.Constant.BPVC.freqInstantaanFalen[1, 1];
            }


            var data = this.data as DataModel.BatchReactorData;
            double reactorVolume = Convert.ToDouble(data.Volume.propertyStandardValue);
            rQMFT.T = DataModel.Constant.TIGroteVolumina;
            // The whole filled volume is released: 10 m3 × 0.8 = 8 m3, and the mass is 8 m3 ×
            // density.
            rQMFT.V = reactorVolume * recept.VullingsGraad;
            rQMFT.M = reactorVolume * recept.VullingsGraad * rQMFT.Stof.Dichtheid;
            rescQMFT.Add(rQMFT);
            CalculationLog.LogMethodName("   InstantaanFalen Resulting QMFT: ", rQMFT);



            // This method always returns 0.
            return ContinuFaalResult;

        }
        #endregion

        /// <summary>
        /// Copies the common values first, then the reactor fields from an old-project node. The
        /// old property names differ for some fields; Diameter, for instance, is read from
        /// "DiameterPijp". The three size fields pass an extra "Volume" or "Length" argument, and
        /// the three selection fields do not.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old)
        {
            BindBasicPorpertyValue(old);
            var data = this.data as BatchReactorData;
            SetPropertyValue(data.Volume, old, "volume", "Volume");
            SetPropertyValue(data.Hoogte, old, "Hoogte", "Length");
            SetPropertyValue(data.Diameter, old, "DiameterPijp", "Length");
            SetPropertyValue(data.Brandbeveiligingssysteem, old, "BrandBeveiligingsSysteem");
            SetPropertyValue(data.BlusStof, old, "BlusStof");
            SetPropertyValue(data.Toezicht, old, "toezicht");
        }

        public override void UpdateReceptenCount()
        {
            var data = this.data as BatchReactorData;
            // One is subtracted for the header row, so a table of 4 rows shows "Recepten: 3".
            data.Recepten.propertyValue = "Recepten: " + (data.ReceptenSubData.Rows.Count - 1).ToString();
        }

    }
}
