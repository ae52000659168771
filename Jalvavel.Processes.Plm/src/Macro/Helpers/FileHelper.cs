/*
 * Opens text files and converts image files into the bytes of an in-memory BMP copy.
 */
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace Jalvavel.Processes.Plm.Macro.Helpers
{
    class FileHelper
    {
        public static StreamReader GetStreamReader(string path)
        {
            // The existence check makes a missing file raise FileNotFoundException with the path
            // in its message; the caller owns the returned reader and must dispose it.
            if (File.Exists(path))
            {
                return new StreamReader(path);
            }
            throw new FileNotFoundException("File not found: " + path + " could not be opened.");
        }
        public static byte[] ImageToByteArray(string imagePath)
        {
            using (var img = new Bitmap(imagePath))
            {
                using (var ms = new MemoryStream())
                {
                    img.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                    return ms.ToArray();
                }
            }
        }

    }
}
