#pragma warning disable 1591

namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    using System;
    using System.Xml.Serialization;
    using System.Diagnostics;
    using System.IO;
    using System.Xml;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqCloseRemote : fsreqCommand {

        [XmlIgnore]
        private static XmlSerializer _serializerXml;

        [XmlIgnore]
        private static XmlSerializer SerializerXml
        {
            get
            {
                if (_serializerXml == null)
                {
                    _serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(fsreqCloseRemote));
                }

                return _serializerXml;
            }
        }

        public virtual string Serialize()
        {
            MemoryStream memoryStream = null;
            XmlWriter writer = null;
            XmlWriterSettings settings = null;
            StreamReader sr = null;

            try
            {
                memoryStream = new MemoryStream();
                settings = new XmlWriterSettings();

                writer = XmlWriter.Create(memoryStream, settings);
                SerializerXml.Serialize(writer, this);

                memoryStream.Seek(0, SeekOrigin.Begin);

                sr = new StreamReader(memoryStream);
                return sr.ReadToEnd();
            }
            finally
            {
                if (sr != null)
                {
                    sr.Dispose();
                }

                if (memoryStream != null)
                {
                    memoryStream.Dispose();
                }
            }
        }

        public static bool Deserialize(string input, out fsreqCloseRemote obj, out Exception exception)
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
            }

            return false;
        }

        public static bool Deserialize(string input, out fsreqCloseRemote obj)
        {
            Exception exception;
            return Deserialize(input, out obj, out exception);
        }

        public static fsreqCloseRemote Deserialize(string input)
        {
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(input);
                return ((fsreqCloseRemote)(SerializerXml.Deserialize(XmlReader.Create(stringReader))));
            }
            finally
            {
                if (stringReader != null)
                {
                    stringReader.Dispose();
                }
            }
        }

        public static fsreqCloseRemote Deserialize(System.IO.Stream s)
        {
            return ((fsreqCloseRemote)(SerializerXml.Deserialize(s)));
        }

        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try
            {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e)
            {
                exception = e;
            }

            return false;
        }

        public virtual void SaveToFile(string fileName)
        {
            StreamWriter streamWriter = null;

            try
            {
                string xmlString = this.Serialize();
                FileInfo fileInfo = new FileInfo(fileName);

                streamWriter = fileInfo.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally
            {
                if (streamWriter != null)
                {
                    streamWriter.Dispose();
                }
            }
        }

        public static bool LoadFromFile(string fileName, out fsreqCloseRemote obj, out Exception exception)
        {
            exception = null;
            obj = default(fsreqCloseRemote);

            try
            {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
            }

            return false;
        }

        public static bool LoadFromFile(string fileName, out fsreqCloseRemote obj)
        {
            Exception exception;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static fsreqCloseRemote LoadFromFile(string fileName)
        {
            FileStream fileStream = null;
            StreamReader sr = null;
            fsreqCloseRemote result = null;

            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fileStream);

                string xmlString = sr.ReadToEnd();

                sr.Close();
                fileStream.Close();

                result = Deserialize(xmlString);
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Dispose();
                }

                if (sr != null)
                {
                    sr.Dispose();
                }
            }

            return result;
        }
    }
}

#pragma warning restore 1591
