using System;
using System.Drawing.IconLib;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;

namespace IconDeveloper
{
    /// <summary>
    /// Reads and writes the icons of .zip and .ip archives. Each .ico entry is one icon named
    /// after the entry; the other entries are kept when the archive is written again.
    /// </summary>
    public static class ZipFileHandler
    {
        /// <summary>
        /// Adds one icon per .ico entry of the archive to icons, and returns the path of a
        /// temporary copy of the archive, which SaveZip takes as oldZip and the caller deletes.
        /// </summary>
        public static string OpenZip(string path, MultiIcon icons, bool progress)
        {
            string copy = Path.GetTempFileName();
            File.Copy(path, copy, true);

            using (ZipFile zip = new ZipFile(copy))
            {
                for (int i = 0; i < zip.Count; i++)
                {
                    ZipEntry entry = zip[i];
                    if (entry.IsFile && entry.Name.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
                    {
                        string iconFile = Path.GetTempFileName();
                        try
                        {
                            using (Stream input = zip.GetInputStream(entry))
                            using (FileStream output = File.Create(iconFile))
                            {
                                input.CopyTo(output);
                            }
                            icons.Add(Path.GetFileNameWithoutExtension(entry.Name)).Load(iconFile);
                        }
                        finally
                        {
                            File.Delete(iconFile);
                        }
                    }

                    if (progress)
                        ReportProgress((int)((i + 1) * 100 / zip.Count));
                }
            }

            return copy;
        }

        /// <summary>
        /// Writes the archive at path: the entries of oldZip (may be null) that are not icons,
        /// then each icon as &lt;Name&gt;.ico.
        /// </summary>
        public static void SaveZip(string path, MultiIcon icons, string oldZip, bool progress)
        {
            string iconFile = Path.GetTempFileName();
            try
            {
                using (ZipOutputStream output = new ZipOutputStream(File.Create(path)))
                {
                    if (!String.IsNullOrEmpty(oldZip))
                    {
                        using (ZipFile zip = new ZipFile(oldZip))
                        {
                            foreach (ZipEntry entry in zip)
                            {
                                if (entry.Name.EndsWith(".ico", StringComparison.OrdinalIgnoreCase))
                                    continue;

                                output.PutNextEntry(new ZipEntry(entry.Name) { DateTime = entry.DateTime });
                                if (entry.IsFile)
                                {
                                    using (Stream input = zip.GetInputStream(entry))
                                        input.CopyTo(output);
                                }
                                output.CloseEntry();
                            }
                        }
                    }

                    for (int i = 0; i < icons.Count; i++)
                    {
                        icons[i].Save(iconFile);
                        output.PutNextEntry(new ZipEntry(icons[i].Name + ".ico") { DateTime = DateTime.Now });
                        byte[] data = File.ReadAllBytes(iconFile);
                        output.Write(data, 0, data.Length);
                        output.CloseEntry();

                        if (progress)
                            ReportProgress((i + 1) * 100 / icons.Count);
                    }
                }
            }
            finally
            {
                File.Delete(iconFile);
            }
        }

        private static void ReportProgress(int value)
        {
            MainForm mainForm = Application.OpenForms.Count > 0 ? Application.OpenForms[0] as MainForm : null;
            if (mainForm != null)
                mainForm.UpdateProgressBar(value);
        }
    }
}
