/*
 * Downloads the report runtime installer that matches this process's bitness and a fixed runtime
 * version to a given file path. The constructor requires that path and loads the FTP settings that
 * supply credentials for both transports. OnRun first tries the private FTP server and, if that
 * throws, tries the public HTTP server; a second failure is rethrown. Both download paths report
 * progress as whole percentages, only when the value changes, and stop early when Cancel is set.
 * The static helpers build each URI from one shared path template and give the expected installer
 * size for the chosen version.
 */
using System;
using System.ComponentModel;
using System.IO;
using ValvoNia.Base;
using Core = ValvoNia;
using System.Threading;
using System.Net;
using ValvoNia.Base.Extensions;
using static ValvoNia.Base.Variables;

namespace Jalvavel.Processes.Base
{
    public class CrystalReportDownloader : ApplicationProcess
    {
        #region FTP files definition

        const string privateFtpUrl = "ftp://privftp.hosting.example/www";
        const string publicHttpUrl = "http://www.fabrikam.example";
        const string runtimePublicPath = "{0}/download/public/CrystalReport/CRRuntime_{1}bit_{2}.msi";

        /// <summary>
        /// Selects which base address GetCrystalUri puts in front of the shared path template.
        /// </summary>
        enum UrlToUse { Ftp, Http };

        /// <summary>
        /// These strings go into the installer file name to choose between the 32-bit and 64-bit
        /// package.
        /// </summary>
        const string x86 = "32";
        const string x64 = "64";

        #endregion

        #region Read buffer size
        /// <summary>
        /// Size of the buffer to read/write.
        /// </summary>
        private const int BUFFER_SIZE = 1024;
        #endregion

        #region Private members
        /// <summary>
        /// Supplies the FTP credential for the private download and the HTTP credential for the
        /// public one. InitFtp sets it in the constructor.
        /// </summary>
        IFtpInfo vFtpinfo;
        string destFileName = null;
        #endregion

        /// <summary>
        /// Set while downlFile runs, so an overlapping call returns at once instead of writing the
        /// same file twice.
        /// </summary>
        bool isDownloading = false;
        public override string Name { get { return "Téléchargement de Crystal Reports"; } }

        /// <summary>
        /// Crée une instance pour télécharger Crystal Reports
        /// </summary>
        /// <param name="outputFilePath">Le chemin de sortie vers le fichier.</param>
        public CrystalReportDownloader(string outputFilePath)
        {
            // The version is fixed at construction and used for every URI this instance builds.
            cr = GetCRVersion();
            TradStatus = false;
            LogEnabled = true;

            if (outputFilePath == null) throw new ArgumentNullException("Le process \"Téléchargement de Crystal Reports\" nécessite un chemin de fichier de sortie Crystal Reports.");

            destFileName = outputFilePath;

            string error = null;
            // If the FTP settings cannot be loaded, the constructor throws, so no instance exists
            // without credentials.
            InitFtp(out error);
            if (error != null)
                throw new Exception(error);
        }

        CrystalReportFtpVersion cr;
        /// <summary>
        /// The HTTP attempt runs only if the FTP attempt throws. The FTP error message is reported
        /// as progress and then discarded, and only the HTTP error is rethrown.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            try
            {
                OnProgressChanged(-1, "Téléchargememt depuis le serveur privé...");
                downlFile(UrlToUse.Ftp);
            }
            catch (Exception Ex)
            {
                OnProgressChanged(-1, Ex.Message);
                try
                {
                    OnProgressChanged(-1, "Téléchargememt depuis le serveur Fabrikam...");
                    downlFile(UrlToUse.Http);
                }
                catch (Exception _ex) { OnProgressChanged(-1, _ex.Message); throw; }
            }
        }

        /// <summary>
        /// Returns true when the settings load. Otherwise it returns false and sets error to a
        /// message that the constructor turns into an exception.
        /// </summary>
        private bool InitFtp(out string error)
        {
            error = null;
            vFtpinfo = FtpInfo.LoadForCrystalDownloader();
            if (vFtpinfo != null)
                return true;
            error = "Impossible de charger les paramètres FTP pour le téléchargement de Crystal Reports.";
            return false;
        }

        private void downlFile(UrlToUse urlToUse)
        {
            if (isDownloading)
                return;
            isDownloading = true;
            try
            {
                // Creates the target folder if needed and removes any earlier file, so each
                // attempt starts from an empty target.
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(destFileName));

                if (System.IO.File.Exists(destFileName))
                    System.IO.File.Delete(destFileName);
                switch (urlToUse)
                {
                    case UrlToUse.Ftp:
                        DownloadPrivateFile(destFileName);
                        break;
                    case UrlToUse.Http:
                        DownloadPublicFile(destFileName);
                        break;
                    default:
                        throw new InvalidOperationException();
                }
            }
            finally
            {
                // Runs even when a download throws, so the FTP failure does not block the
                // following HTTP attempt.
                isDownloading = false;
            }
        }

        private void DownloadPublicFile(string downloadedFilePath)
        {
            int quantumPercent = 0;
            using (WebClient httpClient = new WebClient())
            {
                httpClient.Credentials = vFtpinfo.HTTPCredential;
                // Proxy credentials are set only when the client has a proxy and the global
                // UseProxy option is on.
                if (!(httpClient.Proxy == null) && Variables.LocalSettings.GlobalOptions.UseProxy) httpClient.Proxy.Credentials = new NetworkCredential(Variables.LocalSettings.GlobalOptions.ProxyUserName, Variables.LocalSettings.GlobalOptions.ProxyUserPassword);
                quantumPercent = 0;
                AsyncCompletedEventArgs completedArgs = null;
                OnProgressChanged(quantumPercent, Core.Base.Traduction.TradWord("Téléchargememt depuis le serveur publique") + "...");
                httpClient.DownloadProgressChanged +=
                    (sender, e) =>
                    {
                        // Progress is forwarded only when the whole percentage changes, which
                        // keeps repeated events for the same value from flooding the UI.
                        if (quantumPercent != e.ProgressPercentage)
                        {
                            quantumPercent = e.ProgressPercentage;
                            OnProgressChanged(quantumPercent, Core.Base.Traduction.TradWord("Téléchargememt depuis le serveur publique") + "...");
                        }
                    };

                httpClient.DownloadFileCompleted +=
                    (sender, e) =>
                    {
                        completedArgs = e;
                    };
                httpClient.DownloadFileAsync(GetCrystalUri(UrlToUse.Http, cr),
                        downloadedFilePath);
                // Polls once per second until the completion event has stored its arguments.
                // DoEvents lets queued window messages run while the call waits.
                while (completedArgs == null)
                {
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(1000);
                    if (Cancel) // Cancel async
                    {
                        // Asks the client to stop and returns at once, without waiting for the
                        // completion event.
                        httpClient.CancelAsync();
                        return;
                    }
                }
                // Errors from the asynchronous download are rethrown here so that OnRun can react
                // to them; a cancelled transfer becomes OperationCanceledException.
                if (completedArgs.Error != null)
                    throw completedArgs.Error;
                if (completedArgs.Cancelled) throw new OperationCanceledException();
            }
        }

        private void DownloadPrivateFile(string destFileName)
        {
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(GetCrystalUri(UrlToUse.Ftp, cr));
            request.UsePassive = true;
            Stream ftpStream = null;
            request.Credentials = vFtpinfo.FTPCredential;
            // The first request only asks for the file size, so that the second request's progress
            // can be turned into a percentage.
            request.Method = WebRequestMethods.Ftp.GetFileSize;

            FileStream outputStream = null;
            try
            {
                using (FtpWebResponse response2 = (FtpWebResponse)(request.GetResponse()))
                {
                    // The size response is closed right away; the transfer uses a new request
                    // because one FtpWebRequest carries only one method.
                    long totalBytes = response2.ContentLength;
                    response2.Close();
                    byte[] buffer = new byte[1024];
                    int readCount;
                    long byteRead = 0;
                    int quantumPercent = 0;
                    int prevQuantumPercent = 0;
                    FtpWebRequest request2 = (FtpWebRequest)WebRequest.Create(GetCrystalUri(UrlToUse.Ftp, cr));
                    request2.UsePassive = true;
                    request2.Method = WebRequestMethods.Ftp.DownloadFile;
                    request2.Credentials = vFtpinfo.FTPCredential;
                    ftpStream = ((FtpWebResponse)request2.GetResponse()).GetResponseStream();
                    outputStream = new FileStream(destFileName, FileMode.Create);

                    readCount = ftpStream.Read(buffer, 0, BUFFER_SIZE);
                    while (readCount > 0)
                    {
                        outputStream.Write(buffer, 0, readCount);
                        byteRead += readCount;
                        readCount = ftpStream.Read(buffer, 0, BUFFER_SIZE);
                        // Percent written so far, rounded: 512000 of 1024000 bytes gives 50.
                        quantumPercent = (int)Math.Round((byteRead / (double)totalBytes) * 100);

                        if (prevQuantumPercent != quantumPercent)
                        {
                            prevQuantumPercent = quantumPercent;
                            OnProgressChanged(prevQuantumPercent, Core.Base.Traduction.TradWord("Téléchargememt depuis le serveur privé") + "...");
                        }

                        if (Cancel)
                        {
                            // Aborting the transfer request and returning leaves the file holding
                            // only the bytes written so far; the finally block still closes both
                            // streams.
                            request2.Abort();
                            return;
                        }
                    }
                }
            }
            finally
            {
                if (ftpStream != null) ftpStream.Close();
                if (outputStream != null) outputStream.Close();
            }
        }

        /// <summary>
        /// Every instance and every size lookup uses this single fixed version.
        /// </summary>
        private static CrystalReportFtpVersion GetCRVersion() { return CrystalReportFtpVersion.V13032; }

        /// <summary>
        /// Gives a fixed byte count chosen by the runtime version and by whether the process is
        /// 64-bit; any other version throws.
        /// </summary>
        public static long GetCRRedistFileSize()
        {
            var vFtpVer = GetCRVersion();
            switch (vFtpVer)
            {
                case CrystalReportFtpVersion.V13030: return Environment.Is64BitProcess ? 103895040 : 104521728;
                case CrystalReportFtpVersion.V13032: return Environment.Is64BitProcess ? 126312448 : 125882368;
                default: throw new System.InvalidOperationException();
            }
        }

        /// <summary>
        /// Get uri of crystal file packaging.
        /// </summary>
        /// <returns></returns>
        private static Uri GetCrystalUri(UrlToUse urlToUse, CrystalReportFtpVersion crFtpVersion)
        {
            switch (urlToUse)
            {
                case UrlToUse.Ftp:
                    return new Uri(string.Format(runtimePublicPath, privateFtpUrl, Environment.Is64BitProcess ? x64 : x86, crFtpVersion.GetDescription()));
                case UrlToUse.Http:
                    return new Uri(string.Format(runtimePublicPath, publicHttpUrl, Environment.Is64BitProcess ? x64 : x86, crFtpVersion.GetDescription()));
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
