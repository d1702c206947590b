/*
 * Shows a borderless welcome form with four picture panels and matching link labels. It also draws
 * its own close button in the top-right corner. Clicking a New, Open or Convert panel or its label
 * sets DialogResult to OK and records the matching SplashScreenAction before closing. The caller
 * reads the choice from Action. The close button draws one of three horizontal slices of a single
 * image, chosen by hover state. Clicking it closes with DialogResult.Cancel. A static flag mirrors
 * whether an instance is visible.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;

using IconDeveloper;

using IconDeveloper.Properties;

#endregion

namespace IconDeveloper
{
    public class SplashScreenForm : Form 
    {
        #region Private Vars

        private System.ComponentModel.IContainer components;
        private CheckBox checkShowOnStartup;
        /// <summary>
        /// Close-button rectangle in client coordinates; used by click, hover, invalidation and
        /// painting.
        /// </summary>
        private Rectangle _xBounds;
        /// <summary>
        /// Size of one slice of the three-slice close image.
        /// </summary>
        private Size _xImageSize;
        private bool _hovering;
        private Panel newIconPicturePanel;
        private Panel openIconPicturePanel;
        private Panel convertImagePicturePanel;
        private Panel recolorPicturePanel;
        private LinkLabel newIconLinkLabel;
        private LinkLabel openIconLinkLabel;
        private LinkLabel convertImageLinkLabel;
        private LinkLabel recolorLinkLabel;
        private Label newIconDescriptionLabel;
        private Label openIconDescriptionLabel;
        private Label convertImageDescriptionLabel;
        private Label recolorDescriptionLabel;
        private PictureBox jalmetroLogoPictureBox;
        private ImageList iconImageList;
        private ImageList closeImageList;
        /// <summary>
        /// Static, so it reflects the visibility change of whichever instance changed last.
        /// </summary>
        private static bool _visible;
        /// <summary>
        /// Stays None unless one of the action handlers runs before closing.
        /// </summary>
        private SplashScreenAction _action = SplashScreenAction.None;

        #endregion

        #region Constructors

        public SplashScreenForm()
        {
            this.InitializeComponent();

            // The close image holds three equal frames side by side, so one frame is a third of
            // its width.
            _xImageSize = new Size(closeImageList.Images["close"].Width / 3, closeImageList.Images["close"].Height);
            // Depends on InitializeComponent having set the form size; places the button 2 pixels
            // in from the top-right corner.
            _xBounds = new Rectangle(new Point(this.Width - _xImageSize.Width - 2, 2), _xImageSize);

            this.recolorDescriptionLabel.TextAlign = ContentAlignment.MiddleCenter;
            // Appends the resource text on a new line under the recolor description, centered.
            this.recolorDescriptionLabel.Text += String.Format("\r\n{0}", Resources.RequiresRegisteredVersionAppendedText);
        }

        #endregion

        #region Protected Methods

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Keeps SplashFormVisible in step with this form's Visible property.
            _visible = this.Visible;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // The close button is painted rather than being a control, so the form's own click is
            // hit-tested against its rectangle.
            if (_xBounds.Contains(e.Location))
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            bool lastHover = _hovering;
            _hovering = _xBounds.Contains(e.Location);

            // Repaints the button when hover starts or ends, and on every move while over it.
            if (lastHover != _hovering || _hovering)
            {
                this.Invalidate(_xBounds);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle imageArea = Rectangle.Empty;

            if (_hovering)
            {
                // Hovering shows the third slice (x = 2 × slice width). The normal state, just
                // below, shows the second slice.
                imageArea = new Rectangle(new Point(2 * _xImageSize.Width, 0), _xImageSize);
            }
            else
            {
                imageArea = new Rectangle(new Point(_xImageSize.Width, 0), _xImageSize);
            }

            // The image list hands out a new copy on each read.
            using (Image close = closeImageList.Images["close"])
                e.Graphics.DrawImage(close, _xBounds, imageArea, GraphicsUnit.Pixel);
        }

        #endregion

        #region Form Element Events

        /// <summary>
        /// Both the panel and its link label use this handler, so either one sets the same result
        /// and action.
        /// </summary>
        private void OnNewIconClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            _action = SplashScreenAction.New;
            this.Close();
        }

        private void OnOpenIconClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            _action = SplashScreenAction.Open;
            this.Close();
        }

        private void OnConvertImageClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            _action = SplashScreenAction.Convert;
            this.Close();
        }

        private void OnRecolorClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Scales the keyed image into the area being repainted.
        /// </summary>
        private void OnNewIconIconPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(iconImageList.Images["new"], e.ClipRectangle);
        }

        private void OnOpenIconIconPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(iconImageList.Images["open"], e.ClipRectangle);
        }

        private void OnConvertImageIconPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(iconImageList.Images["convert"], e.ClipRectangle);
        }

        private void OnRecolorIconsIconPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(iconImageList.Images["recolor"], e.ClipRectangle);
        }

        /////
        ///// Handlers to color the Link Label when the mouse enters Panel.
        /////

        private void OnNewIconPanelMouseEnter(object sender, EventArgs e)
        {
            // Highlights the panel's link label while the pointer is over the panel; the matching
            // leave handler restores the designer's black, hover-underline style.
            newIconLinkLabel.LinkBehavior = LinkBehavior.AlwaysUnderline;
            newIconLinkLabel.LinkColor = Color.DodgerBlue;
        }

        private void OnNewIconPanelMouseLeave(object sender, EventArgs e)
        {
            newIconLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            newIconLinkLabel.LinkColor = Color.Black;
        }

        private void OnOpenIconPanelMouseEnter(object sender, EventArgs e)
        {
            openIconLinkLabel.LinkBehavior = LinkBehavior.AlwaysUnderline;
            openIconLinkLabel.LinkColor = Color.DodgerBlue;
        }

        private void OnOpenIconPanelMouseLeave(object sender, EventArgs e)
        {
            openIconLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            openIconLinkLabel.LinkColor = Color.Black;
        }

        private void OnConvertImageIconPanelMouseEnter(object sender, EventArgs e)
        {
            convertImageLinkLabel.LinkBehavior = LinkBehavior.AlwaysUnderline;
            convertImageLinkLabel.LinkColor = Color.DodgerBlue;
        }

        private void OnConvertImageIconPanelMouseLeave(object sender, EventArgs e)
        {
            convertImageLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            convertImageLinkLabel.LinkColor = Color.Black;
        }

        private void OnRecolorIconsIconPanelMouseEnter(object sender, EventArgs e)
        {
            recolorLinkLabel.LinkBehavior = LinkBehavior.AlwaysUnderline;
            recolorLinkLabel.LinkColor = Color.DodgerBlue;
        }

        private void OnRecolorIconsIconPanelMouseLeave(object sender, EventArgs e)
        {
            recolorLinkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
            recolorLinkLabel.LinkColor = Color.Black;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Read after the form closes to learn which action was chosen.
        /// </summary>
        public SplashScreenAction Action
        {
            get { return _action; }
        }

        public bool ShowOnStartup
        {
            // Reads and writes the check box directly, so the value is only meaningful while the
            // check box exists.
            get { return checkShowOnStartup.Checked; }
            set { checkShowOnStartup.Checked = value; }
        }

        /// <summary>
        /// Lets other code check whether a welcome form is showing without holding a reference to
        /// it.
        /// </summary>
        public static bool SplashFormVisible
        {
            get { return _visible; }
        }

        #endregion

        #region Protected Dispose Method

        protected override void Dispose( bool disposing )
        {
            // components owns both image lists, so disposing it releases them.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The key names set on the two image lists here must match the keys read by the paint
        /// handlers and the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreenForm));
            this.checkShowOnStartup = new System.Windows.Forms.CheckBox();
            this.newIconPicturePanel = new System.Windows.Forms.Panel();
            this.openIconPicturePanel = new System.Windows.Forms.Panel();
            this.convertImagePicturePanel = new System.Windows.Forms.Panel();
            this.recolorPicturePanel = new System.Windows.Forms.Panel();
            this.newIconLinkLabel = new System.Windows.Forms.LinkLabel();
            this.openIconLinkLabel = new System.Windows.Forms.LinkLabel();
            this.convertImageLinkLabel = new System.Windows.Forms.LinkLabel();
            this.recolorLinkLabel = new System.Windows.Forms.LinkLabel();
            this.newIconDescriptionLabel = new System.Windows.Forms.Label();
            this.openIconDescriptionLabel = new System.Windows.Forms.Label();
            this.convertImageDescriptionLabel = new System.Windows.Forms.Label();
            this.recolorDescriptionLabel = new System.Windows.Forms.Label();
            this.jalmetroLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.closeImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.jalmetroLogoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // checkShowOnStartup
            // 
            this.checkShowOnStartup.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.checkShowOnStartup.AutoSize = true;
            this.checkShowOnStartup.BackColor = System.Drawing.Color.Transparent;
            this.checkShowOnStartup.Checked = true;
            this.checkShowOnStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkShowOnStartup.ForeColor = System.Drawing.Color.Black;
            this.checkShowOnStartup.Location = new System.Drawing.Point(3, 418);
            this.checkShowOnStartup.Name = "checkShowOnStartup";
            this.checkShowOnStartup.Size = new System.Drawing.Size(204, 17);
            this.checkShowOnStartup.TabIndex = 0;
            this.checkShowOnStartup.Text = "Show this Welcome Screen at startup";
            this.checkShowOnStartup.UseVisualStyleBackColor = false;
            // 
            // newIconPicturePanel
            // 
            this.newIconPicturePanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.newIconPicturePanel.BackColor = System.Drawing.Color.Transparent;
            this.newIconPicturePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.newIconPicturePanel.Location = new System.Drawing.Point(104, 96);
            this.newIconPicturePanel.Name = "newIconPicturePanel";
            this.newIconPicturePanel.Size = new System.Drawing.Size(85, 90);
            this.newIconPicturePanel.TabIndex = 2;
            this.newIconPicturePanel.MouseLeave += new System.EventHandler(this.OnNewIconPanelMouseLeave);
            this.newIconPicturePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnNewIconIconPaint);
            this.newIconPicturePanel.Click += new System.EventHandler(this.OnNewIconClick);
            this.newIconPicturePanel.MouseEnter += new System.EventHandler(this.OnNewIconPanelMouseEnter);
            // 
            // openIconPicturePanel
            // 
            this.openIconPicturePanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.openIconPicturePanel.BackColor = System.Drawing.Color.Transparent;
            this.openIconPicturePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.openIconPicturePanel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.openIconPicturePanel.Location = new System.Drawing.Point(339, 96);
            this.openIconPicturePanel.Name = "openIconPicturePanel";
            this.openIconPicturePanel.Size = new System.Drawing.Size(85, 90);
            this.openIconPicturePanel.TabIndex = 3;
            this.openIconPicturePanel.MouseLeave += new System.EventHandler(this.OnOpenIconPanelMouseLeave);
            this.openIconPicturePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnOpenIconIconPaint);
            this.openIconPicturePanel.Click += new System.EventHandler(this.OnOpenIconClick);
            this.openIconPicturePanel.MouseEnter += new System.EventHandler(this.OnOpenIconPanelMouseEnter);
            // 
            // convertImagePicturePanel
            // 
            this.convertImagePicturePanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.convertImagePicturePanel.BackColor = System.Drawing.Color.Transparent;
            this.convertImagePicturePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.convertImagePicturePanel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.convertImagePicturePanel.Location = new System.Drawing.Point(104, 248);
            this.convertImagePicturePanel.Name = "convertImagePicturePanel";
            this.convertImagePicturePanel.Size = new System.Drawing.Size(85, 90);
            this.convertImagePicturePanel.TabIndex = 4;
            this.convertImagePicturePanel.MouseLeave += new System.EventHandler(this.OnConvertImageIconPanelMouseLeave);
            this.convertImagePicturePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnConvertImageIconPaint);
            this.convertImagePicturePanel.Click += new System.EventHandler(this.OnConvertImageClick);
            this.convertImagePicturePanel.MouseEnter += new System.EventHandler(this.OnConvertImageIconPanelMouseEnter);
            // 
            // recolorPicturePanel
            // 
            this.recolorPicturePanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.recolorPicturePanel.BackColor = System.Drawing.Color.Transparent;
            this.recolorPicturePanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.recolorPicturePanel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.recolorPicturePanel.Location = new System.Drawing.Point(339, 248);
            this.recolorPicturePanel.Name = "recolorPicturePanel";
            this.recolorPicturePanel.Size = new System.Drawing.Size(85, 90);
            this.recolorPicturePanel.TabIndex = 5;
            this.recolorPicturePanel.MouseLeave += new System.EventHandler(this.OnRecolorIconsIconPanelMouseLeave);
            this.recolorPicturePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnRecolorIconsIconPaint);
            this.recolorPicturePanel.Click += new System.EventHandler(this.OnRecolorClick);
            this.recolorPicturePanel.MouseEnter += new System.EventHandler(this.OnRecolorIconsIconPanelMouseEnter);
            // 
            // newIconLinkLabel
            // 
            this.newIconLinkLabel.ActiveLinkColor = System.Drawing.Color.Black;
            this.newIconLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.newIconLinkLabel.AutoSize = true;
            this.newIconLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.newIconLinkLabel.Font = new System.Drawing.Font("Lucida Bright", 14.25F, System.Drawing.FontStyle.Bold);
            this.newIconLinkLabel.ForeColor = System.Drawing.Color.Black;
            this.newIconLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.newIconLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.newIconLinkLabel.Location = new System.Drawing.Point(94, 191);
            this.newIconLinkLabel.Name = "newIconLinkLabel";
            this.newIconLinkLabel.Size = new System.Drawing.Size(102, 22);
            this.newIconLinkLabel.TabIndex = 6;
            this.newIconLinkLabel.TabStop = true;
            this.newIconLinkLabel.Text = "New Icon";
            this.newIconLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.newIconLinkLabel.VisitedLinkColor = System.Drawing.Color.Black;
            this.newIconLinkLabel.Click += new System.EventHandler(this.OnNewIconClick);
            // 
            // openIconLinkLabel
            // 
            this.openIconLinkLabel.ActiveLinkColor = System.Drawing.Color.Black;
            this.openIconLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.openIconLinkLabel.AutoSize = true;
            this.openIconLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.openIconLinkLabel.Font = new System.Drawing.Font("Lucida Bright", 14.25F, System.Drawing.FontStyle.Bold);
            this.openIconLinkLabel.ForeColor = System.Drawing.Color.Black;
            this.openIconLinkLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.openIconLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.openIconLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.openIconLinkLabel.Location = new System.Drawing.Point(327, 191);
            this.openIconLinkLabel.Name = "openIconLinkLabel";
            this.openIconLinkLabel.Size = new System.Drawing.Size(109, 22);
            this.openIconLinkLabel.TabIndex = 7;
            this.openIconLinkLabel.TabStop = true;
            this.openIconLinkLabel.Text = "Open Icon";
            this.openIconLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.openIconLinkLabel.VisitedLinkColor = System.Drawing.Color.Black;
            this.openIconLinkLabel.Click += new System.EventHandler(this.OnOpenIconClick);
            // 
            // convertImageLinkLabel
            // 
            this.convertImageLinkLabel.ActiveLinkColor = System.Drawing.Color.Black;
            this.convertImageLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.convertImageLinkLabel.AutoSize = true;
            this.convertImageLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.convertImageLinkLabel.Font = new System.Drawing.Font("Lucida Bright", 14.25F, System.Drawing.FontStyle.Bold);
            this.convertImageLinkLabel.ForeColor = System.Drawing.Color.Black;
            this.convertImageLinkLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.convertImageLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.convertImageLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.convertImageLinkLabel.Location = new System.Drawing.Point(39, 343);
            this.convertImageLinkLabel.Name = "convertImageLinkLabel";
            this.convertImageLinkLabel.Size = new System.Drawing.Size(226, 22);
            this.convertImageLinkLabel.TabIndex = 8;
            this.convertImageLinkLabel.TabStop = true;
            this.convertImageLinkLabel.Text = "Convert Image to Icon";
            this.convertImageLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.convertImageLinkLabel.VisitedLinkColor = System.Drawing.Color.Black;
            this.convertImageLinkLabel.Click += new System.EventHandler(this.OnConvertImageClick);
            // 
            // recolorLinkLabel
            // 
            this.recolorLinkLabel.ActiveLinkColor = System.Drawing.Color.Black;
            this.recolorLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.recolorLinkLabel.AutoSize = true;
            this.recolorLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.recolorLinkLabel.Font = new System.Drawing.Font("Lucida Bright", 14.25F, System.Drawing.FontStyle.Bold);
            this.recolorLinkLabel.ForeColor = System.Drawing.Color.Black;
            this.recolorLinkLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.recolorLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.recolorLinkLabel.LinkColor = System.Drawing.Color.Black;
            this.recolorLinkLabel.Location = new System.Drawing.Point(311, 343);
            this.recolorLinkLabel.Name = "recolorLinkLabel";
            this.recolorLinkLabel.Size = new System.Drawing.Size(146, 22);
            this.recolorLinkLabel.TabIndex = 9;
            this.recolorLinkLabel.TabStop = true;
            this.recolorLinkLabel.Text = "Recolor Icons";
            this.recolorLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.recolorLinkLabel.VisitedLinkColor = System.Drawing.Color.Black;
            this.recolorLinkLabel.Click += new System.EventHandler(this.OnRecolorClick);
            // 
            // newIconDescriptionLabel
            // 
            this.newIconDescriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.newIconDescriptionLabel.AutoSize = true;
            this.newIconDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.newIconDescriptionLabel.ForeColor = System.Drawing.Color.Black;
            this.newIconDescriptionLabel.Location = new System.Drawing.Point(85, 217);
            this.newIconDescriptionLabel.Name = "newIconDescriptionLabel";
            this.newIconDescriptionLabel.Size = new System.Drawing.Size(122, 13);
            this.newIconDescriptionLabel.TabIndex = 10;
            this.newIconDescriptionLabel.Text = "Create a new blank icon";
            // 
            // openIconDescriptionLabel
            // 
            this.openIconDescriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.openIconDescriptionLabel.AutoSize = true;
            this.openIconDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.openIconDescriptionLabel.ForeColor = System.Drawing.Color.Black;
            this.openIconDescriptionLabel.Location = new System.Drawing.Point(308, 217);
            this.openIconDescriptionLabel.Name = "openIconDescriptionLabel";
            this.openIconDescriptionLabel.Size = new System.Drawing.Size(151, 13);
            this.openIconDescriptionLabel.TabIndex = 11;
            this.openIconDescriptionLabel.Text = "Edit existing icon or icon library";
            // 
            // convertImageDescriptionLabel
            // 
            this.convertImageDescriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.convertImageDescriptionLabel.AutoSize = true;
            this.convertImageDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.convertImageDescriptionLabel.ForeColor = System.Drawing.Color.Black;
            this.convertImageDescriptionLabel.Location = new System.Drawing.Point(64, 369);
            this.convertImageDescriptionLabel.Name = "convertImageDescriptionLabel";
            this.convertImageDescriptionLabel.Size = new System.Drawing.Size(167, 13);
            this.convertImageDescriptionLabel.TabIndex = 12;
            this.convertImageDescriptionLabel.Text = "Quickly turn an image into an icon";
            // 
            // recolorDescriptionLabel
            // 
            this.recolorDescriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.recolorDescriptionLabel.AutoSize = true;
            this.recolorDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.recolorDescriptionLabel.ForeColor = System.Drawing.Color.Black;
            this.recolorDescriptionLabel.Location = new System.Drawing.Point(281, 369);
            this.recolorDescriptionLabel.Name = "recolorDescriptionLabel";
            this.recolorDescriptionLabel.Size = new System.Drawing.Size(196, 13);
            this.recolorDescriptionLabel.TabIndex = 13;
            this.recolorDescriptionLabel.Text = "Recolor an icon package or a collection";
            // 
            // jalmetroLogoPictureBox
            // 
            this.jalmetroLogoPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.jalmetroLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.jalmetroLogoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("jalmetroLogoPictureBox.Image")));
            this.jalmetroLogoPictureBox.Location = new System.Drawing.Point(413, 409);
            this.jalmetroLogoPictureBox.Name = "jalmetroLogoPictureBox";
            this.jalmetroLogoPictureBox.Size = new System.Drawing.Size(127, 37);
            this.jalmetroLogoPictureBox.TabIndex = 14;
            this.jalmetroLogoPictureBox.TabStop = false;
            // 
            // iconImageList
            // 
            this.iconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconImageList.ImageStream")));
            this.iconImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconImageList.Images.SetKeyName(0, "convert");
            this.iconImageList.Images.SetKeyName(1, "new");
            this.iconImageList.Images.SetKeyName(2, "open");
            this.iconImageList.Images.SetKeyName(3, "recolor");
            // 
            // closeImageList
            // 
            this.closeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("closeImageList.ImageStream")));
            this.closeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.closeImageList.Images.SetKeyName(0, "close");
            // 
            // SplashScreenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(550, 450);
            this.ControlBox = false;
            this.Controls.Add(this.jalmetroLogoPictureBox);
            this.Controls.Add(this.recolorDescriptionLabel);
            this.Controls.Add(this.convertImageDescriptionLabel);
            this.Controls.Add(this.openIconDescriptionLabel);
            this.Controls.Add(this.newIconDescriptionLabel);
            this.Controls.Add(this.recolorLinkLabel);
            this.Controls.Add(this.convertImageLinkLabel);
            this.Controls.Add(this.openIconLinkLabel);
            this.Controls.Add(this.newIconLinkLabel);
            this.Controls.Add(this.recolorPicturePanel);
            this.Controls.Add(this.convertImagePicturePanel);
            this.Controls.Add(this.openIconPicturePanel);
            this.Controls.Add(this.newIconPicturePanel);
            this.Controls.Add(this.checkShowOnStartup);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SplashScreenForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.jalmetroLogoPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
