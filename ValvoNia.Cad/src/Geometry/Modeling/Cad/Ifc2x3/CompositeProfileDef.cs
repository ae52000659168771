using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvavel;
using ValvoNia;

//-----------------------------------------------------------------------------------------------------
namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
	//=====================================================================================================================
	/// <summary>
    /// A composite profile (possibly disconnected areas, like one area being shifted) specification is a collection of profiles. 
    /// The defined profiles are to be combined together into the resulting profile, either in one connected region, or as a set of disconnected areas.
	/// </summary>
	[XmlRoot(Namespace = "Cad.Ifc2x3")]
	public class CompositeProfileDef : ProfileDef
	{
		//-------------------------------------------------------------------------------------------------
		private string m_Label;
		public string Label
		{
			get { return m_Label; }
			// The label may be null. The default constructor sets it to null on purpose.
			set { m_Label = value; }
		}

		//-------------------------------------------------------------------------------------------------
		private List<ProfileDef> m_Profiles;
		public List<ProfileDef> Profiles
		{
			get { return m_Profiles; }
			// Replacing the list swaps the reference, and the old list is not copied.
			set { m_Profiles = value; }
		}
		#region Constructors
		//-------------------------------------------------------------------------------------------------
		public CompositeProfileDef()
			: base()
		{
			cadType = CadGeometryType.IfcCompositeProfileDef;
			Label = null;
			// Starts as an empty list, not null. An empty composite is therefore a legal state.
			Profiles = new List<ProfileDef>();
		}

		//-------------------------------------------------------------------------------------------------
		public CompositeProfileDef(CompositeProfileDef clone)
			: base(clone)
		{
			// string.Clone returns the same instance. Because strings are immutable, sharing it is
			// harmless.
			if (clone.Label != null)
				Label = (string)clone.Label.Clone();
			// A null source list leaves the copy's list null instead of turning it into an empty
			// list. Null and empty therefore stay distinct after copying.
			if (clone.Profiles != null)
			{
				Profiles = new List<ProfileDef>();
				// Each member profile is deep-copied. The order is kept, and so are duplicate
				// entries, which become separate copies.
				foreach (ProfileDef profileDef in clone.Profiles)
					Profiles.Add((ProfileDef)profileDef.Clone());
			}
		}
		#endregion
		#region Public functions
		//-------------------------------------------------------------------------------------------------
		public override object Clone()
		{
			return new CompositeProfileDef(this);

		}
		#endregion
	}
}
