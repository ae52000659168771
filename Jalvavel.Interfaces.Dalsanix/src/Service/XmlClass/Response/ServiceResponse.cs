/*
 * Root of the service reply, element REPONSE, holding one med element. Deserialize turns the XML
 * returned by the web service into this object, and Serialize writes it back out.
 * SerializeServiceParamForDebug writes a request ServiceParam with the same writer settings. The
 * static Culture, a clone of Variables.Culture, is what StockBarItem uses to format and parse
 * lengths and quantities.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response
{
	/// <summary>
	/// The result of the query
	/// </summary>
	[XmlRoot( ElementName = "REPONSE" )]
	[Serializable]
	public class ServiceResponse
	{
		/// <summary>
		/// Culture of the service
		/// </summary>
		public static CultureInfo Culture { get; } = (CultureInfo)Variables.Culture.Clone();

		/// <summary>
		/// The XML_MED tag
		/// </summary>
		[XmlElement( ElementName = "med", Order = 0 )]
		public ServiceResponseObject Obj { get; set; } = new ServiceResponseObject();

		#region Serialization
		/// <summary>
		/// Convert XML to object
		/// </summary>
		/// <param name="xml">XML to convert</param>
		/// <returns>Object</returns>
		public static ServiceResponse Deserialize( string xml )
		{
			// Starting from a default instance means null or empty input returns an object whose
			// Obj is an empty ServiceResponseObject, not null.
			var obj = new ServiceResponse();
			if( string.IsNullOrEmpty( xml ) == false )
			{
				try
				{
					var readerSettings = new System.Xml.XmlReaderSettings();
					using( var reader = System.Xml.XmlReader.Create( new StringReader( xml ), readerSettings ) )
					{
						var serializer = new XmlSerializer( typeof( ServiceResponse ) );
						obj = (ServiceResponse)serializer.Deserialize( reader );
					}
				}
				catch( Exception e )
				{
					// Any failure, such as malformed XML or a root element other than REPONSE, is
					// written to the console and replaced by a new default instance, so callers
					// get no exception.
					Console.WriteLine( e );

					obj = new ServiceResponse();
				}
			}
			return obj;
		}

		/// <summary>
		/// Convert object to XML
		/// </summary>
		/// <param name="obj">Object to convert</param>
		/// <returns>XML</returns>
		public static string Serialize( ServiceResponse obj )
		{
			// Null is what comes back when serialization throws, after the exception has been
			// written to the console.
			string xml = null;
			System.Xml.XmlWriterSettings writerSettings = null;
			try
			{
                var sb = new StringBuilder();
				writerSettings = new System.Xml.XmlWriterSettings()
				{
					OmitXmlDeclaration = true,
					Indent = true,
					Encoding = Encoding.UTF8,
				};
				using( var writer = System.Xml.XmlWriter.Create( sb, writerSettings ) )
				{
					var ns = new XmlSerializerNamespaces();
					// The empty prefix bound to the empty namespace keeps the xsi and xsd
					// declarations off the root element.
					ns.Add( string.Empty, string.Empty );
					var serializer = new XmlSerializer( typeof( ServiceResponse ) );
					serializer.Serialize( writer, obj, ns );
				}
				xml = sb.ToString();
			}
			catch( Exception e )
			{
				Console.WriteLine( e );

				xml = null;
			}
			return xml;
		}
		#endregion Serialization

		#region Debug
		/// <summary>
		/// Convert object to XML to debug purpose
		/// Format XML without BOM
		/// </summary>
		/// <param name="obj">Object to convert</param>
		/// <returns>XML</returns>
		public static string SerializeServiceParamForDebug( XmlClass.Request.ServiceParam obj )
		{
			// The writer settings and namespace handling match ServiceParam.Serialize, so the text
			// equals what WebServiceDiva puts into the request param field.
			string xml = null;
			System.Xml.XmlWriterSettings writerSettings = null;
			try
			{
				var sb = new StringBuilder();
				writerSettings = new System.Xml.XmlWriterSettings()
				{
					OmitXmlDeclaration = true,
					Indent = true,
					Encoding = Encoding.UTF8,
				};
				using( var writer = System.Xml.XmlWriter.Create( sb, writerSettings ) )
				{
					var ns = new XmlSerializerNamespaces();
					ns.Add( string.Empty, string.Empty );
					var serializer = new XmlSerializer( typeof( Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request.ServiceParam ) );
					serializer.Serialize( writer, obj, ns );
				}
				xml = sb.ToString();
			}
			catch( Exception e )
			{
				Console.WriteLine( e );

				xml = null;
			}
			return xml;
		}
		#endregion Debug
	}
}
