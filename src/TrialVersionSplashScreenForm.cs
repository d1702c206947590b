using System;
using System.Drawing;
using System.Windows.Forms;
using IconDeveloper.Properties;

namespace IconDeveloper
{
    /// <summary>
    /// The trial notice shown modally at each start. It only informs; the trial check itself is
    /// TrialExpirationManager's.
    /// </summary>
    public class TrialVersionSplashScreenForm : Form
    {
        public TrialVersionSplashScreenForm()
        {
            Label text = new Label();
            text.Text = "This is the trial version of IconDeveloper. It may be used for 30 days "
                + "from its first start. Features marked as requiring the registered version "
                + "are not available.";
            text.SetBounds(12, 12, 336, 60);

            LinkLabel purchase = new LinkLabel();
            // The link shows the same resource URL that the click opens.
            purchase.Text = Resources.IconDeveloperPurchaseUrl;
            purchase.SetBounds(12, 78, 336, 18);
            purchase.LinkClicked += OnPurchaseClicked;

            Button ok = new Button();
            ok.Text = "Continue";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(273, 104, 75, 23);

            this.Text = Resources.IconDeveloper;
            this.ClientSize = new Size(360, 139);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = ok;
            // Continue is both the accept and the cancel button, so Enter and Escape both dismiss
            // the notice.
            this.CancelButton = ok;
            this.Controls.AddRange(new Control[] { text, purchase, ok });
        }

        private void OnPurchaseClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Starting a URL hands it to the shell's default browser. Any failure shows the
                // message below instead of escaping the click handler.
                System.Diagnostics.Process.Start(Resources.IconDeveloperPurchaseUrl);
            }
            catch
            {
                // BrowserOpenErrorFormat receives the URL as its {0}.
                MessageBox.Show(this, String.Format(Resources.BrowserOpenErrorFormat, Resources.IconDeveloperPurchaseUrl),
                    Resources.BrowserError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
