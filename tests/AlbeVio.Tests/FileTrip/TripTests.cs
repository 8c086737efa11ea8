/*
 * Loads trips from .tra files that MakeTra builds from a fixed seven-sample table. It checks the
 * figures Trip derives from them, the values and start-time editing on its TripControl page, and
 * saving, merging and writing back. LoadTrip reads the header first and makes a version 3 Trip
 * only when the header says 3, then reads the file and records its path. Tests that open modal
 * dialogs answer or close them from a Windows Forms timer while the call that opened the dialog is
 * still running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PribeVo.eco;
using PribeVo.eco.EcoTrip;
using PribeVo.EcoFileLib;
using Xunit;
using Types = PribeVo.eco.AlbeVioBase.OutputAverageConsumeTypes;

namespace AlbeVio.Tests.FileTrip
{
    /// <summary>A trip's figures, its page (TripControl) and save / merge, on .tra files made with EcoFile.</summary>
    public class TripTests : IDisposable
    {
        /// <summary>
        /// Each test instance has its own temporary folder, removed on Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "filetrip_" + Guid.NewGuid().ToString("N"));

        public TripTests() { Directory.CreateDirectory(dir); }
        public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

        // ts ticks (x1.024 ms), speed, rpm, gear, brake, current consumption, distance km
        static readonly float[][] Samples =
        {
            new float[] { 0,    0,  800, 0, 0, 0, 0 },
            new float[] { 1000, 20, 1500, 1, 0, 8, 0.01f },
            new float[] { 2000, 30, 1800, 2, 1, 6, 0.02f },
            new float[] { 3000, 25, 1200, 0, 1, 0, 0.03f },   // rolling, fuel cut-off, braking
            new float[] { 4000, 0,  800, 0, 0, 0, 0.03f },    // stand, engine on
            new float[] { 5000, 15, 1400, 1, 0, 7, 0.04f },
            new float[] { 6000, 0,  0,   0, 0, 0, 0.05f },    // stand, engine off
        };

        internal static string MakeTra(string dir, string name, bool v3, DateTime begin)
        {
            EcoFile f = v3 ? new EcoFile_V3() : new EcoFile();
            f.Header.TripVersion = v3 ? 3u : 2u;
            f.Header.Serial = 815;
            f.Header.TripBegin = begin;
            foreach (float[] s in Samples)
            {
                EcoFileData d = v3 ? new EcoFileData_V3() : new EcoFileData();
                d.Timestamp = (uint)s[0]; d.CurrentSpeed = s[1]; d.CurrentEngineRounds = s[2]; d.Gear = (uint)s[3];
                d.Brake = s[4] != 0; d.CurrentConsumption = s[5]; d.Distance = s[6];
                // Consumption grows by 0.08 l per km, so at the last distance of 0.05 km it is
                // 0.004 l, which gives 8 l/100km.
                d.Consumption = s[6] * 0.08f;                // 8 l/100km
                d.AverageConsumption = 8; d.AverageSpeed = 18; d.AverageEngineRounds = 1200;
                // Trip time in ms is the raw tick count times 1.024, so the last sample, at 6000
                // ticks, lies at 6144 ms.
                d.TripTimeInMilliseconds = (uint)(s[0] * 1.024f);
                // Emission grows by 0.212 kg per km, reaching 0.0106 kg at the end. The V3 gas
                // figure grows by 0.05 per km, reaching 0.0025.
                d.Emission = s[6] * 0.212f;
                if (v3) { ((EcoFileData_V3)d).ConsumptionGas = s[6] * 0.05f; }
                f.Data.Add(d);
            }
            string path = Path.Combine(dir, name);
            using (FileStream fs = File.Create(path)) f.Write(fs);
            return path;
        }

        // as Project does: the header picks the version
        internal static Trip LoadTrip(string path)
        {
            Trip trip = new Trip();
            EcoFileHeader header = EcoFileHelper.GetHeader(path);
            // Only version 3 needs the versioned constructor; any other version is read with the
            // default Trip.
            if (header.TripVersion == 3) trip = new Trip((int)header.TripVersion);
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read)) trip.Read(fs);
            trip.Filename = path;
            return trip;
        }

        static readonly DateTime Begin = new DateTime(2024, 3, 5, 14, 30, 0);

        [Fact]
        public void TripFigures_FromLoadedTra()
        {
            Trip t = LoadTrip(MakeTra(dir, "a.tra", false, Begin));
            // Duration is the last sample's time: 6000 ticks times 1.024 ms.
            Assert.Equal(6144, t.GetDuration().TotalMilliseconds);
            Assert.Equal(0.05f, t.GetDistance(true), 5);
            Assert.Equal(18f, t.GetAverageSpeed(true), 3);
            Assert.Equal(8f, t.GetAverageConsume(true, true, Types.Standard), 3);                 // l/100km
            // 0.05 km over 0.004 l is 12.5 km per litre. Per hour, it is 0.004 l over 6.144 s
            // taken in hours.
            Assert.Equal(12.5f, t.GetAverageConsume(true, true, Types.DistancePerVolume), 2);     // 0.05 km / 0.004 l
            Assert.Equal(0.004f / (6.144f / 3600), t.GetAverageConsume(true, true, Types.VolumePerHour), 3);
            // Without a factor, the device's own emission value is used: 0.05 km times 0.212. With
            // 2640 g per litre it is 0.004 l times 2640 g, which is 0.01056 kg in total or 211.2 g
            // per km.
            Assert.Equal(0.0106f, t.GetCO2Emission(true, true, Types.Standard), 5);              // device kg
            Assert.Equal(0.004f * 2640 / 1000, t.GetCO2Emission(true, true, 2640f, Types.Standard), 5);
            Assert.Equal(0.004f * 2640 / 0.05f, t.GetCO2Emission(false, true, 2640f, Types.Standard), 1); // g/km
            Assert.Equal(1, t.GetBrakeCount());
            // Brake is set on two successive samples: one braking lasting two 1024 ms steps.
            Assert.Equal(2048, t.GetBrakeTime().TotalMilliseconds);
            Assert.Equal(1, t.GetStands(false));
            Assert.Equal(1, t.GetStands(true));
            Assert.Equal(1024, t.GetStandsTime(false).TotalMilliseconds);
            // The sample at speed 25 in gear 0 with no consumption is the single rolling step,
            // covering 0.01 km from 0.02 to 0.03.
            Assert.Equal(1024, t.GetRollingTime().TotalMilliseconds);
            Assert.Equal(0.01f, t.GetRollingDistance(true), 5);
            Assert.Equal(1024, t.GetShutdownTime().TotalMilliseconds);
            // Gear time is counted in 1024 ms steps per gear index: three steps for index 0, two
            // for 1 and one for 2.
            Assert.Equal(new uint[] { 3072, 2048, 1024 }, t.GetGearTime(t.Data.Count - 1));
            Assert.Equal(3, t.GetGearShifts());
        }

        [Fact]
        public void TripPage_ShowsValues_AndEditsStartTime()
        {
            Trip t = LoadTrip(MakeTra(dir, "b.tra", false, Begin));
            DateTime edited = new DateTime(2024, 3, 6, 9, 15, 0);
            using (Form host = new Form { Width = 1000, Height = 700 })
            {
                TripControl c = (TripControl)t.GetControl();
                c.OutputAverageConsume = Types.Standard;
                c.Dock = DockStyle.Fill;
                c.DateTimeChanged += (s, e) => ((Trip)s).Header.TripBegin = e.NewDateTime;   // as ProjectForm does
                host.Controls.Add(c);
                host.Show();
                // Lets the shown control process its pending messages before the text boxes are
                // read.
                Application.DoEvents();

                Assert.Equal("0.05 km", Text(c, "txtDistance"));
                Assert.Equal("8.00 l/100km", Text(c, "txtConsumeAvg"));
                Assert.Equal("1", Text(c, "txtBrake"));
                Assert.Equal("3", Text(c, "txtGearShifts"));
                Assert.Equal("815", Text(c, "txtSerial"));
                Assert.Equal("1", Text(c, "txtStandStillsEOn"));
                // The page shows one stand with the engine on and two stands overall, since the
                // last sample has the engine off.
                Assert.Equal("2", Text(c, "txtStandOverall"));
                Assert.True(Find(c, "txtDuration").Visible);

                // The timer polls for the date dialog. Its Tick runs while the edit button's click
                // is still being handled; it sets the new time and accepts the dialog, and the
                // DateTimeChanged handler then stores that time in the trip's header.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += (s, e) =>
                {
                    frmDateTimeEdit dlg = Application.OpenForms.OfType<frmDateTimeEdit>().FirstOrDefault();
                    if (dlg == null) return;
                    timer.Stop();
                    // The dialog opens with the trip's current begin time.
                    Assert.Equal(Begin, dlg.DateTime);
                    dlg.DateTime = edited;
                    dlg.AcceptButton.PerformClick();
                };
                timer.Start();
                ((Button)Find(c, "btnEditDateTime")).PerformClick();
                timer.Dispose();
            }
            Assert.Equal(edited, t.Header.TripBegin);
        }

        [Fact]
        public void SaveAndMerge_WriteTraThatLoadsBack()
        {
            Trip t = LoadTrip(MakeTra(dir, "c.tra", false, Begin));
            t.Header.TripBegin = Begin.AddHours(1);
            // The begin time is moved one hour and flagged as changed. The saved name, built from
            // the begin time, ends with the new hour.
            t.IsStartTimeChanged = true;
            Assert.True(t.Save(dir));
            Assert.EndsWith(" 2024-03-05_15#30.tra", t.Filename);
            Trip back = LoadTrip(t.Filename);
            Assert.Equal(Begin.AddHours(1), back.Header.TripBegin);
            Assert.Equal(7, back.Data.Count);

            Trip second = LoadTrip(MakeTra(dir, "d.tra", false, Begin.AddHours(3)));
            // Merging two seven-sample trips gives 14 samples, and the second trip's distance is
            // added on, 0.05 plus 0.05. The merged trip has its own file, which loads back the
            // same.
            Trip merged = back.Merge(second);
            Assert.Equal(14, merged.Data.Count);
            Assert.Equal(0.10f, merged.GetDistance(true), 4);
            Trip mergedBack = LoadTrip(merged.Filename);
            Assert.Equal(14, mergedBack.Data.Count);
            Assert.Equal(0.10f, mergedBack.GetDistance(true), 4);
        }

        // faults the jobs rest on

        [Fact]
        public void Progress_ForwardedFromEcoFile()
        {
            string path = MakeTra(dir, "p.tra", false, Begin);
            Trip t = new Trip();
            List<EcoFile.ProgressEventArgs.ProgressTypes> seen = new List<EcoFile.ProgressEventArgs.ProgressTypes>();
            t.Progress += (s, e) => seen.Add(e.ProgressType);
            using (FileStream fs = File.OpenRead(path)) t.Read(fs);
            Assert.Contains(EcoFile.ProgressEventArgs.ProgressTypes.Loading, seen);
            // Loading is reported while reading, and Ready is the last event.
            Assert.Equal(EcoFile.ProgressEventArgs.ProgressTypes.Ready, seen.Last());
        }

        [Fact]
        public void WriteText_WritesTheTrip()
        {
            Trip t = LoadTrip(MakeTra(dir, "w.tra", false, Begin));
            MemoryStream ms = new MemoryStream();
            t.WriteText(ms);
            string text = System.Text.Encoding.UTF8.GetString(ms.ToArray());
            Assert.Contains("MDD_SerialNumber=815", text);
            // Each sample becomes one line starting with V2;, seven in all, after header lines
            // such as the serial number.
            Assert.Equal(7, text.Split('\n').Count(l => l.StartsWith("V2;")));
        }

        [Fact]
        public void V3Trip_CloneAndMerge_StayV3()
        {
            Trip t = LoadTrip(MakeTra(dir, "v3a.tra", true, Begin));
            Assert.IsType<EcoFile_V3>(((Trip)t.Clone()).EcoFileBase);
            Trip merged = t.Merge(LoadTrip(MakeTra(dir, "v3b.tra", true, Begin.AddHours(2))));
            Assert.IsType<EcoFile_V3>(merged.EcoFileBase);
            // Each V3 trip ends at 0.05 km times 0.05 gas, which is 0.0025, and the merge adds the
            // two to 0.005.
            Assert.Equal(0.005f, merged.GetAbsoluteConsumeGas(1), 5);
        }

        [Fact]
        public void AveragesPer100Miles_AreDividedByMilesFactor()
        {
            Trip t = LoadTrip(MakeTra(dir, "m.tra", true, Begin));
            // 8 l/100km: 100 miles are 160.9 km
            Assert.Equal(8f / 0.6213717f, t.GetAverageConsume(false, true, Types.Standard), 2);
            // 4 l over 50 km is 4 / 50 * 100 = 8 l/100km.
            Assert.Equal(8f, Trip.ConvertAverageConsume(true, true, Types.Standard, 50, 4), 3);   // 4 l over 50 km

            // electric per hour: the energy of the whole trip over its hours, not the last sample's current value
            EcoFileData_V3 last = (EcoFileData_V3)t.Data[t.Data.Count - 1];
            last.ConsumptionElectro = 3;
            last.CurrentElectroConsumption = 9;
            // 3 units over the trip's 6.144 s taken in hours, regardless of the current value of
            // 9.
            Assert.Equal(3f / (float)last.TripTime.TotalHours, t.GetAverageConsumeElectro(true, Types.VolumePerHour), 1);
        }

        [Fact]
        public void SaveAndLoad_WriteOverLongerFiles_ReportFailures_AndFindTheDataBesideTheProfile()
        {
            // a 7-sample trip saved over a merged 14-sample file leaves 7 samples
            Trip t = LoadTrip(MakeTra(dir, "s.tra", false, Begin));
            string longer = LoadTrip(MakeTra(dir, "s1.tra", false, Begin)).Merge(LoadTrip(MakeTra(dir, "s2.tra", false, Begin.AddHours(2)))).Filename;
            Assert.True(t.SaveAs(longer));
            // SaveAs replaces the longer file's content, so none of the merged trip's samples
            // remain behind the seven written.
            Assert.Equal(7, LoadTrip(longer).Data.Count);

            // a write that fails (a folder holds the new name) makes Save fail and keeps the trip as it was
            t = LoadTrip(MakeTra(dir, "f.tra", false, Begin));
            t.IsModified = true;
            // A folder already holding the name the trip would be saved under makes the write
            // fail. That name is the trip descriptor followed by the unchanged begin time.
            Directory.CreateDirectory(Path.Combine(dir, AlbeVioBase.GetInstance().TripDescriptor + " 2024-03-05_14#30.tra"));
            bool saved;
            using (Timer timer = new Timer { Interval = 200 })
            {
                // Closes any modal form the failing save may show, so that Save can return.
                timer.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray()) f.Close(); };
                timer.Start();
                saved = t.Save(dir);
            }
            Assert.False(saved);
            Assert.True(t.IsModified);
            // A failed save leaves the trip marked modified and on its old file name.
            Assert.Equal(Path.Combine(dir, "f.tra"), t.Filename);

            // Load reads the profile's data file from the profile's folder
            string profile = Path.Combine(dir, "f.tri");
            // The profile section names the data file relatively, and Load resolves it against the
            // profile's folder.
            Assert.True(PribeVo.DravoTix.Profiler.WriteSection("Trip", new[] { "Filename=\"f.tra\"", "Key=k", "Merged=False" }, profile));
            Trip loaded = new Trip();
            Assert.True(loaded.Load(profile));
            Assert.Equal(7, loaded.Data.Count);

            // the stream record quotes the path, and reading it back gives the path alone
            MemoryStream record = new MemoryStream();
            loaded.Save(record);
            StreamReader reader = new StreamReader(new MemoryStream(record.ToArray()));
            // The caller reads the Type line, and Load takes the trip from the remaining lines.
            reader.ReadLine();   // "Type=Trip", read by the caller
            Trip back = new Trip();
            Assert.True(back.Load(reader));
            // The path is quoted in the record but read back without the quotes.
            Assert.Equal(loaded.Filename, back.Filename);
        }

        /// <summary>
        /// Controls.Find searches nested containers, and Single fails on a missing or repeated
        /// name.
        /// </summary>
        static Control Find(Control c, string name) { return c.Controls.Find(name, true).Single(); }
        static string Text(Control c, string name) { return Find(c, name).Text; }
    }
}
