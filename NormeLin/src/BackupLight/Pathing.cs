/*
 * Converts a path on a mapped drive letter into its UNC form by asking the Windows networking
 * library (mpr.dll) for the drive's remote name; any other path comes back unchanged.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace NormeLin.BackupLight
{
    /// <summary>
    /// Pathing
    /// </summary>
    public static class Pathing
    {
        /// <summary>
        /// Méthode intégrée DLL
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int WNetGetConnection
            ([MarshalAs(UnmanagedType.LPTStr)] string p0,
            [MarshalAs(UnmanagedType.LPTStr)] StringBuilder p1,
            ref int p2);

        /// <summary>
        /// Obtient le chemin d'accès UNC d'un chemin spécifié.
        /// </summary>
        /// <param name="originalPath">Chemin d'accès d'origine</param>
        /// <returns>Chemin d'accès UNC retourné</returns>
        public static string GetUNCPath(string originalPath)
        {
            // Only paths such as "X:..." longer than two characters go on, so a bare "Z:" is
            // returned as is.
            if ((originalPath.Length <= 2) || (originalPath[1] != ':'))
                return originalPath;

            StringBuilder b = new StringBuilder(512);
            char driveLetter = originalPath[0];

            if (((driveLetter < 'a') || (driveLetter > 'z'))
                && ((driveLetter < 'A') || (driveLetter > 'Z')))
                return originalPath;

            int i = b.Capacity;
            // Only the two-character drive "X:" is passed; the capacity goes in as the buffer
            // length, and a zero result means the drive is mapped.
            bool mapped = (WNetGetConnection(originalPath.Substring(0, 2), b, ref i) == 0);

            if (mapped)
            {
                DirectoryInfo info1 = new DirectoryInfo(originalPath);    
                // For "Z:\data\x" with the drive mapped to "\\srv\share", the root "Z:\" is three
                // characters, leaving "data\x", so the result is "\\srv\share\data\x".
                string str2 = Path.GetFullPath(originalPath).Substring(
                    (Path.GetPathRoot(originalPath)).Length);
                return (Path.Combine(((b.ToString()).TrimEnd(new char[0])), str2));
            }

            return (originalPath);
        }
    }
}
