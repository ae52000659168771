/*
 * Holds one geometry attached to a part, identified by PartId, for XmlSerializer: identifiers,
 * source, guid, type and deformation type become attributes and the CadGeometry becomes a Geometry
 * child element. The type attribute is not stored but read from the held geometry.
 */
using System.Xml;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Cam3D.File.Default.PartData
{
	using System;

	[Serializable]
	public class _PartGeometry
	{
		public _PartGeometry()
		{
			Id = -1;
			partId = -1;
			source = GeometrySource.Unknown;
			guid = string.Empty;
			// With no geometry set, Type reports Unknown.
			geometry = null;
			deformationType = GeometryDeformationType.Unknown;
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


		private int partId;

		[XmlAttribute("partId")]
		public int PartId
		{
			get
			{
				return partId;
			}

			set
			{
				partId = value;
			}
		}


		private GeometrySource source;

		[XmlAttribute("source")]
		public GeometrySource Source
		{
			get
			{
				return source;
			}

			set
			{
				source = value;
			}
		}


		private string guid;

		[XmlAttribute("guid")]
		public string Guid
		{
			get
			{
				return guid;
			}

			set
			{
				guid = value;
			}
		}


		/// <summary>
		/// Returns Unknown when geometry is null, otherwise geometry.Type; the empty setter lets
		/// XmlSerializer include this read/write property, and any value read back is dropped.
		/// </summary>
		[XmlAttribute("type")]
		public GeometryType Type
		{
			get
			{
				return geometry != null ? geometry.Type : GeometryType.Unknown;
			}

			set
			{
			}
		}


		private CadGeometry geometry;

		[XmlElement("Geometry")]
		public CadGeometry Geometry
		{
			get
			{
				return geometry;
			}

			set
			{
				geometry = value;
			}
		}


		private GeometryDeformationType deformationType;

		[XmlAttribute("DeformationType")]
		public GeometryDeformationType DeformationType
		{
			get
			{
				return deformationType;
			}

			set
			{
				deformationType = value;
			}
		}
	}
}
