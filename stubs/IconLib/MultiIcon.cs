// Replacement for the outside icon library (System.Drawing.IconLib): only the members the program calls.
using System.Collections.Generic;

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

        public void Load(string fileName)
        {
            throw new NotImplementedException();
        }

        public void Save(string fileName, MultiIconFormat format)
        {
            throw new NotImplementedException();
        }
    }
}
