using System;
using System.Drawing;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// A colour as hue, saturation and luminosity, each on a 0..240 scale (the scale of the
    /// Windows colour dialog): the grids lighten or darken a row colour by adding to Luminosity
    /// (e.g. +20) and convert back to a Color.
    /// </summary>
    public class HSLColor
    {
        private const double scale = 240.0;

        private double hue;

        private double saturation;

        private double luminosity;

        public double Hue
        {
            get { return hue * scale; }
            set { hue = CheckRange(value / scale); }
        }

        public double Saturation
        {
            get { return saturation * scale; }
            set { saturation = CheckRange(value / scale); }
        }

        public double Luminosity
        {
            get { return luminosity * scale; }
            set { luminosity = CheckRange(value / scale); }
        }

        public HSLColor()
        {
        }

        public HSLColor(Color color)
        {
            SetRGB(color.R, color.G, color.B);
        }

        public HSLColor(double hue, double saturation, double luminosity)
        {
            Hue = hue;
            Saturation = saturation;
            Luminosity = luminosity;
        }

        private static double CheckRange(double value)
        {
            if (value < 0.0)
                return 0.0;
            if (value > 1.0)
                return 1.0;
            return value;
        }

        public void SetRGB(int red, int green, int blue)
        {
            Color color = Color.FromArgb(red, green, blue);
            hue = color.GetHue() / 360.0;
            saturation = color.GetSaturation();
            luminosity = color.GetBrightness();
        }

        public static implicit operator Color(HSLColor hslColor)
        {
            double r = 0, g = 0, b = 0;
            if (hslColor.luminosity != 0)
            {
                if (hslColor.saturation == 0)
                {
                    r = g = b = hslColor.luminosity;
                }
                else
                {
                    double temp2 = hslColor.luminosity < 0.5
                        ? hslColor.luminosity * (1.0 + hslColor.saturation)
                        : hslColor.luminosity + hslColor.saturation - hslColor.luminosity * hslColor.saturation;
                    double temp1 = 2.0 * hslColor.luminosity - temp2;
                    r = GetColorComponent(temp1, temp2, hslColor.hue + 1.0 / 3.0);
                    g = GetColorComponent(temp1, temp2, hslColor.hue);
                    b = GetColorComponent(temp1, temp2, hslColor.hue - 1.0 / 3.0);
                }
            }
            return Color.FromArgb((int)Math.Round(255 * r), (int)Math.Round(255 * g), (int)Math.Round(255 * b));
        }

        public static implicit operator HSLColor(Color color)
        {
            return new HSLColor(color);
        }

        private static double GetColorComponent(double temp1, double temp2, double temp3)
        {
            if (temp3 < 0.0)
                temp3 += 1.0;
            else if (temp3 > 1.0)
                temp3 -= 1.0;
            if (temp3 < 1.0 / 6.0)
                return temp1 + (temp2 - temp1) * 6.0 * temp3;
            if (temp3 < 0.5)
                return temp2;
            if (temp3 < 2.0 / 3.0)
                return temp1 + (temp2 - temp1) * (2.0 / 3.0 - temp3) * 6.0;
            return temp1;
        }

        public override string ToString()
        {
            return string.Format("H: {0:#0.##} S: {1:#0.##} L: {2:#0.##}", Hue, Saturation, Luminosity);
        }
    }
}
