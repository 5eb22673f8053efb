namespace FarPoint.Excel
{
    using System.Drawing;

    /// <summary>
    /// The BIFF8 colour palette: colour indexes (icv) to colours and back. Indexes 8 to 63 are the palette's 56
    /// entries (the workbook's PALETTE record or the default one of MS-XLS 2.5.161); 0 to 7 repeat the first eight.
    /// </summary>
    internal static class Biff8Palette
    {
        private static readonly int[] defaultPalette = new int[]
        {
            0x000000, 0xFFFFFF, 0xFF0000, 0x00FF00, 0x0000FF, 0xFFFF00, 0xFF00FF, 0x00FFFF,
            0x800000, 0x008000, 0x000080, 0x808000, 0x800080, 0x008080, 0xC0C0C0, 0x808080,
            0x9999FF, 0x993366, 0xFFFFCC, 0xCCFFFF, 0x660066, 0xFF8080, 0x0066CC, 0xCCCCFF,
            0x000080, 0xFF00FF, 0xFFFF00, 0x00FFFF, 0x800080, 0x800000, 0x008080, 0x0000FF,
            0x00CCFF, 0xCCFFFF, 0xCCFFCC, 0xFFFF99, 0x99CCFF, 0xFF99CC, 0xCC99FF, 0xFFCC99,
            0x3366FF, 0x33CCCC, 0x99CC00, 0xFFCC00, 0xFF9900, 0xFF6600, 0x666699, 0x969696,
            0x003366, 0x339966, 0x003300, 0x333300, 0x993300, 0x993366, 0x333399, 0x333333
        };

        /// <summary>The colour of an index in the given palette ([entry, r/g/b], entry 0 = icv 8), or in the default one.</summary>
        internal static Color GetColor(int icv, int alpha, byte[,] palette)
        {
            int entry = (icv < 8) ? icv : (icv - 8);
            if (palette != null && entry >= 0 && entry < palette.GetLength(0))
            {
                return Color.FromArgb(alpha, palette[entry, 0], palette[entry, 1], palette[entry, 2]);
            }
            if (entry >= 0 && entry < defaultPalette.Length)
            {
                return Color.FromArgb((alpha << 24) | defaultPalette[entry]);
            }
            if (icv == 0x40 || icv == 0x7FFF)
            {
                return Color.FromArgb(alpha, SystemColors.WindowText);
            }
            return Color.FromArgb(alpha, SystemColors.Window);
        }

        /// <summary>The colour of an index in the default palette.</summary>
        internal static Color GetColor(int icv)
        {
            return GetColor(icv, 0xff, null);
        }

        /// <summary>The index of the default palette's colour nearest to a colour; defaultIndex for no colour.</summary>
        internal static int GetIndex(Color color, int defaultIndex)
        {
            if (color.IsEmpty)
            {
                return defaultIndex;
            }
            int best = defaultIndex;
            int bestDistance = int.MaxValue;
            for (int i = 0; i < defaultPalette.Length; i++)
            {
                int dr = ((defaultPalette[i] >> 16) & 0xff) - color.R;
                int dg = ((defaultPalette[i] >> 8) & 0xff) - color.G;
                int db = (defaultPalette[i] & 0xff) - color.B;
                int distance = dr * dr + dg * dg + db * db;
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = i + 8;
                }
            }
            return best;
        }

        /// <summary>A copy of the default palette ([entry, r/g/b], 56 entries), for a workbook that may change it.</summary>
        internal static byte[,] NewDefault()
        {
            byte[,] palette = new byte[defaultPalette.Length, 3];
            for (int i = 0; i < defaultPalette.Length; i++)
            {
                palette[i, 0] = (byte) (defaultPalette[i] >> 16);
                palette[i, 1] = (byte) (defaultPalette[i] >> 8);
                palette[i, 2] = (byte) defaultPalette[i];
            }
            return palette;
        }

        /// <summary>
        /// The index of a colour in a workbook palette, adding it when missing: an entry with the same RGB is used
        /// (and marked used); otherwise the last entry not used yet takes the colour (changed is set, so the
        /// PALETTE record is written); when all are used, the nearest entry. defaultIndex for no colour.
        /// </summary>
        internal static int FindOrAdd(ref int added, byte[,] palette, bool[] used, ref bool changed, Color color, int defaultIndex)
        {
            if (color.IsEmpty)
            {
                return defaultIndex;
            }
            int count = palette.GetLength(0);
            for (int i = 0; i < count; i++)
            {
                if (palette[i, 0] == color.R && palette[i, 1] == color.G && palette[i, 2] == color.B)
                {
                    used[i] = true;
                    return i + 8;
                }
            }
            for (int i = count - 1 - added; i >= 0; i--)
            {
                if (!used[i])
                {
                    palette[i, 0] = color.R;
                    palette[i, 1] = color.G;
                    palette[i, 2] = color.B;
                    used[i] = true;
                    added = count - i;
                    changed = true;
                    return i + 8;
                }
            }
            int best = defaultIndex;
            int bestDistance = int.MaxValue;
            for (int i = 0; i < count; i++)
            {
                int dr = palette[i, 0] - color.R;
                int dg = palette[i, 1] - color.G;
                int db = palette[i, 2] - color.B;
                int distance = dr * dr + dg * dg + db * db;
                if (distance < bestDistance)
                {
                    bestDistance = distance;
                    best = i + 8;
                }
            }
            return best;
        }

        /// <summary>The 16-bit password verifier of MS-XLS 2.2.9 over the password's bytes, little-endian; 0 for none.</summary>
        internal static byte[] PasswordVerifier(byte[] password)
        {
            int hash = 0;
            if (password != null && password.Length > 0)
            {
                for (int i = password.Length - 1; i >= 0; i--)
                {
                    hash = (((hash >> 14) & 0x01) | ((hash << 1) & 0x7FFF)) ^ password[i];
                }
                hash = (((hash >> 14) & 0x01) | ((hash << 1) & 0x7FFF)) ^ password.Length ^ 0xCE4B;
            }
            return System.BitConverter.GetBytes((ushort) hash);
        }
    }
}
