using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;


namespace  Jalvavel.Interfaces.SollaVio.API.Requ{
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
	[System.SerializableAttribute()]
	[
    System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
	public class fsreqGetInspectionTestRecordSummary : fsreqCommand {
		
		private string _productionControlID;
		
		private string _jobNumber;
		
		private fsreqFilters _filters;
		
		private static System.Xml.Serialization.XmlSerializer _serializerXml;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string ProductionControlID {
			get {
				return this._productionControlID;
			}
			set {
				this._productionControlID = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string JobNumber {
			get {
				return this._jobNumber;
			}
			set {
				this._jobNumber = value;
			}
		}
		
		public fsreqFilters Filters {
			get {
				return this._filters;
			}
			set {
				this._filters = value;
			}
		}

		private static System.Xml.Serialization.XmlSerializer Serializer
		{
			get
			{
				if (( _serializerXml == null))
				{
					_serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqGetInspectionTestRecordSummary));
				}
				return _serializerXml;
			}
		}
		
		public virtual string Serialize()
		{
			using ( var stream = new MemoryStream() )
			{
				var settings = new XmlWriterSettings();
				var writer = XmlWriter.Create( stream, settings );
				Serializer.Serialize( writer, this );
				stream.Seek( 0, SeekOrigin.Begin );
				using ( var sr = new StreamReader( stream ) )
				{
					return sr.ReadToEnd();
				}
			}
		}

		public static bool Deserialize( string input, out fsreqGetInspectionTestRecordSummary obj, out Exception exception )
		{
			exception = null;
			obj = null;
			try
			{
				obj = Deserialize( input );
				return true;
			}
			catch ( Exception ex )
			{
				exception = ex;
				return false;
			}
		}

		public static bool Deserialize( string input, out fsreqGetInspectionTestRecordSummary obj )
		{
			Exception exception = null;
			return Deserialize( input, out obj, out exception );
		}

		public static fsreqGetInspectionTestRecordSummary Deserialize( string input )
		{
			using ( var stringReader = new StringReader( input ) )
			{
				return ( ( fsreqGetInspectionTestRecordSummary ) ( Serializer.Deserialize( XmlReader.Create( stringReader ) ) ) );
			}
		}

		public static fsreqGetInspectionTestRecordSummary Deserialize( Stream s )
		{
			return ( ( fsreqGetInspectionTestRecordSummary ) ( Serializer.Deserialize( s ) ) );
		}


		public virtual bool SaveToFile( string fileName, out Exception exception )
		{
			exception = null;
			try
			{
				SaveToFile( fileName );
				return true;
			}
			catch ( Exception ex )
			{
				exception = ex;
				return false;
			}
		}

		public virtual void SaveToFile( string fileName )
		{
			var xmlString = Serialize();
			using ( StreamWriter outFile = new System.IO.FileInfo( fileName ).CreateText() )
			{
				outFile.WriteLine( xmlString );
				outFile.Close();
			}
		}

		public static bool LoadFromFile( string fileName, out fsreqGetInspectionTestRecordSummary obj, out Exception exception )
		{
			exception = null;
			obj = null;
			try
			{
				obj = LoadFromFile( fileName );
				return true;
			}
			catch ( Exception ex )
			{
				exception = ex;
				return false;
			}
		}

		public static bool LoadFromFile( string fileName, out fsreqGetInspectionTestRecordSummary obj )
		{
			Exception exception = null;
			return LoadFromFile( fileName, out obj, out exception );
		}

		public static fsreqGetInspectionTestRecordSummary LoadFromFile( string fileName )
		{
			using ( FileStream file = new FileStream( fileName, FileMode.Open, FileAccess.Read ) )
			using ( StreamReader stringReader = new StreamReader( file ) )
			{
				string xml = stringReader.ReadToEnd();
				file.Close();
				stringReader.Close();
				return Deserialize( xml );
			}
		}
	}
}
