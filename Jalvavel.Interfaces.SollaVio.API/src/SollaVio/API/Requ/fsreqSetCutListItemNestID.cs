using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
	/// <summary>
	/// describes a Set Cut List Item Nest ID request
	/// </summary>
	[Serializable()]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9221.0")]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(Namespace = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
	public class fsreqSetCutListItemNestID : fsreqCommand
	{
		/// <summary>
		///The name of the executable source application creating this request file
		/// </summary>
		[XmlElement(DataType = "token")]
		public string SourceApplication
		{
			get { return this._sourceApplication; }
			set { this._sourceApplication = value; }
		}

		/// <summary>
		///The version of the executable source application creating this request file
		/// </summary>
		[XmlElement(DataType = "token")]
		public string SourceApplicationVersion
		{
			get { return this._sourceApplicationVersion; }
			set { this._sourceApplicationVersion = value; }
		}

		/// <summary>
		///The date and time that this request was created
		/// </summary>
		[XmlElement(DataType = "token")]
		public string CreationDateTime
		{
			get { return this._creationDateTime; }
			set { this._creationDateTime = value; }
		}

		/// <summary>
		///Information to identify the cutlist items
		/// </summary>
		[XmlElement("CutListItem")]
		public fsreqCutListItem[] CutListItem
		{
			get { return this._cutListItem; }
			set { this._cutListItem = value; }
		}

		#region Serialize/Deserialize

		/// <summary>
		/// Fills a string with XML from this instance.
		/// </summary>
		public virtual string Serialize()
		{
			System.Xml.XmlWriterSettings xmlWriterSettings;
			System.Xml.XmlWriter xmlWriter;
			string xml;

			System.IO.StreamReader sr = null;
			System.IO.MemoryStream ms = null;
			try
			{
				ms = new System.IO.MemoryStream();

				xmlWriterSettings = new System.Xml.XmlWriterSettings();
				xmlWriter = System.Xml.XmlWriter.Create(ms, xmlWriterSettings);

				Serializer.Serialize(xmlWriter, this);

				ms.Seek(0, System.IO.SeekOrigin.Begin);
				sr = new System.IO.StreamReader(ms);
				xml = sr.ReadToEnd();
			}
			finally
			{
				if (sr != null)
				{
					sr.Dispose();
				}
				if (ms != null)
				{
					ms.Dispose();
				}
			}

			return xml;
		}

		/// <summary>
		/// Converts from a string to this class
		/// </summary>
		public static bool Deserialize(string input, out fsreqSetCutListItemNestID obj, out System.Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = Deserialize(input);
				return true;
			}
			catch (System.Exception ex)
			{
				exception = ex;
				return false;
			}
		}

		public static bool Deserialize(string input, out fsreqSetCutListItemNestID obj)
		{
			System.Exception exception = null;
			return Deserialize(input, out obj, out exception);
		}

		public static fsreqSetCutListItemNestID Deserialize(string input)
		{
			System.IO.StringReader sr = null;
			try
			{
				sr = new System.IO.StringReader(input);

				return (fsreqSetCutListItemNestID)Serializer.Deserialize(System.Xml.XmlReader.Create(sr));
			}
			finally
			{
				if (sr != null)
				{
					sr.Dispose();
				}
			}
		}

		public static fsreqSetCutListItemNestID Deserialize(System.IO.Stream s)
		{
			return (fsreqSetCutListItemNestID)Serializer.Deserialize(s);
		}

		///<summary>
		/// Saves this report to an XML file as a string
		/// </summary>
		public virtual bool SaveToFile(string fileName, out System.Exception exception)
		{
			exception = null;
			try
			{
				SaveToFile(fileName);
				return true;
			}
			catch (System.Exception e)
			{
				exception = e;
				return false;
			}
		}

		/// <summary>
		/// Saves this report to an XML file as a string
		/// </summary>
		public virtual void SaveToFile(string fileName)
		{
			System.IO.StreamWriter sw = null;
			try
			{
				string asString = Serialize();

				System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
				sw = fileInfo.CreateText();
				sw.WriteLine(asString);
				sw.Close();
			}
			finally
			{
				if (sw != null)
				{
					sw.Dispose();
				}
			}
		}

		/// <summary>
		/// Deseralizes the given input file to a XML class
		/// </summary>
		public static bool LoadFromFile(string fileName, out fsreqSetCutListItemNestID obj, out System.Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = LoadFromFile(fileName);
				return true;
			}
			catch (System.Exception ex)
			{
				exception = ex;
				return false;
			}
		}

		public static bool LoadFromFile(string fileName, out fsreqSetCutListItemNestID obj)
		{
			System.Exception exception = null;
			return LoadFromFile(fileName, out obj, out exception);
		}

		public static fsreqSetCutListItemNestID LoadFromFile(string fileName)
		{
			System.IO.FileStream fs = null;
			System.IO.StreamReader sr = null;
			try
			{
				fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				sr = new System.IO.StreamReader(fs);
				string result = sr.ReadToEnd();
				sr.Close();
				fs.Close();
				return Deserialize(result);
			}
			finally
			{
				if (fs != null)
				{
					fs.Dispose();
				}
				if (sr != null)
				{
					sr.Dispose();
				}
			}
		}

		private static System.Xml.Serialization.XmlSerializer Serializer
		{
			get
			{
				if (_serializerXml == null)
				{
					_serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(
						typeof(fsreqSetCutListItemNestID));
				}
				return _serializerXml;
			}
		}
		#endregion

		private string _sourceApplication;

		private string _sourceApplicationVersion;

		private string _creationDateTime;

		private fsreqCutListItem[] _cutListItem;

		private static System.Xml.Serialization.XmlSerializer _serializerXml;
	}
}
