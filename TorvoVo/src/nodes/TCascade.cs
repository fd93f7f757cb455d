using TorvoVo.DataModel;
using TorvoVo.forms;
using TorvoVo.Utility;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using TorvoVo.Resources;
using System.Linq;

namespace TorvoVo.nodes
{
    /// <summary>
    /// TCel class.
    /// </summary>
    public class TCel
    {
        /// <summary>
        /// The kbuiten.
        /// </summary>
        public double kbuiten;

        /// <summary>
        /// The conc bzv
        /// </summary>
        public double[] conc_bzv = new double[2];

        public double[] conc_O2 = new double[2];

        /// <summary>
        /// constructor for TCel class.
        /// </summary>
        /// <param name="k">The k.</param>
        public TCel(double k)
        {
            kbuiten = k;
            for (ushort i = 0; i <= 1; i++)
            {
                conc_bzv[i] = 0.0;
                conc_O2[i] = ModCascade.Bzv_conc_O2;
            }
        }

        /// <summary>
        /// Rearaties the specified tijdstap.
        /// </summary>
        /// <param name="tijdstap">The tijdstap.</param>
        /// <param name="rearatie_const">The rearatie_const.</param>
        /// <param name="oud">The oud.</param>
        /// <param name="nieuw">The nieuw.</param>
        public void rearatie(double tijdstap, double rearatie_const, ushort oud, ushort nieuw)
        {
            conc_O2[nieuw] += rearatie_const * (ModCascade.Bzv_conc_O2_verz - conc_O2[oud]);
        }

        /// <summary>
        /// Dispersie_doubles the specified nextcel.
        /// </summary>
        /// <param name="nextcel">The nextcel.</param>
        /// <param name="prevcel">The prevcel.</param>
        /// <param name="tijdstap">The tijdstap.</param>
        /// <param name="oud">The oud.</param>
        /// <param name="nieuw">The nieuw.</param>
        public void dispersie_double(TCel nextcel, TCel prevcel, double tijdstap, ushort oud, ushort nieuw)
        {
            dispersie_prev(prevcel, tijdstap, oud, nieuw);
            conc_O2[nieuw] += kbuiten * (nextcel.conc_O2[oud] - conc_O2[oud]);
            conc_bzv[nieuw] += kbuiten * (nextcel.conc_bzv[oud] - conc_bzv[oud]);
        }

        /// <summary>
        /// Dispersie_prevs the specified othercel.
        /// </summary>
        /// <param name="othercel">The othercel.</param>
        /// <param name="tijdstap">The tijdstap.</param>
        /// <param name="oud">The oud.</param>
        /// <param name="nieuw">The nieuw.</param>
        public void dispersie_prev(TCel othercel, double tijdstap, ushort oud, ushort nieuw)
        {
            conc_O2[nieuw] = conc_O2[oud] + othercel.kbuiten * (othercel.conc_O2[oud] - conc_O2[oud]);
            conc_bzv[nieuw] = conc_bzv[oud] + othercel.kbuiten * (othercel.conc_bzv[oud] - conc_bzv[oud]);
        }

        /// <summary>
        /// Dispersie_nexts the specified othercel.
        /// </summary>
        /// <param name="othercel">The othercel.</param>
        /// <param name="tijdstap">The tijdstap.</param>
        /// <param name="oud">The oud.</param>
        /// <param name="nieuw">The nieuw.</param>
        public void dispersie_next(TCel othercel, double tijdstap, ushort oud, ushort nieuw)
        {
            conc_O2[nieuw] = conc_O2[oud] + kbuiten * (othercel.conc_O2[oud] - conc_O2[oud]);
            conc_bzv[nieuw] = conc_bzv[oud] + kbuiten * (othercel.conc_bzv[oud] - conc_bzv[oud]);
        }

        /// <summary>
        /// Afbraak of bzv represented by a first order reaction
        /// </summary>
        /// <param name="tijdstap">The tijdstap.</param>
        /// <param name="oud">The oud.</param>
        /// <param name="nieuw">The nieuw.</param>
        public void afbraak_bzv(double tijdstap, ushort oud, ushort nieuw)
        {
            double abzv;

            abzv = conc_O2[oud] / (conc_O2[oud] + ModCascade.min_conc_o2) * conc_bzv[oud] * (1.0 - Math.Exp(-ModCascade.BZV_afbraakcoef * tijdstap));
            abzv = Math.Max(Math.Min(conc_O2[oud] - ModCascade.min_conc_o2, abzv), 0);
            conc_bzv[nieuw] = Math.Max((conc_bzv[nieuw] - abzv), 0);
            conc_O2[nieuw] = Math.Max((conc_O2[nieuw] - abzv), 0);
        }

        /// <summary>
        /// Make_newconcs the specified nextcel.
        /// </summary>
        /// <param name="nextcel">The nextcel.</param>
        /// <param name="prevcel">The prevcel.</param>
        /// <param name="tijdstap">The tijdstap.</param>
        /// <param name="rearatie_const">The rearatie_const.</param>
        /// <param name="oud">The oud.</param>
        /// <param name="nieuw">The nieuw.</param>
        /// <param name="celYes">The cel yes.</param>
        /// <param name="celno">The celno.</param>
        public void make_newconc(TCel nextcel, TCel prevcel, double tijdstap, double rearatie_const, ushort oud, ushort nieuw, ref int celYes, ref int celno)
        {
            dispersie_double(nextcel, prevcel, tijdstap, oud, nieuw);
            afbraak_bzv(tijdstap, oud, nieuw);
            rearatie(tijdstap, rearatie_const, oud, nieuw);

            if (conc_O2[nieuw] <= ModCascade.Bzv_conc_O2_lc50)
                celYes++;
            
            if (conc_O2[nieuw] >= conc_bzv[nieuw] + ModCascade.Bzv_conc_O2_lc50)
                celno++;
        }


        /// <summary>
        /// Make_newconc_next.
        /// </summary>
        /// <param name="othercel">The othercel.</param>
        /// <param name="tijdstap">The tijdstap.</param>
        /// <param name="rearatie_const">The rearatie_const.</param>
        /// <param name="oud">The oud.</param>
        /// <param name="nieuw">The nieuw.</param>
        /// <param name="celYes">The cel yes.</param>
        /// <param name="celno">The celno.</param>
        public void make_newconc_next(TCel othercel, double tijdstap, double rearatie_const, ushort oud, ushort nieuw, ref int celYes, ref int celno)
        {
            dispersie_next(othercel, tijdstap, oud, nieuw);
            afbraak_bzv(tijdstap, oud, nieuw);
            rearatie(tijdstap, rearatie_const, oud, nieuw);

            if (conc_O2[nieuw] <= ModCascade.Bzv_conc_O2_lc50)
                celYes++;
            
            if (conc_O2[nieuw] >= conc_bzv[nieuw] + ModCascade.Bzv_conc_O2_lc50)
                celno++;
        }


        /// <summary>
        /// Make_newconc_prev.
        /// </summary>
        /// <param name="othercel">The othercel.</param>
        /// <param name="tijdstap">The tijdstap.</param>
        /// <param name="rearatie_const">The rearatie_const.</param>
        /// <param name="oud">The oud.</param>
        /// <param name="nieuw">The nieuw.</param>
        /// <param name="celYes">The cel yes.</param>
        /// <param name="celno">The celno.</param>
        public void make_newconc_prev(TCel othercel, double tijdstap, double rearatie_const, ushort oud, ushort nieuw, ref int celYes, ref int celno)
        {
            dispersie_prev(othercel, tijdstap, oud, nieuw);
            afbraak_bzv(tijdstap, oud, nieuw);
            rearatie(tijdstap, rearatie_const, oud, nieuw);

            if (conc_O2[nieuw] <= ModCascade.Bzv_conc_O2_lc50)
                celYes++;
            
            if (conc_O2[nieuw] >= conc_bzv[nieuw] + ModCascade.Bzv_conc_O2_lc50)
                celno++;
        }

        /// <summary>
        /// Input_bzv
        /// </summary>
        /// <param name="tijdstap"></param>
        /// <param name="dMlozdt"></param>
        /// <param name="Vcel"></param>
        /// <param name="oud"></param>
        /// <param name="nieuw"></param>
        public void input_bzv(double tijdstap, double dMlozdt, double Vcel, ushort oud, ushort nieuw)
        {
            conc_bzv[nieuw] += dMlozdt / Vcel;
        }
    }

    /// <summary>
    /// TCascade class.
    /// </summary>
    public class TCascade
    {
        //2 velden
        /// <summary>
        /// The oud
        /// </summary>
        public byte oud;
        /// <summary>
        /// The nieuw
        /// </summary>
        public byte nieuw;

        /// <summary>
        /// The typecascade
        /// </summary>
        public byte typecascade;

        /// <summary>
        /// The icellen
        /// </summary>
        public int icellen;

        /// <summary>
        /// The icel_uit
        /// </summary>
        public int icel_uit;

        /// <summary>
        /// The tijdstap
        /// </summary>
        public double tijdstap;

        /// <summary>
        /// The l cel
        /// </summary>
        public double Lcel;

        /// <summary>
        /// The v cel
        /// </summary>
        public double Vcel;

        /// <summary>
        /// The rearatie_const
        /// </summary>
        public double rearatie_const;

        /// <summary>
        /// The c cel
        /// </summary>
        public List<TCel> cCel;

        public int nrRekenEindChecks = 0;
        public bool celYesDecreasing = false;
        public int nrAfterDecreasingCelYes = 0;

        /// <summary>
        /// Berekens the c_rearatie.
        /// </summary>
        /// <param name="u_stroom">The u_stroom.</param>
        /// <param name="diepte">The diepte.</param>
        public void BerekenC_rearatie(double u_stroom, double diepte)
        {
            double KL;
            double KLRuw = 0.00000937;

            if ((u_stroom > 0.0) && typecascade == 1)
            {
                KL = Math.Max(Math.Sqrt(ModCascade.Bzv_D_O2_H2O * u_stroom) / diepte, KLRuw);
            }
            else
            {
                KL = KLRuw;
            }
            rearatie_const = KL * tijdstap / diepte;

            CalculationLog.LogMethodName("rearatie_constante = " + rearatie_const.ToString() + "; kl = " + KL.ToString() + "; tijdstap = " + tijdstap.ToString() 
                + "; diepte = " + diepte.ToString());
        }

        /// <summary>
        /// Berekenceldim_1r method.
        /// </summary>
        /// <param name="tuit">The tuit.</param>
        /// <param name="u">The u.</param>
        /// <param name="b">The b.</param>
        /// <param name="d">The d.</param>
        /// <param name="dx">The dx.</param>
        /// <param name="bcel">The bcel.</param>
        public void Berekenceldim_1r(double tuit, double u, double b, double d, double dx, ref double bcel)
        {
        }

        /// <summary>
        /// Berekenvcel dim 1d.
        /// </summary>
        /// <param name="u">The u.</param>
        /// <param name="mbzv">The mbzv.</param>
        /// <param name="tuit">The tuit.</param>
        public void BerekenVcel_1d(double u, double mbzv, double tuit)
        {
            CalculationLog.LogMethodName("Initial volume cel calculated with nrCells: " + ModCascade.nrcel_bzv_1d.ToString());
            Vcel = mbzv / (ModCascade.Bzv_conc_O2 * ModCascade.nrcel_bzv_1d);
            CalculationLog.LogMethodName("Volume cel kanalen en rivieren, eerste schatting: " + Vcel.ToString());
            CalculationLog.LogMethodName("Totaal initieel contaminated volume would be: " + (Vcel * ModCascade.nrcel_bzv_1d).ToString());
        }

        /// <summary>
        /// Berekenvcel dim 1r.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="mbzv">The mbzv.</param>
        public void BerekenVcel_1r(double d, double mbzv)
        {
            double mbzm2;

            mbzm2 = mbzv / ModCascade.Bzv_conc_O2;
            Lcel = Math.Max(Math.Sqrt(mbzm2 / (Math.PI / 2.0 * d)) / ModCascade.nrcel_bzv_1r, ModCascade.mincelribbe);
            Vcel = Math.PI / 2.0 * Lcel * Lcel * d;
        }

        /// <summary>
        /// Berekenkx the specified disp_x.
        /// </summary>
        /// <param name="disp_x">The disp_x.</param>
        /// <param name="l_cel">The l_cel.</param>
        /// <returns></returns>
        public double BerekenKx(double disp_x, double l_cel)
        {
            double Kx = 0.5 * disp_x / (l_cel * l_cel) * tijdstap;

            CalculationLog.LogMethodName("Kx = " + Kx.ToString());
            return (Kx);
        }

        /// <summary>
        /// Berekenkr the specified icel.
        /// </summary>
        /// <param name="icel">The icel.</param>
        /// <param name="disp_r">The disp_r.</param>
        /// <param name="dr_cel">The dr_cel.</param>
        /// <returns></returns>
        public double BerekenKr(ushort icel, double disp_r, double dr_cel)
        {
            double Kr;

            icel++;
            Kr = disp_r / (dr_cel * dr_cel) * ((icel + 1) / (0.5 + icel)) * tijdstap;
            return (Kr);
        }

        /// <summary>
        /// Berekenceldim_1d.
        /// </summary>
        /// <param name="tuit">The tuit.</param>
        /// <param name="u">The u.</param>
        /// <param name="b">The b.</param>
        /// <param name="d">The d.</param>
        /// <param name="dx">The dx.</param>
        /// <param name="bcel">The bcel.</param>
        public void Berekenceldim_1d(double tuit, double u, double b, double d, double dx, ref double bcel)
        {
            double ll_u; //lengte stroomopwaarts
            double n_cel;
            double l_casc; //lengte casc
            double cceloud;
            double minStroomBreedte; //smalste breedte (in m) van het watersysteem
            double row;
            double lMinCelLengte;
            double col;

            bcel = b;
            cceloud = Vcel;

            //Determin minimum cell length
            lMinCelLengte = 100000;
            minStroomBreedte = 0;
            row = 0;
            col = 1;

            while (col <= lMinCelLengte)
            {
                row++;
                col = Math.Max(ModCascade.mincelribbe, (Math.Max((Vcel / d) / row, row)));
                if (col <= lMinCelLengte)
                {
                    lMinCelLengte = col;
                    minStroomBreedte = row;
                }
            }
            CalculationLog.LogMethodName("Minimal length cel = " + lMinCelLengte.ToString());
            CalculationLog.LogMethodName("Width watersystem at minimal length cel = " + minStroomBreedte.ToString());

            //Make cascade 3 times length of stream affected
            Lcel = Math.Max(ModCascade.mincelribbe, (Math.Max((Vcel / d) / bcel, bcel)));
            CalculationLog.LogMethodName("Vóór definitieve bepaling Lcel: Lcel = Math.Max(ModCascade.mincelribbe, (Math.Max(Vcel / d / bcel, bcel)))  = " + Lcel.ToString());

            l_casc = icellen * Lcel;
            CalculationLog.LogMethodName("Vóór definitieve bepaling Lcel: l_casc = icellen * Lcel = " + l_casc.ToString());

            ll_u = u * tuit;
            CalculationLog.LogMethodName("Length of river affected = " + ll_u.ToString());

            if (l_casc < 3 * ll_u)
            {
                Lcel = 3 * ll_u / icellen;
                CalculationLog.LogMethodName(" conditie: l_casc < 3 * l_u = true; Lcel = " + Lcel.ToString());
            }

            CalculationLog.LogMethodName("Length cel after determining largest possible value = " + Lcel.ToString());

            n_cel = ll_u / Lcel;
            CalculationLog.LogMethodName("Number of cells receiving the spill = " + n_cel.ToString());

            icel_uit = Convert.ToUInt16((Math.Round(Convert.ToDouble(icellen / 2.0) - (n_cel / 6))));
            CalculationLog.LogMethodName("First cell receiving the spill = " + icel_uit.ToString());

            if (bcel > minStroomBreedte) //normal case
            {
                Vcel = cceloud;
                CalculationLog.LogMethodName("Volume of cell (all cells equal volume) set to initial Vcel = " + Vcel.ToString());
            }
            else //small streams
            {
                Vcel = bcel * Lcel * d;
                CalculationLog.LogMethodName("Volume of cell (all cells equal volume) B * L * d = " + Vcel.ToString());
            }

            CalculationLog.LogMethodName(" END OF BerekenCel dim 1D");
        }

        /// <summary>
        /// Berekenceldim_1d_oud.
        /// </summary>
        /// <param name="tuit"></param>
        /// <param name="u"></param>
        /// <param name="b"></param>
        /// <param name="d"></param>
        /// <param name="dx"></param>
        /// <param name="bcel"></param>
        public void Berekenceldim_1d_oud(double tuit, double u, double b, double d, double dx, ref double bcel)
        {
            double ll_u; //lengte stroomopwaarts
            double n_cel;
            double l_casc; //lengte casc


            bcel = b;

            //Make cascade 3 times length of stream affected
            Lcel = Math.Max(ModCascade.mincelribbe, (Math.Max((Vcel / d) / bcel, bcel)));
            CalculationLog.LogMethodName("Vóór definitieve bepaling Lcel: Lcel = Math.Max(ModCascade.mincelribbe, (Math.Max(Vcel / d / bcel, bcel)))  = " + Lcel.ToString());

            l_casc = icellen * Lcel;
            CalculationLog.LogMethodName("Vóór definitieve bepaling Lcel: l_casc = icellen * Lcel = " + l_casc.ToString());

            ll_u = u * tuit;
            CalculationLog.LogMethodName("Length of river affected = " + ll_u.ToString());

            if (l_casc < 3 * ll_u)
            {
                Lcel = 3 * ll_u / icellen;
                CalculationLog.LogMethodName(" conditie: l_casc < 3 * l_u = true; Lcel = " + Lcel.ToString());
            }

            CalculationLog.LogMethodName("Length cel after determining largest possible value = " + Lcel.ToString());

            n_cel = ll_u / Lcel;
            CalculationLog.LogMethodName("Number of cells receiving the spill = " + n_cel.ToString());

            icel_uit = Convert.ToUInt16((Math.Round(Convert.ToDouble(icellen / 2.0) - (n_cel / 6))));
            CalculationLog.LogMethodName("First cell receiving the spill = " + icel_uit.ToString());

            Vcel = bcel * Lcel * d;

            CalculationLog.LogMethodName(" END OF BerekenCel dim 1D");
        }

        /// <summary>
        /// Nieuw2oud
        /// </summary>
        /// <param name="oud"></param>
        /// <param name="nieuw"></param>
        public void nieuw2oud(ref byte oud, ref byte nieuw)
        {
            oud = nieuw;
            nieuw = Convert.ToByte(1 - oud);
        }

        /// <summary>
        /// Berekentijdstap dim 1r
        /// </summary>
        /// <param name="disp_r"></param>
        /// <param name="dr_cel"></param>
        public void BerekenTijdstap_1r(double disp_r, double dr_cel)
        {
            tijdstap = Math.Min(0.4 * dr_cel * dr_cel / (disp_r * Math.PI), ModCascade.max_reken_stap);
        }

        /// <summary>
        /// BerekenTijdstep_1d
        /// </summary>
        /// <param name="disp_x"></param>
        /// <param name="l_cel"></param>
        public void BerekenTijdstap_1d(double disp_x, double l_cel)
        {
            tijdstap = Math.Min(0.5 * (l_cel * l_cel) / disp_x, ModCascade.max_reken_stap);
        }

        /// <summary>
        /// Create TCascade
        /// </summary>
        /// <param name="qmftin"></param>
        /// <param name="bwater"></param>
        /// <param name="dwater"></param>
        /// <param name="ustroom"></param>
        /// <param name="dx"></param>
        public TCascade(QMFT qmftin, double bwater, double dwater, double ustroom, double dx)
        {
            ushort i;
            double k;
            TCel celtmp;
            double b_cel = 0;

            oud = 0;
            nieuw = 1;

            if (bwater < 75.0)
                icellen = 100;
            else if (bwater < 300.0)
                icellen = 200;
            else if (bwater < 500.0)
                icellen = ModCascade.icellen_BZV_calculation;
            else
                icellen = 200;

            CalculationLog.LogMethodName("Nieuwe berekening in TCascade. " + qmftin.M.ToString() + ";" + qmftin.T.ToString() + ";" + qmftin.scenarioID);
            CalculationLog.LogMethodName("Number of cells in iteration: " + icellen);

            cCel = new List<TCel>();

            if (bwater > 0.01) //rivieren en kanalen
            {
                typecascade = 1;
                BerekenVcel_1d(ustroom, qmftin.M * qmftin.Stof.BZV, qmftin.T);

                if (bwater < 75.0)
                    Berekenceldim_1d_oud(qmftin.T, ustroom, bwater, dwater, dx, ref b_cel);
                else if (bwater <= 300.0)
                    Berekenceldim_1d_oud(qmftin.T, ustroom, bwater, dwater, dx, ref b_cel);
                else
                    Berekenceldim_1d(qmftin.T, ustroom, bwater, dwater, dx, ref b_cel);

                BerekenTijdstap_1d(dx, Lcel);
                CalculationLog.LogMethodName("tijdstap iteration = " + tijdstap);
                if (qmftin.T > 100000.0)
                {
                    tijdstap = 50000.0;
                }
                if (qmftin.T > 1000000.0)
                {
                    tijdstap = 100000.0;
                }
                k = BerekenKx(dx, Lcel);
                for (i = 0; i < icellen; i++)
                {
                    celtmp = new TCel(k);
                    cCel.Add(celtmp);
                }
                BerekenC_rearatie(ustroom, dwater);
                return;
            }

            typecascade = 2;

            BerekenVcel_1r(dwater, qmftin.M * qmftin.Stof.BZV);
            BerekenTijdstap_1r(dx, Lcel);

            for (i = 0; i < icellen; i++)
            {
                k = BerekenKr(i, dx, Lcel);
                celtmp = new TCel(k);
                cCel.Add(celtmp);
            }

            CalculationLog.LogMethodName("Cells for iteration intialized. Number of cells = " + icellen);

            BerekenC_rearatie(ustroom, dwater);
        }

        /// <summary>
        /// Calculates concentration timestep.
        /// </summary>
        /// <param name="index_t">Index of the time step</param>
        /// <param name="t">Time</param>
        /// <param name="celYes">Number of cells with an effect</param>
        /// <param name="celno">Number of cells without an effect</param>
        public void CalcCon(int index_t, double t, ref int celYes, ref int celno)
        {
            TCel celprev, cel, celnext;
            ushort j;

            List<string> toFile = new List<string>();



            cel = cCel[0];
            celnext = cCel[1];
            cel.make_newconc_next(celnext, tijdstap, rearatie_const, oud, nieuw, ref celYes, ref celno);

            for (j = 0; j < icellen - 2; j++)
            {
                celprev = cel;
                cel = celnext;
                celnext = cCel[j + 2];
                cel.make_newconc(celnext, celprev, tijdstap, rearatie_const, oud, nieuw, ref celYes, ref celno);

                toFile.Add(j + "   " + cel.conc_bzv[0] + "   " + cel.conc_bzv[1] + "   " + cel.conc_O2[0] + "   " + cel.conc_O2[1]);
            }
            toFile.Clear();
            celprev = cel;
            cel = celnext;
            cel.make_newconc_prev(celprev, tijdstap, rearatie_const, oud, nieuw, ref celYes, ref celno);
        }

        /// <summary>
        /// Berekenreken eind.
        /// </summary>
        /// <param name="celno">The celno.</param>
        /// <param name="celYes">The cel yes.</param>
        /// <param name="maxcelYes">The maxcelYes.</param>
        /// <param name="bwater">The bwater.</param>
        /// <returns></returns>
        public bool Reken_eind(int celno, int celYes, int maxcelYes, double bwater)
        {
            if (bwater < 75.0)
            {
                nrRekenEindChecks ++;
                if (celYes < maxcelYes)
                {
                    nrAfterDecreasingCelYes++;
                }
                else
                {
                    nrAfterDecreasingCelYes = 0;
                }

                if (celno == icellen || (celYes < maxcelYes && nrAfterDecreasingCelYes > 200))
                {
                    CalculationLog.LogMethodName("Eindconditie: celno == icellen: " + (celno == icellen) + "; celYes < maxcelYes: " + (celYes < maxcelYes) + "; nrAfterDecreasingCelYes = " + nrAfterDecreasingCelYes);
                }

                return (celno == icellen || (celYes < maxcelYes && nrAfterDecreasingCelYes > 200));
            }
            if (bwater <= 300)
            {
                return Reken_eind_oud(celno, celYes, maxcelYes);
            }
            nrRekenEindChecks++;
            if (celYes < maxcelYes)
            {
                nrAfterDecreasingCelYes++;
            }
            else
            {
                nrAfterDecreasingCelYes = 0;
            }

            if (celno == icellen || (celYes < maxcelYes && nrAfterDecreasingCelYes > 200))
            {
                CalculationLog.LogMethodName("Eindconditie: celno == icellen: " + (celno == icellen) + "; celYes < maxcelYes: " + (celYes < maxcelYes) + "; nrAfterDecreasingCelYes = " + nrAfterDecreasingCelYes);
            }

            return (celno == icellen || (celYes < maxcelYes && nrAfterDecreasingCelYes > 200));
        }

        /// <summary>
        /// Reken_eind_oud.
        /// </summary>
        /// <param name="celno">The celno.</param>
        /// <param name="celYes">The cel yes.</param>
        /// <param name="maxcelYes">The maxcelYes.</param>
        /// <returns></returns>
        public bool Reken_eind_oud(int celno, int celYes, int maxcelYes)
        {
            return (celno == icellen || celYes < maxcelYes);
        }

        /// <summary>
        /// Reken.
        /// </summary>
        /// <param name="QMFTin">The qmftin.</param>
        /// <param name="ustroom">The ustroom.</param>
        /// <param name="Veffectmax">The veffectmax.</param>
        /// <param name="bwater">The bwater.</param>
        public void Reken(QMFT QMFTin, double ustroom, ref double Veffectmax, double bwater)
        {
            int celYes = 0;
            double tijd;
            TCel T;
            int celExp;
            int celno = 0;
            int niter = 0;

            tijd = 0;
            celExp = 0;

            double dMlozdt = QMFTin.M * QMFTin.Stof.BZV / Math.Max(Convert.ToInt64(Math.Floor(QMFTin.T / tijdstap)), 1); //mass of BZV throw away per time step
            CalculationLog.LogMethodName("Amount of spill per time dMlozdt: " + dMlozdt.ToString());

            //Well mix cel to initial amount of BZV
            CalculationLog.LogMethodName("Start with introducing the spill in the volume");
            while (tijd <= Math.Max(QMFTin.T - tijdstap, 0))
            {
                T = cCel[Convert.ToInt32(icel_uit + Convert.ToInt64(ustroom * tijd / Lcel))];
                T.input_bzv(tijdstap, dMlozdt, Vcel, oud, nieuw);
                nieuw2oud(ref oud, ref nieuw);

                celYes = 0;
                celno = 0;
                CalcCon(niter, tijd, ref celYes, ref celno);

                celExp = Math.Max(celExp, celYes);
                tijd += tijdstap;
                niter++;
            }

            CalculationLog.LogMethodName("Number of cells contaminated after initially spilling: " + celExp);
            CalculationLog.LogMethodName("Number of iterations for initial spill: " + niter);
            CalculationLog.LogMethodName("t after initial spill: " + tijd);

            
            while ((Reken_eind(celno, celYes, celExp, bwater) == false) && tijd < 20000000.0)
            {
                Calculation.Worker.ReportProgress(-1, new CustomProgress(Calculation.GetNodeNameById(QMFTin.riskUnitID) + ", BZV\n" + ScenarioHelper.GetScenarioByNumber(int.Parse(QMFTin.scenarioID)) + "\n" + QMFTin.Stof.Naam + "\n t = " + tijd, (int)((tijd / 20000000.0) * 100)));

                nieuw2oud(ref oud, ref nieuw);
                celYes = 0;
                celno = 0;
                CalcCon(niter, tijd, ref celYes, ref celno);

                celExp = Math.Max(celExp, celYes);
                tijd += tijdstap;
                niter++;
            }

            nrRekenEindChecks = 0;

            if (typecascade == 1) //Rivieren, kanalen
            {
                Veffectmax = celExp * Vcel;
                CalculationLog.LogMethodName("Rivieren, kanalen: VeffectMax = " + Veffectmax);
            }
            else //Meren
            {
                Veffectmax = Math.PI / 2 * Math.Pow((celExp * Lcel), 2);
                CalculationLog.LogMethodName("Meren: VeffectMax = " + Veffectmax);
            }
        }

        /// <summary>
        /// Free.
        /// </summary>
        public void free()
        {
            int i;
            for (i = icellen - 1; i >= 0; i--)
            {
                cCel[i] = null;
                cCel.RemoveAt(i);
            }
            cCel = null;
        }
    }
}
