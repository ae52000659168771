using AutoMapper;
using NormeLin.Toolings;
using ZalneBex.Default.Entities.Common.Tooling;

namespace NormeLin.Services.DataBase.Toolings;

/// <summary>
/// Written here (the tooling service maps its entities to links and no profile held the maps), as the location
/// mapper's: the tooling's columns to and from the domain tooling (its correlation through
/// ToolingCorrelationEntityMapper), the link's id and audit columns from the entity; a link mapped back never writes
/// the key or the audit columns.
/// </summary>
public class ToolingEntityMapper : Profile
{
    public ToolingEntityMapper()
    {
        CreateMap<Tooling, ToolingEntity>();
        CreateMap<ToolingEntity, Tooling>();

        CreateMap<ToolingEntity, ToolingLink>().ConvertUsing((source, _, context) => new ToolingLink
        {
            Action = DomainAction.Unchanged,
            Id = source.Id,
            Data = context.Mapper.Map<Tooling>(source),
            CreationDate = source.CreationDate,
            ModificationDate = source.ModificationDate,
            CreationUserId = source.CreationUserId,
            ModificationUserId = source.ModificationUserId
        });

        CreateMap<ToolingLink, ToolingEntity>()
            .ForMember(x => x.Id, opt => opt.Ignore())
            .ForMember(x => x.CreationDate, opt => opt.Ignore())
            .ForMember(x => x.ModificationDate, opt => opt.Ignore())
            .ForMember(x => x.CreationUserId, opt => opt.Ignore())
            .ForMember(x => x.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(x => x.Data);
    }
}
