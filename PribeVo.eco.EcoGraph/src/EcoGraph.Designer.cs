namespace PribeVo.eco.EcoGraph {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class EcoGraph {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EcoGraph() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PribeVo.eco.EcoGraph.EcoGraph", typeof(EcoGraph).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AbsoluteConsumption {
            get {
                return ResourceManager.GetString("AbsoluteConsumption", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Acc2 {
            get {
                object obj = ResourceManager.GetObject("Acc2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AccButton {
            get {
                object obj = ResourceManager.GetObject("AccButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AccDec {
            get {
                return ResourceManager.GetString("AccDec", resourceCulture);
            }
        }
        
        internal static string AccDeceleration {
            get {
                return ResourceManager.GetString("AccDeceleration", resourceCulture);
            }
        }
        
        internal static string AlternativeAddOn {
            get {
                return ResourceManager.GetString("AlternativeAddOn", resourceCulture);
            }
        }
        
        internal static string AverageSpeed {
            get {
                return ResourceManager.GetString("AverageSpeed", resourceCulture);
            }
        }
        
        internal static string AvgConsume {
            get {
                return ResourceManager.GetString("AvgConsume", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap AvgDrehzahl2 {
            get {
                object obj = ResourceManager.GetObject("AvgDrehzahl2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AvgDrehzahlButton {
            get {
                object obj = ResourceManager.GetObject("AvgDrehzahlButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string AvgEngineRounds {
            get {
                return ResourceManager.GetString("AvgEngineRounds", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap AvgFuel2 {
            get {
                object obj = ResourceManager.GetObject("AvgFuel2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AvgFuelButton {
            get {
                object obj = ResourceManager.GetObject("AvgFuelButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AvgSpeed2 {
            get {
                object obj = ResourceManager.GetObject("AvgSpeed2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap AvgSpeedButton {
            get {
                object obj = ResourceManager.GetObject("AvgSpeedButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Brake {
            get {
                return ResourceManager.GetString("Brake", resourceCulture);
            }
        }
        
        internal static string BrakeTime {
            get {
                return ResourceManager.GetString("BrakeTime", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap button_cancel {
            get {
                object obj = ResourceManager.GetObject("button_cancel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cannister {
            get {
                object obj = ResourceManager.GetObject("cannister", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string CurrentConsume {
            get {
                return ResourceManager.GetString("CurrentConsume", resourceCulture);
            }
        }
        
        internal static string CurrentEngineRounds {
            get {
                return ResourceManager.GetString("CurrentEngineRounds", resourceCulture);
            }
        }
        
        internal static string CurrentSpeed {
            get {
                return ResourceManager.GetString("CurrentSpeed", resourceCulture);
            }
        }
        
        internal static string Distance {
            get {
                return ResourceManager.GetString("Distance", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DistanceBar {
            get {
                object obj = ResourceManager.GetObject("DistanceBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DistanceButton {
            get {
                object obj = ResourceManager.GetObject("DistanceButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Drehzahl2 {
            get {
                object obj = ResourceManager.GetObject("Drehzahl2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DrehzahlButton {
            get {
                object obj = ResourceManager.GetObject("DrehzahlButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DropBenzin {
            get {
                object obj = ResourceManager.GetObject("DropBenzin", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DropDiesel {
            get {
                object obj = ResourceManager.GetObject("DropDiesel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap edittrash {
            get {
                object obj = ResourceManager.GetObject("edittrash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string EngineRounds {
            get {
                return ResourceManager.GetString("EngineRounds", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap filesave {
            get {
                object obj = ResourceManager.GetObject("filesave", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Fuel2 {
            get {
                object obj = ResourceManager.GetObject("Fuel2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap FuelButton {
            get {
                object obj = ResourceManager.GetObject("FuelButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FuelCutOff {
            get {
                return ResourceManager.GetString("FuelCutOff", resourceCulture);
            }
        }
        
        internal static string Gallons {
            get {
                return ResourceManager.GetString("Gallons", resourceCulture);
            }
        }
        
        internal static string GallonsPer100Kilometer {
            get {
                return ResourceManager.GetString("GallonsPer100Kilometer", resourceCulture);
            }
        }
        
        internal static string GallonsPer100Miles {
            get {
                return ResourceManager.GetString("GallonsPer100Miles", resourceCulture);
            }
        }
        
        internal static string GallonsPerDistanceKM {
            get {
                return ResourceManager.GetString("GallonsPerDistanceKM", resourceCulture);
            }
        }
        
        internal static string GallonsPerDistanceMiles {
            get {
                return ResourceManager.GetString("GallonsPerDistanceMiles", resourceCulture);
            }
        }
        
        internal static string GallonsPerHour {
            get {
                return ResourceManager.GetString("GallonsPerHour", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Gaspedal {
            get {
                object obj = ResourceManager.GetObject("Gaspedal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Gear {
            get {
                return ResourceManager.GetString("Gear", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Gear2 {
            get {
                object obj = ResourceManager.GetObject("Gear2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GearButton {
            get {
                object obj = ResourceManager.GetObject("GearButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Gears {
            get {
                return ResourceManager.GetString("Gears", resourceCulture);
            }
        }
        
        internal static string GearShiftTimes {
            get {
                return ResourceManager.GetString("GearShiftTimes", resourceCulture);
            }
        }
        
        internal static string GearTimePercent {
            get {
                return ResourceManager.GetString("GearTimePercent", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap GearTimesBar {
            get {
                object obj = ResourceManager.GetObject("GearTimesBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap GearTimesButton {
            get {
                object obj = ResourceManager.GetObject("GearTimesButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Graph {
            get {
                return ResourceManager.GetString("Graph", resourceCulture);
            }
        }
        
        internal static string HideTrip {
            get {
                return ResourceManager.GetString("HideTrip", resourceCulture);
            }
        }
        
        internal static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        internal static string Kilometer {
            get {
                return ResourceManager.GetString("Kilometer", resourceCulture);
            }
        }
        
        internal static string KilometerPerGallon {
            get {
                return ResourceManager.GetString("KilometerPerGallon", resourceCulture);
            }
        }
        
        internal static string KilometerPerHour {
            get {
                return ResourceManager.GetString("KilometerPerHour", resourceCulture);
            }
        }
        
        internal static string KilometerPerLiter {
            get {
                return ResourceManager.GetString("KilometerPerLiter", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap klipper_dock {
            get {
                object obj = ResourceManager.GetObject("klipper_dock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LED_Green {
            get {
                object obj = ResourceManager.GetObject("LED_Green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LED_Red {
            get {
                object obj = ResourceManager.GetObject("LED_Red", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LiquefiedGasTxt {
            get {
                return ResourceManager.GetString("LiquefiedGasTxt", resourceCulture);
            }
        }
        
        internal static string LiterPerDistanceKM {
            get {
                return ResourceManager.GetString("LiterPerDistanceKM", resourceCulture);
            }
        }
        
        internal static string LiterPerDistanceMiles {
            get {
                return ResourceManager.GetString("LiterPerDistanceMiles", resourceCulture);
            }
        }
        
        internal static string LiterPerHour {
            get {
                return ResourceManager.GetString("LiterPerHour", resourceCulture);
            }
        }
        
        internal static string Liters {
            get {
                return ResourceManager.GetString("Liters", resourceCulture);
            }
        }
        
        internal static string LitersPer100Kilometer {
            get {
                return ResourceManager.GetString("LitersPer100Kilometer", resourceCulture);
            }
        }
        
        internal static string LitersPer100Miles {
            get {
                return ResourceManager.GetString("LitersPer100Miles", resourceCulture);
            }
        }
        
        internal static string Miles {
            get {
                return ResourceManager.GetString("Miles", resourceCulture);
            }
        }
        
        internal static string MilesPerGallon {
            get {
                return ResourceManager.GetString("MilesPerGallon", resourceCulture);
            }
        }
        
        internal static string MilesPerHour {
            get {
                return ResourceManager.GetString("MilesPerHour", resourceCulture);
            }
        }
        
        internal static string MilesPerLiter {
            get {
                return ResourceManager.GetString("MilesPerLiter", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap MomFuel {
            get {
                object obj = ResourceManager.GetObject("MomFuel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MomFuel2 {
            get {
                object obj = ResourceManager.GetObject("MomFuel2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NaturalGas {
            get {
                object obj = ResourceManager.GetObject("NaturalGas", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string NaturalGasTxt {
            get {
                return ResourceManager.GetString("NaturalGasTxt", resourceCulture);
            }
        }
        
        internal static string NeutralGear {
            get {
                return ResourceManager.GetString("NeutralGear", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap No2ndYAxis {
            get {
                object obj = ResourceManager.GetObject("No2ndYAxis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string PercentDistanceCompare {
            get {
                return ResourceManager.GetString("PercentDistanceCompare", resourceCulture);
            }
        }
        
        internal static string PercentTimeCompare {
            get {
                return ResourceManager.GetString("PercentTimeCompare", resourceCulture);
            }
        }
        
        internal static string Retarder {
            get {
                return ResourceManager.GetString("Retarder", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Retarder1 {
            get {
                object obj = ResourceManager.GetObject("Retarder1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Retarder2 {
            get {
                object obj = ResourceManager.GetObject("Retarder2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Rolling {
            get {
                object obj = ResourceManager.GetObject("Rolling", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Rollingfase {
            get {
                return ResourceManager.GetString("Rollingfase", resourceCulture);
            }
        }
        
        internal static string Rounds {
            get {
                return ResourceManager.GetString("Rounds", resourceCulture);
            }
        }
        
        internal static string ShowTrip {
            get {
                return ResourceManager.GetString("ShowTrip", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Shutdown {
            get {
                object obj = ResourceManager.GetObject("Shutdown", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Speed2 {
            get {
                object obj = ResourceManager.GetObject("Speed2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpeedButton {
            get {
                object obj = ResourceManager.GetObject("SpeedButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StandTimeEngineOff {
            get {
                return ResourceManager.GetString("StandTimeEngineOff", resourceCulture);
            }
        }
        
        internal static string StandTimeEngineOn {
            get {
                return ResourceManager.GetString("StandTimeEngineOn", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap system {
            get {
                object obj = ResourceManager.GetObject("system", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap system_off {
            get {
                object obj = ResourceManager.GetObject("system_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ThrottlePosition {
            get {
                return ResourceManager.GetString("ThrottlePosition", resourceCulture);
            }
        }
        
        internal static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TimeButton {
            get {
                object obj = ResourceManager.GetObject("TimeButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TimeCompare {
            get {
                return ResourceManager.GetString("TimeCompare", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TimesBar {
            get {
                object obj = ResourceManager.GetObject("TimesBar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripHide {
            get {
                object obj = ResourceManager.GetObject("ToolStripHide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ToolStripShow {
            get {
                object obj = ResourceManager.GetObject("ToolStripShow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TripCorrupt {
            get {
                return ResourceManager.GetString("TripCorrupt", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap WinIN {
            get {
                object obj = ResourceManager.GetObject("WinIN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap WinOUT {
            get {
                object obj = ResourceManager.GetObject("WinOUT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string XAchse {
            get {
                return ResourceManager.GetString("XAchse", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap XAxis {
            get {
                object obj = ResourceManager.GetObject("XAxis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Y2Achse {
            get {
                return ResourceManager.GetString("Y2Achse", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Y2Axis {
            get {
                object obj = ResourceManager.GetObject("Y2Axis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Y2Distance {
            get {
                object obj = ResourceManager.GetObject("Y2Distance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Y2Gaspedal {
            get {
                object obj = ResourceManager.GetObject("Y2Gaspedal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string YAchse {
            get {
                return ResourceManager.GetString("YAchse", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap YAxis {
            get {
                object obj = ResourceManager.GetObject("YAxis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap YDistance {
            get {
                object obj = ResourceManager.GetObject("YDistance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
