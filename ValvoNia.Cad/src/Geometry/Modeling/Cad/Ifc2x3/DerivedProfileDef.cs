/*
 * Pairs a parent profile with a 2D Cartesian transformation operator, plus an optional label. The
 * default constructor leaves the label null but gives the parent profile and the operator fresh
 * instances, so both start out non-null. The copy constructor clones the operator and the parent
 * independently, each only when the source value is non-null; otherwise the copy's field stays
 * null. Clone delegates to that copy constructor.
 */
using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
	/// A derived profile (a new profiles having a different position) definition is a profile that is derived from its parent profile by modifying the 2D coordinate space. 
    /// Using this operator, an arbitrary orientation can be applied onto the profile.
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class DerivedProfileDef : ProfileDef
	{
		//-------------------------------------------------------------------------------------------------
		private string m_Label;
		public string Label
		{
			get { return m_Label; }
			set { m_Label = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private ProfileDef m_ParentProfile;
		public ProfileDef ParentProfile
		{
			get { return m_ParentProfile; }
			set { m_ParentProfile = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private CartesianTransformationOperator2D m_Operator;
		public CartesianTransformationOperator2D Operator
		{
			get { return m_Operator; }
			set { m_Operator = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public DerivedProfileDef()
			: base()
		{
			cadType = CadGeometryType.IfcDerivedProfileDef;
			Label = null;
			// The default parent is a plain ProfileDef, not null, so code reading ParentProfile on
			// a new instance gets an object rather than an exception.
			ParentProfile = new ProfileDef();
			Operator = new CartesianTransformationOperator2D();
		}

		//-------------------------------------------------------------------------------------------------
		public DerivedProfileDef(DerivedProfileDef clone)
			: base(clone)
		{
			// String.Clone returns the same instance, so the label is shared with the source;
			// strings are immutable, so this sharing cannot leak changes between the two.
			if (clone.Label != null)
				Label = (string)clone.Label.Clone();
			if (clone.Operator != null)
				Operator = (CartesianTransformationOperator2D)clone.Operator.Clone();
			// Clone is virtual, so the copied parent keeps the runtime subclass of the source's
			// parent, and its subclass data are copied along with it.
			if (clone.ParentProfile != null)
				ParentProfile = (ProfileDef)clone.ParentProfile.Clone();
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			return new DerivedProfileDef(this);

		}
		#endregion
	}
}
