using System;
using System.Diagnostics;

using ValvoNia.Cad.Cam3D.File.CncPart;

using ValvoNia.Base;
using ValvoNia.Base.Enums;

using ValvoNia.Cad.Extensions;

using Jalvavel.Pni.Base;

using UOM = ValvoNia.Base.Enums.UOM;

namespace Jalvavel.Pni
{
	/// <summary>
	/// Root "CNCPart" element for one machined part, carrying its tool paths, markings, weight and
	/// surface.
	/// </summary>
	[Serializable]
	[DebuggerDisplay("Project={Project}, Part={Part}, CNCData={CNCData}")]
	[System.Xml.Serialization.XmlRoot("CNCPart")]
	public class CNCPartDstv	
	{
		public CNCPartDstv()
		{
			// mm is the default, and ShouldSerializeUOM omits both mm and in, so a
			// reader cannot tell the two apart from the XML.
			this.UOM = UOM.mm;
		}

		[System.Xml.Serialization.XmlAttribute("UOM")]
		public UOM UOM { get; set; }

		[System.Xml.Serialization.XmlElement("Project")]
		public string Project { get; set; }

		[System.Xml.Serialization.XmlElement("Part")]
		public string Part { get; set; }

		[System.Xml.Serialization.XmlElement("CNCData")]
		public string CNCData { get; set; }

		[System.Xml.Serialization.XmlArray("ToolPaths")]
		[System.Xml.Serialization.XmlArrayItem("ToolPath")]
		public _CncPartToolPaths ToolPaths { get; set; }

		[System.Xml.Serialization.XmlArray("Markings")]
		[System.Xml.Serialization.XmlArrayItem("Marking")]
		public _CncPartMarkings Markings { get; set; }

		[System.Xml.Serialization.XmlElement("Weight")]
		public Weight Weight { get; set; }

		[System.Xml.Serialization.XmlElement("Surface")]
		public double Surface { get; set; }



		/// <summary>
		/// XmlSerializer writes the UOM attribute only when it is neither mm nor in.
		/// </summary>
		public bool ShouldSerializeUOM()
		{
			return (this.UOM != UOM.mm && this.UOM != UOM.@in);
		}
	}
}
