using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;

using Northwoods.Go;
using WeifenLuo.WinFormsUI.Docking;
using TorvoVo.Views;
using TorvoVo.DAL;
using TorvoVo.Reports;
using TorvoVo.DataModel;
using System.Linq.Expressions;
using TorvoVo.Utilities;

namespace TorvoVo
{
    public partial class MainForm : Form
    {
        private static MainForm myMainForm = null;
        private struct nodeInfo
        {
            public decimal Width;
            public decimal Height;
        }

        public static string projectName = "";
        public static bool ShowLabel = true;
        public static UnitBottomLabelType BottomLabelType = UnitBottomLabelType.ShortName;
    }
}
