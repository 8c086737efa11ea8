namespace PribeVo.eco.EcoProject.Ressources {
    /// <summary>
    ///   Texts and tree symbols of the project part.
    /// </summary>
    // Strongly typed resource class in the form the StronglyTypedResourceBuilder gives (see EcoProject.resx).
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class EcoProject {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal EcoProject() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PribeVo.eco.EcoProject.Ressources.EcoProject", typeof(EcoProject).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string ErrorCaption {
            get {
                return ResourceManager.GetString("ErrorCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Question.
        /// </summary>
        internal static string QuestionCaption {
            get {
                return ResourceManager.GetString("QuestionCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Note.
        /// </summary>
        internal static string HintCaption {
            get {
                return ResourceManager.GetString("HintCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string WarningCaption {
            get {
                return ResourceManager.GetString("WarningCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Project explorer.
        /// </summary>
        internal static string Caption {
            get {
                return ResourceManager.GetString("Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to data folder not found.
        /// </summary>
        internal static string PathNotFoundCaption {
            get {
                return ResourceManager.GetString("PathNotFoundCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file &#x27;{0}&#x27; has {1} checksum error(s). Cancel ignores further checksum errors..
        /// </summary>
        internal static string CheckSumError {
            get {
                return ResourceManager.GetString("CheckSumError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file &#x27;{0}&#x27; was not found in &#x27;{1}&#x27;..
        /// </summary>
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file &#x27;{0}&#x27; already exists. Overwrite it?.
        /// </summary>
        internal static string FileOverwrite {
            get {
                return ResourceManager.GetString("FileOverwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The trip {0} is already in the project. Add it as a new trip?.
        /// </summary>
        internal static string TripExists {
            get {
                return ResourceManager.GetString("TripExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle of the trip {0}.
        /// </summary>
        internal static string Vehicle4Trip {
            get {
                return ResourceManager.GetString("Vehicle4Trip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} trip(s) read from the chip card..
        /// </summary>
        internal static string LoadSuccess {
            get {
                return ResourceManager.GetString("LoadSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The project &#x27;{0}&#x27; is not saved. Save it now?.
        /// </summary>
        internal static string NotSavedYet {
            get {
                return ResourceManager.GetString("NotSavedYet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} is already in the project as {1}. Add another {1} of the same name?.
        /// </summary>
        internal static string DriverAlwaysPresent {
            get {
                return ResourceManager.GetString("DriverAlwaysPresent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} already present.
        /// </summary>
        internal static string DriverAlwaysPresentTitle {
            get {
                return ResourceManager.GetString("DriverAlwaysPresentTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use &#x27;{0}&#x27; instead of &#x27;{1}&#x27; for all trips?.
        /// </summary>
        internal static string Accept4All {
            get {
                return ResourceManager.GetString("Accept4All", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name {0} exists already..
        /// </summary>
        internal static string NameExists {
            get {
                return ResourceManager.GetString("NameExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete the trips of {0} too?.
        /// </summary>
        internal static string DeleteDriverRequest {
            get {
                return ResourceManager.GetString("DeleteDriverRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete {0}?.
        /// </summary>
        internal static string SingleDeleteRequest {
            get {
                return ResourceManager.GetString("SingleDeleteRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete {0} and everything below it?.
        /// </summary>
        internal static string DeleteRequest {
            get {
                return ResourceManager.GetString("DeleteRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete {0}?.
        /// </summary>
        internal static string DeleteAnything {
            get {
                return ResourceManager.GetString("DeleteAnything", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete the selected project from the disk?.
        /// </summary>
        internal static string DeleteProjectRequest {
            get {
                return ResourceManager.GetString("DeleteProjectRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete the members of the group too?.
        /// </summary>
        internal static string GroupMemberBehaviour {
            get {
                return ResourceManager.GetString("GroupMemberBehaviour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The group name must not be empty..
        /// </summary>
        internal static string EmptyGroupName {
            get {
                return ResourceManager.GetString("EmptyGroupName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Merge the trip {1} into the trip {0}?.
        /// </summary>
        internal static string MergeTrips {
            get {
                return ResourceManager.GetString("MergeTrips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select a trainee or a trainer first..
        /// </summary>
        internal static string SelectPerson {
            get {
                return ResourceManager.GetString("SelectPerson", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The driver file was written..
        /// </summary>
        internal static string DriverWritten {
            get {
                return ResourceManager.GetString("DriverWritten", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The driver file could not be written..
        /// </summary>
        internal static string DriverWriteError {
            get {
                return ResourceManager.GetString("DriverWriteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Printing failed..
        /// </summary>
        internal static string PrintFailed {
            get {
                return ResourceManager.GetString("PrintFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drop the trip on a trainee, a trainer, a vehicle or a trip (Ctrl+Alt copies it)..
        /// </summary>
        internal static string TripDragInfo {
            get {
                return ResourceManager.GetString("TripDragInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drop the trainer on a trip..
        /// </summary>
        internal static string TrainerDragInfo {
            get {
                return ResourceManager.GetString("TrainerDragInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving per year at {0} {1} and {2} per {3} {4}.
        /// </summary>
        internal static string MoneyInfo {
            get {
                return ResourceManager.GetString("MoneyInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trainee.
        /// </summary>
        internal static string Driver {
            get {
                return ResourceManager.GetString("Driver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trainer.
        /// </summary>
        internal static string Trainer {
            get {
                return ResourceManager.GetString("Trainer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vehicle.
        /// </summary>
        internal static string Vehicle {
            get {
                return ResourceManager.GetString("Vehicle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Trips.
        /// </summary>
        internal static string Trips {
            get {
                return ResourceManager.GetString("Trips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Devices.
        /// </summary>
        internal static string Devices {
            get {
                return ResourceManager.GetString("Devices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Petrol.
        /// </summary>
        internal static string Petrol {
            get {
                return ResourceManager.GetString("Petrol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Natural gas.
        /// </summary>
        internal static string NaturalGas {
            get {
                return ResourceManager.GetString("NaturalGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Liquefied gas.
        /// </summary>
        internal static string LiquefiedGas {
            get {
                return ResourceManager.GetString("LiquefiedGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (gas).
        /// </summary>
        internal static string BivalentGas {
            get {
                return ResourceManager.GetString("BivalentGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string StartText {
            get {
                return ResourceManager.GetString("StartText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        internal static string DurationText {
            get {
                return ResourceManager.GetString("DurationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Distance.
        /// </summary>
        internal static string DistanceText {
            get {
                return ResourceManager.GetString("DistanceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rolling phase.
        /// </summary>
        internal static string Rollingfase {
            get {
                return ResourceManager.GetString("Rollingfase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fuel cut-off.
        /// </summary>
        internal static string FuelCutOff {
            get {
                return ResourceManager.GetString("FuelCutOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average engine speed.
        /// </summary>
        internal static string AvgEngineText {
            get {
                return ResourceManager.GetString("AvgEngineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average speed.
        /// </summary>
        internal static string AvgSpeedText {
            get {
                return ResourceManager.GetString("AvgSpeedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average consumption.
        /// </summary>
        internal static string AvgConsumeText {
            get {
                return ResourceManager.GetString("AvgConsumeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absolute consumption.
        /// </summary>
        internal static string AbsConsumeText {
            get {
                return ResourceManager.GetString("AbsConsumeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CO2 emission.
        /// </summary>
        internal static string CO2Text {
            get {
                return ResourceManager.GetString("CO2Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Brakings.
        /// </summary>
        internal static string BrakeCountText {
            get {
                return ResourceManager.GetString("BrakeCountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Braking time.
        /// </summary>
        internal static string BrakeTimeText {
            get {
                return ResourceManager.GetString("BrakeTimeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gear shifts.
        /// </summary>
        internal static string GearShiftsText {
            get {
                return ResourceManager.GetString("GearShiftsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stops.
        /// </summary>
        internal static string StandCountText {
            get {
                return ResourceManager.GetString("StandCountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop time.
        /// </summary>
        internal static string StandTimeText {
            get {
                return ResourceManager.GetString("StandTimeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stops with engine off.
        /// </summary>
        internal static string StandEngineOffText {
            get {
                return ResourceManager.GetString("StandEngineOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop time with engine off.
        /// </summary>
        internal static string StandEngineOffTimeText {
            get {
                return ResourceManager.GetString("StandEngineOffTimeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stops overall.
        /// </summary>
        internal static string StandsOverall {
            get {
                return ResourceManager.GetString("StandsOverall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stop time overall.
        /// </summary>
        internal static string StandTimeOverall {
            get {
                return ResourceManager.GetString("StandTimeOverall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retarder.
        /// </summary>
        internal static string RetarderText {
            get {
                return ResourceManager.GetString("RetarderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  mi.
        /// </summary>
        internal static string Miles {
            get {
                return ResourceManager.GetString("Miles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  km.
        /// </summary>
        internal static string Kilometers {
            get {
                return ResourceManager.GetString("Kilometers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  gal.
        /// </summary>
        internal static string Gallons {
            get {
                return ResourceManager.GetString("Gallons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  l.
        /// </summary>
        internal static string Liters {
            get {
                return ResourceManager.GetString("Liters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to h.
        /// </summary>
        internal static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  kg.
        /// </summary>
        internal static string Kilo {
            get {
                return ResourceManager.GetString("Kilo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  g/km.
        /// </summary>
        internal static string GrammPerKilometer {
            get {
                return ResourceManager.GetString("GrammPerKilometer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  g/mi.
        /// </summary>
        internal static string GrammPerMile {
            get {
                return ResourceManager.GetString("GrammPerMile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text CSV (*.csv)|*.csv|Excel CSV (*.csv)|*.csv.
        /// </summary>
        internal static string DialogFilter {
            get {
                return ResourceManager.GetString("DialogFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HTML template (*.htm;*.html)|*.htm;*.html.
        /// </summary>
        internal static string TemplateFilter {
            get {
                return ResourceManager.GetString("TemplateFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Images (*.png;*.jpg;*.gif;*.bmp)|*.png;*.jpg;*.gif;*.bmp.
        /// </summary>
        internal static string ImageFilter {
            get {
                return ResourceManager.GetString("ImageFilter", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SymbolMDeco {
            get {
                object obj = ResourceManager.GetObject("SymbolMDeco", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolTrainee {
            get {
                object obj = ResourceManager.GetObject("SymbolTrainee", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolTrainer {
            get {
                object obj = ResourceManager.GetObject("SymbolTrainer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolCar {
            get {
                object obj = ResourceManager.GetObject("SymbolCar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolStreetEmpty {
            get {
                object obj = ResourceManager.GetObject("SymbolStreetEmpty", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolStreet0 {
            get {
                object obj = ResourceManager.GetObject("SymbolStreet0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolStreet1 {
            get {
                object obj = ResourceManager.GetObject("SymbolStreet1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolStreet2 {
            get {
                object obj = ResourceManager.GetObject("SymbolStreet2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolStrasseP {
            get {
                object obj = ResourceManager.GetObject("SymbolStrasseP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolStrasseP1 {
            get {
                object obj = ResourceManager.GetObject("SymbolStrasseP1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolStrasseP2 {
            get {
                object obj = ResourceManager.GetObject("SymbolStrasseP2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SymbolDriverGrp {
            get {
                object obj = ResourceManager.GetObject("SymbolDriverGrp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
