/*
 * Reads enum members by reflection and turns them into display text, taking each member's
 * DescriptionAttribute text and falling back to the member name when there is none. Two methods
 * fill a dictionary the caller supplies, keyed by member name or by integer value. A third method
 * parses one value and returns its text.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;

namespace TorvoVo.Utility
{
    public class EnumHelper
    {
        /// <summary>
        /// 把枚举里的成员转换到字典里(转换为名称, 描述)
        /// </summary>
        /// <param name="enumType">枚举类型</param>
        /// <param name="dic">存放转换结果的字典</param>
        public static void GetDictionary(Type enumType, Dictionary<string, string> dic)
        {
            // For an enum, the public fields are the static members plus the instance field that
            // holds the underlying value.
            FieldInfo[] fs = enumType.GetFields();

            DescriptionAttribute[] attributes;
            string strvalue = "";
            foreach (FieldInfo field in fs)
            {
                // Keeps only fields whose type is the enum itself, which drops the instance value
                // field whose type is the underlying integer.
                if (enumType.FullName == field.FieldType.FullName)
                {
                    attributes = (DescriptionAttribute[])
                        field.GetCustomAttributes(typeof(DescriptionAttribute), true);

                    if (attributes != null && attributes.Length > 0)
                    {
                        strvalue = attributes[0].Description;

                        // Add throws ArgumentException if the caller's dictionary already holds
                        // this member name.
                        dic.Add(field.Name, strvalue);
                    }
                    else
                    {
                        dic.Add(field.Name, field.Name);
                    }
                }
            }
        }

        /// <summary>
        /// 把枚举里的成员转换到字典里(转换为值字符串, 描述)
        /// </summary>
        /// <param name="enumType">枚举类型</param>
        /// <param name="dic">存放转换结果的字典</param>
        public static void GetDictionaryWithInt(Type enumType, Dictionary<string, string> dic)
        {
            FieldInfo[] fs = enumType.GetFields();

            DescriptionAttribute[] attributes;
            string strvalue = "";
            foreach (FieldInfo field in fs)
            {
                if (enumType.FullName == field.FieldType.FullName)
                {
                    attributes = (DescriptionAttribute[])
                        field.GetCustomAttributes(typeof(DescriptionAttribute), true);

                    if (attributes != null && attributes.Length > 0)
                    {
                        strvalue = ((DescriptionAttribute)attributes[0]).Description;
                        // GetValue ignores its argument for static fields. Unboxing to int works
                        // only when the enum's underlying type is int. Members that share a value,
                        // such as A = 1 and B = 1, both give the key "1", so the second Add
                        // throws.
                        dic.Add(((int)field.GetValue(field)).ToString(), strvalue);
                    }
                    else
                    {
                        dic.Add(((int)field.GetValue(field)).ToString(), field.Name);
                    }
                }
            }
        }


        public static string GetEnumDescriptionByValue(Type enumType, string value)
        {
            FieldInfo[] fs = enumType.GetFields();

            Enum myEnum = Enum.Parse(enumType, value) as Enum;
            FieldInfo fi = myEnum.GetType().GetField(myEnum.ToString());
            DescriptionAttribute[] attributes =
                                (DescriptionAttribute[])
                                fi.GetCustomAttributes(
                                typeof(DescriptionAttribute),

                                false);
            if (attributes.Length > 0)
                return attributes[0].Description;
            else
                return myEnum.ToString();
        }
    }
}
