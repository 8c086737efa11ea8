using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// Reads and writes sections of INI files ("[Section]" followed by "key=value" lines),
    /// in the manner of the Win32 private profile functions. Files are written in Windows-1252.
    /// </summary>
    public class Profiler
    {
        private static Encoding FileEncoding
        {
            get
            {
                try { return Encoding.GetEncoding(1252); }
                catch { return Encoding.Default; }
            }
        }

        /// <summary>
        /// Returns the lines of a section; an empty array when the section is absent.
        /// Throws FileNotFoundException when the file does not exist.
        /// </summary>
        public static string[] GetSection(string section, string filename)
        {
            string path = Director.NativePath(filename);
            if (!File.Exists(path))
                throw new FileNotFoundException("File '" + filename + "' not found!", filename);

            List<string> lines = ReadLines(path);
            List<string> result = new List<string>();
            int start, end;
            if (FindSection(lines, section, out start, out end))
            {
                for (int i = start + 1; i < end; i++)
                {
                    string line = lines[i].Trim();
                    if (line.Length == 0 || line.StartsWith(";")) continue;
                    result.Add(line);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Replaces the whole section with the given "key=value" lines; creates the file if needed.
        /// </summary>
        public static bool WriteSection(string section, string[] lines, string filename)
        {
            try
            {
                string path = Director.NativePath(filename);
                List<string> content = File.Exists(path) ? ReadLines(path) : new List<string>();
                int start, end;
                List<string> body = new List<string>();
                if (lines != null)
                {
                    foreach (string line in lines)
                    {
                        if (line != null && line.Length > 0) body.Add(line);
                    }
                }
                if (FindSection(content, section, out start, out end))
                {
                    content.RemoveRange(start + 1, end - start - 1);
                    content.InsertRange(start + 1, body);
                }
                else
                {
                    content.Add("[" + section + "]");
                    content.AddRange(body);
                }
                WriteLines(path, content);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces the section with the lines of a single string (lines separated by '\0' or a
        /// line break). An empty string clears the section.
        /// </summary>
        public static bool WriteSection(string section, string lines, string filename)
        {
            string[] parts = (lines ?? "").Split(new char[] { '\0', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            return WriteSection(section, parts, filename);
        }

        /// <summary>
        /// Removes a section with its lines. True also when the section or the file is absent.
        /// </summary>
        public static bool RemoveSection(string section, string filename)
        {
            try
            {
                string path = Director.NativePath(filename);
                if (!File.Exists(path)) return true;
                List<string> content = ReadLines(path);
                int start, end;
                if (FindSection(content, section, out start, out end))
                {
                    content.RemoveRange(start, end - start);
                    WriteLines(path, content);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes one key of a section, adding the section and the file when needed.
        /// </summary>
        public static bool WriteString(string section, string key, string value, string filename)
        {
            try
            {
                string path = Director.NativePath(filename);
                List<string> content = File.Exists(path) ? ReadLines(path) : new List<string>();
                string newLine = key + "=" + value;
                int start, end;
                if (FindSection(content, section, out start, out end))
                {
                    for (int i = start + 1; i < end; i++)
                    {
                        string line = content[i].Trim();
                        int pos = line.IndexOf('=');
                        if (pos > 0 && string.Compare(line.Substring(0, pos).Trim(), key, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            content[i] = newLine;
                            WriteLines(path, content);
                            return true;
                        }
                    }
                    content.Insert(end, newLine);
                }
                else
                {
                    content.Add("[" + section + "]");
                    content.Add(newLine);
                }
                WriteLines(path, content);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the header line of a section (start) and the index after its last line (end).
        /// </summary>
        private static bool FindSection(List<string> lines, string section, out int start, out int end)
        {
            start = -1;
            end = lines.Count;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (start >= 0)
                    {
                        end = i;
                        break;
                    }
                    if (string.Compare(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase) == 0)
                        start = i;
                }
            }
            if (start < 0) end = -1;
            return start >= 0;
        }

        private static List<string> ReadLines(string path)
        {
            return new List<string>(File.ReadAllLines(path, FileEncoding));
        }

        private static void WriteLines(string path, List<string> lines)
        {
            string dir = Path.GetDirectoryName(path);
            if (dir != null && dir.Length > 0 && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
            File.WriteAllLines(path, lines.ToArray(), FileEncoding);
        }
    }
}
