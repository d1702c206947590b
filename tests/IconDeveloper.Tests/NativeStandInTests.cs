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

        static void StoreStartDate(DateTime start)
        {
            // As LsaStorePrivateData receives it from the trial check: UTF-16 with the terminator.
            File.WriteAllBytes(TrialFile, Encoding.Unicode.GetBytes(start.ToString() + "\0"));
        }

        [Fact]
        public void TrialStoresTheFirstStartAndExpiresAfterThirtyDaysOrWhenTheClockIsBehind()
        {
            byte[] saved = File.Exists(TrialFile) ? File.ReadAllBytes(TrialFile) : null;
            try
            {
                File.Delete(TrialFile);
                Assert.False(TrialExpirationManager.IsTrialExpired());
                Assert.True(File.Exists(TrialFile));
                Assert.False(TrialExpirationManager.IsTrialExpired());

                StoreStartDate(DateTime.Now.AddDays(-31));
                Assert.True(TrialExpirationManager.IsTrialExpired());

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
            using (Bitmap source = new Bitmap(13, 10, PixelFormat.Format32bppArgb))
            {
                for (int y = 0; y < source.Height; y++)
                    for (int x = 0; x < source.Width; x++)
                        source.SetPixel(x, y, (x + y) % 5 == 0 ? Color.Transparent : Color.FromArgb(255, x * 19, y * 25, (x * y) % 256));

                using (Bitmap result = ImageConverter.Quantize(source, 24))
                {
                    Assert.Equal(PixelFormat.Format24bppRgb, result.PixelFormat);
                    Assert.Equal(source.Size, result.Size);
                    for (int y = 0; y < source.Height; y++)
                        for (int x = 0; x < source.Width; x++)
                            if (source.GetPixel(x, y).A == 255)
                                Assert.Equal(source.GetPixel(x, y).ToArgb(), result.GetPixel(x, y).ToArgb());
                }
            }
        }
    }
}
