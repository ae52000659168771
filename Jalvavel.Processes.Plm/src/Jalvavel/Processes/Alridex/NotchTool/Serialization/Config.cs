/*
 * Holds the notch tool configuration as a list of tools and a list of macros, and converts it to
 * and from XML with XmlSerializer. Serialize writes indented XML with no declaration and no
 * namespace attributes; after logging any failure it returns null. Deserialize never throws: empty
 * input or any failure gives an empty Config, and failures are logged first.
 */
using ValvoNia.Base;
using Jalvavel.Processes.Alridex.NotchTool.Tools;
using Jalvavel.Processes.Plm.NotchTool;
using Jalvavel.Processes.Plm.NotchTool.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

/// <summary>
/// ALRIDEX Notch Tool
/// </summary>
namespace Jalvavel.Processes.Alridex.NotchTool.Serialization
{
    [Serializable()]
    [XmlRoot()]
    public class Config
    {
        /// <summary>
        /// The list is polymorphic: on reading, the element name RectangularTool or TriangularTool
        /// chooses the concrete type that is created.
        /// </summary>
        [XmlArray("Tools")]
        [XmlArrayItem("RectangularTool", typeof(RectangularTool))]
        [XmlArrayItem("TriangularTool", typeof(TriangularTool))]
        public List<Tool> Tools { get; set; } = new List<Tool>();

        [XmlArray("Macros")]
        [XmlArrayItem("Macro")]
        public List<MacroTools> Macros { get; set; } = new List<MacroTools>();

        public static string Serialize(Config config)
        {
            XmlWriterSettings ws = null;
            string output = null;

            try
            {
                StringBuilder sb = new StringBuilder();

                ws = new XmlWriterSettings
                {
                    Indent = true,
                    Encoding = Encoding.UTF8,
                    OmitXmlDeclaration = true
                };

                using (XmlWriter writer = XmlWriter.Create(sb, ws))
                {
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    // Registering an empty prefix and namespace stops the serializer from adding
                    // the default xsi and xsd declarations to the root.
                    namespaces.Add("", "");

                    XmlSerializer s = new XmlSerializer(typeof(Config));
                    s.Serialize(writer, config, namespaces);
                }

                output = sb.ToString();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                output = null;
            }
            return output;
        }
        public static Config Deserialize(string xml)
        {
            Config setting = new Config();

            try
            {
                // Null or empty input returns an empty Config and logs nothing.
                if (string.IsNullOrEmpty(xml))
                    return new Config();

                var xmlSerializer = new XmlSerializer(typeof(Config));

                // The string is turned back into UTF-16 bytes so the serializer can read it from a
                // stream.
                using (var memoryStream = new MemoryStream(new UnicodeEncoding().GetBytes(xml)))
                {
                    new XmlTextWriter(memoryStream, Encoding.Unicode);
                    setting = (Config)xmlSerializer.Deserialize(memoryStream);
                    memoryStream.Close();
                }
            }
            catch (Exception ex)
            {
                setting = new Config();
                Log.WriteLog(ex);
            }

            return setting;
        }
    }
}
