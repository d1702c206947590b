/*
 * Produces a recolored copy of a bitmap by scaling each pixel's hue, saturation and luminance.
 * Adjust locks the source for reading and a new bitmap of the same size for writing, both viewed
 * as 32-bit ARGB. It walks them in step, sends each pixel through HSL and back, then unlocks both
 * and returns the new bitmap to the caller.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace IconDeveloper
{
    public class ColorSpace
    {
        public ColorSpace() { }

        public unsafe static Bitmap Adjust(Bitmap source, float hue, float sat, float lum)
        {
            
            int w = source.Width;
            int h = source.Height;
            Rectangle rect = new Rectangle(0, 0, w, h);
            
            Bitmap bitmap = new Bitmap(w, h, source.PixelFormat);
            
            BitmapData sourceData = source.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadOnly,
                                          System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            BitmapData bitmapData = bitmap.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite,
                                          System.Drawing.Imaging.PixelFormat.Format32bppArgb);

            

            // Bytes at the end of each source row beyond w pixels of 4 bytes each; both pointers
            // skip this many bytes after every row.
            int dataOffset = sourceData.Stride - w * 4;
            byte* srcPixel = (byte*)sourceData.Scan0;
            byte* resultPixel = (byte*)bitmapData.Scan0;
            
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    // In 32bppArgb memory a pixel's bytes run B, G, R, A, so offsets 3, 2, 1 and 0
                    // give alpha, red, green and blue in the order FromRGB takes them.
                    HSL color = HSL.FromRGB(*(srcPixel + 3), *(srcPixel + 2), *(srcPixel + 1), *srcPixel);
                    // The setters bound the scaled values: a hue of 200 times 2 gives 400, stored
                    // as 40, and a saturation of 0.6 times 2 is clamped to 1.
                    color.Luminance *= lum; color.Hue *= hue; color.Saturation *= sat;
                    Color c = color.RGB;
                    *resultPixel = c.B;
                    *(resultPixel+1) = c.G;
                    *(resultPixel+2)= c.R;
                    *(resultPixel+3) = c.A;
                    
                    srcPixel += 4;
                    resultPixel += 4;
                }
                resultPixel += dataOffset;
                srcPixel += dataOffset;
            
              
            }
            source.UnlockBits(sourceData);
            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }
    }
}
