using System;
using System.IO;
using System.Text;
using PribeVo.DravoTix;

namespace PribeVo.EcoFileLib
{
	/// <summary>
	/// binary format of trip header
	/// </summary>
	public class EcoFileHeader : IEcoFileHeader
	{
		#region IHeader-Members
		/// <summary>
		/// gibt als Byte-Array die Rohdaten zurueck
		/// </summary>
		public Byte[] Buffer
		{
			get
			{
				return this.buffer;
			}
			set
			{
				this.buffer = value;
			}
		}

		/// <summary>
		/// gibt die Anzahl an Datensaetzen an
		/// </summary>
		public uint CountRecords
		{
			get
			{
				return BufferConvert.GetUInt(Buffer, 0);
			}
			set
			{
				BufferConvert.SetUInt(Buffer, value, 0);
			}
		}

		/// <summary>
		/// gibt die Anzahl an Bytes an, die nach diesem Header folgen
		/// </summary>
		public uint FileLength
		{
			get
			{
				return BufferConvert.GetUInt(Buffer, 4);
			}
			set
			{
				BufferConvert.SetUInt(Buffer, value, 4);
			}
		}

		/// <summary>
		/// die Version des Fahrtformats MS-8600
		/// </summary>
		public uint TripVersion
		{
			get
			{
				return BufferConvert.GetUInt(Buffer, 8);
			}
			set
			{
				BufferConvert.SetUInt(Buffer, value, 8);
			}
		}

		/// <summary>
		/// liefert die Version der Firmware
		/// </summary>
		public virtual Version FirmwareVersion
		{
			get
			{
				uint[] id = Identifier;

				// The firmware version is packed as major*1000 + minor*100 + revision, e.g. 2315
				// gives major 2, minor 3, revision 15.
				int major = (int)(id[0] / 1000);
				int minor = (int)((id[0] - major * 1000) / 100);
				// Revision takes whatever remains below 100, so a revision of 100 or more cannot
				// round-trip through this packing.
				int revision = (int)(id[0] - major * 1000 - minor * 100);
				return new EcoFileHeader.Version(major, minor, revision);
			}
			set
			{
				uint[] id = Identifier;
				// The packed value is cut to 16 bits by ToUShort, so only versions whose packed
				// form stays below 65536 survive unchanged.
				id[0] = value.ToUShort();
				Identifier = id;
			}
		}

		/// <summary>
		/// liefert die Fahrzeugtypnummer des PKW
		/// </summary>
		public uint TypeOfCar
		{
			get
			{
				// The car type lives in the third identifier word at offset 24, not in a field of
				// its own.
				return Identifier[2];
			}
			set
			{
				// Identifier returns a fresh array, so the changed copy has to be assigned back or
				// nothing reaches the buffer.
				uint[] id = Identifier;
				id[2] = value;
				Identifier = id;
			}
		}

		/// <summary>
		/// liefert die Seriennummer der Hardware des MD-ECO
		/// </summary>
		public uint Serial
		{
			get
			{
				return BufferConvert.GetUInt(Buffer, 12);
			}
			set
			{
				BufferConvert.SetUInt(Buffer, value, 12);
			}
		}

		/// <summary>
		/// gibt die Erkennungsnummer als Uint-Wert zur&uuml;ck
		/// </summary>
		public uint[] Identifier
		{
			get
			{
				// Each call builds a new array from the buffer; editing the returned array alone
				// leaves the header unchanged.
				uint[] id = new uint[4];

				id[0] = BufferConvert.GetUInt(Buffer, 16);
				id[1] = BufferConvert.GetUInt(Buffer, 20);
				id[2] = BufferConvert.GetUInt(Buffer, 24);
				id[3] = BufferConvert.GetUInt(Buffer, 28);
				return id;
			}
			set
			{
				BufferConvert.SetUInt(Buffer, value[0], 16);
				BufferConvert.SetUInt(Buffer, value[1], 20);
				BufferConvert.SetUInt(Buffer, value[2], 24);
				BufferConvert.SetUInt(Buffer, value[3], 28);
			}
		}

		/// <summary>
		/// liefert das Datum und die Uhrzeit zu Beginn der Fahrt
		/// </summary>
		public DateTime TripBegin
		{
			get
			{
				return BufferConvert.GetDateTime(Buffer, 32);
			}
			set
			{
				BufferConvert.SetDateTime(Buffer, value, 32);
			}
		}

		/// <summary>
		/// die Pr&uuml;fsumme ohne 2 Byte am Ende des Datensatzes (in 0 gesetzt)
		/// </summary>
		public virtual ushort Checksum
		{
			get
			{
				// The checksum sits in the last two bytes of the 41-byte buffer (offsets 39 and
				// 40), right after the trip start at offset 32.
				return BufferConvert.GetUShort(this.buffer, 39);
			}
			set
			{
				BufferConvert.SetUShort(this.buffer, value, 39);
			}
		}

		/// <summary>
		/// gibt die Laenge des Headers in Byte zurueck
		/// </summary>
		public int Length
		{
			get
			{
				return this.buffer.Length;
			}
		}
		#endregion
		#region interne Variablen
		/// <summary>
		/// This initial 22-byte array is replaced by the 41-byte buffer in the constructor, so
		/// Length reports 41.
		/// </summary>
		private Byte[] buffer = new Byte[22];
		#endregion
		public EcoFileHeader()
		{
			// The 41-byte layout holds four uints at 0 to 15, four identifier uints at 16 to 31,
			// the trip start from 32, and the checksum at 39.
			this.Buffer = new byte[41];
		}

		#region IHeader-Methoden
		/// <summary>
		/// schreibt den Header im Textformat in den Streamwriter
		/// </summary>
		/// <param name="stream">der StreamWriter, in den der Header geschrieben werden soll</param>
		/// <returns>true, wenn erfolgreich</returns>
		public bool WriteText(StreamWriter stream)
		{
			try
			{
				stream.Write(this.ToString());
			}
			catch(Exception)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// schreibt den Header im Binaerformat auf den Stream
		/// </summary>
		/// <param name="stream">der Ausgabe-Stream</param>
		/// <returns>true, wenn erfolgreich</returns>
		public bool Write(Stream stream)
		{
			// The checksum is recomputed just before writing, so header edits made through the
			// properties are covered by it.
			Checksum = GetChecksum();
			try
			{
				stream.Write(Buffer, 0, Buffer.Length);
			}
			catch(Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// liest den Header im Binaerformat aus dem Stream
		/// </summary>
		/// <param name="stream">der Eingabe-Stream</param>
		/// <returns>true, wenn erfolgreich</returns>
		public bool Read(Stream stream)
		{
			try
			{
				// Reads until Length bytes are in the buffer; returns false when the stream ends
				// before that.
				int total = 0;
				int n;
				while (total < Buffer.Length && (n = stream.Read(Buffer, total, Buffer.Length - total)) > 0)
				{
					total += n;
				}
				if (total < Buffer.Length)
				{
					return false;
				}
			}
			catch(EndOfStreamException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// gibt die Pruefsumme des Headers zurueck
		/// </summary>
		/// <returns>gibt die Pruefsumme des Headers</returns>
		public UInt16 GetChecksum()
		{
			// The checksum covers every byte except the final two, which hold the checksum itself.
			byte[] buffer = new byte[Buffer.Length - 2];
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer[i] = Buffer[i];
			}
			return PribeVo.DravoTix.CheckSum.GetChecksum(buffer);
		}

		/// <summary>
		/// gibt true zurueck, wenn die Pruefsumme stimmt
		/// </summary>
		/// <returns>true, wenn die Pruefsumme stimmt</returns>
		public bool CheckSum()
		{
			byte[] buffer = new byte[Buffer.Length - 2];
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer[i] = Buffer[i];
			}

			// This compares against the stored value at offset 39, the same two bytes left out of
			// the computation.
			if(this.Checksum != PribeVo.DravoTix.CheckSum.GetChecksum(buffer))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// string-Repraesentation des Headers im Textformat
		/// </summary>
		/// <returns>ein string, welcher den Header im Textformat repraesentiert</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("StartTime=" + TripBegin.ToString("dd.MM.yyyy HH:mm:ss"));
			// The version is written in its packed numeric form, e.g. 2315, which the text reader
			// splits back digit by digit.
			sb.AppendLine("MDD_SoftwareVersion=" + this.FirmwareVersion.ToUShort());
			// The plain binary header carries none of these fields, so fixed zeros are written to
			// keep the text layout complete.
			sb.AppendLine("MDD_SoftwareSubversion=0");
			sb.AppendLine("MDD_BoardVersion=0");
			sb.AppendLine("MDD_BoardRevision=0");
			sb.AppendLine("MDD_Environment=0");
			sb.AppendLine("MDD_MType=0");
			sb.AppendLine("MDD_RePrg=0");
			sb.AppendLine("MDD_SerialNumber=" + this.Serial);
			sb.AppendLine("TypeOfDrivenCar=" + this.TypeOfCar);
			sb.AppendLine("InstructorLastName=0");
			sb.AppendLine("InstructorFirstName=0");
			sb.AppendLine("DriverLastName=0");
			sb.AppendLine("DriverFirstName=0");
			sb.AppendLine("DriverTitle=0");
			sb.AppendLine("TrainingLocation=0");
			sb.AppendLine("Finished=0");
			sb.AppendLine("YearOfBirth=0");
			sb.AppendLine("InputDate=0");
			return sb.ToString();
		}
		#endregion
		#region interne Hilfsklassen
		/// <summary>
		/// eine Version
		/// </summary>
		
		public struct Version
		{
			/// <summary>
			/// Major version number.
			/// </summary>
			public int Major;

			/// <summary>
			/// Minor version number.
			/// </summary>
			public int Minor;

			/// <summary>
			/// Revision level.
			/// </summary>
			public int Revision;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="major">Major version number.</param>
			/// <param name="minor">Minor version number.</param>
			/// <param name="revision">Revision level.</param>
			public Version(int major, int minor, int revision)
			{
				this.Major = major;
				this.Minor = minor;
				this.Revision = revision;
			}

			/// <summary>
			/// parse the version number from a string
			/// </summary>
			/// <param name="s">a string containing the full version number</param>
			/// <returns>a version struct made from the version string s</returns>
			public static Version FromString(string s)
			{
				Version v = new Version();
				// The first character is the major digit and the second the minor digit; any
				// remaining characters form the revision.
				v.Major = Convert.ToInt32(s.Substring(0, 1));
				if(s.Length > 1)
				{
					v.Minor = Convert.ToInt32(s.Substring(1, 1));
				}
				if(s.Length > 2)
				{
					v.Revision = Convert.ToInt32(s.Substring(2));
				}
				return v;
			}

			/// <summary>
			/// konvertiert die Version in einen ushort-Wert
			/// </summary>
			/// <returns>Version als ushort</returns>
			public UInt16 ToUShort()
			{
				// This is the inverse of the FirmwareVersion getter: 2.3.15 gives 2315.
				return (ushort)(this.Major * 1000 + this.Minor * 100 + this.Revision);
			}

			/// <summary>
			/// stringrepraesentation der Version
			/// </summary>
			/// <returns>das Versionsformat wird im folgenden Format geliefert: Major.Minor.Revision</returns>
			public override string ToString()
			{
				return (this.Major.ToString() + "." + this.Minor.ToString() + "." + this.Revision.ToString()).ToString();
			}
		}
		#endregion
	}
}
