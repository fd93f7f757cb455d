/*
 * Describes one column by name, type, default value, caption and validation settings; it only
 * holds data and performs no checks itself.
 */
using System;

namespace TorvoVo.forms
{
    public class StoffenColumn
    {
        #region Constructors/Destructors
        public StoffenColumn() { }
        #endregion
        public string ColumnName { get; set; }
        public Type ColumnType { get; set; }
        public object DefaultValue { get; set; }
        public string Caption { get; set; }
        public bool NeedCheck { get; set; }
        public string ErrorMessage { get; set; }
        public string NoneSelectedString { get; set; }
        public bool CheckRange { get; set; }
        /// <summary>
        /// Both bounds are nullable, so either may be absent.
        /// </summary>
        public Nullable<Single> minValue { get; set; }
        public Nullable<Single> maxValue { get; set; }
    }
}
