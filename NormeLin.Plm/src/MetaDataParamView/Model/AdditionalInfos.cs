/*
 * XML root holding version information, the parameter definitions and the named enum definitions.
 * Rows find their choice lists by matching a parameter's type name against ParamEnums.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NormeLin.Plm.MetaDataParamView.Model
{
	[Serializable]
    [XmlRoot(ElementName = "AdditionalInfos")]
	public class AdditionalInfos
	{
		[XmlElement]
		public string Version { get; set; }

		[XmlElement(ElementName = "Program")]
		public string Program { get; set; }

		[XmlElement(ElementName = "ProgramVersion")]
		public string ProgramVersion { get; set; }

		[XmlArray("Parameters")]
		[XmlArrayItem("Parameter", typeof(Parameter))]
		public List<Parameter> Parameters { get; set; }

		[XmlArray("ParamEnums")]
		[XmlArrayItem("ParamEnum", typeof(ParamEnum))]
		public List<ParamEnum> ParamEnums { get; set; }
	}
}
