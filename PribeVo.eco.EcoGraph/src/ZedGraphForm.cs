/*
 * Plots recorded trip data with ZedGraph. For every listed trip that is not hidden, CreateChart
 * draws one curve of the chosen main quantity against time or distance, plus a curve on the Y2
 * axis when a second quantity is chosen. The three axis choices live in fields whose property
 * setters call CreateChart. GraphSetting maps a quantity name and an axis name onto those setters
 * and writes the choice under the "Graph" registry key, which the Load handler reads back by
 * replaying toolbar clicks. Trips arrive by dragging tree nodes onto the chart, are listed in the
 * trip combo box, and can be hidden or removed there; closing the assigned project closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using PribeVo.eco.EcoProject;

namespace PribeVo.eco.EcoGraph
{
    public partial class ZedGraphForm : Form
    {
        /// <summary>
        /// Chooses where x values come from. Members are written to the registry by ToString and
        /// compared against the literals "Time" and "Distance" in the Load handler and in
        /// GraphSetting, so renaming a member orphans stored settings.
        /// </summary>
        public enum XAxisValueTypes
        {
            Time = 0,
            Distance = 1,
        }

        /// <summary>
        /// Quantity shown on the main or the second y axis; None is only used for the second axis.
        /// Member names are persisted with ToString, read back with Enum.Parse and matched as
        /// string literals in GraphSetting, so names act as a stored format.
        /// </summary>
        public enum YAxisValueTypes
        {
            None = 0,
            CurrentConsumption,
            AverageConsumption,
            CurrentSpeed,
            AverageSpeed,
            CurrentEngineRounds,
            AverageEngineRounds,
            GearChangings,
            Gear,
            Acceleration
        }

        /// <summary>
        /// Default Time matches the registry default the Load handler falls back to when no "XAxis"
        /// value exists.
        /// </summary>
        private ZedGraphForm.XAxisValueTypes m_XAxisValues = XAxisValueTypes.Time;
        public ZedGraphForm.XAxisValueTypes XAxisValues
        {
            get
            {
                return m_XAxisValues;
            }
            // Every assignment rebuilds the whole chart, even if the value is unchanged, so a
            // sequence of settings (as in the Load handler) redraws once per assignment.
            set
            {
                m_XAxisValues = value;
                CreateChart(zedGraphControl1);
            }
        }

        /// <summary>
        /// Default CurrentConsumption matches the fallback the Load handler passes to
        /// GetRegistryValue for "YAxis".
        /// </summary>
        ZedGraphForm.YAxisValueTypes m_YAxisValues = YAxisValueTypes.CurrentConsumption;
        public ZedGraphForm.YAxisValueTypes YAxisValues
        {
            get
            {
                return m_YAxisValues;
            }
            set
            {
                m_YAxisValues = value;
                CreateChart(zedGraphControl1);
            }
        }

        /// <summary>
        /// With None no Y2 curve is added and the Y2 axis stays hidden until a second quantity is
        /// selected.
        /// </summary>
        ZedGraphForm.YAxisValueTypes m_YAxis2Values = YAxisValueTypes.None;
        public ZedGraphForm.YAxisValueTypes YAxis2Values
        {
            get
            {
                return m_YAxis2Values;
            }
            set
            {
                m_YAxis2Values = value;
                CreateChart(zedGraphControl1);
            }
        }

        /// <summary>
        /// Must be set before a distance chart is drawn, because CreateChart reads OutputMiles from
        /// it to label the x axis.
        /// </summary>
        private Project m_MyProject = null;
        public Project Project
        {
            get
            {
                return m_MyProject;
            }
            // The value must not be null, since its IsClosing event is subscribed right away. Each
            // assignment adds another subscription; the previous project's subscription is not
            // removed.
            set
            {
                m_MyProject = value;
                m_MyProject.IsClosing += new EventHandler(m_MyProject_IsClosing);
            }
        }

        /// <summary>
        /// Closing the form raises FormClosing, so the window state is saved when the project
        /// closes too.
        /// </summary>
        void m_MyProject_IsClosing(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Supplies the pen arrays that CreateChart indexes for every plotted curve, so it has to
        /// be set before any visible trip is drawn.
        /// </summary>
        public Graph Graph
        {
            get
            {
                return m_MyGraph;
            }
            // LoadSettings runs only for a non-null graph; assigning null just clears the
            // reference.
            set
            {
                m_MyGraph = value;
                if (m_MyGraph != null)
                {
                    m_MyGraph.LoadSettings();
                }
            }
        }

        private Graph m_MyGraph = null;

        /// <summary>
        /// The setter swaps the collection without redrawing, so callers call CreateChart
        /// afterwards; the hidden list is not touched and may still hold trips from the old
        /// collection.
        /// </summary>
        private TripInformationCollection m_TripInformations = new TripInformationCollection();
        /// <summary>
        /// Eine Collection von Triped
        /// </summary>
        public TripInformationCollection TripInformations
        {
            get
            {
                return m_TripInformations;
            }
            set
            {
                m_TripInformations = value;
            }
        }

        /// <summary>
        /// Liste der ausgeblendeten Fahrten
        /// </summary>
        private TripInformationCollection m_HiddenTripInformations = new TripInformationCollection();

        /// <summary>
        /// Only builds the controls; Project, Graph and the trips are supplied afterwards through
        /// the properties.
        /// </summary>
        public ZedGraphForm()
        {
            InitializeComponent();
        }

        public void CreatePie(ZedGraph.ZedGraphControl zgc)
        {
        }

        /// <summary>
        /// Anzeigen einer Graphs.
        /// </summary>
        /// <param name="zgc">Neuer Graph</param>
        public void CreateChart(ZedGraph.ZedGraphControl zgc)
        {
            // The combo is cleared and refilled from m_TripInformations on every redraw, so the
            // old index is kept here and restored at the end if it is still in range.
            int selectedIndex = tsCmbTrips.SelectedIndex;
            tsCmbTrips.Items.Clear();

            // Collects the distinct trainee names of all listed trips, hidden ones included,
            // joined by "/", and becomes the pane title.
            string MainTitle = "";


            GraphOptions myGraphOptions = new GraphOptions();
            myGraphOptions.LoadSettings();

            // The control's single pane is reused: curves are removed, but axis types, scales and
            // titles from the previous call stay until overwritten below.
            ZedGraph.GraphPane myPane = zgc.GraphPane;
            // Vorhandene Kurven löschen
            myPane.CurveList.Clear();
            zgc.PointDateFormat = "HH:mm:ss";

            // Declared outside the loops, so each plotted trip replaces the arrays and labels of
            // the one before; the axis titles end up taken from the last trip drawn.
            double[] x = new double[0], y = new double[0];
            string measurment = "", measurment2 = "";
            // Both bounds start at 0 and the first pass only widens them, so the minimum never
            // rises above 0 and the maximum never falls below it.
            double dblMinimum = 0, dblMaximum = 0;
            float[] yRange = new float[2], y2Range = new float[2];

            // First pass: fill the combo box, build the title and work out the x range from the
            // visible trips; curves are added in the second pass.
            foreach (TripInformation myTripInformation in m_TripInformations)
            {
                // Trips whose ToString is empty are still plotted but not listed, so combo indices
                // then no longer line up with positions in m_TripInformations.
                if (myTripInformation.ToString().Length > 0)
                {
                    tsCmbTrips.Items.Add(myTripInformation);
                }
                // Substring test: a name already contained in the title, for example "B" when the
                // title is "AB/C", is not appended again.
                if (!MainTitle.Contains(myTripInformation.Trainee.NameLastFirst))
                {
                    if (MainTitle.Length > 0) MainTitle += "/";
                    MainTitle += myTripInformation.Trainee.NameLastFirst;
                }


                // Only visible trips with trip data take part in the x range; hidden trips still
                // count for the title and the combo list.
                if (!m_HiddenTripInformations.Contains(myTripInformation) && myTripInformation.Trip != null)
                {
                    // Reads the first and last samples of Data, so a trip needs at least one
                    // sample here.
                    if (m_XAxisValues == XAxisValueTypes.Distance)
                    {
                        if (myTripInformation.Trip.Data[0].Distance - 0.1 < dblMinimum)
                        {
                            dblMinimum = myTripInformation.Trip.Data[0].Distance - 0.1;
                        }
                        if (myTripInformation.Trip.Data[myTripInformation.Trip.Data.Count - 1].Distance + 0.1 > dblMaximum)
                        {
                            dblMaximum = myTripInformation.Trip.Data[myTripInformation.Trip.Data.Count - 1].Distance + 0.1;
                        }
                        // The maximum is then set to two units above the minimum. Example: a first
                        // sample at 0.05 gives a minimum of 0.05 - 0.1 = -0.05 (below 0), and the
                        // maximum becomes -0.05 + 2 = 1.95.
                        dblMaximum = dblMinimum + 2.0f;
                    }
                    else
                    {
                        long StartTime = myTripInformation.Trip.GetTimestampMS(0);
                        long ZielTime = myTripInformation.Trip.GetTimestampMS(myTripInformation.Trip.Data.Count - 1);
                        // Zeitachse mit den Sekunden beginnen.
                        XDate StartTimeXDate = new XDate();
                        // The range starts 900 ms before the base instant and ends 60900 ms after
                        // that start. Example: 60900 - 900 = 60000, so the window reaches 60 s
                        // past the base instant.
                        StartTimeXDate.AddMilliseconds(-900);

                        // Zeitachse mit den Sekunden beenden.
                        XDate EndTimeXDate = new XDate(StartTimeXDate);
                        EndTimeXDate.AddMilliseconds(60900);

                        // XDate converts implicitly to double, so the date window is merged into
                        // the same bounds as distances.
                        if (StartTimeXDate < dblMinimum)
                        {
                            dblMinimum = StartTimeXDate;
                        }
                        if (EndTimeXDate > dblMaximum)
                        {
                            dblMaximum = EndTimeXDate;
                        }
                    }
                }
            }

            // Farbenarray initialisieren und die Haupt Farbe aktualisieren
            int iMainAxisPen = 0, i2ndAxisPen = 0;     
            // Second pass: one main curve per visible trip. The two pen counters cycle
            // independently through MainAxisPens and SubAxisPens.
            foreach (TripInformation myTripInformation in m_TripInformations)
            {
                if (!m_HiddenTripInformations.Contains(myTripInformation)) 
                {
                    // Werte für die x-Variable nach Zeit oder Entfernung einstellen
                    switch (m_XAxisValues)
                    {
                        // The unit in the axis label follows the project's OutputMiles flag ("mil"
                        // or "km").
                        case XAxisValueTypes.Distance:
                            x = EcoFileHelper.GetDistance(myTripInformation.Trip);
                            zgc.PointDateFormat = "G";
                            // Beschriftung der x-Achse: Distance [km]
                            measurment = EcoGraph.Distance + " [" + (m_MyProject.OutputMiles?"mil":"km") + "]";
                            // Die x-Achse ist normal
                            myPane.XAxis.Type = AxisType.Linear;

                            myPane.XAxis.Scale.Format = "G";
                            myPane.XAxis.Scale.Min = dblMinimum;
                            myPane.XAxis.Scale.Max = dblMaximum;
                            break;
                        // A Date axis is needed so the point values and tick labels can use the
                        // "HH:mm:ss" format.
                        case XAxisValueTypes.Time:
                            x = EcoFileHelper.GetTripTime(myTripInformation.Trip);
                            zgc.PointDateFormat = "HH:mm:ss";

                            // Beschriftung der x-Achse: Time [t]
                            measurment = EcoGraph.Time + " [t]";
                            // Für die Anzeige der Sekunden bei dem Zeitwert im Graph muss die x-Achse vom Typ Date sein
                            myPane.XAxis.Type = AxisType.Date;
                            // Major ticks every half second, minor ticks every 5 ms; these
                            // settings are rewritten for each trip with the same values.
                            myPane.XAxis.Scale.MajorUnit = DateUnit.Second;
                            myPane.XAxis.Scale.MajorStep = 0.5;
                            myPane.XAxis.Scale.MinorUnit = DateUnit.Millisecond;
                            myPane.XAxis.Scale.MinorStep = 5;
                            //  Zeitformat
                            myPane.XAxis.Scale.Format = "HH:mm:ss";
                            // Zeitachse mit den Sekunden beginnen.
                            myPane.XAxis.Scale.Min = dblMinimum;
                            myPane.XAxis.Scale.Max = dblMaximum;
                            break;
                    }
                    // Werte für die y-Achse einstellen
                    switch (m_YAxisValues)
                    {
                        // Each case supplies the samples, the axis label and a two-element min/max
                        // array. A value with no case here (None, GearChangings) leaves y,
                        // measurment2 and yRange as they were before, starting as empty arrays.
                        case YAxisValueTypes.Acceleration:
                            y = EcoFileHelper.GetAcceleration(myTripInformation.Trip);
                            measurment2 = EcoGraph.AccDec + " [" + EcoGraph.AccDeceleration + "]";
                            yRange = EcoFileHelper.GetMinMaxAccDecceleration(myTripInformation.Trip);
                            break;
                        case YAxisValueTypes.AverageConsumption:
                            y = EcoFileHelper.GetAverageConsumption(myTripInformation.Trip, false, false, false);
                            measurment2 = EcoGraph.AvgConsume + " [" + EcoGraph.LitersPer100Kilometer + "]";
                            yRange = EcoFileHelper.GetMinMaxAverageConsumption(myTripInformation.Trip, false,false);
                            break;
                        case YAxisValueTypes.AverageEngineRounds:
                            y = EcoFileHelper.GetAverageEngineRounds(myTripInformation.Trip);
                            measurment2 = EcoGraph.AvgEngineRounds + " [" + EcoGraph.Rounds + "]";
                            yRange = EcoFileHelper.GetMinMaxAverageEngineRounds(myTripInformation.Trip);
                            break;
                        case YAxisValueTypes.AverageSpeed:
                            y = EcoFileHelper.GetAverageSpeed(myTripInformation.Trip, false, false);
                            measurment2 = EcoGraph.AverageSpeed + " [" + EcoGraph.KilometerPerHour + "]";
                            yRange = EcoFileHelper.GetMinMaxAverageSpeed(myTripInformation.Trip, false);
                            break;
                        case YAxisValueTypes.CurrentConsumption:
                            y = EcoFileHelper.GetCurrentConsumption(myTripInformation.Trip);
                            measurment2 = EcoGraph.CurrentConsume + " [" + EcoGraph.Liters + "]";
                            yRange = EcoFileHelper.GetMinMaxConsumption(myTripInformation.Trip);
                            break;
                        case YAxisValueTypes.CurrentEngineRounds:
                            y = EcoFileHelper.GetCurrentEngineRounds(myTripInformation.Trip);
                            measurment2 = EcoGraph.CurrentEngineRounds + " [" + EcoGraph.Rounds + "]";
                            yRange = EcoFileHelper.GetMinMaxCurrentEngineRounds(myTripInformation.Trip);
                            break;
                        case YAxisValueTypes.CurrentSpeed:
                            y = EcoFileHelper.GetCurrentSpeed(myTripInformation.Trip);
                            measurment2 = EcoGraph.CurrentSpeed + " [" + EcoGraph.KilometerPerHour + "]";
                            yRange = EcoFileHelper.GetMinMaxCurrentSpeed(myTripInformation.Trip);
                            break;
                        case YAxisValueTypes.Gear:
                            y = EcoFileHelper.GetGears(myTripInformation.Trip);
                            measurment2 = EcoGraph.Gears;
                            yRange = EcoFileHelper.GetMinMaxGear(myTripInformation.Trip);
                            break;
                    }

                    // KurvenObjekt für die Haupt - Y-Achse erstellen
                    ZedGraph.LineItem LineItem = myPane.AddCurve(myTripInformation.Trip.ToString(), x, y, m_MyGraph.MainAxisPens[iMainAxisPen].Color);
                    // Die Linie für die Haupt - Y-Achse stellen
                    LineItem.Line.Style = m_MyGraph.MainAxisPens[iMainAxisPen].DashStyle;
                    // The curve's legend label is the trip's ToString, so curves from several
                    // trips tell apart by name and pen.
                    LineItem.Line.Width = m_MyGraph.MainAxisPens[iMainAxisPen].Width;

                    // Pens are reused in a cycle. Example: with three main pens, the fourth
                    // visible trip gets pen 0 again.
                    iMainAxisPen++;
                    if (iMainAxisPen == m_MyGraph.MainAxisPens.Length)
                    {
                        iMainAxisPen = 0;
                    }

                    // Keine Datenpunkte anzeigen
                    LineItem.Symbol.IsVisible = false;

                    myPane.Y2Axis.Scale.Min = yRange[0];
                    myPane.Y2Axis.Scale.Max = yRange[1];

                    // Überhaupt keine Sekundäre Y - Achse anzeigen
                    myPane.Y2Axis.IsVisible = false;

                    // wenn zweite Achse auch belegt ist dann wird die Y2 - Achse sichtbar gemacht.
                    if (m_YAxis2Values != YAxisValueTypes.None)
                    {
                        // Second curve for the same trip: x2 is rebuilt from the same trip with
                        // the same x source, so both curves share one x scale.
                        string measurment2data = "";
                        double[] x2 = new double[0], y2 = new double[0];

                        // Alle Stoppuhrwerte aus der Liste füllen
                        switch (m_XAxisValues)
                        {
                            case XAxisValueTypes.Distance:
                                x2 = EcoFileHelper.GetDistance(myTripInformation.Trip);
                                break;
                            case XAxisValueTypes.Time:
                                x2 = EcoFileHelper.GetTripTime(myTripInformation.Trip);
                                break;
                        }

                        // Same quantity mapping as the main switch, but results go to the
                        // second-axis variables; a value with no case leaves y2 empty and y2Range
                        // at its initial zeros.
                        switch (m_YAxis2Values)
                        {
                            case YAxisValueTypes.Acceleration:
                                y2 = EcoFileHelper.GetAcceleration(myTripInformation.Trip);
                                measurment2data = EcoGraph.AccDec + " [" + EcoGraph.AccDeceleration + "]";
                                y2Range = EcoFileHelper.GetMinMaxAccDecceleration(myTripInformation.Trip);
                                break;
                            case YAxisValueTypes.AverageConsumption:
                                y2 = EcoFileHelper.GetAverageConsumption(myTripInformation.Trip, false, false, false);
                                measurment2data = EcoGraph.AvgConsume + " [" + EcoGraph.LitersPer100Kilometer + "]";
                                y2Range = EcoFileHelper.GetMinMaxAverageConsumption(myTripInformation.Trip,false,false);
                                break;
                            case YAxisValueTypes.AverageEngineRounds:
                                y2 = EcoFileHelper.GetAverageEngineRounds(myTripInformation.Trip);
                                measurment2data = EcoGraph.AvgEngineRounds + " [" + EcoGraph.Rounds + "]";
                                y2Range = EcoFileHelper.GetMinMaxAverageEngineRounds(myTripInformation.Trip);
                                break;
                            case YAxisValueTypes.AverageSpeed:
                                y2 = EcoFileHelper.GetAverageSpeed(myTripInformation.Trip, false, false);
                                measurment2data = EcoGraph.AverageSpeed + " [" + EcoGraph.KilometerPerHour + "]";
                                y2Range = EcoFileHelper.GetMinMaxAverageSpeed(myTripInformation.Trip,false);
                                break;
                            case YAxisValueTypes.CurrentConsumption:
                                y2 = EcoFileHelper.GetCurrentConsumption(myTripInformation.Trip);
                                measurment2data = EcoGraph.CurrentConsume + " [" + EcoGraph.Liters + "]";
                                y2Range = EcoFileHelper.GetMinMaxConsumption(myTripInformation.Trip);
                                break;
                            case YAxisValueTypes.CurrentEngineRounds:
                                y2 = EcoFileHelper.GetCurrentEngineRounds(myTripInformation.Trip);
                                measurment2data = EcoGraph.CurrentEngineRounds + " [" + EcoGraph.Rounds + "]";
                                y2Range = EcoFileHelper.GetMinMaxCurrentEngineRounds(myTripInformation.Trip);
                                break;
                            case YAxisValueTypes.CurrentSpeed:
                                y2 = EcoFileHelper.GetCurrentSpeed(myTripInformation.Trip);
                                measurment2data = EcoGraph.CurrentSpeed + " [" + EcoGraph.KilometerPerHour + "]";
                                y2Range = EcoFileHelper.GetMinMaxCurrentSpeed(myTripInformation.Trip);
                                break;
                            case YAxisValueTypes.Gear:
                                y2 = EcoFileHelper.GetGears(myTripInformation.Trip);
                                measurment2data = EcoGraph.Gears;
                                y2Range = EcoFileHelper.GetMinMaxGear(myTripInformation.Trip);
                                break;
                            case YAxisValueTypes.None:
                                break;
                        }

                        if (m_YAxis2Values != YAxisValueTypes.None)
                        {
                            // The Y2 curve's legend label is the quantity label rather than the
                            // trip name, and it draws with the sub-axis pen cycle.
                            ZedGraph.LineItem LineItem2 = myPane.AddCurve(measurment2data, x2, y2, m_MyGraph.SubAxisPens[i2ndAxisPen].Color);
                            LineItem2.IsY2Axis = true;
                            LineItem2.Line.Style = m_MyGraph.SubAxisPens[i2ndAxisPen].DashStyle;
                            LineItem2.Line.Width = m_MyGraph.SubAxisPens[i2ndAxisPen].Width;

                            LineItem2.Symbol.IsVisible = false;

                            i2ndAxisPen++;
                            if (i2ndAxisPen == m_MyGraph.SubAxisPens.Length)
                            {
                                i2ndAxisPen = 0;
                            }

                            // Title and scale of the Y2 axis are overwritten for each trip, so the
                            // last visible trip decides them.
                            myPane.Y2Axis.Title.Text = measurment2data;
                            myPane.Y2Axis.Scale.Min = y2Range[0];
                            myPane.Y2Axis.Scale.Max = y2Range[1];
                            // The gradient fill under the main curve, which follows, is added only
                            // when a second curve is drawn, so the two curves stay
                            // distinguishable.
                            myPane.Y2Axis.IsVisible = true;
                            // Fläche unter der Hauptkurve mit einem senkrechten, transparenten Farbverlauf füllen
                            LineItem.Line.Fill = new Fill(
                                Color.FromArgb(64, LineItem.Color),
                                Color.FromArgb(0, Color.White), 90F);

                        }
                        else
                        {
                            myPane.Y2Axis.IsVisible = false;
                        }
                    }
                }
            }

            // Maintitel einsetzen
            myPane.Title.Text = MainTitle;

            // X-Achsentitel einsetzen
            myPane.XAxis.Title.Text = measurment;

            // Y-Achsentitel einsetzen
            myPane.YAxis.Title.Text = measurment2;

            // Hintergrund der Grafik einfärben
            myPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);
            // The outer pane and the inner chart area get different gradients, so the plot area
            // stands out from the border.
            myPane.Fill = new Fill(Color.White, Color.SlateGray, 45.0f);
            // AxisChange makes ZedGraph recompute the axes after the curve list and scales
            // changed; without it the new curves would be drawn with stale axis layout.
            zgc.AxisChange();

            // Example: with index 3 remembered and only two trips listed now, 3 is out of range
            // and the selection falls back to 0. Setting SelectedIndex raises
            // SelectedIndexChanged, which updates the hide button.
            if (tsCmbTrips.Items.Count > 0)
            {
                if (selectedIndex < tsCmbTrips.Items.Count && selectedIndex > -1)
                {
                    tsCmbTrips.SelectedIndex = selectedIndex;
                }
                else
                {
                    tsCmbTrips.SelectedIndex = 0;
                }
            }

            // Repaints the form and the chart control at once instead of waiting for the next
            // paint.
            this.Refresh();
        }

        /// <summary>
        /// Restores window state and the three axis choices. Each branch checks the matching
        /// toolbar item and runs its click handler, and those handlers already call GraphSetting,
        /// so the chart is redrawn and the registry rewritten several times before the final
        /// CreateChart.
        /// </summary>
        private void ZedGraphForm_Load(object sender, EventArgs e)
        {
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();
            myMDSecoBase.LoadWindowState("Graph", this);

            // Falls back to "Time" when nothing is stored; a stored string other than "Time" or
            // "Distance" leaves the default in place.
            String sXAchse = (string)myMDSecoBase.GetRegistryValue("Graph", "XAxis", XAxisValueTypes.Time.ToString());
            if (sXAchse != null)
            {
                switch (sXAchse)
                {
                    case "Time":
                        tsbXinTime.Checked = true;
                        // tsbXinTime_Click already calls GraphSetting with "Time", so the next
                        // line repeats the same setting.
                        tsbXinTime_Click(tsZedGraph, new EventArgs());
                        GraphSetting("Time", "XAxis");
                        break;
                    case "Distance":
                        tsbXinDistance.Checked = true;
                        tsbXinDistance_Click(tsZedGraph, new EventArgs());
                        GraphSetting("Distance", "XAxis");
                        break;
                }
            }

            // Enum.Parse throws ArgumentException if the stored string is not a member name of
            // YAxisValueTypes.
            YAxisValueTypes myYAxisValueType = (YAxisValueTypes)Enum.Parse(typeof(YAxisValueTypes), (string)myMDSecoBase.GetRegistryValue("Graph", "YAxis", YAxisValueTypes.CurrentConsumption.ToString()));
            switch (myYAxisValueType)
            {
                case YAxisValueTypes.Acceleration:
                    tsbAcceleration.Checked = true;
                    ToolStripItem_Click(tsbAcceleration, new EventArgs());
                    GraphSetting("Acceleration", "YAxis");
                    break;
                case YAxisValueTypes.AverageConsumption:
                    tsmiAvgConsume.Checked = true;
                    ToolStripItem_Click(tsmiAvgConsume, new EventArgs());
                    GraphSetting("AverageConsumption", "YAxis");
                    break;
                case YAxisValueTypes.AverageEngineRounds:
                    tsmiAvgEngine.Checked = true;
                    ToolStripItem_Click(tsmiAvgEngine, new EventArgs());
                    GraphSetting("AverageEngineRounds", "YAxis");
                    break;
                case YAxisValueTypes.AverageSpeed:
                    tsmiAvgSpeed.Checked = true;
                    ToolStripItem_Click(tsmiAvgSpeed, new EventArgs());
                    GraphSetting("AverageSpeed", "YAxis");
                    break;
                case YAxisValueTypes.CurrentConsumption:
                    tsmiAbsConsume.Checked = true;
                    ToolStripItem_Click(tsmiAbsConsume, new EventArgs());
                    GraphSetting("CurrentConsumption", "YAxis");
                    break;
                case YAxisValueTypes.CurrentEngineRounds:
                    tsmiAbsEngine.Checked = true;
                    ToolStripItem_Click(tsmiAbsEngine, new EventArgs());
                    GraphSetting("CurrentEngineRounds", "YAxis");
                    break;
                case YAxisValueTypes.CurrentSpeed:
                    tsmiAbsSpeed.Checked = true;
                    ToolStripItem_Click(tsmiAbsSpeed, new EventArgs());
                    GraphSetting("CurrentSpeed", "YAxis");
                    break;
                // tsbGearTimes has no case in ToolStripItem_Click, so only the GraphSetting call
                // below sets the axis here.
                case YAxisValueTypes.Gear:
                    tsbGearTimes.Checked = true;
                    ToolStripItem_Click(tsbGearTimes, new EventArgs());
                    GraphSetting("Gear", "YAxis");
                    break;
                // ToolStripItem_Click for tsbGearChange sets Gear on the main axis first; the
                // GraphSetting call below then replaces it with GearChangings.
                case YAxisValueTypes.GearChangings:
                    tsbGearChange.Checked = true;
                    ToolStripItem_Click(tsbGearChange, new EventArgs());
                    GraphSetting("GearChangings", "YAxis");
                    break;
            }

            YAxisValueTypes myYAxis2ValueType = (YAxisValueTypes)Enum.Parse(typeof(YAxisValueTypes), (string)myMDSecoBase.GetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.None.ToString()));
            switch (myYAxis2ValueType)
            {
                // Unchecking tsbSecondYAxis fires its CheckedChanged handler, which disables the
                // second-axis controls and resets Y2 to None. The click handler finds no case for
                // this name but still runs its colouring pass over the main-axis group, unchecking
                // its plain buttons.
                case YAxisValueTypes.None:
                    tsbSecondYAxis.Checked = false;
                    ToolStripItem_Click(tsbSecondYAxis, new EventArgs());
                    GraphSetting("None", "Y2Axis");
                    break;
                // The second-axis button is checked first, so its CheckedChanged handler enables
                // the Y2 controls before one of them is selected.
                case YAxisValueTypes.Acceleration:
                    tsbSecondYAxis.Checked = true;
                    tsbAcceleration2.Checked = true;
                    ToolStripItem_Click(tsbAcceleration2, new EventArgs());
                    GraphSetting("Acceleration", "Y2Axis");
                    break;
                case YAxisValueTypes.AverageConsumption:
                    tsbSecondYAxis.Checked = true;
                    tsmiAvgConsume2.Checked = true;
                    ToolStripItem_Click(tsmiAvgConsume2, new EventArgs());
                    GraphSetting("AverageConsumption", "Y2Axis");

                    break;
                case YAxisValueTypes.AverageEngineRounds:
                    tsbSecondYAxis.Checked = true;
                    tsmiAvgEngine2.Checked = true;
                    ToolStripItem_Click(tsmiAvgEngine2, new EventArgs());
                    GraphSetting("AverageEngineRounds", "Y2Axis");
                    break;
                case YAxisValueTypes.AverageSpeed:
                    tsbSecondYAxis.Checked = true;
                    tsmiAvgSpeed2.Checked = true;
                    ToolStripItem_Click(tsmiAvgSpeed2, new EventArgs());
                    GraphSetting("AverageSpeed", "Y2Axis");
                    break;
                case YAxisValueTypes.CurrentConsumption:
                    tsbSecondYAxis.Checked = true;
                    tsmiAbsConsume2.Checked = true;
                    ToolStripItem_Click(tsmiAbsConsume2, new EventArgs());
                    GraphSetting("CurrentConsumption", "Y2Axis");
                    break;
                case YAxisValueTypes.CurrentEngineRounds:
                    tsbSecondYAxis.Checked = true;
                    tsmiAbsEngine2.Checked = true;
                    ToolStripItem_Click(tsmiAbsEngine2, new EventArgs());
                    GraphSetting("CurrentEngineRounds", "Y2Axis");
                    break;
                case YAxisValueTypes.CurrentSpeed:
                    tsbSecondYAxis.Checked = true;
                    tsmiAbsSpeed2.Checked = true;
                    ToolStripItem_Click(tsmiAbsSpeed2, new EventArgs());
                    GraphSetting("CurrentSpeed", "Y2Axis");
                    break;
                case YAxisValueTypes.GearChangings:
                    tsbSecondYAxis.Checked = true;
                    tsbGearChange2.Checked = true;
                    ToolStripItem_Click(tsbGearChange2, new EventArgs());
                    GraphSetting("GearChangings", "Y2Axis");
                    break;
            }
            // Draws once more with the fully restored settings.
            CreateChart(zedGraphControl1);
        }

        private void ZedGraphForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Fensterstatus speichern
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();

            // Saved under "Graph", the same name LoadWindowState reads in the Load handler.
            myMDSecoBase.SaveWindowState("Graph", this);
        }

        private void ZedGraphForm_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Anzeigen des Graph EventHandlings
        /// </summary>
        private void GraphEventHandler(object sender, EventArgs e)
        {
            // Context menu items are named after enum members and their parent items are named
            // "XAxis", "YAxis" or "Y2Axis", so Name and OwnerItem.Name are exactly the pair
            // GraphSetting expects.
            if (sender is ToolStripMenuItem)
            {
                string Parent = ((ToolStripMenuItem)sender).OwnerItem != null ? ((ToolStripMenuItem)sender).OwnerItem.Name : "";
                GraphSetting(((ToolStripMenuItem)sender).Name, Parent);

            }
        }

        /// <summary>
        /// The axis is taken from the parent item's name, not from which of the three handlers
        /// runs; an item without an owner passes an empty axis name.
        /// </summary>
        private void XAxisHandler(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                string Parent = ((ToolStripMenuItem)sender).OwnerItem != null ? ((ToolStripMenuItem)sender).OwnerItem.Name : "";
                GraphSetting(((ToolStripMenuItem)sender).Name, Parent);
            }
        }

        private void YAxisHandler(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                string Parent = ((ToolStripMenuItem)sender).OwnerItem != null ? ((ToolStripMenuItem)sender).OwnerItem.Name : "";
                GraphSetting(((ToolStripMenuItem)sender).Name, Parent);
            }
        }

        /// <summary>
        /// GraphSetting only tests for "YAxis", so the parent name "Y2Axis" lands in the
        /// second-axis branch.
        /// </summary>
        private void Y2AxisHandler(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                string Parent = ((ToolStripMenuItem)sender).OwnerItem != null ? ((ToolStripMenuItem)sender).OwnerItem.Name : "";
                GraphSetting(((ToolStripMenuItem)sender).Name, Parent);
            }
        }

        /// <summary>
        /// Einstellen der Grafikgrößen für die XAchse und die YAchse, sowie für jede einzelne Untergraphik.
        /// </summary>
        /// <param name="Name">Welcher Item wurde geslected</param>
        /// <param name="Parent">In welchem Menu befindet sich das Item</param>
        private void GraphSetting(string Name, string Parent)
        {
            // Assigning a property redraws the chart before the choice is written to the registry,
            // so a failing redraw leaves the old stored value.
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();

            // Any axis name other than "YAxis" selects the second axis; Time, Distance and None
            // ignore the axis name. Names without a case, such as "GearTimes", change nothing.
            switch (Name)
            {
                case "Time":
                    XAxisValues = XAxisValueTypes.Time;
                    myMDSecoBase.SetRegistryValue("Graph", "XAxis", XAxisValueTypes.Time.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    break;

                case "Distance":
                    XAxisValues = XAxisValueTypes.Distance;
                    myMDSecoBase.SetRegistryValue("Graph", "XAxis", XAxisValueTypes.Distance.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    break;

                case "Acceleration":
                    if (Parent == "YAxis")
                    {
                        YAxisValues = ZedGraphForm.YAxisValueTypes.Acceleration;
                        myMDSecoBase.SetRegistryValue("Graph", "YAxis", YAxisValueTypes.Acceleration.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        YAxis2Values = ZedGraphForm.YAxisValueTypes.Acceleration;
                        myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.Acceleration.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    break;

                case "AverageConsumption":
                    if (Parent == "YAxis")
                    {
                        YAxisValues = ZedGraphForm.YAxisValueTypes.AverageConsumption;
                        myMDSecoBase.SetRegistryValue("Graph", "YAxis", YAxisValueTypes.AverageConsumption.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        YAxis2Values = ZedGraphForm.YAxisValueTypes.AverageConsumption;
                        myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.AverageConsumption.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    break;

                case "AverageEngineRounds":
                    if (Parent == "YAxis")
                    {
                        YAxisValues = ZedGraphForm.YAxisValueTypes.AverageEngineRounds;
                        myMDSecoBase.SetRegistryValue("Graph", "YAxis", YAxisValueTypes.AverageEngineRounds.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        YAxis2Values = ZedGraphForm.YAxisValueTypes.AverageEngineRounds;
                        myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.AverageEngineRounds.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    break;

                case "AverageSpeed":
                    if (Parent == "YAxis")
                    {
                        YAxisValues = ZedGraphForm.YAxisValueTypes.AverageSpeed;
                        myMDSecoBase.SetRegistryValue("Graph", "YAxis", YAxisValueTypes.AverageSpeed.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        YAxis2Values = ZedGraphForm.YAxisValueTypes.AverageSpeed;
                        myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.AverageSpeed.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    break;

                case "CurrentConsumption":
                    if (Parent == "YAxis")
                    {
                        YAxisValues = ZedGraphForm.YAxisValueTypes.CurrentConsumption;
                        myMDSecoBase.SetRegistryValue("Graph", "YAxis", YAxisValueTypes.CurrentConsumption.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        YAxis2Values = ZedGraphForm.YAxisValueTypes.CurrentConsumption;
                        myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.CurrentConsumption.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    break;

                case "CurrentEngineRounds":
                    if (Parent == "YAxis")
                    {
                        YAxisValues = ZedGraphForm.YAxisValueTypes.CurrentEngineRounds;
                        myMDSecoBase.SetRegistryValue("Graph", "YAxis", YAxisValueTypes.CurrentEngineRounds.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        YAxis2Values = ZedGraphForm.YAxisValueTypes.CurrentEngineRounds;
                        myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.CurrentEngineRounds.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    break;

                case "CurrentSpeed":
                    if (Parent == "YAxis")
                    {
                        YAxisValues = ZedGraphForm.YAxisValueTypes.CurrentSpeed;
                        myMDSecoBase.SetRegistryValue("Graph", "YAxis", YAxisValueTypes.CurrentSpeed.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        YAxis2Values = ZedGraphForm.YAxisValueTypes.CurrentSpeed;
                        myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.CurrentSpeed.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    break;

                case "Gear":
                    if (Parent == "YAxis")
                    {
                        YAxisValues = ZedGraphForm.YAxisValueTypes.Gear;
                        myMDSecoBase.SetRegistryValue("Graph", "YAxis", YAxisValueTypes.Gear.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        YAxis2Values = ZedGraphForm.YAxisValueTypes.Gear;
                        myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.Gear.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    break;

                case "GearChangings":
                    if (Parent == "YAxis")
                    {
                        YAxisValues = ZedGraphForm.YAxisValueTypes.GearChangings;
                        myMDSecoBase.SetRegistryValue("Graph", "YAxis", YAxisValueTypes.GearChangings.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    else
                    {
                        YAxis2Values = ZedGraphForm.YAxisValueTypes.GearChangings;
                        myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.GearChangings.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    }
                    break;

                // Clears only the second axis; the main axis has no None branch here.
                case "None":
                    YAxis2Values = ZedGraphForm.YAxisValueTypes.None;
                    myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.None.ToString(), Microsoft.Win32.RegistryValueKind.String);
                    break;
            }
        }

        /// <summary>
        /// ZedGraph raises this each time it builds its context menu, so the three submenus are
        /// created fresh and their check marks start unchecked rather than showing the current
        /// setting. Checking one item unchecks its siblings via ToolStripItem_CheckedChanged.
        /// </summary>
        private void zedGraphControl1_ContextMenuBuilder(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            // The four-argument constructor is text, image, click handler and name; the top items
            // get no click handler, and their names become the Parent passed to GraphSetting.
            ToolStripMenuItem[] tsmi = new ToolStripMenuItem[] { new ToolStripMenuItem(EcoGraph.XAchse, (Image)null, null, "XAxis"), new ToolStripMenuItem(EcoGraph.YAchse, (Image)null, null, "YAxis"), new ToolStripMenuItem(EcoGraph.Y2Achse, (Image)null, null, "Y2Axis") };

            // The click handler is attached through the constructor, the radio behaviour through
            // the CheckedChanged subscriptions below.
            tsmi[0].DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem(EcoGraph.Time, null, XAxisHandler, "Time"),
                new ToolStripMenuItem(EcoGraph.Distance, null, XAxisHandler, "Distance")
            });

            tsmi[0].DropDownItems[0].Image = (Image)EcoGraph.TimeButton;
            ((ToolStripMenuItem)tsmi[0].DropDownItems[0]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[0].DropDownItems[0]).Tag = ZedGraphForm.XAxisValueTypes.Time;
            ((ToolStripMenuItem)tsmi[0].DropDownItems[0]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[0].DropDownItems[1].Image = (Image)EcoGraph.DistanceButton;
            ((ToolStripMenuItem)tsmi[0].DropDownItems[1]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[0].DropDownItems[1]).Tag = ZedGraphForm.XAxisValueTypes.Distance;
            ((ToolStripMenuItem)tsmi[0].DropDownItems[1]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            // The last item is named "GearTimes" although its Tag is Gear; GraphSetting has no
            // "GearTimes" case, so clicking it changes no axis setting.
            tsmi[1].DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem(EcoGraph.AccDec, null, YAxisHandler, "Acceleration"),
                new ToolStripMenuItem(EcoGraph.AvgConsume, null, YAxisHandler, "AverageConsumption"),
                new ToolStripMenuItem(EcoGraph.AvgEngineRounds, null, YAxisHandler, "AverageEngineRounds"),
                new ToolStripMenuItem(EcoGraph.AverageSpeed, null, YAxisHandler, "AverageSpeed"),
                new ToolStripMenuItem(EcoGraph.CurrentConsume, null, YAxisHandler, "CurrentConsumption"),
                new ToolStripMenuItem(EcoGraph.CurrentEngineRounds, null, YAxisHandler, "CurrentEngineRounds"),
                new ToolStripMenuItem(EcoGraph.CurrentSpeed, null, YAxisHandler, "CurrentSpeed"),
                new ToolStripMenuItem(EcoGraph.GearShiftTimes, null, YAxisHandler, "GearTimes")
            });

            tsmi[1].DropDownItems[0].Image = (Image)EcoGraph.AccButton;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[0]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[0]).Tag = ZedGraphForm.YAxisValueTypes.Acceleration;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[0]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[1].DropDownItems[1].Image = (Image)EcoGraph.AvgFuelButton;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[1]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[1]).Tag = ZedGraphForm.YAxisValueTypes.AverageConsumption;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[1]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[1].DropDownItems[2].Image = (Image)EcoGraph.AvgDrehzahlButton;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[2]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[2]).Tag = ZedGraphForm.YAxisValueTypes.AverageEngineRounds;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[2]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[1].DropDownItems[3].Image = (Image)EcoGraph.AvgSpeedButton;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[3]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[3]).Tag = ZedGraphForm.YAxisValueTypes.AverageSpeed;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[3]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[1].DropDownItems[4].Image = (Image)EcoGraph.FuelButton;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[4]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[4]).Tag = ZedGraphForm.YAxisValueTypes.CurrentConsumption;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[4]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[1].DropDownItems[5].Image = (Image)EcoGraph.DrehzahlButton;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[5]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[5]).Tag = ZedGraphForm.YAxisValueTypes.CurrentEngineRounds;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[5]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[1].DropDownItems[6].Image = (Image)EcoGraph.SpeedButton;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[6]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[6]).Tag = ZedGraphForm.YAxisValueTypes.CurrentSpeed;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[6]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[1].DropDownItems[7].Image = (Image)EcoGraph.GearButton;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[7]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[7]).Tag = ZedGraphForm.YAxisValueTypes.Gear;
            ((ToolStripMenuItem)tsmi[1].DropDownItems[7]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            // Same items as the main-axis submenu with None added first, so the second axis can be
            // switched off from here.
            tsmi[2].DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem(EcoGraph.None, null, Y2AxisHandler, "None"),
                new ToolStripMenuItem(EcoGraph.AccDec, null, Y2AxisHandler, "Acceleration"),
                new ToolStripMenuItem(EcoGraph.AvgConsume, null, Y2AxisHandler, "AverageConsumption"),
                new ToolStripMenuItem(EcoGraph.AvgEngineRounds, null, Y2AxisHandler, "AverageEngineRounds"),
                new ToolStripMenuItem(EcoGraph.AverageSpeed, null, Y2AxisHandler, "AverageSpeed"),
                new ToolStripMenuItem(EcoGraph.CurrentConsume, null, Y2AxisHandler, "CurrentConsumption"),
                new ToolStripMenuItem(EcoGraph.CurrentEngineRounds, null, Y2AxisHandler, "CurrentEngineRounds"),
                new ToolStripMenuItem(EcoGraph.CurrentSpeed, null, Y2AxisHandler, "CurrentSpeed"),
                new ToolStripMenuItem(EcoGraph.GearShiftTimes, null, Y2AxisHandler, "GearTimes")
            });

            ((ToolStripMenuItem)tsmi[2].DropDownItems[0]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[0]).Tag = ZedGraphForm.YAxisValueTypes.None;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[0]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[2].DropDownItems[1].Image = (Image)EcoGraph.AccButton;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[1]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[1]).Tag = ZedGraphForm.YAxisValueTypes.Acceleration;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[1]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[2].DropDownItems[2].Image = (Image)EcoGraph.AvgFuelButton;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[2]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[2]).Tag = ZedGraphForm.YAxisValueTypes.AverageConsumption;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[2]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[2].DropDownItems[3].Image = (Image)EcoGraph.AvgDrehzahlButton;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[3]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[3]).Tag = ZedGraphForm.YAxisValueTypes.AverageEngineRounds;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[3]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[2].DropDownItems[4].Image = (Image)EcoGraph.AvgSpeedButton;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[4]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[4]).Tag = ZedGraphForm.YAxisValueTypes.AverageSpeed;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[4]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[2].DropDownItems[5].Image = (Image)EcoGraph.FuelButton;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[5]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[5]).Tag = ZedGraphForm.YAxisValueTypes.CurrentConsumption;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[5]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[2].DropDownItems[6].Image = (Image)EcoGraph.DrehzahlButton;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[6]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[6]).Tag = ZedGraphForm.YAxisValueTypes.CurrentEngineRounds;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[6]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[2].DropDownItems[7].Image = (Image)EcoGraph.SpeedButton;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[7]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[7]).Tag = ZedGraphForm.YAxisValueTypes.CurrentSpeed;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[7]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            tsmi[2].DropDownItems[8].Image = (Image)EcoGraph.GearButton;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[8]).CheckOnClick = true;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[8]).Tag = ZedGraphForm.YAxisValueTypes.Gear;
            ((ToolStripMenuItem)tsmi[2].DropDownItems[8]).CheckedChanged += new EventHandler(ToolStripItem_CheckedChanged);

            // Appended after ZedGraph's own entries in the menu it passes in.
            menuStrip.Items.AddRange(tsmi);
        }

        /// <summary>
        /// CheckOnClick has already toggled the button, so the distance button is set to the
        /// opposite and exactly one of the two stays checked. Example: unclicking Time switches the
        /// chart to Distance. The property assignment and GraphSetting each redraw.
        /// </summary>
        private void tsbXinTime_Click(object sender, EventArgs e)
        {
            tsbXinDistance.Checked = !tsbXinTime.Checked;
            if (tsbXinTime.Checked)
            {
                XAxisValues = XAxisValueTypes.Time;
                GraphSetting("Time", "XAxis");
            }
            else
            {
                XAxisValues = XAxisValueTypes.Distance;
                GraphSetting("Distance", "XAxis");
            }
        }

        /// <summary>
        /// Mirror of tsbXinTime_Click with the roles of the two buttons swapped.
        /// </summary>
        private void tsbXinDistance_Click(object sender, EventArgs e)
        {
            tsbXinTime.Checked = !tsbXinDistance.Checked;
            if (tsbXinDistance.Checked)
            {
                XAxisValues = XAxisValueTypes.Distance;
                GraphSetting("Distance", "XAxis");
            }
            else
            {
                XAxisValues = XAxisValueTypes.Time;
                GraphSetting("Time", "XAxis");
            }
        }

        /// <summary>
        /// For the clicked item, tsi is its counterpart in the other axis group, which gets
        /// disabled so both axes cannot show the same quantity, and tsiOpenOption is the item to
        /// check instead if that counterpart was checked. The chosen quantity is stored with
        /// GraphSetting before the toolbar is rearranged.
        /// </summary>
        private void ToolStripItem_Click(object sender, EventArgs e)
        {
            ToolStripItem tsi = null, tsiOpenOption = null;

            if (sender is ToolStripMenuItem)
            {
                switch (((ToolStripMenuItem)sender).Name)
                {
                    // Example: choosing current consumption for the main axis disables
                    // tsmiAbsConsume2 and, if it was checked, checks tsmiAbsSpeed2 instead.
                    case "tsmiAbsConsume":
                        tsi = tsmiAbsConsume2;
                        tsiOpenOption = tsmiAbsSpeed2;
                        GraphSetting("CurrentConsumption", "YAxis");
                        break;

                    case "tsmiAvgConsume":
                        tsi = tsmiAvgConsume2;
                        tsiOpenOption = tsmiAvgSpeed2;
                        GraphSetting("AverageConsumption", "YAxis");
                        break;

                    case "tsmiAbsSpeed":
                        tsi = tsmiAbsSpeed2;
                        tsiOpenOption = tsmiAbsEngine2;
                        GraphSetting("CurrentSpeed", "YAxis");
                        break;

                    case "tsmiAvgSpeed":
                        tsi = tsmiAvgSpeed2;
                        tsiOpenOption = tsmiAvgEngine2;
                        GraphSetting("AverageSpeed", "YAxis");
                        break;

                    case "tsmiAbsEngine":
                        tsi = tsmiAvgEngine2;
                        tsiOpenOption = tsmiAvgSpeed2;
                        GraphSetting("CurrentEngineRounds", "YAxis");
                        break;

                    case "tsmiAvgEngine":
                        tsi = tsmiAvgEngine2;
                        tsiOpenOption = tsmiAbsSpeed2;
                        GraphSetting("AverageEngineRounds", "YAxis");
                        break;
                    // Second-axis items use the same scheme with the groups swapped, passing
                    // "Y2Axis" to GraphSetting.
                    case "tsmiAbsConsume2":
                        tsi = tsmiAbsConsume;
                        tsiOpenOption = tsmiAbsSpeed;
                        GraphSetting("CurrentConsumption", "Y2Axis");
                        break;

                    case "tsmiAvgConsume2":
                        tsi = tsmiAvgConsume;
                        tsiOpenOption = tsmiAvgSpeed;
                        GraphSetting("AverageConsumption", "Y2Axis");
                        break;

                    case "tsmiAbsSpeed2":
                        tsi = tsmiAbsSpeed;
                        tsiOpenOption = tsmiAbsEngine;
                        GraphSetting("CurrentSpeed", "Y2Axis");
                        break;

                    case "tsmiAvgSpeed2":
                        tsi = tsmiAvgSpeed;
                        tsiOpenOption = tsmiAvgEngine;
                        GraphSetting("AverageSpeed", "Y2Axis");
                        break;

                    case "tsmiAbsEngine2":
                        tsi = tsmiAbsEngine;
                        tsiOpenOption = tsmiAvgSpeed;
                        GraphSetting("CurrentEngineRounds", "Y2Axis");
                        break;

                    case "tsmiAvgEngine2":
                        tsi = tsmiAvgEngine;
                        tsiOpenOption = tsmiAbsSpeed2;
                        GraphSetting("AverageEngineRounds", "Y2Axis");
                        break;
                }
            }

            if (sender is ToolStripButton)
            {
                switch (((ToolStripButton)sender).Name)
                {
                    // Plain toggle buttons are handled separately because they are
                    // ToolStripButton, not ToolStripMenuItem.
                    case "tsbAcceleration":
                        tsi = tsbAcceleration2;
                        tsiOpenOption = tsmiAbsEngine2;
                        GraphSetting("Acceleration", "YAxis");
                        break;

                    case "tsbGearChange":
                        tsi = tsbGearChange2;
                        tsiOpenOption = tsmiAbsEngine2;
                        GraphSetting("Gear", "YAxis");
                        break;

                    case "tsbAcceleration2":
                        tsi = tsbAcceleration;
                        tsiOpenOption = tsmiAbsEngine;
                        GraphSetting("Acceleration", "Y2Axis");
                        break;

                    case "tsbGearChange2":
                        tsi = tsbGearChange;
                        tsiOpenOption = tsmiAbsEngine;
                        GraphSetting("Gear", "Y2Axis");
                        break;
                }
            }

            // Re-enables everything first so that only the counterpart of the latest click stays
            // disabled; this also enables second-axis items while tsbSecondYAxis is unchecked. The
            // inner cast requires every drop-down to hold only menu items.
            if (tsi != null)
            {
                foreach (ToolStripItem myTSI in tsZedGraph.Items)
                {
                    myTSI.Enabled = true;
                    if (myTSI is ToolStripDropDownButton)
                    {
                        foreach (ToolStripMenuItem myTsdbTSI in ((ToolStripDropDownButton)myTSI).DropDownItems)
                        {
                            myTsdbTSI.Enabled = true;
                        }
                    }
                }
            }

            // True for any toolbar item, so drop-down buttons and the calls from the Load handler
            // run this block too.
            if (sender is ToolStripDropDownButton || sender is ToolStripItem)
            {
                if (tsi != null)
                {
                    // Checking tsiOpenOption only reaches ToolStripItem_CheckedChanged, which
                    // adjusts menu checks and images but does not call GraphSetting, so the stored
                    // Y2 quantity is not changed by this swap.
                    if (tsi is ToolStripMenuItem && ((ToolStripMenuItem)tsi).Checked)
                    {
                        ((ToolStripMenuItem)tsi).Checked = false;
                        if (tsiOpenOption is ToolStripMenuItem)
                        {
                            ((ToolStripMenuItem)tsiOpenOption).Checked = true;
                        }
                    }
                    else if (tsi is ToolStripButton && ((ToolStripButton)tsi).Checked)
                    {
                        ((ToolStripButton)tsi).Checked = false;
                        if (tsiOpenOption is ToolStripMenuItem)
                        {
                            ((ToolStripMenuItem)tsiOpenOption).Checked = true;
                        }
                    }

                    // Disabled even if it was not checked, so the other axis cannot select the
                    // same quantity next.
                    tsi.Enabled = false;
                }

                // For a menu item the owner is its drop-down, which contains neither Beginn nor
                // Separator, so Start stays false and the loop below changes nothing.
                ToolStrip Owner = ((ToolStripItem)sender).Owner;
                ToolStripItem Beginn = tsSepBeginn;
                ToolStripItem Separator = tsSepYAxis;

                // Items whose names end in "2" belong to the second group, which runs from
                // tsbSecondYAxis to tsSepY2Axis; the main group runs from tsSepBeginn to
                // tsSepYAxis.
                if (((ToolStripItem)sender).Name.EndsWith("2"))
                {
                    Beginn = tsbSecondYAxis;
                    Separator = tsSepY2Axis;
                }

                bool Start = false;
                foreach (ToolStripItem TS in Owner.Items)
                {
                    if (TS.Name != "tsbXinTime" && TS.Name != "tsbYinTime")
                    {
                        if (TS == Beginn)
                        {
                            Start = true;
                        }
                        else if (TS == Separator)
                        {
                            break;
                        }
                        else if (Start)
                        {
                            TS.BackColor = SystemColors.Control;
                            // Within the group every plain button other than the sender is
                            // unchecked, so only one toggle button per group stays on. The cast
                            // means any other item type placed in a group would throw.
                            if (TS != sender && !(TS is ToolStripDropDownButton) && !(TS is ToolStripSeparator) && !(TS is ToolStripMenuItem))
                            {
                                ((ToolStripButton)TS).Checked = false;
                            }
                        }
                    }
                }

                // The clicked drop-down is highlighted and shows the image of its checked child,
                // so the toolbar reflects the current choice.
                if (sender is ToolStripDropDownButton)
                {
                    ((ToolStripItem)sender).BackColor = SystemColors.ButtonHighlight;
                    foreach (ToolStripMenuItem TS in ((ToolStripDropDownButton)sender).DropDownItems)
                    {
                        if (TS.Checked)
                        {
                            ((ToolStripDropDownButton)sender).Image = TS.Image;
                            sender = TS;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives menu items radio behaviour: when an item becomes checked, its owner shows its
        /// image and its checked siblings are unchecked. Unchecking a sibling raises this handler
        /// again with Checked false, which returns at once. Items wired to both CheckedChanged and
        /// CheckStateChanged run this twice; the second run finds nothing left to uncheck.
        /// </summary>
        private void ToolStripItem_CheckedChanged(object sender, EventArgs e)
        {
            if (((ToolStripMenuItem)sender).Checked)
            {
                ToolStripItem Eltern = ((ToolStripMenuItem)sender).OwnerItem;
                Eltern.Image = ((ToolStripMenuItem)sender).Image;

                // Covers toolbar drop-downs; the next branch covers context-menu submenus, whose
                // owner is a ToolStripMenuItem.
                if (Eltern is ToolStripDropDownButton)
                {
                    foreach (ToolStripMenuItem TS in ((ToolStripDropDownButton)Eltern).DropDownItems)
                    {
                        if (TS != sender && TS.Checked)
                        {
                            TS.Checked = false;
                        }
                    }
                }

                if (Eltern is ToolStripMenuItem)
                {
                    foreach (ToolStripMenuItem TS in ((ToolStripMenuItem)Eltern).DropDownItems)
                    {
                        if (TS != sender && TS.Checked)
                        {
                            TS.Checked = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables or disables the five second-axis controls together with the button. Unchecking
        /// also resets Y2 to None, which redraws and writes the registry; checking it selects no
        /// quantity until an item is clicked.
        /// </summary>
        private void tsbSecondYAxis_CheckedChanged(object sender, EventArgs e)
        {
            ToolStripButton acc = tsbAcceleration2;
            ToolStripButton gear = tsbGearChange2;
            ToolStripDropDownButton fuel = tsddbFuel2;

            bool state;
            bool state2;
            // Chained assignment: all five controls end up with tsbSecondYAxis.Checked.
            tsddbSpeed2.Enabled = state2 = tsddbEngineRounds2.Enabled = state = tsbSecondYAxis.Checked;
            fuel.Enabled = state2 = state;
            gear.Enabled = acc.Enabled = state2;

            if (!tsbSecondYAxis.Checked)
            {
                GraphSetting("None", "Y2Axis");
            }
        }

        private void zedGraphControl1_DragDrop(object sender, DragEventArgs e)
        {
            object o = e.Data.GetData(typeof(TreeNode));
            // A drop is accepted only for a TreeNode whose Tag is a TripInformation not already
            // listed, and only when the source allows copying.
            if (o != null && ((TreeNode)o).Tag is TripInformation && !m_TripInformations.Contains((TripInformation)((TreeNode)o).Tag) && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                TripInformation ti = (TripInformation)((TreeNode)o).Tag;

                m_TripInformations.Add(ti);

                // Graphik mit neuen Auswahl zeichnen
                CreateChart(zedGraphControl1);
                // Selects the last combo entry, which is the new trip only if its ToString is
                // non-empty, since CreateChart lists only those.
                tsCmbTrips.SelectedIndex = tsCmbTrips.Items.Count - 1;
                // Brings the form forward after a drop from another window.
                this.BringToFront();
            }
        }

        private void zedGraphControl1_DragEnter(object sender, DragEventArgs e)
        {

        }

        private void zedGraphControl1_DragLeave(object sender, EventArgs e)
        {

        }

        private void zedGraphControl1_DragOver(object sender, DragEventArgs e)
        {
            // lese Formate aus der Zwischenablage
            string[] formats = e.Data.GetFormats();

            // Datenobjekt Items für Objekt TreeNode
            object o = e.Data.GetData(typeof(TreeNode));
            // Only shows the copy effect; duplicates still get it here, but the drop handler
            // ignores them. Without a match Effect is left unchanged, so the drop is refused.
            if (o != null && ((TreeNode)o).Tag is TripInformation && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void tsbDeleteTrip_Click(object sender, EventArgs e)
        {
            // Does nothing when no trip is selected, for example with an empty list.
            if (tsCmbTrips.SelectedIndex > -1)
            {
                // The trip is removed from both the listed and the hidden collection so no stale
                // hidden entry remains.
                m_TripInformations.Remove((TripInformation)tsCmbTrips.SelectedItem);
                if (m_HiddenTripInformations.Contains((TripInformation)tsCmbTrips.SelectedItem))
                {
                    m_HiddenTripInformations.Remove((TripInformation)tsCmbTrips.SelectedItem);
                }

                // Example: with three trips and the last (index 2) deleted, two remain, index 2 is
                // out of range and the selection falls back to 0. CreateChart then rebuilds the
                // list and applies the same rule again.
                int selectedIndex = tsCmbTrips.SelectedIndex;
                tsCmbTrips.Items.Remove(tsCmbTrips.SelectedItem);
                if (tsCmbTrips.Items.Count > 0)
                {
                    if (selectedIndex < tsCmbTrips.Items.Count)
                    {
                        tsCmbTrips.SelectedIndex = selectedIndex;
                    }
                    else
                    {
                        tsCmbTrips.SelectedIndex = 0;
                    }
                }
                CreateChart(zedGraphControl1);
            }
        }

        /// <summary>
        /// CheckOnClick has already toggled the button, so a checked button means the selected trip
        /// should be hidden. Hidden trips stay listed in the combo box and only their curves are
        /// left out.
        /// </summary>
        private void tsbHideTrip_Click(object sender, EventArgs e)
        {
            if (tsCmbTrips.SelectedIndex > -1)
            {
                if (tsbHideTrip.Checked)
                {
                    m_HiddenTripInformations.Add((TripInformation)tsCmbTrips.SelectedItem);
                }
                else
                {
                    m_HiddenTripInformations.Remove((TripInformation)tsCmbTrips.SelectedItem);
                }
                CreateChart(zedGraphControl1);
            }
        }

        /// <summary>
        /// Keeps the hide button and its image in step with the selected trip. Setting Checked in
        /// code does not raise Click, so this never hides or shows a trip by itself.
        /// </summary>
        private void tsCmbTrips_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_HiddenTripInformations.Contains((TripInformation)tsCmbTrips.SelectedItem))
            {
                tsbHideTrip.Checked = true;
                tsbHideTrip.Image = EcoGraph.system_off;
            }
            else
            {
                tsbHideTrip.Checked = false;
                tsbHideTrip.Image = EcoGraph.system;
            }
        }
    }
}
