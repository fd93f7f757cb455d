/*
 * Holds the editable properties of a company treatment-plant unit, each one a PropertyDataStruct
 * with a label, a default value, a unit and a unit category.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoVo.Utility;
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using TorvoVo.forms;

namespace TorvoVo.DataModel {
    [Serializable]
    public class BedrijfsZuiveringData : ProteusUnitData {
        public PropertyDataStruct typeZuivering { get; set; }
        public PropertyDataStruct volume { get; set; }
        public PropertyDataStruct ontwerpbelasting { get; set; }
        public PropertyDataStruct debiet { get; set; }
        public PropertyDataStruct influentBZV { get; set; }

        public BedrijfsZuiveringData() {
            naam = new PropertyDataStruct("Naam", "bedrijfsZuivering 1", null, null, null);
            // The selection list for Type zuivering is filled from the TTypeZuivering enum, and
            // the default is the enum's not-filled member turned into its name string.
            var tmptypeZuivering = new Dictionary<string, string>();
            EnumHelper.GetDictionary(typeof(TTypeZuivering), tmptypeZuivering);

            typeZuivering = new PropertyDataStruct("Type zuivering", TTypeZuivering.tzuNietIngevuld + "",
                null,
                tmptypeZuivering,
                null,
                typeof(TTypeZuivering));


            // The numeric inputs start as strings.NoData, each paired with a display unit and the
            // matching APUData unit category.
            volume = new PropertyDataStruct("Volume", strings.NoData, "m3", null, APUData.volumeUnit);
            ontwerpbelasting = new PropertyDataStruct("Ontwerpbelasting", strings.NoData, "kg/d", null, APUData.massFlowUnit);
            debiet = new PropertyDataStruct("Debiet", strings.NoData, "m3/s", null, APUData.volumeRateUnit);
            influentBZV = new PropertyDataStruct("Influent BZV", strings.NoData, "g/l", null, APUData.densityUnit);
        }
    }
}
