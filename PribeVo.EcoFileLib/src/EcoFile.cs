/*
 * Holds one trip: a header plus a list of data records. It loads from a binary stream or a Latin-1
 * text stream and writes back as binary, plain text or CSV. Read fills the header, then reads
 * records until one fails to read. It drops records whose checksum fails and, by default, records
 * whose checksum is zero, numbering the kept ones in order and raising Progress events along the
 * way. The text and CSV writers emit the header's text, a column line, then one line per record in
 * list order.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace PribeVo.EcoFileLib
{
	public class EcoFile : IEcoFile
	{
		private EcoFileHeader m_Header;
		private Collection<IEcoFileData> m_Data = new Collection<IEcoFileData>();
		private int m_CheckSumErrors = 0;
		private string m_Filename = "";

		// EventHandler
		public event EcoFile.ProgressEventHandler Progress;
		/// <summary>
		/// Copying Progress to a local means an unsubscription between the null check and the call
		/// cannot leave a null handler. Read raises Progress directly instead of calling this
		/// method, so overriding it does not change Read's events.
		/// </summary>
		protected virtual void OnProgressChanged(EcoFile.ProgressEventArgs e)
		{

			EcoFile.ProgressEventHandler progressHandler = Progress;

			if (progressHandler != null)
				progressHandler(this, e);
		}


		// Data-Validation
		private bool m_IgnoreChecksumZero = true;


		/// <summary>
		/// When true, which is the default, Read silently drops records whose checksum passes but
		/// equals zero. These records are not counted as checksum errors.
		/// </summary>
		public bool IgnoreChecksumZero
		{
			get { return m_IgnoreChecksumZero; }
			set { m_IgnoreChecksumZero = value; }
		}


		/// <summary>
		/// Number of records that Read rejected for a failed checksum. Read resets it to zero
		/// before reading.
		/// </summary>
		public int CheckSumErrors
		{
			get { return m_CheckSumErrors; }
			set { m_CheckSumErrors = value; }
		}

		public EcoFileHeader Header
		{
			get { return m_Header; }
			set { m_Header = value; }
		}

		public Collection<IEcoFileData> Data
		{
			get { return m_Data; }
			set { m_Data = value; }
		}

		public string Filename
		{
			get { return m_Filename; }
			set { m_Filename = value; }
		}


		//--------------------------------------------------------------


		public class ProgressEventArgs : EventArgs
		{
			public enum ProgressTypes
			{
				Unknown = 0,
				Loading,
				Calculating,
				Saving,
				Ready
			}


			private EcoFile.ProgressEventArgs.ProgressTypes m_ProgressType;
			private string m_ProgressMessage = "";
			/// <summary>
			/// Read sends values from 0 to 100. Events built without a percent, such as Ready,
			/// carry 0.
			/// </summary>
			private int m_Percent;

			//============

			public EcoFile.ProgressEventArgs.ProgressTypes ProgressType
			{
				get { return m_ProgressType; }
				set { m_ProgressType = value; }
			}

			public string ProgressMessage
			{
				get { return m_ProgressMessage; }
				set { m_ProgressMessage = value; }
			}

			public int Percent
			{
				get { return m_Percent; }
				set { m_Percent = value; }
			}

			public ProgressEventArgs() { }
			/// <summary>
			/// The constructors chain, so each sets the type and then the percent. The message
			/// stays empty.
			/// </summary>
			public ProgressEventArgs(EcoFile.ProgressEventArgs.ProgressTypes ProgressType) : this()
			{
				this.m_ProgressType = ProgressType;
			}
			public ProgressEventArgs(EcoFile.ProgressEventArgs.ProgressTypes ProgressType, int Percent)
				: this(ProgressType)
			{
				this.m_Percent = Percent;
			}
		}

		//--------------------------------------------------------------


		public EcoFile()
		{
			m_Header = new EcoFileHeader();
			m_Data = new Collection<IEcoFileData>();
		}


		/// <summary>
		/// Copies the header bytes and each record's bytes into new binary EcoFileHeader and
		/// EcoFileData objects, so text headers and text records come back as binary types. The
		/// loops assume the new buffers are at least as long as the source ones. Progress
		/// subscribers, CheckSumErrors, IgnoreChecksumZero and Filename keep their defaults.
		/// </summary>
		public static EcoFile Clone(EcoFile ecoFile)
		{
			EcoFile newEcoFile = new EcoFile();
			newEcoFile.Header = new EcoFileHeader();

			for (int i = 0; i < ecoFile.Header.Buffer.Length; i++) {
				newEcoFile.Header.Buffer[i] = ecoFile.Header.Buffer[i];
			}

			newEcoFile.Data = new Collection<IEcoFileData>();
			for (int i = 0; i < ecoFile.Data.Count; i++) {
				newEcoFile.Data.Add(new EcoFileData());
				for (int j = 0; j < ecoFile.Data[i].Buffer.Length; j++) {
					newEcoFile.Data[i].Buffer[j] = ecoFile.Data[i].Buffer[j];
				}
			}

			return newEcoFile;
		}

		public virtual EcoTextFileHeader GetTextFileHeader()
		{
			return new EcoTextFileHeader { Buffer = m_Header.Buffer };
		}
		/// <summary>
		/// ToString and ToCSVString check for EcoTextFileHeader, so the header set here changes
		/// what they print.
		/// </summary>
		public virtual void SetTextFileHeader(EcoTextFileHeader TextHeader)
		{
			m_Header = TextHeader;
		}
		public virtual bool WriteText(StreamWriter sw)
		{

			try {
				sw.Write(this.ToString());
				sw.Flush();
			} catch (Exception) {
				return false;
			}
			return true;
		}
		/// <summary>
		/// The StreamWriter is not disposed, which leaves the stream open. WriteText(StreamWriter)
		/// flushes it.
		/// </summary>
		public virtual bool WriteText(Stream s)
		{
			StreamWriter sw = new StreamWriter(s);
			return this.WriteText(sw);
		}
		public virtual bool ReadText(Stream s)
		{

			// ISO-8859-1 maps each byte to exactly one char. The reader is not disposed.
			TextReader tr = new StreamReader(s, Encoding.GetEncoding("ISO-8859-1"));

			this.Header = new EcoTextFileHeader();
			this.Data = new Collection<IEcoFileData>();
			((EcoTextFileHeader)this.Header).ReadText(tr);
			tr.ReadLine(); // read format line
			int cnt = 0;
			while (true) {
				EcoTextFileData d = new EcoTextFileData();
				try {
					// A record read with index 0 gets its index from a counter that advances only
					// for such records. For example, incoming indices 0, 5, 0 become 0, 5, 1.
					if (d.ReadText(tr)) {
						if (d.Index == 0)
							d.SetIndex(cnt++);
						m_Data.Add(d);
					}
					else {
						// Reading ends when a record reports failure or the reader reaches end of
						// stream. In either case the method returns true.
						break;
					}
				} catch (EndOfStreamException) {
					break;
				}
			}

			return true;
		}
		public virtual bool Write(Stream s)
		{

			// Writes the header, then the records back to back with no count or separators. Each
			// item is cast to EcoFileData. Stream exceptions propagate, and the method returns
			// true otherwise.
			m_Header.Write(s);
			foreach (EcoFileData d in m_Data) {
				d.Write(s);
			}
			return true;
		}
		public virtual bool Read(Stream s)
		{
			// The stream length is the denominator for every progress percentage.
			long Length = s.Length;
			long LenCnt = 0;

			if (Progress != null) {
				Progress(this, new ProgressEventArgs(ProgressEventArgs.ProgressTypes.Loading, 0));
			}

			m_Header = new EcoFileHeader();

			bool ret = m_Header.Read(s);

			// If the header fails to read, no records are read. The empty-data check below then
			// still throws.
			this.CheckSumErrors = 0;
			if (ret) {
				if (Progress != null) {
					LenCnt += m_Header.Length;
					// For example, a 40-byte header in a 1000-byte stream reports 4.
					int percent = (int)((LenCnt * 100) / Length);
					Progress(this, new ProgressEventArgs(ProgressEventArgs.ProgressTypes.Loading, percent));
				}

				int cnt = 0;
				while (true) {
					EcoFileData d = new EcoFileData();
					if (d.Read(s)) {
						if (Progress != null) {
							LenCnt += d.Length;
							// The running percentage is clamped so it never exceeds 100.
							int percentik = (int)((LenCnt * 100) / Length);
							if (percentik > 100) {
								percentik = 100;
							}
							Progress(this, new ProgressEventArgs(ProgressEventArgs.ProgressTypes.Loading, percentik));
						}

						if (d.CheckSum()) {
							// A record is kept only if its checksum passes and, while
							// IgnoreChecksumZero is set, the checksum is non-zero. Because only
							// kept records advance cnt, indices run 0, 1, 2 without gaps.
							if (d.Checksum != 0 || !m_IgnoreChecksumZero) {
								d.SetIndex(cnt++);
								// m_Data is not cleared when Read starts. A second Read therefore
								// appends to the earlier records, with indices starting again at
								// 0.
								m_Data.Add(d);
							}
						}
						else {
							this.CheckSumErrors++;
						}
					}
					else {
						break;
					}
				}
			}

			// Ready is sent whether or not the header was read, and before the empty check.
			if (Progress != null) {
				Progress(this, new ProgressEventArgs(ProgressEventArgs.ProgressTypes.Ready));
			}

			// An empty collection throws FileLoadException instead of returning false. This
			// applies both when the header failed and when every record was rejected.
			if (m_Data.Count == 0) {
				ret = false;
				throw new FileLoadException("No data in trip!");
			}

			return ret;
		}
		public override string ToString()
		{

			StringBuilder sb = new StringBuilder();

			if (this.m_Header is EcoTextFileHeader) {
				sb.Append(((EcoTextFileHeader)this.m_Header).ToString());
			}
			else {
				sb.Append(this.m_Header.ToString());
			}
			sb.AppendLine("Format:");
			// The column line is written once, before the records. Each record line comes from
			// that record's own ToString.
			sb.AppendLine("internal;timestamp[ms];speed[km/h];RPM[1/min];act.Fuel[l/100km];avg.Fuel[l/100km];abs.Fuel[l];distance[km];drivingTime[min];avg.Speed[km/h];avg.RPM[1/min];gear;drivingTimeG0[min];drivingTimeG1[min];drivingTimeG2[min];drivingTimeG3[min];drivingTimeG4[min];drivingTimeG5[min];drivingTimeG6[min];drivingTimeOFF[min];gearChangings;brakingTime[min];brakeLight;brakeTest;abs.CO2[kg];acceleration[m/s2]");

			foreach (Object d in m_Data) {
				sb.AppendLine(d.ToString());
			}

			return sb.ToString();
		}
		public virtual string ToCSVString(char seperator, char include)
		{

			// Numbers are formatted with the thread's UI culture, not CurrentCulture.
			System.Globalization.CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentUICulture;

			return this.ToCSVString(seperator, include, ci);
		}
		public virtual string ToCSVString(char seperator, char include, System.Globalization.CultureInfo cultureInfo)
		{

			StringBuilder sb = new StringBuilder();

			if (this.m_Header is EcoTextFileHeader) {
				sb.Append(((EcoTextFileHeader)this.m_Header).ToString());
			}
			else {
				sb.Append(this.m_Header.ToString());
			}
			// An include of '\0' writes column names unquoted. Otherwise include wraps each name.
			// For example, ';' with '"' gives "timestamp"; and every column, the last included,
			// ends with the separator.
			sb.Append(((include != 0) ? include.ToString() : "") + "timestamp" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "speed[km/h]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "RPM[1/min]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "act.Fuel[l/100km]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "avg.Fuel[l/100km]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "abs.Fuel[l]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "distance[km]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "drivingTime" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "avg.Speed[km/h]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "avg.RPM[1/min]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "gear" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "drivingTimeG0" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "drivingTimeG1" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "drivingTimeG2" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "drivingTimeG3" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "drivingTimeG4" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "drivingTimeG5" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "drivingTimeG6" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "drivingTimeOFF" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "gearChangings" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "brakingTime" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "brakeLight" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "brakeTest" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "abs.CO2[kg]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.Append(((include != 0) ? include.ToString() : "") + "acceleration[m/s2]" + ((include != 0) ? include.ToString() : "") + seperator.ToString());
			sb.AppendLine();

			foreach (Object d in m_Data) {
				// Each item is cast to EcoFileData for its CSV line.
				sb.AppendLine(((EcoFileData)d).ToCSVString(seperator, include, cultureInfo));
			}

			return sb.ToString();
		}

		/// <summary>
		/// Each of the 26 members is a distinct single bit, from 0x1 to 0x02000000. They combine
		/// with bitwise OR into one uint mask.
		/// </summary>
		public enum ValidFlags : uint
		{
			ECO_VALID_TIME = 0x0001,
			ECO_VALID_SPEED = 0x0002,
			ECO_VALID_AVGSPEED = 0x0004,
			ECO_VALID_ACC = 0x0008,
			ECO_VALID_RPM = 0x0010,
			ECO_VALID_AVGRPM = 0x0020,
			ECO_VALID_CURFUEL = 0x0040,
			ECO_VALID_AVGFUEL = 0x0080,
			ECO_VALID_FUEL = 0x00000100u,
			ECO_VALID_DIST = 0x00000200u,
			ECO_VALID_DURATION = 0x00000400u,
			ECO_VALID_TIME_GEAR_N = 0x00000800u,
			ECO_VALID_TIME_GEAR_1 = 0x00001000u,
			ECO_VALID_TIME_GEAR_2 = 0x00002000u,
			ECO_VALID_TIME_GEAR_3 = 0x00004000u,
			ECO_VALID_TIME_GEAR_4 = 0x00008000u,
			ECO_VALID_TIME_GEAR_5 = 0x00010000u,
			ECO_VALID_TIME_GEAR_6 = 0x00020000u,
			ECO_VALID_ENGOFF = 0x00040000u,
			ECO_VALID_NUMSHIFT = 0x00080000u,
			ECO_VALID_TIME_BRAKES = 0x00100000u,
			ECO_VALID_CO2 = 0x00200000u,
			ECO_VALID_GEAR = 0x00400000u,
			ECO_VALID_BRAKES = 0x00800000u,
			ECO_VALID_RETARD_SOLL = 0x01000000u,
			ECO_VALID_RETARD_IST = 0x02000000u
		};

		public delegate void ProgressEventHandler(object sender, EcoFile.ProgressEventArgs e);
	}
}
