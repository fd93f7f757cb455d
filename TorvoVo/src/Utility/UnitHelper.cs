/*
 * Reads measurement units from the database, groups them by category for unit dropdowns over grid
 * headers, and converts values to and from SI units with each unit's factors. Category lists query
 * the database on every call, while name and index lookups scan the static snapshot taken once
 * when the class is first used. Conversion looks the unit up by name and multiplies by its factor,
 * returning the value unchanged when no unit matches. The dropdown setup methods take a grid whose
 * data table's first row holds semicolon-separated unit names in its extraInfo column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using TorvoVo.forms;

namespace TorvoVo.Utility
{
    public class UnitHelper
    {
        public const string Unit_Type_Length = "Length";
        public const string Unit_Type_Concentration= "Concentration";
        public const string Unit_Type_Weight = "Weight";
        public const string Unit_Type_Pressure = "Pressure";
        public const string Unit_Type_Time = "Time";
        public const string Unit_Type_SurfaceArea = "SurfaceArea";
        public const string Unit_Type_FlowOrLoad = "FlowOrLoad";
        public const string Unit_Type_Volume = "Volume";
        public const string Unit_Type_Chance = "Chance";
        public const string Unit_Type_Speed = "Speed";
        public const string Unit_Type_MassFlow = "MassFlow";
        public const string Unit_Type_Frequency = "Frequency";

        /// <summary>
        /// Filled once, at the class's first use; name and index lookups read only this list, so
        /// units added to the database later are not seen by them.
        /// </summary>
        public static List<MeasurementUnit> allUnits = DataProvider.ProteusEntities.MeasurementUnit.ToList();

        /// <summary>
        /// Opens a new context, loads every unit and filters in memory by exact, case-sensitive
        /// category text; returns an empty list for an unknown category, sorted by unit name.
        /// </summary>
        public static List<MeasurementUnit> GetUnitByType(string type)
        {
            ProteusEntities pe = new ProteusEntities();
            var list = new List<MeasurementUnit>();
            foreach (var item in pe.MeasurementUnit.ToList())
            {
                if (item.UnitType == type)
                {
                    list.Add(item);
                }
            }
            return list.OrderBy(item => item.Unit).ToList();
        }

        public static Dictionary<string, string> GetUnitDictionaryByType(string type)
        {

            // Key and value are both the unit name, so two units with the same name in one
            // category make Add throw.
            var dic = new Dictionary<string, string>();
            var list = GetUnitByType(type);
            if(list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    dic.Add(list[i].Unit.ToString(), list[i].Unit.ToString());
                }
            }
            return dic;
        }

        public static Dictionary<string, string> GetVolumeUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_Volume);
        }

        public static Dictionary<string, string> GetVolumeRateUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_FlowOrLoad);
        }

        public static Dictionary<string, string> GetFlowRateUnit()
        {
            // Flow rate maps to the Speed category, volume rate to FlowOrLoad and density to
            // Concentration.
            return GetUnitDictionaryByType(Unit_Type_Speed);
        }

        public static Dictionary<string, string> GetMassFlowUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_MassFlow);
        }

        public static Dictionary<string, string> GetDensityUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_Concentration);
        }

        public static Dictionary<string, string> GetChanceUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_Chance);
        }

        public static Dictionary<string, string> GetLengthUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_Length);
        }

        public static Dictionary<string, string> GetAreaUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_SurfaceArea);
        }

        public static Dictionary<string, string> GetFrequencyUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_Frequency);
        }

        public static Dictionary<string, string> GetTimeUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_Time);
        }

        public static Dictionary<string, string> GetPressureUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_Pressure);
        }

        public static Dictionary<string, string> GetMassUnit()
        {
            return GetUnitDictionaryByType(Unit_Type_Weight);
        }

        /// <summary>
        /// Adds the combo box as a child of the grid, registers it in comboBoxs at its column, and
        /// shows the first row's stored unit for that column.
        /// </summary>
        public static void SettingUnitCombox(ComboBox c, int columnInd, int ind, DataGridView dgv, DataTable DataSource, ComboBox[] comboBoxs)
        {
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            dgv.Controls.Add(c);
            comboBoxs[columnInd] = c;
            // Value and Key match the property names of dictionary entries, so a dictionary from
            // the getters above can serve as the item source.
            c.DisplayMember = "Value";
            c.ValueMember = "Key";
            // Takes the ind-th part of the first row's extraInfo, e.g. "m;bar;s" with ind 1 gives
            // "bar"; an empty table or too few parts throws.
            c.Text = DataSource.Rows[0]["extraInfo"].ToString().Split(';')[ind];

            // Row 0's cell rectangle places the box over the top of the column.
            Rectangle rect = dgv.GetCellDisplayRectangle(columnInd, 0, true);
            c.Bounds = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height + 2);//加2是为了让comboBox有较好的视觉效果
        }

        /// <summary>
        /// Same as the overload above, but the column comes from the box's own ColumnIndex.
        /// </summary>
        public static void SettingUnitCombox(StoffenComboBox c, int ind, DataGridView dgv, DataTable DataSource, ComboBox[] comboBoxs)
        {
            c.DropDownStyle = ComboBoxStyle.DropDownList;
            dgv.Controls.Add(c);
            comboBoxs[c.ColumnIndex] = c;
            c.DisplayMember = "Value";
            c.ValueMember = "Key";
            c.Text = DataSource.Rows[0]["extraInfo"].ToString().Split(';')[ind];

            Rectangle rect = dgv.GetCellDisplayRectangle(c.ColumnIndex, 0, true);
            c.Bounds = new Rectangle(rect.X, rect.Y, rect.Width, rect.Height + 2);//加2是为了让comboBox有较好的视觉效果
        }

        /// <summary>
        /// Index is compared as text to the given string; the first unit of the type that matches
        /// wins, and an empty string is returned when none does.
        /// </summary>
        public static string GetUnitNameByTypeAndIndex(string type, string index)
        {
            var ret = "";
            foreach (var unit in allUnits)
            {
                if (unit.UnitType == type)
                {
                    if (unit.Index.ToString() == index)
                    {
                        ret = unit.Unit;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Multiplies by the unit's ToSIUnit factor, e.g. 2 with a factor of 1000 gives 2000; an
        /// unknown name returns the value as is, and a null factor throws.
        /// </summary>
        public static double GetToStandardValue(double value, string unitName)
        {
            var unit = GetUnitByName(unitName);
            if (unit == null) return value;
            return value * unit.ToSIUnit.Value;
        }

        /// <summary>
        /// Multiplies by FromSIUnit, the reverse of GetToStandardValue; an unknown name returns the
        /// value as is.
        /// </summary>
        public static double GetFromStandardValue(double value, string unitName)
        {
            var unit = GetUnitByName(unitName);
            if (unit == null) return value;
            return value * unit.FromSIUnit.Value;
        }

        public static double GetFromStandardValue(double value, string unitType, string index)
        {
            // When no unit has this type and index, the empty name goes on to the name lookup.
            var unitName = GetUnitNameByTypeAndIndex(unitType, index);
            return GetFromStandardValue(value, unitName);
        }

        /// <summary>
        /// Converts through the SI unit: value times the source unit's ToSIUnit, times the target
        /// unit's FromSIUnit.
        /// </summary>
        public static double ConvertUnit(double value, string fromUnit, string toUnit)
        {
            return GetFromStandardValue(GetToStandardValue(value, fromUnit), toUnit);
        }

        public static decimal ConvertUnit(decimal value, string fromUnit, string toUnit)
        {
            return (decimal)ConvertUnit((double)value, fromUnit, toUnit);
        }

        /// <summary>
        /// Linear scan of the snapshot with exact, case-sensitive matching; the first unit with the
        /// name is returned, or null.
        /// </summary>
        public static MeasurementUnit GetUnitByName(string name)
        {
            foreach (var unit in allUnits)
            {
                if (unit.Unit == name)
                {
                    return unit;
                }
            }
            return null;
        }

    }
}
