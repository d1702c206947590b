/*
 * Imports the shell32 SHGetFolderPath function, which writes a folder path into the supplied
 * StringBuilder, with its two flag values.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IconDeveloper {
	public class SHGetFolderPathWrapper {
		public const int SHGFP_TYPE_CURRENT = 0;
		public const int SHGFP_TYPE_DEFAULT = 1;

		[DllImport("shell32.dll", EntryPoint="SHGetFolderPath")]
		public static extern int SHGetFolderPath(
			IntPtr owner,
			CSIDL folder,
			IntPtr token,
			int flags,
			StringBuilder path);
	}
}
