using System;
using System.Net;

namespace ValvoNia.Single
{
    /// <summary>
    /// The password hash that must match the stored hashes (198's PasswordHasher.LegacyHash), and the support password
    /// check; the tree does not show the support password, so that check answers no (no check is bypassed).
    /// </summary>
    public static partial class Tools
    {
        // The task folder that Jalvavel.Solrozo.Base's AgiApplication (018) reads the parts' geometry from; nothing in the
        // tree shows where it is.
        public static string MefTask => throw new NotSupportedException("Tools.MefTask: its body did not come with the commit");

        /// <summary>
        /// The hash written to the user table's USR_PWD (137's Users_Row) and compared at sign-in: the same unsalted hash that
        /// the authentication service (031's DbUserService) checks the column against, so it is that one under this name.
        /// </summary>
        public static string Hash(string password) => Jalvavel.Single.Helpers.PasswordHasher.LegacyHash(password);

        /// <summary>
        /// The support user's login (143's sign-in dialog and 126's FormControlMef show it); empty where none is configured.
        /// </summary>
        public static string UserSelbeRel => Secrets.UserSelbeRel;

        /// <summary>
        /// The support account's password check (137's sign-in asks it before letting the support login in); the password did
        /// not come with the commit, so it always answers no.
        /// </summary>
        public static bool IsPasswordSelbeRel(string password)
        {
            return false;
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
