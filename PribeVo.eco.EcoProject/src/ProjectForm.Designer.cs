namespace PribeVo.eco.EcoProject {
	partial class ProjectForm {
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectForm));
			this.imgListTreeView = new System.Windows.Forms.ImageList(this.components);
			this.pnlContent = new System.Windows.Forms.Panel();
			this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAcceptUserControl = new System.Windows.Forms.Button();
			this.ssProjectForm = new System.Windows.Forms.StatusStrip();
			this.ssLabel = new System.Windows.Forms.ToolStripStatusLabel();
			this.tspgProgress = new System.Windows.Forms.ToolStripProgressBar();
			this.tvcmMain = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tvcmFirstTrip = new System.Windows.Forms.ToolStripMenuItem();
			this.tvcmSecondTrip = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.cmiAddDriver = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiAddTrainer = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiAddVehicle = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.cmiSaveDriverIDN = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.cmiShowGraph = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiShowCertificate = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiShowReplay = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.cmiExport = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiExportDAT = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiExportCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiExportCSVComplete = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiExportCSVResult = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiExportExcelCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiExportCSVExcelComplete = new System.Windows.Forms.ToolStripMenuItem();
			this.cmiExportCSVExcelResult = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.cmiDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiPrintContext = new System.Windows.Forms.ToolStripMenuItem();
			this.tsProjectForm = new System.Windows.Forms.ToolStrip();
			this.tsbHideVehicles = new System.Windows.Forms.ToolStripButton();
			this.tsbHideTrainer = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbAddDriver = new System.Windows.Forms.ToolStripButton();
			this.tsbDriverGroup = new System.Windows.Forms.ToolStripButton();
			this.tsbAddTrainer = new System.Windows.Forms.ToolStripButton();
			this.tsbAddVehicle = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.tscbSearchBox = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbSetFirstTrip = new System.Windows.Forms.ToolStripButton();
			this.tsbSetSecondTrip = new System.Windows.Forms.ToolStripButton();
			this.tsbDelete = new System.Windows.Forms.ToolStripButton();
			this.tsbExport = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsmiTextCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExportCSVComplete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExportCSVResult = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExcelCSV = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExportCSVExcelComplete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExportCSVExcelResult = new System.Windows.Forms.ToolStripMenuItem();
			this.tsbSaveConfig = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbCollapseAll = new System.Windows.Forms.ToolStripButton();
			this.tsbExpandAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbShowInfoContent = new System.Windows.Forms.ToolStripButton();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.splitProjectForm = new System.Windows.Forms.Splitter();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.tvProjectBrowser = new ProjectTreeView();
			this.flpButtons.SuspendLayout();
			this.ssProjectForm.SuspendLayout();
			this.tvcmMain.SuspendLayout();
			this.tsProjectForm.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// imgListTreeView
			// 
			this.imgListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListTreeView.ImageStream")));
			this.imgListTreeView.TransparentColor = System.Drawing.Color.Transparent;
			this.imgListTreeView.Images.SetKeyName(0, "");
			this.imgListTreeView.Images.SetKeyName(1, "");
			this.imgListTreeView.Images.SetKeyName(2, "");
			this.imgListTreeView.Images.SetKeyName(3, "");
			this.imgListTreeView.Images.SetKeyName(4, "");
			this.imgListTreeView.Images.SetKeyName(5, "");
			this.imgListTreeView.Images.SetKeyName(6, "");
			this.imgListTreeView.Images.SetKeyName(7, "");
			this.imgListTreeView.Images.SetKeyName(8, "");
			this.imgListTreeView.Images.SetKeyName(9, "");
			this.imgListTreeView.Images.SetKeyName(10, "");
			this.imgListTreeView.Images.SetKeyName(11, "");
			this.imgListTreeView.Images.SetKeyName(12, "");
			this.imgListTreeView.Images.SetKeyName(13, "streetP.png");
			this.imgListTreeView.Images.SetKeyName(14, "street_P1.png");
			this.imgListTreeView.Images.SetKeyName(15, "street_P2.png");
			// 
			// pnlContent
			// 
			resources.ApplyResources(this.pnlContent, "pnlContent");
			this.pnlContent.BackColor = System.Drawing.SystemColors.Control;
			this.pnlContent.Name = "pnlContent";
			// 
			// flpButtons
			// 
			this.flpButtons.BackColor = System.Drawing.SystemColors.Control;
			this.flpButtons.Controls.Add(this.btnAcceptUserControl);
			resources.ApplyResources(this.flpButtons, "flpButtons");
			this.flpButtons.Name = "flpButtons";
			// 
			// btnAcceptUserControl
			// 
			resources.ApplyResources(this.btnAcceptUserControl, "btnAcceptUserControl");
			this.btnAcceptUserControl.Name = "btnAcceptUserControl";
			this.btnAcceptUserControl.UseVisualStyleBackColor = true;
			this.btnAcceptUserControl.Click += new System.EventHandler(this.acceptButton_Click);
			// 
			// ssProjectForm
			// 
			this.ssProjectForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.ssLabel,
			this.tspgProgress});
			resources.ApplyResources(this.ssProjectForm, "ssProjectForm");
			this.ssProjectForm.Name = "ssProjectForm";
			// 
			// ssLabel
			// 
			this.ssLabel.Name = "ssLabel";
			resources.ApplyResources(this.ssLabel, "ssLabel");
			// 
			// tspgProgress
			// 
			this.tspgProgress.Name = "tspgProgress";
			resources.ApplyResources(this.tspgProgress, "tspgProgress");
			// 
			// tvcmMain
			// 
			this.tvcmMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tvcmFirstTrip,
			this.tvcmSecondTrip,
			this.toolStripSeparator2,
			this.cmiAddDriver,
			this.cmiAddTrainer,
			this.cmiAddVehicle,
			this.toolStripSeparator3,
			this.cmiSaveDriverIDN,
			this.toolStripSeparator4,
			this.cmiShowGraph,
			this.cmiShowCertificate,
			this.cmiShowReplay,
			this.toolStripSeparator5,
			this.cmiExport,
			this.toolStripSeparator6,
			this.cmiDelete,
			this.tsmiPrintContext});
			this.tvcmMain.Name = "tvcmMain";
			resources.ApplyResources(this.tvcmMain, "tvcmMain");
			// 
			// tvcmFirstTrip
			// 
			this.tvcmFirstTrip.Image = Properties.Resources.street_1;
			this.tvcmFirstTrip.Name = "tvcmFirstTrip";
			resources.ApplyResources(this.tvcmFirstTrip, "tvcmFirstTrip");
			this.tvcmFirstTrip.Click += new System.EventHandler(this.setTripIndex_Click);
			// 
			// tvcmSecondTrip
			// 
			this.tvcmSecondTrip.Image = Properties.Resources.street_2;
			this.tvcmSecondTrip.Name = "tvcmSecondTrip";
			resources.ApplyResources(this.tvcmSecondTrip, "tvcmSecondTrip");
			this.tvcmSecondTrip.Click += new System.EventHandler(this.setTripIndex_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// cmiAddDriver
			// 
			this.cmiAddDriver.Image = Properties.Resources.identity_Green16;
			this.cmiAddDriver.Name = "cmiAddDriver";
			resources.ApplyResources(this.cmiAddDriver, "cmiAddDriver");
			this.cmiAddDriver.Click += new System.EventHandler(this.tsbAddDriver_Click);
			// 
			// cmiAddTrainer
			// 
			resources.ApplyResources(this.cmiAddTrainer, "cmiAddTrainer");
			this.cmiAddTrainer.Image = Properties.Resources.identity;
			this.cmiAddTrainer.Name = "cmiAddTrainer";
			this.cmiAddTrainer.Click += new System.EventHandler(this.tsbAddTrainer_Click);
			// 
			// cmiAddVehicle
			// 
			this.cmiAddVehicle.Image = Properties.Resources.car;
			this.cmiAddVehicle.Name = "cmiAddVehicle";
			resources.ApplyResources(this.cmiAddVehicle, "cmiAddVehicle");
			this.cmiAddVehicle.Click += new System.EventHandler(this.tsbAddVehicle_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// cmiSaveDriverIDN
			// 
			this.cmiSaveDriverIDN.Image = Properties.Resources.filesave;
			this.cmiSaveDriverIDN.Name = "cmiSaveDriverIDN";
			resources.ApplyResources(this.cmiSaveDriverIDN, "cmiSaveDriverIDN");
			this.cmiSaveDriverIDN.Click += new System.EventHandler(this.cmiSaveDriverIDN_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// cmiShowGraph
			// 
			this.cmiShowGraph.Image = Properties.Resources.curves;
			this.cmiShowGraph.Name = "cmiShowGraph";
			resources.ApplyResources(this.cmiShowGraph, "cmiShowGraph");
			this.cmiShowGraph.Click += new System.EventHandler(this.cmiShowGraph_Click);
			// 
			// cmiShowCertificate
			// 
			this.cmiShowCertificate.Image = Properties.Resources.binary;
			this.cmiShowCertificate.Name = "cmiShowCertificate";
			resources.ApplyResources(this.cmiShowCertificate, "cmiShowCertificate");
			this.cmiShowCertificate.Click += new System.EventHandler(this.cmiShowCertificate_Click);
			// 
			// cmiShowReplay
			// 
			this.cmiShowReplay.Image = Properties.Resources.mplayer;
			this.cmiShowReplay.Name = "cmiShowReplay";
			resources.ApplyResources(this.cmiShowReplay, "cmiShowReplay");
			this.cmiShowReplay.Click += new System.EventHandler(this.cmiShowReplay_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// cmiExport
			// 
			this.cmiExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmiExportDAT,
			this.cmiExportCSV,
			this.cmiExportExcelCSV});
			this.cmiExport.Image = Properties.Resources.exportcsv;
			this.cmiExport.Name = "cmiExport";
			resources.ApplyResources(this.cmiExport, "cmiExport");
			// 
			// cmiExportDAT
			// 
			this.cmiExportDAT.Image = Properties.Resources.binary;
			this.cmiExportDAT.Name = "cmiExportDAT";
			resources.ApplyResources(this.cmiExportDAT, "cmiExportDAT");
			this.cmiExportDAT.Click += new System.EventHandler(this.cmiExportDAT_Click);
			// 
			// cmiExportCSV
			// 
			this.cmiExportCSV.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmiExportCSVComplete,
			this.cmiExportCSVResult});
			this.cmiExportCSV.Image = Properties.Resources.exportcsv;
			this.cmiExportCSV.Name = "cmiExportCSV";
			resources.ApplyResources(this.cmiExportCSV, "cmiExportCSV");
			// 
			// cmiExportCSVComplete
			// 
			this.cmiExportCSVComplete.Name = "cmiExportCSVComplete";
			resources.ApplyResources(this.cmiExportCSVComplete, "cmiExportCSVComplete");
			this.cmiExportCSVComplete.Click += new System.EventHandler(this.cmiExportCSV_Click);
			// 
			// cmiExportCSVResult
			// 
			this.cmiExportCSVResult.Name = "cmiExportCSVResult";
			resources.ApplyResources(this.cmiExportCSVResult, "cmiExportCSVResult");
			this.cmiExportCSVResult.Click += new System.EventHandler(this.cmiExportCSV_Click);
			// 
			// cmiExportExcelCSV
			// 
			this.cmiExportExcelCSV.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmiExportCSVExcelComplete,
			this.cmiExportCSVExcelResult});
			this.cmiExportExcelCSV.Image = Properties.Resources.csv_excel1;
			this.cmiExportExcelCSV.Name = "cmiExportExcelCSV";
			resources.ApplyResources(this.cmiExportExcelCSV, "cmiExportExcelCSV");
			// 
			// cmiExportCSVExcelComplete
			// 
			this.cmiExportCSVExcelComplete.Name = "cmiExportCSVExcelComplete";
			resources.ApplyResources(this.cmiExportCSVExcelComplete, "cmiExportCSVExcelComplete");
			this.cmiExportCSVExcelComplete.Click += new System.EventHandler(this.cmiExportCSV_Click);
			// 
			// cmiExportCSVExcelResult
			// 
			this.cmiExportCSVExcelResult.Name = "cmiExportCSVExcelResult";
			resources.ApplyResources(this.cmiExportCSVExcelResult, "cmiExportCSVExcelResult");
			this.cmiExportCSVExcelResult.Click += new System.EventHandler(this.cmiExportCSV_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// cmiDelete
			// 
			this.cmiDelete.Image = Properties.Resources.button_cancel;
			this.cmiDelete.Name = "cmiDelete";
			resources.ApplyResources(this.cmiDelete, "cmiDelete");
			this.cmiDelete.Click += new System.EventHandler(this.cmiDelete_Click);
			// 
			// tsmiPrintContext
			// 
			this.tsmiPrintContext.Image = Properties.Resources.printer;
			this.tsmiPrintContext.Name = "tsmiPrintContext";
			resources.ApplyResources(this.tsmiPrintContext, "tsmiPrintContext");
			// 
			// tsProjectForm
			// 
			this.tsProjectForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbShowInfoContent,
			this.toolStripSeparator8,
			this.tsbHideVehicles,
			this.tsbHideTrainer,
			this.toolStripSeparator1,
			this.tsbAddDriver,
			this.tsbDriverGroup,
			this.tsbAddTrainer,
			this.tsbAddVehicle,
			this.toolStripSeparator11,
			this.toolStripLabel1,
			this.tscbSearchBox,
			this.toolStripSeparator10,
			this.tsbSetFirstTrip,
			this.tsbSetSecondTrip,
			this.tsbDelete,
			this.tsbExport,
			this.tsbSaveConfig,
			this.toolStripSeparator9,
			this.tsbCollapseAll,
			this.tsbExpandAll});
			resources.ApplyResources(this.tsProjectForm, "tsProjectForm");
			this.tsProjectForm.Name = "tsProjectForm";
			// 
			// tsbHideVehicles
			// 
			this.tsbHideVehicles.Checked = true;
			this.tsbHideVehicles.CheckOnClick = true;
			this.tsbHideVehicles.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbHideVehicles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbHideVehicles.Image = Properties.Resources.car;
			resources.ApplyResources(this.tsbHideVehicles, "tsbHideVehicles");
			this.tsbHideVehicles.Name = "tsbHideVehicles";
			this.tsbHideVehicles.Click += new System.EventHandler(this.tsbShowVehicles_Click);
			// 
			// tsbHideTrainer
			// 
			this.tsbHideTrainer.Checked = true;
			this.tsbHideTrainer.CheckOnClick = true;
			this.tsbHideTrainer.CheckState = System.Windows.Forms.CheckState.Checked;
			this.tsbHideTrainer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbHideTrainer.Image = Properties.Resources.identity;
			resources.ApplyResources(this.tsbHideTrainer, "tsbHideTrainer");
			this.tsbHideTrainer.Name = "tsbHideTrainer";
			this.tsbHideTrainer.Click += new System.EventHandler(this.tsbShowTrainer_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// tsbAddDriver
			// 
			this.tsbAddDriver.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAddDriver.Image = Properties.Resources.identityAdd16;
			resources.ApplyResources(this.tsbAddDriver, "tsbAddDriver");
			this.tsbAddDriver.Name = "tsbAddDriver";
			this.tsbAddDriver.Click += new System.EventHandler(this.tsbAddDriver_Click);
			// 
			// tsbDriverGroup
			// 
			this.tsbDriverGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDriverGroup.Image = Properties.Resources.driver_folder;
			resources.ApplyResources(this.tsbDriverGroup, "tsbDriverGroup");
			this.tsbDriverGroup.Name = "tsbDriverGroup";
			this.tsbDriverGroup.Click += new System.EventHandler(this.tsbDriverGroup_Click);
			// 
			// tsbAddTrainer
			// 
			this.tsbAddTrainer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAddTrainer.Image = Properties.Resources.identityAdd16_2;
			this.tsbAddTrainer.Name = "tsbAddTrainer";
			resources.ApplyResources(this.tsbAddTrainer, "tsbAddTrainer");
			this.tsbAddTrainer.Click += new System.EventHandler(this.tsbAddTrainer_Click);
			// 
			// tsbAddVehicle
			// 
			this.tsbAddVehicle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAddVehicle.Image = Properties.Resources.carAdd;
			resources.ApplyResources(this.tsbAddVehicle, "tsbAddVehicle");
			this.tsbAddVehicle.Name = "tsbAddVehicle";
			this.tsbAddVehicle.Click += new System.EventHandler(this.tsbAddVehicle_Click);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Image = Properties.Resources.find;
			this.toolStripLabel1.Name = "toolStripLabel1";
			resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
			// 
			// tscbSearchBox
			// 
			this.tscbSearchBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.tscbSearchBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			resources.ApplyResources(this.tscbSearchBox, "tscbSearchBox");
			this.tscbSearchBox.Name = "tscbSearchBox";
			this.tscbSearchBox.TextUpdate += new System.EventHandler(this.tscbSearchBox_TextUpdate);
			this.tscbSearchBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tscbSearchBox_KeyUp);
			this.tscbSearchBox.TextChanged += new System.EventHandler(this.tscbSearchBox_TextChanged);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// tsbSetFirstTrip
			// 
			this.tsbSetFirstTrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSetFirstTrip.Image = Properties.Resources.street_1;
			resources.ApplyResources(this.tsbSetFirstTrip, "tsbSetFirstTrip");
			this.tsbSetFirstTrip.Name = "tsbSetFirstTrip";
			this.tsbSetFirstTrip.Click += new System.EventHandler(this.setTripIndex_Click);
			// 
			// tsbSetSecondTrip
			// 
			this.tsbSetSecondTrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSetSecondTrip.Image = Properties.Resources.street_2;
			resources.ApplyResources(this.tsbSetSecondTrip, "tsbSetSecondTrip");
			this.tsbSetSecondTrip.Name = "tsbSetSecondTrip";
			this.tsbSetSecondTrip.Click += new System.EventHandler(this.setTripIndex_Click);
			// 
			// tsbDelete
			// 
			this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbDelete.Image = Properties.Resources.button_cancel;
			resources.ApplyResources(this.tsbDelete, "tsbDelete");
			this.tsbDelete.Name = "tsbDelete";
			this.tsbDelete.Click += new System.EventHandler(this.cmiDelete_Click);
			// 
			// tsbExport
			// 
			this.tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiTextCSV,
			this.tsmiExcelCSV});
			this.tsbExport.Image = Properties.Resources.exportcsv;
			resources.ApplyResources(this.tsbExport, "tsbExport");
			this.tsbExport.Name = "tsbExport";
			// 
			// tsmiTextCSV
			// 
			this.tsmiTextCSV.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiExportCSVComplete,
			this.tsmiExportCSVResult});
			this.tsmiTextCSV.Image = Properties.Resources.exportcsv;
			this.tsmiTextCSV.Name = "tsmiTextCSV";
			resources.ApplyResources(this.tsmiTextCSV, "tsmiTextCSV");
			// 
			// tsmiExportCSVComplete
			// 
			this.tsmiExportCSVComplete.Name = "tsmiExportCSVComplete";
			resources.ApplyResources(this.tsmiExportCSVComplete, "tsmiExportCSVComplete");
			this.tsmiExportCSVComplete.Click += new System.EventHandler(this.cmiExportCSV_Click);
			// 
			// tsmiExportCSVResult
			// 
			this.tsmiExportCSVResult.Name = "tsmiExportCSVResult";
			resources.ApplyResources(this.tsmiExportCSVResult, "tsmiExportCSVResult");
			this.tsmiExportCSVResult.Click += new System.EventHandler(this.cmiExportCSV_Click);
			// 
			// tsmiExcelCSV
			// 
			this.tsmiExcelCSV.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiExportCSVExcelComplete,
			this.tsmiExportCSVExcelResult});
			this.tsmiExcelCSV.Image = Properties.Resources.csv_excel;
			this.tsmiExcelCSV.Name = "tsmiExcelCSV";
			resources.ApplyResources(this.tsmiExcelCSV, "tsmiExcelCSV");
			// 
			// tsmiExportCSVExcelComplete
			// 
			this.tsmiExportCSVExcelComplete.Name = "tsmiExportCSVExcelComplete";
			resources.ApplyResources(this.tsmiExportCSVExcelComplete, "tsmiExportCSVExcelComplete");
			this.tsmiExportCSVExcelComplete.Click += new System.EventHandler(this.cmiExportCSV_Click);
			// 
			// tsmiExportCSVExcelResult
			// 
			this.tsmiExportCSVExcelResult.Name = "tsmiExportCSVExcelResult";
			resources.ApplyResources(this.tsmiExportCSVExcelResult, "tsmiExportCSVExcelResult");
			this.tsmiExportCSVExcelResult.Click += new System.EventHandler(this.cmiExportCSV_Click);
			// 
			// tsbSaveConfig
			// 
			this.tsbSaveConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbSaveConfig.Image = Properties.Resources.filesave;
			resources.ApplyResources(this.tsbSaveConfig, "tsbSaveConfig");
			this.tsbSaveConfig.Name = "tsbSaveConfig";
			this.tsbSaveConfig.Click += new System.EventHandler(this.cmiSaveDriverIDN_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
			// 
			// tsbCollapseAll
			// 
			this.tsbCollapseAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbCollapseAll.Image = Properties.Resources.Collapse;
			resources.ApplyResources(this.tsbCollapseAll, "tsbCollapseAll");
			this.tsbCollapseAll.Name = "tsbCollapseAll";
			this.tsbCollapseAll.Click += new System.EventHandler(this.tsbCollapseAll_Click);
			// 
			// tsbExpandAll
			// 
			this.tsbExpandAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbExpandAll.Image = Properties.Resources.Expand;
			resources.ApplyResources(this.tsbExpandAll, "tsbExpandAll");
			this.tsbExpandAll.Name = "tsbExpandAll";
			this.tsbExpandAll.Click += new System.EventHandler(this.tsbExpandAll_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// tsbShowInfoContent
			// 
			this.tsbShowInfoContent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbShowInfoContent.Image = Properties.Resources.ToolStripHide;
			resources.ApplyResources(this.tsbShowInfoContent, "tsbShowInfoContent");
			this.tsbShowInfoContent.Name = "tsbShowInfoContent";
			this.tsbShowInfoContent.Click += new System.EventHandler(this.tsbShowInfoContent_Click);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.pnlContent);
			this.pnlRight.Controls.Add(this.flpButtons);
			resources.ApplyResources(this.pnlRight, "pnlRight");
			this.pnlRight.Name = "pnlRight";
			// 
			// splitProjectForm
			// 
			resources.ApplyResources(this.splitProjectForm, "splitProjectForm");
			this.splitProjectForm.Name = "splitProjectForm";
			this.splitProjectForm.TabStop = false;
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
			// 
			// tvProjectBrowser
			// 
			((System.Windows.Forms.Control)(this.tvProjectBrowser)).AllowDrop = true;
			resources.ApplyResources(this.tvProjectBrowser, "tvProjectBrowser");
			((System.Windows.Forms.Control)(this.tvProjectBrowser)).Name = "tvProjectBrowser";
			this.tvProjectBrowser.PreventSelectionOutsideOfLevel = false;
			this.tvProjectBrowser.Project = null;
			this.tvProjectBrowser.SelectedNodes = ((System.Collections.ObjectModel.Collection<System.Windows.Forms.TreeNode>)(resources.GetObject("tvProjectBrowser.SelectedNodes")));
			this.tvProjectBrowser.SelectedNodesChanged += new PribeVo.DravoTix.TreeViewEx.TreeNodeExSelectedNodesEventHandler(this.tvProjectBrowser_SelectedNodesChanged);
			((System.Windows.Forms.TreeView)(this.tvProjectBrowser)).AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvProjectBrowser_AfterLabelEdit);
			((System.Windows.Forms.Control)(this.tvProjectBrowser)).KeyUp += new System.Windows.Forms.KeyEventHandler(this.tvProjectBrowser_KeyUp);
			((System.Windows.Forms.Control)(this.tvProjectBrowser)).MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvProjectBrowser_MouseClick);
			// 
			// ProjectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitProjectForm);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.tvProjectBrowser);
			this.Controls.Add(this.tsProjectForm);
			this.Controls.Add(this.ssProjectForm);
			this.KeyPreview = true;
			this.Name = "ProjectForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectForm_FormClosing);
			this.Load += new System.EventHandler(this.ProjectForm_Load);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ProjectForm_KeyUp);
			this.flpButtons.ResumeLayout(false);
			this.ssProjectForm.ResumeLayout(false);
			this.ssProjectForm.PerformLayout();
			this.tvcmMain.ResumeLayout(false);
			this.tsProjectForm.ResumeLayout(false);
			this.tsProjectForm.PerformLayout();
			this.pnlRight.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private ProjectTreeView tvProjectBrowser;
		private System.Windows.Forms.FlowLayoutPanel flpButtons;
		private System.Windows.Forms.Panel pnlContent;
		private System.Windows.Forms.ImageList imgListTreeView;
		private System.Windows.Forms.StatusStrip ssProjectForm;
		private System.Windows.Forms.ToolStripStatusLabel ssLabel;
		private System.Windows.Forms.ContextMenuStrip tvcmMain;
		private System.Windows.Forms.ToolStripMenuItem cmiAddDriver;
		private System.Windows.Forms.ToolStripMenuItem cmiAddTrainer;
		private System.Windows.Forms.ToolStripMenuItem cmiSaveDriverIDN;
		private System.Windows.Forms.ToolStripMenuItem cmiShowGraph;
		private System.Windows.Forms.ToolStripMenuItem cmiShowCertificate;
		private System.Windows.Forms.ToolStrip tsProjectForm;
		private System.Windows.Forms.ToolStripButton tsbHideVehicles;
		private System.Windows.Forms.ToolStripButton tsbHideTrainer;
		private System.Windows.Forms.Button btnAcceptUserControl;
		private System.Windows.Forms.ToolStripMenuItem cmiAddVehicle;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsbAddDriver;
		private System.Windows.Forms.ToolStripButton tsbAddTrainer;
		private System.Windows.Forms.ToolStripButton tsbAddVehicle;
		private System.Windows.Forms.ToolStripMenuItem tvcmFirstTrip;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem tvcmSecondTrip;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem cmiExport;
		private System.Windows.Forms.ToolStripMenuItem cmiExportDAT;
		private System.Windows.Forms.ToolStripMenuItem cmiExportCSV;
		private System.Windows.Forms.ToolStripMenuItem cmiExportExcelCSV;
		private System.Windows.Forms.ToolStripMenuItem cmiDelete;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton tsbShowInfoContent;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Splitter splitProjectForm;
		private System.Windows.Forms.ToolStripMenuItem cmiShowReplay;
		private System.Windows.Forms.ToolStripButton tsbSetFirstTrip;
		private System.Windows.Forms.ToolStripButton tsbSetSecondTrip;
		private System.Windows.Forms.ToolStripButton tsbDelete;
		private System.Windows.Forms.ToolStripDropDownButton tsbExport;
		private System.Windows.Forms.ToolStripButton tsbSaveConfig;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripButton tsbCollapseAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripButton tsbExpandAll;
		private System.Windows.Forms.ToolStripProgressBar tspgProgress;
		private System.Windows.Forms.ToolStripButton tsbDriverGroup;
		private System.Windows.Forms.ToolStripComboBox tscbSearchBox;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem cmiExportCSVComplete;
		private System.Windows.Forms.ToolStripMenuItem cmiExportCSVResult;
		private System.Windows.Forms.ToolStripMenuItem cmiExportCSVExcelComplete;
		private System.Windows.Forms.ToolStripMenuItem cmiExportCSVExcelResult;
		private System.Windows.Forms.ToolStripMenuItem tsmiTextCSV;
		private System.Windows.Forms.ToolStripMenuItem tsmiExcelCSV;
		private System.Windows.Forms.ToolStripMenuItem tsmiExportCSVComplete;
		private System.Windows.Forms.ToolStripMenuItem tsmiExportCSVResult;
		private System.Windows.Forms.ToolStripMenuItem tsmiExportCSVExcelComplete;
		private System.Windows.Forms.ToolStripMenuItem tsmiExportCSVExcelResult;
		private System.Windows.Forms.ToolStripMenuItem tsmiPrintContext;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
	}
}
