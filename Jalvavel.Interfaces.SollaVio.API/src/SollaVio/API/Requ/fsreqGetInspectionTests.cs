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
	public class fsreqGetInspectionTests : fsreqCommand {
		
		private string _inspectionTestID;
		
		private string _inspectionTestVersionID;
		
		private System.Nullable<fsreqGetInspectionTestsTestPurpose> _testPurpose;
		
		private string _testType;
		
		private System.Nullable<bool> _includeFields;
		
		private System.Nullable<bool> _includeLocations;
		
		private System.Nullable<bool> _includeInspectors;
		
		private static System.Xml.Serialization.XmlSerializer _serializerXml;
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string InspectionTestID {
			get {
				return this._inspectionTestID;
			}
			set {
				this._inspectionTestID = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string InspectionTestVersionID {
			get {
				return this._inspectionTestVersionID;
			}
			set {
				this._inspectionTestVersionID = value;
			}
		}
		
		public fsreqGetInspectionTestsTestPurpose TestPurpose {
			get {
				if ((this._testPurpose.HasValue == true)) {
					return this._testPurpose.Value;
				}
				else {
					return fsreqGetInspectionTestsTestPurpose.None;
				}
			}
			set {
				this._testPurpose = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool TestPurposeSpecified {
			get {
				return this._testPurpose.HasValue;
			}
			set {
				if ((value == false)) {
					this._testPurpose = default(System.Nullable<fsreqGetInspectionTestsTestPurpose>);
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string TestType {
			get {
				return this._testType;
			}
			set {
				this._testType = value;
			}
		}
		
		public bool IncludeFields {
			get {
				if ((this._includeFields.HasValue == true)) {
					return this._includeFields.Value;
				}
				else {
					return false;
				}
			}
			set {
				this._includeFields = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IncludeFieldsSpecified {
			get {
				return this._includeFields.HasValue;
			}
			set {
				if ((value == false)) {
					this._includeFields = default(System.Nullable<bool>);
				}
			}
		}
		
		public bool IncludeLocations {
			get {
				if ((this._includeLocations.HasValue == true)) {
					return this._includeLocations.Value;
				}
				else {
					return false;
				}
			}
			set {
				this._includeLocations = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IncludeLocationsSpecified {
			get {
				return this._includeLocations.HasValue;
			}
			set {
				if ((value == false)) {
					this._includeLocations = default(System.Nullable<bool>);
				}
			}
		}
		
		public bool IncludeInspectors {
			get {
				if ((this._includeInspectors.HasValue == true)) {
					return this._includeInspectors.Value;
				}
				else {
					return false;
				}
			}
			set {
				this._includeInspectors = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool IncludeInspectorsSpecified {
			get {
				return this._includeInspectors.HasValue;
			}
			set {
				if ((value == false)) {
					this._includeInspectors = default(System.Nullable<bool>);
				}
			}
		}

		private static System.Xml.Serialization.XmlSerializer Serializer
		{
			get
			{
				if (( _serializerXml == null))
				{
					_serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqGetInspectionTests));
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

		public static bool Deserialize( string input, out fsreqGetInspectionTests obj, out Exception exception )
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

		public static bool Deserialize( string input, out fsreqGetInspectionTests obj )
		{
			Exception exception = null;
			return Deserialize( input, out obj, out exception );
		}

		public static fsreqGetInspectionTests Deserialize( string input )
		{
			using ( var stringReader = new StringReader( input ) )
			{
				return ( ( fsreqGetInspectionTests ) ( Serializer.Deserialize( XmlReader.Create( stringReader ) ) ) );
			}
		}

		public static fsreqGetInspectionTests Deserialize( Stream s )
		{
			return ( ( fsreqGetInspectionTests ) ( Serializer.Deserialize( s ) ) );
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

		public static bool LoadFromFile( string fileName, out fsreqGetInspectionTests obj, out Exception exception )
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

		public static bool LoadFromFile( string fileName, out fsreqGetInspectionTests obj )
		{
			Exception exception = null;
			return LoadFromFile( fileName, out obj, out exception );
		}

		public static fsreqGetInspectionTests LoadFromFile( string fileName )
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
