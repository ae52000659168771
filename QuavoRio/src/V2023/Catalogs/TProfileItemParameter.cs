/*
 * Exposes one library ProfileItemParameter, held in obj, through read-only Api properties. When
 * obj is null, each getter falls back: 0 for CrossSectionNumber and Value, an empty string for
 * Property and Symbol, and INPUT_NONE for the unit type. The default constructor creates a new
 * library parameter, and the object constructor wraps an existing one.
 */
using System;
using Api=QuavoRio.Api;

namespace QuavoRio.V2023.Catalogs
{
	/// <summary>
	/// Summary description for TProfileItemParameter.
	/// </summary>
	[Serializable]
	public class TProfileItemParameter
		:Api.Catalogs.TProfileItemParameter
	{
		public override int CrossSectionNumber
		{
			get 
			{
				return (null!=this.obj)	
					? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).CrossSectionNumber
					: 0;
			}
		}
		public override Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum ParameterUnitType
		{
			get 
			{
				// Maps by number: the name of the Api member whose value equals the library value
				// is parsed into the Api enum. If no Api member has that number, GetName gives
				// null and Parse throws.
				return (null!=this.obj)	
					? (Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum)System.Enum.Parse(typeof(Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum),
							System.Enum.GetName(typeof(Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum),
								((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).ParameterUnitType))
					: Api.Catalogs.TProfileItemParameter.ParameterUnitTypeEnum.INPUT_NONE;
			}
		}
		public override string Property
		{
			get 
			{
				return (null!=this.obj)	
					? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).Property
					: string.Empty;
			}
		}
		public override string Symbol
		{
			get 
			{
				return (null!=this.obj)	
					? ((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).Symbol
					: string.Empty;
			}
		}
		public override double Value
		{
			get 
			{
				return (null!=this.obj)	
					?((global::Tekla.Structures.Catalogs.ProfileItemParameter)this.obj).Value
					:0;
			}
		}
		public TProfileItemParameter()
		{
			this.obj = new global::Tekla.Structures.Catalogs.ProfileItemParameter();
		}
		public TProfileItemParameter(object obj)
			:base(obj)
		{
		}
	}
}
