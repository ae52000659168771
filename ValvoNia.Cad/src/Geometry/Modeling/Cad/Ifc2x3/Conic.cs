using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
    /// A conic is a degree two curve in a two-dimensional space. It is either an ellipse or a special form of an ellipse, a circle. 
    /// Conics is the geometrically most simple elementary curve, defined as a single ellipse. 
    /// It has no parameter range.
	/// </summary>
	[XmlInclude (typeof(Circle))]
	[XmlInclude (typeof(Ellipse))]
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class Conic : Curve
	{
		//-------------------------------------------------------------------------------------------------
		private Axis2Placement m_Position;
		public Axis2Placement Position
		{
			get { return m_Position; }
			// The placement defines the conic's local frame. Subclasses such as Ellipse measure
			// their axes in this frame.
			set { m_Position = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public Conic()
			: base()
		{
			cadType = CadGeometryType.IfcConic;
			// Defaults to a fresh placement, so each new conic has its own frame object instead of
			// a shared one.
			Position = new Axis2Placement();
		}

		//-------------------------------------------------------------------------------------------------
		public Conic(Conic clone)
			: base(clone)
		{
			// A null position stays null in the copy. Otherwise the placement is deep-copied so
			// that the two conics never share it.
			if (clone.Position != null)
				Position = (Axis2Placement)clone.Position.Clone();
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// A subclass (Circle, Ellipse) overrides this method. Otherwise a clone would lose its
			// radius or axes.
			return new Conic(this);

		}
		#endregion
	}
}
