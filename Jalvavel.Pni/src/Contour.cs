/*
 * A contour of a given ContourType with its points in order, written as a Type attribute and a
 * Points list.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Pni
{
	[Serializable]
	public class Contour
	{
		/// <summary>
		/// XmlSerializer needs this parameterless constructor, and it makes Outline the default
		/// type.
		/// </summary>
		public Contour() : this(ContourType.Outline) {}

		public Contour(ContourType type)
		{
			this.Type = type;
			// Points starts as an empty list, so points can be added without a null check.
			this.Points = new List<ContourPoint>();
		}


		[System.Xml.Serialization.XmlAttribute("Type")]
		public ContourType Type { get; set; }

		[System.Xml.Serialization.XmlArray("Points")]
		[System.Xml.Serialization.XmlArrayItem("Point")]
		public List<ContourPoint> Points { get; set; }
	}
}
