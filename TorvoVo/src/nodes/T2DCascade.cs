/*
 * Simulates how a spilled oxygen-demanding load (BZV) spreads and decays on a two-dimensional grid
 * of cells, and estimates the water volume whose oxygen falls below the Bzv_conc_O2_lc50
 * threshold. The constructor picks the time step, cell size and grid size from the spill mass,
 * duration, flow speed, depth and dispersion, then fills plug with columns of T2DCel. Reken first
 * feeds the load into successive columns through IntroduceBZVInPlug, then repeats explicit steps
 * until no cell is below the threshold. In each step CalculateConcentration updates every interior
 * cell from its four neighbours, reading the oldIndex buffer and writing the newIndex buffer;
 * UpdateBorderCell then copies edge values and Nieuw2oud swaps the two buffers. The order used by
 * Mod2DCascade is construct, setOplosbaarheid, Reken, Free; after Free, plug is null and Reken
 * would throw.
 */
namespace TorvoVo.nodes
{
    using TorvoVo.DataModel;
    using TorvoVo.Utility;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class T2DCascade
    {
        /// <summary>
        /// Grid indexed as plug[x][y]: the outer list holds columns along the flow, the inner list
        /// holds cells across the width. The first and last entry in each direction are border
        /// cells that UpdateBorderCell overwrites.
        /// </summary>
        public List<List<T2DCel>> plug = new List<List<T2DCel>>();

        private byte typecascade;
        private List<TCel> cCel = new List<TCel>();

        /// <summary>
        /// Reaeration rate in 1/s, computed once in the constructor and passed to every
        /// T2DCel.Reaeratie call.
        /// </summary>
        public double reaeration_constantPerSecond;
        /// <summary>
        /// Time step in seconds. It is first set from the spill mass, may be replaced by the two
        /// Correct methods, and is then used for cell size, kX/kY and every iteration step.
        /// </summary>
        public double deltaT;
        /// <summary>
        /// Dimensionless dispersion factor per step (0.5 * D / l² * deltaT). It is passed to
        /// CalcDispersion, which limits its effect to 0.1.
        /// </summary>
        private double kX;
        private double kY;
        /// <summary>
        /// oldIndex and newIndex select one of the two value buffers in each cell. They are always
        /// 0 and 1 in some order, and Nieuw2oud swaps them after each main-loop step.
        /// </summary>
        private byte oldIndex = 0;
        private byte newIndex = 1;
        private int nrCellsX;

        private int nrCellsY;
        /// <summary>
        /// Theoretical volumes M * BZV / concentration, used in Reken as the cap and as the
        /// reference for the remark percentages.
        /// </summary>
        private double initialContaminatedVolume_5_0;
        private double initialContaminatedVolume_20_0;
        private double lengthCell;
        private double breadthCell;
        private double volumeCell;
        private double oplosbaarheidStof;

        /// <summary>
        /// Oxygen concentration (kg/m³) below which a cell counts as contaminated in every check in
        /// this class.
        /// </summary>
        public const double Bzv_conc_O2_lc50 = 0.0035;
        public const double conc_O2_5_5 = 0.005; // kg / m3: 5.0 mg/l
        public const double conc_O2_22_0 = 0.02; // kg / m3 Green book page 94: 20.0 mg/l
        public const double Bzv_conc_O2 = 0.007; //GenBlad p. 95
        public const double Bzv_conc_O2_verz = 0.009; //GenBlad p. 95
        public const double Bzv_D_O2_H2O = 2.0833333333333334e-09;//GenBlad p. 96
        public const double BZV_afbraakcoef = 0.25; //GenBlad p. 96
        public const double min_conc_o2 = 0.001; //GenBlad p. 96
        public const int nrcel_bzv_1r = 50;
        /// <summary>
        /// Simulated time in seconds. It is advanced by the introduction loop and the main loop,
        /// and read by the t1/t2/t3 timing and by RekenEndCondition.
        /// </summary>
        private double timeInSimulation;
        /// <summary>
        /// BZV mass added per introduction step, set by Reken through BzvSpillPerInterval before
        /// IntroduceBZVInPlug runs.
        /// </summary>
        private double dMlozdt;
        private const int maximumTimeInterval = 7200;
        /// <summary>
        /// Number of consecutive main-loop steps in which fewer cells were contaminated than the
        /// maximum so far; it is reset to 0 on any step that reaches the maximum.
        /// </summary>
        private int nrAfterDecreasingCelYes;
        private int nrCellsContaminated;
        int maximumNumberOfCellsContaminated;
        private int maximumNumberOfStepsAfterDecreasingCellYes = 20;
        /// <summary>
        /// t0 is never assigned here and stays 0. t1 is the time the affected breadth last reached
        /// a new maximum, t2 the time the contaminated count had been decreasing for more than 20
        /// steps, and t3 the end time. Together they form the trapezoid in Reken.
        /// </summary>
        private double t0;
        private double t1 = -1;
        private double t2 = -1;
        private double t3 = -1;
        /// <summary>
        /// Largest fraction of the interior width found contaminated during the run, with 1.0
        /// meaning every interior row. It is only ever raised.
        /// </summary>
        private double breadthPercentageAffected;
        private double maximumBreadthPercentageAffected;
        private double mass;
        private double bzvOfSpill;
        private double breadthWater;
        private double depthWater;
        private double speedFlow;
        private double spillDuration;
        private double correctionFactorBreadthPercentage = 1; // Correctiefactor op effectbreedte in verband met 100-meter celranden


        public T2DCascade(
          double spillMass,
          double spillDuration,
          double BZV,
          double breadthWater,
          double depthWater,
          double speedFlow,
          double dispersionX,
          double dispersionY,
          double deOplosbaarheidStof,
          int nrCellsX = 101,
          int nrCellsY = 10,
          int minTimeStep = 60)
        {
            this.nrCellsX = nrCellsX;
            this.nrCellsY = nrCellsY;
            // Starting time step by mass: up to 1 gives 100 s, up to 10 gives 200 s, anything
            // above gives 300 s. The step may still be replaced in Initialize2DIteration.
            if (spillMass <= 1)
            {
                deltaT = 100;
            }
            else if (spillMass <= 10)
            {
                this.deltaT = 200;
            }
            else if (spillMass <= 100)
            {
                deltaT = 300;
            }
            else
            {
                deltaT = 300;
            }

            mass = spillMass;
            bzvOfSpill = BZV;
            this.breadthWater = breadthWater;
            this.depthWater = depthWater;
            this.speedFlow = speedFlow;
            this.spillDuration = spillDuration;
            oplosbaarheidStof = deOplosbaarheidStof;
            // Example: M = 100 and BZV = 1 give 100 / 0.005 = 20000 m³ here and 100 / 0.02 = 5000
            // m³ on the next calculation.
            initialContaminatedVolume_5_0 = CalculateInitialContaminatedVolume(mass, BZV, conc_O2_5_5);
            CalculationLog.Add("Theoretical initialContaminatedVolume M * BZV / " + conc_O2_5_5 + " = " + initialContaminatedVolume_5_0);
            initialContaminatedVolume_20_0 = CalculateInitialContaminatedVolume(mass, BZV, conc_O2_22_0);
            CalculationLog.Add("Theoretical initialContaminatedVolume M * BZV / " + conc_O2_22_0 + " = " + initialContaminatedVolume_20_0);
            // typecascade still has its default 0 at this point, so a positive flow speed selects
            // the flow- and depth-based formula.
            this.reaeration_constantPerSecond = this.CalculateReaerationConstantPerSecond(speedFlow, depthWater);
            CalculationLog.Add("Initialize 2D iteration");
            // Replaces the nrCellsX, nrCellsY and deltaT set above with values derived from the
            // spill, so the grid size passed by the caller only matters to
            // CorrectDelta_ForSmallSpillsAndManyCells.
            Initialize2DIteration(breadthWater, depthWater, dispersionX, dispersionY);
        }

        public double CalculateInitialContaminatedVolume(double M, double BZV, double conc_o2_consumption)
        {
            return M * BZV / conc_o2_consumption;
        }

        public double CalculateInitialContaminatedVolume_5_5(double M, double BZV)
        {
            return M * BZV / conc_O2_5_5;
        }

        public double CalculateInitialContaminatedVolume_22_0(double M, double BZV)
        {
            return M * BZV / conc_O2_22_0;
        }

        private double CalculateReaerationConstantPerSecond(
          double u_stroom,
          double diepte)
        {
            double val1;
            double num1 = 9.37e-06;
            // Rate per day from speed and depth: 3.93 * sqrt(u) / d^1.5. Example: u = 1 m/s and d
            // = 1 m give 3.93/day, which is about 4.55e-5 per second after the division below.
            double num3 = 3.93 * Math.Sqrt(u_stroom) / (diepte * Math.Sqrt(diepte));
            double num4 = num3 / 86400.0;
            if (u_stroom > 0.0 && (this.typecascade == (byte)1 || this.typecascade == (byte)0))
                val1 = num4;
            else
                val1 = num1;
            // num1 is a floor, so the result is never below 9.37e-06 per second. Shallow, fast
            // water can exceed it; still water falls back to it.
            return Math.Max(val1, num1);
        }

        public void setOplosbaarheid(double deOplosbaarheidStof)
        {
            this.oplosbaarheidStof = deOplosbaarheidStof;
        }

        private double calculateMinimumVolumeCell(double massSpill, double oplosbaarheidStof)
        {
            // Exact-zero check only. A very small solubility passes and gives a very large volume.
            if (oplosbaarheidStof == 0.0)
                throw new Exception("T2DCascade.calculateMinimumVolume: Oplosbaarheid cannot be 0");
            return massSpill / oplosbaarheidStof;
        }

        private void Initialize2DIteration(
          double breadthWater,
          double depthWater,
          double dispersionX,
          double dispersionY)
        {
            typecascade = 0;
            // The returned volume is not stored. The call's effect here is to throw when the
            // solubility is zero, before any grid is built.
            calculateMinimumVolumeCell(mass, oplosbaarheidStof);
            double speedFlow = this.speedFlow;
            double num3 = this.spillDuration;
            // The spill-duration correction runs first, so a small spill can then be overridden by
            // the small-spill rule. That rule reads nrCellsX and nrCellsY as still set from the
            // constructor arguments (default 101 × 10 = 1010 cells), not the counts computed
            // below.
            CorrectDeltaT_ForSpillDuration();
            CorrectDelta_ForSmallSpillsAndManyCells();
            breadthCell = Math.Sqrt(this.deltaT * 0.5 * dispersionY / 0.2);
            lengthCell = Math.Sqrt(this.deltaT * 0.5 * dispersionX / 0.2);
            // Fraction of BZV degraded in one step at 0.25 per day. Example: deltaT = 300 s gives
            // 1 − exp(−0.25 × 300/86400), about 8.7e-4.
            double num5 = 1.0 - Math.Exp(-0.25 * (this.deltaT / 86400.0));
            double speedFlow1 = this.speedFlow;
            double num6 = this.depthWater;
            double num7 = CalculateReaerationConstantPerSecond(speedFlow1, num6);
            double num8 = 0.001999999999999999 * Math.Exp(-1.0 * num7 * this.deltaT);
            // num9 is a concentration per unit of degradation fraction. Dividing the total load
            // BZV × mass by it gives the volume num10; one percent of that becomes the volume of
            // one cell.
            double num9 = (Bzv_conc_O2_lc50 + num8) / num5;
            double num10 = bzvOfSpill * this.mass / num9;
            double num11 = num10 * 0.01;
            // Cells are made square in plan with side sqrt(cellVolume / depth). Example: num11 =
            // 5000 m³ at depth 2 m gives a 50 m side.
            lengthCell = breadthCell = Math.Sqrt(num11 / this.depthWater);
            // The row count is the water breadth divided by the cell side, rounded. Example: 120 m
            // / 50 m gives 2 rows, and the breadth is re-divided to 60 m each. A result of 0 is
            // raised to 1 row spanning the whole breadth.
            nrCellsY = Convert.ToInt32(Math.Round(breadthWater / breadthCell));
            if (nrCellsY == 0)
            {
                nrCellsY = 1;
                breadthCell = breadthWater;
            }
            breadthCell = breadthWater / nrCellsY;
            // Adds the two border rows that UpdateBorderCell fills.
            nrCellsY += 2;
            // Small spills use a fixed 5 or 10 rows without changing breadthCell. nrCellsY / 5 and
            // nrCellsY / 10 are integer divisions, so for example 12 / 10 multiplies the factor by
            // 1.
            if (this.mass <= 1.0)
            {
                correctionFactorBreadthPercentage *= nrCellsY / 5;
                nrCellsY = 5;
            }
            else if (this.mass <= 1000.0)
            {
                correctionFactorBreadthPercentage *= nrCellsY / 10;
                nrCellsY = 10;
            }
            // The columns are sized to cover the stretch of water passing the spill point during
            // the spill, in cell lengths. With no flow, the count of time steps is used instead.
            double distanceWithoutMixing = speedFlow * num3;
            double num12 = 0.0;
            if (distanceWithoutMixing == 0.0)
                num12 = num3 / this.deltaT;
            else
                num12 = distanceWithoutMixing / lengthCell;
            // Three times that span plus two border columns, with at least 102 columns. Example:
            // 0.5 m/s × 3600 s = 1800 m over 50 m cells gives 36, so 3 × 36 + 2 = 110.
            nrCellsX = Math.Max(3 * (int) Math.Round(num12) + 2, 102);
            // Only when deltaT is below 10 s: the column count is limited to three times the
            // number of steps in the spill.
            if (nrCellsX > num3 / this.deltaT && this.deltaT < 10.0)
                nrCellsX = Convert.ToInt32(Math.Round(3.0 * (num3 / this.deltaT)));

            volumeCell = lengthCell * breadthCell * depthWater;
            // kX and kY are computed after the final cell size is known and are also handed to
            // each T2DCel as its dispersion arguments.
            kX = CalculateKx(dispersionX, lengthCell, this.deltaT);
            kY = CalculateKy(dispersionY, breadthCell, this.deltaT);
            InitializeCellsInPlug(lengthCell, breadthCell, depthWater, kX, kY);
        }

        private void CorrectDeltaT_ForSpillDuration()
        {
            if (this.spillDuration >= 518400.0)
            {
                this.deltaT = 24.0 * 3600.0;
            }
            else if (this.spillDuration > 86400.0)
            {
                this.deltaT = 12.0 * 3600.0; // verdubbeling ten opzichte van 3D-TZV; 3D nrsteps = 720 
            }
            else if (this.spillDuration > 20000.0)
            {
                this.deltaT = 10000.0;
            }
            else if (this.spillDuration > 5000.0)
            {
                this.deltaT = 1000.0;
            }
        }
        
        private void CorrectDelta_ForSmallSpillsAndManyCells()
        {
            if (mass < 1000 && nrCellsX * nrCellsY > 10000)
            {
                this.deltaT = 24.0 * 3600.0; // 1 day                
            }
            else if (mass < 1000 && spillDuration > 6 * 24 * 3600.0) // 6 days
            {
                this.deltaT = 2 * 24.0 * 3600.0; // 2 days; verdubbeling ten opzichte van 3D-TZV; 3D nrsteps = 6
            }
        }

        public double CalculateKx(double disp_x, double l_cel, double deltaT)
        {
            // Example: D = 1 m²/s, l = 50 m and deltaT = 300 s give 0.5 × 1/2500 × 300 = 0.06,
            // under the 0.1 limit applied in CalcDispersion.
            double val = 0.5 * disp_x / (l_cel * l_cel) * deltaT;
            CalculationLog.Add("kX = 0.5 * disp_x / (l_cel * l_cel) * deltaT = " + val);
            return val;
        }

        public double CalculateKy(double disp_y, double b_cel, double deltaT)
        {
            double val = 0.5 * disp_y / (b_cel * b_cel) * deltaT;
            CalculationLog.Add("kY = 0.5 * disp_y / (b_cel * b_cel) * deltaT = " + val);
            return val;
        }
        private void InitializeCellsInPlug(
          double lengthCell,
          double breadthCell,
          double depthCell,
          double dispersionX,
          double dispersionY)
        {
            // Builds nrCellsX columns of nrCellsY identical cells, so every inner list has the
            // same length. UpdateBorderCell relies on this when it uses plug[0].Count for all
            // columns.
            for (int index1 = 0; index1 < nrCellsX; ++index1)
            {
                List<T2DCel> t2DcelList = new List<T2DCel>();
                for (int index2 = 0; index2 < nrCellsY; ++index2)
                {
                    T2DCel t2Dcel = new T2DCel(lengthCell, breadthCell, depthCell, dispersionX, dispersionY);
                    t2DcelList.Add(t2Dcel);
                }
                plug.Add(t2DcelList);
            }
        }

        public void Free()
        {
            plug.Clear();
            // After this, plug is null and any further call that touches plug throws.
            plug = (List<List<T2DCel>>)null;
        }



        public void Reken(
          DataModel.QMFT QMFTin,
          double M,
          double T,
          double spillBZV,
          double ustroom,
          ref double Veffectmax,
          double bwater,
          ref string remarkText)
        {
            CalculationLog.Add("Starting method Reken");
            // With no cells the method returns before setting Veffectmax, so the caller keeps
            // whatever value it passed in.
            if (plug.Count == 0)
            {
                CalculationLog.Add("End method Reken. No cells in the plug.");
                return;
            }

            // Counters are reset per call, but breadthPercentageAffected, t1 and t2 are fields
            // that are not reset here.
            timeInSimulation = 0.0;
            maximumNumberOfCellsContaminated = 0;
            nrCellsContaminated = 0;
            nrAfterDecreasingCelYes = 0;
            // Prepare for iteration
            // Calculating dMlozdt (the amount of BZV to be spilled per time step. 
            // In the iteration below this concentration is added to the middle cells)
            dMlozdt = BzvSpillPerInterval(M, T, spillBZV, deltaT);
            int index_t = 0;
            int celno = 0;
            bool flag1 = false;
            bool flag2 = false;
            CalculationLog.LogMethodName(String.Format(">>>> method Reken: introduce BZV"));

            // If the spill takes longer than 1 time step (deltaT), the spill is introduced over a number of cells in the plug.
            IntroduceBZVInPlug(T, ref index_t, ref nrCellsContaminated, ref celno);
            // Includes cells counted during introduction, so the decrease test below compares
            // against that peak too.
            maximumNumberOfCellsContaminated = Math.Max(nrCellsContaminated, maximumNumberOfCellsContaminated);
            int iterationCounter = 0;
            // The progress window starts at 10 steps and grows by 10 steps each time the simulated
            // time reaches it. Example: deltaT = 300 gives a 3000 s window, which becomes 6000 s
            // at t = 3000, so the bar drops back to 50%.
            int numberOfHoursProcessed = (int) (10 * deltaT);
            int progressPercentage = -1;
            // Runs until a full pass finds no cell below the oxygen threshold. There is no step
            // limit in this loop.
            while (nrCellsContaminated > 0)
            {
                iterationCounter++;
                // Counts are per pass: CalculateConcentration increments both counts from zero.
                nrCellsContaminated = celno = 0;
                CalculateConcentration(index_t, timeInSimulation, kX, kY, ref nrCellsContaminated, ref celno, deltaT);
                // Records the time of the latest breadth maximum. CalculateConcentration may
                // already have raised breadthPercentageAffected and set t1 in the same pass, in
                // which case this test is false.
                if (breadthPercentageAffected > maximumBreadthPercentageAffected)
                {
                    t1 = timeInSimulation;
                    flag1 = true;
                    maximumBreadthPercentageAffected = breadthPercentageAffected;
                }

                maximumNumberOfCellsContaminated = Math.Max(nrCellsContaminated, maximumNumberOfCellsContaminated);
                // t2 is set only once, only after a breadth maximum has been seen (flag1), and
                // only after more than 20 consecutive decreasing steps. Example: the step after
                // the 21st decrease in a row sets t2.
                if (nrCellsContaminated < maximumNumberOfCellsContaminated)
                {
                    nrAfterDecreasingCelYes++;
                    if (flag1 && !flag2 && nrAfterDecreasingCelYes > maximumNumberOfStepsAfterDecreasingCellYes)
                    {
                        t2 = timeInSimulation;
                        flag2 = true;
                    }
                }
                else
                    nrAfterDecreasingCelYes = 0;
                // Borders must be copied into the new buffer before the swap, so the next pass
                // reads neighbour values at the edges from the old buffer.
                UpdateBorderCell(newIndex);
                Nieuw2oud(ref oldIndex, ref newIndex);
                timeInSimulation += deltaT;
                if (timeInSimulation >= numberOfHoursProcessed)
                {
                    numberOfHoursProcessed += (int) (10 * deltaT);
                }


                progressPercentage = (int)((timeInSimulation / numberOfHoursProcessed) * 100);
                Calculation.Worker.ReportProgress(-1, new CustomProgress(
                    $"{Calculation.GetNodeNameById(QMFTin.riskUnitID)}, TZV\n" +
                    $"{ScenarioHelper.GetScenarioByNumber(int.Parse(QMFTin.scenarioID))}\n" +
                    $"{QMFTin.Stof.Naam}\n" +
                    $" t = {timeInSimulation}\n" +
                    $"In iteration step: {iterationCounter}\n" +
                    $"(might take some time...)"
                    , progressPercentage));
                ++index_t;
            }

            // If the 20-step decrease never happened, t2 equals t3 and the final ramp-down term is
            // zero.
            t3 = timeInSimulation;
            if (t2 < 0.0)
                t2 = timeInSimulation;
            CalculationLog.Add("Breadth percantage effected after correction = " + breadthPercentageAffected);
            if (typecascade == 0 || typecascade == 1)
            {
                Veffectmax = maximumNumberOfCellsContaminated * volumeCell;
                // Trapezoid of affected flow: a ramp up to t1, a plateau to t2 and a ramp down to
                // t3, each multiplied by the affected cross-section times the speed. Example: 0.5
                // × 20 m × 2 m × 0.5 m/s = 10 m³/s with t1 = 3000, t2 = 9000 and t3 = 12000 gives
                // 15000 + 60000 + 15000 = 90000 m³.
                double num10 = 0.5 * breadthPercentageAffected * breadthWater * depthWater * (t1 - t0) * speedFlow;
                double num11 = breadthPercentageAffected * breadthWater * depthWater * (t2 - t1) * speedFlow;
                double num12 = 0.5 * breadthPercentageAffected * breadthWater * depthWater * (t3 - t2) * speedFlow;
                Veffectmax = num10 + num11 + num12;
                CalculationLog.LogMethodName(String.Format("Rivieren, kanalen, sloten:  = " + Veffectmax));

                CalculationLog.LogMethodName(
                    String.Format("Rivieren, kanalen, sloten: Theoretical maximum Volume based upn 5.5 mg/l O2 consumption = " + initialContaminatedVolume_5_0));
                // With zero flow speed the trapezoid is zero, so the volume falls back to the peak
                // cell count times the cell volume.
                if (Veffectmax == 0.0 && maximumNumberOfCellsContaminated > 0)
                {
                    CalculationLog.LogMethodName(
                        String.Format("Rivieren, kanalen, sloten: Volume movement equals to 0, contaminated volume determined by number of contaminated cells"));
                    Veffectmax = maximumNumberOfCellsContaminated * volumeCell;
                }
                // The result is capped at M × BZV / 0.02, the smaller of the two theoretical
                // volumes.
                if (Veffectmax > initialContaminatedVolume_20_0)
                {
                    Veffectmax = initialContaminatedVolume_20_0;
                    CalculationLog.LogMethodName(
                        String.Format("Rivieren, kanalen, sloten: effect maximised on theoretical maximum  volume"));
                }
                CalculationLog.LogMethodName(
                    String.Format("Rivieren, kanalen, sloten: Resulting contaminated volume = " + Veffectmax));
            }
            else
            {
                // Half-disc area built from the peak cell count times the cell length as radius.
                // This branch is taken when typecascade is neither 0 nor 1.
                Veffectmax = Math.PI / 2.0 * Math.Pow((double) maximumNumberOfCellsContaminated * lengthCell, 2.0);
                CalculationLog.LogMethodName(String.Format("Meren: Resulting contaminated volume = " + Veffectmax));
            }

            // Percentages use double division, so zero theoretical volumes give NaN or infinity in
            // the text rather than an exception.
            remarkText += "VeffectTheoretischMax 5.0 mg/l = " + string.Format("{0:0.0}", initialContaminatedVolume_5_0) + " ";
            remarkText += "(" + string.Format("{0:0.0}", Veffectmax / initialContaminatedVolume_5_0 * 100) + "%)|";

            remarkText += "VeffectTheoretischMax 20.0 mg/l = " + string.Format("{0:0.0}", initialContaminatedVolume_20_0) + " ";
            remarkText += "(" + string.Format("{0:0.0}", Veffectmax / initialContaminatedVolume_20_0 * 100) + "%)|";
        }

        /// <summary>
        /// Reken passes its nrCellsContaminated field as celYes, so writes to celYes and the field
        /// share the same variable.
        /// </summary>
        private void IntroduceBZVInPlug(double T, ref int index_t, ref int celYes, ref int celno)
        {
            double tempDeltaT = deltaT;
            // The first input column is one third of the way along the grid. Example: 110 columns
            // gives round(109/3) = 36.
            int plugIndexFromOrigin =
                Convert.ToInt32(
                    Math.Round((double) (nrCellsX - 1) / 3)); // Van z'n originele nummer 2/3 naar de punt lopen
            // Runs at least once, even for T = 0, and once per deltaT up to and including T.
            // Example: T = 900 and deltaT = 300 give steps at 0, 300, 600 and 900, so four columns
            // receive load.
            while (timeInSimulation <= Math.Max(T, 0.0))
            {
                List<T2DCel> t2DcelList = null;
                try
                {
                    // If the spill needs more columns than exist, ElementAt throws; the exception
                    // is logged and rethrown to the caller.
                    t2DcelList = plug.ElementAt<List<T2DCel>>(plugIndexFromOrigin);
                }
                catch (Exception ex)
                {
                    CalculationLog.Add("!!!!!!! Exception in IntroduceBZVInPlug: " + ex.ToString());
                    throw;
                }

                // The load goes into rows 1 and 0 of the current column, that is, the first
                // interior row and the border row next to it.
                t2DcelList.ElementAt<T2DCel>(1).Input_bzv(tempDeltaT, dMlozdt, volumeCell, oldIndex, newIndex);

                T2DCel t2Dcel = t2DcelList.ElementAt<T2DCel>(0);
                t2Dcel.Input_bzv(tempDeltaT, dMlozdt, volumeCell, oldIndex, newIndex);
                nrCellsContaminated = celno = 0;
                CalculateConcentration(index_t, timeInSimulation, kX, kY, ref nrCellsContaminated, ref celno,
                    tempDeltaT);
                timeInSimulation += tempDeltaT;
                ++index_t;
                // After CalculateConcentration has counted the interior, row 0 of the input column
                // is checked separately and added to celYes or celno.
                if (t2Dcel.GetO2ConcAt(newIndex) < Bzv_conc_O2_lc50)
                    ++celYes;
                else
                    ++celno;
                maximumNumberOfCellsContaminated = Math.Max(nrCellsContaminated, maximumNumberOfCellsContaminated);
                // Moves to the next column, so each step's load lands one cell further downstream.
                ++plugIndexFromOrigin;

                // Percentage of spill time elapsed; it can exceed 100 on the last step because the
                // loop condition includes T itself.
                var progressPercentage = (int) ((timeInSimulation / T) * 100);
                Calculation.Worker.ReportProgress(-1,
                    new CustomProgress(
                        $"Introducing spill TZV.\n\n spill duration = {T}\n time in simulation = {timeInSimulation}",
                        progressPercentage));
            }
        }


        /// <summary>
        /// Applies one explicit step to the interior cells (columns 1..nrCellsX−2), adding to
        /// celYes for each cell below the oxygen threshold and to celno otherwise. It also raises
        /// breadthPercentageAffected and sets t1 on a new maximum.
        /// </summary>
        public void CalculateConcentration(
          int index_t,
          double t,
          double kXaxis,
          double kYaxis,
          ref int celYes,
          ref int celno,
          double localDeltaT)
        {
            double effect_breadth_increment = 0.0;
            // val1 tracks the deepest contaminated row found so far in this call, starting at 5.
            // Rows are scanned only up to val1 + 2, so the band widens only as contamination
            // spreads.
            int val1 = 5;
            for (int index1 = 1; index1 < nrCellsX - 1; ++index1)
            {
                List<T2DCel> tcels = plug.ElementAt<List<T2DCel>>(index1 - 1);
                List<T2DCel> t2DcelList1 = plug.ElementAt<List<T2DCel>>(index1);
                List<T2DCel> tNextXCells = plug.ElementAt<List<T2DCel>>(index1 + 1);
                // Example: nrCellsY = 10 gives a limit of min(9, 8) = 8, so rows 1..7. If row 7 is
                // contaminated, val1 becomes 7 and later columns scan rows 1..8.
                for (int index2 = 1; index2 < Math.Min(nrCellsY - 1, val1 + 3); ++index2)
                {
                    T2DCel tPreviousXCell = tcels.ElementAt<T2DCel>(index2);
                    T2DCel tPreviousYCell = t2DcelList1.ElementAt<T2DCel>(index2 - 1);
                    T2DCel tCurrentCell = t2DcelList1.ElementAt<T2DCel>(index2);
                    T2DCel tNextYCell = t2DcelList1.ElementAt<T2DCel>(index2 + 1);
                    T2DCel tNextXCell = tNextXCells.ElementAt<T2DCel>(index2);
                    CalculateNewBZVForCurrentCell(tPreviousXCell, tPreviousYCell, tCurrentCell, tNextXCell,
                        tNextYCell, localDeltaT);
                    // BZV is updated before oxygen for each cell, and both read their neighbours
                    // from the old buffer, so the order of cells does not change the result.
                    CalculateNewO2ForCurrentCell(tPreviousXCell, tPreviousYCell, tCurrentCell, tNextXCell,
                        tNextYCell, localDeltaT, t);
                    if (tCurrentCell.GetO2ConcAt(newIndex) < Bzv_conc_O2_lc50)
                    {
                        ++celYes;
                        if (index2 > val1)
                            val1 = index2;
                        // Breadth fraction is the row index over the interior row count. Example:
                        // row 4 of nrCellsY = 10 gives 4/8 = 0.5.
                        effect_breadth_increment =
                            Convert.ToDouble((float) index2 / ((float) nrCellsY - 2.0));
                        if (effect_breadth_increment > breadthPercentageAffected)
                            t1 = timeInSimulation;
                        breadthPercentageAffected =
                            Math.Max(breadthPercentageAffected, effect_breadth_increment);
                    }
                    else
                        ++celno;
                }
            }
        }
        
        private void CalculateNewO2ForCurrentCell(
            T2DCel previousXCell,
            T2DCel previousYCell,
            T2DCel currentCell,
            T2DCel nextXCell,
            T2DCel nextYCell, double localDeltaT, double timeInSimulation)
        {
            double concZuurstofInCf = currentCell.GetO2ConcAt(oldIndex);
            double deltaCWP = CalcDispersion(previousXCell.GetO2ConcAt(oldIndex), concZuurstofInCf, kX);
            double deltaCWN = CalcDispersion(nextXCell.GetO2ConcAt(oldIndex), concZuurstofInCf, kX);
            double deltaCNP = CalcDispersion(previousYCell.GetO2ConcAt(oldIndex), concZuurstofInCf, kY);
            double deltaCNN = CalcDispersion(nextYCell.GetO2ConcAt(oldIndex), concZuurstofInCf, kY);
            double deltaC_3 = currentCell.Afbraak_bzv(localDeltaT, oldIndex, newIndex);
            double deltaC_4 = currentCell.Reaeratie(
                reaeration_constantPerSecond, 
                timeInSimulation,
                localDeltaT,
                oldIndex, 
                newIndex);
            // New oxygen is the old value plus dispersion from the four neighbours, minus the
            // cell's Afbraak_bzv result, plus its Reaeratie result.
            double val = concZuurstofInCf + deltaCWP + deltaCWN + deltaCNP + deltaCNN - deltaC_3 + deltaC_4;
            // Clamped between the minimum (0.001) and the saturation value (0.009), so oxygen
            // never goes negative or above saturation.
            double num4 = Math.Min(Math.Max(val, min_conc_o2), Bzv_conc_O2_verz);
            currentCell.SetO2ConcAt(newIndex, num4);
        }


        private void CalculateNewBZVForCurrentCell(
          T2DCel previousXCell,
          T2DCel previousYCell,
          T2DCel currentCell,
          T2DCel nextXCell,
          T2DCel nextYCell,
          double localDeltaT)
        {
            double concZuurstofInCf = currentCell.GetBzvConcAt(oldIndex);
            double deltaC_1 = currentCell.Afbraak_bzv(localDeltaT, oldIndex, newIndex);
            // Decay is applied first, and dispersion is then computed against the decayed value of
            // this cell.
            double num = concZuurstofInCf - deltaC_1;
            double deltaCWP = CalcDispersion(previousXCell.GetBzvConcAt(oldIndex), num, kX);
            double deltaCWN = CalcDispersion(nextXCell.GetBzvConcAt(oldIndex), num, kX);
            double deltaCNP = CalcDispersion(previousYCell.GetBzvConcAt(oldIndex), num, kY);
            double deltaCNN = CalcDispersion(nextYCell.GetBzvConcAt(oldIndex), num, kY);
            double val = num + deltaCWP + deltaCWN + deltaCNP + deltaCNN;
            // Clamped at zero, so net outflow cannot produce a negative BZV.
            double num5 = Math.Max(val, 0.0);
            currentCell.SetBzvConcAt(newIndex, num5);
        }

        /// <summary>
        /// Exchange from one neighbour, fromCellVal minus toCellVal, times the dispersion factor.
        /// The check limits the factor to 0.1, so for positive dn the result is deltaC × min(dn,
        /// 0.1). Example: deltaC = 0.004 and dn = 0.5 give 0.0004 instead of 0.002.
        /// </summary>
        private static double CalcDispersion(double fromCellVal, double toCellVal, double dn)
        {
            double deltaC = fromCellVal - toCellVal;
            double valueSpread = deltaC * dn;
            if (Math.Abs(valueSpread) > Math.Abs(deltaC) / 10.0)
            {
                valueSpread = deltaC / 10.0;
            }
            return valueSpread;
        }


        /// <summary>
        /// Zero-gradient edges: for interior columns, rows 0 and last copy rows 1 and last−1; then
        /// for interior rows, columns 0 and last copy columns 1 and last−1. The four corner cells
        /// are not written.
        /// </summary>
        private void UpdateBorderCell(byte idx)
        {
            int index = plug[0].Count - 1;
            int val2 = plug[0].Count - 2;
            for (int index1 = 1; index1 < plug.Count - 1; ++index1)
            {
                List<T2DCel> t2DcelList = plug[index1];
                t2DcelList[0].SetBzvConcAt(idx, t2DcelList[1].GetBzvConcAt(idx));
                t2DcelList[0].SetO2ConcAt(idx, t2DcelList[1].GetO2ConcAt(idx));
                t2DcelList[index].SetBzvConcAt(idx, t2DcelList[val2].GetBzvConcAt(idx));
                t2DcelList[index].SetO2ConcAt(idx, t2DcelList[val2].GetO2ConcAt(idx));
            }

            List<T2DCel> t2DcelList1 = plug[0];
            List<T2DCel> t2DcelList2 = plug[1];
            List<T2DCel> t2DcelList3 = plug[plug.Count - 1];
            List<T2DCel> t2DcelList4 = plug[plug.Count - 2];
            for (int index1 = 1; index1 < t2DcelList1.Count - 1; ++index1)
            {
                t2DcelList1[index1].SetBzvConcAt(idx, t2DcelList2[index1].GetBzvConcAt(idx));
                t2DcelList1[index1].SetO2ConcAt(idx, t2DcelList2[index1].GetO2ConcAt(idx));
                t2DcelList3[index1].SetBzvConcAt(idx, t2DcelList4[index1].GetBzvConcAt(idx));
                t2DcelList3[index1].SetO2ConcAt(idx, t2DcelList4[index1].GetO2ConcAt(idx));
            }
        }

        /// <summary>
        /// Example: old 0 and new 1 become old 1 and new 0; both values always stay 0 or 1.
        /// </summary>
        private void Nieuw2oud(ref byte oud, ref byte nieuw)
        {
            oud = nieuw;
            nieuw = Convert.ToByte(1 - oud);
        }

        /// <summary>
        /// True when any of these holds: time has reached the configured end (five times longer for
        /// spills over seven days), nothing was ever contaminated after more than 40 steps, or the
        /// count has decreased for more than 20 steps.
        /// </summary>
        public bool RekenEndCondition(int stepInIteration, double Tspill)
        {
            int nrCellsInWidthEffect = 40;
            int numberOfSecondForSimulation = Constant.endOfTZVSimulationInSeconds;
            if (Tspill > Constant.secondsperday * 7)
                numberOfSecondForSimulation = numberOfSecondForSimulation * 5;
            
            return timeInSimulation >= numberOfSecondForSimulation ||
                   maximumNumberOfCellsContaminated == 0 && stepInIteration > nrCellsInWidthEffect ||
                   nrAfterDecreasingCelYes > maximumNumberOfStepsAfterDecreasingCellYes;
        }

        public double BzvSpillPerInterval(
          double M,
          double T,
          double spillBZV,
          double theDeltaT)
        {
            double num1 = M * spillBZV;
            // Number of intervals, at least 1, so a spill shorter than one step is added all at
            // once. Example: M × BZV = 2000 with T = 3600 and deltaT = 300 gives 2000 / 12 ≈ 166.7
            // per interval.
            double num2 = Math.Max(T / theDeltaT, 1.0);
            return num1 / num2;
        }


        /// <summary>
        /// These four methods print one line per column of the chosen buffer to the console and the
        /// calculation log.
        /// </summary>
        public void DisplayNewBZV(List<List<T2DCel>> list)
        {
            foreach (List<T2DCel> t2DcelList in list)
            {
                string temp = string.Join(" ", t2DcelList
                    .ConvertAll<string>(v => v.GetFormatedBzvAt(newIndex)).ToArray());
                Console.WriteLine(temp);
                CalculationLog.Add(temp);
            }
        }

        public void DisplayNewO2(List<List<T2DCel>> list)
        {
            foreach (List<T2DCel> t2DcelList in list)
            {
                string temp = string.Join(" ", t2DcelList
                            .ConvertAll<string>(v => v.GetFormatedO2At(newIndex)).ToArray());
                Console.WriteLine(temp);
                CalculationLog.Add(temp);
            }
        }

        public void DisplayOldBZV(List<List<T2DCel>> list)
        {
            foreach (List<T2DCel> t2DcelList in list)
            {
                string temp = string.Join(" ", t2DcelList
                    .ConvertAll<string>(v => v.GetFormatedBzvAt(oldIndex)).ToArray());
                Console.WriteLine(temp);
                CalculationLog.Add(temp);
            }
        }

        public void DisplayOldO2(List<List<T2DCel>> list)
        {
            foreach (List<T2DCel> t2DcelList in list)
            {
                string temp = string.Join(" ", t2DcelList
                    .ConvertAll<string>(v => v.GetFormatedO2At(oldIndex)).ToArray());
                Console.WriteLine(temp);
                CalculationLog.Add(temp);
            }
        }

        //    c----------------------------------------------------------------------c
        //   --------------------------Formule 3.1.12.11----------------------
        //     Dat is kortste tijd van [1/4 t/m 1/2] Kx of Ky

        private double BerekenTijdstap_1r(double disp_r, double dr_cel)
        {
            // Example: dr = 100 m and D = 1 m²/s give 0.4 × 10000 / π ≈ 1273 s, under the 7200 s
            // cap.
            return Math.Min(0.4 * dr_cel * dr_cel / (disp_r * Math.PI), (double) maximumTimeInterval);
        }

        /// <summary>
        /// Static, so it is read once when the class is first used; it is the lower bound for
        /// lengthCell in BerekenVcel_1r.
        /// </summary>
        private static int mincelribbe = (int) Constant.GetConstant("mincelribbe", 5);

        private void BerekenVcel_1r(double d, double mbzv)
        {
            // Volume in which this load brings oxygen down by Bzv_conc_O2. Example: mbzv = 700
            // gives 100000 m³.
            double num = mbzv / Bzv_conc_O2;
            lengthCell = Math.Max(Math.Sqrt(num / (Math.PI / 2.0 * d)) / 50.0,
                (double) mincelribbe); // BZV/0.007=Veff, oftewel de te beïnvloeden paaloppervlak. PI/2*d is niet geheel duidelijk, maar lijkt erop dat vanuit een compacte cel 90% naar links en 90% naar rechts gesproeid wordt, zodat dat wel gehaald wordt. Met de wortel wordt dat tot een radius en dan eindelijk ook in meters, delen door nrcel_bzv_1r is de afloop in 5% stappen
            // Continuing the example at depth 2 m: sqrt(100000/π)/50 ≈ 3.6, raised to the minimum
            // of 5, gives π/2 × 25 × 2 ≈ 78.5 m³.
            volumeCell = Math.PI / 2.0 * lengthCell * lengthCell * d;
            CalculationLog.Add("1R Volume cel meren, eerste schatting: " + volumeCell);
        }



        //    c----------------------------------------------------------------------c
        // (2-D)   rekentijdstap=min(0.5 lcel²/Dx)

        public double CalculateDeltaT_2D(double disp_x, double l_cel)
        {
            // hier was delta t eerst 1800 en is in 2012-06-26 vervangen door maximumTimeInterval
            double val = Math.Min(0.5 * (l_cel * l_cel) / disp_x, (double) maximumTimeInterval);
            // The result always lies between 3600 and 7200 s. Example: l = 100 m and D = 1 m²/s
            // give 5000 s; D = 10 m²/s would give 500 s, which is raised to 3600.
            return Math.Max(3600.0, val);
        }

        /// <summary>
        /// Writes each cell's column index into the new BZV buffer and its row index into the old
        /// one, then sets every border cell to −99 in both buffers, so the Display methods show the
        /// grid layout.
        /// </summary>
        public void InsertsuccesionNumbersInPlug()
        {
            for (int index1 = 0; index1 < plug.Count; ++index1)
            {
                List<T2DCel> t2DcelList1 = plug.ElementAt<List<T2DCel>>(index1);
                for (int index2 = 0; index2 < t2DcelList1.Count; ++index2)
                {
                    T2DCel t2Dcel = t2DcelList1.ElementAt<T2DCel>(index2);
                    t2Dcel.SetBzvConcAt(newIndex, (double)index1);
                    t2Dcel.SetBzvConcAt(oldIndex, (double)index2);
                }
            }

            List<T2DCel> t2DcelList2 = plug.ElementAt<List<T2DCel>>(0);
            for (int index = 0; index < t2DcelList2.Count; ++index)
            {
                T2DCel t2Dcel = t2DcelList2.ElementAt<T2DCel>(index);
                t2Dcel.SetBzvConcAt(newIndex, -99.0);
                t2Dcel.SetBzvConcAt(oldIndex, -99.0);
            }

            List<T2DCel> t2DcelList3 = plug.ElementAt<List<T2DCel>>(plug.Count - 1);
            for (int index = 0; index < t2DcelList3.Count; ++index)
            {
                T2DCel t2Dcel = t2DcelList3.ElementAt<T2DCel>(index);
                t2Dcel.SetBzvConcAt(newIndex, -99.0);
                t2Dcel.SetBzvConcAt(oldIndex, -99.0);
            }

            for (int index = 0; index < plug.Count; ++index)
            {
                List<T2DCel> t2DcelList1 = plug.ElementAt<List<T2DCel>>(index);
                T2DCel t2Dcel1 = t2DcelList1.ElementAt<T2DCel>(0);
                t2Dcel1.SetBzvConcAt(newIndex, -99.0);
                t2Dcel1.SetBzvConcAt(oldIndex, -99.0);
                T2DCel t2Dcel2 = t2DcelList1.ElementAt<T2DCel>(t2DcelList1.Count - 1);
                t2Dcel2.SetBzvConcAt(newIndex, -99.0);
                t2Dcel2.SetBzvConcAt(oldIndex, -99.0);
            }
        }

        //   -------------Calculating kr-factor in Formula 3.1.12.10;
        //   (kr,i = Dr/(drcel,i)2 x [(jclusters+1) / (0.5+jclusters)]) * rekentijdstap
        //       met: jclusters = (icel-1)
        //       met: Dr = diffusie coefficient in de r-richtiung

        public double BerekenKr(int icel, double disp_r, double dr_cel)
        {
            // icel is shifted by one before the formula. (icel + 1) is an int but 0.5 + icel is a
            // double, so the division is in floating point. Example: icel = 0 becomes 1, giving a
            // factor 2/1.5 ≈ 1.33 times D/dr² times the class's deltaT.
            ++icel;
            return disp_r / (dr_cel * dr_cel) * ((icel + 1) / (0.5 + icel)) * deltaT;
        }
    }
}
