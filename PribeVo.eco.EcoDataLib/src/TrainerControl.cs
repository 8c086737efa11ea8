/*
 * Edits one Trainer through two text boxes and a check box. Assigning BaseObject copies the
 * trainer's fields into the controls, and every edit raises InputChanged so a host can call
 * Validate. Accept then builds a fresh Trainer from the controls whenever they differ, so callers
 * must read BaseObject again after Accept instead of keeping the object they assigned.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using PribeVo.TaldaNo;
using PribeVo.DravoTix;

namespace PribeVo.eco.EcoDataLib
{
    public partial class TrainerControl : UserControl, IEcoUserControl
    {
        /// <summary>
        /// Trainer currently shown; null until BaseObject is set, and replaced rather than edited
        /// by Accept.
        /// </summary>
        Trainer m_MyTrainer;

        #region IEcoUserControl Members

        public IEcoObject BaseObject
        {
            get
            {
                return this.m_MyTrainer;
            }
            set
            {
                // The cast throws InvalidCastException for any object that is not a Trainer, while
                // null passes through; writing the text boxes below raises TextChanged, and so
                // InputChanged, whenever the text differs.
                this.m_MyTrainer = (Trainer)value;

                // On null the controls keep whatever they showed before.
                if (this.m_MyTrainer != null)
                {
                    this.txtForename.Text = this.m_MyTrainer.Forename;
                    this.txtLastname.Text = this.m_MyTrainer.Lastname;
                    this.chkIsBoss.Checked = this.m_MyTrainer.IsBoss;
                }
            }
        }

        public event EventHandler InputChanged;

        /// <summary>
        /// Only the last name is required: "  " trims to length 0 and fails, while an empty
        /// forename passes.
        /// </summary>
        public bool Validate()
        {
            if (this.txtLastname.Text.Trim().Length > 0)
            {
                return true;
            }
            return false;
        }

        public void Accept()
        {
            if (Validate())
            {
                // The comparison uses the raw, untrimmed text, so a last name of "Ann " against a
                // stored "Ann" counts as a change and is stored with its trailing space.
                if (this.m_MyTrainer == null ||
                    this.m_MyTrainer.Forename != this.txtForename.Text ||
                    this.m_MyTrainer.Lastname != this.txtLastname.Text ||
                    this.m_MyTrainer.IsBoss != this.chkIsBoss.Checked)
                {
                    // A new instance is created instead of updating the existing one, so the
                    // object the caller passed in stays untouched.
                    this.m_MyTrainer = new Trainer();
                    this.m_MyTrainer.IsChanged = true;

                    this.m_MyTrainer.Forename = this.txtForename.Text;
                    this.m_MyTrainer.Lastname = this.txtLastname.Text;
                    this.m_MyTrainer.IsBoss = this.chkIsBoss.Checked;
                }

                // fire the invent to inform about changes.
                if (this.InputChanged != null)
                {
                    // Raised after every valid Accept, even when nothing differed; invalid input
                    // returns without raising it.
                    this.InputChanged(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Changes the UI culture of the whole calling thread, not only this control, before
        /// reapplying the control's localized resources.
        /// </summary>
        public void SetLanguage()
        {
            // get language string.
            CultureInfo ci = new CultureInfo(AlbeVioBase.GetInstance().Language);

            // set current thread ui culture.
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            ComponentResourceManager cr = new ComponentResourceManager(typeof(TrainerControl));

            // call method.
            WindowManager.SetNewLanguage(this.Controls, cr, ci);
        }

        #endregion

        #region Control event handling

        public TrainerControl()
        {
            this.InitializeComponent();
        }

        private void TrainerControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raised on every keystroke and also when BaseObject fills the fields, so listeners see
        /// edits that are not yet accepted.
        /// </summary>
        private void TextChanged(object sender, EventArgs e)
        {
            // fire the invent to inform about changes.
            if (this.InputChanged != null)
            {
                this.InputChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Like TextChanged, this also fires when BaseObject sets a different Checked value.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            // fire the invent to inform about changes.
            if (this.InputChanged != null)
            {
                this.InputChanged(this, new EventArgs());
            }
        }

        #endregion
    }
}
