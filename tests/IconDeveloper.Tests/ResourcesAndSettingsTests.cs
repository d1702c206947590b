/*
 * Exercises the settings-backed application state, the settings defaults, the per-form image
 * format lists and the embedded resources. The persistence test changes the shared State instance,
 * then builds a second instance over reloaded settings and checks that it reads what was saved.
 * Its finally block writes the earlier values back. The format test counts PropertyChanged
 * notifications while adding and removing entries, and the resource test loads strings, a bitmap
 * and a cursor from resource data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.IconLib;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IconDeveloper;
using IconDeveloper.Properties;
using Xunit;

namespace IconDeveloper.Tests
{
    public class ResourcesAndSettingsTests
    {
        // Only a key for ApplicationState's per-form lists.
        class FormKey : IIconCollectionForm
        {
            /// <summary>
            /// The empty members are never called; the tests use only the object's identity.
            /// </summary>
            public void NewIconFormat(int width, int height, int bit) { }
            public void RemoveImage() { }
            public void ExportImage() { }
            public void AddImage() { }
            public void Add(SingleIcon singleIcon) { }
            public string IconCollectionName { get { return ""; } }
            public IconCollectionManager IconCollectionManager { get { return null; } }
        }

        // What the program reads at its next start: a new ApplicationState over the saved settings.
        static ApplicationState NextStart()
        {
            // Reload drops the in-memory values and reads the persisted ones, so the new instance
            // sees only what was actually saved.
            Settings.Default.Reload();
            // Passing true lets Activator call the non-public parameterless constructor, giving a
            // separate instance instead of the shared State.
            return (ApplicationState)Activator.CreateInstance(typeof(ApplicationState), true);
        }

        [Fact]
        public void ChangesMadeThroughApplicationStateAreSavedAndReadAtNextStart()
        {
            ApplicationState state = ApplicationState.State;
            int oldRecent = state.NumberOfRecentFiles;
            string oldOpen = state.OpenFileLocation;
            // Untouched values must come back too (a fresh one is the default location marker).
            string oldSave = state.SaveFileLocation;
            KeyValuePair<int, string>[] oldOrder = state.GetEditorOrder();
            // Zip pairs names with filenames by position, into the pairs that
            // UpdateImageEditorDictionary takes back in the finally block.
            var oldEditors = state.GetImageEditorNames().Zip(state.GetImageEditorFilenames(), (n, f) => new KeyValuePair<string, string>(n, f)).ToArray();
            try
            {
                // Choosing 8 when the count is already 7 guarantees a change, so a value left from
                // an earlier save cannot pass the check.
                state.NumberOfRecentFiles = oldRecent == 7 ? 8 : 7;
                // The later check compares against what the property reports, not the number
                // assigned.
                int recent = state.NumberOfRecentFiles;
                state.OpenFileLocation = "/tmp/icons here";
                state.UpdateImageEditorDictionary(new[] {
                    new KeyValuePair<string, string>("paint", "/usr/bin/paint"),
                    new KeyValuePair<string, string>("draw", "/usr/bin/draw") });
                // "skipped" has no saved editor, and only ordered editors are loaded.
                state.UpdateImageEditorOrderDictionary(new[] {
                    new KeyValuePair<int, string>(0, "draw"),
                    new KeyValuePair<int, string>(1, "skipped") });

                ApplicationState next = NextStart();
                Assert.Equal(recent, next.NumberOfRecentFiles);
                Assert.Equal("/tmp/icons here", next.OpenFileLocation);
                Assert.Equal(oldSave, next.SaveFileLocation);
                // Only draw loads, because paint has no order entry and skipped has no editor.
                Assert.Equal(new[] { "draw" }, next.GetImageEditorNames());
                Assert.Equal("/usr/bin/draw", next.GetImageEditorFileName("draw"));
                // Both order entries are kept, including the one naming no editor.
                Assert.Equal(2, next.GetEditorOrder().Length);
                // The unordered editor is still saved in settings even though it is not loaded.
                Assert.Equal("/usr/bin/paint", Settings.Default.ImageEditors["paint"]);
            }
            finally
            {
                state.NumberOfRecentFiles = oldRecent;
                state.OpenFileLocation = oldOpen;
                state.UpdateImageEditorDictionary(oldEditors);
                state.UpdateImageEditorOrderDictionary(oldOrder);
            }
        }

        [Fact]
        public void SettingsDefaultsMarkTheLocationsAndKeepTheRecentCountInRange()
        {
            // A new Settings object exposes the declared defaults without touching the saved
            // values.
            var fresh = new Settings();
            Assert.Equal(Resources.DefaultIconPackagerPackageLocation, (string)fresh.Properties["OpenFileLocation"].DefaultValue);
            Assert.Equal(Resources.DefaultIconPackagerPackageLocation, (string)fresh.Properties["SaveFileLocation"].DefaultValue);
            Assert.Equal(Resources.DefaultIconPackagerPackageLocation, (string)fresh.Properties["LastBatchExportLocation"].DefaultValue);
            // DefaultValue holds the serialized text, so it is parsed before the range check.
            Assert.InRange(int.Parse((string)fresh.Properties["NumRecentlyOpened"].DefaultValue), 1, 25);
        }

        [Fact]
        public void ImageFormatEntriesFollowTheirRules()
        {
            ApplicationState state = ApplicationState.State;
            var form = new FormKey();
            var events = new List<string>();
            System.ComponentModel.PropertyChangedEventHandler h = (s, e) => events.Add(e.PropertyName);
            state.PropertyChanged += h;
            try
            {
                Assert.False(state.ImageFormatDictionaryContainsKey(form));
                // For a form with no list, reading throws IndexOutOfRangeException and removing
                // throws ArgumentOutOfRangeException.
                Assert.Throws<IndexOutOfRangeException>(() => state.GetImageFormatEntries(form));
                Assert.Throws<ArgumentOutOfRangeException>(() => state.RemoveImageFormatEntry(form, new Size(16, 16), "32"));

                state.AddImageFormatEntry(form, new ImageFormatEntry("a", new Size(16, 16), "32"));
                state.AddImageFormatEntry(form, new ImageFormatEntry("b", new Size(16, 16), "8"));
                // Equal in all three fields is a duplicate; another name is not.
                Assert.Throws<InvalidOperationException>(() => state.AddImageFormatEntry(form, new ImageFormatEntry("a", new Size(16, 16), "32")));
                state.AddImageFormatEntry(form, new ImageFormatEntry("c", new Size(16, 16), "32"));
                // Entries a and c share size and depth, but different names keep them distinct.
                Assert.Equal(3, state.GetImageFormatEntries(form).Length);

                // Removal ignores the name and takes the first match only.
                Assert.True(state.RemoveImageFormatEntry(form, new Size(16, 16), "32"));
                // The removal matched a before c, so b and c remain in order.
                Assert.Equal(new[] { "b", "c" }, state.GetImageFormatEntries(form).Select(x => x.Name));
                Assert.False(state.RemoveImageFormatEntry(form, new Size(48, 48), "32"));

                Assert.True(state.ClearImageFormatEntriesForForm(form));
                Assert.False(state.ImageFormatDictionaryContainsKey(form));
                // Five notifications come from three successful adds, one successful removal and
                // the clear; the rejected duplicate and the failed 48x48 removal raise none.
                Assert.Equal(5, events.Count(n => n == "GetImageFormatEntries"));
            }
            finally
            {
                state.PropertyChanged -= h;
            }
        }

        [Fact]
        public void ResourcesGiveStringsBitmapsAndCursorBytes()
        {
            // The text starts with a space, so it can be appended straight after other text.
            Assert.Equal(" ", Resources.RequiresRegisteredVersionAppendedText.Substring(0, 1));
            // A file dialog filter alternates description and pattern separated by "|", so index 1
            // is the first pattern.
            Assert.Equal("*.png", Resources.PngFileFilter.Split('|')[1]);
            using (Bitmap bmp = Resources.eyedropperSmall)
                Assert.True(bmp.Width > 0);
            // Pan is cursor file data held as bytes, and the Cursor constructor reads it from the
            // stream.
            using (var stream = new MemoryStream(Resources.Pan))
            using (var cursor = new Cursor(stream))
                Assert.Equal(new Size(32, 32), cursor.Size);
        }
    }
}
