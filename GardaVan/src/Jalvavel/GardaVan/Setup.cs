using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Jalvavel.GardaVan
{
    class Setup
    {
        // ini
        public static string Folder, PlmFolder;
        public static string Serveur, Database, User, Password, IniFile, IniGardaVan;
        public static string IniWinCN, IniWinCNBase, IniTelsazo, Cnc;
        public static int Company;
        public static bool InputTracking;
        public static int Langue, Alarm, Trace;
        public static bool NestCnc, Victory, InvertPos;

        public static string LastDate;
        public static string LastRTMDate;
        public static string LastMSGDate;
        public static string LastLOGDate;
        public static string LastPNTDate;
        public static string TrackingID;
        public static DateTime LastInfo;

        public static string CncType;
        public static int Tang, CncVersion;
        public static string CncVersionTxt;
        public static bool Fanuc;
        public static int PresAccumulo, Unite;
        public static string PrefixPack;

        [DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
        public static extern int GetPrivateProfileString(string lpAppName, string lpKeyName, string def, StringBuilder retVal, int size, string lpFilename);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFilename);

        public static void ReadConfig()
        {
            // The settings file sits beside the executable with the extension swapped, e.g.
            // GardaVan.exe gives GardaVan.ini.
            IniFile = Path.ChangeExtension(Application.ExecutablePath, ".ini");
            LastDate = "";
            LastRTMDate = "";
            LastMSGDate = "";
            LastLOGDate = "";
            LastPNTDate = "";
            TrackingID = "";
            LastInfo = DateTime.MinValue;

            StringBuilder tempString = new StringBuilder(255);

            // Each read passes the field's current value as the default, so a key missing from the
            // file keeps whatever the field held before.
            GetPrivateProfileString("DBTRACKCONN", "DBSERVER", Serveur, tempString, 255, IniFile);
            Serveur = tempString.ToString();
            GetPrivateProfileString("DBTRACKCONN", "DBUSER", User, tempString, 255, IniFile);
            User = tempString.ToString();
            GetPrivateProfileString("DBTRACKCONN", "DBPASS", Password, tempString, 255, IniFile);
            Password = tempString.ToString();
            GetPrivateProfileString("DBTRACKCONN", "DBBASE", Database, tempString, 255, IniFile);
            Database = tempString.ToString();
            GetPrivateProfileString("DBTRACKCONN", "DBCOMPANY", Company.ToString(), tempString, 255, IniFile);
            // A non-numeric DBCOMPANY makes TryParse set Company to 0, not keep the old value.
            int.TryParse(tempString.ToString(), out Company);
            GetPrivateProfileString("DBTRACKCONN", "INPUT_TRACKING", "YES", tempString, 255, IniFile);
            InputTracking = tempString.ToString() == "YES";
            GetPrivateProfileString("GardaVan", "CONFIG", string.Empty, tempString, 255, IniFile);
            Cnc = tempString.ToString();
            if (Cnc == "")
            {
                // Falls back to the first comma-separated item of the WinCN32 entry; IniWinCNBase
                // must be set before this runs.
                GetPrivateProfileString("CONFIG", "WinCN32", string.Empty, tempString, 255, IniWinCNBase);
                Cnc = tempString.ToString().Split(',')[0];
            }
            GetPrivateProfileString("GardaVan", "INVERT_POSITION", "YES", tempString, 255, IniFile);
            InvertPos = tempString.ToString() == "YES";
            GetPrivateProfileString("GardaVan", "LAST_INFO", string.Empty, tempString, 255, IniFile);
            if (tempString.ToString() != "")
            {
                try
                {
                    // An unparsable LAST_INFO is ignored and LastInfo stays at DateTime.MinValue.
                    LastInfo = Convert.ToDateTime(tempString.ToString());
                }
                catch
                {
                    // ignored
                }
            }
            GetPrivateProfileString("GardaVan", "LAST_DATA", string.Empty, tempString, 255, IniFile);
            LastDate = tempString.ToString();
            if (string.IsNullOrEmpty(LastDate))
            {
                // Stamp is yyyyMMddHHmmss, e.g. 5 Mar 2024 14:07:09 gives "20240305140709". On
                // first run all four per-stream dates are seeded with it, so the reads below find
                // them.
                DateTime now = DateTime.Now;
                LastDate = $"{now.Year:D4}{now.Month:D2}{now.Day:D2}{now.Hour:D2}{now.Minute:D2}{now.Second:D2}";
                WritePrivateProfileString("GardaVan", "LAST_DATA", LastDate, IniFile);
                WritePrivateProfileString("GardaVan", "LastRTMDate", LastDate, IniFile);
                WritePrivateProfileString("GardaVan", "LastMSGDate", LastDate, IniFile);
                WritePrivateProfileString("GardaVan", "LastLOGDate", LastDate, IniFile);
                WritePrivateProfileString("GardaVan", "LastPNTDate", LastDate, IniFile);
            }
            GetPrivateProfileString("GardaVan", "LastRTMDate", string.Empty, tempString, 255, IniFile);
            LastRTMDate = tempString.ToString();
            GetPrivateProfileString("GardaVan", "LastMSGDate", string.Empty, tempString, 255, IniFile);
            LastMSGDate = tempString.ToString();
            GetPrivateProfileString("GardaVan", "LastLOGDate", string.Empty, tempString, 255, IniFile);
            LastLOGDate = tempString.ToString();
            GetPrivateProfileString("GardaVan", "LastPNTDate", string.Empty, tempString, 255, IniFile);
            LastPNTDate = tempString.ToString();
            GetPrivateProfileString("GardaVan", "INPUT_TRACKING", string.Empty, tempString, 255, IniFile);
            TrackingID = tempString.ToString();
            // An empty WCN_PATH falls back to the base file; Folder must end up non-null because
            // IndexOf is called on it below.
            GetPrivateProfileString("GardaVan", "WCN_PATH", Folder, tempString, 255, IniFile);
            Folder = tempString.ToString();
            if (Folder == "")
            {
                GetPrivateProfileString("WinCN32", "WCN_PATH", string.Empty, tempString, 255, IniWinCNBase);
                Folder = tempString.ToString();
            }
            GetPrivateProfileString("GardaVan", "PLM_PATH", string.Empty, tempString, 255, IniFile);
            PlmFolder = tempString.ToString();
            if (PlmFolder == "")
            {
                GetPrivateProfileString("GardaVan32", "Main_Path", string.Empty, tempString, 255, IniWinCN);
                PlmFolder = tempString.ToString();
            }
            IniGardaVan = Path.Combine(PlmFolder, "GardaVan.ini");
            GetPrivateProfileString("GardaVan", "ALARM", string.Empty, tempString, 255, IniFile);
            int.TryParse(tempString.ToString(), out Alarm);
            GetPrivateProfileString("GardaVan32", "Lingua", "YES", tempString, 255, IniWinCN);
            int.TryParse(tempString.ToString(), out Langue);

            GetPrivateProfileString("GardaVan", "WRITE_TRACE", "YES", tempString, 255, IniFile);
            int.TryParse(tempString.ToString(), out Trace);

            // Checks run in order and a later match wins, so a path holding both "P20" and "PLC"
            // yields "PLC". With no match CncType keeps its previous value.
            if (Folder.IndexOf("P20", StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                CncType = "P";
            }
            if (Folder.IndexOf("K20", StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                CncType = "K";
            }
            if (Folder.IndexOf("PLC", StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                CncType = "PLC";
            }

            // The machine settings file is named after the type, e.g. "K.ini" inside Folder.
            IniTelsazo = Path.Combine(Folder, $"{CncType}.ini");
            GetPrivateProfileString("Machine", "Tor_cod", "0", tempString, 255, IniTelsazo);
            int.TryParse(tempString.ToString(), out Tang);
            GetPrivateProfileString("Machine", "Nesting", "YES", tempString, 255, IniTelsazo);
            Fanuc = tempString.ToString() == "YES";
            GetPrivateProfileString("CONTR", "Nesting", "YES", tempString, 255, IniTelsazo);
            int.TryParse(tempString.ToString(), out PresAccumulo);
            int versM = 0, versm = 0, versP = 0;
            if (CncType == "PLC")
            {
                GetPrivateProfileString("Version", "Progr", "1.000.0", tempString, 255, IniTelsazo);
                string[] vers = tempString.ToString().Split('.');
                // A PLC version must have at least three dot-separated numeric parts, or Convert
                // or the index throws out of ReadConfig.
                versM = Convert.ToInt32(vers[0]);
                versm = Convert.ToInt32(vers[1]);
                versP = Convert.ToInt32(vers[2]);
                // A major of 1000 or more packs major and patch together, e.g. "3005.x.y" becomes
                // major 3, minor 0, patch 5.
                if (versM >= 1000)
                {
                    versm = 0;
                    versP = versM % 1000;
                    versM /= 1000;
                }
                // Packs as MMmmpp, e.g. 2.15.7 gives 21507; minor and patch must stay under 100 to
                // keep the order.
                CncVersion = versM * 10000 + versm * 100 + versP;
                CncVersionTxt = tempString.ToString();
            }
            else
            {
                GetPrivateProfileString("Version", "Progr", "YES", tempString, 255, IniTelsazo);
                int.TryParse(tempString.ToString(), out CncVersion);
                // Non-PLC versions are read as thousandths, e.g. 2150 shows as "2.150".
                CncVersionTxt = $"{CncVersion / 1000.0:F3}";
            }

            GetPrivateProfileString("WinCN32", "CPCN_RefPrefix", "CPK00-", tempString, 255, IniWinCNBase);
            PrefixPack = tempString.ToString();

            NestCnc = Tang == 20 || Tang == 22 || Tang == 28 || Tang == 29 ||
                      Tang == 30 || Tang == 33 || Tang == 34 || Tang == 36 || Tang == 39;
            Victory = Tang == 26;
            // PLC major 3 and above forces Unite to 0 and skips the unit keys entirely.
            if (CncType == "PLC" && versM >= 3)
            {
                Unite = 0;
                return;
            }

            GetPrivateProfileString("GardaVan", "UNITE", "0", tempString, 255, IniFile);
            // A value of "0", whether written or missing, defers to the base file's UNITE.
            if (tempString.ToString() == "0")
            {
                GetPrivateProfileString("GardaVan32", "UNITE", "0", tempString, 255, IniWinCNBase);
            }

            // Convert throws on a non-numeric value, unlike the TryParse calls above.
            Unite = Convert.ToInt32(tempString.ToString());
        }
    }
}
