/*
 * Manages the project lifecycle in the main MDI window: creating, opening, saving and closing
 * projects, the recent-files menu, the project explorer and the certificate window for the current
 * driver. CloseProject writes each open certificate, graph and player window of the project into a
 * "Childs" section stored under the project file name, then closes them. OpenProject loads one or
 * more project files and reads that section back to rebuild those windows; certificate windows are
 * rebuilt by calling tsmiResult_Click. CurrentProject is the shared state, and the open paths call
 * CloseProject first, going on only when it returns true.
 */
namespace PribeVo.eco.AlbeVio
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using log4net;
    using PribeVo;
    using PribeVo.eco.EcoGraph;
    using PribeVo.eco.EcoPlayer;
    using PribeVo.eco.EcoProject;
    using PribeVo.eco.EcoTrip;
    using PribeVo.eco.EcoView;
    using PribeVo.EcoFileLib;
    using PribeVo.DravoTix;
    using PribeVo.TaldaNo;
    using PribeVo.Properties;
    using PribeVo.Resources;

    public partial class frmMain : Form
    {
        /// <summary>
        /// Opens or reuses the certificate window for the current project's current driver, fills
        /// its output options from the project, then shows it as an MDI child. OpenProject also
        /// calls it directly to restore saved certificate windows.
        /// </summary>
        public void tsmiResult_Click(object sender, EventArgs e)
        {
            // Both a project and a selected driver are needed; otherwise only a hint box is shown.
            if ((this.CurrentProject != null) && (this.CurrentProject.CurrentDriver != null))
            {
                Form form = this.CurrentProject.GetForm(this);
                // Event handlers are attached only when GetForm has just created a new project
                // window, so an existing window is not subscribed twice.
                if (this.CurrentProject.IsNewWindow)
                {
                    form.FormClosing += new FormClosingEventHandler(this.ProjectForm_FormClosing);
                    ((ProjectForm) form).ShowGraph += new EventHandler(this.frmMain_ShowGraph);
                    ((ProjectForm) form).ShowReplay += new EventHandler(this.frmMain_ShowReplay);
                    ((ProjectForm) form).ShowResult += new EventHandler(this.frmMain_ShowResult);
                }
                Certificate certificate = null;
                // The driver's trips decide the certificate type below: the first two entries are
                // compared to pick a two-trip or single-trip certificate.
                TripInformation[] informationArray = this.CurrentProject.TripCollection.FindByTrainee(this.CurrentProject.CurrentDriver, true);
                // The window name is "certificate_" plus the driver key, so each driver gets at
                // most one certificate window that later calls find by name.
                string name = "certificate_";
                AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
                string text = AlbeVio_Strings.Certificate;
                CertificateForm certificateForm = null;
                if ((this.CurrentProject != null) && (this.CurrentProject.CurrentDriver != null))
                {
                    name = name + this.CurrentProject.CurrentDriver.Key;
                    text = text + " " + this.CurrentProject.CurrentDriver.NameFirstLast;
                }
                // A matching open window is reused with its existing certificate object and
                // restored if minimized, instead of creating a second one.
                foreach (Form child in base.MdiChildren)
                {
                    if (child.Name == name)
                    {
                        certificateForm = (CertificateForm) child;
                        certificate = certificateForm.Certificate;
                        if (child.WindowState == FormWindowState.Minimized)
                        {
                            child.WindowState = FormWindowState.Normal;
                        }
                    }
                }
                if (certificateForm == null)
                {
                    // Fewer than two trips, or the same object in both of the first two places,
                    // gives a single-trip Certificate1; any other case gives a two-trip
                    // Certificate.
                    if ((informationArray.Length < 2) || (informationArray[0] == informationArray[1]))
                    {
                        certificate = new Certificate1();
                    }
                    else
                    {
                        certificate = new Certificate();
                    }
                    // Load and FormClosed are hooked only on new windows so that
                    // m_ChildFormCollection tracks each certificate window once.
                    certificateForm = (CertificateForm) certificate.GetForm(this);
                    certificateForm.Name = name;
                    certificateForm.Text = text;
                    certificateForm.Load += new EventHandler(this.Child_Load);
                    certificateForm.FormClosed += new FormClosedEventHandler(this.Child_FormClosed);
                }
                // The certificate takes kilometers and liters unless the project selects miles and
                // gallons.
                certificate.OutputKilometer = !this.CurrentProject.OutputMiles;
                certificate.OutputLiter = !this.CurrentProject.OutputGallons;
                certificate.OutputAbsolutCO2 = this.CurrentProject.OutputAbsoluteEmission;
                certificate.OutputAverageConsume = this.CurrentProject.OutputAverageConsume;
                certificate.OutputConsumeSaving = this.CurrentProject.OutputSaving;
                // Yearly distance, hours, fuel prices and currency culture are copied only when
                // savings are output; otherwise the certificate keeps whatever values it already
                // had.
                if (this.CurrentProject.OutputSaving)
                {
                    certificate.DistancePerYear = this.CurrentProject.DistancePerYear;
                    certificate.HourPerYear = this.CurrentProject.HourPerYear;
                    certificate.PricePerVolumeDiesel = (float) this.CurrentProject.DieselPrice;
                    certificate.PricePerVolumePetrol = (float) this.CurrentProject.PetrolPrice;
                    // CurrencyCulture holds a culture name; GetCultureInfo throws if the name is
                    // not a known culture.
                    certificate.CurrencyCulture = CultureInfo.GetCultureInfo(this.CurrentProject.CurrencyCulture);
                }
                certificate.TimeFormat = this.CurrentProject.TimeFormat;
                certificate.Precision = this.CurrentProject.Precision;
                certificate.PercentFormat = this.CurrentProject.PercentFormat;
                certificate.Beautify = this.CurrentProject.Beautify;
                // BeautifyFirstTrip is forced to false when Beautify is off, so it never takes
                // effect on its own.
                if (certificate.Beautify)
                {
                    certificate.BeautifyFirstTrip = this.CurrentProject.BeautifyFirstTrip;
                }
                else
                {
                    certificate.BeautifyFirstTrip = false;
                }
                // Same test as the type choice above, taking the two-trip path when there are at
                // least two distinct trips.
                if ((informationArray.Length >= 2) && (informationArray[0] != informationArray[1]))
                {
                    try
                    {
                        // A failing trip assignment is shown as a hint and not rethrown, so
                        // SetValues still runs with whatever the certificate holds.
                        certificate.Trips = informationArray;
                    }
                    catch (Exception exception)
                    {
                        AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
                        MessageBox.Show(this, exception.Message, AlbeVio_Strings.HintCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    // SetValues pushes the certificate's values into its window; the project form
                    // is then repainted.
                    certificate.SetValues(certificateForm);
                    form.Refresh();
                }
                else
                {
                    // Single-trip path: only the first trip entry is given to the Certificate1.
                    try
                    {
                        ((Certificate1) certificate).Trip = informationArray[0];
                    }
                    catch (Exception exception)
                    {
                        AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
                        MessageBox.Show(this, exception.Message, AlbeVio_Strings.HintCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    certificate.SetValues(certificateForm);
                    form.Refresh();
                }
                // The window is shown and brought forward before MdiParent and BaseObject are set;
                // BaseObject ties it to the project so CloseProject can find it later.
                if (certificateForm != null)
                {
                    certificateForm.Show();
                    certificateForm.BringToFront();
                    certificateForm.MdiParent = this;
                    certificateForm.BaseObject = this.CurrentProject;
                    certificateForm.Visible = true;
                }
            }
            else
            {
                AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
                MessageBox.Show(this, AlbeVio_Strings.NoDriverSelected, AlbeVio_Strings.HintCaption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Registers each child window as it loads; paired with Child_FormClosed so
        /// m_ChildFormCollection holds only open windows.
        /// </summary>
        private void Child_Load(object sender, EventArgs e)
        {
            if (sender is Form)
            {
                this.m_ChildFormCollection.Add((Form) sender);
            }
        }

        /// <summary>
        /// Removes a closed child window from m_ChildFormCollection.
        /// </summary>
        private void Child_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form)
            {
                this.m_ChildFormCollection.Remove((Form) sender);
            }
        }

        /// <summary>
        /// Counts MDI children whose runtime type equals formType exactly; derived types are not
        /// counted. OpenProject uses this to number new graph windows.
        /// </summary>
        private int CountForm(Type formType)
        {
            int count = 0;
            foreach (Form form in base.MdiChildren)
            {
                if (form.GetType() == formType)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Returns an array as long as MdiChildren, holding the window text of each child of
        /// formType, or of every child when formType is null; entries for other types stay null.
        /// </summary>
        private string[] GetMdiChildNames(Type formType)
        {
            string[] names = new string[base.MdiChildren.Length];
            for (int i = 0; i < base.MdiChildren.Length; i++)
            {
                if (formType != null)
                {
                    if (base.MdiChildren[i].GetType() == formType)
                    {
                        names[i] = base.MdiChildren[i].Text;
                    }
                }
                else
                {
                    names[i] = base.MdiChildren[i].Text;
                }
            }
            // Reversing puts the last entry of MdiChildren first, e.g. children A, B, C give C, B,
            // A.
            Array.Reverse(names);
            return names;
        }

        /// <summary>
        /// Scanning pauses while the main window is inactive and the status icon is swapped;
        /// frmMain_Activated restarts the timer.
        /// </summary>
        private void frmMain_Deactivate(object sender, EventArgs e)
        {
            this.tsslblSDCard.Image = Resources.ico_scarddlgzzzz;
            this.timerScan.Stop();
        }

        private void frmMain_Activated(object sender, EventArgs e)
        {
            this.timerScan.Start();
        }

        private void tsmoInfoSystem_Click(object sender, EventArgs e)
        {
            frmInfoSystem system = new frmInfoSystem();
            system.ShowDialog(this);
        }

        /// <summary>
        /// The current project must close first; a refused close leaves everything as it was.
        /// </summary>
        private void tsmiProjectNew_Click(object sender, EventArgs e)
        {
            if (this.CloseProject())
            {
                this.CurrentProject = new Project();
                // New shows the project setup with this window as owner; if it returns false the
                // project object is dropped again.
                if (this.CurrentProject.New(this))
                {
                    if (this.CurrentProject != null)
                    {
                        base.Text = Application.ProductName + ": " + this.CurrentProject.Name;
                        this.tsmiProjectSave.Enabled = this.tsmiProjectView.Enabled = true;
                    }
                    Form form = this.CurrentProject.GetForm(this);
                    form.FormClosing += new FormClosingEventHandler(this.ProjectForm_FormClosing);
                    ((ProjectForm) form).ShowGraph += new EventHandler(this.frmMain_ShowGraph);
                    ((ProjectForm) form).ShowReplay += new EventHandler(this.frmMain_ShowReplay);
                    ((ProjectForm) form).ShowResult += new EventHandler(this.frmMain_ShowResult);
                }
                else
                {
                    // Resetting to null keeps CurrentProject from pointing at a project that was
                    // never created.
                    this.CurrentProject = null;
                }
            }
        }

        private void tsmiProjectClose_Click(object sender, EventArgs e)
        {
            this.CloseProject();
        }

        /// <summary>
        /// The toolbar button toggles the project window by its Checked state, while the menu item
        /// always shows it and checks the button.
        /// </summary>
        private void tsmiProjectView_Click(object sender, EventArgs e)
        {
            Form form = null;
            if (this.CurrentProject != null)
            {
                form = this.CurrentProject.GetForm(this);
                if (this.CurrentProject.IsNewWindow)
                {
                    form.FormClosing += new FormClosingEventHandler(this.ProjectForm_FormClosing);
                }
                // ToolStripButtons other than tsbtnProjectView do nothing here.
                if (sender is ToolStripButton)
                {
                    if (((ToolStripButton) sender).Name != this.tsbtnProjectView.Name)
                    {
                        return;
                    }
                    if (this.tsbtnProjectView.Checked)
                    {
                        form.Show();
                        form.Refresh();
                    }
                    else
                    {
                        form.Hide();
                    }
                }
                else
                {
                    // Menu path: show the window and sync the toolbar button to match.
                    form.Show();
                    form.Refresh();
                    this.tsbtnProjectView.Checked = true;
                }
            }
            else
            {
                // Without a project the toggle button is unchecked so it does not show a window as
                // open.
                this.tsbtnProjectView.Checked = false;
            }
        }

        /// <summary>
        /// Saves the current project into AlbeVioBase.DataPath, asking for a folder first when that
        /// path does not exist.
        /// </summary>
        private void tsmiProjectSave_Click(object sender, EventArgs e)
        {
            if (this.CurrentProject != null)
            {
                AlbeVioBase albeVioBase = AlbeVioBase.GetInstance();
                // The folder dialog is only offered when DataPath is missing; if the user cancels,
                // Save still runs with the old path.
                if (!Directory.Exists(albeVioBase.DataPath))
                {
                    this.fbDialog.Description = string.Format(AlbeVio_Strings.ChooseDirectory, AlbeVio_Strings.TheProject);
                    if (this.fbDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        albeVioBase.DataPath = this.fbDialog.SelectedPath;
                        // Each sub-path is read and assigned back after DataPath has changed, so
                        // the AlbeVioBase setters run again for the new data folder.
                        albeVioBase.TripPath = albeVioBase.TripPath;
                        albeVioBase.DriverPath = albeVioBase.DriverPath;
                        albeVioBase.TrainerPath = albeVioBase.TrainerPath;
                        albeVioBase.VehiclePath = albeVioBase.VehiclePath;
                    }
                }
                string path = albeVioBase.DataPath;
                // A false return only shows an error box; the project stays open and unchanged.
                if (!this.CurrentProject.Save(path))
                {
                    MessageBox.Show(this, AlbeVio_Strings.ErrorSaveProject, AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Only a project window is repainted, so saved values show in it.
                if ((this.ActiveMdiChild != null) && (this.ActiveMdiChild is ProjectForm))
                {
                    this.ActiveMdiChild.Refresh();
                }
            }
        }

        /// <summary>
        /// Closes the current project and returns true when there is none or it closed; returns
        /// false when Project.Close refuses, leaving CurrentProject set.
        /// </summary>
        private bool CloseProject()
        {
            AlbeVioBase albeVioBase = AlbeVioBase.GetInstance();
            // The trips menu is disabled at once; OpenProject enables it again only when a project
            // loads.
            this.tsmiTrips.Enabled = false;
            if (this.CurrentProject != null)
            {
                // The closing project's file is remembered as last opened and moved to the top of
                // the recent-files list when it has a name.
                albeVioBase.LastOpendProjectFile = this.CurrentProject.Filename;
                if (albeVioBase.LastOpendProjectFile.Trim().Length > 0)
                {
                    this.OrganizeRecentFiles(albeVioBase.LastOpendProjectFile);
                }
                // Writing an empty value clears the "Childs" section before it is refilled below,
                // so windows closed earlier are not restored next time.
                Profiler.WriteSection("Childs", "", this.CurrentProject.Filename);
                Collection<string> values = new Collection<string>();
                int certificateCount = 0;
                int graphCount = 0;
                // Entries are built as "EcoPlayer=trip", "CertificateFormN=trip[;trip]" and
                // "GraphFormN=trip;trip;", with N counted per window type starting at 1.
                foreach (Form form in base.MdiChildren)
                {
                    // Only windows tied to this project through BaseObject are saved and closed;
                    // the project window itself is closed last, after Project.Close.
                    if (((form is IEcoObjectForm) && !(form is ProjectForm)) && (((IEcoObjectForm) form).BaseObject == this.CurrentProject))
                    {
                        if (form is EcoPlayerForm)
                        {
                            // The player entry key has no number, so several player windows all
                            // write the same key.
                            values.Add("EcoPlayer=" + Path.GetFileName(((EcoPlayerForm) form).Trip.Filename));
                        }
                        else if (form is CertificateForm)
                        {
                            certificateCount++;
                            // A certificate entry stores the file names of its first two trips, or
                            // the file name of its single trip for a Certificate1.
                            if (((CertificateForm) form).Certificate is Certificate1)
                            {
                                values.Add(string.Concat(new object[] { "CertificateForm", certificateCount, "=", Path.GetFileName(((Certificate1) ((CertificateForm) form).Certificate).Trip.Trip.Filename) }));
                            }
                            else
                            {
                                // Two-trip certificate: the file names of its first two trips,
                                // separated by ';'.
                                values.Add(string.Concat(new object[] { "CertificateForm", certificateCount, "=", Path.GetFileName(((CertificateForm) form).Certificate.Trips[0].Trip.Filename), ";", Path.GetFileName(((CertificateForm) form).Certificate.Trips[1].Trip.Filename) }));
                            }
                        }
                        else if (form is GraphForm)
                        {
                            // Graph entries end with a trailing ';', which OpenProject drops when
                            // it splits with RemoveEmptyEntries.
                            string fileNames = "";
                            foreach (TripInformation information in ((GraphForm) form).TripInformations)
                            {
                                fileNames = fileNames + Path.GetFileName(information.Filename) + ";";
                            }
                            graphCount++;
                            values.Add("GraphForm" + graphCount + "=" + fileNames);
                        }
                        // Child windows are closed even when Project.Close later returns false.
                        form.Close();
                    }
                }
                if (values.Count > 0)
                {
                    string[] sectionLines = new string[values.Count];
                    for (int i = 0; i < values.Count; i++)
                    {
                        sectionLines[i] = values[i];
                    }
                    // The collected lines replace the section cleared above.
                    Profiler.WriteSection("Childs", sectionLines, this.CurrentProject.Filename);
                }
                // The caption goes back to product name and assembly version, with no project
                // name.
                base.Text = Application.ProductName + " " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
                this.tsmiProjectSave.Enabled = this.tsmiProjectView.Enabled = false;
                // The project window is detached from ProjectForm_FormClosing before it is closed,
                // so that handler does not run for a close this method started.
                if (this.CurrentProject.Close())
                {
                    if (this.CurrentProject.GetForm() != null)
                    {
                        this.CurrentProject.GetForm().FormClosing -= new FormClosingEventHandler(this.ProjectForm_FormClosing);
                        this.CurrentProject.GetForm().Close();
                    }
                    this.CurrentProject = null;
                    return true;
                }
                // Close refused: menus are already disabled and children closed, but the project
                // stays current.
                return false;
            }
            // No project open counts as closed.
            return true;
        }

        private void PrintCertificates()
        {
        }

        /// <summary>
        /// Loads the given files with a cancellable progress dialog, returns the project from the
        /// last .tpr file handled (null if it failed or none was found) and restores that project's
        /// saved child windows.
        /// </summary>
        private Project OpenProject(string[] filenames)
        {
            Project project = null;
            // newProject_Progress writes into frmProgress while it exists and into the status-bar
            // progress bar once it is set back to null.
            this.frmProgress = new frmLoadProgress();
            this.frmProgress.Text = "Loading...";
            this.frmProgress.CanCancel = true;
            this.frmProgress.Show(this);
            Cursor cursor = Cursor;
            Cursor = Cursors.WaitCursor;
            // Each file is checked for cancel before loading; cancelling stops the loop but keeps
            // a project already loaded.
            foreach (string filename in filenames)
            {
                this.frmProgress.MainText = "Loading " + Path.GetFileName(filename);
                this.frmProgress.MainProgress = 0;
                if (this.frmProgress.IsCanceled)
                {
                    break;
                }
                // A missing file ends the whole call with null, even when earlier files loaded.
                if (!File.Exists(filename))
                {
                    MessageBox.Show(this, string.Format(AlbeVio_Strings.FileNotFound, Path.GetFileName(filename), Path.GetDirectoryName(filename)), AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Cursor = cursor;
                    this.frmProgress.Close();
                    return null;
                }
                // Files with other extensions are skipped without a message; the test ignores
                // case, so ".TPR" also matches.
                if (Path.GetExtension(filename).ToLower() == ".tpr")
                {
                    Project openedProject = null;
                    // A project already open from the same file has its window restored, and
                    // closed if it is the active one, before the file is loaded again as a new
                    // Project.
                    foreach (Form form in base.MdiChildren)
                    {
                        if ((form is ProjectForm) && (((ProjectForm) form).Project.Filename == filename))
                        {
                            form.WindowState = FormWindowState.Normal;
                            openedProject = ((ProjectForm) form).Project;
                        }
                    }
                    if (openedProject != null)
                    {
                        if (((this.ActiveMdiChild != null) && (this.ActiveMdiChild is ProjectForm)) && (((ProjectForm) this.ActiveMdiChild).Project == openedProject))
                        {
                            this.ActiveMdiChild.Close();
                        }
                        project = null;
                    }
                    project = new Project();
                    project.Progress += new EcoFile.ProgressEventHandler(this.newProject_Progress);
                    project.Filename = filename;
                    // After a successful load the dialog can no longer be cancelled and the
                    // project window is shown with the same handlers as a new project.
                    if (project.Load(filename))
                    {
                        this.frmProgress.CanCancel = false;
                        Form projectForm = project.GetForm(this);
                        projectForm.FormClosing += new FormClosingEventHandler(this.ProjectForm_FormClosing);
                        ((ProjectForm) projectForm).ShowGraph += new EventHandler(this.frmMain_ShowGraph);
                        ((ProjectForm) projectForm).ShowReplay += new EventHandler(this.frmMain_ShowReplay);
                        ((ProjectForm) projectForm).ShowResult += new EventHandler(this.frmMain_ShowResult);
                        projectForm.Show();
                        projectForm.Refresh();
                        base.Text = Application.ProductName + ": " + project.Name;
                        this.tsmiProjectSave.Enabled = this.tsmiProjectView.Enabled = true;
                    }
                    else
                    {
                        // A failed load clears the result even if an earlier file loaded, so only
                        // the last .tpr file decides the return value.
                        project = null;
                    }
                }
            }
            // Errors from closing or disposing the progress dialog are ignored so that window
            // restoring still runs.
            try
            {
                this.frmProgress.Close();
                this.frmProgress.Dispose();
            }
            catch
            {
            }
            this.frmProgress = null;
            string[] section = new string[0];
            try
            {
                // If every file in the list was skipped or failed to load, project is still null
                // here and no windows are restored. The catch only covers a missing profile file.
                if (project != null)
                {
                    section = Profiler.GetSection("Childs", project.Filename);
                }
            }
            catch (FileNotFoundException)
            {
                string text = string.Format(AlbeVio_Strings.FileNotFound, Path.GetFileName(project.Filename), Path.GetDirectoryName(project.Filename));
                MessageBox.Show(this, text, AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // CurrentProject is set before restoring windows because the player branch and
            // tsmiResult_Click read it.
            this.CurrentProject = project;
            foreach (string entry in section)
            {
                // Each entry is split at the first '=' only, so the key and the file list stay
                // apart.
                string[] keyAndFiles = entry.Split(new char[] { '=' }, 2);
                if (keyAndFiles[0].Trim().Length > 0)
                {
                    // Dropping the last character of the key removes a one-digit counter:
                    // "GraphForm2" gives "GraphForm", "CertificateForm1" gives "CertificateForm",
                    // and the unnumbered "EcoPlayer" gives "EcoPlaye".
                    string windowType = keyAndFiles[0].Substring(0, keyAndFiles[0].Length - 1);
                    // Rebuilds a player window for the saved trip; entries whose trip is no longer
                    // in the project are skipped.
                    if (windowType == "EcoPlaye")
                    {
                        Trip trip = (Trip) project.FindByFilename(typeof(Trip), keyAndFiles[1]);
                        if (trip == null)
                        {
                            continue;
                        }
                        // This lookup goes through CurrentProject, which was set to the local
                        // project being loaded before this loop.
                        TripInformation tripInformation = this.CurrentProject.TripCollection.FindByTrip(trip);
                        EcoPlayerForm playerForm = new EcoPlayerForm();
                        playerForm.Load += new EventHandler(this.Child_Load);
                        playerForm.FormClosed += new FormClosedEventHandler(this.Child_FormClosed);
                        playerForm.MdiParent = this;
                        playerForm.BaseObject = this.CurrentProject;
                        playerForm.Trip = trip;
                        string traineePrefix = "";
                        if (tripInformation.Trainee != null)
                        {
                            traineePrefix = tripInformation.Trainee.NameLastFirst + ": ";
                        }
                        // Title example: trainee prefix "Last, First: " then the trip start date
                        // and short time; no prefix when the trip has no trainee.
                        playerForm.Title = traineePrefix + trip.Header.TripBegin.ToShortDateString() + " " + trip.Header.TripBegin.ToShortTimeString();
                        playerForm.ShowGallons = this.CurrentProject.OutputGallons;
                        playerForm.ShowMiles = this.CurrentProject.OutputMiles;
                        playerForm.Show();
                    }
                    else if (windowType == "GraphForm")
                    {
                        TripInformationCollection graphTrips = new TripInformationCollection();
                        // Trips not found in the project are left out; when none remain, no graph
                        // window is created.
                        string[] fileNames = keyAndFiles[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string fileName in fileNames)
                        {
                            TripInformation tripInformation = (TripInformation) project.FindByFilename(typeof(TripInformation), fileName);
                            if (tripInformation != null)
                            {
                                graphTrips.Add(tripInformation);
                            }
                        }
                        if (graphTrips.Count <= 0)
                        {
                            continue;
                        }
                        Form graphForm = new Graph().GetForm(this);
                        graphForm.Load += new EventHandler(this.Child_Load);
                        graphForm.FormClosed += new FormClosedEventHandler(this.Child_FormClosed);
                        ((GraphForm) graphForm).Project = project;
                        foreach (TripInformation tripInformation in graphTrips)
                        {
                            ((GraphForm) graphForm).TripInformations.Add(tripInformation);
                        }
                        // The count is taken before MdiParent is set, so the new window is not
                        // counted: with two graph windows open it becomes "graph_003" and "Graph
                        // #3".
                        int graphNumber = this.CountForm(graphForm.GetType()) + 1;
                        graphForm.Name = "graph_" + graphNumber.ToString("###000");
                        graphForm.Text = "Graph #" + graphNumber;
                        graphForm.MdiParent = this;
                        ((GraphForm) graphForm).BaseObject = this.CurrentProject;
                        graphForm.Visible = true;
                    }
                    else if (windowType == "CertificateForm")
                    {
                        // Each found trip sets the project's current driver to its trainee, so the
                        // last found trip decides whose certificate is rebuilt.
                        string[] fileNames = keyAndFiles[1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string fileName in fileNames)
                        {
                            Trip trip = (Trip) project.FindByFilename(typeof(Trip), fileName);
                            if (trip != null)
                            {
                                TripInformation tripInformation = this.CurrentProject.TripCollection.FindByTrip(trip);
                                project.CurrentDriver = tripInformation.Trainee;
                            }
                        }
                        // The certificate window is rebuilt through the normal result command,
                        // which looks up the driver's trips again instead of using the saved file
                        // names.
                        this.tsmiResult_Click(this, new EventArgs());
                    }
                }
            }
            Cursor = cursor;
            // The trips menu is enabled only when a project was returned.
            this.tsmiTrips.Enabled = project != null;
            return project;
        }

        /// <summary>
        /// Routes load progress to the dialog's sub bar and other progress types to its main bar,
        /// or to the status-bar progress bar when no dialog is open.
        /// </summary>
        private void newProject_Progress(object sender, EcoFile.ProgressEventArgs e)
        {
            // An empty message leaves the previous text in place; only the percent is always
            // updated.
            if (e.ProgressType == EcoFile.ProgressEventArgs.ProgressTypes.Loading)
            {
                if (this.frmProgress != null)
                {
                    if (e.ProgressMessage.Length > 0)
                    {
                        this.frmProgress.SubText = e.ProgressMessage;
                    }
                    this.frmProgress.SubProgress = e.Percent;
                }
                else
                {
                    this.tspgFileProgress.Value = e.Percent;
                }
            }
            else if (this.frmProgress != null)
            {
                if (e.ProgressMessage.Length > 0)
                {
                    this.frmProgress.MainText = e.ProgressMessage;
                }
                this.frmProgress.MainProgress = e.Percent;
            }
            else
            {
                this.tspgFileProgress.Value = e.Percent;
            }
            // The dialog is repainted on every event so its text and bars update during loading.
            if (this.frmProgress != null)
            {
                this.frmProgress.Refresh();
            }
        }

        /// <summary>
        /// Closes the current project, then lets the user pick one or more project files to open.
        /// </summary>
        private void tsmiProjectOpen_Click(object sender, EventArgs e)
        {
            if (!this.CloseProject())
            {
                return;
            }
            AlbeVioBase albeVioBase = AlbeVioBase.GetInstance();
            // This dialog takes its strings from CurrentCulture, whereas the messages in this
            // class use CurrentUICulture.
            AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentCulture;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = AlbeVio_Strings.OpenProjectDialogTitle;
            dialog.Filter = AlbeVio_Strings.OpenProjectFilter;
            dialog.DefaultExt = "*.tpr";
            dialog.FileName = "";
            dialog.InitialDirectory = albeVioBase.DataPath;
            dialog.Multiselect = true;
            dialog.RestoreDirectory = true;
            // AutoUpgradeEnabled is set through reflection, so the dialog works on framework
            // versions both with and without that property.
            PropertyInfo property = typeof(OpenFileDialog).GetProperty("AutoUpgradeEnabled");
            if (property != null)
            {
                property.SetValue(dialog, true, null);
            }
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                this.CurrentProject = this.OpenProject(dialog.FileNames);
                // FileName holds the first selected file, which goes to the recent list even if
                // opening failed.
                this.OrganizeRecentFiles(dialog.FileName);
            }
        }

        /// <summary>
        /// Rebuilds the recent-files menu from m_RecentFiles after moving newItem to the front,
        /// without duplicates; null clears the menu and changes nothing else, and a blank string
        /// just redraws the list.
        /// </summary>
        private void OrganizeRecentFiles(string newItem)
        {
            this.tsmiRecentFiles.DropDownItems.Clear();
            if (newItem != null)
            {
                if (newItem.Trim().Length > 0)
                {
                    if (this.m_RecentFiles.Contains(newItem))
                    {
                        this.m_RecentFiles.Remove(newItem);
                    }
                    this.m_RecentFiles.Insert(0, newItem);
                }
                // Removing while Count is at least the maximum leaves at most m_RecentFilesMax - 1
                // entries, e.g. a maximum of 5 keeps 4.
                while (this.m_RecentFiles.Count >= this.m_RecentFilesMax)
                {
                    this.m_RecentFiles.RemoveAt(this.m_RecentFiles.Count - 1);
                }
                int index = 0;
                foreach (string recentFile in this.m_RecentFiles)
                {
                    // The menu text is the shortened path from EnvelopePath; the full path is in
                    // the tooltip and the list index in Tag for tsiRecentFile_Click.
                    ToolStripItem item = this.tsmiRecentFiles.DropDownItems.Add(DravoTix.Director.EnvelopePath(recentFile, 0x30));
                    item.ToolTipText = recentFile;
                    item.Tag = index++;
                    item.Click += new EventHandler(this.tsiRecentFile_Click);
                }
            }
        }

        /// <summary>
        /// Opens the recent file whose index is stored in the clicked item's Tag, drops the entry
        /// if opening fails and rebuilds the menu.
        /// </summary>
        private void tsiRecentFile_Click(object sender, EventArgs e)
        {
            AlbeVioBase.GetInstance();
            if ((sender is ToolStripDropDownItem) && (((ToolStripDropDownItem) sender).OwnerItem == this.tsmiRecentFiles))
            {
                int index = 0;
                try
                {
                    // A Tag that cannot be converted leaves index 0, the newest entry.
                    index = Convert.ToInt32(((ToolStripDropDownItem) sender).Tag);
                }
                catch
                {
                }
                // The file name is read before CloseProject because CloseProject reorders
                // m_RecentFiles by putting the closing project's file first.
                string[] filenames = new string[] { this.m_RecentFiles[index] };
                if (!this.CloseProject())
                {
                    return;
                }
                this.CurrentProject = this.OpenProject(filenames);
                // The index is clamped because the list may have changed length during close and
                // open.
                if (index >= this.m_RecentFiles.Count)
                {
                    index = this.m_RecentFiles.Count - 1;
                }
                // A file that failed to open is removed from the list by its clamped index.
                if (this.CurrentProject == null)
                {
                    this.m_RecentFiles.RemoveAt(index);
                }
                // Passing the entry now at that position moves it to the front while rebuilding
                // the menu; an empty list just clears the menu.
                if (this.m_RecentFiles.Count > 0)
                {
                    this.OrganizeRecentFiles(this.m_RecentFiles[Math.Min(index, this.m_RecentFiles.Count - 1)]);
                }
                else
                {
                    this.OrganizeRecentFiles(null);
                }
            }
        }

        /// <summary>
        /// Creates the project explorer once, then adds each open project window's project to it
        /// every time the button is clicked.
        /// </summary>
        private void tsbtnProjectsExplorer_Click(object sender, EventArgs e)
        {
            // ProjectsExplorer_FormClosed sets this field to null, so a closed explorer is created
            // again on the next click.
            if (this.m_ProjectExplorer == null)
            {
                this.m_ProjectExplorer = new ProjectExplorer();
                this.m_ProjectExplorer.MdiParent = this;
                this.m_ProjectExplorer.FormClosed += new FormClosedEventHandler(this.ProjectsExplorer_FormClosed);
                this.m_ProjectExplorer.ProjectSelected += new ProjectExplorer.ProjectExplorerEventHandler(this.m_ProjectExplorer_ProjectSelected);
            }
            foreach (Form form in base.MdiChildren)
            {
                if (form is ProjectForm)
                {
                    this.m_ProjectExplorer.AddOpenProject(((ProjectForm) form).Project);
                }
            }
            this.m_ProjectExplorer.BringToFront();
            this.m_ProjectExplorer.Show();
            this.m_ProjectExplorer.Refresh();
            // A minimized explorer is restored so the click always leaves it visible.
            if (this.m_ProjectExplorer.WindowState == FormWindowState.Minimized)
            {
                this.m_ProjectExplorer.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Opens the project chosen in the explorer, but only after the current project has closed.
        /// </summary>
        private void m_ProjectExplorer_ProjectSelected(object sender, ProjectExplorer.ProjectExplorerEventArgs e)
        {
            if (this.CloseProject())
            {
                this.CurrentProject = null;
                this.CurrentProject = this.OpenProject(new string[] { e.EcoObject.Filename });
                base.Refresh();
            }
        }

        /// <summary>
        /// Clears the reference so tsbtnProjectsExplorer_Click builds a new explorer instead of
        /// reusing a closed form.
        /// </summary>
        private void ProjectsExplorer_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.m_ProjectExplorer = null;
        }
    }
}
