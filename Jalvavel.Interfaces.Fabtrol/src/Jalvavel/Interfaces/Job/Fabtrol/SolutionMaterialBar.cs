using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Jalvavel.Interfaces.Job.Fabtrol
{
	[XmlType(AnonymousType = true)]
	[Serializable]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	public class SolutionMaterialBar
	{
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string Number
		{
			get
			{
				return this.numberField;
			}
			set
			{
				this.numberField = value;
			}
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string BarID
		{
			get
			{
				return this.barIDField;
			}
			set
			{
				this.barIDField = value;
			}
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string NestBar
		{
			get
			{
				return this.nestBarField;
			}
			set
			{
				this.nestBarField = value;
			}
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string Quantity
		{
			get
			{
				return this.quantityField;
			}
			set
			{
				this.quantityField = value;
			}
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public SolutionMaterialBarBarLength BarLength
		{
			get
			{
				return this.barLengthField;
			}
			set
			{
				this.barLengthField = value;
			}
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string StockArea
		{
			get
			{
				return this.stockAreaField;
			}
			set
			{
				this.stockAreaField = value;
			}
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string HeatCert
		{
			get
			{
				return this.heatCertField;
			}
			set
			{
				this.heatCertField = value;
			}
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string StockNote
		{
			get
			{
				return this.stockNoteField;
			}
			set
			{
				this.stockNoteField = value;
			}
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string PoNumber
		{
			get
			{
				return this.poNumberField;
			}
			set
			{
				this.poNumberField = value;
			}
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string PoNote
		{
			get
			{
				return this.poNoteField;
			}
			set
			{
				this.poNoteField = value;
			}
		}
		[XmlElement("Member", Form = XmlSchemaForm.Unqualified)]
		public List<SolutionMaterialBarMember> MemberList
		{
			get
			{
				return this.memberList;
			}
			set
			{
				this.memberList = value;
			}
		}
		public SolutionMaterialBar()
		{
			this.memberList = new List<SolutionMaterialBarMember>();
			this.barLengthField = new SolutionMaterialBarBarLength();
		}
		public virtual string Serialize()
		{
			string text;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				SolutionMaterialBar.Serializer.Serialize(memoryStream, this);
				memoryStream.Seek(0L, SeekOrigin.Begin);
				using (StreamReader streamReader = new StreamReader(memoryStream))
				{
					text = streamReader.ReadToEnd();
				}
			}
			return text;
		}
		public static bool Deserialize(string xml, out SolutionMaterialBar obj, out Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = SolutionMaterialBar.Deserialize(xml);
				return true;
			}
			catch (Exception ex)
			{
				exception = ex;
				return false;
			}
		}
		public static bool Deserialize(string xml, out SolutionMaterialBar obj)
		{
			Exception ex = null;
			return SolutionMaterialBar.Deserialize(xml, out obj, out ex);
		}
		public static SolutionMaterialBar Deserialize(string xml)
		{
			SolutionMaterialBar result;
			using (StringReader stringReader = new StringReader(xml))
			{
				result = (SolutionMaterialBar)SolutionMaterialBar.Serializer.Deserialize(XmlReader.Create(stringReader));
			}
			return result;
		}
		public virtual bool SaveToFile(string fileName, out Exception exception)
		{
			exception = null;
			try
			{
				this.SaveToFile(fileName);
				return true;
			}
			catch (Exception ex)
			{
				exception = ex;
				return false;
			}
		}
		public virtual void SaveToFile(string fileName)
		{
			string text = this.Serialize();
			using (StreamWriter streamWriter = new FileInfo(fileName).CreateText())
			{
				streamWriter.WriteLine(text);
				streamWriter.Close();
			}
		}
		public static bool LoadFromFile(string fileName, out SolutionMaterialBar obj, out Exception exception)
		{
			exception = null;
			obj = null;
			try
			{
				obj = SolutionMaterialBar.LoadFromFile(fileName);
				return true;
			}
			catch (Exception ex)
			{
				exception = ex;
				return false;
			}
		}
		public static bool LoadFromFile(string fileName, out SolutionMaterialBar obj)
		{
			Exception ex = null;
			return SolutionMaterialBar.LoadFromFile(fileName, out obj, out ex);
		}
		public static SolutionMaterialBar LoadFromFile(string fileName)
		{
			SolutionMaterialBar result;
			using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				using (StreamReader streamReader = new StreamReader(fileStream))
				{
					result = SolutionMaterialBar.Deserialize(streamReader.ReadToEnd());
					streamReader.Close();
					fileStream.Close();
				}
			}
			return result;
		}
		private static XmlSerializer Serializer
		{
			get
			{
				if (SolutionMaterialBar.serializer == null)
				{
					SolutionMaterialBar.serializer = new XmlSerializer(typeof(SolutionMaterialBar));
				}
				return SolutionMaterialBar.serializer;
			}
		}
		private string numberField;
		private string barIDField;
		private string nestBarField;
		private string quantityField;
		private SolutionMaterialBarBarLength barLengthField;
		private string stockAreaField;
		private string heatCertField;
		private string stockNoteField;
		private string poNumberField;
		private string poNoteField;
		private List<SolutionMaterialBarMember> memberList;
		private static XmlSerializer serializer;
	}
}
