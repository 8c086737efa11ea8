/*
 * Fills a certificate template form with the measurements of a single trip. SetValues reads the
 * trip, trainee, trainer and vehicle from the Trip property. It picks unit strings and CO2 factors
 * from the inherited output settings and the vehicle's fuel type, then writes labels and values
 * into the form by keyword. Label texts can be overridden under the Certificate\Keywords registry
 * key, falling back to localized resources. Output plug-ins run last and add their own keyword
 * values, and they can ask for the trip through Certificate_DataRequest while subscribed; the
 * template path is read in LoadSettings during construction.
 */
using System;
using System.Windows.Forms;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoView.Properties;
using PribeVo.DravoTix;
using System.Threading;

namespace PribeVo.eco.EcoView
{
    /// <summary>
    /// This Certificate implementation uses only the project data of one trip
    /// </summary>
    public class Certificate1 : Certificate
    {
        /// <summary>
        /// Form created lazily by SetValues through GetForm when a caller passes no form, then
        /// reused on later calls without a form.
        /// </summary>
        private CertificateForm m_CertificateForm = null;
        /// <summary>
        /// Trip data that SetValues renders and Certificate_DataRequest hands to plug-ins; while it
        /// is null, SetValues returns without touching the form.
        /// </summary>
        private TripInformation m_Trip = null;
        /// <summary>
        /// If the project data needs to be set from outside the class instance this property has to be set.
        /// </summary>
        public TripInformation Trip
        {
            set
            {
                m_Trip = value;
                // Sets the resource culture to the thread's UI culture first, so the exception
                // message below is looked up in that language.
                Resources.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                if (m_Trip == null)
                    throw new ArgumentNullException(PribeVo.eco.EcoView.Properties.Resources.NoTrips);
            }
            get
            {
                return m_Trip;
            }
        }
        /// <summary>
        /// Singleton settings instance captured at construction; SetValues and LoadSettings fetch
        /// the instance again themselves.
        /// </summary>
        private AlbeVioBase m_mdsecobase;
        /// <summary>
        /// Stays empty until LoadSettings fills it; SetValues passes it to the form and names it in
        /// keyword-not-found messages.
        /// </summary>
        private string m_TemplateFile = "";
        /// <summary>
        /// Constructor to create the Certificate1 object containing all relevent data to create the certificate documents
        /// </summary>
        public Certificate1()
        {

            m_mdsecobase = AlbeVioBase.GetInstance();
            // Calls the LoadSettings declared in this class, which hides the base one and also
            // runs the base version before reading the template path.
            LoadSettings();
        }
        /// <summary>
        /// Destructor to cleanup the Certificate1 object if not used anymore
        /// </summary>
        ~Certificate1()
        {
			// Writes the settings back when the garbage collector finalizes the object, so the
			// timing is not deterministic.
			SaveSettings();
        }		
        /// <summary>
        /// Fills the CertificateForm window with data from whithin the Trip property
        /// </summary>
        public override void SetValues(CertificateForm cForm)
        {
            // A null form means the caller wants the cached form, which is created on first use
            // and shared by later calls.
            if (cForm == null)
            {
                if (m_CertificateForm == null)
                {
                    m_CertificateForm = (CertificateForm)GetForm();
                }
                cForm = m_CertificateForm;
            }
            AlbeVioBase mdsecobase = AlbeVioBase.GetInstance();
            eco.EcoTrip.Trip trip = null;
            eco.EcoDataLib.Trainee trainee = null;
            eco.EcoDataLib.Trainer trainer = null;
            eco.EcoVehicle.Vehicle vehicle = null;
            if (m_Trip != null)
            {
                trip = m_Trip.Trip;
                trainee = m_Trip.Trainee;
                trainer = m_Trip.Trainer;
                vehicle = m_Trip.Vehicle;
            }
            // With no trip there is nothing to render, so the form keeps whatever it already held.
            if (trip == null)
            {
                return;
            }

            // Default units assume kilometres and litres; the blocks below replace them depending
            // on OutputLiter, OutputKilometer and OutputAverageConsume.
            string DurationExtension = "h";
            string AverageSpeedUnit = Resources.KilometerPerHour;
            string DistanceUnit = Resources.Kilometers;
            string EngineRounds = Resources.Rounds;
            string AverageConsumUnit = Resources.LitersPer100Kilometer;
            string AbsoluteConsumeUnit = Resources.Liters;
            // Gas consumption is given by weight, using the unit configured in AlbeVioBase, and is
            // never converted to gallons.
            string AverageConsumUnitGas = mdsecobase.WeightUnit + "/100" + Resources.Kilometers;
            string CO2Emission = Resources.GrammPerKilometer;
            // CO2 factors start with diesel and natural gas and are swapped for petrol or
            // liquefied gas according to the vehicle.
            float factor = mdsecobase.DieselFactor;
            float gasfactor = mdsecobase.NaturalGasFactor;
            if (vehicle != null)
            {
                // FuelType is tested bitwise, so a vehicle flagged for both petrol and gas gets
                // the petrol factor and can also show the gas rows below.
                if ((vehicle.FuelType & PribeVo.TaldaNo.CarTypes.FuelTypes.Petrol) == PribeVo.TaldaNo.CarTypes.FuelTypes.Petrol)
                {
                    factor = mdsecobase.PetrolFactor;
                }
                // The liquefied gas factor needs both the gas flag and the liquefied gas type; any
                // other gas type keeps the natural gas factor.
                if (((vehicle.FuelType & PribeVo.TaldaNo.CarTypes.FuelTypes.Gas) == PribeVo.TaldaNo.CarTypes.FuelTypes.Gas)
                    && (vehicle.GasType == PribeVo.TaldaNo.CarTypes.GasTypes.LiquefiedGas))
                {
                    gasfactor = mdsecobase.LiquefiedGasFactor;
                }
            }
            if (!OutputLiter)
            {
                AverageConsumUnit = Resources.GallonsPer100Kilometer;
            }
            if (!OutputKilometer)
            {
                AverageSpeedUnit = Resources.MilesPerHour;
                DistanceUnit = Resources.Miles;
                AverageConsumUnitGas = mdsecobase.WeightUnit + "/100" + Resources.Miles;
                AverageConsumUnit = Resources.LitersPer100Miles;
                if (!OutputLiter)
                {
                    AverageConsumUnit = Resources.GallonsPer100Miles;
                }
            }
            if (!OutputLiter)
            {
                AbsoluteConsumeUnit = Resources.Gallons;
                AverageConsumUnit = Resources.GallonsPer100Kilometer;
                if (!OutputKilometer)
                {
                    AverageConsumUnit = Resources.GallonsPer100Miles;
                }
            }
            // Distance-per-volume output overrides the per-100 units. With kilometres and gallons
            // the unit is km per gallon, with miles and gallons it is miles per gallon, and with
            // miles and litres it is miles per litre. The gas unit becomes distance per weight
            // unit.
            if (OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume)
            {
                AverageConsumUnit = Resources.KilometerPerLiter;
                // The distance resource is trimmed here, so any padding it carries does not end up
                // inside the ratio.
                AverageConsumUnitGas = (OutputKilometer ? Resources.Kilometers : Resources.Miles).Trim() + "/" + mdsecobase.WeightUnit;
                if (!OutputLiter)
                {
                    if (!OutputKilometer)
                    {
                        AverageConsumUnit = Resources.MilesPerGallon;
                    }
                    else
                    {
                        AverageConsumUnit = Resources.KilometerPerGallon;
                    }
                }
                if (!OutputKilometer)
                {
                    if (OutputLiter)
                    {
                        AverageConsumUnit = Resources.MilesPerLiter;
                    }
                }
            }
            else if (OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
            {
                AverageConsumUnit = Resources.LiterPerHour;
                AverageConsumUnitGas = mdsecobase.WeightUnit + "/h";
                if (!OutputLiter)
                {
                    AverageConsumUnit = Resources.GallonPerHour;
                }
            }
            // Absolute CO2 output is reported in kilograms and takes precedence over the per-hour
            // case; otherwise the per-kilometre gram unit set above remains.
            if (OutputAbsolutCO2)
            {
                CO2Emission = Resources.Kilogramm;
            }
            else
                if (OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                {
                    CO2Emission = Resources.GrammPerHour;
                }

            int standCount = trip.GetStands(false);
            TimeSpan standTime = trip.GetStandsTime(false);

            // Overall stand figures equal this trip's own stand count and time, because only one
            // trip is rendered.
            int standCountOverall = standCount;
            TimeSpan standTimeOverall = standTime;

            // Resets the resource culture before the label resources are read as registry
            // defaults.
            Resources.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            cForm.Certificate = this;
            cForm.TemplateFile = m_TemplateFile;
            // Each label is looked up under Certificate\Keywords by its keyword name, and the
            // localized resource text is the default, so an installation can reword any label.
            cForm.SetValue("TITLE", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "TITLE", Resources.CertTITLE));
            cForm.SetValue("DESCRIPTION", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "DESCRIPTION", Resources.CertDESCRIPTION));

            // Today's date serves only as a default; the trip begin date replaces it.
            string StartDate = DateTime.Now.ToShortDateString();
            if (trip != null)
            {
                StartDate = trip.Header.TripBegin.ToShortDateString();
            }
            cForm.SetValue("DATE", StartDate);

            if (trainee != null)
            {
                cForm.SetValue("DRIVER", trainee.ToString());
            }
            else
            {
                // Without a trainee, the driver keyword receives an HTML fragment of line breaks
                // and a horizontal rule instead of a name.
                cForm.SetValue("DRIVER", "<br><br><hr><br>");
            }
            

            string strVehicle = "";
            if (vehicle != null)
            {
                // The vehicle text is manufacturer and model joined by a space, and it is appended
                // to the configurable vehicle prefix.
                strVehicle = vehicle.Manufacturer + " " + vehicle.Model;
            }
            cForm.SetValue("VEHICLE", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "VEHICLE", Resources.CertVEHICLE_PREFIX) + strVehicle);
            cForm.SetValue("TRIP_HEADER", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "TRIP_HEADER", Resources.CertTRIP_HEADER));
            cForm.SetValue("DIFF_HEADER", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "DIFF_HEADER", Resources.CertDIFF_HEADER));
            cForm.SetValue("PERCENT_HEADER", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "PERCENT_HEADER", Resources.CertPERCENT_HEADER));
            cForm.SetValue("START_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "START_LABEL", Resources.CertSTART_LABEL));
            cForm.SetValue("DURATION_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "DURATION_LABEL", Resources.CertDURATION_LABEL));
            cForm.SetValue("DISTANCE_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "DISTANCE_LABEL", Resources.CertDISTANCE_LABEL));
            cForm.SetValue("ROLLING_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "ROLLING_LABEL", Resources.CertROLLING_LABEL));
            cForm.SetValue("CUTOFF_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "CUTOFF_LABEL", Resources.CertCUTOFF_LABEL));
            cForm.SetValue("AVGENGINE_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "AVGENGINE_LABEL", Resources.CertAVGENGINE_LABEL));
            cForm.SetValue("AVGSPEED_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "AVGSPEED_LABEL", Resources.CertAVGSPEED_LABEL));
            cForm.SetValue("AVGCONSUME_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "AVGCONSUME_LABEL", Resources.CertAVGCONSUME_LABEL));
            cForm.SetValue("ABSCONSUME_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "ABSCONSUME_LABEL", Resources.CertABSCONSUME_LABEL));
            cForm.SetValue("CO2_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "CO2_LABEL", Resources.CertCO2_LABEL));
            cForm.SetValue("BRAKECOUNT_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "BRAKECOUNT_LABEL", Resources.CertBRAKECOUNT_LABEL));
            cForm.SetValue("BRAKETIME_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "BRAKETIME_LABEL", Resources.CertBRAKETIME_LABEL));
            cForm.SetValue("GEARSHIFTS_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "GEARSHIFTS_LABEL", Resources.CertGEARSHIFTS_LABEL));
            cForm.SetValue("STANDS_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "STANDS_LABEL", Resources.CertSTANDS_LABEL));
            cForm.SetValue("TIMESTANDS_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "TIMESTANDS_LABEL", Resources.CertTIMESTANDS_LABEL));
            cForm.SetValue("STANDSENGINEOFF_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "STANDSENGINEOFF_LABEL", Resources.CertSTANDSENGINEOFF_LABEL));
            cForm.SetValue("STANDOVERALL_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "STANDOVERALL_LABEL", Resources.CertSTANDOVERALL_LABEL));
            cForm.SetValue("STANDTIMEOVERALL_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "STANDTIMEOVERALL_LABEL", Resources.CertSTANDTIMEOVERALL_LABEL));
            cForm.SetValue("TIMESTANDSENGINEOFF_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "TIMESTANDSENGINEOFF_LABEL", Resources.CertTIMESTANDSENGINEOFF_LABEL));
            // The retarder row gets a label only for trips with a retarder; otherwise null is
            // passed for the keyword.
            if (trip.IsRetarded)
            {
                cForm.SetValue("RETARDER_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "RETARDER_LABEL", Resources.CertRETARDER_LABEL));
            }
            else
            {
                cForm.SetValue("RETARDER_LABEL", null);
            }
            // The alternative-fuel rows need an EcoFile_V3 data file and a vehicle with the gas
            // flag; the value block below tests the same condition, so labels and values appear
            // together.
            if (((trip.EcoFileBase) is PribeVo.EcoFileLib.EcoFile_V3) &&
                (vehicle != null) && ((vehicle.FuelType & PribeVo.TaldaNo.CarTypes.FuelTypes.Gas) == PribeVo.TaldaNo.CarTypes.FuelTypes.Gas))
            {
                cForm.SetValue("ALTAVGCONSUME_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "ALTAVGCONSUME_LABEL", Resources.CertALTAVGCONSUME_LABEL));
                cForm.SetValue("ALTABSCONSUME_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "ALTABSCONSUME_LABEL", Resources.CertALTABSCONSUME_LABEL));
                cForm.SetValue("ALTCO2_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "ALTCO2_LABEL", Resources.CertALTCO2_LABEL));
            }
            else
            {
                cForm.SetValue("ALTAVGCONSUME_LABEL", null);
                cForm.SetValue("ALTABSCONSUME_LABEL", null);
                cForm.SetValue("ALTCO2_LABEL", null);
            }
            cForm.SetValue("DATELOCATION_LABEL", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "DATELOCATION_LABEL", Resources.CertDATELOCATION_LABEL));
            // A known trainer's name fills the signature keyword; otherwise a configurable
            // signature text is used.
            if (trainer != null)
            {
                cForm.SetValue("TRAINERSIGN", trainer.ToString());
            }
            else
            {
                cForm.SetValue("TRAINERSIGN", (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "TRAINERSIGN", Resources.CertTRAINERSIGN));
            }

            // Placeholder text for values that cannot be computed, configurable under the
            // EmptyValue registry entry.
            string EMPTYVALUE = (string)mdsecobase.GetRegistryValue(@"Certificate\Keywords", "EmptyValue", Resources.CertEmptyValue);

            if (trip != null)
            {
                cForm.SetValue("START_VALUE1", trip.Header.TripBegin.ToShortDateString() + " " + trip.Header.TripBegin.ToShortTimeString());
                // The duration is formatted with the inherited TimeFormat, and the fixed "h"
                // suffix is appended without a space.
                cForm.SetValue("DURATION_VALUE1", Formatting.FormatTimeSpan(trip.GetDuration(), TimeFormat) + DurationExtension);
                // The distance getters receive OutputKilometer, so they return miles or kilometres
                // to match DistanceUnit; the unit is appended without a separating space.
                cForm.SetValue("DISTANCE_VALUE1", trip.GetDistance(OutputKilometer).ToString(FloatFormat) + DistanceUnit);
                cForm.SetValue("ROLLING_VALUE1", trip.GetRollingDistance(OutputKilometer).ToString(FloatFormat) + DistanceUnit);
                cForm.SetValue("CUTOFF_VALUE1", trip.GetShutdownDistance(OutputKilometer).ToString(FloatFormat) + DistanceUnit);
                cForm.SetValue("AVGENGINE_VALUE1", trip.GetAverageEngineRounds().ToString() + " " + EngineRounds);
                cForm.SetValue("AVGSPEED_VALUE1", trip.GetAverageSpeed(OutputKilometer).ToString(FloatFormat) + " " + AverageSpeedUnit);
                // The consumption getters receive the same flags that chose AverageConsumUnit
                // above, so each number matches its unit string.
                cForm.SetValue("AVGCONSUME_VALUE1", trip.GetAverageConsume(OutputKilometer, OutputLiter, OutputAverageConsume).ToString(FloatFormat) + " " + AverageConsumUnit);
                cForm.SetValue("ABSCONSUME_VALUE1", trip.GetAbsoluteConsume(OutputLiter).ToString(FloatFormat) + " " + AbsoluteConsumeUnit);
                // The liquid CO2 value uses the diesel or petrol factor chosen earlier.
                cForm.SetValue("CO2_VALUE1", trip.GetCO2Emission(OutputAbsolutCO2, OutputKilometer, factor, OutputAverageConsume).ToString(FloatFormat) + " " + CO2Emission);
                cForm.SetValue("BRAKECOUNT_VALUE1", trip.GetBrakeCount().ToString());
                // Brake, stand and retarder times are written as total seconds with the float
                // format and an "s" suffix.
                cForm.SetValue("BRAKETIME_VALUE1", trip.GetBrakeTime().TotalSeconds.ToString(FloatFormat) + " s");
                cForm.SetValue("GEARSHIFTS_VALUE1", trip.GetGearShifts().ToString());
                cForm.SetValue("STANDS_VALUE1", trip.GetStands(false).ToString());
                cForm.SetValue("TIMESTANDS_VALUE1", trip.GetStandsTime(false).TotalSeconds.ToString(FloatFormat) + " s");
                // Passing true to the stand getters counts only stands with the engine off; false
                // counts all stands.
                cForm.SetValue("STANDSENGINEOFF_VALUE1", trip.GetStands(true).ToString());
                cForm.SetValue("TIMESTANDSENGINEOFF_VALUE1", trip.GetStandsTime(true).TotalSeconds.ToString(FloatFormat) + " s");
                cForm.SetValue("STANDOVERALL_VALUE1", standCountOverall.ToString());
                cForm.SetValue("STANDTIMEOVERALL_VALUE1", standTimeOverall.TotalSeconds.ToString(FloatFormat) + " s");
                if (trip.IsRetarded)
                {
                    cForm.SetValue("RETARDER_VALUE1", trip.GetRetarderTime().TotalSeconds.ToString(FloatFormat) + " s");
                }
                else
                {
                    cForm.SetValue("RETARDER_VALUE1", null); 
                }
                if (((trip.EcoFileBase) is PribeVo.EcoFileLib.EcoFile_V3) &&
                    (vehicle != null) && ((vehicle.FuelType & PribeVo.TaldaNo.CarTypes.FuelTypes.Gas) == PribeVo.TaldaNo.CarTypes.FuelTypes.Gas))
                {
                    string GasType = "";
                    // The gas type name is appended to the gas values; a gas type that is neither
                    // natural nor liquefied adds nothing.
                    if (vehicle.GasType == PribeVo.TaldaNo.CarTypes.GasTypes.NaturalGas)
                    {
                        GasType = " " + Resources.NaturalGas;
                    }
                    else
                        if (vehicle.GasType == PribeVo.TaldaNo.CarTypes.GasTypes.LiquefiedGas)
                    {
                        GasType = " " + Resources.LiquefiedGas;
                    }
                    // Gas quantities are converted with the configured weight factor and shown in
                    // the configured weight unit.
                    cForm.SetValue("ALTABSCONSUME_VALUE1", trip.GetAbsoluteConsumeGas(mdsecobase.WeightFactor).ToString(FloatFormat) + " " + mdsecobase.WeightUnit + GasType);
                    cForm.SetValue("ALTAVGCONSUME_VALUE1", trip.GetAverageConsumeGas(OutputKilometer, mdsecobase.WeightFactor, OutputAverageConsume).ToString(FloatFormat) + " " + AverageConsumUnitGas + GasType);
                    // The gas CO2 value uses the natural gas or liquefied gas factor chosen near
                    // the top of the method.
                    cForm.SetValue("ALTCO2_VALUE1", trip.GetCO2EmissionGas(OutputAbsolutCO2, OutputKilometer, OutputAverageConsume, mdsecobase.WeightFactor, gasfactor).ToString(FloatFormat) + " " + CO2Emission);
                }
                else
                {
                    // Trips that do not qualify for the gas rows still fill their value keywords,
                    // using the configured placeholder.
                    cForm.SetValue("ALTABSCONSUME_VALUE1", EMPTYVALUE);
                    cForm.SetValue("ALTAVGCONSUME_VALUE1", EMPTYVALUE);
                    cForm.SetValue("ALTCO2_VALUE1", EMPTYVALUE);
                }
            }
            else
            {
                cForm.SetValue("START_VALUE1", EMPTYVALUE);
                cForm.SetValue("DURATION_VALUE1", EMPTYVALUE);
                cForm.SetValue("DISTANCE_VALUE1", EMPTYVALUE);
                cForm.SetValue("AVGENGINE_VALUE1", EMPTYVALUE);
                cForm.SetValue("AVGSPEED_VALUE1", EMPTYVALUE);
                cForm.SetValue("AVGCONSUME_VALUE1", EMPTYVALUE);
                cForm.SetValue("ABSCONSUME_VALUE1", EMPTYVALUE);
                cForm.SetValue("CO2_VALUE1", EMPTYVALUE);
                cForm.SetValue("BRAKECOUNT_VALUE1", EMPTYVALUE);
                cForm.SetValue("BRAKETIME_VALUE1", EMPTYVALUE);
                cForm.SetValue("GEARSHIFTS_VALUE1", EMPTYVALUE);
                cForm.SetValue("STANDS_VALUE1", EMPTYVALUE);
                cForm.SetValue("TIMESTANDS_VALUE1", EMPTYVALUE);
                cForm.SetValue("STANDSENGINEOFF_VALUE1", EMPTYVALUE);
                cForm.SetValue("TIMESTANDSENGINEOFF_VALUE1", EMPTYVALUE);
                cForm.SetValue("RETARDER_VALUE1", EMPTYVALUE);
            }

            Resources.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // Every installed plug-in is checked, but only those implementing the output interface
            // take part.
            foreach (PlugInSystem.PlugInInformation pluginfo in PribeVo.PlugInManager.PlugIns)
            {
                if (pluginfo.PlugIn is PlugInSystem.IPlugInOutput)
                {
                    (pluginfo.PlugIn).DataRequest += Certificate_DataRequest;
                    // Only a plug-in that reports success contributes values; its Display text
                    // goes into the keyword that carries the plug-in's name.
                    if (pluginfo.PlugIn.PerformAction())
                    {
                        if (cForm.ContainsKeyword(pluginfo.PlugIn.PlugInName))
                        {
                            cForm.SetValue(pluginfo.PlugIn.PlugInName, pluginfo.PlugIn.Display);
                        }
                        else
                        {
                            Resources.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                            // A keyword missing from the template is reported in a message box
                            // naming the keyword, the template file and the value, and filling
                            // then continues.
                            MessageBox.Show(string.Format(Resources.KeyWordNotFound, pluginfo.PlugIn.PlugInName, m_TemplateFile, pluginfo.PlugIn.Display ));
                        }
                        PlugInSystem.IPlugInOutput outputPlugIn = (PlugInSystem.IPlugInOutput)pluginfo.PlugIn;
                        // Keywords and Values are read as parallel arrays by index, bounded by the
                        // length of Keywords.
                        for (int i = 0; i < outputPlugIn.Keywords.Length; i++)
                        {
                            string keyword = outputPlugIn.Keywords[i];
                            string value = outputPlugIn.Values[i];
                            if (cForm.ContainsKeyword(keyword))
                            {
                                cForm.SetValue(keyword, value);
                            }
                            else
                            {
                                Resources.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                                MessageBox.Show(string.Format(Resources.KeyWordNotFound, keyword, m_TemplateFile, value));
                            }
                        }
                    }
                    (pluginfo.PlugIn).DataRequest -= Certificate_DataRequest;
                }
            }
        }
        /// <summary>
        /// Answers a plug-in's data request only when it asks for a TripInformation array, replying
        /// with a one-element array that holds the current trip; requests for other types get no
        /// reply.
        /// </summary>
        private void Certificate_DataRequest(object sender, PlugInSystem.DataRequestArgs d)
        {
            if (d.DataType == (new TripInformation[] { }).GetType())
            {
                ((PlugInSystem.IPlugIn)sender).SetData(new TripInformation[] { m_Trip });
            }
        }
        /// <summary>
        /// Load the settings for the Certificate1 from the registry
        /// </summary>
        public new void LoadSettings()
        {
           // Loads the base settings first; then the single-trip template path is read from
           // Certificate\SingleTemplate, and the bundled single-trip template is the default.
           base.LoadSettings();
            AlbeVioBase mdsecobase = AlbeVioBase.GetInstance();
            // The default template path joins the application start folder, the configured
            // template path and the file name. If the template path is absolute, Path.Combine
            // drops the start folder.
            m_TemplateFile = (string)mdsecobase.GetRegistryValue("Certificate", "SingleTemplate", System.IO.Path.Combine(Application.StartupPath, mdsecobase.TemplatePath, "certificate1.html"));
        }
    }
}
