using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Requ{
    ///<summary>The xml schema request command element fsreqGetTFSDetails</summary>
    [Serializable()]
    [GeneratedCode("System.Xml", "4.8.9221.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqGetTFSDetails : fsreqCommand {
        private string _productionControlID;
        [XmlElement(DataType = "integer")]
        public string ProductionControlID { get { return _productionControlID; } set { _productionControlID = value; } }
        private string _jobNumber;
        [XmlElement(DataType = "token")]
        public string JobNumber { get { return _jobNumber; } set { _jobNumber = value; } }
        private fsreqFilters _filters;
        public fsreqFilters Filters { get { return _filters; } set { _filters = value; } }
        private static XmlSerializer _serializerXml;
        private static XmlSerializer Serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(fsreqGetTFSDetails));
                }
                return _serializerXml;
            }
        }
        ///<summary>Serializes current fsreqGetTFSDetails object into an xml document without BOM</summary>
        ///<return>string xml value</return>
        public virtual string Serialize() {
            System.Xml.XmlWriterSettings settings = default;
            System.Xml.XmlWriter writer = default;
            string result = default;
            var reader = default(StreamReader);
            var stream = default(MemoryStream);
            try {
                stream = new MemoryStream();
                settings = new XmlWriterSettings();
                writer = XmlWriter.Create(stream, settings);
                Serializer.Serialize(writer, this);
                stream.Seek(0, SeekOrigin.Begin);
                reader = new StreamReader(stream);
                result = reader.ReadToEnd();
            }
            finally {
                if ((reader != null)) {
                    reader.Dispose();
                }
                if ((stream != null)) {
                    stream.Dispose();
                }
            }
            return result;
        }
        
        ///<summary>Deserializes xml markup into an fsreqGetTFSDetails object</summary>
        ///<param name="exception">output Exception value if deserialize failed</param>
        ///<param name="input">string xml value</param>
        ///<param name="obj">Output fsreqGetTFSDetails object</param>
        public static bool Deserialize(string input, out fsreqGetTFSDetails obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool Deserialize(string input, out fsreqGetTFSDetails obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static fsreqGetTFSDetails Deserialize(string input) {
            var reader = default(StringReader);
            try {
                reader = new StringReader(input);
                return ((fsreqGetTFSDetails)(Serializer.Deserialize(XmlReader.Create(reader))));
            }
            finally {
                if ((reader != null)) {
                    reader.Dispose();
                }
            }
        }
        
        public static fsreqGetTFSDetails Deserialize(System.IO.Stream s) {
            return ((fsreqGetTFSDetails)(Serializer.Deserialize(s)));
        }
        
        ///<summary>Saves current fsreqGetTFSDetails object into file</summary>
        ///<param name="exception">output Exception value if save failed</param>
        ///<param name="fileName">full path of outupt xml file</param>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (Exception e) {
                exception = e;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            var streamWriter = default(System.IO.StreamWriter);
            try {
                string xmlString = Serialize();
                System.IO.FileInfo objFileInfo = new System.IO.FileInfo(fileName);
                streamWriter = objFileInfo.CreateText();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out fsreqGetTFSDetails obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public static bool LoadFromFile(string fileName, out fsreqGetTFSDetails obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static fsreqGetTFSDetails LoadFromFile(string fileName) {
            string xmlString = default;
            fsreqGetTFSDetails obj = default;
            var file = default(FileStream);
            var sr = default(StreamReader);
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                obj = Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
            return obj;
        }
    }
}
