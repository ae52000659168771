/*
 * Describes a solid formed by sweeping an area along a direction for a given depth, adding those
 * two values to the swept-area base. New instances start with a fresh Direction and zero depth.
 * Clone goes through the copy constructor, which deep-copies the direction.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	[System.Xml.Serialization.XmlRootAttribute(Namespace="Cad.Ifc2x3")]
	public class ExtrudedAreaSolid : SweptAreaSolid
	{
		
		private Direction extrudedDirection;
		private Double depth;

		public Direction ExtrudedDirection
		{
			get { return this.extrudedDirection;  }
			set { this.extrudedDirection = value; }

		}

		public Double Depth
		{
			get { return this.depth;  }
			set { this.depth = value; }

		}

		#region Specific Constructors...

		/// <summary>
		/// for xml serialize
		/// </summary>
		public ExtrudedAreaSolid()
		{
			cadType = CadGeometryType.IfcExtrudedAreaSolid;
			this.extrudedDirection = new Direction();
			this.depth = 0;
		}
		/// <summary>
		/// copy constructor.
		/// </summary>
		/// <param name="clone">the object to copy</param>
		public ExtrudedAreaSolid( ExtrudedAreaSolid clone ) : base( clone )
		{

			this.depth = clone.Depth;
			// When the source direction is null, the copy keeps a null direction rather than
			// getting a new Direction as the parameterless constructor would.
			if(clone.ExtrudedDirection != null)
			{
				this.extrudedDirection = (Direction)clone.ExtrudedDirection.Clone();
			} 

		}

		#endregion
		#region ICloneable Members

		public override object Clone()
		{
			return new ExtrudedAreaSolid( this );
		}

		#endregion
	}
}
