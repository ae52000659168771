#pragma warning disable 1591

namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqInputDisplayUnits
    {
        private fsreqInputDisplayUnitsSizeUOM _sizeUOM;

        private fsreqInputDisplayUnitsLengthUOM _lengthUOM;
        
        private string _lengthInputTypeIDMetric;
        
        private string _lengthInputTypeIDImperial;
        
        private fsreqInputDisplayUnitsWeightUOM _weightUOM;
        
        private fsreqInputDisplayUnitsPriceUOM _priceUOM;

        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        public fsreqInputDisplayUnits()
        {
        }
        
        /// <remarks/>
        public fsreqInputDisplayUnitsSizeUOM SizeUOM {
            get {
                return this._sizeUOM;
            }
            set {
                this._sizeUOM = value;
            }
        }
        
        /// <remarks/>
        public fsreqInputDisplayUnitsLengthUOM LengthUOM {
            get {
                return this._lengthUOM;
            }
            set {
                this._lengthUOM = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LengthInputTypeIDMetric {
            get {
                return this._lengthInputTypeIDMetric;
            }
            set {
                this._lengthInputTypeIDMetric = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string LengthInputTypeIDImperial {
            get {
                return this._lengthInputTypeIDImperial;
            }
            set {
                this._lengthInputTypeIDImperial = value;
            }
        }
        
        /// <remarks/>
        public fsreqInputDisplayUnitsWeightUOM WeightUOM {
            get {
                return this._weightUOM;
            }
            set {
                this._weightUOM = value;
            }
        }
        
        /// <remarks/>
        public fsreqInputDisplayUnitsPriceUOM PriceUOM {
            get {
                return this._priceUOM;
            }
            set {
                this._priceUOM = value;
            }
        }

        /// <remarks/>
        private static System.Xml.Serialization.XmlSerializer serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqInputDisplayUnits));
                }
                return _serializerXml;
            }
        }
        
        /// <remarks/>
        public virtual string Serialize()
        {
            System.Xml.XmlWriterSettings settings = default(System.Xml.XmlWriterSettings);
            System.Xml.XmlWriter writer = default(System.Xml.XmlWriter);
            string str = default(string);
            System.IO.StreamReader stream = null;
            System.IO.MemoryStream inStream = null;
            try {
                inStream = new System.IO.MemoryStream();;
                settings = new System.Xml.XmlWriterSettings();;
                writer = System.Xml.XmlWriter.Create(inStream, settings);;
                serializer.Serialize(writer, this);;
                inStream.Seek(0, System.IO.SeekOrigin.Begin);;
                stream = new System.IO.StreamReader(inStream);;
                str = stream.ReadToEnd();;
            }
            finally {
                if ((stream != null)) {
                    stream.Dispose();
                }
                if ((inStream != null)) {
                    inStream.Dispose();
                }
            }
            return str;
        }
        
        /// <remarks/>
        public static bool Deserialize(string input, out fsreqInputDisplayUnits obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try {
                obj = Deserialize(input);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
            }
            return false;
        }
        
        /// <remarks/>
        public static bool Deserialize(string input, out fsreqInputDisplayUnits obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        /// <remarks/>
        public static fsreqInputDisplayUnits Deserialize(string input)
        {
            System.IO.StringReader sr = null;
            try {
                sr = new System.IO.StringReader(input);;
                return ((fsreqInputDisplayUnits)(serializer.Deserialize(System.Xml.XmlReader.Create(sr))));
            }
            finally {
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        
        /// <remarks/>
        public static fsreqInputDisplayUnits Deserialize(System.IO.Stream s)
        {
            return ((fsreqInputDisplayUnits)(serializer.Deserialize(s)));
        }
        
        /// <remarks/>
        public virtual bool SaveToFile(string fileName, out System.Exception exception)
        {
            exception = null;
            try {
                SaveToFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
            }
            return false;
        }
        
        /// <remarks/>
        public virtual void SaveToFile(string fileName)
        {
            System.IO.StreamWriter streamWriter = null;
            try {
                string xmlString = this.Serialize();;
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);;
                streamWriter = xmlFile.CreateText();;
                streamWriter.WriteLine(xmlString);;
                streamWriter.Close();;
            }
            finally {
                if ((streamWriter != null)) {
                    streamWriter.Dispose();
                }
            }
        }
        
        /// <remarks/>
        public static bool LoadFromFile(string fileName, out fsreqInputDisplayUnits obj, out System.Exception exception)
        {
            exception = null;
            obj = null;
            try {
                obj = LoadFromFile(fileName);
                return true;
            }
            catch (System.Exception e) {
                exception = e;
            }
            return false;
        }
        
        /// <remarks/>
        public static bool LoadFromFile(string fileName, out fsreqInputDisplayUnits obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        /// <remarks/>
        public static fsreqInputDisplayUnits LoadFromFile(string fileName)
        {
            string xmlString = default(string);
            fsreqInputDisplayUnits got = default(fsreqInputDisplayUnits);
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);;
                sr = new System.IO.StreamReader(file);;
                xmlString = sr.ReadToEnd();;
                sr.Close();;
                file.Close();;
                got = Deserialize(xmlString);;
            }
            finally {
                if ((file != null)) {
                    file.Dispose();
                }
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
            return got;
        }
    }
}

#pragma warning restore 1591
