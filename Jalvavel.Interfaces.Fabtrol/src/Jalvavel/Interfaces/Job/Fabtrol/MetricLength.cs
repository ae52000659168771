using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;
namespace Jalvavel.Interfaces.Job.Fabtrol
{
	/// <summary>
	/// A metric length: the value as text, its unit (MetricLengthUOM) as the UOM attribute.
	/// </summary>
	[Serializable]
	[DesignerCategory("code")]
	[GeneratedCode("System.Xml", "4.0.30319.18408")]
	public class MetricLength
	{
		[XmlAttribute]
		public MetricLengthUOM UOM { get; set; }
		[XmlText]
		public string Value { get; set; }
	}
}
