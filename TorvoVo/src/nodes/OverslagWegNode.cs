/*
 * Handles one transfer node in a risk diagram, with all settings and a substance table held in an
 * OverslagWegData object. Validation checks that the required fields are filled and records one
 * property error for each empty field. GetAllStofs turns the rows of the substance table into a
 * register of substance flows in standard units. Each scenario method copies a base QMFT, sets a
 * scenario ID, frequency F, duration T, volume V and mass M, and appends the copy to the shared
 * result list. BerekenBrandScenarios then reads that list, adds fire and domino scenarios for
 * flammable substances and lowers the source frequencies. Calculation.CalculationWithQuestionnaire
 * decides whether each frequency comes from the questionnaire or from cell [1,1] of a constant
 * table.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using Northwoods.Go;
using TorvoVo.Utility;
using TorvoVo.DataModel;
using TorvoVo.Database;
using TorvoVo.Properties;
using TorvoVo.Resources;

namespace TorvoVo.nodes
{
    /// <summary>
    /// overslag weg
    /// </summary>
    [Serializable()]
    public class OverslagWegNode : OverslagNode
    {
        
        public OverslagWegNode()
        {
            // The casts of ElementAt(0) and ElementAt(1) below need at least two ports to exist
            // after this call; otherwise ElementAt throws.
            Initialize(null, "MR_Overslagweg", "", GeneralForm.Node_TransferRoad, 0, 2);

            // Every other method reaches its settings through `this.data as OverslagWegData`, so
            // the data object must be of this type. With any other type those casts return null.
            this.data = new OverslagWegData();
            // Validation error messages are prefixed with this name, so a node the user has not
            // renamed reports under the default label.
            data.naam.propertyValue = GeneralForm.Node_TransferRoad;

            this.Resizable = false;
            Label.Editable = true; //allow user to edit node label
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_TransferRoad;

            // Port 0 gets the overflow flag and port 1 the flow-through flag. Later code depends
            // on this index order.
            GoGeneralNodePort gport = (GoGeneralNodePort)this.Ports.ElementAt(0);
            PortsUtl.setOverstromenPort(gport, true);

            GoGeneralNodePort gport2 = (GoGeneralNodePort)this.Ports.ElementAt(1);
            PortsUtl.setDoorstromenPort(gport2, true);

            SetPortSN(true, false, true);
        }

        /// <summary>
        /// is all fields filled
        /// </summary>
        /// <returns></returns>
        public override bool isAllFieldsFilledByUser()
        {
            // The flag collects every result instead of returning at the first gap, so each empty
            // field adds its own error through Calculation.AddPropertyError.
            bool isAllFilled = true;
            string tempErrorMessage = "";

            if(!base.isAllFieldsFilledByUser())
            {
                isAllFilled = false;
            }

            // check specific data properties
            OverslagWegData tempOverslagWegData = this.data as OverslagWegData;

            // Row 0 of the substance table is a header row that holds unit names, so fewer than
            // two rows means no substance has been entered.
            if ((tempOverslagWegData.StoffenSubData == null) || (tempOverslagWegData.StoffenSubData.Rows.Count < 2))
            {
                isAllFilled = false;
                tempErrorMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, tempOverslagWegData.Stoffen.propertyName);
                Calculation.AddPropertyError(tempErrorMessage);
            }
            
            // This setting is stored as the integer value of the enum in text form. It is
            // therefore compared with `((int)...).ToString()`, whereas the checks below compare
            // with enum names.
            if (tempOverslagWegData.afsluiterDoorstromen.propertyValue == ((int)TAfsluiterSet.NietIngevuld).ToString())
            {
                isAllFilled = false;
                tempErrorMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, tempOverslagWegData.afsluiterDoorstromen.propertyName);
                Calculation.AddPropertyError(tempErrorMessage);
            }
            if(tempOverslagWegData.BlusStof.propertyValue == TBlusStof.bsNietIngevuld.ToString())
            {
                isAllFilled = false;
                tempErrorMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, tempOverslagWegData.BlusStof.propertyName);
                Calculation.AddPropertyError(tempErrorMessage);
            }
            if (tempOverslagWegData.Typeoverslagverbinding.propertyValue == TTypeVerbinding.tvNietingevuld.ToString())
            {
                isAllFilled = false;
                tempErrorMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, tempOverslagWegData.Typeoverslagverbinding.propertyName);
                Calculation.AddPropertyError(tempErrorMessage);
            }
            
            return isAllFilled;
        }

        /// <summary>
        /// Bereken de set van stoffen die voorkomt
        /// </summary>
        public override void GetAllStofs()
        {
            // A new register is created on every call, so repeated calls rebuild the substance
            // list instead of adding to it.
            this.StofRegister = new Tstofregister();

            //setup temporary reference for easier access
            OverslagWegData tempOverslagData = this.data as OverslagWegData;

            //Bereken de set van stoffen die voorkomt
            TStofstroomoverslag tempStofstroom = null;

            // check if class DataProvider has an object
            List<Components> tempComp = DataProvider.Components.ToList();

            Components comp = null;
            //loopen door stofregister voor deze opslagtank en bepalen hoeveelheden

            //The hoeveelheden of alle stoffen at download
            string[] hoeveelEenheidList = null;
            // The header row's extraInfo holds unit names separated by semicolons: index 0 for
            // throughput, 1 for mass per operation and 2 for time fraction. With no rows the array
            // stays null, but the loop then does not run either.
            if (tempOverslagData.StoffenSubData.Rows.Count > 0)
            {
                hoeveelEenheidList = tempOverslagData.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(new char[] { ';' });
            }

            // get substance data except title line
            for (int i = 1; i < tempOverslagData.StoffenSubData.Rows.Count; i++)
            {
                // For each data row, col01 names the component, col02 gives the direction and
                // col03 to col05 hold numbers in the header units.
                DataRow dr = tempOverslagData.StoffenSubData.Rows[i];

                tempStofstroom = new TStofstroomoverslag();

                tempStofstroom.stof = new TStof();

                // The match is exact and case-sensitive: "Laden" gives Ja, "Lossen" gives Nee, and
                // any other text, empty included, gives ni.
                if (dr["col02"].ToString() == "Laden")
                    tempStofstroom.Laden = TJaNee.Ja.ToString();
                else if (dr["col02"].ToString() == "Lossen")
                    tempStofstroom.Laden = TJaNee.Nee.ToString();
                else
                    tempStofstroom.Laden = TJaNee.ni.ToString();
                
                // convert it to standard value
                tempStofstroom.Doorzet = UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col03"].ToString()), hoeveelEenheidList[0]);
                tempStofstroom.MperO = UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col04"].ToString()), hoeveelEenheidList[1]);
                tempStofstroom.tijdfractie = UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col05"].ToString()), hoeveelEenheidList[2]);

                // The component is looked up by the name in col01, and its database properties are
                // then bound to the new TStof.
                comp = FindComponent(tempComp, dr["col01"].ToString());

                BindStofFromDB(tempStofstroom.stof, comp);

                //voeg toe aan lijst
                this.StofRegister.Add(tempStofstroom);
            }
        }

        /// <summary>
        /// Bereken falen van overslag verbinding
        /// </summary>
        /// <param name="RescQMFT"></param>
        /// <param name="BasisQMFT"></param>
        /// <returns></returns>
        public override int FalenOverslagVerbinding(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int ret = 0;
            QMFT tempQMFT;

            // The connection type and diameter are read once and serve both scenarios. Pompflow
            // gives the full-bore flow for the diameter, which the leak scenario later scales
            // down.
            string tempType = (this.data as OverslagWegData).Typeoverslagverbinding.propertyStandardValue;
            float tempDiameter = Convert.ToSingle((this.data as OverslagWegData).Diameteroverslagverbinding.propertyStandardValue);
            double tempPompflow = Pompflow(tempDiameter);
            
            tempQMFT = BasisQMFT.Copy();
            // Scenario 13 is the rupture case. The arm tables apply only when the type is
            // tvlaadarm; every other type, including an unfilled one, uses the hose tables.
            tempQMFT.scenarioID = 13.ToString();

            // Mencomputed frequency from either questionnaire or constants
            if (tempType == TTypeVerbinding.tvlaadarm.ToString())
            {
                if (Calculation.CalculationWithQuestionnaire)
                    tempQMFT.F = Questionnaire.GetFrequency(Constant.TVC.freqBreukLaadArm);
                else 
                    tempQMFT.F = Constant.TVC.freqBreukLaadArm[1, 1];
            }
            else
            {
                if (Calculation.CalculationWithQuestionnaire)
                    tempQMFT.F = Questionnaire.GetFrequency(Constant.TVC.freqBreukLaadSlang);
                else
                    tempQMFT.F = Constant.TVC.freqBreukLaadSlang[1, 1];
            }

            // The table frequency is scaled by Overslagduur / secondsperhour. For example, if
            // Overslagduur equals twice secondsperhour, F doubles.
            tempQMFT.F = tempQMFT.F * Overslagduur / Constant.secondsperhour;
            tempQMFT.T = Constant.TVC.TUitstroming;
            
            // Hoeveel factor (Constant 30406)(Model voorspelregel, conventioneel)
            // Vuistregel is het dubbele van de volumestroom uit de grootste leiding
            tempQMFT.V = tempPompflow * tempQMFT.T;
            // The mass uses the density of the substance carried by the copied base QMFT, not a
            // value from this node.
            tempQMFT.M = tempQMFT.V * tempQMFT.Stof.Dichtheid;
            
            RescQMFT.Add(tempQMFT);

            CalculationLog.LogMethodName("   FalenOverslagverbinding 1 Resulting QMFT: ", tempQMFT);

            // A fresh copy of BasisQMFT is taken, so no F, T, V or M from scenario 13 carries into
            // the leak scenario 14.
            tempQMFT = BasisQMFT.Copy();
            tempQMFT.scenarioID = 14.ToString();

            // Mencomputed frequency from either questionnaire or constants
            if (tempType == TTypeVerbinding.tvlaadarm.ToString())
            {
                if (Calculation.CalculationWithQuestionnaire)
                    tempQMFT.F = Questionnaire.GetFrequency(Constant.TVC.freqLekLaadArm);
                else
                    tempQMFT.F = Constant.TVC.freqLekLaadArm[1, 1];

            }
            else
            {

                if (Calculation.CalculationWithQuestionnaire)
                    tempQMFT.F = Questionnaire.GetFrequency(Constant.TVC.freqLekLaadSlang);
                else
                    tempQMFT.F = Constant.TVC.freqLekLaadSlang[1, 1];
            }


            tempQMFT.F =tempQMFT.F * Overslagduur / Constant.secondsperhour;

            // 306.04     Constant
            tempQMFT.T = Constant.TVC.TUitstroming;

            // The flow scales with hole area, so it is multiplied by the square of the diameter
            // ratio. A ratio of 0.1, for example, cuts the flow to 1% of full bore.
            tempPompflow *= Math.Pow((double)Constant.Lek2DiameterVerhouding, 2d);
            tempQMFT.V = tempQMFT.T * tempPompflow;
            tempQMFT.M = tempQMFT.V * tempQMFT.Stof.Dichtheid;
            
            RescQMFT.Add(tempQMFT);
            
            CalculationLog.LogMethodName("   FalenOverslagverbinding 2 Resulting QMFT: ", tempQMFT);
            
            return ret;
        }

        /// <summary>
        /// Bereken falen van taakwagen
        /// </summary>
        /// <param name="RescQMFT"></param>
        /// <param name="BasisQMFT"></param>
        /// <returns></returns>
        public override int FalenTaskW(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int ret = 0;

            QMFT tempQMFT = BasisQMFT.Copy();

            // F is the table value times the substance time fraction times AantalOverslagen,
            // divided by secondsperyear.
            if (Calculation.CalculationWithQuestionnaire)
                tempQMFT.F = Questionnaire.GetFrequency(Constant.TVC.freqFalen) * tempQMFT.ss.tijdfractie * AantalOverslagen / Constant.secondsperyear;
            else
                tempQMFT.F = Constant.TVC.freqFalen[1, 1] * tempQMFT.ss.tijdfractie * AantalOverslagen / Constant.secondsperyear;

            tempQMFT.scenarioID = 12.ToString();

            // The duration is the large-volume instantaneous time, and the released mass is one
            // operation's mass (MperO). Volume is derived from that mass through the density.
            tempQMFT.T = Constant.TIGroteVolumina;
            tempQMFT.M = tempQMFT.ss.MperO;
            // should be the vullingsgraad and capacity and connections
            tempQMFT.V = tempQMFT.M / tempQMFT.Stof.Dichtheid;

            RescQMFT.Add(tempQMFT);

            CalculationLog.LogMethodName("   FalentaskW Resulting QMFT: ", tempQMFT);

            return ret;
        }

        /// <summary>
        /// Bereken overvullen
        /// </summary>
        /// <param name="RescQMFT"></param>
        /// <param name="BasisQMFT"></param>
        /// <returns></returns>
        public override int Overvullen(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int ret = 0;
            QMFT tempQMFT;

            float tempDiameter = Convert.ToSingle((this.data as OverslagWegData).Diameteroverslagverbinding.propertyStandardValue);
            double tempPompflow = Pompflow(tempDiameter);
            
            tempQMFT = BasisQMFT.Copy();

            // Mencomputed frequency from either questionnaire or constants
            if (Calculation.CalculationWithQuestionnaire)
                tempQMFT.F = AantalOverslagen * Questionnaire.GetFrequency(Constant.TVC.freqOvervullen);
            else
                tempQMFT.F = AantalOverslagen * Constant.TVC.freqOvervullen[1, 1];

            tempQMFT.scenarioID = 15.ToString();

            // 31211a = constant
            tempQMFT.T = Constant.TVC.TUitstroming;
            
            // Maximaal pompdebiet
            tempQMFT.V = tempQMFT.T * tempPompflow;
            tempQMFT.M = tempQMFT.V * tempQMFT.Stof.Dichtheid;
            
            RescQMFT.Add(tempQMFT);

            CalculationLog.LogMethodName("   Overvullen Resulting QMFT: ", tempQMFT);

            return ret;
        }


        /// <summary>
        /// Bereken brandscenario's naar aanleiding van een ontstekende overslagverbinding
        /// </summary>
        /// <param name="RescQMFT"></param>
        /// <param name="BasisQMFT"></param>
        /// <returns></returns>
        public override int BerekenBrandScenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);
            int ret = 0;

            double kritiek, debiet, sterkte, brandoppervlak, brandduur, zwaarte;
            TStof lStof;
            // New fire scenarios are collected here and only appended after the loop. This keeps
            // the loop over RescQMFT from visiting scenarios it created itself.
            List<QMFT> lReqMFT = new List<QMFT>();

            for (int i = 0; i <= RescQMFT.Count - 1; i++)
            {
                QMFT temp2QMFT = RescQMFT[i];
                lStof = temp2QMFT.ss.stof;

                // The parse ignores case but throws if the substance's Vlampunt text is not a
                // TVlamPunt name.
                TVlamPunt tempVlampConvert = (TVlamPunt)Enum.Parse(typeof(TVlamPunt), lStof.Vlampunt, true);

                // Only flash-point classes K1 and K2 lead to fire scenarios; any other class skips
                // to the next scenario unchanged.
                switch (tempVlampConvert)
                {
                    case TVlamPunt.K1:
                        zwaarte = Constant.K1Ontsteking;
                        break;
                    case TVlamPunt.K2:
                        zwaarte = Constant.K2Ontsteking;
                        break;
                    default:
                        continue;
                }

                //Berekenen van de brandduur bij brandbestrijding. zie MPL fig.12.21
                brandoppervlak = System.Convert.ToDouble((this.data as OverslagWegData).Oppervlak.propertyStandardValue);

                // With no surface area set, the pool area is derived from the released mass
                // divided by Constant.TVC.VrijePlasDikte.
                if (brandoppervlak == 0)
                    brandoppervlak = temp2QMFT.M / Constant.TVC.VrijePlasDikte;

                sterkte = brandoppervlak * Constant.BrandBronSterkte;
                
                brandduur = BepaalBrandDuur(lStof, sterkte, temp2QMFT.M, brandoppervlak,
                    Constant.TVC.BrandKleinA, Constant.TVC.BrandMediumA, Constant.TVC.BrandGrootA,
                    Constant.TVC.BrandNihilT, Constant.TVC.BrandKleinT, Constant.TVC.BrandMediumT, Constant.TVC.BrandGrootT);

                // Fire scenarios are made only when the fire duration reaches at least
                // BrandNihilT.
                if (!(brandduur < Constant.TVC.BrandNihilT))
                {
                    // The extinguishing flow is area times QPerA. With foam selected, it is
                    // divided by RatioWaterSchuim.
                    debiet = brandoppervlak * Constant.QPerA;
                    string tempBluswater = (this.data as OverslagWegData).BlusStof.propertyStandardValue;
                    if (tempBluswater == TBlusStof.bsSchuim.ToString())
                        debiet = debiet / Constant.RatioWaterSchuim;

                    // Brandbare Scenario
                    QMFT tempQMFT = temp2QMFT.Copy();
                    tempQMFT.brand = true;

                    // Geeft aan dit een scenario is dat naar aanleiding van een
                    // brandmodel een bedrijfsiteminfo IS NOT SUPPOSED TO BE IN THIS CASE
                    // IS BETTER TO KEEP THE SCENARIO NUMBER UNIFORM, THE SAME AS THE CASE RESULTING FROM other node
                    tempQMFT.scenarioID = 25.ToString();
                    
                    // Scenario 25 is the default; fires lasting longer than BrandMediumT are
                    // numbered 26 instead.
                    if (brandduur > Constant.TVC.BrandMediumT)
                        tempQMFT.scenarioID = 26.ToString();

                    // The remaining mass is the release minus the amount burned (sterkte ×
                    // brandduur). The volume adds the extinguishing water to the volume of the
                    // liquid that remains.
                    tempQMFT.M = temp2QMFT.M - sterkte * brandduur;
                    tempQMFT.V = debiet * brandduur + tempQMFT.M / lStof.Dichtheid;
                    tempQMFT.Bluswatervolume = debiet * brandduur;
                    tempQMFT.T = brandduur;
                    // The fire frequency is a share of the source scenario, and the next statement
                    // subtracts it from the source so their sum stays unchanged. For example, F
                    // 1e-4 with zwaarte 0.1 gives 1e-5 for fire and leaves 9e-5 on the source.
                    tempQMFT.F = temp2QMFT.F * zwaarte;

                    // Supplier function ModifyFreq
                    temp2QMFT.F = temp2QMFT.F - tempQMFT.F;

                    lReqMFT.Add(tempQMFT);

                    // Long fires split the fire frequency further: PDomino of it goes to the
                    // domino copy and the rest stays on the fire scenario.
                    if (brandduur >= Constant.TVC.BrandGrootT)
                    {   
                        // 26 on the scenario table is "Falen/brand leidt tot domino"
                        QMFT tempQMFT2 = temp2QMFT.Copy();

                        // Geeft aan dit een scenario is dat naar aanleiding van een
                        // brandmodel een bedrijfsiteminfo IS NOT SUPPOSED TO BE IN THIS CASE
                        // IS BETTER TO KEEP THE SCENARIO NUMBER UNIFORM, THE SAME AS THE CASE RESULTING FROM other node
                        tempQMFT2.scenarioID = 26.ToString();


                        tempQMFT2.brand = true;
                        tempQMFT2.Bluswatervolume = debiet * brandduur;
                        tempQMFT2.T = tempQMFT.T;
                        tempQMFT2.F = tempQMFT.F * Constant.TVC.PDomino;
                        tempQMFT.F = tempQMFT.F * (1f - Constant.TVC.PDomino);

                        // The domino mass is the larger of the base mass and the remaining fire
                        // mass plus half of one operation's mass.
                        tempQMFT2.M = Math.Max(BasisQMFT.M, tempQMFT.M + 0.5 * BasisQMFT.ss.MperO);


                        // The density here comes from BasisQMFT, not from the substance of the
                        // current loop scenario.
                        tempQMFT2.V = tempQMFT2.M / BasisQMFT.Stof.Dichtheid + debiet * brandduur;

                        // The bluswater that is fired
                        lReqMFT.Add(tempQMFT2);
                    }
                }
            }

            // Reverse as in the original code, needs further validations
            for (int i = lReqMFT.Count - 1; i >= 0; i--)
            {
                // The new scenarios are appended in reverse order of creation, and each one is
                // logged as it is added.
                RescQMFT.Add(lReqMFT[i]);
                CalculationLog.LogMethodName("   Resulting QMFT: ", lReqMFT[i]);
            }
            
            lReqMFT = null;

            return ret;
        }

        // --------------------------------------------------------
        // binding between node data and node data in old projectfile
        public override void BindPorpertyValue(OldProjectNode old)
        {
            //Call basic bind the all basic data (used by all - bulk -nodes)
            base.BindBasicPorpertyValue(old);

            OverslagWegData tempData = this.data as OverslagWegData;

            // Values are taken from the old project by property name. The last argument names the
            // unit kind used for the conversion.
            SetPropertyValue(tempData.bergendVolume, old, "bergendvolume", "Volume");

            // The shutoff valve goes through GetAfsluiterProperty instead of SetPropertyValue,
            // which fits its integer-coded stored form.
            tempData.afsluiterDoorstromen.propertyValue = GetAfsluiterProperty(GetPropertyValueByName(old, "doorstroomafsluiter"));

            SetPropertyValue(tempData.BlusStof, old, "BlusStof");
            SetPropertyValue(tempData.Typeoverslagverbinding, old, "TypeVerbinding");
            SetPropertyValue(tempData.Diameteroverslagverbinding, old, "DiameterOverslagVerbinding", "Length");
            // The surface area is always set to 2000 m2 whatever the old project held. Being
            // non-zero, it overrides the pool-area fallback in BerekenBrandScenarios.
            tempData.Oppervlak.propertyValue = "2000";
            tempData.Oppervlak.propertyUnit = ("m2").ToString();
        }

        /// <summary>
        /// Writes the current substance count into the Stoffen property so that the displayed count
        /// matches the table.
        /// </summary>
        public override void UpdateStofCount()
        {
            (data as OverslagWegData).Stoffen.propertyValue = GetStofCount();
        }

    }
}
