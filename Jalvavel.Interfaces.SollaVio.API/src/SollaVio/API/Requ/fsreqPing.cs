namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Xml;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
    public class fsreqPing : fsreqCommand {
        
        private static System.Xml.Serialization.XmlSerializer _serializerXml;
        
        private static System.Xml.Serialization.XmlSerializer Serializer {
            get  { 
                if ((_serializerXml == null)) {
                    _serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqPing));
                }
                return _serializerXml;
            }
        }
        
        public virtual string Serialize() {
            System.Xml.XmlWriterSettings settings;
            System.Xml.XmlWriter writer;
            string result;
            System.IO.StreamReader sr = null;
            System.IO.MemoryStream mem = null;
            try {
                mem = new System.IO.MemoryStream();
                settings = new System.Xml.XmlWriterSettings();
                writer = System.Xml.XmlWriter.Create(mem, settings);
                Serializer.Serialize(writer, this);
                mem.Seek(0, System.IO.SeekOrigin.Begin);
                sr = new System.IO.StreamReader(mem);
                result = sr.ReadToEnd();                
            } finally {
                if ((sr == null)) {
                }
                else {
                    sr.Dispose();
                }
                if ((mem == null)) {
                }
                else {
                    mem.Dispose();
                }
            }
            return result;
        }
        
        public static bool Deserialize(string input, out fsreqPing obj, out System.Exception exception) {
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
        
        public static bool Deserialize(string input, out fsreqPing obj) {
            System.Exception exception = null;
            return Deserialize(input, out obj, out exception);
        }
        
        public static fsreqPing Deserialize(string input) {
            System.IO.StringReader sr = null;
            try {
                sr = new System.IO.StringReader(input);
                return ((fsreqPing)(Serializer.Deserialize(System.Xml.XmlReader.Create(sr))));
            } finally {
                if ((sr == null)) {
                }
                else {
                    sr.Dispose();
                }
            }
        }
        
        public static fsreqPing Deserialize(System.IO.Stream s) {
            return ((fsreqPing)(Serializer.Deserialize(s)));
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
            System.IO.StreamWriter sw = null;
            try {
                string xmlString = Serialize();
                System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
                sw = xmlFile.CreateText();
                sw.WriteLine(xmlString);
                sw.Close();
            } finally {
                if ((sw == null)) {
                }
                else {
                    sw.Dispose();
                }
            }
        }
        
        public static bool LoadFromFile(string fileName, out fsreqPing obj, out System.Exception exception) {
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
        
        public static bool LoadFromFile(string fileName, out fsreqPing obj) {
            System.Exception exception = null;
            return LoadFromFile(fileName, out obj, out exception);
        }
        
        public static fsreqPing LoadFromFile(string fileName) {
            System.IO.FileStream file = null;
            System.IO.StreamReader sr = null;
            try {
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(file);
                string xmlString = sr.ReadToEnd();
                sr.Close();
                file.Close();
                return Deserialize(xmlString);
            } finally {
                if ((file == null)) {
                }
                else {
                    file.Dispose();
                }
                if ((sr == null)) {
                }
                else {
                    sr.Dispose();
                }
            }
        }
    }
}
