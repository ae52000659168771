/*
 * Pulls one icon out of a file through shell32 and hands back a managed Icon. GetIcon takes icon 0
 * through ExtractIconEx and picks the large or small handle by IconSize. When the file is flagged
 * as an icon library, it uses ExtractAssociatedIcon with AppHandle as the module handle instead.
 * Every native handle it receives is recorded and later destroyed by Dispose.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Drawing;


namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// IconExtractor is used to extract icons from EXE, VBX, OCX, DLL files.
    /// Usage:
    /// <example>
    /// <code>
    /// string fileName ="c:\\test.exe";
    /// IconExtractor extractor =new IconExtractor(fileName, 0, IconExtractor.LargeIcon, false);
    /// Icon icon=extractor.GetIcon();
    /// pictureBox1.Image =icon.ToBitmap();
    /// </code>
    /// </example>
    /// </summary>
    public class IconExtractor: IDisposable
	{
		private string fileName;
		
		public const int LargeIcon =0;
		public const int SmallIcon =1;
		
		private int appHandle;
		private int iconSize;
		private bool fileIsLibrary;

		/// <summary>
		/// Holds the native icon handles, boxed, for Dispose. Each GetIcon call adds to the list
		/// until Dispose clears it.
		/// </summary>
		private ArrayList icons = new ArrayList();

		public IconExtractor(string fileName, int appHandle, int iconSize, bool fileIsLibrary)
		{
			this.fileName = fileName;
			this.fileIsLibrary = fileIsLibrary;
			this.iconSize = iconSize;
			this.appHandle = appHandle;
		}

		public string FileName
		{
			set {fileName =value;}
			get {return fileName;}
		}

		public int AppHandle
		{
			set {appHandle =value;}
			get {return appHandle;}
		}

		public int IconSize
		{
			set {iconSize = value;}
			get {return iconSize;}
		}

		public bool FileIsIconLibrary
		{
			set {fileIsLibrary = value;}
			get {return fileIsLibrary;}
		}

        #region API
        [DllImport("shell32.DLL")]
        private static extern int ExtractIconEx(string libName, int iconIndex, ref IntPtr largeIcon, ref IntPtr smallIcon, int nIcons);

        [DllImport("User32.DLL")]
        private static extern int DestroyIcon(IntPtr hIcon);

        [DllImport("shell32.DLL")]
        private static extern IntPtr ExtractAssociatedIcon(IntPtr hInst, string lpIconPath, ref int lpiIcon);
        #endregion

        public Icon GetIcon()
		{
			try
			{
				IntPtr hIcon;
				if (!fileIsLibrary)
				{
					IntPtr hDummy=IntPtr.Zero;
					IntPtr hIconEx =IntPtr.Zero;

					// Asks for one icon at index 0, which fills both a large and a small handle. A
					// count of zero or less returns null.
					if (ExtractIconEx(fileName, 0, ref hIconEx, ref hDummy, 1) <= 0)
						return null;
					
					// Any IconSize other than LargeIcon selects the small handle.
					hIcon =iconSize ==LargeIcon ? hIconEx : hDummy;
					// Both handles are recorded because both were allocated, including the one not
					// returned.
					icons.Add(hIconEx);
					icons.Add(hDummy);
				}
				else //file is icon library
				{
					int hDummy=0;
					hIcon = ExtractAssociatedIcon(new IntPtr(appHandle), fileName, ref hDummy);
					icons.Add(hIcon);
				}
                // FromHandle only wraps the native handle that Dispose destroys, so a clone is
                // what gets handed out.
                return (Icon)Icon.FromHandle(hIcon).Clone();
			}
			catch
			{
				// Any exception from the native calls or from building the Icon gives null instead
				// of being thrown.
				return null;
			}
		}

        /// <summary>
        /// Destroys each non-zero recorded handle, then clears the list so a second call does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            foreach (IntPtr hIcon in icons)
                if (hIcon != IntPtr.Zero)
                    DestroyIcon(hIcon);
            icons.Clear();
        }
    }
}
