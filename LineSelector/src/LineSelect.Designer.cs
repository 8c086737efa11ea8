namespace LineSelector
{
    partial class LineSelect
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpLine = new System.Windows.Forms.TableLayoutPanel();
            this.btnColor = new System.Windows.Forms.Button();
            this.cmbDashStyle = new System.Windows.Forms.ComboBox();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.pnlPreview = new System.Windows.Forms.Panel();
            this.dlgColorSelect = new System.Windows.Forms.ColorDialog();
            this.ttLine = new System.Windows.Forms.ToolTip(this.components);
            this.tlpLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpLine
            // 
            this.tlpLine.ColumnCount = 4;
            this.tlpLine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tlpLine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tlpLine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tlpLine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLine.Controls.Add(this.btnColor, 0, 0);
            this.tlpLine.Controls.Add(this.cmbDashStyle, 1, 0);
            this.tlpLine.Controls.Add(this.nudWidth, 2, 0);
            this.tlpLine.Controls.Add(this.pnlPreview, 3, 0);
            this.tlpLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLine.Location = new System.Drawing.Point(0, 0);
            this.tlpLine.Name = "tlpLine";
            this.tlpLine.RowCount = 1;
            this.tlpLine.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLine.Size = new System.Drawing.Size(220, 27);
            this.tlpLine.TabIndex = 0;
            this.tlpLine.Click += new System.EventHandler(this.LineSelect_Click);
            this.tlpLine.MouseEnter += new System.EventHandler(this.LineSelect_MouseEnter);
            this.tlpLine.MouseLeave += new System.EventHandler(this.LineSelect_MouseLeave);
            // 
            // btnColor
            // 
            this.btnColor.BackColor = System.Drawing.Color.Black;
            this.btnColor.Margin = new System.Windows.Forms.Padding(2);
            this.btnColor.Name = "btnColor";
            this.btnColor.Size = new System.Drawing.Size(40, 21);
            this.btnColor.TabIndex = 0;
            this.ttLine.SetToolTip(this.btnColor, "Choose colour");
            this.btnColor.UseVisualStyleBackColor = false;
            this.btnColor.BackColorChanged += new System.EventHandler(this.btnColor_BackColorChanged);
            this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
            this.btnColor.MouseEnter += new System.EventHandler(this.LineSelect_MouseEnter);
            this.btnColor.MouseLeave += new System.EventHandler(this.LineSelect_MouseLeave);
            // 
            // cmbDashStyle
            // 
            this.cmbDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDashStyle.Margin = new System.Windows.Forms.Padding(2);
            this.cmbDashStyle.Name = "cmbDashStyle";
            this.cmbDashStyle.Size = new System.Drawing.Size(90, 21);
            this.cmbDashStyle.TabIndex = 1;
            this.ttLine.SetToolTip(this.cmbDashStyle, "Dash style");
            this.cmbDashStyle.SelectedIndexChanged += new System.EventHandler(this.cmbDashStyle_SelectedIndexChanged);
            // 
            // nudWidth
            // 
            this.nudWidth.DecimalPlaces = 1;
            this.nudWidth.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.nudWidth.Margin = new System.Windows.Forms.Padding(2);
            this.nudWidth.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            this.nudWidth.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(50, 20);
            this.nudWidth.TabIndex = 2;
            this.ttLine.SetToolTip(this.nudWidth, "Line width");
            this.nudWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudWidth.ValueChanged += new System.EventHandler(this.nudWidth_ValueChanged);
            // 
            // pnlPreview
            // 
            this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPreview.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.TabIndex = 3;
            this.pnlPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPreview_Paint);
            this.pnlPreview.Click += new System.EventHandler(this.LineSelect_Click);
            this.pnlPreview.MouseEnter += new System.EventHandler(this.LineSelect_MouseEnter);
            this.pnlPreview.MouseLeave += new System.EventHandler(this.LineSelect_MouseLeave);
            // 
            // dlgColorSelect
            // 
            this.dlgColorSelect.AnyColor = true;
            this.dlgColorSelect.FullOpen = true;
            // 
            // LineSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpLine);
            this.Name = "LineSelect";
            this.Size = new System.Drawing.Size(260, 27);
            this.MouseEnter += new System.EventHandler(this.LineSelect_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.LineSelect_MouseLeave);
            this.Resize += new System.EventHandler(this.LineSelect_Resize);
            this.tlpLine.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudWidth)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpLine;
        private System.Windows.Forms.Button btnColor;
        private System.Windows.Forms.ComboBox cmbDashStyle;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.Panel pnlPreview;
        private System.Windows.Forms.ColorDialog dlgColorSelect;
        private System.Windows.Forms.ToolTip ttLine;
    }
}
