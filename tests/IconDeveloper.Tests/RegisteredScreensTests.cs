/*
 * Tests the screens of the registered program: batch image export, the progress window, batch
 * recolorization and alpha adjustment. Each test builds a form as its caller would and shows it.
 * It finds child controls by name with Find, drives them through their properties or PerformClick,
 * and waits on queued work with Pump. Helpers make solid bitmaps, save them as .ico files through
 * IconLib, and fill an IconCollectionManager with two icons. Files go into a fresh temporary
 * folder that the test deletes afterwards.
 */
using System;
using System.Drawing;
using System.Drawing.IconLib;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IconDeveloper;
using Xunit;
using static IconDeveloper.Tests.FormTest;

namespace IconDeveloper.Tests
{
    /// <summary>
    /// The registered-only screens, each created directly as its caller in the registered program would.
    /// </summary>
    [Collection("Forms")]
    public class RegisteredScreensTests
    {
        /// <summary>
        /// Its red channel of 40 is what RedOf expects from an icon that was not recoloured.
        /// </summary>
        static readonly Color Fill = Color.FromArgb(255, 40, 80, 160);

        /// <summary>
        /// Only pixel (0,0) is made transparent, so the sampled centres (8,8) and (16,16) keep the
        /// colour.
        /// </summary>
        static Bitmap Solid(int size, Color color)
        {
            Bitmap bmp = new Bitmap(size, size, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(color);
            }
            bmp.SetPixel(0, 0, Color.Transparent);
            return bmp;
        }

        /// <summary>
        /// Saves one .ico holding a single icon named name, with one image for each size.
        /// </summary>
        static string WriteIcon(string dir, string name, params int[] sizes)
        {
            MultiIcon multi = new MultiIcon();
            SingleIcon icon = multi.Add(name);
            foreach (int size in sizes)
            {
                // A negative size stands for an 8-bit image.
                Bitmap bmp = Solid(Math.Abs(size), Fill);
                // Positive sizes go in as 32-bit ARGB bitmaps; negative ones are first converted
                // to 8-bit indexed colour.
                icon.Add(size > 0 ? bmp : new System.Drawing.IconLib.ColorProcessing.EuclideanQuantizer().Convert(bmp, PixelFormat.Format8bppIndexed));
            }
            string path = Path.Combine(dir, name + ".ico");
            multi.Save(path, MultiIconFormat.ICO);
            return path;
        }

        [Fact]
        public void BatchImageExportListsImagesAndExportsTheCheckedOnes()
        {
            // The "N" format gives 32 hex digits without hyphens, so each run gets its own folder.
            string dir = Path.Combine(Path.GetTempPath(), "batchexport" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // Two images in a and one 8-bit image in b make the three list items.
                string a = WriteIcon(dir, "a", 16, 32);
                string b = WriteIcon(dir, "b", -48);
                BatchImageExportForm form = new BatchImageExportForm(new[] { a, b });
                form.Show();
                ListView list = Find<ListView>(form, "lstImages");
                CheckBox all = Find<CheckBox>(form, "chkAll");
                Button ok = Find<Button>(form, "btnOk");
                // Kept so the test can check that unchecking restores the original caption.
                string allText = all.Text;
                Assert.Equal(3, list.Items.Count);

                // "All" checks every image, and a second click unchecks them and restores its text.
                all.Checked = true;
                Assert.Equal(3, list.CheckedItems.Count);
                Assert.True(ok.Enabled);
                Assert.NotEqual(allText, all.Text);
                all.Checked = false;
                Assert.Empty(list.CheckedItems);
                Assert.False(ok.Enabled);
                Assert.Equal(allText, all.Text);

                // Each filter checks the images of that bit depth or size only.
                CheckBox depth = Find<CheckBox>(form, "chkBitDepth");
                depth.Checked = true;
                // Only b's 48-pixel image is 8-bit, so it is the one item left checked.
                Find<NumericUpDown>(form, "upDownBitDepth").Value = 8;
                Assert.Contains("48", ((ListViewItem)Assert.Single(list.CheckedItems)).Text);
                depth.Checked = false;
                // With the depth filter off, size 32 matches only a's 32-pixel image.
                Find<CheckBox>(form, "chkSize").Checked = true;
                Find<NumericUpDown>(form, "upDownSize").Value = 32;
                Assert.Single(list.CheckedItems);

                ok.PerformClick();
                // ImagesToExport pairs each checked image with the path of the file it came from.
                var exported = form.ImagesToExport.Single();
                Assert.Equal(new Size(32, 32), exported.Key.Size);
                Assert.Equal(Fill.ToArgb(), ((Bitmap)exported.Key).GetPixel(16, 16).ToArgb());
                Assert.Equal(a, exported.Value);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ShowProgressStepsToItsMaximumAndThenCloses()
        {
            ShowProgressForm progress = new ShowProgressForm();
            progress.ProgressBarMaximum = 3;
            progress.ProgressBarStep = 1;
            // Three steps of 1 reach the maximum of 3, after which the form closes itself; Pump
            // waits for that with a limit of 3000.
            progress.Show();
            for (int i = 0; i < 3; i++)
            {
                progress.PerformStep();
            }
            Assert.Equal(3, progress.ProgressBarValue);
            Pump(() => progress.IsDisposed, 3000);
            Assert.True(progress.IsDisposed);
        }

        /// <summary>
        /// Builds icons "icon0" and "icon1", each with a 32- and a 16-pixel image of Fill. Add(i,
        /// …) appends to icon i.
        /// </summary>
        static IconCollectionManager TwoIcons()
        {
            IconCollectionManager manager = new IconCollectionManager();
            for (int i = 0; i < 2; i++)
            {
                manager.Add("icon" + i);
                manager.Add(i, Solid(32, Fill), Color.Transparent);
                manager.Add(i, Solid(16, Fill), Color.Transparent);
            }
            return manager;
        }

        /// <summary>
        /// Reads the red channel at the centre of the icon's 16-pixel image.
        /// </summary>
        static int RedOf(IconCollectionManager manager, int icon)
        {
            IconImage image = manager.GetIconAtIndex(icon).Single(ii => ii.Size.Width == 16);
            return image.Transparent.GetPixel(8, 8).R;
        }

        /// <summary>Moves the editor's red slider as a user drags it, waits for the preview, and applies.</summary>
        static void RaiseRedAndApply(Form form)
        {
            ImageColorEditor editor = Find<ImageColorEditor>(form, "imageColorEditor");
            bool adjusted = false;
            // The |= keeps the flag true once an ImageEditingResult change has been seen, whatever
            // changes follow.
            editor.PropertyChanged += (s, e) => adjusted |= e.PropertyName == "ImageEditingResult";
            TrackBar red = Find<TrackBar>(editor, "redTrackBar");
            red.Value = 100;
            // Setting Value raises no mouse-up. Invoking the protected OnMouseUp through
            // reflection raises MouseUp as a user's release would.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(red, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            Pump(() => adjusted, 3000);
            Assert.True(adjusted);
            Assert.True(editor.Dirty);
            editor.Apply();
        }

        [Fact]
        public void BatchRecolorizationRecoloursTheIconsOfItsManager()
        {
            // Individual: only the icon shown is rebuilt, at its formats; Next goes on to the next icon.
            IconCollectionManager manager = TwoIcons();
            using (Form form = new BatchRecolorizationForm(manager, BatchRecolorizationForm.BatchRecolorizationMode.Individual))
            {
                form.Show();
                RaiseRedAndApply(form);
                // The rebuilt icon keeps both formats. Its red channel rises from 40 into 136–144,
                // while icon 1 stays at 40.
                Assert.Equal(new[] { 32, 16 }, manager.GetIconAtIndex(0).Select(ii => ii.Size.Width).OrderByDescending(w => w));
                Assert.InRange(RedOf(manager, 0), 136, 144);
                Assert.Equal(40, RedOf(manager, 1));

                Button next = Find<Button>(form, "nextButton");
                string nextText = next.Text;
                // Moving on changes Next's caption, and Back restores it.
                next.PerformClick();
                Assert.NotEqual(nextText, next.Text);
                RaiseRedAndApply(form);
                Assert.InRange(RedOf(manager, 1), 136, 144);
                Find<Button>(form, "backButton").PerformClick();
                Assert.Equal(nextText, next.Text);
            }

            // Collection: one adjustment recolours every icon.
            manager = TwoIcons();
            using (Form form = new BatchRecolorizationForm(manager, BatchRecolorizationForm.BatchRecolorizationMode.Collection))
            {
                form.Show();
                RaiseRedAndApply(form);
            }
            // These checks run after the form is disposed, so the changes have stayed in the
            // manager.
            Assert.InRange(RedOf(manager, 0), 136, 144);
            Assert.InRange(RedOf(manager, 1), 136, 144);
        }

        [Fact]
        public void AlphaAdjustmentKeysOutTheChosenColour()
        {
            Bitmap source = new Bitmap(8, 8, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(source))
            {
                g.Clear(Color.White);
            }
            // A near-white pixel that exact keying of white must leave opaque.
            source.SetPixel(1, 1, Color.FromArgb(230, 230, 230));
            // Blue: libgdiplus keys a colour range on its red channel alone, GDI+ on every channel.
            source.SetPixel(4, 4, Color.Blue);
            using (AlphaAdjustmentForm form = new AlphaAdjustmentForm())
            {
                form.SourceImage = source;
                form.Show();
                ComboBox color = Find<ComboBox>(form, "cmbColor");

                // Keys out exactly white: (0,0) becomes fully transparent, while the grey pixel
                // and the blue one are unchanged.
                color.SelectedIndex = 2; // White
                Bitmap adjusted = (Bitmap)form.AdjustedImage;
                Assert.Equal(0, adjusted.GetPixel(0, 0).A);
                Assert.Equal(255, adjusted.GetPixel(1, 1).A);
                Assert.Equal(Color.Blue.ToArgb(), adjusted.GetPixel(4, 4).ToArgb());

                // The upper-left pixel with a range also keys out the colours near it.
                color.SelectedIndex = 3;
                // A range of 10 reaches the grey pixel (230 against 255). Blue is 0 or 255 away on
                // its channels, so it stays opaque under either library.
                Find<TrackBar>(form, "transparencyRange").Value = 10;
                adjusted = (Bitmap)form.AdjustedImage;
                Assert.Equal(0, adjusted.GetPixel(1, 1).A);
                Assert.Equal(Color.Blue.ToArgb(), adjusted.GetPixel(4, 4).ToArgb());
            }
        }

        /// <summary>
        /// The form is created in its own method and only a WeakReference comes back, so no local
        /// variable in the test keeps it reachable.
        /// </summary>
        static WeakReference FilledProgress()
        {
            ShowProgressForm progress = new ShowProgressForm();
            progress.ProgressBarMaximum = 1;
            progress.Show();
            progress.PerformStep();
            Pump(() => progress.IsDisposed, 3000);
            Assert.True(progress.IsDisposed);
            return new WeakReference(progress);
        }

        [Fact]
        public void ShowProgressIsReleasedOnceItHasClosed()
        {
            // The timer that closed the full bar would otherwise tick on and hold the form.
            WeakReference progress = FilledProgress();
            // The condition is never true, so messages and timer ticks are pumped for the full
            // limit before collecting.
            Pump(() => false, 1500);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(progress.IsAlive);
        }

        [Fact]
        public void BatchImageExportClosesItsProgressBeforeTheDialogAndWhenAFileFailsToLoad()
        {
            string dir = Path.Combine(Path.GetTempPath(), "batchexport" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // The dialog is shown modal, as its caller would; a second on, the progress window is gone.
                int progressOpen = -1;
                using (BatchImageExportForm form = new BatchImageExportForm(new[] { WriteIcon(dir, "a", 16) }))
                {
                    // This Windows Forms timer ticks on the UI thread inside ShowDialog's modal
                    // loop. It counts the open progress windows there and then closes the dialog.
                    Timer t = new Timer { Interval = 1500 };
                    t.Tick += (s, e) => { t.Dispose(); progressOpen = Application.OpenForms.OfType<ShowProgressForm>().Count(); form.Close(); };
                    t.Start();
                    form.ShowDialog();
                }
                Assert.Equal(0, progressOpen);

                string bad = Path.Combine(dir, "bad.ico");
                File.WriteAllText(bad, "not an icon");
                // Loading an invalid file throws from the constructor, and no progress window may
                // be left open afterwards.
                Assert.ThrowsAny<Exception>(() => new BatchImageExportForm(new[] { bad }));
                Assert.Empty(Application.OpenForms.OfType<ShowProgressForm>());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void AlphaAdjustmentWithoutASourceHasNoAdjustedImage()
        {
            using (AlphaAdjustmentForm form = new AlphaAdjustmentForm())
            {
                form.SourceImage = Solid(8, Fill);
                // Clearing a source that was set must also clear the result.
                form.SourceImage = null;
                Assert.Null(form.AdjustedImage);
                form.Show();
                // Forces a paint with no image, which must complete without throwing.
                Find<Panel>(form, "picturePanel").Refresh();
            }
        }
    }
}
