using System;
using System.Collections.Concurrent;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace VelviLor.RMS
{
    /// <summary>
    /// Reads and writes the XML documents that the RMS licensing API takes (scopes, inputs) and
    /// returns (responses), with one cached serializer per type.
    /// </summary>
    internal static class RmsXml
    {
        static readonly ConcurrentDictionary<Type, XmlSerializer> serializers = new ConcurrentDictionary<Type, XmlSerializer>();

        static XmlSerializer For(Type t)
        {
            return serializers.GetOrAdd(t, type => new XmlSerializerFactory().CreateSerializer(type));
        }

        internal static string Serialize(object value)
        {
            using (var ms = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(ms, new XmlWriterSettings()))
                {
                    For(value.GetType()).Serialize(writer, value);
                }
                ms.Seek(0, SeekOrigin.Begin);
                using (var sr = new StreamReader(ms))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        internal static T Deserialize<T>(string input)
        {
            using (var reader = new StringReader(input))
            {
                return (T)For(typeof(T)).Deserialize(XmlReader.Create(reader));
            }
        }
    }
}
