/*
 * Fills a horizontal band of the control in a single color. LeftBound and RightBound are fractions
 * of the control's width, and TrackingBarColor sets the fill. Each setter calls Refresh so the
 * band repaints at once, and DoubleBuffered is enabled during construction.
 */
#pragma warning disable 1591

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IconDeveloper
{
    public class TrackingBar : UserControl
    {
        private Color _trackingBarColor;
        private float _leftBound;
        private IContainer components;
        /// <summary>
        /// Defaults of 0 and 1 make the band span the full width until the bounds are set.
        /// </summary>
        private float _rightBound = 1.0f;

        public TrackingBar()
        {
            InitializeComponent();
        }

        public Color TrackingBarColor
        {
            get => _trackingBarColor;
            set
            {
                _trackingBarColor = value;
                // Refresh repaints synchronously, so setting several properties in a row paints
                // once per setter.
                Refresh();
            }
        }

        public float LeftBound
        {
            get => _leftBound;
            set
            {
                _leftBound = value;
                Refresh();
            }
        }

        public float RightBound
        {
            get => _rightBound;
            set
            {
                _rightBound = value;
                Refresh();
            }
        }

        #region Event Handlers

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The bounds are scaled by the current Width at each paint, so the band keeps its
            // proportions after a resize. For example, LeftBound 0.25 and RightBound 0.75 on a
            // 200-pixel-wide control fill x 50 to 150 over the full height.
            RectangleF rect = new RectangleF(_leftBound * Width, 0f, (_rightBound - _leftBound) * Width, Height);

            using (SolidBrush brush = new SolidBrush(_trackingBarColor))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here. The brush is disposed within OnPaint
            // itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.DoubleBuffered = true;
            this.Name = "TrackingBarDecorator";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
#pragma warning restore 1591
