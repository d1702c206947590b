// Replacement for the outside icon library (System.Drawing.IconLib): only the members the program calls.
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace System.Drawing.IconLib
{
    public enum IconImageFormat { BMP, PNG }

    /// <summary>One image of an icon: the picture at its stored depth and its AND mask.</summary>
    public class IconImage
    {
        private readonly Bitmap _image;   // stored depth: 1/4/8bpp indexed, 24bpp RGB or 32bpp ARGB
        private readonly bool[] _mask;    // true = transparent, row by row from the top

        internal IconImage(Bitmap image, bool[] mask, IconImageFormat format)
        {
            _image = image;
            _mask = mask;
            IconImageFormat = format;
        }

        public Size Size { get { return _image.Size; } }

        public PixelFormat PixelFormat { get { return _image.PixelFormat; } }

        public Bitmap Image { get { return _image; } }

        /// <summary>The AND mask as a new 1bpp bitmap: white where the image is transparent.</summary>
        public Bitmap Mask
        {
            get
            {
                int w = _image.Width, h = _image.Height, stride = (w + 31) / 32 * 4;
                byte[] bits = new byte[stride * h];
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                        if (_mask[y * w + x])
                            bits[y * stride + x / 8] |= (byte)(0x80 >> (x % 8));
                return IconCodec.MakeBitmap(w, h, PixelFormat.Format1bppIndexed, new[] { Color.Black, Color.White }, bits, stride, false);
            }
        }

        /// <summary>A new 32bpp ARGB bitmap on each call.</summary>
        public Bitmap Transparent
        {
            get
            {
                int[] argb = IconCodec.ReadArgb(_image);
                bool noAlpha = true;
                if (_image.PixelFormat == PixelFormat.Format32bppArgb)
                    foreach (int p in argb)
                        if ((p & unchecked((int)0xFF000000)) != 0) { noAlpha = false; break; }
                for (int i = 0; i < argb.Length; i++)
                {
                    if (_mask[i])
                        argb[i] = 0;
                    else if (noAlpha)
                        argb[i] |= unchecked((int)0xFF000000);
                }
                return IconCodec.ArgbBitmap(_image.Width, _image.Height, argb);
            }
        }

        /// <summary>A new System.Drawing.Icon on each call.</summary>
        public Icon Icon
        {
            get
            {
                using (Bitmap argb = Transparent)
                {
                    // Mono's Icon reader skips 256-pixel entries, so those go through a handle.
                    if (argb.Width >= 256 || argb.Height >= 256)
                        return Icon.FromHandle(argb.GetHicon());
                    var single = new IconImage(argb, _mask, IconImageFormat.BMP);
                    var ms = new MemoryStream();
                    IconCodec.WriteIco(ms, new[] { single });
                    ms.Position = 0;
                    return new Icon(ms);
                }
            }
        }

        public IconImageFormat IconImageFormat { get; set; }

        internal bool[] MaskBits { get { return _mask; } }
    }
}
