/*
 * XML form of one stock entry used in nesting. Its ids, material and treatment are attributes, and
 * its quantity, unit, comments, file data, symmetry and tracking id are child elements. The
 * constructor gives every member a defined default, so a stock that is created but never filled in
 * still serializes consistently.
 */
using ValvoNia.Base.Enums;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
	[Serializable]
	public class _NestingStock
	{
		/// <summary>
		/// The id, nestingId, profileItemId, materialId and treatmentId fields use -1 for "not set"
		/// and are written as XML attributes.
		/// </summary>
		private int id;

		private int nestingId;

		private int profileItemId;

		private int quantity;

		/// <summary>
		/// The unit starts at default(Unite), the enum's zero value.
		/// </summary>
		private Unite unit;

		private int materialId;

		private int treatmentId;

		private string comment1;

		private string comment2;

		private string guid;

		private string filename;

		private SymmetryType symmetry;

		private string trackingId;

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

		[XmlAttribute("nestingId")]
		public int NestingId
		{
			get
			{
				return nestingId;
			}
			set
			{
				nestingId = value;
			}
		}

		[XmlAttribute("profileItemId")]
		public int ProfileItemId
		{
			get
			{
				return profileItemId;
			}
			set
			{
				profileItemId = value;
			}
		}

		[XmlElement("Quantity")]
		public int Quantity
		{
			get
			{
				return quantity;
			}
			set
			{
				quantity = value;
			}
		}

		[XmlElement("Unit")]
		public Unite Unit
		{
			get
			{
				return unit;
			}
			set
			{
				unit = value;
			}
		}

		/// <summary>
		/// The order of the treatmentId and materialId properties differs from the field order;
		/// these are attributes, and reading them does not depend on attribute order.
		/// </summary>
		[XmlAttribute("treatmentId")]
		public int TreatmentId
		{
			get
			{
				return treatmentId;
			}
			set
			{
				treatmentId = value;
			}
		}

		[XmlAttribute("materialId")]
		public int MaterialId
		{
			get
			{
				return materialId;
			}
			set
			{
				materialId = value;
			}
		}

		[XmlElement("Comment1")]
		public string Comment1
		{
			get
			{
				return comment1;
			}
			set
			{
				comment1 = value;
			}
		}

		[XmlElement("Comment2")]
		public string Comment2
		{
			get
			{
				return comment2;
			}
			set
			{
				comment2 = value;
			}
		}

		[XmlElement("Guid")]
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

		[XmlElement("Filename")]
		public string Filename
		{
			get
			{
				return filename;
			}
			set
			{
				filename = value;
			}
		}

		[XmlElement("Symmetry")]
		public SymmetryType Symmetry
		{
			get
			{
				return symmetry;
			}
			set
			{
				symmetry = value;
			}
		}

		[XmlElement("TrackingID")]
		public string TrackingID
		{
			get
			{
				return trackingId;
			}
			set
			{
				trackingId = value;
			}
		}

		/// <summary>
		/// Quantity starts at 1, so a stock that is never filled in counts as a single piece. The
		/// comments and tracking id start empty and are written as empty elements, while Guid and
		/// Filename start null and are left out of the XML.
		/// </summary>
		public _NestingStock()
		{
			id = -1;
			nestingId = -1;
			profileItemId = -1;
			quantity = 1;
			unit = default(Unite);
			materialId = -1;
			treatmentId = -1;
			comment1 = string.Empty;
			comment2 = string.Empty;
			guid = null;
			filename = null;
			symmetry = SymmetryType.None;
			trackingId = string.Empty;
		}
	}
}
