using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IconDeveloper
{
    /// <summary>
    /// A button that picks a colour from the screen: press it and drag, and the colour under the
    /// pointer becomes SampleColor at each move, raising PropertyChanged("SampleColor").
    /// </summary>
    public class EyeDropper : Button, INotifyPropertyChanged
    {
        private Color _sampleColor = Color.Empty;
        private bool _sampling;

        public EyeDropper()
        {
            this.Image = Properties.Resources.eyedropperSmall;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                _sampling = true;
                // Capture keeps mouse moves and the release coming to this button while the
                // pointer is outside it, so any point on the screen can be sampled.
                this.Capture = true;
                this.Cursor = Cursors.Cross;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_sampling)
            {
                // Mouse positions come in client coordinates, but the screen copy needs screen
                // coordinates.
                SampleColor = GetScreenColor(PointToScreen(e.Location));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_sampling)
            {
                _sampling = false;
                this.Capture = false;
                this.Cursor = Cursors.Default;
            }
        }

        private static Color GetScreenColor(Point screenPoint)
        {
            // A 1x1 bitmap takes just the screen pixel under the point, and both it and the
            // Graphics are disposed after each sample.
            using (Bitmap pixel = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(pixel))
                {
                    g.CopyFromScreen(screenPoint, Point.Empty, new Size(1, 1));
                }
                return pixel.GetPixel(0, 0);
            }
        }

        public Color SampleColor
        {
            get { return _sampleColor; }
            private set
            {
                // Only a real change raises PropertyChanged, so holding still over one pixel sends
                // no repeated events.
                if (_sampleColor != value)
                {
                    _sampleColor = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("SampleColor"));
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
