/*
 * Builds and checks HMAC-SHA512 tokens. GenerateToken hashes the password with a fixed salt, uses
 * that hash as the key to sign "USER:userAgent:ticks", and packs the signature, user, ticks and
 * device id into one base64 string. Both validators read the ticks back out of a token, rebuild
 * the token from the expected credentials and compare the two strings for an exact match.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Web.Http;
using System.Web.Http.Controllers;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Rest.FeedbackMobile.FeedbackException;
using Jalvavel.Rest.FeedbackMobile.Repository;

namespace Jalvavel.Rest.FeedbackMobile.Security
{
    public class SecurityManager
    {
        private static readonly string alg = "HmacSHA512";
        /// <summary>
        /// The salt is both the HMAC key and a suffix of the hashed text in GetHashedPassword, so
        /// changing it changes every hashed password and every token.
        /// </summary>
        private static readonly string salt = "ToProductionHandHeldJobber";

        public static string GenerateToken(string username, string password, string userAgent, long ticks, string uiDeviceID)
        {
            // Ticks are written as decimal text, and the username is uppercased here and in the
            // token, so badge case never affects the result.
            var signature = string.Join(":", new[] { username.ToUpper(), userAgent, ticks.ToString() });
            var hashString = string.Empty;
            var tokenString = string.Empty;

            using (var hmac = HMAC.Create(alg))
            {
                var hashedPassword = GetHashedPassword(password);

                // The key is the UTF-8 bytes of the base64 hash text, not the raw digest.
                hmac.Key = Encoding.UTF8.GetBytes(hashedPassword);
                hmac.ComputeHash(Encoding.UTF8.GetBytes(signature));
                hashString = Convert.ToBase64String(hmac.Hash);
                tokenString = string.Join(":", new[] { username.ToUpper(), ticks.ToString() });
            }

            // The result decodes to "hash:USER:ticks:device". Base64 has no ':', so ticks sit at
            // index 2 and the device at index 3, which the validators and the attributes depend
            // on.
            return Convert.ToBase64String(
                    Encoding.UTF8.GetBytes(
                    string.Join(":", new[] { hashString, tokenString, uiDeviceID })));
        }

        /// <summary>
        /// if you change this code it can break the check of passwords in the server
        /// </summary>
        public static string GetHashedPassword(string password)
        {
            string hashString = string.Empty;

            string hashPassword = string.Join(":", new string[] { password, salt });

            using (var hmac = HMAC.Create(alg))
            {
                hmac.Key = Encoding.UTF8.GetBytes(salt);
                hmac.ComputeHash(Encoding.UTF8.GetBytes(hashPassword));
                hashString = Convert.ToBase64String(hmac.Hash);
            }
            return hashString;
        }

        /// <summary>
        /// Returns null when the token is fresh and matches, and otherwise TOKEN_EXPIRED or
        /// TOKEN_ERROR.
        /// </summary>
        public static string IsTokenValidAndNotExpired(string token, string empBadge, string empPassword, string userAgent, int sessionTimeout, string uiDeviceID)
        {
            string errorMessage = null;
            try
            {
                long ticks = long.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(token)).Split(':')[2]);

                // The ticks are compared with UtcNow, so they must be UTC. With sessionTimeout 30,
                // a token 10 minutes old passes. Because of Math.Abs, a token up to 30 minutes in
                // the future passes too.
                DateTime date = new DateTime(ticks);
                TimeSpan diff = DateTime.UtcNow - date;
                if (Math.Abs(diff.TotalMinutes) <= sessionTimeout)
                {
                    //it is not expired, now check if password is valid.
                    string tokenCompare = GenerateToken(empBadge, empPassword, userAgent, ticks, uiDeviceID);

                    if (token != tokenCompare)
                    {
                        Log.WriteLog(LogEventType.Debug, "This chech could be removed an added in serverside to check if a user went out and not. Needed to work now", string.Empty, string.Empty);
                        errorMessage = ERROR_CSTS.TOKEN_ERROR;
                    }

                }
                else
                {
                    errorMessage = ERROR_CSTS.TOKEN_EXPIRED;
                    Log.WriteLog(LogEventType.Debug, "This token is so old that we need to asked the user to write his user name and password", string.Empty, string.Empty);
                }
            }
            catch (Exception exc)
            {
                // Bad base64, a missing field or non-numeric ticks all come back as TOKEN_ERROR.
                errorMessage = ERROR_CSTS.TOKEN_ERROR;
                Log.WriteLog(LogEventType.Debug, $"Could not check the IsTokenValid, exc message:{exc.Message}", string.Empty, string.Empty);
            }

            return errorMessage;
        }

        /// <summary>
        /// This does the same match as IsTokenValidAndNotExpired but without the age limit. It
        /// returns false on a mismatch or on any decoding failure.
        /// </summary>
        public static bool IsTokenValid(string token, string empBadge, string empPassword, string userAgent, string uiDeviceID)
        {
            var retVal = false;

            try
            {

                var tokenString = Encoding.UTF8.GetString(Convert.FromBase64String(token));
                long ticks = long.Parse(tokenString.Split(':')[2]);
                DateTime date = new DateTime(ticks);

                var tokenCompare = GenerateToken(empBadge, empPassword, userAgent, ticks, uiDeviceID);
                retVal = (token == tokenCompare);
            }
            catch (Exception exc)
            {
                Log.WriteLog(LogEventType.Debug, $"Could not check the IsTokenValid, exc message:{exc.Message}", string.Empty, string.Empty);
            }

            return retVal;
        }
    }
}
