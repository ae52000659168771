/*
 * Describes a stock request as XML with root service: an action attribute from StockType, a
 * context element and a bars list of bar items. Serialize turns an instance into indented XML
 * without a declaration or namespace attributes, and Deserialize reads such XML back. Both catch
 * any exception, write it to the console and return null or a fresh instance instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using ValvoNia.Base;

namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Request
{
	/// <summary>
	/// Parameter of service
	/// </summary>
	[XmlRoot( ElementName = "service" )]
	[DebuggerDisplay( "StockType = {this.StockType}" )]
	[Serializable]
	public class ServiceParam
	{
		/// <summary>
		/// Created on the first read of StockBarTypeList, which has no setter; XmlSerializer fills
		/// a get-only list by adding to the instance the getter returns.
		/// </summary>
		private List<StockBarType> stockBarTypeList;

		/// <summary>
		/// Culture of the service
		/// </summary>
		public static CultureInfo Culture { get; } = (CultureInfo)Variables.Culture.Clone();

		/// <summary>
		/// Stock management direction
		/// </summary>
		[XmlAttribute( AttributeName = "action" )]
		public StockType StockType { get; set; }

		/// <summary>
		/// Site, warehouse and project name
		/// </summary>
		[XmlElement( ElementName = "context" )]
		public Context Context { get; set; } = new Context();

		/// <summary>
		/// List of bar's type
		/// </summary>
		[XmlArray( ElementName = "bars" )]
		[XmlArrayItem(ElementName = "bar")]
		public List<StockBarType> StockBarTypeList
		{
			get
			{
				if( stockBarTypeList == null )
					stockBarTypeList = new List<StockBarType>();
				return stockBarTypeList;
			}
		}

		#region Serialization
		/// <summary>
		/// Convert to xml
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return Serialize( this );
		}

		/// <summary>
		/// Null or empty xml and any parse failure all give a new ServiceParam with an empty
		/// Context and list, so the result does not tell these cases apart.
		/// </summary>
		public static ServiceParam Deserialize( string xml )
		{
			var obj = new ServiceParam();
			if( string.IsNullOrEmpty( xml ) == false )
			{
				try
				{
					using( var reader = System.Xml.XmlReader.Create( new StringReader( xml ) ) )
					{
						var serializer = new XmlSerializer( typeof( ServiceParam ) );
						obj = (ServiceParam)serializer.Deserialize( reader );
					}
				}
				catch( Exception e )
				{
					Console.WriteLine( e );

					obj = new ServiceParam();
				}
			}
			return obj;
		}

		/// <summary>
		/// Any exception is written to the console and null is returned in place of the XML.
		/// </summary>
		public static string Serialize( ServiceParam obj )
		{
			string xml = null;
			System.Xml.XmlWriterSettings writerSettings = null;
			try
			{

				var sb = new StringBuilder();
				writerSettings = new System.Xml.XmlWriterSettings()
				{
					Indent = true,
					Encoding = Encoding.UTF8,
					OmitXmlDeclaration = true,
				};
				using( var writer = System.Xml.XmlWriter.Create( sb, writerSettings ) )
				{
					var ns = new XmlSerializerNamespaces();
					// Mapping the empty prefix to the empty namespace stops XmlSerializer from
					// adding its xsi and xsd declarations to the root element.
					ns.Add( string.Empty, string.Empty );
					var serializer = new XmlSerializer( typeof( ServiceParam ) );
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
	}
}
