/*
 * Converts between XML text and the Root object graph with XmlSerializer. LoadFromFile reads a
 * whole file into a string and passes it to Deserialize, first with the root element name Root and
 * then with xml. Serialize turns a Root back into UTF-16 text. Deserialize uses a static cache of
 * serializers, keyed by root name, that is shared across calls and threads.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Interfaces.Fenlenix.Job;
using System.IO;
using System.Text;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    public static class FileHelper
    {
        /// <summary>
        /// Keeps one serializer per root element name. An XmlSerializer built with an
        /// XmlRootAttribute is costly to create, and the framework does not cache such instances,
        /// so each call would otherwise generate a new one.
        /// </summary>
        private static readonly Dictionary<string, XmlSerializer> rootSerializers = new Dictionary<string, XmlSerializer>();

        public static Root Deserialize (string xml, string rootName)
        {
            // Null or empty text returns null rather than throwing, so LoadFromFile on an empty
            // file returns null.
            if (string.IsNullOrEmpty(xml) == true)
                return null;

            XmlSerializer xmlSerializer;
            // A null rootName is cached under the empty key, so null and empty share whichever
            // serializer was created first.
            string key = rootName ?? string.Empty;
            lock (rootSerializers)
            {
                if (!rootSerializers.TryGetValue(key, out xmlSerializer))
                {
                    xmlSerializer = new XmlSerializer (typeof(Root), new XmlRootAttribute(rootName));
                    rootSerializers[key] = xmlSerializer;
                }
            }
            System.IO.StringReader xmlStream = new StringReader (xml);
            return (Root)xmlSerializer.Deserialize(xmlStream);
        }

        public static string Serialize (Root layoutXmlSerialize)
        {
            string serializedXML = null;
            try
            {
                // The serializer uses the runtime type. Because the argument is dereferenced
                // inside the try, a null Root is logged and returns null.
                XmlSerializer xs = new XmlSerializer(layoutXmlSerialize.GetType());
                UnicodeEncoding encoding = new UnicodeEncoding();

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.Unicode))
                    {
                        xs.Serialize(xmlTextWriter, layoutXmlSerialize);
                        
                        serializedXML = encoding.GetString(((MemoryStream)xmlTextWriter.BaseStream).ToArray());

                        xmlTextWriter.Close();
                    }

                    memoryStream.Close();
                }

            }
            catch (Exception c)
            {
                // Every failure is logged and reported only as a null result, so callers must
                // check for null.
                Log.WriteLog(c, "", "", false);
                serializedXML = null;
            }

            return serializedXML;
        }
        public static Root LoadFromFile (string fileName)
        {
            string xmlContent;
            FileStream fileStrem = null;
            StreamReader sr = null;

            try
            {
                fileStrem = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fileStrem);
                xmlContent = sr.ReadToEnd();
                sr.Close();
                fileStrem.Close();

                Root root = null;
                try
                {
                    Log.WriteLog(LogEventType.Debug, "Begin deserialization of file: 1st try", "", "");
                    // Content with a Root element is tried first. If that throws, the same text is
                    // retried with root element xml. If both fail, both exceptions are logged and
                    // the first is rethrown.
                    root = FileHelper.Deserialize(xmlContent, "Root");
                }
                catch (Exception e)
                {
                    Log.WriteLog(e, "", "", false);
                    Log.WriteLog(LogEventType.Debug, "Begin deserialization of file: 2nd try", "", "");
                    try
                    {
                        root = FileHelper.Deserialize(xmlContent, "xml");

                    }
                    catch (Exception xe)
                    {
                        Log.WriteLog(xe, "", "", false);
                        throw e;
                    }
                }
                return root;
            }
            finally
            {
                // Disposes the streams on every path, including when opening or reading throws; on
                // success the earlier Close calls have already released them.
                if (fileStrem != null)
                    fileStrem.Dispose();
                if (sr != null)
                    sr.Dispose();
            }
        }
    }
}
