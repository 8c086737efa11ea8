using System;
using System.IO;
using System.Globalization;

namespace PribeVo.EcoFileLib
{
	/// <summary>
	/// Beschreibt das binaere Datenformat eines Fahrtdatensatzes
	/// </summary>
	public interface IEcoFileData
	{
		/// <summary>
		/// liefert den binaeren Fahrtdatensatzstring
		/// </summary>
		byte[] Buffer { get; }

		/// <summary>
		/// gibt den Index an
		/// </summary>
		ushort Index { get; set; }

		/// <summary>
		/// gibt die Pruefsumme des Datensatzes zurueck
		/// </summary>
		ushort Checksum { get; set; }

		/// <summary>
		/// gibt den Sollwert des Retarders an
		/// </summary>
		byte RetarderSet { get; set; }

		/// <summary>
		/// gibt den Zustand des Retarders an
		/// </summary>
		byte RetarderState { get; set; }

		/// <summary>
		/// gibt an, welche Inhalte in diesem Datensatz g&uuml;ltig sind
		/// </summary>
		uint NumericValidFlags { get; set; }

		/// <summary>
		/// liefert den Zeitstempel des Datensatzes (in ms ab Aufzeichnungsbeginn)
		/// </summary>
		uint Timestamp { get; set; }

		/// <summary>
		/// gibt die aktuelle Geschwindigkeit an
		/// </summary>
		float CurrentSpeed { get; set; }

		/// <summary>
		/// gibt die durchschnittliche Geschwindigkeit an
		/// </summary>
		float AverageSpeed { get; set; }

		/// <summary>
		/// gibt die aktuelle Beschleunigung an
		/// </summary>
		float AccDecceleration { get; set; }

		/// <summary>
		/// gibt die aktuelle Motordrehzahl an
		/// </summary>
		float CurrentEngineRounds { get; set; }

		/// <summary>
		/// gibt die durchschnittliche Motordrehzahl an
		/// </summary>
		float AverageEngineRounds { get; set; }

		/// <summary>
		/// bestimmt, ob der Verbrauch augenblicklich oder durchschnittlich gilt
		/// </summary>
		EcoFileData.ConsumptionTypes ConsumptionType { get; set; }

		/// <summary>
		/// gibt den aktuellen Verbrauch an (l/100km oder l/h)
		/// </summary>
		float CurrentConsumption { get; set; }

		/// <summary>
		/// gibt den durchschnittlichen Verbrauch an (l/100km)
		/// </summary>
		float AverageConsumption { get; set; }

		/// <summary>
		/// gibt den absoluten Verbrauch seit Beginn der Fahrt an (l)
		/// </summary>
		float Consumption { get; set; }

		/// <summary>
		/// gibt den zurueckgelegten Weg seit Beginn der Fahrt an (in Kilometern)
		/// </summary>
		float Distance { get; set; }

		/// <summary>
		/// gibt die absolute Fahrtzeit seit Beginn der Fahrt an (in Eco_time_t)
		/// </summary>
		TimeSpan TripTime { get; set; }

		/// <summary>
		/// gibt die absolute Fahrtzeit seit Beginn der Fahrt an (in Millisekunden)
		/// </summary>
		uint TripTimeInMilliseconds { get; set; }

		/// <summary>
		/// get the used time in a gear
		/// </summary>
		/// <returns>the time in all other gears were aborted</returns>
		EcoGearTime GearTime
		{
			get;
			set;
		}

		/// <summary>
		/// gets an array of EcoGearTimes containing all gears
		/// </summary>
		/// <returns>array of gear times</returns>
		EcoGearTime[] GearTimes
		{
			get;
			set;
		}

		/// <summary>
		/// gibt die Zeit an, in der im angegebenen Gang gefahren wurde
		/// </summary>
		/// <param name="Gear">Gang, fuer den die Zeit ermittelt werden soll</param>
		/// <param name="time">Zeit in Eco_time_t</param>
		void SetGearTime(UInt32 Gear, TimeSpan time);

		/// <summary>
		/// gibt die Zeit an, in der im angegebenen Gang gefahren wurde
		/// </summary>
		/// <param name="Gear">Gang, fuer den die Zeit ermittelt werden soll</param>
		/// <param name="ms">Zeit in Millisekunden</param>
		void SetGearTime(UInt32 Gear, UInt32 ms);

		/// <summary>
		/// gibt die Zeit IN MILLISEKUNDEN an, in der auf N oder ohne Drehzahl gefahren wurde
		/// </summary>
		TimeSpan EngineOff { get; set; }

		/// <summary>
		/// gibt die Anzahl der Gangwechsel an
		/// </summary>
		uint GearChangings { get; set; }

		/// <summary>
		/// gibt die Zeit IN MILLISEKUNDEN an, in der das Bremspedal betaetigt wird
		/// </summary>
		TimeSpan BrakeTime { get; set; }

		/// <summary>
		/// gibt den Co2-Ausstoss an
		/// </summary>
		float Emission { get; set; }

		/// <summary>
		/// gibt den aktuellen Gang an
		/// </summary>
		UInt32 Gear { get; set; }

		/// <summary>
		/// gibt an, ob die Bremsleuchte brennt
		/// </summary>
		bool Brake { get; set; }

		/// <summary>
		/// Clont den Datensatz
		/// </summary>
		/// <returns>den Klon</returns>
		IEcoFileData Clone();

		/// <summary>
		/// schreibt den Datensatz im Textformat in den StreamWriter
		/// </summary>
		/// <param name="stream">der StreamWriter</param>
		/// <returns>true, wenn erfolgreich</returns>
		bool WriteText(StreamWriter stream);

		/// <summary>
		/// schreibt den Datensatz im Binaerformat in den Stream
		/// </summary>
		/// <param name="stream">Ausgabestream</param>
		/// <returns>true, wenn erfolgreich</returns>
		bool Write(Stream stream);

		/// <summary>
		/// liest den Datensatz im Binaerformat aus dem Stream
		/// </summary>
		/// <param name="stream">Eingabestream</param>
		/// <returns>true, wenn erfolgreich</returns>
		bool Read(Stream stream);

		/// <summary>
		/// converts the data contents into a csv-string (using actual local-specific decimal-point)
		/// </summary>
		/// <param name="seperator">seperator to use</param>
		/// <param name="include">char to use for leading and trailing</param>
		/// <returns>the data as csv-string</returns>
		String ToCSVString(char seperator, char include);

		/// <summary>
		/// converts the data contents into a csv-string (using the given culture info)
		/// </summary>
		/// <param name="seperator">seperator to use</param>
		/// <param name="include">char to use for leading and trailing</param>
		/// <param name="ci">the culture info to use for conversion</param>
		/// <returns>the data as csv-string</returns>
		String ToCSVString(char seperator, char include, CultureInfo ci);
	}
}
