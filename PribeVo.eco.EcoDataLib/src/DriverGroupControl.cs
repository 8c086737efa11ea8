/*
 * A user control that shows a DriverGroup's name in a text box and writes it back. BaseObject
 * loads the group, each keystroke raises InputChanged so a host can re-run Validate, and Accept
 * copies the text into the group. Accept edits the held object in place and creates a new
 * DriverGroup only when none was assigned.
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
    /// Edits the name of a driver group, in the pattern of TrainerControl.
    /// </summary>
    public partial class DriverGroupControl : UserControl, IEcoUserControl
    {
        DriverGroup m_MyGroup;

        #region IEcoUserControl Members

        public IEcoObject BaseObject
        {
            get
            {
                return this.m_MyGroup;
            }
            set
            {
                // The cast throws for any IEcoObject that is not a DriverGroup. Null clears the
                // group but leaves the old text in the box.
                this.m_MyGroup = (DriverGroup)value;

                if (this.m_MyGroup != null)
                {
                    this.txtGroupName.Text = this.m_MyGroup.GroupName;
                }
            }
        }

        public event EventHandler InputChanged;

        /// <summary>
        /// A group needs a name.
        /// </summary>
        public bool Validate()
        {
            // A name of only spaces, such as "  ", trims to length 0 and fails.
            return this.txtGroupName.Text.Trim().Length > 0;
        }

        /// <summary>
        /// The group is renamed in place; its trainees stay with it.
        /// </summary>
        public void Accept()
        {
            if (Validate())
            {
                if (this.m_MyGroup == null)
                {
                    this.m_MyGroup = new DriverGroup();
                }
                // IsChanged is set only when the text really differs. The untrimmed text is
                // stored.
                if (this.m_MyGroup.GroupName != this.txtGroupName.Text)
                {
                    this.m_MyGroup.GroupName = this.txtGroupName.Text;
                    this.m_MyGroup.IsChanged = true;
                }

                // This is raised after every valid Accept, whether or not the name changed.
                if (this.InputChanged != null)
                {
                    this.InputChanged(this, new EventArgs());
                }
            }
        }

        public void SetLanguage()
        {
            CultureInfo ci = new CultureInfo(AlbeVioBase.GetInstance().Language);
            // This switches the UI culture of the whole calling thread, not just this control.
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;
            ComponentResourceManager cr = new ComponentResourceManager(typeof(DriverGroupControl));
            WindowManager.SetNewLanguage(this.Controls, cr, ci);
        }

        #endregion

        #region Control event handling

        public DriverGroupControl()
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
