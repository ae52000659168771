/*
 * One enum choice; rows build their own items from Value and Name.
 */
using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.MetaDataParamView.Model
{
	[Serializable]
    [XmlRoot(ElementName = "ParamEnumItem")]
	public class ParamEnumItem
	{
		[XmlElement(ElementName = "Name")]
		public string Name { get; set; }

		[XmlElement(ElementName = "Value")]
		public int Value { get; set; }
	}
}
