using System.IO;
using System.Xml;

namespace Jalvavel.Pni.Serialization
{
    /// <summary>
    /// XmlTextReader for ignore namespace while reading
    /// </summary>
    public class NamespaceIgnorantXmlTextReader : XmlTextReader
    {
        /// <summary>
        /// Gets the namespace URI
        /// </summary>
        public override string NamespaceURI
        {
            // Every node reports an empty namespace, so elements match XmlSerializer mappings
            // whatever namespace the file declares.
            get { return string.Empty; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NamespaceIgnorantXmlTextReader"/> class.
        /// </summary>
        /// <param name="reader">The <see cref="TextReader"/>.</param>
        public NamespaceIgnorantXmlTextReader(TextReader reader) : base(reader)
        {
            // With no resolver, external DTDs and entities are not fetched while reading.
            XmlResolver = null;
        }
    }
}
