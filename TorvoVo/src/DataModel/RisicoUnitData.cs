/*
 * Declares an empty, serializable, abstract subclass of APUData for risk unit data.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace TorvoVo.DataModel
{
    [Serializable]
    public abstract class RisicoUnitData : APUData
    {

    }
}
