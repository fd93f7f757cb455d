/*
 * Generates the base release scenarios for a storage section from its substance table. GetAllStofs
 * reads the table into a substance register and converts throughput and storage to standard units,
 * using the units row at the top. BerekenBasisscenarios calls it, then derives one scenario per
 * qualifying substance, or two for tank containers, from rows of the TOSC constant tables chosen
 * by packaging and clustering, and appends them to the caller's list. Afterwards the register's
 * example substance, renamed for the section, becomes StofSectie and is added to the list of used
 * substances.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TorvoVo.DataModel;
using TorvoVo.Database;
using System.Data;

namespace TorvoVo.nodes
{
    [Serializable]
    public class OpslagsectieNode : RisicoUnitNode
    {
        /// <summary>
        /// Assigned at the end of BerekenBasisscenarios; freeUsedStoffen sets it to null.
        /// </summary>
        public TStof StofSectie { get; set; }

        #region constructor
        public OpslagsectieNode()
        {
            Initialize(null, "MR_Opslagsectie", "", TorvoVo.Resources.GeneralForm.Node_StorageSection, 0, 0);
            this.data = new TorvoVo.DataModel.OpslagsectieData();
            data.naam.propertyValue = TorvoVo.Resources.GeneralForm.Node_StorageSection;
            Resizable = false;
            Label.Editable = true;
            Icon.Size = Icon_Default_Size;
            this.ToolTipText = TorvoVo.Resources.GeneralForm.Node_StorageSection;
        }
        #endregion

        #region method
        /// <summary>
        /// Fails when the base checks fail or when the substance table has no row after its first
        /// row, which holds the units; the reported error names the node and the Stoffen property.
        /// </summary>
        public override bool isAllFieldsFilledByUser()
        {
            bool rc = true;
            string strError = "";
            if (!base.isAllFieldsFilledByUser())
                rc = false;

            OpslagsectieData data2 = (OpslagsectieData)this.data;
            OpslagsectieData tempdata = (OpslagsectieData)this.data;
            if (tempdata.StoffenSubData == null || tempdata.StoffenSubData.Rows.Count < 2)
            {
                rc = false;
                strError = string.Format("{0}:{1}", this.data.naam.propertyValue, data2.Stoffen.propertyName);
                Calculation.AddPropertyError(strError);
            }
            return rc;
        }
        public override void GetAllStofs()
        {
            fUsedStoffen = new List<TorvoVo.DataModel.TStof>();
            StofRegister = new TorvoVo.DataModel.Tstofregister();
            TorvoVo.DataModel.TStofstRoomData ss = null;
            List<Components> componentnames = DataProvider.Components.ToList<Components>();
            Components comp = null;
            OpslagsectieData tdata = (OpslagsectieData)this.data;
            String[] FractieUnits = null;
            // Row 0 carries the units of the numeric columns in extraInfo, separated by
            // semicolons: the first is for col02 and the second for col03. When the table is
            // empty, FractieUnits stays null and the loop below does not run.
            if (tdata.StoffenSubData.Rows.Count > 0)
            {
                FractieUnits = tdata.StoffenSubData.Rows[0]["extraInfo"].ToString().Split(new char[] { ';' });
            }
            // Substance rows start at index 1, after the units row.
            for (int i = 1; i < tdata.StoffenSubData.Rows.Count; ++i)
            {
                DataRow r = tdata.StoffenSubData.Rows[i];
                ss = new TorvoVo.DataModel.TStofstRoomData();
                ss.stof = new TStof();
                //r["col01"] is Stofnamen
                ss.Doorzet = TorvoVo.Utility.UnitHelper.GetToStandardValue(System.Convert.ToDouble(r["col02"].ToString()), FractieUnits[0]);
                ss.Opslag = TorvoVo.Utility.UnitHelper.GetToStandardValue(System.Convert.ToDouble(r["col03"].ToString()), FractieUnits[1]);
                ss.Emballage = r["col04"].ToString();
                ss.Clustering = r["col05"].ToString();
                // The component is looked up by the substance name in col01, among all the
                // components the data provider supplies.
                comp = FindComponent(componentnames, r["col01"].ToString());
                BindStofFromDB(ss.stof, comp);
                StofRegister.Add(ss);
            }
        }
        public override int BerekenBasisscenarios(ref System.Collections.Generic.List<TorvoVo.DataModel.QMFT> RescQMFT, TorvoVo.DataModel.QMFT BasisQMFT)
        {
            TorvoVo.Utility.CalculationLog.LogMethodName(data.naam.propertyValue,BasisQMFT);
            // Rebuilds fUsedStoffen and StofRegister from the table on every call.
            GetAllStofs();
            int rc;
            TorvoVo.DataModel.QMFT QMFT = null;
            TorvoVo.DataModel.QMFT QMFTnw = null;
            double frequentie;
            int idx;
            int TOSCrow = 0;

            QMFT = BasisQMFT.Copy();
            QMFT.installationID = this.data.id;
            // All scenarios share this installation id and this scenario id, which is the integer
            // of OpslagsectieVerbrandingsProduct written as text.
            QMFT.scenarioID = Convert.ToString((int)TorvoVo.DataModel.RisicoScenario.OpslagsectieVerbrandingsProduct);
            TStofstRoomData ss;
            for (idx = 0; idx < StofRegister.Count; ++idx)
            {
                ss = StofRegister[idx];
                ss.UpdateStukgoedverlading(ss.Emballage, ss.Clustering);
                // Substances without packaging, or with a batch size or throughput of zero or
                // less, produce no scenario; this also keeps the division below from using a zero
                // batch size.
                if (ss.Emballage != TEmballage.twNietIngevuld.ToString() && ss.StukgoedVerlading > 0 && ss.Doorzet > 0)
                {
                    QMFTnw = QMFT.Copy();
                    QMFTnw.ss = ss;
                    // Frequency multiplier, throughput divided by batch size, e.g. 1000 / 20 = 50.
                    frequentie = ss.Doorzet / ss.StukgoedVerlading;
                    // TOSCrow is picked from clustering and packaging: rows 1 to 5 without
                    // clustering, rows 7 and 8 on pallets, and rows 9 and 10 in box containers.
                    // When no branch matches, it keeps its value from the previous substance, or 0
                    // for the first.
                    if (ss.Clustering == TClustering.GeenClustering.ToString())
                    {
                        if (ss.Emballage == TEmballage.twZakken.ToString())
                        {
                            TOSCrow = 1;
                        }
                        else if (ss.Emballage == TEmballage.twVaten.ToString())
                        {
                            TOSCrow = 2;
                        }
                        else if (ss.Emballage == TEmballage.twBigbags.ToString())
                        {
                            TOSCrow = 3;
                        }
                        else if (ss.Emballage == TEmballage.twIBC.ToString())
                        {
                            TOSCrow = 4;
                        }
                        else if (ss.Emballage == TEmballage.twTanktainers.ToString())
                        {
                            TOSCrow = 5;
                        }
                    }
                    else if (ss.Clustering == TClustering.Pallets.ToString())
                    {
                        if (ss.Emballage == TEmballage.twZakken.ToString())
                        {
                            TOSCrow = 7;
                        }
                        else if (ss.Emballage == TEmballage.twVaten.ToString())
                        {
                            TOSCrow = 8;
                        }
                    }
                    else if (ss.Clustering == TClustering.Boxcontainers.ToString())
                    {
                        if (ss.Emballage == TEmballage.twZakken.ToString())
                        {
                            TOSCrow = 9;
                        }
                        else if (ss.Emballage == TEmballage.twVaten.ToString())
                        {
                            TOSCrow = 10;
                        }
                        else if (ss.Emballage == TEmballage.twBigbags.ToString())
                        {
                            TOSCrow = 9;
                        }
                        else if (ss.Emballage == TEmballage.twIBC.ToString())
                        {
                            TOSCrow = 10;
                        }
                    }
                    // With the questionnaire enabled, the frequency comes from the row's frequency
                    // table through Questionnaire.GetFrequency; otherwise element [1, 1] of that
                    // table is used. Either result is scaled by frequentie.
                    if (Calculation.CalculationWithQuestionnaire)
                    {
                        QMFTnw.F = Questionnaire.GetFrequency(Constant.TOSC.Frequenties[TOSCrow]) * frequentie;
                    }
                    else
                    {
                        QMFTnw.F = Constant.TOSC.Frequenties[TOSCrow][1, 1] * frequentie;
                    }
                    // Mass is the row's loading fraction times the batch size, and volume follows
                    // from the substance density: a fraction of 0.5 of 20 gives 10, and with a
                    // density of 1000 that is a volume of 0.01. The duration is the row's outflow
                    // time.
                    QMFTnw.M = Constant.TOSC.fractieVerlading[TOSCrow] * ss.StukgoedVerlading;
                    QMFTnw.V = QMFTnw.M / ss.stof.Dichtheid;
                    QMFTnw.T = Constant.TOSC.uitstroomtijd[TOSCrow];
                    RescQMFT.Add(QMFTnw);
                    TorvoVo.Utility.CalculationLog.LogMethodName("   Intermediate Resulting QMFT: ", QMFTnw);
                    // Tank containers add a second scenario from row 6, built the same way on a
                    // new copy; TOSCrow stays 6 for the next substance.
                    if (ss.Emballage == TEmballage.twTanktainers.ToString())
                    {
                        TOSCrow = 6;
                        QMFTnw = QMFT.Copy();
                        QMFTnw.ss = ss;
                        if (Calculation.CalculationWithQuestionnaire)
                        {
                            QMFTnw.F = Questionnaire.GetFrequency(Constant.TOSC.Frequenties[TOSCrow]) * frequentie;
                        }
                        else
                        {
                            QMFTnw.F = Constant.TOSC.Frequenties[TOSCrow][1, 1] * frequentie;
                        }
                        QMFTnw.M = Constant.TOSC.fractieVerlading[TOSCrow] * ss.StukgoedVerlading;
                        QMFTnw.V = QMFTnw.M / ss.stof.Dichtheid;
                        QMFTnw.T = Constant.TOSC.uitstroomtijd[TOSCrow];
                        RescQMFT.Add(QMFTnw);
                        TorvoVo.Utility.CalculationLog.LogMethodName("   Intermediate 2 Resulting QMFT: ", QMFTnw);
                    }
                }
            }
            QMFT = null;

            // StofSectie is cleared and then set to the register's Voorbeeldstof, whose name is
            // overwritten with the section name.
            freeUsedStoffen();
            StofSectie = StofRegister.Voorbeeldstof;
            StofSectie.Naam = (" Verbr.prod sectie: " + this.data.naam.propertyValue);
            if (fUsedStoffen == null)
            {
                fUsedStoffen = new List<TStof>();
            }
            fUsedStoffen.Add(StofSectie);
            rc = 0;

            // Always 0.
            return rc;
        }
        public void freeUsedStoffen()
        {
            StofSectie = null;
        }
        #endregion

        #region property
        public override void BindPorpertyValue(OldProjectNode old)
        {
            base.BindBasicPorpertyValue(old);
            OpslagsectieData newdata = (TorvoVo.DataModel.OpslagsectieData)this.data;
            SetPropertyValue(newdata.Oppervlak, old, "oppervlakte", "SurfaceArea");
        }
        /// <summary>
        /// Shows the substance count from GetStofCount in the Stoffen property.
        /// </summary>
        public override void UpdateStofCount()
        {
            (this.data as OpslagsectieData).Stoffen.propertyValue = GetStofCount();
        }
        #endregion
    }
}
