namespace VelviLor.Assist
{
    /// <summary>
    /// Names of the activation backup's place; the same hidden strings that ActivationBackupFile builds
    /// its path from.
    /// </summary>
    internal static class Common
    {
        internal static string VELVILOR_FOLDER_NAME => global::s.lz(11162);

        internal static string ACTIVATION_BACKUP_FILE_NAME => global::s.lz(11007);
    }
}
