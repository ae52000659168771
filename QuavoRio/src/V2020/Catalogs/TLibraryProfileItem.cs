/*
 * Adds ProfileName and a name-based Select on top of TProfileItem for library profiles. It casts
 * obj to the Tekla LibraryProfileItem. The shared profile members come from TProfileItem, which
 * casts the same obj to the base Tekla ProfileItem type.
 */
using System;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	[Serializable]
	public class TLibraryProfileItem : TProfileItem, ILibraryProfileItem, IProfileItem, QuavoRio.Api.ITekla
	{
		public string ProfileName
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.LibraryProfileItem)obj).ProfileName;
				}
				return string.Empty;
			}
			set
			{
				if (obj != null)
				{
					((global::Tekla.Structures.Catalogs.LibraryProfileItem)obj).ProfileName = value;
				}
			}
		}

		public TLibraryProfileItem()
		{
			obj = new global::Tekla.Structures.Catalogs.LibraryProfileItem();
		}

		/// <summary>
		/// The parameter named assembly is only the wrapped object, handed unchanged to the
		/// TProfileItem constructor.
		/// </summary>
		public TLibraryProfileItem(object assembly)
			: base(assembly)
		{
		}

		public bool Select(string profileName)
		{
			// The bool is whatever the wrapped Select returns; with no null guard, this call needs
			// a non-null obj.
			return ((global::Tekla.Structures.Catalogs.LibraryProfileItem)obj).Select(profileName);
		}
	}
}
