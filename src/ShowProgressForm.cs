using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IconDeveloper
{
    /// <summary>
    /// Window that shows a main and a status label and a progress bar.
    /// </summary>
    public class ShowProgressForm : Form
    {
        private IContainer components;
        private Label messageLabel;
        private ProgressBar progressBar;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ShowProgressForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call to increment progress...
        /// </summary>
        public void PerformStep() 
        {
            progressBar.PerformStep();

            // Once the bar is full, the form closes itself one second later so the full bar can be
            // seen. The WinForms timer ticks on the UI thread, so it can close the form directly.
            if (progressBar.Value >= progressBar.Maximum)
            {
                Timer t = new Timer();
                t.Interval = 1000;
                t.Tick += new EventHandler((sender, e) => {
                    this.Close();
                });
                // It ticks until the form has closed (a disabled form can ignore Close), then goes.
                this.FormClosed += new FormClosedEventHandler((sender, e) => t.Dispose());
                t.Start();
            }

            // Pumps messages so the bar repaints while the caller's loop keeps the UI thread busy.
            Application.DoEvents();
        }


        /// <summary>
        /// Allows user to set progress bar (used for designer generated initialization...)
        /// </summary>
        public ProgressBar ProgressBar 
        {
            set 
            {
                // The new bar takes the old bar's position, size and range so swapping it in
                // changes nothing visible.
                value.Location = progressBar.Location;
                value.Size = progressBar.Size;
                value.Maximum = progressBar.Maximum;
                value.Minimum = progressBar.Minimum;
                value.Value = progressBar.Value;
                value.Step = progressBar.Step;

                // The old bar is removed and disposed; the form owns the new one from here on.
                this.Controls.Remove(progressBar);
                progressBar.Dispose();
                progressBar = value;
                this.Controls.Add(progressBar);
            }
        }

        /// <summary>
        /// Allow user to set maximum of progress bar.
        /// </summary>
        public int ProgressBarMaximum 
        {
            get { return progressBar.Maximum; }
            set { progressBar.Maximum = value; }        
        }

        /// <summary>
        /// Allow user to set mimimum of progress bar.
        /// </summary>
        public int ProgressBarMinimum 
        {
            get { return progressBar.Minimum; }
            set { progressBar.Minimum = value; }
        }

        /// <summary>
        /// Allow user to set value of progress bar.
        /// </summary>
        public int ProgressBarValue 
        {
            get { return progressBar.Value; }
            // ProgressBar.Value throws ArgumentOutOfRangeException for values outside
            // Minimum..Maximum.
            set { progressBar.Value = value; }
        }

        /// <summary>
        /// Allow user to set step of progress bar.
        /// </summary>
        public int ProgressBarStep 
        {
            get { return progressBar.Step; }
            set { progressBar.Step = value; }
        }

        /// <summary>
        /// Allow user to set the main message label...
        /// </summary>
        public string Message
        {
            get { return messageLabel.Text; }
            set { messageLabel.Text = value; }
        }

        /// <summary>
        /// Allow user to set font to show message...
        /// </summary>
        public Font MessageFont 
        {
            get { return messageLabel.Font; }
            set { messageLabel.Font = value; }
        }

        /// <summary>
        /// Disposes any open resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Boilerplate handout code for designers...
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowProgressForm));
            this.messageLabel = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoEllipsis = true;
            resources.ApplyResources(this.messageLabel, "messageLabel");
            this.messageLabel.BackColor = System.Drawing.Color.Transparent;
            this.messageLabel.Name = "messageLabel";
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            // 
            // ShowProgressForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.messageLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ShowProgressForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
