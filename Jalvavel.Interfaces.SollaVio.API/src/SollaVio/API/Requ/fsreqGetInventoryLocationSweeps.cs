namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqGetInventoryLocationSweeps : fsreqCommand {
        
        private string _inventoryLocationSweepSerialNumber;
		private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InventoryLocationSweepSerialNumber {
            get {
                return this._inventoryLocationSweepSerialNumber;
            }
            set {
                this._inventoryLocationSweepSerialNumber = value;
            }
        }
		
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqGetInventoryLocationSweeps));
                }
                return _serializerXml;
            }
        }
		
        public virtual string Serialize() {
            System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(stream, settings);
                Serializer.Serialize(writer, this);
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(stream)) {
                    return streamReader.ReadToEnd();
                }
            }
        }
		
        public static bool Deserialize(string input, out fsreqGetInventoryLocationSweeps obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
		
        public static bool Deserialize(string input, out fsreqGetInventoryLocationSweeps obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
		
        public static fsreqGetInventoryLocationSweeps Deserialize(string input) {
            using (System.IO.StringReader stringReader = new System.IO.StringReader(input)) {
                return ((fsreqGetInventoryLocationSweeps)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
        }
		
        public static fsreqGetInventoryLocationSweeps Deserialize(System.IO.Stream s) {
            return ((fsreqGetInventoryLocationSweeps)(Serializer.Deserialize(s)));
        }
		
        /// <exception cref="System.IO.IOException">Cannot write to file</exception>
        /// <exception cref="System.UnauthorizedAccessException">No Access to file</exception>
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
		
        /// <exception cref="System.IO.IOException">Cannot write to file</exception>
        /// <exception cref="System.UnauthorizedAccessException">No Access to file</exception>
        public virtual void SaveToFile(string fileName) {
            using (System.IO.StreamWriter streamWriter = new System.IO.FileInfo(fileName).CreateText()) {
                string xmlString = Serialize();
                streamWriter.WriteLine(xmlString);
                streamWriter.Close();
            }
        }
		
        public static bool LoadFromFile(string fileName, out fsreqGetInventoryLocationSweeps obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
		
        public static bool LoadFromFile(string fileName, out fsreqGetInventoryLocationSweeps obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
		
        public static fsreqGetInventoryLocationSweeps LoadFromFile(string fileName) {
            using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read)) {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(file)) {
                    string xmlString = sr.ReadToEnd();
                    sr.Close();
                    file.Close();
                    return Deserialize(xmlString);
                }
            }
        }
    }
}
