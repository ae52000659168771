/*
 * Converts objects of a class type to XML text and back with XmlSerializer. Serialize writes
 * through a UTF-8 string writer so that the XML declaration names utf-8. Deserialize reads through
 * a reader that blanks every namespace URI. Both throw on null input and turn failures inside the
 * conversion into an empty string or null.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.WebApiTools.BaseData
{
	public class WaDataSerializer<TClassType> where TClassType : class, new()
	{
		public string Serialize(TClassType inpData)
		{
			bool flag = inpData == null;
			if (flag)
			{
				throw new ArgumentNullException(abc.lch(47178));
			}
			WaUtf8StringWriter waUtf8StringWriter = null;
			string result;
			try
			{
				// A new serializer is built on every call. Any failure here or while writing
				// yields an empty string rather than an exception.
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(TClassType));
				waUtf8StringWriter = new WaUtf8StringWriter();
				xmlSerializer.Serialize(waUtf8StringWriter, inpData);
				result = waUtf8StringWriter.ToString();
			}
			catch
			{
				result = "";
			}
			finally
			{
				bool flag2 = waUtf8StringWriter != null;
				if (flag2)
				{
					waUtf8StringWriter.Close();
					waUtf8StringWriter = null;
				}
			}
			return result;
		}

		public TClassType Deserialize(string inpData)
		{
			bool flag = inpData == null;
			if (flag)
			{
				throw new ArgumentNullException(abc.lch(47225));
			}
			XmlSerializer xmlSerializer = null;
			StringReader stringReader = null;
			WaNamespaceIgnorantXmlTextReader waNamespaceIgnorantXmlTextReader = null;
			TClassType result;
			try
			{
				xmlSerializer = new XmlSerializer(typeof(TClassType));
				stringReader = new StringReader(inpData);
				waNamespaceIgnorantXmlTextReader = new WaNamespaceIgnorantXmlTextReader(stringReader);
				// The as cast yields null if the result is not a TClassType. Malformed XML or a
				// root that does not fit the type lands in the catch, which returns default, and
				// that is null for a class.
				result = (xmlSerializer.Deserialize(waNamespaceIgnorantXmlTextReader) as TClassType);
			}
			catch
			{
				result = default(TClassType);
			}
			finally
			{
				bool flag2 = xmlSerializer != null;
				if (flag2)
				{
					xmlSerializer = null;
				}
				bool flag3 = waNamespaceIgnorantXmlTextReader != null;
				if (flag3)
				{
					waNamespaceIgnorantXmlTextReader.Close();
					waNamespaceIgnorantXmlTextReader = null;
				}
				bool flag4 = stringReader != null;
				if (flag4)
				{
					stringReader.Close();
					stringReader = null;
				}
			}
			return result;
		}
	}
}
