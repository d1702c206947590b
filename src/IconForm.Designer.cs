namespace IconDeveloper
{
    partial class IconForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IconForm));
            this.iconToolBar = new System.Windows.Forms.ToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripSplitButton();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editWithToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItemAddBlank = new System.Windows.Forms.ToolStripMenuItem();
            this.menu256 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu256_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu256_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu256_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu128 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu128_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu128_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu128_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu96 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu96_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu96_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu96_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu64 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu64_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu64_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu64_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu48 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu48_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu48_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu48_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu32_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu32_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu32_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu24_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu24_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu24_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu16 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu16_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu16_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu16_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.customSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bit32ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.width32BitToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.height32BitToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.createIcon32BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bit8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.width8BitToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.height8BitToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.createIcon8BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bit4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.width4BitToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.height4BitToolStripTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.createIcon4BitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fromClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.browseForFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateImageFormatsFromSelectedImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRemove = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.btnBackground = new System.Windows.Forms.ToolStripButton();
            this.formatContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addImageFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.x256ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context256_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.context256_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.context256_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.x128ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context128_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.context128_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.context128_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.x96ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context96_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.context96_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.context96_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.x64ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context64_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.context64_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.context64_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.x48ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context48_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.context48_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.context48_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.x32ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context32_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.context32_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.context32_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.x24ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context24_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.context24_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.context24_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.x16ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.context16_32 = new System.Windows.Forms.ToolStripMenuItem();
            this.context16_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.context16_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.customSizeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.custom32bitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.width32BitContextTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.height32BitContextTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.createIcon32BitContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.custom8bitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.width8BitContextTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.height8BitContextTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.createIcon8BitContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.custom4bitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.width4BitContextTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.height4BitContextTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.createIcon4BitContextMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeImageFormatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateImageFormatsFromThisImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recolorIconToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imglstFormats = new System.Windows.Forms.ImageList(this.components);
            this.saveIconDialog = new System.Windows.Forms.SaveFileDialog();
            this.openIconDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveImageDialog = new System.Windows.Forms.SaveFileDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lstFormats = new System.Windows.Forms.ListView();
            this.iconPageTabs = new System.Windows.Forms.TabControl();
            this.previewPage = new System.Windows.Forms.TabPage();
            this.zoomBox = new ZoomingPictureBox();
            this.colorizationPage = new System.Windows.Forms.TabPage();
            this.hueShifter = new ImageColorEditor();
            this.txtZLevel = new System.Windows.Forms.Label();
            this.iconToolBar.SuspendLayout();
            this.formatContextMenu.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.iconPageTabs.SuspendLayout();
            this.previewPage.SuspendLayout();
            this.colorizationPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // iconToolBar
            // 
            this.iconToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.iconToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave,
            this.btnEdit,
            this.btnAdd,
            this.btnRemove,
            this.btnExport,
            this.btnBackground});
            this.iconToolBar.Location = new System.Drawing.Point(0, 0);
            this.iconToolBar.Name = "iconToolBar";
            this.iconToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.iconToolBar.Size = new System.Drawing.Size(654, 25);
            this.iconToolBar.TabIndex = 1;
            this.iconToolBar.Text = "toolStrip1";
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
            // btnEdit
            // 
            this.btnEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.editWithToolStripMenuItem});
            this.btnEdit.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(59, 22);
            this.btnEdit.Text = "Edit";
            this.btnEdit.ButtonClick += new System.EventHandler(this.OnEditClick);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.editToolStripMenuItem.Text = "&Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.OnEditClick);
            // 
            // editWithToolStripMenuItem
            // 
            this.editWithToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.editWithToolStripMenuItem.Name = "editWithToolStripMenuItem";
            this.editWithToolStripMenuItem.Size = new System.Drawing.Size(131, 22);
            this.editWithToolStripMenuItem.Text = "Edit &With...";
            // 
            // btnAdd
            // 
            this.btnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAddBlank,
            this.fromClipboardToolStripMenuItem,
            this.browseForFileToolStripMenuItem,
            this.generateImageFormatsFromSelectedImageToolStripMenuItem});
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(58, 22);
            this.btnAdd.Text = "Add";
            this.btnAdd.ToolTipText = "Add a format";
            this.btnAdd.ButtonClick += new System.EventHandler(this.btnAdd_ButtonClick);
            // 
            // toolStripMenuItemAddBlank
            // 
            this.toolStripMenuItemAddBlank.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu256,
            this.menu128,
            this.menu96,
            this.menu64,
            this.menu48,
            this.menu32,
            this.menu24,
            this.menu16,
            this.customSizeToolStripMenuItem});
            this.toolStripMenuItemAddBlank.Name = "toolStripMenuItemAddBlank";
            this.toolStripMenuItemAddBlank.Size = new System.Drawing.Size(191, 22);
            this.toolStripMenuItemAddBlank.Text = "&Add Blank Image Format";
            // 
            // menu256
            // 
            this.menu256.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu256_32,
            this.menu256_8,
            this.menu256_4});
            this.menu256.Name = "menu256";
            this.menu256.Size = new System.Drawing.Size(152, 22);
            this.menu256.Text = "256x256";
            // 
            // menu256_32
            // 
            this.menu256_32.Name = "menu256_32";
            this.menu256_32.Size = new System.Drawing.Size(102, 22);
            this.menu256_32.Text = "32-bit";
            this.menu256_32.Click += new System.EventHandler(this.menu256_32_Click);
            // 
            // menu256_8
            // 
            this.menu256_8.Name = "menu256_8";
            this.menu256_8.Size = new System.Drawing.Size(102, 22);
            this.menu256_8.Text = "8-bit";
            this.menu256_8.Click += new System.EventHandler(this.menu256_8_Click);
            // 
            // menu256_4
            // 
            this.menu256_4.Name = "menu256_4";
            this.menu256_4.Size = new System.Drawing.Size(102, 22);
            this.menu256_4.Text = "4-bit";
            this.menu256_4.Click += new System.EventHandler(this.menu256_4_Click);
            // 
            // menu128
            // 
            this.menu128.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu128_32,
            this.menu128_8,
            this.menu128_4});
            this.menu128.Name = "menu128";
            this.menu128.Size = new System.Drawing.Size(152, 22);
            this.menu128.Text = "128x128";
            // 
            // menu128_32
            // 
            this.menu128_32.Name = "menu128_32";
            this.menu128_32.Size = new System.Drawing.Size(102, 22);
            this.menu128_32.Text = "32-bit";
            this.menu128_32.Click += new System.EventHandler(this.menu128_32_Click);
            // 
            // menu128_8
            // 
            this.menu128_8.Name = "menu128_8";
            this.menu128_8.Size = new System.Drawing.Size(102, 22);
            this.menu128_8.Text = "8-bit";
            this.menu128_8.Click += new System.EventHandler(this.menu128_8_Click);
            // 
            // menu128_4
            // 
            this.menu128_4.Name = "menu128_4";
            this.menu128_4.Size = new System.Drawing.Size(102, 22);
            this.menu128_4.Text = "4-bit";
            this.menu128_4.Click += new System.EventHandler(this.menu128_4_Click);
            // 
            // menu96
            // 
            this.menu96.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu96_32,
            this.menu96_8,
            this.menu96_4});
            this.menu96.Name = "menu96";
            this.menu96.Size = new System.Drawing.Size(152, 22);
            this.menu96.Text = "96x96";
            // 
            // menu96_32
            // 
            this.menu96_32.Name = "menu96_32";
            this.menu96_32.Size = new System.Drawing.Size(102, 22);
            this.menu96_32.Text = "32-bit";
            this.menu96_32.Click += new System.EventHandler(this.menu96_32_Click);
            // 
            // menu96_8
            // 
            this.menu96_8.Name = "menu96_8";
            this.menu96_8.Size = new System.Drawing.Size(102, 22);
            this.menu96_8.Text = "8-bit";
            this.menu96_8.Click += new System.EventHandler(this.menu96_8_Click);
            // 
            // menu96_4
            // 
            this.menu96_4.Name = "menu96_4";
            this.menu96_4.Size = new System.Drawing.Size(102, 22);
            this.menu96_4.Text = "4-bit";
            this.menu96_4.Click += new System.EventHandler(this.menu96_4_Click);
            // 
            // menu64
            // 
            this.menu64.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu64_32,
            this.menu64_8,
            this.menu64_4});
            this.menu64.Name = "menu64";
            this.menu64.Size = new System.Drawing.Size(152, 22);
            this.menu64.Text = "64x64";
            // 
            // menu64_32
            // 
            this.menu64_32.Name = "menu64_32";
            this.menu64_32.Size = new System.Drawing.Size(102, 22);
            this.menu64_32.Text = "32-bit";
            this.menu64_32.Click += new System.EventHandler(this.menu64_32_Click);
            // 
            // menu64_8
            // 
            this.menu64_8.Name = "menu64_8";
            this.menu64_8.Size = new System.Drawing.Size(102, 22);
            this.menu64_8.Text = "8-bit";
            this.menu64_8.Click += new System.EventHandler(this.menu64_8_Click);
            // 
            // menu64_4
            // 
            this.menu64_4.Name = "menu64_4";
            this.menu64_4.Size = new System.Drawing.Size(102, 22);
            this.menu64_4.Text = "4-bit";
            this.menu64_4.Click += new System.EventHandler(this.menu64_4_Click);
            // 
            // menu48
            // 
            this.menu48.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu48_32,
            this.menu48_8,
            this.menu48_4});
            this.menu48.Name = "menu48";
            this.menu48.Size = new System.Drawing.Size(152, 22);
            this.menu48.Text = "48x48";
            // 
            // menu48_32
            // 
            this.menu48_32.Name = "menu48_32";
            this.menu48_32.Size = new System.Drawing.Size(102, 22);
            this.menu48_32.Text = "32-bit";
            this.menu48_32.Click += new System.EventHandler(this.menu48_32_Click);
            // 
            // menu48_8
            // 
            this.menu48_8.Name = "menu48_8";
            this.menu48_8.Size = new System.Drawing.Size(102, 22);
            this.menu48_8.Text = "8-bit";
            this.menu48_8.Click += new System.EventHandler(this.menu48_8_Click);
            // 
            // menu48_4
            // 
            this.menu48_4.Name = "menu48_4";
            this.menu48_4.Size = new System.Drawing.Size(102, 22);
            this.menu48_4.Text = "4-bit";
            this.menu48_4.Click += new System.EventHandler(this.menu48_4_Click);
            // 
            // menu32
            // 
            this.menu32.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu32_32,
            this.menu32_8,
            this.menu32_4});
            this.menu32.Name = "menu32";
            this.menu32.Size = new System.Drawing.Size(152, 22);
            this.menu32.Text = "32x32";
            // 
            // menu32_32
            // 
            this.menu32_32.Name = "menu32_32";
            this.menu32_32.Size = new System.Drawing.Size(102, 22);
            this.menu32_32.Text = "32-bit";
            this.menu32_32.Click += new System.EventHandler(this.menu32_32_Click);
            // 
            // menu32_8
            // 
            this.menu32_8.Name = "menu32_8";
            this.menu32_8.Size = new System.Drawing.Size(102, 22);
            this.menu32_8.Text = "8-bit";
            this.menu32_8.Click += new System.EventHandler(this.menu32_8_Click);
            // 
            // menu32_4
            // 
            this.menu32_4.Name = "menu32_4";
            this.menu32_4.Size = new System.Drawing.Size(102, 22);
            this.menu32_4.Text = "4-bit";
            this.menu32_4.Click += new System.EventHandler(this.menu32_4_Click);
            // 
            // menu24
            // 
            this.menu24.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu24_32,
            this.menu24_8,
            this.menu24_4});
            this.menu24.Name = "menu24";
            this.menu24.Size = new System.Drawing.Size(152, 22);
            this.menu24.Text = "24x24";
            // 
            // menu24_32
            // 
            this.menu24_32.Name = "menu24_32";
            this.menu24_32.Size = new System.Drawing.Size(102, 22);
            this.menu24_32.Text = "32-bit";
            this.menu24_32.Click += new System.EventHandler(this.menu24_32_Click);
            // 
            // menu24_8
            // 
            this.menu24_8.Name = "menu24_8";
            this.menu24_8.Size = new System.Drawing.Size(102, 22);
            this.menu24_8.Text = "8-bit";
            this.menu24_8.Click += new System.EventHandler(this.menu24_8_Click);
            // 
            // menu24_4
            // 
            this.menu24_4.Name = "menu24_4";
            this.menu24_4.Size = new System.Drawing.Size(102, 22);
            this.menu24_4.Text = "4-bit";
            this.menu24_4.Click += new System.EventHandler(this.menu24_4_Click);
            // 
            // menu16
            // 
            this.menu16.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu16_32,
            this.menu16_8,
            this.menu16_4});
            this.menu16.Name = "menu16";
            this.menu16.Size = new System.Drawing.Size(152, 22);
            this.menu16.Text = "16x16";
            // 
            // menu16_32
            // 
            this.menu16_32.Name = "menu16_32";
            this.menu16_32.Size = new System.Drawing.Size(102, 22);
            this.menu16_32.Text = "32-bit";
            this.menu16_32.Click += new System.EventHandler(this.menu16_32_Click);
            // 
            // menu16_8
            // 
            this.menu16_8.Name = "menu16_8";
            this.menu16_8.Size = new System.Drawing.Size(102, 22);
            this.menu16_8.Text = "8-bit";
            this.menu16_8.Click += new System.EventHandler(this.menu16_8_Click);
            // 
            // menu16_4
            // 
            this.menu16_4.Name = "menu16_4";
            this.menu16_4.Size = new System.Drawing.Size(102, 22);
            this.menu16_4.Text = "4-bit";
            this.menu16_4.Click += new System.EventHandler(this.menu16_4_Click);
            // 
            // customSizeToolStripMenuItem
            // 
            this.customSizeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bit32ToolStripMenuItem,
            this.bit8ToolStripMenuItem,
            this.bit4ToolStripMenuItem});
            this.customSizeToolStripMenuItem.Name = "customSizeToolStripMenuItem";
            this.customSizeToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.customSizeToolStripMenuItem.Text = "Custom Size";
            // 
            // bit32ToolStripMenuItem
            // 
            this.bit32ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.width32BitToolStripTextBox,
            this.height32BitToolStripTextBox,
            this.toolStripSeparator3,
            this.createIcon32BitToolStripMenuItem});
            this.bit32ToolStripMenuItem.Name = "bit32ToolStripMenuItem";
            this.bit32ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.bit32ToolStripMenuItem.Text = "32-bit";
            // 
            // width32BitToolStripTextBox
            // 
            this.width32BitToolStripTextBox.AutoToolTip = true;
            this.width32BitToolStripTextBox.MaxLength = 4;
            this.width32BitToolStripTextBox.Name = "width32BitToolStripTextBox";
            this.width32BitToolStripTextBox.Size = new System.Drawing.Size(100, 21);
            this.width32BitToolStripTextBox.Text = "Width";
            this.width32BitToolStripTextBox.ToolTipText = "The width of the icon.";
            this.width32BitToolStripTextBox.Leave += new System.EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width32BitToolStripTextBox.Click += new System.EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height32BitToolStripTextBox
            // 
            this.height32BitToolStripTextBox.AutoToolTip = true;
            this.height32BitToolStripTextBox.MaxLength = 4;
            this.height32BitToolStripTextBox.Name = "height32BitToolStripTextBox";
            this.height32BitToolStripTextBox.Size = new System.Drawing.Size(100, 21);
            this.height32BitToolStripTextBox.Text = "Height";
            this.height32BitToolStripTextBox.ToolTipText = "The height of the icon.";
            this.height32BitToolStripTextBox.Leave += new System.EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height32BitToolStripTextBox.Click += new System.EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(157, 6);
            // 
            // createIcon32BitToolStripMenuItem
            // 
            this.createIcon32BitToolStripMenuItem.Name = "createIcon32BitToolStripMenuItem";
            this.createIcon32BitToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createIcon32BitToolStripMenuItem.Text = "Create";
            this.createIcon32BitToolStripMenuItem.Click += new System.EventHandler(this.createIcon32BitToolStripMenuItem_Click);
            // 
            // bit8ToolStripMenuItem
            // 
            this.bit8ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.width8BitToolStripTextBox,
            this.height8BitToolStripTextBox,
            this.toolStripSeparator2,
            this.createIcon8BitToolStripMenuItem});
            this.bit8ToolStripMenuItem.Name = "bit8ToolStripMenuItem";
            this.bit8ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.bit8ToolStripMenuItem.Text = "8-bit";
            // 
            // width8BitToolStripTextBox
            // 
            this.width8BitToolStripTextBox.AutoToolTip = true;
            this.width8BitToolStripTextBox.MaxLength = 4;
            this.width8BitToolStripTextBox.Name = "width8BitToolStripTextBox";
            this.width8BitToolStripTextBox.Size = new System.Drawing.Size(100, 21);
            this.width8BitToolStripTextBox.Text = "Width";
            this.width8BitToolStripTextBox.ToolTipText = "The width of the icon.";
            this.width8BitToolStripTextBox.Leave += new System.EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width8BitToolStripTextBox.Click += new System.EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height8BitToolStripTextBox
            // 
            this.height8BitToolStripTextBox.AutoToolTip = true;
            this.height8BitToolStripTextBox.MaxLength = 4;
            this.height8BitToolStripTextBox.Name = "height8BitToolStripTextBox";
            this.height8BitToolStripTextBox.Size = new System.Drawing.Size(100, 21);
            this.height8BitToolStripTextBox.Text = "Height";
            this.height8BitToolStripTextBox.ToolTipText = "The height of the icon.";
            this.height8BitToolStripTextBox.Leave += new System.EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height8BitToolStripTextBox.Click += new System.EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // createIcon8BitToolStripMenuItem
            // 
            this.createIcon8BitToolStripMenuItem.Name = "createIcon8BitToolStripMenuItem";
            this.createIcon8BitToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createIcon8BitToolStripMenuItem.Text = "Create";
            this.createIcon8BitToolStripMenuItem.Click += new System.EventHandler(this.createIcon8BitToolStripMenuItem_Click);
            // 
            // bit4ToolStripMenuItem
            // 
            this.bit4ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.width4BitToolStripTextBox,
            this.height4BitToolStripTextBox,
            this.toolStripSeparator1,
            this.createIcon4BitToolStripMenuItem});
            this.bit4ToolStripMenuItem.Name = "bit4ToolStripMenuItem";
            this.bit4ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.bit4ToolStripMenuItem.Text = "4-bit";
            // 
            // width4BitToolStripTextBox
            // 
            this.width4BitToolStripTextBox.AutoToolTip = true;
            this.width4BitToolStripTextBox.MaxLength = 4;
            this.width4BitToolStripTextBox.Name = "width4BitToolStripTextBox";
            this.width4BitToolStripTextBox.Size = new System.Drawing.Size(100, 21);
            this.width4BitToolStripTextBox.Text = "Width";
            this.width4BitToolStripTextBox.ToolTipText = "The width of the icon.";
            this.width4BitToolStripTextBox.Leave += new System.EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width4BitToolStripTextBox.Click += new System.EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height4BitToolStripTextBox
            // 
            this.height4BitToolStripTextBox.AutoToolTip = true;
            this.height4BitToolStripTextBox.Name = "height4BitToolStripTextBox";
            this.height4BitToolStripTextBox.Size = new System.Drawing.Size(100, 21);
            this.height4BitToolStripTextBox.Text = "Height";
            this.height4BitToolStripTextBox.ToolTipText = "The height of the icon.";
            this.height4BitToolStripTextBox.Leave += new System.EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height4BitToolStripTextBox.Click += new System.EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // createIcon4BitToolStripMenuItem
            // 
            this.createIcon4BitToolStripMenuItem.Name = "createIcon4BitToolStripMenuItem";
            this.createIcon4BitToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createIcon4BitToolStripMenuItem.Text = "Create";
            this.createIcon4BitToolStripMenuItem.Click += new System.EventHandler(this.createIcon4BitToolStripMenuItem_Click);
            // 
            // fromClipboardToolStripMenuItem
            // 
            this.fromClipboardToolStripMenuItem.Name = "fromClipboardToolStripMenuItem";
            this.fromClipboardToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.fromClipboardToolStripMenuItem.Text = "From Clipboard...";
            this.fromClipboardToolStripMenuItem.Click += new System.EventHandler(this.OnFromClipboardClick);
            // 
            // browseForFileToolStripMenuItem
            // 
            this.browseForFileToolStripMenuItem.Name = "browseForFileToolStripMenuItem";
            this.browseForFileToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.browseForFileToolStripMenuItem.Text = "Browse for File...";
            this.browseForFileToolStripMenuItem.Click += new System.EventHandler(this.OnBrowseForFileClick);
            // 
            // generateImageFormatsFromSelectedImageToolStripMenuItem
            // 
            this.generateImageFormatsFromSelectedImageToolStripMenuItem.Name = "generateImageFormatsFromSelectedImageToolStripMenuItem";
            this.generateImageFormatsFromSelectedImageToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.generateImageFormatsFromSelectedImageToolStripMenuItem.Text = "From Icon...";
            this.generateImageFormatsFromSelectedImageToolStripMenuItem.Click += new System.EventHandler(this.generateImageFormatsFromSelectedImageToolStripMenuItem_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(66, 22);
            this.btnRemove.Text = "Remove";
            this.btnRemove.ToolTipText = "Remove image format";
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnExport
            // 
            this.btnExport.Enabled = false;
            this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
            this.btnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(59, 22);
            this.btnExport.Text = "Export";
            this.btnExport.ToolTipText = "Export image";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnBackground
            // 
            this.btnBackground.Image = ((System.Drawing.Image)(resources.GetObject("btnBackground.Image")));
            this.btnBackground.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBackground.Name = "btnBackground";
            this.btnBackground.Size = new System.Drawing.Size(83, 22);
            this.btnBackground.Text = "Background";
            this.btnBackground.ToolTipText = "Toggle background";
            this.btnBackground.Visible = false;
            this.btnBackground.Click += new System.EventHandler(this.btnBackground_Click);
            // 
            // formatContextMenu
            // 
            this.formatContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addImageFormatToolStripMenuItem,
            this.removeImageFormatToolStripMenuItem,
            this.generateImageFormatsFromThisImageToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.recolorIconToolStripMenuItem});
            this.formatContextMenu.Name = "formatContextMenu";
            this.formatContextMenu.Size = new System.Drawing.Size(273, 136);
            this.formatContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.formatContextMenu_Opening);
            // 
            // addImageFormatToolStripMenuItem
            // 
            this.addImageFormatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.x256ToolStripMenuItem,
            this.x128ToolStripMenuItem,
            this.x96ToolStripMenuItem,
            this.x64ToolStripMenuItem,
            this.x48ToolStripMenuItem,
            this.x32ToolStripMenuItem,
            this.x24ToolStripMenuItem,
            this.x16ToolStripMenuItem,
            this.customSizeToolStripMenuItem1});
            this.addImageFormatToolStripMenuItem.Name = "addImageFormatToolStripMenuItem";
            this.addImageFormatToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.addImageFormatToolStripMenuItem.Text = "&Add Image Format";
            // 
            // x256ToolStripMenuItem
            // 
            this.x256ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context256_32,
            this.context256_8,
            this.context256_4});
            this.x256ToolStripMenuItem.Name = "x256ToolStripMenuItem";
            this.x256ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.x256ToolStripMenuItem.Text = "256x256";
            // 
            // context256_32
            // 
            this.context256_32.Name = "context256_32";
            this.context256_32.Size = new System.Drawing.Size(102, 22);
            this.context256_32.Text = "32-bit";
            this.context256_32.Click += new System.EventHandler(this.context256_32_Click);
            // 
            // context256_8
            // 
            this.context256_8.Name = "context256_8";
            this.context256_8.Size = new System.Drawing.Size(102, 22);
            this.context256_8.Text = "8-bit";
            this.context256_8.Click += new System.EventHandler(this.context256_8_Click);
            // 
            // context256_4
            // 
            this.context256_4.Name = "context256_4";
            this.context256_4.Size = new System.Drawing.Size(102, 22);
            this.context256_4.Text = "4-bit";
            this.context256_4.Click += new System.EventHandler(this.context256_4_Click);
            // 
            // x128ToolStripMenuItem
            // 
            this.x128ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context128_32,
            this.context128_8,
            this.context128_4});
            this.x128ToolStripMenuItem.Name = "x128ToolStripMenuItem";
            this.x128ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.x128ToolStripMenuItem.Text = "128x128";
            // 
            // context128_32
            // 
            this.context128_32.Name = "context128_32";
            this.context128_32.Size = new System.Drawing.Size(102, 22);
            this.context128_32.Text = "32-bit";
            this.context128_32.Click += new System.EventHandler(this.context128_32_Click);
            // 
            // context128_8
            // 
            this.context128_8.Name = "context128_8";
            this.context128_8.Size = new System.Drawing.Size(102, 22);
            this.context128_8.Text = "8-bit";
            this.context128_8.Click += new System.EventHandler(this.context128_8_Click);
            // 
            // context128_4
            // 
            this.context128_4.Name = "context128_4";
            this.context128_4.Size = new System.Drawing.Size(102, 22);
            this.context128_4.Text = "4-bit";
            this.context128_4.Click += new System.EventHandler(this.context128_4_Click);
            // 
            // x96ToolStripMenuItem
            // 
            this.x96ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context96_32,
            this.context96_8,
            this.context96_4});
            this.x96ToolStripMenuItem.Name = "x96ToolStripMenuItem";
            this.x96ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.x96ToolStripMenuItem.Text = "96x96";
            // 
            // context96_32
            // 
            this.context96_32.Name = "context96_32";
            this.context96_32.Size = new System.Drawing.Size(102, 22);
            this.context96_32.Text = "32-bit";
            this.context96_32.Click += new System.EventHandler(this.context96_32_Click);
            // 
            // context96_8
            // 
            this.context96_8.Name = "context96_8";
            this.context96_8.Size = new System.Drawing.Size(102, 22);
            this.context96_8.Text = "8-bit";
            this.context96_8.Click += new System.EventHandler(this.context96_8_Click);
            // 
            // context96_4
            // 
            this.context96_4.Name = "context96_4";
            this.context96_4.Size = new System.Drawing.Size(102, 22);
            this.context96_4.Text = "4-bit";
            this.context96_4.Click += new System.EventHandler(this.context96_4_Click);
            // 
            // x64ToolStripMenuItem
            // 
            this.x64ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context64_32,
            this.context64_8,
            this.context64_4});
            this.x64ToolStripMenuItem.Name = "x64ToolStripMenuItem";
            this.x64ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.x64ToolStripMenuItem.Text = "64x64";
            // 
            // context64_32
            // 
            this.context64_32.Name = "context64_32";
            this.context64_32.Size = new System.Drawing.Size(102, 22);
            this.context64_32.Text = "32-bit";
            this.context64_32.Click += new System.EventHandler(this.context64_32_Click);
            // 
            // context64_8
            // 
            this.context64_8.Name = "context64_8";
            this.context64_8.Size = new System.Drawing.Size(102, 22);
            this.context64_8.Text = "8-bit";
            this.context64_8.Click += new System.EventHandler(this.context64_8_Click);
            // 
            // context64_4
            // 
            this.context64_4.Name = "context64_4";
            this.context64_4.Size = new System.Drawing.Size(102, 22);
            this.context64_4.Text = "4-bit";
            this.context64_4.Click += new System.EventHandler(this.context64_4_Click);
            // 
            // x48ToolStripMenuItem
            // 
            this.x48ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context48_32,
            this.context48_8,
            this.context48_4});
            this.x48ToolStripMenuItem.Name = "x48ToolStripMenuItem";
            this.x48ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.x48ToolStripMenuItem.Text = "48x48";
            // 
            // context48_32
            // 
            this.context48_32.Name = "context48_32";
            this.context48_32.Size = new System.Drawing.Size(102, 22);
            this.context48_32.Text = "32-bit";
            this.context48_32.Click += new System.EventHandler(this.context48_32_Click);
            // 
            // context48_8
            // 
            this.context48_8.Name = "context48_8";
            this.context48_8.Size = new System.Drawing.Size(102, 22);
            this.context48_8.Text = "8-bit";
            this.context48_8.Click += new System.EventHandler(this.context48_8_Click);
            // 
            // context48_4
            // 
            this.context48_4.Name = "context48_4";
            this.context48_4.Size = new System.Drawing.Size(102, 22);
            this.context48_4.Text = "4-bit";
            this.context48_4.Click += new System.EventHandler(this.context48_4_Click);
            // 
            // x32ToolStripMenuItem
            // 
            this.x32ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context32_32,
            this.context32_8,
            this.context32_4});
            this.x32ToolStripMenuItem.Name = "x32ToolStripMenuItem";
            this.x32ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.x32ToolStripMenuItem.Text = "32x32";
            // 
            // context32_32
            // 
            this.context32_32.Name = "context32_32";
            this.context32_32.Size = new System.Drawing.Size(102, 22);
            this.context32_32.Text = "32-bit";
            this.context32_32.Click += new System.EventHandler(this.context32_32_Click);
            // 
            // context32_8
            // 
            this.context32_8.Name = "context32_8";
            this.context32_8.Size = new System.Drawing.Size(102, 22);
            this.context32_8.Text = "8-bit";
            this.context32_8.Click += new System.EventHandler(this.context32_8_Click);
            // 
            // context32_4
            // 
            this.context32_4.Name = "context32_4";
            this.context32_4.Size = new System.Drawing.Size(102, 22);
            this.context32_4.Text = "4-bit";
            this.context32_4.Click += new System.EventHandler(this.context32_4_Click);
            // 
            // x24ToolStripMenuItem
            // 
            this.x24ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context24_32,
            this.context24_8,
            this.context24_4});
            this.x24ToolStripMenuItem.Name = "x24ToolStripMenuItem";
            this.x24ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.x24ToolStripMenuItem.Text = "24x24";
            // 
            // context24_32
            // 
            this.context24_32.Name = "context24_32";
            this.context24_32.Size = new System.Drawing.Size(102, 22);
            this.context24_32.Text = "32-bit";
            this.context24_32.Click += new System.EventHandler(this.context24_32_Click);
            // 
            // context24_8
            // 
            this.context24_8.Name = "context24_8";
            this.context24_8.Size = new System.Drawing.Size(102, 22);
            this.context24_8.Text = "8-bit";
            this.context24_8.Click += new System.EventHandler(this.context24_8_Click);
            // 
            // context24_4
            // 
            this.context24_4.Name = "context24_4";
            this.context24_4.Size = new System.Drawing.Size(102, 22);
            this.context24_4.Text = "4-bit";
            this.context24_4.Click += new System.EventHandler(this.context24_4_Click);
            // 
            // x16ToolStripMenuItem
            // 
            this.x16ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.context16_32,
            this.context16_8,
            this.context16_4});
            this.x16ToolStripMenuItem.Name = "x16ToolStripMenuItem";
            this.x16ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.x16ToolStripMenuItem.Text = "16x16";
            // 
            // context16_32
            // 
            this.context16_32.Name = "context16_32";
            this.context16_32.Size = new System.Drawing.Size(102, 22);
            this.context16_32.Text = "32-bit";
            this.context16_32.Click += new System.EventHandler(this.context16_32_Click);
            // 
            // context16_8
            // 
            this.context16_8.Name = "context16_8";
            this.context16_8.Size = new System.Drawing.Size(102, 22);
            this.context16_8.Text = "8-bit";
            this.context16_8.Click += new System.EventHandler(this.context16_8_Click);
            // 
            // context16_4
            // 
            this.context16_4.Name = "context16_4";
            this.context16_4.Size = new System.Drawing.Size(102, 22);
            this.context16_4.Text = "4-bit";
            this.context16_4.Click += new System.EventHandler(this.context16_4_Click);
            // 
            // customSizeToolStripMenuItem1
            // 
            this.customSizeToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.custom32bitToolStripMenuItem,
            this.custom8bitToolStripMenuItem,
            this.custom4bitToolStripMenuItem});
            this.customSizeToolStripMenuItem1.Name = "customSizeToolStripMenuItem1";
            this.customSizeToolStripMenuItem1.Size = new System.Drawing.Size(152, 22);
            this.customSizeToolStripMenuItem1.Text = "Custom Size";
            // 
            // custom32bitToolStripMenuItem
            // 
            this.custom32bitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.width32BitContextTextBox,
            this.height32BitContextTextBox,
            this.toolStripSeparator4,
            this.createIcon32BitContextMenuItem});
            this.custom32bitToolStripMenuItem.Name = "custom32bitToolStripMenuItem";
            this.custom32bitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.custom32bitToolStripMenuItem.Text = "32-bit";
            // 
            // width32BitContextTextBox
            // 
            this.width32BitContextTextBox.MaxLength = 4;
            this.width32BitContextTextBox.Name = "width32BitContextTextBox";
            this.width32BitContextTextBox.Size = new System.Drawing.Size(100, 21);
            this.width32BitContextTextBox.Text = "Width";
            this.width32BitContextTextBox.ToolTipText = "The width of the icon.";
            this.width32BitContextTextBox.Leave += new System.EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width32BitContextTextBox.Click += new System.EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height32BitContextTextBox
            // 
            this.height32BitContextTextBox.MaxLength = 4;
            this.height32BitContextTextBox.Name = "height32BitContextTextBox";
            this.height32BitContextTextBox.Size = new System.Drawing.Size(100, 21);
            this.height32BitContextTextBox.Text = "Height";
            this.height32BitContextTextBox.ToolTipText = "The height of the icon.";
            this.height32BitContextTextBox.Leave += new System.EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height32BitContextTextBox.Click += new System.EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(157, 6);
            // 
            // createIcon32BitContextMenuItem
            // 
            this.createIcon32BitContextMenuItem.Name = "createIcon32BitContextMenuItem";
            this.createIcon32BitContextMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createIcon32BitContextMenuItem.Text = "Create";
            this.createIcon32BitContextMenuItem.Click += new System.EventHandler(this.createIcon32BitContextMenuItem_Click);
            // 
            // custom8bitToolStripMenuItem
            // 
            this.custom8bitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.width8BitContextTextBox,
            this.height8BitContextTextBox,
            this.toolStripSeparator5,
            this.createIcon8BitContextMenuItem});
            this.custom8bitToolStripMenuItem.Name = "custom8bitToolStripMenuItem";
            this.custom8bitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.custom8bitToolStripMenuItem.Text = "8-bit";
            // 
            // width8BitContextTextBox
            // 
            this.width8BitContextTextBox.Name = "width8BitContextTextBox";
            this.width8BitContextTextBox.Size = new System.Drawing.Size(100, 21);
            this.width8BitContextTextBox.Text = "Width";
            this.width8BitContextTextBox.ToolTipText = "The width of the icon.";
            this.width8BitContextTextBox.Leave += new System.EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width8BitContextTextBox.Click += new System.EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height8BitContextTextBox
            // 
            this.height8BitContextTextBox.Name = "height8BitContextTextBox";
            this.height8BitContextTextBox.Size = new System.Drawing.Size(100, 21);
            this.height8BitContextTextBox.Text = "Height";
            this.height8BitContextTextBox.ToolTipText = "The height of the icon.";
            this.height8BitContextTextBox.Leave += new System.EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height8BitContextTextBox.Click += new System.EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(157, 6);
            // 
            // createIcon8BitContextMenuItem
            // 
            this.createIcon8BitContextMenuItem.Name = "createIcon8BitContextMenuItem";
            this.createIcon8BitContextMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createIcon8BitContextMenuItem.Text = "Create";
            this.createIcon8BitContextMenuItem.Click += new System.EventHandler(this.createIcon8BitContextMenuItem_Click);
            // 
            // custom4bitToolStripMenuItem
            // 
            this.custom4bitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.width4BitContextTextBox,
            this.height4BitContextTextBox,
            this.toolStripSeparator6,
            this.createIcon4BitContextMenuItem});
            this.custom4bitToolStripMenuItem.Name = "custom4bitToolStripMenuItem";
            this.custom4bitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.custom4bitToolStripMenuItem.Text = "4-bit";
            // 
            // width4BitContextTextBox
            // 
            this.width4BitContextTextBox.MaxLength = 4;
            this.width4BitContextTextBox.Name = "width4BitContextTextBox";
            this.width4BitContextTextBox.Size = new System.Drawing.Size(100, 21);
            this.width4BitContextTextBox.Text = "Width";
            this.width4BitContextTextBox.ToolTipText = "The width of the icon.";
            this.width4BitContextTextBox.Leave += new System.EventHandler(this.OnWidthToolStripTextBoxLeave);
            this.width4BitContextTextBox.Click += new System.EventHandler(this.OnWidthToolStripTextBoxClick);
            // 
            // height4BitContextTextBox
            // 
            this.height4BitContextTextBox.MaxLength = 4;
            this.height4BitContextTextBox.Name = "height4BitContextTextBox";
            this.height4BitContextTextBox.Size = new System.Drawing.Size(100, 21);
            this.height4BitContextTextBox.Text = "Height";
            this.height4BitContextTextBox.ToolTipText = "The height of the icon.";
            this.height4BitContextTextBox.Leave += new System.EventHandler(this.OnHeightToolStripTextBoxLeave);
            this.height4BitContextTextBox.Click += new System.EventHandler(this.OnHeightToolStripTextBoxClick);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(157, 6);
            // 
            // createIcon4BitContextMenuItem
            // 
            this.createIcon4BitContextMenuItem.Name = "createIcon4BitContextMenuItem";
            this.createIcon4BitContextMenuItem.Size = new System.Drawing.Size(160, 22);
            this.createIcon4BitContextMenuItem.Text = "Create";
            this.createIcon4BitContextMenuItem.Click += new System.EventHandler(this.createIcon4BitContextMenuItem_Click);
            // 
            // removeImageFormatToolStripMenuItem
            // 
            this.removeImageFormatToolStripMenuItem.Enabled = false;
            this.removeImageFormatToolStripMenuItem.Name = "removeImageFormatToolStripMenuItem";
            this.removeImageFormatToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.removeImageFormatToolStripMenuItem.Text = "&Remove Image Format(s)";
            this.removeImageFormatToolStripMenuItem.Click += new System.EventHandler(this.removeImageFormatToolStripMenuItem_Click);
            // 
            // generateImageFormatsFromThisImageToolStripMenuItem
            // 
            this.generateImageFormatsFromThisImageToolStripMenuItem.Enabled = false;
            this.generateImageFormatsFromThisImageToolStripMenuItem.Name = "generateImageFormatsFromThisImageToolStripMenuItem";
            this.generateImageFormatsFromThisImageToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.generateImageFormatsFromThisImageToolStripMenuItem.Text = "&Generate Image Formats from this Image";
            this.generateImageFormatsFromThisImageToolStripMenuItem.Click += new System.EventHandler(this.generateImageFormatsFromThisImageToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Enabled = false;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.copyToolStripMenuItem.Text = "&Copy Image";
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.Enabled = false;
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.exportToolStripMenuItem.Text = "&Export Image(s)";
            this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
            // 
            // recolorIconToolStripMenuItem
            // 
            this.recolorIconToolStripMenuItem.Enabled = false;
            this.recolorIconToolStripMenuItem.Name = "recolorIconToolStripMenuItem";
            this.recolorIconToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
            this.recolorIconToolStripMenuItem.Text = "Recolor Icon";
            this.recolorIconToolStripMenuItem.Click += new System.EventHandler(this.OnRecolorIconClick);
            // 
            // imglstFormats
            // 
            this.imglstFormats.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imglstFormats.ImageSize = new System.Drawing.Size(48, 48);
            this.imglstFormats.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // saveIconDialog
            // 
            this.saveIconDialog.Filter = "Icon File (*.ico)|*.ico";
            // 
            // openIconDialog
            // 
            this.openIconDialog.Filter = "Images (*.BMP;*.JPG;*.PNG;*.GIF;*.TIF)|*.BMP;*.JPG;*.PNG;*.GIF;*.TIF";
            this.openIconDialog.Title = "Add Image";
            // 
            // saveImageDialog
            // 
            this.saveImageDialog.Filter = "Export as PNG|*.png|Export as BMP|*.bmp";
            this.saveImageDialog.Title = "Export Image";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lstFormats);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.iconPageTabs);
            this.splitContainer1.Panel2.Controls.Add(this.txtZLevel);
            this.splitContainer1.Size = new System.Drawing.Size(654, 645);
            this.splitContainer1.SplitterDistance = 114;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.TabStop = false;
            // 
            // lstFormats
            // 
            this.lstFormats.ContextMenuStrip = this.formatContextMenu;
            this.lstFormats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstFormats.HideSelection = false;
            this.lstFormats.LargeImageList = this.imglstFormats;
            this.lstFormats.Location = new System.Drawing.Point(0, 0);
            this.lstFormats.Name = "lstFormats";
            this.lstFormats.OwnerDraw = true;
            this.lstFormats.Size = new System.Drawing.Size(114, 645);
            this.lstFormats.TabIndex = 0;
            this.lstFormats.UseCompatibleStateImageBehavior = false;
            this.lstFormats.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.OnFormatsListDrawItem);
            this.lstFormats.SelectedIndexChanged += new System.EventHandler(this.lstFormats_SelectedIndexChanged);
            this.lstFormats.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstFormats_KeyDown);
            // 
            // iconPageTabs
            // 
            this.iconPageTabs.Controls.Add(this.previewPage);
            this.iconPageTabs.Controls.Add(this.colorizationPage);
            this.iconPageTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconPageTabs.HotTrack = true;
            this.iconPageTabs.Location = new System.Drawing.Point(0, 0);
            this.iconPageTabs.Multiline = true;
            this.iconPageTabs.Name = "iconPageTabs";
            this.iconPageTabs.SelectedIndex = 0;
            this.iconPageTabs.Size = new System.Drawing.Size(536, 645);
            this.iconPageTabs.TabIndex = 19;
            // 
            // previewPage
            // 
            this.previewPage.Controls.Add(this.zoomBox);
            this.previewPage.Location = new System.Drawing.Point(4, 22);
            this.previewPage.Name = "previewPage";
            this.previewPage.Padding = new System.Windows.Forms.Padding(3);
            this.previewPage.Size = new System.Drawing.Size(528, 619);
            this.previewPage.TabIndex = 1;
            this.previewPage.Text = "Preview";
            this.previewPage.UseVisualStyleBackColor = true;
            // 
            // zoomBox
            // 
            this.zoomBox.BackColor = System.Drawing.SystemColors.Control;
            this.zoomBox.BaseImage = null;
            this.zoomBox.DefaultZoomLevel = 0;
            this.zoomBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoomBox.Location = new System.Drawing.Point(3, 3);
            this.zoomBox.MinimumSize = new System.Drawing.Size(175, 100);
            this.zoomBox.Name = "zoomBox";
            this.zoomBox.Size = new System.Drawing.Size(522, 613);
            this.zoomBox.TabIndex = 19;
            this.zoomBox.TabStop = false;
            // 
            // colorizationPage
            // 
            this.colorizationPage.AutoScroll = true;
            this.colorizationPage.Controls.Add(this.hueShifter);
            this.colorizationPage.Location = new System.Drawing.Point(4, 22);
            this.colorizationPage.Name = "colorizationPage";
            this.colorizationPage.Padding = new System.Windows.Forms.Padding(3);
            this.colorizationPage.Size = new System.Drawing.Size(528, 619);
            this.colorizationPage.TabIndex = 0;
            this.colorizationPage.Text = "Coloring";
            this.colorizationPage.UseVisualStyleBackColor = true;
            // 
            // hueShifter
            // 
            this.hueShifter.AutoScroll = true;
            this.hueShifter.BackColor = System.Drawing.SystemColors.Control;
            this.hueShifter.BaseImage = null;
            this.hueShifter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hueShifter.Location = new System.Drawing.Point(3, 3);
            this.hueShifter.Name = "hueShifter";
            this.hueShifter.Size = new System.Drawing.Size(522, 613);
            this.hueShifter.TabIndex = 1;
            this.hueShifter.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnHueShifterPropertyChanged);
            // 
            // txtZLevel
            // 
            this.txtZLevel.AutoSize = true;
            this.txtZLevel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtZLevel.Location = new System.Drawing.Point(3, 2);
            this.txtZLevel.Name = "txtZLevel";
            this.txtZLevel.Size = new System.Drawing.Size(0, 13);
            this.txtZLevel.TabIndex = 17;
            // 
            // IconForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(654, 670);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.iconToolBar);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "IconForm";
            this.ShowInTaskbar = false;
            this.Text = "Icon";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmIconFile_Load);
            this.iconToolBar.ResumeLayout(false);
            this.iconToolBar.PerformLayout();
            this.formatContextMenu.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.iconPageTabs.ResumeLayout(false);
            this.previewPage.ResumeLayout(false);
            this.colorizationPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip iconToolBar;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripButton btnSave;
        public System.Windows.Forms.ToolStripButton btnRemove;
        public System.Windows.Forms.ListView lstFormats;
        private System.Windows.Forms.SaveFileDialog saveIconDialog;
        private System.Windows.Forms.OpenFileDialog openIconDialog;
        public System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.SaveFileDialog saveImageDialog;
        private System.Windows.Forms.ToolStripButton btnBackground;
        private System.Windows.Forms.ContextMenuStrip formatContextMenu;
        private System.Windows.Forms.ToolStripMenuItem addImageFormatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeImageFormatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateImageFormatsFromThisImageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem x256ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem context256_32;
        private System.Windows.Forms.ToolStripMenuItem context256_8;
        private System.Windows.Forms.ToolStripMenuItem context256_4;
        private System.Windows.Forms.ToolStripMenuItem x128ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem context128_32;
        private System.Windows.Forms.ToolStripMenuItem context128_8;
        private System.Windows.Forms.ToolStripMenuItem context128_4;
        private System.Windows.Forms.ToolStripMenuItem x96ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem context96_32;
        private System.Windows.Forms.ToolStripMenuItem context96_8;
        private System.Windows.Forms.ToolStripMenuItem context96_4;
        private System.Windows.Forms.ToolStripMenuItem x64ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem context64_32;
        private System.Windows.Forms.ToolStripMenuItem context64_8;
        private System.Windows.Forms.ToolStripMenuItem context64_4;
        private System.Windows.Forms.ToolStripMenuItem x48ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem context48_32;
        private System.Windows.Forms.ToolStripMenuItem context48_8;
        private System.Windows.Forms.ToolStripMenuItem context48_4;
        private System.Windows.Forms.ToolStripMenuItem x32ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem context32_32;
        private System.Windows.Forms.ToolStripMenuItem context32_8;
        private System.Windows.Forms.ToolStripMenuItem context32_4;
        private System.Windows.Forms.ToolStripMenuItem x24ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem context24_32;
        private System.Windows.Forms.ToolStripMenuItem context24_8;
        private System.Windows.Forms.ToolStripMenuItem context24_4;
        private System.Windows.Forms.ToolStripMenuItem x16ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem context16_32;
        private System.Windows.Forms.ToolStripMenuItem context16_8;
        private System.Windows.Forms.ToolStripMenuItem context16_4;
        private System.Windows.Forms.ToolStripSplitButton btnAdd;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAddBlank;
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
        public System.Windows.Forms.ToolStripMenuItem generateImageFormatsFromSelectedImageToolStripMenuItem;
        private System.Windows.Forms.Label txtZLevel;
        private System.Windows.Forms.TabControl iconPageTabs;
        private System.Windows.Forms.TabPage colorizationPage;
        private System.Windows.Forms.TabPage previewPage;
        private ImageColorEditor hueShifter;
        private ZoomingPictureBox zoomBox;
        private System.Windows.Forms.ToolStripMenuItem recolorIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fromClipboardToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem browseForFileToolStripMenuItem;
        private System.Windows.Forms.ImageList imglstFormats;
        private System.Windows.Forms.ToolStripSplitButton btnEdit;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editWithToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customSizeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bit32ToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox width32BitToolStripTextBox;
        private System.Windows.Forms.ToolStripTextBox height32BitToolStripTextBox;
        private System.Windows.Forms.ToolStripMenuItem bit8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bit4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox width8BitToolStripTextBox;
        private System.Windows.Forms.ToolStripTextBox height8BitToolStripTextBox;
        private System.Windows.Forms.ToolStripTextBox width4BitToolStripTextBox;
        private System.Windows.Forms.ToolStripTextBox height4BitToolStripTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem createIcon32BitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem createIcon8BitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem createIcon4BitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customSizeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem custom32bitToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox width32BitContextTextBox;
        private System.Windows.Forms.ToolStripTextBox height32BitContextTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem createIcon32BitContextMenuItem;
        private System.Windows.Forms.ToolStripMenuItem custom8bitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem custom4bitToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox width8BitContextTextBox;
        private System.Windows.Forms.ToolStripTextBox height8BitContextTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem createIcon8BitContextMenuItem;
        private System.Windows.Forms.ToolStripTextBox width4BitContextTextBox;
        private System.Windows.Forms.ToolStripTextBox height4BitContextTextBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem createIcon4BitContextMenuItem;
    }
}
