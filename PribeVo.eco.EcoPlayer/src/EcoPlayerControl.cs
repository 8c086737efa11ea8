/*
 * Replays a recorded trip on a dashboard of gauges, bars and labels, and lets the user drive the
 * replay through a player bar. Setting Trip stops the EcoPlayer, makes the trip its only entry and
 * scales the gauges and the consumption bar from that trip's maxima or averages; the unit
 * properties recompute that scaling and pass the setting on to the player. Each frame the player
 * raises is marshalled to the UI thread, written to the instruments and kept in m_Data and
 * m_playerData, and the Refresh at the end of the frame writes the text labels from those kept
 * values. Units, consumption mode and engine gauge ranges come from the AlbeVioBase singleton and
 * its registry store.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using GaugeControl;
using PribeVo.EcoFileLib;
using PribeVo.eco.EcoPlayer.Properties;
using PribeVo.eco.EcoTrip;
using PribeVo.DravoTix;
using PribeVo.TaldaNo;
using GfxElements;
using PlayerControl;

#endregion

namespace PribeVo.eco.EcoPlayer {
    public partial class EcoPlayerControl : UserControl, IEcoUserControl {
        /// <summary>
        /// Brake count of the latest frame; Refresh shows it in lblBrakeCount.
        /// </summary>
        private uint m_BrakeCounter;
        /// <summary>
        /// Latest frame's player data; Refresh subtracts its firstTimestamp from the trip time so
        /// the duration label starts near zero.
        /// </summary>
        private EcoPlayer.PlayerData m_playerData;
        /// <summary>
        /// Data of the latest frame, null until the first frame arrives; while it is null Refresh
        /// leaves every text label as it is.
        /// </summary>
        private IEcoFileData m_Data;
        private bool m_ShowMiles;
        private bool m_ShowGallons;
        /// <summary>
        /// Picks both the unit text in SetConsumeLabel and the kind of average passed to the trip
        /// when the consumption bar range is computed.
        /// </summary>
        private AlbeVioBase.OutputAverageConsumeTypes m_ShowAverageConsume;
        private bool m_ShowCurrentConsume;
        /// <summary>
        /// Re-entrancy guard for the frame handler: the DoEvents and Refresh calls inside it can
        /// pump a further invoked frame, and that frame is dropped while this is true.
        /// </summary>
        private bool m_bInEcoPlayerEvent;

        #region Properties> Trip

        /// <summary>
        /// The control only ever shows the first trip of the player; with no trip loaded the getter
        /// returns null.
        /// </summary>
        public Trip Trip {
            get {
                if (m_EcoPlayer.Trips.Count == 0)
                    return null;
                else
                    return m_EcoPlayer.Trips[0];
            }
            // Loading a trip resets the replay and rescales every instrument from the new trip;
            // assigning null just empties the player.
            set {
                AlbeVioBase conf = AlbeVioBase.GetInstance();


                // Stop is followed by a message loop because the worker's frames are delivered
                // with a blocking Invoke; pumping messages lets a pending frame finish so
                // IsRunning can turn false instead of both threads waiting.
                m_EcoPlayer.Stop();
                while (m_EcoPlayer.IsRunning)
                    Application.DoEvents();
                // Clearing before adding keeps exactly one trip in the player, which the getter
                // and the unit properties rely on through Trips[0].
                m_EcoPlayer.Trips.Clear();
                if (value != null) {
                    m_EcoPlayer.Trips.Add(value);
                    if (value.IsRetarded)
                        cbRetarder.Visible = true;
                    else
                        cbRetarder.Visible = false;                    
                    lblTitle.Text = value.Header.TripBegin.ToShortDateString() + " " + value.Header.TripBegin.ToShortTimeString();
                    playerControl.MinValue = 0;
                    playerControl.Value = playerControl.MinValue;
                    // The slider covers the span between GetTimestampMS(-1) and GetTimestampMS(0);
                    // the frame handler later writes positions in the same units, and a seek
                    // passes the slider value back to the player.
                    playerControl.MaxValue = (int)(value.GetTimestampMS(-1) - value.GetTimestampMS(0));
                    playerControl.TickFrequency = 60000;
                    playerControl.SmallChange = 1000;
                    playerControl.LargeChange = 15000;

                    // The gauge end is 1.45 times the trip's maximum, e.g. a maximum of 100 gives
                    // an end value of 145, leaving headroom above the top reading.
                    gSpeed.EndValue = value.GetMaxSpeed(m_ShowMiles) * 1.45f;

                    gEngine.EndValue = value.GetMaxEngineRounds() * 1.45f;
                    colorBars1.ClearMarks();
                    colorBars1.ClearValues();
                    if (m_ShowMiles)
                        gSpeed.MainInterval = 5;
                    // The bar range truncates after adding one and then scales: a maximum of 7.6
                    // gives (int)8.6 = 8, times 1.25 = 10. Gas uses its own consumption figures,
                    // and its average branch scales by 2.5 instead.
                    if (m_ShowCurrentConsume) {
                        if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetMaxCurrentGasConsumption((!m_ShowGallons)) + 1) * 1.25f;
                        else
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetMaxCurrentConsumption((!m_ShowGallons)) + 1) * 1.25f;
                    }
                    else {
                        if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetAverageConsumeGas(( !m_ShowMiles ), conf.WeightFactor, m_ShowAverageConsume) + 1) * 2.50f;
                        else
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetAverageConsume(( !m_ShowMiles ), (!m_ShowGallons), m_ShowAverageConsume) + 1) * 1.25f;
                    }
                    
                    
                    // The accelerator bar and its label appear only for version 3 files, matching
                    // the frame handler, which writes the accelerator value only for
                    // EcoFileData_V3 frames.
                    if (value.EcoFileBase is EcoFile_V3) {
                        cbAccelerator.Visible = true;
                        lblAccelerator.Visible = true;
                    }
                    else {
                        cbAccelerator.Visible = false;
                        lblAccelerator.Visible = false;
                    }
                }
                // Init runs for null as well, so the player is reinitialised even when it was left
                // without a trip.
                m_EcoPlayer.Init();
            }
        }
        #endregion

        #region Properties> FuelType
        /// <summary>
        /// Only forwarded to the player; the unit label and bar range read the player's fuel type,
        /// so they follow a change only when one of the unit properties is set again.
        /// </summary>
        public CarTypes.FuelTypes FuelType {
            get {
                return m_EcoPlayer.FuelType;
            }
            set {
                m_EcoPlayer.FuelType = value;
            }
        }
        #endregion

        #region Properties> Title
        /// <summary>
        /// Refresh repaints the title at once instead of waiting for the next paint.
        /// </summary>
        public string Title {
            get {
                return lblTitle.Text;
            }
            set {
                this.lblTitle.Text = value;
                this.lblTitle.Refresh();
            }
        }
        #endregion

        #region Properties> ShowRanges
        /// <summary>
        /// Zeigt den Grenzbereich einer Instrumentenskala wenn true
        /// </summary>
        [Description("Sets or gets the output of ranges in display")]
        public bool ShowRanges {
            // Stored as text under the EcoPlayer key with "false" as default; bool.Parse throws
            // FormatException for any text other than a true or false spelling.
            get {
                return bool.Parse((string)AlbeVioBase.GetInstance().GetRegistryValue("EcoPlayer", "ShowRanges", "false"));
            }
            // Writes the setting back and repaints; Refresh also reloads the range definitions
            // once a frame has been shown.
            set {
                AlbeVioBase.GetInstance().SetRegistryValue("EcoPlayer", "ShowRanges", value.ToString(), Microsoft.Win32.RegistryValueKind.String);
                Refresh();
            }
        }
        #endregion

        #region Properties> ShowMiles
        /// <summary>
        /// Zeigt alle Werte in Miles wenn true
        /// </summary>
        [Description("Sets or gets the output of speed and distance")]
        public bool ShowMiles {
            // Changing the distance unit rescales the speed gauge, relabels distance and
            // consumption, and recomputes the consumption bar range.
            get {
                return m_ShowMiles;
            }
            set {
                AlbeVioBase conf = AlbeVioBase.GetInstance();
                // The field is set before SetConsumeLabel because that method reads it to choose
                // the label.
                m_ShowMiles = value;
                SetConsumeLabel();
                m_DistanceText = m_ShowMiles ? Resources.Miles : Resources.Kilometer;
                this.lblDistance.Text = m_DistanceText;
                // Without a loaded trip only the labels and the player flag change; the
                // constructor relies on this, since it sets these properties before any trip
                // exists.
                if (m_EcoPlayer.Trips.Count != 0) {
                    this.gSpeed.EndValue = m_EcoPlayer.Trips[0].GetMaxSpeed(m_ShowMiles) * 1.45f;
                    if (m_ShowMiles)
                        gSpeed.MainInterval = 10;
                    this.gEngine.EndValue = m_EcoPlayer.Trips[0].GetMaxEngineRounds() * 1.45f;
                    if (m_ShowCurrentConsume) {
                        if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetMaxCurrentGasConsumption((!m_ShowGallons)) + 1) * 1.25f;
                        else
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetMaxCurrentConsumption((!m_ShowGallons)) + 1) * 1.25f;
                    }
                    else {
                        if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetAverageConsumeGas(( !m_ShowMiles ), conf.WeightFactor, m_ShowAverageConsume) + 1) * 2.50f;
                        else
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetAverageConsume(( !m_ShowMiles ), (!m_ShowGallons), m_ShowAverageConsume) + 1) * 1.25f;
                    }
                }
                // The player is told last, after the display has been rescaled for the new unit.
                m_EcoPlayer.ShowMiles = value;
            }
        }
        #endregion
        #region Properties> ShowGallons
        /// <summary>
        /// Zeigt alle Werte in Gallonen wenn true
        /// </summary>
        [Description("Sets or gets the output of consumption")]
        public bool ShowGallons {
            get {
                return m_ShowGallons;
            }
            // Same pattern as ShowMiles but for the volume unit; the speed and engine gauges are
            // not touched.
            set {
                AlbeVioBase conf = AlbeVioBase.GetInstance();
                m_ShowGallons = value;
                SetConsumeLabel();
                if (m_EcoPlayer.Trips.Count != 0) {
                    if (m_ShowCurrentConsume) {
                        if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetMaxCurrentGasConsumption((!m_ShowGallons)) + 1) * 1.25f;
                        else
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetMaxCurrentConsumption((!m_ShowGallons)) + 1) * 1.25f;
                    }
                    else {
                        if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetAverageConsumeGas(( !m_ShowMiles ), conf.WeightFactor, m_ShowAverageConsume) + 1) * 2.50f;
                        else
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetAverageConsume(( !m_ShowMiles ), (!m_ShowGallons), m_ShowAverageConsume) + 1) * 1.25f;
                    }
                }
                m_EcoPlayer.ShowGallons = value;
            }
        }
        #endregion

        #region Properties> ShowAverageConsume
        /// <summary>
        /// Zeigt alle werte als Mittelwert
        /// </summary>
        [Description("Sets or gets the output of average consumption")]
        public AlbeVioBase.OutputAverageConsumeTypes ShowAverageConsume {
            get {
                return m_ShowAverageConsume;
            }
            // Recomputes the bar range from the trip's average consumption in the chosen average
            // form, whatever ShowCurrentConsume is set to.
            set {
                AlbeVioBase conf = AlbeVioBase.GetInstance();
                m_ShowAverageConsume = value;
                SetConsumeLabel();
                if (m_EcoPlayer.Trips.Count != 0) {
                    if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                        cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetAverageConsumeGas(( !m_ShowMiles ), conf.WeightFactor, m_ShowAverageConsume) + 1) * 2.5f;
                    else
                        cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetAverageConsume(( !m_ShowMiles ), (!m_ShowGallons), m_ShowAverageConsume) + 1) * 1.25f;
                }
                m_EcoPlayer.ShowAverageConsume = value;
            }
        }
        #endregion


        #region Properties> ShowCurrentConsume
        [Description("Sets or gets the output of average consumption")]
        public bool ShowCurrentConsume {
            get {
                return m_ShowCurrentConsume;
            }
            // Switches the consumption bar between current and average values; the frame handler
            // reads the field to choose which value it writes to the bar.
            set {
                AlbeVioBase conf = AlbeVioBase.GetInstance();
                m_ShowCurrentConsume = value;
                SetConsumeLabel();
                if (m_EcoPlayer.Trips.Count != 0) {
                    if (m_ShowCurrentConsume) {
                        if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                            cbConsume.MaxValue = ( int )(m_EcoPlayer.Trips[0].GetMaxCurrentGasConsumption((!m_ShowGallons)) + 1) * 2.5f;
                        else
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetMaxCurrentConsumption((!m_ShowGallons)) + 1) * 1.25f;
                    }
                    else {
                        if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                            cbConsume.MaxValue = ( int )(m_EcoPlayer.Trips[0].GetAverageConsumeGas(( !m_ShowMiles ), conf.WeightFactor, m_ShowAverageConsume) + 1) * 2.5f;
                        else
                            cbConsume.MaxValue = (int)(m_EcoPlayer.Trips[0].GetAverageConsume(( !m_ShowMiles ), (!m_ShowGallons), m_ShowAverageConsume) + 1) * 1.25f;
                    }
                }
                m_EcoPlayer.ShowCurrentConsume = value;
            }
        }
        #endregion

        #region Properties> MaxSpeed

        /// <summary>
        /// Sets or gets the maximum value for the speed gauge to display
        /// </summary>        
        [Description("Sets or gets the maximum value for the speed gauge")]
        public float MaxSpeed {
            // Direct access to the speed gauge end; loading a trip or changing ShowMiles
            // overwrites what is set here.
            get { return this.gSpeed.EndValue; }
            set { this.gSpeed.EndValue = value; }
        }
        #endregion

        #region Properties> MaxEngineRounds

        /// <summary>
        /// Sets or gets the maximum value for the engine rounds gauge to display
        /// </summary>        
        [Description("Sets or gets the maximum value for the engine rounds gauge")]
        public float MaxEngineRounds {
            get { return this.gEngine.EndValue; }
            set { this.gEngine.EndValue = value; }
        }
        #endregion

        /// <summary>
        /// Raised from the drop handler before the dropped trip is loaded, so subscribers see the
        /// drop while the previous trip is still in place.
        /// </summary>
        public event DragEventHandler DragDropOperation;

        /// <summary>
        /// Owned by this control until BaseObject hands in another player.
        /// </summary>
        private EcoPlayer m_EcoPlayer = new EcoPlayer();
        /// <summary>
        /// Initial texts only; the constructor replaces the consumption text through
        /// SetConsumeLabel and the distance text through ShowMiles.
        /// </summary>
        private string m_ConsumeText = "l/100km";
        private string m_DistanceText = "km";

        #region Constructor / Dispose
        public EcoPlayerControl() {
            AlbeVioBase conf = AlbeVioBase.GetInstance();

            // Must come first: every following step reads or writes designer-created controls.
            InitializeComponent();

            // The checkbox is only offered when range definitions exist in the registry; otherwise
            // the engine gauge keeps the designer's null ranges.
            if (conf.GetRegistryNames("EcoPlayer\\Ranges").Length != 0)
                this.setRanges();
            else
                this.chkShowRanges.Visible = false;

            // Handlers are attached here once; the Play and Stop buttons detach and reattach them,
            // and BaseObject moves them to another player.
            m_EcoPlayer.EcoPlayerEvent += new EcoPlayer.EcoPlayerEventHandler(m_EcoPlayer_EcoPlayerEvent);
            m_EcoPlayer.EndEvent += new RunWorkerCompletedEventHandler(m_EcoPlayer_EndEvent);

            playerControl.DragOver += new DragEventHandler(playerControl_DragOver);
            playerControl.DragDrop += new DragEventHandler(playerControl_DragDrop);

            // No trip is loaded yet, so these setters only set labels and pass the flags on to the
            // player.
            ShowMiles = conf.OutputMiles;
            ShowGallons = conf.OutputGallons;
            ShowAverageConsume = conf.OutputAverageConsume;
            string tmp = ((string)conf.GetRegistryValue("EcoPlayer", "ConsumeOutput", "Average"));
            // Any stored value other than exactly "Average" selects current consumption.
            ShowCurrentConsume = (tmp == "Average" ? false : true);
            SetConsumeLabel();
            lblDistance.Text = "0000,000 " + m_DistanceText;

            // Setting Checked raises CheckedChanged only when the value changes, which writes the
            // setting back; the next line sets DrawRanges for the case where no event fires.
            chkShowRanges.Checked = this.ShowRanges;
            gEngine.DrawRanges = chkShowRanges.Checked;
        }
        #endregion
        #region Methods> SetConsumeLabel
        /// <summary>
        /// Chooses the consumption unit text from current versus average mode, the average form,
        /// the fuel type, and the gallon and mile flags; gas uses weight units and ignores the
        /// gallon flag. Example: average mode, Standard form, liquid fuel, liters and kilometers
        /// give Resources.LiterPerKilometer.
        /// </summary>
        private void SetConsumeLabel() {
            if (!m_ShowCurrentConsume) {
                if (m_ShowAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume) {
                    if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas) {
                        if (m_ShowMiles)
                            this.m_ConsumeText = Resources.MilesPerWeight;
                        else
                            this.m_ConsumeText = Resources.KilometerPerWeight;
                    }
                    else if (m_ShowGallons) {
                        if (m_ShowMiles)
                            this.m_ConsumeText = Resources.MilesPerGallon;
                        else
                            this.m_ConsumeText = Resources.KilometerPerGallon;
                    }
                    else {
                        if (m_ShowMiles)
                            this.m_ConsumeText = Resources.MilesPerLiter;
                        else
                            this.m_ConsumeText = Resources.KilometerPerLiter;
                    }
                }
                else if (m_ShowAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.Standard) {
                    if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas) {
                        if (m_ShowMiles)
                            this.m_ConsumeText = Resources.WeightPerMiles;
                        else
                            this.m_ConsumeText = Resources.WeightPerKilometer;
                    }
                    else if (m_ShowGallons) {
                        if (m_ShowMiles)
                            this.m_ConsumeText = Resources.GallonsPerMile;
                        else
                            this.m_ConsumeText = Resources.GallonsPerKilometer;
                    }
                    else {
                        if (m_ShowMiles)
                            this.m_ConsumeText = Resources.LiterPerMile;
                        else
                            this.m_ConsumeText = Resources.LiterPerKilometer;
                    }
                }
                else {
                    // Any average form other than DistancePerVolume and Standard falls here and
                    // gets a per-hour unit.
                    if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                        this.m_ConsumeText = Resources.WeightPerHour;
                    else if (m_ShowGallons)
                        this.m_ConsumeText = Resources.GallonsPerHour;
                    else
                        this.m_ConsumeText = Resources.LiterPerHour;
                }

            }
            else {
                // In current mode the unit is only a volume or weight, without a distance or time
                // part.
                if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas)
                    this.m_ConsumeText = Resources.Weight;
                else if (m_ShowGallons)
                    this.m_ConsumeText = Resources.Gallons;
                else
                    this.m_ConsumeText = Resources.Liter;
            }
            this.lblConsumption.Text = m_ConsumeText;
        }
        #endregion

        #region Events> playerControl_DragDrop
        /// <summary>
        /// Searches the offered formats for the full name of IEcoObject and reads the data under
        /// that type; a drop is accepted only when the object is a Trip and the source allows
        /// copying.
        /// </summary>
        private void playerControl_DragDrop(object sender, DragEventArgs e) {
            string[] form = e.Data.GetFormats();
            Object obj = null;
            foreach (string f in form) {
                if (f == typeof(PribeVo.TaldaNo.IEcoObject).FullName) {
                    obj = e.Data.GetData(typeof(IEcoObject));
                    if (( obj != null ) && ( obj is Trip ))
                        break;
                }
            }
            if (( obj != null ) && ( obj is Trip ) && ( ( e.AllowedEffect & DragDropEffects.Copy ) == DragDropEffects.Copy )) {
                if (this.DragDropOperation != null)
                    DragDropOperation(this, e);
                // Assigning Trip stops any running replay and rescales the instruments for the
                // dropped trip.
                this.Trip = (Trip)obj;
            }
        }
        #endregion
        #region Events> playerControl_DragOver
        /// <summary>
        /// Applies the same test as the drop handler so the copy cursor shows only for drops that
        /// will be accepted; otherwise Effect is left as it was.
        /// </summary>
        private void playerControl_DragOver(object sender, DragEventArgs e) {
            string[] form = e.Data.GetFormats();
            Object obj = null;
            foreach (string f in form) {
                if (f == typeof(PribeVo.TaldaNo.IEcoObject).FullName) {
                    obj = e.Data.GetData(typeof(IEcoObject));
                    if (( obj != null ) && ( obj is Trip ))
                        break;
                }
            }
            if (( obj != null ) && ( obj is Trip ) && ( ( e.AllowedEffect & DragDropEffects.Copy ) == DragDropEffects.Copy ))
                e.Effect = DragDropEffects.Copy;
        }
        #endregion
        #region Events> playerControl_PlayerButtonClicked
        private void playerControl_PlayerButtonClicked(object sender, Player.PlayerControlEventArgs pce) {
            switch (pce.PlayerControlButton) {
                case Player.PlayerControlButtons.Play: {
                        // A running player is normalised and started again; a stopped one first
                        // gets its handlers back, because Stop detaches them.
                        if (m_EcoPlayer.IsRunning)
                            m_EcoPlayer.Normalize();
                        else {
                            // Removing before adding keeps each handler attached once; removing a
                            // delegate that is not attached has no effect.
                            m_EcoPlayer.EcoPlayerEvent -= new EcoPlayer.EcoPlayerEventHandler(m_EcoPlayer_EcoPlayerEvent);
                            m_EcoPlayer.EndEvent -= new RunWorkerCompletedEventHandler(m_EcoPlayer_EndEvent);
                            m_EcoPlayer.EcoPlayerEvent += new EcoPlayer.EcoPlayerEventHandler(m_EcoPlayer_EcoPlayerEvent);
                            m_EcoPlayer.EndEvent += new RunWorkerCompletedEventHandler(m_EcoPlayer_EndEvent);
                        }
                        m_EcoPlayer.Start();
                        break;
                    }
                case Player.PlayerControlButtons.Stop: {
                        // After Stop the handlers are detached, so no frame from Reset or
                        // GotoBegin reaches the display until Play reattaches them.
                        m_EcoPlayer.Stop();
                        m_EcoPlayer.EcoPlayerEvent -= new EcoPlayer.EcoPlayerEventHandler(m_EcoPlayer_EcoPlayerEvent);
                        m_EcoPlayer.EndEvent -= new RunWorkerCompletedEventHandler(m_EcoPlayer_EndEvent);
                        m_EcoPlayer.Reset();
                        m_EcoPlayer.GotoBegin();
                        break;
                    }
                // Pause stops without detaching or resetting, so Play resumes from the current
                // position with the handlers still in place.
                case Player.PlayerControlButtons.Pause: {
                        m_EcoPlayer.Stop();
                        break;
                    }
                case Player.PlayerControlButtons.FastReverse: {
                        m_EcoPlayer.Decelerate();
                        // The label shows the new speed factor with three decimals, e.g. 0.5
                        // becomes "0.500x".
                        playerControl.SpeedFactorText = m_EcoPlayer.Speed.ToString("F3") + "x";
                        break;
                    }
                case Player.PlayerControlButtons.FastForward: {
                        m_EcoPlayer.Accelerate();
                        playerControl.SpeedFactorText = m_EcoPlayer.Speed.ToString("F3") + "x";
                        break;
                    }
                case Player.PlayerControlButtons.NormalForward: {
                        m_EcoPlayer.FastForward();
                        break;
                    }
                case Player.PlayerControlButtons.NormalReverse: {
                        m_EcoPlayer.FastReverse();
                        break;
                    }
                case Player.PlayerControlButtons.BufferBegin: {
                        m_EcoPlayer.GotoBegin();
                        break;
                    }
                case Player.PlayerControlButtons.BufferEnd: {
                        m_EcoPlayer.GotoEnd();
                        break;
                    }
                // Seeks to the slider position, which is in the units set up when the trip was
                // loaded.
                case Player.PlayerControlButtons.Value: {
                        m_EcoPlayer.Set(this.playerControl.Value);
                        break;
                    }
                // Timer buttons and any unknown button do nothing.
                case Player.PlayerControlButtons.TimerStart:
                case Player.PlayerControlButtons.TimerEnd:
                default: break;
            }
        }
        #endregion

        /// <summary>
        /// Stops the replay; unlike the Stop button it keeps the handlers and position.
        /// </summary>
        public void StopPlayer() {
            m_EcoPlayer.Stop();
        }

        /// <summary>
        /// Exposes the player's Cancel, which the finalizer also calls.
        /// </summary>
        public void CancelPlayer() {
            m_EcoPlayer.Cancel();
        }

        #region EcoPlayer_EcoPlayerEvent
        private void m_EcoPlayer_EndEvent(object sender, RunWorkerCompletedEventArgs e) {
            // A reverse run falls back to 1x when it ends; the speed label follows.
            playerControl.SpeedFactorText = m_EcoPlayer.Speed.ToString("F3") + "x";
        }

        void m_EcoPlayer_EcoPlayerEvent(object sender, EcoPlayerEventArgs e) {
            // Frames of the replay come from the worker thread; the controls are written on the
            // UI thread, and the worker waits for it.
            if (InvokeRequired) {
                // Invoke blocks the worker until this call has run on the UI thread.
                Invoke(new EcoPlayer.EcoPlayerEventHandler(m_EcoPlayer_EcoPlayerEvent), sender, e);
                return;
            }
            // A frame that arrives while the previous one is still being drawn only pumps messages
            // and is dropped.
            if (m_bInEcoPlayerEvent) {
                Application.DoEvents();
                return;
            }
            m_bInEcoPlayerEvent = true;

            m_playerData = e.Data;
            IEcoFileData data = m_playerData.data;

            // The timestamp is scaled by 1.024, truncated and made relative to the first
            // timestamp: a timestamp of 10000 gives 10240, and with a firstTimestamp of 240 the
            // offset is 10000.
            float offset = (int)((float)data.Timestamp * 1.024f) - e.Data.firstTimestamp;
            playerControl.Value = (int)offset;
            // Index 0 requires the gauges' value collections, loaded from resources, to hold at
            // least one element.
            gEngine.Values[0] = data.CurrentEngineRounds;
            gSpeed.Values[0] = data.CurrentSpeed;
            cbAcceleration.Value = data.AccDecceleration;

            // Gas figures are only read from version 3 frames; gas trips in older formats show the
            // liquid consumption fields.
            if ((m_EcoPlayer.FuelType & CarTypes.FuelTypes.Gas) == CarTypes.FuelTypes.Gas && data is EcoFileData_V3) {
                if (m_ShowCurrentConsume)
                    cbConsume.Value = ((EcoFileData_V3)data).CurrentGasConsumption;
                else
                    cbConsume.Value = ((EcoFileData_V3)data).AverageGasConsumption;
            }
            else {
                if (m_ShowCurrentConsume)
                    cbConsume.Value = data.CurrentConsumption;
                else
                    cbConsume.Value = data.AverageConsumption;
            }
            // The retarder state is a percentage mapped to 0..1, e.g. 40 gives 0.4; any value
            // above 100 shows as 0.
            this.cbRetarder.Value = (data.RetarderState <= 100 ? data.RetarderState / 100f : 0f);
            // Each gear bar shows that gear's time as a share of the elapsed offset, capped at 1:
            // 3000 over 12000 gives 0.25. A positive time over a zero offset is infinite and is
            // capped to 1.
            for (int i = 0; i < e.Data.GearTimes.Length; i++) {
                float t = ((float)e.Data.GearTimes[i]) / offset;
                if (t > 1) t = 1;
                // The current gear's bar is marked; the mark is cleared after the frame has been
                // painted.
                if (i == e.Data.data.Gear)
                    colorBars1.MarkIndex(i);
                colorBars1.SetValue(i, t);
                // Bar 0 is labelled "N", matching the gear label, which shows gear 0 as N.
                colorBars1.Labels[0] = "N";
            }

            // Same 0..100 to 0..1 mapping as the retarder, with values above 100 shown as 0.
            if (data is EcoFileData_V3)
                cbAccelerator.Value = ((EcoFileData_V3)data).Accelerator <= 100 ? ((EcoFileData_V3)data).Accelerator / 100f : 0f;

            // Lets pending paint and button messages run mid-frame; a frame delivered during this
            // call is caught by the guard.
            Application.DoEvents();
            if (data.Brake) {
                ledBrake.LEDColor = Color.Red;
            }
            else {
                ledBrake.LEDColor = Color.Maroon;
            }
            // Kept for Refresh, which builds the text labels from these fields.
            m_BrakeCounter = e.Data.BrakeCount;
            m_Data = data;

            playerControl.SpeedFactorText = m_EcoPlayer.Speed.ToString("F3") + "x";
            // Refresh runs before the marks are cleared so the current gear mark is painted with
            // this frame.
            Refresh();

            // Clearing after painting means the next frame marks only its own gear.
            colorBars1.ClearMarks();
            m_bInEcoPlayerEvent = false;
        }
        #endregion
        #region Destructor
        /// <summary>
        /// Cancels the player when the control is collected, so a replay does not keep running for
        /// a control that is gone.
        /// </summary>
        ~EcoPlayerControl() {
            m_EcoPlayer.Cancel();
        }
        #endregion

        #region RefreshValues
        /// <summary>
        /// Writes the text labels from the latest frame, then repaints; calls from other threads
        /// are sent to the UI thread.
        /// </summary>
        public override void Refresh() {
            AlbeVioBase conf = AlbeVioBase.GetInstance();

            if (InvokeRequired) {
                Invoke(new MethodInvoker(this.Refresh), null);
                return;
            }
            // Before the first frame only the base repaint runs.
            if (m_Data != null) {
                // The registry is read on each refresh, so ranges added or removed elsewhere
                // appear without reloading the trip.
                if (conf.GetRegistryNames("EcoPlayer\\Ranges").Length != 0)
                    this.chkShowRanges.Visible = true;
                else
                    this.chkShowRanges.Visible = false;
                this.setRanges();

                this.lblDistance.Text = m_Data.Distance.ToString("F3") + " " + m_DistanceText;
                // Subtracts the first timestamp in milliseconds from the trip time: a trip time of
                // 00:05:00 with a firstTimestamp of 2000 shows 00:04:58.
                this.lblDuration.Text = Formatting.FormatTimeSpan(m_Data.TripTime.Subtract(new TimeSpan(0, 0, 0, 0, m_playerData.firstTimestamp)), "HH:mm:ss");
                // Rounded to no decimals and right-aligned to four characters: 850.6 shows as "
                // 851".
                this.lblEngineRounds.Text = String.Format(@"{0,4:0}", m_Data.CurrentEngineRounds);
                this.lblGearShifts.Text = m_Data.GearChangings.ToString();
                this.lblBrakeTime.Text = Formatting.FormatTimeSpan(m_Data.BrakeTime, "HH:mm:ss");
                this.lblBrakeCount.Text = m_BrakeCounter.ToString();
                this.lblCurrentGearValue.Text = m_Data.Gear == 0 ? "N" : m_Data.Gear.ToString();
            }
            base.Refresh();
        }
        #endregion

        #region Methoden> chkShowRanges_CheckedChanged
        /// <summary>
        /// Blendet den Grenzbereich an und aus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkShowRanges_CheckedChanged(object sender, EventArgs e) {
            // The gauge flag is set first because ShowRanges is assigned from it; that setter
            // stores the value and repaints.
            this.gEngine.DrawRanges = chkShowRanges.Checked;
            this.ShowRanges = this.gEngine.DrawRanges;
            this.Refresh();
        }
        #endregion

        #region Methoden> setRanges
        /// <summary>
        /// Builds the engine gauge ranges from registry values under EcoPlayer\Ranges whose names
        /// start with "Range"; blank values and ones GaugeRange.FromString returns null for are
        /// skipped, and the ranges keep the order GetRegistryNames returns.
        /// </summary>
        private void setRanges() {
            AlbeVioBase conf = AlbeVioBase.GetInstance();

            Collection<GaugeRange> rangeCol = new Collection<GaugeRange>();
            foreach (string name in conf.GetRegistryNames(@"EcoPlayer\Ranges")) {
                if (name.StartsWith("Range")) {
                    string regStrRange = (string)conf.GetRegistryValue(@"EcoPlayer\Ranges", name, "");
                    if (regStrRange.Trim().Length > 0) {
                        GaugeRange gRange = GaugeRange.FromString(regStrRange);
                        if (gRange != null)
                            rangeCol.Add(gRange);
                    }
                }
            }
            // With no usable entries the ranges are set to null, so ranges removed from the
            // registry disappear from the gauge.
            if (rangeCol.Count > 0) {
                GaugeRange[] ranges = new GaugeRange[rangeCol.Count];
                rangeCol.CopyTo(ranges, 0);
                this.gEngine.Ranges = ranges;
            }
            else
                this.gEngine.Ranges = null;
        }
        #endregion

        #region IEcoUserControl Member

        /// <summary>
        /// Exposes the player as the control's data object.
        /// </summary>
        public IEcoObject BaseObject {
            get {
                return (IEcoObject)m_EcoPlayer;
            }
            set {
                // The frame handlers attached in the constructor move to the new player.
                m_EcoPlayer.EcoPlayerEvent -= new EcoPlayer.EcoPlayerEventHandler(m_EcoPlayer_EcoPlayerEvent);
                m_EcoPlayer.EndEvent -= new RunWorkerCompletedEventHandler(m_EcoPlayer_EndEvent);
                // The cast throws InvalidCastException for any IEcoObject that is not an
                // EcoPlayer; the old player's handlers are already detached at that point.
                this.m_EcoPlayer = (EcoPlayer)value;
                m_EcoPlayer.EcoPlayerEvent += new EcoPlayer.EcoPlayerEventHandler(m_EcoPlayer_EcoPlayerEvent);
                m_EcoPlayer.EndEvent += new RunWorkerCompletedEventHandler(m_EcoPlayer_EndEvent);
            }
        }
        /// <summary>
        /// Raised only by Accept.
        /// </summary>
        public event EventHandler InputChanged;

        /// <summary>
        /// The interface's Validate maps to the container's own validation, which validates the
        /// focused child control and returns its result.
        /// </summary>
        bool IEcoUserControl.Validate() {
            return this.Validate();
        }

        /// <summary>
        /// Notifies InputChanged subscribers; the control changes no state of its own here.
        /// </summary>
        public void Accept() {
            if (InputChanged != null)
                InputChanged(this, new EventArgs());
        }

        /// <summary>
        /// Switches the UI culture of the calling thread to the configured language, then reapplies
        /// this control's localized resources to its child controls; an unknown culture name makes
        /// the CultureInfo constructor throw.
        /// </summary>
        public void SetLanguage() {
            CultureInfo newCulture = new System.Globalization.CultureInfo(AlbeVioBase.GetInstance().Language);
            Thread.CurrentThread.CurrentUICulture = newCulture;
            ComponentResourceManager cr = new ComponentResourceManager(typeof(EcoPlayerControl));
            WindowManager.SetNewLanguage(Controls, cr, newCulture);
        }
        #endregion

    }
}
