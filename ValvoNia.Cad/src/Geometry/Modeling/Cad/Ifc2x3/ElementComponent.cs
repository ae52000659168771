using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
    /// An element component is an assembly within a construction. The constituent parts are constructed as an integral element within the construction. 
    /// A distinct purpose of an individual element component is not possible. 
    /// The element component can be an integral element of another element assembly.
	/// </summary>
	[XmlInclude (typeof(DiscreteAccessory))]
	[XmlInclude (typeof(Fastener))]
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class ElementComponent : Element
	{
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public ElementComponent()
			: base()
		{
			// Only the type tag is set. All other state is inherited.
			cadType = CadGeometryType.IfcElementComponent;
		}

		//-------------------------------------------------------------------------------------------------
		public ElementComponent(ElementComponent clone)
			: base(clone)
		{
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Overridden so that a clone keeps the ElementComponent type.
			return new ElementComponent(this);

		}
		#endregion
	}
}
