// Replacement for the outside icon library (System.Drawing.IconLib): only the members the program calls.
using System.Collections.Generic;
using System.IO;

namespace System.Drawing.IconLib
{
    public enum MultiIconFormat { ICO, ICL, DLL, EXE, OCX, CPL, SRC }

    /// <summary>A list of named icons, read from and written to .ico files and icon libraries.</summary>
    public class MultiIcon : List<SingleIcon>
    {
        public int SelectedIndex { get; set; }

        public SingleIcon this[string name]
        {
            get { return Find(s => s.Name == name); }
        }

        public SingleIcon Add(string iconName)
        {
            var icon = new SingleIcon(iconName);
            Add(icon);
            return icon;
        }

        public int IndexOf(string iconName)
        {
            return FindIndex(s => s.Name == iconName);
        }

        /// <summary>Replaces the icons with those of a file, whose format is told by its content: an
        /// .ico file gives one icon named after the file; an NE (.icl) or PE (.dll, .exe, ...) file
        /// gives one icon per RT_GROUP_ICON resource.</summary>
        public void Load(string fileName)
        {
            byte[] d = File.ReadAllBytes(fileName);
            var icons = new List<SingleIcon>();
            if (d.Length >= 6 && IconCodec.U16(d, 0) == 0 && IconCodec.U16(d, 2) == 1)
            {
                var icon = new SingleIcon(Path.GetFileNameWithoutExtension(fileName));
                icon.AddRange(IconCodec.ReadIco(d));
                icons.Add(icon);
            }
            else if (d.Length >= 64 && d[0] == 'M' && d[1] == 'Z')
            {
                int header = IconCodec.I32(d, 0x3C);
                IconCodec.Check(d, header, 4);
                if (d[header] == 'P' && d[header + 1] == 'E' && d[header + 2] == 0 && d[header + 3] == 0)
                    icons = ResourceReader.ReadPe(d, header);
                else if (d[header] == 'N' && d[header + 1] == 'E')
                    icons = ResourceReader.ReadNe(d, header);
                else
                    throw new InvalidDataException("The file is neither an icon file nor an icon library.");
                if (icons.Count == 0)
                    throw new InvalidDataException("The file holds no icons.");
            }
            else
            {
                throw new InvalidDataException("The file is neither an icon file nor an icon library.");
            }
            Clear();
            AddRange(icons);
            SelectedIndex = 0;
        }

        /// <summary>Writes the selected icon as an .ico file (the one format written).</summary>
        public void Save(string fileName, MultiIconFormat format)
        {
            if (format != MultiIconFormat.ICO)
                throw new NotSupportedException("Only the ICO format is written.");
            this[SelectedIndex >= 0 && SelectedIndex < Count ? SelectedIndex : 0].Save(fileName);
        }
    }
}
