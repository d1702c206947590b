/*
 * Wraps a MultiIcon with editing operations and a saved flag. Add, AddRange, Remove, RemoveAt,
 * Clear and the image edits clear the flag, and only Save or the Saved setter set it to true. Sort
 * keeps the images inside each SingleIcon grouped by bit depth from 32 down to 4, with other
 * formats last and wider images first within each group. Save instead reorders them from 4 up to
 * 32 with InverseSort before writing, and the collection stays in that order afterwards.
 * Add(SingleIcon, int) re-sorts the whole collection, but the Bitmap overloads do not.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.IconLib;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace IconDeveloper
{
    /// <summary>
    /// Collection of icons
    /// </summary>
    public class IconCollectionManager : IEnumerable<SingleIcon>
    {
        /// <summary>
        /// Initializes a new instance of the IconCollectionManager class.
        /// </summary>
        public IconCollectionManager()
        {
            // Starts with an empty MultiIcon, and because _saved starts false a new manager
            // reports itself as unsaved.
            _collection = new MultiIcon();
        }

        /// <summary>
        /// Keeps a reference to the given MultiIcon rather than copying it, so any other holder of
        /// the same object sees changes made through this manager.
        /// </summary>
        public IconCollectionManager(MultiIcon icons)
        {
            if (icons == null)
                throw new ArgumentNullException("icons");

            _collection = icons;
        }

        /// <summary>
        /// Gets the underlying MultiIcon collection 
        /// </summary>
        public MultiIcon Collection
        {
            get { return _collection; }
        }

        /// <summary>
        /// Saves the collection to a file in the specified format.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="multiIconFormat"></param>
        public void Save(string filename, MultiIconFormat multiIconFormat)
        {
            // The reorder changes the live collection, so after Save returns the images are in
            // low-to-high bit depth order until Sort is called again.
            InverseSort();
            _collection.Save(filename, multiIconFormat);
            _saved = true;
        }

        /// <summary>
        /// Helper function to inverse sort an entire collection of icons.
        /// </summary>
        private void InverseSort()
        {
            // For each icon, the loop repeatedly removes the widest remaining image and drops it
            // into a bucket for its pixel format, until the icon is empty. It then refills the
            // icon bucket by bucket.
            for (int icon = 0; icon < _collection.Count; icon++)
            {
                // 4, 8, 24, 32
                MultiIcon temp = new MultiIcon();
                // The bucket positions 0 to 4 in temp are 4-bit, 8-bit, 24-bit, 32-bit and other.
                // The switch below picks buckets by position, so the order of these Add calls must
                // match it.
                temp.Add("4bit");
                temp.Add("8bit");
                temp.Add("24bit");
                temp.Add("32bit");
                temp.Add("other"); // this should not happen, but just in case...
                SingleIcon currentIcon = _collection[icon];
                while (currentIcon.Count > 0)
                {
                    int leftmost = 0;
                    for (int iconImage = 0; iconImage < currentIcon.Count; iconImage++)
                    {
                        // The strict comparison keeps the earliest image when widths tie, so
                        // images of equal width keep their relative order.
                        if (currentIcon[iconImage].Size.Width >
                            currentIcon[leftmost].Size.Width)
                        {
                            leftmost = iconImage;
                        }

                    }
                    IconImage myIconImage = currentIcon[leftmost];
                    int selectedIcon = 0;
                    switch (myIconImage.PixelFormat)
                    {
                        case PixelFormat.Format24bppRgb:
                            selectedIcon = 2;
                            break;
                        case PixelFormat.Format32bppArgb:
                        case PixelFormat.Format32bppRgb:
                            selectedIcon = 3;
                            break;
                        case PixelFormat.Format8bppIndexed:
                            selectedIcon = 1;
                            break;
                        // A 4-bit image leaves selectedIcon at 0, which is the 4bit bucket.
                        case PixelFormat.Format4bppIndexed:

                            break;
                        default:
                            selectedIcon = 4;
                            break;
                    }
                    // Because extraction is widest first, each bucket ends up ordered from widest
                    // to narrowest.
                    temp[selectedIcon].Add(myIconImage.Image, myIconImage.Mask);
                    currentIcon.RemoveAt(leftmost);
                }

                currentIcon.Clear();
                // Example: images 32x32 32bpp, 16x16 4bpp and 48x48 4bpp are rebuilt as 48x48
                // 4bpp, 16x16 4bpp, 32x32 32bpp.
                foreach (IconImage copy in temp[0])
                {
                    currentIcon.Add(copy.Image, copy.Mask);
                }
                foreach (IconImage copy in temp[1])
                {
                    currentIcon.Add(copy.Image, copy.Mask);
                }
                foreach (IconImage copy in temp[2])
                {
                    currentIcon.Add(copy.Image, copy.Mask);
                }
                foreach (IconImage copy in temp[3])
                {
                    currentIcon.Add(copy.Image, copy.Mask);
                }
                foreach (IconImage copy in temp[4])
                {
                    currentIcon.Add(copy.Image, copy.Mask);
                }
                temp.Clear();
                GC.Collect();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the underlying collection has been saved
        /// </summary>
        public bool Saved
        {
            // True only after Save or an explicit set. Load, Sort and changes to SelectedIndex
            // leave it unchanged.
            get { return _saved; }
            set { _saved = value; }
        }

        public int Count
        {
            get { return _collection.Count; }
        }

        /// <summary>
        /// When index equals Count, the whole icon is appended as a new entry. Otherwise each image
        /// of singleIcon is merged into the existing icon at index. In both cases every icon in the
        /// collection is then re-sorted.
        /// </summary>
        public void Add(SingleIcon singleIcon, int index)
        {
            if (singleIcon == null)
                throw new ArgumentNullException("singleIcon");
            // An index equal to Count means append, and any larger index is rejected.
            if (index > _collection.Count)
                throw new ArgumentOutOfRangeException("index");

            if (_collection.Count == index)
            {
                _collection.Insert(index, singleIcon);
            }
            else
            {
                foreach (IconImage ii in singleIcon)
                {
                    try
                    {
                        IconImage dstIconImage = null;
                        // 32bpp ARGB images are added with Color.Transparent so their alpha is
                        // kept. Every other format is added with black as its transparency color.
                        if (ii.PixelFormat == System.Drawing.Imaging.PixelFormat.Format32bppArgb)
                        {
                            dstIconImage = _collection[index].Add(ii.Image, Color.Transparent);
                        }
                        else
                        {
                            dstIconImage = _collection[index].Add(ii.Image, Color.Black);
                        }
                        if (dstIconImage.Size.Width == 256)
                        {
                            dstIconImage.IconImageFormat = IconImageFormat.PNG; // force Vista format for 256 x 256 images
                        }
                    }
                    catch
                    {
                        // Rethrows the original exception. Images merged before the failing one
                        // stay in the target icon, and neither _saved nor Sort is reached.
                        throw;
                    }
                }
            }
            _saved = false;
            // Re-sorts every icon in the collection, not only the one that received images.
            Sort();
        }

        /// <summary>
        /// Appends a new, empty icon under the given name and returns it, so the caller can add
        /// images to it afterwards.
        /// </summary>
        public SingleIcon Add(string iconName)
        {
            _saved = false;
            return _collection.Add(iconName);
        }

        /// <summary>
        /// Helper function to sort the collection.
        /// </summary>
        public void Sort()
        {
            for (int icon = 0; icon < _collection.Count; icon++)
            {
                Sort(icon);
            }
        }

        /// <summary>
        /// Same extraction as InverseSort, but the buckets run from high to low bit depth. The
        /// index goes straight to the collection indexer, and _saved is not changed.
        /// </summary>
        public void Sort(int index)
        {
            // 32, 24, 8, 4
            MultiIcon temp = new MultiIcon();
            // The bucket positions here are 0 for 32-bit, 1 for 24-bit, 2 for 8-bit, 3 for 4-bit
            // and 4 for other. The switch below relies on this order.
            temp.Add("32bit");
            temp.Add("24bit");
            temp.Add("8bit");
            temp.Add("4bit");
            temp.Add("other"); // this should not happen, but just in case...
            SingleIcon currentIcon = _collection[index];
            while (currentIcon.Count > 0)
            {
                int leftmost = 0;
                for (int iconImage = 0; iconImage < currentIcon.Count; iconImage++)
                {
                    if (currentIcon[iconImage].Size.Width >
                        currentIcon[leftmost].Size.Width)
                    {
                        leftmost = iconImage;
                    }

                }
                IconImage myIconImage = currentIcon[leftmost];
                int selectedIcon = 0;
                switch (myIconImage.PixelFormat)
                {
                    case PixelFormat.Format8bppIndexed:
                        selectedIcon = 2;
                        break;
                    case PixelFormat.Format4bppIndexed:
                        selectedIcon = 3;
                        break;
                    case PixelFormat.Format24bppRgb:
                        selectedIcon = 1;
                        break;
                    case PixelFormat.Format32bppArgb:
                    case PixelFormat.Format32bppRgb:
                        // Both 32-bit formats leave selectedIcon at 0, which is the 32bit bucket.
                        break;
                    default:
                        selectedIcon = 4;
                        break;
                }
                temp[selectedIcon].Add(myIconImage.Image, myIconImage.Mask);
                currentIcon.RemoveAt(leftmost);
            }

            currentIcon.Clear();
            // Example: images 16x16 32bpp, 48x48 8bpp and 32x32 32bpp become 32x32 32bpp, 16x16
            // 32bpp, 48x48 8bpp.
            foreach (IconImage copy in temp[0])
            {
                currentIcon.Add(copy.Image, copy.Mask);
            }
            foreach (IconImage copy in temp[1])
            {
                currentIcon.Add(copy.Image, copy.Mask);
            }
            foreach (IconImage copy in temp[2])
            {
                currentIcon.Add(copy.Image, copy.Mask);
            }
            foreach (IconImage copy in temp[3])
            {
                currentIcon.Add(copy.Image, copy.Mask);
            }
            foreach (IconImage copy in temp[4])
            {
                currentIcon.Add(copy.Image, copy.Mask);
            }
            temp.Clear();
            GC.Collect();

        }

        public void Clear()
        {
            _collection.Clear();
            _saved = false;
        }

        /// <summary>
        /// Writes each selected image of one icon as a separate file, using the Transparent
        /// rendering of that image. An empty indexes array writes nothing.
        /// </summary>
        public void Export(int iconIndex, int[] indexes, string filename)
        {
            if (indexes == null)
                throw new ArgumentNullException("indexes");
            if (filename == null)
                throw new ArgumentNullException("filename");

            foreach (int index in indexes)
            {
                // A lone image uses the given file name unchanged. With several images, each name
                // gets a suffix built from the width and the numeric bit depth, so files of
                // different sizes do not overwrite each other.
                string appendage = (indexes.Length == 1) ? 
                    string.Empty :
                    string.Format(Properties.Resources.MultipleImageExportFileAppendageFormatText,
                    _collection[iconIndex][index].Size.Width.ToString(),
                    GetFriendlyBitDepth(_collection[iconIndex][index].PixelFormat,false));
                // The extension test ignores case, and every extension other than .png produces a
                // .bmp file.
                if (filename.ToLower().EndsWith(".png"))
                {
                    _collection[iconIndex][index].Transparent.Save(Path.GetDirectoryName(filename) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(filename) + appendage + ".png", ImageFormat.Png);
                }
                else
                {
                    _collection[iconIndex][index].Transparent.Save(Path.GetDirectoryName(filename) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(filename) + appendage + ".bmp", ImageFormat.Bmp);
                }
            }
        }

        /// <summary>
        /// With full set, the depth is formatted through a resource string, and unknown formats get
        /// a resource message.
        /// </summary>
        public static string GetFriendlyBitDepth(PixelFormat pixelFormat, bool full)
        {
            if (full)
            {
                switch (pixelFormat)
                {
                    case PixelFormat.Format24bppRgb:
                        return string.Format(Properties.Resources.BitDepthFormat, 24);
                    case PixelFormat.Format32bppRgb:
                    case PixelFormat.Format32bppArgb:
                        {
                            return string.Format(Properties.Resources.BitDepthFormat, 32);
                        }

                    case PixelFormat.Format8bppIndexed:
                        return string.Format(Properties.Resources.BitDepthFormat, 8);
                    case PixelFormat.Format4bppIndexed:
                        return string.Format(Properties.Resources.BitDepthFormat, 4);
                    case PixelFormat.Format1bppIndexed:
                        return string.Format(Properties.Resources.BitDepthFormat, 1);
                    default:
                        return Properties.Resources.UnknownFormatText;
                }
            }
            else
            {
                // This form must stay digits only, because GetLargestImageAtHighestBitDepth parses
                // it with Convert.ToInt32. Unknown formats give "0", which ranks below every known
                // depth.
                switch (pixelFormat)
                {
                    case PixelFormat.Format24bppRgb:
                        return 24.ToString();
                    case PixelFormat.Format32bppRgb:
                    case PixelFormat.Format32bppArgb:
                        {
                            return 32.ToString();
                        }
                    case PixelFormat.Format8bppIndexed:
                        return 8.ToString();
                    case PixelFormat.Format4bppIndexed:
                        return 4.ToString();
                    case PixelFormat.Format1bppIndexed:
                        return 1.ToString();
                    default:
                        return 0.ToString();
                }
            }
        }

        public void Load(string fileName)
        {
            // Loads straight into the wrapped MultiIcon and leaves _saved as it was.
            _collection.Load(fileName);
        }

        public void AddRange(IEnumerable<SingleIcon> collection)
        {
            _collection.AddRange(collection);
            _saved = false;
        }

        public void RemoveAt(int index)
        {
            _collection.RemoveAt(index);
            _saved = false;
        }

        public IconCollectionManager Clone()
        {
            // More than one icon needs the multi-icon ICL format. One icon, or an empty
            // collection, is written as ICO.
            MultiIconFormat format = ((_collection.Count > 1) ? MultiIconFormat.ICL : MultiIconFormat.ICO);
            string extension = ((format == MultiIconFormat.ICO) ? ".ico" : ".icl");
            // A random file name under the local application data folder holds the copy only until
            // it is reloaded.
            string  fileName  = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Path.GetRandomFileName() + extension;
            _collection.SelectedIndex = 0; // In case icl saved with non-zero selected index, and selected index is larger than 0 for active collection
            // Saving to disk and loading back gives a separate MultiIcon whose images do not share
            // objects with this one.
            _collection.Save(fileName, format);
            MultiIcon temp = new MultiIcon();
            temp.Load(fileName);
            File.Delete(fileName);
            // The new manager starts with _saved false, whatever the state of this one.
            return new IconCollectionManager(temp);
        }

        /// <summary>
        /// Returns the image with the highest bit depth, and among images of equal depth the one
        /// with the largest pixel area. Example: for 48x48 8bpp and 32x32 32bpp it returns the
        /// 32x32 image.
        /// </summary>
        public IconImage GetLargestImageAtHighestBitDepth(int index)
        {
            // Only the upper bound is checked here, and a negative index reaches the collection
            // indexer.
            if (index >= _collection.Count)
                throw new ArgumentOutOfRangeException();
            IconImage retVal = null;

            foreach (IconImage ii in _collection[index])
            {
                try
                {
                    // Builds an Icon for the candidate so its Width and Height can be read. The
                    // finally block disposes it on every path.
                    Icon comparer = ii.Icon;
                    try
                    {
                        Icon retValIcon = retVal?.Icon;
                        // The current best image is turned into a fresh Icon on each pass, and its
                        // bit depth is re-parsed from GetFriendlyBitDepth.
                        int retValBits = (retVal == null) ? 0 : Convert.ToInt32(GetFriendlyBitDepth(retVal.PixelFormat,false));
                        int iiBits = Convert.ToInt32(GetFriendlyBitDepth(ii.PixelFormat,false));
                        // The current best is replaced when the new image has a higher bit depth,
                        // or the same bit depth and a larger pixel area.
                        if (retVal == null || iiBits > retValBits || (iiBits == retValBits && comparer.Width * comparer.Height > retValIcon.Width * retValIcon.Height))
                            retVal = ii;
                        // The previous best's temporary Icon is disposed whether or not it was
                        // replaced.
                        if (retValIcon != null)
                            retValIcon.Dispose();
                    }
                    finally
                    {
                        if (comparer != null)
                            comparer.Dispose();
                    }
                }
                catch 
                { 
                    // suppress - icons with corrupt images were seen in the wild and bombed out the program.
                }
            }
            GC.Collect();
            // Returns null when the icon has no images or when every image threw.
            return retVal;
        }

        /// <summary>
        /// Gets the associated MultiIconFormat based on the specified filename (Ex. .ico, .exe, .dll, .icl, etc)
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static MultiIconFormat GetMultiIconFormatFromFileExtension(string extension)
        {
            // Any extension not matched below maps to ICL.
            MultiIconFormat retVal = MultiIconFormat.ICL; // default : .icl
            // Every dot is stripped and the text lowercased, so ".ICO" and "ico" both give ICO,
            // but a full name like "file.ico" becomes "fileico" and falls to ICL.
            string key = extension.ToLower().Replace(".", string.Empty);
            switch (key)
            {
                case "ico":
                    retVal = MultiIconFormat.ICO;
                    break;
                case "cpl":
                    retVal = MultiIconFormat.CPL;
                    break;
                case "dll":
                    retVal = MultiIconFormat.DLL;
                    break;
                case "exe":
                    retVal = MultiIconFormat.EXE;
                    break;
                case "ocx":
                    retVal = MultiIconFormat.OCX;
                    break;
                case "src":
                    retVal = MultiIconFormat.SRC;
                    break;
                default:
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Gets a SingleIcon at a specified index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public SingleIcon GetIconAtIndex(int index)
        {
            return _collection[index];
        }

        /// <summary>
        /// Gets a SingleIcon with the supplied name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public SingleIcon GetIconByName(string name)
        {
            return _collection[name];
        }
        #region IEnumerable<SingleIcon> Members

        public IEnumerator<SingleIcon> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        #endregion
        /// <summary>
        /// Gets or sets the selected icon index.
        /// </summary>
        public int SelectedIndex
        {
            get { return _collection.SelectedIndex; }
            // Passes the value straight to the MultiIcon without a range check here, and does not
            // change _saved.
            set { _collection.SelectedIndex = value; }
        }

        public void RemoveIconImageAt(int iconIndex, int imageIndex)
        {
            // Removes one image without re-sorting the remaining ones.
            this._collection[iconIndex].RemoveAt(imageIndex);
            _saved = false;
        }

        public void Add(int index, Bitmap bitmap, Color transparencyColor)
        {
            // Unlike Add(SingleIcon, int), this overload does not call Sort, so the new image
            // stays where MultiIcon placed it.
            IconImage imageAdded = _collection[index].Add(bitmap, transparencyColor);
            if (imageAdded.Size.Width == 256)
            {
                imageAdded.IconImageFormat = IconImageFormat.PNG; // force Vista format for 256 x 256 images
            }
            _saved = false;
        }

        public void Add(int index, Bitmap bitmap)
        {
            // Adds the bitmap with no transparency colour argument, and, like the other Bitmap
            // overload, does not sort afterwards.
            IconImage imageAdded = _collection[index].Add(bitmap);
            if (imageAdded.Size.Width == 256)
            {
                imageAdded.IconImageFormat = IconImageFormat.PNG; // force Vista format for 256 x 256 images
            }
            _saved = false;
        }

        public void ClearIconAtIndex(int index)
        {
            // Empties the icon's images but keeps the icon itself and its position in the
            // collection.
            this._collection[index].Clear();
            _saved = false;
        }

        public bool Remove(SingleIcon icon)
        {
            bool retVal = _collection.Remove(icon);
            // The flag is cleared only if something was actually removed. A failed remove leaves
            // the saved state as it was.
            _saved &= !retVal;
            return (retVal);
        }

        public int IndexOf(string iconName)
        {
            return (_collection.IndexOf(iconName));
        }

        /// <summary>
        /// Converts a depth number back to a pixel format, roughly the inverse of the numeric
        /// GetFriendlyBitDepth. The exception is 16, which maps to Format16bppArgb1555 here but has
        /// no case there and so reads back as "0". Unlisted depths give Undefined.
        /// </summary>
        public static PixelFormat GetPixelFormatFromBitDepth(int bitDepth)
        {
            switch (bitDepth)
            {
                case 32:
                    return PixelFormat.Format32bppArgb; 
                case 24:
                    return PixelFormat.Format24bppRgb;
                case 16:
                    return PixelFormat.Format16bppArgb1555;
                case 8:
                    return PixelFormat.Format8bppIndexed;
                case 4:
                    return PixelFormat.Format4bppIndexed;
                case 1:
                    return PixelFormat.Format1bppIndexed;
                default:
                    return PixelFormat.Undefined;
            }
        }

        /// <summary>
        /// Backing variable for the underlying MultiIcon
        /// </summary>
        private MultiIcon _collection;

        /// <summary>
        /// Backing variable used to indicate if the collection has been saved
        /// </summary>
        private bool _saved = false;
    }
}
