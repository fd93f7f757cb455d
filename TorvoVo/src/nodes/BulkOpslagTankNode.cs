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
    [Serializable()]
    public class BulkOpslagTankNode : RisicoUnitNode
    {
        /// <summary>
        /// initial voor de bulk opslag tank
        /// </summary>
        public BulkOpslagTankNode()
        {
            // initialize various input and/or output ports
            Initialize(null, "MR_BOTANK", "", GeneralForm.Node_StorageTank, 0, 0);

            this.data = new OpslagTankData();

            data.naam.propertyValue = GeneralForm.Node_StorageTank;

            this.Resizable = false;
            Label.Editable = true; //allow user to edit node label
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = GeneralForm.Node_TooltipFor + GeneralForm.Node_StorageTank;
        }

        /// <summary>
        /// is all fields filled by user
        /// </summary>
        /// <returns></returns>
        public override bool isAllFieldsFilledByUser()
        {
            bool isAllFilled = true;
            string tempErrorMessage = "";

            if(!base.isAllFieldsFilledByUser())
            {
                isAllFilled = false;
            }

            // if the properties in opslagtank are not all filled ,
            // return false
            OpslagTankData tempOpslagData = this.data as OpslagTankData;
            if (tempOpslagData.TypeOpslagtank.propertyValue == TOpslagType.otNietIngevuld.ToString())
            {
                isAllFilled = false;
                tempErrorMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, tempOpslagData.TypeOpslagtank.propertyName);
                Calculation.AddPropertyError(tempErrorMessage);
            }
            if ((tempOpslagData.StoffenSubData == null) || (tempOpslagData.StoffenSubData.Rows.Count < 2))
            {
                isAllFilled = false;
                tempErrorMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, tempOpslagData.Stoffen.propertyName);
                Calculation.AddPropertyError(tempErrorMessage);
            }
            if (tempOpslagData.BrandbeveiligingsSysteem.propertyValue == strings.NoData)
            {
                isAllFilled = false;
                tempErrorMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, tempOpslagData.BrandbeveiligingsSysteem.propertyName);
                Calculation.AddPropertyError(tempErrorMessage);
            }
            if (tempOpslagData.Toezicht.propertyValue == TToezicht.tzNietINgevuld.ToString())
            {
                isAllFilled = false;
                tempErrorMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, tempOpslagData.Toezicht.propertyName);
                Calculation.AddPropertyError(tempErrorMessage);
            }
            if (tempOpslagData.Overvulbeveiliging.propertyValue == TOvervulBeveiliging.obNietIngevuld.ToString())
            {
                isAllFilled = false;
                tempErrorMessage = string.Format("{0}:{1}", this.data.naam.propertyValue, tempOpslagData.Overvulbeveiliging.propertyName);
                Calculation.AddPropertyError(tempErrorMessage);
            }
            
            return isAllFilled;
        }

        /// <summary>
        /// Bereken de set van stoffen die voorkomt
        /// </summary>
        public override void GetAllStofs()
        {
            this.StofRegister = new Tstofregister();

            //setup temporary reference for easier access
            OpslagTankData tempOpslag = this.data as OpslagTankData;

            //Bereken de set van stoffen die voorkomt
            TStofstRoomData tempStofstroom = null;

            // check if class DataProvider has an object
            List<Components> tempComp = DataProvider.Components.ToList();

            Components comp = null;
            //loopen door stofregister voor deze opslagtank en bepalen hoeveelheden

            //The hoeveelheden of alle stoffen at download
            string[] hoeveelEenheidList = null;
            if (tempOpslag.StoffenSubData.Rows.Count > 0)
            {
                hoeveelEenheidList = tempOpslag.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(new char[] { ';' });
            }

            // as the first column contains the title. start index would be 1.
            for (int i = 1; i < tempOpslag.StoffenSubData.Rows.Count; i++)
            {
                DataRow dr = tempOpslag.StoffenSubData.Rows[i];

                tempStofstroom = new TStofstRoomData();
                
                tempStofstroom.stof = new TStof();

                // "1" means percentage of the volume over the tank, dimensionless
                tempStofstroom.vullingsGraad = UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col02"].ToString()), hoeveelEenheidList[0]);

                // "1" means tijdfractie, dimensionless
                tempStofstroom.tijdfractie = UnitHelper.GetToStandardValue(Convert.ToDouble(dr["col03"].ToString()), hoeveelEenheidList[1]);

                //kg/sec
                // "2" respresents mass flow unit in kg/sec.
                tempStofstroom.Doorzet = UnitHelper.GetToStandardValue(1, UnitHelper.GetUnitNameByTypeAndIndex("Weight", "2"));

                comp = FindComponent(tempComp, dr["col01"].ToString());

                BindStofFromDB(tempStofstroom.stof, comp);

                //voeg toe aan lijst
                StofRegister.Add(tempStofstroom);
            }
        }

        /// <summary>
        /// Bereken Base Scenarios
        /// </summary>
        /// <param name="RescQMFT"> result </param>
        /// <param name="BasisQMFT">the basic QMFT that needs to be calculated</param>
        /// <returns></returns>
        public override int BerekenBasisscenarios(ref List<QMFT> RescQMFT, QMFT BasisQMFT)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, BasisQMFT);

            int ret = 0;

            QMFT tempQMFT = BasisQMFT.Copy();

            try
            {
                // Bereken BasisScenario's
                //
                this.GetAllStofs();

                tempQMFT.installationID = (this.data as OpslagTankData).id;

                for (int i = 0; i < StofRegister.Count; i++)
                {
                    TStofstRoomData Stofinrek = StofRegister[i];
                    tempQMFT.ss = Stofinrek;
                    tempQMFT.F = Stofinrek.tijdfractie;

                    tempQMFT.V = Stofinrek.vullingsGraad * Convert.ToDouble((this.data as OpslagTankData).Volume.propertyStandardValue);

                    tempQMFT.M = tempQMFT.V * Stofinrek.stof.Dichtheid;

                    // if there are sufficient gas, there will be an overfilling scenario, this will be the outcome of other scenarios
                    string tempTypeOpslagTank = (this.data as OpslagTankData).TypeOpslagtank.propertyStandardValue;

                    if (tempTypeOpslagTank == TOpslagType.Enkelwandig.ToString())
                    {
                        RescQMFT.Add(ContinuFalen(tempQMFT));
                        RescQMFT.Add(Overvullen(tempQMFT));
                        RescQMFT.Add(InstantaanFalen(tempQMFT));
                    }
                    else
                    {
                        RescQMFT.Add(InstantaanFalen(tempQMFT));
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            
            tempQMFT = null;

            return ret;

        }

        /// <summary>
        /// uses DataModel.Volume to compute radius of the tank (in m)
        /// </summary>
        /// <returns>Straal van de opslagtank</returns>
        public double GetStraal()
        {
            return Math.Sqrt
                (Convert.ToDouble((this.data as OpslagTankData).Volume.propertyStandardValue) /
                Convert.ToDouble((this.data as OpslagTankData).HoogteVanDeTank.propertyStandardValue) / Math.PI);
        }

        /// <summary>
        /// outcome of a continue falen (DOESN'T EXIST FOR STEEL TANK?)
        /// </summary>
        /// <param name="QmftIn"></param>
        /// <returns></returns>
        public QMFT ContinuFalen(QMFT QmftIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QmftIn);
            QMFT currentQmft = QmftIn.Copy();

            currentQmft.scenarioID = 2.ToString();

            // Mencomputed frequency from either the qeustionnaire or constants
            if (Calculation.CalculationWithQuestionnaire)
                currentQmft.F = QmftIn.F * Questionnaire.GetFrequency(Constant.OTC.freqContinueFalen);
            else
                currentQmft.F = QmftIn.F * Constant.OTC.freqContinueFalen[1, 1];

            // Set the V (get the percentage)
            double lvullingsgraad = currentQmft.V / Convert.ToDouble((this.data as OpslagTankData).Volume.propertyStandardValue);

            // 30307 The uitstroming treedt uit in een halve grootste tank inhoud. (vloeistof en gas worden gecomputed)
            currentQmft.V = 0.5 * QmftIn.V;
            currentQmft.M = 0.5 * QmftIn.M;
            //the uitstroomopening is the biggest connection
           
            // 30215     De duur van de uitstroming is gelijk aan halve tank inhoud gedeeld door de uitstroomsnelheid
            // uitstroming buiten de tank, and the uitstroomsnelheid is other important factor.
            currentQmft.T = currentQmft.V / (Math.PI / 4.0 * Math.Pow(Convert.ToDouble((this.data as OpslagTankData).DiameterGrootsteAansluiting.propertyStandardValue), 2d) *
                Math.Sqrt((float)Constant.GetConstant("Gravity") * lvullingsgraad * 0.5 *  Convert.ToDouble((this.data as OpslagTankData).HoogteVanDeTank.propertyStandardValue)));

            CalculationLog.LogMethodName("   ContinuFalen resulting QMFT: ", currentQmft);

            return currentQmft;
        }
        
        /// <summary>
        /// outcome if an overfilling occurs
        /// </summary>
        /// <param name="QmftIn"></param>
        /// <returns></returns>
        public QMFT Overvullen(QMFT QmftIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QmftIn);
            QMFT currentQmft = QmftIn.Copy();
            
            currentQmft.scenarioID = 1.ToString();

            // OTC: Overgevulde opslagtanks
            //      Als de via de vullijn ingepompte hoeveelheid niet correct wordt  geregistreerd, kunnen er ongelukken optreden 
            //      als gevolg van overvulling  van de tank.
            //      De situatie verschilt bij opslagtanks die wel of niet vloeistofdicht zijn.
            //      Bij vloeistofdichte opslagtanks zal de druk in de tank toenemen als er meer wordt ingepompt als dat de tank kan bevatten.
            //      Deze druk verdwijnt niet van zelf. Als de toename van de druk leidt tot breuk van  onderdelen  dan stroomt er
            //      vloeistof uit de tank.
            //      In niet-vloeistofdichte opslagtanks zal de materiaalsterkte niet overschreden  worden.   

            // OTC 30203: De frequentie van  overvulling is afhankelijk van de aanwezigheid van overvulbeveiliging.
            if ((this.data as OpslagTankData).Overvulbeveiliging.propertyStandardValue == TOvervulBeveiliging.DubbelOnafhankelijk.ToString())
                currentQmft.F = Constant.OTC.freqOvervullen[0, 0] + Constant.OTC.freqOvervullen[1, 0] + Constant.OTC.freqOvervullen[2, 0];
            else if ((this.data as OpslagTankData).Overvulbeveiliging.propertyStandardValue == TOvervulBeveiliging.Enkelvoudig.ToString())
                currentQmft.F = Constant.OTC.freqOvervullen[0, 1] + Constant.OTC.freqOvervullen[1, 1] + Constant.OTC.freqOvervullen[2, 1];
            else if ((this.data as OpslagTankData).Overvulbeveiliging.propertyStandardValue == TOvervulBeveiliging.GeenBeveiliging.ToString())
                currentQmft.F = Constant.OTC.freqOvervullen[0, 2] + Constant.OTC.freqOvervullen[1, 2] + Constant.OTC.freqOvervullen[2, 2];

            // Zie OTC 30307
            // LET OP: frequency is calculated according to the factor of the level of the tank
            // 30307 Er wordt uitgegaan van 1 Â½ staats overdruk in de opslagtank bij vloeistofdichte tanks.
            currentQmft.F = currentQmft.F * QmftIn.F;
            
            // 30307: Er wordt tweemaal de pompcapaciteit aangenomen bij een overvullingsduur.
            if ((this.data as OpslagTankData).Toezicht.propertyStandardValue == TToezicht.toezicht_backup.ToString())
                currentQmft.T = Constant.OTC.tbmin;
            else if ((this.data as OpslagTankData).Toezicht.propertyStandardValue == TToezicht.Gegarandeerd.ToString())
                currentQmft.T = Constant.OTC.tbmed;
            else if ((this.data as OpslagTankData).Toezicht.propertyStandardValue == TToezicht.Beperkt.ToString())
                currentQmft.T = Constant.OTC.tbgroot;
            else if ((this.data as OpslagTankData).Toezicht.propertyStandardValue == TToezicht.GeenToezicht.ToString())
                currentQmft.T = Constant.OTC.tbmax;

            // 30307: Het maximale debiet wordt gereduceerd tot het debiet dat bij de pomp hoort.
            // (300.000 l/min via grootste aansluiting)
            currentQmft.V = (float)Constant.GetConstant("PompDebiet") *
                Math.Pow(Convert.ToDouble((this.data as OpslagTankData).DiameterGrootsteAansluiting.propertyStandardValue), 2) * Math.PI / 4 * currentQmft.T;

            currentQmft.M = currentQmft.V * currentQmft.ss.stof.Dichtheid;

            CalculationLog.LogMethodName("   Overvullen resulting QMFT: ", currentQmft);

            return currentQmft;
        }

        /// <summary>
        /// outcome of moment breuk (instataan falen)  ,
        /// this function is for either steel and enkelwandige tank
        /// </summary>
        /// <param name="QmftIn"></param>
        /// <returns></returns>
        public QMFT InstantaanFalen(QMFT QmftIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QmftIn);
            QMFT currentQmft = QmftIn.Copy();

            // Mencomputed factor voor breuk van de opslagtank (30305), vastgesteld door opslag type
            double[,] genFreq = new double[3, 3];
            double freqCorFactor = 0;

            currentQmft.scenarioID = 3.ToString();
            genFreq = Constant.OTC.freqInstantaanFalen.Clone() as double[,];

            int i, j;
            string opslagType = (this.data as OpslagTankData).TypeOpslagtank.propertyStandardValue;
            if (opslagType == TOpslagType.Enkelwandig.ToString())
                freqCorFactor = 1.0;
            else if (opslagType == TOpslagType.EenvoudigeBeschermwand.ToString())
                freqCorFactor = 0.1;
            else if (opslagType == TOpslagType.DoubleContainment.ToString())
                freqCorFactor = 0.0025;
            else if (opslagType == TOpslagType.FullContainment.ToString())
                freqCorFactor = 0.001;
            else if (opslagType == TOpslagType.Custom.ToString())
                freqCorFactor = Convert.ToDouble((this.data as OpslagTankData).Frequency.propertyStandardValue);

            CalculationLog.LogMethodName("   The frequency correction factor is: " + freqCorFactor);

            for (i = 0; i < 3; i++)
                for (j = 0; j < 3; j++)
                    genFreq[i, j] = genFreq[i, j] * freqCorFactor;
            
            if (Calculation.CalculationWithQuestionnaire)
                currentQmft.F = QmftIn.F * Questionnaire.GetFrequency(genFreq);
            else
                currentQmft.F = QmftIn.F * genFreq[1, 1];

            // 30305 De tijdsduur van instantaan falen wordt gelijkgesteld aan 10 s.
            currentQmft.T = (float)Constant.GetConstant("TIGroteVolumina");

            CalculationLog.LogMethodName("   InstantaanFalen resulting QMFT: ", currentQmft);

            return currentQmft;
        }

        // -----------------------------------------------------------
        // binding between node data and node data in old projectfile
        public override void BindPorpertyValue(OldProjectNode old)
        {
            //Call basic bind the all basic data (used by all - bulk -nodes)
            BindBasicPorpertyValue(old); //bind additional properties

            OpslagTankData tempData = this.data as OpslagTankData;

            SetPropertyValue(tempData.TypeOpslagtank, old, "opslagtype");
            SetPropertyValue(tempData.Volume, old, "volume", "Volume");
            SetPropertyValue(tempData.HoogteVanDeTank, old, "hoogte", "Length");
            SetPropertyValue(tempData.HoogteGrondvlak, old, "hoogtebovengrondvlak", "Length");
            SetPropertyValue(tempData.DiameterGrootsteAansluiting, old, "diametergrootsteaansluiting", "Length");
            SetPropertyValue(tempData.BrandbeveiligingsSysteem, old, "brandbeveiligingssysteem");
            SetPropertyValue(tempData.Toezicht, old, "toezicht");
            SetPropertyValue(tempData.Overvulbeveiliging, old, "overvulbeveiliging");
        }

        public override void UpdateStofCount()
        {
            (data as OpslagTankData).Stoffen.propertyValue = GetStofCount();
        }

    }
}
