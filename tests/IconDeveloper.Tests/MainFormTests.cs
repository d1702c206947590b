/*
 * Each test starts a MainForm with given command-line arguments and drives it through public
 * methods, menu items and private controls reached through FormTest.Field. It then checks the MDI
 * children, recent-file menu, registry, settings or files. ShowDialog runs its own message loop,
 * so a Windows Forms timer on the UI thread keeps ticking while a dialog is open. Each tick
 * records every visible modal form once in seen and closes it with the result the answer delegate
 * picks. The constructor sets the shared ApplicationState before any window starts, and Dispose
 * answers No so closing main discards unsaved windows before the folder is removed.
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
using Microsoft.Win32;
using Xunit;
using static IconDeveloper.Tests.FormTest;

namespace IconDeveloper.Tests
{
    /// <summary>
    /// The main window's jobs, each through a MainForm started as Program starts it. Modal dialogs
    /// are answered by a timer, which records each one (a message box by its caption, any other
    /// dialog by its type).
    /// </summary>
    [Collection("Forms")]
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Per-instance temporary folder for the icons, archives and other files the tests write;
        /// deleted recursively in Dispose.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "mainform" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Tests clear this after Start when they want to ignore the dialogs shown at startup.
        /// </summary>
        readonly List<string> seen = new List<string>();
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread that owns the dialogs; it polls
        /// every 50 ms.
        /// </summary>
        readonly Timer timer = new Timer { Interval = 50 };
        /// <summary>
        /// A form answered with DialogResult.None stays open. This set stops such a form from being
        /// recorded and answered again on later ticks.
        /// </summary>
        readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// Tests replace this to steer particular dialogs; by default every dialog is cancelled.
        /// </summary>
        Func<string, DialogResult> answer = s => DialogResult.Cancel;
        MainForm main;

        public MainFormTests()
        {
            Directory.CreateDirectory(dir);
            // The splash screens and association check are turned off and the recent list set to
            // 10, so tests that need them must switch them on before Start.
            ApplicationState.State.ShowSplashScreenOnStartup = false;
            ApplicationState.State.CheckFileAssociationsAtStartup = false;
            ApplicationState.State.NumberOfRecentFiles = 10;
            timer.Tick += delegate
            {
                // The list is copied first because answering a dialog closes it, which changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Only modal, visible forms count, so the main window and its MDI children are
                    // never answered.
                    if (f.Modal && f.Visible && answered.Add(f))
                    {
                        string name = f.GetType().Name == "MessageBoxForm" ? f.Text : f.GetType().Name;
                        seen.Add(name);
                        // Setting DialogResult on a modal form closes it unless the value is None.
                        f.DialogResult = answer(name);
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            // No declines any "save changes" question, so the close below is not blocked by an
            // unsaved window.
            answer = s => DialogResult.No;
            if (main != null && !main.IsDisposed)
                main.Close();
            timer.Dispose();
            Directory.Delete(dir, true);
        }

        MainForm Start(params string[] args)
        {
            // Kept in the field so Dispose can close whichever window the test started last.
            main = new MainForm(args);
            main.Show();
            return main;
        }

        /// <summary>
        /// Writes an .ico holding one icon with a blank square image for each size. The name given
        /// is what the opened window reports as IconCollectionName.
        /// </summary>
        string Icon(string name, params int[] sizes)
        {
            MultiIcon multi = new MultiIcon();
            SingleIcon icon = multi.Add(name);
            foreach (int size in sizes)
                icon.Add(new Bitmap(size, size));
            string path = Path.Combine(dir, name + ".ico");
            multi.Save(path, MultiIconFormat.ICO);
            return path;
        }

        string Zip(string name, params string[] files)
        {
            string path = Path.Combine(dir, name);
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(path)))
            {
                foreach (string file in files)
                {
                    // Entries are stored flat, by file name only.
                    zip.PutNextEntry(new ZipEntry(Path.GetFileName(file)));
                    byte[] data = File.ReadAllBytes(file);
                    zip.Write(data, 0, data.Length);
                }
            }
            return path;
        }

        string[] Recent()
        {
            // Each recent-file item carries its full path in Tag; this returns them in menu order.
            return Field<ToolStripMenuItem>(main, "recentToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(i => (string)i.Tag).ToArray();
        }

        [Fact]
        public void StartShowsTheTrialNoticeThenTheWelcomeScreen()
        {
            ApplicationState.State.ShowSplashScreenOnStartup = true;
            Start();
            // With the splash screen on, the trial notice comes first, then the welcome screen,
            // and no window opens.
            Assert.Equal(new[] { "TrialVersionSplashScreenForm", "SplashScreenForm" }, seen);
            Assert.Empty(main.MdiChildren);

            // A file on the command line skips the welcome screen and opens in a window.
            main.Close();
            seen.Clear();
            Start(Icon("cmd", 16));
            Assert.Equal(new[] { "TrialVersionSplashScreenForm" }, seen);
            Assert.IsType<IconForm>(main.MdiChildren.Single());
        }

        [Fact]
        public void FileCommaIndexOpensThatIconOfTheLibrary()
        {
            string icl = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "icons.icl");
            MultiIcon library = new MultiIcon();
            library.Load(icl);
            // ",1" selects the library's icon at index 1, which is compared with the same icon
            // loaded directly through MultiIcon.
            Start(icl + ",1");
            IconForm form = Assert.IsType<IconForm>(main.MdiChildren.Single());
            Assert.Equal(library[1].Name, form.IconCollectionName);
            Assert.Equal(library[1].Count, form.IconCollectionManager.GetIconAtIndex(0).Count);

            // A comma in the folder is no separator, and a file whose own name holds one opens as it is.
            string folder = Path.Combine(dir, "a,b");
            Directory.CreateDirectory(folder);
            File.Copy(icl, Path.Combine(folder, "icons.icl"));
            main.Close();
            Start(Path.Combine(folder, "icons.icl") + ",1");
            Assert.Equal(library[1].Name, ((IconForm)main.MdiChildren.Single()).IconCollectionName);
            main.Close();
            Start(Icon("x,y", 16));
            Assert.Equal("x,y", ((IconForm)main.MdiChildren.Single()).IconCollectionName);

            // An index the library lacks is reported, and the wait cursor does not stay on.
            main.Close();
            seen.Clear();
            Start(icl + ",99");
            // The error box comes before the trial notice, and no window opens.
            Assert.Equal(new[] { Resources.Error, "TrialVersionSplashScreenForm" }, seen);
            Assert.Empty(main.MdiChildren);
            Assert.False(Application.UseWaitCursor);
        }

        [Fact]
        public void InstallWritesQuotedOpenCommandsMachineWide()
        {
            const string command = "Software\\Classes\\icofile\\shell\\open\\command";
            // The default value is removed first, so the check below sees what /install writes.
            // The ?. covers a key that does not exist yet.
            using (RegistryKey k = Registry.LocalMachine.OpenSubKey(command, true))
                k?.DeleteValue("", false);
            Start("/install");
            // Expected form: the quoted executable path, a space, then a quoted %1.
            Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"", Registry.GetValue("HKEY_LOCAL_MACHINE\\" + command, "", null));
        }

        [Fact]
        public void OpenRoutesEachExtensionToItsWindowOrMessage()
        {
            string ico = Icon("one", 16, 32);
            string zip = Zip("set.zip", Icon("red", 16), Icon("blue", 32));
            string png = Path.Combine(dir, "pic.png");
            new Bitmap(8, 8).Save(png, System.Drawing.Imaging.ImageFormat.Png);
            string bmp = Path.Combine(dir, "pic.bmp");
            // An empty file with a .bmp name, not a real bitmap.
            File.WriteAllText(bmp, "");
            Start();
            seen.Clear();

            main.OpenMRUFile(ico);
            main.OpenMRUFile(zip);
            Assert.IsType<IconForm>(main.MdiChildren[0]);
            IconCollectionForm library = Assert.IsType<IconCollectionForm>(main.MdiChildren[1]);
            Assert.Equal(2, library.IconCollectionManager.Count);

            main.OpenMRUFile(png);
            main.OpenMRUFile(bmp);
            main.OpenMRUFile(Path.Combine(dir, "notes.txt"));
            main.OpenMRUFile(Path.Combine(dir, "missing.ico"));
            // The png opens the image generation dialog, and the rest are reported by message
            // boxes and a dialog, in this order. All are cancelled, and no new window is added.
            Assert.Equal(new[] { "IconGenerationForm", Resources.RequiresRegisteredVersion,
                Resources.UnsupportedFileType, "DialogForm", Resources.FileNotFound }, seen);
            Assert.Equal(2, main.MdiChildren.Length);
        }

        [Fact]
        public void RecentFilesAreNewestFirstWithoutDuplicatesCappedAndKeptForTheNextStart()
        {
            ApplicationState.State.NumberOfRecentFiles = 3;
            string a = Icon("a", 16), b = Icon("b", 16), c = Icon("c", 16), d = Icon("d", 16);
            Start();
            foreach (string file in new[] { a, b, c, a, d })
                main.OpenMRUFile(file);
            // With a cap of 3, opening a, b, c, a, d gives [a], [b,a], [c,b,a], [a,c,b] and then
            // [d,a,c]: a reopened file moves to the front, and the oldest falls off.
            Assert.Equal(new[] { d, a, c }, Recent());

            // A file that is no longer there is offered no more.
            File.Delete(c);
            main.OpenMRUFile(c);
            main.Close();
            Start();
            // The next start reads the list kept by the last one, minus c, which no longer exists.
            Assert.Equal(new[] { d, a }, Recent());

            // Choosing an entry opens it.
            Field<ToolStripMenuItem>(main, "recentToolStripMenuItem").DropDownItems[1].PerformClick();
            Assert.Equal("a", main.MdiChildren.Cast<IIconCollectionForm>().Single().IconCollectionName);
        }

        [Fact]
        public void SaveItemsFollowTheSaveState()
        {
            Start();
            // One state flag drives the toolbar button and both menu items together.
            ApplicationState.State.SaveEnabled = true;
            Assert.True(main.btnSave.Enabled && main.saveToolStripMenuItem.Enabled && main.saveAsToolStripMenuItem.Enabled);
            ApplicationState.State.SaveEnabled = false;
            Assert.False(main.btnSave.Enabled || main.saveToolStripMenuItem.Enabled || main.saveAsToolStripMenuItem.Enabled);
        }

        [Fact]
        public void AddMenuOffersOnlyTheFormatsTheActiveWindowLacks()
        {
            Start();
            main.OpenMRUFile(Icon("small", 16));
            IconForm small = (IconForm)main.ActiveMdiChild;
            small.NewIconFormat(32, 32, 32);
            small.NewIconFormat(32, 32, 8);
            // The items are named by size then depth, so menu32_8 is 32 pixels at 8 bits. The two
            // formats the window already holds are disabled, and 32/4 stays enabled.
            Assert.False(Field<ToolStripMenuItem>(main, "menu32_32").Enabled || Field<ToolStripMenuItem>(main, "menu32_8").Enabled);
            Assert.True(Field<ToolStripMenuItem>(main, "menu32_4").Enabled);

            // The last missing depth, chosen from the menu, hides that size.
            Field<ToolStripMenuItem>(main, "menu32_4").PerformClick();
            Assert.Equal(3, small.IconCollectionManager.GetIconAtIndex(0).Count(i => i.Size.Width == 32));
            Assert.False(Field<ToolStripMenuItem>(main, "menu32").Available);

            // Another window starts from a fresh menu: only what it holds is disabled.
            main.OpenMRUFile(Icon("large", 48));
            Assert.True(Field<ToolStripMenuItem>(main, "menu32").Available && Field<ToolStripMenuItem>(main, "menu32_32").Enabled);
            Assert.False(Field<ToolStripMenuItem>(main, "menu48_32").Enabled);
        }

        [Fact]
        public void TabsFollowTheWindowsAndSelectThem()
        {
            Start();
            main.OpenMRUFile(Icon("first", 16));
            main.OpenMRUFile(Icon("second", 16));
            TabControl tabs = Field<TabControl>(main, "tabForms");
            Assert.Equal(new[] { "first", "second" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));

            tabs.SelectedIndex = 0;
            // Each tab page's Tag holds its form, and selecting the tab activates that form.
            Assert.Same(tabs.TabPages[0].Tag, main.ActiveMdiChild);

            // Closing a saved window drops its tab without asking.
            main.ActiveMdiChild.Close();
            Assert.Equal(new[] { "second" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.DoesNotContain(Resources.SaveCurrentProjectText, seen);
        }

        [Fact]
        public void ExitAsksAboutUnsavedWindowsAndCancelKeepsTheProgramOpen()
        {
            Start();
            // A new collection is unsaved, so closing the main window asks to save; Cancel must
            // abort the close.
            Field<ToolStripMenuItem>(main, "newCollectionToolStripMenuItem1").PerformClick();
            seen.Clear();
            answer = s => DialogResult.Cancel;
            main.Close();
            Assert.Equal(new[] { Resources.SaveText }, seen);
            Assert.False(main.IsDisposed);

            answer = s => DialogResult.No;
            main.Close();
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void PasteOfAFileListOpensTheFiles()
        {
            Start();
            Clipboard.SetFileDropList(new StringCollection { Icon("pasted", 16) });
            Field<ToolStripMenuItem>(main, "pasteToolStripMenuItem").PerformClick();
            Assert.Equal("pasted", ((IIconCollectionForm)main.MdiChildren.Single()).IconCollectionName);

            // While the program's own copies are listed, the user's own files pasted into a library are added and kept.
            Field<ToolStripMenuItem>(main, "newCollectionToolStripMenuItem1").PerformClick();
            // The "copied" path is registered as one of the program's own working copies before
            // the user's file is pasted.
            ApplicationState.State.AddActiveFile(Icon("copied", 16));
            string own = Icon("own", 16);
            Clipboard.SetFileDropList(new StringCollection { own });
            Field<ToolStripMenuItem>(main, "pasteToolStripMenuItem").PerformClick();
            Assert.Equal("own", ((IconCollectionForm)main.ActiveMdiChild).IconCollectionManager.GetIconAtIndex(0).Name);
            // The pasted original must not be deleted.
            Assert.True(File.Exists(own));
        }

        [Fact]
        public void PreferencesAreSavedForTheNextStart()
        {
            Start();
            int old = ApplicationState.State.NumberOfRecentFiles;
            // None keeps the preferences dialog open for the extra tick handler below, which sets
            // 5 and clicks OK. The answered set stops the main handler from touching it again.
            answer = s => s == "PreferencesForm" ? DialogResult.None : DialogResult.Cancel;
            timer.Tick += delegate
            {
                Form prefs = Application.OpenForms.OfType<PreferencesForm>().FirstOrDefault();
                if (prefs != null && prefs.Visible)
                {
                    Field<NumericUpDown>(prefs, "upDownNumFiles").Value = 5;
                    Field<Button>(prefs, "btnOk").PerformClick();
                }
            };
            Field<ToolStripMenuItem>(main, "preferencesToolStripMenuItem").PerformClick();
            // Reloading from storage proves the value was saved, not just held in memory.
            Settings.Default.Reload();
            Assert.Equal(5, Settings.Default.NumRecentlyOpened);
            // Restores the shared state changed through the dialog.
            ApplicationState.State.NumberOfRecentFiles = old;
        }

        [Fact]
        public void PreferencesEditorRowsTakeWhatIsTypedAndRemoveMovesTheBoxesToTheSelectedRow()
        {
            string paint = Icon("paint", 16), gimp = Icon("gimp", 16);
            ApplicationState.State.UpdateImageEditorOrderDictionary(new Dictionary<int, string> {
                { 0, Resources.ShellEditText }, { 1, Resources.ShellOpenText }, { 2, "Paint" } });
            ApplicationState.State.UpdateImageEditorDictionary(new Dictionary<string, string> { { "Paint", paint } });
            PreferencesForm prefs = new PreferencesForm();
            try
            {
                prefs.Show();
                DataGridView grid = Field<DataGridView>(prefs, "gridEditors");
                TextBox name = Field<TextBox>(prefs, "textEditorName"), exe = Field<TextBox>(prefs, "textExeFile");
                // Setting Text raises no KeyUp, so the protected OnKeyUp is invoked by reflection
                // to act as a typed key.
                MethodInfo keyUp = typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic);
                Action<TextBox, string> type = (box, text) =>
                {
                    // Types one character at a time with a KeyUp after each; "abc" becomes "a",
                    // "ab", "abc".
                    for (int i = 1; i <= text.Length; i++)
                    {
                        box.Text = text.Substring(0, i);
                        keyUp.Invoke(box, new object[] { new KeyEventArgs(Keys.A) });
                    }
                };
                // The first row is selected as the window opens: Move Down takes it down.
                Field<Button>(prefs, "btnMoveDown").PerformClick();
                // The rows are now shell open, shell edit, Paint.
                Assert.Equal(Resources.ShellEditText, grid.Rows[1].Cells[0].Value);

                // The arguments are column 0 and row 2, which selects the Paint row and fills the
                // name and exe boxes from it.
                typeof(PreferencesForm).GetMethod("OnEditorCellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(prefs, new object[] { grid, new DataGridViewCellEventArgs(0, 2) });
                // The name passes through the shell word, the path through folders that are no file.
                type(name, Resources.ShellEditText + "or");
                type(exe, gimp);
                Field<Button>(prefs, "btnApply").PerformClick();
                // After Apply, the Paint row has been renamed in place and its new name maps to
                // the gimp path.
                Assert.Equal(new[] { Resources.ShellOpenText, Resources.ShellEditText, Resources.ShellEditText + "or" },
                    ApplicationState.State.GetEditorOrder().OrderBy(p => p.Key).Select(p => p.Value));
                Assert.Equal(gimp, ApplicationState.State.GetImageEditorFileName(Resources.ShellEditText + "or"));

                // Removing the last row selects the shell row above it, and the boxes follow it, locked.
                Field<Button>(prefs, "btnRemove").PerformClick();
                Assert.Equal(Resources.ShellEditText, name.Text);
                Assert.False(Field<Button>(prefs, "btnRemove").Enabled);
            }
            finally
            {
                prefs.Dispose();
                // Empties the editor lists so later tests start without them.
                ApplicationState.State.UpdateImageEditorOrderDictionary(new Dictionary<int, string>());
                ApplicationState.State.UpdateImageEditorDictionary(new Dictionary<string, string>());
            }
        }

        [Fact]
        public void ThemeBrowserListsTheThemesOrWarnsWithoutTheFolder()
        {
            const string key = "HKEY_LOCAL_MACHINE\\Software\\Stardock\\ObjectDesktop\\IconPackager";
            // The controller keeps the theme path in this static field, so it is cleared after
            // each registry change to make the next click read the registry again.
            FieldInfo cache = typeof(IconPackagerThemeController).GetField("_iconPackagerThemePath", BindingFlags.Static | BindingFlags.NonPublic);
            object old = Registry.GetValue(key, "ThemePath", null);
            // A zip holding one icon, copied under the .ip extension, which the browser lists as
            // "Theme".
            File.Copy(Zip("set.zip", Icon("red", 16)), Path.Combine(dir, "Theme.ip"));
            Start();
            ToolStripMenuItem browse = Field<ToolStripMenuItem>(main, "browseIconPackagerThemesToolStripMenuItem1");
            try
            {
                // A ThemePath folder that does not exist must bring up the warning instead of the
                // browser.
                Registry.SetValue(key, "ThemePath", Path.Combine(dir, "none"));
                cache.SetValue(null, null);
                seen.Clear();
                browse.PerformClick();
                Assert.Equal(new[] { "IconPackager Not Installed" }, seen);

                Registry.SetValue(key, "ThemePath", dir);
                cache.SetValue(null, null);
                browse.PerformClick();
                // The browser is an owned form, not an MDI child, so it is found through
                // OwnedForms.
                Form browser = main.OwnedForms.Single(f => f.GetType().Name == "IpBrowserForm");
                ListView list = browser.Controls.OfType<ListView>().Single();
                Assert.Equal("Theme", list.Items.Cast<ListViewItem>().Single().Text);
                list.Items[0].Selected = true;
                browser.AcceptButton.PerformClick();
                Assert.Equal("Theme", ((IIconCollectionForm)main.MdiChildren.Single()).IconCollectionName);
            }
            finally
            {
                // Writes back the previous value, or an empty string if there was none.
                Registry.SetValue(key, "ThemePath", old ?? "");
                cache.SetValue(null, null);
            }
        }

        [Fact]
        public void AboutShowsModally()
        {
            Start();
            seen.Clear();
            Field<ToolStripMenuItem>(main, "aboutToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "About" }, seen);
        }

        [Fact]
        public void AssociationCheckAsksAndOnYesLeavesOnlyThisProgram()
        {
            const string ico = "Software\\Classes\\.ico\\OpenWithProgids";
            // Not a first start, so the per-user registration does not run again.
            Registry.CurrentUser.CreateSubKey("Software\\Classes\\IconDeveloper").SetValue("created", "created");
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey(ico))
            {
                foreach (string name in k.GetValueNames())
                    k.DeleteValue(name);
                // One other program is registered for .ico, so that Yes has something to remove.
                k.SetValue("OtherEditor", "");
            }
            ApplicationState.State.CheckFileAssociationsAtStartup = true;
            // Only the association question gets Yes; every other dialog is cancelled.
            answer = s => s == Resources.AssocWithIcons ? DialogResult.Yes : DialogResult.Cancel;
            Start();
            Assert.Contains(Resources.AssocWithIcons, seen);
            Assert.Equal(new[] { "IconDeveloper" }, Registry.CurrentUser.OpenSubKey(ico).GetValueNames());
        }

        [Fact]
        public void SavedArchiveKeepsItsOtherEntriesAndHoldsEachIcon()
        {
            string readme = Path.Combine(dir, "readme.txt");
            File.WriteAllText(readme, "keep");
            string zip = Zip("theme.ip", Icon("red", 16), readme);
            MultiIcon icons = new MultiIcon();
            // OpenZip returns the path of a file that SaveZip takes back and that the test deletes
            // afterwards.
            string old = ZipFileHandler.OpenZip(zip, icons, false);
            icons.Add("green").Add(new Bitmap(24, 24));
            ZipFileHandler.SaveZip(zip, icons, old, false);
            File.Delete(old);
            using (ZipFile saved = new ZipFile(zip))
                Assert.Equal(new[] { "green.ico", "readme.txt", "red.ico" }, saved.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n));
            icons.Clear();
            ZipFileHandler.OpenZip(zip, icons, false);
            // Ordered by name, green (24 pixels) comes before red (16 pixels), so both icons load
            // back from the saved archive.
            Assert.Equal(new[] { 24, 16 }, icons.OrderBy(i => i.Name).Select(i => i[0].Size.Width));
        }
    }
}
