/*
 * An MDI child window for editing a collection of icons. The left list (lstIcons) shows one entry
 * per icon held in _iconManager, the middle list (lstFormats) shows the image formats of the
 * focused icon, and two tabs show a zoomed preview (zoomBox) and a color editor (hueShifter). Each
 * edit changes _iconManager first, then UpdateIcons or UpdateImages rebuilds the lists from it.
 * Most operations act on the focused icon and format through IconIndex and imageIndex, which fall
 * back to 0. Save chooses its writer from the extension of openedfile, and temporary files are
 * deleted on close or dispose.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;

using IconDeveloper.Properties;

using System.Drawing.IconLib;

using Microsoft.VisualBasic;

namespace IconDeveloper
{
    /// <summary>
    /// Implements ISaveable through Save and SaveAs, and IIconCollectionForm through the properties
    /// near the end of the class. The parent form passed to every constructor becomes the MDI
    /// parent. Where the parent is used for progress reporting, it must be a MainForm.
    /// </summary>
    public class IconCollectionForm : Form, ISaveable, IIconCollectionForm
    {
        #region Fields
        /// <summary>
        /// Path returned by ZipFileHandler.OpenZip when an archive is opened or first added. It is
        /// passed back to SaveZip and deleted in OnFormClosed. It stays null until an archive is
        /// read, and while it is null, Save refuses to write an .ip file.
        /// </summary>
        private string oldzip;
        /// <summary>
        /// Temporary PNG path given to an external editor. It is deleted when a new edit starts,
        /// after the edited image is read back, and in Dispose.
        /// </summary>
        private string _editedFile;
        /// <summary>
        /// Path that Save writes to. The file constructor sets it only for .ico names, and SaveAs
        /// sets it from the dialog. When it is null or empty, Save falls through to SaveAs.
        /// </summary>
        private string openedfile;
        /// <summary>
        /// File name without extension, reported by IconCollectionName, which returns UntitledText
        /// while this is empty.
        /// </summary>
        private string _collectionName;
        /// <summary>
        /// Format index captured when an external edit starts. OnFileChanged resets it to -1 after
        /// the edited image is read back.
        /// </summary>
        private int _iconImageInEditIndex;
        /// <summary>
        /// Icon index captured together with _iconImageInEditIndex. OnFileChanged uses both instead
        /// of the current selection.
        /// </summary>
        private int _iconInEditIndex;
        /// <summary>
        /// Watcher over the single temporary file of the current external edit. It is replaced for
        /// each edit and disposed in Dispose.
        /// </summary>
        private FileSystemWatcher fsw;
        /// <summary>
        /// Set by CheckColoringDirtiness and cleared when the color editor reports a new BaseImage.
        /// OnFormClosing reads it so the coloring prompt is not shown again once it was answered.
        /// </summary>
        private bool _dirtyChecked;

        /// <summary>
        /// The model behind both lists. The MultiIcon and archive constructor paths replace this
        /// default instance.
        /// </summary>
        private IconCollectionManager _iconManager = new IconCollectionManager();
        /// <summary>
        /// Resource manager bound to the IconForm type. btnBackground_Click uses it to fetch the
        /// background image by key.
        /// </summary>
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(IconForm));
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the IconCollectionForm.
        /// </summary>
        public IconCollectionForm(Form frm)
		{
			// Must run first, because every line below uses the dialogs, buttons and menus it
			// creates.
			InitializeComponent();

            // Makes the form an MDI child. Save later casts MdiParent to MainForm to drive the
            // progress bar.
            this.MdiParent = frm;

            // Removes the Edit and Edit With items that InitializeComponent placed in the split
            // button.
            editToolStripSplitButton.DropDownItems.Clear();
            // The entries are listed anew at each opening.
            editToolStripSplitButton.DropDownOpening += delegate { IconForm.ListEditors(editToolStripSplitButton, OnEditWithItemClick); };
            // Replaces the export filter that InitializeComponent set with the one from the
            // resources.
            saveImageDialog.Filter = Resources.PngFileFilter;

            // These flags stay true when the stored locations should be used as they are. A flag
            // is cleared only when the shared documents folder was chosen for that dialog pair.
            bool openSet = true;
            bool saveSet = true;
            // A stored location equal to Resources.DefaultIconPackagerPackageLocation is treated
            // as a folder name, not a path. It is resolved under the all-users Documents folder,
            // but only if that folder exists.
            if (ApplicationState.State.OpenFileLocation == Resources.DefaultIconPackagerPackageLocation
              || ApplicationState.State.SaveFileLocation == Resources.DefaultIconPackagerPackageLocation)
            {
                // The capacity of 260 matches the Windows MAX_PATH limit that SHGetFolderPath
                // writes into.
                StringBuilder sb = new StringBuilder(260);
                SHGetFolderPathWrapper.SHGetFolderPath(IntPtr.Zero, CSIDL.CSIDL_COMMON_DOCUMENTS, IntPtr.Zero, SHGetFolderPathWrapper.SHGFP_TYPE_CURRENT, sb);
                string directory = Path.Combine(sb.ToString(), Resources.DefaultIconPackagerPackageLocation);

                // If the combined folder does not exist, both flags remain true, and the stored
                // values are assigned unchanged below.
                if (Directory.Exists(directory))
                {
                    // The open location and the save location are resolved separately, so only one
                    // of them may be redirected.
                    if (ApplicationState.State.OpenFileLocation == Resources.DefaultIconPackagerPackageLocation)
                    {
                        openCollectionDialog.InitialDirectory = directory;
                        openIconDialog.InitialDirectory = directory;
                        openSet = false;
                    }

                    if (ApplicationState.State.SaveFileLocation == Resources.DefaultIconPackagerPackageLocation)
                    {
                        saveCollectionDialog.InitialDirectory = directory;
                        saveImageDialog.InitialDirectory = directory;
                        saveSet = false;
                    }
                }
            }

            // Applies the stored open location to both open dialogs unless it was redirected
            // above.
            if (openSet)
            {
                openCollectionDialog.InitialDirectory = ApplicationState.State.OpenFileLocation;
                openIconDialog.InitialDirectory = ApplicationState.State.OpenFileLocation;
            }

            // Applies the stored save location to both save dialogs unless it was redirected
            // above.
            if (saveSet)
            {
                saveCollectionDialog.InitialDirectory = ApplicationState.State.SaveFileLocation;
                saveImageDialog.InitialDirectory = ApplicationState.State.SaveFileLocation;
            }
		}

        /// <summary>
        /// Initializes a new instance of the IconCollectionForm with the specified MultiIcon.
        /// </summary>
        public IconCollectionForm(MultiIcon collection, Form frm) : this(frm)
        {            
            // Replaces the empty manager made by the field initializer with one built from the
            // given collection, then sorts it before the list is built.
            _iconManager = new IconCollectionManager(collection);

            _iconManager.Sort();

            UpdateIcons();            
            // Selects the first icon. The collection must contain at least one icon, since adding
            // index 0 to an empty list's selection throws.
            lstIcons.SelectedIndices.Add(0);

            // The title shows the untitled name, and openedfile stays null, so the first Save goes
            // through SaveAs.
            this.Text = string.Format(Resources.CombinedFormTitleFormat, Resources.UntitledText);
        }        

        /// <summary>
        /// Initializes a new instance of the IconCollectionForm with the specified file.
        /// </summary>
        public IconCollectionForm(string fileName, Form frm)
            : this(frm)
		{
            // True for a null name or an .ico file. Only such names become openedfile below, so
            // any other source needs a SaveAs before Save can write.
            bool saveable = this.IsSaveableFileType(fileName);

            // A source that cannot be saved back in place (for example a .dll or .zip) pre-fills
            // the save dialog with its base name only. An .ico path or null is kept unchanged.
            if (fileName != null && !saveable)
            {
                this.saveCollectionDialog.FileName = Path.GetFileNameWithoutExtension(fileName);
            }
            else
            {
                this.saveCollectionDialog.FileName = fileName;
            }
            
            // A null name leaves the default empty manager, and no file is read.
            if (fileName != null)
            {
                // The parent passed in is the MainForm; Application.OpenForms is still empty while
                // MainForm's constructor opens a file from the command line.
                MainForm mf = frm as MainForm;
                // frm must be a MainForm here, since the cast result is used without a check.
                mf.InitializeProgressBar();

                try
                {
                    Application.UseWaitCursor = true;

                    // Both .ip and .zip are read through the zip handler. For .ip, FilterIndex 2
                    // (the index is 1-based) preselects the second filter of saveCollectionDialog,
                    // "Icon File (*.ico)".
                    if (string.Equals(Path.GetExtension(fileName), ".ip", StringComparison.InvariantCultureIgnoreCase))
                    {
                        MultiIcon collection = new MultiIcon();

                        // The returned path is kept in oldzip so Save can pass it to SaveZip and
                        // OnFormClosed can delete it.
                        oldzip = ZipFileHandler.OpenZip(fileName, collection, true);
                        saveCollectionDialog.FilterIndex = 2;
                        _iconManager = new IconCollectionManager(collection);
                    }
                    else if (string.Equals(Path.GetExtension(fileName), ".zip", StringComparison.InvariantCultureIgnoreCase))
                    {
                        MultiIcon collection = new MultiIcon();

                        oldzip = ZipFileHandler.OpenZip(fileName, collection, true);
                        _iconManager = new IconCollectionManager(collection);
                    }
                    else
                    {
                        // Any other file is loaded by the manager and sorted. Only this branch
                        // reports progress at 25 and 50.
                        _iconManager.Load(fileName);
                        mf.UpdateProgressBar(25);

                        _iconManager.Sort();
                        mf.UpdateProgressBar(50);
                    }

                    // For example, opening "app.ico" sets openedfile, while opening "pack.zip"
                    // leaves it null, so Save on that form asks for a path first.
                    if (saveable)
                    {
                        openedfile = fileName;
                    }

                    _collectionName = Path.GetFileNameWithoutExtension(fileName);

                    // A freshly loaded file counts as saved. The progress updates around it are
                    // cosmetic.
                    _iconManager.Saved = true;
                    mf.UpdateProgressBar(75);

                    UpdateIcons();
                    // Selects the first icon only if loading produced any, unlike the MultiIcon
                    // constructor.
                    if (lstIcons.Items.Count > 0)
                    {
                        lstIcons.SelectedIndices.Add(0);
                    }
                    mf.UpdateProgressBar(100);

                    this.Text = string.Format(Resources.CombinedFormTitleFormat, fileName);
                }
                catch (Exception)
                {
                    // On any failure the form is detached and closed, and the exception is
                    // rethrown so the caller sees it. The finally block still restores the cursor
                    // and hides the progress bar.
                    openedfile = null;
                    this.MdiParent = null;
                    this.Close();
                    throw;
                }
                finally
                {
                    // Runs on success and on failure, so the wait cursor and the progress bar
                    // never stay on after a load.
                    Application.UseWaitCursor = false;
                    mf.HideProgressBar();
                }
            }
        }

        /// <summary>
        /// Returns true for null or empty names. Otherwise it returns true only when the lowercased
        /// extension without its dot is "ico". For example, "A.ICO" gives "ico" and true, while
        /// "set.ip" gives "ip" and false.
        /// </summary>
        private bool IsSaveableFileType(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return true;
            }

            string extension = Path.GetExtension(fileName).ToLower().Replace(".", string.Empty);
            switch (extension)
            {
                case "ico":
                    return true;
                default:
                    return false;
            }
        }
        #endregion

        /// <summary>
        /// Only when disposing with a components container does it also dispose the watcher and
        /// delete an undeleted temporary edit file.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
                if (fsw != null)
                {
                    fsw.Dispose();
                }

                if (!string.IsNullOrEmpty(_editedFile) && File.Exists(_editedFile))
                {
                    File.Delete(_editedFile);
                }
            }
            base.Dispose(disposing);
        }

        #region Event Handling Methods
        /// <summary>
        /// The effect is reassigned for every dropped file, so the last file decides. Dropping
        /// "a.ico" then "b.txt" ends with None, and reversing that order ends with Copy.
        /// </summary>
        private void frmCollection_DragOver(object sender, DragEventArgs e)
        {
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            string filename;
            foreach (string file in files)
            {
                // Lowercasing makes the extension test case-insensitive, so "X.ICO" is accepted.
                filename = file.ToLower();
                if (filename.EndsWith(".ico") || 
                    filename.EndsWith(".icl") || 
                    filename.EndsWith(".dll") || 
                    filename.EndsWith(".exe") || 
                    filename.EndsWith(".ip") || 
                    filename.EndsWith(".zip") ||
                    filename.EndsWith(".ocx") ||
                    filename.EndsWith(".cpl") ||
                    filename.EndsWith(".src"))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void frmCollection_DragDrop(object sender, DragEventArgs e)
        {
            // Uses the same extension list as the DragOver handler, but here each file is checked
            // on its own.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            string filename;
            foreach (string file in files)
            {
                filename = file.ToLower();
                if (filename.EndsWith(".ico") || 
                    filename.EndsWith(".icl") || 
                    filename.EndsWith(".dll") || 
                    filename.EndsWith(".exe") || 
                    filename.EndsWith(".ip") || 
                    filename.EndsWith(".zip") ||
                    filename.EndsWith(".ocx") ||
                    filename.EndsWith(".cpl") ||
                    filename.EndsWith(".src"))
                {
                    // Unsupported files are skipped, while supported ones are added one at a time.
                    // A file that fails shows an error without stopping the others.
                    try { AddIcon(file); }
                    catch { MessageBox.Show(this, Resources.UnsupportedFileTypeText, Resources.UnsupportedFileType, MessageBoxButtons.OK, MessageBoxIcon.Error); }
                }
            }
        }

        /// <summary>
        /// Handles the icon ListView's KeyDown event.
        /// </summary>
        /// <remarks>
        /// If the Delete key was pressed, remove the icon.
        /// </remarks>
        private void lstIcons_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the Delete key acts, removing every selected icon through RemoveIcon.
            if (e.KeyCode == Keys.Delete)
            {
                RemoveIcon();
            }
        }

        /// <summary>
        /// Cleans up after the form has closed. It deletes the archive copy, empties the manager,
        /// and forces a garbage collection to release the images.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            /// clear "oldzip"
            if (File.Exists(oldzip))
            {
                // File.Exists returns false for null, so a form that never read an archive skips
                // the delete.
                File.Delete(oldzip);
            }

            _iconManager.Clear();
            GC.Collect();

            // The base call runs last and raises the FormClosed event after the cleanup above.
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Handles the addICon Context Menu Item's Click event.
        /// </summary>
        /// <remarks>
        /// Opens File Dialog. If a file is selected, adds icons from that file.
        /// </remarks>
        private void addIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddIcon();
        }

        /// <summary>
        /// Handles the removeIcons Context Menu Item's Click event.
        /// </summary>
        /// <remarks>
        /// Removes the image at the selected index.
        /// </remarks>
        private void removeIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveIcon();
        }

        private void renameIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Rename();
        }

        /// <summary>
        /// Writes each selected icon as an .ico file in the application folder, named after the
        /// icon. It records those paths in ApplicationState, replacing the paths of the previous
        /// copy, and places them on the clipboard as a file drop list.
        /// </summary>
        private void copyIconsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            /// delete old icons
            if (ApplicationState.State.ActiveFiles.Length > 0)
            {
                foreach (string file in ApplicationState.State.ActiveFiles)
                {
                    File.Delete(file);
                }
                ApplicationState.State.ClearActiveFiles();
            }

            SingleIcon icon;
            {
                // Two selected icons with the same name write the same path, so the later one
                // overwrites the earlier.
                ListView.SelectedIndexCollection selectedIcons = new ListView.SelectedIndexCollection(lstIcons);
                {
                    int[] indexArray = new int[selectedIcons.Count];
                    selectedIcons.CopyTo(indexArray, 0);

                    foreach (int current in indexArray)
                    {
                        /// save the current icon
                        icon = _iconManager.GetIconAtIndex(current);
                        // For example, an icon named "Folder" is written to StartupPath plus
                        // "\Folder.ico".
                        icon.Save(Application.StartupPath + "\\" + icon.Name + ".ico");
                        ApplicationState.State.AddActiveFile(Application.StartupPath + "\\" + icon.Name + ".ico");
                    }

                    // After the clear above, the active file list holds only the files of this
                    // copy, so the clipboard receives just those.
                    Clipboard.Clear();
                    {
                        StringCollection sc = new StringCollection();
                        sc.AddRange(ApplicationState.State.ActiveFiles);
                        Clipboard.SetFileDropList(sc);
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the format list and the color editor for the newly focused icon. If the user
        /// cancels the prompt about unapplied coloring, nothing is refreshed.
        /// </summary>
        private void lstIcons_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CheckColoringDirtiness())
            {
                this.UpdateImages();
                this.hueShifter.BaseImage = _iconManager.GetLargestImageAtHighestBitDepth(IconIndex).Transparent;
                // Selects the first format. This assumes UpdateImages produced at least one item.
                this.lstFormats.SelectedIndices.Add(0);
            }
        }
        #endregion

        #region Other Private Methods
        /// <summary>
        /// Updates the IconPairs ComboBox with the available icons.
        /// </summary>
        private void UpdateIcons()
        {
            // Clears both the items and the image list, then refills them in the same order, so
            // item i always uses image i.
            lstIcons.Items.Clear();
            imglstIcons.Images.Clear();

            // The first time icons are shown, this enables the saving, renaming and copying
            // controls. Nothing here disables them again.
            if (!btnSave.Enabled)
            {
                btnSave.Enabled = true;
                btnRename.Enabled = true;
                renameIconToolStripMenuItem.Enabled = true;
                copyIconsToolStripMenuItem.Enabled = true;

                ApplicationState.State.SaveEnabled = true;
            }

            for (int i = 0; i < _iconManager.Count; i++)
            {
                // The list thumbnail for each icon is its largest image at the highest bit depth.
                // imglstIcons scales it to 48x48.
                IconImage iconImage = _iconManager.GetLargestImageAtHighestBitDepth(i);
                imglstIcons.Images.Add(iconImage.Transparent);

				SingleIcon icon = this._iconManager.GetIconAtIndex(i);
				// The label format depends on the format count. For example, an icon "Folder" with
				// 3 formats uses IconListMultipleFormatsFormat with "Folder" and 3, while a
				// single-format icon shows only its name.
				if (icon.Count != 1)
					lstIcons.Items.Add(string.Format(Resources.IconListMultipleFormatsFormat, icon.Name, icon.Count), i);
				else
					lstIcons.Items.Add(string.Format(Resources.IconListSingleFormatFormat, icon.Name), i);
			}

			// Removing is disabled with exactly one icon. It is enabled with zero icons and with
			// two or more.
			if (this.lstIcons.Items.Count == 1)
			{
				this.btnIconRemove.Enabled = false;
				this.removeIconsToolStripMenuItem.Enabled = false;
			}
			else
			{
				this.btnIconRemove.Enabled = true;
				this.removeIconsToolStripMenuItem.Enabled = true;
			}

            // Recoloring needs at least one icon.
            this.recolorIconToolStripMenuItem.Enabled = this.lstIcons.Items.Count > 0;

            // The formats of the focused icon are rebuilt after the icon list. Then a collection
            // is forced to release the discarded thumbnails.
            this.UpdateImages();
            GC.Collect();
        }

        /// <summary>
        /// Save the Collection to the active file.
        /// </summary>
        public void Save()
        {
            // If the user cancels the coloring prompt, nothing is saved. If the user answers Yes,
            // the coloring is applied before writing.
            if (CheckColoringDirtiness())
            {
                // With no target path, SaveAs asks for one, sets openedfile and calls Save again.
                if (!string.IsNullOrEmpty(openedfile))
                {
                    try
                    {
                        // Holds the whole lowercased path. The EndsWith tests below compare only
                        // its end.
                        string extension = openedfile.ToLower();
                        if (extension.EndsWith(".ico"))
                        {
                            // An .ico file holds a single icon. With one icon the whole collection
                            // is written (then sorted back into the order the list shows).
                            // Otherwise exactly one selected icon is written, and several are
                            // refused, leaving the collection unsaved.
                            if (_iconManager.Count == 1)
                            {
                                // The manager writes the single icon in ICO format and is sorted
                                // again afterwards.
                                _iconManager.Save(openedfile, MultiIconFormat.ICO);
                                _iconManager.Sort();
                            }
                            else if (this.lstIcons.SelectedIndices.Count == 1)
                            {
                                // Writes only the focused icon, which with one selected item is
                                // normally that selected icon.
                                _iconManager.GetIconAtIndex(this.IconIndex).Save(openedfile);
                            }
                            else
                            {
                                MessageBox.Show(this, Resources.MultipleIconsSaveError,
                                    Resources.SaveError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                        else if (extension.EndsWith(".ip"))
                        {
                            // An .ip target can be written only on top of an archive copy that is
                            // already open.
                            if (oldzip == null)
                            {
                                MessageBox.Show(this, Resources.CanNotSaveIpFilesMessageText, Resources.CanNotSaveIp,
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            else
                            {
                                // The parent must be a MainForm, since the cast result is used
                                // without a check.
                                MainForm frm = MdiParent as MainForm;
                                frm.InitializeProgressBar();

                                // The current collection is written together with oldzip, the copy
                                // of the archive that was opened.
                                ZipFileHandler.SaveZip(openedfile, _iconManager.Collection, oldzip, true);

                                frm.HideProgressBar();
                            }
                        }
                        else if (extension.EndsWith(".zip"))
                        {
                            MainForm frm = MdiParent as MainForm;
                            frm.InitializeProgressBar();

                            // For a .zip target, oldzip may still be null if no archive was ever
                            // read in this form.
                            ZipFileHandler.SaveZip(openedfile, _iconManager.Collection, oldzip, true);

                            frm.HideProgressBar();
                        }
                        else
                        {
                            // Other extensions, such as the .png or .bmp filters of the save
                            // dialog, end here. The catch below shows a message, and Saved keeps
                            // its previous value.
                            throw new NotSupportedException();
                        }

                        // Saved is set only after a write path has run; the branches that
                        // refused and wrote nothing have returned.
                        _iconManager.Saved = true;
                        // The collection name follows the file that was just written.
                        _collectionName = Path.GetFileNameWithoutExtension(openedfile);
                    }
                    catch (NotSupportedException)
                    {
                        MessageBox.Show(this, Resources.UnsupportedFileTypeText, Resources.UnsupportedFileType,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    SaveAs();
                }
            }
        }

        /// <summary>
        /// Saves the Collection to a specified File.
        /// </summary>
        public void SaveAs()
        {
            // If the dialog is cancelled, nothing changes and nothing is written.
            if (saveCollectionDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Remembers the chosen folder for the next save dialog.
                ApplicationState.State.SaveFileLocation = Path.GetDirectoryName(saveCollectionDialog.FileName);

                // set the relevant fields for the collection
                this.openedfile = saveCollectionDialog.FileName;

                this.Save();
            }
        }

        private bool CheckColoringDirtiness()
        {
            // Set before the check, so even a cancelled prompt counts as asked until the color
            // editor reports a new BaseImage.
            this._dirtyChecked = true;

            // With no pending coloring changes it returns true without asking.
            if (this.hueShifter.Dirty)
            {
                DialogResult result = MessageBox.Show(this,
                    string.Format(Resources.UnappliedColoringChangesFormatText, Path.GetFileNameWithoutExtension(_iconManager.GetIconAtIndex(this.IconIndex).Name)),
                    Resources.UnappliedColoringChanges,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);

                // Yes applies the changes, No keeps going without them, and only Cancel returns
                // false.
                if (result == DialogResult.Yes) this.hueShifter.Apply();
                else if (result == DialogResult.Cancel) return false;
            }

            return true;
        }

        public void Rename()
        {
            // The prompt opens at half the client width and half the client height, with the
            // current name as its default.
            string name = Interaction.InputBox(
                Resources.EnterIconNameText,
                Resources.RenameIcon,
                _iconManager.GetIconAtIndex(this.IconIndex).Name, 
                this.ClientRectangle.Width / 2, 
                this.ClientRectangle.Height / 2);

            // InputBox returns an empty string when cancelled, so cancelling or clearing the box
            // leaves the name as it was.
            if (!string.IsNullOrEmpty(name))
            {
                this._iconManager.GetIconAtIndex(this.IconIndex).Name = name;
                // A rename marks the collection as changed before the list is rebuilt.
                this._iconManager.Saved = false;

                this.UpdateIcons();
                this.lstIcons.Items[this.IconIndex].Focused = true;
                this.lstIcons.Items[this.IconIndex].Selected = true;
                this.lstIcons.EnsureVisible(this.IconIndex);
            }
        }
        
        public void Add(SingleIcon singleIcon)
        {
            // A null icon is rejected before the title or the manager is touched.
            if (singleIcon == null)
            {
                throw new ArgumentNullException("singleIcon");
            }

            // When the collection is empty, the title takes the added icon's name.
            if (_iconManager.Count == 0)
            {
                this.Text = string.Format(Resources.IconFormTitleFormat, singleIcon.Name);
            }
            
            try
            {
                // The new icon's formats go into the selected (focused) icon, or it becomes the
                // first icon of an empty library; that icon's formats are then sorted.
                _iconManager.Add(singleIcon, IconIndex);
                _iconManager.Sort(IconIndex);
                this.UpdateIcons();
            }
            catch (Exception ex)
            {
                // Errors from adding or sorting are shown to the user instead of being thrown.
                MessageBox.Show(this, ex.Message, "Error Adding Icon", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a File from the filesystem and adds the Icons to the Collection.
        /// </summary>
        public void AddIcon()
        {
            try
            {
                // Cancelling the dialog does nothing. Errors from reading the chosen file are
                // reported in a message box.
                if (openCollectionDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Remembers the folder so the next open dialog starts there.
                    ApplicationState.State.OpenFileLocation = Path.GetDirectoryName(openCollectionDialog.FileName);

                    AddIcon(openCollectionDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "ErrorAdd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Adds Icon from a specified File to the Collection.
        /// </summary>
        /// <param name="filename">The file to add.</param>
        public void AddIcon(string filename)
        {            
            // .ico files become one new icon named after the file. .ip and .zip archives go through
            // the zip handler; its copy becomes oldzip only when there is none yet, so saving keeps
            // the opened archive's other entries. Any other file is loaded as a multi-icon library.
            if (filename.ToLower().EndsWith(".ico"))
            {
                // get the IconCollection from the file
                SingleIcon icon = _iconManager.Add(Path.GetFileNameWithoutExtension(filename));
                icon.Load(filename);
            }
            else if (filename.ToLower().EndsWith(".ip") || filename.ToLower().EndsWith(".zip"))
            {
                MultiIcon col = new MultiIcon();

                string copy = ZipFileHandler.OpenZip(filename, col, true);
                if (this.oldzip == null) this.oldzip = copy; else File.Delete(copy);
               _iconManager.AddRange(col);
            }
            else
            {
                MultiIcon col = new MultiIcon();
                col.Load(filename);
                _iconManager.AddRange(col);
            }

            // Runs only if the file was read. Otherwise the exception reaches the caller: the
            // drag-drop, paste and dialog callers show it as a message.
            UpdateIcons();
        }

        /// <summary>
        /// Removes Icon at Selected Index from the Collection.
        /// </summary>
        public void RemoveIcon()
        {
            // Snapshot of the selected indices taken before anything is removed.
            ListView.SelectedIndexCollection selectedIcons = new ListView.SelectedIndexCollection(lstIcons);

            // Removing two or more icons asks for confirmation first. A single icon is removed
            // without asking.
            if (selectedIcons.Count > 1 && 
                MessageBox.Show(this, Resources.RemoveIconsConfirmationText, Resources.RemoveConfirmation,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            int[] indexArray = new int[selectedIcons.Count];

            selectedIcons.CopyTo(indexArray, 0);
            
            // Removing from the highest index down keeps the lower indices valid. For example,
            // selected [1, 3] becomes [3, 1], so icon 3 is removed before icon 1.
            Array.Reverse(indexArray);

            foreach (int current in indexArray)
            {
                _iconManager.RemoveAt(current);
            }

            UpdateIcons();

            if (lstIcons.Items.Count > 0 && indexArray.Length > 0)
            {
                // After the reverse, the last entry is the lowest removed index, clamped to the
                // new last item. For example, removing icons 3 and 4 of 5 leaves 3 icons and
                // selects min(3, 2) = 2.
                int index = Math.Min(indexArray[indexArray.Length - 1], lstIcons.Items.Count - 1);
                lstIcons.Items[index].Selected = true;
                lstIcons.Items[index].Focused = true;

                // The handler is called directly, so the formats and the color editor refresh for
                // the newly selected icon.
                lstIcons_SelectedIndexChanged(lstIcons, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Update the Images.
        /// </summary>
        private void UpdateImages()
        {
            try
            {
                int count = 0;
                // Rebuilds the formats of the focused icon, IconIndex, in the same item and image
                // order.
                lstFormats.Clear();
                imglstFormats.Images.Clear();

                if (_iconManager.Count > 0)
                {
                    // The save and export controls are enabled only when the focused icon has at
                    // least one format.
                    if (_iconManager.GetIconAtIndex(IconIndex).Count > 0)
                    {
                        ApplicationState.State.SaveEnabled = true;
                        btnSave.Enabled = true;
                        btnExport.Enabled = true;
                    }
                    // Resets the add-format menus first. Exists then disables each size and depth
                    // already present.
                    EnableContext();
                    // The per-form format entries kept in ApplicationState are cleared and then
                    // rebuilt from this icon only.
                    if (ApplicationState.State.ImageFormatDictionaryContainsKey(this))
                    {
                        ApplicationState.State.ClearImageFormatEntriesForForm(this);
                    }

                    foreach (IconImage im in _iconManager.GetIconAtIndex(IconIndex))
                    {                        
                        // For example, an icon with 32x32 32-bit and 32x32 8-bit disables those
                        // two 32x32 entries. 32x32 4-bit is still enabled, so the 32x32 submenu
                        // stays visible.
                        this.Exists(im.Size.Width,  IconCollectionManager.GetFriendlyBitDepth(im.PixelFormat, false));
                        // Each entry is keyed by the image's hash code as a string, together with
                        // its size and short bit depth text.
                        ApplicationState.State.AddImageFormatEntry(this, new ImageFormatEntry(im.GetHashCode().ToString(), im.Size, IconCollectionManager.GetFriendlyBitDepth(im.PixelFormat, false)));
                        
                        imglstFormats.Images.Add(im.Transparent);
                        string bitDepth = IconCollectionManager.GetFriendlyBitDepth(im.PixelFormat, true);
                        string temp = string.Format(Resources.IconFormatFormat, im.Size.Width, im.Size.Height, bitDepth);						

                        lstFormats.Items.Add(temp, count);
                        count++;
                    }

                    // The preview shows the icon's first format. The color editor receives the
                    // largest image at the highest depth.
                    zoomBox.BaseImage = _iconManager.GetIconAtIndex(IconIndex)[0].Transparent;
                    this.hueShifter.BaseImage = _iconManager.GetLargestImageAtHighestBitDepth(IconIndex).Transparent;
                }
                else
                {
                    zoomBox.BaseImage = null;
                    this.hueShifter.BaseImage = null;
                    GC.Collect();
                }

                // Removing is disabled when exactly one format is listed.
                if(lstFormats.Items.Count == 1)
                {
                    btnImageRemove.Enabled = false;
                }
                else
                {
                    btnImageRemove.Enabled = true;
                }
            }
            catch(Exception e)
            {
                // Any failure while rebuilding is reported in a message box, and the remaining
                // steps are skipped.
                MessageBox.Show(this, e.Message, "ErrorUpdateImages", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void EnableContext()
        {
            // Resets both the toolbar and the context add-format menus to their base state. 256,
            // 96, 48, 32 and 16 are offered, while 128, 64 and 24 are disabled and hidden. The
            // custom size items are not affected.
            context256_32.Enabled = true;
            context256_8.Enabled = true;
            context256_4.Enabled = true;
            menu256_32.Enabled = true;
            menu256_8.Enabled = true;
            menu256_4.Enabled = true;
            menu256.Visible = true;
            x256ToolStripMenuItem.Visible = true;

            context128_32.Enabled = false;
            context128_8.Enabled = false;
            context128_4.Enabled = false;
            menu128_32.Enabled = false;
            menu128_8.Enabled = false;
            menu128_4.Enabled = false;
            menu128.Visible = false;
            x128ToolStripMenuItem.Visible = false;
            
            context96_32.Enabled = true;
            context96_8.Enabled = true;
            context96_4.Enabled = true;
            menu96_32.Enabled = true;
            menu96_8.Enabled = true;
            menu96_4.Enabled = true;
            menu96.Visible = true;
            x96ToolStripMenuItem.Visible = true;

            context64_32.Enabled = false;
            context64_8.Enabled = false;
            context64_4.Enabled = false;
            menu64_32.Enabled = false;
            menu64_8.Enabled = false;
            menu64_4.Enabled = false;
            menu64.Visible = false;
            x64ToolStripMenuItem.Visible = false;
            
            context48_32.Enabled = true;
            context48_8.Enabled = true;
            context48_4.Enabled = true;
            menu48_32.Enabled = true;
            menu48_8.Enabled = true;
            menu48_4.Enabled = true;
            menu48.Visible = true;
            x48ToolStripMenuItem.Visible = true;

            context32_32.Enabled = true;
            context32_8.Enabled = true;
            context32_4.Enabled = true;
            menu32_32.Enabled = true;
            menu32_8.Enabled = true;
            menu32_4.Enabled = true;
            menu32.Visible = true;
            x32ToolStripMenuItem.Visible = true;

            context24_32.Enabled = false;
            context24_8.Enabled = false;
            context24_4.Enabled = false;
            menu24_32.Enabled = false;
            menu24_8.Enabled = false;
            menu24_4.Enabled = false;
            menu24.Visible = false;
            x24ToolStripMenuItem.Visible = false;

            context16_32.Enabled = true;
            context16_8.Enabled = true;
            context16_4.Enabled = true;
            menu16_32.Enabled = true;
            menu16_8.Enabled = true;
            menu16_4.Enabled = true;
            menu16.Visible = true;
            x16ToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Disables the toolbar and context items for one size and depth string. When all three
        /// depths of a size are disabled, that size's submenus are hidden as well.
        /// </summary>
        private void Exists(int size, string bit)
        {
            // Sizes without a case, such as 20, change nothing. Only the width is passed in, so a
            // 32x16 image counts as size 32.
            switch (size)
            {
                case 256:
                    // bit is the short text from GetFriendlyBitDepth with false, compared with
                    // "32", "8" and "4". Any other text disables nothing.
                    if (bit == "32")
                    { context256_32.Enabled = false; menu256_32.Enabled = false; }
                    if (bit == "8")
                    { context256_8.Enabled = false; menu256_8.Enabled = false; }
                    if (bit == "4")
                    { context256_4.Enabled = false; menu256_4.Enabled = false; }
                    // For example, after 256/32, 256/8 and 256/4 are all disabled, both 256x256
                    // submenus are hidden.
                    if (!context256_32.Enabled && !context256_8.Enabled && !context256_4.Enabled)
                    { x256ToolStripMenuItem.Visible = false; menu256.Visible = false; }
                    break;

                case 128:
                    if (bit == "32")
                    { context128_32.Enabled = false; menu128_32.Enabled = false; }
                    if (bit == "8")
                    { context128_8.Enabled = false; menu128_8.Enabled = false; }
                    if (bit == "4")
                    { context128_4.Enabled = false; menu128_4.Enabled = false; }
                    if (!context128_32.Enabled && !context128_8.Enabled && !context128_4.Enabled)
                    { x128ToolStripMenuItem.Visible = false; menu128.Visible = false; }
                    break;

                case 96:
                    if (bit == "32")
                    { context96_32.Enabled = false; menu96_32.Enabled = false; }
                    if (bit == "8")
                    { context96_8.Enabled = false; menu96_8.Enabled = false; }
                    if (bit == "4")
                    { context96_4.Enabled = false; menu96_4.Enabled = false; }
                    if (!context96_32.Enabled && !context96_8.Enabled && !context96_4.Enabled)
                    { x96ToolStripMenuItem.Visible = false; menu96.Visible = false; }
                    break;

                case 64:
                    if (bit == "32")
                    { context64_32.Enabled = false; menu64_32.Enabled = false; }
                    if (bit == "8")
                    { context64_8.Enabled = false; menu64_8.Enabled = false; }
                    if (bit == "4")
                    { context64_4.Enabled = false; menu64_4.Enabled = false; }
                    if (!context64_32.Enabled && !context64_8.Enabled && !context64_4.Enabled)
                    { x64ToolStripMenuItem.Visible = false; menu64.Visible = false; }
                    break;

                case 48:
                    if (bit == "32")
                    { context48_32.Enabled = false; menu48_32.Enabled = false; }
                    if (bit == "8")
                    { context48_8.Enabled = false; menu48_8.Enabled = false; }
                    if (bit == "4")
                    { context48_4.Enabled = false; menu48_4.Enabled = false; }
                    if (!context48_32.Enabled && !context48_8.Enabled && !context48_4.Enabled)
                    { x48ToolStripMenuItem.Visible = false; menu48.Visible = false; }
                    break;

                case 32:
                    if (bit == "32")
                    { context32_32.Enabled = false; menu32_32.Enabled = false; }
                    if (bit == "8")
                    { context32_8.Enabled = false; menu32_8.Enabled = false; }
                    if (bit == "4")
                    { context32_4.Enabled = false; menu32_4.Enabled = false; }
                    if (!context32_32.Enabled && !context32_8.Enabled && !context32_4.Enabled)
                    { x32ToolStripMenuItem.Visible = false; menu32.Visible = false; }
                    break;

                case 24:
                    if (bit == "32")
                    { context24_32.Enabled = false; menu24_32.Enabled = false; }
                    if (bit == "8")
                    { context24_8.Enabled = false; menu24_8.Enabled = false; }
                    if (bit == "4")
                    { context24_4.Enabled = false; menu24_4.Enabled = false; }
                    if (!context24_32.Enabled && !context24_8.Enabled && !context24_4.Enabled)
                    { x24ToolStripMenuItem.Visible = false; menu24.Visible = false; }
                    break;

                case 16:
                    if (bit == "32")
                    { context16_32.Enabled = false; menu16_32.Enabled = false; }
                    if (bit == "8")
                    { context16_8.Enabled = false; menu16_8.Enabled = false; }
                    if (bit == "4")
                    { context16_4.Enabled = false; menu16_4.Enabled = false; }
                    if (!context16_32.Enabled && !context16_8.Enabled && !context16_4.Enabled)
                    { x16ToolStripMenuItem.Visible = false; menu16.Visible = false; }
                    break;
            }
        }

        /// <summary>
        /// Remove the Image at the selected index.
        /// </summary>
        public void RemoveImage()
        {
            // Snapshot of the selected formats, which are removed from the focused icon.
            ListView.SelectedIndexCollection selectedImages = new ListView.SelectedIndexCollection(lstFormats);

            // Removing two or more formats asks for confirmation first.
            if (selectedImages.Count > 1 && 
                MessageBox.Show(this, Resources.RemoveImageFormatsConfirmationText, Resources.RemoveConfirmation,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            int[] indexArray = new int[selectedImages.Count];

            selectedImages.CopyTo(indexArray, 0);
            // Removing from the highest index down keeps the remaining indices valid.
            Array.Reverse(indexArray);

            foreach (int current in indexArray)
            {
                _iconManager.RemoveIconImageAt(IconIndex, current);
            }

            UpdateImages();
            
            if(lstFormats.Items.Count > 0 && indexArray.Length > 0)
            {
                int index=0;
                // After the reverse, minIndex is the lowest removed index. The previous format is
                // selected, or index 0 when minIndex is 0. For example, removing format 3 of 5
                // selects index 2.
                int minIndex = indexArray[indexArray.Length-1];
                // If minIndex is larger than the new count, the last format is selected. For
                // example, removing format 3 of 4 leaves 3 formats, minIndex 3 is not above 3, so
                // index 2 is selected.
                if(minIndex > lstFormats.Items.Count)
                {
                    index = lstFormats.Items.Count - 1;
                }
                else if(minIndex > 0)
                {
                    index = minIndex - 1; 
                } 
                lstFormats.Items[index].Selected = true;
                lstFormats.Items[index].Focused = true;

                // Called directly so the preview shows the newly focused format.
                lstFormats_SelectedIndexChanged(lstFormats, EventArgs.Empty);
            }
		}

        /// <summary>
        /// Add image formats to the selected icon.
        /// </summary>
        public void AddImage()
        {
            if(_iconManager.Count == 0)
            {
                // With no icons yet, the source image is chosen from disk. The generation form
                // then receives its bytes, the file's base name and this form.
                if(openIconDialog.ShowDialog() == DialogResult.OK)
                {
                    IconGenerationForm frmGen = null;
                    using (MemoryStream tempStream = new MemoryStream())
                    {
                        using (FileStream openIconStream = new FileStream(openIconDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            openIconStream.Seek(0, SeekOrigin.Begin);
                            // Copies the file byte by byte into memory. The stream stays open
                            // until the generation dialog has closed.
                            while (openIconStream.Position < openIconStream.Length)
                            {
                                tempStream.WriteByte((byte)openIconStream.ReadByte());
                            }
                        }

                        frmGen = new IconGenerationForm(tempStream, Path.GetFileNameWithoutExtension(openIconDialog.FileName), this);
                        if(frmGen.ShowDialog() == DialogResult.OK)
                        {
                            // The open folder is remembered only when the generation dialog
                            // returns OK.
                            ApplicationState.State.OpenFileLocation = Path.GetDirectoryName(openIconDialog.FileName);
                        }
                    }
                }
            }
            else
            {
                // Otherwise the generation form is started from the focused format of the focused
                // icon, together with the icon's name.
                var icon = _iconManager.GetIconAtIndex(IconIndex);
                IconGenerationForm frmGen = new IconGenerationForm(icon[imageIndex].Transparent, icon.Name, this);
                frmGen.ShowDialog(this.ParentForm);
            }
        }

        /// <summary>
        /// Export Image at Selected Index.
        /// </summary>
        public void ExportImage()
        {
            // A previous export name is reduced to its base name before the dialog opens again.
            if(!string.IsNullOrEmpty(saveImageDialog.FileName))
            {
                saveImageDialog.FileName = Path.GetFileNameWithoutExtension(saveImageDialog.FileName);
            }

            if (saveImageDialog.ShowDialog() == DialogResult.OK)
            {
                // Every selected format is exported, not only the focused one. An empty selection
                // passes an empty array.
                ListView.SelectedIndexCollection selectedImages = new ListView.SelectedIndexCollection(lstFormats);
                int[] indexArray = new int[selectedImages.Count];
                selectedImages.CopyTo(indexArray, 0);

                _iconManager.Export(IconIndex, indexArray, saveImageDialog.FileName);
            }
        }
        #endregion

        #region Subclassed Toolstrip/Toolbar Events
        private void btnImageAdd_ButtonClick(object sender, EventArgs e)
        {
            AddImage();
        }

        private void btnImageRemove_Click(object sender, EventArgs e)
        {
            RemoveImage();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportImage();
        }

        /// <summary>
        /// Handles the btnBackground ToolStrip Button's Click event.
        /// </summary>
        /// <remarks>
        /// Toggle Background.
        /// </remarks>
        private void btnBackground_Click(object sender, EventArgs e)
        {
            // Switches between no background and the pattern image stored under
            // "pbxIcon.BackgroundImage" in the IconForm resources.
            if (zoomBox.BackgroundImage == null)
            {
                zoomBox.BackgroundImage = resources.GetObject("pbxIcon.BackgroundImage") as Image;
            }
            else
            {
                zoomBox.BackgroundImage = null;
            }
        }

        private void btnIconAdd_Click(object sender, EventArgs e)
        {
            AddIcon();
        }

        private void btnIconRemove_Click(object sender, EventArgs e)
        {
            this.RemoveIcon();
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            this.Rename();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }
        #endregion

        private void lstFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without a focused item the preview is left as it is.
            if(lstFormats.FocusedItem != null)
            {
                zoomBox.BaseImage = _iconManager.GetIconAtIndex(IconIndex)[imageIndex].Transparent;
            }
        }

        private void lstFormats_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete is ignored while only one format remains, in line with the disabled remove
            // button.
            if (e.KeyCode == Keys.Delete && lstFormats.Items.Count > 1)
            {
                RemoveImage();
            }
        }

        private void formatContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // With no formats, every format action is disabled. With exactly one, only removal is
            // disabled.
            if (lstFormats.Items.Count == 0)
            {
                this.removeImageFormatToolStripMenuItem.Enabled = false;
                this.generateImageFormatsFromThisImageToolStripMenuItem.Enabled = false;
                this.copyToolStripMenuItem.Enabled = false;
                this.exportToolStripMenuItem.Enabled = false;
            }
            else
            {
                this.removeImageFormatToolStripMenuItem.Enabled = true;
                if (lstFormats.Items.Count == 1)
                {
                    this.removeImageFormatToolStripMenuItem.Enabled = false;
                }
                this.generateImageFormatsFromThisImageToolStripMenuItem.Enabled = true;
                this.copyToolStripMenuItem.Enabled = true;
                this.exportToolStripMenuItem.Enabled = true;
            }
        }

        private void generateImageFormatsFromSelectedImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddImage();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base handler runs first. The check below can then cancel the close.
            base.OnFormClosing(e);

            if (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.ApplicationExitCall)
            {
                // On a user or application close of a collection marked saved, the coloring prompt
                // is shown once, unless it was already answered. Cancel keeps the form open.
                if (this._iconManager.Saved && !this._dirtyChecked && !this.CheckColoringDirtiness()) e.Cancel = true;
            }
        }

        /// <summary>
        /// Regenerates every format of the focused icon from the color editor's new base image,
        /// keeping each format's size and pixel format.
        /// </summary>
        private void OnHueShifterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "BaseImage")
            {
                // A new base image means a later close must ask about coloring again.
                this._dirtyChecked = false;

                // Works on a clone of the editor's image.
                var base_image = this.hueShifter.BaseImage.Clone() as Image;

                // Records each format's size and pixel format before the icon is emptied. For
                // example, an icon with 48x48 32-bit and 16x16 8-bit yields two entries.
                var sizes = new Dictionary<ImageFormatEntry, PixelFormat>();
                foreach (IconImage ii in _iconManager.GetIconAtIndex(this.IconIndex))
                {
                    sizes.Add(new ImageFormatEntry(ii.GetHashCode().ToString(), ii.Size, IconCollectionManager.GetFriendlyBitDepth(ii.PixelFormat, false)), ii.PixelFormat);
                }

                // The icon's images are removed only after their formats were recorded above.
                this._iconManager.ClearIconAtIndex(this.IconIndex);

                foreach (var size in sizes.Keys)
                {
                    // Formats whose depth text contains "32" use transparent as the transparent
                    // color, others use black. In the example, 48x48 gets Transparent and 16x16
                    // gets Black.
                    var color = size.BitDepth.Contains("32") ? Color.Transparent : Color.Black;
                    this._iconManager.Add(this.IconIndex, IconCreator.CreateIconImage(base_image, sizes[size], size.Size), color);
                }

                // Rebuilds both lists so the new images show at once.
                this.UpdateIcons();
            }
        }

        private void OnCombinedFormLoad(object sender, EventArgs e)
        {
            // On load, the color editor gets the first icon's largest image, if there is any icon.
            if (_iconManager.Count > 0)
                this.hueShifter.BaseImage = _iconManager.GetLargestImageAtHighestBitDepth(0).Transparent;
        }

        private void OnRecolorIconClick(object sender, EventArgs e)
        {
            // DeselectTab makes the next tab current. previewPage is the first tab, so the
            // coloring page is shown.
            this.iconControlTabs.DeselectTab(previewPage);
        }

        private void OnFromClipboardClick(object sender, EventArgs e)
        {
            Paste();
        }

        private void Paste()
        {
            // A clipboard image opens the generation form as an untitled source. Otherwise dropped
            // file paths are added one by one, and the other clipboard content types are ignored.
            if (Clipboard.ContainsImage())
            {
                try
                {
                    var gen = new IconGenerationForm(Clipboard.GetImage(), Resources.UntitledText, this);
                    gen.ShowDialog(this);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "ErrorPaste", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (Clipboard.ContainsFileDropList())
            {
                // Each failing file shows its own error, and the rest are still added.
                foreach (var fileName in Clipboard.GetFileDropList())
                {
                    try { AddIcon(fileName); }
                    catch { MessageBox.Show(this, Resources.UnsupportedFileTypeText, Resources.UnsupportedFileType, MessageBoxButtons.OK, MessageBoxIcon.Error); }
                }
            }
        }
        
        private void OnBrowseForFileClick(object sender, EventArgs e)
        {
            AddIcon();
        }

        /// <summary>
        /// Gives a new Icon a format(e.g. "24x24" 32-bit) and adds it to the IconCollection.
        /// </summary>
        /// <param name="width">Width of image</param>
        /// <param name="height">Height of image</param>
        /// <param name="bit">Bit Depth of image</param>
        /// <remarks>
        /// Individual Resize items do the same thing!
        /// </remarks>
        public void NewIconFormat(int width, int height, int bit)
        {
            // Adds a blank image of the given size and depth to the focused icon. An empty
            // collection first gets an icon named "New Icon". A depth other than 32, 24, 8 or 4
            // adds nothing, but the sort and refresh below still run.
            switch(bit)
            {
                case 32:
                    using (Bitmap bp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                    {
                        using (Graphics clear = Graphics.FromImage(bp))
                        {
                            // Only the 32-bit bitmap is cleared to transparent, and it is added
                            // with transparent as its transparent color.
                            clear.Clear(Color.Transparent);
                            if (_iconManager.Count == 0)
                            {
                                _iconManager.Add("New Icon");
                            }
                            try
                            {
                                _iconManager.Add(IconIndex, bp, Color.Transparent);
                            }
                            catch
                            {
                                throw;
                            }
                        }
                    }
                    break;
                case 24:
                    // The 24, 8 and 4-bit bitmaps are used as created and added with black as
                    // their transparent color.
                    using (Bitmap bp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                    {
                        if (_iconManager.Count == 0)
                        {
                            _iconManager.Add("New Icon");
                        }
                        try
                        {
                            _iconManager.Add(IconIndex, bp, Color.Black);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    break;
                case 8:
                    using (Bitmap bp = new Bitmap(width, height, PixelFormat.Format8bppIndexed))
                    {
                        if (_iconManager.Count == 0)
                        {
                            _iconManager.Add("New Icon");
                        }
                        try
                        {
                            _iconManager.Add(IconIndex, bp, Color.Black);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    break;
                case 4:
                    using (Bitmap bp = new Bitmap(width, height, PixelFormat.Format4bppIndexed))
                    {
                        if (_iconManager.Count == 0)
                        {
                            _iconManager.Add("New Icon");
                        }
                        try
                        {
                            _iconManager.Add(IconIndex, bp, Color.Black);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    break;
            }            
            // The focused icon's formats are sorted, and both lists are rebuilt.
            _iconManager.Sort(IconIndex);
            UpdateIcons();
        }

        private void removeImageFormatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveImage();
        }

        private void generateImageFormatsFromThisImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddImage();
        }

        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportImage();
        }

        // 256x256 32bit
        private void menu256_32_Click(object sender, EventArgs e)
        {
            // Each fixed size and depth handler serves both the toolbar item and the context item;
            // InitializeComponent wires both Click events to it.
            NewIconFormat(256, 256, 32);
        }

        // 256x256 8bit
        private void menu256_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(256, 256, 8);
        }

        // 256x256 4bit
        private void menu256_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(256, 256, 4);
        }

        // 128x128 32bit
        private void menu128_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(128, 128, 32);
        }

        // 128x128 8bit
        private void menu128_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(128, 128, 8);
        }

        // 128x128 4bit
        private void menu128_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(128, 128, 4);
        }

        // 96x96 32bit
        private void menu96_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(96, 96, 32);
        }

        // 96x96 8bit
        private void menu96_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(96, 96, 8);
        }

        // 96x96 4bit
        private void menu96_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(96, 96, 4);
        }

        // 64x64 32bit
        private void menu64_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(64, 64, 32);
        }

        // 64x64 8bit
        private void menu64_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(64, 64, 8);
        }

        // 64x64 4bit
        private void menu64_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(64, 64, 4);
        }

        // 48x48 32bit
        private void menu48_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(48, 48, 32);
        }

        // 48x48 8bit
        private void menu48_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(48, 48, 8);
        }

        // 48x48 4bit
        private void menu48_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(48, 48, 4);
        }

        // 32x32 32bit
        private void menu32_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(32, 32, 32);
        }

        // 32x32 8bit
        private void menu32_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(32, 32, 8);
        }

        // 32x32 4bit
        private void menu32_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(32, 32, 4);
        }

        // 24x24 32bit
        private void menu24_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(24, 24, 32);
        }

        // 24x24 8bit
        private void menu24_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(24, 24, 8);
        }

        // 24x24 4bit
        private void menu24_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(24, 24, 4);
        }

        // 16x16 32bit
        private void menu16_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(16, 16, 32);
        }

        // 16x16 8bit
        private void menu16_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(16, 16, 8);
        }

        // 16x16 4bit
        private void menu16_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(16, 16, 4);
        }

        #region IIconCollectionForm Properties
        public IconCollectionManager IconCollectionManager
        {
            get { return _iconManager; }
        }

        public bool Saved
        {
            // True only when the manager is marked saved and holds at least one icon, so an empty
            // collection reports false.
            get { return _iconManager.Saved && _iconManager.Count > 0; }
        }

        public string FileName
        {
            // The save dialog's file name, which the file constructor pre-fills and SaveAs
            // updates.
            get { return saveCollectionDialog.FileName; }
        }

        public string IconCollectionName
        {
            get
            {
                // Falls back to the untitled text until a file has been opened or saved.
                if (!string.IsNullOrEmpty(_collectionName))
                {
                    return _collectionName;
                }

                return Resources.UntitledText;
            }
        }

        public bool RemoveEnabled
        {
            // Mirrors the menu item that UpdateIcons enables or disables.
            get { return removeIconsToolStripMenuItem.Enabled; }
        }

        public bool RenameEnabled
        {
            // Mirrors the rename button, which UpdateIcons enables together with saving.
            get { return btnRename.Enabled; }
        }
        #endregion

        public bool ExportEnabled
        {
            // Mirrors the export button, which UpdateImages enables.
            get { return btnExport.Enabled; }
        }

        /// <summary>
        /// Uses the focused item, not the selection. With no focused item, including an empty list,
        /// it returns 0, so callers must check Count themselves.
        /// </summary>
        private int IconIndex
        {
            get
            {
                if (lstIcons.FocusedItem == null)
                {
                    return 0;
                }

                return lstIcons.FocusedItem.Index;
            }
        }

        /// <summary>
        /// Same rule for the format list: the focused item, or 0 when nothing is focused.
        /// </summary>
        private int imageIndex
        {
            get
            {
                if (lstFormats.FocusedItem == null)
                {
                    return 0;
                }

                return lstFormats.FocusedItem.Index;
            }
        }

        /// <summary>
        /// Owner-draws a format item when its index lies within the focused icon's format count.
        /// Otherwise the default drawing is used.
        /// </summary>
        private void OnFormatsListDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (_iconManager.Count > 0 && e.ItemIndex < _iconManager.GetIconAtIndex(IconIndex).Count)
            {
                e.DrawDefault = false;

                e.DrawBackground();

                if (e.Item.Selected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                }

                System.Drawing.Image image = null;
                int y = e.Bounds.Y;
                // Images narrower than 48 are drawn from the icon itself at their real size, a
                // third of the spare height down. For example, a 16x16 image in 96-pixel-high
                // bounds is placed (96 - 16) / 3 = 26 pixels down.
                if (_iconManager.GetIconAtIndex(IconIndex)[e.ItemIndex].Size.Width < 48)
                {
                    image = _iconManager.GetIconAtIndex(IconIndex)[e.ItemIndex].Transparent;
                    y = y + ((e.Bounds.Height - image.Height) / 3);
                }
                else
                {
                    // Images 48 wide and up are taken from imglstFormats, which holds them at
                    // 48x48.
                    image = imglstFormats.Images[e.ItemIndex];
                }

                // Centers the image horizontally: x is the left edge plus half the leftover width.
                Point p = new Point((e.Bounds.X) + ((e.Bounds.Width - image.Width) / 2), y);
                e.Graphics.DrawImageUnscaled(image, p);

                e.DrawText(TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Draws each icon item with its 48x48 thumbnail centered at the top and the label
        /// underneath.
        /// </summary>
        private void OnIconsListDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = false;

            e.DrawBackground();

            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            }

            Point p = new Point((e.Bounds.X) + ((e.Bounds.Width - imglstIcons.Images[e.ItemIndex].Width) / 2), e.Bounds.Y);
            e.Graphics.DrawImageUnscaled(imglstIcons.Images[e.ItemIndex], p);

            e.DrawText(TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak);

            // A garbage collection is forced after every drawn item.
            GC.Collect();
        }

        #region External Editing
        private void OnEditClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prepares an external edit. It deletes the previous temporary file, captures the icon and
        /// format indices, writes the format to a new PNG and starts watching it.
        /// </summary>
        private void GetTempFileToWatch()
        {
            if (!string.IsNullOrEmpty(_editedFile) && File.Exists(_editedFile))
            {
                File.Delete(_editedFile);
            }

            // Reads the first selected format. The caller checks that the selection is not empty.
            _iconImageInEditIndex = lstFormats.SelectedIndices[0];
            _iconInEditIndex = this.IconIndex;
            // The PNG is written before the watcher exists, so its creation raises no event.
            _editedFile = GetTempBitmap(this._iconImageInEditIndex);

            // The watcher is scoped to the single temp file. Attributes and LastAccess are watched
            // as well as writes, so one save by an editor can raise several Changed events.
            // The watcher of an earlier edit is disposed first.
            if (fsw != null)
            {
                fsw.Dispose();
            }
            fsw = new FileSystemWatcher(Path.GetDirectoryName(_editedFile), Path.GetFileName(_editedFile));
            fsw.NotifyFilter = NotifyFilters.Attributes | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.LastAccess;
            // Events are raised on the form's thread, so OnFileChanged can touch the lists
            // directly.
            fsw.SynchronizingObject = this;
            fsw.Changed += new FileSystemEventHandler(OnFileChanged);
            fsw.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Creates a new temporary path ending in .png and writes the focused icon's format at
        /// index into it.
        /// </summary>
        private string GetTempBitmap(int index)
        {
            string fileName = Path.GetTempFileName();
            // GetTempFileName creates an empty .tmp file, which is deleted before the path is
            // reused.
            File.Delete(fileName);
            // For example, "tmpA1B2.tmp" becomes "tmpA1B2.png". Every ".tmp" in the path is
            // removed, not just the final one.
            fileName = fileName.Replace(".tmp", string.Empty);
            fileName += ".png";

            _iconManager.Collection[this.IconIndex][index].Transparent.Save(fileName, ImageFormat.Png);

            return fileName;
        }

        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            // Later Changed events from the same save find _editedFile null, File.Exists returns
            // false, and the events are ignored.
            if (e.ChangeType == WatcherChangeTypes.Changed && File.Exists(_editedFile))
            {
                // The using block releases Image.FromFile's lock on the file before the delete
                // below.
                using (Bitmap image = Image.FromFile(_editedFile) as Bitmap)
                {
                    // The edited image replaces the one at the icon and format indices saved when
                    // editing began, not the current selection.
                    this._iconManager.RemoveIconImageAt(this._iconInEditIndex, this._iconImageInEditIndex);

                    // The pixel format name decides the transparent color. For example,
                    // Format32bppArgb contains "32" and gets Transparent, while a 24-bit PNG gets
                    // Black.
                    Color transparent = image.PixelFormat.ToString().Contains("32") ? Color.Transparent : Color.Black;
                    this._iconManager.Collection[this._iconInEditIndex].Add(image, transparent);

                    this._iconManager.Sort(this._iconInEditIndex);
                }

                this.UpdateImages();
                // Marks that no edited format is pending.
                this._iconImageInEditIndex = -1;
                
                // The file is deleted and the path cleared, so this edit is read back only once.
                File.Delete(_editedFile);
                this._editedFile = null;
            }
        }

        /// <summary>
        /// Starts the editor chosen in the drop-down on the first selected format, after writing
        /// that format to a watched temporary PNG.
        /// </summary>
        private void OnEditWithItemClick(object sender, EventArgs e)
        {
            if (lstFormats.SelectedIndices.Count > 0)
            {
                ToolStripItem item = sender as ToolStripItem;
                // Items without a tag are matched by their text against the shell edit and open
                // entries. Any other untagged item gets an empty tag.
                string tag = (item.Tag != null ? item.Tag.ToString() : null);

                if (string.IsNullOrEmpty(tag))
                {
                    if      (item.Text == Resources.ShellEditText) tag = Resources.ShellEditExeText;
                    else if (item.Text == Resources.ShellOpenText) tag = Resources.ShellOpenExeText;
                    else tag = string.Empty;
                }

                // The temporary file must exist before the process starts, since it is the
                // process's input.
                GetTempFileToWatch();

                ProcessStartInfo startInfo = new ProcessStartInfo();

                // Shell verbs open the PNG itself through its file association. Any other tag
                // names an editor whose program path comes from ApplicationState, and the PNG path
                // is passed as its argument.
                if (tag == Resources.ShellEditExeText || tag == Resources.ShellOpenExeText)
                {
                    startInfo.Verb = tag;
                    startInfo.FileName = _editedFile;
                }
                else
                {
                    startInfo.FileName  = ApplicationState.State.GetImageEditorFileName(tag);
                    startInfo.Arguments = _editedFile;
                }

                Process.Start(startInfo);
            }
            else
            {
                // With no selected format, only a hint is shown.
                MessageBox.Show(this, Resources.SelectImageToEditText, Resources.SelectImage, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region context menu text boxes
        private void OnWidthToolStripTextBoxClick(object sender, EventArgs e)
        {
            ToolStripTextBox textbox = sender as ToolStripTextBox;
            // Clears the "Width" placeholder when the box is clicked. Typed values are kept.
            if (textbox.Text == "Width")
            {
                textbox.Text = string.Empty;
            }
        }

        private void OnHeightToolStripTextBoxClick(object sender, EventArgs e)
        {
            ToolStripTextBox textbox = sender as ToolStripTextBox;
            // Clears the "Height" placeholder when the box is clicked.
            if (textbox.Text == "Height")
            {
                textbox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Both boxes must parse as whole numbers between 1 and 1024 inclusive. For example, "0",
        /// "2000" or the placeholder "Width" show the warning and add nothing. If the width fails
        /// to parse, the height is not parsed.
        /// </summary>
        private void createIcon32BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1, height = 1;

            if (!int.TryParse(this.width32BitToolStripTextBox.Text, out width) ||
                !int.TryParse(this.height32BitToolStripTextBox.Text, out height) ||
                width < 1 || width > 1024 || height < 1 || height > 1024)
            {
                MessageBox.Show(this, "You have entered an invalid size for this icon.", "Invalid Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            NewIconFormat(width, height, 32);
        }

        /// <summary>
        /// Same checks for the toolbar 8-bit boxes, then adds an 8-bit blank format.
        /// </summary>
        private void createIcon8BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1, height = 1;

            if (!int.TryParse(this.width8BitToolStripTextBox.Text, out width) ||
                !int.TryParse(this.height8BitToolStripTextBox.Text, out height) ||
                width < 1 || width > 1024 || height < 1 || height > 1024)
            {
                MessageBox.Show(this, "You have entered an invalid size for this icon.", "Invalid Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            NewIconFormat(width, height, 8);
        }

        /// <summary>
        /// Same checks for the toolbar 4-bit boxes, then adds a 4-bit blank format.
        /// </summary>
        private void createIcon4BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1, height = 1;

            if (!int.TryParse(this.width4BitToolStripTextBox.Text, out width) ||
                !int.TryParse(this.height4BitToolStripTextBox.Text, out height) ||
                width < 1 || width > 1024 || height < 1 || height > 1024)
            {
                MessageBox.Show(this, "You have entered an invalid size for this icon.", "Invalid Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            NewIconFormat(width, height, 4);
        }

        /// <summary>
        /// Same checks for the context menu 32-bit boxes.
        /// </summary>
        private void createIcon32BitContextMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1, height = 1;

            if (!int.TryParse(this.width32BitContextTextBox.Text, out width) ||
                !int.TryParse(this.height32BitContextTextBox.Text, out height) ||
                width < 1 || width > 1024 || height < 1 || height > 1024)
            {
                MessageBox.Show(this, "You have entered an invalid size for this icon.", "Invalid Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            NewIconFormat(width, height, 32);
        }

        /// <summary>
        /// Same checks for the context menu 8-bit boxes.
        /// </summary>
        private void createIcon8BitContextMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1, height = 1;

            if (!int.TryParse(this.width8BitContextTextBox.Text, out width) ||
                !int.TryParse(this.height8BitContextTextBox.Text, out height) ||
                width < 1 || width > 1024 || height < 1 || height > 1024)
            {
                MessageBox.Show(this, "You have entered an invalid size for this icon.", "Invalid Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            NewIconFormat(width, height, 8);
        }

        /// <summary>
        /// Same checks for the context menu 4-bit boxes.
        /// </summary>
        private void createIcon4BitContextMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1, height = 1;

            if (!int.TryParse(this.width4BitContextTextBox.Text, out width) ||
                !int.TryParse(this.height4BitContextTextBox.Text, out height) ||
                width < 1 || width > 1024 || height < 1 || height > 1024)
            {
                MessageBox.Show(this, "You have entered an invalid size for this icon.", "Invalid Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            NewIconFormat(width, height, 4);
        }
        #endregion

        private void OnWidthToolStripTextBoxLeave(object sender, EventArgs e)
        {
            ToolStripTextBox textbox = sender as ToolStripTextBox;
            // Puts the "Width" placeholder back when the box is left empty, so the click handler
            // can clear it again.
            if (string.IsNullOrEmpty(textbox.Text))
            {
                textbox.Text = "Width";
            }
        }

        private void OnHeightToolStripTextBoxLeave(object sender, EventArgs e)
        {
            ToolStripTextBox textbox = sender as ToolStripTextBox;
            // Puts the "Height" placeholder back when the box is left empty.
            if (string.IsNullOrEmpty(textbox.Text))
            {
                textbox.Text = "Height";
            }
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        /// <summary>
        /// Formats of the focused icon. It is owner-drawn and has the format context menu.
        /// </summary>
        private ListView lstFormats;
        private Label txtZLevel;
        /// <summary>
        /// One item per icon. It is owner-drawn and has the icon context menu.
        /// </summary>
        private ListView lstIcons;
        private ToolStripContainer toolStripContainer1;
        private ToolStripContainer toolStripContainer2;
        private ToolStrip iconToolBar;
        private ToolStripSplitButton btnImageAdd;
        private ToolStripMenuItem toolStripMenuItemAddBlank;
        /// <summary>
        /// Toolbar submenu for 256x256. Exists hides it once all three of its depths are disabled.
        /// </summary>
        private ToolStripMenuItem menu256;
        private ToolStripMenuItem menu256_32;
        private ToolStripMenuItem menu256_8;
        private ToolStripMenuItem menu256_4;
        private ToolStripMenuItem menu128;
        private ToolStripMenuItem menu128_32;
        private ToolStripMenuItem menu128_8;
        private ToolStripMenuItem menu128_4;
        private ToolStripMenuItem menu96;
        private ToolStripMenuItem menu96_32;
        private ToolStripMenuItem menu96_8;
        private ToolStripMenuItem menu96_4;
        private ToolStripMenuItem menu64;
        private ToolStripMenuItem menu64_32;
        private ToolStripMenuItem menu64_8;
        private ToolStripMenuItem menu64_4;
        private ToolStripMenuItem menu48;
        private ToolStripMenuItem menu48_32;
        private ToolStripMenuItem menu48_8;
        private ToolStripMenuItem menu48_4;
        private ToolStripMenuItem menu32;
        private ToolStripMenuItem menu32_32;
        private ToolStripMenuItem menu32_8;
        private ToolStripMenuItem menu32_4;
        private ToolStripMenuItem menu24;
        private ToolStripMenuItem menu24_32;
        private ToolStripMenuItem menu24_8;
        private ToolStripMenuItem menu24_4;
        private ToolStripMenuItem menu16;
        private ToolStripMenuItem menu16_32;
        private ToolStripMenuItem menu16_8;
        private ToolStripMenuItem menu16_4;
        private ToolStripMenuItem generateImageFormatsFromSelectedImageToolStripMenuItem;
        private ToolStripButton btnImageRemove;
        private ToolStripButton btnExport;
        private ToolStripButton btnBackground;
        private ToolStrip collectionToolBar;
        private ToolStripButton btnSave;
        private ToolStripButton btnIconAdd;
        private ToolStripButton btnIconRemove;
        private ToolStripButton btnRename;
        private ToolStripSeparator toolStripSeparator1;
        private ContextMenuStrip iconContextMenu;
        private ToolStripMenuItem addIconToolStripMenuItem;
        private ToolStripMenuItem removeIconsToolStripMenuItem;
        private ToolStripMenuItem renameIconToolStripMenuItem;
        private ToolStripMenuItem copyIconsToolStripMenuItem;
        /// <summary>
        /// Icon thumbnails at 48x48 in 32-bit color, indexed in step with lstIcons.
        /// </summary>
        private ImageList imglstIcons;
        /// <summary>
        /// Filter order is zip, ico, png, bmp. The .ip constructor path relies on it when it
        /// selects index 2.
        /// </summary>
        private SaveFileDialog saveCollectionDialog;
        private OpenFileDialog openCollectionDialog;
        private ImageList imglstFormats;
        private ContextMenuStrip formatContextMenu;
        private ToolStripMenuItem addImageFormatToolStripMenuItem;
        private ToolStripMenuItem x256ToolStripMenuItem;
        /// <summary>
        /// Context counterpart of menu256_32, sharing its Click handler and enabled state.
        /// </summary>
        private ToolStripMenuItem context256_32;
        private ToolStripMenuItem context256_8;
        private ToolStripMenuItem context256_4;
        private ToolStripMenuItem x128ToolStripMenuItem;
        private ToolStripMenuItem context128_32;
        private ToolStripMenuItem context128_8;
        private ToolStripMenuItem context128_4;
        private ToolStripMenuItem x96ToolStripMenuItem;
        private ToolStripMenuItem context96_32;
        private ToolStripMenuItem context96_8;
        private ToolStripMenuItem context96_4;
        private ToolStripMenuItem x64ToolStripMenuItem;
        private ToolStripMenuItem context64_32;
        private ToolStripMenuItem context64_8;
        private ToolStripMenuItem context64_4;
        private ToolStripMenuItem x48ToolStripMenuItem;
        private ToolStripMenuItem context48_32;
        private ToolStripMenuItem context48_8;
        private ToolStripMenuItem context48_4;
        private ToolStripMenuItem x32ToolStripMenuItem;
        private ToolStripMenuItem context32_32;
        private ToolStripMenuItem context32_8;
        private ToolStripMenuItem context32_4;
        private ToolStripMenuItem x24ToolStripMenuItem;
        private ToolStripMenuItem context24_32;
        private ToolStripMenuItem context24_8;
        private ToolStripMenuItem context24_4;
        private ToolStripMenuItem x16ToolStripMenuItem;
        private ToolStripMenuItem context16_32;
        private ToolStripMenuItem context16_8;
        private ToolStripMenuItem context16_4;
        private ToolStripMenuItem removeImageFormatToolStripMenuItem;
        private ToolStripMenuItem generateImageFormatsFromThisImageToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem exportToolStripMenuItem;
        private OpenFileDialog openIconDialog;
        private SaveFileDialog saveImageDialog;
        private TabControl iconControlTabs;
        private TabPage colorizationPage;
        private TabPage previewPage;
        /// <summary>
        /// Preview of the focused format. Its background is toggled by btnBackground_Click.
        /// </summary>
        private ZoomingPictureBox zoomBox;
        /// <summary>
        /// Color editor. Its PropertyChanged event drives OnHueShifterPropertyChanged.
        /// </summary>
        private ImageColorEditor hueShifter;
        private ToolStripMenuItem recolorIconToolStripMenuItem;
        private ToolStripMenuItem pasteMenuItem;
        private ToolStripMenuItem browseForFileToolStripMenuItem;
        /// <summary>
        /// Edit split button. The constructor replaces its designer items with editors listed when
        /// the drop-down opens.
        /// </summary>
        private ToolStripSplitButton editToolStripSplitButton;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem editWithToolStripMenuItem;
        private ToolStripMenuItem customSizeToolStripMenuItem;
        private ToolStripMenuItem bitToolStripMenuItem;
        /// <summary>
        /// Width box of the context 32-bit custom size menu. It starts with the "Width" placeholder
        /// and accepts up to 4 characters.
        /// </summary>
        private ToolStripTextBox width32BitContextTextBox;
        private ToolStripTextBox height32BitContextTextBox;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem createIcon32BitContextMenuItem;
        private ToolStripMenuItem bitToolStripMenuItem1;
        private ToolStripMenuItem bitToolStripMenuItem2;
        private ToolStripTextBox width8BitContextTextBox;
        private ToolStripTextBox height8BitContextTextBox;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem createIcon8BitContextMenuItem;
        private ToolStripTextBox width4BitContextTextBox;
        private ToolStripTextBox height4BitContextTextBox;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem createIcon4BitContextMenuItem;
        private ToolStripMenuItem customSizeToolStripMenuItem1;
        private ToolStripMenuItem bitToolStripMenuItem3;
        private ToolStripTextBox width32BitToolStripTextBox;
        private ToolStripTextBox height32BitToolStripTextBox;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem createIcon32BitToolStripMenuItem;
        private ToolStripMenuItem bitToolStripMenuItem4;
        private ToolStripTextBox width8BitToolStripTextBox;
        private ToolStripTextBox height8BitToolStripTextBox;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem createIcon8BitToolStripMenuItem;
        private ToolStripMenuItem bitToolStripMenuItem5;
        private ToolStripTextBox width4BitToolStripTextBox;
        private ToolStripTextBox height4BitToolStripTextBox;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem createIcon4BitToolStripMenuItem;

        /// <summary>
        /// Builds and wires every control. Its local resources variable is bound to
        /// IconCollectionForm and shadows the field bound to IconForm. It turns on drag and drop,
        /// and connects Load to OnCombinedFormLoad.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(IconCollectionForm));
            this.toolStripContainer1 = new ToolStripContainer();
            this.lstIcons = new ListView();
            this.iconContextMenu = new ContextMenuStrip(this.components);
            this.addIconToolStripMenuItem = new ToolStripMenuItem();
            this.removeIconsToolStripMenuItem = new ToolStripMenuItem();
            this.renameIconToolStripMenuItem = new ToolStripMenuItem();
            this.copyIconsToolStripMenuItem = new ToolStripMenuItem();
            this.recolorIconToolStripMenuItem = new ToolStripMenuItem();
            this.imglstIcons = new ImageList(this.components);
            this.collectionToolBar = new ToolStrip();
            this.btnSave = new ToolStripButton();
            this.btnIconAdd = new ToolStripButton();
            this.btnIconRemove = new ToolStripButton();
            this.btnRename = new ToolStripButton();
            this.toolStripContainer2 = new ToolStripContainer();
            this.formatContextMenu = new ContextMenuStrip(this.components);
            this.addImageFormatToolStripMenuItem = new ToolStripMenuItem();
            this.x256ToolStripMenuItem = new ToolStripMenuItem();
            this.context256_32 = new ToolStripMenuItem();
            this.context256_8 = new ToolStripMenuItem();
            this.context256_4 = new ToolStripMenuItem();
            this.x128ToolStripMenuItem = new ToolStripMenuItem();
            this.context128_32 = new ToolStripMenuItem();
            this.context128_8 = new ToolStripMenuItem();
            this.context128_4 = new ToolStripMenuItem();
            this.x96ToolStripMenuItem = new ToolStripMenuItem();
            this.context96_32 = new ToolStripMenuItem();
            this.context96_8 = new ToolStripMenuItem();
            this.context96_4 = new ToolStripMenuItem();
            this.x64ToolStripMenuItem = new ToolStripMenuItem();
            this.context64_32 = new ToolStripMenuItem();
            this.context64_8 = new ToolStripMenuItem();
            this.context64_4 = new ToolStripMenuItem();
            this.x48ToolStripMenuItem = new ToolStripMenuItem();
            this.context48_32 = new ToolStripMenuItem();
            this.context48_8 = new ToolStripMenuItem();
            this.context48_4 = new ToolStripMenuItem();
            this.x32ToolStripMenuItem = new ToolStripMenuItem();
            this.context32_32 = new ToolStripMenuItem();
            this.context32_8 = new ToolStripMenuItem();
            this.context32_4 = new ToolStripMenuItem();
            this.x24ToolStripMenuItem = new ToolStripMenuItem();
            this.context24_32 = new ToolStripMenuItem();
            this.context24_8 = new ToolStripMenuItem();
            this.context24_4 = new ToolStripMenuItem();
            this.x16ToolStripMenuItem = new ToolStripMenuItem();
            this.context16_32 = new ToolStripMenuItem();
            this.context16_8 = new ToolStripMenuItem();
            this.context16_4 = new ToolStripMenuItem();
            this.customSizeToolStripMenuItem = new ToolStripMenuItem();
            this.bitToolStripMenuItem = new ToolStripMenuItem();
            this.width32BitContextTextBox = new ToolStripTextBox();
            this.height32BitContextTextBox = new ToolStripTextBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.createIcon32BitContextMenuItem = new ToolStripMenuItem();
            this.bitToolStripMenuItem1 = new ToolStripMenuItem();
            this.width8BitContextTextBox = new ToolStripTextBox();
            this.height8BitContextTextBox = new ToolStripTextBox();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.createIcon8BitContextMenuItem = new ToolStripMenuItem();
            this.bitToolStripMenuItem2 = new ToolStripMenuItem();
            this.width4BitContextTextBox = new ToolStripTextBox();
            this.height4BitContextTextBox = new ToolStripTextBox();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.createIcon4BitContextMenuItem = new ToolStripMenuItem();
            this.removeImageFormatToolStripMenuItem = new ToolStripMenuItem();
            this.generateImageFormatsFromThisImageToolStripMenuItem = new ToolStripMenuItem();
            this.copyToolStripMenuItem = new ToolStripMenuItem();
            this.exportToolStripMenuItem = new ToolStripMenuItem();
            this.imglstFormats = new ImageList(this.components);
            this.iconToolBar = new ToolStrip();
            this.editToolStripSplitButton = new ToolStripSplitButton();
            this.editToolStripMenuItem = new ToolStripMenuItem();
            this.editWithToolStripMenuItem = new ToolStripMenuItem();
            this.btnImageAdd = new ToolStripSplitButton();
            this.toolStripMenuItemAddBlank = new ToolStripMenuItem();
            this.menu256 = new ToolStripMenuItem();
            this.menu256_32 = new ToolStripMenuItem();
            this.menu256_8 = new ToolStripMenuItem();
            this.menu256_4 = new ToolStripMenuItem();
            this.menu128 = new ToolStripMenuItem();
            this.menu128_32 = new ToolStripMenuItem();
            this.menu128_8 = new ToolStripMenuItem();
            this.menu128_4 = new ToolStripMenuItem();
            this.menu96 = new ToolStripMenuItem();
            this.menu96_32 = new ToolStripMenuItem();
            this.menu96_8 = new ToolStripMenuItem();
            this.menu96_4 = new ToolStripMenuItem();
            this.menu64 = new ToolStripMenuItem();
            this.menu64_32 = new ToolStripMenuItem();
            this.menu64_8 = new ToolStripMenuItem();
            this.menu64_4 = new ToolStripMenuItem();
            this.menu48 = new ToolStripMenuItem();
            this.menu48_32 = new ToolStripMenuItem();
            this.menu48_8 = new ToolStripMenuItem();
            this.menu48_4 = new ToolStripMenuItem();
            this.menu32 = new ToolStripMenuItem();
            this.menu32_32 = new ToolStripMenuItem();
            this.menu32_8 = new ToolStripMenuItem();
            this.menu32_4 = new ToolStripMenuItem();
            this.menu24 = new ToolStripMenuItem();
            this.menu24_32 = new ToolStripMenuItem();
            this.menu24_8 = new ToolStripMenuItem();
            this.menu24_4 = new ToolStripMenuItem();
            this.menu16 = new ToolStripMenuItem();
            this.menu16_32 = new ToolStripMenuItem();
            this.menu16_8 = new ToolStripMenuItem();
            this.menu16_4 = new ToolStripMenuItem();
            this.customSizeToolStripMenuItem1 = new ToolStripMenuItem();
            this.bitToolStripMenuItem3 = new ToolStripMenuItem();
            this.width32BitToolStripTextBox = new ToolStripTextBox();
            this.height32BitToolStripTextBox = new ToolStripTextBox();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.createIcon32BitToolStripMenuItem = new ToolStripMenuItem();
            this.bitToolStripMenuItem4 = new ToolStripMenuItem();
            this.width8BitToolStripTextBox = new ToolStripTextBox();
            this.height8BitToolStripTextBox = new ToolStripTextBox();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.createIcon8BitToolStripMenuItem = new ToolStripMenuItem();
            this.bitToolStripMenuItem5 = new ToolStripMenuItem();
            this.width4BitToolStripTextBox = new ToolStripTextBox();
            this.height4BitToolStripTextBox = new ToolStripTextBox();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.createIcon4BitToolStripMenuItem = new ToolStripMenuItem();
            this.pasteMenuItem = new ToolStripMenuItem();
            this.browseForFileToolStripMenuItem = new ToolStripMenuItem();
            this.generateImageFormatsFromSelectedImageToolStripMenuItem = new ToolStripMenuItem();
            this.btnImageRemove = new ToolStripButton();
            this.btnExport = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.btnBackground = new ToolStripButton();
            this.splitContainer1 = new SplitContainer();
            this.saveCollectionDialog = new SaveFileDialog();
            this.openCollectionDialog = new OpenFileDialog();
            this.openIconDialog = new OpenFileDialog();
            this.saveImageDialog = new SaveFileDialog();
            this.splitContainer2 = new SplitContainer();
            this.lstFormats = new ListView();
            this.iconControlTabs = new TabControl();
            this.previewPage = new TabPage();
            this.zoomBox = new ZoomingPictureBox();
            this.colorizationPage = new TabPage();
            this.hueShifter = new ImageColorEditor();
            this.txtZLevel = new Label();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.iconContextMenu.SuspendLayout();
            this.collectionToolBar.SuspendLayout();
            this.toolStripContainer2.ContentPanel.SuspendLayout();
            this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer2.SuspendLayout();
            this.formatContextMenu.SuspendLayout();
            this.iconToolBar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.iconControlTabs.SuspendLayout();
            this.previewPage.SuspendLayout();
            this.colorizationPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lstIcons);
            this.toolStripContainer1.ContentPanel.Size = new Size(114, 473);
            this.toolStripContainer1.Dock = DockStyle.Fill;
            this.toolStripContainer1.Location = new Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new Size(114, 498);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.collectionToolBar);
            // 
            // lstIcons
            // 
            this.lstIcons.ContextMenuStrip = this.iconContextMenu;
            this.lstIcons.Dock = DockStyle.Fill;
            this.lstIcons.HideSelection = false;
            this.lstIcons.LargeImageList = this.imglstIcons;
            this.lstIcons.Location = new Point(0, 0);
            this.lstIcons.Name = "lstIcons";
            this.lstIcons.OwnerDraw = true;
            this.lstIcons.Size = new Size(114, 473);
            this.lstIcons.TabIndex = 2;
            this.lstIcons.UseCompatibleStateImageBehavior = false;
            this.lstIcons.DrawItem += new DrawListViewItemEventHandler(this.OnIconsListDrawItem);
            this.lstIcons.SelectedIndexChanged += new EventHandler(this.lstIcons_SelectedIndexChanged);
            this.lstIcons.KeyDown += new KeyEventHandler(this.lstIcons_KeyDown);
            // 
            // iconContextMenu
            // 
            this.iconContextMenu.Items.AddRange(new ToolStripItem[] {
                this.addIconToolStripMenuItem,
                this.removeIconsToolStripMenuItem,
                this.renameIconToolStripMenuItem,
                this.copyIconsToolStripMenuItem,
                this.recolorIconToolStripMenuItem});
            this.iconContextMenu.Name = "iconContextMenu";
            this.iconContextMenu.Size = new Size(151, 114);
            // 
            // addIconToolStripMenuItem
            // 
            this.addIconToolStripMenuItem.Name = "addIconToolStripMenuItem";
            this.addIconToolStripMenuItem.Size = new Size(150, 22);
            this.addIconToolStripMenuItem.Text = "Add Icon";
            this.addIconToolStripMenuItem.Click += new EventHandler(this.addIconToolStripMenuItem_Click);
            // 
            // removeIconsToolStripMenuItem
            // 
            this.removeIconsToolStripMenuItem.Enabled = false;
            this.removeIconsToolStripMenuItem.Name = "removeIconsToolStripMenuItem";
            this.removeIconsToolStripMenuItem.Size = new Size(150, 22);
            this.removeIconsToolStripMenuItem.Text = "Remove Icon(s)";
            this.removeIconsToolStripMenuItem.Click += new EventHandler(this.removeIconsToolStripMenuItem_Click);
            // 
            // renameIconToolStripMenuItem
            // 
            this.renameIconToolStripMenuItem.Enabled = false;
            this.renameIconToolStripMenuItem.Name = "renameIconToolStripMenuItem";
            this.renameIconToolStripMenuItem.Size = new Size(150, 22);
            this.renameIconToolStripMenuItem.Text = "Rename Icon";
            this.renameIconToolStripMenuItem.Click += new EventHandler(this.renameIconToolStripMenuItem_Click);
            // 
            // copyIconsToolStripMenuItem
            // 
            this.copyIconsToolStripMenuItem.Enabled = false;
            this.copyIconsToolStripMenuItem.Name = "copyIconsToolStripMenuItem";
            this.copyIconsToolStripMenuItem.Size = new Size(150, 22);
            this.copyIconsToolStripMenuItem.Text = "Copy Icon(s)";
            this.copyIconsToolStripMenuItem.Click += new EventHandler(this.copyIconsToolStripMenuItem_Click);
            // 
            // recolorIconToolStripMenuItem
            // 
            this.recolorIconToolStripMenuItem.Enabled = false;
            this.recolorIconToolStripMenuItem.Name = "recolorIconToolStripMenuItem";
            this.recolorIconToolStripMenuItem.Size = new Size(150, 22);
            this.recolorIconToolStripMenuItem.Text = "Recolor Icon";
            this.recolorIconToolStripMenuItem.Click += new EventHandler(this.OnRecolorIconClick);
            // 
            // imglstIcons
            // 
            this.imglstIcons.ColorDepth = ColorDepth.Depth32Bit;
            this.imglstIcons.ImageSize = new Size(48, 48);
            this.imglstIcons.TransparentColor = Color.Transparent;
            // 
            // collectionToolBar
            // 
            this.collectionToolBar.Dock = DockStyle.None;
            this.collectionToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.collectionToolBar.Items.AddRange(new ToolStripItem[] {
                this.btnSave,
                this.btnIconAdd,
                this.btnIconRemove,
                this.btnRename});
            this.collectionToolBar.Location = new Point(0, 0);
            this.collectionToolBar.Name = "collectionToolBar";
            this.collectionToolBar.RenderMode = ToolStripRenderMode.System;
            this.collectionToolBar.Size = new Size(114, 25);
            this.collectionToolBar.Stretch = true;
            this.collectionToolBar.TabIndex = 1;
            this.collectionToolBar.Text = "toolStrip1";
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnSave.Enabled = false;
            this.btnSave.Image = (Image)resources.GetObject("btnSave.Image");
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(23, 22);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnIconAdd
            // 
            this.btnIconAdd.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnIconAdd.Image = (Image)resources.GetObject("btnIconAdd.Image");
            this.btnIconAdd.ImageTransparentColor = Color.Magenta;
            this.btnIconAdd.Name = "btnIconAdd";
            this.btnIconAdd.Size = new Size(23, 22);
            this.btnIconAdd.Text = "Add";
            this.btnIconAdd.Click += new EventHandler(this.btnIconAdd_Click);
            // 
            // btnIconRemove
            // 
            this.btnIconRemove.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnIconRemove.Enabled = false;
            this.btnIconRemove.Image = (Image)resources.GetObject("btnIconRemove.Image");
            this.btnIconRemove.ImageTransparentColor = Color.Magenta;
            this.btnIconRemove.Name = "btnIconRemove";
            this.btnIconRemove.Size = new Size(23, 22);
            this.btnIconRemove.Text = "Remove";
            this.btnIconRemove.Click += new EventHandler(this.btnIconRemove_Click);
            // 
            // btnRename
            // 
            this.btnRename.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.btnRename.Enabled = false;
            this.btnRename.Image = (Image)resources.GetObject("btnRename.Image");
            this.btnRename.ImageTransparentColor = Color.Magenta;
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new Size(23, 22);
            this.btnRename.Text = "Rename Icon";
            this.btnRename.ToolTipText = "Rename selected icon";
            this.btnRename.Click += new EventHandler(this.btnRename_Click);
            // 
            // toolStripContainer2
            // 
            this.toolStripContainer2.ContentPanel.Controls.Add(this.splitContainer2);
            this.toolStripContainer2.ContentPanel.Size = new Size(688, 473);
            this.toolStripContainer2.Dock = DockStyle.Fill;
            this.toolStripContainer2.Location = new Point(0, 0);
            this.toolStripContainer2.Name = "toolStripContainer2";
            this.toolStripContainer2.Size = new Size(688, 498);
            this.toolStripContainer2.TabIndex = 4;
            this.toolStripContainer2.Text = "toolStripContainer2";
            this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.iconToolBar);
            // 
            // formatContextMenu
            // 
            this.formatContextMenu.Items.AddRange(new ToolStripItem[] {
                this.addImageFormatToolStripMenuItem,
                this.removeImageFormatToolStripMenuItem,
                this.generateImageFormatsFromThisImageToolStripMenuItem,
                this.copyToolStripMenuItem,
                this.exportToolStripMenuItem});
            this.formatContextMenu.Name = "formatContextMenu";
            this.formatContextMenu.Size = new Size(273, 114);
            this.formatContextMenu.Opening += new CancelEventHandler(this.formatContextMenu_Opening);
            // 
            // addImageFormatToolStripMenuItem
            // 
            this.addImageFormatToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.x256ToolStripMenuItem,
                this.x128ToolStripMenuItem,
                this.x96ToolStripMenuItem,
                this.x64ToolStripMenuItem,
                this.x48ToolStripMenuItem,
                this.x32ToolStripMenuItem,
                this.x24ToolStripMenuItem,
                this.x16ToolStripMenuItem,
                this.customSizeToolStripMenuItem});
            this.addImageFormatToolStripMenuItem.Name = "addImageFormatToolStripMenuItem";
            this.addImageFormatToolStripMenuItem.Size = new Size(272, 22);
            this.addImageFormatToolStripMenuItem.Text = "&Add Image Format";
            // 
            // x256ToolStripMenuItem
            // 
            this.x256ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.context256_32,
                this.context256_8,
                this.context256_4});
            this.x256ToolStripMenuItem.Name = "x256ToolStripMenuItem";
            this.x256ToolStripMenuItem.Size = new Size(152, 22);
            this.x256ToolStripMenuItem.Text = "256x256";
            // 
            // context256_32
            // 
            this.context256_32.Name = "context256_32";
            this.context256_32.Size = new Size(102, 22);
            this.context256_32.Text = "32-bit";
            this.context256_32.Click += new EventHandler(this.menu256_32_Click);
            // 
            // context256_8
            // 
            this.context256_8.Name = "context256_8";
            this.context256_8.Size = new Size(102, 22);
            this.context256_8.Text = "8-bit";
            this.context256_8.Click += new EventHandler(this.menu256_8_Click);
            // 
            // context256_4
            // 
            this.context256_4.Name = "context256_4";
            this.context256_4.Size = new Size(102, 22);
            this.context256_4.Text = "4-bit";
            this.context256_4.Click += new EventHandler(this.menu256_4_Click);
            // 
            // x128ToolStripMenuItem
            // 
            this.x128ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.context128_32,
                this.context128_8,
                this.context128_4});
            this.x128ToolStripMenuItem.Name = "x128ToolStripMenuItem";
            this.x128ToolStripMenuItem.Size = new Size(152, 22);
            this.x128ToolStripMenuItem.Text = "128x128";
            // 
            // context128_32
            // 
            this.context128_32.Name = "context128_32";
            this.context128_32.Size = new Size(102, 22);
            this.context128_32.Text = "32-bit";
            this.context128_32.Click += new EventHandler(this.menu128_32_Click);
            // 
            // context128_8
            // 
            this.context128_8.Name = "context128_8";
            this.context128_8.Size = new Size(102, 22);
            this.context128_8.Text = "8-bit";
            this.context128_8.Click += new EventHandler(this.menu128_8_Click);
            // 
            // context128_4
            // 
            this.context128_4.Name = "context128_4";
            this.context128_4.Size = new Size(102, 22);
            this.context128_4.Text = "4-bit";
            this.context128_4.Click += new EventHandler(this.menu128_4_Click);
            // 
            // x96ToolStripMenuItem
            // 
            this.x96ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.context96_32,
                this.context96_8,
                this.context96_4});
            this.x96ToolStripMenuItem.Name = "x96ToolStripMenuItem";
            this.x96ToolStripMenuItem.Size = new Size(152, 22);
            this.x96ToolStripMenuItem.Text = "96x96";
            // 
            // context96_32
            // 
            this.context96_32.Name = "context96_32";
            this.context96_32.Size = new Size(102, 22);
            this.context96_32.Text = "32-bit";
            this.context96_32.Click += new EventHandler(this.menu96_32_Click);
            // 
            // context96_8
            // 
            this.context96_8.Name = "context96_8";
            this.context96_8.Size = new Size(102, 22);
            this.context96_8.Text = "8-bit";
            this.context96_8.Click += new EventHandler(this.menu96_8_Click);
            // 
            // context96_4
            // 
            this.context96_4.Name = "context96_4";
            this.context96_4.Size = new Size(102, 22);
            this.context96_4.Text = "4-bit";
            this.context96_4.Click += new EventHandler(this.menu96_4_Click);
            // 
            // x64ToolStripMenuItem
            // 
            this.x64ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.context64_32,
                this.context64_8,
                this.context64_4});
            this.x64ToolStripMenuItem.Name = "x64ToolStripMenuItem";
            this.x64ToolStripMenuItem.Size = new Size(152, 22);
            this.x64ToolStripMenuItem.Text = "64x64";
            // 
            // context64_32
            // 
            this.context64_32.Name = "context64_32";
            this.context64_32.Size = new Size(102, 22);
            this.context64_32.Text = "32-bit";
            this.context64_32.Click += new EventHandler(this.menu64_32_Click);
            // 
            // context64_8
            // 
            this.context64_8.Name = "context64_8";
            this.context64_8.Size = new Size(102, 22);
            this.context64_8.Text = "8-bit";
            this.context64_8.Click += new EventHandler(this.menu64_8_Click);
            // 
            // context64_4
            // 
            this.context64_4.Name = "context64_4";
            this.context64_4.Size = new Size(102, 22);
            this.context64_4.Text = "4-bit";
            this.context64_4.Click += new EventHandler(this.menu64_4_Click);
            // 
            // x48ToolStripMenuItem
            // 
            this.x48ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.context48_32,
                this.context48_8,
                this.context48_4});
            this.x48ToolStripMenuItem.Name = "x48ToolStripMenuItem";
            this.x48ToolStripMenuItem.Size = new Size(152, 22);
            this.x48ToolStripMenuItem.Text = "48x48";
            // 
            // context48_32
            // 
            this.context48_32.Name = "context48_32";
            this.context48_32.Size = new Size(102, 22);
            this.context48_32.Text = "32-bit";
            this.context48_32.Click += new EventHandler(this.menu48_32_Click);
            // 
            // context48_8
            // 
            this.context48_8.Name = "context48_8";
            this.context48_8.Size = new Size(102, 22);
            this.context48_8.Text = "8-bit";
            this.context48_8.Click += new EventHandler(this.menu48_8_Click);
            // 
            // context48_4
            // 
            this.context48_4.Name = "context48_4";
            this.context48_4.Size = new Size(102, 22);
            this.context48_4.Text = "4-bit";
            this.context48_4.Click += new EventHandler(this.menu48_4_Click);
            // 
            // x32ToolStripMenuItem
            // 
            this.x32ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.context32_32,
                this.context32_8,
                this.context32_4});
            this.x32ToolStripMenuItem.Name = "x32ToolStripMenuItem";
            this.x32ToolStripMenuItem.Size = new Size(152, 22);
            this.x32ToolStripMenuItem.Text = "32x32";
            // 
            // context32_32
            // 
            this.context32_32.Name = "context32_32";
            this.context32_32.Size = new Size(102, 22);
            this.context32_32.Text = "32-bit";
            this.context32_32.Click += new EventHandler(this.menu32_32_Click);
            // 
            // context32_8
            // 
            this.context32_8.Name = "context32_8";
            this.context32_8.Size = new Size(102, 22);
            this.context32_8.Text = "8-bit";
            this.context32_8.Click += new EventHandler(this.menu32_8_Click);
            // 
            // context32_4
            // 
            this.context32_4.Name = "context32_4";
            this.context32_4.Size = new Size(102, 22);
            this.context32_4.Text = "4-bit";
            this.context32_4.Click += new EventHandler(this.menu32_4_Click);
            // 
            // x24ToolStripMenuItem
            // 
            this.x24ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.context24_32,
                this.context24_8,
                this.context24_4});
            this.x24ToolStripMenuItem.Name = "x24ToolStripMenuItem";
            this.x24ToolStripMenuItem.Size = new Size(152, 22);
            this.x24ToolStripMenuItem.Text = "24x24";
            // 
            // context24_32
            // 
            this.context24_32.Name = "context24_32";
            this.context24_32.Size = new Size(102, 22);
            this.context24_32.Text = "32-bit";
            this.context24_32.Click += new EventHandler(this.menu24_32_Click);
            // 
            // context24_8
            // 
            this.context24_8.Name = "context24_8";
            this.context24_8.Size = new Size(102, 22);
            this.context24_8.Text = "8-bit";
            this.context24_8.Click += new EventHandler(this.menu24_8_Click);
            // 
            // context24_4
            // 
            this.context24_4.Name = "context24_4";
            this.context24_4.Size = new Size(102, 22);
            this.context24_4.Text = "4-bit";
            this.context24_4.Click += new EventHandler(this.menu24_4_Click);
            // 
            // x16ToolStripMenuItem
            // 
            this.x16ToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.context16_32,
                this.context16_8,
                this.context16_4});
            this.x16ToolStripMenuItem.Name = "x16ToolStripMenuItem";
            this.x16ToolStripMenuItem.Size = new Size(152, 22);
            this.x16ToolStripMenuItem.Text = "16x16";
            // 
            // context16_32
            // 
            this.context16_32.Name = "context16_32";
            this.context16_32.Size = new Size(102, 22);
            this.context16_32.Text = "32-bit";
            this.context16_32.Click += new EventHandler(this.menu16_32_Click);
            // 
            // context16_8
            // 
            this.context16_8.Name = "context16_8";
            this.context16_8.Size = new Size(102, 22);
            this.context16_8.Text = "8-bit";
            this.context16_8.Click += new EventHandler(this.menu16_8_Click);
            // 
            // context16_4
            // 
            this.context16_4.Name = "context16_4";
            this.context16_4.Size = new Size(102, 22);
            this.context16_4.Text = "4-bit";
            this.context16_4.Click += new EventHandler(this.menu16_4_Click);
            // 
            // customSizeToolStripMenuItem
            // 
            this.customSizeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.bitToolStripMenuItem,
                this.bitToolStripMenuItem1,
                this.bitToolStripMenuItem2});
            this.customSizeToolStripMenuItem.Name = "customSizeToolStripMenuItem";
            this.customSizeToolStripMenuItem.Size = new Size(152, 22);
            this.customSizeToolStripMenuItem.Text = "Custom Size";
            // 
            // bitToolStripMenuItem
            // 
            this.bitToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.width32BitContextTextBox,
                this.height32BitContextTextBox,
                this.toolStripSeparator2,
                this.createIcon32BitContextMenuItem});
            this.bitToolStripMenuItem.Name = "bitToolStripMenuItem";
            this.bitToolStripMenuItem.Size = new Size(152, 22);
            this.bitToolStripMenuItem.Text = "32-bit";
            // 
            // width32BitContextTextBox
            // 
            this.width32BitContextTextBox.MaxLength = 4;
            this.width32BitContextTextBox.Name = "width32BitContextTextBox";
            this.width32BitContextTextBox.Size = new Size(100, 21);
            this.width32BitContextTextBox.Text = "Width";
            this.width32BitContextTextBox.ToolTipText = "The width of the icon.";
            this.width32BitContextTextBox.Leave += new EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width32BitContextTextBox.Click += new EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height32BitContextTextBox
            // 
            this.height32BitContextTextBox.MaxLength = 4;
            this.height32BitContextTextBox.Name = "height32BitContextTextBox";
            this.height32BitContextTextBox.Size = new Size(100, 21);
            this.height32BitContextTextBox.Text = "Height";
            this.height32BitContextTextBox.ToolTipText = "The height of the icon.";
            this.height32BitContextTextBox.Leave += new EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height32BitContextTextBox.Click += new EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(157, 6);
            // 
            // createIcon32BitContextMenuItem
            // 
            this.createIcon32BitContextMenuItem.Name = "createIcon32BitContextMenuItem";
            this.createIcon32BitContextMenuItem.Size = new Size(160, 22);
            this.createIcon32BitContextMenuItem.Text = "Create";
            this.createIcon32BitContextMenuItem.Click += new EventHandler(this.createIcon32BitContextMenuItem_Click);
            // 
            // bitToolStripMenuItem1
            // 
            this.bitToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                this.width8BitContextTextBox,
                this.height8BitContextTextBox,
                this.toolStripSeparator3,
                this.createIcon8BitContextMenuItem});
            this.bitToolStripMenuItem1.Name = "bitToolStripMenuItem1";
            this.bitToolStripMenuItem1.Size = new Size(152, 22);
            this.bitToolStripMenuItem1.Text = "8-bit";
            // 
            // width8BitContextTextBox
            // 
            this.width8BitContextTextBox.MaxLength = 4;
            this.width8BitContextTextBox.Name = "width8BitContextTextBox";
            this.width8BitContextTextBox.Size = new Size(100, 21);
            this.width8BitContextTextBox.Text = "Width";
            this.width8BitContextTextBox.ToolTipText = "The width of the icon.";
            this.width8BitContextTextBox.Leave += new EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width8BitContextTextBox.Click += new EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height8BitContextTextBox
            // 
            this.height8BitContextTextBox.MaxLength = 4;
            this.height8BitContextTextBox.Name = "height8BitContextTextBox";
            this.height8BitContextTextBox.Size = new Size(100, 21);
            this.height8BitContextTextBox.Text = "Height";
            this.height8BitContextTextBox.ToolTipText = "The height of the icon.";
            this.height8BitContextTextBox.Leave += new EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height8BitContextTextBox.Click += new EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(157, 6);
            // 
            // createIcon8BitContextMenuItem
            // 
            this.createIcon8BitContextMenuItem.Name = "createIcon8BitContextMenuItem";
            this.createIcon8BitContextMenuItem.Size = new Size(160, 22);
            this.createIcon8BitContextMenuItem.Text = "Create";
            this.createIcon8BitContextMenuItem.Click += new EventHandler(this.createIcon8BitContextMenuItem_Click);
            // 
            // bitToolStripMenuItem2
            // 
            this.bitToolStripMenuItem2.DropDownItems.AddRange(new ToolStripItem[] {
                this.width4BitContextTextBox,
                this.height4BitContextTextBox,
                this.toolStripSeparator4,
                this.createIcon4BitContextMenuItem});
            this.bitToolStripMenuItem2.Name = "bitToolStripMenuItem2";
            this.bitToolStripMenuItem2.Size = new Size(152, 22);
            this.bitToolStripMenuItem2.Text = "4-bit";
            // 
            // width4BitContextTextBox
            // 
            this.width4BitContextTextBox.MaxLength = 4;
            this.width4BitContextTextBox.Name = "width4BitContextTextBox";
            this.width4BitContextTextBox.Size = new Size(100, 21);
            this.width4BitContextTextBox.Text = "Width";
            this.width4BitContextTextBox.ToolTipText = "The width of the icon.";
            this.width4BitContextTextBox.Leave += new EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width4BitContextTextBox.Click += new EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height4BitContextTextBox
            // 
            this.height4BitContextTextBox.MaxLength = 4;
            this.height4BitContextTextBox.Name = "height4BitContextTextBox";
            this.height4BitContextTextBox.Size = new Size(100, 21);
            this.height4BitContextTextBox.Text = "Height";
            this.height4BitContextTextBox.ToolTipText = "The height of the icon.";
            this.height4BitContextTextBox.Leave += new EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height4BitContextTextBox.Click += new EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new Size(157, 6);
            // 
            // createIcon4BitContextMenuItem
            // 
            this.createIcon4BitContextMenuItem.Name = "createIcon4BitContextMenuItem";
            this.createIcon4BitContextMenuItem.Size = new Size(160, 22);
            this.createIcon4BitContextMenuItem.Text = "Create";
            this.createIcon4BitContextMenuItem.Click += new EventHandler(this.createIcon4BitContextMenuItem_Click);
            // 
            // removeImageFormatToolStripMenuItem
            // 
            this.removeImageFormatToolStripMenuItem.Name = "removeImageFormatToolStripMenuItem";
            this.removeImageFormatToolStripMenuItem.Size = new Size(272, 22);
            this.removeImageFormatToolStripMenuItem.Text = "&Remove Image Format(s)";
            this.removeImageFormatToolStripMenuItem.Click += new EventHandler(this.removeImageFormatToolStripMenuItem_Click);
            // 
            // generateImageFormatsFromThisImageToolStripMenuItem
            // 
            this.generateImageFormatsFromThisImageToolStripMenuItem.Name = "generateImageFormatsFromThisImageToolStripMenuItem";
            this.generateImageFormatsFromThisImageToolStripMenuItem.Size = new Size(272, 22);
            this.generateImageFormatsFromThisImageToolStripMenuItem.Text = "&Generate Image Formats from this Image";
            this.generateImageFormatsFromThisImageToolStripMenuItem.Click += new EventHandler(this.generateImageFormatsFromThisImageToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new Size(272, 22);
            this.copyToolStripMenuItem.Text = "&Copy Image";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new Size(272, 22);
            this.exportToolStripMenuItem.Text = "&Export Image(s)";
            this.exportToolStripMenuItem.Click += new EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // imglstFormats
            // 
            this.imglstFormats.ColorDepth = ColorDepth.Depth32Bit;
            this.imglstFormats.ImageSize = new Size(48, 48);
            this.imglstFormats.TransparentColor = Color.Transparent;
            // 
            // iconToolBar
            // 
            this.iconToolBar.Dock = DockStyle.None;
            this.iconToolBar.GripStyle = ToolStripGripStyle.Hidden;
            this.iconToolBar.Items.AddRange(new ToolStripItem[] {
                this.editToolStripSplitButton,
                this.btnImageAdd,
                this.btnImageRemove,
                this.btnExport,
                this.toolStripSeparator1,
                this.btnBackground});
            this.iconToolBar.Location = new Point(0, 0);
            this.iconToolBar.Name = "iconToolBar";
            this.iconToolBar.RenderMode = ToolStripRenderMode.System;
            this.iconToolBar.Size = new Size(688, 25);
            this.iconToolBar.Stretch = true;
            this.iconToolBar.TabIndex = 2;
            this.iconToolBar.Text = "toolStrip1";
            // 
            // editToolStripSplitButton
            // 
            this.editToolStripSplitButton.DropDownItems.AddRange(new ToolStripItem[] {
                this.editToolStripMenuItem,
                this.editWithToolStripMenuItem});
            this.editToolStripSplitButton.Image = (Image)resources.GetObject("editToolStripSplitButton.Image");
            this.editToolStripSplitButton.ImageTransparentColor = Color.Magenta;
            this.editToolStripSplitButton.Name = "editToolStripSplitButton";
            this.editToolStripSplitButton.Size = new Size(57, 22);
            this.editToolStripSplitButton.Text = "Edit";
            this.editToolStripSplitButton.ButtonClick += new EventHandler(this.OnEditClick);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new Size(129, 22);
            this.editToolStripMenuItem.Text = "&Edit";
            this.editToolStripMenuItem.Click += new EventHandler(this.OnEditClick);
            // 
            // editWithToolStripMenuItem
            // 
            this.editWithToolStripMenuItem.Name = "editWithToolStripMenuItem";
            this.editWithToolStripMenuItem.Size = new Size(129, 22);
            this.editWithToolStripMenuItem.Text = "Edit &With...";
            // 
            // btnImageAdd
            // 
            this.btnImageAdd.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemAddBlank,
                this.pasteMenuItem,
                this.browseForFileToolStripMenuItem,
                this.generateImageFormatsFromSelectedImageToolStripMenuItem});
            this.btnImageAdd.Image = (Image)resources.GetObject("btnImageAdd.Image");
            this.btnImageAdd.ImageTransparentColor = Color.Magenta;
            this.btnImageAdd.Name = "btnImageAdd";
            this.btnImageAdd.Size = new Size(58, 22);
            this.btnImageAdd.Text = "Add";
            this.btnImageAdd.ToolTipText = "Add a format";
            this.btnImageAdd.ButtonClick += new EventHandler(this.btnImageAdd_ButtonClick);
            // 
            // toolStripMenuItemAddBlank
            // 
            this.toolStripMenuItemAddBlank.DropDownItems.AddRange(new ToolStripItem[] {
                this.menu256,
                this.menu128,
                this.menu96,
                this.menu64,
                this.menu48,
                this.menu32,
                this.menu24,
                this.menu16,
                this.customSizeToolStripMenuItem1});
            this.toolStripMenuItemAddBlank.Name = "toolStripMenuItemAddBlank";
            this.toolStripMenuItemAddBlank.Size = new Size(191, 22);
            this.toolStripMenuItemAddBlank.Text = "&Add Blank Image Format";
            // 
            // menu256
            // 
            this.menu256.DropDownItems.AddRange(new ToolStripItem[] {
                this.menu256_32,
                this.menu256_8,
                this.menu256_4});
            this.menu256.Name = "menu256";
            this.menu256.Size = new Size(152, 22);
            this.menu256.Text = "256x256";
            // 
            // menu256_32
            // 
            this.menu256_32.Name = "menu256_32";
            this.menu256_32.Size = new Size(102, 22);
            this.menu256_32.Text = "32-bit";
            this.menu256_32.Click += new EventHandler(this.menu256_32_Click);
            // 
            // menu256_8
            // 
            this.menu256_8.Name = "menu256_8";
            this.menu256_8.Size = new Size(102, 22);
            this.menu256_8.Text = "8-bit";
            this.menu256_8.Click += new EventHandler(this.menu256_8_Click);
            // 
            // menu256_4
            // 
            this.menu256_4.Name = "menu256_4";
            this.menu256_4.Size = new Size(102, 22);
            this.menu256_4.Text = "4-bit";
            this.menu256_4.Click += new EventHandler(this.menu256_4_Click);
            // 
            // menu128
            // 
            this.menu128.DropDownItems.AddRange(new ToolStripItem[] {
                this.menu128_32,
                this.menu128_8,
                this.menu128_4});
            this.menu128.Name = "menu128";
            this.menu128.Size = new Size(152, 22);
            this.menu128.Text = "128x128";
            // 
            // menu128_32
            // 
            this.menu128_32.Name = "menu128_32";
            this.menu128_32.Size = new Size(102, 22);
            this.menu128_32.Text = "32-bit";
            this.menu128_32.Click += new EventHandler(this.menu128_32_Click);
            // 
            // menu128_8
            // 
            this.menu128_8.Name = "menu128_8";
            this.menu128_8.Size = new Size(102, 22);
            this.menu128_8.Text = "8-bit";
            this.menu128_8.Click += new EventHandler(this.menu128_8_Click);
            // 
            // menu128_4
            // 
            this.menu128_4.Name = "menu128_4";
            this.menu128_4.Size = new Size(102, 22);
            this.menu128_4.Text = "4-bit";
            this.menu128_4.Click += new EventHandler(this.menu128_4_Click);
            // 
            // menu96
            // 
            this.menu96.DropDownItems.AddRange(new ToolStripItem[] {
                this.menu96_32,
                this.menu96_8,
                this.menu96_4});
            this.menu96.Name = "menu96";
            this.menu96.Size = new Size(152, 22);
            this.menu96.Text = "96x96";
            // 
            // menu96_32
            // 
            this.menu96_32.Name = "menu96_32";
            this.menu96_32.Size = new Size(102, 22);
            this.menu96_32.Text = "32-bit";
            this.menu96_32.Click += new EventHandler(this.menu96_32_Click);
            // 
            // menu96_8
            // 
            this.menu96_8.Name = "menu96_8";
            this.menu96_8.Size = new Size(102, 22);
            this.menu96_8.Text = "8-bit";
            this.menu96_8.Click += new EventHandler(this.menu96_8_Click);
            // 
            // menu96_4
            // 
            this.menu96_4.Name = "menu96_4";
            this.menu96_4.Size = new Size(102, 22);
            this.menu96_4.Text = "4-bit";
            this.menu96_4.Click += new EventHandler(this.menu96_4_Click);
            // 
            // menu64
            // 
            this.menu64.DropDownItems.AddRange(new ToolStripItem[] {
                this.menu64_32,
                this.menu64_8,
                this.menu64_4});
            this.menu64.Name = "menu64";
            this.menu64.Size = new Size(152, 22);
            this.menu64.Text = "64x64";
            // 
            // menu64_32
            // 
            this.menu64_32.Name = "menu64_32";
            this.menu64_32.Size = new Size(102, 22);
            this.menu64_32.Text = "32-bit";
            this.menu64_32.Click += new EventHandler(this.menu64_32_Click);
            // 
            // menu64_8
            // 
            this.menu64_8.Name = "menu64_8";
            this.menu64_8.Size = new Size(102, 22);
            this.menu64_8.Text = "8-bit";
            this.menu64_8.Click += new EventHandler(this.menu64_8_Click);
            // 
            // menu64_4
            // 
            this.menu64_4.Name = "menu64_4";
            this.menu64_4.Size = new Size(102, 22);
            this.menu64_4.Text = "4-bit";
            this.menu64_4.Click += new EventHandler(this.menu64_4_Click);
            // 
            // menu48
            // 
            this.menu48.DropDownItems.AddRange(new ToolStripItem[] {
                this.menu48_32,
                this.menu48_8,
                this.menu48_4});
            this.menu48.Name = "menu48";
            this.menu48.Size = new Size(152, 22);
            this.menu48.Text = "48x48";
            // 
            // menu48_32
            // 
            this.menu48_32.Name = "menu48_32";
            this.menu48_32.Size = new Size(102, 22);
            this.menu48_32.Text = "32-bit";
            this.menu48_32.Click += new EventHandler(this.menu48_32_Click);
            // 
            // menu48_8
            // 
            this.menu48_8.Name = "menu48_8";
            this.menu48_8.Size = new Size(102, 22);
            this.menu48_8.Text = "8-bit";
            this.menu48_8.Click += new EventHandler(this.menu48_8_Click);
            // 
            // menu48_4
            // 
            this.menu48_4.Name = "menu48_4";
            this.menu48_4.Size = new Size(102, 22);
            this.menu48_4.Text = "4-bit";
            this.menu48_4.Click += new EventHandler(this.menu48_4_Click);
            // 
            // menu32
            // 
            this.menu32.DropDownItems.AddRange(new ToolStripItem[] {
                this.menu32_32,
                this.menu32_8,
                this.menu32_4});
            this.menu32.Name = "menu32";
            this.menu32.Size = new Size(152, 22);
            this.menu32.Text = "32x32";
            // 
            // menu32_32
            // 
            this.menu32_32.Name = "menu32_32";
            this.menu32_32.Size = new Size(102, 22);
            this.menu32_32.Text = "32-bit";
            this.menu32_32.Click += new EventHandler(this.menu32_32_Click);
            // 
            // menu32_8
            // 
            this.menu32_8.Name = "menu32_8";
            this.menu32_8.Size = new Size(102, 22);
            this.menu32_8.Text = "8-bit";
            this.menu32_8.Click += new EventHandler(this.menu32_8_Click);
            // 
            // menu32_4
            // 
            this.menu32_4.Name = "menu32_4";
            this.menu32_4.Size = new Size(102, 22);
            this.menu32_4.Text = "4-bit";
            this.menu32_4.Click += new EventHandler(this.menu32_4_Click);
            // 
            // menu24
            // 
            this.menu24.DropDownItems.AddRange(new ToolStripItem[] {
                this.menu24_32,
                this.menu24_8,
                this.menu24_4});
            this.menu24.Name = "menu24";
            this.menu24.Size = new Size(152, 22);
            this.menu24.Text = "24x24";
            // 
            // menu24_32
            // 
            this.menu24_32.Name = "menu24_32";
            this.menu24_32.Size = new Size(102, 22);
            this.menu24_32.Text = "32-bit";
            this.menu24_32.Click += new EventHandler(this.menu24_32_Click);
            // 
            // menu24_8
            // 
            this.menu24_8.Name = "menu24_8";
            this.menu24_8.Size = new Size(102, 22);
            this.menu24_8.Text = "8-bit";
            this.menu24_8.Click += new EventHandler(this.menu24_8_Click);
            // 
            // menu24_4
            // 
            this.menu24_4.Name = "menu24_4";
            this.menu24_4.Size = new Size(102, 22);
            this.menu24_4.Text = "4-bit";
            this.menu24_4.Click += new EventHandler(this.menu24_4_Click);
            // 
            // menu16
            // 
            this.menu16.DropDownItems.AddRange(new ToolStripItem[] {
                this.menu16_32,
                this.menu16_8,
                this.menu16_4});
            this.menu16.Name = "menu16";
            this.menu16.Size = new Size(152, 22);
            this.menu16.Text = "16x16";
            // 
            // menu16_32
            // 
            this.menu16_32.Name = "menu16_32";
            this.menu16_32.Size = new Size(102, 22);
            this.menu16_32.Text = "32-bit";
            this.menu16_32.Click += new EventHandler(this.menu16_32_Click);
            // 
            // menu16_8
            // 
            this.menu16_8.Name = "menu16_8";
            this.menu16_8.Size = new Size(102, 22);
            this.menu16_8.Text = "8-bit";
            this.menu16_8.Click += new EventHandler(this.menu16_8_Click);
            // 
            // menu16_4
            // 
            this.menu16_4.Name = "menu16_4";
            this.menu16_4.Size = new Size(102, 22);
            this.menu16_4.Text = "4-bit";
            this.menu16_4.Click += new EventHandler(this.menu16_4_Click);
            // 
            // customSizeToolStripMenuItem1
            // 
            this.customSizeToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                this.bitToolStripMenuItem3,
                this.bitToolStripMenuItem4,
                this.bitToolStripMenuItem5});
            this.customSizeToolStripMenuItem1.Name = "customSizeToolStripMenuItem1";
            this.customSizeToolStripMenuItem1.Size = new Size(152, 22);
            this.customSizeToolStripMenuItem1.Text = "Custom Size";
            // 
            // bitToolStripMenuItem3
            // 
            this.bitToolStripMenuItem3.DropDownItems.AddRange(new ToolStripItem[] {
                this.width32BitToolStripTextBox,
                this.height32BitToolStripTextBox,
                this.toolStripSeparator5,
                this.createIcon32BitToolStripMenuItem});
            this.bitToolStripMenuItem3.Name = "bitToolStripMenuItem3";
            this.bitToolStripMenuItem3.Size = new Size(152, 22);
            this.bitToolStripMenuItem3.Text = "32-bit";
            // 
            // width32BitToolStripTextBox
            // 
            this.width32BitToolStripTextBox.MaxLength = 4;
            this.width32BitToolStripTextBox.Name = "width32BitToolStripTextBox";
            this.width32BitToolStripTextBox.Size = new Size(100, 21);
            this.width32BitToolStripTextBox.Text = "Width";
            this.width32BitToolStripTextBox.ToolTipText = "The width of the icon.";
            this.width32BitToolStripTextBox.Leave += new EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width32BitToolStripTextBox.Click += new EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height32BitToolStripTextBox
            // 
            this.height32BitToolStripTextBox.MaxLength = 4;
            this.height32BitToolStripTextBox.Name = "height32BitToolStripTextBox";
            this.height32BitToolStripTextBox.Size = new Size(100, 21);
            this.height32BitToolStripTextBox.Text = "Height";
            this.height32BitToolStripTextBox.ToolTipText = "The height of the icon.";
            this.height32BitToolStripTextBox.Leave += new EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height32BitToolStripTextBox.Click += new EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new Size(157, 6);
            // 
            // createIcon32BitToolStripMenuItem
            // 
            this.createIcon32BitToolStripMenuItem.Name = "createIcon32BitToolStripMenuItem";
            this.createIcon32BitToolStripMenuItem.Size = new Size(160, 22);
            this.createIcon32BitToolStripMenuItem.Text = "Create";
            this.createIcon32BitToolStripMenuItem.Click += new EventHandler(this.createIcon32BitToolStripMenuItem_Click);
            // 
            // bitToolStripMenuItem4
            // 
            this.bitToolStripMenuItem4.DropDownItems.AddRange(new ToolStripItem[] {
                this.width8BitToolStripTextBox,
                this.height8BitToolStripTextBox,
                this.toolStripSeparator6,
                this.createIcon8BitToolStripMenuItem});
            this.bitToolStripMenuItem4.Name = "bitToolStripMenuItem4";
            this.bitToolStripMenuItem4.Size = new Size(152, 22);
            this.bitToolStripMenuItem4.Text = "8-bit";
            // 
            // width8BitToolStripTextBox
            // 
            this.width8BitToolStripTextBox.MaxLength = 4;
            this.width8BitToolStripTextBox.Name = "width8BitToolStripTextBox";
            this.width8BitToolStripTextBox.Size = new Size(100, 21);
            this.width8BitToolStripTextBox.Text = "Width";
            this.width8BitToolStripTextBox.ToolTipText = "The width of the icon.";
            this.width8BitToolStripTextBox.Leave += new EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width8BitToolStripTextBox.Click += new EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height8BitToolStripTextBox
            // 
            this.height8BitToolStripTextBox.MaxLength = 4;
            this.height8BitToolStripTextBox.Name = "height8BitToolStripTextBox";
            this.height8BitToolStripTextBox.Size = new Size(100, 21);
            this.height8BitToolStripTextBox.Text = "Height";
            this.height8BitToolStripTextBox.ToolTipText = "The height of the icon.";
            this.height8BitToolStripTextBox.Leave += new EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height8BitToolStripTextBox.Click += new EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new Size(157, 6);
            // 
            // createIcon8BitToolStripMenuItem
            // 
            this.createIcon8BitToolStripMenuItem.Name = "createIcon8BitToolStripMenuItem";
            this.createIcon8BitToolStripMenuItem.Size = new Size(160, 22);
            this.createIcon8BitToolStripMenuItem.Text = "Create";
            this.createIcon8BitToolStripMenuItem.Click += new EventHandler(this.createIcon8BitToolStripMenuItem_Click);
            // 
            // bitToolStripMenuItem5
            // 
            this.bitToolStripMenuItem5.DropDownItems.AddRange(new ToolStripItem[] {
                this.width4BitToolStripTextBox,
                this.height4BitToolStripTextBox,
                this.toolStripSeparator7,
                this.createIcon4BitToolStripMenuItem});
            this.bitToolStripMenuItem5.Name = "bitToolStripMenuItem5";
            this.bitToolStripMenuItem5.Size = new Size(152, 22);
            this.bitToolStripMenuItem5.Text = "4-bit";
            // 
            // width4BitToolStripTextBox
            // 
            this.width4BitToolStripTextBox.MaxLength = 4;
            this.width4BitToolStripTextBox.Name = "width4BitToolStripTextBox";
            this.width4BitToolStripTextBox.Size = new Size(100, 21);
            this.width4BitToolStripTextBox.Text = "Width";
            this.width4BitToolStripTextBox.ToolTipText = "The width of the icon.";
            this.width4BitToolStripTextBox.Leave += new EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width4BitToolStripTextBox.Click += new EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height4BitToolStripTextBox
            // 
            this.height4BitToolStripTextBox.MaxLength = 4;
            this.height4BitToolStripTextBox.Name = "height4BitToolStripTextBox";
            this.height4BitToolStripTextBox.Size = new Size(100, 21);
            this.height4BitToolStripTextBox.Text = "Height";
            this.height4BitToolStripTextBox.ToolTipText = "The height of the icon.";
            this.height4BitToolStripTextBox.Leave += new EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height4BitToolStripTextBox.Click += new EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new Size(157, 6);
            // 
            // createIcon4BitToolStripMenuItem
            // 
            this.createIcon4BitToolStripMenuItem.Name = "createIcon4BitToolStripMenuItem";
            this.createIcon4BitToolStripMenuItem.Size = new Size(160, 22);
            this.createIcon4BitToolStripMenuItem.Text = "Create";
            this.createIcon4BitToolStripMenuItem.Click += new EventHandler(this.createIcon4BitToolStripMenuItem_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = "pasteMenuItem";
            this.pasteMenuItem.Size = new Size(191, 22);
            this.pasteMenuItem.Text = "From Clipboard...";
            this.pasteMenuItem.Click += new EventHandler(this.OnFromClipboardClick);
            // 
            // browseForFileToolStripMenuItem
            // 
            this.browseForFileToolStripMenuItem.Name = "browseForFileToolStripMenuItem";
            this.browseForFileToolStripMenuItem.Size = new Size(191, 22);
            this.browseForFileToolStripMenuItem.Text = "Browse for File...";
            this.browseForFileToolStripMenuItem.Click += new EventHandler(this.OnBrowseForFileClick);
            // 
            // generateImageFormatsFromSelectedImageToolStripMenuItem
            // 
            this.generateImageFormatsFromSelectedImageToolStripMenuItem.Name = "generateImageFormatsFromSelectedImageToolStripMenuItem";
            this.generateImageFormatsFromSelectedImageToolStripMenuItem.Size = new Size(191, 22);
            this.generateImageFormatsFromSelectedImageToolStripMenuItem.Text = "From Selected Icon...";
            this.generateImageFormatsFromSelectedImageToolStripMenuItem.Click += new EventHandler(this.generateImageFormatsFromSelectedImageToolStripMenuItem_Click);
            // 
            // btnImageRemove
            // 
            this.btnImageRemove.Enabled = false;
            this.btnImageRemove.Image = (Image)resources.GetObject("btnImageRemove.Image");
            this.btnImageRemove.ImageTransparentColor = Color.Magenta;
            this.btnImageRemove.Name = "btnImageRemove";
            this.btnImageRemove.Size = new Size(66, 22);
            this.btnImageRemove.Text = "Remove";
            this.btnImageRemove.ToolTipText = "Remove image format";
            this.btnImageRemove.Click += new EventHandler(this.btnImageRemove_Click);
            // 
            // btnExport
            // 
            this.btnExport.Enabled = false;
            this.btnExport.Image = (Image)resources.GetObject("btnExport.Image");
            this.btnExport.ImageTransparentColor = Color.Magenta;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(59, 22);
            this.btnExport.Text = "Export";
            this.btnExport.ToolTipText = "Export image";
            this.btnExport.Click += new EventHandler(this.btnExport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // btnBackground
            // 
            this.btnBackground.Image = (Image)resources.GetObject("btnBackground.Image");
            this.btnBackground.ImageTransparentColor = Color.Magenta;
            this.btnBackground.Name = "btnBackground";
            this.btnBackground.Size = new Size(83, 22);
            this.btnBackground.Text = "Background";
            this.btnBackground.ToolTipText = "Toggle background";
            this.btnBackground.Visible = false;
            this.btnBackground.Click += new EventHandler(this.btnBackground_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.toolStripContainer1);
            this.splitContainer1.Panel1MinSize = 114;
            this.splitContainer1.Panel2.Controls.Add(this.toolStripContainer2);
            this.splitContainer1.Size = new Size(806, 498);
            this.splitContainer1.SplitterDistance = 114;
            this.splitContainer1.TabIndex = 0;
            // 
            // saveCollectionDialog
            // 
            this.saveCollectionDialog.Filter = "Zip Archive (*.zip)|*.zip|Icon File (*.ico)|*.ico|Export as PNG|*.png|Export as BMP|*.bmp";
            this.saveCollectionDialog.ShowHelp = true;
            this.saveCollectionDialog.SupportMultiDottedExtensions = true;
            // 
            // openCollectionDialog
            // 
            this.openCollectionDialog.Filter = "Icon Files (*.ICO)|*.ICO|Icon Collections (*.ICL;*.EXE;*.DLL;*.OCX;*.CPL;*.SRC;*.ZIP;*.IP)|*.ICL;*.EXE;*.DLL;*.OCX;*.CPL;*.SRC;*.ZIP;*.IP";
            this.openCollectionDialog.Title = "Add to Collection...";
            // 
            // openIconDialog
            // 
            this.openIconDialog.Filter = "Images (*.BMP;*.JPG;*.PNG;*.GIF;*.TIF)|*.BMP;*.JPG;*.PNG;*.GIF;*.TIF";
            this.openIconDialog.Title = "Add Image";
            // 
            // saveImageDialog
            // 
            this.saveImageDialog.Filter = "Export as PNG|*.png|Export as BMP|*.bmp";
            this.saveImageDialog.Title = "Export Image";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.FixedPanel = FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.lstFormats);
            this.splitContainer2.Panel2.Controls.Add(this.iconControlTabs);
            this.splitContainer2.Panel2.Controls.Add(this.txtZLevel);
            this.splitContainer2.Size = new Size(688, 473);
            this.splitContainer2.SplitterDistance = 114;
            this.splitContainer2.TabIndex = 3;
            this.splitContainer2.TabStop = false;
            // 
            // lstFormats
            // 
            this.lstFormats.ContextMenuStrip = this.formatContextMenu;
            this.lstFormats.Dock = DockStyle.Fill;
            this.lstFormats.HideSelection = false;
            this.lstFormats.LargeImageList = this.imglstFormats;
            this.lstFormats.Location = new Point(0, 0);
            this.lstFormats.Name = "lstFormats";
            this.lstFormats.OwnerDraw = true;
            this.lstFormats.Size = new Size(114, 473);
            this.lstFormats.TabIndex = 0;
            this.lstFormats.UseCompatibleStateImageBehavior = false;
            this.lstFormats.DrawItem += new DrawListViewItemEventHandler(this.OnFormatsListDrawItem);
            this.lstFormats.SelectedIndexChanged += new EventHandler(this.lstFormats_SelectedIndexChanged);
            this.lstFormats.KeyDown += new KeyEventHandler(this.lstFormats_KeyDown);
            // 
            // iconControlTabs
            // 
            this.iconControlTabs.Controls.Add(this.previewPage);
            this.iconControlTabs.Controls.Add(this.colorizationPage);
            this.iconControlTabs.Dock = DockStyle.Fill;
            this.iconControlTabs.HotTrack = true;
            this.iconControlTabs.Location = new Point(0, 0);
            this.iconControlTabs.Name = "iconControlTabs";
            this.iconControlTabs.SelectedIndex = 0;
            this.iconControlTabs.Size = new Size(570, 473);
            this.iconControlTabs.TabIndex = 19;
            // 
            // previewPage
            // 
            this.previewPage.BackColor = SystemColors.Control;
            this.previewPage.Controls.Add(this.zoomBox);
            this.previewPage.Location = new Point(4, 22);
            this.previewPage.Name = "previewPage";
            this.previewPage.Padding = new Padding(3);
            this.previewPage.Size = new Size(562, 447);
            this.previewPage.TabIndex = 1;
            this.previewPage.Text = "Preview";
            // 
            // zoomBox
            // 
            this.zoomBox.BaseImage = null;
            this.zoomBox.DefaultZoomLevel = 0;
            this.zoomBox.Dock = DockStyle.Fill;
            this.zoomBox.Location = new Point(3, 3);
            this.zoomBox.MinimumSize = new Size(175, 100);
            this.zoomBox.Name = "zoomBox";
            this.zoomBox.Size = new Size(556, 441);
            this.zoomBox.TabIndex = 19;
            this.zoomBox.TabStop = false;
            // 
            // colorizationPage
            // 
            this.colorizationPage.AutoScroll = true;
            this.colorizationPage.Controls.Add(this.hueShifter);
            this.colorizationPage.Location = new Point(4, 22);
            this.colorizationPage.Name = "colorizationPage";
            this.colorizationPage.Padding = new Padding(3);
            this.colorizationPage.Size = new Size(562, 447);
            this.colorizationPage.TabIndex = 0;
            this.colorizationPage.Text = "Coloring";
            this.colorizationPage.UseVisualStyleBackColor = true;
            // 
            // hueShifter
            // 
            this.hueShifter.AutoScroll = true;
            this.hueShifter.BackColor = SystemColors.Control;
            this.hueShifter.BaseImage = null;
            this.hueShifter.Dock = DockStyle.Fill;
            this.hueShifter.Location = new Point(3, 3);
            this.hueShifter.Name = "hueShifter";
            this.hueShifter.Size = new Size(556, 441);
            this.hueShifter.TabIndex = 0;
            this.hueShifter.PropertyChanged += new PropertyChangedEventHandler(this.OnHueShifterPropertyChanged);
            // 
            // txtZLevel
            // 
            this.txtZLevel.AutoSize = true;
            this.txtZLevel.ImeMode = ImeMode.NoControl;
            this.txtZLevel.Location = new Point(3, 2);
            this.txtZLevel.Name = "txtZLevel";
            this.txtZLevel.Size = new Size(0, 13);
            this.txtZLevel.TabIndex = 17;
            // 
            // IconCollectionForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(806, 498);
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "IconCollectionForm";
            this.ShowInTaskbar = false;
            this.Text = "Icon Collection";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.OnCombinedFormLoad);
            this.AllowDrop = true;
            this.DragDrop += new DragEventHandler(this.frmCollection_DragDrop);
            this.DragOver += new DragEventHandler(this.frmCollection_DragOver);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.iconContextMenu.ResumeLayout(false);
            this.collectionToolBar.ResumeLayout(false);
            this.collectionToolBar.PerformLayout();
            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            this.formatContextMenu.ResumeLayout(false);
            this.iconToolBar.ResumeLayout(false);
            this.iconToolBar.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.iconControlTabs.ResumeLayout(false);
            this.previewPage.ResumeLayout(false);
            this.colorizationPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
