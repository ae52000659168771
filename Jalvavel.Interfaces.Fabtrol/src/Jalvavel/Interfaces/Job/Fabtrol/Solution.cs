namespace Jalvavel.Interfaces.Job.Fabtrol
{
	using System.ComponentModel;
	using System;
	using System.CodeDom.Compiler;
	using System.Xml.Serialization;
	using System.IO;
    using System.Collections.Generic;

	#region Class Solution
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
	public class Solution
	{

		private string xmlVersionField;

		private string sourceApplicationNameField;

		private string sourceApplicationVersionField;

		private string fileCreationDateField;

		private string projectIDField;

		private string projectNumberField;

		private string projectNameField;

		private string nestingNumberField;

		private string nestingNameField;

		private string nestingIDField;

		private List<SolutionMaterial> materialList;

		private List<SolutionPartNCData> partNCDataListField;

		private static System.Xml.Serialization.XmlSerializer serializer;

		public Solution()
		{
			this.partNCDataListField = new List<SolutionPartNCData>();
			this.materialList = new List<SolutionMaterial>();
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string XMLVersion
		{
			get
			{
				return this.xmlVersionField;
			}
			set
			{
				this.xmlVersionField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string SourceApplicationName
		{
			get
			{
				return this.sourceApplicationNameField;
			}
			set
			{
				this.sourceApplicationNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string SourceApplicationVersion
		{
			get
			{
				return this.sourceApplicationVersionField;
			}
			set
			{
				this.sourceApplicationVersionField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string FileCreationDate
		{
			get
			{
				return this.fileCreationDateField;
			}
			set
			{
				this.fileCreationDateField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ProjectID
		{
			get
			{
				return this.projectIDField;
			}
			set
			{
				this.projectIDField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ProjectNumber
		{
			get
			{
				return this.projectNumberField;
			}
			set
			{
				this.projectNumberField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string ProjectName
		{
			get
			{
				return this.projectNameField;
			}
			set
			{
				this.projectNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string NestingNumber
		{
			get
			{
				return this.nestingNumberField;
			}
			set
			{
				this.nestingNumberField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string NestingName
		{
			get
			{
				return this.nestingNameField;
			}
			set
			{
				this.nestingNameField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string NestingID
		{
			get
			{
				return this.nestingIDField;
			}
			set
			{
				this.nestingIDField = value;
			}
		}

		[System.Xml.Serialization.XmlElementAttribute("Material",Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public List<SolutionMaterial> MaterialList
		{
			get
			{
				return this.materialList;
			}
			set
			{
				this.materialList = value;
			}
		}

		private static System.Xml.Serialization.XmlSerializer Serializer
		{
			get
			{
				if ((Solution.serializer == null))
				{
					Solution.serializer = new System.Xml.Serialization.XmlSerializer(typeof(Solution));
				}
				return Solution.serializer;
			}
		}

		public virtual string Serialize()
		{
			string str;
			StreamReader sr = null;
			MemoryStream ms = null;
			try
			{
				ms = new MemoryStream();
				Solution.Serializer.Serialize(ms, this);
				ms.Seek(0, SeekOrigin.Begin);
				sr = new StreamReader(ms);
				str = sr.ReadToEnd();
			}
			finally
			{
				if ((sr != null))
				{
					sr.Dispose();
				}
				if ((ms != null))
				{
					ms.Dispose();
				}
			}
			return str;
		}

        /// <summary>
        /// Deserialize the specified XML.
        /// </summary>
        /// <param name="xml">XML.</param>
        /// <param name="obj">Object.</param>
        /// <param name="exception">Exception.</param>
        /// <returns>true if a conversion successful</returns>
        public static bool Deserialize(string xml, out Solution obj, out System.Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = Solution.Deserialize(xml);
				return true;
			}
			catch (System.Exception e)
			{
				exception = e;
				return false;
			}
		}

		/// <summary>
		/// Deserialize the specified xml.
		/// </summary>
		/// <param name="xml">Xml.</param>
		/// <param name="obj">Object.</param>
		/// <returns>true is the conversion is valid</returns>
		public static bool Deserialize(string xml, out Solution obj)
		{
			System.Exception exception = null;
			return Solution.Deserialize(xml, out obj, out exception);
		}

		/// <summary>
		/// Deserialize the specified xml.
		/// </summary>
		/// <returns>The solution object</returns>
		/// <param name="xml">Xml.</param>
		public static Solution Deserialize(string xml)
		{
			StringReader stringReader = null;
			try
			{
				stringReader = new StringReader(xml);
				return ((Solution)(Solution.Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
			}
			finally
			{
				if ((stringReader != null))
				{
					stringReader.Dispose();
				}
			}
		}

		public virtual bool SaveToFile(string fileName, out System.Exception exception)
		{
			exception = null;
			try
			{
				this.SaveToFile(fileName);
				return true;
			}
			catch (System.Exception e)
			{
				exception = e;
				return false;
			}
		}

        /// <summary>
        /// Saves to file.
        /// </summary>
        /// <param name="fileName">File name.</param>
        public virtual void SaveToFile(string fileName)
		{
			StreamWriter sw = null;
			try
			{
				string xmlString = this.Serialize();
				FileInfo fileInfo = new FileInfo(fileName);
				sw = fileInfo.CreateText();
				sw.WriteLine(xmlString);
				sw.Close();
			}
			finally
			{
				if ((sw != null))
				{
					sw.Dispose();
				}
			}
		}

		public static bool LoadFromFile(string fileName, out Solution obj, out System.Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = Solution.LoadFromFile(fileName);
				return true;
			}
			catch (System.Exception e)
			{
				exception = e;
				return false;
			}
		}

		public static bool LoadFromFile(string fileName, out Solution obj)
		{
			System.Exception exception = null;
			return Solution.LoadFromFile(fileName, out obj, out exception);
		}

		public static Solution LoadFromFile(string fileName)
		{
			string xml;
			Solution obj;
			FileStream file = null;
			StreamReader sr = null;
			try
			{
				file = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				sr = new StreamReader(file);
				xml = sr.ReadToEnd();
				sr.Close();
				file.Close();
				obj = Solution.Deserialize(xml);
			}
			finally
			{
				if ((file != null))
				{
					file.Dispose();
				}
				if ((sr != null))
				{
					sr.Dispose();
				}
			}
			return obj;
		}
	}
   #endregion
}
