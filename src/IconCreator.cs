/*
 * Fits an image into a bitmap of a requested size and pixel format, and reads the top-left pixel
 * colour of a bitmap. The four-argument CreateIconImage first works out a centred target
 * rectangle, which keeps the aspect ratio if asked. It then picks a drawing path by format: 24-bit
 * output is quantized through ImageConverter, other direct-colour formats are drawn straight into
 * a bitmap of that format, and indexed formats are drawn into a default bitmap and reduced by
 * EuclideanQuantizer. The three-argument overload always keeps the aspect ratio.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.IconLib;
using System.Drawing.IconLib.ColorProcessing;
using System.Runtime.InteropServices;

namespace IconDeveloper
{
    public static class IconCreator
    {
        public static Bitmap CreateIconImage(Image theImage, PixelFormat pixelFormat, Size size)
        {
            return CreateIconImage(theImage, pixelFormat, size, true);
        }

        public static Bitmap CreateIconImage(Image srcImage, PixelFormat format, Size size, bool maintainAspectRatio)
        {
            if (srcImage == null)
                throw new ArgumentNullException("srcImage");

            float scaleX = 1.0f;
            float scaleY = 1.0f;

            float smallerWidth = size.Width;
            float smallerHeight = size.Height;

            float posX = 0f;
            float posY = 0f;

            // Only the shorter side is scaled down, and the image is centred along it. For a
            // 200x100 source at 32x32, scaleY is 0.5, giving a 32x16 area at posX 0, posY 8. A
            // square source takes the else branch with scaleX 1 and fills the whole area.
            if (maintainAspectRatio)
            {
                if (srcImage.Width > srcImage.Height)
                {
                    scaleY = (float)srcImage.Height / (float)srcImage.Width;
                }
                else
                {
                    scaleX = (float)srcImage.Width / (float)srcImage.Height;
                }

                smallerWidth = size.Width * scaleX;
                smallerHeight = size.Height * scaleY;

                posX = (size.Width - smallerWidth) / 2f;
                posY = (size.Height - smallerHeight) / 2f;
            }

            switch (format)
            {
                case PixelFormat.Format24bppRgb:
                    {
                        // The picture is drawn into the area worked out above; the margins stay
                        // transparent and come out black at 24 bits.
                        using (Bitmap bmpBeforeQuant = new Bitmap(size.Width, size.Height))
                        {
                            using (Graphics g1 = Graphics.FromImage(bmpBeforeQuant))
                            {
                                // The float rectangle is truncated to int, so fractions are
                                // dropped. For a 300x100 source at 32x32, height 10.67 becomes 10
                                // and posY 10.67 becomes 10.
                                g1.DrawImage(srcImage, new Rectangle((int)posX, (int)posY, (int)smallerWidth, (int)smallerHeight));
                            }
                            return ImageConverter.Quantize(bmpBeforeQuant, 24);
                        }
                    }
                case PixelFormat.Undefined:
                case PixelFormat.Max:
                case PixelFormat.Gdi:
                case PixelFormat.Alpha:
                case PixelFormat.PAlpha:
                case PixelFormat.Extended:
                case PixelFormat.Canonical:
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format16bppArgb1555:
                case PixelFormat.Format16bppGrayScale:
                case PixelFormat.Format48bppRgb:
                case PixelFormat.Format64bppArgb:
                case PixelFormat.Format64bppPArgb:
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format16bppRgb565:
                case PixelFormat.Format16bppRgb555:
                    {
                        // The source is copied into a new Bitmap and drawn from that copy. The
                        // result bmp is not in a using block, so ownership passes to the caller.
                        using (Bitmap orgbmp = new Bitmap(srcImage))
                        {
                            Bitmap bmp = new Bitmap(size.Width, size.Height, format);
                            using (Graphics g1 = Graphics.FromImage(bmp))
                            {
                                // SourceCopy writes source pixels, alpha included, in place of the
                                // destination instead of blending. The margins therefore keep the
                                // new bitmap's initial contents.
                                g1.CompositingMode = CompositingMode.SourceCopy;
                                g1.CompositingQuality = CompositingQuality.HighQuality;
                                g1.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                g1.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                g1.SmoothingMode = SmoothingMode.HighQuality;

                                g1.DrawImage(orgbmp, new Rectangle((int)posX, (int)posY, (int)smallerWidth, (int)smallerHeight));
                            }

                            return bmp;
                        }
                    }
                case PixelFormat.Format1bppIndexed:
                case PixelFormat.Format4bppIndexed:
                case PixelFormat.Format8bppIndexed:
                case PixelFormat.Indexed:
                    {
                        // The bitmap constructor without a format argument gives 32bpp ARGB. The
                        // quantizer then reduces that picture to the requested indexed format.
                        using (Bitmap orgbmp = new Bitmap(size.Width, size.Height))
                        {
                            using (Graphics g1 = Graphics.FromImage(orgbmp))
                            {
                                g1.DrawImage(srcImage, new Rectangle((int)posX, (int)posY, (int)smallerWidth, (int)smallerHeight));

                            }

                            EuclideanQuantizer q = new EuclideanQuantizer();
                            return q.Convert(orgbmp, format);
                        }

                    }
            }

            // Only format values missing from every case reach this line. They get a blank bitmap
            // of that format, with nothing drawn.
            return new Bitmap(size.Width, size.Height, format);
        }

        public static Color GetUpperLeftPixelColor(Bitmap source)
        {
            // The whole bitmap is locked even though only the first pixel is read. The finally
            // block unlocks it even if marshalling throws, so the bitmap is not left locked.
            BitmapData bData = source.LockBits(new Rectangle(new Point(0, 0),
            source.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            ColorBgra bgra;
            try
            {
                // The bits are locked as 32bpp ARGB whatever the source format, so the first pixel
                // is one BGRA structure.
                bgra = (ColorBgra)Marshal.PtrToStructure(bData.Scan0, typeof(ColorBgra));

            }
            finally
            {
                source.UnlockBits(bData);
            }

            // The BGRA value read from Scan0 becomes the returned Color.
            return bgra.ToColor();
        }
    }
}
