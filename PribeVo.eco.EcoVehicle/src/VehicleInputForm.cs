using System;
using System.Windows.Forms;
using PribeVo.TaldaNo;

namespace PribeVo.eco.EcoVehicle
{
    /// <summary>
    /// Dialog around a VehicleControl, in the pattern of TrainerInputForm: OK is enabled while the
    /// control validates, and OK accepts the input into the vehicle.
    /// </summary>
    public partial class VehicleInputForm : Form, IEcoObjectForm
    {
        Vehicle m_NewVehicle;

        #region Constructors

        public VehicleInputForm()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The vehicle accepted with OK; null before.
        /// </summary>
        public Vehicle Vehicle
        {
            get
            {
                return this.m_NewVehicle;
            }
        }

        public CarTypes.Manufacturer[] ManufacturerList
        {
            get
            {
                return this.vcVehicle.ManufacturerList;
            }
            set
            {
                this.vcVehicle.ManufacturerList = value;
            }
        }

        public bool EnableManufacturer
        {
            get
            {
                return this.vcVehicle.EnableManufacturer;
            }
            set
            {
                this.vcVehicle.EnableManufacturer = value;
            }
        }

        public CarTypes.Manufacturer SelectedManufacturer
        {
            get
            {
                return this.vcVehicle.SelectedManufacturer;
            }
            set
            {
                this.vcVehicle.SelectedManufacturer = value;
            }
        }

        /// <summary>
        /// Vehicles of the project the user may pick instead of entering a new one.
        /// </summary>
        public Vehicle[] AvailableVehicles
        {
            set
            {
                this.cmbAvailableVehicles.Items.Clear();
                if (value != null)
                {
                    this.cmbAvailableVehicles.Items.AddRange(value);
                }
                bool show = this.cmbAvailableVehicles.Items.Count > 0;
                this.lblAvailableVehicles.Visible = show;
                this.cmbAvailableVehicles.Visible = show;
            }
        }

        public bool ShowTake4AllCheckBox
        {
            set
            {
                this.chkTake4All.Visible = value;
            }
        }

        /// <summary>
        /// True when the vehicle is to be used for all trips being imported.
        /// </summary>
        public bool Take4All
        {
            get
            {
                return this.chkTake4All.Checked;
            }
        }

        #endregion

        #region Control events

        private void VehicleInputForm_Load(object sender, EventArgs e)
        {
            this.btnOK.Enabled = this.vcVehicle.Validate();
        }

        private void vcVehicle_InputChanged(object sender, EventArgs e)
        {
            this.btnOK.Enabled = this.vcVehicle.Validate();
        }

        private void cmbAvailableVehicles_SelectedIndexChanged(object sender, EventArgs e)
        {
            Vehicle vehicle = this.cmbAvailableVehicles.SelectedItem as Vehicle;
            if (vehicle != null)
            {
                this.vcVehicle.BaseObject = vehicle;
                this.btnOK.Enabled = this.vcVehicle.Validate();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.vcVehicle.Accept();
            // Accept creates the vehicle when none was set, so the result is read back from the
            // control. OK closes the dialog with DialogResult.OK afterwards.
            this.m_NewVehicle = (Vehicle)this.vcVehicle.BaseObject;
        }

        #endregion

        #region IEcoObjectForm Members

        public IEcoObject BaseObject
        {
            get
            {
                return this.vcVehicle.BaseObject;
            }
            set
            {
                this.vcVehicle.BaseObject = value;
            }
        }

        public void SetLanguage()
        {
            this.vcVehicle.SetLanguage();
        }

        #endregion
    }
}
