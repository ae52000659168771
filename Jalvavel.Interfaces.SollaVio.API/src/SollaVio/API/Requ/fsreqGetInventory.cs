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
    public class fsreqGetInventory : fsreqCommand {
        
        private System.Nullable<bool> _includeInventory;
        
        private System.Nullable<bool> _includeHistory;
        
        private string[] _inventoryItemID;
        
        private string _linkSoftware;
        
        private System.Nullable<bool> _useGradeSubstitutions;
        
        private fsreqFilters[] _filters;
		private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        public bool IncludeInventory {
            get {
                if ((this._includeInventory.HasValue == false)) {
                    return false;
                }
                return this._includeInventory.Value;
            }
            set {
                this._includeInventory = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeInventorySpecified {
            get {
                return this._includeInventory.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeInventory = default(bool?);
                }
            }
        }
        
        public bool IncludeHistory {
            get {
                if ((this._includeHistory.HasValue == false)) {
                    return false;
                }
                return this._includeHistory.Value;
            }
            set {
                this._includeHistory = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeHistorySpecified {
            get {
                return this._includeHistory.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeHistory = default(bool?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InventoryItemID", DataType="integer")]
        public string[] InventoryItemID {
            get {
                return this._inventoryItemID;
            }
            set {
                this._inventoryItemID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string LinkSoftware {
            get {
                return this._linkSoftware;
            }
            set {
                this._linkSoftware = value;
            }
        }
        
        public bool UseGradeSubstitutions {
            get {
                if ((this._useGradeSubstitutions.HasValue == false)) {
                    return false;
                }
                return this._useGradeSubstitutions.Value;
            }
            set {
                this._useGradeSubstitutions = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseGradeSubstitutionsSpecified {
            get {
                return this._useGradeSubstitutions.HasValue;
            }
            set {
                if ((value == false)) {
                    this._useGradeSubstitutions = default(bool?);
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Filters")]
        public fsreqFilters[] Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
		
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqGetInventory));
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
		
        public static bool Deserialize(string input, out fsreqGetInventory obj, out System.Exception exception) {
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
		
        public static bool Deserialize(string input, out fsreqGetInventory obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
		
        public static fsreqGetInventory Deserialize(string input) {
            using (System.IO.StringReader stringReader = new System.IO.StringReader(input)) {
                return ((fsreqGetInventory)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
        }
		
        public static fsreqGetInventory Deserialize(System.IO.Stream s) {
            return ((fsreqGetInventory)(Serializer.Deserialize(s)));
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
		
        public static bool LoadFromFile(string fileName, out fsreqGetInventory obj, out System.Exception exception) {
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
		
        public static bool LoadFromFile(string fileName, out fsreqGetInventory obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
		
        public static fsreqGetInventory LoadFromFile(string fileName) {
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
