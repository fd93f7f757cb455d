/*
 * A tree node that holds rows of string-array properties and a list of child nodes of its own
 * type.
 */
using System.Collections.Generic;
using System.Data.SqlServerCe;
using TorvoVo.DataModel;
using Northwoods.Go;
using System.Windows.Forms.DataVisualization.Charting;
using TorvoVo.forms;


using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.Serialization;

namespace TorvoVo.nodes
{
    public class OldComponentNode
    {
        private List<string[]> _Property;
        /// <summary>
        /// This field is public, so callers can reach it past the property. Both properties pass
        /// values straight through, so each list stays null until it is assigned.
        /// </summary>
        public List<OldComponentNode> _SubComponents;

        public List<string[]> Property
        {
            get { return _Property; }
            set { _Property = value; }
        }

        public List<OldComponentNode> SubComponents
        {
            get { return _SubComponents; }
            set { _SubComponents = value; }
        }
    }
}
