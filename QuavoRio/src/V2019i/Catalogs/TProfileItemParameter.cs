/*
 * Wraps a Tekla Structures catalog ProfileItemParameter kept in the inherited obj field and
 * exposes its values through the API's TProfileItemParameter type. Each getter casts obj to the
 * Tekla type and reads the matching property, returning 0, INPUT_NONE or an empty string when obj
 * is null.
 */
using System;

namespace QuavoRio.V2019i.Catalogs
{
	[Serializable]
	public class TProfileItemParameter : QuavoRio.Api.Catalogs.TProfileItemParameter
	{
		public override int CrossSectionNumber
		{
			get
			{
				if (obj == null)
				{
					return 0;
				}
				return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).CrossSectionNumber;
			}
		}

		public override QuavoRio.Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum ParameterUnitType
		{
			get
			{
				if (obj == null)
				{
					return QuavoRio.Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum.INPUT_NONE;
				}
				// The unit type is converted through a member name: GetName yields a name, and
				// Parse turns it into the API enum value.
				return (QuavoRio.Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum)Enum.Parse(typeof(QuavoRio.Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum), Enum.GetName(typeof(QuavoRio.Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).ParameterUnitType));
			}
		}

		public override string Property
		{
			get
			{
				if (obj == null)
				{
					return string.Empty;
				}
				return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Property;
			}
		}

		public override string Symbol
		{
			get
			{
				if (obj == null)
				{
					return string.Empty;
				}
				return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Symbol;
			}
		}

		public override double Value
		{
			get
			{
				if (obj == null)
				{
					return 0.0;
				}
				return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Value;
			}
		}

		public TProfileItemParameter()
		{
			// A fresh Tekla object is created here, so the getters read its values instead of the
			// null defaults.
			obj = new global::Tekla.Structures.Catalogs.ProfileItemParameter();
		}

		/// <summary>
		/// The getters cast obj to ProfileItemParameter, so the object passed here should be of
		/// that type.
		/// </summary>
		public TProfileItemParameter(object obj)
			: base(obj)
		{
		}
	}
}
