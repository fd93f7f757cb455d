-- The template project database. The build turns this text into App_Data/Proteus.sdf in the output
-- folder (sqlite3, see the BuildTemplateDatabase target in TorvoVo.csproj). A project file is a
-- copy of this database. Rows are only those the program needs to run; substances, questions and
-- limit ranges start empty. Frequencies, valve chances and matrix constants hold plain placeholder
-- figures, not measured data, that a site replaces with its own.
-- Column types: int -> Int32, float -> Double, nvarchar/ntext -> String, tinyint -> Byte, image -> Byte[].

CREATE TABLE Components (
    ComponentID int PRIMARY KEY, Name nvarchar(255) NOT NULL, isMixture tinyint NOT NULL DEFAULT 0,
    Bron nvarchar(255), CASNummer nvarchar(50), VNNummer nvarchar(50), Vlampunt nvarchar(50),
    LC50Vis float, BlootstellingsduurLC50Vis float, LC50VisGuiUnit nvarchar(50),
    EC50Daphnia float, BlootstellingsduurEC50Daphnia float, EC50DaphniaGuiUnit nvarchar(50),
    IC50Algae float, BlootstellingsduurIC50Algae float, IC50AlgaeGuiUnit nvarchar(50),
    IC50Bacterie float, BlootstellingsduurIC50Bacterie float, IC50BacterieGuiUnit nvarchar(50),
    BZV float, MolecuulMassa float, MolMassaGuiUnit nvarchar(50), Dichtheid float, DichtheidGuiUnit nvarchar(50),
    Oplosbaarheid float, OplosbaarheidGuiUnit nvarchar(50), LogPOW float, DampDruk float, DampDrukGuiUnit nvarchar(50),
    ExposureLC50FishGuiUnit nvarchar(50), ExposureEC50DaphniaGuiUnit nvarchar(50),
    ExposureIC50AlgaeGuiUnit nvarchar(50), ExposureIC50BacteriaGuiUnit nvarchar(50),
    ZbFlag int NOT NULL DEFAULT 0, ZbNumber float, ZbConcentration float, ZbChgIC50 float, ZbChgEC50 float);
CREATE TABLE MixtureComponents (MixtureID int PRIMARY KEY, ComponentID int, MixComponentID int, Massafractie float);
CREATE TABLE CalculationResult (ID int PRIMARY KEY);
CREATE TABLE ReportRiskUnit (ID int PRIMARY KEY);
CREATE TABLE ProjectProperty (PropertyName nvarchar(100) PRIMARY KEY, PropertyValue nvarchar(255));
CREATE TABLE Network (ID int PRIMARY KEY, UnitsNet image, UnitsNetString ntext);
CREATE TABLE Questions (
    QuestionID int PRIMARY KEY, ActualAnswer int, DefaultAnswer int, Enabled int, GroupID int,
    Score1 float, Score2 float, Score3 float, Score4 float, Answer4 nvarchar(255));
CREATE TABLE Questiongroups (GroupID int PRIMARY KEY, Frequency1 float, Frequency2 float, Frequency3 float);
CREATE TABLE Bedrijf (
    CompanyId int PRIMARY KEY, Bedrijfsnaam nvarchar(255), Omschrijving nvarchar(255), Contactpersoon nvarchar(255),
    Telefoon nvarchar(50), EMail nvarchar(255), Postadres nvarchar(255), Postcode nvarchar(50), Plaats nvarchar(255),
    UitgevoerdDoor nvarchar(255), VanBedrijf nvarchar(255), OppervlakBedrijfsterrein float, CentroidX float, CentroidY float);
CREATE TABLE CurrentUnits (
    UnitNo INTEGER PRIMARY KEY, UniqueID nvarchar(100) NOT NULL, UnitNaam nvarchar(255),
    BottomLabelNaam nvarchar(255), ParentUniqueID nvarchar(100));
CREATE TABLE NetworkLayers (id int, name nvarchar(255));
CREATE TABLE NetworkNodes (id int, clsType nvarchar(255), posX float, posY float, data ntext, layerId int, parentId int);
CREATE TABLE NetworkLinks (fromNodeId int, fromPortId int, toNodeId int, layerId int);
CREATE TABLE MeasurementUnit (Unit nvarchar(50) NOT NULL, UnitType nvarchar(50) NOT NULL, "Index" int, ToSIUnit float NOT NULL, FromSIUnit float NOT NULL);
CREATE TABLE LimitRange (Unitname nvarchar(100) NOT NULL, Property nvarchar(255) NOT NULL, Minvalue float, Maxvalue float);
CREATE TABLE Frequency (Type nvarchar(100) NOT NULL, Groups int, Minimum float NOT NULL, Standard float NOT NULL, Maximum_ float NOT NULL);
CREATE TABLE MatrixConstants (
    Name nvarchar(100) NOT NULL, SN int, Value1 float, Value2 float, Value3 float, Value4 float, Value5 float,
    Value6 float, Value7 float, Value8 float, Value9 float, Value10 float);
CREATE TABLE Constants (ConstantName nvarchar(100) PRIMARY KEY, ConstantType nvarchar(20) NOT NULL, ConstantValue nvarchar(100));
CREATE TABLE OpenAfsluiter (SN int PRIMARY KEY, Value1 float, Value2 float, Value3 float, Value4 float, Value5 float, Value6 float);

-- Must equal ReleaseNo in App.config, so opening the template runs no version corrective.
INSERT INTO ProjectProperty (PropertyName, PropertyValue) VALUES ('Version', '3.3.0.6');

-- Units by type; a value in a unit times ToSIUnit gives the value in the type's base unit
-- (kg, m3, m, m2, s, 1/jaar, Pa, kg/m3, m3/s, kg/s, m/s, fraction); FromSIUnit = 1/ToSIUnit.
INSERT INTO MeasurementUnit (Unit, UnitType, ToSIUnit, FromSIUnit) VALUES
('ml', 'Volume', 1e-6, 1e6), ('l', 'Volume', 1e-3, 1e3), ('m3', 'Volume', 1, 1),
('m3/s', 'FlowOrLoad', 1, 1), ('l/s', 'FlowOrLoad', 1e-3, 1e3), ('ml/s', 'FlowOrLoad', 1e-6, 1e6),
('m3/u', 'FlowOrLoad', 1.0/3600, 3600), ('l/u', 'FlowOrLoad', 1e-3/3600, 3600e3), ('ml/u', 'FlowOrLoad', 1e-6/3600, 3600e6),
('m3/d', 'FlowOrLoad', 1.0/86400, 86400), ('l/d', 'FlowOrLoad', 1e-3/86400, 86400e3), ('ml/d', 'FlowOrLoad', 1e-6/86400, 86400e6),
('m/s', 'Speed', 1, 1), ('km/uur', 'Speed', 1.0/3.6, 3.6),
('kg/s', 'MassFlow', 1, 1), ('g/s', 'MassFlow', 1e-3, 1e3), ('mg/s', 'MassFlow', 1e-6, 1e6),
('kg/u', 'MassFlow', 1.0/3600, 3600), ('g/u', 'MassFlow', 1e-3/3600, 3600e3), ('mg/u', 'MassFlow', 1e-6/3600, 3600e6),
('kg/d', 'MassFlow', 1.0/86400, 86400), ('g/d', 'MassFlow', 1e-3/86400, 86400e3), ('mg/d', 'MassFlow', 1e-6/86400, 86400e6),
('ton/jaar', 'MassFlow', 1000.0/31557600, 31557.6),
('mg/l', 'Concentration', 1e-3, 1e3), ('g/l', 'Concentration', 1, 1), ('kg/m3', 'Concentration', 1, 1), ('kg/m³', 'Concentration', 1, 1),
('--', 'Chance', 1, 1), ('o/o', 'Chance', 0.01, 100), ('o/oo', 'Chance', 0.001, 1000),
('mm', 'Length', 0.001, 1000), ('cm', 'Length', 0.01, 100), ('inch', 'Length', 0.0254, 1.0/0.0254), ('m', 'Length', 1, 1),
('hm', 'Length', 100, 0.01), ('km', 'Length', 1000, 0.001), ('mile', 'Length', 1609.344, 1.0/1609.344), ('naut. mile', 'Length', 1852, 1.0/1852),
('cm2', 'SurfaceArea', 1e-4, 1e4), ('m2', 'SurfaceArea', 1, 1), ('are', 'SurfaceArea', 100, 0.01), ('ha', 'SurfaceArea', 1e4, 1e-4),
('1/s', 'Frequency', 31557600, 1.0/31557600), ('1/min', 'Frequency', 525960, 1.0/525960), ('1/uur', 'Frequency', 8766, 1.0/8766),
('1/dag', 'Frequency', 365.25, 1.0/365.25), ('1/week', 'Frequency', 365.25/7, 7/365.25), ('1/maand', 'Frequency', 12, 1.0/12),
('1/jaar', 'Frequency', 1, 1),
('seconde', 'Time', 1, 1), ('minuut', 'Time', 60, 1.0/60), ('uur', 'Time', 3600, 1.0/3600), ('dag', 'Time', 86400, 1.0/86400),
('jaar', 'Time', 31557600, 1.0/31557600),
('N/m2', 'Pressure', 1, 1), ('N/m²', 'Pressure', 1, 1), ('kPa', 'Pressure', 1000, 0.001), ('Pa', 'Pressure', 1, 1), ('atm', 'Pressure', 101325, 1.0/101325),
('mg', 'Weight', 1e-6, 1e6), ('g', 'Weight', 1e-3, 1e3), ('kg', 'Weight', 1, 1), ('ton', 'Weight', 1000, 0.001);

-- Every constant the program reads with a cast, holding the program's own fallback value and the
-- type the cast needs. Left out: mincelribbe (two readers with different fallbacks, 25 and 5) and
-- names read without a fallback whose value the program does not hold.
INSERT INTO Constants (ConstantName, ConstantType, ConstantValue) VALUES
('BPVC.ReaktieTijd.Minimaal', 'float', '120'),
('BPVC.ReaktieTijd.Mediaan', 'float', '600'),
('BPVC.ReaktieTijd.Groot', 'float', '900'),
('BPVC.ReaktieTijd.Maximaal', 'float', '1800'),
('BPVC.MaximaleKoelWaterLekTijd', 'float', '5'),
('CPVC.ReaktieTijd.Minimaal', 'float', '120'),
('CPVC.ReaktieTijd.Mediaan', 'float', '600'),
('CPVC.ReaktieTijd.Groot', 'float', '900'),
('CPVC.ReaktieTijd.Maximaal', 'float', '1800'),
('CPVC.MaximaleKoelWaterLekTijd', 'float', '5'),
('MperZak', 'float', '60'),
('NzakPerPallet', 'float', '14'),
('NPalletPerContainer', 'float', '25'),
('MperVat', 'float', '200'),
('NVatPerPallet', 'float', '4'),
('MperIBC', 'float', '60'),
('NIbcPerContainer', 'float', '20'),
('MperTankTainer', 'float', '20000'),
('RatioWaterSchuim', 'float', '4'),
('QPerA', 'float', '0.00016666666666666666'),
('BrandBrondSterkte', 'float', '0.1'),
('K1Ontsteking', 'float', '1E-1'),
('K2Ontsteking', 'float', '1E-2'),
('TIGroteVolumina', 'float', '60'),
('Lek2DiameterVerhouding', 'float', '0.1'),
('DoorstroomCoeff', 'float', '0.61'),
('TIKleineVolumina', 'float', '10'),
('Topping.Factor1', 'float', '-0.17'),
('Topping.Factor2', 'float', '0.7'),
('Topping.Factor3', 'float', '-1.3'),
('Brand.KleinA', 'float', '300'),
('Brand.KleinT', 'float', '3600'),
('Brand.MediumA', 'float', '900'),
('Brand.MediumT', 'float', '7200'),
('Brand.GrootA', 'float', '2500'),
('Brand.GrootT', 'float', '21600'),
('Brand.NihilT', 'float', '900'),
('MinTKoel', 'float', '900'),
('PDomino', 'float', '0.1'),
('VrijePlasDikte', 'float', '0.01'),
('ReactieTijd.Minimaal', 'double', '300'),
('ReactieTijd.Mediaan', 'double', '600'),
('ReactieTijd.Groot', 'double', '1200'),
('ReactieTijd.Maximaal', 'double', '1800'),
('Leiding.ContinueFalen.Factor1', 'float', '0.026'),
('Leiding.ContinueFalen.Factor2', 'float', '5.32'),
('Leiding.ContinueFalen.RatioDiameterLekBreuk', 'float', '0.05'),
('Leiding.ContinueFalen.MaximumGatDiameter', 'float', '0.1'),
('Leiding.InstantaanFalen.Factor1', 'float', '0.0064'),
('Leiding.InstantaanFalen.Factor2', 'float', '5.56'),
('Leiding.ReactieTijd.Minimaal', 'float', '120'),
('Leiding.ReactieTijd.Mediaan', 'float', '600'),
('Leiding.ReactieTijd.Groot', 'float', '900'),
('Leiding.ReactieTijd.Maximaal', 'float', '1800'),
('TTC.Brand.GrootA', 'float', '2500'),
('TTC.Brand.GrootT', 'float', '21600'),
('TTC.Brand.MediumA', 'float', '900'),
('TTC.Brand.MediumT', 'float', '7200'),
('TTC.Brand.KleinA', 'float', '300'),
('TTC.Brand.KleinT', 'float', '3600'),
('TTC.Brand.NihilT', 'float', '900'),
('TTC.PDomino', 'float', '0.01'),
('TTC.TUitstroming', 'float', '20'),
('TTC.VrijePlasDikte', 'float', '0.025'),
('TVC.Brand.GrootA', 'float', '2500'),
('TVC.Brand.GrootT', 'float', '21600'),
('TVC.Brand.MediumA', 'float', '900'),
('TVC.Brand.MediumT', 'float', '7200'),
('TVC.Brand.KleinA', 'float', '300'),
('TVC.Brand.KleinT', 'float', '3600'),
('TVC.Brand.NihilT', 'float', '900'),
('TVC.PDomino', 'float', '0.01'),
('TVC.TUitstroming', 'float', '20'),
('TVC.VrijePlasDikte', 'float', '0.01'),
('TPEC.Brand.KleinA', 'float', '300'),
('TPEC.Brand.KleinT', 'float', '3600'),
('TPEC.Brand.MediumA', 'float', '900'),
('TPEC.Brand.MediumT', 'float', '7200'),
('TPEC.Brand.GrootA', 'float', '2500'),
('TPEC.Brand.GrootT', 'float', '21600'),
('TPEC.Brand.NihilT', 'float', '900'),
('TPEC.VrijePlasDikte', 'float', '0.01'),
('BrandOppervlakZuurstofBeperking', 'float', '300'),
('BrandSnelheid', 'float', '0.025'),
('AutomatischeDeuren', 'float', '0.98'),
('AutomatischeLuiken', 'float', '0.98'),
('BuitenOpslag', 'float', '0'),
('GeenDeuren', 'float', '0'),
('NietAutomatischeDeuren', 'float', '0.9'),
('NietAutomatischeLuiken', 'float', '0'),
('Zuur.Ph.EC50', 'float', '1.19'),
('Zuur.Ph.IC50', 'float', '3.15'),
('Base.Ph.EC50', 'float', '1.11'),
('Base.Ph.IC50', 'float', '2.7'),
('TAC.FFactor.AutomatischeNiveauControl', 'float', '0.01'),
('TAC.FFactor.VolledigAutomatisch', 'float', '0.005'),
('TAC.FFactor.VolledigHandBediend', 'float', '0.05'),
('TAC.ReactieTijd.Minimaal', 'float', '5'),
('TAC.ReactieTijd.Mediaan', 'float', '10'),
('TAC.ReactieTijd.Groot', 'float', '30'),
('TAC.ReactieTijd.Maximaal', 'float', '60'),
('TSBC.BreukArm.TUitstroming', 'float', '20'),
('TSBC.BreukSlang.TUitstroming', 'float', '20'),
('TSBC.LekArm.TUitstroming', 'float', '20'),
('TSBC.LekSlang.TUitstroming', 'float', '20'),
('TSBC.Overvullen.TUitstroming', 'float', '20'),
('TSBC.BreukArm.MFractieLozingOpSchip', 'float', '0.5'),
('TSBC.BreukSlang.MFractieLozingOpSchip', 'float', '0.5'),
('TSBC.LekArm.MFractieLozingOpSchip', 'float', '0.5'),
('TSBC.LekSlang.MFractieLozingOpSchip', 'float', '0.5'),
('TSBC.AanvaringGemeerdSchip.FInitiele', 'float', '6.7e-11'),
('TSBC.AanvaringGemeerdSchip.FKleineUitstroming', 'float', '0.2'),
('TSBC.AanvaringGemeerdSchip.VKleineUitstroming', 'float', '30'),
('TSBC.AanvaringGemeerdSchip.TKleineUitstroming', 'float', '1800'),
('TSBC.AanvaringGemeerdSchip.FGroteUitstroming', 'float', '0.1'),
('TSBC.AanvaringGemeerdSchip.VGroteUitstroming', 'float', '75'),
('TSBC.AanvaringGemeerdSchip.TGroteUitstroming', 'float', '1800'),
('Algemeen.PFractieLozingOpSchip', 'float', '0.5'),
('Gravity', 'float', '9.81'),
('PompDebiet', 'float', '4.8'),
('Bzv_conc_O2', 'double', '0.007'),
('Bzv_conc_O2_verz', 'double', '0.009'),
('Bzv_conc_O2_lc50', 'double', '0.0035'),
('nrcel_bzv_1d', 'int', '100'),
('nrcel_bzv_1r', 'int', '50'),
('icellen_BZV_calculation', 'int', '350'),
('max_reken_stap', 'int', '7200'),
('Bzv_D_O2_H2O', 'double', '2.0833333333333334E-09'),
('BZV_afbraakcoef', 'double', '2.8935185185185184e-06'),
('min_conc_o2', 'double', '0.0001'),
('ic50bactlimiet', 'double', '0.001'),
('RWZI.oxidbed', 'double', '1.25'),
('RWZI.laag', 'double', '2'),
('RWZI.hoog', 'double', '1.5'),
('reageertijd', 'double', '28800');

-- Failure frequencies: every Type the constant classes read, groups 0 to 2, 1E-5 per year throughout.
INSERT INTO Frequency (Type, Groups, Minimum, Standard, Maximum_)
SELECT t.column1, g.column1, 1E-5, 1E-5, 1E-5 FROM (VALUES
('OTC.Continu'), ('OTC.Overvullen'), ('OTC.Instantaan'), ('ITC.ContinueFalen'), ('ITC.InstantaanFalen'),
('TTC.Falen'), ('TTC.BreukLaadArm'), ('TTC.BreukLaadSlang'), ('TTC.LekLaadArm'), ('TTC.LekLaadSlang'), ('TTC.Overvullen'),
('TVC.Falen'), ('TVC.BreukLaadArm'), ('TVC.BreukLaadSlang'), ('TVC.LekLaadArm'), ('TVC.LekLaadSlang'), ('TVC.Overvullen'),
('TPEC.InternLek'), ('TPEC.InternBreuk'), ('TPEC.MantelLek'), ('TPEC.MantelBreuk'),
('BPVC.ContinuFalen'), ('BPVC.InstantaanFalen'), ('CPVC.ContinuFalen'), ('CPVC.InstantaanFalen'),
('TAC.InstantaanFalen'), ('TAC.Overvullen'), ('TAC.IncorrectAansluiten'),
('TSBC.BreukArm'), ('TSBC.BreukSlang'), ('TSBC.LekArm'), ('TSBC.LekSlang'), ('TSBC.Overvullen'),
('TSSC.zakfalen'), ('TSSC.drumsfalen'), ('TSSC.bigbagfalen'), ('TSSC.ibcfalen'), ('TSSC.tanktainerlek'),
('TSSC.tanktainerfalen'), ('TSSC.palletfalenvast'), ('TSSC.palletfalenliq'), ('TSSC.boxcontainerfalenvast'), ('TSSC.boxcontainerfalenliq'),
('TOSC.zakfalen'), ('TOSC.drumsfalen'), ('TOSC.bigbagfalen'), ('TOSC.ibcfalen'), ('TOSC.tanktainerlek'),
('TOSC.tanktainerfalen'), ('TOSC.palletfalenvast'), ('TOSC.palletfalenliq'), ('TOSC.boxcontainerfalenvast'), ('TOSC.boxcontainerfalenliq')
) t CROSS JOIN (VALUES (0), (1), (2)) g;

-- Chance that a drain passes a release, by valve setting (TAfsluiterSet 0 to 5): 1 where the drain is
-- open (Handbediend (open), Afvoer zonder afsluiter). SN 1: buffer, SN 2: through-flow.
INSERT INTO OpenAfsluiter (SN, Value1, Value2, Value3, Value4, Value5, Value6) VALUES
(1, 0, 0, 0, 1, 0, 1), (2, 0, 0, 0, 1, 0, 1);

-- Matrix constants: fractions, and the pump's chance of running (its complement is the chance of
-- failing), as equal shares of one whole; times the code's own outflow
-- time (20 s) and small-fire time (3600 s), fire areas the code's oxygen-limit area (300 m2), fire
-- water 1 m3, initial fire frequencies 1E-5 per year. SGOC rows are by fire-fighting system (SN 0 to 10).
INSERT INTO MatrixConstants (Name, SN, Value1, Value2, Value3, Value4, Value5, Value6, Value7, Value8, Value9, Value10) VALUES
('PompAan', 1, 0.5, 0.5, 0.5, 0.5, 0.5, 0.5, NULL, NULL, NULL, NULL),
('PompAan', 2, 0.5, 0.5, 0.5, 0.5, 0.5, 0.5, NULL, NULL, NULL, NULL),
('SGOC.BrandOppervlak', 0, 300, 300, 300, 300, 300, 300, 300, NULL, NULL, NULL),
('SGOC.InitieleBrandFrequentie', 0, 1E-5, 1E-5, 1E-5, 1E-5, 1E-5, NULL, NULL, NULL, NULL, NULL),
('TSSC.Uitstroomtijd', 0, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20),
('TSSC.FractieVerlading', 0, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1),
('TOSC.Uitstroomtijd', 0, 20, 20, 20, 20, 20, 20, 20, 20, 20, 20),
('TOSC.FractieVerlading', 0, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1, 0.1);
INSERT INTO MatrixConstants (Name, SN, Value1, Value2, Value3, Value4, Value5, Value6, Value7)
SELECT m.column1, s.column1, m.column2, m.column2, m.column2, m.column2, m.column2, m.column2, m.column2 FROM (VALUES
('SGOC.FractieM', 1.0 / 7), ('SGOC.VBlusWater', 1), ('SGOC.TBlus', 3600), ('SGOC.POntwikkeling', 1.0 / 7)
) m CROSS JOIN (VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9), (10)) s;

-- Network: one row whose UnitsNetString is the Base64 text of an empty diagram as the program saves
-- it (GraphDoc.Store, the BinaryFormatter form of TorvoVo.GraphDoc and the Northwoods.Go stand-in).
-- Regenerate it whenever a serialized field of GraphDoc or of the stand-in's document, layer or layer
-- collection changes: run, against the built TorvoVo.dll and Northwoods.Go.dll,
--   var ms = new MemoryStream(); new TorvoVo.GraphDoc().Store(ms, "Proteus.sdf");
--   Console.Write(Convert.ToBase64String(ms.ToArray()));
-- and paste the output here.
INSERT INTO Network (ID, UnitsNet, UnitsNetString) VALUES (1, NULL,
'AAEAAAD/////AQAAAAAAAAAMAgAAAD5Ub3J2b1ZvLCBWZXJzaW9uPTAuMC4wLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49bnVsbAwDAAAAUVN5c3RlbS5EcmF3aW5nLCBWZXJzaW9uPTQuMC4wLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49YjAzZjVmN2YxMWQ1MGEzYQwEAAAARE5vcnRod29vZHMuR28sIFZlcnNpb249MC4wLjAuMCwgQ3VsdHVyZT1uZXV0cmFsLCBQdWJsaWNLZXlUb2tlbj1udWxsBQEAAAAQVG9ydm9Wby5HcmFwaERvYwoAAAAKbXlMb2NhdGlvbg1teU5leHROb2RlUG9zE0dvRG9jdW1lbnQrbXlMYXllcnMXR29Eb2N1bWVudCtteUxpbmtzTGF5ZXIRR29Eb2N1bWVudCtteU5hbWUcR29Eb2N1bWVudCtteU1haW50YWluc1BhcnRJRBdHb0RvY3VtZW50K215SXNNb2RpZmllZBdHb0RvY3VtZW50K215TW9kaWZpYWJsZRdHb0RvY3VtZW50K215TGFzdFBhcnRJRBNHb0RvY3VtZW50K215Qm91bmRzAQQEBAEAAAAABBVTeXN0ZW0uRHJhd2luZy5Qb2ludEYDAAAAH05vcnRod29vZHMuR28uR29MYXllckNvbGxlY3Rpb24EAAAAFU5vcnRod29vZHMuR28uR29MYXllcgQAAAABAQEIGVN5c3RlbS5EcmF3aW5nLlJlY3RhbmdsZUYDAAAAAgAAAAYFAAAAC1Byb3RldXMuc2RmBfr///8VU3lzdGVtLkRyYXdpbmcuUG9pbnRGAgAAAAF4AXkAAAsLAwAAAAAA8EEAAPBBCQcAAAAJCAAAAAkFAAAAAQABAAAAAAX2////GVN5c3RlbS5EcmF3aW5nLlJlY3RhbmdsZUYEAAAAAXgBeQV3aWR0aAZoZWlnaHQAAAAACwsLCwMAAAAAAAAAAAAAAAAAAAAAAAAABQcAAAAfTm9ydGh3b29kcy5Hby5Hb0xheWVyQ29sbGVjdGlvbgMAAAAIbXlMYXllcnMJbXlEZWZhdWx0Cm15RG9jdW1lbnQDBASAAVN5c3RlbS5Db2xsZWN0aW9ucy5HZW5lcmljLkxpc3RgMVtbTm9ydGh3b29kcy5Hby5Hb0xheWVyLCBOb3J0aHdvb2RzLkdvLCBWZXJzaW9uPTAuMC4wLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49bnVsbF1dFU5vcnRod29vZHMuR28uR29MYXllcgQAAAAQVG9ydm9Wby5HcmFwaERvYwIAAAAEAAAACQsAAAAJDAAAAAkBAAAABQgAAAAVTm9ydGh3b29kcy5Hby5Hb0xheWVyBAAAAAlteU9iamVjdHMMbXlJZGVudGlmaWVyC215QWxsb3dWaWV3Cm15RG9jdW1lbnQDAgAEgQFTeXN0ZW0uQ29sbGVjdGlvbnMuR2VuZXJpYy5MaXN0YDFbW05vcnRod29vZHMuR28uR29PYmplY3QsIE5vcnRod29vZHMuR28sIFZlcnNpb249MC4wLjAuMCwgQ3VsdHVyZT1uZXV0cmFsLCBQdWJsaWNLZXlUb2tlbj1udWxsXV0BEFRvcnZvVm8uR3JhcGhEb2MCAAAABAAAAAkOAAAABg8AAAAFTGlua3MBCQEAAAAECwAAAIABU3lzdGVtLkNvbGxlY3Rpb25zLkdlbmVyaWMuTGlzdGAxW1tOb3J0aHdvb2RzLkdvLkdvTGF5ZXIsIE5vcnRod29vZHMuR28sIFZlcnNpb249MC4wLjAuMCwgQ3VsdHVyZT1uZXV0cmFsLCBQdWJsaWNLZXlUb2tlbj1udWxsXV0DAAAABl9pdGVtcwVfc2l6ZQhfdmVyc2lvbgQAABdOb3J0aHdvb2RzLkdvLkdvTGF5ZXJbXQQAAAAICAkRAAAAAgAAAAIAAAABDAAAAAgAAAAJEgAAAAYTAAAAB0RlZmF1bHQBCQEAAAAEDgAAAIEBU3lzdGVtLkNvbGxlY3Rpb25zLkdlbmVyaWMuTGlzdGAxW1tOb3J0aHdvb2RzLkdvLkdvT2JqZWN0LCBOb3J0aHdvb2RzLkdvLCBWZXJzaW9uPTAuMC4wLjAsIEN1bHR1cmU9bmV1dHJhbCwgUHVibGljS2V5VG9rZW49bnVsbF1dAwAAAAZfaXRlbXMFX3NpemUIX3ZlcnNpb24EAAAYTm9ydGh3b29kcy5Hby5Hb09iamVjdFtdBAAAAAgICRUAAAAAAAAAAAAAAAcRAAAAAAEAAAAEAAAABBVOb3J0aHdvb2RzLkdvLkdvTGF5ZXIEAAAACQgAAAAJDAAAAA0CARIAAAAOAAAACRUAAAAAAAAAAAAAAAcVAAAAAAEAAAAAAAAABBZOb3J0aHdvb2RzLkdvLkdvT2JqZWN0BAAAAAs=');
