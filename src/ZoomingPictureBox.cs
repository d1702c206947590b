/*
 * Shows an image enlarged by a percentage chosen on a four-stop trackbar (100, 200, 400 or fit) or
 * typed into a text box, and lets the user drag to pan when the enlarged image exceeds the view. A
 * zoom change runs SetImageBounds to place and center the drawing rectangle, then Zoom, which
 * renders a new nearest-neighbor bitmap through CreateZoomedBitmap and repaints. The trackbar and
 * text box handlers each write the other control with that control's handler detached, so one
 * change renders once. Mouse handlers track the click and last positions to switch cursors and to
 * shift the source offset kept in _imageLocation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace IconDeveloper {
	public class ZoomingPictureBox : UserControl {
		/// <summary>
		/// Gap in pixels kept between the image area and the top of the trackbar.
		/// </summary>
		private const int PADDING = 3;

		private Image _baseImage;
		private Image _zoomedImage;
		/// <summary>
		/// Zoom in percent; 100 shows the image at its own size.
		/// </summary>
		private int _currentZoomLevel;
		private bool _allowPan = true;
		/// <summary>
		/// Lowest y the image may use, so that it stays above the zoom controls.
		/// </summary>
		private int _imageBottomBound;
		/// <summary>
		/// Trackbar position used by the reset button, 0 to 3, not a percentage; null means
		/// position 0.
		/// </summary>
		private int? _defaultZoomLevel;
		/// <summary>
		/// Where the zoomed bitmap is drawn, in control coordinates.
		/// </summary>
		private Rectangle _imageBounds;
		private bool _mouseDown;
		private bool _panning;
		private Point _lastMouseLocation;
		private Point _lastClickLocation;
		/// <summary>
		/// Pan offset in base-image pixels, used as the source origin when rendering; (0,0) means
		/// unpanned.
		/// </summary>
		private Point _imageLocation;

		#region Constructors

		public ZoomingPictureBox() {
			InitializeComponent();

			_defaultZoomLevel = null;
			_currentZoomLevel = 100;
			this.currentZoomLevelText.Text = _currentZoomLevel.ToString();
			_imageLocation = new Point(0, 0);
			// The trackbar position is known only after InitializeComponent has laid out the
			// controls.
			_imageBottomBound = this.zoomModifierBar.Top - PADDING;

			SetImageBounds();
		}

		#endregion Constructors

		#region Methods

		private void SetZoomControlAbledness(bool enabled) {
			this.zoomModifierBar.Enabled = enabled;
			this.currentZoomLevelText.Enabled = enabled;
			this.percentageSymbolLabel.Enabled = enabled;
			this.resetZoomButton.Enabled = enabled;
		}

		/// <summary>
		/// Clamps each zoomed side to at least 1 and the longer side to the available area, then
		/// centers the result. Example: a 32x32 image at 200% in a 400-wide control with bottom
		/// bound 300 gives 64x64 at (168,118).
		/// </summary>
		private void SetImageBounds() {
			if (_baseImage == null) {
				// Without an image the bounds cover the whole area above the controls.
				_imageBounds = new Rectangle(new Point(0, 0), new Size(this.Width, _imageBottomBound));
				return;
			}

			int width, height;

			width = (int)(_baseImage.Width * (_currentZoomLevel / 100D));
			if (width < 1) {
				width = 1;
			}

			height = (int)(_baseImage.Height * (_currentZoomLevel / 100D));
			if (height < 1) {
				height = 1;
			}

			int actualWidth = 0;
			int actualHeight = 0;
			if (width > height) {
				actualWidth = width < this.Width ? width : this.Width;
				actualHeight = height * (width / actualWidth);
			}
			else {
				actualHeight = height < _imageBottomBound ? height : _imageBottomBound;
				actualWidth = width * (height / actualHeight);
			}

			int x = 0, y = 0;
			if (actualWidth < this.Width) {
				x = (this.Width - actualWidth) / 2;
			}
			if (actualHeight < _imageBottomBound) {
				y = (_imageBottomBound - actualHeight) / 2;
			}

			_imageBounds = new Rectangle(x, y, actualWidth, actualHeight);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);

			if (_zoomedImage != null) {
				// Draws at _imageBounds without scaling, so only the part of a larger zoomed
				// bitmap that fits those bounds shows.
				e.Graphics.DrawImageUnscaledAndClipped(_zoomedImage, _imageBounds);
			}
		}

		protected override void OnResize(EventArgs e) {
			base.OnResize(e);
			// Recomputed because the trackbar's top can change with the control size; fit mode
			// then refits to the new size.
			_imageBottomBound = this.zoomModifierBar.Top - PADDING;
			SetImageBounds();
			if (this.zoomModifierBar.Value == 3) {
				this.ZoomToFit();
			}
		}

		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);

			_mouseDown = true;
			_lastClickLocation = e.Location;
		}

		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);

			_mouseDown = false;
			_lastClickLocation = Point.Empty;
			_panning = false;

			// The pan cursor is shown only when panning is allowed, the zoomed image exceeds the
			// view, and the last known mouse position lies inside the image.
			if (_allowPan && _zoomedImage != null &&
				 (_zoomedImage.Width > this.Width || _zoomedImage.Height > _imageBottomBound) && _imageBounds.Contains(_lastMouseLocation)) {
				using (MemoryStream cursorData = new MemoryStream(Properties.Resources.Pan)) {
					this.Cursor = new Cursor(cursorData);
				}
			}
			else {
				this.Cursor = Cursors.Default;
			}
		}

		private Point TranslatePointFromScreenToImageCoordinates(Point point) {
			// Subtracts the drawing origin and divides by the scale. Example: (200,150) with
			// bounds at (168,118) and 200% zoom maps to (16,16).
			int x = (int)((point.X - _imageBounds.X) / (_currentZoomLevel / 100D));
			int y = (int)((point.Y - _imageBounds.Y) / (_currentZoomLevel / 100D));

			return new Point(x, y);
		}

		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);

			// _panning is set at the end of the previous move, so the first move after a press
			// only arms panning.
			if (_panning) {
				using (MemoryStream cursorData = new MemoryStream(Properties.Resources.PanMove)) {
					this.Cursor = new Cursor(cursorData);
				}

				// An axis still at 0 is seeded from the click point converted to base-image
				// pixels.
				if (_imageLocation.X == 0) {
					_imageLocation = new Point((int)(_lastClickLocation.X / (_currentZoomLevel / 100D)), _imageLocation.Y);
				}
				if (_imageLocation.Y == 0) {
					_imageLocation = new Point(_imageLocation.X, (int)(_lastClickLocation.Y / (_currentZoomLevel / 100D)));
				}

				int posDeltaX = e.X - _lastClickLocation.X;
				int posDeltaY = e.Y - _lastClickLocation.Y;
				int newLocationX = _imageLocation.X + posDeltaX;
				int newLocationY = _imageLocation.Y + posDeltaY;

				// New offsets are kept only when they lie strictly between 0 and the base image
				// size on that axis.
				if (newLocationX > 0 && newLocationX < _baseImage.Width) {
					_imageLocation = new Point(newLocationX, _imageLocation.Y);
				}
				if (newLocationY > 0 && newLocationY < _baseImage.Height) {
					_imageLocation = new Point(_imageLocation.X, newLocationY);
				}

				// The image is rendered again only once the drag passes 3 pixels from the click
				// point on either axis, with the image point under the cursor as the source
				// origin.
				if (Math.Abs(posDeltaX) > 3 || Math.Abs(posDeltaY) > 3) {
					int newOffsetX = e.X;
					int newOffsetY = e.Y;
					if ((_zoomedImage.Height > _imageBottomBound || _imageLocation.Y < 0) && newOffsetX != e.X) {
						if (newOffsetX < e.X) {
							newOffsetX = newOffsetX + (e.X - newOffsetX);
						}
						else {
							newOffsetX = newOffsetX - (newOffsetX - e.X);
						}
					}

					if ((_zoomedImage.Width > this.Width || _imageLocation.X < 0) && newOffsetY != e.Y) {
						if (newOffsetY < e.Y) {
							newOffsetY = newOffsetY + (e.Y - newOffsetY);
						}
						else {
							newOffsetY = newOffsetY - (newOffsetY - e.Y);
						}
					}

					Rectangle r = new Rectangle(this.TranslatePointFromScreenToImageCoordinates(new Point(newOffsetX, newOffsetY)), _baseImage.Size);
					Image replaced = _zoomedImage;
					_zoomedImage = CreateZoomedBitmap(_currentZoomLevel / 100D, r);
					// CreateZoomedBitmap hands back the current image when allocation fails, and
					// that image must not be disposed.
					if (replaced != _zoomedImage) {
						replaced.Dispose();
					}

					this.Refresh();
				}
			}
			else {
				if (_allowPan && _zoomedImage != null &&
					(_zoomedImage.Width > this.Width || _zoomedImage.Height > _imageBottomBound) && _imageBounds.Contains(_lastMouseLocation)) {
					using (MemoryStream cursorData = new MemoryStream(Properties.Resources.Pan)) {
						this.Cursor = new Cursor(cursorData);
					}
				}
				else {
					this.Cursor = Cursors.Default;
				}
			}

			// Panning needs the button held, panning allowed, and a zoomed image larger than the
			// view on at least one axis.
			if (_allowPan && _mouseDown && _zoomedImage != null &&
				(_zoomedImage.Width > this.Width || _zoomedImage.Height > _imageBottomBound)) {
				_panning = true;
			}
			else {
				_panning = false;
			}

			// Kept for the cursor checks here and in OnMouseUp.
			_lastMouseLocation = e.Location;
		}

		public void ZoomToFit() {
			if (_baseImage != null) {
				_imageLocation = new Point(0, 0);
				// Setting Value raises ValueChanged only when it changes, so the handler is also
				// called directly to refit when fit is already selected.
				this.zoomModifierBar.Value = 3;
				OnZoomModified(this.zoomModifierBar, EventArgs.Empty);
			}
		}

		private void Zoom() {
			if (_baseImage == null) {
				return;
			}

			// Keep image centered as we zoom
			double scale = _currentZoomLevel / 100D;
			int offsetX = 0;
			int offsetY = 0;
			// A nonzero pan offset is turned into a source offset by comparing its scaled position
			// with the drawing origin; the results are clamped at 0, and an unpanned image starts
			// at (0,0).
			if (_imageLocation.X > 0 || _imageLocation.Y > 0) {
				int actualOffsetX = _imageLocation.X > 0 ? (int)(_imageLocation.X * scale) : 0;
				int actualOffsetY = _imageLocation.Y > 0 ? (int)(_imageLocation.Y * scale) : 0;

				if (_imageBounds.X == actualOffsetX) {
					offsetX = _imageLocation.X;
				}
				else if (actualOffsetX > 0) {
					offsetX = (int)((actualOffsetX - _imageBounds.X) / scale);
				}
				else if (_imageLocation.X > 0) {
					offsetX = (int)(_imageBounds.X / scale);
				}
				else {
					offsetX = 0;
				}

				if (_imageBounds.Y == actualOffsetY) {
					offsetY = _imageLocation.Y;
				}
				else if (actualOffsetY > 0) {
					offsetY = (int)((actualOffsetY - _imageBounds.Y) / scale);
				}
				else if (_imageLocation.Y > 0) {
					offsetY = (int)(_imageBounds.Y / scale);
				}
				else {
					offsetY = 0;
				}

				offsetX = offsetX < 0 ? 0 : offsetX;
				offsetY = offsetY < 0 ? 0 : offsetY;
			}

			Rectangle rect = new Rectangle(new Point(offsetX, offsetY), _baseImage.Size);
			try {
				Image replaced = _zoomedImage;
				_zoomedImage = CreateZoomedBitmap(scale, rect);
				if (replaced != null && replaced != _zoomedImage) {
					replaced.Dispose();
				}
			}
			catch {
				// Any rendering failure falls back to the reset zoom level.
				this.OnResetZoom(this, EventArgs.Empty);
				return;
			}
			this.Refresh();
		}

		/// <summary>
		/// Renders the base image from srcRect's origin into a new 32-bit ARGB bitmap of the zoomed
		/// size, at least 1x1. Nearest-neighbor sampling keeps each source pixel a sharp block.
		/// </summary>
		private Image CreateZoomedBitmap(double currentZoom, Rectangle srcRect) {
			int width, height;
			Size size = _baseImage.Size;
			width = (int)(size.Width * currentZoom);
			if (width < 1) {
				width = 1;
			}

			height = (int)(_baseImage.Size.Height * currentZoom);
			if (height < 1) {
				height = 1;
			}

			Rectangle destRect = new Rectangle(0, 0, width, height);
			Bitmap bitmap = null;
			try {
				// A very large zoom can make this allocation throw; the error is then shown, fit
				// mode is selected, and the current _zoomedImage is returned instead of a new
				// bitmap.
				bitmap = new Bitmap(destRect.Width, destRect.Height, PixelFormat.Format32bppArgb);
			}
			catch (Exception exception) {
				MessageBox.Show(this, exception.Message, "Zoom Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.zoomModifierBar.Value = 3;
				this.OnZoomModified(this.zoomModifierBar, EventArgs.Empty);
				return _zoomedImage;
			}

			using (Graphics g = Graphics.FromImage(bitmap)) {
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.SmoothingMode = SmoothingMode.None;
				g.PixelOffsetMode = PixelOffsetMode.None;

				g.DrawImage(_baseImage, destRect, srcRect, GraphicsUnit.Pixel);
			}

			GC.Collect();

			return bitmap;
		}

		private void OnZoomLevelChanged(object sender, EventArgs e) {
			int temp = 0;

			// Non-numeric text is ignored. Matching percentages move the trackbar with its handler
			// detached, so OnZoomModified neither rewrites the text nor renders again.
			if (Int32.TryParse(this.currentZoomLevelText.Text, out temp)) {
				_currentZoomLevel = temp;

				if (_currentZoomLevel == 100) {
					this.zoomModifierBar.ValueChanged -= this.OnZoomModified;
					zoomModifierBar.Value = 0;
					this.zoomModifierBar.ValueChanged += this.OnZoomModified;
				}
				else if (_currentZoomLevel == 200) {
					zoomModifierBar.ValueChanged -= this.OnZoomModified;
					zoomModifierBar.Value = 1;
					zoomModifierBar.ValueChanged += this.OnZoomModified;
				}
				else if (_currentZoomLevel == 400) {
					zoomModifierBar.ValueChanged -= this.OnZoomModified;
					zoomModifierBar.Value = 2;
					zoomModifierBar.ValueChanged += this.OnZoomModified;
				}

				// Zero is replaced by 1, which raises this handler again and zooms at 1%.
				if (_currentZoomLevel == 0) {
					currentZoomLevelText.Text = "1";
				}
				else {
					this.SetImageBounds();
					this.Zoom();
				}
			}
		}

		/// <summary>
		/// Case 3 fits the longer side: width to the control width, height to _imageBottomBound.
		/// For example, a 256 pixel wide image in a 400 pixel control gives 156%. Without an image
		/// this case keeps the current level; setting an image later fits it.
		/// </summary>
		private void OnZoomModified(object sender, EventArgs e) {
			switch (zoomModifierBar.Value) {
				case 0:
					_currentZoomLevel = 100;
					break;
				case 1:
					_currentZoomLevel = 200;
					break;
				case 2:
					_currentZoomLevel = 400;
					break;
				case 3:
					if (_baseImage == null) {
						break;
					}
					if (_baseImage.Width > _baseImage.Height) {
						_currentZoomLevel = (int)((this.Width / (double)_baseImage.Width) * 100);
					}
					else {
						_currentZoomLevel = (int)((_imageBottomBound / (double)_baseImage.Height) * 100);
					}
					break;
			}

			// The text is written with its handler detached so that OnZoomLevelChanged does not
			// zoom a second time; the pan offset then resets.
			this.currentZoomLevelText.TextChanged -= this.OnZoomLevelChanged;
			this.currentZoomLevelText.Text = _currentZoomLevel.ToString();
			this.currentZoomLevelText.TextChanged += this.OnZoomLevelChanged;

			_imageLocation = new Point(0, 0);
			SetImageBounds();
			Zoom();
		}

		private void OnResetZoom(object sender, EventArgs e) {
			_imageLocation = new Point(0, 0);

			// Setting Value raises ValueChanged, which applies the level through OnZoomModified
			// when the position changes.
			if (_defaultZoomLevel == null) {
				zoomModifierBar.Value = 0;
			}
			else {
				zoomModifierBar.Value = (int)_defaultZoomLevel;
			}
		}

		private void OnChangeBackgroundColorClick(object sender, EventArgs e) {
			if (this.colorDialog.ShowDialog(this) == DialogResult.OK) {
				this.BackColor = this.colorDialog.Color;
				// Child controls inherit BackColor unless it is set, so the two buttons are given
				// the system control color explicitly.
				this.changeColorButton.BackColor = SystemColors.Control;
				this.resetZoomButton.BackColor = SystemColors.Control;
			}
		}

		#endregion Methods

		#region Properties

		[DefaultValue(true)]
		public bool AllowPan {
			get { return _allowPan; }
			set { _allowPan = value; }
		}

		public Image BaseImage {
			get { return _baseImage; }
			set {
				// The zoomed copy is owned and disposed here, while the base image is only
				// referenced. A null image disables the zoom controls; otherwise the new image
				// renders at the current level or refits in fit mode.
				if (_baseImage != value) {
					_baseImage = value;

					if (_zoomedImage != null) {
						_zoomedImage.Dispose();
						_zoomedImage = null;
					}

					if (_baseImage == null) {
						this.SetZoomControlAbledness(false);
					}
					else {
						this.SetZoomControlAbledness(true);
						_imageLocation = new Point(0, 0);
						this.SetImageBounds();
						if (zoomModifierBar.Value != 3) {
							this.Zoom();
						}
						else {
							this.ZoomToFit();
						}
					}
				}
			}
		}

		public int? DefaultZoomLevel {
			get { return _defaultZoomLevel; }
			set { _defaultZoomLevel = value; }
		}

		#endregion Properties

		#region IDisposable Members

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			// The base image is dropped but not disposed, since the caller supplies it; only the
			// zoomed copy is released.
			if (disposing) {
				_baseImage = null;
				if (_zoomedImage != null) {
					_zoomedImage.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion IDisposable Members

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconDeveloper.ZoomingPictureBox));
			this.zoomModifierBar = new System.Windows.Forms.TrackBar();
			this.currentZoomLevelText = new System.Windows.Forms.TextBox();
			this.percentageSymbolLabel = new System.Windows.Forms.Label();
			this.resetZoomButton = new System.Windows.Forms.Button();
			this.labelFit = new System.Windows.Forms.Label();
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.changeColorButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.zoomModifierBar)).BeginInit();
			this.SuspendLayout();
			//
			// zoomModifierBar
			//
			resources.ApplyResources(this.zoomModifierBar, "zoomModifierBar");
			this.zoomModifierBar.LargeChange = 2;
			this.zoomModifierBar.Maximum = 3;
			this.zoomModifierBar.Name = "zoomModifierBar";
			this.zoomModifierBar.ValueChanged += new System.EventHandler(this.OnZoomModified);
			//
			// currentZoomLevelText
			//
			resources.ApplyResources(this.currentZoomLevelText, "currentZoomLevelText");
			this.currentZoomLevelText.Name = "currentZoomLevelText";
			this.currentZoomLevelText.TextChanged += new System.EventHandler(this.OnZoomLevelChanged);
			//
			// percentageSymbolLabel
			//
			resources.ApplyResources(this.percentageSymbolLabel, "percentageSymbolLabel");
			this.percentageSymbolLabel.Name = "percentageSymbolLabel";
			//
			// resetZoomButton
			//
			resources.ApplyResources(this.resetZoomButton, "resetZoomButton");
			this.resetZoomButton.Name = "resetZoomButton";
			this.resetZoomButton.UseVisualStyleBackColor = true;
			this.resetZoomButton.Click += new System.EventHandler(this.OnResetZoom);
			//
			// labelFit
			//
			resources.ApplyResources(this.labelFit, "labelFit");
			this.labelFit.Name = "labelFit";
			//
			// colorDialog
			//
			this.colorDialog.AnyColor = true;
			this.colorDialog.Color = System.Drawing.SystemColors.Control;
			this.colorDialog.ShowHelp = true;
			//
			// changeColorButton
			//
			resources.ApplyResources(this.changeColorButton, "changeColorButton");
			this.changeColorButton.Name = "changeColorButton";
			this.changeColorButton.UseVisualStyleBackColor = true;
			this.changeColorButton.Click += new System.EventHandler(this.OnChangeBackgroundColorClick);
			//
			// ZoomingPictureBox
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.changeColorButton);
			this.Controls.Add(this.labelFit);
			this.Controls.Add(this.resetZoomButton);
			this.Controls.Add(this.zoomModifierBar);
			this.Controls.Add(this.currentZoomLevelText);
			this.Controls.Add(this.percentageSymbolLabel);
			this.DoubleBuffered = true;
			this.MinimumSize = new System.Drawing.Size(175, 100);
			this.Name = "ZoomingPictureBox";
			((System.ComponentModel.ISupportInitialize)(this.zoomModifierBar)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private TrackBar zoomModifierBar;
		private TextBox currentZoomLevelText;
		private Label percentageSymbolLabel;
		private Button resetZoomButton;
		private Label labelFit;
		private ColorDialog colorDialog;
		private IContainer components;
		private Button changeColorButton;
	}
}
