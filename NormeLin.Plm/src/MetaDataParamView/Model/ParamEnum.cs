/*
 * Named enum definition; rows match Name to a parameter's type name and copy its items in list
 * order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NormeLin.Plm.MetaDataParamView.Model
{
	[Serializable]
    [XmlRoot(ElementName = "ParamEnum")]
	public class ParamEnum
	{
		[XmlAttribute(DataType = "Name")]
		public string Name { get; set; }

		[XmlArray("ParamEnumItems")]
		[XmlArrayItem("ParamEnumItem", typeof(ParamEnumItem))]
		public List<ParamEnumItem> ParamEnumItems { get; set; }
	}
}
