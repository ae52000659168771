/*
 * Fetches a remote version file and reports which network channel delivered it, and reads a local
 * support file to find the newest version and end date allowed for the running package.
 * GetVersionDb tries the FTP download first and falls back to HTTP only when FTP does not succeed,
 * mapping the outcome to an InternetMode value. AnalyseSupportFile works independently and uses
 * ToInt32 as a lenient numeric key when ranking product rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Support;
using ValvoNia.Base.Tools;
using Jalvavel.Update;
using Jalvavel.Update.Db;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Update
{
    internal class UpdateHelper
    {
        /// <summary>
        /// Returns defaultValue when the value fails the NullOrDbNull check, when its text is not
        /// an integer, or when anything throws. For example, "12" gives 12 and "abc" gives 0.
        /// </summary>
        public static int ToInt32(object parametre, int defaultValue = 0)
        {
            try
            {
                if (CompareFunctions.NullOrDbNull(parametre)) return defaultValue;

                if (Int32.TryParse(parametre.ToString(), out var retVal))
                    return retVal;

                return defaultValue;
            }
            catch
            {
                return defaultValue;
            }
        }       
        
        /// <summary>
        /// Succeeds only when the server answers OpeningData and, after the stream has been read
        /// into a VersionFile, the status has moved on to ClosingData. In the ClosingData failure
        /// case the out value has already been assigned, so callers should go by the return value.
        /// </summary>
        static bool GetVersionFileViaFtp(IFtpUpdateInfo ftpCreds, out VersionFile remoteFullVersionFile)
        {
            remoteFullVersionFile = null;
            bool retVal = false;
            var ftp = (FtpWebRequest)WebRequest.Create(new Uri(new Uri(ftpCreds.RootFTPUpdateURL), VersionFile.VersionFileName));
            ftp.Credentials = ftpCreds.FTPCredential;
            Log.WriteLog(LogEventType.Debug, $"Opening \"{ftp.RequestUri.AbsoluteUri}\"", LogInfoSource.VersionManagement);
            ftp.Method = WebRequestMethods.Ftp.DownloadFile;
            FtpWebResponse response = null;
            try
            {
                response = (FtpWebResponse)ftp.GetResponse();
                if (response != null && response.StatusCode == FtpStatusCode.OpeningData)
                {
                    Log.WriteLog(LogEventType.Debug, "Response got as opening data", LogInfoSource.VersionManagement);      
                    var s = response.GetResponseStream();
                    remoteFullVersionFile = new VersionFile(s);

                    // The status is read again after the stream has been consumed, so a transfer
                    // that does not reach ClosingData is reported as a failure.
                    if (response.StatusCode == FtpStatusCode.ClosingData)
                    {
                        Log.WriteLog(LogEventType.Debug, "Stream obtained and assigned to VersionFile remoteFullVersionFile", LogInfoSource.VersionManagement);
                        retVal = true;
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Warning, $"FTP transfer not completed, status {response.StatusCode.ToString()}", LogInfoSource.VersionManagement);
                        retVal = false;
                    }
                }
                else
                {
                    if (response != null)
                        Log.WriteLog(LogEventType.Warning, $"FTP Error {response.StatusCode.ToString()} occured!", LogInfoSource.VersionManagement);
                    retVal = false;
                }
            }
            catch (Exception e)
            {
                // When GetResponse throws, response stays null. The FtpWebResponse carried by a
                // WebException is logged with the server's code and description and is closed
                // here.
                var we = e as WebException;
                var ftpResponse = we?.Response as FtpWebResponse;
                if (ftpResponse != null)
                    Log.WriteLog(e, $"{ftpResponse.StatusCode} - {ftpResponse.StatusDescription}");
                Log.WriteLog(e, "VersionManagement", LogInfoSource.VersionManagement);
                ftpResponse?.Close();
                retVal = false;
            }
            finally
            {
                response?.Close();
            }
            return retVal;
        }

        /// <summary>
        /// With an empty root HTTP URL, a warning is logged and false is returned without any
        /// network call.
        /// </summary>
        static bool GetVersionFileViaHttp(IFtpUpdateInfo ftpCreds, out VersionFile remoteFullVersionFile)
        {
            var retVal = false;
            remoteFullVersionFile = null;
            if (ftpCreds.RootHTTPUpdateURL != "")
            {
                var client = new System.Net.WebClient();
                client.Credentials = ftpCreds.HTTPCredential;
                // Proxy credentials are applied only when the client has a proxy and the UseProxy
                // option is on. The password is masked in the log.
                if ((client.Proxy != null) && (Variables.LocalSettings.GlobalOptions.UseProxy))
                {
                    client.Proxy.Credentials = new NetworkCredential(Variables.LocalSettings.GlobalOptions.ProxyUserName, Variables.LocalSettings.GlobalOptions.ProxyUserPassword);
                    Log.WriteLog(LogEventType.Debug, $"Using defined proxy with username=\"{Variables.LocalSettings.GlobalOptions.ProxyUserName}\" and password=\"***\"", "Proxy");
                }

                try
                {
                    var data = client.DownloadData(new Uri(new Uri(ftpCreds.RootHTTPUpdateURL), VersionFile.VersionFileName));
                    // retVal is set before the VersionFile is built. If the constructor throws,
                    // the catch resets it to false and the out value stays null.
                    retVal = true;
                    remoteFullVersionFile = new VersionFile(data);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "VersionFile");
                    retVal = false;
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Warning, "No URL defined for Version DB!", "VersionFile");
                return false;
            }

            return retVal;
        }

        /// <summary>
        /// The HTTP attempt runs only after FTP fails and overwrites the out value, so the version
        /// file comes from whichever channel produced the returned mode.
        /// </summary>
        public static InternetMode GetVersionDb(IFtpUpdateInfo ftpCreds, out VersionFile remoteFullVersionFile)
        {
            remoteFullVersionFile = null;

            InternetMode retVal = InternetMode.NoInternet;
            if (GetVersionFileViaFtp(ftpCreds, out remoteFullVersionFile))
            {
                retVal = InternetMode.Internet;
                Log.WriteLog(LogEventType.Information, "Internet detected. Now Online mode!", "InitVersion");
            }
            else if (GetVersionFileViaHttp(ftpCreds, out remoteFullVersionFile))
            {
                retVal = InternetMode.HttpOnly;
                Log.WriteLog(LogEventType.Information, "Internet detected via HTTP. Now Online mode!", "InitVersion");
            }
            else
            {
                retVal = InternetMode.NoInternet;
                Log.WriteLog(LogEventType.Warning, "No internet detected yet - therefore offline mode", "InitVersion");
            }

            return retVal;
        }


        /// <summary>
        /// The support file is loaded from Param.sBaseFolder and its rows are checked against
        /// ProtectUserName. fileValid is true when the product table has no row errors. It is false
        /// only when loading fails, even if no row matches.
        /// </summary>
        public static bool AnalyseSupportFile(out SpVersion maxAllowedVer, out DateTime endDate, out bool fileValid)
        {
            var supportFile = new SupportFile(Variables.IsModeDebug);

            supportFile.SupportMode = false;
            supportFile.PathToFile = Param.sBaseFolder;
            if (supportFile.LoadFile())
            {
                supportFile.CheckRows(Variables.ProtectUserName);
                fileValid = !supportFile.ProdTable.HasErrors;
                // Keeps error-free rows whose Name is a prefix of PackageName and ranks them by
                // MaxMajor, then MaxMinor, then MaxBuild, descending. For example, rows at 2.1.0
                // and 2.3.5 yield 2.3.5.
                var prodLine = supportFile.ProdTable.AsEnumerable()
                    .Where((line, idx) => !line.HasErrors && Variables.PackageName.StartsWith(line["Name"].ToString()))
                    .OrderByDescending(line => ToInt32(line["MaxMajor"], 0))
                    .ThenByDescending(line => ToInt32(line["MaxMinor"], 0))
                        .ThenByDescending(line => ToInt32(line["MaxBuild"], 0));
                if (prodLine.Count() > 0)
                {
                    // The top row is read through the typed ProductRow, and only the date part of
                    // EndDate is returned.
                    var sp = (SupportDataset.ProductRow)prodLine.First();
                    endDate = sp.EndDate.Date;
                    maxAllowedVer = new SpVersion(sp.MaxMajor, sp.MaxMinor, sp.MaxBuild);
                    return true;
                }

                maxAllowedVer = null;
                // Without a matching row, endDate is set to one day before now, so it already lies
                // in the past.
                endDate = DateTime.Now.AddDays(-1);
                return false;

            }

            maxAllowedVer = null;
            endDate = DateTime.Now.AddDays(-1);
            fileValid = false;
            return false;
        }
    }
}
