/*
 * Converts ProductionNestingIntegration objects to and from XML with XmlSerializer, writing either
 * to a file or to a string and reading from either a file or a string. Reading goes through
 * NamespaceIgnorantXmlTextReader, so elements bind whether or not the document carries a
 * namespace. The UnknownNode handler does not stop deserialization; it appends each unknown node's
 * description to the instance field _deserializeError, and once the readers are closed any
 * collected text is thrown as one Deserialize PniSerializerException. That field is reset at the
 * start of each deserialize call and read in its finally block, so concurrent calls on one
 * instance would mix their messages. Open wraps DeserializePath with a version check and post-load
 * normalisation, and the schema helpers load the embedded xsd resource to validate a file or to
 * compile the schema.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Jalvavel.Pni.Serialization
{
    /// <summary>
    /// Serializer of PNI xml file
    /// </summary>
    public class PniSerializer
    {
        /// <summary>
        /// PNI namespace
        /// </summary>
        public const string Namespace = "http://tempuri.org/ProductionNestingIntegration.xsd";
        /// <summary>
        /// Holds the messages gathered by serializer_UnknownNode during the current deserialize
        /// call; an empty value means no unknown node was met.
        /// </summary>
        private string _deserializeError;
        /// <summary>
        /// Static, so one value is shared by every instance and thread; within this class it is
        /// only exposed through ImportMode.
        /// </summary>
        private static PniPartsImportMode mode = PniPartsImportMode.Cam3D;

        /// <summary>
        /// Parts import mode
        /// </summary>
        public static PniPartsImportMode ImportMode
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// Serializes the specified PNI class.
        /// </summary>
        /// <param name="pni">PNI.</param>
        /// <param name="path">Path</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PniSerializerException"></exception>
        internal void Serialize(ProductionNestingIntegration pni, string path)
        {
            // Argument checks sit outside the try, so these ArgumentNullExceptions reach the
            // caller unwrapped, while those raised inside the try become PniSerializerException.
            if (pni is null)
            {
                throw new ArgumentNullException("PniSerializer.Serialize464");
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("PniSerializer.Serialize499");
            }

            // Declared before the try so the finally block can close whichever of them was created
            // before a failure.
            StreamWriter writer = null;
            XmlWriter xmlDocWriter = null;
            StringBuilder strBuilder = null;

            try
            {
                var serializer = new XmlSerializer(typeof(ProductionNestingIntegration));
                strBuilder = new StringBuilder();
                // The object is serialized into memory first and the file is opened only
                // afterwards, so a serialization failure leaves an existing file at the path
                // untouched.
                xmlDocWriter = XmlWriter.Create(strBuilder);
                serializer.Serialize(xmlDocWriter, pni);

                writer = new StreamWriter(path, false, Encoding.UTF8);

                // Reloading the text into an XmlDocument and saving it through the UTF-8
                // StreamWriter makes the file's declaration follow the writer's encoding instead
                // of the UTF-16 declaration written into the StringBuilder.
                var doc = new XmlDocument();
                doc.LoadXml(strBuilder.ToString());

                doc.Save(writer);
            }
            catch (ArgumentNullException ex)
            {
                // This clause must stay ahead of the ArgumentException one, because
                // ArgumentNullException derives from ArgumentException and would otherwise be
                // reported as WriteFile.
                throw new PniSerializerException(PniSerializerExceptionType.NullArgument, ex);
            }
            catch (ArgumentException ex)
            {
                // ArgumentException here comes mainly from the StreamWriter constructor rejecting
                // the path; IOException and UnauthorizedAccessException are not caught and reach
                // the caller unwrapped.
                throw new PniSerializerException(PniSerializerExceptionType.WriteFile, ex);
            }
            catch (InvalidOperationException ex)
            {
                throw new PniSerializerException(PniSerializerExceptionType.Serialize, ex);
            }
            finally
            {
                // Closing the StreamWriter flushes the saved document to disk; the in-memory
                // XmlWriter is closed afterwards because its content was already copied.
                if (writer is object)
                {
                    writer.Close();
                    writer = null;
                }

                if (xmlDocWriter is object)
                {
                    xmlDocWriter.Close();
                    xmlDocWriter = null;
                }

                strBuilder = null;
            }
        }

        /// <summary>
        /// Serializes the specified PNI class.
        /// </summary>
        /// <param name="pni">PNI.</param>
        /// <returns>Serialized data as String</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PniSerializerException"></exception>
        public string Serialize(ProductionNestingIntegration pni)
        {
            if (pni is null)
            {
                throw new ArgumentNullException("PniSerializer.Serialize520");
            }

            Utf8StringWriter strWriter = null;

            try
            {
                var serializer = new XmlSerializer(typeof(ProductionNestingIntegration));
                strWriter = new Utf8StringWriter();
                serializer.Serialize(strWriter, pni);

                // The full document is produced by Serialize above before the text is taken from
                // the writer.
                return strWriter.ToString();
            }
            catch (ArgumentNullException ex)
            {
                throw new PniSerializerException(PniSerializerExceptionType.NullArgument, ex);
            }
            catch (ArgumentException ex)
            {
                throw new PniSerializerException(PniSerializerExceptionType.WriteFile, ex);
            }
            catch (InvalidOperationException ex)
            {
                throw new PniSerializerException(PniSerializerExceptionType.Serialize, ex);
            }
            finally
            {
                if (strWriter is object)
                {
                    strWriter.Close();
                    strWriter = null;
                }
            }
        }

        /// <summary>
        /// Deserializes the specified path.
        /// </summary>
        /// <param name="path">Path</param>
        /// <returns>PNI class</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PniSerializerException"></exception>
        internal ProductionNestingIntegration DeserializePath(string path)
        {
            StreamReader reader = default;
            XmlReader xmlReader = default;
            ProductionNestingIntegration item = default;
            bool deserializeErrorThrown = default;
            // Thrown before the try, so the finally block and its unknown-node report do not run
            // for an empty path.
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("PniSerializer.DeserializePath570");
            }

            // A missing file is reported as a ReadFile PniSerializerException with no inner
            // exception.
            if (!File.Exists(path))
            {
                throw new PniSerializerException(PniSerializerExceptionType.ReadFile);
            }

            XmlSerializer serializer = null;

            try
            {
                // Resetting here keeps messages left over from an earlier call on this instance
                // from failing this call.
                _deserializeError = string.Empty;
                serializer = new XmlSerializer(typeof(ProductionNestingIntegration));
                // The handler records unknown nodes instead of throwing, so deserialization
                // continues and every unknown node is reported together at the end.
                serializer.UnknownNode += serializer_UnknownNode;
                reader = new StreamReader(path, Encoding.UTF8);
                // The reader reports an empty namespace for every node, so files written with or
                // without the PNI namespace bind to the same types; its XmlResolver is null, so no
                // external resources are fetched while reading.
                xmlReader = new NamespaceIgnorantXmlTextReader(reader);
                item = serializer.Deserialize(xmlReader) as ProductionNestingIntegration;
                // The cleanup of order parts runs only on this file path; Deserialize(string)
                // returns the object without it.
                PniCheckData(item);
            }
            catch (ArgumentNullException ex)
            {
                // The flag stops the finally block from throwing its own exception, which would
                // otherwise replace the wrapped one already being thrown.
                deserializeErrorThrown = true;
                throw new PniSerializerException(PniSerializerExceptionType.NullArgument, ex);
            }
            catch (ArgumentException ex)
            {
                deserializeErrorThrown = true;
                throw new PniSerializerException(PniSerializerExceptionType.ReadFile, ex);
            }
            catch (InvalidOperationException ex)
            {
                deserializeErrorThrown = true;
                // XmlSerializer reports malformed XML or content that does not match the types as
                // InvalidOperationException, usually with the XmlException as its inner exception.
                throw new PniSerializerException(PniSerializerExceptionType.Deserialize, ex);
            }
            finally
            {
                if (serializer is object)
                {
                    // Unsubscribing releases the handler, which refers to this instance.
                    serializer.UnknownNode -= serializer_UnknownNode;
                    serializer = null;
                }

                if (xmlReader is object)
                {
                    xmlReader.Close();
                    xmlReader = null;
                }

                if (reader is object)
                {
                    reader.Close();
                    reader = null;
                }

                // Unknown nodes make the call fail even though an object was built; the thrown
                // exception carries all collected messages in the order the nodes were met.
                if (!string.IsNullOrEmpty(_deserializeError))
                {
                    if (!deserializeErrorThrown)
                    {
                        throw new PniSerializerException(PniSerializerExceptionType.Deserialize, _deserializeError);
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Deserializes the specified data.
        /// </summary>
        /// <param name="data">Data</param>
        /// <returns>PNI class</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PniSerializerException"></exception>
        public ProductionNestingIntegration Deserialize(string data)
        {
            StringReader reader = default;
            XmlReader xmlReader = default;
            ProductionNestingIntegration item = default;
            bool deserializeErrorThrown = default;
            XmlSerializer serializer = null;

            try
            {
                _deserializeError = string.Empty;
                serializer = new XmlSerializer(typeof(ProductionNestingIntegration));
                serializer.UnknownNode += serializer_UnknownNode;
                // No argument check precedes this line; a null string makes the StringReader
                // constructor throw ArgumentNullException inside the try, and that is reported as
                // a NullArgument PniSerializerException.
                reader = new StringReader(data);
                xmlReader = new NamespaceIgnorantXmlTextReader(reader);
                item = serializer.Deserialize(xmlReader) as ProductionNestingIntegration;
            }
            catch (ArgumentNullException ex)
            {
                deserializeErrorThrown = true;
                throw new PniSerializerException(PniSerializerExceptionType.NullArgument, ex);
            }
            catch (ArgumentException ex)
            {
                deserializeErrorThrown = true;
                throw new PniSerializerException(PniSerializerExceptionType.ReadFile, ex);
            }
            catch (InvalidOperationException ex)
            {
                deserializeErrorThrown = true;
                throw new PniSerializerException(PniSerializerExceptionType.Deserialize, ex);
            }
            finally
            {
                if (serializer is object)
                {
                    serializer.UnknownNode -= serializer_UnknownNode;
                    serializer = null;
                }

                if (xmlReader is object)
                {
                    xmlReader.Close();
                    xmlReader = null;
                }

                if (reader is object)
                {
                    reader.Close();
                    reader = null;
                }

                if (!string.IsNullOrEmpty(_deserializeError))
                {
                    if (!deserializeErrorThrown)
                    {
                        throw new PniSerializerException(PniSerializerExceptionType.Deserialize, _deserializeError);
                    }
                }
            }

            return item;
        }

        /// <summary>
        /// Check PNI data and delete order parts with quantity zero
        /// </summary>
        /// <param name="item">PNI item</param>
        public void PniCheckData(ProductionNestingIntegration item)
        {
            // For each part with quantity zero, JobQuantity is used when it is positive, otherwise
            // quantity 1 with InternalQuantityEmpty set; for example, JobQuantity 5 gives Quantity
            // 5, and JobQuantity 0 gives Quantity 1 with the flag set.
            foreach (var orderPart in item.OrderParts.Where(p => p.Quantity == 0))
            {
                if (orderPart.JobQuantity > 0)
                {
                    orderPart.Quantity = orderPart.JobQuantity;
                }
                else
                {
                    orderPart.Quantity = 1;
                    orderPart.InternalQuantityEmpty = true;
                }
            }

            // Duplicates by CreateKey are removed, keeping the first part seen for each key; for
            // parts A, B, A2 where A2 has A's key, the list becomes A, B, even if A2's quantity
            // differs.
            var dic = new System.Collections.Generic.Dictionary<string, OrderPart>();

            foreach (OrderPart part in item.OrderParts)
            {
                string key = part.CreateKey();

                if (!dic.ContainsKey(key))
                {
                    dic.Add(key, part);
                }
            }

            // Clearing and refilling keeps the same list instance, so references already held to
            // item.OrderParts still see the result.
            item.OrderParts.Clear();

            foreach (OrderPart part in dic.Values)
            {
                item.OrderParts.Add(part);
            }

            // Element names are uppercased only after duplicates are removed, so the keys above
            // are built from the names as they were read.
            foreach (var p in item.OrderParts)
            {
                p.MakeElementNameUppercase();
            }

            foreach (var p in item.CNCParts)
            {
                p.MakeElementNameUppercase();
            }

            foreach (var p in item.OrderProjects)
            {
                p.MakeElementNameUppercase();
            }
        }

        /// <summary>
        /// Each case builds a PniSerializerException only to reuse its Message, Error and Details
        /// text; the catch below appends that text and nothing leaves the handler. Attributes named
        /// NoSave are ignored, other unknown attributes count as unknown properties, unknown
        /// elements as unknown elements, and any other node kind as an unknown node.
        /// </summary>
        private void serializer_UnknownNode(object nodeName, XmlNodeEventArgs e)
        {
            try
            {
                if (e.NodeType == XmlNodeType.Attribute)
                {
                    if (e.Name != "NoSave")
                    {
                        throw new PniSerializerException(PniSerializerExceptionType.DeserializeUnknownProperty, e);
                    }
                }
                else if (e.NodeType == XmlNodeType.Element)
                {
                    throw new PniSerializerException(PniSerializerExceptionType.DeserializeUnknownElement, e);
                }
                else
                {
                    throw new PniSerializerException(PniSerializerExceptionType.DeserializeUnknownNode, e);
                }
            }
            catch (PniSerializerException ex)
            {
                // Each entry is the message, a colon, the error text, a line break, the details
                // and another line break.
                _deserializeError += ex.Message + ": " + ex.Error + Environment.NewLine + ex.Details + Environment.NewLine;
            }
        }

        /// <summary>
        /// Opens the PNI from the specified path.
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="isValid">If is PNI file valid</param>
        /// <returns>PNI item</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PniSerializerException"></exception>
        public static ProductionNestingIntegration Open(string path, ref bool isValid)
        {
            // Whitespace-only paths are rejected here as well, unlike the empty-only check in
            // DeserializePath.
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentNullException("PniSerializer.Open619");
            }

            var item = default(ProductionNestingIntegration);

            try
            {
                // isValid ends true on success and false when anything below throws; the exception
                // is still rethrown, so callers get both signals.
                isValid = true;

                if (isValid)
                {
                    item = new PniSerializer().DeserializePath(path);

                    if (item is object)
                    {
                        // A missing version or a major version above 21 is rejected as
                        // UnknownVersion with the version text, which is null when missing; for
                        // example, 21.3 loads and 22.0 fails.
                        System.Version version = item.GetVersion();

                        if (version is null || version.Major > 21)
                        {
                            throw new PniSerializerException(version?.ToString(), PniSerializerExceptionType.UnknownVersion);
                        }

                        // Each nesting's single InventoryCreated is moved into the
                        // InventoriesCreated list, creating the list if needed, and then cleared,
                        // so afterwards created inventories are held only in the list.
                        if (item.Nestings.NestingsList is object && item.Nestings.NestingsList.Count > 0)
                        {
                            foreach (var nesting in item.Nestings.NestingsList)
                            {
                                if (nesting.InventoryCreated is object)
                                {
                                    if (nesting.InventoriesCreated is null)
                                    {
                                        nesting.InventoriesCreated = new System.Collections.Generic.List<InventoryItem>();
                                    }

                                    nesting.InventoriesCreated.Add(nesting.InventoryCreated);
                                    nesting.InventoryCreated = null;
                                }
                            }
                        }

                        // Blank or whitespace Drawing and Assembly values are replaced with "-",
                        // so code after loading always finds a non-blank value.
                        foreach (var p in item.OrderParts)
                        {
                            if (string.IsNullOrWhiteSpace(p.Drawing))
                            {
                                p.Drawing = "-";
                            }

                            if (string.IsNullOrWhiteSpace(p.Assembly))
                            {
                                p.Assembly = "-";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                isValid = false;
                throw ex;
            }

            return item;
        }

        /// <summary>
        /// Checks if PNI file is Valid
        /// </summary>
        /// <param name="xmlFilePath">PNI file path</param>
        /// <returns>True of file is valid, otherwise false</returns>
        internal static bool IsValidXml(string xmlFilePath)
        {
            // Loads the whole file, then validates it against the embedded schema; with a null
            // handler, XDocument.Validate throws XmlSchemaValidationException at the first error,
            // which is logged and turned into false, while load errors such as a missing file or
            // malformed XML are not caught.
            XmlReader xmlReader = default;
            XmlSchemaSet schemaSet = default;
            // GetManifestResourceStream returns null when the assembly has no resource with this
            // name.
            Stream schemaStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Sp.Pni.Serialization.Schema.Pni.xsd");

            try
            {
                System.Xml.Linq.XDocument doc = System.Xml.Linq.XDocument.Load(xmlFilePath);

                schemaSet = new XmlSchemaSet();
                xmlReader = XmlReader.Create(schemaStream);
                schemaSet.Add(null, xmlReader);
                doc.Validate(schemaSet, null);
            }
            catch (XmlSchemaValidationException ex)
            {
                Log.WriteLog(ex, "PNI_0001", "", false);
                return false;
            }
            finally
            {
                if (schemaStream is object)
                {
                    schemaStream.Dispose();
                }
            }

            return true;
        }

        /// <summary>
        /// Reads and compiles XML schema
        /// </summary>
        /// <returns>Compiled XMl schema</returns>
        public static XmlSchema ReadAndCompileSchema()
        {
            // The schema is read through ValidationHandler and then compiled in a schema set so
            // that errors are logged through the same handler; any exception is logged and
            // swallowed, so the caller gets null if reading failed, or the schema that was read
            // even if compiling failed.
            var schema = default(XmlSchema);

            try
            {
                using (Stream st = Assembly.GetExecutingAssembly().GetManifestResourceStream("Sp.Pni.Serialization.Schema.Pni.xsd"))
                {
                    using (var tr = new XmlTextReader(st, new NameTable()))
                    {
                        schema = XmlSchema.Read(tr, ValidationHandler);
                        tr.Close();
                    }
                }

                var sc = new XmlSchemaSet();
                sc.ValidationEventHandler += ValidationHandler;
                sc.Add(schema);
                sc.Compile();
            }
            catch (Exception ex1)
            {
                Log.WriteLog(ex1, "", "", false);
            }

            return schema;
        }

        /// <summary>
        /// Maps the validation severity to a log event type; any severity other than Error or
        /// Warning is logged as Information.
        /// </summary>
        internal static void ValidationHandler(object sender, ValidationEventArgs args)
        {
            switch (args.Severity)
            {
                case XmlSeverityType.Error:
                    {
                        Log.WriteLog(LogEventType.Error, args.Message, "", "");
                        break;
                    }

                case XmlSeverityType.Warning:
                    {
                        Log.WriteLog(LogEventType.Warning, args.Message, "", "");
                        break;
                    }

                default:
                    {
                        Log.WriteLog(LogEventType.Information, args.Message, "", "");
                        break;
                    }
            }
        }

        /// <summary>
        /// Saves the specified PNI at the path location.
        /// </summary>
        /// <param name="pni">PNI</param>
        /// <param name="path">Path</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="PniSerializerException"></exception>
        public static void Save(ProductionNestingIntegration pni, string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("PniSerializer.Save718");
            }

            if (pni is null)
            {
                throw new ArgumentNullException("PniSerializer.Save723");
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("PniSerializer.Save718");
            }

            // The timestamp is set to local time only after the argument checks pass, and it stays
            // on the passed object even if the write then fails.
            pni.Timestamp = DateTime.Now;
            var serializer = new PniSerializer();
            serializer.Serialize(pni, path);

            return;
        }
    }
}
