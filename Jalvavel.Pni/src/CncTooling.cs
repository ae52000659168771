/*
 * One tooling step: workstation and tooling names with a quantity and a time, each written as an
 * XML child element.
 */
using System;

namespace Jalvavel.Pni
{
	[Serializable]
	public class CncTooling
	{
		public CncTooling()
		{
			// Quantity and Time start at zero, while Workstation and Tooling stay null, so
			// XmlSerializer leaves those two elements out until they are set.
			this.Quantity = 0;
			this.Time = 0.0;
		}


		[System.Xml.Serialization.XmlElement("Workstation")]
		public string Workstation { get; set; }

		[System.Xml.Serialization.XmlElement("Tooling")]
		public string Tooling { get; set; }

		[System.Xml.Serialization.XmlElement("Quantity")]
		public int Quantity { get; set; }

		[System.Xml.Serialization.XmlElement("Time")]
		public double Time { get; set; }
	}
}
