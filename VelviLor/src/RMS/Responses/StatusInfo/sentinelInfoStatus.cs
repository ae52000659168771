using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VelviLor.RMS.Responses.StatusInfo
{
  [Serializable]
  [GeneratedCode("System.Xml", "4.8.3752.0")]
  [DebuggerStepThrough]
  [DesignerCategory("code")]
  [XmlType(AnonymousType = true)]
  public class sentinelInfoStatus
  {
    private int _statusCode;

    private string _statusMessage;

    private static XmlSerializer _serializer;

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public int statusCode
    {
      get
      {
        return _statusCode;
      }
      set
      {
        _statusCode = value;
      }
    }

    [XmlElement(Form = XmlSchemaForm.Unqualified)]
    public string statusMessage
    {
      get
      {
        return _statusMessage;
      }
      set
      {
        _statusMessage = value;
      }
    }

    private static XmlSerializer kia
    {
      get
      {
        if (_serializer == null)
          _serializer = new XmlSerializerFactory().CreateSerializer(typeof (sentinelInfoStatus));
        return _serializer;
      }
    }

    public virtual string Serialize()
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        XmlWriterSettings settings = new XmlWriterSettings();
        XmlWriter xmlWriter = XmlWriter.Create((Stream) memoryStream, settings);
        sentinelInfoStatus.kia.Serialize(xmlWriter, (object) this);
        memoryStream.Seek(0L, SeekOrigin.Begin);
        using (StreamReader streamReader = new StreamReader((Stream) memoryStream))
          return streamReader.ReadToEnd();
      }
    }

    public static bool Deserialize(string input, out sentinelInfoStatus obj, out Exception exception)
    {
      exception = (Exception) null;
      obj = (sentinelInfoStatus) null;
      try
      {
        obj = sentinelInfoStatus.Deserialize(input);
        return true;
      }
      catch (Exception ex)
      {
        exception = ex;
        return false;
      }
    }

    public static bool Deserialize(string input, out sentinelInfoStatus obj)
    {
      Exception exception = (Exception) null;
      return sentinelInfoStatus.Deserialize(input, out obj, out exception);
    }

    public static sentinelInfoStatus Deserialize(string input)
    {
      using (StringReader input1 = new StringReader(input))
        return (sentinelInfoStatus) sentinelInfoStatus.kia.Deserialize(XmlReader.Create((TextReader) input1));
    }

    public static sentinelInfoStatus Deserialize(Stream s)
    {
      return (sentinelInfoStatus) sentinelInfoStatus.kia.Deserialize(s);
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

    public static bool LoadFromFile(string fileName, out sentinelInfoStatus obj, out Exception exception)
    {
      exception = (Exception) null;
      obj = (sentinelInfoStatus) null;
      try
      {
        obj = sentinelInfoStatus.LoadFromFile(fileName);
        return true;
      }
      catch (Exception ex)
      {
        exception = ex;
        return false;
      }
    }

    public static bool LoadFromFile(string fileName, out sentinelInfoStatus obj)
    {
      Exception exception = (Exception) null;
      return sentinelInfoStatus.LoadFromFile(fileName, out obj, out exception);
    }

    public static sentinelInfoStatus LoadFromFile(string fileName)
    {
      string input;
      using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
      {
        using (StreamReader text = new StreamReader((Stream) fileStream))
        {
          input = text.ReadToEnd();
          text.Close();
        }
        fileStream.Close();
      }
      return sentinelInfoStatus.Deserialize(input);
    }
  }
}
