/*
 * Logs in to a backend API, keeps the returned bearer token in an in-memory cache, and builds
 * HttpClient instances that carry a base64 XRights header with a company id, a JSON Accept header,
 * the cached bearer token when there is one, and optionally a trace header. Get and GetBool first
 * call LogIn, which reuses the cached token or requests a new one, and only then run the caller's
 * function with a freshly built client that is disposed afterwards. Credentials come from the
 * IContext given at construction, and the role decides which grant is sent. GetFullBearerToken
 * performs a login from a prefixed user string without touching the cache.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WA.Extensions;
using ZalneBex.Rights;
using Jalvavel.Processes.Api.Model.Interfaces;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Caching;

namespace Jalvavel.Processes.Base.BackendApi
{
    internal abstract class BackendApiCaller:BackendApiClientBase
    {
        /// <summary>
        /// Login name from the context; stays null when the constructor receives no context.
        /// </summary>
        string un = null;

        string pw = null;

        string dn = null;

        /// <summary>
        /// -1 means no company came from the context; only values above zero are used in
        /// GetHttpClient.
        /// </summary>
        int cpyId = -1;


        /// <summary>
        /// Holds access tokens under the key from GetKey, each with an absolute expiration set in
        /// LogIn.
        /// </summary>
        ObjectCache cache;

        ContributorRole contributorRole;


        public BackendApiCaller(IContext context, ContributorRole contributorRole = ContributorRole.Employee)
        {
            this.contributorRole = contributorRole;

            if (context != null)
            {
                un = context.Login;
                dn = context.Domain;
                pw = context.Password;

                cpyId = context.CpyId;
            }


            // Each instance creates its own MemoryCache, so a token cached by one caller is not
            // reused by another instance.
            cache = new MemoryCache("BACKENDAPICALLER", null);
        }

        /// <summary>
        /// Builds the cache key from the login name with the helper for the current role; only
        /// ContributorRole.User takes the user variant, and every other role takes the employee
        /// variant.
        /// </summary>
        string GetKey()
        {

            if (contributorRole==ContributorRole.User)
            {
                return BackendApiGrantDemand.GetUserLogin(un);
            }
            else
            {
                return BackendApiGrantDemand.GetEmployeeLogin(un);
            }
         
        }

        /// <summary>
        /// Only ContributorRole.User gets a grant with password and domain; every other role gets
        /// an employee grant built from the login name alone.
        /// </summary>
        BackendApiGrantDemand GetGrantDemand()
        {
            if (contributorRole == ContributorRole.User)
            {
                return new BackendApiUserGrant(un, pw,dn);
            }
            else
            {
                return new BackendApiEmployeeGrant(un);
            }

            
        }
        /// <summary>
        /// Returns a new client on every call, which the caller must dispose; the timeout is given
        /// in whole seconds, 120 by default.
        /// </summary>
        protected HttpClient GetHttpClient(byte[] transactionToken=null, int timeoutInSeconds=120)
        {
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(string.Format("{0}", baseAddress));
            client.Timeout = new TimeSpan(0, 0, timeoutInSeconds);
            XRights rights = new XRights
            {
                CompanyId = cpyId>0 ? cpyId: CurrentCompany.ID
              
            };
            client.DefaultRequestHeaders.Add("XRights", XRights.ToBase64(rights));
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // Reads the cache only and never logs in, so the Authorization header is missing until
            // LogIn has stored a token that has not yet expired.
            string token = GetToken();
            if (!string.IsNullOrWhiteSpace(token))
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            }

            if (transactionToken != null)
            {
                // The raw transaction token bytes are sent base64-encoded.
                client.DefaultRequestHeaders.Add("LadungsTraceId",Convert.ToBase64String(transactionToken));
            }
            return client;
        }

        string GetToken()
        {
            var key = GetKey();
            var loginObject = cache[key];
            if (loginObject == null)
                return null;
            return loginObject.ToString();
        }

        /// <summary>
        /// True only while an unexpired entry for this instance's key is in the cache.
        /// </summary>
        public bool IsLoggedIn()
        {
            var key = GetKey();

            if(cache != null && cache[key] != null)
            {
                return true;
            }
            return false;
        }


        public bool LogIn()
        {
            bool loggedIn = IsLoggedIn();
            if (!loggedIn)
            {
               
                
                var key = GetKey();


                BackendApiGrantDemand req = GetGrantDemand();

                string password=null;
                string domain = null;

                // Password and domain are sent only for a user grant and only when the context
                // gave a non-blank password or domain; otherwise both stay null.
                if (req is BackendApiUserGrant)
                {
                    if (!string.IsNullOrWhiteSpace(pw) || !string.IsNullOrWhiteSpace(dn))
                    {
                        password = ((BackendApiUserGrant)req).Password;
                        domain = ((BackendApiUserGrant)req).Domain;
                    }
                }

                LoginResponse loginResponse;
                // No token is cached at this point, so this login client carries no Authorization
                // header.
                using (HttpClient loginClient = GetHttpClient())
                {
                BackendApiClientBase.ApiClient apiClient = new BackendApiClientBase.ApiClient(loginClient);
                loginResponse= apiClient.Login(new BackendApiClientBase.LoginParams
                {
                    Username = req.Username,
                    Password = password,
                    GrantType=req.GrantType,
                    Domain= domain,
                    
                });
                
                }
                if (loginResponse != null)
                {
                    if (!string.IsNullOrWhiteSpace(loginResponse.AccessToken))
                    {
                        CacheItemPolicy policy = new CacheItemPolicy();
                        double seconds = 0;
                        // Shortens the lifetime by one sixtieth so the cached token is dropped
                        // before the server's expiry, for example ExpiresIn 3600 gives 3600 - 60 =
                        // 3540 seconds.
                        seconds = loginResponse.ExpiresIn.ToDouble() - loginResponse.ExpiresIn.ToDouble() / 60;
                        policy.AbsoluteExpiration = DateTimeOffset.Now.AddSeconds(seconds);
                        cache.Set(key, loginResponse.AccessToken, policy);

                        return true;
                    }
                }
                
            }
            // Reached when a token was already cached, giving true, or when the response was null
            // or had a blank token, giving false.
            return loggedIn;
        }
        /// <summary>
        /// Returns the access token, or null if the login fails.
        /// </summary>
        public string GetBearerToken(string strUsr,string strPwd)
        {
            string token = null;
            LoginResponse lr = GetFullBearerToken(strUsr, strPwd);
            if (lr!=null)
            {
                if (!string.IsNullOrWhiteSpace(lr.AccessToken))
                {
                    token = lr.AccessToken;
                }
            }
                
            return token;
            
        }

        public LoginResponse GetFullBearerToken()
        {
            // Adds the prefix that the overload expects; an employee login sends an empty
            // password.
            var un = (contributorRole == ContributorRole.User ? "UR:" : "EM:") + this.un;

            var pw = (contributorRole == ContributorRole.User ? this.pw : "");

            return GetFullBearerToken(un, pw);

        }

        public ContributorRole GetContributorRole()
        {
            return contributorRole;
        }

        /// <summary>
        /// Gets the whole login response like username, expiration, token etc.
        /// </summary>
        /// <param name="strUsr">EM:xyz oder UR:xyz</param>
        /// <param name="strPwd">The password only if UR:xyz.</param>
        /// <returns>DTO with propperties like username, expiration, token etc.</returns>
        public LoginResponse GetFullBearerToken(string strUsr, string strPwd)
        {

            // Null is returned without any request when the string is null or empty or contains
            // neither prefix.
            if (string.IsNullOrEmpty(strUsr) || strUsr.Contains("EM:") == false && strUsr.Contains("UR:") == false)
            {
                return null;
            }

            BackendApiGrantDemand req = null;
            // When both prefixes occur, "UR:" is checked first and wins.
            if (strUsr.Contains("UR:"))
            {
                req = new BackendApiUserGrant(strUsr.Mid(4), strPwd, "");
            }
            else
            {
                req = new BackendApiEmployeeGrant(strUsr.Mid(4));
            }

            string password = null;
            string domain = null;

            if (req is BackendApiUserGrant)
            {
                // This checks strPwd, so a password is sent only when one is supplied.
                if (!string.IsNullOrWhiteSpace(strPwd))
                {
                    password = ((BackendApiUserGrant)req).Password;
                    domain = ((BackendApiUserGrant)req).Domain;
                }
            }

            LoginResponse loginResponse;
            using (HttpClient loginClient = GetHttpClient())
            {
            BackendApiClientBase.ApiClient apiClient = new BackendApiClientBase.ApiClient(loginClient);


            loginResponse = apiClient.Login(new BackendApiClientBase.LoginParams
            {
                Username = req.Username,
                Password = password,
                GrantType = req.GrantType,
                Domain=domain,

            });

            }
               // The response is returned as received and may be null; nothing is cached, so
               // IsLoggedIn and the bearer header of later clients are not affected.
               return loginResponse;
           
        }

        public bool LogOut(string loginString)
        {
            // The key comes from this instance's login name and role.
            var key = GetKey();
            if (cache != null)
            {
                // MemoryCache.Remove returns the removed value, so the result is true only when a
                // token was actually cached.
                var z = cache.Remove(key);
                return z != null;
            }
            return false;
        }

        /// <summary>
        /// When login fails, the function is never called and default(T) is returned; the client is
        /// disposed once the function returns, so the function must not keep it.
        /// </summary>
        public T Get<T>(Func<HttpClient,T> getFunction)
        {
            T result = default(T);
            if (LogIn())
            {
                using (var client = GetHttpClient())
                {
                    result = getFunction(client);
                }
            }
            return result;
        }
        /// <summary>
        /// Like Get, but a failed login returns defaultValue instead of default(bool).
        /// </summary>
        public bool GetBool(Func<HttpClient,bool> getFunction, bool defaultValue=false)
        {
            bool result = defaultValue;
            if (LogIn())
            {
                using (var client = GetHttpClient())
                {
                    result = getFunction(client);
                }
            }
            return result;
        }
    }
}
