/*
 * Maps an XML job document onto Job and Element through XmlSerializer attributes. The document has
 * a root job element with id, name, state and a list of element entries, each giving type, path,
 * quantity, offset and three rotations. Read deserializes a UTF-8 file into a Job, and Serialize
 * writes a Job back to an indented XML string with no declaration. Each returns null when anything
 * throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Feedback.Ixnolio.File.NstFile
{
    [Serializable]
    public class Element
    {
        [XmlElement("type")]
        public string Type { get; set; }

        [XmlElement("path")]
        public string Path { get; set; }

        [XmlElement("quantity")]
        public int Quantity { get; set; }

        [XmlElement("offset")]
        public double Offset { get; set; }

        [XmlElement("rotation_x")]
        public double RotationX { get; set; }

        [XmlElement("rotation_y")]
        public double RotationY { get; set; }

        [XmlElement("rotation_z")]
        public double RotationZ { get; set; }
    }

    [Serializable]
    [XmlRoot("job")]
    public class Job
    {
        [XmlElement("id")]
        public string Id { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("state")]
        public string State { get; set; }

        [XmlArray("elements")]
        [XmlArrayItem("element")]
        public List<Element> Elements { get; set; }

        public Job()
        {
            
        }

        /// <summary>
        /// Any failure, such as a missing file or malformed XML, is swallowed and yields null, so
        /// callers must check the result for null instead of catching exceptions.
        /// </summary>
        public static Job Read(string path)
        {
            Job job = null;
            try
            {
                var se = new XmlSerializer(typeof(Job));
                using (StreamReader sr = new StreamReader(path, Encoding.UTF8))
                {
                    job = (Job)se.Deserialize(sr);
                }
            }
            catch
            {
                return null;
            }
            return job;
        }
        
        /// <summary>
        /// serialization function
        /// </summary>
        public static string Serialize(Job job)
        {
            try
            {
                var sb = new StringBuilder();
                var settings = new System.Xml.XmlWriterSettings
                {
                    Indent = true,
                    OmitXmlDeclaration = true,
                    Encoding = Encoding.UTF8
                };
                using (System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(sb, settings))
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    // Mapping an empty prefix to an empty namespace stops the serializer from
                    // writing the default xsi and xsd namespace declarations on the root job
                    // element.
                    ns.Add("", "");
                    XmlSerializer se = new XmlSerializer(typeof(Job));
                    se.Serialize(writer, job, ns);
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
        }
    }
}
