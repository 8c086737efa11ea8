/*
 * A dialog around one TraineeControl. The Trainee property loads a trainee into the control, and
 * OK stays enabled only while the control's Validate passes. Clicking OK runs Accept and takes the
 * control's resulting object as Trainee. Because Accept may swap in a new object, a caller should
 * read Trainee after the dialog returns OK rather than keep the instance it passed in.
 */
using System;
using System.Windows.Forms;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoDataLib
{
    public partial class TraineeInputForm : Form, IEcoObjectForm
    {
        Trainee m_NewTrainee;

        public Trainee Trainee
        {
            get
            {
                return this.m_NewTrainee;
            }
            set
            {
                this.m_NewTrainee = value;
                // The control receives the same reference, so until OK both fields point to one
                // trainee.
                this.tcNewTrainee.BaseObject = this.m_NewTrainee;
            }
        }

        #region Constructors

        public TraineeInputForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Control events

        /// <summary>
        /// A Trainee assigned before showing may already carry a last name, so OK is enabled here
        /// too.
        /// </summary>
        private void TraineeInputForm_Load(object sender, EventArgs e)
        {
            if (this.tcNewTrainee.Validate())
            {
                this.btnOK.Enabled = true;
            }
            else
            {
                this.btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// This runs on every keystroke in either name box, so OK is disabled as soon as the last
        /// name becomes blank.
        /// </summary>
        private void tcNewTrainee_InputChanged(object sender, EventArgs e)
        {
            if (this.tcNewTrainee.Validate())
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
            this.tcNewTrainee.Accept();
            // BaseObject is re-read because Accept may have put a new Trainee into the control.
            // The button's DialogResult then closes the form.
            this.m_NewTrainee = (Trainee)this.tcNewTrainee.BaseObject;
        }

        #endregion

        #region IEcoObjectForm Members

        /// <summary>
        /// Setting this skips m_NewTrainee, so Trainee stays unchanged until OK is clicked.
        /// </summary>
        public IEcoObject BaseObject
        {
            get
            {
                return this.tcNewTrainee.BaseObject;
            }
            set
            {
                this.tcNewTrainee.BaseObject = value;
            }
        }

        public void SetLanguage()
        {
            this.tcNewTrainee.SetLanguage();
        }

        #endregion
    }
}
