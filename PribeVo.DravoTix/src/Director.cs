using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// File and folder helpers: create, move, copy and delete with free target names, clean
    /// names and shortened paths for menus.
    /// </summary>
    public class Director
    {
        private static Random m_Random = new Random();

        /// <summary>
        /// Turns a path written with "\" into one the local file system understands.
        /// </summary>
        public static string NativePath(string path)
        {
            if (path == null) return null;
            if (Path.DirectorySeparatorChar == '/') return path.Replace('\\', '/');
            return path;
        }

        public static bool CreateDirectory(string path)
        {
            return CreateDirectory(path, false);
        }

        /// <summary>
        /// Creates a folder with all its parents. With showError a failure is shown to the user.
        /// </summary>
        public static bool CreateDirectory(string path, bool showError)
        {
            try
            {
                string dir = NativePath(path);
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                return true;
            }
            catch (Exception ex)
            {
                if (showError)
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Deletes a file; true when the file is gone afterwards.
        /// </summary>
        public static bool DeleteFile(string filename)
        {
            try
            {
                string file = NativePath(filename);
                if (File.Exists(file))
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Moves a file. When the target exists, destination is changed to the first free name.
        /// </summary>
        public static bool MoveFile(string source, ref string destination)
        {
            try
            {
                string src = NativePath(source);
                string dst = NativePath(destination);
                if (string.Compare(Path.GetFullPath(src), Path.GetFullPath(dst), StringComparison.Ordinal) == 0)
                    return true;
                if (!CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dst)))) return false;
                dst = GetSaveFilename(dst);
                File.Move(src, dst);
                destination = dst;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies a file; returns the path of the copy (a free name when the target exists) or null.
        /// </summary>
        public static string CopyFile(string source, string destination)
        {
            try
            {
                string src = NativePath(source);
                string dst = NativePath(destination);
                if (!CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dst)))) return null;
                dst = GetSaveFilename(dst);
                File.Copy(src, dst);
                return dst;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Copies a folder with all its content. When the target exists, destination is changed
        /// to the first free name.
        /// </summary>
        public static bool CopyDirectory(string source, ref string destination)
        {
            try
            {
                string src = NativePath(source);
                string dst = GetSaveFilename(NativePath(destination));
                CopyTree(src, dst);
                destination = dst;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void CopyTree(string src, string dst)
        {
            Directory.CreateDirectory(dst);
            foreach (string file in Directory.GetFiles(src))
                File.Copy(file, Path.Combine(dst, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(src))
                CopyTree(dir, Path.Combine(dst, Path.GetFileName(dir)));
        }

        /// <summary>
        /// Moves a folder. When the target exists, the content is moved into it.
        /// </summary>
        public static bool MoveDirectory(string source, string destination)
        {
            try
            {
                string src = Path.GetFullPath(NativePath(source)).TrimEnd(Path.DirectorySeparatorChar);
                string dst = Path.GetFullPath(NativePath(destination)).TrimEnd(Path.DirectorySeparatorChar);
                if (string.Compare(src, dst, StringComparison.Ordinal) == 0) return true;
                if (!Directory.Exists(src)) return false;
                if (!Directory.Exists(dst))
                {
                    if (!CreateDirectory(Path.GetDirectoryName(dst))) return false;
                    Directory.Move(src, dst);
                    return true;
                }
                foreach (string file in Directory.GetFiles(src))
                {
                    string target = Path.Combine(dst, Path.GetFileName(file));
                    if (!MoveFile(file, ref target)) return false;
                }
                foreach (string dir in Directory.GetDirectories(src))
                {
                    if (!MoveDirectory(dir, Path.Combine(dst, Path.GetFileName(dir)))) return false;
                }
                Directory.Delete(src, false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A random file name: prefix, length random letters or digits, suffix and extension.
        /// </summary>
        public static string GenerateFileName(string extension, int length, string prefix, string suffix)
        {
            const string chars = "abcdefghijklmnopqrstuvwxyz0123456789";
            StringBuilder sb = new StringBuilder(prefix);
            lock (m_Random)
            {
                for (int i = 0; i < length; i++) sb.Append(chars[m_Random.Next(chars.Length)]);
            }
            sb.Append(suffix);
            if (extension != null && extension.Length > 0)
            {
                if (!extension.StartsWith(".")) sb.Append('.');
                sb.Append(extension);
            }
            return sb.ToString();
        }

        private static readonly char[] m_InvalidNameChars = { '<', '>', ':', '"', '/', '\\', '|', '?', '*' };
        private static readonly char[] m_InvalidPathChars = { '<', '>', '"', '|', '?', '*' };

        /// <summary>
        /// Removes the characters that are not allowed in a file name (on Windows as well).
        /// </summary>
        public static string GetCleanFilename(string filename)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in filename ?? "")
            {
                if (c < 32 || Array.IndexOf(m_InvalidNameChars, c) >= 0) continue;
                sb.Append(c);
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Removes the characters that are not allowed in a path; separators and a drive colon stay.
        /// </summary>
        public static string GetCleanDirectoryName(string directory)
        {
            StringBuilder sb = new StringBuilder();
            string dir = directory ?? "";
            for (int i = 0; i < dir.Length; i++)
            {
                char c = dir[i];
                if (c < 32 || Array.IndexOf(m_InvalidPathChars, c) >= 0) continue;
                if (c == ':' && i != 1) continue;
                sb.Append(c);
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// The name itself when nothing exists there, else the first free "name (n).ext".
        /// </summary>
        public static string GetSaveFilename(string filename)
        {
            string name = NativePath(filename);
            if (!File.Exists(name) && !Directory.Exists(name)) return filename;
            string dir = Path.GetDirectoryName(name);
            string baseName = Path.GetFileNameWithoutExtension(name);
            string ext = Path.GetExtension(name);
            for (int i = 1; ; i++)
            {
                string candidate = baseName + " (" + i + ")" + ext;
                if (dir != null && dir.Length > 0) candidate = Path.Combine(dir, candidate);
                if (!File.Exists(candidate) && !Directory.Exists(candidate)) return candidate;
            }
        }

        /// <summary>
        /// Shortens a path for display to at most maxLength characters: the start of the path,
        /// "..." and as many trailing parts as fit.
        /// </summary>
        public static string EnvelopePath(string path, int maxLength)
        {
            if (path == null || path.Length <= maxLength) return path;
            char[] seps = { '\\', '/' };
            int rootEnd = path.IndexOfAny(seps, path.IndexOfAny(seps) == 0 ? 1 : 0);
            string root = rootEnd >= 0 ? path.Substring(0, rootEnd + 1) : "";
            int cut = path.LastIndexOfAny(seps);
            string tail = cut >= 0 ? path.Substring(cut) : path;
            while (cut > rootEnd)
            {
                int prev = path.LastIndexOfAny(seps, cut - 1);
                if (prev <= rootEnd || root.Length + 3 + path.Length - prev > maxLength) break;
                cut = prev;
                tail = path.Substring(cut);
            }
            string result = root + "..." + tail;
            if (result.Length > maxLength && maxLength > 3)
                result = "..." + path.Substring(path.Length - (maxLength - 3));
            return result;
        }

        /// <summary>
        /// Renames the sub folder oldSubPath to newSubPath in every project folder of dataPath.
        /// </summary>
        public static bool RenameDirectories(string dataPath, string oldSubPath, string newSubPath)
        {
            bool ret = true;
            string data = NativePath(dataPath);
            if (!Directory.Exists(data)) return false;
            string oldSub = NativePath(oldSubPath).Trim('/', '\\');
            string newSub = NativePath(newSubPath).Trim('/', '\\');
            if (oldSub.Length == 0 || newSub.Length == 0) return false;
            foreach (string project in Directory.GetDirectories(data))
            {
                string oldDir = Path.Combine(project, oldSub);
                if (Directory.Exists(oldDir))
                {
                    if (!MoveDirectory(oldDir, Path.Combine(project, newSub))) ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Lets the user pick files. Returns the chosen files, or an empty array on cancel.
        /// </summary>
        public static string[] SelectFile(string initialPath, string filename, string filter)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                string initial = NativePath(initialPath ?? "");
                if (Directory.Exists(initial)) dlg.InitialDirectory = initial;
                else if (initial.Length > 0 && Directory.Exists(Path.GetDirectoryName(initial)))
                    dlg.InitialDirectory = Path.GetDirectoryName(initial);
                dlg.FileName = filename;
                dlg.Filter = filter;
                dlg.CheckFileExists = true;
                if (dlg.ShowDialog() == DialogResult.OK) return dlg.FileNames;
                return new string[0];
            }
        }
    }
}
