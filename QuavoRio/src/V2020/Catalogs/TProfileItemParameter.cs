/*
 * Exposes one Tekla ProfileItemParameter read-only. CrossSectionNumber, ParameterUnitType,
 * Property, Symbol and Value pass through, and while obj is null they fall back to 0, INPUT_NONE,
 * empty strings and 0.0. The wrapper has no setters, so an instance built by the parameterless
 * constructor only shows the initial values of the new Tekla object it wraps.
 */
using System;
using QuavoRio.Api.Catalogs;

namespace QuavoRio.V2020.Catalogs
{
	[Serializable]
	public class TProfileItemParameter : QuavoRio.Api.Catalogs.TProfileItemParameter
	{
		public override int CrossSectionNumber
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).CrossSectionNumber;
				}
				return 0;
			}
		}

		public override ParameterUnitTypeEnum ParameterUnitType
		{
			get
			{
				if (obj != null)
				{
					return (ParameterUnitTypeEnum)Enum.Parse(typeof(ParameterUnitTypeEnum), Enum.GetName(typeof(ParameterUnitTypeEnum), ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).ParameterUnitType));
				}
				return ParameterUnitTypeEnum.INPUT_NONE;
			}
		}

		public override string Property
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Property;
				}
				return string.Empty;
			}
		}

		public override string Symbol
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Symbol;
				}
				return string.Empty;
			}
		}

		public override double Value
		{
			get
			{
				if (obj != null)
				{
					return ((global::Tekla.Structures.Catalogs.ProfileItemParameter)obj).Value;
				}
				// A real parameter whose value is 0.0 reads the same as an unwrapped one, so obj
				// has to be checked to tell them apart.
				return 0.0;
			}
		}

		public TProfileItemParameter()
		{
			obj = new global::Tekla.Structures.Catalogs.ProfileItemParameter();
		}

		/// <summary>
		/// This wraps a Tekla parameter obtained elsewhere; the object goes unchanged to the base
		/// constructor.
		/// </summary>
		public TProfileItemParameter(object obj)
			: base(obj)
		{
		}
	}
}
