/*
 * Keeps the application's per-user settings in a SQLite database and exposes them as typed
 * properties over one settings table keyed by category and name. GetInstance lazily builds the
 * single instance: it creates the database file if needed, creates the table, and copies in any
 * registry values under the base key that the table still lacks. Every property getter calls
 * GetRegistryValue with a default, and every setter calls SetRegistryValue. Both turn a
 * registry-style key path into a category string, open the shared connection under an instance
 * lock, run one parameterised statement and close again. A missing row or a database error gives
 * the caller's default. The underscore-prefixed private methods read and write the Windows
 * registry directly, using the same key layout.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

using log4net;
using System.Threading;
using Resources = PribeVo.TaldaNo.Resources;

namespace PribeVo.eco
{
    /// <summary>
    /// Instances come only from GetInstance, and all state lives in the database file, so every
    /// caller in the process sees the same stored values.
    /// </summary>
    public class AlbeVioBase
    {
        /// <summary>
        /// Logger named after the declaring type; every exception caught by the database accessors
        /// is written here at Error level instead of being rethrown.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Volatile so the unlocked first null check in GetInstance reads the reference written by
        /// whichever thread created the instance.
        /// </summary>
        private static volatile AlbeVioBase myInstance = null;

        /// <summary>
        /// Database file under the user's roaming application-data folder. GetInstance creates its
        /// folder and an empty file when they are missing, and OpenSettingConnection refuses to
        /// connect without this file.
        /// </summary>
        private static String dbPath = Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                                       "QuameRen Technology", "ProgramSettings.sqlite");
        /// <summary>
        /// Static lock that guards only instance creation in GetInstance; database access uses the
        /// separate per-instance lock m_dbLock.
        /// </summary>
        private static object m_lock = new object();

        /// <summary>
        /// Double-checked locking: the outer check skips the lock once the instance exists, and the
        /// inner check stops a second thread that waited on the lock from building another
        /// instance.
        /// </summary>
        public static AlbeVioBase GetInstance()
        {
            if (myInstance == null)
            {
                lock (m_lock)
                {
                    if (myInstance == null)
                    {
                        myInstance = new AlbeVioBase();
                        // The file must exist before InitDatabase runs, because
                        // OpenSettingConnection throws FileNotFoundException when it is missing;
                        // CreateFile makes an empty database that InitDatabase then gives its
                        // table.
                        if (!File.Exists(dbPath))
                        {
                            // The folder is created first because creating a file inside a missing
                            // directory fails.
                            if (!Directory.Exists(Path.GetDirectoryName(dbPath)))
                                Directory.CreateDirectory(Path.GetDirectoryName(dbPath));                            

                            SQLiteConnection.CreateFile(dbPath);
                        }

                        // This runs once per process, inside the lock and only for the first
                        // caller, so the registry import happens at most once per start.
                        myInstance.InitDatabase();
                    }
                }           
            }

            return myInstance;
        }
        /// <summary>
        /// Private so the only instance comes from GetInstance; it records the document-folder data
        /// path and the Windows user name and touches neither the database nor the registry.
        /// </summary>
        private AlbeVioBase()
        {
            log.Info("Constructor");
            dataPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                       + "\\QuameRen\\Data";
            currentUser = Environment.UserName;
        }

        /// <summary>
        /// Creates the settings table if needed, then copies the registry values under the base
        /// path into it. This runs on every first GetInstance call; a value the database holds
        /// already is kept.
        /// </summary>
        private void InitDatabase()
        {
            
            try
            {
                OpenSettingConnection();
                // The composite primary key (category, name) lets each setting exist once, and the
                // INSERT OR REPLACE in SetRegistryValue depends on it to overwrite. The type
                // column holds the RegistryValueKind name that GetRegistryValue switches on when
                // reading back.
                SQLiteCommand cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS settings " +
                                                             "(category VARCHAR(64), name VARCHAR(64), value VARCHAR(512) DEFAULT NULL, type VARCHAR(32), " +
                                                             "PRIMARY KEY (category, name) " +
                                                             ")",
                                                             m_dbConnection);
                cmd.ExecuteNonQuery();
            }
            finally
            {
                // Releases the settings lock also when the table cannot be made.
                CloseSettingConnection();
            }

            // The import starts only after the connection is closed, because GetRegistryValue and
            // SetRegistryValue each open and close the shared connection field themselves. Called
            // while it was open, they would replace that connection and then null it.
            ConvertRegistry2Database(m_RegistryPath);               
            
        }

        /// <summary>
        /// Recursively copies the values of a registry key and all its subkeys that the database
        /// lacks. Subkey paths are
        /// built with a trailing backslash so they match the prefix stripping in SetRegistryValue;
        /// a missing key is skipped silently.
        /// </summary>
        private void ConvertRegistry2Database(String path)
        {
            // OpenSubKey without the writable flag opens the key read-only and returns null when
            // the key does not exist, which the null check below turns into a silent skip.
            RegistryKey registry = Registry.CurrentUser.OpenSubKey(path);                       
            if (registry != null)
            {
                foreach (String valueName in registry.GetValueNames())
                {
                    Object value = registry.GetValue(valueName);
                    // The registry value kind is kept so DWord values can later be converted back
                    // to integers. Only values the database lacks are copied, so a setting changed
                    // since is not overwritten at the next start.
                    if (GetRegistryValue(path, valueName, null) == null)
                        SetRegistryValue(path, valueName, value, registry.GetValueKind(valueName));
                }

                // Each child is visited with its own path. For example, the base path plus
                // "Output\" is read next, and its values end up in category "Output" after
                // SetRegistryValue strips the base prefix and the trailing backslash.
                foreach (String subkey in registry.GetSubKeyNames())
                {
                    ConvertRegistry2Database(path + subkey + "\\");
                }
                
                // The key is closed only after both loops, because the subkey names were taken
                // from this open handle.
                registry.Close();                   
            }
        }

        /// <summary>
        /// Throws FileNotFoundException when the database file is missing; the public accessors
        /// catch this, log it and fall back. The connection field is shared, so the settings lock
        /// is held from here until CloseSettingConnection and other threads wait for it.
        /// </summary>
        private void OpenSettingConnection()
        {
            // The lock is taken before the file check, so even the FileNotFoundException below
            // leaves it held. Every caller therefore calls CloseSettingConnection in a finally
            // block to release it. Monitor locks are reentrant, so the same thread entering twice
            // does not block itself.
            Monitor.Enter(m_dbLock);
            if (File.Exists(dbPath))
            {
                // A new connection object is built on each call; Version=3 selects the SQLite 3
                // file format.
                m_dbConnection = new SQLiteConnection("Data Source=" + dbPath + ";Version=3;");
                m_dbConnection.Open();

            }
            else throw new FileNotFoundException("Database '" + dbPath + "' NOT FOUND!");

        }

        /// <summary>
        /// Closes and forgets the shared connection, then releases m_dbLock. Exceptions from Close
        /// are swallowed so the lock release below always runs. The field is nulled so no later
        /// call can reuse a closed connection. The IsEntered check exits the monitor only when the
        /// current thread owns it, so a call without a matching open does not throw
        /// SynchronizationLockException.
        /// </summary>
        private void CloseSettingConnection()
        {
            if (m_dbConnection != null)
            {
                try
                {
                    m_dbConnection.Close();
                }
                catch { }
            }
            m_dbConnection = null;
            if (Monitor.IsEntered(m_dbLock))
                Monitor.Exit(m_dbLock);
        }
     
        /// <summary>
        /// The base path keeps its trailing backslash. Every category normalisation compares SubKey
        /// against this exact string, so changing it changes which stored rows the accessors find.
        /// </summary>
        private String m_RegistryPath = "Software\\QuameRen Technology\\AlbeVio\\";
        private String dataPath, currentUser;
        /// <summary>
        /// Valid only between OpenSettingConnection and CloseSettingConnection, while the current
        /// thread holds m_dbLock; outside that window it is null.
        /// </summary>
        private SQLiteConnection m_dbConnection;
        /// <summary>
        /// Per-instance lock serialising every use of m_dbConnection across threads.
        /// </summary>
        private readonly object m_dbLock = new object();
        
        /// <summary>
        /// Callers may pass this path, optionally with a subpath appended, as SubKey; the accessors
        /// strip it off again when building the category.
        /// </summary>
        public String RegistryPath
        {
            get { return m_RegistryPath; }
        }

        /// <summary>
        /// Check on ONLINE UPDATE at PROGRAM-START
        /// </summary>
        public bool CheckOnlineUpdateAtLaunch
        {
            get
            {
                // Booleans are stored as the text of bool.ToString, "True" or "False".
                // Boolean.Parse accepts either case, but any other stored text throws here because
                // this getter has no catch.
                return Boolean.Parse((String)GetRegistryValue("Settings", "CheckOnlineUpdate", "false"));
            }
            set
            {
                SetRegistryValue("Settings", "CheckOnlineUpdate", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        /// Get / Set URL of the online update SERVICE
        public String OnlineURL
        {
            // The three online-service settings share category "Settings\Online". A path without
            // the base prefix and without leading or trailing backslashes is used unchanged, which
            // matches what the registry import produces for the base path plus "Settings\Online\".
            get { return (String)GetRegistryValue("Settings\\Online", "URL", "ftp://updates.vendor.example"); }
            set { SetRegistryValue("Settings\\Online", "URL", value, RegistryValueKind.String); }
        }
        /// Get / Set USERNAME of the online update SERVICE
        public String OnlineUsername
        {
            get { return (String)GetRegistryValue("Settings\\Online", "User", "publicftp"); }
            set { SetRegistryValue("Settings\\Online", "User", value, RegistryValueKind.String); }
        }
        /// Get / Set PASSWORD of the online update SERVICE
        public String OnlinePassword
        {
            get { return (String)GetRegistryValue("Settings\\Online", "Password", "<password>"); }
            set { SetRegistryValue("Settings\\Online", "Password", value, RegistryValueKind.String); }
        }

        /// <summary>
        /// Laden des WINDOW-STATE der Software
        /// </summary>
        public Boolean LoadWindowState(String SubKey, Form form)
        {
            // Applies WindowState first and then the four bounds. Each read falls back to the
            // form's current value, so a missing row leaves that property as it is. Any failure
            // returns false, with the values assigned before it already applied to the form.
            try
            {
                // SaveWindowState stores the enum name, for example "Maximized". Enum.Parse is
                // case-sensitive here and throws on an unknown name, which leads to the catch and
                // a false result.
                form.WindowState = (FormWindowState)Enum.Parse(typeof(FormWindowState),
                (String)GetRegistryValue(SubKey, "WindowState", form.WindowState.ToString()));
                form.Left = Convert.ToInt32(GetRegistryValue(SubKey, "Left",
                    form.Left.ToString()));
                form.Top = Convert.ToInt32(GetRegistryValue(SubKey, "Top",
                    form.Top.ToString()));
                form.Width = Convert.ToInt32(GetRegistryValue(SubKey, "Width",
                    form.Width.ToString()));
                form.Height = Convert.ToInt32(GetRegistryValue(SubKey, "Height",
                    form.Height.ToString()));
            }
            catch
            {
                return false;
            }
            return true;
        }
        public Boolean SaveWindowState(String SubKey, Form form)
        {
            try
            {
                // Bounds are saved only in the Normal state. While the form is minimized or
                // maximized its Left, Top, Width and Height describe that state, so skipping them
                // keeps the last normal-size bounds stored.
                if (form.WindowState == FormWindowState.Normal)
                {
                    SetRegistryValue(SubKey, "Left",
                        form.Left.ToString(),
                        RegistryValueKind.String);
                    SetRegistryValue(SubKey, "Top",
                        form.Top.ToString(),
                        RegistryValueKind.String);
                    SetRegistryValue(SubKey, "Width",
                        form.Width.ToString(),
                        RegistryValueKind.String);
                    SetRegistryValue(SubKey, "Height",
                        form.Height.ToString(),
                        RegistryValueKind.String);
                }
                // WindowState is written in every state so the next LoadWindowState can restore
                // it, for example "Maximized" over the stored normal bounds.
                SetRegistryValue(SubKey, "WindowState",
                    form.WindowState.ToString(),
                    RegistryValueKind.String);
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Collects the stored values of every name in SubKey's category. Duplicates are dropped,
        /// keeping the first occurrence, and a value that cannot be read becomes "", which is also
        /// added only once. The SELECT behind GetRegistryNames has no ORDER BY, so the order is the
        /// one SQLite returns. Any exception ends the loop and returns whatever was gathered so
        /// far.
        /// </summary>
        public List<String> LoadRecentFileList(String SubKey)
        {
            var returnValue = new List<String>();
            try
            {                
                // GetRegistryNames compares the category exactly as passed, while GetRegistryValue
                // normalises it. SubKey must therefore already be in stored category form (no base
                // path, no edge backslashes) for both lookups to reach the same rows.
                foreach (var fileRegKey in GetRegistryNames(SubKey))
                {
                    var fileName = (string)GetRegistryValue(SubKey, fileRegKey, "");
                    if (!returnValue.Contains(fileName))
                    {
                        returnValue.Add(fileName);
                    }                                        
                }
            }
            catch
            {
            }

            return returnValue;
        }

        public Boolean SaveRecentFileList(String SubKey, List<String> Filenames)
        {
            try
            {
                // Entries are numbered from 1, so the first file becomes "RecentFile1".
                int count = 1;
                var oldList = GetRegistryNames(SubKey);

                // Deletes by number, not by the names returned. With 5 old rows and 3 new files,
                // RecentFile1 to RecentFile5 are deleted and RecentFile1 to RecentFile3 are
                // written again, so no stale higher-numbered entry survives.
                for (int i = 0; i < oldList.Length; i++)
                    DeleteRegistryKey(SubKey, "RecentFile" + (i + 1).ToString());

                // Writes in list order, so Filenames[0] becomes RecentFile1 and the list can be
                // read back in the same sequence it was saved.
                foreach (String FileName in Filenames)
                {
                    SetRegistryValue(SubKey, "RecentFile" + count.ToString(), FileName,
                        RegistryValueKind.String);
                    count++;
                }

            }
            catch
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Verfügbare Sprachen für ALBEVIO
        /// </summary>
        /// Format Culturecode, Culturecode, ... (de,en,no,...)
        public String[] AvailableLanguages
        {
            get
            {

                // Passing m_RegistryPath puts the list in the base category, which is the base
                // path without its trailing backslash. The comma-separated text is split into
                // culture codes, for example "de,en" into {"de","en"}.
                return ((String)GetRegistryValue(m_RegistryPath, "Languages",
                    "de,en,es,fr,it,lv,no")).Split(',');
            }
            set
            {
                // Joins with commas and then removes the trailing one: {"de","en"} becomes
                // "de,en," and then "de,en".
                String temp = "";
                foreach (String str in value)
                {
                    temp += str + ",";
                }
                temp = temp.Remove(temp.Length - 1);
                SetRegistryValue(m_RegistryPath, "Languages", temp, RegistryValueKind.String);
            }
        }







        /// <summary>
        /// Preis/Liter für DIESEL - RTL_KG-KM Tabelle
        /// </summary>
        public Decimal DieselPrice
        {
            get
            {
                // Both the default and stored values are formatted with the current culture, and
                // Decimal.Parse uses the current culture too, so a value reads back as written
                // while the culture stays the same. For example, 1.20 under a German culture is
                // stored as "1,2".
                return Decimal.Parse((String)GetRegistryValue("Project\\Print",
                  "DieselPrice", 1.20.ToString()));
            }
            set { SetRegistryValue("Project\\Print",
                  "DieselPrice", value.ToString(),
                  RegistryValueKind.String); }
        }

        /// <summary>
        /// Preis/Liter für Benzin - RTL_KG-KM Tabelle
        /// </summary>
        public Decimal PetrolPrice
        {
            get
            {
                // Shares category "Project\Print" with DieselPrice and follows the same
                // culture-formatted text round trip.
                return Decimal.Parse((String)GetRegistryValue("Project\\Print",
                    "PetrolPrice", 1.40.ToString()));
            }
            set { SetRegistryValue("Project\\Print",
                "PetrolPrice", value.ToString(),
                RegistryValueKind.String); }
        }


        /// <summary>
        /// KILOMETER/JAHR
        /// </summary>
        public String DistancePerYear
        {
            get
            {
                // Kept as text with no parsing, so callers get the raw stored string, "15000" when
                // no row exists, and must convert it themselves.
                return (String)GetRegistryValue("Certificate",
                    "DistancePerYear", "15000");
            }
            set { SetRegistryValue("Certificate",
                    "DistancePerYear", value.ToString(),
                    RegistryValueKind.String); }
        }

        /// <summary>
        /// STUNDEN/JAHR
        /// </summary>
        public String HourPerYear
        {
            get
            {
                // Like DistancePerYear: stored and returned as text in category "Certificate",
                // with "2000" as the default.
                return (String)GetRegistryValue("Certificate",
                    "HourPerYear", "2000");
            }
            set { SetRegistryValue("Certificate",
                    "HourPerYear", value.ToString(),
                    RegistryValueKind.String); }
        }

















        #region OutputSettingsProject

        /// <summary>                
        /// Ale Ausgabewerte in MEILEN?
        /// </summary>
        public Boolean OutputMiles
        {
            get
            {
                // All output settings in this region share category "Output". Boolean flags are
                // written with bool.ToString and parsed back with Boolean.Parse, which throws on
                // text other than true or false in any case.
                return Boolean.Parse((String)GetRegistryValue("Output",
                    "DistanceInMiles", false.ToString()));
            }
            set { SetRegistryValue("Output",
                "DistanceInMiles", value.ToString(),
                RegistryValueKind.String); }
        }

        /// <summary>
        /// KG - FAKTOR für DIESEL
        /// </summary>
        public float DieselFactor
        {
            get
            {
                // The factors are stored as culture-formatted text and parsed with float.Parse in
                // the same culture. No range is checked, so any value a caller sets is stored and
                // returned as is.
                return float.Parse((String)GetRegistryValue("Output",
                    "DieselFactor", 2640.ToString()));
            }
            set { SetRegistryValue("Output",
                "DieselFactor", value.ToString(),
                RegistryValueKind.String); }
        }

        /// <summary>
        /// KG - FAKTOR für BENZIN
        /// </summary>
        public float PetrolFactor
        {
            get
            {
                return float.Parse((String)GetRegistryValue("Output",
                    "PetrolFactor", 2330.ToString()));
            }
            set { SetRegistryValue("Output",
                "PetrolFactor", value.ToString(),
                RegistryValueKind.String); }
        }

        /// <summary>
        /// KG - FAKTOR für ERDGAS
        /// </summary>
        public float NaturalGasFactor
        {
            get
            {
                return float.Parse((String)GetRegistryValue("Output",
                    "NaturalGasFactor", 2790.ToString()));
            }
            set { SetRegistryValue("Output",
                "NaturalGasFactor", value.ToString(),
                RegistryValueKind.String); }
        }

        /// <summary>
        /// KG - FAKTOR für FLÜSSIGGAS
        /// </summary>
        public float LiquefiedGasFactor
        {
            get
            {
                return float.Parse((String)GetRegistryValue("Output",
                    "LiquefiedGasFactor", 1640.ToString()));
            }
            set { SetRegistryValue("Output",
                "LiquefiedGasFactor", value.ToString(),
                RegistryValueKind.String); }
        }

        /// <summary>
        /// KG - FAKTOR für LADUNG
        /// </summary>
        public float WeightFactor
        {
            get
            {
                // WeightFactor defaults to 1 and uses the same text round trip as the fuel factors
                // above.
                return float.Parse((String)GetRegistryValue("Output",
                    "WeightFactor", 1.ToString()));
            }
            set { SetRegistryValue("Output",
                "WeightFactor", value.ToString(),
                RegistryValueKind.String); }
        }

        /// <summary>
        /// Einheit für LADUNG
        /// </summary>
        public String WeightUnit
        {
            get
            {
                // Returned exactly as stored, with "kg" when no row exists.
                return (String)GetRegistryValue("Output",
                    "WeightUnit", "kg");

            }
            set { SetRegistryValue("Output",
                "WeightUnit", value,
                RegistryValueKind.String); }
        }

        /// <summary>
        /// A plain Boolean flag in "Output", false when no row exists.
        /// </summary>
        public Boolean OutputSaving
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue("Output", 
                    "OutputSaving", false.ToString()));
            }
            set { SetRegistryValue("Output", 
                "OutputSaving", value.ToString(), 
                RegistryValueKind.String); }
        }

        public Boolean OutputDistanceToVolume
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue("Output",
                    "OutputDistanceToVolume", false.ToString()));
            }
            set { SetRegistryValue("Output",
                "OutputDistanceToVolume", value.ToString(),
                RegistryValueKind.String); }
        }

        /// <summary>
        /// Volumenausgabe in GALLONEN
        /// </summary>
        public Boolean OutputGallons
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue("Output",
                    "VolumeInGallons", false.ToString()));
            }
            set { SetRegistryValue("Output",
                "VolumeInGallons", value.ToString(),
                RegistryValueKind.String); }
        }

        /// <summary>
        /// Durchschnitt := Strecke/Volumen 
        /// oder Durchschnitt := Volumen/Stunden
        /// oder Durchschnitt := Volumen/Strecke
        /// </summary>
        public enum OutputAverageConsumeTypes { Standard, DistancePerVolume, VolumePerHour };

        /// <summary>
        /// The setter writes all three flags, so exactly one is true after any call with a named
        /// value. For example, VolumePerHour writes False, True, False. The getter checks
        /// DistanceToVolume first and then VolumeToHour, and otherwise reports Standard, so
        /// VolumeToDistance is written but never read here. A value outside the enum matches no
        /// case and writes nothing.
        /// </summary>
        public OutputAverageConsumeTypes OutputAverageConsume
        {
            set
            {
                switch (value)
                {
                    case OutputAverageConsumeTypes.DistancePerVolume:                        
                        SetRegistryValue("Output", "DistanceToVolume", true.ToString(),
                            RegistryValueKind.String);
                        SetRegistryValue("Output", "VolumeToHour", false.ToString(),
                            RegistryValueKind.String);
                        SetRegistryValue("Output", "VolumeToDistance", false.ToString(),
                            RegistryValueKind.String);
                        break;
                    case OutputAverageConsumeTypes.VolumePerHour:                        
                        SetRegistryValue("Output", "DistanceToVolume", false.ToString(),
                            RegistryValueKind.String);
                        SetRegistryValue("Output", "VolumeToHour", true.ToString(),
                            RegistryValueKind.String);
                        SetRegistryValue("Output", "VolumeToDistance", false.ToString(),
                            RegistryValueKind.String);
                        break;
                    case OutputAverageConsumeTypes.Standard:
                        SetRegistryValue("Output", "DistanceToVolume", false.ToString(),
                            RegistryValueKind.String);
                        SetRegistryValue("Output", "VolumeToHour", false.ToString(),
                            RegistryValueKind.String);
                        SetRegistryValue("Output", "VolumeToDistance", true.ToString(),
                            RegistryValueKind.String);
                        break;
                }
            }
            get
            {
                // Unlike the plain Boolean properties, a flag text that Boolean.Parse rejects
                // falls back to Standard here instead of throwing to the caller.
                try
                {
                    if (Boolean.Parse((String)GetRegistryValue("Output",
                        "DistanceToVolume", false.ToString())))
                        return OutputAverageConsumeTypes.DistancePerVolume;
                    else if (Boolean.Parse((String)GetRegistryValue("Output",
                        "VolumeToHour", false.ToString())))
                        return OutputAverageConsumeTypes.VolumePerHour;
                    else
                        return OutputAverageConsumeTypes.Standard;
                }
                catch
                {
                    return OutputAverageConsumeTypes.Standard;
                }

            }
        }             

        /// <summary>
        /// Absoluter KG-Ausstoß
        /// </summary>
        public Boolean OutputAbsoluteEmission
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue("Output",
                    "OutputAbsoluteEmission", false.ToString()));
            }
            set { SetRegistryValue("Output",
                "OutputAbsoluteEmission", value.ToString(),
                RegistryValueKind.String); }
        }

        /// <summary>
        /// Anzahl der Kommastellen
        /// </summary>
        public int Precision
        {
            get
            {
                // Convert.ToInt32 accepts both the text written by the setter and an int, which
                // GetRegistryValue returns for rows stored with kind DWord.
                return Convert.ToInt32(GetRegistryValue("Output",
                    "Precision", "2"));
            }
            set
            {
                SetRegistryValue("Output",
                    "Precision", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        
        /// <summary>
        /// Anzahl der Kommastellen
        /// </summary>
        public int MorePrecision
        {
            get
            {
                // Same conversion as Precision, with "4" as the default.
                return Convert.ToInt32(GetRegistryValue("Output",
                    "MorePrecision", "4"));
            }
            set { SetRegistryValue("Output",
                    "MorePrecision", value.ToString(),
                    RegistryValueKind.String); }
        }

        /// <summary>
        /// Zeiten-Format
        /// </summary>
        public String TimeFormat
        {
            get
            {
                // Stored and returned without validation; the text is used as given by whoever
                // formats times with it.
                return (String)GetRegistryValue("Output",
                    "TimeFormat", "hh:mm:ss");
            }
            set
            {
                SetRegistryValue("Output",
                    "TimeFormat", value,
                    RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Prozenten - Format
        /// </summary>
        public String PercentFormat
        {
            get
            {
                return (String)GetRegistryValue("Output",
                    "PercentFormat", "P2");
            }
            set
            {
                SetRegistryValue("Output",
                    "PercentFormat", value,
                    RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Wenn aktiviert, wird die FAHRT "beautified"
        /// </summary>
        public Boolean Beautify
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue("Output",
                    "Beautify", false.ToString()));
            }
            // Writes the flag first. Clearing it also clears BeautifyFirstTrip, while setting it
            // to true leaves BeautifyFirstTrip as it was.
            set { SetRegistryValue("Output",
                "Beautify", value.ToString(),
                RegistryValueKind.String);

                //kein beautify möglich?
                if (value == false)
                    BeautifyFirstTrip = false;
            }
        }
        /// <summary>
        /// Soll die erste fahrt auch "beautified" werden?
        /// </summary>
        public Boolean BeautifyFirstTrip
        {
            get
            {
                // Has its own row, so setting it directly afterwards can make it true while
                // Beautify is false.
                return Boolean.Parse((String)GetRegistryValue("Output",
                        "BeautifyFirstTrip", false.ToString()));
            }
            set
            {
                SetRegistryValue("Output",
                    "BeautifyFirstTrip", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        #endregion

        /// <summary>
        /// Automatisch circa letztes Project
        /// öffnen?
        /// </summary>
        public bool AutoOpenLastProject
        {
            get
            {
                // Properties read with m_RegistryPath use the base category, the same category
                // ConvertRegistry2Database gives to values sitting directly under the base
                // registry key, so imported root values are found here.
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath,
                    "AutoOpenLastProject", false.ToString()));
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "AutoOpenLastProject", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Letztes Projekt beim Auslesen öffnen
        /// </summary>
        public Boolean AutoOpenLastProjectWhileRead
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath,
                    "AutoOpenLastProjectWhileRead", false.ToString()));
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "AutoOpenLastProjectWhileRead", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        
        public String LastOpendProjectFile
        {
            get
            {
                // An empty string, the default, stands for no last file having been recorded.
                return (String)GetRegistryValue(m_RegistryPath,
                    "LastOpendProjectFile", "");
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "LastOpendProjectFile", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Erfasster Fahrername
        /// </summary>
        public String DefaultDriverName
        {
            get
            {
                // The fallback comes from the resource class in whatever Culture that class
                // currently has; the descriptor getters below may have changed it.
                return (String)GetRegistryValue(m_RegistryPath,
                    "DefaultDriverName", Resources.TaldaNo_MDSecoBase.DefaultDriverName);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "DefaultDriverName", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String DefaultTrainerName
        {
            get
            {
                return (String)GetRegistryValue(m_RegistryPath,
                    "DefaultTrainerName", Resources.TaldaNo_MDSecoBase.DefaultTrainerName);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "DefaultTrainerName", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Erfasster Filename des Projekts
        /// </summary>        
        public String DefaultProjectLocation
        {
            get
            {
                return (String)GetRegistryValue(m_RegistryPath,
                    "DefaultProjectLocation", Resources.TaldaNo_MDSecoBase.DefaultProjectLocation);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "DefaultProjectLocation", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String DefaultProjectName
        {
            get
            {
                return (String)GetRegistryValue(m_RegistryPath,
                    "DefaultProjectName", Resources.TaldaNo_MDSecoBase.DefaultProjectName);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "DefaultProjectName", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Erfasster Fahrer automatisch anlegen?
        /// </summary>        
        public Boolean AutoGenerateDriver
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath,
                    "AutoGenerateDriver", "false"));
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "AutoGenerateDriver", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public Boolean AutoGenerateProject
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath,
                    "AutoGenerateProject", "false"));
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "AutoGenerateProject", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Beim Erfassen der Daten Fahrt automatisch anzeigen?
        /// </summary>
        public Boolean AutoReadTrip
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath,
                    "AutoReadTrip", "false"));
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "AutoReadTrip", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Beim Erfassen der Daten Fahrer autom. anzeigen?
        /// </summary>
        public Boolean AutoReadDriver
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath,
                    "AutoReadDriver", "false"));
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "AutoReadDriver", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String TrainingsDescriptor
        {
            get
            {
                // Sets the resource class's static Culture to the thread's UI culture before
                // reading the fallback, so the default text matches the current UI language. The
                // setting stays for every later read through that class, including the default
                // names above.
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath,
                    "TrainingFileDescriptor", Resources.TaldaNo_MDSecoBase.TrainingsDescriptor);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "TrainingFileDescriptor", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String DriverDescriptor
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath,
                    "DriverFileDescriptor", Resources.TaldaNo_MDSecoBase.DriversDescriptor);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "DriverFileDescriptor", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String TripDescriptor
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath,
                    "TripFileDescriptor", Resources.TaldaNo_MDSecoBase.TripDescriptor);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "TripFileDescriptor", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String DriverGroupName
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath,
                    "DefaultDriverGroupName", Resources.TaldaNo_MDSecoBase.DefaultDriverGroupName);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "DefaultDriverGroupName", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String TrainerDescriptor
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath,
                    "TrainerFileDescriptor", Resources.TaldaNo_MDSecoBase.TrainerDescriptor);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "TrainerFileDescriptor", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String DeviceDescriptor
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath,
                    "DeviceFileDescriptor", Resources.TaldaNo_MDSecoBase.DeviceDescriptor);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "DeviceFileDescriptor", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String VehicleDescriptor
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath,
                    "VehicleFileDescriptor", Resources.TaldaNo_MDSecoBase.VehicleDescriptor);
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "VehicleFileDescriptor", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Pfad nach den PlugIns
        /// </summary>
        public String PlugInPath
        {
            get
            {
                // The default is the PlugIns folder next to the running executable, with a
                // trailing backslash.
                return (String)GetRegistryValue(m_RegistryPath,
               "PlugInPath", Path.GetDirectoryName(Application.ExecutablePath) + "\\PlugIns\\");
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "PlugInPath", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Pfad der Chipkarten
        /// </summary>
        public String ChipcardPath
        {
            get
            {
                return (String)GetRegistryValue(m_RegistryPath,
               "ChipcardPath", "");
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "ChipcardPath", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Pfad der Fahrzeugliste: cartypes.xml
        /// </summary>
        public String CarTypesXmlPath
        {
            get
            {

                string value = (String)GetRegistryValue(m_RegistryPath,
                   "CarTypesXmlPath",
                   Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "cartypes.xml"));

                // Accepts either a full file path or a folder. The file name is compared exactly,
                // so a stored "D:\Cars" becomes "D:\Cars\cartypes.xml", while
                // "D:\Cars\cartypes.xml" is returned unchanged.
                if (Path.GetFileName(value) != "cartypes.xml")
                    value += "\\cartypes.xml";

                return value;
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "CarTypesXmlPath", value.ToString(),
                    RegistryValueKind.String);
            }
        }
    
    public String DataPath
    {
        get
        {
            // The default is an "AlbeVio\Data" folder under the user's documents folder.
            return (String)GetRegistryValue(m_RegistryPath,
           "DataPath", Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\AlbeVio\\Data");
        }
        set
        {
            SetRegistryValue(m_RegistryPath,
                "DataPath", value.ToString(),
                RegistryValueKind.String);
        }
    }
        
        public String TemplatePath
        {
            get
            {
                // The default is the relative name "Templates", stored and returned unchanged.
                return (String)GetRegistryValue(m_RegistryPath,
                   "TemplatesDir", @"Templates");
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "TemplatesDir", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        /// <summary>
        /// Unterpfad der FAHRTEN
        /// </summary>
        public String TripPath
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                // Base path plus "DataSubPath\" normalises to category "DataSubPath", which is
                // where the registry import puts values from that subkey. The fallback is
                // localised the same way as the descriptors.
                return (String)GetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "TripsPath", Resources.TaldaNo_MDSecoBase.DefaultTripsPath);
            }
            set
            {
                SetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "TripsPath", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        public String DriverPath
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "DriverPath", Resources.TaldaNo_MDSecoBase.DefaultDriverPath);
            }
            set
            {
                SetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "DriverPath", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        public Boolean TrainerToProject        
        {
            get
            {
                // A Boolean flag kept beside the sub-paths in category "DataSubPath".
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath +
                    @"DataSubPath\", "TrainerToProject", "false"));
            }
            set
            {
                SetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "TrainerToProject", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        public String TrainerPath
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "DefaultTrainerPath", Resources.TaldaNo_MDSecoBase.DefaultTrainerPath);
            }
            set
            {
                SetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "DefaultTrainerPath", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        public Boolean VehicleToProject
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "VehicleToProject", "false"));
            }
            set
            {
                SetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "VehicleToProject", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        public String VehiclePath
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "VehiclePath", Resources.TaldaNo_MDSecoBase.DefaultVehiclePath);
            }
            set
            {
                SetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "VehiclePath", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        public Boolean DeviceToProject
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "DeviceToProject", "false"));
            }
            set
            {
                SetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "DeviceToProject", value.ToString(),
                    RegistryValueKind.String);
            }
        }
        public String DevicePath
        {
            get
            {
                Resources.TaldaNo_MDSecoBase.Culture = Thread.CurrentThread.CurrentUICulture;
                return (String)GetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "DevicePath", Resources.TaldaNo_MDSecoBase.DefaultDevicePath);
            }
            set
            {
                SetRegistryValue(m_RegistryPath + @"DataSubPath\",
                    "DevicePath", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        /// <summary>
        /// Drucker DEFAULT
        /// </summary>
        public PrinterSettings Printer
        {
            get
            {
                // With an empty context the category becomes "Settings": the base prefix is
                // stripped from the base path plus "Settings\", and then the trailing backslash is
                // removed.
                return getPrinterSettings("");
            }
            set
            {
                setPrinterSettings("", value);
            }
        }
        /// <summary>
        /// Seiteneinstellungen DEFAULT
        /// </summary>
        public PageSettings Page
        {
            get
            {
                return getPageSettings("");
            }
            set
            {
                setPageSettings("", value);
            }
        }

        public PrinterSettings getPrinterSettings(String context)
        {
            // A new PrinterSettings starts on the system default printer. The stored name replaces
            // it only when it exactly matches an installed printer, so a stored printer that has
            // since been removed falls back to the default.
            PrinterSettings returnValue = new PrinterSettings();            
            String name = (String)GetRegistryValue(m_RegistryPath + @"Settings\" + context,
                    "Printer", returnValue.PrinterName);
            //Drucker vorhanden?
            if (name != returnValue.PrinterName)
            {
                foreach (String printer in PrinterSettings.InstalledPrinters)
                {
                    if (printer == name)
                    {
                        returnValue.PrinterName = printer;
                        break;
                    }
                }
            }

            return returnValue;
        }
        public void setPrinterSettings(String context, PrinterSettings value)
        {
            // Only the printer name is persisted; the other PrinterSettings members are not
            // stored.
            SetRegistryValue(m_RegistryPath + @"Settings\" + context,
                "Printer", value.PrinterName, RegistryValueKind.String);
        }
        public PageSettings getPageSettings(String context)
        {
            // The page settings are built on the stored printer from Printer, so their default
            // paper values come from that printer. Reading those values can throw
            // InvalidPrinterException, which the catch below handles.
            PageSettings returnValue = new PageSettings(this.Printer);
            try
            {
                // Both prefixes used in this method normalise to the same category. With context
                // "Trip", "Settings\Trip" stays as it is, and the base path plus "Settings\Trip"
                // loses the base prefix and also becomes "Settings\Trip".
                String paper = (String)GetRegistryValue(@"Settings\" + context,
                "Paper", returnValue.PaperSize.PaperName);
                // setPageSettings stores Width and Height with kind DWord, so GetRegistryValue
                // returns them as int. The default is the printer's paper size, in the hundredths
                // of an inch that PaperSize uses.
                int width = Convert.ToInt32(GetRegistryValue(@"Settings\" + context,
                    "Width", (Object)returnValue.PaperSize.Width));
                int height = Convert.ToInt32(GetRegistryValue(@"Settings\" + context,
                    "Height", (Object)returnValue.PaperSize.Height));
                // The paper size is rebuilt from the stored name, width and height, replacing the
                // size the printer supplied.
                returnValue.PaperSize = new PaperSize(paper, width, height);
                returnValue.PaperSource.SourceName = (String)GetRegistryValue(@"Settings\" + context,
                    "Source", returnValue.PaperSource.SourceName);

            returnValue.Landscape = Boolean.Parse((String)GetRegistryValue(m_RegistryPath + @"Settings\" + context,
                    "Landscape", returnValue.Landscape.ToString()));
            // Margins are stored as "Left; Right; Top; Bottom" and split into at most four parts.
            // Convert.ToInt32 tolerates the space after each semicolon, so the default "39; 39;
            // 39; 39" gives 39 for every side.
            String[] margins = ((String)GetRegistryValue(@"Settings\" + context, "Margins",
                "39; 39; 39; 39")).Split(new char[] { ';' }, 4, StringSplitOptions.RemoveEmptyEntries);
            returnValue.Margins = new Margins(
                Convert.ToInt32(margins[0]),
                Convert.ToInt32(margins[1]),
                Convert.ToInt32(margins[2]),
                Convert.ToInt32(margins[3]));
            }
            catch (InvalidPrinterException)
            {
                // On a printer error the paper becomes "A4" at 827 × 1169 hundredths of an inch.
                // Any values assigned before the exception stay in place.
                returnValue.PaperSize = new PaperSize("A4", 827, 1169);
            }

            return returnValue;
        }
        
        /// <summary>
        /// Width and Height are written as DWord, so they read back as int; the other values are
        /// text. Margins are written in the same Left, Right, Top, Bottom order in which
        /// getPageSettings passes them to the Margins constructor. A printer error skips the
        /// remaining writes without reporting failure.
        /// </summary>
        public void setPageSettings(String context, PageSettings value)
        {
            try
            {
                SetRegistryValue(@"Settings\" + context, "Paper", value.PaperSize.PaperName, RegistryValueKind.String);
                SetRegistryValue(@"Settings\" + context, "Width", value.PaperSize.Width, RegistryValueKind.DWord);
                SetRegistryValue(@"Settings\" + context, "Height", value.PaperSize.Height, RegistryValueKind.DWord);
                SetRegistryValue(@"Settings\" + context, "Landscape",
                    value.Landscape.ToString(), RegistryValueKind.String);
                SetRegistryValue(@"Settings\" + context, "Margins",
                    String.Format("{0}; {1}; {2}; {3}", value.Margins.Left,
                        value.Margins.Right, value.Margins.Top, value.Margins.Bottom),
                        RegistryValueKind.String);
                SetRegistryValue(@"Settings\" + context, "Source",
                    value.PaperSource.SourceName, RegistryValueKind.String);
            }
            catch (InvalidPrinterException)
            {
            }
        }

        public Boolean PrintAllByProject
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath,
                    "PrintAllByProject", "false"));
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "PrintAllByProject", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public Boolean PrintGraphics
        {
            get
            {
                return Boolean.Parse((String)GetRegistryValue(m_RegistryPath,
                    "PrintGraphics", "false"));
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "PrintGraphics", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String[] PrintProjectGraphics
        {
            get
            {
                String[] returnValue = new String[3] { "", "", "" };
                // Splits on ';' and drops empty parts, so the trailing ';' written by the setter
                // adds no empty element, and the default "" gives an empty array.
                return ((String)GetRegistryValue(m_RegistryPath,
                    "PrintProjectGraphics", "")).Split(new Char[] { ';' },
                            StringSplitOptions.RemoveEmptyEntries);

            }
            set
            {
                // Stores at most the first three entries, each followed by ';'. For example,
                // {"A","B"} is stored as "A;B;". An empty array writes nothing and keeps the
                // stored value.
                if (value.Length != 0)
                {
                    String save = value[0] + ";";
                    if (value.Length > 1)
                        save += value[1] + ";";
                    if (value.Length > 2)
                        save += value[2] + ";";

                    SetRegistryValue(m_RegistryPath,
                        "PrintProjectGraphics", save,
                        RegistryValueKind.String);
                }
            }
        }

        public String Currency
        {
            get
            {
                // Currency, CurrencyCulture and Language are plain strings in the base category,
                // returned exactly as stored.
                return (String)GetRegistryValue(m_RegistryPath,
                    "Currency", "€");
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "Currency", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String CurrencyCulture
        {
            get
            {
                return (String)GetRegistryValue(m_RegistryPath,
                    "CurrencyCulture", "de-DE");
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "CurrencyCulture", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public String Language
        {
            get
            {
                return (String)GetRegistryValue(m_RegistryPath,
                    "Language", "de");
            }
            set
            {
                SetRegistryValue(m_RegistryPath,
                    "Language", value.ToString(),
                    RegistryValueKind.String);
            }
        }

        public Dictionary<String, String> GetUs
        {
            get
            {
                // Builds a new dictionary on every get with eight separate reads, each opening and
                // closing its own connection. Each field falls back independently to its default.
                return new Dictionary<string, string>()
                {
                    {"Company",(String)GetRegistryValue(m_RegistryPath,
                    "Company", "QuameRen Technology GmbH")},
                    {"Street",(String)GetRegistryValue(m_RegistryPath,
                    "Street", "Example Street 1")},
                    {"Zip",(String)GetRegistryValue(m_RegistryPath,
                    "Zip", "00000")},
                    {"City",(String)GetRegistryValue(m_RegistryPath,
                    "City", "Exampletown")},
                    {"Phone",(String)GetRegistryValue(m_RegistryPath,
                    "Phone", "+00 0000 000 00-0")},
                    {"Fax",(String)GetRegistryValue(m_RegistryPath,
                    "Fax", "+00 0000 000 00-90")},
                    {"Homepage",(String)GetRegistryValue(m_RegistryPath,
                    "Homepage", "www.vendor.example")},
                    {"Mail",(String)GetRegistryValue(m_RegistryPath,
                    "Mail", "info@vendor.example")}};

            }
        }

        /// <summary>
        /// Registry Key openen ALBEVIO
        /// </summary>        
        public RegistryKey OpenDefaultRegistryKey(String SubKey)
        {
            // Reads the Windows registry directly, not the settings database. The key opens
            // read-only, is null when missing, and must be closed by the caller.
            return Registry.CurrentUser.OpenSubKey(m_RegistryPath + SubKey);
        }

        /// <summary>
        ///   Auslesen eines Wertes aus der Einstellungsdatenbank
        /// </summary>
        /// <param name="SubKey">Pfad des Sub-Keys ohne Basis-Key</param>
        /// <param name="ValueName">Name des Wert</param>
        /// <param name="Default">Wird dieser Parameter angegeben,
        ///   wird bei NULL oder nicht vorhanden der Defaultwert
        ///   zurückgegegeben.</param>
        /// <returns>Gespeicherter Wert</returns>
        public Object GetRegistryValue(String SubKey, String ValueName, Object Default)
        {
            // The Default is returned when there is no row or an error occurs, and its type also
            // decides the DWord conversion below.
            Object objReturn = Default;

            try
            {
                OpenSettingConnection();

                var select = new SQLiteCommand("SELECT * FROM settings WHERE category = @category AND name = @name", m_dbConnection);
                var category = new SQLiteParameter("@category", System.Data.DbType.String, 64);
                // Registry-style paths are normalised to a category: the base path alone becomes
                // itself minus the trailing backslash, a path under the base loses the base
                // prefix, anything else is used as given; then one leading and one trailing
                // backslash are stripped, as in SetRegistryValue.
                category.Value = SubKey.Equals(m_RegistryPath)
                                    ? (SubKey.EndsWith("\\")
                                        ? SubKey.Substring(0, SubKey.Length - 1)
                                        : SubKey)
                                    : (SubKey.StartsWith(m_RegistryPath)
                                        ? SubKey.Substring(m_RegistryPath.Length)
                                        : SubKey);
                if(category.Value.ToString().StartsWith("\\"))
                    category.Value = category.Value.ToString().Substring(1);
                if(category.Value.ToString().EndsWith("\\"))
                    category.Value = category.Value.ToString().Substring(0,category.Value.ToString().Length-1);
                var name = new SQLiteParameter("@name", System.Data.DbType.String, 64);
                name.Value = ValueName;
                select.Parameters.AddRange(new SQLiteParameter[] { category, name });
                // At most one row can match because (category, name) is the primary key, so only
                // the first row is read.
                select.Prepare();
                var reader = select.ExecuteReader();                
                if (reader != null && reader.HasRows) {                    
                    reader.Read();
                    Console.WriteLine("Reading from {0} key {1}", SubKey, ValueName);
                    // Reads by the stored kind name. "String" returns text, and a NULL column
                    // becomes "" through ToString. "DWord" returns an int, or a Boolean when the
                    // Default is Boolean. Any other kind, for example "MultiString", returns the
                    // raw column object.
                    switch (reader["type"].ToString()) {
                        case "String":
                            objReturn = reader["value"].ToString();
                            break;
                        case "DWord":
                            try
                            {
                                // For a Boolean default the stored number (0 = false) or the
                                // stored "True"/"False" text is converted to Boolean.
                                int number;
                                if (Default is Boolean)
                                    objReturn = Int32.TryParse(reader["value"].ToString(), out number)
                                        ? number != 0 : Convert.ToBoolean(reader["value"].ToString());
                                else
                                    objReturn = Convert.ToInt32(reader["value"].ToString());
                            }
                            catch (Exception)
                            {
                                // When the conversion fails, objReturn still holds Default, so a
                                // Boolean default is returned unchanged. For example, stored "abc"
                                // with default false gives false.
                                if (Default is Boolean)
                                    objReturn = Convert.ToBoolean(objReturn);
                                else
                                    objReturn = Default;
                            }
                            break;
                        default:
                            objReturn = reader["value"];
                            break;
                    }
                    reader.Close();                    
                }
            }
            catch (Exception ex)
            {                
                // Errors are only logged, so a missing database file or table makes every property
                // read return its default.
                log.Error(ex);                
            }
            finally
            {
                // Runs on every path, so the lock taken in OpenSettingConnection is always
                // released, even when the file was missing.
                CloseSettingConnection();
            }

            return objReturn;
        }

        /// <summary>
        /// The registry counterpart of GetRegistryValue. It creates the key when it is missing,
        /// rethrows any creation failure after logging, and reads the value with the given default.
        /// With a Boolean default, a non-Boolean result is read as an int: 0 gives false and any
        /// other number gives true.
        /// </summary>
        private Object _GetRegistryValue(String SubKey, String ValueName, Object Default)
        {
            Object objReturn = Default;
            RegistryKey keyData = Registry.CurrentUser.OpenSubKey(m_RegistryPath + SubKey);
            if (keyData == null)
            {
                try
                {
                    keyData = Registry.CurrentUser.CreateSubKey(m_RegistryPath + SubKey);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    throw ex;
                }
            }
            if (keyData != null)
            {
                objReturn = keyData.GetValue(ValueName, Default);
                keyData.Close();
            }



            if ((Default is Boolean) && !(objReturn is Boolean))
                return ((int)objReturn == 0) ? false : true;
            else
                return objReturn;
        }

        /// <summary>
        /// Lists every name in one category. The category is compared exactly as passed, with none
        /// of the base-path stripping the other accessors apply. No rows or an error give an empty
        /// array.
        /// </summary>
        public String[] GetRegistryNames(String SubKey)
        {
            String[] returnValue = new String[0];
            try
            {
                OpenSettingConnection();

                var select = new SQLiteCommand("SELECT * FROM settings WHERE category = @category", m_dbConnection);
                var category = new SQLiteParameter("@category", System.Data.DbType.String, 64);
                category.Value = SubKey;
                select.Parameters.Add(category);
                select.Prepare();
                var reader = select.ExecuteReader();
                if (reader != null && reader.HasRows)
                {
                    List<string> sqlReturn = new List<string>();
                    while (reader.Read())
                    {                        
                        sqlReturn.Add(reader["name"].ToString());                        
                    }
                    reader.Close();
                    returnValue = sqlReturn.ToArray();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                CloseSettingConnection();
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the value names of the registry key under the base path, or an empty array when
        /// the key is missing; a failure while listing is logged and rethrown.
        /// </summary>
        private String[] _GetRegistryNames(String SubKey)
        {
            String[] returnValue = new String[0];

            RegistryKey keyData = Registry.CurrentUser.OpenSubKey(m_RegistryPath + SubKey);
            if (keyData != null)
            {
                try
                {
                    returnValue = keyData.GetValueNames();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    throw ex;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Removes one row after the same category normalisation as SetRegistryValue. Deleting a
        /// row that does not exist affects nothing and still returns true; false comes only from an
        /// exception.
        /// </summary>
        public Boolean DeleteRegistryKey(String SubKey, String Keyname)
        {
            try
            {

                OpenSettingConnection();

                //DELETE
                var delete = new SQLiteCommand("DELETE FROM settings WHERE category = @category AND name = @name", m_dbConnection);
                var category = new SQLiteParameter("@category", System.Data.DbType.String, 64);
                category.Value = SubKey.Equals(m_RegistryPath)
                                    ? (SubKey.EndsWith("\\")
                                        ? SubKey.Substring(0, SubKey.Length - 1)
                                        : SubKey)
                                    : (SubKey.StartsWith(m_RegistryPath)
                                        ? SubKey.Substring(m_RegistryPath.Length)
                                        : SubKey);
                if(category.Value.ToString().StartsWith("\\"))
                    category.Value = category.Value.ToString().Substring(1);
                if(category.Value.ToString().EndsWith("\\"))
                    category.Value = category.Value.ToString().Substring(0,category.Value.ToString().Length-1);
                var name = new SQLiteParameter("@name", System.Data.DbType.String, 64);
                name.Value = Keyname;
                
                delete.Parameters.AddRange(new SQLiteParameter[] { category, name });

                delete.Prepare();
                delete.ExecuteNonQuery();
                
            }
            catch (Exception ex)
            {
                log.Error(ex);    
                return false;
            }
            finally
            {
                CloseSettingConnection();
            }
            
            return true;
        }

        /// <summary>
        /// Opens the registry key writable and deletes one value. A missing key or value raises an
        /// exception, which is logged and turned into false.
        /// </summary>
        private Boolean _DeleteRegistryKey(String SubKey, String Keyname)
        {
            Boolean returnValue = true;
            try
            {
                RegistryKey keyData = Registry.CurrentUser.OpenSubKey(m_RegistryPath + SubKey, true);
                keyData.DeleteValue(Keyname);
                keyData.Close();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// Festlegen eines Einstellungswertes
        /// </summary>
        /// <param name="SubKey">Pfad des Subkeys</param>
        /// <param name="ValueName">Schlüsselname</param>
        /// <param name="Value">Wert</param>
        /// <param name="valueKind">Wertetyp</param>
        public Boolean SetRegistryValue
          (String SubKey,
           String ValueName, Object Value, RegistryValueKind valueKind = RegistryValueKind.String)
        {
            // Upserts one row: INSERT OR REPLACE with the (category, name) primary key overwrites
            // any earlier value, so repeated sets keep a single row. Errors are logged and
            // reported as false.
            try
            {
                OpenSettingConnection();

                var update = new SQLiteCommand("INSERT OR REPLACE INTO settings (category, name, value, type) VALUES(@category, @name, @value, @type)", m_dbConnection);
                var category = new SQLiteParameter("@category", System.Data.DbType.String, 64);
                // Category normalisation: strip the base path, then strip one leading and one
                // trailing backslash. Example: "Software\QuameRen
                // Technology\AlbeVio\DataSubPath\" becomes "DataSubPath"; the base path alone
                // becomes "Software\QuameRen Technology\AlbeVio".
                category.Value = SubKey.Equals(m_RegistryPath) 
                                    ? (SubKey.EndsWith("\\") 
                                        ? SubKey.Substring(0, SubKey.Length - 1) 
                                        : SubKey) 
                                    : (SubKey.StartsWith(m_RegistryPath) 
                                        ? SubKey.Substring(m_RegistryPath.Length) 
                                        : SubKey);                
                if(category.Value.ToString().StartsWith("\\"))
                    category.Value = category.Value.ToString().Substring(1);
                if(category.Value.ToString().EndsWith("\\"))
                    category.Value = category.Value.ToString().Substring(0,category.Value.ToString().Length-1);
                var name = new SQLiteParameter("@name", System.Data.DbType.String, 64);
                name.Value = ValueName;
                var value = new SQLiteParameter("@value", System.Data.DbType.String, 512);
                // Every value is stored as text whatever its kind. For example, an int 827 with
                // kind DWord is stored as "827" with type "DWord". A null Value throws here, and
                // the call ends in the catch and returns false.
                value.Value = Value.ToString();
                var type = new SQLiteParameter("@type", System.Data.DbType.String, 32);
                // The enum name written here, such as "String" or "DWord", is exactly the text
                // GetRegistryValue switches on when reading.
                type.Value = valueKind.ToString();
                update.Parameters.AddRange(new SQLiteParameter[] { category, name, value, type });

                update.Prepare();
                update.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                log.Error(ex);                
                return false;
            }
            finally
            {
                CloseSettingConnection();
            }
            return true;
        }

        /// <summary>
        /// The registry counterpart of SetRegistryValue. It opens the key writable or creates it,
        /// returns false only when creation fails, and otherwise writes the value with the given
        /// kind.
        /// </summary>
        private Boolean _SetRegistryValue
          (String SubKey,
           String ValueName, Object Value, RegistryValueKind valueKind)
        {
            RegistryKey keyToSet = Registry.CurrentUser.OpenSubKey(m_RegistryPath + SubKey, true);
            if (keyToSet == null)
            {
                try
                {
                    keyToSet = Registry.CurrentUser.CreateSubKey(m_RegistryPath + SubKey);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return false;
                }
            }
            if (keyToSet != null)
            {
                // A null value is written as the text "NULL"; any other value must match valueKind
                // for SetValue to accept it.
                keyToSet.SetValue(ValueName, Value == null ? "NULL" : Value, valueKind);
                keyToSet.Close();
            }

            return true;
        }

        /// <summary>
        /// Prüft, ob die angegebene Datei ein von der Software
        /// erstelltes HTML-Dokument ist.
        /// </summary>
        public bool IsHtmlFile(string filepath)
        {
            // Stays false unless the file exists, has an .htm or .html extension (compared in
            // lower case), starts with a DOCTYPE or html line, and contains one of the trip-header
            // placeholders on a later line.
            bool returnValue = false;

            if (File.Exists(filepath))
            {
                // HTML?
                if (Path.GetExtension(filepath).ToLower().Equals(".htm") || Path.GetExtension(filepath).ToLower().Equals(".html"))
                {
                    // The first line decides whether the content counts as HTML: "<!DOCTYPE" is
                    // compared case-sensitively, while "<html>" is compared after lower-casing the
                    // line.
                    StreamReader str = new StreamReader(new FileStream(filepath, FileMode.Open));
                    String temp = str.ReadLine();
                    // <!DOCTYPE...
                    // <html>
                    if (temp != null && (temp.StartsWith("<!DOCTYPE") || temp.ToLower().StartsWith("<html>")))
                    {
                        
                        // Scans the remaining lines and stops at the first one holding any of the
                        // three header markers, so a large file is read only up to its first
                        // marker. A file without a marker returns false.
                        while (!str.EndOfStream)
                        {
                            temp = str.ReadLine();
                            if (temp.Contains("[TRIP1_HEADER]") || temp.Contains("[TRIP2_HEADER]") || temp.Contains("[TRIP_HEADER]"))
                            {
                                returnValue = true;
                                break;

                            }
                        }
                    }
                     
                    // The reader, and with it the file stream, is closed after the scan whether a
                    // marker was found or not.
                    str.Close();
                }
            }

            return returnValue;
        }    
    }
}
