/*
 * Registers AutoMapper maps between the Vehicle domain model, the VehicleEntity storage record and
 * the VehicleLink wrapper. The entity-to-link map builds each link by hand, and the link-to-entity
 * map flattens the link's Data back onto the entity.
 */
using AutoMapper;
using NormeLin.Vehicles;
using ZalneBex.Default.Entities.Shipping.Vehicle;

namespace NormeLin.Services.DataBase.Vehicles;

public class VehicleEntityMapper : Profile
{
    public VehicleEntityMapper()
    {
        CreateMap<Vehicle, VehicleEntity>();
        CreateMap<VehicleEntity, Vehicle>();
        // Action is set to DomainAction.None, and Data reuses the VehicleEntity-to-Vehicle map
        // above through context.Mapper.
        CreateMap<VehicleEntity, VehicleLink>()
            .ConvertUsing((source, dest, context) => new VehicleLink
            {
                Action = DomainAction.None,
                Id = source.Id,
                Data = context.Mapper.Map<Vehicle>(source),
                CreationDate = source.CreationDate,
                ModificationDate = source.ModificationDate,
                CreationUserId = source.CreationUserId,
                ModificationUserId = source.ModificationUserId
            });
        // Id and the four audit members are ignored, so mapping onto an existing entity leaves
        // their stored values in place. IncludeMembers takes the remaining entity members from
        // Data.
        CreateMap<VehicleLink, VehicleEntity>()
            .ForMember(x => x.Id, opt => opt.Ignore())
                .ForMember(x => x.CreationDate, opt => opt.Ignore())
                .ForMember(x => x.ModificationDate, opt => opt.Ignore())
                .ForMember(x => x.CreationUserId, opt => opt.Ignore())
                .ForMember(x => x.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(x => x.Data);
    }
}
