using NUnit.Framework;
using TorvoVo.DataModel;

namespace TorvoVo.Tests
{
    [TestFixture]
    public class ModelDataTests
    {
        private static TStofstRoomData Flow(double kg, double dichtheid, double lc50Vis)
        {
            TStofstRoomData ss = new TStofstRoomData();
            ss.Opslag = kg;
            ss.stof = new TStof { Dichtheid = dichtheid, LC50Vis = lc50Vis };
            return ss;
        }

        [Test]
        public void RecipeRegisterCountsAddedWaterAndMixesByMassFraction()
        {
            Tstofregister sr = new Tstofregister();
            sr.Add(Flow(800, 800, 1));
            sr.addedwater = 1000;

            Assert.AreEqual(1800, sr.totaalmassa, 1e-9);
            Assert.AreEqual(2, sr.totaalvolume, 1e-9);
            TStof mix = sr.Voorbeeldstof;
            Assert.AreEqual(900, mix.Dichtheid, 1e-9);
            // Water is not toxic: 1 / (800/1800 / 1) = 2.25.
            Assert.AreEqual(2.25, mix.LC50Vis, 1e-9);
        }

        [Test]
        public void CopyfromCopiesNameAndFlowsOfTheSubstance()
        {
            TStof bron = new TStof { Naam = "Mix", Dichtheid = 1200 };
            bron.Add(Flow(1, 1, 0));
            bron.Add(Flow(2, 1, 0));

            TStof kopie = new TStof();
            kopie.copyfrom(bron);

            Assert.AreEqual("Mix", kopie.Naam);
            Assert.AreEqual(1200, kopie.Dichtheid);
            Assert.AreEqual(2, kopie.Count);
            Assert.AreSame(bron[1], kopie[1]);
        }
    }
}
