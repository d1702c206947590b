/*
 * Draws a group box whose caption row holds a small triangle and the text, and lets a click on
 * that row collapse or expand the box. Each paint recomputes the triangle, caption-click and
 * border rectangles. Clicks and the animation timer then use the rectangles from the last paint.
 * When animated, a timer steps Height toward MinimumSize.Height or back to the remembered expanded
 * height. Otherwise the height is set in one step. OnSizeChanged refreshes the remembered height
 * only while the box is expanded and no animation step is under way.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

#endregion

namespace IconDeveloper
{
    public class CollapsibleGroupBox : GroupBox
    {
        #region Private Vars

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Rebuilt on every OnPaint from the measured caption text. Until the first paint it is
        /// empty, so clicks cannot toggle.
        /// </summary>
        private RectangleF _iconBounds;
        private Rectangle _borderBounds;
        private Rectangle _clickBounds;
        /// <summary>
        /// Holds the target state; during an animation Height may still be between the two end
        /// heights.
        /// </summary>
        private bool _collapsed = false;
        /// <summary>
        /// Set around animated height changes so OnSizeChanged does not record an intermediate
        /// height as the expanded height.
        /// </summary>
        private bool _resizing = false;
        private bool _animated = true;
        private Timer _collapseTimer;
        /// <summary>
        /// Height to return to on expand, captured at construction and on every user-driven resize
        /// while expanded.
        /// </summary>
        private int _originalHeight;
        /// <summary>
        /// Pixels added or removed per timer tick.
        /// </summary>
        private int _animationSpeed = 20;

        #endregion

        #region Protected Dispose Method

        /// <summary>
        /// The collapse timer is not added to components, so it has to be disposed on its own here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            if (disposing)
                _collapseTimer.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CollapsibleGroupBox
            // 
            this.ResumeLayout(false);

        }

        #endregion

        #region Constructors

        public CollapsibleGroupBox()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;

            _collapseTimer = new Timer();
            // The timer only starts in ToggleCollapse; each tick advances the animation by one
            // step.
            _collapseTimer.Interval = 1;
            _collapseTimer.Tick += new EventHandler(OnCollapseTick);

            _originalHeight = this.Height;
        }

        #endregion

        #region Protected Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            // With an 18-pixel text height the icon is 12 square and the offset is 3, so
            // _iconBounds is (0, 3, 9, 9). The click area is 12 plus the text width wide and 18
            // tall, and the border starts at y 21.
            GraphicsState gs = e.Graphics.Save();

            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;


            // The background is filled manually instead of calling base painting, so the standard
            // group box frame and caption are not drawn.
            using (SolidBrush sb = new SolidBrush(BackColor))
                e.Graphics.FillRectangle(sb, ClientRectangle);

            if (BackgroundImage != null)
                e.Graphics.DrawImage(BackgroundImage, ClientRectangle);

            // Measure the string.
            SizeF textSize = e.Graphics.MeasureString(this.Text,Font);

            // Calculate the icon size.
            SizeF iconSize = new SizeF(2.0f * textSize.Height / 3.0f, 
                                       2.0f * textSize.Height / 3.0f);

            // Calculate the offset based upon the measured string.
            float offSet = (textSize.Height - iconSize.Height) / 2.0f;

            // Determine our drawing area.
            _iconBounds = new RectangleF(0.0f , offSet, 
                iconSize.Width - offSet, iconSize.Height - offSet);

            // Determine the area that can be used to toggle the Group Box's collapse. 
            _clickBounds = new Rectangle(0, 0, (int)_iconBounds.Width + 3 + (int)textSize.Width, (int)textSize.Height);

            // Determine the border area below the caption.
            _borderBounds = new Rectangle(0, _clickBounds.Bottom + 3, Width - 1, Height - _clickBounds.Height - 3 - 1);

            // Create a set of three points for the triangle.
            PointF[] points = new PointF[3];

            // Paint the group box appropriately.
            if (_collapsed)
            {
                // Filled triangle pointing right; for bounds (0, 3, 9, 9) the points are (0, 3),
                // (0, 12) and about (8.49, 7.5), since the x is Bottom divided by the square root
                // of two.
                points[0] = _iconBounds.Location;
                points[1] = new PointF(_iconBounds.X, _iconBounds.Bottom);
                points[2] = new PointF((float)Math.Sqrt(Math.Pow((_iconBounds.Bottom / 2.0f),2.0) + Math.Pow((_iconBounds.Bottom / 2.0f),2.0)), _iconBounds.Y + (_iconBounds.Height / 2.0f));
                e.Graphics.FillPolygon(SystemBrushes.WindowFrame, points);
            }
            else
            {
                // Outlined triangle pointing down; for bounds (0, 3, 9, 9) the points are (0, 3),
                // about (4.5, 10.06) and (9, 3).
                points[0] = _iconBounds.Location;
                points[1] = new PointF(_iconBounds.X + (_iconBounds.Width / 2.0f), (float)Math.Sqrt(Math.Pow((_iconBounds.Right / 2.0f), 2.0) + Math.Pow(_iconBounds.Right, 2.0)));
                points[2] = new PointF(_iconBounds.Right, _iconBounds.Y);
                e.Graphics.DrawPolygon(SystemPens.WindowFrame, points);
            }

            // Text starts at the icon's right edge, not at the extra 3 pixels included in the
            // click area.
            using (SolidBrush sb = new SolidBrush(ForeColor))
                e.Graphics.DrawString(Text, Font, sb, 
                    _iconBounds.Right, 0.0f);

            e.Graphics.DrawRectangle(SystemPens.WindowFrame, _borderBounds);
            // Restores the quality settings changed above so they do not leak into later drawing
            // on the same Graphics.
            e.Graphics.Restore(gs);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // Only the caption row toggles; clicks in the body are passed to the base handler
            // only.
            if (_clickBounds.Contains(e.Location))
                this.ToggleCollapse();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            if (!_collapsed && !_resizing)
                _originalHeight = this.Height;
        }

        #endregion

        #region Private Methods

        private void ToggleCollapse()
        {
            _collapsed = !_collapsed;

            if (_animated)
            {
                // Stop then Start restarts a running animation, which then heads toward the newly
                // flipped state from the current height.
                _collapseTimer.Stop();
                _collapseTimer.Start();
            }
            else
            {
                if (_collapsed)
                    this.Height = this.MinimumSize.Height;
                else
                    this.Height = _originalHeight;
            }
            
        }

        private void OnCollapseTick(object sender, EventArgs e)
        {
            if (_collapsed)
            {
                // Steps only while a full step stays at or above the minimum. With minimum 0,
                // speed 20 and height 95 the heights are 75, 55, 35 and 15. At 15 the final branch
                // snaps to 0 and stops.
                if (Height > this.MinimumSize.Height + (_animationSpeed - 1))
                {
                    _resizing = true;
                    Height -= _animationSpeed;
                }
                else
                {
                    _collapseTimer.Stop();
                    Height = this.MinimumSize.Height;
                    _resizing = false;
                }
            }
            else
            {
                // The same guard keeps a step from passing the expanded height. The last partial
                // step is replaced by a snap to _originalHeight.
                if (Height < _originalHeight - (_animationSpeed - 1))
                {
                    _resizing = true;
                    Height += _animationSpeed;
                }
                else
                {
                    _collapseTimer.Stop();
                    Height = _originalHeight;
                    _resizing = false;
                }
            }

            // Uses the border rectangle from the last paint and invalidates child controls too.
            Invalidate(_borderBounds, true);
        }

        #endregion

        #region Public Properties

        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                // Setting the current value does nothing; a change goes through the same path as a
                // caption click, including animation.
                if (_collapsed != value)
                    this.ToggleCollapse();
            }
        }

        [DefaultValue(true)]
        public bool Animated
        {
            get { return _animated; }
            set { _animated = value; }
        }

        /// <summary>
        /// Pixels per tick used by OnCollapseTick.
        /// </summary>
        [DefaultValue(20)]
        public int AnimationSpeed
        {
            get { return _animationSpeed; }
            set { _animationSpeed = value; }
        }

        #endregion
    }
}
