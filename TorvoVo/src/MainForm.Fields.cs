/*
 * Holds the main window's shared state and its startup sequence. The constructor publishes the
 * instance through the static App property, builds the controls and applies localized texts.
 * MainForm_Load then docks the panels, which assigns myView and the list controls. It registers
 * three delegates with GoUtils: one serializes a GraphDoc to bytes, one rebuilds a document from
 * an APUNode's graphDocBuffer, and one creates a fresh GraphView. Finally it opens a blank project
 * from the template database and fills the recent-projects menu. Static fields carry project name
 * and label settings that other code reads through the public accessors.
 */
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
        /// <summary>
        /// Assigned in the constructor, so App returns the most recently constructed MainForm and
        /// is null until one exists.
        /// </summary>
        private static MainForm myMainForm = null;
        public static MainForm App { get { return myMainForm; } }

        /// <summary>
        /// The four panel fields are filled by LoadDockPanel, either from a restored layout through
        /// GetContentFromPersistString or as new panels; LoadAllPanels may replace them with fresh
        /// instances.
        /// </summary>
        private DiagramViewPanelForm viewPanel;
        private LagenPanelForm lagenPanel;
        private LegendaPanelForm legendaDockPanel;
        private UnitPropertiesPanelForm unitPropertiesPanel;
        /// <summary>
        /// Comes from viewPanel.getView() in LoadDockPanel, so it is null until MainForm_Load has
        /// run; GetCurrentGraphView and CurrentView return this same reference.
        /// </summary>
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
        /// <summary>
        /// Keyed by diagram object with a decimal width and height per entry;
        /// RefreshTwinkleNodeList empties it.
        /// </summary>
        private Dictionary<GoObject, nodeInfo> listUnit = new Dictionary<GoObject, nodeInfo>();
        private GoObject selectedNodeInToolbar;
        /// <summary>
        /// One image instance is reused: the background chooser renames it and adds it to the
        /// background layer, and the on and off handlers add or remove this same object.
        /// </summary>
        private GoImage backGroundImage = new GoImage();
        private string bgFileName;
        /// <summary>
        /// Captured by the field initializer, so it holds the UI culture of the thread that
        /// constructs the form, before the constructor body runs.
        /// </summary>
        private CultureInfo MainCulture = Thread.CurrentThread.CurrentUICulture;
        /// <summary>
        /// The database file the open project lives in; New and Import point it at the template,
        /// OpenProject at the chosen file, and Save writes back to it.
        /// </summary>
        private string DataSourceFilePath;
        /// <summary>
        /// Template database under the user's application data folder; New and Import open it, and
        /// Save As copies it when the current data source file no longer exists.
        /// </summary>
        private string OriginalDataSource = CommonPath.GetUserAppDataFilePath("Proteus.sdf");
        /// <summary>
        /// True after New or Import and false after a successful OpenProject; while true, Save goes
        /// through Save As so a file name is chosen first.
        /// </summary>
        private bool IsNewProject;
        private bool isModified;
        private string importFileName;
        /// <summary>
        /// OpenSDF replaces the "[file_path]" token with the project path; the EF template feeds
        /// the entity context and the DS template the version compatibility check.
        /// </summary>
        private const string EFConnectionTemplate = "Data Source=[file_path]";
        private const string DSConnectionTemplate = "Data Source=[file_path]";
        private int defaultFontSize;

        /// <summary>
        /// Order matters: the instance is published first, InitializeComponent then creates the
        /// controls, and only after that can I18nPage set their texts without touching null fields.
        /// </summary>
        public MainForm()
        {
            myMainForm = this;
            InitializeComponent();
            I18nPage();
            // The help file path is the resource's relative path joined to the executable's
            // folder.
            helpProvider1.HelpNamespace = Path.Combine(Application.StartupPath, Resources.HelpKeywords.HelpFile_Path);
        }

        /// <summary>
        /// Sets the menu, toolbar and status texts from the MainForm resources, each key named after
        /// its control; the Tools menu's align items take the texts of the hidden Align menu.
        /// </summary>
        private void I18nPage()
        {
            L_Message.Text = Resources.MainForm.L_Message_Text;
            L_Zoom.Text = Resources.MainForm.L_Zoom_Text;
            Tsb_Calculate.ToolTipText = Resources.MainForm.Tsb_Calculate_ToolTipText;
            Tsb_Copy.ToolTipText = Resources.MainForm.Tsb_Copy_ToolTipText;
            Tsb_Cut.ToolTipText = Resources.MainForm.Tsb_Cut_ToolTipText;
            Tsb_Help.ToolTipText = Resources.MainForm.Tsb_Help_ToolTipText;
            Tsb_New.ToolTipText = Resources.MainForm.Tsb_New_ToolTipText;
            Tsb_Open.ToolTipText = Resources.MainForm.Tsb_Open_ToolTipText;
            Tsb_Paste.ToolTipText = Resources.MainForm.Tsb_Paste_ToolTipText;
            Tsb_Print.ToolTipText = Resources.MainForm.Tsb_Print_ToolTipText;
            Tsb_Questionnaire.ToolTipText = Resources.MainForm.Tsb_Questionnaire_ToolTipText;
            Tsb_Rapport.ToolTipText = Resources.MainForm.Tsb_Rapport_ToolTipText;
            Tsb_RekenResultaat.ToolTipText = Resources.MainForm.Tsb_RekenResultaat_ToolTipText;
            Tsb_Save.ToolTipText = Resources.MainForm.Tsb_Save_ToolTipText;
            tsbStoffen.ToolTipText = Resources.MainForm.tsbStoffen_tooltip;
            Tsl_DoorstroomUnits.Text = Resources.MainForm.Tsl_DoorstroomUnits_Text;
            Tsl_RiskUnits.Text = Resources.MainForm.Tsl_RiskUnits_Text;
            Tsl_WaterSystemen.Text = Resources.MainForm.Tsl_WaterSystemen_Text;
            Tsmi_Aan.Text = Resources.MainForm.Tsmi_Aan_Text;
            Tsmi_About.Text = Resources.MainForm.Tsmi_About_Text;
            Tsmi_Align.Text = Resources.MainForm.Tsmi_Align_Text;
            Tsmi_AlignBovenzijde.Text = Tsmi_AlignTopMenu.Text = Resources.MainForm.Tsmi_AlignBovenzijde_Text;
            Tsmi_AlignHorizontaalCenter.Text = Tsmi_AlignCenterMenu.Text = Resources.MainForm.Tsmi_AlignHorizontaalCenter_Text;
            Tsmi_AlignLinkerzijde.Text = Tsmi_AlignLeftMenu.Text = Resources.MainForm.Tsmi_AlignLinkerzijde_Text;
            Tsmi_AlignMenu.Text = Resources.MainForm.Tsmi_AlignMenu_Text;
            Tsmi_AlignOnderzijde.Text = Tsmi_AlignBottomMenu.Text = Resources.MainForm.Tsmi_AlignOnderzijde_Text;
            Tsmi_AlignRechterzijde.Text = Tsmi_AlignRightMenu.Text = Resources.MainForm.Tsmi_AlignRechterzijde_Text;
            Tsmi_AlignVerticaalMidden.Text = Tsmi_AlignVerticalCenterMenu.Text = Resources.MainForm.Tsmi_AlignVerticaalMidden_Text;
            Tsmi_Analyse.Text = Resources.MainForm.Tsmi_Analyse_Text;
            Tsmi_BerekenRisicos.Text = Resources.MainForm.Tsmi_BerekenRisicos_Text;
            Tsmi_BerekenRisWithoutQ.Text = Resources.MainForm.Tsmi_BerekenRisicosWithoutQ_Text;
            Tsmi_Bestand.Text = Resources.MainForm.Tsmi_Bestand_Text;
            Tsmi_Bewaar.Text = Resources.MainForm.Tsmi_Bewaar_Text;
            Tsmi_BewaarAls.Text = Resources.MainForm.Tsmi_BewaarAls_Text;
            Tsmi_CollapseNodes.Text = Resources.MainForm.Tsmi_CollapseNodes_Text;
            Tsmi_CompanyData.Text = Resources.MainForm.Tsmi_CompanyData_Text;
            Tsmi_CompanyData.ToolTipText = Resources.MainForm.Tsmi_CompanyData_ToolTipText;
            Tsmi_Copy.Text = Resources.MainForm.Tsmi_Copy_Text;
            Tsmi_Cut.Text = Resources.MainForm.Tsmi_Cut_Text;
            Tsmi_DataExplorer.Text = Resources.MainForm.Tsmi_DataExplorer_Text;
            Tsmi_Delete.Text = Resources.MainForm.Tsmi_Delete_Text;
            Tsmi_Disclaimer.Text = Resources.MainForm.Tsmi_Disclaimer_Text;
            Tsmi_DockAllePanelen.Text = Resources.MainForm.Tsmi_DockAllePanelen_Text;
            Tsmi_Edit.Text = Resources.MainForm.Tsmi_Edit_Text;
            Tsmi_Exit.Text = Resources.MainForm.Tsmi_Exit_Text;
            Tsmi_ExpandNodes.Text = Resources.MainForm.Tsmi_ExpandNodes_Text;
            Tsmi_GridAan.Text = Resources.MainForm.Tsmi_GridAan_Text;
            Tsmi_Groepeer.Text = Resources.MainForm.Tsmi_Groepeer_Text;
            Tsmi_Help.Text = Resources.MainForm.Tsmi_Help_Text;
            Tsmi_Help1.Text = Resources.MainForm.Tsmi_Help1_Text;
            Tsmi_HuidigeLaagVerwijderen.Text = Resources.MainForm.Tsmi_HuidigeLaagVerwijderen_Text;
            Tsmi_ImportProteus2.Text = Resources.MainForm.Tsmi_ImportProteus2_Text;
            Tsmi_KiesAchtergrond.Text = Resources.MainForm.Tsmi_KiesAchtergrond_Text;
            Tsmi_LagenOverview.Text = Resources.MainForm.Tsmi_LagenOverview_Text;
            Tsmi_Languagechoice.Text = Resources.MainForm.Tsmi_Languagechoice_Text;
            Tsmi_Lay.Text = Resources.MainForm.Tsmi_Lay_Text;
            Tsmi_Legenda.Text = Resources.MainForm.Tsmi_Legenda_Text;
            Tsmi_NewProject.Text = Resources.MainForm.Tsmi_NewProject_Text;
            Tsmi_NieuweLaag.Text = Resources.MainForm.Tsmi_NieuweLaag_Text;
            Tsmi_Ongroepeer.Text = Resources.MainForm.Tsmi_Ongroepeer_Text;
            Tsmi_OpenProject.Text = Resources.MainForm.Tsmi_OpenProject_Text;
            Tsmi_Overview.Text = Resources.MainForm.Tsmi_Overview_Text;
            Tsmi_Paste.Text = Resources.MainForm.Tsmi_Paste_Text;
            Tsmi_Print.Text = Resources.MainForm.Tsmi_Print_Text;
            Tsmi_PrintPreview.Text = Resources.MainForm.Tsmi_PrintPreview_Text;
            Tsmi_Questionnaire.Text = Resources.MainForm.Tsmi_Questionnaire_Text;
            Tsmi_Rapportage.Text = Resources.MainForm.Tsmi_Rapportage_Text;
            tsmi_Recent.Text = Resources.MainForm.Tsmi_Recent_Text;
            Tsmi_Redo.Text = Resources.MainForm.Tsmi_Redo_Text;
            Tsmi_RekenResultaat.Text = Resources.MainForm.Tsmi_RekenResultaat_Text;
            Tsmi_removeBackground.Text = Resources.MainForm.Tsmi_RemoveBackground;
            Tsmi_SaveAsImage.Text = Resources.MainForm.Tsmi_SaveAsImage_Text;
            Tsmi_SelectAll.Text = Resources.MainForm.Tsmi_SelectAll_Text;
            tsmi_ShowLabel.Text = Resources.MainForm.Tsmi_ShowLabel_Text;
            Tsmi_Stoffen.Text = Resources.MainForm.Tsmi_Stoffen_Text;
            Tsmi_ToggleName.Text = Resources.MainForm.Tsmi_ToggleName;
            Tsmi_ToggleOnvolledigeUnitsIndicator.Text = Resources.MainForm.Tsmi_ToggleOnvolledigeUnitsIndicator_Text;
            Tsmi_ToggleSnap.Text = Resources.MainForm.Tsmi_ToggleSnap_Text;
            Tsmi_Tools.Text = Resources.MainForm.Tsmi_Tools_Text;
            Tsmi_ToonAchterwaartsPas.Text = Resources.MainForm.Tsmi_ToonAchterwaartsPas_Text;
            Tsmi_ToonVoorwaartsPad.Text = Resources.MainForm.Tsmi_ToonVoorwaartsPad_Text;
            Tsmi_Uit.Text = Resources.MainForm.Tsmi_Uit_Text;
            Tsmi_Undo.Text = Resources.MainForm.Tsmi_Undo_Text;
            Tsmi_View.Text = Resources.MainForm.Tsmi_View_Text;
            Tsmi_ZoomIn.Text = Resources.MainForm.Tsmi_ZoomIn_Text;
            Tsmi_ZoomNormaal.Text = Resources.MainForm.Tsmi_ZoomNormaal_Text;
            Tsmi_ZoomPassend.Text = Resources.MainForm.Tsmi_ZoomPassend_Text;
            Tsmi_ZoomUit.Text = Resources.MainForm.Tsmi_ZoomUit_Text;
        }

        /// <summary>
        /// LoadDockPanel must run first because it assigns myView, which the next line and the
        /// registered delegates rely on.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            LoadDockPanel();
            myView.Name = "goProteusDiagramView";
            AppStatus.Initialize(this);
            // The serializer casts to GraphDoc and stores it with its Location, or an empty string
            // when Location is null; any other document type throws InvalidCastException.
            GoUtils.Register(doc => { MemoryStream ms = new MemoryStream(); ((GraphDoc)doc).Store(ms, ((GraphDoc)doc).Location ?? ""); return ms.ToArray(); });
            // The loader casts to APUNode and wraps its graphDocBuffer in a stream, so it expects
            // an APUNode whose buffer is set.
            GoUtils.Register(node => GraphDoc.Load(new MemoryStream(((APUNode)node).graphDocBuffer), ""));
            GoUtils.Register(() => new GraphView());
            // Null sender and event args are passed; the handler uses neither and sets up a blank
            // project from the template database.
            NewToolStripMenuItem_Click(null, null);
            LoadRecentprojectMenu();
        }

        public GraphView GetCurrentGraphView()
        {
            return myView;
        }

        /// <summary>
        /// These members expose static project state and the current view to other code through the
        /// form instance; they read or write the same fields the menu handlers use.
        /// </summary>
        public string CurrentProjectName { get { return projectName; } }
        public GoView CurrentView { get { return myView; } }
        public UnitBottomLabelType NodeBottomLabelType { get { return BottomLabelType; } }
        public bool IsShowLabel { get { return ShowLabel; } }
        public void SetCurrentDocModified(bool flag) { SetDocModified(flag); }
        public void SetCurrentDocument(GoDocument doc) { myView.Document = doc; }
        /// <summary>
        /// Only clears the cached node size map; entries are rebuilt elsewhere.
        /// </summary>
        public void RefreshTwinkleNodeList() { listUnit.Clear(); }
        private struct nodeInfo
        {
            public decimal Width;
            public decimal Height;
        }

        /// <summary>
        /// Static, so shared by every MainForm instance; New and Import reset it to an empty
        /// string.
        /// </summary>
        public static string projectName = "";
        public static bool ShowLabel = true;
        /// <summary>
        /// Defaults to ShortName but is overwritten by OpenSDF with the value stored in the opened
        /// project database.
        /// </summary>
        public static UnitBottomLabelType BottomLabelType = UnitBottomLabelType.ShortName;
    }
}
