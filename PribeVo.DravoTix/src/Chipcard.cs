using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// A chip card is a removable drive, or the folder set as ChipCardPath, that holds the files
    /// the device writes: trips (*.tra) and driver idents (*.idn).
    /// </summary>
    public class Chipcard
    {
        /// <summary>
        /// States of the card. Scan sets a combination when card files are found, otherwise
        /// exactly one value.
        /// </summary>
        [Flags]
        public enum ChipCardStates
        {
            ChipFound = 0x0001,
            ChipIsNotEmpty = 0x0002,
            ChipIsWriteProtect = 0x0004,
            ChipIsNotWriteProtect = 0x0008,
            ChipIsDriverorTripPresent = 0x0010,
            ChipIsIdentFilePresent = 0x0020,
            ChipIsTripPresent = 0x0040,
            ChipIsDriverPresent = 0x0080,
            DataCarrierNotFound = 0x0100,
            DriveRemoved = 0x0200,
            Identified = 0x0400,
            AdministratorAuthorized = 0x0800
        }

        public const string TripExtension = "tra";
        public const string DriverExtension = "idn";

        private static string m_ChipCardPath = "";
        private static ChipCardStates m_ChipcardState = ChipCardStates.DataCarrierNotFound;
        private static string[] m_CardFiles = new string[0];

        /// <summary>
        /// The folder used as chip card besides removable drives.
        /// </summary>
        public static string ChipCardPath
        {
            get { return m_ChipCardPath; }
            set { m_ChipCardPath = value ?? ""; }
        }

        /// <summary>
        /// The state found by the last Scan.
        /// </summary>
        public static ChipCardStates ChipcardState
        {
            get { return m_ChipcardState; }
        }

        /// <summary>
        /// The places a card may be in: ChipCardPath first, then the ready removable drives
        /// (drive roots on Windows, the media mounts on Linux).
        /// </summary>
        public static string[] GetPossiblePaths()
        {
            List<string> paths = new List<string>();
            if (m_ChipCardPath.Trim().Length > 0) paths.Add(m_ChipCardPath);
            if (Path.DirectorySeparatorChar == '\\')
            {
                foreach (DriveInfo drive in DriveInfo.GetDrives())
                {
                    try
                    {
                        if (drive.DriveType == DriveType.Removable && drive.IsReady && !paths.Contains(drive.Name))
                            paths.Add(drive.Name);
                    }
                    catch (IOException) { }
                }
            }
            else
            {
                string user = Environment.UserName;
                foreach (string media in new string[] { "/media/" + user, "/run/media/" + user })
                {
                    try
                    {
                        if (!Directory.Exists(media)) continue;
                        foreach (string mount in Directory.GetDirectories(media))
                        {
                            if (!paths.Contains(mount)) paths.Add(mount);
                        }
                    }
                    catch (Exception) { }
                }
            }
            return paths.ToArray();
        }

        /// <summary>
        /// Looks for card files (*.tra, *.idn) in the given places and sets ChipcardState.
        /// Returns the card files found.
        /// </summary>
        public static string[] Scan(string[] paths)
        {
            bool wasFound = (m_ChipcardState & ChipCardStates.DataCarrierNotFound) != ChipCardStates.DataCarrierNotFound
                && m_ChipcardState != ChipCardStates.DriveRemoved;
            List<string> present = new List<string>();
            foreach (string path in paths ?? new string[0])
            {
                if (path != null && path.Length > 0 && Directory.Exists(Director.NativePath(path)))
                    present.Add(Director.NativePath(path));
            }
            if (present.Count == 0)
            {
                m_CardFiles = new string[0];
                m_ChipcardState = wasFound ? ChipCardStates.DriveRemoved : ChipCardStates.DataCarrierNotFound;
                return m_CardFiles;
            }

            string[] trips = FindFiles(present, TripExtension);
            string[] drivers = FindFiles(present, DriverExtension);
            bool otherFiles = false;
            bool writable = false;
            foreach (string path in present)
            {
                try
                {
                    if (Directory.GetFileSystemEntries(path).Length > 0) otherFiles = true;
                }
                catch (Exception) { }
                if (IsWritable(path)) writable = true;
            }

            List<string> files = new List<string>(drivers);
            files.AddRange(trips);
            m_CardFiles = files.ToArray();

            if (m_CardFiles.Length == 0)
            {
                if (!writable) m_ChipcardState = ChipCardStates.ChipIsWriteProtect;
                else if (otherFiles) m_ChipcardState = ChipCardStates.ChipIsNotEmpty;
                else m_ChipcardState = ChipCardStates.ChipFound;
                return m_CardFiles;
            }

            ChipCardStates state = ChipCardStates.ChipFound | ChipCardStates.ChipIsNotEmpty | ChipCardStates.ChipIsDriverorTripPresent;
            state |= writable ? ChipCardStates.ChipIsNotWriteProtect : ChipCardStates.ChipIsWriteProtect;
            if (trips.Length > 0) state |= ChipCardStates.ChipIsTripPresent;
            if (drivers.Length > 0) state |= ChipCardStates.ChipIsDriverPresent | ChipCardStates.ChipIsIdentFilePresent;
            m_ChipcardState = state;
            return m_CardFiles;
        }

        /// <summary>
        /// Returns the files with the given extension ("tra", "idn") in the given places.
        /// </summary>
        public static string[] Scan(string[] paths, string extension)
        {
            List<string> present = new List<string>();
            foreach (string path in paths ?? new string[0])
            {
                if (path != null && path.Length > 0 && Directory.Exists(Director.NativePath(path)))
                    present.Add(Director.NativePath(path));
            }
            return FindFiles(present, extension);
        }

        private static string[] FindFiles(List<string> paths, string extension)
        {
            List<string> files = new List<string>();
            string ext = "." + extension.TrimStart('.');
            foreach (string path in paths)
            {
                try
                {
                    foreach (string file in Directory.GetFiles(path))
                    {
                        if (string.Compare(Path.GetExtension(file), ext, StringComparison.OrdinalIgnoreCase) == 0 && !files.Contains(file))
                            files.Add(file);
                    }
                }
                catch (Exception) { }
            }
            files.Sort(StringComparer.Ordinal);
            return files.ToArray();
        }

        /// <summary>
        /// An identity of the card content found by the last Scan (names, sizes and times of the
        /// card files), so the same card is imported once. Empty without card files.
        /// </summary>
        public static string GetUniqueID()
        {
            if (m_CardFiles.Length == 0) return "";
            StringBuilder sb = new StringBuilder();
            foreach (string file in m_CardFiles)
            {
                sb.Append(file).Append('|');
                try
                {
                    FileInfo fi = new FileInfo(file);
                    sb.Append(fi.Length).Append('|').Append(fi.LastWriteTimeUtc.Ticks);
                }
                catch (Exception) { }
                sb.Append('\n');
            }
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// A write test on the path: AdministratorAuthorized when a file can be written there,
        /// otherwise the given state.
        /// </summary>
        public static ChipCardStates CheckWritable(string path, ChipCardStates state)
        {
            return IsWritable(Director.NativePath(path)) ? ChipCardStates.AdministratorAuthorized : state;
        }

        private static bool IsWritable(string path)
        {
            try
            {
                string test = Path.Combine(path, "~chipcard" + Guid.NewGuid().ToString("N") + ".tmp");
                using (FileStream fs = File.Create(test)) { }
                File.Delete(test);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
