/*
 * Holds one substance's physical and ecotoxicity figures and derives classifications from them.
 * These are a solubility class, a combined toxicity value, and flags for toxicity, oxygen demand
 * and bacterial relevance. Through its base, the class is also a list of TStofstRoomData. copyfrom
 * duplicates both the properties and the list items of another instance by reflection.
 */
using System;
using System.Reflection;

namespace TorvoVo.DataModel
{
    [Serializable]
    public class TStof : TOIBaseList<TStofstRoomData>
    {
        /// <summary>
        /// Thresholds for the derived properties. Solubility above 100 makes a substance
        /// dissolving, BZV above 0.1 marks it as relevant, and a combined LC50 below 0.1 marks it
        /// as toxic.
        /// </summary>
        private const double cstof_Goedoplosbaar = 100;
        private const double cstof_BZVRel = 0.1;
        private const double cstof_ToxRel = 0.1;

        public string ComponentName { get; set; }
        public int ComponentID { get; set; }
        public string Vlampunt { get; set; }
        public double Dichtheid { get; set; }
        public double Oplosbaarheid { get; set; }
        public override string ToString()
        {
            return "Stof: " + ComponentName
                + ";dichtheid=" + Dichtheid
                + ";Vlampunt=" + Vlampunt
                + ";Oplosbaarheid=" + Oplosbaarheid
                + ";LC50Vis=" + LC50Vis
                + ";EC50Daphnia=" + EC50Daphnia
                + ";IC50Alg=" + IC50Alg
                + ";IC50Bact=" + IC50Bact
                + ";BZV=" + BZV;
        }

        /// <summary>
        /// Solubility wins over density. Oplosbaarheid 150 gives okOplosser whatever the density,
        /// and Oplosbaarheid 50 with Dichtheid 1200 gives okZinker. Values of exactly 100 or 1000
        /// fall through to okDrijver.
        /// </summary>
        public TOplosKenmerk oploskenmerk
        {
            get
            {
                TOplosKenmerk result = TOplosKenmerk.okDrijver;
                if (Oplosbaarheid > cstof_Goedoplosbaar)
                {
                    result = TOplosKenmerk.okOplosser;
                }
                else if (Dichtheid > 1000)
                {
                    result = TOplosKenmerk.okZinker;
                }
                return result;
            }
        }
        public TAlgKenmerk kenmerk { get; set; }
        public double LC50Vis { get; set; }
        public double TLC50Vis { get; set; }
        public double IC50Alg { get; set; }
        public double EC50Daphnia { get; set; }
        public bool IsToxrel
        {
            get
            {
                // A zero LC50 stands for no figure given, so it never counts as toxic.
                if ((LC50 > 0) && (LC50 < cstof_ToxRel)) //small then 0.1
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool IsBZVrel
        {
            get
            {
                if (BZV > cstof_BZVRel) //more the 0.1
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool IsBactrel { get { return IC50Bact > 0; } }
        public double IC50Bact { get; set; }
        /// <summary>
        /// Takes the smallest non-zero value of LC50Vis, IC50Alg and EC50Daphnia, where zero means
        /// not given. For example, Vis 0, Alg 2 and Daphnia 0.5 give 2 after the first step and 0.5
        /// after the second. If all three are zero, the result is 0.
        /// </summary>
        public double LC50
        {
            get
            {
                double result = LC50Vis;
                if (result == 0)
                {
                    result = IC50Alg;
                }
                else if (IC50Alg != 0)
                {
                    result = Math.Min(IC50Alg, result);
                }
                if (result == 0)
                {
                    result = EC50Daphnia;
                }
                else if (EC50Daphnia != 0)
                {
                    result = Math.Min(EC50Daphnia, result);
                }
                return result;
            }
        }
        public double BZV { get; set; }
        public double Dampdruk { get; set; }
        public double Molmassa { get; set; }
        public double Massa { get; set; }
        public int id { get; set; }
        public int ZbFlag { get; set; }
        public double ZbNumber { get; set; }
        public double ZbConcentration { get; set; }
        public double ZbChgIC50 { get; set; }
        public double ZbChgEC50 { get; set; }

        /// <summary>
        /// An acid or base whose EC50/IC50 can be derived from its pH (see ComponentUtil.CalculatePH).
        /// </summary>
        public bool IsZuurOrBaseEffect { get { return ZbFlag > 0 && ZbNumber * ZbConcentration != 0; } }
        public bool IsZbDefaultChanged { get { return APUData.IsDefaultValueChanged(Naam, ZbFlag, ZbChgIC50, ZbChgEC50); } }

        /// <summary>
        /// The first pass copies every property that has both a getter and a setter, except the
        /// indexer, and captures Count from the source. The second pass needs that count and copies
        /// Item[0] to Item[Count-1]. Get-only properties such as LC50 are skipped. Values are
        /// assigned as they are, so reference-type values end up shared with inStof, not cloned.
        /// </summary>
        public void copyfrom(TStof inStof)
        {
            System.Reflection.PropertyInfo[] infoarr = typeof(TStof).GetProperties();
            int iMaxindex = 0;
            string ccItem = "Item";
            foreach (System.Reflection.PropertyInfo inf in infoarr)
            {
                if (inf.Name != ccItem)
                {
                    System.Reflection.MethodInfo getmethod = inf.GetGetMethod();
                    if (getmethod != null)
                    {
                        object value = inf.GetValue(inStof, null);
                        if (inf.Name == "Count") iMaxindex = int.Parse(value.ToString());
                        System.Reflection.MethodInfo setmethdod = inf.GetSetMethod();
                        if (setmethdod != null)
                        {
                            inf.SetValue(this, value, null);
                        }
                    }
                }
            }
            foreach (System.Reflection.PropertyInfo inf in infoarr)
            {
                if (inf.Name == ccItem)
                {
                    for (int i = 0; i < iMaxindex; i++)
                    {
                        System.Reflection.MethodInfo getmethod = inf.GetGetMethod();
                        if (getmethod != null)
                        {
                            object value = inf.GetValue(inStof, new object[] { i });
                            System.Reflection.MethodInfo setmethdod = inf.GetSetMethod();
                            if (setmethdod != null)
                            {
                                inf.SetValue(this, value, new object[] { i });
                            }
                        }
                    }
                }
            }
        }
    }
}
