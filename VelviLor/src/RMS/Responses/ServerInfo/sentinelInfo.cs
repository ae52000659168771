using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.ServerInfo
{
  [Serializable]
  [GeneratedCode("System.Xml", "4.8.3752.0")]
  [DebuggerStepThrough]
  [DesignerCategory("code")]
  [XmlType(AnonymousType = true)]
  [XmlRoot(Namespace = "", IsNullable = false)]
  public class sentinelInfo
  {
    private sentinelInfoServer _server;

    private static XmlSerializer _serializer;

    public sentinelInfo()
    {
      this._server = new sentinelInfoServer();
    }

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public sentinelInfoServer server
    {
      get
      {
        return this._server;
      }
      set
      {
        this._server = value;
      }
    }

    private static XmlSerializer kib
    {
      get
      {
        if (sentinelInfo._serializer == null)
          sentinelInfo._serializer = new XmlSerializerFactory().CreateSerializer(typeof (sentinelInfo));
        return sentinelInfo._serializer;
      }
    }

    public virtual string Serialize()
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        XmlWriterSettings settings = new XmlWriterSettings();
        XmlWriter xmlWriter = XmlWriter.Create((Stream) memoryStream, settings);
        sentinelInfo.kib.Serialize(xmlWriter, (object) this);
        memoryStream.Seek(0L, SeekOrigin.Begin);
        using (StreamReader streamReader = new StreamReader((Stream) memoryStream))
          return streamReader.ReadToEnd();
      }
    }

    public static bool Deserialize(string input, out sentinelInfo obj, out Exception exception)
    {
      exception = (Exception) null;
      obj = (sentinelInfo) null;
      try
      {
        obj = sentinelInfo.Deserialize(input);
        return true;
      }
      catch (Exception ex)
      {
        exception = ex;
        return false;
      }
    }

    public static bool Deserialize(string input, out sentinelInfo obj)
    {
      Exception exception = (Exception) null;
      return sentinelInfo.Deserialize(input, out obj, out exception);
    }

    public static sentinelInfo Deserialize(string input)
    {
      using (StringReader input1 = new StringReader(input))
        return (sentinelInfo) sentinelInfo.kib.Deserialize(XmlReader.Create((TextReader) input1));
    }

    public static sentinelInfo Deserialize(Stream s)
    {
      return (sentinelInfo) sentinelInfo.kib.Deserialize(s);
    }

    public virtual bool SaveToFile(string fileName, out Exception exception)
    {
      exception = (Exception) null;
      try
      {
        this.SaveToFile(fileName);
        return true;
      }
      catch (Exception ex)
      {
        exception = ex;
        return false;
      }
    }

    public virtual void SaveToFile(string fileName)
    {
      string input = this.Serialize();
      FileInfo fileInfo = new FileInfo(fileName);
      using (StreamWriter text = fileInfo.CreateText())
      {
        text.WriteLine(input);
        text.Close();
      }
    }

    public static bool LoadFromFile(string fileName, out sentinelInfo obj, out Exception exception)
    {
      exception = (Exception) null;
      obj = (sentinelInfo) null;
      try
      {
        obj = sentinelInfo.LoadFromFile(fileName);
        return true;
      }
      catch (Exception ex)
      {
        exception = ex;
        return false;
      }
    }

    public static bool LoadFromFile(string fileName, out sentinelInfo obj)
    {
      Exception exception = (Exception) null;
      return sentinelInfo.LoadFromFile(fileName, out obj, out exception);
    }

    public static sentinelInfo LoadFromFile(string fileName)
    {
      string input;
      using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
      {
        using (StreamReader streamReader = new StreamReader((Stream) fileStream))
        {
          input = streamReader.ReadToEnd();
          streamReader.Close();
        }
        fileStream.Close();
      }
      return sentinelInfo.Deserialize(input);
    }
  }
}
