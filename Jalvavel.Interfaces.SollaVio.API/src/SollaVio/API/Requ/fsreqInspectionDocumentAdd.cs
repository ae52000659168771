using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Requ{
    ///<summary>The xml schema request command element fsreqInspectionDocumentAdd</summary>
    [Serializable()]
    [GeneratedCode("System.Xml", "4.8.9221.0")]
    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqInspectionDocumentAdd : fsreqCommand {
        private string _inspectionTestRecordID;
        [XmlElement(DataType = "integer")]
        public string InspectionTestRecordID { get { return _inspectionTestRecordID; } set { _inspectionTestRecordID = value; } }
        private string _filename;
        [XmlElement(DataType = "token")]
        public string Filename { get { return _filename; } set { _filename = value; } }
        private string _fileDataBase64;
        [XmlElement(DataType = "token")]
        public string FileDataBase64 { get { return _fileDataBase64; } set { _fileDataBase64 = value; } }
        private string _documentText;
        [XmlElement(DataType = "token")]
        public string DocumentText { get { return _documentText; } set { _documentText = value; } }
        private static XmlSerializer _serializerXml;
        private static XmlSerializer Serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new XmlSerializerFactory().CreateSerializer(typeof(fsreqInspectionDocumentAdd));
                }
                return _serializerXml;
            }
        }
        ///<summary>Serializes current fsreqInspectionDocumentAdd object into an xml document without BOM</summary>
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
        
        ///<summary>Deserializes xml markup into an fsreqInspectionDocumentAdd object</summary>
        ///<param name="exception">output Exception value if deserialize failed</param>
        ///<param name="input">string xml value</param>
        ///<param name="obj">Output fsreqInspectionDocumentAdd object</param>
        public static bool Deserialize(string input, out fsreqInspectionDocumentAdd obj, out System.Exception exception) {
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
        
        public static bool Deserialize(string input, out fsreqInspectionDocumentAdd obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static fsreqInspectionDocumentAdd Deserialize(string input) {
            var reader = default(StringReader);
            try {
                reader = new StringReader(input);
                return ((fsreqInspectionDocumentAdd)(Serializer.Deserialize(XmlReader.Create(reader))));
            }
            finally {
                if ((reader != null)) {
                    reader.Dispose();
                }
            }
        }
        
        public static fsreqInspectionDocumentAdd Deserialize(System.IO.Stream s) {
            return ((fsreqInspectionDocumentAdd)(Serializer.Deserialize(s)));
        }
        
        ///<summary>Saves current fsreqInspectionDocumentAdd object into file</summary>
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
        
        public static bool LoadFromFile(string fileName, out fsreqInspectionDocumentAdd obj, out System.Exception exception) {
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
        
        public static bool LoadFromFile(string fileName, out fsreqInspectionDocumentAdd obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static fsreqInspectionDocumentAdd LoadFromFile(string fileName) {
            string xmlString = default;
            fsreqInspectionDocumentAdd obj = default;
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
