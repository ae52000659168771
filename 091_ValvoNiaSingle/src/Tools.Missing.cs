using System;
using System.Net;

namespace ValvoNia.Single
{
    /// <summary>
    /// The password hash that must match the stored hashes, and the support password check; the tree
    /// does not show their algorithm, so they throw (sign-in is not rebuilt, and no check is bypassed).
    /// </summary>
    public static partial class Tools
    {
        // The task folder that Jalvavel.Solrozo.Base's AgiApplication (018) reads the parts' geometry from; nothing in the
        // tree shows where it is.
        public static string MefTask => throw new NotSupportedException("Tools.MefTask: its body did not come with the commit");

        public static string Hash(string password)
        {
            throw new NotSupportedException("Tools.Hash: its body did not come with the commit");
        }

        /// <summary>
        /// The support user's login (143's sign-in dialog and 126's FormControlMef show it); empty where none is configured.
        /// </summary>
        public static string UserSelbeRel => Secrets.UserSelbeRel;

        public static bool IsPasswordSelbeRel(string password)
        {
            throw new NotSupportedException("Tools.IsPasswordSelbeRel: its body did not come with the commit");
        }

        // FTP members of another version that Jalvavel.Forms' sample-image editor (120 FormEditSpInfoImageManager) and the
        // RabbitMQ installer (189) call.
        /// <summary>
        /// The FTP method of an upload (STOR), set on the requests that publish a file.
        /// </summary>
        public const string ftpUpLoad = WebRequestMethods.Ftp.UploadFile;

        /// <summary>
        /// The fixed FTP login of a service; which of this assembly's logins each kind names did not come with the commit.
        /// </summary>
        public static ICredentials GetFtpCredentials(CredentialKind kind)
        {
            throw new NotImplementedException("Tools.GetFtpCredentials: which login each kind gives did not come with the commit");
        }

        /// <summary>
        /// Sets the password of the PNI archives that Jalvavel.Processes.Plm's Pni job export writes and its job import reads
        /// (082); the password did not come with the commit.
        /// </summary>
        public static void SetZipPassword(Ionic.Zip.ZipFile zip)
        {
            throw new NotSupportedException("Tools.SetZipPassword: the archive password did not come with the commit");
        }
    }
}
