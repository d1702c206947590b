/*
 * Hosts one editable icon in an MDI child window. Its image formats are listed on the left, the
 * focused one is previewed on the right, and a coloring tab can rebuild every format from a
 * recolored master image. All icon state lives in the IconCollectionManager, and this form reads
 * and writes only the icon at index 0. After every change (add, remove, recolor or an outside
 * edit), UpdateImages rebuilds the list, the thumbnails, the per-form format registry in
 * ApplicationState and the enabled state of the add-format menus. Images arrive through
 * IconGenerationForm (from a file, the clipboard or an existing format), through NewIconFormat as
 * blank formats, or through a watched temp PNG that an outside editor rewrites. Saving first asks
 * about unapplied coloring, and closing asks again unless that check has already run since the
 * last recolor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.IconLib;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using IconDeveloper.Properties;
using System.Security;
using System.Security.Permissions;
using System.Security.AccessControl;

namespace IconDeveloper
{
    public partial class IconForm : Form, ISaveable, IIconCollectionForm
    {
        /// <summary>
        /// Full path that Save writes to. It stays null until a file is opened or SaveAs picks one,
        /// and while it is null Save falls through to SaveAs.
        /// </summary>
        private string openedfile;
        /// <summary>
        /// Path of the temp PNG handed to an outside editor; null or empty when no edit is in
        /// progress.
        /// </summary>
        private string _editedFile;
        /// <summary>
        /// Holds the icon being edited; only the icon at index 0 is read or written by this form.
        /// </summary>
        private IconCollectionManager _iconManager = new IconCollectionManager();
        /// <summary>
        /// Used only to fetch the background image that the Background button toggles behind the
        /// preview.
        /// </summary>
        private ComponentResourceManager resources = new ComponentResourceManager(typeof(IconForm));
        /// <summary>
        /// Set whenever CheckColoringDirtiness runs and cleared whenever the coloring base image
        /// changes. OnFormClosing reads it so it asks about unapplied coloring only when no save
        /// has asked since the last recolor.
        /// </summary>
        private bool _dirtyChecked;
        /// <summary>
        /// List index of the image sent to an outside editor, so OnFileChanged knows which image to
        /// replace; -1 when none is out for editing.
        /// </summary>
        private int _iconImageInEditIndex = -1;
        /// <summary>
        /// Watches _editedFile. Replaced by the next edit and disposed with the window.
        /// </summary>
        private FileSystemWatcher watchTempFile;

        /// <summary>
        /// Setup shared by every constructor: builds the designer controls, joins the MDI parent,
        /// and picks the starting folders of the open and save dialogs.
        /// </summary>
        public IconForm(Form frm)
        {
            InitializeComponent();
            this.MdiParent = frm;
            // Drops the designer's fixed Edit and Edit With entries. The list is rebuilt from
            // Preferences by ListEditors each time the drop-down opens, so later changes to
            // Preferences appear without reopening the form.
            this.btnEdit.DropDownItems.Clear();
            // The entries are listed anew at each opening.
            this.btnEdit.DropDownOpening += delegate { ListEditors(this.btnEdit, OnEditWithItemClick); };
            // Both dialogs get the same filter resource, which replaces the filters set in the
            // designer.
            openIconDialog.Filter = IconDeveloper.Properties.Resources.PngFileFilter;
            saveImageDialog.Filter = IconDeveloper.Properties.Resources.PngFileFilter;
            // A stored location equal to the default package location resource stands for a folder
            // under Common Documents, so it must be resolved to a real path before use.
            if ((ApplicationState.State.OpenFileLocation == IconDeveloper.Properties.Resources.DefaultIconPackagerPackageLocation) ||
                (ApplicationState.State.SaveFileLocation == IconDeveloper.Properties.Resources.DefaultIconPackagerPackageLocation))
            {
                // 260 characters is the MAX_PATH buffer size that SHGetFolderPath fills.
                StringBuilder commonDocuments = new StringBuilder(260);
                SHGetFolderPathWrapper.SHGetFolderPath(IntPtr.Zero,
                    CSIDL.CSIDL_COMMON_DOCUMENTS, IntPtr.Zero, SHGetFolderPathWrapper.SHGFP_TYPE_CURRENT, commonDocuments);
                // Joins the resolved Common Documents path with the stored relative location.
                string iconPackageFolder = Path.Combine(commonDocuments.ToString(), IconDeveloper.Properties.Resources.DefaultIconPackagerPackageLocation);
                // If that folder does not exist, neither dialog's InitialDirectory is set here.
                if (Directory.Exists(iconPackageFolder))
                {
                    // Only a location that holds the default value is swapped for the resolved
                    // folder; the other keeps its stored path.
                    if (ApplicationState.State.OpenFileLocation == IconDeveloper.Properties.Resources.DefaultIconPackagerPackageLocation)
                    {
                        this.openIconDialog.InitialDirectory = iconPackageFolder;
                    }
                    else
                    {
                        this.openIconDialog.InitialDirectory = ApplicationState.State.OpenFileLocation;
                    }
                    if (ApplicationState.State.SaveFileLocation == IconDeveloper.Properties.Resources.DefaultIconPackagerPackageLocation)
                    {
                        this.saveIconDialog.InitialDirectory = iconPackageFolder;
                    }
                    else
                    {
                        this.saveIconDialog.InitialDirectory = ApplicationState.State.SaveFileLocation;
                    }
                    return;
                }
            }                
            else
            {
                // Neither location is the default, so both stored paths are used as they stand.
                this.openIconDialog.InitialDirectory = ApplicationState.State.OpenFileLocation;
                this.saveIconDialog.InitialDirectory = ApplicationState.State.SaveFileLocation;
            }
        }

        /// <summary>
        /// Opens an icon file. The file's first icon becomes this form's icon, renamed after the
        /// file, and the form starts in the saved state.
        /// </summary>
        public IconForm(string filename, Form frm)
            : this(frm)
        {
            try
            {
                if (filename == null)
                {
                    // Thrown inside the try so the catch below still detaches the form before the
                    // exception reaches the caller.
                    throw new ArgumentNullException("filename");
                }
                openedfile = filename;
                MultiIcon multiIcon = new MultiIcon();
                multiIcon.Load(filename);
                // Renaming the icon after the file makes IconCollectionName and the save dialog's
                // default show the file name rather than the name stored in the file.
                multiIcon[0].Name = Path.GetFileName(filename);
                saveIconDialog.FileName = multiIcon[0].Name;
                // Only multiIcon[0] is kept; any further icons in the file are not added.
                _iconManager.Add(multiIcon[0], 0);
                // Marks the freshly loaded icon as unchanged, so the Saved property reports true
                // until something is edited.
                _iconManager.Saved = true;
                // The MultiIcon is emptied once its first icon has been passed to the manager.
                multiIcon.Clear();
                UpdateImages();
                // The title shows the full path, formatted through the IconFormTitleFormat
                // resource.
                this.Text = string.Format(Resources.IconFormTitleFormat, filename);
            }
            catch
            {
                // On any exception from loading or from the steps after it, the form forgets the
                // path and leaves the MDI parent before rethrowing, so the half-built window is
                // not left inside the parent.
                openedfile = null;
                this.MdiParent = null;
                throw;
            }
        }

        /// <summary>
        /// Builds a form around an icon already in memory. Given null, it lets the user build an
        /// icon from an image file instead.
        /// </summary>
        public IconForm(SingleIcon singleIcon, Form frm)
            : this(frm)
        {
            if (singleIcon != null)
            {
                saveIconDialog.FileName = singleIcon.Name;
                _iconManager.Add(singleIcon, 0);
            }
            else
            {
                // The manager is still empty here, so AddImage opens the file dialog and runs
                // IconGenerationForm, which is given this form.
                AddImage();
            }
            
            // The count check covers both outcomes: the count stays 0 when the dialog was
            // cancelled, which gives an empty Untitled form.
            if (_iconManager.Count > 0)
            {
                UpdateImages();
                this.Text = string.Format(Resources.IconFormTitleFormat, this._iconManager.GetIconAtIndex(0).Name);
            }
            else
            {
                this.Text = string.Format(IconDeveloper.Properties.Resources.IconFormTitleFormat, IconDeveloper.Properties.Resources.UntitledText);
            }
        }

        /// <summary>
        /// Adds a whole icon from outside, for example from a dropped file. The first icon added
        /// also sets the window title and the save dialog's default name.
        /// </summary>
        public void Add(SingleIcon singleIcon)
        {
            if (singleIcon == null)
            {
                // Null is rejected before any state changes.
                throw new ArgumentNullException("singleIcon");
            }
            // Only the first icon sets the title and default file name; later icons do not rename
            // the form.
            if (_iconManager.Count == 0)
            {
                this.Text = string.Format(Resources.IconFormTitleFormat, singleIcon.Name);
                saveIconDialog.FileName = singleIcon.Name;
            }
            try
            {         
                _iconManager.Add(singleIcon, 0);
                // The coloring editor gets a base image only once; later adds leave the current
                // coloring source as it is.
                if (hueShifter.BaseImage == null)
                {
                    // The largest image at the highest bit depth gives the coloring tab the most
                    // detail to work from.
                    hueShifter.BaseImage = _iconManager.GetLargestImageAtHighestBitDepth(0).Transparent;
                }
                this.UpdateImages();
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not rethrown, so a caller adding several
                // icons in a loop carries on with the next one.
                MessageBox.Show(this, ex.Message, IconDeveloper.Properties.Resources.ErrorAddingIcon, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds every view of the icon at index 0 from the manager. It must run after any
        /// change to the manager so that list index i, thumbnail index i and image index i stay
        /// equal; drawing, selection, editing and removal all rely on that.
        /// </summary>
        private void UpdateImages()
        {
            try
            {
                int index = 0;
                // Both lists are cleared together so their indices line up again when they are
                // refilled below.
                lstFormats.Clear();
                imglstFormats.Images.Clear();
                // The first refresh turns on Save and Export and tells ApplicationState that
                // saving is possible; later refreshes skip this block.
                if (!btnSave.Enabled)
                {
                    ApplicationState.State.SaveEnabled = true;
                    btnSave.Enabled = true;
                    btnExport.Enabled = true;
                }
                // Resets every fixed-size add-format entry to its default state before Exists
                // disables the formats the icon already has.
                EnableContext();
                // The form's entries in the ApplicationState format registry are emptied here and
                // refilled below, so they match the current images.
                if (ApplicationState.State.ImageFormatDictionaryContainsKey(this))
                {
                    ApplicationState.State.ClearImageFormatEntriesForForm(this);
                }
                if (this._iconManager.GetIconAtIndex(0).Count > 0)
                {
                    foreach (IconImage curIconImage in this._iconManager.GetIconAtIndex(0))
                    {
                        // Disables the menu entries for a size and depth already present, so the
                        // fixed-size menus cannot add the same format twice.
                        this.Exists(curIconImage.Size.Width, IconCollectionManager.GetFriendlyBitDepth(curIconImage.PixelFormat, false));
                        // Each registry entry is keyed by the image's hash code as a string,
                        // together with its size and its short bit-depth text.
                        ApplicationState.State.AddImageFormatEntry(this, new ImageFormatEntry(curIconImage.GetHashCode().ToString(), curIconImage.Size, IconCollectionManager.GetFriendlyBitDepth(curIconImage.PixelFormat, false)));
                        // The image list holds thumbnails at its fixed 48x48 size; smaller formats
                        // are drawn from the original image in OnFormatsListDrawItem instead.
                        this.imglstFormats.Images.Add(curIconImage.Transparent);
                        string bitDepth = IconCollectionManager.GetFriendlyBitDepth(curIconImage.PixelFormat, true);
                        // The caption is built from the IconFormatFormat resource using width,
                        // height and the long bit-depth text.
                        string itemName = string.Format(Resources.IconFormatFormat, curIconImage.Size.Width, curIconImage.Size.Height, bitDepth);
                        // The item is added with the image index it was added at, so item index,
                        // thumbnail index and image index are all the same.
                        lstFormats.Items.Add(itemName, index);
                        index++;
                    }
                    // After a rebuild the preview shows the first image, whatever was selected
                    // before.
                    zoomBox.BaseImage = this._iconManager.GetIconAtIndex(0)[0].Transparent;
                }
                else
                {
                    // With no images left, both the preview and the coloring editor are emptied.
                    zoomBox.BaseImage = null;
                    hueShifter.BaseImage = null;
                }
                // With exactly one format left, the toolbar Remove button is off; with zero or
                // several it is on.
                if (lstFormats.Items.Count == 1)
                {
                    this.btnRemove.Enabled = false;
                }
                else
                {
                    this.btnRemove.Enabled = true;
                }
                // Recoloring needs at least one listed image.
                recolorIconToolStripMenuItem.Enabled = (lstFormats.Items.Count > 0);
            }
            catch (Exception ex)
            {
                // Any failure during the rebuild is shown to the user and swallowed, which can
                // leave the views only partly rebuilt.
                MessageBox.Show(this, ex.Message, "ErrorUpdateImages", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Owner-draws one format tile: it draws the background and highlight, then a horizontally
        /// centred image, then the caption at the bottom.
        /// </summary>
        private void OnFormatsListDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // With DrawDefault false, only what this method draws appears on the tile.
            e.DrawDefault = false;
            e.DrawBackground();
            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            }

            Image img = null;
            int yPosition = e.Bounds.Y;
            // The list item index is used as the image index, which holds because UpdateImages
            // adds items in image order.
            if (this._iconManager.GetIconAtIndex(0)[e.ItemIndex].Size.Width < 48)
            {
                // Formats narrower than 48 pixels are drawn at their own size from the real image,
                // rather than from the 48x48 thumbnail, which would enlarge them.
                img = this._iconManager.GetIconAtIndex(0)[e.ItemIndex].Transparent;
                // Moves the image down by a third of the spare height. For a tile 80 pixels high
                // and a 16-pixel image, the offset is (80 - 16) / 3 = 21 pixels below the top.
                yPosition = yPosition + (e.Bounds.Height - img.Height) / 3;
            }
            else
            {
                // Formats 48 pixels wide or wider use the thumbnail, which the image list has
                // already fitted to 48x48.
                img = imglstFormats.Images[e.ItemIndex];
            }

            // Centres the image horizontally. For a tile 100 wide and an image 48 wide, the x
            // offset is (100 - 48) / 2 = 26.
            Point location = new Point(e.Bounds.X + (e.Bounds.Width - img.Width) / 2, yPosition);
            e.Graphics.DrawImageUnscaled(img, location);
            // The caption wraps and sits at the bottom of the tile, under the image.
            e.DrawText(TextFormatFlags.WordBreak | TextFormatFlags.HorizontalCenter | TextFormatFlags.Bottom);
        }

        /// <summary>
        /// Restores the default state of the fixed-size add-format entries on both the toolbar and
        /// the context menu; UpdateImages then calls Exists once per image.
        /// </summary>
        private void EnableContext()
        {
            // The 256, 96, 48, 32 and 16 sizes start enabled and visible, while 128, 64 and 24
            // start disabled and hidden. Exists only disables and hides, so those three stay
            // hidden.
            this.context256_32.Enabled = true;
            this.context256_8.Enabled = true;
            this.context256_4.Enabled = true;
            this.menu256_32.Enabled = true;
            this.menu256_8.Enabled = true;
            this.menu256_4.Enabled = true;
            this.menu256.Visible = true;
            this.x256ToolStripMenuItem.Visible = true;
            this.context128_32.Enabled = false;
            this.context128_8.Enabled = false;
            this.context128_4.Enabled = false;
            this.menu128_32.Enabled = false;
            this.menu128_8.Enabled = false;
            this.menu128_4.Enabled = false;
            this.menu128.Visible = false;
            this.x128ToolStripMenuItem.Visible = false;
            this.context96_32.Enabled = true;
            this.context96_8.Enabled = true;
            this.context96_4.Enabled = true;
            this.menu96_32.Enabled = true;
            this.menu96_8.Enabled = true;
            this.menu96_4.Enabled = true;
            this.menu96.Visible = true;
            this.x96ToolStripMenuItem.Visible = true;
            this.context64_32.Enabled = false;
            this.context64_8.Enabled = false;
            this.context64_4.Enabled = false;
            this.menu64_32.Enabled = false;
            this.menu64_8.Enabled = false;
            this.menu64_4.Enabled = false;
            this.menu64.Visible = false;
            this.x64ToolStripMenuItem.Visible = false;
            this.context48_32.Enabled = true;
            this.context48_8.Enabled = true;
            this.context48_4.Enabled = true;
            this.menu48_32.Enabled = true;
            this.menu48_8.Enabled = true;
            this.menu48_4.Enabled = true;
            this.menu48.Visible = true;
            this.x48ToolStripMenuItem.Visible = true;
            this.context32_32.Enabled = true;
            this.context32_8.Enabled = true;
            this.context32_4.Enabled = true;
            this.menu32_32.Enabled = true;
            this.menu32_8.Enabled = true;
            this.menu32_4.Enabled = true;
            this.menu32.Visible = true;
            this.x32ToolStripMenuItem.Visible = true;
            this.context24_32.Enabled = false;
            this.context24_8.Enabled = false;
            this.context24_4.Enabled = false;
            this.menu24_32.Enabled = false;
            this.menu24_8.Enabled = false;
            this.menu24_4.Enabled = false;
            this.menu24.Visible = false;
            this.x24ToolStripMenuItem.Visible = false;
            this.context16_32.Enabled = true;
            this.context16_8.Enabled = true;
            this.context16_4.Enabled = true;
            this.menu16_32.Enabled = true;
            this.menu16_8.Enabled = true;
            this.menu16_4.Enabled = true;
            this.menu16.Visible = true;
            this.x16ToolStripMenuItem.Visible = true;
        }
        
        /// <summary>
        /// Disables the toolbar and context entries for one size and bit depth. Once all three
        /// depths of a size are disabled, that size's submenus are hidden.
        /// </summary>
        private void Exists(int size, string bit)
        {
            // Sizes other than the eight menu sizes, such as custom sizes, change nothing.
            switch (size)
            {
                case 256:
                    // The bit text must equal "32", "8" or "4"; any other value leaves the entries
                    // enabled.
                    if (bit == "32")
                    {
                        this.context256_32.Enabled = false;
                        this.menu256_32.Enabled = false;
                    }
                    if (bit == "8")
                    {
                        this.context256_8.Enabled = false;
                        this.menu256_8.Enabled = false;
                    }
                    if (bit == "4")
                    {
                        this.context256_4.Enabled = false;
                        this.menu256_4.Enabled = false;
                    }
                    // Example: an icon holding 256x256 at 32 and 8 bit still shows the 256
                    // submenus with only 4-bit enabled. Adding a 4-bit 256x256 image hides them.
                    if (!(this.context256_32.Enabled | this.context256_8.Enabled | this.context256_4.Enabled))
                    {
                        this.x256ToolStripMenuItem.Visible = false;
                        this.menu256.Visible = false;
                    }
                    break;

                case 128:
                    if (bit == "32")
                    {
                        this.context128_32.Enabled = false;
                        this.menu128_32.Enabled = false;
                    }
                    if (bit == "8")
                    {
                        this.context128_8.Enabled = false;
                        this.menu128_8.Enabled = false;
                    }
                    if (bit == "4")
                    {
                        this.context128_4.Enabled = false;
                        this.menu128_4.Enabled = false;
                    }
                    // EnableContext has already disabled all three 128 entries before Exists runs,
                    // so this test always hides the 128 submenus; the same holds for 64 and 24.
                    if (!(this.context128_32.Enabled | this.context128_8.Enabled | this.context128_4.Enabled))
                    {
                        this.x128ToolStripMenuItem.Visible = false;
                        this.menu128.Visible = false;
                    }
                    break;

                case 96:
                    if (bit == "32")
                    {
                        this.context96_32.Enabled = false;
                        this.menu96_32.Enabled = false;
                    }
                    if (bit == "8")
                    {
                        this.context96_8.Enabled = false;
                        this.menu96_8.Enabled = false;
                    }
                    if (bit == "4")
                    {
                        this.context96_4.Enabled = false;
                        this.menu96_4.Enabled = false;
                    }
                    if (!(this.context96_32.Enabled | this.context96_8.Enabled | this.context96_4.Enabled))
                    {
                        this.x96ToolStripMenuItem.Visible = false;
                        this.menu96.Visible = false;
                    }
                    break;

                case 64:
                    if (bit == "32")
                    {
                        this.context64_32.Enabled = false;
                        this.menu64_32.Enabled = false;
                    }
                    if (bit == "8")
                    {
                        this.context64_8.Enabled = false;
                        this.menu64_8.Enabled = false;
                    }
                    if (bit == "4")
                    {
                        this.context64_4.Enabled = false;
                        this.menu64_4.Enabled = false;
                    }
                    if (!(this.context64_32.Enabled | this.context64_8.Enabled | this.context64_4.Enabled))
                    {
                        this.x64ToolStripMenuItem.Visible = false;
                        this.menu64.Visible = false;
                    }
                    break;

                case 48:
                    if (bit == "32")
                    {
                        this.context48_32.Enabled = false;
                        this.menu48_32.Enabled = false;                        
                    }
                    if (bit == "8")
                    {
                        this.context48_8.Enabled = false;
                        this.menu48_8.Enabled = false;
                    }
                    if (bit == "4")
                    {
                        this.context48_4.Enabled = false;
                        this.menu48_4.Enabled = false;
                    }
                    if (!(this.context48_32.Enabled | this.context48_8.Enabled | this.context48_4.Enabled))
                    {
                        this.x48ToolStripMenuItem.Visible = false;
                        this.menu48.Visible = false;
                    }
                    break;

                case 32:
                    if (bit == "32")
                    {
                        this.context32_32.Enabled = false;
                        this.menu32_32.Enabled = false;
                    }
                    if (bit == "8")
                    {
                        this.context32_8.Enabled = false;
                        this.menu32_8.Enabled = false;
                    }
                    if (bit == "4")
                    {
                        this.context32_4.Enabled = false;
                        this.menu32_4.Enabled = false;
                    }
                    if (!(this.context32_32.Enabled | this.context32_8.Enabled | this.context32_4.Enabled))
                    {
                        this.x32ToolStripMenuItem.Visible = false;
                        this.menu32.Visible = false;
                    }
                    break;

                case 24:
                    if (bit == "32")
                    {
                        this.context24_32.Enabled = false;
                        this.menu24_32.Enabled = false;
                    }
                    if (bit == "8")
                    {
                        this.context24_8.Enabled = false;
                        this.menu24_8.Enabled = false;
                    }
                    if (bit == "4")
                    {
                        this.context24_4.Enabled = false;
                        this.menu24_4.Enabled = false;
                    }
                    if (!(this.context24_32.Enabled | this.context24_8.Enabled | this.context24_4.Enabled))
                    {
                        this.x24ToolStripMenuItem.Visible = false;
                        this.menu24.Visible = false;
                    }
                    break;

                case 16:
                    if (bit == "32")
                    {
                        this.context16_32.Enabled = false;
                        this.menu16_32.Enabled = false;
                    }
                    if (bit == "8")
                    {
                        this.context16_8.Enabled = false;
                        this.menu16_8.Enabled = false;
                    }
                    if (bit == "4")
                    {
                        this.context16_4.Enabled = false;
                        this.menu16_4.Enabled = false;
                    }
                    if (!(context16_32.Enabled | context16_8.Enabled | context16_4.Enabled))
                    {
                        this.x16ToolStripMenuItem.Visible = false;
                        this.menu16.Visible = false;
                    }
                    break;              
            }
        }

        /// <summary>
        /// Writes the icon to openedfile, or asks for a path first when there is none.
        /// </summary>
        public void Save()
        {
            // Depending on the user's answer, unapplied coloring is applied or left out; Cancel
            // stops the save and nothing is written.
            if (CheckColoringDirtiness())
            {
                if (!string.IsNullOrEmpty(openedfile))
                {
                    // Only the icon at index 0 is written.
                    _iconManager.GetIconAtIndex(0).Save(openedfile);
                    _iconManager.Saved = true;
                }
                else
                {
                    // SaveAs calls back into Save once a path is chosen, so the coloring check
                    // runs again on that call.
                    this.SaveAs();
                }
            }
        }

        /// <summary>
        /// Asks for a path and, if the user confirms, renames the window, the icon and any hosting
        /// tab before saving through Save.
        /// </summary>
        public void SaveAs()
        {
            if (this.saveIconDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Remembers the folder for the next save dialog.
                ApplicationState.State.SaveFileLocation = Path.GetDirectoryName(saveIconDialog.FileName);
                openedfile = saveIconDialog.FileName;

                this.Text = string.Format(Resources.IconFormTitleFormat, openedfile);

                // The icon's name follows the chosen file, so IconCollectionName, which is used
                // for the tab caption below, reflects the new file.
                _iconManager.GetIconAtIndex(0).Name = Path.GetFileName(openedfile);
                // A TabPage stored in Tag is updated with the new collection name as its caption.
                if ((this.Tag != null) && (this.Tag is TabPage))
                {
                    (this.Tag as TabPage).Text = this.IconCollectionName;
                }

                // openedfile is now set, so Save writes the file instead of coming back here.
                Save();
            }
        }

        /// <summary>
        /// Returns false only when the user cancels. Yes applies the pending coloring, and No
        /// leaves the icon as it is.
        /// </summary>
        private bool CheckColoringDirtiness()
        {
            // Set even when nothing is dirty or the user cancels, which stops OnFormClosing from
            // asking a second time.
            _dirtyChecked = true;
            if (hueShifter.Dirty)
            {
                DialogResult result = MessageBox.Show(
                    this, 
                    String.Format(Resources.UnappliedColoringChangesFormatText, IconCollectionName), 
                    Resources.UnappliedColoringChanges, 
                    MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    hueShifter.Apply();
                }
                else if (result == DialogResult.Cancel)
                {
                    return false;
                }              
            }
            return true;
        }

        /// <summary>
        /// Removes the selected formats from the icon, asking first when more than one is selected,
        /// then selects a neighbouring format.
        /// </summary>
        public void RemoveImage()
        {
            // A SelectedIndexCollection built over the list view gives its current selection.
            ListView.SelectedIndexCollection indexes = new ListView.SelectedIndexCollection(this.lstFormats);
            if (indexes.Count > 1)
            {
                if (
                    MessageBox.Show(
                        this,
                        Resources.RemoveImageFormatsConfirmationText,
                        Resources.RemoveConfirmation,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.No
                   )
                {
                    return;
                }
            }
            int[] indices = new int[indexes.Count];
            indexes.CopyTo(indices, 0);
            // Removal runs from the end of the selection. With ascending indices, higher images go
            // first, so the lower indices still point at the right images.
            Array.Reverse(indices);
            foreach (int currentIndex in indices)
            {
                this._iconManager.RemoveIconImageAt(0, currentIndex);
            }
            // The rebuild clears the list, so the old selection is gone and has to be set again
            // below.
            UpdateImages();
            if (this.lstFormats.Items.Count > 0 && indices.Length > 0)
            {
                int newSelectedIndex = 0;
                // After the reversal, the last element is the first index in the original
                // selection.
                int minIndex = indices[indices.Length - 1];
                // Example: if the first removed index was 2 and three items remain, item 1 is
                // selected; if it was 0, item 0 is selected. The last item is chosen only when the
                // index lies past the item count.
                if (minIndex > this.lstFormats.Items.Count)
                {
                    newSelectedIndex = this.lstFormats.Items.Count - 1;
                }
                else if (minIndex > 0)
                {
                    newSelectedIndex = minIndex - 1;
                }
                this.lstFormats.Items[newSelectedIndex].Selected = true;
                this.lstFormats.Items[newSelectedIndex].Focused = true;
                // Selected is set before Focused, so the handler is called directly once both are
                // set; this makes the preview follow the newly focused item.
                this.lstFormats_SelectedIndexChanged(this.lstFormats, EventArgs.Empty);                
            }
        }

        /// <summary>
        /// Starts IconGenerationForm: from an image file when the form has no icon yet, otherwise
        /// from the focused format's image.
        /// </summary>
        public void AddImage()
        {
            if (this._iconManager.Count == 0)
            {
                if (openIconDialog.ShowDialog() == DialogResult.OK)
                {
                    // Remembers the folder for the next open dialog.
                    ApplicationState.State.OpenFileLocation = Path.GetDirectoryName(this.openIconDialog.FileName);
                    IconGenerationForm generationForm = null;
                    // The file is copied into memory, and its handle is closed before
                    // IconGenerationForm receives the copy.
                    using (MemoryStream tempStream = new MemoryStream())
                    {
                        using (FileStream openIconStream = new FileStream(openIconDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            openIconStream.Seek(0, SeekOrigin.Begin);
                            while (openIconStream.Position < openIconStream.Length)
                            {
                                // Copies one byte at a time while Position is below Length, so
                                // ReadByte never returns the -1 end marker that Convert.ToByte
                                // would reject.
                                tempStream.WriteByte(Convert.ToByte(openIconStream.ReadByte()));
                            }
                        }                          
                        // The generated icon takes the file name without its extension.
                        generationForm = new IconGenerationForm(tempStream, Path.GetFileNameWithoutExtension(openIconDialog.FileName), this);
                        generationForm.ShowDialog(this);
                    }
                }
            }
            else
            {
                // When the form already has an icon, nothing happens unless a format has focus.
                if (this.lstFormats.FocusedItem != null)
                {
                    SingleIcon icon = this._iconManager.GetIconAtIndex(0);
                    // The focused format's image and the icon's name seed the generation form.
                    IconGenerationForm generationForm = new IconGenerationForm(icon[this.lstFormats.FocusedItem.Index].Transparent, icon.Name, this);
                    generationForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Exports the selected formats through the manager to the file chosen in the save dialog.
        /// </summary>
        public void ExportImage()
        {
            if (!string.IsNullOrEmpty(saveImageDialog.FileName))
            {
                // Drops the extension of the previous export, so the dialog starts from the bare
                // name.
                saveImageDialog.FileName = Path.GetFileNameWithoutExtension(saveImageDialog.FileName);
            }
            if (saveImageDialog.ShowDialog() == DialogResult.OK)
            {
                ListView.SelectedIndexCollection indexes = new ListView.SelectedIndexCollection(this.lstFormats);                
                int[] indices = new int[indexes.Count];
                indexes.CopyTo(indices, 0);
                // The indices are passed in selection order; with nothing selected, an empty array
                // goes to Export.
                _iconManager.Export(0, indices,saveImageDialog.FileName);
            }
        }
        
        /// <summary>
        /// Sets which context-menu entries are enabled just before the menu opens, based on how
        /// many formats are listed.
        /// </summary>
        private void formatContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // An empty list leaves nothing to remove, copy, export or generate from.
            if (this.lstFormats.Items.Count == 0)
            {
                this.removeImageFormatToolStripMenuItem.Enabled = false;
                this.generateImageFormatsFromThisImageToolStripMenuItem.Enabled = false;
                this.copyToolStripMenuItem.Enabled = false;
                this.exportToolStripMenuItem.Enabled = false;
                return;
            }
            this.removeImageFormatToolStripMenuItem.Enabled = true;
            // The last remaining format cannot be removed, matching the toolbar Remove button and
            // the Delete key.
            if (this.lstFormats.Items.Count == 1)
            {
                this.removeImageFormatToolStripMenuItem.Enabled = false;
            }
            this.generateImageFormatsFromThisImageToolStripMenuItem.Enabled = true;
            this.copyToolStripMenuItem.Enabled = true;
            this.exportToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Previews the focused item rather than a selected one, so with several items selected,
        /// the focused one decides the preview.
        /// </summary>
        private void lstFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstFormats.FocusedItem != null)
            {
                this.zoomBox.BaseImage = this._iconManager.GetIconAtIndex(0)[this.lstFormats.FocusedItem.Index].Transparent;
            }
        }

        private void lstFormats_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete does nothing while only one format remains.
                if (this.lstFormats.Items.Count > 1)
                {
                    RemoveImage();
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            RemoveImage();
        }
        
        private void btnSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void btnAdd_ButtonClick(object sender, EventArgs e)
        {
            AddImage();
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            ExportImage();
        }       

        /// <summary>
        /// Toggles an image behind the preview; the designer sets this button as not visible.
        /// </summary>
        private void btnBackground_Click(object sender, EventArgs e)
        {
            if (this.zoomBox.BackgroundImage == null)
            {
                // The image is read from the form's resources under the name
                // pbxIcon.BackgroundImage.
                this.zoomBox.BackgroundImage = (Image)resources.GetObject("pbxIcon.BackgroundImage");
            }
            else
            {
                this.zoomBox.BackgroundImage = null;
            }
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

        /// <summary>
        /// Adds a blank image of the given size and bit depth, creating an icon named New Icon
        /// first when the form has none, then sorts and refreshes.
        /// </summary>
        public void NewIconFormat(int width, int height, int bit)
        {
            // A 32-bit format gets an ARGB bitmap with Transparent as its transparent colour.
            if (bit == 32)
            {
                using (Bitmap bmpTemp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    using (Graphics g = Graphics.FromImage(bmpTemp))
                    {
                        // Clearing to Transparent means the new 32-bit format starts with no
                        // visible pixels.
                        g.Clear(Color.Transparent);
                        // An empty form first gets an icon named New Icon to hold the image.
                        if (_iconManager.Count == 0)
                        {
                            _iconManager.Add("New Icon");
                        }
                        try
                        {
                            _iconManager.Add(0, bmpTemp, Color.Transparent);
                        }
                        catch
                        {
                            throw;
                        }
                    }
                }
            }
            else if (bit == 24)
            {
                // The 24, 8 and 4 bit branches do not clear the bitmap; they pass Black as the
                // transparent colour.
                using (Bitmap bmpTemp = new Bitmap(width, height, PixelFormat.Format24bppRgb))
                {
                    if (_iconManager.Count == 0)
                    {
                        _iconManager.Add("New Icon");
                    }
                    try
                    {
                        _iconManager.Add(0, bmpTemp, Color.Black);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            else if (bit == 8)
            {
                using (Bitmap bmpTemp = new Bitmap(width, height, PixelFormat.Format8bppIndexed))
                {
                    if (_iconManager.Count == 0)
                    {
                        _iconManager.Add("New Icon");
                    }
                    try
                    {
                        _iconManager.Add(0, bmpTemp, Color.Black);
                    }
                    catch
                    {
                        throw;
                    }
                }
            }
            else if (bit == 4)
            {
                using (Bitmap bmpTemp = new Bitmap(width, height, PixelFormat.Format4bppIndexed))
                {
                    if (_iconManager.Count == 0)
                    {
                        _iconManager.Add("New Icon");
                    }
                    try
                    {
                        _iconManager.Add(0, bmpTemp, Color.Black);
                    }
                    catch 
                    {
                        throw;
                    }
                }
            }
            // Sorting puts the new format in the manager's order before the list is rebuilt. A bit
            // value other than 32, 24, 8 or 4 adds nothing but still reaches these two calls.
            _iconManager.Sort();
            UpdateImages();
        }      

        /// <summary>
        /// Each context-menu handler below adds one fixed square format; the toolbar handlers
        /// further down pass the same arguments.
        /// </summary>
        private void context256_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(256, 256, 32);
        }

        private void context256_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(256, 256, 8);
        }

        private void context256_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(256, 256, 4);
        }

        private void context128_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(128, 128, 32);
        }       

        private void context128_8_Click(object sender, EventArgs e)
        {
            NewIconFormat(128, 128, 8);
        }

        private void context128_4_Click(object sender, EventArgs e)
        {
            NewIconFormat(128, 128, 4);
        }

        private void context96_32_Click(object sender, EventArgs e)
        {
            NewIconFormat(96, 96, 32);
        }        

        private void context96_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(96, 96, 8);
        }

        private void context96_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(96, 96, 4);
        }

        private void context64_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(64, 64, 32);
        }        

        private void context64_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(64, 64, 8);
        }

        private void context64_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(64, 64, 4);
        }

        private void context48_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(48, 48, 32);
        }       

        private void context48_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(48, 48, 8);
        }

        private void context48_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(48, 48, 4);
        }

        private void context32_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(32, 32, 32);
        }        

        private void context32_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(32, 32, 8);
        }

        private void context32_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(32, 32, 4);
        }

        private void context24_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(24, 24, 32);
        }        

        private void context24_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(24, 24, 8);
        }

        private void context24_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(24, 24, 4);
        }

        private void context16_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(16, 16, 32);
        }        

        private void context16_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(16, 16, 8);
        }

        private void context16_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(16, 16, 4);
        }

        /// <summary>
        /// The toolbar's Add Blank Image Format handlers mirror the context-menu handlers above,
        /// size for size and depth for depth.
        /// </summary>
        private void menu256_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(256, 256, 32);
        }        

        private void menu256_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(256, 256, 8);
        }

        private void menu256_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(256, 256, 4);
        }

        private void menu128_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(128, 128, 32);
        }        

        private void menu128_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(128, 128, 8);
        }

        private void menu128_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(128, 128, 4);
        }

        private void menu96_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(96, 96, 32);
        }        

        private void menu96_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(96, 96, 8);
        }

        private void menu96_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(96, 96, 4);
        }

        private void menu64_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(64, 64, 32);
        }        

        private void menu64_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(64, 64, 8);
        }

        private void menu64_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(64, 64, 4);
        }

        private void menu48_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(48, 48, 32);
        }        

        private void menu48_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(48, 48, 8);
        }

        private void menu48_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(48, 48, 4);
        }

        private void menu32_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(32, 32, 32);
        }        

        private void menu32_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(32, 32, 8);
        }

        private void menu32_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(32, 32, 4);
        }

        private void menu24_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(24, 24, 32);
        }        

        private void menu24_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(24, 24, 8);
        }

        private void menu24_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(24, 24, 4);
        }

        private void menu16_32_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(16, 16, 32);
        }        

        private void menu16_8_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(16, 16, 8);
        }

        private void menu16_4_Click(object sender, System.EventArgs e)
        {
            NewIconFormat(16, 16, 4);
        }

        /// <summary>
        /// The toolbar's From Icon entry reuses AddImage, so on a form with no icon it opens the
        /// file dialog instead.
        /// </summary>
        private void generateImageFormatsFromSelectedImageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            AddImage();
        }

        /// <summary>
        /// Gives the coloring editor its source when the form loads with an icon; forms that start
        /// empty get it later in Add.
        /// </summary>
        private void frmIconFile_Load(object sender, EventArgs e)
        {
            if (_iconManager.Count > 0)
            {
                hueShifter.BaseImage = this._iconManager.GetLargestImageAtHighestBitDepth(0).Transparent;
            }
        }

        /// <summary>
        /// Asks about unapplied coloring when the user or Application.Exit closes the form, unless
        /// a save has already asked since the last recolor.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base call runs first, so FormClosing subscribers are raised before this check.
            base.OnFormClosing(e);
            if ((e.CloseReason == CloseReason.UserClosing) || (e.CloseReason == CloseReason.ApplicationExitCall))
            {
                // Only an icon the manager marks as saved is checked here.
                if (_iconManager.Saved)
                {
                    if (!_dirtyChecked)
                    {
                        if (!CheckColoringDirtiness())
                        {
                            // Cancel in the coloring prompt keeps the form open.
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the coloring editor's base image changes, every format of the icon is rebuilt from
        /// that image at the same sizes and pixel formats.
        /// </summary>
        private void OnHueShifterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "BaseImage")
            {
                // A new recolor makes the earlier check stale, so closing will ask again.
                _dirtyChecked = false;               
                // The formats are built from a clone of the editor's image, not from the editor's
                // image itself.
                Image masterImage = hueShifter.BaseImage.Clone() as Image;
                // Records each format's size and bit-depth text, with its exact pixel format,
                // before the icon is emptied.
                Dictionary<ImageFormatEntry, PixelFormat> keyValues = new Dictionary<ImageFormatEntry, PixelFormat>();
                foreach (IconImage image in _iconManager.GetIconAtIndex(0))
                {
                    keyValues.Add(new ImageFormatEntry(image.GetHashCode().ToString(), image.Size, IconCollectionManager.GetFriendlyBitDepth(image.PixelFormat, false)), image.PixelFormat);
                }
                string name = _iconManager.GetIconAtIndex(0).Name;
                // Drops every icon and re-adds an empty one with the old name, so all old images
                // are replaced.
                _iconManager.Clear();
                _iconManager.Add(name);
                foreach (ImageFormatEntry formatEntry in keyValues.Keys)
                {
                    // Formats whose bit-depth text contains 32 use Transparent; every other depth
                    // uses Black, as in NewIconFormat.
                    Color transparentColor = (formatEntry.BitDepth.Contains("32")) ? Color.Transparent : Color.Black;
                    // Each recorded format is recreated from the master image with its recorded
                    // pixel format and size.
                    _iconManager.Add(0, IconCreator.CreateIconImage(masterImage, keyValues[formatEntry], formatEntry.Size), transparentColor);
                }
                UpdateImages();
            }
        }

        private void OnRecolorIconClick(object sender, EventArgs e)
        {
            // The preview page is tab index 0, so DeselectTab moves to the next tab, the Coloring
            // page.
            this.iconPageTabs.DeselectTab(this.previewPage);
        }

        private void OnFromClipboardClick(object sender, EventArgs e)
        {
            Paste();
        }

        /// <summary>
        /// Sends a clipboard image into IconGenerationForm; otherwise it loads each file in a
        /// clipboard file list as icons and adds every icon found.
        /// </summary>
        private void Paste()
        {
            // When the clipboard holds both an image and a file list, the image is used.
            if (Clipboard.ContainsImage())
            {
                try
                {
                    // A pasted image has no file name, so the generation form starts with the
                    // Untitled text.
                    IconGenerationForm generationForm = new IconGenerationForm(Clipboard.GetImage(), Resources.UntitledText, this);
                    generationForm.ShowDialog(this);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "ErrorPaste", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (Clipboard.ContainsFileDropList())
            {
                // Each file is tried on its own; a failure shows a message and the loop moves on
                // to the next file.
                foreach(string fileName in Clipboard.GetFileDropList())
                {
                    try
                    {
                        MultiIcon icon = new MultiIcon();
                        icon.Load(fileName);
                        foreach (SingleIcon singleIcon in icon)
                        {
                            // Add reports its own errors, so one bad icon inside a file does not
                            // stop the rest of that file.
                            this.Add(singleIcon);
                        }
                    }
                    catch 
                    {
                        MessageBox.Show(this, Resources.UnsupportedFileTypeText, Resources.UnsupportedFileType, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same file-to-memory path as AddImage's first branch, but runs whether or not
        /// the form already has an icon.
        /// </summary>
        private void OnBrowseForFileClick(object sender, EventArgs e)
        {
            if (this.openIconDialog.ShowDialog(this) == DialogResult.OK)
            {
                ApplicationState.State.OpenFileLocation = Path.GetDirectoryName(openIconDialog.FileName);
                IconGenerationForm generationForm = null;
                using (MemoryStream tempStream = new MemoryStream())
                {
                    using (FileStream openIconStream = new FileStream(openIconDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        openIconStream.Seek(0, SeekOrigin.Begin);
                        while (openIconStream.Position < openIconStream.Length)
                        {
                            tempStream.WriteByte(Convert.ToByte(openIconStream.ReadByte()));
                        }
                    }
                    generationForm = new IconGenerationForm(tempStream, Path.GetFileNameWithoutExtension(openIconDialog.FileName), this);
                    generationForm.ShowDialog(this);
                }
            }
        }

        #region ISaveable Members

        /// <summary>
        /// Exposes the manager so other windows can reach this form's icon.
        /// </summary>
        public IconCollectionManager IconCollectionManager
        {
            get { return _iconManager; }
        }

        /// <summary>
        /// True only when the manager is marked saved and the icon at index 0 holds at least one
        /// image, so an empty form never counts as saved.
        /// </summary>
        public bool Saved
        {
            get
            {
                return _iconManager.Saved && _iconManager.Count > 0 && _iconManager.GetIconAtIndex(0).Count > 0;
            }
        }

        /// <summary>
        /// Returns the save dialog's name, which the constructors and Add fill with the icon's name
        /// even before anything is saved.
        /// </summary>
        public string FileName
        {
            get { return this.saveIconDialog.FileName; }
        }

        /// <summary>
        /// The first icon's name without its extension, or the Untitled text when the form holds no
        /// icon.
        /// </summary>
        public string IconCollectionName
        {
            get
            {
                if (this._iconManager.Count > 0)
                {
                    return Path.GetFileNameWithoutExtension(_iconManager.GetIconAtIndex(0).Name);
                }
                return Resources.UntitledText;
            }
        }

        void OnEditClick(object sender, EventArgs e)
        {           
        }

        /// <summary>
        /// Writes the selected format to a fresh temp PNG and watches it for writes. Any earlier
        /// temp file is deleted and its watcher disposed first. Only the first selected index is
        /// used.
        /// </summary>
        private void GetTempFileToWatch()
        {
            // A temp file left from an earlier edit is deleted before a new one is made.
            if (!string.IsNullOrEmpty(_editedFile))
            {
                if (File.Exists(_editedFile))
                {
                    File.Delete(_editedFile);
                }
            }
            // Takes the first selected index, which requires a selection; OnEditWithItemClick
            // checks for one before calling.
            _iconImageInEditIndex = this.lstFormats.SelectedIndices[0];
            _editedFile = GetTempBitmap(_iconImageInEditIndex);
            if (watchTempFile != null)
            {
                watchTempFile.Dispose();
            }
            // The watcher is filtered to this single file name in the temp folder.
            watchTempFile = new FileSystemWatcher(Path.GetDirectoryName(_editedFile), Path.GetFileName(_editedFile));
            watchTempFile.NotifyFilter = NotifyFilters.LastWrite | NotifyFilters.Attributes | NotifyFilters.Size | NotifyFilters.LastAccess;
            // SynchronizingObject raises Changed on the form's UI thread, so OnFileChanged can
            // touch controls directly.
            watchTempFile.SynchronizingObject = this;
            watchTempFile.Changed += new FileSystemEventHandler(OnFileChanged);
            watchTempFile.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Saves one format as a PNG under a fresh temp name and returns that path.
        /// </summary>
        private string GetTempBitmap(int index)
        {
            // GetTempFileName creates an empty .tmp file; it is deleted at once and only its name
            // is kept.
            string tempFile = Path.GetTempFileName();
            File.Delete(tempFile);
            // Example: a name ending in tmp3F.tmp becomes tmp3F.png.
            tempFile = tempFile.Replace(".tmp", string.Empty);
            tempFile = tempFile + ".png";
            // The format's Transparent image is what the outside editor receives.
            _iconManager.Collection[0][index].Transparent.Save(tempFile, ImageFormat.Png);
            return tempFile;
        }

        /// <summary>
        /// Takes the edited PNG back: the image at the stored index is replaced with the file's
        /// content, then the temp file is deleted so later events for it are ignored.
        /// </summary>
        private void OnFileChanged(object sender, FileSystemEventArgs e)
        {
            if ((e.ChangeType == WatcherChangeTypes.Changed) && File.Exists(_editedFile))
            {
                // The using block disposes the bitmap before File.Delete below, which matters
                // because Image.FromFile keeps the file locked while the image is alive.
                using (Bitmap image = Bitmap.FromFile(_editedFile) as Bitmap)
                {
                    // The old image is removed before the edited one is added. The new image may
                    // land at a different position, which is why the icon is sorted afterwards.
                    _iconManager.RemoveIconImageAt(0, _iconImageInEditIndex);
                    // Pixel format names such as Format32bppArgb contain 32 and get Transparent;
                    // every other format gets Black.
                    Color transparentColor = (image.PixelFormat.ToString().Contains("32")) ? Color.Transparent : Color.Black;
                    _iconManager.Collection[0].Add(image, transparentColor);
                    _iconManager.Sort(0);
                }
                UpdateImages();
                    
                // No image is out for editing any more.
                _iconImageInEditIndex = -1;
                // With the file gone, further Changed events from the same watcher fail the
                // File.Exists test and do nothing.
                File.Delete(_editedFile);
                _editedFile = null;
            }
        }

        /// <summary>
        /// Lists the shell verbs and the editors set in Preferences (Tag = editor name) in the
        /// order stored there, leaving out stored names that are no longer editors. With nothing
        /// listed, the two shell verbs, as the Preferences grid does.
        /// </summary>
        internal static void ListEditors(ToolStripSplitButton button, EventHandler onClick)
        {
            button.DropDownItems.Clear();
            // Copies the stored order into a new list, so sorting does not reorder
            // ApplicationState's own collection.
            List<KeyValuePair<int, string>> order = new List<KeyValuePair<int, string>>(ApplicationState.State.GetEditorOrder());
            // Sorts by the integer key, ascending.
            order.Sort(delegate(KeyValuePair<int, string> a, KeyValuePair<int, string> b) { return a.Key.CompareTo(b.Key); });
            foreach (KeyValuePair<int, string> kvp in order)
            {
                // Shell verbs are added without a Tag; OnEditWithItemClick recognises them by
                // their text.
                if (kvp.Value == Resources.ShellEditText || kvp.Value == Resources.ShellOpenText)
                    button.DropDownItems.Add(kvp.Value, null, onClick);
                else if (ApplicationState.State.ImageEditorDictionaryContainsKey(kvp.Value))
                    button.DropDownItems.Add(kvp.Value, null, onClick).Tag = kvp.Value;
            }
            // Falls back to the two shell verbs when nothing valid is stored.
            if (button.DropDownItems.Count == 0)
            {
                button.DropDownItems.Add(Resources.ShellEditText, null, onClick);
                button.DropDownItems.Add(Resources.ShellOpenText, null, onClick);
            }
        }

        /// <summary>
        /// Opens the selected format in the chosen editor. A Tag on the item names a configured
        /// editor, and untagged items are treated as shell verbs.
        /// </summary>
        private void OnEditWithItemClick(object sender, EventArgs e)
        {
            if (this.lstFormats.SelectedIndices.Count > 0)
            {
                ToolStripItem item = sender as ToolStripItem;
                // Only items for configured editors carry a Tag holding the editor's name.
                string imageEditorName = (item.Tag != null) ? item.Tag.ToString() : null;
                if (string.IsNullOrEmpty(imageEditorName))
                {
                    if (item.Text == Resources.ShellEditText)
                    {
                        imageEditorName = Resources.ShellEditExeText;
                    }
                    else if (item.Text == Resources.ShellOpenText)
                    {
                        imageEditorName = Resources.ShellOpenExeText;
                    }
                    else 
                    {
                        // An untagged item with unrecognised text ends up with an empty name,
                        // which goes to the configured-editor lookup below.
                        imageEditorName = string.Empty;
                    }
                }
                // This must run before the start info is built, because it sets _editedFile.
                GetTempFileToWatch();
                ProcessStartInfo info = new ProcessStartInfo();
                // For shell verbs, the shell starts the program registered for PNG files.
                if ((imageEditorName == Resources.ShellEditExeText) || (imageEditorName == Resources.ShellOpenExeText))
                {
                    info.Verb = imageEditorName;
                    info.FileName = _editedFile;
                }
                else
                {
                    // A configured editor starts from its own executable, with the temp path as
                    // its argument.
                    info.FileName = ApplicationState.State.GetImageEditorFileName(imageEditorName);
                    info.Arguments = _editedFile;
                }
                // Returns once the process is started; the edited image comes back later through
                // the watcher.
                Process.Start(info);
            }
            else
            {
                MessageBox.Show(this, Resources.SelectImageToEditText, Resources.SelectImage, MessageBoxButtons.OK, MessageBoxIcon.Information);                    
            }
        }
        #endregion

        /// <summary>
        /// Clears the Width placeholder on click so the user can type; any other text is left
        /// alone.
        /// </summary>
        private void OnWidthToolStripTextBoxClick(object sender, EventArgs e)
        {
            ToolStripTextBox textBox = sender as ToolStripTextBox;
            if (textBox.Text == "Width")
            {
                textBox.Text = string.Empty;
            }
        }

        private void OnHeightToolStripTextBoxClick(object sender, EventArgs e)
        {
            ToolStripTextBox textBox = sender as ToolStripTextBox;
            if (textBox.Text == "Height")
            {
                textBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Adds a blank 32-bit format of a custom size; both width and height must parse as whole
        /// numbers from 1 to 1024.
        /// </summary>
        private void createIcon32BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1;
            int height = 1;
            // Text that is still the placeholder fails TryParse, so the user sees the warning.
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
        /// Same validation as the 32-bit handler, reading the 8-bit toolbar boxes.
        /// </summary>
        private void createIcon8BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1;
            int height = 1;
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
        /// Same validation, reading the 4-bit toolbar boxes.
        /// </summary>
        private void createIcon4BitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1;
            int height = 1;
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
        /// Context-menu counterpart of the 32-bit toolbar handler, reading its own boxes.
        /// </summary>
        private void createIcon32BitContextMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1;
            int height = 1;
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
        /// Context-menu counterpart for 8 bit.
        /// </summary>
        private void createIcon8BitContextMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1;
            int height = 1;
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
        /// Context-menu counterpart for 4 bit.
        /// </summary>
        private void createIcon4BitContextMenuItem_Click(object sender, EventArgs e)
        {
            int width = 1;
            int height = 1;
            if (!int.TryParse(this.width4BitContextTextBox.Text, out width) ||
                !int.TryParse(this.height4BitContextTextBox.Text, out height) ||
                width < 1 || width > 1024 || height < 1 || height > 1024)
            {
                MessageBox.Show(this, "You have entered an invalid size for this icon.", "Invalid Size", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            NewIconFormat(width, height, 4);
        }

        /// <summary>
        /// Puts the Width placeholder back when the box is left empty, so the click handler can
        /// clear it again next time.
        /// </summary>
        private void OnWidthToolStripTextBoxLeave(object sender, EventArgs e)
        {
            ToolStripTextBox textBox = sender as ToolStripTextBox;
            if (string.IsNullOrEmpty(textBox.Text))
            {
                textBox.Text = "Width";
            }
        }

        private void OnHeightToolStripTextBoxLeave(object sender, EventArgs e)
        {
            ToolStripTextBox textBox = sender as ToolStripTextBox;
            if (string.IsNullOrEmpty(textBox.Text))
            {
                textBox.Text = "Height";
            }
        }

        /// <summary>
        /// Besides the designer components, the temp file's watcher is disposed and the temp file
        /// of an unfinished outside edit is deleted.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so this branch runs whenever disposing
            // is true.
            if (disposing && (components != null))
            {
                components.Dispose();
                if (watchTempFile != null)
                {
                    watchTempFile.Dispose();
                }
                // If an outside edit is still open when the window goes, its temp file is deleted
                // here.
                if (!string.IsNullOrEmpty(_editedFile))
                {
                    if (File.Exists(_editedFile))
                    {
                        File.Delete(_editedFile);
                    }
                }
            }
            base.Dispose(disposing);
        }
    }
}
