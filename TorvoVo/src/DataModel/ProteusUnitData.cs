/*
 * Holds the property data behind Proteus units and keeps the bergend and bufferend volume grids in
 * step. ProteusUnitData builds the valve and volume properties when it is constructed. When the
 * property browser validates a cell, PropertyValueValidated hands off to SetBergendAndBufferend.
 * That method reads both volume grids, passes their units and values to a SetBergendAndBufferend
 * overload, and writes the returned counterpart value into the other grid and its property.
 * OverslagData adds transfer-point fields on top of this base.
 */
using System;
using TorvoVo.subgraphing;
using TorvoVo.DataModel;
using TorvoVo.Utility;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using TorvoVo.nodes;
using System.Linq.Expressions;
using System.ComponentModel;
using TorvoVo.Resources;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// Base class for all Proteus Unit data.
    /// </summary>
    [Serializable()]
    public abstract class ProteusUnitData : APUData
    {
        /// <summary>
        /// These names also serve as lookup keys: the edited grid's first cell is compared against
        /// them, and the volume grids are found by the first two, so renaming one stops the volume
        /// sync.
        /// </summary>
        public const string BergendVolumeName = "Bergend volume";
        public const string BufferendVolumeName = "Bufferend volume";
        public const string ActiverenPompName = "Volume activeren pomp";

        public PropertyDataStruct afsluiterDoorstromen { get; set; }
        public PropertyDataStruct afsluiterBufferen { get; set; }

        public PropertyDataStruct bergendVolume { get; set; }
        public PropertyDataStruct bufferendVolume { get; set; }



        
        public ProteusUnitData()
            : base()
        {
            // Doorstromen defaults to an open drain and bufferen to no drain, and both are hidden from the
            // property browser.
            afsluiterDoorstromen = new PropertyDataStruct("Afsluiter(doorstromen)", ((int)TAfsluiterSet.AfvoerOpen).ToString(), null, AfsluiterSelectionItems, null, typeof(TAfsluiterSet));
            afsluiterBufferen = new PropertyDataStruct("Afsluiter(bufferen)", ((int)TAfsluiterSet.GeenAfvoer).ToString(), null, AfsluiterSelectionItems, null, typeof(TAfsluiterSet));

            afsluiterDoorstromen.propertyVisible = false;
            afsluiterBufferen.propertyVisible = false;

            // Both volumes start at "0" but in different default units, litres for bergend and
            // cubic metres for bufferend, so each grid's unit in column 1 is passed along with its
            // value.
            bergendVolume = new PropertyDataStruct(BergendVolumeName, "0", "l", null, volumeUnit, false);
            bufferendVolume = new PropertyDataStruct(BufferendVolumeName, "0", "m3", null, volumeUnit, false);
        }

        public override void PropertyValueValidated(object s, myDataGridViewCellValidatedEventArgs e)
        {
            SetBergendAndBufferend(s, e);
        }

        public void SetBergendAndBufferend(object s, myDataGridViewCellValidatedEventArgs e)
        {
            DataGridView dg = s as DataGridView;            
            // Acts only when column 2, the value column, of an editable text cell has been
            // validated, so unit changes and combo edits pass through untouched.
            if (dg != null && e.e.ColumnIndex == 2 && dg.CurrentCell is DataGridViewTextBoxCell && !dg.ReadOnly)
            {
                // Row 0, column 0 holds the property name, so each grid carries one property. An
                // edit to the pump volume also gets past this check, and it counts as a
                // non-bergend edit because isBergend is false for it.
                string name = dg.Rows[0].Cells[0].Value.ToString();
                if (name != BergendVolumeName && name != BufferendVolumeName && name != ActiverenPompName)
                {
                    return;
                }
                // Nothing is synced unless both volumes are shown in the browser.
                if (!bergendVolume.propertyVisible || !bufferendVolume.propertyVisible)
                {
                    return;
                }
                bool isBergend = name == BergendVolumeName;
                DataGridView dgBergend = getDataGridViewByName(e.MyPropertyBrowser.myGrids, bergendVolume.propertyName);
                DataGridView dgBufferend = getDataGridViewByName(e.MyPropertyBrowser.myGrids, bufferendVolume.propertyName);

                string sBergendUnit = dgBergend.Rows[0].Cells[1].Value.ToString();
                string sBufferendUnit = dgBufferend.Rows[0].Cells[1].Value.ToString();

                // A NoData cell maps to -1 and an empty cell to 0, so -1 marks a missing value.
                // For example, bergend NoData with bufferend 12 passes -1 and 12.
                double sBergendVolume = 0;
                if (TorvoVo.Resources.strings.NoData.Equals(dgBergend.Rows[0].Cells[2].Value))
                {
                    sBergendVolume = -1;
                }
                else if (!string.IsNullOrEmpty(dgBergend.Rows[0].Cells[2].Value.ToString()) && !TorvoVo.Resources.strings.NoData.Equals(dgBergend.Rows[0].Cells[2].Value))
                {
                    sBergendVolume = Convert.ToDouble(dgBergend.Rows[0].Cells[2].Value.ToString());
                }

                double sBufferendVolume = 0;
                if (TorvoVo.Resources.strings.NoData.Equals(dgBufferend.Rows[0].Cells[2].Value))
                {
                    sBufferendVolume = -1;
                }
                else if (!string.IsNullOrEmpty(dgBufferend.Rows[0].Cells[2].Value.ToString()) && !TorvoVo.Resources.strings.NoData.Equals(dgBufferend.Rows[0].Cells[2].Value))
                {
                    sBufferendVolume = Convert.ToDouble(dgBufferend.Rows[0].Cells[2].Value.ToString());
                }

                double result = 0;


                // Values are written only when the overload returns true. A result of -1 puts
                // NoData back in both grids and properties. Any other result, say 12, goes into
                // the grid and property of the volume that was not edited, keeping that grid cell
                // equal to its stored propertyValue.
                if (SetBergendAndBufferend(isBergend, sBergendUnit, sBufferendUnit, sBergendVolume, sBufferendVolume, out result))
                {
                    if (result == -1)
                    {
                        dgBergend.Rows[0].Cells[2].Value = TorvoVo.Resources.strings.NoData;
                        bergendVolume.propertyValue = TorvoVo.Resources.strings.NoData;
                        dgBufferend.Rows[0].Cells[2].Value = TorvoVo.Resources.strings.NoData;
                        bufferendVolume.propertyValue = TorvoVo.Resources.strings.NoData;
                    }
                    else
                    {
                        if (isBergend)
                        {
                            dgBufferend.Rows[0].Cells[2].Value = result;
                            bufferendVolume.propertyValue = result.ToString();
                        }
                        else
                        {
                            dgBergend.Rows[0].Cells[2].Value = result;
                            bergendVolume.propertyValue = result.ToString();
                        }
                    }
                }
            }


        }
    }

    /// <summary>
    /// Overslag data model data.
    /// </summary>
    [Serializable()]
    public class OverslagData : ProteusUnitData
    {
        public PropertyDataStruct Oppervlak { get; set; }
        public PropertyDataStruct BlusStof { get; set; }
        public PropertyDataStruct Diameteroverslagverbinding { get; set; }
        public PropertyDataStruct Stoffen { get; set; }


        /// <summary>
        /// base() has already built the valve and volume properties. Area, diameter and
        /// extinguishing agent start as NoData, with hectares and metres as default units, and the
        /// substance register starts with no value.
        /// </summary>
        public OverslagData()
            : base()
        {
            afsluiterBufferen.propertyVisible = false;
            Oppervlak = new PropertyDataStruct("Oppervlak", TorvoVo.Resources.strings.NoData, "ha", null, areaUnit);
            BlusStof = new PropertyDataStruct("BlusStof", TorvoVo.Resources.strings.NoData, null, null, null);
            Diameteroverslagverbinding = new PropertyDataStruct("Diameter overslagverbinding", TorvoVo.Resources.strings.NoData, "m", null, lengthUnit);
            Stoffen = new PropertyDataStruct("Stofregister", null, null, null, null);
        }
    }
}
