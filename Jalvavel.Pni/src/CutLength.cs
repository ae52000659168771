/*
 * A Measurement plus a cut width and the ids of the parts on its left and right, all written as
 * XML attributes.
 */
using System;

using ValvoNia.Base;

namespace Jalvavel.Pni
{
	[Serializable]
	public class CutLength : Measurement
	{
		[System.Xml.Serialization.XmlAttribute("CutWidth")]
		public double CutWidth { get; set; }

		[System.Xml.Serialization.XmlAttribute("LeftPartId")]
		public int LeftPartId { get; set; }

		[System.Xml.Serialization.XmlAttribute("RightPartId")]
		public int RightPartId { get; set; }
	}
}
