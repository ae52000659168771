using System.Collections.ObjectModel;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base.Profile
{
	/// <summary>
	/// Written here: no part held it. The dimensions of a profile category in the order GetDimList adds
	/// them, keyed by dimension (callers read it as a Collection of ProfileDimDescription).
	/// </summary>
	public class ProfileDimDescriptionList : KeyedCollection<ProfileDim, ProfileDimDescription>
	{
		protected override ProfileDim GetKeyForItem(ProfileDimDescription item)
		{
			return item.Dim;
		}
	}
}
