/*
 * Drives the main MDI window's file and view commands: opening files, reading a chip card, adding
 * trainees, trainers and vehicles, and opening graph and replay child windows. Most handlers share
 * CurrentProject and call GetProject first when it is null. They then fetch the project's form
 * with GetForm and attach the closing, graph, replay and result handlers only when IsNewWindow is
 * set. The window title and the save and view menu items show whether a project is loaded.
 * OpenFiles reads the chosen files in two passes, so people and vehicles exist before trip data
 * files are read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;
using System.Reflection;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Win32;
using PribeVo.Properties;
using PribeVo;
using PribeVo.eco.EcoGraph;
using PribeVo.eco.EcoDataLib;
using PribeVo.EcoFileLib;
using PribeVo.eco.EcoProject;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoPlayer;
using PribeVo.Resources;
using PribeVo.eco.EcoVehicle;
using PribeVo.PlugInSystem;
using System.Xml.Schema;

namespace PribeVo.eco.AlbeVio
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Gets the project reference for adding chipcard
        /// trip etc. program functions.
        /// </summary>
        /// <returns>
        /// The project reference or <c>null</c> if the user cancels the dialog.
        /// </returns>
        /// This returns the current project if used, asks the user, whether he
        /// wants to setup a new, if there is no project loaded, opens a MDI child form
        /// for the new project, which has to be edited and saved before reading chipcard
        /// information, or cancels.
        /// A MDI child project form will be opened, if necessary and the new project
        /// will be assigned to <see cref="CurrentProject"/>
        private EcoProject.Project GetProject()
        {
            // Settings come from the AlbeVioBase singleton, so the auto-generate flag and the
            // default name and location are the same values used elsewhere.
            AlbeVioBase basis = AlbeVioBase.GetInstance();              
            EcoProject.Project ret = null;

            // With auto-generation on, the project exists only in memory: no dialog or form is
            // shown, and the title and menu items stay as they are. Start and end time are both
            // set to the same current instant.
            if (basis.AutoGenerateProject)
            {
                ret = new EcoProject.Project();
                ret.Name = basis.DefaultProjectName;
                ret.Location = basis.DefaultProjectLocation;
                ret.StartTime = ret.EndTime = System.DateTime.Now;
            }
            else
            {    
                // The choice dialog is offered only when existing projects are available.
                // Otherwise the else branch below goes straight to creating a new one.
                ProjectCreationDialog pdg = new ProjectCreationDialog();
                if (pdg.CountAvailableProjects > 0)
                {
                    pdg.Message = Resources.AlbeVio_Strings.CreateProjectQuestion;
                    pdg.Text = Resources.AlbeVio_Strings.HintCaption;
                    // Cancel gives null, Retry loads the project chosen in the dialog
                    // (Project2Load), and OK creates a new one. Any other result matches no case,
                    // so ret stays null.
                    switch (pdg.ShowDialog())
                    {
                        case DialogResult.Cancel:
                            ret = null;
                            break;
                        case DialogResult.Retry:
                            ret = new EcoProject.Project();
                            // If loading fails, the method returns null and no form is opened.
                            if (!ret.Load(pdg.Project2Load))
                            {
                                ret = null;
                                break;
                            }
                            // The handlers are attached before Show, so closing this window goes
                            // through CloseProject and its graph, replay and result requests reach
                            // this main form.
                            System.Windows.Forms.Form fftmp = ret.GetForm(this);
                            fftmp.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                            ((EcoProject.ProjectForm)fftmp).ShowGraph += new EventHandler(frmMain_ShowGraph);
                            ((EcoProject.ProjectForm)fftmp).ShowReplay += new EventHandler(frmMain_ShowReplay);
                            ((EcoProject.ProjectForm)fftmp).ShowResult += new EventHandler(frmMain_ShowResult);
                            fftmp.Show();
                            fftmp.Refresh();
                            // The title becomes the product name plus the project name, and saving
                            // and viewing are enabled only once a project form is open.
                            Text = Application.ProductName + ": " + ret.Name;
                            tsmiProjectSave.Enabled = tsmiProjectView.Enabled = true;
                            break;
                        case DialogResult.OK:
                            ret = new EcoProject.Project();
                            // New receives this window as owner. A false result means no project
                            // was created, so null is returned and no form is wired.
                            if (!ret.New(this))
                            {
                                ret = null;
                                break;
                            }
                            Form fftmp2 = ((EcoProject.Project)ret).GetForm(this);
                            fftmp2.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                            ((EcoProject.ProjectForm)fftmp2).ShowGraph += new EventHandler(frmMain_ShowGraph);
                            ((EcoProject.ProjectForm)fftmp2).ShowReplay += new EventHandler(frmMain_ShowReplay);
                            ((EcoProject.ProjectForm)fftmp2).ShowResult += new EventHandler(frmMain_ShowResult);
                            fftmp2.Show();
                            fftmp2.Refresh();
                            Text = Application.ProductName + ": " + ret.Name;
                            tsmiProjectSave.Enabled = tsmiProjectView.Enabled = true;
                            break;
                    }
                }
                else
                {
                    // With no existing projects to offer, the dialog is skipped and a new project
                    // is created directly.
                    ret = new EcoProject.Project();
                    if (!ret.New(this))
                    {
                        ret = null;
                    }
                    else
                    {
                        System.Windows.Forms.Form fftmp3 = ((EcoProject.Project)ret).GetForm(this);
                        fftmp3.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                        ((EcoProject.ProjectForm)fftmp3).ShowGraph += new EventHandler(frmMain_ShowGraph);
                        ((EcoProject.ProjectForm)fftmp3).ShowReplay += new EventHandler(frmMain_ShowReplay);
                        ((EcoProject.ProjectForm)fftmp3).ShowResult += new EventHandler(frmMain_ShowResult);
                        fftmp3.Show();
                        fftmp3.Refresh();
                        Text = Application.ProductName + ": " + ret.Name;
                        tsmiProjectSave.Enabled = tsmiProjectView.Enabled = true;
                    }
                }
            }
            // Null here means the caller has no project. The callers then show a warning or do
            // nothing.
            return ret;
        }

        /// <summary>
        /// Reads driver (idn) and trip (tra) files from the chip card into the current project,
        /// creating or choosing a project first if none is loaded.
        /// </summary>
        private void tsmiReadChipcard_Click(object sender, EventArgs e)
        {                        
            // The configured chip card path must be set before the possible paths are computed
            // from it.
            Chipcard.ChipCardPath = AlbeVioBase.GetInstance().ChipcardPath;
            // The possible paths are kept in the scanPaths field and reused by the three Scan
            // calls below.
            scanPaths = Chipcard.GetPossiblePaths();
            // The scan without an extension updates ChipcardState. The status bar icon is changed
            // only when a chip is found and is not reset otherwise.
            Chipcard.Scan(scanPaths);
            if (Chipcard.ChipcardState == PribeVo.DravoTix.Chipcard.ChipCardStates.ChipFound)
                this.tsslblSDCard.Image = PribeVo.Properties.Resources.ico_scarddlg00021;
            // Each call returns the matching files under the scanned paths. Their lengths decide
            // below whether anything is read.
            String[] fTrips = Chipcard.Scan(scanPaths, "tra");
            String[] fDriver = Chipcard.Scan(scanPaths, "idn");

            // Driver files are handled before trip files, and the trip read below passes the
            // project's LastChipCardDriver and LastChipCardTrainer.
            if (fDriver.Length > 0)
            {
                if (CurrentProject == null)
                {
                    CurrentProject = GetProject();                        
                }
                if (CurrentProject != null)
                {
                    CurrentProject.ReadDriver(fDriver);
                }
                else
                {
                    // Without a project nothing is read. The title falls back to the product name
                    // and assembly version, and the save and view items are disabled.
                    MessageBox.Show(this, Resources.AlbeVio_Strings.CantLoadWOProject + " " +
                        Resources.AlbeVio_Strings.NothingRead, Resources.AlbeVio_Strings.WarningCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Text = Application.ProductName + " " +
                        Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    tsmiProjectSave.Enabled = tsmiProjectView.Enabled = false;
                }
            }
            // If the user cancelled in the driver branch, CurrentProject is still null, so
            // GetProject runs again and its dialog can appear a second time.
            if (fTrips.Length > 0)
            {
                if (CurrentProject == null)
                {
                    CurrentProject = GetProject();
                }
                if (CurrentProject != null)
                {
                    // The previous cursor is saved so it can be put back after the possibly long
                    // trip read.
                    Cursor currentCursor = this.Cursor;
                    this.Cursor = Cursors.WaitCursor;
                    CurrentProject.ReadEcoTrips(fTrips, CurrentProject.LastChipCardDriver, CurrentProject.LastChipCardTrainer, true);
                    this.Cursor = currentCursor;
                }
                else
                {
                    MessageBox.Show(this, Resources.AlbeVio_Strings.CantLoadWOProject + " " +
                        Resources.AlbeVio_Strings.NothingRead, Resources.AlbeVio_Strings.WarningCaption,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Text = Application.ProductName + " " +
                        Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    tsmiProjectSave.Enabled = tsmiProjectView.Enabled = false;
                }
            }
            else
            {
                // This hint depends only on the trip files, so it also appears when driver files
                // were read but no trip files were found.
                MessageBox.Show(this, Resources.AlbeVio_Strings.NothingRead, Resources.AlbeVio_Strings.HintCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);                    
            }
            // The active project window is repainted so it shows the newly read drivers and trips.
            if (ActiveMdiChild is PribeVo.eco.EcoProject.ProjectForm)
                ActiveMdiChild.Refresh();
        }

        /// <summary>
        /// Attached to every project form this class opens. The form stays open when CloseProject
        /// returns false.
        /// </summary>
        private void ProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !CloseProject();
        }       

        /// <summary>
        /// Process all selected files.
        /// </summary>
        /// <param name="filenames">Array of file names.</param>
        private void OpenFiles(string[] filenames)
        {
            // The resource strings' culture is set from the configured language before any message
            // below is built.
            Resources.AlbeVio_Strings.Culture = new CultureInfo(AlbeVioBase.GetInstance().Language);
            //
            // If there is a project file, open it - otherwise use the current project
            // or create one (GetProject).
            //
            foreach (string filename in filenames)
                if (Path.GetExtension(filename).ToLower() == ".tpr")
                { 
                    // The whole array is passed to OpenProject, and the loop stops at the first
                    // .tpr file. Only this path replaces an existing CurrentProject. Without a
                    // .tpr file, the files are added to the project already loaded.
                    CurrentProject = OpenProject(filenames);
                    break;
                }
            // If no project is loaded yet, or OpenProject gave none, GetProject is used to create
            // or choose one.
            if (CurrentProject == null) CurrentProject = GetProject();
            //
            // Prepare progress bar for two passes over all files.
            //
            tspgFileProgress.Minimum = 0;
            tspgFileProgress.Value = 0;
            tspgFileProgress.Maximum = 100;
            // Tag holds the percent step per file per pass. For example, 4 files give 100 / 8 =
            // 12.5 per step.
            tspgFileProgress.Tag = 100.0f / (filenames.Length * 2.0f);
            tspgFileProgress.Visible = true;

            if (CurrentProject != null)
            {
                Trainee lastTrainee = null;
                Trainer lastTrainer = null;
                int fNo = 1;
                int lastProgress = 0;
                //
                // The first run adds trainees, trainers, vehicles and trip information
                // to the project.
                //
                foreach (string escfilename in filenames)
                {
                    // fNo stays 1, so every file adds the same truncated step. With 3 files:
                    // (int)(100 / 6) = 16, and six steps reach 96. Because of the truncation, the
                    // total over both passes never passes 100.
                    lastProgress = (int)((float)tspgFileProgress.Tag * fNo);
                    tspgFileProgress.Value += (lastProgress <= tspgFileProgress.Maximum) ? lastProgress : tspgFileProgress.Maximum;

                    switch (Path.GetExtension(escfilename).ToLower())
                    {
                        case ".tre":
                            // lastTrainee keeps the latest created object even when Load failed or
                            // its key was already present. That object is what the second pass
                            // hands to ReadEcoTrips. A duplicate key is skipped rather than added.
                            lastTrainee = CurrentProject.CreateTrainee();
                            if (lastTrainee.Load(escfilename) && !CurrentProject.Personal.Trainees.ContainsKey(lastTrainee.Key))
                                CurrentProject.Personal.Trainees.Add(lastTrainee.Key, lastTrainee);
                            break;
                        case ".tai":
                            // Trainers follow the same rule as trainees: they are added only when
                            // loaded and not already keyed in Personal.Trainer.
                            lastTrainer = CurrentProject.CreateTrainer();
                            if (lastTrainer.Load(escfilename) && !CurrentProject.Personal.Trainer.ContainsKey(lastTrainer.Key))
                                CurrentProject.Personal.Trainer.Add(lastTrainer.Key, lastTrainer);
                            break;
                        case ".tvi":
                            // Vehicles are added whenever they load, with no duplicate check.
                            Vehicle lastVehicle = CurrentProject.CreateVehicle();
                            if (lastVehicle.Load(escfilename))
                                CurrentProject.Vehicles.Add(lastVehicle);
                            break;
                        case ".tri":
                            TripInformation lastTrip = new TripInformation();
                            // The project is assigned before Load runs.
                            lastTrip.Project = CurrentProject;
                            if (lastTrip.Load(escfilename))
                                CurrentProject.TripCollection.Add(lastTrip);
                            break;
                    }
                }

                // The second pass runs after all people are loaded. Every .tra file is therefore
                // paired with the trainee and trainer from the last .tre and .tai files in the
                // array, wherever they appear. Each file is read on its own as a one-element
                // array.
                foreach (string escfilename in filenames)
                {

                    lastProgress = (int)((float)tspgFileProgress.Tag * fNo);
                    tspgFileProgress.Value += (lastProgress <= tspgFileProgress.Maximum) ? lastProgress : tspgFileProgress.Maximum;
                    switch (Path.GetExtension(escfilename).ToLower())
                    {
                        case ".tra":
                            CurrentProject.ReadEcoTrips(new string[] { escfilename }, lastTrainee, lastTrainer, false);
                            break;
                        case ".dat":
                            CurrentProject.ReadDatTrips(new string[] { escfilename });
                            break;
                    }
                }

                // Handlers are attached only when IsNewWindow is set, so an already open project
                // form does not get them a second time.
                Form ff = ((EcoProject.Project)CurrentProject).GetForm(this);
                ((ProjectForm)ff).Refresh();
                if (CurrentProject.IsNewWindow)
                {
                    ff.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                    ((ProjectForm)ff).ShowGraph += new EventHandler(frmMain_ShowGraph);
                    ((ProjectForm)ff).ShowReplay += new EventHandler(frmMain_ShowReplay);
                    ((ProjectForm)ff).ShowResult += new EventHandler(frmMain_ShowResult);
                }
                ff.Show();
            }
            else
            {
                // The early return leaves the progress bar visible, because hiding it is done only
                // on the success path.
                MessageBox.Show(this, Resources.AlbeVio_Strings.CantLoadWOProject + " " +
                    Resources.AlbeVio_Strings.NothingRead, Resources.AlbeVio_Strings.WarningCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Text = Application.ProductName + " " +
                    Assembly.GetExecutingAssembly().GetName().Version.ToString();
                tsmiProjectSave.Enabled = tsmiProjectView.Enabled = false;
                return;
            }
            tspgFileProgress.Visible = false;
        }

        /// <summary>
        /// Lets the user pick several project, people, vehicle and trip files, remembers the
        /// folder, and hands the selection to OpenFiles.
        /// </summary>
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            AlbeVioBase basis = AlbeVioBase.GetInstance();
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.AddExtension = true;
            // AutoUpgradeEnabled is looked up by reflection and set only when the running
            // framework's OpenFileDialog has it.
            PropertyInfo autoUpgrade = typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
            if (autoUpgrade != null)
                autoUpgrade.SetValue(ofd, true, null);
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.DefaultExt = "tpr";
            ofd.FileName = "";
            ofd.Filter = Resources.AlbeVio_Strings.OpenFileFilter;
            // The start folder is read from the registry value Settings/LastOpenDirectory, with
            // DataPath as the default.
            ofd.InitialDirectory = (string)basis.GetRegistryValue("Settings", "LastOpenDirectory", basis.DataPath);
            ofd.Multiselect = true;
            ofd.RestoreDirectory = true;
            ofd.Title = Resources.AlbeVio_Strings.OpenFileDialogTitle;
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                // Only the folder of the first selected file is stored for the next dialog.
                if (ofd.FileNames.Length > 0)
                    basis.SetRegistryValue("Settings", "LastOpenDirectory",
                        Path.GetDirectoryName(ofd.FileNames[0]), RegistryValueKind.String);
                OpenFiles(ofd.FileNames);
            }
        }

        /// <summary>
        /// Processes a double click on a trip. This should open the graph window.
        /// Requires override in program specific main routine.
        /// </summary>
        private void frmMain_ShowGraph(object sender, EventArgs e)
        {
            // A graph request from a project form is handled exactly like the Diagram menu item.
            tsmiDiagram_Click(sender, e);
        }

        /// <summary>
        /// Shows the <see cref="TripInformationCollection"/> of current project in <see cref="EcoGraphForm"/>.
        /// This if there exists a graph window.
        /// </summary>
        private void tsmiDiagram_Click(object sender, EventArgs e)
        {
            // Nothing happens without a project, and nothing happens either when no trips are
            // found below.
            if (CurrentProject != null)
            {
                Form frmTmp = ((Project)CurrentProject).GetForm(this);
                if (CurrentProject.IsNewWindow)
                {
                    frmTmp.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                    ((ProjectForm)frmTmp).ShowGraph += new EventHandler(frmMain_ShowGraph);
                    ((ProjectForm)frmTmp).ShowReplay += new EventHandler(frmMain_ShowReplay);
                    ((ProjectForm)frmTmp).ShowResult += new EventHandler(frmMain_ShowResult);
                }

                // Trips selected in the project form take precedence. Only when none are selected
                // are all trips of CurrentDriver used.
                TripInformation[] fTrip = new TripInformation[] { };
                TripInformationCollection tiSelected = ((ProjectForm)frmTmp).GetSelectedTrips();
                if (tiSelected.Count > 0)
                {
                    fTrip = new TripInformation[tiSelected.Count];
                    tiSelected.CopyTo(fTrip, 0);
                }

                if (fTrip.Length == 0)
                {
                    if (CurrentProject.CurrentDriver != null)
                        fTrip = CurrentProject.TripCollection.FindByTrainee(CurrentProject.CurrentDriver);
                }
                if (fTrip.Length > 0)
                {
                    // Each call opens a new graph window. Child_Load and Child_FormClosed are
                    // attached before it is shown.
                    Form frmGraph = new EcoGraph.Graph().GetForm(this);
                    frmGraph.Load += new EventHandler(Child_Load);
                    frmGraph.FormClosed += new FormClosedEventHandler(Child_FormClosed);
                    ((GraphForm)frmGraph).Project = CurrentProject;                   
                    
                    foreach (TripInformation ti in fTrip)
                    {
                        ((GraphForm)frmGraph).TripInformations.Add(ti);
                    }
                    
                    // The number is one more than the graph windows of this type already counted.
                    // The format pads to at least three digits: cnt 7 gives "graph_007" and "Graph
                    // #7", and 1234 gives "graph_1234".
                    int cnt = CountForm(frmGraph.GetType()) + 1;
                    frmGraph.Name = "graph_" + String.Format("{0:###000}", cnt);
                    frmGraph.Text = "Graph #" + cnt.ToString();
                    frmGraph.MdiParent = this;
                    ((GraphForm)frmGraph).BaseObject = CurrentProject;
                    // MdiParent and BaseObject are set before the window is made visible, so it
                    // opens inside this main form.
                    frmGraph.Visible = true;
                }
            }
        }

        private void frmMain_DragLeave(object sender, EventArgs e)
        {
        }

        private void frmMain_DragOver(object sender, DragEventArgs e)
        {            
        }

        private void tsmiConfigChipcard_Click(object sender, EventArgs e)
        {     
            // The dialog receives CurrentProject as it is, which can be null when no project is
            // loaded.
            frmDriverConfig fdc = new frmDriverConfig()
            {
                Project = CurrentProject,
                StartPosition = FormStartPosition.CenterParent
            };
            fdc.ShowDialog(this);
        }

        private void tsmiTruncateChipcard_Click(object sender, EventArgs e)
        {
            AlbeVioBase basis = AlbeVioBase.GetInstance();
            if (MessageBox.Show(this, Resources.AlbeVio_Strings.EmptyChipCardRequest,
                Resources.AlbeVio_Strings.QuestionCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) ==
                DialogResult.OK)
            {
                // After confirmation, every file directly in ChipcardPath is passed to
                // Director.DeleteFile. Subfolders are not visited.
                foreach (string fl in Directory.GetFiles(basis.ChipcardPath))
                {
                    Director.DeleteFile(fl);
                }
            }
        }

        private void tsmiDriverNew_Click(object sender, EventArgs e)
        {
            // Adds a new trainee through the project's input form. The project is marked changed
            // and its form refreshed.
            if (CurrentProject == null)
            {
                CurrentProject = GetProject();
            }
            if (CurrentProject != null)
            {
                Form ftmp = CurrentProject.GetTraineeForm();
                if (ftmp.ShowDialog(this) == DialogResult.OK)
                {
                    if (((TraineeInputForm)ftmp).Trainee != null)
                    {
                        Trainee dr = ((TraineeInputForm)ftmp).Trainee;
                        // The trainee is stored under its Key, and IsChanged marks the project as
                        // needing to be saved.
                        CurrentProject.Personal.Trainees.Add(dr.Key, dr);
                        CurrentProject.IsChanged = true;
                        Form ff = ((Project)CurrentProject).GetForm(this);
                        ((ProjectForm)ff).Refresh();
                        if (CurrentProject.IsNewWindow)
                        {
                            ff.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                            ((ProjectForm)ff).ShowGraph += new EventHandler(frmMain_ShowGraph);
                            ((ProjectForm)ff).ShowReplay += new EventHandler(frmMain_ShowReplay);
                            ((ProjectForm)ff).ShowResult += new EventHandler(frmMain_ShowResult);
                        }
                    }
                }
            }
        }

        private void tsmiTrainerNew_Click(object sender, EventArgs e)
        {
            // Same flow as for a new trainee, but the result is stored under its Key in
            // Personal.Trainer.
            if (CurrentProject == null)
            {
                CurrentProject = GetProject();
            }
            if (CurrentProject != null)
            {
                Form ftmp = CurrentProject.GetTrainerForm();
                if (ftmp.ShowDialog(this) == DialogResult.OK)
                {
                    if (((TrainerInputForm)ftmp).Trainer != null)
                    {
                        Trainer tr = ((TrainerInputForm)ftmp).Trainer;
                        CurrentProject.Personal.Trainer.Add(tr.Key, tr);
                        CurrentProject.IsChanged = true;
                        Form ff = ((Project)CurrentProject).GetForm(this);
                        ((ProjectForm)ff).Refresh();
                        if (CurrentProject.IsNewWindow)
                        {
                            ff.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                            ((ProjectForm)ff).ShowGraph += new EventHandler(frmMain_ShowGraph);
                            ((ProjectForm)ff).ShowReplay += new EventHandler(frmMain_ShowReplay);
                            ((ProjectForm)ff).ShowResult += new EventHandler(frmMain_ShowResult);
                        }
                    }
                }
            }
        }

        private void tsmiVehicleNew_Click(object sender, EventArgs e)
        {
            AlbeVioBase basis = AlbeVioBase.GetInstance();
            if (CurrentProject == null)
            {
                CurrentProject = GetProject();
            }
            if (CurrentProject != null)
            {
                // The vehicle form is offered only when the car types XML at CarTypesXmlPath can
                // be read. Otherwise the command does nothing.
                CarTypes ct = new CarTypes(basis.CarTypesXmlPath);
                if (ct.Read())
                {
                    VehicleInputForm fvi = Vehicle.GetInputForm();

                    // Manufacturers are copied into an array for the form's list.
                    // SelectedManufacturer is null, so no manufacturer is preselected.
                    CarTypes.Manufacturer[] cmList = new CarTypes.Manufacturer[ct.Manufacturers.Count];
                    ct.Manufacturers.CopyTo(cmList, 0);
                    fvi.ManufacturerList = cmList;
                    fvi.EnableManufacturer = true;
                    fvi.SelectedManufacturer = null;
                    if (fvi.ShowDialog(this) == DialogResult.OK)
                    {
                        Vehicle v = fvi.Vehicle;
                        // The new vehicle is added without a duplicate check, and the project is
                        // marked changed.
                        CurrentProject.Vehicles.Add(v);
                        CurrentProject.IsChanged = true;
                        Form ff = ((Project) CurrentProject).GetForm(this);
                        ((ProjectForm) ff).Refresh();
                        if (CurrentProject.IsNewWindow)
                        {
                            ff.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                            ((ProjectForm) ff).ShowGraph += new EventHandler(frmMain_ShowGraph);
                            ((ProjectForm) ff).ShowReplay += new EventHandler(frmMain_ShowReplay);
                            ((ProjectForm) ff).ShowResult += new EventHandler(frmMain_ShowResult);
                        }
                    }
                }
            }
        }

        private void tsmiStatusBar_CheckedChanged(object sender, EventArgs e)
        {
            // The status strip follows the menu item's check state.
            ssMain.Visible = this.tsmiStatusBar.Checked;
        }

        private void tsmiProjectEdit_Click(object sender, EventArgs e)
        {
            if (CurrentProject != null)
            {
                // The project dialog opens in edit mode on the current project and does nothing
                // when no project is loaded.
                ProjectInputForm fpi = new ProjectInputForm()
                {
                    Project = CurrentProject,
                    IsEditMode = true
                };

                fpi.ShowDialog(this);
            }
        }

        /// <summary>
        /// Partly copied from <see cref="tsmiDiagram_Click"/>.
        /// </summary>
        private void tsmiReplay_Click(object sender, EventArgs e)
        {
            EcoPlayerForm frmChild = null;
            if (CurrentProject != null)
            {
                Form frmTmp = ((Project)CurrentProject).GetForm(this);
                if (CurrentProject.IsNewWindow)
                {
                    frmTmp.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
                    ((ProjectForm)frmTmp).ShowGraph += new EventHandler(frmMain_ShowGraph);
                    ((ProjectForm)frmTmp).ShowReplay += new EventHandler(frmMain_ShowReplay);
                    ((ProjectForm)frmTmp).ShowResult += new EventHandler(frmMain_ShowResult);
                }

                #region copied

                // The replay trip is the first selected trip. Failing that, the tree nodes are
                // checked for trainees instead.
                TripInformationCollection curSel = ((ProjectForm)frmTmp).GetSelectedTrips();
                Trip curTrip = null;
                if ((curSel != null) && (curSel.Count > 0))
                {
                    curTrip = curSel[0].Trip;
                }
                if ((curTrip == null) && (((ProjectForm)frmTmp).SelectedNodes != null) &&
                    (((ProjectForm)frmTmp).SelectedNodes.Count > 0))
                {
                    // The loop does not stop early, so when several selected trainees have trips,
                    // the first trip of the last one wins.
                    foreach (TreeNode tn in ((ProjectForm)frmTmp).SelectedNodes)
                        if ((tn.Tag != null) && (tn.Tag is IEcoObject) && (tn.Tag is Trainee))
                        {
                            TripInformation[] tis = CurrentProject.TripCollection.FindByTrainee((Trainee)tn.Tag);
                            if ((tis != null) && (tis.Length > 0))
                                curTrip = tis[0].Trip;
                        }
                }
                #endregion copied
                
                if (curTrip != null)
                {

                    TripInformation ti = CurrentProject.TripCollection.FindByTrip(curTrip);
                    // A trip with no data points cannot be replayed and gets a warning instead.
                    if (curTrip.Data.Count > 0)
                    {
                        // The first open player window found is closed, so the new player replaces
                        // it. frmChild is always null here, so a new form is always created.
                        foreach (Form f in this.MdiChildren)
                            if (f is EcoPlayerForm)
                            {
                                f.Close();
                                frmChild = null;
                                break;
                            }
                        if (frmChild == null)
                            frmChild = new EcoPlayerForm();
                        frmChild.MdiParent = this;
                        frmChild.BaseObject = CurrentProject;
                        // When the trip has no vehicle, the fuel type falls back to Unknown.
                        frmChild.FuelType = (CarTypes.FuelTypes)((ti.Vehicle != null) ?
                            (int)ti.Vehicle.FuelType : (int)CarTypes.FuelTypes.Unknown);
                        frmChild.Trip = curTrip;
                        // The title is the trainee's NameLastFirst followed by ": " when a trainee
                        // is known, then the trip's start date and time.
                        frmChild.Title = ((ti.Trainee != null) ? ti.Trainee.NameLastFirst + ": " : "") +
                            curTrip.Header.TripBegin.ToShortDateString() + " " + curTrip.Header.TripBegin.ToShortTimeString();
                        // The units follow the project's gallons and miles output settings.
                        frmChild.ShowGallons = CurrentProject.OutputGallons;
                        frmChild.ShowMiles = CurrentProject.OutputMiles;
                        frmChild.DragDropOperation += new DragEventHandler(ecoPlayerForm_DragDropOperation);
                        frmChild.Show();
                    }
                    else
                    {
                        MessageBox.Show(this, Resources.AlbeVio_Strings.TripNoData,
                            Resources.AlbeVio_Strings.HintCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(this, Resources.AlbeVio_Strings.NoTripSelectedForReplay,
                        Resources.AlbeVio_Strings.HintCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void ecoPlayerForm_DragDropOperation(object sender, DragEventArgs e)
        {
            // Each offered format is checked. The drop is used only when the format named after
            // IEcoObject holds a Trip.
            string[] formats = e.Data.GetFormats();
            object tripObj = null;
            foreach (string fs in formats)
            {
                if (fs == typeof(IEcoObject).FullName)
                {
                    tripObj = e.Data.GetData(typeof(IEcoObject));
                    if ((tripObj != null) && (tripObj is Trip))
                        break;
                    tripObj = null;
                }
            }

            if ((tripObj != null) && (sender is EcoPlayerForm))
            {
                // The player's title is updated only when the dropped trip belongs to the current
                // project's trip collection.
                TripInformation ti = CurrentProject.TripCollection.FindByTrip((Trip)tripObj);
                if (ti != null)
                {
                    ((EcoPlayerForm)sender).Title = ti.ToString();
                }
            }
        }

        private void tsmiProgram_Click(object sender, EventArgs e)
        {
            frmAbout fff = new frmAbout();
            fff.ShowDialog(this);
        }
        private void tsmiUpdate_Click(object sender, EventArgs e)
        {
        }

        private void tsmiFileToolbar_Click(object sender, EventArgs e)
        {
            // The file toolbar follows the menu item's check state.
            this.tsMainExplorer.Visible = this.tsmiFileToolbar.Checked;
        }

        private void tsmiQuit_Click(object sender, EventArgs e)
        {
            if (CurrentProject != null)
            {
                // If the project refuses to close, the quit is abandoned and the application keeps
                // running.
                if (CurrentProject.Close())
                {
                    CurrentProject = null;
                }
                else return;
            }
            Application.Exit();
        }

        private void tsmiTripsManagement_Click(object sender, EventArgs e)
        {
            
        }

        private void tsmiCertificatePrint_Click(object sender, EventArgs e)
        {
            // Printing certificates from the menu runs the same handler as the toolbar button.
            tsbPrintCertificates_Click(sender, e);
        }

    }
}
