using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// An opening element used to fill an opening in a wall or roof with a sliding or folding mechanism. 
    /// Open opening without any mechanism are also included. 
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class Door : BuildingElement
	{
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public Door()
			: base()
		{
			// Only the type tag is set. All data comes from BuildingElement.
			cadType = CadGeometryType.IfcDoor;
		}

		//-------------------------------------------------------------------------------------------------
		public Door(Door clone)
			: base(clone)
		{
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Overridden so that cloning keeps the Door type.
			return new Door(this);

		}
		#endregion
	}
}
