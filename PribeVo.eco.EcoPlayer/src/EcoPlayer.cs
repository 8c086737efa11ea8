/*
 * Plays recorded trips back in time: a BackgroundWorker loop adds stopwatch time, scaled by the
 * play speed, to one shared position, steps each trip's sample pair forward or back, and linearly
 * interpolates a display copy of the sample values, raising EcoPlayerEvent per trip and frame. The
 * position counts from each trip's own first timestamp, so all trips start together. Init builds
 * the per-trip state that Start, Set and the worker share; Start and Set call it when it is
 * absent. Set, GotoBegin, GotoEnd and Reset jump to a position, and a jump asked for while a
 * stopped worker is still ending is held in m_PendingSet and made from RunWorkerCompleted.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;
using static PribeVo.eco.AlbeVioBase;
using PribeVo.EcoFileLib;
using PribeVo.eco.EcoTrip;
using PribeVo.TaldaNo;
using static PribeVo.TaldaNo.CarTypes;

namespace PribeVo.eco.EcoPlayer {
	public class EcoPlayer : EcoObject {

		public delegate void EcoPlayerEventHandler(object sender, EcoPlayerEventArgs e);

		/// <summary>
		/// Per-trip playback state: currentIndex and nextIndex are the samples around the position,
		/// with their trip-local timestamps, while data is the copy whose fields RefreshData
		/// overwrites with interpolated values.
		/// </summary>
		public class PlayerData {
			public int currentIndex, nextIndex;
			public int firstTimestamp;
			public int currentTimestamp;
			public int nextTimestamp;
			public int Duration;
			public int lastElapsedMilliseconds;
			public int Timestamp;
			public IEcoFileData data;
			public uint[] GearTimes = null;
			public uint BrakeCount = 0;
		}
		Collection<Trip> m_Trips = new Collection<Trip>();
		Collection<IEcoPlayable> m_PlayableObjects = new Collection<IEcoPlayable>();
		/// <summary>
		/// One entry per trip in m_Trips, in the same order; the worker receives this array as its
		/// argument and writes to it every frame.
		/// </summary>
		PlayerData[] m_playerData;
		bool m_IsRunning = false;
		/// <summary>
		/// Static, so every EcoPlayer shares one stopwatch and each new instance's constructor
		/// replaces it.
		/// </summary>
		static Stopwatch m_MyStopwatch;
		/// <summary>
		/// Playback position in ms from the trips' common start; the worker advances it and Set
		/// overwrites it.
		/// </summary>
		int m_Timestamp = 0;
		/// <summary>
		/// Stopwatch reading at the previous frame; the difference to the next reading is the wall
		/// time of one frame.
		/// </summary>
		int m_lastWatch = 0;
		int m_lastElapsed = 0;
		/// <summary>
		/// A position asked for while a stopped worker was still ending, or -1.
		/// </summary>
		int m_PendingSet = -1;

		PribeVo.TaldaNo.CarTypes.FuelTypes m_FuelType;
		/// <summary>
		/// Keeps the worker loop going; Stop and Cancel clear it, and the worker clears it once
		/// every trip has reached an end.
		/// </summary>
		bool bLoop = false;
		BackgroundWorker backworker = null;
		/// <summary>
		/// Thousandths of real time; the sign gives the direction.
		/// </summary>
		int m_Speed = 1000; // 1000 is 1 Second
		bool m_ShowMiles = false;
		bool m_ShowGallons = false;
		OutputAverageConsumeTypes m_ShowAverageConsume = OutputAverageConsumeTypes.Standard;
		bool m_ShowCurrentConsume = false;

		/// <summary>
		/// The live array, which the worker keeps writing while playing.
		/// </summary>
		public PlayerData[] PlayerInternalData {
			get { return m_playerData; }
		}

		public event EcoPlayerEventHandler EcoPlayerEvent;
		public event RunWorkerCompletedEventHandler EndEvent = null;

		/// <summary>
		/// Wires the worker to Run, RunWorkerCompleted and ProgressChanged, and replaces the shared
		/// stopwatch.
		/// </summary>
		public EcoPlayer() {
			backworker = new BackgroundWorker();
			backworker.WorkerReportsProgress = true;
			backworker.WorkerSupportsCancellation = true;
			backworker.DoWork += new DoWorkEventHandler(Run);
			backworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
			backworker.ProgressChanged += new ProgressChangedEventHandler(ProgressChanged);
			m_MyStopwatch = new Stopwatch();
		}

		/// <summary>
		/// Duration spans from the earliest trip start to the latest trip end. Stop comes before
		/// Set so that, while the worker is still ending, Set holds the move instead of racing the
		/// worker.
		/// </summary>
		public void GotoEnd() {
			m_Timestamp = Duration;
			Stop();
			Set(Duration);
		}

		public void GotoBegin() {
			m_Timestamp = 0;
			Stop();
			Set(0);
		}

		[Description("Doubles the play speed")]
		public void Accelerate() {
			// From 1000 the steps are 2000, 4000 and so on up to 32000, that is 32x.
			if (m_Speed < 32000) {
				m_Speed *= 2;
			}
		}

		[Description("Halfs the play speed")]
		public void Decelerate() {
			// From 1000 the steps are 500, 250 and 125, that is 1/8x; a negative speed is never
			// above 125, so it is left unchanged.
			if (m_Speed > 125) {
				m_Speed /= 2;
			}
		}

		[Description("Sets the play speed to 4x")]
		public void FastForward() {
			m_Speed = 4000;
		}

		[Description("Sets the play speed to -4x")]
		public void FastReverse() {
			m_Speed = -4000;
		}

		public void Normalize() {
			m_Speed = 1000;
		}

		/// <summary>
		/// Puts every trip at its first sample with nextIndex 1; the timestamp read with index -1
		/// serves as the trip's end, so Duration is end minus start. V3 files are cast so that the
		/// V3 Clone is used.
		/// </summary>
		public void Init() {
			m_playerData = new PlayerData[m_Trips.Count];

			for (int i = 0; i < m_Trips.Count; ++i) {
				m_playerData[i] = new PlayerData();
				m_playerData[i].currentIndex = 0;
				m_playerData[i].currentTimestamp = (int)m_Trips[i].GetTimestampMS(0);
				m_playerData[i].nextIndex = 1;
				m_playerData[i].nextTimestamp = (int)m_Trips[i].GetTimestampMS(1);
				m_playerData[i].firstTimestamp = (int)m_Trips[i].GetTimestampMS(0);
				m_playerData[i].Duration = (int)(m_Trips[i].GetTimestampMS(-1) - m_Trips[i].GetTimestampMS(0));
				if (m_Trips[i].EcoFileBase is EcoFile_V3) {
					m_playerData[i].data = ((EcoFileData_V3)m_Trips[i].Data[0]).Clone();
				}
				else {
					m_playerData[i].data = m_Trips[i].Data[0].Clone();
				}
				m_playerData[i].GearTimes = new uint[16];
				m_playerData[i].Timestamp = 0;
				// Fills data with the values at the trip's start and raises the event once per
				// trip.
				RefreshData(m_playerData[i], i, m_playerData[i].firstTimestamp);
			}
			m_MyStopwatch.Reset();
		}

		/// <summary>
		/// Rebuilds all trip state at position 0; m_lastWatch is zeroed so the next frame is
		/// measured from the reset stopwatch.
		/// </summary>
		public void Reset() {
			bLoop = false;
			m_MyStopwatch.Reset();
			Init();
			m_Timestamp = 0;
			Set(m_Timestamp);
			m_lastWatch = 0;
		}

		/// <summary>
		/// For example 2000 becomes -2000, playing backward at 2x.
		/// </summary>
		public void ToggleDirection() {
			m_Speed *= -1;
		}

		/// <summary>
		/// Resumes the stopwatch; a new worker pass is started only when none is running, and it
		/// receives the current m_playerData array.
		/// </summary>
		public void Start() {
			if (m_playerData == null) {
				Init();
			}
			bLoop = true;
			m_MyStopwatch.Start();
			if (!backworker.IsBusy) {
				backworker.RunWorkerAsync(m_playerData);
			}
		}

		public void Cancel() {
			if (backworker.WorkerSupportsCancellation) {
				backworker.CancelAsync();
			}
			bLoop = false;
			// Unlike Stop, Cancel also returns every trip to its start. Init does so on a new array
			// that the worker does not use, so no move is kept for after the worker has ended, when
			// the player's window may be gone.
			Reset();
			// Reset's Set(0) may have been held while the worker ends; clearing it here means
			// RunWorkerCompleted makes no move.
			m_PendingSet = -1;
			m_IsRunning = false;
		}

		/// <summary>
		/// Pauses without touching position or trip state, so Start resumes from here;
		/// RunWorkerCompleted stops the stopwatch once the worker has ended.
		/// </summary>
		public void Stop() {
			bLoop = false;
			if (backworker.WorkerSupportsCancellation) {
				backworker.CancelAsync();
			}
			m_IsRunning = false;
		}

		public void Set(int Timestamp) {
			// After Stop or Cancel, the worker may still be in a pass that writes the position and
			// the per-trip data. The move is then kept and made by RunWorkerCompleted, once the
			// worker has ended.
			if (backworker.IsBusy && backworker.CancellationPending) {
				m_PendingSet = Timestamp;
				return;
			}
			if (m_playerData == null) {
				Init();
			}

			int firsttimestamp = 0;
			if (m_Trips.Count > 0) {
				firsttimestamp = (int)m_Trips[0].GetTimestampMS(0);
			}

			for (int i = 0; i < m_Trips.Count; ++i) {
				// Trip-local time: for a trip whose first sample is at 5000 ms, Set(2000) looks up
				// the sample at 7000.
				int LocalTimestamp = Timestamp + m_playerData[i].firstTimestamp;
				IEcoFileData eco = m_Trips[i].GetDataAtTimeStamp(LocalTimestamp);
				// At or past the last sample, both indices are pinned to it, so the interpolation
				// interval is zero and Interpolate returns the last sample's values.
				if (eco.Index + 1 >= m_Trips[i].Data.Count) {
					eco.Index = (ushort)(m_Trips[i].Data.Count - 1);
				}
				m_playerData[i].currentIndex = eco.Index;
				m_playerData[i].currentTimestamp = (int)m_Trips[i].GetTimestampMS(eco.Index);
				m_playerData[i].nextIndex = eco.Index + 1;
				if (eco.Index + 1 >= m_Trips[i].Data.Count) {
					m_playerData[i].nextIndex = m_Trips[i].Data.Count - 1;
					m_playerData[i].nextTimestamp = (int)m_Trips[i].GetTimestampMS(-1);
				}
				else {
					m_playerData[i].nextTimestamp = (int)m_Trips[i].GetTimestampMS(eco.Index + 1);
				}
				m_playerData[i].Timestamp = Timestamp;
				// The data is restarted from a clone of the current sample, so RefreshData fills
				// every interpolated field from scratch and gear and brake are those of the sample.
				if (m_Trips[i].EcoFileBase is EcoFile_V3) {
					m_playerData[i].data = ((EcoFileData_V3)m_Trips[i].Data[m_playerData[i].currentIndex]).Clone();
				}
				else {
					m_playerData[i].data = m_Trips[i].Data[m_playerData[i].currentIndex].Clone();
				}
				RefreshData(m_playerData[i], i, LocalTimestamp);
			}
			m_Timestamp = Timestamp;
		}

		private void ProgressChanged(object sender, ProgressChangedEventArgs progressArgs) {
		}

		/// <summary>
		/// Runs when the worker ends, whether it finished or was cancelled, after which IsBusy is
		/// false. The stopwatch stops so paused time is not counted, a reverse speed returns to 1x
		/// so the next Start plays forward, and a held move is now made by Set because the worker
		/// no longer blocks it.
		/// </summary>
		void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs workerComplete) {
			m_MyStopwatch.Stop();
			if (m_Speed < 0) {
				Normalize();
			}

			if (EndEvent != null) {
				EndEvent(sender, workerComplete);
			}
			m_IsRunning = false;
			if (m_PendingSet >= 0) {
				int pending = m_PendingSet;
				m_PendingSet = -1;
				Set(pending);
			}
		}

		public Collection<Trip> Trips {
			get {
				return m_Trips;
			}
			// m_playerData is not rebuilt here; it keeps one entry per old trip until Init or
			// Reset runs.
			set {
				m_Trips = value;
			}
		}

		public new Trip this[int index] {
			get {
				return m_Trips[index];
			}
			set {
				m_Trips[index] = value;
			}
		}

		public FuelTypes FuelType {
			get {
				return m_FuelType;
			}
			set {
				m_FuelType = value;
			}
		}

		public bool IsRunning {
			get {
				return m_IsRunning;
			}
		}

		public Collection<IEcoPlayable> PlayableObjects {
			get {
				return m_PlayableObjects;
			}
			set {
				m_PlayableObjects = value;
			}
		}

		/// <summary>
		/// True between Stop or Cancel and the worker ending.
		/// </summary>
		public bool IsCancellationPending {
			get {
				if (backworker == null) {
					return false;
				}
				else {
					return backworker.CancellationPending;
				}
			}
		}

		public float Speed {
			get {
				// For example -4000 gives -4.0.
				return ((float)m_Speed) / 1000f;
			}
		}

		[Description("Sets or gets the output of speed and distance")]
		public bool ShowMiles {
			get { return m_ShowMiles; }
			set { m_ShowMiles = value; }
		}

		[Description("Sets or gets the output of consumption")]
		public bool ShowGallons {
			get { return m_ShowGallons; }
			set { m_ShowGallons = value; }
		}

		[Description("Sets or gets the output of average consumption")]
		public AlbeVioBase.OutputAverageConsumeTypes ShowAverageConsume {
			get { return m_ShowAverageConsume; }
			set { m_ShowAverageConsume = value; }
		}

		[Description("Sets or gets the output of consumption value")]
		public bool ShowCurrentConsume {
			get { return m_ShowCurrentConsume; }
			set { m_ShowCurrentConsume = value; }
		}

		[Description("Gets the minimum timestamp")]
		public int MinTimeStamp {
			// Earliest first timestamp over all trips, or 0 when there are none.
			get {
				int tstamp = int.MaxValue;
				if ((m_Trips != null) && (m_Trips.Count > 0)) {
					for (int i = 0; i < m_Trips.Count; ++i) {
						if (m_Trips[i].GetTimestampMS(0) < tstamp) {
							tstamp = (int)m_Trips[i].GetTimestampMS(0);
						}
					}
					return tstamp;
				}
				else {
					return 0;
				}
			}
		}

		[Description("Gets the maximum timestamp")]
		public int MaxTimeStamp {
			// Latest end timestamp over all trips, or 0 when there are none.
			get {
				int tstamp = int.MinValue;
				if ((m_Trips != null) && (m_Trips.Count > 0)) {
					for (int i = 0; i < m_Trips.Count; ++i) {
						if (m_Trips[i].GetTimestampMS(-1) > tstamp) {
							tstamp = (int)m_Trips[i].GetTimestampMS(-1);
						}
					}
					return tstamp;
				}
				else {
					return 0;
				}
			}
		}

		public int Duration {
			get {
				// For trips spanning 1000 to 61000 and 3000 to 43000 this is 60000.
				return MaxTimeStamp - MinTimeStamp;
			}
		}

		/// <summary>
		/// Worker body: each frame adds elapsed stopwatch time times speed to m_Timestamp, moves
		/// every trip's sample pair to the new position, refreshes its interpolated data and
		/// sleeps. EndCounter counts trips that have reached their end in the direction of play;
		/// when all have, the loop stops.
		/// </summary>
		private void Run(object sender, DoWorkEventArgs doWorkArgs) {
			PlayerData[] playerData = (PlayerData[])doWorkArgs.Argument;
			if (playerData == null) {
				return;
			}
			BackgroundWorker worker = (BackgroundWorker)sender;

			if (m_Trips.Count > 0) {
				bLoop = true;
				do {
					m_IsRunning = true;
					// Read anew each frame, so Accelerate, Decelerate and the others take effect
					// on the next frame.
					float speed = ((float)m_Speed) / 1000f;
					int EndCounter = 0;
					{
						int Watch = (int)m_MyStopwatch.ElapsedMilliseconds;
						m_lastElapsed = (int)(Watch - m_lastWatch);
						if (worker.CancellationPending == true) {
							doWorkArgs.Cancel = true;
							return;
						}

						// A 40 ms frame at speed 2.0 adds 80 ms; at 0.125x it adds 5, as the
						// product is truncated.
						m_lastElapsed = (int)(m_lastElapsed * speed);
						m_Timestamp += m_lastElapsed;
						// Playing backward stops at the common start.
						if (m_Timestamp < 0) {
							m_Timestamp = 0;
						}
						m_lastWatch = Watch;

						for (int index = 0; index < m_Trips.Count; ++index) {
							// Trip-local time, matching the timestamps stored in PlayerData.
							int tstamp = (int)(playerData[index].firstTimestamp + m_Timestamp);
							playerData[index].Timestamp = m_Timestamp;
							if (worker.CancellationPending == true) {
								doWorkArgs.Cancel = true;
								return;
							}

							if (m_lastElapsed > 0) {
								// A trip whose current sample is already its last counts as finished.
								if (playerData[index].currentIndex < m_Trips[index].Data.Count - 1) {
									// With samples at 0, 1000 and 2000 and position 2500: the
									// first step makes sample 1 current with next at 2000; the
									// second finds no sample after 2, counts the trip as ended,
									// and the block below pins it at sample 2 with tstamp 2000.
									if (tstamp > playerData[index].nextTimestamp) {
										do {
											playerData[index].currentIndex++;
											playerData[index].nextIndex++;
											if (playerData[index].nextIndex < m_Trips[index].Data.Count) {
												if (m_Trips[index].EcoFileBase is EcoFile_V3) {
													playerData[index].data = ((EcoFileData_V3)m_Trips[index].Data[playerData[index].currentIndex]).Clone();
												}
												else {
													playerData[index].data = m_Trips[index].Data[playerData[index].currentIndex].Clone();
												}
												playerData[index].currentTimestamp = playerData[index].nextTimestamp;
												playerData[index].nextTimestamp = (int)m_Trips[index].GetTimestampMS(playerData[index].nextIndex);
											}
											else {
												EndCounter++;
												break;
											}
										}
										while ((tstamp > playerData[index].nextTimestamp) && (playerData[index].nextIndex < m_Trips[index].Data.Count));
										// Past the last sample (counted above), both indices are
										// pinned to it so that RefreshData shows the final values.
										if (playerData[index].nextIndex >= m_Trips[index].Data.Count) {
											playerData[index].currentIndex = m_Trips[index].Data.Count - 1;
											playerData[index].currentTimestamp = (int)m_Trips[index].GetTimestampMS(-1);
											playerData[index].nextIndex = m_Trips[index].Data.Count - 1;
											playerData[index].nextTimestamp = (int)m_Trips[index].GetTimestampMS(-1);
											playerData[index].data = (IEcoFileData)m_Trips[index].Data[playerData[index].currentIndex].Clone();
											tstamp = playerData[index].currentTimestamp;
										}
										else {
											m_lastElapsed = (int)tstamp - playerData[index].currentTimestamp;
										}
									}
								}
								else {
									EndCounter++;
									continue;
								}
							}
							else if (m_lastElapsed < 0) {
								if (playerData[index].currentIndex >= 0) {
									if (tstamp < playerData[index].currentTimestamp) {
										// With samples at 0, 1000 and 2000, current 1 and tstamp
										// 500: one step makes sample 0 current with next at 1000,
										// and 500 is no longer below 0, so the loop ends.
										while (tstamp < playerData[index].currentTimestamp) {
											playerData[index].currentIndex--;
											playerData[index].nextIndex--;
											// Every step back moves both timestamps one sample back; before the
											// first sample the trip is at its start.
											if (playerData[index].currentIndex >= 0) {
												playerData[index].data = m_Trips[index].Data[playerData[index].currentIndex].Clone();
												playerData[index].nextTimestamp = playerData[index].currentTimestamp;
												playerData[index].currentTimestamp = (int)m_Trips[index].GetTimestampMS(playerData[index].currentIndex);
											}
											else {
												break;
											}
										}
										// Stepped before the first sample: the trip is back at its
										// first pair and counts as ended. The break leaves the
										// loop over trips, so neither this trip nor any later one
										// is refreshed in this frame.
										if (playerData[index].currentIndex < 0) {
											playerData[index].currentIndex = 0;
											playerData[index].currentTimestamp = (int)m_Trips[index].GetTimestampMS(0);
											playerData[index].nextIndex = 1;
											playerData[index].nextTimestamp = (int)m_Trips[index].GetTimestampMS(1);
											playerData[index].data = m_Trips[index].Data[playerData[index].currentIndex].Clone();
											EndCounter++;
											break;
										}
										else {
											m_lastElapsed = playerData[index].currentTimestamp - (int)tstamp;
										}
									}
									else if (tstamp == playerData[index].firstTimestamp) {
										EndCounter++;
									}
								}
								else {
									EndCounter++;
									continue;
								}
							}
							if (worker.CancellationPending == true) {
								doWorkArgs.Cancel = true;
								return;
							}
							RefreshData(playerData[index], index, (int)tstamp);

							// Stop or Cancel clear bLoop from another thread, which ends this
							// frame's pass over the trips early.
							if (bLoop == false) {
								break;
							}
						}
					}
					// Every trip has reached an end, so this is the last frame; RunWorkerCompleted
					// follows.
					if (EndCounter == m_Trips.Count) {
						bLoop = false;
					}
					// About 25 frames a second; each frame waits for the display, which would otherwise
					// get no time for anything else.
					System.Threading.Thread.Sleep(40);
					if (worker.CancellationPending == true) {
						doWorkArgs.Cancel = true;
						return;
					}
				} while (bLoop == true && bLoop != false);

				bLoop = false;
			}

			m_IsRunning = false;
		}

		/// <summary>
		/// Sets each value field of data by linear interpolation between the current and next
		/// samples, taken ElapsedMS after the current sample, then raises EcoPlayerEvent on the
		/// calling thread: the worker's thread from Run, the caller's from Set and Init.
		/// </summary>
		private void RefreshData(PlayerData data, int TripIndex, int elapsed) {
			if (data == null) {
				return;
			}
			// Indices beyond the trip's samples leave data untouched and raise no event.
			if ((m_Trips[TripIndex].Data.Count < data.currentIndex) || (m_Trips[TripIndex].Data.Count <= data.nextIndex)) {
				return;
			}

			// The lock on the player is held while the fields of data are written; the event is
			// raised after it is released.
			lock (this) {
				int ElapsedMS = (int)elapsed - data.currentTimestamp;
				data.lastElapsedMilliseconds = ElapsedMS;
				data.data.Timestamp = (uint)Interpolate((long)ElapsedMS, (long)data.currentTimestamp, (float)m_Trips[TripIndex].Data[data.currentIndex].Timestamp, (long)data.nextTimestamp, (float)m_Trips[TripIndex].Data[data.nextIndex].Timestamp);
				data.data.CurrentSpeed = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].CurrentSpeed, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].CurrentSpeed);
				// ShowMiles multiplies speed, distance and every consumption value by 0.6213717
				// after interpolation; for example 100 becomes 62.13717.
				if (m_ShowMiles == true) {
					data.data.CurrentSpeed = data.data.CurrentSpeed * 0.6213717f;
				}
				data.data.CurrentEngineRounds = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].CurrentEngineRounds, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].CurrentEngineRounds);
				// With the Gas flag set and V3 data, the gas consumption fields are used and the
				// ShowGallons factor is skipped, though ShowMiles still applies.
				if (((m_FuelType & FuelTypes.Gas) == FuelTypes.Gas) && (data.data is EcoFileData_V3)) {
					data.data.CurrentConsumption = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, ((EcoFileData_V3)m_Trips[TripIndex].Data[data.currentIndex]).CurrentGasConsumption, (long)data.nextTimestamp, ((EcoFileData_V3)m_Trips[TripIndex].Data[data.nextIndex]).CurrentGasConsumption);
				}
				else {
					data.data.CurrentConsumption = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].CurrentConsumption, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].CurrentConsumption);
					if (m_ShowGallons == true) {
						data.data.CurrentConsumption = data.data.CurrentConsumption * 0.21996923f;
					}
				}
				if (m_ShowMiles == true) {
					data.data.CurrentConsumption = data.data.CurrentConsumption * 0.6213717f;
				}
				data.data.Distance = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].Distance, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].Distance);
				if (m_ShowMiles == true) {
					data.data.Distance *= 0.6213717f;
				}
				data.data.RetarderState = (byte)Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].RetarderState, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].RetarderState);
				data.data.Emission = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].Emission, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].Emission);
				data.data.AccDecceleration = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].AccDecceleration, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].AccDecceleration);
				if (((m_FuelType & FuelTypes.Gas) == FuelTypes.Gas) && (data.data is EcoFileData_V3)) {
					data.data.AverageConsumption = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, ((EcoFileData_V3)m_Trips[TripIndex].Data[data.currentIndex]).AverageGasConsumption, (long)data.nextTimestamp, ((EcoFileData_V3)m_Trips[TripIndex].Data[data.nextIndex]).AverageGasConsumption);
				}
				else {
					data.data.AverageConsumption = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].AverageConsumption, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].AverageConsumption);
					if (m_ShowGallons == true) {
						data.data.AverageConsumption = data.data.AverageConsumption * 0.21996923f;
					}
				}
				if (m_ShowMiles == true) {
					data.data.AverageConsumption = data.data.AverageConsumption * 0.6213717f;
				}
				data.data.AverageEngineRounds = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].AverageEngineRounds, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].AverageEngineRounds);
				data.data.AverageSpeed = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].AverageSpeed, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].AverageSpeed);
				if (m_ShowMiles == true) {
					data.data.AverageSpeed = data.data.AverageSpeed * 0.6213717f;
				}
				data.data.Consumption = Interpolate((long)ElapsedMS, (long)data.currentTimestamp, m_Trips[TripIndex].Data[data.currentIndex].Consumption, (long)data.nextTimestamp, m_Trips[TripIndex].Data[data.nextIndex].Consumption);
				if (m_ShowMiles == true) {
					data.data.Consumption = data.data.Consumption * 0.6213717f;
				}
				if (m_ShowGallons == true) {
					data.data.Consumption = data.data.Consumption * 0.21996923f;
				}

				// A new array per call, sized by the current sample's gear times; each entry is
				// interpolated with the next sample's entry at the same index.
				uint[] CurrentGearTimes = m_Trips[TripIndex].GetGearTime(data.currentIndex);
				uint[] NextGearTimes = m_Trips[TripIndex].GetGearTime(data.nextIndex);
				data.GearTimes = new UInt32[CurrentGearTimes.Length];
				for (int i = 0; i < CurrentGearTimes.Length; ++i) {
					data.GearTimes[i] = (uint)Interpolate((long)ElapsedMS, (long)data.currentTimestamp, (float)CurrentGearTimes[i], (long)data.nextTimestamp, (float)NextGearTimes[i]);
				}
				data.data.GearChangings = (uint)Interpolate((long)ElapsedMS, (long)data.currentTimestamp, (float)m_Trips[TripIndex].Data[data.currentIndex].GearChangings, (long)data.nextTimestamp, (float)m_Trips[TripIndex].Data[data.nextIndex].GearChangings);
				// Taken from the current sample as is, not interpolated.
				data.BrakeCount = m_Trips[TripIndex].GetBrakeCount(data.currentIndex);
				if (data.data is EcoFileData_V3) {
					((EcoFileData_V3)data.data).Accelerator = (byte)Interpolate((long)ElapsedMS, (long)data.currentTimestamp, ((EcoFileData_V3)m_Trips[TripIndex].Data[data.currentIndex]).Accelerator, (long)data.nextTimestamp, ((EcoFileData_V3)m_Trips[TripIndex].Data[data.nextIndex]).Accelerator);
				}
				// Built from the trip-local time passed in, not from the shared position.
				data.data.TripTime = new TimeSpan(0, 0, 0, 0, elapsed);
				data.data.Index = (ushort)data.currentIndex;
			}
			if (EcoPlayerEvent != null) {
				EcoPlayerEvent(this, new EcoPlayerEventArgs(data, (long)elapsed, TripIndex));
			}
		}

		// Lineare Interpolation
		private float Interpolate(long ElapsedMS, long timestamp1, float value1, long timestamp2, float value2) {
			// ElapsedMS is counted from timestamp1. With timestamps 1000 and 2000, values 40 and
			// 60 and ElapsedMS 250: 40 + 250 * 20 / 1000 = 45.
			long Interval = timestamp2 - timestamp1;
			if (timestamp1 > timestamp2) {
				Interval = timestamp1 - timestamp2;
			}

			// Both samples at one time, as when pinned at the trip's end, yields value2 unchanged.
			if (Interval > 0) {
				return value1 + ((ElapsedMS * (value2 - value1)) / Interval);
			}
			else {
				return value2;
			}
		}


		/// <summary>
		/// Each call creates a new PlayerOptions control.
		/// </summary>
		public static Control GetOptionControl() {
			PlayerOptions ctrl = new PlayerOptions();

			return ctrl;
		}

		/// <summary>
		/// The player has no form of its own.
		/// </summary>
		public override Form GetForm() {
			return null;
		}

		public override Form GetForm(Form Parent) {
			return null;
		}
	}

	/// <summary>
	/// Carries a reference to the trip's PlayerData object, which the player keeps writing after
	/// the event, together with the time passed to RefreshData and the trip's index.
	/// </summary>
	public class EcoPlayerEventArgs : EventArgs {
		int m_TripIndex;
		long m_Timestamp;
		EcoPlayer.PlayerData m_Data;

		/// <summary>
		/// The constructors chain, so any value not passed stays 0 or null.
		/// </summary>
		public EcoPlayerEventArgs() {
			m_TripIndex = 0;
		}
		public EcoPlayerEventArgs(EcoPlayer.PlayerData Data)
			: this() {
			m_Data = Data;
		}
		public EcoPlayerEventArgs(EcoPlayer.PlayerData Data, long Timestamp)
			: this(Data) {
			m_Timestamp = Timestamp;
		}
		public EcoPlayerEventArgs(EcoPlayer.PlayerData Data, long Timestamp, int TripIndex)
			: this(Data, Timestamp) {
			m_TripIndex = TripIndex;
		}

		public int TripIndex {
			get { return m_TripIndex; }
			internal set { m_TripIndex = value; }
		}

		public long Timestamp {
			get { return m_Timestamp; }
			internal set { m_Timestamp = value; }
		}

		public EcoPlayer.PlayerData Data {
			get { return m_Data; }
			internal set { m_Data = value; }
		}
	}
}
