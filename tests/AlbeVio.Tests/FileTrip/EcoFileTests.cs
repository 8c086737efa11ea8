/*
 * Writes trips with the library's own writers and reads them back: binary trips in versions 2 and
 * 3, the text DAT form and the chip-card driver file. MakeTrip builds a trip whose record values
 * follow the record index, and Save writes it into a temporary folder for each test. Load reads
 * only the header first to choose the version 2 or version 3 class, then reads the whole file,
 * since the versions use different record classes and sizes. The fault tests damage written bytes
 * and check how each version's reader counts and drops records.
 */
using System;
using System.IO;
using PribeVo.eco;
using PribeVo.EcoFileLib;
using Xunit;

namespace AlbeVio.Tests.FileTrip
{
    /// <summary>Binary trips V2/V3, text DAT, chip-card name file; files made with the project's own writers.</summary>
    public class EcoFileTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "filetrip_" + Guid.NewGuid().ToString("N"));

        public EcoFileTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        internal static void Fill(EcoFileData d, uint ts, float speed, float rpm, float fuel, float km, float acc)
        {
            d.Timestamp = ts; d.CurrentSpeed = speed; d.CurrentEngineRounds = rpm; d.CurrentConsumption = fuel;
            // Consumption is the current value divided by 1000: with 7.25 it is 0.00725, the
            // figure the round trip expects back.
            d.Consumption = fuel / 1000f; d.Distance = km; d.AccDecceleration = acc; d.Gear = 2;
        }

        internal static EcoFile MakeTrip(bool v3, int records)
        {
            EcoFile f = v3 ? new EcoFile_V3() : new EcoFile();
            f.Header.TripVersion = v3 ? 3u : 2u;
            f.Header.Serial = 4711;
            f.Header.TypeOfCar = 12;
            f.Header.TripBegin = new DateTime(2024, 3, 5, 14, 30, 15);
            for (int i = 0; i < records; i++)
            {
                EcoFileData d = v3 ? new EcoFileData_V3() : new EcoFileData();
                // For record i the timestamp is i*1000, speed 10.5*i, rpm 800+100*i and distance
                // 0.125*i. Acceleration is -1.25 on even indexes and 0.75 on odd ones, so record 2
                // has speed 21, rpm 1000 and distance 0.25.
                Fill(d, (uint)(i * 1000), 10.5f * i, 800 + 100 * i, 7.25f, 0.125f * i, i % 2 == 0 ? -1.25f : 0.75f);
                f.Data.Add(d);
            }
            return f;
        }

        string Save(EcoFile f, string name)
        {
            string path = Path.Combine(dir, name);
            using (FileStream fs = File.Create(path)) f.Write(fs);
            return path;
        }

        static EcoFile Load(string path)
        {
            EcoFileHeader h = EcoFileHelper.GetHeader(path);
            // The header decides the class, because an EcoFile reading a version 3 file would read
            // its records at the wrong size.
            EcoFile f = h.TripVersion == 3 ? new EcoFile_V3() : new EcoFile();
            using (FileStream fs = File.OpenRead(path)) f.Read(fs);
            return f;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BinaryTrip_WrittenAndReadBack(bool v3)
        {
            string path = Save(MakeTrip(v3, 3), v3 ? "v3.tra" : "v2.tra");
            // A 41-byte header plus fixed-size records of 98 bytes in V2 and 126 in V3, so three
            // records give 335 or 419 bytes.
            Assert.Equal(41 + 3 * (v3 ? 126 : 98), new FileInfo(path).Length);

            EcoFileHeader h = EcoFileHelper.GetHeader(path);
            Assert.Equal(4711u, h.Serial);
            Assert.Equal(12u, h.TypeOfCar);
            Assert.Equal(v3 ? 3u : 2u, h.TripVersion);
            Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 15), h.TripBegin);
            // The header's own checksum must hold for a header written by EcoFile.
            Assert.True(h.CheckSum());

            EcoFile f = Load(path);
            Assert.Equal(v3, f is EcoFile_V3);
            Assert.Equal(3, f.Data.Count);
            Assert.Equal(0, f.CheckSumErrors);
            EcoFileData d = (EcoFileData)f.Data[2];
            Assert.Equal(2000u, d.Timestamp);
            Assert.Equal(21f, d.CurrentSpeed, 3);
            Assert.Equal(1000f, d.CurrentEngineRounds, 3);
            Assert.Equal(7.25f, d.CurrentConsumption, 3);
            Assert.Equal(0.00725f, d.Consumption, 6);
            Assert.Equal(0.25f, d.Distance, 5);
            Assert.Equal(-1.25f, d.AccDecceleration, 3);
            Assert.Equal(0.75f, ((EcoFileData)f.Data[1]).AccDecceleration, 3);
            // Index is the record's position in the trip, set on reading.
            Assert.Equal(2, d.Index);
        }

        [Fact]
        public void MinMaxTime_IsTheRangeOfTheTimeAxis()
        {
            // Samples 1000 raw units (1024 ms) apart: the time axis runs from 0 to 2048 ms, in days.
            float[] range = EcoFileHelper.GetMinMaxTime(MakeTrip(false, 3));
            Assert.Equal(0f, range[0]);
            // Three samples 1000 raw units apart span 2000 units, which is 2048 ms. Divided by the
            // 86400 seconds of a day, that gives the end of the axis in days.
            Assert.Equal(2.048 / 86400, range[1], 9);
        }

        [Fact]
        public void TextDat_WrittenAndReadBack()
        {
            EcoFile f = MakeTrip(false, 2);
            EcoTextFileHeader th = f.GetTextFileHeader();
            // The text header carries driver, instructor, car and firmware fields the binary
            // header lacks. It is taken from the trip, filled and set back before writing.
            th.FirmwareVersion = new EcoFileHeader.Version(2, 3, 15);
            th.DriverLastName = "Doe"; th.DriverFirstName = "John";
            th.InstructorLastName = "Muster"; th.InstructorFirstName = "Max";
            th.DrivingCar = "VW Golf"; th.InputDate = new DateTime(2024, 3, 5);
            f.SetTextFileHeader(th);
            string path = Path.Combine(dir, "trip.dat");
            using (FileStream fs = File.Create(path)) Assert.True(f.WriteText(fs));

            EcoFile r = new EcoFile();
            using (FileStream fs = File.OpenRead(path)) r.ReadText(fs);
            EcoTextFileHeader rh = (EcoTextFileHeader)r.Header;
            Assert.Equal("Doe", rh.DriverLastName);
            Assert.Equal("Max", rh.InstructorFirstName);
            Assert.Equal("VW Golf", rh.DrivingCar);
            Assert.Equal(4711u, rh.Serial);
            // Serial and trip begin come from the binary header and must survive the text round
            // trip.
            Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 15), rh.TripBegin);
            Assert.Equal(2, r.Data.Count);
            EcoFileData d = (EcoFileData)r.Data[1];
            Assert.Equal(10.5f, d.CurrentSpeed, 2);
            Assert.Equal(900f, d.CurrentEngineRounds, 2);
            Assert.Equal(0.125f, d.Distance, 3);
            Assert.Equal(0.75f, d.AccDecceleration, 3);
            Assert.Equal(1, d.Index);
        }

        [Fact]
        public void DriverFile_NamesWrittenAndReadBack()
        {
            string path = Path.Combine(dir, "driver.idn");
            EcoDriverFile w = new EcoDriverFile { DriverSurname = "Doe", DriverForename = "John", TrainerSurname = "Müller", TrainerForename = "Max" };
            using (FileStream fs = File.Create(path)) Assert.True(w.Write(fs));
            byte[] raw = File.ReadAllBytes(path);
            Assert.Equal(new byte[] { 20, 2, 0xA7, (byte)'D' }, new[] { raw[0], raw[1], raw[2], raw[3] });

            EcoDriverFile r = new EcoDriverFile();
            Assert.True(r.Read(File.OpenRead(path)));
            Assert.Equal("Doe", r.DriverSurname);
            Assert.Equal("John", r.DriverForename);
            Assert.Equal("Müller", r.TrainerSurname);
            Assert.Equal("Max", r.TrainerForename);
        }

        // faults the jobs rest on

        [Theory]
        [InlineData(false, 2)]  // V2 drops the damaged record
        [InlineData(true, 3)]   // V3 counts it and keeps it
        public void WrongChecksum_CountedAndDroppedOnlyInV2(bool v3, int kept)
        {
            string path = Save(MakeTrip(v3, 3), "bad.tra");
            byte[] raw = File.ReadAllBytes(path);
            // Adds one to byte 10 of the second record, which lies past the 41-byte header and one
            // full record, so that record's checksum no longer matches.
            raw[41 + (v3 ? 126 : 98) + 10]++;           // speed byte of the second record
            File.WriteAllBytes(path, raw);

            EcoFile f = Load(path);
            Assert.Equal(1, f.CheckSumErrors);
            Assert.Equal(kept, f.Data.Count);
            // In V2 the damaged record is gone, and the third record, now second, carries Index 1.
            // In V3, Data[1] is the damaged record itself.
            Assert.Equal(1, ((EcoFileData)f.Data[1]).Index);
        }

        [Fact]
        public void ZeroChecksumRecords_DroppedAndEmptyTripThrows()
        {
            EcoFile f = MakeTrip(false, 1);
            ((EcoFileData)f.Data[0]).Buffer = new byte[98];   // all zero: checksum 0 matches
            string path = Save(f, "zero.tra");
            Assert.Throws<FileLoadException>(() => Load(path));
        }

        [Fact]
        public void V3Record_ClonedThroughInterface_KeepsAllFields()
        {
            EcoFileData_V3 d = new EcoFileData_V3();
            Fill(d, 5, 50, 2000, 6, 1, 0.5f);
            d.ConsumptionGas = 0.25f;
            // Cloning through the interface must keep the V3 type and the gas consumption that
            // only V3 records hold.
            IEcoFileData c = ((IEcoFileData)d).Clone();
            Assert.IsType<EcoFileData_V3>(c);
            Assert.Equal(0.25f, ((EcoFileData_V3)c).ConsumptionGas, 5);
        }

        [Fact]
        public void RecordFields_DoNotOverlap()
        {
            EcoFileData_V3 d = new EcoFileData_V3();
            d.CurrentConsumption = 7.3f;
            d.ConsumptionType = EcoFileData.ConsumptionTypes.LiterPerHour;
            d.FuelType = EcoFileData_V3.FuelTypes.Gas;
            d.Torque = 300;
            d.Accelerator = 40;
            // All five fields live in one record buffer. Each reading back its own value shows
            // that no setter wrote into another field's bytes.
            Assert.Equal(7.3f, d.CurrentConsumption, 3);
            Assert.Equal(EcoFileData.ConsumptionTypes.LiterPerHour, d.ConsumptionType);
            Assert.Equal(EcoFileData_V3.FuelTypes.Gas, d.FuelType);
            Assert.Equal(300, d.Torque);
            Assert.Equal(40, d.Accelerator);
        }
    }
}
