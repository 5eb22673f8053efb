/*
 * Turns a packed 32-bit colour value into a System.Drawing.Color. SetValue stores the raw value
 * and takes the colour kind from its top byte. Resolve then reads the low 24 bits as RGB, as a
 * palette index or as a system index, and the tint overload may replace a system colour with a
 * darker or lighter shade of a given colour. Until Resolve changes it, GetColor returns the
 * constructor's colour.
 */
namespace FarPoint.Excel
{
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal class ForeColorHolder
    {
        private const uint BF_COLOR_FLAG = 0xff000000;
        private const int BF_COLOR_FLAG_BITWIDE = 0x18;
        private const int BF_COLOR_RESET_DARK_TINT = 0x100;
        private const int BF_COLOR_RESET_LIGHT_TINT = 0x200;
        private const int BF_COLOR_TINT_BYTE = 0xff0000;
        private const int BF_COLOR_TINT_BYTEWIDE = 0x10;
        private const int BF_PARAM_VALUE = 0xffffff;
        private int _value;
        private OfficeArtColorType _colorType;
        private System.Drawing.Color _color;

        public ForeColorHolder(System.Drawing.Color value)
        {
            this._color = value;
            this._colorType = OfficeArtColorType.Rgb;
            this._value = 0;
        }

        /// <summary>
        /// Packs red into the low byte, green above it and blue above that: (255, 128, 0) gives 255
        /// + 128·256 = 33023. An empty colour gives -1.
        /// </summary>
        internal int ToRgb()
        {
            if (System.Drawing.Color.Empty != this._color)
            {
                int num = 0;
                num += this._color.R;
                num += this._color.G << 8;
                return (num + (this._color.B << 0x10));
            }
            return -1;
        }

        internal void SetValue(int value)
        {
            this._value = value;
            int num = (int) ((((ulong) value) & 0xff000000L) >> 0x18);
            this._colorType = (OfficeArtColorType) num;
        }

        /// <summary>
        /// Color.Empty is ignored, so a resolve step that yields no colour keeps the previous one.
        /// </summary>
        public void SetColor(System.Drawing.Color value)
        {
            if (System.Drawing.Color.Empty != value)
            {
                this._color = value;
            }
        }

        internal void Resolve(byte[,] palette)
        {
            if (OfficeArtColorType.Rgb == this._colorType)
            {
                // Example: value 0x00FF8000 gives red 0x00, green 0x80 and blue 0xFF.
                int red = this._value & 0xff;
                int green = (this._value & 0xff00) >> 8;
                int blue = (this._value & 0xff0000) >> 0x10;
                this.SetColor(Color.FromArgb(red, green, blue));
                return;
            }
            if (OfficeArtColorType.SchemeIndex == this._colorType)
            {
                int index = 0xffffff & this._value;
                this.SetColor(Biff8Palette.GetColor(index, 0xff, palette));
                return;
            }
            if (OfficeArtColorType.SysIndex == this._colorType)
            {
                int systemIndex = 0xffffff & this._value;
                // Only system indexes 1 and 0x11 are mapped here; any other index leaves the
                // colour unchanged.
                if (systemIndex == 1)
                {
                    this.SetColor(Color.Black);
                }
                else if (systemIndex == 0x11)
                {
                    this.SetColor(Color.White);
                }
            }
        }

        internal void Resolve(byte[,] palette, Color tintColor)
        {
            this.Resolve(palette);
            if (OfficeArtColorType.SysIndex == this._colorType)
            {
                // The tint byte sits in bits 16..23. With a tint of 128, the dark branch darkens
                // by 1 − 128/255 ≈ 0.498 and the light branch lightens by 2 − 2·128/255 ≈ 0.996.
                // The dark flag is tested first, so it wins when both flags are set.
                int tint = (0xff0000 & this._value) >> 0x10;
                if (0x100 == (0x100 & this._value))
                {
                    this.SetColor(ControlPaint.Dark(tintColor, 1f - (((float) tint) / 255f)));
                    return;
                }
                if (0x200 == (0x200 & this._value))
                {
                    this.SetColor(ControlPaint.Light(tintColor, 2f - (2f * (((float) tint) / 255f))));
                }
            }
        }

        public System.Drawing.Color GetColor()
        {
            return this._color;
        }
    }
}
