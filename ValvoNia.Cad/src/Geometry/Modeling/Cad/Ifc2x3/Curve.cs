using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// Curve is a one-dimensional manifold in 3D Euclidean space that provides a mapping from a subset of Real onto the 3D Euclidean space. 
    /// A Curve is infinitesimal in cross-section. Curves are always parameterised and bounded. 
    /// Simple Curves are line, circle, ellipse and are infinite curves, i.e. they have no end point. 
    /// Curves are connected together to form composite curve segments.
	/// </summary>
	[XmlInclude (typeof(BoundedCurve))]
	[XmlInclude (typeof(Line))]
	[XmlInclude (typeof(Conic))]
	[XmlInclude (typeof(OffsetCurve2D))]
	[XmlInclude (typeof(OffsetCurve3D))]
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class Curve : GeometricRepresentationItem
	{
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public Curve()
			: base()
		{
			// Each subclass constructor overwrites this tag with its own type after the base
			// constructor has run.
			cadType = CadGeometryType.IfcCurve;
		}

		//-------------------------------------------------------------------------------------------------
		public Curve(Curve clone)
			: base(clone)
		{
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// A plain Curve carries no geometry. Subclasses override this method to copy their own
			// geometry.
			return new Curve(this);

		}
		#endregion
	}
}
