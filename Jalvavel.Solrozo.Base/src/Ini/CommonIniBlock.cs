using System.IO;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Ini;
using PalettisingConstants = Jalvavel.Solrozo.Base.Constants.Palettising;

namespace Jalvavel.Solrozo.Base.Ini
{
    /// <summary>
    /// A key of the common ini file (Met\{company}\Ini\Common.ini, section [Palettising]) that Palletizing reads its
    /// folder, file and registry names from. Written from its callers over ValvoNia.Base's IniFile: GetValue reads the
    /// key each time and gives its default when the file or the key is missing. Defaults that Constants.Palettising
    /// holds come from there; the file, the section and the other defaults are chosen (each default its key's name).
    /// </summary>
    public class CommonIniBlock
    {
        public const string FileName = "Common.ini";
        public const string Section = "Palettising";

        public static readonly CommonIniBlock PalettisingDirInPlmVariable = new CommonIniBlock(nameof(PalettisingDirInPlmVariable), PalettisingConstants.Folders.ContextPalletFolderName);
        public static readonly CommonIniBlock PalettisingResultDir = new CommonIniBlock(nameof(PalettisingResultDir), PalettisingConstants.Folders.ContextResulFolderName);
        public static readonly CommonIniBlock PalettisingPartDir = new CommonIniBlock(nameof(PalettisingPartDir), PalettisingConstants.Folders.ContextPartFolderName);
        public static readonly CommonIniBlock PalettisingCNDirInPlmVariable = new CommonIniBlock(nameof(PalettisingCNDirInPlmVariable), PalettisingConstants.Folders.ContextCNFolderName);
        public static readonly CommonIniBlock RegPalettisingBinPathKey = new CommonIniBlock(nameof(RegPalettisingBinPathKey), @"SOFTWARE\" + PalettisingConstants.Registry.AppPath);
        public static readonly CommonIniBlock ZonePalettisingOutputFNC = new CommonIniBlock(nameof(ZonePalettisingOutputFNC), "ZonePalettisingOutputFNC");
        public static readonly CommonIniBlock PalettisingRootPath = new CommonIniBlock(nameof(PalettisingRootPath), "PalettisingRootPath");
        public static readonly CommonIniBlock PalettisingResultFilter = new CommonIniBlock(nameof(PalettisingResultFilter), "PalettisingResultFilter");
        public static readonly CommonIniBlock PalettisingFNCArchiveDirName = new CommonIniBlock(nameof(PalettisingFNCArchiveDirName), "PalettisingFNCArchiveDirName");
        public static readonly CommonIniBlock PalettisingCNDefaultExt = new CommonIniBlock(nameof(PalettisingCNDefaultExt), "PalettisingCNDefaultExt");

        public string Key { get; }

        public string DefaultValue { get; }

        private CommonIniBlock(string key, string defaultValue)
        {
            Key = key;
            DefaultValue = defaultValue;
        }

        public string GetValue()
        {
            var path = Path.Combine(SolrozoPathHelper.GetMetIniPath(), FileName);
            var iniFile = new IniFile();
            if (File.Exists(path) && iniFile.Open(path))
                return iniFile.GetString(Section, Key, DefaultValue);
            return DefaultValue;
        }
    }
}
