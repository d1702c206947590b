/*
 * Keeps the icon developer's shared state in one lazily created instance. That state covers
 * startup options and folder locations read from and written back to the application Settings, the
 * list of open files, image editor names with their file paths and order, and per-form lists of
 * image format entries. The location, startup-option and editor update members save Settings as
 * soon as a value changes. Open-file and format-entry changes, along with some property setters,
 * raise PropertyChanged so bound views can refresh. At construction the editor order is loaded
 * first, because its names decide which saved editors are loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;

namespace IconDeveloper
{
    /// <summary>
    /// A value type whose default equality compares all three fields, so List.Contains in
    /// AddImageFormatEntry treats entries as equal only when name, size and bit depth all match.
    /// </summary>
    internal struct ImageFormatEntry
    {
        private Size _size;
        private string _bitDepth;
        private string _name;

        public ImageFormatEntry(string name, Size size, string bitDepth)
        {
            _name = name;
            _size = size;
            _bitDepth = bitDepth;
        }
        /// <summary>
        /// Because this is a struct, setting a property changes only the caller's copy. Changing an
        /// element of the array from GetImageFormatEntries leaves the stored list unchanged.
        /// </summary>
        public Size Size
        {
            get
            {
                return _size;
            }

            set
            {
                _size = value;
            }
        }

        public string BitDepth
        {
            get
            {
                return _bitDepth;
            }

            set
            {
                _bitDepth = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }
    }
    /// <summary>
    /// Singleton class associated with the state of the icon developer application.
    /// </summary>
    public class ApplicationState : INotifyPropertyChanged
    {
        //members
        private static ApplicationState _state;
        private bool _checkFileAssociations;
        /// <summary>
        /// Never read from or written to Settings, so it starts false on each run.
        /// </summary>
        private bool _saveEnabled;
        private bool _showSplashOnStartup;
        private List<string> _activeFiles;
        /// <summary>
        /// Keyed by the form's GetHashCode value rather than the form reference. Format lists exist
        /// only in memory and are never saved.
        /// </summary>
        private Dictionary<int, List<ImageFormatEntry>> _formImageFormatDictionary;
        private int _numRecentFiles;
        /// <summary>
        /// Maps editor name to file name. It holds only names that also appear as values in the
        /// order dictionary.
        /// </summary>
        private Dictionary<string, string> _imageEditorDictionary;
        /// <summary>
        /// Maps a position key to an editor name. The constructor uses these names to choose which
        /// saved editors to load.
        /// </summary>
        private Dictionary<int, string> _imageEditorOrderDictionary;
        private string _lastExportLocation;

        private string _openFileLocation;
        private string _saveFileLocation;
        /// <summary>
        /// Private constructor for ApplicationState.
        /// </summary>
        private ApplicationState()
        {
            //init empty members first
            _activeFiles = new List<string>();
            _formImageFormatDictionary = new Dictionary<int, List<ImageFormatEntry>>();
            //init remaining members

            _checkFileAssociations = global::IconDeveloper.Properties.Settings.Default.CheckFileAssociations;
            _showSplashOnStartup = global::IconDeveloper.Properties.Settings.Default.ShowSplashOnStartup;
            _numRecentFiles = global::IconDeveloper.Properties.Settings.Default.NumRecentlyOpened;
            _lastExportLocation = global::IconDeveloper.Properties.Settings.Default.LastBatchExportLocation;
            _openFileLocation = global::IconDeveloper.Properties.Settings.Default.OpenFileLocation;
            _saveFileLocation = global::IconDeveloper.Properties.Settings.Default.SaveFileLocation;

            _imageEditorOrderDictionary = new Dictionary<int, string>();
            // On a first run the setting is null. It is created and saved here so that later
            // enumeration and UpdateImageEditorOrderDictionary can call Keys and Clear on it
            // without null checks.
            if (global::IconDeveloper.Properties.Settings.Default.ImageEditorOrder == null)
            {
                global::IconDeveloper.Properties.Settings.Default.ImageEditorOrder = new SerializableDictionary<int, string>();
                global::IconDeveloper.Properties.Settings.Default.Save();
            }
            foreach (int i in global::IconDeveloper.Properties.Settings.Default.ImageEditorOrder.Keys)
            {
                // Copies the saved order into memory. From here on both copies must be changed
                // together, as UpdateImageEditorOrderDictionary does.
                _imageEditorOrderDictionary.Add(i, global::IconDeveloper.Properties.Settings.Default.ImageEditorOrder[i].ToString());
            }

            _imageEditorDictionary = new Dictionary<string, string>();
            // Same first-run guard as the order setting, needed because
            // UpdateImageEditorDictionary clears this setting directly.
            if (global::IconDeveloper.Properties.Settings.Default.ImageEditors == null)
            {
                global::IconDeveloper.Properties.Settings.Default.ImageEditors = new SerializableDictionary<string, string>();
                global::IconDeveloper.Properties.Settings.Default.Save();
            }
            // Walks the order rather than the saved editor map. A saved editor not named in the
            // order stays in Settings but is not loaded. If two positions name the same editor,
            // Add throws and construction fails.
            foreach (int i in _imageEditorOrderDictionary.Keys)
            {
                string name = _imageEditorOrderDictionary[i];
                if (global::IconDeveloper.Properties.Settings.Default.ImageEditors.ContainsKey(name))
                {
                    _imageEditorDictionary.Add(name, global::IconDeveloper.Properties.Settings.Default.ImageEditors[name].ToString());
                }

            }
        }


        /// <summary>
        /// Gets the singleton member associated with the current state of the
        /// application.
        /// </summary>
        public static ApplicationState State
        {
            // The first read runs the private constructor, which reads Settings and may save them.
            // Later reads return the same instance.
            get
            {
                if (_state == null)
                {
                    _state = new ApplicationState();
                }
                return _state;
            }
        }


        /// <summary>
        /// Returns a copy in dictionary enumeration order, not sorted by key. Callers needing
        /// position order must sort by Key themselves.
        /// </summary>
        internal KeyValuePair<int, string>[] GetEditorOrder()
        {
            List<KeyValuePair<int, string>> pairs = new List<KeyValuePair<int, string>>(_imageEditorOrderDictionary);
            return pairs.ToArray();
        }

        internal void UpdateImageEditorOrderDictionary(IEnumerable<KeyValuePair<int, string>> newOrder)
        {
            // Both copies are cleared before refilling. A duplicate key in newOrder throws from Add
            // partway through, leaving both partly filled and unsaved.
            _imageEditorOrderDictionary.Clear();
            global::IconDeveloper.Properties.Settings.Default.ImageEditorOrder.Clear();

            // Names in newOrder are not checked against the editor dictionary, and the editor
            // dictionary is not reloaded to match the new order.
            foreach (KeyValuePair<int, string> kvp in newOrder)
            {
                _imageEditorOrderDictionary.Add(kvp.Key, kvp.Value);
                global::IconDeveloper.Properties.Settings.Default.ImageEditorOrder.Add(kvp.Key, kvp.Value);
            }

            // Settings are saved once, after every pair has been added to both copies.
            global::IconDeveloper.Properties.Settings.Default.Save();
        }

        internal bool ImageEditorDictionaryContainsKey(string editorName)
        {
        return _imageEditorDictionary.ContainsKey(editorName);
        }


        /// <summary>
        /// Dictionary keys and values enumerate in matching order. Index i here therefore pairs
        /// with index i of GetImageEditorFilenames.
        /// </summary>
        internal string[] GetImageEditorNames()
        {
            string[] editors = new string[_imageEditorDictionary.Keys.Count];
            _imageEditorDictionary.Keys.CopyTo(editors, 0);
            return editors;
        }



        internal string[] GetImageEditorFilenames()
        {
            string[] editors = new string[_imageEditorDictionary.Values.Count];
            _imageEditorDictionary.Values.CopyTo(editors, 0);
            return editors;
        }



        /// <summary>
        /// A null or empty name throws ArgumentNullException. An unknown name throws
        /// ArgumentException with no message.
        /// </summary>
        internal string GetImageEditorFileName(string editorName)
        {
            if (string.IsNullOrEmpty(editorName))
            {
                throw new ArgumentNullException("editorName");
            }
            if (!_imageEditorDictionary.ContainsKey(editorName))
            {
                throw new ArgumentException();
            }

            return _imageEditorDictionary[editorName];
        }

        /// <summary>
        /// Clears and refills both the in-memory map and the saved map. A duplicate name throws
        /// partway through, leaving both cleared and partly filled without a save. Editors whose
        /// names are missing from the order dictionary are saved here but will not be loaded next
        /// run.
        /// </summary>
        internal void UpdateImageEditorDictionary(IEnumerable<KeyValuePair<string, string>> editors)
        {

            _imageEditorDictionary.Clear();
            global::IconDeveloper.Properties.Settings.Default.ImageEditors.Clear();

            foreach (KeyValuePair<string, string> kvp in editors)
            {
            _imageEditorDictionary.Add(kvp.Key, kvp.Value);
            global::IconDeveloper.Properties.Settings.Default.ImageEditors.Add(kvp.Key, kvp.Value);

            }

            global::IconDeveloper.Properties.Settings.Default.Save();
        }

        internal bool ImageFormatDictionaryContainsKey(IIconCollectionForm form)
        {
        // A null form throws NullReferenceException from the GetHashCode call.
        return _formImageFormatDictionary.ContainsKey(form.GetHashCode());
        }


        /// <summary>
        /// An unknown form throws IndexOutOfRangeException. A null list stored for a known form is
        /// replaced with an empty one, so the result is never null.
        /// </summary>
        internal ImageFormatEntry[] GetImageFormatEntries(IIconCollectionForm form)
        {
            int formHash = form.GetHashCode();
            if (!_formImageFormatDictionary.ContainsKey(formHash))
            {
                throw new IndexOutOfRangeException();
            }
            
            if(_formImageFormatDictionary[formHash] == null)
            {
                _formImageFormatDictionary[formHash] = new List<ImageFormatEntry>();
            }
            return _formImageFormatDictionary[formHash].ToArray();
        }



        internal void AddImageFormatEntry(IIconCollectionForm form, ImageFormatEntry entry)
        {
            int formHash = form.GetHashCode();
            // The first entry added for a form creates its list, which is what makes that form
            // known to the other format-entry methods.
            if(!_formImageFormatDictionary.ContainsKey(formHash))
            {
            _formImageFormatDictionary.Add(formHash, new List<ImageFormatEntry>());
            }

            // Uses full struct equality. Two entries with the same size and bit depth but
            // different names are therefore both accepted.
            if(_formImageFormatDictionary[formHash].Contains(entry))
            {
                throw new InvalidOperationException("entry already exists in dictionary");
            }

            _formImageFormatDictionary[formHash].Add(entry);

            if(PropertyChanged != null)
            {
        // The property name sent is the string "GetImageFormatEntries", so listeners must compare
        // against that text.
        PropertyChanged(this, new PropertyChangedEventArgs("GetImageFormatEntries"));
            }
        }



        /// <summary>
        /// Matches on size and bit depth only, ignoring Name, and stops at the first match. Only
        /// one entry is removed even if several share that size and depth. An unknown form throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool RemoveImageFormatEntry(IIconCollectionForm form, Size size, string bitDepth)
        {
            int formHash = form.GetHashCode();
            if (!_formImageFormatDictionary.ContainsKey(formHash))
            {
                throw new ArgumentOutOfRangeException();
            }
            // Iterates a copy so that removing from the stored list cannot disturb the
            // enumeration. The first entry matching size and depth is also the first fully equal
            // one, so Remove deletes that same entry.
            foreach (ImageFormatEntry entry in new List<ImageFormatEntry>(_formImageFormatDictionary[formHash]))
            {
                if (entry.Size == size && entry.BitDepth == bitDepth)
                {
                    bool result = _formImageFormatDictionary[formHash].Remove(entry);
                    if (result && PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("GetImageFormatEntries"));
                    }
                    return result;
                }
            }
            return false;
        }



        /// <summary>
        /// Removes the form's key entirely. Afterwards ImageFormatDictionaryContainsKey returns
        /// false, and GetImageFormatEntries throws until AddImageFormatEntry is called for the form
        /// again.
        /// </summary>
        public bool ClearImageFormatEntriesForForm(IIconCollectionForm form)
        {
            int formHash = form.GetHashCode();
            if (!_formImageFormatDictionary.ContainsKey(formHash))
            {
                throw new ArgumentOutOfRangeException();
            }
            // Always true here, because the key was just checked.
            bool result = _formImageFormatDictionary.Remove(formHash);
            if (result && PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("GetImageFormatEntries"));
            }
            return result;
        }



        /// <summary>
        /// Contains uses case-sensitive string equality. Paths differing only in letter case are
        /// therefore stored as separate files.
        /// </summary>
        public void AddActiveFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (_activeFiles.Contains(fileName))
            {
                throw new ArgumentException("File already exists in active files collection.");
            }

            _activeFiles.Add(fileName);

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("ActiveFiles"));
            }
        }

        /// <summary>
        /// The Contains check means result is true whenever this returns. The event is raised on
        /// every successful call.
        /// </summary>
        public bool RemoveActiveFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (!_activeFiles.Contains(fileName))
            {
                throw new ArgumentException("File doesn't exist in active files collection.");
            }

            bool result = _activeFiles.Remove(fileName);
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("ActiveFiles"));
            }
            return result;
        }

        /// <summary>
        /// Raises ActiveFiles even when the list was already empty.
        /// </summary>
        public void ClearActiveFiles()
        {
            _activeFiles.Clear();
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("ActiveFiles"));
            }
        }
        /// <summary>
        /// Saves Settings only when the value differs. No PropertyChanged is raised for the three
        /// location properties.
        /// </summary>
        public string OpenFileLocation
        {
            get
            {
                return _openFileLocation;
            }
            set
            {
                if (value != _openFileLocation)
                {
                    _openFileLocation = value;
                    global::IconDeveloper.Properties.Settings.Default.OpenFileLocation = value;
                    global::IconDeveloper.Properties.Settings.Default.Save();

                }

            }


        }

        public string SaveFileLocation
        {
            get
            {
                return _saveFileLocation;
            }
            set
            {
                if (value != _saveFileLocation)
                {
                    _saveFileLocation = value;
                    global::IconDeveloper.Properties.Settings.Default.SaveFileLocation = value;
                    global::IconDeveloper.Properties.Settings.Default.Save();

                }
            }


        }

        public string LastBatchExportLocation
        {
            get
            {
                return _lastExportLocation;
            }
            set
            {
                if (value != _lastExportLocation)
                {
                    _lastExportLocation = value;
                    global::IconDeveloper.Properties.Settings.Default.LastBatchExportLocation = value;
                    global::IconDeveloper.Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Kept in memory only. The event fires just when the value actually changes.
        /// </summary>
        public bool SaveEnabled
        {
            get
            {
                return _saveEnabled;
            }
            set
            {
                if (_saveEnabled != value)
                {
                    _saveEnabled = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("SaveEnabled"));
                    }
                }
            }
        }


        /// <summary>
        /// Returns a fresh array each time. Changing it does not affect the stored list, so use
        /// AddActiveFile and RemoveActiveFile instead.
        /// </summary>
        public string[] ActiveFiles
        {
            get
            {
                return _activeFiles.ToArray();
            }
        }
        /// <summary>
        /// Handlers run before Settings are saved. They see the new property value, but Settings
        /// are not yet persisted.
        /// </summary>
        public bool CheckFileAssociationsAtStartup
        {
            get
            {
                return _checkFileAssociations;
            }
            set
            {
                if (_checkFileAssociations != value)
                {
                    _checkFileAssociations = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("CheckFileAssociationsAtStartup"));
                    }
                    global::IconDeveloper.Properties.Settings.Default.CheckFileAssociations = _checkFileAssociations;
                    global::IconDeveloper.Properties.Settings.Default.Save();
                }
            }
        }
        public bool ShowSplashScreenOnStartup
        {
            get
            {
                return _showSplashOnStartup;
            }
            set
            {
                if (_showSplashOnStartup != value)
                {
                    _showSplashOnStartup = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("ShowSplashScreenOnStartup"));
                    }
                    global::IconDeveloper.Properties.Settings.Default.ShowSplashOnStartup = _showSplashOnStartup;
                    global::IconDeveloper.Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// No range check is made. Any int, including zero or a negative value, is stored and saved
        /// as given.
        /// </summary>
        public int NumberOfRecentFiles
        {
            get
            {
                return _numRecentFiles;
            }
            set
            {
                if (_numRecentFiles != value)
                {
                    _numRecentFiles = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("NumberOfRecentFiles"));
                    }
                    global::IconDeveloper.Properties.Settings.Default.NumRecentlyOpened = _numRecentFiles;
                    global::IconDeveloper.Properties.Settings.Default.Save();
                }
            }
        }
        /// <summary>
        /// Raised synchronously on the calling thread. Each argument carries the property name, or
        /// for format entries the string "GetImageFormatEntries".
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
