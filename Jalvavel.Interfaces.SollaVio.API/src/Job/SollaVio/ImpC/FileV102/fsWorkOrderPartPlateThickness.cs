namespace Jalvavel.Interfaces.Job.SollaVio.ImpC.FileV102 {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.sollavio.com/XML_Schemas/SollaVioWorkOrder0101.xsd")]
    public class fsWorkOrderPartPlateThickness {
        
        private fsUOM uOMField;
        
        private decimal valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public fsUOM UOM {
            get {
                return this.uOMField;
            }
            set {
                this.uOMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public decimal Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }


        static System.Xml.Serialization.XmlSerializer _serializerXml;

        static System.Xml.Serialization.XmlSerializer Serializer {
            get {
                if (_serializerXml == null) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsWorkOrderPartPlateThickness));
                }
                return _serializerXml;
            }
        }

        public virtual string Serialize() {
            System.IO.StreamReader streamReader0 = null;
            System.IO.MemoryStream memoryStream0 = null;
            try {
                memoryStream0 = new System.IO.MemoryStream();
                System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
                System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(memoryStream0, xmlWriterSettings);
                Serializer.Serialize(xmlWriter, this);
                memoryStream0.Seek(0, System.IO.SeekOrigin.Begin);
                streamReader0 = new System.IO.StreamReader(memoryStream0);
                return ((string)(streamReader0.ReadToEnd()));
            }
            finally {
                if ((streamReader0 != null)) {
                    streamReader0.Dispose();
                }
                if ((memoryStream0 != null)) {
                    memoryStream0.Dispose();
                }
            }
        }

        public static bool Deserialize(string input, out fsWorkOrderPartPlateThickness obj, out System.Exception exception) {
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

        public static bool Deserialize(string input, out fsWorkOrderPartPlateThickness obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }

        public static fsWorkOrderPartPlateThickness Deserialize(string input) {
            System.IO.StringReader stringReader0 = null;
            try {
                stringReader0 = new System.IO.StringReader(input);
                return ((fsWorkOrderPartPlateThickness)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader0))));
            }
            finally {
                if ((stringReader0 != null)) {
                    stringReader0.Dispose();
                }
            }
        }

        public static fsWorkOrderPartPlateThickness Deserialize(System.IO.Stream s) {
            return (fsWorkOrderPartPlateThickness)Serializer.Deserialize(s);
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
            System.IO.StreamWriter streamWriter0 = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo file = new System.IO.FileInfo(fileName);
                streamWriter0 = file.CreateText();
                streamWriter0.WriteLine(xmlString);
                streamWriter0.Close();
            }
            finally {
                if ((streamWriter0 != null)) {
                    streamWriter0.Dispose();
                }
            }
        }

        public static bool LoadFromFile(string fileName, out fsWorkOrderPartPlateThickness obj, out System.Exception exception) {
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

        public static bool LoadFromFile(string fileName, out fsWorkOrderPartPlateThickness obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }

        public static fsWorkOrderPartPlateThickness LoadFromFile(string fileName) {
            string strVal0;
            fsWorkOrderPartPlateThickness obj1;
            System.IO.FileStream fileStream0 = null;
            System.IO.StreamReader streamReader0 = null;
            try {
                fileStream0 = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                streamReader0 = new System.IO.StreamReader(fileStream0);
                strVal0 = streamReader0.ReadToEnd();
                fileStream0.Close();
                streamReader0.Close();
                obj1 = Deserialize(strVal0);
            }
            finally {
                if ((fileStream0 != null)) {
                    fileStream0.Dispose();
                }
                if ((streamReader0 != null)) {
                    streamReader0.Dispose();
                }
            }
            return obj1;
        }
    }
}
