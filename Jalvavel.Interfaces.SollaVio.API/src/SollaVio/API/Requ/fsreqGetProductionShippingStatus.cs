namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
	using System.Xml.Serialization;
	using System;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
	public class fsreqGetProductionShippingStatus : fsreqCommand
	{
		
		private string _productionControlID;
		
		private string _jobNumber;
		
		private System.Nullable<bool> _excludeAccessoriesWithoutPieceLoadTracking;
		
		private fsGetProductionShippingStatus_SummaryField[] _summaryField;
		
		private fsreqFilters _filters;
		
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
		
		public bool ExcludeAccessoriesWithoutPieceLoadTracking
		{
			get
			{
				return (this._excludeAccessoriesWithoutPieceLoadTracking.HasValue && this._excludeAccessoriesWithoutPieceLoadTracking.Value);
			}
			set
			{
				this._excludeAccessoriesWithoutPieceLoadTracking = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool ExcludeAccessoriesWithoutPieceLoadTrackingSpecified
		{
			get
			{
				return this._excludeAccessoriesWithoutPieceLoadTracking.HasValue;
			}
			set
			{
				if ((value == false))
				{
					this._excludeAccessoriesWithoutPieceLoadTracking = default(bool?);
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("SummaryField")]
		public fsGetProductionShippingStatus_SummaryField[] SummaryField {
			get {
				return this._summaryField;
			}
			set {
				this._summaryField = value;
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
		
		public virtual string Serialize()
		{
			System.Xml.XmlWriterSettings x;
			System.Xml.XmlWriter xw;
			string xml;
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
			{
				x = new System.Xml.XmlWriterSettings();
				xw = System.Xml.XmlWriter.Create(stream, x);
				serializerXml.Serialize(xw, this);
				stream.Seek(0, System.IO.SeekOrigin.Begin);
				using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
				{
					xml = reader.ReadToEnd();
				}
			}
			return xml;
		}
		
		public static bool Deserialize(string input, out fsreqGetProductionShippingStatus obj, out System.Exception exception)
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
		
		public static bool Deserialize(string input, out fsreqGetProductionShippingStatus obj)
		{
			System.Exception exception = null;
			return Deserialize(input, out obj, out exception);
		}
		
		public static fsreqGetProductionShippingStatus Deserialize(string input)
		{
			using (System.IO.StringReader sr = new System.IO.StringReader(input))
			{
				return ((fsreqGetProductionShippingStatus)(serializerXml.Deserialize(System.Xml.XmlReader.Create(sr))));
			}
		}
		
		public static fsreqGetProductionShippingStatus Deserialize(System.IO.Stream s)
		{
			return ((fsreqGetProductionShippingStatus)(serializerXml.Deserialize(s)));
		}
		
		public virtual bool SaveToFile(string fileName, out System.Exception exception)
		{
			exception = null;
			try
			{
				SaveToFile(fileName);
				return true;
			}
			catch (System.Exception ex)
			{
				exception = ex;
				return false;
			}
		}
		
		public virtual void SaveToFile(string fileName)
		{
			string xmlString = Serialize();
			using (System.IO.StreamWriter sw = new System.IO.FileInfo(fileName).CreateText())
			{
				sw.WriteLine(xmlString);
				sw.Close();
			}
		}
		
		public static bool LoadFromFile(string fileName, out fsreqGetProductionShippingStatus obj, out System.Exception exception)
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
		
		public static bool LoadFromFile(string fileName, out fsreqGetProductionShippingStatus obj)
		{
			System.Exception exception = null;
			return LoadFromFile(fileName, out obj, out exception);
		}
		
		public static fsreqGetProductionShippingStatus LoadFromFile(string fileName)
		{
			using (System.IO.FileStream file = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
			{
				using (System.IO.StreamReader sr = new System.IO.StreamReader(file))
				{
					string xml = sr.ReadToEnd();
					sr.Close();
					file.Close();
					return Deserialize(xml);
				}
			}
		}
		
		private static System.Xml.Serialization.XmlSerializer serializerXml
		{
			get {
				if ((_serializerXml == null))
				{
					_serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqGetProductionShippingStatus));
				}
				return _serializerXml;
			}
		}
		
		private static System.Xml.Serialization.XmlSerializer _serializerXml;
	}
}
