/*
 * Gathers the constants of ParcelStorageConstant in two ways. Scalars come from GetConstant with
 * fallback defaults. Vector and matrix constants come from the MatrixConstants rows, which are
 * fetched once and passed to each GetMatrix call. Each call copies the values of the row with the
 * given name into the target array. The KZB fields and BOZB are assigned in the constructor, not
 * by initializers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoVo.DataModel
{
    public class ParcelStorageConstant : Constant
    {
        public float KZB_VB;
        public float KZB_BO;
        public float KZB_GD;
        public float KZB_AD;
        public float KZB_NAD;
        public float KZB_AL;
        public float KZB_NAL;
        public float BOZB;
        public float ZV_pkg;
        public float[] BO = new float[7];
        public float[] IBF = new float[6];
        
        public float[,] BS_FM = new float[11, 7];
        public float[,] BS_VB = new float[11, 7];
        public float[,] BS_TB = new float[11, 7];
        public float[,] BS_PO = new float[11, 7];

        #region Constructors/Destructors
        public ParcelStorageConstant()
        {
            List<MatrixConstants> lijstMatrixConst = (from column1 in DataProvider.ProteusEntities.MatrixConstants select column1).ToList<MatrixConstants>();
            BOZB = (float)Constant.GetConstant("BrandOppervlakZuurstofBeperking", 300f);
            // KZB_VB takes the BrandSnelheid constant, default 0.025, while the other KZB fields
            // take door and hatch constants further down.
            KZB_VB = (float)Constant.GetConstant("BrandSnelheid", 0.025f);
            GetMatrix("SGOC.BrandOppervlak", lijstMatrixConst, ref BO, 7, 0);
            // IBF has six slots but receives five values starting at index 1, so IBF[1] to IBF[5]
            // hold Value1 to Value5 and IBF[0] stays 0. BO receives seven values at 0 to 6.
            GetMatrix("SGOC.InitieleBrandFrequentie", lijstMatrixConst, ref IBF, 5, 1);
            GetMatrix("SGOC.FractieM", lijstMatrixConst, ref BS_FM, 7);
            GetMatrix("SGOC.VBlusWater", lijstMatrixConst, ref BS_VB, 7);
            GetMatrix("SGOC.TBlus", lijstMatrixConst, ref BS_TB, 7);
            GetMatrix("SGOC.POntwikkeling", lijstMatrixConst, ref BS_PO, 7);
            KZB_AD = (float)Constant.GetConstant("AutomatischeDeuren", 0.98f);
            KZB_AL = (float)Constant.GetConstant("AutomatischeLuiken", 0.98f);
            KZB_BO = (float)Constant.GetConstant("BuitenOpslag", 0f);
            KZB_GD = (float)Constant.GetConstant("GeenDeuren", 0f);
            KZB_NAD = (float)Constant.GetConstant("NietAutomatischeDeuren", 0.9f);
            KZB_NAL = (float)Constant.GetConstant("NietAutomatischeLuiken", 0f);
        }
        /// <summary>
        /// Copies Value1 to Value5 into para from startIndex on, plus Value6 and Value7 when
        /// columnCount exceeds 5. So startIndex plus 5, or plus 7, must not exceed the array
        /// length. Names match case-insensitively, and a later matching row overwrites an earlier
        /// one. No match leaves para unchanged, and a null Value throws InvalidOperationException.
        /// </summary>
        public void GetMatrix(string matrixName, List<MatrixConstants> constants, ref float[] para, int columnCount, int startIndex)
        {
            foreach (MatrixConstants matrixConst in constants)
            {
                if (matrixConst.Name.ToLower() == matrixName.ToLower())
                {
                    para[startIndex] = (float)matrixConst.Value1.Value;
                    para[1 + startIndex] = (float)matrixConst.Value2.Value;
                    para[2 + startIndex] = (float)matrixConst.Value3.Value; 
                    para[3 + startIndex] = (float)matrixConst.Value4.Value; 
                    para[4 + startIndex] = (float)matrixConst.Value5.Value;
                    if (columnCount > 5)
                    {
                        para[5 + startIndex] = (float)matrixConst.Value6.Value;
                        para[6 + startIndex] = (float)matrixConst.Value7.Value;
                    }
                }
            }
        }
        #endregion
    }
}
