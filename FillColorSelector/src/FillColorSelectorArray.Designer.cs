namespace FillColorSelector
{
    partial class FillColorSelectorArray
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
            this.tlpFillColorSelectorArray = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSelectorArray = new System.Windows.Forms.Panel();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.tlpFillColorSelectorArray.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpFillColorSelectorArray
            // 
            this.tlpFillColorSelectorArray.ColumnCount = 2;
            this.tlpFillColorSelectorArray.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpFillColorSelectorArray.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFillColorSelectorArray.Controls.Add(this.pnlSelectorArray, 0, 0);
            this.tlpFillColorSelectorArray.Controls.Add(this.btnDown, 1, 3);
            this.tlpFillColorSelectorArray.Controls.Add(this.btnRemove, 1, 2);
            this.tlpFillColorSelectorArray.Controls.Add(this.btnAdd, 1, 1);
            this.tlpFillColorSelectorArray.Controls.Add(this.btnUp, 1, 0);
            this.tlpFillColorSelectorArray.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFillColorSelectorArray.Location = new System.Drawing.Point(0, 0);
            this.tlpFillColorSelectorArray.Name = "tlpFillColorSelectorArray";
            this.tlpFillColorSelectorArray.Padding = new System.Windows.Forms.Padding(2);
            this.tlpFillColorSelectorArray.RowCount = 4;
            this.tlpFillColorSelectorArray.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFillColorSelectorArray.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFillColorSelectorArray.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFillColorSelectorArray.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFillColorSelectorArray.Size = new System.Drawing.Size(269, 156);
            this.tlpFillColorSelectorArray.TabIndex = 1;
            // 
            // pnlSelectorArray
            // 
            this.pnlSelectorArray.AutoScroll = true;
            this.pnlSelectorArray.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSelectorArray.Location = new System.Drawing.Point(5, 5);
            this.pnlSelectorArray.Name = "pnlSelectorArray";
            this.tlpFillColorSelectorArray.SetRowSpan(this.pnlSelectorArray, 4);
            this.pnlSelectorArray.Size = new System.Drawing.Size(221, 146);
            this.pnlSelectorArray.TabIndex = 1;
            // 
            // btnDown
            // 
            this.btnDown.Image = global::FillColorSelector.Properties.Resources._1downarrow;
            this.btnDown.Location = new System.Drawing.Point(232, 119);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(32, 32);
            this.btnDown.TabIndex = 5;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Image = global::FillColorSelector.Properties.Resources.edit_remove;
            this.btnRemove.Location = new System.Drawing.Point(232, 81);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(32, 32);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = global::FillColorSelector.Properties.Resources.edit_add;
            this.btnAdd.Location = new System.Drawing.Point(232, 43);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(32, 32);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = global::FillColorSelector.Properties.Resources._1uparrow;
            this.btnUp.Location = new System.Drawing.Point(232, 5);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(32, 32);
            this.btnUp.TabIndex = 4;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // FillColorSelectorArray
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpFillColorSelectorArray);
            this.Name = "FillColorSelectorArray";
            this.Size = new System.Drawing.Size(269, 156);
            this.Load += new System.EventHandler(this.FillColorSelectorArray_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FillColorSelectorArray_Paint);
            this.tlpFillColorSelectorArray.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpFillColorSelectorArray;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Panel pnlSelectorArray;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnDown;
    }
}
