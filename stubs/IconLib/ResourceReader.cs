// Replacement for the outside icon library (System.Drawing.IconLib): reads the icons of icon
// libraries, 16-bit NE files (.icl) and 32/64-bit PE files (.dll, .exe, .ocx, .cpl, .src).
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace System.Drawing.IconLib
{
    internal static class ResourceReader
    {
        private const int RT_ICON = 3;
        private const int RT_GROUP_ICON = 14;

        /// <summary>One icon per RT_GROUP_ICON of a PE file, in resource order.</summary>
        internal static List<SingleIcon> ReadPe(byte[] d, int pe)
        {
            int sections = IconCodec.U16(d, pe + 6);
            int optional = pe + 24, optionalSize = IconCodec.U16(d, pe + 20);
            int magic = IconCodec.U16(d, optional);
            if (magic != 0x10B && magic != 0x20B)
                throw new InvalidDataException("Unknown PE optional header.");
            int directories = optional + (magic == 0x10B ? 96 : 112);
            int directoryCount = IconCodec.I32(d, directories - 4);
            var icons = new List<SingleIcon>();
            if (directoryCount <= 2 || IconCodec.I32(d, directories + 16) == 0)
                return icons;
            int sectionTable = optional + optionalSize;
            Func<int, int> offsetOf = rva =>
            {
                for (int i = 0; i < sections; i++)
                {
                    int s = sectionTable + 40 * i;
                    int va = IconCodec.I32(d, s + 12);
                    int size = Math.Max(IconCodec.I32(d, s + 8), IconCodec.I32(d, s + 16));
                    if (rva >= va && rva < va + size)
                        return rva - va + IconCodec.I32(d, s + 20);
                }
                throw new InvalidDataException("A resource lies outside the file's sections.");
            };
            int root = offsetOf(IconCodec.I32(d, directories + 16));

            // The three levels of the resource tree: type, name, language (the first is taken).
            Func<int, List<KeyValuePair<string, int>>> entries = dir =>
            {
                var list = new List<KeyValuePair<string, int>>();
                int count = IconCodec.U16(d, dir + 12) + IconCodec.U16(d, dir + 14);
                for (int i = 0; i < count; i++)
                {
                    int name = IconCodec.I32(d, dir + 16 + 8 * i);
                    string key;
                    if (name < 0)
                    {
                        int s = root + (name & 0x7FFFFFFF);
                        int length = IconCodec.U16(d, s);
                        IconCodec.Check(d, s + 2, length * 2);
                        key = Encoding.Unicode.GetString(d, s + 2, length * 2);
                    }
                    else
                    {
                        key = "#" + name;
                    }
                    list.Add(new KeyValuePair<string, int>(key, root + (IconCodec.I32(d, dir + 20 + 8 * i) & 0x7FFFFFFF)));
                }
                return list;
            };
            Func<int, byte[]> data = dir =>
            {
                List<KeyValuePair<string, int>> languages = entries(dir);
                if (languages.Count == 0)
                    throw new InvalidDataException("An empty resource directory.");
                int entry = languages[0].Value;
                int offset = offsetOf(IconCodec.I32(d, entry)), size = IconCodec.I32(d, entry + 4);
                IconCodec.Check(d, offset, size);
                byte[] bytes = new byte[size];
                Buffer.BlockCopy(d, offset, bytes, 0, size);
                return bytes;
            };

            var images = new Dictionary<int, byte[]>();
            var groups = new List<KeyValuePair<string, int>>();
            foreach (KeyValuePair<string, int> type in entries(root))
            {
                if (type.Key == "#" + RT_ICON)
                    foreach (KeyValuePair<string, int> image in entries(type.Value))
                        if (image.Key.StartsWith("#"))
                            images[int.Parse(image.Key.Substring(1))] = data(image.Value);
                if (type.Key == "#" + RT_GROUP_ICON)
                    groups = entries(type.Value);
            }
            foreach (KeyValuePair<string, int> group in groups)
                icons.Add(MakeIcon(group.Key.TrimStart('#'), data(group.Value), images));
            return icons;
        }

        /// <summary>One icon per RT_GROUP_ICON of an NE file (a classic .icl), in resource order.</summary>
        internal static List<SingleIcon> ReadNe(byte[] d, int ne)
        {
            int table = ne + IconCodec.U16(d, ne + 0x24);
            int shift = IconCodec.U16(d, table);
            var images = new Dictionary<int, byte[]>();
            var groups = new List<KeyValuePair<string, byte[]>>();
            for (int p = table + 2; IconCodec.U16(d, p) != 0; )
            {
                int type = IconCodec.U16(d, p), count = IconCodec.U16(d, p + 2);
                p += 8;
                for (int i = 0; i < count; i++, p += 12)
                {
                    int offset = IconCodec.U16(d, p) << shift, length = IconCodec.U16(d, p + 2) << shift;
                    int id = IconCodec.U16(d, p + 6);
                    // The last block may end before its aligned length does.
                    length = Math.Min(length, d.Length - offset);
                    IconCodec.Check(d, offset, length);
                    byte[] bytes = new byte[length];
                    Buffer.BlockCopy(d, offset, bytes, 0, length);
                    string name;
                    if ((id & 0x8000) != 0)
                    {
                        name = (id & 0x7FFF).ToString();
                    }
                    else
                    {
                        int s = table + id;
                        IconCodec.Check(d, s, 1 + d[s]);
                        name = Encoding.ASCII.GetString(d, s + 1, d[s]);
                    }
                    if (type == (0x8000 | RT_ICON) && (id & 0x8000) != 0)
                        images[id & 0x7FFF] = bytes;
                    else if (type == (0x8000 | RT_GROUP_ICON))
                        groups.Add(new KeyValuePair<string, byte[]>(name, bytes));
                }
            }
            var icons = new List<SingleIcon>();
            foreach (KeyValuePair<string, byte[]> group in groups)
                icons.Add(MakeIcon(group.Key, group.Value, images));
            return icons;
        }

        /// <summary>An icon from a group directory (GRPICONDIR) and the RT_ICON images it names.</summary>
        private static SingleIcon MakeIcon(string name, byte[] group, Dictionary<int, byte[]> images)
        {
            var icon = new SingleIcon(name);
            int count = IconCodec.U16(group, 4);
            for (int i = 0; i < count; i++)
            {
                int entry = 6 + 14 * i;
                byte[] image;
                if (!images.TryGetValue(IconCodec.U16(group, entry + 12), out image))
                    throw new InvalidDataException("Icon " + name + " names a missing image.");
                icon.Add(IconCodec.ReadEntry(image, 0, image.Length, IconCodec.U16(group, entry + 6)));
            }
            return icon;
        }
    }
}
