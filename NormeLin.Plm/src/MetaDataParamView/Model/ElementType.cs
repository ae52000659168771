/*
 * Parameter type: the Name attribute selects an enum definition and the element text gives the
 * base type.
 */
using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.MetaDataParamView.Model
{
	[Serializable]
    [XmlRoot(ElementName = "Type")]
	public class ElementType
	{
		[XmlAttribute(AttributeName = "Name")]
		public string Name { get; set; }

		[XmlText]
		public string Type { get; set; }
	}
}
