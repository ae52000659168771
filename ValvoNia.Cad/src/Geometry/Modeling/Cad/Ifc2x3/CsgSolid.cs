using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
    /// A CSG (Constructive Solid Geometry) solid is a boolean tree operation in the form of binary tree expression. 
    /// The binary tree operands are either of type CSG primitive (leavies) or of type csg solid (branches).
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class CsgSolid : SolidModel
	{
		#region Attributes
		//-------------------------------------------------------------------------------------------------
		private GeometricRepresentationItem m_TreeRootExpression;
		public GeometricRepresentationItem TreeRootExpression
		{
			get { return m_TreeRootExpression; }
			// Typed loosely, so either a primitive leaf or a nested CsgSolid branch can be the
			// root. No check restricts it to those two.
			set { m_TreeRootExpression = value; }
		}
		#endregion

		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public CsgSolid()
			: base()
		{
			cadType = CadGeometryType.IfcCsgSolid;
			// Unlike the other types, a new solid has no default root. Callers must handle a null
			// tree.
			TreeRootExpression = null;
		}

		//-------------------------------------------------------------------------------------------------
		public CsgSolid(CsgSolid clone)
			: base(clone)
		{
			// Cloning the root recursively copies the whole boolean tree through each node's
			// virtual Clone.
			if (clone.TreeRootExpression != null)
				TreeRootExpression = (GeometricRepresentationItem)clone.TreeRootExpression.Clone();
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			return new CsgSolid(this);

		}
		#endregion
	}
}
