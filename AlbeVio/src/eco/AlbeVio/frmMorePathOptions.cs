/*
 * Edits the folder names kept under the data path for trips, drivers, trainers, vehicles and
 * devices, three project flags, and six file-name prefixes, all held on the shared
 * AlbeVioBase.GetInstance() object. The Load handler copies the stored values into the controls.
 * SaveSettings, run by both the OK and the Accept button, writes the flags back at once and then
 * checks the five folder names. If any name differs, it asks once; on OK it renames each changed
 * directory before storing the new name, and on Cancel it puts the old names back in the boxes.
 * The prefixes are stored after that in either case.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using log4net;

using PribeVo.DravoTix;
#endregion

namespace PribeVo.eco.AlbeVio
{
    /// <summary>
    /// Dialog for the data folder names under the data path, the project membership flags and the
    /// file-name prefixes. All values are read from and written back to the shared AlbeVioBase
    /// instance.
    /// </summary>
    public class frmMorePathOptions : Form
    {
        private IContainer components;
        private GroupBox grpProjectPaths;
        private TableLayoutPanel tlpProjectDirectories;
        private Label lblVehicles;
        private TextBox txtPathVehicles;
        private Label lblTripsPath;
        private TextBox txtPathTrips;
        private Label lblDriver;
        private TextBox txtPathDriver;
        private Label lblTrainer;
        private TextBox txtPathTrainer;
        private Label lblDevice;
        private TextBox txtPathDevice;
        private GroupBox grpFiles;
        private GroupBox grpPrefix;
        private TableLayoutPanel tlpPrefixes;
        private TextBox txtTrainingsDesciptor;
        private Label lblTrainingsDescriptor;
        private Label lblTripsDescriptor;
        private TextBox txtTripsDescriptor;
        private TextBox txtTrainersDescriptor;
        private Label lblTrainersDescriptor;
        private Label lblVehicleDescriptor;
        private TextBox txtVehicleDescriptor;
        private Label lblDriversDescriptor;
        private TextBox txtDriversDescriptor;
        private TextBox txtDeviceDesciptor;
        private Label lblDeviceDesciptor;
        private CheckBox chkVehiclesToProject;
        private CheckBox chkDeviceToProject;
        private CheckBox chkTrainerToProject;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// InitializeComponent builds the controls and hooks up the Load and button Click handlers.
        /// The boxes stay empty until Load runs.
        /// </summary>
        public frmMorePathOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// btnAccept has no DialogResult, so the dialog stays open after saving. A later save
        /// compares against the values just stored, so only new edits count.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// btnOK carries DialogResult.OK, so a form shown with ShowDialog closes after this
        /// handler. btnCancel has no handler and closes without saving.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SaveSettings();

        }

        /// <summary>
        /// Load is used to initialize default values.
        /// </summary>
        private void frmMorePathOptions_Load(object sender, EventArgs e)
        {
            // SaveSettings compares the boxes with these same properties, so an untouched box is
            // seen as unchanged and is not written back.
            AlbeVioBase albeVioSimulator = AlbeVioBase.GetInstance();

            this.txtPathTrips.Text = albeVioSimulator.TripPath;
            this.txtPathDriver.Text = albeVioSimulator.DriverPath;
            this.chkTrainerToProject.Checked = albeVioSimulator.TrainerToProject;
            this.txtPathTrainer.Text = albeVioSimulator.TrainerPath;
            this.chkVehiclesToProject.Checked = albeVioSimulator.VehicleToProject;
            this.txtPathVehicles.Text = albeVioSimulator.VehiclePath;
            this.chkDeviceToProject.Checked = albeVioSimulator.DeviceToProject;
            this.txtPathDevice.Text = albeVioSimulator.DevicePath;

            // load descriptors
            this.txtTrainingsDesciptor.Text = albeVioSimulator.TrainingsDescriptor;
            this.txtTripsDescriptor.Text = albeVioSimulator.TripDescriptor;            
            this.txtTrainersDescriptor.Text = albeVioSimulator.TrainerDescriptor;
            this.txtDriversDescriptor.Text = albeVioSimulator.DriverDescriptor;
            this.txtVehicleDescriptor.Text = albeVioSimulator.VehicleDescriptor;
            this.txtDeviceDesciptor.Text = albeVioSimulator.DeviceDescriptor;
        }

        /// <summary>
        /// Shared save path for OK and Accept. The order matters: flags first, then the folder
        /// renames, which need the old names, then the stored folder names, then the prefixes.
        /// </summary>
        private void SaveSettings()
        {
            AlbeVioBase albeVioSimulator = AlbeVioBase.GetInstance();
            // The flags are stored without a prompt, so they keep their new values even when the
            // folder move below is cancelled.
            albeVioSimulator.TrainerToProject = this.chkTrainerToProject.Checked;
            albeVioSimulator.VehicleToProject = this.chkVehiclesToProject.Checked;
            albeVioSimulator.DeviceToProject = this.chkDeviceToProject.Checked;

            // One question covers all five names. For example, if only the trips name was changed,
            // the user sees one prompt and the code makes one RenameDirectories call.
            if (this.txtPathTrips.Text != albeVioSimulator.TripPath
                || this.txtPathDriver.Text != albeVioSimulator.DriverPath
                || this.txtPathTrainer.Text != albeVioSimulator.TrainerPath
                || this.txtPathVehicles.Text != albeVioSimulator.VehiclePath
                || this.txtPathDevice.Text != albeVioSimulator.DevicePath
                )
            {
                // Passing this as owner ties the message box to the dialog rather than to another
                // window.
                DialogResult result = MessageBox.Show(
                        this,
                        PribeVo.Resources.AlbeVio_Strings.DataPathChanged,
                        PribeVo.Resources.AlbeVio_Strings.QuestionCaption,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Question
                        );
                // Any answer other than OK, including Cancel, takes the else branch.
                if (result == DialogResult.OK)
                {
                    // move directories to new location

                    if (this.txtPathTrips.Text != albeVioSimulator.TripPath)
                    {
                        // Each call gets the data path, the stored old name and the new name. The
                        // properties still hold the old names here, because they are only assigned
                        // further down.
                        Director.RenameDirectories(albeVioSimulator.DataPath, albeVioSimulator.TripPath, this.txtPathTrips.Text);
                    }
                    if (this.txtPathDriver.Text != albeVioSimulator.DriverPath)
                    {
                        Director.RenameDirectories(albeVioSimulator.DataPath, albeVioSimulator.DriverPath, this.txtPathDriver.Text);
                    }
                    if (this.txtPathTrainer.Text != albeVioSimulator.TrainerPath)
                    {
                        Director.RenameDirectories(albeVioSimulator.DataPath, albeVioSimulator.TrainerPath, this.txtPathTrainer.Text);
                    }
                    if (this.txtPathVehicles.Text != albeVioSimulator.VehiclePath)
                    {
                        Director.RenameDirectories(albeVioSimulator.DataPath, albeVioSimulator.VehiclePath, this.txtPathVehicles.Text);
                    }
                    if (this.txtPathDevice.Text != albeVioSimulator.DevicePath)
                    {
                        Director.RenameDirectories(albeVioSimulator.DataPath, albeVioSimulator.DevicePath, this.txtPathDevice.Text);
                    }            
                }
                else
                {
                    // Restoring every box, not just the changed ones, makes all five comparisons
                    // below find no difference.
                    this.txtPathTrips.Text = albeVioSimulator.TripPath;
                    this.txtPathDriver.Text = albeVioSimulator.DriverPath;
                    this.txtPathTrainer.Text = albeVioSimulator.TrainerPath;
                    this.txtPathVehicles.Text = albeVioSimulator.VehiclePath;
                    this.txtPathDevice.Text = albeVioSimulator.DevicePath;
                }
            }
            // This runs whether or not the move was confirmed. After Cancel, the text boxes hold
            // the stored names again, so no folder name is changed.
            if (this.txtPathTrips.Text != albeVioSimulator.TripPath)
            {
                // Assigned only after the rename step above has used the old value of the
                // property.
                albeVioSimulator.TripPath = this.txtPathTrips.Text;
            }
            if (this.txtPathDriver.Text != albeVioSimulator.DriverPath)
            {
                albeVioSimulator.DriverPath = this.txtPathDriver.Text;
            }
            if (this.txtPathTrainer.Text != albeVioSimulator.TrainerPath)
            {
                albeVioSimulator.TrainerPath = this.txtPathTrainer.Text;
            }
            if (this.txtPathVehicles.Text != albeVioSimulator.VehiclePath)
            {
                albeVioSimulator.VehiclePath = this.txtPathVehicles.Text;
            }
            if (this.txtPathDevice.Text != albeVioSimulator.DevicePath)
            {
                albeVioSimulator.DevicePath = this.txtPathDevice.Text;
            }

            // save the descriptors
            if (this.txtTrainingsDesciptor.Text != albeVioSimulator.TrainingsDescriptor) {
                // Prefixes are stored with no prompt, and this method renames nothing on disk for
                // them. Each one is compared to the stored value first, so an unchanged box is not
                // written back.
                albeVioSimulator.TrainingsDescriptor = this.txtTrainingsDesciptor.Text;
            }
            if (this.txtTripsDescriptor.Text != albeVioSimulator.TripDescriptor) {
                albeVioSimulator.TripDescriptor = this.txtTripsDescriptor.Text;
            }
            if (this.txtTrainersDescriptor.Text != albeVioSimulator.TrainerDescriptor) {
                albeVioSimulator.TrainerDescriptor = this.txtTrainersDescriptor.Text;
            }
            if (this.txtDriversDescriptor.Text != albeVioSimulator.DriverDescriptor) {
                albeVioSimulator.DriverDescriptor = this.txtDriversDescriptor.Text;
            }
            if (this.txtVehicleDescriptor.Text != albeVioSimulator.VehicleDescriptor) {
                albeVioSimulator.VehicleDescriptor = this.txtVehicleDescriptor.Text;
            }
            if (this.txtDeviceDesciptor.Text != albeVioSimulator.DeviceDescriptor) {
                albeVioSimulator.DeviceDescriptor = this.txtDeviceDesciptor.Text;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer code shown never assigns components, so the null check keeps this from
            // failing before base.Dispose releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMorePathOptions));
            this.grpProjectPaths = new System.Windows.Forms.GroupBox();
            this.tlpProjectDirectories = new System.Windows.Forms.TableLayoutPanel();
            this.chkDeviceToProject = new System.Windows.Forms.CheckBox();
            this.chkTrainerToProject = new System.Windows.Forms.CheckBox();
            this.chkVehiclesToProject = new System.Windows.Forms.CheckBox();
            this.lblTripsPath = new System.Windows.Forms.Label();
            this.txtPathTrips = new System.Windows.Forms.TextBox();
            this.lblDriver = new System.Windows.Forms.Label();
            this.txtPathDriver = new System.Windows.Forms.TextBox();
            this.lblVehicles = new System.Windows.Forms.Label();
            this.txtPathVehicles = new System.Windows.Forms.TextBox();
            this.lblTrainer = new System.Windows.Forms.Label();
            this.txtPathTrainer = new System.Windows.Forms.TextBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.txtPathDevice = new System.Windows.Forms.TextBox();
            this.grpFiles = new System.Windows.Forms.GroupBox();
            this.grpPrefix = new System.Windows.Forms.GroupBox();
            this.tlpPrefixes = new System.Windows.Forms.TableLayoutPanel();
            this.txtTrainingsDesciptor = new System.Windows.Forms.TextBox();
            this.lblTrainingsDescriptor = new System.Windows.Forms.Label();
            this.lblTripsDescriptor = new System.Windows.Forms.Label();
            this.txtTripsDescriptor = new System.Windows.Forms.TextBox();
            this.txtTrainersDescriptor = new System.Windows.Forms.TextBox();
            this.lblTrainersDescriptor = new System.Windows.Forms.Label();
            this.lblVehicleDescriptor = new System.Windows.Forms.Label();
            this.txtVehicleDescriptor = new System.Windows.Forms.TextBox();
            this.lblDriversDescriptor = new System.Windows.Forms.Label();
            this.txtDriversDescriptor = new System.Windows.Forms.TextBox();
            this.txtDeviceDesciptor = new System.Windows.Forms.TextBox();
            this.lblDeviceDesciptor = new System.Windows.Forms.Label();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpProjectPaths.SuspendLayout();
            this.tlpProjectDirectories.SuspendLayout();
            this.grpFiles.SuspendLayout();
            this.grpPrefix.SuspendLayout();
            this.tlpPrefixes.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpProjectPaths
            // 
            this.grpProjectPaths.AccessibleDescription = null;
            this.grpProjectPaths.AccessibleName = null;
            resources.ApplyResources(this.grpProjectPaths, "grpProjectPaths");
            this.grpProjectPaths.BackgroundImage = null;
            this.grpProjectPaths.Controls.Add(this.tlpProjectDirectories);
            this.grpProjectPaths.Font = null;
            this.grpProjectPaths.Name = "grpProjectPaths";
            this.grpProjectPaths.TabStop = false;
            // 
            // tlpProjectDirectories
            // 
            this.tlpProjectDirectories.AccessibleDescription = null;
            this.tlpProjectDirectories.AccessibleName = null;
            resources.ApplyResources(this.tlpProjectDirectories, "tlpProjectDirectories");
            this.tlpProjectDirectories.BackgroundImage = null;
            this.tlpProjectDirectories.Controls.Add(this.chkDeviceToProject, 0, 5);
            this.tlpProjectDirectories.Controls.Add(this.chkTrainerToProject, 0, 3);
            this.tlpProjectDirectories.Controls.Add(this.chkVehiclesToProject, 0, 1);
            this.tlpProjectDirectories.Controls.Add(this.lblTripsPath, 0, 0);
            this.tlpProjectDirectories.Controls.Add(this.txtPathTrips, 1, 0);
            this.tlpProjectDirectories.Controls.Add(this.lblDriver, 3, 0);
            this.tlpProjectDirectories.Controls.Add(this.txtPathDriver, 4, 0);
            this.tlpProjectDirectories.Controls.Add(this.lblVehicles, 0, 2);
            this.tlpProjectDirectories.Controls.Add(this.txtPathVehicles, 1, 2);
            this.tlpProjectDirectories.Controls.Add(this.lblTrainer, 0, 4);
            this.tlpProjectDirectories.Controls.Add(this.txtPathTrainer, 1, 4);
            this.tlpProjectDirectories.Controls.Add(this.lblDevice, 0, 6);
            this.tlpProjectDirectories.Controls.Add(this.txtPathDevice, 1, 6);
            this.tlpProjectDirectories.Font = null;
            this.tlpProjectDirectories.Name = "tlpProjectDirectories";
            // 
            // chkDeviceToProject
            // 
            this.chkDeviceToProject.AccessibleDescription = null;
            this.chkDeviceToProject.AccessibleName = null;
            resources.ApplyResources(this.chkDeviceToProject, "chkDeviceToProject");
            this.chkDeviceToProject.BackgroundImage = null;
            this.tlpProjectDirectories.SetColumnSpan(this.chkDeviceToProject, 5);
            this.chkDeviceToProject.Font = null;
            this.chkDeviceToProject.Name = "chkDeviceToProject";
            this.chkDeviceToProject.UseVisualStyleBackColor = true;
            // 
            // chkTrainerToProject
            // 
            this.chkTrainerToProject.AccessibleDescription = null;
            this.chkTrainerToProject.AccessibleName = null;
            resources.ApplyResources(this.chkTrainerToProject, "chkTrainerToProject");
            this.chkTrainerToProject.BackgroundImage = null;
            this.tlpProjectDirectories.SetColumnSpan(this.chkTrainerToProject, 5);
            this.chkTrainerToProject.Font = null;
            this.chkTrainerToProject.Name = "chkTrainerToProject";
            this.chkTrainerToProject.UseVisualStyleBackColor = true;
            // 
            // chkVehiclesToProject
            // 
            this.chkVehiclesToProject.AccessibleDescription = null;
            this.chkVehiclesToProject.AccessibleName = null;
            resources.ApplyResources(this.chkVehiclesToProject, "chkVehiclesToProject");
            this.chkVehiclesToProject.BackgroundImage = null;
            this.tlpProjectDirectories.SetColumnSpan(this.chkVehiclesToProject, 5);
            this.chkVehiclesToProject.Font = null;
            this.chkVehiclesToProject.Name = "chkVehiclesToProject";
            this.chkVehiclesToProject.UseVisualStyleBackColor = true;
            // 
            // lblTripsPath
            // 
            this.lblTripsPath.AccessibleDescription = null;
            this.lblTripsPath.AccessibleName = null;
            resources.ApplyResources(this.lblTripsPath, "lblTripsPath");
            this.lblTripsPath.Font = null;
            this.lblTripsPath.Name = "lblTripsPath";
            // 
            // txtPathTrips
            // 
            this.txtPathTrips.AccessibleDescription = null;
            this.txtPathTrips.AccessibleName = null;
            resources.ApplyResources(this.txtPathTrips, "txtPathTrips");
            this.txtPathTrips.BackgroundImage = null;
            this.txtPathTrips.Font = null;
            this.txtPathTrips.Name = "txtPathTrips";
            // 
            // lblDriver
            // 
            this.lblDriver.AccessibleDescription = null;
            this.lblDriver.AccessibleName = null;
            resources.ApplyResources(this.lblDriver, "lblDriver");
            this.lblDriver.Font = null;
            this.lblDriver.Name = "lblDriver";
            // 
            // txtPathDriver
            // 
            this.txtPathDriver.AccessibleDescription = null;
            this.txtPathDriver.AccessibleName = null;
            resources.ApplyResources(this.txtPathDriver, "txtPathDriver");
            this.txtPathDriver.BackgroundImage = null;
            this.txtPathDriver.Font = null;
            this.txtPathDriver.Name = "txtPathDriver";
            // 
            // lblVehicles
            // 
            this.lblVehicles.AccessibleDescription = null;
            this.lblVehicles.AccessibleName = null;
            resources.ApplyResources(this.lblVehicles, "lblVehicles");
            this.lblVehicles.Font = null;
            this.lblVehicles.Name = "lblVehicles";
            // 
            // txtPathVehicles
            // 
            this.txtPathVehicles.AccessibleDescription = null;
            this.txtPathVehicles.AccessibleName = null;
            resources.ApplyResources(this.txtPathVehicles, "txtPathVehicles");
            this.txtPathVehicles.BackgroundImage = null;
            this.tlpProjectDirectories.SetColumnSpan(this.txtPathVehicles, 4);
            this.txtPathVehicles.Font = null;
            this.txtPathVehicles.Name = "txtPathVehicles";
            // 
            // lblTrainer
            // 
            this.lblTrainer.AccessibleDescription = null;
            this.lblTrainer.AccessibleName = null;
            resources.ApplyResources(this.lblTrainer, "lblTrainer");
            this.lblTrainer.Font = null;
            this.lblTrainer.Name = "lblTrainer";
            // 
            // txtPathTrainer
            // 
            this.txtPathTrainer.AccessibleDescription = null;
            this.txtPathTrainer.AccessibleName = null;
            resources.ApplyResources(this.txtPathTrainer, "txtPathTrainer");
            this.txtPathTrainer.BackgroundImage = null;
            this.tlpProjectDirectories.SetColumnSpan(this.txtPathTrainer, 4);
            this.txtPathTrainer.Font = null;
            this.txtPathTrainer.Name = "txtPathTrainer";
            // 
            // lblDevice
            // 
            this.lblDevice.AccessibleDescription = null;
            this.lblDevice.AccessibleName = null;
            resources.ApplyResources(this.lblDevice, "lblDevice");
            this.lblDevice.Font = null;
            this.lblDevice.Name = "lblDevice";
            // 
            // txtPathDevice
            // 
            this.txtPathDevice.AccessibleDescription = null;
            this.txtPathDevice.AccessibleName = null;
            resources.ApplyResources(this.txtPathDevice, "txtPathDevice");
            this.txtPathDevice.BackgroundImage = null;
            this.tlpProjectDirectories.SetColumnSpan(this.txtPathDevice, 4);
            this.txtPathDevice.Font = null;
            this.txtPathDevice.Name = "txtPathDevice";
            // 
            // grpFiles
            // 
            this.grpFiles.AccessibleDescription = null;
            this.grpFiles.AccessibleName = null;
            resources.ApplyResources(this.grpFiles, "grpFiles");
            this.grpFiles.BackgroundImage = null;
            this.grpFiles.Controls.Add(this.grpPrefix);
            this.grpFiles.Font = null;
            this.grpFiles.Name = "grpFiles";
            this.grpFiles.TabStop = false;
            // 
            // grpPrefix
            // 
            this.grpPrefix.AccessibleDescription = null;
            this.grpPrefix.AccessibleName = null;
            resources.ApplyResources(this.grpPrefix, "grpPrefix");
            this.grpPrefix.BackgroundImage = null;
            this.grpPrefix.Controls.Add(this.tlpPrefixes);
            this.grpPrefix.Font = null;
            this.grpPrefix.Name = "grpPrefix";
            this.grpPrefix.TabStop = false;
            // 
            // tlpPrefixes
            // 
            this.tlpPrefixes.AccessibleDescription = null;
            this.tlpPrefixes.AccessibleName = null;
            resources.ApplyResources(this.tlpPrefixes, "tlpPrefixes");
            this.tlpPrefixes.BackgroundImage = null;
            this.tlpPrefixes.Controls.Add(this.txtTrainingsDesciptor, 1, 0);
            this.tlpPrefixes.Controls.Add(this.lblTrainingsDescriptor, 0, 0);
            this.tlpPrefixes.Controls.Add(this.lblTripsDescriptor, 0, 1);
            this.tlpPrefixes.Controls.Add(this.txtTripsDescriptor, 1, 1);
            this.tlpPrefixes.Controls.Add(this.txtTrainersDescriptor, 4, 0);
            this.tlpPrefixes.Controls.Add(this.lblTrainersDescriptor, 3, 0);
            this.tlpPrefixes.Controls.Add(this.lblVehicleDescriptor, 3, 1);
            this.tlpPrefixes.Controls.Add(this.txtVehicleDescriptor, 4, 1);
            this.tlpPrefixes.Controls.Add(this.lblDriversDescriptor, 0, 2);
            this.tlpPrefixes.Controls.Add(this.txtDriversDescriptor, 1, 2);
            this.tlpPrefixes.Controls.Add(this.txtDeviceDesciptor, 4, 2);
            this.tlpPrefixes.Controls.Add(this.lblDeviceDesciptor, 3, 2);
            this.tlpPrefixes.Font = null;
            this.tlpPrefixes.Name = "tlpPrefixes";
            // 
            // txtTrainingsDesciptor
            // 
            this.txtTrainingsDesciptor.AccessibleDescription = null;
            this.txtTrainingsDesciptor.AccessibleName = null;
            resources.ApplyResources(this.txtTrainingsDesciptor, "txtTrainingsDesciptor");
            this.txtTrainingsDesciptor.BackgroundImage = null;
            this.txtTrainingsDesciptor.Font = null;
            this.txtTrainingsDesciptor.Name = "txtTrainingsDesciptor";
            // 
            // lblTrainingsDescriptor
            // 
            this.lblTrainingsDescriptor.AccessibleDescription = null;
            this.lblTrainingsDescriptor.AccessibleName = null;
            resources.ApplyResources(this.lblTrainingsDescriptor, "lblTrainingsDescriptor");
            this.lblTrainingsDescriptor.Font = null;
            this.lblTrainingsDescriptor.Name = "lblTrainingsDescriptor";
            // 
            // lblTripsDescriptor
            // 
            this.lblTripsDescriptor.AccessibleDescription = null;
            this.lblTripsDescriptor.AccessibleName = null;
            resources.ApplyResources(this.lblTripsDescriptor, "lblTripsDescriptor");
            this.lblTripsDescriptor.Font = null;
            this.lblTripsDescriptor.Name = "lblTripsDescriptor";
            // 
            // txtTripsDescriptor
            // 
            this.txtTripsDescriptor.AccessibleDescription = null;
            this.txtTripsDescriptor.AccessibleName = null;
            resources.ApplyResources(this.txtTripsDescriptor, "txtTripsDescriptor");
            this.txtTripsDescriptor.BackgroundImage = null;
            this.txtTripsDescriptor.Font = null;
            this.txtTripsDescriptor.Name = "txtTripsDescriptor";
            // 
            // txtTrainersDescriptor
            // 
            this.txtTrainersDescriptor.AccessibleDescription = null;
            this.txtTrainersDescriptor.AccessibleName = null;
            resources.ApplyResources(this.txtTrainersDescriptor, "txtTrainersDescriptor");
            this.txtTrainersDescriptor.BackgroundImage = null;
            this.txtTrainersDescriptor.Font = null;
            this.txtTrainersDescriptor.Name = "txtTrainersDescriptor";
            // 
            // lblTrainersDescriptor
            // 
            this.lblTrainersDescriptor.AccessibleDescription = null;
            this.lblTrainersDescriptor.AccessibleName = null;
            resources.ApplyResources(this.lblTrainersDescriptor, "lblTrainersDescriptor");
            this.lblTrainersDescriptor.Font = null;
            this.lblTrainersDescriptor.Name = "lblTrainersDescriptor";
            // 
            // lblVehicleDescriptor
            // 
            this.lblVehicleDescriptor.AccessibleDescription = null;
            this.lblVehicleDescriptor.AccessibleName = null;
            resources.ApplyResources(this.lblVehicleDescriptor, "lblVehicleDescriptor");
            this.lblVehicleDescriptor.Font = null;
            this.lblVehicleDescriptor.Name = "lblVehicleDescriptor";
            // 
            // txtVehicleDescriptor
            // 
            this.txtVehicleDescriptor.AccessibleDescription = null;
            this.txtVehicleDescriptor.AccessibleName = null;
            resources.ApplyResources(this.txtVehicleDescriptor, "txtVehicleDescriptor");
            this.txtVehicleDescriptor.BackgroundImage = null;
            this.txtVehicleDescriptor.Font = null;
            this.txtVehicleDescriptor.Name = "txtVehicleDescriptor";
            // 
            // lblDriversDescriptor
            // 
            this.lblDriversDescriptor.AccessibleDescription = null;
            this.lblDriversDescriptor.AccessibleName = null;
            resources.ApplyResources(this.lblDriversDescriptor, "lblDriversDescriptor");
            this.lblDriversDescriptor.Font = null;
            this.lblDriversDescriptor.Name = "lblDriversDescriptor";
            // 
            // txtDriversDescriptor
            // 
            this.txtDriversDescriptor.AccessibleDescription = null;
            this.txtDriversDescriptor.AccessibleName = null;
            resources.ApplyResources(this.txtDriversDescriptor, "txtDriversDescriptor");
            this.txtDriversDescriptor.BackgroundImage = null;
            this.txtDriversDescriptor.Font = null;
            this.txtDriversDescriptor.Name = "txtDriversDescriptor";
            // 
            // txtDeviceDesciptor
            // 
            this.txtDeviceDesciptor.AccessibleDescription = null;
            this.txtDeviceDesciptor.AccessibleName = null;
            resources.ApplyResources(this.txtDeviceDesciptor, "txtDeviceDesciptor");
            this.txtDeviceDesciptor.BackgroundImage = null;
            this.txtDeviceDesciptor.Font = null;
            this.txtDeviceDesciptor.Name = "txtDeviceDesciptor";
            // 
            // lblDeviceDesciptor
            // 
            this.lblDeviceDesciptor.AccessibleDescription = null;
            this.lblDeviceDesciptor.AccessibleName = null;
            resources.ApplyResources(this.lblDeviceDesciptor, "lblDeviceDesciptor");
            this.lblDeviceDesciptor.Font = null;
            this.lblDeviceDesciptor.Name = "lblDeviceDesciptor";
            // 
            // flpButtons
            // 
            this.flpButtons.AccessibleDescription = null;
            this.flpButtons.AccessibleName = null;
            resources.ApplyResources(this.flpButtons, "flpButtons");
            this.flpButtons.BackgroundImage = null;
            this.flpButtons.Controls.Add(this.btnOK);
            this.flpButtons.Controls.Add(this.btnAccept);
            this.flpButtons.Controls.Add(this.btnCancel);
            this.flpButtons.Font = null;
            this.flpButtons.Name = "flpButtons";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += (this.btnOK_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.AccessibleDescription = null;
            this.btnAccept.AccessibleName = null;
            resources.ApplyResources(this.btnAccept, "btnAccept");
            this.btnAccept.BackgroundImage = null;
            this.btnAccept.Font = null;
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += (this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmMorePathOptions
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.flpButtons);
            this.Controls.Add(this.grpFiles);
            this.Controls.Add(this.grpProjectPaths);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMorePathOptions";
            this.ShowInTaskbar = false;
            this.Load += (this.frmMorePathOptions_Load);
            this.grpProjectPaths.ResumeLayout(false);
            this.tlpProjectDirectories.ResumeLayout(false);
            this.tlpProjectDirectories.PerformLayout();
            this.grpFiles.ResumeLayout(false);
            this.grpFiles.PerformLayout();
            this.grpPrefix.ResumeLayout(false);
            this.tlpPrefixes.ResumeLayout(false);
            this.tlpPrefixes.PerformLayout();
            this.flpButtons.ResumeLayout(false);
            this.flpButtons.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
