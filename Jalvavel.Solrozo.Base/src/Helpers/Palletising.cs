using PalettisingConstants = Jalvavel.Solrozo.Base.Constants.Palettising;

namespace Jalvavel.Solrozo.Base.Helpers
{
    /// <summary>
    /// Names of the palletising program's settings files, folders and keys that Palletizing reads and writes. Values are
    /// chosen: those that Constants.Palettising holds come from there; the others are each name equal to itself, the
    /// setting keys in lower case, as Palletizing lowercases the setting names it looks up.
    /// </summary>
    internal static class Palletising
    {
        public const string AppLocalDataPath = PalettisingConstants.AppData.AppDataRoot;
        public const string PalettisingDataVersionCompany = "PalettisingDataVersionCompany";
        public const string MetaMaterialsDirProfil = "MetaMaterialsDirProfil";
        public const string UserProfileSettingsFileName = "UserProfileSettingsFileName";
        public const string PalettisingConfigFileName = "PalettisingConfigFileName";
        public const string PalettisingConfigKeyValue = "PalettisingConfigKeyValue";
        public const string PalettisingFilterdDocFileName = "PalettisingFilterdDocFileName";
        public const string PalettisingLanguage = PalettisingConstants.UserConfig.Language;
        public const string PerferencesFilePath = PalettisingConstants.UserConfig.DataPath;
        public const string PalettisingBinPath = "palettisingbinpath";
        public const string PalettisingModelDirectoryName = PalettisingConstants.Folders.Layout;
        public const string PalettisingModelFileName = PalettisingConstants.File.Layout;
    }
}
