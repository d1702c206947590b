/*
 * Exercises the registry helper and the icon theme lookup against the real registry and a real
 * temporary folder. The first test builds a fresh key under the current user hive, checks reading,
 * defaults, exact lookup and nearest-name lookup, and then deletes the key tree. The second test
 * points the theme path value at a temporary folder, checks which entries the theme listing
 * returns, then puts back any earlier value and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using IconDeveloper;
using Microsoft.Win32;
using Xunit;

namespace IconDeveloper.Tests
{
    public class RegistryAndThemeTests
    {
        /// <summary>
        /// Registry.GetValue and Registry.SetValue take the hive name as the first part of the key
        /// string.
        /// </summary>
        const string ThemeKey = "HKEY_LOCAL_MACHINE\\Software\\Stardock\\ObjectDesktop\\IconPackager";

        [Fact]
        public void RegistryHelperWritesReadsAndFindsNearestName()
        {
            // The GUID in "N" form (32 hex digits, no hyphens) gives each run its own key, so
            // names left by other runs cannot become nearest matches.
            string path = "Software\\IconDeveloperTests\\" + Guid.NewGuid().ToString("N");
            // SetRegistryKeyValue and GetRegistryKeyValue take the hive-qualified name, while
            // FindRegistryKey and FindValueName take the path under the current user hive.
            string key = "HKEY_CURRENT_USER\\" + path;
            RegistryHelper.SetRegistryKeyValue(key, "Alpha", "one");
            // Writing the empty-named value creates the subkey beta, so FindRegistryKey has a
            // child key to find.
            RegistryHelper.SetRegistryKeyValue(key + "\\beta", "", "x");
            Assert.Equal("one", RegistryHelper.GetRegistryKeyValue(key, "Alpha", null));
            Assert.Equal("default", RegistryHelper.GetRegistryKeyValue(key, "Missing", "default"));
            Assert.Equal("beta", RegistryHelper.FindRegistryKey(path, "beta"));
            Assert.Equal("Alpha", RegistryHelper.FindValueName(path, "Alpha"));
            // The association check passes the path with a trailing separator.
            Assert.Equal("Alpha", RegistryHelper.FindValueName(path + "\\", "Alpha"));
            // A parent key that does not exist yields null rather than a throw.
            Assert.Null(RegistryHelper.FindRegistryKey(path + "\\Nothing", "Beta"));
            // With no exact match the nearest name is found, not the first one listed.
            RegistryHelper.SetRegistryKeyValue(key, "Zulu", "two");
            RegistryHelper.SetRegistryKeyValue(key + "\\gamma", "", "y");
            // "Zulo" is one letter off "Zulu" and far from "Alpha", so only the nearest-name rule
            // can return Zulu.
            Assert.Equal("Zulu", RegistryHelper.FindValueName(path, "Zulo"));
            Assert.Equal("gamma", RegistryHelper.FindRegistryKey(path, "gamme"));
            // Deleting the tree also removes the beta and gamma subkeys.
            Registry.CurrentUser.DeleteSubKeyTree(path);
        }

        [Fact]
        public void FindIpThemesListsThemeFolderAndDirectSubfolders()
        {
            // The layout covers each listing case: a top-level .ip file, a folder holding one, an
            // empty folder, a non-theme file and an .ip two levels down.
            string root = Path.Combine(Path.GetTempPath(), "ipthemes" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "withTheme", "deeper"));
            Directory.CreateDirectory(Path.Combine(root, "empty"));
            File.WriteAllText(Path.Combine(root, "top.ip"), "");
            File.WriteAllText(Path.Combine(root, "notes.txt"), "");
            File.WriteAllText(Path.Combine(root, "withTheme", "inner.ip"), "");
            File.WriteAllText(Path.Combine(root, "withTheme", "deeper", "tooDeep.ip"), "");
            object old = Registry.GetValue(ThemeKey, "ThemePath", null);
            try
            {
                Registry.SetValue(ThemeKey, "ThemePath", root);
                Assert.True(IconPackagerThemeController.IpThemePathExists());
                // Full paths and sorting make the comparison independent of separator form and of
                // enumeration order.
                var themes = IconPackagerThemeController.FindIpThemes().Select(Path.GetFullPath).OrderBy(s => s).ToArray();
                // The empty folder is listed itself, the folder with a theme is listed as its .ip
                // file, and notes.txt and tooDeep.ip are left out.
                var expected = new[] { Path.Combine(root, "empty"), Path.Combine(root, "top.ip"), Path.Combine(root, "withTheme", "inner.ip") }
                    .Select(Path.GetFullPath).OrderBy(s => s).ToArray();
                Assert.Equal(expected, themes);
            }
            finally
            {
                // When no earlier value existed, the temporary root stays stored.
                if (old != null) Registry.SetValue(ThemeKey, "ThemePath", old);
                Directory.Delete(root, true);
            }
        }
    }
}
