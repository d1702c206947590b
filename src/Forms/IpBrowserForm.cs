using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace IconDeveloper.Forms
{
    /// <summary>
    /// Tools > Browse Icon Packager Themes: lists the themes found under the theme folder and
    /// opens the chosen one in the main window (its owner).
    /// </summary>
    public class IpBrowserForm : Form
    {
        private ListView lstThemes = new ListView();
        private Button btnOpen = new Button();

        public IpBrowserForm()
        {
            lstThemes.View = View.List;
            lstThemes.MultiSelect = false;
            lstThemes.ShowItemToolTips = true;
            lstThemes.SetBounds(12, 12, 360, 300);
            lstThemes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // Activating an item, for example by double-clicking it, opens it the same way the
            // Open button does.
            lstThemes.ItemActivate += OnOpenClick;
            foreach (string theme in IconPackagerThemeController.FindIpThemes())
            {
                ListViewItem item = lstThemes.Items.Add(Path.GetFileNameWithoutExtension(theme));
                // The Tag holds the full path that is passed to OpenMRUFile, while the item text
                // shows only the file name.
                item.Tag = theme;
                item.ToolTipText = theme;
            }

            btnOpen.Text = "Open";
            btnOpen.SetBounds(216, 320, 75, 23);
            btnOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOpen.Click += OnOpenClick;

            Button btnClose = new Button();
            btnClose.Text = "Close";
            btnClose.SetBounds(297, 320, 75, 23);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Click += delegate { this.Close(); };

            this.Text = "Icon Packager Themes";
            this.ClientSize = new Size(384, 355);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            // Open has no DialogResult, so Enter opens the selected theme and leaves the window
            // open for further choices.
            this.AcceptButton = btnOpen;
            this.CancelButton = btnClose;
            this.Controls.AddRange(new Control[] { lstThemes, btnOpen, btnClose });
        }

        private void OnOpenClick(object sender, EventArgs e)
        {
            // Nothing happens unless exactly one theme is selected and the owner implements
            // IMRUClient; a form shown without an owner never opens anything.
            IMRUClient main = this.Owner as IMRUClient;
            if (lstThemes.SelectedItems.Count == 1 && main != null)
            {
                main.OpenMRUFile((string)lstThemes.SelectedItems[0].Tag);
            }
        }
    }
}
