/*
 * Looks up measurement units by type, by index or by name, and converts values between units
 * through the SI standard unit. The unit list is DataProvider.MeasurementUnits when it is set.
 * Otherwise it is a snapshot of the MeasurementUnit table read once when this class first
 * initializes. Conversion multiplies by the source unit's ToSIUnit, then by the target unit's
 * FromSIUnit. The wrappers at the top return name-to-name dictionaries for one unit type.
 */
using TorvoVo.Database;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TorvoVo.DataModel
{
    public static class UnitHelper
    {
        /// <summary>
        /// The database is queried during type initialization. If that query fails, every later use
        /// of UnitHelper throws TypeInitializationException.
        /// </summary>
        private static MeasurementUnit[] _initUnits =
            DataProvider.ProteusEntities.MeasurementUnit.ToArray();


        /// <summary>
        /// The live provider list is preferred, and the startup snapshot is used only while that
        /// list is null.
        /// </summary>
        private static IEnumerable<MeasurementUnit> _AllUnits
        {
            get
            {
                if (TorvoVo.Database.DataProvider.MeasurementUnits != null)
                    return TorvoVo.Database.DataProvider.MeasurementUnits;
                return _initUnits;
            }
        }

        /// <summary>
        /// Volume in produktie
        /// Volume : m3
        /// Volume rate : m3/s
        /// Mass flow : kg/m3
        /// Mass : mg
        /// Density : g/m3
        /// Chance : 
        /// Length : m
        /// Area : mm2
        /// CurrentFlow : l/㎡/day
        /// Time: day
        /// pressure: kN/m2
        /// </summary>
        /// <returns></returns>
        public static List<MeasurementUnit> GetUnitByType(string type)
        {
            var ProteusEntities = new ProteusEntities();

            // by self filter. Proteus 5.3.Rel-R3.1
            List<MeasurementUnit> mUnits = new List<MeasurementUnit>();

            // UnitType must match exactly and case-sensitively, so an unknown type gives an empty
            // list. The result is sorted by unit name.
            foreach (var p in _AllUnits)
                if (p.UnitType == type)
                {
                    mUnits.Add(p);
                }

            return mUnits.OrderBy(item => item.Unit).ToList();
        }

        public static Dictionary<string, string> GetUnitDictionaryByType(string type)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            List<MeasurementUnit> unitList = GetUnitByType(type);
            if (unitList != null)
            {
                for (int i = 0; i < unitList.Count; i++)
                {
                    // The key and the value are both the unit name. Two units with the same name
                    // in one type make Add throw ArgumentException.
                    dic.Add(unitList[i].Unit.ToString(), unitList[i].Unit.ToString());
                }
            }
            return dic;
        }

        /// <summary>
        /// Each wrapper passes a fixed type string that must equal the stored UnitType. For
        /// example, density uses "Concentration", area uses "SurfaceArea" and mass uses "Weight".
        /// </summary>
        public static Dictionary<string, string> GetVolumeUnit()
        {
            return GetUnitDictionaryByType("Volume");
        }

        public static Dictionary<string, string> GetBeluchtingsVolumeUnit()
        {
            return GetUnitDictionaryByType("Beluchtingsvolume");
        }

        public static Dictionary<string, string> GetVolumeRateUnit()
        {
            return GetUnitDictionaryByType("FlowOrLoad");
        }

        public static Dictionary<string, string> GetFlowRateUnit()
        {
            return GetUnitDictionaryByType("Speed");
        }

        public static Dictionary<string, string> GetMassFlowUnit()
        {
            return GetUnitDictionaryByType("MassFlow");
        }

        public static Dictionary<string, string> GetDensityUnit()
        {
            return GetUnitDictionaryByType("Concentration");
        }

        public static Dictionary<string, string> GetChanceUnit()
        {
            return GetUnitDictionaryByType("Chance");
        }

        public static Dictionary<string, string> GetLengthUnit()
        {
            return GetUnitDictionaryByType("Length");
        }

        public static Dictionary<string, string> GetAreaUnit()
        {
            return GetUnitDictionaryByType("SurfaceArea");
        }

        public static Dictionary<string, string> GetFrequencyUnit()
        {
            return GetUnitDictionaryByType("Frequency");
        }

        public static Dictionary<string, string> GetTimeUnit()
        {
            return GetUnitDictionaryByType("Time");
        }

        public static Dictionary<string, string> GetPressureUnit()
        {
            return GetUnitDictionaryByType("Pressure");
        }

        public static Dictionary<string, string> GetMassUnit()
        {
            return GetUnitDictionaryByType("Weight");
        }

        /// <summary>
        /// get unit name of index by type
        /// </summary>
        /// <param name="type">measure unit type</param>
        /// <param name="index">unit index number</param>
        /// <returns></returns>
        public static string GetUnitNameByTypeAndIndex(string type, string index)
        {
            // Index is compared as text, so "2" matches index 2 but "02" does not. When nothing
            // matches, an empty name is returned.
            string result = "";

            // by self filter. Proteus 5.3.Rel-R3.1
            foreach (var p in _AllUnits)
                if (p.UnitType == type)
                    if (p.Index.ToString() == index)
                    {
                        result = p.Unit;
                        break;
                    }

            return result;
        }

        /// <summary>
        /// convert unit with decimal
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="fromUnit">current unit</param>
        /// <param name="toUnit">to object unit</param>
        /// <returns></returns>
        public static decimal ConvertUnit(decimal value, string fromUnit, string toUnit)
        {
            // The decimal overload converts through double, so digits beyond double precision are
            // lost. A result outside decimal range throws OverflowException.
            return (decimal)ConvertUnit((double)value, fromUnit, toUnit);
        }

        /// <summary>
        /// convert unit with double
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="fromUnit">current unit</param>
        /// <param name="toUnit">to object unit</param>
        /// <returns></returns>
        public static double ConvertUnit(double value, string fromUnit, string toUnit)
        {
            // As an example, take a source unit with ToSIUnit 1000 and a target with FromSIUnit
            // 100. Then 2 becomes 2000 in the standard unit and 200000 in the target.
            var standardValue = GetToStandardValue(value, fromUnit);
            return GetFromStandardValue(standardValue, toUnit);
        }

        public static decimal GetToStandardValue(decimal value, string unitName)
        {
            return (decimal)GetToStandardValue((double)value, unitName);
        }

        /// <summary>
        /// 將值轉換爲標準值。
        /// 값을 표준값으로 변환합니다.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public static double GetToStandardValue(double value, string unitName)
        {
            // An unknown name on either side leaves that step unchanged, so only the other unit's
            // factor is applied.
            var unit = GetUnitByName(unitName);
            if (unit == null)
            {
                return value;
            }
            // ToSIUnit is nullable, and a unit stored without this factor makes .Value throw
            // InvalidOperationException.
            return value * unit.ToSIUnit.Value;
        }

        public static decimal GetFromStandardValue(decimal value, string unitName)
        {
            return (decimal)GetFromStandardValue((double)value, unitName);
        }

        /// <summary>
        /// 將標準值轉換爲指定單位的值
        /// 표준값을 지정 장치의 값으로 변환
        /// </summary>
        /// <param name="value">standard value</param>
        /// <param name="unitName">to unit</param>
        /// <returns></returns>
        public static double GetFromStandardValue(double value, string unitName)
        {
            var unit = GetUnitByName(unitName);
            if (unit == null)
            {
                return value;
            }
            // The factor is multiplied, not divided, so FromSIUnit must hold the reciprocal of
            // ToSIUnit.
            return value * unit.FromSIUnit.Value;
        }

        /// <summary>
        /// get value from standard value with unit type and unit index(1,2,3)
        /// </summary>
        /// <param name="value">standard value</param>
        /// <param name="unitType">unit type</param>
        /// <param name="index">index 1 or 2 or 3</param>
        /// <returns></returns>
        public static double GetFromStandardValue(double value, string unitType, string index)
        {
            // The index is text such as "1", "2" or "3". It is matched against each unit's Index
            // within the given type.
            var unit = GetUnitNameByTypeAndIndex(unitType, index);
            return GetFromStandardValue(value, unit);
        }

        /// <summary>
        /// The first unit whose name matches exactly and case-sensitively is returned, or null if
        /// none does. Each call scans the whole list.
        /// </summary>
        public static MeasurementUnit GetUnitByName(string name)
        {
            // by self filter. Proteus 5.3.Rel-R3.1
            foreach (var p in _AllUnits)
                if (p.Unit == name)
                {
                    return p;
                }

            return null;
        }
    }
}
