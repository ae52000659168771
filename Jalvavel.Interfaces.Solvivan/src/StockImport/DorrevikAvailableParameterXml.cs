/*
 * Converts GetDorrevikAvailableInputData to and from XML with XmlSerializer. It can write to a
 * string, write to a file, or read back from a string. Each method catches serialization errors
 * and reports failure by its return value: an empty string, false or null. A null input to either
 * Serialize overload throws instead. GetDorrevikFilterElement is a serializable record with
 * Profile and Grade as attributes and five Measurement child elements.
 */
using System;
using Core = ValvoNia;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Solvivan.StockImport
{
	public class GetDorrevikAvailableInputDataSerializer
	{
		public string Serialize(GetDorrevikAvailableInputData inpData)
		{
			if (inpData == null) {
				throw new ArgumentNullException("Input data is missing.");
			}

			Utf8StringWriter writer = null;

			try {
				XmlSerializer serializer = new XmlSerializer(typeof(GetDorrevikAvailableInputData));
				// XmlSerializer takes the declared encoding from the writer, so this subclass
				// makes the string's XML declaration say UTF-8 instead of StringWriter's default
				// UTF-16.
				writer = new Utf8StringWriter();
				serializer.Serialize(writer, inpData);
				return writer.ToString();
			}
			catch {
				// Any failure during serialization yields an empty string rather than an
				// exception.
				return "";
			}
			finally {
				if (writer != null) {
					writer.Close();
					writer = null;
				}
			}
		}

		public bool Serialize(GetDorrevikAvailableInputData inpData, string fullPath)
		{
			if (inpData == null) {
				throw new ArgumentNullException("InpDataSp is missing.");
			}

			StreamWriter fsw = null;
			XmlWriter xw = null;
			StringBuilder sb = null;

			try {

				XmlSerializer xmlser = new XmlSerializer(typeof(GetDorrevikAvailableInputData));
				sb = new StringBuilder();
				// The object is first serialized into memory and then reparsed into an
				// XmlDocument. Saving that document through the UTF-8 StreamWriter makes the
				// file's declaration match its actual encoding.
				xw = XmlWriter.Create(sb);

				xmlser.Serialize(xw, inpData);

				// The false argument overwrites any existing file at fullPath instead of appending
				// to it.
				fsw = new StreamWriter(fullPath, false, Encoding.UTF8);

				XmlDocument xd = new XmlDocument();
				xd.LoadXml(sb.ToString());

				xd.Save(fsw);

				return true;
			}
			catch {
				// Errors from the file system, such as a bad path or denied access, also end up
				// here and return false.
				return false;
			}
			finally {
				if (fsw != null) {
					fsw.Close();
					fsw = null;
				}
				if (xw != null) {
					xw.Close();
					xw = null;
				}
				sb = null;
			}
		}

		public GetDorrevikAvailableInputData Deserialize(string data)
		{
			TextReader reader = null;
			XmlReader xmlReader = null;
			XmlSerializer serializer = null;
			GetDorrevikAvailableInputData obj = null;

			try {

				serializer = new XmlSerializer(typeof(GetDorrevikAvailableInputData));

				reader = new StringReader(data);
                xmlReader = new Jalvavel.Pni.Serialization.NamespaceIgnorantXmlTextReader(reader);

				obj = serializer.Deserialize(xmlReader) as GetDorrevikAvailableInputData;

				return obj;
			}
			catch {
				// Malformed input, or a root that does not cast to GetDorrevikAvailableInputData,
				// returns null.
				return null;
			}
			finally {
				if (serializer != null) {
					serializer = null;
				}
				// The XmlReader is closed before the TextReader that it wraps.
				if (xmlReader != null) {
					xmlReader.Close();
					xmlReader = null;
				}
				if (reader != null) {
					reader.Close();
					reader = null;
				}
			}
		}
	}

	internal class Utf8StringWriter : StringWriter
	{
		public override Encoding Encoding {
			get {
				return Encoding.UTF8;
			}
		}
	}

	[Serializable]
	public class GetDorrevikFilterElement
	{
		[XmlAttribute("Profile")]
		public string Profile { get; set; }

		[XmlAttribute("Grade")]
		public string Grade { get; set; }

		[XmlElement("LengthMin")]
		public Measurement LengthMin { get; set; }

		[XmlElement("LengthMax")]
		public Measurement LengthMax { get; set; }

		[XmlElement("WidthMin")]
		public Measurement WidthMin { get; set; }

		[XmlElement("WidthMax")]
		public Measurement WidthMax { get; set; }

		[XmlElement("Thickness")]
		public Measurement Thickness { get; set; }

		/// <summary>
		/// Non-null defaults make XmlSerializer emit empty Profile and Grade attributes and all
		/// five Measurement elements, where null values would leave them out.
		/// </summary>
		public GetDorrevikFilterElement()
		{
			Profile = "";
			Grade = "";
            LengthMin = new Core.Base.Measurement();
            LengthMax = new Core.Base.Measurement();
            WidthMin = new Core.Base.Measurement();
            WidthMax = new Core.Base.Measurement();
            Thickness = new Core.Base.Measurement();
        }
	}
}
