/*
 * Shows the summary figures of one recorded trip in a Windows Forms user control. A host hands in
 * the trip through BaseObject, an optional vehicle, and the unit, precision, weight and
 * time-format options through the public properties. All of these must be set before the Load
 * event: TripControl_Load reads them once to fill the read-only text boxes and the gear-time list,
 * and nothing else refills those figures later. btnDetails shows or hides the header details.
 * Editing the start time raises DateTimeChanged so the host can apply the change, and SetLanguage
 * reloads localized texts into the child controls.
 */
#region using declarations

using PribeVo.DravoTix;
using PribeVo.eco.EcoVehicle;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using PribeVo.TaldaNo;
using System.Globalization;
using System.Threading;
using PribeVo.EcoFileLib;
using FuelTypes = PribeVo.TaldaNo.CarTypes.FuelTypes;
using GasTypes = PribeVo.TaldaNo.CarTypes.GasTypes;
using MDSecoBase = PribeVo.eco.AlbeVioBase;

#endregion

namespace PribeVo.eco.EcoTrip
{
	/// <summary>
	/// Implements IEcoUserControl, so the host binds data through BaseObject and reaches Validate,
	/// Accept and SetLanguage through that interface.
	/// </summary>
	public class TripControl : System.Windows.Forms.UserControl, IEcoUserControl
	{
		/// <summary>
		/// Carries the trip start time before the edit and the time picked in the dialog.
		/// </summary>
		public class DateTimeChangedEventArgs : EventArgs
		{

			public System.DateTime OldDateTime = default(System.DateTime);

			public System.DateTime NewDateTime = default(System.DateTime);

			public DateTimeChangedEventArgs(System.DateTime Old, System.DateTime New)
			{

				OldDateTime = Old;
				NewDateTime = New;

			}

		}

		public delegate void DateTimeChangedEventHandler(object sender, DateTimeChangedEventArgs e);

		/// <summary>
		/// Raised by btnEditDateTime_Click only after the dialog ends with OK. The sender is the
		/// Trip, not this control, and the handler must write the new time into the trip header,
		/// because the control only rereads the header afterwards.
		/// </summary>
		public event DateTimeChangedEventHandler DateTimeChanged;

		#region Private

		/// <summary>
		/// Set through BaseObject; when it is null at load time, every field stays empty.
		/// </summary>
		private Trip m_MyTrip;

		/// <summary>
		/// Optional. When null, the alternative rows fall back to gas values, the emission divisor
		/// falls back to the diesel factor, the gas factor is 1 and the vehicle box stays empty.
		/// </summary>
		private Vehicle m_MyVehicle;

		/// <summary>
		/// Digits after the decimal point for every float figure, turned into a format string on
		/// load; 2 gives "F2", so 3.14159 shows as 3.14.
		/// </summary>
		private int m_OutputPrecision = 2;

		private int m_OutputMorePrecision = 4;

		/// <summary>
		/// Selects miles instead of kilometres for distances, speeds and per-distance averages, and
		/// picks the matching unit suffixes.
		/// </summary>
		private bool m_OutputMiles = false;

		/// <summary>
		/// Switches only the liquid consumption fields from litres to gallons; gas and electric
		/// figures ignore it.
		/// </summary>
		private bool m_OutputGallons = false;

		/// <summary>
		/// Multiplier passed to the gas consumption and emission getters. m_WeightUnit is the
		/// suffix printed next to those values, so the two should be changed together.
		/// </summary>
		private float m_WeightFactor = 1;

		private string m_WeightUnit = "kg";

		/// <summary>
		/// Pattern handed to Formatting.FormatTimeSpan for every duration shown.
		/// </summary>
		private string m_TimeFormat = "00:00:00";

		/// <summary>
		/// Chooses the basis for averages. With VolumePerHour most average suffixes read per hour
		/// instead of per 100 distance units.
		/// </summary>
		private MDSecoBase.OutputAverageConsumeTypes m_OutputAverageConsume;

		#endregion

		public Vehicle Vehicle
		{
			get { return m_MyVehicle; }
			set { m_MyVehicle = value; }
		}

		public int OutputPrecision
		{
			get { return m_OutputPrecision; }
			set { m_OutputPrecision = value; }
		}

		public int OutputMorePrecision
		{
			get { return m_OutputMorePrecision; }
			set { m_OutputMorePrecision = value; }
		}

		public bool OutputMiles
		{
			get { return m_OutputMiles; }
			set { m_OutputMiles = value; }
		}

		public bool OutputGallons
		{
			get { return m_OutputGallons; }
			set { m_OutputGallons = value; }
		}

		public float WeightFactor
		{
			get { return m_WeightFactor; }
			set { m_WeightFactor = value; }
		}

		public string WeightUnit
		{
			get { return m_WeightUnit; }
			set { m_WeightUnit = value; }
		}

		public string TimeFormat
		{
			get { return m_TimeFormat; }
			set { m_TimeFormat = value; }
		}

		public MDSecoBase.OutputAverageConsumeTypes OutputAverageConsume
		{
			get { return m_OutputAverageConsume; }
			set { m_OutputAverageConsume = value; }
		}

		public TripControl()
		{

			InitializeComponent();
		}

		/// <summary>
		/// The setter casts, so an object that is not a Trip throws InvalidCastException. Null is
		/// accepted and leaves the control blank on load.
		/// </summary>
		public IEcoObject BaseObject
		{
			get { return this.m_MyTrip; }
			set { this.m_MyTrip = (Trip)value; }
		}

		/// <summary>
		/// Raised with empty event data by dtTripDateTime_ValueChanged.
		/// </summary>
		public event EventHandler InputChanged;

		public void Accept()
		{

		}

		/// <summary>
		/// Sets the current thread's UI culture to the language held by the shared MDSecoBase
		/// instance, then reloads this control's localized resources into its child controls
		/// through WindowManager. The culture change also affects later resource lookups on the
		/// same thread.
		/// </summary>
		public void SetLanguage()
		{

			CultureInfo MyCulture = new CultureInfo(MDSecoBase.GetInstance().Language);

			Thread.CurrentThread.CurrentUICulture = MyCulture;

			ComponentResourceManager resources = new ComponentResourceManager(typeof(TripControl));

			WindowManager.SetNewLanguage(this.Controls, resources, MyCulture);

		}

		/// <summary>
		/// Explicit interface member that forwards to the inherited Validate, which raises
		/// validation for the control that last lost focus.
		/// </summary>
		bool IEcoUserControl.Validate()
		{
			return this.Validate();
		}

		#region Private

		/// <summary>
		/// Fills every display field once, section by section: header identification, consumption
		/// and emission, engine speed, speed, brakes, gear shifts and retarder, standstills,
		/// engine-off phases, and finally the per-gear list. One format string built from
		/// m_OutputPrecision is shared by all float fields.
		/// </summary>
		private void TripControl_Load(object sender, EventArgs e)
		{

			// Default used when no vehicle is set, so a V3 file without a vehicle shows gas
			// figures in the alternative rows.
			FuelTypes MyFuelType = FuelTypes.Gas;

			MDSecoBase MyEco = MDSecoBase.GetInstance();

			// The Tag string is the toggle state that btnDetails_Click reads. Starting at "show"
			// means the detail rows stay hidden until the first click.
			btnDetails.Tag = "show";

			btnDetails.Image = Properties.Resources.ToolStripShow;

			string MyFormatChar = "F" + m_OutputPrecision.ToString();


			if (m_MyTrip != null)
			{

				txtTripDate.Text = m_MyTrip.Header.TripBegin.ToShortDateString();

				txtTripTime.Text = m_MyTrip.Header.TripBegin.ToShortTimeString();

				// Text-file headers carry the version details as fields. Other headers supply only
				// an identifier array, so their remaining detail boxes show 0.
				if (m_MyTrip.Header is EcoTextFileHeader)
				{

					EcoTextFileHeader MyHeader = (EcoTextFileHeader)m_MyTrip.Header;

					txtFirmwareVersion.Text = ((EcoFileHeader)MyHeader).FirmwareVersion.ToString();

					txtFirmwareSubVersion.Text = MyHeader.SoftwareSubVersion.ToString();

					txtBoardVersion.Text = MyHeader.BoardVersion.ToString();

					txtBoardReversion.Text = MyHeader.BoardRevision.ToString();

					txtEnviroment.Text = MyHeader.Environment.ToString();

					// A zero MDDType shows as MDeco; any other value shows as MDlog.
					txtType.Text = (MyHeader.MDDType == 0 ? "MDeco" : "MDlog");

					txtRePrg.Text = MyHeader.RePrg.ToString();

				}
				else
				{

					// The first identifier element is parsed as the firmware version, and the
					// third picks the device type with the same zero rule as text headers.
					EcoFileHeader.Version MyVersion = EcoFileHeader.Version.FromString(m_MyTrip.Header.Identifier[0].ToString());

					txtFirmwareVersion.Text = MyVersion.ToString();

					txtType.Text = (m_MyTrip.Header.Identifier[2] == 0 ? "MDeco" : "MDlog");

					txtFirmwareSubVersion.Text = "0";

					txtBoardVersion.Text = "0";

					txtBoardReversion.Text = "0";

					txtEnviroment.Text = "0";

					txtRePrg.Text = "0";

				}

				txtSerial.Text = m_MyTrip.Header.Serial.ToString();

				#region Consume

				// Only V3 files get the alternative fuel rows; for any other file format they are
				// hidden.
				if (m_MyTrip.EcoFileBase is EcoFile_V3)
				{

					lblConsumeAlt.Visible = lblEmissionAlt.Visible = txtConsumeAbsAlt.Visible =
					txtConsumeAvgAlt.Visible = txtEmissionAbsAlt.Visible = txtEmissionAvgAlt.Visible = true;

					if (m_MyVehicle != null)
					{
						MyFuelType = m_MyVehicle.FuelType;
					}

					// FuelType is a flag set. The gas test comes first, so a vehicle with the Gas
					// flag shows gas values even if the Electric flag is also set. If neither test
					// matches, the alternative fields stay visible but are not filled.
					if ((MyFuelType & FuelTypes.Gas) == FuelTypes.Gas)
					{

						// Gas figures are scaled by m_WeightFactor and carry m_WeightUnit instead
						// of a volume unit.
						txtConsumeAbsAlt.Text = m_MyTrip.GetAbsoluteConsumeGas(m_WeightFactor).ToString(MyFormatChar);
						txtConsumeAbsAlt.Text += " " + m_WeightUnit;

						txtConsumeAvgAlt.Text = m_MyTrip.GetAverageConsumeGas(!m_OutputMiles, m_WeightFactor, m_OutputAverageConsume).ToString(MyFormatChar);
						txtConsumeAvgAlt.Text += " " + m_WeightUnit + "/";
						if (m_OutputAverageConsume == MDSecoBase.OutputAverageConsumeTypes.VolumePerHour) { txtConsumeAvgAlt.Text += "h"; }
						else if (m_OutputMiles) { txtConsumeAvgAlt.Text += "100miles"; }
						else { txtConsumeAvgAlt.Text += "100km"; }

						// Gas emission factor: the shared natural-gas or liquefied-gas factor,
						// chosen by the vehicle's gas type. It is 1 for any other gas type or when
						// no vehicle is set.
						float MyFactor = (m_MyVehicle != null ? (m_MyVehicle.GasType == GasTypes.NaturalGas
						                                         ? MyEco.NaturalGasFactor : m_MyVehicle.GasType == GasTypes.LiquefiedGas
						                                         ? MyEco.LiquefiedGasFactor : 1) : 1);

						txtEmissionAbsAlt.Text = m_MyTrip.GetCO2EmissionGas(true, !m_OutputMiles, m_OutputAverageConsume, m_WeightFactor, MyFactor).ToString(MyFormatChar);
						txtEmissionAbsAlt.Text += " " + m_WeightUnit;

						txtEmissionAvgAlt.Text = m_MyTrip.GetCO2EmissionGas(false, !m_OutputMiles, m_OutputAverageConsume, m_WeightFactor, MyFactor).ToString(MyFormatChar);
						txtEmissionAvgAlt.Text += " g/";
						if (m_OutputMiles) { txtEmissionAvgAlt.Text += "mile"; }
						else { txtEmissionAvgAlt.Text += "km"; }

					}
					else if ((MyFuelType & FuelTypes.Electric) == FuelTypes.Electric)
					{

						// Electric figures ignore the weight and gallon settings and are always
						// labelled in kWh.
						txtConsumeAbsAlt.Text = m_MyTrip.GetAbsoluteConsumeElectro().ToString(MyFormatChar);
						txtConsumeAbsAlt.Text += " kWh";

						txtConsumeAvgAlt.Text = m_MyTrip.GetAverageConsumeElectro(!m_OutputMiles, m_OutputAverageConsume).ToString(MyFormatChar);
						txtConsumeAvgAlt.Text += " kWh/";
						if (m_OutputAverageConsume == MDSecoBase.OutputAverageConsumeTypes.VolumePerHour) { txtConsumeAvgAlt.Text += "h"; }
						else if (m_OutputMiles) { txtConsumeAvgAlt.Text += "100miles"; }
						else { txtConsumeAvgAlt.Text += "100km"; }

						// Electric operation is shown with zero emission, formatted with the same
						// precision as the other fields.
						txtEmissionAbsAlt.Text = 0.0f.ToString(MyFormatChar);
						txtEmissionAbsAlt.Text += " kg";

						txtEmissionAvgAlt.Text = 0.0f.ToString(MyFormatChar);
						txtEmissionAvgAlt.Text += " g/";
						if (m_OutputMiles) { txtEmissionAvgAlt.Text += "mile"; }
						else { txtEmissionAvgAlt.Text += "km"; }

					}


				}
				else
				{

					lblConsumeAlt.Visible = lblEmissionAlt.Visible = txtConsumeAbsAlt.Visible =
					txtConsumeAvgAlt.Visible = txtEmissionAbsAlt.Visible = txtEmissionAvgAlt.Visible = false;

				}

				if (m_MyVehicle != null)
				{

					txtVehicle.Text = m_MyVehicle.ToString();

				}

				txtDuration.Text = Formatting.FormatTimeSpan(m_MyTrip.GetDuration(), m_TimeFormat);

				txtDistance.Text = m_MyTrip.GetDistance(!m_OutputMiles).ToString(MyFormatChar);
				if (m_OutputMiles) { txtDistance.Text += " miles"; }
				else { txtDistance.Text += " km"; }

				// Liquid consumption receives a litre flag, which is the negation of
				// m_OutputGallons.
				txtConsumeAbs.Text = m_MyTrip.GetAbsoluteConsume(!m_OutputGallons).ToString(MyFormatChar);
				if (m_OutputGallons) { txtConsumeAbs.Text += " gal"; }
				else { txtConsumeAbs.Text += " l"; }

				txtConsumeAvg.Text = m_MyTrip.GetAverageConsume(!m_OutputMiles, !m_OutputGallons, m_OutputAverageConsume).ToString(MyFormatChar);
				if (m_OutputGallons) { txtConsumeAvg.Text += " gal/"; }
				else { txtConsumeAvg.Text += " l/"; }
				if (m_OutputAverageConsume == MDSecoBase.OutputAverageConsumeTypes.VolumePerHour) { txtConsumeAvg.Text += "h"; }
				else if (m_OutputMiles) { txtConsumeAvg.Text += "100miles"; }
				else { txtConsumeAvg.Text += "100km"; }

				#endregion
				#region EngineRounds

				// Maximum and average engine speed, both labelled per minute.
				txtEngineRoundsAbs.Text = m_MyTrip.GetMaxEngineRounds().ToString(MyFormatChar);
				txtEngineRoundsAbs.Text += " minˉ¹";

				txtEngineRoundsAvg.Text = m_MyTrip.GetAverageEngineRounds().ToString(MyFormatChar);
				txtEngineRoundsAvg.Text += " minˉ¹";

				#endregion

				#region Speed

				txtSpeedMax.Text = m_MyTrip.GetMaxSpeed(m_OutputMiles).ToString(MyFormatChar);
				if (m_OutputMiles) { txtSpeedMax.Text += " mph"; }
				else { txtSpeedMax.Text += " km/h"; }

				txtSpeedAvg.Text = m_MyTrip.GetAverageSpeed(!m_OutputMiles).ToString(MyFormatChar);
				if (m_OutputMiles) { txtSpeedAvg.Text += " mph"; }
				else { txtSpeedAvg.Text += " km/h"; }

				#endregion
				#region Emission

				// The diesel factor is the default divisor. It is replaced by the petrol factor
				// only when a vehicle is set and has the Petrol flag, so a vehicle with both
				// Petrol and Diesel flags uses the petrol factor.
				float MyDivider = MyEco.DieselFactor;

				if (m_MyVehicle != null && (m_MyVehicle.FuelType & FuelTypes.Petrol) == FuelTypes.Petrol)
				{
					MyDivider = MyEco.PetrolFactor;
				}

				// The first argument selects the total (true) or the average (false). The total is
				// labelled in kg, the average in g per distance or per hour.
				txtEmissionAbs.Text = m_MyTrip.GetCO2Emission(true, !m_OutputMiles, MyDivider, m_OutputAverageConsume).ToString(MyFormatChar);
				txtEmissionAbs.Text += " kg";

				txtEmissionAvg.Text = m_MyTrip.GetCO2Emission(false, !m_OutputMiles, MyDivider, m_OutputAverageConsume).ToString(MyFormatChar);
				txtEmissionAvg.Text += " g/";
				if (m_OutputAverageConsume == MDSecoBase.OutputAverageConsumeTypes.VolumePerHour) { txtEmissionAvg.Text += "h"; }
				else if (m_OutputMiles) { txtEmissionAvg.Text += "mile"; }
				else { txtEmissionAvg.Text += "km"; }


				#endregion
				#region Brake

				txtBrake.Text = m_MyTrip.GetBrakeCount().ToString();

				txtBrakeTime.Text = Formatting.FormatTimeSpan(m_MyTrip.GetBrakeTime(), m_TimeFormat);

				#endregion
				#region GearShifts

				txtGearShifts.Text = m_MyTrip.GetGearShifts().ToString();

				// Shows the share of trip duration with the retarder active. For example, 90 s in
				// a 30 min trip gives 0.05, which the P2 format prints as 5.00 % (the culture
				// decides the exact spacing).
				if (m_MyTrip.IsRetarded)
				{

					lblRetarder.Visible = txtRetarder.Visible = true;

					TimeSpan MyTime = m_MyTrip.GetRetarderTime();
					TimeSpan MyTotal = m_MyTrip.GetDuration();

					txtRetarder.Text = (MyTime.TotalMilliseconds / MyTotal.TotalMilliseconds).ToString("P2");

				}
				else
				{

					lblRetarder.Visible = txtRetarder.Visible = false;

				}

				#endregion
				#region StandStill

				// GetStands(true) counts standstills with the engine off and GetStands(false) the
				// rest. The overall count is their sum, and the engine-on box gets the overall
				// count minus the engine-off count: 5 + 3 = 8 overall, and 8 − 3 = 5 engine-on.
				float MyStands = m_MyTrip.GetStands(false) + m_MyTrip.GetStands(true);
				float MyStandsOffEngine = m_MyTrip.GetStands(true);

				txtStandOverall.Text = MyStands.ToString();

				txtStandStillsEOff.Text = MyStandsOffEngine.ToString();
				txtStandStillsEOn.Text = (MyStands - MyStandsOffEngine).ToString();

				// Durations are combined the same way as the counts: the overall time is the sum,
				// and the engine-on time is the overall time minus the engine-off time.
				TimeSpan MyStandsTime = m_MyTrip.GetStandsTime(false) + m_MyTrip.GetStandsTime(true);
				TimeSpan MyStandsOffEngineTime = m_MyTrip.GetStandsTime(true);

				txtStandTimeOverall.Text = Formatting.FormatTimeSpan(MyStandsTime, m_TimeFormat);
				txtStandStillTimeEOff.Text = Formatting.FormatTimeSpan(MyStandsOffEngineTime, m_TimeFormat);
				txtStandStillTimeEOn.Text = Formatting.FormatTimeSpan((MyStandsTime - MyStandsOffEngineTime), m_TimeFormat);

				#endregion
				#region Engine Off / Shutdown

				TimeSpan MyEngineOffTime = m_MyTrip.GetEngineOffTime();

				txtEngineOffTime.Text = Formatting.FormatTimeSpan(MyEngineOffTime, m_TimeFormat);

				txtRollingTime.Text = Formatting.FormatTimeSpan(m_MyTrip.GetRollingTime(), m_TimeFormat);
				txtRollingDistance.Text = m_MyTrip.GetRollingDistance(!m_OutputMiles).ToString(MyFormatChar);
				if (m_OutputMiles) { txtRollingDistance.Text += " miles"; }
				else { txtRollingDistance.Text += " km"; }

				txtCutOffTime.Text = Formatting.FormatTimeSpan(m_MyTrip.GetShutdownTime(), m_TimeFormat);
				txtCutOffDistance.Text = m_MyTrip.GetShutdownDistance(!m_OutputMiles).ToString(MyFormatChar);
				if (m_OutputMiles) { txtCutOffDistance.Text += " miles"; }
				else { txtCutOffDistance.Text += " km"; }

				#endregion
				#region GearTimes

				// Per-gear totals taken at the last data record, indexed by gear number so gear 0
				// is the first element. Data must hold at least one record here, or the index −1
				// throws.
				uint[] MyGearTotal = m_MyTrip.GetGearTime(m_MyTrip.Data.Count - 1);

				EcoGearTime[] MyGearTimes = m_MyTrip.GetGearTimes();

				lvGearTimes.Items.Clear();

				// Trip length from the first to the last record timestamp, scaled by 1.024. It is
				// the denominator of every gear percentage: a gear total of 30000 over a trip time
				// of 120000 gives 0.25, shown as 25.00 %.
				float MyTripTime = ((float)(m_MyTrip.Data[(m_MyTrip.Data.Count - 1)].Timestamp - m_MyTrip.Data[0].Timestamp) * 1.024f);

				foreach (EcoGearTime MyGearTime in MyGearTimes)
				{

					ListViewItem MyItem = new ListViewItem();

					// Gear 0 is listed as a dash.
					if (MyGearTime.Gear != 0)
					{
						MyItem.Text = MyGearTime.Gear.ToString();
					}
					else
					{
						MyItem.Text = "-";
					}

					// Replaces the gear time with the total from MyGearTotal, read as
					// milliseconds. An index beyond the array is swallowed, so the time from
					// GetGearTimes stays.
					try
					{

						MyGearTime.TimeSpan = new TimeSpan(0, 0, 0, 0, (int)MyGearTotal[MyGearTime.Gear]);

					}
					catch { }

					string MyTimeString = Formatting.FormatTimeSpan(MyGearTime.TimeSpan, m_TimeFormat);

					MyItem.SubItems.Add(MyTimeString);

					float MyPercent = 0;

					// A gear number beyond the totals array ends the loop, so that gear and every
					// later one in MyGearTimes get no row.
					if (MyGearTime.Gear >= MyGearTotal.Length)
					{
						break;
					}

					try
					{
						MyPercent = (float)((MyGearTotal[MyGearTime.Gear] / MyTripTime));
					}
					catch (IndexOutOfRangeException)
					{
						MyPercent = 0;
					}
					MyItem.SubItems.Add(MyPercent.ToString("P2"));

					lvGearTimes.Items.Add(MyItem);

				}

				#endregion

			}

		}

		/// <summary>
		/// Toggles the header detail rows using the button's Tag string as state. "show" reveals
		/// the seven label/value pairs, swaps the icon and makes the button 40 px tall to cover its
		/// two spanned rows; "hide" reverses all of this and returns the button to 20 px.
		/// </summary>
		private void btnDetails_Click(object sender, EventArgs e)
		{

			bool MyShow = false;

			if ((string)btnDetails.Tag == "show")
			{
				MyShow = true;
				btnDetails.Tag = "hide";
				btnDetails.Image = Properties.Resources.ToolStripHide;
				btnDetails.Height = 40;
			}
			else
			{
				btnDetails.Tag = "show";
				btnDetails.Image = Properties.Resources.ToolStripShow;
				btnDetails.Height = 20;
			}

			lblType.Visible = lblBoardRevision.Visible = lblBoardVersion.Visible = lblFirmwareSubversion.Visible = lblFirmwareVersion.Visible
			= lblRePrg.Visible = lblEnviroment.Visible = MyShow;
			txtType.Visible = txtBoardReversion.Visible = txtBoardVersion.Visible = txtFirmwareSubVersion.Visible = txtFirmwareVersion.Visible
			= txtRePrg.Visible = txtEnviroment.Visible = MyShow;

		}

		#endregion

		/// <summary>
		/// Relays a date-time value change to InputChanged listeners, with empty event data.
		/// </summary>
		private void dtTripDateTime_ValueChanged(object sender, EventArgs e)
		{

			if (InputChanged != null)
			{

				InputChanged.Invoke(this, new EventArgs());

			}

		}

		/// <summary>
		/// Lets the user pick a new trip start time in a modal dialog and hands it to
		/// DateTimeChanged subscribers. When the dialog is cancelled or nobody subscribes, nothing
		/// changes.
		/// </summary>
		private void btnEditDateTime_Click(object sender, EventArgs e)
		{

			frmDateTimeEdit MyForm = new frmDateTimeEdit();

			// The dialog starts at the current trip start. m_MyTrip must be set, because a null
			// trip throws here.
			MyForm.DateTime = m_MyTrip.Header.TripBegin;

			if (MyForm.ShowDialog(this) == DialogResult.OK &&
				this.DateTimeChanged != null)
			{

				// Handlers get the trip as sender, the current header start time as the old value
				// and the dialog's time as the new value.
				DateTimeChanged.Invoke(this.m_MyTrip, new TripControl.DateTimeChangedEventArgs(this.m_MyTrip.Header.TripBegin, MyForm.DateTime));

				// Refreshed from the header after the handlers return, so the boxes show the new
				// time only if a handler stored it. The date here uses the long date pattern.
				this.txtTripDate.Text = this.m_MyTrip.Header.TripBegin.ToString("D");
				this.txtTripTime.Text = this.m_MyTrip.Header.TripBegin.ToShortTimeString();

			}

		}

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the components container, which owns the tooltip, only on explicit disposal,
		/// then lets the base class release the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the header table and the data table, applies per-culture resources for texts and
		/// layout, and makes every value box read-only. The Load handler and both button handlers
		/// are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripControl));
			this.tlpTripInformation = new System.Windows.Forms.TableLayoutPanel();
			this.lblFirmwareVersion = new System.Windows.Forms.Label();
			this.lblBoardVersion = new System.Windows.Forms.Label();
			this.lblBoardRevision = new System.Windows.Forms.Label();
			this.lblEnviroment = new System.Windows.Forms.Label();
			this.lblType = new System.Windows.Forms.Label();
			this.lblRePrg = new System.Windows.Forms.Label();
			this.lblSerial = new System.Windows.Forms.Label();
			this.txtFirmwareVersion = new System.Windows.Forms.TextBox();
			this.txtFirmwareSubVersion = new System.Windows.Forms.TextBox();
			this.lblFirmwareSubversion = new System.Windows.Forms.Label();
			this.txtBoardVersion = new System.Windows.Forms.TextBox();
			this.txtBoardReversion = new System.Windows.Forms.TextBox();
			this.txtEnviroment = new System.Windows.Forms.TextBox();
			this.txtRePrg = new System.Windows.Forms.TextBox();
			this.txtType = new System.Windows.Forms.TextBox();
			this.txtSerial = new System.Windows.Forms.TextBox();
			this.lblStartTime = new System.Windows.Forms.Label();
			this.btnDetails = new System.Windows.Forms.Button();
			this.txtTripDate = new System.Windows.Forms.TextBox();
			this.txtTripTime = new System.Windows.Forms.TextBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.lblStartDate = new System.Windows.Forms.Label();
			this.btnEditDateTime = new System.Windows.Forms.Button();
			this.tlpTripData = new System.Windows.Forms.TableLayoutPanel();
			this.lblSpeed = new System.Windows.Forms.Label();
			this.lblRetarder = new System.Windows.Forms.Label();
			this.lblEngineOffComplete = new System.Windows.Forms.Label();
			this.txtVehicle = new System.Windows.Forms.TextBox();
			this.lblVehicle = new System.Windows.Forms.Label();
			this.lblEmission = new System.Windows.Forms.Label();
			this.lblEngineRounds = new System.Windows.Forms.Label();
			this.lblConsume = new System.Windows.Forms.Label();
			this.lblAbsolute = new System.Windows.Forms.Label();
			this.lblAverage = new System.Windows.Forms.Label();
			this.lblDistance = new System.Windows.Forms.Label();
			this.lblDuration = new System.Windows.Forms.Label();
			this.lblBrake = new System.Windows.Forms.Label();
			this.lblBrakeTime = new System.Windows.Forms.Label();
			this.lblGearShifts = new System.Windows.Forms.Label();
			this.lblStandstills = new System.Windows.Forms.Label();
			this.lblEngineOn = new System.Windows.Forms.Label();
			this.lblEngineOff = new System.Windows.Forms.Label();
			this.lblStandStillTime = new System.Windows.Forms.Label();
			this.txtDuration = new System.Windows.Forms.TextBox();
			this.txtDistance = new System.Windows.Forms.TextBox();
			this.txtConsumeAbs = new System.Windows.Forms.TextBox();
			this.txtEngineRoundsAbs = new System.Windows.Forms.TextBox();
			this.txtEmissionAbs = new System.Windows.Forms.TextBox();
			this.txtConsumeAvg = new System.Windows.Forms.TextBox();
			this.txtEngineRoundsAvg = new System.Windows.Forms.TextBox();
			this.txtEmissionAvg = new System.Windows.Forms.TextBox();
			this.txtBrakeTime = new System.Windows.Forms.TextBox();
			this.txtBrake = new System.Windows.Forms.TextBox();
			this.txtGearShifts = new System.Windows.Forms.TextBox();
			this.txtStandStillsEOn = new System.Windows.Forms.TextBox();
			this.txtStandStillsEOff = new System.Windows.Forms.TextBox();
			this.txtStandStillTimeEOff = new System.Windows.Forms.TextBox();
			this.txtStandStillTimeEOn = new System.Windows.Forms.TextBox();
			this.lvGearTimes = new System.Windows.Forms.ListView();
			this.chGearNo = new System.Windows.Forms.ColumnHeader();
			this.chGearTime = new System.Windows.Forms.ColumnHeader();
			this.chGearPercent = new System.Windows.Forms.ColumnHeader();
			this.txtEngineOffTime = new System.Windows.Forms.TextBox();
			this.lblMax = new System.Windows.Forms.Label();
			this.txtRetarder = new System.Windows.Forms.TextBox();
			this.txtSpeedMax = new System.Windows.Forms.TextBox();
			this.txtSpeedAvg = new System.Windows.Forms.TextBox();
			this.lblStandOverall = new System.Windows.Forms.Label();
			this.txtStandOverall = new System.Windows.Forms.TextBox();
			this.txtStandTimeOverall = new System.Windows.Forms.TextBox();
			this.txtConsumeAbsAlt = new System.Windows.Forms.TextBox();
			this.txtEmissionAbsAlt = new System.Windows.Forms.TextBox();
			this.txtConsumeAvgAlt = new System.Windows.Forms.TextBox();
			this.txtEmissionAvgAlt = new System.Windows.Forms.TextBox();
			this.lblConsumeAlt = new System.Windows.Forms.Label();
			this.lblEmissionAlt = new System.Windows.Forms.Label();
			this.lblRollingphase = new System.Windows.Forms.Label();
			this.lblCutOff = new System.Windows.Forms.Label();
			this.txtRollingTime = new System.Windows.Forms.TextBox();
			this.txtCutOffTime = new System.Windows.Forms.TextBox();
			this.txtRollingDistance = new System.Windows.Forms.TextBox();
			this.txtCutOffDistance = new System.Windows.Forms.TextBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pnlData = new System.Windows.Forms.Panel();
			this.ttTripInfo = new System.Windows.Forms.ToolTip(this.components);
			this.tlpTripInformation.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.tlpTripData.SuspendLayout();
			this.pnlData.SuspendLayout();
			this.SuspendLayout();
			// 
			// tlpTripInformation
			// 
			resources.ApplyResources(this.tlpTripInformation, "tlpTripInformation");
			this.tlpTripInformation.Controls.Add(this.lblFirmwareVersion, 1, 1);
			this.tlpTripInformation.Controls.Add(this.lblBoardVersion, 5, 1);
			this.tlpTripInformation.Controls.Add(this.lblBoardRevision, 7, 1);
			this.tlpTripInformation.Controls.Add(this.lblEnviroment, 5, 2);
			this.tlpTripInformation.Controls.Add(this.lblType, 3, 2);
			this.tlpTripInformation.Controls.Add(this.lblRePrg, 7, 2);
			this.tlpTripInformation.Controls.Add(this.lblSerial, 1, 2);
			this.tlpTripInformation.Controls.Add(this.txtFirmwareVersion, 2, 1);
			this.tlpTripInformation.Controls.Add(this.txtFirmwareSubVersion, 4, 1);
			this.tlpTripInformation.Controls.Add(this.lblFirmwareSubversion, 3, 1);
			this.tlpTripInformation.Controls.Add(this.txtBoardVersion, 6, 1);
			this.tlpTripInformation.Controls.Add(this.txtBoardReversion, 8, 1);
			this.tlpTripInformation.Controls.Add(this.txtEnviroment, 6, 2);
			this.tlpTripInformation.Controls.Add(this.txtRePrg, 8, 2);
			this.tlpTripInformation.Controls.Add(this.txtType, 4, 2);
			this.tlpTripInformation.Controls.Add(this.txtSerial, 2, 2);
			this.tlpTripInformation.Controls.Add(this.lblStartTime, 5, 0);
			this.tlpTripInformation.Controls.Add(this.btnDetails, 0, 1);
			this.tlpTripInformation.Controls.Add(this.txtTripDate, 2, 0);
			this.tlpTripInformation.Controls.Add(this.txtTripTime, 6, 0);
			this.tlpTripInformation.Controls.Add(this.flowLayoutPanel1, 0, 0);
			this.tlpTripInformation.Name = "tlpTripInformation";
			// 
			// lblFirmwareVersion
			// 
			resources.ApplyResources(this.lblFirmwareVersion, "lblFirmwareVersion");
			this.lblFirmwareVersion.Name = "lblFirmwareVersion";
			// 
			// lblBoardVersion
			// 
			resources.ApplyResources(this.lblBoardVersion, "lblBoardVersion");
			this.lblBoardVersion.Name = "lblBoardVersion";
			// 
			// lblBoardRevision
			// 
			resources.ApplyResources(this.lblBoardRevision, "lblBoardRevision");
			this.lblBoardRevision.Name = "lblBoardRevision";
			// 
			// lblEnviroment
			// 
			resources.ApplyResources(this.lblEnviroment, "lblEnviroment");
			this.lblEnviroment.Name = "lblEnviroment";
			// 
			// lblType
			// 
			resources.ApplyResources(this.lblType, "lblType");
			this.lblType.Name = "lblType";
			// 
			// lblRePrg
			// 
			resources.ApplyResources(this.lblRePrg, "lblRePrg");
			this.lblRePrg.Name = "lblRePrg";
			// 
			// lblSerial
			// 
			resources.ApplyResources(this.lblSerial, "lblSerial");
			this.lblSerial.Name = "lblSerial";
			// 
			// txtFirmwareVersion
			// 
			this.txtFirmwareVersion.BackColor = System.Drawing.Color.Azure;
			this.txtFirmwareVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtFirmwareVersion, "txtFirmwareVersion");
			this.txtFirmwareVersion.Name = "txtFirmwareVersion";
			this.txtFirmwareVersion.ReadOnly = true;
			// 
			// txtFirmwareSubVersion
			// 
			this.txtFirmwareSubVersion.BackColor = System.Drawing.Color.Azure;
			this.txtFirmwareSubVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtFirmwareSubVersion, "txtFirmwareSubVersion");
			this.txtFirmwareSubVersion.Name = "txtFirmwareSubVersion";
			this.txtFirmwareSubVersion.ReadOnly = true;
			// 
			// lblFirmwareSubversion
			// 
			resources.ApplyResources(this.lblFirmwareSubversion, "lblFirmwareSubversion");
			this.lblFirmwareSubversion.Name = "lblFirmwareSubversion";
			// 
			// txtBoardVersion
			// 
			this.txtBoardVersion.BackColor = System.Drawing.Color.Azure;
			this.txtBoardVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoardVersion, "txtBoardVersion");
			this.txtBoardVersion.Name = "txtBoardVersion";
			this.txtBoardVersion.ReadOnly = true;
			// 
			// txtBoardReversion
			// 
			this.txtBoardReversion.BackColor = System.Drawing.Color.Azure;
			this.txtBoardReversion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBoardReversion, "txtBoardReversion");
			this.txtBoardReversion.Name = "txtBoardReversion";
			this.txtBoardReversion.ReadOnly = true;
			// 
			// txtEnviroment
			// 
			this.txtEnviroment.BackColor = System.Drawing.Color.Azure;
			this.txtEnviroment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtEnviroment, "txtEnviroment");
			this.txtEnviroment.Name = "txtEnviroment";
			this.txtEnviroment.ReadOnly = true;
			// 
			// txtRePrg
			// 
			this.txtRePrg.BackColor = System.Drawing.Color.Azure;
			this.txtRePrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtRePrg, "txtRePrg");
			this.txtRePrg.Name = "txtRePrg";
			this.txtRePrg.ReadOnly = true;
			// 
			// txtType
			// 
			this.txtType.BackColor = System.Drawing.Color.Azure;
			this.txtType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtType, "txtType");
			this.txtType.Name = "txtType";
			this.txtType.ReadOnly = true;
			// 
			// txtSerial
			// 
			this.txtSerial.BackColor = System.Drawing.Color.Azure;
			this.txtSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtSerial, "txtSerial");
			this.txtSerial.Name = "txtSerial";
			this.txtSerial.ReadOnly = true;
			// 
			// lblStartTime
			// 
			resources.ApplyResources(this.lblStartTime, "lblStartTime");
			this.lblStartTime.Name = "lblStartTime";
			// 
			// btnDetails
			// 
			resources.ApplyResources(this.btnDetails, "btnDetails");
			this.btnDetails.Image = Properties.Resources.ToolStripShow;
			this.btnDetails.Name = "btnDetails";
			this.tlpTripInformation.SetRowSpan(this.btnDetails, 2);
			this.ttTripInfo.SetToolTip(this.btnDetails, resources.GetString("btnDetails.ToolTip"));
			this.btnDetails.UseVisualStyleBackColor = true;
			this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
			// 
			// txtTripDate
			// 
			this.txtTripDate.BackColor = System.Drawing.Color.Azure;
			this.txtTripDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tlpTripInformation.SetColumnSpan(this.txtTripDate, 3);
			resources.ApplyResources(this.txtTripDate, "txtTripDate");
			this.txtTripDate.Name = "txtTripDate";
			this.txtTripDate.ReadOnly = true;
			// 
			// txtTripTime
			// 
			this.txtTripTime.BackColor = System.Drawing.Color.Azure;
			this.txtTripTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tlpTripInformation.SetColumnSpan(this.txtTripTime, 3);
			resources.ApplyResources(this.txtTripTime, "txtTripTime");
			this.txtTripTime.Name = "txtTripTime";
			this.txtTripTime.ReadOnly = true;
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.tlpTripInformation.SetColumnSpan(this.flowLayoutPanel1, 2);
			this.flowLayoutPanel1.Controls.Add(this.lblStartDate);
			this.flowLayoutPanel1.Controls.Add(this.btnEditDateTime);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// lblStartDate
			// 
			resources.ApplyResources(this.lblStartDate, "lblStartDate");
			this.lblStartDate.Name = "lblStartDate";
			// 
			// btnEditDateTime
			// 
			this.btnEditDateTime.Image = Properties.Resources.edit_small;
			resources.ApplyResources(this.btnEditDateTime, "btnEditDateTime");
			this.btnEditDateTime.Name = "btnEditDateTime";
			this.btnEditDateTime.UseVisualStyleBackColor = true;
			this.btnEditDateTime.Click += new System.EventHandler(this.btnEditDateTime_Click);
			// 
			// tlpTripData
			// 
			resources.ApplyResources(this.tlpTripData, "tlpTripData");
			this.tlpTripData.Controls.Add(this.lblSpeed, 0, 9);
			this.tlpTripData.Controls.Add(this.lblRetarder, 2, 12);
			this.tlpTripData.Controls.Add(this.lblEngineOffComplete, 0, 16);
			this.tlpTripData.Controls.Add(this.txtVehicle, 1, 0);
			this.tlpTripData.Controls.Add(this.lblVehicle, 0, 0);
			this.tlpTripData.Controls.Add(this.lblEmission, 0, 4);
			this.tlpTripData.Controls.Add(this.lblEngineRounds, 0, 8);
			this.tlpTripData.Controls.Add(this.lblConsume, 0, 3);
			this.tlpTripData.Controls.Add(this.lblAbsolute, 1, 2);
			this.tlpTripData.Controls.Add(this.lblAverage, 2, 2);
			this.tlpTripData.Controls.Add(this.lblDistance, 2, 1);
			this.tlpTripData.Controls.Add(this.lblDuration, 0, 1);
			this.tlpTripData.Controls.Add(this.lblBrake, 0, 11);
			this.tlpTripData.Controls.Add(this.lblBrakeTime, 2, 11);
			this.tlpTripData.Controls.Add(this.lblGearShifts, 0, 12);
			this.tlpTripData.Controls.Add(this.lblStandstills, 0, 14);
			this.tlpTripData.Controls.Add(this.lblEngineOn, 1, 13);
			this.tlpTripData.Controls.Add(this.lblEngineOff, 2, 13);
			this.tlpTripData.Controls.Add(this.lblStandStillTime, 0, 15);
			this.tlpTripData.Controls.Add(this.txtDuration, 1, 1);
			this.tlpTripData.Controls.Add(this.txtDistance, 3, 1);
			this.tlpTripData.Controls.Add(this.txtConsumeAbs, 1, 3);
			this.tlpTripData.Controls.Add(this.txtEngineRoundsAbs, 1, 8);
			this.tlpTripData.Controls.Add(this.txtEmissionAbs, 1, 4);
			this.tlpTripData.Controls.Add(this.txtConsumeAvg, 2, 3);
			this.tlpTripData.Controls.Add(this.txtEngineRoundsAvg, 2, 8);
			this.tlpTripData.Controls.Add(this.txtEmissionAvg, 2, 4);
			this.tlpTripData.Controls.Add(this.txtBrakeTime, 3, 11);
			this.tlpTripData.Controls.Add(this.txtBrake, 1, 11);
			this.tlpTripData.Controls.Add(this.txtGearShifts, 1, 12);
			this.tlpTripData.Controls.Add(this.txtStandStillsEOn, 1, 14);
			this.tlpTripData.Controls.Add(this.txtStandStillsEOff, 2, 14);
			this.tlpTripData.Controls.Add(this.txtStandStillTimeEOff, 2, 15);
			this.tlpTripData.Controls.Add(this.txtStandStillTimeEOn, 1, 15);
			this.tlpTripData.Controls.Add(this.lvGearTimes, 4, 0);
			this.tlpTripData.Controls.Add(this.txtEngineOffTime, 1, 16);
			this.tlpTripData.Controls.Add(this.lblMax, 1, 7);
			this.tlpTripData.Controls.Add(this.txtRetarder, 3, 12);
			this.tlpTripData.Controls.Add(this.txtSpeedMax, 1, 9);
			this.tlpTripData.Controls.Add(this.txtSpeedAvg, 2, 9);
			this.tlpTripData.Controls.Add(this.lblStandOverall, 3, 13);
			this.tlpTripData.Controls.Add(this.txtStandOverall, 3, 14);
			this.tlpTripData.Controls.Add(this.txtStandTimeOverall, 3, 15);
			this.tlpTripData.Controls.Add(this.txtConsumeAbsAlt, 1, 5);
			this.tlpTripData.Controls.Add(this.txtEmissionAbsAlt, 1, 6);
			this.tlpTripData.Controls.Add(this.txtConsumeAvgAlt, 2, 5);
			this.tlpTripData.Controls.Add(this.txtEmissionAvgAlt, 2, 6);
			this.tlpTripData.Controls.Add(this.lblConsumeAlt, 0, 5);
			this.tlpTripData.Controls.Add(this.lblEmissionAlt, 0, 6);
			this.tlpTripData.Controls.Add(this.lblRollingphase, 0, 18);
			this.tlpTripData.Controls.Add(this.lblCutOff, 0, 19);
			this.tlpTripData.Controls.Add(this.txtRollingTime, 1, 18);
			this.tlpTripData.Controls.Add(this.txtCutOffTime, 1, 19);
			this.tlpTripData.Controls.Add(this.txtRollingDistance, 2, 18);
			this.tlpTripData.Controls.Add(this.txtCutOffDistance, 2, 19);
			this.tlpTripData.Name = "tlpTripData";
			// 
			// lblSpeed
			// 
			resources.ApplyResources(this.lblSpeed, "lblSpeed");
			this.lblSpeed.Name = "lblSpeed";
			// 
			// lblRetarder
			// 
			resources.ApplyResources(this.lblRetarder, "lblRetarder");
			this.lblRetarder.Name = "lblRetarder";
			// 
			// lblEngineOffComplete
			// 
			resources.ApplyResources(this.lblEngineOffComplete, "lblEngineOffComplete");
			this.lblEngineOffComplete.Name = "lblEngineOffComplete";
			// 
			// txtVehicle
			// 
			this.txtVehicle.BackColor = System.Drawing.Color.Azure;
			this.txtVehicle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tlpTripData.SetColumnSpan(this.txtVehicle, 3);
			resources.ApplyResources(this.txtVehicle, "txtVehicle");
			this.txtVehicle.Name = "txtVehicle";
			this.txtVehicle.ReadOnly = true;
			// 
			// lblVehicle
			// 
			resources.ApplyResources(this.lblVehicle, "lblVehicle");
			this.lblVehicle.Name = "lblVehicle";
			// 
			// lblEmission
			// 
			resources.ApplyResources(this.lblEmission, "lblEmission");
			this.lblEmission.Name = "lblEmission";
			// 
			// lblEngineRounds
			// 
			resources.ApplyResources(this.lblEngineRounds, "lblEngineRounds");
			this.lblEngineRounds.Name = "lblEngineRounds";
			// 
			// lblConsume
			// 
			resources.ApplyResources(this.lblConsume, "lblConsume");
			this.lblConsume.Name = "lblConsume";
			// 
			// lblAbsolute
			// 
			resources.ApplyResources(this.lblAbsolute, "lblAbsolute");
			this.lblAbsolute.Name = "lblAbsolute";
			// 
			// lblAverage
			// 
			resources.ApplyResources(this.lblAverage, "lblAverage");
			this.lblAverage.Name = "lblAverage";
			// 
			// lblDistance
			// 
			resources.ApplyResources(this.lblDistance, "lblDistance");
			this.lblDistance.Name = "lblDistance";
			// 
			// lblDuration
			// 
			resources.ApplyResources(this.lblDuration, "lblDuration");
			this.lblDuration.Name = "lblDuration";
			// 
			// lblBrake
			// 
			resources.ApplyResources(this.lblBrake, "lblBrake");
			this.lblBrake.Name = "lblBrake";
			// 
			// lblBrakeTime
			// 
			resources.ApplyResources(this.lblBrakeTime, "lblBrakeTime");
			this.lblBrakeTime.Name = "lblBrakeTime";
			// 
			// lblGearShifts
			// 
			resources.ApplyResources(this.lblGearShifts, "lblGearShifts");
			this.lblGearShifts.Name = "lblGearShifts";
			// 
			// lblStandstills
			// 
			resources.ApplyResources(this.lblStandstills, "lblStandstills");
			this.lblStandstills.Name = "lblStandstills";
			// 
			// lblEngineOn
			// 
			resources.ApplyResources(this.lblEngineOn, "lblEngineOn");
			this.lblEngineOn.Name = "lblEngineOn";
			// 
			// lblEngineOff
			// 
			resources.ApplyResources(this.lblEngineOff, "lblEngineOff");
			this.lblEngineOff.Name = "lblEngineOff";
			// 
			// lblStandStillTime
			// 
			resources.ApplyResources(this.lblStandStillTime, "lblStandStillTime");
			this.lblStandStillTime.Name = "lblStandStillTime";
			// 
			// txtDuration
			// 
			this.txtDuration.BackColor = System.Drawing.Color.Azure;
			this.txtDuration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtDuration, "txtDuration");
			this.txtDuration.Name = "txtDuration";
			this.txtDuration.ReadOnly = true;
			// 
			// txtDistance
			// 
			this.txtDistance.BackColor = System.Drawing.Color.Azure;
			this.txtDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtDistance, "txtDistance");
			this.txtDistance.Name = "txtDistance";
			this.txtDistance.ReadOnly = true;
			// 
			// txtConsumeAbs
			// 
			this.txtConsumeAbs.BackColor = System.Drawing.Color.Azure;
			this.txtConsumeAbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtConsumeAbs, "txtConsumeAbs");
			this.txtConsumeAbs.Name = "txtConsumeAbs";
			this.txtConsumeAbs.ReadOnly = true;
			// 
			// txtEngineRoundsAbs
			// 
			this.txtEngineRoundsAbs.BackColor = System.Drawing.Color.Azure;
			this.txtEngineRoundsAbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtEngineRoundsAbs, "txtEngineRoundsAbs");
			this.txtEngineRoundsAbs.Name = "txtEngineRoundsAbs";
			this.txtEngineRoundsAbs.ReadOnly = true;
			// 
			// txtEmissionAbs
			// 
			this.txtEmissionAbs.BackColor = System.Drawing.Color.Azure;
			this.txtEmissionAbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtEmissionAbs, "txtEmissionAbs");
			this.txtEmissionAbs.Name = "txtEmissionAbs";
			this.txtEmissionAbs.ReadOnly = true;
			// 
			// txtConsumeAvg
			// 
			this.txtConsumeAvg.BackColor = System.Drawing.Color.Azure;
			this.txtConsumeAvg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtConsumeAvg, "txtConsumeAvg");
			this.txtConsumeAvg.Name = "txtConsumeAvg";
			this.txtConsumeAvg.ReadOnly = true;
			// 
			// txtEngineRoundsAvg
			// 
			this.txtEngineRoundsAvg.BackColor = System.Drawing.Color.Azure;
			this.txtEngineRoundsAvg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtEngineRoundsAvg, "txtEngineRoundsAvg");
			this.txtEngineRoundsAvg.Name = "txtEngineRoundsAvg";
			this.txtEngineRoundsAvg.ReadOnly = true;
			// 
			// txtEmissionAvg
			// 
			this.txtEmissionAvg.BackColor = System.Drawing.Color.Azure;
			this.txtEmissionAvg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtEmissionAvg, "txtEmissionAvg");
			this.txtEmissionAvg.Name = "txtEmissionAvg";
			this.txtEmissionAvg.ReadOnly = true;
			// 
			// txtBrakeTime
			// 
			this.txtBrakeTime.BackColor = System.Drawing.Color.Azure;
			this.txtBrakeTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBrakeTime, "txtBrakeTime");
			this.txtBrakeTime.Name = "txtBrakeTime";
			this.txtBrakeTime.ReadOnly = true;
			// 
			// txtBrake
			// 
			this.txtBrake.BackColor = System.Drawing.Color.Azure;
			this.txtBrake.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtBrake, "txtBrake");
			this.txtBrake.Name = "txtBrake";
			this.txtBrake.ReadOnly = true;
			// 
			// txtGearShifts
			// 
			this.txtGearShifts.BackColor = System.Drawing.Color.Azure;
			this.txtGearShifts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtGearShifts, "txtGearShifts");
			this.txtGearShifts.Name = "txtGearShifts";
			this.txtGearShifts.ReadOnly = true;
			// 
			// txtStandStillsEOn
			// 
			this.txtStandStillsEOn.BackColor = System.Drawing.Color.Azure;
			this.txtStandStillsEOn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtStandStillsEOn, "txtStandStillsEOn");
			this.txtStandStillsEOn.Name = "txtStandStillsEOn";
			this.txtStandStillsEOn.ReadOnly = true;
			// 
			// txtStandStillsEOff
			// 
			this.txtStandStillsEOff.BackColor = System.Drawing.Color.Azure;
			this.txtStandStillsEOff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtStandStillsEOff, "txtStandStillsEOff");
			this.txtStandStillsEOff.Name = "txtStandStillsEOff";
			this.txtStandStillsEOff.ReadOnly = true;
			// 
			// txtStandStillTimeEOff
			// 
			this.txtStandStillTimeEOff.BackColor = System.Drawing.Color.Azure;
			this.txtStandStillTimeEOff.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtStandStillTimeEOff, "txtStandStillTimeEOff");
			this.txtStandStillTimeEOff.Name = "txtStandStillTimeEOff";
			this.txtStandStillTimeEOff.ReadOnly = true;
			// 
			// txtStandStillTimeEOn
			// 
			this.txtStandStillTimeEOn.BackColor = System.Drawing.Color.Azure;
			this.txtStandStillTimeEOn.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtStandStillTimeEOn, "txtStandStillTimeEOn");
			this.txtStandStillTimeEOn.Name = "txtStandStillTimeEOn";
			this.txtStandStillTimeEOn.ReadOnly = true;
			// 
			// lvGearTimes
			// 
			this.lvGearTimes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chGearNo,
			this.chGearTime,
			this.chGearPercent});
			resources.ApplyResources(this.lvGearTimes, "lvGearTimes");
			this.lvGearTimes.FullRowSelect = true;
			this.lvGearTimes.GridLines = true;
			this.lvGearTimes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvGearTimes.HideSelection = false;
			this.lvGearTimes.MultiSelect = false;
			this.lvGearTimes.Name = "lvGearTimes";
			this.tlpTripData.SetRowSpan(this.lvGearTimes, 20);
			this.lvGearTimes.UseCompatibleStateImageBehavior = false;
			this.lvGearTimes.View = System.Windows.Forms.View.Details;
			// 
			// chGearNo
			// 
			resources.ApplyResources(this.chGearNo, "chGearNo");
			// 
			// chGearTime
			// 
			resources.ApplyResources(this.chGearTime, "chGearTime");
			// 
			// chGearPercent
			// 
			resources.ApplyResources(this.chGearPercent, "chGearPercent");
			// 
			// txtEngineOffTime
			// 
			this.txtEngineOffTime.BackColor = System.Drawing.Color.Azure;
			this.txtEngineOffTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtEngineOffTime, "txtEngineOffTime");
			this.txtEngineOffTime.Name = "txtEngineOffTime";
			this.txtEngineOffTime.ReadOnly = true;
			// 
			// lblMax
			// 
			resources.ApplyResources(this.lblMax, "lblMax");
			this.lblMax.Name = "lblMax";
			// 
			// txtRetarder
			// 
			this.txtRetarder.BackColor = System.Drawing.Color.Azure;
			this.txtRetarder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtRetarder, "txtRetarder");
			this.txtRetarder.Name = "txtRetarder";
			this.txtRetarder.ReadOnly = true;
			// 
			// txtSpeedMax
			// 
			this.txtSpeedMax.BackColor = System.Drawing.Color.Azure;
			this.txtSpeedMax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtSpeedMax, "txtSpeedMax");
			this.txtSpeedMax.Name = "txtSpeedMax";
			this.txtSpeedMax.ReadOnly = true;
			// 
			// txtSpeedAvg
			// 
			this.txtSpeedAvg.BackColor = System.Drawing.Color.Azure;
			this.txtSpeedAvg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtSpeedAvg, "txtSpeedAvg");
			this.txtSpeedAvg.Name = "txtSpeedAvg";
			this.txtSpeedAvg.ReadOnly = true;
			// 
			// lblStandOverall
			// 
			resources.ApplyResources(this.lblStandOverall, "lblStandOverall");
			this.lblStandOverall.Name = "lblStandOverall";
			// 
			// txtStandOverall
			// 
			this.txtStandOverall.BackColor = System.Drawing.Color.Azure;
			this.txtStandOverall.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtStandOverall, "txtStandOverall");
			this.txtStandOverall.Name = "txtStandOverall";
			this.txtStandOverall.ReadOnly = true;
			// 
			// txtStandTimeOverall
			// 
			this.txtStandTimeOverall.BackColor = System.Drawing.Color.Azure;
			this.txtStandTimeOverall.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtStandTimeOverall, "txtStandTimeOverall");
			this.txtStandTimeOverall.Name = "txtStandTimeOverall";
			this.txtStandTimeOverall.ReadOnly = true;
			// 
			// txtConsumeAbsAlt
			// 
			this.txtConsumeAbsAlt.BackColor = System.Drawing.Color.Azure;
			this.txtConsumeAbsAlt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtConsumeAbsAlt, "txtConsumeAbsAlt");
			this.txtConsumeAbsAlt.Name = "txtConsumeAbsAlt";
			this.txtConsumeAbsAlt.ReadOnly = true;
			// 
			// txtEmissionAbsAlt
			// 
			this.txtEmissionAbsAlt.BackColor = System.Drawing.Color.Azure;
			this.txtEmissionAbsAlt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtEmissionAbsAlt, "txtEmissionAbsAlt");
			this.txtEmissionAbsAlt.Name = "txtEmissionAbsAlt";
			this.txtEmissionAbsAlt.ReadOnly = true;
			// 
			// txtConsumeAvgAlt
			// 
			this.txtConsumeAvgAlt.BackColor = System.Drawing.Color.Azure;
			this.txtConsumeAvgAlt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtConsumeAvgAlt, "txtConsumeAvgAlt");
			this.txtConsumeAvgAlt.Name = "txtConsumeAvgAlt";
			this.txtConsumeAvgAlt.ReadOnly = true;
			// 
			// txtEmissionAvgAlt
			// 
			this.txtEmissionAvgAlt.BackColor = System.Drawing.Color.Azure;
			this.txtEmissionAvgAlt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtEmissionAvgAlt, "txtEmissionAvgAlt");
			this.txtEmissionAvgAlt.Name = "txtEmissionAvgAlt";
			this.txtEmissionAvgAlt.ReadOnly = true;
			// 
			// lblConsumeAlt
			// 
			resources.ApplyResources(this.lblConsumeAlt, "lblConsumeAlt");
			this.lblConsumeAlt.Name = "lblConsumeAlt";
			// 
			// lblEmissionAlt
			// 
			resources.ApplyResources(this.lblEmissionAlt, "lblEmissionAlt");
			this.lblEmissionAlt.Name = "lblEmissionAlt";
			// 
			// lblRollingphase
			// 
			resources.ApplyResources(this.lblRollingphase, "lblRollingphase");
			this.lblRollingphase.Name = "lblRollingphase";
			this.ttTripInfo.SetToolTip(this.lblRollingphase, resources.GetString("lblRollingphase.ToolTip"));
			// 
			// lblCutOff
			// 
			resources.ApplyResources(this.lblCutOff, "lblCutOff");
			this.lblCutOff.Name = "lblCutOff";
			this.ttTripInfo.SetToolTip(this.lblCutOff, resources.GetString("lblCutOff.ToolTip"));
			// 
			// txtRollingTime
			// 
			this.txtRollingTime.BackColor = System.Drawing.Color.Azure;
			this.txtRollingTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtRollingTime, "txtRollingTime");
			this.txtRollingTime.Name = "txtRollingTime";
			this.txtRollingTime.ReadOnly = true;
			// 
			// txtCutOffTime
			// 
			this.txtCutOffTime.BackColor = System.Drawing.Color.Azure;
			this.txtCutOffTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtCutOffTime, "txtCutOffTime");
			this.txtCutOffTime.Name = "txtCutOffTime";
			this.txtCutOffTime.ReadOnly = true;
			// 
			// txtRollingDistance
			// 
			this.txtRollingDistance.BackColor = System.Drawing.Color.Azure;
			this.txtRollingDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtRollingDistance, "txtRollingDistance");
			this.txtRollingDistance.Name = "txtRollingDistance";
			this.txtRollingDistance.ReadOnly = true;
			// 
			// txtCutOffDistance
			// 
			this.txtCutOffDistance.BackColor = System.Drawing.Color.Azure;
			this.txtCutOffDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.txtCutOffDistance, "txtCutOffDistance");
			this.txtCutOffDistance.Name = "txtCutOffDistance";
			this.txtCutOffDistance.ReadOnly = true;
			// 
			// lblTitle
			// 
			resources.ApplyResources(this.lblTitle, "lblTitle");
			this.lblTitle.Name = "lblTitle";
			// 
			// pnlData
			// 
			resources.ApplyResources(this.pnlData, "pnlData");
			this.pnlData.Controls.Add(this.tlpTripData);
			this.pnlData.Controls.Add(this.lblTitle);
			this.pnlData.Name = "pnlData";
			// 
			// TripControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlData);
			this.Controls.Add(this.tlpTripInformation);
			this.Name = "TripControl";
			this.Load += new System.EventHandler(this.TripControl_Load);
			this.tlpTripInformation.ResumeLayout(false);
			this.tlpTripInformation.PerformLayout();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.tlpTripData.ResumeLayout(false);
			this.tlpTripData.PerformLayout();
			this.pnlData.ResumeLayout(false);
			this.pnlData.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Child controls created by InitializeComponent. Names ending in Alt belong to the V3
		/// alternative fuel rows; the firmware, board, environment, type and RePrg pairs are the
		/// ones btnDetails toggles.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tlpTripInformation;
		private System.Windows.Forms.Label lblFirmwareVersion;
		private System.Windows.Forms.Label lblStartDate;
		private System.Windows.Forms.Label lblBoardVersion;
		private System.Windows.Forms.Label lblBoardRevision;
		private System.Windows.Forms.Label lblEnviroment;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.Label lblRePrg;
		private System.Windows.Forms.Label lblSerial;
		private System.Windows.Forms.TextBox txtFirmwareVersion;
		private System.Windows.Forms.TextBox txtFirmwareSubVersion;
		private System.Windows.Forms.Label lblFirmwareSubversion;
		private System.Windows.Forms.TextBox txtBoardVersion;
		private System.Windows.Forms.TextBox txtBoardReversion;
		private System.Windows.Forms.TextBox txtEnviroment;
		private System.Windows.Forms.TextBox txtRePrg;
		private System.Windows.Forms.TextBox txtType;
		private System.Windows.Forms.TextBox txtSerial;
		private System.Windows.Forms.Label lblStartTime;
		private System.Windows.Forms.TableLayoutPanel tlpTripData;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblDuration;
		private System.Windows.Forms.Label lblDistance;
		private System.Windows.Forms.Label lblConsume;
		private System.Windows.Forms.Label lblEmission;
		private System.Windows.Forms.Label lblEngineRounds;
		private System.Windows.Forms.Label lblVehicle;
		private System.Windows.Forms.Label lblAbsolute;
		private System.Windows.Forms.Label lblAverage;
		private System.Windows.Forms.Label lblBrake;
		private System.Windows.Forms.Label lblBrakeTime;
		private System.Windows.Forms.Label lblGearShifts;
		private System.Windows.Forms.Label lblStandstills;
		private System.Windows.Forms.TextBox txtVehicle;
		private System.Windows.Forms.Label lblEngineOn;
		private System.Windows.Forms.Label lblEngineOff;
		private System.Windows.Forms.Label lblStandStillTime;
		private System.Windows.Forms.TextBox txtDuration;
		private System.Windows.Forms.TextBox txtDistance;
		private System.Windows.Forms.TextBox txtConsumeAbs;
		private System.Windows.Forms.TextBox txtEngineRoundsAbs;
		private System.Windows.Forms.TextBox txtEmissionAbs;
		private System.Windows.Forms.TextBox txtConsumeAvg;
		private System.Windows.Forms.TextBox txtEngineRoundsAvg;
		private System.Windows.Forms.TextBox txtEmissionAvg;
		private System.Windows.Forms.TextBox txtBrakeTime;
		private System.Windows.Forms.TextBox txtBrake;
		private System.Windows.Forms.TextBox txtGearShifts;
		private System.Windows.Forms.TextBox txtStandStillsEOn;
		private System.Windows.Forms.TextBox txtStandStillsEOff;
		private System.Windows.Forms.TextBox txtStandStillTimeEOff;
		private System.Windows.Forms.TextBox txtStandStillTimeEOn;
		private System.Windows.Forms.Panel pnlData;
		private System.Windows.Forms.Label lblEngineOffComplete;
		private System.Windows.Forms.TextBox txtEngineOffTime;
		private System.Windows.Forms.Button btnDetails;
		private System.Windows.Forms.ToolTip ttTripInfo;
		private System.Windows.Forms.Label lblMax;
		private System.Windows.Forms.Label lblRetarder;
		private System.Windows.Forms.TextBox txtRetarder;
		private System.Windows.Forms.TextBox txtTripDate;
		private System.Windows.Forms.TextBox txtTripTime;
		private System.Windows.Forms.Label lblSpeed;
		private System.Windows.Forms.TextBox txtSpeedMax;
		private System.Windows.Forms.TextBox txtSpeedAvg;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button btnEditDateTime;
		private System.Windows.Forms.Label lblStandOverall;
		private System.Windows.Forms.TextBox txtStandOverall;
		private System.Windows.Forms.TextBox txtStandTimeOverall;
		private System.Windows.Forms.ListView lvGearTimes;
		private System.Windows.Forms.ColumnHeader chGearNo;
		private System.Windows.Forms.ColumnHeader chGearTime;
		private System.Windows.Forms.ColumnHeader chGearPercent;
		private System.Windows.Forms.TextBox txtConsumeAbsAlt;
		private System.Windows.Forms.TextBox txtEmissionAbsAlt;
		private System.Windows.Forms.TextBox txtConsumeAvgAlt;
		private System.Windows.Forms.TextBox txtEmissionAvgAlt;
		private System.Windows.Forms.Label lblConsumeAlt;
		private System.Windows.Forms.Label lblEmissionAlt;
		private System.Windows.Forms.Label lblRollingphase;
		private System.Windows.Forms.Label lblCutOff;
		private System.Windows.Forms.TextBox txtRollingTime;
		private System.Windows.Forms.TextBox txtCutOffTime;
		private System.Windows.Forms.TextBox txtRollingDistance;
		private System.Windows.Forms.TextBox txtCutOffDistance;

		#endregion
	}
}
