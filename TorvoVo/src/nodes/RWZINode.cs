/*
 * Models one plant node in the diagram: the constructor attaches an RWZIData record,
 * isAllFieldsFilledByUser checks that record for unfilled values, and BerekenEffecten turns one
 * incoming QMFT into Effect entries. Each call to BerekenEffecten logs and stores the QMFT, then
 * runs a bacterial inhibition test and either a BZV overload test or a silt test, depending on the
 * substance. Outcomes are written to EffectContainer rather than returned: effectGrootte is 1e20
 * when the plant is hit and 0 when it is not. conc_a and conc_c give the concentration the
 * inhibition test compares against IC50Bact. BindPorpertyValue fills the same record from an
 * OldProjectNode.
 */
using System;
using Northwoods.Go;
using System.Drawing;
using System.Windows.Forms;
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System.Reflection;
using TorvoVo.subgraphing;

namespace TorvoVo.nodes
{
    [Serializable]
    public class RWZINode : WaterSystemUnitNode
    {
        /// <summary>
        /// Multipliers on the BZV design load, one per purification type, read through
        /// Constant.GetConstant with the given fallback and narrowed to float; BerekenEffecten
        /// picks one by typeZuivering.
        /// </summary>
        private float rwzi_oxidbed = Convert.ToSingle(Constant.GetConstant("RWZI.oxidbed", 1.25));
        private float rwzi_laag = Convert.ToSingle(Constant.GetConstant("RWZI.laag", 2.00f));
        private float rwzi_hoog = Convert.ToSingle(Constant.GetConstant("RWZI.hoog", 1.50));
        private float ic50bactlimiet = Convert.ToSingle(Constant.GetConstant("ic50bactlimiet",0.001));

        /// <summary>
        ///  constructor
        /// </summary>
        public RWZINode()
            : base()
        {
            this.Initialize(null, "MR_RWZI", "", TorvoVo.Resources.GeneralForm.Node_SewagePlant, 1, 0);

            // Must stay an RWZIData: every method below casts data with "as RWZIData", and any
            // other type would yield null and a NullReferenceException there.
            this.data = new RWZIData();

            // Only valid after the line above, because naam belongs to the newly created record.
            data.naam.propertyValue = TorvoVo.Resources.GeneralForm.Node_SewagePlant;

            this.Resizable = false;
            this.Label.Editable = true;
            this.Icon.Size = this.Icon_Default_Size;
            this.ToolTipText = TorvoVo.Resources.GeneralForm.Node_TooltipFor + TorvoVo.Resources.GeneralForm.Node_SewagePlant;

            PortsUtl.setAllPort(this.Ports);
        }

        /// <summary>
        /// method for checking the properties of the node
        /// had to be overriden because other nodes have arrays for checking the types
        /// of the properties.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            // Starts true and only ever flips to false; the loop keeps going after a miss so every
            // empty field gets its own error entry.
            bool isCompleted = true;
            string propertyError = "";
            // Reflection over the runtime type, so all public properties of RWZIData are checked,
            // not only those of the base data type.
            PropertyInfo[] oProperty = this.data.GetType().GetProperties();
            PropertyDataStruct oStdProperty;
            foreach (PropertyInfo oProp in oProperty)
            {
                // Properties that are not PropertyDataStruct come back null from the cast and are
                // compared as raw values in the branch below.
                oStdProperty = oProp.GetValue(this.data, null) as PropertyDataStruct;
                if (oStdProperty == null)
                {
                    // A null property value makes this Equals false, so only a value equal to the
                    // NoData text counts as missing.
                    if (TorvoVo.Resources.strings.NoData.Equals(oProp.GetValue(this.data, null)))
                    {
                        isCompleted = false;
                        // Errors are recorded only when the list exists, but the result is false
                        // either way.
                        if (Calculation.PropertyErrorList != null)
                        {
                            // Entry format is "name:PropertyName", e.g. a node named X with an
                            // empty volume gives "X:volume".
                            propertyError = string.Format("{0}:{1}",this.data.naam.propertyValue, oProp.Name);
                            Calculation.AddPropertyError(propertyError);
                        }
                    }
                }
                else if (oStdProperty.propertyVisible)
                {
                    if (TorvoVo.Resources.strings.NoData.Equals(oStdProperty.propertyValue))
                    {
                        // An empty volume is tolerated for OxidatieBed, and for HoogBelast with
                        // PropStroom; in the inhibition test those combinations use conc_a, which
                        // reads DWA instead of volume.
                        if (((RWZIData)this.data).volume.propertyName.Equals(oStdProperty.propertyName) &&
                            ((RWZIData)this.data).typeZuivering.propertyValue == DataModel.TTypeRWZI.OxidatieBed.ToString())
                        {
                            // is not necessary tooverwrite
                        }
                        else if (((RWZIData)this.data).volume.propertyName.Equals(oStdProperty.propertyName) &&
                            ((RWZIData)this.data).typeZuivering.propertyValue == DataModel.TTypeRWZI.HoogBelast.ToString() &&
                            ((RWZIData)this.data).TypeDoorstroming.propertyValue == DataModel.TDoorstroming.PropStroom.ToString() )
                        {
                            // is not necessary tooverwrite
                        }
                        else
                        {
                            isCompleted = false;
                            if (Calculation.PropertyErrorList != null)
                            {
                                propertyError = string.Format("{0}:{1}",this.data.naam.propertyValue, oProp.Name);
                                Calculation.AddPropertyError(propertyError);
                            }
                        }
                    }
                }
            }

            return isCompleted;
        }

        /// <summary>
        /// Returns 0 on every path; all results go to EffectContainer.
        /// </summary>
        public override int BerekenEffecten(QMFT QMFTIn)
        {
            CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);

            int ret = 0;

            TorvoVo.DataModel.Effect oEffect;
            double concentratie = 0;
            double fZbas = 0;

            double fZLoz;
            double fZtot;
            double fZact;

            // 8 hours in seconds, 28800.
            const double tRef = 8 * 3600; // uiterste verblijftijd in het water.  

            RWZIData r = this.data as RWZIData;
            string sDoorstroomtype = r.TypeDoorstroming.propertyStandardValue;
            string sZuiveringstype = r.typeZuivering.propertyStandardValue;
            double fQ_DWA = Convert.ToDouble(r.DWA.propertyStandardValue);
            double fConc_BZV = Convert.ToDouble(r.infuentBZV.propertyStandardValue);
            double fBZV_Ontwerp = Convert.ToDouble(r.ontwerpbelasting.propertyStandardValue);

             CalculationLog.Add(string.Format("RWZI: calculating with tRef = {0};",tRef));

            // The incoming QMFT is stored before any test, whatever the outcome.
            QmftContainer.Add(QMFTIn);         

            //
            // RWZI bacterietoets
            //
            if (QMFTIn.Stof.IsBactrel)
            {

                // OxidatieBed, or HoogBelast with PropStroom, uses conc_a; LaagBelast, or
                // HoogBelast with GemengdeBatch, uses conc_c. Any other combination leaves
                // concentratie at 0.
                if (sZuiveringstype == DataModel.TTypeRWZI.OxidatieBed.ToString())
                {
                    concentratie = conc_a(QMFTIn.M,QMFTIn.T);
                }
                else if (sZuiveringstype == DataModel.TTypeRWZI.LaagBelast.ToString())
                {
                    concentratie = conc_c(QMFTIn.M);
                }
                else if (sZuiveringstype == DataModel.TTypeRWZI.HoogBelast.ToString())
                {
                    if (sDoorstroomtype == DataModel.TDoorstroming.PropStroom.ToString())
                    {
                        concentratie = conc_a(QMFTIn.M,QMFTIn.T);
                    }
                    else if (sDoorstroomtype == DataModel.TDoorstroming.GemengdeBatch.ToString())
                    {
                        concentratie = conc_c(QMFTIn.M);
                    }
                }


                CalculationLog.Add(string.Format("Crwzi = {0}; Stof IC50Bact = {1}",concentratie,QMFTIn.Stof.IC50Bact));

                // E.g. concentratie 0.5 against IC50Bact 0.2 adds the 1e20 effect; a NaN
                // concentration compares false and takes the 0 branch.
                if ((concentratie) > (QMFTIn.Stof.IC50Bact))
                {
                    CalculationLog.Add("IsBacterieRelevant: Crwzi > QMFTIn.Stof.IC50Bact: Inhibitie RWZI, effect grootte = 1e20. Wordt ja in overzicht.");
                    oEffect = new TorvoVo.DataModel.Effect();
                    oEffect.ImportQmft(QMFTIn);
                    oEffect.QMFT.Remark += ";RWZI Inhibition by bacteria";
                    oEffect.waterSystem = r.id;
                    // 1e20 and 0 act as yes and no in the overview, as the log lines state.
                    oEffect.effectGrootte = 1e20;
                    oEffect.effectType = DataModel.EffectTypeEnum.eiInhibitieRWZI;
                    oEffect.WaterSystemFactor = this.GetFactor(oEffect.effectType);
                    EffectContainer.Add(oEffect);
                }
                else
                {
                    CalculationLog.Add("IsBacterieRelevant: Crwzi <= QMFTIn.Stof.IC50Bact: Inhibitie RWZI, effect grootte = 0. Wordt nee in overzicht.");
                    oEffect = new TorvoVo.DataModel.Effect();
                    oEffect.ImportQmft(QMFTIn);
                    oEffect.QMFT.Remark += ";NO RWZI Inhibition by bacteria";
                    oEffect.waterSystem = r.id;
                    oEffect.effectGrootte = 0;
                    oEffect.effectType = DataModel.EffectTypeEnum.eiInhibitieRWZI;
                    oEffect.WaterSystemFactor = this.GetFactor(oEffect.effectType);
                    EffectContainer.Add(oEffect);
                }
            }
            else
            {
                CalculationLog.Add(string.Format("Geen relevante effecten op bacterie werking."));
            }


            //
            // BZVrelevant
            //
            if (QMFTIn.Stof.IsBZVrel && (QMFTIn.Stof.oploskenmerk == DataModel.TOplosKenmerk.okOplosser))
            {
                // Load of the spill: mass times the substance's BZV value.
                fZLoz = QMFTIn.M * QMFTIn.Stof.BZV;
                CalculationLog.Add("Lozing Zloz = "+ fZLoz);

                // Plant load over 8 hours: DWA times 28800 times influent BZV, e.g. 0.5 * 28800 *
                // 0.2 = 2880.
                fZact = fQ_DWA * 8 * 3600 * fConc_BZV;
                CalculationLog.Add("Actuele belasting Zact = " + fZact);

                fZtot = fZLoz + fZact;
                CalculationLog.Add(string.Format("Zloz = {0}; Zact = {1}; Ztot = {2}",fZLoz,fZact,fZtot));

                CalculationLog.Add(string.Format("BZV Ontwerpbelasting = {0}",fBZV_Ontwerp));

                if (sZuiveringstype == DataModel.TTypeRWZI.OxidatieBed.ToString())
                {
                    // Capacity over one day: multiplier times design load times 86400, e.g. 1.25 *
                    // 10 * 86400 = 1080000. An unrecognised type leaves fZbas at 0, so any
                    // positive Ztot counts as overload.
                    fZbas = (rwzi_oxidbed * fBZV_Ontwerp) * 24 * 3600;
                    CalculationLog.Add(string.Format("OxidatieBed: bzv_lim = {0} * BZV_OntwerpBelasting", rwzi_oxidbed));
                }
                else if (sZuiveringstype == DataModel.TTypeRWZI.LaagBelast.ToString())
                {
                    fZbas = (rwzi_laag * fBZV_Ontwerp) * 24 * 3600;
                    CalculationLog.Add(string.Format("laagbelast: bzv_lim = {0} * BZV_OntwerpBelasting", rwzi_laag));
                }
                else if (sZuiveringstype == DataModel.TTypeRWZI.HoogBelast.ToString())
                {
                    fZbas = (rwzi_hoog * fBZV_Ontwerp) * 24 * 3600;
                    CalculationLog.Add(string.Format("Hoogbelast: bzv_lim = {0} * BZV_OntwerpBelasting", rwzi_hoog));
                }

                CalculationLog.Add(string.Format("bzv_lim = {0}; Ztot = {1}",fZbas,fZtot));

                if (fZtot > fZbas)
                {
                    CalculationLog.Add("IsBZVrelevant: Ztot > bzv_lim: Falen RWZI, effect grootte = 1e20. Wordt ja in overzicht.");
                    oEffect = new TorvoVo.DataModel.Effect();
                    oEffect.ImportQmft(QMFTIn);
                    oEffect.QMFT.Remark += ";BZV overbelasting RWZI";
                    oEffect.waterSystem = r.id;
                    oEffect.effectGrootte = 1e20; // set an high value
                    oEffect.effectType = DataModel.EffectTypeEnum.eiFalenRWZI;
                    oEffect.WaterSystemFactor = this.GetFactor(oEffect.effectType);
                    EffectContainer.Add(oEffect);
                }
                else
                {
                    CalculationLog.Add("IsBZVrelevant: Ztot <= bzv_lim: Falen RWZI, effect grootte = 0. Wordt nee in overzicht.");
                    oEffect = new TorvoVo.DataModel.Effect();
                    oEffect.ImportQmft(QMFTIn);
                    oEffect.QMFT.Remark += ";NO BZV overbelasting RWZI";
                    oEffect.waterSystem = r.id;
                    oEffect.effectGrootte = 0;
                    oEffect.effectType = DataModel.EffectTypeEnum.eiFalenRWZI;
                    oEffect.WaterSystemFactor = this.GetFactor(oEffect.effectType);
                    EffectContainer.Add(oEffect);
                }
            }
            else if ((QMFTIn.Stof.oploskenmerk == DataModel.TOplosKenmerk.okDrijver) || QMFTIn.Stof.oploskenmerk == DataModel.TOplosKenmerk.okZinker )
            {
                // Plug flow skips the silt test; with mixed flow the test compares the spilled
                // mass with the volume.
                if (sDoorstroomtype == DataModel.TDoorstroming.PropStroom.ToString())
                {
                    CalculationLog.Add("Doorstroming of type Propstroom. No silt check necessary.");
                }
                else
                {
                    CalculationLog.Add("Spill is either floater or sinker. Check for silt pollution");
                    this.checkIf_BWZI_FailsDueToSiltPollution(Convert.ToDouble(r.volume.propertyStandardValue), r, QMFTIn);
                }
            }
            else
            {
                CalculationLog.Add(string.Format("Geen relevante effecten biologisch zuurstofverbruik."));
                CalculationLog.Add(string.Format("Geen relevante effecten ten gevolge van slibverontreiniging."));
            }

            return ret;
        }

        /// <summary>
        /// Unlike the other tests, this one adds an effect only on failure; when M is below fVolume
        /// nothing is recorded.
        /// </summary>
        private void checkIf_BWZI_FailsDueToSiltPollution(double fVolume, RWZIData data, QMFT QMFTwrk)
        {
            // Calculates how much of the spill persists in the installation after the retention time

            if (QMFTwrk.M >= fVolume)  // Full spill will persist in the biological tank
            {
                // The remark is appended to the QMFT passed in by BerekenEffecten before it is
                // imported into the effect.
                QMFTwrk.Remark += "RWZI faalt door slib verontreiniging;";
                

                CalculationLog.Add("Silt pollution: QMFT.M >= fVolume: RWZI faalt door slib verontreiniging.");

                DataModel.Effect oEffect = new TorvoVo.DataModel.Effect();
                oEffect.ImportQmft(QMFTwrk);
                oEffect.QMFT.Remark += ";Slib verontreiniging RWZI";
                oEffect.waterSystem = data.id;
                oEffect.effectGrootte = 1e20; // high value
                oEffect.effectType = DataModel.EffectTypeEnum.eiSlibDeactiveringRWZI;
                oEffect.WaterSystemFactor = this.GetFactor(oEffect.effectType);
                EffectContainer.Add(oEffect);
            }
        }

        /// <summary>
        /// Mass over DWA times spill duration, e.g. 100 / (0.5 * 400) = 0.5. A zero denominator
        /// gives Infinity, or NaN when m is also 0, instead of throwing.
        /// </summary>
        public double conc_a(double m, double tloz)
        {
            RWZIData r = this.data as RWZIData;
            double DWA = Convert.ToDouble(r.DWA.propertyStandardValue);
            return m / (DWA * tloz);
        }

        /// <summary>
        /// Mass over basin volume; a zero volume gives Infinity for positive m, which exceeds any
        /// finite IC50Bact.
        /// </summary>
        public double conc_c(double m)
        {
            RWZIData r = this.data as RWZIData;
            double V = Convert.ToDouble(r.volume.propertyStandardValue);
            return (m / V);
        }

        /// <summary>
        /// Base fields are copied first, then each RWZI property is taken from the old node by the
        /// quoted key, so those keys must match the names used in the old project data.
        /// </summary>
        public override void BindPorpertyValue(OldProjectNode old)
        {
            this.BindBasicPorpertyValue(old);
            RWZIData r = this.data as RWZIData;
            SetPropertyValue(r.typeZuivering, old, "TypeZuivering");
            SetPropertyValue(r.TypeDoorstroming, old, "doorstroming");
            SetPropertyValue(r.volume, old, "Volume", "Volume");
            SetPropertyValue(r.ontwerpbelasting, old, "BZV_Ontwerp", "MassFlow");
            SetPropertyValue(r.DWA, old, "DWA", "FlowOrLoad");
            SetPropertyValue(r.infuentBZV, old, "InfluentBZV", "Concentration");
        }
    }
}
