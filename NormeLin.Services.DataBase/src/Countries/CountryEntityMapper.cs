/*
 * Registers AutoMapper conversions between Country data, stored CountryEntity rows and CountryLink
 * wrappers. Entity to link builds a new link with Action None, copies the id and audit fields, and
 * fills Data by mapping the entity to Country. Link to entity takes its values from Data and
 * leaves the id and audit fields alone.
 */
using AutoMapper;
using NormeLin.Countries;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Country;

namespace NormeLin.Services.DataBase.Countries;

public class CountryEntityMapper: Profile
{
    public CountryEntityMapper()
    {
        CreateMap<Country, CountryEntity>();
        CreateMap<CountryEntity, Country>();
        CreateMap<CountryEntity, CountryLink>()
            .ConvertUsing(
                (source, dest, context) =>
                    new CountryLink
                    {
                        Action = DomainAction.None,
                        Id = source.Id,
                        Data = context.Mapper.Map<Country>(source),
                        CreationDate = source.CreationDate,
                        ModificationDate = source.ModificationDate,
                        CreationUserId = source.CreationUserId,
                        ModificationUserId = source.ModificationUserId
                    }
            );

        // Ignoring these keeps the link from overwriting an existing entity's id and audit values
        // when mapped onto it.
        CreateMap<CountryLink, CountryEntity>()
            .ForMember(x => x.Id, opt => opt.Ignore())
            .ForMember(x => x.CreationDate, opt => opt.Ignore())
            .ForMember(x => x.ModificationDate, opt => opt.Ignore())
            .ForMember(x => x.CreationUserId, opt => opt.Ignore())
            .ForMember(x => x.ModificationUserId, opt => opt.Ignore())
            .IncludeMembers(x => x.Data);
    }
}
