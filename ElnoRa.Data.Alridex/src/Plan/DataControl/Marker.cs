/*
 * Marker is a read-only record of an integer position, an image and a note text, with every value
 * fixed in the constructor. IconHelper supplies the extension method that turns a System.Drawing
 * icon into a WPF ImageSource by going through a GDI bitmap handle. The method releases that
 * handle whether or not the conversion succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Media;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    public class Marker
    {
        /// <summary>
        /// Assigned only in the constructor, so a marker's position never changes after creation.
        /// </summary>
        int location;
        public int Location
        {
            get
            {
                return this.location;
            }
        }

        ImageSource icon;
        public ImageSource Icon
        {
            get
            {
                return this.icon;
            }
        }

        string note;
        public string Note
        {
            get
            {
                return this.note;
            }
        }

        /// <summary>
        /// The icon is converted right away, and a null icon fails inside ToImageSource when
        /// ToBitmap is called on it.
        /// </summary>
        public Marker(int location, Icon icon, string note)
        {
            this.icon = icon.ToImageSource();
            this.location = location;
            this.note = note;
        }
    }

    internal static class IconHelper
    {
        [System.Runtime.InteropServices.DllImport("gdi32.dll", SetLastError = true)]
        private static extern bool DeleteObject(IntPtr hObject);

        public static ImageSource ToImageSource(this Icon icon)
        {
            using (var bitmap = icon.ToBitmap())
            {
                // The HBITMAP from GetHbitmap belongs to the caller, and disposing the Bitmap does
                // not free it, hence the explicit DeleteObject calls below.
                IntPtr hBitmap = bitmap.GetHbitmap();

                ImageSource wpfBitmap;
                try
                {
                    wpfBitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                         hBitmap,
                         IntPtr.Zero,
                         System.Windows.Int32Rect.Empty,
                         System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                }
                catch
                {
                    // Frees the handle before rethrowing so a failed conversion does not leak it,
                    // and the bare throw keeps the original stack trace.
                    DeleteObject(hBitmap);
                    throw;
                }

                // DeleteObject returns false on failure, and because the import sets SetLastError,
                // the parameterless Win32Exception picks up that error code.
                if (!DeleteObject(hBitmap))
                {
                    throw new System.ComponentModel.Win32Exception();
                }

                return wpfBitmap;
            }
        }
    }
}
