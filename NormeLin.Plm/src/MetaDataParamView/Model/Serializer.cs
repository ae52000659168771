using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace NormeLin.Plm.MetaDataParamView.Model
{
    /// <summary>
    /// Serializer that SERializes and DESERializes XML
    /// </summary>
    public static class Serializer
    {
        #region DESERIALIZE METHODS

        /// <summary>
        /// Deserializes an XML string into an object of specified type
        /// </summary>
        /// <typeparam name="T">Object type</typeparam>
        /// <param name="xml">Xml string</param>
        /// <returns>Deserialized object</returns>
        public static T Deserialize<T>(string xml) where T : new()
        {
            // Stays default(T) when deserialization throws, so callers get null for reference
            // types rather than an exception.
            T returnValue = default(T);

            try
            {
                // Create serializer
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                // Attach deserialization events
                serializer.UnknownAttribute += DeserializationUnknownAttribute;
                // The handlers are empty, so unknown elements, attributes and nodes are ignored
                // instead of stopping the read.
                serializer.UnknownElement += DeserializationUnknownElement;
                serializer.UnknownNode += DeserializationUnknownNode;
                serializer.UnreferencedObject += DeserializationUnreferencedObject;

                // Deserialize
                using (StringReader reader = new StringReader(xml))
                {
                    // The reader is disposed here even if Deserialize throws, but the detach lines
                    // below are then skipped.
                    returnValue = (T)serializer.Deserialize(reader);
                }

                // Detach deserialization events
                serializer.UnknownAttribute -= DeserializationUnknownAttribute;
                serializer.UnknownElement -= DeserializationUnknownElement;
                serializer.UnknownNode -= DeserializationUnknownNode;
                serializer.UnreferencedObject -= DeserializationUnreferencedObject;
            }
            catch (Exception ex)
            {
                // Any failure, including malformed XML or a null string, is logged and swallowed
                // here.
                Log.WriteLog(ex, "", "Deserialize", false);
            }

            return returnValue;
        }

        #region DESERIALIZATION EVENT HANDLERS

        /// <summary>
        /// Unreferenced object event handler
        /// </summary>
        /// <param name="sender">Unreferenced object sender</param>
        /// <param name="e">Unreferenced object event data</param>
        private static void DeserializationUnreferencedObject(object sender, System.Xml.Serialization.UnreferencedObjectEventArgs e)
        {
        }

        /// <summary>
        /// Unknown element event handler
        /// </summary>
        /// <param name="sender">Unknown element sender</param>
        /// <param name="e">Unknown element event data</param>
        private static void DeserializationUnknownElement(object sender, System.Xml.Serialization.XmlElementEventArgs e)
        {
        }

        /// <summary>
        /// Unknown node event handler
        /// </summary>
        /// <param name="sender">Unknown node sender</param>
        /// <param name="e">Unknown node event data</param>
        private static void DeserializationUnknownNode(object sender, System.Xml.Serialization.XmlNodeEventArgs e)
        {
        }

        /// <summary>
        /// Unkown attribute event handler
        /// </summary>
        /// <param name="sender">Unknown attribute sender</param>
        /// <param name="e">Unknown attribute event data</param>
        private static void DeserializationUnknownAttribute(object sender, System.Xml.Serialization.XmlAttributeEventArgs e)
        {
        }

        #endregion

        #endregion

        #region SERIALIZE METHODS

        /// <summary>
        /// Serializes an object into an xml string
        /// </summary>
        /// <typeparam name="T">Object type</typeparam>
        /// <param name="value">Object value</param>
        /// <returns>Serialized xml string</returns>
        public static string Serialize<T>(T value)
        {
            // Created inside the try, so it stays null when the serializer constructor throws.
            UnicodeEncoding encoding = null;
            string returnValue = null;

            try
            {
                // Create serializer
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                // Attach serialization events
                serializer.UnknownAttribute += DeserializationUnknownAttribute;
                serializer.UnknownElement += DeserializationUnknownElement;
                serializer.UnknownNode += DeserializationUnknownNode;
                serializer.UnreferencedObject += DeserializationUnreferencedObject;
                encoding = new UnicodeEncoding(false, false);

                using (MemoryStream stream = new MemoryStream())
                {
                    // Writes UTF-16 bytes into the memory stream, so the string must be decoded
                    // with the same encoding below.
                    using (XmlTextWriter xmlWriter = new XmlTextWriter(stream, encoding))
                    {
                        serializer.Serialize(xmlWriter, value);

                        // Reads the buffer before the writer is closed; the encoding emits no
                        // byte order mark, so the string begins with the XML declaration.
                        returnValue = encoding.GetString(((MemoryStream)xmlWriter.BaseStream).ToArray());

                        xmlWriter.Close();
                    }
                    stream.Close();
                }

                // Detach serialization events
                serializer.UnknownAttribute -= DeserializationUnknownAttribute;
                serializer.UnknownElement -= DeserializationUnknownElement;
                serializer.UnknownNode -= DeserializationUnknownNode;
                serializer.UnreferencedObject -= DeserializationUnreferencedObject;
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the method returns null instead of
                // throwing.
                Log.WriteLog(ex, "", "Serialize", false);
            }

            // Null when serialization failed, otherwise the XML text including its declaration.
            return returnValue;
        }

        #endregion
    }
}
