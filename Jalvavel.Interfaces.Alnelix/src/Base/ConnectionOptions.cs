/*
 * Holds the settings for one database connection and maps them to and from XML. The password is
 * held twice: an encrypted string, serialized as the "Password" element, and a decrypted copy that
 * the serializer ignores. Setting either password property recomputes the other through Tools. The
 * decrypted getter also decrypts on first read when only the encrypted value is held. ToDbString
 * joins server and database into one string.
 */
using ValvoNia.Single;
using NormeLin;
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Alnelix.Base
{
    [Serializable()]
    [DebuggerDisplay("{this.Server}, DB={this.Database}, User={this.User}")]
    public class ConnectionOptions
    {
        #region Properties

        private string passwordDecrypted, passwordEncrypted;

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlElement("Server")]
        public string Server { get; set; }

        [XmlElement("Database")]
        public string Database { get; set; }

        [XmlElement("User")]
        public string User { get; set; }

        [XmlElement("IntegratedSecurity")]
        public bool IntegratedSecurity { get; set; }

        [XmlIgnore]
        public string PasswordDecrypted
        {
            get
            {
                // The decrypted copy is computed once and cached; later reads return the cached
                // value until one of the setters replaces it.
                if (passwordDecrypted == null && passwordEncrypted != null)
                {
                    passwordDecrypted = Tools.DecryptAndUncompress(passwordEncrypted);
                }
                return passwordDecrypted;
            }
            set
            {
                passwordDecrypted = value;
                // Both fields are written together so the serialized Password element always
                // matches the last decrypted value set.
                passwordEncrypted = Tools.EncryptAndCompress(value);
            }
        }

        [XmlElement("Password")]
        public string PasswordEncrypted
        {
            get => passwordEncrypted;
            set
            {
                passwordEncrypted = value;
                // Deserialization goes through this setter, so the decrypted copy is filled as
                // soon as the Password element is read.
                passwordDecrypted = Tools.DecryptAndUncompress(value);
            }
        }

        #endregion
        public ConnectionOptions()
        {
        }

        public override string ToString()
        {
            return string.Format("{0}, DB={1}, User={2}", this.Server, this.Database, this.User);
        }

        public string ToDbString()
        {
            // Both parts must be non-blank; for example, Server " SRV01 " and Database "Main" give
            // "SRV01\Main", while a blank Database gives an empty string.
            if (!string.IsNullOrWhiteSpace(this.Database) && !string.IsNullOrWhiteSpace(this.Server))
            {
                return this.Server.Trim() + "\\" + this.Database.Trim();
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
