/*
 * Converts between XML strings and XmlDocument without letting exceptions escape. Parsing returns
 * an empty document for blank or malformed input, and saving returns null on failure. The string
 * is parsed from its UTF-16 bytes, and the resolver is set to null so external resources are not
 * resolved.
 */
using System.IO;
using System.Text;
using System.Xml;

namespace ValvoNia.Base.Tools
{
    public static class XmlHelper
    {
        public static XmlDocument GetXmlDocument(string xml)
        {
            MemoryStream ms = null;
            try
            {
	            if (!string.IsNullOrWhiteSpace(xml))
	            {
		            if (!string.IsNullOrEmpty(xml))
                {
		                ms = new MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xml));
                    using (ms)
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.Load(ms);
                        ms.Close();
                        return doc;
                    }
                }
	            }
	            // Whitespace-only or null input falls through to here and yields an empty
	            // document.
	            return new XmlDocument();
            }
            catch
            {
                return new XmlDocument();
            }
        }

        public static string SetXmlDocument(XmlDocument xmlDocument)
        {
            StringBuilder docText = new StringBuilder(100000);
            var writer = XmlWriter.Create(docText);
            try
            {
                // Any exception while saving, such as from a null document, yields null instead of
                // propagating.
                xmlDocument.Save(writer);
                return docText.ToString();
            }
            catch
            {
                return null;
            }
        }
    }
}
