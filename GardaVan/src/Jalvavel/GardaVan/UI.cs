using System.IO;
using System.Windows.Forms;

namespace Jalvavel.GardaVan
{
    /// <summary>
    /// Fixed names the options page uses: folders, files, captions and the local Firebird login.
    /// </summary>
    static class UI
    {
        public static class FOLDER
        {
            // Data subfolder that must exist under the database path.
            public const string PATH_DATA = "Data";
        }

        public static class FILE
        {
            // The fixed local data folder beside the executable, and the database file in it.
            public static readonly string PATH_DATA = Path.Combine(Application.StartupPath, FOLDER.PATH_DATA);
            public const string DB500 = "DB500.FDB";
        }

        public static class CAPTION
        {
            public const string CONFIG = "Configurazione";
        }

        public static class DBUSER
        {
            // Firebird's built-in administrator login.
            public const string USER_ = "SYSDBA";
            public const string PASSWD = "masterkey";
        }

        public static class DBSERVER
        {
            public const string DB_LOCAL = "localhost";
        }
    }
}
