/*
 * Holds one training subproject in memory: its trainees and trainers (kept in Personal), vehicles,
 * driver groups and trip records, plus report formatting and cost options copied from the global
 * AlbeVioBase settings when the object is built. Data enters through chip-card and trip-file
 * imports (ReadDriver, ReadDatTrips, ReadEcoTrips) or through Load, which reads the Project,
 * Window and Settings sections of a project file and then the data files in its directory and
 * immediate subdirectories. Save writes those sections and hands each object its own file in a
 * typed subfolder. Unless a backup is being restored, setting IsChanged to true writes a snapshot
 * with the stream form of Save, setting it to false deletes that snapshot, and the text-reader
 * Load parses the same snapshot format. The project window is created lazily by GetForm, and its
 * position and size are kept in a five-slot array that is saved with the project.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;

using PribeVo;
using PribeVo.PlugInSystem;
using PribeVo.DravoTix;
using PribeVo.eco.EcoDataLib;
using PribeVo.eco.EcoTrip;
using PribeVo.eco.EcoVehicle;
using PribeVo.TaldaNo;
using static PribeVo.TaldaNo.CarTypes;
using PribeVo.EcoFileLib;
using System.Text.RegularExpressions;

namespace PribeVo.eco.EcoProject
{
	/// <summary>
	/// The IEcoOption properties below are per-project copies of the global output options, filled
	/// by LoadSettings and by Load(string) and written back by Save(string); changing them does not
	/// set IsChanged.
	/// </summary>
	public class Project : EcoObject, IEcoOption, IEcoControl, IEcoPrintable
	{
		#region Properties

		/// <summary>
		/// Full path of the current backup snapshot; empty means no snapshot exists yet. The
		/// IsChanged setter creates it under DataPath\backup on first use and renames it on every
		/// later change; IsChanged = false and a successful Load(TextReader) delete the file.
		/// </summary>
		private string m_BackupFilename = "";
		/// <summary>
		/// Files of objects passed to DeleteObject. They stay on disk until Save(string) deletes
		/// them and clears this list, or until Close deletes them when the user chooses to save.
		/// </summary>
		private Collection<string> m_deletableFiles = new Collection<string>();
		/// <summary>
		/// Window geometry in the order Left, Top, Width, Height, Maximized, where the last slot is
		/// 1 for a maximized window and 0 otherwise. Filled by the form-closing handler and by the
		/// Window section in Load(string), and written back by Save(string).
		/// </summary>
		private int[] m_WindowInfo = new int[5];
		private PageSettings m_PageSettings;
		private PrinterSettings m_PrinterSettings;
		/// <summary>
		/// Becomes true when the user cancels a checksum warning in ReadEcoTrips, which suppresses
		/// further warnings; both Load overloads reset it to false.
		/// </summary>
		private bool m_bIgnoreCheckSumError;
        /// <summary>
        /// While true the IsChanged setter does nothing at all, so neither the changed flag nor the
        /// backup file is touched.
        /// </summary>
        private bool m_RestoringBackup;
        /// <summary>
        /// Set by ReadDriver to the person now stored in Personal; ReadEcoTrips clears this and the
        /// trainer field at its end, so callers must read them before importing trips.
        /// </summary>
        private Trainee m_LastChipCardDriver;
        private Trainer m_LastChipCardTrainer;

		private TripInformationCollection m_TripCollection = new TripInformationCollection();
		private Personal m_Personal;
		private Trainee m_CurrentDriver;
		private Trainer m_CurrentTrainer;
		private Collection<Vehicle> m_Vehicle = new Collection<Vehicle>();
		private Collection<DriverGroup> m_DriverGroups = new Collection<DriverGroup>();
		private string m_BaseDirectory = "";
		private string m_Name = "";
		private DateTime m_StartTime = DateTime.Now;
		private DateTime m_EndTime = DateTime.Now;
		private string m_Location = "";
		private bool m_IsNewWindow = false;

		/// <summary>
		/// Null until GetForm creates the window and null again after that window closes. It also
		/// serves as owner of most message boxes, which then simply have no owner while it is null.
		/// </summary>
		private ProjectForm m_ProjectForm;

		private bool m_HideVehicleInBrowser = false;
		private bool m_HideTrainerInBrowser = false;

		/// <summary>
		/// These defaults apply only until the constructor calls LoadSettings, which replaces them
		/// with the global values; Load(string) then overrides them from the project file.
		/// </summary>
		private string m_TimeFormat = "hh:mm:ss";
		private int m_Precision = 2;
		/// <summary>
		/// Used only by MoreFloatFormat; it is neither saved by Save(string) nor read by
		/// Load(string) or LoadSettings, so it keeps its default of 4 unless MoreFloatFormat or the
		/// MorePrecision property sets it.
		/// </summary>
		private int m_MorePrecision = 4;
		private string m_PercentFormat = "P2";
		/// <summary>
		/// Holds only the format letter. The digits come from m_Precision or m_MorePrecision, so
		/// the letter "F" with precision 2 reads back as "F2".
		/// </summary>
		private string m_FloatFormat = "F";
		private bool m_OutputMiles = false;
		private bool m_OutputGallons = false;
		/// <summary>
		/// Persisted as two boolean keys, OutputDistancePerVolume and OutputVolumePerHour, rather
		/// than as the enum value itself.
		/// </summary>
		private AlbeVioBase.OutputAverageConsumeTypes m_OutputAverageConsume;
		private bool m_OutputAbsoluteEmission = false;
		private bool m_Beautify = false;
		private bool m_BeautifyFirstTrip = false;

		/// <summary>
		/// Cost parameters; like the formats they are overwritten from the global settings in
		/// LoadSettings and from the project file in Load(string).
		/// </summary>
		private decimal m_DieselPrice = 1.2M;
		private decimal m_PetrolPrice = 1.4M;
		private int m_DistancePerYear = 20000;
		private int m_HourPerYear = 2000;
		private bool m_OutputSaving = false;
		private string m_Currency = "€";
		private string m_CurrencyCulture = "de-DE";

		/// <summary>
		/// Raised by Close once the user has not cancelled the save prompt, after any requested
		/// save has run.
		/// </summary>
		public event EventHandler IsClosing;

		/// <summary>
		/// Relays progress both from trip files being read during imports (through
		/// ecoFile_Progress) and from Load(string) while it scans the project directory.
		/// </summary>
		public event EcoFile.ProgressEventHandler Progress;

		#endregion

		#region Attributes

        /// <summary>
        /// One row of the range list. Fields ending in 1 describe the chosen first trip and those
        /// ending in 2 the second. PercentConsume is the change of average consumption relative to
        /// the first trip: an average of 8.0 followed by 7.0 gives (7 - 8) / 8 * 100 = -12.5.
        /// </summary>
        public struct RangeListItem
		{
			public string DriverName;
			public float Distance1;
			public TimeSpan Duration1;
			public float Consume1;
			public float AvgConsume1;
			public float Distance2;
			public TimeSpan Duration2;
			public float Consume2;
			public float AvgConsume2;
			public float PercentConsume;
		}

        /// <summary>
        /// Sorts range-list rows by PercentConsume in ascending order, so the largest reduction
        /// (most negative value) comes first. Any argument that is not a RangeListItem raises
        /// ArgumentException.
        /// </summary>
        private class RangeListComparer : IComparer
        {
            #region IComparer Member

            public int Compare(object x, object y)
            {
                if (x == y) { return 0; }
                if (x == null)
                {
                    if (y == null) { return 0; }
                    else { return 1; }
                }
                else
                {
                    if (y == null) { return 1; }
                    else
                    {
                        // The rows live boxed in an ArrayList, so both arguments are type-tested
                        // and then unboxed before their PercentConsume values are compared.
                        if (x is RangeListItem && y is RangeListItem)
                        {
                            if (((RangeListItem)x).PercentConsume == ((RangeListItem)y).PercentConsume) { return 0; }
                            else if (((RangeListItem)x).PercentConsume < ((RangeListItem)y).PercentConsume) { return -1; }
                            else { return 1; }
                        }
                        else { throw new ArgumentException("RangeListComparer: Both objects must be from RangeListItem-Type!"); }
                    }
                }
            }
            
            #endregion
            
        }

		/// <summary>
		/// Builds the first-versus-second-trip comparison for every trainee, in the units chosen in
		/// the global AlbeVioBase settings rather than this project's own output options.
		/// </summary>
		public RangeListItem[] GetRangeList() {
			AlbeVioBase ecoBase = AlbeVioBase.GetInstance();

			ArrayList list = new ArrayList();
			// Trainees with fewer than two trips in TripCollection produce no row.
			foreach (KeyValuePair<string, Trainee> current in m_Personal.Trainees)
			{
				TripInformation[] temps = TripCollection.FindByTrainee(current.Value);
                if (temps.Length >= 2)
                {
                    TripInformation trip1 = null;
                    TripInformation trip2 = null;

                    // Trips whose Index is 1 and 2 are preferred, taking the first match of each.
                    // When either is missing, the first or second entry returned by FindByTrainee
                    // is used instead, so a trainee whose trips carry indexes 3 and 5 is compared
                    // using temps[0] and temps[1].
                    foreach (TripInformation tripInfo in temps)
                    {
                        if ((tripInfo.Index == 1) && (trip1 == null)) { trip1 = tripInfo; }
                        if ((tripInfo.Index == 2) && (trip2 == null)) { trip2 = tripInfo; }
                    }

                    if (trip1 == null) { trip1 = temps[0]; }
                    if (trip2 == null) { trip2 = temps[1]; }

                    RangeListItem item;
                    item.DriverName = current.Value.NameLastFirst;
                    // Each getter receives the negation of the global miles or gallons flag, so
                    // the unit choice comes from AlbeVioBase and not from this project's
                    // OutputMiles and OutputGallons.
                    item.Distance1 = trip1.Trip.GetDistance(!ecoBase.OutputMiles);
                    item.Consume1 = trip1.Trip.GetAbsoluteConsume(!ecoBase.OutputGallons);
                    item.AvgConsume1 = trip1.Trip.GetAverageConsume(!ecoBase.OutputMiles, !ecoBase.OutputGallons, ecoBase.OutputAverageConsume);
                    item.Duration1 = trip1.Trip.GetDuration();
                    item.Distance2 = trip2.Trip.GetDistance(!ecoBase.OutputMiles);
                    item.Consume2 = trip2.Trip.GetAbsoluteConsume(!ecoBase.OutputGallons);
                    item.AvgConsume2 = trip2.Trip.GetAverageConsume(!ecoBase.OutputMiles, !ecoBase.OutputGallons, ecoBase.OutputAverageConsume);
                    item.Duration2 = trip2.Trip.GetDuration();
                    // Worked example: an average of 6.0 on the first trip and 5.4 on the second
                    // gives (5.4 - 6.0) / 6.0 * 100 = -10.
                    item.PercentConsume = (item.AvgConsume2 - item.AvgConsume1) / item.AvgConsume1 * 100;

                    // A row is kept only when both trips have a positive absolute consumption; the
                    // percentage above is computed before this filter is applied.
                    if ((item.Consume1 > 0) && (item.Consume2 > 0)) { list.Add(item); }
                }
            }

            // The rows are sorted while still boxed, then unboxed one by one into a typed array
            // for the caller.
            list.Sort(new RangeListComparer());
            RangeListItem[] retCol = new RangeListItem[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                retCol[i] = (RangeListItem)list[i];
            }

            return retCol;
        }

        /// <summary>
        /// Personal must exist before LoadSettings runs. LoadSettings copies the global output and
        /// cost options and also loads the print settings.
        /// </summary>
        public Project()
		{
			m_Personal = new Personal();
			m_bIgnoreCheckSumError = false;
			LoadSettings();		
		}

        /// <summary>
        /// Sets whether the program should ignore a checksume errors 
        /// without showing a warning.
        /// </summary>
        /// <value>True if the program should ignore a checksum error.</value>
		public bool IgnoreCheckSumError
		{
			get { return m_bIgnoreCheckSumError; }
			set { m_bIgnoreCheckSumError = value; }
		}

        /// <summary>
        /// Gets or sets the subproject backup filename.
        /// </summary>
        /// <value>The backup file.</value>
        public string BackupFilename
        {
            get { return m_BackupFilename; }
            set { m_BackupFilename = value; }
        }

        /// <summary>
        /// Gets or sets a boolean which indicates whether a backup will
        /// be restored.
        /// </summary>
        /// <value>True if the backup will be restored.</value>
        public bool RestoringBackup
        {
            get { return m_RestoringBackup; }
            set { m_RestoringBackup = value; }
        }

        /// <summary>
        /// Gets the trainee which was last loaded from chip card.
        /// </summary>
        public Trainee LastChipCardDriver
        {
            get { return m_LastChipCardDriver; }
        }

        /// <summary>
        /// Gets the trainer which was last loaded from chip card.
        /// </summary>
        public Trainer LastChipCardTrainer
        {
            get { return m_LastChipCardTrainer; }
        }

        /// <summary>
        /// Wird true, wenn das ChildForm mit dem Projekt geöffnet wurde.
        /// </summary>
        public bool IsNewWindow
		{
            // Set to true by GetForm when it has to create the window and to false when it reuses
            // an existing one; New also sets it to true.
            get { return m_IsNewWindow; }
		}

	    /// <summary>
	/// List of deletable files.
	/// </summary>
        internal Collection<string> DeletableFiles
        {
            get { return m_deletableFiles; }
        }
        
        /// <summary>
        /// Gets a TripInformationCollection with all TripInformations in the project.
        /// </summary>
        public TripInformationCollection TripCollection
        {
            get { return m_TripCollection; }
        }

        /// <summary>
        /// Gets the <see cref="Personal"/>.
        /// </summary>
        public Personal Personal
        {
            get { return m_Personal; }
        }

        /// <summary>
        /// Gets or sets the actual or last selected <see cref="Trainee"/>.
        /// </summary>
        public Trainee CurrentDriver
        {
            get { return m_CurrentDriver; }
            set { m_CurrentDriver = value; }
        }

        /// <summary>
        /// Gets or sets the actual or last selected <see cref="Trainer"/>.
        /// </summary>
        public Trainer CurrentTrainer
        {
            get { return m_CurrentTrainer; }
            set { m_CurrentTrainer = value; }
        }

        /// <summary>
        /// Gets a Collection with all Vehicle in the project.
        /// </summary>
        public Collection<Vehicle> Vehicles
        {
            get { return m_Vehicle; }
        }
        
        /// <summary>
        /// Gets a Collection with all DriverGroups in the project.
        /// </summary>
        public Collection<DriverGroup> DriverGroups
        {
            get { return m_DriverGroups; }
        }
		/// <summary>
		/// Gibt an, ob die Fahrzeuge im Browser ausgeblendet werden sollen.
		/// </summary>
		public bool HideVehicleInBrowser
		{
			get { return m_HideVehicleInBrowser;}
			set { m_HideVehicleInBrowser = value ; }
		}

		/// <summary>
		/// Gibt an, ob die Ausbilder im Browser ausgeblendet werden sollen.
		/// </summary>
		public bool HideTrainerInBrowser
		{
			get { return m_HideTrainerInBrowser;}
			set { m_HideTrainerInBrowser = value ; }
		}

		/// <summary>
		/// Position-based access into TripCollection; an index outside the collection fails inside
		/// that collection.
		/// </summary>
		public TripInformation this[int index] {
			get { return m_TripCollection[index]; }
		}

		public string BaseDirectory {
			get { return m_BaseDirectory;}
			set 
			{ 
				// IsChanged is set only on a real change, because each true assignment writes a
				// backup snapshot to disk.
				if (m_BaseDirectory != value) IsChanged = true;
				m_BaseDirectory = value;
			}
		}

		public string Name {
			get { return m_Name;}
			set 
			{ 
				if (m_Name != value) IsChanged = true;
				m_Name = value;
			}
		}

		/// <summary>Gibt an, wann das Projekt begonnen hat.</summary>
		public DateTime StartTime {
			get { return m_StartTime;}
			set 
			{ 
				if (m_StartTime != value) IsChanged = true;
				m_StartTime = value;
			}
		}

		/// <summary>
		/// Gibt zurück, wann das Prozyekt abgeschlossen wurde.
		/// </summary>
		public DateTime EndTime {
			get { return m_EndTime;}
			set
			{ 
				if (m_EndTime != value) IsChanged = true;
				m_EndTime = value;
			}
		}

		/// <summary>
		/// Returns the location of this project.
		/// </summary>
		public string Location {
			get { return m_Location;}
			set 
			{ 
				// Once a location is set it cannot be cleared: changing a non-empty value to ""
				// throws ArgumentException before anything is modified. Starting from "" any
				// value, including "" again, is accepted.
				if ((m_Location != "")&&(value == "")) throw new ArgumentException("Location cannot be empty!");
				if (m_Location != value) IsChanged = true;
				m_Location = value;
			}
		}

        #endregion
		#region IEcoOptionAttributes

		public bool OutputMiles
		{
			get { return m_OutputMiles;}
			set { m_OutputMiles = value;}
		}

		public bool OutputGallons
		{
			get { return m_OutputGallons;}
			set { m_OutputGallons = value;}
		}

        public AlbeVioBase.OutputAverageConsumeTypes OutputAverageConsume
		{
			get { return m_OutputAverageConsume;}
			set { m_OutputAverageConsume = value;}
		}


		public bool OutputAbsoluteEmission
		{
			get { return m_OutputAbsoluteEmission;}
			set { m_OutputAbsoluteEmission = value;}
		}

		public bool Beautify
		{
			get { return m_Beautify;}
			set { m_Beautify = value;}
		}

		public bool BeautifyFirstTrip
		{
			get { return m_BeautifyFirstTrip;}
			set { m_BeautifyFirstTrip = value;}
		}

		/// <summary>Gets or sets the formatstring for time. <see cref="AlbeVioBase.TimeFormat"/></summary>
		public string TimeFormat
		{
			get { return m_TimeFormat;}
			set { m_TimeFormat = value;}
		}

		public string PercentFormat
		{
			get { return m_PercentFormat;}
			set { m_PercentFormat = value;}
		}

		public int Precision
		{
			get {return m_Precision;}
			set {m_Precision = value;}
		}

		public int MorePrecision
		{
			get {return m_MorePrecision;}
			set {m_MorePrecision = value;}
		}

        public string FloatFormat
        {
            // Combines the stored letter with Precision, so the letter "N" with precision 3 yields
            // "N3".
            get { return m_FloatFormat + m_Precision.ToString(); }
            set
            {
                // The setter splits the value: "N3" stores the letter "N" and sets Precision to 3.
                // A single letter such as "F" keeps the current Precision, and digits that do not
                // parse, as in "Fx", reset Precision to 2.
                m_FloatFormat = value;
                if (m_FloatFormat.Length > 1)
                {
                    string precision = m_FloatFormat.Substring(1);
                    m_FloatFormat = m_FloatFormat[0].ToString();
                    try
                    {
                        m_Precision = Convert.ToInt32(precision);
                    }
                    catch
                    {
                        m_Precision = 2;
                    }
                }
            }
        }

        /// <summary>
        /// Shares the same letter field as FloatFormat, so setting either property changes the
        /// letter for both. Only the digits differ: assigning "E6" here makes MoreFloatFormat read
        /// "E6" while FloatFormat reads "E" followed by Precision.
        /// </summary>
        public string MoreFloatFormat
        {
            get { return m_FloatFormat + m_MorePrecision.ToString(); }
            set
            {
                m_FloatFormat = value;
                if (m_FloatFormat.Length > 1)
                {
                    string precision = m_FloatFormat.Substring(1);
                    m_FloatFormat = m_FloatFormat[0].ToString();
                    try
                    {
                        m_MorePrecision = Convert.ToInt32(precision);
                    }
                    catch
                    {
                        m_Precision = 2;
                    }
                }
            }
        }

        public decimal DieselPrice
        {
            get { return m_DieselPrice;}
            set { m_DieselPrice = value;}
        }

        public decimal PetrolPrice
        {
            get { return m_PetrolPrice;}
            set { m_PetrolPrice = value;}
        }

        public int DistancePerYear
        {
            get { return m_DistancePerYear;}
            set { m_DistancePerYear = value;}
        }

        public int HourPerYear
        {
            get { return m_HourPerYear;}
            set { m_HourPerYear = value;}
        }

        public bool OutputSaving
        {
            get { return m_OutputSaving;}
            set { m_OutputSaving = value;}
        }

        public string Currency
        {
            get { return m_Currency;}
            set { m_Currency = value;}
        }

        public string CurrencyCulture
        {
            get { return m_CurrencyCulture;}
            set { m_CurrencyCulture = value;}
        }

        /// <summary>
        /// filter must not be null, because it is trimmed. A blank or whitespace-only filter lists
        /// every trainee; otherwise only trainees whose forename, one space and lastname equal the
        /// filter exactly are listed. Returns null when the dialog is not confirmed with OK.
        /// </summary>
        public Trainee ShowTraineeSelection(string filter)
        {
            Trainee ret = null;



            frmPersonSelect formSelection = new frmPersonSelect();
            foreach (KeyValuePair<string, Trainee> item in m_Personal.Trainees)
            {
                if (filter.Trim().Length > 0)
                {
                    if (item.Value.Forename + " " + item.Value.Lastname == filter)
                    {
                        formSelection.AddItem(item.Value);
                    }
                }
                else { formSelection.AddItem(item.Value); }
            }

            // The dialog is owned by the project window, which may be null. The selected item is
            // cast to Trainee because only trainees were added to the list.
            if (formSelection.ShowDialog(m_ProjectForm) == DialogResult.OK)
            { ret = (Trainee)formSelection.GetSelectedItem(); }

            formSelection = null;

            return ret;
        }

		#endregion

		#region Methods

        /// <summary>
        /// This method should generate a new path and filename when there is a Descriptor or Location 
        /// change and override the current path and filename. 
        /// </summary>
        /// <param name="Location">New location.</param>
        /// <param name="StartTime">DateTime of the subproject begining.</param>
		internal void ChangeSaveParams(string Location, DateTime StartTime)
		{
			// Moves the subproject directory and renames the project file so that both match a new
			// location or start time. Unlike the two-argument GenerateDirectoryName, the location
			// passed in is used as given, without the project name in front of it.
			AlbeVioBase ecoBase = AlbeVioBase.GetInstance();

			string Path = GenerateDirectoryName(ecoBase.DataPath, ecoBase.TrainingsDescriptor, Location, StartTime);	
			// The directory is moved only when a base directory is known, differs from the new
			// name and actually exists. Each failure shows the error with Retry and Cancel; Cancel
			// leaves m_BaseDirectory pointing at the old folder.
			if (m_BaseDirectory != "" && m_BaseDirectory != Path && Directory.Exists(m_BaseDirectory)) 
			{
				bool repeat = true;
				do {
					try {
						Directory.Move(m_BaseDirectory, Path);
						m_BaseDirectory = Path;
						repeat = false;
					}
					catch (Exception e) {
						if (MessageBox.Show(m_ProjectForm, e.Message, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel) repeat = false;
					}
				} while (repeat);
			}
			// The new file name is built under m_BaseDirectory as it stands after the move attempt
			// above, whether or not the move succeeded.
			string newFile = m_BaseDirectory + "\\" + GenerateFilename(ecoBase.TrainingsDescriptor, Location, StartTime);
			if (Filename != "" && Filename != newFile) 
			{
				// The old project file is looked up by its bare name inside the current base
				// directory, because after a directory move the old full Filename no longer
				// exists.
				string ProjectFile = m_BaseDirectory + "\\" + System.IO.Path.GetFileName(Filename);
				if (System.IO.File.Exists(ProjectFile)) 
				{
					bool repeat = true;
					string NewFullFile = m_BaseDirectory + "\\" + GenerateFilename(ecoBase.TrainingsDescriptor, Location, StartTime);
					do {
						try {
							System.IO.File.Move(ProjectFile, NewFullFile);
							Filename = NewFullFile;
							repeat = false;
						}
						catch (Exception e) {
							if (MessageBox.Show(m_ProjectForm, e.Message, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel) repeat = false;
						}
					} while (repeat);
				}
			}
		}



		/// <summary>Zählt alle Vorkommen eines Vor- und Nachnamens in der
		/// Liste der Fahrer oder Ausbilder.
		/// </summary>
		/// <param name="Forename">Vorname der zu überprüfenden Person.</param>
		/// <param name="Lastname">Nachname der zu überprüfenden Person.</param>
		/// <returns>Anzahl der Vorkommen in der Liste.</returns>
		public int CountByName(Type type, string Forename, string Lastname)
		{
			// The type is matched by its full name string, so only typeof(Trainee) and
			// typeof(Trainer) count anything; any other Type returns 0. ReadDriver uses the count
			// as the AddOn of a person added a second time under the same name.
			int count = 0;
			if (type.ToString() == "PribeVo.eco.EcoDataLib.Trainee")
			{
                foreach (KeyValuePair<string, Trainee> item in m_Personal.Trainees)
                { if ((item.Value.Forename == Forename) && (item.Value.Lastname == Lastname)) { count++; } }
			}

			if (type.ToString() == "PribeVo.eco.EcoDataLib.Trainer")
			{
                foreach (KeyValuePair<string, Trainer> item in m_Personal.Trainer)
                { if ((item.Value.Forename == Forename) && (item.Value.Lastname == Lastname)) { count++; } }
			}
			return count;
		}


		public bool SaveDriverFile(string filename, Trainee trainee, Trainer trainer)
		{
			// Writes a chip-card file holding the given trainee and/or trainer names and returns
			// the result of card.Write. With both arguments null it returns false and writes
			// nothing.
			AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
			EcoDriverFile card = new EcoDriverFile();
			bool ret = false;
			if ((trainee == null)&&(trainer == null)) return false;
			if (trainee != null)
			{
				card.DriverForename = trainee.Forename;
				card.DriverSurname = trainee.Lastname;
			}

			if (trainer != null)
			{
				card.TrainerForename = trainer.Forename;
				card.TrainerSurname = trainer.Lastname;
			}

			bool repeat = true;
			FileStream fs = null;
			do {
				try {
					// Only the file-name part of filename is used, and the file is always placed
					// in ChipcardPath. FileMode.Create overwrites an existing file of the same
					// name. Every error offers Retry or Cancel, and the finally block closes the
					// stream after each attempt.
					fs = new FileStream(ecoBase.ChipcardPath + "\\" + System.IO.Path.GetFileName(filename), FileMode.Create, FileAccess.Write);
					ret = card.Write(fs);
					repeat = false;
				}
				catch (Exception e) {
					if (MessageBox.Show(e.Message, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel) repeat = false;
				} 
				finally {
					if (fs != null) fs.Close();
					fs = null;
				}
			} while (repeat);

			return ret;
		}

        /// <summary>
        /// Imports a chip card.
        /// </summary>
        /// <param name="Filenames">File array with chip card data.</param>
        /// <returns>True if succesfull.</returns>
        public bool ReadDriver(string[] Filenames)
        {
            // Creates trainees and trainers from chip-card files. The result says whether any
            // person was added to Personal, not whether the files were read successfully.
            AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
            bool ret = false;
            bool bProjectChanged = false;

            foreach (string filename in Filenames)
            {
                EcoDriverFile chipcard = new EcoDriverFile();
                FileStream fs = null;
                bool repeat = true;

                do
                {
                    fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                    try
                    {
                        ret = chipcard.Read(fs);
                        repeat = false;
                    }
                    catch (Exception e)
                    {
                        if (MessageBox.Show(m_ProjectForm, e.Message, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel) repeat = false;
                    }
                    finally
                    {
                        fs.Close();
                        fs = null;
                    }
                } while (repeat);
                // The resource culture is set to the configured language, so the duplicate prompts
                // below appear in that language.
                Ressources.EcoProject.Culture = CultureInfo.GetCultureInfo(ecoBase.Language);

                if ((ret)&&(chipcard.DriverForename.Length > 0) || (chipcard.DriverSurname.Length > 0))
                {
                    m_LastChipCardDriver = CreateTrainee();
                    m_LastChipCardDriver.Forename = chipcard.DriverForename;
                    m_LastChipCardDriver.Lastname = chipcard.DriverSurname;
                    // A person whose Key is new is added at once. For a known Key the user is
                    // asked whether to add a further entry; in both cases the field then refers to
                    // the instance stored in Personal.
                    if (!m_Personal.Trainees.ContainsKey(m_LastChipCardDriver.Key))
                    {
                        m_Personal.Trainees.Add(m_LastChipCardDriver.Key, m_LastChipCardDriver);
                        IsChanged = true;
                        bProjectChanged = true;
                    }
                    else
                    {
                        if (MessageBox.Show(m_ProjectForm, String.Format(Ressources.EcoProject.DriverAlwaysPresent, m_LastChipCardDriver.ToString(), Ressources.EcoProject.Driver), String.Format(Ressources.EcoProject.DriverAlwaysPresentTitle, Ressources.EcoProject.Driver), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            // AddOn receives the number of people already stored under the same
                            // forename and lastname before the new entry is added under its Key.
                            m_LastChipCardDriver.AddOn = CountByName(typeof(Trainee), m_LastChipCardDriver.Forename, m_LastChipCardDriver.Lastname).ToString();
                            m_Personal.Trainees.Add(m_LastChipCardDriver.Key, m_LastChipCardDriver);
                            IsChanged = true;
                            bProjectChanged = true;
                        }
                        // Whether or not an entry was added, the field is replaced by the
                        // dictionary entry stored under its Key, so later code works with the
                        // object held in Personal.
                        m_LastChipCardDriver = m_Personal.Trainees[m_LastChipCardDriver.Key];
                    }
                }

                if ((ret)&&(chipcard.TrainerForename.Length > 0) || (chipcard.TrainerSurname.Length > 0))
                {
                    m_LastChipCardTrainer = CreateTrainer();
                    m_LastChipCardTrainer.Forename = chipcard.TrainerForename;
                    m_LastChipCardTrainer.Lastname = chipcard.TrainerSurname;
                    if (!m_Personal.Trainer.ContainsKey(m_LastChipCardTrainer.Key))
                    {
                        m_Personal.Trainer.Add(m_LastChipCardTrainer.Key, m_LastChipCardTrainer);
                        IsChanged = true;
                        bProjectChanged = true;
                    }
                    else
                    {
                        if (MessageBox.Show(m_ProjectForm, String.Format(Ressources.EcoProject.DriverAlwaysPresent, m_LastChipCardTrainer.ToString(), Ressources.EcoProject.Trainer), String.Format(Ressources.EcoProject.DriverAlwaysPresentTitle, Ressources.EcoProject.Trainer), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            m_LastChipCardTrainer.AddOn = CountByName(typeof(Trainer), m_LastChipCardTrainer.Forename, m_LastChipCardTrainer.Lastname).ToString();
                            m_Personal.Trainer.Add(m_LastChipCardTrainer.Key, m_LastChipCardTrainer);
                            IsChanged = true;
                            bProjectChanged = true;
                        }
                        m_LastChipCardTrainer = m_Personal.Trainer[m_LastChipCardTrainer.Key];
                    }
                }
            }

            return bProjectChanged;
        }

        /// <summary>
        /// Imports one or multiple dat files with trip data.
        /// </summary>
        /// <param name="Filenames">Array with dat files.</param>
        /// <returns>True if succesfull.</returns>
        public bool ReadDatTrips(string[] Filenames)
        {
            // Imports text trip files. Each file is parsed with ReadText, its header names and car
            // become trainee, trainer and vehicle records (reusing existing ones), and the trip is
            // written as a .tra file before it is added to TripCollection.
            AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
            bool ret = false;

            // Target folder for the .tra files. Once the file is read it is replaced by
            // DataPath\temp whenever the project has not yet been saved under a filename.
            string Path = GenerateDirectoryName(ecoBase.DataPath, ecoBase.TrainingsDescriptor) + "\\" + ecoBase.TripPath;
            foreach (string filename in Filenames)
            {
                Trip trip = new Trip();
                trip.Progress += new EcoFileLib.EcoFile.ProgressEventHandler(ecoFile_Progress);
                FileStream fs = null;
                bool repeat = true;
                do
                {
                    try
                    {
                        fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                        ret = trip.ReadText(fs);

                        //When the trip was loaded and the project hasn't filename,
                        //only the temp directory of the data directory are used to import properties.
                        if (Filename == "")
                        {
                            Path = ecoBase.DataPath + "\\temp";
                            // If the temp folder cannot be created the whole import stops with
                            // false, and the remaining files are not processed.
                            if (!Director.CreateDirectory(Path, true))
                            {
                                return false;
                            }
                        }
                        
                        repeat = false;
                    }
                    catch (Exception e)
                    {
                        ret = false;
                        if (MessageBox.Show(m_ProjectForm, e.Message, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel)
                        {
                            repeat = false;
                        }
                    }
                    finally
                    {
                        if (fs != null) fs.Close();
                        fs = null;
                    }

                    if (ret)
                    {
                        EcoTextFileHeader header = (EcoTextFileHeader)trip.Header;

                        TripInformation ti = new TripInformation();
                        ti.Project = this;
                        trip.Filename = filename;
                        ti.Trip = trip;

                        // The header names become a trainee: an existing entry with the same Key
                        // is reused, otherwise the new one is added, and it also becomes
                        // CurrentDriver.
                        if ((header.DriverFirstName.Trim().Length > 0) || (header.DriverLastName.Trim().Length > 0))
                        {
                            Trainee trainer = CreateTrainee();
                            trainer.Forename = header.DriverFirstName;
                            trainer.Lastname = header.DriverLastName;

                            if (!m_Personal.Trainees.ContainsKey(trainer.Key))
                            {
                                m_Personal.Trainees.Add(trainer.Key, trainer);
                            }
                            else
                            {
                                trainer = m_Personal.Trainees[trainer.Key];
                            }
                            m_CurrentDriver = trainer;
                            ti.Trainee = trainer;
                        }

                        if ((header.InstructorFirstName.Trim().Length > 0) || (header.InstructorLastName.Trim().Length > 0))
                        {
                            Trainer trainer = CreateTrainer();
                            trainer.Forename = header.InstructorFirstName;
                            trainer.Lastname = header.InstructorLastName;

                            if (!m_Personal.Trainer.ContainsKey(trainer.Key))
                            {
                                m_Personal.Trainer.Add(trainer.Key, trainer);
                            }
                            else
                            {
                                trainer =  m_Personal.Trainer[trainer.Key];
                            }
                            m_CurrentTrainer = trainer;
                            ti.Trainer = trainer;
                        }

                        if (header.DrivingCar.Trim().Length > 0)
                        {
                            Vehicle vehicle = CreateVehicle();

                            // The car text is split at the first space into manufacturer and
                            // model, so "Make Model X" gives manufacturer "Make" and model "Model
                            // X"; text without a space becomes the model only. The full text is
                            // kept as the description.
                            if (header.DrivingCar.Contains(" "))
                            {
                                string[] split = header.DrivingCar.Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                                vehicle.Manufacturer = split[0];
                                vehicle.Model = split[1];
                            }
                            else
                            {
                                vehicle.Model = header.DrivingCar;
                            }

                            vehicle.Description = header.DrivingCar;

                            // The loop does not stop at the first match, so when several stored
                            // vehicles share the Key the last one is used. Only a vehicle without
                            // any match is added to the list.
                            bool addToArray = true;
                            foreach (Vehicle va in m_Vehicle)
                            {
                                if (va.Key == vehicle.Key)
                                {
                                    vehicle = va;
                                    addToArray = false;
                                }
                            }

                            if (addToArray)
                            {
                                m_Vehicle.Add(vehicle);
                            }

                            ti.Vehicle = vehicle;
                        }

                        repeat = false;
                        // The .tra name is TripDescriptor, a space and the trip start formatted as
                        // yyyy-MM-dd_HH#mm. The '#' is not a date format specifier, so it is
                        // copied literally between the hours and the minutes.
                        string Filepath = Path + "\\" + ecoBase.TripDescriptor;
                        Filepath += " " + trip.Header.TripBegin.ToString("yyyy-MM-dd_HH#mm") + ".tra";

                        try
                        {
                            ret = Director.CreateDirectory(System.IO.Path.GetDirectoryName(Filepath));
                            if (ret)
                            {
                                // FileMode.CreateNew throws IOException when the file already
                                // exists, which leads to the overwrite question below.
                                fs = new FileStream(Filepath, FileMode.CreateNew, FileAccess.Write);
                                ret = trip.Write(fs);
                            }
                        }
                        catch (IOException)
                        {
                            // Answering No leaves repeat false, so continue ends the do-while and
                            // this trip is not added to the collection.
                            if (MessageBox.Show(m_ProjectForm, String.Format(Ressources.EcoProject.FileOverwrite, Filepath), Ressources.EcoProject.QuestionCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) continue;
                            else
                            {
                                // After deletion the pass is repeated, so the trip is read and
                                // written again before it is added.
                                Director.DeleteFile(Filepath);
                                repeat = true;
                                continue;
                            }
                        }
                        catch (Exception e)
                        {
                            if (MessageBox.Show(m_ProjectForm, e.Message, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel) { repeat = false; }
                        }
                        finally
                        {
                            if (fs != null) fs.Close();
                            fs = null;
                        }
                        // The trip is added, and its Filename switches from the imported source
                        // file to the .tra path built above.
                        m_TripCollection.Add(ti);
                        trip.Filename = Filepath;
                    }
                } while (repeat);
                // Set once for every input file, whether or not it was imported, and each
                // assignment also writes a backup snapshot.
                IsChanged = true;
            }


            // The window, if one is open, is refreshed once after all files so it shows the new
            // trips, people and vehicles.
            if (m_ProjectForm != null) m_ProjectForm.Refresh();
            return ret;
        }

        /// <summary>
        /// Imports one or multiple eco3 files with trip data.
        /// </summary>
        /// <param name="Filenames">Array with eco3 files.</param>
        /// <param name="trainee"></param>
        /// <param name="trainer"></param>
        /// <param name="fromCard"></param>
        /// <returns>True if succesfull.</returns>
        public bool ReadEcoTrips(string[] Filenames, Trainee trainee, Trainer trainer, bool fromCard)
        {
            // Imports binary trip files. For each file it reads the trip, resolves duplicate keys,
            // attaches the trainee, trainer and a vehicle (asking the user where the header does
            // not determine one), then moves or copies the file into the project and adds a
            // TripInformation. The result is true only when the last file read succeeded and the
            // project is marked as changed.
            AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
            bool ret = false;
            bool added = false;
            string Path;
            string checkPath = "";
            bool take4All = false;
            Vehicle vehicle = CreateVehicle();
            int trainCount = 0;
            
            Path = GenerateDirectoryName(ecoBase.DataPath, ecoBase.TrainingsDescriptor) + ecoBase.TripPath;

            // Count all tries to fetch trip details
            int successCount = 0;

            // Store last added trips info for trip indexes
            TripInformationCollection lastTrips = new TripInformationCollection();
            foreach (string filename in Filenames)
            {
                // A new, empty vehicle is started whenever the source folder changes, unless the
                // user ticked "take for all" earlier, so files from one folder share one vehicle
                // object.
                if (checkPath != System.IO.Path.GetDirectoryName(filename))
                {
                    if ((!take4All) || (vehicle == null)) vehicle = CreateVehicle();
                    checkPath = System.IO.Path.GetDirectoryName(filename);
                }

                Trip trip = new Trip();
                // The header is read in advance only to choose the Trip constructor; version 3
                // files get a Trip built for that version.
                EcoFileHeader header = EcoFileHelper.GetHeader(filename);
                if (header.TripVersion == 3)
                    trip = new Trip((int)header.TripVersion);
                trip.Progress += new EcoFile.ProgressEventHandler(ecoFile_Progress);
                FileStream fs = null;
                bool repeat = true;
                do
                {
                    try
                    {
                        fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                        ret = trip.Read(fs);
                        // Both counters advance only when Read returns without an exception.
                        // trainCount becomes the trip's Index, so the third file read in this call
                        // gets Index 3, which GetRangeList uses to pick first and second trips.
                        successCount++;
                        trainCount++;
                        repeat = false;
                    }
                    catch (Exception e)
                    {
                        ret = false;
                        if (MessageBox.Show(m_ProjectForm, e.Message + " '" + filename + "'", Ressources.EcoProject.ErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Cancel) repeat = false;
                    }
                    finally
                    {
                        if (fs != null) fs.Close();
                        fs = null;
                        // The checksum warning runs in finally, so it appears after every attempt,
                        // including failed ones. Cancel sets the ignore flag, which silences the
                        // warning for the rest of this import and for later imports until a Load
                        // resets it.
                        if ((trip.CheckSumErrors != 0)&&(!m_bIgnoreCheckSumError))
                        {
                            if (MessageBox.Show(String.Format(Ressources.EcoProject.CheckSumError, System.IO.Path.GetFileName(filename), trip.CheckSumErrors), Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Error) == DialogResult.Cancel) m_bIgnoreCheckSumError = true;
                        }
                    }
                } while (repeat);

                if (ret)
                {
                    trip.Filename = filename;

                    // Ermitteln des Pfads innerhalb des Projekts
                    if (Filename == "")
                    {
                        Path = ecoBase.DataPath + "\\temp";
                        if (!Director.CreateDirectory(Path, true))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        Path = System.IO.Path.GetDirectoryName(Filename);
                    }

                    TripInformation ti = new TripInformation();
                    ti.Project = this;
                    ti.Trip = trip;

                    // Tripindex ermitteln
                    ti.Index = trainCount;

                    // When a trip with the same key already exists the user chooses. Yes assigns
                    // the values 0, 1, 2 and so on to Identifier slot 3 and rekeys until the key
                    // is free, then saves the trip back to its source file. No skips the file and
                    // lowers successCount, never below 0.
                    if (m_TripCollection.ContainsTripKey(ti.Trip.Key))
                    {
                        Ressources.EcoProject.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                        if (MessageBox.Show(GetForm(), String.Format(Ressources.EcoProject.TripExists, ti.Trip.ToString()), Ressources.EcoProject.QuestionCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                        {
                            uint cnt = 0;
                            // Identifier is read, modified and assigned back as a whole array
                            // before ReKeying, so the header receives the changed slot.
                            do
                            {
                                uint[] identifier = ti.Trip.Header.Identifier;
                                identifier[3] = cnt;
                                ti.Trip.Header.Identifier = identifier;

                                cnt++;
                                ti.Trip.ReKeying();


                            } while (m_TripCollection.ContainsTripKey(ti.Trip.Key));

                            ti.Trip.SaveAs(trip.Filename);  
                        }
                        else
                        {
                            successCount = successCount > 0 ? successCount - 1 : 0;
                            continue;
                        }
                    }

                    // Trainee auswählen.
                    if (trainee != null)
                    {
                        // An explicitly passed trainee is used for every file in this call.
                        ti.Trainee = trainee;
                    }
                    else if ((ecoBase.AutoReadTrip) && (ecoBase.AutoGenerateDriver))
                    {
                        // With both auto settings on, a trainee named DriverDescriptor plus its
                        // Identifier is created once. Because it is assigned to the trainee
                        // parameter, the following files in this call reuse it instead of creating
                        // new ones.
                        trainee = CreateTrainee();
                        trainee.Lastname = ecoBase.DriverDescriptor;
                        trainee.Forename = trainee.Identifier.ToString();
                        m_CurrentDriver = trainee;
                        m_Personal.Trainees.Add(trainee.Key, trainee);
                        ti.Trainee = m_CurrentDriver;
                    }

                    if (trainer != null)
                    {
                        ti.Trainer = trainer;
                    }

                    // The device serial from the header is stored on the vehicle before any of the
                    // branches below decide which vehicle the trip gets.
                    vehicle.Device = trip.Header.Serial.ToString();

                    // Identifier an Fahrzeug rankleben.
                    if ((vehicle.IsEmpty) && (trip.Header.Identifier[2] == 0))
                    {
                        // No vehicle yet and header slot 2 is 0, so the user picks or enters one,
                        // and the dialog lists the project's vehicles. A confirmed, non-empty
                        // vehicle is added if new, and the "take for all" choice keeps it for
                        // later folders.
                        Form vehicleForm = vehicle.GetForm();

                        if (Vehicles.Count > 0)
                        {
                            Vehicle[] vehies = new Vehicle[Vehicles.Count];
                            Vehicles.CopyTo(vehies, 0);
                            ((VehicleInputForm)vehicleForm).AvailableVehicles = vehies;
                        }

                        vehicleForm.StartPosition = FormStartPosition.CenterParent;
                        vehicleForm.Text = String.Format(Ressources.EcoProject.Vehicle4Trip, (trip.Header.TripBegin.ToShortDateString() + " " + trip.Header.TripBegin.ToShortTimeString()));
                        if ((Filenames.Length > 1)&&(vehicleForm is VehicleInputForm)) ((VehicleInputForm)vehicleForm).ShowTake4AllCheckBox = true;
                        if (vehicleForm.ShowDialog(m_ProjectForm) == DialogResult.OK)
                        {
                            vehicle = (Vehicle)((IEcoObjectForm)vehicleForm).BaseObject;
                            if (!vehicle.IsEmpty)
                            {
                                if (vehicleForm is VehicleInputForm) take4All = ((VehicleInputForm)vehicleForm).Take4All;
                                else take4All = true;
                                if (!m_Vehicle.Contains(vehicle))
                                {
                                    m_Vehicle.Add(vehicle);
                                }
                                ti.Vehicle = vehicle;
                            }
                        }
                    }
                    else if ((vehicle.IsEmpty) && (trip.Header.Identifier[2] != 0))
                    {
                        // Header slot 2 is non-zero, so it is used as a code to find matching
                        // manufacturers. With no match the user is asked exactly as in the branch
                        // above.
                        Collection<Manufacturer> manus = vehicle.Find((int)trip.Header.Identifier[2], 0);
                        if ((manus == null) || (manus.Count == 0))
                        {
                            Form vehicleForm = vehicle.GetForm();

                            if (Vehicles.Count > 0)
                            {
                                Vehicle[] vehies = new Vehicle[Vehicles.Count];
                                Vehicles.CopyTo(vehies, 0);
                                ((VehicleInputForm)vehicleForm).AvailableVehicles = vehies;
                            }

                            vehicleForm.StartPosition = FormStartPosition.CenterParent;
                            vehicleForm.Text = String.Format(Ressources.EcoProject.Vehicle4Trip, (trip.Header.TripBegin.ToShortDateString() + " " + trip.Header.TripBegin.ToShortTimeString()));
                            if (Filenames.Length > 1) ((VehicleInputForm)vehicleForm).ShowTake4AllCheckBox = true;
                            if (vehicleForm.ShowDialog(m_ProjectForm) == DialogResult.OK)
                            {
                                vehicle = (Vehicle)((IEcoObjectForm)vehicleForm).BaseObject;
                                if (!vehicle.IsEmpty)
                                {
                                    take4All = ((VehicleInputForm)vehicleForm).Take4All;
                                    if (!m_Vehicle.Contains(vehicle))
                                    {
                                        m_Vehicle.Add(vehicle);
                                    }
                                    ti.Vehicle = vehicle;
                                }
                            }
                        }
                        else if ((manus != null)&&(manus.Count > 0))
                        {
                            Manufacturer manufacturer = null;
                            Model model = null;
                            string desciption = "";

                            // Several matching manufacturers: the dialog gets them through a
                            // ManufacturerList property found by reflection, and the list is
                            // skipped silently when the form has no such property.
                            if ((manus.Count == 0) || (manus.Count > 1))
                            {
                                Form vehicleForm = vehicle.GetForm();
                                vehicleForm.StartPosition = FormStartPosition.CenterParent;
                                vehicleForm.Text = String.Format(Ressources.EcoProject.Vehicle4Trip, (trip.Header.TripBegin.ToShortDateString() + " " + trip.Header.TripBegin.ToShortTimeString()));
                                if (Filenames.Length > 1) ((VehicleInputForm)vehicleForm).ShowTake4AllCheckBox = true;

                                if (manus.Count > 1)
                                {
                                    Manufacturer[] manuArray = new Manufacturer[manus.Count];
                                    manus.CopyTo(manuArray, 0);
                                    PropertyInfo manufacturerList = vehicleForm.GetType().GetProperty("ManufacturerList");
                                    if (manufacturerList != null) manufacturerList.SetValue(vehicleForm, manuArray, null);
                                }

                                if (vehicleForm.ShowDialog(m_ProjectForm) == DialogResult.OK)
                                {
                                    vehicle = (Vehicle)((IEcoObjectForm)vehicleForm).BaseObject;
                                    if (!vehicle.IsEmpty)
                                    {
                                        take4All = ((VehicleInputForm)vehicleForm).Take4All;
                                        if (!m_Vehicle.Contains(vehicle))
                                        {
                                            m_Vehicle.Add(vehicle);
                                        }
                                        ti.Vehicle = vehicle;
                                    }
                                }
                            }
                            else if (manus.Count == 1)
                            {
                                // Exactly one manufacturer: with exactly one model the vehicle is
                                // filled in without a dialog; with none or several models the
                                // dialog opens with that manufacturer preselected through
                                // reflection.
                                manufacturer = manus[0];
                                if ((manufacturer.Models.Count == 0) || (manufacturer.Models.Count > 1))
                                {
                                    Form vehicleForm = vehicle.GetForm();

                                    Manufacturer[] manus2 = new Manufacturer[manus.Count];
                                    manus.CopyTo(manus2, 0);
                                    PropertyInfo manufacturerList = vehicleForm.GetType().GetProperty("ManufacturerList");
                                    if (manufacturerList != null) manufacturerList.SetValue(vehicleForm, manus2, null);

                                    PropertyInfo enabled = vehicleForm.GetType().GetProperty("EnableManufacturer"); 
                                    if (enabled != null) enabled.SetValue(vehicleForm, true, null);

                                    PropertyInfo selectedManufacturer = vehicleForm.GetType().GetProperty("SelectedManufacturer"); 
                                    if (selectedManufacturer != null) selectedManufacturer.SetValue(vehicleForm, manufacturer, null);

                                    if (Filenames.Length > 1) ((VehicleInputForm)vehicleForm).ShowTake4AllCheckBox = true;
                                    if (vehicleForm.ShowDialog(m_ProjectForm) == DialogResult.OK)
                                    {
                                        vehicle = (Vehicle)((IEcoObjectForm)vehicleForm).BaseObject;
                                        if (!vehicle.IsEmpty)
                                        {
                                            take4All = ((VehicleInputForm)vehicleForm).Take4All;
                                            if (!m_Vehicle.Contains(vehicle))
                                            {
                                                m_Vehicle.Add(vehicle);
                                            }
                                            ti.Vehicle = vehicle;
                                        }
                                    }
                                }
                                else if (manufacturer.Models.Count == 1)
                                {
                                    model = manufacturer.Models[0];
                                    desciption = manufacturer.Models[0].GetDefaultName();
                                }
                            }

                            // Manufacturer and model names are taken for the configured language,
                            // and any exception during that lookup falls back to the default name.
                            if (manufacturer != null)
                            {
                                try { vehicle.Manufacturer = manufacturer.Names[ecoBase.Language]; }
                                catch { vehicle.Manufacturer = manufacturer.GetDefaultName(); }
                            }

                            if (model != null)
                            {
                                try { vehicle.Model = model.Names[ecoBase.Language]; }
                                catch { vehicle.Model = model.GetDefaultName(); }
                                vehicle.Identifier = (int)trip.Header.Identifier[2];
                                // The fuel type follows the model code that equals header slot 2:
                                // Diesel when CodeDiesel matches, otherwise Petrol when CodePetrol
                                // matches, and unchanged when neither does.
                                if (model.CodeDiesel == (int)trip.Header.Identifier[2]) vehicle.FuelType = FuelTypes.Diesel;
                                else if (model.CodePetrol == (int)trip.Header.Identifier[2]) vehicle.FuelType = FuelTypes.Petrol;
                                vehicle.Description = desciption;
                                vehicle.Device = trip.Header.Serial.ToString();
                            }

                            // In this branch the vehicle is stored and attached after the
                            // manufacturer handling, whichever path above was taken.
                            if (!m_Vehicle.Contains(vehicle))
                            {
                                m_Vehicle.Add(vehicle);
                            }
                            ti.Vehicle = vehicle;
                        }
                    }
                    else
                    {
                        // The vehicle was already filled in by an earlier file of the same folder,
                        // or kept through "take for all", so it is attached directly.
                        if (!m_Vehicle.Contains(vehicle))
                        {
                            m_Vehicle.Add(vehicle);
                        }
                        ti.Vehicle = vehicle;

                    }


                    // Identifier an ti rankleben
                    if ((ti.Vehicle != null) && (ti.Trip != null))
                    {
                        // The vehicle's Identifier is copied into header slot 2, the same slot
                        // that was read above to look up manufacturers.
                        ti.Trip.Header.Identifier[2] = (uint)ti.Vehicle.Identifier;
                    }

                    // Speichern
                    string fullFilename = Path + "\\";
                    // Trips go to Path\TripPath when that subfolder exists, otherwise straight
                    // into Path, which is the project directory or DataPath\temp.
                    if (System.IO.Directory.Exists(fullFilename + ecoBase.TripPath)) fullFilename += ecoBase.TripPath + "\\";

                    // Card imports are moved and renamed to TripDescriptor plus the trip start.
                    // MoveFile receives the target by reference, and whatever path it leaves
                    // becomes the trip's filename. A failed move ends the import with false.
                    if (fromCard)
                    {
                        fullFilename += ecoBase.TripDescriptor;
                        fullFilename += " " + trip.Header.TripBegin.ToString("yyyy-MM-dd_HH#mm") + ".tra";
                        if (!Director.MoveFile(filename, ref fullFilename)) return false;
                    }
                    else
                    {
                        // Other imports are copied under their original name. CopyFile returns the
                        // path it used, or null, which ends the whole import with false.
                        fullFilename += System.IO.Path.GetFileName(filename);
                        string newFullFilename = Director.CopyFile(filename, fullFilename);
                        if (newFullFilename == null) return false;
                        else { fullFilename = newFullFilename; }
                    }
                    trip.Filename = fullFilename;
                    ti.Filename = "";

                    lastTrips.Add(ti);

                    m_TripCollection.Add(ti);
                    IsChanged = true;
                }
            }
            // ret reflects the last file processed, so the result is true only when that file was
            // read and the project is marked as changed.
            if ((ret)&&(IsChanged))
            {
                added = true;
                if (m_ProjectForm != null) m_ProjectForm.Refresh();
            }

            // The success message appears only for card imports and shows the files read minus any
            // duplicates the user declined.
            if (successCount != 0)
            {
                if (fromCard)
                {
                    Ressources.EcoProject.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                    MessageBox.Show(GetForm()
                            , String.Format(Ressources.EcoProject.LoadSuccess, successCount)
                            , Ressources.EcoProject.HintCaption
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);
                }
            }

            // These were set by ReadDriver and are cleared after each trip import, whatever the
            // result.
            m_LastChipCardDriver = null;
            m_LastChipCardTrainer = null;

            lastTrips.Sort();

            return added;
        }

        /// <summary>
        /// Forwards progress from a Trip being read, with the project as sender, to whoever
        /// subscribes to Progress.
        /// </summary>
        private void ecoFile_Progress(object sender, EcoFile.ProgressEventArgs e)
        {
            if (Progress != null) Progress.Invoke(this, e);
        }

        #endregion
		#region EcoObject
		public bool New(Form Parent)
		{
			// A fresh Personal is created before the dialog opens, so even a cancelled dialog
			// leaves the project without its previous trainees and trainers.
			m_Personal = new Personal();
			ProjectInputForm form = new ProjectInputForm();

			form.Project = this;
			form.IsEditMode = false;
			if (form.ShowDialog(Parent) == DialogResult.OK)
			{
				// After OK the window is created through GetForm(Parent), shown and refreshed.
				// Setting IsChanged writes the first backup snapshot.
				m_ProjectForm = (ProjectForm)GetForm(Parent);
				m_ProjectForm.Project = this;
				m_IsNewWindow = true;
				m_ProjectForm.Show();
				m_ProjectForm.Refresh();
				IsChanged = true;
				return true;
			}
			else return false;
		}

		public bool Close()
		{
			AlbeVioBase ecoBase = AlbeVioBase.GetInstance();

			// The UI culture of the current thread is switched to the configured language so that
			// the prompt and later UI text use it.
			CultureInfo customCulture = new CultureInfo(ecoBase.Language);
			System.Threading.Thread.CurrentThread.CurrentUICulture  = customCulture;


			// The user is asked when the project has never been saved (no base directory and no
			// filename) or has unsaved changes.
			if (((m_BaseDirectory == "")&&(Filename == "")) || (IsChanged))
			{
				DialogResult dr = MessageBox.Show(m_ProjectForm, String.Format(Ressources.EcoProject.NotSavedYet, m_Name), Ressources.EcoProject.WarningCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
				if (dr == DialogResult.Yes)
				{
                    // Yes deletes the files queued by DeleteObject and saves into DataPath; the
                    // result of Save is not checked.
                    if (m_deletableFiles.Count > 0)
                    {
                        foreach (string file in m_deletableFiles)
                        {
                            Director.DeleteFile(file);
                        }
                    }

					Save(ecoBase.DataPath);
				}

				// Cancel returns false without raising IsClosing, so the project stays open.
				if (dr == DialogResult.Cancel) return false;
				
				if (dr == DialogResult.No) 
				{
					// No clears the changed flag, which through the setter deletes the backup
					// file, and then forgets the backup path.
					IsChanged = false;
					m_BackupFilename = "";
				}
			}

			if (IsClosing != null) IsClosing(this, new EventArgs());
			return true;
		}

        /// <summary>
        /// It combines the value of BasePath and Descriptor with the project file name. 
        /// </summary>
        /// <param name="BasePath">Base path where the subproject directory should lie in consists 
        /// of the descriptor, location, date of project.</param>
        /// <param name="Descriptor">Individual prefix name.</param>
        /// <returns>Full qualified path of the project file.</returns>
		public string GenerateFullPath(string BasePath, string Descriptor)
		{
			// Joins the generated subproject directory and the generated project file name with
			// the platform separator.
			string fn = GenerateDirectoryName(BasePath, Descriptor);
			return fn + System.IO.Path.DirectorySeparatorChar.ToString() + GenerateFilename(Descriptor);
		}

        /// <summary>
        /// Generates the folder which holds all trip, driver, trainer and vehicle 
        /// files of a subproject.
        /// </summary>
        /// <param name="BasePath"></param>
        /// <param name="Descriptor"></param>
        /// <returns></returns>
        public string GenerateDirectoryName(string BasePath, string Descriptor)
        {
            // The project name and location, joined by a space, form the location part of the
            // directory name.
            return GenerateDirectoryName(BasePath, Descriptor, m_Name + " " + m_Location, m_StartTime);
        }

        /// <summary>
        /// Generates a cleaned directory name below BasePath from the descriptor, the start time
        /// and the location. It is especially designed for subproject folders.
        /// </summary>
        /// <param name="BasePath">Path for the directory.</param>
        /// <param name="Descriptor">Individual prefix name.</param>
        /// <param name="Location">Location appended to the directory name.</param>
        /// <param name="StartTime">DateTime where the subproject begins.</param>
        /// <returns></returns>
		public string GenerateDirectoryName(string BasePath, string Descriptor, string Location, DateTime StartTime)
		{
            // Produces BasePath\Descriptor, a space, the start time as yyyy-MM-dd HH#mm, then a
            // space and the trimmed location if there is one, and passes the result through
            // Director.GetCleanDirectoryName. Trimming means an empty location adds no trailing
            // space.
            return Director.GetCleanDirectoryName(BasePath + "\\" + Descriptor + " " + StartTime.ToString("yyyy-MM-dd HH#mm") + (Location.Trim().Length > 0 ? " ": "") + Location.Trim());
		}

        /// <summary>
        /// Generates a filename with the start date and time of the subproject
        /// and an individual prefix.
        /// </summary>
        /// <param name="Descriptor">Individual prefix name.</param>
        /// <returns>File name withhout path.</returns>
		public string GenerateFilename(string Descriptor)
		{
            return GenerateFilename(Descriptor, m_Name + " " + m_Location, m_StartTime);
		}

        /// <summary>
        /// Generates a filename with the start date and time of the subproject
        /// and an individual prefix.
        /// </summary>
        /// <param name="Descriptor">Individual prefix name.</param>
        /// <param name="Location"></param>
        /// <param name="StartTime"></param>
        /// <returns>File name withhout path.</returns>
		public string GenerateFilename(string Descriptor, string Location, DateTime StartTime)
		{
            // Unlike the directory name the location is not trimmed, so the space before it is
            // always present; the .tpr name is then passed through Director.GetCleanFilename.
            return Director.GetCleanFilename(Descriptor + " " + StartTime.ToString("yyyy-MM-dd HH#mm") + " " + Location + ".tpr");
		}

        /// <summary>
        /// Only marks the object as deleted and queues its file; the object stays in the project's
        /// collections here. The file disappears on the next Save(string) or on a confirmed Close.
        /// </summary>
        public bool DeleteObject(IEcoObject ecoObject)
        {
            ecoObject.IsDeleted = true;
            m_deletableFiles.Add(ecoObject.Filename);
            IsChanged = true;
            return true;
        }

		/// <summary>
		/// Returns the first object of the named type whose file name, without its directory,
		/// equals filename, or null. Types are matched by their full name string, so a derived
		/// plug-in type passed in finds nothing.
		/// </summary>
		public IEcoObject FindByFilename(Type type, string filename)
		{
            if (type.ToString() == "PribeVo.eco.EcoDataLib.Trainee")
            {
                foreach (string key in m_Personal.Trainees.Keys)
                {
                    if (System.IO.Path.GetFileName(m_Personal.Trainees[key].Filename) == filename) { return m_Personal.Trainees[key]; }
                }
            }
			
			if (type.ToString() == "PribeVo.eco.EcoDataLib.Trainer")
			{
                foreach (string key in m_Personal.Trainer.Keys)
                {
                    if (System.IO.Path.GetFileName(m_Personal.Trainer[key].Filename) == filename) { return m_Personal.Trainer[key]; }
                }
			}

			if (type.ToString() == "PribeVo.eco.EcoVehicle.Vehicle")
			{
				foreach (Vehicle item in m_Vehicle)
				{
					if (System.IO.Path.GetFileName(item.Filename) == filename) { return item; }
				}
			}

			// For the Trip type the Trip inside each TripInformation is compared and returned; the
			// TripInformation case below compares the TripInformation's own Filename instead.
			if (type.ToString() == "PribeVo.eco.EcoTrip.Trip")
			{
                foreach (TripInformation item in m_TripCollection)
                {
                    if (System.IO.Path.GetFileName(item.Trip.Filename) == filename) { return item.Trip; }
                }
			}
			

			if (type.ToString() == "PribeVo.eco.EcoProject.TripInformation")
			{
                foreach (TripInformation item in m_TripCollection)
                {
                    if (System.IO.Path.GetFileName(item.Filename) == filename) { return item; }
                }
			}

			return null;
		}


		public Form GetTraineeForm()
		{
			// A throwaway instance is made through the plug-in factory, so the form returned
			// belongs to a plug-in type when one is registered.
			Trainee testTrain = CreateTrainee();
			return testTrain.GetForm();
		}
		public Form GetTrainerForm()
		{
			Trainer testTrain = CreateTrainer();
			return testTrain.GetForm();
		}
		public Form GetVehicleForm()
		{
			Vehicle testVehicle = CreateVehicle();
			return testVehicle.GetForm();
		}

		/// <summary>
		/// Saves the window geometry before the form goes away. The window is kept as maximized
		/// through slot 4, and clearing the field makes the next GetForm build and position a new
		/// window.
		/// </summary>
		private void ProjectForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (m_ProjectForm != null)
			{
				m_WindowInfo[0] = m_ProjectForm.Left;
				m_WindowInfo[1] = m_ProjectForm.Top;
				m_WindowInfo[2] = m_ProjectForm.Width;
				m_WindowInfo[3] = m_ProjectForm.Height;
				m_WindowInfo[4] = 0;

				if (m_ProjectForm.WindowState == FormWindowState.Maximized) m_WindowInfo[4] = 1;
			}

			m_ProjectForm = null;
		}

		#endregion
		#region IEco

        /// <summary>
        /// Retutns the Option Control for this class.
        /// </summary>
        /// <returns>The Option Control.</returns>
		public static Control GetOptionControl()
		{
			// Static, so the options control can be built without a project; it loads its own
			// settings through its IEcoOption implementation.
			ProjectReportOptions control = new ProjectReportOptions();
			((IEcoOption)control).LoadSettings();
			return control;
		}
		public Vehicle CreateVehicle()
		{
			// The first plug-in whose instance is a Vehicle decides the type, and a new object of
			// that runtime type is made with Activator.CreateInstance, which needs a public
			// parameterless constructor. With no such plug-in the base Vehicle is used. The
			// trainee and trainer factories below follow the same pattern.
			foreach (PlugInInformation pi in PlugInManager.PlugIns)
			{
				if (pi.PlugIn is Vehicle)
				{
					return (Vehicle)(Activator.CreateInstance(pi.PlugIn.GetType()));
				}
			}
			return new Vehicle();
		}

		public Trainee CreateTrainee()
		{
			foreach (PlugInInformation pi in PlugInManager.PlugIns)
			{
				if (pi.PlugIn is Trainee)
				{
					return (Trainee)(Activator.CreateInstance(pi.PlugIn.GetType()));
				}
			}
			return new Trainee();
		}

		public Trainer CreateTrainer()
		{
			foreach (PlugInInformation pi in PlugInManager.PlugIns)
			{
				if (pi.PlugIn is Trainer)
				{
					return (Trainer)(Activator.CreateInstance(pi.PlugIn.GetType()));
				}
			}
			return new Trainer();
		}

		#endregion
		#region EcoFileLib

		/// <summary>
		/// Creates the folder if it is missing, then saves each trainee into it. The first failure
		/// stops the loop and returns false, so the remaining trainees stay unsaved; the trainer,
		/// trip and vehicle helpers below work the same way.
		/// </summary>
		private bool SaveTrainees(string savePath)
		{
			bool retVal = true;

			if (!Directory.Exists(savePath))
			{
				if (!Director.CreateDirectory(savePath)) return false;
			}

			foreach (string key in m_Personal.Trainees.Keys)
			{
				if (!m_Personal.Trainees[key].Save(savePath))
				{
					retVal = false;
					break;
				}
			}

			return retVal;
		}

		private bool SaveTrainer(string savePath)
		{
			bool retVal = true;

			if (!Directory.Exists(savePath))
			{
				if (!Director.CreateDirectory(savePath)) return false;
			}

            foreach (string key in m_Personal.Trainer.Keys)
            {
				if (!m_Personal.Trainer[key].Save(savePath))
				{
					retVal = false;
					break;
				}
            }

			return retVal;
		}

		private bool SaveTrips(string savePath)
		{
			bool retVal = true;

			if (!Directory.Exists(savePath))
			{
				if (!Director.CreateDirectory(savePath)) return false;
			}
			foreach (TripInformation trip in m_TripCollection)
			{
				if (!trip.Save(savePath))
				{
					retVal = false;
					break;
				}
			}

			return retVal;
		}


		private bool SaveVehicle(string savePath)
		{
			bool retVal = true;

			if (!Directory.Exists(savePath))
			{
				if (!Director.CreateDirectory(savePath)) return false;
			}
			foreach (Vehicle vehi in m_Vehicle)
			{
				if (!vehi.Save(savePath))
				{
					retVal = false;
					break;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Setting this property also maintains a backup snapshot on disk: true writes the current
		/// state to a .bkp file, false deletes that file. While RestoringBackup is true every
		/// assignment is ignored.
		/// </summary>
		public bool IsChanged 
		{ 
			get { return base.IsChanged;} 
			set 
			{
				AlbeVioBase ecoBase = AlbeVioBase.GetInstance();

                if (!m_RestoringBackup)
                {
					base.IsChanged = value;
					if (value)
					{
						FileStream fs = null;
						try
						{
							// The backup name is created once: DataPath\backup\ plus a generated
							// name ending in .bkp with a timestamp suffix. The folder prefix is
							// added only when Director.CreateDirectory reports success.
							if (m_BackupFilename.Trim().Length == 0)
							{
								if (Director.CreateDirectory(ecoBase.DataPath + "\\backup"))
								{
									m_BackupFilename = ecoBase.DataPath + "\\backup\\";
								}
								m_BackupFilename += Director.GenerateFileName(".bkp", 5, "", "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
							}

							if (m_BackupFilename.Trim().Length > 0)
							{
								// FileMode.Create overwrites the previous snapshot, which
								// Save(Stream) then fills with the full project state. IO errors
								// are shown to the user, except a missing directory, which passes
								// silently.
								fs = new FileStream(m_BackupFilename, FileMode.Create, FileAccess.Write);
								Save(fs);
							}
						}
						catch (IOException e)
						{
							if (!(e is DirectoryNotFoundException)) MessageBox.Show(e.Message);
						}
						finally
						{
							if (fs != null) fs.Close();
						}

						// After each write the snapshot is moved to a freshly generated
						// timestamped name. If the move fails the exception is swallowed and the
						// old name stays in use.
						if (File.Exists(m_BackupFilename))
						{
							string newFilename = "";
							if (Director.CreateDirectory(ecoBase.DataPath + "\\backup"))
							{
								newFilename = ecoBase.DataPath + "\\backup\\";
							}
							newFilename += Director.GenerateFileName(".bkp", 5, "", "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));

							try
							{
								File.Move(m_BackupFilename, newFilename);
								m_BackupFilename = newFilename;
							}
							catch (Exception){}
						}
					}
					else
					{
						// A false value deletes the snapshot only when a name is recorded and the
						// file exists, then forgets the name.
						if (m_BackupFilename.Trim().Length > 0 && File.Exists(m_BackupFilename))
						{
							File.Delete(m_BackupFilename);
							m_BackupFilename = "";
						}
					}
                }
			}
		}

		/// <summary>
		/// Creates the window only on the first call, or after it was closed, and restores the
		/// saved geometry only when one of the first four slots is non-zero. Every call sets the
		/// window's Project back to this object.
		/// </summary>
		public override Form GetForm()
		{
			if (m_ProjectForm == null)
			{
				m_IsNewWindow = true;
				m_ProjectForm = new ProjectForm();
				m_ProjectForm.FormClosing += new FormClosingEventHandler(ProjectForm_FormClosing);
				if ((m_WindowInfo[0] != 0)||(m_WindowInfo[1] != 0)||(m_WindowInfo[2] != 0)||(m_WindowInfo[3] != 0))
				{
					m_ProjectForm.Location = new System.Drawing.Point(m_WindowInfo[0], m_WindowInfo[1]);
					m_ProjectForm.Size = new System.Drawing.Size(m_WindowInfo[2], m_WindowInfo[3]);
					if (m_WindowInfo[4] == 1) m_ProjectForm.WindowState = FormWindowState.Maximized;
				}
			}
			else
			{
				m_IsNewWindow = false;
			}
			m_ProjectForm.Project = this;

			return m_ProjectForm;
		}

		public override Form GetForm(Form Parent)
		{
			// The window becomes an MDI child only when Parent is an MDI container; Parent must
			// not be null.
			m_ProjectForm = (ProjectForm) GetForm();
			if (Parent.IsMdiContainer) m_ProjectForm.MdiParent = Parent;
			return m_ProjectForm;
		}

		/// <summary>
		/// Parses the snapshot format written by Save(Stream). Lines of the form Type=X start a
		/// record: a Project record is read here key by key until "-----" or a blank line, and
		/// other records are read by the object's own Load. The result is true only when no unknown
		/// key or type was seen.
		/// </summary>
		public override bool Load(TextReader textreader)
		{
			m_bIgnoreCheckSumError = false;
			int need = 0;
			do {
				string line = textreader.ReadLine();
				// A blank line or the end of the text ends the parse. Outer lines that are not
				// Type=... are skipped without being counted.
				if (line == null || line.Trim().Length == 0) break;
				string[] record = line.Split(new char[] {'='});
				if (record[0] == "Type")
				{
					if (record[1] == "Project") 
					{
						do {
							line = textreader.ReadLine();
							// Key, Path, Location, Name, Start and End go through the property
							// setters, so unless RestoringBackup is true the setters that raise
							// IsChanged also write a fresh snapshot. Each unknown key adds 1 to
							// need, and this record stops after the third unknown key.
							if (line == null || line.Trim().Length == 0 || line == "-----") break;
							record = line.Split(new char[] {'='});
							if (record[0] == "Key") Key = record[1];
							else if (record[0] == "Path") Filename = record[1];
							else if (record[0] == "Location") Location = record[1];
							else if (record[0] == "Name") Name = record[1];
							else if (record[0] == "Start") StartTime = DateTime.Parse(record[1]);
							else if (record[0] == "End") EndTime = DateTime.Parse(record[1]);
							else need++;
						} while (need < 3);
					}
					else if (record[1] == "Trainee") 
					{
						// Unlike Load(string), the snapshot parser builds base Trainee, Trainer
						// and Vehicle objects directly instead of using the plug-in factories.
						Trainee person = new Trainee();
						person.Load(textreader);
						m_Personal.Trainees.Add(person.Key, person);
					}
					else if (record[1] == "Trainer")
					{
						Trainer person = new Trainer();
						person.Load(textreader);
						m_Personal.Trainer.Add(person.Key, person);
					}
					else if (record[1] == "Vehicle") 
					{
						Vehicle Vehicle = new Vehicle();
						Vehicle.Load(textreader);
						m_Vehicle.Add(Vehicle);
					}
					else if (record[1] == "TripInformation") 
					{
						TripInformation tripInfo = new TripInformation();
						tripInfo.Project = this;
						tripInfo.Load(textreader);
						m_TripCollection.Add(tripInfo);
					}
					else if (record[1] == "DriverGroup")
					{
						DriverGroup group = new DriverGroup();
						group.Load(textreader);
						m_DriverGroups.Add(group);
					}
					else need++;
				}
			} while (need < 5);

            // After a clean parse each trainee's Group is replaced by the loaded DriverGroup whose
            // Key equals that group's GroupName, so trainees and groups share the same instances.
            if ((need == 0)&&(m_Personal.Trainees.Count > 0))
            {
                foreach (string key in m_Personal.Trainees.Keys)
                {
                    if (m_Personal.Trainees[key].Group != null)
                    {
                        foreach (DriverGroup item in m_DriverGroups)
                        {
                            if (item.Key == m_Personal.Trainees[key].Group.GroupName)
                            {
                                m_Personal.Trainees[key].Group = item;
                                break;
                            }
                        }
                    }
                }
            }

			// backupfile löschen
			if (need == 0) 
			{
				// Only a clean parse deletes the backup file; after an error the snapshot stays on
				// disk.
				if (m_BackupFilename.Trim().Length > 0 && File.Exists(m_BackupFilename))
				{
					File.Delete(m_BackupFilename);
				}
			}

			if (need != 0) return false;
			return true;
		}

		/// <summary>
		/// Loads a project from its .tpr file in three stages: the Project, Window and Settings
		/// sections, then the driver groups in the folder and its immediate subfolders, then
		/// trainees, trainers and vehicles, and finally the trips. Progress is reported at 0, then
		/// 50, then per file, then 100.
		/// </summary>
		public override bool Load(string Filepath)
		{
			m_bIgnoreCheckSumError = false;
			AlbeVioBase ecoBase = AlbeVioBase.GetInstance();

			string[] buffer = new string[] {};
						
			EcoFile.ProgressEventArgs pea = new EcoFile.ProgressEventArgs(EcoFile.ProgressEventArgs.ProgressTypes.Loading, 0);
			if (Progress != null)
			{
				pea.ProgressMessage = "Loading... Settings";
				pea.Percent = 0;
				pea.ProgressType = EcoFile.ProgressEventArgs.ProgressTypes.Calculating;
				Progress.Invoke(this, pea);
			}
			try 
			{
				// A missing file in this or either of the two following section reads shows a
				// message and returns false.
				buffer = Profiler.GetSection("Project", Filepath);

                foreach (string line in buffer)
                {
                    // The split is limited to two parts, so a value may itself contain '='.
                    string[] actPair = line.Split(new char[] { '=' }, 2);
                    if (actPair[0].Trim().Length > 0)
                    {
                        if (actPair[0] == "State")
                        {
                            // An example project is first copied into DataPath under the same
                            // folder name, replacing any existing folder of that name. The State
                            // line is then removed from the copy and the copy is loaded instead,
                            // so the example itself stays unchanged.
                            if (actPair[1] == "Example")
                            {
                                string exampleDir = Path.GetDirectoryName(Filepath);
                                string name = Path.GetFileName(exampleDir);
                                string destDir = ecoBase.DataPath + Path.DirectorySeparatorChar + name;
                                if (Directory.Exists(destDir))
                                {
                                    Directory.Delete(destDir, true);
                                }
                                if (Director.CopyDirectory(exampleDir, ref destDir))
                                {
                                    string newFilepath = destDir + Path.DirectorySeparatorChar + Path.GetFileName(Filepath);
                                    buffer = Profiler.GetSection("Project", newFilepath);

                                    // The array has one slot fewer than the section, for the State
                                    // line that is dropped.
                                    string[] projectPair = new string[buffer.Length - 1];
                                    int i = 0;
                                    foreach (string line2 in buffer)
                                    {
                                        if (!line2.StartsWith("State")) { projectPair[i++] = line2; }
                                    }

                                    Profiler.WriteSection("Project", projectPair, newFilepath);
                                    return Load(newFilepath);
                                }
                            }
                        }
                    }
                }
			}
			catch (FileNotFoundException)
			{
				string missing = String.Format(Ressources.EcoProject.FileNotFound, System.IO.Path.GetFileName(Filepath), System.IO.Path.GetDirectoryName(Filepath));
				MessageBox.Show(m_ProjectForm, missing, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}


            foreach (string line in buffer)
            {
                string[] actPair = line.Split(new char[] { '=' }, 2);
                if (actPair[0].Trim().Length > 0)
                {
                    switch (actPair[0])
                    {
                        case "Guid":
                            Key = actPair[1];
                            break;
                        case "Name":
                            m_Name = actPair[1];
                            break;
                        case "Location":
                            m_Location = actPair[1];
                            break;
                        case "OutputMiles":
                            m_OutputMiles = bool.Parse(actPair[1]);
                            break;
                        case "OutputGallons":
                            m_OutputGallons = bool.Parse(actPair[1]);
                            break;
                        case "OutputDistancePerVolume":
                            // The two keys set one field. DistancePerVolume=false resets the field
                            // to Standard, while VolumePerHour=false changes nothing, so the order
                            // of the lines matters. Save writes DistancePerVolume first, which
                            // keeps a round trip correct.
                            m_OutputAverageConsume = (bool.Parse(actPair[1]) ? AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume : AlbeVioBase.OutputAverageConsumeTypes.Standard);
                            break;
                        case "OutputVolumePerHour":
                            // Both keys set the same field: this one only when true, so it does not undo the first.
                            if (bool.Parse(actPair[1])) m_OutputAverageConsume = AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour;
                            break;
                        case "OutputAbsEmission":
                            m_OutputAbsoluteEmission = bool.Parse(actPair[1]);
                            break;
                        case "OutputSaving":
                            m_OutputSaving = bool.Parse(actPair[1]);
                            break;
                        case "Currency":
                            m_Currency = actPair[1];
                            break;
                        case "CurrencyCulture":
                            m_CurrencyCulture = actPair[1];
                            break;
                        case "DieselPrice":
                            m_DieselPrice = decimal.Parse(actPair[1]);
                            break;
                        case "PetrolPrice":
                            m_PetrolPrice = decimal.Parse(actPair[1]);
                            break;
                        case "DistancePerYear":
                            m_DistancePerYear = int.Parse(actPair[1]);
                            break;
                        case "HourPerYear":
                            m_HourPerYear = int.Parse(actPair[1]);
                            break;
                        case "TimeFormat":
                            m_TimeFormat = actPair[1];
                            break;
                        case "Precision":
                            m_Precision = Convert.ToInt32(actPair[1]);
                            break;
                        case "PercentFormat":
                            // A trailing percent sign is removed: "P2 %" becomes "P2 " after
                            // Substring and then "P2" after Trim, while "P2" is kept unchanged.
                            m_PercentFormat = (actPair[1].Trim().EndsWith("%") ? actPair[1].Substring(0, actPair[1].Length-1).Trim() : actPair[1].Trim());
                            break;
                        // The key has to match the spelling that Save(string) writes exactly, or
                        // the value is ignored on load.
                        case "Beautiyfy":
                            Beautify = bool.Parse(actPair[1]);
                            break;
                        case "BeautifyFirstTrip":
                            BeautifyFirstTrip = bool.Parse(actPair[1]);
                            break;
                        case "Begin":
                            // The dates are parsed with the current culture. Save(string) writes
                            // them as yyyy/MM/dd HH:mm, so the seconds of the start and end times
                            // do not survive a round trip.
                            m_StartTime = Convert.ToDateTime(actPair[1]);
                            break;
                        case "End":
                            m_EndTime = Convert.ToDateTime(actPair[1]);
                            break;
                        case "BasePath":
                            m_BaseDirectory = actPair[1];
                            break;
                    }
                }
            }

			try 
			{
				// Window geometry is read into the slot order used by GetForm and
				// ProjectForm_FormClosing.
				buffer = Profiler.GetSection("Window", Filepath);
			}
			catch (FileNotFoundException)
			{
				string missing = String.Format(Ressources.EcoProject.FileNotFound, System.IO.Path.GetFileName(Filepath), System.IO.Path.GetDirectoryName(Filepath));
				MessageBox.Show(m_ProjectForm, missing, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

            foreach (string line in buffer)
            {
                string[] actPair = line.Split(new char[] { '=' }, 2);
                if (actPair[0].Trim().Length > 0)
                {
                    switch (actPair[0])
                    {
                        case "Left":
                            m_WindowInfo[0] = Convert.ToInt32(actPair[1]);
                            break;
                        case "Top":
                            m_WindowInfo[1] = Convert.ToInt32(actPair[1]);
                            break;
                        case "Width":
                            m_WindowInfo[2] = Convert.ToInt32(actPair[1]);
                            break;
                        case "Height":
                            m_WindowInfo[3] = Convert.ToInt32(actPair[1]);
                            break;
                        case "Maximized":
                            m_WindowInfo[4] = Convert.ToInt32(actPair[1]);
                            break;
                    }
                }
            }

            try
            {
                buffer = Profiler.GetSection("Settings", Filepath);
            }
            catch (FileNotFoundException)
            {
                string missing = String.Format(Ressources.EcoProject.FileNotFound, System.IO.Path.GetFileName(Filepath), System.IO.Path.GetDirectoryName(Filepath));
                MessageBox.Show(m_ProjectForm, missing, Ressources.EcoProject.ErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            foreach (string line in buffer)
            {
                string[] actPair = line.Split(new char[] { '=' }, 2);
                if (actPair[0].Trim().Length > 0)
                {
                    switch (actPair[0])
                    {
                        case "HideVehicle":
                            // An empty value counts as false instead of being passed to
                            // Convert.ToBoolean.
                            if (actPair[1].Trim().Length > 0) m_HideVehicleInBrowser = Convert.ToBoolean(actPair[1]);
                            else m_HideVehicleInBrowser = false;
                            break;
                        case "HideTrainer":
                            if (actPair[1].Trim().Length > 0) m_HideTrainerInBrowser = Convert.ToBoolean(actPair[1]);
                            else m_HideTrainerInBrowser = false;
                            break;
                    }
                }
            }
			
            // The setter of the base class is used here, which assigns the project path without
            // going through this class's property.
            base.Filename = Filepath;

			if (Progress != null)
			{
				pea.ProgressMessage = "Loading... Data";
				pea.Percent = 50;
				pea.ProgressType = EcoFile.ProgressEventArgs.ProgressTypes.Calculating;
				Progress.Invoke(this, pea);
			}

			// The base directory is always taken from the location of the loaded file, which
			// overrides the BasePath key read above.
			m_BaseDirectory = System.IO.Path.GetDirectoryName(Filepath);
			if (Directory.Exists(m_BaseDirectory))
			{
				// There are all EcoData-Files
				int count = 0;

				// Estimated file total used for the progress percentage: .tr? and .dgp files in
				// the base folder, plus one, plus every file in each subfolder. With 4, 1 and 15
				// the total is 20, and after 5 loaded files the progress shows 25.
				string[] filenames = Directory.GetFiles(m_BaseDirectory, "*.tr?");
                count += filenames.Length;
                filenames = Directory.GetFiles(m_BaseDirectory, "*.dgp");
                count += filenames.Length;
                string[] dirnames = Directory.GetDirectories(m_BaseDirectory);
				count++;		// number of subdirs
				foreach (string subDir in dirnames)
				{
					filenames = Directory.GetFiles(subDir);
					count += filenames.Length;
				}

                Collection<string> tripfilenames = new Collection<string>();

				int successFiles = 0;
				dirnames = Directory.GetDirectories(m_BaseDirectory);
                // The base folder is appended after its subfolders, so the passes below also scan
                // the project's own files, and scan them last.
                string[] tmpDirnames = new string[dirnames.Length + 1];
                dirnames.CopyTo(tmpDirnames, 0);
                tmpDirnames[dirnames.Length] = m_BaseDirectory;
                dirnames = tmpDirnames;

                // The first pass loads only the driver groups, so the trainees loaded in the
                // second pass can be attached to a group by its file name.
                foreach (string groupDir in dirnames)
                {
                    filenames = Directory.GetFiles(groupDir);
                    foreach (string filename in filenames)
                    {
                        if (Progress != null)
                        {
                            pea.ProgressMessage = System.IO.Path.GetFileName(filename);
                            pea.Percent = (int)(((decimal)successFiles / (decimal)count) * 100);
                            pea.ProgressType = EcoFile.ProgressEventArgs.ProgressTypes.Loading;
                            Progress.Invoke(this, pea);
                        }
                        switch (Path.GetExtension(filename).ToLower())
                        {
                            case ".dgp":
                                DriverGroup group = new DriverGroup();
                                group.Load(filename);
                                m_DriverGroups.Add(group);
                                successFiles++;
                                break;
                        }
                    }
                }

				// The second pass loads people and vehicles through the plug-in factories and only
				// collects the trip files; files that fail to load are skipped and not counted.
				foreach (string groupDir in dirnames)
				{
					filenames = Directory.GetFiles(groupDir);
					foreach (string filename in filenames)
					{
						if (Progress != null)
						{
						pea.ProgressMessage = System.IO.Path.GetFileName(filename);
						pea.Percent = (int)(((decimal)successFiles / (decimal)count) * 100);
						pea.ProgressType = EcoFile.ProgressEventArgs.ProgressTypes.Loading;
						Progress.Invoke(this, pea);
						}
						switch (Path.GetExtension(filename).ToLower())
						{
							case ".tre":
								Trainee trainee = CreateTrainee();
								if (!trainee.Load(filename)) continue;
                                string[] groups = Profiler.GetSection("Group", filename);
                                if (groups.Length > 0)
                                {
                                    // The first line of the trainee's Group section is split at
                                    // '='. Its value is compared with each group's bare file name,
                                    // and the first matching group gets the trainee.
                                    string[] groupPair = groups[0].Split(new char[] { '=' });
                                    foreach (DriverGroup item in m_DriverGroups)
                                    {
                                        if (System.IO.Path.GetFileName(item.Filename) == groupPair[1])
                                        {
                                            item.Trainees.Add(trainee);
                                            trainee.Group = item;
                                            break;
                                        }
                                    }
                                }
                                if (!m_Personal.Trainees.ContainsKey(trainee.Key))
                                {
                                    m_Personal.Trainees.Add(trainee.Key, trainee);
                                }
								successFiles++;
								break;
							case ".tai":
								Trainer trainer = CreateTrainer();
								if (!trainer.Load(filename)) continue;
								if (!m_Personal.Trainer.ContainsKey(trainer.Key))
								{
									m_Personal.Trainer.Add(trainer.Key, trainer);
								}
								successFiles++;
								break;
							case ".tvi":
								Vehicle vehicle = CreateVehicle();
								if (!vehicle.Load(filename)) continue;
								m_Vehicle.Add(vehicle);
								successFiles++;
								break;
							case ".tri":
								tripfilenames.Add(filename);
								break;
						}
					}
				}

                bool ignoreRest = false;

                // Trips are loaded last because TripInformation.Load works with this project's
                // people and vehicles, which are loaded by then. A user's choice to ignore
                // checksum errors is carried on from one trip to the next.
                foreach (string filename in tripfilenames)
                {
                    TripInformation tripInfo = new TripInformation();
                    tripInfo.IgnoreCheckSumError = ignoreRest;
                    tripInfo.Project = this;
                    if (Progress != null)
                    {
                        pea.ProgressMessage = System.IO.Path.GetFileName(filename);
                        pea.Percent = (int)(((decimal)successFiles / (decimal)count) * 100);
                        pea.ProgressType = EcoFile.ProgressEventArgs.ProgressTypes.Loading;
                        Progress.Invoke(this, pea);
                    }
                    if (tripInfo.Load(filename))
                    {
                        m_TripCollection.Add(tripInfo);
                        successFiles++;
                    }
                    else
                    {
                        // A trip file whose Load returns false is deleted from disk.
                        File.Delete(filename);
                    }

                    ignoreRest = tripInfo.IgnoreCheckSumError;
                }
			}

            if (Progress != null)
            {
                pea.Percent = 100;
                pea.ProgressType = EcoFile.ProgressEventArgs.ProgressTypes.Ready;
                Progress.Invoke(this, pea);
            }
			// Clearing the flag also deletes any leftover backup snapshot.
			IsChanged = false;
			if (m_ProjectForm != null) m_ProjectForm.Refresh();
			return true;
		}

		/// <summary>
		/// Filepath is the base data folder, not a file; the subproject folder and the .tpr name
		/// are derived from it unless the project already has a file that still exists.
		/// </summary>
		public override bool Save(string Filepath)
		{
            AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
            bool retVal = true;
			string subDir;
            string tripPath, driverPath, trainerPath, vehiclePath;

			// Files queued by DeleteObject are removed first, before any folder or file is moved.
			foreach (string fileToDelete in m_deletableFiles)
			{
                Director.DeleteFile(fileToDelete);
			}
            m_deletableFiles.Clear();

			// The folder of the existing project file is reused when it still exists; otherwise a
			// new name is generated below Filepath.
			subDir = Filename.Trim().Length == 0 || !Directory.Exists(System.IO.Path.GetDirectoryName(Filename)) ? GenerateDirectoryName(Filepath, ecoBase.TrainingsDescriptor) : System.IO.Path.GetDirectoryName(Filename);			
			tripPath = subDir + System.IO.Path.DirectorySeparatorChar + ecoBase.TripPath;
			driverPath = subDir + System.IO.Path.DirectorySeparatorChar + ecoBase.DriverPath;
			trainerPath = subDir + System.IO.Path.DirectorySeparatorChar + ecoBase.TrainerPath;
			vehiclePath = subDir + System.IO.Path.DirectorySeparatorChar + ecoBase.VehiclePath;

			if (Directory.Exists(subDir))
			{
				// Check in case of Project-move if there's another directory and use it
				string[] filenames = Directory.GetFiles(subDir, "*.tra", SearchOption.AllDirectories);
				// Existing files are searched anywhere below the subproject folder, and the folder
				// of the first match becomes the target for that kind of file. A project whose
				// subfolders were renamed therefore keeps writing where its files already are.
				if (filenames != null && filenames.Length > 0) tripPath = System.IO.Path.GetDirectoryName(filenames[0]);

				filenames = Directory.GetFiles(subDir, "*.tre", SearchOption.AllDirectories);
				if (filenames != null && filenames.Length > 0) driverPath = System.IO.Path.GetDirectoryName(filenames[0]);

				filenames = Directory.GetFiles(subDir, "*.tai", SearchOption.AllDirectories);
				if (filenames != null && filenames.Length > 0) trainerPath = System.IO.Path.GetDirectoryName(filenames[0]);

				filenames = Directory.GetFiles(subDir, "*.tvi", SearchOption.AllDirectories);
				if (filenames != null && filenames.Length > 0) vehiclePath = System.IO.Path.GetDirectoryName(filenames[0]);
			}

			// The existing project file is kept when it exists; otherwise a full path is generated
			// from Filepath and the trainings descriptor.
			string subFile = Filename.Trim().Length == 0 || !File.Exists(Filename) ? GenerateFullPath(Filepath, ecoBase.TrainingsDescriptor) : Filename;			
			
            // When the base folder differs from the chosen one it is moved there first; a failed
            // move ends Save with false before anything is written.
            if (m_BaseDirectory != "" && m_BaseDirectory != subDir)
            {
                if (!Director.MoveDirectory(m_BaseDirectory, subDir)) return false;
            }
            m_BaseDirectory = subDir;

            // The old project file is looked up by its bare name in the folder that was just moved
            // and is renamed to the new path, which MoveFile may adjust through the ref parameter.
            if (Filename != "" && Filename != subFile)
            {
                string pro = System.IO.Path.GetFileName(Filename);
                string oldProjectFile = m_BaseDirectory + System.IO.Path.DirectorySeparatorChar + pro;
                if (File.Exists(oldProjectFile))
                {
                    if (!Director.MoveFile(oldProjectFile, ref subFile)) return false;
                }
            }
            Filename = subFile;

			if (!Directory.Exists(m_BaseDirectory))
			{
				if (!Director.CreateDirectory(m_BaseDirectory, true)) return false;
			}

			// Writes the Project section. The keys and spellings here must match the ones read
			// back in Load(string).
			retVal = Profiler.WriteSection("Project", new string[] {
																 "Guid=" + Key,
																 "Name=" + Name,
																 "Location=" + Location,
                                                                 "OutputMiles=" + OutputMiles.ToString(),
                                                                 "OutputGallons=" + OutputGallons.ToString(),
																 "OutputDistancePerVolume=" + (OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.DistancePerVolume ? "true" : "false"),
																 "OutputVolumePerHour=" + (OutputAverageConsume == AlbeVioBase.OutputAverageConsumeTypes.VolumePerHour ? "true" : "false"),
																 "OutputAbsEmission=" + OutputAbsoluteEmission.ToString(),

																 "OutputSaving=" + OutputSaving.ToString(),
																 "Currency=" + Currency,
																 "CurrencyCulture=" + CurrencyCulture,
																 "DieselPrice=" + DieselPrice.ToString(),
																 "PetrolPrice=" + PetrolPrice.ToString(),
																 "DistancePerYear=" + DistancePerYear.ToString(),
																 "HourPerYear=" + HourPerYear.ToString(),

																 "TimeFormat=" + TimeFormat,
																 "Precision=" + Precision.ToString(),
																 "PercentFormat=" + PercentFormat,
                                                                 "Beautiyfy=" + Beautify.ToString(),
                                                                 "BeautifyFirstTrip=" + BeautifyFirstTrip.ToString(),
																 "Begin=" + StartTime.ToString("yyyy/MM/dd HH:mm"),
                                                                 "End=" + EndTime.ToString("yyyy/MM/dd HH:mm"),
                                                                 "BasePath=" + m_BaseDirectory
																}, subFile);

            // Groups are saved into the subproject folder itself and their results are not
            // checked; the four object kinds below run only while everything before them has
            // succeeded.
            if (retVal && m_DriverGroups.Count > 0)
            {
                foreach (DriverGroup item in m_DriverGroups)
                {
                    item.Save(subDir);
                }
            }

			if (retVal && m_Personal.Trainees.Count > 0) retVal = SaveTrainees(driverPath);
			if (retVal && m_Personal.Trainer.Count > 0) retVal = SaveTrainer(trainerPath);
			if (retVal && (m_Vehicle.Count > 0)) retVal = SaveVehicle(vehiclePath);
			if (retVal && (m_TripCollection.Count > 0)) retVal = SaveTrips(tripPath);

			// The Window and Settings sections are written whatever came before; a failure
			// anywhere is kept in retVal.
			retVal &= Profiler.WriteSection("Window", new string[] {
																 "Left=" + m_WindowInfo[0].ToString(),
																 "Top=" + m_WindowInfo[1].ToString(),
																 "Width=" + m_WindowInfo[2].ToString(),
																 "Height=" + m_WindowInfo[3].ToString(),
																 "Maximized=" + m_WindowInfo[4].ToString()
															 }, subFile);

			retVal &= Profiler.WriteSection("Settings", new string[] {
																	"HideVehicle=" + m_HideVehicleInBrowser.ToString(),
																	"HideTrainer=" + m_HideTrainerInBrowser.ToString()
																   }, subFile);

            // Filename is set again after all writes. Only a fully successful save clears
            // IsChanged, which also deletes the backup snapshot.
            Filename = subFile;

            if (retVal) IsChanged = false;
            return retVal;
		}

		/// <summary>
		/// Writes the backup snapshot: a Project header block ending in "-----", then each group,
		/// trainee, trainer, vehicle and trip writing its own record to the same stream.
		/// Load(TextReader) reads this format back.
		/// </summary>
		public override bool Save(Stream stream)
		{
			bool retVal = true;
			
			StringBuilder buffer = new StringBuilder();
			
			buffer.Append("Type=Project\n");
            buffer.Append("Path=" + Filename + "\n");
			buffer.Append("Key=" + Key + "\n");
			buffer.Append("Location=" + Location + "\n");
			buffer.Append("Name=" + Name + "\n");
			buffer.Append("Start=" + StartTime.ToString("yyyy-MM-dd HH:mm:ss") + "\n");
			buffer.Append("End=" + EndTime.ToString("yyyy-MM-dd HH:mm:ss") + "\n");
			buffer.Append("-----\n");

			// The writer is only flushed and never disposed, because disposing a StreamWriter
			// would also close the caller's stream.
			TextWriter tw = new StreamWriter(stream, System.Text.Encoding.UTF8);
			tw.Write(buffer.ToString());
			// The header is flushed before the objects write directly to the stream, so its bytes
			// come before theirs.
			tw.Flush();
            stream.Flush();
            
            // Each loop stops at the first object whose Save fails, and the later loops are then
            // skipped.
            if (retVal && m_DriverGroups.Count > 0)
            {
                foreach (DriverGroup item in m_DriverGroups)
                {
                    retVal = item.Save(stream);
                    if (!retVal) break;
                }
            }
            
            if (retVal)
			{
                foreach (string key in m_Personal.Trainees.Keys)
                {
                    retVal = m_Personal.Trainees[key].Save(stream);
                    if (!retVal) break;
                }
			}
			
			if (retVal) 
			{
                foreach (string key in m_Personal.Trainer.Keys)
                {
                    retVal = m_Personal.Trainer[key].Save(stream);
                    if (!retVal) break;
                }
			}
			
			if (retVal) 
			{
				foreach (Vehicle item in m_Vehicle)
				{
					retVal = item.Save(stream);
					if (!retVal) break;
				}
			}

			if (retVal) 
			{
				foreach (TripInformation item in m_TripCollection)
				{
					retVal = item.Save(stream);
					if (!retVal) break;
				}
			}

			tw.Flush();
            stream.Flush();
			return retVal;
		}

		#endregion
		#region IEcoControl

		/// <summary>
		/// A new control bound to this project is built on every call.
		/// </summary>
		public Control GetControl()
		{
			ProjectControl control = new ProjectControl();
			control.BaseObject = this;
			return control;
		}

		#endregion
		#region IEcoPrint
		public PageSettings PageSettings {
			get { return m_PageSettings;}
			set { m_PageSettings = value;}
		}

		public PrinterSettings PrinterSettings {
			get { return m_PrinterSettings;}
			set { m_PrinterSettings = value;}
		}

		public void ShowPrinterSetupDialog(PrinterSettings PrinterSettings)
		{
			PrintDialog pd = new PrintDialog();
			// Falls back to the stored printer settings and then to new defaults when no settings
			// are passed in. On OK the chosen printer is stored, linked into m_PageSettings and
			// persisted through SavePrintSettings.
			if (PrinterSettings == null) PrinterSettings = m_PrinterSettings;
			if (PrinterSettings == null) PrinterSettings = new PrinterSettings();
			pd.PrinterSettings = PrinterSettings;

			if (pd.ShowDialog() == DialogResult.OK)
			{
				m_PrinterSettings = pd.PrinterSettings;
				m_PageSettings.PrinterSettings = m_PrinterSettings;
				SavePrintSettings();
			}
		}

		public void ShowPageSetupDialog(PageSettings PageSettings)
		{
			PageSetupDialog pd = new PageSetupDialog();
			// EnableMetric makes the dialog convert margins between millimetres and hundredths of
			// an inch when it displays them in millimetres.
			pd.EnableMetric = true;
			PrinterSettings ps = new PrinterSettings();
			
			if (PageSettings == null) PageSettings = m_PageSettings;
			if (PageSettings == null) PageSettings = new PageSettings(ps);

			pd.PageSettings = PageSettings;

			if (pd.ShowDialog() == DialogResult.OK)
			{
				PageSettings = pd.PageSettings;
				SavePrintSettings();
			}
		}

		public PrintDocument Preview(PageSettings PageSettings)
		{
			// Builds a report for this project and lets it show its preview with the given page
			// settings.
			ProjectReport pr = new ProjectReport();
			pr.Project = this;
			pr.Preview(PageSettings);
            return (null);
		}

        public void Print(PageSettings PageSettings) {
            ProjectReport pr = new ProjectReport();
            pr.Project = this;
            pr.Print(PageSettings);
        }

		public void LoadPrintSettings()
		{
			AlbeVioBase ecoBase = AlbeVioBase.GetInstance();

			// Printer and page settings are read from the global settings under separate keys, and
			// the page settings are then linked to the printer settings.
			m_PrinterSettings = ecoBase.getPrinterSettings("Project\\Print");
			m_PageSettings = ecoBase.getPageSettings("Project\\Page");
			m_PageSettings.PrinterSettings = m_PrinterSettings;
		}

        public void SavePrintSettings()
		{
			AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
			ecoBase.setPrinterSettings("Project\\Print", m_PrinterSettings);
			ecoBase.setPageSettings("Project\\Page", m_PageSettings);
		}
		#endregion

		#region Overrides

		/// <summary>
		/// The date and time use the current culture's short patterns.
		/// </summary>
		public override string ToString()
		{
			return m_Name + " " + m_StartTime.ToShortDateString() + " " + m_StartTime.ToShortTimeString() + " " + m_Location;
		}
        #endregion

        private string m_Text = "";

        public string Text
        {
            get { return m_Text;}
            set { m_Text = value;}
        }

        public void SaveSettings()
        {
            SavePrintSettings();
        }

        /// <summary>
        /// Copies the global output, cost, format and print settings into this project; the
        /// constructor calls it, and Load(string) then overrides the values from the file.
        /// MorePrecision is not copied.
        /// </summary>
        public void LoadSettings()
        {
            AlbeVioBase ecoBase = AlbeVioBase.GetInstance();
    		m_OutputMiles = ecoBase.OutputMiles;
	    	m_OutputGallons = ecoBase.OutputGallons;
		    m_OutputSaving = ecoBase.OutputSaving;
            m_OutputAverageConsume  = ecoBase.OutputAverageConsume;
            m_OutputAbsoluteEmission = ecoBase.OutputAbsoluteEmission;
			m_OutputSaving = ecoBase.OutputSaving;
			m_Currency = ecoBase.Currency;
			m_CurrencyCulture = ecoBase.CurrencyCulture;
			m_DieselPrice		= ecoBase.DieselPrice;
			m_PetrolPrice		= ecoBase.PetrolPrice;
			// The global yearly distance and hours are converted to int for the project fields.
			m_DistancePerYear	= Convert.ToInt32(ecoBase.DistancePerYear);
			m_HourPerYear		= Convert.ToInt32(ecoBase.HourPerYear);
			m_TimeFormat		= ecoBase.TimeFormat;
			m_Precision			= ecoBase.Precision;
            m_PercentFormat     = ecoBase.PercentFormat;
            m_Beautify          = ecoBase.Beautify;
            m_BeautifyFirstTrip = ecoBase.BeautifyFirstTrip;

            // Normalises the value "P2 %" to "P2", in line with Load(string), which removes a
            // trailing percent sign.
            if (m_PercentFormat.Equals("P2 %")) { m_PercentFormat = "P2"; }
            LoadPrintSettings();
		}
	}
}
