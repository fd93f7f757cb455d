/*
 * Uses reflection over an enum's fields to build dictionaries keyed by member name or by integer
 * value. Each value is the member's DescriptionAttribute text, or its name when it has none.
 * GetEnumDescriptionByValue gives the description for one member, and Parse turns text into an
 * enum value with a fallback default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace TorvoVo.DataModel
{
    public static class EnumHelper
    {
        public static void GetDictionary(Type enumType, Dictionary<string, string> dic) { FetchDictionary(enumType, dic); }
        public static void GetDictionaryWithInt(Type enumType, Dictionary<string, string> dic) { FetchDictionaryWithInt(enumType, dic); }

        public static void FetchDictionary(Type enumType, Dictionary<string, string> dic)
        {
            // GetFields also returns the instance field value__. The FieldType check keeps only
            // the enum members, because value__ has the underlying numeric type.
            FieldInfo[] fs = enumType.GetFields();
            object[] attrs = null;
            string description = "";

            foreach (FieldInfo f in fs)
            {
                if (enumType.FullName == f.FieldType.FullName)
                {

                    attrs = f.GetCustomAttributes(typeof(DescriptionAttribute), true);
                    if ((attrs != null) && (attrs.Length > 0))
                    {
                        description = (attrs[0] as DescriptionAttribute).Description;
                        // Entries are added to the caller's dictionary without clearing it, so a
                        // name already present there makes Add throw ArgumentException.
                        dic.Add(f.Name, description);
                    }
                    else
                    {
                        dic.Add(f.Name, f.Name);
                    }
                }
            }
        }
        /// <summary>
        /// The keys are integer values as text, for example "2". Two members with the same value
        /// make Add throw. The (int) unboxing throws InvalidCastException when the enum's
        /// underlying type is not int.
        /// </summary>
        public static void FetchDictionaryWithInt(Type enumType, Dictionary<string, string> dic)
        {
            FieldInfo[] fs = enumType.GetFields();
            
            string description = "";

            foreach (FieldInfo f in fs)
            {
                if (enumType.FullName == f.FieldType.FullName)
                {

                    object[] attrs = f.GetCustomAttributes(typeof(DescriptionAttribute), true);
                    
                    if (attrs.Length > 0)
                    {
                        description = (attrs[0] as DescriptionAttribute).Description;
                        dic.Add(((int)f.GetValue(f)).ToString(), description);
                    }
                    else
                    {
                        dic.Add(((int)f.GetValue(f)).ToString(), f.Name);
                    }
                }
            }
        }

        public static string GetEnumDescriptionByValue(Type enumType, string value)
        {
            FieldInfo[] fields = enumType.GetFields();

            // Enum.Parse accepts a member name or numeric text, and an unknown name throws
            // ArgumentException. Numeric text with no matching member gives a value whose ToString
            // is the number, and GetField then returns null.
            Enum enumValue =  Enum.Parse(enumType, value) as Enum;
            DescriptionAttribute[] arrDesc = (DescriptionAttribute[])enumValue.GetType().GetField(enumValue.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            

            if (arrDesc.Length > 0)
                return arrDesc[0].Description;
            else
                return enumValue.ToString();

           
        }

        /// <summary>  
        /// parses an enum value, falling back to a default
        /// </summary>  
        /// <typeparam name="T"></typeparam>  
        /// <param name="value"></param>  
        /// <param name="defaultValue"></param>  
        /// <returns></returns>  
        public static T Parse<T>(string value, T defaultValue)
        {
            // The case of the text is ignored, so "base" and "Base" parse alike.
            return Parse<T>(value, true, defaultValue);
        }

        /// <summary>
        /// Any exception, such as null text, an unknown name or a T that is not an enum, returns
        /// defaultValue. Numeric text with no matching member still parses, so "99" gives (T)99
        /// rather than the default.
        /// </summary>
        public static T Parse<T>(string value, bool ignoreCase, T defaultValue)
        {
            try
            {
                return (T)Enum.Parse(typeof(T), value, ignoreCase);
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}
