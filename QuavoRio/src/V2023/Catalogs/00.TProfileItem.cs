/*
 * Connects the Api profile item to the library ProfileItem held in obj, as the shared base for the
 * library and parametric profile wrappers. The properties check obj first and fall back to null,
 * an empty string or an unknown enum member, while the methods cast obj directly and so need an
 * item to be wrapped. Both enum properties convert by numeric value: GetName finds the Api member
 * with the library value's number and Parse turns that name back into the Api enum, so the two
 * enums must agree on numbers, not names.
 */
using System;
using System.Collections;

using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TProfileItem.
	/// </summary>
	[Serializable()]
	public abstract class TProfileItem 
		: QuavoRio.Api.Catalogs.TProfileItem
	{
			public override ArrayList aProfileItemParameters
			{
				get	
				{
					return (null!=this.obj)
								? ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).aProfileItemParameters
								: null;
				}
			}
			public override string ParameterString
			{
				get	
				{
					return (null!=this.obj)
								? ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).ParameterString
								: string.Empty;
				}
			}
			/// <summary>
			/// Leaves obj unset; the library and parametric subclasses create their own library
			/// item in their default constructors.
			/// </summary>
			public TProfileItem()
		{
		}
			public TProfileItem(object obj)
			:base(obj)
		{
		}

			public override bool IsProfileUserDefined()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).IsProfileUserDefined();
		}
			public override bool IsProfileUserParametric()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).IsProfileUserParametric();
		}
			public override bool Select()
		{
			return ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).Select();
		}
			public override Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum ProfileItemSubType
		{
			get
			{
				global::Tekla.Structures.Catalogs.ProfileItem.ProfileItemSubTypeEnum subtype;
				string enumString;
				// A library value with no Api member of the same number gives a null name, which
				// returns PROFILE_UNKNOWN_SUBTYPE before Parse is reached.
				return (null!=this.obj)
							? !string.IsNullOrEmpty(enumString = System.Enum.GetName(typeof(Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum),
								subtype = ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).ProfileItemSubType))
								? (Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum)System.Enum.Parse(typeof(Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum), enumString)
								: Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE
							: Api.Catalogs.TProfileItem.ProfileItemSubTypeEnum.PROFILE_UNKNOWN_SUBTYPE;
			}
		}
			public override Api.Catalogs.TProfileItem.ProfileItemTypeEnum ProfileItemType
		{
			get
			{
				global::Tekla.Structures.Catalogs.ProfileItem.ProfileItemTypeEnum type;
				return (null!=this.obj)
							?(Api.Catalogs.TProfileItem.ProfileItemTypeEnum)System.Enum.Parse(typeof(Api.Catalogs.TProfileItem.ProfileItemTypeEnum),
							System.Enum.GetName(typeof(Api.Catalogs.TProfileItem.ProfileItemTypeEnum),
							type = ((global::Tekla.Structures.Catalogs.ProfileItem)this.obj).ProfileItemType))
							:Api.Catalogs.TProfileItem.ProfileItemTypeEnum.PROFILE_UNKNOWN;

			}
		}
		}
}
