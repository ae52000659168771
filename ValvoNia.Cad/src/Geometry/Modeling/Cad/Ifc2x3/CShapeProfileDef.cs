/*
 * Describes a C-shaped section by six plain double dimensions stored directly in backing fields.
 * The default constructor only tags the instance with the IfcCShapeProfileDef geometry type, so
 * every dimension starts at 0 until set. The copy constructor hands the source to the base copy
 * constructor and then copies the six values, and Clone goes through that copy constructor, so a
 * clone carries the base state plus all six dimensions. Because doubles are copied by value,
 * changing a clone's dimensions never touches the source.
 */
using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// A parameterized profile def, which is centered on position, with a constant wall thickness and an internal fillet radius.
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class CShapeProfileDef : ParameterizedProfileDef
	{
		//-------------------------------------------------------------------------------------------------
		private double m_width;
		/// <summary>
		/// Width and the other five dimension properties store whatever is assigned, with no check
		/// for negative, zero or NaN values, so a wall thickness larger than the width is accepted
		/// unchanged.
		/// </summary>
		public double Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private double m_depth;
		public double Depth
		{
			get { return m_depth; }
			set { m_depth = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private double m_wallThickness;
		public double WallThickness
		{
			get { return m_wallThickness; }
			set { m_wallThickness = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private double m_girth;
		public double Girth
		{
			get { return m_girth; }
			set { m_girth = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private double m_internalFilletRadius;
		public double InternalFilletRadius
		{
			get { return m_internalFilletRadius; }
			set { m_internalFilletRadius = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private double m_centreOfGravityInX;
		public double CentreOfGravityInX
		{
			get { return m_centreOfGravityInX; }
			set { m_centreOfGravityInX = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public CShapeProfileDef()
			: base()
		{
			// Only the geometry type tag is set here; the dimensions keep the default of 0.
			cadType = CadGeometryType.IfcCShapeProfileDef;
		}

		//-------------------------------------------------------------------------------------------------
		public CShapeProfileDef(CShapeProfileDef clone)
			: base(clone)
		{
			// The copy constructor does not assign cadType itself, so the tag comes only from what
			// base(clone) carries over.
			Width = clone.Width;
			Depth = clone.Depth;
			WallThickness = clone.WallThickness;
			Girth = clone.Girth;
			InternalFilletRadius = clone.InternalFilletRadius;
			CentreOfGravityInX = clone.CentreOfGravityInX;
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Clone returns object, so callers must cast the result back to CShapeProfileDef.
			return new CShapeProfileDef(this);

		}
		#endregion
	}
}
