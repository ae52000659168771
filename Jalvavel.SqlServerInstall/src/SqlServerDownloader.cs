using Ionic.Zip;
using System;
using System.ComponentModel;
using System.IO;
namespace Jalvavel.SqlServerInstall;
/// <summary>
/// Download or copy sql server installation bits from a location to another.
/// </summary>
public partial class SqlServerDownloader
{
    #region Fields
    /// <summary>
    /// Buffer size.
    /// </summary>
    private const int bufferSize = 1024;
    /// <summary>
    /// SQL server version object.
    /// </summary>
    private readonly SqlServerVersionBase sqlServerVersion;
    /// <summary>
    /// Working directory.
    /// </summary>
    private readonly string downloadDirectory;
    /// <summary>
    /// True if downloader is working.
    /// </summary>
    private bool working;
    /// <summary>
    /// True if user cancels download.
    /// </summary>
    private bool cancel;
    /// <summary>
    /// Progress complete event.
    /// </summary>
    private ProgressChangedEventHandler progressChanged;
    #endregion
    /// <summary>
    /// Initializes a new instance of SqlServerDownloader class.
    /// </summary>
    /// <param name="sqlServerVersion"> Sql server version. </param>
    /// <param name="workingDirectory"> Directory used to downlaod or copy sql server installation files to. </param>
    public SqlServerDownloader(SqlServerVersionBase sqlServerVersion, string workingDirectory)
    {
        if (sqlServerVersion == null)
        {
            throw new ArgumentNullException("sqlServerVersion");
        }
        if (workingDirectory == null)
        {
            throw new ArgumentNullException("workingFolder");
        }
        this.sqlServerVersion = sqlServerVersion;
        this.downloadDirectory = workingDirectory;
    }
    /// <summary>
    /// Downloads sql server bits from the specified source type.
    /// </summary>
    /// <param name="sourceType"> Indicates whether to download sql server bits via http or windows share. </param>
    public void Donwload(DownloadSourceType sourceType)
    {
        // A call made while a download is running returns at once and does nothing. The flag is
        // cleared in the outer finally, so a failed run does not block the next one.
        if (working)
        {
            return;
        }
        working = true;
        cancel = false;
        try
        {
            // CreateDirectory does nothing when the folder exists, so the cleanup below always has
            // a folder to enumerate.
            Directory.CreateDirectory(downloadDirectory);
            // Everything already in the working folder is removed, so files from an earlier run
            // never mix with the new bits.
            CleanUpDirectory(downloadDirectory);
            // A GUID file name keeps the temporary archive from clashing with any entry the
            // archive itself contains.
            string zipFile = Path.Combine(downloadDirectory, Guid.NewGuid().ToString());
            try
            {
                switch (sourceType)
                {
                    case DownloadSourceType.Http:
                        DownloadExecute(zipFile);
                        break;
                    case DownloadSourceType.WindowsShare:
                        CopyFile(zipFile);
                        break;
                    default:
                        throw new InvalidOperationException();
                }
                ZipFile file = new ZipFile(zipFile);
                using (file)
                {
                    // A percentage of -1 reports the unpacking step without a percentage.
                    OnProgressChanged(-1, Resources.Strings.SqlServerDownloaderMessage);
                    foreach (ZipEntry entry in file)
                    {
                        // Every entry is checked before any is extracted, so an archive with a
                        // single bad entry writes nothing.
                        if (!IsInsideDirectory(downloadDirectory, entry.FileName))
                        {
                            throw new InvalidDataException("Archive entry '" + entry.FileName + "' points outside of the working directory.");
                        }
                    }
                    foreach (ZipEntry entry in file)
                    {
                        entry.Extract(downloadDirectory);
                    }
                }
            }
            finally
            {
                // The temporary archive is deleted whether the transfer, the check or the
                // extraction succeeded or threw.
                File.Delete(zipFile);
            }
        }
        finally
        {
            working = false;
        }
    }
    /// <summary>
    /// Cancels downloading.
    /// </summary>
    public void CancelDownload()
    {
        cancel = true;
    }
    /// <summary>
    /// Raises the progress complete event.
    /// </summary>
    protected virtual void OnProgressChanged(int progressPercentage, object userState)
    {
        if (progressChanged != null)
        {
            progressChanged(this, new ProgressChangedEventArgs(progressPercentage, userState));
        }
    }
    /// <summary>
    /// Returns true if the archive entry name resolves to a location within the specified directory.
    /// </summary>
    /// <param name="directory"> Directory the entry is extracted to. </param>
    /// <param name="entryName"> Archive entry name. </param>
    private static bool IsInsideDirectory(string directory, string entryName)
    {
        string root = Path.GetFullPath(directory);
        // The trailing separator stops a sibling folder from passing the prefix test. For example,
        // C:\work2\a is not accepted for the root C:\work\.
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
        {
            root += Path.DirectorySeparatorChar;
        }
        // GetFullPath resolves ".." segments. For example, the entry "..\x.exe" under C:\work\
        // becomes C:\x.exe and fails the check. A rooted entry name replaces the root in Combine
        // and fails too.
        string target = Path.GetFullPath(Path.Combine(root, entryName));
        // The comparison ignores case, as Windows file paths do.
        return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
    /// <summary>
    /// Clean up working folder.
    /// </summary>
    /// <param name="directory"> Fully qualified working directory name. </param>
    private static void CleanUpDirectory(string directory)
    {
        DirectoryInfo dir = new DirectoryInfo(directory);
        // Files go first, then subfolders with all their contents. The folder itself is kept.
        foreach (FileInfo file in dir.GetFiles())
        {
            file.Delete();
        }
        foreach (DirectoryInfo dir2 in dir.GetDirectories())
        {
            dir2.Delete(true);
        }
    }
}
