/*
 * Reads and writes a small record of four names: driver surname, driver forename, trainer surname
 * and trainer forename. The byte layout is a length byte and a version byte, followed by the
 * names. Each name is preceded by a 0xa7 byte. The static Read splits the raw bytes into four
 * strings, the instance Read copies the non-blank ones into the properties, and Write rebuilds the
 * bytes from the properties.
 */
using System;
using System.Text;
using System.IO;

using PribeVo.DravoTix;

namespace PribeVo.EcoFileLib
{
	public class EcoDriverFile
	{
		private int m_Length;

		public int Length
		{
			get { return m_Length; }
			set { m_Length = value; }
		}

		private int m_Version;

		public int Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}

		private string m_DriverForename = "";

		public string DriverForename
		{
			get { return m_DriverForename; }
			set { m_DriverForename = value; }
		}

		private string m_DriverSurname = "";

		public string DriverSurname
		{
			get { return m_DriverSurname; }
			set { m_DriverSurname = value; }
		}

		private string m_TrainerForename = "";

		public string TrainerForename
		{
			get { return m_TrainerForename; }
			set { m_TrainerForename = value; }
		}

		private string m_TrainerSurname = "";

		public virtual string TrainerSurname
		{
			get { return m_TrainerSurname; }
			set { m_TrainerSurname = value; }
		}


		/// <summary>
		/// Reads the whole stream in one call and closes it, even if reading throws, in which case
		/// null is returned. An empty stream returns four empty strings, leaves Length and Version
		/// unchanged and is not closed.
		/// </summary>
		public static string[] Read(Stream s, ref int Length, ref int Version)
		{
			string[] result = new string[4] { "", "", "", "" };
			int i, cnt;
			string str;
			byte[] ConvBuffer;

			if (s.Length == 0)
				return result;

			str = "";
			ConvBuffer = new byte[(int)s.Length];

			try {
				s.Read(ConvBuffer, 0, ConvBuffer.Length);
			} catch {
				return null;
			} finally {
				s.Close();
			}

			Length = ConvBuffer[0];
			Version = ConvBuffer[1];

			cnt = 0;
			// Scanning starts at index 3 because byte 2 is the separator that Write puts before
			// the first name. For example, "Smith§Anna" after the header closes result[0] as
			// "Smith" at the 0xa7. The final switch then puts "Anna" into result[1]. A fifth field
			// or later is dropped.
			for (i = 3; i < ConvBuffer.Length; i++) {
				if (ConvBuffer[i] == 0xa7) {
					cnt++;
					switch (cnt) {
						case 1:
							result[0] = str;
							break;
						case 2:
							result[1] = str;
							break;
						case 3:
							result[2] = str;
							break;
						case 4:
							result[3] = str;
							break;
					}

					str = "";
				}
				else {
					str += ((char)ConvBuffer[i]).ToString();
				}
			}

			switch (cnt + 1) {
				case 1:
					result[0] = str;
					break;
				case 2:
					result[1] = str;
					break;
				case 3:
					result[2] = str;
					break;
				case 4:
					result[3] = str;
					break;
			}

			return result;
		}

		public bool Read(Stream s)
		{
			string[] strs;

			// Blank fields keep the property's current value rather than clearing it.
			strs = Read(s, ref m_Length, ref m_Version);
			if (strs != null) {
				if (strs[0].Trim().Length > 0)
					m_DriverSurname = strs[0];

				if (strs[1].Trim().Length > 0)
					m_DriverForename = strs[1];

				if (strs[2].Trim().Length > 0)
					m_TrainerSurname = strs[2];

				if (strs[3].Trim().Length > 0)
					m_TrainerForename = strs[3];

				return true;
			}
			else
				return false;
		}

		public bool Write(Stream s)
		{
			StringBuilder sb = new StringBuilder();
			byte[] buffer;

			// Length counts the name characters plus four 0xa7 bytes. For example, "Anna", "Smith"
			// and two empty trainer names give 4+5+0+0+4 = 13. This value is written as one char.
			m_Length = m_DriverForename.Length + m_DriverSurname.Length + m_TrainerForename.Length + m_TrainerSurname.Length + 4;

			// A version of zero, as on a fresh object, is written as 2.
			if (m_Version == 0)
				m_Version = 2;

			sb.Append((char)m_Length);
			sb.Append((char)m_Version);
			sb.Append((char)0xa7);

			sb.Append(m_DriverSurname);
			sb.Append((char)0xa7);

			sb.Append(m_DriverForename);
			sb.Append((char)0xa7);

			sb.Append(m_TrainerSurname);
			sb.Append((char)0xa7);

			sb.Append(m_TrainerForename);

			// The stream is not closed here. A write exception returns false.
			buffer = BufferConvert.ToByteArray(sb.ToString());
			try {
				s.Write(buffer, 0, buffer.Length);
			} catch {
				return false;
			}

			return true;
		}
	}
}
