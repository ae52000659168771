/*
 * Authenticates a caller against the backend service and runs requests with a bearer-style token.
 * Login and password come from the context. Tokens are kept in Variables.BackendCache under a
 * per-login key and are reused until they expire. After that they are renewed with the refresh
 * token. Get and GetBool call LogIn, which goes through IsLoggedIn and ValidateToken to find a
 * cached or refreshed token. Failing that, it queries diagnostics to learn whether the server runs
 * as "Development", requests a new token, and caches it. GetFullToken performs the same token
 * request but returns the raw result without caching it.
 */
using Newtonsoft.Json;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Base.BackendService.Clients.Authorization;
using Jalvavel.Processes.Base.BackendService.Clients.Service;
using ZalneBex.Authorization;
using ZalneBex.Service;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Caching;
using ValvoNia.Base;

namespace Jalvavel.Processes.Base.BackendService {
    /// <summary>
    /// The base class for sp.processes interface handling the connection via Backend Service by the calling processes.
    /// </summary>
    internal abstract class BackendServiceCallerBase : BackendServiceBase {

        /// <summary>
        /// Cache entry for one login. It holds the token pair, the expiry in local time, and the
        /// development flag that was found at login, which is reused when refreshing.
        /// </summary>
        internal class CacheToken
        {
            public string AccessToken { get; set; }
            public DateTime AccessTokenExpiration { get; set; }
            public string RefreshToken { get; set; }
            public bool isDevelopment { get; set; }
        }

        /// <summary>
        /// Both stay null when the constructor receives no context; GetGrant then throws
        /// ArgumentNullException because LoginAsUserRequest rejects a blank user name.
        /// </summary>
        private string Login;
        private string Password;

        /// <summary>
        /// Konstruktor der Basisklasse für klientenseitige Backend Services mit Übergabe des PlmProcessClient-Kontexts.
        /// </summary>
        /// <param name="context">Kontext mit Login und Passwort für den Zugriff im Backend Service.</param>
        public BackendServiceCallerBase(IContext context)
        {
            if (context != null)
            {
                Login = context.Login;
                Password = context.Password;
            }
        }

        private string LoginString()
        {
            // Builds the cache key shared by ValidateToken, LogIn, RefreshAccessToken and LogOut,
            // e.g. Login "user1" gives "sp.processes_user1".
            return "sp.processes_" + Login;
        }

        private BackendServiceGrantDemand GetGrant()
        {
            // Throws ArgumentNullException when Login is null or whitespace; in LogIn and
            // GetFullToken this call sits outside any try, so the exception reaches the caller.
            return new LoginAsUserRequest(Login, Password);
        }

        /// <summary>
        /// Hole einen neuen HttpClient mit code-seitig konfigurierter Basisadresse und Timeout.
        /// </summary>
        /// <param name="token">A given token for call backend service.</param>
        /// <returns>Ein <see cref="HttpClient"/>.</returns>
        protected HttpClient GetHttpClient(string token = "")
        {
            var mediaType = default(MediaTypeWithQualityHeaderValue);

            // A new client per call: 120-second timeout, base address taken from baseAddress, JSON
            // accepted; the caller owns it and disposes it through using.
            var apiClient = new HttpClient();
            apiClient.Timeout = new TimeSpan(0, 0, 120);
            apiClient.BaseAddress = new Uri($"{this.baseAddress}");
            mediaType = new MediaTypeWithQualityHeaderValue("application/json");
            apiClient.DefaultRequestHeaders.Accept.Add(mediaType);

            // A blank token leaves the Authorization header unset, which the diagnostic and token
            // requests rely on when no session exists.
            if (!String.IsNullOrWhiteSpace(token))
                apiClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("SPPS-Token", token);

            return apiClient;
        }

        private string ValidateToken()
        {
            if (Variables.BackendCache != null)
            {
                // A missing entry or an entry of another type yields null, so both checks below
                // are skipped and the method returns null.
                var cacheToken = Variables.BackendCache[LoginString()] as CacheToken;

                if (cacheToken?.AccessToken != null)
                {
                    // The expiry was stored with ToLocalTime, so it is compared against local
                    // DateTime.Now; an expired entry stays cached and falls through to the refresh
                    // attempt.
                    if (DateTime.Now < cacheToken.AccessTokenExpiration)
                        return cacheToken.AccessToken;
                }

                if (cacheToken?.RefreshToken != null)
                {
                    (bool success, string accessToken, Exception ex) = this.RefreshAccessToken(cacheToken);

                    if (success)
                        return accessToken;
                }
            }
            return null;
        }

        public (bool success, string accessToken, IBackendServiceResponse backendServiceResponse) IsLoggedIn()
        {
            var accessToken = this.ValidateToken();
            if (accessToken != null)
                return (true, accessToken, null);

            // On failure the token is string.Empty rather than null, so GetHttpClient adds no
            // Authorization header when callers pass it on.
            return (false, string.Empty, new BackendServiceResponse<string>(new InvalidOperationException("Invalid backend service session. Please log in.")));
        }

        /// <summary>
        /// The IsLoggedIn result only supplies a token for the diagnostic call; the new token
        /// fetched below is returned but never written to the cache.
        /// </summary>
        public GetTokenResponseDto GetFullToken()
        {
            (bool success, string accessToken, IBackendServiceResponse bsr) = this.IsLoggedIn();

            var isDevelopment = false;
            try
            {
                using (var diagnosticHttpClient = this.GetHttpClient(accessToken))
                {
                    var diagnosticClient = new DiagnosticClient(diagnosticHttpClient);
                    var info = diagnosticClient.GetDiagnosticInfo();
                    isDevelopment = info?.IsSuccess == true && info?.Content != null
                        ? info.Content.Environment == "Development"
                        : false;
                }
            }
            catch
            {
                // Any failure while reading diagnostics makes the whole method return null,
                // whereas LogIn turns it into an error response.
                return null;
            }

            var grant = GetGrant();
            string plmPass = null;

            if (grant is LoginAsUserRequest loginAsUser)
            {
                // The password is sent only when the context supplied a non-blank one; otherwise
                // UserPassword stays null in the query.
                if (!string.IsNullOrWhiteSpace(Password))
                    plmPass = loginAsUser.UserPassword;
            }

            using (var tokenHttpClient = this.GetHttpClient(""))
            {
                var tokenClient = new TokenClient(tokenHttpClient);

                var query = new GetTokenQueryDto
                {
                    UserName = grant.UserName,
                    UserPassword = plmPass,
                    SessionId = string.Empty,
                };

                // The development flag from the diagnostic call is passed through to the token
                // client.
                var tokenResponse = tokenClient.GetToken(query, isDevelopment);
                if (tokenResponse?.IsSuccess == true)
                {
                    if (tokenResponse.Content == null)
                        throw new InvalidOperationException("Authentication challenge failed: No content response.");

                    // Error, unsuccessful and null responses all return null below; only a success
                    // without content throws.
                    return  tokenResponse.Content;
                }
                else if (tokenResponse?.IsError == true)
                {
                    return null;
                }
                else if (tokenResponse?.IsSuccess == false)
                {
                    return null;
                }
                return null;
            }
        }

        public (bool success, string accessToken, IBackendServiceResponse backendServiceResponse) LogIn()
        {
            var isLoggedIn = this.IsLoggedIn();
            // Valid cached or refreshed tokens skip everything and return the IsLoggedIn tuple
            // unchanged at the end.
            if (!isLoggedIn.success)
            {
                var isDevelopment = false;

                try
                {
                    using (var diagnosticHttpClient = this.GetHttpClient(isLoggedIn.accessToken))
                    {
                        var diagnosticClient = new DiagnosticClient(diagnosticHttpClient);
                        var diagnosticResponse = diagnosticClient.GetDiagnosticInfo();
                        // If the diagnostic response is null, none of these branches match,
                        // isDevelopment stays false and the token request still proceeds.
                        if (diagnosticResponse?.IsSuccess == true && diagnosticResponse?.Content != null)
                        {
                            isDevelopment = diagnosticResponse.Content.Environment == "Development";
                        }
                        else if (diagnosticResponse?.IsError == true)
                        {
                            return (false, string.Empty, diagnosticResponse);
                        }
                        else if (diagnosticResponse?.IsSuccess == false)
                        {
                            return (false, string.Empty, diagnosticResponse);
                        }
                    }
                }
                catch (Exception ex)
                {
                    return (false, string.Empty, new BackendServiceResponse<string>(ex));
                }

                var grant = GetGrant();
                string plmPass = null;

                if (grant is LoginAsUserRequest loginAsUser)
                {
                    if (!string.IsNullOrWhiteSpace(Password))
                        plmPass = loginAsUser.UserPassword;
                }

                using (var tokenHttpClient = this.GetHttpClient(""))
                {
                    var tokenClient = new TokenClient(tokenHttpClient);

                    var query = new GetTokenQueryDto
                    {
                        UserName = grant.UserName,
                        UserPassword = plmPass,
                        SessionId = string.Empty,
                    };

                    // A null token response matches no branch, so control falls through to return
                    // the original failed IsLoggedIn tuple with its "please log in" error.
                    var tokenResponse = tokenClient.GetToken(query, isDevelopment);
                    if (tokenResponse?.IsSuccess == true)
                    {
                        if (tokenResponse.Content == null)
                            return (false, string.Empty, new BackendServiceResponse<string>(new InvalidOperationException("Authentication challenge failed: No content response.")));

                        var content = tokenResponse.Content;

                        var tokenCache = new CacheToken
                        {
                            AccessToken = content.AccessToken,
                            AccessTokenExpiration = content.ExpiresIn.ToLocalTime(),
                            RefreshToken = content.RefreshToken,
                            isDevelopment = isDevelopment
                        };
                        // A default CacheItemPolicy sets no expiration, so the entry stays until
                        // it is replaced, removed on failed refresh, or removed by LogOut.
                        var cacheItemPolicy = new CacheItemPolicy();
                        Variables.BackendCache.Set(LoginString(), tokenCache, cacheItemPolicy);

                        return (true, content.AccessToken, null);
                    }
                    else if (tokenResponse?.IsError == true)
                    {
                        return (false, string.Empty, tokenResponse);
                    }
                    else if (tokenResponse?.IsSuccess == false)
                    {
                        return (false, string.Empty, tokenResponse);
                    }
                }
            }

            return isLoggedIn;
        }

        /// <summary>
        /// Sends the old access token and refresh token with the development flag recorded at
        /// login. On success it updates the passed entry in place and stores it again under the
        /// same key.
        /// </summary>
        public (bool success, string accessToken, Exception ex) RefreshAccessToken(CacheToken tokenCache)
        {
            try
            {
                using (var tokenHttpClient = this.GetHttpClient(""))
                {
                    var tokenClient = new TokenClient(tokenHttpClient);

                    var query = new RefreshTokenQueryDto
                    {
                        AccessToken = tokenCache.AccessToken,
                        RefreshToken = tokenCache.RefreshToken,
                    };

                    var tokenResponse = tokenClient.RefreshToken(query, tokenCache.isDevelopment);
                    if (tokenResponse?.IsSuccess == true)
                    {
                        if (tokenResponse.Content == null)
                            throw new InvalidOperationException("Authentication renewal failed: No content response.");

                        var content = tokenResponse.Content;

                        tokenCache.AccessToken = content.AccessToken;
                        tokenCache.RefreshToken = content.RefreshToken;
                        tokenCache.AccessTokenExpiration = content.ExpiresIn.ToLocalTime();

                        var cacheItemPolicy = new CacheItemPolicy();
                        Variables.BackendCache.Set(LoginString(), tokenCache, cacheItemPolicy);

                        return (true, tokenCache.AccessToken, null);
                    }
                    else
                    {
                        // Lösche den Token-Cache für diesen Aufrufer, wenn ein Refresh fehl schlägt.
                        Variables.BackendCache?.Remove(LoginString());
                        // The message joins status and reason, e.g. ": " alone when the response
                        // itself is null.
                        return (false, string.Empty, new InvalidOperationException(string.Concat(tokenResponse?.StatusCode, ": ", tokenResponse?.ReasonPhrase)));
                    }
                }
            }
            catch (Exception ex)
            {
                return (false, string.Empty, ex);
            }
        }

        public bool LogOut(string loginString)
        {
            // Returns true only when Remove handed back an existing entry; a missing entry or a
            // null cache gives false.
            return Variables.BackendCache?.Remove(LoginString()) is object;
        }

        /// <summary>
        /// Führe eine Funktion über einen im scope-lokalen <see cref="HttpClient"/> aus. Liefere deren Ergebnis, wenn
        /// zuvor ein erfolgreicher Login möglich ist.
        /// </summary>
        /// <typeparam name="T">Ergebnis-Typ der Funktion.</typeparam>
        /// <param name="getFunction">Eine Funktion, die den Typ der Basisklasse auf symmetrische Weise erzeugen soll.</param>
        /// <returns>Das Ergebnis von <paramref name="getFunction"/> oder <see langword="default"/>, wenn kein Login möglich ist.</returns>
        public T Get<T>(Func<HttpClient, T> getFunction)
        {
            // Each call may hit the network: a cached-token check, possibly a refresh, or a full
            // login before getFunction runs.
            var result = default(T);

            var isLoggedIn = LogIn();
            if (isLoggedIn.success)
            {
                using (var httpClient = GetHttpClient(isLoggedIn.accessToken))
                {
                    // Exceptions from getFunction propagate to the caller; the using still
                    // disposes the client.
                    result = getFunction(httpClient);
                }
            }

            // Login failure details are discarded, so callers see only default(T), e.g. null for
            // reference types and 0 for int.
            return result;
        }

        /// <summary>
        /// Führe eine Funktion über einen im scope-lokalen <see cref="HttpClient"/> aus. Liefere deren Ergebnis, wenn
        /// zuvor ein erfolgreicher Login möglich ist.
        /// </summary>
        /// <param name="getFunction">Eine Funktion, die den Typ der Basisklasse auf symmetrische Weise erzeugen soll.</param>
        /// <param name="defaultValue">Standardwert bei fehlgeschlagenem Login.</param>
        /// <returns>Das Ergebnis von <paramref name="getFunction"/> oder <paramref name="defaultValue"/>, wenn kein Login möglich ist.</returns>
        public bool GetBool(Func<HttpClient, bool> getFunction, bool defaultValue = false)
        {
            // Same flow as Get, but a failed login yields the caller's defaultValue instead of
            // false.
            var result = defaultValue;

            var isLoggedIn = LogIn();
            if (isLoggedIn.success)
            {
                using (var httpClient = GetHttpClient(isLoggedIn.accessToken))
                {
                    result = getFunction(httpClient);
                }
            }

            return result;
        }

    }



}
