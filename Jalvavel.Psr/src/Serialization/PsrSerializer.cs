using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Psr.Serialization
{
    /// <summary>
    /// Serializer of the production status report (PSR) xml file.
    /// </summary>
    public class PsrSerializer
    {
        private string _deserializeError;

        /// <summary>
        /// Serializes the report to an xml text that declares utf-8.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PsrSerializerException"></exception>
        public string Serialize(ProductionStatusReport psr)
        {
            if (psr is null)
            {
                throw new ArgumentNullException(nameof(psr));
            }

            try
            {
                var serializer = new XmlSerializer(typeof(ProductionStatusReport));
                using (var stream = new MemoryStream())
                {
                    using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true }))
                    {
                        serializer.Serialize(writer, psr);
                    }

                    return Encoding.UTF8.GetString(stream.ToArray());
                }
            }
            catch (ArgumentException ex)
            {
                throw new PsrSerializerException(PsrSerializerExceptionType.WriteFile, ex);
            }
            catch (InvalidOperationException ex)
            {
                throw new PsrSerializerException(PsrSerializerExceptionType.Serialize, ex);
            }
        }

        /// <summary>
        /// Reads a report from its xml text; unknown elements and attributes are errors.
        /// </summary>
        /// <exception cref="PsrSerializerException"></exception>
        public ProductionStatusReport Deserialize(TextReader reader)
        {
            ProductionStatusReport item;
            var serializer = new XmlSerializer(typeof(ProductionStatusReport));
            _deserializeError = string.Empty;
            serializer.UnknownNode += serializer_UnknownNode;

            try
            {
                item = serializer.Deserialize(reader) as ProductionStatusReport;
            }
            catch (InvalidOperationException ex)
            {
                throw new PsrSerializerException(PsrSerializerExceptionType.Deserialize, ex);
            }
            finally
            {
                serializer.UnknownNode -= serializer_UnknownNode;
            }

            if (!string.IsNullOrEmpty(_deserializeError))
            {
                throw new PsrSerializerException(PsrSerializerExceptionType.Deserialize, _deserializeError);
            }

            return item;
        }

        private void serializer_UnknownNode(object sender, XmlNodeEventArgs e)
        {
            PsrSerializerExceptionType type = e.NodeType == XmlNodeType.Attribute ? PsrSerializerExceptionType.DeserializeUnknownProperty
                : e.NodeType == XmlNodeType.Element ? PsrSerializerExceptionType.DeserializeUnknownElement
                : PsrSerializerExceptionType.DeserializeUnknownNode;
            var ex = new PsrSerializerException(type, e);
            _deserializeError += ex.Message + ": " + ex.Error + Environment.NewLine + ex.Details + Environment.NewLine;
        }

        /// <summary>
        /// Writes the report to the file at path (utf-8), replacing it.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PsrSerializerException"></exception>
        public static void Save(ProductionStatusReport psr, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException(nameof(path));
            }

            string data = new PsrSerializer().Serialize(psr);

            try
            {
                File.WriteAllText(path, data, new UTF8Encoding(false));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                throw new PsrSerializerException(PsrSerializerExceptionType.WriteFile, ex);
            }
        }

        /// <summary>
        /// Reads the report in the file at path. isFormatValid is false when the file's format
        /// version is not a version or is newer than the one this serializer writes.
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PsrSerializerException"></exception>
        public static ProductionStatusReport Open(string path, ref bool isFormatValid)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (!File.Exists(path))
            {
                throw new PsrSerializerException(PsrSerializerExceptionType.ReadFile);
            }

            ProductionStatusReport item;
            using (var reader = new StreamReader(path, Encoding.UTF8))
            {
                item = new PsrSerializer().Deserialize(reader);
            }

            isFormatValid = item != null
                && Version.TryParse(item.Version, out Version version)
                && version.Major <= new Version(new ProductionStatusReport().Version).Major;

            return item;
        }
    }
}
