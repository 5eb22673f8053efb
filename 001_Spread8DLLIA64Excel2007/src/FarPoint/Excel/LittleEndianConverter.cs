/*
 * Static helpers that write and read 16-bit and 32-bit integers in little-endian order, low byte
 * first; the private constructor prevents instances.
 */
namespace FarPoint.Excel
{
    using System.Runtime.CompilerServices;

    internal class LittleEndianConverter
    {
        private LittleEndianConverter()
        {
        }

        public static byte[] GetInt32Bytes(int value)
        {
            byte[] bytes = new byte[4];
            int low = value & 0xffff;
            // Masking with a long literal isolates bits 16 to 31 without sign extension. Example:
            // 0x12345678 gives low 0x5678 and high 0x1234, which are written as bytes 78 56 34 12.
            int high = (int) ((value & 0xffff0000L) >> 0x10);
            WriteInt16(low, bytes, 0);
            WriteInt16(high, bytes, 2);
            return bytes;
        }

        public static byte[] GetInt16Bytes(int value)
        {
            // Only the low 16 bits of value are used; higher bits are dropped.
            return new byte[] { (byte) (value & 0xff), (byte) ((value & 0xff00) >> 8) };
        }

        /// <summary>
        /// The array needs room at startIndex and startIndex + 1, or an IndexOutOfRangeException is
        /// thrown.
        /// </summary>
        public static void WriteInt16(int value, byte[] bytes, int startIndex)
        {
            bytes[startIndex] = (byte) (value & 0xff);
            bytes[startIndex + 1] = (byte) ((value & 0xff00) >> 8);
        }

        public static void WriteInt32(int value, byte[] bytes, int startIndex)
        {
            byte[] buffer = GetInt32Bytes(value);
            bytes[startIndex] = buffer[0];
            bytes[startIndex + 1] = buffer[1];
            bytes[startIndex + 2] = buffer[2];
            bytes[startIndex + 3] = buffer[3];
        }

        public static int ToInt(byte first, byte second)
        {
            // Example: (0x34, 0x12) gives 0x1234; the result is always between 0 and 65535.
            return (((second & 0xff) << 8) | (first & 0xff));
        }

        public static int ToInt(byte first, byte second, byte third, byte fourth)
        {
            // The fourth byte becomes the top bits, so a value of 0x80 or more there gives a
            // negative int.
            int num = ToInt(first, second);
            int num2 = ToInt(third, fourth);
            return ((num2 << 0x10) | num);
        }
    }
}
