/*
 * Converts an APUData object to JSON and back by treating each of its public PropertyDataStruct
 * properties as a name/value/unit triple. ToJson collects those properties through reflection,
 * copies them into Nvu records and serializes the list with DataContractJsonSerializer. Restore
 * reads such a list and copies value and unit back into the property with the same name.
 */
using TorvoVo.DataModel;
using TorvoVo.subgraphing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace TorvoVo.Utility
{
    public static class JsonUtils
    {
        public static string ToJson<T>(T pds) where T : APUData
        {
            List<Nvu> nvus = GetNvusFrom(pds);

            var serializer = new DataContractJsonSerializer(nvus.GetType());
            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, nvus);
                // The whole buffered stream is copied out and decoded as UTF-8, the encoding
                // DataContractJsonSerializer writes by default.
                byte[] b = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(b, 0, (int)ms.Length);

                return Encoding.UTF8.GetString(b);
            }
        }

        public static void Restore<T>(T obj, string json) where T : APUData
        {
            var serializer = new DataContractJsonSerializer(typeof(List<Nvu>));
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                List<Nvu> nvus = serializer.ReadObject(ms) as List<Nvu>;
                List<PropertyDataStruct> pdsList = FindAllProperties(obj);
                // Each entry is matched by name to the first property found. JSON entries with no
                // matching property are ignored, and properties missing from the JSON keep their
                // current values.
                nvus.ForEach((v) => { var t = pdsList.FirstOrDefault((p) => { return p.propertyName == v.Name; }); if (t != null) {
                        t.propertyValue = v.Value;
                        t.propertyUnit = v.Unit;
                    } 
                });
            }
        }

        private static List<Nvu> GetNvusFrom<T>(T pds) where T : APUData
        {
            List<PropertyDataStruct> pdsList = FindAllProperties(pds);
            List<Nvu> nvus = new List<Nvu>(pdsList.Count);
            pdsList.ForEach(v => { nvus.Add(new Nvu(v)); });
            return nvus;
        }

        private static List<PropertyDataStruct> FindAllProperties<T>(T pds) where T : APUData
        {
            var props = pds.GetType().GetProperties();
            List<PropertyDataStruct> list = new List<PropertyDataStruct>();
            foreach (var prop in props)
            {
                // Only properties whose declared type is exactly PropertyDataStruct are taken.
                // Each must hold a non-null value, because both the Nvu constructor and Restore's
                // name comparison read its members.
                if (prop.PropertyType == typeof(PropertyDataStruct))
                {
                    var t = (PropertyDataStruct)prop.GetValue(pds);
                    list.Add(t);
                }
            }
            return list;
        }

    }

    [DataContract]
    public class Nvu
    {
        public Nvu(PropertyDataStruct pds)
        {
            this.name = pds.propertyName;
            this.value = pds.propertyValue;
            this.unit = pds.propertyUnit;
        }
        
        [DataMember(Name = "Name")]
        string name;

        [DataMember(Name = "Value")]
        string value;

        [DataMember(Name = "Unit")]
        string unit;

        public string Name
        {
            get => name;
        }

        public string Value
        {
            get => value;
        }

        public string Unit
        {
            get => unit;
        }
    }
}
