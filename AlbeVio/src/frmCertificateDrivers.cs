using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using PribeVo.eco;
using PribeVo.eco.EcoDataLib;

namespace PribeVo
{
    #region partial class frmCertificateDrivers

    /// <summary>
    /// Form to select the trainees that get certificates printed
    /// </summary>
    public partial class frmCertificateDrivers : Form
    {
        #region private members

        private eco.EcoProject.Project m_Project;
        /// <summary>
        /// This list is never null. The OK handler replaces it, and the setter only appends to it.
        /// </summary>
        private List<Trainee>         m_SelectedTraineesList = new List<Trainee>();

        #endregion private members

        #region private constructors

        #endregion private constructors

        #region properties

        /// <summary>
        /// Write ops for property Project gets set from outside. This is
        /// mandatory for the form to run.
        /// </summary>
        public eco.EcoProject.Project Project
        {
            get { return m_Project; }
            set { m_Project = value; }
        }

        /// <summary>
        /// Trainees selected for printing certificates. Set values get
        /// added to the selection.
        /// </summary>
        public Trainee[] SelectedTrainees
        {
            // Returns a copy, so callers cannot change the internal list through the array.
            get { return m_SelectedTraineesList.ToArray(); }
            // This appends to the current selection and never replaces it, so setting the property
            // twice merges both arrays.
            set { m_SelectedTraineesList.AddRange(value); }
        }

        #endregion properties

        #region public constructors

        public frmCertificateDrivers()
        {
            InitializeComponent();
        }

        #endregion public constructors

        #region public methods

        #endregion public methods

        #region private eventhandler

        /// <summary>
        /// Show all trainees in project in checkbox formatted listbox.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmCertificateDrivers_Load(object sender, EventArgs e)
        {
            // Project must be set before the form is shown. Items appear in the dictionary's
            // enumeration order.
            foreach (KeyValuePair<string, Trainee> pair in m_Project.Personal.Trainees)
            {
                clbDrivers.Items.Add(pair.Value);
                // Pre-checking relies on Trainee equality, both here and in IndexOf, which returns
                // the first equal item.
                if (m_SelectedTraineesList != null &&
                    m_SelectedTraineesList.Contains(pair.Value))
                {
                    int index = clbDrivers.Items.IndexOf(pair.Value);
                    clbDrivers.SetItemChecked(index, true);
                }
            }
        }

        /// <summary>
        /// Handler for Ok button. Set checked items as selected for printing
        /// certificates.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // clear list
            m_SelectedTraineesList = new List<Trainee>();
            // set selected elements
            for (int i = 0; i < clbDrivers.Items.Count; i++)
            {
                if (clbDrivers.GetItemChecked(i))
                {
                    m_SelectedTraineesList.Add((Trainee) clbDrivers.Items[i]);
                }
            }

            // The button's DialogResult is OK, so ShowDialog callers see OK after this close.
            this.Close();
        }

        /// <summary>
        /// Set all trainees in listbox as checked. Mean export it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbDrivers.Items.Count; i++)
            {
                clbDrivers.SetItemChecked(i, true);
            }
        }

        /// <summary>
        /// Set all trainees in listbox as unchecked. Mean don't export
        /// certificates for that trainees.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNothing_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clbDrivers.Items.Count; i++)
            {
                clbDrivers.SetItemChecked(i, false);
            }
        }

        #endregion private eventhandler

        #region private methods

        #endregion private methods
    }

    #endregion partial class frmCertificateDrivers
}
