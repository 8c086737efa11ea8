/*
 * Exposes each localized message as a static string property. Each getter asks one shared
 * ResourceManager, created on first use, for the entry whose key equals the property name, and
 * passes the Culture override. Nothing is cached here, so every read is a fresh lookup and a
 * change to Culture applies to the next read of any property. Callers that want a fixed language
 * set Culture before reading; leaving it null follows the current thread's UI culture.
 */
using System.Globalization;
using System.Resources;

namespace PribeVo.Resources
{
    /// <summary>
    /// Strongly typed access to the program's strings (AlbeVio_Strings.resx).
    /// </summary>
    internal class AlbeVio_Strings
    {
        /// <summary>
        /// Backing field for the lazily built manager; it stays null until the first property or
        /// ResourceManager access.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// Internal so that other code in the assembly can look up keys that have no property
        /// below, through the same manager.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The manager is built on first access only, so loading this class does not touch
                // the embedded resources.
                if (resourceMan == null)
                {
                    // The base name must match the name under which the .resx is embedded. If the
                    // namespace or file is renamed without changing this string, construction
                    // still succeeds, but the first GetString call throws
                    // MissingManifestResourceException.
                    resourceMan = new ResourceManager("PribeVo.Resources.AlbeVio_Strings", typeof(AlbeVio_Strings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// The culture the strings are looked up in; null means the thread's UI culture.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString falls back from the requested culture through its parent cultures to the
        /// neutral resources. It returns null only when the key exists in none of them, so a caller
        /// that concatenates the result gets an empty piece rather than an exception.
        /// </summary>
        internal static string ApplicationError { get { return ResourceManager.GetString("ApplicationError", Culture); } }
        /// <summary>
        /// Keys are plain string literals equal to the property names. Renaming an entry in the
        /// .resx without editing the matching literal is not caught at compile time, and the getter
        /// then returns null.
        /// </summary>
        internal static string CantLoadWOProject { get { return ResourceManager.GetString("CantLoadWOProject", Culture); } }
        internal static string CarTypesFileDialogFilter { get { return ResourceManager.GetString("CarTypesFileDialogFilter", Culture); } }
        internal static string CarTypesFilter { get { return ResourceManager.GetString("CarTypesFilter", Culture); } }
        internal static string CarTypesReplace { get { return ResourceManager.GetString("CarTypesReplace", Culture); } }
        internal static string Certificate { get { return ResourceManager.GetString("Certificate", Culture); } }
        internal static string ChooseChipcardPath { get { return ResourceManager.GetString("ChooseChipcardPath", Culture); } }
        internal static string ChooseDirectory { get { return ResourceManager.GetString("ChooseDirectory", Culture); } }
        internal static string ChooseGraphics { get { return ResourceManager.GetString("ChooseGraphics", Culture); } }
        internal static string ChooseXandY { get { return ResourceManager.GetString("ChooseXandY", Culture); } }
        internal static string CompanyNameLabel { get { return ResourceManager.GetString("CompanyNameLabel", Culture); } }
        internal static string ConsumeStandard { get { return ResourceManager.GetString("ConsumeStandard", Culture); } }
        internal static string CreateProjectQuestion { get { return ResourceManager.GetString("CreateProjectQuestion", Culture); } }
        internal static string Data { get { return ResourceManager.GetString("Data", Culture); } }
        internal static string DataPathChanged { get { return ResourceManager.GetString("DataPathChanged", Culture); } }
        internal static string DistanceKilometer { get { return ResourceManager.GetString("DistanceKilometer", Culture); } }
        internal static string DistanceMiles { get { return ResourceManager.GetString("DistanceMiles", Culture); } }
        internal static string EmptyChipCardRequest { get { return ResourceManager.GetString("EmptyChipCardRequest", Culture); } }
        /// <summary>
        /// Caption strings such as ErrorCaption, HintCaption, QuestionCaption and WarningCaption
        /// come from the same table as the message bodies. A dialog's title and text therefore
        /// change language together, as long as both are read after Culture changes.
        /// </summary>
        internal static string ErrorCaption { get { return ResourceManager.GetString("ErrorCaption", Culture); } }
        internal static string ErrorGetPrinter { get { return ResourceManager.GetString("ErrorGetPrinter", Culture); } }
        internal static string ErrorSaveProject { get { return ResourceManager.GetString("ErrorSaveProject", Culture); } }
        internal static string ErrorSetPrinter { get { return ResourceManager.GetString("ErrorSetPrinter", Culture); } }
        internal static string FileNotFound { get { return ResourceManager.GetString("FileNotFound", Culture); } }
        internal static string FoundBackup { get { return ResourceManager.GetString("FoundBackup", Culture); } }
        internal static string FuelVolumeGallone { get { return ResourceManager.GetString("FuelVolumeGallone", Culture); } }
        internal static string FuelVolumeLiter { get { return ResourceManager.GetString("FuelVolumeLiter", Culture); } }
        internal static string Graph { get { return ResourceManager.GetString("Graph", Culture); } }
        internal static string HintCaption { get { return ResourceManager.GetString("HintCaption", Culture); } }
        internal static string NeedCartypes { get { return ResourceManager.GetString("NeedCartypes", Culture); } }
        internal static string NoDriverSelected { get { return ResourceManager.GetString("NoDriverSelected", Culture); } }
        internal static string NoDrivers { get { return ResourceManager.GetString("NoDrivers", Culture); } }
        internal static string NoPrinterInstalled { get { return ResourceManager.GetString("NoPrinterInstalled", Culture); } }
        internal static string NoProject { get { return ResourceManager.GetString("NoProject", Culture); } }
        internal static string NoTrainees { get { return ResourceManager.GetString("NoTrainees", Culture); } }
        internal static string NoTrainer { get { return ResourceManager.GetString("NoTrainer", Culture); } }
        internal static string NoTripSelected { get { return ResourceManager.GetString("NoTripSelected", Culture); } }
        internal static string NoTripSelectedForReplay { get { return ResourceManager.GetString("NoTripSelectedForReplay", Culture); } }
        internal static string NoTrips { get { return ResourceManager.GetString("NoTrips", Culture); } }
        internal static string NoVehicles { get { return ResourceManager.GetString("NoVehicles", Culture); } }
        internal static string NothingRead { get { return ResourceManager.GetString("NothingRead", Culture); } }
        internal static string OpenDefFileDialogTitle { get { return ResourceManager.GetString("OpenDefFileDialogTitle", Culture); } }
        internal static string OpenFileDialogTitle { get { return ResourceManager.GetString("OpenFileDialogTitle", Culture); } }
        internal static string OpenFileFilter { get { return ResourceManager.GetString("OpenFileFilter", Culture); } }
        internal static string OpenProjectDialogTitle { get { return ResourceManager.GetString("OpenProjectDialogTitle", Culture); } }
        internal static string OpenProjectFilter { get { return ResourceManager.GetString("OpenProjectFilter", Culture); } }
        internal static string OptionError { get { return ResourceManager.GetString("OptionError", Culture); } }
        internal static string OutputConsumePerHour { get { return ResourceManager.GetString("OutputConsumePerHour", Culture); } }
        internal static string OutputDistanceToVolume { get { return ResourceManager.GetString("OutputDistanceToVolume", Culture); } }
        internal static string Player { get { return ResourceManager.GetString("Player", Culture); } }
        /// <summary>
        /// frmAbout joins ProductNameLabel, VersionLabel and CompanyNameLabel directly to their
        /// values with no separator, so any space or colon must be part of the stored text.
        /// </summary>
        internal static string ProductNameLabel { get { return ResourceManager.GetString("ProductNameLabel", Culture); } }
        internal static string ProjectOptions { get { return ResourceManager.GetString("ProjectOptions", Culture); } }
        internal static string QuestionCaption { get { return ResourceManager.GetString("QuestionCaption", Culture); } }
        internal static string SelectBackup { get { return ResourceManager.GetString("SelectBackup", Culture); } }
        internal static string TheProject { get { return ResourceManager.GetString("TheProject", Culture); } }
        internal static string TripNoData { get { return ResourceManager.GetString("TripNoData", Culture); } }
        internal static string TrySaving { get { return ResourceManager.GetString("TrySaving", Culture); } }
        internal static string VersionLabel { get { return ResourceManager.GetString("VersionLabel", Culture); } }
        internal static string WarningCaption { get { return ResourceManager.GetString("WarningCaption", Culture); } }
        /// <summary>
        /// A new string needs both a .resx entry and a property of this same shape, with key and
        /// property name kept identical.
        /// </summary>
        internal static string Windows { get { return ResourceManager.GetString("Windows", Culture); } }
    }
}
