/*
 * Shows the trips of a project in a ZedGraph control: as a line chart over time or distance, with
 * one quantity on the Y axis and an optional second one on Y2, or as gear pies and percentage bar
 * charts. Each toolbar button is paired with the context menu entry built in code at the same
 * index, in rows of m_YAxisControls and m_Y2AxisControls, and the click handlers keep both checked
 * together. Checking a button in code fires its CheckedChanged handler, which copies the button's
 * Tag into the axis properties that the Create... methods read. Load restores the axis choices
 * from the registry and InitGraph replays them as clicks; FormClosing writes them back. Trips
 * arrive by drag and drop and can be hidden or removed, while named axis presets and print
 * settings are kept in the registry through AlbeVioBase.
 */
using PribeVo.eco.EcoProject;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;
using PribeVo.EcoFileLib;
using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Data;
   using System.Globalization;
   using System.Threading;
   using System.Windows.Forms;
   using ZedGraph;
   using PribeVo.eco.EcoTrip;
   using System.Resources;
   using System.Drawing.Printing;

namespace PribeVo.eco.EcoGraph
{
	public partial class GraphForm : Form, IEcoObjectForm, IEcoPrintable
	{
        #region private
        /// <summary>
        /// Printer and page settings for the graph. The constructor replaces both with the values
        /// stored under Graph\Print and Graph\Page, and the print methods fall back to them when
        /// they are called with null.
        /// </summary>
        private System.Drawing.Printing.PrinterSettings m_PrinterSettings = new System.Drawing.Printing.PrinterSettings();
        private System.Drawing.Printing.PageSettings    m_PageSettings = new System.Drawing.Printing.PageSettings();
        private Point m_MouseCoords = new Point(0,0);
        /// <summary>
        /// Zoom state for each pair of X and Y quantity, sized from the number of names in each
        /// enum (2 by 13). SaveDisplayState indexes it with the enum values cast to int, so both
        /// enums must keep their default numbering from 0.
        /// </summary>
        private ZedGraphDisplayState[,] m_DisplayStates = new ZedGraphDisplayState[0 + Enum.GetNames(typeof(XAxisValueTypes)).Length,
                                                                                   0 + Enum.GetNames(typeof(YAxisValueTypes)).Length];
        /// <summary>
        /// Kind of content zgControl now holds. The context menu builder enables point values only
        /// in Chart mode, and SetStandardZoom and tsbAverageCut_Click also act only in Chart mode.
        /// </summary>
        private GraphicMode m_CurrentMode;
        private bool m_ShowCrossing;
        /// <summary>
        /// When true, CreateChart reuses m_MinX..m_MaxX as the X window instead of the standard
        /// one. SaveDisplayState sets it after every zoom or scroll step, and XAxis_Click and
        /// SetStandardZoom clear it again.
        /// </summary>
        private bool m_UseMinMaxX;
        private double m_MinX;
        private double m_MaxX;
        /// <summary>
        /// Quantity on the main Y axis. YAxis_CheckedChanged sets it when a Y button becomes
        /// checked, and Load and the preset handler write it directly before InitGraph replays it
        /// as a click.
        /// </summary>
        private YAxisValueTypes m_YAxisValues = YAxisValueTypes.CurrentConsumption;
        /// <summary>
        /// Argument for the next click of tsbShowHideToolStripItems. It is kept opposite to whether
        /// the Y2 buttons are now shown, so each click flips their visibility.
        /// </summary>
        private bool m_Show2ndYAxisButtons;
        /// <summary>
        /// Six top-level entries appended to ZedGraph's own context menu: [0] the X axis submenu,
        /// [1] the Y axis submenu, [2] the Y2 axis submenu, and [3] to [5] the gear pie, gear time
        /// bars and time comparison views.
        /// </summary>
        private ToolStripMenuItem[] m_ContextMenuItems;
        private Graph m_MyGraph;
        private XAxisValueTypes m_XAxisValues;
        /// <summary>
        /// Quantity on the Y2 axis, or None when no second axis is drawn; CreateChart hides the Y2
        /// axis for None.
        /// </summary>
        private YAxisValueTypes m_Y2AxisValues;
        private Project m_MyProject;
        /// <summary>
        /// Trips in the graph. m_HiddenTripInformations holds those that are listed in the trip box
        /// but not drawn. The bar views size their arrays by the difference of the two counts, so
        /// every hidden trip must also be in this collection; tsbDeleteTrip_Click keeps that by
        /// removing a deleted trip from both.
        /// </summary>
        private TripInformationCollection m_TripInformations = new TripInformationCollection();
        private TripInformationCollection m_HiddenTripInformations = new TripInformationCollection();
        /// <summary>
        /// Each row pairs a toolbar item in column 0 with the context menu entry of the same
        /// quantity in column 1; row 7 is the separator in both columns. Row i here and row i of
        /// m_Y2AxisControls stand for the same quantity, which YAxis_Click relies on to block the
        /// Y2 row that matches the Y choice.
        /// </summary>
        private ToolStripItem[,] m_YAxisControls;
        private ToolStripItem[,] m_Y2AxisControls;
        /// <summary>
        /// MDI parent remembered while tsbExcludeWindow_Click has detached the window, so it can be
        /// attached to the same parent again.
        /// </summary>
        private Form parentForm;
        #endregion

        #region Properties
        public bool ShowCrossing
        {
            get { return m_ShowCrossing; }
            set { m_ShowCrossing = value; }
        }
        /// <summary>
        /// The members double as indices: (int)Time and (int)Distance select the entries of the X
        /// submenu and the first dimension of m_DisplayStates.
        /// </summary>
        public enum XAxisValueTypes
        {
            Time,
            Distance,
        }
        /// <summary>
        /// Localized names of the X quantities. EcoGraph.Culture is set to the thread's UI culture
        /// first, so the resource lookups return text in the current language.
        /// </summary>
        public static Dictionary<XAxisValueTypes, string> GetXAxisTypes()
        {
            Dictionary<XAxisValueTypes, string> myDictionary = new Dictionary<XAxisValueTypes, string>();
            EcoGraph.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            myDictionary.Add(XAxisValueTypes.Time, EcoGraph.Time );
            myDictionary.Add(XAxisValueTypes.Distance, EcoGraph.Distance);
            return myDictionary;
        }
        /// <summary>
        /// Values are stored by name in the registry and in presets, and Enum.Parse reads them
        /// back, so renaming a member makes stored names fail to parse. The number of names also
        /// sizes m_DisplayStates.
        /// </summary>
        public enum YAxisValueTypes
        { 
            None,
            CurrentSpeed,
            AbsoluteConsumption,
            CurrentConsumption,
            CurrentEngineRounds,
            Distance,
            Acceleration,
            Gear,
            AverageSpeed,
            AverageConsumption,
            AverageEngineRounds,
            Retarder,
            ThrottlePosition,
        }
        /// <summary>
        /// Positions in the Y and Y2 drop-down lists built by CreateContextMenu, separators
        /// included. They must follow the AddRange order there; only the Y2 list has entries 13 and
        /// 14.
        /// </summary>
        public enum DropDownItemsIds
        {
            AbsSpeed = 0,
            AbsConsume = 1,
            CurrentConsume = 2,
            AbsEngineRounds = 3,
            YDistance = 4,
            Acceleration = 5,
            Gears = 6,
            SeperatorAbsolutY = 7,
            AvgSpeed = 8,
            AvgConsume = 9,
            AvgEngineRounds = 10,
            Retarder = 11,
            Throttle = 12,
            Seperator2ndYAxis = 13,
            No2ndYAxis = 14,
        }
        /// <summary>
        /// Nine selectable main-axis quantities with localized names; Distance, Retarder,
        /// ThrottlePosition and None are not in this list.
        /// </summary>
        public static Dictionary<YAxisValueTypes, string> GetYAxisTypes()
        {
            Dictionary<YAxisValueTypes, string> myDictionary = new Dictionary<YAxisValueTypes, string>();
            EcoGraph.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            myDictionary.Add(YAxisValueTypes.CurrentSpeed, EcoGraph.CurrentSpeed);
            myDictionary.Add(YAxisValueTypes.CurrentConsumption, EcoGraph.CurrentConsume);
            myDictionary.Add(YAxisValueTypes.AbsoluteConsumption, EcoGraph.AbsoluteConsumption);
            myDictionary.Add(YAxisValueTypes.CurrentEngineRounds, EcoGraph.CurrentEngineRounds);
            myDictionary.Add(YAxisValueTypes.Acceleration, EcoGraph.AccDec);
            myDictionary.Add(YAxisValueTypes.Gear, EcoGraph.Gear);
            myDictionary.Add(YAxisValueTypes.AverageSpeed, EcoGraph.AverageSpeed);
            myDictionary.Add(YAxisValueTypes.AverageConsumption, EcoGraph.AvgConsume);
            myDictionary.Add(YAxisValueTypes.AverageEngineRounds, EcoGraph.AvgEngineRounds);

            return myDictionary;
        }
        /// <summary>
        /// Same list as GetYAxisTypes with None added, since the second axis can be switched off.
        /// </summary>
        public static Dictionary<YAxisValueTypes, string> Get2ndYAxisTypes()
        {
            Dictionary<YAxisValueTypes, string> myDictionary = new Dictionary<YAxisValueTypes, string>();
            EcoGraph.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            myDictionary.Add(YAxisValueTypes.None, EcoGraph.None);
            myDictionary.Add(YAxisValueTypes.CurrentSpeed, EcoGraph.CurrentSpeed);
            myDictionary.Add(YAxisValueTypes.CurrentConsumption, EcoGraph.CurrentConsume);
            myDictionary.Add(YAxisValueTypes.AbsoluteConsumption, EcoGraph.AbsoluteConsumption);
            myDictionary.Add(YAxisValueTypes.CurrentEngineRounds, EcoGraph.CurrentEngineRounds);
            myDictionary.Add(YAxisValueTypes.Acceleration, EcoGraph.AccDec);
            myDictionary.Add(YAxisValueTypes.Gear, EcoGraph.Gear);
            myDictionary.Add(YAxisValueTypes.AverageSpeed, EcoGraph.AverageSpeed);
            myDictionary.Add(YAxisValueTypes.AverageConsumption, EcoGraph.AvgConsume);
            myDictionary.Add(YAxisValueTypes.AverageEngineRounds, EcoGraph.AvgEngineRounds);
            return myDictionary;
        }
        public enum GraphicTypes
        {
            /// <summary>
            /// Cake diagram for gear usage
            /// </summary>
            GearPie,
            /// <summary>
            /// Bar chart for total gear times
            /// </summary>
            GearComparsion,
            /// <summary>
            /// Bar chart for percent time comparison
            /// </summary>
            TimeComparsion,
        }
        /// <summary>
        /// Localized display names of the three views that are not line charts, in the current UI
        /// culture.
        /// </summary>
        public static Dictionary<GraphicTypes, string> GetGraphicTypes()
        {
            Dictionary<GraphicTypes, string> myDictionary = new Dictionary<GraphicTypes, string>();
            EcoGraph.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            myDictionary.Add(GraphicTypes.GearPie, EcoGraph.Gears);
            myDictionary.Add(GraphicTypes.GearComparsion, EcoGraph.GearShiftTimes);
            myDictionary.Add(GraphicTypes.TimeComparsion, EcoGraph.TimeCompare);
            return myDictionary;
        }

        /// <summary>
        /// Kind of content drawn last: CreatePie sets Pie, the bar builders set Bar and CreateChart
        /// sets Chart.
        /// </summary>
        private enum GraphicMode
        {
            Chart,
            Bar,
            Pie
        }

        /// <summary>
        /// Setting a graph loads its stored settings at once, so fill colours, pens and the peak
        /// clamp are read before anything is drawn; null is stored without loading anything.
        /// </summary>
        public Graph Graph
        {
            get { return m_MyGraph; }
            set { 
                m_MyGraph = value;
                if (m_MyGraph != null)
                {
                    m_MyGraph.LoadSettings();
                }
            }
        }

        public XAxisValueTypes XAxisValues
        {
            get { return m_XAxisValues; }
            set { m_XAxisValues = value; }
        }
        public YAxisValueTypes YAxisValues
        {
            get { return m_YAxisValues; }
            set { m_YAxisValues = value; }
        }
        public YAxisValueTypes Y2AxisValues
        {
            get { return m_Y2AxisValues; }
            set
            {
                m_Y2AxisValues = value;
            }
        }

        public Project Project
        {
            get { return m_MyProject; }
            set { m_MyProject = value; }
        }

        public TripInformationCollection TripInformations
        {
            get { return m_TripInformations; }
            set { m_TripInformations = value; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Wires the toolbar buttons and the context menu into the paired control tables. Print
        /// settings and the context menu are created first, because each table row refers to an
        /// entry of the menu's submenus.
        /// </summary>
        public GraphForm()
		{
			//
			// Required for Windows Form Designer support
			// 
			InitializeComponent();
            LoadPrintSettings();
            // Must come before the control tables below, which index into m_ContextMenuItems[1]
            // and [2].
            CreateContextMenu();

            // Tags carry the enum value that the CheckedChanged handlers copy into the axis
            // properties; a button without a Tag is ignored there.
            tsbXinTime.Tag = XAxisValueTypes.Time;
            tsbXinDistance.Tag = XAxisValueTypes.Distance;

            tsbAbsSpeed.Tag = YAxisValueTypes.CurrentSpeed;
            tsbAbsConsume.Tag = YAxisValueTypes.AbsoluteConsumption;
            tsbCurrentConsume.Tag = YAxisValueTypes.CurrentConsumption;
            tsbAbsEngineRounds.Tag = YAxisValueTypes.CurrentEngineRounds;
            tsbYDistance.Tag = YAxisValueTypes.Distance;
            tsbAcceleration.Tag = YAxisValueTypes.Acceleration;
            tsbGears.Tag = YAxisValueTypes.Gear;
            tsbAvgSpeed.Tag = YAxisValueTypes.AverageSpeed;
            tsbAvgConsume.Tag = YAxisValueTypes.AverageConsumption;
            tsbAvgEngineRounds.Tag = YAxisValueTypes.AverageEngineRounds;

            tsbRetarder.Tag = YAxisValueTypes.Retarder;
            tsbThrottle.Tag = YAxisValueTypes.ThrottlePosition;

            // Row order follows DropDownItemsIds, so the toolbar item and the menu entry of one
            // row show the same quantity, and the separator sits in row 7 of both columns.
            m_YAxisControls = new ToolStripItem[,]
            {
                {tsbAbsSpeed, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.AbsSpeed]},
                {tsbAbsConsume, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.AbsConsume]},
                {tsbCurrentConsume, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.CurrentConsume]},
                {tsbAbsEngineRounds, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.AbsEngineRounds]},
                {tsbYDistance, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.YDistance]},
                {tsbAcceleration, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.Acceleration]},
                {tsbGears, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.Gears]},
                {tsepAbsolutY, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.SeperatorAbsolutY]},
                {tsbAvgSpeed, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.AvgSpeed]},
                {tsbAvgConsume, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.AvgConsume]},
                {tsbAvgEngineRounds, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.AvgEngineRounds]},
                {tsbRetarder, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.Retarder]},
                {tsbThrottle, this.m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.Throttle]},
            };
            
            // The Y2 buttons carry the same tags as their Y counterparts, so the two tables can be
            // matched row by row.
            tsbAbsSpeed2.Tag = YAxisValueTypes.CurrentSpeed;
            tsbAbsConsume2.Tag = YAxisValueTypes.AbsoluteConsumption;
            tsbCurrentConsume2.Tag = YAxisValueTypes.CurrentConsumption;
            tsbAbsEngineRounds2.Tag = YAxisValueTypes.CurrentEngineRounds;
            tsbY2Distance.Tag = YAxisValueTypes.Distance;
            tsbAcceleration2.Tag = YAxisValueTypes.Acceleration;
            tsbGears2.Tag = YAxisValueTypes.Gear;
            tsbAvgSpeed2.Tag = YAxisValueTypes.AverageSpeed;
            tsbAvgConsume2.Tag = YAxisValueTypes.AverageConsumption;
            tsbAvgEngineRounds2.Tag = YAxisValueTypes.AverageEngineRounds;
            tsbRetarder2.Tag = YAxisValueTypes.Retarder;
            tsbThrottle2.Tag = YAxisValueTypes.ThrottlePosition;

            m_Y2AxisControls = new ToolStripItem[,]
            {
                {tsbAbsSpeed2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.AbsSpeed]},
                {tsbAbsConsume2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.AbsConsume]},
                {tsbCurrentConsume2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.CurrentConsume]},
                {tsbAbsEngineRounds2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.AbsEngineRounds]},
                {tsbY2Distance, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.YDistance]},
                {tsbAcceleration2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.Acceleration]},
                {tsbGears2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.Gears]},
                {tsepAbsolutY2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.SeperatorAbsolutY]},
                {tsbAvgSpeed2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.AvgSpeed]},
                {tsbAvgConsume2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.AvgConsume]},
                {tsbAvgEngineRounds2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.AvgEngineRounds]},
                {tsbRetarder2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.Retarder]},
                {tsbThrottle2, this.m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.Throttle]},
            };

            tsbXinDistance.Click += new EventHandler(SetDistance_Click);
            tsbYDistance.Click += new EventHandler(SetDistance_Click);
            tsbY2Distance.Click += new EventHandler(SetDistance_Click);

            // Supplies the tooltip text ZedGraph shows for the point under the mouse.
            this.zgControl.PointValueEvent += new ZedGraphControl.PointValueHandler(zgControl_PointValueEvent);
        }
        /// <summary>
        /// Replays the stored axis choices as clicks, so toolbar, menu and drawing agree. The X
        /// axis goes first, then throttle is switched off if any trip calls for it, then Y2, then
        /// Y: YAxis_Click unchecks a Y2 button showing the same quantity and blocks that Y2 row, so
        /// Y has to come after Y2. Each click redraws the chart, and the final call restores the
        /// standard zoom.
        /// </summary>
        private void InitGraph()
        {
            // Initialize the graph with the defaults
            // Now read the graph diagram for the first time
            switch(XAxisValues)
            {
                // Passing the button takes the toolbar branch of XAxis_Click, which checks both
                // the button and the matching menu entry.
                case XAxisValueTypes.Time:
                    this.XAxis_Click(this.tsbXinTime, new EventArgs() );
                    break;

                case XAxisValueTypes.Distance:
                    this.XAxis_Click(this.tsbXinDistance, new EventArgs() );
                    break;
            }
            // If there is at least one trip that is not V3, we have to make Throttle settings invalid
            if (m_TripInformations != null && m_TripInformations.Count > 0)
            {
                // A single trip whose file is not an EcoFile_V3 is enough to switch every throttle
                // entry off, in toolbar and menu, for both axes.
                bool foundNonV3 = false;
                foreach (TripInformation ti in m_TripInformations)
                {
                    if (!(ti.Trip.EcoFileBase is EcoFile_V3))
                    {
                        foundNonV3 = true;
                        break;
                    }
                }
                if (foundNonV3)
                {
                    this.tsbThrottle.Enabled = false;
                    this.tsbThrottle2.Enabled = false;
                    ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.Throttle]).Enabled = false;
                    ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.Throttle]).Enabled = false;

                    // A stored throttle choice is replaced before it is replayed: Y falls back to
                    // current consumption and Y2 to current speed, so neither click below targets
                    // a disabled entry.
                    if (YAxisValues == YAxisValueTypes.ThrottlePosition)
                    {
                        YAxisValues = YAxisValueTypes.CurrentConsumption;
                    }
                    if (Y2AxisValues == YAxisValueTypes.ThrottlePosition)
                    {
                        Y2AxisValues = YAxisValueTypes.CurrentSpeed;
                    }
                }
            }
            // Y2 is applied before Y. For None, No2ndYAxis_Click clears every Y2 entry; it needs a
            // button sender, so tsbNo2ndYAxis is passed.
            switch(Y2AxisValues)
            {
                case YAxisValueTypes.CurrentSpeed:
                    this.Y2Axis_Click(this.tsbAbsSpeed2, new EventArgs() );
                    break;
                case YAxisValueTypes.AbsoluteConsumption:
                    this.Y2Axis_Click(this.tsbAbsConsume2, new EventArgs() );
                    break;
                case YAxisValueTypes.CurrentConsumption:
                    this.Y2Axis_Click(this.tsbCurrentConsume2, new EventArgs() );
                    break;
                case YAxisValueTypes.CurrentEngineRounds:
                    this.Y2Axis_Click(this.tsbAbsEngineRounds2, new EventArgs() );
                    break;
                case YAxisValueTypes.Distance:
                    this.Y2Axis_Click(this.tsbY2Distance, new EventArgs() );
                    break;
                case YAxisValueTypes.Acceleration:
                    this.Y2Axis_Click(this.tsbAcceleration2, new EventArgs() );
                    break;
                case YAxisValueTypes.Gear:
                    this.Y2Axis_Click(this.tsbGears2, new EventArgs() );
                    break;
                case YAxisValueTypes.AverageSpeed:
                    this.Y2Axis_Click(this.tsbAvgSpeed2, new EventArgs() );
                    break;
                case YAxisValueTypes.AverageConsumption:
                    this.Y2Axis_Click(this.tsbAvgConsume2, new EventArgs() );
                    break;
                case YAxisValueTypes.AverageEngineRounds:
                    this.Y2Axis_Click(this.tsbAvgEngineRounds2, new EventArgs() );
                    break;
                case YAxisValueTypes.Retarder:
                    this.Y2Axis_Click(this.tsbRetarder2, new EventArgs() );
                    break;
                case YAxisValueTypes.ThrottlePosition:
                    this.Y2Axis_Click(this.tsbThrottle2, new EventArgs() );
                    break;

                case YAxisValueTypes.None:
                    this.No2ndYAxis_Click(this.tsbNo2ndYAxis, new EventArgs() );
                    break;
            }
            // There is no case for None here, so a stored None clicks nothing and leaves the main
            // axis buttons as they are.
            switch(YAxisValues)
            {
                case YAxisValueTypes.CurrentSpeed:
                    this.YAxis_Click(this.tsbAbsSpeed, new EventArgs() );
                    break;
                case YAxisValueTypes.AbsoluteConsumption:
                    this.YAxis_Click(this.tsbAbsConsume, new EventArgs() );
                    break;
                case YAxisValueTypes.CurrentConsumption:
                    this.YAxis_Click(this.tsbCurrentConsume, new EventArgs() );
                    break;
                case YAxisValueTypes.CurrentEngineRounds:
                    this.YAxis_Click(this.tsbAbsEngineRounds, new EventArgs() );
                    break;
                case YAxisValueTypes.Distance:
                    this.YAxis_Click(this.tsbYDistance, new EventArgs() );
                    break;
                case YAxisValueTypes.Acceleration:
                    this.YAxis_Click(this.tsbAcceleration, new EventArgs() );
                    break;
                case YAxisValueTypes.Gear:
                    this.YAxis_Click(this.tsbGears, new EventArgs() );
                    break;
                case YAxisValueTypes.AverageSpeed:
                    this.YAxis_Click(this.tsbAvgSpeed, new EventArgs() );
                    break;
                case YAxisValueTypes.AverageConsumption:
                    this.YAxis_Click(this.tsbAvgConsume, new EventArgs() );
                    break;
                case YAxisValueTypes.AverageEngineRounds:
                    this.YAxis_Click(this.tsbAvgEngineRounds, new EventArgs() );
                    break;
                case YAxisValueTypes.Retarder:
                    this.YAxis_Click(this.tsbRetarder, new EventArgs() );
                    break;
                case YAxisValueTypes.ThrottlePosition:
                    this.YAxis_Click(this.tsbThrottle, new EventArgs() );
                    break;
            }
            // Keeps the rule that Y2 never repeats the Y quantity, which would draw the same
            // series twice.
            if (Y2AxisValues == YAxisValues)
            {
                Y2AxisValues = YAxisValueTypes.None;
            }
            // The row of Y2 buttons is shown only while a second axis is in use; the toggle button
            // lets the user show it anyway.
            if (Y2AxisValues == YAxisValueTypes.None)
            {
                ShowHide2ndYAxisButtons(false);
            }
            else
            {
                ShowHide2ndYAxisButtons(true);
            }

            this.SetStandardZoom();
        }
        #endregion

        /// <summary>
        /// Restores the window placement and the last axis choices, then builds the view. The Graph
        /// property must be set before the form loads, because SetAverageCutButtonImage reads
        /// m_MyGraph.
        /// </summary>
        private void GraphForm_Load(object sender, System.EventArgs e)
		{
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();
            myMDSecoBase.LoadWindowState("Graph", this);
            // The stored language becomes the UI culture of this thread, which the EcoGraph
            // resource lookups follow.
            CultureInfo ci = new CultureInfo(myMDSecoBase.Language == "" ? "de" : myMDSecoBase.Language);
            Thread.CurrentThread.CurrentUICulture = ci;

            // Stored values are the enum names written by GraphForm_FormClosing, and Enum.Parse
            // throws for a name that is not a member. The defaults are time, current consumption
            // and no Y2.
            this.XAxisValues = (XAxisValueTypes)Enum.Parse(typeof(XAxisValueTypes), (string)myMDSecoBase.GetRegistryValue("Graph", "XAxis", XAxisValueTypes.Time.ToString()));
            this.YAxisValues = (YAxisValueTypes)Enum.Parse(typeof(YAxisValueTypes), (string)myMDSecoBase.GetRegistryValue("Graph", "YAxis", YAxisValueTypes.CurrentConsumption.ToString()));
            this.Y2AxisValues = (YAxisValueTypes)Enum.Parse(typeof(YAxisValueTypes), (string)myMDSecoBase.GetRegistryValue("Graph", "Y2Axis", YAxisValueTypes.None.ToString()));

            // The flag is stored as the text of a bool, "True" or "False", which bool.Parse reads
            // back.
            this.tsbShowAverages.Checked = bool.Parse( (string) myMDSecoBase.GetRegistryValue("Graph", "ShowAverage", false.ToString()));
            SetAverageCutButtonImage();

            // Filling the preset box selects no entry, so no preset overrides the axis choices
            // just read.
            LoadPresets();


            InitGraph();
		}
		/// <summary>
		/// Saves the window state, the three axis choices as enum names, the average flag and the
		/// print settings, in the form that Load reads back.
		/// </summary>
		private void GraphForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();
            myMDSecoBase.SaveWindowState("Graph", this);

            myMDSecoBase.SetRegistryValue("Graph", "XAxis", this.XAxisValues.ToString(), Microsoft.Win32.RegistryValueKind.String);
            myMDSecoBase.SetRegistryValue("Graph", "Y2Axis", this.Y2AxisValues.ToString(), Microsoft.Win32.RegistryValueKind.String);
            myMDSecoBase.SetRegistryValue("Graph", "YAxis", this.YAxisValues.ToString(), Microsoft.Win32.RegistryValueKind.String);
            myMDSecoBase.SetRegistryValue("Graph", "ShowAverage", this.tsbShowAverages.Checked.ToString(), Microsoft.Win32.RegistryValueKind.String);

            SavePrintSettings();
		}

        /// <summary>
        /// Shows or hides column 0 of m_Y2AxisControls, separator included, together with the no-Y2
        /// button, switches the toggle button's image, and stores the opposite value for the
        /// toggle's next click.
        /// </summary>
        private void ShowHide2ndYAxisButtons(bool Show)
        {
            if (Show)
            {
                this.tsbShowHideToolStripItems.Image = EcoGraph.ToolStripHide;
                for (int i = 0; i <= this.m_Y2AxisControls.GetUpperBound(0); i++)
                {
                    this.m_Y2AxisControls[i, 0].Visible = true;
                }
                this.tsbNo2ndYAxis.Visible = true;
                // Stored inverted: the next toggle click hides what is now shown.
                this.m_Show2ndYAxisButtons = false;
            }
            else
            {
                this.tsbShowHideToolStripItems.Image = EcoGraph.ToolStripShow;
                for (int i = 0; i <= this.m_Y2AxisControls.GetUpperBound(0); i++)
                {
                    this.m_Y2AxisControls[i, 0].Visible = false;
                }
                this.tsbNo2ndYAxis.Visible = false;
                this.m_Show2ndYAxisButtons = true;
            }
        }

        /// <summary>
        /// Passes the stored opposite state, so repeated clicks alternate between showing and
        /// hiding the Y2 buttons.
        /// </summary>
        private void tsbShowHideToolStripItems_Click(object sender, System.EventArgs e)
        {
            this.ShowHide2ndYAxisButtons(m_Show2ndYAxisButtons);
        }

        /// <summary>
        /// The line chart replaces any bar or pie view: their buttons are unchecked, and the
        /// presets, which the bar views disable, are enabled again.
        /// </summary>
        private void LeaveBarViews()
        {
            tsbGearShiftTime.Checked = false;
            tsbTimesBar.Checked = false;
            tsbTimeCompare.Checked = false;
            tsbDistanceBars.Checked = false;
            tsCmbPresets.Enabled = true;
            tsbSavePreset.Enabled = true;
            tsbDeletePreset.Enabled = true;
        }

        /// <summary>
        /// Draws the view whose button is checked: the gear pie, the time bars, the time or
        /// distance comparison, or else the line chart.
        /// </summary>
        private void CreateShownView()
        {
            // The view buttons are tested in a fixed order and the first checked one wins; the
            // line chart is drawn when none is checked.
            if (tsbGearShiftTime.Checked)
            {
                CreatePie(zgControl);
            }
            else if (tsbTimesBar.Checked)
            {
                CreateBar(zgControl);
            }
            else if (tsbTimeCompare.Checked)
            {
                CreateTimeBar(zgControl);
            }
            else if (tsbDistanceBars.Checked)
            {
                CreateDistanceBar(zgControl);
            }
            else
            {
                CreateChart(zgControl);
            }
        }

        /// <summary>
        /// Switches the second axis off: every Y2 button and menu entry is unchecked, the chart is
        /// redrawn without Y2, and any bar view is left. Only button or menu senders act; InitGraph
        /// passes tsbNo2ndYAxis to get here.
        /// </summary>
        private void No2ndYAxis_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripButton || sender is ToolStripMenuItem)
            {
                for (int i = 0; i <= this.m_Y2AxisControls.GetUpperBound(0); i++)
                {
                    // The separator row has no Checked state, so it is skipped before the cast in
                    // each column.
                    if (!(m_Y2AxisControls[i, 0] is ToolStripSeparator) &&
                         ((ToolStripButton)m_Y2AxisControls[i, 0]).Checked)
                    {
                        ((ToolStripButton)m_Y2AxisControls[i, 0]).Checked = false;
                    }

                    if (!(m_Y2AxisControls[i, 1] is ToolStripSeparator) &&
                        ((ToolStripMenuItem)m_Y2AxisControls[i, 1]).Checked)
                    {
                        ((ToolStripMenuItem)m_Y2AxisControls[i, 1]).Checked = false;
                    }
                }
                this.Y2AxisValues = YAxisValueTypes.None;
                // Leaving a bar view unchecks its buttons and enables the presets again before the
                // chart is drawn.
                LeaveBarViews();
                CreateChart(zgControl);
            }
        }

        /// <summary>
        /// Runs whenever an X button's Checked changes, including changes made in code. Only the
        /// button that became checked writes its Tag into XAxisValues, so unchecking the other
        /// button leaves the value alone.
        /// </summary>
        private void XAxis_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender is ToolStripButton)
            {
                if (((ToolStripButton)sender).Tag != null)
                {
                    if (((ToolStripButton)sender).Checked)
                    {
                        // The Tag holds the XAxisValueTypes value set in the constructor.
                        this.XAxisValues = (XAxisValueTypes)((ToolStripButton)sender).Tag;
                    }
                }
            }
        }
        /// <summary>
        /// The menu entries are wired here too, but they are not ToolStripButtons, so the value
        /// always comes from the toolbar button that YAxis_Click checks together with its entry.
        /// </summary>
        private void YAxis_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender is ToolStripButton)
            {
                if (((ToolStripButton)sender).Tag != null)
                {
                    if (((ToolStripButton)sender).Checked)
                    {
                        this.YAxisValues = (YAxisValueTypes)((ToolStripButton)sender).Tag;
                    }
                }
            }
        }

        /// <summary>
        /// Same as YAxis_CheckedChanged for the second axis: checking a Y2 button in code is what
        /// sets Y2AxisValues.
        /// </summary>
        private void Y2Axis_CheckedChanged(object sender, System.EventArgs e)
        {
            if (sender is ToolStripButton)
            {
                if (((ToolStripButton)sender).Tag != null)
                {
                    if (((ToolStripButton)sender).Checked)
                    {
                        Y2AxisValues = (YAxisValueTypes)((ToolStripButton)sender).Tag;
                    }
                }
            }
        }

        /// <summary>
        /// Makes Time and Distance exclusive across toolbar and menu. With CheckOnClick the clicked
        /// item has already toggled, so clicking the active one would leave both unchecked; setting
        /// the clicked one true again keeps exactly one choice. Checking the button fires
        /// XAxis_CheckedChanged, which sets XAxisValues before the chart is redrawn.
        /// </summary>
        private void XAxis_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripButton)
            {
                if (((ToolStripButton)sender).Tag != null)
                {
                    if(sender == this.tsbXinDistance)
                    {
                        // Setting Checked in code fires XAxis_CheckedChanged, which stores the
                        // value CreateChart reads.
                        this.tsbXinDistance.Checked = true;
                        this.tsbXinTime.Checked     = false;
                        ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Distance]).Checked = true;
                        ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Time]).Checked = false;
                    }
                    else
                    {
                        this.tsbXinTime.Checked = true;
                        this.tsbXinDistance.Checked = false;
                        ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Time]).Checked = true;
                        ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Distance]).Checked = false;
                    }
                }
            }
            // Menu branch: the entries are indexed by the XAxisValueTypes value, since
            // CreateContextMenu added Time before Distance.
            if (sender is ToolStripMenuItem)
            {
                if (((ToolStripMenuItem)sender).Tag != null)
                {
                    if(sender == this.m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Distance])
                    {
                        ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Distance]).Checked = true;
                        ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Time]).Checked = false;
                        this.tsbXinDistance.Checked = true;
                        this.tsbXinTime.Checked     = false;
                    }
                    else
                    {
                        ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Time]).Checked = true;
                        ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Distance]).Checked = false;
                        this.tsbXinTime.Checked = true;
                        this.tsbXinDistance.Checked = false;
                    }
                }
            }
            // A stored window from the other X quantity would not fit, so the new quantity starts
            // in the standard window.
            m_UseMinMaxX = false;
            LeaveBarViews();
            CreateChart(zgControl);
        }

        /// <summary>
        /// Selects the main Y quantity in toolbar and menu: the matching row is checked and every
        /// other row unchecked. If Y2 showed the same quantity it is switched off, and the Y2
        /// entries of that row are disabled so Y2 cannot choose it. The chart is redrawn even when
        /// the sender is of neither type.
        /// </summary>
        private void YAxis_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripButton || sender is ToolStripMenuItem)
            {
                LeaveBarViews();
                for (int i = 0; i <= this.m_YAxisControls.GetUpperBound(0); i++)
                {
                    if (m_YAxisControls[i, 0] == sender || m_YAxisControls[i, 1] == sender)
                    {
                        ((ToolStripButton)this.m_YAxisControls[i, 0]).Checked = true;
                        ((ToolStripMenuItem)this.m_YAxisControls[i, 1]).Checked = true;

                        // Row i of both tables is the same quantity, so a checked Y2 button here
                        // means Y2 would repeat Y.
                        if (((ToolStripButton)m_Y2AxisControls[i, 0]).Checked)
                        {
                            ((ToolStripButton)m_Y2AxisControls[i, 0]).Checked = false;
                            // Y2 is switched off rather than moved, so the chart then shows Y
                            // alone.
                            this.Y2AxisValues = YAxisValueTypes.None;
                        }
                        // All Y2 entries are re-enabled first so that only the entry matching the
                        // new Y choice stays disabled. An entry whose Y entry is disabled (throttle
                        // while a trip without throttle data is shown) stays disabled.
                        for (int j = 0; j <= this.m_Y2AxisControls.GetUpperBound(0); j++)
                        {
                            if(!m_Y2AxisControls[j, 0].Enabled && m_YAxisControls[j, 0].Enabled)
                            {
                                m_Y2AxisControls[j, 0].Enabled = true;
                            }
                            if(!m_Y2AxisControls[j, 1].Enabled && m_YAxisControls[j, 1].Enabled)
                            {
                                m_Y2AxisControls[j, 1].Enabled = true;
                            }
                        }
                        // Done after the re-enable loop, so that loop cannot undo it.
                        m_Y2AxisControls[i, 0].Enabled = false;
                        m_Y2AxisControls[i, 1].Enabled = false;

                    }
                    else
                    {
                        // Separator row: neither cast would hold, so it is skipped in both
                        // columns.
                        if (!(m_YAxisControls[i, 0] is ToolStripSeparator))
                        {
                            ((ToolStripButton)m_YAxisControls[i, 0]).Checked = false;
                        }
                        if (!(m_YAxisControls[i, 1] is ToolStripSeparator))
                        {
                            ((ToolStripMenuItem)m_YAxisControls[i, 1]).Checked = false;
                        }
                    }
                }
            }
            CreateChart(zgControl);
        } 
        
        /// <summary>
        /// Selects the Y2 quantity in toolbar and menu: the row of the sender is checked and every
        /// other row unchecked. A click on a CheckOnClick item that is already checked unchecks it
        /// first, so setting the row true again keeps the choice. Checking the button fires
        /// Y2Axis_CheckedChanged, which sets Y2AxisValues before the chart is redrawn.
        /// </summary>
        private void Y2Axis_Click(object sender, System.EventArgs e)
        {
            if (sender is ToolStripButton || sender is ToolStripMenuItem)
            {
                // The pie and gear bar buttons are unchecked here; LeaveBarViews below also clears
                // the other view buttons.
                if (tsbGearShiftTime.Checked)
                {
                    tsbGearShiftTime.Checked = false;
                }
                if (tsbTimesBar.Checked)
                {
                    tsbTimesBar.Checked = false;
                }
                
                for (int i = 0; i <= this.m_Y2AxisControls.GetUpperBound(0); i++)
                {
                    if(m_Y2AxisControls[i, 0] == sender || m_Y2AxisControls[i, 1] == sender)
                    {
                        ((ToolStripButton)this.m_Y2AxisControls[i, 0]).Checked = true;
                        ((ToolStripMenuItem)this.m_Y2AxisControls[i, 1]).Checked = true;
                    }
                    else
                    {
                        if(!(m_Y2AxisControls[i, 0] is ToolStripSeparator))
                        {
                            ((ToolStripButton)this.m_Y2AxisControls[i, 0]).Checked = false;
                        }
                        if(!(m_Y2AxisControls[i, 1] is ToolStripSeparator))
                        {
                            ((ToolStripMenuItem)this.m_Y2AxisControls[i, 1]).Checked = false;
                        }
                    }
                }
            }
            // Runs for every sender, so any Y2 choice returns to the line chart with the presets
            // enabled.
            LeaveBarViews();
            CreateChart(zgControl);
        }

        /// <summary>
        /// Switches to the gear pie. Every Y and Y2 row is unchecked in toolbar and menu; this
        /// leaves YAxisValues and Y2AxisValues as they were, since the CheckedChanged handlers act
        /// only on a check. Presets describe line charts, so they stay disabled until LeaveBarViews
        /// enables them again.
        /// </summary>
        private void tsbGearShiftTime_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i <= this.m_YAxisControls.GetUpperBound(0); i++)
            {
                if (!(m_YAxisControls[i, 0] is ToolStripSeparator))
                {
                    ((ToolStripButton)this.m_YAxisControls[i, 0]).Checked = false;
                }
                if (!(m_YAxisControls[i, 1] is ToolStripSeparator))                
                {
                    ((ToolStripMenuItem)this.m_YAxisControls[i, 1]).Checked = false;
                }
                if (!(m_Y2AxisControls[i, 0] is ToolStripSeparator))
                {
                    ((ToolStripButton)this.m_Y2AxisControls[i, 0]).Checked = false;
                }
                if (!(m_Y2AxisControls[i, 1] is ToolStripSeparator))                
                {
                    ((ToolStripMenuItem)this.m_Y2AxisControls[i, 1]).Checked = false;
                }            
            }
            if (tsbTimesBar.Checked)
            {
                tsbTimesBar.Checked = false;
            } 
            // Forced on, because a CheckOnClick click on the already checked button unchecks it,
            // and the context menu path through GearTimes_Click does not toggle it at all.
            if (!tsbGearShiftTime.Checked)
            {
                tsbGearShiftTime.Checked = true;
            }
            // Disable presets, if pie is to be displayed
            this.tsCmbPresets.Enabled = false;
            this.tsbSavePreset.Enabled = false;
            this.tsbDeletePreset.Enabled = false;
            CreatePie(zgControl);
        }

        /// <summary>
        /// Switches to the distance comparison bars the same way: all axis rows and the other view
        /// buttons are unchecked, the presets are disabled, and CreateDistanceBar draws the view.
        /// </summary>
        private void tsbDistanceBars_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i <= this.m_YAxisControls.GetUpperBound(0); i++)
            {
                if (!(m_YAxisControls[i, 0] is ToolStripSeparator))
                {
                    ((ToolStripButton)this.m_YAxisControls[i, 0]).Checked = false;
                }
                if (!(m_YAxisControls[i, 1] is ToolStripSeparator))                
                {
                    ((ToolStripMenuItem)this.m_YAxisControls[i, 1]).Checked = false;
                }
                if (!(m_Y2AxisControls[i, 0] is ToolStripSeparator))
                {
                    ((ToolStripButton)this.m_Y2AxisControls[i, 0]).Checked = false;
                }
                if (!(m_Y2AxisControls[i, 1] is ToolStripSeparator))                
                {
                    ((ToolStripMenuItem)this.m_Y2AxisControls[i, 1]).Checked = false;
                }            
            }
            if (tsbGearShiftTime.Checked)
            {
                tsbGearShiftTime.Checked = false;
            }
            if (tsbTimesBar.Checked)
            {
                tsbTimesBar.Checked = false;
            }     
            if (tsbTimeCompare.Checked)
            {
                tsbTimeCompare.Checked = false;
            }           
            if (!tsbDistanceBars.Checked)
            {
                tsbDistanceBars.Checked = true;
            }
            this.tsCmbPresets.Enabled = false;
            this.tsbSavePreset.Enabled = false;
            this.tsbDeletePreset.Enabled = false;
            CreateDistanceBar(zgControl);
            
            
            
        }



        /// <summary>
        /// Switches to the time comparison bars. It is also the handler of context menu entry 5,
        /// whose click does not toggle the button, hence the forced check below.
        /// </summary>
        private void tsbTimeCompare_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i <= this.m_YAxisControls.GetUpperBound(0); i++)
            {
                if (!(m_YAxisControls[i, 0] is ToolStripSeparator))
                {
                    ((ToolStripButton)this.m_YAxisControls[i, 0]).Checked = false;
                }
                if (!(m_YAxisControls[i, 1] is ToolStripSeparator))                
                {
                    ((ToolStripMenuItem)this.m_YAxisControls[i, 1]).Checked = false;
                }
                if (!(m_Y2AxisControls[i, 0] is ToolStripSeparator))
                {
                    ((ToolStripButton)this.m_Y2AxisControls[i, 0]).Checked = false;
                }
                if (!(m_Y2AxisControls[i, 1] is ToolStripSeparator))                
                {
                    ((ToolStripMenuItem)this.m_Y2AxisControls[i, 1]).Checked = false;
                }            
            }
            if (tsbGearShiftTime.Checked)
            {
                tsbGearShiftTime.Checked = false;
            }
            if (tsbTimesBar.Checked)
            {
                tsbTimesBar.Checked = false;
            }     
            if (tsbDistanceBars.Checked)
            {
                tsbDistanceBars.Checked = false;
            }           
            // Forced on for the same reason as in tsbGearShiftTime_Click: a repeated toolbar click
            // or the menu path would otherwise leave it unchecked.
            if (!tsbTimeCompare.Checked)
            {
                tsbTimeCompare.Checked = true;
            }
            this.tsCmbPresets.Enabled = false;
            this.tsbSavePreset.Enabled = false;
            this.tsbDeletePreset.Enabled = false;
            CreateTimeBar(zgControl);
        }

        /// <summary>
        /// Switches to the gear time bars drawn by CreateBar, with axis rows and the other view
        /// buttons unchecked and the presets disabled.
        /// </summary>
        private void tsbTimesBar_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i <= this.m_YAxisControls.GetUpperBound(0); i++)
            {
                if (!(m_YAxisControls[i, 0] is ToolStripSeparator))
                {
                    ((ToolStripButton)this.m_YAxisControls[i, 0]).Checked = false;
                }
                if (!(m_YAxisControls[i, 1] is ToolStripSeparator))                
                {
                    ((ToolStripMenuItem)this.m_YAxisControls[i, 1]).Checked = false;
                }
                if (!(m_Y2AxisControls[i, 0] is ToolStripSeparator))
                {
                    ((ToolStripButton)this.m_Y2AxisControls[i, 0]).Checked = false;
                }
                if (!(m_Y2AxisControls[i, 1] is ToolStripSeparator))                
                {
                    ((ToolStripMenuItem)this.m_Y2AxisControls[i, 1]).Checked = false;
                }            
            }
            if (tsbGearShiftTime.Checked)
            {
                tsbGearShiftTime.Checked = false;
            } 
            if (tsbTimeCompare.Checked)
            {
                tsbTimeCompare.Checked = false;
            }           
            if (tsbDistanceBars.Checked)
            {
                tsbDistanceBars.Checked = false;
            }           
            if (!tsbTimesBar.Checked)
            {
                tsbTimesBar.Checked = true;
            }
            this.tsCmbPresets.Enabled = false;
            this.tsbSavePreset.Enabled = false;
            this.tsbDeletePreset.Enabled = false;
            CreateBar(zgControl);
        }

        /// <summary>
        /// Context menu entry for the gear pie; it forwards to the toolbar handler, so both paths
        /// behave alike.
        /// </summary>
        private void GearTimes_Click(object sender, EventArgs e)
        {
            this.tsbGearShiftTime_Click(sender, e);
        }

        private void TimesBar_Click(object sender, EventArgs e)
        {
            this.tsbTimesBar_Click(sender, e);
        }

        /// <summary>
        /// Builds the entries that zgControl_ContextMenuBuilder appends to ZedGraph's menu. Each Y
        /// and Y2 entry gets an image, CheckOnClick and its enum value as Tag; the list positions
        /// are those of DropDownItemsIds, which m_YAxisControls and m_Y2AxisControls rely on. The
        /// Y2 None entry does not check on click and calls No2ndYAxis_Click in addition to
        /// Y2Axis_Click.
        /// </summary>
        private void CreateContextMenu()
        {
            // This panel has a popup menu, so add it.
            this.m_ContextMenuItems = new ToolStripMenuItem[] { 
                new ToolStripMenuItem(EcoGraph.XAchse, EcoGraph.XAxis, null, "XAxis"),
                new ToolStripMenuItem(EcoGraph.YAchse, EcoGraph.YAxis, null, "YAxis"),
                new ToolStripMenuItem(EcoGraph.Y2Achse, EcoGraph.Y2Axis, null, "Y2Axis"),
                new ToolStripMenuItem(EcoGraph.GearShiftTimes, EcoGraph.GearTimesButton, null, "GearTimes"),
                new ToolStripMenuItem(EcoGraph.Time, EcoGraph.GearTimesBar, null, "GearTimesBar"),
                new ToolStripMenuItem(EcoGraph.TimeCompare, EcoGraph.TimesBar, null, "TimesBar")
                };
                // Entries 3 to 5 are plain commands; their handlers force the matching toolbar
                // button on.
                m_ContextMenuItems[3].Click += new EventHandler(GearTimes_Click);
                m_ContextMenuItems[4].Click += new EventHandler(TimesBar_Click);
                m_ContextMenuItems[5].Click += new EventHandler(tsbTimeCompare_Click);

            // X entries are added in enum order, so (int)XAxisValueTypes serves as their index.
            m_ContextMenuItems[0].DropDownItems.AddRange(new ToolStripItem[] { new ToolStripMenuItem(EcoGraph.Time , null, new System.EventHandler(this.XAxis_Click), "Time" ),
                new ToolStripMenuItem(EcoGraph.Distance , null, new System.EventHandler(this.XAxis_Click), "Distance" ) });
            m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Time].Image = EcoGraph.TimeButton;
            ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Time]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Time]).Tag = XAxisValueTypes.Time;
            m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Distance].Image = EcoGraph.DistanceButton;
            ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Distance]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Distance]).Tag = XAxisValueTypes.Distance;
            m_ContextMenuItems[0].DropDownItems[(int)XAxisValueTypes.Distance].Click += new EventHandler(this.SetDistance_Click );

            // Add a right mouse button popup menu to let the user customize the settings displayed
            m_ContextMenuItems[1].DropDownItems.AddRange(new ToolStripItem[] { new ToolStripMenuItem(EcoGraph.CurrentSpeed, null, new System.EventHandler(this.YAxis_Click), "CurrentSpeed" ),
                new ToolStripMenuItem(EcoGraph.AbsoluteConsumption, null, new System.EventHandler(this.YAxis_Click), "AbsoluteConsumption" ),
                new ToolStripMenuItem(EcoGraph.CurrentConsume, null, new System.EventHandler(this.YAxis_Click), "CurrentConsumption" ),
                new ToolStripMenuItem(EcoGraph.CurrentEngineRounds, null, new System.EventHandler(this.YAxis_Click), "CurrentEngineRounds" ),
                new ToolStripMenuItem(EcoGraph.Distance, null, new System.EventHandler(this.YAxis_Click), "Distance" ),
                new ToolStripMenuItem(EcoGraph.AccDec, null, new System.EventHandler(this.YAxis_Click), "Acceleration" ),
                new ToolStripMenuItem(EcoGraph.Gears, null, new System.EventHandler(this.YAxis_Click), "Gears" ),
                new ToolStripSeparator(),
                new ToolStripMenuItem(EcoGraph.AverageSpeed, null, new System.EventHandler(this.YAxis_Click), "AverageSpeed" ),
                new ToolStripMenuItem(EcoGraph.AvgConsume, null, new System.EventHandler(this.YAxis_Click), "AverageConsumption" ),
                new ToolStripMenuItem(EcoGraph.AvgEngineRounds, null, new System.EventHandler(this.YAxis_Click), "AverageEngineRounds" ),
                new ToolStripMenuItem(EcoGraph.Retarder, null, new System.EventHandler(this.YAxis_Click), "Retarder" ),
                new ToolStripMenuItem(EcoGraph.ThrottlePosition, null, new System.EventHandler(this.YAxis_Click), "ThrottlePosition" )
            });
            int I = (int)DropDownItemsIds.AbsSpeed;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.SpeedButton;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.CurrentSpeed;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.AbsConsume;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.FuelButton;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.AbsoluteConsumption;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.CurrentConsume;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.MomFuel;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.CurrentConsumption;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.AbsEngineRounds;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.DrehzahlButton;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.CurrentEngineRounds;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.YDistance;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.YDistance;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.Distance;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Click += new EventHandler(this.SetDistance_Click );
            I = (int)DropDownItemsIds.Acceleration;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.AccButton;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.Acceleration;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.Gears;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.GearButton;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.Gear;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.AvgSpeed;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.AvgSpeedButton;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.AverageSpeed;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.AvgConsume;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.AvgFuelButton;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.AverageConsumption;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.AvgEngineRounds;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.AvgDrehzahlButton;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.AverageEngineRounds;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.Retarder;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.Retarder1;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.Retarder;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );
            I = (int)DropDownItemsIds.Throttle;
            m_ContextMenuItems[1].DropDownItems[I].Image = EcoGraph.Gaspedal;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).Tag = YAxisValueTypes.ThrottlePosition;
            ((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.YAxis_CheckedChanged );

            // And a second one for the second Y Axis
            m_ContextMenuItems[2].DropDownItems.AddRange(new ToolStripItem[] { new ToolStripMenuItem(EcoGraph.CurrentSpeed, null, new System.EventHandler(this.Y2Axis_Click), "CurrentSpeed"),
                new ToolStripMenuItem(EcoGraph.AbsoluteConsumption, null, new System.EventHandler(this.Y2Axis_Click), "AbsoluteConsumption" ),
                new ToolStripMenuItem(EcoGraph.CurrentConsume, null, new System.EventHandler(this.Y2Axis_Click), "CurrentConsumption" ),
                new ToolStripMenuItem(EcoGraph.CurrentEngineRounds, null, new System.EventHandler(this.Y2Axis_Click), "CurrentEngineRounds" ),
                new ToolStripMenuItem(EcoGraph.Distance, null, new System.EventHandler(this.Y2Axis_Click), "Distance" ),
                new ToolStripMenuItem(EcoGraph.AccDec, null, new System.EventHandler(this.Y2Axis_Click), "Acceleration" ),
                new ToolStripMenuItem(EcoGraph.Gears, null, new System.EventHandler(this.Y2Axis_Click), "Gears" ),
                new ToolStripSeparator(),
                new ToolStripMenuItem(EcoGraph.AverageSpeed, null, new System.EventHandler(this.Y2Axis_Click), "AverageSpeed" ),
                new ToolStripMenuItem(EcoGraph.AvgConsume, null, new System.EventHandler(this.Y2Axis_Click), "AverageConsumption" ),
                new ToolStripMenuItem(EcoGraph.AvgEngineRounds, null, new System.EventHandler(this.Y2Axis_Click), "AverageEngineRounds" ),
                new ToolStripMenuItem(EcoGraph.Retarder, null, new System.EventHandler(this.Y2Axis_Click), "Retarder" ),
                new ToolStripMenuItem(EcoGraph.ThrottlePosition, null, new System.EventHandler(this.Y2Axis_Click), "ThrottlePosition" ),
                new ToolStripSeparator(),
                new ToolStripMenuItem(EcoGraph.None, null, new System.EventHandler(this.Y2Axis_Click), "None") });
            // The second list repeats the first with Y2 handlers and adds a separator and None at
            // positions 13 and 14.
            I = (int)DropDownItemsIds.AbsSpeed;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.SpeedButton;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.CurrentSpeed;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.AbsConsume;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.FuelButton;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.AbsoluteConsumption;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.CurrentConsume;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.MomFuel2;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.CurrentConsumption;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.AbsEngineRounds;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.DrehzahlButton;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.CurrentEngineRounds;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.YDistance;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.Y2Distance;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.Distance;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Click += new EventHandler(this.SetDistance_Click );
            I = (int)DropDownItemsIds.Acceleration;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.AccButton;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.Acceleration;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.Gears;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.GearButton;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.Gear;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.AvgSpeed;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.AvgSpeedButton;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.AverageSpeed;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.AvgConsume;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.AvgFuelButton;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.AverageConsumption;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.AvgEngineRounds;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.AvgDrehzahlButton;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.AverageEngineRounds;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.Retarder;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.Retarder2;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.Retarder;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            I = (int)DropDownItemsIds.Throttle;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.Y2Gaspedal;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = true;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.ThrottlePosition;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckedChanged += new System.EventHandler(this.Y2Axis_CheckedChanged );
            // CheckOnClick is off: None acts as a command, and No2ndYAxis_Click clears every
            // checked Y2 entry.
            I = (int)DropDownItemsIds.No2ndYAxis;
            m_ContextMenuItems[2].DropDownItems[I].Image = EcoGraph.No2ndYAxis;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).CheckOnClick = false;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Tag = YAxisValueTypes.None;
            ((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[I]).Click += new System.EventHandler(this.No2ndYAxis_Click );


        }

        private void SetDistance_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Scrolling with the bar moves the X window like a zoom, so the new window is kept the
        /// same way.
        /// </summary>
        private void zgControl_ScrollDoneEvent(ZedGraphControl sender,
                                               System.Windows.Forms.ScrollBar scrollBar,
                                               ZoomState oldState,
                                               ZoomState newState)
        {
            this.SaveDisplayState(newState);
        }

        /// <summary>
        /// Every zoom step records the resulting X window, so later redraws keep it.
        /// </summary>
        private void zgControl_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
        {
            this.SaveDisplayState(newState);
        }

        /// <summary>
        /// Adjusts the menu ZedGraph builds on each right click and appends this form's entries.
        /// The wording of ZedGraph's unzoom, undo-all and default-scale items is copied onto the
        /// three zoom buttons as text and tooltip.
        /// </summary>
        private void zgControl_ContextMenuBuilder(ZedGraphControl sender, 
                                                  ContextMenuStrip menuStrip, 
                                                  Point mousePt, 
                                                  ZedGraphControl.ContextMenuObjectState objState)
        {
            // The entries are created in the constructor; they are rebuilt here only if absent.
            if (m_ContextMenuItems == null)
            {
                CreateContextMenu();
            }
            if (m_CurrentMode == GraphicMode.Chart)
            {
                // Point values are offered for line curves only; pie and bar views get the item
                // disabled.
                menuStrip.Items["show_val"].Enabled = true;
            }
            else
            {
                menuStrip.Items["show_val"].Enabled = false;
            }
            
            if(menuStrip.Items.ContainsKey("unzoom"))
            {
                tsbUndoLastZoom.Text = tsbUndoLastZoom.ToolTipText = menuStrip.Items["unzoom"].Text;
            }
            if (menuStrip.Items.ContainsKey("undo_all"))
            {
                tsbUndoAllZoom.Text = tsbUndoAllZoom.ToolTipText = menuStrip.Items["undo_all"].Text;
            }
            if (menuStrip.Items.ContainsKey("set_default"))
            {
                tsbSetStandardZoom.Text = tsbSetStandardZoom.ToolTipText = menuStrip.Items["set_default"].Text;
            }


            // Appended after ZedGraph's own items each time the menu is built.
            menuStrip.Items.AddRange( m_ContextMenuItems );
        }

        /// <summary>
        /// Removes the selected trip from the graph and from the hidden set, selects the entry
        /// before it and redraws the current view.
        /// </summary>
        private void tsbDeleteTrip_Click(object sender, System.EventArgs e)
        {
            if (this.tsCmbTrips.SelectedIndex > -1)
            {
                // The trip is taken out of both collections while it is still the box's selected
                // item, since removing it from the box changes SelectedItem.
                m_TripInformations.Remove((TripInformation)tsCmbTrips.SelectedItem);
                if (m_HiddenTripInformations.Contains((TripInformation)tsCmbTrips.SelectedItem))
                {
                    m_HiddenTripInformations.Remove((TripInformation)tsCmbTrips.SelectedItem);
                }
                // Index of the previous entry, taken before removal. Deleting entry 2 of 3 selects
                // entry 1; deleting entry 0 gives -1, which clears the selection, and the rebuild
                // of the box in the view below then selects entry 0.
                int CellIndex = tsCmbTrips.SelectedIndex - 1;
                this.tsCmbTrips.Items.Remove(tsCmbTrips.SelectedItem);
                if (tsCmbTrips.Items.Count > 0)
                {
                    if (CellIndex <= tsCmbTrips.Items.Count)
                    {
                        this.tsCmbTrips.SelectedIndex = CellIndex;
                    }
                    else
                    {
                        this.tsCmbTrips.SelectedIndex = 0;
                    }
                }
                // Redraws whichever view is active, which also rebuilds the trip box.
                CreateShownView();
            }
        }

        /// <summary>
        /// CheckOnClick has toggled the button before this runs, so Checked is already the new
        /// state: checked hides the selected trip, unchecked shows it again.
        /// </summary>
        private void tsbHideTrip_Click(object sender, System.EventArgs e)
        {
            if (this.tsCmbTrips.SelectedIndex > -1)
            {
                if (tsbHideTrip.Checked)
                {
                    // Hidden trips stay in m_TripInformations and in the trip box; only the
                    // drawing skips them.
                    m_HiddenTripInformations.Add((TripInformation)tsCmbTrips.SelectedItem);
                }
                else
                {
                    m_HiddenTripInformations.Remove((TripInformation)tsCmbTrips.SelectedItem);
                }
                // As we know the trips now:
                CreateShownView();
            }
        }
        #region Drag and Drop Handlers

        /// <summary>
        /// Makes the hide button match the selected trip: checked, with the off image and the show
        /// tooltip, when the trip is hidden, and the opposite otherwise. Only the button changes;
        /// nothing is redrawn.
        /// </summary>
        private void tsCmbTrips_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EcoGraph.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            //Is it already hidden ?
            if (m_HiddenTripInformations.Contains((TripInformation)tsCmbTrips.SelectedItem))
            {
                tsbHideTrip.Checked = true;
                tsbHideTrip.Image = EcoGraph.system_off;
                tsbHideTrip.ToolTipText = EcoGraph.ShowTrip;
            }
            else
            {
                tsbHideTrip.Checked = false;
                tsbHideTrip.Image = EcoGraph.system;
                tsbHideTrip.ToolTipText = EcoGraph.HideTrip;
            }
        }

        /// <summary>
        /// Accepts a Trip or TripInformation dragged as IEcoObject. A Trip counts only when the
        /// project holds a TripInformation for it, which is then used, so m_MyProject must be set
        /// for that lookup. A trip already in the graph is not added twice but still leads to a
        /// redraw.
        /// </summary>
        private void zgControl_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string[] formats = e.Data.GetFormats();
            object DraggedObject = null;
            // Only the format named after IEcoObject is read; data of that format that is neither
            // kind of trip is discarded and the search goes on.
            foreach (string Format in formats)
            {
                if (Format == typeof(IEcoObject).FullName)
                {
                    // GetData with the interface type returns the object stored under that format.
                    DraggedObject = e.Data.GetData(typeof(IEcoObject));
                    if (DraggedObject != null && 
                        (DraggedObject is Trip ||
                         DraggedObject is TripInformation))
                    {
                        break;
                    }
                    else
                    {
                        DraggedObject = null;
                    }
                }
            }
            // Check for direct draggin object type
            if (DraggedObject != null)
            {
                TripInformation DraggedTripInformation = null;
                // Both kinds need Copy among the allowed effects, matching what DragOver offers.
                if ((DraggedObject is TripInformation) && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                {
                    DraggedTripInformation = (TripInformation)DraggedObject;
                }
                // A Trip is looked up in the project's trip collection; without a matching entry
                // nothing is added.
                if ((DraggedObject is Trip) && 
                    (m_MyProject.TripCollection.FindByTrip((Trip)DraggedObject) != null) && 
                    (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                {
                    DraggedTripInformation = m_MyProject.TripCollection.FindByTrip((Trip)DraggedObject);
                }

				if(DraggedTripInformation != null)
				{
					if(this.m_TripInformations.Contains(DraggedTripInformation) == false)
					{
						// Contains prevents duplicates, so dropping the same trip twice draws it
						// once.
						this.m_TripInformations.Add(DraggedTripInformation);
					}
					// If a trip that is not V3 is inserted, we have to make Throttle settings invalid
					if (!(DraggedTripInformation.Trip.EcoFileBase is EcoFile_V3))
					{
						this.tsbThrottle.Enabled = false;
						this.tsbThrottle2.Enabled = false;
						((ToolStripMenuItem)m_ContextMenuItems[1].DropDownItems[(int)DropDownItemsIds.Throttle]).Enabled = false;
						((ToolStripMenuItem)m_ContextMenuItems[2].DropDownItems[(int)DropDownItemsIds.Throttle]).Enabled = false;

						// Unlike InitGraph, a throttle choice in use is replaced through the click
						// handlers at once, so buttons, menu and chart switch together.
						if (YAxisValues == YAxisValueTypes.ThrottlePosition)
						{
							YAxisValues = YAxisValueTypes.CurrentConsumption;
							this.YAxis_Click(this.tsbCurrentConsume, new EventArgs());
						}
						if (Y2AxisValues == YAxisValueTypes.ThrottlePosition)
						{
							Y2AxisValues = YAxisValueTypes.CurrentSpeed;
							this.Y2Axis_Click(this.tsbAbsSpeed2, new EventArgs());
						}
					}
					// CreateShownView rebuilds the trip box and keeps this index if it is still in
					// range.
					this.tsCmbTrips.SelectedIndex = this.tsCmbTrips.Items.Count-1;
					CreateShownView();
                    this.BringToFront();
				}
			}
        }

        private void zgControl_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        private void zgControl_DragLeave(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Shows the copy cursor while a Trip or TripInformation is over the graph and copying is
        /// allowed; otherwise no effect is set here. Unlike DragDrop it does not check that a Trip
        /// belongs to the project.
        /// </summary>
        private void zgControl_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            string[] formats = e.Data.GetFormats();
            object DraggedObject = null;
            foreach (string Format in formats)
            {
                if (Format == typeof(IEcoObject).FullName)
                {
                    DraggedObject = e.Data.GetData(typeof(IEcoObject));
                    if (DraggedObject != null && 
                        (DraggedObject is Trip ||
                         DraggedObject is TripInformation))
                    {
                        break;
                    }
                    else
                    {
                        DraggedObject = null;
                    }
                }
            }
            // Check for direct draggin object type
            if (DraggedObject != null)
            {
                if ((DraggedObject is TripInformation) && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                if ((DraggedObject is Trip) && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        #endregion

        #region IEcoPrintable Members

        /// <summary>
        /// Shows the graph in a print preview dialog with the given page settings, or the form's
        /// when null. Each handler is removed before it is added, so repeated calls leave it
        /// attached once. Returns null after the modal dialog closes.
        /// </summary>
        public System.Drawing.Printing.PrintDocument Preview(PageSettings pageSettings)
		{
			// Complete the page settings to be valid
			if(pageSettings == null) pageSettings = this.m_PageSettings;
			if(pageSettings == null) pageSettings = new PageSettings();
			if(pageSettings != null)
			{
				// The printer settings fall back the same way: the attached ones, then the form's,
				// then new defaults.
				if(pageSettings.PrinterSettings == null) pageSettings.PrinterSettings = this.m_PrinterSettings;
				if(pageSettings.PrinterSettings == null) pageSettings.PrinterSettings = new PrinterSettings();
			}

			PrintPreviewDialog PrintPreview = new PrintPreviewDialog();
            zgControl.PrintDocument.PrintPage -= new PrintPageEventHandler(this.PrintDocument_PrintPage);
            zgControl.PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            zgControl.PrintDocument.QueryPageSettings -= new QueryPageSettingsEventHandler(this.PrintDocument_QueryPageSettings);
            zgControl.PrintDocument.QueryPageSettings += new QueryPageSettingsEventHandler(this.PrintDocument_QueryPageSettings);
            // zgControl's PrintDocument is what gets previewed; page and printer settings are set
            // on it for this run.
            zgControl.PrintDocument.PrinterSettings = pageSettings.PrinterSettings;
            zgControl.PrintDocument.DefaultPageSettings = pageSettings;
			PrintPreview.Document = zgControl.PrintDocument;
			
			// Modal: returns only when the preview is closed.
			PrintPreview.ShowDialog(this);
			return null;
		}

		// Query the page settings to use for printing the graph
		private void PrintDocument_QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
		{
            // Every page is forced to landscape, whatever the settings passed in say.
            e.PageSettings.Landscape = true;
		}

		private void PrintDocument_PrintPage(object sender, PrintPageEventArgs ev)
		{
		}

        /// <summary>
        /// Prints the graph at once, with the same settings fallback and handler wiring as Preview
        /// but without a dialog.
        /// </summary>
        public void Print(PageSettings pageSettings)
		{
			// Complete the page settings to be valid
			if(pageSettings == null) pageSettings = this.m_PageSettings;
			if(pageSettings == null) pageSettings = new PageSettings();
			if(pageSettings != null)
			{
				if(pageSettings.PrinterSettings == null) pageSettings.PrinterSettings = this.m_PrinterSettings;
				if(pageSettings.PrinterSettings == null) pageSettings.PrinterSettings = new PrinterSettings();
			}

            zgControl.PrintDocument.PrintPage -= new PrintPageEventHandler(this.PrintDocument_PrintPage);
            zgControl.PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            zgControl.PrintDocument.QueryPageSettings -= new QueryPageSettingsEventHandler(this.PrintDocument_QueryPageSettings);
            zgControl.PrintDocument.QueryPageSettings += new QueryPageSettingsEventHandler(this.PrintDocument_QueryPageSettings);
            zgControl.PrintDocument.PrinterSettings = pageSettings.PrinterSettings;
            zgControl.PrintDocument.DefaultPageSettings = pageSettings;
						
			zgControl.PrintDocument.Print();
		}

		public PageSettings PageSettings
		{
			get{ return m_PageSettings; }
			set{ m_PageSettings = value; }
		}

		public PrinterSettings PrinterSettings
		{
			get{ return m_PrinterSettings; }
			set{ m_PrinterSettings = value; }
		}

		/// <summary>
		/// Lets the user pick a printer; on OK the chosen settings become the form's, are linked
		/// into the page settings and saved to the registry. The form's page settings are set to
		/// landscape and tied to the given printer settings before the dialog opens, so Cancel
		/// keeps that change.
		/// </summary>
		public void ShowPrinterSetupDialog(PrinterSettings printerSettings)
		{
			PrintDialog EcoPrinterDialog = new PrintDialog();
			EcoPrinterDialog.AllowCurrentPage          = false;
			EcoPrinterDialog.AllowPrintToFile          = true;
			EcoPrinterDialog.AllowSelection            = true;
			EcoPrinterDialog.AllowSomePages            = false;

			// If no printer settings are passed in, we use the current ones or a new local one.
			if(printerSettings == null) printerSettings = this.m_PrinterSettings;
			if(printerSettings == null) printerSettings = new PrinterSettings();
			
			if(printerSettings != null)
			{
				if(this.m_PageSettings != null)
				{
					this.m_PageSettings.Landscape = true;
					this.m_PageSettings.PrinterSettings = printerSettings;
				}

				EcoPrinterDialog.PrinterSettings = printerSettings;
			}

            zgControl.PrintDocument.PrintPage -= new PrintPageEventHandler(this.PrintDocument_PrintPage);
            zgControl.PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            zgControl.PrintDocument.QueryPageSettings -= new QueryPageSettingsEventHandler(this.PrintDocument_QueryPageSettings);
            zgControl.PrintDocument.QueryPageSettings += new QueryPageSettingsEventHandler(this.PrintDocument_QueryPageSettings);
            zgControl.PrintDocument.PrinterSettings = printerSettings;
            EcoPrinterDialog.Document = zgControl.PrintDocument;
            
			// Only OK takes over the dialog's choice and saves it.
			if(EcoPrinterDialog.ShowDialog(this) == DialogResult.OK)
			{
				// Use the new parameters
				this.m_PrinterSettings = EcoPrinterDialog.PrinterSettings;
				this.m_PageSettings.PrinterSettings = this.m_PrinterSettings;

				this.SavePrintSettings();
			}
		}

		/// <summary>
		/// Edits margins, orientation, paper and printer for the graph; on OK the dialog's printer
		/// and page settings replace the form's and are saved. The dialog always edits the form's
		/// own PageSettings object; the resolved argument supplies the printer settings and gets
		/// landscape set, which changes the form's settings when null was passed.
		/// </summary>
		public void ShowPageSetupDialog(PageSettings pageSettings)
		{
			PageSetupDialog myPageSetupDialog = new PageSetupDialog();
			myPageSetupDialog.AllowMargins     = true;
			myPageSetupDialog.AllowOrientation = true;
			myPageSetupDialog.AllowPaper       = true;
			myPageSetupDialog.AllowPrinter     = true;
            myPageSetupDialog.Document = zgControl.PrintDocument;
			myPageSetupDialog.EnableMetric     = true;

			// If no printer settings are passed in, we use the current ones or a new local one.
			if(pageSettings == null) pageSettings = this.m_PageSettings;
			if(pageSettings == null) pageSettings = new PageSettings();
			if(pageSettings != null)
			{
				if(pageSettings.PrinterSettings == null) pageSettings.PrinterSettings = this.m_PrinterSettings;
				if(pageSettings.PrinterSettings == null) pageSettings.PrinterSettings = new PrinterSettings();
			}

			if(this.m_PageSettings != null)
			{
				pageSettings.Landscape = true;
				myPageSetupDialog.PageSettings = this.m_PageSettings;
			}

			myPageSetupDialog.PrinterSettings = pageSettings.PrinterSettings;
			
            zgControl.PrintDocument.PrintPage -= new PrintPageEventHandler(this.PrintDocument_PrintPage);
            zgControl.PrintDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
            zgControl.PrintDocument.QueryPageSettings -= new QueryPageSettingsEventHandler(this.PrintDocument_QueryPageSettings);
            zgControl.PrintDocument.QueryPageSettings += new QueryPageSettingsEventHandler(this.PrintDocument_QueryPageSettings);

            if(myPageSetupDialog.ShowDialog(this) == DialogResult.OK)
			{
				// Use the new parameters
				this.m_PrinterSettings = myPageSetupDialog.PrinterSettings;
				this.m_PageSettings = myPageSetupDialog.PageSettings;

				this.SavePrintSettings();
			}
		}

		#endregion

		/// <summary>
		/// Reads the stored printer and page settings and ties the page settings to the printer
		/// settings, so both describe the same printer.
		/// </summary>
		public void LoadPrintSettings()
		{
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();
            m_PrinterSettings = myMDSecoBase.getPrinterSettings("Graph\\Print");
            m_PageSettings = myMDSecoBase.getPageSettings("Graph\\Page");
			m_PageSettings.PrinterSettings = m_PrinterSettings;
		}

		/// <summary>
		/// Writes both back under the keys LoadPrintSettings reads.
		/// </summary>
		public void SavePrintSettings()
		{
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();
            myMDSecoBase.setPrinterSettings("Graph\\Print", m_PrinterSettings);
            myMDSecoBase.setPageSettings("Graph\\Page", m_PageSettings);
		}
        

        #region Create different Charts
        /// <summary>
        /// Gear time bars: clears the master pane, turns zooming off, refills the trip box from all
        /// trips and collects the trainee names of the visible trips for the title. Unlike the
        /// other bar views this one also puts the names into the window caption.
        /// </summary>
        public void CreateBar(ZedGraphControl zgc)
        {
            MasterPane myMasterPane = zgc.MasterPane;

            if (myMasterPane != null)
            {
                // Panes of the chart or the pie go first, so only the new bar pane remains.
                myMasterPane.PaneList.Clear();
                myMasterPane.Margin.All = 10;
                myMasterPane.InnerPaneGap = 10;
                myMasterPane.Title.IsVisible = false;
                myMasterPane.Legend.IsVisible = false;
            }

            // The selected index is kept across the refill of the box; if it is out of range
            // afterwards, the first trip is selected.
            int CurrentIndex = tsCmbTrips.SelectedIndex;
            tsCmbTrips.Items.Clear();
            // Names are joined with "/"; a name is skipped when the text so far already contains
            // it, which also skips a name that is part of an earlier one.
            string TraineeNames = "";
            // settings f(O) ...
            GraphOptions myGraphOptions = new GraphOptions();
            myGraphOptions.LoadSettings();
            // Bar views show fixed shares, so zooming by drag and by wheel is disabled.
            zgc.IsEnableVZoom = false;
            zgc.IsEnableHZoom = false;
            zgc.IsEnableWheelZoom = false;
            zgc.IsEnableZoom = false;
            foreach (TripInformation ti in m_TripInformations)
            {
                // Trips with empty display text stay in the graph but are not listed in the box.
                if (ti.ToString().Length > 0)
                {
                    tsCmbTrips.Items.Add(ti);
                }

                if (!this.m_HiddenTripInformations.Contains(ti))
                {
                    if (ti.Trainee != null)
                    {
                        // Check, if we already have the same name in the list.
                        if (TraineeNames.Contains(ti.Trainee.NameLastFirst) == false)
                        {
                            // Put a seperator between the names
                            if (TraineeNames.Length > 0) TraineeNames += "/";
                            TraineeNames += ti.Trainee.NameLastFirst;
                        }
                    }
                }
            }
            // The trainee names become the master pane title above the bars.
            myMasterPane.Title.Text = TraineeNames;
            this.Text = TraineeNames;
            myMasterPane.Title.IsVisible = true;

            // The bars themselves come from CreateGearTimesBars, which also reads the hidden set.
            myMasterPane.Add(CreateGearTimesBars());

            using (Graphics g = CreateGraphics())
            {
                // SetLayout needs a Graphics of this form to measure the panes; the using block
                // releases it afterwards.
                myMasterPane.SetLayout(g, PaneLayout.SingleColumn);
            }
            if (tsCmbTrips.Items.Count > 0)
            {
                if (CurrentIndex < tsCmbTrips.Items.Count && CurrentIndex > -1)
                {
                    this.tsCmbTrips.SelectedIndex = CurrentIndex;
                }
                else
                {
                    this.tsCmbTrips.SelectedIndex = 0;
                }
            }

            // AxisChange recomputes the scales after the panes were replaced; Refresh then
            // repaints the form.
            zgc.AxisChange();
            m_CurrentMode = GraphicMode.Bar;
            this.Refresh();
        }

        /// <summary>
        /// Time comparison view: the same frame as CreateBar without the caption, with the pane
        /// built by CreateTimeCompare.
        /// </summary>
        public void CreateTimeBar(ZedGraphControl zgc)
        {
            MasterPane myMasterPane = zgc.MasterPane;
            if (myMasterPane != null)
            {
                myMasterPane.PaneList.Clear();
                myMasterPane.Margin.All = 10;
                myMasterPane.InnerPaneGap = 10;
                myMasterPane.Title.IsVisible = false;
                myMasterPane.Legend.IsVisible = false;
            }
            int CurrentIndex = tsCmbTrips.SelectedIndex;
            tsCmbTrips.Items.Clear();
            string TraineeNames = "";
            // settings f(O) ...
            GraphOptions myGraphOptions = new GraphOptions();
            myGraphOptions.LoadSettings();
            zgc.IsEnableVZoom = false;
            zgc.IsEnableHZoom = false;
            zgc.IsEnableWheelZoom = false;
            zgc.IsEnableZoom = false;
            foreach (TripInformation ti in m_TripInformations)
            {
                if (ti.ToString().Length > 0)
                {
                    tsCmbTrips.Items.Add(ti);
                }

                if (!this.m_HiddenTripInformations.Contains(ti))
                {
                    if (ti.Trainee != null)
                    {
                        // Check, if we already have the same name in the list.
                        if (TraineeNames.Contains(ti.Trainee.NameLastFirst) == false)
                        {
                            // Put a seperator between the names
                            if (TraineeNames.Length > 0) TraineeNames += "/";
                            TraineeNames += ti.Trainee.NameLastFirst;
                        }
                    }
                }
            }
            myMasterPane.Title.Text = TraineeNames;
            myMasterPane.Title.IsVisible = true;
            myMasterPane.Add(CreateTimeCompare());
            
            using (Graphics g = CreateGraphics())
            {
                myMasterPane.SetLayout(g, PaneLayout.SingleColumn);
            }
            if (tsCmbTrips.Items.Count > 0)
            {
                if (CurrentIndex < tsCmbTrips.Items.Count && CurrentIndex > -1)
                {
                    this.tsCmbTrips.SelectedIndex = CurrentIndex;
                }
                else
                {
                    this.tsCmbTrips.SelectedIndex = 0;
                }
            }

            zgc.AxisChange();
            m_CurrentMode = GraphicMode.Bar;
            this.Refresh();
        }

        /// <summary>
        /// Horizontal clustered bars: one cluster per visible trip and one series per time
        /// category, each the share of the trip's duration in percent. Example: a 600 s trip
        /// standing 90 s with the engine on gives 15.00 for that bar. Trips run in reverse order on
        /// a clone, so m_TripInformations keeps its order, and each is labelled by its index, such
        /// as "3.".
        /// </summary>
        private GraphPane CreateTimeCompare()
        {
            GraphPane myPane = new GraphPane();
            myPane.Margin.All = 10;
                        
            // create array
            int Tripnumber = m_TripInformations.Count - m_HiddenTripInformations.Count;
            // Five series, one per category in Xscaley order, each holding one value per visible
            // trip.
            double[][] valuesArray = new double[][]{new double[Tripnumber],new double[Tripnumber],new double[Tripnumber],new double[Tripnumber],new double[Tripnumber]};
            
            string[] ValueTitles = new string[Tripnumber];
            string[] Xscaley = new string[]{EcoGraph.StandTimeEngineOn,EcoGraph.StandTimeEngineOff,EcoGraph.BrakeTime,EcoGraph.Rollingfase,EcoGraph.FuelCutOff};

            int Tripcounter = 0;
            TripInformationCollection tempInformations = m_TripInformations.Clone();
            tempInformations.SortReverse();
            foreach (TripInformation t1 in tempInformations)
            {
                if (!m_HiddenTripInformations.Contains(t1))
                {
                    TimeSpan TotalDuration = t1.Trip.GetDuration();
                    TimeSpan EngineOn = t1.Trip.GetStandsTime(false);
                    TimeSpan EngineOff = t1.Trip.GetStandsTime(true);
                    TimeSpan Braking = t1.Trip.GetBrakeTime();
                    TimeSpan Rolling = t1.Trip.GetRollingTime();
                    TimeSpan Shutdown = t1.Trip.GetShutdownTime();

                    
                    // The order of these five rows must match the titles in Xscaley.
                    valuesArray[0][Tripcounter] = EngineOn.TotalSeconds / TotalDuration.TotalSeconds * 100;
                    valuesArray[1][Tripcounter] = EngineOff.TotalSeconds / TotalDuration.TotalSeconds * 100;
                    valuesArray[2][Tripcounter] = Braking.TotalSeconds / TotalDuration.TotalSeconds * 100;
                    valuesArray[3][Tripcounter] = Rolling.TotalSeconds / TotalDuration.TotalSeconds * 100;
                    valuesArray[4][Tripcounter] = Shutdown.TotalSeconds / TotalDuration.TotalSeconds * 100;

                    ValueTitles[Tripcounter] = t1.Index.ToString()+".";
                    Tripcounter++;
                }
            }
            // Colours cycle through the graph's fill colours; with three colours, series 3 and 4
            // reuse colours 0 and 1.
            int ColourCount = 0;
            for (int j = 0; j <= valuesArray.GetUpperBound(0); j++)
            {
                BarItem curve = myPane.AddBar(Xscaley[j], valuesArray[j], null, this.m_MyGraph.FillColors[ColourCount]);
                curve.Bar.Fill = new Fill(this.m_MyGraph.FillColors[ColourCount], Color.White, this.m_MyGraph.FillColors[ColourCount], 90);

                curve.Bar.Border.IsVisible = false;
                ColourCount += 1;
                if (ColourCount == m_MyGraph.FillColors.Length)
                {
                    ColourCount = 0;
                }
            }
            // Base Y lays the bars horizontally with the trip labels as text on the Y axis;
            // Cluster places the series of one trip side by side.
            myPane.BarSettings.Base = BarBase.Y;
            myPane.BarSettings.Type = BarType.Cluster;
            myPane.YAxis.MajorTic.IsBetweenLabels = true;                           
            myPane.YAxis.Scale.TextLabels = ValueTitles;
            myPane.YAxis.Type = AxisType.Text;

            myPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);

            myPane.Fill = new Fill(Color.White, Color.SlateGray, 45.0f);
            myPane.Title.Text = EcoGraph.PercentTimeCompare;
            myPane.Title.IsVisible = true;

            myPane.AxisChange();
            // Labels each bar with its value in two decimals ("f2").
            BarItem.CreateBarLabels(myPane, false, "f2");
            m_CurrentMode = GraphicMode.Bar;
            return myPane;
        }

        /// <summary>
        /// Distance comparison view, framed like CreateTimeBar, with the pane built by
        /// CreateDistanceCompare.
        /// </summary>
        public void CreateDistanceBar(ZedGraphControl zgc)
        {
            MasterPane myMasterPane = zgc.MasterPane;

            if (myMasterPane != null)
            {
                myMasterPane.PaneList.Clear();
                myMasterPane.Margin.All = 10;
                myMasterPane.InnerPaneGap = 10;
                myMasterPane.Title.IsVisible = false;
                myMasterPane.Legend.IsVisible = false;
            }

            int CurrentIndex = tsCmbTrips.SelectedIndex;
            tsCmbTrips.Items.Clear();
            string TraineeNames = "";
            // settings f(O) ...
            GraphOptions myGraphOptions = new GraphOptions();
            myGraphOptions.LoadSettings();
            zgc.IsEnableVZoom = false;
            zgc.IsEnableHZoom = false;
            zgc.IsEnableWheelZoom = false;
            zgc.IsEnableZoom = false;
            foreach (TripInformation ti in m_TripInformations)
            {
                if (ti.ToString().Length > 0)
                {
                    tsCmbTrips.Items.Add(ti);
                }

                if (!this.m_HiddenTripInformations.Contains(ti))
                {
                    if (ti.Trainee != null)
                    {
                        // Check, if we already have the same name in the list.
                        if (TraineeNames.Contains(ti.Trainee.NameLastFirst) == false)
                        {
                            // Put a seperator between the names
                            if (TraineeNames.Length > 0) TraineeNames += "/";
                            TraineeNames += ti.Trainee.NameLastFirst;
                        }
                    }
                }
            }
            myMasterPane.Title.Text = TraineeNames;
            myMasterPane.Title.IsVisible = true;
            myMasterPane.Add(CreateDistanceCompare());
            using (Graphics g = CreateGraphics())
            {
                myMasterPane.SetLayout(g, PaneLayout.SingleColumn);
            }
            if (tsCmbTrips.Items.Count > 0)
            {
                if (CurrentIndex < tsCmbTrips.Items.Count && CurrentIndex > -1)
                {
                    this.tsCmbTrips.SelectedIndex = CurrentIndex;
                }
                else
                {
                    this.tsCmbTrips.SelectedIndex = 0;
                }
            }

            zgc.AxisChange();
            m_CurrentMode = GraphicMode.Bar;
            this.Refresh();
        }

        /// <summary>
        /// Like CreateTimeCompare, but with three series of shares of the trip distance: braking,
        /// rolling and fuel cut-off.
        /// </summary>
        private GraphPane CreateDistanceCompare()
        {
            GraphPane myPane = new GraphPane();
            myPane.Margin.All = 10;
            // create array
            int Tripnumber = m_TripInformations.Count - m_HiddenTripInformations.Count;
            double[][] valuesArray = new double[][] { new double[Tripnumber], new double[Tripnumber], new double[Tripnumber] };

            string[] ValueTitles = new string[Tripnumber];
            string[] Xscaley = new string[] { EcoGraph.Brake, EcoGraph.Rollingfase, EcoGraph.FuelCutOff};

            int Tripcounter = 0;
            TripInformationCollection tempInformations = m_TripInformations.Clone();
            tempInformations.SortReverse();
            foreach (TripInformation t1 in tempInformations)
            {
                if (!m_HiddenTripInformations.Contains(t1))
                {
                    // All four distances are read with the same unit flag, so the unit cancels in
                    // the ratio: 1.2 of 8 gives 15.00 either way. The flag needs m_MyProject.
                    float TotalDistance = t1.Trip.GetDistance(!m_MyProject.OutputMiles);
                    float Braking = t1.Trip.GetBrakeDistance(!m_MyProject.OutputMiles);
                    float Rolling = t1.Trip.GetRollingDistance(!m_MyProject.OutputMiles);
                    float Shutdown = t1.Trip.GetShutdownDistance(!m_MyProject.OutputMiles);

                    valuesArray[0][Tripcounter] = Braking / TotalDistance * 100;
                    valuesArray[1][Tripcounter] = Rolling / TotalDistance * 100;
                    valuesArray[2][Tripcounter] = Shutdown / TotalDistance * 100;
                    ValueTitles[Tripcounter] = t1.Index.ToString() + ".";
                    Tripcounter++;
                }
            }
            int ColourCount = 0;
            for (int j = 0; j <= valuesArray.GetUpperBound(0); j++)
            {
                BarItem curve = myPane.AddBar(Xscaley[j], valuesArray[j], null, this.m_MyGraph.FillColors[ColourCount]);


                curve.Bar.Fill = new Fill(this.m_MyGraph.FillColors[ColourCount], Color.White, this.m_MyGraph.FillColors[ColourCount], 90);
                curve.Bar.Border.IsVisible = false;
                ColourCount += 1;
                if (ColourCount == m_MyGraph.FillColors.Length)
                {
                    ColourCount = 0;
                }
            }
            myPane.BarSettings.Base = BarBase.Y;
            myPane.BarSettings.Type = BarType.Cluster;
            myPane.YAxis.MajorTic.IsBetweenLabels = true;
            myPane.YAxis.Scale.TextLabels = ValueTitles;
            myPane.YAxis.Type = AxisType.Text;

            myPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);

            myPane.Fill = new Fill(Color.White, Color.SlateGray, 45.0f);
            myPane.Title.Text = EcoGraph.PercentDistanceCompare;
            myPane.Title.IsVisible = true;

            myPane.AxisChange();
            BarItem.CreateBarLabels(myPane, false, "f2");
            m_CurrentMode = GraphicMode.Bar;
            return myPane;
        }
        /// <summary>
        /// Line chart of the visible trips. X is the trip time or the distance, Y one quantity and
        /// Y2 an optional second one; the bar and pie views leave other panes behind, so the master
        /// pane is reset to a single pane and zooming is switched back on.
        /// </summary>
        public void CreateChart(ZedGraphControl zgc)
        {
            m_CurrentMode = GraphicMode.Chart;
            zgc.IsEnableZoom = true;
            zgc.IsEnableHZoom = true;
            zgc.IsEnableVZoom = true;
            zgc.IsEnableWheelZoom = true;

            MasterPane myMasterPane = zgc.MasterPane;
            myMasterPane.PaneList.Clear();
            myMasterPane.Title.IsVisible = false;
            myMasterPane.Legend.IsVisible = false;
            GraphPane myPane = new GraphPane();
            myMasterPane.Add(myPane);

            // The selected index is kept across the refill of the trip box, as in the bar views.
            int CurrentIndex = tsCmbTrips.SelectedIndex;
            tsCmbTrips.Items.Clear();
            string TraineeNames = "";
            // Without a project the units default to kilometres.
            bool miles = m_MyProject != null && m_MyProject.OutputMiles;
            string XTitle = "";
            string YTitle = "", Y2Title = "";
            // Pen indices cycle per drawn trip: with three main pens the fourth trip uses pen 0
            // again, and Y2 curves cycle through SubAxisPens on their own. iBandAxis stays -1
            // until the first band needs its axis.
            int iMainAxisPen = 0, i2ndAxisPen = 0;
            int iBandAxis = -1;

            foreach (TripInformation ti in m_TripInformations)
            {
                if (ti.ToString().Length > 0)
                {
                    tsCmbTrips.Items.Add(ti);
                }
                // Hidden trips, entries without a trip and trips without data points are listed in
                // the box but not drawn.
                if (m_HiddenTripInformations.Contains(ti) || ti.Trip == null || ti.Trip.Data.Count == 0)
                {
                    continue;
                }
                if (ti.Trainee != null && TraineeNames.Contains(ti.Trainee.NameLastFirst) == false)
                {
                    if (TraineeNames.Length > 0) TraineeNames += "/";
                    TraineeNames += ti.Trainee.NameLastFirst;
                }

                // X is computed per trip, and the X title is overwritten each time, so the last
                // drawn trip sets it.
                double[] x;
                if (m_XAxisValues == XAxisValueTypes.Distance)
                {
                    x = EcoFileHelper.GetDistance(ti.Trip, miles);
                    // The distance title names its unit in brackets; for time the plain title is
                    // used.
                    XTitle = EcoGraph.Distance + " [" + (miles ? EcoGraph.Miles : EcoGraph.Kilometer) + "]";
                }
                else
                {
                    x = EcoFileHelper.GetTripTime(ti.Trip);
                    XTitle = EcoGraph.Time;
                }

                // YTitle is an out value, so after the loop it holds the title of the last drawn
                // trip's series.
                double[] y = GetChartValues(m_YAxisValues, ti, out YTitle);
                Pen MainPen = m_MyGraph.MainAxisPens[iMainAxisPen];
                iMainAxisPen = (iMainAxisPen + 1) % m_MyGraph.MainAxisPens.Length;
                // The legend text is the trip index and its display text; index 2 gives "2. "
                // followed by the trip's text.
                LineItem Line = myPane.AddCurve(ti.Index.ToString() + ". " + ti.ToString(), x, y, MainPen.Color, SymbolType.None);
                Line.Line.Style = MainPen.DashStyle;
                Line.Line.Width = MainPen.Width;

                // The average line uses the same colour, dashed and without a legend entry; its
                // values come from GetAverageValues for the Y quantity.
                if (tsbShowAverages.Checked)
                {
                    LineItem AvgLine = myPane.AddCurve("", x, GetAverageValues(m_YAxisValues, ti, y), MainPen.Color, SymbolType.None);
                    AvgLine.Line.Style = System.Drawing.Drawing2D.DashStyle.Dash;
                    AvgLine.Label.IsVisible = false;
                }

                if (m_Y2AxisValues != YAxisValueTypes.None)
                {
                    double[] y2 = GetChartValues(m_Y2AxisValues, ti, out Y2Title);
                    Pen SubPen = m_MyGraph.SubAxisPens[i2ndAxisPen];
                    i2ndAxisPen = (i2ndAxisPen + 1) % m_MyGraph.SubAxisPens.Length;
                    // Y2 curves carry the trip index and the Y2 title, so their legend entries
                    // stand apart from the main curves.
                    LineItem Line2 = myPane.AddCurve(ti.Index.ToString() + ". " + Y2Title, x, y2, SubPen.Color, SymbolType.None);
                    Line2.IsY2Axis = true;
                    Line2.Line.Style = SubPen.DashStyle;
                    Line2.Line.Width = SubPen.Width;
                }

                // Rolling and fuel cut-off phases are drawn as shaded bands over the full height,
                // on a hidden axis of their own running from 0 to 1.
                if (tsbRolling.Checked || tsbShutdown.Checked)
                {
                    if (iBandAxis < 0)
                    {
                        // AddYAxis returns the new axis's index in YAxisList, to which each band
                        // curve is bound.
                        iBandAxis = myPane.AddYAxis("");
                        // Hidden and fixed to 0..1, so the bands show no scale and do not rescale
                        // with the data.
                        myPane.YAxisList[iBandAxis].IsVisible = false;
                        myPane.YAxisList[iBandAxis].Scale.Min = 0;
                        myPane.YAxisList[iBandAxis].Scale.Max = 1;
                    }
                    if (tsbRolling.Checked)
                    {
                        AddBand(myPane, iBandAxis, EcoGraph.Rollingfase, x, EcoFileHelper.GetRolling(ti.Trip), Color.FromArgb(60, Color.Green));
                    }
                    if (tsbShutdown.Checked)
                    {
                        // Trips in the gas view use the gas cut-off series, other trips the fuel
                        // one.
                        double[] Shutdown = IsGasView(ti) ? EcoFileHelper.GetGasShutdown(ti.Trip) : EcoFileHelper.GetFuelShutdown(ti.Trip);
                        AddBand(myPane, iBandAxis, EcoGraph.FuelCutOff, x, Shutdown, Color.FromArgb(60, Color.Blue));
                    }
                }
            }

            myPane.Title.Text = TraineeNames;
            myPane.XAxis.Title.Text = XTitle;
            myPane.YAxis.Title.Text = YTitle;
            myPane.Y2Axis.Title.Text = Y2Title;
            // The Y2 axis is visible only when a second quantity is chosen.
            myPane.Y2Axis.IsVisible = m_Y2AxisValues != YAxisValueTypes.None;
            // Time values are ZedGraph XDates shown as hours, minutes and seconds; the point
            // tooltips use the same format.
            if (m_XAxisValues == XAxisValueTypes.Time)
            {
                zgc.PointDateFormat = "HH:mm:ss";
                myPane.XAxis.Type = AxisType.Date;
                myPane.XAxis.Scale.Format = "HH:mm:ss";
            }
            else
            {
                zgc.PointDateFormat = "G";
                myPane.XAxis.Type = AxisType.Linear;
            }
            // After a zoom or scroll the stored window is reapplied, so switching the Y quantity
            // keeps the X section in view.
            if (m_UseMinMaxX)
            {
                myPane.XAxis.Scale.Min = m_MinX;
                myPane.XAxis.Scale.Max = m_MaxX;
            }
            else
            {
                // Without a stored window, the first minute or the first two distance units are
                // shown.
                SetStandardXRange(myPane);
            }

            myPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);
            myPane.Fill = new Fill(Color.White, Color.SlateGray, 45.0f);
            using (Graphics g = CreateGraphics())
            {
                myMasterPane.SetLayout(g, PaneLayout.SingleColumn);
            }
            if (tsCmbTrips.Items.Count > 0)
            {
                if (CurrentIndex < tsCmbTrips.Items.Count && CurrentIndex > -1)
                {
                    this.tsCmbTrips.SelectedIndex = CurrentIndex;
                }
                else
                {
                    this.tsCmbTrips.SelectedIndex = 0;
                }
            }
            zgc.AxisChange();
            this.Refresh();
        }

        /// <summary>
        /// Adds a phase series as a filled step curve on the hidden band axis. ForwardStep holds
        /// each value until the next point, so a phase shows as a block from its first to its last
        /// sample; the caller's colour, with an alpha of 60, keeps the curves beneath visible.
        /// </summary>
        private static void AddBand(GraphPane pane, int yAxisIndex, string title, double[] x, double[] y, Color color)
        {
            LineItem Band = pane.AddCurve(title, x, y, color, SymbolType.None);
            Band.YAxisIndex = yAxisIndex;
            Band.Line.StepType = StepType.ForwardStep;
            Band.Line.Fill = new Fill(color);
            Band.Label.IsVisible = false;
        }

        /// <summary>
        /// The gas view shows the gas values of V3 trips; other trips keep their fuel values.
        /// </summary>
        private bool IsGasView(TripInformation ti)
        {
            return tsbFuelView.Checked && ti.Trip.EcoFileBase is EcoFile_V3;
        }

        /// <summary>
        /// The series of one quantity for one trip, in the project's units, with the axis title.
        /// </summary>
        private double[] GetChartValues(YAxisValueTypes type, TripInformation ti, out string title)
        {
            // Reads the chosen series of the trip through EcoFileHelper and builds the axis title
            // as name plus unit in brackets: a name "X" with unit "%" gives "X [%]", and
            // quantities without a unit, such as gears, get no brackets. Units follow the
            // project's miles and gallons flags; in the gas view consumption uses the weight unit
            // and factor of AlbeVioBase, and the title names the gas type.
            AlbeVioBase myBase = AlbeVioBase.GetInstance();
            Trip trip = ti.Trip;
            bool miles = m_MyProject != null && m_MyProject.OutputMiles;
            bool gallons = m_MyProject != null && m_MyProject.OutputGallons;
            bool gas = IsGasView(ti);
            string distance = miles ? EcoGraph.Miles : EcoGraph.Kilometer;
            string volume = gas ? myBase.WeightUnit : (gallons ? EcoGraph.Gallons : EcoGraph.Liters);
            string gasText = "";
            if (gas)
            {
                // The gas type comes from the vehicle; without a vehicle the natural gas text is
                // used.
                gasText = " " + ((ti.Vehicle != null && ti.Vehicle.GasType == CarTypes.GasTypes.LiquefiedGas) ? EcoGraph.LiquefiedGasTxt : EcoGraph.NaturalGasTxt);
            }
            double[] y;
            string unit = "";
            switch (type)
            {
                case YAxisValueTypes.CurrentSpeed:
                    y = EcoFileHelper.GetCurrentSpeed(trip, miles);
                    title = EcoGraph.CurrentSpeed;
                    unit = miles ? EcoGraph.MilesPerHour : EcoGraph.KilometerPerHour;
                    break;
                case YAxisValueTypes.AbsoluteConsumption:
                    y = gas ? EcoFileHelper.GetConsumptionGas(trip, myBase.WeightFactor) : EcoFileHelper.GetConsumption(trip, gallons);
                    title = EcoGraph.AbsoluteConsumption + gasText;
                    unit = volume;
                    break;
                case YAxisValueTypes.CurrentConsumption:
                    y = gas ? EcoFileHelper.GetCurrentConsumptionGas(trip, myBase.WeightFactor) : EcoFileHelper.GetCurrentConsumption(trip, gallons);
                    title = EcoGraph.CurrentConsume + gasText;
                    unit = volume;
                    break;
                case YAxisValueTypes.CurrentEngineRounds:
                    y = EcoFileHelper.GetCurrentEngineRounds(trip);
                    title = EcoGraph.CurrentEngineRounds;
                    unit = EcoGraph.Rounds;
                    break;
                case YAxisValueTypes.Distance:
                    y = EcoFileHelper.GetDistance(trip, miles);
                    title = EcoGraph.Distance;
                    unit = distance;
                    break;
                case YAxisValueTypes.Acceleration:
                    y = EcoFileHelper.GetAcceleration(trip);
                    title = EcoGraph.AccDec;
                    unit = EcoGraph.AccDeceleration;
                    break;
                case YAxisValueTypes.Gear:
                    y = EcoFileHelper.GetGears(trip);
                    title = EcoGraph.Gears;
                    break;
                case YAxisValueTypes.AverageSpeed:
                    y = EcoFileHelper.GetAverageSpeed(trip, miles);
                    title = EcoGraph.AverageSpeed;
                    unit = miles ? EcoGraph.MilesPerHour : EcoGraph.KilometerPerHour;
                    break;
                case YAxisValueTypes.AverageConsumption:
                    title = EcoGraph.AvgConsume + gasText;
                    AlbeVioBase.OutputAverageConsumeTypes mode = m_MyProject != null ? m_MyProject.OutputAverageConsume : AlbeVioBase.OutputAverageConsumeTypes.Standard;
                    // Volume per hour needs an EcoFile for the cast below unless the gas series is
                    // used; other files fall through to the last branch, per 100 distance units.
                    if (mode == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour && (gas || trip.EcoFileBase is EcoFile))
                    {
                        y = gas ? EcoFileHelper.GetAverageConsumptionGasInTime(trip, myBase.WeightFactor) : EcoFileHelper.GetAverageConsumptionInTime((EcoFile)trip.EcoFileBase, gallons);
                        unit = gas ? myBase.WeightUnit + "/" + EcoGraph.Hour : (gallons ? EcoGraph.GallonsPerHour : EcoGraph.LiterPerHour);
                    }
                    else if (mode == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume)
                    {
                        // Distance driven per amount used so far, as Trip.GetAverageConsume
                        // computes it for the whole trip.
                        double[] d = EcoFileHelper.GetDistance(trip, miles);
                        double[] c = gas ? EcoFileHelper.GetConsumptionGas(trip, myBase.WeightFactor) : EcoFileHelper.GetConsumption(trip, gallons);
                        y = new double[d.Length];
                        for (int i = 0; i < y.Length; i++)
                        {
                            // Distance per amount used so far; while nothing has been used yet,
                            // the value is 0. Example: 12 km after 1.5 l gives 8.
                            y[i] = c[i] > 0 ? d[i] / c[i] : 0;
                        }
                        unit = gas ? distance + "/" + myBase.WeightUnit : (miles ? (gallons ? EcoGraph.MilesPerGallon : EcoGraph.MilesPerLiter) : (gallons ? EcoGraph.KilometerPerGallon : EcoGraph.KilometerPerLiter));
                    }
                    else
                    {
                        // Standard mode: amount used per 100 distance units.
                        y = gas ? EcoFileHelper.GetAverageConsumptionGas(trip, myBase.WeightFactor, miles) : EcoFileHelper.GetAverageConsumption(trip, gallons, miles);
                        unit = gas ? myBase.WeightUnit + "/100 " + distance : (miles ? (gallons ? EcoGraph.GallonsPer100Miles : EcoGraph.LitersPer100Miles) : (gallons ? EcoGraph.GallonsPer100Kilometer : EcoGraph.LitersPer100Kilometer));
                    }
                    // The average swings wide at the start of a trip; those peaks are cut at the
                    // configured maximum when the option is on.
                    if (m_MyGraph.CutPeeks)
                    {
                        for (int i = 0; i < y.Length; i++)
                        {
                            // Values above MaxPeek are clamped: 80 with a maximum of 50 becomes
                            // 50, while lower values are kept.
                            if (y[i] > m_MyGraph.MaxPeek) y[i] = m_MyGraph.MaxPeek;
                        }
                    }
                    break;
                case YAxisValueTypes.AverageEngineRounds:
                    y = EcoFileHelper.GetAverageEngineRounds(trip);
                    title = EcoGraph.AvgEngineRounds;
                    unit = EcoGraph.Rounds;
                    break;
                case YAxisValueTypes.Retarder:
                    y = EcoFileHelper.GetRetarder(trip);
                    title = EcoGraph.Retarder;
                    unit = "%";
                    break;
                case YAxisValueTypes.ThrottlePosition:
                    y = EcoFileHelper.GetAccelerator(trip);
                    title = EcoGraph.ThrottlePosition;
                    unit = "%";
                    break;
                default:
                    // Types without a case, such as None, give a zero series of the data length
                    // with an empty title.
                    y = new double[trip.Data.Count];
                    title = "";
                    break;
            }
            if (unit.Length > 0)
            {
                title += " [" + unit + "]";
            }
            return y;
        }

        /// <summary>
        /// One flat line at the trip's average of the plotted values; speed, engine rounds,
        /// acceleration and distance use the trip averages of EcoFileHelper.
        /// </summary>
        private double[] GetAverageValues(YAxisValueTypes type, TripInformation ti, double[] y)
        {
            // Types without a case, and distance in miles, fall through to the plain mean of the
            // plotted values: y = {2, 4, 6} gives {4, 4, 4}. An empty series gives an empty
            // result, since the fill loop never runs.
            bool miles = m_MyProject != null && m_MyProject.OutputMiles;
            switch (type)
            {
                case YAxisValueTypes.CurrentSpeed:
                case YAxisValueTypes.AverageSpeed:
                    return EcoFileHelper.GetAverageSpeed(ti.Trip, true, miles);
                case YAxisValueTypes.CurrentEngineRounds:
                case YAxisValueTypes.AverageEngineRounds:
                    return EcoFileHelper.GetAverageEngineRounds(ti.Trip, true);
                case YAxisValueTypes.Acceleration:
                    return EcoFileHelper.GetAverageAcceleration(ti.Trip);
                case YAxisValueTypes.Distance:
                    // The helper's distance average is used only in kilometres; in miles the mean
                    // of the plotted values is drawn instead.
                    if (!miles) return EcoFileHelper.GetAverageDistance(ti.Trip);
                    break;
            }
            double sum = 0;
            foreach (double v in y) sum += v;
            double[] avg = new double[y.Length];
            for (int i = 0; i < avg.Length; i++) avg[i] = sum / y.Length;
            return avg;
        }

        /// <summary>
        /// The standard X window: the first minute of the trips in time, or the first two
        /// kilometres (miles) in distance.
        /// </summary>
        private void SetStandardXRange(GraphPane pane)
        {
            // Start is XDate 0 moved back 900 ms and End lies 60 900 ms after Start, so the window
            // runs from -0.9 s to 60.0 s.
            if (m_XAxisValues == XAxisValueTypes.Time)
            {
                XDate Start = new XDate();
                Start.AddMilliseconds(-900);
                XDate End = new XDate(Start);
                End.AddMilliseconds(60900);
                pane.XAxis.Scale.Min = Start;
                pane.XAxis.Scale.Max = End;
            }
            else
            {
                // The minimum starts at 0 and drops to 0.1 below any curve's first X that is
                // lower, and the window spans 2 units; curves that all start at 0 give -0.1 to
                // 1.9.
                double Minimum = 0;
                foreach (CurveItem curve in pane.CurveList)
                {
                    if (curve.Points.Count > 0 && curve.Points[0].X - 0.1 < Minimum)
                    {
                        Minimum = curve.Points[0].X - 0.1;
                    }
                }
                pane.XAxis.Scale.Min = Minimum;
                pane.XAxis.Scale.Max = Minimum + 2.0;
            }
        }

        /// <summary>
        /// Back to the standard view of the line chart: all zoom steps undone, the standard X
        /// window and Y scaled to the data.
        /// </summary>
        public void SetStandardZoom()
        {
            // Bar and pie views have fixed scales, so nothing happens there.
            if (m_CurrentMode != GraphicMode.Chart)
            {
                return;
            }
            GraphPane myPane = zgControl.GraphPane;
            // ZoomOutAll empties ZedGraph's zoom stack before the standard window is set; clearing
            // m_UseMinMaxX keeps later redraws from restoring the old window.
            zgControl.ZoomOutAll(myPane);
            m_UseMinMaxX = false;
            SetStandardXRange(myPane);
            myPane.YAxis.Scale.MinAuto = true;
            myPane.YAxis.Scale.MaxAuto = true;
            myPane.Y2Axis.Scale.MinAuto = true;
            myPane.Y2Axis.Scale.MaxAuto = true;
            zgControl.AxisChange();
            zgControl.Invalidate();
        }

        /// <summary>
        /// Tooltip of a point: the curve, the X value as time or distance and the Y value with the
        /// title of its axis.
        /// </summary>
        private string zgControl_PointValueEvent(ZedGraphControl sender, GraphPane pane, CurveItem curve, int iPt)
        {
            // On a distance axis in kilometres, X 12.3456 shows as "12.346" followed by the
            // kilometre text, and Y 7.5 as "7.50". The Y title comes from the axis the curve is
            // drawn on.
            PointPair Point = curve[iPt];
            string XText = pane.XAxis.Type == AxisType.Date ?
                XDate.ToString(Point.X, "HH:mm:ss") :
                Point.X.ToString("F3") + " " + ((m_MyProject != null && m_MyProject.OutputMiles) ? EcoGraph.Miles : EcoGraph.Kilometer);
            string YTitle = curve.IsY2Axis ? pane.Y2Axis.Title.Text : pane.YAxis.Title.Text;
            return curve.Label.Text + "\n" + XText + "\n" + YTitle + ": " + Point.Y.ToString("F2");
        }

        /// <summary>
        /// Gear pie: one pie per visible trip, sliced by the time spent in each gear.
        /// </summary>
        public void CreatePie(ZedGraphControl zgc)
        {
            // Each visible trip gets its own pane, and SquareColPreferred below arranges them in a
            // grid; zooming is off as in the bar views.
            MasterPane myMasterPane = zgc.MasterPane;
            myMasterPane.PaneList.Clear();
            myMasterPane.Margin.All = 10;
            myMasterPane.InnerPaneGap = 10;
            myMasterPane.Legend.IsVisible = false;
            zgc.IsEnableVZoom = false;
            zgc.IsEnableHZoom = false;
            zgc.IsEnableWheelZoom = false;
            zgc.IsEnableZoom = false;

            int CurrentIndex = tsCmbTrips.SelectedIndex;
            tsCmbTrips.Items.Clear();
            string TraineeNames = "";
            foreach (TripInformation ti in m_TripInformations)
            {
                if (ti.ToString().Length > 0)
                {
                    tsCmbTrips.Items.Add(ti);
                }
                // Unlike the line chart, a trip without data points still gets a pane here.
                if (m_HiddenTripInformations.Contains(ti) || ti.Trip == null)
                {
                    continue;
                }
                if (ti.Trainee != null && TraineeNames.Contains(ti.Trainee.NameLastFirst) == false)
                {
                    if (TraineeNames.Length > 0) TraineeNames += "/";
                    TraineeNames += ti.Trainee.NameLastFirst;
                }

                GraphPane myPane = new GraphPane();
                // The pane title is the trip index followed by the localized gear time text.
                myPane.Title.Text = ti.Index.ToString() + ". " + EcoGraph.GearTimePercent;
                myPane.Fill = new Fill(Color.White, Color.SlateGray, 45.0f);
                myPane.Chart.Fill.Type = FillType.None;
                myPane.Legend.Position = LegendPos.Right;
                int ColourCount = 0;
                foreach (EcoGearTime GearTime in ti.Trip.GetGearTimes())
                {
                    // Gears never used get no slice, so each pie lists only gears with time; gear
                    // 0 is labelled as neutral.
                    if (GearTime.TimeSpan.TotalSeconds <= 0)
                    {
                        continue;
                    }
                    string Label = GearTime.Gear == 0 ? EcoGraph.NeutralGear : GearTime.Gear.ToString();
                    // Slice size is the time in seconds; Name_Percent makes ZedGraph label each
                    // slice with the gear and its share of the pie.
                    PieItem Slice = myPane.AddPieSlice(GearTime.TimeSpan.TotalSeconds, m_MyGraph.FillColors[ColourCount], Color.White, 45f, 0, Label);
                    Slice.LabelType = PieLabelType.Name_Percent;
                    ColourCount = (ColourCount + 1) % m_MyGraph.FillColors.Length;
                }
                myMasterPane.Add(myPane);
            }
            // The master title lists the trainees of the drawn trips.
            myMasterPane.Title.Text = TraineeNames;
            myMasterPane.Title.IsVisible = true;

            using (Graphics g = CreateGraphics())
            {
                myMasterPane.SetLayout(g, PaneLayout.SquareColPreferred);
            }
            if (tsCmbTrips.Items.Count > 0)
            {
                if (CurrentIndex < tsCmbTrips.Items.Count && CurrentIndex > -1)
                {
                    this.tsCmbTrips.SelectedIndex = CurrentIndex;
                }
                else
                {
                    this.tsCmbTrips.SelectedIndex = 0;
                }
            }
            zgc.AxisChange();
            m_CurrentMode = GraphicMode.Pie;
            this.Refresh();
        }

        /// <summary>
        /// One cluster per visible trip with one bar per gear, each the share of the trip's
        /// duration spent in that gear in percent.
        /// </summary>
        private GraphPane CreateGearTimesBars()
        {
            // Trips are reversed on a clone, as in the other bar views. GearCount is the longest
            // gear list among the visible trips, and a trip with fewer gears keeps 0 in the higher
            // series.
            GraphPane myPane = new GraphPane();
            myPane.Margin.All = 10;

            TripInformationCollection tempInformations = m_TripInformations.Clone();
            tempInformations.SortReverse();
            // Visible and GearTimes stay parallel: entry k of both belongs to the same trip.
            List<TripInformation> Visible = new List<TripInformation>();
            List<EcoGearTime[]> GearTimes = new List<EcoGearTime[]>();
            int GearCount = 0;
            foreach (TripInformation t1 in tempInformations)
            {
                if (!m_HiddenTripInformations.Contains(t1) && t1.Trip != null)
                {
                    Visible.Add(t1);
                    GearTimes.Add(t1.Trip.GetGearTimes());
                    GearCount = Math.Max(GearCount, GearTimes[GearTimes.Count - 1].Length);
                }
            }
            string[] ValueTitles = new string[Visible.Count];
            double[][] valuesArray = new double[GearCount][];
            for (int j = 0; j < GearCount; j++)
            {
                valuesArray[j] = new double[Visible.Count];
            }
            for (int Tripcounter = 0; Tripcounter < Visible.Count; Tripcounter++)
            {
                double TotalSeconds = Visible[Tripcounter].Trip.GetDuration().TotalSeconds;
                EcoGearTime[] Times = GearTimes[Tripcounter];
                for (int j = 0; j < Times.Length; j++)
                {
                    // Share of the duration in percent: 300 s in one gear of a 1200 s trip gives
                    // 25. A trip of zero duration gives 0 instead of dividing by zero.
                    valuesArray[j][Tripcounter] = TotalSeconds > 0 ? Times[j].TimeSpan.TotalSeconds / TotalSeconds * 100 : 0;
                }
                ValueTitles[Tripcounter] = Visible[Tripcounter].Index.ToString() + ".";
            }
            int ColourCount = 0;
            for (int j = 0; j < GearCount; j++)
            {
                // Series j is gear j, with series 0 named as neutral.
                string Label = j == 0 ? EcoGraph.NeutralGear : EcoGraph.Gear + " " + j.ToString();
                BarItem curve = myPane.AddBar(Label, valuesArray[j], null, m_MyGraph.FillColors[ColourCount]);
                curve.Bar.Fill = new Fill(m_MyGraph.FillColors[ColourCount], Color.White, m_MyGraph.FillColors[ColourCount], 90);
                curve.Bar.Border.IsVisible = false;
                ColourCount = (ColourCount + 1) % m_MyGraph.FillColors.Length;
            }
            myPane.BarSettings.Base = BarBase.Y;
            myPane.BarSettings.Type = BarType.Cluster;
            myPane.YAxis.MajorTic.IsBetweenLabels = true;
            myPane.YAxis.Scale.TextLabels = ValueTitles;
            myPane.YAxis.Type = AxisType.Text;

            myPane.Chart.Fill = new Fill(Color.White, Color.LightGoldenrodYellow, 45.0f);
            myPane.Fill = new Fill(Color.White, Color.SlateGray, 45.0f);
            myPane.Title.Text = EcoGraph.GearShiftTimes;
            myPane.Title.IsVisible = true;

            myPane.AxisChange();
            BarItem.CreateBarLabels(myPane, false, "f2");
            m_CurrentMode = GraphicMode.Bar;
            return myPane;
        }

        #endregion

        private void myPane_AxisChangeEvent(GraphPane pane)
        {
        }

        /// <summary>
        /// Records the zoom state for the current X and Y pair and captures the current X window of
        /// zgControl, so later redraws reuse it.
        /// </summary>
        private void SaveDisplayState(ZoomState zoomState)
        {
            // Slots are created on the first zoom for each pair.
            if (this.m_DisplayStates[(int)this.m_XAxisValues, (int)this.m_YAxisValues] == null)
            {
                this.m_DisplayStates[(int)this.m_XAxisValues, (int)this.m_YAxisValues] = new ZedGraphDisplayState();
            }
            this.m_DisplayStates[(int)this.m_XAxisValues, (int)this.m_YAxisValues].m_XAxis = this.m_XAxisValues;
            this.m_DisplayStates[(int)this.m_XAxisValues, (int)this.m_YAxisValues].m_YAxis = this.m_YAxisValues;
            this.m_DisplayStates[(int)this.m_XAxisValues, (int)this.m_YAxisValues].m_ZoomState = zoomState;

            // Read from the pane after ZedGraph applied the zoom, so the values describe the new
            // window.
            m_MinX = zgControl.GraphPane.XAxis.Scale.Min ;
            m_MaxX = zgControl.GraphPane.XAxis.Scale.Max;
            // From now on CreateChart keeps this window until the X quantity changes or the
            // standard zoom is set.
            m_UseMinMaxX = true;
        }

        #region IEcoObjectForm Members

        /// <summary>
        /// The form's eco object is its project; the setter casts to Project, which throws for
        /// other types.
        /// </summary>
        public IEcoObject BaseObject
        {
            get
            {
                return this.Project;
            }
            set
            {
                this.Project = (Project)value;
            }
        }

        /// <summary>
        /// Switches the thread's UI culture to the application language, redraws the current view
        /// so titles and labels are read in it, then reapplies the localized resources to the
        /// form's controls.
        /// </summary>
        public void SetLanguage()
        {
            CultureInfo ci = new CultureInfo(AlbeVioBase.GetInstance().Language);
            Thread.CurrentThread.CurrentUICulture = ci;

            CreateShownView();
            // A resource manager for this form supplies the localized texts that WindowManager
            // applies to the controls.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphForm));
            WindowManager.SetNewLanguage(this.Controls, resources, ci);
            return;
        }
        #endregion

        private void tsbUndoLastZoom_Click(object sender, EventArgs e)
        {
            zgControl.ZoomOut(zgControl.GraphPane);
        }

        private void tsbUndoAllZoom_Click(object sender, EventArgs e)
        {
            zgControl.ZoomOutAll(zgControl.GraphPane);
        }

        private void tsbSetStandardZoom_Click(object sender, EventArgs e)
        {
            this.SetStandardZoom();
        }

        private void tsbCopyImageToClipboard_Click(object sender, EventArgs e)
        {
            zgControl.Copy(true);
        }

        /// <summary>
        /// Reloads the graph's settings, then replays the axes through InitGraph, which redraws and
        /// restores the standard zoom.
        /// </summary>
        public void ReDraw()
        {
            if (m_MyGraph != null)
            {
                m_MyGraph.LoadSettings();
            }
            InitGraph();
        }

        /// <summary>
        /// CheckOnClick has already toggled the average button, so InitGraph redraws with its new
        /// state.
        /// </summary>
        private void tsbShowAverages_Click(object sender, EventArgs e)
        {
            InitGraph();
            this.Refresh();
        }

        /// <summary>
        /// One saved zoom for an X/Y pair in m_DisplayStates.
        /// </summary>
        private class ZedGraphDisplayState
        {
            public ZedGraphDisplayState()
            {
            }
            public XAxisValueTypes m_XAxis = XAxisValueTypes.Distance;
            public YAxisValueTypes m_YAxis;
            public ZoomState m_ZoomState;
        }

        /// <summary>
        /// A combination of X, Y and Y2 quantities, stored in the registry as text such as
        /// "Time-CurrentSpeed+Gear" under a value named "Preset" followed by a number. RegKeyName
        /// is that value name; it plays no part in equality.
        /// </summary>
        private class GraphPreset
        {
            public string RegKeyName = "";
            public XAxisValueTypes XAxisPreset = XAxisValueTypes.Distance;
            public YAxisValueTypes YAxisPreset = YAxisValueTypes.AverageConsumption;
            public YAxisValueTypes Y2AxisPreset;

            public GraphPreset()
            {
            }
            public GraphPreset(XAxisValueTypes XPreset, YAxisValueTypes YPreset)
                :this()
            {
                this.XAxisPreset = XPreset;
                this.YAxisPreset = YPreset;
                this.Y2AxisPreset = YAxisValueTypes.None;
            }

            public GraphPreset(XAxisValueTypes XPreset, YAxisValueTypes YPreset, YAxisValueTypes Y2Preset)
                :this(XPreset, YPreset)
            {
                this.Y2AxisPreset = Y2Preset;
            }

            /// <summary>
            /// Splits on '-' and '+' and parses the parts in order as X, Y and Y2. A missing, blank
            /// or unknown part keeps its default (Distance, AverageConsumption, None), so
            /// "Time-Gear" gives Time, Gear, None and "Time-Foo" gives Time, AverageConsumption,
            /// None.
            /// </summary>
            public static GraphPreset FromString(string PresetString)
            { 
                string[] PresetStringSplit = PresetString.Split(new char[]{'-', '+'}, StringSplitOptions.RemoveEmptyEntries);
                XAxisValueTypes XPreset = XAxisValueTypes.Distance;
                YAxisValueTypes YPreset = YAxisValueTypes.AverageConsumption;
                YAxisValueTypes Y2Preset = YAxisValueTypes.None;
                if (PresetStringSplit.Length >= 1)
                {
                    if (PresetStringSplit[0].Trim().Length > 0)
                    {
                        try
                        {
                            XPreset = (XAxisValueTypes)Enum.Parse(typeof(XAxisValueTypes), PresetStringSplit[0]);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (PresetStringSplit.Length > 1)
                    {
                        if (PresetStringSplit[1].Trim().Length > 0)
                        {
                            try
                            {
                                YPreset = (YAxisValueTypes)Enum.Parse(typeof(YAxisValueTypes), PresetStringSplit[1]);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        if (PresetStringSplit.Length > 2)
                        {
                            if (PresetStringSplit[2].Trim().Length > 0)
                            {
                                try
                                {
                                    Y2Preset = (YAxisValueTypes)Enum.Parse(typeof(YAxisValueTypes), PresetStringSplit[2]);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
                return new GraphPreset(XPreset, YPreset, Y2Preset);
            }
            /// <summary>
            /// The raw form is the text FromString reads: "X-Y", with "+Y2" only when Y2 is set, so
            /// Time, CurrentSpeed and Gear give "Time-CurrentSpeed+Gear". Without Raw the localized
            /// display text is returned.
            /// </summary>
            public string ToString(bool Raw)
            {
                if (!Raw)
                {
                    return this.ToString();
                }                
                return this.XAxisPreset.ToString() +
                       "-" +
                       this.YAxisPreset.ToString() + 
                       (this.Y2AxisPreset != YAxisValueTypes.None ? "+" + this.Y2AxisPreset.ToString() : "");
            }
            /// <summary>
            /// Localized text shown in the preset box: the X name, " - ", the Y name, and " + "
            /// with the Y2 name when there is one.
            /// </summary>
            public override string ToString()
            {
                EcoGraph.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

                string Result = "";
                switch (this.XAxisPreset)
                {
                    case XAxisValueTypes.Time:
                        Result = EcoGraph.Time + " - ";
                        break;
                    case XAxisValueTypes.Distance:
                        Result = EcoGraph.Distance + " - ";
                        break;
                }
                switch (this.YAxisPreset)
                {
                    case YAxisValueTypes.Acceleration:
                        Result += EcoGraph.AccDec;
                        break;
                    case YAxisValueTypes.AverageConsumption:
                        Result += EcoGraph.AvgConsume;
                        break;
                    case YAxisValueTypes.AverageEngineRounds:
                        Result += EcoGraph.AvgEngineRounds;
                        break;
                    case YAxisValueTypes.AverageSpeed:
                        Result += EcoGraph.AverageSpeed;
                        break;
                    case YAxisValueTypes.CurrentConsumption:
                        Result += EcoGraph.CurrentConsume;
                        break;
                    case YAxisValueTypes.CurrentEngineRounds:
                        Result += EcoGraph.CurrentEngineRounds;
                        break;
                    case YAxisValueTypes.CurrentSpeed:
                        Result += EcoGraph.CurrentSpeed;
                        break;
                    case YAxisValueTypes.Distance:
                        Result += EcoGraph.Distance;
                        break;
                    case YAxisValueTypes.Gear:
                        Result += EcoGraph.Gear;
                        break;
                    case YAxisValueTypes.Retarder:
                        Result += EcoGraph.Retarder;
                        break;
                }
                switch (this.Y2AxisPreset)
                {
                    case YAxisValueTypes.Acceleration:
                        Result += " + " + EcoGraph.AccDec;
                        break;
                    case YAxisValueTypes.AverageConsumption:
                        Result += " + " + EcoGraph.AvgConsume;
                        break;
                    case YAxisValueTypes.AverageEngineRounds:
                        Result += " + " + EcoGraph.AvgEngineRounds;
                        break;
                    case YAxisValueTypes.AverageSpeed:
                        Result += " + " + EcoGraph.AverageSpeed;
                        break;
                    case YAxisValueTypes.CurrentConsumption:
                        Result += " + " + EcoGraph.CurrentConsume;
                        break;
                    case YAxisValueTypes.CurrentEngineRounds:
                        Result += " + " + EcoGraph.CurrentEngineRounds;
                        break;
                    case YAxisValueTypes.CurrentSpeed:
                        Result += " + " + EcoGraph.CurrentSpeed;
                        break;
                    case YAxisValueTypes.Distance:
                        Result += " + " + EcoGraph.Distance;
                        break;
                    case YAxisValueTypes.Gear:
                        Result += " + " + EcoGraph.Gear;
                        break;
                    case YAxisValueTypes.Retarder:
                        Result += " + " + EcoGraph.Retarder;
                        break;
                    case YAxisValueTypes.None:
                        // Nothing
                        break;
                }
                return Result;
            }
            /// <summary>
            /// Two presets are equal when their hash codes match, so equality follows the raw axis
            /// text and ignores RegKeyName; Items.Contains and IndexOf of the preset box rely on
            /// this.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (!(obj is GraphForm.GraphPreset))            
                {
                    return false;
                }
                if (((GraphForm.GraphPreset) obj).GetHashCode() != this.GetHashCode())
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Hashes the raw text with MD5 and folds the 16 digest bytes into 32 bits by XOR of
            /// four words, each built from four bytes with the highest index in the top byte.
            /// </summary>
            public override int GetHashCode()
            {
                // Convert string into bytes
                string myString = this.ToString(true);
                // ASCII covers the raw text, which consists of enum names, '-' and '+'.
                byte[] myBytes = System.Text.Encoding.ASCII.GetBytes(myString);

                // Calculate an MD5 hash from that
                byte[] myMD5Bytes = new System.Security.Cryptography.MD5CryptoServiceProvider().ComputeHash(myBytes);

                // Build an integer hash code from the md5 hash
                return (
                          (myMD5Bytes[15] << 24) |
                          (myMD5Bytes[14] << 16) |
                          (myMD5Bytes[13] << 8) |
                          (myMD5Bytes[12])
                       ) ^
                       (
                          (myMD5Bytes[11] << 24) |
                          (myMD5Bytes[10] << 16) |
                          (myMD5Bytes[9] << 8) |
                          (myMD5Bytes[8])
                       ) ^
                       (
                          (myMD5Bytes[7] << 24) |
                          (myMD5Bytes[6] << 16) |
                          (myMD5Bytes[5] << 8) |
                          (myMD5Bytes[4])
                       ) ^
                       (
                          (myMD5Bytes[3] << 24) |
                          (myMD5Bytes[2] << 16) |
                          (myMD5Bytes[1] << 8) |
                          (myMD5Bytes[0])
                       );
            }
        }
        /// <summary>
        /// Refills the preset box from the registry values whose names start with "Preset" and
        /// whose text is not blank, and remembers each value's name for deletion.
        /// </summary>
        private void LoadPresets()
        {
            // Read them in from the registry
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();
            this.tsCmbPresets.Items.Clear();

            string[] PresetNames = myMDSecoBase.GetRegistryNames("Graph\\Presets");
            foreach (string PresetKey in PresetNames)
            {
                if (PresetKey.StartsWith("Preset"))
                {
                    // An empty default for a missing value, which the blank check below skips.
                    string Value = (string)myMDSecoBase.GetRegistryValue("Graph\\Presets", PresetKey, "");
                    if (Value.Trim().Length > 0)
                    {
                        // FromString catches parse failures and falls back to its defaults.
                        GraphPreset GraphView = GraphPreset.FromString(Value);
                        if (GraphView != null)
                        {
                            GraphView.RegKeyName = PresetKey;
                            this.tsCmbPresets.Items.Add(GraphView);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the current axes as a new preset unless an equal one is already listed, then
        /// selects it, which fires tsCmbPresets_SelectedIndexChanged and redraws.
        /// </summary>
        private void tsbSavePreset_Click(object sender, EventArgs e)
        {
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();
            GraphPreset myPreset = new GraphPreset(this.m_XAxisValues, this.m_YAxisValues, this.Y2AxisValues);
            string[] PresetNames = myMDSecoBase.GetRegistryNames("Graph\\Presets");
            int MaxKey = 0;

            // The new value name uses the highest number in use plus one: Preset1 and Preset4 give
            // Preset5. Every name starting with "Preset" must end in digits, since Convert.ToInt32
            // throws on anything else.
            foreach (string PresetKey in PresetNames)
            {
                if (PresetKey.StartsWith("Preset"))
                {
                    int IntKey = Convert.ToInt32(PresetKey.Substring("Preset".Length));
                    if (IntKey > MaxKey)
                    {
                        MaxKey = IntKey;
                    }
                }
            }
            // Store under new Key
            MaxKey += 1;
            myPreset.RegKeyName = "Preset" + MaxKey.ToString();
            if (!this.tsCmbPresets.Items.Contains(myPreset))
            {
                // Only a new combination is written; an equal one that is already listed is just
                // selected.
                myMDSecoBase.SetRegistryValue("Graph\\Presets", myPreset.RegKeyName, myPreset.ToString(true), Microsoft.Win32.RegistryValueKind.String);
            }
            int SelectedIndex = 0;
            // Add to list if not already in
            if (!this.tsCmbPresets.Items.Contains(myPreset))
            {
                SelectedIndex = this.tsCmbPresets.Items.Add(myPreset);
            }
            else
            {
                // Already listed: the equal entry is selected instead of a duplicate; if it is
                // already selected, no event fires.
                SelectedIndex = this.tsCmbPresets.Items.IndexOf(myPreset);
            }
            // And make it selected
            this.tsCmbPresets.SelectedIndex = SelectedIndex;
        }

        /// <summary>
        /// Copies the preset into the axis fields and replays them through ReDraw, whose clicks
        /// then check the buttons and menu entries to match.
        /// </summary>
        private void tsCmbPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tsCmbPresets.SelectedItem != null && this.tsCmbPresets.SelectedItem is GraphForm.GraphPreset)
            {
                //Set values for X- and Y-Axis
                GraphPreset myPreset = (GraphPreset)this.tsCmbPresets.SelectedItem;
                this.m_XAxisValues = myPreset.XAxisPreset;
                this.m_YAxisValues = myPreset.YAxisPreset;
                this.m_Y2AxisValues = myPreset.Y2AxisPreset;
                this.ReDraw();
            }
        }

        /// <summary>
        /// Removes the selected preset's registry value and its list entry, then redraws with the
        /// axes unchanged.
        /// </summary>
        private void tsbDeletePreset_Click(object sender, EventArgs e)
        {
            AlbeVioBase myMDSecoBase = AlbeVioBase.GetInstance();
            if (this.tsCmbPresets.SelectedItem != null && this.tsCmbPresets.SelectedItem is GraphForm.GraphPreset)
            {
                GraphPreset myPreset = (GraphPreset)this.tsCmbPresets.SelectedItem;
                // Deleting by the stored value name removes this preset's own registry entry.
                myMDSecoBase.DeleteRegistryKey("Graph\\Presets", myPreset.RegKeyName);
                this.tsCmbPresets.Items.Remove(myPreset);
                this.ReDraw();
            }
        }

        /// <summary>
        /// CheckOnClick has toggled the button first: checked detaches the window from its MDI
        /// parent, unchecked puts it back under the remembered parent.
        /// </summary>
        private void tsbExcludeWindow_Click(object sender, System.EventArgs e)
        {
            if(this.tsbExcludeWindow.Checked)
            {
                this.parentForm = this.MdiParent;
                this.tsbExcludeWindow.Image = EcoGraph.WinIN;
                // Without an MDI parent the form becomes a top-level window, so it is shown in the
                // taskbar.
                this.MdiParent = null;
                this.ShowInTaskbar = true;
            }
            else
            {
                this.MdiParent = this.parentForm;
                this.tsbExcludeWindow.Image = EcoGraph.WinOUT;
                this.ShowInTaskbar = false;
            }
        }

        private void tsbThrottle2_EnabledChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Redraws the line chart with or without the rolling bands.
        /// </summary>
        private void tsbRolling_CheckedChanged(object sender, EventArgs e)
        {
            this.CreateChart(zgControl);
        }

        private void tsbShutdown_CheckedChanged(object sender, EventArgs e)
        {
            this.CreateChart(zgControl);
        }

        /// <summary>
        /// The gas view changes the series and units that GetChartValues picks for V3 trips, so the
        /// chart is rebuilt.
        /// </summary>
        private void tsbFuelView_CheckedChanged(object sender, EventArgs e)
        {
            this.CreateChart(zgControl);
        }

        /// <summary>
        /// Toggles the clamp of average consumption peaks, updates the LED image, stores the option
        /// and redraws the line chart.
        /// </summary>
        private void tsbAverageCut_Click(object sender, EventArgs e)
        {
            m_MyGraph.CutPeeks = !m_MyGraph.CutPeeks;
            SetAverageCutButtonImage();
            // Kept as the graph option, which every redraw reloads, and shown at once.
            AlbeVioBase.GetInstance().SetRegistryValue(@"Graph\Output", "HideConsumePeek", m_MyGraph.CutPeeks.ToString(), Microsoft.Win32.RegistryValueKind.String);
            // Only the line chart shows average consumption, so other views are left as they are.
            if (m_CurrentMode == GraphicMode.Chart)
            {
                CreateChart(zgControl);
            }
        }

        /// <summary>
        /// Green while peaks are cut, red while they are not.
        /// </summary>
        private void SetAverageCutButtonImage()
        {
            if (m_MyGraph.CutPeeks)
            {
                this.tsbAverageCut.Image = EcoGraph.LED_Green;
            }
            else
            {
                this.tsbAverageCut.Image = EcoGraph.LED_Red;
            }
        }


    }
}
