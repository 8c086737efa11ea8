namespace PribeVo.eco.EcoGraph
{
    partial class GraphForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphForm));
            this.tsGraph = new System.Windows.Forms.ToolStrip();
            this.tsbExcludeWindow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbUndoLastZoom = new System.Windows.Forms.ToolStripButton();
            this.tsbUndoAllZoom = new System.Windows.Forms.ToolStripButton();
            this.tsbSetStandardZoom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbShowAverages = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbXinTime = new System.Windows.Forms.ToolStripButton();
            this.tsbXinDistance = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFuelView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRolling = new System.Windows.Forms.ToolStripButton();
            this.tsbShutdown = new System.Windows.Forms.ToolStripButton();
            this.tsepXAchse = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAbsSpeed = new System.Windows.Forms.ToolStripButton();
            this.tsbAbsConsume = new System.Windows.Forms.ToolStripButton();
            this.tsbCurrentConsume = new System.Windows.Forms.ToolStripButton();
            this.tsbAbsEngineRounds = new System.Windows.Forms.ToolStripButton();
            this.tsbYDistance = new System.Windows.Forms.ToolStripButton();
            this.tsbAcceleration = new System.Windows.Forms.ToolStripButton();
            this.tsbRetarder = new System.Windows.Forms.ToolStripButton();
            this.tsbGears = new System.Windows.Forms.ToolStripButton();
            this.tsbThrottle = new System.Windows.Forms.ToolStripButton();
            this.tsepAbsolutY = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAvgSpeed = new System.Windows.Forms.ToolStripButton();
            this.tsbAvgConsume = new System.Windows.Forms.ToolStripButton();
            this.tsbAvgEngineRounds = new System.Windows.Forms.ToolStripButton();
            this.tsepAverageY = new System.Windows.Forms.ToolStripSeparator();
            this.tsbGearShiftTime = new System.Windows.Forms.ToolStripButton();
            this.tsbTimesBar = new System.Windows.Forms.ToolStripButton();
            this.tsbTimeCompare = new System.Windows.Forms.ToolStripButton();
            this.tsbDistanceBars = new System.Windows.Forms.ToolStripButton();
            this.tsepY2Axis = new System.Windows.Forms.ToolStripSeparator();
            this.tsbShowHideToolStripItems = new System.Windows.Forms.ToolStripButton();
            this.tsbNo2ndYAxis = new System.Windows.Forms.ToolStripButton();
            this.tsbAbsSpeed2 = new System.Windows.Forms.ToolStripButton();
            this.tsbAbsConsume2 = new System.Windows.Forms.ToolStripButton();
            this.tsbCurrentConsume2 = new System.Windows.Forms.ToolStripButton();
            this.tsbAbsEngineRounds2 = new System.Windows.Forms.ToolStripButton();
            this.tsbY2Distance = new System.Windows.Forms.ToolStripButton();
            this.tsbAcceleration2 = new System.Windows.Forms.ToolStripButton();
            this.tsbRetarder2 = new System.Windows.Forms.ToolStripButton();
            this.tsbGears2 = new System.Windows.Forms.ToolStripButton();
            this.tsbThrottle2 = new System.Windows.Forms.ToolStripButton();
            this.tsepAbsolutY2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAvgSpeed2 = new System.Windows.Forms.ToolStripButton();
            this.tsbAvgConsume2 = new System.Windows.Forms.ToolStripButton();
            this.tsbAvgEngineRounds2 = new System.Windows.Forms.ToolStripButton();
            this.zgControl = new ZedGraph.ZedGraphControl();
            this.tsBottom = new System.Windows.Forms.ToolStrip();
            this.tsCmbTrips = new System.Windows.Forms.ToolStripComboBox();
            this.tsbDeleteTrip = new System.Windows.Forms.ToolStripButton();
            this.tsbHideTrip = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCopyImageToClipboard = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.lblPresets = new System.Windows.Forms.ToolStripLabel();
            this.tsCmbPresets = new System.Windows.Forms.ToolStripComboBox();
            this.tsbSavePreset = new System.Windows.Forms.ToolStripButton();
            this.tsbDeletePreset = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.lblAvgConsumeAxisCut = new System.Windows.Forms.ToolStripLabel();
            this.tsbAverageCut = new System.Windows.Forms.ToolStripButton();
            this.tsGraph.SuspendLayout();
            this.tsBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsGraph
            // 
            resources.ApplyResources(this.tsGraph, "tsGraph");
            this.tsGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExcludeWindow,
            this.toolStripSeparator5,
            this.tsbUndoLastZoom,
            this.tsbUndoAllZoom,
            this.tsbSetStandardZoom,
            this.toolStripSeparator2,
            this.tsbShowAverages,
            this.toolStripSeparator3,
            this.tsbXinTime,
            this.tsbXinDistance,
            this.toolStripSeparator7,
            this.tsbFuelView,
            this.toolStripSeparator6,
            this.tsbRolling,
            this.tsbShutdown,
            this.tsepXAchse,
            this.tsbAbsSpeed,
            this.tsbAbsConsume,
            this.tsbCurrentConsume,
            this.tsbAbsEngineRounds,
            this.tsbYDistance,
            this.tsbAcceleration,
            this.tsbRetarder,
            this.tsbGears,
            this.tsbThrottle,
            this.tsepAbsolutY,
            this.tsbAvgSpeed,
            this.tsbAvgConsume,
            this.tsbAvgEngineRounds,
            this.tsepAverageY,
            this.tsbGearShiftTime,
            this.tsbTimesBar,
            this.tsbTimeCompare,
            this.tsbDistanceBars,
            this.tsepY2Axis,
            this.tsbShowHideToolStripItems,
            this.tsbNo2ndYAxis,
            this.tsbAbsSpeed2,
            this.tsbAbsConsume2,
            this.tsbCurrentConsume2,
            this.tsbAbsEngineRounds2,
            this.tsbY2Distance,
            this.tsbAcceleration2,
            this.tsbRetarder2,
            this.tsbGears2,
            this.tsbThrottle2,
            this.tsepAbsolutY2,
            this.tsbAvgSpeed2,
            this.tsbAvgConsume2,
            this.tsbAvgEngineRounds2});
            this.tsGraph.Name = "tsGraph";
            // 
            // tsbExcludeWindow
            // 
            resources.ApplyResources(this.tsbExcludeWindow, "tsbExcludeWindow");
            this.tsbExcludeWindow.CheckOnClick = true;
            this.tsbExcludeWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbExcludeWindow.Image = EcoGraph.WinOUT;
            this.tsbExcludeWindow.Name = "tsbExcludeWindow";
            this.tsbExcludeWindow.Click += new System.EventHandler(this.tsbExcludeWindow_Click);
            // 
            // toolStripSeparator5
            // 
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // tsbUndoLastZoom
            // 
            resources.ApplyResources(this.tsbUndoLastZoom, "tsbUndoLastZoom");
            this.tsbUndoLastZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndoLastZoom.Name = "tsbUndoLastZoom";
            this.tsbUndoLastZoom.Click += new System.EventHandler(this.tsbUndoLastZoom_Click);
            // 
            // tsbUndoAllZoom
            // 
            resources.ApplyResources(this.tsbUndoAllZoom, "tsbUndoAllZoom");
            this.tsbUndoAllZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbUndoAllZoom.Name = "tsbUndoAllZoom";
            this.tsbUndoAllZoom.Click += new System.EventHandler(this.tsbUndoAllZoom_Click);
            // 
            // tsbSetStandardZoom
            // 
            resources.ApplyResources(this.tsbSetStandardZoom, "tsbSetStandardZoom");
            this.tsbSetStandardZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSetStandardZoom.Name = "tsbSetStandardZoom";
            this.tsbSetStandardZoom.Click += new System.EventHandler(this.tsbSetStandardZoom_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsbShowAverages
            // 
            resources.ApplyResources(this.tsbShowAverages, "tsbShowAverages");
            this.tsbShowAverages.CheckOnClick = true;
            this.tsbShowAverages.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowAverages.Name = "tsbShowAverages";
            this.tsbShowAverages.Click += new System.EventHandler(this.tsbShowAverages_Click);
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsbXinTime
            // 
            resources.ApplyResources(this.tsbXinTime, "tsbXinTime");
            this.tsbXinTime.Checked = true;
            this.tsbXinTime.CheckOnClick = true;
            this.tsbXinTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbXinTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbXinTime.Image = EcoGraph.TimeButton;
            this.tsbXinTime.Name = "tsbXinTime";
            this.tsbXinTime.CheckedChanged += new System.EventHandler(this.XAxis_CheckedChanged);
            this.tsbXinTime.Click += new System.EventHandler(this.XAxis_Click);
            // 
            // tsbXinDistance
            // 
            resources.ApplyResources(this.tsbXinDistance, "tsbXinDistance");
            this.tsbXinDistance.CheckOnClick = true;
            this.tsbXinDistance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbXinDistance.Image = EcoGraph.DistanceButton;
            this.tsbXinDistance.Name = "tsbXinDistance";
            this.tsbXinDistance.CheckedChanged += new System.EventHandler(this.XAxis_CheckedChanged);
            this.tsbXinDistance.Click += new System.EventHandler(this.XAxis_Click);
            // 
            // toolStripSeparator7
            // 
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // tsbFuelView
            // 
            resources.ApplyResources(this.tsbFuelView, "tsbFuelView");
            this.tsbFuelView.CheckOnClick = true;
            this.tsbFuelView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFuelView.Image = EcoGraph.cannister;
            this.tsbFuelView.Name = "tsbFuelView";
            this.tsbFuelView.CheckedChanged += new System.EventHandler(this.tsbFuelView_CheckedChanged);
            // 
            // toolStripSeparator6
            // 
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // tsbRolling
            // 
            resources.ApplyResources(this.tsbRolling, "tsbRolling");
            this.tsbRolling.CheckOnClick = true;
            this.tsbRolling.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRolling.Image = EcoGraph.Rolling;
            this.tsbRolling.Name = "tsbRolling";
            this.tsbRolling.CheckedChanged += new System.EventHandler(this.tsbRolling_CheckedChanged);
            // 
            // tsbShutdown
            // 
            resources.ApplyResources(this.tsbShutdown, "tsbShutdown");
            this.tsbShutdown.CheckOnClick = true;
            this.tsbShutdown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShutdown.Image = EcoGraph.Shutdown;
            this.tsbShutdown.Name = "tsbShutdown";
            this.tsbShutdown.CheckedChanged += new System.EventHandler(this.tsbShutdown_CheckedChanged);
            // 
            // tsepXAchse
            // 
            resources.ApplyResources(this.tsepXAchse, "tsepXAchse");
            this.tsepXAchse.Name = "tsepXAchse";
            // 
            // tsbAbsSpeed
            // 
            resources.ApplyResources(this.tsbAbsSpeed, "tsbAbsSpeed");
            this.tsbAbsSpeed.Checked = true;
            this.tsbAbsSpeed.CheckOnClick = true;
            this.tsbAbsSpeed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbAbsSpeed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbsSpeed.Image = EcoGraph.SpeedButton;
            this.tsbAbsSpeed.Name = "tsbAbsSpeed";
            this.tsbAbsSpeed.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbAbsSpeed.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbAbsConsume
            // 
            resources.ApplyResources(this.tsbAbsConsume, "tsbAbsConsume");
            this.tsbAbsConsume.CheckOnClick = true;
            this.tsbAbsConsume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbsConsume.Image = EcoGraph.FuelButton;
            this.tsbAbsConsume.Name = "tsbAbsConsume";
            this.tsbAbsConsume.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbAbsConsume.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbCurrentConsume
            // 
            resources.ApplyResources(this.tsbCurrentConsume, "tsbCurrentConsume");
            this.tsbCurrentConsume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCurrentConsume.Name = "tsbCurrentConsume";
            this.tsbCurrentConsume.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbCurrentConsume.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbAbsEngineRounds
            // 
            resources.ApplyResources(this.tsbAbsEngineRounds, "tsbAbsEngineRounds");
            this.tsbAbsEngineRounds.CheckOnClick = true;
            this.tsbAbsEngineRounds.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbsEngineRounds.Image = EcoGraph.DrehzahlButton;
            this.tsbAbsEngineRounds.Name = "tsbAbsEngineRounds";
            this.tsbAbsEngineRounds.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbAbsEngineRounds.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbYDistance
            // 
            resources.ApplyResources(this.tsbYDistance, "tsbYDistance");
            this.tsbYDistance.CheckOnClick = true;
            this.tsbYDistance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbYDistance.Name = "tsbYDistance";
            this.tsbYDistance.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbYDistance.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbAcceleration
            // 
            resources.ApplyResources(this.tsbAcceleration, "tsbAcceleration");
            this.tsbAcceleration.CheckOnClick = true;
            this.tsbAcceleration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAcceleration.Image = EcoGraph.AccButton;
            this.tsbAcceleration.Name = "tsbAcceleration";
            this.tsbAcceleration.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbAcceleration.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbRetarder
            // 
            resources.ApplyResources(this.tsbRetarder, "tsbRetarder");
            this.tsbRetarder.CheckOnClick = true;
            this.tsbRetarder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRetarder.Name = "tsbRetarder";
            this.tsbRetarder.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbRetarder.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbGears
            // 
            resources.ApplyResources(this.tsbGears, "tsbGears");
            this.tsbGears.CheckOnClick = true;
            this.tsbGears.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGears.Image = EcoGraph.GearButton;
            this.tsbGears.Name = "tsbGears";
            this.tsbGears.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbGears.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbThrottle
            // 
            resources.ApplyResources(this.tsbThrottle, "tsbThrottle");
            this.tsbThrottle.CheckOnClick = true;
            this.tsbThrottle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbThrottle.Image = EcoGraph.Gaspedal;
            this.tsbThrottle.Name = "tsbThrottle";
            this.tsbThrottle.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbThrottle.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsepAbsolutY
            // 
            resources.ApplyResources(this.tsepAbsolutY, "tsepAbsolutY");
            this.tsepAbsolutY.Name = "tsepAbsolutY";
            // 
            // tsbAvgSpeed
            // 
            resources.ApplyResources(this.tsbAvgSpeed, "tsbAvgSpeed");
            this.tsbAvgSpeed.CheckOnClick = true;
            this.tsbAvgSpeed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAvgSpeed.Image = EcoGraph.AvgSpeedButton;
            this.tsbAvgSpeed.Name = "tsbAvgSpeed";
            this.tsbAvgSpeed.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbAvgSpeed.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbAvgConsume
            // 
            resources.ApplyResources(this.tsbAvgConsume, "tsbAvgConsume");
            this.tsbAvgConsume.CheckOnClick = true;
            this.tsbAvgConsume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAvgConsume.Image = EcoGraph.AvgFuelButton;
            this.tsbAvgConsume.Name = "tsbAvgConsume";
            this.tsbAvgConsume.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbAvgConsume.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsbAvgEngineRounds
            // 
            resources.ApplyResources(this.tsbAvgEngineRounds, "tsbAvgEngineRounds");
            this.tsbAvgEngineRounds.CheckOnClick = true;
            this.tsbAvgEngineRounds.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAvgEngineRounds.Image = EcoGraph.AvgDrehzahlButton;
            this.tsbAvgEngineRounds.Name = "tsbAvgEngineRounds";
            this.tsbAvgEngineRounds.CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged);
            this.tsbAvgEngineRounds.Click += new System.EventHandler(this.YAxis_Click);
            // 
            // tsepAverageY
            // 
            resources.ApplyResources(this.tsepAverageY, "tsepAverageY");
            this.tsepAverageY.Name = "tsepAverageY";
            // 
            // tsbGearShiftTime
            // 
            resources.ApplyResources(this.tsbGearShiftTime, "tsbGearShiftTime");
            this.tsbGearShiftTime.CheckOnClick = true;
            this.tsbGearShiftTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGearShiftTime.Image = EcoGraph.GearTimesButton;
            this.tsbGearShiftTime.Name = "tsbGearShiftTime";
            this.tsbGearShiftTime.Click += new System.EventHandler(this.tsbGearShiftTime_Click);
            // 
            // tsbTimesBar
            // 
            resources.ApplyResources(this.tsbTimesBar, "tsbTimesBar");
            this.tsbTimesBar.CheckOnClick = true;
            this.tsbTimesBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTimesBar.Image = EcoGraph.GearTimesBar;
            this.tsbTimesBar.Name = "tsbTimesBar";
            this.tsbTimesBar.Click += new System.EventHandler(this.tsbTimesBar_Click);
            // 
            // tsbTimeCompare
            // 
            resources.ApplyResources(this.tsbTimeCompare, "tsbTimeCompare");
            this.tsbTimeCompare.CheckOnClick = true;
            this.tsbTimeCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbTimeCompare.Image = EcoGraph.TimesBar;
            this.tsbTimeCompare.Name = "tsbTimeCompare";
            this.tsbTimeCompare.Click += new System.EventHandler(this.tsbTimeCompare_Click);
            // 
            // tsbDistanceBars
            // 
            resources.ApplyResources(this.tsbDistanceBars, "tsbDistanceBars");
            this.tsbDistanceBars.CheckOnClick = true;
            this.tsbDistanceBars.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDistanceBars.Image = EcoGraph.DistanceBar;
            this.tsbDistanceBars.Name = "tsbDistanceBars";
            this.tsbDistanceBars.Click += new System.EventHandler(this.tsbDistanceBars_Click);
            // 
            // tsepY2Axis
            // 
            resources.ApplyResources(this.tsepY2Axis, "tsepY2Axis");
            this.tsepY2Axis.Name = "tsepY2Axis";
            // 
            // tsbShowHideToolStripItems
            // 
            resources.ApplyResources(this.tsbShowHideToolStripItems, "tsbShowHideToolStripItems");
            this.tsbShowHideToolStripItems.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbShowHideToolStripItems.Image = EcoGraph.ToolStripHide;
            this.tsbShowHideToolStripItems.Name = "tsbShowHideToolStripItems";
            this.tsbShowHideToolStripItems.Click += new System.EventHandler(this.tsbShowHideToolStripItems_Click);
            // 
            // tsbNo2ndYAxis
            // 
            resources.ApplyResources(this.tsbNo2ndYAxis, "tsbNo2ndYAxis");
            this.tsbNo2ndYAxis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNo2ndYAxis.Image = EcoGraph.No2ndYAxis;
            this.tsbNo2ndYAxis.Name = "tsbNo2ndYAxis";
            this.tsbNo2ndYAxis.Click += new System.EventHandler(this.No2ndYAxis_Click);
            // 
            // tsbAbsSpeed2
            // 
            resources.ApplyResources(this.tsbAbsSpeed2, "tsbAbsSpeed2");
            this.tsbAbsSpeed2.BackColor = System.Drawing.SystemColors.Control;
            this.tsbAbsSpeed2.CheckOnClick = true;
            this.tsbAbsSpeed2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbsSpeed2.Image = EcoGraph.Speed2;
            this.tsbAbsSpeed2.Name = "tsbAbsSpeed2";
            this.tsbAbsSpeed2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbAbsSpeed2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbAbsConsume2
            // 
            resources.ApplyResources(this.tsbAbsConsume2, "tsbAbsConsume2");
            this.tsbAbsConsume2.BackColor = System.Drawing.SystemColors.Control;
            this.tsbAbsConsume2.CheckOnClick = true;
            this.tsbAbsConsume2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbsConsume2.Image = EcoGraph.Fuel2;
            this.tsbAbsConsume2.Name = "tsbAbsConsume2";
            this.tsbAbsConsume2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbAbsConsume2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbCurrentConsume2
            // 
            resources.ApplyResources(this.tsbCurrentConsume2, "tsbCurrentConsume2");
            this.tsbCurrentConsume2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCurrentConsume2.Name = "tsbCurrentConsume2";
            this.tsbCurrentConsume2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbCurrentConsume2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbAbsEngineRounds2
            // 
            resources.ApplyResources(this.tsbAbsEngineRounds2, "tsbAbsEngineRounds2");
            this.tsbAbsEngineRounds2.BackColor = System.Drawing.SystemColors.Control;
            this.tsbAbsEngineRounds2.CheckOnClick = true;
            this.tsbAbsEngineRounds2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAbsEngineRounds2.Image = EcoGraph.Drehzahl2;
            this.tsbAbsEngineRounds2.Name = "tsbAbsEngineRounds2";
            this.tsbAbsEngineRounds2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbAbsEngineRounds2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbY2Distance
            // 
            resources.ApplyResources(this.tsbY2Distance, "tsbY2Distance");
            this.tsbY2Distance.CheckOnClick = true;
            this.tsbY2Distance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbY2Distance.Name = "tsbY2Distance";
            this.tsbY2Distance.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbY2Distance.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbAcceleration2
            // 
            resources.ApplyResources(this.tsbAcceleration2, "tsbAcceleration2");
            this.tsbAcceleration2.BackColor = System.Drawing.SystemColors.Control;
            this.tsbAcceleration2.CheckOnClick = true;
            this.tsbAcceleration2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAcceleration2.Image = EcoGraph.Acc2;
            this.tsbAcceleration2.Name = "tsbAcceleration2";
            this.tsbAcceleration2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbAcceleration2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbRetarder2
            // 
            resources.ApplyResources(this.tsbRetarder2, "tsbRetarder2");
            this.tsbRetarder2.CheckOnClick = true;
            this.tsbRetarder2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRetarder2.Name = "tsbRetarder2";
            this.tsbRetarder2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbRetarder2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbGears2
            // 
            resources.ApplyResources(this.tsbGears2, "tsbGears2");
            this.tsbGears2.BackColor = System.Drawing.SystemColors.Control;
            this.tsbGears2.CheckOnClick = true;
            this.tsbGears2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGears2.Image = EcoGraph.Gear2;
            this.tsbGears2.Name = "tsbGears2";
            this.tsbGears2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbGears2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbThrottle2
            // 
            resources.ApplyResources(this.tsbThrottle2, "tsbThrottle2");
            this.tsbThrottle2.CheckOnClick = true;
            this.tsbThrottle2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbThrottle2.Image = EcoGraph.Y2Gaspedal;
            this.tsbThrottle2.Name = "tsbThrottle2";
            this.tsbThrottle2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbThrottle2.Click += new System.EventHandler(this.Y2Axis_Click);
            this.tsbThrottle2.EnabledChanged += new System.EventHandler(this.tsbThrottle2_EnabledChanged);
            // 
            // tsepAbsolutY2
            // 
            resources.ApplyResources(this.tsepAbsolutY2, "tsepAbsolutY2");
            this.tsepAbsolutY2.BackColor = System.Drawing.SystemColors.Control;
            this.tsepAbsolutY2.Name = "tsepAbsolutY2";
            // 
            // tsbAvgSpeed2
            // 
            resources.ApplyResources(this.tsbAvgSpeed2, "tsbAvgSpeed2");
            this.tsbAvgSpeed2.BackColor = System.Drawing.SystemColors.Control;
            this.tsbAvgSpeed2.CheckOnClick = true;
            this.tsbAvgSpeed2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAvgSpeed2.Image = EcoGraph.AvgSpeed2;
            this.tsbAvgSpeed2.Name = "tsbAvgSpeed2";
            this.tsbAvgSpeed2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbAvgSpeed2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbAvgConsume2
            // 
            resources.ApplyResources(this.tsbAvgConsume2, "tsbAvgConsume2");
            this.tsbAvgConsume2.BackColor = System.Drawing.SystemColors.Control;
            this.tsbAvgConsume2.CheckOnClick = true;
            this.tsbAvgConsume2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAvgConsume2.Image = EcoGraph.AvgFuel2;
            this.tsbAvgConsume2.Name = "tsbAvgConsume2";
            this.tsbAvgConsume2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbAvgConsume2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // tsbAvgEngineRounds2
            // 
            resources.ApplyResources(this.tsbAvgEngineRounds2, "tsbAvgEngineRounds2");
            this.tsbAvgEngineRounds2.BackColor = System.Drawing.SystemColors.Control;
            this.tsbAvgEngineRounds2.CheckOnClick = true;
            this.tsbAvgEngineRounds2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAvgEngineRounds2.Image = EcoGraph.AvgDrehzahl2;
            this.tsbAvgEngineRounds2.Name = "tsbAvgEngineRounds2";
            this.tsbAvgEngineRounds2.CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged);
            this.tsbAvgEngineRounds2.Click += new System.EventHandler(this.Y2Axis_Click);
            // 
            // zgControl
            // 
            resources.ApplyResources(this.zgControl, "zgControl");
            this.zgControl.AllowDrop = true;
            this.zgControl.IsAutoScrollRange = true;
            this.zgControl.IsShowHScrollBar = true;
            this.zgControl.IsSynchronizeYAxes = true;
            this.zgControl.Name = "zgControl";
            this.zgControl.ScrollGrace = 0D;
            this.zgControl.ScrollMaxX = 0D;
            this.zgControl.ScrollMaxY = 0D;
            this.zgControl.ScrollMaxY2 = 0D;
            this.zgControl.ScrollMinX = 0D;
            this.zgControl.ScrollMinY = 0D;
            this.zgControl.ScrollMinY2 = 0D;
            this.zgControl.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zgControl_ContextMenuBuilder);
            this.zgControl.ZoomEvent += new ZedGraph.ZedGraphControl.ZoomEventHandler(this.zgControl_ZoomEvent);
            this.zgControl.ScrollDoneEvent += new ZedGraph.ZedGraphControl.ScrollDoneHandler(this.zgControl_ScrollDoneEvent);
            this.zgControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.zgControl_DragDrop);
            this.zgControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.zgControl_DragEnter);
            this.zgControl.DragOver += new System.Windows.Forms.DragEventHandler(this.zgControl_DragOver);
            // 
            // tsBottom
            // 
            resources.ApplyResources(this.tsBottom, "tsBottom");
            this.tsBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCmbTrips,
            this.tsbDeleteTrip,
            this.tsbHideTrip,
            this.toolStripSeparator1,
            this.tsbCopyImageToClipboard,
            this.toolStripSeparator4,
            this.lblPresets,
            this.tsCmbPresets,
            this.tsbSavePreset,
            this.tsbDeletePreset,
            this.toolStripSeparator8,
            this.lblAvgConsumeAxisCut,
            this.tsbAverageCut});
            this.tsBottom.Name = "tsBottom";
            // 
            // tsCmbTrips
            // 
            resources.ApplyResources(this.tsCmbTrips, "tsCmbTrips");
            this.tsCmbTrips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCmbTrips.Name = "tsCmbTrips";
            this.tsCmbTrips.SelectedIndexChanged += new System.EventHandler(this.tsCmbTrips_SelectedIndexChanged);
            // 
            // tsbDeleteTrip
            // 
            resources.ApplyResources(this.tsbDeleteTrip, "tsbDeleteTrip");
            this.tsbDeleteTrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteTrip.Image = EcoGraph.button_cancel;
            this.tsbDeleteTrip.Name = "tsbDeleteTrip";
            this.tsbDeleteTrip.Click += new System.EventHandler(this.tsbDeleteTrip_Click);
            // 
            // tsbHideTrip
            // 
            resources.ApplyResources(this.tsbHideTrip, "tsbHideTrip");
            this.tsbHideTrip.CheckOnClick = true;
            this.tsbHideTrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHideTrip.Image = EcoGraph.system;
            this.tsbHideTrip.Name = "tsbHideTrip";
            this.tsbHideTrip.Click += new System.EventHandler(this.tsbHideTrip_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbCopyImageToClipboard
            // 
            resources.ApplyResources(this.tsbCopyImageToClipboard, "tsbCopyImageToClipboard");
            this.tsbCopyImageToClipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopyImageToClipboard.Image = EcoGraph.klipper_dock;
            this.tsbCopyImageToClipboard.Name = "tsbCopyImageToClipboard";
            this.tsbCopyImageToClipboard.Click += new System.EventHandler(this.tsbCopyImageToClipboard_Click);
            // 
            // toolStripSeparator4
            // 
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // lblPresets
            // 
            resources.ApplyResources(this.lblPresets, "lblPresets");
            this.lblPresets.Name = "lblPresets";
            // 
            // tsCmbPresets
            // 
            resources.ApplyResources(this.tsCmbPresets, "tsCmbPresets");
            this.tsCmbPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCmbPresets.DropDownWidth = 320;
            this.tsCmbPresets.Name = "tsCmbPresets";
            this.tsCmbPresets.SelectedIndexChanged += new System.EventHandler(this.tsCmbPresets_SelectedIndexChanged);
            // 
            // tsbSavePreset
            // 
            resources.ApplyResources(this.tsbSavePreset, "tsbSavePreset");
            this.tsbSavePreset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbSavePreset.Image = EcoGraph.filesave;
            this.tsbSavePreset.Name = "tsbSavePreset";
            this.tsbSavePreset.Click += new System.EventHandler(this.tsbSavePreset_Click);
            // 
            // tsbDeletePreset
            // 
            resources.ApplyResources(this.tsbDeletePreset, "tsbDeletePreset");
            this.tsbDeletePreset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeletePreset.Image = EcoGraph.edittrash;
            this.tsbDeletePreset.Name = "tsbDeletePreset";
            this.tsbDeletePreset.Click += new System.EventHandler(this.tsbDeletePreset_Click);
            // 
            // toolStripSeparator8
            // 
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // lblAvgConsumeAxisCut
            // 
            resources.ApplyResources(this.lblAvgConsumeAxisCut, "lblAvgConsumeAxisCut");
            this.lblAvgConsumeAxisCut.Name = "lblAvgConsumeAxisCut";
            // 
            // tsbAverageCut
            // 
            resources.ApplyResources(this.tsbAverageCut, "tsbAverageCut");
            this.tsbAverageCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAverageCut.Image = EcoGraph.LED_Green;
            this.tsbAverageCut.Name = "tsbAverageCut";
            this.tsbAverageCut.Click += new System.EventHandler(this.tsbAverageCut_Click);
            // 
            // GraphForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zgControl);
            this.Controls.Add(this.tsGraph);
            this.Controls.Add(this.tsBottom);
            this.DoubleBuffered = true;
            this.Name = "GraphForm";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GraphForm_FormClosing);
            this.Load += new System.EventHandler(this.GraphForm_Load);
            this.tsGraph.ResumeLayout(false);
            this.tsGraph.PerformLayout();
            this.tsBottom.ResumeLayout(false);
            this.tsBottom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip tsGraph;
        private System.Windows.Forms.ToolStripButton tsbXinTime;
        private System.Windows.Forms.ToolStripButton tsbXinDistance;
        private System.Windows.Forms.ToolStripSeparator tsepXAchse;
        private System.Windows.Forms.ToolStripButton tsbAbsSpeed;
        private System.Windows.Forms.ToolStripButton tsbAbsConsume;
        private System.Windows.Forms.ToolStripButton tsbAbsEngineRounds;
        private System.Windows.Forms.ToolStripButton tsbAcceleration;
        private System.Windows.Forms.ToolStripButton tsbGears;
        private System.Windows.Forms.ToolStripSeparator tsepAbsolutY;
        private System.Windows.Forms.ToolStripButton tsbAvgSpeed;
        private System.Windows.Forms.ToolStripButton tsbAvgConsume;
        private System.Windows.Forms.ToolStripButton tsbAvgEngineRounds;
        private System.Windows.Forms.ToolStripSeparator tsepAverageY;
        private System.Windows.Forms.ToolStripButton tsbGearShiftTime;
        private System.Windows.Forms.ToolStripButton tsbTimesBar;
        private System.Windows.Forms.ToolStripSeparator tsepY2Axis;
        private System.Windows.Forms.ToolStripButton tsbShowHideToolStripItems;
        private System.Windows.Forms.ToolStripButton tsbNo2ndYAxis;
        private System.Windows.Forms.ToolStripButton tsbAbsSpeed2;
        private System.Windows.Forms.ToolStripButton tsbAbsConsume2;
        private System.Windows.Forms.ToolStripButton tsbAbsEngineRounds2;
        private System.Windows.Forms.ToolStripButton tsbAcceleration2;
        private System.Windows.Forms.ToolStripButton tsbGears2;
        private System.Windows.Forms.ToolStripSeparator tsepAbsolutY2;
        private System.Windows.Forms.ToolStripButton tsbAvgSpeed2;
        private System.Windows.Forms.ToolStripButton tsbAvgConsume2;
        private System.Windows.Forms.ToolStripButton tsbAvgEngineRounds2;
        private ZedGraph.ZedGraphControl zgControl;
        private System.Windows.Forms.ToolStrip tsBottom;
        private System.Windows.Forms.ToolStripComboBox tsCmbTrips;
        private System.Windows.Forms.ToolStripButton tsbDeleteTrip;
        private System.Windows.Forms.ToolStripButton tsbHideTrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbCopyImageToClipboard;
        private System.Windows.Forms.ToolStripButton tsbTimeCompare;
        private System.Windows.Forms.ToolStripButton tsbUndoLastZoom;
        private System.Windows.Forms.ToolStripButton tsbUndoAllZoom;
        private System.Windows.Forms.ToolStripButton tsbSetStandardZoom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton tsbY2Distance;
        private System.Windows.Forms.ToolStripButton tsbYDistance;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbShowAverages;
        private System.Windows.Forms.ToolStripButton tsbRetarder;
        private System.Windows.Forms.ToolStripButton tsbRetarder2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripComboBox tsCmbPresets;
        private System.Windows.Forms.ToolStripLabel lblPresets;
        private System.Windows.Forms.ToolStripButton tsbSavePreset;
        private System.Windows.Forms.ToolStripButton tsbDeletePreset;
        private System.Windows.Forms.ToolStripButton tsbCurrentConsume;
        private System.Windows.Forms.ToolStripButton tsbCurrentConsume2;
        private System.Windows.Forms.ToolStripButton tsbExcludeWindow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton tsbThrottle;
        private System.Windows.Forms.ToolStripButton tsbThrottle2;
        private System.Windows.Forms.ToolStripButton tsbRolling;
        private System.Windows.Forms.ToolStripButton tsbShutdown;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton tsbDistanceBars;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton tsbFuelView;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripLabel lblAvgConsumeAxisCut;
        private System.Windows.Forms.ToolStripButton tsbAverageCut;
    }
}
