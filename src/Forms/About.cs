using System;
using System.Drawing;
using System.Windows.Forms;
using IconDeveloper.Properties;

namespace IconDeveloper.Forms
{
    /// <summary>
    /// Help > About: the program's name and version.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            Label text = new Label();
            // The version shown is this assembly's version.
            text.Text = String.Format("{0}\r\nVersion {1}\r\n\r\nAn editor for icons and icon libraries.",
                Resources.IconDeveloper, typeof(About).Assembly.GetName().Version);
            text.SetBounds(12, 12, 276, 70);

            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.SetBounds(213, 88, 75, 23);

            this.Text = "About " + Resources.IconDeveloper;
            this.ClientSize = new Size(300, 123);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = ok;
            // OK is both the accept and the cancel button, so Enter and Escape both close the
            // dialog.
            this.CancelButton = ok;
            this.Controls.AddRange(new Control[] { text, ok });
        }
    }
}
