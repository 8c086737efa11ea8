using System;
using System.Text;
using System.IO;
using PribeVo.DravoTix;

namespace PribeVo.EcoFileLib
{
	/// <summary>
	/// binaeres Fahrtformat Version 3
	/// </summary>
	public class EcoFile_V3 : EcoFile
	{
		#region declarations
		/// <summary>
		/// werte, die die Datenfelder je Zeile indentifizieren
		/// </summary>
		public enum ValidFlags : uint
		{
			/// <summary>
			/// zeigt an, ob eine Zeit angegeben wurde
			/// </summary>
			ECO_VALID_TIME				= 0x00000001,
			/// <summary>
			/// zeigt an, ob eine Geschwindigkeit angegeben wurde
			/// </summary>
			ECO_VALID_SPEED				= 0x00000002,
			/// <summary>
			/// zeigt an, ob eine durchschnittliche Geschwindigkeit angegeben wurde
			/// </summary>
			ECO_VALID_AVGSPEED			= 0x00000004,
			/// <summary>
			/// zeigt an, ob eine Beschleunigung angegeben wurde
			/// </summary>
			ECO_VALID_ACC				= 0x00000008,
			/// <summary>
			/// zeigt an, ob Motordrehzahlen angegeben wurde
			/// </summary>
			ECO_VALID_RPM				= 0x00000010,
			/// <summary>
			/// zeigt an, ob durchschnittliche Motordrehzahlen angegeben wurde
			/// </summary>
			ECO_VALID_AVGRPM			= 0x00000020,
			/// <summary>
			/// zeigt an, ob ein Kraftstoffverbrauch (augenblicklich oder auf die Fahrzeit bezogen) angegeben wurde
			/// </summary>
			ECO_VALID_CURFUEL			= 0x00000040,
			/// <summary>
			/// zeigt an, ob ein durchschnittlicher Kraftstoffverbrauch angegeben wurde
			/// </summary>
			ECO_VALID_AVGFUEL			= 0x00000080,
			/// <summary>
			/// zeigt an, ob Kraftstoffverbrauch angegeben wurde
			/// </summary>
			ECO_VALID_FUEL				= 0x00000100,
			/// <summary>
			/// zeigt an, ob eine zurueckgelegte Distanz angegeben wurde
			/// </summary>
			ECO_VALID_DIST				= 0x00000200,
			/// <summary>
			/// zeigt an, ob eine Fahrzeit angegeben wurde
			/// </summary>
			ECO_VALID_DURATION			= 0x00000400,
			/// <summary>
			/// zeigt an, ob die Zeit im Leerlauf angegeben wurde
			/// </summary>
			ECO_VALID_TIME_GEAR_N		= 0x00000800,
			/// <summary>
			/// zeigt an, ob die Zeit im 1.Gang angegeben wurde
			/// </summary>
			ECO_VALID_TIME_GEAR_1		= 0x00001000,
			/// <summary>
			/// zeigt an, ob die Zeit im 2.Gang angegeben wurde
			/// </summary>
			ECO_VALID_TIME_GEAR_2		= 0x00002000,
			/// <summary>
			/// zeigt an, ob die Zeit im 3.Gang angegeben wurde
			/// </summary>
			ECO_VALID_TIME_GEAR_3		= 0x00004000,
			/// <summary>
			/// zeigt an, ob die Zeit im 4.Gang angegeben wurde
			/// </summary>
			ECO_VALID_TIME_GEAR_4		= 0x00008000,
			/// <summary>
			/// zeigt an, ob die Zeit im 5.Gang angegeben wurde
			/// </summary>
			ECO_VALID_TIME_GEAR_5		= 0x00010000,
			/// <summary>
			/// zeigt an, ob die Zeit im 6.Gang angegeben wurde
			/// </summary>
			ECO_VALID_TIME_GEAR_6		= 0x00020000,
			/// <summary>
			/// zeigt an, ob die Zeit, die der Motor ausgeschaltet wurde angegeben wurde
			/// </summary>
			ECO_VALID_ENGOFF			= 0x00040000,
			/// <summary>
			/// zeigt an, ob die Anzahl der Gangwechsel angegeben wurde
			/// </summary>
			ECO_VALID_NUMSHIFT			= 0x00080000,
			/// <summary>
			/// zeigt an, ob die Bremszeit angegeben wurde
			/// </summary>
			ECO_VALID_TIME_BRAKES		= 0x00100000,
			/// <summary>
			/// zeigt an, ob Co2-Emission angegeben wurde
			/// </summary>
			ECO_VALID_CO2				= 0x00200000,
			/// <summary>
			/// zeigt an, ob der Gang angegeben wurde
			/// </summary>
			ECO_VALID_GEAR				= 0x00400000,
			/// <summary>
			/// zeigt an, ob das Bremslicht an ist
			/// </summary>
			ECO_VALID_BRAKES			= 0x00800000,
			/// <summary>
			/// zeigt an, ob ein Sollwert des Retarders angegeben wurde
			/// </summary>
			ECO_VALID_RETARD_SOLL		= 0x01000000,
			/// <summary>
			/// zeigt an, ob der Zustand des Retarders angegeben wurde
			/// </summary>
			ECO_VALID_RETARD_IST		= 0x02000000,
			/// <summary>
			/// zeigt an, ob Throttle angegeben wurde
			/// </summary>
			ECO_VALID_THROTTLE			= 0x04000000,
			/// <summary>
			/// zeigt an, ob ein Torque-Wert angegeben wurde
			/// </summary>
			ECO_VALID_TORQUE			= 0x08000000,
			/// <summary>
			/// zeigt an, ob die Kraftstoffart angegeben wurde
			/// </summary>
			ECO_VALID_FUEL_TYPE			= 0x10000000,
			/// <summary>
			/// zeigt an, ob Werte fuer Gas angegeben wurden
			/// </summary>
			ECO_VALID_GAS				= 0x20000000,
			/// <summary>
			/// zeigt an, ob Werte fuer elektrische Energie angegeben wurden
			/// </summary>
			ECO_VALID_ELEKTRO			= 0x40000000
		}
		#endregion
		public EcoFile_V3(): base()
		{
			
		}

		#region overrides
		/// <summary>
		/// fires a progress event
		/// </summary>
		/// <param name="e">Description of the event.</param>
		protected override void OnProgressChanged(EcoFile.ProgressEventArgs e)
		{
			base.OnProgressChanged(e);
		}

		/// <summary>
		/// liest die Fahrt vom Eingabestream im binaeren Format
		/// </summary>
		/// <param name="s">Eingabestream</param>
		/// <returns>
		/// true, wenn die Fahrt erfolgreich gelesen wurde oder false,
		/// wenn ein Fehler auftrat.
		/// </returns>
		public override bool Read(Stream s)
		{
			long length = s.Length, readed = 0;

			CheckSumErrors = 0;
			// Progress is reported from 0 before anything is read, so listeners see the start even
			// if the header read fails.
			base.OnProgressChanged(new ProgressEventArgs(ProgressEventArgs.ProgressTypes.Loading, 0));

			Header = new EcoFileHeader();
			bool ret = Header.Read(s);
			int numRead = 0;

			if(ret)
			{
				readed += Header.Length;

				// Progress is the percentage of the stream length consumed so far; a zero-length
				// stream would divide by zero here.
				int progress = (int)(readed * 100 / length);
				base.OnProgressChanged(new ProgressEventArgs(ProgressEventArgs.ProgressTypes.Loading, progress));

				int notIgnored = 0;
				while(true)
				{
					EcoFileData_V3 data = new EcoFileData_V3();

					if(!data.Read(s))
					{
						break;
					}
					readed += data.Length;

					progress = (int)(readed * 100 / length);
					// Consumed bytes can exceed the stream length when the final record is only
					// partly read, so progress is capped at 100.
					if(progress > 100)
					{
						progress = 100;
					}
					base.OnProgressChanged(new ProgressEventArgs(ProgressEventArgs.ProgressTypes.Loading, progress));

					// A checksum mismatch is only counted; the record is still kept unless the
					// zero-checksum rule below drops it.
					if(!data.CheckSum())
					{
						CheckSumErrors++;
					}
					// A stored checksum of 0 can mark a record to skip; when IgnoreChecksumZero is
					// set, such records are left out entirely.
					if(data.Checksum == 0)
					{
						if(this.IgnoreChecksumZero)
						{
							continue;
						}
					}
					// Indices are given only to kept records, so they stay consecutive even when
					// zero-checksum records are skipped.
					data.SetIndex(notIgnored++);

					this.Data.Add(data);
					numRead++;
				}
			}
			// Ready is raised before the empty check, so listeners get it even when the load then
			// throws.
			base.OnProgressChanged(new ProgressEventArgs(ProgressEventArgs.ProgressTypes.Ready));
			// A trip with no kept records is treated as an error and throws, rather than returning
			// false.
			if(Data.Count == 0)
			{
				ret = false;
				throw new FileLoadException("No data in trip!");
			}
			return ret;
		}

		/// <summary>
		/// string-Repraesentation des Objekts im Textformat
		/// </summary>
		/// <returns>ein string, welcher das Objekt im Textformat repraesentiert</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			// The text-header override is chosen by virtual dispatch anyway; the cast does not
			// change which ToString runs.
			if(this.Header is EcoTextFileHeader)
			{
				sb.Append(((EcoTextFileHeader)this.Header).ToString());
			}
			else
			{
				sb.Append(this.Header.ToString());
			}
			sb.AppendLine("Format:");
			// The column numbers in the trailing comments are the field indexes that the text
			// reader uses when it splits each record line.
			sb.AppendLine("internal;" + //0
				"timestamp[ms];" + //1
				"speed[km/h];" + //2
				"RPM[1/min];" + //3
				"act.Fuel[l/100km];" + //4
				"avg.Fuel[l/100km];" + //5
				"abs.Fuel[l];" + //6
				"distance[km];" + //7
				"drivingTime[min];" + //8
				"avg.Speed[km/h];" + //9
				"avg.RPM[1/min];" + //10
				"gear;" + //11
				"drivingTimeG0[min];" + //12
				"drivingTimeG1[min];" + //13
				"drivingTimeG2[min];" + //14
				"drivingTimeG3[min];" + //15
				"drivingTimeG4[min];" + //16
				"drivingTimeG5[min];" + //17
				"drivingTimeG6[min];" + //18
				"drivingTimeOFF[min];" + //19
				"gearChangings;" + //20
				"brakingTime[min];" + //21
				"brakeLight;" + //22
				"brakeTest;" + //23
				"abs.CO2[kg];" + //24
				"acceleration[m/s2];" + //25
				"accelerator[%];" + //26
				"torque[Nm];" + //27
				"fueltype;" + //28
				"act.Alt.[kg/100km];" + //29
				"avg.Alt.[kg/100km];" + //30
				"abs.Alt.[kg];" + //31
				"act.E.[kW/km];" + //32
				"avg.E.[kW/km];" + //33
				"abs.E.[kW]");//34
			foreach(EcoFileData_V3 data in this.Data)
			{
				sb.AppendLine(data.ToString());
			}
			return sb.ToString();
		}
		#endregion
	}
}
