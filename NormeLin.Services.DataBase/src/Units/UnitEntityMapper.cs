/*
 * AutoMapper profile that converts between the Unit model, UnitEntity and the UnitLink wrapper.
 * Unit and UnitEntity map both ways by member-name convention, and the link maps are built on top
 * of them.
 */
using NormeLin.Units;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Unit;
using AutoMapper;

namespace NormeLin.Services.DataBase.Units;

public class UnitEntityMapper : Profile
{
    public UnitEntityMapper()
    {
        CreateMap<Unit, UnitEntity>();
        CreateMap<UnitEntity, Unit>();
                // The nested Map call relies on the UnitEntity-to-Unit map registered above to
                // fill Data, while Id and the audit fields are copied straight from the entity.
                CreateMap<UnitEntity, UnitLink>()
            .ConvertUsing((source, dest, context) => new UnitLink
            {
                Action = DomainAction.None,
                Id = source.Id,
                Data = context.Mapper.Map<Unit>(source),
                CreationDate = source.CreationDate,
                ModificationDate = source.ModificationDate,
                CreationUserId = source.CreationUserId,
                ModificationUserId = source.ModificationUserId
            });

        // Key and audit columns are ignored so mapping a link onto an entity leaves them
        // unchanged; IncludeMembers fills the remaining entity members from Data.
        CreateMap<UnitLink, UnitEntity>()
            .ForMember(x => x.Id, opt => opt.Ignore())
            .ForMember(x => x.CreationDate, opt => opt.Ignore())
            .ForMember(x => x.ModificationDate, opt => opt.Ignore())
            .ForMember(x => x.CreationUserId, opt => opt.Ignore())
            .ForMember(x => x.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(x => x.Data);
    }
}
