/*
 * Base node for transfer units, holding the per-day transfer counts and the working-time figures
 * that subclasses use in their calculations, such as AantalOverslagen.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.Utility;
using TorvoVo.nodes;

namespace TorvoVo.nodes
{
     [Serializable]
    public  class OverslagNode : ProdInstUnitNode {
        public int nrOverslagenPerDagLaden;
         public int nrOverslagenPerDagLozen;
                        public double AantalOverslagen;

                        public int AantalDagenPerJaar;
                        public int UrenPerDag;
                        /// <summary>
                        /// Hours are converted to seconds: 8 hours give 28800.
                        /// </summary>
                        public int SecondenPerDag { get { return UrenPerDag * 3600; } }
                        public int AantalWerkdagenPerJaar;
                        public int UrenPerWerkdag;
                        public int SecondenPerWerkdag { get { return UrenPerWerkdag * 3600; } }

                        /// <summary>
                        /// Reads MinuteOverslaan from data, which must be an OverslagUnitData or
                        /// the cast throws.
                        /// </summary>
                        public int getMinTijdOverslag
                        {
                            get
                            {
                                return ((OverslagUnitData)this.data).MinuteOverslaan;
                            }
                        }

         /// <summary>
         /// When the year has no more days than working days, the per-day count is scaled by their
         /// ratio and rounded: 200 days, 250 working days and 10 per day give 8. Math.Round rounds
         /// halves to even, so 2.5 becomes 2. Otherwise the count is returned unchanged.
         /// </summary>
         public int getAantalOverslagenPerDagLaden()
         {
             int aantalOverslagenPerDagLaden = 0;

             if (this.AantalDagenPerJaar <= this.AantalWerkdagenPerJaar)
             {
                 aantalOverslagenPerDagLaden = (int)Math.Round((double)this.AantalDagenPerJaar / (double)this.AantalWerkdagenPerJaar * nrOverslagenPerDagLaden);
             }
             else
                 aantalOverslagenPerDagLaden = nrOverslagenPerDagLaden;

             return aantalOverslagenPerDagLaden;
         }

         /// <summary>
         /// Applies the same scaling as the loading count, here to the unloading count.
         /// </summary>
         public int getAantalOverslagenPerDagLozen()
         {
             int aantalOverslagenPerDagLozen = 0;

             if (this.AantalDagenPerJaar <= this.AantalWerkdagenPerJaar)
             {
                 aantalOverslagenPerDagLozen = (int)Math.Round((double)this.AantalDagenPerJaar / (double)this.AantalWerkdagenPerJaar * this.nrOverslagenPerDagLozen);
             }
             else
                 aantalOverslagenPerDagLozen = this.nrOverslagenPerDagLozen;

             return aantalOverslagenPerDagLozen;
         }

       
     } //-- class
} //-- end ns
