/*
 * Drives the icon library window end to end. Each test builds fixture files in its own temporary
 * folder: icons through MultiIcon, archives through SharpZipLib, and plain text files. It opens
 * them through MainForm.OpenMRUFile, reaches the form's private controls by field name, and checks
 * the form's IconCollectionManager or its list texts. Before a click that raises a file dialog or
 * the rename prompt, a test queues text in `typed`; afterwards it looks in `seen` to learn which
 * dialogs appeared. Dispose closes the main window with `answer` set to No and the queue empty,
 * restores the shared dialog folders and deletes the folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.IconLib;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using IconDeveloper.Properties;
using Xunit;
using static IconDeveloper.Tests.FormTest;

namespace IconDeveloper.Tests
{
    /// <summary>
    /// The library window's jobs, each through an IconCollectionForm that MainForm opens. A timer
    /// answers modal dialogs as a user would: message boxes by their caption, file dialogs and the
    /// rename prompt by typing the next queued text, the icon generation form by OK.
    /// </summary>
    [Collection("Forms")]
    public class IconCollectionFormTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test object, since xUnit builds a new instance for each test; every
        /// fixture and every saved output goes here, and Dispose deletes it recursively.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "library" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds one entry per modal form answered, in the order they appeared: a message box's
        /// caption, otherwise the form's type name. Tests only check membership.
        /// </summary>
        readonly List<string> seen = new List<string>();
        /// <summary>
        /// File dialogs and the rename prompt take these texts first in, first out, one per
        /// showing; when the queue is empty, such a dialog is cancelled instead.
        /// </summary>
        readonly Queue<string> typed = new Queue<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it runs only while messages are pumped,
        /// which includes the modal loop of any open dialog; 50 ms between checks.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 50 };
        /// <summary>
        /// Forms already answered in their current showing, so a dialog still visible on the next
        /// tick is not answered twice.
        /// </summary>
        readonly HashSet<Form> answered = new HashSet<Form>();
        readonly MainForm main;
        readonly string[] locations;
        /// <summary>
        /// The result given to message boxes that have a Yes button; boxes without one get OK.
        /// </summary>
        DialogResult answer = DialogResult.Yes;

        public IconCollectionFormTests()
        {
            Directory.CreateDirectory(dir);
            // Startup extras are switched off so that building MainForm raises no extra window for
            // the timer to answer.
            ApplicationState.State.ShowSplashScreenOnStartup = false;
            ApplicationState.State.CheckFileAssociationsAtStartup = false;
            // The dialogs start in a folder that exists (a removed one leaves Mono's dialog stuck).
            locations = new[] { ApplicationState.State.OpenFileLocation, ApplicationState.State.SaveFileLocation };
            // ApplicationState.State is shared by every test, so the previous folders kept in
            // `locations` are put back in Dispose.
            ApplicationState.State.OpenFileLocation = ApplicationState.State.SaveFileLocation = dir;
            timer.Tick += delegate
            {
                // A snapshot, because answering a form can close it and change
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // HashSet.Add returns false for a form already in the set, so each showing is
                    // answered once.
                    if (f.Modal && f.Visible && answered.Add(f))
                    {
                        // A file dialog shows the same window again: once hidden, it is new.
                        EventHandler hidden = null;
                        // The handler unhooks itself when the form hides, so a reused dialog
                        // window is answered again on its next showing without handlers piling up;
                        // `hidden` starts as null so the delegate can refer to itself.
                        hidden = delegate { if (!f.Visible) { answered.Remove(f); f.VisibleChanged -= hidden; } };
                        f.VisibleChanged += hidden;
                        Answer(f);
                    }
                }
            };
            timer.Start();
            // Built after the timer starts, so any dialog raised from here on is already covered.
            main = new MainForm(new string[0]);
            main.Show();
        }

        public void Dispose()
        {
            // Set before closing, so a Yes/No box raised by Close gets No, and a file dialog finds
            // the queue empty and is cancelled rather than writing a file.
            answer = DialogResult.No;
            typed.Clear();
            try
            {
                main.Close();
            }
            finally
            {
                // In finally, so the timer, the shared folders and the temporary folder are dealt
                // with even if Close throws.
                timer.Dispose();
                // Close leaves the form undisposed when it throws or the close is cancelled; this
                // makes sure the window goes.
                if (!main.IsDisposed)
                    main.Dispose();
                ApplicationState.State.OpenFileLocation = locations[0];
                ApplicationState.State.SaveFileLocation = locations[1];
                // Mono's file dialog also remembers the last folder it showed, and this one goes.
                typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("RemoveClassValue")
                    .Invoke(null, new object[] { "FileDialog", "LastFolder" });
                // Recursive, because tests leave archives, icons, scripts and exports here.
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Clicks go through BeginInvoke, so a prompt they raise is answered by a later tick.</summary>
        void Answer(Form f)
        {
            // Matches only direct children by exact text and yields null when none matches; the
            // click below relies on that to fall through Save, Open and OK.
            Func<string, Button> button = text => f.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text);
            // A file dialog is recognised by a plain ComboBox (exact type, not a subclass) in
            // DropDown style among its direct children.
            ComboBox fileName = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            // The rename prompt is a bare Form (not a subclass) holding a TextBox; any other form
            // gets null here.
            TextBox input = f.GetType() == typeof(Form) ? f.Controls.OfType<TextBox>().SingleOrDefault() : null;
            // Message boxes are recorded by caption, such as Resources.RemoveConfirmation, and
            // other forms by type name, such as IconGenerationForm.
            seen.Add(f.GetType().Name == "MessageBoxForm" ? f.Text : f.GetType().Name);
            // Cases in order: a file dialog or prompt with nothing queued is cancelled; with text
            // queued, the text is typed and confirmed; the generation form gets its own OK pressed
            // so its handler runs; anything else, a message box, gets `answer` if it has a Yes
            // button and OK otherwise.
            if ((fileName != null || input != null) && typed.Count == 0)
                f.DialogResult = DialogResult.Cancel;
            else if (fileName != null || input != null)
            {
                // Taken on this tick, so queued texts are used in the order the dialogs appear;
                // three Add clicks, for example, take three paths in turn.
                string text = typed.Dequeue();
                // Posted so the typing and the click run after this tick returns, inside the
                // dialog's own modal loop.
                f.BeginInvoke((Action)delegate
                {
                    (fileName ?? (Control)input).Text = text;
                    (button("Save") ?? button("Open") ?? button("OK")).PerformClick();
                });
            }
            else if (f is IconGenerationForm)
                f.BeginInvoke((Action)delegate { button("OK").PerformClick(); });
            else
                f.DialogResult = button("Yes") != null ? answer : DialogResult.OK;
        }

        /// <summary>
        /// Fixture files that sit in a Data folder beside the test assembly, such as icons.icl and
        /// icons64.dll.
        /// </summary>
        static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        /// <summary>
        /// Writes name.ico holding one icon called `name`, with one solid square per size in the
        /// order given; Icon("red", Red, 32, 16) gives 32×32 and 16×16 images. A new Bitmap is
        /// 32bpp ARGB, which is why these formats are listed as 32-bit.
        /// </summary>
        string Icon(string name, Color color, params int[] sizes)
        {
            MultiIcon multi = new MultiIcon();
            SingleIcon icon = multi.Add(name);
            foreach (int size in sizes)
            {
                Bitmap bitmap = new Bitmap(size, size);
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(color);
                icon.Add(bitmap);
            }
            string path = Path.Combine(dir, name + ".ico");
            multi.Save(path, MultiIconFormat.ICO);
            return path;
        }

        /// <summary>An archive of (entry name, file) pairs.</summary>
        string Zip(string name, params string[] entryThenFile)
        {
            // The arguments come in pairs of entry name and source file, so the count must be
            // even; an entry name may contain folders, as in "Icons/red.ico".
            string path = Path.Combine(dir, name);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                for (int i = 0; i < entryThenFile.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry(entryThenFile[i]));
                    byte[] data = File.ReadAllBytes(entryThenFile[i + 1]);
                    zip.Write(data, 0, data.Length);
                }
            }
            return path;
        }

        string Text(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Opens the file as the recent-files menu would and takes the last IconCollectionForm
        /// among the MDI children to be the one just opened.
        /// </summary>
        IconCollectionForm Open(string path)
        {
            main.OpenMRUFile(path);
            return main.MdiChildren.OfType<IconCollectionForm>().Last();
        }

        /// <summary>
        /// Reads a private ListView by field name and returns its item texts in the order
        /// displayed.
        /// </summary>
        static string[] Items(IconCollectionForm form, string list)
        {
            return Field<ListView>(form, list).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Clears the selection, focuses the first index and then selects every index; at least one
        /// index is required, because the first one is read directly.
        /// </summary>
        static void Select(IconCollectionForm form, string list, params int[] indexes)
        {
            ListView view = Field<ListView>(form, list);
            view.SelectedIndices.Clear();
            view.Items[indexes[0]].Focused = true;
            foreach (int i in indexes)
                view.Items[i].Selected = true;
        }

        /// <summary>
        /// Takes `object` so the same helper clicks items on MainForm as well as on a library form.
        /// </summary>
        static void Click(object form, string item)
        {
            Field<ToolStripItem>(form, item).PerformClick();
        }

        /// <summary>
        /// Samples the centre of the image's Transparent bitmap and disposes that bitmap
        /// afterwards; a 16×16 image is read at (8, 8).
        /// </summary>
        static Color Middle(IconImage image)
        {
            using (Bitmap bitmap = (Bitmap)image.Transparent)
                return bitmap.GetPixel(bitmap.Width / 2, bitmap.Height / 2);
        }

        [Fact]
        public void OpenListsTheIconsOfEachKindWithTheSelectedIconsImagesAndPreview()
        {
            // red.ico holds two images and blue.ico one, which gives the "(2 formats)" and "(1
            // format)" labels below.
            string red = Icon("red", Color.Red, 32, 16), blue = Icon("blue", Color.Blue, 16);
            // The .ip archive mixes a non-icon entry with icons at the root and in a folder, and
            // `Text` writes theme.ini before `Zip` reads it.
            string ip = Zip("theme.ip", "theme.ini", Text("theme.ini", "[Theme]"), "Icons/red.ico", red, "blue.ico", blue);
            Assert.Equal(new[] { "Sun (2 formats)", "2 (1 format)" }, Items(Open(Data("icons.icl")), "lstIcons"));
            Assert.Equal(new[] { "APPLE (3 formats)", "7 (2 formats)" }, Items(Open(Data("icons64.dll")), "lstIcons"));
            Assert.Equal(new[] { "red (2 formats)", "blue (1 format)" }, Items(Open(Zip("set.zip", "red.ico", red, "blue.ico", blue)), "lstIcons"));

            // Icons in an archive are named after their entries, wherever the entry lies.
            IconCollectionForm theme = Open(ip);
            // "Icons/red.ico" becomes "red": folder and extension are dropped, and theme.ini
            // yields no icon.
            Assert.Equal(new[] { "red (2 formats)", "blue (1 format)" }, Items(theme, "lstIcons"));
            // The formats of the first icon follow the order of its sizes, and the preview shows
            // the first one, 32×32.
            Assert.Equal(new[] { "32 x 32, 32-bit", "16 x 16, 32-bit" }, Items(theme, "lstFormats"));
            Assert.Equal(new Size(32, 32), Field<ZoomingPictureBox>(theme, "zoomBox").BaseImage.Size);
            // The collection takes the archive's file name without its extension.
            Assert.Equal("theme", theme.IconCollectionName);
        }

        [Fact]
        public void IconsAreAddedFromIconsLibrariesAndArchivesRemovedAndRenamed()
        {
            IconCollectionForm form = Open(Zip("set.zip", "red.ico", Icon("red", Color.Red, 16)));
            typed.Enqueue(Icon("green", Color.Green, 16));
            typed.Enqueue(Data("icons.icl"));
            typed.Enqueue(Zip("more.ip", "a/blue.ico", Icon("blue", Color.Blue, 16), "readme.txt", Text("readme.txt", "")));
            for (int i = 0; i < 3; i++)
                Click(form, "btnIconAdd");
            // Each Add consumed one queued path in turn: green.ico adds one icon, icons.icl adds
            // Sun and 2, and more.ip adds blue from its folder while readme.txt adds nothing.
            Assert.Equal(new[] { "red", "green", "Sun", "2", "blue" }, form.IconCollectionManager.Select(i => i.Name));

            // Several icons are removed after a confirmation.
            Select(form, "lstIcons", 2, 3);
            Click(form, "btnIconRemove");
            Assert.Contains(Resources.RemoveConfirmation, seen);
            Assert.Equal(new[] { "red", "green", "blue" }, form.IconCollectionManager.Select(i => i.Name));

            Select(form, "lstIcons", 1);
            // The rename prompt takes this text for the icon at index 1, green.
            typed.Enqueue("lime");
            Click(form, "btnRename");
            Assert.Equal("lime", form.IconCollectionManager.GetIconAtIndex(1).Name);
            // Renaming counts as an unsaved change.
            Assert.False(form.Saved);
        }

        [Fact]
        public void TheLastIconCannotBeRemoved()
        {
            IconCollectionForm form = Open(Zip("two.zip", "a.ico", Icon("a", Color.Red, 16), "b.ico", Icon("b", Color.Blue, 16)));
            // With two icons, removal is enabled both in the form's property and on the toolbar
            // button.
            Assert.True(form.RemoveEnabled && Field<ToolStripItem>(form, "btnIconRemove").Enabled);
            Select(form, "lstIcons", 0);
            // Removal through the menu item with a single icon selected; with one icon left,
            // removal is then disabled everywhere.
            Click(form, "removeIconsToolStripMenuItem");
            Assert.Equal(1, form.IconCollectionManager.Count);
            Assert.False(form.RemoveEnabled || Field<ToolStripItem>(form, "btnIconRemove").Enabled);
        }

        [Fact]
        public void CopiedIconsArePastedIntoAnotherLibrary()
        {
            IconCollectionForm source = Open(Zip("a.zip", "red.ico", Icon("red", Color.Red, 16), "blue.ico", Icon("blue", Color.Blue, 32)));
            Select(source, "lstIcons", 1);
            Click(source, "copyIconsToolStripMenuItem");
            // Copying writes exactly one file and lists it in ActiveFiles; after the paste, that
            // file is gone.
            string copied = ApplicationState.State.ActiveFiles.Single();

            IconCollectionForm target = Open(Data("icons.icl"));
            // Paste goes through MainForm's menu, so the target must be the active child; DoEvents
            // lets the activation take effect.
            target.Activate();
            Application.DoEvents();
            Click(main, "pasteToolStripMenuItem");
            Assert.Equal(new[] { "Sun", "2", "blue" }, target.IconCollectionManager.Select(i => i.Name));
            // The pasted icon keeps its 32-pixel image.
            Assert.Equal(32, target.IconCollectionManager.GetIconAtIndex(2)[0].Size.Width);
            Assert.False(File.Exists(copied));
        }

        [Fact]
        public void DroppedIconsLibrariesAndArchivesAreAdded()
        {
            IconCollectionForm form = Open(Data("icons.icl"));
            Assert.True(form.AllowDrop);
            string[] files = { Icon("red", Color.Red, 16), Zip("set.zip", "blue.ico", Icon("blue", Color.Blue, 16)), Text("notes.txt", "") };
            // OnDragDrop is protected; invoking it through Control reaches the form's override,
            // because the method is virtual.
            MethodInfo drop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic);
            drop.Invoke(form, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None) });
            // Icons are appended in the order of the dropped files, and notes.txt adds nothing.
            Assert.Equal(new[] { "Sun", "2", "red", "blue" }, form.IconCollectionManager.Select(i => i.Name));
        }

        [Fact]
        public void FormatsOfTheSelectedIconAreAddedRemovedExportedAndGenerated()
        {
            IconCollectionForm form = Open(Zip("set.zip", "red.ico", Icon("red", Color.Red, 48), "blue.ico", Icon("blue", Color.Blue, 48)));
            Select(form, "lstIcons", 1);
            // Adds a blank 32×32 8-bit format to blue at index 1; the list of icons is then
            // rebuilt, so blue is selected again before the next step.
            Click(form, "menu32_8");
            // Adding a format rebuilds the icon list; the user selects the icon again.
            Select(form, "lstIcons", 1);
            Field<ToolStripTextBox>(form, "width32BitToolStripTextBox").Text = "20";
            Field<ToolStripTextBox>(form, "height32BitToolStripTextBox").Text = "24";
            Click(form, "createIcon32BitToolStripMenuItem");
            Select(form, "lstIcons", 1);
            // After a blank 32×32 8-bit format and a custom 20×24 32-bit format are added, the
            // list shows them in this order.
            Assert.Equal(new[] { "48 x 48, 32-bit", "20 x 24, 32-bit", "32 x 32, 8-bit" }, Items(form, "lstFormats"));

            Select(form, "lstFormats", 1);
            // Removes the 20×24 image at index 1.
            Click(form, "btnImageRemove");
            Assert.Equal(new[] { "48 x 48, 32-bit", "32 x 32, 8-bit" }, Items(form, "lstFormats"));

            Select(form, "lstFormats", 0);
            // The Save dialog takes this path; the centre pixel (24, 24) of the 48×48 export shows
            // blue.
            typed.Enqueue(Path.Combine(dir, "export.png"));
            Click(form, "btnExport");
            using (Bitmap exported = new Bitmap(Path.Combine(dir, "export.png")))
                Assert.Equal(Color.Blue.ToArgb(), exported.GetPixel(24, 24).ToArgb());

            // The generated formats go to the selected icon, made from its selected image.
            Click(form, "generateImageFormatsFromSelectedImageToolStripMenuItem");
            // The generation form was shown and answered with OK.
            Assert.Contains("IconGenerationForm", seen);
            // red still has its single format; only the selected icon, blue, gains formats.
            Assert.Equal(1, form.IconCollectionManager.GetIconAtIndex(0).Count);
            SingleIcon blue = form.IconCollectionManager.GetIconAtIndex(1);
            Assert.Contains(blue, i => i.Size.Width == 256);
            // Each 256-pixel image made from blue's 48-pixel image stays blue at its centre.
            Assert.All(blue.Cast<IconImage>().Where(i => i.Size.Width == 256), i => Assert.Equal(Color.Blue.ToArgb(), Middle(i).ToArgb()));
        }

        [Fact]
        public void RecolorRebuildsEveryFormatOfTheIconFromTheAdjustedImage()
        {
            // red starts at (200, 40, 40), so G − R is −160 before the colour change.
            IconCollectionForm form = Open(Zip("set.zip", "red.ico", Icon("red", Color.FromArgb(255, 200, 40, 40), 32, 16), "blue.ico", Icon("blue", Color.Blue, 16)));
            Select(form, "lstIcons", 0);
            Click(form, "recolorIconToolStripMenuItem");
            Assert.Same(Field<TabPage>(form, "colorizationPage"), Field<TabControl>(form, "iconControlTabs").SelectedTab);

            ImageColorEditor editor = Field<ImageColorEditor>(form, "hueShifter");
            TrackBar saturation = Field<TrackBar>(editor, "saturationTrackBar");
            // Saturation is moved to its minimum, then the mouse-up starts the recompute that
            // ReleaseSlider waits for; Apply then writes the result back into the icon.
            saturation.Value = saturation.Minimum;
            ReleaseSlider(editor);
            Field<Button>(editor, "applyButton").PerformClick();

            SingleIcon red = form.IconCollectionManager.GetIconAtIndex(0);
            // Recolouring rebuilds the 32 and 16 images and adds none.
            Assert.Equal(new[] { 32, 16 }, red.Cast<IconImage>().Select(i => i.Size.Width).OrderByDescending(w => w));
            Color adjusted = Middle(red[0]);
            // Desaturating makes G equal to B and closes the gap between G and R, so G − R rises
            // above the starting −160.
            Assert.True(adjusted.G - adjusted.R > -160 && adjusted.G == adjusted.B, adjusted.ToString());
            Assert.Equal(adjusted, Middle(red[1]));
            // Only the selected icon is recoloured.
            Assert.Equal(Color.Blue.ToArgb(), Middle(form.IconCollectionManager.GetIconAtIndex(1)[0]).ToArgb());
        }

        [Fact]
        public void SaveAsIcoWritesTheOnlyOrTheSelectedIconAndRefusesSeveral()
        {
            string ico = Path.Combine(dir, "out.ico");
            IconCollectionForm form = Open(Zip("set.zip", "red.ico", Icon("red", Color.Red, 16), "blue.ico", Icon("blue", Color.Blue, 32)));
            Select(form, "lstIcons", 1);
            // With blue selected, Save As writes only that icon, so the .ico holds one icon whose
            // first image is 32 wide.
            typed.Enqueue(ico);
            form.SaveAs();
            MultiIcon saved = new MultiIcon();
            saved.Load(ico);
            Assert.Equal(32, saved.Single()[0].Size.Width);

            // Save again with both icons selected: an .ico holds one icon.
            Select(form, "lstIcons", 0, 1);
            // Save reuses out.ico; with two icons selected it shows SaveError and leaves the file
            // as it was.
            form.Save();
            Assert.Contains(Resources.SaveError, seen);
            saved = new MultiIcon();
            saved.Load(ico);
            Assert.Equal(32, saved.Single()[0].Size.Width);

            // A library of one icon is written whole; another extension is refused.
            IconCollectionForm one = Open(Zip("one.zip", "green.ico", Icon("green", Color.Green, 24)));
            typed.Enqueue(ico);
            typed.Enqueue(Path.Combine(dir, "out.png"));
            // The first Save As writes green's 24-pixel icon; the second is given a .png name and
            // is refused with UnsupportedFileType.
            one.SaveAs();
            one.SaveAs();
            saved = new MultiIcon();
            saved.Load(ico);
            Assert.Equal(24, saved.Single()[0].Size.Width);
            Assert.Contains(Resources.UnsupportedFileType, seen);
            Assert.False(File.Exists(Path.Combine(dir, "out.png")));
        }

        [Fact]
        public void SavedArchivesKeepTheirOtherEntriesAndAnIpNeedsAnOpenedArchive()
        {
            string readme = Text("readme.txt", "keep");
            // readme.txt is not an icon, so saving must carry it over unchanged.
            string ip = Zip("theme.ip", "readme.txt", readme, "Icons/red.ico", Icon("red", Color.Red, 16), "blue.ico", Icon("blue", Color.Blue, 16));
            IconCollectionForm theme = Open(ip);
            Select(theme, "lstIcons", 1);
            Click(theme, "btnIconRemove");
            typed.Enqueue(ip);
            // The dialog that this Save shows is answered with the archive's own path, overwriting
            // it.
            Click(theme, "btnSave");
            using (ZipFile saved = new ZipFile(ip))
                Assert.Equal(new[] { "red.ico", "readme.txt" }, saved.Cast<ZipEntry>().Select(e => Path.GetFileName(e.Name)).OrderByDescending(n => n));
            Assert.Equal(new[] { "red (1 format)" }, Items(Open(ip), "lstIcons"));

            // Save As .zip from the opened archive keeps the other entries too.
            string zip = Path.Combine(dir, "copy.zip");
            typed.Enqueue(zip);
            // Save As to a .zip from the archive opened at first also copies its non-icon entries.
            theme.SaveAs();
            using (ZipFile saved = new ZipFile(zip))
                Assert.NotNull(saved.GetEntry("readme.txt"));

            // A library that did not come from an archive cannot become an .ip.
            IconCollectionForm icl = Open(Data("icons.icl"));
            typed.Enqueue(Path.Combine(dir, "icons.ip"));
            // icons.icl did not come from an archive, so saving it as .ip shows CanNotSaveIp and
            // writes nothing.
            icl.SaveAs();
            Assert.Contains(Resources.CanNotSaveIp, seen);
            Assert.False(File.Exists(Path.Combine(dir, "icons.ip")));
        }

        /// <summary>An outside editor that reads the image, waits a second and writes a lime square in its place.</summary>
        string LimeEditor()
        {
            // A 16×16 lime PNG that the script below copies over whatever image it is handed.
            string green = Path.Combine(dir, "green.png");
            using (Bitmap b = new Bitmap(16, 16))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(Color.Lime);
                b.Save(green, System.Drawing.Imaging.ImageFormat.Png);
            }
            // The script reads its argument, sleeps one second, then overwrites it; the single
            // quotes keep the PNG path as one word for the shell.
            string editor = Text("editor.sh", "#!/bin/sh\ncat \"$1\" >/dev/null\nsleep 1\ncp '" + green + "' \"$1\"\n");
            // chmod makes the script executable; the editor needs sh and chmod to run.
            System.Diagnostics.Process.Start("chmod", "+x " + editor).WaitForExit();
            return editor;
        }

        [Fact]
        public void EditDropDownOffersShellVerbsAndEditorsAndTheEditedImageIsReloaded()
        {
            string editor = LimeEditor();
            // Maps display position to editor name, so Stamp comes first and the shell verbs
            // follow; the second dictionary maps Stamp to the script. Both are global, so finally
            // empties them.
            ApplicationState.State.UpdateImageEditorOrderDictionary(new Dictionary<int, string> { { 0, "Stamp" }, { 1, Resources.ShellEditText }, { 2, Resources.ShellOpenText } });
            ApplicationState.State.UpdateImageEditorDictionary(new Dictionary<string, string> { { "Stamp", editor } });
            try
            {
                IconCollectionForm form = Open(Zip("set.zip", "red.ico", Icon("red", Color.Red, 16), "blue.ico", Icon("blue", Color.Blue, 16)));
                Select(form, "lstIcons", 1);
                Select(form, "lstFormats", 0);
                ToolStripSplitButton edit = Field<ToolStripSplitButton>(form, "editToolStripSplitButton");
                edit.ShowDropDown();
                Assert.Equal(new[] { "Stamp", Resources.ShellEditText, Resources.ShellOpenText }, edit.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                // Runs Stamp on blue's only image.
                edit.DropDownItems[0].PerformClick();

                SingleIcon blue = form.IconCollectionManager.GetIconAtIndex(1);
                // Pumps messages for up to 15 s, because the script sleeps a second before writing
                // and the reload comes back through the message loop.
                Pump(() => Middle(blue[0]).ToArgb() == Color.Lime.ToArgb(), 15000);
                Assert.Equal(Color.Lime.ToArgb(), Middle(blue[0]).ToArgb());
                // The edited image replaces blue's image and is not added beside it.
                Assert.Equal(1, blue.Count);
            }
            finally
            {
                ApplicationState.State.UpdateImageEditorOrderDictionary(new Dictionary<int, string>());
                ApplicationState.State.UpdateImageEditorDictionary(new Dictionary<string, string>());
            }
        }

        [Fact]
        public void ARefusedSaveLeavesTheLibraryUnsavedAndAnIcoSaveKeepsTheListedOrder()
        {
            // Several icons selected for an .ico: nothing is written and the change stays unsaved.
            IconCollectionForm form = Open(Zip("set.zip", "red.ico", Icon("red", Color.Red, 16), "blue.ico", Icon("blue", Color.Blue, 16)));
            // Adds a format so the library has an unsaved change.
            Click(form, "menu32_8");
            Select(form, "lstIcons", 0, 1);
            typed.Enqueue(Path.Combine(dir, "out.ico"));
            form.SaveAs();
            Assert.Contains(Resources.SaveError, seen);
            // The refused save leaves the change unsaved, and the collection is not renamed after
            // out.ico.
            Assert.False(form.Saved);
            Assert.Equal("set", form.IconCollectionName);

            // So is a library that did not come from an archive saved as an .ip.
            IconCollectionForm icl = Open(Data("icons.icl"));
            // An unsaved change, then a refused .ip save, again leaves the library unsaved.
            Click(icl, "menu96_8");
            typed.Enqueue(Path.Combine(dir, "icons.ip"));
            icl.SaveAs();
            Assert.Contains(Resources.CanNotSaveIp, seen);
            Assert.False(icl.Saved);

            // The list still names the formats in their order after an .ico is written.
            IconCollectionForm one = Open(Zip("one.zip", "green.ico", Icon("green", Color.Green, 48)));
            // green now has 48×48 32-bit and 16×16 4-bit images.
            Click(one, "menu16_4");
            typed.Enqueue(Path.Combine(dir, "green.ico"));
            one.SaveAs();
            Assert.True(one.Saved);
            Select(one, "lstFormats", 0);
            Click(one, "btnImageRemove");
            // Removing index 0 leaves the 4-bit image, so after writing the .ico the list still
            // shows 48 first.
            Assert.Equal(new[] { "16 x 16, 4-bit" }, Items(one, "lstFormats"));
        }

        [Fact]
        public void AnArchiveAddedToAnOpenedOneLeavesTheOpenedArchivesOtherEntriesToTheSave()
        {
            string ip = Zip("theme.ip", "readme.txt", Text("readme.txt", "keep"), "red.ico", Icon("red", Color.Red, 16));
            IconCollectionForm theme = Open(ip);
            // The added archive brings blue.ico; its other.txt is not included in the save.
            typed.Enqueue(Zip("more.ip", "other.txt", Text("other.txt", ""), "blue.ico", Icon("blue", Color.Blue, 16)));
            Click(theme, "btnIconAdd");
            string saved = Path.Combine(dir, "saved.ip");
            typed.Enqueue(saved);
            theme.SaveAs();
            using (ZipFile zip = new ZipFile(saved))
                Assert.Equal(new[] { "blue.ico", "readme.txt", "red.ico" }, zip.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
        }

        [Fact]
        public void AnEditedImageGoesBackToItsIconWhenAnotherIconIsSelectedMeanwhile()
        {
            string editor = LimeEditor();
            ApplicationState.State.UpdateImageEditorOrderDictionary(new Dictionary<int, string> { { 0, "Stamp" } });
            ApplicationState.State.UpdateImageEditorDictionary(new Dictionary<string, string> { { "Stamp", editor } });
            try
            {
                IconCollectionForm form = Open(Zip("set.zip", "red.ico", Icon("red", Color.Red, 16), "blue.ico", Icon("blue", Color.Blue, 16)));
                Select(form, "lstIcons", 1);
                Select(form, "lstFormats", 0);
                ToolStripSplitButton edit = Field<ToolStripSplitButton>(form, "editToolStripSplitButton");
                edit.ShowDropDown();
                edit.DropDownItems[0].PerformClick();
                // Another icon is selected while the script is still sleeping.
                Select(form, "lstIcons", 0);

                SingleIcon blue = form.IconCollectionManager.GetIconAtIndex(1);
                Pump(() => Middle(blue[0]).ToArgb() == Color.Lime.ToArgb(), 15000);
                Assert.Equal(Color.Lime.ToArgb(), Middle(blue[0]).ToArgb());
                // The edit lands on blue, the icon it began on, and red is untouched.
                Assert.Equal(Color.Red.ToArgb(), Middle(form.IconCollectionManager.GetIconAtIndex(0)[0]).ToArgb());
            }
            finally
            {
                ApplicationState.State.UpdateImageEditorOrderDictionary(new Dictionary<int, string>());
                ApplicationState.State.UpdateImageEditorDictionary(new Dictionary<string, string>());
            }
        }

        [Fact]
        public void ADroppedFileWithoutIconsIsReportedAndTheOthersAreAdded()
        {
            IconCollectionForm form = Open(Data("icons.icl"));
            // The DLL without icons comes first, so the red icon is still added after the error is
            // reported.
            string[] files = { Data("noicons32.dll"), Icon("red", Color.Red, 16) };
            MethodInfo drop = typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic);
            drop.Invoke(form, new object[] { new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None) });
            Assert.Contains(Resources.UnsupportedFileType, seen);
            Assert.Equal(new[] { "Sun", "2", "red" }, form.IconCollectionManager.Select(i => i.Name));
        }
    }
}
