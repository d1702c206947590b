#pragma warning disable 1591

namespace IconDeveloper
{
    partial class AlphaAdjustmentForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // The form owns its source image; the adjusted image stays with the caller.
                src?.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cmbColor = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.picturePanel = new System.Windows.Forms.Panel();
            this.transparencyRange = new System.Windows.Forms.TrackBar();
            this.transparencyRangeLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.transparencyRange)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(178, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnOK.Location = new System.Drawing.Point(97, 400);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOkClick);
            // 
            // cmbColor
            // 
            this.cmbColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmbColor.FormattingEnabled = true;
            this.cmbColor.Items.AddRange(new object[] { "Default Transparent", "Black", "White", "Upper Left Pixel" });
            this.cmbColor.Location = new System.Drawing.Point(50, 299);
            this.cmbColor.Name = "cmbColor";
            this.cmbColor.Size = new System.Drawing.Size(168, 21);
            this.cmbColor.TabIndex = 10;
            this.cmbColor.SelectedIndexChanged += new System.EventHandler(this.cmbColor_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(47, 283);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Choose transparent color:";
            // 
            // picturePanel
            // 
            this.picturePanel.Location = new System.Drawing.Point(12, 9);
            this.picturePanel.Name = "picturePanel";
            this.picturePanel.Size = new System.Drawing.Size(241, 268);
            this.picturePanel.TabIndex = 13;
            this.picturePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnImagePanelPaint);
            // 
            // transparencyRange
            // 
            this.transparencyRange.Enabled = false;
            this.transparencyRange.Location = new System.Drawing.Point(46, 349);
            this.transparencyRange.Maximum = 50;
            this.transparencyRange.Name = "transparencyRange";
            this.transparencyRange.Size = new System.Drawing.Size(172, 42);
            this.transparencyRange.TabIndex = 14;
            this.transparencyRange.TickFrequency = 2;
            this.transparencyRange.ValueChanged += new System.EventHandler(this.OnTransparencyRangeValueChanged);
            // 
            // transparencyRangeLabel
            // 
            this.transparencyRangeLabel.AutoSize = true;
            this.transparencyRangeLabel.Enabled = false;
            this.transparencyRangeLabel.Location = new System.Drawing.Point(47, 333);
            this.transparencyRangeLabel.Name = "transparencyRangeLabel";
            this.transparencyRangeLabel.Size = new System.Drawing.Size(172, 13);
            this.transparencyRangeLabel.TabIndex = 15;
            this.transparencyRangeLabel.Text = "Select blended transparency range";
            // 
            // AlphaAdjustmentForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(265, 434);
            this.Controls.Add(this.transparencyRangeLabel);
            this.Controls.Add(this.transparencyRange);
            this.Controls.Add(this.picturePanel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbColor);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AlphaAdjustmentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alpha";
            ((System.ComponentModel.ISupportInitialize)(this.transparencyRange)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cmbColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel picturePanel;
        private System.Windows.Forms.TrackBar transparencyRange;
        private System.Windows.Forms.Label transparencyRangeLabel;
    }
}

#pragma warning restore 1591
