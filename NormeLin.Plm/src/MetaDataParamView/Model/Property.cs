/*
 * Serialized name/value record. Name, Description and Default are attributes and Value is element
 * text, which rows leave null when not edited.
 */
using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.MetaDataParamView.Model
{
	[Serializable]
    [XmlRoot(ElementName = "Property")]
	public class Property
	{
		[XmlAttribute(AttributeName = "Name")]
		public string Name { get; set; }

		[XmlAttribute(AttributeName = "Description")]
		public string Description { get; set; }

		[XmlAttribute(AttributeName = "Default")]
		public string Default { get; set; }

		[XmlText]
		public string Value { get; set; }
	}
}
