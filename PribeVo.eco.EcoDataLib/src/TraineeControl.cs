/*
 * A user control that edits a Trainee's forename and last name. BaseObject fills both boxes, an
 * edit in either box raises InputChanged, and Accept hands its result back through BaseObject.
 * When a name differs, Accept replaces the held trainee with a new Trainee instead of editing it,
 * so callers must read BaseObject again after Accept.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using PribeVo.TaldaNo;
using PribeVo.DravoTix;

namespace PribeVo.eco.EcoDataLib
{
    /// <summary>
    /// Edits the names of a trainee, in the pattern of TrainerControl.
    /// </summary>
    public partial class TraineeControl : UserControl, IEcoUserControl
    {
        Trainee m_MyTrainee;

        #region IEcoUserControl Members

        public IEcoObject BaseObject
        {
            get
            {
                return this.m_MyTrainee;
            }
            set
            {
                // The cast throws for any IEcoObject that is not a Trainee. Null keeps the old
                // text in both boxes.
                this.m_MyTrainee = (Trainee)value;

                if (this.m_MyTrainee != null)
                {
                    this.txtForename.Text = this.m_MyTrainee.Forename;
                    this.txtLastname.Text = this.m_MyTrainee.Lastname;
                }
            }
        }

        public event EventHandler InputChanged;

        /// <summary>
        /// Only the last name is required, as for a trainer.
        /// </summary>
        public bool Validate()
        {
            return this.txtLastname.Text.Trim().Length > 0;
        }

        /// <summary>
        /// As in TrainerControl, a changed name gives a new Trainee object.
        /// </summary>
        public void Accept()
        {
            if (Validate())
            {
                // A new object is made when none is held or when either name differs in any
                // character, including case or surrounding spaces. An unchanged trainee keeps its
                // reference and its IsChanged flag.
                if (this.m_MyTrainee == null ||
                    this.m_MyTrainee.Forename != this.txtForename.Text ||
                    this.m_MyTrainee.Lastname != this.txtLastname.Text)
                {
                    // This method copies only the two names into the new object, so any other
                    // state of the previous trainee is not carried over here.
                    this.m_MyTrainee = new Trainee();
                    this.m_MyTrainee.IsChanged = true;

                    this.m_MyTrainee.Forename = this.txtForename.Text;
                    this.m_MyTrainee.Lastname = this.txtLastname.Text;
                }

                // This fires even when nothing changed, so a listening form re-checks its buttons
                // after each Accept.
                if (this.InputChanged != null)
                {
                    this.InputChanged(this, new EventArgs());
                }
            }
        }

        public void SetLanguage()
        {
            CultureInfo ci = new CultureInfo(AlbeVioBase.GetInstance().Language);
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            ComponentResourceManager cr = new ComponentResourceManager(typeof(TraineeControl));
            WindowManager.SetNewLanguage(this.Controls, cr, ci);
        }

        #endregion

        #region Control event handling

        public TraineeControl()
        {
            this.InitializeComponent();
        }

        private void TextChanged(object sender, EventArgs e)
        {
            if (this.InputChanged != null)
            {
                this.InputChanged(this, new EventArgs());
            }
        }

        #endregion
    }
}
