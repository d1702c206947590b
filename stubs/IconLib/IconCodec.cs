// Replacement for the outside icon library (System.Drawing.IconLib): reading and writing of ICO
// entries (BMP with AND mask, or PNG-compressed) and the pixel copies behind IconImage.
using System.Collections.Generic;
using System.Drawing.IconLib.ColorProcessing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace System.Drawing.IconLib
{
    internal static class IconCodec
    {
        private static readonly byte[] PngSignature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        internal static int U16(byte[] d, int o) { Check(d, o, 2); return d[o] | d[o + 1] << 8; }

        internal static int I32(byte[] d, int o) { Check(d, o, 4); return d[o] | d[o + 1] << 8 | d[o + 2] << 16 | d[o + 3] << 24; }

        internal static void Check(byte[] d, long o, long length)
        {
            if (o < 0 || length < 0 || o + length > d.Length)
                throw new InvalidDataException("The icon data is truncated or corrupt.");
        }

        internal static int BitsOf(PixelFormat format)
        {
            return Image.GetPixelFormatSize(format);
        }

        internal static PixelFormat FormatOf(int bits)
        {
            switch (bits)
            {
                case 1: return PixelFormat.Format1bppIndexed;
                case 4: return PixelFormat.Format4bppIndexed;
                case 8: return PixelFormat.Format8bppIndexed;
                case 24: return PixelFormat.Format24bppRgb;
                case 32: return PixelFormat.Format32bppArgb;
                default: throw new InvalidDataException("Unsupported icon image depth: " + bits + " bits.");
            }
        }

        /// <summary>A bitmap of the given format from rows of raw pixel bytes.</summary>
        internal static Bitmap MakeBitmap(int w, int h, PixelFormat format, IList<Color> palette, byte[] bits, int stride, bool bottomUp)
        {
            var bmp = new Bitmap(w, h, format);
            if (palette != null)
            {
                ColorPalette pal = bmp.Palette;
                for (int i = 0; i < pal.Entries.Length; i++)
                    pal.Entries[i] = i < palette.Count ? palette[i] : Color.Black;
                bmp.Palette = pal;
            }
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, format);
            try
            {
                int count = Math.Min(stride, data.Stride);
                for (int y = 0; y < h; y++)
                    Marshal.Copy(bits, (bottomUp ? h - 1 - y : y) * stride, data.Scan0 + y * data.Stride, count);
            }
            finally
            {
                bmp.UnlockBits(data);
            }
            return bmp;
        }

        /// <summary>The raw pixel rows (top-down) of a bitmap in its own format, and their stride.</summary>
        internal static byte[] ReadRaw(Bitmap bmp, out int stride)
        {
            BitmapData data = bmp.LockBits(new Rectangle(Point.Empty, bmp.Size), ImageLockMode.ReadOnly, bmp.PixelFormat);
            try
            {
                stride = data.Stride;
                byte[] bits = new byte[stride * bmp.Height];
                Marshal.Copy(data.Scan0, bits, 0, bits.Length);
                return bits;
            }
            finally
            {
                bmp.UnlockBits(data);
            }
        }

        internal static int[] ReadArgb(Bitmap bmp)
        {
            int w = bmp.Width, h = bmp.Height;
            int[] argb = new int[w * h];
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < h; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, argb, y * w, w);
            }
            finally
            {
                bmp.UnlockBits(data);
            }
            return argb;
        }

        internal static Bitmap ArgbBitmap(int w, int h, int[] argb)
        {
            var bmp = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < h; y++)
                    Marshal.Copy(argb, y * w, data.Scan0 + y * data.Stride, w);
            }
            finally
            {
                bmp.UnlockBits(data);
            }
            return bmp;
        }

        /// <summary>A copy of the picture at the depth it is stored with: indexed and 24-bit formats
        /// stay as they are, every other format becomes 32bpp ARGB.</summary>
        internal static Bitmap StoredCopy(Bitmap src)
        {
            switch (src.PixelFormat)
            {
                case PixelFormat.Format1bppIndexed:
                case PixelFormat.Format4bppIndexed:
                case PixelFormat.Format8bppIndexed:
                case PixelFormat.Format24bppRgb:
                    int stride;
                    byte[] bits = ReadRaw(src, out stride);
                    Color[] palette = src.PixelFormat == PixelFormat.Format24bppRgb ? null : src.Palette.Entries;
                    return MakeBitmap(src.Width, src.Height, src.PixelFormat, palette, bits, stride, false);
                default:
                    return ArgbBitmap(src.Width, src.Height, ReadArgb(src));
            }
        }

        /// <summary>An image whose mask marks the pixels of the colour key (Color.Transparent: alpha 0).</summary>
        internal static IconImage FromBitmap(Bitmap src, Color transparentColor)
        {
            Bitmap image = StoredCopy(src);
            int[] argb = ReadArgb(image);
            bool[] mask = new bool[argb.Length];
            int key = transparentColor.ToArgb() & 0xFFFFFF;
            for (int i = 0; i < argb.Length; i++)
                mask[i] = transparentColor.A == 0 ? (argb[i] >> 24) == 0 : (argb[i] & 0xFFFFFF) == key;
            return new IconImage(image, mask, IconImageFormat.BMP);
        }

        /// <summary>An image with the given mask (white or light pixels: transparent).</summary>
        internal static IconImage FromBitmap(Bitmap src, Bitmap maskBitmap)
        {
            int[] m = ReadArgb(maskBitmap);
            bool[] mask = new bool[m.Length];
            for (int i = 0; i < m.Length; i++)
                mask[i] = ((m[i] >> 16 & 0xFF) + (m[i] >> 8 & 0xFF) + (m[i] & 0xFF)) > 3 * 127;
            return new IconImage(StoredCopy(src), mask, IconImageFormat.BMP);
        }

        /// <summary>Reads the images of an ICO file.</summary>
        internal static List<IconImage> ReadIco(byte[] d)
        {
            if (d.Length < 6 || U16(d, 0) != 0 || U16(d, 2) != 1 || U16(d, 4) == 0)
                throw new InvalidDataException("The file is not an icon file.");
            var images = new List<IconImage>();
            for (int i = 0; i < U16(d, 4); i++)
            {
                int e = 6 + 16 * i;
                images.Add(ReadEntry(d, I32(d, e + 12), I32(d, e + 8), U16(d, e + 6)));
            }
            return images;
        }

        /// <summary>Reads one icon image (the data of an ICO entry or of an RT_ICON resource).</summary>
        internal static IconImage ReadEntry(byte[] d, int offset, int length, int bitCount)
        {
            Check(d, offset, length);
            bool png = length >= 8;
            for (int i = 0; i < 8 && png; i++)
                png = d[offset + i] == PngSignature[i];
            return png ? ReadPng(d, offset, length, bitCount) : ReadBmp(d, offset, length);
        }

        private static IconImage ReadPng(byte[] d, int offset, int length, int bitCount)
        {
            int[] argb;
            int w, h;
            using (var decoded = new Bitmap(new MemoryStream(d, offset, length)))
            {
                w = decoded.Width;
                h = decoded.Height;
                argb = ReadArgb(decoded);
            }
            bool[] mask = new bool[argb.Length];
            for (int i = 0; i < argb.Length; i++)
                mask[i] = (argb[i] >> 24) == 0;
            Bitmap image = ArgbBitmap(w, h, argb);
            // A PNG written for an indexed image keeps its depth: its colours are mapped back.
            if (bitCount == 1 || bitCount == 4 || bitCount == 8)
            {
                Bitmap indexed = new EuclideanQuantizer().Convert(image, FormatOf(bitCount));
                image.Dispose();
                image = indexed;
            }
            return new IconImage(image, mask, IconImageFormat.PNG);
        }

        private static IconImage ReadBmp(byte[] d, int o, int length)
        {
            int headerSize = I32(d, o), w = I32(d, o + 4), h = Math.Abs(I32(d, o + 8)) / 2;
            int bits = U16(d, o + 14), compression = I32(d, o + 16), colorsUsed = I32(d, o + 32);
            if (headerSize < 40 || w <= 0 || h <= 0 || w > 1024 || h > 1024 || (compression != 0 && compression != 3))
                throw new InvalidDataException("The icon image is not a supported bitmap.");
            PixelFormat format = FormatOf(bits);
            int p = o + headerSize + (compression == 3 && headerSize == 40 ? 12 : 0);
            Color[] palette = null;
            if (bits <= 8)
            {
                palette = new Color[colorsUsed > 0 && colorsUsed <= 1 << bits ? colorsUsed : 1 << bits];
                Check(d, p, palette.Length * 4);
                for (int i = 0; i < palette.Length; i++, p += 4)
                    palette[i] = Color.FromArgb(d[p + 2], d[p + 1], d[p]);
            }
            int stride = (w * bits + 31) / 32 * 4, maskStride = (w + 31) / 32 * 4;
            Check(d, p, stride * h);
            byte[] xor = new byte[stride * h];
            Buffer.BlockCopy(d, p, xor, 0, xor.Length);
            p += xor.Length;
            Bitmap image = MakeBitmap(w, h, format, palette, xor, stride, true);
            bool[] mask = new bool[w * h];
            // Some writers leave out the AND mask of 32-bit images: alpha then says it all.
            if (p + maskStride * h <= o + length)
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                        mask[y * w + x] = (d[p + (h - 1 - y) * maskStride + x / 8] & (0x80 >> (x % 8))) != 0;
            else if (bits != 32)
                throw new InvalidDataException("The icon image is truncated.");
            return new IconImage(image, mask, IconImageFormat.BMP);
        }

        /// <summary>Writes an ICO file: the images in the given order, 256-pixel ones PNG-compressed.</summary>
        internal static void WriteIco(Stream stream, IList<IconImage> images)
        {
            var blocks = new List<byte[]>();
            foreach (IconImage image in images)
                blocks.Add(EncodeEntry(image));
            var w = new BinaryWriter(stream);
            w.Write((short)0);
            w.Write((short)1);
            w.Write((short)images.Count);
            int offset = 6 + 16 * images.Count;
            for (int i = 0; i < images.Count; i++)
            {
                int bits = BitsOf(images[i].PixelFormat);
                w.Write((byte)images[i].Size.Width);
                w.Write((byte)images[i].Size.Height);
                w.Write((byte)(bits <= 8 ? 1 << bits : 0));
                w.Write((byte)0);
                w.Write((short)1);
                w.Write((short)bits);
                w.Write(blocks[i].Length);
                w.Write(offset);
                offset += blocks[i].Length;
            }
            foreach (byte[] block in blocks)
                w.Write(block);
            w.Flush();
        }

        private static byte[] EncodeEntry(IconImage image)
        {
            var ms = new MemoryStream();
            Size size = image.Size;
            if (image.IconImageFormat == IconImageFormat.PNG || size.Width >= 256 || size.Height >= 256)
            {
                using (Bitmap argb = image.Transparent)
                    argb.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
            int bits = BitsOf(image.PixelFormat), w = size.Width, h = size.Height;
            int stride = (w * bits + 31) / 32 * 4, maskStride = (w + 31) / 32 * 4;
            var bw = new BinaryWriter(ms);
            bw.Write(40);
            bw.Write(w);
            bw.Write(h * 2);
            bw.Write((short)1);
            bw.Write((short)bits);
            bw.Write(0);
            bw.Write((stride + maskStride) * h);
            bw.Write(0L);
            bw.Write(0L);
            if (bits <= 8)
            {
                Color[] palette = image.Image.Palette.Entries;
                for (int i = 0; i < 1 << bits; i++)
                {
                    Color c = i < palette.Length ? palette[i] : Color.Black;
                    bw.Write(new[] { c.B, c.G, c.R, (byte)0 });
                }
            }
            int rawStride;
            byte[] raw = ReadRaw(image.Image, out rawStride);
            for (int y = h - 1; y >= 0; y--)
            {
                bw.Write(raw, y * rawStride, Math.Min(stride, rawStride));
                for (int pad = rawStride; pad < stride; pad++)
                    bw.Write((byte)0);
            }
            bool[] mask = image.MaskBits;
            for (int y = h - 1; y >= 0; y--)
            {
                byte[] row = new byte[maskStride];
                for (int x = 0; x < w; x++)
                    if (mask[y * w + x])
                        row[x / 8] |= (byte)(0x80 >> (x % 8));
                bw.Write(row);
            }
            bw.Flush();
            return ms.ToArray();
        }
    }
}
