namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqInventoryMove : fsreqCommand {
        private string _serialNumber;
        
        private string _quantity;
        
        private string _shape;
        
        private string _grade;
        
        private fsDimensionsWithMetric _dimensions;
        
        private fsDecimalWithUOM _length;
        
        private string _jobNumber;
        
        private string _supplier;
        
        private string _pONumber;
        
        private string _billOfLadingNumber;
        
        private string _countryOfOrigin;
        
        private string _heatNumber;
        
        private string _heatSerialNumber;
        
        private string _location;
        
        private string _secondaryLocation;
        
        private System.Nullable<System.DateTime> _deliveryDate;
        
        private string _remarks;
        
        private string _referenceNumber;
        
        private string _partNumber;
        
        private string[] _cutListItemID;
        
        private string _newLocation;
        
        private string _newSecondaryLocation;
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SerialNumber {
            get {
                return this._serialNumber;
            }
            set {
                _serialNumber = value;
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
        public string Shape {
            get {
                return this._shape;
            }
            set {
                _shape = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Grade {
            get {
                return this._grade;
            }
            set {
                _grade = value;
            }
        }
        
        public fsDimensionsWithMetric Dimensions {
            get {
                return this._dimensions;
            }
            set {
                _dimensions = value;
            }
        }
        
        public fsDecimalWithUOM Length {
            get {
                return this._length;
            }
            set {
                _length = value;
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
        public string Supplier {
            get {
                return this._supplier;
            }
            set {
                _supplier = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PONumber {
            get {
                return this._pONumber;
            }
            set {
                _pONumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string BillOfLadingNumber {
            get {
                return this._billOfLadingNumber;
            }
            set {
                _billOfLadingNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string CountryOfOrigin {
            get {
                return this._countryOfOrigin;
            }
            set {
                _countryOfOrigin = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string HeatNumber {
            get {
                return this._heatNumber;
            }
            set {
                _heatNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string HeatSerialNumber {
            get {
                return this._heatSerialNumber;
            }
            set {
                _heatSerialNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Location {
            get {
                return this._location;
            }
            set {
                _location = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string SecondaryLocation {
            get {
                return this._secondaryLocation;
            }
            set {
                _secondaryLocation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime DeliveryDate {
            get {
                if ((this._deliveryDate.HasValue == true)) {
                    return this._deliveryDate.Value;
                }
                else {
                    return default(System.DateTime);
                }
            }
            set {
                this._deliveryDate = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryDateSpecified {
            get {
                return this._deliveryDate.HasValue;
            }
            set {
                if ((value == false)) {
                    this._deliveryDate = default(System.Nullable<System.DateTime>);
                }
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string Remarks {
            get {
                return this._remarks;
            }
            set {
                _remarks = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string ReferenceNumber {
            get {
                return this._referenceNumber;
            }
            set {
                _referenceNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string PartNumber {
            get {
                return this._partNumber;
            }
            set {
                _partNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CutListItemID", DataType="integer")]
        public string[] CutListItemID {
            get {
                return this._cutListItemID;
            }
            set {
                _cutListItemID = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NewLocation {
            get {
                return this._newLocation;
            }
            set {
                _newLocation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string NewSecondaryLocation {
            get {
                return this._newSecondaryLocation;
            }
            set {
                _newSecondaryLocation = value;
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqInventoryMove));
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
        
        public static bool Deserialize(string input, out fsreqInventoryMove obj, out System.Exception exception) {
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
        
        public static bool Deserialize(string input, out fsreqInventoryMove obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static fsreqInventoryMove Deserialize(string input) {
            System.IO.StringReader sr = null;
            try {
                sr = new System.IO.StringReader(input);
                return ((fsreqInventoryMove)(Serializer.Deserialize(System.Xml.XmlReader.Create(sr))));
            }
            finally {
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        
        public static fsreqInventoryMove Deserialize(System.IO.Stream s) {
            return ((fsreqInventoryMove)(Serializer.Deserialize(s)));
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
        
        public static bool LoadFromFile(string fileName, out fsreqInventoryMove obj, out System.Exception exception) {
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
        
        public static bool LoadFromFile(string fileName, out fsreqInventoryMove obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static fsreqInventoryMove LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            fsreqInventoryMove retVal = null;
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
