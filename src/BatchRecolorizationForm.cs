using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.IconLib;
using System.Text;
using System.Drawing.Imaging;
using System.ComponentModel;

namespace IconDeveloper
{
    /// <summary>
    /// Dialog box for batch image recolorization.
    /// </summary>
    public class BatchRecolorizationForm : Form
    {
        private IContainer components;
        private SplitContainer splitContainer1;
        private ImageColorEditor imageColorEditor;
        private Button cancelButton;
        private Button backButton;
        private Button nextButton;
        private Panel iconCollectionPreviewPanel;
        private CheckBox checkPreview;

        // Icon collection being recolorized
        private IconCollectionManager _iconManager;

        // Index of the icon currently shown in the editor
        private int _currentIcon;

        // Batch operation to perform
        private BatchRecolorizationMode _mode;

        // Keeps track of preview boxes and their original image copies
        private Dictionary<PictureBox, Image> _boxesToImagesDict;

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
        /// Boilerplate hand-out code for designers...
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchRecolorizationForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.iconCollectionPreviewPanel = new System.Windows.Forms.Panel();
            this.imageColorEditor = new IconDeveloper.ImageColorEditor();
            this.checkPreview = new System.Windows.Forms.CheckBox();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.iconCollectionPreviewPanel);
            this.splitContainer1.Panel1.Controls.Add(this.imageColorEditor);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.checkPreview);
            this.splitContainer1.Panel2.Controls.Add(this.backButton);
            this.splitContainer1.Panel2.Controls.Add(this.nextButton);
            this.splitContainer1.Panel2.Controls.Add(this.cancelButton);
            // 
            // iconCollectionPreviewPanel
            // 
            resources.ApplyResources(this.iconCollectionPreviewPanel, "iconCollectionPreviewPanel");
            this.iconCollectionPreviewPanel.Name = "iconCollectionPreviewPanel";
            // 
            // imageColorEditor
            // 
            resources.ApplyResources(this.imageColorEditor, "imageColorEditor");
            this.imageColorEditor.BaseImage = null;
            this.imageColorEditor.Name = "imageColorEditor";
            this.imageColorEditor.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnImageColorEditorPropertyChanged);
            // 
            // checkPreview
            // 
            resources.ApplyResources(this.checkPreview, "checkPreview");
            this.checkPreview.Checked = true;
            this.checkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkPreview.Name = "checkPreview";
            this.checkPreview.UseVisualStyleBackColor = true;
            this.checkPreview.CheckedChanged += new System.EventHandler(this.OnPreviewCheckChanged);
            // 
            // backButton
            // 
            resources.ApplyResources(this.backButton, "backButton");
            this.backButton.Name = "backButton";
            this.backButton.UseVisualStyleBackColor = true;
            this.backButton.Click += new System.EventHandler(this.OnBackClick);
            // 
            // nextButton
            // 
            resources.ApplyResources(this.nextButton, "nextButton");
            this.nextButton.Name = "nextButton";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.OnNextClick);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // BatchRecolorizationForm
            // 
            this.AcceptButton = this.nextButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.splitContainer1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchRecolorizationForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor for the BatchRecolorizationForm, which requires an icon
        /// collection manager object (must contain at least one icon), and a 
        /// value indicating whether this form should work on individual icons
        /// or just the one collection.
        /// </summary>
        public BatchRecolorizationForm(IconCollectionManager iconManager, BatchRecolorizationMode mode)
        {
            // The editor needs at least one icon to start on, so both checks run before any
            // control is built.
            if (iconManager == null)
            {
                throw new ArgumentNullException("iconManager");
            }

            if (iconManager.Count < 1)
            {
                throw new ArgumentException();
            }

            InitializeComponent();

            _iconManager = iconManager;

            // _currentIcon is still 0 here, so the editor always opens on the first icon.
            imageColorEditor.BaseImage = 
                _iconManager.GetLargestImageAtHighestBitDepth(_currentIcon).Icon.ToBitmap();

            // With a single icon there is nothing to step through, so Next finishes at once and
            // Back is hidden.
            if (_iconManager.Count == 1)
            {
                nextButton.Text = Properties.Resources.Finish;
                backButton.Visible = false;
            }

            _mode = mode;

            // Collection mode applies one adjustment to every icon in a single step, so the pane
            // is only set up in that mode.
            if (_mode == BatchRecolorizationMode.Collection)
            {
                SetUpCollectionPreviewPane();
            }
        }

        /// <summary>
        /// Constructor wrapper around IconCollectionManager constructor.
        /// </summary>
        public BatchRecolorizationForm(MultiIcon multiIcon, BatchRecolorizationMode mode) : 
            this(new IconCollectionManager(multiIcon), mode)
        {
        }

        /// <summary>
        /// Called by constructor to init collection preview pane if
        /// this dialog box is in collection mode.
        /// </summary>
        private void SetUpCollectionPreviewPane()
        {
            nextButton.Text = Properties.Resources.Finish;
            backButton.Visible = false;
            // The form and the editor both grow by the panel's height to make room for the preview
            // strip.
            Height += iconCollectionPreviewPanel.Height;
            imageColorEditor.Height += iconCollectionPreviewPanel.Height;
            // This dictionary exists only in collection mode; anything that reads it must run only
            // in that mode.
            _boxesToImagesDict = new Dictionary<PictureBox, Image>();
        }

        /// <summary>
        /// Called after the constructor when window is to be displayed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            switch (_mode)
            {
                case BatchRecolorizationMode.Individual:
                    // In "Individual" mode, we hide the preview options
                    checkPreview.Visible = false;
                    iconCollectionPreviewPanel.Visible = false;
                    // The preview panel is undocked and the editor fills the space it leaves.
                    iconCollectionPreviewPanel.Dock = DockStyle.None;
                    imageColorEditor.Dock = DockStyle.Fill;
                    break;
                case BatchRecolorizationMode.Collection:
                    // In "Collection" mode, we have to draw preview images of all
                    // the icon images in the open collection (and their clones).
                    UpdateIconCollectionPreviews();
                    break;
            }
        }

        /// <summary>
        /// Updates and redraws the images in the preview panel, either
        /// the first time through (at form load) or everytime an adjustment
        /// is made to the color balance so we can get an idea of the changes
        /// before applying them.
        /// </summary>
        private void UpdateIconCollectionPreviews()
        {
            // Dispose existing ones
            for (int i = iconCollectionPreviewPanel.Controls.Count - 1; i >= 0; i--)
            {
                PictureBox old = (PictureBox)iconCollectionPreviewPanel.Controls[i];
                old.Image?.Dispose();
                old.Dispose();
            }
            iconCollectionPreviewPanel.Controls.Clear();

            // Draw image boxes
            for (int i = 1; i < _iconManager.Count; i++)
            {
                // The loop starts at 1 because icon 0 is edited in the main editor and gets no
                // preview box.
                PictureBox pb = new PictureBox();
                pb.Size = new Size(48, 48);
                // Each 48-pixel box takes a 50-pixel slot, leaving a 2-pixel gap; icon 3 sits at x
                // = 150.
                pb.Location = new Point(i * 50, 0);
                pb.SizeMode = PictureBoxSizeMode.Zoom;

                // Grab highest bitdepth plus largest image and draw it
                pb.Image =
                    _iconManager.GetLargestImageAtHighestBitDepth(i).Icon.ToBitmap();

                // Create a clone of the image - we'll apply changes
                // to this separate copy...
                _boxesToImagesDict.Add(pb, pb.Image.Clone() as Image);

                // Add to panel
                iconCollectionPreviewPanel.Controls.Add(pb);
            }

            // For some reason, I've got to put one extra blank pixelbox
            // in the same panel, otherwise the last pixelbox won't get
            // painted properly! I have no idea why :-/
            PictureBox blank = new PictureBox();
            blank.Size = new Size(48, 48);
            // The blank box goes one slot past the last icon; with 4 icons it sits at x = 200.
            blank.Location = new Point(_iconManager.Count * 50, 0);
            iconCollectionPreviewPanel.Controls.Add(blank);
        }

        #region Event handling and procedures:

        /// <summary>
        /// Called when user changes the image coloring.
        /// </summary>
        private void OnImageColorEditorPropertyChanged(
            object sender, 
            System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A change to BaseImage is treated as applying the edit, so the icons are rebuilt from
            // it; other property changes only refresh previews.
            if (e.PropertyName == "BaseImage")
            {
                // Lets pending painting finish before the blocking recolor starts.
                Application.DoEvents();
                Application.UseWaitCursor = true;

                if (_mode == BatchRecolorizationMode.Individual)
                {
                    // A copy is passed so the editor keeps its own image.
                    RecolorSingleIcon(imageColorEditor.BaseImage.Clone() as Image, _currentIcon);
                }
                else
                {
                    RecolorIconCollection();
                }

                Application.UseWaitCursor = false;
            }
            else if (_mode == BatchRecolorizationMode.Collection && checkPreview.Checked &&
                     e.PropertyName == "ImageEditingResult")
            {
                // Live previews only run in collection mode with the preview box checked.
                AdjustIconCollectionPreviewImages();
            }
        }

        /// <summary>
        /// Adjust preview images in collection mode.
        /// </summary>
        private void AdjustIconCollectionPreviewImages()
        {
            Application.UseWaitCursor = true;
            foreach (PictureBox pb in _boxesToImagesDict.Keys)
            {
                // Get disposable copy of original clone...
                Bitmap image = _boxesToImagesDict[pb].Clone() as Bitmap;

                // Apply adjustments (replacing old picture box image)
                pb.Image.Dispose();
                pb.Image = ImageColorEditor.AdjustImage(image,
                    imageColorEditor.ImageEditingResult);

                pb.Invalidate();
            }
            Application.UseWaitCursor = false;
        }

        /// <summary>
        /// Procedure that recolorizes an icon at the specified index.
        /// Called when user changes the image coloring in "Individual" mode
        /// AND per collection icon in "Collection" mode. The icon image
        /// to recolorize with is also specified, and is disposed here.
        /// 
        /// Procedure performs the following:
        ///   1) Replace all images per bit depth with the new image.
        ///   2) Delete only those images from the collection.
        ///   3) Re-add images retaining their original bit depth!
        /// </summary>
        private void RecolorSingleIcon(Image newIconImage, int index)
        {
            // Clone current collection of icons (potentially up to 6 formats
            // in one icon), so that we can re-add them as adjusted later, now
            // the data members of the original dialog box point to a new 
            // collection and the old one gets destroyed...
            Dictionary<ImageFormatEntry, PixelFormat> currentFormatDict =
                new Dictionary<ImageFormatEntry,PixelFormat>();
            // The hash code is used as the entry name so that two images of equal size and depth
            // still get separate keys.
            foreach (IconImage image in _iconManager.GetIconAtIndex(index))
            {
                currentFormatDict.Add(
                    new ImageFormatEntry(
                        image.GetHashCode().ToString(),
                        image.Size,
                        IconCollectionManager.GetFriendlyBitDepth(
                            image.PixelFormat, false)),
                    image.PixelFormat);
            }

            // Remove these icons from the current collection
            _iconManager.ClearIconAtIndex(index);

            // We have to iterate using a dictionary here because we need the
            // size and bitdepth of the original images for when we recreate
            // them all from the new image.
            foreach (ImageFormatEntry entry in currentFormatDict.Keys)
            {
                try
                {
                    Bitmap bmp = IconCreator.CreateIconImage(
                        newIconImage,
                        currentFormatDict[entry],
                        entry.Size);

                    // Add the new image with the relevant setup
                    Color background = entry.BitDepth.Contains("32") ?
                        Color.Transparent :
                        Color.Black;

                    _iconManager.Add(index, bmp, background);
                }
                catch (Exception ex)
                {
                    // Any failure reports its message and ends the dialog with Abort.
                    MessageBox.Show(this, 
                                    ex.Message, 
                                    Properties.Resources.ErrorAddingIcon, 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Error);
                    DialogResult = DialogResult.Abort;
                    Close();
                }
            }
            newIconImage.Dispose();
        }

        /// <summary>
        /// Recolorizes the entire collection according to the adjustments
        /// from the image color editor.
        /// </summary>
        private void RecolorIconCollection()
        {
            // First the one in our base image
            RecolorSingleIcon(imageColorEditor.BaseImage.Clone() as Image, 0);

            // The result is read once so every icon gets exactly the same adjustment.
            ImageEditingResult result = imageColorEditor.ImageEditingResult;

            // Icons after the first have no editor image of their own, so each is rebuilt from its
            // largest, deepest image with the result applied.
            for (int i = 1; i < _iconManager.Count; i++)
            {
                // Get largest and highest bitdepth
                Bitmap bmp =
                    _iconManager.GetLargestImageAtHighestBitDepth(i).Icon.ToBitmap();

                // Adjust it
                Bitmap bmpNew =
                    ImageColorEditor.AdjustImage(bmp, result);

                // Recolorize to the entire icon collection
                RecolorSingleIcon(bmpNew, i);
            }

            // Apply changes to the preview images if checked
            if (checkPreview.Checked)
            {
                foreach (Image image in _boxesToImagesDict.Values)
                {
                    ImageColorEditor.AdjustImage(image as Bitmap, result);
                }
            }
            else
            {
                // Dispose existing preview images
                foreach (Image image in _boxesToImagesDict.Values)
                {
                    image.Dispose();
                }
                // Previews are rebuilt from the recolored collection, and the rebuild only adds
                // entries, so the old ones are cleared first.
                _boxesToImagesDict.Clear();
                UpdateIconCollectionPreviews();
            }
        }

        /// <summary>
        /// Called on 'Next'.
        /// </summary>
        private void OnNextClick(object sender, EventArgs e)
        {
            // Cancel in the unapplied-changes prompt stops navigation.
            if (!CheckImageColoringDirtiness()) 
            {
                return;
            }

            // Next closes with OK on the last icon, and always in collection mode.
            if (_currentIcon == _iconManager.Count - 1 || 
                _mode == BatchRecolorizationMode.Collection)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else 
            {
                // Leaving the first icon is the only case that enables Back.
                if (_currentIcon == 0)
                {
                    backButton.Enabled = true;
                }

                _currentIcon++;

                imageColorEditor.BaseImage =
                    _iconManager.GetLargestImageAtHighestBitDepth(_currentIcon).Icon.ToBitmap();

                imageColorEditor.Refresh();

                if (_currentIcon == _iconManager.Count - 1) 
                {
                    nextButton.Text = Properties.Resources.Finish;
                }
            }
        }

        /// <summary>
        /// Called on 'Back'.
        /// </summary>
        private void OnBackClick(object sender, EventArgs e)
        {
            if (!CheckImageColoringDirtiness()) 
            {
                return;
            }

            if (_currentIcon == _iconManager.Count - 1)
            {
                // On the last icon, Next reads Finish, so its original text is reloaded from the
                // form resources.
                nextButton.Text = new ComponentResourceManager(typeof(BatchRecolorizationForm)).GetString("nextButton.Text");
            }

            if (_currentIcon > 0) 
            {
                _currentIcon--;

                imageColorEditor.BaseImage = 
                    _iconManager.GetLargestImageAtHighestBitDepth(_currentIcon).Icon.ToBitmap();

                imageColorEditor.Refresh();
            }

            // Back stays disabled whenever the first icon is shown.
            if (_currentIcon == 0) 
            {
                backButton.Enabled = false;
            }
        }

        /// <summary>
        /// Used to check if the user has some changes to apply or discard
        /// before proceeding to something else, like changing the current
        /// icon or closing the window...
        /// </summary>
        private bool CheckImageColoringDirtiness()
        {
            // Returns false only if the user cancels; Yes applies the changes, and No drops them
            // and goes on.
            if (imageColorEditor.Dirty)
            {
                DialogResult r = MessageBox.Show(this,
                                                 String.Format(Properties.Resources.UnappliedColoringChangesFormatText,
                                                 _iconManager.GetIconAtIndex(_currentIcon).Name),
                                                 Properties.Resources.UnappliedColoringChanges,
                                                 MessageBoxButtons.YesNoCancel,
                                                 MessageBoxIcon.Question);

                if (r == DialogResult.Yes)
                {
                    imageColorEditor.Apply();
                }
                else if (r == DialogResult.Cancel)
                {
                    return false;
                }
                // else, don't apply and continue...
            }

            return true;
        }

        /// <summary>
        /// Called on 'Cancel'.
        /// </summary>
        private void OnCancelClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Called when user clicks on preview parameter checkbox...
        /// </summary>
        private void OnPreviewCheckChanged(object sender, EventArgs e)
        {
            // Unchecking leaves the previews as they are; checking again reapplies the current
            // settings.
            if (checkPreview.Checked)
            {
                AdjustIconCollectionPreviewImages();
            }
        }

        #endregion


        /// <summary>
        /// Enumeration to decide batch operation to perform: outside code
        /// can either provide a collection of icons which will all be 
        /// adjusted, or provide a single icon...
        /// </summary>
        public enum BatchRecolorizationMode 
        {
            /// <summary>
            /// Individual steps through the icons one by one; Collection applies one adjustment to
            /// all of them.
            /// </summary>
            Individual, 
            Collection
        }
    }
}
