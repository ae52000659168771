using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
	[Serializable]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
	public class fsreqInspectionTestSubject {
		
		private string _productionControlID;
		
		private string _jobNumber;
		
		private string _mainMark;
		
		private string _pieceMark;
		
		private string _sequence;
		
		private string _lotNumber;
		
		private string _loadNumber;
		
		private string _userID;
		
		private string _employee;
		
		private static System.Xml.Serialization.XmlSerializer _serializerXml;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string ProductionControlID {
			get {
				return this._productionControlID;
			}
			set {
				this._productionControlID = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string JobNumber {
			get {
				return this._jobNumber;
			}
			set {
				this._jobNumber = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string MainMark {
			get {
				return this._mainMark;
			}
			set {
				this._mainMark = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string PieceMark {
			get {
				return this._pieceMark;
			}
			set {
				this._pieceMark = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string Sequence {
			get {
				return this._sequence;
			}
			set {
				this._sequence = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string LotNumber {
			get {
				return this._lotNumber;
			}
			set {
				this._lotNumber = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string LoadNumber {
			get {
				return this._loadNumber;
			}
			set {
				this._loadNumber = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
		public string UserID {
			get {
				return this._userID;
			}
			set {
				this._userID = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string Employee {
			get {
				return this._employee;
			}
			set {
				this._employee = value;
			}
		}
		
		private static System.Xml.Serialization.XmlSerializer Serializer {
			get {
				if ((_serializerXml == null)) {
					_serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqInspectionTestSubject));
				}
				return _serializerXml;
			}
		}
		/// <summary>
		/// This function serializes the current class.
		/// </summary>
		/// <returns>Xml string</returns>
		public virtual string Serialize() {
			System.Xml.XmlWriterSettings _settings = null;
			System.Xml.XmlWriter writer = null;
			string _ret = null;
			System.IO.StreamReader streamReader = null;
			System.IO.MemoryStream mem = null;
			try {
				mem = new System.IO.MemoryStream();
				_settings = new System.Xml.XmlWriterSettings();
				writer = System.Xml.XmlWriter.Create(mem, _settings);
				Serializer.Serialize(writer, this);
				mem.Seek(0, System.IO.SeekOrigin.Begin);
				streamReader = new System.IO.StreamReader(mem);
				_ret = streamReader.ReadToEnd() ;
			}
			finally {
				if ((streamReader != null)) {
					streamReader.Dispose();
				}
				if ((mem != null)) {
					mem.Dispose();
				}
			}
			return _ret;
		}
		/// <summary>
		/// This function deserializes a particular XML string into a fsreqInspectionTestSubject class object.
		/// </summary>
		/// <remarks>Preliminary</remarks>
		/// <param name="input">XML string to convert into a XmlRoot object.</param>
		/// <param name="obj">Resulting fsreqInspectionTestSubject object.</param>
		/// <param name="exception">Exception object that occurred during conversion.</param>
		/// <returns>A boolean type indicating a successful conversion.</returns>
		public static bool Deserialize(string input, out fsreqInspectionTestSubject obj, out System.Exception exception) {
			exception = null;
			obj = null;
			try {
				obj = Deserialize(input);
				return true;
			}
			catch (System.Exception exp) {
				exception = exp;
			}
			return false;
		}
		
		public static bool Deserialize(string input, out fsreqInspectionTestSubject obj) {
			System.Exception exception = null;
			return Deserialize(input, out obj, out exception);
		}
		
		public static fsreqInspectionTestSubject Deserialize(string input) {
			System.IO.StringReader stringReader = null;
			try {
				stringReader = new System.IO.StringReader(input);
				System.IO.TextReader sr = stringReader;
				System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(sr);
				System.Object obj = Serializer.Deserialize(xmlReader);
				return ((fsreqInspectionTestSubject)(obj));
			}
			finally {
				if ((stringReader != null)) {
					stringReader.Dispose();
				}
			}
		}
		/// <summary>
		/// This function deserializes a particular stream into a fsreqInspectionTestSubject class object.
		/// </summary>
		/// <remarks>Preliminary</remarks>
		/// <param name="s">Stream that represents XML data to load and convert.</param>
		/// <returns>An instance of the fsreqInspectionTestSubject class.</returns>
		public static fsreqInspectionTestSubject Deserialize(System.IO.Stream s) {
			System.Object obj = Serializer.Deserialize(s);
			return ((fsreqInspectionTestSubject)(obj));
		}
		/// <summary>
		/// This function serializes the fsreqInspectionTestSubject to an XML string and saves that string to a file
		/// </summary>
		/// <param name="fileName">The name of the file to save to.</param>
		/// <param name="exception">Exception object that occurred during operation.</param>
		/// <returns>Boolean stating if the SaveToFile succeeded</returns>
		public virtual bool SaveToFile(string fileName, out System.Exception exception) {
			exception = null;
			try {
				SaveToFile(fileName);
				return true;
			}
			catch (System.Exception exp) {
				exception = exp;
			}
			return false;
		}
		
		public virtual void SaveToFile(string fileName) {
			System.IO.StreamWriter streamWriter = null;
			try {
				string xmlString = Serialize();
				System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
				streamWriter = xmlFile.CreateText();
				streamWriter.WriteLine(xmlString);
				streamWriter.Close();
			}
			finally {
				if ((streamWriter != null)) {
					streamWriter.Dispose();
				}
			}
		}
		/// <summary>
		/// This function creates an instance of the fsreqInspectionTestSubject class by deserializing XML that is present in a file.
		/// </summary>
		/// <param name="fileName">The name of the file to read from.</param>
		/// <param name="obj">fsreqInspectionTestSubject object to be created.</param>
		/// <param name="exception">exception that occurred during creation.</param>
		/// <returns>boolean stating if the LoadFromFile succeeded.</returns>
		public static bool LoadFromFile(string fileName, out fsreqInspectionTestSubject obj, out System.Exception exception) {
			exception = null;
			obj = null;
			try {
				obj = LoadFromFile(fileName);
				return true;
			}
			catch (System.Exception exp) {
				exception = exp;
			}
			return false;
		}
		
		public static bool LoadFromFile(string fileName, out fsreqInspectionTestSubject obj) {
			System.Exception exception = null;
			return LoadFromFile(fileName, out obj, out exception);
		}
		
		public static fsreqInspectionTestSubject LoadFromFile(string fileName) {
			System.IO.FileStream file = null;
			System.IO.StreamReader sr = null;
			try {
				file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				sr = new System.IO.StreamReader(file);
				string xmlString = sr.ReadToEnd();
				sr.Close();
				file.Close();
				return Deserialize(xmlString);
			}
			finally {
				if ((file != null)) {
					file.Dispose();
				}
				if ((sr != null)) {
					sr.Dispose();
				}
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
	[Serializable]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
	public class fsreqReportOption {
		
		private string _optionName;
		
		private string _optionValue;
		
		private static System.Xml.Serialization.XmlSerializer _serializerXml;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string OptionName {
			get {
				return this._optionName;
			}
			set {
				this._optionName = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string OptionValue {
			get {
				return this._optionValue;
			}
			set {
				this._optionValue = value;
			}
		}
		
		private static System.Xml.Serialization.XmlSerializer Serializer {
			get {
				if ((_serializerXml == null)) {
					_serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqReportOption));
				}
				return _serializerXml;
			}
		}
		/// <summary>
		/// This function serializes the current class.
		/// </summary>
		/// <returns>Xml string</returns>
		public virtual string Serialize() {
			System.Xml.XmlWriterSettings _settings = null;
			System.Xml.XmlWriter writer = null;
			string _ret = null;
			System.IO.StreamReader streamReader = null;
			System.IO.MemoryStream mem = null;
			try {
				mem = new System.IO.MemoryStream();
				_settings = new System.Xml.XmlWriterSettings();
				writer = System.Xml.XmlWriter.Create(mem, _settings);
				Serializer.Serialize(writer, this);
				mem.Seek(0, System.IO.SeekOrigin.Begin);
				streamReader = new System.IO.StreamReader(mem);
				_ret = streamReader.ReadToEnd() ;
			}
			finally {
				if ((streamReader != null)) {
					streamReader.Dispose();
				}
				if ((mem != null)) {
					mem.Dispose();
				}
			}
			return _ret;
		}
		/// <summary>
		/// This function deserializes a particular XML string into a fsreqReportOption class object.
		/// </summary>
		/// <remarks>Preliminary</remarks>
		/// <param name="input">XML string to convert into a XmlRoot object.</param>
		/// <param name="obj">Resulting fsreqReportOption object.</param>
		/// <param name="exception">Exception object that occurred during conversion.</param>
		/// <returns>A boolean type indicating a successful conversion.</returns>
		public static bool Deserialize(string input, out fsreqReportOption obj, out System.Exception exception) {
			exception = null;
			obj = null;
			try {
				obj = Deserialize(input);
				return true;
			}
			catch (System.Exception exp) {
				exception = exp;
			}
			return false;
		}
		
		public static bool Deserialize(string input, out fsreqReportOption obj) {
			System.Exception exception = null;
			return Deserialize(input, out obj, out exception);
		}
		
		public static fsreqReportOption Deserialize(string input) {
			System.IO.StringReader stringReader = null;
			try {
				stringReader = new System.IO.StringReader(input);
				System.IO.TextReader sr = stringReader;
				System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(sr);
				System.Object obj = Serializer.Deserialize(xmlReader);
				return ((fsreqReportOption)(obj));
			}
			finally {
				if ((stringReader != null)) {
					stringReader.Dispose();
				}
			}
		}
		/// <summary>
		/// This function deserializes a particular stream into a fsreqReportOption class object.
		/// </summary>
		/// <remarks>Preliminary</remarks>
		/// <param name="s">Stream that represents XML data to load and convert.</param>
		/// <returns>An instance of the fsreqReportOption class.</returns>
		public static fsreqReportOption Deserialize(System.IO.Stream s) {
			System.Object obj = Serializer.Deserialize(s);
			return ((fsreqReportOption)(obj));
		}
		/// <summary>
		/// This function serializes the fsreqReportOption to an XML string and saves that string to a file
		/// </summary>
		/// <param name="fileName">The name of the file to save to.</param>
		/// <param name="exception">Exception object that occurred during operation.</param>
		/// <returns>Boolean stating if the SaveToFile succeeded</returns>
		public virtual bool SaveToFile(string fileName, out System.Exception exception) {
			exception = null;
			try {
				SaveToFile(fileName);
				return true;
			}
			catch (System.Exception exp) {
				exception = exp;
			}
			return false;
		}
		
		public virtual void SaveToFile(string fileName) {
			System.IO.StreamWriter streamWriter = null;
			try {
				string xmlString = Serialize();
				System.IO.FileInfo xmlFile = new System.IO.FileInfo(fileName);
				streamWriter = xmlFile.CreateText();
				streamWriter.WriteLine(xmlString);
				streamWriter.Close();
			}
			finally {
				if ((streamWriter != null)) {
					streamWriter.Dispose();
				}
			}
		}
		/// <summary>
		/// This function creates an instance of the fsreqReportOption class by deserializing XML that is present in a file.
		/// </summary>
		/// <param name="fileName">The name of the file to read from.</param>
		/// <param name="obj">fsreqReportOption object to be created.</param>
		/// <param name="exception">exception that occurred during creation.</param>
		/// <returns>boolean stating if the LoadFromFile succeeded.</returns>
		public static bool LoadFromFile(string fileName, out fsreqReportOption obj, out System.Exception exception) {
			exception = null;
			obj = null;
			try {
				obj = LoadFromFile(fileName);
				return true;
			}
			catch (System.Exception exp) {
				exception = exp;
			}
			return false;
		}
		
		public static bool LoadFromFile(string fileName, out fsreqReportOption obj) {
			System.Exception exception = null;
			return LoadFromFile(fileName, out obj, out exception);
		}
		
		public static fsreqReportOption LoadFromFile(string fileName) {
			System.IO.FileStream file = null;
			System.IO.StreamReader sr = null;
			try {
				file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				sr = new System.IO.StreamReader(file);
				string xmlString = sr.ReadToEnd();
				sr.Close();
				file.Close();
				return Deserialize(xmlString);
			}
			finally {
				if ((file != null)) {
					file.Dispose();
				}
				if ((sr != null)) {
					sr.Dispose();
				}
			}
		}
	}
}
