/*
 * Lists every image from the given icon collection files as a checklist and, when the dialog
 * closes with OK, returns the checked images, each mapped to the path of the file it came from.
 * The constructor loads each file behind a progress window, sorts the icons through
 * IconCollectionManager and then fills the list. A list item's index is the shared key into
 * _imageDictionary and _fileDictionary. The "All" box and the bit-depth and size filters only
 * change which items are checked. OnClosing copies the checked entries into ImagesToExport.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.IconLib;
using System.Resources;

namespace IconDeveloper
{
    /// <summary>
    /// Dialog box used for showing a batch image save dialog box (exports
    /// icon collection images to PNG, JPG or GIF format).
    /// </summary>
    public class BatchImageExportForm : Form 
    {
        private IContainer components;
        private Label label;
        private ListView lstImages;
        private CheckBox chkAll;
        private Button btnCancel;
        private Button btnOk;
        private GroupBox grpSelection;
        /// <summary>
        /// Size filter in pixels, from 16 to 256 in steps of 8; it is enabled only while chkSize is
        /// checked.
        /// </summary>
        private NumericUpDown upDownSize;
        private CheckBox chkSize;
        /// <summary>
        /// Bit-depth filter from 1 to 32, compared against each item's bit depth number.
        /// </summary>
        private NumericUpDown upDownBitDepth;
        private CheckBox chkBitDepth;
        
        // Keeps track of list and associated icon images
        private Dictionary<int, Image> _imageDictionary;

        // Keeps track of list and original icon collection file name...
        private Dictionary<int, string> _fileDictionary;

        // Final results
        private Dictionary<Image, string> _imagesToExport;

        /// <summary>
        /// Disposes any open resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Boilerplate handout code for form  designer...
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchImageExportForm));
            this.label = new System.Windows.Forms.Label();
            this.lstImages = new System.Windows.Forms.ListView();
            this.chkAll = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpSelection = new System.Windows.Forms.GroupBox();
            this.upDownBitDepth = new System.Windows.Forms.NumericUpDown();
            this.chkBitDepth = new System.Windows.Forms.CheckBox();
            this.upDownSize = new System.Windows.Forms.NumericUpDown();
            this.chkSize = new System.Windows.Forms.CheckBox();
            this.grpSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownBitDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownSize)).BeginInit();
            this.SuspendLayout();
            // 
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.Name = "label";
            // 
            // lstImages
            // 
            this.lstImages.CheckBoxes = true;
            resources.ApplyResources(this.lstImages, "lstImages");
            this.lstImages.Name = "lstImages";
            this.lstImages.UseCompatibleStateImageBehavior = false;
            this.lstImages.View = System.Windows.Forms.View.SmallIcon;
            this.lstImages.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnImageCheckChanged);
            // 
            // chkAll
            // 
            resources.ApplyResources(this.chkAll, "chkAll");
            this.chkAll.Name = "chkAll";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new System.EventHandler(this.OnSelectAllCheckChanged);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // grpSelection
            // 
            this.grpSelection.Controls.Add(this.upDownBitDepth);
            this.grpSelection.Controls.Add(this.chkBitDepth);
            this.grpSelection.Controls.Add(this.upDownSize);
            this.grpSelection.Controls.Add(this.chkSize);
            this.grpSelection.Controls.Add(this.chkAll);
            resources.ApplyResources(this.grpSelection, "grpSelection");
            this.grpSelection.Name = "grpSelection";
            this.grpSelection.TabStop = false;
            // 
            // upDownBitDepth
            // 
            resources.ApplyResources(this.upDownBitDepth, "upDownBitDepth");
            this.upDownBitDepth.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.upDownBitDepth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownBitDepth.Name = "upDownBitDepth";
            this.upDownBitDepth.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.upDownBitDepth.ValueChanged += new System.EventHandler(this.OnSearchParametersChanged);
            // 
            // chkBitDepth
            // 
            resources.ApplyResources(this.chkBitDepth, "chkBitDepth");
            this.chkBitDepth.Name = "chkBitDepth";
            this.chkBitDepth.UseVisualStyleBackColor = true;
            this.chkBitDepth.CheckedChanged += new System.EventHandler(this.OnSearchParametersChanged);
            // 
            // upDownSize
            // 
            resources.ApplyResources(this.upDownSize, "upDownSize");
            this.upDownSize.Increment = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.upDownSize.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.upDownSize.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.upDownSize.Name = "upDownSize";
            this.upDownSize.Value = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.upDownSize.ValueChanged += new System.EventHandler(this.OnSearchParametersChanged);
            // 
            // chkSize
            // 
            resources.ApplyResources(this.chkSize, "chkSize");
            this.chkSize.Name = "chkSize";
            this.chkSize.UseVisualStyleBackColor = true;
            this.chkSize.CheckedChanged += new System.EventHandler(this.OnSearchParametersChanged);
            // 
            // BatchImageExportForm
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpSelection);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lstImages);
            this.Controls.Add(this.label);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchImageExportForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.grpSelection.ResumeLayout(false);
            this.grpSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownBitDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Constructor for this dialog box, requiring a string array of
        /// file names containing icon collections...
        /// </summary>
        public BatchImageExportForm(string[] fileNames)
        {
            if (fileNames == null)
            {
                throw new ArgumentNullException("fileNames");
            }

            // Must run before the list view and its image list are touched below.
            InitializeComponent();

            _imageDictionary = new Dictionary<int, Image>();
            _fileDictionary = new Dictionary<int, string>();
            _imagesToExport = new Dictionary<Image, string>();

            int index = 0;
            lstImages.SmallImageList = new ImageList();
            lstImages.SmallImageList.ImageSize = new Size(48, 48);

            ShowProgressForm progress = new ShowProgressForm();
            progress.Text = String.Empty;
            progress.Message = Properties.Resources.LoadingIconsStatusText;
            // One step per file plus one for the sort, so 3 files give a maximum of 4 and the
            // final step comes right after sorting.
            progress.ProgressBarMaximum = fileNames.Length + 1;
            progress.ProgressBarStep = 1;
            progress.Show(this);
            progress.Refresh();

            // Create a temporary icon collection to do the sorting...
            // Key is the single icon we are adding. 
            // Value is the _fileName_ associated with it...
            IconCollectionManager man = new IconCollectionManager();
            // Per-file number passed with each icon to the manager, increased once per loaded
            // file.
            int id = 0;
            Dictionary<SingleIcon, string> fileAssociationDict =
               new Dictionary<SingleIcon, string>();

            foreach (string s in fileNames)
            {
                // Load images from icon collection at path
                MultiIcon icons = new MultiIcon();
                try
                {
                    icons.Load(s);
                }
                catch
                {
                    // A file that fails to load closes the progress window and rethrows, so the
                    // dialog is never built.
                    progress.Close();
                    throw;
                }

                foreach (SingleIcon icon in icons)
                {
                    man.Add(icon, id);
                    fileAssociationDict.Add(icon, s);
                }

                id++;
                progress.PerformStep();
            }

            progress.Message = Properties.Resources.SortingIconsStatusText;
            progress.Refresh();
            man.Sort();
            progress.PerformStep();
            // Closed here: once this dialog is shown modal, the disabled progress window may not
            // close itself.
            progress.Close();

            // Walks the sorted collection, so list order follows the manager's sort rather than
            // file order.
            foreach (SingleIcon icon in man.Collection)
            {
                foreach (IconImage image in icon)
                {
                    // Add image to list view
                    lstImages.SmallImageList.Images.Add(image.Icon);

                    // Create image label
                    ListViewItem item = lstImages.Items.Add(String.Format(Properties.Resources.BatchImageExportItemDisplayFormat,
                                                            image.Size.Width, image.Size.Height,
                        IconCollectionManager.GetFriendlyBitDepth(image.PixelFormat, false)), index++);
                    
                    // Add to image dictionary
                    _imageDictionary.Add(item.Index, image.Transparent);
                    // The pixel format is kept in Tag so OnSearchParametersChanged can filter by
                    // bit depth without reloading the image.
                    item.Tag = image.PixelFormat;

                    // Add file to file dictionary
                    _fileDictionary.Add(item.Index, fileAssociationDict[icon]);
                }
            }
        }

        #region Event handling

        /// <summary>
        /// Called when user clicks on 'All' checkbox.
        /// </summary>
        private void OnSelectAllCheckChanged(object sender, EventArgs e)
        {
            // Clearing both filters raises OnSearchParametersChanged, which then only disables the
            // spinners because neither box is checked.
            chkBitDepth.Checked = false;
            chkSize.Checked = false;

            // Toggles the selection: with 5 items and 3 checked, all become checked. Only a fully
            // checked list is cleared, and an empty list counts as fully checked.
            bool check = lstImages.CheckedItems.Count != lstImages.Items.Count;

            foreach (ListViewItem item in lstImages.Items)
            {
                item.Checked = check;
            }

            if (check)
            {
                chkAll.Text = Properties.Resources.DeselectAllCheckBoxText;
            }
            else
            {
                // Restores the designer's original caption from the form's resources.
                chkAll.Text = new ResourceManager(typeof(BatchImageExportForm)).GetString("chkAll.Text");
            }
        }

        /// <summary>
        /// Called on item check changed.
        /// </summary>
        private void OnImageCheckChanged(object sender, ItemCheckedEventArgs e)
        {
            // OK is usable only while at least one image is checked.
            btnOk.Enabled = lstImages.CheckedItems.Count > 0;
        }

        /// <summary>
        /// Called when user clicks on bitdepth/size checkboxes or changes parameters...
        /// </summary>
        private void OnSearchParametersChanged(object sender, EventArgs e)
        {
            upDownBitDepth.Enabled = chkBitDepth.Checked;
            upDownSize.Enabled = chkSize.Checked;

            // With both filters off, the current checks are left as they are.
            if (chkBitDepth.Checked || chkSize.Checked)
            {
                // The handler is detached so that unchecking "All" does not run the select-all
                // toggle over every item.
                chkAll.CheckedChanged -= OnSelectAllCheckChanged;
                chkAll.Checked = false;
                chkAll.CheckedChanged += OnSelectAllCheckChanged;

                foreach (ListViewItem item in lstImages.Items)
                {
                    Image image = _imageDictionary[item.Index];

                    // Matches when the item's bit depth, parsed from its display text, equals the
                    // spinner value.
                    bool check = chkBitDepth.Checked && 
                                 int.Parse(IconCollectionManager.GetFriendlyBitDepth(
                                 (System.Drawing.Imaging.PixelFormat)item.Tag, false)) == upDownBitDepth.Value;

                    // With only the size filter on, an item matches if either its height or its
                    // width equals the size.
                    if (!chkBitDepth.Checked)
                    {
                        check = chkSize.Checked && 
                               (image.Height == upDownSize.Value ||
                                image.Width == upDownSize.Value);
                    }
                    else if (check && chkSize.Checked)
                    {
                        // With both filters on, an item needs both to match. At depth 32 and size
                        // 48, a 48x48 32-bit image is checked and a 48x48 8-bit image is not.
                        check &= chkSize.Checked &&
                                 (image.Height == upDownSize.Value ||
                                  image.Width == upDownSize.Value);
                    }

                    item.Checked = check;
                }
            }
        }        

        /// <summary>
        /// Called when user clicks on either OK or Cancel.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            // The clicked button's DialogResult is already set, and OnClosing reads it.
            Close();
        }

        /// <summary>
        /// Called after user either presses Cancel or OK. 
        /// Important to note that this form may be destroyed after either is
        /// pressed. Thus, we must present the user's data (images to be 
        /// exported) through a property that can be accessed even after
        /// this form is destroyed.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // After Cancel nothing is collected, so ImagesToExport stays empty.
            if (this.DialogResult == DialogResult.OK)
            {
                // Checked indices are list item indexes, the same keys used when the dictionaries
                // were filled.
                foreach (int index in lstImages.CheckedIndices)
                {
                    _imagesToExport.Add(_imageDictionary[index],
                                        _fileDictionary[index]);
                }
            }
        }

        /// <summary>
        /// Returns images to export after the form closes (but not after a cancel).
        /// </summary>
        public Dictionary<Image, string> ImagesToExport 
        {
            // The dictionary is owned by this form and filled only during closing.
            get { return _imagesToExport; }
        }

        #endregion
    }
}
