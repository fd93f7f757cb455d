/*
 * A filling-unit node for a risk calculation. It checks the user's input, builds a substance
 * register from a sub-table whose first row holds measurement units, and produces three release
 * scenarios per substance. GetAllStofs must fill StofRegister before BerekenBasisscenarios runs.
 * For each substance, BerekenBasisscenarios sets the shared fields ffactor and aantalVullingen,
 * which the three scenario methods then read. Each scenario method copies the base QMFT, sets a
 * scenario ID, frequency, volume and mass, and appends the copy to the caller's result list.
 */
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.Database;
using static TorvoVo.DataModel.Constant;
using TorvoVo.Resources;
using TorvoVo.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.nodes
{
    [Serializable()]
    public class AfvulUnitNode : ProdInstUnitNode
    {
        /// <summary>
        /// Set in BerekenBasisscenarios from the control kind. If the control value matches no
        /// case, the value from an earlier run is kept.
        /// </summary>
        public double ffactor;
        /// <summary>
        /// Overwritten for each substance inside the BerekenBasisscenarios loop. A scenario method
        /// called outside that loop uses whatever value the last substance left.
        /// </summary>
        public double aantalVullingen;
        
        #region "Openbare methodes"

        public AfvulUnitNode()
            : base()
        {
            Initialize(null, "MR_AFVUL", "", Resources.GeneralForm.Node_Fillingunit, 0, 0);
            data = new DataModel.AfvulUnitData();
            data.naam.propertyValue = GeneralForm.Node_Fillingunit;
            this.Resizable = false;
            this.Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            //Tooltip aanpassen
            ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_Fillingunit;
        }

        /// <summary>
        /// Every check runs even after an earlier one fails, so all missing fields are reported.
        /// Each failure adds a "name:propertyName" message to the calculation errors.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            bool ret = true;
            string errorMessage = "";
            if (!base.isAllFieldsFilledByUser()) ret = false;

            AfvulUnitData nodeData = this.data as AfvulUnitData;
            if (nodeData.Controle.propertyValue == TControle.tcNietINgevuld.ToString())
            {
                ret = false;
                errorMessage = this.data.naam.propertyValue + ":" + nodeData.Controle.propertyName;
                Calculation.AddPropertyError(errorMessage);
            }
            if (nodeData.BlusStof.propertyValue == TBlusStof.bsNietIngevuld.ToString())
            {
                ret = false;
                errorMessage = this.data.naam.propertyValue + ":" + nodeData.BlusStof.propertyName;
                Calculation.AddPropertyError(errorMessage);
            }
            if (nodeData.Toezicht.propertyValue == TToezicht.tzNietINgevuld.ToString())
            {
                ret = false;
                errorMessage = this.data.naam.propertyValue + ":" + nodeData.Toezicht.propertyName;
                Calculation.AddPropertyError(errorMessage);
            }
            // Row 0 of the sub-table holds the units, so fewer than two rows means no substance
            // was entered.
            if (nodeData == null || nodeData.StoffenSubData.Rows.Count < 2)
            {
                ret = false;
                errorMessage = this.data.naam.propertyValue + ":" + nodeData.Stoffen.propertyName;
                Calculation.AddPropertyError(errorMessage);
            }
            return ret;

        }

        public override void GetAllStofs()
        {
            this.StofRegister = new Tstofregister();
            AfvulUnitData nodeData = this.data as AfvulUnitData;
            TStofstRoomData myStof;
            List<Components> components = DataProvider.Components.ToList();
            Components component = null;

            String[] meeteenheden = null;
            if (nodeData.StoffenSubData.Rows.Count > 0)
            {
                // Row 0's extraInfo holds semicolon-separated units. Only the first one is used,
                // for the throughput column.
                meeteenheden = nodeData.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(';');
            }

            // Starts at 1 to skip the unit row.
            for (int i = 1; i < nodeData.StoffenSubData.Rows.Count; i++)
            {
                DataRow stofRow = nodeData.StoffenSubData.Rows[i];
                myStof = new TstofstroomAfvulunit();
                myStof.stof = new TStof();
                myStof.Doorzet = UnitHelper.GetToStandardValue(Convert.ToDouble(stofRow["col02"].ToString()), meeteenheden[0]);
                myStof.Emballage = stofRow["col03"].ToString();

                // Column col01 identifies the component, whose database values are bound onto the
                // new substance.
                component = FindComponent(components, stofRow["col01"].ToString());
                BindStofFromDB(myStof.stof, component);

                StofRegister.Add(myStof);
            }
        }
        #endregion

        #region "QMFT berekeningen"

        public override int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(this.data.naam.propertyValue, BasisQMFT);
            int gelukt = 0;
            double tijd = 0;
            // Enum.Parse ignores case and throws if the stored standard value is not a member
            // name.
            TToezicht toezicht = (TToezicht)Enum.Parse(typeof(TToezicht), ((AfvulUnitData)data).Toezicht.propertyStandardValue, true);
            TControle controle = (TControle)Enum.Parse(typeof(TControle), ((AfvulUnitData)data).Controle.propertyStandardValue, true);

            // The supervision level picks the release duration. An unmatched value leaves tijd at
            // 0.
            switch (toezicht)
            {
                case TToezicht.toezicht_backup:
                    tijd = TAC.trmin;
                    break;
                case TToezicht.Gegarandeerd:
                    tijd = TAC.trmed;
                    break;
                case TToezicht.Beperkt:
                    tijd = TAC.trgroot;
                    break;
                case TToezicht.GeenToezicht:
                    tijd = TAC.trmax;
                    break;
                default: break;
            }

            //bepaling ff factor
            switch (controle)
            {
                case TControle.tcVolledigAuto:
                    ffactor = TAC.ffva;
                    break;
                case TControle.tcNiveauAuto:
                    ffactor = TAC.ffan;
                    break;
                case TControle.tcVolledigHand:
                    ffactor = TAC.ffvh;
                    break;
                default: break;
            }

            // Each substance gets its own copy of the base QMFT, carrying this node's ID, the
            // substance and the chosen duration.
            for (int i = 0; i <= StofRegister.Count - 1; i++)
            {
                TstofstroomAfvulunit myStof = StofRegister[i] as TstofstroomAfvulunit;
                QMFT myQmft = BasisQMFT.Copy();
                myQmft.T = tijd;
                myQmft.installationID = this.data.id;
                myQmft.ss = myStof;
                // M starts as the mass of one package, and the number of fillings is throughput
                // divided by that mass. For example, a throughput of 1000 and 20 per package give
                // 50 fillings. A package mass of 0 makes the double division Infinity or NaN.
                myQmft.M = myStof.MassaPerVerpakking();
                aantalVullingen = myStof.Doorzet / myQmft.M;
                // Each scenario method copies myQmft, so none of them changes the input of the
                // next one.
                InstantaanFalen(ref RescQMFT, myQmft);
                Overvullen(ref RescQMFT, myQmft);
                IncorrectAansluiten(ref RescQMFT, myQmft);
                myQmft = null;
            }

            // Returns 0 on every path shown.
            return gelukt;
        }

        public int Overvullen(ref List<QMFT> rescQMFT, QMFT basisQMFT)
        {
            CalculationLog.LogMethodName(this.data.naam.propertyValue, basisQMFT);
            int gelukt = 0;

            QMFT myQMFT = basisQMFT.Copy();
            myQMFT.scenarioID = "1";
            if (Calculation.CalculationWithQuestionnaire)
            {
                // Frequency is ffactor × fillings × base frequency. The base frequency comes from
                // the questionnaire or from the table entry [1,1]. For example, 0.5 × 50 × 1e-4
                // gives 2.5e-3.
                myQMFT.F = ffactor * aantalVullingen * Questionnaire.GetFrequency(TAC.freqOvervullen);
            }
            else
            {
                myQMFT.F = ffactor * aantalVullingen * TAC.freqOvervullen[1, 1];
            }

            // Volume is the duration times the pump flow for the fill-opening diameter, and mass
            // is that volume times the density. The package mass copied in from the base is
            // replaced here.
            myQMFT.V = myQMFT.T * this.Pompflow(Convert.ToSingle(((AfvulUnitData)this.data).Diametervuloperning.propertyStandardValue));
            myQMFT.M = myQMFT.V * myQMFT.Stof.Dichtheid;

            rescQMFT.Add(myQMFT);

            CalculationLog.LogMethodName("   Overvullen Resulting QMFT: ", myQMFT);
            return gelukt;
        }

        public int IncorrectAansluiten(ref List<QMFT> rescQMFT, QMFT basisQMFT)
        {
            CalculationLog.LogMethodName(this.data.naam.propertyValue, basisQMFT);
            int gelukt = 0;

            QMFT myQMFT = basisQMFT.Copy();
            // Uses the same volume and mass derivation as Overvullen, but with its own scenario ID
            // and frequency table.
            myQMFT.scenarioID = "24";

            if (Calculation.CalculationWithQuestionnaire)
            {
                myQMFT.F = ffactor * aantalVullingen * Questionnaire.GetFrequency(TAC.freqIncorrectAansluiten);
            }
            else
            {
                myQMFT.F = ffactor * aantalVullingen * TAC.freqIncorrectAansluiten[1, 1];
            }
            myQMFT.V = myQMFT.T * this.Pompflow(Convert.ToSingle(((AfvulUnitData)this.data).Diametervuloperning.propertyStandardValue));
            myQMFT.M = myQMFT.V * myQMFT.Stof.Dichtheid;

            rescQMFT.Add(myQMFT);

            CalculationLog.LogMethodName("   IncorrectAansluiten Resulting QMFT: ", myQMFT);
            return gelukt;
        }

        public int InstantaanFalen(ref List<QMFT> rescQMFT, QMFT basisQMFT)
        {
            CalculationLog.LogMethodName(this.data.naam.propertyValue, basisQMFT);
            int gelukt = 0;

            QMFT myQMFT = basisQMFT.Copy();
            myQMFT.scenarioID = "3";

            if (Calculation.CalculationWithQuestionnaire)
            {
                myQMFT.F = ffactor * aantalVullingen * Questionnaire.GetFrequency(TAC.freqInstantaanFalen);
            }
            else
            {
                myQMFT.F = ffactor * aantalVullingen * TAC.freqInstantaanFalen[1, 1];
            }
            // Uses a fixed duration. The volume comes from the package mass kept from the base
            // copy, so 20 at density 1000 gives 0.02.
            myQMFT.T = Constant.TIKleineVolumina;
            myQMFT.V = myQMFT.M / myQMFT.Stof.Dichtheid;

            rescQMFT.Add(myQMFT);

            CalculationLog.LogMethodName("   InstantaanFalen Resulting QMFT: ", myQMFT);
            return gelukt;
        }

        /// <summary>
        /// Copies the basic properties and then the four filling-unit properties from an older
        /// project node, each matched by its old property name.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old)
        {
            base.BindBasicPorpertyValue(old);

            AfvulUnitData localData = (AfvulUnitData)this.data;
            SetPropertyValue(localData.Diametervuloperning, old, "DiameterVulOpening", "Length");            
            SetPropertyValue(localData.Controle, old, "Controle");
            SetPropertyValue(localData.BlusStof, old, "BlusStof");
            SetPropertyValue(localData.Toezicht, old, "toezicht");
        }
        #endregion

        /// <summary>
        /// Writes the substance count into the Stoffen property, the property named in the
        /// missing-substance error.
        /// </summary>
        public override void UpdateStofCount()
        {
            ((AfvulUnitData)data).Stoffen.propertyValue = this.GetStofCount();
        }
    }
}
