/*
 * Holds the serialisable settings for a Velrevia link: BaseOptions adds a site code and one
 * ConnectionOptions to the inherited link options, and ConnectionOptions holds the DSN, user and
 * password. The password is kept in two linked fields. XML serialisation reads and writes only the
 * encrypted form, under the element "Password", while code works with the plain form. Setting
 * either property refreshes the other, so both stay in step whichever side a caller or the
 * serialiser sets.
 */
namespace Jalvavel.Interfaces.Velrevia.Base
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    using ValvoNia.Single;
    using Jalvavel.Processes.Api.Model.Link;

    [System.Serializable]
    public class BaseOptions : LinkOptions
    {
        /// <summary>
        /// Defaults used when nothing is deserialised: site "DEMO" and an empty connection, so
        /// Connection is not null on a new instance.
        /// </summary>
        public BaseOptions()
        {
            Site = "DEMO";
            Connection = new ConnectionOptions();

        }

        private ConnectionOptions connection;
        public ConnectionOptions Connection
        {
            get { return connection; }
            set { connection = value; }
        }

        private string site;
        /// <summary>
        /// Written to and read from XML under the element name "Company", not "Site".
        /// </summary>
        [XmlElement("Company")]
        public string Site
        {
            get { return site; }
            set { site = value; }
        }
    }

    [System.Serializable]
    [DebuggerDisplay("{this.Dsn}, User={this.User}")]
    public class ConnectionOptions
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string dsn;
        public string Dsn
        {
            get { return dsn; }
            set { dsn = value; }
        }

        private string user;
        public string User
        {
            get { return user; }
            set { user = value; }
        }

        private string passwordDecrypted;
        /// <summary>
        /// Not serialised; only the encrypted form is stored in XML.
        /// </summary>
        [XmlIgnore]
        public string PasswordDecrypted
        {
            get
            {
                // The plain password is derived on first read when only the encrypted form is
                // present.
                if (passwordDecrypted == null)
                {
                    if (passwordEncrypted != null)
                    {
                        passwordDecrypted = Tools.DecryptAndUncompress(passwordEncrypted);
                    }
                }

                return passwordDecrypted;
            }

            set
            {
                passwordDecrypted = value;
                // Keeps the serialised form matching the new plain value.
                passwordEncrypted = Tools.EncryptAndCompress(value);
            }
        }

        private string passwordEncrypted;
        [XmlElement("Password")]
        public string PasswordEncrypted
        {
            get { return passwordEncrypted; }
            set
            {
                passwordEncrypted = value;
                // Decrypts right away, so a password loaded from XML can be read through
                // PasswordDecrypted without a further call.
                passwordDecrypted = Tools.DecryptAndUncompress(value);
            }
        }

        public ConnectionOptions() { }

        /// <summary>
        /// Copies the DSN, user and password but not Name, and a null source leaves this instance
        /// unchanged. The password goes through PasswordDecrypted, so the encrypted form here is
        /// rebuilt from the plain text.
        /// </summary>
        public void CopyFrom(ConnectionOptions connectionOptions)
        {
            if (connectionOptions == null) return;
            Dsn = connectionOptions.Dsn;
            User = connectionOptions.User;
            PasswordDecrypted = connectionOptions.PasswordDecrypted;
        }

        public override string ToString()
        {
            return $"{Dsn}, User={User}";
        }
    }
}
