/*
 * Produces a bitmap icon for a file path through three fallbacks. It first tries the icon
 * associated with the file, then the shell's icon for the path through SHGetFileInfo. If both
 * throw, it uses a bundled resource icon. The shell route copies the native icon into a managed
 * Icon and then destroys the native handle.
 */
namespace ValvoNia.Base.Tools
{
    using System;
    using System.Runtime.InteropServices;

    public static class DocumentIcon
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        static extern int SHGetFileInfo(string pszPath, int dwFileAttributes, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);

        const int MAX_PATH = 260;
        const int MAX_TYPE = 80;

        /// <summary>
        /// The fixed-size string buffers make Marshal.SizeOf match the native structure size, which
        /// is passed as cbFileInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_TYPE)]
            public string szTypeName;

            public SHFILEINFO(bool b)
            {
                this.hIcon = IntPtr.Zero;
                this.iIcon = 0;
                this.dwAttributes = 0;
                this.szDisplayName = "";
                this.szTypeName = "";
            }
        }

        /// <summary>
        /// Values are combined with OR; LargeIcon is 0, so leaving out SmallIcon yields the large
        /// icon.
        /// </summary>
        [Flags]
        enum SHGFI
        {
            Icon = 0x100,
            DisplayName = 0x200,
            TypeName = 0x400,
            Attributes = 0x800,
            IconLocation = 0x1000,
            ExeType = 0x2000,
            SysIconIndex = 0x4000,
            LinkOverlay = 0x8000,
            Selected = 0x10000,
            Attr_Specified = 0x20000,
            LargeIcon = 0x0,
            SmallIcon = 0x1,
            OpenIcon = 0x2,
            ShellIconSize = 0x4,
            PIDL = 0x8,
            UseFileAttributes = 0x10,
            AddOverlays = 0x20,
            OverlayIndex = 0x40,
        }

        /// <summary>
        /// Any exception from the first two attempts moves on to the next one; the resource
        /// fallback has no catch, so its failure reaches the caller.
        /// </summary>
        public static System.Drawing.Bitmap GetIcon(string path)
        {
            System.Drawing.Bitmap img = null;

            try
            {
                img = System.Drawing.Icon.ExtractAssociatedIcon(path).ToBitmap();
            }
            catch
            {
                try
                {
                    // Calls the private overload with smallIcon false, which requests the large
                    // icon.
                    img = DocumentIcon.GetIcon(path, false).ToBitmap();
                }
                catch
                {
                    img = Properties.Resources.FILES_New.ToBitmap();
                }
            }

            return img;
        }

        private static System.Drawing.Icon GetIcon(string pathName, bool smallIcon = false)
        {
            SHGFI flags;
            SHFILEINFO info = new SHFILEINFO(true);
            int cbFileInfo = Marshal.SizeOf(info);
            if (smallIcon)
                flags = SHGFI.Icon | SHGFI.SmallIcon | SHGFI.UseFileAttributes;
            else
                flags = SHGFI.Icon | SHGFI.UseFileAttributes;

            // UseFileAttributes lets the shell answer from the path's name without opening the
            // file. The return value is not checked, which is why hIcon is tested for zero before
            // it is destroyed.
            SHGetFileInfo(pathName, 256, out info, (uint)cbFileInfo, flags);
            try
            {
                // Cloning produces an Icon that does not depend on the native handle, so the
                // finally block can destroy that handle while the returned copy stays usable.
                return (System.Drawing.Icon)System.Drawing.Icon.FromHandle(info.hIcon).Clone();
            }
            finally
            {
                if (info.hIcon != IntPtr.Zero)
                    WinApi.DestroyIcon(info.hIcon);
            }
        }

    }
}
