using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
    /// An edge curve which is associated with a geometric curve and has a sense attached to it 
    /// to indicate whether its curve geometry is in the same sense as or opposite sense to it.Edge Curve contains an Edge Start and an Edge End at which it terminates. 
    /// Start and end of the curve are given by the corresponding vertices.
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class EdgeCurve : Edge
	{
		#region Attributes
		//-------------------------------------------------------------------------------------------------
		private Curve m_EdgeGeometry;
		public Curve EdgeGeometry
		{
			get { return m_EdgeGeometry; }
			// May be null. A new EdgeCurve has no geometry.
			set { m_EdgeGeometry = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private bool m_SameSense;
		public bool SameSense
		{
			get { return m_SameSense; }
			// True means the curve runs from EdgeStart to EdgeEnd. Note that it defaults to false
			// here, unlike CompositeCurveSegment.
			set { m_SameSense = value; }
		}
		#endregion

		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public EdgeCurve()
			: base()
		{
			cadType = CadGeometryType.IfcEdgeCurve;
			EdgeGeometry = null;
			// The start and end vertices come from the Edge base constructor.
			SameSense = false;
		}

		//-------------------------------------------------------------------------------------------------
		public EdgeCurve(EdgeCurve clone)
			: base(clone)
		{
			SameSense = clone.SameSense;
			// The geometry is cloned through its virtual Clone, so the curve subtype is kept in
			// the copy.
			if (clone.EdgeGeometry != null)
				EdgeGeometry = (Curve)clone.EdgeGeometry.Clone();
		}
		#endregion
		#region Public Functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			return new EdgeCurve(this);

		}
		#endregion
	}
}
