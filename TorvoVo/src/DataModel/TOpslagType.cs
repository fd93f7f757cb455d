/*
 * Storage construction types with 0 meaning not filled in; Enkelwandig and DoubleContainment have
 * no Description attribute, while the others have Dutch or English texts.
 */
using System;

namespace TorvoVo.DataModel
{
    [Serializable]
    public enum TOpslagType
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        otNietIngevuld,

        Enkelwandig,

        [System.ComponentModel.Description("Eenvoudige beschermwand")]
        EenvoudigeBeschermwand,

        DoubleContainment,

        [System.ComponentModel.Description("Full containment")]
        FullContainment,

        [System.ComponentModel.Description("Custom")]
        Custom
    }
}
