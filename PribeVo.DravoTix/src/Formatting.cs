using System;
using System.Globalization;
using System.Text;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// Formatting of durations.
    /// </summary>
    public class Formatting
    {
        /// <summary>
        /// Formats a time span with a pattern such as "HH:mm:ss", "hh:mm:ss" or "00:00:00".
        /// The largest unit of the pattern takes the total (hours may pass 24); a negative span
        /// gets a leading "-". Runs of '0' stand for hours, minutes and seconds in this order
        /// (two runs: minutes and seconds).
        /// </summary>
        public static string FormatTimeSpan(TimeSpan timeSpan, string format)
        {
            if (format == null || format.Trim().Length == 0) format = "HH:mm:ss";
            bool negative = timeSpan.Ticks < 0;
            if (negative) timeSpan = timeSpan.Negate();

            // find the unit of every run of pattern letters
            int zeroRuns = 0;
            for (int i = 0; i < format.Length; i++)
            {
                if (format[i] == '0' && (i == 0 || format[i - 1] != '0')) zeroRuns++;
            }
            string zeroUnits = zeroRuns >= 3 ? "hms" : zeroRuns == 2 ? "ms" : "h";
            bool hasHours = format.IndexOfAny(new char[] { 'h', 'H' }) >= 0 || zeroUnits[0] == 'h';
            bool hasMinutes = format.IndexOf('m') >= 0 || zeroUnits.IndexOf('m') >= 0;

            StringBuilder sb = new StringBuilder();
            if (negative) sb.Append('-');
            int zeroIndex = 0;
            for (int i = 0; i < format.Length; )
            {
                char c = format[i];
                int len = 1;
                while (i + len < format.Length && format[i + len] == c) len++;
                char unit = ' ';
                if (c == 'h' || c == 'H') unit = 'h';
                else if (c == 'm') unit = 'm';
                else if (c == 's') unit = 's';
                else if (c == '0') unit = zeroIndex < zeroUnits.Length ? zeroUnits[zeroIndex++] : ' ';

                if (unit == 'h')
                    sb.Append(((long)Math.Floor(timeSpan.TotalHours)).ToString(new string('0', len), CultureInfo.InvariantCulture));
                else if (unit == 'm')
                    sb.Append((hasHours ? timeSpan.Minutes : (long)Math.Floor(timeSpan.TotalMinutes)).ToString(new string('0', len), CultureInfo.InvariantCulture));
                else if (unit == 's')
                    sb.Append((hasHours || hasMinutes ? timeSpan.Seconds : (long)Math.Floor(timeSpan.TotalSeconds)).ToString(new string('0', len), CultureInfo.InvariantCulture));
                else
                    sb.Append(c, len);
                i += len;
            }
            return sb.ToString();
        }
    }
}
