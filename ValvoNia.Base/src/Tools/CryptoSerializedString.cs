/*
 * Wraps a string so that XML serialization stores it as Base64 of its UTF-16 bytes, with the fixed
 * marker PasswordInternal put before the text, and converts implicitly to and from string.
 * WriteXml always adds the marker before encoding. ReadXml removes it only when the decoded text
 * starts with it. Otherwise it keeps the raw element text, so values stored as plain text still
 * load unchanged.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ValvoNia.Base.Tools
{
    class CryptoSerializedString : IXmlSerializable
    {
        private string psw;

        private const string PasswordInternal = "¤B64¤";

        internal CryptoSerializedString()
        {
            
        }

        internal CryptoSerializedString(string val)
        {
            this.psw = val;
        }

        public static implicit operator CryptoSerializedString(string val)
        {
            return new CryptoSerializedString(val);
        }

        public static implicit operator string (CryptoSerializedString val)
        {
            return val.ToString();
        }

        public override string ToString()
        {
            return psw;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            string read = reader.ReadElementContentAsString();
            try{
	            var bytes = Convert.FromBase64String(read);
	            string psw = System.Text.Encoding.Unicode.GetString(bytes);
	            if (psw.StartsWith(PasswordInternal))
	            {
		            this.psw = psw.Substring(PasswordInternal.Length);
	            }
	            else
	            {
		            this.psw = read;
	            }
            }
            catch 
            {
                this.psw = read;
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            string base64 = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(PasswordInternal + psw));
            writer.WriteString(base64);
        }
    }
}
