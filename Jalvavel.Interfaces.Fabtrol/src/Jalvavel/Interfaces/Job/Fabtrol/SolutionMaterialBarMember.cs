using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Jalvavel.Interfaces.Job.Fabtrol
{
	/// <summary>
	/// A Member element of a Bar in the nesting solution file: one part cut from the bar (the fields the file reader takes).
	/// </summary>
	[XmlType(AnonymousType = true)]
	[Serializable]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	public class SolutionMaterialBarMember
	{
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string PartMark { get; set; }
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string Quantity { get; set; }
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string Drawing { get; set; }
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string Assembly { get; set; }
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string Notes { get; set; }
	}
}
