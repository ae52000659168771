using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ElnoRa
{
    /// <summary>
    /// Représente un système de fichier.
    /// </summary>
    public static class Pathing
    {
        #region Global Variables

        /// <summary>
        /// Représente le résultat de la méthode « WNetGetConnection(), mpr.dll ».
        /// </summary>
        /// <remarks>
        /// Pour plus d'informations sur le code d'erreur du paramètre de retour : http://msdn.microsoft.com/en-us/library/aa385453(VS.85).aspx.
        /// </remarks>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string drive, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int remoteNameLen);

        #endregion

        #region Public Member Functions

        /// <summary>
        /// Méthode qui permet d'obtenir le chemins UNC.
        /// </summary>
        /// <param name="originalPath"></param>
        /// <returns></returns>
        /// <remarks>
        /// La fonction « WNetGetConnection(), mpr.dll » permet de récupérer le chemin UNC à partir de la lettre de lecteur mappé.
        /// </remarks>
        public static string GetUNCPath(string originalPath)
        {
            // Buffer for the network name; size carries its capacity in and the needed length back
            // out.
            StringBuilder sb = new StringBuilder(512);
            int size = sb.Capacity;

            // Only paths shaped like "X:..." with more than two characters are tried; "X:" alone
            // and network paths come back unchanged.
            if (originalPath.Length > 2 && originalPath[1] == ':')
            {
                char c = originalPath[0];

                if (c >= 'A' && c <= 'Z' || c >= 'a' && c <= 'z')
                {
                    // Obtenir le résultat de la fonction « WNetGetConnection(), mpr.dll »
                    if (WNetGetConnection(originalPath.Substring(0, 2), sb, ref size) == 0)
                    {
                        DirectoryInfo dinfo = new DirectoryInfo(originalPath);

                        // Part after the root, e.g. "Z:\\Docs\\a.txt" gives "Docs\\a.txt", joined
                        // to the remote name such as "\\\\server\\share".
                        string relpath = System.IO.Path.GetFullPath(originalPath).Substring(System.IO.Path.GetPathRoot(originalPath).Length);

                        return System.IO.Path.Combine(sb.ToString().TrimEnd(new char[] { }), relpath);
                    }
                }

            }

            // Local drives, failures and non-drive paths return the input unchanged.
            return originalPath;
        }

        #endregion
    }
}
