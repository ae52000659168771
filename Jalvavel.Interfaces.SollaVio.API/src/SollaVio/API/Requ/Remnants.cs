using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
    [GeneratedCode("System.Xml", "4.8.9221.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqRemnant
    {
        private static XmlSerializer _serializerXml;

        [XmlElement(DataType = "token")]
        public string RemnantID { get; set; }
        public fsreqRemnantType Type
        {
            get => _type.HasValue ? _type.Value : fsreqRemnantType.Skeleton;
            set => _type = value;
        }

        private fsreqRemnantType? _type;
        [XmlIgnore]
        public bool TypeSpecified
        {
            get => _type.HasValue;
            set
            {
                if (!value)
                    _type = new fsreqRemnantType?();
            }
        }
        public fsDimensionsWithMetric ShapeDimensions { get; set; }
        [XmlElement(DataType = "token")]
        public string Shape { get; set; }
        public fsDimensionsWithMetric Dimensions { get; set; }
        [XmlElement(DataType = "token")]
        public string Grade { get; set; }
        public fsDecimalWithUOM Length { get; set; }
        public fsDecimalWithUOM Width { get; set; }
        public fsDecimalWithUOM Area { get; set; }
        public fsDecimalWithUOM Weight { get; set; }
        [XmlElement(DataType = "integer")]
        public string Quantity { get; set; }
        [XmlElement(DataType = "token")]
        public string RemnantImageFilename { get; set; }
        [XmlElement(DataType = "token")]
        public string RemnantImageBase64 { get; set; }
        [XmlElement(DataType = "token")]
        public string RemnantDefinitionFilename { get; set; }
        [XmlElement(DataType = "token")]
        public string RemnantDefinition { get; set; }

        private static XmlSerializer SerializerXml
        {
            get
            {
                if (_serializerXml == null)
                    _serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(fsreqRemnant));
                return _serializerXml;
            }
        }

        public virtual string Serialize()
        {
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                XmlWriter writer = XmlWriter.Create(memoryStream, settings);
                SerializerXml.Serialize(writer, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                using StreamReader streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                memoryStream?.Dispose();
            }
        }

        public static bool Deserialize(string input, out fsreqRemnant obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(input);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out fsreqRemnant obj) => Deserialize(input, out obj, out var exception);

        public static fsreqRemnant Deserialize(string input)
        {
            using StringReader input1 = new StringReader(input);
            return (fsreqRemnant)SerializerXml.Deserialize(XmlReader.Create(input1));
        }

        public static fsreqRemnant Deserialize(Stream s) => (fsreqRemnant)SerializerXml.Deserialize(s);

        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                var xmlString = Serialize();
                FileInfo fileInfo = new FileInfo(fileName);
                streamWriter = fileInfo.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                streamWriter?.Dispose();
            }
        }

        public static bool LoadFromFile(string fileName, out fsreqRemnant obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out fsreqRemnant obj) => LoadFromFile(fileName, out obj, out var exception);

        public static fsreqRemnant LoadFromFile(string fileName)
        {
            FileStream fileStream = null;
            StreamReader streamReader = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader(fileStream);
                var xmlString = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                return Deserialize(xmlString);
            }
            finally
            {
                fileStream?.Dispose();
                streamReader?.Dispose();
            }
        }
    }

    [GeneratedCode("System.Xml", "4.8.9221.0")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsDimensionsWithMetric
    {
        private static XmlSerializer _serializerXml;

        [XmlAttribute]
        public bool Metric { get; set; }
        [XmlText(DataType = "token")]
        public string Value { get; set; }

        private static XmlSerializer SerializerXml
        {
            get
            {
                if (_serializerXml == null)
                    _serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(fsDimensionsWithMetric));
                return _serializerXml;
            }
        }

        public virtual string Serialize()
        {
            MemoryStream memoryStream = null;
            try
            {
                memoryStream = new MemoryStream();
                XmlWriterSettings settings = new XmlWriterSettings();
                XmlWriter writer = XmlWriter.Create(memoryStream, settings);
                SerializerXml.Serialize(writer, this);
                memoryStream.Seek(0, SeekOrigin.Begin);
                using StreamReader streamReader = new StreamReader(memoryStream);
                return streamReader.ReadToEnd();
            }
            finally
            {
                memoryStream?.Dispose();
            }
        }

        public static bool Deserialize(string input, out fsDimensionsWithMetric obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = Deserialize(input);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool Deserialize(string input, out fsDimensionsWithMetric obj) => Deserialize(input, out obj, out var exception);

        public static fsDimensionsWithMetric Deserialize(string input)
        {
            using StringReader input1 = new StringReader(input);
            return (fsDimensionsWithMetric)SerializerXml.Deserialize(XmlReader.Create(input1));
        }

        public static fsDimensionsWithMetric Deserialize(Stream s) => (fsDimensionsWithMetric)SerializerXml.Deserialize(s);

        public virtual bool SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                var xmlString = Serialize();
                FileInfo fileInfo = new FileInfo(fileName);
                streamWriter = fileInfo.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                streamWriter?.Dispose();
            }
        }

        public static bool LoadFromFile(string fileName, out fsDimensionsWithMetric obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }

        public static bool LoadFromFile(string fileName, out fsDimensionsWithMetric obj) => LoadFromFile(fileName, out obj, out var exception);

        public static fsDimensionsWithMetric LoadFromFile(string fileName)
        {
            FileStream fileStream = null;
            StreamReader streamReader = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                streamReader = new StreamReader(fileStream);
                var xmlString = streamReader.ReadToEnd();
                streamReader.Close();
                fileStream.Close();
                return Deserialize(xmlString);
            }
            finally
            {
                fileStream?.Dispose();
                streamReader?.Dispose();
            }
        }
    }
}
