// Replacement for the outside icon library (System.Drawing.IconLib): only the members the program calls.
using System.Drawing.Imaging;

namespace System.Drawing.IconLib
{
    public enum IconImageFormat { BMP, PNG }

    /// <summary>One image of an icon: the picture at its stored depth and its AND mask.</summary>
    public class IconImage
    {
        public Size Size { get { throw new NotImplementedException(); } }

        public PixelFormat PixelFormat { get { throw new NotImplementedException(); } }

        public Bitmap Image { get { throw new NotImplementedException(); } }

        public Bitmap Mask { get { throw new NotImplementedException(); } }

        /// <summary>A new 32bpp ARGB bitmap on each call.</summary>
        public Bitmap Transparent { get { throw new NotImplementedException(); } }

        /// <summary>A new System.Drawing.Icon on each call.</summary>
        public Icon Icon { get { throw new NotImplementedException(); } }

        public IconImageFormat IconImageFormat { get; set; }
    }
}
