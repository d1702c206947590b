/*
 * Tests the trial check, the image quantizer and the icon image builder by calling the program's
 * classes directly. The trial test writes start dates into the file that the native private-data
 * store reads. It checks expiry for a missing, an old and a future date, and then restores
 * whatever file was there before. The quantizer tests build small pictures with known colours or
 * hues and compare what Quantize returns at 24, 8 and 4 bits per pixel. The 8- and 4-bit tests
 * share the Pixels24 and Hue helpers.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using IconDeveloper;
using Xunit;

namespace IconDeveloper.Tests
{
    public class NativeStandInTests
    {
        // Where the advapi32 stand-in (stubs/native/advapi32.c) keeps the trial's private data.
        static readonly string TrialFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
            ".local/share/lsa-private-data/${8D3B4F26-D476-4ac8-9313-03D7BDD5C180}");

        /// <summary>
        /// Overwrites the whole file, so the next IsTrialExpired reads exactly this date.
        /// </summary>
        static void StoreStartDate(DateTime start)
        {
            // As LsaStorePrivateData receives it from the trial check: UTF-16 with the terminator.
            File.WriteAllBytes(TrialFile, Encoding.Unicode.GetBytes(start.ToString() + "\0"));
        }

        [Fact]
        public void TrialStoresTheFirstStartAndExpiresAfterThirtyDaysOrWhenTheClockIsBehind()
        {
            // Keeps the user's existing record so the finally block can put it back; null means
            // there was none, so finally deletes the file instead.
            byte[] saved = File.Exists(TrialFile) ? File.ReadAllBytes(TrialFile) : null;
            try
            {
                // With no record, the first check counts as the first start: it must create the
                // file and report the trial as running.
                File.Delete(TrialFile);
                Assert.False(TrialExpirationManager.IsTrialExpired());
                Assert.True(File.Exists(TrialFile));
                // The second check reads the date the first one just stored, which is still inside
                // the period.
                Assert.False(TrialExpirationManager.IsTrialExpired());

                // Thirty-one days back is past the thirty-day limit.
                StoreStartDate(DateTime.Now.AddDays(-31));
                Assert.True(TrialExpirationManager.IsTrialExpired());

                // A start one day ahead of now means the clock is behind the stored date, which
                // also counts as expired.
                StoreStartDate(DateTime.Now.AddDays(1));
                Assert.True(TrialExpirationManager.IsTrialExpired());
            }
            finally
            {
                if (saved != null)
                    File.WriteAllBytes(TrialFile, saved);
                else
                    File.Delete(TrialFile);
            }
        }

        [Fact]
        public void QuantizeTo24BitsKeepsSizeAndOpaqueColours()
        {
            // Thirteen pixels at 3 bytes make 39-byte rows, which 24-bit bitmaps pad to a 40-byte
            // stride.
            using (Bitmap source = new Bitmap(13, 10, PixelFormat.Format32bppArgb))
            {
                // Pixels where (x + y) % 5 == 0 are transparent, such as (0,0) and (2,3). Every
                // other channel stays below 256: x * 19 reaches at most 228 and y * 25 at most
                // 225.
                for (int y = 0; y < source.Height; y++)
                    for (int x = 0; x < source.Width; x++)
                        source.SetPixel(x, y, (x + y) % 5 == 0 ? Color.Transparent : Color.FromArgb(255, x * 19, y * 25, (x * y) % 256));

                using (Bitmap result = ImageConverter.Quantize(source, 24))
                {
                    Assert.Equal(PixelFormat.Format24bppRgb, result.PixelFormat);
                    Assert.Equal(source.Size, result.Size);
                    // Only opaque pixels are compared, because a transparent pixel has no colour
                    // to keep in a 24-bit result.
                    for (int y = 0; y < source.Height; y++)
                        for (int x = 0; x < source.Width; x++)
                            if (source.GetPixel(x, y).A == 255)
                                Assert.Equal(source.GetPixel(x, y).ToArgb(), result.GetPixel(x, y).ToArgb());
                }
            }
        }

        /// <summary>A 24-bit picture, one pixel per colour, row by row.</summary>
        static Bitmap Pixels24(int width, Color[] colors)
        {
            // The height rounds up. For example, 200 colours at width 20 give 10 rows, and 40
            // colours at width 8 give 5 rows.
            Bitmap bmp = new Bitmap(width, (colors.Length + width - 1) / width, PixelFormat.Format24bppRgb);
            for (int i = 0; i < colors.Length; i++)
                bmp.SetPixel(i % width, i / width, colors[i]);
            return bmp;
        }

        /// <summary>A saturated colour whose whole-degree hue is <paramref name="hue"/>.</summary>
        static Color Hue(int hue)
        {
            // Adding half a degree places the colour in the middle of its whole degree, not on its
            // boundary.
            return Color.FromArgb(new HSLRGB(hue + .5f, .5f, 1).Color.ToArgb());
        }

        [Fact]
        public void QuantizeTo8BitsKeepsUpTo256ColoursOfDistinctHues()
        {
            // 200 hues, the last row's too, from a 24-bit picture: each has its own palette entry.
            Color[] colors = new Color[200];
            // Integer maths spreads i over 0 to 358 degrees (199 * 9 / 5 = 358), and no two hues
            // are equal; i = 1, 2 and 3 give 1, 3 and 5.
            for (int i = 0; i < colors.Length; i++)
                colors[i] = Hue(i * 9 / 5);
            using (Bitmap source = Pixels24(20, colors))
            using (Bitmap result = ImageConverter.Quantize(source, 8))
            {
                Assert.Equal(source.Size, result.Size);
                // Each pixel must come back exactly, so none of the 200 colours may share an entry
                // of the 256-entry palette.
                for (int i = 0; i < colors.Length; i++)
                    Assert.Equal(colors[i].ToArgb(), result.GetPixel(i % 20, i / 20).ToArgb());
            }
        }

        [Fact]
        public void QuantizeTo4BitsMergesOnlyNeighbouringHues()
        {
            // 40 hues for 16 colours: six close pairs, 13 pairs 10 degrees apart and, alone between
            // 140 and 240, two hues that must not be merged with each other. Each colour comes out
            // within 10 degrees of its hue; 140, far from all others, keeps its own.
            var hues = new System.Collections.Generic.List<int> { 0, 1, 4, 5, 8, 9, 12, 13, 16, 17, 20, 21, 140, 240 };
            // h takes the values 30, 45, …, 120: seven pairs.
            for (int h = 30; h < 130; h += 15)
                hues.AddRange(new[] { h, h + 10 });
            // h takes the values 245, 260, …, 320: six pairs, which make 13 with the seven above
            // and 40 hues in all.
            for (int h = 245; h < 330; h += 15)
                hues.AddRange(new[] { h, h + 10 });
            // The list order is kept, so hue 140 sits at index 12, pixel (4, 1).
            Color[] colors = hues.ConvertAll(Hue).ToArray();
            using (Bitmap source = Pixels24(8, colors))
            using (Bitmap result = ImageConverter.Quantize(source, 4))
            {
                for (int i = 0; i < colors.Length; i++)
                {
                    // The hue distance is measured around the circle: 355 against 5 gives 350, and
                    // Math.Min(350, 10) is 10.
                    float off = Math.Abs(result.GetPixel(i % 8, i / 8).GetHue() - colors[i].GetHue());
                    Assert.True(Math.Min(off, 360 - off) <= 10, hues[i] + ": " + result.GetPixel(i % 8, i / 8));
                }
                Assert.Equal(colors[12].ToArgb(), result.GetPixel(12 % 8, 12 / 8).ToArgb());
            }
        }

        [Fact]
        public void IconImageAt24BitsKeepsTheAspectRatio()
        {
            // The 2:1 picture must be fitted into a square icon.
            using (Bitmap wide = new Bitmap(64, 32))
            {
                using (Graphics g = Graphics.FromImage(wide))
                    g.Clear(Color.Red);
                // Scaled to 32x16 and centred, the picture fills rows 8 to 23. That puts (16,2)
                // above it, (16,16) inside it and (16,29) below it.
                using (Bitmap image = IconCreator.CreateIconImage(wide, PixelFormat.Format24bppRgb, new Size(32, 32)))
                {
                    // 32x16, centred: black (the transparent colour of lower depths) above and below.
                    Assert.Equal(Color.Black.ToArgb(), image.GetPixel(16, 2).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), image.GetPixel(16, 16).ToArgb());
                    Assert.Equal(Color.Black.ToArgb(), image.GetPixel(16, 29).ToArgb());
                }
            }
        }
    }
}
