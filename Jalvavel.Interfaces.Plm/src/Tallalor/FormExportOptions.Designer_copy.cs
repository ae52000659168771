/*
 * Turns a TAssemblyItem tree into XML with XmlSerializer, either into a string or into a file, and
 * reads an XML file back. Both writers share the same settings (UTF-8, indented, with an XML
 * declaration) and the same two namespace prefixes from GetNameSpaces. The file writer places four
 * comments ahead of the root element. The string writer and the reader catch any exception and log
 * it, then return null or the item they created at the start. The file writer lets exceptions
 * reach the caller.
 */
using System;
using System.IO;

using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using System.Xml.Serialization;
using System.Xml;
using ValvoNia.Base;
using System.Reflection;
using System.Windows.Forms;
using System.Text;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    public static class Serializer
    {
        /// <summary>
        /// Passing these namespaces to Serialize makes the root declare these two prefixes in place
        /// of the default xsi and xsd pair that XmlSerializer adds.
        /// </summary>
        private static XmlSerializerNamespaces GetNameSpaces()
        {
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("fenredor", "http://www.fenredor.example");
            ns.Add("xs", "http://www.w3.org/2001/XMLSchema");

            return ns;
        }

        static XmlWriterSettings GetWriterSettings()
        {
            // Setting OmitXmlDeclaration to false writes the XML declaration line, which states
            // the UTF-8 encoding.
            return new XmlWriterSettings { Encoding = Encoding.UTF8, OmitXmlDeclaration = false, Indent = true };
        }

        enum XmlDocType
        {
            Unknow,
            head
        }

        internal static string Serialize(TAssemblyItem export)
        {
            string s_xml;

            try
            {
                // The serializer is built from the runtime type, so a subclass of TAssemblyItem is
                // written with its own members.
                XmlSerializer s = new XmlSerializer(export.GetType());
                UTF8Encoding encoding = new UTF8Encoding();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (XmlWriter wr = XmlWriter.Create(memoryStream, GetWriterSettings()))
                    {
                        s.Serialize(wr, export, GetNameSpaces());

                        /// ecrit le xml
                        s_xml = encoding.GetString(memoryStream.ToArray());
                        wr.Close();
                    }
                    memoryStream.Close();
                }
            }
            catch (Exception ex) { Log.WriteLog(ex, "", " -> Une erreur s'est produite lors de l'export du xml", false); s_xml = null; }

            return s_xml;
        }


        /// <summary>
        /// Serialize l'arbre en xml
        /// </summary>
        /// <param name="export"></param>
        /// <param name="filename"></param>
        public static void Serialize(TAssemblyItem export, string filename)
        {
            XmlSerializer s = new XmlSerializer(export.GetType());

            // FileMode.Create overwrites an existing file of that name or creates a new one.
            using (FileStream fileStream = new FileStream(filename, System.IO.FileMode.Create))
            {
                using (XmlWriter wr = XmlWriter.Create(fileStream, GetWriterSettings()))
                {
                    var assemblyName = Assembly.GetExecutingAssembly().GetName();

                    // These comments are written before Serialize, so they come ahead of the root
                    // element: company name, local time in Variables.Culture, then application and
                    // assembly name with version.
                    wr.WriteComment(Application.CompanyName);
                    wr.WriteComment(DateTime.Now.ToString(Variables.Culture));
                    wr.WriteComment(String.Format("Created by {0} ver {1}", Application.ProductName, Application.ProductVersion));
                    wr.WriteComment(string.Format("Created by {0} ver {1}", assemblyName.Name, assemblyName.Version.ToString()));

                    /// ecrit le xml
                    s.Serialize(wr, export, GetNameSpaces());
                    wr.Close();
                }
                fileStream.Close();
            }
        }

        /// <summary>
        /// Charge le fichier xml
        /// </summary>
        /// <param name="filename"></param>
        public static TAssemblyItem Deserialize(string fileName)
        {
            TAssemblyItem export = new TAssemblyItem();
            XmlReaderSettings readerSetting = new XmlReaderSettings();

            // Comments are skipped, so the header comments written by the file Serialize are not
            // reported while reading.
            readerSetting.IgnoreComments = true;
            readerSetting.IgnoreWhitespace = false;

            try
            {
                // FileMode.Open throws if the file does not exist, and that exception is caught
                // and logged below.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open))
                using (XmlReader r = XmlReader.Create(fileStream, readerSetting))
                {
                    // Every node is read to the end. A malformed document throws here and goes to
                    // the catch below.
                    while (r.Read()) { }
                }
            }
            catch (Exception ex) { Log.WriteLog(ex, "", " -> La lecture du fichier xml a produit une erreur", false); }

            return export;
        }
    }
}
