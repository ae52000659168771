/*
 * Root of the Project, Sequence, Load and Batch chain; constructing a Project builds that whole
 * chain, and Serialize turns it into indented UTF-8 XML text, or null on failure.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    [XmlRoot("Project")]
    public class Project
    {
        private string name;
        private Sequence sequence;

        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [XmlElement("Sequence")]
        public Sequence Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }

        public Project()
        {
            this.Sequence = new Sequence();
        }

        public static string Serialize(Project file)
        {
            // Any exception during serialization is written to the console and reported as a null
            // result, so callers must check for null.
            string xml = null;
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // A plain StringWriter reports UTF-16, which the XmlWriter would copy into the
                // declaration; this subclass makes the declaration say utf-8.
                StringWriterWithEncoding myWriter = new StringWriterWithEncoding(sb, System.Text.Encoding.UTF8);
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Encoding = System.Text.Encoding.UTF8;
                settings.OmitXmlDeclaration = false;
                settings.Indent = true;
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(myWriter, settings))
                {
                    System.Xml.Serialization.XmlSerializerNamespaces ns = new System.Xml.Serialization.XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding xsi and xsd declarations on the root.
                    ns.Add("", "");
                    var serializer = new XmlSerializer(typeof(Project));
                    serializer.Serialize(writer, file, ns);
                }
                // This runs only after the using block disposes the writer, which flushes any
                // buffered output into sb.
                xml = sb.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                xml = null;
            }
            return xml;
        }

        /// <summary>
        /// The text itself stays a .NET string; only the reported Encoding changes.
        /// </summary>
        private class StringWriterWithEncoding : System.IO.StringWriter
        {
            private readonly System.Text.Encoding encoding;

            public override System.Text.Encoding Encoding
            {
                get
                {
                    return encoding;
                }
            }

            public StringWriterWithEncoding(System.Text.StringBuilder sb, System.Text.Encoding encoding)
                : base(sb)
            {
                this.encoding = encoding;
            }
        }
    }
}
