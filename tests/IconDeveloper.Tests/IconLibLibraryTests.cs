using System;
using System.IO;
using System.Linq;
using IconDeveloper;
using Xunit;

namespace IconDeveloper.Tests
{
    /// <summary>Icon libraries (NE .icl, PE .dll) opened as the library window opens them. The files in
    /// Data/ are written by Data/make_libraries.py: every image is red on the left, blue (black at
    /// 1 bit) on the right, with its top-left 4x4 pixels transparent.</summary>
    public class IconLibLibraryTests
    {
        static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        /// <summary>Loads and sorts like IconCollectionForm; lists "name: width/bits ..." per icon.</summary>
        static string Open(string file)
        {
            var manager = new IconCollectionManager();
            manager.Load(file);
            manager.Sort();
            foreach (var image in manager.SelectMany(icon => icon))
            {
                using (var bmp = image.Transparent)
                {
                    Assert.Equal(0, bmp.GetPixel(0, 0).A);
                    Assert.Equal(System.Drawing.Color.Red.ToArgb(), bmp.GetPixel(5, 5).ToArgb());
                }
            }
            return string.Join(" | ", manager.Select(icon => icon.Name + ": " + string.Join(" ",
                icon.Select(i => i.Size.Width + "x" + i.Size.Height + "/" + IconCollectionManager.GetFriendlyBitDepth(i.PixelFormat, false)))));
        }

        [Fact]
        public void NeIconLibraryGivesItsNamedAndNumberedIcons()
        {
            Assert.Equal("Sun: 16x16/24 16x16/4 | 2: 16x16/1", Open(Data("icons.icl")));
        }

        [Fact]
        public void PeLibraryGivesItsIconGroupsWithBmpAndPngImages()
        {
            Assert.Equal("APPLE: 16x16/32 16x16/8 16x16/4 | 7: 256x256/32 32x32/1", Open(Data("icons64.dll")));
        }

        [Fact]
        public void LibraryWithoutIconsOrTruncatedFails()
        {
            Assert.ThrowsAny<Exception>(() => new IconCollectionManager().Load(Data("noicons32.dll")));
            string truncated = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dll");
            byte[] library = File.ReadAllBytes(Data("icons64.dll"));
            File.WriteAllBytes(truncated, library.Take(library.Length / 2).ToArray());
            try
            {
                Assert.ThrowsAny<Exception>(() => new IconCollectionManager().Load(truncated));
            }
            finally
            {
                File.Delete(truncated);
            }
        }
    }
}
