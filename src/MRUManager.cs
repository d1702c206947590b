using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IconDeveloper
{
    /// <summary>
    /// Keeps the most recently used files: newest first, no duplicates, at most MaxMRULength.
    /// The list is shown in a submenu and kept under HKEY_CURRENT_USER\{registry path}\MRU.
    /// </summary>
    public class MRUManager
    {
        private const string SubKey = "MRU";
        private readonly List<string> _files = new List<string>();
        private IMRUClient _owner;
        private ToolStripMenuItem _menuItem;
        private string _registryPath;
        /// <summary>
        /// The setter trims nothing; a longer list is cut only by the next Add.
        /// </summary>
        private int _maxMRULength = 10;

        public int MaxMRULength
        {
            get { return _maxMRULength; }
            set { _maxMRULength = value; }
        }

        /// <summary>
        /// Reads the stored list and fills the submenu; a chosen entry goes to owner.OpenMRUFile.
        /// </summary>
        public void Initialize(IMRUClient owner, ToolStripMenuItem menuItem, string registryPath)
        {
            _owner = owner;
            _menuItem = menuItem;
            // The list lives in an MRU subkey below the given path, so Software\App becomes
            // Software\App\MRU.
            _registryPath = registryPath + "\\" + SubKey;

            _files.Clear();
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(_registryPath))
            {
                if (key != null)
                {
                    // Values are read as File0, File1 and so on; the first missing or empty value
                    // ends the list, and values past MaxMRULength are ignored.
                    for (int i = 0; i < _maxMRULength; i++)
                    {
                        string file = key.GetValue("File" + i) as string;
                        if (String.IsNullOrEmpty(file))
                            break;
                        // Case-insensitive duplicates in the registry are dropped, and the first,
                        // newest one is kept.
                        if (IndexOf(file) < 0)
                            _files.Add(file);
                    }
                }
            }

            UpdateMenu();
        }

        /// <summary>
        /// Puts the file at the top of the list, dropping an older entry for it and the oldest
        /// entries beyond MaxMRULength.
        /// </summary>
        public void Add(string fileName)
        {
            int index = IndexOf(fileName);
            if (index >= 0)
                _files.RemoveAt(index);

            _files.Insert(0, fileName);
            if (_files.Count > _maxMRULength)
                _files.RemoveRange(_maxMRULength, _files.Count - _maxMRULength);

            Store();
        }

        public void Remove(string fileName)
        {
            int index = IndexOf(fileName);
            if (index >= 0)
            {
                _files.RemoveAt(index);
                Store();
            }
        }

        private int IndexOf(string fileName)
        {
            // Paths are compared without regard to case, so C:\A.ico and c:\a.ico count as one
            // entry.
            return _files.FindIndex(f => String.Equals(f, fileName, StringComparison.OrdinalIgnoreCase));
        }

        private void Store()
        {
            // Before Initialize there is no path, so changes stay in memory only.
            if (_registryPath != null)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_registryPath))
                {
                    // All old values are deleted first, so a shorter list leaves no stale FileN
                    // values behind.
                    foreach (string name in key.GetValueNames())
                        key.DeleteValue(name);
                    for (int i = 0; i < _files.Count; i++)
                        key.SetValue("File" + i, _files[i]);
                }
            }

            UpdateMenu();
        }

        private void UpdateMenu()
        {
            if (_menuItem == null)
                return;

            _menuItem.DropDownItems.Clear();
            for (int i = 0; i < _files.Count; i++)
            {
                // The & makes the number an access key. "&10" gives the key 1 again, because only
                // the character after & counts.
                ToolStripMenuItem item = new ToolStripMenuItem(String.Format("&{0} {1}", i + 1, _files[i]));
                item.Tag = _files[i];
                item.Click += OnRecentItemClick;
                _menuItem.DropDownItems.Add(item);
            }
            // An empty list disables the submenu.
            _menuItem.Enabled = _files.Count > 0;
        }

        private void OnRecentItemClick(object sender, EventArgs e)
        {
            // Items exist only after Initialize, which sets _owner before it builds the menu.
            _owner.OpenMRUFile((string)((ToolStripItem)sender).Tag);
        }
    }
}
