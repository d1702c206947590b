using System.Drawing;
using System.Runtime.InteropServices;

namespace IconDeveloper
{
    /// <summary>
    /// One 32-bit pixel as it lies in memory: blue, green, red, alpha.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ColorBgra
    {
        public byte B;
        public byte G;
        public byte R;
        public byte A;

        public Color ToColor()
        {
            return Color.FromArgb(A, R, G, B);
        }
    }
}
