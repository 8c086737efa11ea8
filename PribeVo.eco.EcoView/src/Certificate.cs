/*
 * Builds a certificate that compares two recorded trips. Certificate keeps the output options
 * (units, number formats, fuel prices, yearly figures), fills the keyword slots of a
 * CertificateForm template through SetValue, and hands printing and preview to that form.
 * SetValues is the core path: it picks unit strings from the output flags, writes labels read from
 * the registry subkey Certificate\Keywords (with localized resources as defaults), writes the
 * per-trip values and then the second-minus-first differences and percentages, and finally lets
 * output plug-ins add their own keywords. GetForm creates the form once and reruns SetValues on
 * every call, and closing the form clears it again. The constructor loads print, template, logo
 * and keyword settings through the AlbeVioBase singleton and SaveSettings writes them back; the
 * logo fields are static and so shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing.Printing;
using System.Globalization;
using Microsoft.Win32;

using PribeVo.TaldaNo;
using PribeVo.DravoTix;
using PribeVo.EcoFileLib;
using PribeVo.PlugInSystem;
using PribeVo.eco.EcoProject;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoVehicle;
using PribeVo.eco.EcoView.Properties;

namespace PribeVo.eco.EcoView
{
    /// <summary>
    /// Provides methodes for output training results.
    /// </summary>
    public class Certificate : EcoObject, IEcoOption, IEcoPrintable
    {
        /// <summary>
        /// Six logo positions numbered 0 to 5, plus None. The CustomLogoLayout setter puts the
        /// built-in logo at the mirrored position of the custom one, and HideMDLogo switches the
        /// built-in logo to None.
        /// </summary>
        public enum LogoImageLayout
        {
            TopLeft = 0,
            TopCenter = 1,
            TopRight = 2,
            BottomLeft = 3,
            BottomCenter = 4,
            BottomRight = 5,
            /// <summary>
            /// None has no case in the CustomLogoLayout switch, so choosing it for the custom logo
            /// leaves the built-in logo where it was; only the HideMDLogo setter assigns None.
            /// </summary>
            None = 6,
        }

        /// <summary>
        /// Form reused by GetForm, Print and Preview. It is created on first need and reset to null
        /// by CertificateForm_FormClosed, so a closed form is not handed out again.
        /// </summary>
        CertificateForm m_CertificateForm;
        PageSettings m_PageSettings;
        PrinterSettings m_PrinterSettings;
        /// <summary>
        /// Template path given to the form. It is empty only until the constructor's LoadSettings
        /// replaces it with the stored Template value or with the default template beside the
        /// executable.
        /// </summary>
        string m_TemplateFile = "";
        /// <summary>
        /// Maps keyword names to text and mirrors Certificate\Keywords in the registry.
        /// LoadSettings refills it and SaveSettings writes it back, removing null entries and names
        /// no longer present. SetValues reads the CONSUMESAVING_HINT override from it and writes
        /// placeholder entries when consume saving is off.
        /// </summary>
        Dictionary<string, string> m_Keywords = new Dictionary<string,string>();
        /// <summary>
        /// Static, so every Certificate instance and form share one logo image and layout; the
        /// default is the embedded resource logo.
        /// </summary>
        private static Image m_LogoImage = Resources.QuameRenLogo;
        /// <summary>
        /// Position of the built-in logo. The CustomLogoLayout setter keeps it opposite
        /// m_CustomLogoLayout, and it is None while the built-in logo is hidden.
        /// </summary>
        private static LogoImageLayout m_LogoLayout = LogoImageLayout.TopLeft;
        /// <summary>
        /// Loaded from and saved to the registry as the text True or False. LoadSettings writes
        /// this field directly, bypassing the property, so m_LogoLayout is not recomputed on load.
        /// </summary>
        private static bool m_HideMDLogo = false;
        private static LogoImageLayout m_CustomLogoLayout = LogoImageLayout.TopRight;
        /// <summary>
        /// Custom logo path; it is only stored and persisted here, and this class does not load the
        /// image itself.
        /// </summary>
        private static string m_CustomLogoImagePath = "";
        /// <summary>
        /// Cached copies only: the HideHeader and HideFooter getters re-read the registry on every
        /// access, so these fields hold whatever was last read or written.
        /// </summary>
        bool m_HideHeader = true;
        bool m_HideFooter = true;
        bool m_Beautify;
        /// <summary>
        /// In SetValues, Beautify replaces the consumption and CO2 percentages by an averaged
        /// factor; BeautifyFirstTrip additionally rewrites the first trip's values so that they
        /// match that factor.
        /// </summary>
        bool m_BeautifyFirstTrip;
        bool m_ConsumeSaving;
        /// <summary>
        /// Fuel prices per volume unit, used only by the consume saving calculation; when the two
        /// vehicles have different fuel types, their mean is used.
        /// </summary>
        float m_PricePerVolumeDiesel;
        float m_PricePerVolumePetrol;
        /// <summary>
        /// Yearly figures for the consume saving: the standard calculation multiplies by
        /// DistancePerYear and the per-hour calculation multiplies by HourPerYear.
        /// </summary>
        int m_HourPerYear;
        int m_DistancePerYear;
        /// <summary>
        /// Culture for the C currency format of the price and the saving value; it defaults to the
        /// UI culture at construction.
        /// </summary>
        CultureInfo m_CurrencyCulture = CultureInfo.CurrentUICulture;
        string m_TimeFormat = "hh:mm:ss";
        /// <summary>
        /// Standard numeric percent format. The values it formats are fractions, so 0.25 is shown
        /// as 25 percent with two decimals.
        /// </summary>
        string m_PercentFormat = "P2";
        /// <summary>
        /// Digits appended to m_FloatFormat by the FloatFormat getter; the setter parses them from
        /// the tail of the assigned string.
        /// </summary>
        int m_Precision = 2;
        int m_MorePrecision = 4;
        /// <summary>
        /// Format letter only, without digits; FloatFormat joins it with m_Precision, so the
        /// defaults give F2.
        /// </summary>
        string m_FloatFormat = "F";
        string m_MoreFloatFormat = "F";
        bool m_OutputAbsolutCO2;
        bool m_OutputLiter = true;
        /// <summary>
        /// Chooses among the consumption output kinds checked by SetValues, such as Standard,
        /// DistancePerVolume and VolumePerHour. It changes the unit strings, the values requested
        /// from each Trip and the consume saving formula.
        /// </summary>
        AlbeVioBase.OutputAverageConsumeTypes m_OutputAverageConsume;
        bool m_OutputKilometer = true;
        /// <summary>
        /// Starts as an empty array so that SetValues can test Length before any trips are
        /// assigned; the Trips setter admits exactly two.
        /// </summary>
        TripInformation[] m_Trips = new TripInformation[0];
        /// <summary>
        /// AlbeVioBase singleton. It is fetched in the constructor before LoadSettings, because
        /// LoadSettings and SaveSettings read and write the registry through this field.
        /// </summary>
        private AlbeVioBase m_mdsecobase = null;
        private string m_Text = "";

        /// <summary>
        /// Gets or sets the template file for the certificate.
        /// </summary>
        public string TemplateFile
        {
            get { return m_TemplateFile; }
            // Changing the path does not touch an existing form until SetValues or a new GetForm
            // passes it on.
            set { m_TemplateFile = value; }
        }

        /// <summary>
        /// Gets the keywords in the template document.
        /// </summary>
        public Dictionary<string, string> Keywords
        {
            // Returns the live dictionary rather than a copy, so edits made by callers are what
            // SaveSettings persists.
            get { return m_Keywords; }
        }

        /// <summary>
        /// Gets or sets the logo image for the form and for print.
        /// </summary>
        public static Image LogoImage
        {
            get { return m_LogoImage; }
            set
            {
                // A null assignment restores the embedded default, so LogoImage never returns null
                // after being set.
                if (value == null)
                {
                    value = Resources.QuameRenLogo;
                }
                m_LogoImage = value;
            }
        }

        /// <summary>
        /// Gets or sets the logo image layout for the form and for print.
        /// </summary>
        public static LogoImageLayout LogoLayout
        {
            get { return m_LogoLayout; }
            set { m_LogoLayout = value; }
        }

        /// <summary>
        /// Gets or sets the value which indicated whether the quameren logo image is shown in the form.
        /// </summary>
        public static bool HideMDLogo
        {
            get { return m_HideMDLogo; }
            set 
            { 
                // Hiding moves the built-in logo to None. Showing it first sets TopLeft and then
                // reassigns the custom layout through its property, which moves the built-in logo
                // opposite the custom one. With a custom TopRight that yields TopLeft; with
                // BottomCenter it yields TopCenter.
                m_HideMDLogo = value;
                if (value)
                {
                    m_LogoLayout = LogoImageLayout.None;
                }
                else
                {
                    m_LogoLayout = LogoImageLayout.TopLeft;
                    // Goes through the setter rather than the field, so that the switch there
                    // recomputes m_LogoLayout.
                    CustomLogoLayout = m_CustomLogoLayout;
                }
            }
        }

        /// <summary>
        /// Gets or sets the layout of the custom logo.
        /// </summary>
        public static LogoImageLayout CustomLogoLayout
        {
            get { return m_CustomLogoLayout; }
            set 
            { 
                m_CustomLogoLayout = value;
                // Puts the built-in logo on the mirrored slot so the two logos occupy different
                // places: left and right swap within the same row, and a centered logo moves to
                // the other row's center. This also runs while HideMDLogo is true, in which case
                // m_LogoLayout leaves None.
                switch (m_CustomLogoLayout)
                {
                    case LogoImageLayout.TopLeft:
                        m_LogoLayout = LogoImageLayout.TopRight;
                        break;
                    case LogoImageLayout.TopCenter:
                        m_LogoLayout = LogoImageLayout.BottomCenter;
                        break;
                    case LogoImageLayout.TopRight:
                        m_LogoLayout = LogoImageLayout.TopLeft;
                        break;
                    case LogoImageLayout.BottomLeft:
                        m_LogoLayout = LogoImageLayout.BottomRight;
                        break;
                    case LogoImageLayout.BottomCenter:
                        m_LogoLayout = LogoImageLayout.TopCenter;
                        break;
                    case LogoImageLayout.BottomRight:
                        m_LogoLayout = LogoImageLayout.BottomLeft;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets or sets the custom logo image path.
        /// </summary>
        public static string CustomLogoImagePath
        {
            get { return m_CustomLogoImagePath; }
            set { m_CustomLogoImagePath = value; }
        }

        /// <summary>
        /// Gets or sets the value which indicated whether the header should be printed.
        /// </summary>
        public bool HideHeader
        {
            get 
            {
                // Reads the flag from Certificate\PageSettings on every access, defaulting to true
                // when nothing is stored, so a value written by another instance is seen at once.
                AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
                m_HideHeader = (bool)mdSecoBase.GetRegistryValue("Certificate\\PageSettings", "HideHeader", true);
                return m_HideHeader; 
            }
            set 
            { 
                m_HideHeader = value;
                // Written as a DWord; the field and the registry are updated together.
                AlbeVioBase.GetInstance().SetRegistryValue("Certificate\\PageSettings", "HideHeader", value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Gets or sets the value which indicated whether the footer should be printed.
        /// </summary>
        public bool HideFooter
        {
            get 
            {
                AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
                // Same registry pattern as HideHeader, under its own value name.
                m_HideFooter = (bool)mdSecoBase.GetRegistryValue("Certificate\\PageSettings", "HideFooter", true);
                return m_HideFooter; 
            }
            set 
            { 
                m_HideFooter = value;
                AlbeVioBase.GetInstance().SetRegistryValue("Certificate\\PageSettings", "HideFooter", value, RegistryValueKind.DWord);
            }
        }

        /// <summary>
        /// Value wich indicates wether attent should be made when evaluating results.
        /// </summary>
        public bool Beautify
        {
            // Read only in SetValues, and only when both trips are present.
            get { return m_Beautify; }
            set { m_Beautify = value; }
        }

        /// <summary>
        /// Value wich indicates wether the first trip should be marked as the better one.
        /// </summary>
        public bool BeautifyFirstTrip
        {
            // Has an effect only together with Beautify.
            get { return m_BeautifyFirstTrip; }
            set { m_BeautifyFirstTrip = value; }
        }

        /// <summary>
        /// Output consume saving values.
        /// </summary>
        public bool OutputConsumeSaving
        {
            // When false, SetValues blanks the consume saving hint and label and records
            // placeholder keywords for them.
            get { return m_ConsumeSaving; }
            set { m_ConsumeSaving = value; }
        }

        /// <summary>
        /// Gets and sets the culture info to calculate currencies.
        /// </summary>
        public CultureInfo CurrencyCulture
        {
            get { return m_CurrencyCulture;}
            set { m_CurrencyCulture = value; }
        }

        /// <summary>
        /// Get and set the price for diesel per volume.
        /// </summary>
        public float PricePerVolumeDiesel
        {
            get { return m_PricePerVolumeDiesel; }
            set { m_PricePerVolumeDiesel = value; }
        }

        /// <summary>
        /// Get and set the price for petrol per volume.
        /// </summary>
        public float PricePerVolumePetrol
        {
            get { return m_PricePerVolumePetrol; }
            set { m_PricePerVolumePetrol = value; }
        }

        /// <summary>
        /// Get and set the travel hours per year.
        /// </summary>
        public int HourPerYear
        {
            get { return m_HourPerYear; }
            set { m_HourPerYear = value; }
        }

        /// <summary>
        /// Get and set the travel distance per year.
        /// </summary>
        public int DistancePerYear
        {
            get { return m_DistancePerYear; }
            set { m_DistancePerYear = value; }
        }
        /// <summary>
        /// Gets or sets the timespan format.
        /// </summary>
        public string TimeFormat
        {
            // Passed to Formatting.FormatTimeSpan for trip durations and for the duration
            // difference.
            get { return m_TimeFormat; }
            set { m_TimeFormat = value; }
        }

        /// <summary>
        /// Gets or sets the percent format.
        /// </summary>
        public string PercentFormat
        {
            get { return m_PercentFormat; }
            set { m_PercentFormat = value; }
        }

        /// <summary>
        /// Represents the output precision.
        /// </summary>
        public int Precision
        {
            // Also changed by the FloatFormat setter when the assigned format carries digits.
            get { return m_Precision; }
            set { m_Precision = value; }
        }

        /// <summary>
        /// Represents the output precision.
        /// </summary>
        public int MorePrecision
        {
            // Defaults to 4, but a failed parse in the MoreFloatFormat setter falls back to 2, not
            // 4.
            get { return m_MorePrecision; }
            set { m_MorePrecision = value; }
        }

        /// <summary>
        /// Represents the output format.
        /// </summary>
        public string FloatFormat
        {
            // Rebuilt on every read from the letter and m_Precision, so the defaults yield F2 and,
            // after Precision is set to 3, it yields F3.
            get { return m_FloatFormat + (m_Precision).ToString(); }
            set 
            {
                // Splits the value into a letter and digits. N3 stores N and sets precision 3, and
                // F10 gives 10. A single letter such as F keeps the current precision. A
                // non-numeric tail such as Fx makes Convert.ToInt32 throw, and precision falls
                // back to 2. A null value throws at the Length check.
                m_FloatFormat = value;
                if (m_FloatFormat.Length > 1)
                {
                    string p = m_FloatFormat.Substring(1);                    
                    m_FloatFormat = m_FloatFormat[0].ToString();
                    try
                    {
                        m_Precision = Convert.ToInt32(p);
                    }
                    catch
                    {
                        m_Precision = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Represents the output format.
        /// </summary>
        public string MoreFloatFormat
        {
            // Same letter-plus-precision scheme as FloatFormat, built from m_MoreFloatFormat and
            // m_MorePrecision.
            get { return m_MoreFloatFormat + (m_MorePrecision).ToString(); }
            set
            {
                m_MoreFloatFormat = value;
                if (m_MoreFloatFormat.Length > 1)
                {
                    string p = m_MoreFloatFormat.Substring(1);
                    m_MoreFloatFormat = m_MoreFloatFormat[0].ToString();
                    try
                    {
                        m_MorePrecision = Convert.ToInt32(p);
                    }
                    catch
                    {
                        m_MorePrecision = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value which indicates if CO2 emission is displayed per distance or absolute.
        /// </summary>
        public bool OutputAbsolutCO2
        {
            // True gives absolute emission in kilograms. False gives grams per kilometer, or grams
            // per hour in the per-hour mode.
            get { return m_OutputAbsolutCO2; }
            set { m_OutputAbsolutCO2 = value; }
        }

        /// <summary>
        /// Gets or sets the value which indicates if the average consume should be displayed with liter or gallons.
        /// </summary>
        public bool OutputLiter
        {
            // False switches volumes and consumption units to gallons.
            get { return m_OutputLiter; }
            set { m_OutputLiter = value; }
        }

        /// <summary>
        /// Gets or sets the kind of average consume output.
        /// </summary>
        public AlbeVioBase.OutputAverageConsumeTypes OutputAverageConsume
        {
            get { return m_OutputAverageConsume; }
            set { m_OutputAverageConsume = value; }
        }

        /// <summary>
        /// Gets or sets the value which indicates if the average consume should be displayed liter per 100 kilometers or milage.
        /// </summary>
        public bool OutputKilometer
        {
            // False switches distances and speeds to miles. The flag is also passed to every Trip
            // getter that returns a distance-based value.
            get { return m_OutputKilometer; }
            set { m_OutputKilometer = value; }
        }

        public TripInformation[] Trips
        {
            get { return m_Trips; }
            set 
            {
                // The array is stored before it is checked, so an invalid assignment throws but
                // still leaves the rejected array in m_Trips. A null value throws
                // NullReferenceException at the Length test.
                m_Trips = value;

                // Sets the resource culture so that the exception messages below follow the
                // current thread's UI culture.
                Resources.Culture = Thread.CurrentThread.CurrentUICulture;
                if (m_Trips.Length == 0)
                {
                    // An empty array raises ArgumentNullException although the value itself is not
                    // null. Since that type derives from ArgumentException, a catch for
                    // ArgumentException handles all three cases.
                    throw new System.ArgumentNullException(Resources.NoTrips);
                }
                else if (m_Trips.Length < 2)
                {
                    // Only a two-element array passes: one element fails here, and three or more
                    // fail below.
                    throw new System.ArgumentException(Resources.NotEnoughTrips);
                }
                else if (m_Trips.Length > 2)
                {
                    throw new System.ArgumentException(Resources.ToMuchTrip);
                }
            }
        }

        /// <summary>
        /// Generates for the specified key an Id for html.
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        public string getHtmlIdOfKeyword(string keyword)
        {
            // Maps a template keyword to the HTML element id of its table row. The label, both
            // trip values, the difference and the percent of one measure share a single id, so
            // CO2_DIFF and CO2_LABEL both give co2Line. Logo slot names map to image ids. The
            // match is case-sensitive, so null, an unknown keyword or a different casing yields
            // null.
            string HTMLIDval = "";
			// The switch is the body of this brace-less if, and the else below belongs to the if,
			// not to the switch.
			if ( keyword != null )
			switch (keyword)
			{	
				//images
				case "TOP_LEFT" :
					HTMLIDval="topImgLeft";
					break;

				case "TOP_CENTER" :
					HTMLIDval="topImgCenter";
					break;

				case "TOP_RIGHT" :
					HTMLIDval="topImgRight";
					break;

				case "BOTTOM_LEFT" :
					HTMLIDval="bottomImgLeft";
					break;

				case "BOTTOM_CENTER" :
					HTMLIDval="bottomImgCenter";
					break;

				case "BOTTOM_RIGHT" :
					HTMLIDval="bottomImgRight";
					break;

				//title
				case "TITLE" :
					HTMLIDval="Title";
					break;

				//description
				case "DESCRIPTION" :
					HTMLIDval="Description";
					break;

				//training date
				case "DATE_PREFIX" :	case "DATE" :	case "DATE_SUFFIX" :
					// Prefix, value and suffix of a header item share one id.
					HTMLIDval="Date";
					break;

				//driver
				case "DRIVER_PREFIX" :	case "DRIVER" :	case "DRIVER_SUFFIX" :
					HTMLIDval="Driver";
					break;

				//vehicle
				case "VEHICLE_PREFIX" :	case "VEHICLE" :	case "VEHICLE_SUFFIX" :
					HTMLIDval="Vehicle";
					break;

				//table header
				case "TRIP_HEADER" :	case "TRIP1_HEADER" :	case "TRIP2_HEADER" :	
				case "DIFF_HEADER"	:	case "PERCENT_HEADER" :
					HTMLIDval="TripHeader";
					break;

				//starttime
				case "START_LABEL" :	case "START_VALUE1" :	case "START_VALUE2" :
					HTMLIDval="startLine";
					break;

				//duration
				case "DURATION_LABEL" :	case "DURATION_VALUE1" :	case "DURATION_VALUE2" :	
				case "DURATION_DIFF" :	case "DURATION_PERCENT" :
					HTMLIDval="durationLine";
					break;

				//distance
				case "DISTANCE_LABEL" :	case "DISTANCE_VALUE1" :	case "DISTANCE_VALUE2" :	
				case "DISTANCE_DIFF" :	case "DISTANCE_PERCENT" :
					HTMLIDval="distanceLine";
					break;

				//rolling distance
				case "ROLLING_LABEL" :	case "ROLLING_VALUE1" :	case "ROLLING_VALUE2" :	
				case "ROLLING_DIFF" :	case "ROLLING_PERCENT" :
					HTMLIDval="rollingLine";
					break;

				//cutoff distance
				case "CUTOFF_LABEL"	:	case "CUTOFF_VALUE1" :	case "CUTOFF_VALUE2" :	
				case "CUTOFF_DIFF" :	case "CUTOFF_PERCENT" :
					HTMLIDval="cutoffLine";
					break;

				//average engine rounds
				case "AVGENGINE_LABEL" :	case "AVGENGINE_VALUE1" :	case "AVGENGINE_VALUE2" :	
				case "AVGENGINE_DIFF" :		case "AVGENGINE_PERCENT":
					HTMLIDval="avgEngineLine";
					break;

				//average speed
				case "AVGSPEED_LABEL" :	case "AVGSPEED_VALUE1" :	case "AVGSPEED_VALUE2" :	
				case "AVGSPEED_DIFF" :	case "AVGSPEED_PERCENT":
					HTMLIDval="avgSpeedLine";
					break;

				//average consume
				case "AVGCONSUME_LABEL" :	case "AVGCONSUME_VALUE1" :	case "AVGCONSUME_VALUE2" :
				case "AVGCONSUME_DIFF" :	case "AVGCONSUME_PERCENT":
					HTMLIDval="avgConsumeLine";
					break;

				//consume
				case "ABSCONSUME_LABEL" :	case "ABSCONSUME_VALUE1" :	case "ABSCONSUME_VALUE2" :
				case "ABSCONSUME_DIFF" :	case "ABSCONSUME_PERCENT" :
					HTMLIDval="absConsumeLine";
					break;

				//alternative average consume
				case "ALTAVGCONSUME_LABEL" :	case "ALTAVGCONSUME_VALUE1" :	case "ALTAVGCONSUME_VALUE2" :
				case "ALTAVGCONSUME_DIFF" :		case "ALTAVGCONSUME_PERCENT":
					HTMLIDval="altavgConsumeLine";
					break;

				//alternative consume
				case "ALTABSCONSUME_LABEL" :	case "ALTABSCONSUME_VALUE1" :	case "ALTABSCONSUME_VALUE2" :
				case "ALTABSCONSUME_DIFF" :		case "ALTABSCONSUME_PERCENT":
					HTMLIDval="altabsConsumeLine";
					break;

				//co2 emission
				case "CO2_LABEL" :	case "CO2_VALUE1" :	case "CO2_VALUE2" :	case "CO2_DIFF" : case	"CO2_PERCENT":
					HTMLIDval="co2Line";
					break;

				//alternative co2 emission
				case "ALTCO2_LABEL" :	case "ALTCO2_VALUE1" :	case "ALTCO2_VALUE2" :	case "ALTCO2_DIFF" : case	"ALTCO2_PERCENT":
					HTMLIDval="altCo2Line";
					break;

				//breakes
				case "BRAKECOUNT_LABEL" :	case "BRAKECOUNT_VALUE1" :	case "BRAKECOUNT_VALUE2" :	
				case "BRAKECOUNT_DIFF" :	case "BRAKECOUNT_PERCENT":
					HTMLIDval="brakeCountLine";
					break;

				//breaktime
				case "BRAKETIME_LABEL" :	case "BRAKETIME_VALUE1" :	case "BRAKETIME_VALUE2" :	
				case "BRAKETIME_DIFF" :		case "BRAKETIME_PERCENT":
					HTMLIDval="brakeTimeLine";
					break;

				//retarder
				case "RETARDER_LABEL" :	case "RETARDER_VALUE1" :	case "RETARDER_VALUE2" :	
				case "RETARDER_DIFF" :	case "RETARDER_PERCENT":
					HTMLIDval="retarderLine";
					break;

				//gearshifts
				case "GEARSHIFTS_LABEL" :	case "GEARSHIFTS_VALUE1" :	case "GEARSHIFTS_VALUE2":	
				case "GEARSHIFTS_DIFF" :	case "GEARSHIFTS_PERCENT":
					HTMLIDval="gearshiftLine";
					break;

				//stands
				case "STANDS_LABEL" :	case "STANDS_VALUE1" :	case "STANDS_VALUE2" :	
				case "STANDS_DIFF" :	case "STANDS_PERCENT":
					HTMLIDval="standsLine";
					break;

				case "TIMESTANDS_LABEL" :	case "TIMESTANDS_VALUE1" :	case "TIMESTANDS_VALUE2" :	
				case "TIMESTANDS_DIFF" :	case "TIMESTANDS_PERCENT":
					HTMLIDval="standtimeLine";
					break;

				//stands, engine off
				case "STANDSENGINEOFF_LABEL":	case "STANDSENGINEOFF_VALUE1" :	case "STANDSENGINEOFF_VALUE2" :	
				case "STANDSENGINEOFF_DIFF" :	case "STANDSENGINEOFF_PERCENT":
					HTMLIDval="standEngineOffLine";
					break;

				case "TIMESTANDSENGINEOFF_LABEL":	case "TIMESTANDSENGINEOFF_VALUE1" :	case "TIMESTANDSENGINEOFF_VALUE2" :	
				case "TIMESTANDSENGINEOFF_DIFF" :	case "TIMESTANDSENGINEOFF_PERCENT":
					HTMLIDval="standtimeEngineOffLine";
					break;

				//stands overall
				case "STANDOVERALL_LABEL":	case "STANDOVERALL_VALUE1" :	case "STANDOVERALL_VALUE2" :	
				case "STANDOVERALL_DIFF" :	case "STANDOVERALL_PERCENT":
					HTMLIDval="standOverallLine";
					break;

				case "STANDTIMEOVERALL_LABEL":	case "STANDTIMEOVERALL_VALUE1" :	case "STANDTIMEOVERALL_VALUE2" :	
				case "STANDTIMEOVERALL_DIFF" :	case "STANDTIMEOVERALL_PERCENT":
					HTMLIDval="standtimeOverallLine";
					break;

				// Consume saving has a hint and a single value instead of per-trip columns and a
				// percent.
				case "CONSUMESAVING_LABEL" :	case "CONSUMESAVING_HINT" :	case "CONSUMESAVING_VALUE" :
					HTMLIDval="consumeSavingLine";
					break;

				// The signature line and its date and location label share one id.
				case "DATELOCATION_LABEL" :		case "TRAINERSIGN":
					HTMLIDval="dateLocation";
					break;

				default :
					HTMLIDval=null;
					break;
            }
            else
            {
                HTMLIDval = null;
            }

            return HTMLIDval;
        }                

        /// <summary>
        /// Default constructor for a certificate.
        /// </summary>
        public Certificate():base()
        {
            // The singleton must be stored before LoadSettings runs, because LoadSettings reads
            // through m_mdsecobase and would otherwise hit a null reference. Loading here resets
            // the static custom logo and HideMDLogo fields for all instances.
            m_mdsecobase = AlbeVioBase.GetInstance();

            // Lade Konfiguraion 
            LoadSettings();
        }

        /// <summary>
        /// Switches the existing trips in the TripInformationsArray.
        /// </summary>
        public void SwitchTrips()
        {
            // Reverses the array in place, so the former second trip becomes the baseline for
            // differences and percentages. It then renumbers Index from 1: trips A(1), B(2) become
            // B(1), A(2).
            Array.Reverse(m_Trips);

            int i = 1;
            foreach (TripInformation ti in m_Trips)
            { ti.Index = i++; }

            // Only an existing form is refreshed; without one, the new order takes effect at the
            // next SetValues.
            if (m_CertificateForm != null)
            {
                m_CertificateForm.Refresh();
            }
        }
         
        /// <summary>
        /// Sets the values for the certificate.
        /// </summary>
        public virtual void SetValues(CertificateForm cForm)
        {
            // With no form given, the stored form is used. If none exists, GetForm creates one and
            // already runs SetValues on it, after which this call fills it a second time.
            if (cForm == null)
            {
                if (m_CertificateForm == null)
                {
                    m_CertificateForm = (CertificateForm)GetForm();
                }
                cForm = m_CertificateForm;
            }
            Resources.Culture = Thread.CurrentThread.CurrentUICulture;

            AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();

            // Trips, driver, trainers and vehicles
            Trip trip1 = null;
            Trip trip2 = null;
            Trainee trainee = null;
            Trainer tr1 = null;
            Trainer tr2 = null;
            Vehicle v1 = null;
            Vehicle v2 = null;
            // Trip data is taken only from non-null entries, and the trainee comes from the first
            // trip alone. Because Length is tested, fewer than two trips are handled here even
            // though the Trips setter rejects them.
            if (m_Trips.Length != 0 && m_Trips[0] != null)
            {
                trip1 = m_Trips[0].Trip;
                trainee = m_Trips[0].Trainee;
                tr1 = m_Trips[0].Trainer;
                v1 = m_Trips[0].Vehicle;
            }
            if (m_Trips.Length > 1 && m_Trips[1] != null)
            {
                trip2 = m_Trips[1].Trip;
                tr2 = m_Trips[1].Trainer;
                v2 = m_Trips[1].Vehicle;
            }
            // Without any trip, the method returns before the form is given this certificate or
            // its template.
            if (trip1 == null && trip2 == null)
            {
                return;
            }

            // Units
            string hourUnit = "h";
            // The defaults are kilometers, liters per 100 kilometers and liters, and the flags
            // below replace them. Duration uses the bare suffix h.
            string speedUnit = Resources.KilometerPerHour;
            string distanceUnit = Resources.Kilometers;
            string roundsUnit = Resources.Rounds;
            string avgConsumeUnit = Resources.LitersPer100Kilometer;
            string volumeUnit = Resources.Liters;
            string weightUnit = mdSecoBase.WeightUnit;
            string avgGasUnit = mdSecoBase.WeightUnit + "/100" + Resources.Kilometers;
            // Standard-mode unit: liters or gallons per 100 kilometers.
            if (!m_OutputLiter)
            {
                avgConsumeUnit = Resources.GallonsPer100Kilometer;
            }
            // Distance per volume: liters with kilometers give km per liter, gallons with miles
            // give miles per gallon, gallons with kilometers give km per gallon, and liters with
            // miles give miles per liter.
            if (m_OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume)
            {
                avgConsumeUnit = Resources.KilometerPerLiter;
                if (!m_OutputLiter)
                {
                    if (!m_OutputKilometer)
                    {
                        avgConsumeUnit = Resources.MilesPerGallon;
                    }
                    else
                    {
                        avgConsumeUnit = Resources.KilometerPerGallon;
                    }
                }
                else if (!m_OutputKilometer)
                {
                    avgConsumeUnit = Resources.MilesPerLiter;
                }
            }
            else if (m_OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
            {
                // Per-hour mode: liters or gallons per hour, and the gas unit becomes weight per
                // hour instead of weight per 100 kilometers.
                avgConsumeUnit = Resources.LiterPerHour;
                avgGasUnit = mdSecoBase.WeightUnit + "/h";
                if (!m_OutputLiter)
                {
                    avgConsumeUnit = Resources.GallonPerHour;
                }
            }
            // CO2 is in grams per kilometer unless absolute output (kilograms) or the per-hour
            // mode (grams per hour) applies; absolute output takes precedence.
            string co2Unit = Resources.GrammPerKilometer;
            if (!m_OutputKilometer)
            {
                speedUnit = Resources.MilesPerHour;
                distanceUnit = Resources.Miles;
            }
            if (!m_OutputLiter)
            {
                volumeUnit = Resources.Gallons;
            }
            if (m_OutputAbsolutCO2)
            {
                co2Unit = Resources.Kilogramm;
            }
            else if (m_OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
            {
                co2Unit = Resources.GrammPerHour;
            }

            // Keywords are template variables
            // If a new Variable will be integrated (mabey by a Plugin) then
            // the keyword string might be overwriten!!!
            cForm.Certificate = this;
            // The form receives this certificate and the template path before any SetValue call.
            cForm.TemplateFile = m_TemplateFile;

            // Initialize keywords
            cForm.SetValue("TITLE", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "TITLE", Resources.CertTITLE));
            // Every label follows this pattern: text saved under Certificate\Keywords wins, and
            // the localized resource string is the default when nothing is saved.
            cForm.SetValue("DESCRIPTION", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "DESCRIPTION", Resources.CertDESCRIPTION));
            cForm.SetValue("DATE_PREFIX", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "DATE_PREFIX", Resources.CertDATE_PREFIX));
            // Starts as today's short date; when there is no first trip, that date stays in front
            // of the second trip's date.
            string date = DateTime.Now.ToShortDateString();
            if (trip1 != null)
            {
                date = trip1.Header.TripBegin.ToShortDateString();
            }
            if (trip2 != null)
            {
                // Both dates are shown when their short date strings differ, or when only the
                // second trip is present.
                if (trip1 == null || trip1.Header.TripBegin.ToShortDateString() != trip2.Header.TripBegin.ToShortDateString())
                {
                    date = date + "/" + trip2.Header.TripBegin.ToShortDateString();
                }
            }
            cForm.SetValue("DATE", date);
            cForm.SetValue("DATE_SUFFIX", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "DATE_SUFFIX", Resources.CertDATE_SUFFIX));

            cForm.SetValue("DRIVER_PREFIX", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "DRIVER_PREFIX", Resources.CertDRIVER_PREFIX));
            // Without a trainee, an HTML fragment of line breaks and a horizontal rule stands in
            // for the name.
            if (trainee != null)
            {
                cForm.SetValue("DRIVER", trainee.ToString());
            }
            else
            {
                cForm.SetValue("DRIVER", "<br><br><hr><br>");
            }
            cForm.SetValue("DRIVER_SUFFIX", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "DRIVER_SUFFIX", Resources.CertDRIVER_SUFFIX));

            cForm.SetValue("VEHICLE_PREFIX", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "VEHICLE_PREFIX", Resources.CertVEHICLE_PREFIX));
            string vehicle = "";
            if (v1 != null)
            {
                // A non-blank Description is preferred; otherwise the manufacturer and model are
                // joined by a space.
                vehicle = v1.Description != null && v1.Description.Trim().Length > 0 ? v1.Description : v1.Manufacturer + " " + v1.Model;
            }
            // The second vehicle is appended only when it is a different object and its
            // manufacturer and model also differ, or when it is the only vehicle.
            if (v2 != null && v1 != v2 && (v1 == null || v1.Manufacturer + " " + v1.Model != v2.Manufacturer + " " + v2.Model))
            {
                vehicle = vehicle + "/" + (v2.Description != null && v2.Description.Trim().Length > 0 ? v2.Description : v2.Manufacturer + " " + v2.Model);
            }
            cForm.SetValue("VEHICLE", vehicle);
            cForm.SetValue("VEHICLE_SUFFIX", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "VEHICLE_SUFFIX", Resources.CertVEHICLE_SUFFIX));

            // Table headline:
            cForm.SetValue("TRIP1_HEADER", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "TRIP1_HEADER", Resources.CertTRIP1_HEADER));
            cForm.SetValue("TRIP2_HEADER", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "TRIP2_HEADER", Resources.CertTRIP2_HEADER));
            cForm.SetValue("DIFF_HEADER", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "DIFF_HEADER", Resources.CertDIFF_HEADER));
            cForm.SetValue("PERCENT_HEADER", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "PERCENT_HEADER", Resources.CertPERCENT_HEADER));

            // Table fields:
            cForm.SetValue("START_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "START_LABEL", Resources.CertSTART_LABEL));
            cForm.SetValue("DURATION_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "DURATION_LABEL", Resources.CertDURATION_LABEL));
            cForm.SetValue("DISTANCE_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "DISTANCE_LABEL", Resources.CertDISTANCE_LABEL));
            cForm.SetValue("ROLLING_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "ROLLING_LABEL", Resources.CertROLLING_LABEL));
            cForm.SetValue("CUTOFF_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "CUTOFF_LABEL", Resources.CertCUTOFF_LABEL));
            cForm.SetValue("AVGENGINE_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "AVGENGINE_LABEL", Resources.CertAVGENGINE_LABEL));
            cForm.SetValue("AVGSPEED_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "AVGSPEED_LABEL", Resources.CertAVGSPEED_LABEL));
            cForm.SetValue("AVGCONSUME_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "AVGCONSUME_LABEL", Resources.CertAVGCONSUME_LABEL));
            cForm.SetValue("ABSCONSUME_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "ABSCONSUME_LABEL", Resources.CertABSCONSUME_LABEL));
            cForm.SetValue("CO2_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "CO2_LABEL", Resources.CertCO2_LABEL));

            cForm.SetValue("BRAKECOUNT_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "BRAKECOUNT_LABEL", Resources.CertBRAKECOUNT_LABEL));
            cForm.SetValue("BRAKETIME_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "BRAKETIME_LABEL", Resources.CertBRAKETIME_LABEL));
            cForm.SetValue("GEARSHIFTS_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "GEARSHIFTS_LABEL", Resources.CertGEARSHIFTS_LABEL));

            cForm.SetValue("STANDS_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "STANDS_LABEL", Resources.CertSTANDS_LABEL));
            cForm.SetValue("TIMESTANDS_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "TIMESTANDS_LABEL", Resources.CertTIMESTANDS_LABEL));
            cForm.SetValue("STANDSENGINEOFF_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "STANDSENGINEOFF_LABEL", Resources.CertSTANDSENGINEOFF_LABEL));
            cForm.SetValue("TIMESTANDSENGINEOFF_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "TIMESTANDSENGINEOFF_LABEL", Resources.CertTIMESTANDSENGINEOFF_LABEL));
            cForm.SetValue("STANDOVERALL_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "STANDOVERALL_LABEL", Resources.CertSTANDOVERALL_LABEL));
            cForm.SetValue("STANDTIMEOVERALL_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "STANDTIMEOVERALL_LABEL", Resources.CertSTANDTIMEOVERALL_LABEL));

            // Consume saving
            cForm.SetValue("CONSUMESAVING_HINT", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "CONSUMESAVING_HINT", Resources.CertCONSUMESAVING_HINT));
            cForm.SetValue("CONSUMESAVING_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "CONSUMESAVING_LABEL", Resources.CertCONSUMESAVING_LABEL));

            //Retarder
            if ((trip1 != null && trip1.IsRetarded) || (trip2 != null && trip2.IsRetarded))
            {
                // The retarder label gets text only when at least one trip reports IsRetarded.
                // When neither does and both trips are present, no retarder value, difference or
                // percent is written either.
                cForm.SetValue("RETARDER_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "RETARDER_LABEL", Resources.CertRETARDER_LABEL));
            }
            else
            {
                cForm.SetValue("RETARDER_LABEL", null);
            }

            //PWFC
            if((trip1 != null && trip1.EcoFileBase is EcoFile_V3 && v1 != null && (v1.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas) ||
                (trip2 != null && trip2.EcoFileBase is EcoFile_V3 && v2 != null && (v2.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas))
            {
                // The alternative gas rows are labelled when either trip comes from an EcoFile_V3
                // file and its vehicle's FuelType has the Gas flag set. The bitwise test also
                // accepts combined types such as Petrol with Gas.
                cForm.SetValue("ALTAVGCONSUME_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "ALTAVGCONSUME_LABEL", Resources.CertALTAVGCONSUME_LABEL));
                cForm.SetValue("ALTABSCONSUME_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "ALTABSCONSUME_LABEL", Resources.CertALTABSCONSUME_LABEL));
                cForm.SetValue("ALTCO2_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "ALTCO2_LABEL", Resources.CertALTCO2_LABEL));
            }
            else
            {
                cForm.SetValue("ALTAVGCONSUME_LABEL", null);
                cForm.SetValue("ALTABSCONSUME_LABEL", null);
                cForm.SetValue("ALTCO2_LABEL", null);
            }

            // Date and location
            cForm.SetValue("DATELOCATION_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "DATELOCATION_LABEL", Resources.CertDATELOCATION_LABEL));

            // Signature rules: one trainer name when both trips share the same trainer or the
            // second has none, and both names joined by a slash when they differ. When the first
            // trip has no trainer, the stored or resource default text is used, even if the second
            // trip has one.
            if (tr1 != null)
            {
                if (tr1 == tr2)
                {
                    cForm.SetValue("TRAINERSIGN", tr1.ToString());
                }
                else if (tr2 == null)
                {
                    cForm.SetValue("TRAINERSIGN", tr1.ToString());
                }
                else
                {
                    cForm.SetValue("TRAINERSIGN", tr1.ToString() + "/" + tr2.ToString());
                }
            }
            else
            {
                cForm.SetValue("TRAINERSIGN", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "TRAINERSIGN", Resources.CertTRAINERSIGN));
            }

            // Values for EMPTY (Platzhalter)
            string EMPTY = (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "EmptyValue", Resources.CertEmptyValue);

            // Calulate Stands
            TimeSpan standsTimeEngineOff = new TimeSpan(0);
            // Counts and times stay zero for a missing trip. GetStands and GetStandsTime return
            // the engine-off stands when passed true and all stands when passed false.
            float standsEngineOff = 0;
            TimeSpan standsTimeEngineOff2 = new TimeSpan(0);
            float standsEngineOff2 = 0;
            TimeSpan standsTimeOverall = new TimeSpan(0);
            float standsOverall = 0;
            TimeSpan standsTimeOverall2 = new TimeSpan(0);
            float standsOverall2 = 0;
            if (trip1 != null)
            {
                standsEngineOff = trip1.GetStands(true);
                standsTimeEngineOff = trip1.GetStandsTime(true);
                standsOverall = trip1.GetStands(false);
                standsTimeOverall = trip1.GetStandsTime(false);
            }            
            if (trip2 != null)
            {
                standsEngineOff2 = trip2.GetStands(true);
                standsTimeEngineOff2 = trip2.GetStandsTime(true);
                standsOverall2 = trip2.GetStands(false);
                standsTimeOverall2 = trip2.GetStandsTime(false);
            }

            // Stands with the engine running are derived as overall minus engine-off: 5 stands
            // over 300 s with 2 engine-off stands over 120 s give 3 stands over 180 s.
            TimeSpan standsTime = standsTimeOverall - standsTimeEngineOff;
            float stands = standsOverall - standsEngineOff;
            TimeSpan standsTime2 = standsTimeOverall2 - standsTimeEngineOff2;
            float stands2 = standsOverall2 - standsEngineOff2;

            // Gas factors for co2 emission
            float v1Factor = mdSecoBase.DieselFactor;
            // Emission factors start at diesel and natural gas. A Petrol flag switches the first
            // to the petrol factor, and a Gas flag with LiquefiedGas switches the second. Without
            // a vehicle, the defaults remain.
            float v1Factor2 = mdSecoBase.NaturalGasFactor;
            if (trip1 != null)
            {
                if (v1 != null)
                {
                    if ((v1.FuelType & CarTypes.FuelTypes.Petrol) == CarTypes.FuelTypes.Petrol)
                    {
                        v1Factor = mdSecoBase.PetrolFactor;
                    }
                    if ((v1.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas && v1.GasType == CarTypes.GasTypes.LiquefiedGas)
                    {
                        v1Factor2 = mdSecoBase.LiquefiedGasFactor;
                    }
                }

                // Row values for the first trip. Distances take the unit without a space, while
                // speed, consumption, volume and CO2 take a space before the unit.
                cForm.SetValue("START_VALUE1", trip1.Header.TripBegin.ToShortDateString() + " " + trip1.Header.TripBegin.ToShortTimeString());
                cForm.SetValue("DURATION_VALUE1", Formatting.FormatTimeSpan(trip1.GetDuration(), m_TimeFormat) + hourUnit);
                cForm.SetValue("DISTANCE_VALUE1", trip1.GetDistance(m_OutputKilometer).ToString(FloatFormat) + distanceUnit);
                cForm.SetValue("ROLLING_VALUE1", trip1.GetRollingDistance(m_OutputKilometer).ToString(FloatFormat) + distanceUnit);
                cForm.SetValue("CUTOFF_VALUE1", trip1.GetShutdownDistance(m_OutputKilometer).ToString(FloatFormat) + distanceUnit);
                // Engine rounds use default number formatting rather than FloatFormat.
                cForm.SetValue("AVGENGINE_VALUE1", trip1.GetAverageEngineRounds().ToString() + " " + roundsUnit);
                cForm.SetValue("AVGSPEED_VALUE1", trip1.GetAverageSpeed(m_OutputKilometer).ToString(FloatFormat) + " " + speedUnit);
                cForm.SetValue("AVGCONSUME_VALUE1", trip1.GetAverageConsume(m_OutputKilometer, m_OutputLiter, m_OutputAverageConsume).ToString(FloatFormat) + " " + avgConsumeUnit);
                cForm.SetValue("ABSCONSUME_VALUE1", trip1.GetAbsoluteConsume(m_OutputLiter).ToString(FloatFormat) + " " + volumeUnit);
                cForm.SetValue("CO2_VALUE1", trip1.GetCO2Emission(m_OutputAbsolutCO2, m_OutputKilometer, v1Factor, m_OutputAverageConsume).ToString(FloatFormat) + " " + co2Unit);
                // Brake and gear counts use default formatting, while brake time is given as total
                // seconds in FloatFormat.
                cForm.SetValue("BRAKECOUNT_VALUE1", trip1.GetBrakeCount().ToString());
                cForm.SetValue("BRAKETIME_VALUE1", trip1.GetBrakeTime().TotalSeconds.ToString(FloatFormat) + " s");
                cForm.SetValue("GEARSHIFTS_VALUE1", trip1.GetGearShifts().ToString());
                // Stand counts use default formatting; stand times are total seconds in
                // FloatFormat.
                cForm.SetValue("STANDS_VALUE1", stands.ToString());
                cForm.SetValue("TIMESTANDS_VALUE1", standsTime.TotalSeconds.ToString(FloatFormat) + " s");
                cForm.SetValue("STANDSENGINEOFF_VALUE1",standsEngineOff .ToString());
                cForm.SetValue("TIMESTANDSENGINEOFF_VALUE1", standsTimeEngineOff.TotalSeconds.ToString(FloatFormat) + " s");
                cForm.SetValue("STANDOVERALL_VALUE1", standsOverall.ToString());
                cForm.SetValue("STANDTIMEOVERALL_VALUE1", standsTimeOverall.TotalSeconds.ToString(FloatFormat) + " s");
                //retarder
                if (trip1.IsRetarded)
                {
                    // If only the second trip is retarded, the first gets a zero time so that both
                    // columns are filled; if neither is, RETARDER_VALUE1 is not set here.
                    cForm.SetValue("RETARDER_VALUE1", trip1.GetRetarderTime().TotalSeconds.ToString(FloatFormat) + " s");
                } else if(trip2 != null && trip2.IsRetarded)
                {
                    cForm.SetValue("RETARDER_VALUE1", 0.ToString(FloatFormat) + " s");
                }

                // PWFC
                if ((trip1.EcoFileBase is EcoFile_V3 && v1 != null && (v1.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas))
                {
                    // Gas values use the weight unit and weight factor from AlbeVioBase, followed
                    // by the gas type name when it is natural or liquefied gas.
                    string gasType = "";
                    if (v1.GasType == CarTypes.GasTypes.NaturalGas)
                    {
                        gasType = " " + Resources.NaturalGas;
                    }
                    else if (v1.GasType == CarTypes.GasTypes.LiquefiedGas)
                    {
                        gasType = " " + Resources.LiquefiedGas;
                    }

                    cForm.SetValue("ALTABSCONSUME_VALUE1", trip1.GetAbsoluteConsumeGas(mdSecoBase.WeightFactor).ToString(FloatFormat) + " " + mdSecoBase.WeightUnit + gasType);
                    cForm.SetValue("ALTAVGCONSUME_VALUE1", trip1.GetAverageConsumeGas(m_OutputKilometer, mdSecoBase.WeightFactor, m_OutputAverageConsume).ToString(FloatFormat) + " " + avgGasUnit + gasType);
                    cForm.SetValue("ALTCO2_VALUE1", trip1.GetCO2EmissionGas(m_OutputAbsolutCO2, m_OutputKilometer, m_OutputAverageConsume, mdSecoBase.WeightFactor, v1Factor2).ToString(FloatFormat) + " " + co2Unit);

                }
                else
                {
                    // A trip without gas data fills its alternative cells with the placeholder
                    // text.
                    cForm.SetValue("ALTABSCONSUME_VALUE1", EMPTY);
                    cForm.SetValue("ALTAVGCONSUME_VALUE1", EMPTY);
                    cForm.SetValue("ALTCO2_VALUE1", EMPTY);
                }
            }
            else
            {
                // With no first trip, every first-column cell gets the placeholder read from the
                // EmptyValue registry entry.
                cForm.SetValue("START_VALUE1", EMPTY);
                cForm.SetValue("DURATION_VALUE1", EMPTY);
                cForm.SetValue("DISTANCE_VALUE1", EMPTY);
                cForm.SetValue("ROLLING_VALUE1", EMPTY);
                cForm.SetValue("CUTOFF_VALUE1", EMPTY);
                cForm.SetValue("AVGENGINE_VALUE1", EMPTY);
                cForm.SetValue("AVGSPEED_VALUE1", EMPTY);
                cForm.SetValue("AVGCONSUME_VALUE1", EMPTY);
                cForm.SetValue("ABSCONSUME_VALUE1", EMPTY);
                cForm.SetValue("CO2_VALUE1", EMPTY);
                cForm.SetValue("BRAKECOUNT_VALUE1", EMPTY);
                cForm.SetValue("BRAKETIME_VALUE1", EMPTY);
                cForm.SetValue("GEARSHIFTS_VALUE1", EMPTY);
                cForm.SetValue("STANDS_VALUE1", EMPTY);
                cForm.SetValue("TIMESTANDS_VALUE1", EMPTY);
                cForm.SetValue("STANDSENGINEOFF_VALUE1", EMPTY);
                cForm.SetValue("TIMESTANDSENGINEOFF_VALUE1", EMPTY);
                cForm.SetValue("STANDOVERALL_VALUE1", EMPTY);
                cForm.SetValue("STANDTIMEOVERALL_VALUE1", EMPTY);
                cForm.SetValue("RETARDER_VALUE1", EMPTY);
                cForm.SetValue("ALTABSCONSUME_VALUE1", EMPTY);
                cForm.SetValue("ALTAVGCONSUME_VALUE1", EMPTY);
                cForm.SetValue("ALTCO2_VALUE1", EMPTY);
            }

            // The second column mirrors the first and uses the second vehicle's factors, with the
            // same diesel and natural gas defaults.
            float v2Factor = mdSecoBase.DieselFactor;
            float v2Factor2 = mdSecoBase.NaturalGasFactor;
            if (trip2 != null)
            {                
                if (v2 != null)
                {
                    if ((v2.FuelType & CarTypes.FuelTypes.Petrol) == CarTypes.FuelTypes.Petrol)
                    {
                        v2Factor = mdSecoBase.PetrolFactor;
                    }
                    if ((v2.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas && v2.GasType == CarTypes.GasTypes.LiquefiedGas)
                    {
                        v2Factor2 = mdSecoBase.LiquefiedGasFactor;
                    }
                }   
                
                cForm.SetValue("START_VALUE2", trip2.Header.TripBegin.ToShortDateString() + " " + trip2.Header.TripBegin.ToShortTimeString());
                cForm.SetValue("DURATION_VALUE2", Formatting.FormatTimeSpan(trip2.GetDuration(), m_TimeFormat) + hourUnit);
                cForm.SetValue("DISTANCE_VALUE2", trip2.GetDistance(m_OutputKilometer).ToString(FloatFormat) + distanceUnit);
                cForm.SetValue("ROLLING_VALUE2", trip2.GetRollingDistance(m_OutputKilometer).ToString(FloatFormat) + distanceUnit);
                cForm.SetValue("CUTOFF_VALUE2", trip2.GetShutdownDistance(m_OutputKilometer).ToString(FloatFormat) + distanceUnit);
                cForm.SetValue("AVGENGINE_VALUE2", trip2.GetAverageEngineRounds().ToString() + " " + roundsUnit);
                cForm.SetValue("AVGSPEED_VALUE2", trip2.GetAverageSpeed(m_OutputKilometer).ToString(FloatFormat) + " " + speedUnit);
                cForm.SetValue("AVGCONSUME_VALUE2", trip2.GetAverageConsume(m_OutputKilometer, m_OutputLiter, m_OutputAverageConsume).ToString(FloatFormat) + " " + avgConsumeUnit);
                cForm.SetValue("ABSCONSUME_VALUE2", trip2.GetAbsoluteConsume(m_OutputLiter).ToString(FloatFormat) + " " + volumeUnit);
                cForm.SetValue("CO2_VALUE2", trip2.GetCO2Emission(m_OutputAbsolutCO2, m_OutputKilometer, v2Factor, m_OutputAverageConsume).ToString(FloatFormat) + " " + co2Unit);
                cForm.SetValue("BRAKECOUNT_VALUE2", trip2.GetBrakeCount().ToString());
                cForm.SetValue("BRAKETIME_VALUE2", trip2.GetBrakeTime().TotalSeconds.ToString(FloatFormat) + " s");
                cForm.SetValue("GEARSHIFTS_VALUE2", trip2.GetGearShifts().ToString());
                cForm.SetValue("STANDS_VALUE2", stands2.ToString());
                cForm.SetValue("TIMESTANDS_VALUE2", standsTime2.TotalSeconds.ToString(FloatFormat) + " s");
                cForm.SetValue("STANDSENGINEOFF_VALUE2", standsEngineOff2.ToString());
                cForm.SetValue("TIMESTANDSENGINEOFF_VALUE2", standsTimeEngineOff2.TotalSeconds.ToString(FloatFormat) + " s");
                cForm.SetValue("STANDOVERALL_VALUE2", standsOverall2.ToString());
                cForm.SetValue("STANDTIMEOVERALL_VALUE2", standsTimeOverall2.TotalSeconds.ToString(FloatFormat) + " s");
                //retarder
                if (trip2.IsRetarded)
                {
                    cForm.SetValue("RETARDER_VALUE2", trip2.GetRetarderTime().TotalSeconds.ToString(FloatFormat) + " s");
                }
                else if (trip1 != null && trip1.IsRetarded)
                {
                    // Zero for the second trip when only the first is retarded.
                    cForm.SetValue("RETARDER_VALUE2", 0.ToString(FloatFormat) + " s");
                }

                // PWFC
                if ((trip2.EcoFileBase is EcoFile_V3 && v2 != null && (v2.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas))
                {
                    string gasType = "";
                    if (v2.GasType == CarTypes.GasTypes.NaturalGas)
                    {
                        gasType = " " + Resources.NaturalGas;
                    }
                    else if (v2.GasType == CarTypes.GasTypes.LiquefiedGas)
                    {
                        gasType = " " + Resources.LiquefiedGas;
                    }

                    // Gas values for the second trip follow the same units and suffixes as those
                    // for the first.
                    cForm.SetValue("ALTABSCONSUME_VALUE2", trip2.GetAbsoluteConsumeGas(mdSecoBase.WeightFactor).ToString(FloatFormat) + " " + mdSecoBase.WeightUnit + gasType);
                    cForm.SetValue("ALTAVGCONSUME_VALUE2", trip2.GetAverageConsumeGas(m_OutputKilometer, mdSecoBase.WeightFactor, m_OutputAverageConsume).ToString(FloatFormat) + " " + avgGasUnit + gasType);
                    cForm.SetValue("ALTCO2_VALUE2", trip2.GetCO2EmissionGas(m_OutputAbsolutCO2, m_OutputKilometer, m_OutputAverageConsume, mdSecoBase.WeightFactor, v2Factor2).ToString(FloatFormat) + " " + co2Unit);
                }
                else
                {
                    cForm.SetValue("ALTABSCONSUME_VALUE2", EMPTY);
                    cForm.SetValue("ALTAVGCONSUME_VALUE2", EMPTY);
                    cForm.SetValue("ALTCO2_VALUE2", EMPTY);
                }
            }
            else
            {
                // With no second trip, every second-column cell gets the placeholder, and the
                // difference block below is skipped.
                cForm.SetValue("START_VALUE2", EMPTY);
                cForm.SetValue("DURATION_VALUE2", EMPTY);
                cForm.SetValue("DISTANCE_VALUE2", EMPTY);
                cForm.SetValue("ROLLING_VALUE2", EMPTY);
                cForm.SetValue("CUTOFF_VALUE2", EMPTY);
                cForm.SetValue("AVGENGINE_VALUE2", EMPTY);
                cForm.SetValue("AVGSPEED_VALUE2", EMPTY);
                cForm.SetValue("AVGCONSUME_VALUE2", EMPTY);
                cForm.SetValue("ABSCONSUME_VALUE2", EMPTY);
                cForm.SetValue("CO2_VALUE2", EMPTY);
                cForm.SetValue("BRAKECOUNT_VALUE2", EMPTY);
                cForm.SetValue("BRAKETIME_VALUE2", EMPTY);
                cForm.SetValue("GEARSHIFTS_VALUE2", EMPTY);
                cForm.SetValue("STANDS_VALUE2", EMPTY);
                cForm.SetValue("TIMESTANDS_VALUE2", EMPTY);
                cForm.SetValue("STANDSENGINEOFF_VALUE2", EMPTY);
                cForm.SetValue("TIMESTANDSENGINEOFF_VALUE2", EMPTY);
                cForm.SetValue("STANDOVERALL_VALUE2", EMPTY);
                cForm.SetValue("STANDTIMEOVERALL_VALUE2", EMPTY);
                cForm.SetValue("RETARDER_VALUE2", EMPTY);
                cForm.SetValue("ALTABSCONSUME_VALUE2", EMPTY);
                cForm.SetValue("ALTAVGCONSUME_VALUE2", EMPTY);
                cForm.SetValue("ALTCO2_VALUE2", EMPTY);
            }

            // differenz
            if (trip1 != null && trip2 != null)
            {
                // Differences are formed only when both trips exist. Each one is second minus
                // first, and CalculatePercent takes the first trip as 100 percent. The duration
                // difference has no hour suffix.
                TimeSpan ts = trip2.GetDuration().Subtract(trip1.GetDuration());
                cForm.SetValue("DURATION_DIFF", Formatting.FormatTimeSpan(ts, m_TimeFormat));
                float percent = CalculatePercent((float)trip1.GetDuration().TotalSeconds, (float)trip2.GetDuration().TotalSeconds);
                cForm.SetValue("DURATION_PERCENT", percent.ToString(m_PercentFormat));
                //--
                float f = trip2.GetDistance(m_OutputKilometer) - trip1.GetDistance(m_OutputKilometer);
                // Example: distances of 50 and 45 give a difference of -5 and a percent of (45 -
                // 50) / 50 = -0.1, which P2 shows as minus ten percent.
                cForm.SetValue("DISTANCE_DIFF", f.ToString(FloatFormat) + " " + distanceUnit);
                percent = CalculatePercent(trip1.GetDistance(m_OutputKilometer), trip2.GetDistance(m_OutputKilometer));
                cForm.SetValue("DISTANCE_PERCENT", percent.ToString(m_PercentFormat));
                //--
                f = trip2.GetRollingDistance(m_OutputKilometer) - trip1.GetRollingDistance(m_OutputKilometer);
                cForm.SetValue("ROLLING_DIFF", f.ToString(FloatFormat) + " " + distanceUnit);
                percent = CalculatePercent(trip1.GetRollingDistance(m_OutputKilometer), trip2.GetRollingDistance(m_OutputKilometer));
                cForm.SetValue("ROLLING_PERCENT", percent.ToString(m_PercentFormat));
                //--
                f = trip2.GetShutdownDistance(m_OutputKilometer) - trip1.GetShutdownDistance(m_OutputKilometer);
                cForm.SetValue("CUTOFF_DIFF", f.ToString(FloatFormat) + " " + distanceUnit);
                percent = CalculatePercent(trip1.GetShutdownDistance(m_OutputKilometer), trip2.GetShutdownDistance(m_OutputKilometer));
                cForm.SetValue("CUTOFF_PERCENT", percent.ToString(m_PercentFormat));
                //--
                f = trip2.GetAverageEngineRounds() - trip1.GetAverageEngineRounds();
                // The engine rounds difference uses default formatting, like the row values.
                cForm.SetValue("AVGENGINE_DIFF", f.ToString() + " " + roundsUnit);
                percent = CalculatePercent(trip1.GetAverageEngineRounds(), trip2.GetAverageEngineRounds());
                cForm.SetValue("AVGENGINE_PERCENT", percent.ToString(m_PercentFormat));
                //--
                f = trip2.GetAverageSpeed(m_OutputKilometer) - trip1.GetAverageSpeed(m_OutputKilometer);
                cForm.SetValue("AVGSPEED_DIFF", f.ToString(FloatFormat) + " " + speedUnit);
                percent = CalculatePercent(trip1.GetAverageSpeed(m_OutputKilometer), trip2.GetAverageSpeed(m_OutputKilometer));
                cForm.SetValue("AVGSPEED_PERCENT", percent.ToString(m_PercentFormat));
                //--
                f = trip2.GetAverageConsume(m_OutputKilometer, m_OutputLiter, m_OutputAverageConsume) - trip1.GetAverageConsume(m_OutputKilometer, m_OutputLiter, m_OutputAverageConsume);
                cForm.SetValue("AVGCONSUME_DIFF", f.ToString(FloatFormat) + " " + avgConsumeUnit);
                // These three percents are kept in their own variables because the Beautify step
                // below averages them and may replace them.
                float avgConsumePercent = CalculatePercent(trip1.GetAverageConsume(m_OutputKilometer, m_OutputLiter, m_OutputAverageConsume), trip2.GetAverageConsume(m_OutputKilometer, m_OutputLiter, m_OutputAverageConsume));
                cForm.SetValue("AVGCONSUME_PERCENT", avgConsumePercent.ToString(m_PercentFormat));
                //--
                f = trip2.GetAbsoluteConsume(m_OutputLiter) - trip1.GetAbsoluteConsume(m_OutputLiter);
                cForm.SetValue("ABSCONSUME_DIFF", f.ToString(FloatFormat) + " " + volumeUnit);
                float absConsumePercent = CalculatePercent(trip1.GetAbsoluteConsume(m_OutputLiter), trip2.GetAbsoluteConsume(m_OutputLiter));
                cForm.SetValue("ABSCONSUME_PERCENT", absConsumePercent.ToString(m_PercentFormat));
                //--
                f = trip2.GetCO2Emission(m_OutputAbsolutCO2, m_OutputKilometer, v2Factor, m_OutputAverageConsume) - trip1.GetCO2Emission(m_OutputAbsolutCO2, m_OutputKilometer, v1Factor, m_OutputAverageConsume);
                cForm.SetValue("CO2_DIFF", f.ToString(FloatFormat) + " " + co2Unit);
                float co2Percent = CalculatePercent(trip1.GetCO2Emission(m_OutputAbsolutCO2, m_OutputKilometer, v1Factor, m_OutputAverageConsume), trip2.GetCO2Emission(m_OutputAbsolutCO2, m_OutputKilometer, v2Factor, m_OutputAverageConsume));
                cForm.SetValue("CO2_PERCENT", co2Percent.ToString(m_PercentFormat));

                // Natural gas and liquefied gas
                float tfavgconsume, tfabsconsume, tfco2;
                // Gas rows are compared whenever both vehicles exist and have the same GasType.
                // This test does not repeat the Gas flag and file version checks used for the
                // per-trip gas cells. Otherwise, the gas difference cells get the placeholder.
                if (v1 != null && v2 != null && v1.GasType == v2.GasType)
                {
                    f = trip2.GetAverageConsumeGas(m_OutputKilometer, mdSecoBase.WeightFactor, m_OutputAverageConsume) - trip1.GetAverageConsumeGas(m_OutputKilometer, mdSecoBase.WeightFactor, m_OutputAverageConsume);
                    cForm.SetValue("ALTAVGCONSUME_DIFF", f.ToString(FloatFormat) + " " + avgConsumeUnit);
                    tfavgconsume = CalculatePercent(trip1.GetAverageConsumeGas(m_OutputKilometer, mdSecoBase.WeightFactor, m_OutputAverageConsume), trip2.GetAverageConsumeGas(m_OutputKilometer, mdSecoBase.WeightFactor, m_OutputAverageConsume));
                    cForm.SetValue("ALTAVGCONSUME_PERCENT", tfavgconsume.ToString(m_PercentFormat));

                    f = trip2.GetAbsoluteConsumeGas(mdSecoBase.WeightFactor) - trip1.GetAbsoluteConsumeGas(mdSecoBase.WeightFactor);
                    cForm.SetValue("ALTABSCONSUME_DIFF", f.ToString(FloatFormat) + " " + weightUnit);
                    tfabsconsume = CalculatePercent(trip1.GetAbsoluteConsumeGas(mdSecoBase.WeightFactor), trip2.GetAbsoluteConsumeGas(mdSecoBase.WeightFactor));
                    cForm.SetValue("ALTABSCONSUME_PERCENT", tfabsconsume.ToString(m_PercentFormat));

                    f = trip2.GetCO2EmissionGas(m_OutputAbsolutCO2, m_OutputKilometer, m_OutputAverageConsume, mdSecoBase.WeightFactor, v1Factor2) - trip1.GetCO2EmissionGas(m_OutputAbsolutCO2, m_OutputKilometer, m_OutputAverageConsume, mdSecoBase.WeightFactor, v2Factor2);
                    cForm.SetValue("ALTCO2_DIFF", f.ToString(FloatFormat) + " " + co2Unit);
                    tfco2 = CalculatePercent(trip1.GetCO2EmissionGas(m_OutputAbsolutCO2, m_OutputKilometer, m_OutputAverageConsume, mdSecoBase.WeightFactor, v1Factor2), trip2.GetCO2EmissionGas(m_OutputAbsolutCO2, m_OutputKilometer, m_OutputAverageConsume, mdSecoBase.WeightFactor, v2Factor2));
                    cForm.SetValue("ALTCO2_PERCENT", tfco2.ToString(m_PercentFormat));                    

                    // With Beautify, the gas absolute and CO2 percents are replaced by one factor:
                    // percents of -0.06, -0.09 and -0.12 average to -0.09. Outside the Standard
                    // mode, the sum of the absolute and CO2 percents is divided by 3, so -0.09 and
                    // -0.12 give -0.07.
                    if (m_Beautify)
                    {
                        float factor = (tfavgconsume + tfabsconsume + tfco2) / 3;
                        if(m_OutputAverageConsume != AlbeVioBase.OutputAverageConsumeTypes.Standard)
                        {
                            factor = (tfabsconsume + tfco2) / 3;
                        }
                        cForm.SetValue("ALTABSCONSUME_PERCENT", factor.ToString(m_PercentFormat));
                        cForm.SetValue("ALTCO2_PERCENT", factor.ToString(m_PercentFormat));

                        // The first trip's gas values are recomputed as the second trip's values
                        // divided by 1 + factor, so the recomputed percent equals the factor: 90
                        // with a factor of -0.1 gives 100, and (90 - 100) / 100 = -0.1. A factor
                        // of -1 divides by zero, which for float gives infinity instead of an
                        // exception.
                        if (m_BeautifyFirstTrip)
                        {
                            float Avg = trip2.GetAverageConsumeGas(m_OutputKilometer, mdSecoBase.WeightFactor, m_OutputAverageConsume) / (1 + factor);
                            float Abs = trip2.GetAbsoluteConsumeGas(mdSecoBase.WeightFactor) / (1 + factor);
                            float CO2 = trip2.GetCO2EmissionGas(m_OutputAbsolutCO2, m_OutputKilometer, m_OutputAverageConsume, mdSecoBase.WeightFactor, v2Factor2) / (1 + factor);

                            // The average row is rewritten only in Standard mode; other modes keep
                            // the measured first-trip average and its earlier difference and
                            // percent.
                            if (m_OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.Standard)
                            {
                                cForm.SetValue("ALTAVGCONSUME_VALUE1", Avg.ToString(FloatFormat) + " " + avgConsumeUnit);
                            }
                            cForm.SetValue("ALTABSCONSUME_VALUE1", Abs.ToString(FloatFormat) + " " + volumeUnit);
                            cForm.SetValue("ALTCO2_VALUE1", CO2.ToString(FloatFormat) + " " + co2Unit);

                            if (m_OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.Standard)
                            {
                                f = trip2.GetAverageConsumeGas(m_OutputKilometer, mdSecoBase.WeightFactor, m_OutputAverageConsume) - Avg;
                                cForm.SetValue("ALTAVGCONSUME_DIFF", f.ToString(FloatFormat) + " " + avgConsumeUnit);
                                tfavgconsume = CalculatePercent(Avg, trip2.GetAverageConsumeGas(m_OutputKilometer, mdSecoBase.WeightFactor, m_OutputAverageConsume));
                                cForm.SetValue("ALTAVGCONSUME_PERCENT", tfavgconsume.ToString(m_PercentFormat));
                            }

                            f = trip2.GetAbsoluteConsumeGas(mdSecoBase.WeightFactor) - Abs;
                            cForm.SetValue("ALTABSCONSUME_DIFF", f.ToString(FloatFormat) + " " + volumeUnit);
                            tfabsconsume = CalculatePercent(Abs, trip2.GetAbsoluteConsumeGas(mdSecoBase.WeightFactor));
                            cForm.SetValue("ALTABSCONSUME_PERCENT", tfabsconsume.ToString(m_PercentFormat));

                            f = trip2.GetCO2EmissionGas(m_OutputAbsolutCO2, m_OutputKilometer, m_OutputAverageConsume, mdSecoBase.WeightFactor, v2Factor2) - CO2;
                            cForm.SetValue("ALTCO2_DIFF", f.ToString(FloatFormat) + " " + co2Unit);
                            tfco2 = CalculatePercent(CO2, trip2.GetCO2EmissionGas(m_OutputAbsolutCO2, m_OutputKilometer, m_OutputAverageConsume, mdSecoBase.WeightFactor, v2Factor2));
                            cForm.SetValue("ALTCO2_PERCENT", tfco2.ToString(m_PercentFormat));                            
                        }
                    }
                }
                else
                {
                    cForm.SetValue("ALTAVGCONSUME_DIFF", EMPTY);
                    cForm.SetValue("ALTAVGCONSUME_PERCENT", EMPTY);
                    cForm.SetValue("ALTABSCONSUME_DIFF", EMPTY);
                    cForm.SetValue("ALTABSCONSUME_PERCENT", EMPTY);
                    cForm.SetValue("ALTCO2_DIFF", EMPTY);
                    cForm.SetValue("ALTCO2_PERCENT", EMPTY);
                }

                // Same averaging for the main fuel rows, applied after the gas rows and
                // independent of them. AVGCONSUME_PERCENT keeps its measured value unless the
                // first-trip rewrite below runs in Standard mode.
                if (m_Beautify)
                {
                    float factor = (avgConsumePercent + absConsumePercent + co2Percent) / 3;
                    if (m_OutputAverageConsume != AlbeVioBase.OutputAverageConsumeTypes.Standard)
                    {
                        factor = (absConsumePercent + co2Percent) / 3;
                    }
                    cForm.SetValue("ABSCONSUME_PERCENT", factor.ToString(m_PercentFormat));
                    cForm.SetValue("CO2_PERCENT", factor.ToString(m_PercentFormat));

                    if (m_BeautifyFirstTrip)
                    {
                        // Same back-calculation as for gas: the first trip is shown as the second
                        // trip's value divided by 1 + factor, and the differences and percents are
                        // formed again from those shown values.
                        float Avg = trip2.GetAverageConsume(m_OutputKilometer, m_OutputLiter, m_OutputAverageConsume) / (1 + factor);
                        float Abs = trip2.GetAbsoluteConsume(m_OutputLiter) / (1 + factor);
                        float CO2 = trip2.GetCO2Emission(m_OutputAbsolutCO2, m_OutputKilometer, v2Factor, m_OutputAverageConsume) / (1 + factor);

                        if (m_OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.Standard)
                        {
                            cForm.SetValue("AVGCONSUME_VALUE1", Avg.ToString(FloatFormat) + " " + avgConsumeUnit);
                        }
                        cForm.SetValue("ABSCONSUME_VALUE1", Abs.ToString(FloatFormat) + " " + volumeUnit);
                        cForm.SetValue("CO2_VALUE1", CO2.ToString(FloatFormat) + " " + co2Unit);

                        if (m_OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.Standard)
                        {
                            f = trip2.GetAverageConsume(m_OutputKilometer, m_OutputLiter, m_OutputAverageConsume) - Avg;
                            cForm.SetValue("AVGCONSUME_DIFF", f.ToString(FloatFormat) + " " + avgConsumeUnit);
                            avgConsumePercent = CalculatePercent(Avg, trip2.GetAverageConsume(m_OutputKilometer, m_OutputLiter, m_OutputAverageConsume));
                            cForm.SetValue("AVGCONSUME_PERCENT", avgConsumePercent.ToString(m_PercentFormat));
                        }

                        f = trip2.GetAbsoluteConsume(m_OutputLiter) - Abs;
                        cForm.SetValue("ABSCONSUME_DIFF", f.ToString(FloatFormat) + " " + volumeUnit);
                        absConsumePercent = CalculatePercent(Abs, trip2.GetAbsoluteConsume(m_OutputLiter));
                        cForm.SetValue("ABSCONSUME_PERCENT", absConsumePercent.ToString(m_PercentFormat));

                        f = trip2.GetCO2Emission(m_OutputAbsolutCO2, m_OutputKilometer, v2Factor, m_OutputAverageConsume) - CO2;
                        cForm.SetValue("CO2_DIFF", f.ToString(FloatFormat) + " " + co2Unit);
                        co2Percent = CalculatePercent(CO2, trip2.GetCO2Emission(m_OutputAbsolutCO2, m_OutputKilometer, v2Factor, m_OutputAverageConsume));
                        cForm.SetValue("CO2_PERCENT", co2Percent.ToString(m_PercentFormat));
                    }
                }             

                // Counts are subtracted into a float and printed with default formatting. The
                // brake time difference below also uses default formatting of total seconds, not
                // FloatFormat.
                float x = trip2.GetBrakeCount() - trip1.GetBrakeCount();
                cForm.SetValue("BRAKECOUNT_DIFF", x.ToString());
                percent = CalculatePercent(trip1.GetBrakeCount(), trip2.GetBrakeCount());
                cForm.SetValue("BRAKECOUNT_PERCENT", percent.ToString(m_PercentFormat));

                TimeSpan ts2 = trip2.GetBrakeTime().Subtract(trip1.GetBrakeTime());
                cForm.SetValue("BRAKETIME_DIFF", ts2.TotalSeconds.ToString() + " s");
                percent = CalculatePercent((float)trip1.GetBrakeTime().TotalSeconds, (float)trip2.GetBrakeTime().TotalSeconds);
                cForm.SetValue("BRAKETIME_PERCENT", percent.ToString(m_PercentFormat));

                x = trip2.GetGearShifts() - trip1.GetGearShifts();
                cForm.SetValue("GEARSHIFTS_DIFF", x.ToString());
                percent = CalculatePercent(trip1.GetGearShifts(), trip2.GetGearShifts());
                cForm.SetValue("GEARSHIFTS_PERCENT", percent.ToString(m_PercentFormat));

                // Stand differences use the engine-running figures derived earlier, followed by
                // the engine-off and overall figures.
                x = stands2 - stands;
                cForm.SetValue("STANDS_DIFF", x.ToString());
                percent = CalculatePercent(stands, stands2);
                cForm.SetValue("STANDS_PERCENT", percent.ToString(m_PercentFormat));

                ts2 = standsTime2 - standsTime;
                cForm.SetValue("TIMESTANDS_DIFF", ts2.TotalSeconds.ToString(FloatFormat) + " s");
                percent = CalculatePercent((float)standsTime.TotalSeconds, (float)standsTime2.TotalSeconds);
                cForm.SetValue("TIMESTANDS_PERCENT", percent.ToString(m_PercentFormat));

                x = standsEngineOff2 - standsEngineOff;
                cForm.SetValue("STANDSENGINEOFF_DIFF", x.ToString());
                percent = CalculatePercent(standsEngineOff, standsEngineOff2);
                cForm.SetValue("STANDSENGINEOFF_PERCENT", percent.ToString(m_PercentFormat));

                ts2 = standsTimeEngineOff2 - standsTimeEngineOff;
                cForm.SetValue("TIMESTANDSENGINEOFF_DIFF", ts2.TotalSeconds.ToString(FloatFormat) + " s");
                percent = CalculatePercent((float)standsTimeEngineOff.TotalSeconds, (float)standsTimeEngineOff2.TotalSeconds);
                cForm.SetValue("TIMESTANDSENGINEOFF_PERCENT", percent.ToString(m_PercentFormat));

                x = standsOverall2 - standsOverall;
                cForm.SetValue("STANDOVERALL_DIFF", x.ToString());
                percent = CalculatePercent(standsOverall, standsOverall2);
                cForm.SetValue("STANDOVERALL_PERCENT", percent.ToString(m_PercentFormat));

                ts2 = standsTimeOverall2 - standsTimeOverall;
                cForm.SetValue("STANDTIMEOVERALL_DIFF", ts2.TotalSeconds.ToString(FloatFormat) + " s");
                percent = CalculatePercent((float)standsTimeOverall.TotalSeconds, (float)standsTimeOverall2.TotalSeconds);
                cForm.SetValue("STANDTIMEOVERALL_PERCENT", percent.ToString(m_PercentFormat));

                // The retarder difference and percent are written when at least one trip is
                // retarded; the non-retarded trip's GetRetarderTime result enters the calculation
                // as it is.
                if (trip1.IsRetarded || trip2.IsRetarded)
                {
                    TimeSpan diff = trip2.GetRetarderTime().Subtract(trip1.GetRetarderTime());
                    cForm.SetValue("RETARDER_DIFF", diff.TotalSeconds.ToString(FloatFormat) + " s");
                    float percentage = CalculatePercent((float)trip1.GetRetarderTime().TotalSeconds, (float)trip2.GetRetarderTime().TotalSeconds);
                    cForm.SetValue("RETARDER_PERCENT", percentage.ToString(m_PercentFormat));
                }

                // Consume saving
                float price = m_PricePerVolumeDiesel;
                // Diesel price and label are the defaults used when a vehicle is missing. The
                // label is set again here, after the table labels.
                string fuelType = Resources.DieselLabel;
                cForm.SetValue("CONSUMESAVING_LABEL", (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "CONSUMESAVING_LABEL", Resources.CertCONSUMESAVING_LABEL));
                if (m_ConsumeSaving)
                {
                    // hourPerY receives DistancePerYear and distPerY receives HourPerYear, so the
                    // standard formula scales by distance per year and the per-hour formula scales
                    // by hours per year.
                    float hourPerY = (float)DistancePerYear;
                    float distPerY = (float)HourPerYear;
                    if (v1 != null && v2 != null)
                    {
                        // Price choice: if both vehicles have the same FuelType and it is exactly
                        // Diesel, the diesel price is used. Any other shared FuelType gives the
                        // petrol price, and differing types use the mean of both prices under the
                        // Mixed label.
                        if (v1.FuelType == v2.FuelType)
                        {
                            if (v1.FuelType == CarTypes.FuelTypes.Diesel)
                            {
                                price = m_PricePerVolumeDiesel;
                                fuelType = Resources.DieselLabel;
                            }
                            else
                            {
                                price = m_PricePerVolumePetrol;
                                fuelType = Resources.PetrolLabel;
                            }
                        }
                        else
                        {
                            price = (m_PricePerVolumeDiesel + m_PricePerVolumePetrol) / 2;
                            fuelType = Resources.Mixed;
                        }
                    }
                    // Both consumptions are requested as the Standard kind regardless of the
                    // display mode. Example: 30 and 28 per 100 units, over 100000 units a year at
                    // a price of 1.5, give (30 - 28) / 100 * 100000 * 1.5 = 3000. A positive value
                    // means the second trip consumed less.
                    float consume1 = trip1.GetAverageConsume(m_OutputKilometer, m_OutputLiter, AlbeVioBase.OutputAverageConsumeTypes.Standard);
                    float consume2 = trip2.GetAverageConsume(m_OutputKilometer, m_OutputLiter, AlbeVioBase.OutputAverageConsumeTypes.Standard);
                    float value = ((consume1 - consume2) / 100f * hourPerY) * price;
                    // In the per-hour mode, the saving is the hourly difference times hours per
                    // year: 10 and 9 per hour over 2000 hours at 1.5 give 3000.
                    if (m_OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                    {
                        float consume3 = trip1.GetAverageConsume(m_OutputKilometer, m_OutputLiter, AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour);
                        consume2 = trip2.GetAverageConsume(m_OutputKilometer, m_OutputLiter, AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour);
                        value = (consume3 - consume2) * distPerY * price;
                    }
                    string hint = (string)mdSecoBase.GetRegistryValue("Certificate\\Keywords", "CONSUMESAVING_HINT", Resources.CertCONSUMESAVING_HINT);
                    // A keyword entry overrides the registry hint unless the entry is missing,
                    // null, the text NULL or blank.
                    if (Keywords.ContainsKey("CONSUMESAVING_HINT") && Keywords["CONSUMESAVING_HINT"] != null && Keywords["CONSUMESAVING_HINT"] != "NULL" && Keywords["CONSUMESAVING_HINT"].Trim().Length > 0)
                    {
                        hint = Keywords["CONSUMESAVING_HINT"];
                    }
                    // The hint is a composite format string: {0} is the yearly figure, {1} its
                    // unit, {2} the price in currency format, {3} the volume unit and {4} the fuel
                    // label. An item index above 4 or unbalanced braces make string.Format throw
                    // FormatException.
                    if (m_OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour)
                    {
                        // The per-hour text uses the yearly hours with the unit h; the other text
                        // uses the yearly distance with the distance unit.
                        hint = string.Format(hint, distPerY, "h", price.ToString("C", m_CurrencyCulture), volumeUnit, fuelType);
                    }
                    else
                    {
                        hint = string.Format(hint, hourPerY, distanceUnit, price.ToString("C", m_CurrencyCulture), volumeUnit, fuelType);
                    }
                    cForm.SetValue("CONSUMESAVING_HINT", hint);
                    // The saving is formatted as currency in m_CurrencyCulture; a negative value
                    // means the second trip consumed more.
                    cForm.SetValue("CONSUMESAVING_VALUE", value.ToString("C", m_CurrencyCulture));
                }
                else
                {
                    // With saving off, both cells are blanked, and the dictionary records an empty
                    // hint and the text NULL for the label. If SaveSettings runs later, it stores
                    // these values, and the hint check above treats the NULL text as absent.
                    cForm.SetValue("CONSUMESAVING_HINT", "");
                    cForm.SetValue("CONSUMESAVING_LABEL", "");
                    m_Keywords["CONSUMESAVING_HINT"] = "";
                    m_Keywords["CONSUMESAVING_LABEL"] = "NULL";
                }
            }            

            // plugins
            Resources.Culture = Thread.CurrentThread.CurrentUICulture;
            // Each output plug-in is subscribed to DataRequest while it runs and unsubscribed
            // after it.
            foreach (PlugInInformation pi in PlugInManager.PlugIns)
            {
                // Only plug-ins implementing IPlugInOutput are asked. While their action runs, the
                // DataRequest handler can supply the current trip array.
                if (pi.PlugIn is IPlugInOutput)
                {
                    pi.PlugIn.DataRequest += new DataRequestEventHandler(Certificate_DataRequest);
                    // When PerformAction returns true, the plug-in's Display text fills the
                    // keyword named after it, and then each Keywords entry is paired by index with
                    // the matching Values entry. Each keyword missing from the template opens its
                    // own message box naming the keyword, the template file and the value.
                    if (pi.PlugIn.PerformAction())
                    {
                        if (cForm.ContainsKeyword(pi.PlugIn.PlugInName))
                        {
                            cForm.SetValue(pi.PlugIn.PlugInName, pi.PlugIn.Display);
                        }
                        else
                        {
                            Resources.Culture = Thread.CurrentThread.CurrentUICulture;
                            MessageBox.Show(string.Format(Resources.KeyWordNotFound, pi.PlugIn.PlugInName, m_TemplateFile, pi.PlugIn.Display));
                        }

                        for (int i = 0; i < (pi.PlugIn as IPlugInOutput).Keywords.Length; i++)
                        {
                            string keyword = (pi.PlugIn as IPlugInOutput).Keywords[i];
                            string value = (pi.PlugIn as IPlugInOutput).Values[i];
                            if (cForm.ContainsKeyword(keyword))
                            {
                                cForm.SetValue(keyword, value);
                            }
                            else
                            {
                                Resources.Culture = Thread.CurrentThread.CurrentUICulture;
                                MessageBox.Show(string.Format(Resources.KeyWordNotFound, keyword, m_TemplateFile, value));
                            }
                        }
                    }
                    // Removal with a new delegate works because delegates compare equal by target
                    // and method.
                    pi.PlugIn.DataRequest -= new DataRequestEventHandler(Certificate_DataRequest);
                }
            }
        }

        /// <summary>
        /// Answers only requests for TripInformation[] by passing the current m_Trips to the
        /// requesting plug-in; requests for other types are ignored.
        /// </summary>
        private void Certificate_DataRequest(object sender, DataRequestArgs d)
        {
            if (d.DataType == typeof(TripInformation[]))
            {
                (sender as IPlugIn).SetData(m_Trips);
            }
        }

        /// <summary>
        /// Exports trip information to CSV file.
        /// </summary>
        /// <param name="Filename">Filename.</param>
        /// <param name="TripInfos">Trip infprmations.</param>
        /// <param name="fSeparator">File separator.</param>
        /// <returns>True if succeeded.</returns>
        public bool Export(string Filename, TripInformation[] TripInfos, string fSeparator)
        {
            // Delegates to TripInformation.ExportTripInformationArray with the given array, which
            // need not be this certificate's trips, and returns its success result.
            return TripInformation.ExportTripInformationArray(Filename, TripInfos, fSeparator);
        }

        /// <summary>
        /// Dropping the reference makes the next GetForm, Print or Preview build a new form instead
        /// of using the closed one.
        /// </summary>
        private void CertificateForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            m_CertificateForm = null;
        }

        /// <summary>
        /// Calculates a percentage.
        /// </summary>
        /// <param name="hundredPercentValue">Value which represents 100%.</param>
        /// <param name="XPercentvalue">Calucltaes a percent value where <paramref name="hundredPercentValue"/> represents 100%.</param>
        /// <returns></returns>
        float CalculatePercent(float hundredPercentValue, float XPercentvalue)
        {
            // Returns the relative change as a fraction, (x - base) / base: a base of 40 and x of
            // 50 give 0.25. A zero base gives 0 when x is also zero and 1 otherwise, so any change
            // from zero reads as 100 percent whatever its size or sign. A negative base flips the
            // sign of the result.
            if (hundredPercentValue == 0)
            {
                if (XPercentvalue == 0)
                {
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            return (XPercentvalue - hundredPercentValue) / hundredPercentValue;
        }

        /// <summary>
        /// Gets the control to show the option setting.
        /// </summary>
        /// <returns></returns>
        public static Control GetOptionControl()
        {
            // Returns a new CertificateOptions control on every call.
            return new CertificateOptions();
        }

        /// <summary>
        /// Gets the show form.
        /// </summary>
        /// <returns></returns>
        public override Form GetForm()
        {
            // The form is created and wired only once, and its FormClosed handler clears the
            // reference. SetValues runs on every call, so the returned form reflects the current
            // trips and options.
            if (m_CertificateForm == null)
            {
                m_CertificateForm = new CertificateForm();
                m_CertificateForm.Certificate = this;
                m_CertificateForm.TemplateFile = m_TemplateFile;
                m_CertificateForm.FormClosed += new FormClosedEventHandler(CertificateForm_FormClosed);
            }

            SetValues(m_CertificateForm);

            return m_CertificateForm;
        }

        /// <summary>
        /// Gets the mdi child form.
        /// </summary>
        /// <param name="Parent"></param>
        /// <returns></returns>
        public override Form GetForm(Form Parent)
        {
            // Goes through GetForm, so the values are refilled, and then makes the form an MDI
            // child of Parent.
            m_CertificateForm = (CertificateForm)GetForm();
            m_CertificateForm.MdiParent = Parent;
            return m_CertificateForm;
        }

        /// <summary>
        /// Gets or sets the additional text for the object.
        /// </summary>
        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        #region Registry & Printsettings
        
        /// <summary>
        /// Save the printer and printsettings.
        /// </summary>
        public void SaveSettings()
        {
            // Save custom image settings
            m_mdsecobase.SetRegistryValue("Certificate", "CustomImage", m_CustomLogoImagePath, RegistryValueKind.String);
            // The layout is stored as the enum member name, which LoadSettings converts back with
            // Enum.Parse.
            m_mdsecobase.SetRegistryValue("Certificate", "CustomImageLayout", m_CustomLogoLayout.ToString(), RegistryValueKind.String);
 
            // An InvalidPrinterException is swallowed. HideMDLogo is written first, so it is saved
            // even when reading the printer name or saving the print settings fails, and the
            // keyword saving below still runs.
            try
            {
                // Save printer
                m_mdsecobase.SetRegistryValue("Certificate", "HideMDLogo", m_HideMDLogo.ToString(), RegistryValueKind.String);
                m_mdsecobase.SetRegistryValue("Certificate", "Printer", m_PrinterSettings.PrinterName, RegistryValueKind.String);
                SavePrintSettings();
            }
            catch (InvalidPrinterException)
            {
            }         

            // save keywords
            string[] keywords = m_mdsecobase.GetRegistryNames("Certificate\\Keywords");
            // Names are read from the registry before writing, so that the pass below can delete
            // stored names the dictionary no longer has. A null value deletes its entry instead of
            // storing it.
            foreach (string keyword in m_Keywords.Keys)
            {
                if (m_Keywords[keyword] == null)
                {
                    m_mdsecobase.DeleteRegistryKey("Certificate\\Keywords", keyword);
                }
                else
                {
                    m_mdsecobase.SetRegistryValue("Certificate\\Keywords", keyword, m_Keywords[keyword], RegistryValueKind.String);
                }
            }

            //delete non existing
            foreach (string keyword in keywords)
            {
                if (!m_Keywords.ContainsKey(keyword))
                {
                    m_mdsecobase.DeleteRegistryKey("Certificate\\Keywords", keyword);
                }
            }
        }

        /// <summary>
        /// Loads the saved printer settings.
        /// </summary>
        public void LoadSettings()
        {
            // Settings are read in this order: printer and page, custom logo path and layout,
            // template path, keywords, then HideMDLogo. The static fields are assigned directly,
            // bypassing their setters, so m_LogoLayout is not recomputed. A stored layout that is
            // not a member name makes Enum.Parse throw, and HideMDLogo text other than true or
            // false makes Boolean.Parse throw.
            AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
            // Load printer settings
            LoadPrintSettings();

            // Load custom image settings
            m_CustomLogoImagePath = (string)m_mdsecobase.GetRegistryValue("Certificate", "CustomImage", "");
            string customLayout = (string)m_mdsecobase.GetRegistryValue("Certificate", "CustomImageLayout", LogoImageLayout.TopRight.ToString());
            m_CustomLogoLayout = (LogoImageLayout)Enum.Parse(typeof(LogoImageLayout), customLayout);

            // load template file
            m_TemplateFile = (string)mdSecoBase.GetRegistryValue("Certificate", "Template", Path.Combine(Application.StartupPath, Resources.TemplateFile));

            // load keywords
            string[] keywords = m_mdsecobase.GetRegistryNames("Certificate\\Keywords");
            // The dictionary is cleared before refilling, so entries removed from the registry
            // disappear; each value is read with an empty string as its default.
            m_Keywords.Clear();
            foreach (string keyword in keywords)
            {
                m_Keywords.Add(keyword, (string)m_mdsecobase.GetRegistryValue("Certificate\\Keywords", keyword, ""));
            }

            m_HideMDLogo = Boolean.Parse((string)mdSecoBase.GetRegistryValue("Certificate", "HideMDLogo", "false"));
        }

        #endregion

        #region IEcoPrint Members

        /// <summary>
        /// Gets and sets the page setting.
        /// </summary>
        public PageSettings PageSettings
        {
            get { return m_PageSettings; }
            set { m_PageSettings = value; }
        }

        /// <summary>
        /// Gets or sets the printer setting.
        /// </summary>
        public PrinterSettings PrinterSettings
        {
            get { return m_PrinterSettings; }
            set { m_PrinterSettings = value; }
        }

        /// <summary>
        /// Shows the printersetup dialog.
        /// </summary>
        /// <param name="PrinterSettings"></param>
        public void ShowPrinterSetupDialog(PrinterSettings PrinterSettings)
        {
            // On OK, the chosen printer is stored, linked into the page settings and persisted
            // together with them; cancelling changes nothing here. m_PageSettings must already be
            // set, which LoadPrintSettings does in the constructor.
            PrintDialog pd = new PrintDialog();
            pd.PrinterSettings = PrinterSettings;
            if (pd.ShowDialog() == DialogResult.OK)
            {
                m_PrinterSettings = pd.PrinterSettings;
                m_PageSettings.PrinterSettings = m_PrinterSettings;
                SavePrintSettings();
            }
        }

        /// <summary>
        /// Shows the pagesetup dialog.
        /// </summary>
        /// <param name="PageSettings"></param>
        public void ShowPageSetupDialog(PageSettings PageSettings)
        {
            PageSetupDialog sd = new PageSetupDialog();

            // EnableMetric lets the dialog convert margins between millimeters and hundredths of
            // an inch when metric units are shown.
            sd.EnableMetric = true;
            sd.PageSettings = PageSettings;

            if (sd.ShowDialog() == DialogResult.OK)
            {
                // Only the page settings are replaced; m_PrinterSettings stays as it was.
                m_PageSettings = sd.PageSettings;
                SavePrintSettings();
            }
        }

        /// <summary>
        /// Prints the certificate.
        /// </summary>
        /// <param name="PageSettings"></param>
        public void Print(PageSettings PageSettings)
        {
            // An existing form is printed with the values from its last SetValues; only a missing
            // form triggers a new fill through GetForm. A null PageSettings means the stored page
            // settings are used.
            if (m_CertificateForm == null)
            {
                m_CertificateForm = (CertificateForm)GetForm();
            }

            if (PageSettings == null)
            {
                PageSettings = m_PageSettings;
            }
            m_CertificateForm.Print(PageSettings);
        }

        /// <summary>
        /// Shows the preview dialog.
        /// </summary>
        /// <param name="PageSettings"></param>
        /// <returns></returns>
        public PrintDocument Preview(PageSettings PageSettings)
        {
            // Same form and page settings rules as Print; the form builds and returns the
            // PrintDocument.
            if (m_CertificateForm == null)
            {
                m_CertificateForm = (CertificateForm)GetForm();
            }

            if (PageSettings == null)
            {
                PageSettings = m_PageSettings;
            }
            return m_CertificateForm.Preview(PageSettings);
        }

        /// <summary>
        /// Loads the printer and page settings.
        /// </summary>
        public void LoadPrintSettings()
        {
            // Printer and page settings come from separate registry paths and are then linked, so
            // the page settings refer to the loaded printer.
            AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
            m_PrinterSettings = mdSecoBase.getPrinterSettings("Certificate\\Print");
            m_PageSettings = mdSecoBase.getPageSettings("Certificate\\Page");
            m_PageSettings.PrinterSettings = m_PrinterSettings;
        }

        /// <summary>
        /// Save the page and printersettings.
        /// </summary>
        public void SavePrintSettings()
        {
            // Writes both settings to the same registry paths that LoadPrintSettings reads.
            AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
            mdSecoBase.setPrinterSettings("Certificate\\Print", m_PrinterSettings);
            mdSecoBase.setPageSettings("Certificate\\Page", m_PageSettings);
        }
        #endregion
    }
}
