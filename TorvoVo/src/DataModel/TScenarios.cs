/*
 * Numbers event scenarios from 1 upward, mostly implicitly, with trailing comments giving each
 * value; mixed-case aliases reuse existing values.
 */
namespace TorvoVo.DataModel
{
    // **WARNING**
    //
    // DO NOT REORDER THIS ENUM, ONLY ADD ITEMS AT THE END
    public enum TScenarios
    {
        /// <summary>
        /// Starting at 1 leaves 0 without a member, so default(TScenarios) formats as "0".
        /// </summary>
        OVERVULLEN = 1,
        CONTINUFALEN, // 2
        INSTANTAANFALEN, // 3
        SPIGOT,   // 4
        TOPPING,  // 5
        OVERSLAG, // 6
        FALENVERBINDING,// 7
        AANVARINGGEMEERDSCHIP, // 8
        LEKKAGEVERBINDING, // 9
        OVERVULLENSCHEEPSTANK, // 10
        FALEN_VERPAKKING, // 11
        FALEN_TA, // 12
        FALEN_OVERSLAGVERBINDING_TA, // 13
        LEK_OVERSLAGVERBINDING_TA, // 14
        OVERVULLEN_TA, // 15
        FALEN_SKW, // 16
        OVERVULLEN_SKW, // 17
        FALENOVERSLAGVERBINDING_SKW, // 18
        LEKOVERSLAGVERBINDING_SKW, // 19
        WARMTEWISSELAARINTERNLEK, // 20
        WARMTEWISSELAARINTERNBREUK, // 21
        WARMTEWISSELAARMANTELLEK, // 22
        WARMTEWISSELAARMANTELBREUK, // 23
        INCORRECTAANSLUITEN, // 24
        KLEINEBRAND, // 25
        GROTEBRAND, // 26
        DOMINOBRAND, // 27
        MAXLOODSBRAND, // 28
        USERDEF, // 29
        OVERSLAGSCHIPAANVARINGGEMEERDSCHIPkl,//30
        TOPPINGBrand,//31
        LEIDINGBREUK,//32
        LEIDINGLEK,//33
        /// <summary>
        /// Each alias shares its value with an uppercase member (5, 4, 31), so Enum.ToString may
        /// return either name.
        /// </summary>
        Topping = TOPPING,
        Spigot = SPIGOT,
        Topping_Brand = TOPPINGBrand,
        /// <summary>
        /// Implicit numbering after the alias at 31 would give 32 and clash with LEIDINGBREUK, so
        /// 34 is set explicitly; the members after it run on to 38.
        /// </summary>
        Spigot_Brand = 34,
        Overstroom, // 35
        FireLocal, // 36
        FireDominoLocal, // 37
        FireDominoSpigot, // 38
    }
}
