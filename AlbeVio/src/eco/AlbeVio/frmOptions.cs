/*
 * Options dialog that copies the application's settings from the AlbeVioBase singleton into its
 * controls when constructed, lets the user edit them, and writes them back through SaveSettings
 * when Accept or OK is pressed. Extra pages can be added as tabs; on accept, tab controls that
 * implement IEcoOption save their own settings, and IPlugInOptionControl controls are asked to
 * Accept, with an error box naming any tab that refuses. CheckedChanged and EnabledChanged
 * handlers keep dependent controls enabled or cleared, and the constructor calls several of them
 * directly so the first view matches the loaded values. A language click is tracked in two fields
 * and applied to the form's resources on the next accept. A button also compares the local car
 * types file with one downloaded from a configured server and can replace it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Resources;

using PribeVo;
using PribeVo.PlugInSystem;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoGraph;
using PribeVo.TaldaNo;
using PribeVo.DravoTix;
using PribeVo.Resources;

namespace PribeVo.eco.AlbeVio
{
	/// <summary>
	/// Dialog zu den Optionen
	/// </summary>
	public partial class frmOptions : Form
	{
		#region Properties
		/// <summary>
		/// Über diese Eigenschaft kann man bestimmen, ob sich Optionen nur auf Voreinstellungen beziehen oder
		/// auf das aktuelle Projekt.
		/// </summary>
		public bool ShowOnlyCurrentProject
		{
			// The getter reports the control's actual visibility, which in Windows Forms is also
			// false while the form itself is not shown. SaveSettings writes the output settings to
			// the defaults whenever this checkbox is hidden, whatever its Checked state.
			get { return chkOnlyCurrentProject.Visible; }
			set { chkOnlyCurrentProject.Visible = value; }
		}

		/// <summary>
		/// Der Zustand der Checkbox, ob sich Optionen nur auf das aktuelle Projekt beziehen.
		/// </summary>
		public CheckState CheckStateOnlyCurrentProject
		{
			// The constructor reads this checkbox before any caller can set it, so setting it
			// later does not reload the output settings; it only changes whether SaveSettings
			// writes them.
			get { return chkOnlyCurrentProject.CheckState; }
			set { chkOnlyCurrentProject.CheckState = value; }
		}

		/// <summary>
		/// Die Ausgabemaßeinheit für Entfernungen. True für Meilen, false für Kilometer.
		/// </summary>
		public CheckState CheckStateOutputMiles
		{
			// The CheckState is passed through unchanged, so Indeterminate is possible;
			// SaveSettings reads Checked, which a CheckBox also reports as true for Indeterminate.
			get { return chkOutputMiles.CheckState; }
			set { chkOutputMiles.CheckState = value; }
		}

		/// <summary>
		/// Über diese Eigenschaft kann man den Zustand des RadioButtons, welcher die Ausgabe
		/// des Durchschnittsverbrauches von der abgefahrenen Strecke zur Kraftstoffmenge wählt, auslesen
		/// oder einstellen.
		/// </summary>
		public CheckState CheckStateOutputDistanceToVolume
		{
			// Only Checked selects the radio; Unchecked or Indeterminate clears it without
			// checking a sibling. If all three consumption radios end up unchecked, SaveSettings
			// stores Standard.
			get { return rbOutputDistanceToVolume.Checked ? CheckState.Checked : CheckState.Unchecked; }
			set { rbOutputDistanceToVolume.Checked = (value == CheckState.Checked); }
		}

		/// <summary>
		/// Über diese Eigenschaft kann man den Zustand des RadioButtons, welcher die Ausgabe
		/// des Durchschnittsverbrauches von der Kraftstoffmenge zur gefahrenen Zeit in Stunden wählt, auslesen
		/// oder einstellen.
		/// </summary>
		public CheckState CheckStateOutputVolumePerHour
		{
			// Same mapping as CheckStateOutputDistanceToVolume, applied to the per-hour radio.
			get { return rbOutputConsumePerHour.Checked ? CheckState.Checked : CheckState.Unchecked; }
			set { rbOutputConsumePerHour.Checked = (value == CheckState.Checked); }
		}

		/// <summary>
		/// Die Ausgabemaßeinheit für den Kraftstoffverbrauch. True für Gallonen, false für Liter.
		/// </summary>
		public CheckState CheckStateOutputGallons
		{
			get { return chkOutputGallons.CheckState; }
			set { chkOutputGallons.CheckState = value; }
		}

		/// <summary>
		/// True für absolute Emission, false für normale Umrechnung von Kohlenmonoxid in CO2.
		/// </summary>
		public CheckState CheckStateOutputAbsoluteEmission
		{
			get { return chkEmissionAbsolute.CheckState; }
			set { chkEmissionAbsolute.CheckState = value; }
		}

		/// <summary>
		/// Zustand der Checkbox, ob die Projekte generell verschönert werden.
		/// </summary>
		public bool CheckBeautify
		{
			// Reads and writes the same checkbox as CheckStateBeautify, as a bool.
			get { return chkBeautify.Checked; }
			set	{ chkBeautify.Checked = value; }
		}

		/// <summary>
		/// Zustand der Checkbox, ob die erste Fahrt verschönert wird.
		/// </summary>
		public bool CheckBeautifyFirstTrip
		{
			// Nothing here stops this being set while chkBeautify is unchecked; that pairing is
			// kept by the constructor and chkBeautify_CheckedChanged.
			get { return chkBeautifyFirstTrip.Checked; }
			set	{ chkBeautifyFirstTrip.Checked = value; }
		}

		/// <summary>
		/// Zustand der Checkbox, ob die Projekte generell verschönert werden.
		/// </summary>
		public CheckState CheckStateBeautify
		{
			get { return chkBeautify.CheckState; }
			set { chkBeautify.CheckState = value; }
		}

		/// <summary>
		/// Zustand der Checkbox, ob die erste Fahrt verschönert wird.
		/// </summary>
		public CheckState CheckStateBeautifyFirstTrip
		{
			get { return chkBeautifyFirstTrip.CheckState; }
			set { chkBeautifyFirstTrip.CheckState = value; }
		}

		/// <summary>
		/// Das Format, in welchem die Zeiten angezeigt werden.
		/// </summary>
		public string TimeFormat
		{
			// Free text of the combo box; no check against the list entries is made here or in
			// SaveSettings.
			get { return cmbTimeFormat.Text; }
			set { cmbTimeFormat.Text = value; }
		}

		/// <summary>
		/// Die Toleranz für die Ausgabe der Zeiten.
		/// </summary>
		public int Precision
		{
			// The decimal value is cast to int, dropping any fraction; the setter throws
			// ArgumentOutOfRangeException when the value lies outside the control's Minimum and
			// Maximum.
			get { return (int)nudPrecision.Value; }
			set { nudPrecision.Value = value; }
		}

		/// <summary>
		/// Zustand der Checkbox, ob in der Projektansicht Einsparungen aufgelistet werden.
		/// </summary>
		public CheckState CheckStateSaving
		{
			get { return chkSaving.CheckState; }
			set { chkSaving.CheckState = value; }
		}

		/// <summary>
		/// Das verwendete Währungssymbol
		/// </summary>
		public PribeVo.DravoTix.CurrencyHelper Currency
		{
			// Returns null when no list entry is selected, for example when only text was typed
			// in.
			get { return (CurrencyHelper)cmbCurrency.SelectedItem; }
			set 
			{
				// value and its Culture must not be null. FindString returns the first item whose
				// text begins with the given string, ignoring case, or -1; the search is run a
				// second time to get the index.
				if (cmbCurrency.FindString(value.Culture.DisplayName + " " + value.Currency) > -1)
				{
					cmbCurrency.SelectedIndex = cmbCurrency.FindString(value.Culture.DisplayName + " " + value.Currency);
				}
				else
				{
					// With no matching item the composed string is only put into the editable
					// text.
					cmbCurrency.Text = value.Culture.DisplayName + " " + value.Currency;
				}
			}
		}

		/// <summary>
		/// Der Preis für einen Liter Diesel
		/// </summary>
		public decimal DieselPrice
		{
			// The setter throws ArgumentOutOfRangeException outside the control's range.
			get { return nudDiesel.Value; }
			set { nudDiesel.Value = value; }
		}

		/// <summary>
		/// Der Preis für einen Liter Benzin
		/// </summary>
		public decimal PetrolPrice
		{
			get { return nudPetrol.Value; }
			set { nudPetrol.Value = value; }
		}

		/// <summary>
		/// Die veranschlagte "Gesamtkilometerwert" pro Jahr
		/// </summary>
		public int DistancePerYear
		{
			// Int32.Parse throws FormatException when the masked text is empty or not a number and
			// OverflowException above Int32.MaxValue; "12000" gives 12000.
			get { return Int32.Parse(mtbIntValueReduction.Text); }
			set { mtbIntValueReduction.Text = value.ToString(); }
		}

		/// <summary>
		/// Die veranschlagte "Gesamstundenwert" pro Jahr
		/// </summary>
		public int HourPerYear
		{
			// Same parsing rules as DistancePerYear, applied to the hours box.
			get { return Int32.Parse(mtbIntValueReductionHours.Text); }
			set { mtbIntValueReductionHours.Text = value.ToString(); }
		}
		#endregion


		#region Methoden

		/// <summary>
		/// Raised by btnAccept_Click after the settings are saved and the texts refreshed, and
		/// before plug-in controls are asked to Accept.
		/// </summary>
		public event EventHandler AcceptSettings;

		/// <summary>
		/// Radio button last recorded as checked in flpLanguages. It starts null and is set in the
		/// constructor only when an added button matches the current UI culture; rbLanguage_Click
		/// compares the clicked button against it.
		/// </summary>
		private RadioButton m_SelectedLanguage = null;
		/// <summary>
		/// Set by rbLanguage_Click and read by btnAccept_Click. It is not reset after an accept, so
		/// every later accept re-applies the language resources until the next language click.
		/// </summary>
		private bool m_LanguageChange = false;

		/// <summary>
		/// Standardkonstruktor
		/// </summary>
		public frmOptions()
		{
			// Must run first: every statement below reads or writes designer-created controls.
			InitializeComponent();

			// Cursor auf Warteanzeige schalten
			Cursor currentCursor = this.Cursor;
			// The previous cursor is kept and restored at the end of the constructor, after the
			// culture list and language buttons are built.
			this.Cursor = Cursors.WaitCursor;

			AlbeVioBase baseInst = AlbeVioBase.GetInstance();

			// Einstellungen aus der Config wiederherstellen
			chkAutoOpenLastProject.Checked = baseInst.AutoOpenLastProject;
			chkPrintList.Checked = baseInst.PrintAllByProject;
			chkPrintGraphics.Checked = baseInst.PrintGraphics;
			// Graphics printing is offered only when list printing is on; the curve and graphic
			// controls follow that enabled state.
			chkPrintGraphics.Enabled = chkPrintList.Checked;
			rbCurves.Enabled = chkPrintGraphics.Enabled;
			cmbPrintXAxis.Enabled = chkPrintGraphics.Enabled;
			cmbPrintYAxis.Enabled = chkPrintGraphics.Enabled;
			cmbPrint2ndYAxis.Enabled = chkPrintGraphics.Enabled;
			rbGraphics.Enabled = chkPrintGraphics.Enabled;
			cmbGraphics.Enabled = chkPrintGraphics.Enabled;
			// Builds the axis and graphic lists and preselects the stored print graphics before
			// the trip import options are read.
			FillPrintingComboBoxes();
			chkAutoReadTrips.Checked = baseInst.AutoReadTrip;
			// Stored project choices for trip import are used only while auto-reading is on;
			// otherwise both radios are cleared.
			if (!chkAutoReadTrips.Checked)
			{
				rbAutoGenerateProject.Checked = false;
				rbAutoOpenLastProject.Checked = false;
			}
			else
			{
				rbAutoGenerateProject.Checked = baseInst.AutoGenerateProject;
				rbAutoOpenLastProject.Checked = baseInst.AutoOpenLastProjectWhileRead;
			}
			txtDefaultProjectName.Text = baseInst.DefaultProjectName;
			txtDefaultProjectLocation.Text = baseInst.DefaultProjectLocation;
			// The same rule applies to generating drivers: off whenever trips are not auto-read.
			if (!chkAutoReadTrips.Checked)
			{
				chkAutoGenerateDriver.Checked = false;
			}
			else
			{
				chkAutoGenerateDriver.Checked = baseInst.AutoGenerateDriver;
			}
			txtDefaultDrivername.Text = baseInst.DefaultDriverName;
			chkAutoReadDriver.Checked = baseInst.AutoReadDriver;

			// The handlers are called directly because assigning Checked raises no event when the
			// value is unchanged. chkAutoReadTrips_CheckedChanged runs last, so when auto-reading
			// is off its disabling overrides what the two calls before it enabled.
			chkAutoReadDriver_CheckedChanged(this, new EventArgs());
			chkAutoGenerateProject_CheckedChanged(this, new EventArgs());
			chkAutoGenerateDriver_CheckedChanged(this, new EventArgs());
			chkAutoReadTrips_CheckedChanged(this, new EventArgs());

			txtDataPath.Text = baseInst.DataPath;
			txtChipcardPath.Text = baseInst.ChipcardPath;
			txtPath2CarTypesXml.Text = baseInst.CarTypesXmlPath;

			// Throws for a culture name that .NET does not know.
			CultureInfo currencyCulture = new CultureInfo(baseInst.CurrencyCulture);
			// Every non-neutral culture gets an entry, skipping any whose three-letter language
			// name equals "IVL".
			CultureInfo[] cultureInfos = CultureInfo.GetCultures(CultureTypes.AllCultures);
			PribeVo.DravoTix.CurrencyHelper currency = new CurrencyHelper();
			currency.Culture = currencyCulture;

			cmbCurrency.Items.Clear();
			foreach (CultureInfo cultureInfo in cultureInfos)
			{
				if (!cultureInfo.IsNeutralCulture && cultureInfo.ThreeLetterISOLanguageName != "IVL")
				{
					CurrencyHelper ch = new CurrencyHelper();
					ch.Culture = cultureInfo;
					cmbCurrency.Items.Add(ch);
				}
			}
			// Sorted orders the already added entries alphabetically by their text.
			cmbCurrency.Sorted = true;
			// The ComboBox finds this newly built helper through Items.IndexOf, so an entry is
			// selected only if CurrencyHelper.Equals matches one of the items.
			cmbCurrency.SelectedItem = currency;

			// Output settings are loaded only while the current-project checkbox is unchecked,
			// which at this point is its designer state.
			if (!chkOnlyCurrentProject.Checked)
			{

				chkOutputMiles.Checked = baseInst.OutputMiles;
				chkOutputGallons.Checked = baseInst.OutputGallons;

				// Each case clears the other two radios before checking one; an unlisted value
				// leaves the radios as designed.
				switch (baseInst.OutputAverageConsume)
				{
					case AlbeVioBase.OutputAverageConsumeTypes.Standard:
						rbOutputDistanceToVolume.Checked = rbOutputConsumePerHour.Checked = false;
						rbOutputConsumeStandard.Checked = true;
						break;
					case AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume:
						rbOutputConsumePerHour.Checked = rbOutputConsumeStandard.Checked = false;
						rbOutputDistanceToVolume.Checked = true;
						break;
					case AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour:
						rbOutputDistanceToVolume.Checked = rbOutputConsumeStandard.Checked = false;
						rbOutputConsumePerHour.Checked = true;
						break;
					default:
						break;
				}

				chkEmissionAbsolute.Checked = baseInst.OutputAbsoluteEmission;
				cmbTimeFormat.Text = baseInst.TimeFormat;
				nudPrecision.Value = baseInst.Precision;
				chkBeautify.Checked = baseInst.Beautify;
				// First-trip beautifying is forced off when beautifying as a whole is off,
				// matching chkBeautify_CheckedChanged.
				if (!chkBeautify.Checked)
				{
					chkBeautifyFirstTrip.Checked = false;
				}
				else
				{
					chkBeautifyFirstTrip.Checked = baseInst.BeautifyFirstTrip;
				}
				chkSaving.Checked = baseInst.OutputSaving;
				// The distance reduction panel is usable only while savings are listed.
				tlpReductionDistanceValue.Enabled = chkSaving.Checked;
				CultureInfo savedCurrencyCulture = new CultureInfo(baseInst.CurrencyCulture);
				cmbCurrency.Text = baseInst.Currency + " " + savedCurrencyCulture.DisplayName;
				nudDiesel.Value = baseInst.DieselPrice;
				nudPetrol.Value = baseInst.PetrolPrice;
				mtbIntValueReduction.Text = baseInst.DistancePerYear;
				mtbIntValueReductionHours.Text = baseInst.HourPerYear;
			}
			// Sprachen einsammeln
			foreach (string languageStr in baseInst.AvailableLanguages)
			{
				// No button is created for "de"; rbLanguageDefault is unchecked when one of the
				// created buttons matches the current UI culture.
				if (!languageStr.Equals("de"))
				{
					RadioButton rbLanguage = new RadioButton();
					// Hyphens become underscores in the control name, so "en-US" gives
					// "rbLanguage_en_US".
					rbLanguage.Name = "rbLanguage_" + languageStr.Replace('-', '_');
					// An unknown culture name makes the CultureInfo constructor throw; the button
					// then keeps the raw string as Tag and text, and SaveSettings stores that
					// string as the language.
					try
					{
						CultureInfo ci = new CultureInfo(languageStr);
						rbLanguage.Tag = ci;
						rbLanguage.Text = ci.DisplayName;
						if (Thread.CurrentThread.CurrentUICulture.Name == ci.Name)
						{
							rbLanguageDefault.Checked = false;
							rbLanguage.Checked = true;
							m_SelectedLanguage = rbLanguage;
						}
					}
					catch (Exception)
					{
						rbLanguage.Tag = languageStr;
						rbLanguage.Text = languageStr;
					}
					rbLanguage.ImageList = imlFlags;
					rbLanguage.ImageAlign = ContentAlignment.MiddleLeft;
					rbLanguage.TextImageRelation = TextImageRelation.ImageBeforeText;
					// The flag key is chosen by country, then language, then a fallback. For
					// "en-US" the parts are "en" and "US", so "us.png" is tried, then "en.png",
					// then "unknown.png"; for "fr" both parts are "fr", giving "fr.png".
					string[] langCountry = { languageStr, languageStr };
					if (languageStr.Contains("-"))
					{
						langCountry = languageStr.Split('-');
					}
					if (imlFlags.Images.ContainsKey(langCountry[1].ToLower() + ".png"))
					{
						rbLanguage.ImageKey = langCountry[1].ToLower() + ".png";
					}
					else if (imlFlags.Images.ContainsKey(langCountry[0].ToLower() + ".png"))
					{
						rbLanguage.ImageKey = langCountry[0].ToLower() + ".png";
					}
					else
					{
						rbLanguage.ImageKey = "unknown.png";
					}
					// The click handler records whether the language really changed, which decides
					// whether btnAccept_Click reloads the form's resources.
					rbLanguage.Click += new EventHandler(rbLanguage_Click);
					flpLanguages.Controls.Add(rbLanguage);
				}
			}
			this.Cursor = currentCursor;
		}

		/// <summary>
		/// Fügt einen Tab zu der Optionsform hinzu
		/// </summary>
		/// <param name="Name">der Name des Tabs</param>
		/// <param name="Text">der Text im Tab</param>
		/// <param name="optionsControl">Control für das neue Tab</param>
		public void AddTab(string Name, string Text, Control optionsControl)
		{
			// The tab Name is the key RemoveTab looks up. Controls placed here are scanned by
			// SaveSettings for IEcoOption and by btnAccept_Click for IPlugInOptionControl and,
			// after a language change, for IEcoOption tab titles.
			TabPage tab = new TabPage(Text);
			tab.Name = Name;
			tbctrlOptions.TabPages.Add(tab);
			optionsControl.Dock = DockStyle.Fill;
			tab.Controls.Add(optionsControl);
		}

		/// <summary>
		/// Entfernt einen Tab aus der Optionsform
		/// </summary>
		/// <param name="Name">der Name des Tabs</param>
		public void RemoveTab(string Name)
		{
			try
			{
				// TabPages[Name] yields null for an unknown name; any exception from the lookup or
				// removal is swallowed, so removing an absent tab does nothing.
				tbctrlOptions.TabPages.Remove(tbctrlOptions.TabPages[Name]);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The button's DialogResult closes the dialog after this handler, unless OnFormClosing
		/// keeps it open.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// OK runs exactly the Accept steps, including raising AcceptSettings and the plug-in
			// checks.
			btnAccept_Click(sender, e);
		}

		/// <summary>
		/// OK keeps the dialog open while no curve axes are chosen for graphics printing.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The check mirrors the curve branch of SaveSettings, which shows a message and
			// returns when either axis is missing.
			if (this.DialogResult == DialogResult.OK && chkPrintGraphics.Checked && rbCurves.Checked && (cmbPrintXAxis.SelectedItem == null || cmbPrintYAxis.SelectedItem == null))
			{
				e.Cancel = true;
			}
			// The base call raises FormClosing for other subscribers after Cancel has been
			// decided.
			base.OnFormClosing(e);
		}

		/// <summary>
		/// Clears and rebuilds the four print lists from GraphForm, then reselects from the stored
		/// PrintProjectGraphics. Because rbLanguage_Click and btnAccept_Click call it too, any
		/// unsaved selection in these lists is replaced by the saved one.
		/// </summary>
		private void FillPrintingComboBoxes()
		{
			AlbeVioBase baseInst = AlbeVioBase.GetInstance();
			cmbPrintXAxis.Items.Clear();
			foreach (KeyValuePair<GraphForm.XAxisValueTypes, string> valueType in GraphForm.GetXAxisTypes())
			{
				cmbPrintXAxis.Items.Add(new ComboBoxItem(valueType.Key, valueType.Value));
			}
			cmbPrintYAxis.Items.Clear();
			foreach (KeyValuePair<GraphForm.YAxisValueTypes, string> valueType in GraphForm.GetYAxisTypes())
			{
				cmbPrintYAxis.Items.Add(new ComboBoxItem(valueType.Key, valueType.Value));
			}
			cmbPrint2ndYAxis.Items.Clear();
			foreach (KeyValuePair<GraphForm.YAxisValueTypes, string> valueType in GraphForm.Get2ndYAxisTypes())
			{
				cmbPrint2ndYAxis.Items.Add(new ComboBoxItem(valueType.Key, valueType.Value));
			}
			cmbGraphics.Items.Clear();
			foreach (KeyValuePair<GraphForm.GraphicTypes, string> valueType in GraphForm.GetGraphicTypes())
			{
				cmbGraphics.Items.Add(new ComboBoxItem(valueType.Key, valueType.Value));
			}
			// The stored array encodes the choice by length: one element is a graphic type name;
			// two or three elements are the X axis, Y axis and optional second Y axis names. An
			// empty array preselects nothing and leaves the radios as they are.
			string[] printGraphics = baseInst.PrintProjectGraphics;
			if (printGraphics.Length > 0)
			{
				if (printGraphics.Length == 1)
				{
					rbGraphics.Checked = true;
					foreach (ComboBoxItem item in cmbGraphics.Items)
					{
						// Matching is by enum name, so a stored name that no enum member produces
						// leaves the combo box without a selection.
						if (((GraphForm.GraphicTypes)item.Key).ToString() == printGraphics[0])
						{
							cmbGraphics.SelectedItem = item;
							break;
						}
					}
				}
				else
				{
					rbCurves.Checked = true;
					foreach (ComboBoxItem item in cmbPrintXAxis.Items)
					{
						if (((GraphForm.XAxisValueTypes)item.Key).ToString() == printGraphics[0])
						{
							cmbPrintXAxis.SelectedItem = item;
							break;
						}
					}
					foreach (ComboBoxItem item in cmbPrintYAxis.Items)
					{
						if (((GraphForm.YAxisValueTypes)item.Key).ToString() == printGraphics[1])
						{
							cmbPrintYAxis.SelectedItem = item;
							break;
						}
					}
					// A third element exists only when SaveSettings saw a second Y axis other than
					// None.
					if (printGraphics.Length > 2)
					{
						foreach (ComboBoxItem item in cmbPrint2ndYAxis.Items)
						{
							if (((GraphForm.YAxisValueTypes)item.Key).ToString() == printGraphics[2])
							{
								cmbPrint2ndYAxis.SelectedItem = item;
								break;
							}
						}
					}
				}
			}
		}

		#region Events

		/// <summary>
		/// Runs after the constructor and any property setters, so the radio texts use the unit
		/// checkboxes as the caller left them.
		/// </summary>
		private void frmOptions_Load(object sender, EventArgs e)
		{
			SetRadioButtonText();
		}

		/// <summary>
		/// Änderung der Einheiten ändert auch die Anzeige für Verbrauchsermittlung
		/// </summary>
		private void SetRadioButtonText()
		{
			// Builds the three consumption radio texts for the current UI culture. Each format
			// string receives the volume unit as {0}, the distance unit as {1} and "h" as {2},
			// with the units taken from the miles and gallons checkboxes.
			AlbeVioBase baseInst = AlbeVioBase.GetInstance();
			AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
			string distanceUnit = AlbeVio_Strings.DistanceKilometer;
			if (chkOutputMiles.Checked)
			{
				distanceUnit = AlbeVio_Strings.DistanceMiles;
			}
			string volumeUnit = AlbeVio_Strings.FuelVolumeLiter;
			if (chkOutputGallons.Checked)
			{
				volumeUnit = AlbeVio_Strings.FuelVolumeGallone;
			}

			rbOutputConsumeStandard.Text = String.Format(AlbeVio_Strings.ConsumeStandard, volumeUnit, distanceUnit, "h");
			rbOutputDistanceToVolume.Text = String.Format(AlbeVio_Strings.OutputDistanceToVolume, volumeUnit, distanceUnit, "h");
			rbOutputConsumePerHour.Text = String.Format(AlbeVio_Strings.OutputConsumePerHour, volumeUnit, distanceUnit, "h");
		}

		/// <summary>
		/// The flag becomes true only when the clicked radio is checked and differs from the
		/// recorded one. Starting on A, clicking B sets it and records B; clicking B again resets
		/// it to false.
		/// </summary>
		private void rbLanguage_Click(object sender, EventArgs e)
		{
			m_LanguageChange = false;
			if (sender is RadioButton)
			{
				if (((RadioButton)sender).Checked && sender != m_SelectedLanguage)
				{
					m_LanguageChange = true;
				}
			}
			// The first checked radio in the language panel becomes the recorded selection.
			foreach (Control control in flpLanguages.Controls)
			{
				if (control is RadioButton)
				{

					if (((RadioButton)control).Checked)
					{
						m_SelectedLanguage = (RadioButton)control;
						break;
					}
				}
			}
			// Rebuilding here also restores the saved print selections, discarding unsaved ones in
			// those lists.
			FillPrintingComboBoxes();
		}
		#endregion

		#region weitere Events
		/// <summary>
		/// The three import options are usable only while trips are read automatically. Turning
		/// reading off clears them and disables the default name, location and driver fields;
		/// turning it on enables those fields according to the generate-driver and generate-project
		/// choices.
		/// </summary>
		private void chkAutoReadTrips_CheckedChanged(object sender, EventArgs e)
		{
			AlbeVioBase baseInst = AlbeVioBase.GetInstance();
			rbAutoGenerateProject.Enabled =
			rbAutoOpenLastProject.Enabled =
			chkAutoGenerateDriver.Enabled = chkAutoReadTrips.Checked;

			if (!chkAutoReadTrips.Checked)
			{
				bool enable = false;
				lblDefaultLocation.Enabled = txtDefaultProjectLocation.Enabled = lblDefaultProjectName.Enabled = txtDefaultProjectName.Enabled = lblDefaultDriverName.Enabled =
					txtDefaultDrivername.Enabled = enable;
				chkAutoGenerateDriver.Checked = false;
				rbAutoGenerateProject.Checked = false;
				rbAutoOpenLastProject.Checked = false;
			}
			else
			{
				lblDefaultDriverName.Enabled = txtDefaultDrivername.Enabled = chkAutoGenerateDriver.Checked;
				lblDefaultProjectName.Enabled = txtDefaultProjectName.Enabled = lblDefaultLocation.Enabled = txtDefaultProjectLocation.Enabled = rbAutoGenerateProject.Checked;
			}
		}

		private void chkAutoGenerateDriver_CheckedChanged(object sender, EventArgs e)
		{
			// The default driver name is only editable while drivers are generated automatically.
			lblDefaultDriverName.Enabled = txtDefaultDrivername.Enabled = chkAutoGenerateDriver.Checked;
		}

		private void chkAutoGenerateProject_CheckedChanged(object sender, EventArgs e)
		{
			// Reads rbAutoGenerateProject; the default project name and location are only editable
			// while it is checked.
			lblDefaultLocation.Enabled = txtDefaultProjectLocation.Enabled = lblDefaultProjectName.Enabled = txtDefaultProjectName.Enabled = rbAutoGenerateProject.Checked;
		}

		private void chkAutoReadDriver_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// besonderer Verzeichnisdatenpfad zum Öffnen von Trip-Dateien
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnGetDataPath_Click(object sender, EventArgs e)
		{
			// The browser starts at the current text and writes back only on OK, so Cancel keeps
			// the old path.
			fbDialog.RootFolder = Environment.SpecialFolder.Desktop;
			fbDialog.SelectedPath = txtDataPath.Text;
			fbDialog.Description = string.Format(AlbeVio_Strings.ChooseDirectory, AlbeVio_Strings.Data);
			if (fbDialog.ShowDialog(this) == DialogResult.OK)
			{
				txtDataPath.Text = fbDialog.SelectedPath;
			}
		}

		private void btnGetChipcardPath_Click(object sender, EventArgs e)
		{
			fbDialog.RootFolder = Environment.SpecialFolder.Desktop;
			fbDialog.SelectedPath = txtChipcardPath.Text;
			fbDialog.Description = AlbeVio_Strings.ChooseChipcardPath;
			if (fbDialog.ShowDialog(this) == DialogResult.OK)
			{
				txtChipcardPath.Text = fbDialog.SelectedPath;
			}
		}

		private void btnGetPath2CarTypesXml_Click(object sender, EventArgs e)
		{
			AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
			OpenFileDialog fd = new OpenFileDialog();
			fd.AddExtension = true;
			// Only an existing file can be chosen.
			fd.CheckFileExists = true;
			fd.DefaultExt = "xml";
			fd.FileName = "cartypes.xml";
			fd.Filter = AlbeVio_Strings.CarTypesFilter;
			// Starts in the folder of the current path, or in the program's folder when the box is
			// blank. Path.GetDirectoryName throws ArgumentException for a path with invalid
			// characters.
			fd.InitialDirectory = txtPath2CarTypesXml.Text.Trim().Length > 0 
				? Path.GetDirectoryName(txtPath2CarTypesXml.Text) 
				: Path.GetDirectoryName(Application.ExecutablePath);
			fd.Multiselect = false;
			fd.ReadOnlyChecked = true;
			fd.RestoreDirectory = true;
			fd.ShowReadOnly = false;
			fd.Title = string.Format(AlbeVio_Strings.OpenDefFileDialogTitle, "cartypes.xml");
			if (fd.ShowDialog(this) == DialogResult.OK)
			{
				txtPath2CarTypesXml.Text = fd.FileName;
			}
		}

		/// <summary>
		/// Akzeptiert die vorgegebenen Werte, ohne die Form zu schließen.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnAccept_Click(object sender, EventArgs e)
		{
			// Order matters: settings are saved first, so the language, print lists, unit labels
			// and AcceptSettings subscribers all see the new values. These steps still run when
			// SaveSettings returned early after its message box.
			this.SuspendLayout();
			AlbeVioBase baseInst = AlbeVioBase.GetInstance();
			SaveSettings();

			if (m_LanguageChange)
			{
				// The culture comes from the Language just saved, and becomes the thread's UI
				// culture before the resources are re-applied to this form's controls.
				CultureInfo ci = new CultureInfo(baseInst.Language);
				Thread.CurrentThread.CurrentUICulture = ci;
				ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOptions));
				WindowManager.SetNewLanguage(this.Controls, resources, ci);
				// Tabs holding an IEcoOption control take that control's Text as their title, so
				// plug-in tabs follow the new language.
				foreach (TabPage tab in tbctrlOptions.TabPages)
				{
					foreach (Control control in tab.Controls)
					{
						if (control is IEcoOption)
						{
							tab.Text = ((IEcoOption)control).Text;
						}
					}
				}
			}
			FillPrintingComboBoxes();
			SetRadioButtonText();
			if (cmbCurrency.SelectedItem != null)
			{
				CurrencyHelper ch = (CurrencyHelper)cmbCurrency.SelectedItem;
				// Each price unit label becomes the currency followed by a slash and the gallon or
				// liter word.
				lblDieselUnit.Text = ch.Currency + "/" + (chkOutputGallons.Checked ? AlbeVio_Strings.FuelVolumeGallone : AlbeVio_Strings.FuelVolumeLiter);
				label4.Text = ch.Currency + "/" + (chkOutputGallons.Checked ? AlbeVio_Strings.FuelVolumeGallone : AlbeVio_Strings.FuelVolumeLiter);
			}
			if (AcceptSettings != null)
			{
				AcceptSettings(this, new EventArgs());
			}
			// falsche Parameter aufgrund eines Fehlers abgefangen
			foreach (TabPage tab in tbctrlOptions.TabPages)
			{
				foreach (Control control in tab.Controls)
				{
					if (control is IPlugInOptionControl)
					{
						if (!((IPlugInOptionControl)control).Accept())
						{
							AlbeVio_Strings.Culture = Thread.CurrentThread.CurrentUICulture;
							MessageBox.Show(this, string.Format(AlbeVio_Strings.OptionError, tab.Text), AlbeVio_Strings.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
			this.ResumeLayout();
		}

		/// <summary>
		/// speichert die Einstellungen
		/// </summary>
		private void SaveSettings()
		{
			// Copies the dialog's values into the AlbeVioBase singleton. The print graphics are
			// validated first, and a missing choice returns before anything after them is written.
			AlbeVioBase baseInst = AlbeVioBase.GetInstance();
			baseInst.AutoOpenLastProject = chkAutoOpenLastProject.Checked;
			baseInst.PrintAllByProject = chkPrintList.Checked;
			baseInst.PrintGraphics = chkPrintGraphics.Checked;
			// chkPrintGraphics.Checked is read even while the control is disabled, so a checked
			// box still makes this method ask for axes or a graphic type when list printing is
			// off.
			if (chkPrintGraphics.Checked)
			{
				if (rbCurves.Checked)
				{
					if (cmbPrintXAxis.SelectedItem != null && cmbPrintYAxis.SelectedItem != null)
					{
						// Curve printing stores X and Y axis names; the array grows to three when
						// a second Y axis other than None is chosen, so slots 0 and 1 are filled
						// after that decision. Axes X, Y and second Y store three names; with
						// second Y set to None only two are stored.
						string[] newPrintProjectGraphics = { "", "" };
						if (cmbPrint2ndYAxis.SelectedItem != null)
						{
							if ((GraphForm.YAxisValueTypes)((ComboBoxItem)cmbPrint2ndYAxis.SelectedItem).Key != GraphForm.YAxisValueTypes.None)
							{
								newPrintProjectGraphics = new string[3];
								newPrintProjectGraphics[2] = ((GraphForm.YAxisValueTypes)((ComboBoxItem)cmbPrint2ndYAxis.SelectedItem).Key).ToString();
							}
						}
						newPrintProjectGraphics[0] = ((GraphForm.XAxisValueTypes)((ComboBoxItem)cmbPrintXAxis.SelectedItem).Key).ToString();
						newPrintProjectGraphics[1] = ((GraphForm.YAxisValueTypes)((ComboBoxItem)cmbPrintYAxis.SelectedItem).Key).ToString();
						baseInst.PrintProjectGraphics = newPrintProjectGraphics;
					}
					else
					{
						// A return here leaves every later setting unsaved, including trip import,
						// paths, output units, language and plug-in pages. btnOK then keeps the
						// dialog open.
						MessageBox.Show(this, AlbeVio_Strings.ChooseXandY, AlbeVio_Strings.ErrorCaption);
						return;
					}
				}
				else if (cmbGraphics.SelectedItem != null)
				{
					// A single element marks the graphic-type choice for FillPrintingComboBoxes.
					string[] newPrintProjectGraphics = { ((GraphForm.GraphicTypes)((ComboBoxItem)cmbGraphics.SelectedItem).Key).ToString() };
					baseInst.PrintProjectGraphics = newPrintProjectGraphics;
				}
				else
				{
					MessageBox.Show(this, AlbeVio_Strings.ChooseGraphics, AlbeVio_Strings.ErrorCaption);
					return;
				}
			}
			else
			{
				// An empty array records that no graphics are printed; FillPrintingComboBoxes then
				// preselects nothing.
				string[] newPrintProjectGraphics = new string[0];
				baseInst.PrintProjectGraphics = newPrintProjectGraphics;
			}
			baseInst.AutoReadTrip = chkAutoReadTrips.Checked;
			baseInst.AutoGenerateProject = rbAutoGenerateProject.Checked;
			baseInst.AutoOpenLastProjectWhileRead = rbAutoOpenLastProject.Checked;
			if (txtDefaultProjectName.Text != baseInst.DefaultProjectName)
			{
				baseInst.DefaultProjectName = txtDefaultProjectName.Text;
			}
			if (txtDefaultProjectLocation.Text != baseInst.DefaultProjectLocation)
			{
				baseInst.DefaultProjectLocation = txtDefaultProjectLocation.Text;
			}
			baseInst.AutoGenerateDriver = chkAutoGenerateDriver.Checked;
			if (txtDefaultDrivername.Text != baseInst.DefaultDriverName)
			{
				baseInst.DefaultDriverName = txtDefaultDrivername.Text;
			}
			baseInst.AutoReadDriver = chkAutoReadDriver.Checked;
			baseInst.DataPath = txtDataPath.Text;
			baseInst.ChipcardPath = txtChipcardPath.Text;
			baseInst.CarTypesXmlPath = txtPath2CarTypesXml.Text;

			// Output units, formats, prices and reductions become defaults only when the
			// current-project checkbox is hidden or unchecked; otherwise the stored values stay
			// untouched and the dialog's values remain readable through the properties above.
			if (!chkOnlyCurrentProject.Visible || !chkOnlyCurrentProject.Checked)
			{
				baseInst.OutputMiles = chkOutputMiles.Checked;
				baseInst.OutputGallons = chkOutputGallons.Checked;
				baseInst.OutputAbsoluteEmission = chkEmissionAbsolute.Checked;

                // With no consumption radio checked, Standard is stored.
                if (rbOutputDistanceToVolume.Checked)
                {
                    baseInst.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume;
                }
                else if (rbOutputConsumePerHour.Checked)
                {
                    baseInst.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour;
                }
                else
                {
                    baseInst.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.Standard;
                }

				baseInst.TimeFormat = cmbTimeFormat.Text;
				baseInst.Precision = (int)nudPrecision.Value;
				baseInst.Beautify = chkBeautify.Checked;
				baseInst.BeautifyFirstTrip = chkBeautifyFirstTrip.Checked;
				baseInst.OutputSaving = chkSaving.Checked;
				// With only typed text and no selected entry, the stored currency and its culture
				// stay as they were.
				if (cmbCurrency.SelectedItem != null)
				{
					baseInst.Currency = ((CurrencyHelper)cmbCurrency.SelectedItem).Currency;
					baseInst.CurrencyCulture = ((CurrencyHelper)cmbCurrency.SelectedItem).Culture.Name;
				}
				baseInst.DieselPrice = nudDiesel.Value;
				baseInst.PetrolPrice = nudPetrol.Value;
				// Both reduction values are stored as raw text, without the parsing the
				// DistancePerYear and HourPerYear properties do.
				baseInst.DistancePerYear = mtbIntValueReduction.Text;
				baseInst.HourPerYear = mtbIntValueReductionHours.Text;
			}

			// Sprachen einsammeln
			foreach (Control control in flpLanguages.Controls)
			{
				if (control is RadioButton)
				{
					if (((RadioButton)control).Checked)
					{
						if (((RadioButton)control).Tag is CultureInfo)
						{
							baseInst.Language = ((CultureInfo)((RadioButton)control).Tag).Name;
						}
						else
						{
							if (((RadioButton)control).Tag != null)
							{
								baseInst.Language = ((RadioButton)control).Tag.ToString();
							}
							else
							{
								baseInst.Language = "";
							}
						}
						break;
					}
				}
			}
			// finally store all other stuff
			foreach (TabPage tab in tbctrlOptions.TabPages)
			{
				foreach (Control control in tab.Controls)
				{
					if (control is IEcoOption)
					{
						((IEcoOption)control).SaveSettings();
					}
				}
			}
		}

		private void btnExtend_Click(object sender, EventArgs e)
		{
            // The thread's UI culture is set from the saved language before the sub-dialog is
            // built, so the dialog is created under the last accepted language, not under an
            // unsaved language click.
            AlbeVioBase baseInst = AlbeVioBase.GetInstance();
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(baseInst.Language);
			frmMorePathOptions morePathOptions = new frmMorePathOptions();
			morePathOptions.ShowDialog(this);
		}

		/// <summary>
		/// Unchecking beautify also clears and disables first-trip beautifying, keeping the rule
		/// the constructor applies.
		/// </summary>
		private void chkBeautify_CheckedChanged(object sender, EventArgs e)
		{
			if (chkBeautify.Checked)
			{
				chkBeautifyFirstTrip.Enabled = true; 
			}
			else
			{
				chkBeautifyFirstTrip.Enabled = false; 
				chkBeautifyFirstTrip.Checked = false; 
			}
		}

		private void chkBeautifyFirstTrip_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void chkPrintList_CheckedChanged(object sender, EventArgs e)
		{
			// Changing Enabled raises EnabledChanged, so chkPrintGraphics_EnabledChanged updates
			// the curve and graphic controls in turn.
			chkPrintGraphics.Enabled = chkPrintList.Checked;
		}

		private void chkPrintGraphics_CheckedChanged(object sender, EventArgs e)
		{
			// All curve and graphic controls follow the checkbox, including the axis labels that
			// the constructor does not touch.
			rbCurves.Enabled = chkPrintGraphics.Checked;
			rbGraphics.Enabled = chkPrintGraphics.Checked;
			lblPrintXAxis.Enabled = chkPrintGraphics.Checked;
			cmbPrintXAxis.Enabled = chkPrintGraphics.Checked;
			lblPrintYAxis.Enabled = chkPrintGraphics.Checked;
			cmbPrintYAxis.Enabled = chkPrintGraphics.Checked;
			lbl2ndYAxis.Enabled = chkPrintGraphics.Checked;
			cmbPrint2ndYAxis.Enabled = chkPrintGraphics.Checked;
			cmbGraphics.Enabled = chkPrintGraphics.Checked;
		}

		/// <summary>
		/// While list printing is off, every graphics control is disabled whatever chkPrintGraphics
		/// shows; once it is on again they follow chkPrintGraphics.Checked. The checkbox's own
		/// Checked value is kept.
		/// </summary>
		private void chkPrintGraphics_EnabledChanged(object sender, EventArgs e)
		{
			if (!chkPrintList.Checked)
			{
				rbCurves.Enabled = chkPrintList.Checked;
				rbGraphics.Enabled = chkPrintList.Checked;
				lblPrintXAxis.Enabled = chkPrintList.Checked;
				cmbPrintXAxis.Enabled = chkPrintList.Checked;
				lblPrintYAxis.Enabled = chkPrintList.Checked;
				cmbPrintYAxis.Enabled = chkPrintList.Checked;
				lbl2ndYAxis.Enabled = chkPrintList.Checked;
				cmbPrint2ndYAxis.Enabled = chkPrintList.Checked;
				cmbGraphics.Enabled = chkPrintList.Checked;
			}
			else
			{
				rbCurves.Enabled = chkPrintGraphics.Checked;
				rbGraphics.Enabled = chkPrintGraphics.Checked;
				lblPrintXAxis.Enabled = chkPrintGraphics.Checked;
				cmbPrintXAxis.Enabled = chkPrintGraphics.Checked;
				lblPrintYAxis.Enabled = chkPrintGraphics.Checked;
				cmbPrintYAxis.Enabled = chkPrintGraphics.Checked;
				lbl2ndYAxis.Enabled = chkPrintGraphics.Checked;
				cmbPrint2ndYAxis.Enabled = chkPrintGraphics.Checked;
				cmbGraphics.Enabled = chkPrintGraphics.Checked;
			}
		}

		private void chkSaving_CheckedChanged(object sender, EventArgs e)
		{
			// Only the distance panel follows this checkbox; the hours panel is not touched here.
			tlpReductionDistanceValue.Enabled = chkSaving.Checked;
		}

		private void cmbCurrency_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Sets the thread's UI culture to the saved language, as a side effect for the whole
			// thread, so the unit words come from that language.
			CultureInfo ci = new CultureInfo(AlbeVioBase.GetInstance().Language);
			Thread.CurrentThread.CurrentUICulture = ci;
			AlbeVio_Strings.Culture = ci;
			if (cmbCurrency.SelectedItem != null)
			{
				CurrencyHelper ch = (CurrencyHelper)cmbCurrency.SelectedItem;
				lblDieselUnit.Text = ch.Currency + "/" + (chkOutputGallons.Checked ? AlbeVio_Strings.FuelVolumeGallone : AlbeVio_Strings.FuelVolumeLiter);
				label4.Text = ch.Currency + "/" + (chkOutputGallons.Checked ? AlbeVio_Strings.FuelVolumeGallone : AlbeVio_Strings.FuelVolumeLiter);
			}
		}

		private void chkOutputGallons_CheckedChanged(object sender, EventArgs e)
		{
			// Same label refresh as for a currency change, then the consumption radio texts are
			// rebuilt for the new volume unit.
			CultureInfo ci = new CultureInfo(AlbeVioBase.GetInstance().Language);
			Thread.CurrentThread.CurrentUICulture = ci;
			AlbeVio_Strings.Culture = ci;
			if (cmbCurrency.SelectedItem != null)
			{
				CurrencyHelper ch = (CurrencyHelper)cmbCurrency.SelectedItem;
				lblDieselUnit.Text = ch.Currency + "/" + (chkOutputGallons.Checked ? AlbeVio_Strings.FuelVolumeGallone : AlbeVio_Strings.FuelVolumeLiter);
				label4.Text = ch.Currency + "/" + (chkOutputGallons.Checked ? AlbeVio_Strings.FuelVolumeGallone : AlbeVio_Strings.FuelVolumeLiter);
			}
			SetRadioButtonText();
		}

		private void chkOutputMiles_CheckedChanged(object sender, EventArgs e)
		{
			// The distance unit label uses the fixed texts "mil." and "km", not localized strings.
			lblReductionDistanceUnit.Text = chkOutputMiles.Checked ? "mil." : "km";
			SetRadioButtonText();
		}

		/// <summary>
		/// Shared by the consumption radios and decided by the sender's name, whether that radio
		/// became checked or unchecked. The per-hour radio shows the hours panel in column 3, row
		/// 10 of the project layout; any other radio shows the distance panel in that same cell.
		/// The hidden panel is undocked, and the shown one is sized 228 by 28 with a 100 wide input
		/// box.
		/// </summary>
		private void rbConsumeOutput_CheckedChanged(object sender, EventArgs e)
		{
            if (sender is RadioButton)
            {
                if (((RadioButton)sender).Name == "rbOutputConsumePerHour")
                {
                    tlpReductionDistanceValue.Visible = false;
                    tlpReductionDistanceValue.Dock = DockStyle.None;
                    tlpReductionTimeValue.Visible = true;
                    tlpReductionTimeValue.Height = 28;
                    tlpReductionTimeValue.Width = 228;
                    mtbIntValueReductionHours.Width = 100;
                    tlpReductionTimeValue.Dock = DockStyle.Fill;
                    tlpProjectOptions.SetColumn(tlpReductionTimeValue, 3);
                    tlpProjectOptions.SetRow(tlpReductionTimeValue, 10);
                }
                else
                {
                    tlpReductionDistanceValue.Visible = true;
                    tlpReductionDistanceValue.Dock = DockStyle.Fill;
                    tlpReductionDistanceValue.Height = 28;
                    tlpReductionDistanceValue.Width = 228;
                    mtbIntValueReduction.Width = 100;
                    tlpReductionTimeValue.Visible = false;
                    tlpReductionTimeValue.Dock = DockStyle.None;
                    tlpProjectOptions.SetColumn(tlpReductionDistanceValue, 3);
                    tlpProjectOptions.SetRow(tlpReductionDistanceValue, 10);
                }
            }
		}

		/// <summary>
		/// Reads the local car types file to show its version, downloads "cartypes.xml" from the
		/// configured server into a temporary file using the stored credentials, and offers to
		/// replace the local file when the downloaded version is higher.
		/// </summary>
		private void btnRefreshCartypes_Click(object sender, EventArgs e)
		{
			AlbeVioBase baseInst = AlbeVioBase.GetInstance();
			// Current version
			CarTypes carTypes = new CarTypes(txtPath2CarTypesXml.Text);
			if (carTypes.Read())
			{
				lblCartypeInfo.Text = "Current Version = " + carTypes.FileVersion.ToString() + "; ";
			}

			// Get Online file
			WebClient webClient = new WebClient();
			Cursor = Cursors.WaitCursor;
			webClient.Credentials = new NetworkCredential(baseInst.OnlineUsername, baseInst.OnlinePassword);
			string strServerPath = baseInst.OnlineURL;
			string fileName = "cartypes.xml";

			// GetTempFileName creates an empty file at once, so File.Exists below is true unless a
			// catch block deleted it.
			string tempFilename = System.IO.Path.GetTempFileName();

			try
			{
				// The address is the configured URL, a slash and the file name; a malformed result
				// throws UriFormatException.
				Uri fileUri = new Uri(strServerPath + "/" + fileName);
				webClient.DownloadFile(fileUri, tempFilename);
			}
			catch (UriFormatException uEx)
			{
				MessageBox.Show(uEx.Message, "Web Access Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// in any case delete senseless file
				File.Delete(tempFilename);
			}
			catch (WebException wex)        // This exception will be raised if the server didn't return a 200 - OK code. For example, if the file was not found, the server may return 404 - Not Found.
			{
				if (wex.Status == WebExceptionStatus.NameResolutionFailure)
				{
					MessageBox.Show("Can't resolve host name for '" + strServerPath + "'", "Web Access Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else if (wex.Status == WebExceptionStatus.ProtocolError)
				{
					MessageBox.Show(wex.Message, "Protocol Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				else
				{
					// Errors other than name resolution and protocol errors are only written to
					// the console.
					Console.Write(wex);
				}
				// in any case delete senseless file
				File.Delete(tempFilename);
			}
			catch (NotSupportedException nEx)        // This exception will be raised if the scheme is not http or ftp.
			{
				MessageBox.Show(nEx.Message, "Not Supported Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// in any case delete senseless file
				File.Delete(tempFilename);
			}
			finally
			{
				// The cursor is set to Default here, not to the cursor that was active before.
				Cursor = Cursors.Default;
			}

			if (File.Exists(tempFilename))
			{
				// delete empty files
				FileInfo fileInfo = new FileInfo(tempFilename);
				// A zero-length file means nothing was downloaded, and it is not parsed.
				if (fileInfo.Length > 0)
				{
					CarTypes onlineCarTypes = new CarTypes(tempFilename);
					if (onlineCarTypes.Read())
					{
						lblCartypeInfo.Text += "Online Version = " + onlineCarTypes.FileVersion.ToString() + "; ";

						// A replacement is offered only when the downloaded version is strictly
						// higher.
						if (carTypes.FileVersion < onlineCarTypes.FileVersion)
						{
							CultureInfo ci = new CultureInfo(baseInst.Language);
							Thread.CurrentThread.CurrentUICulture = ci;
							AlbeVio_Strings.Culture = ci;
							if (MessageBox.Show(string.Format(AlbeVio_Strings.CarTypesReplace, onlineCarTypes.FileVersion, carTypes.FileVersion), AlbeVio_Strings.QuestionCaption,
								MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							{
								// The old file is renamed with its version before the extension,
								// so "...\cartypes.xml" at version 3 becomes "...\cartypes3.xml".
								string currentPath = Path.GetDirectoryName(txtPath2CarTypesXml.Text) + @"\"
								   + Path.GetFileNameWithoutExtension(txtPath2CarTypesXml.Text) + carTypes.FileVersion.ToString()
								   + Path.GetExtension(txtPath2CarTypesXml.Text);
								try
								{
									// If the renamed target already exists, File.Move throws
									// IOException, the copy is skipped and the message is shown.
									File.Move(txtPath2CarTypesXml.Text, currentPath);
									File.Copy(tempFilename, txtPath2CarTypesXml.Text, true);

									// display new Version
									carTypes.Path2CarTypesXML = txtPath2CarTypesXml.Text;                                            
									if (carTypes.Read())
									{
										lblCartypeInfo.Text = "Current Version = " + carTypes.FileVersion.ToString() + "; ";
									}
								}
								catch (Exception exc)
								{
									MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}
						}
					}
				}
				// now delete temperory file
				File.Delete(tempFilename);
			}
		}

		private void btnOnline_Click(object sender, EventArgs e)
		{
			// Shown modally without an owner window.
			frmOnlineSettingsDialog onlineCarTypesSettingsDialog = new frmOnlineSettingsDialog();
			onlineCarTypesSettingsDialog.ShowDialog();
		}
		#endregion
		#endregion
	}
}
