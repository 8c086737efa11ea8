/*
 * Dialog that wraps a TrainerControl and keeps OK enabled only while the control validates. On OK
 * it commits the edit and captures the resulting trainer. The Trainer property holds that captured
 * object, while BaseObject reads and writes the control directly.
 */
using System;
using System.Windows.Forms;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoDataLib
{
    public partial class TrainerInputForm : Form, IEcoObjectForm
    {
        /// <summary>
        /// Updated only by the Trainer setter and by OK, so after Cancel it keeps its earlier
        /// value.
        /// </summary>
        Trainer m_NewTrainer;

        public Trainer Trainer
        {
            get
            {
                return this.m_NewTrainer;
            }
            set
            {
                this.m_NewTrainer = value;
                this.tcNewTrainer.BaseObject = this.m_NewTrainer;
            }
        }

        #region Constructors

        public TrainerInputForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Control events

        private void TrainerInputForm_Load(object sender, EventArgs e)
        {
            // Checked once at load so OK starts disabled when no last name is present.
            if (this.tcNewTrainer.Validate())
            {
                this.btnOK.Enabled = true;
            }
            else
            {
                this.btnOK.Enabled = false;
            }
        }

        private void tcNewTrainer_InputChanged(object sender, EventArgs e)
        {
            // Rechecked on every InputChanged, including those raised while BaseObject fills the
            // fields.
            if (this.tcNewTrainer.Validate())
            {
                this.btnOK.Enabled = true;
            }
            else
            {
                this.btnOK.Enabled = false;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.tcNewTrainer.Accept();
            // Read back because Accept may have replaced the control's trainer with a new
            // instance; btnOK's DialogResult then closes the dialog.
            this.m_NewTrainer = (Trainer)this.tcNewTrainer.BaseObject;
        }

        #endregion

        #region IEcoObjectForm Members

        /// <summary>
        /// Bypasses m_NewTrainer, so before OK this may differ from Trainer.
        /// </summary>
        public IEcoObject BaseObject
        {
            get
            {
                return this.tcNewTrainer.BaseObject;
            }
            set
            {
                this.tcNewTrainer.BaseObject = value;
            }
        }

        public void SetLanguage()
        {
            // The control switches the thread's UI culture as part of this.
            this.tcNewTrainer.SetLanguage();
        }

        #endregion
    }
}
