/*
 * Defines the AutoMapper profile that converts vehicles between storage links and HTTP DTOs,
 * including both enum pairs in each direction; the update handler depends on the
 * DataVehicleDto-to-VehicleLink and VehicleLink-to-VehicleDto maps.
 */
using AutoMapper;
using GarteVia.Core.SqlData.Dto;
using NormeLin.HttpServices.Vehicles.Dto;
using NormeLin.Services.DataBase.Vehicles;
using NormeLin.Vehicles;

namespace NormeLin.Application.Vehicles.Mappers
{
	/// <summary>
	/// To add your own rules, Create a Profile and inherit from this class and add your class to the program
	/// </summary>
	public class VehicleDtoMapper : Profile
	{
		public VehicleDtoMapper()
		{
			// Null source collections stay null in the destination instead of becoming empty
			// collections.
			AllowNullCollections = true;

			// Each enum pair converts through AsEnum instead of AutoMapper's own enum mapping.
			CreateMap<VehicleLink.AdditionalProperties, VehicleAdditionalPropertiesDto>()
				.ConvertUsing((src, ctx) => src.AsEnum<VehicleAdditionalPropertiesDto>());

			CreateMap<VehicleAdditionalPropertiesDto, VehicleLink.AdditionalProperties>()
				.ConvertUsing((src, ctx) => src.AsEnum<VehicleLink.AdditionalProperties>());

			CreateMap<VehicleLink.ExpandLinks, VehicleExpandLinksDto>()
				.ConvertUsing((src, ctx) => src.AsEnum<VehicleExpandLinksDto>());

			CreateMap<VehicleExpandLinksDto, VehicleLink.ExpandLinks>()
				.ConvertUsing((src, ctx) => src.AsEnum<VehicleLink.ExpandLinks>());

			CreateMap<Vehicle, VehicleDto>();

			// Members of Data are flattened onto the DTO, and AdditionalProperties comes from
			// GetAllAdditionalProperties instead of a member with the same name.
			CreateMap<VehicleLink, VehicleDto>()
				.IncludeMembers(x => x.Data)
				.ForMember(x => x.AdditionalProperties, opt => opt.MapFrom(x => x.GetAllAdditionalProperties()));

			CreateMap<DataVehicleDto, Vehicle>();

			// The whole DTO becomes Data, which relies on the DataVehicleDto-to-Vehicle map above.
			CreateMap<DataVehicleDto, VehicleLink>()
				.ForMember(x => x.Data, opt => opt.MapFrom(x => x));
		}
	}
}
