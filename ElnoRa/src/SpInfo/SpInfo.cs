/*
 * Converts an SpInfo, a list of image descriptors, to and from XML with XmlSerializer, either as a
 * UTF-16 string or as a MemoryStream. The string pair swallows errors: Deserialize falls back to
 * an empty SpInfo and Serialize returns null. The stream pair lets exceptions reach the caller.
 * SpInfoHelper stores the stream form in a zip as info.xml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace ElnoRa.SpInfo
{
    [Serializable]
    public class SpInfo
    {
        List<SpInfoImage> images;

        public List<SpInfoImage> Images { get => images; set => images = value; }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and Images starts empty rather than
        /// null.
        /// </summary>
        public SpInfo()
        {
            images = new List<SpInfoImage>();
        }
        /// <summary>
        /// Null or empty input and any parse failure both yield a new empty SpInfo, so the result
        /// is never null.
        /// </summary>
        public static SpInfo Deserialize(string xml)
        {
            SpInfo navigationItemLink = null;
            if (!string.IsNullOrEmpty(xml))
            {
                try
                {
                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(SpInfo));
                    using (MemoryStream x = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                    {
                        XmlTextWriter xmlTextWriter = new XmlTextWriter(x, Encoding.Unicode);

                        navigationItemLink = (SpInfo)xmlSerializer.Deserialize(x);
                        x.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    navigationItemLink = new SpInfo();
                }
            }
            else navigationItemLink = new SpInfo();

            return navigationItemLink;
        }

        /// <summary>
        /// Returns the XML decoded from the UTF-16 bytes the writer produced, or null if
        /// serialization throws.
        /// </summary>
        public static string Serialize(SpInfo spInfo)
        {
            string result = null;
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SpInfo));
                UnicodeEncoding uniCdeEncoding = new UnicodeEncoding();
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.Unicode))
                    {
                        xmlSerializer.Serialize(xmlTextWriter, spInfo);
                        result = uniCdeEncoding.GetString(((MemoryStream)xmlTextWriter.BaseStream).ToArray());
                        xmlTextWriter.Close();
                    }
                    memoryStream.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                result = null;
            }

            return result;
        }
        /// <summary>
        /// Reads from the stream's current position, so a freshly written stream must be rewound
        /// first; exceptions are not caught here.
        /// </summary>
        public static SpInfo DeserializeFromMemoryStream(MemoryStream memoryStream)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(SpInfo));
            XmlTextReader xmlTextReader = new XmlTextReader(memoryStream);
            // With no resolver, external references in the XML are not fetched.
            xmlTextReader.XmlResolver = null;
            return ((SpInfo)xmlSerializer.Deserialize(xmlTextReader));
        }

        /// <summary>
        /// The writer is never closed and the stream comes back positioned at its end, so the
        /// caller owns it and must seek to the start before reading.
        /// </summary>
        public static MemoryStream SerializeInMemoryStream(SpInfo spInfo)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(SpInfo));
            new UnicodeEncoding();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(new MemoryStream(), Encoding.Unicode);
            xmlSerializer.Serialize(xmlTextWriter, spInfo);
            return (MemoryStream)xmlTextWriter.BaseStream;
        }
    }
}
