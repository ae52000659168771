/*
 * Plate variant of a nesting remain that adds a Face3D geometry element plus Length and Width
 * values to the base remain fields.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
	[Serializable]
	public class _PlateNestingRemain : _NestingRemain
	{
		private Face3D face;

		private double length;

		private double width;

		[XmlElement("Face3D")]
		public Face3D Face
		{
			get
			{
				return face;
			}
			set
			{
				face = value;
			}
		}

		[XmlElement("Length")]
		public double Length
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}

		[XmlElement("Width")]
		public double Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		/// <summary>
		/// The face starts null and is left out of the XML until it is set; the sizes start at 0.
		/// </summary>
		public _PlateNestingRemain()
		{
			face = null;
			length = 0d;
			width = 0d;
		}
	}
}
