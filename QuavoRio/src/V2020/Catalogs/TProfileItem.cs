/*
 * Serves as the shared base of the library and parametric profile wrappers. It reads profile data
 * by casting obj to the base Tekla ProfileItem type, and the subclass constructors fill obj with
 * their derived Tekla objects. All four properties are read-only. While obj is null they fall back
 * to null, an empty string, PROFILE_UNKNOWN_SUBTYPE or PROFILE_UNKNOWN. The three methods cast obj
 * unguarded and need it set.
 */
using System;
using System.Collections;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	[Serializable]
	public abstract class TProfileItem : QuavoRio.Api.Catalogs.TProfileItem
	{
		public override ArrayList aProfileItemParameters
		{
			get
			{
				if (obj != null)
				{
					// This returns the Tekla ArrayList itself; its elements are not wrapped here,
					// and TProfileItemParameter(object) is the wrapper for a parameter object.
					return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).aProfileItemParameters;
				}
				// This is null rather than an empty list, unlike TBoltItem.Lengths, so callers
				// must check before iterating.
				return null;
			}
		}

		public override string ParameterString
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).ParameterString;
				}
				return string.Empty;
			}
		}

		public override ProfileItemSubTypeEnum ProfileItemSubType
		{
			get
			{
				if (obj != null)
				{
					global::Tekla.Structures.Catalogs.ProfileItem.ProfileItemSubTypeEnum profileItemSubType = ((global::Tekla.Structures.Catalogs.ProfileItem)obj).ProfileItemSubType;
					string name = Enum.GetName(typeof(ProfileItemSubTypeEnum), profileItemSubType);
					if (!string.IsNullOrEmpty(name))
					{
						return (ProfileItemSubTypeEnum)Enum.Parse(typeof(ProfileItemSubTypeEnum), name);
					}
				}
				// A null obj falls through to this line.
				return ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
			}
		}

		public override ProfileItemTypeEnum ProfileItemType
		{
			get
			{
				if (obj != null)
				{
					return (ProfileItemTypeEnum)Enum.Parse(typeof(ProfileItemTypeEnum), Enum.GetName(typeof(ProfileItemTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItem)obj).ProfileItemType));
				}
				return ProfileItemTypeEnum.PROFILE_UNKNOWN;
			}
		}

		/// <summary>
		/// The parameterless constructor leaves obj unset; TLibraryProfileItem and
		/// TParametricProfileItem assign their own Tekla objects in their parameterless
		/// constructors.
		/// </summary>
		public TProfileItem()
		{
		}

		public TProfileItem(object obj)
			: base(obj)
		{
		}

		public override bool IsProfileUserDefined()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).IsProfileUserDefined();
		}

		public override bool IsProfileUserParametric()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).IsProfileUserParametric();
		}

		public override bool Select()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItem)obj).Select();
		}
	}
}
