/*
 * A WinForms user control that edits a vehicle's description, manufacturer, model and fuel type
 * for a host that uses it through IEcoUserControl. The host passes a Vehicle in through
 * BaseObject, which copies its values into the fields. On Load the manufacturer combo is filled
 * either from ManufacturerList or from a CarTypes catalogue, and the entry whose Names contain the
 * vehicle's manufacturer is preselected. Choosing a manufacturer refills the model combo. Edits
 * raise InputChanged, and Accept writes the fields back into the Vehicle, creating one if needed,
 * after Validate passes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using PribeVo;
using PribeVo.TaldaNo;
using PribeVo.DravoTix;
	
namespace PribeVo.eco.EcoVehicle
{
  	/// <summary>
  	/// Besides the designer fields, the control keeps the edited Vehicle, a catalogue of car types
  	/// and an optional fixed manufacturer list, which Load, Refresh and the combo handlers share.
  	/// </summary>
  	public class VehicleControl:System.Windows.Forms.UserControl, PribeVo.TaldaNo.IEcoUserControl
	{

	/// <summary>
	/// 	Required designer variable.
	/// </summary>
	private  System.ComponentModel.IContainer components = null;
	private System.Windows.Forms.TableLayoutPanel tlpVehicle;
	private System.Windows.Forms.Label lblManufacturer;
	private System.Windows.Forms.Label lblFuelType;
	private System.Windows.Forms.Label lblModel;
	private System.Windows.Forms.ComboBox cmbManufacturer;
	private System.Windows.Forms.ComboBox cmbModels;
	private System.Windows.Forms.FlowLayoutPanel flpFuel;
	private System.Windows.Forms.RadioButton rbFuelDiesel;
	private System.Windows.Forms.RadioButton rbFuelPetrol;
	private System.Windows.Forms.Label lblDescription;
	private System.Windows.Forms.TextBox txtDescription;
	private System.Windows.Forms.CheckBox chkHybridElektro;
	private System.Windows.Forms.CheckBox chkBivalent;
	private System.Windows.Forms.ComboBox cmbBivalentType;

	/// <summary>
	/// 	Required method for designer support. Creates all controls
	/// 	and wires up their events.
	/// </summary>

	private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VehicleControl));
			this.tlpVehicle = new System.Windows.Forms.TableLayoutPanel();
			this.lblDescription = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblFuelType = new System.Windows.Forms.Label();
			this.lblModel = new System.Windows.Forms.Label();
			this.lblManufacturer = new System.Windows.Forms.Label();
			this.cmbManufacturer = new System.Windows.Forms.ComboBox();
			this.cmbModels = new System.Windows.Forms.ComboBox();
			this.flpFuel = new System.Windows.Forms.FlowLayoutPanel();
			this.rbFuelDiesel = new System.Windows.Forms.RadioButton();
			this.rbFuelPetrol = new System.Windows.Forms.RadioButton();
			this.chkHybridElektro = new System.Windows.Forms.CheckBox();
			this.chkBivalent = new System.Windows.Forms.CheckBox();
			this.cmbBivalentType = new System.Windows.Forms.ComboBox();
			this.tlpVehicle.SuspendLayout();
			this.flpFuel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpVehicle
			// 
			resources.ApplyResources(this.tlpVehicle, "tlpVehicle");
			this.tlpVehicle.Controls.Add(this.lblDescription, 0, 0);
			this.tlpVehicle.Controls.Add(this.txtDescription, 1, 0);
			this.tlpVehicle.Controls.Add(this.lblFuelType, 0, 3);
			this.tlpVehicle.Controls.Add(this.lblModel, 0, 2);
			this.tlpVehicle.Controls.Add(this.lblManufacturer, 0, 1);
			this.tlpVehicle.Controls.Add(this.cmbManufacturer, 1, 1);
			this.tlpVehicle.Controls.Add(this.cmbModels, 1, 2);
			this.tlpVehicle.Controls.Add(this.flpFuel, 1, 3);
			this.tlpVehicle.Name = "tlpVehicle";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// txtDescription
			// 
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.TextChanged += new System.EventHandler(this.TextChanged);
			// 
			// lblFuelType
			// 
			resources.ApplyResources(this.lblFuelType, "lblFuelType");
			this.lblFuelType.Name = "lblFuelType";
			// 
			// lblModel
			// 
			resources.ApplyResources(this.lblModel, "lblModel");
			this.lblModel.Name = "lblModel";
			// 
			// lblManufacturer
			// 
			resources.ApplyResources(this.lblManufacturer, "lblManufacturer");
			this.lblManufacturer.Name = "lblManufacturer";
			// 
			// cmbManufacturer
			// 
			resources.ApplyResources(this.cmbManufacturer, "cmbManufacturer");
			this.cmbManufacturer.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cmbManufacturer.FormattingEnabled = true;
			this.cmbManufacturer.Name = "cmbManufacturer";
			this.cmbManufacturer.SelectedIndexChanged += new System.EventHandler(this.cmbManufacturer_SelectedIndexChanged);
			this.cmbManufacturer.TextChanged += new System.EventHandler(this.TextChanged);
			// 
			// cmbModels
			// 
			resources.ApplyResources(this.cmbModels, "cmbModels");
			this.cmbModels.FormattingEnabled = true;
			this.cmbModels.Name = "cmbModels";
			this.cmbModels.SelectedIndexChanged += new System.EventHandler(this.cmbModels_SelectedIndexChanged);
			this.cmbModels.TextChanged += new System.EventHandler(this.TextChanged);
			// 
			// flpFuel
			// 
			resources.ApplyResources(this.flpFuel, "flpFuel");
			this.flpFuel.Controls.Add(this.rbFuelDiesel);
			this.flpFuel.Controls.Add(this.rbFuelPetrol);
			this.flpFuel.Controls.Add(this.chkHybridElektro);
			this.flpFuel.Controls.Add(this.chkBivalent);
			this.flpFuel.Controls.Add(this.cmbBivalentType);
			this.flpFuel.Name = "flpFuel";
			// 
			// rbFuelDiesel
			// 
			resources.ApplyResources(this.rbFuelDiesel, "rbFuelDiesel");
			this.rbFuelDiesel.Name = "rbFuelDiesel";
			this.rbFuelDiesel.TabStop = true;
			this.rbFuelDiesel.UseVisualStyleBackColor = true;
			this.rbFuelDiesel.CheckedChanged += new System.EventHandler(this.CheckedChanged);
			// 
			// rbFuelPetrol
			// 
			resources.ApplyResources(this.rbFuelPetrol, "rbFuelPetrol");
			this.rbFuelPetrol.Name = "rbFuelPetrol";
			this.rbFuelPetrol.TabStop = true;
			this.rbFuelPetrol.UseVisualStyleBackColor = true;
			this.rbFuelPetrol.CheckedChanged += new System.EventHandler(this.CheckedChanged);
			// 
			// chkHybridElektro
			// 
			resources.ApplyResources(this.chkHybridElektro, "chkHybridElektro");
			this.chkHybridElektro.Name = "chkHybridElektro";
			this.chkHybridElektro.UseVisualStyleBackColor = true;
			this.chkHybridElektro.CheckedChanged += new System.EventHandler(this.chkHybridElektro_CheckedChanged);
			// 
			// chkBivalent
			// 
			resources.ApplyResources(this.chkBivalent, "chkBivalent");
			this.chkBivalent.Name = "chkBivalent";
			this.chkBivalent.UseVisualStyleBackColor = true;
			this.chkBivalent.CheckedChanged += new System.EventHandler(this.chkBivalent_CheckedChanged);
			// 
			// cmbBivalentType
			// 
			resources.ApplyResources(this.cmbBivalentType, "cmbBivalentType");
			this.cmbBivalentType.FormattingEnabled = true;
			this.cmbBivalentType.Items.AddRange(new object[] {
            resources.GetString("cmbBivalentType.Items"),
            resources.GetString("cmbBivalentType.Items1"),
            resources.GetString("cmbBivalentType.Items2")});
			this.cmbBivalentType.Name = "cmbBivalentType";
			this.cmbBivalentType.SelectedIndexChanged += new System.EventHandler(this.cmbBivalentType_SelectedIndexChanged);
			// 
			// VehicleControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpVehicle);
			this.Name = "VehicleControl";
			this.Load += new System.EventHandler(this.VehicleControl_Load);
			this.tlpVehicle.ResumeLayout(false);
			this.tlpVehicle.PerformLayout();
			this.flpFuel.ResumeLayout(false);
			this.flpFuel.PerformLayout();
			this.ResumeLayout(false);

		}
		#region fields
		private bool m_ShowDescription = true;
		private bool m_ShowModell = true;
    /// <summary>
    /// The empty array is the default, and Load and Refresh test Length &gt; 0 against it. While it
    /// stays empty, the combo is filled from the CarTypes catalogue.
    /// </summary>
    private CarTypes.Manufacturer[] m_ManufacturerList = new CarTypes.Manufacturer[0];
    /// <summary>
    /// Load creates the catalogue if this is still null, and setting BaseObject replaces it with
    /// the vehicle's own catalogue.
    /// </summary>
    private CarTypes m_MyCarTypes = null;
		/// <summary>
		/// This stays null until BaseObject is set, a manufacturer is selected or Accept runs. Each
		/// of these may create or replace it.
		/// </summary>
		private Vehicle m_MyVehicle = null;
		private bool m_EnableManufacturer = true;
		#endregion fields
		#region properties
    /// <summary>
    /// The setter calls Refresh so the description label and text box are shown or hidden at once.
    /// </summary>
    public bool ShowDescription
    {
      get
      {
 	      return this.m_ShowDescription;
      }
      set
      {
 	      this.m_ShowDescription = value;
        Refresh();
      }
    }
    /// <summary>
    /// Hiding the model also makes Validate skip the model check and makes Accept leave
    /// Vehicle.Model untouched.
    /// </summary>
    public bool ShowModell
    {
      get
      {
 	      return this.m_ShowModell;
      }
      set
      {
 	      this.m_ShowModell = value;
        Refresh();
      }
    }
    /// <summary>
    /// The setter does not refresh, so a new list only takes effect on the next Refresh or Load.
    /// </summary>
    public CarTypes.Manufacturer[] ManufacturerList
    {
      get
      {
 	      return this.m_ManufacturerList;
      }
      set
      {
 	      this.m_ManufacturerList = value;
      }
    }
    public CarTypes CarTypes
    {
      get
      {
 	      return this.m_MyCarTypes;
      }
      set
      {
 	      this.m_MyCarTypes = value;
      }
    }
    /// <summary>
    /// The cast expects the combo to hold only Manufacturer items. Setting a value fires
    /// cmbManufacturer_SelectedIndexChanged, which refills the models.
    /// </summary>
    public CarTypes.Manufacturer SelectedManufacturer
    {
      get
      {
        return (CarTypes.Manufacturer)cmbManufacturer.SelectedItem;
      }
      set
      {
        this.cmbManufacturer.SelectedItem = value;
      }
    }
    public CarTypes.Model SelectedModel
    {
      get
      {
        return (CarTypes.Model)cmbModels.SelectedItem;
      }
    }
    public string Description
    {
      get
      {
 	      return this.txtDescription.Text;
      }
      set
      {
 	      this.txtDescription.Text = value;
      }
    }
    /// <summary>
    /// This is the free combo text, which Accept stores, and not necessarily a listed manufacturer.
    /// </summary>
    public string ManufacturerText
    {
      get
      {
 	      return this.cmbManufacturer.Text;
      }
      set
      {
 	      this.cmbManufacturer.Text = value;
      }
    }
    public string ModelText
    {
      get
      {
 	      return this.cmbModels.Text;
      }
      set
      {
 	      this.cmbModels.Text = value;
      }
    }
    /// <summary>
    /// Like the Show flags, this is applied through Refresh.
    /// </summary>
    public bool EnableManufacturer
    {
      get
      {
 	      return m_EnableManufacturer;
      }
      set
      {
 	      m_EnableManufacturer = value;
        Refresh();
      }
    }
		#endregion properties

		#region constructors
		public VehicleControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Disposes the designer container only on an explicit dispose, then lets the base class
		/// release the child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion constructors

		/// <summary>
		/// Fills the manufacturer combo once the control is loaded. It does nothing when no
		/// AlbeVioBase instance exists or in the designer.
		/// </summary>
		private void VehicleControl_Load(object sender, System.EventArgs e)
		{
			AlbeVioBase mBase = AlbeVioBase.GetInstance();
			if (mBase == null)
				return;
				
			if (!this.DesignMode)
			{
				if (this.m_MyCarTypes == null)
					this.m_MyCarTypes = new CarTypes(mBase.CarTypesXmlPath);
					
				if (this.m_MyCarTypes == null)
					return;
					
				// The read result only gates the catalogue branch. A non-empty ManufacturerList is
				// used even if reading failed.
				bool IsOk = this.m_MyCarTypes.Read();
				if (this.m_ManufacturerList.Length > 0)
				{
					foreach (CarTypes.Manufacturer manufacturer in this.m_ManufacturerList)
					{
						if (!this.cmbManufacturer.Items.Contains(manufacturer)) this.cmbManufacturer.Items.Add(manufacturer);	// Refresh may have listed them already
						if (this.m_MyVehicle != null)
						{
							// Matching is done against every localized name in Names, so a vehicle
							// stored under any of those names finds its entry.
							if (manufacturer.Names.ContainsValue(this.m_MyVehicle.Manufacturer))
								this.cmbManufacturer.SelectedItem = manufacturer;
						}
					}
				}
				else
				{
					// Entries without a Names table are skipped, because the match below reads
					// Names.
					if ((this.m_MyCarTypes != null) && (IsOk))
					{
						foreach (CarTypes.Manufacturer manufacturer in this.m_MyCarTypes.Manufacturers)
						{
							if ((manufacturer != null) && (manufacturer.Names != null))
							{
								this.cmbManufacturer.Items.Add(manufacturer);
								if (this.m_MyVehicle != null)
								{
									if (manufacturer.Names.ContainsValue(this.m_MyVehicle.Manufacturer))
										this.cmbManufacturer.SelectedItem = manufacturer;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the model list for the chosen manufacturer and preselects the model whose Names
		/// contain the vehicle's model. A Vehicle is created from the description first so that the
		/// match has a value to compare with.
		/// </summary>
		private void cmbManufacturer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cmbManufacturer.SelectedIndex >= 0)
			{
				if (this.m_MyVehicle == null)
					this.m_MyVehicle = new Vehicle(this.txtDescription.Text);
				AlbeVioBase mBase = AlbeVioBase.GetInstance();
				CarTypes.Manufacturer man = (CarTypes.Manufacturer)cmbManufacturer.SelectedItem;
					
				cmbModels.Items.Clear();
				this.cmbModels.SelectedItem = null;
				foreach (CarTypes.Model model in man.Models)
				{
					cmbModels.Items.Add(model);
					if (model.Names.ContainsValue(this.m_MyVehicle.Model))
						cmbModels.SelectedItem = model;
				}
				// Without this, the text of a model from the previous manufacturer would stay in
				// the combo.
				if (cmbModels.SelectedItem == null)
					cmbModels.Text = "";
			}
			// The host is notified even when the selection was cleared (index -1).
			if (InputChanged != null)
				InputChanged.Invoke(this, new System.EventArgs());
		}

		private void cmbModels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// While the model combo is hidden, its changes are not reported.
			if ((cmbModels.Visible == true) && (InputChanged != null))
			{
				InputChanged.Invoke(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// Applies the Show and Enable flags, then rebuilds both combos from a non-empty
		/// ManufacturerList. Reselecting the vehicle's manufacturer fires the selection handler,
		/// which refills the models.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh ();
			txtDescription.Visible = this.m_ShowDescription;
			this.lblDescription.Visible = this.m_ShowDescription;
			lblModel.Visible = this.m_ShowModell;
			this.cmbModels.Visible = this.m_ShowModell;
			this.cmbManufacturer.Enabled = this.m_EnableManufacturer;

			if (this.m_ManufacturerList != null)
			{
				if (this.m_ManufacturerList.Length > 0)
				{
					this.cmbManufacturer.Items.Clear();
					this.cmbModels.Items.Clear();
					foreach (CarTypes.Manufacturer manufacturer in this.m_ManufacturerList)
					{
						this.cmbManufacturer.Items.Add(manufacturer);
						if (this.m_MyVehicle != null)
						{
							if (manufacturer.Names.ContainsValue(this.m_MyVehicle.Manufacturer))
								this.cmbManufacturer.SelectedItem = manufacturer;
						}
					}
				}
			}
		}
		#region interfaces

		/// <summary>
		/// Base function of the implemented interface IEcoUserControl.
		/// </summary>
		/// <value>
		/// 	<para>
		/// 		A <see cref="IEcoObject">IEcoObject</see> to work with
		/// 	</para>
		/// </value>
		public IEcoObject BaseObject 
		{
			get 
			 {
				return this.m_MyVehicle;
			}
			// The cast requires a Vehicle. A null value only clears the field and leaves the
			// inputs as they were.
			set 
			{
				this.m_MyVehicle = (Vehicle) value;
				if (this.m_MyVehicle != null)
				{
					this.txtDescription.Text = m_MyVehicle.Description;
					// Only the text is set here. The matching list item is selected later by Load.
					this.cmbManufacturer.Text = m_MyVehicle.Manufacturer;
					this.cmbModels.Text = m_MyVehicle.Model;
					// FuelType is a bit set tested flag by flag. If both Diesel and Petrol are
					// set, Petrol wins, because the radio buttons share a panel. If neither is
					// set, the previous radio state remains.
					if ((m_MyVehicle.FuelType & CarTypes.FuelTypes.Diesel) == CarTypes.FuelTypes.Diesel)
					{
						this.rbFuelDiesel.Checked = true;
					}
					if ((m_MyVehicle.FuelType & CarTypes.FuelTypes.Petrol) == CarTypes.FuelTypes.Petrol)
					{
						this.rbFuelPetrol.Checked = true;
					}
					if ((m_MyVehicle.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
					{
						this.chkBivalent.Checked = true;
						// The gas type value is used directly as the item index, as Accept does in
						// reverse.
						this.cmbBivalentType.SelectedIndex = (int)m_MyVehicle.GasType;
					}
					else
						this.chkBivalent.Checked = false;
					if ((m_MyVehicle.FuelType & CarTypes.FuelTypes.Electric) == CarTypes.FuelTypes.Electric)
					{
						this.chkHybridElektro.Checked = true;
					}
					else
						this.chkHybridElektro.Checked = false;
					// Taking over the vehicle's catalogue keeps Load from creating a new one.
					this.m_MyCarTypes = this.m_MyVehicle.CarTypes;
				}
			}
		}

		public event EventHandler InputChanged;

		/// <summary>
		/// Checks that the manufacturer text is not blank, that a fuel radio is checked and, only
		/// while the model combo is visible, that the model text is not blank. For example, with
		/// ShowModell false and no model, the result is true.
		/// </summary>
		public bool Validate()
		{
			if (cmbManufacturer.Text.Trim().Length == 0)
				return false;
			if ((!this.rbFuelDiesel.Checked) && (!this.rbFuelPetrol.Checked))
				return false;
			if ((cmbModels.Visible == true) && (this.cmbModels.Text.Trim().Length == 0))
				return false;
			return true;
		}

		/// <summary>
		/// Builds the fuel flags from the inputs and writes them into the vehicle only when a value
		/// differs, setting IsChanged. Bivalent takes precedence: Petrol with Bivalent and gas
		/// index 1 gives Petrol|Gas with gas type 1 and no Electric flag.
		/// </summary>
		public void Accept()
		{
			if (Validate() == true)
			{
				CarTypes.FuelTypes fuelType = 0;
				CarTypes.GasTypes gasType = 0;
				if (this.m_MyVehicle != null)
				{
					fuelType = this.m_MyVehicle.FuelType;
				}
				if (this.rbFuelDiesel.Checked)
					fuelType = CarTypes.FuelTypes.Diesel;
				if (this.rbFuelPetrol.Checked)
					fuelType = CarTypes.FuelTypes.Petrol;
				if (this.chkBivalent.Checked)
				{
					fuelType |= CarTypes.FuelTypes.Gas;
					gasType = (CarTypes.GasTypes)this.cmbBivalentType.SelectedIndex;	// die numerischen Werte sind aus dem Enum-Type
				}
				else
				{
					if (this.chkHybridElektro.Checked)
						fuelType |= CarTypes.FuelTypes.Electric;
				}
				// The model is compared even while it is hidden, but it is only written back while
				// it is visible.
				if ((this.m_MyVehicle == null) ||
						(this.m_MyVehicle.Description != this.txtDescription.Text)
						|| (this.m_MyVehicle.Manufacturer != cmbManufacturer.Text)
						|| (this.m_MyVehicle.Model != cmbModels.Text)
						|| (this.m_MyVehicle.FuelType != fuelType)
						|| (this.m_MyVehicle.GasType != gasType)
						)
				{
					if (this.m_MyVehicle == null)
					{
						this.m_MyVehicle = new Vehicle();
					}
					this.m_MyVehicle.IsChanged = true;
					this.m_MyVehicle.Description = txtDescription.Text;
					this.m_MyVehicle.Manufacturer = cmbManufacturer.Text;
					this.m_MyVehicle.FuelType = fuelType;
					this.m_MyVehicle.GasType = gasType;
					if (this.cmbModels.Visible == true)
						m_MyVehicle.Model  = cmbModels.Text;
				}
				// The host is notified after every successful Accept, changed or not.
				if (InputChanged != null)
					InputChanged.Invoke(this, new System.EventArgs());
			}
		}


		/// <summary>
		/// Switches the thread UI culture to the configured language and reapplies this control's
		/// resources to its child controls.
		/// </summary>
		public void SetLanguage()
		{
			CultureInfo newCulture = new CultureInfo(AlbeVioBase.GetInstance().Language);
			System.Threading.Thread.CurrentThread.CurrentUICulture = newCulture;
			
			ComponentResourceManager resManager = new ComponentResourceManager(typeof (VehicleControl));
			
			WindowManager.SetNewLanguage(this.Controls, resManager, newCulture);
		}
  
		#endregion interfaces

		/// <summary>
		/// This handler is shared by the description box and both combos, and it hides the
		/// inherited TextChanged event name inside this class.
		/// </summary>
		private void TextChanged(object sender, System.EventArgs e)
		{
			if (InputChanged != null)
				InputChanged.Invoke(this, new System.EventArgs());
		}

		/// <summary>
		/// This handler is shared by both fuel radios. Switching from one to the other fires it
		/// twice, once for each button.
		/// </summary>
		private void CheckedChanged(object sender, System.EventArgs e)
		{
			if (InputChanged != null)
				InputChanged.Invoke(this, new System.EventArgs());
		}

		/// <summary>
		/// Keeps bivalent and hybrid mutually exclusive, enables the gas type only while bivalent
		/// is checked, and defaults it to the first of the three items.
		/// </summary>
		private void chkBivalent_CheckedChanged(object sender, System.EventArgs e)
		{
			if ((this.chkBivalent.Checked) && (this.chkHybridElektro.Checked))
				this.chkHybridElektro.Checked = false;
			this.cmbBivalentType.Enabled = this.chkBivalent.Checked;
			if (this.chkBivalent.Checked)
			{
				this.cmbBivalentType.Text = this.cmbBivalentType.Items[0].ToString();
			}
		}

		private void chkHybridElektro_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking bivalent here runs its handler, which also disables the gas type combo.
			if ((this.chkHybridElektro.Checked) && (this.chkBivalent.Checked))
				this.chkBivalent.Checked = false;

			if (this.chkHybridElektro.Checked)
			{
				// The gas type text is left empty; Accept stores no gas type without bivalent.
				this.cmbBivalentType.Text = "";
				this.cmbBivalentType.Enabled = false;
			}
		}

		private void cmbBivalentType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The gas type is input like the other fields: Accept writes it into the vehicle.
			if (InputChanged != null)
				InputChanged.Invoke(this, new System.EventArgs());
		}
	}
}
