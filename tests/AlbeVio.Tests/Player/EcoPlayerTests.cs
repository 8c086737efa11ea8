/*
 * Tests for the replay player. Each test writes short sample trips into a fresh temporary
 * directory, opens the player form on one trip, and reaches its private engine, gauges, labels and
 * player bar through reflection. Playback is moved either by setting the engine to a time in
 * milliseconds or by invoking the bar's click handler with the named button. Pump processes window
 * messages until a condition holds or a timeout passes, which lets the background replay and
 * repaints progress. Like the graph tests, these tests write shared settings and run in the same
 * collection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PribeVo.eco;
using PribeVo.eco.EcoPlayer;
using PribeVo.eco.EcoTrip;
using Xunit;
using Buttons = PlayerControl.Player.PlayerControlButtons;

namespace AlbeVio.Tests.Player
{
    /// <summary>
    /// Sharing the collection with the graph tests keeps the two classes from changing the shared
    /// settings in parallel.
    /// </summary>
    [Collection("AppSettings")]
    public class EcoPlayerTests : IDisposable
    {
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "playertests_" + Guid.NewGuid().ToString("N"));
        private readonly Trip m_Trip1, m_Trip2;

        public EcoPlayerTests()
        {
            Directory.CreateDirectory(m_Dir);
            // Trip 1 has 30 samples from 20 km/h and trip 2 has 20 samples from 40 km/h. Samples
            // are 1024 ms apart and the speed rises by one per sample.
            m_Trip1 = TripSamples.ReadTrip(TripSamples.WriteEcoFile(m_Dir, "a.eco", 30, 20, new DateTime(2026, 5, 1, 8, 0, 0)));
            m_Trip2 = TripSamples.ReadTrip(TripSamples.WriteEcoFile(m_Dir, "b.eco", 20, 40, new DateTime(2026, 5, 2, 9, 0, 0)));
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        private EcoPlayerForm Open(Trip trip)
        {
            EcoPlayerForm form = new EcoPlayerForm();
            // The trip is assigned before Show, and DoEvents lets the form finish the messages
            // queued by Show.
            form.Trip = trip;
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static EcoPlayer Engine(EcoPlayerForm form)
        {
            // The engine sits in a private field of the player control that the form exposes, not
            // on the form itself.
            return Field<EcoPlayer>(form.EcoPlayer, "m_EcoPlayer");
        }

        /// <summary>Clicks a button of the player bar as the user does.</summary>
        private static void Click(EcoPlayerForm form, Buttons button)
        {
            // Searches the bar's controls two levels deep for a control named "btn" plus the enum
            // name. If none matches, nothing is invoked and the call returns silently.
            PlayerControl.Player bar = Field<PlayerControl.Player>(form.EcoPlayer, "playerControl");
            foreach (Control panel in bar.Controls)
                foreach (Control b in panel.Controls)
                    if (b.Name == "btn" + button)
                        bar.GetType().GetMethod("button_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar, new object[] { b, EventArgs.Empty });
        }

        private static void Pump(Func<bool> until, int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Never fails on timeout; the assertions that follow decide. Passing a condition that
            // is always false turns it into a timed wait that still processes messages.
            while (!until() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        [Fact]
        public void Replay_SetToATime_GaugesShowTheSample()
        {
            using (EcoPlayerForm form = Open(m_Trip1))
            {
                // Sample 10 lies at 10 * 1024 ms: 30 km/h, 1800 rpm, gear 2, 0.1 km.
                Engine(form).Set(10240);
                Assert.Equal(30f, Field<GaugeControl.Gauge>(form.EcoPlayer, "gSpeed").Values[0], 1);
                Assert.Equal(1800f, Field<GaugeControl.Gauge>(form.EcoPlayer, "gEngine").Values[0], 0);
                Assert.Equal("2", Field<Label>(form.EcoPlayer, "lblCurrentGearValue").Text);
                // 10.24 s is shown as whole seconds.
                Assert.Equal("00:00:10", Field<Label>(form.EcoPlayer, "lblDuration").Text);
                // The expected number is formatted in the current culture, so the decimal
                // separator matches the label.
                Assert.StartsWith((0.1).ToString("F3"), Field<Label>(form.EcoPlayer, "lblDistance").Text);

                // Half way to the next sample the values are interpolated.
                Engine(form).Set(10752);
                Assert.Equal(30.5f, Field<GaugeControl.Gauge>(form.EcoPlayer, "gSpeed").Values[0], 1);
            }
        }

        [Fact]
        public void Replay_SetToAnotherTime_TheColourBarsRepaint()
        {
            using (EcoPlayerForm form = Open(m_Trip1))
            {
                Engine(form).Set(10240);
                // Waits for the repaints from the first Set to finish, so only the repaints caused
                // by the second Set are counted.
                Pump(() => false, 300);
                var painted = new System.Collections.Generic.HashSet<string>();
                foreach (string bar in new[] { "cbConsume", "cbAcceleration" })
                    Field<ColorMeterLib.ColorBar>(form.EcoPlayer, bar).Paint += delegate { painted.Add(bar); };

                Engine(form).Set(20480);
                // Waits until both bars have painted, or 2 s have passed.
                Pump(() => painted.Count == 2, 2000);
                Assert.Equal(2, painted.Count);
            }
        }

        [Fact]
        public void PlayerBar_ButtonsActOnce_PauseHolds_ReversePlayStopsAtStart()
        {
            using (EcoPlayerForm form = Open(m_Trip1))
            {
                EcoPlayer engine = Engine(form);
                // One click changes the speed by exactly one step: fast forward goes to 2 and fast
                // reverse comes back to 1.
                Click(form, Buttons.FastForward);
                Assert.Equal(2f, engine.Speed);
                Click(form, Buttons.FastReverse);
                Assert.Equal(1f, engine.Speed);

                Click(form, Buttons.Play);
                Pump(() => false, 600);
                Click(form, Buttons.Pause);
                Pump(() => !engine.IsRunning, 2000);
                Click(form, Buttons.Play);
                Pump(() => false, 300);
                // Reads the private delegate behind the engine's frame event. Resuming after a
                // pause must not subscribe a second handler.
                Delegate frames = (Delegate)typeof(EcoPlayer).GetField("EcoPlayerEvent", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(engine);
                Assert.Single(frames.GetInvocationList());
                Click(form, Buttons.Pause);
                Pump(() => !engine.IsRunning, 2000);
                // The pause must keep the position: the timestamp is non-zero and unchanged 300 ms
                // later.
                int paused = engine.PlayerInternalData[0].Timestamp;
                Assert.True(paused > 0);
                Pump(() => false, 300);
                Assert.Equal(paused, engine.PlayerInternalData[0].Timestamp);

                Click(form, Buttons.BufferEnd);
                Assert.Equal(Field<PlayerControl.Player>(form.EcoPlayer, "playerControl").MaxValue, Field<PlayerControl.Player>(form.EcoPlayer, "playerControl").Value);
                // Reverse play from the end runs back to the start and stops there. The bar is
                // then at 0 and the speed gauge shows the first sample's 20 km/h.
                Click(form, Buttons.NormalReverse);
                Click(form, Buttons.Play);
                Pump(() => engine.IsRunning, 1000);
                Pump(() => !engine.IsRunning, 20000);
                Assert.False(engine.IsRunning);
                Assert.Equal(0, Field<PlayerControl.Player>(form.EcoPlayer, "playerControl").Value);
                Assert.Equal(20f, Field<GaugeControl.Gauge>(form.EcoPlayer, "gSpeed").Values[0], 1);

                // End clicked while a frame of the running replay is drawn: the player stops at the end.
                System.ComponentModel.BackgroundWorker worker = Field<System.ComponentModel.BackgroundWorker>(engine, "backworker");
                // Waits for the previous replay's worker to finish before starting a new one.
                Pump(() => !worker.IsBusy, 2000);
                Click(form, Buttons.Play);
                Pump(() => engine.IsRunning, 1000);
                Pump(() => false, 300);
                System.Threading.Thread.Sleep(200);   // the next frame now waits for the window
                // BeginInvoke queues the click on the form's thread, so it runs inside the
                // following Pump while a frame is pending.
                form.BeginInvoke((MethodInvoker)delegate { Click(form, Buttons.BufferEnd); });
                Pump(() => !worker.IsBusy, 2000);
                Pump(() => false, 300);
                // The position must be the trip's full duration, not the pending frame's time.
                Assert.Equal(engine.Duration, engine.PlayerInternalData[0].Timestamp);
                Assert.Equal(Field<PlayerControl.Player>(form.EcoPlayer, "playerControl").MaxValue, Field<PlayerControl.Player>(form.EcoPlayer, "playerControl").Value);
            }
        }

        [Fact]
        public void Play_RunsToTheLastSample_AlsoOnATwoSampleTrip()
        {
            // Two samples from 50 km/h, so reaching the last sample shows 51 km/h.
            Trip shortTrip = TripSamples.ReadTrip(TripSamples.WriteEcoFile(m_Dir, "c.eco", 2, 50, new DateTime(2026, 5, 3, 9, 0, 0)));
            using (EcoPlayerForm form = Open(shortTrip))
            {
                EcoPlayer engine = Engine(form);
                Click(form, Buttons.Play);
                Pump(() => engine.IsRunning, 1000);
                Pump(() => !engine.IsRunning, 5000);
                PlayerControl.Player bar = Field<PlayerControl.Player>(form.EcoPlayer, "playerControl");
                Assert.Equal(bar.MaxValue, bar.Value);
                Assert.Equal(51f, Field<GaugeControl.Gauge>(form.EcoPlayer, "gSpeed").Values[0], 1);
            }
        }

        [Fact]
        public void ShowMiles_LabelsTheDistanceInMiles()
        {
            using (EcoPlayerForm form = Open(m_Trip1))
            {
                form.EcoPlayer.ShowMiles = true;
                Engine(form).Set(10240);
                // 0.1 km × 0.6213717 is about 0.062 mi, formatted with three decimals.
                Assert.Equal((0.1 * 0.6213717).ToString("F3") + " mi", Field<Label>(form.EcoPlayer, "lblDistance").Text);
                form.EcoPlayer.ShowMiles = false;
                // Set is called again so the label is rewritten with the new unit.
                Engine(form).Set(10240);
                Assert.Equal((0.1).ToString("F3") + " km", Field<Label>(form.EcoPlayer, "lblDistance").Text);
            }
        }

        [Fact]
        public void Options_ConsumptionOutputAndRangesAreSavedAndDrawnOnRpmGauge()
        {
            AlbeVioBase settings = AlbeVioBase.GetInstance();
            using (Form host = new Form())
            {
                PlayerOptions options = new PlayerOptions();
                host.Controls.Add(options);
                host.Show();
                Application.DoEvents();
                RangeSelector.RangeSelectorArray ranges = Field<RangeSelector.RangeSelectorArray>(options, "rsaRanges");
                // Every range is activated, so the stored range count equals the number of
                // selectors.
                foreach (RangeSelector.RangeSelect range in ranges.RangeSelectControls) range.IsActive = true;
                Field<RadioButton>(options, "rbCurrentConsume").Checked = true;
                options.Accept();
                Assert.Equal(ranges.RangeSelectControls.Length, settings.GetRegistryNames("EcoPlayer\\Ranges").Length);
            }
            // ShowRanges is switched on before the form opens, so the rpm gauge loads the stored
            // ranges.
            settings.SetRegistryValue("EcoPlayer", "ShowRanges", "True", Microsoft.Win32.RegistryValueKind.String);
            using (EcoPlayerForm form = Open(m_Trip1))
            {
                GaugeControl.Gauge rpm = Field<GaugeControl.Gauge>(form.EcoPlayer, "gEngine");
                Assert.NotNull(rpm.Ranges);
                Assert.Equal(settings.GetRegistryNames("EcoPlayer\\Ranges").Length, rpm.Ranges.Length);
                Assert.True(rpm.DrawRanges);
                // The form's designer must not overwrite the stored consumption output.
                Assert.True(form.EcoPlayer.ShowCurrentConsume);
            }
            // Puts the consumption output back to Average for later tests.
            settings.SetRegistryValue("EcoPlayer", "ConsumeOutput", "Average", Microsoft.Win32.RegistryValueKind.String);
        }

        [Fact]
        public void DropOfATripFromTheProjectTree_ReplacesTheTrip()
        {
            using (EcoPlayerForm form = Open(m_Trip1))
            {
                int dropped = 0;
                // Counts the form's DragDropOperation raises; one drop must raise it exactly once.
                form.DragDropOperation += delegate { dropped++; };
                // The project tree drags its node tags under the IEcoObject type name.
                DataObject data = new DataObject(typeof(PribeVo.TaldaNo.IEcoObject).FullName, m_Trip2);
                // Copy and Move are allowed and the effect starts as None, so DragOver has to
                // choose Copy itself.
                DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
                PlayerControl.Player bar = Field<PlayerControl.Player>(form.EcoPlayer, "playerControl");
                typeof(EcoPlayerControl).GetMethod("playerControl_DragOver", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.EcoPlayer, new object[] { bar, e });
                Assert.Equal(DragDropEffects.Copy, e.Effect);
                typeof(EcoPlayerControl).GetMethod("playerControl_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.EcoPlayer, new object[] { bar, e });
                Assert.Same(m_Trip2, form.Trip);
                Assert.Equal(1, dropped);
                // The bar's maximum is rebuilt from the new trip's timestamps.
                Assert.Equal((int)(m_Trip2.GetTimestampMS(-1) - m_Trip2.GetTimestampMS(0)), bar.MaxValue);
            }
        }
    }
}
