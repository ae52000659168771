using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
    /// An Elementary Surface is a simple rectangular planar surface. It may be bounded or unbounded. 
    /// Like all surfaces, a not bounded elementary surface has an infinite domain, and is used for instancing only in combination with a swept surfaces or as the basis surface for a curve bounded surface.
	/// </summary>
	[XmlInclude (typeof(Plane))]
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class ElementarySurface : Surface
	{
		//-------------------------------------------------------------------------------------------------
		private Axis2Placement m_Position;
		public Axis2Placement Position
		{
			get { return m_Position; }
			// Places the surface's local frame. The setter accepts null.
			set { m_Position = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public ElementarySurface()
			: base()
		{
			cadType = CadGeometryType.IfcElementarySurface;
			// Each surface gets its own default placement. Plane and other subclasses inherit it.
			Position = new Axis2Placement();
		}

		//-------------------------------------------------------------------------------------------------
		public ElementarySurface(ElementarySurface clone)
			: base(clone)
		{
			// A null position stays null. Otherwise the placement is deep-copied so that the two
			// surfaces never share a frame.
			if (clone.Position != null)
				Position = (Axis2Placement)clone.Position.Clone();
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Overridden in subclasses so that the surface type survives cloning.
			return new ElementarySurface(this);

		}
		#endregion
	}
}
