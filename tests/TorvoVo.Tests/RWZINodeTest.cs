/*
 * NUnit tests for RWZINode. Each test starts after InitDB with a new node holding an empty
 * RWZIData, so property values set in one test do not carry over to the next. The first two tests
 * check concentration formulas against fixed numbers within floatTolerance. The third checks that
 * effect calculation does not throw when the volume is the NoData marker, for two treatment types.
 * The last one checks the exact number, order, type and size of the effects produced for one
 * input.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using TorvoVo.DataModel;
using TorvoVo.Resources;
using TorvoVo.nodes;

namespace TorvoVo.test
{
    [TestFixture]
    public class RWZINodeTest:NUnitTest
    {
        RWZINode node;
        RWZIData data;

        [SetUp]
        public void Init()
        {
            InitDB();
            node = new RWZINode();
            node.data = new RWZIData();
            data = node.data as RWZIData;
         }

        [Test]
        public void conc_a()
        {
            data.DWA.propertyValue = "1.2";
            // The expected value equals 1 / 1.1, to within floatTolerance.
            Assert.AreEqual(0.9090909,node.conc_a(1.2, 1.1),NUnitTest.floatTolerance);
        }

        [Test]
        public void conc_c()
        {
             data.volume.propertyValue = "1.3";
             // The expected value equals 1.2 / 1.3, the argument divided by the volume set above.
             Assert.AreEqual(0.9230769, node.conc_c(1.2), NUnitTest.floatTolerance);
        }

        [Test]
        public void BerekenEffectenWithNullValume()
        {
            QMFT input = new QMFT();
            data.volume.propertyValue = TorvoVo.Resources.strings.NoData;
            data.typeZuivering.propertyValue = TTypeRWZI.OxidatieBed.ToString();
            data.TypeDoorstroming.propertyValue = TDoorstroming.PropStroom.ToString();

            Assert.DoesNotThrow(delegate
                         {
                             node.BerekenEffecten(input);

                         });

            // The same input term is reused for the second call, with only the treatment type
            // changed.
            data.typeZuivering.propertyValue = TTypeRWZI.HoogBelast.ToString();
            data.TypeDoorstroming.propertyValue = TDoorstroming.PropStroom.ToString();

            Assert.DoesNotThrow(delegate
                        {
                            node.BerekenEffecten(input);

                        });
        }

        /// <summary>
        /// qmft with M = 10000, T = 10, Stof = (IC50Bact = 5, BZV = 2, Oplosbaarheid = 200).
        /// data RWZI (typeZuivering : OxidatieBed, DWA = 2.0, infuentBZV = 1.0, ontwerpbelasting = 1.5 (kg/s))
        /// </summary>
        [Test]
        public void BerekenEffecten()
        {
            QMFT inqmft = new QMFT();
            // The containers are set to new, empty lists, so the count asserted below includes
            // only effects from this call.
            node.EffectContainer = new List<Effect>();
            node.QmftContainer = new List<QMFT>();
            inqmft.M = 1e4;
            inqmft.T = 10;
            inqmft.Stof.IC50Bact = 5;
            inqmft.Stof.BZV = 2;
            inqmft.Stof.Oplosbaarheid = 200;

            data.typeZuivering.propertyValue = TTypeRWZI.OxidatieBed.ToString();
            data.DWA.propertyValue = "2.0";
            data.infuentBZV.propertyValue = "1.0";
            data.ontwerpbelasting.propertyValue = "1.5";
            data.ontwerpbelasting.propertyUnit = "kg/s".ToString();
            node.BerekenEffecten(inqmft);
            // Exactly two effects are expected: inhibition first, with size 1e20, then failure,
            // with size 0. Both have a water-system factor of 1.
            Assert.AreEqual(2, node.EffectContainer.Count);
            Assert.AreEqual(1e+20,node.EffectContainer[0].effectGrootte);
            Assert.AreEqual(EffectTypeEnum.eiInhibitieRWZI,node.EffectContainer[0].effectType);
            Assert.AreEqual(1d,node.EffectContainer[0].WaterSystemFactor);
            Assert.AreEqual(0, node.EffectContainer[1].effectGrootte);
            Assert.AreEqual(EffectTypeEnum.eiFalenRWZI, node.EffectContainer[1].effectType);
            Assert.AreEqual(1d, node.EffectContainer[1].WaterSystemFactor);
         }
    }
}
