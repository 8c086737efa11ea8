namespace RangeSelector
{
    partial class RangeSelectorArray
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tlpRangeSelectorArray;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Panel pnlSelectorArray;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnCleanUp;
        private System.Windows.Forms.ToolTip ttRangeSelectorArray;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RangeSelectorArray));
            this.tlpRangeSelectorArray = new System.Windows.Forms.TableLayoutPanel();
            this.pnlSelectorArray = new System.Windows.Forms.Panel();
            this.ttRangeSelectorArray = new System.Windows.Forms.ToolTip(this.components);
            this.btnCleanUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.tlpRangeSelectorArray.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpRangeSelectorArray
            // 
            resources.ApplyResources(this.tlpRangeSelectorArray, "tlpRangeSelectorArray");
            this.tlpRangeSelectorArray.Controls.Add(this.btnCleanUp, 1, 4);
            this.tlpRangeSelectorArray.Controls.Add(this.pnlSelectorArray, 0, 0);
            this.tlpRangeSelectorArray.Controls.Add(this.btnDown, 1, 3);
            this.tlpRangeSelectorArray.Controls.Add(this.btnRemove, 1, 2);
            this.tlpRangeSelectorArray.Controls.Add(this.btnAdd, 1, 1);
            this.tlpRangeSelectorArray.Controls.Add(this.btnUp, 1, 0);
            this.tlpRangeSelectorArray.Name = "tlpRangeSelectorArray";
            this.ttRangeSelectorArray.SetToolTip(this.tlpRangeSelectorArray, resources.GetString("tlpRangeSelectorArray.ToolTip"));
            // 
            // pnlSelectorArray
            // 
            resources.ApplyResources(this.pnlSelectorArray, "pnlSelectorArray");
            this.pnlSelectorArray.Name = "pnlSelectorArray";
            this.tlpRangeSelectorArray.SetRowSpan(this.pnlSelectorArray, 5);
            this.ttRangeSelectorArray.SetToolTip(this.pnlSelectorArray, resources.GetString("pnlSelectorArray.ToolTip"));
            // 
            // btnCleanUp
            // 
            resources.ApplyResources(this.btnCleanUp, "btnCleanUp");
            this.btnCleanUp.Image = global::RangeSelector.Properties.Resource.clean32x32;
            this.btnCleanUp.Name = "btnCleanUp";
            this.ttRangeSelectorArray.SetToolTip(this.btnCleanUp, resources.GetString("btnCleanUp.ToolTip"));
            this.btnCleanUp.UseVisualStyleBackColor = true;
            this.btnCleanUp.Click += new System.EventHandler(this.btnCleanUp_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.Image = global::RangeSelector.Properties.Resource.down;
            this.btnDown.Name = "btnDown";
            this.ttRangeSelectorArray.SetToolTip(this.btnDown, resources.GetString("btnDown.ToolTip"));
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Image = global::RangeSelector.Properties.Resource.edit_remove;
            this.btnRemove.Name = "btnRemove";
            this.ttRangeSelectorArray.SetToolTip(this.btnRemove, resources.GetString("btnRemove.ToolTip"));
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Image = global::RangeSelector.Properties.Resource.edit_add;
            this.btnAdd.Name = "btnAdd";
            this.ttRangeSelectorArray.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.Image = global::RangeSelector.Properties.Resource._1uparrow;
            this.btnUp.Name = "btnUp";
            this.ttRangeSelectorArray.SetToolTip(this.btnUp, resources.GetString("btnUp.ToolTip"));
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // RangeSelectorArray
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpRangeSelectorArray);
            this.Name = "RangeSelectorArray";
            this.ttRangeSelectorArray.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.RangeSelectorArray_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RangeSelectorArray_Paint);
            this.tlpRangeSelectorArray.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
