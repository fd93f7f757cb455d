/*
 * Holds the acid and base EC50 and IC50 values, each read through GetConstant with a built-in
 * fallback. Also defines the integer flag that marks a choice as acid, base, neither or not yet
 * made. GetZbFlagText gives one flag's Dutch label, and GetZbFlagOptions gives all four pairs.
 * Both use the same keys and texts.
 */
using System.Collections.Generic;

namespace TorvoVo.DataModel
{
    public class PhConstant : Constant
    {
        private static float GetConstant(string name, float defaultValue)
        {
            return (float)Constant.GetConstant(name, defaultValue);
        }

        private const string ZUUR_PH_EC50_NAME = "Zuur.Ph.EC50";
        /// <summary>
        /// This field is evaluated once when the type initializes, so it keeps whatever GetConstant
        /// returned at that moment.
        /// </summary>
        public static readonly float ZuurPhEC50 = GetConstant(ZUUR_PH_EC50_NAME, 1.19f);

        private const string ZUUR_PH_IC50_NAME = "Zuur.Ph.IC50";
        public static readonly float ZuurPhIC50 = GetConstant(ZUUR_PH_IC50_NAME, 3.15f);

        private const string BASE_PH_EC50_NAME = "Base.Ph.EC50";
        public static readonly float BasePhEC50 = GetConstant(BASE_PH_EC50_NAME, 1.11f);

        private const string BASE_PH_IC50_NAME = "Base.Ph.IC50";
        public static readonly float BasePhIC50 = GetConstant(BASE_PH_IC50_NAME, 2.7f);

        public const string ZB_FLAG_NONE_TEXT = "Maak een keuze";
        public const string ZB_FLAG_GVB_TEXT = "Geen van beide";
        public const string ZB_FLAG_ZUUR_TEXT = "Zuur";
        public const string ZB_FLAG_BASE_TEXT = "Base";

        /// <summary>
        /// -1 means no choice yet and 0 means neither. These two values, with 1 and 2 below, are
        /// the only keys either method knows.
        /// </summary>
        public const int ZB_FLAG_NONE = -1;
        public const int ZB_FLAG_GVB = 0;
        /// <summary>
        /// 酸=1
        /// </summary>
        public const int ZB_FLAG_ZUUR = 1;
        /// <summary>
        /// 基=2
        /// </summary>
        public const int ZB_FLAG_BASE = 2;

        /// <summary>
        /// Any other flag, for example 5, yields an empty string.
        /// </summary>
        public static string GetZbFlagText(int flag)
        {
            switch (flag)
            {
                case ZB_FLAG_NONE: return ZB_FLAG_NONE_TEXT;
                case ZB_FLAG_GVB: return ZB_FLAG_GVB_TEXT;
                case ZB_FLAG_ZUUR: return ZB_FLAG_ZUUR_TEXT;
                case ZB_FLAG_BASE: return ZB_FLAG_BASE_TEXT;
                default: return string.Empty;
            }
        }

        /// <summary>
        /// A fresh dictionary is built per call, so callers may modify it. The entries are added in
        /// the order -1, 0, 1, 2.
        /// </summary>
        public static Dictionary<int, string> GetZbFlagOptions()
        {
            return new Dictionary<int, string>(4)
            {
                { ZB_FLAG_NONE, ZB_FLAG_NONE_TEXT },
                { ZB_FLAG_GVB, ZB_FLAG_GVB_TEXT },
                { ZB_FLAG_ZUUR, ZB_FLAG_ZUUR_TEXT },
                { ZB_FLAG_BASE, ZB_FLAG_BASE_TEXT }
            };
        }
    }
}
