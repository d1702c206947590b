/*
 * Tests the colour editing of the icon editor: the pure AdjustImage function on tiny bitmaps, then
 * the ImageColorEditor and ZoomingPictureBox controls through their inner controls, then the
 * upper-left pixel read used by IconCreator. Pixels builds the inputs and ShowEditor hosts an
 * editor in a visible form, since its colour bars need a paint first. Find and ReleaseSlider come
 * from FormTest and reach inner controls by name, so renaming those controls breaks these tests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using IconDeveloper;
using Xunit;
using static IconDeveloper.Tests.FormTest;

namespace IconDeveloper.Tests
{
    public class ColorControlTests
    {
        /// <summary>
        /// One row of 32bpp ARGB pixels, one per colour, so pixel x is colours[x] and alpha such as
        /// 128 survives.
        /// </summary>
        static Bitmap Pixels(params Color[] colors)
        {
            var bmp = new Bitmap(colors.Length, 1, PixelFormat.Format32bppArgb);
            for (int i = 0; i < colors.Length; i++)
                bmp.SetPixel(i, 0, colors[i]);
            return bmp;
        }

        [Fact]
        public void AdjustImageShiftsOnlyHuesInsideTheRange()
        {
            Color red = Color.FromArgb(255, 200, 40, 40), blue = Color.FromArgb(255, 40, 40, 200);
            var edits = new ImageEditingResult
            {
                BaseColors = new[] { new HSLRGB(0, .5f, 1).Color, new HSLRGB(1, .5f, 1).Color },
                ShiftColor = new HSLRGB(300, .5f, 1).Color
            };
            using (Bitmap bmp = ImageColorEditor.AdjustImage(Pixels(red, blue), edits))
            {
                // 0 + (0 - 300), wrapped, is 60: yellow.
                Assert.InRange(bmp.GetPixel(0, 0).GetHue(), 58f, 62f);
                // Blue, at hue 240, lies outside that range and must come back exactly.
                Assert.Equal(blue.ToArgb(), bmp.GetPixel(1, 0).ToArgb());
            }
        }

        [Fact]
        public void AdjustImageChangesSaturationAndLuminanceAndKeepsAlpha()
        {
            Color pink = Color.FromArgb(128, 200, 40, 40);
            using (Bitmap grey = ImageColorEditor.AdjustImage(Pixels(pink), new ImageEditingResult { Saturation = -1 }))
            {
                Color c = grey.GetPixel(0, 0);
                // A saturation of -1 leaves no colour, so all three channels must match, and alpha
                // 128 must stay.
                Assert.True(c.R == c.G && c.G == c.B, c.ToString());
                Assert.Equal(128, c.A);
            }
            using (Bitmap light = ImageColorEditor.AdjustImage(Pixels(pink), new ImageEditingResult { Luminance = 1 }))
                Assert.Equal(Color.FromArgb(128, 255, 255, 255).ToArgb(), light.GetPixel(0, 0).ToArgb());
            // The channel changes are clamped: red 200 + 100 gives 255 and blue 40 - 100 gives 0,
            // while green 40 and alpha 128 are left as they are.
            using (Bitmap more = ImageColorEditor.AdjustImage(Pixels(pink), new ImageEditingResult { Red = 100, Blue = -100 }))
                Assert.Equal(Color.FromArgb(128, 255, 40, 0).ToArgb(), more.GetPixel(0, 0).ToArgb());
        }

        /// <summary>An editor filling the form, shown and painted: the colour bars make their colour lists when first painted.</summary>
        static ImageColorEditor ShowEditor(Form form)
        {
            var editor = new ImageColorEditor { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            // A fixed number of message-loop passes, so the form can lay out and paint before the
            // test reads the bars.
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
            return editor;
        }

        [Fact]
        public void ApplyAfterAChangeMakesTheAdjustedImageTheBaseImage()
        {
            using (var form = new Form { Size = new Size(640, 600) })
            {
                var editor = ShowEditor(form);
                var changes = new List<string>();
                editor.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
                editor.BaseImage = Pixels(Color.FromArgb(255, 200, 40, 40), Color.FromArgb(255, 40, 200, 40));
                // Only an edit makes the editor dirty, not a new base image.
                Assert.False(editor.Dirty);

                // As the user does it: move the slider, let go, and the debounce timer recomputes.
                Find<TrackBar>(editor, "saturationTrackBar").Value = -50;
                ReleaseSlider(editor);
                Assert.True(editor.Dirty);
                Assert.True(Find<Button>(editor, "applyButton").Enabled);

                // Cleared so that only the notifications raised by Apply are checked.
                changes.Clear();
                editor.Apply();
                Assert.Contains("BaseImage", changes);
                Assert.False(editor.Dirty);
                Color applied = ((Bitmap)editor.BaseImage).GetPixel(0, 0);
                // 0.67 less the slider's 0.5.
                Assert.InRange(applied.GetSaturation(), 0.12f, 0.22f);
            }
        }

        [Fact]
        public void ZoomLevelsGiveTheDisplayedSize()
        {
            using (var box = new ZoomingPictureBox())
            {
                box.Size = new Size(300, 300);
                box.BaseImage = new Bitmap(40, 20);
                var bar = Find<TrackBar>(box, "zoomModifierBar");
                var text = Find<TextBox>(box, "currentZoomLevelText");
                // The private _zoomedImage field is read through reflection, so renaming that
                // field breaks this test.
                FieldInfo zoomed = typeof(ZoomingPictureBox).GetField("_zoomedImage", BindingFlags.NonPublic | BindingFlags.Instance);
                Func<Size> shown = () => ((Image)zoomed.GetValue(box)).Size;

                Assert.Equal(new Size(40, 20), shown());
                // Each bar step doubles the size: step 0 is 100 %, step 1 is 200 % (80 x 40) and
                // step 2 is 400 % (160 x 80).
                bar.Value = 1;
                Assert.Equal(new Size(80, 40), shown());
                Assert.Equal("200", text.Text);
                bar.Value = 2;
                Assert.Equal(new Size(160, 80), shown());

                // Fit: the wider side fills the width, 300 / 40 = 750 %.
                box.ZoomToFit();
                Assert.Equal("750", text.Text);
                // The height keeps the aspect ratio: 20 x 7.5 = 150.
                Assert.Equal(new Size(300, 150), shown());

                // A typed percentage zooms; a typed step moves the bar too.
                text.Text = "150";
                // 150 % of 40 x 20 is 60 x 30.
                Assert.Equal(new Size(60, 30), shown());
                text.Text = "100";
                Assert.Equal(0, bar.Value);
                Assert.Equal(new Size(40, 20), shown());
            }
        }

        [Fact]
        public void EyedropperSampleMovesTheHueBarEvenWhenBlueIsUnchanged()
        {
            using (var form = new Form { Size = new Size(640, 600) })
            {
                var editor = ShowEditor(form);
                // A green with the blue the boxes already show.
                Color sample = Color.FromArgb(0, 255, (int)Find<NumericUpDown>(editor, "blueUpDown").Value);
                var dropper = Find<EyeDropper>(editor, "eyeDropper");
                // The sample is set through reflection, as a pick by the dropper would set it.
                typeof(EyeDropper).GetProperty("SampleColor").SetValue(dropper, sample);
                // The bar holds the sample's hue cut to a whole number. The blue box already has
                // the sample's blue, so the bar must follow the sample itself and not only a
                // change of blue.
                Assert.Equal((int)sample.GetHue(), Find<TrackBar>(editor, "colorSelectionBar").Value);
            }
        }

        [Fact]
        public void UpperLeftPixelColourIsReadWhateverThePixelFormat()
        {
            // The bitmap has no alpha channel, so FromArgb with alpha 255 is the expected value.
            // The second pixel differs from the first, so reading the wrong pixel fails the test.
            using (var bmp = new Bitmap(2, 1, PixelFormat.Format24bppRgb))
            {
                bmp.SetPixel(0, 0, Color.FromArgb(10, 20, 30));
                bmp.SetPixel(1, 0, Color.FromArgb(40, 50, 60));
                Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), IconCreator.GetUpperLeftPixelColor(bmp).ToArgb());
            }
        }
    }
}
