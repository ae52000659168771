/*
 * Manages one customer's folder on an update server, reached over FTP or, as a fallback, through
 * HTTP scripts. Load reads the server settings through LoadUpdateInfo. It then tries an FTP
 * directory listing, creating the customer folder if the server reports it unavailable, and falls
 * back to an HTTP listing; the transport that answers is stored in mode. RefreshData,
 * DownloadFile, DeleteRemoteFile and UploadFile dispatch on that mode to the matching private FTP
 * or HTTP routine, and throw while mode is None. The shared state is updateInfo, which supplies
 * URLs and credentials, and customerDirectoryUri, the FTP folder that TryLoadFtp builds.
 */
using ValvoNia.Base.Enums;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading;

namespace ValvoNia.Base.CustomerFtp {
    public class CustomerFtpManager {
        #region Constructor

        /// <summary>
        /// Rejects null, empty and whitespace-only names with ArgumentNullException. The name later
        /// becomes a folder segment in FTP URIs and a path or query value in HTTP URIs.
        /// </summary>
        public CustomerFtpManager(string customerName) {
            if (string.IsNullOrEmpty(customerName) || string.IsNullOrWhiteSpace(customerName))
                throw new ArgumentNullException("customerName");

            this.customerName = customerName;
        }

        #endregion

        #region Variablen

        /// <summary>
        /// Chunk size in bytes for the FTP download loop; the FTP upload loop uses its own literal
        /// 1024.
        /// </summary>
        public const Int32 FtpBufferSize           = 1024;

        /// <summary>
        /// Null until Load runs LoadUpdateInfo. Every FTP and HTTP routine reads URLs and
        /// credentials from it, so none of them can run before Load.
        /// </summary>
        private IFtpUpdateInfo      updateInfo;
        
        /// <summary>
        /// Stays None until Load finds a working transport. The public operations switch on it and
        /// throw InvalidOperationException while it is None.
        /// </summary>
        private InternetMode mode   = InternetMode.None;
        public InternetMode Mode   => this.mode;

        private string              customerName;
        public string CustomerName => this.customerName;

        /// <summary>
        /// FTP folder of this customer, set by TryLoadFtp whenever update info exists. Every FTP
        /// request addresses it or a file name resolved against it.
        /// </summary>
        private Uri                 customerDirectoryUri;

        #endregion

        #region Methoden

        #region public

        /// <summary>
        /// Loads all the Data necessary
        /// </summary>
        public Boolean Load( out String errorMessage, out CustomerFtpFile[] dirList ) {
            // Once mode has been set to FTP or HTTP, any further call skips this branch and
            // throws, so a successful Load runs only once per instance.
            if( this.Mode == InternetMode.None ) {
                // errorMessage stays null on every path. When no settings are found, dirList is
                // null and the result is false.
                if( this.LoadUpdateInfo( out errorMessage ) ) {
                    // FTP is tried first, and HTTP only when the FTP listing did not end in
                    // ClosingData. Each attempt overwrites dirList, so the listing returned comes
                    // from the transport that succeeded, or is null.
                    if( this.TryLoadFtp( out dirList ) ) {
                        this.mode = InternetMode.FTP;
                    } else if( this.TryLoadHttp( out dirList ) ) {
                        this.mode = InternetMode.HTTP;
                    } else {
                        this.mode = InternetMode.None;
                    }

                    // True here means only that settings were loaded. If both transports failed,
                    // mode is None and dirList is null, so the caller has to check Mode before
                    // using the other operations.
                    return true;
                }

                dirList = null;
                return false;
            }

            throw new InvalidOperationException("InternetMode shall not be None.");
        }

        /// <summary>
        /// Refreshes the remote directory listings if possible
        /// </summary>
        public bool RefreshData( out CustomerFtpFile[] directoryListing ) {
            switch( this.Mode ) {
                case InternetMode.FTP:
                    // For FTP only a ClosingData status from the LIST request counts as success.
                    // Any other status, including Undefined for non-FTP errors, yields false.
                    return (this.GetFtpDirectoryListing( out directoryListing ) == FtpStatusCode.ClosingData);
                case InternetMode.HTTP:
                    // For HTTP the result is true whenever the listing script answered, even with
                    // an empty body, in which case directoryListing is null.
                    return this.GetHttpDirectoryListing( out directoryListing );
                default:
                    throw new InvalidOperationException("InternetMode shall not be None.");
            }
        }

        /// <summary>
        /// Downloads a file from the given remote file directory listing
        /// </summary>
        public void DownloadFile( CustomerFtpFile file, string localPath,
                                         ProgressChangedEventHandler progressHandler = null,
                                         CustomerFtpCancellationToken cancellationToken = null) {
            // Both routines take the target file name from file.Name and pass it through
            // GetLocalFilePath, so a name resolving outside localPath throws ArgumentException.
            switch( this.Mode ) {
                case InternetMode.FTP:
                    this.DownloadFileFtp(file, localPath, progressHandler, cancellationToken);
                    break;
                case InternetMode.HTTP:
                    this.DownloadFileHttp(file, localPath, progressHandler, cancellationToken);
                    break;
                default:
                    throw new InvalidOperationException("InternetMode shall not be None.");
            }
        }

        /// <summary>
        /// Deletes a file from the given remote file directory listing
        /// </summary>
        public void DeleteRemoteFile( CustomerFtpFile file ) {
            // Failures are not caught here. The FTP routine logs and rethrows, and the HTTP
            // routine lets the WebClient exception through.
            switch( this.Mode ) {
                case InternetMode.FTP:
                    this.DeleteRemoteFileFtp( file );
                    break;
                case InternetMode.HTTP:
                    this.DeleteRemoteFileHttp( file );
                    break;
                default:
                    throw new InvalidOperationException("InternetMode shall not be None.");
            }
        }

        /// <summary>
        /// Uploads a File to the Remote
        /// </summary>
        public void UploadFile( FileInfo fileInfo,
                                ProgressChangedEventHandler progressChangedHandler = null,
                                CustomerFtpCancellationToken cancellationToken = null) {
            // The bool returned by UploadFileFtp is discarded. Failures surface as exceptions,
            // while a cancelled upload ends without one on either transport.
            switch( this.Mode ) {
                case InternetMode.FTP:
                    this.UploadFileFtp( fileInfo, progressChangedHandler, cancellationToken );
                    break;
                case InternetMode.HTTP:
                    this.UploadFileHttp( fileInfo, progressChangedHandler, cancellationToken );
                    break;
                default:
                    throw new InvalidOperationException("InternetMode shall not be None.");
            }
        }

        #endregion

        #region FTP

        private bool TryLoadFtp( out CustomerFtpFile[] dirList ) {
            Log.WriteLog(LogEventType.Trace, LogClass.FTP, "Ftp Licensing Mode Startet with .Load");
            if( this.updateInfo != null ) {
                // Throws UriFormatException if the configured root FTP URL is not absolute.
                // Neither this method nor Load catches it.
                Uri uri_FtpRootURL = new Uri(this.updateInfo.RootFTPUpdateURL);

                #region Go up to Customer Base

                Uri uri_FtpCustomerDirURL = new Uri(uri_FtpRootURL.GetLeftPart(UriPartial.Authority));


                for( int i = ((uri_FtpRootURL.Segments.Length > 0)
                                ? 0
                                : 1);
                    i < uri_FtpRootURL.Segments.Length - 1;
                    i++ ) {
                    uri_FtpCustomerDirURL = new Uri(uri_FtpCustomerDirURL,
                        uri_FtpRootURL.Segments[i]);
                }

                // The trailing slash matters: without it, resolving the customer name against this
                // URI would replace "Files" instead of appending to it. The same holds for the
                // slash added after the customer name.
                uri_FtpCustomerDirURL = new Uri(uri_FtpCustomerDirURL, @"Files/");

                // Append Customer Name
                this.customerDirectoryUri = new Uri(
                    uri_FtpCustomerDirURL,
                    this.customerName + "/"
                );

                Log.WriteLog(LogEventType.Trace, LogClass.FTP, $"Ftp Customer Directory {this.customerDirectoryUri}");

                #endregion

                #region Try to get Dir listing

                FtpStatusCode ftpStatusCode = this.GetFtpDirectoryListing( out dirList );

                // Status 550, which servers return for a missing or inaccessible folder, triggers
                // a single attempt to create the folder, then one more listing if the creation
                // reports PathnameCreated.
                if( ftpStatusCode == FtpStatusCode.ActionNotTakenFileUnavailable ) {
                    Log.WriteLog(LogEventType.Trace, LogClass.FTP, "Ftp Licensing Mode Startet with Insufficient rights on the FTP Server");
                    // Create the Directory
                    FtpStatusCode directoryCreated = this.CreateFtpCustomerDirectory();

                    if( directoryCreated == FtpStatusCode.PathnameCreated ) {
                        Log.WriteLog(LogEventType.Trace, LogClass.FTP, "Ftp Licensing Mode Startet with Requested Directory on FTP Server Created");
                        ftpStatusCode = this.GetFtpDirectoryListing( out dirList );

                        if (ftpStatusCode != FtpStatusCode.ClosingData) {
                            Log.WriteLog(LogEventType.Warning, LogClass.FTP, $"ftpStatusCode = {ftpStatusCode} Try to get dir list. But failed");
                        }
                    } else {
                        Log.WriteLog(LogEventType.Warning, LogClass.FTP, $"directoryCreated = {directoryCreated}");
                    }
                } else if( ftpStatusCode != FtpStatusCode.ClosingData ) {
                    Log.WriteLog(LogEventType.Warning, LogClass.FTP, $"ftpStatusCode = {ftpStatusCode}");
                }

                // Only a final ClosingData counts as success. Every other outcome, including a
                // failed creation, falls through to the common exit with dirList null and false.
                bool exceptionErr = false;
                if( ftpStatusCode != FtpStatusCode.ClosingData ) {
                    exceptionErr = true;
                }
                else {
                    Log.WriteLog(LogEventType.Trace, LogClass.FTP, "Ftp Licensing Mode Startet Requested Directory on FTP Server Obtained");
                }

                if( !exceptionErr ) {
                    return true;
                }

                Log.WriteLog(LogEventType.Trace, LogClass.FTP, "Ftp Licensing Mode Startet but cannot get Directory");

                #endregion
            }
            else {
                Log.WriteLog(LogEventType.Warning, LogClass.FTP, "Ftp Licensing Mode Failed");
            }

            dirList = null;
            return false;
        }
            
        private FtpStatusCode GetFtpDirectoryListing( out CustomerFtpFile[] dirList ) {
            // WebRequest.Create throws if customerDirectoryUri is null, which it is until
            // TryLoadFtp has run. That call sits before the try block, so the error is not turned
            // into a status code.
            FtpWebRequest request = (FtpWebRequest) WebRequest.Create(this.customerDirectoryUri);

            FtpWebResponse ftpResponse = null;
            try {
                // LIST returns the server's detailed listing as text. Its lines are handed to
                // CustomerFtpFile.FromFtpLines.
                request.Method = "LIST";
                request.Credentials = this.updateInfo.FTPCredential;
                request.UsePassive = true;

                ftpResponse = (FtpWebResponse) request.GetResponse();

                // Only an OpeningData reply carries a data stream to read. The status is read
                // again after the stream has been consumed, and callers compare that value with
                // ClosingData.
                if( ftpResponse.StatusCode == FtpStatusCode.OpeningData ) {
                    String readLine = new StreamReader(ftpResponse.GetResponseStream()).ReadToEnd();

                    if( readLine != null ) {
                        // Splits on Environment.NewLine with empty entries dropped, so a trailing
                        // line break adds no empty entry.
                        String[] linesSplit = readLine.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                        dirList = CustomerFtpFile.FromFtpLines(linesSplit);
                    } else {
                        dirList = null;
                    }

                    return ftpResponse.StatusCode;
                }

                dirList = null;
                return ftpResponse.StatusCode;
            } catch( Exception ex ) {
                dirList = null;

                // A WebException carrying an FTP reply is reduced to that reply's status, which
                // GetFtpErrorResponse has already logged. Anything else is logged here and
                // reported as Undefined.
                FtpWebResponse webResponse = this.GetFtpErrorResponse("Error while getting dir listings", ex);

                if( webResponse != null ) {
                    return webResponse.StatusCode;
                }

                Log.WriteLog(ex);
                return FtpStatusCode.Undefined;
            } finally {
                // The response is closed on every path, including after an exception or a
                // non-OpeningData status.
                if( ftpResponse != null ) {
                    ftpResponse.Close();
                }
            }
        }

        /// <summary>
        /// Extracts the FtpWebResponse from a WebException and logs the exception with its status
        /// and description. It returns null, without logging, for any other exception or when no
        /// reply arrived, so callers log those cases themselves.
        /// </summary>
        private FtpWebResponse GetFtpErrorResponse (string msg, Exception ex) {
            WebException e;
            WebResponse response = (ex is WebException)
                                        ? (e = (WebException) ex).Response
                                        : null;

            FtpWebResponse ftpResponse = response as FtpWebResponse;

            if( ftpResponse != null ) {
                Log.WriteLog(ex, $"{msg} - FtpStatus {ftpResponse.StatusCode}: {ftpResponse.StatusDescription}" );

                return ftpResponse;
            }

            return null;
        }

        // Downloads to the given localpath
        public void DownloadFileFtp( CustomerFtpFile file, string localPath,
                                    ProgressChangedEventHandler progressChangedHandler = null,
                                    CustomerFtpCancellationToken cancellationToken = null) {
            // customerDirectoryUri ends with a slash, so file.Name is appended to the customer
            // folder rather than replacing its last segment.
            Uri uri = new Uri(this.customerDirectoryUri, file.Name);

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri);

            // Specify that we want to get File Size
            request.Method = WebRequestMethods.Ftp.GetFileSize;
            request.Credentials = this.updateInfo.FTPCredential;
            request.UsePassive = true;

            Stream respStream = null;

            FileStream fs = null;

            try {
                #region Getting the size

                // Temporarily storage variable
                FtpWebResponse sizeResponse = ((FtpWebResponse)request.GetResponse());

                // The size is used only as the denominator of the progress percentage. An
                // FtpWebRequest cannot be reused after GetResponse, so a second request is created
                // for the download itself.
                long size = sizeResponse.ContentLength;

                sizeResponse.Close();

                #endregion

                int readed = 0;
                Int32 percentage = 0;

                // Open Download Stream
                request = (FtpWebRequest)WebRequest.Create(uri);

                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.Credentials = this.updateInfo.FTPCredential;
                request.UsePassive = true;

                respStream = ((FtpWebResponse)request.GetResponse()).GetResponseStream();

                #region Write the Downloaded File to the localPath

                // The local path is checked before any byte is written. FileMode.Create overwrites
                // an existing file of the same name.
                fs = new FileStream(GetLocalFilePath(localPath, file.Name), FileMode.Create);

                Byte[] buffer = new Byte[FtpBufferSize];

                int bytesRead = respStream.Read(buffer, 0, FtpBufferSize);

                while (bytesRead > 0) {
                    fs.Write(buffer, 0, bytesRead);

                    readed = readed + bytesRead;

                    bytesRead = respStream.Read(buffer, 0, FtpBufferSize);

                    // Progress counts the bytes written so far against the reported size; for
                    // example, 512000 of 1024000 bytes gives 50.
                    percentage = (Int32)Math.Round(((double)readed / (double)size) * 100);

                    if (progressChangedHandler != null) //verifiy event and aleart handlers
                    {
                        progressChangedHandler(this, new ProgressChangedEventArgs(percentage, null));
                    }

                    // On cancellation the request is aborted and the loop is left without an
                    // exception. The bytes already written stay in the local file, which the
                    // finally block closes.
                    if ((cancellationToken != null) && (cancellationToken.CancellationPending)) {
                        request.Abort ();
                        cancellationToken.IsCanceled = true;
                        break;
                    }
                }

                #endregion
            } catch (Exception ex ) {
                // FTP failures are logged by GetFtpErrorResponse and others here; either way the
                // exception is rethrown.
                if( this.GetFtpErrorResponse("Download failed", ex) == null ) {
                    Log.WriteLog(ex);
                }

                throw;
            } finally {
                // Runs on success, failure and cancellation alike, so the handler always receives
                // a final 100.
                progressChangedHandler?.Invoke(this, new ProgressChangedEventArgs(100, null));

                if( respStream != null ) {
                    respStream.Close();
                }

                if( fs != null ) {
                    fs.Close();
                }
            }
        }

        private bool UploadFileFtp( FileInfo file, ProgressChangedEventHandler progressChangedHandler = null, CustomerFtpCancellationToken cancellationToken = null ) {
            // The name is encoded with code page 1251 and decoded as ASCII, so each byte above 127
            // becomes '?' in the remote name, while plain ASCII names pass through unchanged.
            String fileName = System.Text.Encoding.ASCII.GetString(System.Text.Encoding.GetEncoding(1251).GetBytes(file.Name));

            #region Init Upload

            Uri sourceUri = new Uri(this.customerDirectoryUri, fileName);
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create( sourceUri);


            // Get the Logon Credentials
            ftpRequest.Credentials = this.updateInfo.FTPCredential;
            ftpRequest.Method      = WebRequestMethods.Ftp.UploadFile;
            ftpRequest.UsePassive  = true;

            // Copy the contents of the file to the request stream
            FileStream fileStream = File.Open(file.FullName, FileMode.Open);
            Stream requestStream = null;

            FtpWebResponse response = null;

            #endregion

            // File.Open above sits outside the try, so a missing or locked local file throws
            // straight to the caller without being logged.
            try {

                // Opening the request stream starts the upload; the file bytes then follow in
                // 1024-byte chunks.
                requestStream = ftpRequest.GetRequestStream();

                Byte[] buffer = new Byte[1024];

                Int32 bytesRead = -1;

                Double percentage = 0;
                Int32 totalRead = 0;

                while (bytesRead != 0) {
                    // Reading a chunk of Bytes from the read file
                    bytesRead = fileStream.Read(buffer, 0, 1024);

                    if (bytesRead > 0) {
                        requestStream.Write(buffer, 0, bytesRead);

                        totalRead += bytesRead;

                        // Share of the local file length sent so far; for example, 3072 of 10240
                        // bytes gives 30. An empty file never enters this branch.
                        percentage = Math.Round((totalRead * 100.0) / file.Length);

                        if( progressChangedHandler != null ) //verifiy event and aleart handlers
                        {
                            progressChangedHandler(this, new ProgressChangedEventArgs((Int32)Math.Round(percentage), null));
                        }
                    }

                    // Break out if user has canceled action
                    if ((cancellationToken != null) && (cancellationToken.CancellationPending)) {
                        ftpRequest.Abort();
                        cancellationToken.IsCanceled = true;
                        break;
                    }
                }

                fileStream.Close();

                requestStream.Close();

                // Closing the request stream ends the transfer, and GetResponse then reads the
                // server's final reply. An error reply surfaces as a WebException.
                response = (FtpWebResponse)ftpRequest.GetResponse();

            } catch (Exception ex ) {
                if( this.GetFtpErrorResponse("Upload failed", ex) == null ) {
                    Log.WriteLog(ex);
                }

                // Exceptions that occur after a cancellation, when IsCanceled is set, are logged
                // and swallowed; all other failures are rethrown.
                if( (cancellationToken == null) || !cancellationToken.IsCanceled ) {
                    throw;
                }
            } finally {
                #region Ausraeumen

                // Runs on every path. The references are nulled after disposal, so a stream
                // already closed in the try block is only closed again.
                if (fileStream != null) {
                    fileStream.Close();
                    fileStream.Dispose();
                    fileStream = null;
                }

                if (requestStream != null) {
                    requestStream.Close();
                    requestStream.Dispose();
                    requestStream = null;
                }
                
                if (response != null) {
                    response.Close();
                    response = null;
                }

                #endregion
            }

            return false;
        }

        // Deletes the given file
        private void DeleteRemoteFileFtp( CustomerFtpFile file ) {
            #region Init Delete

            // Sends DELE for the named file in the customer folder. Errors are logged and
            // rethrown, as in the download routine.
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(new Uri(this.customerDirectoryUri, file.Name));

            ftpRequest.Method = WebRequestMethods.Ftp.DeleteFile;
            ftpRequest.Credentials = this.updateInfo.FTPCredential;
            ftpRequest.UsePassive = true;

            #endregion

            try {
                FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();

                response.Close();
            } catch (Exception ex ) {
                if( this.GetFtpErrorResponse("Delete failed", ex) == null ) {
                    Log.WriteLog(ex);
                }

                throw;
            }
        }

        #endregion

        #region Http

        private bool TryLoadHttp(out CustomerFtpFile[] dirList) {
            Log.WriteLog(LogEventType.Trace, LogClass.HTTP, "HTTP Licensing Mode Startet with .Load");

            // Unlike TryLoadFtp, no URL is derived here; GetHttpDirectoryListing builds the script
            // URI from the root HTTP URL on each call.
            if( this.updateInfo != null ) {
                // Get Dir Listings
                if( this.GetHttpDirectoryListing( out dirList ) ) {
                    return true;
                }

                dirList = null;
            } else {
                Log.WriteLog(LogEventType.Warning, LogClass.FTP, "Ftp Licensing Mode Failed");
            }

            dirList = null;
            return false;
        }

        private bool GetHttpDirectoryListing( out CustomerFtpFile[] dirList ) {
            String result;

            try {
                // Credentials and proxy are set up the same way as in CreateWebClient, but on a
                // separate client.
                WebClient webClient = new WebClient();

                // Access Rights
                webClient.Credentials = this.updateInfo.HTTPCredential;

                // Proxy credentials come from the global options, and only when UseProxy is set
                // and the client has a default proxy.
                if ((webClient.Proxy != null) &&(Variables.LocalSettings.GlobalOptions.UseProxy)) {
                    webClient.Proxy.Credentials = new NetworkCredential(Variables.LocalSettings.GlobalOptions.ProxyUserName, Variables.LocalSettings.GlobalOptions.ProxyUserPassword);

                    Log.WriteLog(LogEventType.Trace, LogClass.HTTP, $"Proxy Login: UserName {Variables.LocalSettings.GlobalOptions.ProxyUserName}");
                }

                // Calls sp_ListFiles.php with the customer name as the customerdir query value.
                string httpUrl_ListFilesPhp = this.GetHttpListFilesUri(this.customerName).AbsoluteUri; 

                Log.WriteLog(LogEventType.Trace, LogClass.HTTP, $"HTTP RootPath {httpUrl_ListFilesPhp}");

                #region Download dir listing

                result = webClient.DownloadString( httpUrl_ListFilesPhp );

                #endregion

                if( result.Length > 0 ) {
                    // At most the first 250 characters of the reply are logged.
                    Log.WriteLog(LogEventType.Trace, LogClass.HTTP, "HTTP Result", result.Substring(0, result.Length > 250
                        ? 250
                        : (result.Length - 1)));

                    // The reply is split on '\n' alone, with empty entries dropped.
                    dirList = CustomerFtpFile.FromHttpLines(result.Split(new Char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
                } else {
                    Log.WriteLog(LogEventType.Warning, LogClass.HTTP, $"No Paths in URL Settings");
                    dirList = null;
                }

                // True whenever the script replied, even with an empty body. Only an exception,
                // which is logged, gives false.
                return true;
            } catch( Exception ex ) {
                Log.WriteLog(ex);
                dirList = null;
            }

            return false;
        }

        private void DownloadFileHttp( CustomerFtpFile file, string localPath, ProgressChangedEventHandler progressChangedHandler, CustomerFtpCancellationToken cancellationToken) {
            // Files are fetched directly from the customer's Files folder under the root HTTP URL,
            // not through a script.
            Uri fUri = this.GetHttpFileUri(this.CustomerName, file.Name);

            using( WebClient webClient = this.CreateWebClient()) {
                AsyncCompletedEventArgs completedArgs = null;

                DownloadProgressChangedEventHandler downloadProgressChangedEventHandler = (sender, e) => {
                    if (progressChangedHandler != null) {
                        progressChangedHandler(this, new ProgressChangedEventArgs(e.ProgressPercentage, null));
                    }
                };

                webClient.DownloadProgressChanged += downloadProgressChangedEventHandler;

                AsyncCompletedEventHandler handler = (sender, e) => {
                    completedArgs = e;
                };

                webClient.DownloadFileCompleted += handler;

                // The CustomerFtpFile is passed as the user token. Completion is detected through
                // completedArgs, which the DownloadFileCompleted handler sets.
                webClient.DownloadFileAsync(fUri, GetLocalFilePath(localPath, file.Name), file);

                // Blocks the calling thread, polling every 100 ms until the completion event has
                // fired. A pending cancellation calls CancelAsync and marks the token canceled,
                // and the loop still waits for the completion event.
                while( completedArgs == null ) {
                    if( cancellationToken != null ) {
                        if( cancellationToken.CancellationPending ) {
                            webClient.CancelAsync();

                            cancellationToken.IsCanceled = true;
                        }
                    }

                    Thread.Sleep(100);
                }

                // The handlers are removed before the using block disposes the client.
                webClient.DownloadProgressChanged -= downloadProgressChangedEventHandler;
                webClient.DownloadFileCompleted   -= handler;


                // A cancelled download ends silently; any other error from the completion
                // arguments is rethrown.
                if( (completedArgs.Error != null) ) {
                    if (!completedArgs.Cancelled)
                        throw completedArgs.Error;
                }
            }
        }
            

        private void UploadFileHttp( FileInfo fileInfo, ProgressChangedEventHandler progressChangedHandler, CustomerFtpCancellationToken cancellationToken) {
            // The upload is sent as a POST to sp_Upload.php, with the customer and file names
            // escaped into the query.
            Uri fUri = this.GetHttpUploadUri(this.CustomerName, fileInfo.Name);

            using (WebClient webClient = this.CreateWebClient()) {
                AsyncCompletedEventArgs completedArgs = null;

                int percentage = 0;

                UploadProgressChangedEventHandler uploadProgressChangedEventHandler = (sender, e) => {
                    if( progressChangedHandler != null ) //verifiy event and aleart handlers
                    {
                        // Forwards progress only when the percentage changes, so repeated events
                        // with the same value reach the handler once.
                        if( percentage != e.ProgressPercentage) {
                            percentage = e.ProgressPercentage;
                            progressChangedHandler(this, new ProgressChangedEventArgs(e.ProgressPercentage, null));
                        }
                    }
                };

                webClient.UploadProgressChanged += uploadProgressChangedEventHandler;


                UploadFileCompletedEventHandler uploadFileCompletedEventHandler = (sender, e) => {
                    completedArgs = e;
                };

                webClient.UploadFileCompleted += uploadFileCompletedEventHandler;

                webClient.UploadFileAsync(fUri, "POST", fileInfo.FullName, fileInfo);

                // Uses the same wait-and-cancel loop as DownloadFileHttp: poll every 100 ms and
                // call CancelAsync once cancellation is pending.
                while( completedArgs == null ) {
                    if( cancellationToken != null ) {
                        if( cancellationToken.CancellationPending ) {
                            webClient.CancelAsync();

                            cancellationToken.IsCanceled = true;
                        }
                    }

                    Thread.Sleep(100);
                }

                webClient.UploadProgressChanged -= uploadProgressChangedEventHandler;
                webClient.UploadFileCompleted -= uploadFileCompletedEventHandler;

                // As with downloads, a cancelled upload ends silently and any other error is
                // rethrown.
                if( (completedArgs.Error != null) ) {
                    if (!completedArgs.Cancelled)
                        throw completedArgs.Error;
                }
            }
        }
        
        private void DeleteRemoteFileHttp( CustomerFtpFile file ) {
            using ( WebClient webClient = this.CreateWebClient() ) {
                // Deletion is a GET of sp_DeleteFile.php and the reply body is ignored. Only a
                // failed request, such as an HTTP error status, raises an exception.
                webClient.DownloadString( this.GetHttpDeleteUri( this.CustomerName, file.Name ) );
            }
        }

        #endregion
        #region GetHttpPath

        private Uri GetHttpListFilesUri(string customerName) {
            var uriBuilder = new UriBuilder(this.updateInfo.RootHTTPClientURL + "/" + "sp_ListFiles.php");
            // The customer name is encoded with UrlPathEncode here, but with Uri.EscapeDataString
            // in the upload and delete URIs.
            uriBuilder.Query = String.Format("customerdir={0}",
                                  System.Web.HttpUtility.UrlPathEncode(customerName)
                                  );
            return uriBuilder.Uri;
        }
        private Uri GetHttpUploadUri(string customerName, string fileInfoName) {
            var uriBuilder = new UriBuilder(this.updateInfo.RootHTTPClientURL + "/" + "sp_Upload.php");
            uriBuilder.Query = String.Format("customerdir={0}&file={1}",
                                           Uri.EscapeDataString(customerName),
                                           Uri.EscapeDataString(fileInfoName)
                                     );
            return uriBuilder.Uri;
        }
        private Uri GetHttpFileUri(string customerName, string fileName) {
            return new Uri(new Uri(new Uri(this.updateInfo.RootHTTPClientURL),
                System.Web.HttpUtility.UrlPathEncode(customerName) + "/" + "Files/"),
                System.Web.HttpUtility.UrlPathEncode(fileName));
        }
        private Uri GetHttpDeleteUri(string customerName, string fileName) {
            var uriBuilder = new UriBuilder(this.updateInfo.RootHTTPClientURL + "/" + "sp_DeleteFile.php");
            uriBuilder.Query = string.Format("customerdir={0}&filename={1}",
                                             Uri.EscapeDataString(customerName),
                                             Uri.EscapeDataString(fileName)
                                            );
            return uriBuilder.Uri;
        }

        private WebClient CreateWebClient() {
            WebClient webClient = new WebClient();

            // Used by the HTTP download, upload and delete routines; each disposes the client
            // through a using block.
            webClient.Credentials = this.updateInfo.HTTPCredential;

            if ((webClient.Proxy != null) &&(Variables.LocalSettings.GlobalOptions.UseProxy)) {
                webClient.Proxy.Credentials = new NetworkCredential(Variables.LocalSettings.GlobalOptions.ProxyUserName, Variables.LocalSettings.GlobalOptions.ProxyUserPassword);

                Log.WriteLog(LogEventType.Trace, LogClass.HTTP, $"Proxy Login: UserName {Variables.LocalSettings.GlobalOptions.ProxyUserName}");
            }

            return webClient;
        }

        #endregion

        #endregion

        #region Private Methoden

        private Boolean LoadUpdateInfo( out String errorMessage ) {
            errorMessage = null;

            // Failure is signalled only by a null result here, which leaves updateInfo null and
            // makes Load return false.
            this.updateInfo = FtpUpdateInfo.LoadForCustomerFtp();

            if( this.updateInfo != null ) {
                Log.WriteLog(LogEventType.Trace, LogClass.Main, $"FTP Licensing Started FTP {this.updateInfo.RootFTPClientURL} HTTP {this.updateInfo.RootHTTPClientURL}");

                return true;
            }

            return false;
        }

        /// <summary>
        /// Resolves fileName inside localPath, or inside the current directory when localPath is
        /// null or empty, and throws ArgumentException if the result lies outside it. Example: base
        /// C:\Data with "..\x.txt" resolves to C:\x.txt and throws. The separator appended below
        /// stops C:\Data2\x.txt from matching C:\Data. The comparison ignores case.
        /// </summary>
        private static string GetLocalFilePath(string localPath, string fileName) {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(localPath) ? "." : localPath);
            string fullPath = Path.GetFullPath(Path.Combine(basePath, fileName));

            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) && !basePath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;

            if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException($"File name '{fileName}' does not resolve to a path inside the target folder.", "fileName");

            return fullPath;
        }

        /// <summary>
        /// Sends MKD for customerDirectoryUri and returns the reply status, PathnameCreated on
        /// success. Errors are logged; a WebException with a reply yields that reply's status, and
        /// anything else yields Undefined.
        /// </summary>
        private FtpStatusCode CreateFtpCustomerDirectory() {
            FtpWebRequest createRequest = (FtpWebRequest) WebRequest.Create(this.customerDirectoryUri);
            try {
                createRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
                createRequest.UsePassive = true;
                createRequest.Credentials = this.updateInfo.FTPCredential;

                using (FtpWebResponse createResponse = (FtpWebResponse)createRequest.GetResponse()) {
                    return createResponse.StatusCode;
                }
            } catch (Exception ex) {
                Log.WriteLog(ex);

                if (ex is System.Net.WebException && ((ex as System.Net.WebException).Response != null)) {
                    return ((FtpWebResponse)((ex as System.Net.WebException).Response)).StatusCode;
                } else {
                    return FtpStatusCode.Undefined;
                }
            }
        }

        #endregion
    }
}
