using System;
using System.Collections.Generic;
using System.IO;

namespace IconDeveloper
{
    /// <summary>
    /// Can be used to browse the current IP8 Themes Directory.
    /// </summary>
    public static class IconPackagerThemeController
    {
        /// <summary>
        /// Cached after the first non-empty registry read; while it is empty the registry is read
        /// again on every access.
        /// </summary>
        private static string _iconPackagerThemePath;

        /// <summary>
        /// Get the path to the current IconPackager Theme folder.
        /// </summary>
        public static string IconPackagerThemePath
        {
            get
            {
                // The check fills the cache as a side effect; its boolean result is ignored here.
                if (string.IsNullOrEmpty(_iconPackagerThemePath))
                    IpThemePathExists();
                return _iconPackagerThemePath;
            }
        }

        /// <summary>
        /// Checks if themes folder exists.
        /// </summary>
        /// <returns></returns>
        public static bool IpThemePathExists()
        {
            // The registry is read only while no path has been cached, so a changed registry value
            // is not picked up once a path is stored.
            if (string.IsNullOrEmpty(_iconPackagerThemePath))
            {
                try
                {
                    object val = RegistryHelper.GetRegistryKeyValue("HKEY_LOCAL_MACHINE\\Software\\Stardock\\ObjectDesktop\\IconPackager", "ThemePath", string.Empty);
                    // A missing value becomes an empty string, which Directory.Exists reports as
                    // false.
                    _iconPackagerThemePath = val != null ? val.ToString() : string.Empty;
                }
                catch (System.Exception e)
                {
                    WriteExceptionContents("Getting IconPackager Theme Key", e);
                    return false;
                }
            }


            // A cached path can still return false if the folder has since been removed.
            return Directory.Exists(_iconPackagerThemePath);

        }

        

        /// <summary>
        /// Gets all themes within the IconPackager Theme path
        /// </summary>
        public static string[] FindIpThemes()
        {
            // Gathers .ip files from the theme folder itself and from its immediate subfolders
            // only, without recursing further.
            var themeFiles = new List<string>();

            if (!Directory.Exists(IconPackagerThemePath))
                return new string[0];

            DirectoryInfo themeDirectory;
            try
            {
                themeDirectory = new DirectoryInfo(_iconPackagerThemePath);
            }
            catch (System.Exception e)
            {
                WriteExceptionContents("Creating Theme Folder", e);
                return new string[0];
            }

            AddIpFiles(themeFiles, themeDirectory);
            foreach (var directoryInfo in themeDirectory.GetDirectories())
            {
                // A subfolder with no .ip files is listed by its own path, so the result mixes
                // file paths and folder paths.
                if (!AddIpFiles(themeFiles, directoryInfo))
                    themeFiles.Add(directoryInfo.FullName);
            }
          
            return themeFiles.ToArray();
        }

        /// <summary>
        /// Adds *.ip files in the specified directory to the specified collection. 
        /// </summary>
        /// <param name="themeFiles">reference to the List of themefiles to add the results to</param>
        /// <param name="folder">reference to a DirecotyrInfo specifing the folder in which to search for IP files</param>
        /// <returns>true if new files where added</returns>
        private static bool AddIpFiles(List<string> themeFiles, DirectoryInfo folder)
        {
            int oldCount = themeFiles.Count;
            foreach (var info in folder.GetFiles("*.ip"))
            {
                themeFiles.Add(info.FullName);
            }
            // return count difference
            return themeFiles.Count != oldCount;
        }

        
        /// <summary>
        /// Walks the inner exception chain down to its end; nothing is recorded for any exception.
        /// </summary>
        static void WriteExceptionContents(string context, Exception e)
        {
            Exception inner = e.InnerException;
            while (inner != null)
            {
               
                inner = inner.InnerException;
            }
        }
    }

    
    
}
