using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// Element is a well defined identifiable part of a construction. The IfcElement is an abstract entity which inherits its functionality from IfcProduct and defines the objectified relationship with the IfcMaterial. 
    /// The IfcElement is used as a common abstraction for concrete building elements (IfcBuildingElement), physical distribution elements (IfcDistributionFlowElement) and other physical, but not building related elements. 
    /// Examples of such other physical element types are 2D-FEM and 3D-FEM elements, whose formulation is independent of building domain.
	/// </summary>
	[XmlInclude (typeof(BuildingElement))]
	[XmlInclude (typeof(ElementComponent))]
	[XmlInclude (typeof(FeatureElement))]
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class Element : Product
	{
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public Element()
			: base()
		{
			// Only the tag is set. All other state comes from Product.
			cadType = CadGeometryType.IfcElement;
		}

		//-------------------------------------------------------------------------------------------------
		public Element(Element clone)
			: base(clone)
		{
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Each subclass overrides this method. Otherwise a copy would come back as a bare
			// Element.
			return new Element(this);

		}
		#endregion
	}
}
