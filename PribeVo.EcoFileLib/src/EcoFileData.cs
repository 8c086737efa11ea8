/*
 * Holds one recorded measurement point of an ECO file as a flat byte array. Each measured value is
 * a property that reads or writes a fixed offset of that array through BufferConvert. Most
 * measurement setters also OR a matching bit into the 32-bit valid-flag word at offset 2, so a
 * reader can tell which fields were filled. Write stamps a checksum over all bytes but the last
 * two into those last two bytes, then sends the whole array to a stream; Read fills the array from
 * a stream. EcoFileData_V3 enlarges the array from 98 to 126 bytes, moves the checksum to the end
 * and adds fuel-type, gas and electric fields. ToString and ToCSVString turn a point into one line
 * of text.
 */
using System;
using System.Text;
using System.IO;
using System.Threading;
using System.Globalization;
using PribeVo.DravoTix;
using MDLibrary = PribeVo.DravoTix;


namespace PribeVo.EcoFileLib
{
    /// <summary>
    /// ECO-File V2 Datenzeiger
    /// </summary>
    public class EcoFileData : IEcoFileData
    {
        /// <summary>
        /// Buffer für Datenzeiger. Dieser Buffer speichert alle Messdaten
        /// </summary>
        byte[] buffer = new byte[94];
        /// <summary>
        /// Buffer für den Datenzeiger
        /// </summary>
        public byte[] Buffer
        {
            get { return buffer; }
            // Replacing the array changes Length and so how many bytes Read, Write, GetChecksum
            // and Clone process; every offset below assumes the array is long enough for the
            // layout of the current version.
            set { buffer = value; }
        }
        /// <summary>
        /// Index des Datenzeigers
        /// </summary>
        private UInt16 m_Index;
        /// <summary>
        /// Index des Datenzeigers
        /// </summary>
        public UInt16 Index
        {
            // Index is kept outside the buffer, so it is not written, read, checksummed or copied
            // by Clone.
            get { return m_Index; }
            set { m_Index = value; }
        }
        /// <summary>
        /// Voreinstelung des Retarder
        /// </summary>
        public byte RetarderSet
        {
            // Byte 0 holds the retarder preset as a raw byte; unlike most setters this one marks
            // no valid flag.
            get { return Buffer[0]; }
            set { Buffer[0] = value; }
        }

        /// <summary>
        /// aktueller Retarder Status
        /// </summary>
        public byte RetarderState
        {
            // Byte 1 holds the retarder state; this setter also marks no valid flag.
            get { return Buffer[1]; }
            set { Buffer[1] = value; }
        }

        /// <summary>
        /// Zeigt, welche Inhalte der Datenpunkt enthält
        /// </summary>
        public EcoFile.ValidFlags ValidFlags
        {
            // Bytes 2..5 hold the 32-bit flag word. The setters below only OR bits into it and
            // never clear any, so a flag stays set until this property or NumericValidFlags is
            // assigned directly.
            get { return (EcoFile.ValidFlags)MDLibrary.BufferConvert.GetUInt(Buffer, 2); }
            set { MDLibrary.BufferConvert.SetUInt(Buffer, (UInt32)value, 2); }
        }

        /// <summary>
        /// Zeigt, welche Inhalte der Datenpunkt enthält
        /// </summary>
        public UInt32 NumericValidFlags
        {
            // Same four bytes as ValidFlags, but as a plain number; assigning 0 here clears every
            // flag at once.
            get { return MDLibrary.BufferConvert.GetUInt(Buffer, 2); }
            set { MDLibrary.BufferConvert.SetUInt(Buffer, value, 2); }
        }

        /// <summary>
        /// Zeitstempel des Datenpunkes
        /// </summary>
        public UInt32 Timestamp
        {
            get { return MDLibrary.BufferConvert.GetUInt(Buffer, 6); }
            // Writing the timestamp also marks ECO_VALID_TIME. No getter checks its flag, so an
            // unset field reads back whatever the buffer holds, which is zeros for a new object.
            set { MDLibrary.BufferConvert.SetUInt(Buffer, value, 6); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_TIME; }
        }

        /// <summary>
        /// Aktuelle Geschwindigkeit des Fahrzeuges
        /// </summary>
        public float CurrentSpeed
        {
            // Offsets 10..13. The factor 100.0f is passed to BufferConvert on both get and set, so
            // the two must stay identical or stored values change meaning.
            get { return MDLibrary.BufferConvert.GetFloat4(Buffer, 10, 100.0f); }
            set { MDLibrary.BufferConvert.SetFloat4(Buffer, value, 10, 100.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_SPEED; }
        }

        /// <summary>
        /// Durchschnittsgeschwindigkeit
        /// </summary>
        public float AverageSpeed
        {
            // Offsets 14..17, directly followed by the sign byte of AccDecceleration at 18.
            get { return MDLibrary.BufferConvert.GetFloat4(Buffer, 14, 100.0f); }
            set { MDLibrary.BufferConvert.SetFloat4(Buffer, value, 14, 100.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_AVGSPEED; }
        }

        /// <summary>
        /// Aktuelle Fahzeugbeschleunigung oder Bremsverzögerung
        /// </summary>
        public float AccDecceleration
        {
            // The sign is kept apart from the magnitude: byte 18 is 0 for negative and 1
            // otherwise, and the 2-byte value at 19..20 holds the absolute value. Example: setting
            // -2.5 stores 0 at 18 and 2.5 at 19, and the getter multiplies by -1 to return -2.5.
            get { return MDLibrary.BufferConvert.GetFloat2(Buffer, 19, 100.0f) * ((Buffer[18] == 0)?-1:1); }
            // Zero counts as non-negative, so it is stored with sign byte 1.
            set { Buffer[18] = (byte)((value < 0)?0:1); MDLibrary.BufferConvert.SetFloat2(Buffer, Math.Abs(value), 19, 100.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_ACC; }
        }

        /// <summary>
        /// Aktuelle Motorumdrehung
        /// </summary>
        public float CurrentEngineRounds
        {
            // Offsets 21..24, directly after the 2-byte acceleration magnitude.
            get { return MDLibrary.BufferConvert.GetFloat4(Buffer, 21, 100.0f); }
            set { MDLibrary.BufferConvert.SetFloat4(Buffer, value, 21, 100.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_RPM; }
        }
        /// <summary>
        /// Durchschnittliche Motorumdrehung
        /// </summary>
        public float AverageEngineRounds
        {
            // Offsets 25..28; the byte after it, 29, is ConsumptionType.
            get { return MDLibrary.BufferConvert.GetFloat4(Buffer, 25, 100.0f); }
            set { MDLibrary.BufferConvert.SetFloat4(Buffer, value, 25, 100.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_AVGRPM; }
        }

        /// <summary>
        /// The numbers match the byte stored at offset 29: 0 for per-distance, 1 for per-hour.
        /// </summary>
        public enum ConsumptionTypes
        {
            LiterPer100km = 0,
            LiterPerHour = 1
        }

        /// <summary>
        /// Aktuelle Verbrauchstyp (l/100km oder l/h)
        /// </summary>
        public ConsumptionTypes ConsumptionType
        {
            // ConsumptionType is the byte at 29, just before the CurrentConsumption field at 30.
            get { return (Buffer[29] != 0) ? ConsumptionTypes.LiterPerHour : ConsumptionTypes.LiterPer100km; }
            // Only LiterPerHour writes 1 and any other value writes 0; on reading, any non-zero
            // byte counts as LiterPerHour. Setting the type marks no valid flag.
            set { Buffer[29] = (byte)((value == ConsumptionTypes.LiterPerHour)?1:0); }
        }

        /// <summary>
        /// Aktuelle Verbrauch
        /// </summary>
        public float CurrentConsumption
        {
            // Offsets 30..33. The unit of this number is given by ConsumptionType, not by this
            // field.
            get { return MDLibrary.BufferConvert.GetFloat4(Buffer, 30, 100.0f); }
            set { MDLibrary.BufferConvert.SetFloat4(Buffer, value, 30, 100.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_CURFUEL; }
        }
        /// <summary>
        /// Durchschnittsverbrauch
        /// </summary>
        public float AverageConsumption
        {
            // Offsets 34..37, same factor as the current consumption.
            get { return MDLibrary.BufferConvert.GetFloat4(Buffer, 34, 100.0f); }
            set { MDLibrary.BufferConvert.SetFloat4(Buffer, value, 34, 100.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_AVGFUEL; }
        }

        /// <summary>
        /// Gesamtverbrauch
        /// </summary>
        public float Consumption
        {
            // Offsets 38..41, with factor 1000000.0f instead of the 100.0f used by the current and
            // average values.
            get { return MDLibrary.BufferConvert.GetFloat4(Buffer, 38, 1000000.0f); }
            set { MDLibrary.BufferConvert.SetFloat4(Buffer, value, 38, 1000000.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_FUEL; }
        }

        /// <summary>
        /// gefahrene Strecke
        /// </summary>
        public float Distance
        {
            // Offsets 42..45, with factor 100000.0f.
            get { return MDLibrary.BufferConvert.GetFloat4(Buffer, 42, 100000.0f); }
            set { MDLibrary.BufferConvert.SetFloat4(Buffer, value, 42, 100000.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_DIST; }
        }

        /// <summary>
        /// gesamte Fahrtzeit
        /// </summary>
        public TimeSpan TripTime
        {
            // Stored as whole milliseconds in 46..49. The setter truncates fractions of a
            // millisecond; for example, 1.5 s is stored as 1500. TripTimeInMilliseconds shares the
            // same bytes.
            get { UInt32 _val = MDLibrary.BufferConvert.GetUInt(Buffer, 46); return new TimeSpan(0, 0, 0, 0, (int)_val); }
            set { MDLibrary.BufferConvert.SetUInt(Buffer, (UInt32)value.TotalMilliseconds, 46); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_DURATION; }
        }
        /// <summary>
        /// gesamte Fahrtzeit in Millisekunden
        /// </summary>
        public UInt32 TripTimeInMilliseconds
        {
            // Raw millisecond view of TripTime; setting either property marks ECO_VALID_DURATION.
            get { return MDLibrary.BufferConvert.GetUInt(Buffer, 46); }
            set { MDLibrary.BufferConvert.SetUInt(Buffer, value, 46); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_DURATION; }
        }

        /// <summary>
        /// Zeit im Gang (einzeln)
        /// </summary>
        private EcoGearTime m_GearTime;
        /// <summary>
        /// Zeit im Gang (einzeln)
        /// </summary>
        public EcoGearTime GearTime
        {
            // m_GearTime lives outside the buffer and is independent of GearTimes: it is not
            // serialized, checksummed or copied by Clone.
            get { return m_GearTime; }
            set { m_GearTime = value; }
        }
        /// <summary>
        /// Zeit im Gang
        /// </summary>
        public EcoGearTime[] GearTimes
        {
            get
            {
                // Seven slots, gears 0 to 6, each a 4-byte millisecond count starting at offset 50
                // with a stride of 4. Gear n sits at 50 + 4n, so gear 6 ends at byte 77, just
                // before EngineOff at 78. A new array is built on every read, so changing its
                // entries does not touch the buffer.
                EcoGearTime[] timespans = { new EcoGearTime(), new EcoGearTime(), new EcoGearTime(), new EcoGearTime(), new EcoGearTime(), new EcoGearTime(), new EcoGearTime() };
                UInt32 _val = MDLibrary.BufferConvert.GetUInt(Buffer, 50);
                timespans[0] = new EcoGearTime(0, new TimeSpan(0, 0, 0, 0, (int)_val));
                _val = MDLibrary.BufferConvert.GetUInt(Buffer, 54);
                timespans[1] = new EcoGearTime(1, new TimeSpan(0, 0, 0, 0, (int)_val));
                _val = MDLibrary.BufferConvert.GetUInt(Buffer, 58);
                timespans[2] = new EcoGearTime(2, new TimeSpan(0, 0, 0, 0, (int)_val));
                _val = MDLibrary.BufferConvert.GetUInt(Buffer, 62);
                timespans[3] = new EcoGearTime(3, new TimeSpan(0, 0, 0, 0, (int)_val));
                _val = MDLibrary.BufferConvert.GetUInt(Buffer, 66);
                timespans[4] = new EcoGearTime(4, new TimeSpan(0, 0, 0, 0, (int)_val));
                _val = MDLibrary.BufferConvert.GetUInt(Buffer, 70);
                timespans[5] = new EcoGearTime(5, new TimeSpan(0, 0, 0, 0, (int)_val));
                _val = MDLibrary.BufferConvert.GetUInt(Buffer, 74);
                timespans[6] = new EcoGearTime(6, new TimeSpan(0, 0, 0, 0, (int)_val));

                return timespans;
            }
            // All seven slots are zeroed first, so gears missing from the assigned array read back
            // as zero instead of keeping old values. This setter marks no valid flag.
            set
            {
                // reset all gear times
                MDLibrary.BufferConvert.SetUInt(Buffer, 0, 50);
                MDLibrary.BufferConvert.SetUInt(Buffer, 0, 54);
                MDLibrary.BufferConvert.SetUInt(Buffer, 0, 58);
                MDLibrary.BufferConvert.SetUInt(Buffer, 0, 62);
                MDLibrary.BufferConvert.SetUInt(Buffer, 0, 66);
                MDLibrary.BufferConvert.SetUInt(Buffer, 0, 70);
                MDLibrary.BufferConvert.SetUInt(Buffer, 0, 74);

                // Entries are written in array order, so a later entry for the same gear
                // overwrites an earlier one.
                for (int i = 0; i < value.Length; i++)
                {
                    EcoGearTime _tmp = (EcoGearTime)value[i];
                    // A gear of 7 or higher is folded into slot 0 at offset 50. Example: gear 9
                    // with 2 s writes 2000 to offset 50, replacing any gear 0 time written before
                    // it.
                    if (_tmp.Gear < 7)
                    {
                        MDLibrary.BufferConvert.SetUInt(Buffer, (UInt32)_tmp.TimeSpan.TotalMilliseconds, 50 + (int)_tmp.Gear * 4);
                    }
                    else
                        MDLibrary.BufferConvert.SetUInt(Buffer, (UInt32)_tmp.TimeSpan.TotalMilliseconds, 50);
                }
            }
        }
        /// <summary>
        /// Einzelne Gangzeit setzen
        /// </summary>
        /// <param name="Gear">Gang (0 ... 6)</param>
        /// <param name="time">Zeit</param>
        public void SetGearTime(UInt32 Gear, TimeSpan time)
        {
            // Same slot rule as the GearTimes setter, but only one slot changes and the others
            // keep their values; no valid flag is set. Example: gear 2 with 90 s writes 90000 to
            // offset 58.
            if (Gear < 7)
            {
                MDLibrary.BufferConvert.SetUInt(Buffer, (UInt32)time.TotalMilliseconds, 50 + (int)Gear * 4);
            }
            else
                MDLibrary.BufferConvert.SetUInt(Buffer, (UInt32)time.TotalMilliseconds, 50);
        }
        /// <summary>
        /// Einzelne Gangzeit in Millisekunden setzen
        /// </summary>
        /// <param name="Gear">Gang (0 ... 6)</param>
        /// <param name="ms">Zeit in Millisekunden</param>
        public void SetGearTime(UInt32 Gear, UInt32 ms)
        {
            // Millisecond variant of the same rule; a gear of 7 or higher also lands in slot 0.
            if (Gear < 7)
            {
                MDLibrary.BufferConvert.SetUInt(Buffer, ms, 50 + (int)Gear * 4);
            }
            else
                MDLibrary.BufferConvert.SetUInt(Buffer, ms, 50);
        }
        /// <summary>
        /// Motor Off Zeit
        /// </summary>
        public TimeSpan EngineOff
        {
            // Bytes 78..81, stored in milliseconds and read back as a TimeSpan.
            get { UInt32 _val = MDLibrary.BufferConvert.GetUInt(Buffer, 78); return new TimeSpan(0, 0, 0, 0, (int)_val); }
            set { MDLibrary.BufferConvert.SetUInt(Buffer, (UInt32)value.TotalMilliseconds, 78); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_ENGOFF; }
        }
        /// <summary>
        /// Anzahl Schaltvorgänge 
        /// </summary>
        public UInt32 GearChangings
        {
            // Bytes 82..85, a plain count.
            get { return MDLibrary.BufferConvert.GetUInt(Buffer, 82); }
            set { MDLibrary.BufferConvert.SetUInt(Buffer, value, 82); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_NUMSHIFT; }
        }

        /// <summary>
        /// Gesamte Bremszeit
        /// </summary>
        public TimeSpan BrakeTime
        {
            // Bytes 86..89, stored in milliseconds like the other durations.
            get { UInt32 _val = MDLibrary.BufferConvert.GetUInt(Buffer, 86); return new TimeSpan(0, 0, 0, 0, (int)_val); }
            set { MDLibrary.BufferConvert.SetUInt(Buffer, (UInt32)value.TotalMilliseconds, 86); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_TIME_BRAKES; }
        }

        /// <summary>
        /// CO2 Emission
        /// </summary>
        public float Emission
        {
            // Bytes 90..93, with factor 1000000.0f like Consumption.
            get { return MDLibrary.BufferConvert.GetFloat4(Buffer, 90, 1000000.0f); }
            set { MDLibrary.BufferConvert.SetFloat4(Buffer, value, 90, 1000000.0f); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_CO2; }
        }

        /// <summary>
        /// aktueller geschalteter Gang
        /// </summary>
        public UInt32 Gear
        {
            // Only the single byte at 94 is kept. The setter casts to byte, so 300 is stored and
            // read back as 44.
            get { return Buffer[94]; }
            set { Buffer[94] = (byte)(value); ValidFlags |= EcoFile.ValidFlags.ECO_VALID_GEAR; }
        }

        /// <summary>
        /// Gibt an, ob die Bremsen gezogen werden
        /// </summary>
        public bool Brake
        {
            get
            {
                // Any non-zero byte at 95 reads as true; the setter only ever writes 0 or 1.
                if (Buffer[95] != 0) return true;
                return false;
            }
            set
            {
                Buffer[95] = (byte)((value) ? 1 : 0);
                ValidFlags |= EcoFile.ValidFlags.ECO_VALID_BRAKES;
            }
        }
		
        /// <summary>
        /// Prüfsumme des Aufzeichnungsdatenpunkts
        /// </summary>
        public virtual UInt16 Checksum
        {
            // In the V2 layout the checksum is the last two bytes, 96..97 of the 98-byte array,
            // and GetChecksum and CheckSum cover every byte before it. EcoFileData_V3 moves it to
            // 124.
            get { return BufferConvert.GetUShort(buffer, 96); }
            set { BufferConvert.SetUShort(buffer, value, 96); }
        }

        /// <summary>
        /// Länge des Datenpunktes 
        /// </summary>
        public Int32 Length
        {
            // Follows the current array: 98 for this class and 126 for EcoFileData_V3.
            get { return buffer.Length; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EcoFileData()
        {
            // Replaces the 94-byte array from the field initializer with the 98-byte V2 record.
            // Gear, Brake and Checksum at offsets 94..97 need this size.
            Buffer = new byte[98];
        }

        /// <summary>
        /// setzt den Index des Datenzeigers
        /// </summary>
        /// <param name="index">Index</param>
        public void SetIndex(Int32 index)
        {
            // The cast keeps only the low 16 bits, so 70000 becomes 4464.
            Index = (UInt16)index;
        }

        /// <summary>
        /// Schreibt den Datenpunkt in einen StreamWriter
        /// </summary>
        /// <param name="stream">StreamWriter</param>
        /// <returns>Erfolg</returns>
        public bool WriteText(StreamWriter stream)
        {
          
            // Writes the ToString line with no line break after it. Any exception from the writer
            // is caught and reported as false.
            try
            {
                stream.Write(ToString());
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }


        /// <summary>
        /// Schreibt den Datenpunkt in einen Ausgabestream
        /// </summary>
        /// <param name="stream">Ausgabestream</param>
        /// <returns>Erfolg</returns>
        public bool Write(Stream stream)
        {
            // The checksum is recomputed before writing, so the bytes sent always end with a
            // checksum over the bytes before it, whatever properties were changed earlier.
            Checksum = GetChecksum();

            try
            {
                // The full array is written, so a V2 point takes 98 bytes and a V3 point 126. Any
                // exception gives false.
                stream.Write(Buffer, 0, Buffer.Length);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// liest den Datenpunkt von einen Eingabestream
        /// </summary>
        /// <param name="stream">Eingabestream</param>
        /// <returns>Erfolg</returns>
        public bool Read(Stream stream)
        {
            try
            {
                // A read that yields zero bytes means the stream is exhausted and gives false.
                if (stream.Read(Buffer, 0, Buffer.Length) == 0) return false;
                CheckSum();
            }
            catch (EndOfStreamException)
            {
                // Only EndOfStreamException is turned into false; other exceptions from the stream
                // reach the caller.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prüfsumme berechnen
        /// </summary>
        /// <returns>Prüfsumme</returns>
        public UInt16 GetChecksum()
        {
            // Copies every byte except the trailing two that hold the checksum, then hands them to
            // CheckSum.GetChecksum: 96 bytes for V2 and 124 for V3.
            byte[] buf = new byte[Buffer.Length - 2];

            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = Buffer[i];
            }
            return MDLibrary.CheckSum.GetChecksum(buf);
        }

        /// <summary>
        /// Prüft die Prüfsumme.
        /// </summary>
        /// <returns>wahr: Prüfsumme stimmt überein; falsch: Prüfsumme stimmt nicht überein</returns>
        public bool CheckSum()
        {
            // Recomputes the checksum the same way as GetChecksum and compares it with the stored
            // Checksum, which the V3 override reads from offset 124.
            byte[] buf = new byte[Buffer.Length - 2];

            for (int i = 0; i < buf.Length; i++)
            {
                buf[i] = Buffer[i];
            }

            if (Checksum != MDLibrary.CheckSum.GetChecksum(buf)) return false;
            return true;
        }

        /// <summary>
        /// Erstellt eine Kopie des Datenpunkts
        /// </summary>
        public virtual IEcoFileData Clone()
        {
            // Only the buffer is copied, byte by byte, into a new instance of the same length;
            // Index and GearTime keep their defaults on the copy. The copy owns its own array, so
            // later changes to one do not affect the other.
            EcoFileData _result = new EcoFileData();

            for (int i = 0; i < Buffer.Length; i++)
                _result.Buffer[i] = Buffer[i];
            return _result;
        }

        /// <summary>
        /// Erstellt einen CSV-String können 
        /// </summary>
        /// <param name="seperator">CSV-Separator</param>
        /// <param name="include">Ankerzeichen</param>
        /// <returns>CSV-String</returns>
        public string ToCSVString(char seperator, char include)
        {
            // Uses the UI culture of the current thread, so decimal separators follow that
            // thread's display language.
            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            return ToCSVString(seperator, include, ci);
        }
        /// <summary>
        /// Erstellt einen CSV-String können 
        /// </summary>
        /// <param name="seperator">CSV-Separator</param>
        /// <param name="include">Ankerzeichen</param>
        /// <param name="ci">CultureInfo - Um welche Sprache es hierbei geht</param>
        /// <returns>CSV-String</returns>
        public string ToCSVString(char seperator, char include, CultureInfo ci)
        {
            StringBuilder _sb = new StringBuilder();

            // Each field is enclosed by the include character on both sides, unless include is the
            // NUL character, and is then followed by the separator. Example: with separator ','
            // and include '"', a speed of 12.5 becomes "12.5",. Unlike ToString, the timestamp is
            // written unscaled.
            _sb.Append((include != 0 ? include.ToString() : "") + Timestamp.ToString(ci) + (include != 0 ? include.ToString() : "") + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + CurrentSpeed.ToString(ci) + (include != 0 ? include.ToString() : "") + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + CurrentEngineRounds.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
          
            _sb.Append((include != 0 ? include.ToString() : "") + CurrentConsumption.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + AverageConsumption.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + Consumption.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);

            _sb.Append((include != 0 ? include.ToString() : "") + Distance.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + TripTime.TotalMinutes.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + AverageSpeed.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
            
            _sb.Append((include != 0 ? include.ToString() : "") + AverageEngineRounds.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
            // Gear and the TimeSpan fields use their own formatting, not ci. A gear time of 90 s
            // therefore appears as 00:01:30, not in minutes as in ToString.
            _sb.Append((include != 0 ? include.ToString() : "") + Gear.ToString() + (include != 0 ? include.ToString() : "")  + seperator);
            // GearTimes rebuilds its seven-entry array on every pass; the catch writes a zero
            // formatted with ci instead of a time.
            for (UInt32 i = 0; i < 7; i++)
            {
                try
                {
                    _sb.Append((include != 0 ? include.ToString() : "") + GearTimes[(int)i].TimeSpan.ToString() + (include != 0 ? include.ToString() : "") + seperator);
                }
                catch (Exception)
                {
                    float _float = 0;
                    _sb.Append((include != 0 ? include.ToString() : "") + _float.ToString(ci) + (include != 0 ? include.ToString() : "") + seperator);
                }
            }

            _sb.Append((include != 0 ? include.ToString() : "") + EngineOff.ToString() + (include != 0 ? include.ToString() : "")  + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + GearChangings.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + BrakeTime.ToString() + (include != 0 ? include.ToString() : "")  + seperator);
            // The brake state fills two fields, '1;1' or '0;0', joined by a semicolon whatever
            // separator was chosen.
            _sb.Append((include != 0 ? include.ToString() : "") + ((Brake) ? ("1;1") : ("0;0")) + (include != 0 ? include.ToString() : "")  + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + Emission.ToString(ci) + (include != 0 ? include.ToString() : "") + seperator);

            _sb.Append((include != 0 ? include.ToString() : "") + AccDecceleration.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
            _sb.Append((include != 0 ? include.ToString() : "") + RetarderSet.ToString(ci) + (include != 0 ? include.ToString() : "")  + seperator);
            // The last field gets no trailing separator.
            _sb.Append((include != 0 ? include.ToString() : "") + RetarderState.ToString(ci) + (include != 0 ? include.ToString() : ""));

            return _sb.ToString();
        }
        /// <summary>
        /// gibt einen Text zurück, der zur Ausgabe in ASCII-Text-Dateien verwendet wird.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb = new StringBuilder();
            // A fixed en-US culture makes the decimal point '.' on every machine, so number text
            // never clashes with the ';' between fields.
            CultureInfo ci = new System.Globalization.CultureInfo("en-US");

            _sb.Append("V2" + ";");
            // The raw timestamp is multiplied by 1.024 in float and truncated; for example, 1000
            // gives 1024.
            UInt32 time = (UInt32)((float)Timestamp * 1.024f);
            _sb.Append(time.ToString() + ";");
            _sb.Append(CurrentSpeed.ToString("0.00", ci) + ";");
            _sb.Append(CurrentEngineRounds.ToString("0.00", ci) + ";");

            _sb.Append(CurrentConsumption.ToString("0.000", ci) + ";");
            _sb.Append(AverageConsumption.ToString("0.000", ci) + ";");
            _sb.Append(Consumption.ToString("0.000", ci) + ";");

            _sb.Append(Distance.ToString("0.000", ci) + ";");
            _sb.Append(TripTime.TotalMinutes.ToString("0.000", ci) + ";");
            _sb.Append(AverageSpeed.ToString("0.00", ci) + ";");

            _sb.Append(AverageEngineRounds.ToString("0.00", ci) + ";");
            _sb.Append(Gear.ToString() + ";");
            // Gear times are printed in minutes with three decimals; for example, 90000 ms in gear
            // 2 prints as 1.500.
            for (UInt32 i = 0; i < 7; i++)
            {
                try
                {
                    _sb.Append(GearTimes[(int)i].TimeSpan.TotalMinutes.ToString("0.000", ci) + ";");
                }
                catch (Exception)
                {
                    // The fallback uses two decimals instead of the three used for real values.
                    _sb.Append("0.00;");
                }
            }

            _sb.Append(EngineOff.TotalMinutes.ToString("0.000", ci) + ";");
            _sb.Append(GearChangings.ToString("0", ci) + ";");
            _sb.Append(BrakeTime.TotalMinutes.ToString("0.000", ci) + ";");
            // The brake state fills two columns with the same value.
            _sb.Append(((Brake) ? ("1;1") : ("0;0")) + ";");
            _sb.Append(Emission.ToString("0.000", ci) + ";");

            _sb.Append(AccDecceleration.ToString("0.000", ci) + ";");
            _sb.Append(RetarderSet.ToString("0", ci) + ";");
            // Last V2 field, with no trailing semicolon.
            _sb.Append(RetarderState.ToString("0", ci));

            return _sb.ToString();
        }
    }

    /// <summary>
    /// ECO-File V3 Datenzeiger
    /// </summary>
    public class EcoFileData_V3 : EcoFileData
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public EcoFileData_V3() 
        {
            // The base constructor has already set a 98-byte array; this replaces it with the
            // 126-byte V3 record. That makes offsets 96..125 available, sets Length to 126 and
            // makes Read and Write move 126 bytes.
            Buffer = new byte[126];
        }
        /// <summary>
        /// Zeigt, welche Inhalte der Datenpunkt enthält
        /// </summary>
        new public EcoFile_V3.ValidFlags ValidFlags
        {
            // Hides the base property with the V3 flag enum but reads and writes the same four
            // bytes at offset 2. Base setters and V3 setters therefore OR into one shared flag
            // word.
            get { return (EcoFile_V3.ValidFlags)MDLibrary.BufferConvert.GetUInt(Buffer, 2); }
            set { MDLibrary.BufferConvert.SetUInt(Buffer, (UInt32)value, 2); }
        }

        /// <summary>
        /// Prüfsumme des Aufzeichnungsdatenpunkts
        /// </summary>
        public override UInt16 Checksum
        {
            // In V3, offset 96 holds Accelerator, so the checksum moves to the last two bytes,
            // 124..125. GetChecksum and CheckSum still cover everything before it.
            get { return BufferConvert.GetUShort(Buffer, 124); }
            set { BufferConvert.SetUShort(Buffer, value, 124); }
        }

        /// <summary>
        /// Erstellt eine Kopie des Datenpunkts
        /// </summary>
        public override IEcoFileData Clone()
        {
            // Must create an EcoFileData_V3 so the copy gets a 126-byte array. The base Clone
            // would build a 98-byte object while copying 126 bytes into it.
            EcoFileData_V3 _result = new EcoFileData_V3();

            for (int i = 0; i < Buffer.Length; i++)
                _result.Buffer[i] = Buffer[i];
            return _result;
        }

        /// <summary>
        /// Gaspedalposition in Prozent
        /// </summary>
        public byte Accelerator
        {
            // Raw byte at 96; the setter marks no valid flag.
            get { return Buffer[96]; }
            set { Buffer[96] = value; }
        }

        /// <summary>
        /// Drehmoment
        /// </summary>
        public UInt16 Torque
        {
            // Torque occupies bytes 97 and 98, between Accelerator at 96 and FuelType at 99.
            get { return BufferConvert.GetUShort(Buffer, 97); }
            // Setting the torque marks no valid flag.
            set { BufferConvert.SetUShort(Buffer, value, 97); }
        }

        /// <summary>
        /// The numbers match the byte stored at offset 99.
        /// </summary>
        public enum FuelTypes
        {
            Gasoline = 0,
            Diesel = 1,
            Gas = 2,
            Electro = 3
        }

        /// <summary>
        /// Kraftstoffart des Fahrzeuges
        /// 0 - Gasoline
        /// 1 - Diesel
        /// 2 - CNG
        /// 3 - Electro
        /// </summary>
        public FuelTypes FuelType
        {
            get
            {
                // The byte is cast without a range check, so a stored 7 comes back as an unnamed
                // FuelTypes value and ToString prints it as 7.
                return (FuelTypes)Buffer[99];
            }
            set
            {
                Buffer[99] = (byte)value;
            }
        }

        /// <summary>
        /// aktuell Gaskonsum
        /// </summary>
        public float CurrentGasConsumption
        {
            get { return BufferConvert.GetFloat4(Buffer, 100, 100); }
            // Offsets 100..103 with factor 100. All three gas setters mark the same ECO_VALID_GAS
            // flag, so the flag cannot tell which of them was set.
            set { BufferConvert.SetFloat4(Buffer, value, 100, 100); ValidFlags |= EcoFile_V3.ValidFlags.ECO_VALID_GAS; }
        }
        /// <summary>
        /// Durchschnittsverbrauch
        /// </summary>
        public float AverageGasConsumption
        {
            get { return BufferConvert.GetFloat4(Buffer, 104, 100); }
            // Offsets 104..107, with the same factor as the current gas value.
            set { BufferConvert.SetFloat4(Buffer, value, 104, 100); ValidFlags |= EcoFile_V3.ValidFlags.ECO_VALID_GAS; }
        }

        /// <summary>
        /// Gesamtverbrauch
        /// </summary>
        public float ConsumptionGas
        {
            // Offsets 108..111, with factor 1000000.0f like the other totals.
            get { return BufferConvert.GetFloat4(Buffer, 108, 1000000.0f); }
            set { BufferConvert.SetFloat4(Buffer, value, 108, 1000000.0f); ValidFlags |= EcoFile_V3.ValidFlags.ECO_VALID_GAS; }
        }

        /// <summary>
        /// aktuell Stromkonsum
        /// </summary>
        public float CurrentElectroConsumption
        {
            get { return BufferConvert.GetFloat4(Buffer, 112, 100); }
            // Offsets 112..115; the three electric setters share ECO_VALID_ELEKTRO.
            set { BufferConvert.SetFloat4(Buffer, value, 112, 100); ValidFlags |= EcoFile_V3.ValidFlags.ECO_VALID_ELEKTRO; }
        }
        /// <summary>
        /// Durchschnittsverbrauch
        /// </summary>
        public float AverageElectroConsumption
        {
            get { return BufferConvert.GetFloat4(Buffer, 116, 100); }
            // Offsets 116..119, with factor 100.
            set { BufferConvert.SetFloat4(Buffer, value, 116, 100); ValidFlags |= EcoFile_V3.ValidFlags.ECO_VALID_ELEKTRO; }
        }

        /// <summary>
        /// Gesamtverbrauch
        /// </summary>
        public float ConsumptionElectro
        {
            // Offsets 120..123, ending just before the checksum at 124.
            get { return BufferConvert.GetFloat4(Buffer, 120, 1000000.0f); }
            set { BufferConvert.SetFloat4(Buffer, value, 120, 1000000.0f); ValidFlags |= EcoFile_V3.ValidFlags.ECO_VALID_ELEKTRO; }
        }

        /// <summary>
        /// gibt einen Text zurück, der zur Ausgabe in ASCII-Text-Dateien verwendet wird.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sb = new StringBuilder();
            CultureInfo ci = new System.Globalization.CultureInfo("en-US");

            // Same columns as the V2 line but prefixed V3, with accelerator, torque, fuel type and
            // the gas and electric values appended.
            _sb.Append("V3" + ";");
            UInt32 time = (UInt32)((float)Timestamp * 1.024f);
            _sb.Append(time.ToString() + ";");
            _sb.Append(CurrentSpeed.ToString("0.00", ci) + ";");
            _sb.Append(CurrentEngineRounds.ToString("0.00", ci) + ";");

            _sb.Append(CurrentConsumption.ToString("0.000", ci) + ";");
            _sb.Append(AverageConsumption.ToString("0.000", ci) + ";");
            _sb.Append(Consumption.ToString("0.000", ci) + ";");

            _sb.Append(Distance.ToString("0.000", ci) + ";");
            _sb.Append(TripTime.TotalMinutes.ToString("0.000", ci) + ";");
            _sb.Append(AverageSpeed.ToString("0.00", ci) + ";");

            _sb.Append(AverageEngineRounds.ToString("0.00", ci) + ";");
            _sb.Append(Gear.ToString() + ";");
            for (UInt32 i = 0; i < 7; i++)
            {
                try
                {
                    _sb.Append(GearTimes[(int)i].TimeSpan.TotalMinutes.ToString("0.000", ci) + ";");
                }
                catch (Exception)
                {
                    _sb.Append("0.00;");
                }
            }

            _sb.Append(EngineOff.TotalMinutes.ToString("0.000", ci) + ";");
            _sb.Append(GearChangings.ToString("0", ci) + ";");
            _sb.Append(BrakeTime.TotalMinutes.ToString("0.000", ci) + ";");
            _sb.Append(((Brake) ? ("1;1") : ("0;0")) + ";");
            _sb.Append(Emission.ToString("0.000", ci) + ";");

            _sb.Append(AccDecceleration.ToString("0.000", ci) + ";");
            _sb.Append(RetarderSet.ToString("0", ci) + ";");
            _sb.Append(RetarderState.ToString("0", ci) + ";");
            _sb.Append(Accelerator.ToString("0", ci) + ";");
            _sb.Append(Torque.ToString("0", ci) + ";");
            // The fuel type is printed as its number; for example, Diesel prints as 1.
            _sb.Append(((UInt32)(FuelType)).ToString() + ";");

            _sb.Append(CurrentGasConsumption.ToString("0.000", ci) + ";");
            _sb.Append(AverageGasConsumption.ToString("0.000", ci) + ";");
            _sb.Append(ConsumptionGas.ToString("0.000", ci) + ";");

            _sb.Append(CurrentElectroConsumption.ToString("0.000", ci) + ";");
            _sb.Append(AverageElectroConsumption.ToString("0.000", ci) + ";");
            // Format '0' rounds to a whole number, so 12.6 prints as 13. This last field gets no
            // trailing semicolon.
            _sb.Append(ConsumptionElectro.ToString("0", ci));
            
            return _sb.ToString();
        }
    }
}
