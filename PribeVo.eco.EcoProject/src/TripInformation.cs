/*
 * Links one recorded trip to its trainee, trainer and vehicle inside a project, and stores that
 * link either as a "Trip" section file or as a key/value block in a shared stream. Load(string)
 * reads the section, opens the trip data file it names and looks up people and vehicle through the
 * Project, so Project must be set first. Save and SaveAs write the trip data first and the section
 * after it. Save(Stream) and Load(TextReader) exchange a block that ends with "-----". Two static
 * exporters write delimited text: one row per sample of each trip, or one summary row per trip.
 * Key is an MD5-based string from the file name and merge flag, computed on first read and cached.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;

using PribeVo.DravoTix;
using PribeVo.TaldaNo;
using PribeVo.EcoFileLib;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoVehicle;

namespace PribeVo.eco.EcoProject
{
	public partial class TripInformation : IEcoObject
	{
		/// <summary>
		/// Path of the section file last loaded or saved. Key hashes it together with the merge
		/// flag.
		/// </summary>
		private string m_Filename = "";
		/// <summary>
		/// Cached key. While it is empty, the Key getter rebuilds it on the next read. Load and
		/// Clone can overwrite it.
		/// </summary>
		private string m_Key = "";
		/// <summary>
		/// Load sets this to true when the user answers Cancel to the checksum warning, so later
		/// loads through this instance skip that dialog.
		/// </summary>
		private bool m_bIgnoreCheckSumError = false;

		/// <summary>
		/// Gets or sets the IgnoreCheckSumError. 
		/// </summary>
		public bool IgnoreCheckSumError
		{
			get { return m_bIgnoreCheckSumError; }
			set { m_bIgnoreCheckSumError = value; }
		}

		/// <summary>
		/// -1 until a value is loaded or assigned. Both section writers store it, and
		/// CompareToIndex sorts by it.
		/// </summary>
		private int m_Index = -1;
		public int Index
		{
			get { return m_Index; }
			set { m_Index = value; }
		}

		private PribeVo.eco.EcoProject.Project m_Project;
		public PribeVo.eco.EcoProject.Project Project
		{
			get { return m_Project; }
			set { m_Project = value; }
		}

		private PribeVo.eco.EcoTrip.Trip m_Trip;
		public PribeVo.eco.EcoTrip.Trip Trip
		{
			get { return m_Trip; }
			set { m_Trip = value; }
		}

		private PribeVo.eco.EcoDataLib.Trainee m_Trainee;
		public PribeVo.eco.EcoDataLib.Trainee Trainee
		{
			get { return m_Trainee; }
			set { m_Trainee = value; }
		}

		private PribeVo.eco.EcoDataLib.Trainer m_Trainer;
		public PribeVo.eco.EcoDataLib.Trainer Trainer
		{
			get { return m_Trainer; }
			set { m_Trainer = value; }
		}

		private PribeVo.eco.EcoVehicle.Vehicle m_Vehicle;
		public PribeVo.eco.EcoVehicle.Vehicle Vehicle
		{
			get { return m_Vehicle; }
			set { m_Vehicle = value; }
		}

		/// <summary>
		/// Part of the Key hash. When a load reads it as true and a trip is already present, that
		/// trip is also marked merged and rekeyed.
		/// </summary>
		private bool m_IsMerged = false;
		public bool IsMerged
		{
			get { return m_IsMerged; }
			set { m_IsMerged = value; }
		}
	    /// <summary>
	    /// Test if Trip is using Rowdata with a alternate Fueltype.
	    /// </summary>
	    /// <returns>true if both fueltype values are set</returns>
	    public bool IsAlternateFuelType
	    {
	        get 
	        {
	            // Needs a V3 trip file and a vehicle whose FuelType has both the Diesel and the
	            // Electric flag; one flag alone gives false. Trip must be non-null, which the
	            // exporter ensures by reading this only inside its Trip check.
	            if (this.Trip.EcoFileBase is EcoFile_V3 && this.Vehicle != null &&
                    ((Vehicle.FuelType & (CarTypes.FuelTypes.Diesel | CarTypes.FuelTypes.Electric)) == (CarTypes.FuelTypes.Diesel | CarTypes.FuelTypes.Electric)))
	                return true;
	            else return false;
	        }
	    }

		/// <summary>
		/// Builds "&lt;NameLastFirst&gt;_&lt;yyyyMMdd_hhmm&gt;.dat". Without a trainee the name
		/// starts with the underscore. Trip must be set, because its header supplies the time part.
		/// </summary>
		public string GetTextFilename()
		{
			string filename = "";

			if (Trainee != null)
				filename = Trainee.NameLastFirst;

			// The time comes from the trip header's TripBegin, so two trips by the same trainee in
			// the same minute give the same name.
			filename = filename + "_" + this.Trip.Header.TripBegin.ToString("yyyyMMdd_hhmm");
			filename += ".dat";

			return filename;
		}

		/// <summary>
		/// Writes every sample of every trip as delimited text, one header row and then one row per
		/// sample. The unit settings of the first entry's Project apply to all trips. Entries
		/// without a Trip are skipped. Returns false only when the user aborts deleting an existing
		/// file or cancels opening one; files already written for earlier trips stay on disk.
		/// </summary>
		public static bool ExportTripComplete(string Filename, TripInformation[] TripInfos, string fSeparator)
		{
			FileStream fStream = null;
			// A space or tab separator also trims to empty, so it is replaced by a comma as well.
			if (fSeparator.Trim().Length == 0) 
			{
				fSeparator = ",";
			}
			// An empty array creates no file and still counts as success.
			if (TripInfos.Length == 0) 
			{
				return true;
			}
			Project Project = TripInfos[0].Project;
			AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();

			string sBUnit;
			string sSUnit;
			string sRUnit;

			if (Project.OutputMiles) 
			{
				sSUnit = "mph";
				sBUnit = "mil";
			} 
			else 
			{
				sSUnit = "km/h";
				sBUnit = "km";
			}

			sRUnit = "1/min";

			// These defaults stay in effect when OutputAverageConsume matches none of the cases in
			// the switch below.
			string sCUnit = "l/100km";
			string sACUnit = mdSecoBase.WeightUnit + "/100km";
			string sPUnit = "kW/100km";

			string sVUnit;

			if (Project.OutputGallons) 
			{
				sVUnit = "gal";
			} 
			else 
			{
				sVUnit = "l";
			}

			string sEUnit;

			if (Project.OutputAbsoluteEmission) 
			{
				sEUnit = "kg";
			} 
			else 
			{
				// The relative emission unit follows the distance unit, giving "g/mil" or "g/km".
				sEUnit = "g/" + (Project.OutputMiles ? "mil" : "km");
			}

			// Sets the consumption unit for the liquid fuel and for the weight-based alternate
			// fuel together. For example, OutputMiles and OutputGallons with DistancePerVolume
			// give "mil/gal".
			switch (Project.OutputAverageConsume) 
			{
				case AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume:
					sCUnit = (Project.OutputMiles ? "mil" : "km") + "/" + (Project.OutputGallons ? "gal" : "l"); 
					sACUnit = (Project.OutputMiles ? "mil" : "km") + "/" + mdSecoBase.WeightUnit;
					break;

				case AlbeVioBase.OutputAverageConsumeTypes.Standard:
					sCUnit = (Project.OutputGallons ? "gal" : "l") + "/100" + (Project.OutputMiles ? "mil" : "km");
					sACUnit = mdSecoBase.WeightUnit + "/100" + (Project.OutputMiles ? "mil" : "km");
					break;

				case AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour:
					sCUnit = (Project.OutputGallons ? "gal" : "l") + "/h";
					sACUnit = mdSecoBase.WeightUnit + "/h";
					break;
			}


			// Points the resource lookup at the current UI culture, so the error caption used
			// below is localized.
			EcoProject.Ressources.EcoProject.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

			bool bResult;

			foreach (TripInformation TripInfo in TripInfos) 
			{
				if (TripInfo.Trip != null) 
				{
					string sFilename = Filename;

					// With several trips, each gets its own file named after its start time, e.g.
					// "trip.csv" becomes "trip_<yyyy-MM-dd_HH_mm>.csv" in the same folder. The
					// name is then passed through Director.GetSaveFilename.
					if (TripInfos.Length>1) 
					{
						sFilename = Path.GetDirectoryName(Filename) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(Filename) 
							+ "_" + TripInfo.Trip.Header.TripBegin.ToString("yyyy-MM-dd_HH_mm") + Path.GetExtension(Filename);
						sFilename = Director.GetSaveFilename(sFilename);
					}
					
					// Removes an old file before writing. Retry tries the delete again. Ignore
					// leaves the loop and keeps the file. Abort breaks out with bResult still
					// true, which makes the method return false.
					if (File.Exists(sFilename)) 
					{
						bResult= true;
						do 
						{
							try 
							{
								File.Delete(sFilename);
								bResult= false;
							} 
							catch( Exception err) 
							{
								DialogResult fResult=MessageBox.Show(err.Message, EcoProject.Ressources.EcoProject.ErrorCaption, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);

								if( fResult==DialogResult.Abort) 
								{
									break;
								} 
								else if(fResult==DialogResult.Ignore) 
								{
									bResult = false;
								}
							}
						} 
						while( bResult==true);
						if( bResult==true) 
						{
							return false;
						}
					}
				
					// Retries opening until it succeeds. Cancel ends the whole export with false.
					// OpenOrCreate does not truncate, which is why the old file is deleted first.
					DialogResult dlgResult = DialogResult.None;

					while( dlgResult!=DialogResult.Cancel) 
					{

						try 
						{
							fStream = new FileStream(sFilename, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
							break;
						} 
						catch( Exception err) 
						{
							dlgResult=MessageBox.Show(Project.GetForm(), err.Message, "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Error);
							if (dlgResult == DialogResult.Cancel) return false;
						}
					}
				
					// Closing this writer at the end also closes fStream.
					TextWriter Writer = new StreamWriter(fStream, Encoding.UTF8);

					StringBuilder sbData = new StringBuilder();

					// Called on the trip before its gear time lists are read below; the return
					// value is not used.
					TripInfo.Trip.GetGearTime(0);
			
					//---------------header-desription-------------------------
					sbData.Append(@"""timestamp [ms]""" + fSeparator);
					sbData.Append(@"""speed [" + sSUnit + @"]""" + fSeparator);
					sbData.Append(@"""rpm [" + sRUnit + @"]""" + fSeparator);
					sbData.Append(@"""curr. consume [" + sCUnit + @"]""" + fSeparator);
					sbData.Append(@"""avg. consume [" + sCUnit + @"]""" + fSeparator);
					sbData.Append(@"""abs. consume [" + sVUnit + @"]""" + fSeparator);
					sbData.Append(@"""distance [" + sBUnit + @"]""" + fSeparator);
					sbData.Append(@"""abs. time [sec.]""" + fSeparator);
					sbData.Append(@"""avg. speed[" + sSUnit + @"]""" + fSeparator);
					sbData.Append(@"""avg. rpm [" + sRUnit + @"]""" + fSeparator);
					sbData.Append(@"""gear""" + fSeparator);

					//---geartime-generics----
					int i = 0;
					// One column per gear time entry of the first sample. Rows write each sample's
					// own list, so the columns line up only while every sample has the same number
					// of entries.
					foreach (EcoGearTime GearTime in TripInfo.Trip.Data[0].GearTimes)
					{
						sbData.Append(@"""geartime#" + i++  + @" [min.]""" + fSeparator);
					}

					//------------
					sbData.Append(@"""gear shift""" + fSeparator);
					sbData.Append(@"""still [sec]""" + fSeparator);
					sbData.Append(@"""brake [sec]""" + fSeparator);
					sbData.Append(@"""abs. CO2 [" + sEUnit + @"]""" + fSeparator);
					// The last base column has no trailing separator; the alternate block adds its
					// own separator first.
					sbData.Append(@"""acc/dec [m/s²]""");

                    // add generic values for Rowdate with alternate Fueltype
                    if (TripInfo.IsAlternateFuelType)
                    {
                        sbData.Append(fSeparator);
                        sbData.Append(@"""accel.[%]""" + fSeparator);
                        sbData.Append(@"""torque[Nm]""" + fSeparator);
                        sbData.Append(@"""fuel""" + fSeparator);
                        sbData.Append(@"""curr. alt.consume [" + sACUnit + @"]""" + fSeparator);
                        sbData.Append(@"""avg. alt.consume [" + sACUnit + @"]""" + fSeparator);
                        sbData.Append(@"""abs. alt.consume [" + mdSecoBase.WeightUnit + @"]""" + fSeparator);
                        sbData.Append(@"""curr. e.consume [" + sPUnit + @"]""" + fSeparator);
                        sbData.Append(@"""avg. e.consume [" + sPUnit + @"]""" + fSeparator);
                        sbData.Append(@"""abs. e.consume [" + @"kW" + @"]""" + fSeparator);
                    }

					// Rows end with "\n" whatever the platform.
					sbData.Append("\n");

			
					//---------------Trip-Data--------------------------------
					int j = 0;
					// Each row's timestamp is given relative to this value.
					long startTS = TripInfo.Trip.GetTimestampMS(0);

					foreach (IEcoFileData Data in TripInfo.Trip.Data) 
					{
						// The raw timestamp is scaled by 1.024 in float, cut to a whole number and
						// then offset. For example, Timestamp 1000 with startTS 1024 gives 0.
						long timestampMs = (long)((float)Data.Timestamp * 1.024f) - startTS;
						sbData.Append(timestampMs).Append(fSeparator);

						// The converters receive the negated project flags, as the summary
						// exporter's Trip calls do, so the values match the units in the header.
						sbData.Append(Trip.ConvertDistance(!Project.OutputMiles, Data.CurrentSpeed)).Append(fSeparator);
						sbData.Append(Data.CurrentEngineRounds).Append(fSeparator);

						sbData.Append(Trip.ConvertVolume(!Project.OutputGallons, Data.CurrentConsumption)).Append(fSeparator);
						sbData.Append(Trip.ConvertAverageConsume(!Project.OutputMiles, !Project.OutputGallons, Project.OutputAverageConsume, Data.Distance, Data.CurrentConsumption)).Append(fSeparator);

						sbData.Append(Trip.ConvertVolume(!Project.OutputGallons, Data.Consumption)).Append(fSeparator);
						sbData.Append(Trip.ConvertDistance(!Project.OutputMiles, Data.Distance)).Append(fSeparator);

						// Elapsed trip time goes from milliseconds to seconds, e.g. 2500 becomes
						// 2.5.
						sbData.Append(((float)Data.TripTimeInMilliseconds / 1000)).Append(fSeparator);

						sbData.Append(Trip.ConvertDistance(!Project.OutputMiles, Data.AverageSpeed)).Append(fSeparator);
						sbData.Append(Data.AverageEngineRounds).Append(fSeparator);

						sbData.Append(Data.Gear).Append(fSeparator);

						//----geartimes---

						foreach( EcoGearTime GearTime in TripInfo.Trip.Data[j++].GearTimes) 
						{
							// j grows once per sample, so Data[j] above is the current Data
							// element. Each gear time is written in minutes, e.g. 90 seconds
							// becomes 1.5.
							sbData.Append(TripInfo.FormatTimespan(GearTime.TimeSpan,"minutes")).Append(fSeparator);
						}

						//-----------------	

						sbData.Append(Data.GearChangings).Append(fSeparator);

						// The "still" column is filled from EngineOff, in seconds.
						sbData.Append(((float)Data.EngineOff.TotalMilliseconds / 1000)).Append(fSeparator);
						sbData.Append(((float)Data.BrakeTime.TotalMilliseconds / 1000)).Append(fSeparator);
	
						// With absolute output the emission is written as stored. Otherwise it
						// becomes Emission / 1000 * Distance, e.g. 120 and 5 give 0.6.
						sbData.Append(Project.OutputAbsoluteEmission ? Data.Emission : ((Data.Emission / 1000) * Data.Distance)).Append(fSeparator);

						sbData.Append(Data.AccDecceleration);

                        // The alternate fuel columns are written only when the header has them,
                        // that is when IsAlternateFuelType holds and the sample is of the V3 type.
                        if (TripInfo.IsAlternateFuelType && Data is EcoFileData_V3)
                        {
                            sbData.Append(fSeparator);
                            sbData.Append(((EcoFileData_V3)Data).Accelerator).Append(fSeparator); // is in %
                            sbData.Append(((EcoFileData_V3)Data).Torque).Append(fSeparator); // is in Nm
                            sbData.Append(((EcoFileData_V3)Data).FuelType).Append(fSeparator);
                            sbData.Append(((EcoFileData_V3)Data).CurrentGasConsumption).Append(fSeparator);
                            // Both alternate averages pass true in the volume flag position, so
                            // gas and electric values ignore OutputGallons. The absolute values
                            // after them are written unconverted.
                            sbData.Append(Trip.ConvertAverageConsume(!Project.OutputMiles, true /* true if talk about Weight */, 
                                Project.OutputAverageConsume, Data.Distance, ((EcoFileData_V3)Data).CurrentGasConsumption)).Append(fSeparator);
                            sbData.Append(((EcoFileData_V3)Data).ConsumptionGas).Append(fSeparator);
                            sbData.Append(((EcoFileData_V3)Data).CurrentElectroConsumption).Append(fSeparator);
                            sbData.Append(Trip.ConvertAverageConsume(!Project.OutputMiles, true, 
                                Project.OutputAverageConsume, Data.Distance, ((EcoFileData_V3)Data).CurrentElectroConsumption)).Append(fSeparator);
                            sbData.Append(((EcoFileData_V3)Data).ConsumptionElectro).Append(fSeparator); // is total Electro consumption
                        }

						sbData.Append("\n");
					}

					// The whole file is built in memory and written in one call.
					Writer.Write(sbData.ToString());
                    Writer.Close();
                }
			}
			// Also returned when some entries were skipped for lacking a Trip.
			return true;
		}

		/// <summary>
		/// Splits the total milliseconds into days, hours, minutes, seconds and a remainder, then
		/// adds them up again in the requested unit. The unit name is not case-sensitive, and an
		/// unknown name returns 0. For example, 1 h 30 min 30 s in "minutes" gives 60 + 30 + 0.5 =
		/// 90.5.
		/// </summary>
		public double FormatTimespan(TimeSpan value, string Interval)
		{
			double result = 0;
			double mTotalMilliseconds = value.TotalMilliseconds;

			// The unsigned literals are converted to double here, so each step is a floating-point
			// division followed by truncation to int.
			int mDays = (int)(mTotalMilliseconds / 86400000u);
			mTotalMilliseconds -= mDays * 86400000;

			int mHours = (int)(mTotalMilliseconds / 3600000u);
			mTotalMilliseconds -= mHours * 3600000;

			int mMinutes = (int)(mTotalMilliseconds / 60000u);
			mTotalMilliseconds -= mMinutes * 60000;

			int mSeconds = (int)(mTotalMilliseconds / 1000u);
			mTotalMilliseconds -= mSeconds * 1000;

			switch (Interval.ToLower()) 
			{
				case "days":
					result =  (mDays
						+ (mHours * (1.0/24.0))
						+ (mMinutes * (1.0/(24*60.0)))
						+ (mSeconds * (1.0/(24*60*60.0)))
						+ (mTotalMilliseconds * (1.0/(24*60*60*1000.0))));
					break;
				case "hours":
					result =  ((mDays*24.0) 
						+ mHours
						+ (mMinutes * (1.0/60.0))
						+ (mSeconds * (1.0/(60*60.0)))
						+ (mTotalMilliseconds * (1.0/(60*60*1000.0))));
					break;
				case "minutes":
					result =  ((mDays*24.0*60.0) 
						+ (mHours*60.0)
						+ mMinutes
						+ (mSeconds * (1.0/60.0))
						+ (mTotalMilliseconds * (1.0/(60*1000.0))));
					break;
				case "seconds":
					result =  ((mDays*24.0*60.0*60.0) 
						+ (mHours*3600.0)
						+ (mMinutes*60.0)
						+ mSeconds
						+ (mTotalMilliseconds * (1.0/(1000.0))));
					break;
				case "milliseconds":
					result =  ((mDays*24.0*60.0*60.0*1000.0) 
						+ (mHours*3600000.0)
						+ (mMinutes*60.0*1000.0)
						+ (mSeconds * 1000.0)
						+ mTotalMilliseconds);
					break;
			}
			
			return result;
		}

		/// <summary>
		/// Writes one summary row per trip, under a single header row, into one file. Column labels
		/// come from GetRegistryValue in the "Certificate" section, with resource texts as the
		/// fallback. Returns false only when the file cannot be opened. The first entry's Project
		/// again sets all units.
		/// </summary>
		public static bool ExportTripInformationArray(string Filename, TripInformation[] TripInfos, string fSeparator)
		{
			FileStream fStream = null;
			if (fSeparator.Trim().Length == 0) 
			{
				fSeparator = ",";
			}

			if (TripInfos.Length == 0) 
			{
				return true;
			}

			Project Project = TripInfos[0].Project;

			try
			{
				// FileMode.Truncate needs an existing file, so a new file is made with Create
				// instead.
				if (File.Exists(Filename))
				{
					fStream = new FileStream(Filename, FileMode.Truncate, FileAccess.Write);

				}
				else
				{
					fStream = new FileStream(Filename, FileMode.Create, FileAccess.Write);
				}

			}
			catch (Exception err)
			{
				MessageBox.Show(err.Message, EcoProject.Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			TextWriter Writer = new StreamWriter(fStream, Encoding.UTF8);

			StringBuilder fText = new StringBuilder();

			AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();

			string distUnit;
			string speedUnit;
			string engineUnit;
			string consUnit;
			string avgConsumeUnit;
			string emissionUnit;

			if (Project.OutputMiles) 
			{
				speedUnit = "mph";
				distUnit = "mil";
			} 
			else 
			{
				speedUnit = "km/h";
				distUnit = "km";
			}

			engineUnit = "1/min";

			switch (Project.OutputAverageConsume) 
			{
				case AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume:
					avgConsumeUnit = (Project.OutputMiles ? "mil" : "km") + "/" + (Project.OutputGallons ? "gal" : "l"); 
					break;

				case AlbeVioBase.OutputAverageConsumeTypes.Standard:
					avgConsumeUnit = (Project.OutputGallons ? "gal" : "l") + "/100" + (Project.OutputMiles ? "mil" : "km");
					break;

				case AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour:
					avgConsumeUnit = (Project.OutputGallons ? "gal" : "l") + "/h";
					break;
				// The same fallback unit that the sample exporter starts with.
				default:
					avgConsumeUnit = "l/100km";
					break;
			}

			if (Project.OutputGallons) 
			{
				consUnit = "gal";
			} 
			else 
			{
				consUnit = "l";
			}

			if (Project.OutputAbsoluteEmission) 
			{
				emissionUnit = "kg";
			} 
			else 
			{
				emissionUnit = "g/" + (Project.OutputMiles ? "mil" : "km");
			}

			EcoProject.Ressources.EcoProject.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

			fText.Append(@"""" + EcoProject.Ressources.EcoProject.Trips + @"""" + fSeparator);
			fText.Append(@"""" + EcoProject.Ressources.EcoProject.Driver + @"""" + fSeparator);
			fText.Append(@"""" + EcoProject.Ressources.EcoProject.Trainer + @"""" + fSeparator);
			fText.Append(@"""" + EcoProject.Ressources.EcoProject.Vehicle + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "StartLabel", EcoProject.Ressources.EcoProject.StartText) + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "DurationLabel", EcoProject.Ressources.EcoProject.DurationText) + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "DistanceLabel", EcoProject.Ressources.EcoProject.DistanceText) + @" " + distUnit + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "AverageEngineLabel", EcoProject.Ressources.EcoProject.AvgEngineText) + @" " + engineUnit + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "AverageSpeedLabel", EcoProject.Ressources.EcoProject.AvgSpeedText) + @" " + speedUnit + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "AverageConsumeLabel", EcoProject.Ressources.EcoProject.AvgConsumeText) + @" " + avgConsumeUnit + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "AbsoluteConsumeLabel", EcoProject.Ressources.EcoProject.AbsConsumeText) + @" " + consUnit + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "EmissionLabel", EcoProject.Ressources.EcoProject.CO2Text) + @" " + emissionUnit + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "BrakeCountLabel", EcoProject.Ressources.EcoProject.BrakeCountText) + @"""" + fSeparator);	
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "BrakeTimeLabel", EcoProject.Ressources.EcoProject.BrakeTimeText) + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "GearChangeLabel", EcoProject.Ressources.EcoProject.GearShiftsText) + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "StillCountLabel", EcoProject.Ressources.EcoProject.StandCountText) + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "StillTimeLabel", EcoProject.Ressources.EcoProject.StandTimeText) + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "StillCountEngineOffLabel", EcoProject.Ressources.EcoProject.StandEngineOffText) + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "StillTimeEngineOffLabel", EcoProject.Ressources.EcoProject.StandEngineOffTimeText) + @"""" + fSeparator);
			fText.Append(@"""" + (string)mdSecoBase.GetRegistryValue("Certificate", "StillTimeEngineOffLabel", EcoProject.Ressources.EcoProject.RetarderText) + @"""" + fSeparator);

			// Drops the trailing separator. Only one character is removed, which is the whole
			// separator when it is one character long.
			fText.Remove(fText.Length - 1, 1);
			fText.Append("\n");

			// Each row has the date, driver, trainer, vehicle and start time, followed by fifteen
			// measured values from the trip.
			for (int i = 0; i < TripInfos.Length; i++)
			{
				TripInformation TripInfo = (TripInformation)TripInfos[i];

				// A trip without a Trip object gets an empty date here.
				fText.Append(@"""" + (TripInfo.Trip != null ? TripInfo.Trip.Header.TripBegin.ToShortDateString() : "") + @"""" + fSeparator);

				if (TripInfo.Trainee != null) 
				{
					fText.Append(@"""" + TripInfo.Trainee.ToString() + @"""" + fSeparator);
				} 
				else 
				{
					// A missing person or vehicle still takes up its column, as an empty quoted
					// field.
					fText.Append(@""""""  + fSeparator);
				}

				if (TripInfo.Trainer != null) 
				{
					fText.Append(@"""" + TripInfo.Trainer.ToString() + @"""" + fSeparator);
				} 
				else 
				{
					fText.Append(@""""""  + fSeparator);
				}

				if (TripInfo.Vehicle != null) 
				{
					// The vehicle is shown as manufacturer and model joined by a space.
					fText.Append(@"""" + TripInfo.Vehicle.Manufacturer + " " + TripInfo.Vehicle.Model + @"""" + fSeparator);
				} 
				else 
				{
					fText.Append(@""""""  + fSeparator);
				}

				fText.Append(@"""" + (TripInfo.Trip != null ? TripInfo.Trip.Header.TripBegin.ToShortTimeString() : "") + @"""" + fSeparator);

				if (TripInfo.Trip != null) 
				{
					// Duration uses the "HH:mm:ss" pattern of Formatting.FormatTimeSpan.
					fText.Append(@"""" + Formatting.FormatTimeSpan(TripInfo.Trip.GetDuration(), "HH:mm:ss") + @"""" + fSeparator);
					// Distance, speed, consumption and CO2 get the negated output flags, matching
					// the unit text placed in the header.
					fText.Append(@"""" + TripInfo.Trip.GetDistance(!Project.OutputMiles).ToString() + @"""" + fSeparator);
					fText.Append(@"""" + TripInfo.Trip.GetAverageEngineRounds().ToString() + @"""" + fSeparator);
					fText.Append(@"""" + TripInfo.Trip.GetAverageSpeed(!Project.OutputMiles).ToString() + @"""" + fSeparator);
					fText.Append(@"""" + TripInfo.Trip.GetAverageConsume(!Project.OutputMiles, !Project.OutputGallons, Project.OutputAverageConsume).ToString() + @"""" + fSeparator);
					fText.Append(@"""" + TripInfo.Trip.GetAbsoluteConsume(!Project.OutputGallons).ToString() + @"""" + fSeparator);
                    fText.Append(@"""" + TripInfo.Trip.GetCO2Emission(Project.OutputAbsoluteEmission, !Project.OutputMiles, Project.OutputAverageConsume).ToString() + @"""" + fSeparator);
					fText.Append(@"""" + TripInfo.Trip.GetBrakeCount().ToString() + @"""" + fSeparator);
					fText.Append(@"""" + TripInfo.Trip.GetBrakeTime().TotalSeconds.ToString() + @"""" + fSeparator);
					fText.Append(@"""" + TripInfo.Trip.GetGearShifts().ToString() + @"""" + fSeparator);
					// GetStands(false) and GetStands(true) fill the plain still columns and the
					// engine-off still columns, in the header's order.
					fText.Append(@"""" + TripInfo.Trip.GetStands(false).ToString()+ @"""" + fSeparator);
                    fText.Append(@"""" + TripInfo.Trip.GetStandsTime(false).TotalSeconds.ToString() + @"""" + fSeparator);
                    fText.Append(@"""" + TripInfo.Trip.GetStands(true).ToString() + @"""" + fSeparator);
                    fText.Append(@"""" + TripInfo.Trip.GetStandsTime(true).TotalSeconds.ToString() + @"""" + fSeparator);
					fText.Append(@"""" + Formatting.FormatTimeSpan(TripInfo.Trip.GetRetarderTime(), "HH:mm:ss") + @"""" + fSeparator);
				} 
				else 
				{
					char[] sep = fSeparator.ToCharArray();
					// Without a trip, the measured fields are replaced by the separator's first
					// character repeated 20 times.
					fText.Append(new String(sep[0], 20));
				}

				// Drops the row's last character before the line break, as for the header.
				fText.Remove(fText.Length - 1, 1);
				fText.Append("\n");
			}

			Writer.Write(fText.ToString());
			Writer.Close();
			return true;
		}

		/// <summary>
		/// Forwards to the three-argument overload with false as its first argument.
		/// </summary>
		public double[] GetAverageConsumption(bool OutputGallons, bool OutputMiles)
		{
			return GetAverageConsumption(false, OutputGallons, OutputMiles);
		}

		private bool m_IsDeleted = false;
		public bool IsDeleted
		{
			get { return m_IsDeleted; }
			set { m_IsDeleted=value; }
		}

		private bool m_IsChanged = false;
		public bool IsChanged
		{
			get { return m_IsChanged; }
			set { m_IsChanged=value; }
		}

		public string Filename
		{
			get { return m_Filename;}
			set { m_Filename = value; }
		}

		/// <summary>
		/// Hashes Filename plus "True" or "False" on first read and caches the result. Later
		/// changes to Filename or IsMerged do not change a cached key. The result is four groups of
		/// hex digits joined by hyphens.
		/// </summary>
		public string Key
		{
			get 
			{
				if(m_Key=="") 
				{
					string s = m_Filename + m_IsMerged.ToString();
					// Each char is cast to byte, which keeps only its low 8 bits.
					byte[] decode = new byte[s.Length];

					for (int i=0;i<s.Length;i++) 
					{
						decode[i]=(byte)s[i];
					}

					MD5 md5 = MD5.Create();
					decode = md5.ComputeHash(decode);

					StringBuilder fSb = new StringBuilder("");
					for (int i=0;i<decode.Length;i++) 
					{
						// A hyphen goes before bytes 4, 8 and 12, which makes four groups of four
						// bytes.
						if(i>0 && i % 4==0) 
						{
							fSb.Append("-");
						}
						// "X" has no width, so bytes below 0x10 give one digit. For example, 0x0A
						// followed by 0xFF gives "AFF".
						fSb.Append(decode[i].ToString("X"));
					}
					m_Key = fSb.ToString();
				}
				return m_Key;
			}
			// Clone sets this to "" so the copy builds its own key.
			protected set { m_Key = value; }
		}

		/// <summary>
		/// Reads the "Trip" section of a section file, loads the trip data file it names, and
		/// resolves trainee, trainer and vehicle by file name through the Project. Returns false
		/// when the trip could not be read or no data file was found.
		/// </summary>
		public bool Load(String Filepath)
		{
			if(m_Project==null) 
			{
				throw new ArgumentNullException("Project must be set to load TripInformation-File!");
			}
			
			AlbeVioBase mdSecoBase = AlbeVioBase.GetInstance();
			string[] lines = Profiler.GetSection("Trip", Filepath);
			uint FirmwareVersion = 0;
			uint DeviceSerial = 0;

			foreach (string fLine in lines)
			{
				// The split stops at the first '=', so values may contain '='.
				string[] TokenValuePair = fLine.Split(new char[]{'='},2);
				if (TokenValuePair[0].Trim().Length>0) 
				{
					// Quotes are stripped only from values that both start and end with one. All
					// quotes in such a value are removed.
					if (TokenValuePair[1].StartsWith("\"") && TokenValuePair[1].EndsWith("\"")) 
					{
						TokenValuePair[1] = TokenValuePair[1].Replace("\"", "");
					}

					switch(TokenValuePair[0]) 
					{
						case "Key":
							m_Key = TokenValuePair[1];
							break;

						case "Filename":
							// The data file is looked up next to the section file; any folder
							// stored in the value is dropped.
							string sfilename = Path.GetDirectoryName(Filepath) + "\\" + Path.GetFileName(TokenValuePair[1]);
							// A missing data file leaves m_Trip null, and the method returns false
							// at the end.
							if (File.Exists(sfilename)) 
							{
								// A plain Trip is made first and replaced by a versioned one when
								// the file header reports version 3 or higher.
								m_Trip = new Trip();
								EcoFileHeader header = EcoFileHelper.GetHeader(sfilename);
								if (header.TripVersion >= 3) 
								{
									m_Trip = new Trip((int)header.TripVersion);
								}
								FileStream fStreamSrc = null;
								try 
								{
									fStreamSrc = new FileStream(sfilename, FileMode.Open, FileAccess.Read);
									m_Trip.Read(fStreamSrc);
								}
								catch(Exception err) 
								{
									// A read error shows a message and returns false. The finally
									// block still runs before that return, closing the stream and
									// possibly showing the checksum prompt.
									MessageBox.Show( err.Message, EcoProject.Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
									return false;
								}
								finally 
								{
									if (fStreamSrc != null)
										fStreamSrc.Close();
									fStreamSrc = null;
									// Reports the number of checksum errors. OK keeps prompting on
									// later loads, Cancel stops the prompts; either way loading
									// goes on.
									if (m_Trip.CheckSumErrors != 0 && !m_bIgnoreCheckSumError) 
									{
										if (MessageBox.Show(
											String.Format(EcoProject.Ressources.EcoProject.CheckSumError, Path.GetFileName(sfilename), m_Trip.CheckSumErrors), 
											EcoProject.Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
											m_bIgnoreCheckSumError = true;
									}
								}
						        // The trip remembers the resolved path, which Save and SaveAs
						        // later use for the section entry.
						        m_Trip.Filename = sfilename;
							}

							break;

						case "FirmwareVersion":
							FirmwareVersion = Convert.ToUInt32(TokenValuePair[1]);
							break;

						case "DeviceSerial":
							DeviceSerial = Convert.ToUInt32(TokenValuePair[1]);
							break;

						case "Index":
							m_Index=Convert.ToInt32(TokenValuePair[1]);
							break;

						case "Trainee":

							// Uses the file name saved by SaveAs or Save(string); Save(Stream)
							// writes keys instead, which Load(TextReader) resolves.
							m_Trainee = (Trainee) m_Project.FindByFilename(typeof(Trainee), TokenValuePair[1]);
							break;

						case "Trainer":
							m_Trainer = (Trainer) m_Project.FindByFilename(typeof(Trainer), TokenValuePair[1]);
							break;

						case "Vehicle":
							m_Vehicle = (Vehicle)m_Project.FindByFilename(typeof(Vehicle), TokenValuePair[1]);
							break;

						case "Merged":
							// When parsing fails, TryParse leaves m_IsMerged false. The trip is
							// rekeyed only if the Filename line came earlier in the section;
							// otherwise just the flag is kept.
							if(Boolean.TryParse(TokenValuePair[1], out m_IsMerged))
							{
								if(m_IsMerged && m_Trip != null) 
								{
									m_Trip.IsMerged=true;
									m_Trip.ReKeying();
								}
							}
							else
							{
								Console.WriteLine("Wrong boolean in " + Filepath);
							}
							break;
					}
				}
			}
		
			// Set before the trip check, so it changes even when the method returns false.
			m_Filename = Filepath;
			if( m_Trip != null ) 
			{
				// Firmware version and serial are applied after the loop, so their order in the
				// section doesn't matter; if absent, they are 0.
				m_Trip.Header.Identifier[0] = FirmwareVersion;
				m_Trip.Header.Serial = DeviceSerial;
			} 
			else 
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Reads key/value lines from the reader until a blank line, the end of input, or "-----".
		/// Returns true only when no unrecognized key was seen. A third unrecognized key stops
		/// reading. Any exception shows the message with the current line and returns false.
		/// </summary>
		public bool Load(TextReader textreader)
		{
			int success_count =0;
			string fLine="";
			try 
			{
				do 
				{
                    fLine = textreader.ReadLine();
                    if (fLine == null || fLine.Trim().Length == 0 || fLine == "-----")
                    {
                        break;
                    }
                    // Every '=' splits here, so a value containing '=' is cut at the first one.
                    string[] TokenValuePair = fLine.Split(new char[]{'='});
					// Keys with empty values are skipped and leave their property as it was. A
					// line without '=' throws at this index and ends in the catch below.
					if (TokenValuePair[1].Trim().Length>0) 
					{
						if(TokenValuePair[0]=="Key") 
						{
							m_Key=TokenValuePair[1];
						} 
						else if(TokenValuePair[0]=="Path") 
						{
							Filename=TokenValuePair[1];
						} 
						else if(TokenValuePair[0]=="Index") 
						{
							m_Index=int.Parse(TokenValuePair[1]);
						} 
						else if(TokenValuePair[0]=="Tripfile") 
						{
							// The path is used as given after removing quotes; it is not resolved
							// against any folder.
							string fName=TokenValuePair[1].Replace("\"", "");
							m_Trip = new Trip();
							EcoFileHeader header = EcoFileHelper.GetHeader(fName);
							if(header.TripVersion >= 3) 
							{
								m_Trip=new Trip((int)header.TripVersion);
							}
							Console.WriteLine(fName);
							FileStream fStreamSrc = new FileStream(fName, FileMode.Open, FileAccess.Read);

							m_Trip.Read(fStreamSrc);
							fStreamSrc.Close();
							m_Trip.Filename=fName;
						} 
						else if(TokenValuePair[0]=="Trainee") 
						{
							// Trainee and trainer are looked up by the Key that Save(Stream)
							// writes.
							Trainee = m_Project.Personal.Trainees[TokenValuePair[1]];
						} 
						else if(TokenValuePair[0]=="Trainer") 
						{
							Trainer= m_Project.Personal.Trainer[TokenValuePair[1]];
						} 
						else if(TokenValuePair[0]=="Vehicle") 
						{
							// Vehicles are searched by Key in order; if none matches, Vehicle is
							// left unchanged.
							foreach(Vehicle v in m_Project.Vehicles) 
							{
								if(v.Key == TokenValuePair[1]) 
								{
									Vehicle=v;
									break;
								}
							}
						} 
						else if(TokenValuePair[0]=="Merged") 
						{
							// Boolean.Parse throws on text other than true or false, which ends in
							// the catch below.
							IsMerged=Boolean.Parse(TokenValuePair[1]);
							if(IsMerged && Trip!=null) 
							{
								Trip.IsMerged=true;
								Trip.ReKeying();
							}
						} 
                        else if (TokenValuePair[0] == "FirmwareVersion" || TokenValuePair[0] == "DeviceSerial")
                        {
                            // do nothing, just skip
                        }
                        else success_count++;
					}
				} 
				while(success_count<3);
			}
			catch(Exception err)
			{
				MessageBox.Show(err.Message + "\n" + fLine);
				return false;
			}
			if (success_count!=0) 
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Saves the trip data to Filename through Trip.SaveAs, then writes the "Trip" section to
		/// the same path. People and vehicle are stored by file name only. Returns false when there
		/// is no trip, when the trip save fails, or when the section write fails.
		/// </summary>
		public bool SaveAs(String Filename)
		{
			AlbeVioBase AlbeVioBase = AlbeVioBase.GetInstance();
			
			string firmwareIdent = "0";

			bool bRs=false;

			if(m_Trip!=null) 
			{
				if (!m_Trip.SaveAs(Filename)) 
				{
					return false;
				}

				// The firmware identifier comes from the header's second identifier. A text-format
				// header replaces it with its own FirmwareVersion.
				firmwareIdent = m_Trip.Header.Identifier[1].ToString();

				if (m_Trip.Header is EcoTextFileHeader)
					firmwareIdent = ((EcoTextFileHeader)m_Trip.Header).FirmwareVersion.ToUShort().ToString();
			
				bRs=Profiler.WriteSection(
					"Trip",
					new String[] 
					{
						"Filename=\""+Path.GetFileName(m_Trip.Filename)+"\"",
						"Index="+m_Index.ToString(),
						"Key="+Key,
						"FirmwareVersion=" + firmwareIdent, 
						"DeviceSerial="+m_Trip.Header.Serial.ToString(),
						"Trainee=\""+((m_Trainee!=null) ? Path.GetFileName(m_Trainee.Filename) : "")+"\"",
						"Trainer=\""+((m_Trainer!=null) ? Path.GetFileName(m_Trainer.Filename) : "")+"\"",
						"Vehicle=\""+((m_Vehicle!=null) ? Path.GetFileName(m_Vehicle.Filename) : "")+"\"",
						"Merged="+m_IsMerged.ToString()
					},Filename);

				// Key was read in the array above, so a key not yet cached was hashed from the
				// previous m_Filename.
				m_Filename=Filename;
			}

			return bRs;
		}

		/// <summary>
		/// Filepath is a folder. The trip saves itself there, and the section goes to
		/// "&lt;folder&gt;\&lt;trip file name without extension&gt;.tri". If the trip start time
		/// had changed and an old section file exists, that file is first moved to the new .tri
		/// name; a failed move returns false.
		/// </summary>
		public bool Save(String Filepath)
		{
			AlbeVioBase AlbeVioBase = AlbeVioBase.GetInstance();

			string firmwareIdent = "0";

			bool bRs=false;

			// Read before the trip is saved, so the value used is the one the trip had on entry.
			bool lastIdentifierState = m_Trip != null && m_Trip.IsStartTimeChanged;

			if(m_Trip!=null) 
			{
				if (!m_Trip.Save(Filepath)) 
				{
					return false;
				}

				if (lastIdentifierState)
				{
					if (Filename.Trim().Length > 0 && File.Exists(Filename))
					{
						string filenew = Filepath + "\\" + Path.GetFileNameWithoutExtension(m_Trip.Filename) + ".tri";
						// Director.MoveFile gets the target by ref, while the section below is
						// still written to the name built from the trip file.
						if (!Director.MoveFile(Filename, ref filenew))
						{
							return false;
						}
					}
				}
				firmwareIdent = m_Trip.Header.Identifier[1].ToString();

				if (m_Trip.Header is EcoTextFileHeader)
					firmwareIdent = ((EcoTextFileHeader)m_Trip.Header).FirmwareVersion.ToUShort().ToString();

				string filename = Filepath + "\\" + Path.GetFileNameWithoutExtension(m_Trip.Filename) + ".tri";

				bRs = Profiler.WriteSection(
						"Trip",
						new String[] 
				{
					"Filename=\""+Path.GetFileName(m_Trip.Filename)+"\"",
					"Index="+m_Index.ToString(),
					"Key="+Key,
					"FirmwareVersion=" + firmwareIdent, 
					"DeviceSerial="+m_Trip.Header.Serial.ToString(),
					"Trainee=\""+((m_Trainee!=null) ? Path.GetFileName(m_Trainee.Filename) : "")+"\"",
					"Trainer=\""+((m_Trainer!=null) ? Path.GetFileName(m_Trainer.Filename) : "")+"\"",
					"Vehicle=\""+((m_Vehicle!=null) ? Path.GetFileName(m_Vehicle.Filename) : "")+"\"",
					"Merged="+m_IsMerged.ToString()
				},filename);

				m_Filename=filename;
			}

			return bRs;
		}

		/// <summary>
		/// Appends a key/value block ending in "-----" to the stream, which Load(TextReader) reads
		/// back. Trainee, trainer and vehicle are written by Key. Without a trip nothing is written
		/// and the result is true. Only IOException is turned into false.
		/// </summary>
		public virtual bool Save(Stream stream)
		{
			string firmwareVersion = "0";

			bool bRs=true;

			try
			{
				if(m_Trip!=null) 
				{
					firmwareVersion = m_Trip.Header.Identifier[1].ToString();
					if (m_Trip.Header is EcoTextFileHeader)
						firmwareVersion = ((EcoTextFileHeader)m_Trip.Header).FirmwareVersion.ToUShort().ToString();

					StringBuilder section = new StringBuilder();
						section.Append("Type=TripInformation\n");
						// Path holds the section file name, and Tripfile holds the trip's full
						// stored path.
						section.Append("Path=" + Filename + "\n");
						section.Append("Tripfile=\"" + m_Trip.Filename + "\"\n");
						section.Append("Key="+Key + "\n");
						section.Append("Index="+m_Index.ToString() + "\n");
						section.Append("FirmwareVersion=" + firmwareVersion + "\n"); 
						section.Append("DeviceSerial=" + ((m_Trip != null) ? m_Trip.Header.Serial.ToString() : "0") + "\n");
						section.Append("Trainee="+((m_Trainee != null) ? m_Trainee.Key : "")+"\n");
						section.Append("Trainer="+((m_Trainer != null) ? m_Trainer.Key : "")+"\n");
						section.Append("Vehicle="+((m_Vehicle != null) ? m_Vehicle.Key : "")+"\n");
						section.Append("Merged="+m_IsMerged.ToString() + "\n"); ;

						section.Append("-----\n");

						// The writer is flushed but not closed, so the caller's stream stays open
						// for further blocks.
						StreamWriter sw = new StreamWriter(stream, Encoding.UTF8);
						sw.Write(section.ToString());
						sw.Flush();		

				}
			}
			catch (IOException err)
			{
				bRs = false;
			}
			return bRs;
		}

		/// <summary>
		/// Copies file name, index and flags, shares the Project reference, and clones trainee,
		/// trainer, trip and vehicle through their own Clone. IsMerged is not copied, so the copy's
		/// key is built with false.
		/// </summary>
		public virtual IEcoObject Clone()
		{
			TripInformation cloneRef = new TripInformation();

			cloneRef.Filename = Filename;
			cloneRef.Index = Index;
			cloneRef.IsChanged = IsChanged;
			cloneRef.IsDeleted = IsDeleted;
			cloneRef.Project = Project;

			if (Trainee != null)
				cloneRef.Trainee = (Trainee)Trainee.Clone();

			if (Trainer != null)
				cloneRef.Trainer = (Trainer)Trainer.Clone();

			if (Trip != null)
				cloneRef.Trip = (Trip)Trip.Clone();

			if (Vehicle != null)
				cloneRef.Vehicle = (Vehicle)Vehicle.Clone();

			cloneRef.Key = "";//must regenerated

			return cloneRef;
		}

		public override string ToString()
		{	
			// Gives "<first last> <date> <time> " with a trailing space. Missing parts are left
			// out, and with neither a trainee nor a trip the result is empty.
			return ((m_Trainee != null) ? m_Trainee.NameFirstLast + " " : "") + 
				((m_Trip!=null) ? (m_Trip.Header.TripBegin.ToShortDateString() + " " +
						   m_Trip.Header.TripBegin.ToShortTimeString() + " ") : "");
		}

		/// <summary>
		/// Equal Index values give 0 before the trips are looked at. Otherwise entries lacking a
		/// Trip are handled first, and the rest sort by ascending Index; for example, one.Index 2
		/// and other.Index 5 give -1.
		/// </summary>
		public static int CompareToIndex(TripInformation one, TripInformation other)
		{
			if (other.Index == one.Index)
			{
				return 0;
			} 
			else if(other.Trip==null) 
			{
				if(one.Trip==null) 
				{
					return 0;
				}
				return 1;
			} 
			else if(one.Trip==null) 
			{
				return 1;
			} 
			else if (other.Index == one.Index) 
			{
				return 0;
			} 
			else if (other.Index < one.Index) 
			{
				return 1;
			}
			return -1;
		}

		/// <summary>
		/// Its signature fits Comparison&lt;TripInformation&gt;. The same instance gives 0, entries
		/// without a Trip are handled next, and the rest sort by ascending TripBegin, with equal
		/// start times giving 0.
		/// </summary>
		public static int CompareTo(TripInformation one, TripInformation other)
		{
			#region Compare trip-dates
			if (other == one)
			{
				return 0;
			} 
			else if(other.Trip==null) 
			{
				if(one.Trip==null) 
				{
					return 0;
				}
				return 1;
			} 
			else if(one.Trip==null) 
			{
				return 1;
			} 
			else if (other.Trip.Header.TripBegin == one.Trip.Header.TripBegin) 
			{
				return 0;
			} 
			else if (other.Trip.Header.TripBegin < one.Trip.Header.TripBegin) 
			{
				return 1;
			}
			return -1;
			#endregion
		}
	}
}
