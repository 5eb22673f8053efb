/*
 * Builds a cell format from the 20-byte body of an XF record read from source.streamReader, in
 * order: font index, number format looked up in formats, protection, alignment, indent, the flags
 * telling which parts are set, border styles and colours, fill, and font. Palette indexes become
 * colours through Biff8Palette.GetColor, and the font and its colour come from source.fonts and
 * source.fontColors. The reader must stand at the start of the body.
 */
using System.Drawing;
using System.Collections;
namespace FarPoint.Excel
{
    internal class XFRecordFormat : ExcelXFormat
    {
        /// <summary>
        /// Reads nothing and leaves every property at its default.
        /// </summary>
        public XFRecordFormat()
        {
        }
        
        public XFRecordFormat(Biff8Reader source, short xfIndex, System.Collections.Hashtable formats, byte[,] palette)
        {
            System.IO.BinaryReader reader = source.streamReader;
            // Five slots, but only four are filled below, so the fifth keeps its default.
            int[] borderStyles = new int[5];
            System.Drawing.Color[] borderColors = new System.Drawing.Color[5];
            short fontIndex = reader.ReadInt16();
            FormatID = reader.ReadInt16();
            // A format ID missing from formats leaves Format null.
            if (formats.ContainsKey(FormatID))
            {
                Format = (string)formats[FormatID];
            }
            else
            {
                Format = null;
            }
            // Bit 0 sets Locked, bit 1 Hidden and bit 3 L123Prefix.
            ushort flags = reader.ReadUInt16();
            Locked = (flags & 1) == 1;
            Hidden = (flags & 2) == 2;
            L123Prefix = (flags & 8) == 8;
            // Alignment word: bits 0-2 horizontal, bit 3 wrap, bits 4-6 vertical, bit 7
            // justify-last, bits 8-15 rotation. For example, 0x2A21 gives horizontal 1, vertical 2
            // and rotation 0x2A.
            flags = reader.ReadUInt16();
            AlignHorz = (byte)(flags & 7);
            Wrap = (flags & 8) == 8;
            AlignVert = (byte)((flags & 112) >> 4);
            JustLast = (flags & 128) == 128;
            Rotation = (byte)((flags & 65280) >> 8);
            // Bits 0-3 give the indent, bit 4 shrink and bit 5 merge. ReadingOrder keeps bits 6-7
            // unshifted, so it is 0, 64, 128 or 192. Bits 11, 13, 14 and 15 say whether the font,
            // border, fill and protection are set.
            flags = reader.ReadUInt16();
            Indent = (byte)(flags & 15);
            ShrinkToFit = (flags & 16) == 16;
            MergeCell = (flags & 32) == 32;
            ReadingOrder = (byte)(flags & 192);
            IsFontSet = (flags & 2048) == 2048;
            BorderSet = (flags & 8192) == 8192;
            IsBackSet = (flags & 16384) == 16384;
            IsLockedOrHiddenSet = (flags & 32768) == 32768;
            // Each border style is a nibble: slot 0 takes bits 0-3, slot 1 bits 8-11, slot 2 bits
            // 4-7 and slot 3 bits 12-15, matching the slot order of borderColors below.
            flags = reader.ReadUInt16();
            borderStyles[0] = (byte)(flags & 15);
            borderStyles[1] = (byte)((flags & 3840) >> 8);
            borderStyles[2] = (byte)((flags & 240) >> 4);
            borderStyles[3] = (byte)((flags & 61440) >> 12);
            SetBorderStyle(borderStyles);
            // A border counts as set without flag bit 13 if any style nibble is nonzero; for
            // example, the word 0x0010 gives slot 2 style 1 and sets BorderSet.
            if (! BorderSet)
            {
                foreach (int style in borderStyles)
                {
                    byte styleValue = (byte)style;
                    if (styleValue > 0)
                    {
                        BorderSet = true;
                        break;
                    }
                }
            }
            // Bits 0-6 and 7-13 are 7-bit palette indexes, and bits 14-15 hold the diagonal style.
            flags = reader.ReadUInt16();
            byte leftColor = (byte)(flags & 127);
            byte rightColor = (byte)((flags & 16256) >> 7);
            DiagonalStyle = (byte)((flags & 49152) >> 14);
            // In these 32 bits, bits 0-6 and 7-13 are two more border colour indexes and bits
            // 26-31 the fill pattern; the other bits are not used here.
            uint borderFlags = reader.ReadUInt32();
            byte topColor = (byte)(borderFlags & 127u);
            byte bottomColor = (byte)((borderFlags & 16256u) >> 7);
            byte pattern = (byte)((borderFlags & 4227858432u) >> 26);
            // Bits 0-6 give the pattern's foreground index and bits 7-13 its background index.
            flags = reader.ReadUInt16();
            byte patternForeIndex = (byte)(flags & 127);
            byte patternBackIndex = (byte)((flags & 16256) >> 7);
            borderColors[0] = Biff8Palette.GetColor((int)leftColor, 255, palette);
            borderColors[1] = Biff8Palette.GetColor((int)topColor, 255, palette);
            borderColors[2] = Biff8Palette.GetColor((int)rightColor, 255, palette);
            borderColors[3] = Biff8Palette.GetColor((int)bottomColor, 255, palette);
            SetBorderColor(borderColors);
            // Fill is read when the fill flag is set or the pattern is 1. Pattern 0 clears
            // BackBackColor to Color.Empty. Any other pattern also sets BackForeColor: from the
            // foreground index for pattern 1, otherwise from the background index, at an alpha
            // that depends on the pattern.
            if (IsBackSet || pattern == 1)
            {
                BackBackColor = Biff8Palette.GetColor((int)patternBackIndex, 255, palette);
                if (pattern != 0)
                {
                    byte colorIndex = patternForeIndex;
                    if (pattern != 1)
                    {
                        colorIndex = patternBackIndex;
                    }
                    int alpha = 255;
                    byte patternType = pattern;
                    // Alpha by pattern: 1 gives 255, 3 gives 160, 2 gives 140, 4 gives 50, 17
                    // gives 20, 18 gives 10, and any other 140. For example, pattern 4 with
                    // background index 9 gives palette colour 9 at alpha 50.
                    switch (patternType)
                    {
                        case 1:
                            {
                                alpha = 255;
                                break;
                            }

                        case 3:
                            {
                                alpha = 160;
                                break;
                            }

                        case 2:
                            {
                                alpha = 140;
                                break;
                            }

                        case 4:
                            {
                                alpha = 50;
                                break;
                            }

                        case 17:
                            {
                                alpha = 20;
                                break;
                            }

                        case 18:
                            {
                                alpha = 10;
                                break;
                            }

                        default:
                            {
                                alpha = 140;
                                break;
                            }
                    }
                    BackForeColor = Biff8Palette.GetColor((int)colorIndex, alpha, palette);
                }
                else
                {
                    BackBackColor = System.Drawing.Color.Empty;
                }
            }
            // The font and its colour are read for XF 15 or a nonzero font index, even when the
            // font flag is clear.
            if (IsFontSet || xfIndex == 15 || fontIndex != 0)
            {
                // Font indexes above 4 map one lower, so 3 reads slot 3, both 4 and 5 read slot 4,
                // and 6 reads slot 5; an index beyond source.fonts falls back to slot 0. The same
                // slot picks the colour from source.fontColors, which needs an entry for each
                // slot.
                if (source.fonts.Count > ((fontIndex > 4) ? (fontIndex - 1) : fontIndex))
                {
                    Font = (System.Drawing.Font)source.fonts[((fontIndex > 4) ? (fontIndex - 1) : fontIndex)];
                }
                else
                {
                    Font = (System.Drawing.Font)source.fonts[0];
                }
                if (source.fonts.Count > ((fontIndex > 4) ? (fontIndex - 1) : fontIndex))
                {
                    ForeColor = Biff8Palette.GetColor((short)source.fontColors[((fontIndex > 4) ? (fontIndex - 1) : fontIndex)], 255, palette);
                }
                else
                {
                    ForeColor = Biff8Palette.GetColor((short)source.fontColors[0], 255, palette);
                }
            }
        }
    }
}
