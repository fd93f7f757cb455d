/*
 * Holds the settings of one extra grid column that an editor adds to its Columns list: name, value
 * type, default, caption, and the options for checking its value.
 */
using System;

namespace TorvoVo.forms
{
    public class StoffenColumn
    {
        public string ColumnName { get; set; }
        public Type ColumnType { get; set; }
        public object DefaultValue { get; set; }
        public string Caption { get; set; }
        public bool NeedCheck { get; set; }
        public string ErrorMessage { get; set; }
        public string NoneSelectedString { get; set; }
        public bool CheckRange { get; set; }
        /// <summary>
        /// The bounds are nullable and, in these editors, set together with CheckRange, as in the
        /// pipeline fraction's 0 to 100.
        /// </summary>
        public float? minValue { get; set; }
        public float? maxValue { get; set; }
    }
}
