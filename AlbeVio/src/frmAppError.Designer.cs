namespace PribeVo
{
    partial class frmAppError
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppError));
            this.rtcErrorMessage = new PribeVo.DravoTix.RichTextBoxPrintCtrl();
            this.btnSendMail = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnQuit = new System.Windows.Forms.Button();
            this.btnCpy2Clpbrd = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rtcErrorMessage
            // 
            this.rtcErrorMessage.Location = new System.Drawing.Point(12, 98);
            this.rtcErrorMessage.Name = "rtcErrorMessage";
            this.rtcErrorMessage.ReadOnly = true;
            this.rtcErrorMessage.Size = new System.Drawing.Size(593, 246);
            this.rtcErrorMessage.TabIndex = 0;
            this.rtcErrorMessage.Text = "";
            // 
            // btnSendMail
            // 
            this.btnSendMail.Location = new System.Drawing.Point(481, 12);
            this.btnSendMail.Name = "btnSendMail";
            this.btnSendMail.Size = new System.Drawing.Size(124, 37);
            this.btnSendMail.TabIndex = 1;
            this.btnSendMail.Text = "Send Mail";
            this.btnSendMail.UseVisualStyleBackColor = true;
            this.btnSendMail.Click += new System.EventHandler(this.btnSendMail_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(463, 80);
            this.lblMessage.TabIndex = 2;
            this.lblMessage.Text = "Message";
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(481, 55);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(124, 37);
            this.btnQuit.TabIndex = 3;
            this.btnQuit.Text = "Exit";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // btnCpy2Clpbrd
            // 
            this.btnCpy2Clpbrd.Location = new System.Drawing.Point(12, 350);
            this.btnCpy2Clpbrd.Name = "btnCpy2Clpbrd";
            this.btnCpy2Clpbrd.Size = new System.Drawing.Size(593, 29);
            this.btnCpy2Clpbrd.TabIndex = 4;
            this.btnCpy2Clpbrd.Text = "Copy to clipboard";
            this.btnCpy2Clpbrd.UseVisualStyleBackColor = true;
            this.btnCpy2Clpbrd.Click += new System.EventHandler(this.btnCpy2Clpbrd_Click);
            // 
            // frmAppError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(617, 383);
            this.Controls.Add(this.btnCpy2Clpbrd);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnSendMail);
            this.Controls.Add(this.rtcErrorMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAppError";
            this.Text = "Application Error";
            this.Load += new System.EventHandler(this.frmAppError_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private PribeVo.DravoTix.RichTextBoxPrintCtrl rtcErrorMessage;
        private System.Windows.Forms.Button btnSendMail;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.Button btnCpy2Clpbrd;
    }
}
