/*
 * Converts RGB colours to hue, saturation and luminance held as fractions 0..1, and back again.
 * The constructor does the forward conversion once, and the Get methods scale those fractions to
 * 0..255. ApplyTint changes only the luminance before converting back through ToColor and Channel,
 * while FromHSL goes straight from 0..255 values to a colour.
 */
using System;
using System.Drawing;

namespace FarPoint.Excel
{
    /// <summary>
    /// A colour as hue, saturation and luminance, each on a 0..255 scale, for the tints of SpreadsheetML colours
    /// (ECMA-376 18.8.19, tint) and the hue/saturation/luminance modulations of DrawingML colours.
    /// </summary>
    internal class HSLColor
    {
        private const double Scale = 255.0;
        private readonly int alpha;
        private double hue;
        private double saturation;
        private double luminance;

        public HSLColor(Color color)
        {
            this.alpha = color.A;
            // Example: pure red (255, 0, 0) gives max 1, min 0, luminance 0.5, saturation 1/(1+0)
            // = 1 and hue 0, which the Get methods report as 0, 255 and 128.
            double r = color.R / Scale, g = color.G / Scale, b = color.B / Scale;
            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
            this.luminance = (max + min) / 2.0;
            if (max == min)
            {
                this.hue = 0.0;
                this.saturation = 0.0;
                return;
            }
            double d = max - min;
            this.saturation = this.luminance > 0.5 ? d / (2.0 - max - min) : d / (max + min);
            // The largest channel picks the hue sector; adding 6 when g < b keeps a red-dominant
            // hue positive before the division by 6 maps it into 0..1.
            if (max == r)
                this.hue = (g - b) / d + (g < b ? 6.0 : 0.0);
            else if (max == g)
                this.hue = (b - r) / d + 2.0;
            else
                this.hue = (r - g) / d + 4.0;
            this.hue /= 6.0;
        }

        public int GetHue()
        {
            return (int) Math.Round(this.hue * Scale);
        }

        public int GetSaturation()
        {
            return (int) Math.Round(this.saturation * Scale);
        }

        public int GetLuminance()
        {
            return (int) Math.Round(this.luminance * Scale);
        }

        /// <summary>
        /// The colour with the tint applied: a negative tint darkens (lum * (1 + tint)), a positive one lightens
        /// (lum * (1 - tint) + tint), as ECMA-376 18.8.19 describes.
        /// </summary>
        public Color ApplyTint(float tint)
        {
            double lum = this.luminance;
            if (tint < 0)
                lum = lum * (1.0 + tint);
            else if (tint > 0)
                lum = lum * (1.0 - tint) + tint;
            // Luminance is clamped to 0..1 and the original alpha is kept. For example, luminance
            // 0.5 with tint −0.25 gives 0.375, and with tint 0.5 gives 0.75.
            return Color.FromArgb(this.alpha, ToColor(this.hue, Math.Max(0.0, Math.Min(1.0, lum)), this.saturation));
        }

        /// <summary>The colour of a hue, luminance and saturation on the 0..255 scale.</summary>
        public static Color FromHSL(int hue, int luminance, int saturation)
        {
            // Arguments arrive in hue, luminance, saturation order, the same order ToColor takes;
            // the result is always opaque.
            return ToColor(Clamp(hue) / Scale, Clamp(luminance) / Scale, Clamp(saturation) / Scale);
        }

        private static int Clamp(int value)
        {
            return value < 0 ? 0 : (value > 255 ? 255 : value);
        }

        private static Color ToColor(double h, double l, double s)
        {
            if (s == 0.0)
            {
                int grey = (int) Math.Round(l * Scale);
                return Color.FromArgb(grey, grey, grey);
            }
            double q = l < 0.5 ? l * (1.0 + s) : l + s - l * s;
            double p = 2.0 * l - q;
            return Color.FromArgb(Channel(p, q, h + 1.0 / 3.0), Channel(p, q, h), Channel(p, q, h - 1.0 / 3.0));
        }

        private static int Channel(double p, double q, double t)
        {
            // h ± 1/3 stays within −1/3..4/3, so a single wrap brings t into 0..1. For red, q = 1
            // and p = 0, so red uses t = 1/3 → 255, green t = 0 → 0 and blue t = 2/3 → 0.
            if (t < 0.0) t += 1.0;
            if (t > 1.0) t -= 1.0;
            double v;
            if (t < 1.0 / 6.0) v = p + (q - p) * 6.0 * t;
            else if (t < 0.5) v = q;
            else if (t < 2.0 / 3.0) v = p + (q - p) * (2.0 / 3.0 - t) * 6.0;
            else v = p;
            return (int) Math.Round(v * Scale);
        }
    }
}
