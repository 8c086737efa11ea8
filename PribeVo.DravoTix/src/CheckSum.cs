using System;

namespace PribeVo.DravoTix
{
    /// <summary>
    /// Checksum of the eco data buffers (trip header and records). The tree does not fix the algorithm,
    /// so it is taken here as the 16-bit sum of all bytes (sum mod 65536).
    /// </summary>
    public static class CheckSum
    {
        public static ushort GetChecksum(byte[] buffer)
        {
            int sum = 0;
            foreach (byte b in buffer)
                sum += b;
            return (ushort)sum;
        }
    }
}
