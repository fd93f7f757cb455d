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
using TorvoVo.DataModel;
using TorvoVo.DataUtils;
using TorvoVo.Utility;
using TorvoVo.Utils;
using TorvoVo.subgraphing;
using TorvoVo.nodes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Linq.Expressions;

namespace TorvoVo
{
    public partial class MainForm : Form, IAppStatus
    {
        private static MainForm myMainForm = null;
        public static MainForm App { get { return myMainForm; } }

        private DiagramViewPanelForm viewPanel;
        private LagenPanelForm lagenPanel;
        private LegendaPanelForm legendaDockPanel;
        private UnitPropertiesPanelForm unitPropertiesPanel;
        private GraphView myView;
        private CheckedListBox myLagen;
        private CheckedListBox myLegenda;
        private myPropertyBrowser myUnitProperties;
        private Form myOverviewForm;
        private GoOverview myOverview;
        private CalculationProgressForm progressForm;
        private ImportProgressForm importProgressForm;
        private WaitingForm waitingForm;
        private CalculationResultForm resultForm;
        private Dictionary<string, Form> dicForms = new Dictionary<string, Form>();
        private Dictionary<GoObject, nodeInfo> listUnit = new Dictionary<GoObject, nodeInfo>();
        private GoObject selectedNodeInToolbar;
        private GoImage backGroundImage = new GoImage();
        private string bgFileName;
        private CultureInfo MainCulture = Thread.CurrentThread.CurrentUICulture;
        private string DataSourceFilePath;
        private string OriginalDataSource = CommonPath.GetUserAppDataFilePath("Proteus.sdf");
        private bool IsNewProject;
        private bool isModified;
        private string importFileName;
        private const string EFConnectionTemplate = "Data Source=[file_path]";
        private const string DSConnectionTemplate = "Data Source=[file_path]";
        private int defaultFontSize;

        public MainForm()
        {
            myMainForm = this;
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            LoadDockPanel();
            myView.Name = "goProteusDiagramView";
            AppStatus.Initialize(this);
            GoUtils.Register(doc => { MemoryStream ms = new MemoryStream(); ((GraphDoc)doc).Store(ms, ((GraphDoc)doc).Location ?? ""); return ms.ToArray(); });
            GoUtils.Register(node => GraphDoc.Load(new MemoryStream(((APUNode)node).graphDocBuffer), ""));
            GoUtils.Register(() => new GraphView());
            NewToolStripMenuItem_Click(null, null);
            LoadRecentprojectMenu();
        }

        public GraphView GetCurrentGraphView()
        {
            return myView;
        }

        public string CurrentProjectName { get { return projectName; } }
        public GoView CurrentView { get { return myView; } }
        public UnitBottomLabelType NodeBottomLabelType { get { return BottomLabelType; } }
        public bool IsShowLabel { get { return ShowLabel; } }
        public void SetCurrentDocModified(bool flag) { SetDocModified(flag); }
        public void SetCurrentDocument(GoDocument doc) { myView.Document = doc; }
        public void RefreshTwinkleNodeList() { listUnit.Clear(); }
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
