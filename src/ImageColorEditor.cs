/*
 * Previews and applies color edits to an image: a selected hue range can be swapped toward a
 * target hue, and saturation, luminance and per-channel offsets can be shifted. Trackbars and
 * up-downs mirror each other silently, with their handlers detached while a value is written so
 * the pairs never bounce. Releasing the mouse on an edit control restarts a 200 ms timer. Its tick
 * clones BaseImage, runs AdjustImage over the copy, repaints the preview and raises
 * PropertyChanged. Apply promotes the preview to BaseImage, which resets every edit control and
 * raises a "BaseImage" notification.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace IconDeveloper
{
	/// <summary>
	/// Raises PropertyChanged with the names "Dirty", "ImageEditingResult" and "BaseImage"; a host
	/// can watch these to learn about previews, unsaved edits and applied images.
	/// </summary>
	public class ImageColorEditor : System.Windows.Forms.UserControl, INotifyPropertyChanged
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Supplies the colors of the selected hue range through GetColorsInRange, called by
		/// SetColorRange.
		/// </summary>
		private IconDeveloper.HorizontalColorBar horizontalColorBar;
		private System.Windows.Forms.GroupBox colorSelectionGroup;
		private System.Windows.Forms.TrackBar colorSelectionBar;
		private System.Windows.Forms.PictureBox colorDisplayBox;
		private System.Windows.Forms.GroupBox shiftHueGroup;
		/// <summary>
		/// Its ShiftHueAmount follows colorSelectionBar, and GetColorAtValue on it turns the
		/// hueShiftBar position into _shiftColor.
		/// </summary>
		private IconDeveloper.HorizontalColorBar horizontalColorBarHue;
		private System.Windows.Forms.TrackBar hueShiftBar;
		private System.Windows.Forms.GroupBox granularityGroup;
		private System.Windows.Forms.TrackBar granularityBar;
		private System.Windows.Forms.Label moreColorsLabel;
		private System.Windows.Forms.Label fewerColorsLabel;
		private System.Windows.Forms.Button resetButton;
		private System.Windows.Forms.Button applyButton;
		/// <summary>
		/// ResizeRangeBar sets LeftBound and RightBound to fractions between 0 and 1 of the bar
		/// width.
		/// </summary>
		private IconDeveloper.TrackingBar trackingBarDecorator;
		private System.Windows.Forms.Label rangeLabel;
		private System.Windows.Forms.TrackBar saturationTrackBar;
		private System.Windows.Forms.Label luminanceLabel;
		private System.Windows.Forms.TrackBar luminanceTrackBar;
		private System.Windows.Forms.Label saturationLabel;
		private System.Windows.Forms.Label blueLabel;
		private System.Windows.Forms.Label greenLabel;
		private System.Windows.Forms.Label redLabel;
		private System.Windows.Forms.TrackBar blueTrackBar;
		private System.Windows.Forms.TrackBar greenTrackBar;
		private System.Windows.Forms.TrackBar redTrackBar;
		private System.Windows.Forms.PictureBox previewPanel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private System.Windows.Forms.Panel colorControlContainerPanel;
		private IconDeveloper.CollapsibleGroupBox advancedGroup;
		private System.Windows.Forms.SplitContainer advancedSplit;
		private RichTextBox textInfo;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Label blueValueLabel;
		private System.Windows.Forms.Label greenValueLabel;
		private System.Windows.Forms.Label redValueLabel;

		// base colors from our profiled image that our color shift tool will
		// use as targets for recoloring
		private Color[] _baseColors;

		// the original image
		private Image _baseImage;

		// the resulting image that has our changes applied
		private Image _adjustedImage;

		// do we want to apply changes to the target image this time?
		private bool _apply;

		// have we changed anything on the target image this session?
		private bool _dirty;

		private System.Windows.Forms.NumericUpDown redUpDown;
		private System.Windows.Forms.NumericUpDown blueUpDown;
		private System.Windows.Forms.NumericUpDown greenUpDown;
		private System.Windows.Forms.NumericUpDown saturationUpDown;
		private System.Windows.Forms.NumericUpDown luminanceUpDown;
		/// <summary>
		/// Debounces previews: started on mouse-up and stopped on its first tick, so each release
		/// gives one adjustment.
		/// </summary>
		private System.Windows.Forms.Timer _valueChangedTimer;
		/// <summary>
		/// Color.Empty means no hue replacement, because AdjustImage skips shifting when ShiftColor
		/// equals Color.Empty.
		/// </summary>
		private Color _shiftColor = Color.Empty;
		/// <summary>
		/// Cleared while OnRgbValueChanged moves colorSelectionBar, so the selection handler does
		/// not overwrite the RGB values the user just entered.
		/// </summary>
		private bool _setRgbValues = true;
		/// <summary>
		/// Cached placement of the preview image; RectangleF.Empty makes OnPreviewPaint compute it
		/// again.
		/// </summary>
		private RectangleF _imageDisplayRect = RectangleF.Empty;

		// these properties get passed to the AdjustImage method
		private ImageEditingResult _editingResult;

		private System.Windows.Forms.NumericUpDown totalBlueUpDown;
		private System.Windows.Forms.NumericUpDown totalGreenUpDown;
		private System.Windows.Forms.NumericUpDown totalRedUpDown;
		private System.Windows.Forms.ToolTip toolTip;
		private EyeDropper eyeDropper;
		private System.Windows.Forms.ColorDialog colorDialog;
		private Color _eyeDropperColor = Color.Empty;


		/// <summary>
		/// Disposes the preview bitmap this control creates; _baseImage is not disposed here.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if (_adjustedImage != null)
				{
					_adjustedImage.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageColorEditor));
			this.colorSelectionGroup = new System.Windows.Forms.GroupBox();
			this.blueUpDown = new System.Windows.Forms.NumericUpDown();
			this.greenUpDown = new System.Windows.Forms.NumericUpDown();
			this.redUpDown = new System.Windows.Forms.NumericUpDown();
			this.blueValueLabel = new System.Windows.Forms.Label();
			this.greenValueLabel = new System.Windows.Forms.Label();
			this.redValueLabel = new System.Windows.Forms.Label();
			this.rangeLabel = new System.Windows.Forms.Label();
			this.colorDisplayBox = new System.Windows.Forms.PictureBox();
			this.colorSelectionBar = new System.Windows.Forms.TrackBar();
			this.shiftHueGroup = new System.Windows.Forms.GroupBox();
			this.hueShiftBar = new System.Windows.Forms.TrackBar();
			this.granularityGroup = new System.Windows.Forms.GroupBox();
			this.moreColorsLabel = new System.Windows.Forms.Label();
			this.fewerColorsLabel = new System.Windows.Forms.Label();
			this.granularityBar = new System.Windows.Forms.TrackBar();
			this.resetButton = new System.Windows.Forms.Button();
			this.applyButton = new System.Windows.Forms.Button();
			this.previewPanel = new System.Windows.Forms.PictureBox();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.colorControlContainerPanel = new System.Windows.Forms.Panel();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.textInfo = new System.Windows.Forms.RichTextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.colorDialog = new System.Windows.Forms.ColorDialog();
			this.advancedGroup = new IconDeveloper.CollapsibleGroupBox();
			this.advancedSplit = new System.Windows.Forms.SplitContainer();
			this.luminanceUpDown = new System.Windows.Forms.NumericUpDown();
			this.saturationUpDown = new System.Windows.Forms.NumericUpDown();
			this.saturationLabel = new System.Windows.Forms.Label();
			this.luminanceLabel = new System.Windows.Forms.Label();
			this.saturationTrackBar = new System.Windows.Forms.TrackBar();
			this.luminanceTrackBar = new System.Windows.Forms.TrackBar();
			this.totalBlueUpDown = new System.Windows.Forms.NumericUpDown();
			this.totalGreenUpDown = new System.Windows.Forms.NumericUpDown();
			this.totalRedUpDown = new System.Windows.Forms.NumericUpDown();
			this.redLabel = new System.Windows.Forms.Label();
			this.blueLabel = new System.Windows.Forms.Label();
			this.blueTrackBar = new System.Windows.Forms.TrackBar();
			this.greenTrackBar = new System.Windows.Forms.TrackBar();
			this.greenLabel = new System.Windows.Forms.Label();
			this.redTrackBar = new System.Windows.Forms.TrackBar();
			this.horizontalColorBarHue = new IconDeveloper.HorizontalColorBar();
			this.eyeDropper = new IconDeveloper.EyeDropper();
			this.trackingBarDecorator = new IconDeveloper.TrackingBar();
			this.horizontalColorBar = new IconDeveloper.HorizontalColorBar();
			this.colorSelectionGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.blueUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.greenUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.redUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorDisplayBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorSelectionBar)).BeginInit();
			this.shiftHueGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hueShiftBar)).BeginInit();
			this.granularityGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.granularityBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.previewPanel)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			this.colorControlContainerPanel.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.advancedGroup.SuspendLayout();
			this.advancedSplit.Panel1.SuspendLayout();
			this.advancedSplit.Panel2.SuspendLayout();
			this.advancedSplit.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.luminanceUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.saturationUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.saturationTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luminanceTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.totalBlueUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.totalGreenUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.totalRedUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.blueTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.greenTrackBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.redTrackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// colorSelectionGroup
			// 
			this.colorSelectionGroup.BackColor = System.Drawing.Color.Transparent;
			this.colorSelectionGroup.Controls.Add(this.eyeDropper);
			this.colorSelectionGroup.Controls.Add(this.blueUpDown);
			this.colorSelectionGroup.Controls.Add(this.greenUpDown);
			this.colorSelectionGroup.Controls.Add(this.redUpDown);
			this.colorSelectionGroup.Controls.Add(this.blueValueLabel);
			this.colorSelectionGroup.Controls.Add(this.greenValueLabel);
			this.colorSelectionGroup.Controls.Add(this.redValueLabel);
			this.colorSelectionGroup.Controls.Add(this.rangeLabel);
			this.colorSelectionGroup.Controls.Add(this.trackingBarDecorator);
			this.colorSelectionGroup.Controls.Add(this.colorDisplayBox);
			this.colorSelectionGroup.Controls.Add(this.horizontalColorBar);
			this.colorSelectionGroup.Controls.Add(this.colorSelectionBar);
			resources.ApplyResources(this.colorSelectionGroup, "colorSelectionGroup");
			this.colorSelectionGroup.MinimumSize = new System.Drawing.Size(386, 0);
			this.colorSelectionGroup.Name = "colorSelectionGroup";
			this.colorSelectionGroup.TabStop = false;
			// 
			// blueUpDown
			// 
			resources.ApplyResources(this.blueUpDown, "blueUpDown");
			this.blueUpDown.Maximum = new decimal(new int[] {
																255,
																0,
																0,
																0});
			this.blueUpDown.Name = "blueUpDown";
			this.blueUpDown.Value = new decimal(new int[] {
															  255,
															  0,
															  0,
															  0});
			this.blueUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
			this.blueUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// greenUpDown
			// 
			resources.ApplyResources(this.greenUpDown, "greenUpDown");
			this.greenUpDown.Maximum = new decimal(new int[] {
																 255,
																 0,
																 0,
																 0});
			this.greenUpDown.Name = "greenUpDown";
			this.greenUpDown.Value = new decimal(new int[] {
															   255,
															   0,
															   0,
															   0});
			this.greenUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
			this.greenUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// redUpDown
			// 
			resources.ApplyResources(this.redUpDown, "redUpDown");
			this.redUpDown.Maximum = new decimal(new int[] {
															   255,
															   0,
															   0,
															   0});
			this.redUpDown.Name = "redUpDown";
			this.redUpDown.Value = new decimal(new int[] {
															 255,
															 0,
															 0,
															 0});
			this.redUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
			this.redUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// blueValueLabel
			// 
			resources.ApplyResources(this.blueValueLabel, "blueValueLabel");
			this.blueValueLabel.Name = "blueValueLabel";
			// 
			// greenValueLabel
			// 
			resources.ApplyResources(this.greenValueLabel, "greenValueLabel");
			this.greenValueLabel.Name = "greenValueLabel";
			// 
			// redValueLabel
			// 
			resources.ApplyResources(this.redValueLabel, "redValueLabel");
			this.redValueLabel.Name = "redValueLabel";
			// 
			// rangeLabel
			// 
			resources.ApplyResources(this.rangeLabel, "rangeLabel");
			this.rangeLabel.BackColor = System.Drawing.Color.Transparent;
			this.rangeLabel.Name = "rangeLabel";
			// 
			// colorDisplayBox
			// 
			this.colorDisplayBox.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.colorDisplayBox, "colorDisplayBox");
			this.colorDisplayBox.Name = "colorDisplayBox";
			this.colorDisplayBox.TabStop = false;
			// 
			// colorSelectionBar
			// 
			resources.ApplyResources(this.colorSelectionBar, "colorSelectionBar");
			this.colorSelectionBar.Maximum = 359;
			this.colorSelectionBar.Name = "colorSelectionBar";
			this.colorSelectionBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.colorSelectionBar.Value = 179;
			this.colorSelectionBar.ValueChanged += new System.EventHandler(this.OnColorSelectionValueChanged);
			this.colorSelectionBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// shiftHueGroup
			// 
			this.shiftHueGroup.BackColor = System.Drawing.Color.Transparent;
			this.shiftHueGroup.Controls.Add(this.horizontalColorBarHue);
			this.shiftHueGroup.Controls.Add(this.hueShiftBar);
			resources.ApplyResources(this.shiftHueGroup, "shiftHueGroup");
			this.shiftHueGroup.MinimumSize = new System.Drawing.Size(386, 0);
			this.shiftHueGroup.Name = "shiftHueGroup";
			this.shiftHueGroup.TabStop = false;
			// 
			// hueShiftBar
			// 
			resources.ApplyResources(this.hueShiftBar, "hueShiftBar");
			this.hueShiftBar.Maximum = 359;
			this.hueShiftBar.Name = "hueShiftBar";
			this.hueShiftBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.hueShiftBar.ValueChanged += new System.EventHandler(this.OnHueValueChanged);
			this.hueShiftBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// granularityGroup
			// 
			this.granularityGroup.BackColor = System.Drawing.Color.Transparent;
			this.granularityGroup.Controls.Add(this.moreColorsLabel);
			this.granularityGroup.Controls.Add(this.fewerColorsLabel);
			this.granularityGroup.Controls.Add(this.granularityBar);
			resources.ApplyResources(this.granularityGroup, "granularityGroup");
			this.granularityGroup.MinimumSize = new System.Drawing.Size(386, 0);
			this.granularityGroup.Name = "granularityGroup";
			this.granularityGroup.TabStop = false;
			// 
			// moreColorsLabel
			// 
			resources.ApplyResources(this.moreColorsLabel, "moreColorsLabel");
			this.moreColorsLabel.Name = "moreColorsLabel";
			// 
			// fewerColorsLabel
			// 
			resources.ApplyResources(this.fewerColorsLabel, "fewerColorsLabel");
			this.fewerColorsLabel.Name = "fewerColorsLabel";
			// 
			// granularityBar
			// 
			resources.ApplyResources(this.granularityBar, "granularityBar");
			this.granularityBar.Maximum = 100;
			this.granularityBar.Minimum = 1;
			this.granularityBar.Name = "granularityBar";
			this.granularityBar.TickStyle = System.Windows.Forms.TickStyle.None;
			this.granularityBar.Value = 100;
			this.granularityBar.ValueChanged += new System.EventHandler(this.OnGranularityValueChanged);
			this.granularityBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// resetButton
			// 
			resources.ApplyResources(this.resetButton, "resetButton");
			this.resetButton.Name = "resetButton";
			this.resetButton.UseVisualStyleBackColor = true;
			this.resetButton.Click += new System.EventHandler(this.OnResetClick);
			// 
			// applyButton
			// 
			resources.ApplyResources(this.applyButton, "applyButton");
			this.applyButton.Name = "applyButton";
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Click += new System.EventHandler(this.OnApplyClick);
			// 
			// previewPanel
			// 
			resources.ApplyResources(this.previewPanel, "previewPanel");
			this.previewPanel.Name = "previewPanel";
			this.tableLayoutPanel.SetRowSpan(this.previewPanel, 2);
			this.previewPanel.TabStop = false;
			this.previewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPreviewPaint);
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
			this.tableLayoutPanel.Controls.Add(this.advancedGroup, 1, 2);
			this.tableLayoutPanel.Controls.Add(this.colorControlContainerPanel, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.previewPanel, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.textInfo, 0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// colorControlContainerPanel
			// 
			resources.ApplyResources(this.colorControlContainerPanel, "colorControlContainerPanel");
			this.colorControlContainerPanel.Controls.Add(this.buttonPanel);
			this.colorControlContainerPanel.Controls.Add(this.shiftHueGroup);
			this.colorControlContainerPanel.Controls.Add(this.granularityGroup);
			this.colorControlContainerPanel.Controls.Add(this.colorSelectionGroup);
			this.colorControlContainerPanel.Name = "colorControlContainerPanel";
			this.tableLayoutPanel.SetRowSpan(this.colorControlContainerPanel, 2);
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.resetButton);
			this.buttonPanel.Controls.Add(this.applyButton);
			resources.ApplyResources(this.buttonPanel, "buttonPanel");
			this.buttonPanel.Name = "buttonPanel";
			// 
			// textInfo
			// 
			this.textInfo.BackColor = System.Drawing.SystemColors.Control;
			this.textInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textInfo.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources(this.textInfo, "textInfo");
			this.textInfo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.textInfo.Name = "textInfo";
			this.textInfo.ReadOnly = true;
			// 
			// colorDialog
			// 
			this.colorDialog.AnyColor = true;
			this.colorDialog.Color = System.Drawing.SystemColors.Control;
			this.colorDialog.ShowHelp = true;
			// 
			// advancedGroup
			// 
			this.advancedGroup.Animated = false;
			this.advancedGroup.AnimationSpeed = 0;
			this.advancedGroup.Collapsed = false;
			this.advancedGroup.Controls.Add(this.advancedSplit);
			resources.ApplyResources(this.advancedGroup, "advancedGroup");
			this.advancedGroup.MinimumSize = new System.Drawing.Size(386, 15);
			this.advancedGroup.Name = "advancedGroup";
			this.advancedGroup.TabStop = false;
			// 
			// advancedSplit
			// 
			resources.ApplyResources(this.advancedSplit, "advancedSplit");
			this.advancedSplit.Name = "advancedSplit";
			// 
			// advancedSplit.Panel1
			// 
			this.advancedSplit.Panel1.Controls.Add(this.luminanceUpDown);
			this.advancedSplit.Panel1.Controls.Add(this.saturationUpDown);
			this.advancedSplit.Panel1.Controls.Add(this.saturationLabel);
			this.advancedSplit.Panel1.Controls.Add(this.luminanceLabel);
			this.advancedSplit.Panel1.Controls.Add(this.saturationTrackBar);
			this.advancedSplit.Panel1.Controls.Add(this.luminanceTrackBar);
			// 
			// advancedSplit.Panel2
			// 
			this.advancedSplit.Panel2.Controls.Add(this.totalBlueUpDown);
			this.advancedSplit.Panel2.Controls.Add(this.totalGreenUpDown);
			this.advancedSplit.Panel2.Controls.Add(this.totalRedUpDown);
			this.advancedSplit.Panel2.Controls.Add(this.redLabel);
			this.advancedSplit.Panel2.Controls.Add(this.blueLabel);
			this.advancedSplit.Panel2.Controls.Add(this.blueTrackBar);
			this.advancedSplit.Panel2.Controls.Add(this.greenTrackBar);
			this.advancedSplit.Panel2.Controls.Add(this.greenLabel);
			this.advancedSplit.Panel2.Controls.Add(this.redTrackBar);
			// 
			// luminanceUpDown
			// 
			resources.ApplyResources(this.luminanceUpDown, "luminanceUpDown");
			this.luminanceUpDown.Maximum = new decimal(new int[] {
																	 50,
																	 0,
																	 0,
																	 0});
			this.luminanceUpDown.Minimum = new decimal(new int[] {
																	 50,
																	 0,
																	 0,
																	 -2147483648});
			this.luminanceUpDown.Name = "luminanceUpDown";
			this.luminanceUpDown.ValueChanged += new System.EventHandler(this.OnLuminanceUpDownChanged);
			this.luminanceUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// saturationUpDown
			// 
			resources.ApplyResources(this.saturationUpDown, "saturationUpDown");
			this.saturationUpDown.Maximum = new decimal(new int[] {
																	  50,
																	  0,
																	  0,
																	  0});
			this.saturationUpDown.Minimum = new decimal(new int[] {
																	  50,
																	  0,
																	  0,
																	  -2147483648});
			this.saturationUpDown.Name = "saturationUpDown";
			this.saturationUpDown.ValueChanged += new System.EventHandler(this.OnSaturationUpDownChanged);
			this.saturationUpDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// saturationLabel
			// 
			resources.ApplyResources(this.saturationLabel, "saturationLabel");
			this.saturationLabel.Name = "saturationLabel";
			// 
			// luminanceLabel
			// 
			resources.ApplyResources(this.luminanceLabel, "luminanceLabel");
			this.luminanceLabel.Name = "luminanceLabel";
			// 
			// saturationTrackBar
			// 
			resources.ApplyResources(this.saturationTrackBar, "saturationTrackBar");
			this.saturationTrackBar.LargeChange = 10;
			this.saturationTrackBar.Maximum = 50;
			this.saturationTrackBar.Minimum = -50;
			this.saturationTrackBar.Name = "saturationTrackBar";
			this.saturationTrackBar.SmallChange = 5;
			this.saturationTrackBar.TickFrequency = 10;
			this.saturationTrackBar.ValueChanged += new System.EventHandler(this.OnSaturationValueChanged);
			this.saturationTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// luminanceTrackBar
			// 
			resources.ApplyResources(this.luminanceTrackBar, "luminanceTrackBar");
			this.luminanceTrackBar.LargeChange = 10;
			this.luminanceTrackBar.Maximum = 50;
			this.luminanceTrackBar.Minimum = -50;
			this.luminanceTrackBar.Name = "luminanceTrackBar";
			this.luminanceTrackBar.SmallChange = 5;
			this.luminanceTrackBar.TickFrequency = 10;
			this.luminanceTrackBar.ValueChanged += new System.EventHandler(this.OnLuminanceValueChanged);
			this.luminanceTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// totalBlueUpDown
			// 
			resources.ApplyResources(this.totalBlueUpDown, "totalBlueUpDown");
			this.totalBlueUpDown.Maximum = new decimal(new int[] {
																	 180,
																	 0,
																	 0,
																	 0});
			this.totalBlueUpDown.Minimum = new decimal(new int[] {
																	 180,
																	 0,
																	 0,
																	 -2147483648});
			this.totalBlueUpDown.Name = "totalBlueUpDown";
			this.totalBlueUpDown.ValueChanged += new System.EventHandler(this.OnTotalBlueUpDownChanged);
			// 
			// totalGreenUpDown
			// 
			resources.ApplyResources(this.totalGreenUpDown, "totalGreenUpDown");
			this.totalGreenUpDown.Maximum = new decimal(new int[] {
																	  180,
																	  0,
																	  0,
																	  0});
			this.totalGreenUpDown.Minimum = new decimal(new int[] {
																	  180,
																	  0,
																	  0,
																	  -2147483648});
			this.totalGreenUpDown.Name = "totalGreenUpDown";
			this.totalGreenUpDown.ValueChanged += new System.EventHandler(this.OnTotalGreenUpDownChanged);
			// 
			// totalRedUpDown
			// 
			resources.ApplyResources(this.totalRedUpDown, "totalRedUpDown");
			this.totalRedUpDown.Maximum = new decimal(new int[] {
																	180,
																	0,
																	0,
																	0});
			this.totalRedUpDown.Minimum = new decimal(new int[] {
																	180,
																	0,
																	0,
																	-2147483648});
			this.totalRedUpDown.Name = "totalRedUpDown";
			this.totalRedUpDown.ValueChanged += new System.EventHandler(this.OnTotalRedUpDownChanged);
			// 
			// redLabel
			// 
			resources.ApplyResources(this.redLabel, "redLabel");
			this.redLabel.Name = "redLabel";
			// 
			// blueLabel
			// 
			resources.ApplyResources(this.blueLabel, "blueLabel");
			this.blueLabel.Name = "blueLabel";
			// 
			// blueTrackBar
			// 
			resources.ApplyResources(this.blueTrackBar, "blueTrackBar");
			this.blueTrackBar.LargeChange = 25;
			this.blueTrackBar.Maximum = 180;
			this.blueTrackBar.Minimum = -180;
			this.blueTrackBar.Name = "blueTrackBar";
			this.blueTrackBar.SmallChange = 10;
			this.blueTrackBar.TickFrequency = 36;
			this.blueTrackBar.ValueChanged += new System.EventHandler(this.OnBlueValueChanged);
			this.blueTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// greenTrackBar
			// 
			resources.ApplyResources(this.greenTrackBar, "greenTrackBar");
			this.greenTrackBar.LargeChange = 25;
			this.greenTrackBar.Maximum = 180;
			this.greenTrackBar.Minimum = -180;
			this.greenTrackBar.Name = "greenTrackBar";
			this.greenTrackBar.SmallChange = 10;
			this.greenTrackBar.TickFrequency = 36;
			this.greenTrackBar.ValueChanged += new System.EventHandler(this.OnGreenValueChanged);
			this.greenTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// greenLabel
			// 
			resources.ApplyResources(this.greenLabel, "greenLabel");
			this.greenLabel.Name = "greenLabel";
			// 
			// redTrackBar
			// 
			resources.ApplyResources(this.redTrackBar, "redTrackBar");
			this.redTrackBar.LargeChange = 25;
			this.redTrackBar.Maximum = 180;
			this.redTrackBar.Minimum = -180;
			this.redTrackBar.Name = "redTrackBar";
			this.redTrackBar.SmallChange = 10;
			this.redTrackBar.TickFrequency = 36;
			this.redTrackBar.ValueChanged += new System.EventHandler(this.OnRedValueChanged);
			this.redTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnColorShiftControlMouseUp);
			// 
			// horizontalColorBarHue
			// 
			resources.ApplyResources(this.horizontalColorBarHue, "horizontalColorBarHue");
			this.horizontalColorBarHue.Name = "horizontalColorBarHue";
			this.horizontalColorBarHue.ShiftHueAmount = -20F;
			// 
			// eyeDropper
			// 
			resources.ApplyResources(this.eyeDropper, "eyeDropper");
			this.eyeDropper.Name = "eyeDropper";
			this.toolTip.SetToolTip(this.eyeDropper, resources.GetString("eyeDropper.ToolTip"));
			this.eyeDropper.UseVisualStyleBackColor = true;
			this.eyeDropper.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnEyeDropperSampleColorChanged);
			// 
			// trackingBarDecorator
			// 
			resources.ApplyResources(this.trackingBarDecorator, "trackingBarDecorator");
			this.trackingBarDecorator.BackColor = System.Drawing.Color.Transparent;
			this.trackingBarDecorator.LeftBound = 0F;
			this.trackingBarDecorator.Name = "trackingBarDecorator";
			this.trackingBarDecorator.RightBound = 376F;
			this.trackingBarDecorator.TabStop = false;
			this.trackingBarDecorator.TrackingBarColor = System.Drawing.SystemColors.MenuHighlight;
			// 
			// horizontalColorBar
			// 
			resources.ApplyResources(this.horizontalColorBar, "horizontalColorBar");
			this.horizontalColorBar.Name = "horizontalColorBar";
			this.horizontalColorBar.ShiftHueAmount = -20F;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.DoubleBuffered = true;
			this.Name = "ImageColorEditor";
			this.colorSelectionGroup.ResumeLayout(false);
			this.colorSelectionGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.blueUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.greenUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.redUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorDisplayBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorSelectionBar)).EndInit();
			this.shiftHueGroup.ResumeLayout(false);
			this.shiftHueGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.hueShiftBar)).EndInit();
			this.granularityGroup.ResumeLayout(false);
			this.granularityGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.granularityBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.previewPanel)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			this.colorControlContainerPanel.ResumeLayout(false);
			this.buttonPanel.ResumeLayout(false);
			this.advancedGroup.ResumeLayout(false);
			this.advancedSplit.Panel1.ResumeLayout(false);
			this.advancedSplit.Panel1.PerformLayout();
			this.advancedSplit.Panel2.ResumeLayout(false);
			this.advancedSplit.Panel2.PerformLayout();
			this.advancedSplit.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.luminanceUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.saturationUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.saturationTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luminanceTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.totalBlueUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.totalGreenUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.totalRedUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.blueTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.greenTrackBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.redTrackBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public ImageColorEditor()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

            // Built at run time and placed over the preview's top-left corner at (3, 3).
            Button changeBackgroundColorButton = new Button();
            changeBackgroundColorButton.AutoSize = true;
            changeBackgroundColorButton.Name = "changeBackgroundColorButton";
            changeBackgroundColorButton.Text = "Change Background Color";
            previewPanel.Controls.Add(changeBackgroundColorButton);
            changeBackgroundColorButton.Location = new Point(3, 3);
            changeBackgroundColorButton.Click += OnChangeBackgroundColorClick;

			// Syncs the decorator with the designer defaults before any event fires. With
			// granularity 100 and selection 179, range is 360, so the left bound drops below zero
			// and becomes 0 and the right reaches 359 and becomes 1: the whole bar.
			ResizeRangeBar();

			Color baseColor = new HSLRGB(180f, .5f, .5f).Color;
			// The handlers are detached so these writes do not move colorSelectionBar away from
			// its designer value.
			this.blueUpDown.ValueChanged -= new System.EventHandler(this.OnRgbValueChanged);
			this.blueUpDown.Value = baseColor.B;
			this.blueUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
			this.greenUpDown.ValueChanged -= new System.EventHandler(this.OnRgbValueChanged);
			this.greenUpDown.Value = baseColor.G;
			this.greenUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
			this.redUpDown.ValueChanged -= new System.EventHandler(this.OnRgbValueChanged);
			this.redUpDown.Value = baseColor.R;
			this.redUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);

			this._valueChangedTimer = new Timer();
			// A 200 ms delay after mouse-up before a preview is rendered.
			this._valueChangedTimer.Interval = 200;
			this._valueChangedTimer.Tick += new EventHandler(OnTimerTick);

			this._editingResult = new ImageEditingResult();
			// Prefixes the info text with a resource string; the box is then doubled in height to
			// fit it.
			textInfo.Text = textInfo.Text.Insert(0, String.Format("{0}  ", Properties.Resources.PreviewFeatureRequiresRegisteredVersion));
			textInfo.Height *= 2;
		}

        private void OnChangeBackgroundColorClick(object sender, System.EventArgs e)
        {
            // Only an OK result changes anything; cancelling keeps the current background.
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                previewPanel.BackColor = colorDialog.Color;
                // A child's BackColor follows its parent's unless it is set explicitly, so the
                // button is pinned to the system color to keep it from taking the chosen preview
                // color.
                if (sender is Button)
                {
                    (sender as Button).BackColor = SystemColors.Control;
                }
            }
        }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Computed here because the preview panel has its laid-out size only once the control
			// loads.
			this._imageDisplayRect = GetImageDisplayRect();

			// hack to fix default un-collapsing bug
			bool animated = this.advancedGroup.Animated;
			// Collapses the advanced group with animation turned off, then restores the previous
			// Animated setting.
			this.advancedGroup.Animated = false;
			this.advancedGroup.Collapsed = true;
			this.advancedGroup.Animated = animated;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
			this._imageDisplayRect = GetImageDisplayRect();
		}

		private Image CreateColorBitmap(Color color, int width, int height)
		{
			// The caller owns the returned bitmap; OnEyeDropperSampleColorChanged disposes the
			// previous one before it assigns a new one.
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				using (SolidBrush sb = new SolidBrush(color))
				{
					g.FillRectangle(sb, 0, 0, width, height);
					g.DrawRectangle(Pens.White, 0, 0, width, height);
				}
			}
			return bitmap;
		}

		private void OnRgbValueChanged(object sender, EventArgs e)
		{
			this._setRgbValues = false;
			// GetHue returns degrees in [0, 360), and truncation gives 0 to 359, the bar's range.
			// For example, (255, 128, 0) has hue 30.1, which sets the bar to 30. Setting the bar
			// raises OnColorSelectionValueChanged only if the value differs.
			colorSelectionBar.Value = (int)Color.FromArgb((int)this.redUpDown.Value,
												  (int)this.greenUpDown.Value,
												  (int)this.blueUpDown.Value).GetHue();
			this._setRgbValues = true;
		}

		private void OnColorSelectionValueChanged(object sender, EventArgs e)
		{
			// The hue colour bar is offset to the selected hue; then the decorator and _baseColors
			// are rebuilt, and the middle colour of the new range is written to the RGB up-downs.
			horizontalColorBarHue.ShiftHueAmount = colorSelectionBar.Value;
			ResizeRangeBar();
			SetColorRange();
			// Index Length / 2 picks the middle of the range; for 5 colors that is index 2.
			Color baseColor = this._baseColors[this._baseColors.Length / 2];
			if(this._setRgbValues)
			{
				SetRgbUpDownValues(baseColor);
			}
		}

		private void SetColorRange()
		{
			int minRange = 0;
			int maxRange = colorSelectionBar.Maximum;
			// Truncated half-width of the range in bar units. With granularity 20 and selection
			// 100: 359 × 0.2 / 2 = 35.9, so halfRange is 35 and the range is 65 to 135.
			int halfRange = (int)((double)colorSelectionBar.Maximum *
											((double)granularityBar.Value / 100.0) / 2.0);

			// An end that would pass the bar limit is clamped to that limit, not wrapped around
			// the hue circle. With selection 20 and halfRange 35 the range becomes 0 to 55.
			if(colorSelectionBar.Value - halfRange >= colorSelectionBar.Minimum)
			{
				minRange = colorSelectionBar.Value - halfRange;
			}

			if(colorSelectionBar.Value + halfRange <= colorSelectionBar.Maximum)
			{
				maxRange = colorSelectionBar.Value + halfRange;
			}

			this._baseColors = horizontalColorBar.GetColorsInRange(minRange, maxRange);
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			// Stopped first so a timer cannot tick again while the adjustment runs.
			this._valueChangedTimer.Stop();
			this.Cursor = Cursors.WaitCursor;
			this.AdjustImageWithAllSettings();
			this.Cursor = Cursors.Default;
		}

		private void OnHueValueChanged(object sender, EventArgs e)
		{
			// Only records the target color; the image changes only when a mouse-up restarts the
			// timer.
			_shiftColor = horizontalColorBarHue.GetColorAtValue(hueShiftBar.Value);
		}

		private void OnGranularityValueChanged(object sender, EventArgs e)
		{
			ResizeRangeBar();
			SetColorRange();
			// Unlike the selection handler, this reads _baseColors only when the up-downs are to
			// be updated.
			if(this._setRgbValues)
			{
				Color baseColor = this._baseColors[this._baseColors.Length / 2];
				SetRgbUpDownValues(baseColor);
			}
		}

		private void SetRgbUpDownValues(Color color)
		{
			// Each up-down is written with OnRgbValueChanged detached; otherwise it would set
			// colorSelectionBar from this color's hue and call back into this path.
			this.blueUpDown.ValueChanged -= new System.EventHandler(this.OnRgbValueChanged);
			this.blueUpDown.Value = color.B;
			this.blueUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
			this.greenUpDown.ValueChanged -= new System.EventHandler(this.OnRgbValueChanged);
			this.greenUpDown.Value = color.G;
			this.greenUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
			this.redUpDown.ValueChanged -= new System.EventHandler(this.OnRgbValueChanged);
			this.redUpDown.Value = color.R;
			this.redUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
		}

		private void ResizeRangeBar()
		{
			// Uses Maximum + 1 (360) without truncation, unlike SetColorRange. With granularity 20
			// and selection 100, range is 72, the left bound is 64 / 359 ≈ 0.178 and the right is
			// (136 + 1) / 359 ≈ 0.382.
			float range = (float)granularityBar.Value / 100.0f * (float)(colorSelectionBar.Maximum + 1);

			float leftBound = colorSelectionBar.Value - (range / 2);
			if(leftBound > 0)
			{
				leftBound /= (float)colorSelectionBar.Maximum;
			}
			else
			{
				leftBound = 0;
			}

			float rightBound = colorSelectionBar.Value + (range / 2);
			if(rightBound < colorSelectionBar.Maximum)
			{
				rightBound++;
				rightBound /= (float)colorSelectionBar.Maximum;
			}
			else
			{
				rightBound = 1;
			}

			this.trackingBarDecorator.SuspendLayout();
			this.trackingBarDecorator.LeftBound = leftBound;
			this.trackingBarDecorator.RightBound = rightBound;
			this.trackingBarDecorator.ResumeLayout(true);
		}

		private void OnResetClick(object sender, EventArgs e)
		{
			// Stops a pending tick so an earlier preview cannot overwrite the reset.
			_valueChangedTimer.Stop();
			if(_adjustedImage != null)
			{
				_adjustedImage.Dispose();
			}

			if(_baseImage != null)
			{
				// Fresh copy of the base image; with no base image the preview is cleared.
				_adjustedImage = _baseImage.Clone() as Image;
			}
			else
			{
				_adjustedImage = null;
			}
			
			this._shiftColor = Color.Empty;
			// Only the edit amounts go back to zero; the selected hue, granularity and RGB
			// up-downs keep their values. Controls are set silently so no mirror handler runs.
			ResetTrackBar(this.hueShiftBar, new EventHandler(this.OnHueValueChanged), 0);
			ResetTrackBar(this.saturationTrackBar, new EventHandler(this.OnSaturationValueChanged), 0);
			ResetTrackBar(this.luminanceTrackBar, new EventHandler(this.OnLuminanceValueChanged), 0);
			ResetTrackBar(this.redTrackBar, new EventHandler(this.OnRedValueChanged), 0);
			ResetTrackBar(this.greenTrackBar, new EventHandler(this.OnGreenValueChanged), 0);
			ResetTrackBar(this.blueTrackBar, new EventHandler(this.OnBlueValueChanged), 0);
			ResetUpDown(this.luminanceUpDown, new EventHandler(this.OnLuminanceUpDownChanged), 0);
			ResetUpDown(this.saturationUpDown, new EventHandler(this.OnSaturationUpDownChanged), 0);
			ResetUpDown(this.totalBlueUpDown, new EventHandler(this.OnTotalBlueUpDownChanged), 0);
			ResetUpDown(this.totalGreenUpDown, new EventHandler(this.OnTotalGreenUpDownChanged), 0);
			ResetUpDown(this.totalRedUpDown, new EventHandler(this.OnTotalRedUpDownChanged), 0);
			this.applyButton.Enabled = false;
			this.Dirty = false;
			this.previewPanel.Invalidate();
		}

		private void ResetTrackBar(TrackBar trackBar, EventHandler valueChangedEventHandler, int defaultValue)
		{
			// Removing a new delegate instance works because delegates with the same target and
			// method compare equal.
			trackBar.ValueChanged -= valueChangedEventHandler;
			trackBar.Value = defaultValue;
			trackBar.ValueChanged += valueChangedEventHandler;
		}

		private void ResetUpDown(NumericUpDown upDown, EventHandler valueChangedEventHandler, int value)
		{
			upDown.ValueChanged -= valueChangedEventHandler;
			upDown.Value = value;
			upDown.ValueChanged += valueChangedEventHandler;
		}

		public void Apply()
		{
			// Lets a host apply the previewed changes without a button click.
			OnApplyClick(this, EventArgs.Empty);
		}

		private void OnApplyClick(object sender, EventArgs e)
		{
			// Tells the BaseImage setter to raise its "BaseImage" notification for this
			// assignment.
			_apply = true;
			// The preview is cloned into a new base image and then disposed. The clone is a new
			// reference, so the setter's same-reference check lets it through.
			using(Image image = (this._adjustedImage))
			{
				this.BaseImage = image.Clone() as Image;
			}

			applyButton.Enabled = false;
			Dirty = false;
		}

		/// <summary>
		/// Adjusts the color filters for the image.
		/// </summary>
		/// <param name="toAdjust"></param>
		/// <param name="edits"></param>
		/// <returns></returns>
		public static unsafe Bitmap AdjustImage(Bitmap toAdjust, ImageEditingResult edits)
		{
			if(toAdjust == null)
			{
				throw new ArgumentNullException("toAdjust");
			}

			// The bitmap is locked as 32bpp ARGB, so each pixel is 4 bytes in memory order blue,
			// green, red, alpha. The loop walks Height × Width pixels as one contiguous run.
			System.Drawing.Imaging.BitmapData bmpData =
				toAdjust.LockBits(new Rectangle(new Point(0, 0), toAdjust.Size),
				System.Drawing.Imaging.ImageLockMode.ReadWrite,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			bool shifting = edits.ShiftColor != Color.Empty;
			try
			{
				int bytesPerPixel = 4;

				// Get the starting pointer to the bits to be changed.
				byte* pPixel = (byte*)(void*)bmpData.Scan0;

				// For each pixel, check to see if the color needs changing.
				for(int i = 0; i < bmpData.Height * bmpData.Width; i++)
				{
					Color color = Color.FromArgb(*(pPixel+3), *(pPixel+2), *(pPixel+1), *(pPixel+0));
					HSLRGB hslColor = new HSLRGB(color);

					// Channel offsets are added and clamped to 0..255, so red 200 with an offset
					// of +100 gives 255.
					hslColor.Red = (byte)SetHslProperty(edits.Red, hslColor.Red, 0, 255);
					hslColor.Green = (byte)SetHslProperty(edits.Green, hslColor.Green, 0, 255);
					hslColor.Blue = (byte)SetHslProperty(edits.Blue, hslColor.Blue, 0, 255);

					// If we're replacing colors
					if(shifting && color != Color.Empty && color != Color.Transparent &&
						color != Color.Black && color != Color.White)
					{
						// A pixel is checked against the base colors after its channel offsets are
						// applied.
						foreach(Color c in edits.BaseColors)
						{
							HSLRGB baseColor = new HSLRGB(c);
							// A hue within 5 degrees of a base color counts as a match; break
							// stops at the first match.
							if(Math.Abs(hslColor.Hue - baseColor.Hue) < 5)
							{
								float hue = hslColor.Hue;
								// New hue = 2 × hue − shift hue; hue 100 with a shift hue of 40
								// gives 160. With hues in 0..360 the result lies in −360..720, so
								// one wrap suffices: hue 350 with shift hue 10 gives 690, then
								// 330.
								hue += (hue - new HSLRGB(edits.ShiftColor).Hue);
								if(hue < 0)
								{
									hue += 360.0f;
								}
								else if(hue > 360)
								{
									hue -= 360.0f;
								}
								hslColor.Hue = hue;
								break;
							}
						}
					}
					// Pixels with zero saturation stay gray; the others gain the delta, for
					// example +0.30 from a trackbar value of 30, clamped to 0..1.
					if (hslColor.Saturation > 0.0f)
					{
						hslColor.Saturation = SetHslProperty(edits.Saturation,
																  hslColor.Saturation,
																  0,
																  1.0f);
					}

					hslColor.Luminance = SetHslProperty(edits.Luminance,
															 hslColor.Luminance,
															 0,
															 1.0f);

					*(pPixel+2) = hslColor.Red;
					*(pPixel+1) = hslColor.Green;
					*(pPixel+0) = hslColor.Blue;

					// Get the pointer to the next pixel
					pPixel += bytesPerPixel;
				}
			}
			catch(Exception exc)
			{
				// The error is shown to the user and not rethrown; the finally block still unlocks
				// the bitmap, which is returned with its pixels changed only up to the failure.
				MessageBox.Show(exc.Message, Properties.Resources.ImageProcessingError, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				toAdjust.UnlockBits(bmpData);
			}

			// The same bitmap is modified in place and returned.
			return toAdjust;
		}

		/// <summary>
		/// Adds change to baseValue and then clamps to [minValue, maxValue]: 0.8 + 0.5 with bounds
		/// 0..1 gives 1.
		/// </summary>
		private static float SetHslProperty(float change, float baseValue, float minValue, float maxValue)
		{
			float adjustedValue = baseValue;
			adjustedValue += change;
			if(adjustedValue < minValue)
			{
				adjustedValue = minValue;
			}
			if(adjustedValue > maxValue)
			{
				adjustedValue = maxValue;
			}
			return adjustedValue;
		}

		#region Saturation
		private void OnSaturationValueChanged(object sender, EventArgs e)
		{
			saturationUpDown.ValueChanged -= new System.EventHandler(this.OnSaturationUpDownChanged);
			// Copies the trackbar value to the up-down with its handler detached, so the up-down
			// does not write back to the bar.
			saturationUpDown.Value = saturationTrackBar.Value;
			saturationUpDown.ValueChanged += new System.EventHandler(this.OnSaturationUpDownChanged);
		}
		#endregion Saturation

		private void AdjustImageWithAllSettings()
		{
			if(_baseImage == null)
			{
				return;
			}
			if(_baseColors == null)
			{
				// Builds _baseColors lazily when no selection event has filled it yet.
				SetColorRange();
			}

			this._editingResult.BaseColors = _baseColors;
			this._editingResult.ShiftColor = _shiftColor;
			// Trackbar values −50..50 become fractions −0.5..0.5; the channel offsets stay raw in
			// −180..180.
			this._editingResult.Saturation = saturationTrackBar.Value / 100.0f;
			this._editingResult.Luminance = luminanceTrackBar.Value / 100.0f;
			this._editingResult.Red = (float)redTrackBar.Value;
			this._editingResult.Green = (float)(greenTrackBar.Value);
			this._editingResult.Blue = (float)(blueTrackBar.Value);

			if (_adjustedImage != null)
			{
                _adjustedImage.Dispose();
            }
			// Every preview starts from a fresh clone of the base image, so repeated previews
			// never compound.
			_adjustedImage = this._baseImage.Clone() as Image;

			AdjustImage(_adjustedImage as Bitmap, this._editingResult);
			applyButton.Enabled = true;
			Dirty = true;
			previewPanel.Invalidate();
			if(PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs("ImageEditingResult"));
			}
		}
		#region Luminance
		private void OnLuminanceValueChanged(object sender, EventArgs e)
		{
			// The up-down is set silently; the up-down handlers set the trackbar, which mirrors
			// back here with the same value, so no loop forms.
			ResetUpDown(this.luminanceUpDown, new EventHandler(this.OnLuminanceUpDownChanged), luminanceTrackBar.Value);
		}
		#endregion Luminance

		#region Red
		private void OnRedValueChanged(object sender, EventArgs e)
		{
			ResetUpDown(this.totalRedUpDown, new EventHandler(this.OnTotalRedUpDownChanged), redTrackBar.Value);
		}
		#endregion Red

		#region Green
		private void OnGreenValueChanged(object sender, EventArgs e)
		{
			ResetUpDown(this.totalGreenUpDown, new EventHandler(this.OnTotalGreenUpDownChanged), greenTrackBar.Value);
		}
		#endregion Green

		#region Blue
		private void OnBlueValueChanged(object sender, EventArgs e)
		{
			ResetUpDown(this.totalBlueUpDown, new EventHandler(this.OnTotalBlueUpDownChanged), blueTrackBar.Value);
		}
		#endregion Blue

		#region NumericUpDowns

		private void OnSaturationUpDownChanged(object sender, EventArgs e)
		{
			// The total up-downs have no MouseUp handler, so a change made through them is
			// previewed only after a later mouse-up elsewhere.
			saturationTrackBar.Value = (int)saturationUpDown.Value;
		}

		private void OnLuminanceUpDownChanged(object sender, EventArgs e)
		{
			luminanceTrackBar.Value = (int)luminanceUpDown.Value;
		}

		private void OnTotalRedUpDownChanged(object sender, EventArgs e)
		{
			redTrackBar.Value = (int)totalRedUpDown.Value;
		}

		private void OnTotalGreenUpDownChanged(object sender, EventArgs e)
		{
			greenTrackBar.Value = (int)totalGreenUpDown.Value;
		}

		private void OnTotalBlueUpDownChanged(object sender, EventArgs e)
		{
			blueTrackBar.Value = (int)totalBlueUpDown.Value;
		}

		#endregion NumericUpDowns

		private void OnPreviewPaint(object sender, PaintEventArgs e)
		{
			// Nothing is drawn until an image is loaded.
			if(_adjustedImage == null)
			{
				return;
			}
			if(_imageDisplayRect == RectangleF.Empty)
			{
				_imageDisplayRect = GetImageDisplayRect();
			}
			
			e.Graphics.DrawImage(this._adjustedImage, this._imageDisplayRect);
		}

		// determine where to place the image to preserve aspect ratio
		private RectangleF GetImageDisplayRect()
		{
			if(_adjustedImage == null)
			{
				return RectangleF.Empty;
			}

			// try resizing the image to fit the available space
			// by the larger dimension, then try the smaller dimension
			float percent = 0.0f;
			// Scales by width when the image is wider, for its height, than the panel. Otherwise it
			// scales by height.
			if((float)_adjustedImage.Width / _adjustedImage.Height > (float)this.previewPanel.Width / this.previewPanel.Height)
			{
				percent = (float)this.previewPanel.Width / (float)_adjustedImage.Width;
			}
			else
			{
				percent = (float)this.previewPanel.Height / (float)_adjustedImage.Height;
			}
			// With a 200 × 100 image in a 300 × 300 panel, 2 > 1, so it scales by width: percent
			// 1.5 gives 300 × 150, placed at x 0 and y 75.
			float height = _adjustedImage.Height * percent;
			float width = _adjustedImage.Width * percent;

			float x = 0.0f;
			float y = 0.0f;

			// if we have to shrink the image to fit, place it
			// in the middle of the canvas
			if(height < this.previewPanel.Height)
			{
				y = (this.previewPanel.Height - height) / 2.0f;
			}
			// ditto
			if(width < this.previewPanel.Width)
			{
				x = (this.previewPanel.Width - width) / 2.0f;
			}

			return new RectangleF(x, y, width, height);
		}

		/// <summary>
		/// The three channels are set silently, then the hue bar is updated once from all three
		/// (a set that changes no value would raise no event).
		/// </summary>
		private void OnEyeDropperSampleColorChanged(object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName == "SampleColor")
			{
				// The sampled color is also painted into colorDisplayBox, replacing and disposing
				// the previous swatch.
				this._eyeDropperColor = eyeDropper.SampleColor;
				this.redUpDown.ValueChanged -= new System.EventHandler(this.OnRgbValueChanged);
				this.redUpDown.Value = this._eyeDropperColor.R;
				this.redUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
				this.greenUpDown.ValueChanged -= new System.EventHandler(this.OnRgbValueChanged);
				this.greenUpDown.Value = this._eyeDropperColor.G;
				this.greenUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
				this.blueUpDown.ValueChanged -= new System.EventHandler(this.OnRgbValueChanged);
				this.blueUpDown.Value = this._eyeDropperColor.B;
				this.blueUpDown.ValueChanged += new System.EventHandler(this.OnRgbValueChanged);
				// Runs with _setRgbValues false, so the hue bar moves while the up-downs keep the
				// exact sampled RGB.
				this.OnRgbValueChanged(this, EventArgs.Empty);
				if (colorDisplayBox.Image != null)
					colorDisplayBox.Image.Dispose();
				colorDisplayBox.Image = this.CreateColorBitmap(this._eyeDropperColor,
					colorDisplayBox.Width,
					colorDisplayBox.Height);
			}
		}

		// after changes to one of our color shift controls are made,
		// restart our timer (on mouse-up, so we don't continually
		// restart on a value-changed event)
		private void OnColorShiftControlMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stop then Start pushes the 200 ms wait back to this release.
			_valueChangedTimer.Stop();
			_valueChangedTimer.Start();
		}

		public Image BaseImage
		{
			get
			{
				return this._baseImage;
			}
			set
			{
				// Assigning the same instance again does nothing. The setter stores the reference,
				// not a copy.
				if(!System.Object.ReferenceEquals(_baseImage, value))
				{
					_valueChangedTimer.Stop();
					this.Dirty = false;
					this._baseImage = value;
					// Resets the preview to a clone of the new image and zeroes all edit amounts.
					this.OnResetClick(this, EventArgs.Empty);

					// disable out the entire UI if we don't have an image
					if(_baseImage != null)
					{
						this.tableLayoutPanel.Enabled = true;
						this._imageDisplayRect = GetImageDisplayRect();
					}
					else
					{
						this.tableLayoutPanel.Enabled = false;
						this._imageDisplayRect = RectangleF.Empty;
					}

					// ensure we're not applying unfinished changes
					if(_apply && this.PropertyChanged != null && _baseImage != null)
					{
						_apply = false;
						this.PropertyChanged(this, new PropertyChangedEventArgs("BaseImage"));
					}
					_apply = false;
				}
			}
		}

		public bool Dirty
		{
			get
			{
				return this._dirty;
			}
			private set
			{
				// The event fires only when the value actually changes.
				if(this._dirty != value)
				{
					this._dirty = value;
					if(PropertyChanged != null)
					{
						PropertyChanged(this, new PropertyChangedEventArgs("Dirty"));
					}
				}
			}
		}

		/// <summary>
		/// ImageEditingResult is a struct, so each read returns a copy of the settings used for the
		/// latest preview.
		/// </summary>
		public ImageEditingResult ImageEditingResult
		{
			get
			{
				return this._editingResult;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}

	/// <summary>
	/// Holds one preview's settings: Saturation and Luminance as fractions from −0.5 to 0.5; Red,
	/// Green and Blue as offsets from −180 to 180 added to channel bytes; ShiftColor as Color.Empty
	/// for no hue replacement; BaseColors as the candidate hue set.
	/// </summary>
	public struct ImageEditingResult
	{
		public Color[] BaseColors;
		public Color ShiftColor;
		public float Saturation;
		public float Luminance;
		public float Red;
		public float Blue;
		public float Green;
	}
}
