using System.Drawing;

namespace IconDeveloper
{
    /// <summary>
    /// A colour held both as red, green and blue bytes and as hue (degrees), saturation and
    /// luminance (0 to 1). Setting a value of one side works out the other side again through
    /// HSL; setting a value to what it already is changes nothing, so an untouched colour keeps
    /// its exact bytes.
    /// </summary>
    public class HSLRGB
    {
        private HSL _hsl;
        private Color _color;

        public HSLRGB(Color color)
        {
            _color = color;
            _hsl = HSL.FromRGB(color);
        }

        /// <summary>
        /// An opaque colour; note the order: hue, luminance, saturation.
        /// </summary>
        public HSLRGB(float hue, float luminance, float saturation)
        {
            _hsl = new HSL(255, WrapHue(hue), saturation, luminance);
            _color = _hsl.RGB;
        }

        // A hue bar shifted below 0 or past 360 goes round the circle: -20 is 340.
        private static float WrapHue(float hue)
        {
            hue %= 360f;
            return hue < 0 ? hue + 360f : hue;
        }

        public float Hue
        {
            get { return _hsl.Hue; }
            set
            {
                if (value != _hsl.Hue)
                {
                    _hsl.Hue = WrapHue(value);
                    _color = _hsl.RGB;
                }
            }
        }

        public float Saturation
        {
            get { return _hsl.Saturation; }
            set
            {
                if (value != _hsl.Saturation)
                {
                    _hsl.Saturation = value;
                    _color = _hsl.RGB;
                }
            }
        }

        public float Luminance
        {
            get { return _hsl.Luminance; }
            set
            {
                if (value != _hsl.Luminance)
                {
                    _hsl.Luminance = value;
                    _color = _hsl.RGB;
                }
            }
        }

        public byte Red
        {
            get { return _color.R; }
            set { SetRgb(value, _color.G, _color.B); }
        }

        public byte Green
        {
            get { return _color.G; }
            set { SetRgb(_color.R, value, _color.B); }
        }

        public byte Blue
        {
            get { return _color.B; }
            set { SetRgb(_color.R, _color.G, value); }
        }

        public Color Color
        {
            get { return _color; }
        }

        private void SetRgb(byte red, byte green, byte blue)
        {
            if (red != _color.R || green != _color.G || blue != _color.B)
            {
                _color = Color.FromArgb(_color.A, red, green, blue);
                _hsl = HSL.FromRGB(_color);
            }
        }
    }
}
