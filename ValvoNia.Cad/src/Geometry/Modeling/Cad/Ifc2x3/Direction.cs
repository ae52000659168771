using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// A direction is a scaled vector in a Cartesian coordinate system. 
    /// Directions are determined by a set of two to three direction ratios (e.g. x, y, z values). 
    /// The direction ratios must not be zero (0.0, 0.0, 0.0).
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class Direction : GeometricRepresentationItem
	{
		//-------------------------------------------------------------------------------------------------
		private List<double> m_DirectionRatios;
		public List<double> DirectionRatios
		{
			get { return m_DirectionRatios; }
			// Holds two or three values for 2D or 3D. Neither the count nor the all-zero case is
			// checked here.
			set { m_DirectionRatios = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public Direction()
			: base()
		{
			cadType = CadGeometryType.IfcDirection;
			// Starts empty, not null. An empty list does not describe a valid direction until
			// ratios are added.
			DirectionRatios = new List<double>();
		}

		//-------------------------------------------------------------------------------------------------
		public Direction(Direction clone)
			: base(clone)
		{
			// The copy keeps null as null and keeps an empty list as empty.
			if (clone.DirectionRatios != null)
			{
				DirectionRatios = new List<double>();
				// The values are doubles, so adding them copies the values. No reference is shared
				// with the source list.
				foreach (double directionRatio in clone.DirectionRatios)
					DirectionRatios.Add(directionRatio);
			}
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			return new Direction(this);

		}
		#endregion
	}
}
