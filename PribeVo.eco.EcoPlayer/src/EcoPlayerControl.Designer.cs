namespace PribeVo.eco.EcoPlayer {
    partial class EcoPlayerControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EcoPlayerControl));
            GaugeControl.GaugeMarker gaugeMarker1 = new GaugeControl.GaugeMarker();
            this.lblBrake = new System.Windows.Forms.Label();
            this.lblDistance = new System.Windows.Forms.Label();
            this.lblConsumption = new System.Windows.Forms.Label();
            this.tlpInstrumente = new System.Windows.Forms.TableLayoutPanel();
            this.cbAccelerator = new ColorMeterLib.ColorBar();
            this.lblGearBehavior = new System.Windows.Forms.Label();
            this.ledBrake = new GfxElements.LEDControl();
            this.cbConsume = new ColorMeterLib.ColorBar();
            this.lblDuration = new System.Windows.Forms.Label();
            this.gEngine = new GaugeControl.Gauge();
            this.gSpeed = new GaugeControl.Gauge();
            this.lblGearShifts = new System.Windows.Forms.Label();
            this.cbAcceleration = new ColorMeterLib.ColorBar();
            this.lblAcc = new System.Windows.Forms.Label();
            this.colorBars1 = new ColorBarsLib.ColorBars();
            this.lblEngineLabel = new System.Windows.Forms.Label();
            this.lblEngineRounds = new System.Windows.Forms.Label();
            this.lblBrakeTime = new System.Windows.Forms.Label();
            this.lblBrakeCount = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.flpGearView = new System.Windows.Forms.FlowLayoutPanel();
            this.lblCurrentGear = new System.Windows.Forms.Label();
            this.lblCurrentGearValue = new System.Windows.Forms.Label();
            this.chkShowRanges = new System.Windows.Forms.CheckBox();
            this.cbRetarder = new ColorMeterLib.ColorBar();
            this.lblAccelerator = new System.Windows.Forms.Label();
            this.playerControl = new PlayerControl.Player();
            this.tlpInstrumente.SuspendLayout();
            this.flpGearView.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBrake
            // 
            resources.ApplyResources(this.lblBrake, "lblBrake");
            this.lblBrake.ForeColor = System.Drawing.Color.White;
            this.lblBrake.Name = "lblBrake";
            // 
            // lblDistance
            // 
            resources.ApplyResources(this.lblDistance, "lblDistance");
            this.lblDistance.ForeColor = System.Drawing.Color.White;
            this.lblDistance.Name = "lblDistance";
            // 
            // lblConsumption
            // 
            resources.ApplyResources(this.lblConsumption, "lblConsumption");
            this.lblConsumption.ForeColor = System.Drawing.Color.White;
            this.lblConsumption.Name = "lblConsumption";
            // 
            // tlpInstrumente
            // 
            resources.ApplyResources(this.tlpInstrumente, "tlpInstrumente");
            this.tlpInstrumente.Controls.Add(this.cbAccelerator, 3, 5);
            this.tlpInstrumente.Controls.Add(this.lblGearBehavior, 0, 6);
            this.tlpInstrumente.Controls.Add(this.ledBrake, 4, 0);
            this.tlpInstrumente.Controls.Add(this.cbConsume, 1, 2);
            this.tlpInstrumente.Controls.Add(this.lblConsumption, 1, 1);
            this.tlpInstrumente.Controls.Add(this.lblDistance, 2, 5);
            this.tlpInstrumente.Controls.Add(this.lblDuration, 4, 6);
            this.tlpInstrumente.Controls.Add(this.lblBrake, 5, 1);
            this.tlpInstrumente.Controls.Add(this.gEngine, 6, 2);
            this.tlpInstrumente.Controls.Add(this.gSpeed, 2, 2);
            this.tlpInstrumente.Controls.Add(this.lblGearShifts, 1, 6);
            this.tlpInstrumente.Controls.Add(this.cbAcceleration, 4, 2);
            this.tlpInstrumente.Controls.Add(this.lblAcc, 4, 5);
            this.tlpInstrumente.Controls.Add(this.colorBars1, 0, 1);
            this.tlpInstrumente.Controls.Add(this.lblEngineLabel, 7, 5);
            this.tlpInstrumente.Controls.Add(this.lblEngineRounds, 6, 5);
            this.tlpInstrumente.Controls.Add(this.lblBrakeTime, 5, 0);
            this.tlpInstrumente.Controls.Add(this.lblBrakeCount, 4, 1);
            this.tlpInstrumente.Controls.Add(this.lblTitle, 0, 0);
            this.tlpInstrumente.Controls.Add(this.flpGearView, 2, 1);
            this.tlpInstrumente.Controls.Add(this.chkShowRanges, 7, 6);
            this.tlpInstrumente.Controls.Add(this.cbRetarder, 6, 0);
            this.tlpInstrumente.Controls.Add(this.lblAccelerator, 3, 7);
            this.tlpInstrumente.Name = "tlpInstrumente";
            // 
            // cbAccelerator
            // 
            this.cbAccelerator.BarHeight = 5;
            this.cbAccelerator.BarSpace = 2;
            resources.ApplyResources(this.cbAccelerator, "cbAccelerator");
            this.cbAccelerator.FillColor = System.Drawing.Color.Blue;
            this.cbAccelerator.FillImage = null;
            this.cbAccelerator.FillStyle = ColorMeterLib.ColorBar.FillStyles.Fill;
            this.cbAccelerator.ForeColor = System.Drawing.Color.White;
            this.cbAccelerator.GradientColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Blue};
            this.cbAccelerator.GradientDirection = ColorMeterLib.ColorBar.ValueDirections.HighToLow;
            this.cbAccelerator.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.cbAccelerator.InnerBorderColor = System.Drawing.Color.White;
            this.cbAccelerator.InnerBorderLowColor = System.Drawing.Color.Red;
            this.cbAccelerator.InnerBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbAccelerator.MaxValue = 1F;
            this.cbAccelerator.MinValue = 0F;
            this.cbAccelerator.Name = "cbAccelerator";
            this.tlpInstrumente.SetRowSpan(this.cbAccelerator, 2);
            this.cbAccelerator.ScaleAlignment = ColorMeterLib.ColorBar.ScaleAlignments.BottomLeft;
            this.cbAccelerator.ScaleDirection = ColorMeterLib.ColorBar.ValueDirections.LowToHigh;
            this.cbAccelerator.ScaleFormat = "P0";
            this.cbAccelerator.ScaleLength = 10;
            this.cbAccelerator.ScaleSmallLength = 5;
            this.cbAccelerator.ScaleSmallStep = 0.1F;
            this.cbAccelerator.ScaleStep = 4F;
            this.cbAccelerator.ShowPeek = false;
            this.cbAccelerator.ShowTextValue = false;
            this.cbAccelerator.Value = 0F;
            this.cbAccelerator.ValuePointer = ColorMeterLib.ColorBar.ValuePointers.GrowHighToLow;
            // 
            // lblGearBehavior
            // 
            resources.ApplyResources(this.lblGearBehavior, "lblGearBehavior");
            this.lblGearBehavior.ForeColor = System.Drawing.Color.White;
            this.lblGearBehavior.Name = "lblGearBehavior";
            // 
            // ledBrake
            // 
            this.ledBrake.BackColor = System.Drawing.Color.Transparent;
            this.ledBrake.BorderColor = System.Drawing.Color.Silver;
            this.ledBrake.BorderWidth = 2;
            this.ledBrake.LEDColor = System.Drawing.Color.Maroon;
            resources.ApplyResources(this.ledBrake, "ledBrake");
            this.ledBrake.Name = "ledBrake";
            // 
            // cbConsume
            // 
            resources.ApplyResources(this.cbConsume, "cbConsume");
            this.cbConsume.BarHeight = 5;
            this.cbConsume.BarSpace = 2;
            this.cbConsume.FillColor = System.Drawing.Color.Yellow;
            this.cbConsume.FillImage = null;
            this.cbConsume.FillStyle = ColorMeterLib.ColorBar.FillStyles.FillGradient;
            this.cbConsume.ForeColor = System.Drawing.Color.White;
            this.cbConsume.GradientColors = new System.Drawing.Color[] {
        System.Drawing.Color.Red,
        System.Drawing.Color.Red,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Green,
        System.Drawing.Color.Green};
            this.cbConsume.GradientDirection = ColorMeterLib.ColorBar.ValueDirections.LowToHigh;
            this.cbConsume.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.cbConsume.InnerBorderColor = System.Drawing.Color.White;
            this.cbConsume.InnerBorderLowColor = System.Drawing.Color.DarkGray;
            this.cbConsume.InnerBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbConsume.MaxValue = 15F;
            this.cbConsume.MinValue = 0F;
            this.cbConsume.Name = "cbConsume";
            this.tlpInstrumente.SetRowSpan(this.cbConsume, 4);
            this.cbConsume.ScaleAlignment = ColorMeterLib.ColorBar.ScaleAlignments.TopRight;
            this.cbConsume.ScaleDirection = ColorMeterLib.ColorBar.ValueDirections.HighToLow;
            this.cbConsume.ScaleFormat = "F1";
            this.cbConsume.ScaleLength = 5;
            this.cbConsume.ScaleSmallLength = 2;
            this.cbConsume.ScaleSmallStep = 1F;
            this.cbConsume.ScaleStep = 15F;
            this.cbConsume.Value = 0F;
            this.cbConsume.ValuePointer = ColorMeterLib.ColorBar.ValuePointers.ArrowInside;
            // 
            // lblDuration
            // 
            resources.ApplyResources(this.lblDuration, "lblDuration");
            this.lblDuration.BackColor = System.Drawing.Color.Black;
            this.tlpInstrumente.SetColumnSpan(this.lblDuration, 3);
            this.lblDuration.ForeColor = System.Drawing.Color.White;
            this.lblDuration.Name = "lblDuration";
            // 
            // gEngine
            // 
            this.gEngine.BackColor = System.Drawing.Color.Transparent;
            this.gEngine.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.gEngine.BorderWidth = 8F;
            this.gEngine.CenterLocation = new System.Drawing.Point(151, 146);
            this.tlpInstrumente.SetColumnSpan(this.gEngine, 2);
            resources.ApplyResources(this.gEngine, "gEngine");
            this.gEngine.DrawMarker = true;
            this.gEngine.DrawRanges = true;
            this.gEngine.EndValue = 5000F;
            this.gEngine.FontSpace = 12F;
            this.gEngine.ForeColor = System.Drawing.Color.White;
            this.gEngine.GaugeColor = System.Drawing.Color.Black;
            this.gEngine.Glossiness = 70F;
            this.gEngine.InnerBorderColor = System.Drawing.Color.Gray;
            this.gEngine.InnerColor = System.Drawing.Color.Gray;
            this.gEngine.MainInterval = 500;
            this.gEngine.MainScaleColor = System.Drawing.Color.White;
            this.gEngine.Marker = new GaugeControl.GaugeMarker[0];
            this.gEngine.Name = "gEngine";
            this.gEngine.Ranges = null;
            this.tlpInstrumente.SetRowSpan(this.gEngine, 3);
            this.gEngine.SubInterval = 100;
            this.gEngine.SubScaleColor = System.Drawing.Color.LightBlue;
            this.gEngine.Values = ((System.Collections.ObjectModel.Collection<float>)(resources.GetObject("gEngine.Values")));
            // 
            // gSpeed
            // 
            this.gSpeed.BackColor = System.Drawing.Color.Transparent;
            this.gSpeed.BorderColor = System.Drawing.Color.AliceBlue;
            this.gSpeed.BorderWidth = 8F;
            this.gSpeed.CenterLocation = new System.Drawing.Point(149, 146);
            this.tlpInstrumente.SetColumnSpan(this.gSpeed, 2);
            resources.ApplyResources(this.gSpeed, "gSpeed");
            this.gSpeed.DrawMarker = true;
            this.gSpeed.DrawRanges = true;
            this.gSpeed.ForeColor = System.Drawing.Color.White;
            this.gSpeed.GaugeColor = System.Drawing.Color.Black;
            this.gSpeed.Glossiness = 70F;
            this.gSpeed.InnerBorderColor = System.Drawing.Color.Gray;
            this.gSpeed.InnerColor = System.Drawing.Color.Gray;
            this.gSpeed.MainScaleColor = System.Drawing.Color.White;
            gaugeMarker1.Color = System.Drawing.Color.Red;
            gaugeMarker1.MarkerScaleLength = 10F;
            gaugeMarker1.Value = 50F;
            this.gSpeed.Marker = new GaugeControl.GaugeMarker[] {
        gaugeMarker1};
            this.gSpeed.Name = "gSpeed";
            this.gSpeed.Ranges = null;
            this.tlpInstrumente.SetRowSpan(this.gSpeed, 3);
            this.gSpeed.SubScaleColor = System.Drawing.Color.LightBlue;
            this.gSpeed.Values = ((System.Collections.ObjectModel.Collection<float>)(resources.GetObject("gSpeed.Values")));
            // 
            // lblGearShifts
            // 
            resources.ApplyResources(this.lblGearShifts, "lblGearShifts");
            this.lblGearShifts.ForeColor = System.Drawing.Color.White;
            this.lblGearShifts.Name = "lblGearShifts";
            // 
            // cbAcceleration
            // 
            resources.ApplyResources(this.cbAcceleration, "cbAcceleration");
            this.cbAcceleration.BarHeight = 5;
            this.cbAcceleration.BarSpace = 2;
            this.tlpInstrumente.SetColumnSpan(this.cbAcceleration, 2);
            this.cbAcceleration.FillColor = System.Drawing.Color.Yellow;
            this.cbAcceleration.FillImage = null;
            this.cbAcceleration.FillStyle = ColorMeterLib.ColorBar.FillStyles.FillGradient;
            this.cbAcceleration.ForeColor = System.Drawing.Color.White;
            this.cbAcceleration.GradientColors = new System.Drawing.Color[] {
        System.Drawing.Color.Red,
        System.Drawing.Color.Red,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Green,
        System.Drawing.Color.Green,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Yellow,
        System.Drawing.Color.Red,
        System.Drawing.Color.Red};
            this.cbAcceleration.GradientDirection = ColorMeterLib.ColorBar.ValueDirections.HighToLow;
            this.cbAcceleration.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.cbAcceleration.InnerBorderColor = System.Drawing.Color.White;
            this.cbAcceleration.InnerBorderLowColor = System.Drawing.Color.DarkGray;
            this.cbAcceleration.InnerBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbAcceleration.MaxValue = 4F;
            this.cbAcceleration.MinValue = -4F;
            this.cbAcceleration.Name = "cbAcceleration";
            this.tlpInstrumente.SetRowSpan(this.cbAcceleration, 3);
            this.cbAcceleration.ScaleAlignment = ColorMeterLib.ColorBar.ScaleAlignments.TopRight;
            this.cbAcceleration.ScaleDirection = ColorMeterLib.ColorBar.ValueDirections.HighToLow;
            this.cbAcceleration.ScaleFormat = "F";
            this.cbAcceleration.ScaleLength = 5;
            this.cbAcceleration.ScaleSmallLength = 2;
            this.cbAcceleration.ScaleSmallStep = 1F;
            this.cbAcceleration.ScaleStep = 10F;
            this.cbAcceleration.Value = 0F;
            this.cbAcceleration.ValuePointer = ColorMeterLib.ColorBar.ValuePointers.Arrow;
            // 
            // lblAcc
            // 
            resources.ApplyResources(this.lblAcc, "lblAcc");
            this.tlpInstrumente.SetColumnSpan(this.lblAcc, 2);
            this.lblAcc.ForeColor = System.Drawing.Color.White;
            this.lblAcc.Name = "lblAcc";
            // 
            // colorBars1
            // 
            resources.ApplyResources(this.colorBars1, "colorBars1");
            this.colorBars1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.colorBars1.Colors = ((System.Collections.ObjectModel.Collection<System.Drawing.Color>)(resources.GetObject("colorBars1.Colors")));
            this.colorBars1.ForeColor = System.Drawing.Color.White;
            this.colorBars1.Labels = ((System.Collections.ObjectModel.Collection<string>)(resources.GetObject("colorBars1.Labels")));
            this.colorBars1.Name = "colorBars1";
            this.tlpInstrumente.SetRowSpan(this.colorBars1, 5);
            this.colorBars1.ShowValue = true;
            this.colorBars1.ValueFormat = "P";
            // 
            // lblEngineLabel
            // 
            resources.ApplyResources(this.lblEngineLabel, "lblEngineLabel");
            this.lblEngineLabel.BackColor = System.Drawing.Color.Black;
            this.lblEngineLabel.ForeColor = System.Drawing.Color.White;
            this.lblEngineLabel.Name = "lblEngineLabel";
            // 
            // lblEngineRounds
            // 
            resources.ApplyResources(this.lblEngineRounds, "lblEngineRounds");
            this.lblEngineRounds.BackColor = System.Drawing.Color.Black;
            this.lblEngineRounds.ForeColor = System.Drawing.Color.White;
            this.lblEngineRounds.Name = "lblEngineRounds";
            // 
            // lblBrakeTime
            // 
            resources.ApplyResources(this.lblBrakeTime, "lblBrakeTime");
            this.lblBrakeTime.ForeColor = System.Drawing.Color.White;
            this.lblBrakeTime.Name = "lblBrakeTime";
            // 
            // lblBrakeCount
            // 
            resources.ApplyResources(this.lblBrakeCount, "lblBrakeCount");
            this.lblBrakeCount.ForeColor = System.Drawing.Color.White;
            this.lblBrakeCount.Name = "lblBrakeCount";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.tlpInstrumente.SetColumnSpan(this.lblTitle, 4);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Name = "lblTitle";
            // 
            // flpGearView
            // 
            this.tlpInstrumente.SetColumnSpan(this.flpGearView, 2);
            this.flpGearView.Controls.Add(this.lblCurrentGear);
            this.flpGearView.Controls.Add(this.lblCurrentGearValue);
            resources.ApplyResources(this.flpGearView, "flpGearView");
            this.flpGearView.Name = "flpGearView";
            // 
            // lblCurrentGear
            // 
            resources.ApplyResources(this.lblCurrentGear, "lblCurrentGear");
            this.lblCurrentGear.ForeColor = System.Drawing.Color.White;
            this.lblCurrentGear.Name = "lblCurrentGear";
            // 
            // lblCurrentGearValue
            // 
            resources.ApplyResources(this.lblCurrentGearValue, "lblCurrentGearValue");
            this.lblCurrentGearValue.ForeColor = System.Drawing.Color.White;
            this.lblCurrentGearValue.Name = "lblCurrentGearValue";
            // 
            // chkShowRanges
            // 
            resources.ApplyResources(this.chkShowRanges, "chkShowRanges");
            this.chkShowRanges.ForeColor = System.Drawing.Color.White;
            this.chkShowRanges.Name = "chkShowRanges";
            this.chkShowRanges.UseVisualStyleBackColor = true;
            this.chkShowRanges.CheckedChanged += new System.EventHandler(this.chkShowRanges_CheckedChanged);
            // 
            // cbRetarder
            // 
            this.cbRetarder.BarHeight = 5;
            this.cbRetarder.BarSpace = 2;
            this.tlpInstrumente.SetColumnSpan(this.cbRetarder, 2);
            resources.ApplyResources(this.cbRetarder, "cbRetarder");
            this.cbRetarder.FillColor = System.Drawing.Color.Blue;
            this.cbRetarder.FillImage = null;
            this.cbRetarder.FillStyle = ColorMeterLib.ColorBar.FillStyles.Fill;
            this.cbRetarder.ForeColor = System.Drawing.Color.White;
            this.cbRetarder.GradientColors = new System.Drawing.Color[] {
        System.Drawing.Color.Blue,
        System.Drawing.Color.Blue};
            this.cbRetarder.GradientDirection = ColorMeterLib.ColorBar.ValueDirections.HighToLow;
            this.cbRetarder.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.cbRetarder.InnerBorderColor = System.Drawing.Color.White;
            this.cbRetarder.InnerBorderLowColor = System.Drawing.Color.Red;
            this.cbRetarder.InnerBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cbRetarder.MaxValue = 1F;
            this.cbRetarder.MinValue = 0F;
            this.cbRetarder.Name = "cbRetarder";
            this.tlpInstrumente.SetRowSpan(this.cbRetarder, 2);
            this.cbRetarder.ScaleAlignment = ColorMeterLib.ColorBar.ScaleAlignments.BottomLeft;
            this.cbRetarder.ScaleDirection = ColorMeterLib.ColorBar.ValueDirections.LowToHigh;
            this.cbRetarder.ScaleFormat = "P0";
            this.cbRetarder.ScaleLength = 10;
            this.cbRetarder.ScaleSmallLength = 5;
            this.cbRetarder.ScaleSmallStep = 0.1F;
            this.cbRetarder.ScaleStep = 4F;
            this.cbRetarder.ShowPeek = false;
            this.cbRetarder.ShowTextValue = false;
            this.cbRetarder.Value = 0F;
            this.cbRetarder.ValuePointer = ColorMeterLib.ColorBar.ValuePointers.GrowHighToLow;
            // 
            // lblAccelerator
            // 
            resources.ApplyResources(this.lblAccelerator, "lblAccelerator");
            this.lblAccelerator.ForeColor = System.Drawing.Color.White;
            this.lblAccelerator.Name = "lblAccelerator";
            // 
            // playerControl
            // 
            this.playerControl.AllowDrop = true;
            resources.ApplyResources(this.playerControl, "playerControl");
            this.playerControl.ForeColor = System.Drawing.Color.White;
            this.playerControl.LargeChange = 5;
            this.playerControl.MaxValue = 100;
            this.playerControl.MinValue = 0;
            this.playerControl.Name = "playerControl";
            this.playerControl.SmallChange = 1;
            this.playerControl.SpeedFactorText = "1.0x";
            this.playerControl.TickFrequency = 1;
            this.playerControl.Value = 0;
            this.playerControl.PlayerButtonClicked += new PlayerControl.Player.PlayerControlEventHandler(this.playerControl_PlayerButtonClicked);
            // 
            // EcoPlayerControl
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.tlpInstrumente);
            this.Controls.Add(this.playerControl);
            this.Name = "EcoPlayerControl";
            this.tlpInstrumente.ResumeLayout(false);
            this.tlpInstrumente.PerformLayout();
            this.flpGearView.ResumeLayout(false);
            this.flpGearView.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private GaugeControl.Gauge gSpeed;
        private PlayerControl.Player playerControl;
        private GfxElements.LEDControl ledBrake;
        private System.Windows.Forms.Label lblBrake;
        private System.Windows.Forms.Label lblDistance;
        private ColorMeterLib.ColorBar cbConsume;
        private System.Windows.Forms.Label lblConsumption;
        private System.Windows.Forms.TableLayoutPanel tlpInstrumente;
        private GaugeControl.Gauge gEngine;
        private ColorMeterLib.ColorBar cbAcceleration;
        private System.Windows.Forms.Label lblAcc;
        private ColorBarsLib.ColorBars colorBars1;
        private System.Windows.Forms.Label lblEngineLabel;
        private System.Windows.Forms.Label lblEngineRounds;
        private System.Windows.Forms.Label lblGearBehavior;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblGearShifts;
        private System.Windows.Forms.Label lblBrakeTime;
        private System.Windows.Forms.Label lblBrakeCount;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.FlowLayoutPanel flpGearView;
        private System.Windows.Forms.Label lblCurrentGear;
        private System.Windows.Forms.Label lblCurrentGearValue;
        private System.Windows.Forms.CheckBox chkShowRanges;
        private ColorMeterLib.ColorBar cbRetarder;
        private System.Windows.Forms.Label lblAccelerator;
        private ColorMeterLib.ColorBar cbAccelerator;
    }
}
