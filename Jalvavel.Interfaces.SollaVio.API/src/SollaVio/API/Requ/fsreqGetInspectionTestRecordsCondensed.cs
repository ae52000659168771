namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqGetInspectionTestRecordsCondensed : fsreqCommand {
        
        private string _productionControlID;
        
        private string _jobNumber;
        
        private string _inspectionTestRecordID;
        
        private string _inspectionTestID;
        
        private System.Nullable<fsreqGetInspectionTestRecordsCondensedTestPurpose> _testPurpose;
        
        private string _testType;
        
        private string _testCategory;
        
        private System.Nullable<System.DateTime> _testDateMin;
        
        private System.Nullable<System.DateTime> _testDateMax;
        
        private fsreqFilters _filters;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID {
            get {
                return this._productionControlID;
            }
            set {
                this._productionControlID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber {
            get {
                return this._jobNumber;
            }
            set {
                this._jobNumber = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestRecordID {
            get {
                return this._inspectionTestRecordID;
            }
            set {
                this._inspectionTestRecordID = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string InspectionTestID {
            get {
                return this._inspectionTestID;
            }
            set {
                this._inspectionTestID = value;
            }
        }
        
        /// <remarks/>
        public fsreqGetInspectionTestRecordsCondensedTestPurpose TestPurpose {
            get {
                if ((this._testPurpose.HasValue == true)) {
                    return this._testPurpose.Value;
                }
                else {
                    return fsreqGetInspectionTestRecordsCondensedTestPurpose.None;
                }
            }
            set {
                this._testPurpose = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TestPurposeSpecified {
            get {
                return this._testPurpose.HasValue;
            }
            set {
                if ((value == false)) {
                    this._testPurpose = default(System.Nullable<fsreqGetInspectionTestRecordsCondensedTestPurpose>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TestType {
            get {
                return this._testType;
            }
            set {
                this._testType = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TestCategory {
            get {
                return this._testCategory;
            }
            set {
                this._testCategory = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TestDateMin {
            get {
                if ((this._testDateMin.HasValue == true)) {
                    return this._testDateMin.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._testDateMin = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TestDateMinSpecified {
            get {
                return this._testDateMin.HasValue;
            }
            set {
                if ((value == false)) {
                    this._testDateMin = default(System.Nullable<System.DateTime>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TestDateMax {
            get {
                if ((this._testDateMax.HasValue == true)) {
                    return this._testDateMax.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._testDateMax = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TestDateMaxSpecified {
            get {
                return this._testDateMax.HasValue;
            }
            set {
                if ((value == false)) {
                    this._testDateMax = default(System.Nullable<System.DateTime>);
                }
            }
        }
        
        /// <remarks/>
        public fsreqFilters Filters {
            get {
                return this._filters;
            }
            set {
                this._filters = value;
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqGetInspectionTestRecordsCondensed));
                }
                return _serializerXml;
            }
        }

        /// <remarks/>
        public virtual string Serialize() {
            System.Xml.XmlWriterSettings xmlReaderSettings = new System.Xml.XmlWriterSettings();
            using (System.IO.MemoryStream memStream = new System.IO.MemoryStream()) {
                System.Xml.XmlWriter respWriter = System.Xml.XmlWriter.Create(memStream, xmlReaderSettings);
                Serializer.Serialize(respWriter, this);
                memStream.Seek(0, System.IO.SeekOrigin.Begin);
                using (System.IO.StreamReader reader = new System.IO.StreamReader(memStream)) {
                    return reader.ReadToEnd();
                }
            }
        }
        
        /// <remarks/>
        public static bool Deserialize(string input, out fsreqGetInspectionTestRecordsCondensed obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        /// <remarks/>
        public static bool Deserialize(string input, out fsreqGetInspectionTestRecordsCondensed obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        /// <remarks/>
        public static fsreqGetInspectionTestRecordsCondensed Deserialize(string input) {
            using (System.IO.StringReader stringReader = new System.IO.StringReader(input)) {
                return ((fsreqGetInspectionTestRecordsCondensed)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
        }
        
        /// <remarks/>
        public static fsreqGetInspectionTestRecordsCondensed Deserialize(System.IO.Stream s) {
            return ((fsreqGetInspectionTestRecordsCondensed)(Serializer.Deserialize(s)));
        }
        
        /// <remarks/>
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

        /// <remarks/>
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sw = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(System.Convert.ToString(fileName));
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
        
        /// <remarks/>
        public static bool LoadFromFile(string fileName, out fsreqGetInspectionTestRecordsCondensed obj, out System.Exception exception) {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
                return false;
            }
        }
        
        /// <remarks/>
        public static bool LoadFromFile(string fileName, out fsreqGetInspectionTestRecordsCondensed obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        /// <remarks/>
        public static fsreqGetInspectionTestRecordsCondensed LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
    }
}
