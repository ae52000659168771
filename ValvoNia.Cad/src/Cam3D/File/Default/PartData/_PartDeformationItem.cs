/*
 * Holds one deformation item as a plain record for XmlSerializer: Id, ToolingId and NodeType are
 * written as attributes, while X, Orientation and Angle are written as child elements. No property
 * checks or converts its value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;


namespace ValvoNia.Cad.Cam3D.File.Default.PartData
{
	[Serializable]
	public class _PartDeformationItem
	{
		/// <summary>
		/// Ids default to -1 and NodeType to Unknown; XmlSerializer calls this constructor before
		/// reading, so omitted attributes keep these values instead of zero.
		/// </summary>
		public _PartDeformationItem()
		{
			id = -1;
			toolingId = -1;
			x = 0d;
			orientation = 0d;
			nodeType = PartDeformationNodeType.Unknown;
			angle = 0d;
		}

		private int id;

		[XmlAttribute("id")]
		public int Id
		{
			get
			{
				return id;
			}

			set
			{
				id = value;
			}
		}


		private int toolingId;

		[XmlAttribute("toolingId")]
		public int ToolingId
		{
			get
			{
				return toolingId;
			}

			set
			{
				toolingId = value;
			}
		}


		private double x;

		[XmlElement("X")]
		public double X
		{
			get
			{
				return x;
			}

			set
			{
				x = value;
			}
		}


		private double orientation;

		[XmlElement("Orientation")]
		public double Orientation
		{
			get
			{
				return orientation;
			}

			set
			{
				orientation = value;
			}
		}


		private PartDeformationNodeType nodeType;

		[XmlAttribute("nodeType")]
		public PartDeformationNodeType NodeType
		{
			get
			{
				return nodeType;
			}

			set
			{
				nodeType = value;
			}
		}


		private double angle;

		[XmlElement("Angle")]
		public double Angle
		{
			get
			{
				return angle;
			}

			set
			{
				angle = value;
			}
		}
	}
}
