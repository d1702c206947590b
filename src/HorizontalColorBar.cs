/*
 * Draws a horizontal strip of 360 hue columns, starting at a shiftable hue, and lets callers read
 * back the colours drawn. The strip is rendered into a cached bitmap during paint. Resizing or
 * changing the shift disposes that bitmap, so the next paint rebuilds it. The rebuild also refills
 * the colour list the lookup methods read, so lookups find nothing until the control has painted
 * once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IconDeveloper
{
    public class HorizontalColorBar : UserControl
    {
        /// <summary>
        /// Refilled on each rebuild with one entry per hue column, left to right; index k is the
        /// colour drawn at x = k * width / 360.
        /// </summary>
        private List<Color> _colors;
        private Image _colorGradient;
        private float _shiftHues;
        private IContainer components;

        public HorizontalColorBar()
        {
            InitializeComponent();

            _colors = new List<Color>();
        }

        public float ShiftHueAmount
        {
            get { return _shiftHues; }
            set
            {
                _shiftHues = value;

                if (_colorGradient != null)
                    _colorGradient.Dispose();

                _colorGradient = null;

                // Refresh repaints at once, which regenerates the image from the new starting hue.
                Refresh();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (_colorGradient == null)
                _colorGradient = CreateColorGradientImage(Width, Height);

            e.Graphics.DrawImage(_colorGradient, 0, 0, Width, Height);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (_colorGradient != null)
                _colorGradient.Dispose();

            _colorGradient = null;
        }

        private Image CreateColorGradientImage(int width, int height)
        {
            _colors.Clear();

            var bitmap = new Bitmap(width, height);

            //we only draw 360 for the 360 hues
            float pixelDelta = (float)width / 360;

            using (var g = Graphics.FromImage(bitmap))
            {
                for (float i = _shiftHues; i < 360 + _shiftHues; i++)
                {
                    // Each column is one pixel wider than its step so that rounding leaves no
                    // gaps; width 720 gives a step of 2, so column k covers x from 2k to 2k+3.
                    var rect = new RectangleF((i - _shiftHues) * pixelDelta, 0, pixelDelta + 1, height);
                    using (var bru = new SolidBrush(new HSLRGB(i, .5f, 1).Color))
                    {
                        g.FillRectangle(bru, rect);
                        _colors.Add(bru.Color);
                    }
                }
            }

            return bitmap;
        }

        public Color GetColorAtValue(int index)
        {
            // The list is empty before the first paint, so any index throws until then.
            return _colors[index];
        }

        public Color[] GetColorsInRange(int beginRange, int endRange)
        {
            if (beginRange < 0 || beginRange >= _colors.Count)
                throw new ArgumentOutOfRangeException("beginRange");

            if (endRange > _colors.Count)
                throw new ArgumentOutOfRangeException("endRange");

            if (beginRange > endRange)
                throw new ArgumentException(Properties.Resources.RangeIndexMismatch);

            // endRange is exclusive, but equal bounds still give one colour: (5,8) returns indices
            // 5 to 7, and (5,5) returns index 5 alone.
            int colorlen = endRange != beginRange ? endRange - beginRange : 1;
            var colores = new Color[colorlen];

            _colors.CopyTo(beginRange, colores, 0, colorlen);

            return colores;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HorizontalColorBar));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "HorizontalColorBar";
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && _colorGradient != null)
            {
                _colorGradient.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
