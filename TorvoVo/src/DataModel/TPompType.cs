/*
 * Drain and valve setups, from no drain through manual to automatic with single or double level
 * control; NietIngevuld is the zero default.
 */
using System;

namespace TorvoVo.DataModel
{
    [Serializable]
    public enum TPompType
    {
        [System.ComponentModel.Description("Niet ingevuld")]
        NietIngevuld,

        [System.ComponentModel.Description("Geen afvoe")]
        GeenAfvoer,

        /// <summary>
        /// From here on the Description texts do not match the member names, so any lookup by label
        /// has to read the attribute, not the name.
        /// </summary>
        [System.ComponentModel.Description("Handbediend (bij put)")]
        HandafsluiterGesloten,

        [System.ComponentModel.Description("Handbediend (op afstand)")]
        HandafsluiterOpen,

        [System.ComponentModel.Description("Automatisch (enkelvoudige niveaucontrole)")]
        AutoAfsluiter,

        [System.ComponentModel.Description("Automatisch  (dubbele niveauconrole)")]
        AfvoerOpen
    }
}
