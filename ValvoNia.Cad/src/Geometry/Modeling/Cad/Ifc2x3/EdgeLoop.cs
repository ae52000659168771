using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
    /// Edge loop is a type of loop made from oriented edges. 
    /// It describes a loop as a sequence of topological elements EDGE. 
    /// It is an ordered list of oriented edge elements. The attribute edge list is an ordered list of boundary-oriented edge elements that starts from, and ends at a common point to form the loop. 
    /// Neither the edges within the list nor the vertices shared between them are themselves ordered.
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class EdgeLoop : Loop
	{
		//-------------------------------------------------------------------------------------------------
		private List<OrientedEdge> m_EdgeList; 
		public List<OrientedEdge> EdgeList
		{
			get { return m_EdgeList; }
			// The order carries meaning: consecutive edges must meet, and the last edge must close
			// back to the first. Nothing here enforces that.
			set { m_EdgeList = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public EdgeLoop()
			: base()
		{
			cadType = CadGeometryType.IfcEdgeLoop;
			// Starts empty, not null. An empty list is not yet a closed loop.
			EdgeList = new List<OrientedEdge>();
		}

		//-------------------------------------------------------------------------------------------------
		public EdgeLoop(EdgeLoop clone)
			: base(clone)
		{
			// A null list stays null in the copy.
			if (clone.EdgeList != null)
			{
				EdgeList = new List<OrientedEdge>();
				// The order is kept. Each oriented edge is cloned on its own, so the copy shares
				// no edge objects with the source.
				foreach(OrientedEdge edge in clone.EdgeList)
					EdgeList.Add((OrientedEdge)edge.Clone());
			}
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			return new EdgeLoop(this);

		}
		#endregion
	}
}
