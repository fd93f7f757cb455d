/*
 * Holds one editable property of a water body: a display name, the value as text, its current
 * unit, the lists of allowed values and units, plus flags and an optional button for the property
 * editor. propertyStandardValue converts the text to the standard unit through UnitHelper, and
 * PropertyValueDescription maps an enum value to its description through EnumHelper. Both fall
 * back to the raw text when the data they need is absent. The six constructors differ only in
 * which flags and extras they set.
 */
using TorvoVo.Utility;
using TorvoVo.DataModel;
using TorvoVo.Resources;
using System.Collections.Generic;
using System;
using System.Windows.Forms;

namespace TorvoVo.subgraphing
{
    /// <summary>
    /// 结构物的属性与属性中文名称对应类
    /// </summary>
    [Serializable]
    public class PropertyDataStruct
    {
        /// <summary>
        /// 属性名称
        /// </summary>
        public string propertyName
        {
            get;
            set;
        }
        /// <summary>
        /// 属性值
        /// </summary>
        public string propertyValue
        {
            get;
            set;
        }
        /// <summary>
        /// 属性单位
        /// </summary>
        public string propertyUnit
        {
            get;
            set;
        }
        /// <summary>
        /// 属性中文名及取值
        /// </summary>
        public Dictionary<string, string> propertyValueEnum
        {
            get;
            set;
        }
        /// <summary>
        /// 属性单位文字
        /// </summary>
        public Dictionary<string, string> propertyUnitEnum
        {
            get;
            set;
        }

        public bool propertyVisible
        {
            get;
            set;
        }

        /// <summary>
        /// Windows Forms controls are not serializable, so the button is left out of serialization
        /// and is null on a deserialized copy.
        /// </summary>
        [NonSerialized]
        public Button propertyButton;

        public bool propertyReadOnly
        {
            get;
            set;
        }

        /// <summary>
        /// 标准单位的属性值
        /// </summary>
        public string propertyStandardValue
        {
            get
            {
                // Conversion happens only when there is a unit and a non-empty unit list;
                // otherwise the text comes back as stored.
                if (!string.IsNullOrEmpty(this.propertyUnit) && this.propertyUnitEnum != null && this.propertyUnitEnum.Count > 0)
                {
                    // 兼容缺省值“否”,数字转换时会报错
                    if(strings.NoData.Equals(this.propertyValue))
                    {
                        return this.propertyValue;
                    }
                    // The text is parsed with the current culture and then converted from
                    // propertyUnit, so depth "3" with unit "m" goes to UnitHelper as 3.0 and "m".
                    // Any other non-numeric text throws FormatException, while a null value parses
                    // as 0.
                    return UnitHelper.GetToStandardValue(Convert.ToDouble(this.propertyValue), this.propertyUnit).ToString();
                }
                return this.propertyValue;
            }
        }

        /// <summary>
        /// 枚举类型
        /// </summary>
        public Type EnumType { get; set; }

        /// <summary>
        /// 属性值的描述
        /// </summary>
        public string PropertyValueDescription
        {
            get
            {
                // The value dictionary only acts as a gate here: both it and EnumType must be set,
                // but only EnumType and the value drive the lookup.
                if (this.propertyValueEnum != null && this.EnumType != null)
                {
                    return EnumHelper.GetEnumDescriptionByValue(this.EnumType, this.propertyValue);
                }
                return this.propertyValue;
            }
        }
        /// <summary>
        /// A property with no value or unit list; value and unit may be left out.
        /// </summary>
        public PropertyDataStruct(string name, string value = null, string unit = null)
            : this(name, value, unit, null, null)
        {
        }

        public PropertyDataStruct(string name, string value, string unit, 
            Dictionary<string, string> valueEnum, Dictionary<string, string> unitEnum)
        {
            this.propertyName = name;
            this.propertyValue = value;
            this.propertyUnit = unit;
            this.propertyValueEnum = valueEnum;
            this.propertyUnitEnum = unitEnum;
            this.propertyVisible = true;
            this.propertyReadOnly = false;
        }

        /// <summary>
        /// Only this overload sets EnumType. A bare null as the sixth argument would match several
        /// overloads and fail to compile, so it needs a cast.
        /// </summary>
        public PropertyDataStruct(string name, string value, string unit,
            Dictionary<string, string> valueEnum, Dictionary<string, string> unitEnum, Type type)
        {
            this.propertyName = name;
            this.propertyValue = value;
            this.propertyUnit = unit;
            this.propertyValueEnum = valueEnum;
            this.propertyUnitEnum = unitEnum;
            this.propertyVisible = true;
            this.propertyReadOnly = false;
            this.EnumType = type;
        }

        /// <summary>
        /// This is the only overload that lets the caller set visibility; GrootMeerData passes
        /// false to hide its area entry.
        /// </summary>
        public PropertyDataStruct(string name, string value, string unit,
            Dictionary<string, string> valueEnum, Dictionary<string, string> unitEnum, bool visible)
        {
            this.propertyName = name;
            this.propertyValue = value;
            this.propertyUnit = unit;
            this.propertyValueEnum = valueEnum;
            this.propertyUnitEnum = unitEnum;
            this.propertyVisible = visible;
            this.propertyReadOnly = false;
        }

        /// <summary>
        /// Supplying a button makes the entry read-only by default; use the next overload to keep
        /// it editable.
        /// </summary>
        public PropertyDataStruct(string name, string value, string unit,
            Dictionary<string, string> valueEnum, Dictionary<string, string> unitEnum, Button button)
        {
            this.propertyName = name;
            this.propertyValue = value;
            this.propertyUnit = unit;
            this.propertyValueEnum = valueEnum;
            this.propertyUnitEnum = unitEnum;
            this.propertyVisible =  true;
            this.propertyButton = button;
            this.propertyReadOnly = true;
        }

        public PropertyDataStruct(string name, string value, string unit,
            Dictionary<string, string> valueEnum, Dictionary<string, string> unitEnum, Button button, bool readOnly)
        {
            this.propertyName = name;
            this.propertyValue = value;
            this.propertyUnit = unit;
            this.propertyValueEnum = valueEnum;
            this.propertyUnitEnum = unitEnum;
            this.propertyVisible = true;
            this.propertyButton = button;
            this.propertyReadOnly = readOnly;
        }
    }
}
