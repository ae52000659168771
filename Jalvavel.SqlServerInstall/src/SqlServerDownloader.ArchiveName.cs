using System;
using System.IO;
using System.Net;

namespace Jalvavel.SqlServerInstall;

/// <summary>
/// The transfer of the installation archive of a sql server version.
/// </summary>
public partial class SqlServerDownloader
{
    /// <summary>
    /// Web folder the archives are downloaded from.
    /// </summary>
    private const string httpSource = "http://www.files.example/SqlServerInstall/";

    /// <summary>
    /// Windows share the archives are copied from.
    /// </summary>
    private const string shareSource = @"\\files.example\SqlServerInstall\";

    /// <summary>
    /// Name of the archive of the version, e.g. 2012SQL.zip.
    /// </summary>
    private string ArchiveName
    {
        get
        {
            return sqlServerVersion.DirectoryName + ".zip";
        }
    }

    /// <summary>
    /// Downloads the archive over http to the given file.
    /// </summary>
    /// <param name="fileName"> File the archive is written to. </param>
    private void DownloadExecute(string fileName)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(httpSource + ArchiveName));
        using (WebResponse response = request.GetResponse())
        using (Stream source = response.GetResponseStream())
        {
            Transfer(source, fileName, response.ContentLength);
        }
    }

    /// <summary>
    /// Copies the archive from the windows share to the given file.
    /// </summary>
    /// <param name="fileName"> File the archive is written to. </param>
    private void CopyFile(string fileName)
    {
        using (FileStream source = new FileStream(Path.Combine(shareSource, ArchiveName), FileMode.Open, FileAccess.Read))
        {
            Transfer(source, fileName, source.Length);
        }
    }

    /// <summary>
    /// Writes the source to the file, reporting the percentage done; a cancel stops the transfer.
    /// </summary>
    private void Transfer(Stream source, string fileName, long length)
    {
        using (FileStream target = new FileStream(fileName, FileMode.Create))
        {
            byte[] buffer = new byte[bufferSize];
            long done = 0;
            int percent = -1;
            int read;
            while ((read = source.Read(buffer, 0, bufferSize)) > 0)
            {
                if (cancel)
                {
                    throw new OperationCanceledException();
                }
                target.Write(buffer, 0, read);
                done += read;
                int newPercent = length > 0 ? (int)(done * 100 / length) : 0;
                if (newPercent != percent)
                {
                    percent = newPercent;
                    OnProgressChanged(percent, sqlServerVersion.Name);
                }
            }
        }
    }
}
