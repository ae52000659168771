/*
 * Models a topological edge as a start vertex and an end vertex, and the XmlInclude attributes let
 * EdgeCurve, OrientedEdge and Subedge be serialized where Edge is declared. The default
 * constructor creates two separate Vertex objects, and the copy constructor clones each endpoint
 * on its own. As a result, object identity is not kept when copying: if the source's start and end
 * are the same Vertex, or if vertices are shared between edges, the copies get distinct vertices.
 */
using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
    /// Edge is a uni-dimensional element within topology which has a start vertex and an end vertex. 
    /// Each edge represents a junction with two or more faces and / or faces.
	/// </summary>
	[XmlInclude (typeof(EdgeCurve))]
	[XmlInclude (typeof(OrientedEdge))]
	[XmlInclude (typeof(Subedge))]
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class Edge : TopologicalRepresentationItem
	{
		//-------------------------------------------------------------------------------------------------
		private Vertex m_EdgeStart;
		public Vertex EdgeStart
		{
			get { return m_EdgeStart; }
			set { m_EdgeStart = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private Vertex m_EdgeEnd;
		public Vertex EdgeEnd
		{
			get { return m_EdgeEnd; }
			set { m_EdgeEnd = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public Edge()
			: base()
		{
			cadType = CadGeometryType.IfcEdge;
			// The start and end are two different instances, so changing one default endpoint
			// never changes the other.
			EdgeStart = new Vertex();
			EdgeEnd = new Vertex();
		}

		//-------------------------------------------------------------------------------------------------
		public Edge(Edge clone)
			: base(clone)
		{
			// Each endpoint is cloned only when it is non-null; a null endpoint in the source
			// stays null in the copy.
			if (clone.EdgeStart != null)
				EdgeStart = (Vertex)clone.EdgeStart.Clone();
			if (clone.EdgeEnd != null)
				EdgeEnd = (Vertex)clone.EdgeEnd.Clone();
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Subclasses override Clone with their own copy constructors, which chain to this one,
			// so the endpoints are copied for every edge type.
			return new Edge(this);

		}
		#endregion
	}
}
