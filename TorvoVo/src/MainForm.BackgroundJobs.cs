/*
 * Holds the main window's handlers for the diagram view, layers, status bar, menus and the
 * background jobs. A calculation runs on backgroundCalculationWorker after DataValidate passes,
 * reports overall and per-unit progress to progressForm, and on success chains into
 * backgroundWaiting, which builds the result form while a waiting form is shown. Import runs on
 * bgwImport, pausing the blink timer, then swaps the imported document into myView. Saving writes
 * the serialized diagram and question answers into the project's database file, clears the
 * modified state and moves the file to the front of a recent-projects list of at most ten paths.
 * CheckBackgroundAlreadyRun keeps a recent-project open from starting while any of the three
 * workers is busy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Northwoods.Go;
using TorvoVo.forms;
using TorvoVo.nodes;
using TorvoVo.Resources;
using WeifenLuo.WinFormsUI.Docking;
using TorvoVo.DataModel;
using TorvoVo.Utility;
using ProteusAdapter = TorvoVo.ProteusTableAdapters;
using ProteusTable = TorvoVo.Proteus;

namespace TorvoVo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Looks up the document layer named by the ticked list entry and sets its visibility
        /// from the new check state (ItemCheck fires before the list changes), then calls
        /// UpdateViews so the views redraw at once.
        /// </summary>
        private void Clb_Lagen_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            object zoekString = myLagen.Items[e.Index];
            if (zoekString != null)
            {
                if (e.NewValue == CheckState.Checked)
                {
                    this.myView.Document.Layers.Find(zoekString).AllowView = true;
                    this.myView.Document.UpdateViews();
                }
                else
                {
                    this.myView.Document.Layers.Find(zoekString).AllowView = false;
                    this.myView.Document.UpdateViews();
                }
            }
        }

        private void Clb_Lagen_SelectedIndexChanged(object sender, EventArgs e)
        {
            object zoekString = myLagen.SelectedItem;
            // Empty or null selections are ignored, so Layers.Default is only replaced by a layer
            // that the list actually names.
            if (zoekString != null && !string.IsNullOrEmpty(zoekString.ToString()))
            {
                // Making the selected layer the default means objects added to the diagram
                // afterwards go onto that layer.
                this.myView.Document.Layers.Default = this.myView.Document.Layers.Find(zoekString);
                if (myLagen.GetItemChecked(myLagen.SelectedIndex))
                {
                    this.myView.Document.Layers.Find(zoekString).AllowView = true;
                }
                else
                {
                    this.myView.Document.Layers.Find(zoekString).AllowView = false;
                }
            }
        }

        public void SetStatusMessage(string s)
        {
            L_Message.Text = s;
        }

        public void SetStatusZoom(float scale)
        {
            // Scale is a factor, so it is shown as a percentage rounded to three decimals: 1.5
            // gives "150%" and 0.33333 gives "33.333%"; the separator follows the current culture.
            string str_ZoomPro = System.Math.Round((double)(scale * 100), 3).ToString();
            L_Zoom.Text = str_ZoomPro + "%";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Unit blinking only runs while the view asks for default-value indication;
            // SkipsUndoManager is set around the loop so the size and font toggles are not
            // recorded as undoable edits.
            if (myView.showDefaultValuesIndication == true)
            {
                myView.Document.SkipsUndoManager = true;
                foreach (GoObject obj in myView.Document)
                {
                    this.twinkleNode(obj);
                }
                myView.Document.SkipsUndoManager = false;
            }
        }

        /// <summary>
        /// Recursively visits subgraph children, so units nested in a TreeSubGraph blink too;
        /// returns false only for a unit whose fields are all filled and whose ports are all
        /// connected, and callers ignore the result.
        /// </summary>
        private bool twinkleNode(GoObject obj)
        {
            if (obj is TreeSubGraph)
            {
                foreach (GoObject subObj in (obj as TreeSubGraph))
                {

                    this.twinkleNode(subObj);
                }
            }

            APUNode node = obj as APUNode;

            if (node != null)
            {
                // The first time a unit is seen, its image size is cached in listUnit so it can
                // always be restored to its original size after being enlarged.
                if (this.listUnit == null || (!this.listUnit.ContainsKey(node)))
                {
                    nodeInfo info = new nodeInfo();
                    info.Width = Convert.ToDecimal(node.Image.Width);
                    info.Height = Convert.ToDecimal(node.Image.Height);
                    this.listUnit.Add(node, info);
                }
                if (this.listUnit != null && this.listUnit.ContainsKey(node))
                {
                    nodeInfo nInfo;
                    this.listUnit.TryGetValue(node, out nInfo);
                    // A complete unit is put back to font size 10, no shadow and its cached size,
                    // so it stops blinking as soon as the user finishes it.
                    if (node.isAllFieldsFilledByUser() && node.isAllPortsConnected())
                    {
                        if (node.Label.FontSize != 10)
                        {
                            node.Label.FontSize = 10;
                            node.Image.Width = float.Parse(nInfo.Width.ToString());
                            node.Image.Height = float.Parse(nInfo.Height.ToString());
                        }
                        node.Label.Shadowed = false;
                        return false;
                    }

                    
                    // An incomplete unit alternates on each tick: with a cached 40 by 30 image it
                    // grows to 45 by 35 with an 11-point shadowed label, and on the next tick
                    // returns to 40 by 30 at 10 points.
                    if (node.Label.FontSize == 10)
                    {
                        node.Label.FontSize = 11;
                        node.Label.Shadowed = true;
                        node.Image.Width = float.Parse((nInfo.Width + 5).ToString());
                        node.Image.Height = float.Parse((nInfo.Height + 5).ToString());
                    }
                    else
                    {
                        node.Label.FontSize = 10;
                        node.Label.Shadowed = false;
                        node.Image.Width = float.Parse(nInfo.Width.ToString());
                        node.Image.Height = float.Parse(nInfo.Height.ToString());
                    }
                }

            }
            return true;
        }

        private void orthoLinksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only affects links drawn after this point, because the setting is on the prototype
            // link the view copies for new links.
            this.myView.NewGoLabeledLink.Orthogonal = true;
        }
        private void orthoLinksUitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.myView.NewGoLabeledLink.Orthogonal = false;
        }

        /// <summary>
        /// Removes the form registered under the type's name from dicForms; returns true whether or
        /// not an entry existed and false only if the removal throws.
        /// </summary>
        private bool DisposeForm(Type type)
        {
            try
            {
                if (dicForms.ContainsKey(type.Name))
                {
                    dicForms.Remove(type.Name);
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }

        }

        private void gelijkeBreedteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.myView.MakeWidthsSame();
        }

        private void gelijkeHoogteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.myView.MakeHeightsSame();
        }
        #region Calculation Background worker

        private void backgroundCalculationWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            Calculation cal = new Calculation();
            // RekenMR receives the worker and the event args so it can report progress, observe
            // cancellation and set e.Result from the worker thread.
            cal.RekenMR(this.MainCulture, this.myView, this.progressForm, worker, e);
        }
        private void backgroundCalculationWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Outcomes are checked in this order: cancellation, then a non-null Result without an
            // exception, treated as error text, then an exception, which ends the handler with the
            // progress form left open, and only a clean finish starts the result stage. Result is
            // read only without an exception, as reading it would rethrow that exception.
            if (this.progressForm != null)
            {
                if (e.Cancelled == true)
                {
                    progressForm.showCancelMessage();
                }
                else if (e.Error == null && e.Result != null)
                {
                    progressForm.showErrorMessage(e.Result.ToString());
                }
                else if (e.Error != null)
                {
                    return;
                }
                else
                {
                    progressForm.closeWindow();
                    // The waiting form is shown while backgroundWaiting builds the result form,
                    // and backgroundWaiting_RunWorkerCompleted closes it.
                    waitingForm = new WaitingForm();
                    waitingForm.Show();
                    this.backgroundWaiting.RunWorkerAsync();
                }
            }
        }

        private void backgroundCalculationWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar pbPercentBar = this.progressForm.GetCompletePercentBar();
            // ProgressBar.Value throws outside its Minimum to Maximum range, so with the default 0
            // to 100 range any out-of-range percentage is skipped rather than clamped.
            if (e.ProgressPercentage >= 0 && e.ProgressPercentage <= 100)
            {
                pbPercentBar.Value = e.ProgressPercentage;
            }
            if (e.UserState != null)
            {
                // Per-unit progress arrives as a CustomProgress in UserState, which drives the
                // secondary bar and the unit name label; other UserState types are ignored.
                CustomProgress cpResult = e.UserState as CustomProgress;
                if (cpResult != null)
                {
                    ProgressBar pbSubPercentBar = this.progressForm.GetProgressBar();
                    this.progressForm.GetProgressText().Text = cpResult.UnitName;
                    if (cpResult.ProgressValue >= 0 && cpResult.ProgressValue <= 100)
                    {
                        pbSubPercentBar.Value = cpResult.ProgressValue;
                    }
                }


            }
        }

        #endregion

        private bool DataValidate()
        {
            // The shared error list is reset on each run so messages from an earlier validation do
            // not carry over into this one.
            Calculation.PropertyErrorList = new List<string>();
            bool isDataValidate = true;
            int nodeCount = 0;
            // Includes units inside subgraphs, so nested units are validated as well as top-level
            // ones.
            List<APUNode> allNodeList = Calculation.GetAllUnitsIncludeSubNodes(this.myView);
            
            foreach (APUNode node in allNodeList)
            {
                 nodeCount++;
                // Missing fields or unconnected ports only clear the flag here; the sub-unit
                // checks below are the ones that add a "name:sub units" entry to the error list.
                if (!node.isAllFieldsFilledByUser())
                {
                    isDataValidate = false;
                }
                if (!node.isAllPortsConnected())
                {
                    isDataValidate = false;
                }
                string propertytext = "";
                BulkOpslagNode bulkNode = node as BulkOpslagNode;
                StukgoedOpslagNode stukNode = node as StukgoedOpslagNode;
                ProductieUnitNode prodUnitNode = node as ProductieUnitNode;
                if (bulkNode != null)
                {
                    // Each container type reloads its children before the count is read, so a bulk
                    // store with no tanks, a piece-goods store with no sub nodes or a production
                    // unit with no sub units fails.
                    bulkNode.GetTankList();
                    if (bulkNode.tankList.Count == 0)
                    {
                        propertytext = string.Format("{0}:{1}", bulkNode.data.naam.propertyValue, "sub units");
                        Calculation.AddPropertyError(propertytext);
                        isDataValidate = false;
                    }
                }
                if (stukNode != null)
                {
                    stukNode.GetSubNodes();
                    if (stukNode.subNodeList.Count == 0)
                    {
                        propertytext = string.Format("{0}:{1}", stukNode.data.naam.propertyValue, "sub units");
                        Calculation.AddPropertyError(propertytext);
                        isDataValidate = false;
                    }
                }
                if (prodUnitNode != null)
                {
                    prodUnitNode.GetSubUnit();
                    if (prodUnitNode.subunits.Count == 0)
                    {
                        propertytext = string.Format("{0}:{1}", prodUnitNode.data.naam.propertyValue, "sub units");
                        Calculation.AddPropertyError(propertytext);
                        isDataValidate = false;
                    }
                }

            }
            // Incomplete data is reported first; only when every unit passes is the empty-network
            // case checked, so an empty diagram gets the NoNode message.
            if (!isDataValidate)
            {
                MessageBox.Show(Calculation.GetPropertyErrorMessage(), CalculationMSG.Error);
                return false;
            }
            else
            {
                if (nodeCount == 0)
                {
                    MessageBox.Show(string.Format(CalculationMSG.NoNode, new object[0]), CalculationMSG.Error);
                    return false;
                }
            }
            return isDataValidate;
        }

        #region Recent Project and Save Project

        public void SetProjectName(string pName)
        {
            this.Text = "Proteus 3 -- " + pName;
            projectName = pName;
        }

        private void tmsi_ShowLabel_Click(object sender, EventArgs e)
        {
            // Flips the shared flag and pushes the new visibility to every unit's bottom label.
            ShowLabel = !ShowLabel;
            myView.SetBottomLabelVisibility(ShowLabel);
        }

        private List<string> GetRecentProjectName()
        {
            List<string> reList = new List<string>();
            string recentFileName = Common.GetUserAppPath("RecentProjects");
            Common.CheckFileExistedAndCreate(recentFileName);
            StreamReader sr = new StreamReader(recentFileName);
            string content = "";
            // Blank lines are skipped, so the list holds only stored paths in file order, most
            // recent first.
            while (sr.Peek() != -1)
            {
                content = sr.ReadLine();
                if (!string.IsNullOrEmpty(content))
                {
                    reList.Add(content);
                }
            }
            sr.Close();
            return reList;
        }
        /// <summary>
        /// Puts the given path first, then copies the existing entries while dropping blanks and
        /// any earlier copy of the same path, so a reopened project moves to the top instead of
        /// appearing twice.
        /// </summary>
        private void AddProjectNameToRecent(string projectName)
        {
            string recentFileName = Common.GetUserAppPath("RecentProjects");
            if (!File.Exists(recentFileName))
            {
                File.Create(recentFileName).Dispose();
            }

            StreamReader sr = null;
            sr = new StreamReader(recentFileName);
            List<string> recentProjects = new List<string>();
            string line;
            recentProjects.Add(projectName);
            while (sr.Peek() != -1)
            {
                line = sr.ReadLine();
                if (!string.IsNullOrEmpty(line) && projectName != line)
                {
                    recentProjects.Add(line);
                }
            }

            sr.Close();
            // FileMode.Create truncates the file, and the loop writes at most the first ten
            // entries: with ten stored paths, adding a new one drops the oldest.
            FileStream fs = new FileStream(recentFileName, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs);
            for (int i = 0; i <= 9; i++)
            {
                if (recentProjects.Count > i)
                {
                    sw.WriteLine(recentProjects[i]);
                }
            }

            sw.Close();
            fs.Close();
        }


        private void LoadRecentprojectMenu()
        {
            // The submenu is rebuilt from scratch each time, so entries and their click handlers
            // are never duplicated.
            this.tsmi_Recent.DropDownItems.Clear();
            List<string> recentProjects = GetRecentProjectName();
            if (recentProjects.Count == 0)
            {
                this.tsmi_Recent.Enabled = false;
                return;
            }
            else
            {
                this.tsmi_Recent.Enabled = true;
                for (int i = 0; i < recentProjects.Count; i++)
                {
                    ToolStripMenuItem subMenu = new ToolStripMenuItem();
                    // The item shows only the file name, while Tag keeps the full path that
                    // RecentSubProject_Click opens.
                    subMenu.Text = GetFileNameByFullPath(recentProjects[i]);
                    subMenu.Tag = recentProjects[i];
                    subMenu.Click += new EventHandler(RecentSubProject_Click);
                    this.tsmi_Recent.DropDownItems.Add(subMenu);
                }
            }

        }
        private void RecentSubProject_Click(object sender, EventArgs e)
        {
            // Opening is refused while an import, calculation or result-building worker is busy,
            // since they all work on the current view.
            if (this.CheckBackgroundAlreadyRun())
            {
                return;
            }
            if (IsDocModified())
            {
                MessagesForm form = new MessagesForm(GeneralForm.Info_Open, GeneralForm.Info_Save_Title, MessageBoxButtons.YesNoCancel);
                DialogResult result = form.ShowDialog();
                // Yes saves before opening, No discards the changes and Cancel leaves the current
                // project open.
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    this.Tsb_Save_Click(null, null);
                }
                else if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

            }
            ToolStripMenuItem t = sender as ToolStripMenuItem;
            string openName = t.Tag.ToString();
            // A recent path whose file no longer exists is reported and dropped from the list.
            if (File.Exists(openName))
            {
                this.OpenProject(openName);
                // The unit ID counter is reset from the loaded diagram so units added later get
                // IDs that do not clash with existing ones.
                Calculation.UnitID = Calculation.GetMaxAvailabelUnitID(this.myView);
            }
            else
            {
                MessageBox.Show(string.Format(Resources.MainForm.FileNotExist, openName), CalculationMSG.Error);
                List<string> recentProjects = GetRecentProjectName();
                recentProjects.Remove(openName);
                File.WriteAllLines(Common.GetUserAppPath("RecentProjects"), recentProjects.ToArray());
                LoadRecentprojectMenu();
            }
        }
        /// <summary>
        /// Returns the text after the last directory separator: "D:\work\plant" gives "plant", while a
        /// path with no separator or an empty input gives "".
        /// </summary>
        private string GetFileNameByFullPath(string fileFullName)
        {
            if (string.IsNullOrEmpty(fileFullName))
            {
                return "";
            }
            int index = fileFullName.LastIndexOf(Path.DirectorySeparatorChar);
            if (index >= 0)
            {
                return fileFullName.Substring(index + 1);
            }

            return "";
        }
        #endregion

        #region Import project backgroundworker

        private void backgroundImportWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            ImportOldProjectHelper oldproject = new ImportOldProjectHelper();
            // The blink timer is stopped so timer1_Tick does not walk the document during the
            // import; the completion handler enables it again whatever the outcome.
            timer1.Enabled = false;
            oldproject.Import(this.importFileName, this, this.MainCulture, this.importProgressForm, worker, e);
        }

        private void backgroundImportWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBar pbPercentBar = this.importProgressForm.GetCompletePercentBar();
            if (e.ProgressPercentage >= 0 && e.ProgressPercentage <= 100)
            {
                // UserState carries the status text and must not be null whenever the percentage
                // is within 0 to 100.
                pbPercentBar.Value = e.ProgressPercentage;
                this.importProgressForm.GetCompletePercentBar();
                this.importProgressForm.GetMsgLabel().Text = e.UserState.ToString();
            }
        }

        private void backgroundImportWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this.importProgressForm != null)
            {
                if (!e.Cancelled)
                {
                    // A non-null Result holds a message from the importer and means the imported
                    // document is not installed. Result is read only without an exception, as
                    // reading it would rethrow that exception.
                    if (e.Error == null && e.Result != null)
                    {
                        MessageBox.Show(e.Result.ToString());
                    }
                    else if (e.Error == null)
                    {
                        // The imported document replaces the current one, so the Changed and
                        // ObjectEdited handlers are attached again, and the tab text, layer list
                        // and legend are rebuilt from it.
                        myView.Document = ImportOldProjectHelper.doc;
                        myView.Doc.Changed += new GoChangedEventHandler(Doc_Changed);
                        myView.ObjectEdited += new GoSelectionEventHandler(myView_ObjectEdited);
                        viewPanel.TabText = myView.Doc.Name;
                        InitializeLagen();
                        InitializeLegenda();
                        AddDocItemsToLegenda(myView.Doc);
                    }
                }
                // The progress form is closed and the unit ID counter recomputed on success, error
                // and cancellation alike.
                this.importProgressForm.Close();
                Calculation.UnitID = Calculation.GetMaxAvailabelUnitID(this.myView);
            }
            timer1.Enabled = true;
        }
        #endregion

        #region save file

        private bool CheckBackgroundAlreadyRun()
        {
            // && binds tighter than ||, so the result is true when any one of the three workers
            // exists and is busy.
            return bgwImport != null
                && bgwImport.IsBusy ||
                backgroundCalculationWorker != null
                && backgroundCalculationWorker.IsBusy ||
                backgroundWaiting != null
                && backgroundWaiting.IsBusy;
        }
        private void SaveProject(string fileName)
        {
            // The connection string comes from a template in which the file path replaces the
            // [file_path] placeholder.
            string dsConnectionString = DSConnectionTemplate.Replace("[file_path]", fileName);
            GC.Collect();
            Calculation.SetNodeListAndClearEffect(this.myView);
            //save the graph to database
            ProteusTable.NetworkDataTable networkTable = new ProteusTable.NetworkDataTable();
            ProteusAdapter.NetworkTableAdapter networkTableAdapater = new ProteusAdapter.NetworkTableAdapter();
            networkTableAdapater.Connection.ConnectionString = dsConnectionString;
            // The network table is expected to hold a row already; its first row's UnitsNetString
            // is overwritten with the Base64 text of the saved diagram.
            networkTableAdapater.Fill(networkTable);
            networkTable.Rows[0]["UnitsNetString"] = GetStringFromGrapView(myView);
            networkTableAdapater.Update(networkTable);
            //save the questions into database
            ProteusTable.QuestionsDataTable questionsTable = new ProteusTable.QuestionsDataTable();
            ProteusAdapter.QuestionsTableAdapter questionsTableAdapter = new ProteusAdapter.QuestionsTableAdapter();
            questionsTableAdapter.Connection.ConnectionString = dsConnectionString;
            questionsTableAdapter.Fill(questionsTable);
            foreach (TorvoVo.DataModel.Questions item in TorvoVo.DataProvider.Questions)
            {
                // Each in-memory question must already have a row with the same QuestionID in the
                // file; a null ActualAnswer or Enabled is written as a database null rather than a
                // default value.
                TorvoVo.Proteus.QuestionsRow dr = (TorvoVo.Proteus.QuestionsRow)questionsTable.Select("QuestionID = " + item.QuestionID.ToString())[0];
                if (item.ActualAnswer == null)
                {
                    dr.SetActualAnswerNull();
                }
                else
                {
                    dr.ActualAnswer = item.ActualAnswer.Value;
                }
                if (item.Enabled == null)
                {
                    dr.SetEnabledNull();
                }
                else
                {
                    dr.Enabled = item.Enabled.Value;
                }
            }
            questionsTableAdapter.Update(questionsTable);

            
            Database.SqlCeHelper.UpdateTablesProject(dsConnectionString);
            Database.SqlCeHelper.SaveVersionNo(dsConnectionString);
            // The bottom label mode is stored as its integer value in text form, for example
            // ShortName stored as its enum number.
            Database.SqlCeHelper.SaveBottomNameType(dsConnectionString, ((int)BottomLabelType).ToString());
            
            // Path, new-project flag, modified state, title and recent list are updated only after
            // every write above has completed, so an exception during saving leaves them
            // unchanged.
            this.DataSourceFilePath = fileName;
            
            this.IsNewProject = false;
            this.SetDocModified(false);
            this.SetProjectName(fileName);
            this.AddProjectNameToRecent(fileName);
            this.LoadRecentprojectMenu();
        }

        /// <summary>
        /// Saves the view to a temporary file, then returns that file's bytes as Base64; if Save
        /// reports failure the result is an empty string.
        /// </summary>
        private string GetStringFromGrapView(GraphView graphView)
        {
            string result = "";
            FileStream stream = null;
            string tmppath = Common.TempFilePath;
            stream = new System.IO.FileStream(tmppath, FileMode.Create);
            try
            {
                if (graphView.Save(stream, tmppath))
                {
                    Byte[] bytes = System.IO.File.ReadAllBytes(tmppath);
                    result = Convert.ToBase64String(bytes);
                }
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return result;
        }

        public void SetDocModified(bool modified)
        {
            this.isModified = modified;
            // When clearing, an empty transaction is run first and IsModified is assigned last, so
            // the document ends with the requested flag.
            if (!modified)
            {
                this.myView.StartTransaction();
                this.myView.FinishTransaction("x");
            }
            this.myView.Document.IsModified = modified;
        }

        private bool IsDocModified()
        {
            // Either the document's own flag or the form's flag counts, so changes that touch only
            // the form-level flag still trigger the save prompt.
            return this.myView.Document.IsModified || this.isModified;
        }
        #endregion

        private void Tsmi_ToggleName_Click(object sender, EventArgs e)
        {
            // Cycles ShortName, Name, Description and back to ShortName; any other value also
            // restarts at ShortName, and every unit's bottom label is then refreshed.
            if (BottomLabelType == UnitBottomLabelType.ShortName)
            {
                BottomLabelType = UnitBottomLabelType.Name;
            }
            else if (BottomLabelType == UnitBottomLabelType.Name)
            {
                BottomLabelType = UnitBottomLabelType.Description;
            }
            else
            {
                BottomLabelType = UnitBottomLabelType.ShortName;
            }
            this.myView.SetBottomLabelText(BottomLabelType);
        }

        #region Calculation Background worker

        private void backgroundWaiting_DoWork(object sender, DoWorkEventArgs e)
        {
            // The result form and the report graph are prepared here, and
            // backgroundWaiting_RunWorkerCompleted then closes the waiting form and shows it.
            resultForm = new CalculationResultForm(this.myView);
            resultForm.SaveGraphForReport();
        }

        private void backgroundWaiting_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void backgroundWaiting_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            waitingForm.Close();
            resultForm.Show();
        }
        #endregion

        private void Tsmi_removeBackground_Click(object sender, EventArgs e)
        {
            // The background image is removed only when it is still in the background layer, so
            // repeated clicks do nothing.
            if (this.backGroundImage != null)
            {
                if (this.myView.BackgroundLayer.Contains(this.backGroundImage))
                {
                    this.myView.BackgroundLayer.Remove(this.backGroundImage);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Standard designer pattern: components are released only on an explicit dispose, not
            // during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
