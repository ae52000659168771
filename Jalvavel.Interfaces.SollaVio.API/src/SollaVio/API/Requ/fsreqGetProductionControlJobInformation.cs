using System;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace Jalvavel.Interfaces.SollaVio.API.Requ {
[Serializable()]
[System.CodeDom.Compiler.GeneratedCode ("System.Xml", "4.8.9221.0")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory ("code")]
[XmlType (Namespace = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
public class fsreqGetProductionControlJobInformation : fsreqCommand {
    string[] _jobNumber;

    [XmlElement ("JobNumber", DataType = "token")]
    public string[] JobNumber {
        get { return _jobNumber; } set { _jobNumber = value; }
    }


    private static XmlSerializer _serializerXml;
    private static XmlSerializer Serializer {
        get {
            if (_serializerXml == null) {
                _serializerXml = new XmlSerializerFactory ().
                        CreateSerializer (typeof (fsreqGetProductionControlJobInformation));
            }

            return _serializerXml;
        }
    }

    public virtual string Serialize () {
        using (MemoryStream memoryStream = new MemoryStream ()) {
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings ();
            XmlWriter xmlWriter = XmlWriter.Create (memoryStream, xmlWriterSettings);
            Serializer.Serialize (xmlWriter, this);
            memoryStream.Seek (0L, SeekOrigin.Begin);
            using (StreamReader streamReader = new StreamReader (memoryStream))
                return streamReader.ReadToEnd ();
        }
    }

    public static bool Deserialize (string input, out fsreqGetProductionControlJobInformation obj,
        out Exception exception) {
        exception = null;
        obj = null;
        try {
            obj = Deserialize (input);
            return true;
        } catch (Exception ex) {
            exception = ex;
            return false;
        }
    }

    public static bool Deserialize (string input, out fsreqGetProductionControlJobInformation obj) {
        Exception exception;
        return Deserialize (input, out obj, out exception);
    }

    public static fsreqGetProductionControlJobInformation Deserialize (string input) {
        using (StringReader stringReader = new StringReader (input))
            return (fsreqGetProductionControlJobInformation)Serializer.Deserialize (XmlReader.Create (stringReader));
    }

    public static fsreqGetProductionControlJobInformation Deserialize (Stream s) {
        return (fsreqGetProductionControlJobInformation)Serializer.Deserialize (s);
    }

    public virtual bool SaveToFile (string fileName, out Exception exception) {
        exception = null;
        try {
            SaveToFile (fileName);
            return true;
        } catch (Exception ex) {
            exception = ex;
            return false;
        }
    }

    public virtual void SaveToFile (string fileName) {
        string xml = Serialize ();
        using (StreamWriter streamWriter = new FileInfo (fileName).CreateText ()) {
            streamWriter.WriteLine (xml);
            streamWriter.Close ();
        }
    }

    public static bool LoadFromFile (string fileName, out fsreqGetProductionControlJobInformation obj,
        out Exception exception) {
        exception = null;
        obj = null;
        try {
            obj = LoadFromFile (fileName);
            return true;
        } catch (Exception ex) {
            exception = ex;
            return false;
        }
    }

    public static bool LoadFromFile (string fileName, out fsreqGetProductionControlJobInformation obj) {
        Exception exception;
        return LoadFromFile (fileName, out obj, out exception);
    }

    public static fsreqGetProductionControlJobInformation LoadFromFile (string fileName) {
        using (FileStream fileStream = new FileStream (fileName, FileMode.Open, FileAccess.Read))
        using (StreamReader streamReader = new StreamReader (fileStream)) {
            string input = streamReader.ReadToEnd ();
            streamReader.Close ();
            fileStream.Close ();
            return Deserialize (input);
        }
    }
}
}
