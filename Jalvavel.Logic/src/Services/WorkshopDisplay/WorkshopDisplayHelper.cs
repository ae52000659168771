/*
 * Maps image file extensions to MIME types, uses that table to list a folder's image files and to
 * find a file's type, and turns a path into a key by hashing its text. The static constructor
 * fills the table before any method runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Jalvavel.Logic.Services.WorkshopDisplay
{
    public static class WorkshopDisplayHelper
    {
        /// <summary>
        /// Keys are dotted extensions, lookups ignore case, and several extensions share one MIME
        /// type.
        /// </summary>
        private static readonly Dictionary<string, string> imageTypesList = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        static WorkshopDisplayHelper()
        {
            imageTypesList.Add(".apng", "image/apng");
            imageTypesList.Add(".avif", "image/avif");
            imageTypesList.Add(".gif", "image/gif");
            imageTypesList.Add(".png", "image/png");
            imageTypesList.Add(".jpeg", "image/jpeg");
            imageTypesList.Add(".jpg", "image/jpeg");
            imageTypesList.Add(".jfif", "image/jpeg");
            imageTypesList.Add(".pjpeg", "image/jpeg");
            imageTypesList.Add(".pjp", "image/jpeg");
            imageTypesList.Add(".svg", "image/svg+xml");
            imageTypesList.Add(".webp", "image/webp");
            imageTypesList.Add(".bmp", "image/bmp");
            imageTypesList.Add(".ico", "image/x-icon");
            imageTypesList.Add(".cur", "image/x-icon");
            imageTypesList.Add(".tif", "image/tiff");
            imageTypesList.Add(".tiff", "image/tiff");
        }

        public static IEnumerable<string> GetImages(string path)
        {
            // Each extension ends up between commas, as in ",.apng,.avif,...,". Testing ",.jpg,"
            // for "photo.JPG" therefore matches whole extensions only, so a partial one such as
            // ".jp" never matches.
            var supportedExtensions = "," + string.Join(",", imageTypesList.Keys);

            return Directory.GetFiles(path, "*.*").Where(s => (supportedExtensions + ",").Contains("," + Path.GetExtension(s).ToLower() + ","));
        }

        public static string? GetImageTypes(string? extension)
        {
            // The lookup ignores case and returns null for any extension not in the table.
            if (imageTypesList.ContainsKey(extension) is true)
                return imageTypesList[extension];
            else
                return null;
        }

        public static string GetHashForPath(this string imagePath)
        {
            // SHA-1 over the UTF-8 bytes of the path gives 20 bytes, or 28 Base64 characters. The
            // key changes if the same file is reached through a differently written path.
            var imageBytes = Encoding.UTF8.GetBytes(imagePath);
            using var sha1 = new SHA1CryptoServiceProvider();

            return Convert.ToBase64String(sha1.ComputeHash(imageBytes));
        }
    }
}
