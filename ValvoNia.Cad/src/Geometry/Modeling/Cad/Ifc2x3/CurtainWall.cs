using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// Curtain wall for weather protection, either storey height or multi-story height with a supporting structure. 
    /// Curtain walls are part of the building envelope. 
    /// Concrete curtain walls are excluded.
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class CurtainWall : BuildingElement
	{
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public CurtainWall()
			: base()
		{
			// The type tag is the only state this class adds. All data comes from BuildingElement.
			cadType = CadGeometryType.IfcCurtainWall;
		}

		//-------------------------------------------------------------------------------------------------
		public CurtainWall(CurtainWall clone)
			: base(clone)
		{
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Overridden so that a clone made through a base reference stays a CurtainWall.
			return new CurtainWall(this);

		}
		#endregion
	}
}
