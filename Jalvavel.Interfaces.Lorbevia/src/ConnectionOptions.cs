using ValvoNia.Single;
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Lorbevia
{
    /// <summary>
    /// Diese Klasse bildet die Serverinformationen ab.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{this.Server}, DB={this.Database}, User={this.User}")]
    public class ConnectionOptions
    {
        /// <summary>
        /// Servername
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }
        /// <summary>
        /// Server
        /// </summary>
        public string Server { get; set; }
        /// <summary>
        /// Datenbankname
        /// </summary>
        public string Database { get; set; }
        /// <summary>
        /// Username
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// Integrierte Sicherheit verwenden
        /// </summary>
        public bool IntegratedSecurity { get; set; }
        /// <summary>
        /// Cached plain text, kept out of the XML by the XmlIgnore on its property.
        /// </summary>
        private string passwordDecrypted;
        /// <summary>
        /// entschlüsseltes Passwort
        /// </summary>
        [XmlIgnore]
        public string PasswordDecrypted
        {
            get
            {
                // Decrypts lazily when only the encrypted form is present, and caches the result
                // in passwordDecrypted.
                if (passwordDecrypted == null && passwordEncrypted != null)
                {
                    passwordDecrypted = Tools.DecryptAndUncompress(passwordEncrypted);
                }
                return passwordDecrypted;
            }
            set
            {
                passwordDecrypted = value;
                // Encrypts on every set, so PasswordEncrypted, the value written out as the
                // Password element, follows any change to the plain text.
                passwordEncrypted = Tools.EncryptAndCompress(value);
            }
        }

        private string passwordEncrypted;

        /// <summary>
        /// verschlüsseltes Passwort
        /// </summary>
        [XmlElement("Password")]
        public string PasswordEncrypted
        {
            get
            {
                return passwordEncrypted;
            }
            set
            {
                passwordEncrypted = value;
                // Setting the encrypted form, as the XML reader does, decrypts it at once, so both
                // fields always hold the same password.
                passwordDecrypted = Tools.DecryptAndUncompress(value);
            }
        }
        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Leaves out the password, matching the DebuggerDisplay format.
            return $"{Server}, DB={Database}, User={User}";
        }
    }
}
