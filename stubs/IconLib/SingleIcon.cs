// Replacement for the outside icon library (System.Drawing.IconLib): only the members the program calls.
using System.Collections.Generic;
using System.IO;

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

        /// <summary>Adds a copy of the bitmap; pixels of the transparent colour (Color.Transparent: of
        /// alpha 0) form the mask.</summary>
        public IconImage Add(Bitmap bitmap, Color transparentColor)
        {
            IconImage image = IconCodec.FromBitmap(bitmap, transparentColor);
            Add(image);
            return image;
        }

        /// <summary>Adds copies of an image and its mask (white: transparent).</summary>
        public IconImage Add(Bitmap image, Bitmap mask)
        {
            IconImage iconImage = IconCodec.FromBitmap(image, mask);
            Add(iconImage);
            return iconImage;
        }

        /// <summary>Replaces the images with those of an .ico file.</summary>
        public void Load(string fileName)
        {
            List<IconImage> images = IconCodec.ReadIco(File.ReadAllBytes(fileName));
            Clear();
            AddRange(images);
        }

        /// <summary>Writes the images, in their order, as an .ico file.</summary>
        public void Save(string fileName)
        {
            var stream = new MemoryStream();
            IconCodec.WriteIco(stream, this);
            File.WriteAllBytes(fileName, stream.ToArray());
        }
    }
}
