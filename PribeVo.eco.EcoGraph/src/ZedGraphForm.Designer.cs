namespace PribeVo.eco.EcoGraph
{
    partial class ZedGraphForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZedGraphForm));
            this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
            this.tsZedGraph = new System.Windows.Forms.ToolStrip();
            this.tsbXinTime = new System.Windows.Forms.ToolStripButton();
            this.tsbXinDistance = new System.Windows.Forms.ToolStripButton();
            this.tsSepBeginn = new System.Windows.Forms.ToolStripSeparator();
            this.tsddbFuel = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAbsConsume = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgConsume = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbSpeed = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAbsSpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgSpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbEngineRounds = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAbsEngine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgEngine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAcceleration = new System.Windows.Forms.ToolStripButton();
            this.tsbGearChange = new System.Windows.Forms.ToolStripButton();
            this.tsSepYAxis = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSecondYAxis = new System.Windows.Forms.ToolStripButton();
            this.tsddbFuel2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAbsConsume2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgConsume2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbSpeed2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAbsSpeed2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgSpeed2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsddbEngineRounds2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAbsEngine2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAvgEngine2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAcceleration2 = new System.Windows.Forms.ToolStripButton();
            this.tsbGearChange2 = new System.Windows.Forms.ToolStripButton();
            this.tsSepY2Axis = new System.Windows.Forms.ToolStripSeparator();
            this.tsbGearTimes = new System.Windows.Forms.ToolStripButton();
            this.tsSepTriplist = new System.Windows.Forms.ToolStripSeparator();
            this.tsCmbTrips = new System.Windows.Forms.ToolStripComboBox();
            this.tsbDeleteTrip = new System.Windows.Forms.ToolStripButton();
            this.ttGraph = new System.Windows.Forms.ToolTip(this.components);
            this.tsbHideTrip = new System.Windows.Forms.ToolStripButton();
            this.tsZedGraph.SuspendLayout();
            this.SuspendLayout();
            // 
            // zedGraphControl1
            // 
            this.zedGraphControl1.AllowDrop = true;
            this.zedGraphControl1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.zedGraphControl1, "zedGraphControl1");
            this.zedGraphControl1.ForeColor = System.Drawing.Color.Red;
            this.zedGraphControl1.Name = "zedGraphControl1";
            this.zedGraphControl1.ScrollGrace = 0D;
            this.zedGraphControl1.ScrollMaxX = 0D;
            this.zedGraphControl1.ScrollMaxY = 0D;
            this.zedGraphControl1.ScrollMaxY2 = 0D;
            this.zedGraphControl1.ScrollMinX = 0D;
            this.zedGraphControl1.ScrollMinY = 0D;
            this.zedGraphControl1.ScrollMinY2 = 0D;
            this.zedGraphControl1.DragOver += new System.Windows.Forms.DragEventHandler(this.zedGraphControl1_DragOver);
            this.zedGraphControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.zedGraphControl1_DragDrop);
            this.zedGraphControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.zedGraphControl1_DragEnter);
            this.zedGraphControl1.DragLeave += new System.EventHandler(this.zedGraphControl1_DragLeave);
            this.zedGraphControl1.ContextMenuBuilder += new ZedGraph.ZedGraphControl.ContextMenuBuilderEventHandler(this.zedGraphControl1_ContextMenuBuilder);
            // 
            // tsZedGraph
            // 
            this.tsZedGraph.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbXinTime,
            this.tsbXinDistance,
            this.tsSepBeginn,
            this.tsddbFuel,
            this.tsddbSpeed,
            this.tsddbEngineRounds,
            this.tsbAcceleration,
            this.tsbGearChange,
            this.tsSepYAxis,
            this.tsbSecondYAxis,
            this.tsddbFuel2,
            this.tsddbSpeed2,
            this.tsddbEngineRounds2,
            this.tsbAcceleration2,
            this.tsbGearChange2,
            this.tsSepY2Axis,
            this.tsbGearTimes,
            this.tsSepTriplist,
            this.tsCmbTrips,
            this.tsbDeleteTrip,
            this.tsbHideTrip});
            resources.ApplyResources(this.tsZedGraph, "tsZedGraph");
            this.tsZedGraph.Name = "tsZedGraph";
            // 
            // tsbXinTime
            // 
            this.tsbXinTime.CheckOnClick = true;
            this.tsbXinTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbXinTime.Image = EcoGraph.TimeButton;
            resources.ApplyResources(this.tsbXinTime, "tsbXinTime");
            this.tsbXinTime.Name = "tsbXinTime";
            this.tsbXinTime.Click += new System.EventHandler(this.tsbXinTime_Click);
            // 
            // tsbXinDistance
            // 
            this.tsbXinDistance.CheckOnClick = true;
            this.tsbXinDistance.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbXinDistance.Image = EcoGraph.DistanceButton;
            resources.ApplyResources(this.tsbXinDistance, "tsbXinDistance");
            this.tsbXinDistance.Name = "tsbXinDistance";
            this.tsbXinDistance.Click += new System.EventHandler(this.tsbXinDistance_Click);
            // 
            // tsSepBeginn
            // 
            this.tsSepBeginn.Name = "tsSepBeginn";
            resources.ApplyResources(this.tsSepBeginn, "tsSepBeginn");
            // 
            // tsddbFuel
            // 
            this.tsddbFuel.BackColor = System.Drawing.SystemColors.Control;
            this.tsddbFuel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbFuel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbsConsume,
            this.tsmiAvgConsume});
            this.tsddbFuel.Image = EcoGraph.FuelButton;
            resources.ApplyResources(this.tsddbFuel, "tsddbFuel");
            this.tsddbFuel.Name = "tsddbFuel";
            this.tsddbFuel.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAbsConsume
            // 
            this.tsmiAbsConsume.Checked = true;
            this.tsmiAbsConsume.CheckOnClick = true;
            this.tsmiAbsConsume.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAbsConsume.Image = EcoGraph.FuelButton;
            this.tsmiAbsConsume.Name = "tsmiAbsConsume";
            resources.ApplyResources(this.tsmiAbsConsume, "tsmiAbsConsume");
            this.tsmiAbsConsume.CheckedChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAbsConsume.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAvgConsume
            // 
            this.tsmiAvgConsume.CheckOnClick = true;
            this.tsmiAvgConsume.Image = EcoGraph.AvgFuelButton;
            this.tsmiAvgConsume.Name = "tsmiAvgConsume";
            resources.ApplyResources(this.tsmiAvgConsume, "tsmiAvgConsume");
            this.tsmiAvgConsume.CheckedChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAvgConsume.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsddbSpeed
            // 
            this.tsddbSpeed.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbSpeed.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbsSpeed,
            this.tsmiAvgSpeed});
            this.tsddbSpeed.Image = EcoGraph.SpeedButton;
            resources.ApplyResources(this.tsddbSpeed, "tsddbSpeed");
            this.tsddbSpeed.Name = "tsddbSpeed";
            this.tsddbSpeed.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAbsSpeed
            // 
            this.tsmiAbsSpeed.Checked = true;
            this.tsmiAbsSpeed.CheckOnClick = true;
            this.tsmiAbsSpeed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAbsSpeed.Image = EcoGraph.SpeedButton;
            this.tsmiAbsSpeed.Name = "tsmiAbsSpeed";
            resources.ApplyResources(this.tsmiAbsSpeed, "tsmiAbsSpeed");
            this.tsmiAbsSpeed.CheckedChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAbsSpeed.CheckStateChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAbsSpeed.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAvgSpeed
            // 
            this.tsmiAvgSpeed.CheckOnClick = true;
            this.tsmiAvgSpeed.Image = EcoGraph.AvgSpeedButton;
            this.tsmiAvgSpeed.Name = "tsmiAvgSpeed";
            resources.ApplyResources(this.tsmiAvgSpeed, "tsmiAvgSpeed");
            this.tsmiAvgSpeed.CheckedChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAvgSpeed.CheckStateChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAvgSpeed.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsddbEngineRounds
            // 
            this.tsddbEngineRounds.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbEngineRounds.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbsEngine,
            this.tsmiAvgEngine});
            this.tsddbEngineRounds.Image = EcoGraph.DrehzahlButton;
            resources.ApplyResources(this.tsddbEngineRounds, "tsddbEngineRounds");
            this.tsddbEngineRounds.Name = "tsddbEngineRounds";
            this.tsddbEngineRounds.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAbsEngine
            // 
            this.tsmiAbsEngine.Checked = true;
            this.tsmiAbsEngine.CheckOnClick = true;
            this.tsmiAbsEngine.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAbsEngine.Image = EcoGraph.DrehzahlButton;
            this.tsmiAbsEngine.Name = "tsmiAbsEngine";
            resources.ApplyResources(this.tsmiAbsEngine, "tsmiAbsEngine");
            this.tsmiAbsEngine.CheckStateChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAbsEngine.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAvgEngine
            // 
            this.tsmiAvgEngine.CheckOnClick = true;
            this.tsmiAvgEngine.Image = EcoGraph.AvgDrehzahlButton;
            this.tsmiAvgEngine.Name = "tsmiAvgEngine";
            resources.ApplyResources(this.tsmiAvgEngine, "tsmiAvgEngine");
            this.tsmiAvgEngine.CheckStateChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAvgEngine.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsbAcceleration
            // 
            this.tsbAcceleration.CheckOnClick = true;
            this.tsbAcceleration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbAcceleration.Image = EcoGraph.AccButton;
            resources.ApplyResources(this.tsbAcceleration, "tsbAcceleration");
            this.tsbAcceleration.Name = "tsbAcceleration";
            this.tsbAcceleration.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsbGearChange
            // 
            this.tsbGearChange.CheckOnClick = true;
            this.tsbGearChange.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGearChange.Image = EcoGraph.GearButton;
            resources.ApplyResources(this.tsbGearChange, "tsbGearChange");
            this.tsbGearChange.Name = "tsbGearChange";
            this.tsbGearChange.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsSepYAxis
            // 
            this.tsSepYAxis.Name = "tsSepYAxis";
            resources.ApplyResources(this.tsSepYAxis, "tsSepYAxis");
            // 
            // tsbSecondYAxis
            // 
            this.tsbSecondYAxis.CheckOnClick = true;
            this.tsbSecondYAxis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsbSecondYAxis, "tsbSecondYAxis");
            this.tsbSecondYAxis.Name = "tsbSecondYAxis";
            this.tsbSecondYAxis.CheckedChanged += new System.EventHandler(this.tsbSecondYAxis_CheckedChanged);
            // 
            // tsddbFuel2
            // 
            this.tsddbFuel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbFuel2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbsConsume2,
            this.tsmiAvgConsume2});
            resources.ApplyResources(this.tsddbFuel2, "tsddbFuel2");
            this.tsddbFuel2.Image = EcoGraph.FuelButton;
            this.tsddbFuel2.Name = "tsddbFuel2";
            this.tsddbFuel2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAbsConsume2
            // 
            this.tsmiAbsConsume2.Checked = true;
            this.tsmiAbsConsume2.CheckOnClick = true;
            this.tsmiAbsConsume2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAbsConsume2.Image = EcoGraph.FuelButton;
            this.tsmiAbsConsume2.Name = "tsmiAbsConsume2";
            resources.ApplyResources(this.tsmiAbsConsume2, "tsmiAbsConsume2");
            this.tsmiAbsConsume2.CheckStateChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAbsConsume2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAvgConsume2
            // 
            this.tsmiAvgConsume2.CheckOnClick = true;
            this.tsmiAvgConsume2.Image = EcoGraph.AvgFuelButton;
            this.tsmiAvgConsume2.Name = "tsmiAvgConsume2";
            resources.ApplyResources(this.tsmiAvgConsume2, "tsmiAvgConsume2");
            this.tsmiAvgConsume2.CheckStateChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAvgConsume2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsddbSpeed2
            // 
            this.tsddbSpeed2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbSpeed2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbsSpeed2,
            this.tsmiAvgSpeed2});
            resources.ApplyResources(this.tsddbSpeed2, "tsddbSpeed2");
            this.tsddbSpeed2.Image = EcoGraph.SpeedButton;
            this.tsddbSpeed2.Name = "tsddbSpeed2";
            this.tsddbSpeed2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAbsSpeed2
            // 
            this.tsmiAbsSpeed2.Checked = true;
            this.tsmiAbsSpeed2.CheckOnClick = true;
            this.tsmiAbsSpeed2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAbsSpeed2.Image = EcoGraph.SpeedButton;
            this.tsmiAbsSpeed2.Name = "tsmiAbsSpeed2";
            resources.ApplyResources(this.tsmiAbsSpeed2, "tsmiAbsSpeed2");
            this.tsmiAbsSpeed2.CheckStateChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAbsSpeed2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAvgSpeed2
            // 
            this.tsmiAvgSpeed2.CheckOnClick = true;
            this.tsmiAvgSpeed2.Image = EcoGraph.AvgSpeedButton;
            this.tsmiAvgSpeed2.Name = "tsmiAvgSpeed2";
            resources.ApplyResources(this.tsmiAvgSpeed2, "tsmiAvgSpeed2");
            this.tsmiAvgSpeed2.CheckStateChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAvgSpeed2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsddbEngineRounds2
            // 
            this.tsddbEngineRounds2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsddbEngineRounds2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAbsEngine2,
            this.tsmiAvgEngine2});
            resources.ApplyResources(this.tsddbEngineRounds2, "tsddbEngineRounds2");
            this.tsddbEngineRounds2.Image = EcoGraph.DrehzahlButton;
            this.tsddbEngineRounds2.Name = "tsddbEngineRounds2";
            this.tsddbEngineRounds2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAbsEngine2
            // 
            this.tsmiAbsEngine2.Checked = true;
            this.tsmiAbsEngine2.CheckOnClick = true;
            this.tsmiAbsEngine2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiAbsEngine2.Image = EcoGraph.DrehzahlButton;
            this.tsmiAbsEngine2.Name = "tsmiAbsEngine2";
            resources.ApplyResources(this.tsmiAbsEngine2, "tsmiAbsEngine2");
            this.tsmiAbsEngine2.CheckedChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAbsEngine2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsmiAvgEngine2
            // 
            this.tsmiAvgEngine2.CheckOnClick = true;
            this.tsmiAvgEngine2.Image = EcoGraph.AvgDrehzahlButton;
            this.tsmiAvgEngine2.Name = "tsmiAvgEngine2";
            resources.ApplyResources(this.tsmiAvgEngine2, "tsmiAvgEngine2");
            this.tsmiAvgEngine2.CheckedChanged += new System.EventHandler(this.ToolStripItem_CheckedChanged);
            this.tsmiAvgEngine2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsbAcceleration2
            // 
            this.tsbAcceleration2.CheckOnClick = true;
            this.tsbAcceleration2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbAcceleration2, "tsbAcceleration2");
            this.tsbAcceleration2.Image = EcoGraph.AccButton;
            this.tsbAcceleration2.Name = "tsbAcceleration2";
            this.tsbAcceleration2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsbGearChange2
            // 
            this.tsbGearChange2.CheckOnClick = true;
            this.tsbGearChange2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsbGearChange2, "tsbGearChange2");
            this.tsbGearChange2.Image = EcoGraph.GearButton;
            this.tsbGearChange2.Name = "tsbGearChange2";
            this.tsbGearChange2.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsSepY2Axis
            // 
            this.tsSepY2Axis.Name = "tsSepY2Axis";
            resources.ApplyResources(this.tsSepY2Axis, "tsSepY2Axis");
            // 
            // tsbGearTimes
            // 
            this.tsbGearTimes.CheckOnClick = true;
            this.tsbGearTimes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbGearTimes.Image = EcoGraph.GearTimesButton;
            resources.ApplyResources(this.tsbGearTimes, "tsbGearTimes");
            this.tsbGearTimes.Name = "tsbGearTimes";
            this.tsbGearTimes.Click += new System.EventHandler(this.ToolStripItem_Click);
            // 
            // tsSepTriplist
            // 
            this.tsSepTriplist.Name = "tsSepTriplist";
            resources.ApplyResources(this.tsSepTriplist, "tsSepTriplist");
            // 
            // tsCmbTrips
            // 
            this.tsCmbTrips.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tsCmbTrips.Name = "tsCmbTrips";
            resources.ApplyResources(this.tsCmbTrips, "tsCmbTrips");
            this.tsCmbTrips.SelectedIndexChanged += new System.EventHandler(this.tsCmbTrips_SelectedIndexChanged);
            // 
            // tsbDeleteTrip
            // 
            this.tsbDeleteTrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDeleteTrip.Image = EcoGraph.button_cancel;
            resources.ApplyResources(this.tsbDeleteTrip, "tsbDeleteTrip");
            this.tsbDeleteTrip.Name = "tsbDeleteTrip";
            this.tsbDeleteTrip.Click += new System.EventHandler(this.tsbDeleteTrip_Click);
            // 
            // tsbHideTrip
            // 
            this.tsbHideTrip.CheckOnClick = true;
            this.tsbHideTrip.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHideTrip.Image = EcoGraph.system;
            resources.ApplyResources(this.tsbHideTrip, "tsbHideTrip");
            this.tsbHideTrip.Name = "tsbHideTrip";
            this.tsbHideTrip.Click += new System.EventHandler(this.tsbHideTrip_Click);
            // 
            // ZedGraphForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zedGraphControl1);
            this.Controls.Add(this.tsZedGraph);
            this.Name = "ZedGraphForm";
            this.Load += new System.EventHandler(this.ZedGraphForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ZedGraphForm_Paint);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZedGraphForm_FormClosing);
            this.tsZedGraph.ResumeLayout(false);
            this.tsZedGraph.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ZedGraph.ZedGraphControl zedGraphControl1;
        private System.Windows.Forms.ToolStrip tsZedGraph;
        private System.Windows.Forms.ToolStripButton tsbXinTime;
        private System.Windows.Forms.ToolStripButton tsbXinDistance;
        private System.Windows.Forms.ToolStripSeparator tsSepBeginn;
        private System.Windows.Forms.ToolStripDropDownButton tsddbFuel;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbsConsume;
        private System.Windows.Forms.ToolStripMenuItem tsmiAvgConsume;
        private System.Windows.Forms.ToolStripDropDownButton tsddbSpeed;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbsSpeed;
        private System.Windows.Forms.ToolStripMenuItem tsmiAvgSpeed;
        private System.Windows.Forms.ToolStripDropDownButton tsddbEngineRounds;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbsEngine;
        private System.Windows.Forms.ToolStripMenuItem tsmiAvgEngine;
        private System.Windows.Forms.ToolStripButton tsbAcceleration;
        private System.Windows.Forms.ToolStripButton tsbGearChange;
        private System.Windows.Forms.ToolStripSeparator tsSepYAxis;
        private System.Windows.Forms.ToolStripButton tsbSecondYAxis;
        private System.Windows.Forms.ToolStripDropDownButton tsddbFuel2;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbsConsume2;
        private System.Windows.Forms.ToolStripMenuItem tsmiAvgConsume2;
        private System.Windows.Forms.ToolStripDropDownButton tsddbSpeed2;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbsSpeed2;
        private System.Windows.Forms.ToolStripMenuItem tsmiAvgSpeed2;
        private System.Windows.Forms.ToolStripDropDownButton tsddbEngineRounds2;
        private System.Windows.Forms.ToolStripMenuItem tsmiAbsEngine2;
        private System.Windows.Forms.ToolStripMenuItem tsmiAvgEngine2;
        private System.Windows.Forms.ToolStripButton tsbAcceleration2;
        private System.Windows.Forms.ToolStripButton tsbGearChange2;
        private System.Windows.Forms.ToolStripSeparator tsSepY2Axis;
        private System.Windows.Forms.ToolTip ttGraph;
        private System.Windows.Forms.ToolStripButton tsbGearTimes;
        private System.Windows.Forms.ToolStripSeparator tsSepTriplist;
        private System.Windows.Forms.ToolStripComboBox tsCmbTrips;
        private System.Windows.Forms.ToolStripButton tsbDeleteTrip;
        private System.Windows.Forms.ToolStripButton tsbHideTrip;
    }
}
