namespace LineSelector
{
    partial class LineSelectorArray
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
            this.tlpLineSelectorArray = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSelectorArray = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.tlpLineSelectorArray.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpLineSelectorArray
            // 
            this.tlpLineSelectorArray.ColumnCount = 2;
            this.tlpLineSelectorArray.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLineSelectorArray.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpLineSelectorArray.Controls.Add(this.pnlSelectorArray, 0, 0);
            this.tlpLineSelectorArray.Controls.Add(this.btnDown, 1, 3);
            this.tlpLineSelectorArray.Controls.Add(this.btnRemove, 1, 2);
            this.tlpLineSelectorArray.Controls.Add(this.btnAdd, 1, 1);
            this.tlpLineSelectorArray.Controls.Add(this.btnUp, 1, 0);
            this.tlpLineSelectorArray.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLineSelectorArray.Location = new System.Drawing.Point(0, 0);
            this.tlpLineSelectorArray.Name = "tlpLineSelectorArray";
            this.tlpLineSelectorArray.Padding = new System.Windows.Forms.Padding(2);
            this.tlpLineSelectorArray.RowCount = 4;
            this.tlpLineSelectorArray.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLineSelectorArray.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLineSelectorArray.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLineSelectorArray.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpLineSelectorArray.Size = new System.Drawing.Size(320, 156);
            this.tlpLineSelectorArray.TabIndex = 1;
            // 
            // pnlSelectorArray
            // 
            this.pnlSelectorArray.AutoScroll = true;
            this.pnlSelectorArray.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectorArray.Location = new System.Drawing.Point(5, 5);
            this.pnlSelectorArray.Name = "pnlSelectorArray";
            this.tlpLineSelectorArray.SetRowSpan(this.pnlSelectorArray, 4);
            this.pnlSelectorArray.Size = new System.Drawing.Size(272, 146);
            this.pnlSelectorArray.TabIndex = 1;
            // 
            // btnDown
            // 
            this.btnDown.Image = global::LineSelector.Properties.Resources._1downarrow;
            this.btnDown.Location = new System.Drawing.Point(283, 119);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(32, 32);
            this.btnDown.TabIndex = 5;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = global::LineSelector.Properties.Resources.edit_remove;
            this.btnRemove.Location = new System.Drawing.Point(283, 81);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(32, 32);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::LineSelector.Properties.Resources.edit_add;
            this.btnAdd.Location = new System.Drawing.Point(283, 43);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(32, 32);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = global::LineSelector.Properties.Resources._1uparrow;
            this.btnUp.Location = new System.Drawing.Point(283, 5);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(32, 32);
            this.btnUp.TabIndex = 4;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // LineSelectorArray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpLineSelectorArray);
            this.Name = "LineSelectorArray";
            this.Size = new System.Drawing.Size(320, 156);
            this.tlpLineSelectorArray.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpLineSelectorArray;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Panel pnlSelectorArray;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnDown;
    }
}
