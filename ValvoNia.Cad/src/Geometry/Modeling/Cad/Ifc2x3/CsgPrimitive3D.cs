using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// A CSG (Constructive Solid Geometry) primitive is either a blick, a right circular cylinder, a right circular cone, sphere, or a rectangular pyramid. 
    /// It is a 3D geometric primitive that is defined by predefined shapes and is a three dimensional solid.
	/// </summary>
	[XmlInclude (typeof(Block))]
	[XmlInclude (typeof(Sphere))]
	[XmlInclude (typeof(RectangularPyramid))]
	[XmlInclude (typeof(RightCircularCone))]
	[XmlInclude (typeof(RightCircularCylinder))]
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class CsgPrimitive3D : GeometricRepresentationItem
	{
		//-------------------------------------------------------------------------------------------------
		private Axis2Placement m_Position;
		public Axis2Placement Position
		{
			get { return m_Position; }
			// The setter accepts null. The copy constructor then leaves the copy's position null.
			set { m_Position = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public CsgPrimitive3D()
			: base()
		{
			cadType = CadGeometryType.IfcCsgPrimitive3D;
			// Every primitive gets its own default placement. The derived shapes (Block, Sphere
			// and so on) inherit this default.
			Position = new Axis2Placement();
		}

		//-------------------------------------------------------------------------------------------------
		public CsgPrimitive3D(CsgPrimitive3D clone)
			: base(clone)
		{
			// The placement is deep-copied so that moving the copy never moves the source
			// primitive.
			if (clone.Position != null)
				Position = (Axis2Placement)clone.Position.Clone();
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Each derived primitive overrides this method to keep its own dimensions in the copy.
			return new CsgPrimitive3D(this);

		}
		#endregion
	}
}
