using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Jalvavel.Interfaces.Job.Fabtrol
{
	/// <summary>
	/// The BarLength element of a Bar in the nesting solution file; the reader takes its metric length.
	/// </summary>
	[XmlType(AnonymousType = true)]
	[Serializable]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	public class SolutionMaterialBarBarLength
	{
		public SolutionMaterialBarBarLength()
		{
			this.MetricLength = new MetricLength();
		}
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public MetricLength MetricLength { get; set; }
	}
}
