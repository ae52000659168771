/*
 * Navigates a WinForms WebView2 control to a page under a configured base URL, after checking the
 * server's certificate, getting two bearer tokens and handing host settings to the page.
 * NavigateToRelative runs in stages, and any failed stage shows a message box and returns without
 * navigating. For HTTPS targets, IsServerCertificateValid performs a TLS handshake. Otherwise, if
 * a pinned .cer file exists, its thumbprint is looked up in the current user's root store, and the
 * user may run an import script before a second check. It then gathers tokens and user data, and
 * an async local function starts WebView2, injects a script defining window.spaHost for the
 * matching origin and sets Source.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ZalneBex.Authorization;
using Jalvavel.Processes;
using Jalvavel.Processes.Api.BackendApi;
using Jalvavel.Processes.ProgramManager.Params;
using Jalvavel.Processes.Base.BackendApi;
using Jalvavel.Processes.Base.BackendService;
using Jalvavel.Processes.Base.BackendService.Callers;
using Jalvavel.Processes.Base.ScriptRunner;

namespace Jalvavel.Forms.Plm.Webview
{
    /// <summary>
    /// Provides WebView2 helper methods used by Plm forms.
    /// </summary>
    public class WebviewHelper
    {
        /// <summary>
        /// Represents webview destinations.
        /// </summary>
        public enum WebviewDestination
        {
            /// <summary>
            /// No destination is defined.
            /// </summary>
            None = 0,

            /// <summary>
            /// Stock destination.
            /// </summary>
            Stock = 1,

            /// <summary>
            /// Analysis destination.
            /// </summary>
            Analysis = 2,

            /// <summary>
            /// Bench destination.
            /// </summary>
            Bench = 3
        }

        /// <summary>
        /// Stores the backend API caller used to retrieve tokens.
        /// </summary>
        private readonly IBackendApiCallerBaseInfo backendApiCallerBaseInfo;

        /// <summary>
        /// Stores the webview control.
        /// </summary>
        private readonly WebView2 webView;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebviewHelper"/> class.
        /// </summary>
        /// <param name="backendApiCallerBaseInfo">Backend API caller base information.</param>
        /// <param name="webView">WebView2 control.</param>
        public WebviewHelper(IBackendApiCallerBaseInfo backendApiCallerBaseInfo, WebView2 webView)
        {
            // The caller is later cast to BackendApiCaller in NavigateToRelative, so the token and
            // role steps only succeed when that concrete type is passed.
            this.backendApiCallerBaseInfo = backendApiCallerBaseInfo;
            this.webView = webView;
        }

        /// <summary>
        /// Determines whether the specified HTTPS URI uses a valid server certificate.
        /// </summary>
        /// <param name="httpsUri">HTTPS URI to validate.</param>
        /// <returns><c>true</c> when the certificate is valid; otherwise, <c>false</c>.</returns>
        public static bool IsServerCertificateValid(Uri httpsUri)
        {
            // Any path that does not complete the handshake leaves this false, so the method
            // reports invalid rather than throwing.
            bool isValid = false;

            if (httpsUri == null)
            {
                return false;
            }

            if (!string.Equals(httpsUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            int port = httpsUri.IsDefaultPort ? 443 : httpsUri.Port;

            try
            {
                using (TcpClient tcpClient = new TcpClient())
                {
                    // These 10-second timeouts (send, receive, stream read and write) govern I/O
                    // after connecting.
                    tcpClient.ReceiveTimeout = 10000;
                    tcpClient.Connect(httpsUri.Host, port);
                    tcpClient.SendTimeout = 10000;
                    using (SslStream sslStream = new SslStream(tcpClient.GetStream(), false))
                    {
                        sslStream.ReadTimeout = 10000;
                        sslStream.WriteTimeout = 10000;
                        // With no validation callback, the default chain and host-name checks
                        // apply, and a failure throws AuthenticationException. Only TLS 1.2 is
                        // offered, no client certificates are sent and revocation is not checked.
                        sslStream.AuthenticateAsClient(httpsUri.Host, null, SslProtocols.Tls12, false);

                        // Reached only when the handshake completed, so a valid result means a
                        // connection was made and the certificate was accepted.
                        isValid = true;
                    }
                }
            }
            catch (AuthenticationException)
            {
                isValid = false;
            }
            catch (IOException)
            {
                isValid = false;
            }
            catch (SocketException)
            {
                isValid = false;
            }
            catch
            {
                // The bare catch maps every other exception to false as well, so callers never see
                // an exception from this method.
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Navigates the webview to the given relative URL using the configured base URL.
        /// </summary>
        /// <param name="relativeUrl">Relative URL to navigate to.</param>
        /// <param name="isMenuVisible">Value indicating whether the webview menu is visible.</param>
        /// <param name="isMenuMinimized">Value indicating whether the webview menu is minimized.</param>
        public void NavigateToRelative(string relativeUrl, bool isMenuVisible, bool isMenuMinimized)
        {
            string absoluteUrlToNavigateTo;
            LoginResponse backendApiBearerToken;
            GetTokenResponseDto backendServiceBearerToken;
            string userIdentity;
            string languageCode;
            string themeShade;
            string menuVisibility;
            string dateFormat;
            BackendApiCaller backendApiCallerTemp;

            // The translated texts are resolved once up front because both token stages below
            // reuse them in their error messages.
            string errorMessage = Traduction.TradWord("XN785732");
            string errorTitle = Traduction.TradWord("XN796597");
            string errorMessage2 = Traduction.TradWord("XN785681");

            try
            {
                // The base URL comes from the WEBVIEW_URL parameter; a missing or blank value
                // stops here with a message.
                var webviewUrlRaw = NormeLin.Base.Param.Param_Factory.ValeurParam("WEBVIEW_URL", string.Empty).ToStringValue();
                if (string.IsNullOrWhiteSpace(webviewUrlRaw))
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord("XN181224"), Traduction.TradWord("XN181288"));
                    return;
                }
                var baseUri = new Uri(webviewUrlRaw);

                var absoluteUri = new Uri(baseUri, relativeUrl);
                // 🔒 Certificate validation

                string sslFolderPath = Path.Combine(Param.sBaseFolder, "ssl");
                // The pinned certificate is read from the ssl folder under the base folder, while
                // the import script below is taken from the executable folder.
                string pinnedCertFilePath = Path.Combine(sslFolderPath, "webview.localhost.cer");

                // Starts true, so a non-HTTPS target with no pinned file passes the check without
                // any validation.
                bool isValid = true;

                if (string.Equals(absoluteUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
                {
                    isValid = WebviewHelper.IsServerCertificateValid(absoluteUri);
                }
                else
                {
                    if (File.Exists(pinnedCertFilePath))
                    {
                        // Throws if the file cannot be read as a certificate; the exception lands
                        // in the catch below and shows the generic token error.
                        isValid = GetPinnedThumbprintFromX509CertificateFileAndValidateIt(pinnedCertFilePath);
                    }
                }

                // When validation fails and the pinned file exists, the user may import it; with
                // no file, the error is shown and navigation stops.
                if (!isValid)
                {
                    if (File.Exists(pinnedCertFilePath))
                    {
                        // Cancel skips the import and leaves isValid false, so the check after the
                        // import block returns.
                        if (ElnoRa.MessageBox.Show(Traduction.TradWord("XN757646r") + Environment.NewLine + Traduction.TradWord("XN980053"), Traduction.TradWord("XN980071"), ValvoNia.Base.Enums.SP_Message_Image.Information, MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            // --- import ---

                            try
                            {
                                string scriptPath = Path.Combine(Variables.ExecutableFolder, @"ssl", @"Import-CaAndThenVerifyAndThenImport.ps1");

                                using (var form = new FormProcess(new PowerShellScriptRunnerProcess(), true, true, false, false))
                                {
                                    form.LogEnabled = true;

                                    // The script receives the ssl folder, not the .cer file,
                                    // quoted so that paths with spaces stay one argument.
                                    var powerShellScriptRunnerProcessArgs = new PowerShellScriptRunnerProcessArgs() { ScriptPath = scriptPath, ScriptArguments = $@"-CertificatePath ""{sslFolderPath}""" };

                                    form.StartLogMode();
                                    PowerShellScriptRunnerProcessResult bwResult = (PowerShellScriptRunnerProcessResult)form.RunWorkerAsync(powerShellScriptRunnerProcessArgs);
                                }
                            }
                            catch (Exception ex)
                            {
                                // An import failure is only reported; the flow still continues
                                // into the re-verification, which decides whether to go on.
                                ElnoRa.MessageBox.Show(ex);
                            }

                            // --- re-verification ---

                            isValid = false;

                            if (string.Equals(absoluteUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase))
                            {
                                isValid = WebviewHelper.IsServerCertificateValid(absoluteUri);
                            }
                            else
                            {
                                if (File.Exists(pinnedCertFilePath))
                                {
                                    isValid = GetPinnedThumbprintFromX509CertificateFileAndValidateIt(pinnedCertFilePath); // validating the '*.cer' file once more won't hurt ;)
                                }
                            }

                            if (!isValid)
                            {
                                ElnoRa.MessageBox.Show(Traduction.TradWord("XN980091n"), Traduction.TradWord("XN980071"), ValvoNia.Base.Enums.SP_Message_Image.Error); // still nok
                            }
                        }

                        if (!isValid)
                        {
                            return;
                        }
                    }
                    else
                    {
                        ElnoRa.MessageBox.Show(Traduction.TradWord("XN757646r"), Traduction.TradWord("XN980071"), ValvoNia.Base.Enums.SP_Message_Image.Error);
                        return;
                    }
                }

                // Kept outside the try so the local navigation function can use it after the token
                // stages.
                absoluteUrlToNavigateTo = absoluteUri.AbsoluteUri;

                // If the caller is not a BackendApiCaller, this is null and the next line throws,
                // which the catch turns into the generic error message.
                backendApiCallerTemp = backendApiCallerBaseInfo as BackendApiCaller;

                backendApiBearerToken = backendApiCallerTemp.GetFullBearerToken();

                if (backendApiBearerToken == null)
                {
                    ElnoRa.MessageBox.Show(errorMessage, errorTitle);
                    return;
                }
            }
            catch (Exception)
            {
                ElnoRa.MessageBox.Show(errorMessage, errorTitle);
                return;
            }

            try
            {
                var backendServiceContext = BackendServiceContext.DefaultContext;

                // The null-conditional yields null for a null password, and null > 0 is false, so
                // only a non-empty password is reversed.
                if (backendServiceContext.Password?.Length > 0)
                {
                    // Reverses the characters, for example "abc" becomes "cba", and writes the
                    // result to the context before the service caller is built from it.
                    backendServiceContext.Password = new string(backendServiceContext.Password.Reverse().ToArray());
                }

                var backendServiceCaller = new ServiceCaller(backendServiceContext);

                // A null token or any exception ends the method with the service-specific error
                // title.
                backendServiceBearerToken = backendServiceCaller.GetFullToken();

                if (backendServiceBearerToken == null)
                {
                    ElnoRa.MessageBox.Show(errorMessage, errorMessage2);
                    return;
                }
            }
            catch (Exception)
            {
                ElnoRa.MessageBox.Show(errorMessage, errorMessage2);
                return;
            }

            try
            {
                // GetFirst may give no user, so the name fields below use null-conditional access
                // and fall back to empty strings.
                var userData = NormeLin.Base.Users.Users_Factory.GetById(CurrentUser.ID).GetFirst();

                // Only ContributorRole.Admin maps to "Admin"; every other role is sent as "User".
                var currentUserRole = (backendApiCallerTemp as BackendApiCaller).GetContributorRole() == ContributorRole.Admin ? "Admin" : "User";
                var currentUserLogin = CurrentUser.Login;
                var currentUserName = userData?.USR_NAM.ToStringValue();
                var currentUserFirstName = userData?.USR_FNM.ToStringValue();
                var currentCompanyId = CurrentCompany.ID;
                var currentCompanyName = CurrentCompany.Name.ToStringValue();

                // Property names here become the keys the page reads under
                // spaHost.interop.userIdentity; nulls are replaced by empty strings.
                userIdentity = JsonConvert.SerializeObject(new
                {
                    contributorRole = currentUserRole ?? "",
                    idPni = currentUserLogin ?? "",
                    fullName = currentUserName ?? "",
                    firstName = currentUserFirstName ?? "",
                    idCompany = currentCompanyId,
                    currentCompanyName = currentCompanyName ?? ""
                });

                // The round trip through a JSON token reserializes the text, so the value inserted
                // into the script is a compact JSON object literal.
                userIdentity = JsonConvert.SerializeObject(JsonConvert.DeserializeObject(userIdentity));

                languageCode = Variables.Langue.GetCode();
                themeShade = "Dark";

                // Example: visible and minimized gives "mini-menu-visible", visible only gives
                // "menu-visible", and hidden gives "menu-hidden" whatever isMenuMinimized is.
                menuVisibility = isMenuVisible ? (isMenuMinimized ? "mini-menu-visible" : "menu-visible") : "menu-hidden";
                dateFormat = "uk";

                // DoNavigateToRelative is async void, so this call returns at its first await, and
                // its exceptions are handled by its own catch, not the one below.
                DoNavigateToRelative();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }

            // Performs the actual navigation to the requested URL.
            async void DoNavigateToRelative()
            {
                // Runs only after all three stages above succeeded, so the captured URL, tokens
                // and settings are all assigned here.
                try
                {
                    // Combining with empty segments yields the ApplicationData folder itself,
                    // which becomes the WebView2 user data folder.
                    string environmentUserDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "", "");
                    CoreWebView2EnvironmentOptions coreWebView2EnvironmentOptions = null;
                    CoreWebView2Environment coreWebView2Environment = null;
                    // A null browser folder makes WebView2 use the installed runtime, and null
                    // options keep the defaults.
                    coreWebView2Environment = await CoreWebView2Environment.CreateAsync(null, environmentUserDataFolder, coreWebView2EnvironmentOptions);

                    // CoreWebView2 is only usable after this completes, so the script and event
                    // registration must follow it.
                    await webView.EnsureCoreWebView2Async(coreWebView2Environment);

                    string scriptToExecuteOnDocumentCreated = "";

                    string expectedOrigin = JsonConvert.SerializeObject(new Uri(absoluteUrlToNavigateTo, UriKind.Absolute).GetLeftPart(UriPartial.Authority));

                    // The injected script runs on every document created in this control; the
                    // origin comparison limits window.spaHost to pages from the navigated origin.
                    scriptToExecuteOnDocumentCreated += "if (window.location.origin === " + expectedOrigin + ") {";
                    scriptToExecuteOnDocumentCreated += @"window.spaHost = {";
                    scriptToExecuteOnDocumentCreated += "language: {";
                    scriptToExecuteOnDocumentCreated += string.Format(@"code: ""{0}""", languageCode);
                    scriptToExecuteOnDocumentCreated += "}, ";
                    scriptToExecuteOnDocumentCreated += "theme: {";
                    scriptToExecuteOnDocumentCreated += string.Format(@"shade: ""{0}""", themeShade);
                    scriptToExecuteOnDocumentCreated += "}, ";
                    scriptToExecuteOnDocumentCreated += "layout: {";
                    scriptToExecuteOnDocumentCreated += string.Format(@"menuVisibility: ""{0}""", menuVisibility);
                    scriptToExecuteOnDocumentCreated += "}, ";
                    scriptToExecuteOnDocumentCreated += "dateFormat: {";
                    scriptToExecuteOnDocumentCreated += string.Format(@"code: ""{0}""", dateFormat);
                    scriptToExecuteOnDocumentCreated += "}, ";
                    scriptToExecuteOnDocumentCreated += "interop: {";
                    // Tokens are placed inside double quotes, while userIdentity is inserted
                    // unquoted because it is already a JSON object literal.
                    scriptToExecuteOnDocumentCreated += string.Format(@"accessToken: ""{0}"", refreshToken: ""{1}"", serviceAccessToken: ""{2}"", serviceRefreshToken: ""{3}"", userIdentity: {4}", backendApiBearerToken.AccessToken, backendApiBearerToken.RefreshToken, backendServiceBearerToken.AccessToken, backendServiceBearerToken.RefreshToken, userIdentity);
                    // Closes both the interop object and the spaHost object; the next line closes
                    // the origin check.
                    scriptToExecuteOnDocumentCreated += "}};";
                    scriptToExecuteOnDocumentCreated += "}";

                    // Registered before Source is set, so the first document of the navigation
                    // already receives spaHost.
                    await webView.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(scriptToExecuteOnDocumentCreated);

                    webView.CoreWebView2.ServerCertificateErrorDetected += CoreWebView2_ServerCertificateErrorDetected;

                    // Setting Source starts the navigation to the resolved absolute URL.
                    webView.Source = new Uri(absoluteUrlToNavigateTo, UriKind.Absolute);
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
            }
        }

        /// <summary>
        /// Event handler raised when the webview detects a server certificate error.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="webviewServerCertificateErrorDetectedEventArgs">Event arguments.</param>
        private static void CoreWebView2_ServerCertificateErrorDetected(object sender, CoreWebView2ServerCertificateErrorDetectedEventArgs webviewServerCertificateErrorDetectedEventArgs)
        {
        }

        /// <summary>
        /// Determines whether the certificate stored in the given file is present in the current user's trusted root store.
        /// </summary>
        /// <param name="cerPath">Path of the certificate file.</param>
        /// <returns><c>true</c> when a root certificate with the same thumbprint exists; otherwise, <c>false</c>.</returns>
        internal static bool GetPinnedThumbprintFromX509CertificateFileAndValidateIt(string cerPath)
        {
            X509Certificate2 pinnedCertificateFile;

            // Both the file certificate and the store are disposed when the block ends, including
            // on the early return below.
            using (pinnedCertificateFile = new X509Certificate2(cerPath))
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                string targetThumbprint = ShaveThumbprintFormatting(pinnedCertificateFile.Thumbprint);

                // Only the current user's trusted root store is searched, opened read-only, so
                // machine-level roots are not considered.
                store.Open(OpenFlags.ReadOnly);
                // True if any root certificate has the same normalized thumbprint as the file.
                return store.Certificates.OfType<X509Certificate2>().Any(c => ShaveThumbprintFormatting(c.Thumbprint) == targetThumbprint);
            }
        }

        /// <summary>
        /// Null becomes an empty string, spaces are removed and letters uppercased, for example "ab
        /// 12 cd" becomes "AB12CD", so differently formatted thumbprints compare equal.
        /// </summary>
        internal static string ShaveThumbprintFormatting(string s)
        {
            return (s ?? "").Replace(" ", "").ToUpperInvariant();
        }
    }
}
