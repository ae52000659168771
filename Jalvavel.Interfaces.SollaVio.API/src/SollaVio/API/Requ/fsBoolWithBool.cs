#pragma warning disable 1591

namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsBoolWithBool
    {
        private System.Nullable<bool> _sharedOnly;
        
        private bool _value;

        private static System.Xml.Serialization.XmlSerializer _serializerXml;

        public fsBoolWithBool()
        {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool SharedOnly {
            get {
                return ((_sharedOnly.HasValue == true) 
                            && (_sharedOnly.Value == true));
            }
            set {
                _sharedOnly = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SharedOnlySpecified {
            get {
                return (_sharedOnly.HasValue == true);
            }
            set {
                if ((value == false)) {
                    _sharedOnly = default(System.Nullable<bool>);
                }
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public bool Value {
            get {
                return this._value;
            }
            set {
                this._value = value;
            }
        }

        /// <remarks/>
        private static System.Xml.Serialization.XmlSerializer serializer {
            get {
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsBoolWithBool));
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
        public static bool Deserialize(string input, out fsBoolWithBool obj, out System.Exception exception)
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
        public static bool Deserialize(string input, out fsBoolWithBool obj)
        {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        /// <remarks/>
        public static fsBoolWithBool Deserialize(string input)
        {
            System.IO.StringReader sr = null;
            try {
                sr = new System.IO.StringReader(input);;
                return ((fsBoolWithBool)(serializer.Deserialize(System.Xml.XmlReader.Create(sr))));
            }
            finally {
                if ((sr != null)) {
                    sr.Dispose();
                }
            }
        }
        
        /// <remarks/>
        public static fsBoolWithBool Deserialize(System.IO.Stream s)
        {
            return ((fsBoolWithBool)(serializer.Deserialize(s)));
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
        public static bool LoadFromFile(string fileName, out fsBoolWithBool obj, out System.Exception exception)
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
        public static bool LoadFromFile(string fileName, out fsBoolWithBool obj)
        {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        /// <remarks/>
        public static fsBoolWithBool LoadFromFile(string fileName)
        {
            string xmlString = default(string);
            fsBoolWithBool got = default(fsBoolWithBool);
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
