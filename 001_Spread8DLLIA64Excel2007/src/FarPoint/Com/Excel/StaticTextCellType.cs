/*
 * Converts a static-text cell type between the style bit field stored on the cell type and
 * nullable alignment and word-wrap properties. LoadInternal decodes the bits through GetStyle, and
 * SaveInternal encodes them through BuildStyle before writing them to a Spread window with
 * SSSetTypeStaticText.
 */
using System;

namespace FarPoint.Com.Excel
{
    internal class StaticTextCellType: CellType
    {
        private bool? _wordWrap;

        public bool? WordWrap
        {
            get
            {
                return _wordWrap;
            }
            set
            {
                _wordWrap = value;
            }
        }
        /// <summary>
        /// The base BuildStyle supplies the other bits, and this override adds bit 0x40 only when
        /// WordWrap is true, so false and null both leave it clear.
        /// </summary>
        protected override int BuildStyle()
        {
            int style = base.BuildStyle();
            if (_wordWrap == true)
            {
                style |= 0x40;
            }

            return style;
        }

        /// <summary>
        /// Horizontal bits are tested in the order 1, 2, 4 and vertical bits in the order 0x10,
        /// 0x20, 8, so the first set bit wins. For example, style 0x43 gives Left alignment and
        /// word wrap. A clear 0x40 never resets an existing WordWrap.
        /// </summary>
        protected override void GetStyle(int style)
        {
            base.GetStyle(style);
            if ( CellType.TestFlag(style, 1) )
            {
                this.HAlign = HorizontalAlignment.Left;
            }
            else if ( CellType.TestFlag(style, 2) )
            {
                this.HAlign = HorizontalAlignment.Right;
            }
            else if ( CellType.TestFlag(style, 4) )
            {
                this.HAlign = HorizontalAlignment.Center;
            }

            if (CellType.TestFlag(style, 0x10))
            {
                this.VAlign = VerticalAlignment.Top;
            }
            else if (CellType.TestFlag(style, 0x20))
            {
                this.VAlign = VerticalAlignment.Bottom;
            }
            else if (CellType.TestFlag(style, 8))
            {
                this.VAlign = VerticalAlignment.Middle;
            }

            if ( CellType.TestFlag(style, 0x40) )
            {
                _wordWrap = true;
            }
        }
        /// <summary>
        /// The settings come from the style already held in _cellType, not from the bytes at off.
        /// </summary>
        protected override bool LoadInternal(byte[] buf, int off)
        {
            GetStyle(_cellType.Style);
            return true;
        }

        protected override bool SaveInternal(IntPtr hWnd)
        {
            int style = BuildStyle();
            IntPtr hct = SpreadDll.SSSetTypeStaticText(hWnd, ref _cellType, style);
            // SSSetTypeStaticText runs first. The result is true only when base.SaveInternal
            // succeeds and the returned handle is non-zero.
            return base.SaveInternal(hWnd) && hct != IntPtr.Zero;
        }
    }
}
