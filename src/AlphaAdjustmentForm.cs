/*
 * Shows a dialog that previews an image with one color range made transparent. The caller assigns
 * SourceImage, and the form then owns it; after OK, the caller reads AdjustedImage. dest always
 * holds the current preview: the combo box and slider handlers rebuild it, and the panel's paint
 * handler draws it. Each rebuild disposes the previous dest before replacing it, so a reference
 * taken from AdjustedImage stays valid only until the next adjustment or a new source.
 */
#pragma warning disable 1591

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace IconDeveloper
{
    public partial class AlphaAdjustmentForm : Form
    {
        /// <summary>
        /// Current preview result. A source change or adjustment disposes the old one and replaces
        /// it.
        /// </summary>
        private Image dest;
        private Image src;
        private Color _transparencyColor = Color.Empty;

        #region Public Interface

        public AlphaAdjustmentForm()
        {
            InitializeComponent();
        }

        public Image SourceImage
        {
            get => src;
            set
            {
                // Assigning the same instance does nothing, so the form never disposes the image
                // it is about to store. Otherwise both old images are disposed, and dest starts as
                // an unmodified clone, so the preview shows the source until a color is chosen.
                if (src != value)
                {
                    src?.Dispose();
                    dest?.Dispose();
                    src = value;
                    dest = src?.Clone() as Image;
                }
            }
        }

        /// <summary>
        /// Returned without copying. A later adjustment disposes this instance, but disposing the
        /// form does not.
        /// </summary>
        public Image AdjustedImage => dest;

        #endregion

        private void OnImagePanelPaint(object sender, PaintEventArgs e)
        {
            if (dest != null)
            {
                // Stretches the preview to fill the whole panel, whatever the image's aspect
                // ratio.
                e.Graphics.DrawImage(dest, picturePanel.ClientRectangle);
            }
        }

        private void cmbColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no source there is nothing to rebuild, so dest is left as it is.
            if (src == null)
            {
                return;
            }

            dest?.Dispose();
            var transparencyColor = Color.Empty;
            // Index 0 leaves the color Empty, which leads to a plain clone below. Indexes 1 and 2
            // make one exact color transparent. Any other index uses the color returned by
            // IconCreator.GetUpperLeftPixelColor, and only that case enables the range slider.
            if (cmbColor.SelectedIndex == 0)
            {
                transparencyRange.Enabled = false;
                transparencyRangeLabel.Enabled = false;
            }
            else if (cmbColor.SelectedIndex == 1)
            {
                transparencyColor = Color.Black;
                transparencyRange.Enabled = false;
                transparencyRangeLabel.Enabled = false;
            }
            else if (cmbColor.SelectedIndex == 2)
            {
                transparencyColor = Color.White;
                transparencyRange.Enabled = false;
                transparencyRangeLabel.Enabled = false;
            }
            else
            {
                transparencyColor = IconCreator.GetUpperLeftPixelColor(src as Bitmap);
                transparencyRange.Enabled = true;
                transparencyRangeLabel.Enabled = true;
            }

            if (transparencyColor != Color.Empty)
            {
                // Passing the same color as both bounds makes only exact matches transparent.
                dest = CreateTransparentImage(src, transparencyColor, transparencyColor);
            }
            else
            {
                dest = src.Clone() as Image;
            }

            picturePanel.Invalidate();
        }

        private System.Drawing.Bitmap CreateTransparentImage(Image source, Color lowerTransparencyRange, Color upperTransparencyRange)
        {
            // A 32bpp ARGB target lets keyed pixels become transparent even when the source has no
            // alpha channel. The destination rectangle matches the source size, so drawing does
            // not scale the image.
            Bitmap toReturn = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
            ImageAttributes attr = new ImageAttributes();
            attr.SetColorKey(lowerTransparencyRange, upperTransparencyRange, ColorAdjustType.Bitmap);
            using (Graphics graphics = Graphics.FromImage(toReturn))
            {
                graphics.DrawImage(source, new Rectangle(0, 0, toReturn.Width, toReturn.Height), 0, 0, source.Width, source.Height, GraphicsUnit.Pixel, attr);
            }
            attr.Dispose();

            return toReturn;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Setting DialogResult makes ShowDialog return OK. Cancel comes from the button's own
            // DialogResult.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void OnTransparencyRangeValueChanged(object sender, EventArgs e)
        {
            Color color = IconCreator.GetUpperLeftPixelColor(src as Bitmap);
            Color lower, higher;
            // The slider widens the key range around the upper-left pixel color. With Maximum 50
            // and Value 10, lowerPercentage is 0.8 and higherPercentage is 1.2. So a color of
            // A255, R100, G200, B50 gives a lower bound of 204, 80, 160, 40 and an upper bound of
            // 306 clamped to 255, then 120, 240, 60. Value 0 makes both bounds equal the pixel
            // color.
            float lowerPercentage = 1.0f - ((float)transparencyRange.Value / (float)transparencyRange.Maximum);
            float higherPercentage = 1f + (1.0f - lowerPercentage);
            lower = Color.FromArgb((int)(color.A * lowerPercentage), (int)(color.R * lowerPercentage), (int)(color.G * lowerPercentage), (int)(color.B * lowerPercentage));
            int A = (int)(color.A * higherPercentage);
            int R = (int)(color.R * higherPercentage);
            int G = (int)(color.G * higherPercentage);
            int B = (int)(color.B * higherPercentage);
            // Scaling up can exceed 255, which Color.FromArgb rejects, so each channel is clamped.
            // The lower bound only scales down, so it needs no clamp.
            if (A > 255)
            {
                A = 255;
            }
            if (B > 255)
            {
                B = 255;
            }
            if (G > 255)
            {
                G = 255;
            }
            if (R > 255)
            {
                R = 255;
            }
            higher = Color.FromArgb(A, R, G, B);

            dest?.Dispose();
            // The image is rebuilt from src each time, so earlier slider positions do not build
            // up.
            dest = CreateTransparentImage(src, lower, higher);
            picturePanel.Invalidate();
        }
    }
}

#pragma warning restore 1591
