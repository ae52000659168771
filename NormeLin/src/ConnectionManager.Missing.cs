using System;

namespace NormeLin
{
    /// <summary>
    /// The backup SQL texts that BackupDatabase formats ({0} database, {1} file, {2} file name without extension,
    /// {3} backup clause, {4} skip option, {5} 1, {6} standby clause); no part holds them.
    /// </summary>
    public static class ConnectionManager
    {
        /// <summary>The BACKUP DATABASE command text.</summary>
        public static string BackupCommand
        {
            get { throw new NotSupportedException("ConnectionManager.BackupCommand: its body did not come with the commit"); }
        }

        /// <summary>The backup clause of a copy backup.</summary>
        public static string CopyBackupCommand
        {
            get { throw new NotSupportedException("ConnectionManager.CopyBackupCommand: its body did not come with the commit"); }
        }
    }
}
