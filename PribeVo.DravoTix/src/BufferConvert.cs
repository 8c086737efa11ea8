using System;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// Reads and writes values at fixed offsets of the eco data buffers (trip header, trip records, name file).
    /// The tree does not fix the byte layout, so it is taken here as:
    /// integers little-endian; a float is stored as an unsigned integer holding value x factor, rounded
    /// (4 bytes for GetFloat4/SetFloat4, 2 bytes for GetFloat2/SetFloat2; a sign is kept by the callers in a byte
    /// of its own); a date and time takes 7 bytes: year as two bytes, then month, day, hour, minute, second;
    /// a string takes one byte per char.
    /// </summary>
    public static class BufferConvert
    {
        public static uint GetUInt(byte[] buffer, int offset)
        {
            return (uint)(buffer[offset] | (buffer[offset + 1] << 8) | (buffer[offset + 2] << 16) | (buffer[offset + 3] << 24));
        }

        public static void SetUInt(byte[] buffer, uint value, int offset)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
            buffer[offset + 2] = (byte)(value >> 16);
            buffer[offset + 3] = (byte)(value >> 24);
        }

        public static ushort GetUShort(byte[] buffer, int offset)
        {
            return (ushort)(buffer[offset] | (buffer[offset + 1] << 8));
        }

        public static void SetUShort(byte[] buffer, ushort value, int offset)
        {
            buffer[offset] = (byte)value;
            buffer[offset + 1] = (byte)(value >> 8);
        }

        public static float GetFloat4(byte[] buffer, int offset, float factor)
        {
            return (float)(GetUInt(buffer, offset) / (double)factor);
        }

        public static void SetFloat4(byte[] buffer, float value, int offset, float factor)
        {
            SetUInt(buffer, (uint)Math.Round(value * (double)factor), offset);
        }

        public static float GetFloat2(byte[] buffer, int offset, float factor)
        {
            return (float)(GetUShort(buffer, offset) / (double)factor);
        }

        public static void SetFloat2(byte[] buffer, float value, int offset, float factor)
        {
            SetUShort(buffer, (ushort)Math.Round(value * (double)factor), offset);
        }

        /// <summary>
        /// All seven bytes zero (a new, empty buffer) give DateTime.MinValue.
        /// </summary>
        public static DateTime GetDateTime(byte[] buffer, int offset)
        {
            int year = GetUShort(buffer, offset);
            if (year == 0 && buffer[offset + 2] == 0 && buffer[offset + 3] == 0)
                return DateTime.MinValue;
            return new DateTime(year, buffer[offset + 2], buffer[offset + 3], buffer[offset + 4], buffer[offset + 5], buffer[offset + 6]);
        }

        public static void SetDateTime(byte[] buffer, DateTime value, int offset)
        {
            SetUShort(buffer, (ushort)value.Year, offset);
            buffer[offset + 2] = (byte)value.Month;
            buffer[offset + 3] = (byte)value.Day;
            buffer[offset + 4] = (byte)value.Hour;
            buffer[offset + 5] = (byte)value.Minute;
            buffer[offset + 6] = (byte)value.Second;
        }

        public static byte[] ToByteArray(string text)
        {
            byte[] buffer = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
                buffer[i] = (byte)text[i];
            return buffer;
        }
    }
}
