/*
 * Holds protected members for tests that derive from it: a shared float tolerance and a database
 * set-up step.
 */
using NUnit.Framework;
using System.Configuration;
using System.Data.Entity;
using System.Data.SqlServerCe;
using TorvoVo.Utility;

namespace TorvoVo.test
{
    /// <summary>
    /// ProteusSystem的单元测试代码
    /// 1. NUnit的测试方法属性用NUnit.Framework.Test
    /// </summary>
    public class NUnitTest
    {
        #region 参数

        /// <summary>
        /// 浮点数运算允许的最大误差
        /// </summary>
        protected static double floatTolerance = 0.0000001;

        #endregion

        #region 初始化

        /// <summary>
        /// 初始化Database以及DataProvider中的变量
        /// </summary>
        protected void InitDB()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["ProteusEntities"].ToString();
            // Builds the context from the ProteusEntities connection string in the test
            // configuration and stores it in the static DataProvider.ProteusEntities, so every
            // later test shares it. A missing entry makes the ToString call throw.
            DataProvider.ProteusEntities = new ProteusEntities(connectionString);

            //引用一次，让初始化执行，为后续的测试做准备.
            var temp = DataModel.Constant.BC.A;
        }
        #endregion
    }
}
