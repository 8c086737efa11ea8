/*
 * Tests for the graph form. Each test writes two sample trips into a fresh temporary directory and
 * adds them to a project. It stores the axis choices in the shared settings, opens the form on
 * both trips, and calls the form's private click handlers through reflection, as the toolbar
 * would. It then checks the curves, points, scales and panes that end up on the ZedGraph control.
 * The settings written here persist beyond the test, so the constructor resets the axes for every
 * test, and tests that change other settings clean up the parts they depend on.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AlbeVio.Tests.Player;
using PribeVo.eco;
using PribeVo.eco.EcoGraph;
using PribeVo.eco.EcoProject;
using Xunit;
using ZedGraph;

namespace AlbeVio.Tests.Graph
{
    /// <summary>
    /// xUnit runs tests that share a collection name one after another, so these tests and the
    /// player tests never write the shared settings at the same time.
    /// </summary>
    [Collection("AppSettings")]
    public class GraphFormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own directory and its
        /// own pair of trip files.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "graphtests_" + Guid.NewGuid().ToString("N"));
        private readonly Project m_Project = new Project();
        private readonly TripInformation m_Trip1, m_Trip2;
        private readonly AlbeVioBase m_Base = AlbeVioBase.GetInstance();

        public GraphFormTests()
        {
            Directory.CreateDirectory(m_Dir);
            // Trip 1 has 60 samples starting at 20 km/h and trip 2 has 40 samples starting at 40
            // km/h. The speed rises by one per sample, which the checks on sample 10 (30 and 50
            // km/h) rely on.
            m_Trip1 = TripSamples.AddToProject(m_Project, TripSamples.ReadTrip(TripSamples.WriteEcoFile(m_Dir, "a.eco", 60, 20, new DateTime(2026, 5, 1, 8, 0, 0))), 1, "Anna", "Adler");
            m_Trip2 = TripSamples.AddToProject(m_Project, TripSamples.ReadTrip(TripSamples.WriteEcoFile(m_Dir, "b.eco", 40, 40, new DateTime(2026, 5, 2, 9, 0, 0))), 2, "Bert", "Berger");
            // With ShowAverage off, the default chart of two trips holds four curves: speed and
            // rpm for each trip.
            SetAxes("Time", "CurrentSpeed", "CurrentEngineRounds");
        }

        public void Dispose()
        {
            // The delete is recursive, so the written .eco files are removed along with the
            // directory.
            Directory.Delete(m_Dir, true);
        }

        private void SetAxes(string x, string y, string y2)
        {
            // Every value, including the ShowAverage flag, is stored as a string.
            m_Base.SetRegistryValue("Graph", "XAxis", x, Microsoft.Win32.RegistryValueKind.String);
            m_Base.SetRegistryValue("Graph", "YAxis", y, Microsoft.Win32.RegistryValueKind.String);
            m_Base.SetRegistryValue("Graph", "Y2Axis", y2, Microsoft.Win32.RegistryValueKind.String);
            m_Base.SetRegistryValue("Graph", "ShowAverage", "False", Microsoft.Win32.RegistryValueKind.String);
        }

        private GraphForm OpenGraph()
        {
            // Both trips are added before Show, so the first drawing already includes them.
            // DoEvents then processes the messages queued by Show before the test reads the chart.
            GraphForm form = (GraphForm)new PribeVo.eco.EcoGraph.Graph().GetForm(null);
            form.Project = m_Project;
            form.BaseObject = m_Project;
            form.TripInformations.Add(m_Trip1);
            form.TripInformations.Add(m_Trip2);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Reads a private instance field by name. If the name is not found, GetField returns null
        /// and the GetValue call throws.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private static void Call(object o, string name, object sender)
        {
            // Invokes a private event handler with the given sender and EventArgs.Empty, the same
            // arguments a click passes. Handlers that tell buttons apart by their sender get the
            // button itself.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { sender, EventArgs.Empty });
        }

        [Fact]
        public void LineChart_HoldsSpeedOverTimeAndRpmOnSecondAxis_ForEachTrip()
        {
            using (GraphForm form = OpenGraph())
            {
                GraphPane pane = Field<ZedGraphControl>(form, "zgControl").GraphPane;
                // The curves are ordered per trip, first the speed and then the rpm curve, so
                // index 2 holds trip 2's speed.
                Assert.Equal(4, pane.CurveList.Count);
                CurveItem speed1 = pane.CurveList[0], rpm1 = pane.CurveList[1], speed2 = pane.CurveList[2];
                Assert.False(speed1.IsY2Axis);
                Assert.True(rpm1.IsY2Axis);
                Assert.Equal(60, speed1.Points.Count);
                Assert.Equal(40, speed2.Points.Count);
                // Sample 10 of trip 1: 20 + 10 km/h at 10 * 1024 ms, 800 + 1000 rpm.
                Assert.Equal(30, speed1.Points[10].Y, 3);
                // The date axis takes X in days. Sample 10 lies at 10 × 1024 ms = 10.24 s, and
                // 10.24 / 86400 s per day gives the expected value.
                Assert.Equal(10.24 / 86400, speed1.Points[10].X, 9);
                Assert.Equal(1800, rpm1.Points[10].Y, 3);
                Assert.Equal(50, speed2.Points[10].Y, 3);
                Assert.Equal(AxisType.Date, pane.XAxis.Type);

                // Switches X to distance. Sample 10 then sits at 0.10 km, which is 0.01 km per
                // sample.
                Call(form, "XAxis_Click", Field<ToolStripButton>(form, "tsbXinDistance"));
                // The pane is fetched again after the redraw rather than reusing the earlier
                // reference.
                pane = Field<ZedGraphControl>(form, "zgControl").GraphPane;
                Assert.Equal(0.10, pane.CurveList[0].Points[10].X, 4);
                // After the switch, the distance scale starts a tenth below zero.
                Assert.Equal(-0.1, pane.XAxis.Scale.Min, 4);
                Assert.Equal(1.9, pane.XAxis.Scale.Max, 4);
            }
        }

        [Fact]
        public void LineChart_AverageConsumptionInMiles_IsPer100Miles()
        {
            // Sets consumption on Y and no second axis, before the form opens, so the first
            // drawing uses these choices.
            SetAxes("Time", "AverageConsumption", "None");
            // Miles output is set on the project before OpenGraph, so the conversion is applied
            // when the curves are built.
            m_Project.OutputMiles = true;
            m_Project.OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.Standard;
            using (GraphForm form = OpenGraph())
            {
                GraphPane pane = Field<ZedGraphControl>(form, "zgControl").GraphPane;
                // Sample 10 of trip 1: 9 l/100 km are 9 / 0.6213717 l/100 mi.
                Assert.Equal(9 / 0.6213717, pane.CurveList[0].Points[10].Y, 2);
            }
        }

        [Fact]
        public void PieAndBars_DrawFromGearTimesAndTripFigures()
        {
            using (GraphForm form = OpenGraph())
            {
                ZedGraphControl zg = Field<ZedGraphControl>(form, "zgControl");
                // The gear-time view replaces the line chart with two panes; the first one holds
                // trip 1's pie.
                Call(form, "tsbGearShiftTime_Click", Field<ToolStripButton>(form, "tsbGearShiftTime"));
                Assert.Equal(2, zg.MasterPane.PaneList.Count);
                // Trip 1: 60 samples, gears 1..6 ten samples each; the first sample adds no time.
                double[] seconds = new double[] { 9 * 1.024, 10 * 1.024, 10 * 1.024, 10 * 1.024, 10 * 1.024, 10 * 1.024 };
                CurveList slices = zg.MasterPane.PaneList[0].CurveList;
                // One slice for each of the six gears.
                Assert.Equal(6, slices.Count);
                for (int i = 0; i < 6; i++)
                {
                    Assert.Equal(seconds[i], ((PieItem)slices[i]).Value, 2);
                }

                // The bars are horizontal, so each gear's share for a trip is the X value at that
                // trip's index. Summing across gears should give about 100 %, and the range allows
                // for rounding.
                Call(form, "tsbTimesBar_Click", Field<ToolStripButton>(form, "tsbTimesBar"));
                GraphPane bars = zg.MasterPane.PaneList[0];
                for (int trip = 0; trip < 2; trip++)
                {
                    double share = 0;
                    foreach (CurveItem gear in bars.CurveList) share += gear.Points[trip].X;
                    Assert.InRange(share, 95.0, 100.5);
                }

                Call(form, "tsbTimeCompare_Click", Field<ToolStripButton>(form, "tsbTimeCompare"));
                // The time comparison is drawn with five curves, and the distance comparison below
                // with three.
                Assert.Equal(5, zg.MasterPane.PaneList[0].CurveList.Count);
                Call(form, "tsbDistanceBars_Click", Field<ToolStripButton>(form, "tsbDistanceBars"));
                Assert.Equal(3, zg.MasterPane.PaneList[0].CurveList.Count);
            }
        }

        [Fact]
        public void DeletingATrip_KeepsTheDistanceComparisonShown()
        {
            using (GraphForm form = OpenGraph())
            {
                ZedGraphControl zg = Field<ZedGraphControl>(form, "zgControl");
                // The distance comparison is shown before the deletion, so the check is that the
                // deletion redraws that same view.
                Call(form, "tsbDistanceBars_Click", Field<ToolStripButton>(form, "tsbDistanceBars"));
                Field<ToolStripComboBox>(form, "tsCmbTrips").SelectedIndex = 1;
                Call(form, "tsbDeleteTrip_Click", null);
                GraphPane pane = zg.MasterPane.PaneList[0];
                // After the deletion the distance comparison remains, with one category label
                // left.
                Assert.Equal(3, pane.CurveList.Count);
                Assert.Single(pane.YAxis.Scale.TextLabels);
                Assert.Equal("1.", pane.YAxis.Scale.TextLabels[0]);
            }
        }

        [Fact]
        public void TripsWithoutThrottleData_KeepThrottleOffOnTheSecondAxis()
        {
            using (GraphForm form = OpenGraph())
            {
                // Both trips are V2 files; choosing a Y value does not offer throttle on Y2 again.
                Call(form, "YAxis_Click", Field<ToolStripButton>(form, "tsbGears"));
                // The check covers both the Y2 throttle button and the throttle entry in the
                // drop-down of the third context-menu item.
                Assert.False(Field<ToolStripButton>(form, "tsbThrottle2").Enabled);
                Assert.False(Field<ToolStripMenuItem[]>(form, "m_ContextMenuItems")[2].DropDownItems["ThrottlePosition"].Enabled);
                // Absolute speed on Y2 stays available, so only the data the trips lack is
                // switched off.
                Assert.True(Field<ToolStripButton>(form, "tsbAbsSpeed2").Enabled);
            }
        }

        /// <summary>
        /// Opens a comparison view through its own button, whose field name equals the handler
        /// prefix, and then chooses an axis. Choosing the axis must leave the view, unchecking its
        /// button and enabling the presets box again.
        /// </summary>
        private static void ChooseAxisInView(GraphForm form, string view, string handler, string button)
        {
            Call(form, view + "_Click", Field<ToolStripButton>(form, view));
            Call(form, handler, Field<ToolStripButton>(form, button));
            Assert.False(Field<ToolStripButton>(form, view).Checked);
            Assert.True(Field<ToolStripComboBox>(form, "tsCmbPresets").Enabled);
        }

        [Fact]
        public void ChoosingAnAxis_LeavesTheComparisonViews_AndRedrawsKeepTheShownView()
        {
            using (GraphForm form = OpenGraph())
            {
                ZedGraphControl zg = Field<ZedGraphControl>(form, "zgControl");
                // Each axis handler (second Y, Y, no second Y, and X) is tried from one of the two
                // comparison views.
                ChooseAxisInView(form, "tsbTimeCompare", "Y2Axis_Click", "tsbGears2");
                ChooseAxisInView(form, "tsbDistanceBars", "YAxis_Click", "tsbAbsSpeed");
                ChooseAxisInView(form, "tsbTimeCompare", "No2ndYAxis_Click", "tsbNo2ndYAxis");
                ChooseAxisInView(form, "tsbDistanceBars", "XAxis_Click", "tsbXinDistance");
                // Hiding trip 2 redraws the line chart: the speed of trip 1 alone.
                Field<ToolStripComboBox>(form, "tsCmbTrips").SelectedIndex = 1;
                // Calling the handler directly does not toggle the button, so its checked state is
                // set first, as a click would leave it.
                Field<ToolStripButton>(form, "tsbHideTrip").Checked = true;
                Call(form, "tsbHideTrip_Click", null);
                Assert.Single(zg.GraphPane.CurveList);
                Assert.IsType<LineItem>(zg.GraphPane.CurveList[0]);

                // Dropping a trip and a language change redraw the distance comparison as such.
                Call(form, "tsbDistanceBars_Click", Field<ToolStripButton>(form, "tsbDistanceBars"));
                // The data is offered under the IEcoObject type name, so the drop handler accepts
                // trip 2 as a trip dragged from the project.
                DataObject data = new DataObject(typeof(PribeVo.TaldaNo.IEcoObject).FullName, m_Trip2);
                typeof(GraphForm).GetMethod("zgControl_DragDrop", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { zg, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy) });
                Assert.Equal(3, zg.MasterPane.PaneList[0].CurveList.Count);
                // A language change redraws the form, and the distance comparison must survive it.
                form.SetLanguage();
                Assert.Equal(3, zg.MasterPane.PaneList[0].CurveList.Count);
            }
        }

        [Fact]
        public void Preset_SavedSelectedAgainAndDeleted()
        {
            // Removes all saved presets, so the new one is stored as Preset1 and the final
            // emptiness checks hold.
            foreach (string name in m_Base.GetRegistryNames("Graph\\Presets")) m_Base.DeleteRegistryKey("Graph\\Presets", name);
            using (GraphForm form = OpenGraph())
            {
                Call(form, "XAxis_Click", Field<ToolStripButton>(form, "tsbXinDistance"));
                Call(form, "YAxis_Click", Field<ToolStripButton>(form, "tsbAvgSpeed"));
                Call(form, "Y2Axis_Click", Field<ToolStripButton>(form, "tsbGears2"));
                Call(form, "tsbSavePreset_Click", null);
                // A preset is stored as "X-Y+Y2", built from the three axis value names.
                Assert.Equal("Distance-AverageSpeed+Gear", m_Base.GetRegistryValue("Graph\\Presets", "Preset1", ""));

                // The axes are changed away from the preset, so reloading it must bring every
                // choice back.
                Call(form, "XAxis_Click", Field<ToolStripButton>(form, "tsbXinTime"));
                Call(form, "YAxis_Click", Field<ToolStripButton>(form, "tsbAbsSpeed"));
                Call(form, "No2ndYAxis_Click", Field<ToolStripButton>(form, "tsbNo2ndYAxis"));
                ToolStripComboBox presets = Field<ToolStripComboBox>(form, "tsCmbPresets");
                // SelectedIndexChanged fires only when the index changes, so the box is cleared
                // before selecting the first preset.
                presets.SelectedIndex = -1;
                presets.SelectedIndex = 0;
                Assert.Equal(GraphForm.XAxisValueTypes.Distance, form.XAxisValues);
                Assert.Equal(GraphForm.YAxisValueTypes.AverageSpeed, form.YAxisValues);
                Assert.Equal(GraphForm.YAxisValueTypes.Gear, form.Y2AxisValues);
                // After the preset is reloaded, trip 1's second curve, the gear curve, is again
                // drawn on Y2.
                Assert.True(Field<ZedGraphControl>(form, "zgControl").GraphPane.CurveList[1].IsY2Axis);

                // Deleting the selected preset removes it from both the combo box and the stored
                // settings.
                Call(form, "tsbDeletePreset_Click", null);
                Assert.Empty(presets.Items);
                Assert.Empty(m_Base.GetRegistryNames("Graph\\Presets"));
            }
        }

        [Fact]
        public void Options_ChangedLineStyleIsSavedAndUsedByNextChart()
        {
            // The existing line style is saved first, so the finally block can write it back after
            // the test changes it.
            object before = m_Base.GetRegistryValue(@"Graph\Colors", "MainLine1", null);
            try { ChangeLineStyleAndDraw(); }
            finally
            {
                if (before != null) m_Base.SetRegistryValue(@"Graph\Colors", "MainLine1", before, Microsoft.Win32.RegistryValueKind.String);
            }
        }

        private void ChangeLineStyleAndDraw()
        {
            using (Form host = new Form())
            {
                GraphOptions options = new GraphOptions();
                // The options control is hosted and shown, with messages processed, before its
                // selectors are changed.
                host.Controls.Add(options);
                host.Show();
                Application.DoEvents();
                // The first selector of the main-axis array sets the line style of the first
                // main-axis curve.
                LineSelector.LineSelect line = Field<LineSelector.LineSelectorArray>(options, "lsaMainAxis").LineSelectControls[0];
                line.Color = Color.Orange;
                line.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                line.LineWidth = 3;
                // Accept stores the choice, so a graph form opened afterwards picks it up when it
                // draws.
                options.Accept();
            }
            using (GraphForm form = OpenGraph())
            {
                LineItem first = (LineItem)Field<ZedGraphControl>(form, "zgControl").GraphPane.CurveList[0];
                // Colors are compared by ARGB, because Color equality also compares whether a
                // color is named.
                Assert.Equal(Color.Orange.ToArgb(), first.Color.ToArgb());
                Assert.Equal(System.Drawing.Drawing2D.DashStyle.Dash, first.Line.Style);
                Assert.Equal(3f, first.Line.Width);
            }
        }

        [Fact]
        public void Print_DrawsChartOntoPage_AndHandlersAreNotAddedTwice()
        {
            using (GraphForm form = OpenGraph())
            {
                ZedGraphControl zg = Field<ZedGraphControl>(form, "zgControl");
                // Printing three times would leave three PrintPage handlers if each call
                // subscribed again. On a machine without a printer, the exception is ignored and
                // the subscription still happens before it is thrown.
                for (int i = 0; i < 3; i++)
                {
                    try { form.Print(null); } catch (InvalidPrinterException) { } // no printer on this machine
                }
                Delegate printPage = null;
                // Finds PrintDocument's private PrintPage delegate field, so the form's own
                // subscribers can be counted.
                foreach (FieldInfo fi in typeof(PrintDocument).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                    if (fi.FieldType == typeof(PrintPageEventHandler)) printPage = (Delegate)fi.GetValue(zg.PrintDocument);
                int own = 0;
                foreach (Delegate d in printPage.GetInvocationList()) if (d.Target == form) own++;
                Assert.Equal(1, own);

                // the paper and margins of the given page settings are printed with
                PageSettings chosen = new PageSettings { Landscape = true };
                try { form.Print(chosen); } catch (InvalidPrinterException) { }
                // The given page settings object itself becomes the document's default page
                // settings.
                Assert.Same(chosen, zg.PrintDocument.DefaultPageSettings);

                // At 100 units per inch this bitmap is an 11 by 8.5 inch landscape page, and the
                // margin rectangle leaves 50 units on each side.
                using (Bitmap page = new Bitmap(1100, 850))
                {
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(Color.White);
                        PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 1000, 750), new Rectangle(0, 0, 1100, 850), new PageSettings());
                        // OnPrintPage raises PrintPage, so the form's handler draws the chart into
                        // the bitmap.
                        typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(zg.PrintDocument, new object[] { e });
                    }
                    int coloured = 0;
                    // The grid samples every 7th pixel inside the margins: 140 columns by 105
                    // rows, or 14,700 points. More than 1000 of them must be non-white.
                    for (int x = 60; x < 1040; x += 7)
                        for (int y = 60; y < 790; y += 7)
                            if (page.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) coloured++;
                    Assert.True(coloured > 1000, "chart not drawn: " + coloured);
                }
            }
        }
    }
}
