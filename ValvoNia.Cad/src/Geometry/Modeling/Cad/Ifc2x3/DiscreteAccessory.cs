using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// A discrete accessory consists of a number of discrete pieces which are used as an integral (structural) element of a construction. 
    /// Examples of discrete accessories are nuts and bolts, which fasten structural components together.
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class DiscreteAccessory : ElementComponent
	{
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public DiscreteAccessory()
			: base()
		{
			// Only the type tag is set. All other state is inherited from ElementComponent.
			cadType = CadGeometryType.IfcDiscreteAccessory;
		}

		//-------------------------------------------------------------------------------------------------
		public DiscreteAccessory(DiscreteAccessory clone)
			: base(clone)
		{
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Overridden so that a copy through a base reference keeps the DiscreteAccessory type.
			return new DiscreteAccessory(this);

		}
		#endregion
	}
}
