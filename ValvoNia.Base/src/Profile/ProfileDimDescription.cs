using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Profile
{
	/// <summary>
	/// Written here: no part held it. One dimension a profile category accepts, as ProfileHelper.GetDimList
	/// builds it: (dim, allowNegativeValue, editable, canBeImport).
	/// </summary>
	public class ProfileDimDescription
	{
		public ProfileDimDescription(ProfileDim dim, bool allowNegativeValue, bool editable, bool canBeImport)
		{
			Dim = dim;
			AllowNegativeValue = allowNegativeValue;
			Editable = editable;
			CanBeImport = canBeImport;
		}

		public ProfileDim Dim { get; }

		public bool AllowNegativeValue { get; }

		public bool Editable { get; }

		/// <summary>
		/// False for a dimension that HaveSameDim skips when comparing for an import.
		/// </summary>
		public bool CanBeImport { get; }
	}
}
