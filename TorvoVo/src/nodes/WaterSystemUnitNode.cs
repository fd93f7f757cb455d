/*
 * Computes, for one spill entering a water unit, the effect sizes used in risk reporting and
 * stores them on the unit. BerekenEffecten is the entry point: it records the incoming QMFT,
 * resets and, for harbours, recomputes DThaven, sets QMFTIn.A to the slick area, then adds a
 * shoreline effect for floaters and sinkers, one volume effect taken as the larger of the toxic
 * and oxygen-demand results, and a treatment-plant effect chosen from text in QMFTIn.Remark. The
 * toxic volume goes through a 1D dispersion chain when QMFTIn.A is positive and through a 2D chain
 * otherwise. Both chains read width, depth, flow velocity and dispersion from the unit's
 * WaterSystemUnitData. DThaven is an instance field written per spill and read by both chains, and
 * the two containers grow with every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoVo.DataModel;
using TorvoVo.Utility;
using TorvoVo.Resources;
using System.Windows.Forms;

namespace TorvoVo.nodes
{
    /// <summary>
    /// Water system unit node.
    /// </summary>
    [Serializable]
    public abstract class WaterSystemUnitNode : APUNode
    {
        /// <summary>
        /// Positive value represent the amount of dispersed water from transported substance from the harbor
        /// entering the open water. This volume is calculated based on the substance with the highest concentration.	
        /// Note: if no values were assigned due to missing data, then the value must be zero.
        /// </summary>
        public double DThaven = 0.0;

        public double k1_1D;
        public double k1_2D;
        public double k2;
        public double k3;

        /// <summary>
        /// Contains all QMFT objects.
        /// </summary>
        public System.Collections.Generic.List<QMFT> QmftContainer = new System.Collections.Generic.List<QMFT>();
        /// <summary>
        /// Contains all Effect objects.
        /// </summary>
        public System.Collections.Generic.List<Effect> EffectContainer = new System.Collections.Generic.List<Effect>();

        public WaterSystemUnitNode()
        {
        }

        /// <summary>
        /// Default weighting of 1.0 for every effect type. BerekenEffecten stores its result on
        /// each effect it adds as WaterSystemFactor, so a derived unit can override this to scale
        /// its effects per type.
        /// </summary>
        public virtual double GetFactor(EffectTypeEnum effectType)
        {
            return 1.0;
        }
        /// <summary>
        /// Checks the harbour.
        /// </summary>
        /// <returns></returns>
        public bool CheckHaven()
        {
            // Starts valid, and each missing harbour input turns it false. Every check still runs,
            // so all missing properties are reported in one pass rather than only the first.
            bool QMFTValid = true;
            string tmpErr = "";
            WaterSystemUnitData datatmp = this.data as WaterSystemUnitData;

            // ToUpper lets "true", "True" and "TRUE" all enable the checks. Any other text skips
            // them and the method returns true without checking anything.
            if (datatmp.haven.propertyValue.ToUpper() == "TRUE")
            {
                if (strings.NoData.Equals(datatmp.LHaven.propertyValue))
                {
                    QMFTValid = false;
                    // Each error is reported as the unit's naam followed by a colon and the name
                    // of the missing property, and is handed to Calculation.AddPropertyError.
                    tmpErr = string.Format("{0}:{1}", data.naam.propertyValue, datatmp.LHaven.propertyName);
                    Calculation.AddPropertyError(tmpErr);
                }

                if (strings.NoData.Equals(datatmp.BHaven.propertyValue))
                {
                    QMFTValid = false;
                    tmpErr = string.Format("{0}:{1}", data.naam.propertyValue, datatmp.BHaven.propertyName);
                    Calculation.AddPropertyError(tmpErr);
                }
                if (strings.NoData.Equals(datatmp.dispersieInHaven.propertyValue))
                {
                    QMFTValid = false;
                    tmpErr = string.Format("{0}:{1}", data.naam.propertyValue, datatmp.dispersieInHaven.propertyName);
                    Calculation.AddPropertyError(tmpErr);
                }
                if (strings.NoData.Equals(datatmp.afstandTotHoofdstroom.propertyValue))
                {
                    QMFTValid = false;
                    tmpErr = string.Format("{0}:{1}", data.naam.propertyValue, datatmp.afstandTotHoofdstroom.propertyName);
                    Calculation.AddPropertyError(tmpErr);
                }
            }
            // A false result means at least one of LHaven, BHaven, dispersieInHaven or
            // afstandTotHoofdstroom holds strings.NoData while the unit is marked as a harbour.
            return QMFTValid;
        }

        /// <summary>
        /// Bereken dT haven (hulpparameter voor invulling bepaling toxicologische volumecontaminatie);
        /// </summary>
        /// <param name="QMFTIn"></param>
        public void BerekenDTHaven(QMFT QMFTIn)
        {
            // Sets the field DThaven instead of returning a value. BerekenTox_1D adds it to
            // QMFTin.T, and BerekenTox_2D adds it to T in its reach test, so it must run before
            // either of them for the same spill.
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);

            double bH;
            double dT_tmp;
            // Product of diepte, LHaven and BHaven. With diepte 5, LHaven 500 and BHaven 50 this
            // gives 125000.
            double VstoftrHVST_tmp = System.Convert.ToDouble(((WaterSystemUnitData)data).diepte.propertyStandardValue) *
                System.Convert.ToDouble(((WaterSystemUnitData)data).LHaven.propertyStandardValue)
                * System.Convert.ToDouble(((WaterSystemUnitData)data).BHaven.propertyStandardValue);

            // The harbour term is used only while QMFTIn.V stays below 1000 times that product. In
            // the example above the limit is 1.25e8, and at or above it dT_tmp is 0, which makes
            // DThaven 0.
            if (QMFTIn.V < 1000 * VstoftrHVST_tmp)
            {
                // LHaven divided by dispersieInHaven, then by 4. With LHaven 500 and
                // dispersieInHaven 10 this gives 12.5.
                dT_tmp = (System.Convert.ToDouble(((WaterSystemUnitData)data).LHaven.propertyStandardValue) /
                System.Convert.ToDouble((((WaterSystemUnitData)data).dispersieInHaven.propertyStandardValue)) / 4.0);
            }
            else
            {
                dT_tmp = 0.0;
            }

            // The smaller of afstandTotHoofdstroom and LHaven. With 300 and 500 this is 300.
            bH = Math.Min(System.Convert.ToDouble(((WaterSystemUnitData)data).afstandTotHoofdstroom.propertyStandardValue), System.Convert.ToDouble(((WaterSystemUnitData)data).LHaven.propertyStandardValue));
            // Continuing the example, 12.5 × (300 − 2 × 50) = 2500. The Max with 0 keeps DThaven
            // from going negative when bH is less than twice BHaven.
            DThaven = Math.Max(0.0, dT_tmp * (bH - 2.0 * System.Convert.ToDouble(((WaterSystemUnitData)data).BHaven.propertyStandardValue)));
            Utility.CalculationLog.Add("DTHaven: " + DThaven);
        }

        /// <summary>
        /// Berekent het plas oppervlak.
        /// </summary>
        /// <param name="QMFTIn">The QMFT in.</param>
        /// <returns></returns>
        public double BerekenPlasOppervlak(QMFT QMFTIn)
        {
            // Returns 0 for any substance that is neither okDrijver nor okZinker. BerekenEffecten
            // writes the result into QMFTIn.A, and the volume methods branch on that value.
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            double result = 0.0;
            double tmpPOstat;
            double tmpPOdyn;
            double tmpTijd;

            if (((QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okDrijver) || (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okZinker)))
            {
                //Determine statisch plas oppervlak
                tmpPOstat = BerekenStatischPlasoppervlak(QMFTIn);
                //Determine dynamic plasoppervlak
                tmpTijd = Math.Max(QMFTIn.T, 10.0);
                // The rate is QMFTIn.M divided by QMFTIn.T, with T floored at 10. For example, M =
                // 1000 and T = 5 give a rate of 1000 / 10 = 100 rather than 200.
                tmpPOdyn = BerekendynamischPlasoppervlak(QMFTIn.M / tmpTijd, QMFTIn.Stof);

                // The smaller of the two areas wins, so a fast-dissolving substance is limited by
                // the dynamic area and a slow one by the static area.
                result = Math.Min(tmpPOdyn, tmpPOstat);
            }

            Utility.CalculationLog.Add("Resulting PlasOppervlak: " + result);
            return result;
        }

        /// <summary>
        /// Berekens the statisch plasoppervlak.
        /// </summary>
        /// <param name="QMFTIn">The QMFT in.</param>
        /// <returns></returns>
        public double BerekenStatischPlasoppervlak(QMFT QMFTIn)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            double result = 0.0;
            switch (QMFTIn.Stof.oploskenmerk)
            {
                case TOplosKenmerk.okDrijver:
                    // With M = 1000 and Dichtheid 800, the floater area is 1000 / (0.004 × 800) =
                    // 312.5.
                    result = QMFTIn.M / (0.004 * QMFTIn.Stof.Dichtheid);  // typische 1tla dikte in kg/m2
                    break;
                case TOplosKenmerk.okZinker:
                    // With the same numbers, a sinker uses the thicker layer and gives 1000 / (0.1
                    // × 800) = 12.5.
                    result = QMFTIn.M / (0.100 * QMFTIn.Stof.Dichtheid);  // met troebelheid gecorrigeerde maximale dikte 
                    break;
            }

            Utility.CalculationLog.Add("Statisch PlasOppervlak: " + result);
            return result;
        }

        /// <summary>
        /// Berekens the static plasoppervlak for the dynamic situation.
        /// Het toevoegen van de stof bij een QMFT vindt één dan wel twee stappen plaats: eerst de opmenging van de stof in het systeem, en daarna eventuele de oplossing ervan.
        /// Vaak gaat het hierbij om enkele tijdstappen. Omdat ProTEUS alleen de eindmassa's in een QMFT weergeeft en niet bekend is bij welke tijdstap er een oplossing optreedt,
        /// wordt in het model van uitgegaan, dat de oplossing gelijk in de eerste stap plaatsvindt of tot een vrij te kiezen minimale tijd bedraagt.
        /// Bij oplosbare en zinkende stoffen cumuleert het plasoppervlak tot aan het treffen van de waterspiegel; bij opgeloste stoffen wordt dit plasoppervlak 0 verondersteld.
        /// Omdat dit model weinig rekenkracht gebruikt, wordt een relatief eenvoudige benadering van dit tijdproces gekozen.
        /// </summary>
        /// <param name="dM">dM</param>
        /// <param name="instof">Stof value</param>
        /// <returns></returns>
        public double BerekendynamischPlasoppervlak(double dM, TStof instof)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            double result = 0.0;
            switch (instof.oploskenmerk)
            {
                case TOplosKenmerk.okDrijver:
                    // A floater loses substance through both the water side and the air side, so
                    // both rates share the denominator. The 1E-12 keeps the division finite when
                    // both rates are zero.
                    result = dM / (DM2_H2O(instof) + DM2_air(instof) + 1E-12);
                    break;
                case TOplosKenmerk.okZinker:
                    // A sinker loses substance only through the water side. Any other oploskenmerk
                    // leaves the result at 0.
                    result = dM / (DM2_H2O(instof) + 1E-12);
                    break;
            }

            Utility.CalculationLog.Add("Dynamisch PlasOppervlak: " + result);
            return result;
        }

        /// <summary>
        /// Berekent the overcontaminatie (drijflaag(-vorming)).
        /// </summary>
        /// <param name="QMFTIn">The QMFT in.</param>
        /// <returns></returns>
        public virtual double BerekenOeverContaminatie(QMFT QMFTIn)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            double result = 0.0;
            // Diameter-like length of a circle whose area is 2 × QMFTIn.A. For A = 1000 this gives
            // sqrt(8000 / π) ≈ 50.5.
            result = Math.Sqrt((8.0 * QMFTIn.A) / Math.PI);
            // Once that length exceeds twice the width, the slick is treated as spanning the full
            // width and stretching along the banks.
            if (result > 2.0 * System.Convert.ToDouble(((WaterSystemUnitData)data).breedte.propertyStandardValue))
            {
                // For A = 1000 and breedte 20, 50.5 exceeds 40, so the result becomes 2000 / 20 =
                // 100. With breedte 30 the limit is 60 and the result stays ≈ 50.5.
                result = QMFTIn.A * 2.0 / System.Convert.ToDouble(((WaterSystemUnitData)data).breedte.propertyStandardValue);
            }
            Utility.CalculationLog.Add("OeverContaminatie: " + result);
            return result;
        }

        /// <summary>
        /// Determines the dissolve time.
        /// </summary>
        /// <param name="QMFTIn">The QMFT in.</param>
        private void determineDissolveTime(QMFT QMFTIn, QMFT QMFTtmp)
        {
            Utility.CalculationLog.Add("determineDissolveTime QMFTIn.T = " + QMFTIn.T);
            Utility.CalculationLog.Add("determineDissolveTime QMFTIn.M = " + QMFTIn.M);
            Utility.CalculationLog.Add("determineDissolveTime mass transport per second to water: QMFTtmp.M = " + QMFTtmp.M);
            // Transfer rates in QMFTtmp.M below 0.1 are treated like zero.
            double ThresshTransportPerSecond = .1;// per second
            // QMFTtmp.T my be zero but NOT the mass transport during dissolve
            if ((QMFTtmp.M * QMFTtmp.T == 0) || (QMFTtmp.M < ThresshTransportPerSecond))//QMFTtmp.T always > 0. Just take an arbitrary minimal dissolve time in case mass transport is zero.
            {
                // A zero product or a rate under the threshold falls back to a dissolve time of 1.
                // This also avoids dividing by a zero or tiny rate in the other branch.
                QMFTtmp.T = 1;
            }
            else
            {
                // The time needed to move the whole QMFTIn.M across at rate QMFTtmp.M, scaled by
                // QMFTtmp.T as it arrives. With M = 5000, a rate of 2 and T = 1, the time is 2500.
                QMFTtmp.T = QMFTIn.M / QMFTtmp.M * QMFTtmp.T;
            }

            Utility.CalculationLog.Add(" intermediate result determineDissolveTime QMFTtmp.T = " + QMFTtmp.T);

            // Caps very slow transfers at 1e7, so a slick with a near-threshold rate cannot
            // produce an unbounded time.
            if (QMFTtmp.T > 1e7)
            {
                QMFTtmp.T = 1e7;
            }
            Utility.CalculationLog.Add(" Result determineDissolveTime QMFTtmp.T = " + QMFTtmp.T);
        }


        /// <summary>
        /// Berekent de effecten toxische volumecontaminatie.
        /// </summary>
        /// <param name="QMFTIn">The QMFT in.</param>
        /// <returns></returns>
        public virtual double BerekenToxVolumeContaminatie(QMFT QMFTIn)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            // int.Parse throws FormatException when scenarioID is not an integer, and that happens
            // before any calculation starts.
            Calculation.Worker.ReportProgress(-1, new CustomProgress(Calculation.GetNodeNameById(QMFTIn.riskUnitID) + ", ToxVolume\n" + ScenarioHelper.GetScenarioByNumber(int.Parse(QMFTIn.scenarioID)) + "\n" + QMFTIn.Stof.Naam, 1));

            double result = 0.0;

            QMFT QMFTtmp = null;
            // QMFTIn.A is the slick area set by BerekenPlasOppervlak. It is positive only for
            // floaters and sinkers with a nonzero area, and every other case goes to the 2D
            // branch.
            if (QMFTIn.A > 0) // Oplosser of niet toxische drijver of zinker
            {
                // The copy takes the changed M and T, so the QMFTIn stored in QmftContainer keeps
                // its own values.
                QMFTtmp = QMFTIn.Copy();
                // Replaces the quantity with a transfer rate from the slick, computed as DM2_H2O
                // times the slick area.
                QMFTtmp.M = DM2_H2O(QMFTIn.Stof) * QMFTIn.A; //QMFTtmp.A contains the surface of the puddle 
                // Must follow the M assignment, because determineDissolveTime divides QMFTIn.M by
                // this new QMFTtmp.M.
                determineDissolveTime(QMFTIn, QMFTtmp); // T is based on M of in stream (QMFTIn.M)
                result = BerekenTox_1D(QMFTtmp); // Calculation is based on mass transport to water to dissolve (Drijfslick) - QMFTtmp
            }
            else // Toxische drijver of zinker ,  Concentratie continu vrijgevende stof
            {
                // The 2D chain works on the original QMFTIn, including its own T together with
                // DThaven.
                result = BerekenTox_2D(QMFTIn);  // Calculation is based on mass transport to water in stream - QMFTIn
            }

            Utility.CalculationLog.Add("ToxVolumeContaminatie: " + result);
            return result;
        }

        public virtual double Berekeneffectenzuurstof(QMFT QMFTIn, double dx)
        {
            Calculation.Worker.ReportProgress(-1, new CustomProgress(Calculation.GetNodeNameById(QMFTIn.riskUnitID) + ", BZV\n" + ScenarioHelper.GetScenarioByNumber(int.Parse(QMFTIn.scenarioID)) + "\n" + QMFTIn.Stof.Naam, 1));
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            Utility.CalculationLog.Add("Berekeneffectenzuurstof: Stofnaam " + QMFTIn.Stof.Naam + "; BZV = " + QMFTIn.Stof.BZV);
            double result = 0.0;
            // Only substances marked IsBZVrel are modelled. All others return 0, which leaves any
            // toxic volume unchanged in BerekenEffecten.
            if (QMFTIn != null && QMFTIn.Stof != null && QMFTIn.Stof.IsBZVrel)
            {
                QMFT QMFTtmp = QMFTIn.Copy();
                // Same slick substitution as in BerekenToxVolumeContaminatie. Without a slick the
                // copy is passed through as it is.
                if (QMFTIn.A > 0)
                {
                    QMFTtmp.M = DM2_H2O(QMFTIn.Stof) * QMFTIn.A;
                    determineDissolveTime(QMFTIn, QMFTtmp); // T is based on M of in stream (QMFTIn.M)
                }

                // Channel width, depth, flow velocity and the caller's dx go to
                // ModCascade.Bereken_BZV, and its return value is the oxygen volume result.
                result = ModCascade.Bereken_BZV(QMFTtmp, Convert.ToDouble(((WaterSystemUnitData)data).breedte.propertyStandardValue), Convert.ToDouble(((WaterSystemUnitData)data).diepte.propertyStandardValue), Convert.ToDouble(((WaterSystemUnitData)data).stroomsnelheid.propertyStandardValue), dx);
            }

            // Reports 100 for the same label that began with the first report, marking this step
            // as finished.
            Calculation.Worker.ReportProgress(-1, new CustomProgress(Calculation.GetNodeNameById(QMFTIn.riskUnitID) + ", BZV\n" + ScenarioHelper.GetScenarioByNumber(int.Parse(QMFTIn.scenarioID)) + "\n" + QMFTIn.Stof.Naam, 100));
            return result;
        }

        /// <summary>
        /// Calculates effects volume contamination and oxygen.
        /// </summary>
        /// <param name="QMFTIn">The QMFT in.</param>
        /// <returns></returns>
        public virtual int BerekenEffecten(QMFT QMFTIn)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTIn);
            int result = 0;
            // This first effect is filled from QMFTIn.M, and then the variable is reused for the
            // shoreline effect below.
            Effect tmpEffect = new Effect();

            //Voeg QMFTIn toe aan de QMFT container
            QmftContainer.Add(QMFTIn);

            // Eerste effect per QMFT is de uitgestroomde  massa/puddle-oppervlak
            tmpEffect.effectType = EffectTypeEnum.eiUitgestroomdeMassa;
            tmpEffect.effectGrootte = QMFTIn.M;
            tmpEffect.waterSystem = this.data.id;
            tmpEffect.ImportQmft(QMFTIn);

            // Resets the shared field so that a non-harbour unit, or a later spill, does not
            // inherit the harbour delay computed for an earlier QMFT.
            DThaven = 0.0;

            //Bereken DThaven
            if (Convert.ToBoolean(((WaterSystemUnitData)data).haven.propertyStandardValue))
            {
                // Convert.ToBoolean accepts "True" or "False" in any letter case and throws
                // FormatException on other text.
                BerekenDTHaven(QMFTIn);
            }

            // Must come before the shoreline, toxic and oxygen steps, because all three read
            // QMFTIn.A. A stays 0 for dissolving substances, which routes them to the 2D model.
            QMFTIn.A = BerekenPlasOppervlak(QMFTIn);

            #region remark
            //Remark toevoegen aan de QMFT geeft een beschijvend overzicht mee van de 
            //verschillende eigeschappen van de QMFT.
            if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okOplosser)
            {
                // Appends rather than overwrites, so text already in Remark, including the
                // treatment-plant markers, is kept.
                QMFTIn.Remark = QMFTIn.Remark + "Stof is oplosser;";
            }

            else if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okDrijver)
            {
                QMFTIn.Remark = QMFTIn.Remark + "Stof is drijver;";
            }
            else if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okZinker)
            {
                QMFTIn.Remark = QMFTIn.Remark + "Stof is zinker;";
            }
            #endregion
            //C. Drijflaagvorming 'effect'-berekening +++++++++++++++++++++++++++++++++++++
            //Note: Hier betekend dit dat het model bedoeld is voor drijvers of zinkers
            //Niet oplossers of oplosserdrijvers
            if (QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okDrijver || QMFTIn.Stof.oploskenmerk == TOplosKenmerk.okZinker)
            {
                // Built in placeholder state (eiNietIngevuld, size 0) and then given its size and
                // type, so a failure inside BerekenOeverContaminatie leaves nothing in the
                // container.
                tmpEffect = new Effect();
                tmpEffect.effectType = EffectTypeEnum.eiNietIngevuld;
                tmpEffect.effectGrootte = 0;
                tmpEffect.waterSystem = this.data.id;
                tmpEffect.ImportQmft(QMFTIn);

                tmpEffect.effectGrootte = BerekenOeverContaminatie(QMFTIn);

                tmpEffect.effectType = EffectTypeEnum.eiOevercontaminatie;
                // The factor is looked up after the final type is set, so an override sees
                // eiOevercontaminatie.
                tmpEffect.WaterSystemFactor = GetFactor(tmpEffect.effectType);
                EffectContainer.Add(tmpEffect);
                Utility.CalculationLog.Add("Effect drijver of zinker, drijflaagvorming grootte: " + tmpEffect.effectGrootte);
            }
            else
            {
                Utility.CalculationLog.Add("Stof is geen drijver of zinker. Geen effect opgeslagen.");
            }
            // Clearing the variable is needed: the toxic and oxygen steps test it for null to
            // decide whether to create the volume effect.
            tmpEffect = null;



            //Bereken Volumecontaminatie
            if (QMFTIn.Stof.IsToxrel)
            {
                //Calculate volume contamination
                Utility.CalculationLog.Add("IsToxrel: Stofnaam " + QMFTIn.Stof.Naam + "; LC50 = " + QMFTIn.Stof.LC50);
                // The toxic volume effect stays in tmpEffect and is not stored yet, because the
                // oxygen step may raise its size.
                tmpEffect = new Effect();
                tmpEffect.effectType = EffectTypeEnum.eiNietIngevuld;
                tmpEffect.effectGrootte = 0;
                tmpEffect.waterSystem = this.data.id;
                tmpEffect.ImportQmft(QMFTIn);

                // BerekenToxVolumeContaminatie reports its own progress and picks the 1D or 2D
                // model from QMFTIn.A.
                tmpEffect.effectGrootte = BerekenToxVolumeContaminatie(QMFTIn);
                tmpEffect.effectType = EffectTypeEnum.eiVolumeContaminatie;
                Utility.CalculationLog.Add("Effect isToxRel, Volumecontaminatie grootte: " + tmpEffect.effectGrootte);
            }
            else
            {
                Utility.CalculationLog.Add("Stof is niet toxisch. Geen effect opgeslagen." + QMFTIn.Stof.Naam + "; LC50 = " + QMFTIn.Stof.LC50);
            }

            if (QMFTIn.Stof.IsBZVrel)
            {
                // als BZVrel -> zuurstoftekort berekenen
                Utility.CalculationLog.Add("isBZVRel: Stofnaam " + QMFTIn.Stof.Naam+ "; BZV = " + QMFTIn.Stof.BZV);
                // Null here means the substance was not toxic, so the oxygen result gets a fresh
                // effect. Otherwise both results share one effect.
                if (tmpEffect == null)
                {
                    tmpEffect = new Effect();
                    tmpEffect.effectType = EffectTypeEnum.eiNietIngevuld;
                    tmpEffect.effectGrootte = 0;
                    tmpEffect.waterSystem = this.data.id;
                    tmpEffect.ImportQmft(QMFTIn);
                }
                // The volume effect takes the larger of the two. For example, a toxic volume of
                // 3000 and an oxygen volume of 5000 give 5000. dispersieX is passed as dx.
                tmpEffect.effectGrootte = Math.Max(Berekeneffectenzuurstof(QMFTIn, Convert.ToDouble(((WaterSystemUnitData)data).dispersieX.propertyStandardValue)), tmpEffect.effectGrootte);

                tmpEffect.effectType = EffectTypeEnum.eiVolumeContaminatie;
                Utility.CalculationLog.Add("Effect na ToxRel en BZVRel: Volumecontaminatie grootte: " + tmpEffect.effectGrootte);
            }
            else
            {
                Utility.CalculationLog.Add("Stof is geen BZV stof. Geen effect opgeslagen." + QMFTIn.Stof.Naam + "; BZV = " + QMFTIn.Stof.BZV);
            }

            // Reached with an effect only if at least one of the toxic or oxygen branches ran.
            if (tmpEffect != null)
            {
                // Only a positive volume is stored. A zero result from both models adds no volume
                // effect.
                if (tmpEffect.effectGrootte > 0)
                {
                    tmpEffect.WaterSystemFactor = GetFactor(tmpEffect.effectType);
                    EffectContainer.Add(tmpEffect);
                }
                tmpEffect = null;
            }

            #region bedrijfszuivering RWZI
            // Er kan ook een effect worden toegevoegd in verband met RWZI. De waarden van de Effect object zijn de volgende:
            // effectType: remmen of falen
            // effectGrootte: groot of 0, dus toepasbaar of niet toepasbaar.

            tmpEffect = processPossibleInhibitionAndFailingEffectsBWZI(QMFTIn, tmpEffect);
            #endregion bedrijfszuivering RWZI

            Utility.CalculationLog.Add("Nr of effects in effect container: " + EffectContainer.Count);
            return result;
        }
        private Effect processPossibleInhibitionAndFailingEffectsBWZI(QMFT QMFTIn, Effect AnEffect)
        {
            // The four markers are tested in a fixed order and only the first match adds an
            // effect. Matching lowercases both sides, and each marker includes its trailing "; ".
            if (QMFTIn.Remark.ToLower().Contains("BWZI faalt op nitrificatieremming; ".ToLower()))
            {
                Utility.CalculationLog.Add("Bedrijfszuivering gefaald op Crwzi > IC50Bact voor deze QMFTIn. Inhibitie wordt ja in overzicht. Let op: is gemarkeerd als eiInhibitieRWZI!");

                // Prefixes the note to the same Remark the caller holds, so it also changes the
                // QMFTIn stored in QmftContainer.
                QMFTIn.Remark = "Kolom Inhibitie RWZI heeft betrekking op BWZI! " + QMFTIn.Remark;

                AnEffect = new Effect();
                AnEffect.ImportQmft(QMFTIn);
                AnEffect.waterSystem = this.data.id;
                // 1E20 stands for "applies" and 0.0 stands for "does not apply". The size is used
                // as a yes/no value, not as a volume.
                AnEffect.effectGrootte = 1E20;
                AnEffect.effectType = EffectTypeEnum.eiInhibitieBWZI;
                AnEffect.WaterSystemFactor = GetFactor(AnEffect.effectType);
                EffectContainer.Add(AnEffect);
            }
            else if (QMFTIn.Remark.ToLower().Contains("BWZI faalt op overbelasting; ".ToLower()))
            {
                Utility.CalculationLog.Add("Bedrijfszuivering gefaald op Ztot > bzv_lim voor deze QMFTIn. Falen wordt ja in overzicht. Let op: is gemarkeerd als eiFalenRWZI!");

                QMFTIn.Remark = "Kolom Falen RWZI heeft betrekking op BWZI! " + QMFTIn.Remark;

                AnEffect = new Effect();
                AnEffect.ImportQmft(QMFTIn);
                AnEffect.waterSystem = this.data.id;
                AnEffect.effectGrootte = 1E20;
                AnEffect.effectType = EffectTypeEnum.eiFalenBWZI;
                AnEffect.WaterSystemFactor = GetFactor(AnEffect.effectType);
                EffectContainer.Add(AnEffect);
            }
            else if (QMFTIn.Remark.ToLower().Contains("BWZI faalt NIET op overbelasting; ".ToLower()))
            {
                Utility.CalculationLog.Add("Bedrijfszuivering faalt niet voor deze QMFTIn. Falen wordt nee in overzicht.");
                QMFTIn.Remark = "Kolom Falen RWZI heeft betrekking op BWZI! " + QMFTIn.Remark;

                AnEffect = new Effect();
                AnEffect.ImportQmft(QMFTIn);
                AnEffect.waterSystem = this.data.id;
                // Stored even though the size is 0, unlike the volume effect, so the report can
                // show an explicit "no" for overload failure.
                AnEffect.effectGrootte = 0.0;
                AnEffect.effectType = EffectTypeEnum.eiFalenBWZI;
                AnEffect.WaterSystemFactor = GetFactor(AnEffect.effectType);
                EffectContainer.Add(AnEffect);
            }
            else if (QMFTIn.Remark.ToLower().Contains("BWZI faalt NIET op nitrificatieremming; ".ToLower()))
            {
                Utility.CalculationLog.Add("Bedrijfszuivering niet geremd voor deze QMFTIn. Inhibitie wordt nee in overzicht.");
                QMFTIn.Remark = "Kolom Falen RWZI heeft betrekking op BWZI! " + QMFTIn.Remark;

                AnEffect = new Effect();
                AnEffect.ImportQmft(QMFTIn);
                AnEffect.waterSystem = this.data.id;
                AnEffect.effectGrootte = 0.0;
                AnEffect.effectType = EffectTypeEnum.eiInhibitieBWZI;
                AnEffect.WaterSystemFactor = GetFactor(AnEffect.effectType);
                // Same explicit "no" entry, here for nitrification inhibition.
                EffectContainer.Add(AnEffect);
            }
            else
            {
                Utility.CalculationLog.Add("There is no Bedrijfszuivering comment found in this QMFT.Remark.");
            }
            // Returns the new effect, or the passed-in value when no marker matched.
            // BerekenEffecten passes null here.
            return AnEffect;
        }

        /// <summary>
        /// Berekent concentratie stof in normale luchtlaag. (Formule (5.18) thesis.)
        /// concentratie stof in normale luchtlaag boven het oppervlaktewater alléén berekend. De concentratie van de stof in water en slib moet uit het model
        /// worden gehaald).
        /// </summary>
        /// <returns>Concentration</returns>
        public double DM2_air(TStof stof)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            // Fixed factor 0.002 × 5^0.78 × 10^-0.11 ≈ 0.00545, computed from the wind speed of 5
            // that the inline comment mentions.
            double u_0 = 0.002 * (Math.Pow(5, 0.78) * (Math.Pow(10, -0.11)));   //impliciet aangenomen windsnelheid 5 m/s.

            double result;

            // 20265 and 91192.5 are the 0.2 and 0.9 atmosphere limits named in the log texts,
            // measured against a 101325 reference.
            if (stof.Dampdruk < 20265)
            {
                Utility.CalculationLog.Add("dM2_air dampdruk < 0.2 atmosfeer: ");
                // Below the first limit, the rate grows linearly with Dampdruk and Molmassa and is
                // divided by Constant.R times 293.
                result = u_0 * stof.Molmassa * stof.Dampdruk / (Constant.R * 293);
            }
            else if (stof.Dampdruk < 91192.5)
            {
                Utility.CalculationLog.Add("dM2_air dampdruk < 0.9 atmosfeer: ");
                // Between the two limits a logarithmic vapour-pressure term replaces the linear
                // one. It is scaled by 101325 so it stays close to the linear branch near 0.2 atmosphere.
                result = u_0 * stof.Molmassa * 101325.0 * Math.Log(101325.0 / (101325.0 - stof.Dampdruk)) / (Constant.R * 293);
            }
            else
            {
                // At or above the second limit the air rate is set to 1E9. In
                // BerekendynamischPlasoppervlak this makes a floater's dynamic area almost zero.
                result = 1E9;
            }

            Utility.CalculationLog.Add("dM2_air: " + result);
            return result;
        }

        /// <summary>
        /// Berekent concentratie stof in laminaire grenslaag (5.8.3).
        /// </summary>
        /// <returns>Concentration</returns>
        public double DM2_H2O(TStof inStof)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            //n = 1E-9 is een bekende waarde voor diffusie. Hier berekenen we de mate van mixing van onze stof met het water.
            double result;
            double tmpStat;
            // Diffusion value of 1E-9 used in both the static and the flow-based estimates below.
            double tmpLamLaag = 1E-9;

            // Static lower bound 2 × sqrt(1E-9 / π) ≈ 3.57e-5.
            tmpStat = 2 * Math.Sqrt(tmpLamLaag / Math.PI); //statische benadering voor drijver
            // Flow-based estimate from the width-to-depth ratio. With breedte 100 and diepte 5 it
            // is sqrt(1E-9 × 20) ≈ 1.41e-4. The 1E-12 keeps a zero depth from dividing by zero.
            result = Math.Sqrt(1E-9 * System.Convert.ToDouble(((WaterSystemUnitData)data).breedte.propertyStandardValue) / (System.Convert.ToDouble(((WaterSystemUnitData)data).diepte.propertyStandardValue) + 1E-12)); ;
            // The larger estimate is used. In the example 1.41e-4 beats the static 3.57e-5.
            result = Math.Max(tmpStat, result);
            Utility.CalculationLog.Add("dM2_H2O: " + result * inStof.Oplosbaarheid);
            // Multiplied by Oplosbaarheid, so an insoluble substance (0) gives no water-side
            // transfer and a larger slick area.
            return result * inStof.Oplosbaarheid;; //Concentratie
        }

        /// <summary>
        /// Berekent schadelijke effecten met het 1D model.
        /// </summary>
        /// <param name="QMFTin">The QMFT in.</param>
        /// <returns></returns>
        public double BerekenTox_1D(QMFT QMFTin)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTin);
            double CA;
            double CB;
            double CC;
            double CE;
            double XA;
            double XB;
            double Xres;
            double Vdynamisch;
            double Toxiciteit;
            double dcdsqrtx;

            WaterSystemUnitData datatmp = (WaterSystemUnitData)data; // The object data should be of the class WaterSystemUnitData here. This piece of code is neccassary for safety and readability.
            double datatmpDispX = AlgorithmHelper.CDouble(datatmp.dispersieX.propertyStandardValue);
            double datatmpStrsn = AlgorithmHelper.CDouble(datatmp.stroomsnelheid.propertyStandardValue);
            double datatmpbw = AlgorithmHelper.CDouble(datatmp.breedte.propertyStandardValue);
            double datatmpD = AlgorithmHelper.CDouble(datatmp.diepte.propertyStandardValue);

            //****************************
            //bereken Toxiciteit
            //   bron Proteus 2.5.3 Sjabloon_Waterstoftoxine_FV2
            //   Regel 543: Toxiciteit = RP(G43)
            //***************************
            Toxiciteit = QMFTin.Stof.LC50;
            // The LC50 of the substance is the concentration threshold that every branch below
            // compares against.
            Utility.CalculationLog.Add("1D: toxiciteit: " + Toxiciteit);


            //****************************
            //bereken dC/d/sqrt(x) voor t = 1 ,  k2
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 544: dCdsqrtx_1D = RP(D34 * D35 / ( Q_water_1 * 2 * Sqrt(3.14159 * Dispersie_X_1) ) )
            //***************************
            dcdsqrtx = Berekendcdx05_1D(QMFTin.M);
            // dcdsqrtx is the concentration coefficient that is divided by sqrt(x). CB and the
            // far-field Xres both reuse it.
            Utility.CalculationLog.Add("1D: dc_dsqrtx_1D: " + dcdsqrtx);
            //****************************
            //bereken xA
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 545: xA_1D = RP(0,1 mix)
            //***************************
            XA = 0.1;
            // xA is a fixed near-field point at 0.1.
            Utility.CalculationLog.Add("1D: xA: " + XA);

            //****************************
            //bereken tA
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 546: tA_1D = RP(T_optimaal_fn_1D(D37;Q_water_1;Dispersie_X_1))
            //***************************
            double tA = TOptimaal(XA);
            // tA comes from TOptimaal at xA and is the time at which CA is evaluated.
            Utility.CalculationLog.Add("1D: tA: " + tA);

            //****************************
            //Bereken cA
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 548: cA_1D = RP(BerekenC_fn_1D(M;D37;dcdsqrtx_1D;Q_water_1;Dispersie_X_1))
            //***************************
            CA = BerekenConc_1D(QMFTin.M, XA, tA);
            // CA is BerekenF1_1D × BerekenF2 at (xA, tA).
            Utility.CalculationLog.Add("1D: cA: " + CA);


            //****************************
            //Bereken xB
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 549: xB_1D = RP(4 * Dispersie_X_1 / Q_water_1)
            //***************************
            XB = 4 * datatmpDispX / datatmpStrsn;
            // xB is 4 × dispersieX / stroomsnelheid. For dispersieX 10 and stroomsnelheid 0.5 this
            // gives 80.
            Utility.CalculationLog.Add("1D: xB: " + XB);


            //****************************
            //Bereken cB
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 550: cB_1D = RP(dcdsqrtx_1D / Sqrt(xB_1D))
            //***************************
            CB = dcdsqrtx / Math.Sqrt(XB);
            // CB is the far-field concentration at xB, computed as dcdsqrtx divided by sqrt(xB).
            Utility.CalculationLog.Add("1D: cB: " + CB);


            //****************************
            //Bereken cC
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 551: cC_1D = RP(M / ((T + DThaven) * D34 * D35 * Q_water_1))
            //***************************
            CC = QMFTin.M / ((QMFTin.T + DThaven) * datatmpbw * datatmpD * datatmpStrsn);
            // Concentration from spreading QMFTin.M over the flow for T plus DThaven. With M 2500,
            // T 1000, DThaven 0, breedte 20, diepte 5 and stroomsnelheid 0.5 it is 2500 / (1000 ×
            // 50) = 0.05.
            Utility.CalculationLog.Add("1D: cMax: " + CC);


            //****************************
            //Bereken c
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 552: Cmax_1D = RP(MAX(cC_1D;cA_1D))
            //***************************
            CC = Math.Max(CC, CA);
            // CC is now the larger of that value and CA, and it decides whether LC50 is reached at
            // all.
            Utility.CalculationLog.Add("1D: cMax: " + CC);


            //****************************
            // Bereken Xres
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 553: xRes_1D = RP(IF(Cmax_1D < G34;0;IF(cB_1D < G34;1/(1/xA_1D + (G34 - cA_1D) / (cB_1D - cA_1D) * (1/xB_1D - 1/xA_1D));
            //   (dcdsqrtx_1D / G34)^2)))
            //***************************

            if (CC < Toxiciteit)
            {
                // Nothing reaches LC50, so the dynamic volume is 0 and the static volume CE
                // decides the result.
                Xres = 0.0;
            }
            else if (CB < Toxiciteit)
            {
                // LC50 lies between CA and CB, so x is found by linear interpolation of 1/x
                // against concentration. With xA 0.1, xB 80, CA 2, CB 0.5 and LC50 1 this gives 1
                // / (10 − 6.66) ≈ 0.30.
                Xres = 1 / (1 / XA + (Toxiciteit - CA) / (CB - CA) * (1 / XB - 1 / XA));
            }
            else
            {
                // Even CB is above LC50, so x is solved from dcdsqrtx / sqrt(x) = LC50.
                Xres = Math.Pow((dcdsqrtx / Toxiciteit), 2);
            }
            Utility.CalculationLog.Add(String.Format("1D: xRes = {0}",Xres));

            //****************************
            // Bereken Vdynamisch
            //   bron Proteus 2.5.3 spreadsheet
            //   Regel 554: Vdynamisch_1D = RP(xRes_1D * D35 * D34)
            //***************************
            Vdynamisch = Xres * datatmpbw * datatmpD;
            // Turns the reach xRes into a volume by multiplying by width and depth.
            Utility.CalculationLog.Add("1D: Vdynamisch: " + Vdynamisch);

            //Vstatisch:
            CE = QMFTin.M / (Toxiciteit * Math.Sqrt(0.25 * (Math.PI * Math.Exp(0.0))));
            // Math.Exp(0.0) is 1, so the divisor is LC50 × sqrt(π/4) ≈ 0.886 × LC50. For M 1000
            // and LC50 1 this gives ≈ 1128.
            Utility.CalculationLog.Add("1D: VStatisch: " + CE);

            // The larger of the static and dynamic volumes is returned, so the result is never
            // below CE.
            return Math.Max(CE, Vdynamisch);
        }

        /// <summary>
        /// The concentration profile for a continuous release results in
        /// (Formula 5.31 thesis)
        /// </summary>
        /// <returns></returns>
        public double TOptimaal(double x)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            WaterSystemUnitData tmpData = (WaterSystemUnitData)data;
            double tmpDispX = AlgorithmHelper.CDouble(tmpData.dispersieX.propertyStandardValue);
            double tmpStrsn = AlgorithmHelper.CDouble(tmpData.stroomsnelheid.propertyStandardValue);
            
            // Positive root of a quadratic in t. With dispersieX 10, stroomsnelheid 0.5 and x 0.1
            // it gives (−10 + sqrt(100.0025)) / 0.25 ≈ 0.0005.
            double result = (-tmpDispX + Math.Sqrt(Math.Pow(tmpDispX, 2.0) + Math.Pow((tmpStrsn * x), 2.0))) / Math.Pow(tmpStrsn, 2.0);
            return result;
        }

        /// <summary>
        /// Berekent dC/d/sqrt(x)
        /// </summary>
        /// <param name="M"></param>
        /// <returns></returns>
        public double Berekendcdx05_1D(double M)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            WaterSystemUnitData tmpdata = (WaterSystemUnitData)data;
            double tmpBreedte = AlgorithmHelper.CDouble(tmpdata.breedte.propertyStandardValue);
            double tmpdiep = AlgorithmHelper.CDouble(tmpdata.diepte.propertyStandardValue);
            double tmpDispX = AlgorithmHelper.CDouble(tmpdata.dispersieX.propertyStandardValue);
            double tmpDispS = AlgorithmHelper.CDouble(tmpdata.stroomsnelheid.propertyStandardValue);
            double result = M / (tmpBreedte * tmpdiep * 2 * Math.Sqrt(Math.PI * tmpDispX / tmpDispS));
            return result;
        }

        /// <summary>
        /// Formule 	(5.24) (5.25) (5.26)  (5.27) thesis)
        /// </summary>
        /// <param name="m"></param>
        /// <param name="x"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public double BerekenConc_1D(double m, double x, double t)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            // Product of a magnitude term that depends on t and an exponential position term that
            // depends on both x and t.
            return BerekenF1_1D(m, t) * BerekenF2(x, t);
        }


        /// <summary>
        /// Special case of Formula 	(5.24) (5.25) (5.26)  (5.27) thesis)
        /// </summary>
        /// <param name="m"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public double BerekenF1_1D(double m, double t)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            Utility.CalculationLog.Add("F1_1D = " + ((m * Berekenk1_1D(m, t)) / Math.Sqrt(t)));
            // m × k1 / sqrt(t). The same expression is evaluated twice, once for the log and once
            // for the return value.
            return (m * Berekenk1_1D(m, t)) / Math.Sqrt(t);
        }

        /// <summary>
        /// Formules (5.24) (5.25) (5.26)  (5.27) thesis)
        /// </summary>
        /// <param name="m"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public double Berekenk1_1D(double m, double t)
        {
            WaterSystemUnitData tmpdata = (WaterSystemUnitData)data;
            double tmpBreedte = AlgorithmHelper.CDouble(tmpdata.breedte.propertyStandardValue);
            double tmpdiep = AlgorithmHelper.CDouble(tmpdata.diepte.propertyStandardValue);
            double tmpDispX = AlgorithmHelper.CDouble(tmpdata.dispersieX.propertyStandardValue);

            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            Utility.CalculationLog.Add("K1_1D = " + (1 / (tmpBreedte * tmpdiep * 2 * Math.Sqrt(Math.PI * tmpDispX))));
            // Depends only on width, depth and dispersieX. The m and t parameters do not enter
            // this expression.
            return 1 / (tmpBreedte * tmpdiep * 2 * Math.Sqrt(Math.PI * tmpDispX));
        }

        /// <summary>
        /// Formules Eq. 5.24 - 5.27
        /// </summary>
        /// <param name="x"></param>
        /// <param name="t"></param>
        /// <returns></returns>
        public double BerekenF2(double x, double t)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            WaterSystemUnitData tmpdata = (WaterSystemUnitData)data;
            double tmpStrsn = AlgorithmHelper.CDouble(tmpdata.stroomsnelheid.propertyStandardValue);

            // Exponential of −(x − stroomsnelheid × t)² × k2 / t. At x equal to stroomsnelheid × t
            // the value is 1 whatever k2 is.
            return Math.Exp(-Math.Pow((x - (tmpStrsn) * t), 2) * k2 / t);
        }

        /// <summary>
        /// Bereken schadelijke effecten met het 2D model.
        /// </summary>
        /// <param name="QMFTin">The QMFT in.</param>
        /// <returns></returns>
        public double BerekenTox_2D(QMFT QMFTin)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue, QMFTin);
            double CF1;
            double CF2;
            double CF3;
            double Xx2_x;
            double Xx_x05 ;
            double vstof;
            double Vwolk;
            double Toxiciteit;

            WaterSystemUnitData datatmp = (WaterSystemUnitData)data; // The object data should be of the class WaterSystemUnitData here. This piece of code is neccassary for safety and readability.
            double datatmpD = AlgorithmHelper.CDouble(datatmp.diepte.propertyStandardValue);
            double datatmpbw = AlgorithmHelper.CDouble(datatmp.breedte.propertyStandardValue);
            double datatmpDispY = AlgorithmHelper.CDouble(datatmp.dispersieY.propertyStandardValue);
            double datatmpStrsn = AlgorithmHelper.CDouble(datatmp.stroomsnelheid.propertyStandardValue);

            //****************************
            //Bereken Toxiciteit
            //   bron Proteus 2.5.0 sjabloon_Waterstoftoxicine_FV2
            //   Regel 830 : Toxiciteit = G43
            //***************************
            Toxiciteit = QMFTin.Stof.LC50;
            // The LC50 of the substance is the threshold for every branch of the 2D chain.
            Utility.CalculationLog.Add("2D: toxiciteit: " + Toxiciteit);


            //****************************
            //Bereken CTijd
            //   bron Proteus 2.5.0 spreadsheet
            //   Regel 831 : dcdx2_2D = G3 * G4 / Q_water_2 / ( 2 * Sqrt(3.14159 * Sqrt(Dispersie_X_2 * Dispersie_Y_2)))
            //***************************
            CF3 = Berekendcdx2_2D(QMFTin.M);
            // CF3 holds the Berekendcdx2_2D factor. Like CF2 and CF1, it comes from the unit's
            // geometry and dispersion, and QMFTin.M enters later by multiplication.
            Utility.CalculationLog.Add("2D: F1 (is actually F3!!!!): " + CF3);


            //****************************
            //Bereken CDx
            //   bron Proteus 2.5.0 spreadsheet
            //   Regel 832 : dcdx_2D = G3 * 0,1 * (0,4 + Q_water_21 ^ 0,85) / (G4 * Sqrt(Dispersie_X_2 * Dispersie_Y_2) * (Sqrt(Dispersie_X_2 * Dispersie_Y_2) + Dispersie_X_2 * Dispersie_Y_2 / (1000 * (0.1 + Q_water_2)) + M31) / M31
            //***************************
            CF2 = Berekendcdx_2D(QMFTin.M);
            // CF2 holds the Berekendcdx_2D factor, the middle-range coefficient.
            Utility.CalculationLog.Add("2D: dcdx_2D (is actually F2): " + CF2);


            //****************************
            //Bereken dcdx05_2D
            //   bron Proteus 2.5.0 spreadsheet
            //   Regel 833 : dcdx05_2D = G3 / (D32 * D33 * 2 * SQRT(3.141592653589793 * Dispersie_X_2 / Q_water_2))
            //***************************
            CF1 = Berekendcdx05_2D(QMFTin.M);
            // CF1 holds the Berekendcdx05_2D factor, the far-range coefficient used with a square
            // root of x.
            Utility.CalculationLog.Add("2D: dcdx05_2D (is actually F1): " + CF1);


            //****************************
            //Bereken Xx2DX
            //   bron Proteus 2.5.0 spreadsheet
            //   Regel 834 : xx2_x_2D = dcdx2_2D / dcdx_2D
            //***************************
            Xx2_x = CF3 / CF2;
            // Xx2_x is CF3 / CF2, the point where the CF3-based and CF2-based curves meet.
            Utility.CalculationLog.Add("2D: xx2_x: " + Xx2_x);


            //****************************
            //Bereken Xx_x05
            //   bron Proteus 2.5.0 spreadsheet
            //   Regel 835 : xx_x05_2D = (dcdx_2D / dcdx05_2D) ^ 2
            //***************************
            Xx_x05 = Math.Pow((CF2 / CF1), 2.0);
            // Xx_x05 is (CF2 / CF1)², the point where the CF2-based and CF1-based curves meet. The
            // cloud-volume step below also uses it as a length.
            Utility.CalculationLog.Add("2D: xx_x05: " + Xx_x05);


            //****************************
            //Bereken cx2_x
            //   bron Proteus 2.5.0 spreadsheet
            //   Regel 836 : cx2_x_2D = G3 * dcdx2_2D / xx2_x_2D ^ 2
            //***************************
            double cx2_x = QMFTin.M * CF3 / Math.Pow(Xx2_x, 2);
            // cx2_x is M × CF3 / Xx2_x², the concentration at the first meeting point.
            Utility.CalculationLog.Add("2D: cx2_x: " + cx2_x);


            //****************************
            //Bereken cx_x05
            //   bron Proteus 2.5.0 spreadsheet
            //   Regel 837 : cx_x05_2D = G3 * dcdx05_2D / SQRT (xx_x05_2D)
            //***************************
            double cx_x05 = QMFTin.M * CF1 / Math.Sqrt(Xx_x05);
            // cx_x05 is M × CF1 / sqrt(Xx_x05), which equals M × CF1² / CF2, the concentration at
            // the second meeting point.
            Utility.CalculationLog.Add("2D: cx_x05: " + cx_x05);


            //****************************
            //Bereken xRes
            //   bron Proteus 2.5.0 spreadsheet
            //   Regel 838 : xRes_2D = IF (cx_x05_2D < G3,IF(cx2_x_2D < G3,SQRT(G3 * dcdx2_2D / G43),G3 * dcdx_2D / G43),dcdx05_2D * G3 / G43 ^ 2
            //***************************
            if (cx_x05 < Toxiciteit)
            {
                if (cx2_x < Toxiciteit)
                {
                    // Both meeting-point concentrations are below LC50, so the reach is solved in
                    // the near range: sqrt(M × CF3 / LC50).
                    vstof = Math.Sqrt(QMFTin.M * CF3 / Toxiciteit);
                    Utility.CalculationLog.Add("2D: F3 xRes: " + vstof);
                }
                else
                {
                    // LC50 lies between the two meeting-point concentrations, so the middle range
                    // applies: M × CF2 / LC50.
                    vstof = QMFTin.M * CF2 / Toxiciteit;
                    Utility.CalculationLog.Add("2D: F2 xRes: " + vstof);
                }
            }
            else
            {
                // Even the second meeting point exceeds LC50, so the far range applies: (M × CF1 /
                // LC50)².
                vstof = Math.Pow((QMFTin.M * CF1 / Toxiciteit), 2.0);
                Utility.CalculationLog.Add("2D: F1 xRes: " + vstof);
            }

            //****************************
            //Bereken xTmp
            //***************************
            double xTmp = Math.Pow((QMFTin.M / (Toxiciteit * 
                datatmpD * 2 * Math.Sqrt(Math.PI * datatmpDispY / datatmpStrsn))), 2.0 / 3.0);
            // Alternative reach from a plume that widens laterally with dispersieY. The exponent
            // 2/3 comes from solving for x.
            Utility.CalculationLog.Add("2D: xTmp: " + xTmp);

            //****************************
            //Bereken bTmp
            //***************************
            double bTmp = 2 * Math.Sqrt((Math.PI * datatmpDispY / datatmpStrsn));
            // bTmp × sqrt(x) is the plume width at distance x in the same model.
            Utility.CalculationLog.Add("2D: bTmp: " + bTmp);


            //****************************
            //Bereken xRes
            //***************************
            if (bTmp * Math.Sqrt(xTmp) > datatmpbw)
            {
                // When that width would exceed the channel width, the plume is treated as filling
                // the whole width, and the reach becomes M / (LC50 × diepte × breedte).
                xTmp = QMFTin.M / (Toxiciteit * datatmpD * datatmpbw);
                Utility.CalculationLog.Add("2D: xTmp: " + xTmp);
            }
            if (xTmp <= datatmpStrsn * (QMFTin.T + DThaven))
            {
                // The plume reach replaces the branch result only when it does not exceed
                // stroomsnelheid × (T + DThaven). Otherwise vstof keeps the value from the
                // branches above.
                vstof = xTmp;   // = x onderstreping
                Utility.CalculationLog.Add("2D: xRes: " + vstof);
            }

            //****************************
            // Bereken Vstof
            //***************************
            if (vstof <= Xx_x05)
            {
                // A reach up to Xx_x05 gives a partial cloud. With Xx_x05 100, breedte 20 and
                // vstof 40, the volume is 0.5 × 40 × 40 / 100 × 20 = 160.
                Vwolk = 0.5 * vstof * vstof / Xx_x05 * datatmpbw;
                Utility.CalculationLog.Add("2D: Vwolk: " + Vwolk);
            }
            else
            {
                // A longer reach gives a full-width cloud beyond half of Xx_x05. With vstof 150
                // and the same numbers, the volume is 20 × (150 − 50) = 2000.
                Vwolk = datatmpbw * (vstof - 0.5 * Xx_x05);
                Utility.CalculationLog.Add("2D: Vwolk: " + Vwolk);
            }

            Utility.CalculationLog.Add("2D: Vwolk: " + Vwolk);
            // The returned value is the cloud size from the chosen branch. It is not compared with
            // a static volume, unlike the 1D chain.
            return Vwolk;
        }

        /// <summary>
        /// Berekens the dcdx05_2D.
        /// </summary>
        /// <param name="M">The m.</param>
        /// <returns></returns>
        public double Berekendcdx05_2D(double M)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            WaterSystemUnitData datatmp = (WaterSystemUnitData)data;

            double datatmpbw = AlgorithmHelper.CDouble(datatmp.breedte.propertyStandardValue);
            double datatmpdiep = AlgorithmHelper.CDouble(datatmp.diepte.propertyStandardValue);
            double datatmpdispx = AlgorithmHelper.CDouble(datatmp.dispersieX.propertyStandardValue);
            double datatmpstrsn = AlgorithmHelper.CDouble(datatmp.stroomsnelheid.propertyStandardValue);

            // 1 / (breedte × diepte × 2 × sqrt(π × dispersieX / stroomsnelheid)). The result does
            // not depend on M, and BerekenTox_2D multiplies by M itself.
            double result = 1.0 / (datatmpbw * datatmpdiep * 2 * Math.Sqrt(Math.PI * datatmpdispx / datatmpstrsn));
            return result;
        }

        /// <summary>
        /// Berekens the dcdx_2D.
        /// </summary>
        /// <param name="M">The m.</param>
        /// <returns></returns>
        public double Berekendcdx_2D(double M)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            WaterSystemUnitData tmpdata = (WaterSystemUnitData)data;
            double tmpstrsn = AlgorithmHelper.CDouble(tmpdata.stroomsnelheid.propertyStandardValue);
            double tmpdiep = AlgorithmHelper.CDouble(tmpdata.diepte.propertyStandardValue);
            double tmpdispx = AlgorithmHelper.CDouble(tmpdata.dispersieX.propertyStandardValue);
            double tmpdispy =  AlgorithmHelper.CDouble(tmpdata.dispersieY.propertyStandardValue);
            double tmpbw = AlgorithmHelper.CDouble(tmpdata.breedte.propertyStandardValue);

            // Combines flow velocity raised to 0.85 with the geometric mean of the two dispersion
            // values. It is then scaled by (sqrt(dispersieX × dispersieY) + a velocity-dependent
            // term + breedte) / breedte, a factor that approaches 1 for wide channels.
            double result = 0.1 * (0.4 + Math.Pow(tmpstrsn, 0.85)) / (tmpdiep * Math.Sqrt(tmpdispx * tmpdispy)) * (Math.Sqrt(tmpdispx * tmpdispy) + tmpdispx * tmpdispy / (1000 * (0.1 + tmpstrsn)) + tmpbw) / tmpbw;
            return result;
        }

        /// <summary>
        /// Berekens the dc2dx2_2D.
        /// </summary>
        /// <param name="M">The m.</param>
        /// <returns></returns>
        public double Berekendcdx2_2D(double M)
        {
            Utility.CalculationLog.LogMethodName(data.naam.propertyValue);
            WaterSystemUnitData tmpdata = (WaterSystemUnitData)data;
            double tmpdiep = AlgorithmHelper.CDouble(tmpdata.diepte.propertyStandardValue);
            double tmpDispX = AlgorithmHelper.CDouble(tmpdata.dispersieX.propertyStandardValue);
            double tmpDispY =  AlgorithmHelper.CDouble(tmpdata.dispersieY.propertyStandardValue);

            // 0.235 / (diepte × sqrt(dispersieY / dispersieX)). Width and flow velocity do not
            // enter this expression.
            double result = 0.235 / (tmpdiep * Math.Sqrt(tmpDispY / tmpDispX));
            return result;
        }
    }
}
