namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class fsreqExportJob : fsreqCommand {
        
        private string _jobNumber;
        
        private string _sequence;
        
        private string _filename;
        
        private System.Nullable<bool> _includeLotNumbers;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber {
            get {
                return this._jobNumber;
            }
            set {
                this._jobNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Sequence {
            get {
                return this._sequence;
            }
            set {
                this._sequence = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Filename {
            get {
                return this._filename;
            }
            set {
                this._filename = value;
            }
        }
        
        public bool IncludeLotNumbers {
            get {
                if ((this._includeLotNumbers.HasValue == false)) {
                    return false;
                }
                else {
                    return ((bool)(this._includeLotNumbers));
                }
            }
            set {
                this._includeLotNumbers = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IncludeLotNumbersSpecified {
            get {
                return this._includeLotNumbers.HasValue;
            }
            set {
                if ((value == false)) {
                    this._includeLotNumbers = new System.Nullable<bool>();
                }
            }
        }

        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        private static System.Xml.Serialization.XmlSerializer serializerXml
        {
            get
            {
                if ((_serializerXml == null))
                {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqExportJob));
                }
                return _serializerXml;
            }
        }

        /// <summary>
        /// Serializes current RootTag object into an XML document
        /// </summary>
        /// <returns>string XML value</returns>
        public virtual string Serialize() {
            System.Xml.XmlWriterSettings settings;
            System.Xml.XmlWriter xmlWriter;
            string results;
            System.IO.StreamReader sr = null;
            System.IO.MemoryStream ms = null;
            try {
                ms = new System.IO.MemoryStream();
                settings = new System.Xml.XmlWriterSettings();
                xmlWriter = System.Xml.XmlWriter.Create(ms, settings);
                serializerXml.Serialize(xmlWriter, this);
                ms.Seek(0, System.IO.SeekOrigin.Begin);
                sr = new System.IO.StreamReader(ms);
                results = sr.ReadToEnd();
            }
            finally {
                if ((sr != null)) {
                    sr.Dispose();
                }
                if ((ms != null)) {
                    ms.Dispose();
                }
            }
            return results;
        }
        
        /// <summary>
        /// Deserializes workflow markup into an RootTag object
        /// </summary>
        /// <param name="input">string workflow markup to deserialize</param>
        /// <param name="obj">Output RootTag object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool Deserialize(string input, out fsreqExportJob obj, out System.Exception exception) {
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
        
        public static bool Deserialize(string input, out fsreqExportJob obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static fsreqExportJob Deserialize(string input) {
            using(System.IO.StringReader sr = new System.IO.StringReader(input)) {
                return ((fsreqExportJob)(serializerXml.Deserialize(System.Xml.XmlReader.Create(sr))));
            }
        }

        public static fsreqExportJob Deserialize(System.IO.Stream s) {
            return ((fsreqExportJob)(serializerXml.Deserialize(s)));
        }
        
        /// <summary>
        /// Serializes current RootTag object into file
        /// </summary>
        /// <param name="fileName">full path of outupt xml file</param>
        /// <param name="exception">output Exception value if failed</param>
        /// <returns>true if can serialize and save into file; otherwise, false</returns>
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
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sw = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                sw = xmlFile.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();
            }
            finally {
                if ((sw != null)) {
                    sw.Dispose();
                }
            }
        }
        
        /// <summary>
        /// Deserializes xml markup from file into an RootTag object
        /// </summary>
        /// <param name="fileName">string xml file to load and deserialize</param>
        /// <param name="obj">Output RootTag object</param>
        /// <param name="exception">output Exception value if deserialize failed</param>
        /// <returns>true if this XmlSerializer can deserialize the object; otherwise, false</returns>
        public static bool LoadFromFile(string fileName, out fsreqExportJob obj, out System.Exception exception) {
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
        
        public static bool LoadFromFile(string fileName, out fsreqExportJob obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static fsreqExportJob LoadFromFile(string fileName) {
            System.IO.FileStream fs = null;
            System.IO.StreamReader sr = null;
            try {
                fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                // read file contents into a string
                sr = new System.IO.StreamReader(fs);
                string fileContents = sr.ReadToEnd();
                sr.Close();
                fs.Close();
                return Deserialize(fileContents);
            }
            finally {
                if ((fs != null)) {
                    fs.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
    }
}
