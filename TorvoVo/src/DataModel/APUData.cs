/*
 * Base for the data behind a diagram unit: it carries the unit's id, name, description and
 * substance and recipe tables, and it handles edits made in a property browser. The edit handlers
 * treat each property as its own DataGridView whose row 0 holds the item name in cell 0, the unit
 * in cell 1 and the value in cell 2. A typed value goes PropertyValueValidating → validateNumber →
 * GetLimitRange → CompareLimitRange, and only then is the parsed value written back.
 * UnitSelectedIndexChanged converts a value when its unit changes, through SI and the static unit
 * dictionaries. The static constructor fills those dictionaries once for all subclasses, which
 * override the virtual handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using TorvoVo.subgraphing;
using TorvoVo.Utility;
using System.Windows.Forms;
using TorvoVo.Resources;
using TorvoVo.nodes;
using TorvoVo.DataUtils;

namespace TorvoVo.DataModel
{
    /// <summary>
    /// Instances can be binary-serialized; the static lookup dictionaries below are never part of
    /// that, because static fields are not serialized.
    /// </summary>
    [Serializable()]
    public abstract class APUData
    {
        #region Properties
        
        /// <summary>
        /// Excluded from serialization so that subscribers are not written out with the data; after
        /// deserialization the field is null until something subscribes again.
        /// </summary>
        [NonSerialized()]
        public TorvoVo.Utility.Common.PropertyChanged PropertyChangedEvent = null;

        /// <summary>
        /// Filled in the constructor from Calculation.UnitID.ToString(), so each instance takes
        /// whatever that value is at the moment of construction.
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public PropertyDataStruct naam { get; set; }

        /// <summary>
        /// 説明
        /// </summary>
        public PropertyDataStruct omschrijving { get; set; }

        protected int X { get; set; }

        protected int Y { get; set; }

        protected Color LabelColor { get; set; }

        protected Color LabelFont { get; set; }

        public DataTable StoffenSubData { get; set; }

        public DataTable ReceptenSubData { get; set; }

        public String[] ReceptenUnitsType = new String[] { };

        public String[] StofUnitsType = new String[] { };

        public List<KeyValuePair<String, DataTable>> StofRegisters = new List<KeyValuePair<string, DataTable>>();
        #endregion

        #region Enum

        
        /// <summary>
        /// Unit dictionaries shared by every APUData; initializeEnum replaces these empty
        /// instances. UnitSelectedIndexChanged searches their Values, in declaration order, to
        /// decide which unit family a chosen unit belongs to.
        /// </summary>
        public static Dictionary<string, string> volumeUnit = new Dictionary<string, string>();

        
        public static Dictionary<string, string> volumeRateUnit = new Dictionary<string, string>();

        
        public static Dictionary<string, string> flowRateUnit = new Dictionary<string, string>();

        
        public static Dictionary<string, string> massFlowUnit = new Dictionary<string, string>();

        
        public static Dictionary<string, string> densityUnit = new Dictionary<string, string>();

        
        public static Dictionary<string, string> chanceUnit = new Dictionary<string, string>();

        
        public static Dictionary<string, string> lengthUnit = new Dictionary<string, string>();

        
        public static Dictionary<string, string> areaUnit = new Dictionary<string, string>();
        
        public static Dictionary<string, string> frequencyUnit = new Dictionary<string, string>();

        /// <summary>
        /// Selection lists for combo-box properties. Unlike the unit dictionaries these keep their
        /// instances, because initializeEnum passes them to EnumHelper to be filled in place.
        /// </summary>
        public static Dictionary<string, string> AfsluiterSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> BlusstofSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> TypeloodsSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> BlusinstallatieSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> DeurenOrRookluikenSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> ToezichtSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> TypeoverslagverbindingSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> TypeOpslagtankSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> BrandbeveiligingsSysteemSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> OvervulbeveiligingSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> ControleSelectionItems = new Dictionary<string, string>();

        public static Dictionary<string, string> FactorForChannelSelectionItems = new Dictionary<string, string>();
        public static Dictionary<string, string> FactorForRiverSelectionItems = new Dictionary<string, string>();
        public static Dictionary<string, string> PompTypeSelectionItems = new Dictionary<string, string>();
        public static Dictionary<string, string> TypeZuiveringSelectionItems = new Dictionary<string, string>();
        public static Dictionary<string, string> TypeDoorstromingSelectionItems = new Dictionary<string, string>();
        public static Dictionary<string, string> DrainageToplayerSelectionItems = new Dictionary<string, string>();
        public static Dictionary<string, string> HaveEnmuSelectionItems = new Dictionary<string, string>();

        #endregion Enum

        /// <summary>
        /// Every unit starts with a name property and a description property; the description
        /// starts with the strings.NoData marker, which the validator accepts as "no value".
        /// </summary>
        public APUData()
        {
            naam = new PropertyDataStruct(
                                "Naam"
                                , "Naam van een proteus unit"
                                , null
                                , null
                                , null);

            omschrijving = new PropertyDataStruct(
                                "Omschrijving"
                                , strings.NoData
                                , null
                                , null
                                , null);

            id = Calculation.UnitID.ToString();
        }

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// dictionaries are ready before any handler reads them.
        /// </summary>
        static APUData()
        {
            initializeEnum();
        }

        private static void initializeEnum()
        {
            volumeUnit = UnitHelper.GetVolumeUnit();
            volumeRateUnit = UnitHelper.GetVolumeRateUnit();
            flowRateUnit = UnitHelper.GetFlowRateUnit();
            massFlowUnit = UnitHelper.GetMassFlowUnit();
            densityUnit = UnitHelper.GetDensityUnit();
            chanceUnit = UnitHelper.GetChanceUnit();
            lengthUnit = UnitHelper.GetLengthUnit();
            areaUnit = UnitHelper.GetAreaUnit();
            frequencyUnit = UnitHelper.GetFrequencyUnit();

            // The target dictionary is an argument here, so the field must already hold an
            // instance; these fields are initialized inline, and inline initializers run before
            // this static constructor.
            EnumHelper.GetDictionaryWithInt(typeof(TAfsluiterSet), AfsluiterSelectionItems);
            EnumHelper.GetDictionary(typeof(TBlusStof), BlusstofSelectionItems);
            EnumHelper.GetDictionaryWithInt(typeof(TTypeLoods), TypeloodsSelectionItems);
            EnumHelper.GetDictionaryWithInt(typeof(TBlusInstallatie), BlusinstallatieSelectionItems);
            EnumHelper.GetDictionary(typeof(TAutomatisme), DeurenOrRookluikenSelectionItems);
            EnumHelper.GetDictionary(typeof(TToezicht), ToezichtSelectionItems);
            EnumHelper.GetDictionary(typeof(TTypeVerbinding), TypeoverslagverbindingSelectionItems);
            EnumHelper.GetDictionary(typeof(TOpslagType), TypeOpslagtankSelectionItems);
            EnumHelper.GetDictionary(typeof(TBrandBeveiligingsSysteem), BrandbeveiligingsSysteemSelectionItems);
            EnumHelper.GetDictionary(typeof(TOvervulBeveiliging), OvervulbeveiligingSelectionItems);
            EnumHelper.GetDictionary(typeof(TControle), ControleSelectionItems);
            EnumHelper.GetDictionaryWithInt(typeof(FactorForChannel), FactorForChannelSelectionItems);
            EnumHelper.GetDictionaryWithInt(typeof(FactorForRiver), FactorForRiverSelectionItems);
            EnumHelper.GetDictionary(typeof(TPompType), PompTypeSelectionItems);
            EnumHelper.GetDictionary(typeof(TTypeRWZI), TypeZuiveringSelectionItems);
            EnumHelper.GetDictionary(typeof(TDoorstroming), TypeDoorstromingSelectionItems);
            EnumHelper.GetDictionary(typeof(TSkimmerAfvoerset), DrainageToplayerSelectionItems);
            EnumHelper.GetDictionary(typeof(TTrueFalse), HaveEnmuSelectionItems);
        }

        /// <summary>
        /// An instance field initializer, so it takes the message text that
        /// GeneralForm.MSG_InvalidInput holds when the object is constructed, not when validation
        /// runs.
        /// </summary>
        private string invalidMessage = GeneralForm.MSG_InvalidInput;

        /// <summary>
        /// データ修正時行う
        /// </summary>
        /// <param name="s"></param>
        /// <param name="e"></param>
        public virtual void PropertyValueValidating(object s, myDataGridViewCellValidatingEventArgs e)
        {
            // Only edits of the value column (index 2) in an editable grid, where the current cell
            // is a text box, are checked; combo-box cells and other columns pass unchecked.
            DataGridView dataGridView = s as DataGridView;
            if ((dataGridView != null) && (e.e.ColumnIndex == 2)
                && (dataGridView.CurrentCell is DataGridViewTextBoxCell)
                && !dataGridView.ReadOnly)
            {
                // Row 0 describes the property: cell 0 is the name used to look up limits, cell 1
                // is the optional unit that scales them.
                String itemName = dataGridView.Rows[0].Cells[0].Value.ToString();
                String unitName = "";
                if (dataGridView.Rows[0].Cells[1].Value != null)
                {
                    unitName = dataGridView.Rows[0].Cells[1].Value.ToString();
                }

                String target = "";
                if (dataGridView.CurrentCell != null && dataGridView.CurrentCell.EditedFormattedValue != null)
                {
                    target = dataGridView.CurrentCell.EditedFormattedValue.ToString();
                }

                // Free-text properties are compared in lower case and skip all checks, so a name
                // or description may hold any text.
                if (itemName.ToLower().Equals("naam") || itemName.ToLower().Equals("omschrijving") || itemName.ToLower().Equals("identificatie"))
                {
                    return;
                }

                // Clearing the cell is accepted: the value becomes the NoData marker rather than
                // an empty string, and the edit goes on.
                if (String.IsNullOrEmpty(target))
                {
                    dataGridView.CurrentCell.Value = strings.NoData;
                    return;
                }

                // The marker itself counts as valid, so a cell showing it can be left unchanged
                // without a range or number error.
                if (strings.NoData.Equals(target))
                {
                    return;
                }

                // validateNumber may rewrite target to its normalized number text; that rewritten
                // text is what is stored below on success.
                if (!validateNumber(ref target, itemName, unitName))
                {
                    e.e.Cancel = true;

                    // Cancelling alone keeps the cell in edit mode. When one of the browser's
                    // grids still has focus the edit is restarted so the user can correct the
                    // value; otherwise the focus has left the browser, and it is cleared.
                    bool focused = false;
                    foreach (DataGridView myGrid in e.MyPropertyBrowser.myGrids)
                    {
                        if (myGrid.Focused)
                        {
                            focused = true;
                        }
                    }

                    if (focused)
                    {
                        e.e.Cancel = true;
                        dataGridView.CancelEdit();
                        dataGridView.BeginEdit(true);
                    }
                    else
                    {
                        e.MyPropertyBrowser.Clear();
                    }

                    return;
                }

                // The edit is committed first; otherwise the edited text in the cell would take
                // the place of the normalized value set on the next line.
                dataGridView.EndEdit();
                dataGridView.Rows[0].Cells[2].Value = target;
            }
        }

        public virtual void PropertyValueValidated(object s, myDataGridViewCellValidatedEventArgs e)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bergendFlg">bergend/bufferend</param>
        /// <param name="bergendUnit"></param>
        /// <param name="bufferendUnit"></param>
        /// <param name="bergend"></param>
        /// <param name="bufferend"></param>
        /// <param name="volume"></param>
        /// <returns></returns>
        public bool SetBergendAndBufferend(Boolean bergendFlg, String bergendUnit, String bufferendUnit, double bergend, double bufferend, out Double volume)
        {
            // The out value stays 0 in both cases that return false: an unknown unit, and
            // bufferend not greater than bergend.
            volume = 0;
            MeasurementUnit measurementUnitOfBergend = ManageComponentHelper.GetMeasurementUnit(
                bergendUnit, DataProvider.MeasurementUnits.ToList());
            MeasurementUnit measurementUnitOfBufferend = ManageComponentHelper.GetMeasurementUnit(
                bufferendUnit, DataProvider.MeasurementUnits.ToList());

            // Both names must match a measurement unit in DataProvider, because the comparison
            // needs the ToSIUnit factor of each.
            if (measurementUnitOfBergend == null || measurementUnitOfBufferend == null)
            {
                return false;
            }
            // Bufferend cannot be greater than bergend.
            if (bufferend * Convert.ToDouble(measurementUnitOfBufferend.ToSIUnit) >
                bergend * Convert.ToDouble(measurementUnitOfBergend.ToSIUnit))
            {
                // The flag picks which value is converted into the other's unit. Example: bergend
                // 2 with ToSIUnit 1 and bufferend 3000 with ToSIUnit 0.001 gives 3 > 2; with the
                // flag set and a bufferend FromSIUnit of 1000, volume = 2 × 1 × 1000 = 2000, in
                // bufferend's unit.
                if (bergendFlg)
                {
                    volume = bergend * Convert.ToDouble(measurementUnitOfBergend.ToSIUnit) *
                        Convert.ToDouble(measurementUnitOfBufferend.FromSIUnit);
                }
                else
                {
                    // Without the flag, bufferend is converted into bergend's unit instead,
                    // multiplying by bergend's FromSIUnit.
                    volume = bufferend * Convert.ToDouble(measurementUnitOfBufferend.ToSIUnit) *
                        Convert.ToDouble(measurementUnitOfBergend.FromSIUnit);
                }
               
                return true;
            }
            // Equal values in SI also end here, since the check above is a strict greater-than.
            return false;
        }

        /// <summary>
        /// 数值入力有効性チェック
        /// </summary>
        /// <param name="target">数値</param>
        /// <param name="itemName">項目名</param>
        /// <param name="unitName">単位名</param>
        /// <returns></returns>
        public bool validateNumber(ref String target, String itemName, String unitName)
        {
            double number;
            double minValue;
            double maxValue;

            // With a unit, the limits, which are stored in SI, are first scaled to that unit;
            // without one they are used as stored. When no limit is defined for the property, only
            // the number check below applies.
            if (!String.IsNullOrEmpty(unitName))
            {
                if (GetLimitRange(itemName, unitName, out minValue, out maxValue)
                    && !CompareLimitRange(target, itemName, unitName, minValue, maxValue))
                {
                    return false;
                }
            }
            else
            {
                if (GetLimitRange(itemName, out minValue, out maxValue)
                    && !CompareLimitRange(target, itemName, unitName, minValue, maxValue))
                {
                    return false;
                }
            }

            // Also needed when a range exists, because CompareLimitRange only runs when
            // GetLimitRange finds limits. Text such as "abc" fails here with the general
            // invalid-input message.
            if (!double.TryParse(target, out number))
            {
                MessageBox.Show(invalidMessage, GeneralForm.MSG_Error);
                return false;
            }
            // The stored text is the round-tripped double, so input such as "007" becomes "7".
            target = number.ToString();
            return true;
        }

        private bool CompareLimitRange(String target, String itemName, String unitName, double minValue, double maxValue)
        {
            double value = 0;
            // Built before parsing so the same range message serves both the overflow case and the
            // out-of-range case.
            String strErrorMessage = String.Format(ManageComponentsCode.ErrorLimit, itemName, minValue, maxValue, unitName);

            // Each parse failure shows a message and returns false; only an overflow gets the
            // range message, and the other failures get the invalid-input message.
            try
            {
                value = double.Parse(target);
            }
            catch (FormatException)
            {
                MessageBox.Show(invalidMessage, GeneralForm.MSG_Error);
                return false;
            }
            catch (OverflowException)
            {
                MessageBox.Show(strErrorMessage, ConstantHelper.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            catch (Exception)
            {
                MessageBox.Show(invalidMessage, GeneralForm.MSG_Error);
                return false;
            }

            // Both bounds are inclusive: with limits 0 and 10, the values 0 and 10 pass while 10.5
            // fails.
            if (minValue > value || maxValue < value)
            {
                MessageBox.Show(strErrorMessage, ConstantHelper.MessageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            return true;
        }


        /// <summary>
        /// 下限値上限値を取得
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="MeasumentUnitName">単位名</param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        private bool GetLimitRange(string propertyName, string MeasumentUnitName, out double minValue, out double maxValue)
        {
            // The SI limits are fetched first; a missing range stops here and returns false, so no
            // check is made at all.
            if (!GetLimitRange(propertyName, out minValue, out maxValue)) return false;
            var unit = ManageComponentHelper.GetMeasurementUnit(MeasumentUnitName, DataProvider.MeasurementUnits.ToList());
            // An unknown unit name leaves the SI limits unscaled but still reports a range.
            // Example: SI limits 0 and 10 with FromSIUnit 1000 become 0 and 10000.
            if (unit != null)
            {
                minValue = minValue * Convert.ToDouble(unit.FromSIUnit);
                maxValue = maxValue * Convert.ToDouble(unit.FromSIUnit);
            }
            return true;
        }

        /// <summary>
        /// 下限値上限値を取得
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <returns></returns>
        private bool GetLimitRange(string propertyName, out double minValue, out double maxValue)
        {
            // Limits are keyed by the runtime class name without "Data", in lower case, so a
            // subclass named FooData looks up "foo"; the key therefore depends on the subclass,
            // not on this base class.
            String compName = GetType().Name.Replace("Data", "").ToLower();
            LimitRange limitRange = ManageComponentHelper.GetLimitRange(compName, propertyName, DataProvider.LimitRanges.ToList());

            minValue = 0;
            maxValue = 0;

            // Both outs are 0 when no limit exists; callers must check the return value before
            // using them.
            if (limitRange == null) return false;

            minValue = Convert.ToDouble(limitRange.Minvalue);
            maxValue = Convert.ToDouble(limitRange.Maxvalue);

            return true;
        }

        /// <summary>
        /// 単位の下拉リスト変更時動作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void UnitSelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs while the unit combo is being edited: the formatted value is the newly chosen
            // unit, while the cell's Value still holds the previous one.
            DataGridViewComboBoxEditingControl comboBox = sender as DataGridViewComboBoxEditingControl;
            DataGridView dataGridView = comboBox.EditingControlDataGridView;
            string value = comboBox.EditingControlFormattedValue.ToString();

            // Read before the change is committed, which makes it the unit the current value is
            // expressed in.
            string oldUnitValue = dataGridView.CurrentCell.Value.ToString();

            string propertyValue = dataGridView.Rows[0].Cells[3].Value.ToString();

            // An empty value or the NoData marker has nothing to convert, so the unit change
            // leaves the value cell alone.
            if (String.IsNullOrEmpty(propertyValue) || strings.NoData.Equals(propertyValue)) return;

            List<MeasurementUnit> measurementUnits = null;
            List<MeasurementUnit> toMeasurementUnits = new List<MeasurementUnit>();
            List<MeasurementUnit> fromMeasurementUnits = new List<MeasurementUnit>();
            Nullable<double> number = 0;

            // The family is taken from the first dictionary whose values contain the new unit; if
            // none matches, measurementUnits stays null and nothing is converted.
            if (volumeUnit.Values.Contains(value)) measurementUnits = UnitHelper.GetUnitByType("Volume");
            else if (volumeRateUnit.Values.Contains(value)) measurementUnits = UnitHelper.GetUnitByType("FlowOrLoad");
            else if (flowRateUnit.Values.Contains(value)) measurementUnits = UnitHelper.GetUnitByType("Speed");
            else if (massFlowUnit.Values.Contains(value)) measurementUnits = UnitHelper.GetUnitByType("MassFlow");
            else if (densityUnit.Values.Contains(value)) measurementUnits = UnitHelper.GetUnitByType("Concentration");
            else if (chanceUnit.Values.Contains(value)) measurementUnits = UnitHelper.GetUnitByType("Chance");
            else if (lengthUnit.Values.Contains(value)) measurementUnits = UnitHelper.GetUnitByType("Length");
            else if (areaUnit.Values.Contains(value)) measurementUnits = UnitHelper.GetUnitByType("SurfaceArea");
            else if (frequencyUnit.Values.Contains(value)) measurementUnits = UnitHelper.GetUnitByType("Frequency");

            // toMeasurementUnits collects the family entries matching the old unit and
            // fromMeasurementUnits those matching the new one; only the first entry of each is
            // used.
            if (measurementUnits != null && measurementUnits.Count > 0)
            {
                foreach (var unit in measurementUnits)
                {
                    if (unit.Unit == oldUnitValue) { toMeasurementUnits.Add(unit); }
                }
                foreach (var unit in measurementUnits)
                {
                    if (unit.Unit == value) { fromMeasurementUnits.Add(unit); }
                }

                // The value is taken from the old unit into SI and then from SI into the new unit,
                // and the result replaces the value in cell 2.
                number = ManageComponentHelper.ConvertToSIUnit(toMeasurementUnits[0], propertyValue);

                dataGridView.Rows[0].Cells[2].Value = ManageComponentHelper.ConvertFromSIUnit(fromMeasurementUnits[0], number);
            }
        }

        public virtual void PropertySelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An acid (zbFlag 1) or base (2) whose changed IC50/EC50 differ from the defaults of
        /// PhConstant; a missing value counts as unchanged.
        /// </summary>
        public static bool IsDefaultValueChanged(string name, int zbFlag, double? zbChgIC50, double? zbChgEC50)
        {
            double ic50, ec50;
            // Only the acid and base flags have default values; any other flag returns false,
            // whatever the IC50 and EC50 values are.
            if (zbFlag == PhConstant.ZB_FLAG_ZUUR) { ic50 = PhConstant.ZuurPhIC50; ec50 = PhConstant.ZuurPhEC50; }
            else if (zbFlag == PhConstant.ZB_FLAG_BASE) { ic50 = PhConstant.BasePhIC50; ec50 = PhConstant.BasePhEC50; }
            else return false;
            // A tolerance of 1e-6 absorbs rounding, so a value of the default plus 0.0000005 still
            // counts as unchanged, while a difference of 0.00001 counts as changed.
            return (zbChgIC50.HasValue && Math.Abs(zbChgIC50.Value - ic50) > 1e-6)
                || (zbChgEC50.HasValue && Math.Abs(zbChgEC50.Value - ec50) > 1e-6);
        }

        public DataGridView getDataGridViewByName(List<DataGridView> myGrids, string propertyName)
        {
            if (myGrids == null || myGrids.Count == 0) return null;

            foreach (var item in myGrids)
            {
                // The match is exact and case-sensitive on cell 0 of row 0, and the first matching
                // grid wins.
                if (item.Rows[0].Cells[0].Value.ToString() == propertyName)
                    return item;
            }
            return null;
        }
    }
}
