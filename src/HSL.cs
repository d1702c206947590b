/*
 * Holds a color as alpha, hue, saturation and luminance, with property setters that keep hue
 * within 0 to 360 and saturation and luminance within 0 to 1. FromRGB builds an instance from a
 * System.Drawing Color through its GetHue, GetSaturation and GetBrightness values. The RGB
 * property turns the stored values back into a Color, so callers can convert, change the
 * properties and convert back.
 */
using System.Drawing;

namespace IconDeveloper
{
    public class HSL
    {

        #region Private Variables

        private float a;
        private float h;
        private float s;
        private float l;

        #endregion Private Variables

        #region Properties

        public float Alpha
        {
            get { return a; }
            set
            {
                a = value;
            }
        }

        public float Hue
        {
            get { return h; }
            set
            {
               // The absolute value is taken before the modulo, so -30 is stored as 30 rather than
               // 330, and 360 wraps to 0.
               h = (float)(System.Math.Abs((double)value) % 360);
            }
        }

        public float Saturation
        {
            get { return s; }
            set
            {
                // Clamps to the range 0 to 1, so 1.2 becomes 1 and -0.1 becomes 0.
                double f = System.Math.Max(System.Math.Min(1, (double)value), 0);
                s = (float)f;
            }
        }

        public float Luminance
        {
            get { return l; }
            set
            {
                double f = System.Math.Max(System.Math.Min(1, (double)value), 0);
                l = (float)f;
            }
        }

        #endregion Properties

        #region Constructors

        private HSL() { }
        
        /// <summary>
        /// Assigns through the properties, so the hue wraps and saturation and luminance are
        /// clamped here too; alpha is stored as given.
        /// </summary>
        public HSL(float alpha, float hue, float saturation, float luminance)
        {
            Alpha = alpha;
            Hue = hue;
            Saturation = saturation;
            Luminance = luminance;
        }

        #endregion Constructors 

        #region To Functions

        /// <summary>
        /// Converts the HSL values of this object to an RGB (Color) object.
        /// </summary>
        /// <returns>Returns a Color object with the RGB values calculated from its HSL values.</returns>
        public Color RGB
        {
            get
            {
                double red = 0, green = 0, blue = 0;
                double m1, m2;
                double temphue = h / 360.0;


                if (l == 0)
                {

                    blue = green = red = 0.0;
                }
                else
                {
                    if (s == 0)
                    {
                        blue = green = red = l;
                    }
                    else
                    {
                        // m2 is the largest channel value and m1 the smallest. For l = 0.75 and s
                        // = 0.5, m2 = 0.75 + 0.5 - 0.375 = 0.875 and m1 = 1.5 - 0.875 = 0.625.
                        if (l <= 0.5)
                            m2 = l * (1 + s);
                        else
                            m2 = l + s - l * s;
                        m1 = 2 * l - m2;

                        // Red, green and blue read the hue a third of a turn apart, and the loop
                        // wraps each entry back into 0 to 1. For hue 0 the entries are 1/3, 0 and
                        // 2/3.
                        double[] temp = { temphue + 1.0 / 3, temphue, temphue - 1.0 / 3 };
                        double[] clr = { 0, 0, 0 };
                        for (int i = 0; i < 3; i++)
                        {
                            if (temp[i] < 0)
                                temp[i]++;
                            if (temp[i] > 1)
                                temp[i]--;

                            // Piecewise ramp: below 1/6 it rises from m1 toward m2, up to 1/2 it
                            // stays at m2, up to 2/3 it falls back, and beyond that it is m1. Hue
                            // 0 with s = 1 and l = 0.5 gives m2 = 1 and m1 = 0, so the result is
                            // red 1, green 0 and blue 0.
                            if (6.0 * temp[i] < 1)
                                clr[i] = m1 + (m2 - m1) * temp[i] * 6;
                            else if (2 * temp[i] < 1 && 6.0 * temp[i] >= 1)
                                clr[i] = m2;
                            else if ((3 * temp[i] < 2) && (2 * temp[i] >= 1))
                                clr[i] = m1 + (m2 - m1) * (2.0 / 3 - temp[i]) * 6;
                            else
                                clr[i] = m1;
                        }

                        red = clr[0];
                        green = clr[1];
                        blue = clr[2];
                    }

                    
                }

                // The alpha is truncated to an int, and each channel fraction is scaled to 0 to
                // 255 and rounded.
                return Color.FromArgb((int)a, (int)System.Math.Round(255.0 * red), (int)System.Math.Round(255.0 * green), (int)System.Math.Round(255.0 * blue));
                
            }
        }
        #endregion To Functions

        #region Misc Functions

        /// <summary>
        /// Maps a hue in degrees to a byte from two levels; the hue is shifted by at most one
        /// 360-degree step, and at 240 degrees or more rm1 is returned unchanged.
        /// </summary>
        private static byte toRGB(float rm1, float rm2, float rh)
        {
            if (rh > 360.0f)
            {
                rh -= 360.0f;
            }
            else if (rh < 0.0f)
            {
                rh += 360.0f;
            }

            if (rh < 60.0f)
            {
                rm1 = rm1 + (rm2 - rm1) * rh / 60.0f;
            }
            else if (rh < 180.0f)
            {
                rm1 = rm2;
            }
            else if (rh < 240.0f)
            {
                rm1 = rm1 + (rm2 - rm1) * (240.0f - rh) / 60.0f;
            }

            return (byte)(rm1 * 255);
        }

        public static HSL FromRGB(byte alpha, byte red, byte green, byte blue)
        {
            return FromRGB(Color.FromArgb(alpha, red, green, blue));
        }

        public static HSL FromRGB(Color c)
        {
            // GetHue returns degrees and GetBrightness returns the lightness, the mean of the
            // largest and smallest channels, which is what Luminance holds.
            return new HSL(c.A, c.GetHue(), c.GetSaturation(), c.GetBrightness());
        }

        #endregion Misc Functions
    }
}
