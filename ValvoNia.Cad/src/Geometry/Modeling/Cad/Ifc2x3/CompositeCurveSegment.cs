using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// A composite curve segment is usually part of the boundary of a composite curve.
	/// A curve segment has the attributes that define how to treat the transition from the end of a curve segment to the beginning of the following curve segment. 
	/// It has a transition code to pass on whether a kink or a discontinuity is allowed at the connection between two adjacent segments. 
	/// Additionally, the transformation itself is described by a flag whether the parent curve shall be used in the same sense as the curve is related to the composite curve segment. 
	/// Attention shall be paid, that the parent curve itself shall be of geometry type bounded curve.
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class CompositeCurveSegment : GeometricRepresentationItem
	{
		//-------------------------------------------------------------------------------------------------
		private TransitionCode m_Transition;
		public TransitionCode Transition
		{
			get { return m_Transition; }
			// Stored as given, with no check that the code value fits the segment's neighbours. A
			// new segment starts as CONTINUOUS.
			set { m_Transition = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private bool m_SameSense;
		public bool SameSense
		{
			get { return m_SameSense; }
			// True means the parent curve is traversed in its own direction. False means it is
			// traversed in reverse. A new segment starts as true.
			set { m_SameSense = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private Curve m_ParentCurve;
		public Curve ParentCurve
		{
			get { return m_ParentCurve; }
			// The setter accepts null. The copy constructor tolerates a null parent and then
			// leaves the copy's parent as null.
			set { m_ParentCurve = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public CompositeCurveSegment()
			: base()
		{
			cadType = CadGeometryType.IfcCompositeCurveSegment;
			Transition = TransitionCode.CONTINUOUS;
			SameSense = true;
			// A new segment gets a plain Curve rather than null, so readers of a fresh instance
			// need no null check.
			ParentCurve = new Curve();
		}

		//-------------------------------------------------------------------------------------------------
		public CompositeCurveSegment(CompositeCurveSegment clone)
			: base(clone)
		{
			SameSense = clone.SameSense;
			Transition = clone.Transition;
			// The parent curve is cloned through its virtual Clone, so a subclass such as an
			// ellipse keeps its runtime type in the copy.
			if (clone.ParentCurve != null)
				ParentCurve = (Curve)clone.ParentCurve.Clone();
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			// Clone is overridden in every type, so a copy made through the base reference still
			// has the full derived type.
			return new CompositeCurveSegment(this);

		}
		#endregion
	}
}
