/*
 * Drives the single-icon window and icon generation. Each test writes an .ico built from a dark
 * red, blue and yellow test picture into its own temporary folder, opens it through MainForm and
 * works the form's private controls by field name. Two UI timers share one tick handler, which
 * records each newly shown modal form in `seen` and takes its result from `answer`. Tests swap
 * that delegate step by step, and a None result leaves the form to close itself, as Choose and
 * Generate do by clicking. The constructor clears `seen` once MainForm shows, so tests can compare
 * exact dialog sequences.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.IconLib;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IconDeveloper.Properties;
using Xunit;
using static IconDeveloper.Tests.FormTest;

namespace IconDeveloper.Tests
{
    /// <summary>
    /// The icon window's jobs and icon generation, each through an IconForm that MainForm opens.
    /// Modal dialogs are answered by a timer: a message box is recorded by its caption, any other
    /// dialog by its type, and `answer` decides (a file dialog gets a path typed in and Save/Open).
    /// </summary>
    [Collection("Forms")]
    public class IconFormTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test object, deleted recursively in Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "iconform" + Guid.NewGuid().ToString("N"));
        readonly List<string> seen = new List<string>();
        // Mono does not tick a timer again while its own Tick runs: the second one answers the
        // message boxes that an answer (such as the generation form's OK) opens.
        readonly Timer timer = new Timer { Interval = 50 }, inner = new Timer { Interval = 70 };
        readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// Given the recorded name and the form, so a test can fill the form in and press its
        /// buttons before returning a result.
        /// </summary>
        Func<string, Form, DialogResult> answer = (name, f) => DialogResult.Yes;
        MainForm main;

        public IconFormTests()
        {
            Directory.CreateDirectory(dir);
            ApplicationState.State.ShowSplashScreenOnStartup = false;
            ApplicationState.State.CheckFileAssociationsAtStartup = false;
            // One handler for both timers; `answered` keeps the two from handling the same showing
            // twice.
            EventHandler tick = delegate
            {
                // A snapshot, because answering can close forms while the loop runs.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (f.Modal && f.Visible && answered.Add(f))
                    {
                        string name = f.GetType().Name == "MessageBoxForm" ? f.Text : f.GetType().Name;
                        seen.Add(name);
                        // The trial splash screen always gets OK and never reaches `answer`,
                        // although it is still recorded.
                        DialogResult result = name == "TrialVersionSplashScreenForm" ? DialogResult.OK : answer(name, f);
                        // None means the answer clicked the dialog's own buttons; setting
                        // DialogResult as well would close it early.
                        if (result != DialogResult.None)
                            f.DialogResult = result;
                        // Mono shows a file dialog's same form again the next time.
                        f.VisibleChanged += delegate { if (!f.Visible) answered.Remove(f); };
                    }
                }
            };
            timer.Tick += tick;
            inner.Tick += tick;
            timer.Start();
            inner.Start();
            main = new MainForm(new string[0]);
            main.Show();
            // Drops anything recorded while MainForm was being built and shown.
            seen.Clear();
        }

        public void Dispose()
        {
            // Set before Close, so any Yes/No box raised while closing gets No.
            answer = (name, f) => DialogResult.No;
            main.Close();
            timer.Dispose();
            inner.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Depth-first over every nested control, each parent before its children; file dialogs
        /// keep their name box and buttons below direct-child level.
        /// </summary>
        static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        /// <summary>Types a path into a file dialog and presses its Save or Open button.</summary>
        static DialogResult Choose(Form dialog, string path)
        {
            // Takes the first DropDown-style ComboBox, the file name box; the buttons are compared
            // with '&' stripped because mnemonic markers can appear in their text.
            All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
            // None, so the tick handler leaves closing to the Save or Open click.
            return DialogResult.None;
        }

        /// <summary>A red/blue picture with a yellow bar, so recolouring and scaling show.</summary>
        static Bitmap Picture(int width, int height, PixelFormat format = PixelFormat.Format32bppArgb)
        {
            // The left half is blue, a yellow band crosses the middle third, and the rest is (200,
            // 30, 30). For 48×48: blue for x < 24, yellow for 16 ≤ y < 32, so (8, 8) is blue.
            Bitmap bmp = new Bitmap(width, height, format);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(255, 200, 30, 30));
                g.FillRectangle(Brushes.Blue, 0, 0, width / 2, height);
                g.FillRectangle(Brushes.Yellow, 0, height / 3, width, height / 3);
            }
            return bmp;
        }

        string Png(string name, int width, int height)
        {
            string path = Path.Combine(dir, name + ".png");
            Picture(width, height).Save(path, ImageFormat.Png);
            return path;
        }

        /// <summary>An .ico with one image per (size, bits) pair, opened as MainForm opens files.</summary>
        IconForm Open(string name, params int[] sizeAndBits)
        {
            // Takes (size, bits) pairs; 24-bit images are the picture itself in 24bpp, and other
            // depths are converted through IconCreator into the depth's pixel format.
            MultiIcon multi = new MultiIcon();
            SingleIcon icon = multi.Add(name);
            for (int i = 0; i < sizeAndBits.Length; i += 2)
            {
                int size = sizeAndBits[i], bits = sizeAndBits[i + 1];
                Bitmap image = bits == 24 ? Picture(size, size, PixelFormat.Format24bppRgb)
                    : IconCreator.CreateIconImage(Picture(size, size), IconCollectionManager.GetPixelFormatFromBitDepth(bits), new Size(size, size));
                // 32-bit images use Transparent and lower depths use Black as the colour passed
                // with the image.
                icon.Add(image, bits == 32 ? Color.Transparent : Color.Black);
            }
            string path = Path.Combine(dir, name + ".ico");
            multi.Save(path, MultiIconFormat.ICO);
            // Opening makes the new window the active MDI child, which is returned.
            main.OpenMRUFile(path);
            return (IconForm)main.ActiveMdiChild;
        }

        static string[] Labels(IconForm form)
        {
            return Field<ListView>(form, "lstFormats").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Labels such as "16x16@4", sorted so that comparisons ignore list order; as strings,
        /// "40x20@32" sorts before "96x96@8".
        /// </summary>
        static string[] Formats(SingleIcon icon)
        {
            return icon.Cast<IconImage>().Select(i => i.Size.Width + "x" + i.Size.Height + "@" +
                IconCollectionManager.GetFriendlyBitDepth(i.PixelFormat, false)).OrderBy(s => s).ToArray();
        }

        /// <summary>
        /// Unlike the library tests' Select, no indices is allowed and just clears the selection.
        /// </summary>
        static void Select(IconForm form, params int[] indices)
        {
            ListView list = Field<ListView>(form, "lstFormats");
            list.SelectedIndices.Clear();
            if (indices.Length > 0)
                list.Items[indices[0]].Focused = true;
            foreach (int i in indices)
                list.Items[i].Selected = true;
        }

        /// <summary>
        /// The label text the form shows, built from the resource format string and the friendly
        /// bit depth.
        /// </summary>
        static string Label(int w, int h, int bits)
        {
            return string.Format(Resources.IconFormatFormat, w, h, IconCollectionManager.GetFriendlyBitDepth(
                IconCollectionManager.GetPixelFormatFromBitDepth(bits), true));
        }

        [Fact]
        public void OpenListsEveryImageWithItsLabelAndPreviewsTheChosenOne()
        {
            // Pairs (48, 32), (32, 8), (16, 4), (32, 24); the list orders them differently from
            // the file, with the 24-bit image before the 8-bit one.
            IconForm form = Open("mixed", 48, 32, 32, 8, 16, 4, 32, 24);
            Assert.Equal(new[] { Label(48, 48, 32), Label(32, 32, 24), Label(32, 32, 8), Label(16, 16, 4) }, Labels(form));
            ZoomingPictureBox zoom = Field<ZoomingPictureBox>(form, "zoomBox");
            // The preview starts on the first listed image and follows the selection.
            Assert.Equal(new Size(48, 48), zoom.BaseImage.Size);
            Select(form, 3);
            Assert.Equal(new Size(16, 16), zoom.BaseImage.Size);
        }

        [Fact]
        public void BlankFormatsComeFromTheMenusAndCustomSizesWithinOneTo1024()
        {
            IconForm form = Open("blank", 32, 32);
            // Adds a 96×96 8-bit format from the main menu and a 16×16 4-bit format from the
            // context menu.
            Field<ToolStripMenuItem>(form, "menu96_8").PerformClick();
            Field<ToolStripMenuItem>(form, "context16_4").PerformClick();
            // A custom 40×20 32-bit format comes from the context menu's width and height boxes.
            Field<ToolStripTextBox>(form, "width32BitContextTextBox").Text = "40";
            Field<ToolStripTextBox>(form, "height32BitContextTextBox").Text = "20";
            Field<ToolStripMenuItem>(form, "createIcon32BitContextMenuItem").PerformClick();
            Assert.Equal(new[] { "16x16@4", "32x32@32", "40x20@32", "96x96@8" }, Formats(form.IconCollectionManager.GetIconAtIndex(0)));
            // A format already there is no longer offered.
            Assert.False(Field<ToolStripMenuItem>(form, "menu96_8").Enabled);

            // A size left as its placeholder, or out of range, only warns.
            Field<ToolStripMenuItem>(form, "createIcon8BitToolStripMenuItem").PerformClick();
            Field<ToolStripTextBox>(form, "width4BitToolStripTextBox").Text = "1025";
            Field<ToolStripTextBox>(form, "height4BitToolStripTextBox").Text = "8";
            Field<ToolStripMenuItem>(form, "createIcon4BitToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "Invalid Size", "Invalid Size" }, seen);
            Assert.Equal(4, Labels(form).Length);
        }

        [Fact]
        public void RemoveTakesTheSelectedFormatsAfterConfirmingSeveral()
        {
            // The list reads 48/32, 32/32, 16/32, 16/8, so indexes 1 and 2 are the 32×32 and 16×16
            // 32-bit images.
            IconForm form = Open("remove", 48, 32, 32, 32, 16, 32, 16, 8);
            ToolStripButton remove = Field<ToolStripButton>(form, "btnRemove");

            // Nothing selected: nothing goes.
            Select(form);
            remove.PerformClick();
            Assert.Equal(4, Labels(form).Length);

            // Several ask first; No keeps them.
            answer = (name, f) => DialogResult.No;
            Select(form, 1, 2);
            remove.PerformClick();
            // Exactly one confirmation was shown, and No kept all four.
            Assert.Equal(new[] { Resources.RemoveConfirmation }, seen);
            Assert.Equal(4, Labels(form).Length);
            answer = (name, f) => DialogResult.Yes;
            Select(form, 1, 2);
            remove.PerformClick();
            Assert.Equal(new[] { Label(48, 48, 32), Label(16, 16, 8) }, Labels(form));
            // The format before the gap is selected.
            Assert.Equal(new[] { 0 }, Field<ListView>(form, "lstFormats").SelectedIndices.Cast<int>());

            // One alone asks nothing; the last one cannot be removed.
            Select(form, 1);
            // Index 1 is now the 16×16 8-bit image; a single removal raises no box.
            remove.PerformClick();
            Assert.Equal(new[] { Label(48, 48, 32) }, Labels(form));
            // One format left, so Remove is disabled.
            Assert.False(remove.Enabled);
        }

        [Fact]
        public void ExportWritesOnePngOrOnePerSelectedFormat()
        {
            IconForm form = Open("export", 48, 32, 16, 4);
            // The Save dialog is filled with this path; one selected format gives one 48×48 PNG.
            answer = (name, f) => Choose(f, Path.Combine(dir, "one.png"));
            Select(form, 0);
            Field<ToolStripButton>(form, "btnExport").PerformClick();
            using (Image one = Image.FromFile(Path.Combine(dir, "one.png")))
                Assert.Equal(new Size(48, 48), one.Size);

            answer = (name, f) => Choose(f, Path.Combine(dir, "all.png"));
            Select(form, 0, 1);
            // The context menu is shown first so its Export item is clicked from an open menu, as
            // a user would.
            Field<ContextMenuStrip>(form, "formatContextMenu").Show(form, Point.Empty);
            Field<ToolStripMenuItem>(form, "exportToolStripMenuItem").PerformClick();
            // Two selected formats give one file each: the chosen name plus the resource suffix
            // for size and depth, sorted so the 16 file comes first.
            Assert.Equal(new[] { "all" + string.Format(Resources.MultipleImageExportFileAppendageFormatText, 16, 4) + ".png",
                "all" + string.Format(Resources.MultipleImageExportFileAppendageFormatText, 48, 32) + ".png" },
                Directory.GetFiles(dir, "all*").Select(Path.GetFileName).OrderBy(n => n));
        }
        /// <summary>Ticks the generation form's boxes (after clearing them) and presses OK.</summary>
        static DialogResult Generate(Form generation, string name, params string[] boxes)
        {
            // A null name keeps whatever name the form has; only chkVista is cleared before the
            // given boxes are ticked.
            if (name != null)
                Field<TextBox>(generation, "txtIconName").Text = name;
            Field<CheckBox>(generation, "chkVista").Checked = false;
            foreach (string box in boxes)
                Field<CheckBox>(generation, box).Checked = true;
            // When OK only warns, the warning box is answered by the other timer while this tick
            // runs, and the form stays open for the next call.
            Field<Button>(generation, "btnOk").PerformClick();
            return DialogResult.None;
        }

        [Fact]
        public void GenerateFromAPngFileAddsTheChosenAndCustomFormatsToThisIcon()
        {
            IconForm form = Open("gen", 32, 32);
            string png = Png("wide", 64, 48);
            answer = (name, f) =>
            {
                // The first dialog is the file browser, given the 64×48 PNG.
                if (name == "DialogForm")
                    return Choose(f, png);
                // A format the icon has is not offered again.
                Assert.False(Field<CheckBox>(f, "chk32_32").Enabled);
                // Adds a custom 40×20 8-bit format before ticking 96×96 32-bit and 16×16 4-bit.
                Field<NumericUpDown>(f, "upDownWidth").Value = 40;
                Field<NumericUpDown>(f, "upDownHeight").Value = 20;
                Field<CheckBox>(f, "chkCustom8").Checked = true;
                Field<Button>(f, "buttonAdd").PerformClick();
                return Generate(f, null, "chk96_32", "chk16_4");
            };
            Field<ToolStripMenuItem>(form, "browseForFileToolStripMenuItem").PerformClick();
            // Exactly the browser and the generation form appeared, with no warnings.
            Assert.Equal(new[] { "DialogForm", "IconGenerationForm" }, seen);
            // The new formats join the existing 32×32 image in the same icon.
            Assert.Equal(new[] { "16x16@4", "32x32@32", "40x20@8", "96x96@32" }, Formats(form.IconCollectionManager.GetIconAtIndex(0)));
        }

        [Fact]
        public void NewIconFromAnImageFileNeedsANameAndAFormatAndOpensItsOwnWindow()
        {
            string png = Png("wide", 64, 48);
            answer = (name, f) =>
            {
                if (name == "DialogForm")
                    return Choose(f, png);
                // Forms other than the browser and the generation form, such as the warnings, get
                // OK.
                if (name != "IconGenerationForm")
                    return DialogResult.OK;
                // First no name, then no format: each only warns and leaves the form open.
                Generate(f, "");
                Generate(f, "sun");
                // Keep aspect ratio off: the wide picture fills the square.
                Field<CheckBox>(f, "chkAspectRatio").Checked = false;
                return Generate(f, "sun", "chk32_32", "chk48_8");
            };
            Field<ToolStripMenuItem>(main, "newIconsFromImageMenuItem").PerformClick();
            Assert.Equal(new[] { "DialogForm", "IconGenerationForm", Resources.IconNameMissing, Resources.NoFormatsSelected }, seen);
            IconForm form = Assert.IsType<IconForm>(main.MdiChildren.Single());
            Assert.Equal("sun", form.IconCollectionName);
            SingleIcon icon = form.IconCollectionManager.GetIconAtIndex(0);
            Assert.Equal(new[] { "32x32@32", "48x48@8" }, Formats(icon));
            // With the aspect ratio off, the 64×48 picture is stretched over the whole 32×32
            // square, so a pixel in the top row, (16, 1), is opaque with alpha at least 200.
            Assert.InRange(icon.Cast<IconImage>().First(i => i.Size.Width == 32).Transparent.GetPixel(16, 1).A, 200, 255);
        }

        [Fact]
        public void FromTheClipboardAddsTheCopiedIconFilesAndTheSelectedImageSeedsGeneration()
        {
            // Writes copied.ico, a 32×32 4-bit icon, for the clipboard to name.
            Open("copied", 32, 4);
            IconForm form = Open("more", 48, 32, 16, 8);
            // Mono's clipboard holds no images, so the copied-files branch is the one that runs here.
            Clipboard.SetFileDropList(new System.Collections.Specialized.StringCollection { Path.Combine(dir, "copied.ico") });
            Field<ToolStripMenuItem>(form, "fromClipboardToolStripMenuItem").PerformClick();
            // The copied file's image is merged into the open icon.
            Assert.Equal(new[] { "16x16@8", "32x32@4", "48x48@32" }, Formats(form.IconCollectionManager.GetIconAtIndex(0)));

            // The selected (focused) image seeds the form.
            Select(form, Array.IndexOf(Labels(form), Label(16, 16, 8)));
            Size source = Size.Empty;
            answer = (name, f) =>
            {
                // Records the size of the image the generation form was seeded with.
                source = Field<Image>(f, "sourceImage").Size;
                return Generate(f, null, "chk96_8");
            };
            // Clicks the split button's main part, not its drop-down.
            Field<ToolStripSplitButton>(form, "btnAdd").PerformButtonClick();
            Assert.Equal(new Size(16, 16), source);
            Assert.Equal(new[] { "16x16@8", "32x32@4", "48x48@32", "96x96@8" }, Formats(form.IconCollectionManager.GetIconAtIndex(0)));
        }

        [Fact]
        public void RecolourRebuildsEveryFormatFromTheAdjustedImageAndSaveAsksToApplyFirst()
        {
            // The 24-bit image is rebuilt through ImageConverter.Quantize (the gdi32/user32 stand-ins).
            IconForm form = Open("colour", 48, 32, 32, 24, 32, 8, 16, 4);
            // The sorted formats before recolouring; they must come back unchanged.
            string[] before = Formats(form.IconCollectionManager.GetIconAtIndex(0));
            ImageColorEditor editor = Field<ImageColorEditor>(form, "hueShifter");
            Field<ToolStripMenuItem>(form, "recolorIconToolStripMenuItem").PerformClick();
            // Pumps messages so the tab switch and layout finish before the slider is moved.
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
            // The user drags saturation to the left and lets go.
            Field<TrackBar>(editor, "saturationTrackBar").Value = Field<TrackBar>(editor, "saturationTrackBar").Minimum;
            ReleaseSlider(editor);
            // The change is computed but not yet applied to the icon.
            Assert.True(editor.Dirty);

            // Saving with the change unapplied asks; Yes applies it, then saves.
            answer = (name, f) => DialogResult.Yes;
            Field<ToolStripButton>(form, "btnSave").PerformClick();
            // Exactly one box, the unapplied-changes prompt, which Yes accepts.
            Assert.Equal(new[] { Resources.UnappliedColoringChanges }, seen);
            MultiIcon saved = new MultiIcon();
            // Save writes back to the file that was opened.
            saved.Load(Path.Combine(dir, "colour.ico"));
            foreach (SingleIcon icon in new[] { form.IconCollectionManager.GetIconAtIndex(0), saved[0] })
            {
                Assert.Equal(before, Formats(icon));
                foreach (IconImage image in icon)
                    using (Bitmap expected = IconCreator.CreateIconImage(editor.BaseImage, image.PixelFormat, image.Size))
                        Assert.Equal(Color.FromArgb(expected.GetPixel(8, 8).ToArgb()), image.Transparent.GetPixel(8, 8));
            }
        }

        [Fact]
        public void SaveAsWritesTheIconThatOpensAgainWithTheSameImages()
        {
            IconForm form = Open("first", 48, 32, 32, 8, 16, 4);
            // Adds a 24×24 32-bit format so the saved file differs from the one opened.
            form.NewIconFormat(24, 24, 32);
            string path = Path.Combine(dir, "second.ico");
            answer = (name, f) => Choose(f, path);
            Field<ToolStripMenuItem>(main, "saveAsToolStripMenuItem").PerformClick();
            Assert.True(form.Saved);
            // After Save As, the collection takes the new file's name.
            Assert.Equal("second", form.IconCollectionName);
            string[] formats = Formats(form.IconCollectionManager.GetIconAtIndex(0));
            form.Close();
            main.OpenMRUFile(path);
            // Reopening the saved file yields the same formats.
            Assert.Equal(formats, Formats(((IconForm)main.ActiveMdiChild).IconCollectionManager.GetIconAtIndex(0)));
        }

        [Fact]
        public void EditWithAnEditorFromPreferencesReloadsTheChangedImage()
        {
            IconForm form = Open("edit", 48, 32, 16, 4);
            string edited = Png("edited", 24, 24), editor = Path.Combine(dir, "editor.sh");
            // The editor reads the image before writing it: only the write may reload it.
            File.WriteAllText(editor, "#!/bin/sh\ncat \"$1\" >/dev/null\nsleep 1\ncp '" + edited + "' \"$1\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + editor).WaitForExit();
            // The Edit drop-down follows the order stored by Preferences; a stored name that is no
            // longer an editor is left out.
            ApplicationState.State.UpdateImageEditorOrderDictionary(new Dictionary<int, string> {
                { 3, Resources.ShellEditText }, { 0, Resources.ShellOpenText }, { 2, "Gone" }, { 1, "Copier" } });
            ApplicationState.State.UpdateImageEditorDictionary(new Dictionary<string, string> { { "Copier", editor } });
            try
            {
                ToolStripSplitButton edit = Field<ToolStripSplitButton>(form, "btnEdit");
                edit.ShowDropDown();
                Assert.Equal(new[] { Resources.ShellOpenText, "Copier", Resources.ShellEditText },
                    edit.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                edit.HideDropDown();

                // Nothing selected: the user is asked to select an image.
                Select(form);
                edit.DropDownItems[1].PerformClick();
                // With nothing selected, the SelectImage box is the only one shown.
                Assert.Equal(new[] { Resources.SelectImage }, seen);

                // Index 1 is the 16×16 4-bit image; the script replaces it with the 24×24 PNG.
                Select(form, 1);
                edit.DropDownItems[1].PerformClick();
                // Waits up to 15 s for the reloaded image's label to appear.
                Pump(() => Labels(form).Contains(Label(24, 24, 32)), 15000);
                // The 16×16 image is gone and the 24×24 one takes its place.
                Assert.Equal(new[] { "24x24@32", "48x48@32" }, Formats(form.IconCollectionManager.GetIconAtIndex(0)));
            }
            finally
            {
                ApplicationState.State.UpdateImageEditorOrderDictionary(new Dictionary<int, string>());
                ApplicationState.State.UpdateImageEditorDictionary(new Dictionary<string, string>());
            }
        }

        [Fact]
        public void NewIconFromAnImageFileTakesTheNameGivenWithTheFormats()
        {
            string png = Png("named", 32, 32);
            answer = (name, f) =>
            {
                if (name == "DialogForm")
                    return Choose(f, png);
                if (name != "IconGenerationForm")
                    return DialogResult.OK;
                // OK without a format, then another name and a format.
                Generate(f, "sun");
                // The first OK only warns for lack of a format; the name given with a format is
                // the one kept.
                return Generate(f, "moon", "chk32_32");
            };
            Field<ToolStripMenuItem>(main, "newIconsFromImageMenuItem").PerformClick();
            IconForm form = Assert.IsType<IconForm>(main.MdiChildren.Single());
            Assert.Equal("moon", form.IconCollectionName);
            Assert.Equal(new[] { "32x32@32" }, Formats(form.IconCollectionManager.GetIconAtIndex(0)));
        }

        [Fact]
        public void BatchGenerationFormTogglesTheAspectRatioWithoutASourceImage()
        {
            // Two files in batch mode with no source image; toggling the box twice must not throw.
            using (IconGenerationForm batch = new IconGenerationForm(new[] { Png("one", 32, 32), Png("two", 16, 16) }, Resources.BatchText, null))
            {
                batch.Show();
                CheckBox aspect = Field<CheckBox>(batch, "chkAspectRatio");
                // No preview to redraw: the box only changes what OK generates.
                aspect.Checked = !aspect.Checked;
                aspect.Checked = !aspect.Checked;
            }
        }

        [Fact]
        public void ZoomFitWaitsForAnImageAndEachZoomOrPanReplacesThePreviewBitmap()
        {
            // A new icon whose image dialog is cancelled: fit is chosen before there is an image.
            answer = (name, f) => DialogResult.Cancel;
            // Cancel closes the image dialog that a new icon raises, leaving an icon with no image
            // yet.
            Field<ToolStripMenuItem>(main, "newIconToolStripMenuItem1").PerformClick();
            IconForm form = (IconForm)main.ActiveMdiChild;
            ZoomingPictureBox zoom = Field<ZoomingPictureBox>(form, "zoomBox");
            TextBox percent = Field<TextBox>(zoom, "currentZoomLevelText");
            // Fit is chosen while there is no image; adding the 48×48 format must then apply it,
            // so the zoom is no longer 100.
            Field<TrackBar>(zoom, "zoomModifierBar").Value = 3;
            Field<ToolStripMenuItem>(form, "menu48_32").PerformClick();
            Assert.NotEqual("100", percent.Text);

            // A typed percentage and a pan of the enlarged image each release the bitmap shown before.
            Image shown = Field<Image>(zoom, "_zoomedImage");
            // A typed percentage replaces the zoomed bitmap and disposes the old one; reading
            // Width from a disposed Image throws ArgumentException.
            percent.Text = "3000";
            Assert.Throws<ArgumentException>(() => shown.Width);
            MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic);
            // Press at (100, 100); the first move starts the pan, and the bitmap shown after it is
            // the one the next move must replace.
            down.Invoke(zoom, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0) });
            move.Invoke(zoom, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 101, 101, 0) });
            shown = Field<Image>(zoom, "_zoomedImage");
            // A 30-pixel drag pans the enlarged image, swapping in a new bitmap and disposing the
            // one shown before.
            move.Invoke(zoom, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 130, 130, 0) });
            Assert.NotSame(shown, Field<Image>(zoom, "_zoomedImage"));
            Assert.Throws<ArgumentException>(() => shown.Width);
        }
    }
}
