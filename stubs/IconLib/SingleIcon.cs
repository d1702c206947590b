// Replacement for the outside icon library (System.Drawing.IconLib): only the members the program calls.
using System.Collections.Generic;

namespace System.Drawing.IconLib
{
    /// <summary>One icon: its images at several sizes and depths.</summary>
    public class SingleIcon : List<IconImage>
    {
        public SingleIcon(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public IconImage Add(Bitmap bitmap)
        {
            return Add(bitmap, Color.Transparent);
        }

        public IconImage Add(Bitmap bitmap, Color transparentColor)
        {
            throw new NotImplementedException();
        }

        public IconImage Add(Bitmap image, Bitmap mask)
        {
            throw new NotImplementedException();
        }

        public void Load(string fileName)
        {
            throw new NotImplementedException();
        }

        public void Save(string fileName)
        {
            throw new NotImplementedException();
        }
    }
}
