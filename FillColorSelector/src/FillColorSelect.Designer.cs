#pragma warning disable 1591
namespace FillColorSelector
{
    partial class FillColorSelect
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillColorSelect));
            this.btnColor = new System.Windows.Forms.Button();
            this.tlpColor = new System.Windows.Forms.TableLayoutPanel();
            this.lblColor = new System.Windows.Forms.Label();
            this.dlgColorSelect = new System.Windows.Forms.ColorDialog();
            this.ttFillColor = new System.Windows.Forms.ToolTip(this.components);
            this.tlpColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnColor
            // 
            this.btnColor.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.btnColor, "btnColor");
            this.btnColor.Name = "btnColor";
            this.ttFillColor.SetToolTip(this.btnColor, resources.GetString("btnColor.ToolTip"));
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.BackColorChanged += new System.EventHandler(this.btnColor_BackColorChanged);
            this.btnColor.MouseLeave += new System.EventHandler(this.FillSelect_MouseLeave);
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            this.btnColor.MouseEnter += new System.EventHandler(this.FillSelect_MouseEnter);
            // 
            // tlpColor
            // 
            resources.ApplyResources(this.tlpColor, "tlpColor");
            this.tlpColor.Controls.Add(this.lblColor, 1, 0);
            this.tlpColor.Controls.Add(this.btnColor, 0, 0);
            this.tlpColor.Name = "tlpColor";
            // 
            // lblColor
            // 
            resources.ApplyResources(this.lblColor, "lblColor");
            this.lblColor.Name = "lblColor";
            this.lblColor.MouseLeave += new System.EventHandler(this.FillSelect_MouseLeave);
            this.lblColor.Click += new System.EventHandler(this.FillColorSelect_Click);
            this.lblColor.MouseEnter += new System.EventHandler(this.FillSelect_MouseEnter);
            // 
            // dlgColorSelect
            // 
            this.dlgColorSelect.AnyColor = true;
            this.dlgColorSelect.FullOpen = true;
            // 
            // FillColorSelect
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpColor);
            this.Name = "FillColorSelect";
            this.MouseLeave += new System.EventHandler(this.FillSelect_MouseLeave);
            this.Resize += new System.EventHandler(this.FillColorSelect_Resize);
            this.MouseEnter += new System.EventHandler(this.FillSelect_MouseEnter);
            this.tlpColor.ResumeLayout(false);
            this.tlpColor.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.TableLayoutPanel tlpColor;
        private System.Windows.Forms.Label lblColor;
        private System.Windows.Forms.ColorDialog dlgColorSelect;
        private System.Windows.Forms.ToolTip ttFillColor;
    }
}
#pragma warning restore 1591
