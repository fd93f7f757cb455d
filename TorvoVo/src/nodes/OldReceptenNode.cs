/*
 * Plain holder with two settable lists, string-array properties and OldComponentNode components;
 * neither list is created here, so both are null until assigned.
 */
using System.Collections.Generic;
using Northwoods.Go;
using System.Windows.Forms;

namespace TorvoVo.nodes
{
    public class OldReceptenNode
    {
        private List<string[]> _Property;
        public List<string[]> Property
        {
            get
            {
                return this._Property;
            }
            set
            {
                this._Property = value;
            }
        }

        private List<OldComponentNode> _Components;
        public List<OldComponentNode> Components
        {
            get { return this._Components; }
            set { this._Components = value; }
        }
    }
}
