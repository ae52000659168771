namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqLoad : fsreqCommand {
        private fsreqLoadCommitType _commitType;
        
        private string _productionControlID;
        
        private string _jobNumber;
        
        private string _mainMark;
        
        private string _pieceMark;
        
        private string _sequence;
        
        private string _lotNumber;
        
        private string _truckNumber;
        
        private string _quantity;
        
        private string _instanceNumbers;
        
        private string _barcodeSerialNumber;
        
        private System.Nullable<System.DateTime> _date;
        
        private string _productionControlTrucksAdditionalID;
        
        private string _description;
        
        private string _notes;
        
        private fsDecimalWithUOM _weightEach;
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        public fsreqLoadCommitType CommitType {
            get {
                return this._commitType;
            }
            set {
                _commitType = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlID {
            get {
                return this._productionControlID;
            }
            set {
                _productionControlID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string JobNumber {
            get {
                return this._jobNumber;
            }
            set {
                _jobNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string MainMark {
            get {
                return this._mainMark;
            }
            set {
                _mainMark = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PieceMark {
            get {
                return this._pieceMark;
            }
            set {
                _pieceMark = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Sequence {
            get {
                return this._sequence;
            }
            set {
                _sequence = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string LotNumber {
            get {
                return this._lotNumber;
            }
            set {
                _lotNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TruckNumber {
            get {
                return this._truckNumber;
            }
            set {
                _truckNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Quantity {
            get {
                return this._quantity;
            }
            set {
                _quantity = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InstanceNumbers {
            get {
                return this._instanceNumbers;
            }
            set {
                _instanceNumbers = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string BarcodeSerialNumber {
            get {
                return this._barcodeSerialNumber;
            }
            set {
                _barcodeSerialNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime Date {
            get {
                if ((this._date.HasValue == true)) {
                    return this._date.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._date = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DateSpecified {
            get {
                return this._date.HasValue;
            }
            set {
                if ((value == false)) {
                    this._date = default(System.Nullable<System.DateTime>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string ProductionControlTrucksAdditionalID {
            get {
                return this._productionControlTrucksAdditionalID;
            }
            set {
                _productionControlTrucksAdditionalID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Description {
            get {
                return this._description;
            }
            set {
                _description = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Notes {
            get {
                return this._notes;
            }
            set {
                _notes = value;
            }
        }
        
        public fsDecimalWithUOM WeightEach {
            get {
                return this._weightEach;
            }
            set {
                _weightEach = value;
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqLoad));
                }
                return _serializerXml;
            }
        }
        
        public virtual string Serialize() {
            System.IO.MemoryStream memoryStream = null;
            System.IO.StreamReader reader = null;
            string retVal = null;
            try {
                memoryStream = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings writerSettings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(memoryStream, writerSettings);
                Serializer.Serialize(writer, this);
                memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                reader = new System.IO.StreamReader(memoryStream);
                retVal = reader.ReadToEnd();
            }
            finally {
                if ((reader != null)) {
                    reader.Dispose();
                }
                if ((memoryStream != null)) {
                    memoryStream.Dispose();
                }
            }
            return retVal;
        }
        
        public static bool Deserialize(string input, out fsreqLoad obj, out System.Exception exception) {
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
        
        public static bool Deserialize(string input, out fsreqLoad obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static fsreqLoad Deserialize(string input) {
            System.IO.StringReader sr = null;
            try {
                sr = new System.IO.StringReader(input);
                return ((fsreqLoad)(Serializer.Deserialize(System.Xml.XmlReader.Create(sr))));
            }
            finally {
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        
        public static fsreqLoad Deserialize(System.IO.Stream s) {
            return ((fsreqLoad)(Serializer.Deserialize(s)));
        }
        
        public virtual bool SaveToFile(string fileName, out System.Exception exception) {
            exception = null;
            try {
                this.SaveToFile(fileName);
                return true;
            }
            catch (System.Exception ex) {
                exception = ex;
                return false;
            }
        }
        
        public virtual void SaveToFile(string fileName) {
            System.IO.StreamWriter sW = null;
            try {
                string xmlString = this.Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                sW = fileInfo.CreateText();
                sW.WriteLine(xmlString);
                sW.Close();
            }
            finally {
                if ((sW != null)) {
                    sW.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out fsreqLoad obj, out System.Exception exception) {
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
        
        public static bool LoadFromFile(string fileName, out fsreqLoad obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static fsreqLoad LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            fsreqLoad retVal = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                retVal = Deserialize(xmlString);
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
            return retVal;
        }
    }
}
