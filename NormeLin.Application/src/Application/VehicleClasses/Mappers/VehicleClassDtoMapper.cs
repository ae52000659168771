using AutoMapper;

using NormeLin.HttpServices.VehicleClasses.Dto;
using NormeLin.Services.DataBase.VehicleClasses;
using NormeLin.VehicleClasses;

namespace NormeLin.Application.VehicleClasses.Mappers
{
	public class VehicleClassDtoMapper : Profile
	{
		public VehicleClassDtoMapper()
		{
			// The whole DTO becomes the link's Data, so the link's other members are left to
			// matching names.
			CreateMap<DataVehicleClassDto, VehicleClassLink>()
				.ForMember(x => x.Data, expression => expression.MapFrom(x => x));

			// VehicleClass <-> DataVehicleClassDto (the link's Data), VehicleClass -> VehicleClassDto, and the link to the
			// response through its Data (as the treatment maps)
			CreateMap<VehicleClass, DataVehicleClassDto>().ReverseMap();
			CreateMap<VehicleClass, VehicleClassDto>();
			CreateMap<VehicleClassLink, VehicleClassDto>()
				.IncludeMembers(s => s.Data);
		}
	}
}
