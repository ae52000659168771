using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
    /// An ellipse is a geometric curve in a Cartesian 2D or Cartesian 3D space. 
    /// It is defined by its major and minor axes. 
    /// If both axes are the same, then it is a special case of an ellipse, it is a circle. 
    /// The major axis can be described by an local Cartesian position ( semi axis 1 is hence determined ). 
    /// From this local Cartesian 2D or Cartesian 3D position, an ellipse in parametric form can be constructed.
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class Ellipse : Conic
	{
		//-------------------------------------------------------------------------------------------------
		private double m_semiAxis1;
		public double SemiAxis1
		{
			get { return m_semiAxis1; }
			// Measured along the x axis of the inherited Position. It is stored as given, and
			// nothing checks its sign or order.
			set { m_semiAxis1 = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private double m_semiAxis2;
		public double SemiAxis2
		{
			get { return m_semiAxis2; }
			// Measured along the perpendicular axis. When it equals SemiAxis1, the shape is a
			// circle, for example 2.0 and 2.0.
			set { m_semiAxis2 = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public Ellipse()
			: base()
		{
			cadType = CadGeometryType.IfcEllipse;
			SemiAxis1 = 0;
			// Both axes start at 0, so a new ellipse is degenerate until they are set.
			SemiAxis2 = 0;
		}

		//-------------------------------------------------------------------------------------------------
		public Ellipse(Ellipse clone)
			: base(clone)
		{
			// The inherited Position is deep-copied by the Conic base. Here only the two doubles
			// are copied.
			SemiAxis1 = clone.SemiAxis1;
			SemiAxis2 = clone.SemiAxis2;
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			return new Ellipse(this);

		}
		#endregion
	}
}
