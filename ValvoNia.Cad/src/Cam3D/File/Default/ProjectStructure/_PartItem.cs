/*
 * Serializable record holding an id, a PartAssemblyId, an ordering number, a Matrix, a bounding
 * box and a list of _PartGuid records. XmlSerializer maps the two ids to attributes and everything
 * else to elements. Guids becomes a Guids wrapper element with one Guid element per list entry.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Array;

namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    [System.Serializable]
    public class _PartItem
    {
        int id;
        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        int partAssemblyId;

        [XmlAttribute("partAssemblyId")]
        public int PartAssemblyId
        {
            get { return partAssemblyId; }
            set { partAssemblyId = value; }
        }

        int order;
        [XmlElement("Order")]
        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        Matrix matrix;
        [XmlElement("Matrix")]
        public Matrix Matrix
        {
            get { return matrix; }
            set { matrix = value; }
		}

		/// <summary>
		/// While deserializing, XmlSerializer adds the Guid items to the list it gets from this
		/// property, so the getter has to return a usable list.
		/// </summary>
		List<_PartGuid> guids;
		[XmlArray("Guids")]
		[XmlArrayItem("Guid")]
		public List<_PartGuid> Guids
		{
			get { return guids; }
			set { guids = value; }
		}
		
		BoundingBox3D boundingBox;
		[XmlElement("BoundingBox3D")]
        public BoundingBox3D BoundingBox
        {
            get { return boundingBox; }
            set { boundingBox = value; }
        }

        /// <summary>
        /// Matrix and BoundingBox start null, and XmlSerializer writes no element for a null
        /// reference, so they appear only once assigned. Guids starts as an empty list, which
        /// writes an empty wrapper.
        /// </summary>
        public _PartItem()
        {
            this.id = -1;
            this.partAssemblyId = -1;
            this.order = 0;
            this.matrix = null;
            this.guids = new List<_PartGuid>();
            this.boundingBox = null;
        }
    }
}
