using AutoMapper;
using NormeLin.FunctionalFamilies;
using ZalneBex.Default.Entities.Common.FunctionalFamily;

namespace NormeLin.Services.DataBase.FunctionalFamilies;

/// <summary>
/// Written here: no part held it. Maps as the other catalogue mappers do (address types, countries); the
/// SP_T_FUNCT_FAM table keeps no audit columns, so the link takes none.
/// </summary>
public class FunctionalFamilyEntityMapper : Profile
{
    public FunctionalFamilyEntityMapper()
    {
        CreateMap<FunctionalFamily, FunctionalFamilyEntity>();

        CreateMap<FunctionalFamilyEntity, FunctionalFamily>();

        CreateMap<FunctionalFamilyEntity, FunctionalFamilyLink>().ConvertUsing((source, dest, context) =>
            new FunctionalFamilyLink() {
                Action = DomainAction.None,
                Id = source.Id,
                Data = context.Mapper.Map<FunctionalFamily>(source),
            }
        );

        CreateMap<FunctionalFamilyLink, FunctionalFamilyEntity>()
            .ForMember(entity => entity.Id, opt => opt.Ignore())
            .IncludeMembers(link => link.Data);
    }
}
