/*
 * Abstract base for the library and parametric profile wrappers, holding the members common to
 * every Tekla ProfileItem. Getters fall back to null, an empty string or an unknown enum value
 * when no item is wrapped. The methods cast obj directly and need one. Subclasses assign their own
 * Tekla item type to obj, and this class reads it as a ProfileItem.
 */
using System;
using System.Collections;
using QuavoRio.Api.Catalogs;
using Tekla.Structures.Catalogs;

namespace QuavoRio.V2019i.Catalogs;

[Serializable]
public abstract class TProfileItem : QuavoRio.Api.Catalogs.TProfileItem
{
	public override ArrayList aProfileItemParameters
	{
		get
		{
			if (obj == null)
			{
				// Unlike the other getters, this returns null rather than an empty value when no
				// item is wrapped.
				return null;
			}
			return ((ProfileItem)obj).aProfileItemParameters;
		}
	}

	public override string ParameterString
	{
		get
		{
			if (obj == null)
			{
				return string.Empty;
			}
			return ((ProfileItem)obj).ParameterString;
		}
	}

	public override ProfileItemSubTypeEnum ProfileItemSubType
	{
		get
		{
			if (obj == null)
			{
				return ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
			}
			ProfileItem.ProfileItemSubTypeEnum profileItemSubType = ((ProfileItem)obj).ProfileItemSubType;
			string text = Enum.GetName(typeof(ProfileItemSubTypeEnum), profileItemSubType);
			// A subtype with no name in the API enum gives a null or empty name and is reported as
			// PROFILE_UNKNOWN_SUBTYPE instead of being parsed.
			if (!string.IsNullOrEmpty(text))
			{
				return (ProfileItemSubTypeEnum)Enum.Parse(typeof(ProfileItemSubTypeEnum), text);
			}
			return ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
		}
	}

	public override ProfileItemTypeEnum ProfileItemType
	{
		get
		{
			if (obj == null)
			{
				return ProfileItemTypeEnum.PROFILE_UNKNOWN;
			}
			return (ProfileItemTypeEnum)Enum.Parse(typeof(ProfileItemTypeEnum), Enum.GetName(typeof(ProfileItemTypeEnum), ((ProfileItem)obj).ProfileItemType));
		}
	}

	public TProfileItem()
	{
	}

	public TProfileItem(object obj)
		: base(obj)
	{
	}

	public override bool IsProfileUserDefined()
	{
		return ((ProfileItem)obj).IsProfileUserDefined();
	}

	public override bool IsProfileUserParametric()
	{
		return ((ProfileItem)obj).IsProfileUserParametric();
	}

	public override bool Select()
	{
		return ((ProfileItem)obj).Select();
	}
}
