/*
 * Converts between floats and 16.16 fixed-point ints: the high 16 bits hold the signed whole part
 * and the low 16 bits hold the fraction.
 */
namespace FarPoint.Excel
{
    internal class FixedPointConverter
    {
        public static float FromFixed(int value)
        {
            short num = 0;
            num = (short) (value >> 0x10);
            // Example: 0x00018000 gives 1 + 32768/65536 = 1.5.
            return (num + (((float) (value & 0xffff)) / 65536f));
        }

        public static int ToFixed(float value)
        {
            int num = (int) value;
            float num2 = value - num;
            // Example: 1.5 gives (1 << 16) + (int)(0.5 * 65535) = 98303.
            return ((num << 0x10) + ((int) (num2 * 65535f)));
        }
    }
}
