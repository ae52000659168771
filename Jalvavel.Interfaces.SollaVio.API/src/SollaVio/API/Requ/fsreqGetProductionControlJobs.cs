namespace Jalvavel.Interfaces.SollaVio.API.Requ
{
	using System.Xml.Serialization;
	using System;
	
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9221.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sollavio.com/xml/sollavio-xml-request-v0108.xsd")]
	public class fsreqGetProductionControlJobs : fsreqCommand
	{
		
		private string[] _jobNumber;
		
		private System.Nullable<bool> _useLastGroups;
		
		private string _groupName;
		
		private string _groupName2;
		
		private System.Nullable<bool> _onlyLinkedToProject;
		
		private System.Nullable<bool> _onlyContainingCutLists;
		
		[System.Xml.Serialization.XmlElementAttribute("JobNumber", DataType="token")]
		public string[] JobNumber {
			get {
				return this._jobNumber;
			}
			set {
				this._jobNumber = value;
			}
		}
		
		public bool UseLastGroups
		{
			get
			{
				return (this._useLastGroups.HasValue && this._useLastGroups.Value);
			}
			set
			{
				this._useLastGroups = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool UseLastGroupsSpecified
		{
			get
			{
				return this._useLastGroups.HasValue;
			}
			set
			{
				if ((value == false))
				{
					this._useLastGroups = default(bool?);
				}
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string GroupName {
			get {
				return this._groupName;
			}
			set {
				this._groupName = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute(DataType="token")]
		public string GroupName2 {
			get {
				return this._groupName2;
			}
			set {
				this._groupName2 = value;
			}
		}
		
		public bool OnlyLinkedToProject
		{
			get
			{
				return (this._onlyLinkedToProject.HasValue && this._onlyLinkedToProject.Value);
			}
			set
			{
				this._onlyLinkedToProject = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool OnlyLinkedToProjectSpecified
		{
			get
			{
				return this._onlyLinkedToProject.HasValue;
			}
			set
			{
				if ((value == false))
				{
					this._onlyLinkedToProject = default(bool?);
				}
			}
		}
		
		public bool OnlyContainingCutLists
		{
			get
			{
				return (this._onlyContainingCutLists.HasValue && this._onlyContainingCutLists.Value);
			}
			set
			{
				this._onlyContainingCutLists = value;
			}
		}
		
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool OnlyContainingCutListsSpecified
		{
			get
			{
				return this._onlyContainingCutLists.HasValue;
			}
			set
			{
				if ((value == false))
				{
					this._onlyContainingCutLists = default(bool?);
				}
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
		
		public static bool Deserialize(string input, out fsreqGetProductionControlJobs obj, out System.Exception exception)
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
		
		public static bool Deserialize(string input, out fsreqGetProductionControlJobs obj)
		{
			System.Exception exception = null;
			return Deserialize(input, out obj, out exception);
		}
		
		public static fsreqGetProductionControlJobs Deserialize(string input)
		{
			using (System.IO.StringReader sr = new System.IO.StringReader(input))
			{
				return ((fsreqGetProductionControlJobs)(serializerXml.Deserialize(System.Xml.XmlReader.Create(sr))));
			}
		}
		
		public static fsreqGetProductionControlJobs Deserialize(System.IO.Stream s)
		{
			return ((fsreqGetProductionControlJobs)(serializerXml.Deserialize(s)));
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
		
		public static bool LoadFromFile(string fileName, out fsreqGetProductionControlJobs obj, out System.Exception exception)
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
		
		public static bool LoadFromFile(string fileName, out fsreqGetProductionControlJobs obj)
		{
			System.Exception exception = null;
			return LoadFromFile(fileName, out obj, out exception);
		}
		
		public static fsreqGetProductionControlJobs LoadFromFile(string fileName)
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
					_serializerXml = new System.Xml.Serialization.XmlSerializerFactory().CreateSerializer(typeof(fsreqGetProductionControlJobs));
				}
				return _serializerXml;
			}
		}
		
		private static System.Xml.Serialization.XmlSerializer _serializerXml;
	}
}
