/*
 * Puts a copy of a GDI+ metafile on the Windows clipboard as an enhanced metafile, using user32
 * and gdi32 calls. The metafile's native handle is taken and duplicated with CopyEnhMetaFile, and
 * the duplicate is given to the clipboard, which owns it on success. Once obtained, the original
 * handle is deleted here. The duplicate is deleted only when the clipboard did not take it. The
 * control supplies the window that owns the clipboard while it is open.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ValvoNia.UI
{
    public class ClipboardMetafileHelper
    {
        [DllImport("user32.dll")]
        private static extern bool OpenClipboard(IntPtr hWndNewOwner);

        [DllImport("user32.dll")]
        private static extern bool EmptyClipboard();

        [DllImport("user32.dll")]
        private static extern IntPtr SetClipboardData(uint uFormat, IntPtr data);

        [DllImport("user32.dll")]
        private static extern bool CloseClipboard();

        [DllImport("gdi32.dll")]
        private static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteEnhMetaFile(IntPtr hemf);

        // Metafile mf is set to state Closed
        public static bool PutEnhMetafileOnClipboard(System.Windows.Forms.Control control, Metafile metaFile)
        {
            if (control == null || metaFile == null)
            {
                throw new ArgumentNullException();
            }
            bool bResult = false;
            IntPtr hEMF, hEMF2;
            hEMF = metaFile.GetHenhmetafile(); // invalidates mf
            if (!hEMF.Equals(new IntPtr(0)))
            {
                // The duplicate goes to the clipboard, so the original handle can be released here
                // whatever the outcome.
                hEMF2 = CopyEnhMetaFile(hEMF, new IntPtr(0));
                if (!hEMF2.Equals(new IntPtr(0)))
                {
                    // Reading Handle on a WinForms control creates its window if it does not exist
                    // yet.
                    if (OpenClipboard(control.Handle))
                    {
                        if (EmptyClipboard())
                        {
                            IntPtr hRes = SetClipboardData(14 /*CF_ENHMETAFILE*/, hEMF2);
                            // Success only when the clipboard returns the same handle; on failure
                            // the copy is not owned by the clipboard and is deleted below.
                            bResult = hRes.Equals(hEMF2);
                            CloseClipboard();
                        }
                    }
                    if (!bResult)
                    {
                        DeleteEnhMetaFile(hEMF2);
                    }
                }
                // Once GetHenhmetafile has returned it, the Metafile object no longer releases
                // this handle, so it is freed here.
                DeleteEnhMetaFile(hEMF);
            }
            // False also covers a zero handle, a failed copy, and a clipboard that could not be
            // opened or emptied.
            return bResult;
        }
    }
}
