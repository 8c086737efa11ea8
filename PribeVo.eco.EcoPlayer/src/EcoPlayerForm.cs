/*
 * Hosts one EcoPlayerControl in a form and forwards most of its public surface (miles and gallons
 * display, trip, fuel type, title, stop, redraw, language) straight to that control. Drag-drop
 * operations raised by the control are raised again from the form, with the form as sender. Window
 * size and position are restored from the shared AlbeVioBase instance under the "Player" name on
 * Load and saved under the same name on FormClosing, where playback is also stopped and cancelled.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoPlayer
{
    public partial class EcoPlayerForm : Form, IEcoObjectForm
    {
        public EcoPlayerForm()
        {
            InitializeComponent();
            // The subscription has to follow InitializeComponent, because ecoPlayerControl1 is
            // created there and is null before it.
            ecoPlayerControl1.DragDropOperation += new DragEventHandler(ecoPlayerControl1_DragDropOperation);
        }

        /// <summary>
        /// Subscribers receive this form as sender, not the inner control; BringToFront runs
        /// whether or not anyone is subscribed.
        /// </summary>
        void ecoPlayerControl1_DragDropOperation(object sender, DragEventArgs e)
        {
            if (DragDropOperation != null)
            {
                DragDropOperation(this, e);
            }
            BringToFront();

        }


        /// <summary>
        /// Kept on the form only; it is not handed to ecoPlayerControl1, whose own BaseObject is
        /// assigned in InitializeComponent.
        /// </summary>
        IEcoObject m_BaseProject;

        [Browsable(false)]
        public IEcoObject BaseObject
        {
            get
            {
                return m_BaseProject;
            }
            set
            {
                m_BaseProject = value;
            }
        }

        [Description("Sets or gets the output of speed and distance")]
        public bool ShowMiles
        {
            get
            {
                return ecoPlayerControl1.ShowMiles;
            }
            set
            {
                ecoPlayerControl1.ShowMiles = value;
            }
        }

        [Description("Sets or gets the output of consumption")]
        public bool ShowGallons
        {
            get
            {
                return ecoPlayerControl1.ShowGallons;
            }
            set
            {
                ecoPlayerControl1.ShowGallons = value;
            }
        }
        

        public PribeVo.eco.EcoTrip.Trip Trip
        {
            set
            {
                ecoPlayerControl1.Trip = value;
            }
            get
            {
                return ecoPlayerControl1.Trip;
            }
        }

        public PribeVo.TaldaNo.CarTypes.FuelTypes FuelType
        {
            set
            {
                ecoPlayerControl1.FuelType = value;
            }
            get
            {
                return ecoPlayerControl1.FuelType;
            }
        }

        ~EcoPlayerForm()
        {
            if (ecoPlayerControl1 != null)
                ecoPlayerControl1.Dispose();
            ecoPlayerControl1 = null;
        }

        public EcoPlayerControl EcoPlayer
        {
            get
            {
                return ecoPlayerControl1;
            }
        }

        public event DragEventHandler DragDropOperation;

        public string Title
        {
            set
            {
                Text = value;
                // The getter returns only the window caption, so a title set directly on
                // ecoPlayerControl1 is not seen here.
                ecoPlayerControl1.Title = value;
            }
            get
            {
                return Text;
            }
        }

        private void EcoPlayerForm_ResizeEnd(object sender, EventArgs e)
        {
            Refresh();
        }

        public void StopPlayer()
        {
            ecoPlayerControl1.StopPlayer();
        }

        private void EcoPlayerForm_Deactivate(object sender, EventArgs e)
        {
            // Playback stops only when deactivation comes with a minimized MDI parent; a form
            // without an MDI parent, or one that loses focus to another window, keeps playing.
            if (MdiParent != null && MdiParent.WindowState == FormWindowState.Minimized)
            {
                ecoPlayerControl1.StopPlayer();
            }
        }

        //Stop Player when this form closes
        //Cancel Player when this form closes
        //Save forms Location and size
        private void EcoPlayerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            AlbeVioBase myEcoBase = AlbeVioBase.GetInstance();

            // The control may already be disposed or nulled by the finalizer, so it is checked
            // first; StopPlayer runs before CancelPlayer, and the window state is saved in either
            // case.
            if (ecoPlayerControl1 != null && !ecoPlayerControl1.IsDisposed)
            {
                ecoPlayerControl1.StopPlayer();
                ecoPlayerControl1.CancelPlayer();
            }

            myEcoBase.SaveWindowState("Player", this);
        }

        //Load forms size and position
        private void EcoPlayerForm_Load(object sender, EventArgs e)
        {
            AlbeVioBase myEcoBase = AlbeVioBase.GetInstance();
            myEcoBase.LoadWindowState("Player", this);
            // A saved minimized state is turned into Normal so the player does not reopen
            // minimized.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
        }

        public void ReDraw()
        {
            try
            {
                ecoPlayerControl1.Refresh();
            }
            catch (Exception Exc)
            {
                // A failure while repainting is shown to the user with its stack trace instead of
                // being passed to the caller.
                MessageBox.Show(this, Exc.Message + "\n" + Exc.StackTrace, "Error");
            }
        }

        public void SetLanguage()
        {
            ecoPlayerControl1.SetLanguage();
        }
    }
}
