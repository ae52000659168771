/*
 * Supplies symmetric Rijndael transforms to derived classes, carries the root FTP and HTTP URLs
 * for updates and clients with their network credentials, and exposes static read-only accessors
 * for account IDs, passwords and API keys. The transforms and the URL holder share no state. An
 * encryptor and decryptor reverse each other only when both are built with the same iv argument.
 */
using System.Text;
using System.Security.Cryptography;
using System.Net;
using System;

namespace ValvoNia.Single
{
    /// <summary>
    /// Its helpers are protected static, so only code in derived classes can call them.
    /// </summary>
    internal abstract class CryptoHelper
    {
        /// <summary>
        /// Its ASCII bytes serve as the key and as the default IV, one byte per character, so its
        /// length must be a legal Rijndael key size (16, 24 or 32 bytes).
        /// </summary>
        static string fx  {
            get {
                return "";
            } 
        }

        /// <summary>
        /// Returns an encryptor keyed from fx, using the ASCII bytes of iv as the IV, or fx when iv
        /// is the empty string; for example a 16-character iv gives a 16-byte IV that matches the
        /// default 128-bit block.
        /// </summary>
        protected static ICryptoTransform GetEncryptor(string iv = "")
        {
            RijndaelManaged crypto = new RijndaelManaged();
            crypto.Key = Encoding.ASCII.GetBytes(fx);
            // Setting an IV whose byte length differs from the block size throws
            // CryptographicException, so non-ASCII or wrongly sized iv strings fail here rather
            // than later.
            crypto.IV = Encoding.ASCII.GetBytes(iv == "" ? fx : iv);
            return crypto.CreateEncryptor(crypto.Key, crypto.IV);
        }

        /// <summary>
        /// Mirrors GetEncryptor step for step; data encrypted with a given iv decrypts only when
        /// the same iv string is passed here.
        /// </summary>
        protected static ICryptoTransform GetDecryptor(string iv = "")
        {
            RijndaelManaged crypto = new RijndaelManaged();
            crypto.Key = Encoding.ASCII.GetBytes(fx);
            crypto.IV = Encoding.ASCII.GetBytes(iv == "" ? fx : iv);
            return crypto.CreateDecryptor(crypto.Key, crypto.IV);
        }
    }

    /// <summary>
    /// Pairs the FTP and HTTP root URLs with their credentials; the private setters mean values are
    /// fixed once the constructor runs.
    /// </summary>
    internal class FTPCredentialFileContent
    {
        private string m_RootFTPUpdateURL;
        private string m_RootFTPClientURL;
        private string m_RootHTTPUpdateURL;
        private string m_RootHTTPClientURL;
        private NetworkCredential m_FTPCredential;
        private NetworkCredential m_HTTPCredential;

        internal string RootFTPUpdateURL
        {
            get { return m_RootFTPUpdateURL; }
            private set { m_RootFTPUpdateURL = value; }
        }

        internal string RootFTPClientURL
        {
            get { return m_RootFTPClientURL; }
            private set { m_RootFTPClientURL = value; }
        }

        internal string RootHTTPUpdateURL
        {
            get { return m_RootHTTPUpdateURL; }
            private set { m_RootHTTPUpdateURL = value; }
        }

        internal string RootHTTPClientURL
        {
            get { return m_RootHTTPClientURL; }
            private set { m_RootHTTPClientURL = value; }
        }

        internal NetworkCredential FTPCredential
        {
            get { return m_FTPCredential; }
            private set { m_FTPCredential = value; }
        }

        internal NetworkCredential HTTPCredential
        {
            get { return m_HTTPCredential; }
            private set { m_HTTPCredential = value; }
        }

        /// <summary>
        /// Stores each argument as given, with no null or format checks.
        /// </summary>
        internal FTPCredentialFileContent(string rootFtpUpdateUrl, string rootFtpClientUrl, string rootHttpUpdateUrl, string rootHttpClientUrl, NetworkCredential ftpCred, NetworkCredential httpCred)
        {
            this.RootFTPUpdateURL = rootFtpUpdateUrl;
            this.RootFTPClientURL = rootFtpClientUrl;
            this.RootHTTPUpdateURL = rootHttpUpdateUrl;
            this.RootHTTPClientURL = rootHttpClientUrl;
            this.FTPCredential = ftpCred;
            this.HTTPCredential = httpCred;
        }

        /// <summary>
        /// Emits only the four URLs, in FTP-update, FTP-client, HTTP-update, HTTP-client order,
        /// each followed by a line break, so credentials never appear; a null URL still yields an
        /// empty line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder strbld = new StringBuilder();
            strbld.AppendLine(this.RootFTPUpdateURL);
            strbld.AppendLine(this.RootFTPClientURL);
            strbld.AppendLine(this.RootHTTPUpdateURL);
            strbld.AppendLine(this.RootHTTPClientURL);

            return strbld.ToString();
        }
    }

    /// <summary>
    /// Each ID property is paired with its password property, and every accessor is a read-only
    /// static getter with no setter or cache.
    /// </summary>
    internal static class Secrets
    {
        internal static string UserSelbeRel     { get { return ""; } }
        internal static string PasswordSelbeRel { get { return ""; } }
        internal static string LegacyPassword        { get { return ""; } }

        internal static string DefaultDbUserName     { get { return ""; } }
        internal static string DefaultDbPassword     { get { return ""; } }

        internal static string RabbitFtpID           { get { return ""; } }
        internal static string RabbitFtpPassword     { get { return ""; } }

        internal static string SQLInstallerFtpID     { get { return ""; } }
        internal static string SQLInstallerFtpPassword { get { return ""; } }

        internal static string DBManagerFtpID        { get { return ""; } }
        internal static string DBManagerFtpPassword  { get { return ""; } }

        internal static string SpInfoFtpID           { get { return ""; } }
        internal static string SpInfoFtpPassword     { get { return ""; } }

        internal static string PlmHttpID             { get { return ""; } }
        internal static string PlmHttpPassword       { get { return ""; } }

        internal static string PlmUpdateID           { get { return ""; } }
        internal static string PlmUpdatePassword     { get { return ""; } }

        internal static string PlmCustomerFtpID      { get { return ""; } }
        internal static string PlmCustomerFtpPassword { get { return ""; } }

        internal static string PlmCrystalDownloaderID { get { return ""; } }
        internal static string PlmCrystalDownloaderPassword { get { return ""; } }

        internal static string TeklaUpdateID         { get { return ""; } }
        internal static string TeklaUpdatePassword   { get { return ""; } }

        internal static string ViewerUpdateID        { get { return ""; } }
        internal static string ViewerUpdatePassword  { get { return ""; } }

        internal static string ApiKeyDevelopment     { get { return ""; } }
        internal static string ApiKeyProduction      { get { return ""; } }

        internal static string StruMISUpdateID       { get { return ""; } }
        internal static string StruMISUpdatePassword { get { return ""; } }

        internal static string PasswordBackendTeldaRia { get { return ""; } }
    }
}
