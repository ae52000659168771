namespace Jalvavel.Interfaces.SollaVio.API.Requ {
    using System.Xml.Serialization;
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqTFSManual : fsreqCommand {
        
        private string _inventorySerialNumber;
        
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
        
        private System.DateTime _tFSDate;
        
        private string _tFSJobNumber;
        
        private string _tFSSequence;
        
        private string _tFSLotNumber;
        
        private string _tFSCategory;
        
        private string _tFSSubCategory;

        private string _rTSJobNumber;
        
        private fsDecimalWithUOM _rTSLength;
        
        private string _rTSLocation;
        
        private string _rTSSecondaryLocation;

        private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string InventorySerialNumber {
            get {
                return this._inventorySerialNumber;
            }
            set {
                _inventorySerialNumber = value;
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
                if ((_deliveryDate.HasValue == true)) {
                    return _deliveryDate.Value;
                }
                else {
                    return System.DateTime.MinValue;
                }
            }
            set {
                _deliveryDate = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public bool DeliveryDateSpecified {
            get {
                return this._deliveryDate.HasValue;
            }
            set {
                if ((value == false)) {
                    this._deliveryDate = null;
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
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TFSDate {
            get {
                return this._tFSDate;
            }
            set {
                _tFSDate = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TFSJobNumber {
            get {
                return this._tFSJobNumber;
            }
            set {
                _tFSJobNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TFSSequence {
            get {
                return this._tFSSequence;
            }
            set {
                _tFSSequence = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TFSLotNumber {
            get {
                return this._tFSLotNumber;
            }
            set {
                _tFSLotNumber = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TFSCategory {
            get {
                return this._tFSCategory;
            }
            set {
                _tFSCategory = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string TFSSubCategory {
            get {
                return this._tFSSubCategory;
            }
            set {
                _tFSSubCategory = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string RTSJobNumber {
            get {
                return this._rTSJobNumber;
            }
            set {
                _rTSJobNumber = value;
            }
        }
        
        public fsDecimalWithUOM RTSLength {
            get {
                return this._rTSLength;
            }
            set {
                _rTSLength = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string RTSLocation {
            get {
                return this._rTSLocation;
            }
            set {
                _rTSLocation = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="token")]
        public string RTSSecondaryLocation {
            get {
                return this._rTSSecondaryLocation;
            }
            set {
                _rTSSecondaryLocation = value;
            }
        }
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqTFSManual));
                }
                return _serializerXml;
            }
        }
        
        public virtual string Serialize() {
            System.Xml.XmlWriterSettings settings;
            System.Xml.XmlWriter writer;
            string xml;
            System.IO.StreamReader reader = null;
            System.IO.MemoryStream mem = null;
            try {
                mem = new System.IO.MemoryStream();

                settings = new System.Xml.XmlWriterSettings();

                writer = System.Xml.XmlWriter.Create(mem, settings);

                Serializer.Serialize(writer, this);

                mem.Seek(0, System.IO.SeekOrigin.Begin);

                reader = new System.IO.StreamReader(mem);

                xml = reader.ReadToEnd();
                
                return xml;
            } finally {
                if ((reader != null)) {
                    reader.Dispose();
                }
                if ((mem != null)) {
                    mem.Dispose();
                }
            }
        }
        
        public static bool Deserialize(string input, out fsreqTFSManual obj, out System.Exception exception) {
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
        
        public static bool Deserialize(string input, out fsreqTFSManual obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static fsreqTFSManual Deserialize(string input) {
            System.IO.StringReader stringReader = null;
            try {
                stringReader = new System.IO.StringReader(input);
                return ((fsreqTFSManual)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            } finally {
                if ((stringReader != null)) {
                    stringReader.Dispose();
                }
            }
        }
        
        public static fsreqTFSManual Deserialize(System.IO.Stream s) {
            return ((fsreqTFSManual)(Serializer.Deserialize(s)));
        }
        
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
            System.IO.StreamWriter writer = null;
            try {
                string xml = this.Serialize();
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
                writer = fileInfo.CreateText();
                writer.WriteLine(xml);
                writer.Close();
            } finally {
                if ((writer != null)) {
                    writer.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out fsreqTFSManual obj, out System.Exception exception) {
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

        public static bool LoadFromFile(string fileName, out fsreqTFSManual obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static fsreqTFSManual LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader reader = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                reader = new System.IO.StreamReader(file);
                string xml = reader.ReadToEnd();
                reader.Close();
                file.Close();
                return Deserialize(xml);
            } finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((reader != null)) {
                    reader.Dispose();
                }
            }
        }
    }
}
