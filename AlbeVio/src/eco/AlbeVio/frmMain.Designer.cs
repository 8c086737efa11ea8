namespace PribeVo.eco.AlbeVio
{
    public partial class frmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.ssMain = new System.Windows.Forms.StatusStrip();
            this.tsslblSDCard = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspgInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspgFileProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.tsslblDateTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProjectNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProjectOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProjectSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProjectEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProjectPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProjectClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProjectView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecentFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPrinterSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPageSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChipcardManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCurrentSavePath = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiConfigChipcard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReadChipcard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTruncateChipcard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDriver = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDriverNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrainer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrainerNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVehicle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVehicleNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeviceNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDeviceManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrips = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTripsManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCertificatePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProjectsExplorer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiReplay = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResult = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiToolStrips = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFileToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewPlugIns = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStatusBar = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPlugIns = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiInfoSystem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiWindowArrangement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiArrangeWindowCascade = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiArrangeWindowTileHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiArrangeWindowTileVertikal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiArrangeWindowIcon = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiArrangementLineUp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiChipcard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRead = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiAutoRead = new System.Windows.Forms.ToolStripMenuItem();
            this.imlMain = new System.Windows.Forms.ImageList(this.components);
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tsMainExplorer = new System.Windows.Forms.ToolStrip();
            this.tsbtnNewProject = new System.Windows.Forms.ToolStripButton();
            this.tsbOpenFile = new System.Windows.Forms.ToolStripButton();
            this.tsbtnOpenProject = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSaveProject = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPrint = new System.Windows.Forms.ToolStripButton();
            this.tsbPrintCertificates = new System.Windows.Forms.ToolStripButton();
            this.tsbtnEditProject = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnProjectView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnProjectsExplorer = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTrips = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDiagram = new System.Windows.Forms.ToolStripButton();
            this.tsbtnReplay = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnReadChipCard = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPersonal = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnOptions = new System.Windows.Forms.ToolStripButton();
            this.tsPanel = new System.Windows.Forms.ToolStripPanel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tssSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.timerScan = new System.Windows.Forms.Timer(this.components);
            this.timerClock = new System.Windows.Forms.Timer(this.components);
            this.psDialog = new System.Windows.Forms.PageSetupDialog();
            this.fbDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.tsbExplorerView = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiBigSymbols = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSmallIcons = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiViewDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.ssMain.SuspendLayout();
            this.mnuMain.SuspendLayout();
            this.tsMainExplorer.SuspendLayout();
            this.tsPanel.SuspendLayout();
            this.SuspendLayout();
            ssMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsslblSDCard,
                tspgInfo,
                tspgFileProgress,
                tsslblDateTime});
            resources.ApplyResources(ssMain, "ssMain");
            ssMain.Name = "ssMain";
            tsslblSDCard.Image = global::PribeVo.Properties.Resources.ico_scarddlg00021;
            resources.ApplyResources(tsslblSDCard, "tsslblSDCard");
            tsslblSDCard.Name = "tsslblSDCard";
            tsslblSDCard.Spring = true;
            tspgInfo.Name = "tspgInfo";
            resources.ApplyResources(tspgInfo, "tspgInfo");
            tspgFileProgress.ForeColor = System.Drawing.Color.Lime;
            tspgFileProgress.Name = "tspgFileProgress";
            tspgFileProgress.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
            resources.ApplyResources(tspgFileProgress, "tspgFileProgress");
            tspgFileProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            tspgFileProgress.Value = 50;
            tsslblDateTime.Name = "tsslblDateTime";
            resources.ApplyResources(tsslblDateTime, "tsslblDateTime");
            mnuMain.AllowItemReorder = true;
            mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiFile,
                tsmiManagement,
                tsmiView,
                tsmiOptions,
                tsmiInfo,
                tsmiWindowArrangement});
            resources.ApplyResources(mnuMain, "mnuMain");
            mnuMain.MdiWindowListItem = tsmiWindowArrangement;
            mnuMain.Name = "mnuMain";
            tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiOpen,
                tsmiProject,
                tsmiRecentFiles,
                tsmiPrint,
                tsmiPrintPreview,
                tsmiPrinterSettings,
                tsmiPageSetup,
                tsmiSep1,
                tsmiQuit});
            tsmiFile.Name = "tsmiFile";
            resources.ApplyResources(tsmiFile, "tsmiFile");
            resources.ApplyResources(tsmiOpen, "tsmiOpen");
            tsmiOpen.Name = "tsmiOpen";
            tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            tsmiProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiProjectNew,
                tsmiProjectOpen,
                tsmiProjectSave,
                tsmiProjectEdit,
                tsmiProjectPrint,
                tsmiProjectClose,
                tsmiProjectView});
            tsmiProject.Image = global::PribeVo.Properties.Resources.folder_grey;
            tsmiProject.Name = "tsmiProject";
            resources.ApplyResources(tsmiProject, "tsmiProject");
            tsmiProjectNew.Image = global::PribeVo.Properties.Resources.filenew;
            tsmiProjectNew.Name = "tsmiProjectNew";
            resources.ApplyResources(tsmiProjectNew, "tsmiProjectNew");
            tsmiProjectNew.Click += new System.EventHandler(this.tsmiProjectNew_Click);
            tsmiProjectOpen.Image = global::PribeVo.Properties.Resources.folder_grey_open;
            tsmiProjectOpen.Name = "tsmiProjectOpen";
            resources.ApplyResources(tsmiProjectOpen, "tsmiProjectOpen");
            tsmiProjectOpen.Click += new System.EventHandler(this.tsmiProjectOpen_Click);
            tsmiProjectSave.Image = global::PribeVo.Properties.Resources.filesave;
            tsmiProjectSave.Name = "tsmiProjectSave";
            resources.ApplyResources(tsmiProjectSave, "tsmiProjectSave");
            tsmiProjectSave.Click += new System.EventHandler(this.tsmiProjectSave_Click);
            tsmiProjectEdit.Image = global::PribeVo.Properties.Resources.edit;
            tsmiProjectEdit.Name = "tsmiProjectEdit";
            resources.ApplyResources(tsmiProjectEdit, "tsmiProjectEdit");
            tsmiProjectEdit.Click += new System.EventHandler(this.tsmiProjectEdit_Click);
            tsmiProjectPrint.Image = global::PribeVo.Properties.Resources.fileprint;
            tsmiProjectPrint.Name = "tsmiProjectPrint";
            resources.ApplyResources(tsmiProjectPrint, "tsmiProjectPrint");
            tsmiProjectPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            tsmiProjectClose.Image = global::PribeVo.Properties.Resources.editdelete;
            tsmiProjectClose.Name = "tsmiProjectClose";
            resources.ApplyResources(tsmiProjectClose, "tsmiProjectClose");
            tsmiProjectClose.Click += new System.EventHandler(this.tsmiProjectClose_Click);
            tsmiProjectView.Image = global::PribeVo.Properties.Resources.folder_grey;
            tsmiProjectView.Name = "tsmiProjectView";
            resources.ApplyResources(tsmiProjectView, "tsmiProjectView");
            tsmiProjectView.Click += new System.EventHandler(this.tsmiProjectView_Click);
            tsmiRecentFiles.Image = global::PribeVo.Properties.Resources.recent;
            tsmiRecentFiles.Name = "tsmiRecentFiles";
            resources.ApplyResources(tsmiRecentFiles, "tsmiRecentFiles");
            tsmiPrint.Image = global::PribeVo.Properties.Resources.fileprint;
            tsmiPrint.Name = "tsmiPrint";
            resources.ApplyResources(tsmiPrint, "tsmiPrint");
            tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            tsmiPrintPreview.Image = global::PribeVo.Properties.Resources.postcript;
            tsmiPrintPreview.Name = "tsmiPrintPreview";
            resources.ApplyResources(tsmiPrintPreview, "tsmiPrintPreview");
            tsmiPrintPreview.Click += new System.EventHandler(this.tsmiPrintPreview_Click);
            tsmiPrinterSettings.Image = global::PribeVo.Properties.Resources.filequickprint;
            tsmiPrinterSettings.Name = "tsmiPrinterSettings";
            resources.ApplyResources(tsmiPrinterSettings, "tsmiPrinterSettings");
            tsmiPrinterSettings.Click += new System.EventHandler(this.tsmiPrinterSettings_Click);
            tsmiPageSetup.Image = global::PribeVo.Properties.Resources.binary;
            tsmiPageSetup.Name = "tsmiPageSetup";
            resources.ApplyResources(tsmiPageSetup, "tsmiPageSetup");
            tsmiPageSetup.Click += new System.EventHandler(this.tsmiPageSetup_Click);
            tsmiSep1.Name = "tsmiSep1";
            resources.ApplyResources(tsmiSep1, "tsmiSep1");
            resources.ApplyResources(tsmiQuit, "tsmiQuit");
            tsmiQuit.Name = "tsmiQuit";
            tsmiQuit.Click += new System.EventHandler(this.tsmiQuit_Click);
            tsmiManagement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiChipcardManagement,
                tsmiDriver,
                tsmiTrainer,
                tsmiVehicle,
                tsmiDevice,
                tsmiTrips});
            tsmiManagement.Name = "tsmiManagement";
            resources.ApplyResources(tsmiManagement, "tsmiManagement");
            tsmiChipcardManagement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiCurrentSavePath,
                tsmiConfigChipcard,
                tsmiReadChipcard,
                tsmiTruncateChipcard});
            tsmiChipcardManagement.Image = global::PribeVo.Properties.Resources.ico_scarddlg00041;
            tsmiChipcardManagement.Name = "tsmiChipcardManagement";
            resources.ApplyResources(tsmiChipcardManagement, "tsmiChipcardManagement");
            tsmiCurrentSavePath.Image = global::PribeVo.Properties.Resources.ico_scarddlg00031;
            tsmiCurrentSavePath.Name = "tsmiCurrentSavePath";
            resources.ApplyResources(tsmiCurrentSavePath, "tsmiCurrentSavePath");
            tsmiConfigChipcard.Image = global::PribeVo.Properties.Resources.identity_2_16;
            tsmiConfigChipcard.Name = "tsmiConfigChipcard";
            resources.ApplyResources(tsmiConfigChipcard, "tsmiConfigChipcard");
            tsmiConfigChipcard.Click += new System.EventHandler(this.tsmiConfigChipcard_Click);
            tsmiReadChipcard.Image = global::PribeVo.Properties.Resources.folder;
            tsmiReadChipcard.Name = "tsmiReadChipcard";
            resources.ApplyResources(tsmiReadChipcard, "tsmiReadChipcard");
            tsmiReadChipcard.Click += new System.EventHandler(this.tsmiReadChipcard_Click);
            tsmiTruncateChipcard.Image = global::PribeVo.Properties.Resources.editdelete;
            tsmiTruncateChipcard.Name = "tsmiTruncateChipcard";
            resources.ApplyResources(tsmiTruncateChipcard, "tsmiTruncateChipcard");
            tsmiTruncateChipcard.Click += new System.EventHandler(this.tsmiTruncateChipcard_Click);
            tsmiDriver.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiDriverNew});
            tsmiDriver.Image = global::PribeVo.Properties.Resources.identity_Green16;
            tsmiDriver.Name = "tsmiDriver";
            resources.ApplyResources(tsmiDriver, "tsmiDriver");
            resources.ApplyResources(tsmiDriverNew, "tsmiDriverNew");
            tsmiDriverNew.Name = "tsmiDriverNew";
            tsmiDriverNew.Click += new System.EventHandler(this.tsmiDriverNew_Click);
            tsmiTrainer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiTrainerNew});
            tsmiTrainer.Image = global::PribeVo.Properties.Resources.identity1;
            tsmiTrainer.Name = "tsmiTrainer";
            resources.ApplyResources(tsmiTrainer, "tsmiTrainer");
            tsmiTrainerNew.Image = global::PribeVo.Properties.Resources.filenew;
            tsmiTrainerNew.Name = "tsmiTrainerNew";
            resources.ApplyResources(tsmiTrainerNew, "tsmiTrainerNew");
            tsmiTrainerNew.Click += new System.EventHandler(this.tsmiTrainerNew_Click);
            tsmiVehicle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiVehicleNew});
            resources.ApplyResources(tsmiVehicle, "tsmiVehicle");
            tsmiVehicle.Name = "tsmiVehicle";
            resources.ApplyResources(tsmiVehicleNew, "tsmiVehicleNew");
            tsmiVehicleNew.Name = "tsmiVehicleNew";
            tsmiVehicleNew.Click += new System.EventHandler(this.tsmiVehicleNew_Click);
            tsmiDevice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiDeviceNew,
                tsmiDeviceManagement});
            tsmiDevice.Image = global::PribeVo.Properties.Resources.eco_16;
            tsmiDevice.Name = "tsmiDevice";
            resources.ApplyResources(tsmiDevice, "tsmiDevice");
            tsmiDeviceNew.Image = global::PribeVo.Properties.Resources.filenew;
            tsmiDeviceNew.Name = "tsmiDeviceNew";
            resources.ApplyResources(tsmiDeviceNew, "tsmiDeviceNew");
            tsmiDeviceManagement.Image = global::PribeVo.Properties.Resources.edit;
            tsmiDeviceManagement.Name = "tsmiDeviceManagement";
            resources.ApplyResources(tsmiDeviceManagement, "tsmiDeviceManagement");
            tsmiTrips.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiTripsManagement,
                tsmiCertificatePrint});
            resources.ApplyResources(tsmiTrips, "tsmiTrips");
            tsmiTrips.Image = global::PribeVo.Properties.Resources.binary;
            tsmiTrips.Name = "tsmiTrips";
            tsmiTripsManagement.Image = global::PribeVo.Properties.Resources.edit;
            tsmiTripsManagement.Name = "tsmiTripsManagement";
            resources.ApplyResources(tsmiTripsManagement, "tsmiTripsManagement");
            tsmiTripsManagement.Click += new System.EventHandler(this.tsmiTripsManagement_Click);
            tsmiCertificatePrint.Image = global::PribeVo.Properties.Resources.filequickprint;
            tsmiCertificatePrint.Name = "tsmiCertificatePrint";
            resources.ApplyResources(tsmiCertificatePrint, "tsmiCertificatePrint");
            tsmiCertificatePrint.Click += new System.EventHandler(this.tsmiCertificatePrint_Click);
            tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiProjectsExplorer,
                tsmiDiagram,
                tsmiReplay,
                tsmiResult,
                tsmiSep2,
                tsmiToolStrips,
                tsmiStatusBar});
            tsmiView.Name = "tsmiView";
            resources.ApplyResources(tsmiView, "tsmiView");
            resources.ApplyResources(tsmiProjectsExplorer, "tsmiProjectsExplorer");
            tsmiProjectsExplorer.Name = "tsmiProjectsExplorer";
            tsmiProjectsExplorer.Click += new System.EventHandler(this.tsbtnProjectsExplorer_Click);
            tsmiDiagram.Image = global::PribeVo.Properties.Resources.curves;
            tsmiDiagram.Name = "tsmiDiagram";
            resources.ApplyResources(tsmiDiagram, "tsmiDiagram");
            tsmiDiagram.Click += new System.EventHandler(this.tsmiDiagram_Click);
            resources.ApplyResources(tsmiReplay, "tsmiReplay");
            tsmiReplay.Name = "tsmiReplay";
            tsmiReplay.Click += new System.EventHandler(this.tsmiReplay_Click);
            resources.ApplyResources(tsmiResult, "tsmiResult");
            tsmiResult.Name = "tsmiResult";
            tsmiResult.Click += new System.EventHandler(this.tsmiResult_Click);
            tsmiSep2.Name = "tsmiSep2";
            resources.ApplyResources(tsmiSep2, "tsmiSep2");
            tsmiToolStrips.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiFileToolbar,
                tsmiViewPlugIns});
            tsmiToolStrips.Name = "tsmiToolStrips";
            resources.ApplyResources(tsmiToolStrips, "tsmiToolStrips");
            tsmiFileToolbar.Checked = true;
            tsmiFileToolbar.CheckOnClick = true;
            tsmiFileToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmiFileToolbar.Name = "tsmiFileToolbar";
            resources.ApplyResources(tsmiFileToolbar, "tsmiFileToolbar");
            tsmiFileToolbar.Click += new System.EventHandler(this.tsmiFileToolbar_Click);
            tsmiViewPlugIns.Checked = true;
            tsmiViewPlugIns.CheckOnClick = true;
            tsmiViewPlugIns.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmiViewPlugIns.Name = "tsmiViewPlugIns";
            resources.ApplyResources(tsmiViewPlugIns, "tsmiViewPlugIns");
            tsmiStatusBar.Checked = true;
            tsmiStatusBar.CheckOnClick = true;
            tsmiStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmiStatusBar.Name = "tsmiStatusBar";
            resources.ApplyResources(tsmiStatusBar, "tsmiStatusBar");
            tsmiStatusBar.CheckedChanged += new System.EventHandler(this.tsmiStatusBar_CheckedChanged);
            tsmiOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiSettings,
                tsmiPlugIns,
                tsmiUpdate});
            tsmiOptions.Name = "tsmiOptions";
            resources.ApplyResources(tsmiOptions, "tsmiOptions");
            resources.ApplyResources(tsmiSettings, "tsmiSettings");
            tsmiSettings.Name = "tsmiSettings";
            tsmiSettings.Click += new System.EventHandler(this.tsmiSettings_Click);
            resources.ApplyResources(tsmiPlugIns, "tsmiPlugIns");
            tsmiPlugIns.Name = "tsmiPlugIns";
            tsmiUpdate.Image = global::PribeVo.Properties.Resources.knewstuff;
            tsmiUpdate.Name = "tsmiUpdate";
            resources.ApplyResources(tsmiUpdate, "tsmiUpdate");
            tsmiUpdate.Click += new System.EventHandler(this.tsmiUpdate_Click);
            tsmiInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiProgram,
                tsmiInfoSystem});
            tsmiInfo.Name = "tsmiInfo";
            resources.ApplyResources(tsmiInfo, "tsmiInfo");
            tsmiProgram.Image = global::PribeVo.Properties.Resources.AlbeVio_Symbol16;
            tsmiProgram.Name = "tsmiProgram";
            resources.ApplyResources(tsmiProgram, "tsmiProgram");
            tsmiProgram.Click += new System.EventHandler(this.tsmiProgram_Click);
            tsmiInfoSystem.Image = global::PribeVo.Properties.Resources.server;
            tsmiInfoSystem.Name = "tsmiInfoSystem";
            resources.ApplyResources(tsmiInfoSystem, "tsmiInfoSystem");
            tsmiInfoSystem.Click += new System.EventHandler(this.tsmoInfoSystem_Click);
            tsmiWindowArrangement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiArrangeWindowCascade,
                tsmiArrangeWindowTileHorizontal,
                tsmiArrangeWindowTileVertikal,
                tsmiArrangeWindowIcon,
                toolStripSeparator6,
                tsmiArrangementLineUp,
                toolStripSeparator8});
            tsmiWindowArrangement.Name = "tsmiWindowArrangement";
            resources.ApplyResources(tsmiWindowArrangement, "tsmiWindowArrangement");
            tsmiArrangeWindowCascade.Name = "tsmiArrangeWindowCascade";
            resources.ApplyResources(tsmiArrangeWindowCascade, "tsmiArrangeWindowCascade");
            tsmiArrangeWindowCascade.Click += new System.EventHandler(this.tsmiArrangeWindows_Click);
            tsmiArrangeWindowTileHorizontal.Name = "tsmiArrangeWindowTileHorizontal";
            resources.ApplyResources(tsmiArrangeWindowTileHorizontal, "tsmiArrangeWindowTileHorizontal");
            tsmiArrangeWindowTileHorizontal.Click += new System.EventHandler(this.tsmiArrangeWindows_Click);
            tsmiArrangeWindowTileVertikal.Name = "tsmiArrangeWindowTileVertikal";
            resources.ApplyResources(tsmiArrangeWindowTileVertikal, "tsmiArrangeWindowTileVertikal");
            tsmiArrangeWindowTileVertikal.Click += new System.EventHandler(this.tsmiArrangeWindows_Click);
            tsmiArrangeWindowIcon.Name = "tsmiArrangeWindowIcon";
            resources.ApplyResources(tsmiArrangeWindowIcon, "tsmiArrangeWindowIcon");
            tsmiArrangeWindowIcon.Click += new System.EventHandler(this.tsmiArrangeWindows_Click);
            toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
            tsmiArrangementLineUp.Name = "tsmiArrangementLineUp";
            resources.ApplyResources(tsmiArrangementLineUp, "tsmiArrangementLineUp");
            tsmiArrangementLineUp.Click += new System.EventHandler(this.tsmiArrangementLineUp_Click);
            toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(toolStripSeparator8, "toolStripSeparator8");
            tsmiChipcard.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiRead,
                toolStripSeparator3,
                tsmiAutoRead});
            tsmiChipcard.Name = "tsmiChipcard";
            resources.ApplyResources(tsmiChipcard, "tsmiChipcard");
            tsmiRead.Name = "tsmiRead";
            resources.ApplyResources(tsmiRead, "tsmiRead");
            toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            tsmiAutoRead.Checked = true;
            tsmiAutoRead.CheckOnClick = true;
            tsmiAutoRead.CheckState = System.Windows.Forms.CheckState.Checked;
            tsmiAutoRead.Name = "tsmiAutoRead";
            resources.ApplyResources(tsmiAutoRead, "tsmiAutoRead");
            imlMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlMain.ImageStream")));
            imlMain.TransparentColor = System.Drawing.Color.Transparent;
            imlMain.Images.SetKeyName(0, "tabbed.png");
            imlMain.Images.SetKeyName(1, "arrangePaged.png");
            imlMain.Images.SetKeyName(2, "arrangeWindows.png");
            imlMain.Images.SetKeyName(3, "arrangeFree.png");
            imlMain.Images.SetKeyName(4, "ico_scarddlg0005.bmp");
            imlMain.Images.SetKeyName(5, "ico_scarddlg0002.bmp");
            imlMain.Images.SetKeyName(6, "ico_scarddlg0003.bmp");
            imlMain.Images.SetKeyName(7, "ico_scarddlg0004.bmp");
            imlMain.Images.SetKeyName(8, "ico_scarddlg0001.bmp");
            imlMain.Images.SetKeyName(9, "folder.bmp");
            imlMain.Images.SetKeyName(10, "ico_scarddlgStop.png");
            imlMain.Images.SetKeyName(11, "ico_scarddlgTrips.png");
            imlMain.Images.SetKeyName(12, "ico_scarddlgDataTrips.png");
            resources.ApplyResources(tsMainExplorer, "tsMainExplorer");
            tsMainExplorer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsbtnNewProject,
                tsbOpenFile,
                tsbtnOpenProject,
                tsbtnSaveProject,
                tsbtnPrint,
                tsbPrintCertificates,
                tsbtnEditProject,
                toolStripSeparator2,
                tsbtnProjectView,
                toolStripSeparator7,
                tsbtnProjectsExplorer,
                tsbtnTrips,
                tsbtnDiagram,
                tsbtnReplay,
                toolStripSeparator4,
                tsbtnReadChipCard,
                tsbtnPersonal,
                toolStripSeparator5,
                tsbtnOptions});
            tsMainExplorer.Name = "tsMainExplorer";
            tsbtnNewProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnNewProject.Image = global::PribeVo.Properties.Resources.filenew;
            resources.ApplyResources(tsbtnNewProject, "tsbtnNewProject");
            tsbtnNewProject.Name = "tsbtnNewProject";
            tsbtnNewProject.Click += new System.EventHandler(this.tsmiProjectNew_Click);
            tsbOpenFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbOpenFile.Image = global::PribeVo.Properties.Resources.fileopen;
            resources.ApplyResources(tsbOpenFile, "tsbOpenFile");
            tsbOpenFile.Name = "tsbOpenFile";
            tsbOpenFile.Click += new System.EventHandler(this.tsmiOpen_Click);
            tsbtnOpenProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnOpenProject.Image = global::PribeVo.Properties.Resources.folder_grey_open;
            resources.ApplyResources(tsbtnOpenProject, "tsbtnOpenProject");
            tsbtnOpenProject.Name = "tsbtnOpenProject";
            tsbtnOpenProject.Click += new System.EventHandler(this.tsmiProjectOpen_Click);
            tsbtnSaveProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnSaveProject.Image = global::PribeVo.Properties.Resources.filesave;
            resources.ApplyResources(tsbtnSaveProject, "tsbtnSaveProject");
            tsbtnSaveProject.Name = "tsbtnSaveProject";
            tsbtnSaveProject.Click += new System.EventHandler(this.tsmiProjectSave_Click);
            tsbtnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnPrint.Image = global::PribeVo.Properties.Resources.fileprint;
            resources.ApplyResources(tsbtnPrint, "tsbtnPrint");
            tsbtnPrint.Name = "tsbtnPrint";
            tsbtnPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            tsbPrintCertificates.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbPrintCertificates.Image = global::PribeVo.Properties.Resources.filequickprint;
            resources.ApplyResources(tsbPrintCertificates, "tsbPrintCertificates");
            tsbPrintCertificates.Name = "tsbPrintCertificates";
            tsbPrintCertificates.Click += new System.EventHandler(this.tsbPrintCertificates_Click);
            tsbtnEditProject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnEditProject.Image = global::PribeVo.Properties.Resources.edit;
            resources.ApplyResources(tsbtnEditProject, "tsbtnEditProject");
            tsbtnEditProject.Name = "tsbtnEditProject";
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            tsbtnProjectView.CheckOnClick = true;
            tsbtnProjectView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnProjectView.Image = global::PribeVo.Properties.Resources.folder_grey;
            resources.ApplyResources(tsbtnProjectView, "tsbtnProjectView");
            tsbtnProjectView.Name = "tsbtnProjectView";
            tsbtnProjectView.Click += new System.EventHandler(this.tsmiProjectView_Click);
            toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(toolStripSeparator7, "toolStripSeparator7");
            tsbtnProjectsExplorer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnProjectsExplorer.Image = global::PribeVo.Properties.Resources.kfm;
            resources.ApplyResources(tsbtnProjectsExplorer, "tsbtnProjectsExplorer");
            tsbtnProjectsExplorer.Name = "tsbtnProjectsExplorer";
            tsbtnProjectsExplorer.Click += new System.EventHandler(this.tsbtnProjectsExplorer_Click);
            tsbtnTrips.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnTrips.Image = global::PribeVo.Properties.Resources.binary;
            resources.ApplyResources(tsbtnTrips, "tsbtnTrips");
            tsbtnTrips.Name = "tsbtnTrips";
            tsbtnTrips.Click += new System.EventHandler(this.tsmiResult_Click);
            tsbtnDiagram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnDiagram.Image = global::PribeVo.Properties.Resources.curves;
            resources.ApplyResources(tsbtnDiagram, "tsbtnDiagram");
            tsbtnDiagram.Name = "tsbtnDiagram";
            tsbtnDiagram.Click += new System.EventHandler(this.tsmiDiagram_Click);
            tsbtnReplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnReplay.Image = global::PribeVo.Properties.Resources.mplayer;
            resources.ApplyResources(tsbtnReplay, "tsbtnReplay");
            tsbtnReplay.Name = "tsbtnReplay";
            tsbtnReplay.Click += new System.EventHandler(this.tsmiReplay_Click);
            toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
            tsbtnReadChipCard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnReadChipCard.Image = global::PribeVo.Properties.Resources.ico_scarddlg00041;
            resources.ApplyResources(tsbtnReadChipCard, "tsbtnReadChipCard");
            tsbtnReadChipCard.Name = "tsbtnReadChipCard";
            tsbtnReadChipCard.Click += new System.EventHandler(this.tsmiReadChipcard_Click);
            tsbtnPersonal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnPersonal.Image = global::PribeVo.Properties.Resources.identity_2_16;
            resources.ApplyResources(tsbtnPersonal, "tsbtnPersonal");
            tsbtnPersonal.Name = "tsbtnPersonal";
            tsbtnPersonal.Click += new System.EventHandler(this.tsmiConfigChipcard_Click);
            toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
            tsbtnOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbtnOptions.Image = global::PribeVo.Properties.Resources.kgpg_edit;
            resources.ApplyResources(tsbtnOptions, "tsbtnOptions");
            tsbtnOptions.Name = "tsbtnOptions";
            tsbtnOptions.Click += new System.EventHandler(this.tsmiSettings_Click);
            tsPanel.Controls.Add(this.tsMainExplorer);
            resources.ApplyResources(tsPanel, "tsPanel");
            tsPanel.Name = "tsPanel";
            tsPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            tsPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            tssSep1.Name = "tssSep1";
            resources.ApplyResources(tssSep1, "tssSep1");
            timerScan.Interval = 1000;
            timerScan.Tick += new System.EventHandler(this.timerScan_Tick);
            timerClock.Enabled = true;
            timerClock.Interval = 3000;
            timerClock.Tick += new System.EventHandler(this.timerClock_Tick);
            psDialog.EnableMetric = true;
            resources.ApplyResources(fbDialog, "fbDialog");
            fbDialog.RootFolder = System.Environment.SpecialFolder.ApplicationData;
            tsbExplorerView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tsbExplorerView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                tsmiBigSymbols,
                tsmiSmallIcons,
                tsmiViewList,
                tsmiViewDetails});
            resources.ApplyResources(tsbExplorerView, "tsbExplorerView");
            tsbExplorerView.Name = "tsbExplorerView";
            resources.ApplyResources(tsmiBigSymbols, "tsmiBigSymbols");
            tsmiBigSymbols.Name = "tsmiBigSymbols";
            resources.ApplyResources(tsmiSmallIcons, "tsmiSmallIcons");
            tsmiSmallIcons.Name = "tsmiSmallIcons";
            resources.ApplyResources(tsmiViewList, "tsmiViewList");
            tsmiViewList.Name = "tsmiViewList";
            resources.ApplyResources(tsmiViewDetails, "tsmiViewDetails");
            tsmiViewDetails.Name = "tsmiViewDetails";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tsPanel);
            this.Controls.Add(this.ssMain);
            this.Controls.Add(this.mnuMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuMain;
            this.Name = "frmMain";
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.Deactivate += new System.EventHandler(this.frmMain_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ClientSizeChanged += new System.EventHandler(this.frmMain_ClientSizeChanged);
            this.DragLeave += new System.EventHandler(this.frmMain_DragLeave);
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.tsMainExplorer.ResumeLayout(false);
            this.tsMainExplorer.PerformLayout();
            this.tsPanel.ResumeLayout(false);
            this.tsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
