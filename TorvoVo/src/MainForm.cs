/*
 * Drives the main window: docking layout, layer and legend lists, layer-aware undo and redo, file
 * commands, project database loading, view toggles, zoom and the overview window. New, Open and
 * Import first check for running background work, then offer to save unsaved changes. A project
 * database keeps its diagram as base64 text in the first Networks row. OpenSDF decodes that text
 * into a temporary file and opens it in the view. Stored decimal numbers are converted to the
 * current culture's separator, for the top-level units and for each unit's nested subgraph buffer.
 * After a document is swapped in, the layer list, legend and Changed handler are rebuilt so they
 * follow the new document.
 */
using Northwoods.Go;
using TorvoVo.DataModel;
using TorvoVo.forms;
using TorvoVo.nodes;
using TorvoVo.Properties;
using TorvoVo.Resources;
using TorvoVo.subgraphing;
using TorvoVo.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace TorvoVo
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        #region Docking Panel Loading
        /// <summary>
        /// Either path must leave all four panel fields set, because the code after the branch
        /// dereferences every one of them.
        /// </summary>
        private void LoadDockPanel()
        {
            // The layout file name comes from application configuration and is resolved under the
            // user application path; FormClosing writes the layout back to this same file.
            string layoutFile = Common.GetUserAppPath(AppConfigHelper.GetValue("ProteusLayoutFileName"));
            if (File.Exists(layoutFile))
            {
                DeserializeDockContent deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
                // The docking library calls GetContentFromPersistString for each saved panel, and
                // that method assigns the panel fields as a side effect.
                DP_MainPanel.LoadFromXml(layoutFile, deserializeDockContent);
            }
            else
            {
                viewPanel = new DiagramViewPanelForm(this);
                viewPanel.Show(DP_MainPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
                lagenPanel = new LagenPanelForm(this);
                lagenPanel.Show(DP_MainPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
                legendaDockPanel = new LegendaPanelForm(this);
                legendaDockPanel.Show(DP_MainPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
                unitPropertiesPanel = new UnitPropertiesPanelForm(this);
                unitPropertiesPanel.Show(DP_MainPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);

            }

            viewPanel.CloseButton = false;
            lagenPanel.CloseButton = false;
            legendaDockPanel.CloseButton = false;
            unitPropertiesPanel.CloseButton = false;
            myView = viewPanel.getView();
            // Swaps the library's standard dragging tool for the subgraph-aware one on this view
            // only.
            myView.ReplaceMouseTool(typeof(GoToolDragging), new SubGraphDraggingTool(myView));
            myLagen = lagenPanel.getLagen();
            myLegenda = legendaDockPanel.getLegenda();
            myUnitProperties = unitPropertiesPanel.getUnitProperties();

            this.myView.ObjectSingleClicked += new GoObjectEventHandler(goProteusDiagramView_ObjectSingleClicked);
            this.myView.BackgroundSingleClicked += new GoInputEventHandler(goProteusDiagramView_BackgroundSingleClicked);
            this.myView.ObjectDoubleClicked += new GoObjectEventHandler(goProteusDiagramView_ObjectDoubleClicked);
            this.myView.SelectionDeleting += new CancelEventHandler(goProteusDiagramView_SelectionDeleting);
            this.myView.ObjectLostSelection += new GoSelectionEventHandler(myView_ObjectLostSelection);

            myLagen.SelectedIndexChanged += new System.EventHandler(Clb_Lagen_SelectedIndexChanged);
            myLagen.ItemCheck += new ItemCheckEventHandler(Clb_Lagen_ItemCheck);
            myLegenda.ItemCheck += new ItemCheckEventHandler(myLegenda_ItemCheck);
            // Runs last because it fills myLagen from myView's document, and both were just
            // assigned.
            InitializeLagen();
        }

        /// <summary>
        /// Matches the persisted string against each panel's full type name, stores a new instance
        /// in the matching field and returns it; any other string returns null.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.IDockContent GetContentFromPersistString(string persistString)
        {
            if (persistString == typeof(DiagramViewPanelForm).ToString())
            {
                viewPanel = new DiagramViewPanelForm(this);
                return viewPanel;
            }
            else if (persistString == typeof(LagenPanelForm).ToString())
            {
                lagenPanel = new LagenPanelForm(this);
                return lagenPanel;
            }
            else if(persistString == typeof(LegendaPanelForm).ToString())
            {
                legendaDockPanel = new LegendaPanelForm(this);
                return legendaDockPanel;
            }
            else if (persistString == typeof(UnitPropertiesPanelForm).ToString())
            {
                unitPropertiesPanel = new UnitPropertiesPanelForm(this);
                return unitPropertiesPanel;
            }

            return null;
        }

        /// <summary>
        /// Runs after a project is opened. The Changed handler is attached to the newly loaded
        /// document, and each panel the user has hidden is replaced by a new one. Its list or grid
        /// control is new too, so event handlers are wired again and the local references updated.
        /// </summary>
        private void LoadAllPanels()
        {
            this.viewPanel.Show(DP_MainPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);
            // OpenSDF replaced the document, so the Changed subscription has to be made again on
            // the new one.
            this.myView.Doc.Changed += new GoChangedEventHandler(this.Doc_Changed);

            if (!lagenPanel.Visible)
            {
                lagenPanel.Close();
                lagenPanel = new LagenPanelForm(this);
                lagenPanel.CloseButton = false;
                myLagen = lagenPanel.getLagen();
                this.myLagen.SelectedIndexChanged += new System.EventHandler(this.Clb_Lagen_SelectedIndexChanged);
                this.myLagen.ItemCheck += new ItemCheckEventHandler(Clb_Lagen_ItemCheck);
            }
            this.InitializeLagen();

            if (!legendaDockPanel.Visible)
            {
                legendaDockPanel.Close();
                legendaDockPanel = new LegendaPanelForm(this);
                legendaDockPanel.CloseButton = false;
                myLegenda = legendaDockPanel.getLegenda();
                this.myLegenda.ItemCheck += new ItemCheckEventHandler(myLegenda_ItemCheck);
            }
            this.AddDocItemsToLegenda(myView.Doc);

            if (!unitPropertiesPanel.Visible)
            {
                UnitPropertiesPanelForm newUnitPropPanel = new UnitPropertiesPanelForm(this);
                newUnitPropPanel.CloseButton = false;
                myUnitProperties = newUnitPropPanel.getUnitProperties();
                // The selected object is copied from the old grid before the old panel is closed,
                // so the selection shown in the properties panel survives the swap.
                myUnitProperties.SelectedObject = unitPropertiesPanel.getUnitProperties().SelectedObject;
                unitPropertiesPanel.Close();
                unitPropertiesPanel = newUnitPropPanel;
            }

            lagenPanel.Show(DP_MainPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
            legendaDockPanel.Show(DP_MainPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
            unitPropertiesPanel.Show(DP_MainPanel, WeifenLuo.WinFormsUI.Docking.DockState.DockRight);
        }
        #endregion

        #region
        /// <summary>
        /// Lists the non-default layers in document order and the default layer last, checked when
        /// its AllowView is true, then selects the default. Example: layers A, Default, B give
        /// items A, B, Default with index 2 selected.
        /// </summary>
        public void InitializeLagen()
        {
            myLagen.Items.Clear();
            foreach (GoLayer layer in myView.Doc.Layers)
            {
                if (layer != myView.Doc.Layers.Default)
                {
                    addLayerToMyLagen(layer);

                }
            }
            addLayerToMyLagen(myView.Doc.Layers.Default);
            // IndexOf finds the entry by the layer's Identifier, the same value addLayerToMyLagen
            // added.
            myLagen.SelectedIndex = myLagen.Items.IndexOf(myView.Doc.Layers.Default.Identifier);
        }

        private void addLayerToMyLagen(GoLayer layer)
        {
            if (layer.AllowView)
                myLagen.Items.Add(layer.Identifier, true);
            else
                myLagen.Items.Add(layer.Identifier, false);
        }
        #endregion

        #region Legenda

        /// <summary>
        /// Only empties the list; items for a loaded document are added by AddDocItemsToLegenda in
        /// LoadAllPanels.
        /// </summary>
        public void InitializeLegenda()
        {
            myLegenda.Items.Clear();
        }

        #endregion

        #region Beheer van Undo/Redo van laag operaties
        /// <summary>
        /// Ctrl+Z and Ctrl+Y are taken over only when the top undo or redo entry adds or removes a
        /// layer, so the layer list can be rebuilt afterwards. Any other entry leaves Handled false
        /// and the key goes on as usual. The match uses the literal presentation names "Add Layer"
        /// and "Remove Layer".
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Z && e.Control)
            {
                if (myView.Document.UndoManager.UndoPresentationName == "Add Layer" || myView.Document.UndoManager.UndoPresentationName == "Remove Layer")
                {
                    e.Handled = true;
                    myView.Document.Undo();
                    InitializeLagen();
                }
            }
            else if (e.KeyCode == Keys.Y && e.Control)
            {
                if (myView.Document.UndoManager.RedoPresentationName == "Add Layer" || myView.Document.UndoManager.RedoPresentationName == "Remove Layer")
                {
                    e.Handled = true;
                    myView.Document.Redo();
                    InitializeLagen();
                }
            }
            else if (e.KeyCode == Keys.F1)
            {
                // Mono's HelpProvider shows no help file, so F1 opens it as Help > Help does.
                e.Handled = true;
                helpToolStripMenuItem1_Click(sender, e);
            }
        }
        #endregion

        #region System Events
        /// <summary>
        /// The save prompt is shown on every close, whether or not the document changed. Cancel
        /// keeps the window open and skips saving the layout. Yes and No both go on to write the
        /// docking layout.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MessagesForm msF = new MessagesForm(GeneralForm.Info_Open, GeneralForm.Info_Save_Title, MessageBoxButtons.YesNoCancel);
            DialogResult selectBtn = msF.ShowDialog();
            if (selectBtn == DialogResult.Yes)
            {
                // For a new project this goes through Save As, and the window still closes if that
                // file dialog is cancelled.
                Tsb_Save_Click(null, null);
            }
            else if (selectBtn == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            DP_MainPanel.SaveAsXml(Common.GetUserAppPath(AppConfigHelper.GetValue("ProteusLayoutFileName")));
        }

        private void Tsmi_CompanyData_Click(object sender, EventArgs e)
        {
            new ManageCompanyData { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }
        #endregion

        #region File Operation
        /// <summary>
        /// Resets to an empty project. It loads the template database through OpenSDF, then puts a
        /// fresh GraphDoc in place of the diagram read from it.
        /// </summary>
        private void NewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun())
            {
                return;
            }

            if (IsDocModified())
            {
                MessagesForm msF = new MessagesForm(GeneralForm.Info_Open, GeneralForm.Info_Save_Title, MessageBoxButtons.YesNoCancel);
                DialogResult selectBtn = msF.ShowDialog();
                if (selectBtn == System.Windows.Forms.DialogResult.Yes)
                {
                    Tsb_Save_Click(null, null);
                }
                else if (selectBtn == DialogResult.Cancel)
                {
                    return;
                }
            }

            Common.CreateBlankImagetoReport();

            this.DataSourceFilePath = this.OriginalDataSource;
            OpenSDF(this.OriginalDataSource);

            myView.Document = new GraphDoc();
            myView.Doc.addCopyGoObject(new GoNode(), new PointF(0, 0));
            // The node added on the line before is removed again, so the new document starts
            // empty.
            myView.Doc.Clear();
            myView.Doc.Changed += new GoChangedEventHandler(this.Doc_Changed);
            // Removing before adding keeps exactly one ObjectEdited subscription across repeated
            // calls; Doc_Changed needs no removal because the document is new each time.
            myView.ObjectEdited -= new GoSelectionEventHandler(myView_ObjectEdited);
            myView.ObjectEdited += new GoSelectionEventHandler(myView_ObjectEdited);
            viewPanel.TabText = myView.Doc.Name;
            InitializeLagen();
            InitializeLegenda();
            DataProvider.ReloadData();
            // Marks the project unnamed, so the next Save opens Save As instead of writing into
            // the template.
            this.IsNewProject = true;
            this.SetDocModified(false);
            this.Text = "Proteus 3";
            projectName = "";
        }

        /// <summary>
        /// After the dialog, UnitID is set from the highest unit ID found in the view and the view
        /// is rescaled; this happens whether or not a file was chosen.
        /// </summary>
        private void Tsb_Open_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun())
            {
                return;
            }

            if (IsDocModified())
            {
                MessagesForm msF = new MessagesForm(GeneralForm.Info_Open, GeneralForm.Info_Save_Title, MessageBoxButtons.YesNoCancel);
                DialogResult selectBtn = msF.ShowDialog();
                if (selectBtn == DialogResult.Yes)
                {
                    Tsb_Save_Click(null, null);
                }
                else if (selectBtn == DialogResult.Cancel)
                {
                    return;
                }
            }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "sdf files (*.sdf)|*.sdf";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                OpenProject(dlg.FileName);
            }
            Calculation.UnitID = Calculation.GetMaxAvailabelUnitID(myView);
            myView.RescaleToFit();
            myView.DocScale = 1.0f;
        }

        /// <summary>
        /// When OpenSDF fails it has already shown the error, and this returns before the data
        /// source path, panels or recent list change.
        /// </summary>
        private void OpenProject(string fileName)
        {
            if (!OpenSDF(fileName))
            {
                return;
            }
            this.DataSourceFilePath = fileName;
            this.IsNewProject = false;
            this.SetDocModified(false);
            LoadAllPanels();
            SetProjectName(this.DataSourceFilePath);
            AddProjectNameToRecent(this.DataSourceFilePath);
            LoadRecentprojectMenu();
            myView.ZoomToFit();
            myView.ZoomToFit();
        }

        /// <summary>
        /// Clears to a template-based project the same way New does, then stores the chosen path in
        /// importFileName and starts the import on the background worker. A progress form bound to
        /// that worker is shown while it runs.
        /// </summary>
        private void Tsmi_ImportProteus2_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun())
            {
                return;
            }

            if (IsDocModified())
            {
                MessagesForm msF = new MessagesForm(GeneralForm.Info_Open, GeneralForm.Info_Save_Title, MessageBoxButtons.YesNoCancel);
                DialogResult selectBtn = msF.ShowDialog();
                if (selectBtn == DialogResult.Yes)
                {
                    Tsb_Save_Click(null, null);
                }
                else if (selectBtn == DialogResult.Cancel)
                {
                    return;
                }
            }

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = false;
            dlg.Filter = "Proteus2 file(*.p2z)|*.p2z";
            dlg.Title = "Project laden";
            dlg.CheckFileExists = true;
            DialogResult dRes;
            if ((dRes = dlg.ShowDialog()) == DialogResult.OK)
            {
                this.DataSourceFilePath = OriginalDataSource;
                OpenSDF(OriginalDataSource);
                myView.Document = new GraphDoc();
                myView.Doc.addCopyGoObject(new GoNode(), new PointF(0, 0));
                myView.Doc.Clear();
                myView.Doc.Changed += new GoChangedEventHandler(this.Doc_Changed);
                myView.ObjectEdited -= new GoSelectionEventHandler(myView_ObjectEdited);
                myView.ObjectEdited += new GoSelectionEventHandler(myView_ObjectEdited);
                viewPanel.TabText = myView.Doc.Name;
                InitializeLagen();
                InitializeLegenda();
                DataProvider.ReloadData();
                this.IsNewProject = true;
                this.Text = "Proteus 3";
                projectName = "";
                importFileName = dlg.FileName;
                importProgressForm = new ImportProgressForm(this.bgwImport);
                Common.CreateBlankImagetoReport();
                importProgressForm.Show();
                bgwImport.RunWorkerAsync();
            }
        }
        /// <summary>
        /// EndEdit on every property grid commits a pending edit before saving. A new project is
        /// sent to Save As, and a data source file that no longer exists stops the save with an
        /// error.
        /// </summary>
        private void Tsb_Save_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun())
            {
                return;
            }

            myUnitProperties.myGrids.ForEach(item => item.EndEdit());

            if (IsNewProject == true)
            {
                Tsb_SaveAs_Click(sender, e);
                return;
            }

            if (myView != null)
            {
                if (!File.Exists(DataSourceFilePath))
                {
                    MessageBox.Show(string.Format(Resources.MainForm.FileNotExist, this.DataSourceFilePath), CalculationMSG.Error);
                    return;
                }

                SaveProject(this.DataSourceFilePath);
                MessageBox.Show("Het project is succesvol bewaard.", ConstantHelper.MessageBoxCaption);
            }
        }

        /// <summary>
        /// When the current data source file is missing, the template is used as the source. The
        /// source database is copied over the chosen file, with overwrite allowed, unless both are
        /// the same path. SaveProject then writes into that copy.
        /// </summary>
        private void Tsb_SaveAs_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun())
            {
                return;
            }
            myUnitProperties.myGrids.ForEach(item => item.EndEdit());

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "sdf files (*.sdf)|*.sdf";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!File.Exists(DataSourceFilePath))
                {
                    DataSourceFilePath = OriginalDataSource;
                }

                if (DataSourceFilePath != dlg.FileName)
                {
                    File.Copy(DataSourceFilePath, dlg.FileName, true);
                }

                SaveProject(dlg.FileName);
            }
        }

        /// <summary>
        /// Writes the view's current bitmap in BMP format to the chosen file.
        /// </summary>
        private void Tsb_SaveAsImage_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun())
            {
                return;
            }

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "bmp files (*.bmp)|*.bmp";
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Bitmap bm = (myView.GetBitmap());
                bm.Save(dlg.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
            }
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun())
            {
                return;
            }
            myView.Print();
        }

        /// <summary>
        /// Works on a copy of the document, so blanking each APUNode port's Name changes nothing in
        /// the diagram being edited.
        /// </summary>
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CheckBackgroundAlreadyRun())
            {
                return;
            }

            using (GraphView printView = new GraphView())
            {
                printView.Document = myView.Document.Copy();
                GoDocument printDoc = printView.Document;
                foreach (GoObject obj in printDoc)
                {
                    APUNode theNode = obj as APUNode;
                    if (theNode != null)
                    {
                        foreach (IGoPort gp in theNode.Ports)
                        {
                            // The cast expects every port of an APUNode to be a GoGeneralNodePort;
                            // any other port type throws InvalidCastException.
                            GoGeneralNodePort djnGoPort = (GoGeneralNodePort)gp;
                            djnGoPort.Name = "";
                        }
                    }
                }
                PrintDocument printDocument = new PrintDocument();
                {
                    float printWidth = printDocument.DefaultPageSettings.PrintableArea.Width;
                    float printHeight = printDocument.DefaultPageSettings.PrintableArea.Height;
                    // Scale is the smaller of the width and height ratios, times 0.8. Example:
                    // printable area 800 by 1100 and document 1600 by 1100 give 0.5 and 1.0, so
                    // 0.5 is kept and the print scale is 0.4.
                    float want = printWidth / printView.DocumentSize.Width;
                    if (want > printHeight / printView.DocumentSize.Height)
                        want = printHeight / printView.DocumentSize.Height;
                    printView.PrintScale = want * 0.8f;  // reasonable inset
                    printView.PrintPreview();
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region SDF文件的打开
        /// <summary>
        /// Returns false after showing the error if any step throws. The entity context and
        /// DataProvider are only updated after the diagram has been decoded and parsed. The decimal
        /// separator is converted only for a non-empty document and only when a separator was
        /// detected.
        /// </summary>
        public bool OpenSDF(string filePath)
        {
            try
            {
                ProteusEntities entities = new ProteusEntities(EFConnectionTemplate.Replace("[file_path]", filePath));

                // Opening and closing the connection surfaces an unreadable or missing database
                // here, inside the try.
                entities.Connection.Open();
                entities.Connection.Close();
                IOrderedQueryable<Networks> networksQuery = entities.Networks.OrderBy(item => item.ID);
                Networks networks;
                // The Networks row with the lowest ID is used; with no rows a new Networks object
                // is used instead.
                if (networksQuery == null || networksQuery.Count() < 1)
                {
                    networks = new Networks();
                }
                else
                {
                    networks = networksQuery.First();
                }

                string unitFraw = Common.TempFilePath;
                Common.CheckFileExistedAndCreate(unitFraw);
                // UnitsNetString holds the diagram as base64; it is decoded into the temporary
                // file so the view can open it from a stream.
                byte[] temp = Convert.FromBase64String(networks.UnitsNetString);
                File.WriteAllBytes(unitFraw, temp);

                FileStream unitFrawfs = new FileStream(unitFraw, FileMode.Open);
                TorvoVo.GraphDoc gd = myView.Open(unitFrawfs, unitFraw);

                DataProvider.ProteusEntities = entities;
                DataProvider.FilePath = filePath;
                myView.Document = gd;

                string separator;
                if (gd.Count > 0)
                {
                    separator = GetProjectDecimalSeparator(myView);
                    if (!string.IsNullOrEmpty(separator))
                    {
                        FormatPropertyValue(myView, separator);
                        ResetUnitSubGraphView(separator);
                    }
                }

                HandleVersionCompatibility(myView, DSConnectionTemplate.Replace("[file_path]", filePath));

                DisposeForm(typeof(Questionnaire));
                // The stored label type must parse as an integer; a non-numeric value throws
                // FormatException, which the catch turns into an error message and a false result.
                int type = int.Parse(Database.SqlCeHelper.GetBottomNameType());
                BottomLabelType = (UnitBottomLabelType)type;
                myView.SetBottomLabelText(BottomLabelType);
                DataProvider.ReloadData();
            }
            catch (Exception ex)
            {
                string error = "";
                // Each exception in the InnerException chain adds its message on its own line,
                // outermost first.
                for (Exception t = ex; t != null; t = t.InnerException)
                {
                    error += (t.Message + "\r\n");
                }
                MessageBox.Show(error, GeneralForm.MSG_Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The project's version number and the connection string go to VersionUtility, and each
        /// message it returns is shown in its own information box.
        /// </summary>
        private void HandleVersionCompatibility(GraphView gView, string connectionString)
        {
            string version = Database.SqlCeHelper.GetProjectVersionNo();
            List<string> infomations = VersionUtility.HandleVersionCompatibilty(version, gView, connectionString);
            foreach (string info in infomations)
            {
                MessageBox.Show(info, GeneralForm.MSG_InfoCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Only top-level units are converted here; nested subgraphs are handled by
        /// ResetUnitSubGraphView. PropertyDataStruct is read with the as operator, so it is a
        /// reference type and each replacement changes the node's data in place. Example: separator
        /// "," under a culture using "." turns "1,5" into "1.5", and every occurrence in the string
        /// is replaced.
        /// </summary>
        public void FormatPropertyValue(GraphView gView, string separator)
        {
            List<APUNode> allUnit = Calculation.GetAllUnitsNotIncludeSubNodes(gView);
            List<PropertyDataStruct> propertyDatas = GetAllFloatProperty(allUnit);
            foreach (PropertyDataStruct data in propertyDatas)
            {
                data.propertyValue = data.propertyValue.Replace(separator, Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }
        }

        /// <summary>
        /// Uses reflection over the public instance properties of each node's data and keeps values
        /// whose runtime type is exactly PropertyDataStruct. A value qualifies when it has a unit
        /// or is one of the dispersion names, and its text is not empty and not the NoData string.
        /// </summary>
        public List<PropertyDataStruct> GetAllFloatProperty(List<APUNode> allUnit)
        {
            List<PropertyDataStruct> result = new List<PropertyDataStruct>();
            APUData apuData = null;

            foreach (APUNode node in allUnit)
            {
                apuData = node.data;
                PropertyInfo[] propertyInfos = apuData.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                if (propertyInfos != null)
                {
                    foreach (PropertyInfo info in propertyInfos)
                    {
                        object propertyInfo = info.GetValue(apuData, null);
                        if (propertyInfo != null)
                        {
                            if (propertyInfo.GetType() == typeof(PropertyDataStruct))
                            {
                                PropertyDataStruct temp = (propertyInfo as PropertyDataStruct);
                                if (!string.IsNullOrEmpty(temp.propertyUnit) || isdispersieXY(temp.propertyName))
                                {
                                    if (!string.IsNullOrEmpty(temp.propertyValue) && temp.propertyValue != Resources.strings.NoData)
                                    {
                                        result.Add(temp);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Includes units inside subgraphs, unlike FormatPropertyValue. The first value for which
        /// GetDecimalPoint returns one character decides the result. If none does, the last value's
        /// result is returned, and with no values at all the result is an empty string.
        /// </summary>
        public string GetProjectDecimalSeparator(GraphView gView)
        {
            List<APUNode> allUnit = Calculation.GetAllUnitsIncludeSubNodes(gView);
            List<PropertyDataStruct> allProperties = GetAllFloatProperty(allUnit);
            string separator = "";
            foreach (PropertyDataStruct data in allProperties)
            {
                separator = VersionUtility.GetDecimalPoint(data.propertyValue);

                if (!string.IsNullOrEmpty(separator) && separator.Length == 1)
                {
                    break;
                }
            }

            return separator;
        }

        /// <summary>
        /// Exact, case-sensitive matches; these properties count as numeric even though they carry
        /// no unit.
        /// </summary>
        private bool isdispersieXY(string name)
        {
            return
                name == "Dispersie x" || name == "Dispersie y" ||
                name == "Dispersie X" || name == "Dispersie Y" ||
                name == "Getijgemiddelde Dispersie x" || name == "Getijgemiddelde Dispersie y";
        }

        /// <summary>
        /// For each top-level unit with a subgraph buffer, the buffer is written to the temporary
        /// file and opened in a new GraphView, which replaces node.subGraphView. After the
        /// separator is converted it is saved back to the same path. The buffer is replaced only
        /// when Save returns true.
        /// </summary>
        public void ResetUnitSubGraphView(string separator)
        {
            List<APUNode> allUnits = Calculation.GetAllUnitsNotIncludeSubNodes(myView);
            if (allUnits == null) return;
            FileStream fs2;
            GraphDoc graphDoc;
            FileStream fs3;
            foreach (APUNode node in allUnits)
            {
                if (node.graphDocBuffer == null) continue;
                string temp = Common.TempFilePath;
                File.WriteAllBytes(temp, node.graphDocBuffer);
                fs2 = new System.IO.FileStream(temp, System.IO.FileMode.Open);
                node.subGraphView = new GraphView();
                graphDoc = node.subGraphView.Open(fs2, temp);
                node.subGraphView.Document = graphDoc;
                FormatPropertyValue(node.subGraphView, separator);
                // Create truncates the temporary file, so the saved subgraph is not mixed with the
                // bytes written before it.
                fs3 = new System.IO.FileStream(temp, System.IO.FileMode.Create);
                if (node.subGraphView.Save(fs3, temp))
                {
                    node.graphDocBuffer = File.ReadAllBytes(temp);
                }
            }
        }
        #endregion

        #region Edit Operation
        /// <summary>
        /// Every entry is undone; layer additions and removals also rebuild the layer list, which
        /// the document undo does not update.
        /// </summary>
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myView.Document.UndoManager.UndoPresentationName == "Add Layer" || myView.Document.UndoManager.UndoPresentationName == "Remove Layer")
            {
                myView.Document.Undo();
                InitializeLagen();
            }
            else myView.Document.Undo();
        }

        /// <summary>
        /// Mirrors the undo handler: layer redo entries also rebuild the layer list.
        /// </summary>
        private void redoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (myView.Document.UndoManager.RedoPresentationName == "Add Layer" || myView.Document.UndoManager.RedoPresentationName == "Remove Layer")
            {
                myView.Document.Redo();
                InitializeLagen();
            }
            else myView.Document.Redo();
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.EditCut();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.EditCopy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {

            myView.EditPaste();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.EditDelete();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.SelectAll();
        }
        #endregion

        #region View Options
        /// <summary>
        /// Sets the three check marks from the view's current state each time the menu opens, so
        /// they match changes made elsewhere.
        /// </summary>
        private void Tsmi_View_DropDownOpening(object sender, EventArgs e)
        {
            if (myView.showDefaultValuesIndication)
            {
                Tsmi_ToggleOnvolledigeUnitsIndicator.Checked = true;
            }
            else
            {
                Tsmi_ToggleOnvolledigeUnitsIndicator.Checked = false;
            }

            if (myView.GridSnapDrag == GoViewSnapStyle.Jump)
            {
                Tsmi_ToggleSnap.Checked = true;
            }
            else
            {
                Tsmi_ToggleSnap.Checked = false;
            }

            if (myView.GridStyle == GoViewGridStyle.Line)
            {
                Tsmi_GridAan.Checked = true;
            }
            else
            {
                Tsmi_GridAan.Checked = false;
            }
        }

        /// <summary>
        /// Only IOException is caught and shown; the image is added to the background layer and the
        /// document bounds are widened to include it.
        /// </summary>
        private void kiesAchtergrondToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult d = openFileDialog1.ShowDialog();
            if (d == DialogResult.OK)
            {
                bgFileName = openFileDialog1.FileName;
                try
                {
                    backGroundImage.Name = bgFileName;
                    Console.WriteLine(bgFileName);
                    Console.WriteLine(d);
                    myView.BackgroundLayer.Add(backGroundImage);

                    GoDocument doc = myView.Document;
                    // Union keeps the existing bounds and extends them to cover the image.
                    doc.Bounds = RectangleF.Union(doc.Bounds, backGroundImage.Bounds);
                }
                catch (System.IO.IOException ex)
                {
                    MessageBox.Show(ex.Message, GeneralForm.MSG_Error);
                }
            }
        }

        /// <summary>
        /// Adds back the same image instance that the chooser placed and the off handler removed.
        /// </summary>
        private void switchBackgroundOn(object sender, EventArgs e)
        {
            myView.BackgroundLayer.Add(backGroundImage);
        }

        private void switchBackgroundOff(object sender, EventArgs e)
        {
            myView.BackgroundLayer.Remove(backGroundImage);
        }

        /// <summary>
        /// Null sender and new empty args are passed to the view's toggle method.
        /// </summary>
        private void gridAanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.GridStyleOn(null, new EventArgs());
        }

        private void toggleSnapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.SnapStyleOn(null, new EventArgs());
        }
        #endregion

        #region Zoom Operation
        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.ZoomIn();
        }
        private void zoomUitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.ZoomOut();
        }
        private void zoomNormaalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.ZoomNormal();
        }
        private void zoomPassendToolStripMenuItem_Click(object sender, EventArgs e)
        {
            myView.ZoomToFit();
        }
        #endregion

        /// <summary>
        /// The overview form is built once and reused on later calls; each call points it at the
        /// given view again and shows it. The form is 320 by 200, owned by the main window and kept
        /// out of the taskbar.
        /// </summary>
        public GoOverview ShowOverview(GoView view)
        {
            if (myOverviewForm == null)
            {
                GoOverview overview = new GoOverview();
                overview.BackColor = view.BackColor;
                Form form = new Form();
                form.Text = "Overview";
                overview.Dock = DockStyle.Fill;
                form.Controls.Add(overview);
                form.Size = new Size(320, 200);
                form.ShowInTaskbar = false;
                form.Owner = this;
                myOverviewForm = form;
                myOverview = overview;
                myOverviewForm.Closed += new System.EventHandler(overview_Closed);
            }
            setOverview(view);
            // Set on every call, so an existing overview can be switched to a different view.
            myOverview.Observed = view;
            myOverviewForm.Show();
            myOverview.ShowHorizontalScrollBar = GoViewScrollBarVisibility.IfNeeded;
            myOverview.ShowVerticalScrollBar = GoViewScrollBarVisibility.IfNeeded;
            return myOverview;
        }

    }
}
