/*
 * Sets up AutoMapper conversions between the VehicleClass domain model, its database entity and
 * the VehicleClassLink wrapper. Entity-to-link builds the wrapper by hand and maps the entity into
 * Data with the same mapper. Link-to-entity flattens Data back onto the entity.
 */
using AutoMapper;
using NormeLin.VehicleClasses;
using ZalneBex.Default.Entities.Shipping.VehicleClass;

namespace NormeLin.Services.DataBase.VehicleClasses;

public class VehicleClassEntityMapper : Profile
{
    public VehicleClassEntityMapper() : base()
    {
        CreateMap<VehicleClass, VehicleClassEntity>();

        CreateMap<VehicleClassEntity, VehicleClass>();

        // Action is always DomainAction.None here, and the id and audit fields are copied straight
        // from the entity.
        CreateMap<VehicleClassEntity, VehicleClassLink>()
            .ConvertUsing((source, dest, context) => new VehicleClassLink
            {
                Action = DomainAction.None,
                Id = source.Id,
                Data = context.Mapper.Map<VehicleClass>(source),
                CreationDate = source.CreationDate,
                ModificationDate = source.ModificationDate,
                CreationUserId = source.CreationUserId,
                ModificationUserId = source.ModificationUserId
            });

        // Id, dates and user ids are never taken from the link, so mapping onto an existing entity
        // keeps its own values. Other members come from Data through IncludeMembers.
        CreateMap<VehicleClassLink, VehicleClassEntity>()
            .ForMember(x => x.Id, opt => opt.Ignore())
            .ForMember(x => x.CreationDate, opt => opt.Ignore())
            .ForMember(x => x.ModificationDate, opt => opt.Ignore())
            .ForMember(x => x.CreationUserId, opt => opt.Ignore())
            .ForMember(x => x.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(x => x.Data);
    }
}
