/*
 * Serves the main MDI window: it answers plugin requests for project data, arranges and lists
 * child windows, hosts plugin controls, handles shutdown, and polls removable paths for chip cards
 * on a timer. Plugin requests and card imports both work on CurrentProject. When its window has
 * just been created, they attach the same closing, graph, replay and result handlers. Before any
 * data goes to a plugin, pending changes are saved, and a failed save stops the request. The scan
 * tick stops its timer, refreshes the candidate paths and the status icon from Chipcard's state,
 * and, when a card with a new ID holds driver or trip files, reads them into a project before
 * restarting the timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

using System.Drawing;
using System.Windows.Forms;

using PribeVo.eco.EcoProject;

using PribeVo.eco.EcoDataLib;
using PribeVo.EcoFileLib;
using PribeVo.eco.EcoGraph;
using PribeVo.eco.EcoView;
using PribeVo.eco.EcoVehicle;

using PribeVo.DravoTix;
using PribeVo.TaldaNo;
using PribeVo.PlugInSystem;


namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Description of frmMain.
    /// </summary>
    public partial class frmMain : Form 
    {
        /// <summary>
        /// Answers a plugin's request by calling SetData on the sender with data matching
        /// d.DataType. A sender that isn't an IPlugIn, or a missing project, only produces the
        /// NoProject message. A DataType that matches none of the branches is ignored without any
        /// message.
        /// </summary>
        void frmMain_DataRequest(object sender, DataRequestArgs d)
        {
            if (CurrentProject != null && sender is IPlugIn) {
                // -------------------------------------------------------------
                // pass the selected objects of the project window or the whole project
                if (d.DataType == typeof(IEcoObject)) {
                    // Handlers are attached only while IsNewWindow is set. Attaching them on every
                    // request would subscribe them again to the same window, and each event would
                    // then run its handler several times.
                    ProjectForm frmProject = (ProjectForm)CurrentProject.GetForm(this);

                    if (CurrentProject.IsNewWindow) {
                        frmProject.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                        frmProject.ShowGraph += new EventHandler(frmMain_ShowGraph);
                        frmProject.ShowReplay += new EventHandler(frmMain_ShowReplay);
                        frmProject.ShowResult += new EventHandler(frmMain_ShowResult);
                    }
                    // With nothing selected, the whole project is passed, but only after unsaved
                    // changes are saved to the data path and only if it holds at least one trip. A
                    // failed save shows the error box and ends the request without calling
                    // SetData.
                    if (frmProject.SelectedNodes.Count == 0) {
                        if (CurrentProject.IsChanged) {
                            if (!CurrentProject.Save(AlbeVioBase.GetInstance().DataPath)) {
                                MessageBox.Show(this, Resources.AlbeVio_Strings.ErrorSaveProject, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        if (CurrentProject.TripCollection != null && CurrentProject.TripCollection.Count > 0) {
                            ((IPlugIn)sender).SetData(CurrentProject);
                        } else {
                            MessageBox.Show(this, Resources.AlbeVio_Strings.NoTrips, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    } else {
                        // With a selection, each selected node whose Tag is an IEcoObject is
                        // passed in its own SetData call. Nodes with other tags are skipped, and
                        // no message appears if none match.
                        foreach (TreeNode selNode in frmProject.SelectedNodes) {
                            if (selNode.Tag is IEcoObject) {
                                ((IPlugIn)sender).SetData((IEcoObject)selNode.Tag);
                            }
                        }
                    }
                // -------------------------------------------------------------
                // asking if trainees are available in a specific project
                } else if (d.DataType == typeof(Dictionary<string, Trainee>)) {
                    // This branch and the ones below share one order: save pending changes first
                    // and return on failure, then pass the collection only if it is non-null and
                    // has at least one entry, otherwise show that branch's message.
                    if (CurrentProject.IsChanged) {
                        if (!CurrentProject.Save(AlbeVioBase.GetInstance().DataPath)) {
                            MessageBox.Show(this, Resources.AlbeVio_Strings.ErrorSaveProject, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    if (CurrentProject.Personal.Trainees != null && CurrentProject.Personal.Trainees.Count > 0) {
                        ((IPlugIn)sender).SetData(CurrentProject.Personal.Trainees);
                    } else {
                        MessageBox.Show(this, Resources.AlbeVio_Strings.NoDrivers, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                // -------------------------------------------------------------
                // asking if trainers are available in a specific project
                } else if (d.DataType == typeof(Dictionary<string, Trainer>)) {
                    // Same pattern as the trainee branch, using Personal.Trainer and the NoTrainer
                    // message.
                    if (CurrentProject.IsChanged) {
                        if (!CurrentProject.Save(AlbeVioBase.GetInstance().DataPath)) {
                            MessageBox.Show(this, Resources.AlbeVio_Strings.ErrorSaveProject, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    if (CurrentProject.Personal.Trainer != null && CurrentProject.Personal.Trainer.Count > 0) {
                        ((IPlugIn)sender).SetData(CurrentProject.Personal.Trainer);
                    } else {
                        MessageBox.Show(this, Resources.AlbeVio_Strings.NoTrainer, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                // -------------------------------------------------------------
                // asking if vehicles are available in a specific project
                } else if (d.DataType == typeof(System.Collections.ObjectModel.Collection<Vehicle>)) {
                    // Same pattern for the project's Vehicles collection.
                    if (CurrentProject.IsChanged) {
                        if (!CurrentProject.Save(AlbeVioBase.GetInstance().DataPath)) {
                            MessageBox.Show(this, Resources.AlbeVio_Strings.ErrorSaveProject, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    if (CurrentProject.Vehicles != null && CurrentProject.Vehicles.Count > 0) {
                        ((IPlugIn)sender).SetData(CurrentProject.Vehicles);
                    } else {
                        MessageBox.Show(this, Resources.AlbeVio_Strings.NoVehicles, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                // -------------------------------------------------------------
                // asking if trips for all driver are available in a specific project
                } else if (d.DataType == typeof(TripInformationCollection)) {
                    // Hands over the full trip collection under the same save-then-check-count
                    // rule used for the whole-project case.
                    if (CurrentProject.IsChanged) {
                        if (!CurrentProject.Save(AlbeVioBase.GetInstance().DataPath)) {
                            MessageBox.Show(this, Resources.AlbeVio_Strings.ErrorSaveProject, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    if (CurrentProject.TripCollection != null && CurrentProject.TripCollection.Count > 0) {
                        ((IPlugIn)sender).SetData(CurrentProject.TripCollection);
                    } else {
                        MessageBox.Show(this, Resources.AlbeVio_Strings.NoTrips, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                // -------------------------------------------------------------
                // asking if trips for an specific driver are available in a specific project
                } else if (d.DataType == typeof(TripInformation)) {
                    if (CurrentProject.IsChanged) {
                        if (!CurrentProject.Save(AlbeVioBase.GetInstance().DataPath)) {
                            MessageBox.Show(this, Resources.AlbeVio_Strings.ErrorSaveProject, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    // A single trip is wanted here, so the project window is fetched for its
                    // selection, with handlers attached as above if it is new.
                    ProjectForm frmProject = (ProjectForm)CurrentProject.GetForm(this);

                    if (CurrentProject.IsNewWindow) {
                        frmProject.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                        frmProject.ShowGraph += new EventHandler(frmMain_ShowGraph);
                        frmProject.ShowReplay += new EventHandler(frmMain_ShowReplay);
                        frmProject.ShowResult += new EventHandler(frmMain_ShowResult);
                    }
                    // bSelectTinp records whether a trip was passed. It stays false when nothing
                    // is selected or no selected node resolves to a trip, and that leads to the
                    // NoTripSelected message.
                    bool bSelectTinp = false;
                    if (frmProject.SelectedNodes.Count != 0) {
                        foreach (TreeNode selNode in frmProject.SelectedNodes) {
                            TripInformation ti = null;

                            // A Trip tag is mapped to its TripInformation through FindByTrip,
                            // while a TripInformation tag is used directly. Any other tag leaves
                            // ti null and the loop moves on.
                            if (selNode.Tag is PribeVo.eco.EcoTrip.Trip) {
                                ti = CurrentProject.TripCollection.FindByTrip((PribeVo.eco.EcoTrip.Trip)selNode.Tag);
                            } else if (selNode.Tag is TripInformation) {
                                ti = (TripInformation)selNode.Tag;
                            }
                            if (ti != null) {
                                bSelectTinp = true;
                                ((IPlugIn)sender).SetData(ti);
                                // Stops at the first resolved node, so only one trip reaches the
                                // plugin even when several nodes are selected.
                                break;
                            }
                        }
                    }
                    if (!bSelectTinp) {
                        MessageBox.Show(this, Resources.AlbeVio_Strings.NoTripSelected, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                // -------------------------------------------------------------
                // asking for the current project
                } else if (d.DataType == typeof(Project)) {
                    // The project itself is passed once any pending save succeeds, without
                    // checking its trip, trainee or vehicle counts.
                    if (CurrentProject.IsChanged) {
                        if (!CurrentProject.Save(AlbeVioBase.GetInstance().DataPath)) {
                            MessageBox.Show(this, Resources.AlbeVio_Strings.ErrorSaveProject, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    ((IPlugIn)sender).SetData(CurrentProject);
                }
            } else {
                // -------------------------------------------------------------
                // no open project, therefore show messagebox
                MessageBox.Show(this, Resources.AlbeVio_Strings.NoProject, Resources.AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Creates m_CarTypes from the configured path on the first call only. If reading fails,
        /// the user is warned and asked to choose the car types file, and the read is retried with
        /// the chosen path.
        /// </summary>
        private void ReadCarTypesXml()
        {
            AlbeVioBase albeVioBase = AlbeVioBase.GetInstance();

            // After the first call m_CarTypes is non-null, so later calls skip loading even if the
            // file was never read successfully.
            if (m_CarTypes == null) {
                m_CarTypes = new CarTypes(albeVioBase.CarTypesXmlPath);

                bool cont = true;

                do {
                    try {
                        // A false result from Read is turned into FileNotFoundException, so it and
                        // a real missing-file exception go through the same prompt.
                        if (m_CarTypes.Read() == false) {
                            throw new FileNotFoundException();
                        }
                    } catch (FileNotFoundException) {
                        MessageBox.Show(this, Resources.AlbeVio_Strings.NeedCartypes, Resources.AlbeVio_Strings.WarningCaption,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        OpenFileDialog dlgOpenFile = new OpenFileDialog();

                        dlgOpenFile.AddExtension = true;
                        // AutoUpgradeEnabled is set through reflection, so the code still runs
                        // where the property doesn't exist. There pInfo is null and the step is
                        // skipped.
                        PropertyInfo pInfo = typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
                        if (pInfo != null) {
                            pInfo.SetValue(dlgOpenFile, true, null);
                        }
                        dlgOpenFile.CheckFileExists = true;
                        dlgOpenFile.CheckPathExists = true;
                        dlgOpenFile.DefaultExt = "xml";
                        dlgOpenFile.FileName = "cartypes.xml";
                        dlgOpenFile.Filter = Resources.AlbeVio_Strings.CarTypesFileDialogFilter;
                        dlgOpenFile.InitialDirectory = Application.ExecutablePath;
                        dlgOpenFile.RestoreDirectory = true;

                        if (dlgOpenFile.ShowDialog(this) == DialogResult.OK) {
                            // The chosen path goes both into the shared settings and onto
                            // m_CarTypes, so the next Read in the loop uses it and later starts
                            // remember it.
                            albeVioBase.CarTypesXmlPath = dlgOpenFile.FileName;
                            m_CarTypes.Path2CarTypesXML = dlgOpenFile.FileName;
                        } else {
                            // Cancelling the dialog clears cont, which ends the retry loop with
                            // the car types left unread.
                            cont = false;
                        }
                    }
                } while (cont);
            }
        }

        /// <summary>
        /// Arrange all childforms in the mainform
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmiArrangeWindows_Click(object sender, EventArgs e)
        {
            // The clicked item is matched by reference against the four arrangement items. Any
            // other sender does nothing.
            if (sender is ToolStripMenuItem) {
                if ((ToolStripMenuItem)sender == tsmiArrangeWindowCascade) {
                    LayoutMdi(MdiLayout.Cascade);
                } else if ((ToolStripMenuItem)sender == tsmiArrangeWindowTileVertikal) {
                    LayoutMdi(MdiLayout.TileVertical);
                } else if ((ToolStripMenuItem)sender == tsmiArrangeWindowTileHorizontal) {
                    LayoutMdi(MdiLayout.TileHorizontal);
                } else if ((ToolStripMenuItem)sender == tsmiArrangeWindowIcon) {
                    LayoutMdi(MdiLayout.ArrangeIcons);
                }
            }
        }

        /// <summary>
        /// Orders forms for the line-up grid. With equal X, forms are ordered by Y. With different
        /// X, the result also follows Y, except that a tie in Y puts the form further right first.
        /// Example: f1 at (0,100) and f2 at (50,0) returns 1, so f1 sorts after f2. f1 at (0,0) and
        /// f2 at (50,0) also returns 1.
        /// </summary>
        private int FormLocationComparer(Form f1, Form f2)
        {
            if (f1 == f2) {
                return 0;
            } else {
                if (f1.Location.X == f2.Location.X) {
                    if (f1.Location.Y == f2.Location.Y) {
                        return 0;
                    } else {
                        if (f1.Location.Y < f2.Location.Y) {
                            return -1;
                        } else {
                            return 1;
                        }
                    }
                } else {
                    if (f1.Location.X < f2.Location.X) {
                        if (f1.Location.Y < f2.Location.Y) {
                            return -1;
                        } else {
                            return 1;
                        }
                    } else {
                        if (f1.Location.Y > f2.Location.Y) {
                            return 1;
                        } else {
                            return -1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puts the project window at the left edge with full client height and its content hidden,
        /// then tiles every other MDI child in a grid filling the space to its right.
        /// </summary>
        private void tsmiArrangementLineUp_Click(object sender, EventArgs e)
        {
            // Starts from the form's client rectangle and swaps in the MdiClient's client size
            // when one is among the controls, because child windows are positioned inside that
            // area.
            Rectangle clientSize = this.ClientRectangle;
            foreach (object mdi in this.Controls) {
                if (mdi is MdiClient) {
                    clientSize.Size = ((MdiClient)mdi).ClientSize;
                    break;
                }
            }

            Form projForm = CurrentProject.GetForm();
            if (CurrentProject.IsNewWindow) {
                projForm.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                ((ProjectForm)projForm).ShowGraph += new EventHandler(frmMain_ShowGraph);
                ((ProjectForm)projForm).ShowReplay += new EventHandler(frmMain_ShowReplay);
                ((ProjectForm)projForm).ShowResult += new EventHandler(frmMain_ShowResult);
            }
            // A minimized project window is left alone. A maximized one is restored first, so the
            // new Location and Height apply to a normal window.
            if (projForm.WindowState != FormWindowState.Minimized) {
                if (projForm.WindowState == FormWindowState.Maximized) {
                    projForm.WindowState = FormWindowState.Normal;
                }
                ((ProjectForm)projForm).ShowHideContent(false);
                projForm.Location = new Point(0, 0);
                projForm.Height = clientSize.Height;
            }

            // One slot fewer than MdiChildren, leaving out the project window, which the loop
            // skips by reference.
            Form[] allWindows = new Form[this.MdiChildren.Length - 1];
            int i = 0;
            foreach (Form f in this.MdiChildren) {
                if (f != projForm) {
                    allWindows[i] = f;
                    i++;
                }
            }
            // Sorting with FormLocationComparer keeps the grid close to the windows' previous
            // top-to-bottom order.
            Array.Sort(allWindows, this.FormLocationComparer);

            // Rows are ceil(n/2) and columns are floor(n/2)+1. With 5 windows that is 3 rows by 3
            // columns, with 4 windows 2 by 3, with 1 window 1 by 1, and with 0 windows 0 rows by 1
            // column.
            int row = (allWindows.Length + 1) / 2;
            int col = (allWindows.Length / 2) + 1;
            int cnt = 0;

            // Cell width is the space right of the project window divided by the column count.
            // Cell height is the client height divided by the row count, with the row count
            // treated as at least 1. Example: with an 1200x800 client area, a project window right
            // edge at 300 and 4 windows, cells are 900/3=300 wide and 800/2=400 high.
            int wtWindow = (clientSize.Width - projForm.Bounds.Right) / col;
            int htWindow = clientSize.Height / (row == 0 ? 1 : row);

            Point pt = new Point(projForm.Bounds.Right, 0);

            // Fills the grid row by row, left to right, starting at the project window's right
            // edge. The inner break stops once every window is placed. Each row resets X to that
            // edge and moves Y down by one cell height.
            for (int r = 0; r < row; r++) {
                for (int c = 0; c < col; c++) {
                    if (cnt >= allWindows.Length) { break; }
                    allWindows[cnt].Location = pt;
                    allWindows[cnt].Size = new Size(wtWindow, htWindow);
                    pt.X += wtWindow;
                    cnt++;
                }
                pt.X = projForm.Bounds.Right;
                pt.Y += htWindow;
            }
            // When there are more cells than windows, the last placed window is widened to the
            // full width right of the project window while keeping its location. With 4 windows in
            // the 2x3 grid above, the fourth window sits at X 300 in the second row and becomes
            // 900 pixels wide.
            if (allWindows.Length < col * row) {
                int last = allWindows.Length - 1;
                // take the size of the last mdi window and 
                // resize it to the remaining space
                allWindows[last].Size = new Size(clientSize.Width - projForm.Bounds.Right, htWindow);
            }
        }

        private void tsmiArrangement_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Tool bars menu item click event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmi_WindowMenuClick(object sender, EventArgs e)
        {
            // Entries added in AddControl carry their child window in Tag, and clicking one brings
            // that window to the front.
            if (sender is ToolStripMenuItem) {
                if (((ToolStripMenuItem)sender).Tag is Form) {
                    ((Form)((ToolStripMenuItem)sender).Tag).BringToFront();
                }
            }
        }

        void CurrentProject_IsClosing(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Processes the frmClosing event of the main window or mdiparent window.
        /// All child windows will be closed first, so the mainform can continue without interupt.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close can refuse, for example over unsaved work. A refusal cancels the main window's
            // closing and skips saving the window state and recent files.
            if (CurrentProject != null) {
                if (CurrentProject.Close() == false) {
                    e.Cancel = true;
                    return;
                }
            }

            AlbeVioBase mbLibrary = AlbeVioBase.GetInstance();

            // These settings are written only after the project closed. The project's filename is
            // stored as the last opened file, which the scan tick can reopen when
            // AutoOpenLastProjectWhileRead is set.
            mbLibrary.SaveWindowState("MainWindow", this);

            if (CurrentProject != null) {
                mbLibrary.LastOpendProjectFile = CurrentProject.Filename;
            }

            mbLibrary.SaveRecentFileList(@"Settings\RecentFiles", m_RecentFiles);
        }

        #region Add user control

        /// <summary>
        /// Hosts a plugin in a new MDI child. The control comes from IPlugInControl.Control, or
        /// from the plugin itself when it is a UserControl. It fills the child, and a window-menu
        /// item is added. A plugin that yields no control still gets an empty child window but no
        /// menu item.
        /// </summary>
        private void AddControl(IPlugIn plugInCtrl)
        {
            Form frmChild = new AlbeVio.frmChild();

            // Configure plugin caption
            frmChild.Text = plugInCtrl.PlugInName + " " + plugInCtrl.Version.ToString();

            Control ctl = null;

            if (plugInCtrl is IPlugInControl) {
                ctl = ((IPlugInControl)plugInCtrl).Control;
            } else if (plugInCtrl is UserControl) {
                ctl = (Control)plugInCtrl;
            }

            if (ctl != null) {
                // A Tag on the control is appended to the caption in parentheses, which helps tell
                // apart several windows of the same plugin.
                if (ctl.Tag != null) {
                    frmChild.Text += "(" + ctl.Tag.ToString() + ")";
                }

                ctl.Dock = DockStyle.Fill;

                frmChild.Controls.Add(ctl);
                
                // The arrangement menu starts with four fixed items. The first hosted window adds
                // a separator as the fifth item, and window items follow it.
                if (tsmiWindowArrangement.DropDownItems.Count == 4) {
                    // add the 5th entry as seperator
                    tsmiWindowArrangement.DropDownItems.Add(new ToolStripSeparator());
                }
                // Window items are added while the count is at most 5 + m_MaxWindowsInMenu. With
                // m_MaxWindowsInMenu 3, counts 5 through 8 each add an item, giving four window
                // items. After that, new windows add a Windows overview item instead.
                if (tsmiWindowArrangement.DropDownItems.Count <= (5 + m_MaxWindowsInMenu)) {
                    // add new window to the last place in the list
                    ToolStripMenuItem tsmi = new ToolStripMenuItem(frmChild.Text, Image.FromHbitmap(frmChild.Icon.ToBitmap().GetHbitmap()));
                    tsmi.Tag = frmChild;
                    tsmi.Click += new EventHandler(tsmi_WindowMenuClick);
                    tsmiWindowArrangement.DropDownItems.Add(tsmi);
                } else {
                    // add the overview item to the list
                    Resources.AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
                    ToolStripMenuItem tsmiWindows = new ToolStripMenuItem(Resources.AlbeVio_Strings.Windows);
                    tsmiWindows.Click += new EventHandler(tsmiWindowOverview);
                    tsmiWindowArrangement.DropDownItems.Add(tsmiWindows);
                }
            }
            
            // Setting MdiParent before Visible makes the window open inside the main window's
            // client area, not as a separate top-level form.
            frmChild.MdiParent = this;
            frmChild.Visible = true;
        }

        /// <summary>
        /// Lists every current MDI child in a modal dialog. It is reached through the overview
        /// items that AddControl adds once the menu is full.
        /// </summary>
        private void tsmiWindowOverview(object sender, EventArgs e)
        {
            frmWindowOverview frmWindows = new frmWindowOverview();
            frmWindows.Clear();
            foreach (Form child in this.MdiChildren) {
                frmWindows.AddWindow(child);
            }
            frmWindows.ShowDialog();
        }

        /// <summary>
        /// counts the number of open windows, which has the same type as 
        /// the control parameter
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private int GetControlCountOfType(Control control)
        {
            int cnt = 0;
            foreach (Form child in this.MdiChildren) {
                foreach (Control ctl in child.Controls) {
                    if (ctl.GetType() == control.GetType()) {
                        cnt++;
                    }
                }
            }
            return cnt;
        }

        void frmMain_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Arrays of different lengths always count as different. Equal-length arrays are compared
        /// element by element after sorting both in place, so element order is ignored and the
        /// caller's arrays end up sorted. Example: {"b","a"} against {"a","b"} returns false.
        /// </summary>
        private bool IsArrayDiff(string[] arraySrc, string[] arrayDest)
        {
            if (arraySrc.Length != arrayDest.Length) {
                return true;
            } else {
                int length = arraySrc.Length > arrayDest.Length ? arrayDest.Length : arraySrc.Length;
                Array.Sort(arraySrc);
                Array.Sort(arrayDest);
                for (int i = 0; i < length; i++) {
                    if (arraySrc[i] != arrayDest[i]) {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Scan periodic for known paths / chipcards.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerScan_Tick(object sender, EventArgs e)
        {
            // The timer stays stopped for the whole tick. Otherwise a WinForms tick could fire
            // again while the dialogs and file reads below pump messages. It is restarted at the
            // end.
            timerScan.Stop();
            AlbeVioBase albeVioBase = AlbeVioBase.GetInstance();
            // The configured card path is passed to Chipcard on every tick, so a settings change
            // takes effect on the next scan.
            Chipcard.ChipCardPath = albeVioBase.ChipcardPath;

            // look for new paths (SD cards, USB sticks etc)
            string[] newPaths = Chipcard.GetPossiblePaths();

            // compare with the previous path list and update drop down
            // list for save file location.
            if (IsArrayDiff(newPaths, scanPaths)) {
                // scanPaths holds the previous tick's list, and the save-path menu is rebuilt only
                // when the set of paths has changed.
                scanPaths = newPaths;
                MakeSavePathMenu(tsmiCurrentSavePath);
            }
            // scan all paths for chipcards
            string[] chipcardPaths = Chipcard.Scan(scanPaths);

            // Layout stays suspended while the status image may be reassigned several times during
            // this tick.
            SuspendLayout();

            // set icon
            if (Chipcard.ChipcardState == Chipcard.ChipCardStates.ChipFound) {
                tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlg00021; // hand, alles bereit
            }

            // The card's ID is taken now and compared with ChipCardID further down. Imports happen
            // only when it differs.
            string ChipCardIDNewOne = Chipcard.GetUniqueID();

            // With card files found, the status image is chosen by testing ChipcardState flags in
            // sequence, and each later match overwrites the earlier one. A state with
            // ChipIsWriteProtect and ChipIsTripPresent but not ChipIsDriverPresent ends with the
            // trips image, unless the DataCarrierNotFound test also passes.
            if (chipcardPaths.Length > 0) {
                // found some drives with data media

                foreach (string str in chipcardPaths) {
                    string filepath = Path.GetDirectoryName(str);
                    string ext = Path.GetExtension(str);

                    if ((Chipcard.ChipcardState & Chipcard.ChipCardStates.ChipIsNotEmpty) == Chipcard.ChipCardStates.ChipIsNotEmpty) {
                        tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlg00011; // daten zum lesen / paar drin
                    }
                    if ((Chipcard.ChipcardState & Chipcard.ChipCardStates.ChipIsWriteProtect) == Chipcard.ChipCardStates.ChipIsWriteProtect) {
                        tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlg000WP; // plug geschrieben
                    }
                    if ((Chipcard.ChipcardState & Chipcard.ChipCardStates.ChipIsDriverorTripPresent) == Chipcard.ChipCardStates.ChipIsDriverorTripPresent ||
                        (Chipcard.ChipcardState & Chipcard.ChipCardStates.ChipIsIdentFilePresent) == Chipcard.ChipCardStates.ChipIsIdentFilePresent) {
                        tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlg000Att;
                    }
                    // The combined image needs both the trip and the driver flag. Otherwise each
                    // flag is tested alone, with the driver test last, so it wins if both somehow
                    // pass.
                    if ((Chipcard.ChipcardState & (Chipcard.ChipCardStates.ChipIsTripPresent | Chipcard.ChipCardStates.ChipIsDriverPresent)) == (Chipcard.ChipCardStates.ChipIsTripPresent | Chipcard.ChipCardStates.ChipIsDriverPresent)) {
                        tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlgDataTrips; // ADS & Trips
                    } else {
                        if ((Chipcard.ChipcardState & Chipcard.ChipCardStates.ChipIsTripPresent) == Chipcard.ChipCardStates.ChipIsTripPresent) {
                            tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlgTrips; // Trips
                        }
                        if ((Chipcard.ChipcardState & Chipcard.ChipCardStates.ChipIsDriverPresent) == Chipcard.ChipCardStates.ChipIsDriverPresent) {
                            tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlgData; // ADS
                        }
                    }

                    if ((Chipcard.ChipcardState & Chipcard.ChipCardStates.DataCarrierNotFound) == Chipcard.ChipCardStates.DataCarrierNotFound) {
                        tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlgStop; // Drucken: Fehler im ECO-Chip. Er ist nicht zu benutzen
                    }
                }
            // change state of drive scanning
            } else {
                // With no card files, the state is compared for equality rather than as flags, so
                // a combined state matches none of these and keeps the previous image. Only
                // DriveRemoved clears ChipCardID, so removing and reinserting the same card makes
                // its ID count as new again.
                if (Chipcard.ChipcardState == Chipcard.ChipCardStates.DriveRemoved) {
                    tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlg00031; // kein chip
                    ChipCardID = "";
                } else if (Chipcard.ChipcardState == Chipcard.ChipCardStates.ChipIsNotWriteProtect) {
                    tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlg00041; // chip aber kein Schreibschutz
                } else if (Chipcard.ChipcardState == Chipcard.ChipCardStates.ChipIsNotEmpty) {
                    tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlg00011;
                } else if (Chipcard.ChipcardState == Chipcard.ChipCardStates.ChipIsWriteProtect) {
                    tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlg000WP;
                }
                // if no drives found, check if drive letters had changed
                if (Chipcard.ChipcardState == Chipcard.ChipCardStates.DataCarrierNotFound) {
                    tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlgStop; // Drucken: Fehler im ECO-Chip. Er ist nicht zu benutzen
                    scanPaths = Chipcard.GetPossiblePaths();
                }
            }
            // The status strip is redrawn now, so the new image shows before any import dialogs
            // below.
            ssMain.Refresh();

            // only if there was a change, read
            // Import Trip from ECO-Card if required
            // Import Driver(s) from ECO-Card if required
            if ((Chipcard.ChipcardState & Chipcard.ChipCardStates.ChipIsDriverPresent) == Chipcard.ChipCardStates.ChipIsDriverPresent ||
                (Chipcard.ChipcardState & Chipcard.ChipCardStates.ChipIsTripPresent) == Chipcard.ChipCardStates.ChipIsTripPresent) {
                    
                // Driver files are found by the "idn" extension and trip files by "tra". Both
                // lists are taken before any project is opened or created.
                string[] paths = Chipcard.Scan(scanPaths, "idn");
                string[] tripPaths = Chipcard.Scan(scanPaths, "tra");
                bool shouldLoad = false;
                // Imports run once per card ID. ChipCardID is updated at the end of this block
                // even when nothing was read or no project was available, so the same card isn't
                // processed again until its ID changes.
                if (ChipCardIDNewOne != ChipCardID) {
                    // Driver import needs AutoReadDriver and at least one driver file. It creates
                    // a default project only when none is open and AutoGenerateProject is set.
                    if (albeVioBase.AutoReadDriver && paths.Length > 0) {
                        if (CurrentProject == null && albeVioBase.AutoGenerateProject) {
                            // create a new, empty project
                            CurrentProject = CreateEmptyDefaultProject();
                        }
                        // read the new driver for the current project
                        if (CurrentProject != null) {
                            shouldLoad = CurrentProject.ReadDriver(paths);
                        }
                    }
                    // For trips, a project is found in this order: a new default project if
                    // AutoGenerateProject is set, then the last opened file if
                    // AutoOpenLastProjectWhileRead is set and its name isn't blank, then the
                    // user's choice from GetProject.
                    if (albeVioBase.AutoReadTrip && tripPaths.Length > 0) {
                        if (CurrentProject == null && albeVioBase.AutoGenerateProject) {
                            // create a new, empty project
                            CurrentProject = CreateEmptyDefaultProject();
                        }
                        if (CurrentProject == null && albeVioBase.AutoOpenLastProjectWhileRead) {
                            if (albeVioBase.LastOpendProjectFile.Trim().Length > 0) {
                                // open the last project, if autoopenlastproject enabled
                                CurrentProject = OpenProject(new string[] { albeVioBase.LastOpendProjectFile });
                            }
                        }
                        if (CurrentProject == null) {
                            // open a project via dialog, if autoopenlastproject wasn't successful
                            CurrentProject = GetProject();
                        }
                        // read the ecochip file for the current project
                        if (CurrentProject != null && tripPaths.Length > 0) {
                            // If no card driver is known yet, the card's driver files are read
                            // first, so the trips can be linked to that trainee.
                            if (CurrentProject.LastChipCardDriver == null) {
                                CurrentProject.ReadDriver(paths);
                            }
                            Trainee lastTrainee = CurrentProject.LastChipCardDriver;

                            if (lastTrainee != null) {
                                // When more than one trainee shares this forename and lastname,
                                // the user picks one, and that choice replaces lastTrainee.
                                if (CurrentProject.CountByName(typeof(Trainee), lastTrainee.Forename, lastTrainee.Lastname) > 1) {
                                    lastTrainee = CurrentProject.ShowTraineeSelection(lastTrainee.Forename + " " + lastTrainee.Lastname);
                                }
                            }
                            // Trips are read together with the card's trainee and trainer.
                            // Success, like a successful driver read above, sets shouldLoad.
                            if (CurrentProject.ReadEcoTrips(tripPaths, lastTrainee, CurrentProject.LastChipCardTrainer, true)) {
                                shouldLoad = true;
                            }
                        }
                    }
                    ChipCardID = ChipCardIDNewOne;
                }
                // show the form depend on the new work load
                if (shouldLoad) {
                    // The project window is shown only after some import reported success, with
                    // its handlers attached if the window is new.
                    Form projForm = CurrentProject.GetForm(this);

                    if (CurrentProject.IsNewWindow) {
                        projForm.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                        ((ProjectForm)projForm).ShowGraph += new EventHandler(frmMain_ShowGraph);
                        ((ProjectForm)projForm).ShowReplay += new EventHandler(frmMain_ShowReplay);
                        ((ProjectForm)projForm).ShowResult += new EventHandler(frmMain_ShowResult);
                    }

                    projForm.Show();
                    projForm.Refresh();
                }
            }
            ResumeLayout();
            timerScan.Start();
            return;
        }
        /// <summary>
        /// Builds a project from the default name and location settings, with StartTime and EndTime
        /// both set to the same current time.
        /// </summary>
        private PribeVo.eco.EcoProject.Project CreateEmptyDefaultProject()
        {
            AlbeVioBase albeVioBase = AlbeVioBase.GetInstance();
            Project project = new Project() { Name = albeVioBase.DefaultProjectName, Location = albeVioBase.DefaultProjectLocation };
            project.StartTime = project.EndTime = DateTime.Now;
            return project;
        }
    }
}
