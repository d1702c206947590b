/*
 * Hosts the program's MDI main window. It opens icons, icon libraries and PNG images into child
 * forms, keeps a tab strip and the menus in step with the active child, and writes file
 * associations to the registry. Files arrive from the command line, the open dialog, the recent
 * list, drag and drop or the clipboard, and each path ends in Open(string), which picks a child
 * form by extension. The shared ApplicationState raises PropertyChanged, which drives the Save
 * items and the Add Blank Image Format submenu. Startup runs in two stages: the constructor
 * registers and loads, then OnShown handles the trial check, associations and splash screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.IconLib;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security;
using IconDeveloper.Classes.New_PNG_Handling;
using IconDeveloper.Properties;
using Microsoft.Win32;
using IconDeveloper.Forms;
using System.Text;


namespace IconDeveloper
{
    /// <summary>
    /// Implements IMRUClient so the recent-files manager can call OpenMRUFile back when the user
    /// picks an entry from the Recent submenu.
    /// </summary>
    public class MainForm : Form, IMRUClient
    {
        /// <summary>
        /// Win32 message that asks an MDI client window to activate a neighbouring child.
        /// ActivateMdiChild sends it through SendMessage.
        /// </summary>
        private const int WM_MDINEXT = 0x224;
        /// <summary>
        /// Keeps the Recent submenu. Open adds each file before loading it, and a missing file or
        /// an error that escapes Open's switch removes the entry again.
        /// </summary>
        private MRUManager mruManager;
        /// <summary>
        /// Set by the constructor when a file path (not /install) came on the command line. OnShown
        /// reads it to skip the startup splash screen.
        /// </summary>
        bool _openingFromCommand = false;

        /// <summary>
        /// Designer container for non-visual components; Dispose releases it together with the
        /// form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        public System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem recentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateImagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolMain;
        private System.Windows.Forms.ToolStripSplitButton btnNew;
        private System.Windows.Forms.ToolStripButton btnOpen;
        public System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripMenuItem newIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newCollectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cascadeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileHorizontalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tileVerticalToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openMainDialog;
        private System.Windows.Forms.ToolStripMenuItem newIconToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem newCollectionToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem iconFromImageFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iconFromImageOnClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem batchProcMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createIconsFromImagesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportImagesFromIconsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem extractIconsMenuItem;
        public System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem browseIconPackagerThemesToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem internetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem jalmetroToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iconDeveloperWebSiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iconDeveloperForumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem downloadNewVersionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu256;
        private System.Windows.Forms.ToolStripMenuItem menu256_32;
        private System.Windows.Forms.ToolStripMenuItem menu256_8;
        private System.Windows.Forms.ToolStripMenuItem menu256_4;
        private System.Windows.Forms.ToolStripMenuItem menu128;
        private System.Windows.Forms.ToolStripMenuItem menu128_32;
        private System.Windows.Forms.ToolStripMenuItem menu128_8;
        private System.Windows.Forms.ToolStripMenuItem menu128_4;
        private System.Windows.Forms.ToolStripMenuItem menu96;
        private System.Windows.Forms.ToolStripMenuItem menu96_32;
        private System.Windows.Forms.ToolStripMenuItem menu96_8;
        private System.Windows.Forms.ToolStripMenuItem menu96_4;
        private System.Windows.Forms.ToolStripMenuItem menu64;
        private System.Windows.Forms.ToolStripMenuItem menu64_32;
        private System.Windows.Forms.ToolStripMenuItem menu64_8;
        private System.Windows.Forms.ToolStripMenuItem menu64_4;
        private System.Windows.Forms.ToolStripMenuItem menu48;
        private System.Windows.Forms.ToolStripMenuItem menu48_32;
        private System.Windows.Forms.ToolStripMenuItem menu48_8;
        private System.Windows.Forms.ToolStripMenuItem menu48_4;
        private System.Windows.Forms.ToolStripMenuItem menu32;
        private System.Windows.Forms.ToolStripMenuItem menu32_32;
        private System.Windows.Forms.ToolStripMenuItem menu32_8;
        private System.Windows.Forms.ToolStripMenuItem menu32_4;
        private System.Windows.Forms.ToolStripMenuItem menu24;
        private System.Windows.Forms.ToolStripMenuItem menu24_32;
        private System.Windows.Forms.ToolStripMenuItem menu24_8;
        private System.Windows.Forms.ToolStripMenuItem menu24_4;
        private System.Windows.Forms.ToolStripMenuItem menu16;
        private System.Windows.Forms.ToolStripMenuItem menu16_32;
        private System.Windows.Forms.ToolStripMenuItem menu16_8;
        private System.Windows.Forms.ToolStripMenuItem menu16_4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem newIconsFromImageMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newIconFromClipboardMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recolorIconsMenuItem;
        private System.Windows.Forms.TabControl tabForms;
        private System.Windows.Forms.ToolStripMenuItem exportSelectedIconsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menu16_24;
        private System.Windows.Forms.ToolStripMenuItem menu256_24;
        private System.Windows.Forms.ToolStripMenuItem menu128_24;
        private System.Windows.Forms.ToolStripMenuItem menu96_24;
        private System.Windows.Forms.ToolStripMenuItem menu64_24;
        private System.Windows.Forms.ToolStripMenuItem menu48_24;
        private System.Windows.Forms.ToolStripMenuItem menu32_24;
        private System.Windows.Forms.ToolStripMenuItem menu24_24;
        private System.Windows.Forms.ToolStripMenuItem recolorIconsInAfolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem winCustomizecomToolStripMenuItem;
        /// <summary>
        /// Hidden until a batch loop calls InitializeProgressBar; docked at the bottom of the
        /// window by the designer.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar;

        public MainForm(string[] args)
        {
            // Must run first, because every later step in the constructor touches menu items, the
            // dialog or the recent submenu that it creates.
            this.InitializeComponent();

            // From here every PropertyChanged on the shared state reaches
            // OnApplicationStateChanged, which reacts to only two property names.
            ApplicationState.State.PropertyChanged += this.OnApplicationStateChanged;

            // Create Recents manager
            mruManager = new MRUManager();
            
            // initialize the max MRU file length from the settings
            mruManager.MaxMRULength = ApplicationState.State.NumberOfRecentFiles;

            // initialize the manager
            mruManager.Initialize(this, this.recentToolStripMenuItem, @"Software\Jalmetro\IconDeveloper");

            // Associate with .ico and .icl files
            try
            {
                // Shell command template. The executable path and %1 are each quoted so paths with
                // spaces stay whole, and the shell replaces %1 with the clicked file's path, which
                // then arrives as args[0].
                string exec = "\"" + Application.ExecutablePath + "\" \"%1\"";
                // The "created" value under the per-user ProgID key marks that these associations
                // were written. While it reads null the whole block runs; once it exists the block
                // is skipped on every later start.
                object created = Registry.GetValue("HKEY_CURRENT_USER\\Software\\Classes\\IconDeveloper", "created", null);
                if (created == null)
                {
                    // Creates the ProgID key with its display name. The marker is written right
                    // after, before the shell commands and extension lists, so an exception past
                    // this point leaves the marker set and the remaining keys are not retried on
                    // later starts.
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\IconDeveloper").SetValue("", "IconDeveloper File");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\IconDeveloper").SetValue("created", "created");
                    
                    // The edit and open verbs of the ProgID run the same command, so both end up
                    // in the same command-line handling below.
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\IconDeveloper\\shell\\edit\\command").SetValue("", exec);
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\IconDeveloper\\shell\\open\\command").SetValue("", exec);

                    // Each extension's OpenWithProgids key gets an empty value named after the
                    // ProgID. This lists the program among the shell's Open With choices for that
                    // type without replacing the type's default handler.
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.tif\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.gif\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.png\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.bmp\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.jpg\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.ico\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.icl\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.dll\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.ip\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.ocx\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.cpl\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.src\\OpenWithProgids").SetValue("IconDeveloper", "");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\.zip\\OpenWithProgids").SetValue("IconDeveloper", "");

                    // Besides the ProgID, existing file-type classes get commands: icl and ico
                    // files open here directly, and the image classes below gain an extra labelled
                    // verb that runs the same command.
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\iclfile\\shell\\open\\command").SetValue("", exec);
                    
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\icofile\\shell\\open\\command").SetValue("", exec);
                    // The icofile class gets both its open command and a separate labelled verb,
                    // each pointing at the same quoted command.
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\icofile\\shell\\IconDeveloper").SetValue("", "Open with IconDeveloper");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\icofile\\shell\\IconDeveloper\\command").SetValue("", exec);

                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\Paint.Picture\\shell\\IconDeveloper").SetValue("", "Create Icon with IconDeveloper");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\Paint.Picture\\shell\\IconDeveloper\\command").SetValue("", exec);

                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\pngfile\\shell\\IconDeveloper").SetValue("", "Create Icon with IconDeveloper");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\pngfile\\shell\\IconDeveloper\\command").SetValue("", exec);

                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\giffile\\shell\\IconDeveloper").SetValue("", "Create Icon with IconDeveloper");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\giffile\\shell\\IconDeveloper\\command").SetValue("", exec);

                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\jpegfile\\shell\\IconDeveloper").SetValue("", "Create Icon with IconDeveloper");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\jpegfile\\shell\\IconDeveloper\\command").SetValue("", exec);

                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\TIFImage.Document\\shell\\IconDeveloper").SetValue("", "Create Icon with IconDeveloper");
                    Registry.CurrentUser.CreateSubKey("Software\\Classes\\TIFImage.Document\\shell\\IconDeveloper\\command").SetValue("", exec);
                }
            }
            catch (Exception e)
            {
            	// A registry failure is reported in a message box but does not stop construction;
            	// the argument handling and dialog setup below still run.
            	MessageBox.Show(this, e.Message, "ErrorReg", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

       		// Load file if specified at command line
            if (args.Length > 0)
            {
            	// The /install switch writes machine-wide keys under HKEY_LOCAL_MACHINE instead of
            	// opening a file. It leaves _openingFromCommand false, so the splash screen still
            	// shows afterwards.
            	if (args[0] == "/install")
            	{
            		this.SetInstallRegistryKeys();
            	}
                else
                {
                    // Set before the load is attempted, so the splash screen is skipped even when
                    // the file then fails to open.
                    _openingFromCommand = true;
                    // Check to see if the file at the command line is an ICL with an
                    // index tacked on to the fileName. A file whose own path holds a comma opens
                    // as it is.
                    if (!args[0].Contains(",") || File.Exists(args[0]))
                    {
                        this.Open(args[0]);
                    }
                    else
                    {
                        this.ParseArgument(args[0]);
                    }
                }
            }


            // Appends the registered-version suffix to every batch-processing caption. Each call
            // appends again, so this belongs only in construction.
            foreach (ToolStripItem d in batchProcMenuItem.DropDownItems)
            {
                d.Text += Resources.RequiresRegisteredVersionAppendedText;
            }

            // change open filter to reflect supported image formats
            openMainDialog.Filter = Resources.FreeVersionSupportedFileFormats;
            // make sure extension is retained when saving as.
            openMainDialog.AddExtension = true;

            // set the initial directory for the open dialog.
            bool useDefault = true;
            // A remembered location equal to the default package-location resource is treated as a
            // relative folder under the all-users Documents folder and used only if that folder
            // exists; any other remembered location is used as it stands.
            if (ApplicationState.State.OpenFileLocation == Resources.DefaultIconPackagerPackageLocation)
            {
                // see if Icon Packager is installed
                StringBuilder path = new StringBuilder(260);
                CSIDL folder = CSIDL.CSIDL_COMMON_DOCUMENTS;

                // SHGetFolderPath fills the 260-character buffer, the classic MAX_PATH size, with
                // the current path of the all-users Documents folder named by
                // CSIDL_COMMON_DOCUMENTS.
                SHGetFolderPathWrapper.SHGetFolderPath(this.Handle, folder, IntPtr.Zero, SHGetFolderPathWrapper.SHGFP_TYPE_CURRENT, path);
                string commonPath = System.IO.Path.Combine(path.ToString(), Resources.DefaultIconPackagerPackageLocation);
                if (Directory.Exists(commonPath))
                {
                    openMainDialog.InitialDirectory = commonPath;
                    useDefault = false;
                }
            }

            // Falls back whenever the shared-folder branch did not set a directory, including when
            // the remembered location was not the default one.
            if (useDefault)
            {
                openMainDialog.InitialDirectory = ApplicationState.State.OpenFileLocation;
            }
        }

        /// <summary>
        /// Parses an argument in the format of "filename,index" and loads the icon at
        /// the index.
        /// </summary>
        /// <param name="arg">The filen and index to parse.</param>
        private void ParseArgument(String arg)
        {
            // "C:\icons\set.icl,3" gives filename "C:\icons\set.icl" and index 3; the last comma
            // splits, so a folder name may hold one. A non-numeric index or a file that does not
            // load is reported, and the wait cursor is reset either way.
            try
            {
                // The constructor calls this only for an argument holding a comma. Without one,
                // LastIndexOf gives -1, Substring throws, and the catch below reports it.
                int comma = arg.LastIndexOf(',');
                String filename = arg.Substring(0, comma);
                Int32 index = Int32.Parse(arg.Substring(comma + 1));

                MultiIcon multiIcon = new MultiIcon();

                Application.UseWaitCursor = true;

                // Load the icon
                if (filename.Contains(".zip") || filename.Contains(".ip"))
                {
                    // Names containing .zip or .ip anywhere, not only at the end, take the archive
                    // route, and ZipFileHandler fills multiIcon.
                    ZipFileHandler.OpenZip(filename, multiIcon, false);
                }
                else
                {
                    multiIcon.Load(filename);
                }


                // Only the icon at the parsed index is handed to a single-icon window; the rest of
                // the loaded library is not kept.
                IconForm currentIconForm = new IconForm(multiIcon[index], this);
                currentIconForm.Show();
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Writes machine-wide associations for the /install switch: an OpenWithProgids entry per
        /// extension, open commands for iclfile and icofile, and labelled verbs for the picture
        /// classes, all with the same quoted "%1" command. Nothing here catches exceptions, and the
        /// constructor's call sits outside its registry try block, so anything RegistryHelper lets
        /// out ends construction.
        /// </summary>
        private void SetInstallRegistryKeys()
        {
            String prefix = @"HKEY_LOCAL_MACHINE\";
            // Format template where {0} is the extension: ".png" gives
            // HKEY_LOCAL_MACHINE\Software\Classes\.png\OpenWithProgids.
            String openWithProgIds = @"Software\Classes\{0}\OpenWithProgids";

            // Set image files
			RegistryHelper.SetRegistryKeyValue(
				prefix + String.Format(openWithProgIds, ".png"),
				"IconDeveloper",
				String.Empty);

			RegistryHelper.SetRegistryKeyValue(
				prefix + String.Format(openWithProgIds, ".bmp"),
				"IconDeveloper",
				String.Empty);

			RegistryHelper.SetRegistryKeyValue(
				prefix + String.Format(openWithProgIds, ".jpg"),
				"IconDeveloper",
				String.Empty);

			RegistryHelper.SetRegistryKeyValue(
				prefix + String.Format(openWithProgIds, ".jpeg"),
				"IconDeveloper",
				String.Empty);

            // Set ICO
			RegistryHelper.SetRegistryKeyValue(
				prefix + String.Format(openWithProgIds, ".ico"),
				"IconDeveloper",
				String.Empty);

            // Set ICL
			RegistryHelper.SetRegistryKeyValue(
                prefix + String.Format(openWithProgIds, ".icl"),
				"IconDeveloper",
				String.Empty);

            // Set DLL
			RegistryHelper.SetRegistryKeyValue(
				prefix + String.Format(openWithProgIds, ".dll"),
				"IconDeveloper",
				String.Empty);

            // Set IP
			RegistryHelper.SetRegistryKeyValue(
				prefix + String.Format(openWithProgIds, ".ip"),
				"IconDeveloper",
				String.Empty);

            // Set OCX
			RegistryHelper.SetRegistryKeyValue(
				prefix + String.Format(openWithProgIds, ".ocx"),
				"IconDeveloper",
				String.Empty);

            // HKLM\Software\Classes\iclfile\shell\open\command
			RegistryHelper.SetRegistryKeyValue(
				prefix + @"Software\Classes\iclfile\shell\open\command",
                String.Empty,
				"\"" + Application.ExecutablePath + "\" \"%1\"");

            // HKLM\Software\Classes\icofile\shell\open\command
			RegistryHelper.SetRegistryKeyValue(
				prefix + @"Software\Classes\icofile\shell\open\command",
                String.Empty,
				"\"" + Application.ExecutablePath + "\" \"%1\"");

            // HKLM\Software\Classes\icofile\shell\IconDeveloper
			RegistryHelper.SetRegistryKeyValue(
				prefix + @"Software\Classes\icofile\shell\IconDeveloper",
                String.Empty,
				Resources.RegistryKeyValueOpenWithIconDeveloper);

            // HKLM\Software\Classes\icofile\shell\IconDeveloper\command
			RegistryHelper.SetRegistryKeyValue(
				prefix + @"Software\Classes\icofile\shell\IconDeveloper\command",
                String.Empty,
				"\"" + Application.ExecutablePath + "\" \"%1\"");

            // Software\Classes\Paint.Picture\shell\IconDeveloper\command
			RegistryHelper.SetRegistryKeyValue(
				prefix + @"Software\Classes\Paint.Picture\shell\IconDeveloper\command",
                String.Empty,
				"\"" + Application.ExecutablePath + "\" \"%1\"");

            // HKLM\Software\Classes\pngfile\shell\IconDeveloper
			RegistryHelper.SetRegistryKeyValue(
				prefix + @"Software\Classes\pngfile\shell\IconDeveloper",
                String.Empty,
				Resources.RegistryKeyValueCreateIconWithIconDeveloper);

            // HKLM\Software\Classes\pngfile\shell\IconDeveloper\command
			RegistryHelper.SetRegistryKeyValue(
				prefix + @"Software\Classes\pngfile\shell\IconDeveloper\command",
                String.Empty,
				"\"" + Application.ExecutablePath + "\" \"%1\"");

            // HKLM\Software\Classes\jpegfile\shell\IconDeveloper
			RegistryHelper.SetRegistryKeyValue(
				prefix + @"Software\Classes\jpegfile\shell\IconDeveloper",
                String.Empty,
				Resources.RegistryKeyValueCreateIconWithIconDeveloper);

            // HKLM\Software\Classes\jpegfile\shell\IconDeveloper\command
			RegistryHelper.SetRegistryKeyValue(
				prefix + @"Software\Classes\jpegfile\shell\IconDeveloper\command",
                String.Empty,
				"\"" + Application.ExecutablePath + "\" \"%1\"");
        }

        /// <summary>
        /// Reacts to two names from the shared state. "GetImageFormatEntries" rebuilds the Add
        /// Blank Image Format submenu for the active collection form: EnableMenu resets every size
        /// and depth item, then Exists disables each format the form already holds. "SaveEnabled"
        /// copies the flag onto the toolbar button and both save menu items.
        /// </summary>
        private void OnApplicationStateChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GetImageFormatEntries")
            {
                // When the active child is not a collection form, or the state holds no entry for
                // it, nothing is reset and the submenu keeps the state left by the previous form.
                if (this.ActiveMdiChild != null && this.ActiveMdiChild is IIconCollectionForm && ApplicationState.State.ImageFormatDictionaryContainsKey(this.ActiveMdiChild as IIconCollectionForm))
                {
                    this.EnableMenu();
                    // Example: an entry of 32x32 with BitDepth "8" disables menu32_8. BitDepth is
                    // a string and Exists compares it as text.
                    foreach (ImageFormatEntry entry in ApplicationState.State.GetImageFormatEntries(this.ActiveMdiChild as IIconCollectionForm))
                        this.Exists(entry.Size.Width, entry.BitDepth);
                }
		    }
		    else if (e.PropertyName == "SaveEnabled")
		    {
				this.btnSave.Enabled = ApplicationState.State.SaveEnabled;
				this.saveToolStripMenuItem.Enabled = ApplicationState.State.SaveEnabled;
				this.saveAsToolStripMenuItem.Enabled = ApplicationState.State.SaveEnabled;
            }
        }

        /// <summary>
        /// Central loader that every entry point feeds into. It records the file in the recent list
        /// first, then dispatches on the lower-cased extension: .ico opens an IconForm, library and
        /// archive types open an IconCollectionForm, .png goes through the modal
        /// IconGenerationForm, some image types show the registered-version notice, and anything
        /// else reports an unsupported type and reopens the file dialog.
        /// </summary>
        private void Open(string fileName)
        {
            try
            {
                // Files whose names end in imported.png are kept out of the recent list.
                if (!fileName.EndsWith("imported.png"))
                {
                    // Added before loading. Only a missing file or an error escaping the switch
                    // removes it again; other load errors caught inside a branch are reported and
                    // leave the entry.
                    this.mruManager.Add(fileName);
                }

                // ToLower lets "LOGO.ICO" match ".ico". A name with no extension gives an empty
                // string and lands in the default branch.
                switch (Path.GetExtension(fileName).ToLower())
                {
                    case ".ico":
                        IconForm iconForm = null;
                        try
                        {
                            iconForm = new IconForm(fileName, this);
                            iconForm.Show();
                        }
                        catch (FileNotFoundException)
                        {
                            this.DisplayFileNotFound(fileName);
                            // When the constructor itself throws, iconForm is still null and
                            // nothing is disposed; the Dispose covers a form that was built but
                            // failed in Show.
                            if (iconForm != null)
                                iconForm.Dispose();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, Resources.Error, 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            if (iconForm != null)
                                iconForm.Dispose();
                        }
                        break;

                    // Library, executable and archive types all share IconCollectionForm, which
                    // receives the path and does its own loading.
                    case ".icl":
                    case ".dll":
                    case ".exe":
                    case ".ip":
                    case ".zip":
                        IconCollectionForm iconCollectionForm = null;
                        try
                        {
                            iconCollectionForm = new IconCollectionForm(fileName, this);
                            iconCollectionForm.Show();
                        }
                        catch (FileNotFoundException)
                        {
                            this.DisplayFileNotFound(fileName);
                            if (iconCollectionForm != null)
                                iconCollectionForm.Dispose();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, Resources.Error, 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            if (iconCollectionForm != null)
                                iconCollectionForm.Dispose();
                        }
                        break;

                    // These image types stop at the registered-version notice instead of loading.
                    case ".bmp":
                    case ".jpg":
                    case ".gif":
                    case ".tif":
                    case ".tiff":
                        MessageBox.Show(this, Resources.RequiresRegisteredVersionText, Resources.RequiresRegisteredVersion, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;

                    case ".png":
                        try
                        {
                            IconGenerationForm ig = null;

                            using (MemoryStream memoryStream = new MemoryStream())
                            {
                                // The file is read fully into memory with read sharing and closed
                                // again before the dialog opens, so the dialog works only from the
                                // MemoryStream and the file is not held open while it is up.
                                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                                {
                                    // The loop below copies one byte per call until Position
                                    // reaches Length; the MemoryStream is left positioned at its
                                    // end when it is handed over.
                                    fileStream.Seek(0, SeekOrigin.Begin);

                                    // Copy the stream
                                    while (fileStream.Position < fileStream.Length)
                                        memoryStream.WriteByte(Convert.ToByte(fileStream.ReadByte()));
                                }

                                // Passes the file's base name: "C:\art\logo.png" passes "logo".
                                ig = new IconGenerationForm(memoryStream, Path.GetFileNameWithoutExtension(fileName));
                                ig.ShowDialog(this);
                                // A form shown with ShowDialog is hidden, not disposed, when it
                                // closes, so it is disposed by hand; an exception from ShowDialog
                                // skips this line.
                                ig.Dispose();
                            }
                        }
                        catch (FileNotFoundException)
                        {
                            this.DisplayFileNotFound(fileName);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, Resources.Error, 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        break;

                    default:
                        MessageBox.Show(this, Resources.UnsupportedFileTypeText, Resources.UnsupportedFileType, 
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // After the message the open dialog appears again, and choosing a file
                        // there calls back into Open(string), so the user can retry until a
                        // handled file is picked or the dialog is cancelled.
                        this.Open();
                        break;
                }

                // Reached after every branch, including those whose errors were caught inside the
                // switch, so Save As is enabled even after a failed load.
                this.saveAsToolStripMenuItem.Enabled = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message, "ErrorOpen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // An error escaping the switch, for example from mruManager.Add or a message box,
                // drops the entry from the recent list.
                this.mruManager.Remove(fileName);
            }
        }

        /// <summary>
        /// Shows the not-found message and drops the path from the recent list, so a recent entry
        /// whose file was deleted disappears after one failed attempt.
        /// </summary>
        private void DisplayFileNotFound(string fileName)
        {
            MessageBox.Show(this, String.Format(Resources.FileNotFoundFormat, fileName), Resources.FileNotFound, 
                MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.mruManager.Remove(fileName);
        }

        /// <summary>
        /// Shows the main open dialog. On OK it stores the chosen file's folder in the shared
        /// state, which the constructor reads as the initial directory on the next start, and then
        /// loads the file.
        /// </summary>
        private void Open()
        {
            if (this.openMainDialog.ShowDialog() == DialogResult.OK)
            {
                // Save the current location.
                ApplicationState.State.OpenFileLocation = Path.GetDirectoryName(openMainDialog.FileName);

                this.Open(openMainDialog.FileName);
            }
        }

        /// <summary>
        /// Opens a selected list of icon collection files and extracts the icons found in those collections.
        /// </summary>
        private void BatchExtract()
        {
            // One MultiIcon is reused for every selected file and cleared after each, so each
            // file's icons are saved only into that file's target folder.
            OpenFileDialog extractDialog = new OpenFileDialog();
            extractDialog.Filter = Resources.IconCollectionFileFilter;
            extractDialog.Multiselect = true;

            if (extractDialog.ShowDialog(this) == DialogResult.OK)
            {
                FolderBrowserDialog extractFolderBrowserDialog = new FolderBrowserDialog();
                extractFolderBrowserDialog.Description = Resources.ChooseExportLocationDescription;

                // Choose what folder to place execute the extraction in.
                if (extractFolderBrowserDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.InitializeProgressBar();

                    // Pull out each file, cycling it to the proper destination.
                    MultiIcon multiicon = new MultiIcon();
                    for (int x = 0; x < extractDialog.FileNames.Length; x++)
                    {
                        if (extractDialog.FileNames[x].ToLower().EndsWith(".ip") || extractDialog.FileNames[x].ToLower().EndsWith(".zip"))
                        {
                            // Archives are unpacked by ZipFileHandler into multiicon. The
                            // temporary file path it returns is deleted right after the call when
                            // it exists.
                            string tempFileLocation = ZipFileHandler.OpenZip(extractDialog.FileNames[x], multiicon, false);
                            if (!String.IsNullOrEmpty(tempFileLocation) && File.Exists(tempFileLocation))
                            {
                                File.Delete(tempFileLocation);
                            }
                        }
                        else
                        {
                            // Other collection files load into a separate MultiIcon first and are
                            // then appended, so multiicon stays the single source for the save
                            // loop below.
                            MultiIcon temp = new MultiIcon();
                            temp.Load(extractDialog.FileNames[x]);
                            multiicon.AddRange(temp);
                        }

                        // Place in the desired directory for each icon found.
                        for (int y = 0; y < multiicon.Count; y++)
                        {
                            // With several files, each gets a subfolder named after it, e.g.
                            // "set.icl" saves into the chosen folder's "set" subfolder. With one
                            // file the icons go straight into the chosen folder.
                            string exportDirectory = Path.Combine(extractFolderBrowserDialog.SelectedPath, Path.GetFileNameWithoutExtension(extractDialog.FileNames[x]));
                            if (extractDialog.FileNames.Length > 1 && !Directory.Exists(exportDirectory))
                            {
                                Directory.CreateDirectory(exportDirectory);
                            }
                            else if (extractDialog.FileNames.Length == 1)
                            {
                                exportDirectory = extractFolderBrowserDialog.SelectedPath;
                            }

                            // Each icon is written as its own .ico file named after the icon's
                            // Name property.
                            multiicon[y].Save(Path.Combine(exportDirectory, multiicon[y].Name + ".ico"));
                        }

                        multiicon.Clear();
                        multiicon.SelectedIndex = -1;
                        // Progress is the share of files finished before this one: with 4 files
                        // the bar shows 0, 25, 50 and 75 after files 1 to 4, and it is hidden
                        // after the completion message without reaching 100.
                        this.UpdateProgressBar((int)(((float)x / extractDialog.FileNames.Length) * 100));
                    }


                    // Notify user of completion
                    MessageBox.Show(this, Resources.IconExtractionCompleteText, Resources.Complete, MessageBoxButtons.OK, 
                        MessageBoxIcon.Information);
                    this.HideProgressBar();
                }
            }

            // do a garbage collect after
            GC.Collect();
        }

        /// <summary>
        /// Pastes an image from the clipboard
        /// </summary>
        private void Paste()
        {
            // paste from image.
            if (Clipboard.ContainsImage())
            {
                try
                {
                    // GetTempFileName returns a name like "tmp3F2A.tmp". TrimEnd removes any
                    // trailing run of '.', 't', 'm' and 'p' characters, giving "tmp3F2A", and
                    // ".png" is appended so Open routes the file through its .png branch.
                    string startupPath = Path.GetTempFileName().TrimEnd(".tmp".ToCharArray()) + ".png";

                    using (Image image = Clipboard.GetImage())
                    {
                        // Always saved as PNG, whatever format the clipboard held, so the pasted
                        // picture always takes the PNG route.
                        image.Save(startupPath, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    this.Open(startupPath);
                }
                catch (Exception e)
                {
                    MessageBox.Show(this, e.Message, "ErrorPaste", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // paste from draglist
            if (Clipboard.ContainsFileDropList())
            {
                // The clipboard can hold both an image and a file list. In that case both branches
                // run, the image first and then the files.
                string[] drop = new string[Clipboard.GetFileDropList().Count];
                Clipboard.GetFileDropList().CopyTo(drop, 0);

                // if there are active files, they need to be added to the icon collection form.
                if (this.ActiveMdiChild != null && this.ActiveMdiChild.GetType() == typeof(IconCollectionForm)
                    && ApplicationState.State.ActiveFiles.Length > 0)
                {
                    // Only an active child whose exact type is IconCollectionForm qualifies (a
                    // GetType comparison, not "is"), and only while the shared state lists active
                    // files. Each path is offered to that form's AddIcon, and a failure on one
                    // file does not stop the rest.
                    foreach (string temp in drop)
                    {
                        try
                        {
                            (this.ActiveMdiChild as IconCollectionForm).AddIcon(temp);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(this, ex.Message, "ErrorAddIcon", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // Each of the program's own copies is deleted after its add attempt,
                        // whether AddIcon succeeded or not; the user's own files stay. The
                        // active-file list and the clipboard are then cleared so the same list
                        // is not pasted twice.
                        if (Array.IndexOf(ApplicationState.State.ActiveFiles, temp) >= 0)
                            File.Delete(temp);
                    }
                    ApplicationState.State.ClearActiveFiles();
                    Clipboard.Clear();
                }
                else
                {
                    // open new icon collections
                    foreach (string file in drop)
                    {
                        // Lower-cased for the suffix tests below. A matching file still goes
                        // through Open, which applies its own extension switch.
                        string temp = file.ToLower();
                        if (temp.EndsWith(".png") || temp.EndsWith(".bmp") || temp.EndsWith(".jif") 
                                || temp.EndsWith(".jpg") || temp.EndsWith(".jpeg") 
                                || temp.EndsWith(".gif") || temp.EndsWith(".tif") 
                                || temp.EndsWith(".tiff") || temp.EndsWith(".ico") 
                                || temp.EndsWith(".icl") || temp.EndsWith(".dll") 
                                || temp.EndsWith(".exe") || temp.EndsWith(".ip") 
                                || temp.EndsWith(".zip") || temp.EndsWith(".cpl") 
                                || temp.EndsWith(".ocx") || temp.EndsWith(".src"))
                        {
                            Open(file);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the given file.
        /// </summary>
        public void OpenMRUFile(string fileName)
        {
            // Callback the recent-files manager uses. It goes through the same Open path, so a
            // missing file drops out of the list there.
            Open(fileName);
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            // Opens each dropped file whose extension is in the list, one after another, and skips
            // the others silently. The list holds the same extensions OnDragOver accepts.
            String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string file in files)
            {
                string temp = file.ToLower();
                if (temp.EndsWith(".png") || temp.EndsWith(".bmp") || temp.EndsWith(".jpg")
                    || temp.EndsWith(".jpeg") || temp.EndsWith(".gif") || temp.EndsWith(".tif") 
                    || temp.EndsWith(".tiff") || temp.EndsWith(".ico") || temp.EndsWith(".dll") 
                    || temp.EndsWith(".icl") || temp.EndsWith(".exe") || temp.EndsWith(".ocx") 
                    || temp.EndsWith(".cpl") || temp.EndsWith(".src") || temp.EndsWith(".zip") 
                    || temp.EndsWith(".ip"))
                {
                    this.Open(file);
                }
            }
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            // While the splash screen is showing, nothing may be dropped. Otherwise a drag without
            // a file list is refused. For a file list the effect is rewritten for each file, so
            // the last one decides: a.png then b.txt ends on None, and b.txt then a.png ends on
            // Copy.
            if (!SplashScreenForm.SplashFormVisible)
            {
                String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
                if (files == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                foreach (string file in files)
                {
                    string temp = file.ToLower();
                    if (temp.EndsWith(".png") || temp.EndsWith(".bmp") || temp.EndsWith(".jpg")
                        || temp.EndsWith(".jpeg") || temp.EndsWith(".gif") || temp.EndsWith(".tif") 
                        || temp.EndsWith(".tiff") || temp.EndsWith(".ico") || temp.EndsWith(".icl") 
                        || temp.EndsWith(".dll") || temp.EndsWith(".exe") || temp.EndsWith(".ip") 
                        || temp.EndsWith(".zip") || temp.EndsWith(".ocx") || temp.EndsWith(".cpl") 
                        || temp.EndsWith(".src"))
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void newIconToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.NewIconFile();
        }

        private void newCollectionToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The cast fixes which constructor overload receives the null path.
            IconCollectionForm iconCollectionForm = new IconCollectionForm((string)null, this);
            iconCollectionForm.Show();
        }

        private void cascadeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void tileHorizontalToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void tileVerticalToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            this.Open();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Open();
        }

        private void newIconToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.NewIconFile();
        }

        private void btnNew_ButtonClick(object sender, EventArgs e)
        {
            this.NewIconFile();
        }

        private void NewIconFile()
        {
            // (SingleIcon)null picks the IconForm overload that takes an icon, rather than the
            // path overload Open uses.
            IconForm iconForm = new IconForm((SingleIcon)null, this);
            iconForm.Show();
        }

        private void newCollectionToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            IconCollectionForm iconCollectionForm = new IconCollectionForm((string)null, this);
            iconCollectionForm.Show();
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Only children implementing ISaveable respond. The Save menu item routes here too, so
            // the toolbar and menu save behave the same.
            if (this.ActiveMdiChild is ISaveable)
                (this.ActiveMdiChild as ISaveable).Save();
        }

        private void saveAsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (this.ActiveMdiChild is ISaveable)
                (this.ActiveMdiChild as ISaveable).SaveAs();
        }

        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every activation change. It repeats the format-menu refresh for the new child,
        /// enables the Add-menu items only for collection forms, and creates the child's tab on its
        /// first activation. A null ActiveMdiChild, after the last child is gone, hides the tab
        /// strip.
        /// </summary>
        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            try
            {
                if (this.ActiveMdiChild != null)
                {
                    // Make sure we enable/disable the correct buttons based on the
                    // currently active child.
                    this.OnApplicationStateChanged(sender, new PropertyChangedEventArgs("GetImageFormatEntries"));
                    this.tabForms.Visible = true;

                    if (this.ActiveMdiChild is IIconCollectionForm)
                    {
                        this.addImageToolStripMenuItem.Enabled = true;
                        this.removeImageToolStripMenuItem.Enabled = true;
                        this.exportImageToolStripMenuItem.Enabled = true;
                        this.generateImagesToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        this.addImageToolStripMenuItem.Enabled = false;
                        this.removeImageToolStripMenuItem.Enabled = false;
                        this.exportImageToolStripMenuItem.Enabled = false;
                        this.generateImagesToolStripMenuItem.Enabled = false;
                    }

                    if (this.ActiveMdiChild is IconForm)
                    {
                        this.exportSelectedIconsToolStripMenuItem.Enabled = false;
                    }
                    else if (this.ActiveMdiChild is IconCollectionForm)
                    {
                        this.exportSelectedIconsToolStripMenuItem.Enabled = (this.ActiveMdiChild as IconCollectionForm).ExportEnabled;
                    }

                    // Tag doubles as a "tab already created" flag and is null only on first
                    // activation. The tab and the form then point at each other through their Tag
                    // properties, which is how tab clicks find the form and how the closing
                    // handler rebuilds the tabs. FormClosing is subscribed here once per child for
                    // the same reason.
                    if (this.ActiveMdiChild.Tag == null)
                    {
                        TabPage tabPage = new TabPage(this.ActiveMdiChild.Text);
                        tabPage.Tag = this.ActiveMdiChild;

                        if (this.ActiveMdiChild is IIconCollectionForm)
                        {
                            tabPage.Text = (this.ActiveMdiChild as IIconCollectionForm).IconCollectionName;
                        }

                        this.tabForms.TabPages.Add(tabPage);
                        // Selecting the new tab raises SelectedIndexChanged. Its ActivateMdiChild
                        // call finds the form already active and returns without doing anything.
                        this.tabForms.SelectedTab = tabPage;
                        this.ActiveMdiChild.Tag = tabPage;

                        this.ActiveMdiChild.FormClosing += OnMdiChildFormClosing;
                        // A child exists now, so the window layout items become usable.
                        // OnMdiChildFormClosing turns them off again when the last child closes.
                        this.SetWindowMenuItemAbledness(true);
                    }
                }
                else
                {
                    this.tabForms.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "ErrorMDIActivate", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnMdiChildFormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks about an unsaved ISaveable only when the user closed it. Closes for other
            // reasons, such as the main form shutting down (which has its own prompt), go straight
            // on. Answering No does not cancel the close.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (sender is ISaveable && !(sender as ISaveable).Saved)
                {
                    if (MessageBox.Show(this, Resources.SaveCurrentProjectText,
                        String.Format(Resources.SaveSpecificFileText, (sender as ISaveable).FileName), 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        (sender as ISaveable).Save();
                    }
                }
            }

            // The tab strip is rebuilt from the remaining children rather than removing one page.
            // Every child except the sender whose Tag holds a tab is added back in MdiChildren
            // order.
            this.tabForms.TabPages.Clear();
            foreach (Form f in this.MdiChildren)
            {
                if (f != sender && f.Tag != null)
                {
                    this.tabForms.TabPages.Add(f.Tag as TabPage);
                }
            }           

            // The closing child still counts in MdiChildren here, so a length of 1 means it is the
            // last one. Save and the window layout items are then turned off.
            if (this.MdiChildren.Length == 1)
            {
                ApplicationState.State.SaveEnabled = false;
                this.SetWindowMenuItemAbledness(false);
            }
        }

        /// <summary>
        /// Turns the three window layout items on or off together.
        /// </summary>
        private void SetWindowMenuItemAbledness(bool able)
        {
            this.tileHorizontalToolStripMenuItem.Enabled = able;
            this.tileVerticalToolStripMenuItem.Enabled = able;
            this.cascadeToolStripMenuItem.Enabled = able;
        }

        private void tabForms_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A tab's Tag holds its form. Clearing the tabs in the closing handler can leave
                // SelectedTab null, and that case is skipped.
                if (this.tabForms.SelectedTab != null && this.tabForms.SelectedTab.Tag != null)
                {
                    this.ActivateMdiChild(this.tabForms.SelectedTab.Tag as Form);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "ErrorTabIndex", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Brings a given child to the front through the MDI client window. It returns at once when
        /// the child is already active, which also ends the tab-to-activation round trip. A form
        /// that is not in the MDI client throws InvalidOperationException.
        /// </summary>
        public void ActivateMdiChild(Form childToActivate)
        {
            if (this.ActiveMdiChild != childToActivate)
            {
                // GetMDIClient throws if this form has no MDI client control.
                MdiClient mdiClient = GetMDIClient();

                Control nextControl = null;
                int index = mdiClient.Controls.IndexOf(childToActivate);

                if (index < 0)
                {
                    throw new InvalidOperationException("MDIChild form not found");
                }
                else if (index == 0)
                {
                    // With index 0 the neighbour is Controls[1], so this path needs at least two
                    // children in the client.
                    nextControl = mdiClient.Controls[1];
                }
                else
                {
                    nextControl = mdiClient.Controls[index - 1];
                }

                // WM_MDINEXT takes a neighbouring child in wParam. An lParam of zero steps to the
                // child after it, and a non-zero lParam steps to the one before it. For index 0
                // the neighbour is Controls[1] and the step goes back one place. For any other
                // index the neighbour is Controls[index - 1] and the step goes forward. Both cases
                // rely on mdiClient.Controls order following the MDI window order, so they land on
                // childToActivate.
                IntPtr stepBack = new IntPtr(index == 0 ? 1 : 0);
                SendMessage(mdiClient.Handle, WM_MDINEXT, nextControl.Handle, stepBack);
                // Where the message has no MDI effect (Mono), the child is activated directly.
                childToActivate.Activate();
            }
        }

        /// <summary>
        /// Setting IsMdiContainer adds an MdiClient control to Controls. This finds it by type and
        /// throws InvalidOperationException when the form is not an MDI container.
        /// </summary>
        public MdiClient GetMDIClient()
        {
            foreach (Control c in this.Controls)
            {
                if (c is MdiClient)
                {
                    return (MdiClient)c;
                }
            }
            throw new InvalidOperationException("No MDIClient !!!");
        }

        /// <summary>
        /// Plain user32 SendMessage import; its only caller discards the result.
        /// SuppressUnmanagedCodeSecurity skips the per-call security stack walk.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private void OnCreateIconsFromImagesClick(object sender, EventArgs e)
        {
        }

        private void OnExportImagesFromIconsClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resets the bar to 0 and shows it before a long loop. Pair it with HideProgressBar once
        /// the loop ends.
        /// </summary>
        public void InitializeProgressBar()
        {
            this.progressBar.Value = 0;
            this.progressBar.Visible = true;
            this.progressBar.Invalidate();
        }

        public void HideProgressBar()
        {
            this.progressBar.Visible = false;
        }
        // The following method is NEEDED due to the way batch
        // extractions are being completed. Essentially an icon
        // collection form won't be created until the icons are
        // extracted. By having a loop in the main form the user
        // can see progress if a method has been implemented to
        // update the progress as well.
        public void UpdateProgressBar(int value)
        {
            // Values above Maximum are clamped. With the ProgressBar default Maximum of 100, a
            // value of 130 is shown as 100.
            if (value > this.progressBar.Maximum)
            {
                value = this.progressBar.Maximum;
            }
            this.progressBar.Value = value;
            this.progressBar.Invalidate();
            // DoEvents processes pending messages so the repaint happens while the caller's loop
            // still runs on the UI thread. Other queued input, such as menu clicks, is handled at
            // this point too.
            Application.DoEvents();
        }

        private void OnExtractIconsClick(object sender, EventArgs e)
        {
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to the toolbar handler so both save commands share one code path.
            this.btnSave_Click(sender, e);
        }

        /// <summary>
        /// Marks one existing format as unavailable in the Add Blank Image Format submenu: size
        /// picks the submenu and bit picks the depth item to disable. A size submenu is hidden once
        /// its 32, 8 and 4 bit items are all disabled; the 24-bit items are left out of that test
        /// because the designer keeps them hidden. Sizes other than the eight listed are ignored.
        /// </summary>
        private void Exists(int size, String bit)
        {
            switch (size)
            {
                case 256:
                    if (bit == "32")
                        this.menu256_32.Enabled = false;
                    else if (bit == "24")
                        this.menu256_24.Enabled = false;
                    else if (bit == "8")
                        this.menu256_8.Enabled = false;
                    else if (bit == "4")
                        this.menu256_4.Enabled = false;
                    // The non-short-circuit & on bools gives the same result as && here: all three
                    // items must be disabled before the submenu is hidden.
                    if (!menu256_32.Enabled & !menu256_8.Enabled & !menu256_4.Enabled)
                        this.menu256.Visible = false;
                    break;

                case 128:
                    if (bit == "32")
                        this.menu128_32.Enabled = false;
                    else if (bit == "24")
                        this.menu128_24.Enabled = false;
                    else if (bit == "8")
                        this.menu128_8.Enabled = false;
                    else if (bit == "4")
                        this.menu128_4.Enabled = false;
                    if (!menu128_32.Enabled & !menu128_8.Enabled & !menu128_4.Enabled)
                        this.menu128.Visible = false;
                    break;

                case 96:
                    if (bit == "32")
                        this.menu96_32.Enabled = false;
                    else if (bit == "24")
                        this.menu96_24.Enabled = false;
                    else if (bit == "8")
                        this.menu96_8.Enabled = false;
                    else if (bit == "4")
                        this.menu96_4.Enabled = false;
                    if (!menu96_32.Enabled & !menu96_8.Enabled & !menu96_4.Enabled)
                        this.menu96.Visible = false;
                    break;

                case 64:
                    if (bit == "32")
                        this.menu64_32.Enabled = false;
                    else if (bit == "24")
                        this.menu64_24.Enabled = false;
                    else if (bit == "8")
                        this.menu64_8.Enabled = false;
                    else if (bit == "4")
                        this.menu64_4.Enabled = false;
                    if (!menu64_32.Enabled & !menu64_8.Enabled & !menu64_4.Enabled)
                        this.menu64.Visible = false;
                    break;

                case 48:
                    if (bit == "32")
                        this.menu48_32.Enabled = false;
                    else if (bit == "24")
                        this.menu48_24.Enabled = false;
                    else if (bit == "8")
                        this.menu48_8.Enabled = false;
                    else if (bit == "4")
                        this.menu48_4.Enabled = false;
                    // Example: a form holding 48x48 at 32, 8 and 4 bits hides menu48. Holding
                    // 48x48 only at 24 bits disables menu48_24 and leaves menu48 visible.
                    if (!menu48_32.Enabled & !menu48_8.Enabled & !menu48_4.Enabled)
                        this.menu48.Visible = false;
                    break;

                case 32:
                    if (bit == "32")
                        this.menu32_32.Enabled = false;
                    else if (bit == "24")
                        this.menu32_24.Enabled = false;
                    else if (bit == "8")
                        this.menu32_8.Enabled = false;
                    else if (bit == "4")
                        this.menu32_4.Enabled = false;
                    if (!menu32_32.Enabled & !menu32_8.Enabled & !menu32_4.Enabled)
                        this.menu32.Visible = false;
                    break;

                case 24:
                    if (bit == "32")
                        this.menu24_32.Enabled = false;
                    else if (bit == "24")
                        this.menu24_24.Enabled = false;
                    else if (bit == "8")
                        this.menu24_8.Enabled = false;
                    else if (bit == "4")
                        this.menu24_4.Enabled = false;
                    if (!menu24_32.Enabled & !menu24_8.Enabled & !menu24_4.Enabled)
                        this.menu24.Visible = false;
                    break;

                case 16:
                    if (bit == "32")
                        this.menu16_32.Enabled = false;
                    else if (bit == "24")
                        this.menu16_24.Enabled = false;
                    else if (bit == "8")
                        this.menu16_8.Enabled = false;
                    else if (bit == "4")
                        this.menu16_4.Enabled = false;
                    if (!menu16_32.Enabled & !menu16_8.Enabled & !menu16_4.Enabled)
                        this.menu16.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Restores every size submenu to visible and all 32 depth items to enabled, undoing
        /// earlier Exists calls before the active form's formats are applied again. The Visible
        /// flag on the 24-bit items is not touched, so they stay hidden as the designer set them.
        /// </summary>
        private void EnableMenu()
        {

            this.menu256_32.Enabled = true;
            this.menu256_24.Enabled = true;
            this.menu256_8.Enabled = true;
            this.menu256_4.Enabled = true;
            this.menu256.Visible = true;

            this.menu128_32.Enabled = true;
            this.menu128_24.Enabled = true;
            this.menu128_8.Enabled = true;
            this.menu128_4.Enabled = true;
            this.menu128.Visible = true;

            this.menu96_32.Enabled = true;
            this.menu96_24.Enabled = true;
            this.menu96_8.Enabled = true;
            this.menu96_4.Enabled = true;
            this.menu96.Visible = true;

            this.menu64_32.Enabled = true;
            this.menu64_24.Enabled = true;
            this.menu64_8.Enabled = true;
            this.menu64_4.Enabled = true;
            this.menu64.Visible = true;

            this.menu48_32.Enabled = true;
            this.menu48_24.Enabled = true;
            this.menu48_8.Enabled = true;
            this.menu48_4.Enabled = true;
            this.menu48.Visible = true;

            this.menu32_32.Enabled = true;
            this.menu32_24.Enabled = true;
            this.menu32_8.Enabled = true;
            this.menu32_4.Enabled = true;
            this.menu32.Visible = true;

            this.menu24_32.Enabled = true;
            this.menu24_24.Enabled = true;
            this.menu24_8.Enabled = true;
            this.menu24_4.Enabled = true;
            this.menu24.Visible = true;

            this.menu16_32.Enabled = true;
            this.menu16_24.Enabled = true;
            this.menu16_8.Enabled = true;
            this.menu16_4.Enabled = true;
            this.menu16.Visible = true;
        }

        /// <summary>
        /// Enabled only while the active child implements IIconCollectionForm (set in
        /// OnMdiChildActivate), which keeps the as-cast from giving null when the item is clicked.
        /// </summary>
        private void removeImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            (this.ActiveMdiChild as IIconCollectionForm).RemoveImage();
        }

        private void exportImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            (this.ActiveMdiChild as IIconCollectionForm).ExportImage();
        }

        /// <summary>
        /// The generate item is wired to the form's AddImage.
        /// </summary>
        private void generateImagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            (this.ActiveMdiChild as IIconCollectionForm).AddImage();
        }

        /// <summary>
        /// Process.Start with a URL hands it to the system's default handler. Any failure becomes a
        /// message naming the URL.
        /// </summary>
        private void LaunchWebsite(String url)
        {
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch
            {
                MessageBox.Show(this, String.Format(IconDeveloper.Properties.Resources.BrowserOpenErrorFormat, url), IconDeveloper.Properties.Resources.BrowserError, 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void jalmetroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LaunchWebsite("http://www.vendor.example");
        }

        private void iconDeveloperWebSiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LaunchWebsite("http://www.vendor.example/products/icondeveloper");
        }

        private void iconDeveloperForumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LaunchWebsite("http://forums.vendor.example/?forumid=286");
        }

        private void downloadNewVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LaunchWebsite("http://www.vendor.example/products/icondeveloper/downloads.asp");
        }

        private void wincustomizecomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LaunchWebsite("http://www.themes-community.example");
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Paste();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.ShowDialog();
        }

        private void iconFromImageOnClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both clipboard commands share Paste, so a file list on the clipboard is handled as
            // well as an image.
            this.Paste();
        }

        /// <summary>
        /// Picks a file through a PNG filter and sends it through Open, which hands .png files to
        /// the icon generation dialog. The splash screen's Convert action also calls this, with a
        /// null sender.
        /// </summary>
        private void OnNewIconFromImageClick(object sender, EventArgs e)
        {
            OpenFileDialog newIconModalOpenFileDialog = new OpenFileDialog();
            newIconModalOpenFileDialog.Filter = Resources.PngFileFilter;
            if (newIconModalOpenFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.Open(newIconModalOpenFileDialog.FileName);
            }
        }

        private void OnNewIconFromClipboardClick(object sender, EventArgs e)
        {
            this.Paste();
        }

        /// <summary>
        /// Asks once for all children when any ISaveable child is unsaved. Yes runs SaveAs on every
        /// child, saved or not. Cancel stops the shutdown and returns before any cleanup. No closes
        /// without saving. After Yes or No, the files listed in ApplicationState.ActiveFiles are
        /// deleted.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.MdiChildren.Length > 0 && this.MdiChildrenNeedSaving())
            {
                DialogResult dr = MessageBox.Show(this, Resources.SaveProjectsText, Resources.SaveText,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (dr == DialogResult.Yes)
                {
                    foreach (Form child in this.MdiChildren)
                    {
                        ISaveable saveable = (ISaveable)child;
                        if (saveable != null)
                            saveable.SaveAs();
                    }
                }
                else if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }

            // Paste clears the active-file list after using it, so only files that were never
            // pasted are still listed and get deleted here.
            if (ApplicationState.State.ActiveFiles.Length > 0)
            {
                foreach (string s in ApplicationState.State.ActiveFiles)
                {
                    File.Delete(s);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one ISaveable child reports Saved as false. Children that do not
        /// implement ISaveable never count.
        /// </summary>
        private bool MdiChildrenNeedSaving()
        {
            foreach (Form child in this.MdiChildren)
            {
                if (child is ISaveable && !(child as ISaveable).Saved)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs once the window is first shown, so the prompts have a visible owner. An expired
        /// trial offers the purchase page and exits before anything else. Otherwise the trial
        /// splash, the optional association check and the startup splash follow in that order.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (TrialExpirationManager.IsTrialExpired())
            {
                if (MessageBox.Show(this, Resources.TrialPeriodExpiredText, Resources.TrialPeriodExpired, 
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(Resources.IconDeveloperPurchaseUrl);
                }
                // Application.Exit ends the message loop; the return keeps the rest of this method
                // from running meanwhile.
                Application.Exit();
                return;
            }

            // Show the trial version split first, then the splash screen
            new TrialVersionSplashScreenForm().ShowDialog(this);

            // A preference controls the association check. It runs before the startup splash, so
            // its prompts come first.
            if (ApplicationState.State.CheckFileAssociationsAtStartup)
                this.CheckRegistry();

            // Display the splash screen on startup if we're not being called from the shell.
            if (ApplicationState.State.ShowSplashScreenOnStartup && !_openingFromCommand)
                this.DisplaySplashScreen();
        }

        /// <summary>
        /// Handles .ico and then .icl. If the OpenWithProgids key does not report a value named for
        /// this program, it asks to make the program the editor. On Yes every value in that key
        /// except the one named by Resources.Default is removed, with each failure ignored, and a
        /// value named after the program holding the executable path is written under
        /// HKEY_CURRENT_USER. On No nothing changes, and the question returns on the next start.
        /// </summary>
        private void CheckRegistry()
        {
            const string classesDir = @"Software\Classes\";
            const string openWithProgIds = @"OpenWithProgids\";
            string icoOpenWithProgIds = classesDir + @".ico\" + openWithProgIds;
            string iclOpenWithProgIds = classesDir + @".icl\" + openWithProgIds;

            string valueName = RegistryHelper.FindValueName(icoOpenWithProgIds, "IconDeveloper");
            // Any result other than the expected value name triggers the prompt.
            if (valueName != "IconDeveloper")
            {
                DialogResult result = MessageBox.Show(this, String.Format(Resources.SetDefaultEditorFormat, ".ico"),
                        Resources.AssocWithIcons, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    // Remove the registry keys affect .ico
                    string[] values = RegistryHelper.GetValueNamesInDirectory(icoOpenWithProgIds);
                    if (values != null)
                    {
                        foreach (string value in values)
                        {
                            if (value != Resources.Default)
                            {
                                try
                                {
                                    RegistryHelper.RemoveValue(icoOpenWithProgIds, value);
                                }
                                catch { }
                            }
                        }
                    }

                    RegistryHelper.SetRegistryKeyValue("HKEY_CURRENT_USER\\" + icoOpenWithProgIds,
                        "IconDeveloper", Application.ExecutablePath);
                }
            }

            valueName = RegistryHelper.FindValueName(iclOpenWithProgIds, "IconDeveloper");
            if (valueName != "IconDeveloper")
            {
                DialogResult result = MessageBox.Show(this, String.Format(Resources.SetDefaultEditorFormat, ".icl"),
                        Resources.AssocWithIconCollections, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button1);
                if (result == DialogResult.Yes)
                {
                    // Remove the registry keys affect .icl
                    string[] values = RegistryHelper.GetValueNamesInDirectory(iclOpenWithProgIds);
                    if (values != null)
                    {
                        foreach (string value in values)
                        {
                            if (value != Resources.Default)
                            {
                                try
                                {
                                    RegistryHelper.RemoveValue(iclOpenWithProgIds, value);
                                }
                                catch { }
                            }
                        }
                    }
                    RegistryHelper.SetRegistryKeyValue("HKEY_CURRENT_USER\\" + iclOpenWithProgIds,
                        "IconDeveloper", Application.ExecutablePath);
                }
            }
        }

        /// <summary>
        /// Shows the startup splash modally, then carries out the action chosen there: new icon,
        /// open dialog, new icon from an image, or recolor. Any other action does nothing. The
        /// splash's ShowOnStartup value is then written back to the preference, so turning it off
        /// there stops later splashes.
        /// </summary>
        private void DisplaySplashScreen()
        {
            SplashScreenForm splashScreen = new SplashScreenForm();
            splashScreen.ShowOnStartup = ApplicationState.State.ShowSplashScreenOnStartup;
            splashScreen.ShowDialog(this);

            switch (splashScreen.Action)
            {
                case SplashScreenAction.New:
                    this.NewIconFile();
                    break;

                case SplashScreenAction.Open:
                    this.Open();
                    break;

                case SplashScreenAction.Convert:
                    this.OnNewIconFromImageClick(null, EventArgs.Empty);
                    break;

                case SplashScreenAction.Recolor:
                    this.OnRecolorIconsClick(null, EventArgs.Empty);
                    break;

            }

            // Save Show for the next startup.
            ApplicationState.State.ShowSplashScreenOnStartup = splashScreen.ShowOnStartup;
        }

        private void OnRecolorIconsClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tests the extension without its dot against library and archive types: "set.icl" gives
        /// "icl" and returns true. The comparison is case-sensitive, so "SET.ICL" returns false.
        /// </summary>
        private bool IsCollectionFile(string fileName)
        {
            string extension = Path.GetExtension(fileName).Replace(".", String.Empty);
            return (extension == "ip" || extension == "icl" || extension == "exe" || extension == "zip" || extension == "dll" 
                || extension == "ocx" || extension == "cpl" || extension == "src");
        }

        /// <summary>
        /// Enabled only for an IconCollectionForm whose ExportEnabled was true when it was
        /// activated, as set in OnMdiChildActivate.
        /// </summary>
        private void OnExportSelectedIconsClick(object sender, EventArgs e)
        {
            (this.ActiveMdiChild as IconCollectionForm).ExportImage();
        }

        /// <summary>
        /// The four 256x256 depth items share this handler, and the depth comes from the clicked
        /// item's caption: "32-bit" contains "32", "24-bit" contains "24", "8-bit" contains "8",
        /// and anything else, here "4-bit", gives 4. The tests run in that order, so a caption is
        /// matched by the first number checked that it contains.
        /// </summary>
        private void OnAdd256Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            IIconCollectionForm form = this.ActiveMdiChild as IIconCollectionForm;
            if (item.Text.Contains("32"))
                form.NewIconFormat(256, 256, 32);
            else if (item.Text.Contains("24"))
                form.NewIconFormat(256, 256, 24);
            else if (item.Text.Contains("8"))
                form.NewIconFormat(256, 256, 8);
            else
                form.NewIconFormat(256, 256, 4);
        }

        /// <summary>
        /// Same caption rule as OnAdd256Click, for the 128x128 items.
        /// </summary>
        private void OnAdd128Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            IIconCollectionForm form = this.ActiveMdiChild as IIconCollectionForm;
            if (item.Text.Contains("32"))
                form.NewIconFormat(128, 128, 32);
            else if (item.Text.Contains("24"))
                form.NewIconFormat(128, 128, 24);
            else if (item.Text.Contains("8"))
                form.NewIconFormat(128, 128, 8);
            else
                form.NewIconFormat(128, 128, 4);
        }

        /// <summary>
        /// Same caption rule as OnAdd256Click, for the 96x96 items.
        /// </summary>
        private void OnAdd96Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            IIconCollectionForm form = this.ActiveMdiChild as IIconCollectionForm;
            if (item.Text.Contains("32"))
                form.NewIconFormat(96, 96, 32);
            else if (item.Text.Contains("24"))
                form.NewIconFormat(96, 96, 24);
            else if (item.Text.Contains("8"))
                form.NewIconFormat(96, 96, 8);
            else
                form.NewIconFormat(96, 96, 4);
        }

        /// <summary>
        /// Same caption rule as OnAdd256Click, for the 64x64 items.
        /// </summary>
        private void OnAdd64Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            IIconCollectionForm form = this.ActiveMdiChild as IIconCollectionForm;
            if (item.Text.Contains("32"))
                form.NewIconFormat(64, 64, 32);
            else if (item.Text.Contains("24"))
                form.NewIconFormat(64, 64, 24);
            else if (item.Text.Contains("8"))
                form.NewIconFormat(64, 64, 8);
            else
                form.NewIconFormat(64, 64, 4);
        }

        /// <summary>
        /// Same caption rule as OnAdd256Click, for the 48x48 items.
        /// </summary>
        private void OnAdd48Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            IIconCollectionForm form = this.ActiveMdiChild as IIconCollectionForm;
            if (item.Text.Contains("32"))
                form.NewIconFormat(48, 48, 32);
            else if (item.Text.Contains("24"))
                form.NewIconFormat(48, 48, 24);
            else if (item.Text.Contains("8"))
                form.NewIconFormat(48, 48, 8);
            else
                form.NewIconFormat(48, 48, 4);
        }

        /// <summary>
        /// Same caption rule as OnAdd256Click, for the 32x32 items. The size in the caption of the
        /// parent submenu plays no part; only the clicked item's text is tested.
        /// </summary>
        private void OnAdd32Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            IIconCollectionForm form = this.ActiveMdiChild as IIconCollectionForm;
            if (item.Text.Contains("32"))
                form.NewIconFormat(32, 32, 32);
            else if (item.Text.Contains("24"))
                form.NewIconFormat(32, 32, 24);
            else if (item.Text.Contains("8"))
                form.NewIconFormat(32, 32, 8);
            else
                form.NewIconFormat(32, 32, 4);
        }

        /// <summary>
        /// Same caption rule as OnAdd256Click, for the 24x24 items.
        /// </summary>
        private void OnAdd24Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            IIconCollectionForm form = this.ActiveMdiChild as IIconCollectionForm;
            if (item.Text.Contains("32"))
                form.NewIconFormat(24, 24, 32);
            else if (item.Text.Contains("24"))
                form.NewIconFormat(24, 24, 24);
            else if (item.Text.Contains("8"))
                form.NewIconFormat(24, 24, 8);
            else
                form.NewIconFormat(24, 24, 4);
        }

        /// <summary>
        /// Same caption rule as OnAdd256Click, for the 16x16 items.
        /// </summary>
        private void OnAdd16Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            IIconCollectionForm form = this.ActiveMdiChild as IIconCollectionForm;
            if (item.Text.Contains("32"))
                form.NewIconFormat(16, 16, 32);
            else if (item.Text.Contains("24"))
                form.NewIconFormat(16, 16, 24);
            else if (item.Text.Contains("8"))
                form.NewIconFormat(16, 16, 8);
            else
                form.NewIconFormat(16, 16, 4);
        }

        /// <summary>
        /// Modal. Settings this form reads only in its constructor, such as NumberOfRecentFiles and
        /// OpenFileLocation, are not applied again here when the dialog closes.
        /// </summary>
        private void OnPreferencesClick(object sender, EventArgs e)
        {
            PreferencesForm preferencesForm = new PreferencesForm();
            preferencesForm.ShowDialog(this);
        }

        private void OnRecolorIconsInAFolderClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the theme browser modelessly, owned by this window, only when the theme controller
        /// reports that its theme path exists; otherwise it shows a warning.
        /// </summary>
        private void OnBrowseIpThemesClick(object sender, EventArgs e)
        {
            if (IconPackagerThemeController.IpThemePathExists())
            {
                new IpBrowserForm().Show(this);
            }
            else
            {
                MessageBox.Show(this, "You must have IconPackager installed to use this feature.", "IconPackager Not Installed",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Designer pattern: managed components are released only when disposing is true, and
        /// base.Dispose always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: the menus, the toolbar, the hidden tab strip docked at the top
        /// and the hidden progress bar at the bottom, then the form itself as an MDI container that
        /// accepts drops. The Window menu also serves as the MDI window list. All eight 24-bit
        /// depth items start hidden, and the save, export, layout and Add-menu items start disabled
        /// until OnMdiChildActivate or the shared state enables them. The constructor replaces the
        /// open dialog filter set here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newIconToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.iconFromImageFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconFromImageOnClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newCollectionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.batchProcMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createIconsFromImagesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recolorIconsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recolorIconsInAfolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportImagesFromIconsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extractIconsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSelectedIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menu256 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu256_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu256_24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu256_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu256_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu128 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu128_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu128_24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu128_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu128_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu96 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu96_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu96_24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu96_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu96_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu64 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu64_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu64_24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu64_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu64_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu48 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu48_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu48_24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu48_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu48_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu32_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu32_24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu32_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu32_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu24_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu24_24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu24_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu24_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu16 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu16_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu16_24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu16_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu16_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.removeImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateImagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.browseIconPackagerThemesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.internetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.winCustomizecomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.jalmetroToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconDeveloperWebSiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.iconDeveloperForumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.downloadNewVersionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMain = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripSplitButton();
            this.newIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newIconsFromImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newIconFromClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newCollectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.openMainDialog = new System.Windows.Forms.OpenFileDialog();
            this.tabForms = new System.Windows.Forms.TabControl();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.menuMain.SuspendLayout();
            this.toolMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.BackColor = System.Drawing.SystemColors.MenuBar;
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem1,
            this.editMenuItem,
            this.addToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.MdiWindowListItem = this.windowToolStripMenuItem;
            this.menuMain.Name = "menuMain";
            this.menuMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuMain.Size = new System.Drawing.Size(1062, 24);
            this.menuMain.TabIndex = 1;
            this.menuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem1
            // 
            this.fileToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.batchProcMenuItem,
            this.toolStripSeparator,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exportSelectedIconsToolStripMenuItem,
            this.toolStripSeparator4,
            this.recentToolStripMenuItem,
            this.toolStripSeparator3,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem1.Name = "fileToolStripMenuItem1";
            this.fileToolStripMenuItem1.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem1.Text = "&File";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newIconToolStripMenuItem1,
            this.iconFromImageFileToolStripMenuItem,
            this.iconFromImageOnClipboardToolStripMenuItem,
            this.newCollectionToolStripMenuItem1});
            this.newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
            this.newToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
            this.newToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.newToolStripMenuItem.Text = "&New";
            // 
            // newIconToolStripMenuItem1
            // 
            this.newIconToolStripMenuItem1.Name = "newIconToolStripMenuItem1";
            this.newIconToolStripMenuItem1.Size = new System.Drawing.Size(216, 22);
            this.newIconToolStripMenuItem1.Text = "&Icon";
            this.newIconToolStripMenuItem1.Click += new System.EventHandler(this.newIconToolStripMenuItem1_Click);
            // 
            // iconFromImageFileToolStripMenuItem
            // 
            this.iconFromImageFileToolStripMenuItem.Name = "iconFromImageFileToolStripMenuItem";
            this.iconFromImageFileToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.iconFromImageFileToolStripMenuItem.Text = "Icon from Image &File";
            this.iconFromImageFileToolStripMenuItem.Click += new System.EventHandler(this.OnNewIconFromImageClick);
            // 
            // iconFromImageOnClipboardToolStripMenuItem
            // 
            this.iconFromImageOnClipboardToolStripMenuItem.Name = "iconFromImageOnClipboardToolStripMenuItem";
            this.iconFromImageOnClipboardToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.iconFromImageOnClipboardToolStripMenuItem.Text = "Icon from Image on &Clipboard";
            this.iconFromImageOnClipboardToolStripMenuItem.Click += new System.EventHandler(this.iconFromImageOnClipboardToolStripMenuItem_Click);
            // 
            // newCollectionToolStripMenuItem1
            // 
            this.newCollectionToolStripMenuItem1.Name = "newCollectionToolStripMenuItem1";
            this.newCollectionToolStripMenuItem1.Size = new System.Drawing.Size(216, 22);
            this.newCollectionToolStripMenuItem1.Text = "Icon &Library";
            this.newCollectionToolStripMenuItem1.Click += new System.EventHandler(this.newCollectionToolStripMenuItem1_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
            this.openToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.openToolStripMenuItem.Text = "&Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(188, 6);
            // 
            // batchProcMenuItem
            // 
            this.batchProcMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createIconsFromImagesMenuItem,
            this.recolorIconsMenuItem,
            this.recolorIconsInAfolderToolStripMenuItem,
            this.exportImagesFromIconsMenuItem,
            this.extractIconsMenuItem});
            this.batchProcMenuItem.Name = "batchProcMenuItem";
            this.batchProcMenuItem.Size = new System.Drawing.Size(191, 22);
            this.batchProcMenuItem.Text = "&Batch Processing";
            // 
            // createIconsFromImagesMenuItem
            // 
            this.createIconsFromImagesMenuItem.Name = "createIconsFromImagesMenuItem";
            this.createIconsFromImagesMenuItem.Size = new System.Drawing.Size(266, 22);
            this.createIconsFromImagesMenuItem.Text = "&Create icons from image files";
            this.createIconsFromImagesMenuItem.Click += new System.EventHandler(this.OnCreateIconsFromImagesClick);
            // 
            // recolorIconsMenuItem
            // 
            this.recolorIconsMenuItem.Name = "recolorIconsMenuItem";
            this.recolorIconsMenuItem.Size = new System.Drawing.Size(266, 22);
            this.recolorIconsMenuItem.Text = "&Recolor icons or libraries";
            this.recolorIconsMenuItem.Click += new System.EventHandler(this.OnRecolorIconsClick);
            // 
            // recolorIconsInAfolderToolStripMenuItem
            // 
            this.recolorIconsInAfolderToolStripMenuItem.Name = "recolorIconsInAfolderToolStripMenuItem";
            this.recolorIconsInAfolderToolStripMenuItem.Size = new System.Drawing.Size(266, 22);
            this.recolorIconsInAfolderToolStripMenuItem.Text = "Recolor icons in a &folder";
            this.recolorIconsInAfolderToolStripMenuItem.Click += new System.EventHandler(this.OnRecolorIconsInAFolderClick);
            // 
            // exportImagesFromIconsMenuItem
            // 
            this.exportImagesFromIconsMenuItem.Name = "exportImagesFromIconsMenuItem";
            this.exportImagesFromIconsMenuItem.Size = new System.Drawing.Size(266, 22);
            this.exportImagesFromIconsMenuItem.Text = "&Export images from icons to a folder";
            this.exportImagesFromIconsMenuItem.Click += new System.EventHandler(this.OnExportImagesFromIconsClick);
            // 
            // extractIconsMenuItem
            // 
            this.extractIconsMenuItem.Name = "extractIconsMenuItem";
            this.extractIconsMenuItem.Size = new System.Drawing.Size(266, 22);
            this.extractIconsMenuItem.Text = "Extract &icons from collections to a folder";
            this.extractIconsMenuItem.Click += new System.EventHandler(this.OnExtractIconsClick);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(188, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Enabled = false;
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Enabled = false;
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.saveAsToolStripMenuItem.Text = "Save &As...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // exportSelectedIconsToolStripMenuItem
            // 
            this.exportSelectedIconsToolStripMenuItem.Enabled = false;
            this.exportSelectedIconsToolStripMenuItem.Name = "exportSelectedIconsToolStripMenuItem";
            this.exportSelectedIconsToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.exportSelectedIconsToolStripMenuItem.Text = "Ex&port Selected Icons...";
            this.exportSelectedIconsToolStripMenuItem.Click += new System.EventHandler(this.OnExportSelectedIconsClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(188, 6);
            // 
            // recentToolStripMenuItem
            // 
            this.recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            this.recentToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.recentToolStripMenuItem.Text = "Recent";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(188, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Size = new System.Drawing.Size(37, 20);
            this.editMenuItem.Text = "&Edit";
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Enabled = false;
            this.cutToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("cutToolStripMenuItem.Image")));
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Enabled = false;
            this.copyToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("copyToolStripMenuItem.Image")));
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("pasteToolStripMenuItem.Image")));
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // addToolStripMenuItem
            // 
            this.addToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addImageToolStripMenuItem,
            this.removeImageToolStripMenuItem,
            this.exportImageToolStripMenuItem,
            this.generateImagesToolStripMenuItem});
            this.addToolStripMenuItem.Name = "addToolStripMenuItem";
            this.addToolStripMenuItem.Size = new System.Drawing.Size(38, 20);
            this.addToolStripMenuItem.Text = "&Add";
            // 
            // addImageToolStripMenuItem
            // 
            this.addImageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu256,
            this.menu128,
            this.menu96,
            this.menu64,
            this.menu48,
            this.menu32,
            this.menu24,
            this.menu16});
            this.addImageToolStripMenuItem.Enabled = false;
            this.addImageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("addImageToolStripMenuItem.Image")));
            this.addImageToolStripMenuItem.Name = "addImageToolStripMenuItem";
            this.addImageToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.addImageToolStripMenuItem.Text = "&Add Blank Image Format";
            // 
            // menu256
            // 
            this.menu256.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu256_32,
            this.menu256_24,
            this.menu256_8,
            this.menu256_4});
            this.menu256.Name = "menu256";
            this.menu256.Size = new System.Drawing.Size(116, 22);
            this.menu256.Text = "256x256";
            // 
            // menu256_32
            // 
            this.menu256_32.Name = "menu256_32";
            this.menu256_32.Size = new System.Drawing.Size(102, 22);
            this.menu256_32.Text = "32-bit";
            this.menu256_32.Click += new System.EventHandler(this.OnAdd256Click);
            // 
            // menu256_24
            // 
            this.menu256_24.Name = "menu256_24";
            this.menu256_24.Size = new System.Drawing.Size(102, 22);
            this.menu256_24.Text = "24-bit";
            this.menu256_24.Visible = false;
            this.menu256_24.Click += new System.EventHandler(this.OnAdd256Click);
            // 
            // menu256_8
            // 
            this.menu256_8.Name = "menu256_8";
            this.menu256_8.Size = new System.Drawing.Size(102, 22);
            this.menu256_8.Text = "8-bit";
            this.menu256_8.Click += new System.EventHandler(this.OnAdd256Click);
            // 
            // menu256_4
            // 
            this.menu256_4.Name = "menu256_4";
            this.menu256_4.Size = new System.Drawing.Size(102, 22);
            this.menu256_4.Text = "4-bit";
            this.menu256_4.Click += new System.EventHandler(this.OnAdd256Click);
            // 
            // menu128
            // 
            this.menu128.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu128_32,
            this.menu128_24,
            this.menu128_8,
            this.menu128_4});
            this.menu128.Name = "menu128";
            this.menu128.Size = new System.Drawing.Size(116, 22);
            this.menu128.Text = "128x128";
            // 
            // menu128_32
            // 
            this.menu128_32.Name = "menu128_32";
            this.menu128_32.Size = new System.Drawing.Size(102, 22);
            this.menu128_32.Text = "32-bit";
            this.menu128_32.Click += new System.EventHandler(this.OnAdd128Click);
            // 
            // menu128_24
            // 
            this.menu128_24.Name = "menu128_24";
            this.menu128_24.Size = new System.Drawing.Size(102, 22);
            this.menu128_24.Text = "24-bit";
            this.menu128_24.Visible = false;
            this.menu128_24.Click += new System.EventHandler(this.OnAdd128Click);
            // 
            // menu128_8
            // 
            this.menu128_8.Name = "menu128_8";
            this.menu128_8.Size = new System.Drawing.Size(102, 22);
            this.menu128_8.Text = "8-bit";
            this.menu128_8.Click += new System.EventHandler(this.OnAdd128Click);
            // 
            // menu128_4
            // 
            this.menu128_4.Name = "menu128_4";
            this.menu128_4.Size = new System.Drawing.Size(102, 22);
            this.menu128_4.Text = "4-bit";
            this.menu128_4.Click += new System.EventHandler(this.OnAdd128Click);
            // 
            // menu96
            // 
            this.menu96.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu96_32,
            this.menu96_24,
            this.menu96_8,
            this.menu96_4});
            this.menu96.Name = "menu96";
            this.menu96.Size = new System.Drawing.Size(116, 22);
            this.menu96.Text = "96x96";
            // 
            // menu96_32
            // 
            this.menu96_32.Name = "menu96_32";
            this.menu96_32.Size = new System.Drawing.Size(102, 22);
            this.menu96_32.Text = "32-bit";
            this.menu96_32.Click += new System.EventHandler(this.OnAdd96Click);
            // 
            // menu96_24
            // 
            this.menu96_24.Name = "menu96_24";
            this.menu96_24.Size = new System.Drawing.Size(102, 22);
            this.menu96_24.Text = "24-bit";
            this.menu96_24.Visible = false;
            this.menu96_24.Click += new System.EventHandler(this.OnAdd96Click);
            // 
            // menu96_8
            // 
            this.menu96_8.Name = "menu96_8";
            this.menu96_8.Size = new System.Drawing.Size(102, 22);
            this.menu96_8.Text = "8-bit";
            this.menu96_8.Click += new System.EventHandler(this.OnAdd96Click);
            // 
            // menu96_4
            // 
            this.menu96_4.Name = "menu96_4";
            this.menu96_4.Size = new System.Drawing.Size(102, 22);
            this.menu96_4.Text = "4-bit";
            this.menu96_4.Click += new System.EventHandler(this.OnAdd96Click);
            // 
            // menu64
            // 
            this.menu64.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu64_32,
            this.menu64_24,
            this.menu64_8,
            this.menu64_4});
            this.menu64.Name = "menu64";
            this.menu64.Size = new System.Drawing.Size(116, 22);
            this.menu64.Text = "64x64";
            // 
            // menu64_32
            // 
            this.menu64_32.Name = "menu64_32";
            this.menu64_32.Size = new System.Drawing.Size(102, 22);
            this.menu64_32.Text = "32-bit";
            this.menu64_32.Click += new System.EventHandler(this.OnAdd64Click);
            // 
            // menu64_24
            // 
            this.menu64_24.Name = "menu64_24";
            this.menu64_24.Size = new System.Drawing.Size(102, 22);
            this.menu64_24.Text = "24-bit";
            this.menu64_24.Visible = false;
            this.menu64_24.Click += new System.EventHandler(this.OnAdd64Click);
            // 
            // menu64_8
            // 
            this.menu64_8.Name = "menu64_8";
            this.menu64_8.Size = new System.Drawing.Size(102, 22);
            this.menu64_8.Text = "8-bit";
            this.menu64_8.Click += new System.EventHandler(this.OnAdd64Click);
            // 
            // menu64_4
            // 
            this.menu64_4.Name = "menu64_4";
            this.menu64_4.Size = new System.Drawing.Size(102, 22);
            this.menu64_4.Text = "4-bit";
            this.menu64_4.Click += new System.EventHandler(this.OnAdd64Click);
            // 
            // menu48
            // 
            this.menu48.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu48_32,
            this.menu48_24,
            this.menu48_8,
            this.menu48_4});
            this.menu48.Name = "menu48";
            this.menu48.Size = new System.Drawing.Size(116, 22);
            this.menu48.Text = "48x48";
            // 
            // menu48_32
            // 
            this.menu48_32.Name = "menu48_32";
            this.menu48_32.Size = new System.Drawing.Size(102, 22);
            this.menu48_32.Text = "32-bit";
            this.menu48_32.Click += new System.EventHandler(this.OnAdd48Click);
            // 
            // menu48_24
            // 
            this.menu48_24.Name = "menu48_24";
            this.menu48_24.Size = new System.Drawing.Size(102, 22);
            this.menu48_24.Text = "24-bit";
            this.menu48_24.Visible = false;
            this.menu48_24.Click += new System.EventHandler(this.OnAdd48Click);
            // 
            // menu48_8
            // 
            this.menu48_8.Name = "menu48_8";
            this.menu48_8.Size = new System.Drawing.Size(102, 22);
            this.menu48_8.Text = "8-bit";
            this.menu48_8.Click += new System.EventHandler(this.OnAdd48Click);
            // 
            // menu48_4
            // 
            this.menu48_4.Name = "menu48_4";
            this.menu48_4.Size = new System.Drawing.Size(102, 22);
            this.menu48_4.Text = "4-bit";
            this.menu48_4.Click += new System.EventHandler(this.OnAdd48Click);
            // 
            // menu32
            // 
            this.menu32.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu32_32,
            this.menu32_24,
            this.menu32_8,
            this.menu32_4});
            this.menu32.Name = "menu32";
            this.menu32.Size = new System.Drawing.Size(116, 22);
            this.menu32.Text = "32x32";
            // 
            // menu32_32
            // 
            this.menu32_32.Name = "menu32_32";
            this.menu32_32.Size = new System.Drawing.Size(102, 22);
            this.menu32_32.Text = "32-bit";
            this.menu32_32.Click += new System.EventHandler(this.OnAdd32Click);
            // 
            // menu32_24
            // 
            this.menu32_24.Name = "menu32_24";
            this.menu32_24.Size = new System.Drawing.Size(102, 22);
            this.menu32_24.Text = "24-bit";
            this.menu32_24.Visible = false;
            this.menu32_24.Click += new System.EventHandler(this.OnAdd32Click);
            // 
            // menu32_8
            // 
            this.menu32_8.Name = "menu32_8";
            this.menu32_8.Size = new System.Drawing.Size(102, 22);
            this.menu32_8.Text = "8-bit";
            this.menu32_8.Click += new System.EventHandler(this.OnAdd32Click);
            // 
            // menu32_4
            // 
            this.menu32_4.Name = "menu32_4";
            this.menu32_4.Size = new System.Drawing.Size(102, 22);
            this.menu32_4.Text = "4-bit";
            this.menu32_4.Click += new System.EventHandler(this.OnAdd32Click);
            // 
            // menu24
            // 
            this.menu24.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu24_32,
            this.menu24_24,
            this.menu24_8,
            this.menu24_4});
            this.menu24.Name = "menu24";
            this.menu24.Size = new System.Drawing.Size(116, 22);
            this.menu24.Text = "24x24";
            // 
            // menu24_32
            // 
            this.menu24_32.Name = "menu24_32";
            this.menu24_32.Size = new System.Drawing.Size(102, 22);
            this.menu24_32.Text = "32-bit";
            this.menu24_32.Click += new System.EventHandler(this.OnAdd24Click);
            // 
            // menu24_24
            // 
            this.menu24_24.Name = "menu24_24";
            this.menu24_24.Size = new System.Drawing.Size(102, 22);
            this.menu24_24.Text = "24-bit";
            this.menu24_24.Visible = false;
            this.menu24_24.Click += new System.EventHandler(this.OnAdd24Click);
            // 
            // menu24_8
            // 
            this.menu24_8.Name = "menu24_8";
            this.menu24_8.Size = new System.Drawing.Size(102, 22);
            this.menu24_8.Text = "8-bit";
            this.menu24_8.Click += new System.EventHandler(this.OnAdd24Click);
            // 
            // menu24_4
            // 
            this.menu24_4.Name = "menu24_4";
            this.menu24_4.Size = new System.Drawing.Size(102, 22);
            this.menu24_4.Text = "4-bit";
            this.menu24_4.Click += new System.EventHandler(this.OnAdd24Click);
            // 
            // menu16
            // 
            this.menu16.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu16_32,
            this.menu16_24,
            this.menu16_8,
            this.menu16_4});
            this.menu16.Name = "menu16";
            this.menu16.Size = new System.Drawing.Size(116, 22);
            this.menu16.Text = "16x16";
            // 
            // menu16_32
            // 
            this.menu16_32.Name = "menu16_32";
            this.menu16_32.Size = new System.Drawing.Size(102, 22);
            this.menu16_32.Text = "32-bit";
            this.menu16_32.Click += new System.EventHandler(this.OnAdd16Click);
            // 
            // menu16_24
            // 
            this.menu16_24.Name = "menu16_24";
            this.menu16_24.Size = new System.Drawing.Size(102, 22);
            this.menu16_24.Text = "24-bit";
            this.menu16_24.Visible = false;
            this.menu16_24.Click += new System.EventHandler(this.OnAdd16Click);
            // 
            // menu16_8
            // 
            this.menu16_8.Name = "menu16_8";
            this.menu16_8.Size = new System.Drawing.Size(102, 22);
            this.menu16_8.Text = "8-bit";
            this.menu16_8.Click += new System.EventHandler(this.OnAdd16Click);
            // 
            // menu16_4
            // 
            this.menu16_4.Name = "menu16_4";
            this.menu16_4.Size = new System.Drawing.Size(102, 22);
            this.menu16_4.Text = "4-bit";
            this.menu16_4.Click += new System.EventHandler(this.OnAdd16Click);
            // 
            // removeImageToolStripMenuItem
            // 
            this.removeImageToolStripMenuItem.Enabled = false;
            this.removeImageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("removeImageToolStripMenuItem.Image")));
            this.removeImageToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeImageToolStripMenuItem.Name = "removeImageToolStripMenuItem";
            this.removeImageToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.removeImageToolStripMenuItem.Text = "&Remove Image Format(s)";
            this.removeImageToolStripMenuItem.Click += new System.EventHandler(this.removeImageToolStripMenuItem_Click);
            // 
            // exportImageToolStripMenuItem
            // 
            this.exportImageToolStripMenuItem.Enabled = false;
            this.exportImageToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("exportImageToolStripMenuItem.Image")));
            this.exportImageToolStripMenuItem.Name = "exportImageToolStripMenuItem";
            this.exportImageToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.exportImageToolStripMenuItem.Text = "&Export Selected Image(s)";
            this.exportImageToolStripMenuItem.Click += new System.EventHandler(this.exportImageToolStripMenuItem_Click);
            // 
            // generateImagesToolStripMenuItem
            // 
            this.generateImagesToolStripMenuItem.Enabled = false;
            this.generateImagesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("generateImagesToolStripMenuItem.Image")));
            this.generateImagesToolStripMenuItem.Name = "generateImagesToolStripMenuItem";
            this.generateImagesToolStripMenuItem.Size = new System.Drawing.Size(289, 22);
            this.generateImagesToolStripMenuItem.Text = "&Generate image formats from selected image";
            this.generateImagesToolStripMenuItem.Click += new System.EventHandler(this.generateImagesToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cascadeToolStripMenuItem,
            this.tileHorizontalToolStripMenuItem,
            this.tileVerticalToolStripMenuItem});
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.windowToolStripMenuItem.Text = "&Window";
            // 
            // cascadeToolStripMenuItem
            // 
            this.cascadeToolStripMenuItem.Enabled = false;
            this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
            this.cascadeToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.cascadeToolStripMenuItem.Text = "&Cascade";
            this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.cascadeToolStripMenuItem_Click);
            // 
            // tileHorizontalToolStripMenuItem
            // 
            this.tileHorizontalToolStripMenuItem.Enabled = false;
            this.tileHorizontalToolStripMenuItem.Name = "tileHorizontalToolStripMenuItem";
            this.tileHorizontalToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.tileHorizontalToolStripMenuItem.Text = "Tile &Horizontal";
            this.tileHorizontalToolStripMenuItem.Click += new System.EventHandler(this.tileHorizontalToolStripMenuItem_Click);
            // 
            // tileVerticalToolStripMenuItem
            // 
            this.tileVerticalToolStripMenuItem.Enabled = false;
            this.tileVerticalToolStripMenuItem.Name = "tileVerticalToolStripMenuItem";
            this.tileVerticalToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.tileVerticalToolStripMenuItem.Text = "Tile &Vertical";
            this.tileVerticalToolStripMenuItem.Click += new System.EventHandler(this.tileVerticalToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.browseIconPackagerThemesToolStripMenuItem1,
            this.preferencesToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // browseIconPackagerThemesToolStripMenuItem1
            // 
            this.browseIconPackagerThemesToolStripMenuItem1.Name = "browseIconPackagerThemesToolStripMenuItem1";
            this.browseIconPackagerThemesToolStripMenuItem1.Size = new System.Drawing.Size(220, 22);
            this.browseIconPackagerThemesToolStripMenuItem1.Text = "&Browse Icon Packager Themes";
            this.browseIconPackagerThemesToolStripMenuItem1.Click += new System.EventHandler(this.OnBrowseIpThemesClick);
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.preferencesToolStripMenuItem.Text = "&Preferences";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.OnPreferencesClick);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.internetToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // internetToolStripMenuItem
            // 
            this.internetToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.winCustomizecomToolStripMenuItem,
            this.jalmetroToolStripMenuItem,
            this.iconDeveloperWebSiteToolStripMenuItem,
            this.iconDeveloperForumToolStripMenuItem,
            this.downloadNewVersionToolStripMenuItem});
            this.internetToolStripMenuItem.Name = "internetToolStripMenuItem";
            this.internetToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.internetToolStripMenuItem.Text = "&Internet";
            // 
            // winCustomizecomToolStripMenuItem
            // 
            this.winCustomizecomToolStripMenuItem.Name = "winCustomizecomToolStripMenuItem";
            this.winCustomizecomToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.winCustomizecomToolStripMenuItem.Text = "Themes-Community.example";
            this.winCustomizecomToolStripMenuItem.Click += new System.EventHandler(this.wincustomizecomToolStripMenuItem_Click);
            // 
            // jalmetroToolStripMenuItem
            // 
            this.jalmetroToolStripMenuItem.Name = "jalmetroToolStripMenuItem";
            this.jalmetroToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.jalmetroToolStripMenuItem.Text = "&Jalmetro";
            this.jalmetroToolStripMenuItem.Click += new System.EventHandler(this.jalmetroToolStripMenuItem_Click);
            // 
            // iconDeveloperWebSiteToolStripMenuItem
            // 
            this.iconDeveloperWebSiteToolStripMenuItem.Name = "iconDeveloperWebSiteToolStripMenuItem";
            this.iconDeveloperWebSiteToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.iconDeveloperWebSiteToolStripMenuItem.Text = "IconDeveloper Web Site";
            this.iconDeveloperWebSiteToolStripMenuItem.Click += new System.EventHandler(this.iconDeveloperWebSiteToolStripMenuItem_Click);
            // 
            // iconDeveloperForumToolStripMenuItem
            // 
            this.iconDeveloperForumToolStripMenuItem.Name = "iconDeveloperForumToolStripMenuItem";
            this.iconDeveloperForumToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.iconDeveloperForumToolStripMenuItem.Text = "IconDeveloper Forum";
            this.iconDeveloperForumToolStripMenuItem.Click += new System.EventHandler(this.iconDeveloperForumToolStripMenuItem_Click);
            // 
            // downloadNewVersionToolStripMenuItem
            // 
            this.downloadNewVersionToolStripMenuItem.Name = "downloadNewVersionToolStripMenuItem";
            this.downloadNewVersionToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.downloadNewVersionToolStripMenuItem.Text = "Download New Version";
            this.downloadNewVersionToolStripMenuItem.Click += new System.EventHandler(this.downloadNewVersionToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(114, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolMain
            // 
            this.toolMain.BackColor = System.Drawing.SystemColors.MenuBar;
            this.toolMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnOpen,
            this.btnSave});
            this.toolMain.Location = new System.Drawing.Point(0, 24);
            this.toolMain.Name = "toolMain";
            this.toolMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolMain.Size = new System.Drawing.Size(1062, 25);
            this.toolMain.TabIndex = 2;
            this.toolMain.Text = "toolStrip1";
            // 
            // btnNew
            // 
            this.btnNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newIconToolStripMenuItem,
            this.newIconsFromImageMenuItem,
            this.newIconFromClipboardMenuItem,
            this.newCollectionToolStripMenuItem});
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(60, 22);
            this.btnNew.Text = "New";
            this.btnNew.ButtonClick += new System.EventHandler(this.btnNew_ButtonClick);
            // 
            // newIconToolStripMenuItem
            // 
            this.newIconToolStripMenuItem.Name = "newIconToolStripMenuItem";
            this.newIconToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.newIconToolStripMenuItem.Text = "New Icon";
            this.newIconToolStripMenuItem.Click += new System.EventHandler(this.newIconToolStripMenuItem_Click);
            // 
            // newIconsFromImageMenuItem
            // 
            this.newIconsFromImageMenuItem.Name = "newIconsFromImageMenuItem";
            this.newIconsFromImageMenuItem.Size = new System.Drawing.Size(216, 22);
            this.newIconsFromImageMenuItem.Text = "Icon(s) from Image File";
            this.newIconsFromImageMenuItem.Click += new System.EventHandler(this.OnNewIconFromImageClick);
            // 
            // newIconFromClipboardMenuItem
            // 
            this.newIconFromClipboardMenuItem.Name = "newIconFromClipboardMenuItem";
            this.newIconFromClipboardMenuItem.Size = new System.Drawing.Size(216, 22);
            this.newIconFromClipboardMenuItem.Text = "Icon from Image on Clipboard";
            this.newIconFromClipboardMenuItem.Click += new System.EventHandler(this.OnNewIconFromClipboardClick);
            // 
            // newCollectionToolStripMenuItem
            // 
            this.newCollectionToolStripMenuItem.Name = "newCollectionToolStripMenuItem";
            this.newCollectionToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.newCollectionToolStripMenuItem.Text = "New Collection";
            this.newCollectionToolStripMenuItem.Click += new System.EventHandler(this.newCollectionToolStripMenuItem_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(53, 22);
            this.btnOpen.Text = "Open";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            this.btnSave.Enabled = false;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(51, 22);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // openMainDialog
            // 
            this.openMainDialog.Filter = resources.GetString("openMainDialog.Filter");
            this.openMainDialog.Title = "Open";
            // 
            // tabForms
            // 
            this.tabForms.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabForms.HotTrack = true;
            this.tabForms.Location = new System.Drawing.Point(0, 49);
            this.tabForms.Multiline = true;
            this.tabForms.Name = "tabForms";
            this.tabForms.SelectedIndex = 0;
            this.tabForms.Size = new System.Drawing.Size(1062, 20);
            this.tabForms.TabIndex = 4;
            this.tabForms.Visible = false;
            this.tabForms.SelectedIndexChanged += new System.EventHandler(this.tabForms_SelectedIndexChanged);
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar.Location = new System.Drawing.Point(0, 725);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(1062, 18);
            this.progressBar.TabIndex = 10;
            this.progressBar.Visible = false;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1062, 743);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.tabForms);
            this.Controls.Add(this.toolMain);
            this.Controls.Add(this.menuMain);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuMain;
            this.Name = "MainForm";
            this.Text = "IconDeveloper";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.MdiChildActivate += new System.EventHandler(this.OnMdiChildActivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.OnDragOver);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.toolMain.ResumeLayout(false);
            this.toolMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
