/*
 * Holds window display settings. A 16-bit flag word is unpacked into twelve booleans, followed by
 * top row, left column and gridline color index, plus page-break view and zoom when the record is
 * longer than 10 bytes. The constructor's size decides how far Read goes and is returned as Size
 * unchanged. Write always emits every field, 18 bytes in all.
 */
using System;
namespace FarPoint.Excel
{
    internal class Window2Record : IBiff8Structure
    {
        private bool gridline;
        private bool row;
        private bool pageBreak;
        private bool frozen;
        private bool displayZeros;
        private bool isArabic;
        private bool gridlineColor;
        private bool arabicOrientation;
        private bool rightToLeft;
        private bool liveFreeze;
        private bool thaiArabic;
        private bool selected;
        private short topRow;
        private short leftColumn;
        private short gridlineColorIndex;
        private short pageBreakView;
        private short zoomView;
        /// <summary>
        /// Record byte length supplied by the caller. Read tests it to decide whether the last two
        /// fields are present, and Size returns it as given.
        /// </summary>
        private int size;

        public bool Gridline
        {
            get
            {
                return gridline;
            }

            set
            {
                gridline = value;
            }
        }

        public bool Row
        {
            get
            {
                return row;
            }

            set
            {
                row = value;
            }
        }

        public bool PageBreak
        {
            get
            {
                return pageBreak;
            }

            set
            {
                pageBreak = value;
            }
        }

        public bool Frozen
        {
            get
            {
                return frozen;
            }

            set
            {
                frozen = value;
            }
        }

        public bool DisplayZeros
        {
            get
            {
                return displayZeros;
            }

            set
            {
                displayZeros = value;
            }
        }

        public bool IsArabic
        {
            get
            {
                return isArabic;
            }

            set
            {
                isArabic = value;
            }
        }

        public bool GridlineColor
        {
            get
            {
                return gridlineColor;
            }

            set
            {
                gridlineColor = value;
            }
        }

        public bool ArabicOrientation
        {
            get
            {
                return arabicOrientation;
            }

            set
            {
                arabicOrientation = value;
            }
        }

        public bool RightToLeft
        {
            get
            {
                return rightToLeft;
            }

            set
            {
                rightToLeft = value;
            }
        }

        public bool LiveFreeze
        {
            get
            {
                return liveFreeze;
            }

            set
            {
                liveFreeze = value;
            }
        }

        public bool ThaiArabic
        {
            get
            {
                return thaiArabic;
            }

            set
            {
                thaiArabic = value;
            }
        }

        public bool Selected
        {
            get
            {
                return selected;
            }

            set
            {
                selected = value;
            }
        }

        public short TopRow
        {
            get
            {
                return topRow;
            }

            set
            {
                topRow = value;
            }
        }

        public short LeftColumn
        {
            get
            {
                return leftColumn;
            }

            set
            {
                leftColumn = value;
            }
        }

        public short GridlineColorIndex
        {
            get
            {
                return gridlineColorIndex;
            }

            set
            {
                gridlineColorIndex = value;
            }
        }

        public short PageBreakView
        {
            get
            {
                return pageBreakView;
            }

            set
            {
                pageBreakView = value;
            }
        }

        public short Zoomview
        {
            get
            {
                return zoomView;
            }

            set
            {
                zoomView = value;
            }
        }

        public Window2Record(int size)
        {
            this.size = size;
        }

        public void Read(System.IO.BinaryReader reader)
        {
            // Bits 0 to 11 map in order to gridline, row, pageBreak, frozen, displayZeros,
            // isArabic, gridlineColor, arabicOrientation, rightToLeft, liveFreeze, thaiArabic and
            // selected, and bits 12 to 15 are ignored. For example, flags 0x0016 = 2 + 4 + 16 sets
            // row, pageBreak and displayZeros.
            short flags = reader.ReadInt16();
            gridline = (flags & 1) == 1;
            row = (flags & 2) == 2;
            pageBreak = (flags & 4) == 4;
            frozen = (flags & 8) == 8;
            displayZeros = (flags & 16) == 16;
            isArabic = (flags & 32) == 32;
            gridlineColor = (flags & 64) == 64;
            arabicOrientation = (flags & 128) == 128;
            rightToLeft = (flags & 256) == 256;
            liveFreeze = (flags & 512) == 512;
            thaiArabic = (flags & 1024) == 1024;
            selected = (flags & 2048) == 2048;
            topRow = reader.ReadInt16();
            leftColumn = reader.ReadInt16();
            gridlineColorIndex = reader.ReadInt16();
            // Reads and discards one 16-bit value to keep the stream aligned with the fields that
            // follow. Write puts zero in its place.
            reader.ReadInt16();
            // A 10-byte record is five Int16 values with nothing after them. In that case
            // pageBreakView and zoomView keep their prior values, which are 0 on a fresh instance.
            if (size > 10)
            {
                pageBreakView = reader.ReadInt16();
                zoomView = reader.ReadInt16();
            }
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            // Collected as an int and narrowed when written. The highest possible value, 4095 with
            // all twelve bits set, fits in a short.
            int flags = 0;
            if (gridline)
            {
                flags |= 1;
            }
            if (row)
            {
                flags |= 2;
            }
            if (pageBreak)
            {
                flags |= 4;
            }
            if (frozen)
            {
                flags |= 8;
            }
            if (displayZeros)
            {
                flags |= 16;
            }
            if (isArabic)
            {
                flags |= 32;
            }
            if (gridlineColor)
            {
                flags |= 64;
            }
            if (arabicOrientation)
            {
                flags |= 128;
            }
            if (rightToLeft)
            {
                flags |= 256;
            }
            if (liveFreeze)
            {
                flags |= 512;
            }
            if (thaiArabic)
            {
                flags |= 1024;
            }
            if (selected)
            {
                flags |= 2048;
            }
            writer.Write((short)flags);
            writer.Write(topRow);
            writer.Write(leftColumn);
            writer.Write(gridlineColorIndex);
            // Zero fills the slot that Read skips.
            writer.Write((short)0);
            // Written even when Read did not load these two fields, in which case they hold 0 or
            // whatever was set through the properties.
            writer.Write(pageBreakView);
            writer.Write(zoomView);
            // Writes an Int32 zero, which is four bytes. Totalling 2 × 7 + 4 gives the 18 bytes
            // Write emits.
            writer.Write(0);
        }

        BiffRec IBiff8Structure.Type
        {
            get
            {
                return BiffRec.WINDOW2;
            }
        }

        int IBiff8Structure.Size
        {
            get
            {
                // Returns the constructor value, not a count of the bytes Write produces.
                return size;
            }
        }
    }
}
