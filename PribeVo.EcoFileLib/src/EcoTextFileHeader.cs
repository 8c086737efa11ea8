using System;
using System.IO;

namespace PribeVo.EcoFileLib
{
	/// <summary>
	/// extended header for text-format trip description
	/// </summary>
	public class EcoTextFileHeader : EcoFileHeader
	{
		#region IHeader-Properties
		private UInt32 m_SoftwareSubVersion;

		private UInt32 m_BoardVersion;

		private UInt32 m_BoardRevision;

		private UInt32 m_Environment;

		private UInt32 m_RePrg;


		/// <summary>
		/// gibt die SubVersion zurueck
		/// </summary>
		public UInt32 SoftwareSubVersion
		{
			get
			{
				return m_SoftwareSubVersion;
			}
			set
			{
				m_SoftwareSubVersion = value;
			}
		}

		#region BoardVersion
		/// <summary>
		/// gibt die Boardversion des MD-Eco zurueck
		/// </summary>
		public UInt32 BoardVersion
		{
			get
			{
				return m_BoardVersion;
			}
			set
			{
				m_BoardVersion = value;
			}
		}
		#endregion

		#region BoardRevision
		/// <summary>
		/// gibt die BoardRevision des MD-Eco zurueck
		/// </summary>
		public UInt32 BoardRevision
		{
			get
			{
				return this.m_BoardRevision;
			}
			set
			{
				this.m_BoardRevision = value;
			}
		}
		#endregion

		#region Environment
		/// <summary>
		/// gibt die Versorgungarchitektur zurueck
		/// </summary>
		public UInt32 Environment
		{
			get
			{
				return m_Environment;
			}
			set
			{
				m_Environment = value;
			}
		}
		#endregion

		#region MDDType
		/// <summary>
		/// gibt den MDD-Type zurueck. Dieser gibt an, welcher MD-Eco zur Aufzeichnung benutzt wird.
		/// </summary>
		public UInt32 MDDType
		{
			get
			{
				// The MDD type is kept in the fourth binary identifier word, so unlike the other
				// board fields it travels in the binary header.
				return Identifier[3];
			}
			set
			{
				// Identifier returns a copy, so the changed array must be written back to reach
				// the buffer.
				uint[] id = Identifier;
				id[3] = value;
				Identifier = id;
			}
		}
		#endregion

		#region RePrg
		/// <summary>
		/// gibt an, wie oft ein MD-Tec ueberarbeitet wurde
		/// </summary>
		public UInt32 RePrg
		{
			get
			{
				return m_RePrg;
			}
			set
			{
				m_RePrg = value;
			}
		}
		#endregion

		#region InstructorLastName
		private String m_InstructorLastName = "";
		/// <summary>
		/// gibt den Nachnamen des Instruktors an
		/// </summary>
		public String InstructorLastName
		{
			get
			{
				return m_InstructorLastName;
			}
			set
			{
				m_InstructorLastName = value;
			}
		}
		#endregion

		#region InstructorFirstName
		private String m_InstructorFirstName = "";
		/// <summary>
		/// gibt den Vornamen des Instruktors an
		/// </summary>
		public String InstructorFirstName
		{
			get
			{
				return m_InstructorFirstName;
			}
			set
			{
				m_InstructorFirstName = value;
			}
		}
		#endregion

		#region DriverLastName
		private String m_DriverLastName = "";
		/// <summary>
		/// gibt den Nachnamen des Fahrers an
		/// </summary>
		public String DriverLastName
		{
			get
			{
				return m_DriverLastName;
			}
			set
			{
				m_DriverLastName = value;
			}
		}
		#endregion

		#region DriverFirstName
		private String m_DriverFirstName = "";
		/// <summary>
		/// gibt den Vornamen des Fahrers an
		/// </summary>
		public String DriverFirstName
		{
			get
			{
				return m_DriverFirstName;
			}
			set
			{
				m_DriverFirstName = value;
			}
		}
		#endregion

		#region DriverTitle
		private String m_DriverTitle = "";
		/// <summary>
		/// gibt den Titel des Fahrers an
		/// </summary>
		public String DriverTitle
		{
			get
			{
				return m_DriverTitle;
			}
			set
			{
				m_DriverTitle = value;
			}
		}
		#endregion

		#region TrainingLocation
		private String m_TrainingLocation = "";
		/// <summary>
		/// gibt den Trainingsort des Fahrers an
		/// </summary>
		public String TrainingLocation
		{
			get
			{
				return m_TrainingLocation;
			}
			set
			{
				m_TrainingLocation = value;
			}
		}
		#endregion

		#region Finished
		private UInt32 m_Finished;
		/// <summary>
		/// gibt an, ob der Fahrer das Training beendet hat
		/// </summary>
		public UInt32 Finished
		{
			get
			{
				return m_Finished;
			}
			set
			{
				m_Finished = value;
			}
		}
		#endregion

		#region YearOfBirth
		private UInt32 m_YearOfBirth;
		/// <summary>
		/// gibt das Geburtsjahr des Fahrers an
		/// </summary>
		public UInt32 YearOfBirth
		{
			get
			{
				return m_YearOfBirth;
			}
			set
			{
				m_YearOfBirth = value;
			}
		}
		#endregion

		#region InputDate
		private DateTime m_InputDate = new DateTime();
		/// <summary>
		/// gibt das Datum der Eingabe an
		/// </summary>
		public DateTime InputDate
		{
			get
			{
				return m_InputDate;
			}
			set
			{
				m_InputDate = value;
			}
		}
		#endregion
		#region DrivenCar
		private  String m_DrivingCar = "";
		/// <summary>
		/// gibt den Typ des Fahrzeugs, mit dem gefahren wurde an
		/// </summary>
		public String DrivingCar
		{
			get
			{
				return m_DrivingCar;
			}
			set
			{
				m_DrivingCar = value;
			}
		}
		#endregion
		#endregion

		public EcoTextFileHeader() : base()
		{
		}

		#region IHeader-Methoden
		/// <summary>
		/// Ließt einen Header im Textformat
		///	</summary>
		///	<param name="tr">
		///	the TextReader containing the header in text format
		///	</param>
		///	<returns>true, if there were no erros while reading the header</returns>
		public bool ReadText(TextReader tr)
		{
			bool ret = true;
			// Reading stops at the "Format:" line, so the record lines that follow are left on the
			// reader for the data parser.
			bool getHeader = true;

			do
			{
				try
				{
					String s = tr.ReadLine();
					if(s == null)
					{
						// Reaching the end before the "Format:" line counts as failure, even if
						// all the fields were read.
						getHeader = false;
						ret = false;
						break;
					}
					if(getHeader)
					{
						// The split is limited to two parts, so a value that itself contains '='
						// is kept whole.
						String[] line = s.Split(new char[] { '=' }, 2);	

						switch (line[0])
						{
							case "StartTime":
								// The start time is expected as dd.MM.yyyy HH:mm:ss, which splits
								// into six parts; any other shape leaves TripBegin unchanged.
								string[] dt = line[1].Split(new char[] { '.', ' ', ':' });
								if(dt.Length == 6)
								{
									TripBegin = new DateTime(Convert.ToInt32(dt[2]), Convert.ToInt32(dt[1]), Convert.ToInt32(dt[0]), Convert.ToInt32(dt[3]), Convert.ToInt32(dt[4]), Convert.ToInt32(dt[5]));
								}
								break;

							case "MDD_SoftwareVersion":
								// This reads a packed value such as "2315" as major 2, minor 3,
								// revision 15; values shorter than three characters throw
								// ArgumentOutOfRangeException, which ends the read with false.
								FirmwareVersion = new Version(Convert.ToInt32(line[1].Substring(0, 1)), Convert.ToInt32(line[1].Substring(1, 1)), Convert.ToInt32(line[1].Substring(2)));
								break;

							case "MDD_SoftwareSubversion":
								SoftwareSubVersion = Convert.ToUInt32(line[1]);
								break;

							case "MDD_BoardVersion":
								BoardVersion = Convert.ToUInt32(line[1]);
								break;

							case "MDD_BoardRevision":
								BoardRevision = Convert.ToUInt32(line[1]);
								break;

							case "MDD_Environment":
								Environment = Convert.ToUInt32(line[1]);
								break;

							case "MDD_MType":
								MDDType = Convert.ToUInt32(line[1]);
								break;

							case "MDD_RePrg":
								RePrg = Convert.ToUInt32(line[1]);
								break;

							case "MDD_SerialNumber":
								Serial = Convert.ToUInt32(line[1]);
								break;

							case "TypeOfDrivenCar":
								// The car type is stored as text in DrivingCar, not in the numeric
								// TypeOfCar identifier.
								DrivingCar = line[1];
								break;

							case "InstructorLastName":
								InstructorLastName = line[1];
								break;

							case "InstructorFirstName":
								InstructorFirstName = line[1];
								break;

							case "DriverLastName":
								DriverLastName = line[1];
								break;

							case "DriverFirstName":
								DriverFirstName = line[1];
								break;

							case "DriverTitle":
								DriverTitle = line[1];
								break;

							case "TrainingLocation":
								TrainingLocation = line[1];
								break;

							case "Finished":
								Finished = Convert.ToUInt32(line[1]);
								break;

							case "YearOfBirth":
								// An empty or blank year is allowed and stored as 0 instead of
								// failing the conversion.
								if(line[1].Trim().Length > 0)
								{
									YearOfBirth = Convert.ToUInt32(line[1]);
								}
								else
								{
									YearOfBirth = 0;
								}
								break;

							case "InputDate":
								String[] dte = line[1].Split(new char[] { '.' });
								// The input date must be dd.MM.yyyy; anything else leaves
								// InputDate unchanged.
								if(dte.Length == 3)
								{
									InputDate = new DateTime(Convert.ToInt32(dte[2]), Convert.ToInt32(dte[1]), Convert.ToInt32(dte[0]));
								}
								break;
							case "Format:":
								getHeader = false;
								break;

							default:
								// An unknown key aborts with a FormatException, which is not
								// caught here, unlike a short value.
								throw (new FormatException("Unknown Parameter " + line[0]));
						}
					}
				}
				catch(ArgumentOutOfRangeException)
				{
					ret = false;
					break;
				}
			}while(getHeader);
		
			return ret;
		}

		/// <summary>
		/// string-Repraesentation des Objekts im Textformat
		/// </summary>
		/// <returns>ein string, welcher das Objekt im Textformat repraesentiert</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendLine("StartTime=" + TripBegin.ToString("dd.MM.yyyy HH:mm:ss"));
			sb.AppendLine("MDD_SoftwareVersion=" + this.FirmwareVersion.ToUShort());
			sb.AppendLine("MDD_SoftwareSubversion=" + this.SoftwareSubVersion);
			sb.AppendLine("MDD_BoardVersion=" + this.BoardVersion);
			sb.AppendLine("MDD_BoardRevision=" + this.BoardRevision);
			sb.AppendLine("MDD_Environment=" + this.Environment);
			sb.AppendLine("MDD_MType=" + this.MDDType);
			sb.AppendLine("MDD_RePrg=" + this.RePrg);
			sb.AppendLine("MDD_SerialNumber=" + this.Serial);
			sb.AppendLine("TypeOfDrivenCar=" + this.DrivingCar);
			sb.AppendLine("InstructorLastName=" + this.InstructorLastName);
			sb.AppendLine("InstructorFirstName=" + this.InstructorFirstName);
			sb.AppendLine("DriverLastName=" + this.DriverLastName);
			sb.AppendLine("DriverFirstName=" + this.DriverFirstName);
			sb.AppendLine("DriverTitle=" + this.DriverTitle);
			sb.AppendLine("TrainingLocation=" + this.TrainingLocation);
			sb.AppendLine("Finished=" + this.Finished);
			sb.AppendLine("YearOfBirth=" + this.YearOfBirth);
			// The input date is written without a time so it matches the three-part parse in
			// ReadText.
			sb.AppendLine("InputDate=" + this.InputDate.ToString("dd.MM.yyyy"));
			return sb.ToString();
		}
		#endregion
	}
}
