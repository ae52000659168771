using System;
using System.Xml.Serialization;
using System.IO;

namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
	/// <summary>
	/// describes a Set Assembly Association request
	/// </summary>
	[Serializable()]
	[System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.9221.0")]
	[System.Diagnostics.DebuggerStepThrough()]
	[System.ComponentModel.DesignerCategory("code")]
	[XmlType(Namespace = "http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
	public class fsreqSetAssemblyAssociation : fsreqCommand
	{
		/// <summary>
		///The unique production control ID of the item (use this OR the combination of job number and instance mark)
		/// </summary>
		[XmlElement(DataType = "integer")]
		public string ProductionControlID
		{
			get { return this._productionControlID; }
			set { this._productionControlID = value; }
		}

		/// <summary>
		///The job number
		/// </summary>
		[XmlElement(DataType = "token")]
		public string JobNumber
		{
			get { return this._jobNumber; }
			set { this._jobNumber = value; }
		}

		/// <summary>
		///The main mark
		/// </summary>
		[XmlElement(DataType = "token")]
		public string MainMark
		{
			get { return this._mainMark; }
			set { this._mainMark = value; }
		}

		/// <summary>
		///The sequence
		/// </summary>
		[XmlElement(DataType = "token")]
		public string Sequence
		{
			get { return this._sequence; }
			set { this._sequence = value; }
		}

		/// <summary>
		///The lot number
		/// </summary>
		[XmlElement(DataType = "token")]
		public string LotNumber
		{
			get { return this._lotNumber; }
			set { this._lotNumber = value; }
		}

		/// <summary>
		///The instance number of the assembly
		/// </summary>
		[XmlElement(DataType = "integer")]
		public string AssemblyInstanceNumber
		{
			get { return this._assemblyInstanceNumber; }
			set { this._assemblyInstanceNumber = value; }
		}

		/// <summary>
		///The serial number of the assembly
		/// </summary>
		[XmlElement(DataType = "token")]
		public string AssemblySerialNumber
		{
			get { return this._assemblySerialNumber; }
			set { this._assemblySerialNumber = value; }
		}

		/// <summary>
		///The accessory piece mark
		/// </summary>
		[XmlElement(DataType = "token")]
		public string AccessoryPieceMark
		{
			get { return this._accessoryPieceMark; }
			set { this._accessoryPieceMark = value; }
		}

		/// <summary>
		///The quantity of the accessory that should be associated with this assembly
		/// </summary>
		[XmlElement(DataType = "integer")]
		public string AccessoryQuantity
		{
			get { return this._accessoryQuantity; }
			set { this._accessoryQuantity = value; }
		}

		/// <summary>
		///the instance mark numbers of the accessory associations to create. This string is a comma separated string. example value: 1,2,3,4,5,6
		/// </summary>
		[XmlElement(DataType = "token")]
		public string AccessoryInstanceNumbers
		{
			get { return this._accessoryInstanceNumbers; }
			set { this._accessoryInstanceNumbers = value; }
		}

		/// <summary>
		///the serial number of the accessory that should be associated with this assembly. This string is a comma separated string. example value: accA,accB,accC
		/// </summary>
		[XmlElement(DataType = "token")]
		public string AccessorySerialNumber
		{
			get { return this._accessorySerialNumber; }
			set { this._accessorySerialNumber = value; }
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
		public static bool Deserialize(string input, out fsreqSetAssemblyAssociation obj, out System.Exception exception)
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

		public static bool Deserialize(string input, out fsreqSetAssemblyAssociation obj)
		{
			System.Exception exception = null;
			return Deserialize(input, out obj, out exception);
		}

		public static fsreqSetAssemblyAssociation Deserialize(string input)
		{
			System.IO.StringReader sr = null;
			try
			{
				sr = new System.IO.StringReader(input);

				return (fsreqSetAssemblyAssociation)Serializer.Deserialize(System.Xml.XmlReader.Create(sr));
			}
			finally
			{
				if (sr != null)
				{
					sr.Dispose();
				}
			}
		}

		public static fsreqSetAssemblyAssociation Deserialize(System.IO.Stream s)
		{
			return (fsreqSetAssemblyAssociation)Serializer.Deserialize(s);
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
		public static bool LoadFromFile(string fileName, out fsreqSetAssemblyAssociation obj, out System.Exception exception)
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

		public static bool LoadFromFile(string fileName, out fsreqSetAssemblyAssociation obj)
		{
			System.Exception exception = null;
			return LoadFromFile(fileName, out obj, out exception);
		}

		public static fsreqSetAssemblyAssociation LoadFromFile(string fileName)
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
						typeof(fsreqSetAssemblyAssociation));
				}
				return _serializerXml;
			}
		}
		#endregion

		private string _productionControlID;

		private string _jobNumber;

		private string _mainMark;

		private string _sequence;

		private string _lotNumber;

		private string _assemblyInstanceNumber;

		private string _assemblySerialNumber;

		private string _accessoryPieceMark;

		private string _accessoryQuantity;

		private string _accessoryInstanceNumbers;

		private string _accessorySerialNumber;

		private static System.Xml.Serialization.XmlSerializer _serializerXml;
	}
}
