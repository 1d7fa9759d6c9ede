/*
 * Reads a signed 16-bit word from two bytes in either byte order.
 */
using System;

namespace NorroRio.ProjectARC.Configure.CsLibrary
{
    /// <summary>Reads words in a given byte order.</summary>
    public static class CsBitConverter
    {
        public enum Endianness
        {
            BigEndian,
            LittleEndian,
        }

        public static short ToInt16(byte[] value, int startIndex, Endianness endianness)
        {
            if (value.Length < startIndex + 2) throw new ArgumentException("Two bytes are needed.", nameof(value));
            // Bytes 0x12 and 0x34 give 0x1234 big-endian and 0x3412 little-endian; a high byte of
            // 0x80 or more gives a negative value.
            return endianness == Endianness.BigEndian
                ? (short)((value[startIndex] << 8) | value[startIndex + 1])
                : (short)((value[startIndex + 1] << 8) | value[startIndex]);
        }
    }
}
