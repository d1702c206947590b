/*
 * Builds icons from one source image, or from a batch of image files, in the sizes and bit depths
 * the user ticks. The image constructors store the source image and draw preview thumbnails. The
 * batch constructor keeps only the file names with known image extensions. On load, images already
 * present in a target icon collection disable the matching checkboxes. OK gathers the requested
 * formats into a dictionary, renders each through IconCreator into the single icon held at index 0
 * of storageIcon, and then saves one .ico file per batch file, appends the icon to the target
 * collection, or opens it in a new IconForm. Progress goes to the first open form when it is a
 * MainForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.IconLib;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using IconDeveloper.Properties;

namespace IconDeveloper
{
	public class IconGenerationForm : Form
	{
        /*====================================Member Variables=================================================*/
        #region Member Variables

        private Image sourceImage;
		/// <summary>
		/// Copied into the name box on load; the value Resources.BatchText switches the form into
		/// batch mode, and btnOk later checks the box's text, not this field.
		/// </summary>
		private string iconName;
        /// <summary>
        /// Collection that receives the finished icon; when it is null, OK opens the icon in a new
        /// IconForm instead.
        /// </summary>
        private IIconCollectionForm IconFile;
        #endregion

        /*====================================Constructors=================================================*/
        #region Constructors
        //Create icon from file
        public IconGenerationForm(Stream imageStream, string iconName) :
            this(Image.FromStream(imageStream)) 
        {
			// The chained image constructor has already run, so previews exist before the name is
			// stored. GDI+ requires the stream passed to Image.FromStream to stay open for as long
			// as the image is used.
			this.iconName = iconName;
        }

        //Create icon from file
        public IconGenerationForm(Stream imageStream, string iconName, IIconCollectionForm iconFile) :
            this(imageStream, iconName) 
        {
			// Chaining through the two-argument constructor sets the source image, previews and
			// name before the target collection is attached.
			IconFile = iconFile;
        }

        /// <summary>
        /// Scratch container. Every use reads index 0, so it must hold exactly one icon while
        /// MakeImages runs. Batch mode clears it after each file. Single mode hands the icon at
        /// index 0 to the target collection or to a new window.
        /// </summary>
        MultiIcon storageIcon = new MultiIcon();
        /// <summary>
        /// Only the batch constructor fills this list; in every other mode it stays empty.
        /// </summary>
        List<string> validFiles = new List<string>();

        //Create from clipboard
        public IconGenerationForm(Image img)
		{
            // The check runs before InitializeComponent, so a null image throws before any control
            // is created.
            if (img == null)
            {
                throw new ArgumentNullException("img");
            }
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// SetPictureBoxImages reads chkAspectRatio and the up-down values, so it can only run
			// after InitializeComponent. The designer leaves aspect checked and the custom size at
			// 1x1, so the first previews take the aspect path with a 1x1 custom preview.
			sourceImage = img;
			SetPictureBoxImages(img);

            // Control.Enabled reads false when a parent is disabled, so the Others checkboxes fail
            // MakeImages' Enabled test and are never generated in this mode. The batch constructor
            // does not disable this group.
            groupBox2.Text += Resources.RequiresRegisteredVersionAppendedText;
			groupBox2.Enabled = false;
			chkOthers.Enabled = false;

        }

        /// <summary>
        /// Disposes the current previews, then redraws all nine from img. Unticked aspect stretches
        /// img to each exact box size; ticked aspect letterboxes it. The 96, 128 and 256 previews
        /// are drawn at 64x64 in both branches; the sizes actually generated come from MakeImages,
        /// not from these previews.
        /// </summary>
        private void SetPictureBoxImages(Image img)
        {
            DisposeCurrentImages();
            if (!chkAspectRatio.Checked)
            {
                pbx256.Image = img.GetThumbnailImage(64, 64, null, IntPtr.Zero);
                pbx48.Image = img.GetThumbnailImage(48, 48, null, IntPtr.Zero);
                pbx32.Image = img.GetThumbnailImage(32, 32, null, IntPtr.Zero);
                pbx16.Image = img.GetThumbnailImage(16, 16, null, IntPtr.Zero);
                pbx128.Image = img.GetThumbnailImage(64, 64, null, IntPtr.Zero);
                pbx96.Image = img.GetThumbnailImage(64, 64, null, IntPtr.Zero);
                pbx64.Image = img.GetThumbnailImage(64, 64, null, IntPtr.Zero);
                pbx24.Image = img.GetThumbnailImage(24, 24, null, IntPtr.Zero);
                picBoxCustom.Image = img.GetThumbnailImage((int)upDownWidth.Value, (int)upDownHeight.Value, null, IntPtr.Zero);
            }
            else
            {
                // The longer side keeps a factor of 1 and the shorter side gets the ratio.
                // Example: a 200x100 image gives heightMultiplier 0.5, so the 32x32 preview draws
                // a 32x16 image 8 pixels down.
                float widthMultiplier = 1f;
                float heightMultiplier = 1f;
                if (img.Width > img.Height)
                {
                    heightMultiplier = (float)img.Height / (float)img.Width;
                }
                else
                {
                    widthMultiplier = (float)img.Width / (float)img.Height;
                }
                // A new Bitmap starts fully transparent, so the letterbox margins around the drawn
                // image stay empty.
                pbx16.Image = new Bitmap(16, 16);
                DrawImageMaintainAspect(img, pbx16.Image, pbx16.Image.Size, widthMultiplier, heightMultiplier);
                pbx24.Image = new Bitmap(24, 24);
                DrawImageMaintainAspect(img, pbx24.Image, pbx24.Image.Size, widthMultiplier, heightMultiplier);
                pbx32.Image = new Bitmap(32, 32);
                DrawImageMaintainAspect(img, pbx32.Image, pbx32.Image.Size, widthMultiplier, heightMultiplier);
                pbx48.Image = new Bitmap(48, 48);
                DrawImageMaintainAspect(img, pbx48.Image, pbx48.Image.Size, widthMultiplier, heightMultiplier);
                pbx64.Image = new Bitmap(64, 64);
                DrawImageMaintainAspect(img, pbx64.Image, pbx64.Image.Size, widthMultiplier, heightMultiplier);
                pbx96.Image = new Bitmap(64, 64);
                DrawImageMaintainAspect(img, pbx96.Image, pbx96.Image.Size, widthMultiplier, heightMultiplier);
                pbx128.Image = new Bitmap(64, 64);
                DrawImageMaintainAspect(img, pbx128.Image, pbx128.Image.Size, widthMultiplier, heightMultiplier);
                pbx256.Image = new Bitmap(64, 64);
                DrawImageMaintainAspect(img, pbx256.Image, pbx256.Image.Size, widthMultiplier, heightMultiplier);
                // The custom preview follows the current up-down values, which the designer limits
                // to 1..1024, so the Bitmap is never zero-sized.
                picBoxCustom.Image = new Bitmap((int)upDownWidth.Value, (int)upDownHeight.Value);
                DrawImageMaintainAspect(img, picBoxCustom.Image, picBoxCustom.Image.Size, widthMultiplier,
                    heightMultiplier);
            }
        }

        /// <summary>
        /// Scales the target size by the two multipliers and draws srcImg centered in that
        /// rectangle. Example: a 16x16 target with heightMultiplier 0.03 gives 0.48, cast to 0 and
        /// clamped to 1, drawn at y = (16 - 1) / 2 = 7. Without the clamp a very thin image would
        /// get a zero-height rectangle.
        /// </summary>
        private void DrawImageMaintainAspect(Image srcImg, 
            Image targetImage, 
            Size size, 
            float widthMultiplier, 
            float heightMultiplier)
        {
            // Only the Graphics is disposed here; the target bitmap stays owned by the picture box
            // that displays it.
            using (Graphics g = Graphics.FromImage(targetImage))
            {
                int width = Math.Max((int)(size.Width * widthMultiplier), 1);
                int height = Math.Max((int)(size.Height * heightMultiplier), 1);
                g.DrawImage(srcImg, new Rectangle((size.Width - width) / 2, (size.Height - height) / 2, width, height));
            }
        }

        /// <summary>
        /// Disposes whatever each preview box currently shows, including the designer's resource
        /// images on the first call. The disposed objects stay assigned, so every caller must
        /// replace all nine images right afterwards, as both branches of SetPictureBoxImages do.
        /// </summary>
        private void DisposeCurrentImages()
        {
            if (pbx16.Image != null)
                pbx16.Image.Dispose();
            if (pbx24.Image != null)
                pbx24.Image.Dispose();
            if (pbx32.Image != null)
                pbx32.Image.Dispose();
            if (pbx48.Image != null)
                pbx48.Image.Dispose();
            if (pbx64.Image != null)
                pbx64.Image.Dispose();
            if (pbx96.Image != null)
                pbx96.Image.Dispose();
            if (pbx128.Image != null)
                pbx128.Image.Dispose();
            if (pbx256.Image != null)
                pbx256.Image.Dispose();
            if (picBoxCustom.Image != null)
                picBoxCustom.Image.Dispose();
        }

		//Create batch icons
		public IconGenerationForm(string[] files, string iconName, IIconCollectionForm form)
		{
            // A null array is rejected with the parameter name; an empty array gets an
            // ArgumentException with no message.
            if (files == null)
            {
                throw new ArgumentNullException("files");
            }
            if (files.Length < 1)
            {
                throw new ArgumentException();
            }
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Extensions are compared after ToLower, so ".PNG" is accepted. Names with any other
			// extension, or with none (GetExtension gives ""), are dropped silently, so validFiles
			// can be empty even when files is not.
			foreach(string file in files)
			{
				switch(Path.GetExtension(file).ToLower())
				{
					case ".png":
					case ".bmp":
					case ".gif":
					case ".jpg":
					case ".jpeg":
					case ".tif":
					case ".tiff":
						validFiles.Add(file);
						break;
					default:
						break;
				}
			}

			// No source image is set here, so the previews keep the designer images, and Load
			// disables the Alpha button when the name is the batch text.
			this.iconName = iconName;
			IconFile = form;
		}

		/// <summary>
		/// Chains to the image constructor for the null check, previews and the Others lock, then
		/// attaches the name and the target collection.
		/// </summary>
		public IconGenerationForm(Image img, string iconName, IIconCollectionForm iconFile)
            : this(img) 
		{
		    IconFile = iconFile;
		    this.iconName = iconName;
		}
        #endregion
        /*====================================Form Methods=================================================*/
        #region Form Methods

        private void frmGenerate_Load(object sender, EventArgs e)
		{
			// With no name, the box stays empty and editable and no checkbox is disabled.
			if(iconName!=null)
			{
                txtIconName.Text = iconName;

                // Batch mode returns before the collection check, so existing images never disable
                // checkboxes when creating a batch.
                if (iconName == Resources.BatchText)
				{
                    label1.Text = Resources.BatchCreateIconsText;
					txtIconName.Enabled = false;

					if(sourceImage==null)
					    btnAlpha.Enabled = false;

					return;
				}
                else if (IconFile == null)
                {
                    return;
                }
                else if (IconFile.IconCollectionManager.Count == 0)
                {
                    return;
                }

				// The new images are appended to an existing icon, so its name is locked.
				txtIconName.Enabled = false;
			
                // Each image of each icon in the collection disables its size/depth checkbox. Only
                // the width is passed, so a non-square image matches by width alone. Exists
                // compares against "32", "8" and "4", so only those GetFriendlyBitDepth results
                // have any effect.
                for (int i = 0; i < IconFile.IconCollectionManager.Count; i++)
                {
                    foreach (IconImage iconImage in IconFile.IconCollectionManager.GetIconAtIndex(i))
                    {
                        Exists(iconImage.Size.Width,
                            IconCollectionManager.GetFriendlyBitDepth(iconImage.PixelFormat, false));
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks and disables the checkbox for one size/depth pair. Sizes outside the eight
        /// fixed ones, and other depth strings, fall through and change nothing. Because MakeImages
        /// requires Enabled, a pair disabled here stays excluded even if chkVista or chkOthers
        /// ticks it again.
        /// </summary>
        private void Exists(int size, string bit)
        {
            switch (size)
            {
                case 256:
                    if (bit == "32")
                    {
                        chk256_32.Enabled = false;
                        chk256_32.Checked = false;
                    }
                    if (bit == "8")
                    {
                        chk256_8.Enabled = false;
                        chk256_8.Checked = false;
                    }
                    if (bit == "4")
                    {
                        chk256_4.Enabled = false;
                        chk256_4.Checked = false;
                    }
                    break;
                case 128:
                    if (bit == "32")
                    {
                        chk128_32.Enabled = false;
                        chk128_32.Checked = false;
                    }
                    if (bit == "8")
                    {
                        chk128_8.Enabled = false;
                        chk128_8.Checked = false;
                    }
                    if (bit == "4")
                    {
                        chk128_4.Enabled = false;
                        chk128_4.Checked = false;
                    }
                    break;
                case 96:
                    if (bit == "32")
                    {
                        chk96_32.Enabled = false;
                        chk96_32.Checked = false;
                    }
                    if (bit == "8")
                    {
                        chk96_8.Enabled = false;
                        chk96_8.Checked = false;
                    }
                    if (bit == "4")
                    {
                        chk96_4.Enabled = false;
                        chk96_4.Checked = false;
                    }
                    break;
                case 64:
                    if (bit == "32")
                    {
                        chk64_32.Enabled = false;
                        chk64_32.Checked = false;
                    }
                    if (bit == "8")
                    {
                        chk64_8.Enabled = false;
                        chk64_8.Checked = false;
                    }
                    if (bit == "4")
                    {
                        chk64_4.Enabled = false;
                        chk64_4.Checked = false;
                    }
                    break;
                case 48:
                    if (bit == "32")
                    {
                        chk48_32.Enabled = false;
                        chk48_32.Checked = false;
                    }
                    if (bit == "8")
                    {
                        chk48_8.Enabled = false;
                        chk48_8.Checked = false;
                    }
                    if (bit == "4")
                    {
                        chk48_4.Enabled = false;
                        chk48_4.Checked = false;
                    }
                    break;
                case 32:
                    if (bit == "32")
                    {
                        chk32_32.Enabled = false;
                        chk32_32.Checked = false;
                    }
                    if (bit == "8")
                    {
                        chk32_8.Enabled = false;
                        chk32_8.Checked = false;
                    }
                    if (bit == "4")
                    {
                        chk32_4.Enabled = false;
                        chk32_4.Checked = false;
                    }
                    break;
                case 24:
                    if (bit == "32")
                    {
                        chk24_32.Enabled = false;
                        chk24_32.Checked = false;
                    }
                    if (bit == "8")
                    {
                        chk24_8.Enabled = false;
                        chk24_8.Checked = false;
                    }
                    if (bit == "4")
                    {
                        chk24_4.Enabled = false;
                        chk24_4.Checked = false;
                    }
                    break;
                case 16:
                    if (bit == "32")
                    {
                        chk16_32.Enabled = false;
                        chk16_32.Checked = false;
                    }
                    if (bit == "8")
                    {
                        chk16_8.Enabled = false;
                        chk16_8.Checked = false;
                    }
                    if (bit == "4")
                    {
                        chk16_4.Enabled = false;
                        chk16_4.Checked = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// sourceImage is null in batch mode, hence the check.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
		{
            if (sourceImage != null)
                sourceImage.Dispose();
			this.Close();
		}

		/// <summary>
		/// Runs the batch or single-icon path inside try/finally so the progress bar is hidden on
		/// every exit. Validation failures return before Close, leaving the dialog open for
		/// correction; success or a caught exception falls through to Close.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
            // Progress is reported only when the first open form is a MainForm; otherwise every
            // progress call below is skipped.
            MainForm mainForm = Application.OpenForms != null && Application.OpenForms.Count > 0 ? Application.OpenForms[0] as MainForm : null;
            if (mainForm != null)
            {
                mainForm.InitializeProgressBar();
            }
            try
            {
                // The mode comes from the text box, which Load fills with the batch text and
                // locks.
                if (txtIconName.Text == Resources.BatchText) //Batch Create
                {
                    FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                    folderBrowser.Description =
                        Resources.ChooseExportLocationDescription;

                    if (folderBrowser.ShowDialog(this) == DialogResult.OK)
                    {
                        // The counter starts at 1 and is read before incrementing, so each file
                        // reports its own completion. Example with 4 files: 25, 50, 75, 100.
                        int progress = 1;
                        foreach (string s in validFiles)
                        {
                            // Creates the one icon at index 0, named after the file without its
                            // extension.
                            storageIcon.Add(Path.GetFileNameWithoutExtension(s));
                            // The loaded image is disposed right after rendering, which also
                            // releases the lock GDI+ holds on the file.
                            using (Image image = Image.FromFile(s))
                                MakeImages(image);

                            // With no format selected, the first file already yields an empty
                            // icon, so the whole batch stops before saving anything. The return
                            // skips Close, keeping the dialog open.
                            if (storageIcon[0].Count == 0)
                            {
                                MessageBox.Show(this, 
                                    Resources.SelectImageFormatText,
                                    Resources.NoFormatsSelected,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                storageIcon.Clear();
                                return;
                            }

                            // The output name uses only the base file name, so "a.png" and "a.jpg"
                            // both map to "a.ico" in the chosen folder.
                            storageIcon[0].Save(folderBrowser.SelectedPath + "\\" + storageIcon[0].Name + ".ico");
                            // Clearing puts the next file's icon at index 0 again.
                            storageIcon.Clear();
                            if (mainForm != null)
                            {
                                mainForm.UpdateProgressBar((int)(((float)progress++ / (float)validFiles.Count) * 100f));
                            }
                        }
                        // Shown only after every valid file has been saved; if the folder dialog
                        // is cancelled, nothing happens and the form closes.
                        MessageBox.Show(this, 
                            Resources.BatchCreateComplete,
                            Resources.Complete);
                    }
                }
                else
                {
                    // A missing name returns before Close, so the user can type one and press OK
                    // again.
                    if (string.IsNullOrEmpty(txtIconName.Text))
                    {
                        MessageBox.Show(this, 
                            Resources.EnterIconNameText,
                            Resources.IconNameMissing, 
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);

                        return;
                    }

                    storageIcon.Add(txtIconName.Text);
                    if (mainForm != null)
                    {
                        // The single-icon path reports fixed steps of 25, 50, 75 and 100 percent
                        // around its phases.
                        mainForm.UpdateProgressBar(25);
                    }
                    MakeImages(sourceImage);
                    if (mainForm != null)
                    {
                        mainForm.UpdateProgressBar(50);
                    }
                    // Clearing before return lets a retry add a fresh icon at index 0 instead of a
                    // second icon behind an empty one.
                    if (storageIcon[0].Count == 0)
                    {
                        MessageBox.Show(this, 
                            Resources.SelectImageFormatText,
                            Resources.NoFormatsSelected,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        storageIcon.Clear();
                        return;
                    }
                    if (mainForm != null)
                    {
                        mainForm.UpdateProgressBar(75);
                    }
                    // A null target means no collection window exists, so a new one is opened for
                    // the icon.
                    if (IconFile == null) //If the form is empty
                    {
                        NewIconFile(); //Create a new Icon
                    }
                    else
                    {
                        IconFile.Add(storageIcon[0]);
                    }
                    if (mainForm != null)
                    {
                        mainForm.UpdateProgressBar(100);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from either path is shown with its message, and the form then
                // closes. In batch mode, files saved before the failure remain on disk.
                MessageBox.Show(this, ex.Message, "Image Generation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (mainForm != null)
                {
                    // The finally block also runs for the early returns above, so the bar never
                    // stays visible after a validation message.
                    mainForm.HideProgressBar();
                }
            }
			Close();
		}
        #endregion
        /*=================================Other Methods===================================================*/
        #region other methods

        private void MakeImages(Image theImage)
		{
			// Transparent for 32-bit and deeper images, black for palette ones; passed to the icon
			// along with each bitmap.
			Color addColour;
            // Maps each requested size/depth pair to the pixel format to render. Each fixed
            // checkbox adds a distinct pair, so those Add calls cannot collide with one another.
            Dictionary<ImageFormatEntry, PixelFormat> images = new Dictionary<ImageFormatEntry, PixelFormat>();

            // Both conditions must hold. A checked box that is disabled, because its pair already
            // exists in the target or because its group is locked, is skipped.
            if (chk256_32.Checked && chk256_32.Enabled)
            {
                images.Add(new ImageFormatEntry(null,
                  new Size(256, 256), IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format32bppArgb, false)), PixelFormat.Format32bppArgb);
            }

            if (chk128_32.Checked && chk128_32.Enabled)
            {
                images.Add(new ImageFormatEntry(null,
                    new Size(128, 128),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format32bppArgb, false)), PixelFormat.Format32bppArgb);
            }

            if (chk96_32.Checked && chk96_32.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(96, 96),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format32bppArgb, false)), PixelFormat.Format32bppArgb);
            }

            if (chk64_32.Checked && chk64_32.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(64, 64),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format32bppArgb, false)), PixelFormat.Format32bppArgb);
            }

            if (chk48_32.Checked && chk48_32.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(48, 48),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format32bppArgb, false)), PixelFormat.Format32bppArgb);
            }

            if (chk32_32.Checked && chk32_32.Enabled)
            {
                images.Add(new ImageFormatEntry(null,
                    new Size(32, 32),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format32bppArgb, false)), PixelFormat.Format32bppArgb);
            }

            if (chk24_32.Checked && chk24_32.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(24, 24),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format32bppArgb, false)), PixelFormat.Format32bppArgb);
            }

            if (chk16_32.Checked && chk16_32.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(16, 16),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format32bppArgb, false)), PixelFormat.Format32bppArgb);
            }

            // Same pattern for 8-bit palette images at each fixed size.
            if (chk256_8.Checked && chk256_8.Enabled)
            {
                images.Add(new ImageFormatEntry(null,
                    new Size(256, 256),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format8bppIndexed, false)), PixelFormat.Format8bppIndexed);
            }

            if (chk128_8.Checked && chk128_8.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(128, 128),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format8bppIndexed, false)), PixelFormat.Format8bppIndexed);
            }

            if (chk96_8.Checked && chk96_8.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(96, 96),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format8bppIndexed, false)), PixelFormat.Format8bppIndexed);
            }

            if (chk64_8.Checked && chk64_8.Enabled)
            {
                images.Add(new ImageFormatEntry(null,
                    new Size(64, 64),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format8bppIndexed, false)), PixelFormat.Format8bppIndexed);
            }

            if (chk48_8.Checked && chk48_8.Enabled)
            {
                images.Add(new ImageFormatEntry(null,
                    new Size(48, 48),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format8bppIndexed, false)), PixelFormat.Format8bppIndexed);
            }

            if (chk32_8.Checked && chk32_8.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(32, 32),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format8bppIndexed, false)), PixelFormat.Format8bppIndexed);
            }

            if (chk24_8.Checked && chk24_8.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(24, 24),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format8bppIndexed, false)), PixelFormat.Format8bppIndexed);
            }

            if (chk16_8.Checked && chk16_8.Enabled)
            {
                images.Add(new ImageFormatEntry(null,
                    new Size(16, 16),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format8bppIndexed, false)), PixelFormat.Format8bppIndexed);
            }

			//4-bits
            if (chk256_4.Checked && chk256_4.Enabled)
            {
                // Same pattern for 4-bit palette images at each fixed size.
                images.Add(new ImageFormatEntry(null, new Size(256, 256),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format4bppIndexed, false)), PixelFormat.Format4bppIndexed);
            }

            if (chk128_4.Checked && chk128_4.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(128, 128),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format4bppIndexed, false)), PixelFormat.Format4bppIndexed);
            }

            if (chk96_4.Checked && chk96_4.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(96, 96),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format4bppIndexed, false)), PixelFormat.Format4bppIndexed);
            }

            if (chk64_4.Checked && chk64_4.Enabled)
            {
                images.Add(new ImageFormatEntry(null,
                    new Size(64, 64),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format4bppIndexed, false)), PixelFormat.Format4bppIndexed);
            }

            if (chk48_4.Checked && chk48_4.Enabled)
            {
                images.Add(new ImageFormatEntry(null,
                    new Size(48, 48),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format4bppIndexed, false)), PixelFormat.Format4bppIndexed);
            }

            if (chk32_4.Checked && chk32_4.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(32, 32),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format4bppIndexed, false)), PixelFormat.Format4bppIndexed);
            }

            if (chk24_4.Checked && chk24_4.Enabled) 
            {
                images.Add(new ImageFormatEntry(null, new Size(24, 24),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format4bppIndexed, false)), PixelFormat.Format4bppIndexed);
            }

            if (chk16_4.Checked && chk16_4.Enabled)
            {
                images.Add(new ImageFormatEntry(null, new Size(16, 16),
                    IconCollectionManager.GetFriendlyBitDepth(PixelFormat.Format4bppIndexed, false)), PixelFormat.Format4bppIndexed);
            }
            ImageFormatEntry key;
            // Every item's Tag holds a CustomSizeDescriptor set by OnButtonAddClick; the unboxing
            // cast depends on that.
            foreach (ListViewItem additionalSizeEntry in listAddtionalSizes.Items)
            {
                var descriptor = (CustomSizeDescriptor)additionalSizeEntry.Tag;
                // Fixed entries use GetFriendlyBitDepth strings and custom entries use the plain
                // number, so ContainsKey only finds a clash when ImageFormatEntry's equality
                // treats those strings alike. Duplicate custom rows with the same size and depth
                // are skipped.
                key = new ImageFormatEntry(null, new Size(descriptor.Width, descriptor.Height), 
                    descriptor.BitDepth.ToString());
                if (!images.ContainsKey(key))
                    images.Add(key, IconCollectionManager.GetPixelFormatFromBitDepth(descriptor.BitDepth));
            }
            // Images are added in the dictionary's enumeration order, which the Dictionary type
            // does not promise to match insertion order.
            foreach (ImageFormatEntry entry in images.Keys)
            {
                // The aspect choice is passed through, so generated images follow the same option
                // as the previews.
                Bitmap b = IconCreator.CreateIconImage(theImage, images[entry], entry.Size, chkAspectRatio.Checked);
                // Example: an 8-bit entry gives "8", which is below 32, so black is used. A
                // non-numeric depth string would make Convert.ToInt32 throw, and btnOk's catch
                // would report it.
                addColour = Convert.ToInt32(IconCollectionManager.GetFriendlyBitDepth(images[entry], false)) >= 32 ? System.Drawing.Color.Transparent : System.Drawing.Color.Black;
                // Adds to the icon at index 0, so the caller must have added that icon before
                // calling this method.
                storageIcon[0].Add(b, addColour);
            }
        }

		/// <summary>
		/// Opens the generated icon in a new modeless window owned by this dialog's Owner, not by
		/// this dialog; btnOk closes this dialog right after.
		/// </summary>
		private void NewIconFile() //Create a new window showing IconFile
		{
			IconForm frmIcon = new IconForm(storageIcon[0],this.Owner);
			frmIcon.Text = string.Format(Resources.IconFormTitleFormat,
			    storageIcon[0].Name);
            frmIcon.Show();
		}



		/// <summary>
		/// Checking ticks every visible checkbox in the Vista group, including disabled ones, which
		/// MakeImages still skips. Unchecking clears all of them, visible or not.
		/// </summary>
		private void chkVista_CheckedChanged(object sender, EventArgs e)
		{
			if	(chkVista.Checked) //Check all the checkboxes
			{
				foreach (Control c in groupBox1.Controls)
					if (c is CheckBox && c.Visible)
					{
						CheckBox chk = (CheckBox)c;
						chk.Checked = true;
					}
			}
			else //Uncheck all the checkboxes
			{
				foreach (Control c in groupBox1.Controls)
					if (c is CheckBox)
					{
						CheckBox chk = (CheckBox)c;
						chk.Checked =false;
					}
			}
		}

		/// <summary>
		/// Same as chkVista for the Others group. The image constructors disable this box and its
		/// group, so it only acts in batch mode.
		/// </summary>
		private void chkOthers_CheckedChanged(object sender, EventArgs e)
		{
			if	(chkOthers.Checked) //Check all the checkboxes
			{
				foreach (Control c in groupBox2.Controls)
					if (c is CheckBox && c.Visible)
					{
						CheckBox chk = (CheckBox) c;
						chk.Checked = true;
					}
			}
			else //Uncheck all the checkboxes
			{
				foreach (Control c in groupBox2.Controls)
					if (c is CheckBox)
					{
						CheckBox chk = (CheckBox)c;
						chk.Checked =false;
					}
			}
		}

		/// <summary>
		/// Only shows a modal dialog. Load disables this button in batch mode when there is no
		/// source image.
		/// </summary>
		private void btnAlpha_Click(object sender, EventArgs e)
		{
            new TrialVersionSplashScreenForm().ShowDialog(this);
		}

        /// <summary>
        /// Redraws all previews from the source image whenever the aspect option changes. Batch
        /// mode has no source image and no previews to redraw.
        /// </summary>
        private void OnMaintainAspectRatioChanged(object sender, EventArgs e)
        {
            if (sourceImage != null)
                SetPictureBoxImages(sourceImage);
        }

        /// <summary>
        /// Stored, boxed, in each custom list item's Tag and read back by MakeImages to build that
        /// entry's key and pixel format.
        /// </summary>
        private struct CustomSizeDescriptor
        {
            public int Width;
            public int Height;
            public int BitDepth;
            public CustomSizeDescriptor(int width, int height, int bitDepth)
            {
                Width = width;
                Height = height;
                BitDepth = bitDepth;
            }
        }

        /// <summary>
        /// Adds one list entry per ticked custom depth at the current size; with no depth ticked,
        /// nothing is added. Example: 40x30 with 32-bit and 4-bit ticked adds "40x30 - 32-bit" and
        /// "40x30 - 4-bit". Repeated adds create duplicate rows, which MakeImages skips. The list
        /// sorts its text ascending as strings, so "100x100" comes before "16x16".
        /// </summary>
        private void OnButtonAddClick(object sender, EventArgs e)
        {
            int width = (int)upDownWidth.Value;
            int height = (int)upDownHeight.Value;
            List<int> bitDepths = new List<int>(3);
            if (chkCustom32.Checked)
                bitDepths.Add(32);
            if (chkCustom8.Checked)
                bitDepths.Add(8);
            if (chkCustom4.Checked)
                bitDepths.Add(4);
            foreach (int depth in bitDepths)
            {
                var item = listAddtionalSizes.Items.Add(string.Format("{0}x{1} - {2}-bit", width, height, depth));
                item.Tag = new CustomSizeDescriptor(width, height, depth);
            }
        }

        /// <summary>
        /// Keeps the size label and custom preview in step with the two up-down controls, whose
        /// range of 1..1024 rules out zero-sized bitmaps. Batch mode has no source image, so only
        /// the label changes.
        /// </summary>
        private void OnCustomDimensionsValueChanged(object sender, EventArgs e)
        {
            int width = (int)upDownWidth.Value, height = (int)upDownHeight.Value;
            labelCustomDimensions.Text = string.Format("{0}x{1}", width, height);
            if (sourceImage != null)
            {
                if (picBoxCustom.Image != null)
                {
                    // The old preview is disposed before it is replaced so its GDI+ bitmap is
                    // freed at once.
                    picBoxCustom.Image.Dispose();
                }
                if (chkAspectRatio.Checked)
                {
                    // Same multiplier rule as SetPictureBoxImages: the longer side keeps 1 and the
                    // shorter side takes the ratio.
                    float widthMultiplier = 1f;
                    float heightMultiplier = 1f;
                    if (sourceImage.Width > sourceImage.Height)
                    {
                        heightMultiplier = (float)sourceImage.Height / (float)sourceImage.Width;
                    }
                    else
                    {
                        widthMultiplier = (float)sourceImage.Width / (float)sourceImage.Height;
                    }
                    picBoxCustom.Image = new Bitmap(width, height);
                    DrawImageMaintainAspect(sourceImage, picBoxCustom.Image, picBoxCustom.Image.Size, widthMultiplier,
                        heightMultiplier);
                }
                else
                {
                    picBoxCustom.Image = sourceImage.GetThumbnailImage(width, height, null, IntPtr.Zero);
                }
            }
        }

        private void OnListAdditionalSizesSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Enables Remove only while at least one custom size is selected.
            buttonRemove.Enabled = listAddtionalSizes.SelectedItems.Count > 0;
        }

        private void OnButtonRemoveClick(object sender, EventArgs e)
        {
            // Always removes the first selected index, because each removal shifts later indices
            // and updates SelectedIndices; the loop ends when no selection remains.
            while (listAddtionalSizes.SelectedIndices.Count > 0)
            {
                listAddtionalSizes.Items.RemoveAt(listAddtionalSizes.SelectedIndices[0]);
            }
        }
        #endregion
        private System.ComponentModel.IContainer components;
        private Label label1;
        private GroupBox groupBox1;
        private Label label5;
        private PictureBox pbx16;
        private CheckBox chk16_4;
        private CheckBox chk16_8;
        private CheckBox chk16_32;
        private Label label4;
        private PictureBox pbx32;
        private CheckBox chk32_4;
        private CheckBox chk32_8;
        private CheckBox chk32_32;
        private Label label3;
        private PictureBox pbx48;
        private CheckBox chk48_4;
        private CheckBox chk48_8;
        private CheckBox chk48_32;
        private Label label2;
        private PictureBox pbx256;
        private CheckBox chk256_4;
        private CheckBox chk256_8;
        private CheckBox chk256_32;
        private GroupBox groupBox2;
        private Label label6;
        private PictureBox pbx24;
        private CheckBox chk24_4;
        private CheckBox chk24_8;
        private CheckBox chk24_32;
        private Label label7;
        private PictureBox pbx64;
        private CheckBox chk64_4;
        private CheckBox chk64_8;
        private CheckBox chk64_32;
        private Label label8;
        private PictureBox pbx96;
        private CheckBox chk96_4;
        private CheckBox chk96_8;
        private CheckBox chk96_32;
        private Label label9;
        private PictureBox pbx128;
        private CheckBox chk128_4;
        private CheckBox chk128_8;
        private CheckBox chk128_32;
        private TextBox txtIconName;
        private Label lblName;
        private Button btnOk;
        private Button btnCancel;
        private CheckBox chkVista;
        private CheckBox chkOthers;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Button btnAlpha;
        private RichTextBox richTextBox1;
        private CheckBox chkAspectRatio;
        private GroupBox grpCustom;
        private CheckBox chkCustom4;
        private CheckBox chkCustom32;
        private PictureBox picBoxCustom;
        private Label labelWidth;
        private NumericUpDown upDownWidth;
        private Label labelHeight;
        private Label labelCustomDimensions;
        private NumericUpDown upDownHeight;
        private Button buttonAdd;
        private System.Windows.Forms.ListView listAddtionalSizes;
        private Label labelCustomSizes;
        private Button buttonRemove;
        private CheckBox chkCustom8;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Disposes the designer container when called from Dispose(); the base class then
			// disposes the form's controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconGenerationForm));
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pbx16 = new System.Windows.Forms.PictureBox();
            this.chk16_4 = new System.Windows.Forms.CheckBox();
            this.chk16_8 = new System.Windows.Forms.CheckBox();
            this.chk16_32 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pbx32 = new System.Windows.Forms.PictureBox();
            this.chk32_4 = new System.Windows.Forms.CheckBox();
            this.chk32_8 = new System.Windows.Forms.CheckBox();
            this.chk32_32 = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pbx96 = new System.Windows.Forms.PictureBox();
            this.chk96_4 = new System.Windows.Forms.CheckBox();
            this.pbx48 = new System.Windows.Forms.PictureBox();
            this.chk96_8 = new System.Windows.Forms.CheckBox();
            this.chk48_4 = new System.Windows.Forms.CheckBox();
            this.chk96_32 = new System.Windows.Forms.CheckBox();
            this.chk48_8 = new System.Windows.Forms.CheckBox();
            this.chk48_32 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pbx256 = new System.Windows.Forms.PictureBox();
            this.chk256_4 = new System.Windows.Forms.CheckBox();
            this.chk256_8 = new System.Windows.Forms.CheckBox();
            this.chk256_32 = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pbx24 = new System.Windows.Forms.PictureBox();
            this.chk24_4 = new System.Windows.Forms.CheckBox();
            this.chk24_8 = new System.Windows.Forms.CheckBox();
            this.chk24_32 = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pbx64 = new System.Windows.Forms.PictureBox();
            this.chk64_4 = new System.Windows.Forms.CheckBox();
            this.chk64_8 = new System.Windows.Forms.CheckBox();
            this.chk64_32 = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.pbx128 = new System.Windows.Forms.PictureBox();
            this.chk128_4 = new System.Windows.Forms.CheckBox();
            this.chk128_8 = new System.Windows.Forms.CheckBox();
            this.chk128_32 = new System.Windows.Forms.CheckBox();
            this.txtIconName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.chkVista = new System.Windows.Forms.CheckBox();
            this.chkOthers = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnAlpha = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.chkAspectRatio = new System.Windows.Forms.CheckBox();
            this.grpCustom = new System.Windows.Forms.GroupBox();
            this.chkCustom8 = new System.Windows.Forms.CheckBox();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.labelCustomSizes = new System.Windows.Forms.Label();
            this.listAddtionalSizes = new System.Windows.Forms.ListView();
            this.labelCustomDimensions = new System.Windows.Forms.Label();
            this.upDownHeight = new System.Windows.Forms.NumericUpDown();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelWidth = new System.Windows.Forms.Label();
            this.upDownWidth = new System.Windows.Forms.NumericUpDown();
            this.chkCustom4 = new System.Windows.Forms.CheckBox();
            this.chkCustom32 = new System.Windows.Forms.CheckBox();
            this.picBoxCustom = new System.Windows.Forms.PictureBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx32)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx96)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx48)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx256)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx64)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx128)).BeginInit();
            this.grpCustom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCustom)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(24, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(387, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Select the sizes and color depths of the icons you want to create.";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.pbx16);
            this.groupBox1.Controls.Add(this.chk16_4);
            this.groupBox1.Controls.Add(this.chk16_8);
            this.groupBox1.Controls.Add(this.chk16_32);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.pbx32);
            this.groupBox1.Controls.Add(this.chk32_4);
            this.groupBox1.Controls.Add(this.chk32_8);
            this.groupBox1.Controls.Add(this.chk32_32);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.pbx96);
            this.groupBox1.Controls.Add(this.chk96_4);
            this.groupBox1.Controls.Add(this.pbx48);
            this.groupBox1.Controls.Add(this.chk96_8);
            this.groupBox1.Controls.Add(this.chk48_4);
            this.groupBox1.Controls.Add(this.chk96_32);
            this.groupBox1.Controls.Add(this.chk48_8);
            this.groupBox1.Controls.Add(this.chk48_32);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.pbx256);
            this.groupBox1.Controls.Add(this.chk256_4);
            this.groupBox1.Controls.Add(this.chk256_8);
            this.groupBox1.Controls.Add(this.chk256_32);
            this.groupBox1.Location = new System.Drawing.Point(12, 74);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(738, 143);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Vista Standard";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(611, 105);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 19;
            this.label5.Text = "16x16";
            // 
            // pbx16
            // 
            this.pbx16.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbx16.BackgroundImage")));
            this.pbx16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbx16.Image = ((System.Drawing.Image)(resources.GetObject("pbx16.Image")));
            this.pbx16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbx16.Location = new System.Drawing.Point(588, 19);
            this.pbx16.Name = "pbx16";
            this.pbx16.Size = new System.Drawing.Size(83, 83);
            this.pbx16.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbx16.TabIndex = 18;
            this.pbx16.TabStop = false;
            // 
            // chk16_4
            // 
            this.chk16_4.AutoSize = true;
            this.chk16_4.BackColor = System.Drawing.Color.Transparent;
            this.chk16_4.Location = new System.Drawing.Point(677, 66);
            this.chk16_4.Name = "chk16_4";
            this.chk16_4.Size = new System.Drawing.Size(46, 17);
            this.chk16_4.TabIndex = 17;
            this.chk16_4.Text = "4-bit";
            this.chk16_4.UseVisualStyleBackColor = false;
            // 
            // chk16_8
            // 
            this.chk16_8.AutoSize = true;
            this.chk16_8.BackColor = System.Drawing.Color.Transparent;
            this.chk16_8.Checked = true;
            this.chk16_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk16_8.Location = new System.Drawing.Point(677, 43);
            this.chk16_8.Name = "chk16_8";
            this.chk16_8.Size = new System.Drawing.Size(46, 17);
            this.chk16_8.TabIndex = 16;
            this.chk16_8.Text = "8-bit";
            this.chk16_8.UseVisualStyleBackColor = false;
            // 
            // chk16_32
            // 
            this.chk16_32.AutoSize = true;
            this.chk16_32.BackColor = System.Drawing.Color.Transparent;
            this.chk16_32.Checked = true;
            this.chk16_32.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk16_32.Location = new System.Drawing.Point(677, 19);
            this.chk16_32.Name = "chk16_32";
            this.chk16_32.Size = new System.Drawing.Size(52, 17);
            this.chk16_32.TabIndex = 15;
            this.chk16_32.Text = "32-bit";
            this.chk16_32.UseVisualStyleBackColor = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(467, 105);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "32x32";
            // 
            // pbx32
            // 
            this.pbx32.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbx32.BackgroundImage")));
            this.pbx32.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbx32.Image = ((System.Drawing.Image)(resources.GetObject("pbx32.Image")));
            this.pbx32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbx32.Location = new System.Drawing.Point(444, 19);
            this.pbx32.Name = "pbx32";
            this.pbx32.Size = new System.Drawing.Size(83, 83);
            this.pbx32.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbx32.TabIndex = 13;
            this.pbx32.TabStop = false;
            // 
            // chk32_4
            // 
            this.chk32_4.AutoSize = true;
            this.chk32_4.BackColor = System.Drawing.Color.Transparent;
            this.chk32_4.Location = new System.Drawing.Point(533, 66);
            this.chk32_4.Name = "chk32_4";
            this.chk32_4.Size = new System.Drawing.Size(46, 17);
            this.chk32_4.TabIndex = 12;
            this.chk32_4.Text = "4-bit";
            this.chk32_4.UseVisualStyleBackColor = false;
            // 
            // chk32_8
            // 
            this.chk32_8.AutoSize = true;
            this.chk32_8.BackColor = System.Drawing.Color.Transparent;
            this.chk32_8.Checked = true;
            this.chk32_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk32_8.Location = new System.Drawing.Point(533, 43);
            this.chk32_8.Name = "chk32_8";
            this.chk32_8.Size = new System.Drawing.Size(46, 17);
            this.chk32_8.TabIndex = 11;
            this.chk32_8.Text = "8-bit";
            this.chk32_8.UseVisualStyleBackColor = false;
            // 
            // chk32_32
            // 
            this.chk32_32.AutoSize = true;
            this.chk32_32.BackColor = System.Drawing.Color.Transparent;
            this.chk32_32.Checked = true;
            this.chk32_32.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk32_32.Location = new System.Drawing.Point(533, 19);
            this.chk32_32.Name = "chk32_32";
            this.chk32_32.Size = new System.Drawing.Size(52, 17);
            this.chk32_32.TabIndex = 10;
            this.chk32_32.Text = "32-bit";
            this.chk32_32.UseVisualStyleBackColor = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(177, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "96x96";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(323, 105);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "48x48";
            // 
            // pbx96
            // 
            this.pbx96.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbx96.BackgroundImage")));
            this.pbx96.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbx96.Image = ((System.Drawing.Image)(resources.GetObject("pbx96.Image")));
            this.pbx96.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbx96.Location = new System.Drawing.Point(156, 19);
            this.pbx96.Name = "pbx96";
            this.pbx96.Size = new System.Drawing.Size(83, 83);
            this.pbx96.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbx96.TabIndex = 8;
            this.pbx96.TabStop = false;
            // 
            // chk96_4
            // 
            this.chk96_4.AutoSize = true;
            this.chk96_4.BackColor = System.Drawing.Color.Transparent;
            this.chk96_4.Location = new System.Drawing.Point(245, 66);
            this.chk96_4.Name = "chk96_4";
            this.chk96_4.Size = new System.Drawing.Size(46, 17);
            this.chk96_4.TabIndex = 7;
            this.chk96_4.Text = "4-bit";
            this.chk96_4.UseVisualStyleBackColor = false;
            // 
            // pbx48
            // 
            this.pbx48.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbx48.BackgroundImage")));
            this.pbx48.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbx48.Image = ((System.Drawing.Image)(resources.GetObject("pbx48.Image")));
            this.pbx48.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbx48.Location = new System.Drawing.Point(297, 19);
            this.pbx48.Name = "pbx48";
            this.pbx48.Size = new System.Drawing.Size(83, 83);
            this.pbx48.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbx48.TabIndex = 8;
            this.pbx48.TabStop = false;
            // 
            // chk96_8
            // 
            this.chk96_8.AutoSize = true;
            this.chk96_8.BackColor = System.Drawing.Color.Transparent;
            this.chk96_8.Checked = true;
            this.chk96_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk96_8.Location = new System.Drawing.Point(245, 43);
            this.chk96_8.Name = "chk96_8";
            this.chk96_8.Size = new System.Drawing.Size(46, 17);
            this.chk96_8.TabIndex = 6;
            this.chk96_8.Text = "8-bit";
            this.chk96_8.UseVisualStyleBackColor = false;
            // 
            // chk48_4
            // 
            this.chk48_4.AutoSize = true;
            this.chk48_4.BackColor = System.Drawing.Color.Transparent;
            this.chk48_4.Location = new System.Drawing.Point(386, 68);
            this.chk48_4.Name = "chk48_4";
            this.chk48_4.Size = new System.Drawing.Size(46, 17);
            this.chk48_4.TabIndex = 7;
            this.chk48_4.Text = "4-bit";
            this.chk48_4.UseVisualStyleBackColor = false;
            // 
            // chk96_32
            // 
            this.chk96_32.AutoSize = true;
            this.chk96_32.BackColor = System.Drawing.Color.Transparent;
            this.chk96_32.Checked = true;
            this.chk96_32.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk96_32.Location = new System.Drawing.Point(245, 19);
            this.chk96_32.Name = "chk96_32";
            this.chk96_32.Size = new System.Drawing.Size(52, 17);
            this.chk96_32.TabIndex = 5;
            this.chk96_32.Text = "32-bit";
            this.chk96_32.UseVisualStyleBackColor = false;
            // 
            // chk48_8
            // 
            this.chk48_8.AutoSize = true;
            this.chk48_8.BackColor = System.Drawing.Color.Transparent;
            this.chk48_8.Checked = true;
            this.chk48_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk48_8.Location = new System.Drawing.Point(386, 43);
            this.chk48_8.Name = "chk48_8";
            this.chk48_8.Size = new System.Drawing.Size(46, 17);
            this.chk48_8.TabIndex = 6;
            this.chk48_8.Text = "8-bit";
            this.chk48_8.UseVisualStyleBackColor = false;
            // 
            // chk48_32
            // 
            this.chk48_32.AutoSize = true;
            this.chk48_32.BackColor = System.Drawing.Color.Transparent;
            this.chk48_32.Checked = true;
            this.chk48_32.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk48_32.Location = new System.Drawing.Point(386, 19);
            this.chk48_32.Name = "chk48_32";
            this.chk48_32.Size = new System.Drawing.Size(52, 17);
            this.chk48_32.TabIndex = 5;
            this.chk48_32.Text = "32-bit";
            this.chk48_32.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(31, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "256x256";
            // 
            // pbx256
            // 
            this.pbx256.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbx256.BackgroundImage")));
            this.pbx256.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbx256.Image = ((System.Drawing.Image)(resources.GetObject("pbx256.Image")));
            this.pbx256.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbx256.Location = new System.Drawing.Point(13, 19);
            this.pbx256.Name = "pbx256";
            this.pbx256.Size = new System.Drawing.Size(83, 83);
            this.pbx256.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbx256.TabIndex = 3;
            this.pbx256.TabStop = false;
            // 
            // chk256_4
            // 
            this.chk256_4.AutoSize = true;
            this.chk256_4.BackColor = System.Drawing.Color.Transparent;
            this.chk256_4.Location = new System.Drawing.Point(102, 68);
            this.chk256_4.Name = "chk256_4";
            this.chk256_4.Size = new System.Drawing.Size(46, 17);
            this.chk256_4.TabIndex = 2;
            this.chk256_4.Text = "4-bit";
            this.chk256_4.UseVisualStyleBackColor = false;
            // 
            // chk256_8
            // 
            this.chk256_8.AutoSize = true;
            this.chk256_8.BackColor = System.Drawing.Color.Transparent;
            this.chk256_8.Checked = true;
            this.chk256_8.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk256_8.Location = new System.Drawing.Point(102, 43);
            this.chk256_8.Name = "chk256_8";
            this.chk256_8.Size = new System.Drawing.Size(46, 17);
            this.chk256_8.TabIndex = 1;
            this.chk256_8.Text = "8-bit";
            this.chk256_8.UseVisualStyleBackColor = false;
            // 
            // chk256_32
            // 
            this.chk256_32.AutoSize = true;
            this.chk256_32.BackColor = System.Drawing.Color.Transparent;
            this.chk256_32.Checked = true;
            this.chk256_32.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk256_32.Location = new System.Drawing.Point(102, 19);
            this.chk256_32.Name = "chk256_32";
            this.chk256_32.Size = new System.Drawing.Size(52, 17);
            this.chk256_32.TabIndex = 0;
            this.chk256_32.Text = "32-bit";
            this.chk256_32.UseVisualStyleBackColor = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.pbx24);
            this.groupBox2.Controls.Add(this.chk24_4);
            this.groupBox2.Controls.Add(this.chk24_8);
            this.groupBox2.Controls.Add(this.chk24_32);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.pbx64);
            this.groupBox2.Controls.Add(this.chk64_4);
            this.groupBox2.Controls.Add(this.chk64_8);
            this.groupBox2.Controls.Add(this.chk64_32);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.pbx128);
            this.groupBox2.Controls.Add(this.chk128_4);
            this.groupBox2.Controls.Add(this.chk128_8);
            this.groupBox2.Controls.Add(this.chk128_32);
            this.groupBox2.Location = new System.Drawing.Point(12, 237);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(454, 150);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Others";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(321, 115);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "24x24";
            // 
            // pbx24
            // 
            this.pbx24.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbx24.BackgroundImage")));
            this.pbx24.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbx24.Image = ((System.Drawing.Image)(resources.GetObject("pbx24.Image")));
            this.pbx24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbx24.Location = new System.Drawing.Point(295, 29);
            this.pbx24.Name = "pbx24";
            this.pbx24.Size = new System.Drawing.Size(83, 83);
            this.pbx24.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbx24.TabIndex = 18;
            this.pbx24.TabStop = false;
            // 
            // chk24_4
            // 
            this.chk24_4.AutoSize = true;
            this.chk24_4.BackColor = System.Drawing.Color.Transparent;
            this.chk24_4.Location = new System.Drawing.Point(382, 75);
            this.chk24_4.Name = "chk24_4";
            this.chk24_4.Size = new System.Drawing.Size(46, 17);
            this.chk24_4.TabIndex = 17;
            this.chk24_4.Text = "4-bit";
            this.chk24_4.UseVisualStyleBackColor = false;
            // 
            // chk24_8
            // 
            this.chk24_8.AutoSize = true;
            this.chk24_8.BackColor = System.Drawing.Color.Transparent;
            this.chk24_8.Location = new System.Drawing.Point(382, 52);
            this.chk24_8.Name = "chk24_8";
            this.chk24_8.Size = new System.Drawing.Size(46, 17);
            this.chk24_8.TabIndex = 16;
            this.chk24_8.Text = "8-bit";
            this.chk24_8.UseVisualStyleBackColor = false;
            // 
            // chk24_32
            // 
            this.chk24_32.AutoSize = true;
            this.chk24_32.BackColor = System.Drawing.Color.Transparent;
            this.chk24_32.Location = new System.Drawing.Point(382, 28);
            this.chk24_32.Name = "chk24_32";
            this.chk24_32.Size = new System.Drawing.Size(52, 17);
            this.chk24_32.TabIndex = 15;
            this.chk24_32.Text = "32-bit";
            this.chk24_32.UseVisualStyleBackColor = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(174, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(36, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "64x64";
            // 
            // pbx64
            // 
            this.pbx64.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbx64.BackgroundImage")));
            this.pbx64.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbx64.Image = ((System.Drawing.Image)(resources.GetObject("pbx64.Image")));
            this.pbx64.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbx64.Location = new System.Drawing.Point(154, 30);
            this.pbx64.Name = "pbx64";
            this.pbx64.Size = new System.Drawing.Size(83, 83);
            this.pbx64.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbx64.TabIndex = 13;
            this.pbx64.TabStop = false;
            // 
            // chk64_4
            // 
            this.chk64_4.AutoSize = true;
            this.chk64_4.BackColor = System.Drawing.Color.Transparent;
            this.chk64_4.Location = new System.Drawing.Point(243, 75);
            this.chk64_4.Name = "chk64_4";
            this.chk64_4.Size = new System.Drawing.Size(46, 17);
            this.chk64_4.TabIndex = 12;
            this.chk64_4.Text = "4-bit";
            this.chk64_4.UseVisualStyleBackColor = false;
            // 
            // chk64_8
            // 
            this.chk64_8.AutoSize = true;
            this.chk64_8.BackColor = System.Drawing.Color.Transparent;
            this.chk64_8.Location = new System.Drawing.Point(243, 52);
            this.chk64_8.Name = "chk64_8";
            this.chk64_8.Size = new System.Drawing.Size(46, 17);
            this.chk64_8.TabIndex = 11;
            this.chk64_8.Text = "8-bit";
            this.chk64_8.UseVisualStyleBackColor = false;
            // 
            // chk64_32
            // 
            this.chk64_32.AutoSize = true;
            this.chk64_32.BackColor = System.Drawing.Color.Transparent;
            this.chk64_32.Location = new System.Drawing.Point(243, 29);
            this.chk64_32.Name = "chk64_32";
            this.chk64_32.Size = new System.Drawing.Size(52, 17);
            this.chk64_32.TabIndex = 10;
            this.chk64_32.Text = "32-bit";
            this.chk64_32.UseVisualStyleBackColor = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(29, 116);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "128x128";
            // 
            // pbx128
            // 
            this.pbx128.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbx128.BackgroundImage")));
            this.pbx128.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbx128.Image = ((System.Drawing.Image)(resources.GetObject("pbx128.Image")));
            this.pbx128.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbx128.Location = new System.Drawing.Point(13, 29);
            this.pbx128.Name = "pbx128";
            this.pbx128.Size = new System.Drawing.Size(83, 83);
            this.pbx128.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbx128.TabIndex = 3;
            this.pbx128.TabStop = false;
            // 
            // chk128_4
            // 
            this.chk128_4.AutoSize = true;
            this.chk128_4.BackColor = System.Drawing.Color.Transparent;
            this.chk128_4.Location = new System.Drawing.Point(100, 74);
            this.chk128_4.Name = "chk128_4";
            this.chk128_4.Size = new System.Drawing.Size(46, 17);
            this.chk128_4.TabIndex = 2;
            this.chk128_4.Text = "4-bit";
            this.chk128_4.UseVisualStyleBackColor = false;
            // 
            // chk128_8
            // 
            this.chk128_8.AutoSize = true;
            this.chk128_8.BackColor = System.Drawing.Color.Transparent;
            this.chk128_8.Location = new System.Drawing.Point(100, 51);
            this.chk128_8.Name = "chk128_8";
            this.chk128_8.Size = new System.Drawing.Size(46, 17);
            this.chk128_8.TabIndex = 1;
            this.chk128_8.Text = "8-bit";
            this.chk128_8.UseVisualStyleBackColor = false;
            // 
            // chk128_32
            // 
            this.chk128_32.AutoSize = true;
            this.chk128_32.BackColor = System.Drawing.Color.Transparent;
            this.chk128_32.Location = new System.Drawing.Point(100, 28);
            this.chk128_32.Name = "chk128_32";
            this.chk128_32.Size = new System.Drawing.Size(52, 17);
            this.chk128_32.TabIndex = 0;
            this.chk128_32.Text = "32-bit";
            this.chk128_32.UseVisualStyleBackColor = false;
            // 
            // txtIconName
            // 
            this.txtIconName.Location = new System.Drawing.Point(80, 48);
            this.txtIconName.Name = "txtIconName";
            this.txtIconName.Size = new System.Drawing.Size(356, 20);
            this.txtIconName.TabIndex = 3;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Location = new System.Drawing.Point(12, 51);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(62, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Icon Name:";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOk.Location = new System.Drawing.Point(594, 553);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(675, 553);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkVista
            // 
            this.chkVista.AutoSize = true;
            this.chkVista.BackColor = System.Drawing.SystemColors.Control;
            this.chkVista.Checked = true;
            this.chkVista.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkVista.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkVista.Location = new System.Drawing.Point(442, 48);
            this.chkVista.Name = "chkVista";
            this.chkVista.Size = new System.Drawing.Size(89, 18);
            this.chkVista.TabIndex = 20;
            this.chkVista.Text = "Vista Ready";
            this.chkVista.UseVisualStyleBackColor = false;
            this.chkVista.CheckedChanged += new System.EventHandler(this.chkVista_CheckedChanged);
            // 
            // chkOthers
            // 
            this.chkOthers.AutoSize = true;
            this.chkOthers.BackColor = System.Drawing.SystemColors.Control;
            this.chkOthers.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.chkOthers.Location = new System.Drawing.Point(537, 48);
            this.chkOthers.Name = "chkOthers";
            this.chkOthers.Size = new System.Drawing.Size(77, 18);
            this.chkOthers.TabIndex = 21;
            this.chkOthers.Text = "All Others";
            this.chkOthers.UseVisualStyleBackColor = false;
            this.chkOthers.CheckedChanged += new System.EventHandler(this.chkOthers_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(-20, 34);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(788, 8);
            this.groupBox3.TabIndex = 22;
            this.groupBox3.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(12, 223);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(738, 8);
            this.groupBox4.TabIndex = 23;
            this.groupBox4.TabStop = false;
            // 
            // btnAlpha
            // 
            this.btnAlpha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAlpha.Location = new System.Drawing.Point(12, 515);
            this.btnAlpha.Name = "btnAlpha";
            this.btnAlpha.Size = new System.Drawing.Size(91, 23);
            this.btnAlpha.TabIndex = 25;
            this.btnAlpha.Text = "Alpha Channel";
            this.btnAlpha.UseVisualStyleBackColor = true;
            this.btnAlpha.Click += new System.EventHandler(this.btnAlpha_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.Location = new System.Drawing.Point(12, 409);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new System.Drawing.Size(449, 72);
            this.richTextBox1.TabIndex = 25;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            // 
            // chkAspectRatio
            // 
            this.chkAspectRatio.AutoSize = true;
            this.chkAspectRatio.Checked = true;
            this.chkAspectRatio.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAspectRatio.Location = new System.Drawing.Point(620, 51);
            this.chkAspectRatio.Name = "chkAspectRatio";
            this.chkAspectRatio.Size = new System.Drawing.Size(130, 17);
            this.chkAspectRatio.TabIndex = 26;
            this.chkAspectRatio.Text = "Maintain Aspect Ratio";
            this.chkAspectRatio.UseVisualStyleBackColor = true;
            this.chkAspectRatio.CheckedChanged += new System.EventHandler(this.OnMaintainAspectRatioChanged);
            // 
            // grpCustom
            // 
            this.grpCustom.Controls.Add(this.chkCustom8);
            this.grpCustom.Controls.Add(this.buttonRemove);
            this.grpCustom.Controls.Add(this.buttonAdd);
            this.grpCustom.Controls.Add(this.labelCustomSizes);
            this.grpCustom.Controls.Add(this.listAddtionalSizes);
            this.grpCustom.Controls.Add(this.labelCustomDimensions);
            this.grpCustom.Controls.Add(this.upDownHeight);
            this.grpCustom.Controls.Add(this.labelHeight);
            this.grpCustom.Controls.Add(this.labelWidth);
            this.grpCustom.Controls.Add(this.upDownWidth);
            this.grpCustom.Controls.Add(this.chkCustom4);
            this.grpCustom.Controls.Add(this.chkCustom32);
            this.grpCustom.Controls.Add(this.picBoxCustom);
            this.grpCustom.Location = new System.Drawing.Point(472, 237);
            this.grpCustom.Name = "grpCustom";
            this.grpCustom.Size = new System.Drawing.Size(278, 301);
            this.grpCustom.TabIndex = 27;
            this.grpCustom.TabStop = false;
            this.grpCustom.Text = "Custom Sizes";
            // 
            // chkCustom8
            // 
            this.chkCustom8.AutoSize = true;
            this.chkCustom8.BackColor = System.Drawing.Color.Transparent;
            this.chkCustom8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCustom8.Location = new System.Drawing.Point(95, 52);
            this.chkCustom8.Name = "chkCustom8";
            this.chkCustom8.Size = new System.Drawing.Size(46, 17);
            this.chkCustom8.TabIndex = 31;
            this.chkCustom8.Text = "8-bit";
            this.chkCustom8.UseVisualStyleBackColor = false;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Enabled = false;
            this.buttonRemove.Location = new System.Drawing.Point(196, 172);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 30;
            this.buttonRemove.Text = "&Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.OnButtonRemoveClick);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(196, 110);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 30;
            this.buttonAdd.Text = "&Add";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.OnButtonAddClick);
            // 
            // labelCustomSizes
            // 
            this.labelCustomSizes.AutoSize = true;
            this.labelCustomSizes.Location = new System.Drawing.Point(6, 156);
            this.labelCustomSizes.Name = "labelCustomSizes";
            this.labelCustomSizes.Size = new System.Drawing.Size(117, 13);
            this.labelCustomSizes.TabIndex = 29;
            this.labelCustomSizes.Text = "Custom Sizes Included:";
            // 
            // listAddtionalSizes
            // 
            this.listAddtionalSizes.Location = new System.Drawing.Point(9, 172);
            this.listAddtionalSizes.Name = "listAddtionalSizes";
            this.listAddtionalSizes.Size = new System.Drawing.Size(181, 123);
            this.listAddtionalSizes.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listAddtionalSizes.TabIndex = 28;
            this.listAddtionalSizes.UseCompatibleStateImageBehavior = false;
            this.listAddtionalSizes.View = System.Windows.Forms.View.List;
            this.listAddtionalSizes.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnListAdditionalSizesSelectionChanged);
            // 
            // labelCustomDimensions
            // 
            this.labelCustomDimensions.Location = new System.Drawing.Point(6, 116);
            this.labelCustomDimensions.Name = "labelCustomDimensions";
            this.labelCustomDimensions.Size = new System.Drawing.Size(83, 13);
            this.labelCustomDimensions.TabIndex = 29;
            this.labelCustomDimensions.Text = "1x1";
            this.labelCustomDimensions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // upDownHeight
            // 
            this.upDownHeight.Location = new System.Drawing.Point(223, 69);
            this.upDownHeight.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.upDownHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownHeight.Name = "upDownHeight";
            this.upDownHeight.Size = new System.Drawing.Size(48, 20);
            this.upDownHeight.TabIndex = 28;
            this.upDownHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownHeight.ValueChanged += new System.EventHandler(this.OnCustomDimensionsValueChanged);
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(179, 71);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(38, 13);
            this.labelHeight.TabIndex = 27;
            this.labelHeight.Text = "Height";
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(179, 29);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(35, 13);
            this.labelWidth.TabIndex = 26;
            this.labelWidth.Text = "Width";
            // 
            // upDownWidth
            // 
            this.upDownWidth.Location = new System.Drawing.Point(223, 27);
            this.upDownWidth.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.upDownWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownWidth.Name = "upDownWidth";
            this.upDownWidth.Size = new System.Drawing.Size(48, 20);
            this.upDownWidth.TabIndex = 25;
            this.upDownWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.upDownWidth.ValueChanged += new System.EventHandler(this.OnCustomDimensionsValueChanged);
            // 
            // chkCustom4
            // 
            this.chkCustom4.AutoSize = true;
            this.chkCustom4.BackColor = System.Drawing.Color.Transparent;
            this.chkCustom4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCustom4.Location = new System.Drawing.Point(95, 74);
            this.chkCustom4.Name = "chkCustom4";
            this.chkCustom4.Size = new System.Drawing.Size(46, 17);
            this.chkCustom4.TabIndex = 23;
            this.chkCustom4.Text = "4-bit";
            this.chkCustom4.UseVisualStyleBackColor = false;
            // 
            // chkCustom32
            // 
            this.chkCustom32.AutoSize = true;
            this.chkCustom32.BackColor = System.Drawing.Color.Transparent;
            this.chkCustom32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkCustom32.Location = new System.Drawing.Point(95, 28);
            this.chkCustom32.Name = "chkCustom32";
            this.chkCustom32.Size = new System.Drawing.Size(52, 17);
            this.chkCustom32.TabIndex = 22;
            this.chkCustom32.Text = "32-bit";
            this.chkCustom32.UseVisualStyleBackColor = false;
            // 
            // picBoxCustom
            // 
            this.picBoxCustom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picBoxCustom.BackgroundImage")));
            this.picBoxCustom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picBoxCustom.Image = ((System.Drawing.Image)(resources.GetObject("picBoxCustom.Image")));
            this.picBoxCustom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.picBoxCustom.Location = new System.Drawing.Point(6, 28);
            this.picBoxCustom.Name = "picBoxCustom";
            this.picBoxCustom.Size = new System.Drawing.Size(83, 83);
            this.picBoxCustom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxCustom.TabIndex = 4;
            this.picBoxCustom.TabStop = false;
            // 
            // IconGenerationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(762, 588);
            this.Controls.Add(this.grpCustom);
            this.Controls.Add(this.chkAspectRatio);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.btnAlpha);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.chkOthers);
            this.Controls.Add(this.chkVista);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtIconName);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IconGenerationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Icons from Image";
            this.Load += new System.EventHandler(this.frmGenerate_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx32)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx96)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx48)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx256)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbx24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx64)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbx128)).EndInit();
            this.grpCustom.ResumeLayout(false);
            this.grpCustom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxCustom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
		#endregion
        }
}
