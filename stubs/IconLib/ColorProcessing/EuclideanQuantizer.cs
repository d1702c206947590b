// Replacement for the outside icon library (System.Drawing.IconLib): only the members the program calls.
using System.Drawing.Imaging;

namespace System.Drawing.IconLib.ColorProcessing
{
    /// <summary>Reduces an image to an indexed 1/4/8 bpp bitmap, each pixel mapped to the nearest palette colour.</summary>
    public class EuclideanQuantizer
    {
        public Bitmap Convert(Bitmap source, PixelFormat format)
        {
            throw new NotImplementedException();
        }
    }
}
