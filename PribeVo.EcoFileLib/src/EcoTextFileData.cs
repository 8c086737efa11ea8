using System;
using System.IO;

namespace PribeVo.EcoFileLib
{
	/// <summary>
	/// Summary description for EcoTextFileData.
	/// </summary>
	public class EcoTextFileData : EcoFileData
	{
		public EcoTextFileData() : base()
		{
			
		}
		#region IData-Methoden
		/// <summary>
		/// Schreibt einen Eintrag im Textformat in einen TextWriter
		/// </summary>
		/// <param name="tw">Der TextWriter</param>
		/// <returns>true, wenn erfolgreich</returns>
		public bool WriteText(TextWriter tw)
		{
			try
			{
				tw.WriteLine(this.ToString());
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Liest einen Eintrag im Textformat aus einem TextReader
		/// </summary>
		/// <param name="tr">Der TextReader</param>
		/// <returns>true, wenn erfolgreich</returns>
		public bool ReadText(TextReader tr)
		{
			bool ret = true;
			System.Threading.Thread t = System.Threading.Thread.CurrentThread;
			
			System.Globalization.CultureInfo culture = t.CurrentCulture;			// save old culture
			// Conversions use en-GB so '.' is read as the decimal point whatever the thread's
			// culture is.
			t.CurrentCulture = new System.Globalization.CultureInfo("en-GB");			// switch culture for correct decimal point

			try
			{
				String s = tr.ReadLine();	// read a line of the file

				if(s == null)
				{	// if s==null no data is available
					throw new EndOfStreamException();
				}

				String[] lines = s.Split(';');

				// Text records carry no index, so every record read here starts at 0.
				Index = 0;
				// The stored timestamp is divided by 1.024 when read, e.g. 1024 becomes 1000 ms.
				Timestamp = (uint)((float)Convert.ToUInt32(lines[1]) / 1.024f); //ms
				CurrentSpeed = (float)Convert.ToDecimal(lines[2]);
				CurrentEngineRounds = (float)Convert.ToDecimal(lines[3]);
				CurrentConsumption = (float)Convert.ToDecimal(lines[4]);
				AverageConsumption = (float)Convert.ToDecimal(lines[5]);
				Consumption = (float)Convert.ToDouble(lines[6]);
				Distance = (float)Convert.ToDecimal(lines[7]);
				// Times in the text are in minutes; one minute is 60000 ms, or 600000000 ticks in
				// the gear, engine-off and brake times below.
				TripTime = new TimeSpan(0, 0, 0, 0, (int)(Convert.ToDecimal(lines[8]) * 60000));
				AverageSpeed = (float)Convert.ToDecimal(lines[9]);
				AverageEngineRounds = (float)Convert.ToDecimal(lines[10]);
				Gear = Convert.ToUInt32(lines[11]);
				SetGearTime(0, new TimeSpan((long)((double)Convert.ToDecimal(lines[12]) * 600000000.0)));
				SetGearTime(1, new TimeSpan((long)((double)Convert.ToDecimal(lines[13]) * 600000000.0)));
				SetGearTime(2, new TimeSpan((long)((double)Convert.ToDecimal(lines[14]) * 600000000.0)));
				SetGearTime(3, new TimeSpan((long)((double)Convert.ToDecimal(lines[15]) * 600000000.0)));
				SetGearTime(4, new TimeSpan((long)((double)Convert.ToDecimal(lines[16]) * 600000000.0)));
				SetGearTime(5, new TimeSpan((long)((double)Convert.ToDecimal(lines[17]) * 600000000.0)));
				SetGearTime(6, new TimeSpan((long)((double)Convert.ToDecimal(lines[18]) * 600000000.0)));
				EngineOff = new TimeSpan((long)((double)Convert.ToDecimal(lines[19]) * 600000000.0));
				GearChangings = Convert.ToUInt32(lines[20]);
				BrakeTime = new TimeSpan((long)((double)Convert.ToDecimal(lines[21]) * 600000000.0));
				// Any value other than exactly "0" counts as the brake light being on.
				Brake = (lines[22] == "0" ? false : true);
				// Column 23, the brake test, is skipped; column 24 holds the CO2 value.
				Emission = (float)Convert.ToDecimal(lines[24]);
				AccDecceleration = (float)Convert.ToDecimal(lines[25]);
				// Columns 26 and 27 are optional, so shorter lines load without the retarder
				// values.
				if (lines.Length > 26) RetarderSet = Convert.ToByte(lines[26]);
				if (lines.Length > 27) RetarderState = Convert.ToByte(lines[27]);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			finally
			{
				// The caller's culture is restored in all cases, including when a parse throws.
				t.CurrentCulture = culture;	// restore old culture
			}
			return ret;
		}
		#endregion
	}
}
