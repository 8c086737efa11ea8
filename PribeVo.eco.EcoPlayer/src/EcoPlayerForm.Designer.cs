namespace PribeVo.eco.EcoPlayer
{
    partial class EcoPlayerForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            PribeVo.eco.EcoPlayer.EcoPlayer ecoPlayer1 = new PribeVo.eco.EcoPlayer.EcoPlayer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EcoPlayerForm));
            this.ecoPlayerControl1 = new PribeVo.eco.EcoPlayer.EcoPlayerControl();
            this.SuspendLayout();
            // 
            // ecoPlayerControl1
            // 
            this.ecoPlayerControl1.AllowDrop = true;
            this.ecoPlayerControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ecoPlayerControl1.BackColor = System.Drawing.Color.Black;
            ecoPlayer1.Filename = "";
            ecoPlayer1.FuelType = default(PribeVo.TaldaNo.CarTypes.FuelTypes);
            ecoPlayer1.IsChanged = false;
            ecoPlayer1.IsDeleted = false;
            ecoPlayer1.PlayableObjects = ((System.Collections.ObjectModel.Collection<PribeVo.TaldaNo.IEcoPlayable>)(resources.GetObject("ecoPlayer1.PlayableObjects")));
            ecoPlayer1.ShowAverageConsume = default(PribeVo.eco.AlbeVioBase.OutputAverageConsumeTypes);
            ecoPlayer1.ShowCurrentConsume = false;
            ecoPlayer1.ShowGallons = false;
            ecoPlayer1.ShowMiles = false;
            ecoPlayer1.Trips = ((System.Collections.ObjectModel.Collection<PribeVo.eco.EcoTrip.Trip>)(resources.GetObject("ecoPlayer1.Trips")));
            this.ecoPlayerControl1.BaseObject = ecoPlayer1;
            this.ecoPlayerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ecoPlayerControl1.FuelType = default(PribeVo.TaldaNo.CarTypes.FuelTypes);
            this.ecoPlayerControl1.Location = new System.Drawing.Point(0, 0);
            this.ecoPlayerControl1.MaxEngineRounds = 5000F;
            this.ecoPlayerControl1.MaxSpeed = 240F;
            this.ecoPlayerControl1.Name = "ecoPlayerControl1";
            this.ecoPlayerControl1.ShowGallons = false;
            this.ecoPlayerControl1.ShowMiles = false;
            this.ecoPlayerControl1.Size = new System.Drawing.Size(1030, 556);
            this.ecoPlayerControl1.TabIndex = 0;
            this.ecoPlayerControl1.Title = "Titel";
            this.ecoPlayerControl1.Trip = null;
            // 
            // EcoPlayerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1030, 556);
            this.Controls.Add(this.ecoPlayerControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EcoPlayerForm";
            this.Text = "EcoPlayerForm";
            this.Deactivate += new System.EventHandler(this.EcoPlayerForm_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EcoPlayerForm_FormClosing);
            this.Load += new System.EventHandler(this.EcoPlayerForm_Load);
            this.ResizeEnd += new System.EventHandler(this.EcoPlayerForm_ResizeEnd);
            this.ResumeLayout(false);

        }

        #endregion

        private EcoPlayerControl ecoPlayerControl1;
    }
}
