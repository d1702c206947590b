/*
 * Builds icon images from one 200x100 picture with IconCreator.CreateIconImage, adds them to icon
 * 0 of an IconCollectionManager, then saves, loads, sorts, exports or queries them. Results are
 * checked by a "width/depth" layout string and by per-pixel ARGB arrays read from each image's
 * Transparent bitmap, so alpha is compared as well as colour. Each test instance gets its own
 * temporary folder, created in the constructor and deleted recursively in Dispose, so files from
 * one test never meet another's.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.IconLib;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using IconDeveloper;
using Xunit;

namespace IconDeveloper.Tests
{
    /// <summary>The icon library replacement as IconCreator and IconCollectionManager use it.</summary>
    public class IconLibTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so the GUID suffix gives each test a folder
        /// of its own.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "iconlibtests" + Guid.NewGuid().ToString("N"));

        public IconLibTests()
        {
            Directory.CreateDirectory(Dir);
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
        }

        /// <summary>A 200x100 picture: a red left half, a semi-transparent blue right half.</summary>
        static Bitmap Picture()
        {
            // The 2:1 shape matters: scaled into a square it leaves empty bands above and below,
            // which the CreateIconImage test checks.
            var bmp = new Bitmap(200, 100, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 100, 100);
                // Alpha 160 makes the right half only partly opaque; tests check only that its
                // blue channel stays high after conversion.
                g.FillRectangle(new SolidBrush(Color.FromArgb(160, 0, 0, 255)), 100, 0, 100, 100);
            }
            return bmp;
        }

        /// <summary>Adds an image made by IconCreator the way the icon window does: 32-bit images keep
        /// their alpha, the others key out black.</summary>
        static void AddImage(IconCollectionManager manager, int size, PixelFormat format)
        {
            using (Bitmap picture = Picture())
            {
                // Indexed images get black margins from CreateIconImage, so black is passed as
                // their transparent key; 32-bit images already carry alpha and need no key.
                manager.Add(0, IconCreator.CreateIconImage(picture, format, new Size(size, size)),
                    format == PixelFormat.Format32bppArgb ? Color.Transparent : Color.Black);
            }
        }

        static string Layout(SingleIcon icon)
        {
            // All images here are square, so width alone names the size; for example a 16-pixel
            // 4-bit image gives "16/4".
            return string.Join(" ", icon.Select(i => i.Size.Width + "/" + IconCollectionManager.GetFriendlyBitDepth(i.PixelFormat, false)));
        }

        static int[] Pixels(IconImage image)
        {
            using (Bitmap bmp = image.Transparent)
            {
                // Pixels are stored row by row: index i maps to x = i % width and y = i / width,
                // so for width 16, i = 17 is pixel (1,1).
                var pixels = new int[bmp.Width * bmp.Height];
                for (int i = 0; i < pixels.Length; i++)
                    pixels[i] = bmp.GetPixel(i % bmp.Width, i / bmp.Width).ToArgb();
                return pixels;
            }
        }

        [Fact]
        public void SavedIconLoadsBackWithSizesDepthsAndPixels()
        {
            var manager = new IconCollectionManager();
            manager.Add("test");
            AddImage(manager, 48, PixelFormat.Format32bppArgb);
            AddImage(manager, 32, PixelFormat.Format8bppIndexed);
            AddImage(manager, 16, PixelFormat.Format4bppIndexed);
            AddImage(manager, 256, PixelFormat.Format32bppArgb);
            string file = Path.Combine(Dir, "saved.ico");
            manager.Save(file, MultiIconFormat.ICO);
            Assert.True(manager.Saved);

            var loaded = new IconCollectionManager();
            loaded.Load(file);
            Assert.Equal(1, loaded.Count);
            // The file order differs from the order the images were added (48, 32, 16, 256). Save
            // leaves the manager's icon in that same file order, which is why the loop below can
            // compare the two icons index by index.
            Assert.Equal("16/4 32/8 256/32 48/32", Layout(loaded.GetIconAtIndex(0)));
            for (int i = 0; i < 4; i++)
                Assert.Equal(Pixels(manager.GetIconAtIndex(0)[i]), Pixels(loaded.GetIconAtIndex(0)[i]));
            // The 256-pixel image is stored PNG-compressed, the others as bitmaps.
            byte[] data = File.ReadAllBytes(file);
            for (int i = 0; i < 4; i++)
            {
                // In the ICO layout the header is 6 bytes and each directory entry is 16, with the
                // image's data offset at byte 12 of the entry. The first data byte is 0x89 for a
                // PNG signature or 40 for a BITMAPINFOHEADER. Index 2 is the 256/32 image in the
                // layout above.
                int offset = BitConverter.ToInt32(data, 6 + 16 * i + 12);
                Assert.Equal(i == 2 ? 0x89 : 40, data[offset]);
            }
        }

        [Fact]
        public void SortAndSaveOrderImagesByDepthThenWidthLosslessly()
        {
            var manager = new IconCollectionManager();
            manager.Add("sorted");
            AddImage(manager, 16, PixelFormat.Format8bppIndexed);
            AddImage(manager, 48, PixelFormat.Format32bppArgb);
            AddImage(manager, 32, PixelFormat.Format32bppArgb);
            int[][] before = manager.GetIconAtIndex(0).Select(Pixels).ToArray();
            // Sort puts the highest depth first, then the widest. Before sorting the order was 16,
            // 48, 32, so the pixels must now match before[1], before[2], before[0].
            manager.Sort();
            Assert.Equal("48/32 32/32 16/8", Layout(manager.GetIconAtIndex(0)));
            Assert.Equal(new[] { before[1], before[2], before[0] }, manager.GetIconAtIndex(0).Select(Pixels).ToArray());

            manager.Clear();
            manager.Add("inverse");
            AddImage(manager, 16, PixelFormat.Format32bppArgb);
            AddImage(manager, 48, PixelFormat.Format8bppIndexed);
            AddImage(manager, 32, PixelFormat.Format4bppIndexed);
            string file = Path.Combine(Dir, "inverse.ico");
            manager.Save(file, MultiIconFormat.ICO);
            // Saving reorders the manager's own icon into the file's order, which here is lowest
            // depth first, unlike Sort.
            Assert.Equal("32/4 48/8 16/32", Layout(manager.GetIconAtIndex(0)));
            // Loading the file straight into a SingleIcon shows the file itself holds that order.
            var loaded = new SingleIcon("file");
            loaded.Load(file);
            Assert.Equal("32/4 48/8 16/32", Layout(loaded));
        }

        [Fact]
        public void ExportWritesPngOrBmpAndSuffixesSeveralImages()
        {
            var manager = new IconCollectionManager();
            manager.Add("export");
            AddImage(manager, 32, PixelFormat.Format32bppArgb);
            AddImage(manager, 16, PixelFormat.Format4bppIndexed);

            // The upper-case ".PNG" still selects PNG output. The file is reopened as "one.png",
            // which finds it on a case-insensitive file system; only image 1, the 16-pixel one, is
            // written.
            manager.Export(0, new[] { 1 }, Path.Combine(Dir, "one.PNG"));
            using (var png = new Bitmap(Path.Combine(Dir, "one.png")))
            {
                Assert.Equal(ImageFormat.Png.Guid, png.RawFormat.Guid);
                Assert.Equal(16, png.Width);
            }

            // With more than one index and an extension other than PNG, each image goes to its own
            // .bmp file, named with a suffix built from the resource format, its width and its
            // depth.
            manager.Export(0, new[] { 0, 1 }, Path.Combine(Dir, "many.jpg"));
            foreach (IconImage image in manager.GetIconAtIndex(0))
            {
                string suffix = string.Format(Properties.Resources.MultipleImageExportFileAppendageFormatText,
                    image.Size.Width, IconCollectionManager.GetFriendlyBitDepth(image.PixelFormat, false));
                using (var bmp = new Bitmap(Path.Combine(Dir, "many" + suffix + ".bmp")))
                {
                    Assert.Equal(ImageFormat.Bmp.Guid, bmp.RawFormat.Guid);
                    Assert.Equal(image.Size, bmp.Size);
                }
            }
        }

        [Theory]
        [InlineData(PixelFormat.Format32bppArgb)]
        [InlineData(PixelFormat.Format8bppIndexed)]
        [InlineData(PixelFormat.Format4bppIndexed)]
        public void CreateIconImageGivesSizeAndFormatKeepingAspectRatio(PixelFormat format)
        {
            using (Bitmap picture = Picture())
            using (Bitmap image = IconCreator.CreateIconImage(picture, format, new Size(32, 32)))
            {
                Assert.Equal(new Size(32, 32), image.Size);
                Assert.Equal(format, image.PixelFormat);
                // The 2:1 picture fills rows 8 to 23; the margins stay empty (black when indexed).
                Color margin = image.GetPixel(8, 3);
                // Row 3 lies in the top band: transparent (alpha 0) at 32 bits, opaque black when
                // indexed.
                Assert.Equal(format == PixelFormat.Format32bppArgb ? 0 : Color.Black.ToArgb(), format == PixelFormat.Format32bppArgb ? margin.A : margin.ToArgb());
                // The picture scales to 32x16 and is centred at (32 - 16) / 2 = 8. Row 16 is
                // inside it: x = 8 falls in the red half and x = 24 in the blue half.
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(8, 16).ToArgb());
                Assert.True(image.GetPixel(24, 16).B > 200);
            }
        }

        [Fact]
        public void LargestImageAtHighestBitDepthFollowsDepthThenArea()
        {
            var manager = new IconCollectionManager();
            manager.Add("largest");
            AddImage(manager, 48, PixelFormat.Format8bppIndexed);
            AddImage(manager, 32, PixelFormat.Format32bppArgb);
            AddImage(manager, 16, PixelFormat.Format4bppIndexed);
            // The highest depth comes first, then the largest image of that depth, whatever the order.
            Assert.Same(manager.GetIconAtIndex(0)[1], manager.GetLargestImageAtHighestBitDepth(0));
            AddImage(manager, 256, PixelFormat.Format8bppIndexed);
            // A larger 8-bit image does not win, because depth is compared before area.
            Assert.Same(manager.GetIconAtIndex(0)[1], manager.GetLargestImageAtHighestBitDepth(0));
            AddImage(manager, 256, PixelFormat.Format32bppArgb);
            // The new 256/32 image outranks the 32/32 one by area, since the depths are equal.
            Assert.Same(manager.GetIconAtIndex(0)[4], manager.GetLargestImageAtHighestBitDepth(0));
            Assert.Equal(256, manager.GetLargestImageAtHighestBitDepth(0).Icon.Width);
        }

        [Fact]
        public void LoadOfMissingOrNonIconFileFails()
        {
            // A missing path must give FileNotFoundException, while an existing file that is not
            // an icon must fail some other way. That shows its contents are parsed and rejected.
            Assert.Throws<FileNotFoundException>(() => new IconCollectionManager().Load(Path.Combine(Dir, "missing.ico")));
            string text = Path.Combine(Dir, "text.ico");
            File.WriteAllText(text, "not an icon");
            Exception e = Record.Exception(() => new IconCollectionManager().Load(text));
            Assert.NotNull(e);
            Assert.IsNotType<FileNotFoundException>(e);
            Assert.ThrowsAny<Exception>(() => new SingleIcon("x").Load(text));
        }
    }
}
