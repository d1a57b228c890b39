/*
 * Computes an 8-bit longitudinal redundancy check and a 16-bit reflected CRC (polynomial 0x8408,
 * start 0xFFFF, final complement) over the first len bytes of an array.
 */
using System;

namespace DranoZa
{
    internal static class Checksum
    {
        private const ushort POLY = 33800; //0x8408

        /// <summary>
        /// Keeps a running sum modulo 256 and returns its two's complement, so bytes 1, 2, 3 (sum
        /// 6) give 250.
        /// </summary>
        public static byte Lrc(byte[] arr, int len)
        {
            int t = 0;
            for (int ptr = 0; ptr <= (len - 1); ptr += 1)
            {
                t = t + arr[ptr] & 255;
            }
            return System.Convert.ToByte(((t ^ 255) + 1) & 255);
        }

        public static ushort Crc16ccit(byte[] arr, ushort len)
        {
            ushort crc = 0xffff;
            ushort i;
            // An empty input returns 0 without the byte swap.
            if (len == 0)
                return (ushort)~crc;
            ushort ptr = 0;
            do
            {
                i = arr[ptr];
                ptr += 1;
                for (byte j = 0; j <= 7; j += 1)
                {
                    if ((((crc & 1) != 0) ^ ((i & 1) != 0)))
                    {
                        crc = unchecked((ushort)(crc >> 1 ^ POLY));
                        //33800 entspricht "1000 0100 00001000"
						
                    }
                    else
                    {
                        crc >>= 1;
                    }
                    i >>= 1;
                }
                len -= 1;
            } while (!(len == 0));
            crc = (ushort)~crc;
            i = crc;
            // Returns the complemented CRC with its bytes swapped: 0x1234 becomes 0x3412.
            return System.Convert.ToUInt16(((crc & 255) << 8) | (i >> 8));
        }
    }
}
