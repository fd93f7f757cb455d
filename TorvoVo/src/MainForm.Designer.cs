namespace TorvoVo
{
    partial class MainForm
    {
        #region Windows Form Designer generated code
    private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            WeifenLuo.WinFormsUI.Docking.DockPanelSkin dockPanelSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPanelSkin();
            WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin autoHideStripSkin1 = new WeifenLuo.WinFormsUI.Docking.AutoHideStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient1 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin dockPaneStripSkin1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripSkin();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient dockPaneStripGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient2 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient2 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient3 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient dockPaneStripToolWindowGradient1 = new WeifenLuo.WinFormsUI.Docking.DockPaneStripToolWindowGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient4 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient5 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.DockPanelGradient dockPanelGradient3 = new WeifenLuo.WinFormsUI.Docking.DockPanelGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient6 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            WeifenLuo.WinFormsUI.Docking.TabGradient tabGradient7 = new WeifenLuo.WinFormsUI.Docking.TabGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusMessagePanel = new System.Windows.Forms.StatusStrip();
            this.L_Zoom = new System.Windows.Forms.ToolStripStatusLabel();
            this.L_Message = new System.Windows.Forms.ToolStripStatusLabel();
            this.DP_MainPanel = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.Tsb_New = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Open = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Save = new System.Windows.Forms.ToolStripButton();
            this.Tsb_SaveAs = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Print = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.Tsb_Cut = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Copy = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Paste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsb_Help = new System.Windows.Forms.ToolStripButton();
            this.tsbStoffen = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Questionnaire = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Calculate = new System.Windows.Forms.ToolStripButton();
            this.Tsb_RekenResultaat = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Rapport = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.Tsmi_Bestand = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_CompanyData = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_NewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_OpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_ImportProteus2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmi_Recent = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_Bewaar = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_BewaarAls = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_SaveAsImage = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Print = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_PrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Undo = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Redo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_Cut = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Paste = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_View = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_KiesAchtergrond = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Aan = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Uit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_GridAan = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_ToggleSnap = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmi_ShowLabel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_ToggleName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_ZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_ZoomUit = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_ZoomNormaal = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_ZoomPassend = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Overview = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_ExpandNodes = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_CollapseNodes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_ToggleOnvolledigeUnitsIndicator = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_ToonVoorwaartsPad = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_ToonAchterwaartsPas = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Lay = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_NieuweLaag = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_HuidigeLaagVerwijderen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_Groepeer = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Ongroepeer = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Align = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignLinkerzijde = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignHorizontaalCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignRechterzijde = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignBovenzijde = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignVerticaalMidden = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignOnderzijde = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignLeftMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignCenterMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignRightMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignTopMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignVerticalCenterMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_AlignBottomMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_LagenOverview = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_DataExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Legenda = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_DockAllePanelen = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Languagechoice = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Analyse = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Stoffen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_Questionnaire = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_BerekenRisicos = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_BerekenRisWithoutQ = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_RekenResultaat = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsmi_Rapportage = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Disclaimer = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_Help1 = new System.Windows.Forms.ToolStripMenuItem();
            this.Tsmi_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.Tsl_RiskUnits = new System.Windows.Forms.ToolStripLabel();
            this.Tsb_Bulkopslag = new System.Windows.Forms.ToolStripButton();
            this.Tsb_StukgoedOpslag = new System.Windows.Forms.ToolStripButton();
            this.Tsb_ProductieUnit = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Leiding = new System.Windows.Forms.ToolStripButton();
            this.Tsb_OverslagBulkschip = new System.Windows.Forms.ToolStripButton();
            this.Tsb_OverslagSchipStukgoed = new System.Windows.Forms.ToolStripButton();
            this.Tsb_OverslagSpoor = new System.Windows.Forms.ToolStripButton();
            this.Tsb_OverslagWeg = new System.Windows.Forms.ToolStripButton();
            this.Tsb_UserDefined = new System.Windows.Forms.ToolStripButton();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.Tsl_DoorstroomUnits = new System.Windows.Forms.ToolStripLabel();
            this.Tsb_Put = new System.Windows.Forms.ToolStripButton();
            this.Tsb_PompPut = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Riool = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Skimmer = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Bwzi = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.Tsb_PSplitter = new System.Windows.Forms.ToolStripButton();
            this.Tsb_QSplitter = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.Tsl_WaterSystemen = new System.Windows.Forms.ToolStripLabel();
            this.Tsb_Kanaal = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Rivier = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Estuarium = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Meer = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Sloot = new System.Windows.Forms.ToolStripButton();
            this.Tsb_StagnantWater = new System.Windows.Forms.ToolStripButton();
            this.Tsb_Rwzi = new System.Windows.Forms.ToolStripButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.kanaalNodeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.backgroundCalculationWorker = new System.ComponentModel.BackgroundWorker();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.bgwImport = new System.ComponentModel.BackgroundWorker();
            this.backgroundWaiting = new System.ComponentModel.BackgroundWorker();
            this.Tsmi_removeBackground = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.LeftToolStripPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusMessagePanel.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kanaalNodeBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusMessagePanel);
            this.helpProvider1.SetShowHelp(this.toolStripContainer1.BottomToolStripPanel, true);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.AutoScroll = true;
            this.toolStripContainer1.ContentPanel.Controls.Add(this.DP_MainPanel);
            this.helpProvider1.SetShowHelp(this.toolStripContainer1.ContentPanel, true);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(862, 375);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // toolStripContainer1.LeftToolStripPanel
            // 
            this.toolStripContainer1.LeftToolStripPanel.Controls.Add(this.toolStrip2);
            this.helpProvider1.SetShowHelp(this.toolStripContainer1.LeftToolStripPanel, true);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.helpProvider1.SetShowHelp(this.toolStripContainer1.RightToolStripPanel, true);
            this.helpProvider1.SetShowHelp(this.toolStripContainer1, true);
            this.toolStripContainer1.Size = new System.Drawing.Size(886, 514);
            this.toolStripContainer1.TabIndex = 13;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip4);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip3);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.helpProvider1.SetShowHelp(this.toolStripContainer1.TopToolStripPanel, true);
            // 
            // statusMessagePanel
            // 
            this.statusMessagePanel.AutoSize = false;
            this.statusMessagePanel.Dock = System.Windows.Forms.DockStyle.None;
            this.statusMessagePanel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.L_Zoom,
            this.L_Message});
            this.statusMessagePanel.Location = new System.Drawing.Point(0, 0);
            this.statusMessagePanel.Name = "statusMessagePanel";
            this.helpProvider1.SetShowHelp(this.statusMessagePanel, true);
            this.statusMessagePanel.Size = new System.Drawing.Size(886, 22);
            this.statusMessagePanel.TabIndex = 7;
            this.statusMessagePanel.Text = "statusStrip1";
            // 
            // L_Zoom
            // 
            this.L_Zoom.Name = "L_Zoom";
            this.L_Zoom.Size = new System.Drawing.Size(37, 17);
            this.L_Zoom.Text = "zoom";
            // 
            // L_Message
            // 
            this.L_Message.AutoSize = false;
            this.L_Message.Name = "L_Message";
            this.L_Message.Size = new System.Drawing.Size(200, 17);
            this.L_Message.Text = "message";
            // 
            // DP_MainPanel
            // 
            this.DP_MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DP_MainPanel.DockBackColor = System.Drawing.SystemColors.Control;
            this.DP_MainPanel.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.DP_MainPanel.Location = new System.Drawing.Point(0, 0);
            this.DP_MainPanel.Name = "DP_MainPanel";
            this.DP_MainPanel.Size = new System.Drawing.Size(862, 375);
            dockPanelGradient1.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient1.StartColor = System.Drawing.SystemColors.ControlLight;
            autoHideStripSkin1.DockStripGradient = dockPanelGradient1;
            tabGradient1.EndColor = System.Drawing.SystemColors.Control;
            tabGradient1.StartColor = System.Drawing.SystemColors.Control;
            tabGradient1.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            autoHideStripSkin1.TabGradient = tabGradient1;
            autoHideStripSkin1.TextFont = new System.Drawing.Font("Tahoma", 8.25F);
            dockPanelSkin1.AutoHideStripSkin = autoHideStripSkin1;
            tabGradient2.EndColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.StartColor = System.Drawing.SystemColors.ControlLightLight;
            tabGradient2.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.ActiveTabGradient = tabGradient2;
            dockPanelGradient2.EndColor = System.Drawing.SystemColors.Control;
            dockPanelGradient2.StartColor = System.Drawing.SystemColors.Control;
            dockPaneStripGradient1.DockStripGradient = dockPanelGradient2;
            tabGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            tabGradient3.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripGradient1.InactiveTabGradient = tabGradient3;
            dockPaneStripSkin1.DocumentGradient = dockPaneStripGradient1;
            dockPaneStripSkin1.TextFont = new System.Drawing.Font("Tahoma", 8.25F);
            tabGradient4.EndColor = System.Drawing.SystemColors.ActiveCaption;
            tabGradient4.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient4.StartColor = System.Drawing.SystemColors.GradientActiveCaption;
            tabGradient4.TextColor = System.Drawing.SystemColors.ActiveCaptionText;
            dockPaneStripToolWindowGradient1.ActiveCaptionGradient = tabGradient4;
            tabGradient5.EndColor = System.Drawing.SystemColors.Control;
            tabGradient5.StartColor = System.Drawing.SystemColors.Control;
            tabGradient5.TextColor = System.Drawing.SystemColors.ControlText;
            dockPaneStripToolWindowGradient1.ActiveTabGradient = tabGradient5;
            dockPanelGradient3.EndColor = System.Drawing.SystemColors.ControlLight;
            dockPanelGradient3.StartColor = System.Drawing.SystemColors.ControlLight;
            dockPaneStripToolWindowGradient1.DockStripGradient = dockPanelGradient3;
            tabGradient6.EndColor = System.Drawing.SystemColors.InactiveCaption;
            tabGradient6.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            tabGradient6.StartColor = System.Drawing.SystemColors.GradientInactiveCaption;
            tabGradient6.TextColor = System.Drawing.SystemColors.InactiveCaptionText;
            dockPaneStripToolWindowGradient1.InactiveCaptionGradient = tabGradient6;
            tabGradient7.EndColor = System.Drawing.Color.Transparent;
            tabGradient7.StartColor = System.Drawing.Color.Transparent;
            tabGradient7.TextColor = System.Drawing.SystemColors.ControlDarkDark;
            dockPaneStripToolWindowGradient1.InactiveTabGradient = tabGradient7;
            dockPaneStripSkin1.ToolWindowGradient = dockPaneStripToolWindowGradient1;
            dockPanelSkin1.DockPaneStripSkin = dockPaneStripSkin1;
            this.DP_MainPanel.Theme = new DockPanelTheme.PlainTheme(dockPanelSkin1);
            this.DP_MainPanel.TabIndex = defaultFontSize;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsb_New,
            this.Tsb_Open,
            this.Tsb_Save,
            this.Tsb_SaveAs,
            this.Tsb_Print,
            this.toolStripSeparator,
            this.Tsb_Cut,
            this.Tsb_Copy,
            this.Tsb_Paste,
            this.toolStripSeparator8,
            this.Tsb_Help,
            this.tsbStoffen,
            this.Tsb_Questionnaire,
            this.Tsb_Calculate,
            this.Tsb_RekenResultaat,
            this.Tsb_Rapport});
            this.toolStrip2.Location = new System.Drawing.Point(0, 3);
            this.toolStrip2.Name = "toolStrip2";
            this.helpProvider1.SetShowHelp(this.toolStrip2, true);
            this.toolStrip2.Size = new System.Drawing.Size(24, 322);
            this.toolStrip2.TabIndex = 12;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // Tsb_New
            // 
            this.Tsb_New.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_New.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_New.Image")));
            this.Tsb_New.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_New.Name = "Tsb_New";
            this.Tsb_New.Size = new System.Drawing.Size(22, 20);
            this.Tsb_New.ToolTipText = "New";
            this.Tsb_New.Click += new System.EventHandler(this.Tsb_New_Click);
            // 
            // Tsb_Open
            // 
            this.Tsb_Open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Open.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Open.Image")));
            this.Tsb_Open.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Open.Name = "Tsb_Open";
            this.Tsb_Open.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Open.ToolTipText = "Open";
            this.Tsb_Open.Click += new System.EventHandler(this.Tsb_Open_Click);
            // 
            // Tsb_Save
            // 
            this.Tsb_Save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Save.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Save.Image")));
            this.Tsb_Save.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Save.Name = "Tsb_Save";
            this.Tsb_Save.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Save.ToolTipText = "Save";
            this.Tsb_Save.Click += new System.EventHandler(this.Tsb_Save_Click);
            // 
            // Tsb_SaveAs
            // 
            this.Tsb_SaveAs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_SaveAs.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_SaveAs.Image")));
            this.Tsb_SaveAs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_SaveAs.Name = "Tsb_SaveAs";
            this.Tsb_SaveAs.Size = new System.Drawing.Size(22, 20);
            this.Tsb_SaveAs.Text = "SaveAs";
            this.Tsb_SaveAs.Click += new System.EventHandler(this.Tsb_SaveAs_Click);
            // 
            // Tsb_Print
            // 
            this.Tsb_Print.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Print.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Print.Image")));
            this.Tsb_Print.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Print.Name = "Tsb_Print";
            this.Tsb_Print.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Print.ToolTipText = "Print";
            this.Tsb_Print.Click += new System.EventHandler(this.Tsb_Print_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(22, 6);
            // 
            // Tsb_Cut
            // 
            this.Tsb_Cut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Cut.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Cut.Image")));
            this.Tsb_Cut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Cut.Name = "Tsb_Cut";
            this.Tsb_Cut.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Cut.ToolTipText = "Cut";
            this.Tsb_Cut.Click += new System.EventHandler(this.Tsb_Cut_Click);
            // 
            // Tsb_Copy
            // 
            this.Tsb_Copy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Copy.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Copy.Image")));
            this.Tsb_Copy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Copy.Name = "Tsb_Copy";
            this.Tsb_Copy.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Copy.ToolTipText = "Copy";
            this.Tsb_Copy.Click += new System.EventHandler(this.Tsb_Copy_Click);
            // 
            // Tsb_Paste
            // 
            this.Tsb_Paste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Paste.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Paste.Image")));
            this.Tsb_Paste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Paste.Name = "Tsb_Paste";
            this.Tsb_Paste.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Paste.ToolTipText = "Paste";
            this.Tsb_Paste.Click += new System.EventHandler(this.Tsb_Paste_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(22, 6);
            // 
            // Tsb_Help
            // 
            this.Tsb_Help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Help.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Help.Image")));
            this.Tsb_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Help.Name = "Tsb_Help";
            this.Tsb_Help.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Help.ToolTipText = "Help";
            this.Tsb_Help.Click += new System.EventHandler(this.Tsb_Help_Click);
            // 
            // tsbStoffen
            // 
            this.tsbStoffen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStoffen.Image = ((System.Drawing.Image)(resources.GetObject("tsbStoffen.Image")));
            this.tsbStoffen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStoffen.Name = "tsbStoffen";
            this.tsbStoffen.Size = new System.Drawing.Size(22, 20);
            this.tsbStoffen.ToolTipText = "Stoffen";
            this.tsbStoffen.Click += new System.EventHandler(this.tsbStoffen_Click);
            // 
            // Tsb_Questionnaire
            // 
            this.Tsb_Questionnaire.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Questionnaire.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Questionnaire.Image")));
            this.Tsb_Questionnaire.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Questionnaire.Name = "Tsb_Questionnaire";
            this.Tsb_Questionnaire.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Questionnaire.ToolTipText = "Questionnaire";
            this.Tsb_Questionnaire.Visible = false;
            this.Tsb_Questionnaire.Click += new System.EventHandler(this.Tsb_Questionnaire_Click);
            // 
            // Tsb_Calculate
            // 
            this.Tsb_Calculate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Calculate.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Calculate.Image")));
            this.Tsb_Calculate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Calculate.Name = "Tsb_Calculate";
            this.Tsb_Calculate.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Calculate.ToolTipText = "Start Berekening";
            this.Tsb_Calculate.Click += new System.EventHandler(this.Tsb_Calculate_Click);
            // 
            // Tsb_RekenResultaat
            // 
            this.Tsb_RekenResultaat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_RekenResultaat.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_RekenResultaat.Image")));
            this.Tsb_RekenResultaat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_RekenResultaat.Name = "Tsb_RekenResultaat";
            this.Tsb_RekenResultaat.Size = new System.Drawing.Size(22, 20);
            this.Tsb_RekenResultaat.ToolTipText = "Reken Resultaat";
            this.Tsb_RekenResultaat.Click += new System.EventHandler(this.Tsb_RekenResultaat_Click);
            // 
            // Tsb_Rapport
            // 
            this.Tsb_Rapport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Rapport.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Rapport.Image")));
            this.Tsb_Rapport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Rapport.Name = "Tsb_Rapport";
            this.Tsb_Rapport.Size = new System.Drawing.Size(22, 20);
            this.Tsb_Rapport.ToolTipText = "Rapport";
            this.Tsb_Rapport.Click += new System.EventHandler(this.Tsb_Rapport_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_Bestand,
            this.Tsmi_Edit,
            this.Tsmi_View,
            this.Tsmi_Lay,
            this.Tsmi_Align,
            this.Tsmi_Tools,
            this.Tsmi_Analyse,
            this.Tsmi_Help});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.helpProvider1.SetShowHelp(this.menuStrip1, true);
            this.menuStrip1.Size = new System.Drawing.Size(886, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // Tsmi_Bestand
            // 
            this.Tsmi_Bestand.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_CompanyData,
            this.Tsmi_NewProject,
            this.Tsmi_OpenProject,
            this.Tsmi_ImportProteus2,
            this.tsmi_Recent,
            this.toolStripSeparator2,
            this.Tsmi_Bewaar,
            this.Tsmi_BewaarAls,
            this.toolStripSeparator1,
            this.Tsmi_SaveAsImage,
            this.Tsmi_Print,
            this.Tsmi_PrintPreview,
            this.toolStripSeparator11,
            this.Tsmi_Exit});
            this.Tsmi_Bestand.Name = "Tsmi_Bestand";
            this.Tsmi_Bestand.Size = new System.Drawing.Size(61, 20);
            this.Tsmi_Bestand.Text = "Bestand";
            // 
            // Tsmi_CompanyData
            // 
            this.Tsmi_CompanyData.Name = "Tsmi_CompanyData";
            this.Tsmi_CompanyData.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_CompanyData.Text = "Bedrijfs gegevens";
            this.Tsmi_CompanyData.ToolTipText = "Bedrijfsgegevens";
            this.Tsmi_CompanyData.Click += new System.EventHandler(this.Tsmi_CompanyData_Click);
            // 
            // Tsmi_NewProject
            // 
            this.Tsmi_NewProject.Name = "Tsmi_NewProject";
            this.Tsmi_NewProject.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_NewProject.Text = "Nieuw";
            this.Tsmi_NewProject.Click += new System.EventHandler(this.NewToolStripMenuItem_Click);
            // 
            // Tsmi_OpenProject
            // 
            this.Tsmi_OpenProject.Name = "Tsmi_OpenProject";
            this.Tsmi_OpenProject.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.O | System.Windows.Forms.Keys.Control)));
            this.Tsmi_OpenProject.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_OpenProject.Text = "Open";
            this.Tsmi_OpenProject.Click += new System.EventHandler(this.Tsb_Open_Click);
            // 
            // Tsmi_ImportProteus2
            // 
            this.Tsmi_ImportProteus2.Name = "Tsmi_ImportProteus2";
            this.Tsmi_ImportProteus2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control)));
            this.Tsmi_ImportProteus2.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_ImportProteus2.Text = "Import Proteus 2";
            this.Tsmi_ImportProteus2.Click += new System.EventHandler(this.Tsmi_ImportProteus2_Click);
            // 
            // tsmi_Recent
            // 
            this.tsmi_Recent.Name = "tsmi_Recent";
            this.tsmi_Recent.Size = new System.Drawing.Size(199, 22);
            this.tsmi_Recent.Text = "toolStripMenuItem1";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(196, 6);
            // 
            // Tsmi_Bewaar
            // 
            this.Tsmi_Bewaar.Name = "Tsmi_Bewaar";
            this.Tsmi_Bewaar.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
            this.Tsmi_Bewaar.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_Bewaar.Text = "Bewaar";
            this.Tsmi_Bewaar.Click += new System.EventHandler(this.Tsb_Save_Click);
            // 
            // Tsmi_BewaarAls
            // 
            this.Tsmi_BewaarAls.Name = "Tsmi_BewaarAls";
            this.Tsmi_BewaarAls.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_BewaarAls.Text = "Bewaar als";
            this.Tsmi_BewaarAls.Click += new System.EventHandler(this.Tsb_SaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(196, 6);
            // 
            // Tsmi_SaveAsImage
            // 
            this.Tsmi_SaveAsImage.Name = "Tsmi_SaveAsImage";
            this.Tsmi_SaveAsImage.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_SaveAsImage.Text = "Save as image";
            this.Tsmi_SaveAsImage.Click += new System.EventHandler(this.Tsb_SaveAsImage_Click);
            // 
            // Tsmi_Print
            // 
            this.Tsmi_Print.Name = "Tsmi_Print";
            this.Tsmi_Print.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.P | System.Windows.Forms.Keys.Control)));
            this.Tsmi_Print.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_Print.Text = "Print";
            this.Tsmi_Print.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // Tsmi_PrintPreview
            // 
            this.Tsmi_PrintPreview.Name = "Tsmi_PrintPreview";
            this.Tsmi_PrintPreview.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_PrintPreview.Text = "Print preview";
            this.Tsmi_PrintPreview.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(196, 6);
            // 
            // Tsmi_Exit
            // 
            this.Tsmi_Exit.Name = "Tsmi_Exit";
            this.Tsmi_Exit.Size = new System.Drawing.Size(199, 22);
            this.Tsmi_Exit.Text = "Exit";
            this.Tsmi_Exit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // Tsmi_Edit
            // 
            this.Tsmi_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_Undo,
            this.Tsmi_Redo,
            this.toolStripSeparator4,
            this.Tsmi_Cut,
            this.Tsmi_Copy,
            this.Tsmi_Paste,
            this.Tsmi_Delete,
            this.toolStripSeparator3,
            this.Tsmi_SelectAll});
            this.Tsmi_Edit.Name = "Tsmi_Edit";
            this.Tsmi_Edit.Size = new System.Drawing.Size(64, 20);
            this.Tsmi_Edit.Text = "Wijzigen";
            // 
            // Tsmi_Undo
            // 
            this.Tsmi_Undo.Name = "Tsmi_Undo";
            this.Tsmi_Undo.Size = new System.Drawing.Size(147, 22);
            this.Tsmi_Undo.Text = "Undo";
            this.Tsmi_Undo.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // Tsmi_Redo
            // 
            this.Tsmi_Redo.Name = "Tsmi_Redo";
            this.Tsmi_Redo.Size = new System.Drawing.Size(147, 22);
            this.Tsmi_Redo.Text = "Redo";
            this.Tsmi_Redo.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(144, 6);
            // 
            // Tsmi_Cut
            // 
            this.Tsmi_Cut.Name = "Tsmi_Cut";
            this.Tsmi_Cut.Size = new System.Drawing.Size(147, 22);
            this.Tsmi_Cut.Text = "Knip";
            this.Tsmi_Cut.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // Tsmi_Copy
            // 
            this.Tsmi_Copy.Name = "Tsmi_Copy";
            this.Tsmi_Copy.Size = new System.Drawing.Size(147, 22);
            this.Tsmi_Copy.Text = "Kopieer";
            this.Tsmi_Copy.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // Tsmi_Paste
            // 
            this.Tsmi_Paste.Name = "Tsmi_Paste";
            this.Tsmi_Paste.Size = new System.Drawing.Size(147, 22);
            this.Tsmi_Paste.Text = "Plakken";
            this.Tsmi_Paste.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // Tsmi_Delete
            // 
            this.Tsmi_Delete.Name = "Tsmi_Delete";
            this.Tsmi_Delete.Size = new System.Drawing.Size(147, 22);
            this.Tsmi_Delete.Text = "Verwijder";
            this.Tsmi_Delete.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(144, 6);
            // 
            // Tsmi_SelectAll
            // 
            this.Tsmi_SelectAll.Name = "Tsmi_SelectAll";
            this.Tsmi_SelectAll.Size = new System.Drawing.Size(147, 22);
            this.Tsmi_SelectAll.Text = "Selecteer alles";
            this.Tsmi_SelectAll.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // Tsmi_View
            // 
            this.Tsmi_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_KiesAchtergrond,
            this.Tsmi_removeBackground,
            this.Tsmi_Aan,
            this.Tsmi_Uit,
            this.toolStripSeparator9,
            this.Tsmi_GridAan,
            this.Tsmi_ToggleSnap,
            this.toolStripSeparator14,
            this.tsmi_ShowLabel,
            this.toolStripSeparator19,
            this.Tsmi_ToggleName,
            this.toolStripSeparator20,
            this.Tsmi_ZoomIn,
            this.Tsmi_ZoomUit,
            this.Tsmi_ZoomNormaal,
            this.Tsmi_ZoomPassend,
            this.Tsmi_Overview,
            this.toolStripSeparator10,
            this.Tsmi_ExpandNodes,
            this.Tsmi_CollapseNodes,
            this.toolStripSeparator16,
            this.Tsmi_ToggleOnvolledigeUnitsIndicator,
            this.toolStripSeparator17,
            this.Tsmi_ToonVoorwaartsPad,
            this.Tsmi_ToonAchterwaartsPas});
            this.Tsmi_View.Name = "Tsmi_View";
            this.Tsmi_View.Size = new System.Drawing.Size(44, 20);
            this.Tsmi_View.Text = "View";
            this.Tsmi_View.DropDownOpening += new System.EventHandler(this.Tsmi_View_DropDownOpening);
            // 
            // Tsmi_KiesAchtergrond
            // 
            this.Tsmi_KiesAchtergrond.Name = "Tsmi_KiesAchtergrond";
            this.Tsmi_KiesAchtergrond.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_KiesAchtergrond.Text = "Kies achtergrond";
            this.Tsmi_KiesAchtergrond.Click += new System.EventHandler(this.kiesAchtergrondToolStripMenuItem_Click);
            // 
            // Tsmi_Aan
            // 
            this.Tsmi_Aan.Name = "Tsmi_Aan";
            this.Tsmi_Aan.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_Aan.Text = "Achtergrond Aan";
            this.Tsmi_Aan.Click += new System.EventHandler(this.switchBackgroundOn);
            // 
            // Tsmi_Uit
            // 
            this.Tsmi_Uit.Name = "Tsmi_Uit";
            this.Tsmi_Uit.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_Uit.Text = "Achtergrond Uit";
            this.Tsmi_Uit.Click += new System.EventHandler(this.switchBackgroundOff);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(254, 6);
            // 
            // Tsmi_GridAan
            // 
            this.Tsmi_GridAan.Checked = true;
            this.Tsmi_GridAan.CheckOnClick = true;
            this.Tsmi_GridAan.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Tsmi_GridAan.Name = "Tsmi_GridAan";
            this.Tsmi_GridAan.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_GridAan.Text = "Toggle Grid";
            this.Tsmi_GridAan.Click += new System.EventHandler(this.gridAanToolStripMenuItem_Click);
            // 
            // Tsmi_ToggleSnap
            // 
            this.Tsmi_ToggleSnap.Checked = true;
            this.Tsmi_ToggleSnap.CheckOnClick = true;
            this.Tsmi_ToggleSnap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Tsmi_ToggleSnap.Name = "Tsmi_ToggleSnap";
            this.Tsmi_ToggleSnap.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ToggleSnap.Text = "Toggle snap";
            this.Tsmi_ToggleSnap.Click += new System.EventHandler(this.toggleSnapToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(254, 6);
            // 
            // tsmi_ShowLabel
            // 
            this.tsmi_ShowLabel.Checked = true;
            this.tsmi_ShowLabel.CheckOnClick = true;
            this.tsmi_ShowLabel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmi_ShowLabel.Name = "tsmi_ShowLabel";
            this.tsmi_ShowLabel.Size = new System.Drawing.Size(257, 22);
            this.tsmi_ShowLabel.Text = "Tonen labels";
            this.tsmi_ShowLabel.Click += new System.EventHandler(this.tmsi_ShowLabel_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(254, 6);
            // 
            // Tsmi_ToggleName
            // 
            this.Tsmi_ToggleName.Name = "Tsmi_ToggleName";
            this.Tsmi_ToggleName.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Control)));
            this.Tsmi_ToggleName.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ToggleName.Text = "Toggle naam";
            this.Tsmi_ToggleName.Click += new System.EventHandler(this.Tsmi_ToggleName_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(254, 6);
            // 
            // Tsmi_ZoomIn
            // 
            this.Tsmi_ZoomIn.Name = "Tsmi_ZoomIn";
            this.Tsmi_ZoomIn.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F6 | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.Control)));
            this.Tsmi_ZoomIn.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ZoomIn.Text = "Zoom In";
            this.Tsmi_ZoomIn.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // Tsmi_ZoomUit
            // 
            this.Tsmi_ZoomUit.Name = "Tsmi_ZoomUit";
            this.Tsmi_ZoomUit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F6 | System.Windows.Forms.Keys.Shift)));
            this.Tsmi_ZoomUit.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ZoomUit.Text = "Zoom Uit";
            this.Tsmi_ZoomUit.Click += new System.EventHandler(this.zoomUitToolStripMenuItem_Click);
            // 
            // Tsmi_ZoomNormaal
            // 
            this.Tsmi_ZoomNormaal.Name = "Tsmi_ZoomNormaal";
            this.Tsmi_ZoomNormaal.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.F6 | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.Control)));
            this.Tsmi_ZoomNormaal.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ZoomNormaal.Text = "Zoom Normaal";
            this.Tsmi_ZoomNormaal.Click += new System.EventHandler(this.zoomNormaalToolStripMenuItem_Click);
            // 
            // Tsmi_ZoomPassend
            // 
            this.Tsmi_ZoomPassend.Name = "Tsmi_ZoomPassend";
            this.Tsmi_ZoomPassend.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.Tsmi_ZoomPassend.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ZoomPassend.Text = "Zoom Passend";
            this.Tsmi_ZoomPassend.Click += new System.EventHandler(this.zoomPassendToolStripMenuItem_Click);
            // 
            // Tsmi_Overview
            // 
            this.Tsmi_Overview.Name = "Tsmi_Overview";
            this.Tsmi_Overview.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_Overview.Text = "Overview";
            this.Tsmi_Overview.Click += new System.EventHandler(this.overviewToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(254, 6);
            // 
            // Tsmi_ExpandNodes
            // 
            this.Tsmi_ExpandNodes.Name = "Tsmi_ExpandNodes";
            this.Tsmi_ExpandNodes.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Control)));
            this.Tsmi_ExpandNodes.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ExpandNodes.Text = "Units uit elkaar";
            this.Tsmi_ExpandNodes.Click += new System.EventHandler(this.expandNodesToolStripMenuItem_Click);
            // 
            // Tsmi_CollapseNodes
            // 
            this.Tsmi_CollapseNodes.Name = "Tsmi_CollapseNodes";
            this.Tsmi_CollapseNodes.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control)));
            this.Tsmi_CollapseNodes.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_CollapseNodes.Text = "Units bij elkaar";
            this.Tsmi_CollapseNodes.Click += new System.EventHandler(this.collapseNodesToolStripMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(254, 6);
            // 
            // Tsmi_ToggleOnvolledigeUnitsIndicator
            // 
            this.Tsmi_ToggleOnvolledigeUnitsIndicator.Checked = true;
            this.Tsmi_ToggleOnvolledigeUnitsIndicator.CheckOnClick = true;
            this.Tsmi_ToggleOnvolledigeUnitsIndicator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Tsmi_ToggleOnvolledigeUnitsIndicator.Name = "Tsmi_ToggleOnvolledigeUnitsIndicator";
            this.Tsmi_ToggleOnvolledigeUnitsIndicator.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ToggleOnvolledigeUnitsIndicator.Text = "Toggle Onvolledige units indicator";
            this.Tsmi_ToggleOnvolledigeUnitsIndicator.Click += new System.EventHandler(this.toggleOnvolledigeUnitsIndicatorToolStripMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(254, 6);
            // 
            // Tsmi_ToonVoorwaartsPad
            // 
            this.Tsmi_ToonVoorwaartsPad.Name = "Tsmi_ToonVoorwaartsPad";
            this.Tsmi_ToonVoorwaartsPad.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ToonVoorwaartsPad.Text = "Toon voorwaarts pad";
            this.Tsmi_ToonVoorwaartsPad.Click += new System.EventHandler(this.toonVoorwaartsPadToolStripMenuItem_Click);
            // 
            // Tsmi_ToonAchterwaartsPas
            // 
            this.Tsmi_ToonAchterwaartsPas.Name = "Tsmi_ToonAchterwaartsPas";
            this.Tsmi_ToonAchterwaartsPas.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_ToonAchterwaartsPas.Text = "Toon achterwaarts pad";
            this.Tsmi_ToonAchterwaartsPas.Click += new System.EventHandler(this.toonAchterwaartsPasToolStripMenuItem_Click);
            // 
            // Tsmi_Lay
            // 
            this.Tsmi_Lay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_NieuweLaag,
            this.Tsmi_HuidigeLaagVerwijderen,
            this.toolStripSeparator13,
            this.Tsmi_Groepeer,
            this.Tsmi_Ongroepeer});
            this.Tsmi_Lay.Name = "Tsmi_Lay";
            this.Tsmi_Lay.Size = new System.Drawing.Size(51, 20);
            this.Tsmi_Lay.Text = "Lagen";
            this.Tsmi_Lay.DropDownOpening += new System.EventHandler(this.Tsmi_Lay_DropDownOpening);
            // 
            // Tsmi_NieuweLaag
            // 
            this.Tsmi_NieuweLaag.Name = "Tsmi_NieuweLaag";
            this.Tsmi_NieuweLaag.Size = new System.Drawing.Size(205, 22);
            this.Tsmi_NieuweLaag.Text = "Nieuwe laag";
            this.Tsmi_NieuweLaag.Click += new System.EventHandler(this.Tsmi_NieuweLaag_Click);
            // 
            // Tsmi_HuidigeLaagVerwijderen
            // 
            this.Tsmi_HuidigeLaagVerwijderen.Name = "Tsmi_HuidigeLaagVerwijderen";
            this.Tsmi_HuidigeLaagVerwijderen.Size = new System.Drawing.Size(205, 22);
            this.Tsmi_HuidigeLaagVerwijderen.Text = "Huidige laag verwijderen";
            this.Tsmi_HuidigeLaagVerwijderen.Click += new System.EventHandler(this.Tsmi_HuidigeLaagVerwijderen_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(202, 6);
            // 
            // Tsmi_Groepeer
            // 
            this.Tsmi_Groepeer.Name = "Tsmi_Groepeer";
            this.Tsmi_Groepeer.Size = new System.Drawing.Size(205, 22);
            this.Tsmi_Groepeer.Text = "Groepeer";
            this.Tsmi_Groepeer.Click += new System.EventHandler(this.groepeerUnitsMenuItem_Click);
            // 
            // Tsmi_Ongroepeer
            // 
            this.Tsmi_Ongroepeer.Name = "Tsmi_Ongroepeer";
            this.Tsmi_Ongroepeer.Size = new System.Drawing.Size(205, 22);
            this.Tsmi_Ongroepeer.Text = "Ongroepeer";
            this.Tsmi_Ongroepeer.Click += new System.EventHandler(this.ongroepeerUnitsMenuItem_Click);
            // 
            // Tsmi_Align
            // 
            this.Tsmi_Align.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_AlignLinkerzijde,
            this.Tsmi_AlignHorizontaalCenter,
            this.Tsmi_AlignRechterzijde,
            this.Tsmi_AlignBovenzijde,
            this.Tsmi_AlignVerticaalMidden,
            this.Tsmi_AlignOnderzijde});
            this.Tsmi_Align.Name = "Tsmi_Align";
            this.Tsmi_Align.Size = new System.Drawing.Size(47, 20);
            this.Tsmi_Align.Text = "Align";
            this.Tsmi_Align.Visible = false;
            // 
            // Tsmi_AlignLinkerzijde
            // 
            this.Tsmi_AlignLinkerzijde.Name = "Tsmi_AlignLinkerzijde";
            this.Tsmi_AlignLinkerzijde.Size = new System.Drawing.Size(208, 22);
            this.Tsmi_AlignLinkerzijde.Text = "Align linkerzijde";
            this.Tsmi_AlignLinkerzijde.Click += new System.EventHandler(this.alignLinkerzijdeToolStripMenuItem_Click);
            // 
            // Tsmi_AlignHorizontaalCenter
            // 
            this.Tsmi_AlignHorizontaalCenter.Name = "Tsmi_AlignHorizontaalCenter";
            this.Tsmi_AlignHorizontaalCenter.Size = new System.Drawing.Size(208, 22);
            this.Tsmi_AlignHorizontaalCenter.Text = "Align horizontaal midden";
            this.Tsmi_AlignHorizontaalCenter.Click += new System.EventHandler(this.alignHorizontaalCenterToolStripMenuItem_Click);
            // 
            // Tsmi_AlignRechterzijde
            // 
            this.Tsmi_AlignRechterzijde.Name = "Tsmi_AlignRechterzijde";
            this.Tsmi_AlignRechterzijde.Size = new System.Drawing.Size(208, 22);
            this.Tsmi_AlignRechterzijde.Text = "Align rechterzijde";
            this.Tsmi_AlignRechterzijde.Click += new System.EventHandler(this.alignRechterzijdeToolStripMenuItem_Click);
            // 
            // Tsmi_AlignBovenzijde
            // 
            this.Tsmi_AlignBovenzijde.Name = "Tsmi_AlignBovenzijde";
            this.Tsmi_AlignBovenzijde.Size = new System.Drawing.Size(208, 22);
            this.Tsmi_AlignBovenzijde.Text = "Align bovenzijde";
            this.Tsmi_AlignBovenzijde.Click += new System.EventHandler(this.alignBovenzijdeToolStripMenuItem_Click);
            // 
            // Tsmi_AlignVerticaalMidden
            // 
            this.Tsmi_AlignVerticaalMidden.Name = "Tsmi_AlignVerticaalMidden";
            this.Tsmi_AlignVerticaalMidden.Size = new System.Drawing.Size(208, 22);
            this.Tsmi_AlignVerticaalMidden.Text = "Align verticaal midden";
            this.Tsmi_AlignVerticaalMidden.Click += new System.EventHandler(this.alignVerticaalMiddenToolStripMenuItem_Click);
            // 
            // Tsmi_AlignOnderzijde
            // 
            this.Tsmi_AlignOnderzijde.Name = "Tsmi_AlignOnderzijde";
            this.Tsmi_AlignOnderzijde.Size = new System.Drawing.Size(208, 22);
            this.Tsmi_AlignOnderzijde.Text = "Align onderzijde";
            this.Tsmi_AlignOnderzijde.Click += new System.EventHandler(this.alignOnderzijdeToolStripMenuItem_Click);
            // 
            // Tsmi_Tools
            // 
            this.Tsmi_Tools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_AlignMenu,
            this.toolStripSeparator12,
            this.Tsmi_LagenOverview,
            this.Tsmi_DataExplorer,
            this.Tsmi_Legenda,
            this.toolStripSeparator18,
            this.Tsmi_DockAllePanelen,
            this.Tsmi_Languagechoice});
            this.Tsmi_Tools.Name = "Tsmi_Tools";
            this.Tsmi_Tools.Size = new System.Drawing.Size(48, 20);
            this.Tsmi_Tools.Text = "Tools";
            this.Tsmi_Tools.Click += new System.EventHandler(this.Tsmi_Tools_Click);
            // 
            // Tsmi_AlignMenu
            // 
            this.Tsmi_AlignMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_AlignLeftMenu,
            this.Tsmi_AlignCenterMenu,
            this.Tsmi_AlignRightMenu,
            this.Tsmi_AlignTopMenu,
            this.Tsmi_AlignVerticalCenterMenu,
            this.Tsmi_AlignBottomMenu});
            this.Tsmi_AlignMenu.Name = "Tsmi_AlignMenu";
            this.Tsmi_AlignMenu.Size = new System.Drawing.Size(180, 22);
            this.Tsmi_AlignMenu.Text = "Uitlijnen";
            // 
            // Tsmi_AlignLeftMenu
            // 
            this.Tsmi_AlignLeftMenu.Name = "Tsmi_AlignLeftMenu";
            this.Tsmi_AlignLeftMenu.Size = new System.Drawing.Size(177, 22);
            this.Tsmi_AlignLeftMenu.Text = "linkerzijde";
            this.Tsmi_AlignLeftMenu.Click += new System.EventHandler(this.Tsmi_AlignLeftMenu_Click);
            // 
            // Tsmi_AlignCenterMenu
            // 
            this.Tsmi_AlignCenterMenu.Name = "Tsmi_AlignCenterMenu";
            this.Tsmi_AlignCenterMenu.Size = new System.Drawing.Size(177, 22);
            this.Tsmi_AlignCenterMenu.Text = "horizontaal midden";
            this.Tsmi_AlignCenterMenu.Click += new System.EventHandler(this.Tsmi_AlignCenterMenu_Click);
            // 
            // Tsmi_AlignRightMenu
            // 
            this.Tsmi_AlignRightMenu.Name = "Tsmi_AlignRightMenu";
            this.Tsmi_AlignRightMenu.Size = new System.Drawing.Size(177, 22);
            this.Tsmi_AlignRightMenu.Text = "rechterzijde";
            this.Tsmi_AlignRightMenu.Click += new System.EventHandler(this.Tsmi_AlignRightMenu_Click);
            // 
            // Tsmi_AlignTopMenu
            // 
            this.Tsmi_AlignTopMenu.Name = "Tsmi_AlignTopMenu";
            this.Tsmi_AlignTopMenu.Size = new System.Drawing.Size(177, 22);
            this.Tsmi_AlignTopMenu.Text = "bovenzijde";
            this.Tsmi_AlignTopMenu.Click += new System.EventHandler(this.Tsmi_AlignTopMenu_Click);
            // 
            // Tsmi_AlignVerticalCenterMenu
            // 
            this.Tsmi_AlignVerticalCenterMenu.Name = "Tsmi_AlignVerticalCenterMenu";
            this.Tsmi_AlignVerticalCenterMenu.Size = new System.Drawing.Size(177, 22);
            this.Tsmi_AlignVerticalCenterMenu.Text = "verticaal midden";
            this.Tsmi_AlignVerticalCenterMenu.Click += new System.EventHandler(this.Tsmi_AlignVerticalCenterMenu_Click);
            // 
            // Tsmi_AlignBottomMenu
            // 
            this.Tsmi_AlignBottomMenu.Name = "Tsmi_AlignBottomMenu";
            this.Tsmi_AlignBottomMenu.Size = new System.Drawing.Size(177, 22);
            this.Tsmi_AlignBottomMenu.Text = "onderzijde";
            this.Tsmi_AlignBottomMenu.Click += new System.EventHandler(this.Tsmi_AlignBottomMenu_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(177, 6);
            // 
            // Tsmi_LagenOverview
            // 
            this.Tsmi_LagenOverview.Checked = true;
            this.Tsmi_LagenOverview.CheckOnClick = true;
            this.Tsmi_LagenOverview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Tsmi_LagenOverview.Name = "Tsmi_LagenOverview";
            this.Tsmi_LagenOverview.Size = new System.Drawing.Size(180, 22);
            this.Tsmi_LagenOverview.Text = "Lagen overview";
            this.Tsmi_LagenOverview.CheckedChanged += new System.EventHandler(this.Tsmi_LagenOverview_CheckedChanged);
            // 
            // Tsmi_DataExplorer
            // 
            this.Tsmi_DataExplorer.Checked = true;
            this.Tsmi_DataExplorer.CheckOnClick = true;
            this.Tsmi_DataExplorer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Tsmi_DataExplorer.Name = "Tsmi_DataExplorer";
            this.Tsmi_DataExplorer.Size = new System.Drawing.Size(180, 22);
            this.Tsmi_DataExplorer.Text = "Gegevens verkenner";
            this.Tsmi_DataExplorer.CheckedChanged += new System.EventHandler(this.Tsmi_DataExplorer_CheckedChanged);
            // 
            // Tsmi_Legenda
            // 
            this.Tsmi_Legenda.Checked = true;
            this.Tsmi_Legenda.CheckOnClick = true;
            this.Tsmi_Legenda.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Tsmi_Legenda.Name = "Tsmi_Legenda";
            this.Tsmi_Legenda.Size = new System.Drawing.Size(180, 22);
            this.Tsmi_Legenda.Text = "Legenda";
            this.Tsmi_Legenda.CheckedChanged += new System.EventHandler(this.Tsmi_Legenda_CheckedChanged);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(177, 6);
            // 
            // Tsmi_DockAllePanelen
            // 
            this.Tsmi_DockAllePanelen.Name = "Tsmi_DockAllePanelen";
            this.Tsmi_DockAllePanelen.Size = new System.Drawing.Size(180, 22);
            this.Tsmi_DockAllePanelen.Text = "Dock alle panelen";
            this.Tsmi_DockAllePanelen.Click += new System.EventHandler(this.Tsmi_DockAllePanelen_Click);
            // 
            // Tsmi_Languagechoice
            // 
            this.Tsmi_Languagechoice.Name = "Tsmi_Languagechoice";
            this.Tsmi_Languagechoice.Size = new System.Drawing.Size(180, 22);
            this.Tsmi_Languagechoice.Text = "Language choice";
            this.Tsmi_Languagechoice.Visible = false;
            this.Tsmi_Languagechoice.Click += new System.EventHandler(this.Tsmi_Languagechoice_Click);
            // 
            // Tsmi_Analyse
            // 
            this.Tsmi_Analyse.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_Stoffen,
            this.toolStripSeparator5,
            this.Tsmi_Questionnaire,
            this.toolStripSeparator6,
            this.Tsmi_BerekenRisicos,
            this.Tsmi_BerekenRisWithoutQ,
            this.Tsmi_RekenResultaat,
            this.toolStripSeparator7,
            this.Tsmi_Rapportage});
            this.Tsmi_Analyse.Name = "Tsmi_Analyse";
            this.Tsmi_Analyse.Size = new System.Drawing.Size(60, 20);
            this.Tsmi_Analyse.Text = "Analyse";
            // 
            // Tsmi_Stoffen
            // 
            this.Tsmi_Stoffen.Name = "Tsmi_Stoffen";
            this.Tsmi_Stoffen.Size = new System.Drawing.Size(192, 22);
            this.Tsmi_Stoffen.Text = "Stoffen";
            this.Tsmi_Stoffen.Click += new System.EventHandler(this.Tsmi_Stoffen_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(189, 6);
            // 
            // Tsmi_Questionnaire
            // 
            this.Tsmi_Questionnaire.Name = "Tsmi_Questionnaire";
            this.Tsmi_Questionnaire.Size = new System.Drawing.Size(192, 22);
            this.Tsmi_Questionnaire.Text = "Questionnaire";
            this.Tsmi_Questionnaire.Visible = false;
            this.Tsmi_Questionnaire.Click += new System.EventHandler(this.questionnaireToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(189, 6);
            this.toolStripSeparator6.Visible = false;
            // 
            // Tsmi_BerekenRisicos
            // 
            this.Tsmi_BerekenRisicos.Name = "Tsmi_BerekenRisicos";
            this.Tsmi_BerekenRisicos.Size = new System.Drawing.Size(192, 22);
            this.Tsmi_BerekenRisicos.Text = "Bereken risico\'s";
            this.Tsmi_BerekenRisicos.Visible = false;
            this.Tsmi_BerekenRisicos.Click += new System.EventHandler(this.berekenRisicosToolStripMenuItem_Click);
            // 
            // Tsmi_BerekenRisWithoutQ
            // 
            this.Tsmi_BerekenRisWithoutQ.Name = "Tsmi_BerekenRisWithoutQ";
            this.Tsmi_BerekenRisWithoutQ.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.R | System.Windows.Forms.Keys.Alt)));
            this.Tsmi_BerekenRisWithoutQ.Size = new System.Drawing.Size(192, 22);
            this.Tsmi_BerekenRisWithoutQ.Text = "Bereken risico\'s";
            this.Tsmi_BerekenRisWithoutQ.Click += new System.EventHandler(this.Tsmi_BerekenRisWithoutQ_Click);
            // 
            // Tsmi_RekenResultaat
            // 
            this.Tsmi_RekenResultaat.Name = "Tsmi_RekenResultaat";
            this.Tsmi_RekenResultaat.Size = new System.Drawing.Size(192, 22);
            this.Tsmi_RekenResultaat.Text = "Berekenings Resultaat";
            this.Tsmi_RekenResultaat.Click += new System.EventHandler(this.RekenResultaatMenu_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(189, 6);
            // 
            // Tsmi_Rapportage
            // 
            this.Tsmi_Rapportage.Name = "Tsmi_Rapportage";
            this.Tsmi_Rapportage.Size = new System.Drawing.Size(192, 22);
            this.Tsmi_Rapportage.Text = "Rapportage";
            this.Tsmi_Rapportage.Click += new System.EventHandler(this.rapportageToolStripMenuItem_Click);
            // 
            // Tsmi_Help
            // 
            this.Tsmi_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsmi_Disclaimer,
            this.Tsmi_Help1,
            this.Tsmi_About});
            this.Tsmi_Help.Name = "Tsmi_Help";
            this.Tsmi_Help.Size = new System.Drawing.Size(44, 20);
            this.Tsmi_Help.Text = "Help";
            // 
            // Tsmi_Disclaimer
            // 
            this.Tsmi_Disclaimer.Name = "Tsmi_Disclaimer";
            this.Tsmi_Disclaimer.Size = new System.Drawing.Size(142, 22);
            this.Tsmi_Disclaimer.Text = "Disclaimer";
            this.Tsmi_Disclaimer.Click += new System.EventHandler(this.Tsmi_Disclaimer_Click);
            // 
            // Tsmi_Help1
            // 
            this.Tsmi_Help1.Name = "Tsmi_Help1";
            this.Tsmi_Help1.Size = new System.Drawing.Size(142, 22);
            this.Tsmi_Help1.Text = "Help";
            this.Tsmi_Help1.Click += new System.EventHandler(this.helpToolStripMenuItem1_Click);
            // 
            // Tsmi_About
            // 
            this.Tsmi_About.Name = "Tsmi_About";
            this.Tsmi_About.Size = new System.Drawing.Size(142, 22);
            this.Tsmi_About.Text = "Over Proteus";
            this.Tsmi_About.Click += new System.EventHandler(this.Tsmi_About_Click);
            // 
            // toolStrip4
            // 
            this.toolStrip4.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsl_RiskUnits,
            this.Tsb_Bulkopslag,
            this.Tsb_StukgoedOpslag,
            this.Tsb_ProductieUnit,
            this.Tsb_Leiding,
            this.Tsb_OverslagBulkschip,
            this.Tsb_OverslagSchipStukgoed,
            this.Tsb_OverslagSpoor,
            this.Tsb_OverslagWeg,
            this.Tsb_UserDefined});
            this.toolStrip4.Location = new System.Drawing.Point(3, 24);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.helpProvider1.SetShowHelp(this.toolStrip4, true);
            this.toolStrip4.Size = new System.Drawing.Size(332, 31);
            this.toolStrip4.TabIndex = 6;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // Tsl_RiskUnits
            // 
            this.Tsl_RiskUnits.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Tsl_RiskUnits.Name = "Tsl_RiskUnits";
            this.Tsl_RiskUnits.Size = new System.Drawing.Size(68, 28);
            this.Tsl_RiskUnits.Text = "Risico Units";
            // 
            // Tsb_Bulkopslag
            // 
            this.Tsb_Bulkopslag.AutoSize = false;
            this.Tsb_Bulkopslag.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Bulkopslag.Image = global::TorvoVo.Resources.images.MR_BO;
            this.Tsb_Bulkopslag.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Bulkopslag.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Bulkopslag.Name = "Tsb_Bulkopslag";
            this.Tsb_Bulkopslag.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Bulkopslag.ToolTipText = "Bulkopslag";
            this.Tsb_Bulkopslag.Click += new System.EventHandler(this.toolStripButton1_Click_1);
            // 
            // Tsb_StukgoedOpslag
            // 
            this.Tsb_StukgoedOpslag.AutoSize = false;
            this.Tsb_StukgoedOpslag.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_StukgoedOpslag.Image = global::TorvoVo.Resources.images.MR_StukgoedOpslag;
            this.Tsb_StukgoedOpslag.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_StukgoedOpslag.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_StukgoedOpslag.Name = "Tsb_StukgoedOpslag";
            this.Tsb_StukgoedOpslag.Size = new System.Drawing.Size(28, 28);
            this.Tsb_StukgoedOpslag.ToolTipText = "Stukgoedopslag";
            this.Tsb_StukgoedOpslag.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // Tsb_ProductieUnit
            // 
            this.Tsb_ProductieUnit.AutoSize = false;
            this.Tsb_ProductieUnit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_ProductieUnit.Image = global::TorvoVo.Resources.images.MR_PRODUKT;
            this.Tsb_ProductieUnit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_ProductieUnit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_ProductieUnit.Name = "Tsb_ProductieUnit";
            this.Tsb_ProductieUnit.Size = new System.Drawing.Size(28, 28);
            this.Tsb_ProductieUnit.ToolTipText = "Productie Unit";
            this.Tsb_ProductieUnit.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // Tsb_Leiding
            // 
            this.Tsb_Leiding.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Tsb_Leiding.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Leiding.Image = global::TorvoVo.Resources.images.MR_INTRANS;
            this.Tsb_Leiding.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Leiding.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Leiding.Name = "Tsb_Leiding";
            this.Tsb_Leiding.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Leiding.ToolTipText = "Leiding";
            this.Tsb_Leiding.Click += new System.EventHandler(this.toolStripButton5_Click);
            // 
            // Tsb_OverslagBulkschip
            // 
            this.Tsb_OverslagBulkschip.AutoSize = false;
            this.Tsb_OverslagBulkschip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_OverslagBulkschip.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_OverslagBulkschip.Image")));
            this.Tsb_OverslagBulkschip.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_OverslagBulkschip.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_OverslagBulkschip.Name = "Tsb_OverslagBulkschip";
            this.Tsb_OverslagBulkschip.Size = new System.Drawing.Size(28, 28);
            this.Tsb_OverslagBulkschip.ToolTipText = "Overslag Schip Bulk";
            this.Tsb_OverslagBulkschip.Click += new System.EventHandler(this.overslagBulkschipButton_Click);
            // 
            // Tsb_OverslagSchipStukgoed
            // 
            this.Tsb_OverslagSchipStukgoed.AutoSize = false;
            this.Tsb_OverslagSchipStukgoed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_OverslagSchipStukgoed.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_OverslagSchipStukgoed.Image")));
            this.Tsb_OverslagSchipStukgoed.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_OverslagSchipStukgoed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_OverslagSchipStukgoed.Name = "Tsb_OverslagSchipStukgoed";
            this.Tsb_OverslagSchipStukgoed.Size = new System.Drawing.Size(28, 28);
            this.Tsb_OverslagSchipStukgoed.ToolTipText = "Overslag Schip Stukgoed";
            this.Tsb_OverslagSchipStukgoed.Click += new System.EventHandler(this.overslagSchipStukgoedButton_Click);
            // 
            // Tsb_OverslagSpoor
            // 
            this.Tsb_OverslagSpoor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.Tsb_OverslagSpoor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_OverslagSpoor.Image = global::TorvoVo.Resources.images.MR_OverslagSpoor;
            this.Tsb_OverslagSpoor.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_OverslagSpoor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_OverslagSpoor.Name = "Tsb_OverslagSpoor";
            this.Tsb_OverslagSpoor.Size = new System.Drawing.Size(28, 28);
            this.Tsb_OverslagSpoor.ToolTipText = "Overslag Spoor";
            this.Tsb_OverslagSpoor.Click += new System.EventHandler(this.toolStripButton6_Click);
            // 
            // Tsb_OverslagWeg
            // 
            this.Tsb_OverslagWeg.AutoSize = false;
            this.Tsb_OverslagWeg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_OverslagWeg.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_OverslagWeg.Image")));
            this.Tsb_OverslagWeg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_OverslagWeg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_OverslagWeg.Name = "Tsb_OverslagWeg";
            this.Tsb_OverslagWeg.Size = new System.Drawing.Size(28, 28);
            this.Tsb_OverslagWeg.ToolTipText = "Overslag Weg";
            this.Tsb_OverslagWeg.Click += new System.EventHandler(this.overslagWegButton_Click);
            // 
            // Tsb_UserDefined
            // 
            this.Tsb_UserDefined.AutoSize = false;
            this.Tsb_UserDefined.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_UserDefined.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_UserDefined.Image")));
            this.Tsb_UserDefined.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_UserDefined.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_UserDefined.Name = "Tsb_UserDefined";
            this.Tsb_UserDefined.Size = new System.Drawing.Size(28, 28);
            this.Tsb_UserDefined.ToolTipText = "door gebruiker gedefinieerd";
            this.Tsb_UserDefined.Click += new System.EventHandler(this.userDefinedButton_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsl_DoorstroomUnits,
            this.Tsb_Put,
            this.Tsb_PompPut,
            this.Tsb_Riool,
            this.Tsb_Skimmer,
            this.Tsb_Bwzi,
            this.toolStripSeparator15,
            this.Tsb_PSplitter,
            this.Tsb_QSplitter});
            this.toolStrip3.Location = new System.Drawing.Point(3, 55);
            this.toolStrip3.Margin = new System.Windows.Forms.Padding(5);
            this.toolStrip3.Name = "toolStrip3";
            this.helpProvider1.SetShowHelp(this.toolStrip3, true);
            this.toolStrip3.Size = new System.Drawing.Size(315, 31);
            this.toolStrip3.TabIndex = 5;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // Tsl_DoorstroomUnits
            // 
            this.Tsl_DoorstroomUnits.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsl_DoorstroomUnits.LinkVisited = true;
            this.Tsl_DoorstroomUnits.Name = "Tsl_DoorstroomUnits";
            this.Tsl_DoorstroomUnits.Size = new System.Drawing.Size(101, 28);
            this.Tsl_DoorstroomUnits.Text = "Doorstroom Units";
            // 
            // Tsb_Put
            // 
            this.Tsb_Put.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Tsb_Put.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Put.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Put.Image")));
            this.Tsb_Put.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Put.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Put.Name = "Tsb_Put";
            this.Tsb_Put.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Put.ToolTipText = "Put";
            this.Tsb_Put.Click += new System.EventHandler(this.standaardPutButton_Click);
            // 
            // Tsb_PompPut
            // 
            this.Tsb_PompPut.AutoSize = false;
            this.Tsb_PompPut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_PompPut.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_PompPut.Image")));
            this.Tsb_PompPut.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_PompPut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_PompPut.Name = "Tsb_PompPut";
            this.Tsb_PompPut.Size = new System.Drawing.Size(28, 28);
            this.Tsb_PompPut.ToolTipText = "Pomp Put";
            this.Tsb_PompPut.Click += new System.EventHandler(this.pompPutButton_Click);
            // 
            // Tsb_Riool
            // 
            this.Tsb_Riool.AutoSize = false;
            this.Tsb_Riool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Riool.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Riool.Image")));
            this.Tsb_Riool.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Riool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Riool.Name = "Tsb_Riool";
            this.Tsb_Riool.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Riool.ToolTipText = "Riool";
            this.Tsb_Riool.Click += new System.EventHandler(this.rioolButton_Click);
            // 
            // Tsb_Skimmer
            // 
            this.Tsb_Skimmer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Tsb_Skimmer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Skimmer.Image = global::TorvoVo.Resources.images.MR_Skimmer;
            this.Tsb_Skimmer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Skimmer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Skimmer.Name = "Tsb_Skimmer";
            this.Tsb_Skimmer.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Skimmer.ToolTipText = "Skimmer";
            this.Tsb_Skimmer.Click += new System.EventHandler(this.skimmerButton_Click);
            // 
            // Tsb_Bwzi
            // 
            this.Tsb_Bwzi.AutoSize = false;
            this.Tsb_Bwzi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Bwzi.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Bwzi.Image")));
            this.Tsb_Bwzi.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Bwzi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Bwzi.Name = "Tsb_Bwzi";
            this.Tsb_Bwzi.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Bwzi.ToolTipText = "BWZI";
            this.Tsb_Bwzi.Click += new System.EventHandler(this.bwziButton_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 31);
            // 
            // Tsb_PSplitter
            // 
            this.Tsb_PSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Tsb_PSplitter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_PSplitter.Image = global::TorvoVo.Resources.images.MR_PSplitter;
            this.Tsb_PSplitter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_PSplitter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_PSplitter.Name = "Tsb_PSplitter";
            this.Tsb_PSplitter.Size = new System.Drawing.Size(28, 28);
            this.Tsb_PSplitter.ToolTipText = "P-Splitter";
            this.Tsb_PSplitter.Click += new System.EventHandler(this.pSplitterButton_Click);
            // 
            // Tsb_QSplitter
            // 
            this.Tsb_QSplitter.AutoSize = false;
            this.Tsb_QSplitter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_QSplitter.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_QSplitter.Image")));
            this.Tsb_QSplitter.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_QSplitter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_QSplitter.Name = "Tsb_QSplitter";
            this.Tsb_QSplitter.Size = new System.Drawing.Size(28, 28);
            this.Tsb_QSplitter.ToolTipText = "Q-Splitter";
            this.Tsb_QSplitter.Click += new System.EventHandler(this.QSplitterButton_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Tsl_WaterSystemen,
            this.Tsb_Kanaal,
            this.Tsb_Rivier,
            this.Tsb_Estuarium,
            this.Tsb_Meer,
            this.Tsb_Sloot,
            this.Tsb_StagnantWater,
            this.Tsb_Rwzi});
            this.toolStrip1.Location = new System.Drawing.Point(3, 86);
            this.toolStrip1.Name = "toolStrip1";
            this.helpProvider1.SetShowHelp(this.toolStrip1, true);
            this.toolStrip1.Size = new System.Drawing.Size(300, 31);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // Tsl_WaterSystemen
            // 
            this.Tsl_WaterSystemen.Name = "Tsl_WaterSystemen";
            this.Tsl_WaterSystemen.Size = new System.Drawing.Size(92, 28);
            this.Tsl_WaterSystemen.Text = "Water Systemen";
            // 
            // Tsb_Kanaal
            // 
            this.Tsb_Kanaal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.Tsb_Kanaal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Kanaal.Image = global::TorvoVo.Resources.images.MR_KANAAL;
            this.Tsb_Kanaal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Kanaal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Kanaal.Name = "Tsb_Kanaal";
            this.Tsb_Kanaal.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Kanaal.ToolTipText = "Kanaal";
            this.Tsb_Kanaal.Click += new System.EventHandler(this.kanaalButton_Click);
            // 
            // Tsb_Rivier
            // 
            this.Tsb_Rivier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.Tsb_Rivier.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Rivier.Image = global::TorvoVo.Resources.images.MR_RIVIER;
            this.Tsb_Rivier.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Rivier.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Rivier.Name = "Tsb_Rivier";
            this.Tsb_Rivier.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Rivier.ToolTipText = "Rivier";
            this.Tsb_Rivier.Click += new System.EventHandler(this.rivierButton_Click);
            // 
            // Tsb_Estuarium
            // 
            this.Tsb_Estuarium.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Estuarium.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Estuarium.Image")));
            this.Tsb_Estuarium.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Estuarium.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Estuarium.Name = "Tsb_Estuarium";
            this.Tsb_Estuarium.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Estuarium.ToolTipText = "Estuarium";
            this.Tsb_Estuarium.Click += new System.EventHandler(this.estuariumButton_Click);
            // 
            // Tsb_Meer
            // 
            this.Tsb_Meer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.Tsb_Meer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Meer.Image = global::TorvoVo.Resources.images.MR_MEER;
            this.Tsb_Meer.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Meer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Meer.Name = "Tsb_Meer";
            this.Tsb_Meer.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Meer.ToolTipText = "Meer";
            this.Tsb_Meer.Click += new System.EventHandler(this.meerButton_Click);
            // 
            // Tsb_Sloot
            // 
            this.Tsb_Sloot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Sloot.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_Sloot.Image")));
            this.Tsb_Sloot.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Sloot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Sloot.Name = "Tsb_Sloot";
            this.Tsb_Sloot.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Sloot.ToolTipText = "Sloot";
            this.Tsb_Sloot.Click += new System.EventHandler(this.slootButton_Click);
            // 
            // Tsb_StagnantWater
            // 
            this.Tsb_StagnantWater.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_StagnantWater.Image = ((System.Drawing.Image)(resources.GetObject("Tsb_StagnantWater.Image")));
            this.Tsb_StagnantWater.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_StagnantWater.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_StagnantWater.Name = "Tsb_StagnantWater";
            this.Tsb_StagnantWater.Size = new System.Drawing.Size(28, 28);
            this.Tsb_StagnantWater.ToolTipText = "Stagnant water";
            this.Tsb_StagnantWater.Click += new System.EventHandler(this.stagnantWaterButton_Click_1);
            // 
            // Tsb_Rwzi
            // 
            this.Tsb_Rwzi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.Tsb_Rwzi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.Tsb_Rwzi.Image = global::TorvoVo.Resources.images.MR_RWZI;
            this.Tsb_Rwzi.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.Tsb_Rwzi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Tsb_Rwzi.Name = "Tsb_Rwzi";
            this.Tsb_Rwzi.Size = new System.Drawing.Size(28, 28);
            this.Tsb_Rwzi.ToolTipText = "RWZI";
            this.Tsb_Rwzi.Click += new System.EventHandler(this.rwziButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "JPEG File interchange Format(*.jpg " +
                ";*.jpeg)|*.jpg;*.jpeg|Window Bitmap(*.bmp)|*.bmp|Portable Network Graphic(*.pn" +
                "g)|*.png|Graphics Interchange Format(*.gif)|*.gif";

            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // backgroundCalculationWorker
            // 
            this.backgroundCalculationWorker.WorkerReportsProgress = true;
            this.backgroundCalculationWorker.WorkerSupportsCancellation = true;
            this.backgroundCalculationWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundCalculationWorker_DoWork);
            this.backgroundCalculationWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundCalculationWorker_ProgressChanged);
            this.backgroundCalculationWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundCalculationWorker_RunWorkerCompleted);

            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "C:\\Documents and Settings\\Administrator\\My Documents\\IBM\\projecten\\DALDAVEL\\apps2ma" +
                "nage\\Proteus\\prototyping\\sessions 5\\prototype_3\\msmq.chm";
            // 
            // bgwImport
            // 
            this.bgwImport.WorkerReportsProgress = true;
            this.bgwImport.WorkerSupportsCancellation = true;
            this.bgwImport.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundImportWorker_DoWork);
            this.bgwImport.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundImportWorker_ProgressChanged);
            this.bgwImport.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundImportWorker_RunWorkerCompleted);

            // 
            // backgroundWaiting
            // 
            this.backgroundWaiting.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWaiting_DoWork);
            this.backgroundWaiting.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWaiting_ProgressChanged);
            this.backgroundWaiting.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWaiting_RunWorkerCompleted);

            // 
            // Tsmi_removeBackground
            // 
            this.Tsmi_removeBackground.Name = "Tsmi_removeBackground";
            this.Tsmi_removeBackground.Size = new System.Drawing.Size(257, 22);
            this.Tsmi_removeBackground.Text = "Verwijder achtergrond";
            this.Tsmi_removeBackground.Click += new System.EventHandler(this.Tsmi_removeBackground_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(886, 514);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(600, 500);
            this.Name = "MainForm";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Proteus 3";
            this.TransparencyKey = System.Drawing.Color.LightGray;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.LeftToolStripPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusMessagePanel.ResumeLayout(false);
            this.statusMessagePanel.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kanaalNodeBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.Container components;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusMessagePanel;
        private System.Windows.Forms.ToolStripStatusLabel L_Zoom;
        private System.Windows.Forms.ToolStripStatusLabel L_Message;
        private WeifenLuo.WinFormsUI.Docking.DockPanel DP_MainPanel;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton Tsb_New;
        private System.Windows.Forms.ToolStripButton Tsb_Open;
        private System.Windows.Forms.ToolStripButton Tsb_Save;
        private System.Windows.Forms.ToolStripButton Tsb_SaveAs;
        private System.Windows.Forms.ToolStripButton Tsb_Print;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton Tsb_Cut;
        private System.Windows.Forms.ToolStripButton Tsb_Copy;
        private System.Windows.Forms.ToolStripButton Tsb_Paste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton Tsb_Help;
        private System.Windows.Forms.ToolStripButton tsbStoffen;
        private System.Windows.Forms.ToolStripButton Tsb_Questionnaire;
        private System.Windows.Forms.ToolStripButton Tsb_Calculate;
        private System.Windows.Forms.ToolStripButton Tsb_RekenResultaat;
        private System.Windows.Forms.ToolStripButton Tsb_Rapport;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Bestand;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_CompanyData;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_NewProject;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_OpenProject;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ImportProteus2;
        private System.Windows.Forms.ToolStripMenuItem tsmi_Recent;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Bewaar;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_BewaarAls;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_SaveAsImage;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Print;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_PrintPreview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Exit;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Edit;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Undo;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Redo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Cut;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Copy;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Paste;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Delete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_SelectAll;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_View;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_KiesAchtergrond;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Aan;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Uit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_GridAan;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ToggleSnap;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem tsmi_ShowLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ToggleName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ZoomIn;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ZoomUit;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ZoomNormaal;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ZoomPassend;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Overview;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ExpandNodes;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_CollapseNodes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ToggleOnvolledigeUnitsIndicator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ToonVoorwaartsPad;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_ToonAchterwaartsPas;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Lay;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_NieuweLaag;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_HuidigeLaagVerwijderen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Groepeer;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Ongroepeer;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Align;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignLinkerzijde;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignHorizontaalCenter;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignRechterzijde;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignBovenzijde;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignVerticaalMidden;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignOnderzijde;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Tools;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignMenu;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignLeftMenu;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignCenterMenu;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignRightMenu;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignTopMenu;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignVerticalCenterMenu;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_AlignBottomMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_LagenOverview;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_DataExplorer;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Legenda;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_DockAllePanelen;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Languagechoice;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Analyse;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Stoffen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Questionnaire;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_BerekenRisicos;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_BerekenRisWithoutQ;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_RekenResultaat;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Rapportage;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Help;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Disclaimer;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_Help1;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_About;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripLabel Tsl_RiskUnits;
        private System.Windows.Forms.ToolStripButton Tsb_Bulkopslag;
        private System.Windows.Forms.ToolStripButton Tsb_StukgoedOpslag;
        private System.Windows.Forms.ToolStripButton Tsb_ProductieUnit;
        private System.Windows.Forms.ToolStripButton Tsb_Leiding;
        private System.Windows.Forms.ToolStripButton Tsb_OverslagBulkschip;
        private System.Windows.Forms.ToolStripButton Tsb_OverslagSchipStukgoed;
        private System.Windows.Forms.ToolStripButton Tsb_OverslagSpoor;
        private System.Windows.Forms.ToolStripButton Tsb_OverslagWeg;
        private System.Windows.Forms.ToolStripButton Tsb_UserDefined;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel Tsl_DoorstroomUnits;
        private System.Windows.Forms.ToolStripButton Tsb_Put;
        private System.Windows.Forms.ToolStripButton Tsb_PompPut;
        private System.Windows.Forms.ToolStripButton Tsb_Riool;
        private System.Windows.Forms.ToolStripButton Tsb_Skimmer;
        private System.Windows.Forms.ToolStripButton Tsb_Bwzi;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripButton Tsb_PSplitter;
        private System.Windows.Forms.ToolStripButton Tsb_QSplitter;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel Tsl_WaterSystemen;
        private System.Windows.Forms.ToolStripButton Tsb_Kanaal;
        private System.Windows.Forms.ToolStripButton Tsb_Rivier;
        private System.Windows.Forms.ToolStripButton Tsb_Estuarium;
        private System.Windows.Forms.ToolStripButton Tsb_Meer;
        private System.Windows.Forms.ToolStripButton Tsb_Sloot;
        private System.Windows.Forms.ToolStripButton Tsb_StagnantWater;
        private System.Windows.Forms.ToolStripButton Tsb_Rwzi;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.BindingSource kanaalNodeBindingSource;
        private System.ComponentModel.BackgroundWorker backgroundCalculationWorker;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.ComponentModel.BackgroundWorker bgwImport;
        private System.ComponentModel.BackgroundWorker backgroundWaiting;
        private System.Windows.Forms.ToolStripMenuItem Tsmi_removeBackground;
    }
}
